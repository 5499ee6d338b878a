namespace AudioGame1
{
    /// <summary>
    /// Enum of four suits plus None, which is zero and the default.
    /// </summary>
    public enum FortuneTellerSuits
    {
        None,
        Wands,
        Cups,
        Swords,
        Coins
    }
}
