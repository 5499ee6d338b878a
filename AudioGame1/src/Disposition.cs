namespace AudioGame1
{
    /// <summary>
    /// Enum where Unknown comes first, so it is zero and the default.
    /// </summary>
    public enum Disposition
    {
        Unknown,
        Beneficial,
        Harmful,
        Neutral,
        Helpful,
        Harmless,
        Hurtful,
    }
}
