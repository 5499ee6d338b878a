using System;

namespace AudioGame1
{
    /// <summary>
    /// A direct-access class that records vitals about a spell while it is being
    /// cast to help the user or the game make decisions.
    /// All members are public and auto-accessible with no validation.
    /// </summary>
    [Serializable]
    public class CastAttributes
    {
        /// <summary>
        /// Serializing an instance also serializes every non-null object it references, so those
        /// types must be serializable too.
        /// </summary>
        private bool csf;
        private PartLocation wst;
        private bool thw;
        /// <summary>
        /// Target is typed as object, so callers must check its actual type before using it.
        /// </summary>
        private object tgt;
        private Encounter enc = null;
        private SpellTracker spl = null;
        private Dungeon dun = null;
        private GameMedia game = null;
        private Actor caster = null;

        /// <summary>
        /// Every field starts unset, and nothing requires any of them to be filled before use.
        /// </summary>
        public CastAttributes()
        {
        }

        /// <summary>
        /// Describes whether the spell that's about to be cast is coming from a scroll.
        /// This value may change during spell-casting, so it's
        /// not a good indicator of a spell-cast's final value - i.e. it's an attribute, true or not.
        /// </summary>
        public bool CastFromScroll
        {
            get { return csf; }
            set { csf = value; }
        }

        public PartLocation Location
        {
            get { return wst; }
            set { wst = value; }
        }

        public bool Thrown
        {
            get { return thw; }
            set { thw = value; }
        }

        public object Target
        {
            get { return tgt; }
            set { tgt = value; }
        }

        public Encounter Encounter
        {
            get { return enc; }
            set { enc = value; }
        }

        public SpellTracker SpellTracker
        {
            get { return spl; }
            set { spl = value; }
        }

        public Dungeon CurrentDungeon
        {
            get { return dun; }
            set { dun = value; }
        }

        public GameMedia GameMedia
        {
            get { return game; }
            set { game = value; }
        }

        public Actor Caster
        {
            get { return caster; }
            set { caster = value; }
        }
    }
}
