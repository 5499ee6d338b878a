// Stand-in for XNA's MediaPlayer, MediaQueue, Song and MediaState, written for this game. Nothing
// is heard: each song started prints "[song] name" on standard output.
using System;

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState { Stopped, Playing, Paused }

    public sealed class Song : IDisposable
    {
        internal Song(string name) { Name = name; }
        public string Name { get; private set; }
        /// <summary>
        /// The uri is ignored and the song is only named. XNA's FromUri makes a song played from
        /// that uri.
        /// </summary>
        public static Song FromUri(string name, Uri uri) { return new Song(name); }
        public void Dispose() { }
    }

    public sealed class MediaQueue
    {
        internal MediaQueue() { }
        public Song ActiveSong { get; internal set; }
        public int ActiveSongIndex { get { return ActiveSong == null ? -1 : 0; } }
        public int Count { get { return ActiveSong == null ? 0 : 1; } }
    }

    public static class MediaPlayer
    {
        static float volume = 1f;
        static readonly MediaQueue queue = new MediaQueue();

        public static MediaState State { get; private set; }
        public static MediaQueue Queue { get { return queue; } }
        public static bool IsRepeating { get; set; }
        public static bool IsMuted { get; set; }
        public static float Volume
        {
            get { return volume; }
            set { volume = Math.Max(0f, Math.Min(1f, value)); }
        }

        public static void Play(Song song)
        {
            // Nothing is played: Play only prints the name and sets the state to Playing, where
            // XNA's starts the song.
            Console.WriteLine("[song] " + (song == null ? "" : song.Name));
            queue.ActiveSong = song;
            State = MediaState.Playing;
        }
        public static void Pause() { if (State == MediaState.Playing) State = MediaState.Paused; }
        public static void Resume() { if (State == MediaState.Paused) State = MediaState.Playing; }
        public static void Stop() { State = MediaState.Stopped; }
    }
}
