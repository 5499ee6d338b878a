using System;

namespace AudioGame1
{
    /// <summary>
    /// A sound bank cue played for an event (an ability, a weapon swing, a monster being struck),
    /// and how long in milliseconds the next queued sound waits after it starts. A sound made
    /// without a cue keeps Cue null, which is what callers test before playing it, and is not
    /// Enabled.
    /// </summary>
    [Serializable]
    public class EventSound
    {
        string cue;
        int delay;

        public EventSound()
        {
        }

        public EventSound(string Cue)
        {
            cue = Cue;
        }

        public EventSound(string Cue, int Delay)
        {
            cue = Cue;
            delay = Delay;
        }

        public string Cue
        {
            get { return cue; }
            set { cue = value; }
        }

        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        /// <summary>
        /// True once a cue name is set.
        /// </summary>
        public bool Enabled
        {
            get { return !string.IsNullOrEmpty(cue); }
        }
    }
}
