using System;

namespace AudioGame1
{
    /// <summary>
    /// Marked serializable, so the referenced Actor type must also be serializable for a Combatant
    /// to serialize.
    /// </summary>
    [Serializable]
    public class Combatant
    {
        private Actor combantant;

        private int delay;

        private String battleName;

        /// <summary>
        /// Leaves Fighter and BattleName null and Delay zero until the properties are set.
        /// </summary>
        public Combatant() { }

        public Combatant(Actor a, int d, String name)
        {
            combantant = a;
            delay = d;
            battleName = name;
        }

        public Actor Fighter 
        {
            get { return combantant; }
            set { combantant = value; }
        }

        /// <summary>
        /// Stored exactly as given, with no range check, so zero or negative values are accepted.
        /// </summary>
        public int Delay 
        {
            get { return delay; }
            set { delay = value; }
        }

        public String BattleName 
        {
            get { return battleName; }
            set { battleName = value; }
        }
    }
}
