namespace AudioGame1
{
    /// <summary>
    /// Enum of activation points; None is zero and the default value.
    /// </summary>
    public enum AbilityPassiveActivation
    {
        None,
        AfterAttack,
        OnAttack,
        OnHit,
        OnStruck,
        OnMove,
        OnCast,
        AfterCast,
        BeforeAttack,
        OnAction,
    }
}
