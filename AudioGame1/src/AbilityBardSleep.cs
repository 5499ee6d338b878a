/*
 * Implements a bard song that tries to put every living enemy of the host to sleep, skipping any
 * already under a Sleep effect. As with the charm song, use is vetoed when no such enemy exists,
 * and Act adds two base attack penalties of delay before rolling resistance. Here, though, the
 * resist chance and the mandolin cue are computed once for all targets. Each sleeper gets a
 * tracked ConditionSleep that skips turns, fades when it acts or is hit, and changes how melee
 * attacks against it land.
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
    /// Puts enemies to sleep, which causes them to skip their turn and take extra damage until they are hit.
    /// </summary>
    [Serializable]
    public class AbilityBardSleep : AbilityMold
    {
        public AbilityBardSleep()
            : base()
        {
            Name = "Soothing Song";
            UsedBy.Add(Jobs.Bard, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Debuff;
            DoesntRequireTarget = true;
            RelatedSkills.Add(SkillTypes.BardSleep);
            GeneralResistance = 0.3f;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(e, AbilityID, Host)) return true;
            // Counts living enemies that are not yet asleep; when none are left, the song is
            // vetoed.
            int untaggedEnemies = e.GetMyEnemyList(Host).Where(t => !t.Dead &&
                                        !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Sleep, t)).Count();
            if (untaggedEnemies == 0)
                return true;
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            // The host's BardSleep level scales both the resist chance and the number of missed
            // turns.
            int bardLevel = Host.GetSkills()
                                .Where(p => p.Value.Type == SkillTypes.BardSleep)
                                .FirstOrDefault().Value.Level;
            List<Actor> tagging = aa.Encounter.GetMyEnemyList(Host)
                                            .Where(t => !aa.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Sleep, t) &&
                                                !t.Dead).ToList();
            if (tagging.Count == 0)
            {
                G.SpeakAsync("Song failed. There are no targets for this effect.");
                return;
            }
            base.Act(aa);
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty * 2);
            // One resist chance is shared by all targets: level 3 gives 0.3 - 0.15 = 0.15, or
            // 0.225 without Instruments.
            float result = GeneralResistance - (bardLevel * 0.05f);
            if (!Host.HasSkill(SkillTypes.Instruments))
            {
                result = result + (result * 0.5f);
                if (result > 0.95f)
                    result = 0.95f;
            }
            else
            {
                // With Instruments the mandolin plays once for the whole song, before any target
                // rolls.
                G.soundBank.PlayCue("Mandolin");
                Thread.Sleep(1800);
            }
            foreach (Actor target in tagging)
            {
                if (IsResisted(Magics.Sleep, target) || MyMath.RandomNumber(0, 1) < result)
                {
                    G.SpeakAsync(target.Name + " resists the song!");
                    continue;
                }
                G.soundBank.PlayCue("charm1");
                Thread.Sleep(300);
                Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
                effects.Add(SpellEffects.Sleep, 0);
                SpellEffect se = new SpellEffect { Caster = this.Host, Effects = effects, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 10000, Targets = new List<Actor>() { target }, Name = "Sleep" };
                ConditionSleep cc = new ConditionSleep()
                {
                    MissedTurns = MyMath.RandomInt(1, bardLevel + 1) + 1,
                    Target = target,
                    MissedTurnMessage = target.Name + " is asleep!",
                    FadesOnAction = true,
                    MissesTurn = true,
                    FadesOnHit = true,
                    AffectsMeleeAccuracyDefensively = true,
                    AffectsMeleeDamageDefensively = true,
                    MeleeAccuracyChangeDefensively = 0.01f,
                    MeleeDamageChangeDefensively = 2.0f,
                    NeverExpires = true,
                    Precondition = "asleep from a soothing song played by " + Host.Name,
                    HasPrecondition = true,
                    
                };
                // Effect is assigned after construction; Apply then links the condition and the
                // spells tracker records it.
                cc.Effect = se;
                ConditionMold conditionMold = cc.Apply(target, cc);
                aa.Encounter.SpellsTracker.TrackCondition(conditionMold);
            }//foreach
        }//Act
    }//Ability BardSleep
}//namespace AudioGame1
