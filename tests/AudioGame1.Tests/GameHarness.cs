using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AudioGame1.Tests
{
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameHarness> { }

    /// <summary>
    /// One game for the whole run, as the program makes it: Game1's constructor and LoadContent,
    /// then menu choices handed to DoMenus as Enter hands them, and Update ticks. What the game
    /// says is read from standard output, where the speech stand-in prints it.
    /// </summary>
    public class GameHarness
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly StringWriter spoken = new StringWriter();
        public Game1 Game;

        public GameHarness()
        {
            Environment.SetEnvironmentVariable("XNA_STORAGE_ROOT", Path.Combine(Path.GetTempPath(), "AudioGame1Tests", Guid.NewGuid().ToString()));
            Console.SetOut(spoken);
            Game = new Game1();
            Call("LoadContent");
        }

        public object Call(string name, params object[] args)
        {
            MethodInfo m = typeof(Game1).GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m.Invoke(Game, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public T Get<T>(string field) { return (T)typeof(Game1).GetField(field, Any).GetValue(Game); }
        public void Set(string field, object value) { typeof(Game1).GetField(field, Any).SetValue(Game, value); }
        public Player Player { get { return Get<Player>("player"); } }
        public Encounter Encounter { get { return Get<Encounter>("encounter"); } }

        /// <summary>Everything said since the last call.</summary>
        public string Heard()
        {
            string s = spoken.ToString();
            spoken.GetStringBuilder().Clear();
            return s;
        }

        /// <summary>Picks the entry with this ID in the active menu and presses Enter.</summary>
        public void Choose(int id, params Keys[] held)
        {
            Menu m = G.ActiveMenu;
            int index = m.MenuItems.FindIndex(i => i.ID == id);
            Assert.True(index >= 0, "no entry " + id + " in " + m.Type);
            m.Selection = index;
            Call("DoMenus", new KeyboardState(held));
        }

        /// <summary>Picks the entry whose element matches and presses Enter.</summary>
        public void ChooseElement(Func<object, bool> match)
        {
            Menu m = G.ActiveMenu;
            int index = m.MenuItems.FindIndex(i => match(i.Element));
            Assert.True(index >= 0, "no such entry in " + m.Type);
            m.Selection = index;
            Call("DoMenus", new KeyboardState());
        }

        /// <summary>The hero's battle menu is up.</summary>
        public bool HeroMenu() { return G.ActiveMenu.Type == MenuType.Battle && !G.ActiveMenu.Wait && G.ActiveMenu.MenuItems.Count > 1; }

        /// <summary>A cell inside the room, in the inflated grid the party walks on.</summary>
        public static Point Corner(Room r) { return new Point(r.X * 2 + 1, r.Y * 2 + 1); }

        public void Tick()
        {
            Call("Update", new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)));
        }

        /// <summary>
        /// Starts a new game the way character creation ends: a named character, the race menu,
        /// then the job menu.
        /// </summary>
        public Actor NewGame(MonsterTypes race, Jobs job, bool newParty = true)
        {
            // A new game follows the program's start or the end of the last one, each with a new party.
            if (newParty)
            {
                Player.players.Clear();
                Set("player", new Player());
            }
            Set("genderChosen", OneCharResult.Male);
            Set("characterInCreation", new Actor { FirstName = "Ann", LastName = "Tester", Named = true });
            var races = new System.Collections.Generic.List<MonsterTemplate> { MonsterTemplate.Template(race) };
            Menu m = new Menu(races);
            m.Type = MenuType.CharacterCreationChooseRace;
            m.Active = true;
            G.ActiveMenu = m;
            Call("DoMenus", new KeyboardState());
            Assert.Equal(MenuType.CharacterCreationChooseJob, G.ActiveMenu.Type);
            ChooseElement(e => (int)e == (int)job);
            return Player.Hero[0];
        }

        /// <summary>A new game, ended at once with "quit and be scored", then back to the main menu.</summary>
        public void QuitAndBeScored()
        {
            NewGame(MonsterTypes.Human, Jobs.Fighter);
            Call("OptionsMenu");
            Choose(3);
            Assert.Contains("Your adventure has ended.", Heard());
            Choose(1);
        }
    }
}
