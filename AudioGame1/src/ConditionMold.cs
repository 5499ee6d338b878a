namespace AudioGame1
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Base class for every condition. Its Apply overloads return an empty ConditionMold unless a
    /// subclass overrides them, and Act, Remove and Describe do nothing here.
    /// </summary>
    [Serializable]
    public class ConditionMold : AbilityMold
    {
        /// <summary>
        /// An actor affected by the Condition.
        /// </summary>
        protected Actor host;
        /// <summary>
        /// The duration upon which the condition is applied.
        /// </summary>
        protected float baseDuration;
        /// <summary>
        /// How often this Condition acts.
        /// </summary>
        protected float frequency;
        /// <summary>
        /// How should it be activated with each turn?
        /// </summary>
        protected ConditionActivationTypes activationType;
        /// <summary>
        /// Determines if a condition is permanent.
        /// </summary>
        protected bool neverExpires;
        /// <summary>
        /// Serves as not only a spell effect itself, but points towards all other spell data.
        /// </summary>
        protected SpellEffect effect;
        /// <summary>
        /// Damage, recovery and other alternations measurable by a number.
        /// </summary>
        protected float basePower;
        /// <summary>
        /// Recipient of the Condition.
        /// </summary>
        protected object target;
        /// <summary>
        /// Used with actions that delay the effects of a Condition.
        /// </summary>
        protected float currentDelay;
        /// <summary>
        /// Chance that the condition takes effect. The subclasses here all set 1, which means it
        /// always applies.
        /// </summary>
        protected float procChance;

        /// <summary>
        /// Occurs when the instigating Actor for this Condition dies.
        /// </summary>
        public event ConditionEventHandler ActorDied;
        /// <summary>
        /// Handler signature shared by ActorDied and ActorTurned.
        /// </summary>
        public delegate void ConditionEventHandler(object sender, ConditionEventArgs e);

        /// <summary>
        /// Occurs when an Actor with this condition turns.
        /// </summary>
        public event ConditionEventHandler ActorTurned;

        /// <summary>
        /// Word used to describe a weapon that carries this condition.
        /// </summary>
        private string weaponAdjective;
        /// <summary>
        /// This number indicates the chance for this condition to apply when using its weapon.
        /// </summary>
        private float weaponProcChance;
        /// <summary>
        /// Determines how often a wielder gets this condition.
        /// </summary>
        private float weaponAquireChance;
        /// <summary>
        /// Used to associate this condition as being directly tied to a weapon.
        /// </summary>
        private WeaponConditions weaponCondition;
        /// <summary>
        /// When true, the condition should end once the Instigator dies.
        /// </summary>
        private bool fadesWhenInstigatorDies;
        /// <summary>
        /// The actor that caused this condition, which may differ from its target.
        /// </summary>
        private Actor instigator;
        /// <summary>
        /// This indicates whether a spell will fade when an actor is hit. This is used with
        /// an effect like stealth.
        /// </summary>
        private bool fadesOnHit;

        /// <summary>
        /// Abilities the host cannot use while the condition holds. The list starts empty, never
        /// null.
        /// </summary>
        private List<AbilityID> preventedAbilities = new List<AbilityID>();

        /// <summary>
        /// Abilities the instigator cannot use while the condition holds. The list starts empty.
        /// </summary>
        private List<AbilityID> instigatorPreventedAbilities = new List<AbilityID>();

        /// <summary>
        /// Indicates that we should call the act method of a condition when it runs out its duration.
        /// </summary>
        private bool actOnExpire;

        /// <summary>
        /// When true, UniqueDeathSentence is spoken in place of the usual death text.
        /// </summary>
        private bool hasUniqueDeathSentence;

        private string uniqueDeathSentence;

        /// <summary>
        /// Indicates the number of turns a Condition applies for if it doesn't fade through other means.
        /// </summary>
        private int activeTurns;
        /// <summary>
        /// Indicates the number of turns that an actor misses with this Condition.
        /// </summary>
        private int missedTurns;
        /// <summary>
        /// Indicates whether or not a Condition causes an Actor to miss any turns.
        /// </summary>
        private bool missesTurn;
        /// <summary>
        /// Message detailing what a condition is preventing an Actor from doing.
        /// </summary>
        private string missedTurnMessage;
        /// <summary>
        /// The AppliedMessage is spoken when we use the spell, and
        /// The RemovedMessage is spoken when the spell fades.
        /// </summary>
        private string appliedMessage;
        /// <summary>
        /// The message announced when a condition removes itself.
        /// </summary>
        private string removedMessage;

        /// <summary>
        /// So we can preserve the effect for refreshing later or upon adding only once.
        /// </summary>
        private bool spent;
        /// <summary>
        /// When true, the condition fades as soon as its host acts, as hiding does.
        /// </summary>
        private bool fadesOnAction;
        /// <summary>
        /// This flag is used to determine if a Condition has entered the battlefield.
        /// We can then wait for its host to act before we subtract duration.
        /// </summary>
        private bool justApplied;

        /// <summary>
        /// Some conditions extend weapons to make them hit harder.
        /// </summary>
        private bool affectsStrength;
        /// <summary>
        /// This amount will be added to the amount that the weapon already adds. May be negative.
        /// </summary>
        private float strengthChangeAmount;
        /// <summary>
        /// Indicates this condition changes intelligence power.
        /// </summary>
        private bool affectsIntelligence;
        /// <summary>
        /// This amount will be added to the amount that the weapon already adds. May be negative.
        /// </summary>
        private float intelligenceChangeAmount;

        /// <summary>
        /// Modifies the actor's speed in battle.
        /// </summary>

        private bool affectsActionSpeed;
        /// <summary>
        /// This modifies the actor's action speed if they have this condition.
        /// </summary>
        private float actionSpeedChange;
        /// <summary>
        /// This affects how much extra or less damage is done with melee attacks when an actor has this condition.
        /// </summary>
        private float meleeDamageChangeOffensively;
        /// <summary>
        /// This affects how much extra or less damage is taken from melee attacks when an actor has this condition.
        /// </summary>
        private float meleeDamageChangeDefensively;
        /// <summary>
        /// This affects how much extra or less damage is taken from spell attacks when an actor has this condition.
        /// </summary>
        private float spellDamageChangeDefensively;
        /// <summary>
        /// This affects how much extra or less damage is done with offensive spells when an actor has this condition.
        /// </summary>
        private float spellDamageChangeOffensively;
        /// <summary>
        /// This affects how much extra or less accuracy is granted with offensive melee attacks when an actor has this condition.
        /// </summary>
        private float meleeAccuracyChangeOffensively;
        /// <summary>
        /// This affects how much extra or less accuracy is granted against melee attacks when an actor has this condition.
        /// </summary>
        private float meleeAccuracyChangeDefensively;
        /// <summary>
        /// This affects how much extra or less accuracy is granted with offensive spell attacks when an actor has this condition.
        /// </summary>
        private float spellAccuracyChangeOffensively;
        /// <summary>
        /// This affects how much extra or less accuracy is granted against spell attacks when an actor has this condition.
        /// </summary>
        private float spellAccuracyChangeDefensively;

        /// <summary>
        /// The body part this condition targets, if any.
        /// </summary>
        private Part targetPart;

        /// <summary>
        /// When true, Precondition names a requirement that must hold before the condition applies.
        /// </summary>
        private bool hasPrecondition;

        private string precondition;

        private bool affectsMeleeDamageOffensively;
        private bool affectsMeleeDamageDefensively;
        private bool affectsSpellDamageOffensively;
        private bool affectsSpellDamageDefensively;
        private bool affectsMeleeAccuracyOffensively;
        private bool affectsMeleeAccuracyDefensively;
        private bool affectsSpellAccuracyOffensively;
        private bool affectsSpellAccuracyDefensively;
        /// <summary>
        /// Together with ChanceToMissTurn, this lets a turn be lost at random instead of on every
        /// turn.
        /// </summary>
        private bool hasChanceToMissTurn;
        private float chanceToMissTurn;

        /// <summary>
        /// This holds a copy of the Ability that instigated or referenced the Condition.
        /// </summary>
        private AbilityMold actingAbility;

        #region Public Properties (50) 

        public string WeaponAdjective
        {
            get { return weaponAdjective; }
            set { weaponAdjective = value; }
        }

        public float WeaponProcChance
        {
            get { return weaponProcChance; }
            set { weaponProcChance = value; }
        }

        public float WeaponAquireChance
        {
            get { return weaponAquireChance; }
            set { weaponAquireChance = value; }
        }

        public WeaponConditions WeaponCondition
        {
            get { return weaponCondition; }
            set { weaponCondition = value; }
        }

        public bool FadesWhenInstigatorDies
        {
            get { return fadesWhenInstigatorDies; }
            set { fadesWhenInstigatorDies = value; }
        }

        public Actor Instigator
        {
            get { return instigator; }
            set { instigator = value; }
        }

        public bool FadesOnHit
        {
            get { return fadesOnHit; }
            set { fadesOnHit = value; }
        }

        /// <summary>
        /// The setter can replace the list with null, so callers that read it should not assume a
        /// list is present.
        /// </summary>
        public List<AbilityID> PreventedAbilities
        {
            get
            {
                return preventedAbilities;
            }
            set
            {
                preventedAbilities = value;
            }
        }

        public List<AbilityID> InstigatorPreventedAbilities
        {
            get
            {
                return instigatorPreventedAbilities;
            }
            set
            {
                instigatorPreventedAbilities = value;
            }
        }

        public bool ActOnExpire
        {
            get { return actOnExpire; }
            set { actOnExpire = value; }
        }

        public bool HasUniqueDeathSentence
        {
            get { return hasUniqueDeathSentence; }
            set { hasUniqueDeathSentence = value; }
        }

        public string UniqueDeathSentence
        {
            get { return uniqueDeathSentence; }
            set { uniqueDeathSentence = value; }
        }

        public int ActiveTurns
        {
            get { return activeTurns; }
            set { activeTurns = value; }
        }

        public int MissedTurns
        {
            get { return missedTurns; }
            set { missedTurns = value; }
        }

        public bool MissesTurn
        {
            get { return missesTurn; }
            set { missesTurn = value; }
        }

        public string MissedTurnMessage
        {
            get { return missedTurnMessage; }
            set { missedTurnMessage = value; }
        }

        public string AppliedMessage
        {
            get { return appliedMessage; }
            set { appliedMessage = value; }
        }

        public string RemovedMessage
        {
            get { return removedMessage; }
            set { removedMessage = value; }
        }

        public bool Spent
        {
            get { return spent; }
            set { spent = value; }
        }

        public bool FadesOnAction
        {
            get { return fadesOnAction; }
            set { fadesOnAction = value; }
        }

        public bool JustApplied
        {
            get { return justApplied; }
            set { justApplied = value; }
        }

        public bool AffectsStrength
        {
            get { return affectsStrength; }
            set { affectsStrength = value; }
        }

        public float StrengthChangeAmount
        {
            get { return strengthChangeAmount; }
            set { strengthChangeAmount = value; }
        }

        public bool AffectsIntelligence
        {
            get { return affectsIntelligence; }
            set { affectsIntelligence = value; }
        }

        public float IntelligenceChangeAmount
        {
            get { return intelligenceChangeAmount; }
            set { intelligenceChangeAmount = value; }
        }

        public float ProcChance
        {
            get
            {
                return procChance;
            }
            set
            {
                procChance = value;
            }
        }

        public float CurrentDelay
        {
            get
            {
                return currentDelay;
            }
            set
            {
                currentDelay = value;
            }
        }

        public float BaseDuration
        {
            get
            {
                return baseDuration;
            }
            set
            {
                baseDuration = value;
            }
        }

        public float Frequency
        {
            get
            {
                return frequency;
            }
            set
            {
                frequency = value;
            }
        }

        public ConditionActivationTypes ActivationType
        {
            get
            {
                return activationType;
            }
            set
            {
                activationType = value;
            }
        }

        public bool NeverExpires
        {
            get
            {
                return neverExpires;
            }
            set
            {
                neverExpires = value;
            }
        }

        public SpellEffect Effect
        {
            get
            {
                return effect;
            }
            set
            {
                effect = value;
            }
        }

        public object Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }

        public Part TargetPart
        {
            get { return targetPart; }
            set { targetPart = value; }
        }

        public bool HasPrecondition
        {
            get { return hasPrecondition; }
            set { hasPrecondition = value; }
        }

        public string Precondition
        {
            get { return precondition; }
            set { precondition = value; }
        }

        public bool AffectsMeleeDamageOffensively
        {
            get { return affectsMeleeDamageOffensively; }
            set { affectsMeleeDamageOffensively = value; }
        }

        public bool AffectsMeleeDamageDefensively
        {
            get { return affectsMeleeDamageDefensively; }
            set { affectsMeleeDamageDefensively = value; }
        }

        public bool AffectsSpellDamageOffensively
        {
            get { return affectsSpellDamageOffensively; }
            set { affectsSpellDamageOffensively = value; }
        }

        public bool AffectsSpellDamageDefensively
        {
            get { return affectsSpellDamageDefensively; }
            set { affectsSpellDamageDefensively = value; }
        }

        public bool AffectsMeleeAccuracyOffensively
        {
            get { return affectsMeleeAccuracyOffensively; }
            set { affectsMeleeAccuracyOffensively = value; }
        }

        public bool AffectsMeleeAccuracyDefensively
        {
            get { return affectsMeleeAccuracyDefensively; }
            set { affectsMeleeAccuracyDefensively = value; }
        }

        public bool AffectsSpellAccuracyOffensively
        {
            get { return affectsSpellAccuracyOffensively; }
            set { affectsSpellAccuracyOffensively = value; }
        }

        public bool AffectsSpellAccuracyDefensively
        {
            get { return affectsSpellAccuracyDefensively; }
            set { affectsSpellAccuracyDefensively = value; }
        }

        public bool HasChanceToMissTurn
        {
            get { return hasChanceToMissTurn; }
            set { hasChanceToMissTurn = value; }
        }

        public float ChanceToMissTurn
        {
            get { return chanceToMissTurn; }
            set { chanceToMissTurn = value; }
        }

        public bool AffectsActionSpeed
        {
            get { return affectsActionSpeed; }
            set { affectsActionSpeed = value; }
        }

        public float ActionSpeedChange
        {
            get { return actionSpeedChange; }
            set { actionSpeedChange = value; }
        }

        public float MeleeDamageChangeOffensively
        {
            get { return meleeDamageChangeOffensively; }
            set { meleeDamageChangeOffensively = value; }
        }

        public float MeleeDamageChangeDefensively
        {
            get { return meleeDamageChangeDefensively; }
            set { meleeDamageChangeDefensively = value; }
        }

        public float SpellDamageChangeDefensively
        {
            get { return spellDamageChangeDefensively; }
            set { spellDamageChangeDefensively = value; }
        }

        public float SpellDamageChangeOffensively
        {
            get { return spellDamageChangeOffensively; }
            set { spellDamageChangeOffensively = value; }
        }

        public float MeleeAccuracyChangeOffensively
        {
            get { return meleeAccuracyChangeOffensively; }
            set { meleeAccuracyChangeOffensively = value; }
        }

        public float MeleeAccuracyChangeDefensively
        {
            get { return meleeAccuracyChangeDefensively; }
            set { meleeAccuracyChangeDefensively = value; }
        }

        public float SpellAccuracyChangeOffensively
        {
            get { return spellAccuracyChangeOffensively; }
            set { spellAccuracyChangeOffensively = value; }
        }

        public float SpellAccuracyChangeDefensively
        {
            get { return spellAccuracyChangeDefensively; }
            set { spellAccuracyChangeDefensively = value; }
        }

        #endregion Public Properties 

        #region Constructors (1) 

        /// <summary>
        /// Every condition is marked to be removed when its host dies, unless a subclass or caller
        /// changes this.
        /// </summary>
        public ConditionMold() 
        {
            this.RemovesOnDeath = true;
        }

        #endregion Constructors 

        #region Public Methods (10) 

        /// <summary>
        /// The default overload returns a new empty condition, not null, so an override missing on
        /// a subclass goes unnoticed.
        /// </summary>
        public virtual ConditionMold Apply(object target)
        {
            return new ConditionMold();
        }

        public virtual ConditionMold Apply(object target, PartLocation location, ConditionMold condition)
        {
            return new ConditionMold();
        }

        public virtual ConditionMold Apply(object target, Part part, ConditionMold condition)
        {
            return new ConditionMold();
        }

        public virtual ConditionMold Apply(object target, ConditionMold condition)
        {
            return new ConditionMold();
        }

        public virtual void Act(object targets)
        {
        }

        public virtual void Act()
        {
        }

        public virtual void Remove()
        {
        }

        public virtual void Describe()
        {
        }

        /// <summary>
        /// Raises ActorDied if any handler is attached. With no subscribers it does nothing.
        /// </summary>
        public void OnActorDeath(ConditionEventArgs e)
        {
            if (ActorDied != null)
            {
                ActorDied(this, e);
            }
        }

        /// <summary>
        /// Raises ActorTurned if any handler is attached. With no subscribers it does nothing.
        /// </summary>
        public void OnActorTurned(ConditionEventArgs e)
        {
            if (ActorTurned != null)
            {
                ActorTurned(this, e);
            }
        }

        /// <summary>
        /// Returns Name, which subclasses set in their constructors.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion Public Methods 

        #region Properties (1) 

        /// <summary>
        /// The ability that instigated or referenced this condition. ConditionCombine requires it
        /// to be an AbilityCombine.
        /// </summary>
        public AbilityMold ActingAbility
        {
            get { return actingAbility; }
            set { actingAbility = value; }
        }


        #endregion Properties 
    }
}
