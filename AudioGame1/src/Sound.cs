using Microsoft.Xna.Framework.Audio;

namespace AudioGame1
{
    ///The Class to manage sounds
    public class Sound
    {
        /// <summary>
        /// Holds a cue with its delay and pitch; nothing here plays it.
        /// </summary>
        Cue soundCue;
        int delay;
        float sizePitch;

        ///The Constructor
        public Sound(Cue cue, int wait)
        {
            // This constructor leaves sizePitch at 0.
            this.soundCue = cue;
            this.delay = wait;
        }

        ///Another Constructor
        public Sound(Cue cue, int wait, float pitch)
        {
            this.soundCue = cue;
            this.delay = wait;
            this.sizePitch = pitch;
        }

        ///The pitch of the sound
        public float SizePitch
        {
            get { return this.sizePitch; }
            set { this.sizePitch = value; }
        }

        ///The Cue
        public Cue SoundCue
        {
            get { return this.soundCue; }
            set { this.soundCue = value; }
        }

        ///The delay for the sound
        public int Delay
        {
            get { return this.delay; }
            set { this.delay = value; }
        }
    }
}
