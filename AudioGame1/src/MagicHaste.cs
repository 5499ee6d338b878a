/*
 * Defines a combat-only Illusion buff that changes one ally's action speed through a
 * ConditionSpeedChange. ShouldNotBeUsed vetoes the spell or stores a random living ally who is not
 * yet hastened in PreferredTarget. Cast validates the target, refuses to stack and charges MP for
 * spoken casts. It then builds a Haste SpellEffect, attaches it to the speed condition, applies
 * the condition and registers the result with the encounter's SpellsTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicHaste : MagicMold
    {
        public MagicHaste()
            : base()
        {
            Name = "Haste";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Beneficial;
            magicType = Magics.Haste;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1;
            Family = AbilityFamily.Buff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = .30f;
            // HasPrecondition is set to true for this spell.
            HasPrecondition = true;
            Type = AbilityTypes.Active;
        }

        public MagicHaste(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            var e = (Encounter)thingToAssess;

            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;

            // Allies who are dead or already hastened are dropped, and an empty list vetoes the
            // spell.
            var friendlyTargets = e.GetMyFriendsList(Caster).Where(p => !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Haste, p) && !p.Dead).ToList();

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
                    // A scroll cast needs a target that converts to Actor and an active encounter;
                    // a spoken cast needs enough MP.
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

            // This check comes before the MP charge, so a cast refused for stacking costs nothing.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Haste, target))
                return new CastResult(false, "Haste failed. " + target.Name + " is already hastened.");

            if (!CastFromScroll)
                Caster.MP -= mpCost;

            var skill = new Skill();
            try
            {
                // Reads the Haste skill level, raised to at least ScrollLevel; if the lookup
                // throws, ScrollLevel is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Haste).FirstOrDefault().Value.Level;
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
            // The Haste key marks the effect with a value of 0, since the speed change is held by
            // the condition.
            spellEffectStack.Add(SpellEffects.Haste, 0);

            var s = new SpellEffect
            {
                Caster = Caster,
                Duration = 100000f,
                Effects = spellEffectStack,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Targets = new List<Actor>{ target }, 
                Name = "Haste"
            };

            // Applies an action speed change of -0.5. Unlike the GenericCondition buffs,
            // NeverExpires is false here, with ActiveTurns of 5, and MissesTurn is false.
            var cond = new ConditionSpeedChange
            {
                Target = target,
                AffectsActionSpeed = true,
                ActiveTurns = 5,
                ActionSpeedChange = -.5f,
                FadesOnAction = false,
                MissesTurn = false,
                FadesOnHit = false,
                NeverExpires = false
            };


            cond.Effect = s;
            // The object that Apply returns is what TrackCondition registers, not cond itself.
            var condMold = cond.Apply(target, cond);

            attr.Encounter.SpellsTracker.TrackCondition(condMold);

            return new CastResult(true, "");
        }

    }
}
