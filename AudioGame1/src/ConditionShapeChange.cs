/*
 * "Fever" condition, applied on hit or carried by "Infectious" weapons, that puts a ShapeChange
 * spell effect on an actor. The one-argument Apply builds a new ConditionShapeChange of its own.
 * The three-argument Apply fills in the condition it is given and then hands it to the
 * two-argument Apply, which only announces the fever. Both the one- and three-argument versions
 * return null when the target resists. Act does nothing, and Remove only deactivates the effect.
 */
using System;

namespace AudioGame1
{
    [Serializable()]
    class ConditionShapeChange : ConditionMold
    {
        MonsterTypes changeInto;

        public MonsterTypes ChangeInto
        {
          get { return changeInto; }
          set { changeInto = value; }
        }

        public ConditionShapeChange()
        {
            Name = "Fever";
            WeaponAdjective = "Infectious";
            WeaponCondition = WeaponConditions.ShapeChange;
            activationType = ConditionActivationTypes.OnHit;
            // Defaults: the weapon triggers the condition on 5% of hits, while ProcChance and
            // WeaponAquireChance are 1.0.
            Frequency = 300;
            BaseDuration = 2000;
            neverExpires = true;
            basePower = 1.0f;
            ProcChance = 1.0f;
            WeaponProcChance = 0.05f;
            WeaponAquireChance = 1.0f;
        }

        public override ConditionMold Apply(object Target)
        {
            // The target resists on IsResisted or on a roll below GeneralResistance; with a
            // GeneralResistance of 0.2, rolls under 0.2 resist.
            if (IsResisted(SpellEffects.ShapeChange, (Actor)Target) ||
                MyMath.RandomNumber(0, 1) < GeneralResistance)
            {
                G.SpeakAsync(((Actor)Target).Name + " resists the infection.");

                return null;
            }

            // The result is a new condition and this one is left unchanged. Its effect takes this
            // instance's basePower and always lasts 300, whatever BaseDuration says.
            ConditionShapeChange cond = new ConditionShapeChange();

            cond.Effect = new SpellEffect();
            cond.effect.AnnounceFade =      true;
            cond.effect.FadesAfterBattle =  false;
            cond.effect.Name =              Name;
            cond.effect.Effects.Add(SpellEffects.ShapeChange, basePower);

            cond.effect.Duration =          300;

            cond.effect.Targets.Add((Actor)Target);
            cond.target =                   Target;
            cond.TargetPart =               TargetPart;

            // The message is skipped for a target that is dead or already changed, but the
            // condition is still returned.
            if (!G.SpellTracker.EffectActiveOnActor(SpellEffects.ShapeChange, (Actor)Target) && !((Actor)Target).Dead)
            {
                G.SpeakAsync(((Actor)Target).Name + " has come down with a fever.");
            }

            return cond;
        }

        public override ConditionMold Apply(object target, Part part, ConditionMold condition)
        {
            // A target under ZombieRot gets null at once, with no resistance roll and no message.
            if (G.SpellTracker.EffectActiveOnActor(SpellEffects.ZombieRot, (Actor)target))
                return null;

            if (IsResisted(SpellEffects.ShapeChange, (Actor)target) ||
                MyMath.RandomNumber(0, 1) < GeneralResistance)
            {
                G.SpeakAsync(((Actor)target).Name + " resists the infection.");

                return null;
            }

            TargetPart = part;

            condition.Effect = new SpellEffect();
            condition.Effect.AnnounceFade = true;
            condition.Effect.FadesAfterBattle = false;
            condition.Effect.Name = Name;
            // Uses the passed condition's BasePower, not this instance's.
            condition.Effect.Effects.Add(SpellEffects.ShapeChange, condition.BasePower);

            condition.Effect.Duration = 300;

            condition.Effect.Targets.Add((Actor)target);
            condition.Target = target;
            condition.TargetPart = TargetPart;

            // This instance and the passed condition now share the same SpellEffect.
            Effect = condition.Effect;

            return Apply(target, condition);
        }

        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            if (!G.SpellTracker.EffectActiveOnActor(SpellEffects.ShapeChange, (Actor)target) && !((Actor)target).Dead)
            {
                G.SpeakAsync(((Actor)target).Name + " has come down with a fever.");
            }

            return condition;
        }

        public override void Act()
        {
        }

        /// <summary>
        /// Turns off this instance's effect. After the three-argument Apply that is the effect
        /// shared with the passed condition.
        /// </summary>
        public override void Remove()
        {
            effect.Active = false;
        }
    }
}
