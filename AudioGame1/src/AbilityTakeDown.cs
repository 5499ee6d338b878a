/*
 * Defines a monk technique that, while the Monk Focus effect is active on its host, makes one
 * attack that cannot miss and carries an extra knockdown mass bonus. ShouldNotBeUsed gates
 * automated use and picks a random standing enemy as PreferredTarget. ShouldShowUpInMenu applies
 * the same focus test to the menu. Act adds one attack's delay and then hands the blow to
 * Encounter.Fight.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilityTakeDown : AbilityMold
    {
        //Knocks an opponent to the ground.
        public AbilityTakeDown()
        {
            Name = "Take Down";
            UsedBy.Add(Jobs.Monk, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
            RelatedSkills.Add(SkillTypes.ThrowEnemy);
            IsCompoundAbility = true;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // The argument must be an Encounter; any other object makes this cast throw.
            Encounter encounter = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(encounter, this.AbilityID, Host))
                return true;
            if (encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.MonkFocus, Host) == false)
                return true;

            // Only enemies that are neither sitting nor dead count as candidates.
            var standingEnemies = encounter.GetMyEnemyList(Host).Where(p => p.BodyPosition != BodyPositions.Sitting && p.Dead == false).ToList();
            if (standingEnemies.Count == 0)
                return true;

            // A false result always leaves PreferredTarget set to one of these standing enemies,
            // picked by index through MyMath.RandomInt.
            PreferredTarget = standingEnemies[MyMath.RandomInt(0, standingEnemies.Count)];
            return false;
        }

        public override bool ShouldShowUpInMenu(SpellTracker tracker)
        {
            if (tracker.EffectActiveOnActor(SpellEffects.MonkFocus, Host))
                return true;
            else
                return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            base.Act(aa);
            var encounter = aa.Encounter;
            Actor target = aa.Target;
            // One base attack delay penalty, scaled by the current combatant's speed, is charged
            // before the attack is resolved.
            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);

            encounter.Fight(new AttackAttributes
            {
                Attacker = Host,
                Defender = target,
                Location = aa.Location,
                CantMiss = true,
                Encounter = aa.Encounter,
                KnockdownMassBonus = 3f
            });
        }
    }
}
