/*
 * Keeps a character's item list and builds filtered or sorted views of it, mostly as numbered
 * MenuItem lists for menus. The static helpers act across every Actor in a Player's Hero
 * collection: gathering their items, removing an item by reference, adding to the first hero, and
 * dropping items into the inventory returned by Player.GetPlayerLocationInventory. Stackable items
 * are merged by CombineLikeItems, which PlayerItemAdd and DropItem call after adding, so matching
 * stacks fold into one entry with a summed InStack. InventoryBox separately pairs an item list
 * with X and Y coordinates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Sb;
using GWSPEAKLib;


namespace AudioGame1
{
         [Serializable]
        public class Inventory
        {
            List<Item> items = new List<Item>();
            public Inventory()
            {
               
            }

         
            /// <summary>
            /// The setter replaces the whole list, so views built earlier keep pointing at the old
            /// one.
            /// </summary>
            public List<Item> Items
            {
                get { return items; }
                set { items = value; }
            }
           
             
            public void CombineStackableItems()
            {
                Inventory.CombineLikeItems(this);
            }


            /// <summary>
            /// Passing WearType.None always yields an empty list, because the type check excludes
            /// None even for items whose WearType is None.
            /// </summary>
            public List<Item> Search(WearType type)
            {
                List<Item> l = new List<Item>();
                foreach (Item i in items)
                {
                    if (i.WearType == type && type != WearType.None)
                    {
                        l.Add(i);
                    }
                }
                return l;
            }

            /// <summary>
            /// Same filter as Search, narrowed to items whose InUse flag is set.
            /// </summary>
            public List<Item> SearchInUse(WearType type)
            {
                List<Item> l = new List<Item>();
                foreach (Item i in items)
                {
                    if (i.WearType == type && type != WearType.None && i.InUse)
                    {
                        l.Add(i);
                    }
                }
                return l;
            }

            public List<Item> GetAllNotInUse()
            {
                List<Item> l = new List<Item>();
                foreach (Item i in items)
                {
                    if (i.InUse == false)
                    {
                        l.Add(i);
                    }
                }
                return l;
            }

            /// <summary>
            /// Only unused items of the given wear type are listed, sorted by ItemSortByBetter, and
            /// each MenuItem gets its index in that sorted order, starting at 0.
            /// </summary>
            public List<MenuItem> SearchToMenu(WearType type)
            {
                List<MenuItem> l = new List<MenuItem>();
                List<Item> il = new List<Item>();
                foreach (Item i in items)
                {
                    if (i.WearType == type && type != WearType.None && i.InUse == false)
                    {
                        il.Add(i);
                    }
                }
                il.Sort(ItemSortByBetter);
                int ic = 0;
                foreach (Item i in il) 
                {
                    l.Add(new MenuItem(i.Name, ic, i));
                    ic += 1;
                }
                return l;

            }

            /// <summary>
            /// Null entries sort before any item. IsBetter returning exactly 1 counts as equal,
            /// above 1 puts i1 first, and anything else puts i2 first; for example 1.5 orders i1
            /// ahead of i2 and 0.8 orders it after.
            /// </summary>
            private int ItemSortByBetter(Item i1, Item i2)
            {
                if ((object)i1 == (object)i2) return 0;
                else if (i1 == null && i2 == null) return 0;
                else if (i1 == null) return -1;
                else if (i2 == null) return 1;
                else
                {
                    float compResult = i1.IsBetter(i2);
                    if (i1.IsBetter(i2) == 1) return 0;
                    else if (i1.IsBetter(i2) > 1) return -1;
                    else return 1;
                }
            }

            /// <summary>
            /// ItemType.EquippedItems lists only in-use items. ItemType.None lists every item, and
            /// OrderBy on InUse puts unused ones before used ones because false sorts before true.
            /// Any other type lists only unused items of that type.
            /// </summary>
            public List<MenuItem> SearchToMenu(ItemType type)
            {
                List<MenuItem> l = new List<MenuItem>();
                int ic = 0;
                if (type != ItemType.EquippedItems)
                {
                    List<Item> il = items.Where(p => p.Type == type || type == ItemType.None).Where(p => type == ItemType.None || p.InUse == false).OrderBy(p => p.InUse).ToList();

                    foreach (Item i in il)
                    {
                        MenuItem mi = new MenuItem(i.Name, ic, i);
                        l.Add(mi);
                        ic += 1;
                    }
                }
                else
                {
                    List<Item> il2 = items.Where(i => i.InUse == true).ToList();
                    foreach (Item i in il2)
                    {
                        MenuItem mi = new MenuItem(i.Name, ic, i);
                        l.Add(mi);
                        ic += 1;
                    }
                   
                }
                return l;
            }

            /// <summary>
            /// The MenuItem index counts every item, not just equipped ones, so it equals the
            /// item's position in Items; with items [unused, equipped], the single entry gets index
            /// 1.
            /// </summary>
            public List<MenuItem> OnlyEquipped()
            {
                List<MenuItem> l = new List<MenuItem>();
                int ic = 0;
                foreach (Item i in items)
                {
                    if (i.InUse == true)
                    {
                        MenuItem mi = new MenuItem(i.Name, ic, i);
                        l.Add(mi);
                    }
                    ic += 1;
                }
                return l;

            }

            /// <summary>
            /// As in OnlyEquipped, the index is the item's position in the full Items list, so the
            /// indexes can skip numbers.
            /// </summary>
            public List<MenuItem> AllButEquipped()
            {
                List<MenuItem> l = new List<MenuItem>();
                int ic = 0;
                foreach (Item i in items)
                {
                    if (i.InUse == false)
                    {
                       MenuItem mi = new MenuItem(i.Name, ic, i);
                        l.Add(mi);
                    }
                    ic += 1;
                }
                return l;

            }


            /// <summary>
            /// The new Inventory holds the same Item objects as the heroes' lists, so changing an
            /// item through it changes it in the hero's inventory too.
            /// </summary>
            public static Inventory PlayerInventory(Player p)
            {
                Inventory i = new Inventory();
                foreach (Actor a in p.Hero)
                {
                    i.Items.AddRange(a.Inv.Items);
                }
                return i;
            }

            /// <summary>
            /// A stackable item holding more than one unit is left in place; the item is removed
            /// only when it is not stackable or its stack is down to one or zero. Matching is by
            /// reference, not by equality.
            /// </summary>
            public static void PlayerItemRemove(Player p, Item i)
            {
                if (i.Stackable)
                {
                    if (i.InStack > 1) return;
                }
                foreach (Actor a in p.Hero)
                {
                    for (int c = 0; c < a.Inv.Items.Count; c++)
                    {
                        if ((object)a.Inv.Items[c] == (object)i) a.Inv.Items.Remove(a.Inv.Items[c]);
                    }
                }
            }
            /// <summary>
            /// Unlike the overload above, this removes the matching reference whatever its stack
            /// count, using the player from Player.GetPlayerLocationInventory's companion call
            /// Player.GetPlayer.
            /// </summary>
            public static void PlayerItemRemove(Item i)
            {
                Player p = Player.GetPlayer();
                foreach (Actor a in p.Hero)
                {
                    for (int c = 0; c < a.Inv.Items.Count; c++)
                    {
                        if ((object)a.Inv.Items[c] == (object)i) a.Inv.Items.Remove(a.Inv.Items[c]);
                    }
                }
            }

            /// <summary>
            /// For a stackable item the count is split off into a clone: dropping 3 from a stack of
            /// 10 leaves 7 on the original and adds a clone holding 3 to the location inventory,
            /// which is then merged.
            /// </summary>
            public static void DropItem(Player p, Item i, int number, bool broken)
            {
                if (i.Stackable)
                {
                    i.InStack -= number;
                    Item ni = (Item)i.Clone();
                    ni.InStack = number;
                    // Broken ammunition is subtracted from the stack but its clone is never added
                    // anywhere, so those units vanish.
                    if (i.Type == ItemType.Ammunition && broken) return;
                    Player.GetPlayerLocationInventory().Items.Add(ni);
                    Inventory.CombineLikeItems(Player.GetPlayerLocationInventory());
                }
                else
                {
                    Player.GetPlayerLocationInventory().Items.Add(i);
                    Inventory.CombineLikeItems(Player.GetPlayerLocationInventory());
                }
            }

            /// <summary>
            /// Stacks group when StackType, Parameters.M.Name, Level and Parameters.Craftsmanship
            /// all match, joined as one string key. The first item of each group survives with
            /// InStack set to the group total, e.g. stacks of 5 and 7 become one item holding 12.
            /// All stackables are removed first, so merged stacks end up after the non-stackable
            /// items.
            /// </summary>
            public static void CombineLikeItems(List<Item> inv)
            {
                List<av<string, Item, int>> MyCatchesCount = inv.Where(s => (s.Stackable)).GroupBy(s => (s.StackType.ToString()) + (s.Parameters.M.Name) + (s.Level) + s.Parameters.Craftsmanship)
                                .Select(groups => new av<string, Item, int>(
                                groups.Key,
                                groups.FirstOrDefault(),
                                groups.Sum(p => p.InStack))).ToList();
                foreach (Item i in inv.Where(d => d.Stackable).ToList())
                {
                    inv.Remove(i);
                }
                foreach (av<string, Item, int> s in MyCatchesCount)
                {
                    s.Item.InStack = s.InStack;
                    inv.Add(s.Item);
                }
            }
            /// <summary>
            /// Same merge as the List overload, applied to inv.Items.
            /// </summary>
            public static void CombineLikeItems(Inventory inv)
            {
                List<av<string, Item, int>> MyCatchesCount = inv.Items.Where(s => (s.Stackable)).GroupBy(s => (s.StackType.ToString()) + (s.Parameters.M.Name) + (s.Level) + s.Parameters.Craftsmanship)
                                .Select(groups => new av<string, Item, int>(
                                groups.Key,
                                groups.FirstOrDefault(),
                                groups.Sum(p => p.InStack))).ToList();
                foreach (Item i in inv.Items.Where(d => d.Stackable).ToList())
                {
                    inv.Items.Remove(i);
                }
                foreach (av<string, Item, int> s in MyCatchesCount)
                {
                    s.Item.InStack = s.InStack;
                    inv.Items.Add(s.Item);
                }
            }

            /// <summary>
            /// New items always go to the first hero, so Hero must hold at least one Actor; the
            /// merge follows so a matching stack absorbs the new item.
            /// </summary>
            public static void PlayerItemAdd(Player p, Item i)
            {
                p.Hero[0].Inv.Items.Add(i);
                p.Hero[0].Inv.CombineStackableItems();
            }

        }

         /// <summary>
         /// Holds its own item list with a position; unlike Inventory it is not marked
         /// Serializable.
         /// </summary>
         public class InventoryBox
         {
             int x, y;
             List<Item> items = new List<Item>();

             public InventoryBox()
             {
                 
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

             public List<Item> Items
             {
                 get { return items; }
                 set { items = value; }
             }

         }
}
