/*
 * Serializable data records for dungeon branches: a DungeonBranch holds its level and depth
 * values, a list of alternative DungeonBranchDescription entries and the one that was chosen. Each
 * description carries the layout ranges, theme music settings and monster rules for its branch.
 * Encounter generation reads BranchType and IncludeMainBranchMonsters from the chosen description.
 * Both classes are plain property bags with no logic, and a new instance keeps every value at its
 * default apart from the empty Branches list.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// Serializing a branch also serializes its Branches list and ChosenBranch, so every field type
    /// reachable from them, such as IntRange and EncounterSpecific, has to be serializable as well.
    /// </summary>
    [Serializable()]
    public class DungeonBranch
    {
        public DungeonBranch()
        {

        }
        int id;
        /// <summary>
        /// Identifies the branch point; each description in Branches carries it as BranchID.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        IntRange ldr;
        public IntRange LevelRange
        {
            get { return ldr; }
            set { ldr = value; }
        }
        int l;
        public int Level
        {
            get { return l; }
            set { l = value; }
        }
        int bl;
        public int BottomLevel
        {
            get { return bl; }
            set { bl = value; }
        }
        /// <summary>
        /// Starts as an empty list, so Branches is non-null on any new branch until the setter
        /// replaces it.
        /// </summary>
        List<DungeonBranchDescription> branches = new List<DungeonBranchDescription>();
        public List<DungeonBranchDescription> Branches
        {
            get { return branches; }
            set { branches = value; }
        }
        DungeonBranchDescription cb;
        /// <summary>
        /// GetEncounter reads BranchType and IncludeMainBranchMonsters from this whenever the
        /// player's CurrentDungeonBranch is non-null, so a branch given to the player needs a
        /// chosen description first.
        /// </summary>
        public DungeonBranchDescription ChosenBranch
        {
            get { return cb; }
            set { cb = value; }
        }
        IntRange dr;
        public IntRange DepthRange
        {
            get { return dr; }
            set { dr = value; }
        }
        int de;
        public int Depth
        {
            get { return de; }
            set { de = value; }
        }
    }
    [Serializable()]
    public class DungeonBranchDescription
    {
        public DungeonBranchDescription()
        {
        }
        int branchID;
        /// <summary>
        /// The Id of the DungeonBranch whose Branches list holds this description.
        /// </summary>
        public int BranchID
        {
            get { return branchID; }
            set { branchID = value; }
        }
        int monsterLevelBoost;
        public int MonsterLevelBoost
        {
            get { return monsterLevelBoost; }
            set { monsterLevelBoost = value; }
        }
        EncounterSpecific bossBattle;
        public EncounterSpecific BossBattle
        {
            get { return bossBattle; }
            set { bossBattle = value; }
        }
        /// <summary>
        /// When true, GetEncounter also admits monsters whose branch list contains Main, besides
        /// those listed for this BranchType.
        /// </summary>
        bool includeMainBranchMonsters;
        public bool IncludeMainBranchMonsters
        {
            get { return includeMainBranchMonsters; }
            set { includeMainBranchMonsters = value; }
        }
        /// <summary>
        /// Excluded from serialization, so after loading BranchTheme is null while ThemeAsset and
        /// ThemeVolume still hold their serialized values.
        /// </summary>
        [NonSerialized()]
        GameMusic branchTheme;

        string themeAsset;
        public string ThemeAsset
        {
            get { return themeAsset; }
            set { themeAsset = value; }
        }
        float themeVolume;
        public float ThemeVolume
        {
            get { return themeVolume; }
            set { themeVolume = value; }
        }

        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        DungeonBranchTypes branchType;
        public DungeonBranchTypes BranchType
        {
            get { return branchType; }
            set { branchType = value; }
        }
        IntRange dungSize;
        public IntRange DungeonSize
        {
            get { return dungSize; }
            set { dungSize = value; }
        }
        IntRange dungRoomSize;
        public IntRange DungeonRoomSize
        {
            get { return dungRoomSize; }
            set { dungRoomSize = value; }
        }
        IntRange roomNum;
        public IntRange DungeonNumberOfRoomsPerFloor
        {
            get { return roomNum; }
            set { roomNum = value; }
        }
        int straight;
        public int DungeonHallStraightness
        {
            get { return straight; }
            set { straight = value; }
        }
        int sparc;
        public int DungeonHallSparcity
        {
            get { return sparc; }
            set { sparc = value; }
        }
        IntRange dr;
        public IntRange Depth
        {
            get { return dr; }
            set { dr = value; }
        }
        public GameMusic BranchTheme
        {
            get { return branchTheme; }
            set { branchTheme = value; }
        }
        bool forcedUndead;
        public bool ForcedUndead
        {
            get { return forcedUndead; }
            set { forcedUndead = value; }
        }
    }
}
