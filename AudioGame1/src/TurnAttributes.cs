using System;

namespace AudioGame1
{
    /// <summary>
    /// What one combatant's turn has built up. Encounter makes a new one at the start of each
    /// turn, so TotalDelay starts at 0.
    /// </summary>
    public class TurnAttributes
    {
        int totalDelay;

        public TurnAttributes()
        {
        }

        /// <summary>
        /// The weapons' speed penalties for this turn, added to the base attack delay; negative
        /// values make the turn quicker.
        /// </summary>
        public int TotalDelay
        {
            get { return totalDelay; }
            set { totalDelay = value; }
        }
    }
}
