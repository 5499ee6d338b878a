/*
 * Defines a barbarian technique that needs no target and attacks each entry in the host's enemy
 * list once, melee only, at a random body location. It costs four times the base attack delay.
 * ShouldNotBeUsed and Act judge melee availability by the same rules: wielded weapons that use no
 * ammo, or, when nothing is wielded at all, body weapons whose equipping part is not Useless. When
 * that check fails, Act speaks a message instead of attacking.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilityWhirlwind : AbilityMold 
    {
        int numberOfAttacks;
        public AbilityWhirlwind()
        {

            Name = "Whirlwind";
            UsedBy.Add(Jobs.Barbarian, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
            DoesntRequireTarget = true;
        }


        public int NumberOfAttacks
        {
            get
            {
                return numberOfAttacks;
            }
            set
            {
                numberOfAttacks = value;
            }
        }
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter encounter = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(encounter, this.AbilityID, Host))
                return true;
            var meleeWeapons = Host.GetWieldedWeapons(QualityTypes.NoBody).Where(m => m.UsesAmmo == false).ToList();
            // If every wielded weapon uses ammo, the ability is refused outright, and body weapons
            // are not tried as a fallback.
            if (meleeWeapons.Count == 0 && Host.GetWieldedWeapons(QualityTypes.NoBody).Count >0 )
            {
                return true;
            }
            if (meleeWeapons.Count == 0)
            {
                // This is reached only when nothing is wielded. A body weapon counts only if it
                // uses no ammo and the part equipping it is not Useless.
                var bodyMelee = Host.BodyWeapons.Where(b => b.UsesAmmo == false && b.EquippedBy.Useless == false).ToList();
                if (bodyMelee.Count == 0)
                {
                    return true;
                }
                meleeWeapons = bodyMelee;
            }
            
            return false;
        }
        public override void Act(AbilityAttributes aa)
        {
            var meleeWeapons = Host.GetWieldedWeapons(QualityTypes.NoBody).Where(m => m.UsesAmmo == false).ToList();
            // Same rules as ShouldNotBeUsed, so a direct call to Act still refuses without a melee
            // weapon and only speaks a message.
            if (meleeWeapons.Count == 0 && Host.GetWieldedWeapons(QualityTypes.NoBody).Count > 0)
            {
                G.SpeakAsync("Whirlwind requires a melee weapon.");
                return;
            }
            if (meleeWeapons.Count == 0)
            {
                var bodyMelee = Host.BodyWeapons.Where(b => b.UsesAmmo == false && b.EquippedBy.Useless == false).ToList();
                if (bodyMelee.Count == 0)
                {
                    G.SpeakAsync("Whirlwind requires a melee weapon.");
                    return;
                }
                meleeWeapons = bodyMelee;
            }
            base.Act(aa);
            var encounter = aa.Encounter;
            // The delay is charged once for the whole sweep, at four times the base penalty,
            // however many enemies are attacked.
            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty * 4);
            // One Fight is run per enemy, in list order. With an empty list, only base.Act and the
            // delay take effect.
            foreach(var enemy in encounter.GetMyEnemyList(Host))
            {
                encounter.Fight(new AttackAttributes
                {
                    Attacker = Host,
                    Defender = enemy,
                    Location = PartLocation.Random,
                    Encounter = aa.Encounter,
                    MeleeOnly = true
                });
            }
        }
    }
}
