/*
 * Holds the state of one map room as plain data: size, position, floor, stair and secret flags,
 * encounter text and state, guardian and friendly actors, an item inventory and an optional shop.
 * It has no behaviour beyond get and set, and no setter validates or copies its value. The
 * Serializable attribute marks it for runtime serialization. That also needs any Actor, Inventory
 * and Shop objects it holds to be serializable.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    [Serializable]
    public class Room
    {
        int id;

        /// <summary>
        /// Chains to the empty constructor, and field initializers run either way. Both
        /// constructors give empty actor lists, a new Inventory and an empty name.
        /// </summary>
        public Room(int W, int H):this()
        { width = W; height = H; }
        public Room()
        { }
        private Boolean doorNorth=false;
        private Boolean doorSouth=false;
        private Boolean doorWest=false;
        private Boolean doorEast =false;
        private Boolean upstair = false;
        private Boolean downstair = false;
        private Boolean secret;
        public bool Secret
        {
            get { return secret; }
            set { secret = value; }
        }
        private string encounterDecription;
        public string EncounterText
        {
            get { return encounterDecription; }
            set { encounterDecription = value; }
        }
        private string encounterExploit;
        public string EncounterExploit
        {
            get { return encounterExploit; }
            set { encounterExploit = value; }
        }

        /// <summary>
        /// The name starts empty rather than null, so it can be used without a null check unless a
        /// caller assigns null.
        /// </summary>
        private string name="";
        private int width, height;
        private int x, y;
        private List<Actor> guardians = new List<Actor>();
        private List<Actor> friendlies = new List<Actor>();
        public List<Actor> Friendlies
        {
            
            // This returns the room's own list, so callers that add or remove actors change the
            // room directly. Guardians behaves the same.
            get { return friendlies; }
            set { friendlies = value; }
        }
        private Boolean isShop = false;
        /// <summary>
        /// This flag is not tied to Shop: setting it true does not create a Shop, which stays null
        /// until one is assigned.
        /// </summary>
        public Boolean IsShop
        {
            get { return isShop; }
            set { isShop = value; }
        }
        private Shop shop;
        public Shop Shop
        {
            get { return shop; }
            set { shop = value; }
        }
        /// <summary>
        /// Encounters start active. The secret and stair flags start false, and id and floor start
        /// at 0.
        /// </summary>
        private bool encounterActive = true;
        private int floor;
        public int Floor
        {
            get { return floor; }
            set { floor = value; }
        }

        public bool EncounterActive
        {
            get { return encounterActive; }
            set { encounterActive = value; }
        }
        public List<Actor> Guardians
        {
            get { return guardians; }
            set { guardians = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Each room gets its own Inventory, so items are never shared between rooms unless the
        /// setter assigns one instance to two rooms.
        /// </summary>
        Inventory items = new Inventory();
        public Inventory Inv
        {
            get { return items; }
            set { items = value; }
        }
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public Boolean Upstair
        {
            get { return upstair; }
            set { upstair = value; }
        }
        public Boolean Downstair
        {
            get { return downstair; }
            set { downstair = value; }
        }
        /// <summary>
        /// Width and Height accept any value, including zero or negative ones.
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public int X
        {
            get { return x; }
            set { x = value; }
        }

        public int Y
        {
            get { return y; }
            set { y = value; }
        }
    }
}
