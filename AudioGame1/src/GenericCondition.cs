using System;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// Serializable so it can be saved with its target; the encounter link is marked NonSerialized
    /// and comes back null after deserialization.
    /// </summary>
    [Serializable]
    public class GenericCondition : ConditionMold
    {
        [NonSerialized]
        private Encounter encounter;

        public bool AppliesConditionOnCompletion { get; set; }
        public ConditionMold ConditionToApply { get; set; }

        /// <summary>
        /// Run once when the condition ends, to undo what its ability did (a shape change
        /// reverts the form). System.Action is named in full because AudioGame1 has its own
        /// Action class.
        /// </summary>
        public System.Action RemoveMethod { get; set; }

        public Encounter Encounter
        {
            get { return encounter; }
            set { encounter = value; }
        }

        public GenericCondition()
        {
            Name = "Generic";
            
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 200;
            neverExpires = false;

            basePower = 1;
            ProcChance = 1f;
        }


        /// <summary>
        /// Copies the name and messages from the passed condition and speaks the applied message
        /// only when its first effect is not already active on a living target, so stacking is
        /// silent.
        /// </summary>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            
            SpellTracker spellTracker = G.SpellTracker;
            Actor targ = (Actor)condition.Target;

            Name = condition.Name;
            AppliedMessage = condition.AppliedMessage;
            RemovedMessage = condition.RemovedMessage;

            if (!spellTracker.EffectActiveOnActor(condition.Effect.Effects.ToArray()[0].Key, targ))
            {
                if (!targ.Dead)
                {
                    G.SpeakAsync(condition.AppliedMessage);
                }
            }

            return condition;
        }

        public override void Remove()
        {
            // Speaks only while the effect is still active, so a second call stays silent.
            bool wasActive = effect.Active;
            if (effect.Active && !((Actor)Target).Dead) G.SpeakAsync(RemovedMessage);
            effect.Active = false;

            // The undo runs only on the call that actually ends the effect.
            if (wasActive && RemoveMethod != null)
            {
                RemoveMethod();
            }

            if (wasActive && effect.Effects.Keys.Contains(SpellEffects.Charmed))
            {
                this.Effect.Active = false;
                Actor targ = (Actor)Target;

                // Charm flips which side the actor targets; removing it flips back, so this runs
                // only on the call that ends the charm.
                targ.AI.TargetNPC = !targ.AI.TargetNPC;

                if (targ.ForcedAI)
                {
                    targ.ForcedAI = false;
                    targ.AIOnly = false;
                }
            }

            // Needs Encounter set after any load, since it is not serialized.
            if (AppliesConditionOnCompletion)
            {
                this.Encounter.DelayedCondition = this.ConditionToApply;
            }
        }
    }
}
