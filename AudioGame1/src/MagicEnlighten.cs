/*
 * Defines a combat-only Illusion buff that raises one ally's intelligence through a
 * GenericCondition. ShouldNotBeUsed vetoes the spell or stores a random eligible ally in
 * PreferredTarget for the caller to use. Cast validates the target and charges MP unless the spell
 * comes from a scroll. It then builds an Enlighten SpellEffect, attaches it to the condition,
 * applies the condition and hands the result to the encounter's SpellsTracker. No resistance roll
 * is made in Cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicEnlighten : MagicMold
    {
        public MagicEnlighten()
            : base()
        {
            Name = "Enlighten";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Beneficial;
            magicType = Magics.Enlighten;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1;
            Family = AbilityFamily.Buff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = .30f;
        }

        public MagicEnlighten(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;

            var e = (Encounter)thingToAssess;

            // Allies who are dead or already enlightened are filtered out, and an empty list
            // vetoes the spell.
            var friendlyTargets = e.GetMyFriendsList(Caster).Where(p => !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Enlighten, p) && !p.Dead).ToList();

            if (friendlyTargets.Count == 0)
                return true;
            else
                PreferredTarget = friendlyTargets[MyMath.RandomInt(0, friendlyTargets.Count)];

            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                try
                {
                    // A scroll cast needs a target that converts to Actor and an active encounter,
                    // otherwise nothing happens; a spoken cast needs enough MP instead.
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

            // The duplicate check comes before the MP charge, so a cast refused for stacking costs
            // nothing.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Enlighten, target))
                return new CastResult(false, "Enlighten failed. " + target.Name + " is already enlightened.");

            if (!CastFromScroll)
                Caster.MP -= mpCost;

            var skill = new Skill();
            try
            {
                // Reads the caster's Enlighten skill level, raised to at least ScrollLevel; if the
                // lookup throws, ScrollLevel is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Enlighten).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel)
                    skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            G.soundBank.PlayCue(soundCue);
            // Blocks the calling thread for soundDelay (300 ms) after the cue starts.
            Thread.Sleep(soundDelay);

            var spellEffectStack = new Dictionary<SpellEffects, float>();
            // The Enlighten key marks the effect and carries 0, since the stat change lives on the
            // condition.
            spellEffectStack.Add(SpellEffects.Enlighten, 0);

            // FadesAfterBattle marks the effect for removal when the battle ends; Duration is set
            // to 100000.
            var s = new SpellEffect
            {
                Caster = Caster,
                Effects = spellEffectStack,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000f,
                Targets = new List<Actor> { target },
                Name = "Enlighten"
            };

            // Adds 0.5 to intelligence, with NeverExpires set alongside ActiveTurns of 5.
            var cond = new GenericCondition
            {
                ActiveTurns = 5,
                RemovedMessage = target.Name + " is no longer enlightened.",
                AppliedMessage = target.Name + " is enlightened!",
                Target = target,
                FadesOnAction = false,
                FadesOnHit = false,
                AffectsIntelligence = true,
                IntelligenceChangeAmount = .5f,
                NeverExpires = true
            };


            cond.Effect = s;
            // The object that Apply returns, not cond itself, is what the tracker registers.
            var condMold = cond.Apply(target, cond);

            attr.Encounter.SpellsTracker.TrackCondition(condMold);

            return new CastResult(true, "");
        }


    }
}
