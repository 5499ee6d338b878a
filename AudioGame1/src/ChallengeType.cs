namespace AudioGame1
{
    /// <summary>
    /// Enum of six values; None is zero and the default.
    /// </summary>
    public enum ChallengeType
    {
        None,
        Weak,
        Normal,
        Strong,
        Boss,
        MajorEncounter,
    }
}
