/*
 * These tests play the shared game through GameHarness. Each one starts a new game, then sets the
 * party's floor, position or items directly. It calls private Game1, formTown and formTavern
 * methods by name through reflection, and checks both the game's state and what was spoken. Heard
 * returns the speech since its last call and clears it, so a test calls it once before an action
 * to drop older speech and once after to read only that action's lines. Every test class in the
 * "Game" collection shares one harness and one Player, so a test resets whatever it depends on,
 * such as the ground or the quests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Xunit;

namespace AudioGame1.Tests
{
    /// <summary>
    /// Exploring the dungeon: walking, stairs and the town between floors, searching, and the
    /// item menus (pick up, drop, equip, use, examine, open a chest).
    /// </summary>
    [Collection("Game")]
    public class ExplorationTests
    {
        /// <summary>
        /// The one harness of the "Game" collection, which xUnit builds once and hands to every
        /// test class in the collection.
        /// </summary>
        readonly GameHarness h;
        public ExplorationTests(GameHarness harness) { h = harness; }

        /// <summary>
        /// Read fresh on each use, so after stairs or a change of floor it names the dungeon the
        /// party is now on.
        /// </summary>
        Dungeon Here { get { return G.Dungeon[h.Player.Floor]; } }
        /// <summary>
        /// The inventory of the cell the party stands on; moving the party changes which inventory
        /// this returns.
        /// </summary>
        Inventory Ground { get { return Here.Ground[h.Player.Position.X, h.Player.Position.Y]; } }

        [Fact]
        public void WalkingMovesThroughOpenCellsAndRefusesWalls()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            h.Player.StepsSinceLastEncounter = 0; // no wandering foes on the first steps
            // The party starts in a room's top-left cell; rooms are at least two cells wide, and
            // the cell north of the next one is a corner post, which is always wall.
            Point next = new Point(h.Player.Position.X + 1, h.Player.Position.Y);
            // Drains what the new game said, so the message checked after the second walk comes
            // only from these walks.
            h.Heard();
            h.Call("Walk", Direction.East);
            Assert.Equal(next, h.Player.Position);
            // Stepping onto a cell marks it explored on the current floor.
            Assert.True(Here.Explored[next.X, next.Y]);
            h.Call("Walk", Direction.North);
            // A refused step leaves the position unchanged, and the refusal is spoken instead.
            Assert.Equal(next, h.Player.Position);
            Assert.Contains("You can't go that way.", h.Heard());
        }

        [Fact]
        public void StairsLeadDownAndUpWhereThereAreStairs()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // Cleared first, so the refusal checked next is not mixed with the new game's
            // greeting.
            h.Heard();
            h.Call("TakeStairs", true);
            Assert.Contains("There are no stairs leading down here.", h.Heard());
            Assert.Equal(0, h.Player.Floor);

            // Corner maps a room to its top-left cell in the inflated grid: a room at (3, 4) gives
            // cell (7, 9).
            Room down = G.Dungeon[0].Rooms.First(r => r.Downstair);
            h.Player.Position = GameHarness.Corner(down);
            h.Call("TakeStairs", true);
            Assert.Equal(1, h.Player.Floor);
            // Going down lands on the corner of floor 1's up-stair room. Floors count from zero,
            // so floor 1 is spoken as the 2nd floor.
            Assert.Equal(GameHarness.Corner(G.Dungeon[1].Rooms.First(r => r.Upstair)), h.Player.Position);
            Assert.Contains("You are on the 2nd floor.", h.Heard());

            h.Call("TakeStairs", false);
            Assert.Equal(0, h.Player.Floor);
            // Going back up returns the party to the same down-stair corner it left.
            Assert.Equal(GameHarness.Corner(down), h.Player.Position);
        }

        [Fact]
        public void TheTownLiesOnTheStairsBelowTheSecondFloorEachWay()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // Taking the first stairs down puts the party on floor 1, whose down stairs lead to
            // the town.
            h.Player.Position = GameHarness.Corner(G.Dungeon[0].Rooms.First(r => r.Downstair));
            h.Call("TakeStairs", true);
            Room down1 = G.Dungeon[1].Rooms.First(r => r.Downstair);
            // Leaving the town downwards is expected to land on the corner of this room on floor
            // G.MainTownLevel.
            Room up2 = G.Dungeon[G.MainTownLevel].Rooms.First(r => r.Upstair);

            // Down into the town, back up, and down again: the town each time, then the floor below.
            h.Player.Position = GameHarness.Corner(down1);
            h.Heard();
            h.Call("TakeStairs", true);
            Assert.Contains("You arrive in " + G.TownName + ".", h.Heard());
            // While the town window is up, InTown is set and dungeon input is off.
            Assert.True(G.InputDisabled && G.InTown);
            // The string must match the private formTown method's name exactly, or GetMethod finds
            // nothing.
            LeaveTown("LeaveUpwards");
            Assert.Equal(1, h.Player.Floor);
            Assert.Equal(GameHarness.Corner(down1), h.Player.Position);
            h.Call("TakeStairs", true);
            // The message is shown only if the second descent skipped the town.
            Assert.True(G.InTown, "going down again from the floor above passed the town by");
            LeaveTown("LeaveDownwards");
            Assert.Equal(G.MainTownLevel, h.Player.Floor);
            Assert.Equal(GameHarness.Corner(up2), h.Player.Position);

            // And the same from below.
            h.Call("TakeStairs", false);
            Assert.True(G.InTown);
            LeaveTown("LeaveDownwards");
            h.Call("TakeStairs", false);
            Assert.True(G.InTown, "going up again from the floor below passed the town by");
            LeaveTown("LeaveUpwards");
            Assert.Equal(1, h.Player.Floor);
            Assert.Equal(GameHarness.Corner(down1), h.Player.Position);
        }

        // "Get a Quest" in the tavern: each notice is read and answered, Y for one that has used
        // the "killed my |&Relative|" text (one of three) and N for the others, and Q in the
        // dungeon lists the quests taken. A visit is repeated (a new town's wall) until such a
        // notice came up; the notices passed on give their rooms back, as a wall's refresh does,
        // so the floors keep rooms free for new notices.
        [Fact]
        public void AQuestTakenInTheTavernIsListedByQ()
        {
            // The harness keeps its Player between tests, so quests taken earlier are cleared
            // first.
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            h.Player.Quests.Clear();
            h.Heard();
            // Collects the speech of every visit, since each call to Heard clears what was said.
            string heard = "";
            // HashSet.Add returns false for a form it already holds, so the filter answers each
            // dialog once even though it stays visible across several ticks.
            var seen = new HashSet<Form>();
            // A Windows Forms timer raises Tick on the thread's message loop, so the answers
            // arrive while a notice dialog is pumping messages.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // BeginInvoke queues the key handler on the form's thread to run after this
                    // Tick returns. The key is Y when the dialog's Quest text has " killed my "
                    // and N otherwise.
                    foreach (var f in Application.OpenForms.OfType<form_OneCharTextbox>().Where(f => f.Visible && seen.Add(f)).ToList())
                        f.BeginInvoke((MethodInvoker)(() => typeof(form_OneCharTextbox).GetMethod("form_OneCharTextbox_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, new KeyEventArgs(((Quest)f.Thing).Description.Contains(" killed my ") ? Keys.Y : Keys.N) })));
                };
                // Started before the first visit, so the dialogs that CheckTheNotices opens are
                // answered as they appear.
                timer.Start();
                // At most 30 visits; the loop stops as soon as the wanted notice has been heard.
                for (int visit = 0; visit < 30 && !heard.Contains(" killed my "); visit++)
                {
                    // A new TownInfo is a new town wall with fresh notices on the next check.
                    G.MainTownForm.Town = new TownInfo();
                    CheckTheNotices();
                    // Notices passed on free their rooms, so later visits can still place new
                    // quests.
                    foreach (Quest q in G.MainTownForm.Town.CurrentQuestNotices.Where(n => !n.Accepted)) q.Deallocate();
                    // Drained each visit so the loop test sees the latest speech.
                    heard += h.Heard();
                }
                // Back from deeper floors, new notices replace the old; the taken quest keeps its
                // foes, and near the bottom no notice names a floor below the last.
                Quest taken = h.Player.Quests[0];
                // One floor past the deepest the last notices reached, so the next check draws
                // notices from deeper floors.
                h.Player.LowestLevel = G.MainTownForm.Town.LastQuestMaxDepth + 1;
                CheckTheNotices();
                // The quest already taken still has guardians in its room after the notices are
                // replaced.
                Assert.NotEmpty(G.Dungeon[taken.Floor].Rooms[taken.RoomID].Guardians);
                // Three floors above the dungeon's maximum depth, with a new wall, to check
                // notices near the bottom.
                h.Player.LowestLevel = G.Max_Dungeon_Depth - 3;
                G.MainTownForm.Town = new TownInfo();
                CheckTheNotices();
            }
            // The check for "&" shows the "|&Relative|" marker was replaced with text before it
            // was spoken.
            Assert.Contains(" killed my ", heard);
            Assert.DoesNotContain("&", heard);
            Assert.Contains("You accept the quest.", heard);
            Assert.NotEmpty(h.Player.Quests);

            // The quest list shows the names in the same order as the player's quest list.
            h.Call("QuestMenu");
            Assert.Equal(MenuType.QuestList, G.ActiveMenu.Type);
            Assert.Equal(h.Player.Quests.Select(q => q.Name), G.ActiveMenu.MenuItems.Select(m => m.Name));
            // Choosing a quest speaks its description.
            h.ChooseElement(e => e == h.Player.Quests[0]);
            Assert.Contains(h.Player.Quests[0].Description, h.Heard());
        }

        /// <summary>
        /// Opens a tavern and presses "Get a Quest" through the private click handler. Unwrapping
        /// TargetInvocationException lets a failed assertion or error inside the handler surface as
        /// itself.
        /// </summary>
        static void CheckTheNotices()
        {
            var tavern = new formTavern();
            try { typeof(formTavern).GetMethod("getQuest_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tavern, new object[] { tavern, EventArgs.Empty }); }
            catch (TargetInvocationException x) { throw x.InnerException; }
            tavern.Dispose();
        }

        /// <summary>Period or comma in the town window: the window closes and input comes back.</summary>
        static void LeaveTown(string how)
        {
            // `how` names a parameterless private instance method of the main town form, so no
            // arguments are passed.
            typeof(formTown).GetMethod(how, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(G.MainTownForm, null);
            // Leaving must clear both flags, or the next dungeon command would be ignored.
            Assert.False(G.InputDisabled || G.InTown);
        }

        [Fact]
        public void SearchingUncoversASecretDoor()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            hero.Intelligence = 50; // sure to find what is there
            // Zero steps since the last encounter keeps a fight from starting during the search.
            h.Player.StepsSinceLastEncounter = 0;
            h.Call("Search");
            // The starting cell has nothing hidden beside it, so the first search finds nothing.
            Assert.Contains("You find nothing.", h.Heard());

            // A room cell beside an opening out of the room; the opening is made secret, as the
            // dungeon hides the door of a secret room.
            Dungeon d = Here;
            // The party's room, found through the RoomID of the inflated cell it stands on.
            Room room = d.Rooms.First(r => r.ID == d.InflatedGrid[h.Player.Position.X, h.Player.Position.Y].RoomID);
            var dirs = new[] { Direction.North, Direction.South, Direction.East, Direction.West };
            // Walks every cell inside the room and each of its four neighbours. A room at X = 2
            // with Width 3 covers x from 5 to 9. A neighbour that is visited but not part of a
            // room is an opening out of it, and the first such pair is used.
            var spot = (from x in Enumerable.Range(room.X * 2 + 1, room.Width * 2 - 1)
                        from y in Enumerable.Range(room.Y * 2 + 1, room.Height * 2 - 1)
                        from dir in dirs
                        let n = dir == Direction.North ? new Point(x, y - 1) : dir == Direction.South ? new Point(x, y + 1) : dir == Direction.East ? new Point(x + 1, y) : new Point(x - 1, y)
                        where d.InflatedGrid[n.X, n.Y].Visited && !d.InflatedGrid[n.X, n.Y].Room
                        select new { p = new Point(x, y), dir, n }).First();
            h.Player.Position = spot.p;
            Cell door = d.InflatedGrid[spot.n.X, spot.n.Y];
            // Hidden makes the opening act like wall, so the walk that follows is refused.
            door.Hidden = true;
            h.Call("Walk", spot.dir);
            Assert.Equal(spot.p, h.Player.Position);

            h.Heard();
            h.Call("Search");
            // Intelligence 50 makes the search find the hidden opening, and finding it clears
            // Hidden.
            Assert.Contains("You find a secret door!", h.Heard());
            Assert.False(door.Hidden);
            h.Call("Walk", spot.dir);
            // Once found, the opening can be walked through.
            Assert.Equal(spot.n, h.Player.Position);
        }

        /// <summary>The volume of the last dragon's call heard, or -1 when none was heard.</summary>
        static float DragonCall(string heard)
        {
            // Captures the number after "volume" on each DragonEncounter cue line.
            var m = Regex.Matches(heard, @"\[cue\] DragonEncounter, volume (\d+)");
            // The last match is used, so only the latest call counts when several were heard.
            return m.Count == 0 ? -1 : float.Parse(m[m.Count - 1].Groups[1].Value);
        }

        [Fact]
        public void ANewGameHasADragonsLairWhoseCallIsLouderNearer()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // The floors holding a major encounter must be exactly the dragon's floor range, ends
            // included. A range of 5 to 7 gives Range(5, 3), which is 5, 6 and 7.
            IntRange range = MonsterTemplate.Template(MonsterTypes.Dragon).FloorRange;
            var floors = Enumerable.Range(0, G.Max_Dungeon_Depth).Where(f => DungeonPopulation.MajorEncounters[f].Count > 0);
            Assert.Equal(Enumerable.Range(range.Lower, range.Upper - range.Lower + 1), floors);
            int floor = floors.First();
            // Single also checks there is exactly one major encounter on that floor.
            MajorEncounter lair = DungeonPopulation.MajorEncounters[floor].Single();
            Assert.Equal(MonsterTypes.Dragon, lair.BroadcastActor.Race.MonsterType);

            // From the stairs up, then halfway along the walk to the lair.
            h.Player.Floor = floor;
            h.Player.Position = GameHarness.Corner(Here.Rooms.First(r => r.Upstair));
            // A walkable path from the up stairs to the lair; the test needs it to be non-empty to
            // pick a halfway cell.
            var path = new PathFinder(Here.Walkmap).FindPath(h.Player.Position, lair.Lair);
            Assert.NotEmpty(path);
            h.Heard();
            // A zero broadcast timer makes the next Update play the call at once.
            h.Set("broadcastTimer", 0.0);
            h.Tick();
            float far = DragonCall(h.Heard());
            h.Tick();
            Assert.Equal(-1, DragonCall(h.Heard())); // not again until the timer runs out
            // Halfway along the path is nearer to the lair than the stairs.
            h.Player.Position = path[path.Count / 2];
            h.Set("broadcastTimer", 0.0);
            h.Tick();
            float near = DragonCall(h.Heard());
            // The far call must have been heard at all, and the near one must be strictly louder.
            Assert.True(far >= 0 && near > far, "far " + far + ", near " + near);
        }

        [Fact]
        public void PickingUpMovesTheItemFromTheGroundToThePack()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // Cleared first, since the new game may have left items on the starting cell.
            Ground.Items.Clear();
            h.Call("PickUpMenu");
            Assert.Contains("There is nothing here to pick up.", h.Heard());

            Item sword = ItemMaker.Sword();
            Ground.Items.Add(sword);
            h.Call("PickUpMenu");
            Assert.Equal(MenuType.PickUp, G.ActiveMenu.Type);
            h.ChooseElement(e => e == sword);
            Assert.Contains("You've picked up a Sword", h.Heard());
            Assert.Contains(sword, hero.Inv.Items);
            Assert.Empty(Ground.Items);
            // A single pick-up empties the ground, and the menu closes.
            Assert.False(G.ActiveMenu.Active);
        }

        [Fact]
        public void DroppingPutsTheItemOnTheGroundOnce()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            Ground.Items.Clear();
            h.Call("DropMenu");
            Assert.Contains("You have nothing to drop.", h.Heard());

            // What is equipped can't be dropped; a whole stack drops at once.
            Item sword = ItemMaker.Sword();
            // A stack of three potions, to show the whole stack leaves in one drop.
            Item potions = new ItemHealingPotion { InStack = 3 };
            hero.Inv.Items.Add(sword);
            hero.Inv.Items.Add(potions);
            hero.Equip(sword);
            h.Call("DropMenu");
            Assert.Equal(MenuType.Drop, G.ActiveMenu.Type);
            // The equipped sword is never offered for dropping.
            Assert.DoesNotContain(G.ActiveMenu.MenuItems, m => m.Element == sword);
            h.ChooseElement(e => e == potions);
            Assert.Contains("You've dropped", h.Heard());
            // The ground ends up with only the stack, as the same object, and not with copies.
            Assert.Equal(new[] { potions }, Ground.Items);
            Assert.DoesNotContain(potions, hero.Inv.Items);
            // The dropped stack is no longer offered, so it can't be dropped a second time.
            Assert.False(G.ActiveMenu.Active && G.ActiveMenu.MenuItems.Any(m => m.Element == potions));
        }

        [Fact]
        public void EquippingAndRemovingWhatIsHeldAndWhatIsWorn()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            Item sword = ItemMaker.Sword();
            Item cap = new Item { Name = "cap", Type = ItemType.Clothing, WearType = WearType.Head };
            hero.Inv.Items.Add(sword);
            hero.Inv.Items.Add(cap);
            Part hand = hero.Body.First(p => p.Name == "Right Hand");
            Part head = hero.Body.First(p => p.Name == "Head");

            // The equipment menu lists body parts; choosing a part opens EquipmentSelect with what
            // fits there.
            h.Call("EquipmentMenu", 0);
            Assert.Equal(MenuType.Equipment, G.ActiveMenu.Type);
            h.ChooseElement(e => e == hand);
            Assert.Equal(MenuType.EquipmentSelect, G.ActiveMenu.Type);
            h.ChooseElement(e => e == sword);
            Assert.Contains("You've equipped a Sword", h.Heard());
            h.ChooseElement(e => e == head);
            h.ChooseElement(e => e == cap);
            // Both items are in place and marked in use, and the menu returns to the list of
            // parts.
            Assert.True(hand.Equipped == sword && head.Worn == cap && sword.InUse && cap.InUse);
            Assert.Equal(MenuType.Equipment, G.ActiveMenu.Type);

            // Nothing else fits now, so each part only offers to take its item off.
            h.ChooseElement(e => e == hand);
            // "Ann" is the first name NewGame gives the character.
            Assert.Contains("There is nothing that Ann can put here.", h.Heard());
            // Entries are chosen by ID here. In the hand's menu -2 removes the sword; in the
            // head's menu -1 is then chosen, and the next check expects both parts bare.
            h.Choose(-2);
            Assert.Contains("You've removed a Sword.", h.Heard());
            h.ChooseElement(e => e == head);
            h.Choose(-1);
            Assert.False(hand.Wielding || head.Wearing || sword.InUse || cap.InUse);
            Assert.Contains(sword, hero.Inv.Items);
        }

        [Fact]
        public void DrinkingAHealingPotionRestoresHealth()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            h.Player.IdentifiedGroups.Clear(); // the harness keeps one Player from game to game
            // Every part is halved and the total recomputed from them, so there is room for
            // healing.
            foreach (Part p in hero.Body) p.HP = p.MaxHP / 2;
            hero.HP = hero.Body.Sum(p => p.HP);
            float before = hero.HP;
            Item potions = new ItemHealingPotion { InStack = 2 };
            hero.Inv.Items.Add(potions);

            h.Call("InventoryMenu");
            h.ChooseElement(e => e == potions);
            Assert.Equal(MenuType.ItemUse, G.ActiveMenu.Type);
            Assert.Contains("Choose a target.", h.Heard());
            h.ChooseElement(e => e == hero);
            Assert.True(hero.HP > before);
            string heard = h.Heard();
            Assert.Contains("looks healthier.", heard);
            // The potion's kind is only unknown because IdentifiedGroups was cleared; using it
            // names it.
            Assert.Contains("It appears this item is a Healing Potion.", heard);
            // One use takes one potion from the stack of two.
            Assert.Equal(1, potions.InStack);
            Assert.Equal(MenuType.Inventory, G.ActiveMenu.Type);

            // The last one is used up and leaves the pack.
            h.ChooseElement(e => e == potions);
            h.ChooseElement(e => e == hero);
            Assert.DoesNotContain(potions, hero.Inv.Items);
        }

        [Fact]
        public void ALoneHeroKilledByHisOwnScrollOutsideBattleEndsTheAdventure()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // HP sits half a point above MaxHP × Threshold, so the rock fall's damage takes the
            // lone hero past that mark.
            hero.HP = hero.MaxHP * hero.Threshold + 0.5f;
            var scroll = new ItemScroll { Level = 1 };
            scroll.Spell = new MagicRockFall();
            hero.Inv.Items.Add(scroll);

            h.Call("InventoryMenu");
            h.ChooseElement(e => e == scroll);
            h.ChooseElement(e => e == hero);
            Assert.True(hero.Dead);
            Assert.Contains("Your adventure has ended.", h.Heard());
            Assert.Equal(MenuType.ViewScore, G.ActiveMenu.Type);
            // The game also stops running, and the score view replaces the menus.
            Assert.False(h.Get<bool>("gameActive"));
        }

        [Fact]
        public void ExaminingAnItemSpeaksItsDescription()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            Item sword = ItemMaker.Sword();
            Ground.Items.Clear();
            Ground.Items.Add(sword);
            h.Call("PickUpMenu");
            h.Heard();
            // The ground holds only the sword, so the pick-up menu's current entry is the sword.
            h.Call("DescribeSelection", G.ActiveMenu);
            Assert.Contains(sword.Describe(), h.Heard());
        }

        [Fact]
        public void OpeningAChestSpillsItsGoldAndGoods()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            Item chest = ItemMaker.Chest(1f, 1f);
            Item sword = ItemMaker.Sword();
            chest.Contains.Add(sword);
            chest.GoldContained = 25;
            // Any lock difficulty above zero needs a party member who can pick locks, and a lone
            // fighter has none.
            chest.LockDifficulty = 3;
            Ground.Items.Clear();
            Ground.Items.Add(chest);
            long gold = h.Player.Gold;

            // A fighter can't pick locks.
            h.Call("PickUpMenu");
            h.ChooseElement(e => e == chest);
            Assert.Contains("There is no one in your party who can pick this lock.", h.Heard());
            // A refused lock leaves the contents inside the chest.
            Assert.Contains(sword, chest.Contains);

            // With no lock, choosing the chest opens it.
            chest.LockDifficulty = 0;
            h.ChooseElement(e => e == chest);
            string heard = h.Heard();
            Assert.Contains("You find 25 gold.", heard);
            Assert.Contains("Inside the " + chest.Name + " you find", heard);
            // The gold goes to the party's purse, and the goods fall onto the ground beside the
            // chest.
            Assert.Equal(gold + 25, h.Player.Gold);
            Assert.Empty(chest.Contains);
            Assert.Contains(sword, Ground.Items);
            Assert.Contains(chest, Ground.Items);
            // The pick-up menu stays open and now lists the spilled sword.
            h.ChooseElement(e => e == sword);
            Assert.Contains(sword, h.Player.Hero[0].Inv.Items);

            h.ChooseElement(e => e == chest);
            // Opening a chest a second time only reports it empty.
            Assert.Contains("The " + chest.Name + " is empty.", h.Heard());

            // The new game's secret rooms hold chests with potions, scrolls or ammunition too.
            var goods = G.Dungeon.SelectMany(d => d.Rooms.Where(r => r.Secret && !r.IsShop).SelectMany(r => Dungeon.GetTopLeftInventoryInRoom(d, r).Items))
                .Where(i => i.Contains != null).SelectMany(i => i.Contains).ToList();
            // Gathers the contents of every container lying in the top-left inventory of a secret,
            // non-shop room on any floor. At least one of those items must be stackable.
            Assert.Contains(goods, i => i.Stackable);
        }
    }
}
