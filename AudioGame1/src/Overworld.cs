/*
 * Holds the overworld's locations in a list that callers can read, fill or replace through the
 * Locations property.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    public class Overworld
    {
        List<OverworldLocation> locations = new List<OverworldLocation>();

        public Overworld()
        {
        }

        public List<OverworldLocation> Locations
        {
            get { return locations; }
            set { locations = value; }
        }

        public void GenerateLocations()
        {
        }
    }
}
