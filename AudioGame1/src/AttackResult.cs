namespace AudioGame1
{
    /// <summary>
    /// Enum where Miss comes first, so it is zero and the default.
    /// </summary>
    public enum AttackResult
    {
        Miss,
        Hit,
        Absorbed,
        Deflected,
        Dodged,
        Blocked
    }
}
