/*
 * Stores an actor's resistance values in three dictionaries keyed by magic, spell effect and
 * element, marked serializable. The AddResistance overloads fill these dictionaries and the
 * GetResistance overloads read them back by key. The properties expose the same dictionary
 * objects, so callers can also edit or replace them directly.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    [Serializable]
    public class ActorResistances
    {
        private Dictionary<Magics, float> magicResistances = new Dictionary<Magics, float>();

        public Dictionary<Magics, float> MagicResistances
        {
            get { return magicResistances; }
            set { magicResistances = value; }
        }

        private Dictionary<SpellEffects, float> spellResistances = new Dictionary<SpellEffects, float>();

        public Dictionary<SpellEffects, float> SpellResistances
        {
            get { return spellResistances; }
            set { spellResistances = value; }
        }

        private Dictionary<MagicElements, float> elementResistances = new Dictionary<MagicElements, float>();

        public Dictionary<MagicElements, float> ElementResistances
        {
            get { return elementResistances; }
            set { elementResistances = value; }
        }
        #region info methods

        /// <summary>
        /// Adding a key that already exists throws, and the catch then keeps whichever amount is
        /// larger: stored 0.3 plus 0.5 gives 0.5, while stored 0.3 plus 0.2 stays 0.3.
        /// </summary>
        public void AddResistance(Magics magic, float amount)
        {
            try
            {
                magicResistances.Add(magic, amount);
            }
            catch { if (magicResistances[magic] < amount) magicResistances[magic] = amount; }
        }

        /// <summary>
        /// Follows the same larger-wins rule as the Magics overload.
        /// </summary>
        public void AddResistance(SpellEffects effect, float amount)
        {
            try
            {
                spellResistances.Add(effect, amount);
            }
            catch { if (spellResistances[effect] < amount) spellResistances[effect] = amount; }
        }
        /// <summary>
        /// Unlike the other two overloads, a repeated element overwrites the stored amount even
        /// when the new one is smaller.
        /// </summary>
        public void AddResistance(MagicElements element, float amount)
        {
            try
            {
                elementResistances.Add(element, amount);
            }
            catch { elementResistances[element] = amount; }

        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a key never added; none of the three getters
        /// returns a default of zero.
        /// </summary>
        public float GetResistance(Magics magic)
        {
            return magicResistances[magic];
        }

        public float GetResistance(SpellEffects effect)
        {
            return spellResistances[effect];
        }

        public float GetResistance(MagicElements element)
        {
            return elementResistances[element];
        }
        #endregion
    } 
}
