using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Media;

namespace AudioGame1
{
    /// <summary>
    /// Plays the game's background music through the MediaPlayer, one song at a time and
    /// repeating, at the song's own volume plus the player's music preference (G.Preferences).
    /// </summary>
    [Serializable]
    public class GameMedia
    {
        /// <summary>
        /// How long each step of a fade lasts, in milliseconds.
        /// </summary>
        const int Fade_Step_Time = 10;

        List<GameMusic> songs = new List<GameMusic>();
        GameMusic playing;
        GameMusic upperDungeonBackground;
        GameMusic currentBattleMusic;

        public GameMedia()
        {
        }

        /// <summary>
        /// The music of the upper dungeon floors, which a new game starts with.
        /// </summary>
        public GameMusic UpperDungeonBackground
        {
            get { return upperDungeonBackground; }
            set
            {
                upperDungeonBackground = value;
                Register(value);
            }
        }

        /// <summary>
        /// The music an Encounter fades to when a battle starts.
        /// </summary>
        public GameMusic CurrentBattleMusic
        {
            get { return currentBattleMusic; }
            set
            {
                currentBattleMusic = value;
                Register(value);
            }
        }

        /// <summary>
        /// Starts the music from its beginning, repeating. Null stops the music.
        /// </summary>
        public void Play(GameMusic music)
        {
            if (music == null || music.Song == null)
            {
                MediaPlayer.Stop();
                playing = null;
                return;
            }
            Register(music);
            playing = music;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = VolumeFor(music);
            MediaPlayer.Play(music.Song);
        }

        /// <summary>
        /// Lowers the volume of the current music by fadeRate a step until it is silent, then plays
        /// the next music. Music that is already playing goes on undisturbed.
        /// </summary>
        public void FadeOutAndGoto(GameMusic next, float fadeRate)
        {
            if (next != null && next == playing && MediaPlayer.State == MediaState.Playing)
                return;

            if (MediaPlayer.State == MediaState.Playing && fadeRate > 0)
            {
                float volume = MediaPlayer.Volume;
                while (volume > 0)
                {
                    volume = Math.Max(0f, volume - fadeRate);
                    MediaPlayer.Volume = volume;
                    System.Threading.Thread.Sleep(Fade_Step_Time);
                }
            }
            Play(next);
        }

        /// <summary>
        /// The GameMusic of the song with this name (MediaPlayer.Queue.ActiveSong.Name), among the
        /// songs this object has played or been given. A song started some other way is taken as
        /// having a volume of its own of 0; null only when no such song is known or active.
        /// </summary>
        public GameMusic MediaPlayerActiveSong(string songName)
        {
            if (playing != null && playing.Name == songName)
                return playing;
            GameMusic known = songs.Where(s => s.Name == songName).FirstOrDefault();
            if (known != null)
                return known;
            Song active = MediaPlayer.Queue.ActiveSong;
            if (active != null && active.Name == songName)
            {
                known = new GameMusic(active, 0f);
                Register(known);
            }
            return known;
        }

        void Register(GameMusic music)
        {
            if (music != null && !songs.Contains(music))
                songs.Add(music);
        }

        static float VolumeFor(GameMusic music)
        {
            Preferences pref = G.Preferences;
            if (pref.BackgroundMusicOff)
                return 0f;
            return Math.Max(0f, Math.Min(1f, music.Volume + pref.BackgroundMusic));
        }
    }
}
