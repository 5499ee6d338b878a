/*
 * Casts Distract from a spell or a scroll and, for enemy actors, picks a target for the AI. Cast
 * runs its checks in order: scroll target and active battle, or enough MP; then whether the target
 * is already distracted. Only after those does it spend MP, set the skill level, play the sound
 * and roll resistance. A cast that gets through builds a SpellEffect and a GenericCondition that
 * holds it, applies the condition to the target and tracks it with the encounter's SpellsTracker.
 * ShouldNotBeUsed and Cast both find earlier casts through the Distract effect key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    /// <summary>
    /// Harmful illusion that fills the target's head with phantom movement: for a few turns it
    /// may lose a turn staring at nothing, swings wide, and leaves itself open to blows.
    /// </summary>
    [Serializable]
    public class MagicDistract : MagicMold
    {
        #region Initializer

        public MagicDistract()
        {
            this.Name = "Distract";
            this.school = MagicSchoolType.Illusion;
            this.Disposition = Disposition.Harmful;
            this.magicType = Magics.Distract;
            this.delay = 100;
            this.soundDelay = 300;
            this.soundCue = "charm1";
            this.mpCost = 1f;
            this.Family = AbilityFamily.Debuff;
            this.UsableIn = AbilityUsableIn.CombatOnly;
            this.WorksOn = MagicWorksOn.Actors;
            // Base chance to resist the cast. At level 2 it is 0.30 - 0.10 = 0.20, and from level
            // 6 up it is zero or less, so only IsResisted can stop the spell.
            this.GeneralResistance = 0.30f;
            this.HasPrecondition = true;
            this.CausesMissedTurn = true;
            this.RelatedSkills.Add(SkillTypes.Distract);
            this.Type = AbilityTypes.Active;
        }

        public MagicDistract(Actor caster)
            : this()
        {
            this.Caster = caster;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Same AI targeting as the other debuffs: a random living enemy not already distracted,
        /// or skip.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(e)) return true;
            List<Actor> targets = e.GetMyEnemyList(Caster).Where(p =>
                !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Distract, p) && !p.Dead).ToList();
            if (targets.Count == 0) return true;
            // The pick is stored in PreferredTarget. Cast itself takes its target only from
            // attr.Target.
            this.PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                try
                {
                    // A scroll cast whose target is not an Actor fails the cast here and returns
                    // "Nothing happens." before anything is spent.
                    Actor a = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
                // Scroll casts skip the MP check, but they need a battle in progress.
                if (!attr.Encounter.Active)
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else
            {
                if (!EnoughMP())
                {
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
                }
            }
            Actor target = (Actor)attr.Target;
            // Refusing a target that is already distracted happens before MP is paid, so a doubled
            // cast costs nothing.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Distract, target))
            {
                return new CastResult(false, "Distract failed. " + target.Name + " is already distracted.");
            }
            if (!CastFromScroll) Caster.MP -= mpCost;
            Skill skill = new Skill();
            try
            {
                // Level is the higher of the caster's Distract skill and ScrollLevel. If the
                // lookup throws, ScrollLevel alone is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Distract).FirstOrDefault().Value.Level;
                if (skill.Level < this.ScrollLevel) skill.Level = this.ScrollLevel;
            }
            catch
            {
                skill.Level = this.ScrollLevel;
            }
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);

            // A resisted cast still reports success after MP is paid, as with the other
            // illusions; skill lowers the base 0.30 chance by 0.05 a level.
            if (IsResisted(Magics.Distract, target) || MyMath.RandomNumber(0, 1) < GeneralResistance - (skill.Level * .05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                return new CastResult(true, "");
            }

            var effects = new Dictionary<SpellEffects, float>();
            // EffectActiveOnActor looks for this Distract key, both in ShouldNotBeUsed and in the
            // check above. That is what keeps a target from being distracted twice while the
            // condition lasts.
            effects.Add(SpellEffects.Distract, 0f);
            SpellEffect s = new SpellEffect() { Caster = this.Caster, Effects = effects, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 100000f, Targets = new List<Actor>() { target }, Name = "Distract" };

            // Lasts three turns plus one per level. Each turn there is a one in four chance the
            // target does nothing; its own swings are worse (a higher roll misses) and blows
            // against it land more easily.
            GenericCondition b = new GenericCondition()
            {
                ActiveTurns = 3 + skill.Level,
                RemovedMessage = target.Name + " is no longer distracted.",
                AppliedMessage = target.Name + " is distracted!",
                Target = target,
                FadesOnAction = false,
                FadesOnHit = false,
                HasChanceToMissTurn = true,
                ChanceToMissTurn = .25f,
                MissedTurnMessage = target.Name + " is distracted and does nothing!",
                AffectsMeleeAccuracyOffensively = true,
                MeleeAccuracyChangeOffensively = 1.25f,
                AffectsMeleeAccuracyDefensively = true,
                MeleeAccuracyChangeDefensively = .75f,
                NeverExpires = true,
            };
            // Names the source of the condition. A scroll and an unnamed caster get an article
            // from SH.AAn before the caster's name; a named caster is given by name alone.
            b.Precondition = "distracted by " + ((CastFromScroll) ? "a spell scroll cast by " + SH.AAn(Caster) + Caster.Name : Caster.Named ? "a spell cast by " + Caster.Name : "a spell cast by " + SH.AAn(Caster) + Caster.Name);
            b.HasPrecondition = true;
            b.Effect = s;
            // The ConditionMold returned by Apply, not the GenericCondition template, is what gets
            // tracked. Its effect is the SpellEffect set just above.
            ConditionMold c = b.Apply(target, b);
            attr.Encounter.SpellsTracker.TrackCondition(c);

            // Success here means the condition was applied and is being tracked.
            return new CastResult(true, "");
        }

        public override void Describe()
        {
            base.Describe();
            G.SpeakAsync("This spell distracts a target for a few turns, so that it may lose its turn, swings wide and is easier to hit.");
        }

        #endregion
    }
}
