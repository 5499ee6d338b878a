/*
 * Plays queued sound cues one after another from one shared static queue. Status reads Busy while
 * the queue is playing and Ready again once it has been emptied.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Threading;


namespace AudioGame1
{
    static class SoundManager
    {
        /// <summary>
        /// Shared by every caller. Sounds are added here and wait until Play runs.
        /// </summary>
        private static Queue<Sound> soundQueue;
        private static SoundStatus status;
        
        static SoundManager()
        {
            soundQueue = new Queue<Sound>();
            status = SoundStatus.Ready;

        }

        #region properties

        public static Queue<Sound> SoundQueue
        {
            get { return soundQueue; }
            set { soundQueue = value; }
        }

        public static SoundStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Runs on the calling thread and does not return until every queued sound has started and
        /// its delay has passed.
        /// </summary>
        public static void Play()
        {
            status = SoundStatus.Busy;

            foreach (Sound sound in soundQueue)
            {
                // Sets the cue variable before Play so that each sound starts at its own pitch.
                sound.SoundCue.SetVariable("SizePitch", sound.SizePitch);
                sound.SoundCue.Play();
                // Blocks for this sound's Delay, which spaces it out from the next cue.
                Thread.Sleep(sound.Delay);
            }
            // Emptied only after the loop, because a Queue cannot be changed while foreach walks
            // it.
            soundQueue.Clear();
            status = SoundStatus.Ready;
        }
        #endregion
    }
}
