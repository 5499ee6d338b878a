using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// A set-piece battle of a dungeon branch (its boss battle): who is fought, where it is
    /// placed, the text read on entering, the exploit recorded for winning it and any special
    /// handling.
    /// </summary>
    [Serializable]
    public class EncounterSpecific
    {
        List<Actor> actors = new List<Actor>();
        LocationTypes locationType;
        string encounterText;
        string encounterExploit;
        SpecialEncounters special;

        public EncounterSpecific()
        {
        }

        public List<Actor> Actors
        {
            get { return actors; }
            set { actors = value; }
        }

        /// <summary>
        /// The kind of place the encounter is put in, such as the stairs down.
        /// </summary>
        public LocationTypes LocationType
        {
            get { return locationType; }
            set { locationType = value; }
        }

        /// <summary>
        /// Read to the player when the encounter begins.
        /// </summary>
        public string EncounterText
        {
            get { return encounterText; }
            set { encounterText = value; }
        }

        /// <summary>
        /// Recorded among the party's deeds when the encounter is won.
        /// </summary>
        public string EncounterExploit
        {
            get { return encounterExploit; }
            set { encounterExploit = value; }
        }

        public SpecialEncounters Special
        {
            get { return special; }
            set { special = value; }
        }
    }
}
