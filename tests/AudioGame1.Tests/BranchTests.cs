using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;
using static AudioGame1.Tests.Dialogs;

namespace AudioGame1.Tests
{
    /// <summary>
    /// The dungeon's branches, chosen on a branch point's down stair, a branch boss's gear, and the
    /// final battle.
    /// </summary>
    [Collection("Game")]
    public class BranchTests
    {
        readonly GameHarness h;
        public BranchTests(GameHarness harness) { h = harness; }

        [Fact]
        public void ABranchPointsDownStairOffersItsBranchesAndLeadsIntoTheChosenOne()
        {
            G.InTown = false;
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            // The point that offers the branch whose boss is the party's mirror image.
            DungeonBranch point = h.Get<List<DungeonBranch>>("dungeonBranches").First(p => p.Branches.Any(b => b.BossBattle.Special == SpecialEncounters.MirrorEncounter));
            h.Player.Floor = point.Level;
            h.Player.Position = GameHarness.Corner(G.Dungeon[point.Level].Rooms.First(r => r.Downstair));
            h.Heard();
            h.Call("TakeStairs", true);
            Assert.Equal(MenuType.ChooseBranch, G.ActiveMenu.Type);
            Assert.Equal(point.Level, h.Player.Floor);
            h.Tick();
            Assert.Contains("Choose a branch. " + point.Branches[0].Name, h.Heard());

            DungeonBranchDescription chosen = point.Branches.First(b => b.BossBattle.Special == SpecialEncounters.MirrorEncounter);
            h.ChooseElement(e => e == chosen);
            Assert.Equal(point.Level + 1, h.Player.Floor);
            Assert.Same(point, h.Player.CurrentDungeonBranch);
            Assert.Same(chosen, point.ChosenBranch);
            Assert.Equal(chosen.DungeonSize.Lower, G.Dungeon[point.Level + 1].MaxSizeX);
            Assert.Contains("[song] " + chosen.ThemeAsset, h.Heard());

            // Saved in the branch, the party comes back into it after going up and out of it.
            h.Call("OptionsMenu");
            h.Choose(0);
            h.Call("GoUp");
            Assert.Null(h.Player.CurrentDungeonBranch);
            // The autosave made on the way up is newer, and loading would ask which to load.
            File.Delete(Path.Combine(Environment.GetEnvironmentVariable("XNA_STORAGE_ROOT"), "EntombedSaves", "AutoSave.sav"));
            h.Call("OptionsMenu");
            h.Choose(1);
            Assert.Contains("Game loaded.", h.Heard());
            Assert.Equal(point.Level + 1, h.Player.Floor);
            Assert.Same(h.Get<List<DungeonBranch>>("dungeonBranches").Single(p => p.Id == point.Id), h.Player.CurrentDungeonBranch);
            Assert.Equal(chosen.Name, h.Player.CurrentDungeonBranch.ChosenBranch.Name);

            // The boss guards the bottom floor's down stair: here the party's mirror image, which
            // fights the party.
            Room lair = G.Dungeon[point.BottomLevel].Rooms.First(r => r.Downstair);
            h.Player.Floor = point.BottomLevel;
            h.Player.Position = GameHarness.Corner(lair);
            h.Heard();
            Assert.True((bool)h.Call("CheckRoomEncounter", G.Dungeon[point.BottomLevel]));
            Assert.Contains(chosen.BossBattle.EncounterText, h.Heard());
            Actor image = Assert.Single(h.Encounter.Foes);
            Assert.Equal(hero.Name + "'s reflection", image.Name);
            Assert.Same(h.Encounter.Heroes, h.Encounter.GetMyEnemyList(image));
            h.Encounter.Active = false;
            h.Tick();
        }

        // The Ossuary's captain has his tunic made as chain, so it is drawn in metal.
        [Fact]
        public void TheOssuarysCaptainsTunicIsMetalChain()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            for (int i = 0; i < 5; i++)
            {
                Item tunic = ItemMaker.Armor(new ArmorAttributes() { Type = ArmorTypes.Tunic, Quality = 1.5F, Creator = MonsterTypes.Human, MakeChain = true });
                Assert.Equal(MaterialMakeUp.Metal, tunic.Body[0].M.MakeUp);
                Assert.Equal(SkillTypes.Chain, tunic.UseSkill);
            }
        }

        [Fact]
        public void WinningTheFinalBattleAtTheGatesRunsTheEnding()
        {
            // The full version's dungeon reaches G.FinalLevel. As in a session that logs in after a
            // game has ended, the party and the floors' item cache are made before the full version
            // is enabled.
            h.QuitAndBeScored();
            int depth = G.Max_Dungeon_Depth;
            try
            {
                Submit(() => h.Choose(6), Answer<formLogInOrCreate>(f =>
                {
                    // What a found payment enables, behind the registration check, which refuses here.
                    var login = new formLogIn();
                    typeof(formLogIn).GetField("user_id", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(login, 7);
                    typeof(formLogIn).GetMethod("EnableFullVersion", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(login, null);
                    f.Close();
                }));
                Assert.Contains("Full version enabled.", h.Heard());
                Assert.Equal(G.Full_Final + 1, G.Max_Dungeon_Depth);
                Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter, false);
                // The full version's two last floors have random battles, drawn as CheckRandomEncounter draws them.
                var dp = h.Get<DungeonPopulation>("dp");
                foreach (int floor in new[] { G.Full_Final - 1, G.Full_Final })
                {
                    h.Player.Floor = floor;
                    var draws = Enumerable.Range(0, 20).Select(i => dp.GetEncounter(new GetEncounterAttributes { Floor = floor })).ToList();
                    Assert.All(draws, foes => Assert.NotEmpty(foes));
                    Assert.Contains(draws, foes => foes.Count > 1); // with their allies
                }
                Dungeon d = G.Dungeon[G.FinalLevel];
                Room gates = d.Rooms.Single(r => r.Guardians.Count > 0);
                h.Player.Floor = G.FinalLevel;
                h.Player.Position = GameHarness.Corner(gates);
                hero.Speed = gates.Guardians.Max(f => f.Speed) * 2 + 1; // the hero acts first
                h.Heard();
                Assert.True((bool)h.Call("CheckRoomEncounter", d));
                Assert.Equal(EncounterTypes.FinalBattle, h.Encounter.Type);
                Assert.Contains(gates.EncounterText, h.Heard());

                // The foes fall during the hero's turn; the hero's action then ends the battle.
                for (int i = 0; i < 200 && !h.HeroMenu(); i++) h.Tick();
                foreach (Actor foe in h.Encounter.Foes) foe.Dead = true;
                h.Choose(1);
                h.Tick();
                string said = h.Heard();
                Assert.Contains("The lich floats softly to the ground", said);
                Assert.Contains("Your adventure has ended.", said);
                Assert.Contains("Escaped the dungeon!", h.Player.Exploits);
                Assert.Equal(MenuType.ViewScore, G.ActiveMenu.Type);
            }
            finally
            {
                G.Max_Dungeon_Depth = depth;
                G.Dungeon = new Dungeon[depth];
                G.GameData.LocalUsers.DeleteAllOnSubmit(G.GameData.LocalUsers);
                G.GameData.SubmitChanges();
            }
        }
    }
}
