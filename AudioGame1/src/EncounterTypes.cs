namespace AudioGame1
{
    /// <summary>
    /// Enum of encounter kinds; None is zero and the default.
    /// </summary>
    public enum EncounterTypes
    {
        None,
        Lair,        
        Quest,
        MajorEncounter,
        Rescue,
        TownBattle,
        FinalBattle
    }
}
