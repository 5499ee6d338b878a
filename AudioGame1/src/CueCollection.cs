/*
 * Holds eight XNA audio Cue references behind plain get/set properties: a wind cue and a door cue
 * for each of the four compass directions.
 */
using Microsoft.Xna.Framework.Audio;

namespace AudioGame1
{
    public class CueCollection
    {
        /// <summary>
        /// Nothing here creates, loads or plays the cues. Every field is null until a caller
        /// assigns it, and each property returns whatever was last stored.
        /// </summary>
        Cue _northwind;
        Cue _southwind;
        Cue _eastwind;
        Cue _westwind;
        Cue _northdoor;
        Cue _southdoor;
        Cue _eastdoor;
        Cue _westdoor;

        public CueCollection()
        {

        }

        public Cue NorthWind { get { return _northwind; } set { _northwind = value; } }
        public Cue SouthWind { get { return _southwind; } set { _southwind = value; } }
        public Cue EastWind { get { return _eastwind; } set { _eastwind = value; } }
        public Cue WestWind { get { return _westwind; } set { _westwind = value; } }
        public Cue NorthDoor { get { return _northdoor; } set { _northdoor = value; } }
        public Cue SouthDoor { get { return _southdoor; } set { _southdoor = value; } }
        public Cue EastDoor { get { return _eastdoor; } set { _eastdoor = value; } }
        public Cue WestDoor { get { return _westdoor; } set { _westdoor = value; } }
    }
}
