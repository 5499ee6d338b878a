namespace AudioGame1
{
    /// <summary>
    /// Enum of four values, numbered 0 to 3 in declared order.
    /// </summary>
    public enum GrammarRuleTypes
    {
        C,
        V,
        Beginning,
        Ending,
    }
}
