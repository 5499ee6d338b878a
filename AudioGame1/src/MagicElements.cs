namespace AudioGame1
{
    /// <summary>
    /// Enum of elements; None is zero and the default.
    /// </summary>
    public enum MagicElements
    {
        None,
        Fire,
        Earth,
        Sky,
        Water,
        Life,
        Death,
        Holy,
        Unholy,
        Ice
    }
}
