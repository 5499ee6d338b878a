namespace AudioGame1
{
    /// <summary>
    /// Enum of item categories; None is zero and the default, and the other members count up from 1
    /// in declared order.
    /// </summary>
    public enum ItemType
    {
        None,
        Clothing,
        Armor,
        Weapon,
        Treasure,
        Expendible,
        Ammunition,
        Corpse,
        BodyPart,
        SpecialHead,
        SpecialLimb,
        ThrowingWeapon,
        SpecialTreasure,
        EquippedItems,
        Bone,
        Shield
    }
}
