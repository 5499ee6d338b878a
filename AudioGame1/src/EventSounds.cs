using System;

namespace AudioGame1
{
    /// <summary>
    /// The sounds a creature makes: when it is met, when it attacks, when it is struck and when
    /// it is killed. Every slot starts as a silent EventSound (Cue null), never null, so callers
    /// can read Struck.Cue or Attack.Enabled straight away.
    /// </summary>
    [Serializable]
    public class EventSounds
    {
        EventSound encountered = new EventSound();
        EventSound attack = new EventSound();
        EventSound struck = new EventSound();
        EventSound killed = new EventSound();

        public EventSounds()
        {
        }

        public EventSound Encountered
        {
            get { return encountered; }
            set { encountered = value; }
        }

        public EventSound Attack
        {
            get { return attack; }
            set { attack = value; }
        }

        public EventSound Struck
        {
            get { return struck; }
            set { struck = value; }
        }

        public EventSound Killed
        {
            get { return killed; }
            set { killed = value; }
        }
    }
}
