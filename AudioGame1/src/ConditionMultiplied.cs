using System;

namespace AudioGame1
{
    /// <summary>
    /// Marks a host that has split off a clone with Sub-Divide, so it cannot split again in the
    /// same battle. The ability announces the split itself, so this condition stays silent; it
    /// never runs out by time and ends with the battle or the host's death.
    /// </summary>
    [Serializable]
    public class ConditionMultiplied : ConditionMold
    {
        #region Constructors

        public ConditionMultiplied()
        {
            Name = "Multiplied";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 100000f;
            neverExpires = true;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        public override ConditionMold Apply(object Target)
        {
            return Apply(Target, null, new ConditionMultiplied());
        }

        /// <summary>
        /// Fills in the condition it is given (the part is only recorded) and returns it, ready to
        /// be tracked.
        /// </summary>
        public override ConditionMold Apply(object target, Part part, ConditionMold condition)
        {
            condition.Effect = new SpellEffect();
            condition.Effect.AnnounceFade = false;
            condition.Effect.FadesAfterBattle = true;
            condition.Effect.Name = Name;
            condition.Effect.ID = G.Spell_ID++;
            condition.Effect.Effects.Add(SpellEffects.Multiplied, condition.BasePower);
            condition.Effect.Duration = BaseDuration;
            condition.Effect.Targets.Clear();
            condition.Effect.Targets.Add((Actor)target);
            condition.Target = target;
            condition.TargetPart = part;
            condition.NeverExpires = true;
            condition.FadesOnAction = false;
            condition.FadesOnHit = false;
            condition.JustApplied = true;

            return Apply(target, condition);
        }

        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            return condition;
        }

        public override void Remove()
        {
            effect.Active = false;
        }

        #endregion
    }
}
