/*
 * Carries the data passed to spell-tracking event handlers: the affected Actor, the condition or
 * spell involved, and a day-change flag. Each value is set through its property after
 * construction.
 */
using System;

namespace AudioGame1
{
    public class SpellTrackerEventArgs : EventArgs
    {
        Actor host;
        ConditionMold activeCondition;
        MagicMold activeSpell;
        /// <summary>
        /// Defaults to false, and Host and both molds stay null until set.
        /// </summary>
        bool dayChange;

        public SpellTrackerEventArgs()
        {

        }
        public Actor Host
        {
            get { return host; }
            set { host = value; }
        }
        public ConditionMold ActiveCondition
        {
            get { return activeCondition; }
            set { activeCondition = value; }
        }

        public MagicMold ActiveSpell
        {
            get { return activeSpell; }
            set { activeSpell = value; }
        }

        public bool DayChange
        {
            get { return dayChange; }
            set { dayChange = value; }
        }

    }
}
