namespace AudioGame1
{
    /// <summary>
    /// Enum of naming positions; None is zero and the default.
    /// </summary>
    public enum ItemPerkNameType
    {
        None,
        PrefixPossessive,
        PrefixDescriptive,
        Suffix
    }
}
