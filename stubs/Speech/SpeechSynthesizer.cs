// Stand-in for System.Speech's speech synthesizer (Windows only), written for this game:
// it speaks nothing and prints each text it is given as one line on standard output,
// which is what a player would hear.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Speech.Synthesis
{
    public class VoiceInfo
    {
        internal VoiceInfo(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class InstalledVoice
    {
        internal InstalledVoice(VoiceInfo info) { VoiceInfo = info; }
        public VoiceInfo VoiceInfo { get; private set; }
    }

    public class SpeechSynthesizer : IDisposable
    {
        static readonly VoiceInfo[] voices = { new VoiceInfo("Console Voice") };
        VoiceInfo voice = voices[0];
        int rate;
        int volume = 100;

        public int Rate
        {
            get { return rate; }
            set
            {
                if (value < -10 || value > 10) throw new ArgumentOutOfRangeException("value");
                rate = value;
            }
        }

        public int Volume
        {
            get { return volume; }
            set
            {
                if (value < 0 || value > 100) throw new ArgumentOutOfRangeException("value");
                volume = value;
            }
        }

        public VoiceInfo Voice { get { return voice; } }

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            List<InstalledVoice> list = new List<InstalledVoice>();
            foreach (VoiceInfo v in voices) list.Add(new InstalledVoice(v));
            return list.AsReadOnly();
        }

        /// <summary>Throws, as the real one does, when no installed voice has exactly this name.</summary>
        public void SelectVoice(string name)
        {
            foreach (VoiceInfo v in voices)
                if (v.Name == name) { voice = v; return; }
            throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.", "name");
        }

        public void Speak(string text) { Say(text); }

        public void SpeakAsync(string text) { Say(text); }

        public void SpeakAsyncCancelAll() { }

        static void Say(string text)
        {
            Console.WriteLine(text);
            Console.Out.Flush();
        }

        public void Dispose() { }
    }
}
