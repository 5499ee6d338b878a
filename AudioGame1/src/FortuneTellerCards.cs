namespace AudioGame1
{
    /// <summary>
    /// Enum of card ranks; None is 0, so Ace through Ten cast to 1 through 10 (Seven is 7) and King
    /// is 14.
    /// </summary>
    public enum FortuneTellerCards
    {
        None,
        Ace,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Page,
        Knight,
        Queen,
        King
    }
}
