/*
 * Tests that play battles through the shared game harness, along with one healing spell cast
 * outside battle. Each test starts a game, opens an encounter or walks into one, then moves the
 * game forward by choosing battle commands by index and menu elements by predicate, ticking until
 * the hero's menu is back. Each step is checked against the text heard, the active menu's type and
 * the actors' state. Tests that may leave a battle open end it with LeaveBattle, so the next test
 * starts clean.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace AudioGame1.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, not in parallel, which these tests need
    /// because they all drive the same game state.
    /// </summary>
    [Collection("Game")]
    public class BattleTests
    {
        readonly GameHarness h;
        /// <summary>
        /// xUnit hands in the harness; every test reaches the game through h.
        /// </summary>
        public BattleTests(GameHarness harness) { h = harness; }

        /// <summary>Ticks until the hero's battle menu is up or the battle is over.</summary>
        void NextHeroTurn()
        {
            // The loop stops after 200 ticks even if neither condition is met, so a battle that
            // stalls makes the caller's next assertion fail rather than hang.
            for (int i = 0; i < 200 && h.Encounter.Active && !h.HeroMenu(); i++) h.Tick();
        }

        Actor StartBattle(Actor foe)
        {
            // StartEncounter is called by name with no encounter type, a null second argument and
            // a single foe.
            h.Call("StartEncounter", EncounterTypes.None, null, new List<Actor> { foe });
            NextHeroTurn();
            Assert.True(h.HeroMenu());
            return foe;
        }

        /// <summary>Ends a battle a test leaves open, so the next test starts clean.</summary>
        void LeaveBattle()
        {
            // The battle is switched off directly, and one tick lets the game act on that before
            // the next test starts.
            h.Encounter.Active = false;
            h.Tick();
        }

        /// <summary>
        /// A new rat is built from its template each time, so damage done in one test does not
        /// carry into another.
        /// </summary>
        static Actor Rat() { return new Actor(MonsterTemplate.Template(MonsterTypes.GiantRat), false); }

        [Fact]
        public void FightingAFoeToDeathAwardsExperienceAndExploringResumes()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            h.Heard();
            Actor rat = StartBattle(Rat());
            Assert.Contains("You are attacked by", h.Heard());
            Assert.Equal(hero.Name, G.ActiveMenu.Name);
            // Each turn, command 0 must open the BattleEnemy target menu and the rat is picked.
            // The loop is bounded at 100 turns, so a battle that never ends fails the assertions
            // below.
            for (int turn = 0; turn < 100 && h.Encounter.Active; turn++)
            {
                h.Choose(0);
                Assert.Equal(MenuType.BattleEnemy, G.ActiveMenu.Type);
                h.ChooseElement(e => e == rat);
                NextHeroTurn();
            }
            // One more tick lets the game finish ending the battle and speak the results before
            // they are read.
            h.Tick();
            string said = h.Heard();
            Assert.True(rat.Dead);
            Assert.Contains("has been defeated.", said);
            Assert.Contains("experience awarded!", said);
            Assert.True(hero.Experience > 0);
            // The dungeon song being heard again shows that exploring has resumed after the
            // battle.
            Assert.Contains("[song] UpperDungeon", said);
            Assert.False(G.ActiveMenu.Active);
            Assert.True(h.Get<bool>("gameActive"));
        }

        [Fact]
        public void EachBattleCommandOpensItsMenuOrActsAndSpeaks()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Wanderer);
            // A sword is carried and another is placed on the ground where the player stands,
            // giving the item commands below something to list.
            Inventory.PlayerItemAdd(h.Player, ItemMaker.Sword());
            G.Dungeon[0].Ground[h.Player.Position.X, h.Player.Position.Y].Items.Add(ItemMaker.Sword());
            Actor rat = StartBattle(Rat());
            Menu battle = G.ActiveMenu;

            // The commands that open a menu; Escape (ReturnToPreviousMenu) goes back to the battle menu.
            var menus = new Dictionary<int, MenuType> { { 2, MenuType.Examine }, { 3, MenuType.Throw }, { 4, MenuType.BattlePickUp }, { 6, MenuType.BattleEquip }, { 8, MenuType.BattleMagic }, { 9, MenuType.Tech }, { 10, MenuType.Inventory }, { 12, MenuType.CharacterStatus } };
            // Each command in the table must open its menu. Assert.Same then checks that going
            // back restores the very same battle menu object, not a new one.
            foreach (var m in menus)
            {
                h.Choose(m.Key);
                Assert.Equal(m.Value, G.ActiveMenu.Type);
                h.Call("ReturnToPreviousMenu");
                Assert.Same(battle, G.ActiveMenu);
            }
            // What has been heard so far is taken and dropped, so the next check sees only the
            // Examine output.
            h.Heard();
            h.Choose(2);
            h.ChooseElement(e => e == rat);
            string description = h.Heard();
            // The rat has not been struck yet, so its description must say it is unhurt.
            Assert.True(description.Contains(rat.Name) && description.Contains("is unhurt."), description);
            Assert.Same(battle, G.ActiveMenu);
            // Command 11 speaks the turn order, naming both the hero and the rat, and leaves the
            // battle menu up.
            h.Choose(11);
            string timeLine = h.Heard();
            Assert.True(timeLine.Contains(hero.Name) && timeLine.Contains(rat.CombatName), timeLine);
            Assert.Same(battle, G.ActiveMenu);

            // Command 1 braces the hero; afterwards the menu's Wait flag must be set.
            h.Choose(1);
            Assert.Contains("braces for attack!", h.Heard());
            Assert.True(G.ActiveMenu.Wait);
            // The hero is seated first so that, on the next turn, command 7 has something to do:
            // it stands the hero up.
            hero.BodyPosition = BodyPositions.Sitting;
            NextHeroTurn();
            h.Choose(7);
            Assert.Contains("gets back up.", h.Heard());
            Assert.Equal(BodyPositions.Standing, hero.BodyPosition);

            NextHeroTurn();
            // A party twice as fast as its foes always gets away.
            hero.Speed = rat.Speed * 2 + 1;
            h.Choose(5);
            Assert.Contains("manages to escape!", h.Heard());
            // One tick after the escape lets the encounter close and the dungeon song return.
            h.Tick();
            Assert.False(h.Encounter.Active);
            Assert.False(G.ActiveMenu.Active);
            Assert.Contains("[song] UpperDungeon", h.Heard());
        }

        [Fact]
        public void AMageCastsASpellAtAFoeInBattle()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Mage);
            Actor rat = StartBattle(Rat());
            h.Heard();
            h.Choose(8);
            Assert.Equal(MenuType.BattleMagic, G.ActiveMenu.Type);
            // With MP at zero the cast must fail with a spoken message and fall back to the magic
            // menu, not to the battle menu.
            hero.MP = 0;
            h.ChooseElement(e => e is MagicLightning);
            Assert.Equal(MenuType.BattleCast, G.ActiveMenu.Type);
            h.ChooseElement(e => e == rat);
            Assert.Contains("lacks the magic power", h.Heard());
            Assert.Equal(MenuType.BattleMagic, G.ActiveMenu.Type);

            // With MP restored, the same spell and target are chosen again. The bolt may kill the
            // rat or only end the hero's turn, and the check accepts either.
            hero.MP = hero.MaxMP;
            h.ChooseElement(e => e is MagicLightning);
            h.ChooseElement(e => e == rat);
            string said = h.Heard();
            Assert.Contains("[cue] MagicLightning", said);
            Assert.Contains("damage!", said);
            Assert.True(hero.MP < hero.MaxMP);
            Assert.True(rat.Dead || G.ActiveMenu.Wait);
            LeaveBattle();
        }

        [Fact]
        public void ABlowOnAPartAlreadyBelowZeroDoesNotHealTheFoe()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Mage);
            Actor rat = StartBattle(Rat());
            // Every part is already beaten below zero, so the bolt strikes such a part.
            foreach (Part p in rat.Body) p.HP = -1;
            // The rat's total HP is taken before the strike; the bolt must not raise it.
            float before = rat.HP;
            h.Choose(8);
            h.ChooseElement(e => e is MagicLightning);
            h.ChooseElement(e => e == rat);
            Assert.True(rat.HP <= before, "struck, the rat went from " + before + " to " + rat.HP + " HP");
            LeaveBattle();
        }

        [Fact]
        public void AHealerHealsAHurtHeroOutsideBattle()
        {
            // A Fighter knows no spells, so the magic menu only speaks a refusal.
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            h.Heard();
            h.Call("MagicMenu");
            Assert.Contains("No one in your party knows any spells", h.Heard());

            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Healer);
            // Every part and the total are halved, leaving the heal room to raise HP.
            foreach (Part p in hero.Body) p.HP = p.MaxHP / 2;
            hero.HP = hero.MaxHP / 2;
            float hp = hero.HP;
            // A thrown knife lodged in the hero.
            Item knife = ItemMaker.Weapon(new WeaponAttributes { Type = WeaponTypes.Knife, Quality = 1f, Creator = MonsterTypes.Human });
            // The knife in the first part's struck list is what the heal speaks of pulling out.
            hero.Body[0].StruckBY.Add(knife);
            h.Heard();
            h.Call("MagicMenu");
            Assert.Equal(MenuType.CharactersWithMagic, G.ActiveMenu.Type);
            h.ChooseElement(e => e == hero);
            Assert.Equal(MenuType.ChooseMagicSchool, G.ActiveMenu.Type);
            h.ChooseElement(e => (MagicSchoolType)e == MagicSchoolType.Rejuvination);
            Assert.Equal(MenuType.MagicOutsideCombat, G.ActiveMenu.Type);
            h.ChooseElement(e => e is MagicHeal);
            Assert.Equal(MenuType.ChooseMagicTarget, G.ActiveMenu.Type);
            h.ChooseElement(e => e == hero);
            Assert.True(hero.HP > hp);
            Assert.True(hero.MP < hero.MaxMP);
            string heard = h.Heard();
            Assert.Contains("feels", heard);
            Assert.Contains("rips projectiles out of", heard);
            Assert.False(G.ActiveMenu.Active);

            // Healed again, the knife already pulled out is not dropped a second time.
            hero.MP = hero.MaxMP;
            // The same menu path as above, from the character to the target, is walked a second
            // time.
            h.Call("MagicMenu");
            h.ChooseElement(e => e == hero);
            h.ChooseElement(e => (MagicSchoolType)e == MagicSchoolType.Rejuvination);
            h.ChooseElement(e => e is MagicHeal);
            h.ChooseElement(e => e == hero);
            Assert.True(hero.MP < hero.MaxMP);
            // The pulled knife must lie exactly once among the items at the player's location, not
            // once for each heal.
            Assert.Single(Player.GetPlayerLocationInventory().Items, i => i == knife);
        }

        [Fact]
        public void BeatingTheDragonInItsLairUnlocksTheCrystalCard()
        {
            // The unlocked list is cleared so the Crystal Card is not already recorded as unlocked
            // by an earlier test.
            G.UnlockedList.Clear();
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Mage);
            // This picks the first floor with a major encounter; First throws if no floor has one.
            int floor = Enumerable.Range(0, G.Max_Dungeon_Depth).First(f => DungeonPopulation.MajorEncounters[f].Count > 0);
            MajorEncounter lair = DungeonPopulation.MajorEncounters[floor][0];
            Actor dragon = lair.BroadcastActor;

            // A dragon one blow from death, slower than the mage.
            dragon.HP = dragon.MaxHP * dragon.Threshold + 0.5f;
            hero.Speed = dragon.Speed * 2 + 1;

            // One step onto the lair from a cell beside it.
            h.Player.Floor = floor;
            Dungeon d = G.Dungeon[floor];
            // For each direction this gives the cell from which one step lands on the lair. With
            // the lair at (5,5), North starts from (5,6) and East from (4,5).
            var steps = new[] { Direction.North, Direction.South, Direction.East, Direction.West }
                .Select(dir => new { dir, from = dir == Direction.North ? new Point(lair.Lair.X, lair.Lair.Y + 1) : dir == Direction.South ? new Point(lair.Lair.X, lair.Lair.Y - 1) : dir == Direction.East ? new Point(lair.Lair.X - 1, lair.Lair.Y) : new Point(lair.Lair.X + 1, lair.Lair.Y) });
            // The first such cell that is walkable and has a path in its direction is used.
            var step = steps.First(s => d.Walkmap.IsWalkable(s.from.X, s.from.Y) && d.PathTo(s.from, s.dir));
            h.Player.Position = step.from;
            h.Heard();
            h.Call("Walk", step.dir);
            Assert.Contains("You are attacked by a Dragon!", h.Heard());
            Assert.True(h.Encounter.Active);
            // MP is refilled every turn so lightning can always be cast. The loop breaks as soon
            // as no hero menu comes up, which means the battle is over.
            for (int turn = 0; turn < 20 && h.Encounter.Active; turn++)
            {
                NextHeroTurn();
                if (!h.HeroMenu()) break;
                hero.MP = hero.MaxMP;
                h.Choose(8);
                h.ChooseElement(e => e is MagicLightning);
                h.ChooseElement(e => e == dragon);
            }
            h.Tick();
            string said = h.Heard();
            Assert.True(dragon.Dead, said);
            Assert.Contains("You've defeated the dreaded dragon!", said);
            Assert.Contains("You've unlocked the Crystal Card key item.", said);
            // After the win the lair must be neither active nor broadcasting.
            Assert.False(lair.Active || lair.Broadcast);

            // Its call is heard no more, and the Crystal Card is listed among the key items.
            h.Set("broadcastTimer", 0.0);
            h.Tick();
            Assert.DoesNotContain("[cue] DragonEncounter", h.Heard());
            // Main menu option 3 lists the key items; the Crystal Card must be there with ID 2.
            h.Call("MainMenu");
            h.Choose(3);
            Assert.Contains(G.ActiveMenu.MenuItems, m => m.ID == 2 && m.Name == "Crystal Card");
        }

        [Fact]
        public void LosingABattleEndsTheAdventureWithAScore()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // The score count is taken first, so the test can check that exactly one entry is
            // added.
            int scores = h.Get<HighScoreList>("highScoreList").Count;
            Actor ogre = new Actor(MonsterTemplate.Template(MonsterTypes.Ogre), false);
            h.Call("StartEncounter", EncounterTypes.None, null, new List<Actor> { ogre });
            // The hero is left just above its death threshold, so one strike from the ogre is
            // enough.
            hero.HP = hero.MaxHP * hero.Threshold + 0.5f;
            // With no magic power or ability points the ogre only strikes: a berzerk rage it
            // cast would let the hero fight, and win, on its own.
            ogre.MP = 0;
            ogre.AbilityPoints = 0;
            h.Heard();
            // The hero only ever braces (command 1) and never attacks, so the ogre wins. The loop
            // is bounded at 100 turns.
            for (int turn = 0; turn < 100 && h.Encounter.Active; turn++)
            {
                NextHeroTurn();
                if (h.HeroMenu()) h.Choose(1);
            }
            // One tick after the loop lets the defeat be spoken and the score screen open.
            h.Tick();
            string said = h.Heard();
            Assert.True(hero.Dead);
            Assert.Contains("You have been defeated!", said);
            Assert.Contains("Your adventure has ended. Your score is", said);
            var list = h.Get<HighScoreList>("highScoreList");
            Assert.Equal(scores + 1, list.Count);
            // The new score is the last in the list, with its leader named after the hero's party.
            Assert.Equal(hero.Name + "'s party", list.Last().Leader);
            Assert.Equal(MenuType.ViewScore, G.ActiveMenu.Type);
            Assert.True(G.ActiveMenu.Active);
            Assert.False(h.Get<bool>("gameActive"));
        }
    }
}
