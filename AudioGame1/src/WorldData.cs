/*
 * Holds world state and writes the whole object with BinaryFormatter to a file in the
 * EntombedSaves storage container. Save and AutoSave first copy major encounters and population
 * from the static DungeonPopulation, and the date from Calendar.Today, so the file reflects the
 * live game at that moment; the two differ only in file name. Load reads a separate WorldData and
 * copies its fields into this instance, and the Loaded flag makes later calls return without
 * reading. Each storage access opens the container again and disposes it before returning.
 */
namespace AudioGame1
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Storage;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// BinaryFormatter requires this attribute, and every object reachable from the fields must be
    /// serializable too, or Serialize throws.
    /// </summary>
    [Serializable()]
    public class WorldData
    {
        private int id;
        private List<Actor>[] dungeonPopulation;
        private List<Actor> worldActors;
        private List<MajorEncounter>[] dungeonMajorEncounters;
        private WorldPopulation worldPopulation;


        /// <summary>
        /// The length comes from G.Max_Dungeon_Depth at construction and the elements start null;
        /// Load replaces the whole array with the one from the file.
        /// </summary>
        private Dungeon[] dungeon = new Dungeon[G.Max_Dungeon_Depth];
        private Dictionary<MonsterTypes, List<Craftsman>> craftsmen = new Dictionary<MonsterTypes, List<Craftsman>>();

        public WorldData()
        {
            this.id = 1;
        }

        /// <summary>
        /// Set true just before a read is attempted and reset to false when the file is missing or
        /// reading fails; while it is true, Load returns at once.
        /// </summary>
        private bool loaded;

        public bool Loaded
        {
            get { return this.loaded; }
            set { this.loaded = value; }
        }


        private GameDate date;

        public GameDate Date
        {
            get { return date; }
            set { date = value; }
        }

        public List<Actor> WorldActors
        {
            get
            {
                return this.worldActors;
            }

            set
            {
                this.worldActors = value;
            }
        }
        /// <summary>
        /// Overwritten from DungeonPopulation.TotalPopulation on each save, so between saves it can
        /// lag behind the static source.
        /// </summary>
        public List<Actor>[] DungeonPopulation_
        {
            get
            {
                return this.dungeonPopulation;
            }

            set
            {
                this.dungeonPopulation = value;
            }
        }
        public List<MajorEncounter>[] DungeonMajorEncounters_
        {
            get
            {
                return this.dungeonMajorEncounters;
            }

            set
            {
                this.dungeonMajorEncounters = value;
            }
        }
        public WorldPopulation WorldPopulation_
        {
            get
            {
                return this.worldPopulation;
            }

            set
            {
                this.worldPopulation = value;
            }
        }
        public Dungeon[] Dungeon_
        {
            get{ return this.dungeon;}
            set { this.dungeon = value; } 
        }
        public Dictionary<MonsterTypes, List<Craftsman>> Craftsmen_
        {
            get
            {
                return this.craftsmen;
            }

            set
            {
                this.craftsmen = value;
            }
        }
        private string fileLocation;

        public string FileLocation
        {
            get { return this.fileLocation; }
            set { this.fileLocation = value; }
        }
        public void AutoSave()
        {
            // Copy the static state into fields before serializing; without these lines the file
            // would hold whatever the fields last held.
            this.DungeonMajorEncounters_ = DungeonPopulation.MajorEncounters;
            this.DungeonPopulation_ = DungeonPopulation.TotalPopulation;
            this.Date = Calendar.Today;
            // End is called straight after Begin, so it waits for the device selector to finish
            // before a device is available.
            IAsyncResult res = Guide.BeginShowStorageDeviceSelector(null, null);
            StorageDevice device = Guide.EndShowStorageDeviceSelector(res);
            StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = Path.Combine(container.Path, "EntombedAutoWorld.dat");
            FileStream writer = File.Open(filename, FileMode.OpenOrCreate);
            IFormatter formatter = new BinaryFormatter();
            // Writes the full object graph of this instance, including every list and dungeon it
            // references.
            formatter.Serialize(writer, this);
            // The stream is closed before the container is disposed, so the file is complete while
            // the container is still open.
            writer.Close();
            container.Dispose();            
        }
        /// <summary>
        /// Same steps as AutoSave but writes EntombedWorld.dat, the file PreviousWorldExists
        /// checks, so the autosave file is left untouched.
        /// </summary>
        public void Save()
        {
            this.DungeonMajorEncounters_ = DungeonPopulation.MajorEncounters;
            this.DungeonPopulation_ = DungeonPopulation.TotalPopulation;
            this.Date = Calendar.Today;
            IAsyncResult res = Guide.BeginShowStorageDeviceSelector(null, null);
            StorageDevice device = Guide.EndShowStorageDeviceSelector(res);
            StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = Path.Combine(container.Path, "EntombedWorld.dat");
            FileStream writer = File.Open(filename, FileMode.OpenOrCreate);
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(writer, this);
            writer.Close();
            container.Dispose();
        }      

        public bool PreviousWorldExists
        {
            get
            {
                // Each read of this property shows the device selector again, and it checks only
                // the manual save file, not the autosave file.
                IAsyncResult res = Guide.BeginShowStorageDeviceSelector(null, null);
                StorageDevice device = Guide.EndShowStorageDeviceSelector(res);
                StorageContainer container = device.OpenContainer("EntombedSaves");
                string filename = Path.Combine(container.Path, "EntombedWorld.dat");
                bool exists = File.Exists(filename);
                container.Dispose();
                return exists;
            }
        }
        public WorldData Load(string fileName)
        {
            if (Loaded) return this;
            IAsyncResult res = Guide.BeginShowStorageDeviceSelector(null, null);
            StorageDevice device = Guide.EndShowStorageDeviceSelector(res);
            StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = FileLocation = Path.Combine(container.Path, fileName);
            // A missing file leaves every field unchanged, sets Loaded to false and returns this
            // instance.
            if (!File.Exists(filename))
            {
                container.Dispose();
                Loaded = false;
                return this;
            }
            FileStream reader = null;
            try
            {
                Loaded = true;
                // The check above means this opens the existing file, and FileAccess.Read leaves
                // the saved data as it is.
                reader = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);
                IFormatter formatter = new BinaryFormatter();
               WorldData data = (WorldData)formatter.Deserialize(reader);
                reader.Close();
                // Fields are copied one by one into this instance, so existing references to it
                // stay valid; id, fileLocation and loaded are not taken from the file.
                this.worldPopulation = data.worldPopulation;
                this.dungeonMajorEncounters = data.dungeonMajorEncounters;
                this.dungeonPopulation = data.dungeonPopulation;
                this.worldActors = data.WorldActors;
                this.craftsmen = data.Craftsmen_;
                this.dungeon = data.Dungeon_;
                this.Date = data.Date;
                container.Dispose();
                return this;
            }
            catch
            {
                // Runs for any exception from opening or deserializing: the reader is closed only
                // if File.Open succeeded, then the container is released and an error message is
                // passed to G.SpeakAsync.
                if (reader != null) reader.Close();
                container.Dispose();
                G.SpeakAsync("Data error loading game. Have you just upgraded to a new version?Save games are not compatible between releases. You'll need to save again before you can load.");
                Loaded = false;
                return this;
            }
        }
    }
}
