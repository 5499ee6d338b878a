namespace AudioGame1
{
    /// <summary>
    /// Enum of four values; None is zero and the default.
    /// </summary>
    public enum AttackTypes
    {
        None,
        Slash,
        Pierce,
        Crush
    }
}
