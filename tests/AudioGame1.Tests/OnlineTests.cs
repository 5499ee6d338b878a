/*
 * Runs the game's account, online score and bazaar flows against a local server process. Every
 * test gets its own server, started in the constructor and killed in Dispose. The harness drives
 * the menus, and Submit with Answer callbacks handles each modal window a step opens. Tests that
 * insert a LocalUsers row delete it in a finally block, because the "Game" collection shares one
 * game state.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static AudioGame1.Tests.Dialogs;

namespace AudioGame1.Tests
{
    /// <summary>
    /// The account screens, the online scores and the bazaar against the stand-in servers
    /// (stubs/Servers), started for each test on the port this project's App.config names.
    /// The dialogs the game opens modally are answered as the player would answer them.
    /// </summary>
    [Collection("Game")]
    public class OnlineTests : IDisposable
    {
        /// <summary>
        /// Lets reflection read private instance fields of the game's forms, such as
        /// formLogIn.user_id and formMarketplace.dataGridInventory.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly GameHarness h;
        readonly Process server;

        public OnlineTests(GameHarness harness)
        {
            h = harness;
            // As Program.Main does.
            G.Communicator = ConfigurationManager.AppSettings["Communicator"];
            // The server executable must sit in the same output folder as this test assembly.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(OnlineTests).Assembly.Location), "EntombedServers.exe");
            // The only argument is the port from the Communicator URI, so the server listens where
            // the game will connect. Output is redirected so the readiness line can be read.
            server = Process.Start(new ProcessStartInfo(exe, new Uri(G.Communicator).Port.ToString())
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line;
            // Reads lines until the readiness line or end of stream. If the process exits first,
            // line ends up null and the next assert fails.
            while ((line = server.StandardOutput.ReadLine()) != null && line != "Stand-in servers ready.") { }
            Assert.NotNull(line);
            // Drains the rest of stdout in the background so the server never blocks on a full
            // pipe. The task is deliberately not awaited.
            server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            // The result is dropped so later Heard() checks cover only what the test itself
            // causes.
            h.Heard();
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so this kills that test's server.
        /// WaitForExit makes sure it is gone before the next constructor starts another.
        /// </summary>
        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }

        [Fact]
        public void AnAccountMadeInTheGameLogsInAndItsRegistrationIsRefused()
        {
            // Captured inside the callback so the private user_id can be read after the window has
            // closed.
            formLogIn login = null;
            h.Call("MainMenu");
            // Main menu entry 6 opens the log-in-or-create window. Each Answer handles one window
            // from the whole sign-up, log-in and payment chain.
            Submit(() => h.Choose(6),
                Answer<formLogInOrCreate>(f => Press(f, "buttonCreate_Click")),
                Answer<formCreateNewAccount>(f =>
                {
                    Fill(f, "textBoxNickname", "AnnT", "textBoxFirstName", "Ann", "textBoxLastName", "Tester",
                        "textBoxEmail", "ann@example.org", "textBoxPassword", "secret", "textBoxVerifyPassword", "secret");
                    Press(f, "buttonCreate_Click");
                }),
                // The login window the game opens after the account is made.
                Answer<formLogIn>(f => { login = f; Fill(f, "textBoxNickname", "AnnT", "textBoxPassword", "secret"); Press(f, "buttonLogIn_Click"); }),
                // "Open a browser to the payment page?" No, a purchase was made.
                Answer<formYesNo>(f => Press(f, "formYesNo_KeyDown", new KeyEventArgs(Keys.N))),
                // The transaction ID, typed and accepted with Enter.
                Answer<form_Textbox>(f => { f.Textbox.Text = "TX-1"; Press(f, "form_Textbox_KeyDown", new KeyEventArgs(Keys.Return)); }));
            // Heard() is read only once, after the whole chain, so every message is checked in one
            // string.
            string heard = h.Heard();
            Assert.Contains("Account created.", heard);
            Assert.DoesNotContain("Invalid user name or password", heard);
            // A positive user_id shows that the server accepted the new account's credentials.
            Assert.True((int)typeof(formLogIn).GetField("user_id", Any).GetValue(login) > 0);
            // Both payment checks fail, the automatic one and the one with transaction TX-1, so
            // the full version stays off.
            Assert.Contains("No current payment found.", heard);
            Assert.Contains("I couldn't find a valid payment with that information either.", heard);
            Assert.DoesNotContain("Full version enabled", heard);
            // No payment means no local registration row is written.
            Assert.Empty(G.GameData.LocalUsers);
            // Every account window has closed, and the player is back at the main menu with its keys.
            Assert.Empty(Application.OpenForms.Cast<Form>().Where(f => f.Visible));
            Assert.Equal(MenuType.Main, G.ActiveMenu.Type);
            Assert.False(G.InputDisabled);
        }

        [Fact]
        public void ATakenNicknameOrEmailIsRefused()
        {
            // Registers "Bob" first, so the later attempts collide with it.
            MakeAccount("Bob", "bob@example.org", "pw");
            var create = new formCreateNewAccount();
            // "BOB" differs from "Bob" only in case. Expecting the nickname refusal shows that the
            // comparison ignores case.
            Fill(create, "textBoxNickname", "BOB", "textBoxFirstName", "B", "textBoxLastName", "C",
                "textBoxEmail", "other@example.org", "textBoxPassword", "x", "textBoxVerifyPassword", "x");
            Submit(create, "buttonCreate_Click");
            Assert.Contains("That nickname is already taken.", h.Heard());
            // Fill only overwrites the fields it names. Here the nickname is free, but the email
            // repeats Bob's.
            Fill(create, "textBoxNickname", "Rob", "textBoxEmail", "bob@example.org");
            Submit(create, "buttonCreate_Click");
            Assert.Contains("That email address is already in use.", h.Heard());
        }

        [Fact]
        public void APasswordChanges()
        {
            MakeAccount("Cy", "cy@example.org", "old");
            var change = new formPasswordChange();
            // A wrong current password is reported as a connection or login failure, not as a
            // separate message.
            Fill(change, "textBoxNickName", "Cy", "textBoxCurrentPassword", "wrong", "textBoxNewPassword", "new", "textBoxNewPasswordConfirm", "new");
            Submit(change, "buttonSubmit_Click");
            Assert.Contains("Connection or login failure.", h.Heard());
            Fill(change, "textBoxNickName", "Cy", "textBoxCurrentPassword", "old");
            Submit(change, "buttonSubmit_Click");
            Assert.Contains("Password successfully changed!", h.Heard());

            // After the change, the old password must fail and the new one must log in.
            var login = new formLogIn();
            Fill(login, "textBoxNickname", "Cy", "textBoxPassword", "old");
            Submit(login, "buttonLogIn_Click");
            Assert.Contains("Invalid user name or password.", h.Heard());
            Fill(login, "textBoxPassword", "new");
            // A successful login opens the payment yes/no and transaction windows. Escape
            // dismisses both.
            Submit(login, "buttonLogIn_Click",
                Answer<formYesNo>(f => Press(f, "formYesNo_KeyDown", new KeyEventArgs(Keys.Escape))),
                Answer<form_Textbox>(f => Press(f, "form_Textbox_KeyDown", new KeyEventArgs(Keys.Escape))));
            Assert.DoesNotContain("Invalid user name or password.", h.Heard());
        }

        [Fact]
        public void TheMainMenusOnlineScoresListTheAdventuresOfARegisteredGame()
        {
            // Menu entry 7 lists online scores. The fresh server has none, and the player stays in
            // the main menu.
            h.Call("MainMenu");
            h.Choose(7);
            string heard = h.Heard();
            Assert.Contains("There are no scores currently! Grab first place!", heard);
            Assert.DoesNotContain("Unable to retrieve scores", heard);
            Assert.Equal(MenuType.Main, G.ActiveMenu.Type);

            // An unregistered game's adventure is not sent; a registered one's is.
            h.QuitAndBeScored();
            h.Choose(7);
            Assert.Contains("There are no scores currently!", h.Heard());
            // A LocalUsers row marks the game as registered. The finally block removes it, because
            // other tests expect an empty table.
            G.GameData.LocalUsers.InsertOnSubmit(new LocalUser { User_id = 7, System_key = "test key" });
            G.GameData.SubmitChanges();
            try { h.QuitAndBeScored(); }
            finally
            {
                G.GameData.LocalUsers.DeleteAllOnSubmit(G.GameData.LocalUsers);
                G.GameData.SubmitChanges();
            }
            h.Choose(7);
            // With one registered adventure, the scores menu opens and lists exactly one entry,
            // ranked first.
            Assert.Equal(MenuType.BrowseHighScores, G.ActiveMenu.Type);
            Assert.Equal("1st: Ann Tester's party", G.ActiveMenu.MenuItems.Single().Name);
            // Choosing the entry reads out that adventure's account.
            h.Choose(0);
            Assert.Contains("Ann Tester was a Human Fighter", h.Heard());
        }

        [Fact]
        public void MinusInTheTownOpensTheBazaarOnlyForARegisteredGameAndSellsAnItemThere()
        {
            h.NewGame(MonsterTypes.Human, Jobs.Fighter);
            h.Call("EnterTown", TownEnterState.FromAbove);
            formTown town = G.MainTownForm;
            // The minus key in the town's KeyDown handler asks for the bazaar.
            var minus = new KeyEventArgs(Keys.OemMinus);
            h.Heard();
            // No LocalUsers row: no bazaar window, and the player stays in the town.
            Submit(() => Press(town, "formTown_KeyDown", minus));
            Assert.Contains("Unknown user.", h.Heard());
            Assert.True(G.InTown && town.Visible);

            // The fixed ID lets the grid row be found. A worth of 20 leads to the 60-coin listing
            // price asked below.
            Item sword = ItemMaker.Sword();
            sword.ID = 4242;
            sword.UseSkill = SkillTypes.ShortSwords;
            sword.BaseWorth = 20;
            Inventory.PlayerItemAdd(h.Player, sword);
            G.GameData.LocalUsers.InsertOnSubmit(new LocalUser { User_id = 7, System_key = "test key" });
            G.GameData.SubmitChanges();
            try
            {
                // In the marketplace: open selling, pick the sword's row and press Enter, which
                // raises the yes/no window answered next. Then escape, view bazaar stats and
                // escape again.
                Submit(() => Press(town, "formTown_KeyDown", minus),
                    Answer<formMarketplace>(f =>
                    {
                        Press(f, "buttonSell_Click");
                        // The inventory grid is private, so it is fetched by reflection.
                        var grid = (DataGridView)typeof(formMarketplace).GetField("dataGridInventory", Any).GetValue(f);
                        // The third cell holds the item ID. Single throws unless exactly one row
                        // matches.
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[2].Value == sword.ID).Cells[0];
                        Press(f, "dataGridInventory_KeyDown", new KeyEventArgs(Keys.Return));
                        Press(f, "formMarketplace_KeyDown", new KeyEventArgs(Keys.Escape));
                        Press(f, "buttonBazaarStats_Click");
                        Press(f, "formMarketplace_KeyDown", new KeyEventArgs(Keys.Escape));
                    }),
                    // "Place the Sword in the bazaar for 60 trade coins?" Yes.
                    Answer<formYesNo>(f => Press(f, "formYesNo_KeyDown", new KeyEventArgs(Keys.Y))));
                string heard = h.Heard();
                Assert.Contains("Place the Sword in the bazaar for 60 trade coins?", heard);
                Assert.Contains("Successfully listed the item!", heard);
                Assert.Contains("1 total items for sale.", heard);
                Assert.Contains("You leave the bazaar.", heard);
                // A listed item leaves the player's inventory.
                Assert.DoesNotContain(sword, Inventory.PlayerInventory(h.Player).Items);
                Assert.True(G.InTown && town.Visible);
            }
            finally
            {
                G.GameData.LocalUsers.DeleteAllOnSubmit(G.GameData.LocalUsers);
                G.GameData.SubmitChanges();
                // Closing the town keeps later tests from finding a visible window left open.
                town.Close();
            }
        }

        /// <summary>Makes an account through the game's sign-up window, closing the login window it opens.</summary>
        void MakeAccount(string nickname, string email, string password)
        {
            // Fills every field, with both password boxes equal so the form's own check passes.
            var create = new formCreateNewAccount();
            Fill(create, "textBoxNickname", nickname, "textBoxFirstName", "First", "textBoxLastName", "Tester",
                "textBoxEmail", email, "textBoxPassword", password, "textBoxVerifyPassword", password);
            // Creating an account opens the login window, which Escape dismisses.
            Submit(create, "buttonCreate_Click",
                Answer<formLogIn>(f => Press(f, "formLogIn_KeyDown", new KeyEventArgs(Keys.Escape))));
            Assert.Contains("Account created.", h.Heard());
        }
    }
}
