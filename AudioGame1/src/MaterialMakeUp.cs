namespace AudioGame1
{
    /// <summary>
    /// Enum of material kinds; None is zero and the default.
    /// </summary>
    public enum MaterialMakeUp
    {
        None,
        Metal,
        Fabric,
        Mineral,
        Glass,
        Organic,
        Wood,
        Bone,
        Scale,
        Leather
    }
}
