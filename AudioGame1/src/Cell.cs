/*
 * Holds the state of one grid cell. Its X and Y coordinates are fixed once it is built. It also
 * has a room ID, a room flag, four exit flags, a general door flag with four per-side door flags,
 * and visited and hidden markers. Every flag starts false. HasExit sums up the four exit flags.
 */
using System;

namespace AudioGame1 {
    [Serializable]
    public class Cell {
        /// <summary>
        /// Stays 0 until RoomID is assigned.
        /// </summary>
        private int roomID;

        private int x;
        private int y;

        private bool exitNorth = false;
        private bool exitSouth = false;
        private bool exitEast = false;
        private bool exitWest = false;

        private bool visited = false;
        private bool room = false;

        /// <summary>
        /// Kept apart from the four per-side door flags; setting DoorNorth and the others never
        /// changes it, so callers keep the two in step themselves.
        /// </summary>
        private bool door = false;
        private bool doorNorth = false;
        private bool doorSouth = false;
        private bool doorEast = false;
        private bool doorWest = false;
        private bool hid = false;

        /// <summary>
        /// Leaves X and Y at 0, and with no setters on X and Y they cannot be changed afterward.
        /// </summary>
        public Cell() {
        }

        public Cell(int X, int Y) {
            x = X;
            y = Y;
        }

        public bool Hidden {
            get { return hid; }
            set { hid = value; }
        }

        /// <summary>
        /// True when at least one of the four exit flags is set; door flags are not consulted, so a
        /// cell with only DoorNorth set reports no exit.
        /// </summary>
        public bool HasExit {
            get {
                if (exitNorth || exitEast || exitWest || exitSouth)
                    return true;
                else
                    return false;
            }
        }

        public bool Door {
            get { return door; }
            set { door = value; }
        }

        public int RoomID {
            get { return roomID; }
            set { roomID = value; }
        }

        public bool DoorNorth {
            get { return doorNorth; }
            set { doorNorth = value; }
        }

        public bool DoorSouth {
            get { return doorSouth; }
            set { doorSouth = value; }
        }

        public bool DoorEast {
            get { return doorEast; }
            set { doorEast = value; }
        }

        public bool DoorWest {
            get { return doorWest; }
            set { doorWest = value; }
        }

        public bool Room {
            get { return room; }
            set { room = value; }
        }

        public int X {
            get { return x; }
        }

        public int Y {
            get { return y; }
        }

        public bool Visited {
            get { return visited; }
            set { visited = value; }
        }

        public bool ExitNorth {
            get { return exitNorth; }
            set { exitNorth = value; }
        }

        public bool ExitSouth {
            get { return exitSouth; }
            set { exitSouth = value; }
        }

        public bool ExitEast {
            get { return exitEast;}
            set { exitEast = value; }
        }

        public bool ExitWest
        {
            get { return exitWest; }
            set { exitWest = value; }
        }
    }
}
