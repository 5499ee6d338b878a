/*
 * Tracks the fight's combatants and picks who acts next: the living combatant with the lowest
 * Delay, which is then stored as CurrentCombatant.
 */
using System.Collections.Generic;

namespace AudioGame1
{
    public class CombatQueue
    {
        private Combatant currentCombatant;
        private List<Combatant> combatants = new List<Combatant>();

        public CombatQueue()
        {}

        public Combatant CurrentCombatant { get { return currentCombatant; } set { currentCombatant = value; } }
        public List<Combatant> Combatants { get { return combatants; } set { combatants = value; } }

        /// <summary>
        /// Ties go to the earlier entry, since the comparison is strict. Only delays below 100000
        /// can be chosen.
        /// </summary>
        public Combatant GetNext()
        {
            Combatant c = new Combatant(null, 0, "");
            int lowest = 100000;
            foreach (Combatant cnt in this.combatants)
            {
                if (cnt.Delay < lowest && !cnt.Fighter.Dead)
                {
                    c = cnt;
                    lowest = cnt.Delay;
                }
            }
            G.Debug.Add(c.Fighter.Name + " is up with: " + lowest + " delay.");
            currentCombatant = c;
            return c;
        }

        /// <summary>
        /// Matches entries by reference to deadGuy.
        /// </summary>
        public void RemoveDeadActor(Actor deadGuy)
        {
            for (int i = 0; i < combatants.Count; i++)
            {
                if (combatants[i].Fighter == deadGuy) combatants.Remove(combatants[i]);
            }
        }
    }
}
