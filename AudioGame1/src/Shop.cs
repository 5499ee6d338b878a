/*
 * Models a dungeon shop: its keeper, price factors, magic odds and generated stock. A new Shop
 * picks the item-making monster types allowed on its floor and a random keeper from them;
 * Initialize then names the shop and fills its stock through GenerateItems, which draws items from
 * ItemMaker for those makers, scales craftsmanship by Quality, may make armor and weapons magic
 * and drops worthless ones. PlaceShops and PlaceShop put shops into rooms without guardians.
 * Setting Floor before Initialize re-picks makers and keeper; afterwards only the maker list
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class Shop
    {
        /// <summary>
        /// Monster types whose templates make things and fit this floor, handed to ItemMaker when
        /// generating stock; null on an instance from Shop(bool), which also stops the Floor setter
        /// from filling it.
        /// </summary>
        List<MonsterTypes> itemMakers;
        List<Item> items = new List<Item>();
        int goldGiven;
        int goldGivenThreshold;
        Actor shopKeeper;
        int floor;
        bool isSecret;
        float markDown;
        /// <summary>
        /// Markup scales worth in HasValue, so it decides which generated items are stocked.
        /// </summary>
        float markup;
        /// <summary>
        /// Multiplies each generated item's craftsmanship: 1.1 by default, 1.5 for secret shops.
        /// </summary>
        float quality;
        ShopTypes type;
        string name;
        float magicChance;

        /// <summary>
        /// Chooses makers while Floor is still 0, so an initializer that sets another Floor picks
        /// makers and keeper twice. For example, new Shop { Floor = 3 } first selects floor-0
        /// makers, then the setter sees 0 != 3 and reselects for floor 3 with a new keeper; Floor =
        /// 0 keeps the first pick.
        /// </summary>
        public Shop()
        {
            ChooseItemMakersForFloor();
            Type = ShopTypes.Armor;
            Markup = 1.4f;
            MarkDown = .5f;
            MagicChance = .1f;
            Quality = 1.1f;
            GoldGivenThreshold = 100;
        }

        /// <summary>
        /// Leaves every field at its default apart from the empty item list, so no makers or keeper
        /// are chosen and the Floor setter will not choose them either.
        /// </summary>
        public Shop(bool doSomething)
        { }



        public int GoldGiven
        {
            get { return goldGiven; }
            set { goldGiven = value; }
        }
        /// <summary>
        /// only give gold if at least this much is spend in this shop visit
        /// </summary>
        public int GoldGivenThreshold
        {
            get { return goldGivenThreshold; }
            set { goldGivenThreshold = value; }
        }



        public Actor ShopKeeper
        {
            get { return shopKeeper; }
            set { shopKeeper = value; }
        }

        public int Floor
        {
            get { return floor; }
            set
            {
                // Only a real change triggers a recompute, and only once makers exist.
                bool changed = floor != value;
                floor = value;
                if (changed && itemMakers != null)
                    ChooseItemMakersForFloor();
            }
        }

        private void ChooseItemMakersForFloor()
        {
            // A template qualifies when implemented and a maker of things, and its FloorRange is
            // null, contains Floor inclusively, or has Upper 0. Because && binds tighter than ||,
            // the Upper 0 test stands alone, so a range 2..0 also matches floor 9.
            itemMakers = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Where(m => MonsterTemplate.Template(m).IsImplemented && MonsterTemplate.Template(m).MakesThings && (MonsterTemplate.Template(m).FloorRange == null || Floor >= MonsterTemplate.Template(m).FloorRange.Lower && Floor <= MonsterTemplate.Template(m).FloorRange.Upper || MonsterTemplate.Template(m).FloorRange.Upper == 0)).ToList();
            // A shop already named after its keeper keeps that keeper.
            if (name != null) return;
            // The keeper is a fresh Actor from a random qualifying template, named by
            // NameGenerator before Initialize builds the shop name from its FirstName.
            ShopKeeper = new Actor(MonsterTemplate.Template(itemMakers[MyMath.RandomInt(0, itemMakers.Count)]), false);
            NameGenerator.GetName(ShopKeeper);
        }

        public bool IsSecret
        {
            get { return isSecret; }
            set { isSecret = value; }
        }

        public List<Item> Items
        {
            get { return items; }
            set { items = value; }
        }

        public float MarkDown
        {
            get { return markDown; }
            set { markDown = value; }
        }

        public float Markup
        {
            get { return markup; }
            set { markup = value; }
        }

        public float Quality
        {
            get { return quality; }
            set { quality = value; }
        }

        public ShopTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public float MagicChance
        {
            get { return magicChance; }
            set { magicChance = value; }
        }
        
        /// <summary>
        /// Sometimes ItemMakers will know the best magic, sometimes not
        /// </summary>
        public List<MonsterTypes> ItemMakers
        {
            get { return itemMakers; }
            set { itemMakers = value; }
        }

        

        /// <summary>
        /// Determine whether this item gets magic
        /// </summary>
        /// <param name="item"></param>
        public void ShopMagicCheck(Item item)
        {
            // Even when the roll beats MagicChance, only armor and weapons are made magic; other
            // item types are left alone.
            if (MyMath.RandomNumber(0, 1) < MagicChance)
            {
                switch (item.Type)
                {
                    case ItemType.Armor:
                    case ItemType.Weapon:
                        // The magic level grows with Floor through G.SetMagicFloorDivisor and is 1
                        // on floor 0, since (int)(0 * d) + 1 is 1.
                        item.MakeMagic((int)(Floor * G.SetMagicFloorDivisor) + 1);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Call this method when a shop is first created
        /// </summary>
        public void Initialize()
        {
            // Secret shops get higher magic odds and quality, set before GenerateItems so they
            // shape the stock; setting Name also stops later Floor changes from replacing the
            // keeper.
            if (IsSecret)
            {
                Name = ShopKeeper.FirstName.Trim() + "'s Secret " + Type + " Emporium";
                MagicChance = .5f;
                Quality = 1.5f;
            }
            else
            {
                Name = ShopKeeper.FirstName.Trim() + "'s " + Type + " Emporium";
            }

            GenerateItems();
        }

        /// <summary>
        /// Make sure the shop only sells worthwhile items
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public bool HasValue(Item i)
        {
            // Worth times stack count (1 if not stackable) times Markup, rounded. With Markup 1.4,
            // a single item of worth 1 gives 1.4, rounds to 1 and is kept; worth 0 gives 0 and is
            // dropped.
            double value = Math.Round(i.Worth * (i.Stackable ? i.InStack : 1) * Markup);
            if (value > 0)
                return true;
            return false;
        }


        /// <summary>
        /// Create a shop's inventory
        /// </summary>
        public void GenerateItems()
        {
            // Clearing first makes repeated calls replace the stock rather than add to it.
            Items.Clear();
            // Twenty draws, but fewer items may result, since worthless ones are skipped and
            // CombineLikeItems merges duplicates.
            for (int i = 0; i < 20; i++)
            {
                switch (Type)
                {
                    case ShopTypes.Weapon:
                        Item weapon = ItemMaker.GetRandomItemOfType(TreasureChestItem.Weapon, Floor, itemMakers);

                        // The *= writes the scaled craftsmanship back into Parameters, and
                        // ChangeCraftsmanship receives that same value.
                        weapon.ChangeCraftsmanship(weapon.Parameters.Craftsmanship *= Quality);
                        ShopMagicCheck(weapon);
                        if (HasValue(weapon))
                            Items.Add(weapon);
                        break;
                    case ShopTypes.Armor:
                        Item armor = ItemMaker.GetRandomItemOfType(TreasureChestItem.Armor, Floor, itemMakers);

                        armor.ChangeCraftsmanship(armor.Parameters.Craftsmanship *= Quality);
                        ShopMagicCheck(armor);
                        if (HasValue(armor))
                            Items.Add(armor);
                        break;
                    // Every ShopTypes value other than Weapon and Armor draws from
                    // TreasureChestItem.None.
                    default:
                        Item item = ItemMaker.GetRandomItemOfType(TreasureChestItem.None, Floor, itemMakers);

                        item.ChangeCraftsmanship(item.Parameters.Craftsmanship *= Quality);
                        ShopMagicCheck(item);
                        if (HasValue(item))
                            Items.Add(item);
                        break;
                }
            }

            // If all twenty draws were worthless, generation starts over until at least one item
            // is kept.
            if (Items.Count == 0)
                GenerateItems();

            Inventory.CombineLikeItems(Items);
            foreach (Item i in Items)
            {
                // Marking happens after merging, so every listed item shows as identified.
                i.Identified = true;
            }
        }


        /// <summary>
        /// Rolls once for each index from 0 to G.Max_Dungeon_Depth - 2, so index Max_Dungeon_Depth
        /// - 1 never gets a shop here; a floor that passes the roll gets one shop in a random room
        /// without guardians, or none if every room is guarded.
        /// </summary>
        public static void PlaceShops(Dungeon[] dungeon)
        {
            for (int i = 0; i < G.Max_Dungeon_Depth - 1; i++)
            {
                if (MyMath.RandomNumber(0, 1) <= G.Base_Shop_Chance_Per_Floor)
                {
                    //choose a random room from floor 
                    List<Room> avail = dungeon[i].Rooms.Where(x => x.Guardians == null || x.Guardians.Count == 0).ToList();
                    if (avail.Count == 0)
                        continue;

                    Room r = avail[MyMath.RandomInt(0, avail.Count)];
                    // The shop type is chosen by numeric value; secrecy and floor come from the
                    // room.
                    ShopTypes t = (ShopTypes)MyMath.RandomInt(1, 4);
                    // The initializer sets Floor after the constructor runs, so makers and keeper
                    // are re-picked for the room's floor unless that floor is 0.
                    r.Shop = new Shop { Type = t, IsSecret = r.Secret, Floor = r.Floor};
                    r.IsShop = true;
                    r.Shop.Initialize();
                }
            }
        }

        /// <summary>
        /// Places one shop on a single dungeon and does nothing if every room has guardians. A
        /// supplied shop keeps its own type, secrecy and floor, while null creates a random one
        /// from the room as PlaceShops does; either way Initialize renames it and regenerates its
        /// stock.
        /// </summary>
        public static void PlaceShop(Dungeon dungeon, Shop shop)
        {
            List<Room> avail = dungeon.Rooms.Where(x => x.Guardians == null || x.Guardians.Count == 0).ToList();
            if (avail.Count == 0)
                return;

            Room r = avail[MyMath.RandomInt(0, avail.Count)];

            if (shop == null)
            {
                ShopTypes t = (ShopTypes)MyMath.RandomInt(1, 4);
                shop = new Shop { Type = t, IsSecret = r.Secret, Floor = r.Floor };

                r.Shop = shop;
            }
            else
            {
                r.Shop = shop;
            }
            

           
            r.IsShop = true;
            r.Shop.Initialize();
        }
    }
}
