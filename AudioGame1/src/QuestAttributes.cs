namespace AudioGame1
{
    /// <summary>
    /// What QuestGenerator.Generate is asked for: the kind of quest and the floor, with its
    /// dungeon, that the quest takes place on.
    /// </summary>
    public class QuestAttributes
    {
        public Dungeon Dungeon { get; set; }
        public int Floor { get; set; }
        public QuestTypes Type { get; set; }
    }
}
