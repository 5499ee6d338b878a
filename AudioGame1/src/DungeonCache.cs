/*
 * Holds items per dungeon floor and later scatters them, together with freshly generated loot,
 * through the built dungeon. The static constructor and Fit size the cache to one list per floor
 * up to G.Max_Dungeon_Depth, while Cache exposes the array directly. Distribute walks the floors
 * in order: it fills a chest in each non-shop secret room, drops that floor's cached items on
 * random visited cells, then places one starter set of potions and scrolls and some random item
 * piles. It finishes by emptying every cached list, so GetMostFamous only finds items before
 * Distribute runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    static class DungeonCache
    {
        static DungeonCache()
        {
			// One list per floor index, so cache[floor] is non-null for every floor from 0 to
			// G.Max_Dungeon_Depth - 1 until Cache or Fit replaces the array.
			cache = new List<Item>[G.Max_Dungeon_Depth];
			for (int i=0;i<G.Max_Dungeon_Depth;i++)
				cache[i]=new List<Item>();
        }
        static List<Item>[] cache;
        /// <summary>
        /// Makes the cache one list per floor up to G.Max_Dungeon_Depth, keeping the given lists
        /// for the floors they cover; the other floors start empty.
        /// </summary>
        public static void Fit(List<Item>[] lists)
        {
            // Example with G.Max_Dungeon_Depth 5 and lists of length 3 whose entry 1 is null:
            // floors 0 and 2 reuse the given list objects, floors 1, 3 and 4 get new empty lists,
            // and any given lists past index 4 are dropped.
            cache = Enumerable.Range(0, G.Max_Dungeon_Depth).Select(i => i < lists.Length && lists[i] != null ? lists[i] : new List<Item>()).ToArray();
        }
        public static List<Item>[] Cache
        {
            get { return cache; }
            // The setter installs the array as given, without the resizing and null filling that
            // Fit does.
            set { cache = value; }
        }
        /// <summary>
        /// Floors of dungeon are matched to cache lists by index, so dungeon may not hold more
        /// floors than the cache array has lists.
        /// </summary>
        public static void Distribute(Dungeon[] dungeon)
        {
            var validCells = new List<Cell>();

            //secret rooms
            for (int floor = 0; floor < dungeon.Length; floor++)
            {
                var d = dungeon[floor];
                var secretRooms = d.Rooms.Where(s => s.Secret);
                foreach (var r in secretRooms)
                {
                    // Secret rooms that are shops get no chest.
                    if (r.IsShop) continue;
                    // Each chest gets this many item attempts, but an attempt can add nothing or
                    // merge into an existing stack, so the chest may end with fewer entries.
                    int itemcount = MyMath.RandomInt(1, 4);
                    var chestItem = ItemMaker.Chest(1.0f, 1.0f);
                    for (int i = 0; i < itemcount; i++)
                    {
						// Only monster types that make things and whose BaseDangerLevel is at most
						// floor + 1 can be credited as makers, so on floor 0 that means danger
						// level 1 or lower.
						IEnumerable<MonsterTypes> mtList = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Where(m => MonsterTemplate.Template(m).MakesThings && MonsterTemplate.Template(m).BaseDangerLevel <= (floor+1));
						var typeList = mtList.Distinct().ToList();
						// With no eligible maker type this attempt adds nothing.
						if (typeList.Count == 0) continue;
                        // The range 1 to 6 rolls every kind after None, so every case below can be
                        // reached.
                        switch ((TreasureChestItem)MyMath.RandomInt(1, 6))
                        {
							
                            case TreasureChestItem.Weapon:
								Item w = ItemMaker.RandomWeapon(typeList[MyMath.RandomInt(0, typeList.Count)],Calendar.Today);
                                // Magic strength grows with depth: if G.SetMagicFloorDivisor were
                                // 0.5, floor 4 would give (int)(4 * 0.5) + 1 = 3, and floor 0
                                // always gives 1.
                                w.MakeMagic((int)(floor * G.SetMagicFloorDivisor) + 1);
                                chestItem.Contains.Add(w);
                                break;
                            case TreasureChestItem.Armor:
								Item h = ItemMaker.RandomArmor(typeList[MyMath.RandomInt(0, typeList.Count)],Calendar.Today);
                                // A null armor result ends this attempt without adding anything.
                                if (h == null) break;
                                h.MakeMagic((int)(floor * G.SetMagicFloorDivisor) + 1);
                                chestItem.Contains.Add(h);
                                break;
                            case TreasureChestItem.Potion:
                                {
                                    Item potionItem = ItemMaker.RandomPotion();
                                    // Potions of the same StackType join one stack by adding
                                    // InStack, so the chest holds at most one entry per potion
                                    // kind.
                                    Item match = chestItem.Contains.Where(p => p.StackType == potionItem.StackType).FirstOrDefault();
                                    if (match != null)
                                    {
                                        match.InStack += potionItem.InStack;
                                    }
                                    else
                                    {
                                        chestItem.Contains.Add(potionItem);
                                    }
                                    break;
                                }
                            case TreasureChestItem.Scroll:
                                {
                                    Item scrollItem = ItemScroll.GetRandomScroll(new IntRange(1, dungeon[floor].Floor + 1));
                                    // Scrolls merge only when both StackType and Level match, so
                                    // two levels of one scroll stay as separate entries.
                                    Item match = chestItem.Contains.Where(p => p.StackType == scrollItem.StackType && p.Level == scrollItem.Level).FirstOrDefault();
                                    if (match != null)
                                    {
                                        match.InStack += scrollItem.InStack;
                                    }
                                    else
                                    {
                                        chestItem.Contains.Add(scrollItem);
                                    }
                                    break;
                                }
                            case TreasureChestItem.Ammunition:
                                {
                                    // Cases 0 to 2 make arrows and case 3 makes rocks, giving
                                    // arrows three of the handled outcomes to the rocks' one.
                                    switch (MyMath.RandomInt(0, 4))
                                    {
                                        case 0:
                                        case 1:
                                        case 2:
                                            {
                                                var m=typeList[MyMath.RandomInt(0, typeList.Count)];
                                                CraftsmanLite creator = Craftsman.GetCraftsman(MonsterTemplate.Template(m));
                                                // The ammunition takes its quality and Creator from
                                                // the craftsman of a randomly picked maker type.
                                                float q=creator.Quality;
                                                Item weaponItem = ItemMaker.Weapon(new WeaponAttributes { Type = WeaponTypes.Arrow,Quality=q,Creator=creator.MonsterType});
                                                // Arrows come in bundles rolled from 9 to 21 and
                                                // merge by StackType into any arrow stack already in
                                                // the chest.
                                                weaponItem.InStack = MyMath.RandomInt(9, 21);
                                                Item match = chestItem.Contains.Where(p => p.StackType == weaponItem.StackType).FirstOrDefault();
                                                if (match != null)
                                                {
                                                    match.InStack += weaponItem.InStack;
                                                }
                                                else
                                                {
                                                    chestItem.Contains.Add(weaponItem);
                                                }
                                                break;
                                            }

										case 3:
                                            {
                                                var m=typeList[MyMath.RandomInt(0, typeList.Count)];
                                                CraftsmanLite creator = Craftsman.GetCraftsman(MonsterTemplate.Template(m));
                                                float q=creator.Quality;
                                                Item weaponItem = ItemMaker.Weapon(new WeaponAttributes { Type = WeaponTypes.Rock,Quality=q,Creator=creator.MonsterType});
                                                // Rocks come in much smaller bundles, rolled from 1
                                                // to 5.
                                                weaponItem.InStack = MyMath.RandomInt(1, 5);
                                                Item match = chestItem.Contains.Where(p => p.StackType == weaponItem.StackType).FirstOrDefault();
                                                if (match != null)
                                                {
                                                    match.InStack += weaponItem.InStack;
                                                }
                                                else
                                                {
                                                    chestItem.Contains.Add(weaponItem);
                                                }
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                    }
                    // Lock difficulty and gold both scale with depth: on floor 3 the lock is
                    // rolled from 0 to 3 and the gold from 0 to 20.
                    chestItem.LockDifficulty = MyMath.RandomInt(0, floor);
                    chestItem.GoldContained = MyMath.RandomInt(0, 5 * (floor + 1));
                    // The chest goes into the inventory at the room's top-left cell, and it is
                    // placed even when every item attempt added nothing.
                    Dungeon.GetTopLeftInventoryInRoom(dungeon[floor], r).Items.Add(chestItem);
                }
                // Rebuilt for each floor, so only this floor's cells are candidates.
                validCells.Clear();
                var visitedCells = d.InflatedGrid;
                for (int i = visitedCells.GetLowerBound(0); i <= visitedCells.GetUpperBound(0); i++)
                {
                    for (int j = visitedCells.GetLowerBound(1); j <= visitedCells.GetUpperBound(1); j++)
                    {
                        Cell c = visitedCells[i, j];
                        // Only visited cells of the inflated grid can receive cached items.
                        if (c.Visited)
                        {
                            validCells.Add(c);
                        }
                    }
                }
                foreach (var i in cache[floor])
                {
                    // Each cached item goes to an independently chosen visited cell, so several
                    // items may share one cell.
                    int index = MyMath.RandomInt(0, validCells.Count);
                    dungeon[floor].Ground[validCells[index].X, validCells[index].Y].Items.Add(i);
                }
            }
            //Get some random items into the main dungeon

            List<Item> makeOnes = new List<Item>();
            // A fixed starter set: stacks of healing potions, cures for ZombieRot and level 1
            // identify scrolls, each with its own rolled stack size.
            Item healingPotion = new ItemHealingPotion { Created = Calendar.Today, InStack = MyMath.RandomInt(1, 6) };
            Item curePotion = new ItemCurePotion(SpellEffects.ZombieRot) { Created = Calendar.Today, InStack = MyMath.RandomInt(1, 4) };
            Item identifyScroll = new ItemScroll { Level = 1, Spell = new MagicIdentify { CastFromScroll = true }, InStack = MyMath.RandomInt(1, 6) };
            makeOnes.Add(healingPotion);
            makeOnes.Add(curePotion);
            makeOnes.Add(identifyScroll);

            // This set goes onto a random free cell of one of the first two entries of the global
            // G.Dungeon, not of the dungeon array passed in.
            Dungeon dn = G.Dungeon[MyMath.RandomInt(0, 2)];
            Cell cl = Dungeon.GetRandomFreeCell(dn, false);
            dn.Ground[cl.X, cl.Y].Items.AddRange(makeOnes);

            //Distribute some random stuff on all floors
            foreach (var dng in dungeon)
            {
                // The bound is rolled again each time the condition is tested, and (int)((i + 1) *
                // 0.2f) is 0 for i below 4 and 1 for i from 4 to 8, so the pile count per floor
                // varies with every roll.
                for (int i = 0; i < MyMath.RandomInt(1, 6 + (int)((i + 1) * 0.2f)); i++)
                {
                    ItemMaker.CreateRandomFloorItemPile(dng);
                }
            }
            // Every cached list is emptied after placement, so a second call places no cached
            // items and GetMostFamous then returns its blank default.
            foreach (var ca in cache)
                ca.Clear();
        }

        public static Item GetMostFamous(MonsterTypes mt)
        {
            // Starting from a new Item means that when no cached item has Culture mt, the result
            // is this blank item rather than null.
            var famousItem = new Item();
            foreach (var b in cache)
            {
                foreach (var e in b)
                {
                    if (e.Parameters.Culture == mt)
                    {
                        // The >= comparison lets a later item with equal Fame replace an earlier
                        // one, so ties go to the last match in floor order.
                        if (e.Parameters.Fame >= famousItem.Parameters.Fame)
                            famousItem = e;
                    }
                }
            }
            return famousItem;
        }
    }
}
