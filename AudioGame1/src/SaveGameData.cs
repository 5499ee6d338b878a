/*
 * Captures a running game into one binary-serialized object and restores it later. The constructor
 * gathers the player, dungeon branches, town state and spell tracker, has WorldData write the
 * world, and then serializes itself to either the manual or the auto-save file in a storage
 * container chosen through the XNA Guide. Each loader deserializes a separate copy, copies its
 * fields into this instance and pushes calendar, town and bones state into global game objects,
 * returning this whether or not anything was restored; callers must check Loaded. In hard mode,
 * the EntombedStatus row with Id 1 limits use of the auto-save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AudioGame1
{
    [Serializable]
    public class SaveGameData
    {
        Player player;
        /// <summary>
        /// Taken from the tracker's ActiveConditions and ActiveSpells when saving; Load and
        /// LoadAutoSave assign them back onto the deserialized tracker, overriding whatever the
        /// tracker itself carried, so new tracker state needs the same pairing.
        /// </summary>
        Dictionary<SpellEffect, ConditionMold> activeConditions;

        Dictionary<SpellEffect, MagicMold> activeSpells;
        SpellTracker spellTracker;

        List<DungeonBranch> dungeonBranches;

        /// <summary>
        /// Copied from G.InTown and G.MainTownForm.Town at save time and pushed back into those
        /// globals on load, so the game resumes in or out of town as saved.
        /// </summary>
        bool inTown;
        TownInfo townInfo;

        int worldID;
        /// <summary>
        /// Stamped with Calendar.Today by Save and AutoSave just before serializing; the full
        /// loaders hand it to Calendar.SetDate.
        /// </summary>
        GameDate date;

        /// <summary>
        /// Set by LoadAutoSave and Load to the path actually read, which Load may switch to
        /// AutoSave.sav partway through.
        /// </summary>
        string fileLocation;
        bool isAutoSave;
        string saveContainer;

        /// <summary>
        /// Excluded from serialization, so a deserialized copy always reads false; only the
        /// instance a loader runs on reports success through it.
        /// </summary>
        [NonSerialized]
        bool loaded = false;

        /// <summary>
        /// Snapshots the live game and writes it at once, so no separate Save call follows
        /// construction; G.MainTownForm must already be set because the town is read from it.
        /// </summary>
        public SaveGameData(Player p, WorldPopulation wp, Dungeon[] d, Craftsman c, SpellTracker tracker, List<DungeonBranch> DungeonBranches, bool autoSave)
        {
            this.player = p;
            dungeonBranches = DungeonBranches;

            this.TownInfo = G.MainTownForm.Town;
            this.InTown = G.InTown;
           // WorldData bundles the calendar date, dungeon floors, major encounters and
           // populations, and is written by its own Save or AutoSave before this object's file.
           WorldData world = new WorldData { Date = Calendar.Today, Dungeon_ = d, DungeonMajorEncounters_ = DungeonPopulation.MajorEncounters, DungeonPopulation_ = DungeonPopulation.TotalPopulation, WorldPopulation_ = wp, WorldActors = WorldPopulation.Population };
            this.spellTracker = tracker;
            this.activeConditions = tracker.ActiveConditions;
            this.activeSpells = tracker.ActiveSpells;
            // Set before serializing so the flag is stored in the file as well.
            IsAutoSave = autoSave;
            if (autoSave)
            {
                world.AutoSave();
                AutoSave();
                // A hard-mode game may load this autosave once; Load clears row 1 when it does.
                if (p.HardMode)
                {
                    EntombedStatus status = G.GameData.EntombedStatus.Where(d => d.Id == 1).FirstOrDefault();
                    status.Value = true;
                    // SubmitChanges persists the flag through G.GameData; it is set only after the
                    // auto-save file has been written.
                    G.GameData.SubmitChanges();
                }
            }
            else
            {
                world.Save();
                Save();
            }

        }
        /// <summary>
        /// Creates an empty instance that the loaders can fill without the other constructor
        /// writing a save.
        /// </summary>
        public SaveGameData(){}


        public bool InTown
        {
            get { return inTown; }
            set { inTown = value; }
        }

        public TownInfo TownInfo
        {
            get { return townInfo; }
            set { townInfo = value; }
        }

        public SpellTracker SpellTracker
        {
            get { return spellTracker; }
            set { spellTracker = value; }
        }

        public int WorldID
        {
            get { return worldID; }
            set { worldID = value; }
        }

        public GameDate Date
        {
            get { return date; }
            set { date = value; }
        }

        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }

        public Player ThePlayer
        {
            get
            { return player; }
            set
            { player = value; }
        }

        public List<DungeonBranch> DungeonBranches
        {
            get { return this.dungeonBranches; }
            set { this.dungeonBranches = value; }
        }

        public string FileLocation
        {
            get { return fileLocation; }
            set { fileLocation = value; }
        }

        public bool IsAutoSave
        {
            get { return isAutoSave; }
            set { isAutoSave = value; }
        }

        public string SaveContainer
        {
            get { return saveContainer; }
            set { saveContainer = value; }
        }

        /// <summary>
        /// Writes EntombedSave.sav: bones are saved through their own mechanism first, then the
        /// player picks a storage device and this object is binary-serialized into the
        /// EntombedSaves container. AutoSave repeats these steps for AutoSave.sav, and the loaders
        /// expect both files in the same form.
        /// </summary>
        public void Save()
        {
            // Stamping here rather than in the constructor makes the file carry the calendar day
            // at the moment of writing.
            Date = Calendar.Today;

            Bones bones = new Bones();
            bones.Save();
            // Calling End straight after Begin blocks until the device selector returns a device.
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string location = System.IO.Path.Combine(container.Path, "EntombedSave.sav");
            System.IO.FileStream stream = System.IO.File.Open(location, System.IO.FileMode.OpenOrCreate);
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(stream, this);
            stream.Close();
            // The container is disposed after the stream closes, which commits the write to the
            // device.
            container.Dispose();
        }

        /// <summary>
        /// Same steps as Save but targeting AutoSave.sav, whose write time Load compares against
        /// the manual save.
        /// </summary>
        public void AutoSave()
        {
            Date = Calendar.Today;

            Bones bones = new Bones();
            bones.Save();
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string location = System.IO.Path.Combine(container.Path, "AutoSave.sav");
            System.IO.FileStream stream = System.IO.File.Open(location, System.IO.FileMode.OpenOrCreate);
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(stream, this);
            stream.Close();
            container.Dispose();
        }




        /// <summary>
        /// Reads only the manual save and copies just the player; calendar, town, spells and bones
        /// are left as they are, so the running game outside this object is unchanged.
        /// </summary>
        public SaveGameData LoadNoStatic()
        {
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string location = System.IO.Path.Combine(container.Path, "EntombedSave.sav");
            // A missing file is not treated as an error: Loaded is false and nothing is spoken.
            if (!System.IO.File.Exists(location))
            {
                Loaded = false;
                return this;
            }
            System.IO.FileStream stream = null;
            try
            {
                // Loaded is raised before reading so the catch block can lower it; failures from
                // opening, deserializing or the cast to SaveGameData all land there.
                Loaded = true;
                stream = System.IO.File.Open(location, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                SaveGameData data = (SaveGameData)formatter.Deserialize(stream);
                stream.Close();
                // Only the player is taken from the deserialized copy; its other fields are
                // dropped.
                player = data.ThePlayer;
                container.Dispose();
                return this;
            }
            catch
            {
                if (stream != null) stream.Close();
                G.SpeakAsync("Data error loading game. Have you just upgraded to a new version?Save games are not compatible between releases. You'll need to save again before you can load.");
                Loaded = false; 
                return this;
            }
        }

        /// <summary>
        /// Restores the full game from AutoSave.sav alone; unlike Load it neither compares file
        /// times nor consults EntombedStatus.
        /// </summary>
        public SaveGameData LoadAutoSave()
        {
            G.InLoadMenu = true;
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            // The chained assignment records the path in FileLocation even when the file turns out
            // to be missing.
            string location = FileLocation = System.IO.Path.Combine(container.Path, "AutoSave.sav");
            if (!System.IO.File.Exists(location))
            {
                Loaded = false;
                return this;
            }
            System.IO.FileStream stream = null;
            try
            {
                IsAutoSave = true;
                Loaded = true;
                stream = System.IO.File.Open(location, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                SaveGameData data = (SaveGameData)formatter.Deserialize(stream);
                stream.Close();
                player = data.ThePlayer;
                dungeonBranches = data.dungeonBranches;
                // Moves the global calendar to the saved day, matching the Date stamped by
                // AutoSave.
                Calendar.SetDate(data.Date);
                // The tracker comes back from the file, then the separately saved condition and
                // spell dictionaries are assigned onto it.
                this.spellTracker = data.SpellTracker;
                this.spellTracker.ActiveConditions = data.activeConditions;
                this.spellTracker.ActiveSpells = data.activeSpells;
                Bones bones = new Bones();
                // Bones are reloaded from their own storage, not from this file, mirroring the
                // bones.Save call made while saving.
                bones.Load();

                //take the values and put into saveGame object

                G.MainTownForm.Town = data.TownInfo;
                // Town and in-town flag go into globals, so once this returns the main form
                // reflects the loaded game.
                G.InTown = data.InTown;
                container.Dispose();
                G.InLoadMenu = false;
                return this;
            }
            catch
            {
                if (stream != null) stream.Close();
                G.InLoadMenu = false;
                
                G.SpeakAsync("Data error loading game. Have you just upgraded to a new version?Save games are not compatible between releases. You'll need to save again before you can load.");
                Loaded = false;

                return this;
            }
        }

        /// <summary>
        /// Main load entry. With no manual save it falls back to the auto-save, gated in hard mode
        /// by EntombedStatus row 1; with both files present and the auto-save newer it asks which
        /// to use; otherwise it reads the manual save. A successful load restores the same state as
        /// LoadAutoSave.
        /// </summary>
        public SaveGameData Load()
        {
            G.InLoadMenu = true;
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");

            //the manual save is stored as EntombedSave.sav
            string location = FileLocation = System.IO.Path.Combine(container.Path, "EntombedSave.sav");

            // Checked up front because both the fallback and the newer-file prompt depend on it.
            bool hasAutoSave = System.IO.File.Exists(System.IO.Path.Combine(container.Path, "AutoSave.sav"));
            System.IO.FileStream stream = null;
            if (!System.IO.File.Exists(location))
            {
                if (hasAutoSave)
                {
                    try
                    {
                        FileLocation = location = System.IO.Path.Combine(container.Path, "AutoSave.sav");
                        
                        IsAutoSave = true;
                        Loaded = true;
                        stream = System.IO.File.Open(location, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                        System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        SaveGameData data = (SaveGameData)formatter.Deserialize(stream);
                        stream.Close();
                        player = data.ThePlayer;

                        // A null Value counts as false. Trace: the hard-mode auto-save sets the
                        // row true; the first fallback load reads true, sets it false and
                        // continues; a second attempt reads false and returns with Loaded false.
                        if (player.HardMode)
                        {
                            Boolean autoSaveUsed = G.GameData.EntombedStatus.Where(d => d.Id == 1).Select(d => d.Value).FirstOrDefault() ?? false;
                            if (autoSaveUsed)
                            {
                                //Then you better not let them reload it
                                EntombedStatus status = G.GameData.EntombedStatus.Where(d => d.Id == 1).FirstOrDefault();
                                status.Value = false;
                                G.GameData.SubmitChanges();
                            }
                            else
                            {
                                // Refusal is silent: no speech, just Loaded false.
                                G.InLoadMenu = false;
                                Loaded = false;
                                return this;
                            }
                        }


                        dungeonBranches = data.dungeonBranches;
                        Calendar.SetDate(data.Date);
                        this.spellTracker = data.SpellTracker;
                        this.spellTracker.ActiveConditions = data.activeConditions;
                        this.spellTracker.ActiveSpells = data.activeSpells;
                        Bones bones = new Bones();
                        bones.Load();

                        //take the values and put into saveGame object

                        G.MainTownForm.Town = data.TownInfo;
                        G.InTown = data.InTown;
                        container.Dispose();
                        G.InLoadMenu = false;
                        return this;
                    }
                    catch
                    {
                        if (stream != null) stream.Close();
                        G.SpeakAsync("Data error loading auto-save. Game not successfully loaded.");
                        Loaded = false;
                        G.InLoadMenu = false;
                        return this;
                    }
                }
                else
                {
                    // Neither file exists, so nothing is loaded and no message is spoken.
                    G.InLoadMenu = false;
                    Loaded = false;
                    return this;
                }
            }

            try
            {
                if (hasAutoSave)
                {
                    // Only a strictly newer auto-save triggers the prompt; equal write times keep
                    // the manual save without asking.
                    DateTime manualSave = System.IO.File.GetLastWriteTime(location);
                    DateTime auto = System.IO.File.GetLastWriteTime(System.IO.Path.Combine(container.Path, "AutoSave.sav"));
                    if (auto > manualSave)
                    {
                        //prompt user to load the autosave
                        formYesNo prompt = new formYesNo();
                        // Input stays disabled while the modal dialog is open and is re-enabled
                        // after it closes; a speech failure is swallowed so the prompt still
                        // appears.
                        G.InputDisabled = true;
                        try
                        {
                            G.SpeakNoAsync("Load your game from the last auto-save?");
                        }
                        catch { }

                        // Any answer other than Yes, including closing the dialog, keeps the
                        // manual save.
                        DialogResult results = prompt.ShowDialog();
                        switch (results)
                        {
                            case DialogResult.Yes:
                                IsAutoSave = true;
                                FileLocation = location = System.IO.Path.Combine(container.Path, "AutoSave.sav");
                                break;
                            default:
                                break;
                        }
                        G.InputDisabled = false;
                     }
                }
                Loaded = true;
                stream = System.IO.File.Open(location, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                SaveGameData data = (SaveGameData)formatter.Deserialize(stream);
                stream.Close();
                // The player is replaced before the hard-mode check below, so a rejected auto-save
                // still leaves its player in this object.
                player = data.ThePlayer;

                // In hard mode an auto-save chosen at the prompt is not loaded: the throw sends
                // control to the catch below, which speaks the data-error message and leaves
                // Loaded false. The EntombedStatus allowance applies only on the fallback path.
                if (IsAutoSave && player.HardMode)
                {
                    throw new Exception();
                }


                 dungeonBranches = data.dungeonBranches;

                Calendar.SetDate(data.Date);
                this.spellTracker = data.SpellTracker;
                this.spellTracker.ActiveConditions = data.activeConditions;
                this.spellTracker.ActiveSpells = data.activeSpells;
                Bones bones = new Bones();
                bones.Load();

                //take the values and put into saveGame object

                G.MainTownForm.Town = data.TownInfo;
                G.InTown =data.InTown;
                container.Dispose();
                G.InLoadMenu = false;
                return this;
            }
            catch
            {
                if (stream != null) stream.Close();
                G.SpeakAsync("Data error loading game. Have you just upgraded to a new version?Save games are not compatible between releases. You'll need to save again before you can load.");
                Loaded = false;
                G.InLoadMenu = false;
                return this;
            }
        }

    }
}
