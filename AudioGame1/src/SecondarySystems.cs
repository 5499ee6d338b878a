/*
 * Holds small data types used by other game systems: a threat entry that pairs an Actor with a
 * numeric amount, with static helpers to sort and match such entries, and plain property holders
 * for town state, unlockables, weapon attributes and a Voice type with no state. Apart from
 * ThreatContainer's Compare and Equals, these types only store values. TownInfo and Unlockable are
 * marked serializable so the runtime serializer can write them, while ThreatContainer and
 * WeaponAttributes are not.
 */
using System;
using System.Collections.Generic;


namespace AudioGame1
{
    /// <summary>
    /// The ThreatContainer class holds an Actor and a floating point value representing any threat
    /// This class is often used in threat lists held by Actors
    /// </summary>
    public class ThreatContainer
    {
        Actor threat;
        float amount;

        /// <summary>
        /// Leaves Threat null and Amount 0 until the properties are set.
        /// </summary>
        public ThreatContainer()
        {

        }

        public ThreatContainer(Actor actor, float Amount)
        {
            threat = actor;
            amount = Amount;
        }

        /// <summary>
        /// The Threat property represents the Actor posing a threat
        /// </summary>
        public Actor Threat
        {
            get
            {
                return threat;
            }
            set
            {
                threat = value;
            }
        }

        /// <summary>
        /// The Amount property represents the level of threat posed by the Actor in the Threat property
        /// </summary>
        public float Amount
        {
            get
            {
                return amount;
            }
            set
            {
                amount = value;
            }
        }

        /// <summary>
        /// The Compare function is used to sort Lists containing ThreatContainer objects.
        /// </summary>
        /// <param name="a">A ThreatContainer to compare</param>
        /// <param name="b">A second ThreatContainer to compare the first to</param>
        public static int Compare(ThreatContainer a, ThreatContainer b)
        {
            // Orders by descending Amount so it can be passed to List.Sort. With a.Amount 5 and
            // b.Amount 3 it returns -1, which puts a first. If either amount is NaN, both tests
            // fail and 0 is returned, so a NaN entry ranks equal to every other entry. A null
            // argument throws when its Amount is read.
            if (a.Amount < b.Amount)
                return 1;
            else if (b.Amount < a.Amount)
                return -1;
            else
                return 0;
        }
        /// <summary>
        /// The Equals function determines if two objects are of the same Actor.
        /// </summary>
        /// <param name="a">A ThreatContainer to compare</param>
        /// <param name="b">A second ThreatContainer to compare the first with</param>
        public static bool Equals(ThreatContainer a, ThreatContainer b)
        {
            // Matches on the Threat actor alone, using Actor's == operator, and ignores Amount:
            // two entries for the same actor with 2 and 9 threat are equal. This is a static
            // overload and does not override the instance Equals, so List.Contains and similar
            // lookups still compare the containers by reference.
            if (a.Threat == b.Threat)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// With this attribute, runtime serialization also needs every field type, including Shop and
    /// Quest, to be serializable, or writing a TownInfo fails.
    /// </summary>
    [Serializable]
    public class TownInfo
    {
        TownEnterState townEntered;
        bool initialized;
        int lastShopRestock;

        Shop shop;

        int lastQuestMaxDepth;
        /// <summary>
        /// Starts as an empty list, so a new TownInfo has no null quest list. The setter can still
        /// replace it or set it to null.
        /// </summary>
        List<Quest> currentQuestNotices = new List<Quest>();

        public TownInfo()
        {

        }
        public TownEnterState TownEntered
        {
            get { return townEntered; }
            set { townEntered = value; }
        }

        public bool Initialized
        {
            get { return initialized; }
            set { initialized = value; }
        }
        public int LastShopRestock
        {
            get { return lastShopRestock; }
            set { lastShopRestock = value; }
        }

        public Shop Shop
        {
            get { return shop; }
            set { shop = value; }
        }

        public int LastQuestMaxDepth
        {
            get { return lastQuestMaxDepth; }
            set { lastQuestMaxDepth = value; }
        }

        public List<Quest> CurrentQuestNotices
        {
            get { return currentQuestNotices; }
            set { currentQuestNotices = value; }
        }


    }

    [Serializable]
    public class Unlockable
    {
        bool unlocked;
        string name;
        string description;
        int id;
        UnlockableTypes type;
        /// <summary>
        /// Typed as object, so any value can be stored here. Under runtime serialization, whatever
        /// is stored must itself be serializable.
        /// </summary>
        object unlockedObject;

        public Unlockable()
        {

        }





        public bool Unlocked
        {
            get { return unlocked; }
            set { unlocked = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public UnlockableTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public object UnlockedObject
        {
            get { return unlockedObject; }
            set { unlockedObject = value; }
        }
    }

    /// <summary>
    /// Has only an empty constructor and holds no state.
    /// </summary>
    public class Voice
    {
        public Voice()
        {

        }

    }

    /// <summary>
    /// Unlike TownInfo and Unlockable, this type has no Serializable attribute.
    /// </summary>
    public class WeaponAttributes
    {
        WeaponTypes type;
        float quality;
        MonsterTypes creator;
        bool createFromParameters;
        float bonus;
        /// <summary>
        /// Perks and materials start as empty lists. The setters swap in a whole new list
        /// reference, so code holding the old list no longer sees the object's current list.
        /// </summary>
        List<ItemPerk> perks = new List<ItemPerk>();
        List<Material> materials = new List<Material>();
        /// <summary>
        /// Holds a second WeaponTypes value separate from type, so setting WeaponType does not
        /// change Type, and the reverse also holds.
        /// </summary>
        WeaponTypes weaponType;
        ArmorTypes armorType;
        WeaponConditions weaponCondition;
        MagicElements element;

        public WeaponAttributes()
        {

        }
        public WeaponTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public float Quality
        {
            get { return quality; }
            set { quality = value; }
        }
        public MonsterTypes Creator
        {
            get { return creator; }
            set { creator = value; }
        }

        public bool CreateFromParameters
        {
            get { return createFromParameters; }
            set { createFromParameters = value; }
        }
        public float Bonus
        {
            get { return bonus; }
            set { bonus = value; }
        }

        public List<ItemPerk> Perks
        {
            get { return perks; }
            set { perks = value; }
        }
        public List<Material> Materials
        {
            get { return materials; }
            set { materials = value; }
        }

        public WeaponTypes WeaponType
        {
            get { return weaponType; }
            set { weaponType = value; }
        }
        public ArmorTypes ArmorType
        {
            get { return armorType; }
            set { armorType = value; }
        }
        public WeaponConditions WeaponCondition
        {
            get { return weaponCondition; }
            set { weaponCondition = value; }
        }

        public MagicElements Element
        {
            get { return element; }
            set { element = value; }
        }
    }
}
