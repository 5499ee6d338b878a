namespace AudioGame1
{
    /// <summary>
    /// Enum of activation kinds; None is zero and the default.
    /// </summary>
    public enum ConditionActivationTypes
    {
        None,
        Frequency,
        OnHit,
        OnAttack,
        OnTarget,
        OnCast,
        Constant,
    }
}
