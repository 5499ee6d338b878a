using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// Base for all abilities. Subclasses override ShouldNotBeUsed and Act; Act here only charges
    /// ability points.
    /// </summary>
    [Serializable()]
    public class AbilityMold :ICloneable
    {
        private float generalResistance;
        public float GeneralResistance
        {
            get { return generalResistance; }
            set { generalResistance = value; }
        }

        /// <summary>
        /// By default every ability is listed.
        /// </summary>
        public virtual bool ShouldShowUpInMenu(SpellTracker tracker)
        {
            return true;
        }

        // how many points we need per use
        private int abilityPointCost = 1;

        /// <summary>Is the number of points needed to be able to activate this skill.</summary>
        public int AbilityPointCost
        {
            get { return abilityPointCost; }
            set { abilityPointCost = value; }
        }
        /// <summary>
        /// If true, this ability can be targeted against dead fighters.
        /// </summary>
        private Boolean includeDeadTargets;
        public bool IncludeDeadTargets
        {
            get { return includeDeadTargets; }
            set { includeDeadTargets = value; }
        }

        /// <summary>
        /// If true, the ability was interrupted due to startups, melee, or the encounter ended
        /// due to victory. As a consequence, targetsimply find the next target, but do not
        /// use up a turn.
        /// </summary>
        private Boolean aborted;
        public Boolean Aborted
        {
            get { return aborted; }
            set { aborted = value; }
        }


        private EventSound abilitySound;
        /// <summary>The event sound associated with this ability.</summary>
        public EventSound AbilitySound
        {
            get { return abilitySound; }
            set { abilitySound = value; }
        }



        /// <summary>If true, the ability always cruits hits against the target regardless of chance.</summary>
        private Boolean cantMiss;
        /// <summary>Reccomended to implement this in the ShouldNotBeUsed() method when implementing Abilities.</summary>
        public Boolean CantMiss
        {
            get { return cantMiss; }
            set { cantMiss = value; }
        }




        private Boolean monsterAbility;
        /// <summary>
        /// Determine if the ability is a monster ability. This applies a magic bonus to spells cast by monsters and fighter groups
        /// designed to to challenge the player.
        /// </summary>
        public Boolean MonsterAbility
        {
            get { return monsterAbility; }
            set { monsterAbility = value; }
        }


        private bool needsAdditionalMenus;

        /// <summary>
        /// Determines if the ability will make more than one Menu returned via GetMenuAtStage().
        /// </summary>
        public Boolean NeedsAdditionalMenus
        {
            get { return needsAdditionalMenus; }
            set { needsAdditionalMenus = value; }
        }
        private int menuStages;
        /// <summary>
        /// Number of additional menus needed to act fully, if the ability uses more information
        /// not originally requested when the ability was setup in BattleMenu.
        /// </summary>
        public int MenuStages
        {
            get { return menuStages; }
            set { menuStages = value; }
        }
        private int menuCurrentStage;
        /// <summary>
        /// Current menu stage that the game is in as it goes through more than one menu to consume
        /// more input to complete an ability. Default is 0.
        /// </summary>
        public int MenuCurrentStage
        {
            get { return menuCurrentStage; }
            set { menuCurrentStage = value; }
        }



        private Boolean doesntRequireTarget;
        public Boolean DoesntRequireTarget
        {
            get { return doesntRequireTarget; }
            set { doesntRequireTarget = value; }
        }



        private Boolean removesOnDeath;
        public Boolean RemovesOnDeath
        {
            get { return removesOnDeath; }
            set { removesOnDeath = value; }
        }
        private Boolean racial;
        public Boolean Racial
        {
            get { return racial; }
            set { racial = value; }
        }
        private FloatRange damageRange;

        public FloatRange DamageRange
        {
            get { return damageRange; }
            set { damageRange = value; }
        }




        private AbilityClass myClass;
        /// <summary>Only champions, spellcasters, etc (classes) can use this ability.<b>
        /// <NOTE> They CAN NOT train an ability in other ways.</NOTE></b></summary>
        public AbilityClass Class
        {
            get { return myClass; }
            set { myClass = value; }
        }


        private AbilityUsableIn usableIn;
        /// <summary>
        /// The environment in which this ability can be used.
        /// </summary>
        public AbilityUsableIn UsableIn
        {
            get { return usableIn; }
            set { usableIn = value; }
        }

        private AbilityFamily family;
        public AbilityFamily Family
        {
            get { return family; }
            set { family = value; }
        }

        private AbilityID abilityID;

        /// <summary>
        /// ID by which the AbilityMold class can be treated as more than just game data.
        /// </summary>
        public AbilityID AbilityID
        {
            get { return abilityID; }
            set { abilityID = value; }
        }


        /// <summary>
        /// The spell is resisted when the roll from MyMath.RandomNumber(0, 1) is not above the
        /// target's resistance to it. Any exception, for example a target with no Resistances,
        /// counts as not resisted.
        /// </summary>
        public bool IsResisted(Magics spell, Actor target)
        {
            try
            {
                float baseResistChance = target.Resistances.GetResistance(spell);
            if (MyMath.RandomNumber(0, 1) > baseResistChance)
            {
                return (false);
            }
            return (true);

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same rule as the spell overload, applied to a single spell effect.
        /// </summary>
        public bool IsResisted(SpellEffects effect, Actor target)
        {
            try
            {
                float baseResistChance = target.Resistances.GetResistance(effect);
            if (MyMath.RandomNumber(0, 1) > baseResistChance)
            {
                return (false);
            }
            return (true);

            }
            catch
            {
                return false;
            }
        }

    
        /// <summary>
        /// Set to true if this ability can be used between turns, or false if it can only be used after a member's turn.
        /// </summary>
        private Boolean activeBetweenTurns;
        public Boolean ActiveBetweenTurns
        {
            get { return activeBetweenTurns; }
            set { activeBetweenTurns = value; }
        }

        /// <summary>
        /// Generates a menu for an ability that has more than one. Default impmlementation returns NULL, 
        /// the assumption that no secondary menu is required.Any additional method must override and 
        /// return a new menu or null in a group event. For example, casting Charm requires a second menu to choose the target since the fighter
        /// casting the action needs to choose the group to make a menu from.
        /// </summary>
        /// <returns></returns>
        public virtual Menu GetMenuAtStage(int stage)
        {
            // Null means no further menu is needed.
            return null;
        }
        /// <summary>
        /// Generate a menu based on the value passed as thing. This is useful for abilities
        /// needing a secondary menu of an unusual or random tyupe.
        /// </summary>
        /// <param name="stage"></param>
        /// <param name="thing"></param>
        /// <returns></returns>

        public virtual Menu GetMenuAtStage(int stage, object thing)
        {
            return null;
        }
        /// <summary>
        /// Reset operations performed under certain conditions that are common for more than one 
        /// kind of ability. For example, attacks usually reset movement turns to 0 after acting in an encounter.
        /// an encounter.
        /// </summary>
        /// <param name="thing"></param>
        public virtual void Reset(object thing)
        {

        }

        /// <summary>
        /// This takes a parameter, so it is an ordinary method and not the object finalizer; the
        /// runtime never calls it.
        /// </summary>
        public virtual void Finalize(object chosen)
        {
            
        }

        public virtual void UpdateStage(int menuStage, object thing)
        {

        }

        
        /// <summary>
        /// Clone this ability instance.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Shallow copy: the clone shares UsedBy, RelatedSkills, Host and every other reference
            // with the original, so changing one of those collections changes both.
            return MemberwiseClone();
        }


        private int jobLevel;
        /// <summary>
        /// The level the job must be in order to use this skill.
        /// </summary>
        public int JobLevel
        {
            get { return jobLevel; }
            set { jobLevel = value; }
        }

        private Disposition disposition;
        /// <summary>Determines if this is a beneficial or harmful ability.</summary>
        public Disposition Disposition
        {
            get { return disposition; }
            set { disposition = value; }
        }

        private AbilityPassiveActivation activation;
        /// <summary>Describes when the setup method is called.</summary>
        public AbilityPassiveActivation Activation
        {
            get { return activation; }
            set { activation = value; }
        }

        private int requiredMP;
        /// <summary>MP required to perform the Ability.</summary>
        public int RequiredMP
        {
            get { return requiredMP; }
            set { requiredMP = value; }
        }

        private string name;
        /// <summary>
        /// The name of the ability</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private int level;
        /// <summary>
        /// Level the ability is performed at, which can affect power and utility of the ability.
        /// </summary>
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
        private int maxLevel;
        /// <summary>
        /// The maximum level of this ability.
        /// </summary>
        public int MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }

        private float basePower;
        /// <summary>The power of the ability</summary>
        public float BasePower
        {
            get { return basePower; }
            set { basePower = value; }
        }

        private AbilityTypes type;

        /// <summary>Describes how the Ability should be triggered. See the AbilityTypes.</summary>
        public AbilityTypes Type
        {
            get { return type; }
            set { type = value; }
        }


        /// <summary>
        /// Maps each job to a number; AbilityLeap, for example, adds Barbarian with 1. It starts
        /// empty, never null, so constructors can Add straight away.
        /// </summary>
        private Dictionary<Jobs, int> usedBy = new Dictionary<Jobs,int>();

        /// <summary>Indentifies which jobs can use this Ability.</summary>
        public Dictionary<Jobs, int> UsedBy
        {
            get { return usedBy; }
            set { usedBy = value; }
        }


        private float delay;
        /// <summary>Determines number of seconds to wait after using the Ability.</summary>
        public float Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        private Actor host;
        /// <summary>Who owns the rights to this skill.</summary>
        public Actor Host
        {
            get { return host; }
            set { host = value; }
        }

        private Boolean enabled;
        /// <summary>
        /// Rather the ability is enabled or not. If the ability is disabled, it will not be setup or actuated.
        /// </summary>
        public Boolean Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        private string description;
        /// <summary>
        /// This string should tell the player exactly how the ability works. It is replacing the Description property in IDataThing because
        /// it is important that the AI has access to what an ability might do rather than have to guess when to and not to use it.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Override this method to provide a better description of an ability.
        /// </summary>
        public virtual void Describe()
        {
            G.SpeakAsync(Description);
        }




        private Boolean specialAI;
        /// <summary>
        /// Bool indicating if this ability has extra Ai todo. If false, calling the ability's Act() method may throw an exception.
        /// </summary>
        public Boolean SpecialAI
        {
            get { return specialAI; }
            set { specialAI = value; }
        }


        private Boolean canLearn;
        /// <summary>
        /// Bool if a fighter can learn and use this ability in the current build.
        /// </summary>
        public Boolean CanLearn
        {
            get { return canLearn; }
            set { canLearn = value; }
        }



        /// <summary>
        /// Defaults to 1, meaning always used when allowed.
        /// </summary>
        private float useChance = 1f;
        /// <summary>
        /// Chance in percent (0-1, 1=100%) that this ability can be used if possible. This will be impacted
        /// by the monster intelligence.
        /// </summary>
        public float UseChance
        {
            get { return useChance; }
            set { useChance = value; }
        }
        /// <summary>
        /// Preferred target this ability should use. Only parties and rows make sense to act as a preferred target.
        /// </summary>
        public virtual object PreferredTarget
        {
            get;
            set;
        }

        /// <summary>
        /// Return true if the ability's target is invalid because it no longer
        /// exists or can't be targeted in terms of game logic.
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual Boolean TargetInvalid(object target)
        {
            // By default every target is treated as valid.
            return false;
        }

        // Virtual methods

        /// <summary>
        /// Virtual method that things should invoke when using an ability in an
        /// override mode to update basic settings.
        /// Originally intended to be an abstract method.
        /// </summary>
        /// <param name="aa">Values the Ability needs to act.</param>
        public virtual void Act(AbilityAttributes aa)
        {
            // Subtracts without checking the balance; the point check lives in
            // CheckStandardAbilityFailures, so callers run that first. With the default cost of 1,
            // a host with 3 points is left with 2.
            Host.AbilityPoints -=  AbilityPointCost;
        }

        /// <summary>
        /// Determines if an ability should not be used.
        /// The originally intended design was an abstract method.
        /// </summary>
        /// <param name="thingToAssess"></param>
        /// <returns></returns>
        public virtual Boolean ShouldNotBeUsed(object thingToAssess)
        {
            // By default the ability is never blocked.
            return false;
        }




        /// <summary>
        /// Starts empty, never null.
        /// </summary>
        private List<SkillTypes> relatedSkills = new List<SkillTypes>();

          /// <summary>
        /// The skills that use this ability.
        /// </summary>
        public List<SkillTypes> RelatedSkills
        {
            get { return relatedSkills; }
            set { relatedSkills = value; }
        }
        /// <summary>
        /// Catches special events broadcast to ALL abilities in the game only in combat. This is of primary use to controlling deactivation timing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public virtual void OnEncounterEvent(object sender, EncounterEventArgs args)
        {
            // implemeted by child classes
        }

        /// <summary>
        /// Determine if the ability has standard failures that any ability can avoid, and adds these to ability checking methods.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="ability"></param>
        /// <returns></returns>
        public virtual bool CheckStandardAbilityFailures(Encounter e, AbilityID ability, Actor me)
        {

            // racial abilities don't need ability points
            if (!Racial)
            {
                // Returns true when the ability must not be used: too few points unless it is
                // racial, a condition on me that prevents it, or a condition me started that bars
                // it for the instigator. The point check reads Host, while the condition checks
                // read me.
                if (Host.AbilityPoints < AbilityPointCost)
                {
                    return true;
                }
            }
            // check encounter to see if this ability is prevented
            IEnumerable<KeyValuePair<SpellEffect, ConditionMold>> prevented = e.SpellsTracker.ActiveConditions.Where(c => c.Value.PreventedAbilities.Contains(ability) && ((Actor)c.Value.Target).ID == me.ID);

            if (prevented.Count() > 0)
                return true;

            // special cast for some spells that don't make a lot of sense

            IEnumerable<KeyValuePair<SpellEffect, ConditionMold>> crippled = e.SpellsTracker.ActiveConditions.Where(c => c.Value.Instigator != null && c.Value.Instigator.ID == me.ID && c.Value.InstigatorPreventedAbilities.Contains(ability));


            if (crippled.Count() > 0)
                return true;


            return false;


        }

        /// <summary>
        /// Determines if a family flag has been set for the ability.
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        public bool CheckFlag(AbilityFamily flag)
        {
            // Asking for None always returns false, whatever Family holds.
            if (flag == AbilityFamily.None)
                return false;


            // Family is a set of flags, and a multi-flag argument matches only if all of its flags
            // are set. A Family of Damage plus RaiseDead matches Damage alone, but not Damage
            // combined with a flag it lacks.
            if ((Family & flag) == flag)
                return true;

            return false;
        }


        private bool isCompoundAbility;

        /// <summary>
        /// Indicate that the ability has subabilities (spell procs attack, etc). This is a primarily for secondary menu setups,
            /// 
        /// </summary>
        public bool IsCompoundAbility
        {
            get { return isCompoundAbility; }
            set { isCompoundAbility = value; }
        }

        private bool isMagic;

        /// <summary>
        /// Determines if the ability always causes a magic animation to show regardless of
        /// how the ability is being used.
        /// </summary>
        public bool IsMagic
        {
            get { return isMagic; }
            set { isMagic = value; }
        }
    }
}
