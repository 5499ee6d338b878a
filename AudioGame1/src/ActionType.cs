namespace AudioGame1
{
    /// <summary>
    /// Enum of action kinds; None is zero and is the default.
    /// </summary>
    public enum ActionType
    {
        None,
        Wait,
        Attack,
        Defend,
        Use,
        Flee,
        Get,
        Throw,
        Stand,
        DesperateAttack,
        Cast,
        Tech,
    }
}
