namespace AudioGame1
{
    /// <summary>
    /// Enum of natural attack kinds; None is zero and the default.
    /// </summary>
    public enum BodyWeaponTypes
    {
        None,
        Bite,
        Punch,
        Spit,
        TailWhip,
        Claw,
        InsectFangs,
        ReptileFangs,
        TeethFangs,
        Kick
    }
}
