namespace AudioGame1
{
    /// <summary>
    /// Enum where Good comes first, so it is zero and the default.
    /// </summary>
    public enum GrammarFamilyTypes
    {
        Good,
        Evil,
        Place,
    }
}
