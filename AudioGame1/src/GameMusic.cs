using System;
using Microsoft.Xna.Framework.Media;

namespace AudioGame1
{
    /// <summary>
    /// A song with the volume it is meant to play at. The player's music preference is an offset
    /// added to Volume, so quiet and loud songs keep their balance.
    /// </summary>
    [Serializable]
    public class GameMusic
    {
        /// <summary>
        /// The Song is not serialized and is null after loading; Name is kept instead.
        /// </summary>
        [NonSerialized]
        Song song;
        string name;
        float volume;

        public GameMusic(Song Song, float Volume)
        {
            song = Song;
            name = Song == null ? null : Song.Name;
            volume = Volume;
        }

        public Song Song
        {
            get { return song; }
            set
            {
                song = value;
                name = value == null ? null : value.Name;
            }
        }

        /// <summary>
        /// The song's name, as MediaPlayer.Queue.ActiveSong.Name reports it.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The song's own level, 0 to 1, before the player's preference is added.
        /// </summary>
        public float Volume
        {
            get { return volume; }
            set { volume = value; }
        }
    }
}
