/*
 * Builds preset Material values through static factory methods, and models a list menu. A Menu
 * holds an ordered list of MenuItem entries, each pairing a display name and a numeric ID with an
 * optional payload object. The typed constructors turn a list of game objects into items numbered
 * 0, 1, 2… in list order, and most of them also set the menu type. Selection wraps around at
 * either end. The selection accessors index the list directly, so the menu must hold at least one
 * item before they are called. Removing an item renumbers the remaining IDs and pulls the
 * selection back inside the list, and the menu is marked inactive once it is empty.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    #region Material Classes
    public class MaterialTemplate
    {
        public MaterialTemplate()
        {

        }

        #region Material Template Methods

        /// <summary>
        /// Each call creates a new Material, so a caller can change the returned value without
        /// affecting later calls.
        /// </summary>
        public static Material Iron()
        {
            Material newMat = new Material();

            newMat.Name = "Iron";
            newMat.Hardness = 4;
            newMat.MakeUp = MaterialMakeUp.Metal;
            newMat.UsedInArmor = true;
            newMat.UsedInShields = true;
            newMat.UsedInWeapons = true;
            newMat.Worth = 1f;
            newMat.Density = 7.87f;
            newMat.Durability = 1f;

            return newMat;
        }

        public static Material Copper()
        {
            Material newMat = new Material();

            newMat.Name = "Copper";
            newMat.Hardness = 3;
            newMat.MakeUp = MaterialMakeUp.Metal;
            newMat.UsedInArmor = true;
            newMat.UsedInShields = true;
            newMat.UsedInTreasure = true;
            newMat.UsedInWeapons = true;
            newMat.Worth = 1.3f;
            newMat.Density = 8.93f;
            newMat.Durability = 1f;


            return newMat;
        }

        public static Material Bronze()
        {
            Material newMat = new Material();

            newMat.Name = "Bronze";
            newMat.Hardness = 2;
            newMat.MakeUp = MaterialMakeUp.Metal;
            newMat.UsedInArmor = true;
            newMat.UsedInShields = true;
            newMat.UsedInTreasure = true;
            newMat.UsedInWeapons = true;
            newMat.Worth = 1f;
            newMat.Density = 8.1f;
            newMat.Durability = 1f;


            return newMat;
        }

        /// <summary>
        /// Lookup is an exact, case-sensitive string match. A null name or any other unmatched
        /// name, such as "iron", falls to the default branch and yields a new Material with no
        /// template fields set here.
        /// </summary>
        public static Material GetMaterialTemplateByName(string name)
        {
            switch (name)
            {
                case "Iron":
                    return MaterialTemplate.Iron();
                case "Copper":
                    return MaterialTemplate.Copper();
                case "Bronze":
                    return MaterialTemplate.Bronze();

                default:
                    return new Material();
            }
        }

        #endregion
    }
    #endregion
    public class Menu
    {
        #region Private Variables

        private MenuType type;
        /// <summary>
        /// Starts at -1 and stays there until a caller assigns ID.
        /// </summary>
        private int id = -1;
        private int selection;
        private int categoryID = 0;
        /// <summary>
        /// Starts at 1, and categoryID starts at 0. Both are only stored and returned through their
        /// properties.
        /// </summary>
        private int categories = 1;

        private Menu previousMenu;

        private string name;

        /// <summary>
        /// Holds the source list passed to the Inventory and BattleEnemy constructors. It is the
        /// same list object, not a copy, so the menu and its creator share later changes to it.
        /// </summary>
        private object objectList;

        private List<Category> categoryList = new List<Category>();
        private List<MenuItem> menu = new List<MenuItem>();

        private bool active = false;
        private bool changed = false;
        private bool collection = false;
        private bool repeatName = false;
        private bool spoken = false;
        private bool canCancel = true;
        private bool returnToPrevious = true;
        private bool wait = false;
        private bool waitOne = false;
        private bool hasCategories = false;
        private int spellMenuStage;

        #endregion

        #region Constructors

        public Menu()
        {

        }

        /// <summary>
        /// Each item's ID equals its index, and its Element is the Part, so GetSelectionObject
        /// returns the Part itself.
        /// </summary>
        public Menu(List<Part> parts)
        {
            this.type = MenuType.Equipment;

            int counter = 0;
            foreach (Part part in parts)
            {
                this.menu.Add(new MenuItem(part.Name, counter, part));
                counter++;
            }
        }

        /// <summary>
        /// No menu type is set here, so type keeps the default value of the MenuType enum.
        /// </summary>
        public Menu(List<MonsterTemplate> templates)
        {
            int counter = 0;
            foreach(MonsterTemplate template in templates)
            {
                this.menu.Add(new MenuItem(template.Race, counter, template));
                counter++;
            }
        }

        public Menu(List<AbilityMold> abilities)
        {
            this.type = MenuType.Tech;

            int counter = 0;
            foreach(AbilityMold ability in abilities)
            {
                this.menu.Add(new MenuItem(ability.Name, counter, ability));
                counter++;
            }
        }

        public Menu(List<Item> items)
        {
            this.type = MenuType.Inventory;

            int counter = 0;
            foreach (Item item in items)
            {
                this.menu.Add(new MenuItem(item.Name, counter, item));
                counter++;
            }

            ObjectList = items;
        }

        /// <summary>
        /// Keeps the caller's list itself rather than copying it. Items are not renumbered, so
        /// their IDs stay as the caller set them.
        /// </summary>
        public Menu(List<MenuItem> m)
        {
            this.menu = m;
        }

        /// <summary>
        /// For example, actors [A, B] become items "A"/0 and "B"/1, and ObjectList refers to that
        /// same actors list.
        /// </summary>
        public Menu(List<Actor> actors)
        {
            this.type = MenuType.BattleEnemy;

            int counter = 0;
            foreach (Actor actor in actors)
            {
                this.menu.Add(new MenuItem(actor.Name, counter, actor));
                counter++;
            }
            
            ObjectList = actors;
        }

        #endregion Constructors

        #region Public Properties

        public int SpellMenuStage
        {
            get { return spellMenuStage; }
            set { spellMenuStage = value; }
        }

        public object ObjectList
        {
            get
            {
                return this.objectList;
            }
            set
            {
                this.objectList = value;
            }
        }

        public List<Category> CategoryList
        {
            get
            {
                return this.categoryList;
            }
            set
            {
                this.categoryList = value;
            }
        }

        public List<MenuItem> MenuItems
        {
            get
            {
                return this.menu;
            }
            set
            {
                this.menu = value;
            }

        }

        public int Categories
        {
            get
            {
                return this.categories;
            }

            set
            {
                this.categories = value;
            }
        }

        public bool HasCategories
        {
            get
            {
                return this.hasCategories;
            }

            set
            {
                this.hasCategories = value;
            }
        }

        public bool Spoken
        {
            get
            {
                return this.spoken;
            }
            set
            {
                this.spoken = value;
            }
        }

        public bool RepeatName
        {
            get
            {
                return this.repeatName;
            }
            set
            {
                this.repeatName = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public int CategoryID
        {
            get
            {
                return this.categoryID;
            }
            set
            {
                this.categoryID = value;
            }
        }

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public bool WaitOne
        {
            get
            {
                return this.waitOne;
            }
            set
            {
                this.waitOne = value;
            }
        }

        public bool Wait
        {
            get
            {
                return wait;
            }
            set
            {
                wait = value;
            }
        }

        public bool ReturnToPrevious
        {
            get
            {
                return returnToPrevious;
            }
            set
            {
                returnToPrevious = value;
            }
        }

        public Menu PreviousMenu
        {
            get
            {
                return previousMenu;
            }
            set
            {
                previousMenu = value;
            }
        }

        public bool CanCancel
        {
            get
            {
                return canCancel;
            }
            set
            {
                canCancel = value;
            }
        }

        public MenuType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public bool Changed
        {
            get
            {
                return this.changed;
            }
            set
            {
                this.changed = value;
            }
        }

        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
            }
        }

        /// <summary>
        /// Any out-of-range value jumps to the opposite end rather than being reduced modulo the
        /// count. With 3 items, 3 or 5 becomes 0, and -1 or -5 becomes 2. The upper check runs
        /// first, so a negative value is left unchanged by it and then caught by the lower check.
        /// </summary>
        public int Selection
        {
            get
            {
                return this.selection;
            }
            set
            {
                this.selection = value;

                if (this.selection > this.menu.Count - 1)
                    this.selection = 0;

                if (this.selection < 0)
                    this.selection = this.menu.Count-1;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the item at the selection index. This throws ArgumentOutOfRangeException when the
        /// list is empty, or when the selection field was set out of range without going through
        /// the Selection setter.
        /// </summary>
        public string GetSelectionName()
        {
            return this.menu[this.selection].Name;
        }

        public object GetSelectionObject()
        {
            return this.menu[this.selection].Element;
        }

        /// <summary>
        /// Returns the item's stored ID. This matches its position only while IDs are kept
        /// renumbered by the constructors or ReOrder.
        /// </summary>
        public int GetSelectionID()
        {
            return this.menu[this.selection].ID;
        }

        /// <summary>
        /// Rewrites every item's ID to its current index. For example, after removing the middle
        /// item of IDs [0, 1, 2], the remaining items become [0, 1] again. Items shared with
        /// another menu through Append are renumbered there too.
        /// </summary>
        public void ReOrder()
        {
            int counter = 0;
            foreach (MenuItem mi in this.menu)
            {
                mi.ID = counter;
                counter++;
            }
        }

        /// <summary>
        /// The argument is a list index, not necessarily the current selection. RemoveAt throws if
        /// the index is out of range.
        /// </summary>
        public void RemoveSelection(int id)
        {
            this.menu.RemoveAt(id);
            this.ReOrder();
            // When the last item is removed the menu is deactivated and the selection field is
            // left as it was. Any selection accessor would fail until items are added again.
            if (this.menu.Count == 0)
                this.active = false;

            else if (this.selection > this.menu.Count - 1)
                this.selection = this.menu.Count - 1;
        }

        /// <summary>
        /// The item keeps whatever ID it already has. Call ReOrder if IDs must match positions.
        /// </summary>
        public void AddSelection(MenuItem mi)
        {
            this.menu.Add(mi);
        }

        /// <summary>
        /// Adds the same MenuItem objects rather than copies, so both menus then share them. IDs
        /// are not renumbered.
        /// </summary>
        public void Append(Menu m)
        {
            foreach (MenuItem mi in m.MenuItems)
                this.menu.Add(mi);
        }

        public void Append(List<MenuItem> mis)
        {
            foreach (MenuItem mi in mis)
                this.menu.Add(mi);
        }

        #endregion

    }

    public class MenuItem
    {
        #region Private Variables
        private string name;
        private int id;
        private object element;
        private bool hasElement = false;

        #endregion

        #region Constructors
        /// <summary>
        /// Creates an item without a payload, so HasElement stays false and Element stays null.
        /// </summary>
        public MenuItem(string Name, int ID)
        {
            this.name = Name;
            this.id = ID;
        }

        /// <summary>
        /// HasElement is set to true whenever this constructor is used, even when E is null.
        /// </summary>
        public MenuItem(string Name, int ID, object E)
        {
            this.name = Name;
            this.id = ID;
            this.element = E;
            this.hasElement = true;
        }
        #endregion


        #region Properties

        public bool HasElement
        {
            get
            {
                return hasElement;
            }
            set
            {
                hasElement = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public object Element
        {
            get
            {
                return this.element;
            }
            set
            {
                this.element = value;
            }
        }

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        #endregion
    }
}
