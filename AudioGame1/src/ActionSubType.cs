namespace AudioGame1
{
    /// <summary>
    /// Single-line enum; None is zero and the default value.
    /// </summary>
    public enum ActionSubType
    {
        None, Heal, Buff, Debuff, Damage, Raise
    }
}
