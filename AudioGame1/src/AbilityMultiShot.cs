/*
 * Ranger technique that fires several ranged shots in one turn: the first at the chosen target and
 * the rest at random living enemies. ShouldNotBeUsed requires a wielded ammo-using weapon, chosen
 * ammunition and enough ability points. Act rebuilds the shot count from the Multi-Shot skill,
 * charges a delay scaled by that count, then sends each shot through the encounter's Fight.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilityMultiShot : AbilityMold
    {
        /// <summary>
        /// Rebuilt on every Act call, so it holds the shot count of the most recent use rather than
        /// a configured value.
        /// </summary>
        private int numberOfAttacks;

        public AbilityMultiShot()
            : base()
        {
            this.Name = "Multi-Shot";
            this.UsedBy.Add(Jobs.Ranger, 1);
            this.Disposition = Disposition.Harmful;

            this.Type = AbilityTypes.Active;
            this.Class = AbilityClass.Technique;
            this.Family = AbilityFamily.Damage;

            this.RelatedSkills.Add(SkillTypes.MultiShot);
        }

        public int NumberOfAttacks
        {
            get
            {
                return this.numberOfAttacks;
            }
            set
            {
                this.numberOfAttacks = value;
            }
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // Only weapons that use ammo qualify, so a host wielding only melee weapons can't use
            // the ability.
            if (this.Host.GetWieldedWeapons(QualityTypes.NoBody).Where(p => p.UsesAmmo).Count() == 0) return true;

            Item weapon = this.Host.GetWieldedWeapons(QualityTypes.NoBody).Where(p => p.UsesAmmo).FirstOrDefault();
            int skillLevel = this.Host.GetSkills()[SkillTypes.MultiShot].Level;
            if (this.Host.NeedsToChooseAmmo(weapon, skillLevel))
            {
                return true;
            }
            else if (this.Host.AbilityPoints < this.AbilityPointCost)
            {
                return true;
            }
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            Item weapon = this.Host.GetWieldedWeapons(QualityTypes.NoBody).Where(p => p.UsesAmmo).FirstOrDefault();
            if (weapon == null)
            {
                G.SpeakAsync("Multi-Shot can't be used until you've equipped a ranged weapon.");
                return;
            }
            else if (this.Host.ChosenAmmo == null || this.Host.ChosenAmmo.InStack == 0)
            {
                G.SpeakAsync("You have no ammunition. Select some before using this ability.");
                return;
            }

            base.Act(aa);
            Encounter en = aa.Encounter;
            Actor target = aa.Target;

            // The count is one shot plus one per skill level, cut down to the size of the chosen
            // ammunition stack: skill level 3 with 2 arrows left gives 4 shots, reduced to 2.
            this.NumberOfAttacks = 1 + this.Host.GetSkills()[SkillTypes.MultiShot].Level;

            if (this.NumberOfAttacks > this.Host.ChosenAmmo.InStack) this.NumberOfAttacks = this.Host.ChosenAmmo.InStack;

            // The delay grows with the shot count: 4 shots cost 1.2 × 4 = 4.8 times the base
            // attack penalty, truncated to an int before ComputeDelay.
            en.CurrentCombatant.Delay += en.ComputeDelay(en.CurrentCombatant.Fighter.Speed, (int) (G.Base_Attack_Delay_Penalty * 1.2f * NumberOfAttacks));

            for (int x = 0; x < this.NumberOfAttacks; x++)
            {
                if (!target.Dead) en.Fight(new AttackAttributes() { Attacker = this.Host, Defender = target, Location = PartLocation.None, RangedOnly = true, Encounter = aa.Encounter });
                // After each shot a new target is drawn at random from the living enemies, so only
                // the first shot is sure to go to the chosen target. When no enemy is left alive,
                // the loop stops early.
                var validTargets = en.GetMyEnemyList(this.Host).Where(p => p.Dead == false).Select(z => z).ToList();
                if (validTargets.Count > 0) target = validTargets[MyMath.RandomInt(0, validTargets.Count)];
                else break;
            }
        }
    }
}
