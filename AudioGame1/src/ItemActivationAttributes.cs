using System;

namespace AudioGame1
{
    /// <summary>
    /// Everything an item's Activate may need: who uses it, on what, where, whether it was thrown,
    /// and the encounter, spell tracker and dungeon it is used in. Any of them may be unset; a
    /// potion thrown in battle, for instance, gets no spell tracker.
    /// </summary>
    [Serializable]
    public class ItemActivationAttributes
    {
        Actor user;
        object target;
        PartLocation location;
        bool thrown;
        Encounter encounter;
        SpellTracker spellTracker;
        Dungeon currentDungeon;

        public ItemActivationAttributes()
        {
        }

        public Actor User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// Typed as object: an Actor, an Item or whatever the item works on, so check its type
        /// before use.
        /// </summary>
        public object Target
        {
            get { return target; }
            set { target = value; }
        }

        public PartLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public bool Thrown
        {
            get { return thrown; }
            set { thrown = value; }
        }

        public Encounter Encounter
        {
            get { return encounter; }
            set { encounter = value; }
        }

        public SpellTracker SpellTracker
        {
            get { return spellTracker; }
            set { spellTracker = value; }
        }

        public Dungeon CurrentDungeon
        {
            get { return currentDungeon; }
            set { currentDungeon = value; }
        }
    }
}
