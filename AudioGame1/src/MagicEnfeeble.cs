/*
 * Defines a combat-only Illusion debuff that lowers one enemy's strength through a
 * GenericCondition. ShouldNotBeUsed either vetoes the spell or, as a side effect, stores a random
 * living enemy not yet enfeebled in PreferredTarget, so it has to run before that target is used.
 * Cast validates the target, charges MP for non-scroll casts and rolls resistance against the
 * caster's skill. If the spell is not resisted, it builds a SpellEffect, attaches it to the
 * condition, applies it and registers the result with the encounter's SpellsTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    public class MagicEnfeeble : MagicMold
    {
        public MagicEnfeeble()
            : base()
        {
            Name = "Enfeeble";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Harmful;
            magicType = Magics.Enfeeble;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1;
            Family = AbilityFamily.Debuff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = .30f;
        }

        public MagicEnfeeble(Actor caster)
            : this()
        {
            Caster = caster;
        }

        /// <summary>
        /// Returns true to veto the spell, and returns false only after a target has been stored in
        /// PreferredTarget.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;

            var e = (Encounter)thingToAssess;

            // Candidates exclude the dead and anyone already carrying Enfeeble, so the spell is
            // never aimed at an actor that Cast would refuse for stacking.
            var enemyTargets = e.GetMyEnemyList(Caster).Where(p => !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Enfeeble, p) && !p.Dead).ToList();

            if (enemyTargets.Count == 0)
                return true;
            else
                PreferredTarget = enemyTargets[MyMath.RandomInt(0, enemyTargets.Count)];

            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                try
                {
                    // A scroll cast only checks that the target converts to Actor; a failed
                    // conversion throws and becomes the no-effect message.
                    var a = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }

                if (!attr.Encounter.Active)
                    return new CastResult(false, "Nothing happens.");
            }
            else
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");

            var target = (Actor)attr.Target;

            // An existing Enfeeble blocks stacking, and this check comes before the MP charge, so
            // a refused cast costs nothing.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Enfeeble, target))
                return new CastResult(false, "Enfeeble failed. " + target.Name + " is already weakened.");

            // MP is spent before the resistance roll, so a resisted cast still costs MP.
            if (!CastFromScroll)
                Caster.MP -= mpCost;

            var skill = new Skill();
            try
            {
                // Uses the caster's Enfeeble skill level, raised to at least ScrollLevel; if the
                // lookup throws, ScrollLevel alone is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Enfeeble).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel)
                    skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            G.soundBank.PlayCue(soundCue);
            // Blocks the calling thread for soundDelay (300 ms) after the cue starts, before the
            // outcome is announced.
            Thread.Sleep(soundDelay);

            // The resist threshold is GeneralResistance minus 0.05 per skill level: at level 2 it
            // is 0.30 - 0.10 = 0.20, so a roll below 0.20 resists, and from level 6 the threshold
            // is 0 or less.
            if (IsResisted(Magics.Enfeeble, target) || MyMath.RandomNumber(0, 1f) < GeneralResistance - (skill.Level * .05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                // A resist still returns a successful CastResult with an empty message, because
                // the announcement has already been spoken.
                return new CastResult(true, "");
            }


            // The Enfeeble key marks the effect and its value is 0, since the strength change
            // itself is set on the condition.
            var spellEffectStack = new Dictionary<SpellEffects, float>();
            spellEffectStack.Add(SpellEffects.Enfeeble, 0);

            var s = new SpellEffect
            {
                Caster = Caster,
                Effects = spellEffectStack,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000f,
                Targets = new List<Actor> { target },
                Name = "Enfeeble"
            };

            // Lowers strength by 0.5. The Precondition text names the source one of three ways: a
            // scroll cast gives an article plus the caster's name, a named caster gives the bare
            // name, and any other caster gives an article plus the name.
            var cond = new GenericCondition
            {
                ActiveTurns = 5,
                RemovedMessage = target.Name + " is no longer enfeebled.",
                AppliedMessage = target.Name + " is enfeebled!",
                Target = target,
                FadesOnAction = false,
                FadesOnHit = false,
                AffectsStrength = true,
                StrengthChangeAmount = -.5f,
                NeverExpires = true,
                Precondition = "enfeebled from " + (
                    CastFromScroll ?
                    "a spell scroll cast by " + SH.AAn(Caster) + Caster.Name :
                    Caster.Named ? "a spell cast by " + Caster.Name :
                    "a spell cast by " + SH.AAn(Caster) + Caster.Name)
            };


            cond.Effect = s;
            // The object that Apply returns, not cond itself, is what gets registered with the
            // tracker.
            var condMold = cond.Apply(target, cond);

            attr.Encounter.SpellsTracker.TrackCondition(condMold);

            return new CastResult(true, "");
        }
    }
}
