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

        public void Save()
        {

        }

        public void Load()
        {

        }

        public void UpdateList(int itemID)
        {

        }
    }
}
