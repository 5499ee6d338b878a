/*
 * Casts Petrify, a harmful Illusion spell built like Mystify and Paralyze but rarer as a scroll
 * (ScrollRarity 0.10 instead of the base 1). ShouldNotBeUsed picks a random living enemy not yet
 * petrified. Cast checks target and cost, charges MP, and rolls resistance against the Petrify
 * skill level. It then applies a ConditionPetrify and registers the result with the encounter's
 * tracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicPetrify : MagicMold
    {
        #region Initializer

        public MagicPetrify()
        {
            this.Name = "Petrify";
            this.school = MagicSchoolType.Illusion;
            this.Disposition = Disposition.Harmful;
            this.magicType = Magics.Petrify;
            this.delay = 100;
            this.soundDelay = 300;
            this.soundCue = "charm1";
            this.mpCost = 1f;
            this.Family = AbilityFamily.Debuff;
            this.UsableIn = AbilityUsableIn.CombatOnly;
            this.WorksOn = MagicWorksOn.Actors;
            this.GeneralResistance = 0.30f;
            this.HasPrecondition = true;
            this.CausesMissedTurn = true;
            this.ScrollRarity = .10f;
        }

        public MagicPetrify(Actor caster)
            : this()
        {
            this.Caster = caster;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true when the standard failures apply or no living, unpetrified enemy remains;
        /// otherwise it stores a random one in PreferredTarget.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(e)) return true;
            List<Actor> targets = e.GetMyEnemyList(Caster).Where(p =>
                !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Petrify, p) && !p.Dead).ToList();
            if (targets.Count == 0) return true;
            this.PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            // Scroll casts skip the MP test but need an Actor target, since a non-Actor throws and
            // is caught, and an active encounter.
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
            // The repeat check reads attr.SpellTracker, while the condition is later tracked
            // through attr.Encounter.SpellsTracker.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Petrify, target))
            {
                return new CastResult(false, "Petrify failed. " + target.Name + " is already petrified.");
            }
            // MP goes before the resistance roll, so a resisted cast still costs it; the test
            // reads the spell's own CastFromScroll, not attr.CastFromScroll.
            if (!CastFromScroll) Caster.MP -= mpCost;
            Skill skill = new Skill();
            try
            {
                // Level is the caster's Petrify skill raised to at least ScrollLevel, or
                // ScrollLevel alone if the lookup throws.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Petrify).FirstOrDefault().Value.Level;
                if (skill.Level < this.ScrollLevel) skill.Level = this.ScrollLevel;
            }
            catch
            {
                skill.Level = this.ScrollLevel;
            }
            G.soundBank.PlayCue(soundCue);
            System.Threading.Thread.Sleep(soundDelay);
         
            // At level 1 the threshold is 0.30 - 0.05 = 0.25, so a roll under 0.25 resists, as
            // does IsResisted. Either way, the cast returns success.
            if (IsResisted(Magics.Petrify, target) || MyMath.RandomNumber(0, 1) < GeneralResistance - (skill.Level * .05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                return new CastResult(true, ""); ;
            }
            var p = new Dictionary<SpellEffects, float>();
            p.Add(SpellEffects.Petrify, 0f);
            SpellEffect s = new SpellEffect() { Caster = this.Caster, Effects = p, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 100000f, Targets = new List<Actor>() { target }, Name = "Petrify" };
            // The condition runs for 3 active turns, with ActOnExpire set and JustApplied marked,
            // and neither acting nor being hit removes it.
            ConditionPetrify b = new ConditionPetrify()
            {
                Name = "Petrify",
                FadesOnAction = false,
                JustApplied = true,
                FadesOnHit = false,
                ActiveTurns = 3,
                ActOnExpire = true,
                Target = target,
                
            };
            b.Effect = s;
            // The condition returned by Apply, not b, is what gets registered.
            ConditionMold c = b.Apply(target, b);
            attr.Encounter.SpellsTracker.TrackCondition(c);

            return new CastResult(true, ""); ;
            

        }


        #endregion
    }
}
