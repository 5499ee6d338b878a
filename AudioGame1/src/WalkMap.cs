using System;

namespace AudioGame1
{
    /// <summary>
    /// The walkable cells of one dungeon floor, indexed [x, y]: 1 marks a cell that can be walked
    /// on, 0 (the default) one that cannot.
    /// </summary>
    [Serializable]
    public class WalkMap
    {
        int[,] map;

        public WalkMap(int sizeX, int sizeY)
        {
            map = new int[sizeX, sizeY];
        }

        public int[,] Map
        {
            get { return map; }
            set { map = value; }
        }

        public int Width
        {
            get { return map.GetLength(0); }
        }

        public int Height
        {
            get { return map.GetLength(1); }
        }

        /// <summary>
        /// False for cells outside the map.
        /// </summary>
        public bool IsWalkable(int x, int y)
        {
            return x >= 0 && y >= 0 && x < Width && y < Height && map[x, y] != 0;
        }
    }
}
