/*
 * Restrains an actor. Apply announces the restraint, and Remove announces its end while the effect
 * is still active and the actor is alive, then deactivates the effect.
 */
namespace AudioGame1
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class ConditionGrapple : ConditionMold
    {
        public ConditionGrapple()
        {
            this.Name = "Grapple";
            this.activationType = ConditionActivationTypes.Constant;
            this.BaseDuration = 200f;
            this.neverExpires = false;
            this.basePower = 1f;
            this.ProcChance = 1f;
        }

        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker spellTracker = G.SpellTracker;
            Actor t = (Actor)condition.Target;
            // The check looks for a Web effect on the actor, so an actor already under Web hears
            // no new message.
            if (!(spellTracker.EffectActiveOnActor(SpellEffects.Web, t) || t.Dead))
            {
                G.SpeakAsync(t.Name + " is being restrained!");
            }
            // The message is copied onto this instance, while the incoming condition is the object
            // returned.
            this.MissedTurnMessage = condition.MissedTurnMessage;
            return condition;
        }

        public override void Remove()
        {
            if (this.effect.Active && !((Actor)this.Target).Dead)
                G.SpeakAsync(((Actor)this.Target).Name + " is no longer restrained!");
            this.effect.Active = false;
        }
    }
}
