/*
 * Holds the game's shared state as static fields of G. These include tuning numbers, the GameData
 * context, the audio engine and banks, the speech synthesizer, forms and lookup tables. Static
 * initializers run in textual order the first time G is touched, so a field that reads another
 * must stay below it, and a data or sound file that fails to load makes that first use fail.
 * LoadJobs, LoadRaceAbilities and LoadRaceSkills turn GameData rows into maps keyed by monster
 * type. Speak fills numbered placeholders and hands the text to the backend chosen by Mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Speech.Synthesis;
using System.Runtime.InteropServices;
using System.Data.Linq;
using System.Net;
using System.Windows.Forms;

namespace AudioGame1
{
    public class G
    {
        /// <summary>
        /// Mode starts as None, and neither Speak nor SpeakCancel has a case for None, so nothing
        /// is spoken until startup code sets a backend.
        /// </summary>
        public static SpeakMode Mode = SpeakMode.None;
        /// <summary>
        /// Created on first use by Speak or SpeakCancel in WE mode, then reused for every later
        /// call.
        /// </summary>
        public static GWSPEAKLib.SpeakClass WESpeak = null;
        /// <summary>
        /// The Dungeon array initializer further down reads this, so changing the value after G is
        /// initialized does not resize that array.
        /// </summary>
        public static int Max_Dungeon_Depth = 25;
        public static bool Testing = false;
        public static string Version = " 1.01 ";

        public static int Grace_Steps = 7;

        /// <summary>
        /// Returns true only when DNS resolution of a fixed public host name succeeds; any
        /// exception, such as no network or a lookup failure, yields false. It checks name lookup
        /// alone, not that the host answers, and it blocks the caller until the lookup ends or
        /// times out.
        /// </summary>
        public static bool HasConnection()
        {
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry("www.google.com");

            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        public static string Communicator = "http://www.game-maker.example/game_communicator.aspx";

        /// <summary>
        /// Queries WMI for local fixed disks (drive type 3), picks the one whose name sorts first,
        /// and strips the colon from its name. It then looks that drive up again by device id and
        /// returns its VolumeSerialNumber as a string.
        /// </summary>
        public static string B()
        {
            var disks = new System.Management.SelectQuery("select name from win32_logicaldisk where drivetype=3");
            var driveSearcher = new System.Management.ManagementObjectSearcher(disks);
            var drivesList = new List<System.Management.ManagementObject>();

            foreach (System.Management.ManagementObject drive in driveSearcher.Get())
            {
                drivesList.Add(drive);
            }
            // For drives "D:" and "C:", ordering picks "C:", the name becomes "C", and the second
            // query uses deviceid "C:". With no fixed disk, FirstOrDefault returns null and
            // reading its name throws NullReferenceException.
            System.Management.ManagementObject disk = drivesList.OrderBy(m => m["name"].ToString()).FirstOrDefault();
            string name = disk["name"].ToString().Replace(':', ' ').Trim();
            var drive1 = new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"" + name + ":\"");
            drive1.Get();
            string serialNumber = drive1["VolumeSerialNumber"].ToString();
            return serialNumber;
        }

        public static TownEnterState TownEntered;

        /// <summary>
        /// Joins each job to its race rows so that every pairing carries the race's monster type,
        /// then fills MonsterJobCompatibility with the jobs each monster type may take. Every job
        /// row goes into G.Jobs, but only pairings that pass the filters reach the compatibility
        /// map. UnlockedList and Full are read at the moment of the call.
        /// </summary>
        public static void LoadJobs()
        {
            var q = from j in GameData.JobMasters
                    join r in GameData.JobRaces on j.Job_id equals r.Job_id
                    select new
                    {
                        // The nullable type keeps a null race type representable, but .Value further down
                        // requires every joined race to have one.
                        MonsterID = r.RaceMaster.Race_monster_type,
                        JobType = j.Job_id,
                        MustUnlock = j.Must_unlock,
                        AIOnly = j.Ai_only
                    };

            G.Jobs.AddRange(from j in GameData.JobMasters select j);

            foreach (var v in q)
            {

                // A must-unlock job is kept only if UnlockedList holds it. AI-only jobs, and the
                // pet jobs in the switch below, are kept only while Full is true, which is its
                // initial value.
                if (v.MustUnlock == true && !UnlockedList.ContainsJob(v.JobType)) continue;

                if (v.AIOnly == true && !Full) continue;
                switch (v.JobType)
                {
                    case (int)AudioGame1.Jobs.Pets_Cat:
                    case (int)AudioGame1.Jobs.Pets_Dog:
                    case (int)AudioGame1.Jobs.Pets_Horse:
                    case (int)AudioGame1.Jobs.Pets_Monster:
                    case (int)AudioGame1.Jobs.Pets_Ostrich:
                    case (int)AudioGame1.Jobs.Pets_Parrot:
                    case (int)AudioGame1.Jobs.Pets_Tiger: if (!Full) continue; break;
                }




                // Dictionary.Add throws ArgumentException when the monster type already has a
                // list, and the empty catch turns that into creating the list only on the first
                // pairing for that type.
                try
                {
                    G.MonsterJobCompatibility.Add((MonsterTypes)v.MonsterID.Value, new List<Jobs>());
                }
                catch
                { }

                // Two races can share a monster type, so one job can arrive more than once for the
                // same type; this check keeps each job listed once.
                if (!G.MonsterJobCompatibility[(MonsterTypes)v.MonsterID.Value].Contains((Jobs)v.JobType))
                {
                    G.MonsterJobCompatibility[(MonsterTypes)v.MonsterID.Value].Add((Jobs)v.JobType);
                }

            }
        }

        /// <summary>
        /// Filled by LoadRaceSkills with, for each monster type, the skills of its race in the
        /// order the rows are read.
        /// </summary>
        public static Dictionary<MonsterTypes, List<Skill>> RaceSkills = new Dictionary<MonsterTypes, List<Skill>>();
        /// <summary>
        /// Walks every race-ability row, makes sure the race has a list in RaceAbilities, and adds
        /// a new ability object for the eleven IDs the switch handles. Each object is marked Racial
        /// and gets the master row's description. Rows with any other ability ID add nothing,
        /// although their race still gets a list, possibly empty.
        /// </summary>
        public static void LoadRaceAbilities()
        {
            var q = from a in GameData.RaceAbilityDistros
                    select a;


            foreach (var s in q)
            {
                try
                {
                    // Same create-once pattern as LoadJobs: Add throws for a race that already has
                    // a list, and the catch leaves that list in place.
                    G.RaceAbilities.Add((MonsterTypes)s.Race_id, new List<AbilityMold>());
                }
                catch
                { }

                // Each row builds its own new instance, so two races with the same ability never
                // share one object.
                switch ((AbilityID)s.AbilityMaster.Ability_id)
                {

                    case AbilityID.SubDivide: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new AbilityDivide() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.Hide: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new AbilityHide() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.Confusion: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicConfusion() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.Berzerk: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicBerzerk() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.Haste: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicHaste() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.Web: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicWeb() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.BreatheFire: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new AbilityBreatheFire() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.FireBolt: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicFireBolt() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.Lightning: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicLightning() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.RockFall: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicRockFall() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                    case AbilityID.Surge: G.RaceAbilities[(MonsterTypes)s.Race_id].Add(new MagicSurge() { Description = s.AbilityMaster.Ability_description, AbilityID = (AbilityID)s.Ability_id, Racial = true }); break;
                }


            }
        }

        /// <summary>
        /// Builds a Skill from each race-skill row and its master row and files it under the race
        /// in RaceSkills. A must-acquire skill starts at Level 0 but keeps the master default as
        /// InitialLevel: Must_acquire true with Default_value 3 gives Level 0 and InitialLevel 3,
        /// otherwise both are 3. Null numeric columns become 0 and null armor or weapon flags
        /// become false.
        /// </summary>
        public static void LoadRaceSkills()
        {
            var q = from s in GameData.RaceSkillDistros
                    select s;

            foreach (var r in q)
            {
                try
                {
                    // The first row for a race creates its list holding this skill; for later rows
                    // Add throws ArgumentException on the existing key, and the catch appends the
                    // same skill to that list instead.
                    G.RaceSkills.Add((MonsterTypes)r.Race_id, new List<Skill>() { new Skill() { Name = r.SkillMaster.Skill_name, Description = r.SkillMaster.Skill_description, Type = (SkillTypes)r.Skill_id, Level = (r.Must_acquire == true) ? 0 : (r.SkillMaster.Default_value ?? 0), MaxLevel = r.Max_power ?? 0, AquireCost = r.Acquire_cost ?? 0, Cost = r.Cost ?? 0, InitialLevel = r.SkillMaster.Default_value ?? 0, ArmorSkill = r.SkillMaster.Armor_skill ?? false, WeaponSkill = r.SkillMaster.Weapon_skill ?? false } });
                }
                catch
                {
                    G.RaceSkills[(MonsterTypes)r.Race_id].Add(new Skill() { Name = r.SkillMaster.Skill_name, Description = r.SkillMaster.Skill_description, Type = (SkillTypes)r.Skill_id, Level = (r.Must_acquire == true) ? 0 : (r.SkillMaster.Default_value ?? 0), MaxLevel = r.Max_power ?? 0, AquireCost = r.Acquire_cost ?? 0, Cost = r.Cost ?? 0, InitialLevel = r.SkillMaster.Default_value ?? 0, ArmorSkill = r.SkillMaster.Armor_skill ?? false, WeaponSkill = r.SkillMaster.Weapon_skill ?? false });
                }
            }

        }

        public static float RainAmbienceLevel1 = 55;
        public static float RainAmbienceLevel2 = 35;

        


        public static float Base_Secret_Room_Chance = .4f;
        public static List<JobMaster> Jobs = new List<JobMaster>();
        /// <summary>
        /// Loaded from a path relative to the current directory when G is first used; if loading
        /// throws, that first use fails with a TypeInitializationException.
        /// </summary>
        public static System.Xml.Linq.XDocument Translations = XDocument.Load("Data\\EntombedStrings.xml");
        public static SpellTracker SpellTracker = new SpellTracker();
        /// <summary>
        /// One of three factors in the sleep after a blocking non-SAPI call: this value times
        /// Preferences.ScreenReaderWait times the word count, in milliseconds.
        /// </summary>
        public static int ScreenReaderWaitTime = 10;
        public static string Language = "English";
        /// <summary>
        /// Routes through Speak with NoAsync left false, so in SAPI mode the text is queued
        /// asynchronously. If Speak throws, an error message is spoken instead, and a second
        /// failure propagates.
        /// </summary>
        public static void SpeakAsync(string toSpeak)
        {
            try
            {

                Speak(toSpeak);

            }
            catch
            { Speak("Error speaking text."); }

        }
        /// <summary>
        /// HpMax and MpMax map to 1, and every other stat maps to 100.
        /// </summary>
        public static int PerkTypeMultiplier(PerkStat stat)
        {
            switch (stat)
            {
                case PerkStat.HpMax: return 1;
                case PerkStat.MpMax: return 1;
                default: return 100;
            }
        }

        /// <summary>
        /// Builds a new list of new spell objects on each call, so a caller can change or keep its
        /// copies without affecting other callers.
        /// </summary>
        public static List<MagicMold> Magic()
        {
            var m = new List<MagicMold>() {
            new MagicGrow(),
            new MagicHarm(),
            new MagicHeal(),
            new MagicIdentify(),
            new MagicShrink(),
            new MagicLightning(),
            new MagicReattach(),
            new MagicLocateSecret(),
            new MagicPolymorph(),
            new MagicBanishUndead(),
            new MagicCharm(),
            new MagicFireBolt(),
            new MagicIceBlast(),
            new MagicRegeneration(),
            new MagicReincarnate(),
            new MagicSummonAnimal(),
            new MagicSummonSkeleton(),
            new MagicBerzerk(),
            new MagicBlizzard(),
            new MagicConfusion(),
            new MagicCurse(),
            new MagicDistract(),
            new MagicEmpower(),
            new MagicEnlighten(),
            new MagicFocus(),
            new MagicHaste(),
            new MagicMystify(),
            new MagicParalyze(),
            new MagicPetrify(),
            new MagicRayOfDestruction(),
            new MagicRockFall(),
            new MagicSilence(),
            new MagicSleep(),
            new MagicSlow(),
            new MagicSurge(),
            new MagicUnholyLight(),
            new MagicWeb()};

            return m;
        }

        /// <summary>
        /// Each native DLL is loaded only when one of its functions is first called. A missing DLL
        /// throws DllNotFoundException at that call, and the fallback message in Speak's catch then
        /// fails the same way and propagates.
        /// </summary>
        [DllImport("External\\jfwapi.dll", CharSet = CharSet.Ansi)]
        public static extern bool JFWSayString(string message, bool interrupt);
        [DllImport("External\\SAAPI32.dll", EntryPoint = "SA_SayU", CharSet = CharSet.Ansi)]
        public static extern bool SA_Say(string msg);
        [DllImport("External\\SAAPI32.dll", CharSet = CharSet.Ansi)]
        public static extern bool SA_StopAudio();

        public static float Base_Stat_Modifier = 1f;

        /// <summary>
        /// SpeechSynthesizer.SelectVoice throws ArgumentException when no installed voice has
        /// exactly this name.
        /// </summary>
        public static void SelectVoice()
        {
            Synth.SelectVoice("Peter (British) SAPI5");
        }

        /// <summary>
        /// Classifies a type name by case-sensitive substring tests, with Actor checked before
        /// Item. "List&lt;Actor&gt;" gives ListActor, "Item" gives Item, and a name that contains
        /// both Actor and Item counts as an actor. A null name throws NullReferenceException.
        /// </summary>
        public static ObjectTypes GetObjectType(string type)
        {
            bool isList = type.Contains("List");

            if (type.Contains("Actor"))
                return isList ? ObjectTypes.ListActor : ObjectTypes.Actor;
            if (type.Contains("Item"))
                return isList ? ObjectTypes.ListItem : ObjectTypes.Item;
            return ObjectTypes.None;
        }

        /// <summary>
        /// Stops speech on the active backend. The Jaws case does this by sending an empty string
        /// with the interrupt flag set, and Mode None does nothing.
        /// </summary>
        public static void SpeakCancel()
        {
            switch (Mode)
            {
                case SpeakMode.SAPI: Synth.SpeakAsyncCancelAll(); break;
                case SpeakMode.Jaws: JFWSayString("", true); break;
                case SpeakMode.WE:
                    if (WESpeak == null) WESpeak = new GWSPEAKLib.SpeakClass();
                    WESpeak.Silence();
                    break;
                case SpeakMode.SA: SA_StopAudio(); break;
            }
        }

        public static void Speak(string text)
        {
            Speak(new SpeakAttributes() { Text = text });
        }

        /// <summary>
        /// Blocks the caller: SAPI speaks synchronously, and the other backends sleep for an
        /// estimated time after queuing the text.
        /// </summary>
        public static void SpeakNoAsync(string text)
        {
            Speak(new SpeakAttributes() { Text = text, NoAsync = true });
        }

        /// <summary>
        /// Optionally cancels current speech, fills placeholders, then dispatches on Mode.
        /// Placeholders |0| to |9| are replaced by Item0 to Item9: Text "You hit |0| for |1|
        /// damage" with Item0 "the rat" and Item1 "5" becomes "You hit the rat for 5 damage".
        /// </summary>
        public static void Speak(SpeakAttributes a)
        {
            if (a.CancelAll) SpeakCancel();

            string[] items = { a.Item0, a.Item1, a.Item2, a.Item3, a.Item4, a.Item5, a.Item6, a.Item7, a.Item8, a.Item9 };
            for (int i = 0; i < items.Length; i++)
            {
                // A null or empty item leaves its placeholder in the text, and Text must be
                // non-null whenever any item is set, because Replace is called on it.
                if (!string.IsNullOrEmpty(items[i]))
                    a.Text = a.Text.Replace("|" + i + "|", items[i]);
            }

            switch (Mode)
            {
                case SpeakMode.SAPI:
                    if (a.NoAsync)
                    {
                        // Synth.Speak returns only when the utterance has finished, and any
                        // failure here is ignored.
                        try { Synth.Speak(a.Text); }
                        catch { }
                    }
                    else
                    {
                        // If queuing fails, an error message is queued instead; if that also
                        // throws, the exception leaves Speak.
                        try { Synth.SpeakAsync(a.Text); }
                        catch { Synth.SpeakAsync("Error speaking text."); }
                    }
                    break;
                case SpeakMode.Jaws:
                    try
                    {
                        JFWSayString(a.Text, false);
                        // The text is queued with interrupt false, so it follows earlier speech.
                        // The thread then sleeps ScreenReaderWaitTime ×
                        // Preferences.ScreenReaderWait × words, with words counted by splitting on
                        // single spaces: a preference of 30 and "Go north now" give 10 × 30 × 3 =
                        // 900 ms.
                        if (a.NoAsync)
                            System.Threading.Thread.Sleep(ScreenReaderWaitTime * Preferences.ScreenReaderWait * a.Text.Split(' ').Length);
                    }
                    catch { JFWSayString("Error speaking text.", false); }
                    break;
                case SpeakMode.WE:
                    // Creation sits outside the try, so if constructing the speaker object throws,
                    // the exception leaves Speak.
                    if (WESpeak == null) WESpeak = new GWSPEAKLib.SpeakClass();
                    try
                    {
                        WESpeak.SpeakString(a.Text);
                        if (a.NoAsync)
                            System.Threading.Thread.Sleep(ScreenReaderWaitTime * Preferences.ScreenReaderWait * a.Text.Split(' ').Length);
                    }
                    catch { WESpeak.SpeakString("Error speaking text."); }
                    break;
                // Uses the same blocking wait estimate as the Jaws case.
                case SpeakMode.SA:
                    try
                    {
                        SA_Say(a.Text);
                        if (a.NoAsync)
                            System.Threading.Thread.Sleep(ScreenReaderWaitTime * Preferences.ScreenReaderWait * a.Text.Split(' ').Length);
                    }
                    catch { SA_Say("Error speaking text."); }
                    break;
            }
        }

        public static float Magic_Item_Probability = .05f;
        public static float Magic_Effect_Probability = .2f;
        public static float Weapon_Damage_Skill_Bonus = .05f;
        public static float Weapon_Accuracy_Skill_Bonus = .01f;
        public static float Weapon_Defense_Skill_Bonus = .01f;

        public static float Fade_Standard = .01f;
        public static float Fade_Quick = .03f;

        public static float Undead_Zombie_Rate = .06f;

        public static float AI_Use_Ability_Percentage = .4f;
        public static float AI_Use_Heal_Percentage = .7f;
        public static float AI_Use_Rez_Percentage = .9f;
        public static float AI_Use_Attack_Ability_Percentage = .5f;

        public static float Monster_Boss_Chance = .05f;
        public static float Default_Starting_MP = 100;
        public static int DayChangeThreshold = 2000;
        public static int Population_Per_Floor = 20;
        public static float Base_Shop_Chance_Per_Floor = .07f;
        public static float Base_Extra_Shop_Chance = .05f;

        public static float Base_Speed_Penalty_Unit = 1f;
        public static int Secondary_Job_Level = 2;
        public static float Secondary_Job_Chance = .3f;
        public static float Minimum_Coordination_Penalty = .9f;
        public static float Maximum_Item_Size_Ratio = 1.1f;
        public static float Maximum_Defender_Size_Ratio = 1.5f;
        public static float Base_Step_Percentage = .055f;

        public static float Base_Rest_Percentage = .02f;
        public static int Skill_Points_Per_Level = 1;
        public static int Maximum_Accuracy = 95;
        public static int Minimum_Accuracy = 5;
        public static float Pointed_Stick_In_Flesh_Percentage = .1f;
        public static float Base_HP_Regen_Rate = .1f;
        public static float Base_MP_Regen_Rate = .1f;
        public static int Base_Ability_Point_Restore_Time = 7;
        public static int Base_Rest_Iterations = 10;
        public static int Base_Rest_Wait = 500;
        public static float Maximum_Hardness = 10;
        public static float Aimed_Fatal_Penalty = .5f;
        public static float Aimed_NonFatal_Penalty = .8f;
        public static float Sitting_Attack_Penalty = .8f;
        public static float Defensive_Stance_Bonus = 2f;
        public static float Dungeon_Base_Encounter_Rate = .1f;
        public static int Base_Dungeon_Size = 244;
        public static float Percent_To_Explore = .4f;
        /// <summary>
        /// Computed once during type initialization from the three fields above it: 244 × .4 × .1 =
        /// 9.76, which the cast truncates to 9. Later changes to those inputs do not update it.
        /// </summary>
        public static int Encounters_Per_Floor = (int)(G.Base_Dungeon_Size * G.Percent_To_Explore * G.Dungeon_Base_Encounter_Rate);
        public static int Maximum_Year_Elapse = 25;
        public static int Minimum_Year_Elapse = 25;
        public static int Base_Stockpile_Decay_Elapse = 100;
        public static bool Real_Time_Battles = false;

        public static int Base_Attack_Delay_Penalty = 100;
        public static int Base_Inventory_Delay_Penalty = 0;
        public static int Base_PickUpDrop_Delay_Penalty = 100;
        public static int Base_Defend_Delay_Penalty = 100;
        public static int Base_Throw_Delay_Penalty = 100;
        public static int Base_Flee_Delay_Penalty = 100;
        public static int Base_Item_Use_Delay_Penalty = 100;
        public static form_Debug Debug = new form_Debug();
        /// <summary>
        /// Shared by SAPI-mode Speak, SpeakCancel and SelectVoice.
        /// </summary>
        public static SpeechSynthesizer Synth = new SpeechSynthesizer();
        public static int Spell_ID = 0;
        public static Shop CurrentShop = new Shop(false);
        public static double Experience_Per_Danger_Level = 100;
        public static int Score_Per_Danger_Level = 10;
        public static float Secret_Door_Difficulty = 5;
        public static int Base_Search_Wait = 200;
        public static float Base_Stat_Increase_Minimum = .025f;
        public static float Base_Stat_Increase_Maximum = .05f;
        public static float Base_HP_Increase_Minimum = 1f;
        public static float Base_HP_Increase_Maximum = 10f;
        public static float Base_MP_Increase_Minimum = 1f;
        public static float Base_MP_Increase_Maximum = 10f;

        public static Menu ActiveMenu = new Menu();
        public static int MainTownLevel = 2;
        public static string TownName = "Twilight Town";
        public static int TownPortalThreshold = 35;
        public static bool RegistrationActive = false;
        public static bool Full = true;


        public static bool PlayingIntro = true;

        public static Preferences Preferences = new Preferences();
        public static decimal Counter = 0;
        public static int FinalLevel = 26;
        /// <summary>
        /// Uses Max_Dungeon_Depth, which is declared earlier and so already holds 25; valid indexes
        /// are 0 to 24.
        /// </summary>
        public static Dungeon[] Dungeon = new Dungeon[Max_Dungeon_Depth];
        public static int Full_Final = 26;
        public static int QuestScore = 20;
        public static bool InLoadMenu = false;
        public static List<string> LastActions = new List<string>();
        public static float Hide_Armor_Chance = .75f;
        public static float Chain_Armor_Chance = .4f;
        public static float Scale_Armor_Chance = .5f;
        public static GameMusic MusicFinalBattle = null;
        public static GameMusic MusicFinal = null;
        public static GameMusic MainTheme = null;
        public static float Identify_Cost = 20f;
        public static float SetMagicFloorDivisor = .25f;


        public static formTown MainTownForm = new formTown(false);

        public static bool InputDisabled = false;
        public static bool InTown = false;
        /// <summary>
        /// The audio engine must exist before the wave and sound banks, and the two cues come from
        /// the sound bank, so these lines rely on their textual order. All paths are relative to
        /// the current directory.
        /// </summary>
        public static AudioEngine audioEngine = new AudioEngine("Content/Sounds/audiogame1.xgs");
        public static WaveBank waveBank = new WaveBank(audioEngine, "Content/Sounds/Wave Bank.xwb");
        public static SoundBank soundBank = new SoundBank(audioEngine, "Content/Sounds/Sound Bank.xsb");
        public static Cue Rain = soundBank.GetCue("Rain");
        public static Cue Town=soundBank.GetCue("TownAmbience");

        public static float Base_Item_Pick_Up_Chance = .4f;
        public static List<Actor> LastActorsKilled = new List<Actor>();

        /// <summary>
        /// The connection string is built from the working directory during type initialization, so
        /// the current directory at the first use of G decides which database file is opened.
        /// </summary>
        public static GameData_Sdf GameData = new GameData_Sdf("Data Source=" + Environment.CurrentDirectory + "\\Data\\GameData.sdf; Password=YOUR_DB_PASSWORD");
        public static UnlockedList UnlockedList = new UnlockedList();
        public static Settings Settings = new Settings();
        /// <summary>
        /// The most items one player may have listed in the bazaar at a time.
        /// </summary>
        public static int Max_Listings_In_Bazaar = 10;
        public static float Element_Effect_Probability = 1f;
        /// <summary>
        /// These maps are read only by methods, so their place at the end of the class is safe:
        /// every static initializer finishes before any method of G runs.
        /// </summary>
        public static Dictionary<MonsterTypes, List<Jobs>> MonsterJobCompatibility = new Dictionary<MonsterTypes, List<Jobs>>();
        public static Dictionary<MonsterTypes, List<AbilityMold>> RaceAbilities = new Dictionary<MonsterTypes, List<AbilityMold>>();
    }
}
