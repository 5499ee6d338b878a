using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AudioGame1
{
    /// <summary>
    /// Saved game settings, marked Serializable so the whole object can be written out.
    /// </summary>
    [Serializable()]
    public class Settings
    {
        Guid gameID;

        public Guid GameID
        {
          get { return gameID; }
          set { gameID = value; }
        }

        /// <summary>
        /// Starts empty rather than null, so callers can add to it without creating the list first.
        /// </summary>
        List<int> usedItemIDs = new List<int>();

        public List<int> UsedItemIDs
        {
            get { return usedItemIDs; }
            set { usedItemIDs = value; }
        }

        bool loaded;

        public bool Loaded
        {
          get { return loaded; }
          set { loaded = value; }
        }

        /// <summary>
        /// Writes the settings as XML to their file in the storage container.
        /// </summary>
        public void Save()
        {
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = System.IO.Path.Combine(container.Path, "EntombedSettings.xml");
            // Create truncates: XML followed by bytes of a longer earlier file would not read back.
            System.IO.FileStream stream = System.IO.File.Open(filename, System.IO.FileMode.Create);
            XmlSerializer serializer = new XmlSerializer(typeof(Settings));
            serializer.Serialize(stream, this);
            stream.Close();
            container.Dispose();
        }

        /// <summary>
        /// Reads the saved settings into this object. Without a readable file the values stay as
        /// they are and Loaded is false.
        /// </summary>
        public void Load()
        {
            IAsyncResult result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(null, null);
            Microsoft.Xna.Framework.Storage.StorageDevice device = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
            Microsoft.Xna.Framework.Storage.StorageContainer container = device.OpenContainer("EntombedSaves");
            string filename = System.IO.Path.Combine(container.Path, "EntombedSettings.xml");
            Loaded = false;
            if (System.IO.File.Exists(filename))
            {
                try
                {
                    System.IO.FileStream stream = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    Settings data;
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                        data = (Settings)serializer.Deserialize(stream);
                    }
                    finally
                    {
                        stream.Close();
                    }
                    GameID = data.GameID;
                    UsedItemIDs = data.UsedItemIDs ?? new List<int>();
                    Loaded = true;
                }
                catch
                {
                    Loaded = false;
                }
            }
            container.Dispose();
        }

        /// <summary>
        /// Records an item ID as used (placed in the bazaar) and saves the list at once, reading
        /// the saved list first if it has not been read yet.
        /// </summary>
        public void UpdateList(int itemID)
        {
            if (!Loaded)
                Load();
            if (!usedItemIDs.Contains(itemID))
                usedItemIDs.Add(itemID);
            Save();
        }
    }
}
