/*
 * Technique that merges the host's whole side into one combined actor and later splits it back.
 * Act sums the living allies' stats into a new actor that takes the host's ID, replaces every
 * combatant on that side with it, and attaches a never-expiring Combine condition that points back
 * to this instance. Remove relies on the Entity, Encounter, EntityMadeFrom and CombatantsRemoved
 * state that Act stores, so it can only work after Act has run. It restores the removed combatants
 * and scales the original members' HP by the fraction the combined actor kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class AbilityCombine : AbilityMold
    {
        /// <summary>
        /// Not serialized, so a deserialized instance has no encounter until Act sets it again.
        /// </summary>
        [NonSerialized()]
        Encounter enc;
        private List<Actor> entityMadeFrom = new List<Actor>();
        private List<Combatant> combatantsRemoved = new List<Combatant>();

        public AbilityCombine()
        {
            Name = "Combine";
            Disposition = Disposition.Beneficial;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Buff;
            DoesntRequireTarget = true;
            AbilityPointCost = 3;
            UseChance = 1.0f;
            AbilityID = AbilityID.Combine;
            CanLearn = true;
        }

        public string EntityName { get; set; }

        public Actor Entity { get; set; }


        public Encounter Encounter
        {
            get { return enc; }
            set { enc = value;  }
        }


        public List<Actor> EntityMadeFrom
        {
            get { return entityMadeFrom; }
            set { entityMadeFrom = value; }
        }

        public List<Combatant> CombatantsRemoved
        {
            get { return combatantsRemoved; }
            set { combatantsRemoved = value; }
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            var enc = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(enc, AbilityID, Host))
                return true;

            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            // The combined actor is built from the template for the host race's monster type and
            // takes the host's player-character flag.
            Actor combined = new Actor(MonsterTemplate.Template(Host.Race.MonsterType),Host.IsPlayerCharacter);

            base.Act(aa);

            var owningList = aa.Encounter.GetMyFriendsList(Host);


            // Size is half the living allies' total; HP, maximum HP, strength and intelligence are
            // straight sums, so allies at 30/40 and 10/20 HP give 40/60.
            combined.Size = owningList.Where(s => !s.Dead).Select(s => s.Size).Sum() / 2;

            combined.SetNewHpMaximum(owningList.Where(h=>!h.Dead).Select(h => h.MaxHP).Sum());
            combined.HP = owningList.Where(h => !h.Dead).Select(h => h.HP).Sum();
            combined.Strength =  owningList.Where(s=> !s.Dead).Select(s=> s.CurrentStrength).Sum();
            combined.Intelligence = owningList.Where(s => !s.Dead).Select(s => s.CurrentIntelligence).Sum();
            combined.AI.TargetNPC = this.Host.AI.TargetNPC;
            combined.AIOnly = !Host.IsPlayerCharacter;

            // Remove later finds the combined combatant by this shared ID.
            combined.ID = Host.ID;
            combined.Named = true;

            combined.Resistances = Host.Resistances;
            if (EntityName != null && EntityName != "")
                combined.FirstName = EntityName;
            else
                combined.FirstName = "Massive Lumbering " + Host.Race.Name + " Blob of Chaos";
            

            // Keeps the whole friends list, dead members included, so Remove rescales everyone in
            // it.
            EntityMadeFrom = owningList;

            foreach(var a in owningList.Where(p=> !p.Dead))
            {
                aa.Encounter.SpellsTracker.RemoveAllEffectsOn(a);
            }

            var owningCombatants = new List<Combatant>();
            CombatantsRemoved = new List<Combatant>();
            // The host's side is found by its ID; every combatant there is copied into
            // CombatantsRemoved item by item, giving a separate list that Remove can read after
            // the encounter's own list changes.
            if (aa.Encounter.FriendlyCombatants.Where(c =>c.Fighter.ID == Host.ID).Count() > 0)
            {
                foreach (var c in aa.Encounter.FriendlyCombatants)
                {
                    CombatantsRemoved.Add(c);
                }
                owningCombatants = aa.Encounter.FriendlyCombatants;
            }
            else
            {
                foreach (var c in aa.Encounter.EnemyCombatants)
                {
                    CombatantsRemoved.Add(c);
                }
                owningCombatants = aa.Encounter.EnemyCombatants;
            }

            // The combined combatant starts at the highest delay on that side, computed before the
            // side's list changes.
            Combatant newCombatant = new Combatant()
            {
                Fighter = combined,
                BattleName = combined.Name,
                Delay = owningCombatants.Select(d => d.Delay).Max(),

            };

            // Added before the old combatants are removed; the removal loop walks the copied list,
            // not the encounter's.
            aa.Encounter.AddCombatant(newCombatant, Host.IsPlayerCharacter, false);

            foreach (Combatant rc in CombatantsRemoved)
            {
                aa.Encounter.RemoveCombatant(rc, rc.Fighter.IsPlayerCharacter);
            }

            G.SpeakAsync(Host.Name.Trim() + "'s allies combine to form " + combined.Name + "!");

            Entity = combined;

            Encounter = aa.Encounter;

            base.Act(aa);

            Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();

            effects.Add(SpellEffects.Combine, 0);
            SpellEffect se = new SpellEffect()
            {
                Caster = Host,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets = new List<Actor>() { combined },
                Name = "Combine"
            };

            // NeverExpires and the large duration keep the merge in place; ActingAbility gives the
            // condition this instance and the state it stored.
            var gc = new ConditionCombine()
            {
                ActiveTurns = 5,
                Target = combined,
                FadesOnAction = false,
                FadesOnHit = false,
                NeverExpires = true,
                Effect = se,
                RemovesOnDeath = true,
                ActingAbility = this
                
            };
            var conditionInstance = gc.Apply(combined, gc);
            aa.Encounter.SpellsTracker.TrackCondition(conditionInstance);
        }


        public void Remove()
        {
            List<Combatant> cats = new List<Combatant>();
            // The side is chosen by whether the combined actor's ID is among the friendly
            // combatants; otherwise the enemy list is used.
            if (Encounter.FriendlyCombatants.Where(c => c.Fighter.ID == Entity.ID).Count() > 0)
            {
                cats = this.Encounter.FriendlyCombatants;
            }
            else
                cats = this.Encounter.EnemyCombatants;

            // Each restored combatant gets the side's highest delay plus up to 30% more, so a
            // maximum of 100 gives 100 to 130.
            int maxDelay = cats.Select(d => d.Delay).Max();
            foreach (Combatant com in CombatantsRemoved)
            {
                com.Delay = maxDelay + (int)(maxDelay*MyMath.RandomNumber(0,.3));
                this.Encounter.AddCombatant(com, com.Fighter.IsPlayerCharacter, false);
            }

            Combatant entity = cats.Where(c => c.Fighter.ID == Entity.ID).FirstOrDefault();

            Encounter.RemoveCombatant(entity, entity.Fighter.IsPlayerCharacter);
            G.SpeakAsync(Entity.Name + " begins breaking apart!");

            // The combined actor's remaining HP fraction is applied to every member and to each of
            // its body parts, so 30 of 60 left sets each to half its own maximum.
            float hpPercentageRemaining = Entity.HP / Entity.MaxHP;
            foreach (var e in EntityMadeFrom)
            {
                foreach(var p in e.Body)
                {
                    p.HP = p.MaxHP * hpPercentageRemaining;
                }
                e.HP = e.MaxHP * hpPercentageRemaining;
            }
        }
    }
}
