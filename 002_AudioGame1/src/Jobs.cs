namespace AudioGame1
{
    public enum Jobs
    {
        None,
        All,
        Fighter,
        Mage,
        Healer,
        Shaman,
        Thief,
        FortuneTeller,
        Wanderer,
        Ranger,
        Necromancer,
        Adventurer,
        Druid,
        Trickster,
        Brawler,
        Bard,
        Monk,
        Barbarian,
        Assassin,
        Alchemist,
        Paladin,
    }
}
