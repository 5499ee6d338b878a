/*
 * Confuses an actor. Apply(object) builds a new condition with a confusion effect, and
 * Apply(object, ConditionMold) hands a player-controlled actor over to AI; Remove gives that
 * control back. ForcedAI marks the actors whose control this condition took, so actors that were
 * AI-only beforehand stay AI-only. Both Apply overloads announce the confusion only when the
 * target is alive and the tracker shows no confusion effect on it yet.
 */
namespace AudioGame1
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class ConditionConfusion : ConditionMold
    {
        public ConditionConfusion()
        {
            this.Name = "Confusion";
            this.activationType = ConditionActivationTypes.Constant;
            this.BaseDuration = 3000f;
            this.neverExpires = false;
            this.basePower = 1f;
            this.ProcChance = 1f;
        }

        public override ConditionMold Apply(object Target)
        {
            // A fresh instance is filled in on each call, so the caller's prototype keeps its own
            // fields.
            ConditionConfusion cond = new ConditionConfusion();
            cond.Effect = new SpellEffect();
            cond.effect.AnnounceFadeOnlyInBattle = false;
            cond.effect.FadesAfterBattle = false;
            cond.effect.Name = this.Name;
            cond.effect.Effects.Add(SpellEffects.Confusion, this.basePower);
            cond.effect.Duration = 100000f;
            cond.effect.Targets.Add((Actor)Target);
            cond.target = Target;
            cond.FadesOnAction = false;
            cond.JustApplied = true;
            cond.FadesOnHit = false;
            cond.ActiveTurns = 5;
            SpellTracker spellTracker = G.SpellTracker;
            Actor t = (Actor)Target;
            if (!(spellTracker.EffectActiveOnActor(SpellEffects.Confusion, t) || t.Dead))
            {
                G.SpeakAsync(((Actor)Target).Name + " is confused!");
            }
            return cond;
        }

        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            var spellTracker = G.SpellTracker;
            var t = (Actor)condition.Target;
            if (!t.AIOnly)
            {
                // We have to account for the fact that the player can no longer act.
                // We must later restore their autonomy when the condition fades.
                t.AIOnly = true;
                t.ForcedAI = true;
            }
            if (!(spellTracker.EffectActiveOnActor(SpellEffects.Confusion, t) || t.Dead))
            {
                G.SpeakAsync(t.Name + " is confused!");
            }
            return condition;
        }

        public override void Remove()
        {
            Actor t = (Actor)this.Target;
            if (t.ForcedAI)
            {
                t.ForcedAI = false;
                t.AIOnly = false;
            }
            // Active is tested before it is cleared, so a second Remove call says nothing.
            if (this.effect.Active && !((Actor)this.Target).Dead)
                G.SpeakAsync(((Actor)this.Target).Name + " is no longer confused!");
            this.effect.Active = false;
        }
    }
}
