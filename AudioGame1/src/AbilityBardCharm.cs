/*
 * Implements a bard song that tries to charm every living enemy of the host that is not already
 * charmed. ShouldNotBeUsed vetoes the song when the standard failure checks fail or when no such
 * enemy remains. Act rebuilds the same list, adds two base attack penalties of delay, and then
 * rolls resistance for each target. A charmed target gets a tracked condition carrying a Charmed
 * spell effect, is put under AI control, and has its AI's TargetNPC flag toggled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using G = AudioGame1.G;
using MyMath = AudioGame1.MyMath;

namespace AudioGame1
{
    /// <summary>
    /// Technique.
    /// Just a bard.
    /// Charms enemies, which may make them attack their own party members.
    /// </summary>
    [Serializable]
    public class AbilityBardCharm : AbilityMold
    {
        public AbilityBardCharm()
            : base()
        {
            Name = "Siren Song";
            UsedBy.Add(Jobs.Bard, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Debuff;
            DoesntRequireTarget = true;
            RelatedSkills.Add(SkillTypes.BardCharm);
            GeneralResistance = 0.5f;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(e, AbilityID, Host)) return true;
            // Counts living enemies without an active Charmed effect; zero means the song would
            // have nothing to affect.
            int untaggedEnemies = e.GetMyEnemyList(Host).Where(t => !t.Dead &&
                                        !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Charmed, t)).Count();
            if (untaggedEnemies == 0)
                return true;
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            // The host's BardCharm level scales both the resist chance and the number of active
            // turns.
            int bardLevel = Host.GetSkills()
                                .Where(p => p.Value.Type == SkillTypes.BardCharm)
                                .FirstOrDefault().Value.Level;
            List<Actor> tagging = aa.Encounter.GetMyEnemyList(Host)
                                            .Where(t => !aa.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Charmed, t) &&
                                                !t.Dead).ToList();
            if (tagging.Count == 0)
            {
                G.SpeakAsync("Song failed. There are no targets for this effect.");
                return;
            }
            // The base act and the delay come only after a target is found, so a song with no
            // targets costs no turn time.
            base.Act(aa);
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty * 2);
            foreach (Actor target in tagging)
            {
                // The resist chance falls by 0.05 per bard level: level 2 gives 0.5 - 0.1 = 0.4.
                float result = GeneralResistance - (bardLevel * 0.05f);
                if (!Host.HasSkill(SkillTypes.Instruments))
                {
                    // Without Instruments the chance rises by half and is capped at 0.95, so 0.4
                    // becomes 0.6.
                    result = result + (result * 0.5f);
                    if (result > 0.95f)
                        result = 0.95f;
                }
                else
                {
                    G.soundBank.PlayCue("Mandolin");
                    Thread.Sleep(1800);
                }
                // A target escapes when IsResisted reports resistance to Charm, or when the roll
                // falls below the computed chance.
                if (IsResisted(Magics.Charm, target) || MyMath.RandomNumber(0, 1) < result)
                {
                    G.SpeakAsync(target.Name + " resists the song!");
                    continue;
                }
                G.soundBank.PlayCue("charm1");
                Thread.Sleep(300);
                Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
                effects.Add(SpellEffects.Charmed, 0);
                // G.Spell_ID++ gives each charm effect its own ID, and the effect is flagged to
                // fade after battle.
                SpellEffect se = new SpellEffect { Caster = this.Host, Effects = effects, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 10000, Targets = new List<Actor>() { target }, Name = "Charm" };
                GenericCondition cc = new GenericCondition()
                {
                    ActiveTurns = MyMath.RandomInt(1, bardLevel + 1) + 1,
                    Target = target,
                    AppliedMessage = target.Name + " is charmed!",
                    RemovedMessage = target.Name + " is no longer charmed.",
                    FadesOnAction = false,
                    MissesTurn = false,
                    FadesOnHit = false,
                    NeverExpires = true,
                    Precondition = "charmed from a seductive song played by " + Host.Name,
                    HasPrecondition = true,
                    Effect = se,

                };
                // Only actors that are not already AIOnly get ForcedAI set, so actors already
                // under AI keep their existing flags.
                if (!target.AIOnly)
                {
                    target.AIOnly = true;
                    target.ForcedAI = true;
                }
                // This toggles the flag rather than setting it; the Charmed filter above keeps an
                // already-charmed target from being flipped again.
                target.AI.TargetNPC = !target.AI.TargetNPC;
                // Apply links the condition to the target, and the resulting mold is registered
                // with the encounter's spells tracker.
                ConditionMold conditionMold = cc.Apply(target, cc);
                aa.Encounter.SpellsTracker.TrackCondition(conditionMold);
            }//foreach
        }//Act
    }//Ability BardCharm
}//namespace AudioGame1
