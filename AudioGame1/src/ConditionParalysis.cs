using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// The body locks up and the host misses its turns. The Paralyze spell fills in the turn
    /// counts itself and calls Apply(target, condition); a paralyzing weapon (Gracely's staff)
    /// carries this condition as an OnHit effect, and each proc builds a fresh short paralysis
    /// through the part overload.
    /// </summary>
    [Serializable]
    public class ConditionParalysis : ConditionMold
    {
        #region Constructors

        public ConditionParalysis()
        {
            Name = "Paralysis";
            WeaponAdjective = "Paralyzing";
            activationType = ConditionActivationTypes.OnHit;
            BaseDuration = 1000f;
            neverExpires = false;
            basePower = 1f;
            // The tracker rolls ProcChance on every weapon hit, so a paralyzing weapon locks up
            // about one struck target in four rather than every one.
            ProcChance = 0.25f;
            WeaponProcChance = 0.05f;
            WeaponAquireChance = 0.2f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a paralysis of one or two missed turns on the target, as a weapon hit gives. It
        /// fades after battle and is spoken only when the target was not already paralyzed.
        /// </summary>
        public override ConditionMold Apply(object Target)
        {
            ConditionParalysis p = new ConditionParalysis();
            p.Effect = new SpellEffect();
            p.effect.AnnounceFadeOnlyInBattle = false;
            p.effect.FadesAfterBattle = true;
            p.effect.Name = Name;
            p.effect.ID = G.Spell_ID++;
            p.effect.Effects.Add(SpellEffects.Paralyze, basePower);
            p.effect.Duration = BaseDuration;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.TargetPart = TargetPart;
            p.JustApplied = true;
            p.FadesOnAction = false;
            p.FadesOnHit = false;
            p.MissesTurn = true;
            p.MissedTurns = MyMath.RandomInt(1, 3);
            p.MissedTurnMessage = ((Actor)Target).Name + " is unable to move!";
            // Paralysed limbs are easy to strike, as with the spell.
            p.AffectsMeleeAccuracyDefensively = true;
            p.MeleeAccuracyChangeDefensively = .01f;

            Apply(Target, p);
            return p;
        }

        /// <summary>
        /// The weapon path: returns null, so nothing is tracked, when the target is already
        /// paralyzed or resists; otherwise a new condition, leaving the weapon's own copy as it
        /// was.
        /// </summary>
        public override ConditionMold Apply(object target, Part part, ConditionMold condition)
        {
            Actor a = (Actor)target;
            if (a.Dead || G.SpellTracker.EffectActiveOnActor(SpellEffects.Paralyze, a)) return null;

            if (IsResisted(SpellEffects.Paralyze, a) || MyMath.RandomNumber(0, 1) < GeneralResistance)
            {
                G.SpeakAsync(a.Name + " resists the paralysis.");
                return null;
            }

            TargetPart = part;
            return Apply(target);
        }

        /// <summary>
        /// Announces the paralysis on condition.Target, which the caller sets beforehand, and
        /// returns the condition it was given.
        /// </summary>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;

            if (!st.EffectActiveOnActor(SpellEffects.Paralyze, a) && !a.Dead)
            {
                G.SpeakAsync(a.Name + " is paralyzed!");
            }

            return condition;
        }

        public override void Remove()
        {
            if (effect.Active && !((Actor)Target).Dead)
                G.SpeakAsync(((Actor)Target).Name + " can move again!");
            effect.Active = false;
        }

        #endregion
    }
}
