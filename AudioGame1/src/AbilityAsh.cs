/*
 * Defines a harmful debuff technique that plays a ghostly cue, pauses, then checks each living
 * hero who is not undead. A hero whose roll beats GeneralResistance and who does not already have
 * zombie rot gets a zombie-rot condition on one random usable body part, registered with the
 * encounter's spells tracker. The acting combatant's delay then grows by one base attack penalty.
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
    /// Spooky
    /// Does some ghost-related effects, but no damage.
    /// </summary>
    [Serializable]
    public class AbilityAsh : AbilityMold
    {
        public AbilityAsh()
            : base()
        {
            Name = "Decrepit Ash";
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Debuff;
            GeneralResistance = 0.6f;
            UseChance = 0.5f;
            DoesntRequireTarget = true;
        }

        /// <summary>
        /// Returns false in every case, so neither standard failure checks nor target availability
        /// can veto this ability.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            G.soundBank.PlayCue("GhostlyPass");
            Thread.Sleep(800);
            foreach (Actor p in aa.Encounter.Heroes.Where(p => p.Undead == UndeadTypes.None && !p.Dead))
            {
                // Only rolls above GeneralResistance (0.6) take effect: a roll of 0.7 applies rot,
                // while 0.5 is resisted.
                if (MyMath.RandomNumber(0, 1) > GeneralResistance)
                {
                    ConditionZombieRot cur = new ConditionZombieRot();
                    if (!aa.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.ZombieRot, p))
                    {
                        // Only parts not marked Useless are candidates for the rot.
                        List<Part> usableParts = p.Body.Where(pa => !pa.Useless).ToList();
                        ConditionMold mold = cur.Apply(p, usableParts[MyMath.RandomInt(0, usableParts.Count)], cur);
                        aa.Encounter.SpellsTracker.TrackCondition(mold);
                    }
                }
            }
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty * 1);
        }
    }
}
