namespace AudioGame1
{
    /// <summary>
    /// Enum of three values; None is zero and the default.
    /// </summary>
    public enum AddedHeroType
    {
        None,
        Rescued,
        Resurrected,
    }
}
