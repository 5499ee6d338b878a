namespace AudioGame1
{
    /// <summary>
    /// Enum of armor kinds; None is zero and the default, and the others count up from 1 in
    /// declared order.
    /// </summary>
    public enum ArmorTypes
    {
        None,
        Tunic,
        Leggings,
        Boots,
        Belt,
        Gloves,
        Helmet,
        Shield,
        BreastPlate,
        LoinCloth,
        Cap,
        Hat,
        Sleeves,
        Brigandine,
        Buckler
    }
}
