/*
 * Fire-breath technique that hits every living enemy of the host with a separate fire magic
 * attack, after charging the user double the usual attack delay penalty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class AbilityBreatheFire : AbilityMold
    {
        public AbilityBreatheFire()
        {
            Name = "Breathe Fire";
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
            DoesntRequireTarget = true;
            CanLearn = true;
            AbilityPointCost = 2;
            UseChance = .4f;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            var enc = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(enc, AbilityID, Host))
                return true;

            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            Encounter enc = aa.Encounter;

            base.Act(aa);
            enc.CurrentCombatant.Delay +=enc.ComputeDelay(enc.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty *2);
            G.soundBank.PlayCue("FlameBreath");
            // Blocks the thread so the breath sound plays before the target names are spoken.
            System.Threading.Thread.Sleep(2500);
            foreach (var p in enc.GetMyEnemyList(Host).Where(p => !p.Dead))
            {
                G.SpeakAsync(p.Name);
                // Damage ranges from 5 up to 8 times the host's Size, so Size 2 gives 5 to 16;
                // each enemy gets its own call with a random hit location.
                enc.MagicAttack(new MagicAttackAttributes()
                {
                    Location = PartLocation.Random,
                    Targets = new List<Actor>() { p },
                    Caster = Host,
                    DamageRange = new FloatRange(5f, 8f * Host.Size),
                    Spell = new MagicMold() { Name = "Breathe Fire", Element = MagicElements.Fire }
                });
            }
        }
    }
}
