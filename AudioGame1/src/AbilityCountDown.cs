/*
 * Technique that makes the host count down for CountDownTurns and then become Primed. Act builds a
 * Primed condition instance without tracking it, then a CountDown condition that carries that
 * instance as the condition to apply on completion. Only the countdown condition is tracked.
 * ShouldNotBeUsed blocks reuse while either effect is active, and the messages and turn count are
 * read from the properties.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    [Serializable()]
    public class AbilityCountDown : AbilityMold
    {
        public AbilityCountDown()
        {
            Name = "Count Down";
            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Buff;
            UsableIn = AbilityUsableIn.CombatOnly;
        }

        public string CountDownMessage { get;set; }
        public int CountDownTurns { get; set; }
        public string AppliedMessage { get; set; }
        public string RemovedMessage { get; set; }
        public SpellEffects Effect { get; set; }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            var enc = (Encounter)thingToAssess;
            // No standard ability-failure check is made here; the only refusal is while Primed or
            // CountDown is already active on the host.
            if (enc.SpellsTracker.EffectActiveOnActor(SpellEffects.Primed, Host) || enc.SpellsTracker.EffectActiveOnActor(SpellEffects.CountDown, Host))
                return true;

            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();

            effects.Add(SpellEffects.Primed, 0);
            SpellEffect primedEffect = new SpellEffect()
            {
                Caster = Host,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets = new List<Actor>() { Host },
                Name = "Primed"
            };

            // The primed condition has blank messages and is not tracked here; it is only handed
            // to the countdown as ConditionToApply.
            GenericCondition primedCondition = new GenericCondition()
            {
                ActiveTurns = CountDownTurns,
               
                RemovedMessage = "",
                AppliedMessage = "",
                Target = Host,
                FadesOnAction = false,
                FadesOnHit = false,
                NeverExpires = true,
                Effect = primedEffect
            };
            var primedConditionInstance = primedCondition.Apply(Host, primedCondition);

            // A fresh dictionary keeps the primed effect's map holding only Primed; adding
            // CountDown to the old one would change that effect too.
            effects = new Dictionary<SpellEffects, float>();

            effects.Add(SpellEffects.CountDown, 0);

            SpellEffect se = new SpellEffect()
            {
                Caster = Host,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets = new List<Actor>() { Host },
                Name = "CountDown"
            };

            // Unlike the primed condition, the countdown is set to miss turns with
            // CountDownMessage and carries the configured messages and the encounter.
            GenericCondition gc = new GenericCondition()
            {
                ActiveTurns = CountDownTurns,
                MissesTurn = true,
                MissedTurnMessage = CountDownMessage,
                RemovedMessage = RemovedMessage,
                AppliedMessage = AppliedMessage,
                Target = Host,
                FadesOnAction = false,
                FadesOnHit = false,
                NeverExpires = true,
                AppliesConditionOnCompletion = true,
                ConditionToApply =primedConditionInstance,
                Encounter = aa.Encounter
            };
            gc.Effect = se;
            var conditionInstance =gc.Apply(Host, gc);
            aa.Encounter.SpellsTracker.TrackCondition(conditionInstance);
        }
    }
}
