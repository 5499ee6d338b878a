namespace AudioGame1
{
    /// <summary>
    /// Enum where North comes first, so it is zero and the default.
    /// </summary>
    public enum Direction
    {
        North,
        South,
        East,
        West,
    }
}
