// Stand-in for XNA's XACT audio types (AudioEngine, WaveBank, SoundBank, Cue, AudioEmitter,
// AudioListener, AudioStopOptions), written for this game. Nothing is heard: each cue started
// prints "[cue] name" on standard output, followed by ", volume N" when its Volume variable is
// set, and the sound files need not exist.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// Each Cue tracks its own playing, paused and stopped flags and a table of variables, and the
    /// AudioEngine keeps a table of globals; a name never set reads as 0, and the emitter and
    /// listener only hold the values given to them, since Apply3D and the PlayCue overload that
    /// takes them ignore their arguments.
    /// </summary>
    public enum AudioStopOptions { AsAuthored, Immediate }

    public class AudioEngine : IDisposable
    {
        readonly Dictionary<string, float> globals = new Dictionary<string, float>();
        public AudioEngine(string settingsFile) { }
        public void Update() { }
        public float GetGlobalVariable(string name)
        {
            float v;
            return globals.TryGetValue(name, out v) ? v : 0f;
        }
        public void SetGlobalVariable(string name, float value) { globals[name] = value; }
        public void Dispose() { }
    }

    public class WaveBank : IDisposable
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename) { }
        public void Dispose() { }
    }

    public class SoundBank : IDisposable
    {
        public SoundBank(AudioEngine audioEngine, string filename) { }
        public Cue GetCue(string name) { return new Cue(name); }
        public void PlayCue(string name) { new Cue(name).Play(); }
        public void PlayCue(string name, AudioListener listener, AudioEmitter emitter) { new Cue(name).Play(); }
        public void Dispose() { }
    }

    public class Cue : IDisposable
    {
        readonly Dictionary<string, float> variables = new Dictionary<string, float>();
        bool playing, paused, stopped;

        internal Cue(string name) { Name = name; }

        public string Name { get; private set; }
        public bool IsPlaying { get { return playing; } }
        public bool IsPaused { get { return paused; } }
        public bool IsStopped { get { return stopped; } }
        public bool IsStopping { get { return false; } }
        public bool IsPrepared { get { return !playing && !stopped; } }
        public bool IsDisposed { get; private set; }

        public void Play()
        {
            Console.WriteLine("[cue] " + Name + (variables.ContainsKey("Volume") ? ", volume " + variables["Volume"] : ""));
            playing = true; paused = false; stopped = false;
        }
        public void Pause() { if (playing) paused = true; }
        public void Resume() { paused = false; }
        public void Stop(AudioStopOptions options) { playing = false; paused = false; stopped = true; }
        public float GetVariable(string name)
        {
            float v;
            return variables.TryGetValue(name, out v) ? v : 0f;
        }
        public void SetVariable(string name, float value) { variables[name] = value; }
        public void Apply3D(AudioListener listener, AudioEmitter emitter) { }
        public void Dispose() { IsDisposed = true; playing = false; }
    }

    public class AudioEmitter
    {
        public AudioEmitter() { Forward = new Vector3(0, 0, -1); Up = new Vector3(0, 1, 0); DopplerScale = 1f; }
        public Vector3 Position { get; set; }
        public Vector3 Forward { get; set; }
        public Vector3 Up { get; set; }
        public Vector3 Velocity { get; set; }
        public float DopplerScale { get; set; }
    }

    public class AudioListener
    {
        public AudioListener() { Forward = new Vector3(0, 0, -1); Up = new Vector3(0, 1, 0); }
        public Vector3 Position { get; set; }
        public Vector3 Forward { get; set; }
        public Vector3 Up { get; set; }
        public Vector3 Velocity { get; set; }
    }
}
