namespace AudioGame1
{
    /// <summary>
    /// Enum where Unspecified comes first, so it is zero and the default.
    /// </summary>
    public enum CreatureType
    {
        Unspecified,
        Humanoid,
        Animal,
        Dragon,
        Slime,
        Insect,
        Fungus,
        Plant,
        Elemental,
    }
}
