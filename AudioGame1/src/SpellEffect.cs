using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// One running spell or condition: who cast it, whom it holds, what it changes and for how
    /// long. The spell tracker keys its dictionaries by this instance, so each cast needs its own.
    /// A new effect starts active, with empty effect and target collections and no duration.
    /// </summary>
    [Serializable]
    public class SpellEffect
    {
        #region fields
        private bool active = true;
        private string name;
        private int id;
        private Actor caster;
        private List<Actor> targets = new List<Actor>();
        private float duration;
        private Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
        private bool fadesAfterBattle;
        private bool announceFade;
        private bool announceFadeOnlyInBattle;
        #endregion

        #region constructors
        public SpellEffect() {}
        #endregion

        #region properties
        /// <summary>
        /// Cleared when the owning spell or condition is removed; the tracker then drops the
        /// entry at its next audit.
        /// </summary>
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public Actor Caster
        {
            get { return caster; }
            set { caster = value; }
        }

        public List<Actor> Targets
        {
            get { return targets; }
            set { targets = value; }
        }

        /// <summary>
        /// Remaining time; the tracker subtracts each step from it and ends the effect at zero
        /// unless its condition never expires.
        /// </summary>
        public float Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Each kind of change with its power. Many spells store 0 and use the key only as a
        /// marker for EffectActiveOnActor.
        /// </summary>
        public Dictionary<SpellEffects, float> Effects
        {
            get { return effects; }
            set { effects = value; }
        }

        public bool FadesAfterBattle
        {
            get { return fadesAfterBattle; }
            set { fadesAfterBattle = value; }
        }

        /// <summary>
        /// Speak the fade in and out of battle.
        /// </summary>
        public bool AnnounceFade
        {
            get { return announceFade; }
            set { announceFade = value; }
        }

        /// <summary>
        /// Speak the fade only when it happens during a battle.
        /// </summary>
        public bool AnnounceFadeOnlyInBattle
        {
            get { return announceFadeOnlyInBattle; }
            set { announceFadeOnlyInBattle = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Tells the player the effect has run out, naming the living targets it held.
        /// </summary>
        public void SpeakFade()
        {
            List<string> names = targets.Where(t => t != null && !t.Dead).Select(t => t.Name.Trim()).ToList();
            if (names.Count == 0)
                G.SpeakAsync(name + " has worn off.");
            else
                G.SpeakAsync(name + " has worn off " + string.Join(", ", names.ToArray()) + ".");
        }

        public override string ToString()
        {
            return name;
        }
        #endregion
    }
}
