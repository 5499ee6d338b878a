using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace AudioGame1
{
    /// <summary>
    /// What is left behind for later adventurers: the items waiting in DungeonCache to be spread
    /// over the floors (the spoils of the world's own battles and whatever a fallen party left).
    /// Neither SaveGameData nor WorldData holds that static cache, so it is kept in its own file
    /// in the storage container, saved with every game and when a game ends, and read back when a
    /// game is loaded.
    /// </summary>
    [Serializable]
    public class Bones
    {
        List<Item>[] cache;

        public Bones()
        {
        }

        public void Save()
        {
            cache = DungeonCache.Cache;

            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string location = Path.Combine(container.Path, "EntombedBones.dat");
            // Create truncates, so no bytes of a longer earlier file are left behind.
            FileStream stream = File.Open(location, FileMode.Create);
            IFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, this);
            stream.Close();
            container.Dispose();
        }

        /// <summary>
        /// Puts the saved cache back into DungeonCache. Without a readable file the cache is left as
        /// it is, so a damaged bones file does not stop a saved game loading.
        /// </summary>
        public void Load()
        {
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string location = Path.Combine(container.Path, "EntombedBones.dat");
            if (!File.Exists(location))
            {
                container.Dispose();
                return;
            }
            Bones data;
            try
            {
                FileStream stream = File.Open(location, FileMode.Open, FileAccess.Read);
                try
                {
                    IFormatter formatter = new BinaryFormatter();
                    data = (Bones)formatter.Deserialize(stream);
                }
                finally
                {
                    stream.Close();
                }
            }
            catch
            {
                return;
            }
            finally
            {
                container.Dispose();
            }
            cache = data.cache;
            // A file from a dungeon with fewer floors leaves the deeper ones empty.
            if (cache != null) DungeonCache.Fit(cache);
        }
    }
}
