using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace AudioGame1
{
    /// <summary>
    /// The key items, jobs and races a player has unlocked. They belong to the player rather than
    /// to one game, so the list is kept in its own file in the storage container and read back
    /// whenever a list is made.
    /// </summary>
    [Serializable]
    public class UnlockedList : List<Unlockable>
    {
        private bool loaded;

        /// <summary>
        /// Constructing a list reads the save file at once, as HighScoreList does.
        /// </summary>
        public UnlockedList()
        {
            this.Load();
        }

        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }

        /// <summary>
        /// True when the job with this ID (a Jobs value) has been unlocked.
        /// </summary>
        public bool ContainsJob(int jobID)
        {
            return this.Any(u => u.Unlocked && u.Type == UnlockableTypes.Job && u.UnlockedObject != null && Convert.ToInt32(u.UnlockedObject) == jobID);
        }

        /// <summary>
        /// True when the race with this ID has been unlocked. A race is unlocked under its
        /// MonsterTypes value (the Goblin Card stores MonsterTypes.Goblin), so the ID is looked up
        /// in the race table for its monster type.
        /// </summary>
        public bool ContainsRace(int raceID)
        {
            int? monsterType = G.GameData.RaceMasters.Where(r => r.Race_id == raceID).Select(r => r.Race_monster_type).FirstOrDefault();
            if (monsterType == null)
                return false;
            return this.Any(u => u.Unlocked && u.Type == UnlockableTypes.Race && u.UnlockedObject != null && Convert.ToInt32(u.UnlockedObject) == monsterType.Value);
        }

        /// <summary>
        /// True when the key item with this ID (KeyItemUnlockable.Id) has been unlocked.
        /// </summary>
        public bool IsUnlocked(int keyItemID)
        {
            return this.Any(u => u.Unlocked && u.ID == keyItemID);
        }

        public void Save()
        {
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);

            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);

            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = Path.Combine(container.Path, "EntombedUnlocked.dat");

            // Create truncates, so no bytes of a longer earlier file are left behind.
            FileStream fs = File.Open(filename, FileMode.Create);
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(fs, this);
            fs.Close();
            container.Dispose();
        }

        /// <summary>
        /// Replaces the entries with those in the save file. A missing or unreadable file leaves
        /// the list empty and Loaded false: this runs while G itself is being set up, where an
        /// exception would stop the game from starting.
        /// </summary>
        public void Load()
        {
            this.Clear();
            Loaded = false;
            try
            {
                IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);

                Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);

                Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
                string filename = Path.Combine(container.Path, "EntombedUnlocked.dat");

                if (File.Exists(filename))
                {
                    FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read);
                    try
                    {
                        IFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new UnlockedBinder();
                        UnlockedList loadedList = (UnlockedList)formatter.Deserialize(fs);
                        this.AddRange(loadedList);
                        Loaded = true;
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
                container.Dispose();
            }
            catch
            {
                this.Clear();
                Loaded = false;
            }
        }

        /// <summary>
        /// Limits the types the binary formatter may create to this assembly, primitives, enums,
        /// strings and lists and arrays of these, as HighScoreList does.
        /// </summary>
        private sealed class UnlockedBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in unlocked list file: " + typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.Assembly == typeof(UnlockedList).Assembly) return true;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string))
                    return true;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    return type.GetGenericArguments().All(IsAllowed);
                return false;
            }
        }
    }
}
