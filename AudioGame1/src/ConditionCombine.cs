/*
 * Defines a permanent condition whose Apply returns the given condition unchanged and whose Remove
 * switches off its effect.
 */
namespace AudioGame1
{
    public class ConditionCombine : ConditionMold
    {
        public ConditionCombine()
        {
            this.Name = "Combine";
            this.activationType = ConditionActivationTypes.Constant;
            this.BaseDuration = 3000f;
            this.neverExpires = true;
            this.basePower = 1f;
            this.ProcChance = 1f;
        }

        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            return condition;
        }

        public override void Remove()
        {
            this.effect.Active = false;
            ((AbilityCombine)this.ActingAbility).Remove();
        }
    }
}
