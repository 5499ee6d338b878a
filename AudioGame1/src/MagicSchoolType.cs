namespace AudioGame1
{
    /// <summary>
    /// Enum of schools; General comes first, so it is zero and the default.
    /// </summary>
    public enum MagicSchoolType
    {
        General,
        Alteration,
        Evoking,
        Rejuvination,
        Desecration,
        Nature,
        Transmutation,
        Illusion,
        Necromancy,
        Elemental
    }
}
