namespace AudioGame1
{
    /// <summary>
    /// Enum of body kinds; Unspecified is zero and the default, and each later member is one more
    /// than the previous, from 1 to 16.
    /// </summary>
    public enum BodyTypes
    {
        Unspecified,
        Humanoid,
        Dragon,
        AnimalFourLegs,
        Slime,
        Avian,
        Arachnid,
        Serpent,
        AnimalFourLegsClaws,
        HumanoidFlying,
        FlightlessAvaian,
        Humanoid2Heads,
        Mushroom,
        MushroomWithArms,
        Elemental,
        HumanoidWithHorns,
        HumanoidWithTail,
    }
}
