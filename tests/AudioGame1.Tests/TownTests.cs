using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;

namespace AudioGame1.Tests
{
    [Collection("Game")]
    public class TownTests
    {
        readonly GameHarness h;
        public TownTests(GameHarness harness) { h = harness; }

        // The town lies between the floor above G.MainTownLevel and that floor: the stairs down
        // from above lead into it, and its own stairs lead on down.
        [Fact]
        public void StairsDownFromAboveEnterTheTownAndItsStairsLeadOn()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            Player p = h.Player;
            p.Floor = G.MainTownLevel - 1;
            Room stairs = G.Dungeon[p.Floor].Rooms.First(r => r.Downstair);
            p.Position = new Point(stairs.X * 2 + 1, stairs.Y * 2 + 1);
            h.Heard();

            h.Call("TakeStairs", true);
            Assert.True(G.InTown);
            Assert.True(G.InputDisabled);
            Assert.Contains("You arrive in " + G.TownName, h.Heard());

            typeof(formTown).GetMethod("LeaveDownwards", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(G.MainTownForm, null);
            Assert.False(G.InTown);
            Assert.False(G.InputDisabled);
            Assert.Equal(G.MainTownLevel, p.Floor);
            Assert.True(G.Dungeon[p.Floor].Rooms.First(r => r.Upstair).ID == G.Dungeon[p.Floor].InflatedGrid[p.Position.X, p.Position.Y].RoomID);
            Assert.Contains("You are on the " + (G.MainTownLevel + 1), h.Heard());
        }
    }
}
