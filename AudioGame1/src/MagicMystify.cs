/*
 * Casts Mystify, a harmful Illusion spell that marks one enemy actor with a Mystify effect and a
 * condition lowering intelligence. ShouldNotBeUsed picks a random living enemy not yet mystified
 * as PreferredTarget, or reports the spell unusable. Cast checks the target and the cost, charges
 * MP, and rolls resistance against the Enfeeble skill level. On success it builds a SpellEffect,
 * wraps it in a GenericCondition, applies it and registers the returned condition with the
 * encounter's tracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicMystify : MagicMold
    {
        #region Initializer

        public MagicMystify()
        {
            this.Name = "Mystify";
            this.school = MagicSchoolType.Illusion;
            this.Disposition = Disposition.Harmful;
            this.magicType = Magics.Mystify;
            this.delay = 100;
            this.soundDelay = 300;
            this.soundCue = "charm1";
            this.mpCost = 1f;
            this.Family = AbilityFamily.Debuff;
            this.UsableIn = AbilityUsableIn.CombatOnly;
            this.WorksOn = MagicWorksOn.Actors;
            this.GeneralResistance = 0.30f;
           
        }

        public MagicMystify(Actor caster)
            : this()
        {
            this.Caster = caster;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true to veto the spell. Example: three living enemies with one already mystified
        /// leaves two, and RandomInt(0, 2) picks the index.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(e)) return true;
            List<Actor> targets = e.GetMyEnemyList(Caster).Where(p =>
                !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Mystify, p) && !p.Dead).ToList();
            if (targets.Count == 0) return true;
            this.PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            // A scroll cast skips the MP test but needs an Actor target and an active encounter; a
            // non-Actor makes the cast below throw, which becomes "Nothing happens."
            if (attr.CastFromScroll)
            {
                try
                {
                    Actor a = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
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
            // The repeat check reads attr.SpellTracker, while the new condition is tracked through
            // attr.Encounter.SpellsTracker.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Mystify, target))
            {
                return new CastResult(false, "Mystify failed. " + target.Name + " is already mystified.");
            }
            // MP is spent before the resistance roll, so a resisted cast still costs it. This line
            // and the Precondition text read the spell's own CastFromScroll, not
            // attr.CastFromScroll.
            if (!CastFromScroll) Caster.MP -= mpCost;
            Skill skill = new Skill();
            try
            {
                // Level is the caster's Enfeeble skill raised to at least ScrollLevel; if the
                // lookup throws, ScrollLevel is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Enfeeble).FirstOrDefault().Value.Level;
                if (skill.Level < this.ScrollLevel) skill.Level = this.ScrollLevel;
            }
            catch
            {
                skill.Level = this.ScrollLevel;
            }
            G.soundBank.PlayCue(soundCue);
            // Blocks the calling thread for soundDelay milliseconds, 300 here, after starting the
            // cue.
            System.Threading.Thread.Sleep(soundDelay);
         
            // Resisted when IsResisted says so or the roll falls under GeneralResistance minus
            // 0.05 per level: level 2 gives 0.30 - 0.10 = 0.20, and from level 6 on the threshold
            // is 0 or less. A resisted cast still returns success.
            if (IsResisted(Magics.Mystify, target) || MyMath.RandomNumber(0, 1) < GeneralResistance - (skill.Level * .05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                return new CastResult(true, ""); ;
            }
            var p = new Dictionary<SpellEffects, float>();
            p.Add(SpellEffects.Mystify, 0f);
            // Power 0 only marks the effect; G.Spell_ID++ hands out the ID and advances the shared
            // counter.
            SpellEffect s = new SpellEffect() { Caster = this.Caster, Effects = p, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 100000f, Targets = new List<Actor>() { target }, Name = "Mystify" }; ;
            

            GenericCondition b = new GenericCondition()
            {
                ActiveTurns = 5,
                RemovedMessage = target.Name + " is no longer mystified.",
                AppliedMessage = target.Name + " is mystified!",
                Target = target,
                FadesOnAction = false,
                FadesOnHit = false,
                AffectsIntelligence = true,
                IntelligenceChangeAmount = -.5f,
                NeverExpires = true,
            };
            b.Precondition = "mystified from " + ((CastFromScroll) ? "a spell scroll cast by " + SH.AAn(Caster) + Caster.Name : Caster.Named ? "a spell cast by " + Caster.Name : "a spell cast by " + SH.AAn(Caster) + Caster.Name);
            b.Effect = s;
            // The condition returned by Apply, not b, is what gets registered.
            ConditionMold c = b.Apply(target, b);
            attr.Encounter.SpellsTracker.TrackCondition(c);

            return new CastResult(true, "");
        }


        #endregion
    }
}
