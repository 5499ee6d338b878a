/*
 * A key item that is already identified, is flagged to activate on pick-up, and unlocks the goblin
 * race. Activate looks up key item 1 in the game data and returns if the unlocked list already
 * holds that ID; otherwise it adds a Goblin race unlockable, saves the list and announces the
 * unlock.
 */
using System.Linq;

namespace AudioGame1
{
    [System.Serializable]
    public class ItemSpecialGoblinCard : Item
    {
        UnlockedList list;
        int databaseID = 1;
        public ItemSpecialGoblinCard(UnlockedList List) { 
            this.IdentifiedName = this.name = "Goblin Card";
            this.Identified = true;
            this.ActivatesOnPickUp = true;
            this.activateable = true;
            this.list = List;
        }
        public override void Activate()
        {
            KeyItemUnlockable itemToUnlock = G.GameData.KeyItemUnlockables.Where(i => i.Id == databaseID).FirstOrDefault();

            var c = (from l in list where l.ID == itemToUnlock.Id select l).Count();

            // Checking for an existing entry with the same ID means a repeated activation adds
            // nothing and skips the save and the announcement.
            if (c > 0) return;
            list.Add(new Unlockable()
            {
                ID = itemToUnlock.Id,
                Description = itemToUnlock.Description,
                Name = itemToUnlock.Name,
                Type = UnlockableTypes.Race,
                Unlocked = true,
                UnlockedObject = MonsterTypes.Goblin
            });
            list.Save();

            G.SpeakAsync("You've unlocked the Goblin Card key item. You see things in a different light.");
        }
        public override string Describe()
        {
            return "The Goblin Card depicts a smirking goblin holding a golden chalice laden with jewels.";
        }
    }
}
