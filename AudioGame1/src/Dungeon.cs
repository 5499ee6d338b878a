/*
 * Generates one dungeon floor as a maze on a coarse grid, turns it into a tile map twice as large,
 * and answers movement and placement queries on that map. A constructor runs a fixed pipeline.
 * Create carves corridors with a random walk, Sparcify trims dead ends and Loop optionally
 * reconnects them. AddRooms scores rooms into place and gives them doors, stairs are assigned, and
 * Inflate expands the grid, which is then copied into the WalkMap. Rooms with a single door may
 * then become secret. The query methods mostly read the inflated grid, and Age works across many
 * floors, decaying or stockpiling items left on the ground.
 */
namespace AudioGame1
{
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using System.Linq;
    using System;

    /// <summary>
    /// Both grids share one coordinate rule: coarse cell (x, y) becomes the centre tile (2x+1,
    /// 2y+1) of inflatedGrid, and each open side becomes the tile between two centres. So coarse
    /// (2, 3) has its centre at (5, 7), its north passage at (5, 6) and its east passage at (6, 7).
    /// Outside rooms, tiles with both coordinates even are never opened.
    /// </summary>
    [Serializable]
    public class Dungeon
    {
        /// <summary>
        /// Size of the coarse maze grid; the tile map built from it is twice as wide and twice as
        /// high.
        /// </summary>
        private int maxSizeX = 10;
        private int maxSizeY = 10;
        private int minRooms = 3;
        private int maxRooms = 6;
        /// <summary>
        /// Room width and height, in coarse cells, are each drawn from this range independently.
        /// </summary>
        private int minRoomWidth = 2;
        private int maxRoomWidth = 3;
        private int roomPenalty = 100;
        private int hallPenalty = 3;
        /// <summary>
        /// Threshold compared against a roll in Create: the higher it is, the more often a step
        /// repeats the previous direction.
        /// </summary>
        private int straightness = 30;

        /// <summary>
        /// Inflated map size, set by SetupSizes to twice the coarse size; GetRandomFreeCell draws
        /// coordinates below these.
        /// </summary>
        private int MaxMapSizeX;
        private int MaxMapSizeY;
        /// <summary>
        /// Walkability grid filled from the open inflated tiles by PopulateWalkMap.
        /// </summary>
        private WalkMap walkMap;

        /// <summary>
        /// Indexed by inflated tile coordinates, like InflatedGrid.
        /// </summary>
        private bool[,] explored;
        private Inventory[,] ground;
        /// <summary>
        /// Rooms in creation order; each Room.ID equals its index, which GetCellsAroundRoom relies
        /// on.
        /// </summary>
        private List<Room> rooms = new List<Room>();

        private Cell[,] grid;
        private Cell[,] inflatedGrid;
        /// <summary>
        /// Work lists for Create: a cell stays in unvisitedCells until the walk is standing on it
        /// at the end of a step, and visitedCells holds the cells the walk can restart from when
        /// boxed in.
        /// </summary>
        private List<Cell> unvisitedCells;
        private List<Cell> visitedCells;

        /// <summary>
        /// Depth index: floor 0 gets no upstair and no secret rooms, and G.Max_Dungeon_Depth - 1
        /// gets no downstair.
        /// </summary>
        private int floor;
        /// <summary>
        /// Number of dead-end trimming passes that Sparcify makes.
        /// </summary>
        private int sparseness = 7;

        /// <summary>
        /// Shared by every floor: the items that Age puts away for each culture.
        /// </summary>
        public static StockpileCollection Stockpiles = new StockpileCollection();

        /// <summary>
        /// Allocates the arrays for the default sizes only; no cells are created and no layout is
        /// generated here.
        /// </summary>
        public Dungeon()
        {
            SetupSizes();
        }

        /// <summary>
        /// Builds a complete floor with the default settings; Loop always runs here, so the
        /// corridors have no dead ends before rooms are added.
        /// </summary>
        public Dungeon(int Floor)
            : this()
        {
            floor = Floor;
            // Every coarse cell starts unvisited and is listed in unvisitedCells, which Create
            // drains.
            for (int i = 0; i < maxSizeX; i++)
            {
                for (int j = 0; j < maxSizeY; j++)
                {
                    Cell c = new Cell(i, j);
                    grid[i, j] = c;
                    unvisitedCells.Add(c);
                }
            }

            // The coordinates given to each inflated Cell are its own tile indices, which
            // NumberOfDoors and GetCellsAroundRoom read back.
            for (int i = 0; i < (maxSizeX * 2); i++)
            {
                for (int j = 0; j < (maxSizeY * 2); j++)
                {
                    ground[i, j] = new Inventory();
                    inflatedGrid[i, j] = new Cell(i, j);
                }
            }
            // Order matters: rooms are scored against the pruned corridors, stairs need the room
            // list, Inflate needs the final exits and doors, and the walk map and door counts read
            // the inflated grid.
            Create();
            Sparcify();
            Loop();
            AddRooms();
            PlaceEntranceExit();

            Inflate();
            // fill in potential secret rooms.
            PopulateWalkMap();

            if (floor > 0)
            {
                // A candidate has exactly one door with an open tile beyond it and holds no
                // staircase. The query is deferred, so the Count below and the foreach each rerun
                // NumberOfDoors.
                var potentialSecretRooms = Rooms.Where(r => NumberOfDoors(r).Count == 1 && !r.Downstair && !r.Upstair);
                G.Debug.Add("Floor " + Floor + " Potential secret rooms: " + potentialSecretRooms.Count());
                foreach (var room in potentialSecretRooms)
                {
                    // Each candidate is tested on its own against G.Base_Secret_Room_Chance. A
                    // chosen room hides its only door tile, which PathTo then refuses to step
                    // onto.
                    if(MyMath.RandomNumber(0, 1) <= G.Base_Secret_Room_Chance)
                    {
                        room.Secret = true;
                        NumberOfDoors(room)[0].Hidden = true;
                    }
                }
            }
        }
        /// <summary>
        /// Read only by the parameterised constructor to decide whether Loop runs; changing it
        /// afterwards does not alter an existing layout.
        /// </summary>
        public bool LoopDeadEnds
        {
            get;
            set;
        }
        /// <summary>
        /// Builds a floor from explicit settings. size.Lower becomes the coarse width and
        /// size.Upper the coarse height, and roomSize bounds both room sides. numberOfRooms bounds
        /// the room count, straighty feeds straightness, and sparcity sets the number of trimming
        /// passes.
        /// </summary>
        public Dungeon(IntRange size, IntRange roomSize, IntRange numberOfRooms, int straighty, int sparcity, int Floor, bool loopDeadEnds)
        {
            maxSizeX = size.Lower;
            maxSizeY = size.Upper;
            minRoomWidth = roomSize.Lower;
            maxRoomWidth = roomSize.Upper;
            minRooms = numberOfRooms.Lower;
            maxRooms = numberOfRooms.Upper;
            straightness = straighty;
            sparseness = sparcity;
            LoopDeadEnds = loopDeadEnds;

            // Must follow the size assignments above, because it allocates every array from
            // maxSizeX and maxSizeY.
            SetupSizes();


            floor = Floor;
            for (int i = 0; i < maxSizeX; i++)
            {
                for (int j = 0; j < maxSizeY; j++)
                {
                    Cell c = new Cell(i, j);
                    grid[i, j] = c;
                    unvisitedCells.Add(c);
                }
            }

            for (int i = 0; i < (maxSizeX * 2); i++)
            {
                for (int j = 0; j < (maxSizeY * 2); j++)
                {
                    ground[i, j] = new Inventory();
                    inflatedGrid[i, j] = new Cell(i, j);
                }
            }
            Create();
            Sparcify();
            // Without Loop, any dead ends that survived Sparcify stay in the corridors.
            if(LoopDeadEnds)
                Loop();
            AddRooms();
            PlaceEntranceExit();

            Inflate();
            // fill in potential secret rooms.
            PopulateWalkMap();

            if (floor > 0)
            {
                // Same secret-room pass as in the Floor constructor; only the debug text differs.
                var potentialSecretRooms = Rooms.Where(r => NumberOfDoors(r).Count == 1 && !r.Downstair && !r.Upstair);
                G.Debug.Add("Potential secret rooms: " + potentialSecretRooms.Count());
                foreach (var room in potentialSecretRooms)
                {
                    if (MyMath.RandomNumber(0, 1) <= G.Base_Secret_Room_Chance)
                    {
                        room.Secret = true;
                        NumberOfDoors(room)[0].Hidden = true;
                    }
                }
            }
        }

        /// <summary>
        /// Setting this or the other generation properties after construction changes only the
        /// field; the arrays and the generated layout keep their size and shape.
        /// </summary>
        public int Sparesness
        {
            get
            {
                return sparseness;
            }
            set
            {
                sparseness = value;
            }
        }
        public int MaxSizeX
        {
            get
            {
                return maxSizeX;
            }
            set
            {
                maxSizeX = value;
            }
        }

        public int MaxSizeY
        {
            get
            {
                return maxSizeY;
            }
            set
            {
                maxSizeY = value;
            }
        }
        public int MinimumRooms
        {
            get
            {
                return minRooms;
            }
            set
            {
                minRooms = value;
            }
        }
        public int MaximumRooms
        {
            get
            {
                return maxRooms;
            }
            set
            {
                maxRooms = value;
            }
        }
        public int MinimumRoomWidth
        {
            get
            {
                return minRoomWidth;
            }
            set
            {
                minRoomWidth = value;
            }
        }
        public int MaximumRoomWidth
        {
            get
            {
                return maxRoomWidth;
            }
            set
            {
                maxRoomWidth = value;
            }
        }

        public int Straightness
        {
            get
            {
                return straightness;
            }
            set
            {
                straightness = value;
            }
        }
        public int Floor
        {
            get
            {
                return floor;
            }
            set
            {
                floor = value;
            }
        }

        /// <summary>
        /// Allocates every per-floor array from the coarse size. The inflated arrays are twice as
        /// large on each axis, and the WalkMap gets one extra row and column that PopulateWalkMap
        /// never writes. Example: maxSizeX 10 gives a 10-wide grid, a 20-wide inflatedGrid, ground
        /// and explored, and a 21-wide walk map.
        /// </summary>
        private void SetupSizes()
        {
            MaxMapSizeX = maxSizeX * 2;
            MaxMapSizeY = maxSizeY * 2;
            walkMap = new WalkMap(maxSizeX * 2 + 1, maxSizeY * 2 + 1);
            explored = new bool[maxSizeX * 2, maxSizeY * 2];
            ground = new Inventory[maxSizeX * 2, maxSizeY * 2];
            grid = new Cell[maxSizeX, maxSizeY];
            inflatedGrid = new Cell[maxSizeX * 2, maxSizeY * 2];
            // Capacity only; the lists start empty, and the constructors fill unvisitedCells.
            unvisitedCells = new List<Cell>(maxSizeX * maxSizeY);
            visitedCells = new List<Cell>(maxSizeX * maxSizeY);
        }

        /// <summary>
        /// Items lying on each inflated tile.
        /// </summary>
        public Inventory[,] Ground
        {
            get
            {
                return ground;
            }
            set
            {
                ground = value;
            }
        }

        public bool[,] Explored
        {
            get
            {
                return explored;
            }
            set
            {
                explored = value;
            }
        }
        public Cell[,] Grid
        {
            get
            {
                return grid;
            }
        }

        public Cell[,] InflatedGrid
        {
            get
            {
                return inflatedGrid;
            }
            set
            {
                inflatedGrid = value;
            }
        }

        public List<Room> Rooms
        {
            get
            {
                return rooms;
            }
            set
            {
                rooms = value;
            }
        }

        public WalkMap Walkmap
        {
            get
            {
                return walkMap;
            }
            set
            {
                walkMap = value;
            }
        }

        /// <summary>
        /// Carves a maze joining every coarse cell, with no cycles, by a random walk. Each step
        /// either repeats the previous direction or rolls a new one. If the neighbour that way is
        /// unvisited, the walk opens the wall on both cells and moves there; otherwise it marks
        /// that direction as blocked. Once all four directions are blocked, the walk restarts from
        /// a random visited cell.
        /// </summary>
        public void Create()
        {
            // A cell is removed from unvisitedCells only when the walk is standing on it at the
            // end of a step, so the start cell can stay listed after the walk leaves it.
            int y = MyMath.RandomInt(0, unvisitedCells.Count);
            int d;
            Cell c = unvisitedCells[y];

            bool northPenalty = false,
                 southPenalty = false,
                 eastPenalty = false,
                 westPenalty = false;
            // -1 means there is no previous direction, which forces a random roll on the first
            // step.
            int straightDeterminer = -1;
            while (unvisitedCells.Count > 0)
            {
                // Boxed in on all four sides: clear the flags and restart from a random visited
                // cell, which grows a new branch off the existing tree.
                if ((northPenalty && southPenalty && eastPenalty && westPenalty))
                {
                    northPenalty = false;
                    southPenalty = false;
                    eastPenalty = false;
                    westPenalty = false;
                    y = MyMath.RandomInt(0, visitedCells.Count);
                    c = visitedCells[y];
                }
                int chance = MyMath.RandomInt(0, 100);
                // With straightness 30, a roll of 30 or less repeats the previous direction, and a
                // higher roll picks any of the four at random, which can still repeat it.
                if (chance > straightness || straightDeterminer == -1)
                    d = MyMath.RandomInt(0, 4); //turn time
                else
                {
                    d = straightDeterminer;
                }
                // The direction is remembered even when the move fails, so a blocked direction can
                // be retried on the next step until a roll changes it.
                straightDeterminer = d;
                c.Visited = true;
                // The Contains check keeps each cell in visitedCells once, so every visited cell
                // has a single entry for the restart draw.
                if (!visitedCells.Contains(c))
                    visitedCells.Add(c);
                // Directions: 0 is north (Y - 1), 1 south (Y + 1), 2 east (X + 1) and 3 west (X -
                // 1). Each success opens the matching exits on both cells, a pairing that
                // Sparcify, PlaceMissingDoors and Inflate depend on.
                switch (d)
                {
                    case 0:
                        if (c.Y > 0 && (!grid[c.X, c.Y - 1].Visited))
                        {
                            c.ExitNorth = true;
                            grid[c.X, c.Y - 1].Visited = true;
                            grid[c.X, c.Y - 1].ExitSouth = true;
                            c = grid[c.X, c.Y - 1];
                            // A successful move clears every blocked flag, because the new cell
                            // has fresh neighbours.
                            northPenalty = false;
                            southPenalty = false;
                            eastPenalty = false;
                            westPenalty = false;
                        }
                        else
                        {
                            northPenalty = true;
                        }
                        break;
                    case 1:
                        if (c.Y < maxSizeY - 1 && (!grid[c.X, c.Y + 1].Visited))
                        {
                            c.ExitSouth = true;
                            grid[c.X, c.Y + 1].Visited = true;
                            grid[c.X, c.Y + 1].ExitNorth = true;
                            c = grid[c.X, c.Y + 1];
                            northPenalty = false;
                            southPenalty = false;
                            eastPenalty = false;
                            westPenalty = false;

                        }
                        else
                        {
                            southPenalty = true;
                        }
                        break;
                    case 2:
                        if (c.X < maxSizeX - 1 && (!grid[c.X + 1, c.Y].Visited))
                        {
                            c.ExitEast = true;
                            grid[c.X + 1, c.Y].Visited = true;
                            grid[c.X + 1, c.Y].ExitWest = true;
                            c = grid[c.X + 1, c.Y];
                            northPenalty = false;
                            southPenalty = false;
                            eastPenalty = false;
                            westPenalty = false;

                        }
                        else
                        {
                            eastPenalty = true;
                        }
                        break;
                    case 3:
                        if (c.X > 0 && (!grid[c.X - 1, c.Y].Visited))
                        {
                            c.ExitWest = true;
                            grid[c.X - 1, c.Y].Visited = true;
                            grid[c.X - 1, c.Y].ExitEast = true;
                            c = grid[c.X - 1, c.Y];
                            northPenalty = false;
                            southPenalty = false;
                            eastPenalty = false;
                            westPenalty = false;
                        }
                        else
                        {
                            westPenalty = true;
                        }
                        break;
                }
                unvisitedCells.Remove(c);

            }
        }
        /// <summary>
        /// Prunes dead ends: each pass clears every visited cell with fewer than two exits and
        /// closes the matching exit on its neighbour. The scan goes column by column, so clearing
        /// one cell can turn a neighbour later in the same pass into a dead end. A corridor can
        /// therefore shrink by more than one cell per pass. Cells with no exits at all are cleared
        /// too.
        /// </summary>
        private void Sparcify()
        {
            for (int spar = 0; spar < sparseness; spar++)
            {
                for (int x = 0; x < maxSizeX; x++)
                {
                    for (int y = 0; y < maxSizeY; y++)
                    {
                        if (!grid[x, y].Visited)
                            continue;
                        int n = 0;
                        Cell c = grid[x, y];
                        // The neighbour lookups below stay in range only because an exit never
                        // points off the grid; Create and Loop check the edge before opening one.
                        if (c.ExitEast)
                            n++;
                        if (c.ExitWest)
                            n++;
                        if (c.ExitNorth)
                            n++;
                        if (c.ExitSouth)
                            n++;
                        if (n < 2)
                        {
                            // Closing the exit on both sides keeps the neighbour's exit count
                            // correct for the rest of this pass.
                            c.Visited = false;
                            if (c.ExitEast)
                            {
                                c.ExitEast = false;
                                grid[x + 1, y].ExitWest = false;
                            }
                            if (c.ExitWest)
                            {
                                c.ExitWest = false;
                                grid[x - 1, y].ExitEast = false;
                            }
                            if (c.ExitNorth)
                            {
                                c.ExitNorth = false;
                                grid[x, y - 1].ExitSouth = false;
                            }
                            if (c.ExitSouth)
                            {
                                c.ExitSouth = false;
                                grid[x, y + 1].ExitNorth = false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reconnects dead ends until none remain. Each pass gives every visited cell with exactly
        /// one exit a random direction and opens it if that side is in bounds and not already open.
        /// Opening into an unvisited cell makes that cell a new dead end, so the while keeps going.
        /// A roll that hits the existing exit or the edge just waits for a later pass.
        /// </summary>
        private void Loop()
        {
            while (HasDeadEnds())
            {
                for (int x = 0; x < maxSizeX; x++)
                {
                    for (int y = 0; y < maxSizeY; y++)
                    {
                        if (!grid[x, y].Visited)
                            continue;
                        int n = 0;
                        if (grid[x, y].ExitEast)
                            n++;
                        if (grid[x, y].ExitWest)
                            n++;
                        if (grid[x, y].ExitNorth)
                            n++;
                        if (grid[x, y].ExitSouth)
                            n++;
                        if (n == 1)
                        {
                            //1 deadend
                            Cell c = grid[x, y];
                            int chance = MyMath.RandomInt(0, 4); //turn time
                            switch (chance)
                            {
                                case 0:
                                    {
                                        // Unlike Create, the neighbour may already be visited, so
                                        // this can join two corridors into a cycle.
                                        if (c.Y > 0 && (!c.ExitNorth))
                                        {
                                            c.ExitNorth = true;
                                            grid[c.X, c.Y - 1].Visited = true;
                                            grid[c.X, c.Y - 1].ExitSouth = true;
                                        }
                                        break;
                                    }
                                case 1:
                                    {
                                        if (c.Y < maxSizeY - 1 && (!c.ExitSouth))
                                        {
                                            c.ExitSouth = true;
                                            grid[c.X, c.Y + 1].Visited = true;
                                            grid[c.X, c.Y + 1].ExitNorth = true;

                                        }
                                        break;
                                    }
                                case 2:
                                    {
                                        if (c.X < maxSizeX - 1 && (!c.ExitEast))
                                        {
                                            c.ExitEast = true;
                                            grid[c.X + 1, c.Y].Visited = true;
                                            grid[c.X + 1, c.Y].ExitWest = true;

                                        }
                                        break;
                                    }
                                case 3:
                                    {
                                        if (c.X > 0 && (!c.ExitWest))
                                        {
                                            c.ExitWest = true;
                                            grid[c.X - 1, c.Y].Visited = true;
                                            grid[c.X - 1, c.Y].ExitEast = true;

                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True as soon as one visited cell has exactly one exit; visited cells with no exits do
        /// not count.
        /// </summary>
        private bool HasDeadEnds()
        {
            for (int x = 0; x < maxSizeX; x++)
            {
                for (int y = 0; y < maxSizeY; y++)
                {
                    if (!grid[x, y].Visited)
                        continue;
                    int n = 0;
                    if (grid[x, y].ExitEast)
                        n++;
                    if (grid[x, y].ExitWest)
                        n++;
                    if (grid[x, y].ExitNorth)
                        n++;
                    if (grid[x, y].ExitSouth)
                        n++;
                    if (n == 1)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Places a random number of rectangular rooms one at a time. For each room it scores every
        /// top-left position that fits with a margin on the east and south and keeps the lowest
        /// positive score. It then gives the room one door toward an outside cell and stamps the
        /// room into the grid. PlaceMissingDoors then adds doors wherever a corridor already opens
        /// into a room.
        /// </summary>
        private void AddRooms()
        {

            int rms = MyMath.RandomInt(minRooms, maxRooms);
            Room r;
            List<Cell> roomCells = new List<Cell>(); //used to find exit rooms
            for (int z = 0; z < rms; z++)
            {
                r = new Room(MyMath.RandomInt(minRoomWidth, maxRoomWidth), MyMath.RandomInt(minRoomWidth, maxRoomWidth));
                r.ID = z;
                // Each room cell adds +1 for each visited neighbour and +99 for each room
                // neighbour, plus +3 if it is itself visited and +97 if it is already a room.
                // Example: a 2x2 spot whose only contact is a corridor cell in its own top-left
                // corner scores 3 for that cell. It adds 1 more as the west neighbour of the cell
                // east of it and 1 as the north neighbour of the cell below it, 5 in all.
                int lowest = 1000; //lowest is best. high means a room is nearby!
                int temp;
                Point best = new Point();
                //this is an expensive method!

                for (int x = 0; x < maxSizeX; x++)
                {
                    for (int y = 0; y < maxSizeY; y++)
                    {
                        temp = 0;
                        //so long as the candidate can fit room inside to this extent, check it.
                        if ((x + r.Width) < maxSizeX - 1 && (y + r.Height) < maxSizeY - 1)
                        {
                            for (int i = 0; i < r.Width; i++)
                            {
                                for (int j = 0; j < r.Height; j++)
                                {
                                    if ((x + i + 1) < maxSizeX - 1) //right
                                    {
                                        if (grid[x + i + 1, y + j].Visited)
                                            temp += 1;
                                        if (grid[x + i + 1, y + j].Room)
                                            temp += 99;
                                    }
                                    if ((y + j + 1) < (maxSizeY - 1))
                                    {
                                        if (grid[x + i, y + j + 1].Visited)
                                            temp += 1;
                                        if (grid[x + i, y + j + 1].Room)
                                            temp += 99;
                                    }
                                    if ((x + i - 1) >= 0)
                                    {
                                        if (grid[x + i - 1, y + j].Visited)
                                            temp += 1;
                                        if (grid[x + i - 1, y + j].Room)
                                            temp += 99;
                                    }
                                    if ((y + j - 1) >= 0)
                                    {
                                        if (grid[x + i, y + j - 1].Visited)
                                            temp += 1;
                                        if (grid[x + i, y + j - 1].Room)
                                            temp += 99;
                                    }


                                    {
                                        if (grid[x + i, y + j].Visited) //sometimes worthwhile
                                            temp += 3;
                                        if (grid[x + i, y + j].Room) //unworthwhile
                                            temp += 97;
                                    }
                                }
                            }
                        }
                        // A score of 0 means the spot touches nothing, so it is never chosen and
                        // each room connects to existing cells. If no spot scores between 1 and
                        // 999, best stays at (0, 0).
                        if (temp > 0 && temp < lowest)
                        {
                            lowest = temp;
                            best.X = x;
                            best.Y = y;
                        }
                    }
                }
                // Only one door is made in the loop below. For each room cell it tries, in order,
                // the cell west of the room on that row, east of the room on that row, north of
                // the room on that column, and south of the room on that column. It stops at the
                // first visited outside cell that has no door facing the room yet.
                bool doorFound = false;
                r.X = best.X;
                r.Y = best.Y;
                r.Floor = floor;
                rooms.Add(r);
                for (int i = 0; i < r.Width; i++)
                {
                    for (int j = 0; j < r.Height; j++)
                    {
                        //door?
                        if ((best.X - 1) >= 0 && (!doorFound)) //left
                        {
                            // Exit flags are set together with the Door flags so that Inflate
                            // opens the connector tile between the two cells.
                            if (grid[best.X - 1, best.Y + j].Visited && !grid[best.X - 1, best.Y + j].DoorEast)
                            {
                                grid[best.X - 1, best.Y + j].DoorEast = true;
                                grid[best.X + i, best.Y + j].DoorWest = true;
                                grid[best.X - 1, best.Y + j].ExitEast = true;
                                grid[best.X + i, best.Y + j].ExitWest = true;
                                doorFound = true;
                            }
                        }

                        if ((best.X + r.Width) < (maxSizeX - 1) && !doorFound) //right
                        {
                            if (grid[best.X + r.Width, best.Y + j].Visited && !grid[best.X + r.Width, best.Y + j].DoorWest)
                            {
                                grid[best.X + r.Width, best.Y + j].DoorWest = true;
                                grid[best.X + r.Width - 1, best.Y + j].DoorEast = true;
                                grid[best.X + r.Width, best.Y + j].ExitWest = true;
                                grid[best.X + r.Width - 1, best.Y + j].ExitEast = true;
                                doorFound = true;
                            }
                        }
                        //top
                        if ((best.Y - 1) >= 0 && !doorFound)
                        {
                            if (grid[best.X + i, best.Y - 1].Visited && !grid[best.X + i, best.Y - 1].DoorSouth)
                            {
                                grid[best.X + i, best.Y - 1].DoorSouth = true;
                                grid[best.X + i, best.Y].DoorNorth = true;
                                grid[best.X + i, best.Y - 1].ExitSouth = true;
                                grid[best.X + i, best.Y].ExitNorth = true;
                                doorFound = true;
                            }
                        }
                        //bottom
                        if ((best.Y + r.Height) < maxSizeY && !doorFound)
                        {
                            if (grid[best.X + i, best.Y + r.Height].Visited && !grid[best.X + i, best.Y + r.Height].DoorNorth)
                            {
                                grid[best.X + i, best.Y + r.Height].DoorNorth = true;
                                grid[best.X + i, best.Y + r.Height - 1].DoorSouth = true;
                                grid[best.X + i, best.Y + r.Height].ExitNorth = true;
                                grid[best.X + i, best.Y + r.Height - 1].ExitSouth = true;
                                doorFound = true;

                            }
                        }
                        // Room cells open every exit so the interior is one space, and exits on
                        // the room's border are then closed again unless that side has a door.
                        grid[best.X + i, best.Y + j].RoomID = z;
                        grid[best.X + i, best.Y + j].Visited = true;
                        grid[best.X + i, best.Y + j].Room = true;
                        grid[best.X + i, best.Y + j].ExitNorth = true;
                        grid[best.X + i, best.Y + j].ExitSouth = true;
                        grid[best.X + i, best.Y + j].ExitEast = true;
                        grid[best.X + i, best.Y + j].ExitWest = true;
                        if (i == 0 && !grid[best.X + i, best.Y + j].DoorWest)
                            grid[best.X + i, best.Y + j].ExitWest = false;
                        if (i == r.Width - 1 && !grid[best.X + i, best.Y + j].DoorEast)
                            grid[best.X + i, best.Y + j].ExitEast = false;
                        if (j == 0 && !grid[best.X + i, best.Y + j].DoorNorth)
                            grid[best.X + i, best.Y + j].ExitNorth = false;
                        if (j == r.Height - 1 && !grid[best.X + i, best.Y + j].DoorSouth)
                            grid[best.X + i, best.Y + j].ExitSouth = false;


                    }
                }
            }
            // Must run after all rooms exist: it turns corridor exits that now lead into room
            // cells into doors.
            PlaceMissingDoors();
        }

        /// <summary>
        /// Scans corridor cells only. Where an exit leads into a room cell without a door, it sets
        /// the door on both sides and reopens the room cell's matching exit that AddRooms closed.
        /// Exits never point off the grid, so the neighbour indices stay in range.
        /// </summary>
        private void PlaceMissingDoors()
        {
            for (int x = 0; x < maxSizeX; x++)
            {
                for (int y = 0; y < maxSizeY; y++)
                {
                    Cell c = grid[x, y];
                    if (c.Room)
                        continue;
                    if (c.ExitEast)
                    {
                        if (grid[x + 1, y].Room && !c.DoorEast)
                        {
                            c.DoorEast = true;
                            grid[x + 1, y].DoorWest = true;
                            grid[x + 1, y].ExitWest = true;
                        }
                    }
                    if (c.ExitWest)
                    {
                        if (grid[x - 1, y].Room && !c.DoorWest)
                        {
                            c.DoorWest = true;
                            grid[x - 1, y].DoorEast = true;
                            grid[x - 1, y].ExitEast = true;
                        }
                    }
                    if (c.ExitSouth)
                    {
                        if (grid[x, y + 1].Room && !c.DoorSouth)
                        {
                            c.DoorSouth = true;
                            grid[x, y + 1].DoorNorth = true;
                            grid[x, y + 1].ExitNorth = true;
                        }
                    }
                    if (c.ExitNorth)
                    {
                        if (grid[x, y - 1].Room && !c.DoorNorth)
                        {
                            c.DoorNorth = true;
                            grid[x, y - 1].DoorSouth = true;
                            grid[x, y - 1].ExitSouth = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Gives one random room the downstair unless this is the deepest floor, and on every floor
        /// but 0 picks a different room for the upstair. The retry loop depends on some room
        /// existing without the downstair.
        /// </summary>
        private void PlaceEntranceExit()
        {
            int i = 0;
            if (floor < G.Max_Dungeon_Depth - 1)
            {
                i = MyMath.RandomInt(0, rooms.Count);
                rooms[i].Downstair = true;
            }
            if (floor > 0)
            {
                while (true)
                {
                    i = MyMath.RandomInt(0, rooms.Count);
                    if (rooms[i].Downstair)
                        continue;
                    rooms[i].Upstair = true;
                    break;
                }
            }

        }

        /// <summary>
        /// Writes 1 into the walk map for each open inflated tile; other tiles keep the WalkMap's
        /// starting values, and the extra last row and column are not written.
        /// </summary>
        private void PopulateWalkMap()
        {
            for (int x = 0; x < maxSizeX * 2; x++)
            {
                for (int y = 0; y < maxSizeY * 2; y++)
                {
                    if(inflatedGrid[x,y].Visited)
                        walkMap.Map[x, y] = 1;
                }
            }

        }
        /// <summary>
        /// Expands the coarse grid: each visited cell opens its centre tile and one connector tile
        /// per exit, copying door flags onto the connectors. Then each room's interior rectangle,
        /// including the connectors between its own cells, is opened and tagged with Room and
        /// RoomID. Example: a room at X 2 with Width 3 covers x tiles 5 to 9, and its doors at 4 or
        /// 10 fall outside, so they stay non-room tiles.
        /// </summary>
        private void Inflate()
        {
            int x = 0;
            for (; x < maxSizeX; x++)
            {
                int y = 0;
                for (; y < maxSizeY; y++)
                {
                    if (grid[x, y].Visited)
                    {
                        inflatedGrid[x * 2 + 1, y * 2 + 1].Visited = true;
                        if (grid[x, y].ExitNorth)
                        {
                            inflatedGrid[x * 2 + 1, y * 2].Visited = true;
                            if (grid[x, y].DoorNorth)
                                inflatedGrid[x * 2 + 1, y * 2].Door = true;
                        }
                        if (grid[x, y].ExitSouth)
                        {
                            inflatedGrid[x * 2 + 1, y * 2 + 2].Visited = true;
                            if (grid[x, y].DoorSouth)
                                inflatedGrid[x * 2 + 1, y * 2 + 2].Door = true;
                        }
                        if (grid[x, y].ExitEast)
                        {
                            inflatedGrid[x * 2 + 2, y * 2 + 1].Visited = true;
                            if (grid[x, y].DoorEast)
                                inflatedGrid[x * 2 + 2, y * 2 + 1].Door = true;
                        }
                        if (grid[x, y].ExitWest)
                        {
                            inflatedGrid[x * 2, y * 2 + 1].Visited = true;
                            if (grid[x, y].DoorWest)
                                inflatedGrid[x * 2, y * 2 + 1].Door = true;
                        }
                    }
                }
            }
            foreach (Room r in Rooms)
            {
                for (x = r.X * 2 + 1; x < (r.Width) * 2 + r.X * 2; x++)
                {
                    for (int y = r.Y * 2 + 1; y < (r.Height) * 2 + r.Y * 2; y++)
                    {
                        inflatedGrid[x, y].Visited = true;
                        inflatedGrid[x, y].Room = true;
                        inflatedGrid[x, y].RoomID = r.ID;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies the tile beside p in direction d. Room is tested before Door and Door before
        /// Hall; anything off the map or never opened is Block. Hidden tiles are classified like
        /// any other.
        /// </summary>
        public CellType AdjacentTo(Point p, Direction d)
        {
            switch (d)
            {
                case Direction.East:
                    {
                        if ((p.X + 1) >= maxSizeX * 2)
                            return CellType.Block;
                        if (inflatedGrid[p.X + 1, p.Y].Room)
                            return CellType.Room;
                        if (inflatedGrid[p.X + 1, p.Y].Door)
                            return CellType.Door;
                        if (inflatedGrid[p.X + 1, p.Y].Visited)
                            return CellType.Hall;
                        return CellType.Block;
                    }
                case Direction.West:
                    {
                        if ((p.X - 1) < 0)
                            return CellType.Block;
                        if (inflatedGrid[p.X - 1, p.Y].Room)
                            return CellType.Room;
                        if (inflatedGrid[p.X - 1, p.Y].Door)
                            return CellType.Door;
                        if (inflatedGrid[p.X - 1, p.Y].Visited)
                            return CellType.Hall;
                        return CellType.Block;
                    }
                case Direction.South:
                    {
                        if ((p.Y + 1) >= maxSizeY * 2)
                            return CellType.Block;
                        if (inflatedGrid[p.X, p.Y + 1].Room)
                            return CellType.Room;
                        if (inflatedGrid[p.X, p.Y + 1].Door)
                            return CellType.Door;
                        if (inflatedGrid[p.X, p.Y + 1].Visited)
                            return CellType.Hall;
                        return CellType.Block;
                    }
                case Direction.North:
                    {
                        if ((p.Y - 1) < 0)
                            return CellType.Block;
                        if (inflatedGrid[p.X, p.Y - 1].Room)
                            return CellType.Room;
                        if (inflatedGrid[p.X, p.Y - 1].Door)
                            return CellType.Door;
                        if (inflatedGrid[p.X, p.Y - 1].Visited)
                            return CellType.Hall;
                        return CellType.Block;
                    }
            }
            return CellType.Block;
        }

        /// <summary>
        /// True when the neighbouring tile is on the map, open and not hidden, so a secret room's
        /// hidden door blocks movement here even though AdjacentTo still reports it.
        /// </summary>
        public bool PathTo(Point p, Direction d)
        {
            switch (d)
            {
                case Direction.East:
                    {
                        if ((p.X + 1) >= maxSizeX * 2)
                            return false;
                        if (inflatedGrid[p.X + 1, p.Y].Visited && !inflatedGrid[p.X + 1, p.Y].Hidden)
                            return true;
                        return false;
                    }
                case Direction.West:
                    {
                        if ((p.X - 1) < 0)
                            return false;
                        if (inflatedGrid[p.X - 1, p.Y].Visited && !inflatedGrid[p.X - 1, p.Y].Hidden)
                            return true;
                        return false;
                    }
                case Direction.South:
                    {
                        if ((p.Y + 1) >= maxSizeY * 2)
                            return false;
                        if (inflatedGrid[p.X, p.Y + 1].Visited && !inflatedGrid[p.X, p.Y + 1].Hidden)
                            return true;
                        return false;
                    }
                case Direction.North:
                    {
                        if ((p.Y - 1) < 0)
                            return false;
                        if (inflatedGrid[p.X, p.Y - 1].Visited && !inflatedGrid[p.X, p.Y - 1].Hidden)
                            return true;
                        return false;
                    }
            }
            return false;
        }

        /// <summary>
        /// Draws random tiles until one is an open non-room tile, such as a corridor or door,
        /// rejecting hidden tiles unless includeSecret is set. There is no attempt limit, so it
        /// returns only once such a tile is drawn.
        /// </summary>
        public static Cell GetRandomFreeCell(Dungeon d, bool includeSecret)
        {
            Cell c = new Cell();
            do
            {
                int x = MyMath.RandomInt(0, d.MaxMapSizeX);
                int y = MyMath.RandomInt(0, d.MaxMapSizeY);
                c = d.InflatedGrid[x, y];
            }
            while (c.Room || !c.Visited || (c.Hidden && !includeSecret));
            return c;
        }

        /// <summary>
        /// Rejection-samples rooms; when includeUpStairCase is false, the room holding the upstair
        /// is redrawn.
        /// </summary>
        public static Room GetRandomRoom(Dungeon d, bool includeUpStairCase)
        {
            Room r = new Room();
            do
            {
                r = d.rooms[MyMath.RandomInt(0, d.rooms.Count)];
            }
            while (!includeUpStairCase && r.Upstair);
            return r;
        }
        /// <summary>
        /// Returns a room's tiles plus the ring of tiles around them, door tiles included. The
        /// range runs from 2*X to 2*X + 2*Width inclusive, so X 2 with Width 3 covers x tiles 4 to
        /// 10. RoomID indexes Rooms directly, and the filter uses each tile's own X and Y.
        /// </summary>
        public static List<Cell> GetCellsAroundRoom(Dungeon d, int RoomID)
        {
            List<Cell> room;
            Room r = d.Rooms[RoomID];
            room = (from Cell c in d.InflatedGrid
                    where ((c.X >= r.X * 2 && c.X < r.X * 2 + 1 + r.Width * 2) && (c.Y >= r.Y * 2 && c.Y < r.Y * 2 + 1 + r.Height * 2))
                    select c).ToList();
            return room;
        }
        /// <summary>
        /// Returns the top-left centre tile of a random room that passes the upstair and secret
        /// filters. If every room is filtered out, the first secret room is made ordinary: it loses
        /// its secret and shop flags and its items, and every tile around it, its door included, is
        /// unhidden.
        /// </summary>
        public static Cell GetRandomRoomCell(Dungeon d, bool includeUpStair, bool includeSecret)
        {
            Room r = new Room();
            List<Room> rooms = (from Room r1 in d.rooms
                                where (((includeUpStair) || (!r1.Upstair))  && ((!r1.Secret) || (r1.Secret && includeSecret)))
                                select r1).ToList();
            if(rooms.Count == 0)
            {
                Room r1 = (from Room r2 in d.rooms
                           where (r2.Secret)
                           select r2).FirstOrDefault();
                r1.Secret = false;
                r1.IsShop = false;
                r1.Inv.Items.Clear();
                rooms.Add(r1);
                foreach(Cell c in GetCellsAroundRoom(d, r1.ID))
                {
                    c.Hidden = false;
                }
            }
            r = rooms[MyMath.RandomInt(0, rooms.Count)];
            // Tile (2X+1, 2Y+1) is the centre of the room's top-left coarse cell.
            return d.InflatedGrid[r.X * 2 + 1, r.Y * 2 + 1];
        }

        public static Inventory GetTopLeftInventoryInRoom(Dungeon d, Room r)
        {
            // The ground inventory on the same top-left centre tile.
            return d.Ground[r.X * 2 + 1, r.Y * 2 + 1];
        }

        public static Cell GetRoomDownStairCell(Dungeon d)
        {
            // Centre tile of the top-left cell of the first room marked Downstair.
            Room r = (from Room r1 in d.Rooms
                      where r1.Downstair
                      select r1).FirstOrDefault();
            return d.InflatedGrid[r.X * 2 + 1, r.Y * 2 + 1];
        }

        /// Stuff to do with an active dungeon

        public void RemoveRoomLair(Room roomToRemove)
        {
            // Matches by ID rather than by reference, so any Room carrying the same ID clears the
            // flag on the room held here.
            foreach (Room r in rooms)
            {
                if (r.ID == roomToRemove.ID)
                {
                    r.EncounterActive = false;
                }
            }
        }

        /// <summary>
        /// Collects the door tiles beside a room whose far side is open and not hidden, by scanning
        /// tiles 2X to 2X + 2W - 1 on each axis. For each tile it checks the neighbour for Door and
        /// the tile one further out with PathTo. Example: a room at X 2 with Width 3 finds its east
        /// door at x 10 from scanned tile 9, with PathTo testing tile 11.
        /// </summary>
        public List<Cell> NumberOfDoors(Room room)
        {
            List<Cell> doors = new List<Cell>();

                for (int x = room.X * 2; x < room.X * 2 + room.Width * 2; x++)
                {
                    for (int y = room.Y * 2; y < room.Y * 2 + room.Height * 2; y++)
                    {
                        Cell Grid = InflatedGrid[x, y];
                        // PathTo is given the point one step further out, so it tests the far tile
                        // and returns false at the map edge before the adjacent index below could
                        // leave the array.
                        if (PathTo(new Point(Grid.X, Grid.Y - 1), Direction.North))
                        {
                            if (InflatedGrid[x, y - 1].Door)
                            {
                                doors.Add(InflatedGrid[x, y - 1]);
                            }
                        }
                        if (PathTo(new Point(Grid.X, Grid.Y + 1), Direction.South))
                        {
                            if (InflatedGrid[x, y + 1].Door)
                            {
                                doors.Add(InflatedGrid[x, y + 1]);
                            }
                        }
                        if (PathTo(new Point(Grid.X - 1, Grid.Y), Direction.West))
                        {
                            if (InflatedGrid[x - 1, y].Door)
                            {
                                doors.Add(InflatedGrid[x - 1, y]);
                            }
                        }
                        if (PathTo(new Point(Grid.X + 1, Grid.Y), Direction.East))
                        {
                            if (InflatedGrid[x + 1, y].Door)
                            {
                                doors.Add(InflatedGrid[x + 1, y]);
                            }
                        }
                    }
                }
            
            return doors;
        }

        /// <summary>
        /// Ages the ground of every given floor. Organic items from a rigid head part become
        /// skulls; other rigid organic parts become bones. Organic items with no source part, or a
        /// non-rigid one, are removed. Then every item except the skulls whose Parameters.Fame is 0
        /// moves from the floor into Stockpiles under its culture.
        /// </summary>
        public static void Age(Dungeon[] dungeon, int years)
        {
            foreach (Dungeon d in dungeon)
            {
                Inventory[,] ground = d.Ground;
                // Bounds come from the array itself, so each floor's own ground size is walked.
                int bound0 = ground.GetUpperBound(0);
                int bound1 = ground.GetUpperBound(1);
                for (int x = ground.GetLowerBound(0); x <= bound0; ++x)
                {
                    for (int y = ground.GetLowerBound(1); y <= bound1; ++y)
                    {
                        Inventory g = ground[x, y];
                        // Removals are collected and applied after the foreach, so g.Items is not
                        // changed while it is enumerated. An item can be queued twice, once as
                        // rotted and once as stockpiled; the second Remove finds nothing.
                        List<Item> toDelete = new List<Item>();
                        foreach (Item i in g.Items)
                        {
                            if (i.IsOrganic)
                            {
                                if (i.SourcePart != null)
                                {
                                    if (i.SourcePart.CheckFlag(PartLocation.Head) && i.SourcePart.Rigid)
                                    {
                                        i.Name = i.Parameters.Culture.ToString() + " Skull";
                                        i.Body[0].M.Name = "bone";
                                        i.Type = ItemType.Bone;
                                        // continue skips the fame check below, so skulls stay on
                                        // the ground whatever their fame.
                                        continue;
                                    }
                                    else if (i.SourcePart.Rigid)
                                    {
                                        i.Name = i.Parameters.Culture.ToString() + " " + i.SourcePart.Name + " Bone";
                                        i.Body[0].M.Name = "bone";
                                        i.Type = ItemType.Bone;
                                    }
                                }
                                // Rigid parts survive as bones; soft parts, or items without a
                                // source part, rot away.
                                if (i.SourcePart == null || !i.SourcePart.Rigid)
                                    toDelete.Add(i);
                            }
                            if(i.Parameters.Fame == 0)
                            {
                                // The stockpile entry is dated the given number of years before
                                // Calendar.Today.
                                GameDate d1 = Calendar.Today;
                                d1.Year -= years;
                                Stockpiles.Add(i.Parameters.Culture, new List<Item>{i}, d1);
                                toDelete.Add(i);
                            }
                        }
                        foreach (Item i in toDelete)
                        {
                            g.Items.Remove(i);
                        }
                    }
                }
            }
        }
    }
}
