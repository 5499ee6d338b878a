namespace AudioGame1
{
    /// <summary>
    /// Enum of habitats; None is zero and the default.
    /// </summary>
    public enum Habitats
    {
        None,
        Grasslands,
        Mountains,
        Plains,
        Forest,
        Jungle,
        Caves,
        Underworld,
        City
    }
}
