/*
 * Defines a bard song that gives each friend not already under its effect a melee damage and
 * accuracy condition. ShouldNotBeUsed lets the AI skip it when standard checks fail or no living
 * friend lacks the effect. Act rebuilds the target list, charges delay, plays the cues, then
 * builds one SpellEffect and GenericCondition per target and tracks each with the encounter's
 * SpellsTracker. Each target takes a new spell ID from the shared counter G.Spell_ID.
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
    /// Boosts party attack potential.
    /// </summary>
    [Serializable]
    public class AbilityBattleSong : AbilityMold
    {
        public AbilityBattleSong()
            : base()
        {
            Name = "Battle Song";
            UsedBy.Add(Jobs.Bard, 1);
            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Buff;
            DoesntRequireTarget = true;
            // Registered under BattleSong, the skill whose level Act reads.
            RelatedSkills.Add(SkillTypes.BattleSong);
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // The AI passes the current Encounter; any other object throws on this cast.
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(e, AbilityID, Host)) return true;
            // Only living friends without an active BattleSong effect count, so a fully buffed
            // party makes the song return true and be skipped.
            int untaggedFriends = e.GetMyFriendsList(Host).Where(t => !t.Dead &&
                                        !e.SpellsTracker.EffectActiveOnActor(SpellEffects.BattleSong, t)).Count();
            if (untaggedFriends == 0)
                return true;
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            // Throws if the host lacks the BattleSong skill, because FirstOrDefault then yields a
            // pair whose Value is null.
            int bardLevel = Host.GetSkills()
                                .Where(p => p.Value.Type == SkillTypes.BattleSong)
                                .FirstOrDefault().Value.Level;
            // Unlike ShouldNotBeUsed, dead friends are not filtered out here and are buffed too.
            List<Actor> tagging = aa.Encounter.GetMyFriendsList(Host)
                                            .Where(t => !aa.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.BattleSong, t)
                                                ).ToList();
            // Checked again at act time since the party may have changed after ShouldNotBeUsed
            // ran.
            if (tagging.Count == 0)
            {
                G.SpeakAsync("Song failed. There are no targets for this effect.");
                return;
            }
            base.Act(aa);
            // Costs twice the base attack delay, charged only once a target exists.
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty * 2);
            // Instruments only add the mandolin cue here; no resist roll applies because the song
            // is beneficial.
            if (Host.HasSkill(SkillTypes.Instruments))
            {
                G.soundBank.PlayCue("Mandolin");
                Thread.Sleep(1800);
            }
            foreach (Actor target in tagging)
            {
                G.soundBank.PlayCue("charm1");
                Thread.Sleep(300);
                Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
                effects.Add(SpellEffects.BattleSong, 0);
                // The effect is marked to fade after battle, so the buff does not carry into the
                // next encounter.
                SpellEffect se = new SpellEffect { Caster = this.Host, Effects = effects, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 10000, Targets = new List<Actor>() { target }, Name = "Battle Song" };
                // The turn count draws from 1 to bardLevel, plus one. The multipliers depend on
                // Instruments: damage 1.5 and accuracy 0.85 with it, 1.1 and 0.95 without.
                GenericCondition cc = new GenericCondition()
                {
                    ActiveTurns = MyMath.RandomInt(1, bardLevel) + 1,
                    RemovedMessage = target.Name.Trim() + "'s battle readiness fades.",
                    AppliedMessage = target.Name + " is ready for battle!",
                    Target = target,
                    FadesOnAction = false,
                    FadesOnHit = false,
                    NeverExpires = true,
                    AffectsMeleeDamageOffensively = true,
                    MeleeDamageChangeOffensively = Host.HasSkill(SkillTypes.Instruments) ? 1.5f : 1.1f,
                    AffectsMeleeAccuracyOffensively = true,
                    MeleeAccuracyChangeOffensively = Host.HasSkill(SkillTypes.Instruments) ? 0.85f : 0.95f,

                };
                cc.Effect = se;
                // Apply returns the mold, which is handed to the tracker the same way the other
                // songs do.
                ConditionMold conditionMold = cc.Apply(target, cc);
                aa.Encounter.SpellsTracker.TrackCondition(conditionMold);
            }//foreach
        }//Act
    }//Ability BattleSong
}//namespace AudioGame1
