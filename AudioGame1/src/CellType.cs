namespace AudioGame1
{
    /// <summary>
    /// Enum where Block comes first, so it is zero and the default.
    /// </summary>
    public enum CellType
    {
        Block,
        Hall,
        Room,
        Door,
    }
}
