/*
 * Paladin technique that places a lasting Protect condition on one ally, first removing any
 * Protect this host already maintains. protectPriority and AlterHealthRatio weight allies by job
 * when ShouldNotBeUsed picks PreferredTarget. Act builds a SpellEffect, wraps it in a
 * GenericCondition, applies it to the target and hands it to the encounter's SpellsTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilityProtect : AbilityMold
    {
        private float damageMultiplier = 1.5f;
        /// <summary>
        /// These values are subtracted from an ally's health ratio when ranking targets, so a lower
        /// value keeps an ally higher in the ranking. Healers, at 0, are favoured most.
        /// </summary>
        private Dictionary<Jobs, float> protectPriority = new Dictionary<Jobs, float>();

        public AbilityProtect()
            : base()
        {
            this.Name = "Protect";
            this.UsedBy.Add(Jobs.Paladin, 1);
            this.Disposition = Disposition.Beneficial;

            this.Type = AbilityTypes.Active;
            this.Class = AbilityClass.Technique;
            this.Family = AbilityFamily.Buff;

            this.RelatedSkills.Add(SkillTypes.Protect);

            this.protectPriority.Add(Jobs.Healer, 0);
            this.protectPriority.Add(Jobs.Necromancer, .1f);
            this.protectPriority.Add(Jobs.Shaman, .2f);
            this.protectPriority.Add(Jobs.Trickster, .3f);
        }

        public float DamageMultiplier
        {
            get
            {
                return this.damageMultiplier;
            }
            set
            {
                this.damageMultiplier = value;
            }
        }

        private float AlterHealthRatio(Jobs job)
        {
            try
            {
                // The dictionary indexer throws for a job with no entry, and the catch below turns
                // that into the default.
                return this.protectPriority[job];
            }
            catch
            {
                return .5f; // return .5f for jobs that aren't listed (default behavior).
            }
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter en = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(en, this.AbilityID, this.Host)) return true;

            var activeProtects = en.SpellsTracker.ActiveConditions.Where(g =>
                            g.Value.Instigator != null &&
                            g.Value.Instigator.ID == this.Host.ID &&
                            g.Value.Effect.Effects.Keys.Contains(SpellEffects.Protect));

            // A host keeps at most one Protect at a time, found in SpellsTracker by instigator ID
            // and effect key.
            if (activeProtects.Count() > 0) return true;

            var validTargets = en.GetMyEnemyList(this.Host).Where(p => p.ID != this.Host.ID && !p.Dead && p.HealthRatio >= .3f);
            if (validTargets.Count() == 0) return true;
            // Living allies other than the host are ranked by health ratio minus job weight,
            // highest first. A Healer at 0.6 scores 0.6, while an unlisted job at 0.8 scores 0.3,
            // so the Healer is chosen. Only each ally's first job is weighed.
            PreferredTarget = en.GetMyFriendsList(this.Host).Where(p => !p.Dead && p.ID != this.Host.ID).OrderByDescending(p => p.HealthRatio - AlterHealthRatio(p.Job[0].Type)).FirstOrDefault();

            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            var activeProtects = aa.Encounter.SpellsTracker.ActiveConditions.Where(g =>
                            g.Value.Instigator != null &&
                            g.Value.Instigator.ID == this.Host.ID &&
                            g.Value.Effect.Effects.Keys.Contains(SpellEffects.Protect));

            // Cancels this host's earlier Protect before applying the new one, announcing each
            // target it releases.
            foreach (var prot in activeProtects)
            {
                G.SpeakAsync(this.Host.Name + " stops protecting " + ((Actor)prot.Value.Target).Name + ".");
                prot.Value.Remove();
            }

            base.Act(aa);
            Encounter en = aa.Encounter;
            Actor target = aa.Target;

            Dictionary<SpellEffects, float> effs = new Dictionary<SpellEffects, float>();
            effs.Add(SpellEffects.Protect, 0);
            SpellEffect spell = new SpellEffect()
            {
                Caster = this.Host,
                Effects = effs,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000, // will be cancelled by instigator
                Targets = new List<Actor>() { target },
                Name = "Protect"
            };

            // The condition is set never to expire, so it ends only when a later use of this
            // ability removes it or when its death-related flags take effect.
            GenericCondition co = new GenericCondition()
            {
                ActiveTurns = 2,
                RemovedMessage = target.Name + " is no longer protected by " + this.Host.Name.Trim() + ".",
                AppliedMessage = target.Name + " is being protected by " + this.Host.Name.Trim() + "!",
                Target = target,
                Instigator = this.Host,
                ActingAbility = this,
                FadesOnAction = false,
                FadesOnHit = false,
                NeverExpires = true,
                FadesWhenInstigatorDies = true,
                RemovesOnDeath = true,
                Effect = spell
            };

            ConditionMold condition = co.Apply(target, co);
            en.SpellsTracker.TrackCondition(condition);

            en.CurrentCombatant.Delay += en.ComputeDelay(en.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }
    }
}
