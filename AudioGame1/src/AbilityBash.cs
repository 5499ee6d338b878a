/*
 * Implements a brawler's bash that can knock a standing or flying enemy to the ground.
 * ShouldNotBeUsed picks a random living enemy that is not sitting as PreferredTarget. Act
 * re-checks that the target is not sitting, then rolls a dodge followed by a graze, using the mass
 * and coordination of host and target. A full hit sets the target to Sitting. Every path past the
 * sitting check adds one base attack penalty of delay, even a complete miss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using G = AudioGame1.G;
using MyMath = AudioGame1.MyMath;

namespace AudioGame1
{
    /// <summary>
    /// Technique (or skill)
    /// A brawler-type technique, similar to charge except it doesn't require charging. Has chance of knocking the enemy out of #air or to the #ground.
    /// </summary>
    [Serializable]
    public class AbilityBash : AbilityMold
    {
        public AbilityBash()
            : base()
        {
            Name = "Bash";
            UsedBy.Add(Jobs.Brawler, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
            RelatedSkills.Add(SkillTypes.Bash);

        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(e, AbilityID, Host)) return true;
            List<Actor> targets = e.GetMyEnemyList(Host).Where(p => p.BodyPosition != BodyPositions.Sitting &&
                                                         p.Dead == false).ToList();
            if (targets.Count < 1)
            {
                return true;
            }
            // The veto check also does the target selection, storing the choice in
            // PreferredTarget.
            PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            // The target may have been knocked down between selection and action, so the check is
            // repeated here; returning early costs no delay.
            if (aa.Target.BodyPosition == BodyPositions.Sitting)
            {
                G.SpeakAsync("Bash failed. " + aa.Target.Name + " is already on the ground.");
                return;
            }
            base.Act(aa);
            // Host mass counts triple, so a target as heavy as the host has a graze chance of 100
            // / 300 = 0.33.
            float myMass = Host.Mass * 3;
            float grazeChance = (aa.Target.Mass / myMass);
            // The dodge chance is 0.25 scaled by relative coordination: a target twice as
            // coordinated as the host gets 0.5.
            float theirDodge = 0.25f * (aa.Target.CurrentCoordination / Host.CurrentCoordination);
            // Only rolls above the dodge chance connect, and a graze leaves the target's position
            // unchanged.
            if (MyMath.RandomNumber(0, 1) > theirDodge)
            {
                if (MyMath.RandomNumber(0, 1) < grazeChance)
                {
                    G.SpeakAsync(Host.Name + " charges into " + SH.AAn(aa.Target) + aa.Target.Name.Trim() + " but only connects lightly.");
                }
                else
                {
                    G.SpeakAsync(Host.Name + " charges full force into " + SH.AAn(aa.Target) + aa.Target.Name.Trim() + (aa.Target.BodyPosition == BodyPositions.Flying ? ", knocking them out of the air." : " knocking them to the ground."));
                    aa.Target.BodyPosition = BodyPositions.Sitting;
                }
            }
            else
            {
                G.SpeakAsync(Host.Name + " charges " + SH.AAn(aa.Target) + aa.Target.Name.Trim() + ", but misses completely.");
            }
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty * 1);
        }
    }
}
