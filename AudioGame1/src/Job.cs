using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// A job an actor practises (Fighter, Mage, Brawler...), with the abilities and skills it
    /// brings. An actor holds its jobs in a List&lt;Job&gt;, the primary one first; Extensions gives
    /// that list its Name(), Skills() and AllAbilities().
    /// The game data says which abilities and skills each job has (AbilityDistros and
    /// SkillDistros, read once by LoadAbilitiesFromDatabase); abilities whose class names a job
    /// in its UsedBy are that job's too. LoadJobAbilities gives a job its own copies of them.
    /// Saved with the actor, so every instance field is serializable.
    /// </summary>
    [Serializable]
    public class Job
    {
        /// <summary>
        /// One ability a job has: the class to make it from, its ID, the job level it needs and
        /// the description the game data gives it.
        /// </summary>
        class JobAbilityEntry
        {
            public Type AbilityType;
            public AbilityID ID;
            public int Level;
            public string Description;
        }

        /// <summary>
        /// Abilities of each job, filled by LoadAbilitiesFromDatabase.
        /// </summary>
        static Dictionary<Jobs, List<JobAbilityEntry>> jobAbilities = new Dictionary<Jobs, List<JobAbilityEntry>>();

        /// <summary>
        /// Skills of each job as they start, filled by LoadAbilitiesFromDatabase. A job copies
        /// them, so these stay untouched.
        /// </summary>
        static Dictionary<Jobs, List<Skill>> jobSkills = new Dictionary<Jobs, List<Skill>>();

        Jobs type = Jobs.None;
        string name;
        bool primary;
        Actor host;
        List<AbilityMold> abilities = new List<AbilityMold>();
        Dictionary<SkillTypes, Skill> skills = new Dictionary<SkillTypes, Skill>();

        public Job()
        {
        }

        public Jobs Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The job's name: the one set, or else the JobMaster row's name, or else the Jobs name.
        /// A job of type None with no name set has the name "".
        /// </summary>
        public string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(name)) return name;
                if (type == Jobs.None) return "";
                JobMaster master = Master;
                if (master != null && !string.IsNullOrEmpty(master.Job_name)) return master.Job_name.Trim();
                return type.ToString();
            }
            set { name = value; }
        }

        /// <summary>
        /// True for the actor's first job, false for a second job.
        /// </summary>
        public bool Primary
        {
            get { return primary; }
            set { primary = value; }
        }

        /// <summary>
        /// The actor practising the job.
        /// </summary>
        public Actor Host
        {
            get { return host; }
            set { host = value; }
        }

        /// <summary>
        /// The job's abilities, the actor's own copies.
        /// </summary>
        public List<AbilityMold> Abilities
        {
            get { return abilities; }
            set { abilities = value; }
        }

        /// <summary>
        /// The job's skills by type, the actor's own copies.
        /// </summary>
        public Dictionary<SkillTypes, Skill> Skills
        {
            get { return skills; }
            set { skills = value; }
        }

        /// <summary>
        /// The job's spells that can be cast outside a battle.
        /// </summary>
        public List<MagicMold> NonCombatSpells
        {
            get
            {
                return abilities.OfType<MagicMold>()
                    .Where(m => m.UsableIn == AbilityUsableIn.All || m.UsableIn == AbilityUsableIn.OutsideCombatOnly)
                    .ToList();
            }
        }

        /// <summary>
        /// The job's row in the game data (G.Jobs), or null when it has none.
        /// </summary>
        public JobMaster Master
        {
            get
            {
                if (G.Jobs == null) return null;
                return G.Jobs.Where(j => j != null && j.Job_id == (int)type).FirstOrDefault();
            }
        }

        /// <summary>
        /// Reads from the game data which abilities and skills each job has. An ability row names
        /// the ability by ID; the ability is made from the class of that ID, or else from the
        /// class whose ability has the row's name. Rows naming an ability no class makes are
        /// skipped. Abilities whose class lists a job in UsedBy are added to that job as well,
        /// at the level UsedBy gives, unless the data already gave the job that ability. Called
        /// once, when the game starts; calling it again reads everything afresh.
        /// </summary>
        public static void LoadAbilitiesFromDatabase()
        {
            jobAbilities = new Dictionary<Jobs, List<JobAbilityEntry>>();
            jobSkills = new Dictionary<Jobs, List<Skill>>();

            List<AbilityMold> catalog = AllAbilityKinds();

            var rows = from d in G.GameData.AbilityDistros
                       select new
                       {
                           d.Job_id,
                           d.Ability_id,
                           d.Level,
                           d.AbilityMaster.Ability_name,
                           d.AbilityMaster.Ability_description
                       };

            foreach (var r in rows)
            {
                AbilityMold kind = CreateAbility((AbilityID)r.Ability_id);
                if (kind == null && !string.IsNullOrEmpty(r.Ability_name))
                    kind = catalog.Where(a => SameName(a.Name, r.Ability_name)).FirstOrDefault();
                if (kind == null)
                {
                    G.Debug.Add("No ability class for ability " + r.Ability_id + " (" + r.Ability_name + "); job " + r.Job_id + " goes without it.");
                    continue;
                }

                AddEntry((Jobs)r.Job_id, new JobAbilityEntry()
                {
                    AbilityType = kind.GetType(),
                    ID = (AbilityID)r.Ability_id,
                    Level = r.Level ?? 1,
                    Description = r.Ability_description
                });
            }

            // Abilities whose classes name their jobs.
            foreach (AbilityMold kind in catalog)
            {
                foreach (KeyValuePair<Jobs, int> use in kind.UsedBy)
                {
                    List<JobAbilityEntry> entries;
                    if (jobAbilities.TryGetValue(use.Key, out entries) && entries.Any(e => e.AbilityType == kind.GetType()))
                        continue;
                    AddEntry(use.Key, new JobAbilityEntry()
                    {
                        AbilityType = kind.GetType(),
                        ID = kind.AbilityID != AbilityID.None ? kind.AbilityID : IDOf(kind.GetType()),
                        Level = use.Value,
                        Description = kind.Description
                    });
                }
            }

            var skillRows = from s in G.GameData.SkillDistros
                            select new
                            {
                                s.Job_id,
                                s.Skill_id,
                                s.Level,
                                s.Max_power,
                                s.Cost,
                                s.Acquire_cost,
                                s.Must_aquire,
                                s.SkillMaster.Skill_name,
                                s.SkillMaster.Skill_description,
                                s.SkillMaster.Default_value,
                                s.SkillMaster.Armor_skill,
                                s.SkillMaster.Weapon_skill
                            };

            foreach (var s in skillRows)
            {
                // A skill that must be acquired starts at 0 and is bought with skill points;
                // any other starts at the row's level, or the skill's default.
                int start = s.Must_aquire == true ? 0 : (s.Level ?? s.Default_value ?? 0);
                List<Skill> list;
                if (!jobSkills.TryGetValue((Jobs)s.Job_id, out list))
                {
                    list = new List<Skill>();
                    jobSkills.Add((Jobs)s.Job_id, list);
                }
                list.Add(new Skill()
                {
                    Name = s.Skill_name,
                    Description = s.Skill_description,
                    Type = (SkillTypes)s.Skill_id,
                    Level = start,
                    InitialLevel = start,
                    MaxLevel = s.Max_power ?? 0,
                    Cost = s.Cost ?? 0,
                    AquireCost = s.Acquire_cost ?? 0,
                    ArmorSkill = s.Armor_skill ?? false,
                    WeaponSkill = s.Weapon_skill ?? false
                });
            }
        }

        static void AddEntry(Jobs job, JobAbilityEntry entry)
        {
            List<JobAbilityEntry> entries;
            if (!jobAbilities.TryGetValue(job, out entries))
            {
                entries = new List<JobAbilityEntry>();
                jobAbilities.Add(job, entries);
            }
            // The same ability given twice keeps the first (the game data's).
            if (entries.Any(e => e.AbilityType == entry.AbilityType && e.ID == entry.ID)) return;
            entries.Add(entry);
        }

        static bool SameName(string a, string b)
        {
            if (a == null || b == null) return false;
            return string.Equals(a.Replace(" ", "").Replace("-", ""), b.Replace(" ", "").Replace("-", ""), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A new ability of the class that makes the ability with this ID, or null when no class
        /// does.
        /// </summary>
        public static AbilityMold CreateAbility(AbilityID id)
        {
            switch (id)
            {
                case AbilityID.DoubleAttack: return new AbilityDoubleAttack();
                case AbilityID.Grow: return new MagicGrow();
                case AbilityID.Shrink: return new MagicShrink();
                case AbilityID.Lightning: return new MagicLightning();
                case AbilityID.Heal: return new MagicHeal();
                case AbilityID.Harm: return new MagicHarm();
                case AbilityID.ReAttach: return new MagicReattach();
                case AbilityID.CriticalHit: return new AbilityCriticalHit();
                case AbilityID.Hide: return new AbilityHide();
                case AbilityID.DrawCard: return new AbilityDrawCard();
                case AbilityID.ReadFortune: return new AbilityReadFortune();
                case AbilityID.SubDivide: return new AbilityDivide();
                case AbilityID.Observe: return new AbilityObserve();
                case AbilityID.MultiShot: return new AbilityMultiShot();
                case AbilityID.TrueShot: return new AbilityTrueShot();
                case AbilityID.Reincarnate: return new MagicReincarnate();
                case AbilityID.Polymorph: return new MagicPolymorph();
                case AbilityID.Charm: return new MagicCharm();
                case AbilityID.SummonBones: return new MagicSummonSkeleton();
                case AbilityID.IceBlast: return new MagicIceBlast();
                case AbilityID.BanishUndead: return new MagicBanishUndead();
                case AbilityID.SenseSecrets: return new AbilitySenseSecret();
                case AbilityID.FireBolt: return new MagicFireBolt();
                case AbilityID.SummonAnimal: return new MagicSummonAnimal();
                case AbilityID.Regeneration: return new MagicRegeneration();
                case AbilityID.Grapple: return new AbilityGrapple();
                case AbilityID.HeadButt: return new AbilityHeadButt();
                case AbilityID.Bash: return new AbilityBash();
                case AbilityID.GrappleDisarm: return new AbilityGrappleDisarm();
                case AbilityID.Whirlwind: return new AbilityWhirlwind();
                case AbilityID.Leap: return new AbilityLeap();
                case AbilityID.ThrowEnemy: return new AbilityTakeDown();
                case AbilityID.BreakLimb: return new AbilityBreakLimb();
                case AbilityID.Protect: return new AbilityProtect();
                case AbilityID.BardSleep: return new AbilityBardSleep();
                case AbilityID.BardCharm: return new AbilityBardCharm();
                case AbilityID.BattleSong: return new AbilityBattleSong();
                case AbilityID.Confusion: return new MagicConfusion();
                case AbilityID.Sleep: return new MagicSleep();
                case AbilityID.Berzerk: return new MagicBerzerk();
                case AbilityID.Haste: return new MagicHaste();
                case AbilityID.Web: return new MagicWeb();
                case AbilityID.RockFall: return new MagicRockFall();
                case AbilityID.Surge: return new MagicSurge();
                case AbilityID.BreatheFire: return new AbilityBreatheFire();
                case AbilityID.Combine: return new AbilityCombine();
                case AbilityID.Curse: return new MagicCurse();
                default: return null;
            }
        }

        /// <summary>
        /// The ID of the ability the class makes (the ID CreateAbility makes it for), or None.
        /// </summary>
        static AbilityID IDOf(Type abilityType)
        {
            foreach (AbilityID id in Enum.GetValues(typeof(AbilityID)))
            {
                AbilityMold a = CreateAbility(id);
                if (a != null && a.GetType() == abilityType) return id;
            }
            return AbilityID.None;
        }

        /// <summary>
        /// One of each ability a job can have: every spell and every job technique.
        /// </summary>
        static List<AbilityMold> AllAbilityKinds()
        {
            List<AbilityMold> all = new List<AbilityMold>();
            all.AddRange(G.Magic().Cast<AbilityMold>());
            all.Add(new AbilityDoubleAttack());
            all.Add(new AbilityDrawCard());
            all.Add(new AbilityGrapple());
            all.Add(new AbilityGrappleDisarm());
            all.Add(new AbilityHeadButt());
            all.Add(new AbilityBardCharm());
            all.Add(new AbilityBardSleep());
            all.Add(new AbilityBash());
            all.Add(new AbilityBattleSong());
            all.Add(new AbilityBreakLimb());
            all.Add(new AbilityBreatheFire());
            all.Add(new AbilityCriticalHit());
            all.Add(new AbilityDivide());
            all.Add(new AbilityHide());
            all.Add(new AbilityLeap());
            all.Add(new AbilityMultiShot());
            all.Add(new AbilityObserve());
            all.Add(new AbilityProtect());
            all.Add(new AbilityReadFortune());
            all.Add(new AbilitySenseSecret());
            all.Add(new AbilityShapeChange());
            all.Add(new AbilityTakeDown());
            all.Add(new AbilityTrueShot());
            all.Add(new AbilityWhirlwind());
            return all;
        }

        /// <summary>
        /// Gives the job, practised by the actor, its own new copies of the job's abilities and
        /// skills, in place of any it had. The abilities act for the actor (and a spell is cast
        /// by it). LoadAbilitiesFromDatabase must have run.
        /// </summary>
        public void LoadJobAbilities(Actor actor)
        {
            host = actor;
            abilities = new List<AbilityMold>();
            skills = new Dictionary<SkillTypes, Skill>();

            List<JobAbilityEntry> entries;
            if (jobAbilities.TryGetValue(type, out entries))
            {
                foreach (JobAbilityEntry e in entries)
                {
                    AbilityMold a = (AbilityMold)Activator.CreateInstance(e.AbilityType, true);
                    if (e.ID != AbilityID.None) a.AbilityID = e.ID;
                    if (!string.IsNullOrEmpty(e.Description)) a.Description = e.Description;
                    a.JobLevel = e.Level;
                    a.Racial = false;
                    AddAbility(a, actor);
                }
            }

            List<Skill> list;
            if (jobSkills.TryGetValue(type, out list))
            {
                foreach (Skill s in list)
                {
                    skills[s.Type] = CopySkill(s);
                }
            }
        }

        /// <summary>
        /// Learns an ability seen in use (as a wanderer does): the job gets its own copy of the
        /// ability, acting for the actor, and the skills the ability draws on at level 1 if the
        /// job has them at 0 or not at all. An ability the job already has is not learned again.
        /// </summary>
        public void LearnAbility(Actor actor, AbilityMold ability)
        {
            if (ability == null) return;
            if (host == null) host = actor;
            if (abilities.Any(a => a.GetType() == ability.GetType() && a.AbilityID == ability.AbilityID && a.Name == ability.Name))
                return;

            AbilityMold copy = (AbilityMold)ability.Clone();
            copy.UsedBy = new Dictionary<Jobs, int>(ability.UsedBy);
            copy.RelatedSkills = new List<SkillTypes>(ability.RelatedSkills);
            copy.Racial = false;
            copy.MonsterAbility = false;
            AddAbility(copy, actor);

            foreach (SkillTypes st in copy.RelatedSkills)
            {
                LearnSkill(st);
            }
        }

        void AddAbility(AbilityMold a, Actor actor)
        {
            a.Host = actor;
            MagicMold m = a as MagicMold;
            if (m != null) m.Caster = actor;
            abilities.Add(a);
        }

        /// <summary>
        /// Learns a skill: a skill the job lacks is added at level 1, with its name, description
        /// and limits from the job's data (or the skill's own row), and a skill at level 0 is
        /// raised to 1. A skill already known is left as it is.
        /// </summary>
        public void LearnSkill(SkillTypes skillType)
        {
            if (skillType == SkillTypes.None) return;

            Skill s;
            if (skills.TryGetValue(skillType, out s))
            {
                if (s.Level < 1) s.Level = 1;
                return;
            }

            List<Skill> list;
            Skill template = null;
            if (jobSkills.TryGetValue(type, out list))
                template = list.Where(k => k.Type == skillType).FirstOrDefault();

            if (template != null)
            {
                s = CopySkill(template);
            }
            else
            {
                s = new Skill() { Type = skillType, Name = skillType.ToString(), MaxLevel = 1 };
                try
                {
                    SkillMaster master = G.GameData.SkillMasters.Where(m => m.Skill_id == (int)skillType).FirstOrDefault();
                    if (master != null)
                    {
                        s.Name = master.Skill_name;
                        s.Description = master.Skill_description;
                        s.ArmorSkill = master.Armor_skill ?? false;
                        s.WeaponSkill = master.Weapon_skill ?? false;
                        if ((master.Default_value ?? 0) > 1) s.MaxLevel = master.Default_value.Value;
                    }
                }
                catch
                {
                    // Without the game data the skill keeps its enum name.
                }
            }
            if (s.Level < 1) s.Level = 1;
            if (s.MaxLevel < s.Level) s.MaxLevel = s.Level;
            skills[skillType] = s;
        }

        static Skill CopySkill(Skill s)
        {
            return new Skill()
            {
                Name = s.Name,
                Description = s.Description,
                Type = s.Type,
                Level = s.Level,
                MaxLevel = s.MaxLevel,
                AquireCost = s.AquireCost,
                Cost = s.Cost,
                InitialLevel = s.InitialLevel,
                ArmorSkill = s.ArmorSkill,
                WeaponSkill = s.WeaponSkill,
                MonsterSkill = s.MonsterSkill
            };
        }

        /// <summary>
        /// Whether the actor may practise this job: not when the job is None, unknown to the game
        /// data or closed to the actor's race (NoValidJob), not while it must be unlocked and is
        /// not (UnmetQuestPrerequisite), and not when the job has skills in the game data but none
        /// left on this job (UnmetSkillPrerequisite). With announce set the reason is spoken.
        /// </summary>
        public JobAdvanceResult MeetsPrerequisites(Actor actor, bool announce)
        {
            JobAdvanceResult result = JobAdvanceResult.Success;
            JobMaster master = Master;
            List<Jobs> open;

            if (type == Jobs.None || master == null)
                result = JobAdvanceResult.NoValidJob;
            else if (actor != null && actor.Race != null && G.MonsterJobCompatibility.TryGetValue(actor.Race.MonsterType, out open) && !open.Contains(type))
                result = JobAdvanceResult.NoValidJob;
            else if (master.Must_unlock == true && !G.UnlockedList.ContainsJob(master.Job_id))
                result = JobAdvanceResult.UnmetQuestPrerequisite;
            else if (jobSkills.ContainsKey(type) && jobSkills[type].Count > 0 && skills.Count == 0)
                result = JobAdvanceResult.UnmetSkillPrerequisite;

            if (announce)
            {
                string who = actor != null ? actor.Name.Trim() : "No one";
                switch (result)
                {
                    case JobAdvanceResult.NoValidJob:
                        G.Speak(who + " can't practise " + (Name == "" ? "that job" : "the " + Name + " job") + ".");
                        break;
                    case JobAdvanceResult.UnmetQuestPrerequisite:
                        G.Speak("The " + Name + " job has not been unlocked yet.");
                        break;
                    case JobAdvanceResult.UnmetSkillPrerequisite:
                        G.Speak(who + " has lost the skills the " + Name + " job needs.");
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Speaks the job: its name, whether it is the primary job, the game data's description,
        /// and how many abilities and skills it has.
        /// </summary>
        public virtual void Describe()
        {
            string n = Name == "" ? "No job" : Name;
            G.Speak(n + (primary ? ", primary job." : ", second job."));
            JobMaster master = Master;
            if (master != null && !string.IsNullOrEmpty(master.Description))
                G.Speak(master.Description.Trim());
            G.Speak(abilities.Count + (abilities.Count == 1 ? " ability and " : " abilities and ") + skills.Count + " skill" + SH.S(skills.Count) + ".");
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
