/*
 * Defines a combat-only Illusion buff that raises one ally's offensive melee accuracy through a
 * GenericCondition. ShouldNotBeUsed vetoes the spell when no ally qualifies, and otherwise picks a
 * random living ally without Focus as PreferredTarget. Cast checks the target, refuses to stack
 * and charges MP for spoken casts. It then builds a Focus SpellEffect, attaches it to the
 * condition, applies the condition and registers the applied condition with the encounter's
 * SpellsTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicFocus : MagicMold
    {
        public MagicFocus()
            : base()
        {
            Name = "Focus";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Beneficial;
            magicType = Magics.Focus;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1;
            Family = AbilityFamily.Buff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = .30f;
        }

        public MagicFocus(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;

            var e = (Encounter)thingToAssess;

            // The filter drops dead allies and allies already focused, so the random pick can only
            // land on an actor that Cast would accept.
            var friendlyTargets = e.GetMyFriendsList(Caster).Where(p => !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Focus, p) && !p.Dead).ToList();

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
                    // A scroll cast ends with no effect if the target won't convert to Actor or
                    // the encounter is inactive; a spoken cast is gated by MP instead.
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

            // Checked before MP is charged, so a cast refused for stacking costs nothing.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Focus, target))
                return new CastResult(false, "Focus failed. " + target.Name + " is already focused.");

            if (!CastFromScroll)
                Caster.MP -= mpCost;

            var skill = new Skill();
            try
            {
                // The skill lookup uses SkillTypes.MagicFocus, raised to at least ScrollLevel; if
                // the lookup throws, ScrollLevel is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.MagicFocus).FirstOrDefault().Value.Level;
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
            // The Focus key marks the effect with a value of 0, since the accuracy change is
            // carried by the condition.
            spellEffectStack.Add(SpellEffects.Focus, 0);

            var s = new SpellEffect
            {
                Caster = Caster,
                Effects = spellEffectStack,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000f,
                Targets = new List<Actor> { target },
                Name = "Focus"
            };

            // Adds 0.5 to offensive melee accuracy; NeverExpires is set together with ActiveTurns
            // of 5.
            var cond = new GenericCondition
            {
                ActiveTurns = 5,
                RemovedMessage = target.Name + " is no longer focused.",
                AppliedMessage = target.Name + " is focused!",
                Target = target,
                FadesOnAction = false,
                FadesOnHit = false,
                AffectsMeleeAccuracyOffensively = true,
                MeleeAccuracyChangeOffensively = .5f,
                NeverExpires = true
            };


            cond.Effect = s;
            // The result of Apply, not cond itself, is what TrackCondition receives.
            var condMold = cond.Apply(target, cond);

            attr.Encounter.SpellsTracker.TrackCondition(condMold);

            return new CastResult(true, "");
        }

    }
}
