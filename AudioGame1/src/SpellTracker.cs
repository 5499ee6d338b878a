using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Speech.Synthesis;
using gw;

namespace AudioGame1
{
    /// <summary>
    /// The two tracking dictionaries are static, so every tracker instance shares them. The events
    /// and update flags belong to each instance.
    /// </summary>
    [Serializable]
    public class SpellTracker
    {
        #region fields
        /// <summary>
        /// The event is not serialized, so handlers must be attached again after deserialization.
        /// </summary>
        [field: NonSerialized]
        public event SpellTrackerEventHandler ActorDiedFromCondition;
        [field: NonSerialized]
        public event SpellTrackerEventHandler ActorTurnedFromCondition;

        private bool updating;
        private bool battleEndedDuringUpdate;
        private bool diedDuringUpdate;
        private int currentDelay = 0;
        private int lastDelay = 0;
        #endregion

        #region constructors
        public SpellTracker() {}
        #endregion

        #region events

        public delegate void SpellTrackerEventHandler(object sender, SpellTrackerEventArgs e);
        #endregion

        #region properties
        /// <summary>
        /// Keyed by the effect instance. Each effect maps to at most one mold.
        /// </summary>
        private static Dictionary<SpellEffect, MagicMold> activeSpells = new Dictionary<SpellEffect, MagicMold>();
        private static Dictionary<SpellEffect, ConditionMold> activeConditions = new Dictionary<SpellEffect, ConditionMold>();

        public bool Updating
        {
            get { return updating; }
            set { updating = value; }
        }

        public bool BattleEndedDuringUpdate
        {
            get { return battleEndedDuringUpdate; }
            set { battleEndedDuringUpdate = value; }
        }

        public bool DiedDuringUpdate
        {
            get { return diedDuringUpdate; }
            set { diedDuringUpdate = value; }
        }
        #endregion

        #region methods

        /// <summary>
        /// Effects that end on death are stripped before listeners hear of the death, so handlers
        /// see the cleaned-up state.
        /// </summary>
        public void OnActorDeathFromCondition(SpellTrackerEventArgs e)
        {
            // This also silences fade announcements for effects removed this way.
            ClearDeathConditions(e.Host);
            if (ActorDiedFromCondition != null)
                ActorDiedFromCondition(this, e);
        }

        public void OnActorTurnedFromCondition(SpellTrackerEventArgs e)
        {
            if (ActorTurnedFromCondition != null)
                ActorTurnedFromCondition(this, e);
        }

        /// <summary>
        /// Removes every mold but leaves the dictionaries filled. The entries are dropped later by
        /// an audit, once their effects are inactive or expired.
        /// </summary>
        public void Clear()
        {
            foreach (ConditionMold condition in activeConditions.Values)
                condition.Remove();

            foreach (MagicMold spell in activeSpells.Values)
                spell.Remove();


            this.currentDelay = 0;
            this.lastDelay = 0;
            this.updating = false;
            this.battleEndedDuringUpdate = false;
        }

        public void ClearEffectsOn(Actor target)
        {
            //create list of active conditions that are applied to the specified target.
            var conditions =
                    from c in activeConditions.Keys
                    where c.Targets.Contains(target)
                    select activeConditions[c];

            foreach (var cond in conditions)
            {
                cond.Remove();
            }

            var spells =
                    from s in activeSpells.Keys
                    where s.Targets.Contains(target)
                    select activeSpells[s];

            foreach (var spell in spells)
            {
                spell.Remove();
            }
        }

        /// <summary>
        /// Takes a copy of the values first, so TrackCondition runs over a stable list. Each call
        /// adds another ActorDied/ActorTurned subscription to every condition.
        /// </summary>
        public void Reinitialize()
        {
            List<ConditionMold> toReInit = new List<ConditionMold>();
            foreach (var condition in activeConditions.Values)
            {
                toReInit.Add(condition);
            }

            foreach (var condition in toReInit)
            {
                this.TrackCondition(condition);
            }
        }

        public void ClearDeathConditions(Actor a)
        {
            System.Collections.Generic.IEnumerable<SpellEffect> aliveConditions =
                                                            from e in activeConditions.Keys
                                                            where e.Targets.Contains(a)
                                                            select e;
            System.Collections.Generic.IEnumerable<SpellEffect> aliveSpells =
                                                            from s in activeSpells.Keys
                                                            where s.Targets.Contains(a)
                                                            select s;

            foreach (var item in aliveSpells)
            {
                // AnnounceFade is cleared after removal so a later FadeSpeakCheck stays silent for
                // an effect lost to death.
                if (activeSpells[item].RemovesOnDeath)
                {
                    activeSpells[item].Remove();
                    item.AnnounceFade = false;
                }
            }

            foreach (var item in aliveConditions)
            {
                if (activeConditions[item].RemovesOnDeath)
                {
                    activeConditions[item].Remove();
                    item.AnnounceFade = false;
                }
            }

        }

        public Dictionary<SpellEffect, MagicMold> ActiveSpells
        {
            get { return activeSpells; }
            set { activeSpells = value; }

        }





        public Dictionary<SpellEffect, ConditionMold> ActiveConditions
        {
            get { return activeConditions; }
            set { activeConditions = value; }
        }

        /// <summary>
        /// Stays silent while another active effect of the same kind remains on the first target.
        /// Requires at least one target. Only the first listed effect kind is checked.
        /// </summary>
        public void FadeSpeakCheck(SpellEffect spell, bool inCombat)
        {
            if (this.EffectActiveOnActor(spell.Effects.Keys.FirstOrDefault(), spell.Targets[0]))
                return;

            if (inCombat)
            {
                // In battle, either flag triggers speech. Outside battle, only AnnounceFade does.
                if(spell.AnnounceFadeOnlyInBattle || spell.AnnounceFade)
                    spell.SpeakFade();
            }
            else
            {
                if (spell.AnnounceFade)
                    spell.SpeakFade();
            }
        }

        /// <summary>
        /// Processes any spells or conditions active during battle or on the overworld.
        /// </summary>
        /// <param name="inCombat">If true process as if in combat, otherwise process as if in the overworld.</param>
        /// <param name="delay">Time delay the tracker is to simulate. If in combat this value should be 0 otherwise use GameTime values.</param>
        public void Update(bool inCombat, int delay)
        {
            this.Updating = true;

            // In combat, delay is a running total, not a step. The step is the difference from the
            // last nonzero total.
            if (inCombat)
            {
                //in combat spells and condition delay counts are processed as the Encounter purts along the turns.  Therefore we use a 0 where 
                //we would suppolsy use some kind of GameTime.  Also since we consecutively get 0 values of "delay" want to ignore these calls.
                if (delay == this.lastDelay)
                {
                    this.Updating = false;
                    return;
                }

                // Example: totals of 500 and then 900 give steps of 400 and 400. The first step is
                // 500 minus 100, which lets newly applied effects speak before they tick.
                this.currentDelay = delay - this.lastDelay;

                //inorder to have a spell or condition to 'SpeakWhenApplied' when used in combat we give it a current delay of 
                //0.1 seconds after it has accumulate delay... 
                if (this.lastDelay == 0)
                    this.currentDelay -= 100;

                // A zero total gives a zero step. lastDelay is only updated by nonzero totals.
                if (delay == 0)
                    this.currentDelay = 0;

            }
            else
            {
                this.currentDelay = delay;
            }


            #region Spells
            SpellEffect spell;
            foreach (var thing in activeSpells.Keys)
            {
                spell = thing;

                spell.Duration -= this.currentDelay;

                // Out of combat, effects that fade after battle end on any update, whatever their
                // remaining duration.
                if (spell.Duration <= 0 || (!inCombat && spell.FadesAfterBattle))
                {
                    activeSpells[spell].Remove();
                    this.FadeSpeakCheck(spell, inCombat);
                }
            }
            #endregion

            #region Conditions

            #region Processing
            foreach (var cond in activeConditions.Keys)
            {
                spell = cond;

                // JustApplied is cleared on every update, even for inactive conditions.
                activeConditions[spell].JustApplied = false;

                if (spell.Active)
                {
                    spell.Duration -= this.currentDelay;
                    activeConditions[spell].CurrentDelay += this.currentDelay;

                    // Fires only when ActiveTurns is zero. The accumulator resets to 0, so any
                    // surplus is dropped. For example, with a frequency of 1000 and 1200
                    // accumulated, 200 is lost.
                    if (activeConditions[spell].CurrentDelay >= activeConditions[spell].Frequency && activeConditions[spell].ActiveTurns == 0)
                    {
                        activeConditions[spell].CurrentDelay = 0;
                        activeConditions[spell].Act();
                    }
                }
            }
            #endregion

            #region Expired Conditions
            foreach (var thing in activeConditions.Keys)
            {
                spell = thing;

                if (!spell.Active || spell.Duration <= 0 || (!inCombat && spell.FadesAfterBattle))
                {
                    // NeverExpires conditions stay in place even when inactive or out of duration.
                    if (!activeConditions[spell].NeverExpires)
                    {
                        activeConditions[spell].Remove();
                        this.FadeSpeakCheck(spell, inCombat);
                    }
                }
            }
            #endregion
            #endregion

            if (delay != 0)
                this.lastDelay = delay;

            this.Updating = false;

            // A battle end that arrived during this update was deferred by AuditAfterBattle. It
            // runs here, after the loops have finished.
            if (this.BattleEndedDuringUpdate)
                AuditAfterBattle();
            else
                AuditExpired();

            this.BattleEndedDuringUpdate = false;
        }

        public void EncounterOnHit(object sender, EncounterEventArgs e)
        {
            Actor attacker = e.Attacker;
            Item weaponUsed = e.WeaponUsed;

            //get any PostEncounterEffects on an item and add them to the tracker when attacked by the weapon...
            var effects = from pe in weaponUsed.Parameters.Effects
                          where pe.ActivationType == ConditionActivationTypes.OnHit
                          select pe;

            foreach (var item in effects)
            {
                // ProcChance is compared against a random value from 0 to 1. A chance of 1.0 or
                // more always applies the effect.
                if (MyMath.RandomNumber(0, 1.0) <= item.ProcChance)
                {
                    // A null result means nothing was applied, so nothing is tracked.
                    ConditionMold t = item.Apply(e.Target, e.TargetPart, item);

                    if (t != null)
                    {
                        // Dictionary.Add throws if this effect is already tracked.
                        this.ActiveConditions.Add(t.Effect, t);

                        t.ActorDied += new ConditionMold.ConditionEventHandler(condition_ActorDied);
                        t.ActorTurned += new ConditionMold.ConditionEventHandler(condition_ActorTurned);
                    }
                }
            }
        }

        public void TrackCondition(ConditionMold condition)
        {
            // A condition that is already tracked is not added twice, but handlers are attached
            // again on every call.
            if (!activeConditions.Keys.Contains(condition.Effect))
                this.ActiveConditions.Add(condition.Effect, condition);

            condition.ActorDied += new ConditionMold.ConditionEventHandler(condition_ActorDied);
            condition.ActorTurned += new ConditionMold.ConditionEventHandler(condition_ActorTurned);
        }

        void condition_ActorTurned(object sender, ConditionEventArgs e)
        {
            OnActorTurnedFromCondition(
                    new SpellTrackerEventArgs()
                    {
                        Host = e.Host,
                        ActiveCondition = (ConditionMold)sender
                    });
        }

        /// <summary>
        /// Any effect with at least one target among the foes is removed and marked inactive. The
        /// next audit then drops it.
        /// </summary>
        public void EncounterPlayerDefeated(object sender, EncounterEventArgs e)
        {
            //for all active conditions remove the foes from battle and their attackers....  
            foreach (SpellEffect spellc in activeConditions.Keys)
            {
                SpellEffect spell = spellc;

                bool removeSpell = false;
                foreach (Actor targetc in spell.Targets)
                {
                    Actor target = targetc;

                    if(e.Foes.Contains(target))
                        removeSpell = true;
                }

                if (removeSpell)
                {
                    activeConditions[spell].Remove();
                    spell.Active = false;
                }
            }

            foreach (SpellEffect spellc in activeSpells.Keys)
            {
                SpellEffect spell = spellc;
                bool removeSpell = false;
                foreach (Actor targetc in spell.Targets)
                {
                    Actor target = targetc;
                    if (e.Foes.Contains(target))
                        removeSpell = true;
                }
                if (removeSpell)
                {
                    activeSpells[spell].Remove();
                    spell.Active = false;
                }
            }
        }

        void condition_ActorDied(object sender, ConditionEventArgs e)
        {
            ConditionMold mold = (ConditionMold)sender;
            e.Host.DeathDetails.FatalCondition = mold;
            e.Host.DeathDetails.DeathBy = WaysToDie.Condition;
            //we need to determine if we need to divest a condition which were responsible for the deth of said host
            //as a default it is set to true but there are rare circumstances where we don't want the condition
            //to get removed.  For example we dont want the condition that actiated the "HealTargetWhenLethallyWounded"
            //spell to be removed at the same time or else it will remove the very spell that we need to keep the host alive... (pretty cool....)
            if (mold.RemovesOnDeath)
                mold.Remove();

            OnActorDeathFromCondition(
                                new SpellTrackerEventArgs
                                {
                                    ActiveCondition = mold,
                                    Host = e.Host
                                });
        }

        #region private methods
        /// <summary>
        /// Audits the active spells and conditions, removes the ones which are no longer active or expired.
        /// </summary>
        private void AuditExpired()
        {
            // Keys are collected into a list before removal, so the dictionary is not changed
            // while the query enumerates it.
            System.Collections.Generic.IEnumerable<SpellEffect> leftovers =
                    from e in this.ActiveSpells.Keys
                    where e.Duration <= 0 || !e.Active
                    select e;

            List<SpellEffect> toRemove = new List<SpellEffect>();
            foreach (var item in leftovers)
            {
                SpellEffect e = item;
                toRemove.Add(e);
            }

            for (int i = 0; i < toRemove.Count; i++)
                activeSpells.Remove(toRemove[i]);

            // do the same for conditions...
            leftovers = from e in this.ActiveConditions.Keys
                        where (e.Duration <= 0 && activeConditions[e].NeverExpires == false) || !e.Active
                        select e;

            toRemove.Clear();
            foreach (var item in leftovers)
            {
                SpellEffect e = item;
                toRemove.Add(e);
            }
            for (int i = 0; i < toRemove.Count; i++)
                activeConditions.Remove(toRemove[i]);


        }

        public void RemoveAllEffectsOn(Actor a)
        {
            // Union removes duplicates, so an effect held as both a spell and a condition is
            // removed once. Conditions are matched by the target's ID, not by reference.
            var toRemove=
                (from e in this.ActiveSpells.Values
                                    where e.Effect.Targets.Contains(a)
                                    select e.Effect)
                .Union
                    (from e in this.ActiveConditions
                         where ((Actor)e.Value.Target).ID == a.ID
                         select e.Value.Effect);

            foreach (var effect in toRemove)
                this.RemoveEffect(effect);

        }

        public void RemoveEffect(SpellEffect spell)
        {
            var spells = from s in this.ActiveSpells.Keys
                         where s == spell
                         select s;

            foreach (var item in spells)
            {
                SpellEffect t = item;
                activeSpells[t].Remove();
                // A zero duration makes the next audit drop the entry.
                t.Duration = 0;
            }

            var conditions = from c in this.ActiveConditions.Keys
                             where c == spell
                             select c;

            foreach (var item in conditions)
            {
                SpellEffect t = item;
                activeConditions[t].Remove();
                t.Duration = 0;
            }
        }

        /// <summary>
        /// removes the effect based on its owner, the desination of specified target and spell effect.  Does not change the duration of that effect.
        /// </summary>
        /// <param name="effect">Effect to remove.</param>
        /// <param name="target">Actor that is to be targetted.</param>
        public void RemoveEffectBySpellEffect(SpellEffects effect, Actor target)
        {
            //get conditions with specified  effect on target...
            var conditions = from r in this.ActiveConditions
                             where r.Key.Effects.Keys.Contains(effect) && r.Key.Targets.Contains(target)
                             select r;

            foreach (var item in conditions)
            {
                this.RemoveEffect(item.Key);
            }

            //repeat for spells...
            var spells = from r in this.ActiveSpells
                         where r.Key.Effects.Keys.Contains(effect) && r.Key.Targets.Contains(target)
                         select r;

            foreach (var item in spells)
            {
                this.RemoveEffect(item.Key);
            }

        }

        /// <summary>
        /// This should be the last method called when the user transitions back to the overworld.  It runs a check on all
        /// the spells and conditions removing expired ones and the ones which fade when the user is on the overworld.  If you 
        /// were to try to call this method when the user is on an Encounter you would get a runtime error since we are iterating 
        /// through colleciton in a foreach loop.
        /// </summary>
        public void AuditAfterBattle()
        {
            // While Update is enumerating, the work is deferred through BattleEndedDuringUpdate.
            // Update runs it at the end of its pass.
            if (this.Updating)
            {
                BattleEndedDuringUpdate = true;
                return;
            }

            // Resetting lastDelay makes the next combat update treat its total as a fresh start,
            // including the 100 offset.
            this.lastDelay = 0;

            foreach (var item in activeSpells.Keys)
            {
                if (item.FadesAfterBattle)
                {
                    if (activeSpells[item].Effect.Active)
                        activeSpells[item].Remove();

                    item.Duration = 0;
                }
            }

            var toRem = from a in activeConditions.Keys
                        where a.FadesAfterBattle && a.Active
                        select a;

            foreach (var item in toRem)
            {
                item.Duration = 0;
                if (item.Active)
                    activeConditions[item].Remove();
            }

            this.AuditExpired();
        }
        /// <summary>
        /// Determine if an actor is under the effects of the target SpellEffects.
        /// </summary>
        /// <param name="effect"> The SpellEffect we are checking for.</param>
        /// <param name="actor">The Actor being checked.</param>
        /// <returns>True if the effect is active on the actor, false otherwise.</returns>
        public bool EffectActiveOnActor(SpellEffects effect, Actor actor)
        {
            // Only effects marked Active count, even if they are still in the dictionaries.
            int conditionCount = (from e in this.ActiveConditions.Keys
                                  where e.Effects.Keys.Contains(effect) && e.Targets.Contains(actor) && e.Active
                                  select e).Count();

            int spellCount = (from e in this.ActiveSpells.Keys
                              where e.Effects.Keys.Contains(effect) && e.Targets.Contains(actor) && e.Active
                              select e).Count();

            if (conditionCount > 0 || spellCount > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Determine if an actor is under the effects of the target SpellEffects.
        /// </summary>
        /// <param name="effect"> The SpellEffect we are checking for.</param>
        /// <param name="actor">The Actor being checked.</param>
        /// <returns>True if the effect is active on the actor, false otherwise.</returns>
        public static bool StaticEffectActiveOnActor(SpellEffects effect, Actor actor)
        {
            int conditionCount = (from e in activeConditions.Keys
                                  where e.Effects.Keys.Contains(effect) && e.Targets.Contains(actor) && e.Active
                                  select e).Count();

            int spellCount = (from e in activeSpells.Keys
                              where e.Effects.Keys.Contains(effect) && e.Targets.Contains(actor) && e.Active
                              select e).Count();

            if (conditionCount > 0 || spellCount > 0)
                return true;
            else
                return false;
        } 
        #endregion
        #endregion
    }
}
