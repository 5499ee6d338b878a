/*
 * Passive thief technique that, before its host attacks, may turn the hit into a critical by
 * raising the encounter's damage multiplier.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class AbilityCriticalHit : AbilityMold
    {
        /// <summary>
        /// The chance is initialPercentage plus activation per skill level, and the bonus is
        /// initialMultiplier plus multiplier per level: level 5 gives a 25% chance and adds 1.4.
        /// </summary>
        private float activation = .01f;
        private float multiplier = .1f;
        private float initialPercentage = .2f;
        private float initialMultiplier = .9f;

        public AbilityCriticalHit()
        {
            Name = "Critical Hit";
            UsedBy.Add(Jobs.Thief, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Passive;
            Activation = AbilityPassiveActivation.BeforeAttack;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
        }

        public override void OnEncounterEvent(Object sender, EncounterEventArgs e)
        {
            var enc = (Encounter)sender;
            if (e.Target.Dead)
                return;

            if (e.Attacker.Job == null)
                return;
            var skill = e.Attacker.GetSkills().Where(s=>s.Value.Type == SkillTypes.CriticalHit).Select(s=>s.Value).FirstOrDefault();
            if (skill == null)
                return;

            float percentage = initialPercentage + (activation * skill.Level);
            if ( e.Attacker == Host && MyMath.RandomNumber(0, 1) <= percentage)
            {
                // Adds onto whatever multiplier the encounter already holds rather than replacing
                // it.
                enc.DamageMultiplier += initialMultiplier + (multiplier * skill.Level);
                enc.CriticalHit = true;
            }
        }
    }
}
