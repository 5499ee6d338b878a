/*
 * Drives the shared game through its menus by entry ID and checks what it speaks and what it
 * stores: main menu entries, key items, high scores, preferences, saving and loading, character
 * pages, skill spending and a shop. Several tests stand in for a new start of the program by
 * building a fresh UnlockedList, HighScoreList or Preferences, or by calling LoadContent again, so
 * that what the game stored is read back. Every test runs on the one GameHarness game, so tests
 * that change global values such as G.Communicator or the preferences put them back in finally
 * blocks. Save files go under the folder that XNA_STORAGE_ROOT names, which the harness points at
 * a new temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Xna.Framework;
using Xunit;

namespace AudioGame1.Tests
{
    /// <summary>
    /// The main menu's choices that need no dialog, saving and loading, what lasts from one start
    /// of the program to the next, the character pages and trading in a shop.
    /// </summary>
    [Collection("Game")]
    public class MenuTests
    {
        readonly GameHarness h;
        public MenuTests(GameHarness harness) { h = harness; }

        /// <summary>The calendar's date (Calendar is internal to the game).</summary>
        static string Today()
        {
            // Today is read as a static property, hence the null target. The result is a GameDate,
            // and its day, month and year make a string that can be compared before and after a
            // load.
            var d = (GameDate)typeof(Game1).Assembly.GetType("AudioGame1.Calendar").GetProperty("Today").GetValue(null, null);
            return d.Day + " " + d.Month + " " + d.Year;
        }

        [Fact]
        public void MainMenuSpeaksTheNewsReportsAnUnreachableScoreServerAndOpensMyAccount()
        {
            h.Call("MainMenu");
            // Entry 8 of the main menu speaks the news, and the test expects the first stored news
            // item's text to be spoken.
            h.Choose(8);
            Assert.Contains(G.GameData.LastestNews.First().Text, h.Heard());

            // A local port nobody listens on stands for the score server being down.
            var port = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port. Stopping the listener at once leaves a port
            // that refuses connections, so the score request fails quickly.
            port.Start();
            string communicator = G.Communicator;
            G.Communicator = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/game_communicator.aspx";
            port.Stop();
            try
            {
                h.Choose(7);
                Assert.Contains("Unable to retrieve scores from the server. Please try again later.", h.Heard());
                Assert.Equal(MenuType.Main, G.ActiveMenu.Type);
            }
            finally { G.Communicator = communicator; }

            // Entry 9 opens the account menu with entries 0 and 1. Opening it keeps the harness's
            // player as the only one GetPlayer knows.
            h.Choose(9);
            Assert.Equal(MenuType.MyAccountMain, G.ActiveMenu.Type);
            Assert.Equal(new[] { 0, 1 }, G.ActiveMenu.MenuItems.Select(m => m.ID));
            Assert.Same(h.Player, Player.GetPlayer());
            Assert.Single(Player.players);
        }

        // The Nature Card is won by giving a ranger the healer's job; it is kept in its own file,
        // so a new start of the program still has it and offers the Druid job.
        [Fact]
        public void AKeyItemWonBySecondJobIsListedAndDescribedAndLastsBeyondARestart()
        {
            // The key-items entry (3) must then say nothing is unlocked and stay on the main menu.
            G.UnlockedList.Clear();
            h.Call("MainMenu");
            h.Choose(3);
            Assert.Contains("No key items unlocked.", h.Heard());
            Assert.Equal(MenuType.Main, G.ActiveMenu.Type);

            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Ranger);
            hero.CanChooseSecondJob = true;
            h.Call("CharacterStatusMenu");
            h.ChooseElement(e => e == hero);
            // Entry 7 of the character page chooses a second job. It is open only because
            // CanChooseSecondJob was set. A Ranger taking Healer wins the Nature Card.
            h.Choose(7);
            h.ChooseElement(e => (Jobs)e == Jobs.Healer);
            Assert.Contains("You've unlocked the Nature Card key item.", h.Heard());
            // A new UnlockedList reads what was stored, as the next start of the program would,
            // and it must already offer the Druid job.
            Assert.True(new UnlockedList().ContainsJob((int)Jobs.Druid));

            h.Call("MainMenu");
            h.Choose(3);
            Assert.Equal(MenuType.KeyItems, G.ActiveMenu.Type);
            Assert.Contains(G.ActiveMenu.MenuItems, m => m.ID == 4 && m.Name == "Nature Card");
            h.Choose(4);
            Assert.Contains(G.GameData.KeyItemUnlockables.First(k => k.Id == 4).Description, h.Heard());
            // ID -1 is the back entry, which returns to the main menu.
            h.Choose(-1);
            Assert.Equal(MenuType.Main, G.ActiveMenu.Type);
            Assert.Equal(Jobs.Druid, h.NewGame(MonsterTypes.Human, Jobs.Druid).Job[0].Type);
        }

        [Fact]
        public void AQuitAdventureIsScoredListedInHighScoresAndLastsBeyondARestart()
        {
            // Emptying the game's list makes entry 4 report that no adventures were scored.
            h.Get<HighScoreList>("highScoreList").Clear();
            h.Call("MainMenu");
            h.Choose(4);
            Assert.Contains("There have been no scored adventures yet.", h.Heard());

            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // The score is taken before quitting, so it can be compared with the stored entry at
            // the end.
            long score = h.Player.Score;
            h.Call("OptionsMenu");
            h.Choose(3);
            Assert.Contains("Your adventure has ended.", h.Heard());
            // After the end of the adventure is spoken, entry 1 returns to the main menu.
            h.Choose(1);
            Assert.Equal(MenuType.Main, G.ActiveMenu.Type);
            h.Choose(4);
            Assert.Equal(MenuType.BrowseHighScores, G.ActiveMenu.Type);
            Assert.Equal("1st: Ann Tester's party", G.ActiveMenu.MenuItems.Single().Name);
            h.Choose(0);
            Assert.Contains("Ann Tester was a Human Fighter", h.Heard());
            // A new HighScoreList reads the stored scores, and Last is the adventure just quit.
            var saved = new HighScoreList().Last();
            Assert.Equal("Ann Tester's party", saved.Leader);
            Assert.Equal(score, saved.Score);
        }

        [Fact]
        public void SavedPreferencesAreReadBackByANewStart()
        {
            Preferences prefs = G.Preferences;
            int rate = prefs.SynthRate;
            try
            {
                // Switching between 6 and 7 always gives a value that differs from the current
                // one. A successful read-back therefore shows that the save worked and that the
                // value was not left over.
                prefs.SynthRate = rate == 7 ? 6 : 7;
                prefs.Save();
                // A new Preferences stands for the next start: Loaded shows that the saved file
                // was found and read.
                var again = new Preferences();
                Assert.True(again.Loaded);
                Assert.Equal(prefs.SynthRate, again.SynthRate);
            }
            finally
            {
                // Saved again, so later tests and runs keep the earlier rate.
                prefs.SynthRate = rate;
                prefs.Save();
            }
        }

        [Fact]
        public void SavingAndLoadingBringBackThePartyFloorPositionAndDate()
        {
            G.InTown = false;
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            string saves = Path.Combine(Environment.GetEnvironmentVariable("XNA_STORAGE_ROOT"), "EntombedSaves");
            // With both the manual save and the autosave gone, loading must report that there is
            // nothing to load.
            File.Delete(Path.Combine(saves, "EntombedSave.sav"));
            File.Delete(Path.Combine(saves, "AutoSave.sav"));
            h.Call("OptionsMenu");
            h.Choose(1);
            Assert.Contains("There is no saved game to load.", h.Heard());

            // Going down leaves the town floor for floor 1, which is checked after the load. Gold
            // 123 is a marker value.
            h.Call("GoDown");
            h.Player.Gold = 123;
            Point position = h.Player.Position;
            string date = Today();
            h.Call("OptionsMenu");
            h.Choose(0);
            Assert.Contains("Game saved.", h.Heard());
            // A successful save closes the options menu.
            Assert.False(G.ActiveMenu.Active);
            Assert.True(File.Exists(Path.Combine(saves, "EntombedSave.sav")));
            // The world is saved to its own file next to the party's save.
            Assert.True(File.Exists(Path.Combine(saves, "EntombedWorld.dat")));

            // After the save, the gold, the floor and the time are all changed, and the load must
            // bring back the saved values: 123 gold, floor 1, the saved position and date.
            h.Player.Gold = 5;
            h.Call("GoUp");
            // The autosave made on the way up is newer, and loading would ask which to load.
            File.Delete(Path.Combine(saves, "AutoSave.sav"));
            h.Call("AdvanceTime", G.DayChangeThreshold / 100);
            h.Call("OptionsMenu");
            h.Choose(1);
            Assert.Contains("Game loaded.", h.Heard());
            Player p = h.Player;
            Assert.Same(p, Player.GetPlayer());
            Assert.Equal("Ann Tester", p.Hero[0].Name);
            Assert.Equal(Jobs.Fighter, p.Hero[0].Job[0].Type);
            Assert.Equal(123, p.Gold);
            Assert.Equal(1, p.Floor);
            Assert.Equal(position, p.Position);
            Assert.Equal(date, Today());
        }

        // Reaching another floor autosaves; a hard-mode game may load its autosave once.
        [Fact]
        public void ReachingAnotherFloorAutosavesAndAHardModeAutosaveLoadsOnce()
        {
            G.InTown = false;
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            string saves = Path.Combine(Environment.GetEnvironmentVariable("XNA_STORAGE_ROOT"), "EntombedSaves");
            File.Delete(Path.Combine(saves, "EntombedSave.sav"));
            G.GameData.EntombedStatus.Single(s => s.Id == 1).Value = false;
            G.GameData.SubmitChanges();
            // Gold 77 is the marker that the autosave must bring back. The autosave is the only
            // save left, because EntombedSave.sav was deleted.
            h.Player.HardMode = true;
            h.Player.Gold = 77;
            h.Call("GoDown");
            // The autosave writes its own world file, separate from the manual save's
            // EntombedWorld.dat.
            Assert.True(File.Exists(Path.Combine(saves, "AutoSave.sav")));
            Assert.True(File.Exists(Path.Combine(saves, "EntombedAutoWorld.dat")));
            Point position = h.Player.Position;
            // Changed after the autosave, so the 77 checked after loading can only come from the
            // file.
            h.Player.Gold = 5;

            h.Call("OptionsMenu");
            h.Choose(1);
            Assert.Contains("Game loaded.", h.Heard());
            Assert.True(h.Player.HardMode);
            Assert.Equal(77, h.Player.Gold);
            Assert.Equal(1, h.Player.Floor);
            Assert.Equal(position, h.Player.Position);
            // A second load in hard mode finds no save, which shows the autosave loads only once.
            h.Call("OptionsMenu");
            h.Choose(1);
            Assert.Contains("There is no saved game to load.", h.Heard());
        }

        [Fact]
        public void CharacterPagesSpeakHealthStatsExperienceAndJobs()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            h.Call("CharacterStatusMenu");
            Assert.Equal(MenuType.CharacterDetails, G.ActiveMenu.Type);
            h.ChooseElement(e => e == hero);
            Assert.Equal(MenuType.CharacterDetailsMain, G.ActiveMenu.Type);
            h.Heard();

            // Entries 0 to 3 of the character page speak health, stats and experience, then open
            // the job list. HP is rounded as spoken, and strength to two places.
            h.Choose(0);
            Assert.Contains("Ann Tester: " + Math.Round(hero.HP) + " of " + Math.Round(hero.MaxHP) + " hit points", h.Heard());
            h.Choose(1);
            Assert.Contains("Strength " + Math.Round(hero.CurrentStrength, 2) + ",", h.Heard());
            h.Choose(2);
            Assert.Contains("Ann Tester is level 1 with 0 experience.", h.Heard());
            h.Choose(3);
            Assert.Equal(MenuType.CharacterJobList, G.ActiveMenu.Type);
            Assert.Equal("Fighter", G.ActiveMenu.MenuItems.Single().Name);
        }

        /// <summary>A new hero with these skill points, on the character page's "Spend skill points".</summary>
        Actor OpenSkillSpending(int points)
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            hero.SkillPoints = points;
            h.Call("CharacterStatusMenu");
            h.ChooseElement(e => e == hero);
            // Entry 6 is "Spend skill points". It is listed only while the hero has points to
            // spend.
            h.Choose(6);
            return hero;
        }

        [Fact]
        public void OneSkillPointIsSpokenInTheSingular()
        {
            Actor hero = OpenSkillSpending(1);
            Assert.Contains("Ann Tester has 1 skill point to spend.", h.Heard());
            // The character's Experience page, in the singular and the plural.
            G.ActiveMenu = G.ActiveMenu.PreviousMenu;
            h.Choose(2);
            Assert.Contains("1 skill point to spend.", h.Heard());
            hero.SkillPoints = 2;
            h.Choose(2);
            Assert.Contains("2 skill points to spend.", h.Heard());
        }

        // The Sounds volume saved from the preferences is the audio engine's GlobalVolume again
        // once the game has loaded its content at the next start.
        [Fact]
        public void ASavedSoundsVolumeIsPutBackAtTheNextStart()
        {
            Preferences prefs = G.Preferences;
            int sounds = prefs.Sounds;
            try
            {
                prefs.Sounds = sounds == 40 ? 30 : 40;
                prefs.Save();
                // Setting 100 first means the check can pass only if LoadContent applies the saved
                // Sounds value again.
                G.audioEngine.SetGlobalVariable("GlobalVolume", 100f);
                // Calling LoadContent again stands for loading content at the next start.
                h.Call("LoadContent");
                Assert.Equal(prefs.Sounds, G.audioEngine.GetGlobalVariable("GlobalVolume"));
            }
            finally
            {
                prefs.Sounds = sounds;
                prefs.Save();
            }
        }

        // Right spends a point on the chosen skill and Left takes back only what was spent since
        // the page opened; leaving with none left drops "Spend skill points" from the character's
        // page.
        [Fact]
        public void SkillPointsAreSpentAndTakenBackDownToTheStartingLevel()
        {
            Actor hero = OpenSkillSpending(2);
            Assert.Contains("Ann Tester has 2 skill points to spend.", h.Heard());
            Menu menu = G.ActiveMenu;
            var skill = (Skill)menu.MenuItems[0].Element;
            int start = skill.Level;
            // Preconditions: cost 1 lets two points buy exactly two levels, start above 0 shows
            // the lower limit is the starting level and not zero, and start + 2 within MaxLevel
            // means the third raise fails for lack of points and not because the maximum is
            // reached.
            Assert.True(skill.Cost == 1 && start > 0 && start + 2 <= skill.MaxLevel);

            // Traced with 2 points: lowering at the start is refused. Raising gives start+1 with 1
            // point left, then start+2 with 0 left, and a third raise is refused. Lowering then
            // gives back one point (start+1, 1 left), and raising again ends at start+2 with 0
            // points.
            h.Call("ChangeSkill", menu, skill, false);
            Assert.Contains("This skill can't go lower.", h.Heard());
            h.Call("ChangeSkill", menu, skill, true);
            Assert.Contains(". 1 point left.", h.Heard());
            h.Call("ChangeSkill", menu, skill, true);
            h.Call("ChangeSkill", menu, skill, true);
            Assert.Contains("Not enough skill points.", h.Heard());
            Assert.Equal(start + 2, skill.Level);
            Assert.Equal(0, hero.SkillPoints);
            h.Call("ChangeSkill", menu, skill, false);
            Assert.Equal(start + 1, skill.Level);
            Assert.Equal(1, hero.SkillPoints);
            h.Call("ChangeSkill", menu, skill, true);
            // The entry's name is rebuilt to show the new level.
            Assert.Equal(skill.Name + ", level " + (start + 2), menu.MenuItems[0].Name);

            h.Choose(-1);
            Assert.Equal(MenuType.CharacterDetailsMain, G.ActiveMenu.Type);
            // With 0 points left, the character page no longer lists entry 6, and the level stays
            // stored in the job's skill.
            Assert.DoesNotContain(G.ActiveMenu.MenuItems, m => m.ID == 6);
            Assert.Equal(start + 2, hero.Job[0].Skills[skill.Type].Level);
        }

        // The shop menu's entries: 0 buy, 1 sell, 2 leave, 3 identify. Prices are worth times
        // markup (buying), worth times markdown (selling) and markup times G.Identify_Cost.
        [Fact]
        public void TradingBuysSellsAndIdentifiesForGold()
        {
            G.InTown = false;
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // With only this hero left, bought items go to this hero's inventory and sold items
            // come from it.
            h.Player.Hero.RemoveAll(a => a != hero);
            var lamp = new Item { Name = "lamp", BaseWorth = 10 };
            var rope = new Item { Name = "rope", BaseWorth = 100 };
            var shop = new Shop { Name = "Test Shop", Markup = 1.4f, MarkDown = .5f, GoldGivenThreshold = 50 };
            shop.Items.AddRange(new[] { lamp, rope });
            G.CurrentShop = shop;
            var shopMenu = new Menu { Type = MenuType.ShopMain, Active = true };
            // Each entry's ID is its position, matching the numbering of the shop menu given
            // above.
            foreach (var e in new[] { "Buy", "Sell", "Leave", "Identify" }) shopMenu.AddSelection(new MenuItem(e, shopMenu.MenuItems.Count));
            G.ActiveMenu = shopMenu;
            h.Player.Gold = 50;
            h.Heard();

            h.Choose(0);
            h.ChooseElement(e => e == rope);
            // Rope costs 100 × 1.4 = 140, so 50 gold is not enough and nothing is bought.
            Assert.Contains("You're currently holding 50 gold and need 140 for this item.", h.Heard());
            h.ChooseElement(e => e == lamp);
            // Lamp costs 10 × 1.4 = 14, and 50 − 14 leaves 36.
            Assert.Equal(36, h.Player.Gold);
            Assert.Contains(lamp, hero.Inv.Items);
            Assert.Equal(new[] { rope }, shop.Items);
            h.Player.Gold = 140;
            h.ChooseElement(e => e == rope);
            // With 140 gold the rope's 140 leaves 0. The shop is then empty, so it says it has
            // sold out and closes the menu.
            Assert.Equal(0, h.Player.Gold);
            Assert.Contains("Test Shop has sold out of everything.", h.Heard());
            Assert.False(G.ActiveMenu.Active);

            G.ActiveMenu = shopMenu;
            h.Choose(1);
            h.ChooseElement(e => e == rope);
            // Selling the rope pays 100 × 0.5 = 50, which raises the gold from 0 to 50.
            Assert.Contains("You sold the rope for 50 gold.", h.Heard());
            Assert.Equal(50, h.Player.Gold);
            Assert.DoesNotContain(rope, hero.Inv.Items);
            h.ChooseElement(e => e == lamp);
            // After paying out 50, the shop's GoldGivenThreshold, the shop refuses the lamp. The
            // lamp and the gold stay as they were.
            Assert.Contains("isn't interested in buying anything else.", h.Heard());
            Assert.Equal(50, h.Player.Gold);
            Assert.Contains(lamp, hero.Inv.Items);

            G.ActiveMenu = shopMenu;
            h.Choose(3);
            Assert.Contains("You have nothing that needs to be identified.", h.Heard());
            var ring = new Item { Name = "ring", IdentifiedName = "ring of fire" };
            hero.Inv.Items.Add(ring);
            h.Choose(3);
            // The fee is 1.4 × G.Identify_Cost, and the test expects 28 gold.
            Assert.Contains("charges 28 gold per identification.", h.Heard());
            h.ChooseElement(e => e == ring);
            Assert.True(ring.Identified);
            // 50 − 28 leaves 22. The shop menu stays active after identifying.
            Assert.Equal(22, h.Player.Gold);
            Assert.Contains("ring of fire", h.Heard());
            Assert.Same(shopMenu, G.ActiveMenu);
            h.Choose(2);
            Assert.Contains("You leave Test Shop.", h.Heard());
            Assert.False(shopMenu.Active);
        }
    }
}
