using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// Wounds close on their own: every Frequency of tracked time each intact body part regains
    /// RegeneratePercentage of its maximum HP. It keeps working outside battle until its duration
    /// runs out, and ends early if the host dies.
    /// </summary>
    [Serializable]
    public class ConditionRegeneration : ConditionMold
    {
        #region Fields

        private float regeneratePercentage;
        private float baseRegenerationPercentage = 0.02f;
        private float regenerationBaseImprovement = 0.01f;

        #endregion

        #region Constructors

        public ConditionRegeneration()
        {
            Name = "Regeneration";
            activationType = ConditionActivationTypes.Frequency;
            frequency = 100f;
            BaseDuration = 1500f;
            neverExpires = false;
            basePower = 1f;
            ProcChance = 1f;
            regeneratePercentage = baseRegenerationPercentage;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Share of each part's maximum HP restored per tick; 0.05 heals a 40 HP arm by 2.
        /// </summary>
        public float RegeneratePercentage
        {
            get { return regeneratePercentage; }
            set { regeneratePercentage = value; }
        }

        /// <summary>
        /// The rate before any skill is added.
        /// </summary>
        public float BaseRegenerationPercentage
        {
            get { return baseRegenerationPercentage; }
            set { baseRegenerationPercentage = value; }
        }

        /// <summary>
        /// Rate added per level of the Regeneration skill.
        /// </summary>
        public float RegenerationBaseImprovement
        {
            get { return regenerationBaseImprovement; }
            set { regenerationBaseImprovement = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a fresh regeneration on the target at this condition's rate. The fade is
        /// announced by the tracker when the duration runs out.
        /// </summary>
        public override ConditionMold Apply(object Target)
        {
            ConditionRegeneration p = new ConditionRegeneration();
            p.RegeneratePercentage = RegeneratePercentage;
            p.BaseRegenerationPercentage = BaseRegenerationPercentage;
            p.RegenerationBaseImprovement = RegenerationBaseImprovement;
            p.Effect = new SpellEffect();
            p.effect.AnnounceFade = true;
            p.effect.FadesAfterBattle = false;
            p.effect.Name = Name;
            p.effect.ID = G.Spell_ID++;
            p.effect.Effects.Add(SpellEffects.Regeneration, RegeneratePercentage);
            p.effect.Duration = BaseDuration;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.FadesOnAction = false;
            p.FadesOnHit = false;
            p.JustApplied = true;

            return Apply(Target, p);
        }

        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;

            if (!st.EffectActiveOnActor(SpellEffects.Regeneration, a) && !a.Dead)
            {
                G.SpeakAsync(a.Name.Trim() + "'s wounds begin to close.");
            }

            return condition;
        }

        /// <summary>
        /// One tick of healing. Severed and broken parts do not grow back; a useless part that
        /// climbs above zero mends, as with Heal, if its parent is usable.
        /// </summary>
        public override void Act()
        {
            ObjectTypes type = G.GetObjectType(target.GetType().ToString());
            if (type != ObjectTypes.Actor) return;

            Actor actor = (Actor)target;
            if (actor.Dead)
            {
                Remove();
                return;
            }

            foreach (Part part in actor.Body.Where(p => !p.Severed && !p.Broken))
            {
                if (part.HP >= part.MaxHP) continue;

                float newHealth = part.HP + part.MaxHP * regeneratePercentage;
                if (newHealth > part.MaxHP) newHealth = part.MaxHP;
                part.HP = newHealth;

                if (part.Useless && part.HP > 0 && (part.Parent == null || !part.Parent.Useless))
                {
                    part.Useless = false;
                    G.SpeakAsync(actor.Name.Trim() + "'s " + part.Name + " has mended.");
                }
            }

            // Actor HP is kept as the sum of its parts, as Heal does.
            actor.HP = actor.Body.Select(h => h.HP).Sum();
        }

        /// <summary>
        /// Silent: the effect's AnnounceFade speaks the fade when the tracker ends it.
        /// </summary>
        public override void Remove()
        {
            effect.Active = false;
        }

        #endregion
    }
}
