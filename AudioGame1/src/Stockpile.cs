using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// Items a culture put away, with the date they were put away.
    /// </summary>
    [Serializable]
    public class Stockpile
    {
        MonsterTypes culture;
        List<Item> items = new List<Item>();
        GameDate date;

        public Stockpile()
        {
        }

        public MonsterTypes Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        public List<Item> Items
        {
            get { return items; }
            set { items = value; }
        }

        public GameDate Date
        {
            get { return date; }
            set { date = value; }
        }
    }
}
