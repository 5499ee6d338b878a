using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    /// <summary>
    /// Technique: the host slips into the shadows. While hidden it cannot be picked from the
    /// enemy menu or targeted by spells, and its next unaimed blow cannot miss (a sneak attack
    /// for those with the skill); acting or being hit ends the hiding. The chance grows with the
    /// Hide skill.
    /// </summary>
    [Serializable]
    public class AbilityHide : AbilityMold
    {
        private float baseHideChance = .5f;
        private float increaseChancePerSkill = .1f;

        public AbilityHide()
        {
            Name = "Hide";
            AbilityID = AbilityID.Hide;
            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Buff;
            UsableIn = AbilityUsableIn.CombatOnly;
            DoesntRequireTarget = true;
            RelatedSkills.Add(SkillTypes.Hide);
        }

        /// <summary>
        /// Not while a condition prevents hiding (a grapple does), while already hidden, or
        /// when the host is the last of its side standing, since there is nobody left to hide
        /// behind.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter encounter = (Encounter)thingToAssess;

            if (CheckStandardAbilityFailures(encounter, AbilityID, Host))
                return true;

            if (encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Hidden, Host))
                return true;

            if (encounter.GetMyFriendsList(Host).Where(f => !f.Dead && f.ID != Host.ID).Count() == 0)
                return true;

            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            if (aa.ActingActor != null)
                Host = aa.ActingActor;

            Encounter encounter = aa.Encounter;

            if (encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Hidden, Host))
            {
                G.SpeakAsync(Host.Name + " is already hidden.");
                return;
            }

            base.Act(aa);

            // Racial hiders without the skill use the base chance: 0.5, then 0.1 more per level.
            Skill skill = Host.GetSkills().Where(s => s.Value.Type == SkillTypes.Hide).Select(s => s.Value).FirstOrDefault();
            int level = skill == null ? 0 : skill.Level;

            G.soundBank.PlayCue("MysterySound");
            Thread.Sleep(300);

            if (MyMath.RandomNumber(0, 1) > baseHideChance + (increaseChancePerSkill * level))
            {
                G.SpeakAsync(Host.Name + " looks for somewhere to hide, but finds no cover.");
            }
            else
            {
                // ConditionHidden announces the hiding and builds the effect; it ends when the
                // host acts (after this turn) or is struck.
                ConditionMold hidden = new ConditionHidden().Apply(Host);
                hidden.Effect.ID = G.Spell_ID++;
                hidden.Effect.Caster = Host;
                hidden.Precondition = "hiding in the shadows";
                hidden.HasPrecondition = true;
                encounter.SpellsTracker.TrackCondition(hidden);
            }

            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Defend_Delay_Penalty);
        }
    }
}
