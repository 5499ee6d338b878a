/*
 * Holds the fields and constructor of one part of the game class: audio emitters, a listener and
 * cues for compass directions and doors, plus player, encounter, menu and creation state. The
 * constructor picks a speech mode when the preferences hold none, creates a graphics device
 * manager only when useGraphics is true, and shows the debug window when showDebugWindow is set.
 * It then attaches a handler to the spell tracker's death event and loads jobs, race skills, race
 * abilities, job abilities and materials, so this data is in place before any instance method of
 * the game runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AudioGame1
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        ContentManager content;
        Texture2D selection;

        #region Audio and Positioning-related fields

        double elapsed;

        /// <summary>
        /// Eight emitters, one per compass point and diagonal, are shared by one listener. There
        /// are only four direction cues and four door cues.
        /// </summary>
        AudioEmitter emitterNorth;  //Emitter NORTH
        AudioEmitter emitterSouth;  //Emitter SOUTH
        AudioEmitter emitterEast;  //Emitter EAST
        AudioEmitter emitterWest;  //Emitter WEST
        AudioEmitter emitterNorthWest;  //Emitter NORTHWEST
        AudioEmitter emitterNorthEast;  //Emitter NORTHEAST
        AudioEmitter emitterSouthWest;  //Emitter SOUTHWEST
        AudioEmitter emitterSouthEast;  //Emitter SOUTHEAST
        AudioListener listener;  //Our listener

        Cue cueNorth;
        Cue cueSouth;
        Cue cueEast;
        Cue cueWest;
        Cue doorNorth;
        Cue doorSouth;
        Cue doorEast;
        Cue doorWest;

        #endregion

        GameMedia gameMedia;
        /// <summary>
        /// Field initializers run before the constructor body, so preferences is already set when
        /// the constructor checks its speech mode.
        /// </summary>
        Preferences preferences = G.Preferences;
        Player player = new Player();
        PathFinder pathFinder;
        WorldPopulation wp;
        DungeonPopulation dp;

        Dictionary<MajorEncounter, int> majorEncounterDistances = new Dictionary<MajorEncounter, int>();

        InputHandler input = new InputHandler();
        Encounter encounter = new Encounter();
        Craftsman craftsmen = new Craftsman();
        OneCharResult genderChosen;
        SpellTracker spellTracker;

        double broadcastTimer = 0.0;

        int synthRate = 2;

        /// <summary>
        /// Both flags copy the same testing value, so the graphics device and the debug window are
        /// either both on or both off.
        /// </summary>
        bool useGraphics = G.Testing;

        bool showDebugWindow = G.Testing;

        bool gameActive = false;

        string version = G.Version + ". Please see wiki dot dungeon dash docs dot example for documentation on this version.";
        string lastTextEntered = "";

        int runningDayTotal = 0;

        HighScoreList highScoreList = new HighScoreList();
        UnlockedList unlockedList = G.UnlockedList;
        WorldData worldData  = new WorldData();

        Dictionary<SkillTypes, int> skillInitialValues = new Dictionary<SkillTypes, int>();

        Actor characterInCreation;

        Bones bones = new Bones();

        Actor actorHolding;

        /// <summary>
        /// Each value names a menu or prompt step. The current step is held in menuState.
        /// </summary>
        enum MenuState
        {
            None,
            Inventory,
            UsableItem,
            EquipOrUse,
            Wear,
            Wield,
            Craft,
            Prepare,
            Drop,
            ActorCollect,
            CharacterStats,
            GenderChosen,
            Hands,
            Torso,
            Legs,
            Feet,
            Head,
            Family,
            Neck,
            Exits,
            MixTransfer,
            Skarm,
            SkarmActorChosen,
            Racial,
            Ranged,
            Gun,
            Hurl,
            Guns,
            SpellCast,
            MagicSchoolChosen,
            Pray,
            Invoke,
            Directions,
            PlayerStats,
            SkillAssign,
            Skills,
            Knowledge,
            GameStats,
            SelectStats,
            TotalGems,
            Views,
            Internal,
            Debug,
            Password,
            JobType,
            Class,
            GodChosen,
            FinalizeCreation,
            HighScore,
            Map,
            ProtectiveGear,
            Challenge,
            LookAround,
            LookAroundPoint,
            Actors,
            Examine,
            ActorAction,
            CheckStats,
            Blessed,
            InDropMode
        }

        /// <summary>
        /// Starts at None, so no menu step is active when the game is first built.
        /// </summary>
        MenuState menuState = MenuState.None;

        Item usableItemSelected;
        MagicMold activeSpell;
        AbilityMold activeAbility;
        Actor activeActor;

        bool gameEnded = false;

        object activeObject;  //for navigating the verb menu.

        List<DungeonBranch> dungeonBranches = new List<DungeonBranch>();

        formMain mainWindow;
        public Game1()
        {
            // The check reads the preference but writes the global mode. For example, a preference
            // of None sets the mode to SAPI, and any other preference leaves the mode unchanged.
            if (preferences.SpeakMode == SpeakMode.None)
                G.Mode = SpeakMode.SAPI;

            // When useGraphics is false, graphics stays null, so any code that touches it must
            // depend on the same flag.
            if (useGraphics)
            {
                graphics = new GraphicsDeviceManager(this);
            }
            // This sets the root on the base class's content manager. The second manager created
            // next gets no root directory here.
            Content.RootDirectory = "Content";
            content = new ContentManager(Services);
            if (showDebugWindow)
                G.Debug.Show();
            spellTracker = G.SpellTracker;
            // The handler is attached once, when the game is constructed, and stays attached for
            // the life of the tracker.
            spellTracker.ActorDiedFromCondition += new SpellTracker.SpellTrackerEventHandler(spellTracker_ActorDiedFromCondition);
            // These loads run inside the constructor, before Run calls Initialize and LoadContent,
            // so those methods can rely on the loaded data.
            G.LoadJobs();
            G.LoadRaceSkills();
            G.LoadRaceAbilities();
            Job.LoadAbilitiesFromDatabase();
            Material.LoadMaterials();
        }
    }
}
