/*
 * Starts a new game through the shared harness with a chosen race and job, then checks the hero's
 * race, job, body and full health, that the game is active and that floor 0 exists.
 */
using System.Linq;
using Xunit;

namespace AudioGame1.Tests
{
    [Collection("Game")]
    public class NewGameTests
    {
        readonly GameHarness h;
        public NewGameTests(GameHarness harness) { h = harness; }

        [Fact]
        public void NewGameGivesTheHeroTheChosenRaceJobAndABody()
        {
            Actor hero = h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            Assert.Contains("Starting new game.", h.Heard());
            Assert.Equal("Human", hero.Race.Name);
            Assert.Equal(Jobs.Fighter, hero.Job[0].Type);
            Assert.True(hero.Body.Count > 1);
            Assert.True(hero.MaxHP > 0 && hero.HP == hero.MaxHP);
            Assert.True(h.Get<bool>("gameActive"));
            Assert.NotNull(G.Dungeon[0]);
            // The cell under the hero's starting position must already be marked visited.
            Assert.True(G.Dungeon[0].InflatedGrid[h.Player.Position.X, h.Player.Position.Y].Visited);
        }
    }
}
