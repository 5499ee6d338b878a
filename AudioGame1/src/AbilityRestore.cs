using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    /// <summary>
    /// Support technique (the Blue Crystal's): frees one ally, or the host itself, from every
    /// hindering spell and condition on it (webs, paralysis, poison, curses and the like) and
    /// mends part of its wounds. The AI only uses it when some ally is afflicted or badly hurt.
    /// </summary>
    [Serializable]
    public class AbilityRestore : AbilityMold
    {
        /// <summary>
        /// The effects that Restore lifts.
        /// </summary>
        private static readonly SpellEffects[] afflictions = new SpellEffects[]
        {
            SpellEffects.Poison, SpellEffects.Confusion, SpellEffects.Disease, SpellEffects.Sleep,
            SpellEffects.Paralyze, SpellEffects.ZombieRot, SpellEffects.Petrify, SpellEffects.Silence,
            SpellEffects.Curse, SpellEffects.Berzerk, SpellEffects.Slow, SpellEffects.Web,
            SpellEffects.Enfeeble, SpellEffects.Mystify, SpellEffects.Distract, SpellEffects.Charmed,
            SpellEffects.Polymorphed, SpellEffects.Grapple
        };

        /// <summary>
        /// Share of each part's maximum HP given back.
        /// </summary>
        private float restorePercentage = .25f;

        public AbilityRestore()
        {
            Name = "Restore";
            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Healing;
            UsableIn = AbilityUsableIn.CombatOnly;
            AbilitySound = new EventSound("MagicHeal", 300);
        }

        /// <summary>
        /// Afflictions from the list above that are active on the actor.
        /// </summary>
        private List<SpellEffects> AfflictionsOn(SpellTracker tracker, Actor a)
        {
            return afflictions.Where(s => tracker.EffectActiveOnActor(s, a)).ToList();
        }

        /// <summary>
        /// Picks the living ally with the most afflictions, or failing that the one below half
        /// health with the lowest health, as PreferredTarget.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter encounter = (Encounter)thingToAssess;

            if (CheckStandardAbilityFailures(encounter, AbilityID, Host))
                return true;

            List<Actor> friends = encounter.GetMyFriendsList(Host).Where(f => !f.Dead).ToList();
            Actor afflicted = friends.OrderByDescending(f => AfflictionsOn(encounter.SpellsTracker, f).Count)
                .FirstOrDefault(f => AfflictionsOn(encounter.SpellsTracker, f).Count > 0);
            if (afflicted != null)
            {
                PreferredTarget = afflicted;
                return false;
            }

            Actor hurt = friends.Where(f => f.HealthRatio < .5f).OrderBy(f => f.HealthRatio).FirstOrDefault();
            if (hurt != null)
            {
                PreferredTarget = hurt;
                return false;
            }

            return true;
        }

        public override void Act(AbilityAttributes aa)
        {
            if (aa.ActingActor != null)
                Host = aa.ActingActor;

            Encounter encounter = aa.Encounter;

            // The target must be on the host's side; an enemy handed in by the AI's default
            // targeting falls back to the chosen ally, then to the host.
            Actor target = aa.Target;
            if (target == null || target.Dead || !encounter.GetMyFriendsList(Host).Contains(target))
            {
                target = PreferredTarget as Actor;
                if (target == null || target.Dead)
                    target = Host;
            }

            base.Act(aa);

            G.soundBank.PlayCue(AbilitySound.Cue);
            Thread.Sleep(AbilitySound.Delay);

            G.SpeakAsync(Host.Name + " bathes " + (target == Host ? "itself" : target.Name) + " in a soothing glow.");

            // Each removal runs the effect's own Remove, so charm, confusion and polymorph hand
            // back what they took.
            foreach (SpellEffects s in AfflictionsOn(encounter.SpellsTracker, target))
            {
                encounter.SpellsTracker.RemoveEffectBySpellEffect(s, target);
            }

            // Mend the wounds of every part that is still there.
            foreach (Part part in target.Body.Where(p => !p.Severed && !p.Broken))
            {
                float newHealth = part.HP + part.MaxHP * restorePercentage;
                if (newHealth > part.MaxHP) newHealth = part.MaxHP;
                part.HP = newHealth;

                if (part.Useless && part.HP > 0 && (part.Parent == null || !part.Parent.Useless))
                {
                    part.Useless = false;
                    G.SpeakAsync(target.Name.Trim() + "'s " + part.Name + " has mended.");
                }
            }
            target.HP = target.Body.Select(h => h.HP).Sum();

            G.SpeakAsync(target.Name + " is restored.");

            encounter.CurrentCombatant.Delay += encounter.ComputeDelay(encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }
    }
}
