namespace AudioGame1
{
    /// <summary>
    /// Enum of two values; None is zero and the default.
    /// </summary>
    public enum Cheats
    {
        None,
        Drunkard,
    }
}
