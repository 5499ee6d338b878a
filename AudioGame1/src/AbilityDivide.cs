/*
 * Technique that splits the host into a clone added to its own side of the battle. ShouldNotBeUsed
 * refuses for clones, for hosts already under Multiplied and for hosts short of ability points.
 * Act clones the host's actor, renames clones of named hosts and adds the clone with zero delay.
 * It then applies and tracks a Multiplied condition on the host so it cannot divide again while
 * that condition is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class AbilityDivide : AbilityMold
    {
        public AbilityDivide()
        {
            Name = "Sub-Divide";
            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Active;
            Activation = AbilityPassiveActivation.BeforeAttack;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Buff;
            DoesntRequireTarget = true;
            AbilitySound = new EventSound("subdivide", 500);
            CanLearn = true;
        }

        public float CloneHealthPercentage { get; set; }



        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            if (Host.IsClone)
                return true;
            var enc = (Encounter)thingToAssess;
            if (enc.SpellsTracker.EffectActiveOnActor(SpellEffects.Multiplied, Host))
                return true;
            if (Host.AbilityPoints < AbilityPointCost)
            {
                return true;
            }
                
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            base.Act(aa);

            Encounter enc = aa.Encounter;
            
            // Repeats the Multiplied check from ShouldNotBeUsed in case Act is reached without it;
            // base.Act has already run by then.
            if (enc.SpellsTracker.EffectActiveOnActor(SpellEffects.Multiplied,Host))
            {
                G.SpeakAsync(Host.Name + " has already multiplied.");
                return;
            }
            List<Actor> enemies = new List<Actor>();
            if (enc.Heroes == enc.GetMyEnemyList(Host))
            {
                enemies = enc.Foes;
            }
            else
            {
                enemies = enc.Heroes;
            }


            // Found by reference in the turn queue; its BattleName is the clone's default name.
            Combatant myCombatant =  enc.TurnBasedQueue.Combatants.Where(c => c.Fighter == Host).FirstOrDefault();


            Combatant clone = new Combatant()
            {
                Fighter = (Actor)Host.Clone(),
                BattleName = myCombatant.BattleName,
                Delay = 0
            };

            if (Host.Named)
            {
                // Named hosts get a clone called "<name>'s <adjective> Clone" using a random
                // EvilAdjective label, with the last name cleared.
                var labels = G.GameData.Labels.Where(a => a.Lable_type == "EvilAdjective").ToList();
                string evilAd = labels[MyMath.RandomInt(0, labels.Count)].Name.Trim();
                clone.BattleName = Host.Name.Trim() + "'s " + evilAd + " Clone";
                clone.Fighter.FirstName = Host.Name.Trim() + "'s " + evilAd + " Clone";
                clone.Fighter.LastName = "";
            }

            // Marking the copy as a clone makes ShouldNotBeUsed refuse it, so clones never divide.
            clone.Fighter.IsClone = true;
            // The side flag comes from whether the host is among the heroes; CombatName is copied
            // from BattleName only after adding.
            enc.AddCombatant(clone, enc.Heroes.Contains(Host), true);
            clone.Fighter.CombatName = clone.BattleName;

            Extensions.PlayCue(G.soundBank,AbilitySound.Cue, AbilitySound.Delay);
            G.SpeakAsync(Host.Name + " splits in two!");
            var conditionInstance = new ConditionMultiplied().Apply(Host, Host.GetPartFromLocation( PartLocation.Torso), new ConditionMultiplied());
            enc.SpellsTracker.TrackCondition(conditionInstance);
            // Only the acting combatant's delay grows; the clone keeps its zero.
            enc.CurrentCombatant.Delay += enc.ComputeDelay(enc.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }

    }
}
