/*
 * Enum of three values; None comes first, so it is zero and the default.
 */
namespace AudioGame1
{
    public enum AbilityClass
    {
        None,
        Magic,
        Technique
    }
}
