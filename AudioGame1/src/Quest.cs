/*
 * Holds the state of one generated dungeon quest: where it is (floor and room id), the actors to
 * fight, rescue or escort, the items to collect, the gold and item rewards, and flags for
 * accepted, active and completed. Nearly all members are plain get/set properties over private
 * fields. Describe speaks the description aloud through G.SpeakAsync. Deallocate looks up the
 * quest's room in G.Dungeon using Floor and RoomID and clears that room's encounter state.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// Object that represents dungeon quests that are generated in-game.
    /// </summary>
    [Serializable]
    public class Quest
    {
        /// <summary>
        /// The list fields start as empty lists, so callers can add to them straight away without a
        /// null check. The setters swap in the caller's list reference rather than copying it, so
        /// the quest and the caller then share one list.
        /// </summary>
        List<Actor> foes = new List<Actor>();
        List<Actor> foes2 = new List<Actor>();
        List<Actor> foes3 = new List<Actor>();
        List<Actor> rescuees = new List<Actor>();
        List<Actor> escorts = new List<Actor>();
        List<Item> collection = new List<Item>();
        List<Item> itemReward = new List<Item>();

        // private
        private int difficulty = 0, rawDifficulty = 0;
        private bool completed = false;
        private QuestTypes type;
        private int roomID;
        private int floor;
        private int bonusFoeLevel;
        private string name;
        private bool accepted;
        private int encountersToComplete;
        private string completionText;
        private List<Actor> foes2_b;
        private Cell cell;
        private string description;
        private bool active;
        private int goldReward;

        public Quest() {
        }

        /// Getters
        public int Difficulty {
            get { return difficulty; }
            set { difficulty = value; }
        }
        public int RawDifficulty {
            get { return rawDifficulty; }
            set { rawDifficulty = value; }
        }
        public bool Completed {
            get { return completed; }
            set { completed = value; }
        }
        public QuestTypes Type {
            get { return type; }
            set { type = value; }
        }
        public int RoomID {
            get { return roomID; }
            set { roomID = value; }
        }
        public int Floor {
            get { return floor; }
            set { floor = value; }
        }
        public int BonusFoeLevel {
            get { return bonusFoeLevel; }
            set { bonusFoeLevel = value; }
        }
        public string Name {
            get { return name; }
            set { name = value; }
        }
        public bool Accepted {
            get { return accepted; }
            set { accepted = value; }
        }
        public int EncountersToComplete {
            get { return encountersToComplete; }
            set { encountersToComplete = value; }
        }
        public string CompletionText {
            get { return completionText; }
            set { completionText = value; }
        }
        public List<Actor> Foes {
            get { return foes; }
            set { foes = value; }
        }
        public List<Actor> Foes2 {
            get { return foes2; }
            set { foes2 = value; }
        }
        public List<Actor> Foes3 {
            get { return foes3; }
            set { foes3 = value; }
        }
        public Cell Cell {
            get { return cell; }
            set { cell = value; }
        }
        public List<Actor> Rescuees {
            get { return rescuees; }
            set { rescuees = value; }
        }
        public List<Actor> Escorts {
            get { return escorts; }
            set { escorts = value; }
        }
        public List<Item> Collection {
            get { return collection; }
            set { collection = value; }
        }
        public string Description {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Speaks whatever Description currently holds; it is only meaningful once the generator
        /// has set Description.
        /// </summary>
        public void Describe() {
            G.SpeakAsync(Description);
        }
        public List<Item> ItemReward {
            get { return itemReward; }
            set { itemReward = value; }
        }
        public bool Active {
            get { return active; }
            set { active = value; }
        }
        public int GoldReward {
            get { return goldReward; }
            set { goldReward = value; }
        }

        /// Methods
        public void Deallocate() {
            // Floor indexes G.Dungeon and RoomID indexes that floor's Rooms, so both must name an
            // existing room before this is called. For example, Floor 2 and RoomID 5 read
            // G.Dungeon[2].Rooms[5].
            Room room = G.Dungeon[Floor].Rooms[RoomID];
            // Turns off the room's encounter and blanks its exploit and text to empty strings
            // rather than null. Only the room is changed; the quest's own Foes, Rescuees and other
            // lists keep their contents.
            room.EncounterActive = false;
            room.EncounterExploit = "";
            room.EncounterText = "";
            // Clear empties the room's own Friendlies and Guardians lists in place, so any other
            // code holding those same lists sees them emptied too.
            room.Friendlies.Clear();
            room.Guardians.Clear();

        }
    }
}
