/*
 * Defines a ranger technique that fires one attack from a wielded ammo-using weapon; the attack
 * cannot miss and its damage is scaled by the TrueShot skill level. ShouldNotBeUsed refuses when
 * no such weapon is wielded, when ammo still has to be chosen, or when ability points fall short.
 * Act repeats the weapon and ammo checks and speaks a message instead of acting.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilityTrueShot : AbilityMold
    {
        public AbilityTrueShot()
        {
            Name = "True Shot";
            UsedBy.Add(Jobs.Ranger, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
            RelatedSkills.Add(SkillTypes.TrueShot);
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // thingToAssess is not read here; the result depends only on Host's wielded weapons,
            // ammo and ability points.
            if (Host.GetWieldedWeapons(QualityTypes.NoBody).Where(p => p.UsesAmmo).Count() == 0)
                return true;
            // When several ammo-using weapons are wielded, only the first one is checked for ammo.
            Item rangedWeapon = Host.GetWieldedWeapons(QualityTypes.NoBody).Where(p => p.UsesAmmo).FirstOrDefault();
            if (Host.NeedsToChooseAmmo(rangedWeapon, 1))
            {
                return true;
            }
            if (Host.AbilityPoints < AbilityPointCost)
            {
                return true;
            }
            return false;
        }
        public override void Act(AbilityAttributes aa)
        {

            Item rangedWeapon = Host.GetWieldedWeapons(QualityTypes.NoBody).Where(p => p.UsesAmmo).FirstOrDefault();
            // These checks run before base.Act and before any delay is added, so a refused attempt
            // only speaks a message.
            if (rangedWeapon == null)
            {
                G.SpeakAsync("True Shot can't be used until you've equipped a ranged weapon.");
                return;
            }
            if (Host.ChosenAmmo == null || Host.ChosenAmmo.InStack == 0)
            {
                G.SpeakAsync("You have no ammunition. Select some before using this ability.");
                return;
            }
            base.Act(aa);
            var encounter = aa.Encounter;
            Actor target = aa.Target;
            // For example, TrueShot level 3 gives 0.2 + 0.3 = 0.5 and level 0 gives 0.2. This
            // value becomes the attack's DamageMultiplier.
            float bonusMult = 0.2f + (0.1f * Host.GetSkills()[SkillTypes.TrueShot].Level);

            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);

            encounter.Fight(new AttackAttributes
            {
                Attacker = Host,
                Defender = target,
                Location = aa.Location,
                CantMiss = true,
                DamageMultiplier = bonusMult,
                Encounter = aa.Encounter
            });
        }
    }
}
