using System;

namespace AudioGame1
{
    /// <summary>
    /// Ill luck that follows the host: while it holds, blows and spells against the host always
    /// roll their best, and the host's own always roll their worst (the combat engine and
    /// Encounter.MagicAttack read the Curse effect). The Curse spell sets how many turns it lasts.
    /// </summary>
    [Serializable]
    public class ConditionCurse : ConditionMold
    {
        #region Constructors

        public ConditionCurse()
        {
            Name = "Curse";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 3000f;
            neverExpires = false;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a fresh curse of three active turns on the target.
        /// </summary>
        public override ConditionMold Apply(object Target)
        {
            ConditionCurse p = new ConditionCurse();
            p.Effect = new SpellEffect();
            p.effect.AnnounceFadeOnlyInBattle = false;
            p.effect.FadesAfterBattle = true;
            p.effect.Name = Name;
            p.effect.ID = G.Spell_ID++;
            p.effect.Effects.Add(SpellEffects.Curse, basePower);
            p.effect.Duration = 100000f;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.FadesOnAction = false;
            p.FadesOnHit = false;
            p.JustApplied = true;
            p.NeverExpires = true;
            p.ActiveTurns = 3;

            return Apply(Target, p);
        }

        /// <summary>
        /// Reads the actor from condition.Target, which must be set beforehand.
        /// </summary>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;

            if (!st.EffectActiveOnActor(SpellEffects.Curse, a) && !a.Dead)
            {
                G.SpeakAsync(a.Name + " is cursed!");
            }

            return condition;
        }

        public override void Remove()
        {
            if (effect.Active && !((Actor)Target).Dead)
                G.SpeakAsync(((Actor)Target).Name + " is no longer cursed!");
            effect.Active = false;
        }

        #endregion
    }
}
