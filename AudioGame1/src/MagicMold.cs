/*
 * Base class for spells: it holds the settings every spell shares (school, element, cost, delays,
 * sound cue, what it works on) and the checks subclasses build on. Subclass ShouldNotBeUsed
 * methods call CheckStandardSpellFailures, and their Cast methods call EnoughMP before spending
 * caster MP. IsValidTarget screens a target by kind and death, then defers to the overridable
 * Filter. NewOrOverwriteSpell and NewOrBetterEffect compare a new SpellEffect with those active in
 * tracker and drop a weaker one so the new one can take its place.
 */
using System;

namespace AudioGame1
{
    [Serializable]
    public class MagicMold :  AbilityMold
    {

        #region Declarations and Init

        protected MagicSchoolType school;
        protected Magics magicType;
        protected Actor caster;
        protected float baseAmount;
        protected int delay;
        protected int soundDelay;
        protected string soundCue;
        protected SpellEffect effect;
        protected float mpCost;
        /// <summary>
        /// Held as object, but CheckStandardSpellFailures casts it to Actor, so while that check
        /// runs it must be null or an Actor, or the cast throws.
        /// </summary>
        protected object targets;
        protected object affectedTargets;
        protected MagicElements element;
        /// <summary>
        /// NewOrBetterEffect scans its ActiveSpells and NewOrOverwriteSpell removes from it, so it
        /// must be set before either is called.
        /// </summary>
        protected SpellTracker tracker;
        /// <summary>
        /// The subclass constructors here name no base constructor, so C# runs this one first and
        /// they overwrite only what differs, as Petrify does with ScrollRarity.
        /// </summary>
        public MagicMold()
        {
            this.Class = AbilityClass.Magic;
            this.RemovesOnDeath = true;
            this.Type = AbilityTypes.Active;
            this.ScrollLevel = 1;
            ScrollRarity = 1f;
            ScrollsMade = new IntRange(1, 1);
            this.IsMagic = true;
        }

        /// <summary>
        /// Sets only the magic type; the parameterless constructor's defaults (class, scroll
        /// settings, IsMagic) are not applied by this one.
        /// </summary>
        public MagicMold(Magics Type)
        {
            this.magicType = Type;
        }

        /// <summary>
        /// Death and Life, and Holy and Unholy, oppose each other both ways, but the other five
        /// form a cycle: Fire to Water, Water to Sky, Sky to Earth, Earth to Ice, and Ice back to
        /// Fire. So applying it twice to Fire gives Sky, not Fire. Any other value gives None.
        /// </summary>
        public static MagicElements GetOpposingElement(MagicElements element)
        {
            switch (element)
            {
                case MagicElements.Fire:
                    return MagicElements.Water;
                case MagicElements.Earth:
                    return MagicElements.Ice;
                case MagicElements.Death:
                    return MagicElements.Life;
                case MagicElements.Holy:
                    return MagicElements.Unholy;
                case MagicElements.Ice:
                    return MagicElements.Fire;
                case MagicElements.Life:
                    return MagicElements.Death;
                case MagicElements.Sky:
                    return MagicElements.Earth;
                case MagicElements.Unholy:
                    return MagicElements.Holy;
                case MagicElements.Water:
                    return MagicElements.Sky;
                default:
                    return MagicElements.None;

            }
        }

        public string MissedTurnMessage { get; set;}

        public bool CausesMissedTurn { get; set; }


        public float ScrollRarity { get; set; }


        public string Precondition { get; set; }
        public bool HasPrecondition { get; set; }

        public IntRange ScrollsMade { get; set; }

        /// <summary>
        /// Reached only after the kind and death checks in IsValidTarget pass; this default accepts
        /// everything, and a subclass overrides it to narrow targets further.
        /// </summary>
        public virtual bool Filter(Object o)
        {
            return true;
        }

        /// <summary>
        /// True when o is something this spell can be aimed at: an actor for actor spells (living,
        /// unless the spell also takes the dead), an item for item spells, either for All, and
        /// nothing for None; then Filter has the last word.
        /// </summary>
        public bool IsValidTarget(Object o)
        {
            if (o == null) return false;
            switch (WorksOn)
            {
                case MagicWorksOn.Actors:
                    if (!(o is Actor)) return false;
                    if (((Actor)o).Dead && !IncludeDeadTargets) return false;
                    break;
                case MagicWorksOn.Items:
                    if (!(o is Item)) return false;
                    break;
                case MagicWorksOn.All:
                    if (!(o is Actor) && !(o is Item)) return false;
                    if (o is Actor && ((Actor)o).Dead && !IncludeDeadTargets) return false;
                    break;
                default:
                    return false;
            }
            return Filter(o);
        }

        public bool CantBeScroll { get; set; }

        public int ScrollLevel { get; set; }

        public MagicWorksOn WorksOn { get; set; }

        public bool CastFromScroll { get; set; }

        public MagicElements Element
        {
            get { return element; }
            set { element = value; }
        }

        public PartLocation Location { get; set; }

        public bool AffectsAllMatchingPartsAtLocation { get; set; }

        public MagicSchoolType School
        {
            get { return school; }
            set { school = value; }
        }

        public float MPCost
        {
            get { return mpCost; }
            set { mpCost = value; }
        }

        public SpellEffect Effect
        {
            get { return effect; }
            set { effect = value; }
        }

        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        public int SoundDelay
        {
            get { return soundDelay; }
            set { soundDelay = value; }
        }

        public Magics MagicType
        {
            get { return magicType; }
            set { magicType = value; }
        }

        public Actor Caster
        {
            get { return caster; }
            set { caster = value; }
        }

        public string SoundCue
        {
            get { return soundCue; }
            set { soundCue = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Compares every effect of spell against each of its targets with NewOrBetterEffect and
        /// returns false at the first pair that is not better, leaving the tracker untouched. If
        /// all pass, only the last comparison's result is checked for a replacement, and that
        /// existing spell is removed from tracker. With no targets or no effects, no comparison
        /// runs and the default-constructed result decides.
        /// </summary>
        protected bool NewOrOverwriteSpell(SpellEffect spell)
        {
            SpellEffectCompareResult result = new SpellEffectCompareResult();
            foreach (Actor target in spell.Targets)
            {
                foreach (SpellEffects effect in spell.Effects.Keys)
                {
                    result = this.NewOrBetterEffect(target, effect, spell.Effects[effect]);
                    if (!result.IsBetter) return false;
                }
            }
            if (result.IsBetter && result.Replace)
            {
                tracker.RemoveEffect(result.Effect);
            }

            return true;
        }

        /// <summary>
        /// Returns true when the spell should not be cast: the caster lacks MP (skipped for racial
        /// abilities), the caster is under Silence, or the Actor in targets is Hidden. Unlike
        /// EnoughMP, it does not exempt scroll casts.
        /// </summary>
        public bool CheckStandardSpellFailures(Encounter e)
        {
            if (!Racial && MPCost > Caster.MP) return true;
            if (e.SpellsTracker.EffectActiveOnActor(SpellEffects.Silence, Caster)) return true;
            if (e.SpellsTracker.EffectActiveOnActor(SpellEffects.Hidden, (Actor)targets)) return true;
            return false;
        }

        /// <summary>
        /// Looks through tracker's active spells for one carrying the same effect kind on the same
        /// target. The first match decides: a positive power wins when it is at least the existing
        /// one, and a negative power wins when it is at most the existing one. A winning result
        /// holds the existing spell so the caller can remove it. A power of exactly 0 returns from
        /// neither branch, so the search goes on.
        /// </summary>
        protected SpellEffectCompareResult NewOrBetterEffect(Actor target, SpellEffects effect, float power)
        {
            SpellEffectCompareResult result = new SpellEffectCompareResult();
            foreach (SpellEffect se in tracker.ActiveSpells.Keys)
            {
                foreach (SpellEffects e in se.Effects.Keys)
                {
                    if (e == effect)
                    {
                        foreach (Actor t in se.Targets)
                        {
                            if (t == target)
                            {
                                if (power > 0f)
                                {
                                    // Example: an existing 0.2 is replaced by a new 0.3 or 0.2,
                                    // while a new 0.1 is not better; against an existing -0.2, a
                                    // new -0.3 replaces it and a new -0.1 does not.
                                    if (power >= se.Effects[e])
                                    {
                                        return new SpellEffectCompareResult(true, true, se);
                                    }
                                    else
                                    {
                                        return new SpellEffectCompareResult(false);
                                    }
                                }
                                else if (power < 0f)
                                {
                                    if (power <= se.Effects[e])
                                    {
                                        return new SpellEffectCompareResult(true, true, se);
                                    }
                                    else
                                    {
                                        return new SpellEffectCompareResult(false);
                                    }
                                }
                                             
                            }
                        }
                    }

                }
            }
            return new SpellEffectCompareResult(true, false, null);
        }

        public virtual CastResult Cast(CastAttributes attr)
        {
            return new CastResult(false, "Dummy Parent Method");
        }

        /// <summary>
        /// The encounter is ignored and the call goes to Cast(object), which only tests MP; the
        /// subclasses here do their work in Cast(CastAttributes) instead.
        /// </summary>
        public virtual CastResult Cast(object target, Encounter e)
        {
            return Cast(target);
        }

        public virtual CastResult Cast(object target)
        {
            if (!EnoughMP())
            {
                return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            return new CastResult(true, "");
        }

        public override void Describe()
        {
            G.SpeakAsync(Name + " costs " + mpCost + " magic points.");
            G.SpeakAsync("It is a " + this.Disposition + " " + school + " spell.");
        }

        /// <summary>
        /// Returns a new instance for Grow, Shrink and Lightning, dropping any state on the
        /// argument; for every other type, it hands back the same object that was passed in, not a
        /// copy.
        /// </summary>
        public static MagicMold GetSpell(MagicMold spell)
        {
            switch (spell.magicType)
            {
                case Magics.Grow:
                    return new MagicGrow();
                case Magics.Shrink:
                    return new MagicShrink();
                case Magics.Lightning:
                    return new MagicLightning();
                default:
                    return spell;
            }

        }

        /// <summary>
        /// A scroll cast needs no MP; otherwise the cost must not exceed current MP, so cost 1
        /// passes with MP 1 and fails with MP 0.5. Nothing is deducted here.
        /// </summary>
        protected bool EnoughMP()
        {
            if (CastFromScroll) return true;
            if (mpCost > caster.MP) return false;
            return true;
        }




        /// <summary>
        /// MemberwiseClone is shallow, so reference fields such as targets and affectedTargets
        /// point to the same objects in the copy and in the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion

        #region Virtual methods

        public virtual void Remove()
        {
        }

        #endregion

    }
}
