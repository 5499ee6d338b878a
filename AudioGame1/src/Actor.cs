using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    /// <summary>
    /// A hero or a monster: its name, race, jobs, stats, level and experience, and its body of
    /// parts with what it wears and wields. The battle side of the class (damage, death, the
    /// battle menu and the AI) is in Actor.Battle.cs. Saved games serialize actors with the
    /// player, so every field must be serializable.
    /// </summary>
    [Serializable]
    public partial class Actor
    {
        #region Identity

        static int nextID = 1;

        private int id;
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        private string firstName = "";
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value ?? ""; }
        }

        private string lastName = "";
        public string LastName
        {
            get { return lastName; }
            set { lastName = value ?? ""; }
        }

        private string prefix = "";

        /// <summary>
        /// True once the actor has a given name of its own. An unnamed actor is called by its
        /// race and job, "Goblin Thief" for example.
        /// </summary>
        private bool named;
        public bool Named
        {
            get { return named; }
            set { named = value; }
        }

        /// <summary>
        /// The spoken name: a prefix set by PrefixName, then the given and family names of a named
        /// actor, or otherwise the race, the jobs and an undead state ("Zombie Goblin Thief").
        /// </summary>
        public string Name
        {
            get
            {
                string n;
                if (named && firstName.Trim() != "")
                {
                    n = firstName.Trim();
                    if (lastName.Trim() != "") n += " " + lastName.Trim();
                }
                else if (firstName.Trim() != "")
                {
                    n = firstName.Trim();
                }
                else
                {
                    n = race != null && !string.IsNullOrEmpty(race.Name) ? race.Name.Trim() : "Nobody";
                    string jobs = JobNames();
                    if (jobs != "") n += " " + jobs;
                    if (undead != UndeadTypes.None) n = undead.ToString() + " " + n;
                }
                return prefix + n;
            }
        }

        /// <summary>
        /// The name this actor goes by in the current battle ("Goblin 2"). Falls back to Name.
        /// </summary>
        private string combatName;
        public string CombatName
        {
            get { return string.IsNullOrEmpty(combatName) ? Name : combatName; }
            set { combatName = value; }
        }

        /// <summary>
        /// Puts text in front of the name, "Summoned " for example.
        /// </summary>
        public void PrefixName(string text)
        {
            prefix = text ?? "";
        }

        /// <summary>
        /// The article to put before the name: nothing for a named actor, otherwise "a " or "an ".
        /// </summary>
        public string AAn()
        {
            if (named) return "";
            string n = Name.Trim().ToLower();
            if (n.Length == 0) return "";
            return "aeiou".IndexOf(n[0]) >= 0 ? "an " : "a ";
        }

        /// <summary>
        /// The capitalised subject pronoun, for the start of a sentence.
        /// </summary>
        public string SheHe()
        {
            switch (gender)
            {
                case Sex.Female: return "She";
                case Sex.Male: return "He";
                default: return "It";
            }
        }

        private Sex gender = Sex.Neutral;
        public Sex Gender
        {
            get { return gender; }
            set { gender = value; }
        }

        private NameTypes nameType;
        public NameTypes NameType
        {
            get { return nameType; }
            set { nameType = value; }
        }

        private GameDate birthDay;
        public GameDate BirthDay
        {
            get { return birthDay; }
            set { birthDay = value; }
        }

        private string crime;
        /// <summary>
        /// What put a hero into the dungeon, drawn from the crimes listed for the primary job
        /// ("stole a loaf of bread" and the like). Drawn once, the first time it is asked for.
        /// </summary>
        public string Crime
        {
            get
            {
                if (crime == null)
                {
                    crime = "";
                    try
                    {
                        int jobID = (int)job[0].Type;
                        var crimes = G.GameData.JobCrimes.Where(c => c.Job_id == jobID).Select(c => c.Source).ToList();
                        if (crimes.Count > 0) crime = crimes[MyMath.RandomInt(0, crimes.Count)].Trim();
                    }
                    catch
                    {
                        crime = "";
                    }
                }
                return crime;
            }
            set { crime = value; }
        }

        private int fame;
        public int Fame
        {
            get { return fame; }
            set { fame = value; }
        }

        private ActorRecord record = new ActorRecord();
        public ActorRecord Record
        {
            get { return record; }
            set { record = value; }
        }

        #endregion

        #region Flags

        private bool isPlayerCharacter;
        public bool IsPlayerCharacter
        {
            get { return isPlayerCharacter; }
            set { isPlayerCharacter = value; }
        }

        /// <summary>
        /// The actor always acts through its AI, even on the heroes' side.
        /// </summary>
        private bool aiOnly;
        public bool AIOnly
        {
            get { return aiOnly; }
            set { aiOnly = value; }
        }

        /// <summary>
        /// AIOnly was set by a spell or condition (charm, confusion) rather than by nature.
        /// </summary>
        private bool forcedAI;
        public bool ForcedAI
        {
            get { return forcedAI; }
            set { forcedAI = value; }
        }

        private bool turned;
        public bool Turned
        {
            get { return turned; }
            set { turned = value; }
        }

        private bool isClone;
        public bool IsClone
        {
            get { return isClone; }
            set { isClone = value; }
        }

        private bool isPhantom;
        public bool IsPhantom
        {
            get { return isPhantom; }
            set { isPhantom = value; }
        }

        private bool reincarnated;
        public bool Reincarnated
        {
            get { return reincarnated; }
            set { reincarnated = value; }
        }

        private bool inUse;
        public bool InUse
        {
            get { return inUse; }
            set { inUse = value; }
        }

        private bool gainsExperience;
        public bool GainsExperience
        {
            get { return gainsExperience; }
            set { gainsExperience = value; }
        }

        private bool canChooseSecondJob;
        public bool CanChooseSecondJob
        {
            get { return canChooseSecondJob; }
            set { canChooseSecondJob = value; }
        }

        private bool hasBones = true;
        public bool HasBones
        {
            get { return hasBones; }
            set { hasBones = value; }
        }

        private UndeadTypes undead = UndeadTypes.None;
        public UndeadTypes Undead
        {
            get { return undead; }
            set { undead = value; }
        }

        private ChallengeType challenge = ChallengeType.Normal;
        public ChallengeType Challenge
        {
            get { return challenge; }
            set { challenge = value; }
        }

        /// <summary>
        /// The monster groups this actor's kind gets along with.
        /// </summary>
        private List<MonsterGroupTypes> allies = new List<MonsterGroupTypes>();
        public List<MonsterGroupTypes> Allies
        {
            get { return allies; }
            set { allies = value; }
        }

        #endregion

        #region Stats

        private float strength = 1f;
        public float Strength
        {
            get { return strength; }
            set { strength = value; }
        }

        private float coordination = 1f;
        public float Coordination
        {
            get { return coordination; }
            set { coordination = value; }
        }

        private float intelligence = 1f;
        public float Intelligence
        {
            get { return intelligence; }
            set { intelligence = value; }
        }

        private float creativity = 1f;
        public float Creativity
        {
            get { return creativity; }
            set { creativity = value; }
        }

        private float speed = 1f;
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        private float fortune = 1f;
        public float Fortune
        {
            get { return fortune; }
            set { fortune = value; }
        }

        /// <summary>
        /// Each stat raised by the player-stat perks on what the actor wears and wields: a perk
        /// bonus of 0.1 makes the stat 10 percent higher.
        /// </summary>
        public float CurrentStrength { get { return strength * (1f + GetPerkBonus(PerkStat.Strength)); } }
        public float CurrentCoordination { get { return coordination * (1f + GetPerkBonus(PerkStat.Coordination)); } }
        public float CurrentIntelligence { get { return intelligence * (1f + GetPerkBonus(PerkStat.Intelligence)); } }
        public float CurrentCreativity { get { return creativity * (1f + GetPerkBonus(PerkStat.Creativity)); } }
        public float CurrentSpeed { get { return speed * (1f + GetPerkBonus(PerkStat.Speed)); } }
        public float CurrentFortune { get { return fortune * (1f + GetPerkBonus(PerkStat.Fortune)); } }

        private float hp;
        public float HP
        {
            get { return hp; }
            set { hp = value; }
        }

        /// <summary>
        /// The most hit points the actor can have: the race's rolled maximum, so a body rebuilt
        /// from a new race (reincarnation, shape changing) brings its own maximum along.
        /// </summary>
        public float MaxHP
        {
            get { return race.MaxHP; }
            set { race.MaxHP = value; }
        }

        private float mp;
        public float MP
        {
            get { return mp; }
            set { mp = value; }
        }

        private float maxMP;
        public float MaxMP
        {
            get { return maxMP + GetPerkBonus(PerkStat.MpMax); }
            set { maxMP = value; }
        }

        private float mass = 1f;
        public float Mass
        {
            get { return mass; }
            set { mass = value; }
        }

        private float size = 1f;
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Pitch for the struck sound: bigger creatures sound lower, from -1 to 1 around size 1.
        /// </summary>
        public float SizePitch
        {
            get
            {
                if (size <= 0) return 1f;
                float p = (1f - size) / 2f;
                if (p > 1f) p = 1f;
                if (p < -1f) p = -1f;
                return p;
            }
        }

        /// <summary>
        /// The share of MaxHP at which the actor dies: with MaxHP 50 and Threshold 0.1 it dies at
        /// 5 HP or less.
        /// </summary>
        private float threshold;
        public float Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        private float baseDangerLevel = 1f;
        /// <summary>
        /// How dangerous the actor is, for experience and score: its kind's danger times its
        /// level, doubled for a boss.
        /// </summary>
        public float DangerLevel
        {
            get
            {
                float d = baseDangerLevel * Math.Max(1, level);
                if (challenge == ChallengeType.Boss || challenge == ChallengeType.MajorEncounter) d *= 2f;
                return d;
            }
        }

        private long gold;
        public long Gold
        {
            get { return gold; }
            set { gold = value; }
        }

        private int abilityPoints = 3;
        public int AbilityPoints
        {
            get { return abilityPoints; }
            set { abilityPoints = value; }
        }

        /// <summary>
        /// Ability points come back one at a time up to this many: two plus the level.
        /// </summary>
        public int MaxAbilityPoints
        {
            get { return 2 + Math.Max(1, level); }
        }

        /// <summary>
        /// Animals a caster can keep summoned at once: one, plus one per two points of the
        /// SummonAnimal skill.
        /// </summary>
        public int MaxAnimalSummons
        {
            get { return 1 + SkillLevel(SkillTypes.SummonAnimal) / 2; }
        }

        public int MaxUndeadSummons
        {
            get { return 1 + SkillLevel(SkillTypes.SummonBones) / 2; }
        }

        #endregion

        #region Level and experience

        private int level = 1;
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// The row of the experience table the actor has reached; the Encounter raises it when
        /// Experience passes that row's Experience_needed.
        /// </summary>
        private int experienceLevel = 1;
        public int ExperienceLevel
        {
            get { return experienceLevel; }
            set { experienceLevel = value; }
        }

        private long experience;
        public long Experience
        {
            get { return experience; }
            set { experience = value; }
        }

        /// <summary>
        /// The share of a battle's experience this actor gets: a second job costs a quarter.
        /// </summary>
        public float ExperiencePenalty
        {
            get
            {
                float p = 1f;
                if (job.Count(j => j != null && j.Type != Jobs.None) > 1) p -= 0.25f;
                return p;
            }
        }

        private int skillPoints;
        public int SkillPoints
        {
            get { return skillPoints; }
            set { skillPoints = value; }
        }

        /// <summary>
        /// One level more: stats grow by the amounts the MonsterGrowth table gives for the race
        /// (or by a random step from G's base increase range when it has no row), HP and MP grow
        /// and are topped up by the gain, and a skill point is given.
        /// </summary>
        public void LevelUp()
        {
            level += 1;
            MonsterGrowth growth = null;
            try
            {
                int monsterID = (int)race.MonsterType;
                growth = G.GameData.MonsterGrowths.Where(m => m.Monster_id == monsterID).FirstOrDefault();
            }
            catch
            {
                growth = null;
            }
            strength += Growth(growth == null ? null : growth.Strength);
            coordination += Growth(growth == null ? null : growth.Coordination);
            intelligence += Growth(growth == null ? null : growth.Intelligence);
            creativity += Growth(growth == null ? null : growth.Creativity);
            speed += Growth(growth == null ? null : growth.Speed);
            fortune += Growth(growth == null ? null : growth.Fortune);

            float hpGain = growth != null && growth.Hp_growth.HasValue ? (float)growth.Hp_growth.Value : MyMath.RandomNumber(G.Base_HP_Increase_Minimum, G.Base_HP_Increase_Maximum);
            float mpGain = growth != null && growth.Mp_growth.HasValue ? (float)growth.Mp_growth.Value : MyMath.RandomNumber(G.Base_MP_Increase_Minimum, G.Base_MP_Increase_Maximum);
            float oldHP = hp;
            SetNewHpMaximum(MaxHP + hpGain);
            hp = Math.Min(oldHP + hpGain, MaxHP);
            maxMP += mpGain;
            mp = Math.Min(mp + mpGain, MaxMP);
            skillPoints += G.Skill_Points_Per_Level;
            abilityPoints = MaxAbilityPoints;
            if (isPlayerCharacter && level >= G.Secondary_Job_Level && job.Count(j => j != null && j.Type != Jobs.None) < 2)
                canChooseSecondJob = true;
        }

        static float Growth(double? amount)
        {
            if (amount.HasValue) return (float)amount.Value;
            return MyMath.RandomNumber(G.Base_Stat_Increase_Minimum, G.Base_Stat_Increase_Maximum);
        }

        /// <summary>
        /// Raises the actor to the given level through LevelUp, one level at a time, and sets its
        /// experience to what that level takes. A lower level than the present one changes
        /// nothing but the experience.
        /// </summary>
        public void SetLevel(int newLevel)
        {
            while (level < newLevel)
            {
                LevelUp();
            }
            experienceLevel = Math.Max(experienceLevel, newLevel);
            long? needed = ExperienceNeededFor(experienceLevel - 1);
            if (needed.HasValue && experience < needed.Value) experience = needed.Value;
            hp = MaxHP;
            mp = MaxMP;
        }

        /// <summary>
        /// The experience the table asks for to pass the given level, or null when the table has
        /// no such row.
        /// </summary>
        public static long? ExperienceNeededFor(int experienceLevel)
        {
            try
            {
                return G.GameData.ExperienceTables.Where(e => e.Level == experienceLevel).Select(e => e.Experience_needed).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region Race, jobs and skills

        private Race race;
        public Race Race
        {
            get { return race; }
            set { race = value; }
        }

        /// <summary>
        /// The actor's jobs; Job[0] is the primary one. A new actor has one job of type None.
        /// </summary>
        private List<Job> job = new List<Job>();
        public List<Job> Job
        {
            get { return job; }
            set { job = value; }
        }

        /// <summary>
        /// Skills that come with the race (G.RaceSkills), as this actor's own copies.
        /// </summary>
        private List<Skill> raceSkills = new List<Skill>();
        public List<Skill> RaceSkills
        {
            get { return raceSkills; }
            set { raceSkills = value; }
        }

        /// <summary>
        /// The names of the actor's real jobs, primary first ("Fighter Thief"), as the battle
        /// labels of unnamed foes use them.
        /// </summary>
        string JobNames()
        {
            return job.Name();
        }

        /// <summary>
        /// The job's name as the JobMaster table has it, or the enum name.
        /// </summary>
        public static string JobName(Jobs type)
        {
            try
            {
                JobMaster jm = G.Jobs.Where(j => j.Job_id == (int)type).FirstOrDefault();
                if (jm != null && !string.IsNullOrEmpty(jm.Job_name)) return jm.Job_name.Trim();
            }
            catch
            {
            }
            return type.ToString();
        }

        /// <summary>
        /// All the actor's skills by type: those of its jobs and those of its race. When both
        /// have a skill the higher level is kept.
        /// </summary>
        public Dictionary<SkillTypes, Skill> GetSkills()
        {
            Dictionary<SkillTypes, Skill> skills = new Dictionary<SkillTypes, Skill>();
            foreach (KeyValuePair<SkillTypes, Skill> s in job.Skills())
            {
                AddSkill(skills, s.Value);
            }
            foreach (Skill s in raceSkills)
            {
                AddSkill(skills, s);
            }
            return skills;
        }

        static void AddSkill(Dictionary<SkillTypes, Skill> skills, Skill s)
        {
            if (s == null) return;
            Skill had;
            if (!skills.TryGetValue(s.Type, out had) || had.Level < s.Level)
                skills[s.Type] = s;
        }

        /// <summary>
        /// True when the actor has the skill at level 1 or more. SkillTypes.None always counts.
        /// </summary>
        public bool HasSkill(SkillTypes type)
        {
            if (type == SkillTypes.None) return true;
            Skill s;
            return GetSkills().TryGetValue(type, out s) && s.Level > 0;
        }

        int SkillLevel(SkillTypes type)
        {
            Skill s;
            return GetSkills().TryGetValue(type, out s) ? s.Level : 0;
        }

        /// <summary>
        /// Every ability the actor has: its jobs' and its race's.
        /// </summary>
        public List<AbilityMold> GetAllAbilities()
        {
            List<AbilityMold> all = new List<AbilityMold>();
            foreach (Job j in job)
            {
                if (j != null && j.Abilities != null) all.AddRange(j.Abilities.Where(a => a != null));
            }
            if (race != null && race.Abilities != null) all.AddRange(race.Abilities.Where(a => a != null));
            return all;
        }

        /// <summary>
        /// Makes every job and race ability act for this actor: the host (and the caster of a
        /// spell) is set to it. Run before a battle and whenever abilities were added or copied.
        /// </summary>
        public void FinalizeAbilities()
        {
            foreach (Job j in job)
            {
                if (j != null) j.Host = this;
            }
            if (race != null) race.Host = this;
            foreach (AbilityMold a in GetAllAbilities())
            {
                a.Host = this;
                MagicMold m = a as MagicMold;
                if (m != null) m.Caster = this;
            }
        }

        #endregion

        #region Inventory, resistances and sounds

        private Inventory inv = new Inventory();
        public Inventory Inv
        {
            get { return inv; }
            set { inv = value; }
        }

        private ActorResistances resistances = new ActorResistances();
        public ActorResistances Resistances
        {
            get { return resistances; }
            set { resistances = value; }
        }

        private EventSounds sounds = new EventSounds();
        public EventSounds Sounds
        {
            get { return sounds; }
            set { sounds = value; }
        }

        private DeathCondition deathDetails = new DeathCondition();
        public DeathCondition DeathDetails
        {
            get { return deathDetails; }
            set { deathDetails = value; }
        }

        private Player controlledBy;
        public Player ControlledBy
        {
            get { return controlledBy; }
            set { controlledBy = value; }
        }

        private MajorEncounter majorEncounter;
        public MajorEncounter Major_Encounter
        {
            get { return majorEncounter; }
            set { majorEncounter = value; }
        }

        private List<Actor> summonedAllies = new List<Actor>();
        public List<Actor> SummonedAllies
        {
            get { return summonedAllies; }
            set { summonedAllies = value; }
        }

        private Actor summonedBy;
        public Actor SummonedBy
        {
            get { return summonedBy; }
            set { summonedBy = value; }
        }

        #endregion

        #region Creation

        /// <summary>
        /// An empty actor of no race and no job, to be filled in by Create.
        /// </summary>
        public Actor()
        {
            id = nextID++;
            race = new Race() { Host = this };
            job.Add(new Job() { Type = Jobs.None, Primary = true, Host = this });
            birthDay = Calendar.Today;
        }

        /// <summary>
        /// A whole creature of the template's kind; see Create.
        /// </summary>
        public Actor(MonsterTemplate template, bool asPlayerCharacter)
            : this()
        {
            Create(template, asPlayerCharacter);
        }

        public void Create(MonsterTemplate template, bool asPlayerCharacter)
        {
            Create(template, asPlayerCharacter, false);
        }

        /// <summary>
        /// Makes this actor a creature of the template's kind. Stats, maximum HP and threshold
        /// are rolled in the template's ranges (the player-character ranges when asPlayerCharacter
        /// is set and the kind can be one, which also makes it gain experience), plus the race's
        /// bonuses. Then the race with its abilities and skills, the body, resistances, sounds,
        /// gender, age and gold are set up.
        /// A monster also gets a job its race may have and, if its kind uses things, gear; a few
        /// become bosses. chosenByPlayer marks a hero made on the character creation screen: its
        /// job and gear are chosen by the player, so none are given here.
        /// </summary>
        public void Create(MonsterTemplate template, bool asPlayerCharacter, bool chosenByPlayer)
        {
            bool pc = asPlayerCharacter && template.CanBePC;

            race = new Race()
            {
                Name = template.Race,
                MonsterType = template.Type,
                BodyType = template.BodyType,
                CreatureType = template.CreatureType,
                HPRange = new FloatRange(Pick(template.HPMaxRangeAsPC, template.HPMaxRange, pc).X, Pick(template.HPMaxRangeAsPC, template.HPMaxRange, pc).Y),
                MassRange = new FloatRange(template.MassRange.X, template.MassRange.Y),
                Host = this
            };
            race.MaxHP = Roll(Pick(template.HPMaxRangeAsPC, template.HPMaxRange, pc));
            if (race.MaxHP < 1) race.MaxHP = 1;

            strength = Roll(Pick(template.StrengthRangeAsPC, template.StrengthRange, pc)) + race.BonusSrength;
            coordination = Roll(Pick(template.CoordinationRangeAsPC, template.CoordinationRange, pc)) + race.BonusCoordination;
            intelligence = Roll(Pick(template.IntelligenceRangeAsPC, template.IntelligenceRange, pc)) + race.BonusIntelligence;
            creativity = Roll(Pick(template.CreativityRangeAsPC, template.CreativityRange, pc)) + race.BonusCreativity;
            speed = Roll(Pick(template.SpeedRangeAsPC, template.SpeedRange, pc)) + race.BonusSpeed;
            fortune = Roll(Pick(template.FortuneRangeAsPC, template.FortuneRange, pc)) + race.BonusFortune;
            threshold = Roll(Pick(template.ThresholdRangeAsPC, template.ThresholdRange, pc));
            if (speed <= 0) speed = 0.1f;
            if (coordination <= 0) coordination = 0.1f;
            mass = Roll(template.MassRange);
            if (mass <= 0) mass = 1f;
            size = Roll(template.SizeRange);
            if (size <= 0) size = 1f;

            hp = MaxHP;
            maxMP = G.Default_Starting_MP;
            mp = maxMP;
            level = 1;
            experienceLevel = 1;
            experience = 0;
            // Whose side the actor is on is set by whoever takes it into a party; a creature made
            // as a player character only grows like one.
            gainsExperience = asPlayerCharacter;
            // A name given before (on the character creation screen) is kept.
            undead = UndeadTypes.None;
            dead = false;

            nameType = template.NameType;
            challenge = template.DefaultChallengeType == ChallengeType.None ? ChallengeType.Normal : template.DefaultChallengeType;
            baseDangerLevel = template.BaseDangerLevel > 0 ? template.BaseDangerLevel : 1f;
            allies = new List<MonsterGroupTypes>(template.Allies);
            hasBones = template.HasBones;
            canFly = template.CanFly;

            // Gender: female only where the kind has female sounds.
            bool canBeFemale = template.FemaleSounds != null && template.FemaleSounds.Struck != null && !string.IsNullOrEmpty(template.FemaleSounds.Struck.Cue);
            if (canBeFemale && MyMath.RandomInt(0, 2) == 1)
            {
                gender = Sex.Female;
                sounds = template.FemaleSounds;
            }
            else
            {
                gender = template.FemaleSounds == null && template.Sounds == null ? Sex.Neutral : Sex.Male;
                sounds = template.Sounds ?? new EventSounds();
            }

            // Age from the kind's lifespan: a quarter to three quarters of it.
            int age = 1;
            if (template.Lifespan.X > 0)
                age = MyMath.RandomInt(Math.Max(1, (int)(template.Lifespan.X * 0.25f)), Math.Max(2, (int)(template.Lifespan.X * 0.75f) + 1));
            GameDate today = Calendar.Today;
            birthDay = new GameDate(today.Day, today.Month, today.Year - age);

            resistances = new ActorResistances();
            foreach (KeyValuePair<MagicElements, float> r in template.MagicElementResistances) resistances.AddResistance(r.Key, r.Value);
            foreach (KeyValuePair<Magics, float> r in template.MagicResistances) resistances.AddResistance(r.Key, r.Value);
            foreach (KeyValuePair<SpellEffects, float> r in template.EffectResistances) resistances.AddResistance(r.Key, r.Value);

            // Racial abilities and skills, each the actor's own copy.
            List<AbilityMold> racial;
            if (G.RaceAbilities.TryGetValue(template.Type, out racial))
            {
                foreach (AbilityMold a in racial)
                {
                    AbilityMold copy = (AbilityMold)a.Clone();
                    copy.Host = this;
                    race.Abilities.Add(copy);
                }
            }
            raceSkills = new List<Skill>();
            List<Skill> skills;
            if (G.RaceSkills.TryGetValue(template.Type, out skills))
            {
                foreach (Skill s in skills)
                {
                    raceSkills.Add(new Skill()
                    {
                        Name = s.Name, Description = s.Description, Type = s.Type, Level = s.Level, MaxLevel = s.MaxLevel,
                        AquireCost = s.AquireCost, Cost = s.Cost, InitialLevel = s.InitialLevel,
                        ArmorSkill = s.ArmorSkill, WeaponSkill = s.WeaponSkill, MonsterSkill = s.MonsterSkill
                    });
                }
            }

            // The body, with the kind's skin hardness.
            body = BuildBody(race.BodyType, race.Name, mass, MaxHP);
            float hardness = Roll(template.SkinHardnessRange);
            if (hardness > 0)
            {
                foreach (Part p in body)
                {
                    if (p.M != null) p.M.Hardness = hardness;
                }
            }
            SetCreatureType(race.BodyType);
            UpdateMaxBalanceAndCoordination();
            turnTarget = 10f / speed;

            // The job.
            job = new List<Job>();
            Jobs jobType = Jobs.None;
            if (!chosenByPlayer)
            {
                List<Jobs> possible;
                if (G.MonsterJobCompatibility.TryGetValue(template.Type, out possible) && possible.Count > 0 &&
                    (pc || MyMath.RandomNumber(0d, 1d) >= template.NonProfessionPercentage))
                {
                    jobType = possible[MyMath.RandomInt(0, possible.Count)];
                }
            }
            Job primary = jobType == Jobs.FortuneTeller ? new JobFortuneTeller() : new Job();
            primary.Type = jobType;
            primary.Primary = true;
            primary.Host = this;
            job.Add(primary);
            if (jobType != Jobs.None) primary.LoadJobAbilities(this);

            // Gold and gear.
            inv = new Inventory();
            gold = 0;
            if (template.GoldRange != null && MyMath.RandomNumber(0d, 1d) < template.GoldDropChance)
                gold = MyMath.RandomInt(template.GoldRange.Lower, template.GoldRange.Upper + 1);
            bodyWeapons = new List<Item>();
            BuildBodyWeapons();
            if (!chosenByPlayer && template.UsesThings)
                Outfit(template, OutfitType.Full, Calendar.Today);

            abilityPoints = MaxAbilityPoints;
            FinalizeAbilities();

            if (!asPlayerCharacter && challenge == ChallengeType.Normal && MyMath.RandomNumber(0d, 1d) < G.Monster_Boss_Chance)
                MakeBoss();
        }

        static Vector2 Pick(Vector2 asPC, Vector2 normal, bool pc)
        {
            if (pc && (asPC.X != 0 || asPC.Y != 0)) return asPC;
            return normal;
        }

        static float Roll(Vector2 range)
        {
            if (range.Y <= range.X) return range.X;
            return MyMath.RandomNumber(range.X, range.Y);
        }

        /// <summary>
        /// A body of the given type from BodyMaker, sized by mass and maximum HP.
        /// </summary>
        public static List<Part> BuildBody(BodyTypes type, string raceName, float mass, float maxHP)
        {
            string n = raceName ?? "";
            switch (type)
            {
                case BodyTypes.Dragon: return BodyMaker.Dragon(n, mass, maxHP);
                case BodyTypes.AnimalFourLegs: return BodyMaker.Animal_FourLegs_Paws(n, mass, maxHP);
                case BodyTypes.AnimalFourLegsClaws: return BodyMaker.Animal_FourLegs_Claws(n, mass, maxHP);
                case BodyTypes.Slime: return BodyMaker.Slime(n, mass, maxHP);
                case BodyTypes.Avian: return BodyMaker.Avian(n, mass, maxHP);
                case BodyTypes.FlightlessAvaian: return BodyMaker.Flightless_Avian(n, mass, maxHP);
                case BodyTypes.Arachnid: return BodyMaker.Arachnid(n, mass, maxHP);
                case BodyTypes.Serpent: return BodyMaker.Serpent(n, mass, maxHP);
                case BodyTypes.HumanoidFlying: return BodyMaker.Humanoid_Flying(n, mass, maxHP);
                case BodyTypes.Humanoid2Heads: return BodyMaker.Humanoid_2_Heads(n, mass, maxHP);
                case BodyTypes.Mushroom: return BodyMaker.Mushroom(n, mass, maxHP);
                case BodyTypes.MushroomWithArms: return BodyMaker.MushroomWithArms(n, mass, maxHP);
                case BodyTypes.Elemental: return BodyMaker.Elemental(n, mass, maxHP);
                case BodyTypes.HumanoidWithHorns: return BodyMaker.Humanoid_With_Horns(n, mass, maxHP);
                case BodyTypes.HumanoidWithTail: return BodyMaker.Humanoid_With_Tail(n, mass, maxHP);
                default: return BodyMaker.Humanoid(n, mass, maxHP);
            }
        }

        /// <summary>
        /// Sets what the body can do from its type: the creature type of the race and whether it
        /// flies. A flyer starts in the air, anything else on its feet.
        /// </summary>
        public void SetCreatureType(BodyTypes type)
        {
            switch (type)
            {
                case BodyTypes.Dragon: race.CreatureType = CreatureType.Dragon; break;
                case BodyTypes.AnimalFourLegs:
                case BodyTypes.AnimalFourLegsClaws:
                case BodyTypes.Avian:
                case BodyTypes.FlightlessAvaian:
                case BodyTypes.Serpent: race.CreatureType = CreatureType.Animal; break;
                case BodyTypes.Arachnid: race.CreatureType = CreatureType.Insect; break;
                case BodyTypes.Slime: race.CreatureType = CreatureType.Slime; break;
                case BodyTypes.Mushroom:
                case BodyTypes.MushroomWithArms: race.CreatureType = CreatureType.Fungus; break;
                case BodyTypes.Elemental: race.CreatureType = CreatureType.Elemental; break;
                case BodyTypes.Unspecified: break;
                default: race.CreatureType = CreatureType.Humanoid; break;
            }
            canFly = type == BodyTypes.Dragon || type == BodyTypes.Avian || type == BodyTypes.HumanoidFlying ||
                (canFly && type == BodyTypes.Elemental);
            bodyPosition = canFly ? BodyPositions.Flying : BodyPositions.Standing;
        }

        /// <summary>
        /// Makes the actor a boss: it gets a name if it has none, half again its strength,
        /// coordination and intelligence, twice its HP, and counts double for danger.
        /// </summary>
        public void MakeBoss()
        {
            challenge = ChallengeType.Boss;
            if (!named)
            {
                try
                {
                    NameGenerator.GetName(this);
                }
                catch
                {
                }
            }
            strength *= 1.5f;
            coordination *= 1.5f;
            intelligence *= 1.5f;
            SetNewHpMaximum(MaxHP * 2f);
            hp = MaxHP;
        }

        /// <summary>
        /// Gives the actor gear its kind would carry, made by its own culture: a weapon if the
        /// template's weapon chance lets it through, and a piece of armour for each kind of
        /// wearable slot that its armour chance lets through, put on where a slot of its kind is
        /// free (Full), or only one of the two kinds.
        /// </summary>
        public void Outfit(MonsterTemplate template, OutfitType type, GameDate date)
        {
            if (type == OutfitType.Full || type == OutfitType.WeaponOnly)
            {
                if (MyMath.RandomNumber(0d, 1d) < template.OutfitWeaponRange)
                {
                    Item weapon = ItemMaker.RandomWeapon(template.Type, date);
                    if (weapon != null)
                    {
                        inv.Items.Add(weapon);
                        if (Equip(weapon) == null) inv.Items.Remove(weapon);
                    }
                }
            }
            if (type == OutfitType.Full || type == OutfitType.ArmorOnly)
            {
                int slots = body.Where(p => p.CanWear && !p.Useless).Select(p => p.WearType).Distinct().Count();
                for (int i = 0; i < slots; i++)
                {
                    if (MyMath.RandomNumber(0d, 1d) >= template.OutfitArmorRange) continue;
                    Item armor = ItemMaker.RandomArmor(template.Type, date);
                    if (armor == null) continue;
                    // Only into a free slot of its kind; a second helmet is left behind.
                    if (!body.Any(p => p.CanWear && !p.Useless && !p.Wearing && p.WearType == armor.WearType)) continue;
                    inv.Items.Add(armor);
                    if (Equip(armor) == null) inv.Items.Remove(armor);
                }
            }
        }

        /// <summary>
        /// A copy for a split or a double: the same stats, race, jobs, body and gear, but its own
        /// ID, its own body parts, abilities and resistances, an empty bag and a new record.
        /// </summary>
        public object Clone()
        {
            Actor c = (Actor)this.MemberwiseClone();
            c.id = nextID++;
            c.race = new Race()
            {
                Name = race.Name,
                MonsterType = race.MonsterType,
                BodyType = race.BodyType,
                CreatureType = race.CreatureType,
                HPRange = race.HPRange,
                MassRange = race.MassRange,
                MaxHP = race.MaxHP,
                BonusCoordination = race.BonusCoordination,
                BonusCreativity = race.BonusCreativity,
                BonusFortune = race.BonusFortune,
                BonusIntelligence = race.BonusIntelligence,
                BonusSpeed = race.BonusSpeed,
                BonusSrength = race.BonusSrength,
                Host = c
            };
            foreach (AbilityMold a in race.Abilities)
            {
                AbilityMold copy = (AbilityMold)a.Clone();
                copy.Host = c;
                c.race.Abilities.Add(copy);
            }
            c.job = new List<Job>();
            foreach (Job j in job)
            {
                Job nj = j is JobFortuneTeller ? new JobFortuneTeller() : new Job();
                nj.Type = j.Type;
                nj.Primary = j.Primary;
                nj.Host = c;
                c.job.Add(nj);
                if (nj.Type != Jobs.None) nj.LoadJobAbilities(c);
                // The double knows what the original has learned.
                foreach (KeyValuePair<SkillTypes, Skill> k in j.Skills)
                {
                    Skill s = k.Value;
                    if (s == null) continue;
                    nj.Skills[k.Key] = new Skill()
                    {
                        Name = s.Name, Description = s.Description, Type = s.Type, Level = s.Level, MaxLevel = s.MaxLevel,
                        AquireCost = s.AquireCost, Cost = s.Cost, InitialLevel = s.InitialLevel,
                        ArmorSkill = s.ArmorSkill, WeaponSkill = s.WeaponSkill, MonsterSkill = s.MonsterSkill
                    };
                }
            }
            c.raceSkills = raceSkills.Select(s => new Skill()
            {
                Name = s.Name, Description = s.Description, Type = s.Type, Level = s.Level, MaxLevel = s.MaxLevel,
                AquireCost = s.AquireCost, Cost = s.Cost, InitialLevel = s.InitialLevel,
                ArmorSkill = s.ArmorSkill, WeaponSkill = s.WeaponSkill, MonsterSkill = s.MonsterSkill
            }).ToList();

            // A body of its own in the same state, holding copies of the same gear.
            c.body = BuildBody(race.BodyType, race.Name, mass, MaxHP);
            c.bodyWeapons = new List<Item>();
            for (int i = 0; i < body.Count && i < c.body.Count; i++)
            {
                Part from = body[i];
                Part to = c.body[i];
                to.HP = from.HP;
                to.Useless = from.Useless;
                to.Severed = from.Severed;
                to.Broken = from.Broken;
                to.CanWield = from.CanWield;
                if (from.M != null) to.M = from.M;
            }
            c.inv = new Inventory();
            c.BuildBodyWeapons();
            for (int i = 0; i < body.Count && i < c.body.Count; i++)
            {
                Part from = body[i];
                // The copies vanish with the double when the battle ends.
                if (from.Wearing && from.Worn != null && !c.body[i].Wearing)
                {
                    Item worn = (Item)from.Worn.Clone();
                    worn.IsPhantom = true;
                    c.inv.Items.Add(worn);
                    c.Equip(worn, c.body[i]);
                }
                if (from.Wielding && from.Equipped != null && !from.Equipped.BodyItem && !c.body[i].Wielding)
                {
                    Item held = (Item)from.Equipped.Clone();
                    held.IsPhantom = true;
                    c.inv.Items.Add(held);
                    c.Equip(held, c.body[i]);
                }
            }

            c.resistances = new ActorResistances();
            foreach (KeyValuePair<MagicElements, float> r in resistances.ElementResistances) c.resistances.AddResistance(r.Key, r.Value);
            foreach (KeyValuePair<Magics, float> r in resistances.MagicResistances) c.resistances.AddResistance(r.Key, r.Value);
            foreach (KeyValuePair<SpellEffects, float> r in resistances.SpellResistances) c.resistances.AddResistance(r.Key, r.Value);
            c.deathDetails = new DeathCondition();
            c.record = new ActorRecord();
            c.ai = new ActorAI() { TargetNPC = ai.TargetNPC };
            c.summonedAllies = new List<Actor>();
            c.allies = new List<MonsterGroupTypes>(allies);
            c.selectedAbility = null;
            c.selectedSpell = null;
            c.selectedPart = null;
            c.itemToThrow = null;
            c.chosenAmmo = null;
            c.majorEncounter = null;
            c.FinalizeAbilities();
            c.UpdateMaxBalanceAndCoordination();
            return c;
        }

        /// <summary>
        /// Orders actors for a group of the given kind: actors of that kind first, then its
        /// allies, then the rest, each by danger, most dangerous first.
        /// </summary>
        public static List<Actor> Sort(MonsterTypes type, List<Actor> actors)
        {
            MonsterTemplate t = MonsterTemplate.Template(type);
            return actors.OrderBy(a => a.Race.MonsterType == type ? 0 : (t.Allies.Contains(MonsterTemplate.Template(a.Race.MonsterType).GroupType) ? 1 : 2))
                .ThenByDescending(a => a.DangerLevel)
                .ToList();
        }

        #endregion

        #region Description

        /// <summary>
        /// How the actor looks, for Examine: what it is, how hurt it is, and what it holds and
        /// wears.
        /// </summary>
        public string Describe()
        {
            List<string> s = new List<string>();
            string what = SH.AAn(race.Name) + race.Name.Trim();
            string jobs = JobNames();
            if (jobs != "") what += " " + jobs;
            if (named)
                s.Add(Name + " is " + what + (level > 1 || gainsExperience ? ", level " + level : "") + ".");
            else
                s.Add(Capitalized(SH.AAn(this) + Name) + (level > 1 ? ", level " + level : "") + ".");
            if (undead != UndeadTypes.None && named) s.Add(SheHe() + " is undead, a " + undead.ToString().ToLower() + ".");
            if (challenge == ChallengeType.Boss) s.Add(SheHe() + " looks like a leader.");
            s.Add(HealthCondition);
            List<string> held = body.Where(p => p.Wielding && p.Equipped != null && !p.Equipped.BodyItem).Select(p => p.Equipped.Name).Distinct().ToList();
            if (held.Count > 0) s.Add(SheHe() + " wields " + string.Join(" and ", held.ToArray()) + ".");
            List<string> worn = body.Where(p => p.Wearing && p.Worn != null).Select(p => p.Worn.Name).Distinct().ToList();
            if (worn.Count > 0) s.Add(SheHe() + " wears " + string.Join(", ", worn.ToArray()) + ".");
            if (bodyPosition == BodyPositions.Sitting) s.Add(SheHe() + " is on the ground.");
            else if (bodyPosition == BodyPositions.Flying) s.Add(SheHe() + " is flying.");
            return string.Join(" ", s.ToArray());
        }

        static string Capitalized(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return char.ToUpper(text[0]) + text.Substring(1);
        }

        /// <summary>
        /// Speaks the actor's stats.
        /// </summary>
        public void DescribeStats()
        {
            G.Speak(new SpeakAttributes()
            {
                Text = "Strength |0|, Coordination |1|, Intelligence |2|, Creativity |3|, Speed |4|, Fortune |5|.",
                Item0 = Stat(CurrentStrength),
                Item1 = Stat(CurrentCoordination),
                Item2 = Stat(CurrentIntelligence),
                Item3 = Stat(CurrentCreativity),
                Item4 = Stat(CurrentSpeed),
                Item5 = Stat(CurrentFortune)
            });
            G.Speak(new SpeakAttributes()
            {
                Text = "Hit points |0| of |1|. Magic points |2| of |3|. Ability points |4| of |5|. Mass |6|, size |7|.",
                Item0 = Math.Round(hp, 0).ToString(),
                Item1 = Math.Round(MaxHP, 0).ToString(),
                Item2 = Math.Round(mp, 0).ToString(),
                Item3 = Math.Round(MaxMP, 0).ToString(),
                Item4 = abilityPoints.ToString(),
                Item5 = MaxAbilityPoints.ToString(),
                Item6 = Math.Round(mass, 1).ToString(),
                Item7 = Math.Round(size, 2).ToString()
            });
        }

        static string Stat(float value)
        {
            return Math.Round(value, 2).ToString();
        }

        /// <summary>
        /// Speaks the level, the experience, what the next level takes, and the skill points left.
        /// </summary>
        public void DescribeExperience()
        {
            if (!gainsExperience)
            {
                G.Speak(Name + " does not gain experience.");
                return;
            }
            G.Speak(new SpeakAttributes() { Text = "|0| is level |1| with |2| experience.", Item0 = Name, Item1 = experienceLevel.ToString(), Item2 = experience.ToString() });
            long? needed = ExperienceNeededFor(experienceLevel);
            if (needed.HasValue && needed.Value > experience)
                G.Speak(new SpeakAttributes() { Text = "|0| more experience is needed for the next level.", Item0 = (needed.Value - experience).ToString() });
            G.Speak(new SpeakAttributes() { Text = "|0| to spend.", Item0 = skillPoints + " skill point" + SH.S(skillPoints) });
        }

        #endregion

        /// <summary>
        /// What an actor did in its life: notable events, and a count of kills by race.
        /// </summary>
        [Serializable]
        public class ActorRecord
        {
            private List<string> events = new List<string>();
            public List<string> Events
            {
                get { return events; }
                set { events = value; }
            }

            private Dictionary<string, int> tally = new Dictionary<string, int>();
            public Dictionary<string, int> Tally
            {
                get { return tally; }
                set { tally = value; }
            }

            public void AddTally(string name)
            {
                if (name == null) return;
                int count;
                tally.TryGetValue(name, out count);
                tally[name] = count + 1;
            }

            public int GetTally(string name)
            {
                int count;
                return name != null && tally.TryGetValue(name, out count) ? count : 0;
            }
        }
    }
}
