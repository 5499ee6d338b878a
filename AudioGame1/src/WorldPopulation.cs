using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// The actors living outside the dungeon floors. Like DungeonPopulation's lists, the list is
    /// static and shared by every instance; WorldData saves it as WorldActors.
    /// </summary>
    [Serializable()]
    public class WorldPopulation
    {
        private static List<Actor> population = new List<Actor>();

        public WorldPopulation()
        {
        }

        public static List<Actor> Population
        {
            get { return population; }
            set { population = value; }
        }
    }
}
