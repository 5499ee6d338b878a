using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// The stockpiles of every culture, in the order they were added; Dungeon.Age fills it.
    /// </summary>
    [Serializable]
    public class StockpileCollection : List<Stockpile>
    {
        public StockpileCollection() { }

        public void Add(MonsterTypes culture, List<Item> items, GameDate date)
        {
            this.Add(new Stockpile { Culture = culture, Items = items, Date = date });
        }
    }
}
