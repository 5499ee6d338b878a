/*
 * Hides an actor in the shadows. Apply builds a new condition whose Hidden effect lasts 1000,
 * fades after battle, on the actor's next action or when it is hit, and is announced unless the
 * actor is dead or already hidden. The part-targeted overload forwards to that Apply and ignores
 * its extra arguments. Remove only switches the effect off.
 */
namespace AudioGame1
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class ConditionHidden : ConditionMold
    {
        private float hideChance;

        public ConditionHidden()
        {
            this.Name = "Hide";
            this.activationType = ConditionActivationTypes.Constant;
            this.BaseDuration = 2000f;
            this.neverExpires = false;
            this.basePower = 1f;
            this.ProcChance = 1f;
        }

        public override ConditionMold Apply(object Target)
        {
            ConditionHidden cond = new ConditionHidden();
            cond.Effect = new SpellEffect();
            // Fade announcements are limited to battle, which matches the effect fading once
            // battle ends.
            cond.effect.AnnounceFadeOnlyInBattle = true;
            cond.effect.FadesAfterBattle = true;
            cond.effect.Name = this.Name;
            cond.effect.Effects.Add(SpellEffects.Hidden, this.basePower);
            cond.effect.Duration = 1000f;
            cond.effect.Targets.Add((Actor)Target);
            cond.target = Target;
            cond.FadesOnAction = true;
            cond.JustApplied = true;
            cond.FadesOnHit = true;
            SpellTracker spellTracker = G.SpellTracker;
            Actor t = (Actor)Target;
            if (!(spellTracker.EffectActiveOnActor(SpellEffects.Hidden, t) || t.Dead))
            {
                G.SpeakAsync(((Actor)Target).Name + " slips into the shadows.");
            }
            return cond;
        }

        public override ConditionMold Apply(object target, Part part, ConditionMold condition)
        {
            // The part and condition arguments are dropped, so TargetPart stays unset on the
            // returned condition.
            return Apply(target);
        }

        public override void Remove()
        {
            this.effect.Active = false;
        }
    }
}
