/*
 * Melee charge ability that gathers its host's usable melee weapons, fuses them into one temporary
 * weapon and makes a single armor-ignoring melee attack with it. ShouldNotBeUsed and Act apply the
 * same weapon rules. Wielded weapons that use no ammo and have an equipping part come first.
 * Natural body weapons on parts that are not Useless are used only when nothing at all is wielded.
 * The two copies of that selection must be kept in step, since Act does not itself run the
 * standard failure checks.
 */
using System.Collections.Generic;
using System.Linq;
using System;
namespace AudioGame1
{
    [Serializable()]
    public class AbilityLeap : AbilityMold
    {
        public AbilityLeap()
        {
            this.Name = "Charge";
            this.UsedBy.Add(Jobs.Barbarian, 1);
            this.Disposition = AudioGame1.Disposition.Harmful;
            Type = AbilityTypes.Active;
            this.Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;

            if (CheckStandardAbilityFailures(e, AbilityID, Host))
                return true;


            List<Item> weps = Host.GetWieldedWeapons(QualityTypes.NoBody).Where(m => m.UsesAmmo == false && m.EquippedBy != null).ToList();

            // No non-ammo weapon qualifies but something is still wielded, for example only a bow,
            // so the body-weapon fallback is not allowed.
            if (weps.Count == 0 && Host.GetWieldedWeapons(QualityTypes.NoBody).Count > 0)
            {
                return true;
            }


            if (weps.Count == 0)
            {
                List<Item> bweps = Host.BodyWeapons.Where(b => b.UsesAmmo == false && b.EquippedBy.Useless == false).ToList();

                if (bweps.Count == 0)
                    return true;

                weps = bweps;

            }


            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            List<Item> weps = Host.GetWieldedWeapons(QualityTypes.NoBody).Where(m => m.UsesAmmo == false && m.EquippedBy != null).ToList();

            // Each failure speaks a message and returns before base.Act, so no ability points are
            // spent on a refused charge.
            if (weps.Count == 0 && Host.GetWieldedWeapons(QualityTypes.NoBody).Count > 0)
            {
                G.SpeakAsync("Leap requires a melee weapon.");
                return;
            }


            if (weps.Count == 0)
            {
                // attempt to use body items
                List<Item> bweps = Host.BodyWeapons.Where(b => b.UsesAmmo == false && b.EquippedBy.Useless == false).ToList();

                if (bweps.Count == 0)
                {
                    G.SpeakAsync("Leap requires a melee weapon.");
                    return;
                }

                weps = bweps;

            }


            base.Act(aa);

            Encounter encounter = aa.Encounter;
            Actor defender = aa.Target;
            // The charge costs twice the base attack delay penalty, scaled by the fighter's speed.
            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty * 2);
            // create one weapon combining all usable weapons, matching the attack type of the first
            AttackTypes atype = weps[0].Parameters.AttackType;
            WeaponTypes wtype = WeaponTypes.None;
            // Only crush, pierce and slash map to a weapon type; any other attack type leaves
            // WeaponTypes.None.
            switch (atype)
            {
                case AttackTypes.Crush:
                    wtype = WeaponTypes.Club;
                    break;
                case AttackTypes.Pierce:
                    wtype = WeaponTypes.Spear;
                    break;
                case AttackTypes.Slash:
                    wtype = WeaponTypes.ShortSword;
                    break;


            }

            // Quality is the sum of every selected weapon's craftsmanship.
            Item item = ItemMaker.Weapon(new WeaponAttributes() { Creator = Host.Race.MonsterType, Quality = weps.Select(q => q.Parameters.Craftsmanship).Sum(), Type = wtype });
            item.Name = "Leaping attack";
            // Damage also sums, e.g. weapons with damage 5 and 7 give a fused weapon of 12.
            item.Parameters.Damage = weps.Select(d => d.Parameters.Damage).Sum();
            // The material is taken from the hardest selected weapon.
            item.Parameters.M = weps.OrderByDescending(m => m.Parameters.M.Hardness).Select(m => m.Parameters.M).FirstOrDefault();
            // The fused item is attributed to the first weapon's part, matching the AttackingPart
            // passed below.
            item.EquippedBy = weps[0].EquippedBy;
            // attack the target with this weapon, ignoring armor and forcing a melee hit

            encounter.DoAttack(new AttackAttributes() { Attacker = Host, Defender = aa.Target, AttackingPart = weps[0].EquippedBy, Item = item, AttackAlreadySetup = true, Encounter = aa.Encounter, IgnoreArmor = true, MeleeOnly = true });
            // Checks for battle completion against the player after the attack, which may have
            // felled the last foe.
            aa.Encounter.CheckBattleCompletion(Player.GetPlayer());
            item = null;
        }
    }
}
