namespace AudioGame1
{
    /// <summary>
    /// Enum where Nowhere comes first, so it is zero and the default.
    /// </summary>
    public enum Locations
    {
        Nowhere,
        World,
        Dungeon,
        Afterlife
    }
}
