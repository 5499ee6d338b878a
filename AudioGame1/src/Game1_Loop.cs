/*
 * Runs the game's XNA loop and the exploration side of play. LoadContent applies the saved speech
 * settings, sets up the eight directional wind and door cues and the music, then opens the main
 * menu. Each Update first lets a live encounter act, notices when that encounter has ended, and
 * then passes the keyboard either to the active menu or to exploration. Exploration covers
 * walking, stairs, the town window, branch points, and room, lair and random encounters, and it
 * autosaves whenever the party arrives on a floor. G.ActiveMenu is the single place input goes.
 * encounterWasActive and lastRoomID carry state from frame to frame, so an encounter's end and a
 * change of room are each acted on only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace AudioGame1
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Holds the eight wind and door cues built in LoadContent, so the preferences can set
        /// defaults from them and the preference form can reach them.
        /// </summary>
        CueCollection cues = new CueCollection();
        /// <summary>
        /// The menu spoken most recently. Comparing it with G.ActiveMenu means a newly active menu
        /// is read once even when its Changed flag was never set.
        /// </summary>
        Menu lastSpokenMenu;
        /// <summary>
        /// -1 stands for a hallway or for no place described yet. DescribeLocation names a room
        /// only when this ID changes or a full description is asked for.
        /// </summary>
        int lastRoomID = -1;
        /// <summary>
        /// Set by StartEncounter and cleared by Update once the encounter goes inactive, so
        /// FinishEncounter runs exactly once per battle. EndGame also clears it.
        /// </summary>
        bool encounterWasActive = false;

        protected override void Initialize()
        {
            // The base call runs LoadContent.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Textures load only when graphics are on. Normal play is audio only and Draw returns
            // early.
            if (useGraphics)
            {
                spriteBatch = new SpriteBatch(GraphicsDevice);
                selection = content.Load<Texture2D>("selection");
            }

            // A saved preference overrides the fallback speech mode, rate and voice.
            if (preferences.Loaded)
            {
                // A saved mode of None leaves the current G.Mode unchanged.
                if (preferences.SpeakMode != SpeakMode.None) G.Mode = preferences.SpeakMode;
                synthRate = preferences.SynthRate;
                G.Synth.Volume = preferences.SynthVolume;
                if (!string.IsNullOrEmpty(preferences.SelectedVoice))
                {
                    // The exception from SelectVoice is swallowed, so a saved voice that can't be
                    // selected leaves the current voice in place.
                    try { G.Synth.SelectVoice(preferences.SelectedVoice); }
                    catch { }
                }
            }
            // The rate is set after the preference block, so either the loaded rate or the
            // fallback synthRate ends up on the synthesizer.
            G.Synth.Rate = synthRate;

            // One emitter for each direction around the listener, so wind and door cues come from
            // the side where the passage or door is.
            listener = new AudioListener();
            // Positions are relative to a listener at the origin. In XNA the forward direction is
            // -Z, so north is (0,0,-1) and east is (1,0,0).
            emitterNorth = new AudioEmitter { Position = new Vector3(0, 0, -1) };
            emitterSouth = new AudioEmitter { Position = new Vector3(0, 0, 1) };
            emitterEast = new AudioEmitter { Position = new Vector3(1, 0, 0) };
            emitterWest = new AudioEmitter { Position = new Vector3(-1, 0, 0) };
            emitterNorthEast = new AudioEmitter { Position = new Vector3(1, 0, -1) };
            emitterNorthWest = new AudioEmitter { Position = new Vector3(-1, 0, -1) };
            emitterSouthEast = new AudioEmitter { Position = new Vector3(1, 0, 1) };
            emitterSouthWest = new AudioEmitter { Position = new Vector3(-1, 0, 1) };
            // Each side gets its own Cue instance from the same sound, because a cue carries its
            // own 3D position and its own play and pause state.
            cueNorth = G.soundBank.GetCue("Wind");
            cueSouth = G.soundBank.GetCue("Wind");
            cueEast = G.soundBank.GetCue("Wind");
            cueWest = G.soundBank.GetCue("Wind");
            doorNorth = G.soundBank.GetCue("Door");
            doorSouth = G.soundBank.GetCue("Door");
            doorEast = G.soundBank.GetCue("Door");
            doorWest = G.soundBank.GetCue("Door");
            // Each cue is placed once relative to the fixed listener. Nothing in this code moves
            // the listener or the emitters later, so each cue keeps its side.
            cueNorth.Apply3D(listener, emitterNorth);
            cueSouth.Apply3D(listener, emitterSouth);
            cueEast.Apply3D(listener, emitterEast);
            cueWest.Apply3D(listener, emitterWest);
            doorNorth.Apply3D(listener, emitterNorth);
            doorSouth.Apply3D(listener, emitterSouth);
            doorEast.Apply3D(listener, emitterEast);
            doorWest.Apply3D(listener, emitterWest);
            cues.NorthWind = cueNorth;
            cues.SouthWind = cueSouth;
            cues.EastWind = cueEast;
            cues.WestWind = cueWest;
            cues.NorthDoor = doorNorth;
            cues.SouthDoor = doorSouth;
            cues.EastDoor = doorEast;
            cues.WestDoor = doorWest;
            // With no saved preferences, defaults are filled in from the cues before the volumes
            // below are read from the preferences.
            if (!preferences.Loaded) preferences.SetDefaultValues(cues);
            cueNorth.SetVariable("Volume", preferences.NorthWind);
            cueSouth.SetVariable("Volume", preferences.SouthWind);
            cueEast.SetVariable("Volume", preferences.EastWind);
            cueWest.SetVariable("Volume", preferences.WestWind);
            // All four door cues share the single Doors volume, unlike the winds, which have one
            // volume per side.
            foreach (Cue door in new[] { doorNorth, doorSouth, doorEast, doorWest }) door.SetVariable("Volume", preferences.Doors);
            // GlobalVolume is an XACT global variable, so it scales every sound in the bank.
            G.audioEngine.SetGlobalVariable("GlobalVolume", preferences.Sounds);

            gameMedia = new GameMedia();
            G.MainTheme = new GameMusic(content.Load<Song>("MainTheme"), 0f);
            G.MusicFinalBattle = new GameMusic(content.Load<Song>("FinalBattle"), 0f);
            G.MusicFinal = new GameMusic(content.Load<Song>("Final"), 0f);
            gameMedia.UpperDungeonBackground = new GameMusic(content.Load<Song>("UpperDungeon"), 0f);
            gameMedia.CurrentBattleMusic = new GameMusic(content.Load<Song>("Battle"), 0f);


            // The main theme starts before the intro is spoken and keeps playing through the main
            // menu.
            gameMedia.Play(G.MainTheme);
            // PlayingIntro is true only while the version is spoken. It is cleared afterwards
            // whether or not the intro played.
            if (!preferences.SkipIntro)
            {
                G.PlayingIntro = true;
                G.SpeakNoAsync("Version" + version);
            }
            G.PlayingIntro = false;
            MainMenu();
        }

        protected override void Update(GameTime gameTime)
        {
            // input.Update runs before any KeyPress check in this frame.
            input.Update();
            KeyboardState kbs = Keyboard.GetState();
            // XACT's AudioEngine has to be updated every frame. This call comes before the early
            // return, so cues keep playing while the town window or a dialog holds the keyboard.
            G.audioEngine.Update();

            // The town window and the dialogs take the keyboard while they are open.
            if (G.InputDisabled || G.InLoadMenu) return;

            if (encounter.Active)
            {
                // The encounter gets the active menu and the current floor so that foes can act
                // and the battle menu can be handed to the next hero.
                encounter.Update(gameTime, player, G.ActiveMenu, G.Dungeon[player.Floor]);
            }
            // A battle can end inside Encounter.Update or inside a menu choice.
            if (encounterWasActive && !encounter.Active)
            {
                // The flag is cleared before FinishEncounter so the end is handled once. Returning
                // skips menu and exploration input for this frame.
                encounterWasActive = false;
                FinishEncounter();
                return;
            }
            // Outside battle the adventure ends as soon as no hero stands, whatever felled them.
            if (gameActive && !encounter.Active && player.AllHeroesDefeated) EndGame();

            // An active menu takes every key. In battle the battle menu is active, so exploration
            // never runs during a fight.
            if (G.ActiveMenu != null && G.ActiveMenu.Active)
            {
                UpdateMenu(kbs);
            }
            else if (gameActive && !encounter.Active)
            {
                // Drop mode lasts only while a menu is open. Once exploration has the keyboard
                // again, the state returns to None.
                if (menuState == MenuState.InDropMode) menuState = MenuState.None;
                // Outside battle the spells and conditions run on game time.
                spellTracker.Update(false, (int)gameTime.ElapsedGameTime.TotalMilliseconds);
                // Spells and conditions are ticked with the frame's elapsed milliseconds only
                // here, outside battle. The false flag goes with that.
                UpdateExploration(gameTime);
            }
            // Lets the framework update any registered game components.
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Only testing builds draw; normal play is audio only.
            if (!useGraphics) return;
            base.Draw(gameTime);
        }

        /// <summary>
        /// Reads the active menu when it changes, moves its selection with the arrow keys, hands
        /// Enter to DoMenus and Escape back to the previous menu where the menu can be cancelled.
        /// </summary>
        void UpdateMenu(KeyboardState kbs)
        {
            // UpdateMenu works on the menu that was active at the start of the call, even if a
            // handler below replaces G.ActiveMenu.
            Menu menu = G.ActiveMenu;
            // A menu is announced when it has been marked changed or is a different menu from the
            // last one spoken. A waiting menu clears the flag and records itself, but stays
            // silent.
            if (menu.Changed || menu != lastSpokenMenu)
            {
                menu.Changed = false;
                lastSpokenMenu = menu;
                if (!menu.Wait)
                {
                    SpeakMenu(menu);
                    menu.Spoken = true;
                }
            }
            // A waiting menu, such as the battle placeholder while the encounter runs, and an
            // empty menu both ignore every key.
            if (menu.Wait || menu.MenuItems.Count == 0) return;

            // In the skill-spending menu, Left and Right on a skill change its level instead of
            // moving the selection. IsKeyDown(Right) tells the two keys apart.
            if (menu.Type == MenuType.CharacterSkillSpend && menu.GetSelectionObject() is Skill && (input.KeyPress(Keys.Right) || input.KeyPress(Keys.Left)))
            {
                ChangeSkill(menu, (Skill)menu.GetSelectionObject(), kbs.IsKeyDown(Keys.Right));
            }
            else if (input.KeyPress(Keys.Down) || input.KeyPress(Keys.Right))
            {
                menu.Selection = menu.Selection + 1;
                // The current speech is cancelled first so the new entry is heard at once instead
                // of queueing behind the old one.
                G.SpeakCancel();
                G.SpeakAsync(menu.GetSelectionName());
            }
            else if (input.KeyPress(Keys.Up) || input.KeyPress(Keys.Left))
            {
                menu.Selection = menu.Selection - 1;
                G.SpeakCancel();
                G.SpeakAsync(menu.GetSelectionName());
            }
            else if (input.KeyPress(Keys.Space))
            {
                DescribeSelection(menu);
            }
            else if (menu.Type == MenuType.Equipment && input.KeyPress(Keys.E))
            {
                // On the equipment menu, E moves on to the next hero. CategoryID holds the current
                // hero's index, and EquipmentMenu wraps it.
                EquipmentMenu(menu.CategoryID + 1);
            }
            else if (input.KeyPress(Keys.Enter))
            {
                G.SpeakCancel();
                // The keyboard state is passed on because some choices read keys held at the
                // moment Enter is pressed, such as the number key that picks a body part in
                // battle.
                DoMenus(kbs);
            }
            else if (input.KeyPress(Keys.Escape) && menu.CanCancel)
            {
                G.SpeakCancel();
                G.soundBank.PlayCue("MenuBack");
                // A menu opened from another active menu goes back to it. Otherwise the menu
                // closes.
                if (menu.ReturnToPrevious && menu.PreviousMenu != null)
                {
                    ReturnToPreviousMenu();
                }
                else
                {
                    menu.Active = false;
                    // Closing a battle menu costs no turn: NextTurn with endTurn false gives the
                    // same hero its battle menu again.
                    if (encounter.Active) NextTurn(0, false);
                    else if (gameActive) G.SpeakAsync("Menu closed.");
                }
            }
        }

        /// <summary>
        /// Right spends a skill point on the selected skill, Left takes back one spent since the
        /// menu opened.
        /// </summary>
        void ChangeSkill(Menu menu, Skill skill, bool raise)
        {
            // A skill not yet learned costs its acquire cost; each later level costs Cost.
            if (raise)
            {
                // The first level costs AquireCost, and every later level costs Cost, with a floor
                // of 1. Example: AquireCost 3 and Cost 2 take a skill from level 0 to 1 for 3
                // points, then from 1 to 2 for 2 points.
                int cost = Math.Max(1, skill.Level == 0 ? skill.AquireCost : skill.Cost);
                // The level cap is checked before the points, so a maxed skill always says it
                // can't improve.
                if (skill.Level >= skill.MaxLevel) { G.SpeakAsync("This skill can not be further improved."); return; }
                // actorHolding is the hero whose points are being spent. It is set before this
                // menu opens.
                if (actorHolding.SkillPoints < cost) { G.SpeakAsync("Not enough skill points."); return; }
                skill.Level += 1;
                actorHolding.SkillPoints -= cost;
            }
            else
            {
                // A skill can't go below the level recorded in skillInitialValues for its type, so
                // only levels raised here can be taken back.
                if (skill.Level <= skillInitialValues[skill.Type]) { G.SpeakAsync("This skill can't go lower."); return; }
                skill.Level -= 1;
                // The refund is computed after the decrement, matching the price paid for the
                // level just removed. Going from level 1 to 0 refunds AquireCost, and from 2 to 1
                // refunds Cost.
                actorHolding.SkillPoints += Math.Max(1, skill.Level == 0 ? skill.AquireCost : skill.Cost);
            }
            // The menu entry's text is rewritten so the new level is read whenever the entry is
            // selected later.
            menu.MenuItems[menu.Selection].Name = skill.Name + ", level " + skill.Level;
            G.SpeakCancel();
            // The |0| and |1| placeholders in Text are filled from Item0 and Item1.
            G.Speak(new SpeakAttributes() { Text = "|0|. |1| left.", Item0 = menu.GetSelectionName(), Item1 = actorHolding.SkillPoints + " point" + SH.S(actorHolding.SkillPoints) });
        }

        void SpeakMenu(Menu menu)
        {
            if (menu.MenuItems.Count == 0) return;
            string text = menu.GetSelectionName();
            // A named menu is announced as its name followed by the current entry, for example
            // "Magic. Fireball".
            if (!string.IsNullOrEmpty(menu.Name)) text = menu.Name + ". " + text;
            G.SpeakAsync(text);
        }

        /// <summary>
        /// Space on a menu entry describes the item or actor it stands for.
        /// </summary>
        void DescribeSelection(Menu menu)
        {
            object element = menu.GetSelectionObject();
            G.SpeakCancel();
            // Items, actors and body parts describe themselves. Any other entry just repeats its
            // name.
            if (element is Item) G.SpeakAsync(((Item)element).Describe());
            else if (element is Actor) G.SpeakAsync(((Actor)element).Describe());
            else if (element is Part) G.SpeakAsync(((Part)element).Describe());
            else G.SpeakAsync(menu.GetSelectionName());
        }

        void ReturnToPreviousMenu()
        {
            // With no menu to return to, the current one is simply closed.
            if (G.ActiveMenu.PreviousMenu == null)
            {
                G.ActiveMenu.Active = false;
                return;
            }
            G.ActiveMenu = G.ActiveMenu.PreviousMenu;
            G.ActiveMenu.Active = true;
            G.ActiveMenu.Changed = true;
        }

        Menu NewMenu(MenuType type, bool canCancel)
        {
            // Shorthand for an empty menu that goes through Opened.
            return Opened(new Menu(), type, canCancel);
        }

        /// <summary>
        /// Makes a menu the one to open: opened from an active menu, Escape goes back to it;
        /// opened from the dungeon, Escape closes it.
        /// </summary>
        Menu Opened(Menu m, MenuType type, bool canCancel)
        {
            m.Type = type;
            m.Active = true;
            m.Changed = true;
            m.CanCancel = canCancel;
            // Only an active menu becomes the way back. A menu opened while exploring has no
            // previous menu, so Escape closes it.
            m.PreviousMenu = G.ActiveMenu != null && G.ActiveMenu.Active ? G.ActiveMenu : null;
            m.ReturnToPrevious = m.PreviousMenu != null;
            return m;
        }

        void MainMenu()
        {
            // With gameActive false, Update neither runs exploration nor ends the game over
            // defeated heroes while the main menu is open.
            gameActive = false;
            Menu m = new Menu();
            m.Type = MenuType.Main;
            m.Name = "Main menu";
            // The main menu can't be cancelled, so Escape does nothing on it.
            m.CanCancel = false;
            m.ReturnToPrevious = false;
            m.MenuItems.Add(new MenuItem("New game. Hold shift for hard mode.", 0));
            m.MenuItems.Add(new MenuItem("Load game.", 1));
            m.MenuItems.Add(new MenuItem("Exit.", 2));
            m.MenuItems.Add(new MenuItem("Key items.", 3));
            m.MenuItems.Add(new MenuItem("High scores.", 4));
            m.MenuItems.Add(new MenuItem("Preferences.", 5));
            m.MenuItems.Add(new MenuItem("Register or log in.", 6));
            m.MenuItems.Add(new MenuItem("Online scores.", 7));
            m.MenuItems.Add(new MenuItem("Latest news.", 8));
            m.MenuItems.Add(new MenuItem("My account.", 9));
            m.Active = true;
            m.Changed = true;
            G.ActiveMenu = m;
        }

        /// <summary>
        /// Asks the gender of the new character, then whether to keep the dungeon of an earlier
        /// world when one was saved.
        /// </summary>
        void CreateNewCharacter()
        {
            var frm = new form_OneCharTextbox() { OneCharType = OneCharType.MaleFemale };
            // Update ignores the keyboard while InputDisabled is set. The flag is cleared once the
            // modal dialog returns.
            G.InputDisabled = true;
            G.SpeakAsync("Is your character male or female? Press m or f.");
            frm.ShowDialog();
            G.InputDisabled = false;
            if (frm.Result == TextBoxResult.Cancelled)
            {
                // Cancelling the dialog marks the menu underneath as changed so it is read again.
                G.ActiveMenu.Changed = true;
                return;
            }
            genderChosen = frm.OneCharacterResult;
            // A fresh WorldData reports whether a world from an earlier game exists.
            worldData = new WorldData();
            if (worldData.PreviousWorldExists)
            {
                Menu m = NewMenu(MenuType.DungeonCreationMenu, true);
                m.Name = "Dungeon";
                m.MenuItems.Add(new MenuItem("Explore the dungeon left by earlier adventurers.", 0));
                m.MenuItems.Add(new MenuItem("Explore a new dungeon.", 1));
                G.ActiveMenu = m;
            }
            else
            {
                CharacterCreationMenu();
            }
        }

        void CharacterCreationMenu()
        {
            Menu m = NewMenu(MenuType.CharacterCreationMain, true);
            m.MenuItems.Add(new MenuItem("Press enter to name your character.", 0));
            G.ActiveMenu = m;
        }

        void nameEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The text is copied as the form closes, while its textbox can still be read.
            lastTextEntered = ((form_Textbox)sender).Textbox.Text;
        }

        /// <summary>
        /// Builds the world (unless an earlier one was loaded), puts the party at the top of the
        /// dungeon and starts the calendar.
        /// </summary>
        void StartNewGame()
        {
            // Resets the per-game state left behind by any earlier game in this session.
            gameEnded = false;
            spellTracker.ActiveSpells.Clear();
            spellTracker.ActiveConditions.Clear();
            if (!worldData.Loaded)
            {
                G.Speak("Building the dungeon.");
                // Every floor is created first, because the populations, shops and caches below
                // are placed into G.Dungeon.
                for (int i = 0; i < G.Max_Dungeon_Depth; i++)
                {
                    G.Dungeon[i] = new Dungeon(i);
                }
                wp = new WorldPopulation();
                dp = new DungeonPopulation(true);
                // Major encounters are placed after dp exists, since PlaceMajorEncounters creates
                // them through it.
                PlaceMajorEncounters();
                Shop.PlaceShops(G.Dungeon);
                DungeonCache.Distribute(G.Dungeon);
                Calendar.RandomizeMonthDay();
            }
            else
            {
                dp = new DungeonPopulation();
                LoadWorld();
            }
            // Each new game starts with a new town.
            G.MainTownForm.Town = new TownInfo();
            player.GameID = Guid.NewGuid();
            player.DateStartedAdventure = Calendar.Today;
            player.Floor = 0;
            player.EnterDungeon(G.Dungeon[0]);
            Player.currentDungeon = G.Dungeon[0];
            // Marked explored after EnterDungeon, so the cell used is the party's starting
            // position.
            G.Dungeon[0].Explored[player.Position.X, player.Position.Y] = true;
            // Reset so the first description treats the room the party stands in as newly entered.
            lastRoomID = -1;
            // A fresh, inactive encounter replaces any battle left over from the previous game.
            encounter = new Encounter();
            // Runs last, once worldData.Loaded is settled, because the final battle is placed only
            // in a newly built dungeon.
            MakeBranchPointsAndFinalBattle();
        }

        /// <summary>
        /// Puts the loaded world's dungeon, population and date in place.
        /// </summary>
        void LoadWorld()
        {
            // Nothing is replaced unless a world was actually loaded.
            if (!worldData.Loaded) return;
            G.Dungeon = worldData.Dungeon_;
            DungeonPopulation.TotalPopulation = worldData.DungeonPopulation_;
            DungeonPopulation.MajorEncounters = worldData.DungeonMajorEncounters_;
            // An older world file without a world population gets a new, empty one.
            wp = worldData.WorldPopulation_ ?? new WorldPopulation();
            Calendar.SetDate(worldData.Date);
        }

        void LoadGame()
        {
            // A save that is missing, or that fails to load, reports Loaded as false, and nothing
            // in the current game is changed.
            var save = new SaveGameData().Load();
            if (!save.Loaded)
            {
                G.SpeakAsync("There is no saved game to load.");
                if (!gameActive) MainMenu();
                return;
            }
            worldData = new WorldData();
            // The world file is chosen to match the save, so an autosave and a manual save each
            // come back with the dungeon saved alongside them.
            worldData.Load(save.IsAutoSave ? "EntombedAutoWorld.dat" : "EntombedWorld.dat");
            if (!worldData.Loaded)
            {
                G.SpeakAsync("The dungeon of this saved game could not be found.");
                if (!gameActive) MainMenu();
                return;
            }
            // A new DungeonPopulation clears the shared population, so it comes before LoadWorld.
            dp = new DungeonPopulation();
            LoadWorld();
            // The loaded player replaces the current one and becomes the only entry in the shared
            // Player.players list.
            player = save.ThePlayer;
            Player.players.Clear();
            Player.players.Add(player);
            Player.currentDungeon = G.Dungeon[player.Floor];
            // A save without branch points gets an empty list, so lookups such as OfferBranches
            // still work.
            dungeonBranches = save.DungeonBranches ?? new List<DungeonBranch>();
            spellTracker.ActiveSpells = save.SpellTracker.ActiveSpells;
            spellTracker.ActiveConditions = save.SpellTracker.ActiveConditions;
            encounter = new Encounter();
            gameEnded = false;
            gameActive = true;
            lastRoomID = -1;
            // Replaces the menu from which the load was chosen.
            G.ActiveMenu = new Menu();
            G.Speak("Game loaded.");
            MediaPlayer.Stop();
            G.Rain = G.soundBank.GetCue("Rain");
            // The rain starts at the first floor's level here. ArriveOnFloor sets it per floor
            // from the next floor change on.
            G.Rain.SetVariable("Volume", G.RainAmbienceLevel1);
            G.Rain.Play();
            gameMedia.Play(FloorTheme());
            // A game saved in town goes straight back into the town window instead of describing a
            // dungeon cell.
            if (G.InTown)
            {
                EnterTown(G.MainTownForm.Town.TownEntered);
                return;
            }
            DescribeLocation(true);
        }

        void DoSave()
        {
            // Building SaveGameData writes the save. ArriveOnFloor makes the same call with true
            // on every floor change.
            new SaveGameData(player, wp, G.Dungeon, craftsmen, spellTracker, dungeonBranches, false);
            G.Speak("Game saved.");
            // A hard mode game can only be saved on the way out.
            if (player.HardMode)
            {
                G.Speak("Hard mode games are saved when you stop playing. Load the game to continue.");
                // For a hard mode game the save ends the session and returns to the main menu.
                EndGameFinalize();
            }
        }

        void SaveBones()
        {
            bones.Save();
        }

        /// <summary>
        /// The adventure is over: the party died or the player quit. The score is recorded and
        /// offered in the score menu.
        /// </summary>
        void EndGame()
        {
            // The guard makes a second call, from Update, FinishEncounter or a condition death in
            // the same frame, do nothing.
            if (gameEnded) return;
            gameEnded = true;
            gameActive = false;
            // The encounter is deactivated and the flag cleared together, so Update does not also
            // run FinishEncounter for this ending.
            encounter.Active = false;
            encounterWasActive = false;
            player.DateEndedAdventure = Calendar.Today;
            string details = player.GetScoreDetails();
            // The entry is named after the first hero's party, whether or not that hero is still
            // standing.
            var score = new HighScore { Leader = player.Hero[0].Name + "'s party", Score = player.Score, ScoreDetails = details };
            highScoreList.Add(score);
            highScoreList.Save();
            // A registered game (a LocalUsers row) also sends the score to the online scores, in
            // the fields that the main menu's "getscores" reads back.
            var localUser = G.GameData.LocalUsers.FirstOrDefault();
            if (localUser != null)
            {
                // Any failure to reach the score service is swallowed, so the adventure still ends
                // and the local score stays recorded.
                try
                {
                    var data = new System.Collections.Specialized.NameValueCollection();
                    data.Add("type", "addscore");
                    data.Add("userid", localUser.User_id.ToString());
                    data.Add("leader", player.Hero[0].Name);
                    data.Add("party", "party");
                    data.Add("score", player.Score.ToString());
                    data.Add("details", details);
                    // WebClient.UploadValues sends the fields as a form POST and blocks until the
                    // server answers.
                    new System.Net.WebClient().UploadValues(G.Communicator, data);
                }
                catch { }
            }
            G.Speak(new SpeakAttributes() { Text = "Your adventure has ended. Your score is |0|.", Item0 = player.Score.ToString() });
            // The score menu can't be cancelled, so the player must choose one of its three
            // entries.
            Menu m = new Menu();
            m.Type = MenuType.ViewScore;
            m.CanCancel = false;
            m.ReturnToPrevious = false;
            m.MenuItems.Add(new MenuItem("Hear the details of this adventure.", 0));
            m.MenuItems.Add(new MenuItem("Return to the main menu.", 1));
            m.MenuItems.Add(new MenuItem("Load your saved game.", 2));
            m.Active = true;
            m.Changed = true;
            G.ActiveMenu = m;
        }

        void DoScoreDetails()
        {
            // The last entry in the list is the one EndGame just added.
            G.SpeakAsync(highScoreList.Last().ScoreDetails);
        }

        void EndGameFinalize()
        {
            gameActive = false;
            if (G.Rain != null) G.Rain.Stop(AudioStopOptions.Immediate);
            StopAmbience();
            // The next game starts from a new, empty Player.
            Player.players.Clear();
            player = new Player();
            worldData = new WorldData();
            gameMedia.Play(G.MainTheme);
            MainMenu();
        }

        void DoPreferences()
        {
            G.InputDisabled = true;
            var frm = new PreferenceForm(gameMedia, cues, preferences);
            frm.ShowDialog();
            G.InputDisabled = false;
            // The menu underneath is marked changed so it is read again after the dialog.
            if (G.ActiveMenu != null) G.ActiveMenu.Changed = true;
        }

        void SpeakIntroduction()
        {
            G.Speak(new SpeakAttributes() { Text = "|0| wakes in the dark on the first floor of the dungeon. The way back up is sealed. Use the arrow keys to walk, and press escape for the options menu.", Item0 = player.Hero[0].Name });
            DescribeLocation(true);
        }

        /// <summary>
        /// Pauses the wind and door cues (the preferences form previews them) until the next step.
        /// </summary>
        void PauseAmbience()
        {
            foreach (Cue c in new[] { cueNorth, cueSouth, cueEast, cueWest, doorNorth, doorSouth, doorEast, doorWest })
            {
                // Only cues that are playing and not already paused are paused. SetCue resumes
                // them on the next description of the party's place.
                if (c.IsPlaying && !c.IsPaused) c.Pause();
            }
        }

        void StopAmbience()
        {
            foreach (Cue c in new[] { cueNorth, cueSouth, cueEast, cueWest, doorNorth, doorSouth, doorEast, doorWest })
            {
                // Used on leaving the dungeon for the town or the main menu.
                if (c.IsPlaying) c.Stop(AudioStopOptions.Immediate);
            }
        }

        /// <summary>
        /// Wind blows from every open passage and a door creaks on each side with a door.
        /// </summary>
        void UpdateAmbience()
        {
            // Called from DescribeLocation and after a secret door is found, so the sounds follow
            // the party's current cell.
            UpdateSide(cueNorth, doorNorth, Direction.North);
            UpdateSide(cueSouth, doorSouth, Direction.South);
            UpdateSide(cueEast, doorEast, Direction.East);
            UpdateSide(cueWest, doorWest, Direction.West);
        }

        void UpdateSide(Cue wind, Cue door, Direction dir)
        {
            Dungeon d = G.Dungeon[player.Floor];
            // Wind plays only through an open passage that is not a door. The door cue plays only
            // where the open passage is a door. A closed side silences both.
            bool open = d.PathTo(player.Position, dir);
            bool isDoor = d.AdjacentTo(player.Position, dir) == CellType.Door;
            SetCue(wind, open && !isDoor);
            SetCue(door, open && isDoor);
        }

        static void SetCue(Cue c, bool on)
        {
            if (on)
            {
                // A paused cue resumes where it stopped. A cue that is not playing is started.
                if (c.IsPaused) c.Resume();
                else if (!c.IsPlaying) c.Play();
            }
            else if (c.IsPlaying && !c.IsPaused)
            {
                c.Pause();
            }
        }

        /// <summary>
        /// Walking, stairs, searching and the exploration menus.
        /// </summary>
        void UpdateExploration(GameTime gameTime)
        {
            // Broadcast calls are timed before keys are read, so they keep sounding while the
            // party stands still.
            UpdateBroadcasts(gameTime);
            // One action per frame: the first key in this chain that was pressed wins.
            if (input.KeyPress(Keys.Up) || input.KeyPress(Keys.NumPad8)) Walk(Direction.North);
            else if (input.KeyPress(Keys.Down) || input.KeyPress(Keys.NumPad2)) Walk(Direction.South);
            else if (input.KeyPress(Keys.Right) || input.KeyPress(Keys.NumPad6)) Walk(Direction.East);
            else if (input.KeyPress(Keys.Left) || input.KeyPress(Keys.NumPad4)) Walk(Direction.West);
            else if (input.KeyPress(Keys.OemPeriod)) TakeStairs(true);
            else if (input.KeyPress(Keys.OemComma)) TakeStairs(false);
            else if (input.KeyPress(Keys.Enter) && ShopHere() is Shop shop) ShopMenu(shop);
            else if (input.KeyPress(Keys.Enter) || input.KeyPress(Keys.G)) PickUpMenu();
            else if (input.KeyPress(Keys.I)) InventoryMenu();
            else if (input.KeyPress(Keys.D)) DropMenu();
            else if (input.KeyPress(Keys.E)) EquipmentMenu(0);
            else if (input.KeyPress(Keys.C)) CharacterStatusMenu();
            else if (input.KeyPress(Keys.M)) MagicMenu();
            else if (input.KeyPress(Keys.S)) Search();
            else if (input.KeyPress(Keys.Q)) QuestMenu();
            else if (input.KeyPress(Keys.W)) DescribeLocation(true);
            else if (input.KeyPress(Keys.Escape)) OptionsMenu();
        }

        /// <summary>
        /// One dragon's lair on each floor of the dungeon in the dragon's floor range.
        /// </summary>
        void PlaceMajorEncounters()
        {
            // Example: a floor range of 5 to 12 in a 10-floor dungeon places lairs on floors 5 to
            // 9.
            IntRange floors = MonsterTemplate.Template(MonsterTypes.Dragon).FloorRange;
            for (int i = floors.Lower; i <= floors.Upper && i < G.Max_Dungeon_Depth; i++)
            {
                dp.CreateMajorEncounter(G.Dungeon[i], i);
            }
        }

        /// <summary>
        /// Each time the broadcast timer runs out, every active, broadcasting major encounter on
        /// this floor is heard: its broadcast actor's Encountered sound, louder the shorter the
        /// walk to its lair.
        /// </summary>
        void UpdateBroadcasts(GameTime gameTime)
        {
            broadcastTimer -= gameTime.ElapsedGameTime.TotalMilliseconds;
            // The timer counts down in milliseconds. Resetting it to 10000 makes the calls sound
            // every ten seconds.
            if (broadcastTimer > 0) return;
            broadcastTimer = 10000;
            // A new PathFinder is built on the current floor's walk map each time, so the
            // distances follow the floor the party is on.
            pathFinder = new PathFinder(G.Dungeon[player.Floor].Walkmap);
            foreach (MajorEncounter m in DungeonPopulation.MajorEncounters[player.Floor].Where(e => e.Active && e.Broadcast))
            {
                // The path length in steps is the distance to the lair, and it is kept for each
                // encounter in majorEncounterDistances.
                majorEncounterDistances[m] = pathFinder.FindPath(player.Position, m.Lair).Count;
                Cue call = G.soundBank.GetCue(m.BroadcastActor.Sounds.Encountered.Cue);
                // Volume is 100 minus the steps, floored at 0. A lair 30 steps away sounds at 70,
                // and one 100 or more steps away is silent.
                call.SetVariable("Volume", Math.Max(0, 100 - majorEncounterDistances[m]));
                call.Play();
            }
        }

        /// <summary>
        /// The room the party stands in, or null in a hallway.
        /// </summary>
        Room RoomHere()
        {
            Dungeon d = G.Dungeon[player.Floor];
            Cell cell = d.InflatedGrid[player.Position.X, player.Position.Y];
            // Cells know only their room's ID, so the room is looked up by ID. A room cell with no
            // matching room also gives null.
            return cell.Room ? d.Rooms.FirstOrDefault(r => r.ID == cell.RoomID) : null;
        }

        Shop ShopHere()
        {
            Room room = RoomHere();
            return room != null && room.IsShop ? room.Shop : null;
        }

        /// <summary>
        /// A shop in the dungeon: buy, sell, identify or leave.
        /// </summary>
        void ShopMenu(Shop shop)
        {
            G.CurrentShop = shop;
            G.Speak(new SpeakAttributes() { Text = "You enter |0|.", Item0 = shop.Name });
            Menu m = NewMenu(MenuType.ShopMain, true);
            m.Name = shop.Name;
            m.MenuItems.Add(new MenuItem("Buy.", 0));
            m.MenuItems.Add(new MenuItem("Sell.", 1));
            // Entry IDs don't follow their spoken order: Identify has ID 3 and Leave has ID 2.
            m.MenuItems.Add(new MenuItem("Identify.", 3));
            m.MenuItems.Add(new MenuItem("Leave.", 2));
            G.ActiveMenu = m;
        }

        void OptionsMenu()
        {
            Menu m = NewMenu(MenuType.Options, true);
            m.Name = "Options";
            m.MenuItems.Add(new MenuItem("Save game.", 0));
            m.MenuItems.Add(new MenuItem("Load game.", 1));
            m.MenuItems.Add(new MenuItem("Exit.", 2));
            m.MenuItems.Add(new MenuItem("Quit this adventure and be scored.", 3));
            m.MenuItems.Add(new MenuItem("Preferences.", 4));
            G.ActiveMenu = m;
        }

        void PickUpMenu()
        {
            var items = Player.GetPlayerLocationInventory().Items;
            if (items.Count == 0)
            {
                G.SpeakAsync("There is nothing here to pick up.");
                return;
            }
            // The menu gets a copy of the ground list, so later changes to the ground list don't
            // change the menu's entries.
            Menu m = Opened(new Menu(new List<Item>(items)), MenuType.PickUp, true);
            G.ActiveMenu = m;
        }

        void DropMenu()
        {
            var items = Inventory.PlayerInventory(player).Items.Where(i => !i.InUse).ToList();
            if (items.Count == 0)
            {
                G.SpeakAsync("You have nothing to drop.");
                return;
            }
            Menu m = Opened(new Menu(items), MenuType.Drop, true);
            // Update puts menuState back to None once no menu is active.
            menuState = MenuState.InDropMode;
            G.ActiveMenu = m;
        }

        /// <summary>
        /// The parts of one hero that can hold or wear things; E again moves to the next hero.
        /// </summary>
        void EquipmentMenu(int heroIndex)
        {
            var heroes = player.ActiveHeroes;
            if (heroes.Count == 0) return;
            // The index wraps around the active heroes. With three heroes, index 3 goes back to
            // the first hero.
            heroIndex = heroIndex % heroes.Count;
            Menu m = new Menu(heroes[heroIndex].Body.Where(p => p.CanWield || p.CanWear).ToList());
            m.Type = MenuType.Equipment;
            m.Name = heroes[heroIndex].Name;
            m.CategoryID = heroIndex;
            m.Active = true;
            m.Changed = true;
            m.CanCancel = true;
            // Escape closes the equipment menu even when it was opened from another menu.
            m.ReturnToPrevious = false;
            G.ActiveMenu = m;
        }

        void MagicMenu()
        {
            // Only heroes with at least one non-combat spell across their jobs are listed.
            var casters = player.ActiveHeroes.Where(h => h.Job.SelectMany(j => j.NonCombatSpells).Count() > 0).ToList();
            if (casters.Count == 0)
            {
                G.SpeakAsync("No one in your party knows any spells that can be cast here.");
                return;
            }
            Menu m = Opened(new Menu(casters), MenuType.CharactersWithMagic, true);
            m.Name = "Who casts?";
            G.ActiveMenu = m;
        }

        void QuestMenu()
        {
            var quests = player.Quests.Where(q => !q.Completed).ToList();
            if (quests.Count == 0)
            {
                G.SpeakAsync("You have no quests.");
                return;
            }
            Menu m = NewMenu(MenuType.QuestList, true);
            // Entry IDs run 0, 1, 2 in the list's order.
            foreach (var q in quests) m.MenuItems.Add(new MenuItem(q.Name, m.MenuItems.Count, q));
            G.ActiveMenu = m;
        }

        void Walk(Direction dir)
        {
            Dungeon d = G.Dungeon[player.Floor];
            // A blocked step costs no time and does not move the party.
            if (!d.PathTo(player.Position, dir))
            {
                G.SpeakCancel();
                G.SpeakAsync("You can't go that way.");
                return;
            }
            Point p = player.Position;
            // The position before the step is kept in LastPosition.
            player.LastPosition = p;
            switch (dir)
            {
                // Grid Y grows southward, so north subtracts 1.
                case Direction.North: p.Y -= 1; break;
                case Direction.South: p.Y += 1; break;
                case Direction.East: p.X += 1; break;
                case Direction.West: p.X -= 1; break;
            }
            player.Position = p;
            bool firstVisit = !d.Explored[p.X, p.Y];
            d.Explored[p.X, p.Y] = true;
            player.StepsSinceLastEncounter++;
            // Each step moves the day counter on by one step's worth.
            AdvanceTime(1);
            // Stepping onto a door cell plays the gate sound before the place is described.
            if (d.InflatedGrid[p.X, p.Y].Door) G.soundBank.PlayCue("GateOpen");
            DescribeLocation(false);
            // A room, lair or major encounter takes precedence. A random encounter is rolled only
            // when none started.
            if (!CheckRoomEncounter(d)) CheckRandomEncounter();
        }

        /// <summary>
        /// Days pass as the party walks; each day the heroes recover a little.
        /// </summary>
        void AdvanceTime(int steps)
        {
            // Each step adds 100. With a hypothetical G.DayChangeThreshold of 2000, the twentieth
            // step turns the day. The counter then restarts at 0, so any overshoot is dropped.
            runningDayTotal += steps * 100;
            if (runningDayTotal >= G.DayChangeThreshold)
            {
                runningDayTotal = 0;
                Calendar.Day = Calendar.Day + 1;
            }
        }

        /// <summary>
        /// Speaks the room entered, the stairs and anything lying here.
        /// </summary>
        void DescribeLocation(bool full)
        {
            Room room = RoomHere();
            if (full)
            {
                // Floors are counted from 1 when spoken. Floor 0 becomes 1 with its ordinal
                // suffix.
                G.Speak(new SpeakAttributes() { Text = "You are on the |0| floor.", Item0 = (player.Floor + 1).ToString() + SH.strd(player.Floor + 1) });
            }
            // A room is announced on a full description or when it differs from the last room
            // described. Staying in the same room stays quiet.
            if (room != null && (full || room.ID != lastRoomID))
            {
                G.Speak(string.IsNullOrEmpty(room.Name) ? "You enter a room." : room.Name);
                if (room.Downstair) G.Speak("A staircase here leads down. Press period to descend.");
                if (room.Upstair) G.Speak("A staircase here leads up. Press comma to climb.");
                if (room.IsShop && room.Shop != null) G.Speak(new SpeakAttributes() { Text = "|0| is open for business here. Press enter to trade.", Item0 = room.Shop.Name });
            }
            else if (room == null && (full || lastRoomID != -1))
            {
                G.Speak("You are in a hallway.");
            }
            // Recorded after speaking, so the next call compares against this place.
            lastRoomID = room == null ? -1 : room.ID;
            var items = Player.GetPlayerLocationInventory().Items;
            if (items.Count > 0)
            {
                G.Speak(new SpeakAttributes() { Text = "You see |0| here.", Item0 = items.GetSAPIList() });
            }
            // Every description also resets the directional wind and door sounds for the new cell.
            UpdateAmbience();
        }

        /// <summary>
        /// Searching may uncover a hidden door beside the party.
        /// </summary>
        void Search()
        {
            G.Speak("You search the walls.");
            // Thread.Sleep blocks the game thread, so the whole game pauses during the search.
            Thread.Sleep(G.Base_Search_Wait);
            Dungeon d = G.Dungeon[player.Floor];
            AdvanceTime(1);
            foreach (Point p in new[] { new Point(player.Position.X, player.Position.Y - 1), new Point(player.Position.X, player.Position.Y + 1), new Point(player.Position.X + 1, player.Position.Y), new Point(player.Position.X - 1, player.Position.Y) })
            {
                // Neighbours outside the inflated grid, which is twice the dungeon's size on each
                // axis, are skipped.
                if (p.X < 0 || p.Y < 0 || p.X >= d.MaxSizeX * 2 || p.Y >= d.MaxSizeY * 2) continue;
                Cell c = d.InflatedGrid[p.X, p.Y];
                // Only hidden cells already marked as visited can be found.
                if (c.Hidden && c.Visited)
                {
                    // The party's best Intelligence sets the chance. The roll must not exceed a
                    // tenth of it, so Intelligence 30 needs a roll of 3 or less.
                    float skill = player.ActiveHeroes.Max(h => h.Intelligence);
                    if (MyMath.RandomNumber(0, G.Secret_Door_Difficulty) <= skill / 10f)
                    {
                        // Search stops at the first door found and reveals at most one per search.
                        c.Hidden = false;
                        G.soundBank.PlayCue("MysterySound");
                        G.Speak("You find a secret door!");
                        UpdateAmbience();
                        return;
                    }
                }
            }
            G.Speak("You find nothing.");
        }

        void TakeStairs(bool down)
        {
            Room room = RoomHere();
            // Stairs work only in a room that has a stair in the direction asked for.
            if (room == null || (down && !room.Downstair) || (!down && !room.Upstair))
            {
                G.SpeakAsync(down ? "There are no stairs leading down here." : "There are no stairs leading up here.");
                return;
            }
            if (down) GoDown();
            else GoUp();
        }

        /// <summary>
        /// A few branch points below the town and above the dungeon's last floor, each offering a
        /// couple of branches with their boss battles; a new dungeon also gets the final battle in
        /// a room of G.FinalLevel, where the dungeon has that floor.
        /// </summary>
        void MakeBranchPointsAndFinalBattle()
        {
            // The final battle is placed only in a newly built dungeon that reaches G.FinalLevel.
            // A loaded world already holds it.
            if (!worldData.Loaded && G.FinalLevel < G.Max_Dungeon_Depth) PlaceEncounter(G.Dungeon[G.FinalLevel], BranchEncounter.TheGatesOfAlyssandria());
            // Each point offers two branches. The three numbers are the DungeonSize range's ends
            // and the hall straightness.
            var offers = new[]
            {
                new[] { BranchOffer(0, "The Goblin Stronghold", DungeonBranchTypes.GoblinStronghold, BranchEncounter.GoblinStronghold(), 10, 10, 30), BranchOffer(0, "The Old Mine-Works", DungeonBranchTypes.OldMineWorks, BranchEncounter.OldMineWorks(), 12, 8, 60) },
                new[] { BranchOffer(1, "The Ossuary of Alyssandria", DungeonBranchTypes.AlyssandriaOssuary, BranchEncounter.Ossuary(), 10, 10, 20), BranchOffer(1, "The Walls of Nature", DungeonBranchTypes.WallsOfNature, BranchEncounter.TheElements(), 12, 12, 10) },
                new[] { BranchOffer(2, "Ogmok's Mound", DungeonBranchTypes.OgmoksMound, BranchEncounter.OgmoksMound(), 8, 8, 40), BranchOffer(2, "The Neverkeep", DungeonBranchTypes.Neverkeep, BranchEncounter.TheNeverkeep(), 10, 10, 0) }
            };
            // Each point has a span of floors of its own: its Level, then its 2 or 3 branch floors,
            // which end above the dungeon's last floor so that the boss has a down stair to guard.
            int span = (G.Max_Dungeon_Depth - 2 - G.MainTownLevel) / offers.Length;
            // Example values: with G.Max_Dungeon_Depth 20 and G.MainTownLevel 3, span is (20 - 2 -
            // 3) / 3 = 5, so the LevelRanges are 4–6, 9–11 and 14–16.
            dungeonBranches = new List<DungeonBranch>();
            for (int i = 0; i < offers.Length; i++)
            {
                int top = G.MainTownLevel + 1 + i * span;
                var point = new DungeonBranch { Id = i, LevelRange = new IntRange(top, top + span - 3), DepthRange = new IntRange(2, 4), Branches = offers[i].ToList() };
                // Level and Depth are drawn once, here. BottomLevel is the last floor the chosen
                // branch rebuilds.
                point.Level = point.LevelRange.GetRandom();
                point.Depth = point.DepthRange.GetRandom();
                point.BottomLevel = point.Level + point.Depth;
                dungeonBranches.Add(point);
            }
        }

        DungeonBranchDescription BranchOffer(int pointId, string name, DungeonBranchTypes type, EncounterSpecific boss, int sizeX, int sizeY, int straightness)
        {
            // Every branch shares the room size, rooms per floor, hall sparsity and theme values
            // given here.
            return new DungeonBranchDescription { BranchID = pointId, Name = name, BranchType = type, BossBattle = boss, DungeonSize = new IntRange(sizeX, sizeY), DungeonRoomSize = new IntRange(2, 3), DungeonNumberOfRoomsPerFloor = new IntRange(3, 6), DungeonHallStraightness = straightness, DungeonHallSparcity = 7, ThemeAsset = "MainTheme", ThemeVolume = 0f };
        }

        /// <summary>
        /// The down stair of a branch point's Level first offers the point's branches (Escape
        /// stays). The branch menu's choice sets the branch on the party while it still stands on
        /// the Level (arriving there clears it): the floors down to BottomLevel are then made in
        /// the branch's shape, with its boss guarding the last down stair.
        /// </summary>
        bool OfferBranches()
        {
            // Only a point whose Level is the current floor applies. Elsewhere GoDown goes on as
            // usual.
            DungeonBranch point = dungeonBranches.FirstOrDefault(b => b.Level == player.Floor);
            if (point == null) return false;
            // With no branch chosen, the menu opens and GoDown is stopped. The party takes the
            // stairs again after choosing.
            if (point.ChosenBranch == null)
            {
                Menu m = NewMenu(MenuType.ChooseBranch, true);
                m.Name = "The way down divides. Choose a branch";
                foreach (DungeonBranchDescription b in point.Branches) m.MenuItems.Add(new MenuItem(b.Name, m.MenuItems.Count, b));
                G.ActiveMenu = m;
                return true;
            }
            // The floors are rebuilt only while the party is set on this point. Arriving on any
            // floor clears that setting, so later descents from Level don't rebuild again.
            if (player.CurrentDungeonBranch == point)
            {
                DungeonBranchDescription b = point.ChosenBranch;
                // Floors Level+1 through BottomLevel are replaced with new ones shaped by the
                // branch's size, room and hall settings.
                for (int f = point.Level + 1; f <= point.BottomLevel; f++)
                {
                    G.Dungeon[f] = new Dungeon(b.DungeonSize, b.DungeonRoomSize, b.DungeonNumberOfRoomsPerFloor, b.DungeonHallStraightness, b.DungeonHallSparcity, f, true);
                    // A lair on the floor that was there moves to a free cell of the new one.
                    foreach (MajorEncounter major in DungeonPopulation.MajorEncounters[f])
                    {
                        Cell free = Dungeon.GetRandomFreeCell(G.Dungeon[f], false);
                        major.Lair = new Point(free.X, free.Y);
                    }
                    // So do the foes of a quest taken for this floor.
                    foreach (Quest q in player.Quests.Where(q => q.Floor == f && !q.Completed))
                    {
                        // Quest foes go to the first room with no guardians and neither stair, and
                        // the quest is pointed at that room.
                        Room room = G.Dungeon[f].Rooms.First(r => r.Guardians.Count == 0 && !r.Downstair && !r.Upstair);
                        room.Guardians = q.Foes;
                        room.EncounterText = "You've found " + q.Foes[0].Named.The() + q.Foes[0].Name + ". A quest objective!";
                        q.RoomID = room.ID;
                    }
                }
                // The boss goes on BottomLevel. Returning false lets GoDown continue down the
                // stairs.
                PlaceEncounter(G.Dungeon[point.BottomLevel], b.BossBattle);
            }
            return false;
        }

        /// <summary>
        /// Puts a boss battle in its room as a lair, with its text and exploit: on the down stair,
        /// or in any room but the one with the up stair. A mirror encounter fights copies of the
        /// party's heroes.
        /// </summary>
        void PlaceEncounter(Dungeon d, EncounterSpecific e)
        {
            // A StairDown boss guards the down stair's room. Any other boss goes in a random room
            // cell.
            Cell cell = e.LocationType == LocationTypes.StairDown ? Dungeon.GetRoomDownStairCell(d) : Dungeon.GetRandomRoomCell(d, false, false);
            Room room = d.Rooms.First(r => r.ID == cell.RoomID);
            // A mirror encounter is filled with copies of the party's active heroes at placement
            // time, instead of the encounter's own actors.
            room.Guardians = e.Special == SpecialEncounters.MirrorEncounter ? MirrorImages() : e.Actors;
            room.EncounterText = e.EncounterText;
            room.EncounterExploit = e.EncounterExploit;
            // Left inactive so that CheckRoomEncounter starts it the first time the party steps
            // in.
            room.EncounterActive = false;
        }

        /// <summary>
        /// The party's mirror image: a copy of each hero with its statistics, a little weaker,
        /// clumsier and slower.
        /// </summary>
        List<Actor> MirrorImages()
        {
            var images = new List<Actor>();
            foreach (Actor hero in player.ActiveHeroes)
            {
                // Each copy is marked as a clone and is not player controlled, so it fights on the
                // foes' side.
                Actor image = (Actor)hero.Clone();
                image.IsClone = true;
                image.IsPlayerCharacter = false;
                image.ControlledBy = null;
                image.AI.TargetNPC = false;
                image.FirstName = hero.Name.Trim() + "'s reflection";
                image.LastName = "";
                // Three attributes are cut to 90%: Strength 50 becomes 45.
                image.Strength *= .9f;
                image.Coordination *= .9f;
                image.Speed *= .9f;
                images.Add(image);
            }
            return images;
        }

        /// <summary>
        /// The party is in a branch on the floors below its point's Level down to BottomLevel,
        /// and hears the branch's theme there.
        /// </summary>
        void EnterBranchOfFloor()
        {
            // A branch's floors run from just below its Level down to BottomLevel. With Level 6
            // and BottomLevel 9, floors 7 to 9 count, and floor 6 does not.
            player.CurrentDungeonBranch = dungeonBranches.FirstOrDefault(b => b.ChosenBranch != null && player.Floor > b.Level && player.Floor <= b.BottomLevel);
            gameMedia.FadeOutAndGoto(FloorTheme(), G.Fade_Standard);
        }

        GameMusic FloorTheme()
        {
            if (player.CurrentDungeonBranch == null) return gameMedia.UpperDungeonBackground;
            DungeonBranchDescription b = player.CurrentDungeonBranch.ChosenBranch;
            // A branch's theme is loaded the first time it is needed and kept on its description
            // after that.
            if (b.BranchTheme == null) b.BranchTheme = new GameMusic(content.Load<Song>(b.ThemeAsset), b.ThemeVolume);
            return b.BranchTheme;
        }

        /// <summary>
        /// Down one floor; the town lies between the floor above G.MainTownLevel and that floor.
        /// </summary>
        void GoDown()
        {
            // Stairs down from the dungeon's last floor lead nowhere.
            if (player.Floor + 1 >= G.Max_Dungeon_Depth)
            {
                G.SpeakAsync("The stairs end in rubble.");
                return;
            }
            // The town sits between floors MainTownLevel-1 and MainTownLevel. Going down from the
            // floor above it enters the town first.
            if (player.Floor + 1 == G.MainTownLevel && !G.InTown)
            {
                EnterTown(TownEnterState.FromAbove);
                return;
            }
            // A branch point can stop the descent by opening its branch menu.
            if (OfferBranches()) return;
            G.soundBank.PlayCue("chaindoorclose");
            player.Floor += 1;
            player.Descend(G.Dungeon[player.Floor]);
            ArriveOnFloor();
        }

        void GoUp()
        {
            if (player.Floor == 0)
            {
                G.SpeakAsync("The way out is sealed.");
                return;
            }
            // Going up from MainTownLevel also passes through the town.
            if (player.Floor == G.MainTownLevel)
            {
                EnterTown(TownEnterState.FromBelow);
                return;
            }
            G.soundBank.PlayCue("chaindoorclose");
            player.Floor -= 1;
            player.Ascend(G.Dungeon[player.Floor]);
            ArriveOnFloor();
        }

        void ArriveOnFloor()
        {
            Player.currentDungeon = G.Dungeon[player.Floor];
            G.Dungeon[player.Floor].Explored[player.Position.X, player.Position.Y] = true;
            // The step count restarts, so the Grace_Steps check in CheckRandomEncounter keeps
            // random encounters away for the first steps on a floor.
            player.StepsSinceLastEncounter = 0;
            lastRoomID = -1;
            // The branch is worked out again on every arrival, which also clears it on a branch
            // point's own Level.
            EnterBranchOfFloor();
            // The first floor uses one rain level, and every deeper floor uses the other.
            G.Rain.SetVariable("Volume", player.Floor == 0 ? G.RainAmbienceLevel1 : G.RainAmbienceLevel2);
            DescribeLocation(true);
            // Every floor change writes an autosave.
            new SaveGameData(player, wp, G.Dungeon, craftsmen, spellTracker, dungeonBranches, true);
        }

        /// <summary>
        /// Opens the town window; the game ignores its own keys until the party leaves the town by
        /// the stairs (period down, comma up).
        /// </summary>
        void EnterTown(TownEnterState from)
        {
            // The current town is kept because the window is about to be replaced. Its state
            // carries over once it has been initialized.
            TownInfo town = G.MainTownForm.Town;
            G.TownEntered = from;
            StopAmbience();
            G.Speak(new SpeakAttributes() { Text = "You arrive in |0|.", Item0 = G.TownName });
            G.MainTownForm = new formTown();
            if (town != null && town.Initialized) G.MainTownForm.Town = town;
            town = G.MainTownForm.Town;
            town.TownEntered = from;
            G.InputDisabled = true;
            G.Town.Play();
            G.MainTownForm.FormClosed += new FormClosedEventHandler(townForm_FormClosed);
            // The town window is modeless. Update keeps running but ignores the game's keys while
            // InputDisabled is set.
            G.MainTownForm.Show();
            G.MainTownForm.Activate();
        }

        void townForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            var town = (formTown)sender;
            G.Town.Stop(AudioStopOptions.Immediate);
            G.InTown = false;
            G.InputDisabled = false;
            // If the game ended while in town, the party is not placed on any floor.
            if (!gameActive) return;
            // Leaving down puts the party on MainTownLevel, and leaving up puts it on the floor
            // above.
            if (town.State == TownState.LeavingDown)
            {
                player.Floor = G.MainTownLevel;
                player.Descend(G.Dungeon[player.Floor]);
            }
            else
            {
                player.Floor = G.MainTownLevel - 1;
                player.Ascend(G.Dungeon[player.Floor]);
            }
            ArriveOnFloor();
        }

        /// <summary>
        /// Entering a room that holds a lair, a quest's foes, someone to rescue, a shop, or a
        /// major encounter's lair starts what waits there.
        /// </summary>
        bool CheckRoomEncounter(Dungeon d)
        {
            Cell cell = d.InflatedGrid[player.Position.X, player.Position.Y];
            // A major encounter's lair fights when any of its actors live, even in a hallway, and
            // it takes precedence over the room's encounter.
            var major = DungeonPopulation.MajorEncounters[player.Floor].FirstOrDefault(m => m.Lair.X == player.Position.X && m.Lair.Y == player.Position.Y && m.Actors.Any(a => !a.Dead));
            if (major != null)
            {
                StartEncounter(EncounterTypes.MajorEncounter, major, major.Actors.Where(a => !a.Dead).ToList());
                return true;
            }
            if (!cell.Room) return false;
            Room room = d.Rooms.FirstOrDefault(r => r.ID == cell.RoomID);
            // A room fights only when it has living guardians and its encounter is not already
            // marked active.
            if (room == null || room.EncounterActive || room.Guardians == null || room.Guardians.Count(a => !a.Dead) == 0) return false;
            EncounterTypes type = EncounterTypes.Lair;
            // The encounter type is the first that applies: a quest for this room and floor, then
            // friendlies to rescue, then the final floor, otherwise a lair.
            if (player.Quests.Any(q => q.RoomID == room.ID && q.Floor == player.Floor)) type = EncounterTypes.Quest;
            else if (room.Friendlies != null && room.Friendlies.Count > 0) type = EncounterTypes.Rescue;
            else if (player.Floor == G.FinalLevel) type = EncounterTypes.FinalBattle;
            if (!string.IsNullOrEmpty(room.EncounterText)) G.Speak(room.EncounterText);
            // The room is marked active before the battle. While it stays so, stepping in again
            // does not restart it.
            room.EncounterActive = true;
            StartEncounter(type, room, room.Guardians.Where(a => !a.Dead).ToList());
            // The exploit is set after StartEncounter, because StartEncounter replaces the
            // encounter object.
            if (!string.IsNullOrEmpty(room.EncounterExploit)) encounter.EncounterExploit = room.EncounterExploit;
            return true;
        }

        void CheckRandomEncounter()
        {
            if (player.StepsSinceLastEncounter < G.Grace_Steps) return;
            // A roll above the base encounter rate means no encounter on this step.
            if (MyMath.RandomNumber(0, 1) > G.Dungeon_Base_Encounter_Rate) return;
            var foes = dp.GetEncounter(new GetEncounterAttributes { Floor = player.Floor });
            if (foes == null || foes.Count == 0) return;
            // The step count restarts only when foes were actually found.
            player.StepsSinceLastEncounter = 0;
            StartEncounter(EncounterTypes.None, null, foes);
        }

        void StartEncounter(EncounterTypes type, object related, List<Actor> foes)
        {
            // The wind and door cues pause for the battle. The first description after it starts
            // them again.
            PauseAmbience();
            encounter = new Encounter(type, related, G.Dungeon[player.Floor], player, spellTracker, unlockedList, gameMedia);
            // Only heroes that are not dead enter the battle.
            encounter.Heroes = player.Hero.Where(h => !h.Dead).ToList();
            encounter.Foes = foes;
            // Aggregate needs at least one foe. Each caller passes a non-empty list, so the names
            // join as "x, y, z".
            G.Speak(new SpeakAttributes() { Text = "You are attacked by |0|!", Item0 = foes.Select(f => SH.AAn(f) + f.Name).ToList().Aggregate((a, b) => a + ", " + b) });
            encounter.Initialize();
            encounter.Active = true;
            encounterWasActive = true;
            Menu m = new Menu();
            m.AddSelection(new MenuItem("None", 0));
            m.Type = MenuType.Battle;
            m.CanCancel = false;
            m.ReturnToPrevious = false;
            // The battle menu starts waiting: it is not spoken and takes no keys until the
            // encounter hands a hero its menu.
            m.Wait = true;
            m.Active = true;
            G.ActiveMenu = m;
        }

        /// <summary>
        /// After a battle the party goes on exploring, or the adventure ends when no hero stands.
        /// </summary>
        void FinishEncounter()
        {
            // The battle menu closes before any of the outcomes below.
            G.ActiveMenu.Active = false;
            if (player.AllHeroesDefeated)
            {
                EndGame();
                return;
            }
            // Winning the game ends the adventure in the same way, through EndGame's score menu.
            if (encounter.WonGame)
            {
                EndGame();
                return;
            }
            // Every hero, including the fallen, gets its battle state reset.
            foreach (Actor h in player.Hero) h.ResetBattle();
            gameMedia.FadeOutAndGoto(FloorTheme(), G.Fade_Standard);
            // Describing the place again also restarts the ambience paused by StartEncounter.
            DescribeLocation(false);
        }

        /// <summary>
        /// Opens a chest or another container: what it holds drops to the floor here.
        /// </summary>
        void OpenChest(Item chest, Menu menu)
        {
            G.soundBank.PlayCue("chaindooropen");
            // The contents are copied first so the loop below can remove items from the chest
            // while going through the copy.
            var inside = chest.Contains.ToList();
            var here = Player.GetPlayerLocationInventory();
            if (chest.GoldContained > 0)
            {
                player.Gold += chest.GoldContained;
                G.soundBank.PlayCue("Coins");
                G.Speak(new SpeakAttributes() { Text = "You find |0| gold.", Item0 = chest.GoldContained.ToString() });
                // The gold is zeroed so reopening the chest gives nothing more.
                chest.GoldContained = 0;
            }
            if (inside.Count == 0)
            {
                G.Speak(new SpeakAttributes() { Text = "The |0| is empty.", Item0 = chest.Name });
                return;
            }
            G.Speak(new SpeakAttributes() { Text = "Inside the |0| you find |1|.", Item0 = chest.Name, Item1 = inside.GetSAPIList() });
            foreach (Item i in inside)
            {
                chest.Contains.Remove(i);
                here.Items.Add(i);
                // Each item moved to the ground is appended to the menu, with IDs continuing from
                // the current count.
                menu.AddSelection(new MenuItem(i.Name, menu.MenuItems.Count, i));
            }
            menu.Changed = true;
        }

        void spellTracker_ActorDiedFromCondition(object sender, SpellTrackerEventArgs e)
        {
            // Outside battle, a hero killed by a condition ends the game once no hero stands, just
            // as Update would.
            if (gameActive && !encounter.Active && player.AllHeroesDefeated) EndGame();
        }
    }
}
