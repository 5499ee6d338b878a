/*
 * Combat-only debuff spell that slows one enemy. ShouldNotBeUsed serves the AI: it vetoes the cast
 * or stores a random living, not-yet-slowed enemy in PreferredTarget. Cast takes its target from
 * attr.Target. It checks the scroll or MP requirements, refuses targets already slowed, and
 * charges MP. It then works out the skill level and rolls resistance. If the spell lands, it
 * applies a ConditionSpeedChange tied to a Slow SpellEffect and registers it with the encounter's
 * SpellsTracker, which is what later EffectActiveOnActor checks read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class MagicSlow : MagicMold
    {
        /// <summary>
        /// GeneralResistance is the base chance of failure before skill level lowers it in Cast;
        /// HasPrecondition pairs with the Precondition text set on the condition.
        /// </summary>
        public MagicSlow()
        {
            this.Name = "Slow";
            this.school = MagicSchoolType.Illusion;
            this.Disposition = Disposition.Harmful;
            this.magicType = Magics.Slow;
            this.delay = 100;
            this.soundDelay = 300;
            this.soundCue = "charm1";
            this.mpCost = 1;
            this.Family = AbilityFamily.Debuff;
            this.UsableIn = AbilityUsableIn.CombatOnly;
            this.WorksOn = MagicWorksOn.Actors;
            this.GeneralResistance = 0.30f;
            this.HasPrecondition = true;
            this.CausesMissedTurn = true;
        }
        public MagicSlow(Actor caster)
            : this()
        {
            this.Caster = caster;
        }
        /// <summary>
        /// Returns true to veto the cast; thingToAssess must be an Encounter or the cast throws.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter En = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(En)) return true;

            // Candidates are enemies that are alive and not already under a tracked Slow effect;
            // if none remain, the spell is vetoed.
            var le = En.GetMyEnemyList(Caster)
                .Where(p => !En.SpellsTracker.EffectActiveOnActor(SpellEffects.Slow, p))
                .Where(p => p.Dead == false).ToList();

            if (le.Count == 0)
            {
                return true;
            }
            PreferredTarget = le[MyMath.RandomInt(0, le.Count)];
            return false;
        }
        public override CastResult Cast(CastAttributes attr)
        {
            // A scroll cast only casts the target to Actor to confirm its type, and fails
            // harmlessly if the target is not an Actor or no encounter is active.
            if (attr.CastFromScroll)
            {
                try
                {
                    Actor test = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
                if (attr.Encounter.Active == false) return new CastResult(false, "Nothing happens.");
            }
            else
            {
                if (EnoughMP() == false)
                {
                    return new CastResult(false, this.caster.Name + " lacks the magic power to cast this spell.");

                }
            }
            Actor target = (Actor)attr.Target;
            // The already-slowed check runs before the MP deduction, so this failure costs
            // nothing.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Slow, target))
            {
                return new CastResult(false, "Slow failed. " + target.Name + " is already slowed.");
            }
            if (!CastFromScroll)
                this.Caster.MP -= this.mpCost;
            
            Skill skill = new Skill();
            // Uses the caster's Slow skill level, raised to at least ScrollLevel; if the lookup
            // throws (for example, no matching skill), the catch falls back to ScrollLevel.
            try
                {
                    skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Slow).FirstOrDefault().Value.Level;
                    if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
                }
                catch
                {
                    skill.Level = ScrollLevel;
                }
            G.soundBank.PlayCue(soundCue);
            System.Threading.Thread.Sleep(soundDelay);
            
            // Each skill level cuts the failure chance by 0.05. At level 2 it is 0.30 - 0.10 =
            // 0.20; from level 6 up it is zero or below, so only IsResisted can stop the spell. A
            // resisted cast still reports success, and MP stays spent.
            if (this.IsResisted(Magics.Slow, target) || MyMath.RandomNumber(0, 1) < this.GeneralResistance - (skill.Level*.05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                return new CastResult(true, "");
            }
            Dictionary<SpellEffects, float> efs = new Dictionary<SpellEffects, float>();
            efs.Add(SpellEffects.Slow, 0);
            // The effect gets a fresh ID from the global G.Spell_ID counter. Its long Duration
            // matters little because it fades after battle.
            SpellEffect SE = new SpellEffect() { Caster = this.Caster, Duration = 100000, Effects = efs, ID = G.Spell_ID++, FadesAfterBattle = true, Targets = new List<Actor>() { target }, Name = "Slow" };
            // Action speed is changed by 1 for 5 active turns. The Precondition text reads
            // differently for a scroll cast, for a named caster, and for an unnamed caster (which
            // gets an article).
            ConditionSpeedChange cond = new ConditionSpeedChange()
            {
                Target = target,
                AffectsActionSpeed = true,
                ActiveTurns = 5,
                ActionSpeedChange = 1,
                FadesOnAction = false,
                MissesTurn = false,
                FadesOnHit = false,
                NeverExpires = false,
                Precondition = "slow from " +
                (CastFromScroll ? "a spell scroll cast by " + SH.AAn(Caster) + this.Caster.Name : Caster.Named ? "a spell cast by " + Caster.Name : "a spell cast by " + SH.AAn(Caster) + Caster.Name),
                HasPrecondition = true
            };
            // The effect must be attached before Apply; the mold that Apply returns is what gets
            // tracked.
            cond.Effect = SE;
            ConditionMold cm = cond.Apply(target, cond);
            attr.Encounter.SpellsTracker.TrackCondition(cm);
            
            return new CastResult(true, "");
        }
    }
}
