using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace AudioGame1
{
    /// <summary>
    /// The player's sound and speech settings, edited in PreferenceForm. They are kept in their
    /// own file in the storage container and read back when a Preferences object is made, so
    /// G.Preferences holds the saved values from the start.
    /// </summary>
    [Serializable]
    public class Preferences
    {
        const int Default_Synth_Rate = 2;
        const int Default_Synth_Volume = 100;
        const int Default_Screen_Reader_Wait = 30;
        const int Default_Sounds = 100;
        const int Default_Doors = 80;
        const int Default_Wind = 50;

        SpeakMode speakMode = SpeakMode.None;
        int synthRate = Default_Synth_Rate;
        int synthVolume = Default_Synth_Volume;
        string selectedVoice;
        string language = "English";
        int screenReaderWait = Default_Screen_Reader_Wait;
        bool skipIntro;
        int sounds = Default_Sounds;
        int doors = Default_Doors;
        int northWind = Default_Wind;
        int southWind = Default_Wind;
        int eastWind = Default_Wind;
        int westWind = Default_Wind;
        float backgroundMusic;
        bool backgroundMusicOff;

        [NonSerialized]
        bool loaded;

        /// <summary>
        /// Constructing the preferences reads the save file at once, as HighScoreList does.
        /// </summary>
        public Preferences()
        {
            this.Load();
        }

        /// <summary>
        /// None means no engine has been chosen yet; the game then speaks through SAPI.
        /// </summary>
        public SpeakMode SpeakMode
        {
            get { return speakMode; }
            set { speakMode = value; }
        }

        /// <summary>
        /// The synthesizer's rate, -10 to 10.
        /// </summary>
        public int SynthRate
        {
            get { return synthRate; }
            set { synthRate = value; }
        }

        /// <summary>
        /// The synthesizer's volume, 0 to 100.
        /// </summary>
        public int SynthVolume
        {
            get { return synthVolume; }
            set { synthVolume = value; }
        }

        /// <summary>
        /// The name of the chosen synthesizer voice, or null when none has been chosen.
        /// </summary>
        public string SelectedVoice
        {
            get { return selectedVoice; }
            set { selectedVoice = value; }
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// How long the game waits for a screen reader per word spoken, in units of
        /// G.ScreenReaderWaitTime milliseconds.
        /// </summary>
        public int ScreenReaderWait
        {
            get { return screenReaderWait; }
            set { screenReaderWait = value; }
        }

        public bool SkipIntro
        {
            get { return skipIntro; }
            set { skipIntro = value; }
        }

        /// <summary>
        /// The audio engine's GlobalVolume, 0 to 100.
        /// </summary>
        public int Sounds
        {
            get { return sounds; }
            set { sounds = value; }
        }

        /// <summary>
        /// The Volume of the four door cues, 0 to 100.
        /// </summary>
        public int Doors
        {
            get { return doors; }
            set { doors = value; }
        }

        public int NorthWind
        {
            get { return northWind; }
            set { northWind = value; }
        }

        public int SouthWind
        {
            get { return southWind; }
            set { southWind = value; }
        }

        public int EastWind
        {
            get { return eastWind; }
            set { eastWind = value; }
        }

        public int WestWind
        {
            get { return westWind; }
            set { westWind = value; }
        }

        /// <summary>
        /// Added to each song's own GameMusic.Volume to give MediaPlayer.Volume, so 0 plays every
        /// song at its own level.
        /// </summary>
        public float BackgroundMusic
        {
            get { return backgroundMusic; }
            set { backgroundMusic = value; }
        }

        /// <summary>
        /// True when the music slider was set to 0: songs are then played silent.
        /// </summary>
        public bool BackgroundMusicOff
        {
            get { return backgroundMusicOff; }
            set { backgroundMusicOff = value; }
        }

        /// <summary>
        /// True when the values came from the save file.
        /// </summary>
        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }

        /// <summary>
        /// Puts the sound and speech values back to their defaults and applies them to the audio
        /// engine, the cues, the synthesizer and the media player, where PreferenceForm reads them
        /// back. The speech engine, voice, language and intro choice are left as they are.
        /// </summary>
        public void SetDefaultValues(CueCollection cues)
        {
            // MediaPlayer.Volume is the active song's own volume plus the old offset, so taking
            // the old offset away gives the song's level with the default offset of 0.
            float songVolume = MediaPlayer.Volume - backgroundMusic;

            synthRate = Default_Synth_Rate;
            synthVolume = Default_Synth_Volume;
            sounds = Default_Sounds;
            doors = Default_Doors;
            northWind = Default_Wind;
            southWind = Default_Wind;
            eastWind = Default_Wind;
            westWind = Default_Wind;
            backgroundMusic = 0f;
            backgroundMusicOff = false;

            G.Synth.Rate = synthRate;
            G.Synth.Volume = synthVolume;
            G.audioEngine.SetGlobalVariable("GlobalVolume", (float)sounds);
            MediaPlayer.Volume = songVolume;

            if (cues != null)
            {
                SetVolume(cues.NorthWind, northWind);
                SetVolume(cues.SouthWind, southWind);
                SetVolume(cues.EastWind, eastWind);
                SetVolume(cues.WestWind, westWind);
                SetVolume(cues.NorthDoor, doors);
                SetVolume(cues.SouthDoor, doors);
                SetVolume(cues.EastDoor, doors);
                SetVolume(cues.WestDoor, doors);
            }
        }

        static void SetVolume(Cue cue, int volume)
        {
            if (cue != null)
                cue.SetVariable("Volume", (float)volume);
        }

        public void Save()
        {
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);

            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);

            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = Path.Combine(container.Path, "EntombedPreferences.dat");

            // Create truncates, so no bytes of a longer earlier file are left behind.
            FileStream fs = File.Open(filename, FileMode.Create);
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(fs, this);
            fs.Close();
            container.Dispose();
            Loaded = true;
        }

        /// <summary>
        /// Reads the saved values into this object. A missing or unreadable file leaves the
        /// defaults and Loaded false: this runs while G itself is being set up, where an exception
        /// would stop the game from starting.
        /// </summary>
        public void Load()
        {
            Loaded = false;
            try
            {
                IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);

                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);

                Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
                string filename = Path.Combine(container.Path, "EntombedPreferences.dat");

                if (File.Exists(filename))
                {
                    FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read);
                    Preferences data;
                    try
                    {
                        IFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new PreferencesBinder();
                        data = (Preferences)formatter.Deserialize(fs);
                    }
                    finally
                    {
                        fs.Close();
                    }
                    speakMode = data.speakMode;
                    synthRate = data.synthRate;
                    synthVolume = data.synthVolume;
                    selectedVoice = data.selectedVoice;
                    language = data.language;
                    screenReaderWait = data.screenReaderWait;
                    skipIntro = data.skipIntro;
                    sounds = data.sounds;
                    doors = data.doors;
                    northWind = data.northWind;
                    southWind = data.southWind;
                    eastWind = data.eastWind;
                    westWind = data.westWind;
                    backgroundMusic = data.backgroundMusic;
                    backgroundMusicOff = data.backgroundMusicOff;
                    Loaded = true;
                }
                container.Dispose();
            }
            catch
            {
                Loaded = false;
            }
        }

        /// <summary>
        /// Limits the types the binary formatter may create to this assembly, primitives, enums and
        /// strings, as HighScoreList does.
        /// </summary>
        private sealed class PreferencesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !(type.Assembly == typeof(Preferences).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string)))
                    throw new SerializationException("Unexpected type in preferences file: " + typeName);
                return type;
            }
        }
    }
}
