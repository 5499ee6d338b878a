/*
 * Runs one battle between the party and a set of foes. Every combatant sits in a turn queue with a
 * delay value. In turn-based mode each Update takes the next combatant, applies the conditions
 * that act per turn, then either opens the battle menu for a human-controlled hero or lets
 * BattleAI choose an action. Weapon attacks go from Fight to DoAttack (weapon and ammo, sounds,
 * damage to the part and to total HP) and then to FinishAttack; MagicAttack and Throw are the
 * spell and thrown-item versions. The shared damageMultiplier and criticalHit are raised for one
 * attack and then reset to the attacker's side default. CheckBattleCompletion either pays out
 * rewards and closes the battle or raises PlayerDefeated, and Initialize must run after Heroes and
 * Foes are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
namespace AudioGame1
{
    public class Encounter
    {
        //fields
        bool ready = false;
        /// <summary>
        /// Update only deactivates a battle-type menu and returns while this is false. Winning, a
        /// successful Flee and the defeat cleanup all clear it, and CheckBattleCompletion acts only
        /// while it is still true.
        /// </summary>
        bool active = false;
        List<Actor> foes = new List<Actor>();
        /// <summary>
        /// Holds every combatant, friendly and enemy, with its accumulated Delay. Initialize and
        /// AddCombatant add to it. Turn-based Update reads CurrentCombatant and calls GetNext on it
        /// to pick who acts.
        /// </summary>
        CombatQueue turnBasedQueue = new CombatQueue();
        List<Actor> heroes = new List<Actor>();
        /// <summary>
        /// The hero currently acting or choosing an action. Throw reads the thrown item from this
        /// actor, and Flee announces this actor's name.
        /// </summary>
        Actor heroInAction;
        /// <summary>
        /// Used only in real-time mode: heroes whose turn counter has filled wait here in the order
        /// they became ready.
        /// </summary>
        Queue<Actor> battleQueue = new Queue<Actor>();
        CombatEngine combatEngine = new CombatEngine();
        /// <summary>
        /// Filled by NameCombatants and AddCombatant for the enemy side. GetBattleName and
        /// EnemyMenu read numbered battle names from it.
        /// </summary>
        List<Combatant> enemyCombatants = new List<Combatant>();
        /// <summary>
        /// Highest Speed among combatants. ComputeDelay multiplies by bestSpeed / speed, so the
        /// fastest fighter gets the base delay and slower ones get proportionally more.
        /// </summary>
        float bestSpeed;
        /// <summary>
        /// Sum of ActionSpeedChange over the ready combatant's speed-affecting conditions. It is
        /// rebuilt each turn-based turn before the actor acts, and it stretches or shrinks every
        /// delay that ComputeDelay produces during that turn.
        /// </summary>
        float actionSpeedModifier = 0;
        List<Actor> allFighters = new List<Actor>();
        SpellTracker spellTracker;
        EncounterTypes type;
        object typeObject;
        /// <summary>
        /// When a before-attack handler sets this through ActionTaken, Fight skips DoAttack for
        /// that part, clears the flag and still raises AfterAttack, so the handler's own action
        /// replaces the normal swing.
        /// </summary>
        bool takenAction = false;
        /// <summary>
        /// Per-attack state. DoCriticalAttack raises both values, and Fight, DoAttack and
        /// MagicAttack put them back to the side default and false after each attack.
        /// </summary>
        bool criticalHit = false;
        float damageMultiplier = 1.0f;
        Dungeon dungeon;
        Player player;
        /// <summary>
        /// Text added to the player's Exploits when this battle is won; it is skipped when null or
        /// empty.
        /// </summary>
        string encounterExploit;
        /// <summary>
        /// When Fight is given an AttackingPart, only that part attacks and the automatic attack
        /// pool is not built. Fight clears it again before returning.
        /// </summary>
        Part selectedAttackPart;
        /// <summary>
        /// Replaced with a fresh instance by GetNextCombatant. AddWeaponSpeedPenalty folds weapon
        /// speed penalties into its TotalDelay, which BattleAI adds to the base attack delay.
        /// </summary>
        TurnAttributes turnAttributes;
        /// <summary>
        /// These handler fields are kept out of serialization. The constructor, Initialize and
        /// SetPassiveAbilityEvents attach their subscribers.
        /// </summary>
        [NonSerialized]
        EncounterEventHandler takenActionEvent;
        [NonSerialized]
        EncounterEventHandler beforeAttackEvent;
        [NonSerialized]
        EncounterEventHandler hitEvent;
        [NonSerialized]
        EncounterEventHandler afterAttackEvent;
        [NonSerialized]
        EncounterEventHandler playerDefeatedEvent;
        [NonSerialized]
        EncounterEventHandler encounterCompletedEvent;
        [NonSerialized]
        EncounterEventHandler actorUsedAbilityEvent;
        UnlockedList unlockedList;
        bool wonGame;
        Menu battleMenu;
        /// <summary>
        /// When set, DoAttack fires this item instead of the attacker's ChosenAmmo, provided
        /// ChosenAmmo still has stock. Fight clears it after its attack loop.
        /// </summary>
        Item oneShotAmmo;
        bool escapable;
        bool multipliersChanged;
        /// <summary>
        /// The values damageMultiplier returns to after every attack, chosen by whether the
        /// attacker is in heroes (hero default) or not (foe default).
        /// </summary>
        float heroDefaultDamageMultiplier;
        float foeDefaultDamageMultiplier;
        GameMedia media;
        /// <summary>
        /// A condition queued during a turn. Update starts tracking it only after the tracker has
        /// been updated with the turn's delay, so its turn count begins with the following turn.
        /// </summary>
        ConditionMold delayedCondition;
        /// <summary>
        /// Counts how many unnamed foes of each race have been numbered so far. The key is the race
        /// name alone, even when the label compared by MoreThanOne also includes the job.
        /// </summary>
        Dictionary<string, int> raceNumbers = new Dictionary<string, int>();
        List<Combatant> friendlyCombatants = new List<Combatant>();

        //ctor
        public Encounter()
        {
            // Both side defaults start at 1.0, so resetting after an attack leaves damage unscaled
            // unless a caller changes them.
            this.HeroDefaultDamageMultiplier = 1.0f;
            this.FoeDefaultDamageMultiplier = 1.0f;
        }

        /// <summary>
        /// The tracker and the media parameter are used straight away, so both must be non-null.
        /// The constructor wires the hit and defeat handlers, switches the music to the battle
        /// track and ends any spells or conditions that are marked to fade after battle.
        /// </summary>
        public Encounter(EncounterTypes _type, object relatedType, Dungeon dun, Player play, SpellTracker tracker, UnlockedList list, GameMedia media)
            : this()
        {
            type = _type;
            typeObject = relatedType;
            dungeon = dun;
            player = play;
            spellTracker = tracker;
            unlockedList = list;
            this.damageMultiplier = 1.0f;
            this.criticalHit = false;
            // Handlers run in subscription order, so on every OnHit the tracker's EncounterOnHit
            // runs before Encounter_Hit removes fades-on-hit conditions.
            this.hitEvent += new EncounterEventHandler(spellTracker.EncounterOnHit);
            this.hitEvent += new EncounterEventHandler(Encounter_Hit);
            this.playerDefeatedEvent += new EncounterEventHandler(spellTracker.EncounterPlayerDefeated);
            // Deaths and side changes caused by conditions are reported back from the tracker, so
            // they go through the same death and targeting logic as attacks do.
            spellTracker.ActorDiedFromCondition+= new SpellTracker.SpellTrackerEventHandler(spellTracker_ActorDiedFromCondition);
            spellTracker.ActorTurnedFromCondition += new SpellTracker.SpellTrackerEventHandler(spellTracker_ActorTurnedFromCondition);
            // The media parameter is used here before the Media property is assigned on the next
            // line.
            media.FadeOutAndGoto(media.CurrentBattleMusic, G.Fade_Quick);
            this.Media = media;

            //this next bit fades out spells that waste on after battle.
            List<SpellEffect> fade = spellTracker.ActiveSpells.Keys.Where(s => s.FadesAfterBattle && s.Active).ToList();
            for (int i = 0; i < fade.Count; i++)
            {
                fade[i].Duration = 0f;
                spellTracker.ActiveSpells.Remove(fade[i]);
            }
            // Conditions are ended through the mold's own Remove rather than by deleting the
            // dictionary key, after setting their Duration to zero.
            List<SpellEffect> fadeConditions = spellTracker.ActiveConditions.Keys.Where(c => c.FadesAfterBattle && c.Active).ToList();
            for (int i = 0; i < fadeConditions.Count; i++)
            {
                fadeConditions[i].Duration = 0f;
                spellTracker.ActiveConditions[fadeConditions[i]].Remove();
            }
        }

        public string EncounterExploit
        {
            get { return encounterExploit; }
            set { encounterExploit = value; }
        }

        public TurnAttributes TurnAttributes
        {
            get { return turnAttributes; }
            set { turnAttributes = value; }
        }

        public List<Actor> AllFighters
        {
            get { return allFighters; }
            set { allFighters = value; }
        }

        public bool WonGame
        {
            get { return wonGame; }
            set { wonGame = value; }
        }

        /// <summary>
        /// These four events are private, and code inside the class raises and adds to the backing
        /// fields directly.
        /// </summary>
        private event EncounterEventHandler TakenAction
        {
            add { takenActionEvent += value; }
            remove { takenActionEvent -= value; }
        }
        private event EncounterEventHandler BeforeAttack
        {
            add { beforeAttackEvent += value; }
            remove { beforeAttackEvent -= value; }
        }
        private event EncounterEventHandler Hit
        {
            add { hitEvent += value; }
            remove { hitEvent -= value; }
        }
        private event EncounterEventHandler AfterAttack
        {
            add { afterAttackEvent += value; }
            remove { afterAttackEvent -= value; }
        }

        public event EncounterEventHandler PlayerDefeated
        {
            add { playerDefeatedEvent += value; }
            remove { playerDefeatedEvent -= value; }
        }

        public event EncounterEventHandler EncounterCompleted
        {
            add { encounterCompletedEvent += value; }
            remove { encounterCompletedEvent -= value; }
        }

        public event EncounterEventHandler ActorUsedAbility
        {
            add { actorUsedAbilityEvent += value; }
            remove { actorUsedAbilityEvent -= value; }
        }

        /// <summary>
        /// Copies the delegate to a local first so the null check and the call use the same
        /// invocation list even if a handler unsubscribes in between. The other On methods below
        /// follow the same pattern.
        /// </summary>
        public void OnActorUsedAbility(EncounterEventArgs e)
        {
            EncounterEventHandler handler = actorUsedAbilityEvent;
            if (handler != null)
                handler(this, e);
        }

        public Menu BattleMenu
        {
            get { return battleMenu; }
            set { battleMenu = value; }
        }

        /// <summary>
        /// The condition's effect is removed first and the host is then marked Turned. A turned
        /// hero gets TargetNPC false and any other actor gets true, which makes GetMyEnemyList
        /// return that actor's own former side.
        /// </summary>
        void spellTracker_ActorTurnedFromCondition(object sender, SpellTrackerEventArgs e)
        {
            spellTracker.RemoveEffect(e.ActiveCondition.Effect);
            if (heroes.Contains(e.Host))
            {
                e.Host.Turned = true;
                e.Host.AI.TargetNPC = false;
            }
            else
            {
                e.Host.Turned = true;
                e.Host.AI.TargetNPC = true;
            }
        }

        public Item OneShotAmmo
        {
            get { return oneShotAmmo; }
            set { oneShotAmmo = value; }
        }

        public bool MultipliersChanged
        {
            get { return multipliersChanged; }
            set { multipliersChanged = value; }
        }

        public float HeroDefaultDamageMultiplier
        {
            get { return heroDefaultDamageMultiplier; }
            set { heroDefaultDamageMultiplier = value; }
        }

        public float FoeDefaultDamageMultiplier
        {
            get { return foeDefaultDamageMultiplier; }
            set { foeDefaultDamageMultiplier = value; }
        }
        public bool CriticalHit
        {
            get
            {
                return criticalHit;
            }
            set
            {
                criticalHit = value;
            }
        }
        public float DamageMultiplier
        {
            get
            {
                return damageMultiplier;
            }
            set
            {
                damageMultiplier = value;
            }
        }
        public bool ActionTaken
        {
            get
            {
                return takenAction;
            }
            set
            {
                takenAction = value;
            }
        }
        public bool Escapable
        {
            get { return escapable; }
            set { escapable = value; }
        }

        /// <summary>
        /// Undoes a turn by flipping TargetNPC back and clearing Turned. Actors that are not turned
        /// are left untouched.
        /// </summary>
        void ReverseTurned(Actor a)
        {
            if (a.Turned)
            {
                a.Turned = false;
                a.AI.TargetNPC = !a.AI.TargetNPC;
            }
        }
        /// <summary>
        /// Passes isAudit true, so the defeat speech is skipped and CheckLifeSigns also runs
        /// CheckBattleCompletion, letting a condition kill end the battle.
        /// </summary>
        void spellTracker_ActorDiedFromCondition(object sender, SpellTrackerEventArgs e)
        {
            CheckLifeSigns(e.Host, true);
        }
        public EncounterTypes Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        public GameMedia Media
        {
            get { return media; }
            set { media = value; }
        }
        /// <summary>
        /// Removes every active condition that fades on hit and lists the struck actor among its
        /// targets.
        /// </summary>
        void Encounter_Hit(object sender, EncounterEventArgs e)
        {
            IEnumerable<SpellEffect> cons = spellTracker.ActiveConditions.Keys.Where(f => spellTracker.ActiveConditions[f].FadesOnHit && f.Targets.Contains(e.Target));
            foreach (SpellEffect con in cons)
            {
                spellTracker.RemoveEffect(con);
            }
        }
        public CombatQueue TurnBasedQueue
        {
            get
            {
                return turnBasedQueue;
            }
            set
            {
                turnBasedQueue = value;
            }
        }
        public Dungeon _Dungeon
        {
            get
            {
                return dungeon;
            }
            set
            {
                dungeon = value;
            }
        }
        public Player _Player
        {
            get
            {
                return player;
            }
            set
            {
                player = value;
            }
        }

        public List<Combatant> EnemyCombatants
        {
            get
            {
                return enemyCombatants;
            }
        }
        public SpellTracker SpellsTracker
        {
            get
            {
                return spellTracker;
            }
            set
            {
                spellTracker = value;
            }
        }
        public bool Ready
        {
            get
            {
                return ready;
            }
            set
            {
                ready = value;
            }
        }
        public List<Actor> Heroes
        {
            get
            {
                return heroes;
            }
            set
            {
                heroes = value;
            }
        }
        public Actor HeroInAction
        {
            get
            {
                return heroInAction;
            }
            set
            {
                heroInAction = value;
            }
        }
        public Queue<Actor> BattleQueue
        {
            get
            {
                return battleQueue;
            }
            set
            {
                battleQueue = value;
            }
        }
        public List<Actor> Foes
        {
            get
            {
                return foes;
            }
            set
            {
                foes = value;
            }
        }
        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
            }
        }
        /// <summary>
        /// Passes through the queue's current combatant, which is null before the first turn-based
        /// pick.
        /// </summary>
        public Combatant CurrentCombatant
        {
            get
            {
                return turnBasedQueue.CurrentCombatant;
            }
        }
        /// <summary>
        /// Confusion picks a side at random on every call, so two calls in the same turn can return
        /// different lists. TargetNPC or being a player character that is not turned sides the
        /// actor with the heroes. Charm flips the side based on which list the actor is in.
        /// </summary>
        public List<Actor> GetMyFriendsList(Actor me)
        {
            if (spellTracker.EffectActiveOnActor(SpellEffects.Confusion, me))
            {
                if (MyMath.RandomNumber(0d, 1d) > 0.5)
                    return Foes;
                else
                    return Heroes;
            }
            else if (me.AI.TargetNPC || (me.IsPlayerCharacter && !me.Turned))
            {
                if (spellTracker.EffectActiveOnActor(SpellEffects.Charmed, me))
                {
                    if (Foes.Contains(me))
                    {
                        return Heroes;
                    }
                    else
                        return Foes;
                }
                else
                    return Heroes;
            }
            else
                return Foes;
        }
        /// <summary>
        /// Mirror of GetMyFriendsList. For example, a charmed hero that is a player character and
        /// not turned is not in Foes, so this returns Heroes and it attacks its own party. Under
        /// Confusion the side is re-rolled on every call, independently of any earlier
        /// GetMyFriendsList call.
        /// </summary>
        public List<Actor> GetMyEnemyList(Actor me)
        {
            if (spellTracker.EffectActiveOnActor(SpellEffects.Confusion, me))
            {
                if (MyMath.RandomNumber(0d, 1d) > 0.5)
                    return Foes;
                else
                    return Heroes;
            }
            else if (me.AI.TargetNPC || (me.IsPlayerCharacter && !me.Turned))
            {
                if (spellTracker.EffectActiveOnActor(SpellEffects.Charmed, me))
                {
                    if (Foes.Contains(me))
                    {
                        return Foes;
                    }
                    else
                        return Heroes;
                }
                else
                    return Foes;
            }
            else
                return Heroes;
        }

        public void OnTakenAction(EncounterEventArgs e)
        {
            EncounterEventHandler handler = takenActionEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void OnBeforeAttack(EncounterEventArgs e)
        {
            EncounterEventHandler handler = beforeAttackEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raised from SurveyDamage after each damaging hit. Subscribers run in the order set in
        /// the constructor.
        /// </summary>
        public void OnHit(EncounterEventArgs e)
        {
            EncounterEventHandler handler = hitEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void OnAfterAttack(EncounterEventArgs e)
        {
            EncounterEventHandler handler = afterAttackEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void OnPlayerDefeated(EncounterEventArgs e)
        {
            EncounterEventHandler handler = playerDefeatedEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void OnEncounterCompleted(EncounterEventArgs e)
        {
            EncounterEventHandler handler = encounterCompletedEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// BattleAI calls this at the end of every AI turn. The Encounter_TakenAction subscriber is
        /// attached only in Initialize, so until then this only reaches outside subscribers.
        /// </summary>
        public void FireOnTakenAction(Actor actor)
        {
            OnTakenAction(new EncounterEventArgs { Attacker = actor });
        }

        /// <summary>
        /// Heroes and Foes must already be filled, and the method should run once, since each call
        /// adds the combatants and handlers again. Heroes get combatants with delay 0 under their
        /// own name, and foes get numbered combatants from NameCombatants. Every combatant then
        /// receives a starting delay scaled by speed.
        /// </summary>
        public void Initialize()
        {
            foreach (Actor a in heroes)
            {
                a.FinalizeAbilities();
                Combatant c = new Combatant(a, 0, a.Name);
                turnBasedQueue.Combatants.Add(c);
                friendlyCombatants.Add(c);
                SetPassiveAbilityEvents(a);
            }
            NameCombatants();
            turnBasedQueue.Combatants.AddRange(enemyCombatants);

            //find the fastest combatant(s)
            bestSpeed = 0F;
            foreach (Combatant c in turnBasedQueue.Combatants)
            {
                if (c.Fighter.Speed > bestSpeed)
                    bestSpeed = c.Fighter.Speed;
            }
            //add crappy delay
            foreach (Combatant c in turnBasedQueue.Combatants)
            {
                // Example: bestSpeed 10, a fighter with speed 5, modifier 0 and a random factor of
                // 1.0 gives (10/5)*100 = 200 added to its delay.
                c.Delay += ComputeDelay(c.Fighter.Speed, 100);
            }
            allFighters.AddRange(heroes);
            allFighters.AddRange(foes);
            foreach (Actor f in foes)
            {
                SetPassiveAbilityEvents(f);
                // Each foe's Encountered cue, when it has one, plays as the battle opens.
                if (f.Sounds.Encountered.Cue != null)
                {
                    G.soundBank.PlayCue(f.Sounds.Encountered.Cue);
                }
            }
            // Attached only after setup, so conditions that fade on action begin to expire from
            // the first action onward.
            takenActionEvent += new EncounterEventHandler(Encounter_TakenAction);
        }

        /// <summary>
        /// Removes the combatant from the queue, from its side's combatant and actor lists, and
        /// from allFighters. The friendly flag decides which side's lists are touched.
        /// </summary>
        public void RemoveCombatant(Combatant c, bool friendly)
        {
            turnBasedQueue.Combatants.Remove(c);
            if (!friendly)
            {
                EnemyCombatants.Remove(c);
                foes.Remove(c.Fighter);
            }
            else
            {
                FriendlyCombatants.Remove(c);
                heroes.Remove(c.Fighter);
            }
            allFighters.Remove(c.Fighter);
        }
        
        /// <summary>
        /// Used for combatants that join mid-battle. The newcomer is added to the queue first, so
        /// the Max below also counts its own current delay. Its delay becomes the highest delay in
        /// the queue plus one, which puts it behind everyone currently waiting. For example, delays
        /// 40 and 75 with the newcomer at 0 give it 76.
        /// </summary>
        public void AddCombatant(Combatant c, bool friendly, bool newName)
        {
            turnBasedQueue.Combatants.Add(c);
            if (!friendly)
            {
                EnemyCombatants.Add(c);
                foes.Add(c.Fighter);
            }
            else
            {
                FriendlyCombatants.Add(c);
                heroes.Add(c.Fighter);
            }
            if (newName)
            {
                string battleName = c.Fighter.Name;
                if (!c.Fighter.Named)
                {
                    // The label is the race name, or the race plus job name when the first job is
                    // not Jobs.None. MoreThanOne looks for duplicates of this label only among
                    // foes.
                    string race = c.Fighter.Job[0].Type != Jobs.None ? c.Fighter.Race.Name + " " + c.Fighter.Job.Name() : c.Fighter.Race.Name;
                    if (MoreThanOne(race))
                    {
                        if (raceNumbers.ContainsKey(c.Fighter.Race.Name))
                        {
                            // Example: with raceNumbers empty, two unnamed foes named "Goblin"
                            // become "Goblin 1" and then "Goblin 2". Named fighters keep their
                            // plain Name.
                            raceNumbers[c.Fighter.Race.Name] = raceNumbers[c.Fighter.Race.Name] + 1;
                            battleName += " " + raceNumbers[c.Fighter.Race.Name];
                        }
                        else
                        {
                            raceNumbers.Add(c.Fighter.Race.Name, 1);
                            battleName += " 1";
                        }
                    }
                    c.BattleName = battleName;
                }
            }
            c.Delay = turnBasedQueue.Combatants.Max(d => d.Delay);
            c.Delay += 1;
            c.Fighter.FinalizeAbilities();
            SetPassiveAbilityEvents(c.Fighter);
            //update the best speed
            bestSpeed = turnBasedQueue.Combatants.Max(s => s.Fighter.Speed);
            if (c.Fighter.Sounds.Encountered.Cue != null)
            {
                G.soundBank.PlayCue(c.Fighter.Sounds.Encountered.Cue);
            }
            allFighters.Add(c.Fighter);
        }

        /// <summary>
        /// Lists living combatants in ascending delay, each followed by ", ", so the result ends
        /// with a trailing separator, for example "Goblin 1, Hero, ". With no living combatants it
        /// returns an empty string.
        /// </summary>
        public string GetTimeLine()
        {
            IOrderedEnumerable<Combatant> op = turnBasedQueue.Combatants.Where(o=>!o.Fighter.Dead).OrderBy(o => o.Delay);
            string output = "";
            foreach (Combatant c in op)
            {
                output += c.BattleName + ", ";
            }
            return output;
        }
        /// <summary>
        /// JustApplied keeps a condition alive through the action that applied it, so it is removed
        /// only on the target's following action.
        /// </summary>
        void Encounter_TakenAction(object sender, EncounterEventArgs e)
        {
            //find all conditions that expire on action.
            IEnumerable<KeyValuePair<SpellEffect, ConditionMold>> cons = spellTracker.ActiveConditions.Where(s => s.Value.FadesOnAction && !s.Value.JustApplied && s.Key.Targets.Contains(e.Attacker));
            foreach (KeyValuePair<SpellEffect,ConditionMold> cond in cons)
            {
                spellTracker.RemoveEffect(cond.Key);
            }
        }
        /// <summary>
        /// Flattens the abilities of all the actor's jobs, keeps the passives, and subscribes each
        /// passive's OnEncounterEvent to the before- or after-attack event according to its
        /// Activation. Each call adds another subscription for the same actor.
        /// </summary>
        void SetPassiveAbilityEvents(Actor a)
        {
            if (a.Job != null)
            {
                IEnumerable<AbilityMold> passives = a.Job.SelectMany(j => j.Abilities, (j, pa) => new { j, pa }).Where(d => d.pa.Type == AbilityTypes.Passive).Select(f=>f.pa);
                foreach (AbilityMold am in passives)
                {
                    if (am.Activation == AbilityPassiveActivation.AfterAttack)
                        afterAttackEvent += new EncounterEventHandler(am.OnEncounterEvent);
                    if (am.Activation == AbilityPassiveActivation.BeforeAttack)
                        beforeAttackEvent += new EncounterEventHandler(am.OnEncounterEvent);
                }   
            }
        }

        /// <summary>
        /// Expects a positive speed. Worked example: delay 100 with actionSpeedModifier 0.2 becomes
        /// 120; a random factor of 1.1 makes it 132; with bestSpeed 12 and speed 8 the result is
        /// 1.5*132 = 198. Each step truncates to int.
        /// </summary>
        public int ComputeDelay(float speed, int delay)
        {
            //Slow => Fast = more delay => less
            delay += (int)(delay * actionSpeedModifier);
            delay = (int)(delay * MyMath.RandomNumber(1d, 1.3));
            return (int)((bestSpeed / speed) * delay);
        }

        /// <summary>
        /// Builds the enemy combatants with delay 0 and copies each battle name to the foe's
        /// CombatName. Calling it again would number the same races further and add duplicate
        /// combatants.
        /// </summary>
        void NameCombatants()
        {
            List<Combatant> combatants = new List<Combatant>(Foes.Count);
            foreach (Actor f in foes)
            {
                f.FinalizeAbilities();
                string battleName = f.Name;
                if (!f.Named)
                {
                    string race = f.Job[0].Type != Jobs.None ? f.Race.Name + " " + f.Job.Name() : f.Race.Name;
                    if (MoreThanOne(race))
                    {
                        if (raceNumbers.ContainsKey(f.Race.Name))
                        {
                            raceNumbers[f.Race.Name] = raceNumbers[f.Race.Name] + 1;
                            battleName += " " + raceNumbers[f.Race.Name];
                        }
                        else
                        {
                            raceNumbers.Add(f.Race.Name, 1);
                            battleName += " 1";
                        }
                    }
                }
                Combatant c = new Combatant(f, 0, battleName);
                enemyCombatants.Add(c);
                f.CombatName = battleName;
            }
        }

        /// <summary>
        /// Appends the extra text to the first combatant whose fighter is this actor and copies it
        /// to CombatName. It does nothing if the actor has no combatant.
        /// </summary>
        public void NameCombatant(Actor a, string extra)
        {
            foreach (Combatant c in turnBasedQueue.Combatants.Where(d => d.Fighter == a).Take(1))
            {
                c.BattleName = c.BattleName + " " + extra;
                a.CombatName = c.BattleName;
            }
        }

        /// <summary>
        /// Counts unnamed foes whose race name, or race-plus-job label, equals the given text, and
        /// returns true as soon as the count reaches two. For example, one unnamed "Orc" and one
        /// named "Orc" give false.
        /// </summary>
        public bool MoreThanOne(string race)
        {
            int rn = 0;
            foreach (Actor a in foes)
            {
                if (a.Race.Name == race && !a.Named)
                    rn += 1;
                else if (!a.Named && a.Job[0].Type != Jobs.None && a.Race.Name + " " + a.Job.Name() == race)
                    rn += 1;
                if (rn > 1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Offsets from the character code of A or a, so number 1 gives "A" or "a" and number 3
        /// with isCaps gives "C".
        /// </summary>
        public static string GetLetterFromNumber(int number, bool isCaps)
        {
            return ((char)((isCaps ? 65 : 97) + (number - 1))).ToString();
        }


        /// <summary>
        /// Searches only enemy combatants. Heroes and unmatched actors fall back to their plain
        /// Name.
        /// </summary>
        public string GetBattleName(Actor a)
        {
            foreach (Combatant c in enemyCombatants)
            {
                if (c.Fighter == a)
                    return c.BattleName;
            }
            return a.Name;
        }

        public ConditionMold DelayedCondition
        {
            get { return delayedCondition; }
            set { delayedCondition = value; }
        }

        /// <summary>
        /// Marks the picked fighter Ready and resets its active abilities. It also starts a fresh
        /// TurnAttributes, so delay penalties from the previous turn do not carry into this one.
        /// </summary>
        public Combatant GetNextCombatant()
        {
            Combatant combatant = turnBasedQueue.GetNext();
            combatant.Fighter.Ready = true;
            combatant.Fighter.ResetActiveAbilities();
            TurnAttributes = new TurnAttributes();
            return combatant;
        }

        /// <summary>
        /// Called each frame. The real-time branch advances per-actor turn counters. The turn-based
        /// branch does at most one combatant's turn setup per call and then waits until that
        /// combatant's Ready flag is cleared.
        /// </summary>
        public void Update(GameTime gameTime, Player p, Menu battleMenu, Dungeon d)
        {
            BattleMenu = battleMenu;
            if (!active)
            {
                if (battleMenu.Type == MenuType.Battle)
                    battleMenu.Active = false;
                return;
            }
            //activate the next character for real time combat.
            if (G.Real_Time_Battles)
            {
                // Hero counters advance by elapsed seconds only while the hero is not Ready. On
                // reaching TurnTarget the counter resets to 0, so any excess time is dropped.
                foreach (Actor a in p.Hero)
                {
                    if (!a.Ready)
                        a.TurnCount += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (a.TurnCount >= a.TurnTarget)
                    {
                        a.TurnCount = 0;
                        a.Ready = true;
                        a.Stance = StanceType.None;
                        // With nothing queued, the newly ready hero pings and its battle menu is
                        // built for heroInAction, which switches to this hero if the previous one
                        // has finished.
                        if (battleQueue.Count == 0)
                        {
                            if (heroInAction.Ready == false)
                                heroInAction = a;
                            G.soundBank.PlayCue("ping");
                            battleMenu = heroInAction.GetBattleMenu();
                            battleMenu.Changed = true;
                        }
                        if (!battleQueue.Contains(a))
                        {
                            battleQueue.Enqueue(a);
                        }
                    }
                }
                // A queued hero takes over only once heroInAction is no longer Ready. While the
                // current hero is still choosing, the menu is released from waiting instead.
                if (battleQueue.Count > 0)
                {
                    if (heroInAction.Ready == false)
                    {
                        heroInAction = battleQueue.Dequeue();
                    }
                    else
                    {
                        if (battleMenu.Type == MenuType.Battle || battleMenu.Type == MenuType.BattleEnemy)
                            battleMenu.Wait = false;
                    }
                }
                else
                {
                    if (heroInAction.Ready == false)
                    {
                        if (battleMenu.Type == MenuType.Battle || battleMenu.Type == MenuType.BattleEnemy)
                            battleMenu.Wait = true;
                    }
                }
                // Foe counters subtract TurnTarget rather than resetting, so excess time carries
                // over: for example, target 2.0 and counter 2.3 leave 0.3. In this mode a foe only
                // logs its AI's AssessSituation estimate to G.Debug.
                foreach (Actor e in foes)
                {
                    if (e.Dead)
                        continue;
                    e.TurnCount += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (e.TurnCount >= e.TurnTarget)
                    {
                        e.TurnCount -= e.TurnTarget;
                        e.Stance = StanceType.None;
                        string bn = GetBattleName(e);
                        G.Debug.Add("There is a " + (e.AI.AssessSituation(GetMyEnemyList(e), e) * 100f).ToString() + " percent chance I'll be killed this round. :(");
                    }
                }
            }
            else //activate the next character, who then chooses their action
            {
                bool readyCombatantChanged = false;
                // The tracker is updated once with a zero delay before the next combatant is
                // chosen.
                spellTracker.Update(true, 0);
                Combatant readyCombatant = turnBasedQueue.CurrentCombatant;
                // While the current combatant is still Ready, for example a hero waiting on the
                // player's menu choice, Update returns here and does nothing more. A new combatant
                // is drawn only when there is none or the current one has finished.
                if (turnBasedQueue.CurrentCombatant == null || turnBasedQueue.CurrentCombatant.Fighter.Ready == false)
                {
                    readyCombatant = GetNextCombatant();
                    readyCombatantChanged = true;
                }
                else
                    return;
                
                //delayed conditions now decrement correctly
                IEnumerable<KeyValuePair<SpellEffect,ConditionMold>> conditions = SpellsTracker.ActiveConditions.Where(c => c.Value.ActiveTurns > 0 && ((Actor)c.Value.Target).ID == readyCombatant.Fighter.ID);
                //recoded this to take advantage of the update method having been run, going ahead and removing the condition object immediately now as well. This will keep objects from graphical lists that don't disappear.
                //takes advantage of the reference types in c# and the update method.
                if (readyCombatantChanged)
                {
                    //COMMENT1: we'll execute the stored (damaging) commands on each combatant when they are selected, because they should have been removed.
                    List<ConditionMold> finalCondition = new List<ConditionMold>();
                    // Example: a condition with ActiveTurns 1 drops to 0. If it acts on expiry it
                    // is deferred to finalCondition; otherwise it is removed at once. One with
                    // ActiveTurns 3 just drops to 2.
                    foreach (KeyValuePair<SpellEffect, ConditionMold> c in conditions)
                    {
                        c.Value.ActiveTurns -= 1;
                        if (c.Value.ActiveTurns <= 0)
                        {
                            if (c.Value.ActOnExpire)
                            {
                                finalCondition.Add(c.Value);
                            }
                            else
                            {
                                c.Value.Remove();
                            }
                        }
                    }
                    //change: affect poison damage retroactively so that spell effects are capable of actually killing guys
                    //since dead guys won't get their turns.
                    foreach (ConditionMold cm in finalCondition)
                    {
                        // Deferred effects run after the enumeration has finished. Checking
                        // completion after each one lets a final poison tick end the battle before
                        // the victim would act.
                        cm.Act();
                        CheckBattleCompletion(player);
                    }
                }
                
                // A fighter killed by those effects loses its turn. Clearing Ready makes the next
                // Update draw another combatant.
                if (readyCombatant.Fighter.Dead)
                {
                    readyCombatant.Fighter.Ready = false;
                    return;
                };
                //used for condition statuses that make actors miss turns.
                List<KeyValuePair<SpellEffect, ConditionMold>> isTurn = SpellsTracker.ActiveConditions.Where(c => c.Value.MissesTurn && ((Actor)c.Value.Target).ID == readyCombatant.Fighter.ID || c.Value.HasChanceToMissTurn && MyMath.RandomNumber(0d, 1d) < c.Value.ChanceToMissTurn && ((Actor)c.Value.Target).ID == readyCombatant.Fighter.ID).ToList();
                if (isTurn.Count > 0)
                {
                    // Only the first matching condition's message is spoken, even when several
                    // match.
                    ConditionMold cm = isTurn[0].Value;
                    G.SpeakAsync(cm.MissedTurnMessage);
                    //reset the amount of turns that have been missed for all effects on this combatant, and remove them if they are at zero.
                    foreach (KeyValuePair<SpellEffect,ConditionMold> con in isTurn)
                    {
                        // Counters are decremented only when above zero, and the condition is
                        // removed when it reaches zero. For example, 2 becomes 1 and stays, 1
                        // becomes 0 and is removed. Conditions whose count is already 0 are left
                        // alone here.
                        if (con.Value.MissedTurns > 0)
                        {
                            con.Value.MissedTurns -= 1;
                            if (con.Value.MissedTurns == 0)
                            {
                                con.Value.Remove();
                            }
                        }
                    }
                    //bump up the delay since he didn't do anything.
                    readyCombatant.Delay += ComputeDelay(readyCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
                    //make sure he isn't getting another turn after sucking one up.
                    readyCombatant.Fighter.Ready = false;
                    return;
                }
                //reset the action speed modifier and compute it again before the actor gets its turn.
                actionSpeedModifier = 0f;
                foreach(KeyValuePair<SpellEffect,ConditionMold>sc in SpellsTracker.ActiveConditions.Where(c=>c.Value.AffectsActionSpeed && ((Actor)c.Value.Target).ID == readyCombatant.Fighter.ID))
                {
                    actionSpeedModifier += sc.Value.ActionSpeedChange;
                }
                // The hero path announces the hero, checks that foes remain, and then either runs
                // the AI or opens the menu. Foes always go through BattleAI below.
                if (heroes.Contains(readyCombatant.Fighter))
                {
                    // Announcement and setup happen when the acting hero changes, or when a
                    // human-controlled hero's menu is waiting.
                    if (heroInAction != readyCombatant.Fighter || (!heroInAction.AIOnly && battleMenu.Wait))
                    {
                        heroInAction = readyCombatant.Fighter;
                        try
                        {
                            G.SpeakNoAsync(SH.The(heroInAction) + heroInAction.Name);
                            if (!heroInAction.AIOnly)
                                G.soundBank.PlayCue("MenuSelect");
                        }
                        catch (ArgumentNullException e)
                        {
                            //This is a bug, there shouldn't be any characters in here who don't have a turn.
                        }
                        // Guards against a hero turn with no living foe: the battle is deactivated
                        // instead of offering an attack.
                        if (!EnemiesPresent())
                        {
                            G.SpeakAsync("Woah! There isn't anything to kill! This is the elusive and incredibly annoying attack-after-battle bug! Please report what happened right before this message so I can squash it!");
                            active = false;
                            return;
                        }
                        // AI-only or turned heroes act immediately. Their menu is set to waiting
                        // and unchanged so the player cannot act for them; otherwise the hero's
                        // menu is opened for input.
                        if (heroInAction.AIOnly || heroInAction.Turned)
                        {
                            BattleAI(readyCombatant, battleMenu, p, d);
                            battleMenu.Wait = true;
                            battleMenu.Changed = false;
                        }
                        else
                        {
                            battleMenu = heroInAction.GetBattleMenu();
                            battleMenu.Wait = false;
                            battleMenu.Changed = true;
                        }
                    }
                    //make sure that heroes who are stuck with ai still actually act if they are the ready combatant.
                    if ((heroInAction.AIOnly && heroInAction.Ready) || (heroInAction.Turned && heroInAction.Ready))
                    {
                        try
                        {
                            G.SpeakNoAsync(SH.The(heroInAction) + heroInAction.Name);
                        }
                        catch (ArgumentNullException e)
                        {
                            //This is a bug, there shouldn't be any characters in here who don't have a turn.
                        }
                        BattleAI(readyCombatant, battleMenu, p, d);
                        battleMenu.Wait = true;
                        battleMenu.Changed = false;
                    }
                }
                else
                {
                    // Foes are announced by their numbered battle name and act through the AI
                    // every turn.
                    try
                    {
                        G.SpeakNoAsync(readyCombatant.BattleName);
                    }
                    catch (ArgumentNullException e)
                    {
                        //This is a bug, there shouldn't be any characters in here who don't have a turn.
                    }
                    BattleAI(readyCombatant, battleMenu, p, d);
                }

                //this updates the tracker again, subtracting the delay values from the turn values.
                spellTracker.Update(true, readyCombatant.Delay);

                //do delayed conditions after the tracker is updated, that way the turns can properly decrement.
                if (DelayedCondition != null)
                {
                    // Tracked only now, after the second tracker update, and then cleared so it is
                    // added once.
                    SpellsTracker.TrackCondition(DelayedCondition);
                    DelayedCondition = null;
                }
            }
        }

        //advances the turns of actors based on the remaining ability points.
        public void AdvanceAbilityPointTurns()
        {
            // Calls AdvanceTurnForAbilityPoints on every hero and then every foe.
            foreach(Actor a in Heroes)
            {
                a.AdvanceTurnForAbilityPoints();
            }
            foreach (Actor a in Foes)
            {
                a.AdvanceTurnForAbilityPoints();
            }
        }

        /// <summary>
        /// Asks the actor's AI for an action against its current enemy list, carries it out, adds a
        /// ComputeDelay penalty for most action types and clears Ready. It always finishes by
        /// advancing ability-point turns and raising TakenAction.
        /// </summary>
        public void BattleAI(Combatant readyCombatant, Menu battleMenu, Player p, Dungeon d)
        {
            BattleMenu = battleMenu;
            battleMenu.Wait = true;
            Actor ai = readyCombatant.Fighter; //takes the enemy actor out of the combatant
            ai.Stance = StanceType.None;
            List<Actor> enemyList = GetMyEnemyList(ai);
            // Reference comparison: the party is whichever list is not the enemy list. A confused
            // actor whose enemy list came back as heroes therefore treats foes as its party.
            List<Actor> partyList = heroes == enemyList ? foes : heroes;
            Action actionToTake = ai.AI.ChooseAction(enemyList, partyList, p, ai, d, false, spellTracker, this);
            switch (actionToTake.Type)
            {
                // Picking up or dropping only costs the pickup delay and speaks the AI's
                // description.
                case ActionType.Get:
                {
                    readyCombatant.Delay += ComputeDelay(readyCombatant.Fighter.Speed, G.Base_PickUpDrop_Delay_Penalty);
                    ai.Ready = false;
                    G.SpeakAsync(actionToTake.Description);
                    break;
                }
                case ActionType.Attack:
                {
                    // The target is taken from a fresh GetMyEnemyList call, which under Confusion
                    // may pick a different side than ChooseAction saw. Foe attackers speak the
                    // defender's plain Name; others speak the numbered battle name.
                    Actor defender = ai.AI.GetTarget(GetMyEnemyList(ai));
                    Debug.Assert(defender != null, "AI targeted a null target for some reason.");
                    try
                    {
                        if (foes.Contains(ai))
                        {
                            try { G.SpeakNoAsync(defender.Name); }
                            catch { }
                        }
                        else
                        {
                            try { G.SpeakNoAsync(GetBattleName(defender)); }
                            catch { }
                        }
                    }
                    catch (ArgumentNullException e)
                    {
                        //This is a bug, there shouldn't be any characters in here who don't have a turn.
                    }
                    Fight(new AttackAttributes { Attacker = ai, Defender = defender, Location = PartLocation.None, Encounter = this });
                    // The delay is computed after Fight, so TurnAttributes.TotalDelay already
                    // includes the speed penalties that DoAttack added for the weapons used.
                    readyCombatant.Delay += ComputeDelay(readyCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty + TurnAttributes.TotalDelay); ;
                    ai.Ready = false;
                    break;
                }
                case ActionType.Stand:
                {
                    ai.BodyPosition = BodyPositions.Standing;
                    readyCombatant.Delay += ComputeDelay(readyCombatant.Fighter.Speed, G.Base_Defend_Delay_Penalty);
                    ai.Ready = false;
                    if (ai.CanFly)
                        G.SpeakAsync(SH.The(ai) + ai.Name + " takes flight.");
                    else
                        G.SpeakAsync(SH.The(ai) + ai.Name + " climbs to " + SH.HisHer(ai) + " feet.");
                    break;
                }
                case ActionType.DesperateAttack:
                {
                    Actor defender = ai.AI.GetTarget(GetMyEnemyList(ai));
                    // Here the delay is computed before Fight, so it uses whatever TotalDelay held
                    // before this attack's weapon penalties.
                    readyCombatant.Delay += ComputeDelay(readyCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty + TurnAttributes.TotalDelay); ;
                    ai.Ready = false;
                    try
                    {
                        if (foes.Contains(ai))
                        {
                            try { G.SpeakNoAsync(defender.Name); }
                            catch { }
                        }
                        else
                        {
                            try { G.SpeakNoAsync(GetBattleName(defender)); }
                            catch { }
                        }
                    }
                    catch (ArgumentNullException e)
                    {
                        //This is a bug, there shouldn't be any characters in here who don't have a turn.
                    }
                    // A desperate attack aims at the location of the part the AI names as the
                    // defender's best fatal part, instead of PartLocation.None.
                    Fight(new AttackAttributes { Attacker = ai, Defender = defender, Location = ai.AI.FindBestFatalPart(defender).Location, Encounter = this });
                    break;
                }
                case ActionType.Cast:
                {
                    try
                    {
                            G.Speak(new SpeakAttributes{Text="|0| casts |1|.",Item0 = ai.Name,Item1 = actionToTake.SpellToCast.Name,NoAsync = true});
                    }
                    catch
                    { }
                    // Defaults to a random location on the AI's chosen enemy. A target part or
                    // target set in the action overrides each default.
                    PartLocation loc = PartLocation.Random;
                    Actor target = ai.AI.GetTarget(GetMyEnemyList(ai));
                    if (actionToTake.TargetPart!=null)
                        loc = actionToTake.TargetPart.Location;
                    if (actionToTake.Target != null)
                        target = actionToTake.Target;
                    if (foes.Contains(ai))
                    {
                        try
                        {
                            // Foe casters speak the target's name only for harmful spells that
                            // need a target; other casters speak it for any spell that needs a
                            // target.
                            if (actionToTake.SpellToCast.Disposition == Disposition.Harmful && !actionToTake.SpellToCast.DoesntRequireTarget)
                                G.SpeakNoAsync(target.Name);
                        }
                        catch
                        { }
                    }
                    else
                    {
                        try
                        {
                            if (!actionToTake.SpellToCast.DoesntRequireTarget)
                                G.SpeakNoAsync(GetBattleName(target));
                        }
                        catch { }
                    }
                    CastResult result = actionToTake.SpellToCast.Cast(new CastAttributes { Target = target, Encounter = this, Location = loc, SpellTracker = spellTracker,Caster = ai});
                    // The spell's effect is registered as active only if not already present,
                    // since Dictionary.Add throws on a duplicate key.
                    if (actionToTake.SpellToCast.Effect != null && !spellTracker.ActiveSpells.Keys.Contains(actionToTake.SpellToCast.Effect))
                    {
                        spellTracker.ActiveSpells.Add(actionToTake.SpellToCast.Effect, actionToTake.SpellToCast);
                    }
                    readyCombatant.Delay += ComputeDelay(readyCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
                    ai.Ready = false;
                    break;
                }
                // Defend costs the defend delay and leaves the fighter in the Defensive stance,
                // which DoAttack checks before announcing a sneak attack.
                case ActionType.Defend:
                {
                    try
                    {
                        G.Speak(new SpeakAttributes { Text ="|0| braces for attack.",Item0 = ai.Name,NoAsync = true});
                    }
                    catch { }
                    readyCombatant.Delay += ComputeDelay(readyCombatant.Fighter.Speed, G.Base_Defend_Delay_Penalty);
                    readyCombatant.Fighter.Ready = false;
                    readyCombatant.Fighter.Stance = StanceType.Defensive;
                    break;
                }
                // The acting job is the first of the actor's jobs whose ability list contains this
                // exact tech object. This branch adds no delay, and ActorUsedAbility is raised
                // after the tech acts.
                case ActionType.Tech:
                {
                    try
                    {
                        G.Speak(new SpeakAttributes { Text = "|0| uses |1|.", Item0 = ai.Name, Item1 = actionToTake.TechToUse.Name, NoAsync = true });
                    }
                    catch { }
                    PartLocation loc = PartLocation.Random;
                    Actor target = ai.AI.GetTarget(GetMyEnemyList(ai));
                    if (actionToTake.TargetPart != null)
                        loc = actionToTake.TargetPart.Location;
                    if (actionToTake.Target != null)
                        target = actionToTake.Target;
                    if (foes.Contains(ai))
                    {
                        try
                        {
                            if (actionToTake.TechToUse.Disposition == Disposition.Harmful && !actionToTake.SpellToCast.DoesntRequireTarget)
                                G.Speak(new SpeakAttributes { Text = "|0|", Item0 = target.Name, NoAsync = true });
                        }
                        catch { }
                    }
                    else
                    {
                        try
                        {
                            if (!actionToTake.SpellToCast.DoesntRequireTarget)
                                G.Speak(new SpeakAttributes { Text = "|0|", Item0 = GetBattleName(target), NoAsync = true });
                        }
                        catch { }
                    }
                    AbilityMold tech = actionToTake.TechToUse;
                    tech.Act(new AbilityAttributes {Encounter =this,Target = target,ActingJob = ai.Job.SelectMany(j => j.Abilities, (j, a) => new { j, a }).Where(a => a.a == actionToTake.TechToUse).Select(a => a.j).FirstOrDefault(),Location = actionToTake.TargetPart != null ? actionToTake.TargetPart.Location : PartLocation.None, TargetPart =actionToTake.TargetPart });
                    ai.Ready = false;
                    OnActorUsedAbility(new EncounterEventArgs { Attacker = ai, AbilityUsed = actionToTake.TechToUse });
                    break;
                }
                default:
                {
                    G.SpeakAsync(SH.The(ai) + ai.Name + " has no idea what to do!");
                    break;
                }
            }
            // Every action type, including the unrecognised default, reaches these two calls.
            ai.AdvanceTurnForAbilityPoints();
            FireOnTakenAction(ai);
        }

        /// <summary>
        /// Aimed is true exactly when a location was given. The temporary wielding part p1 only
        /// stands in for the thrower's hand when SurveyDamage is called.
        /// </summary>
        public void Throw(Actor attacker, Actor target, PartLocation targetLoc, Player p, Dungeon d)
        {
            bool aimed;
            if (targetLoc == PartLocation.None)
                aimed = false;
            else
                aimed = true;
            Part targetPart = target.GetPartFromLocation(targetLoc);
            G.SpeakAsync(SH.The(attacker) + attacker.Name + " chucks " + SH.AAn(attacker.ItemToThrow.SingularName) + attacker.ItemToThrow.SingularName + " at " + SH.The(target) + target.Name.Trim() + "'s " + targetPart.Name + ", ");
            Part p1 = new Part();
            p1.Equipped = attacker.ItemToThrow;
            p1.Wielding = true;
            BodyPositions originalPos = target.BodyPosition;
            AttackAttributes thrown = new AttackAttributes { Item = heroInAction.ItemToThrow, TargetPart = targetPart, Attacker = attacker, Defender = target, Aimed = aimed, Thrown = true, Encounter = this };
            AttackData ad = combatEngine.Attack(thrown);
            // Under Protect the protector and its matching part take the blow.
            target = thrown.Defender;
            targetPart = thrown.TargetPart;
            bool consumed = false;
            // Only Miss, Blocked, Absorbed and Hit are handled here. Any other result adds no
            // speech, but the item cleanup after the switch still runs.
            switch (ad.Result )
            {
                case AttackResult.Miss:
                    G.SpeakAsync("but it misses the target completely! ");
                    break;
                case AttackResult.Blocked:
                    break;
                case AttackResult.Absorbed:
                    // A position change is detected by comparing with the body position saved
                    // before the attack.
                    if (originalPos != target.BodyPosition)
                    {
                        G.SpeakAsync(SH.The(target) + target.Name + " has been knocked over, but is otherwise unharmed.");
                    }
                    else
                    {
                        // A fragile item that is absorbed shatters and is marked consumed, and it
                        // activates on the target when it is activateable.
                        if (heroInAction.ItemToThrow.Fragile)
                        {
                            G.SpeakAsync("and it shatters against the force of the throw. ");
                            consumed = true;
                            if (heroInAction.ItemToThrow.Activateable)
                            {
                                if (attacker.ItemToThrow.Activateable)
                                {
                                    attacker.ItemToThrow.Activate(new ItemActivationAttributes{Target = target,Thrown = true,User = attacker,Encounter =this});
                                }
                            }
                        }
                        else
                        {
                            G.SpeakAsync("but it bounces off harmlessly! ");
                        }
                    }
                    break;
                case AttackResult.Hit:
                    G.SpeakAsync("striking a direct hit! ");
                    if (attacker.ItemToThrow.Activateable)
                    {
                        if (attacker.ItemToThrow.ActivatesWhenThrown)
                        {
                            attacker.ItemToThrow.Activate(new ItemActivationAttributes{Target = target,Thrown = true,User = attacker});
                        }
                    }
                    float damage = ad.Damage;
                    // Total HP loses at most the part's remaining HP, never a negative amount,
                    // while the part itself takes the full damage. Example: part HP 5, damage 8
                    // means the actor loses 5 and the part ends at -3; a part already at -2 costs
                    // the actor nothing.
                    if (damage > targetPart.HP)
                    {
                        target.HP -= Math.Max(targetPart.HP, 0);
                    }
                    else
                    {
                        target.HP -= damage;
                    }
                    targetPart.HP -= damage;
                    SurveyDamage(targetPart, attacker, target, p1, heroInAction.ItemToThrow, damage);
                    CheckLifeSigns(target, false);
                    if (originalPos != target.BodyPosition)
                    {
                        G.SpeakAsync(SH.The(target) + target.Name + " has been knocked over!");
                    }
                    CheckBattleCompletion(p);
                    break;
            }
            // Non-fragile items land on the ground at the player's position; for a stackable item
            // that is a one-item clone. Fragile items that neither hit nor were consumed by the
            // absorbed branch just shatter.
            if (!heroInAction.ItemToThrow.Fragile)
            {
                if (HeroInAction.ItemToThrow.Stackable)
                {
                    Item i = (Item)HeroInAction.ItemToThrow.Clone();
                    i.InStack = 1;
                    d.Ground[p.Position.X, p.Position.Y].Items.Add(i);
                }
                else
                {
                    d.Ground[p.Position.X, p.Position.Y].Items.Add(HeroInAction.ItemToThrow);
                }
            }
            else
            {
                if (ad.Result != AttackResult.Hit && !consumed)
                {
                    // A roll in 0 to 3 picks floor up to 1, ceiling up to 2, and wall above that,
                    // each about a third of the time.
                    float rand = MyMath.RandomNumber(0d, 3d);
                    string part;
                    if (rand <= 1)
                    {
                        part = "floor";
                    }
                    else if (rand <= 2)
                    {
                        part = "ceiling";
                    }
                    else
                    {
                        part = "wall";
                    }
                    G.SpeakAsync("The " + heroInAction.ItemToThrow.SingularName + " shatters against the " + part);
                }
            }
            // The thrower unequips the item if it is in use. The item is then removed from
            // inventory, or its stack is reduced by one, for example 5 to 4, and ItemToThrow is
            // cleared.
            if (heroInAction.ItemToThrow.InUse)
                heroInAction.Remove(heroInAction.ItemToThrow);
            if (!heroInAction.ItemToThrow.Stackable || heroInAction.ItemToThrow.InStack <= 1)
            {
                Inventory.PlayerItemRemove(p, HeroInAction.ItemToThrow);
            }
            else
            {
                heroInAction.ItemToThrow.InStack -= 1;
            }
            HeroInAction.ItemToThrow = null;
        }
        /// <summary>
        /// Adds the attack's multiplier on top of the current one, for example 1.0 + 0.5 = 1.5
        /// times damage, and flags the critical announcement. DoAttack resets both afterwards.
        /// </summary>
        public bool DoCriticalAttack(AttackAttributes a)
        {
            damageMultiplier += a.DamageMultiplier;
            criticalHit = true;
            return DoAttack(a);
        }
        /// <summary>
        /// Returns false without attacking when the attacking part is useless, no usable weapon is
        /// found, or an ammo weapon has no stock. It returns true once an attack has been resolved.
        /// </summary>
        public bool DoAttack(AttackAttributes a)
        {
            if (a.AttackingPart.Useless)
                return false;
            bool thrown = false;
            Item ammo = new Item();
            Part target = new Part();
            // A missing or useless target part is replaced by the defender's part at the requested
            // location.
            if (a.TargetPart == null || a.TargetPart.Useless)
                target = a.Defender.GetPartFromLocation(a.Location);
            else
                target = a.TargetPart;
            // AttackAlreadySetup skips weapon and ammo selection and uses a.Item exactly as given.
            if (a.AttackingPart.CanWield || a.AttackAlreadySetup)
            {
                Item w = new Item();
                if (!a.AttackAlreadySetup)
                {
                    if (a.AttackingPart.Equipped != null)
                    {
                        w = a.AttackingPart.Equipped;
                    }
                    else
                    {
                        // A body weapon is used only when the attacker wields no non-body weapon;
                        // otherwise an empty hand cannot attack.
                        if (a.Attacker.GetWieldedWeapons(QualityTypes.NoBody).Count == 0 && a.AttackingPart.HasBodyWeapon)
                        {
                            w = a.AttackingPart.BodyItem;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    //Simulate throwing with a cloned item.
                    if (w.UsesAmmo)
                    {
                        // A ranged shot is resolved as a thrown clone of the weapon that takes the
                        // ammo's type, fragility, name, M parameter, attack type and mass, so the
                        // real weapon stays unchanged.
                        if (a.Attacker.ChosenAmmo != null && a.Attacker.ChosenAmmo.InStack > 0)
                        {
                            ammo = OneShotAmmo != null ? OneShotAmmo : a.Attacker.ChosenAmmo;
                            thrown = true;
                            w = (Item)w.Clone();
                            w.Type = ammo.Type;
                            w.Fragile = ammo.Fragile;
                            w.Name = ammo.SingularName;
                            w.Parameters.M = ammo.Parameters.M;
                            w.Parameters.AttackType = ammo.Parameters.AttackType;
                            w.Mass = ammo.Mass;
                            w.Stackable = true;
                            w.InStack = 1;
                        }
                        else
                        {
                            // Clearing ChosenAmmo lets Fight look for matching ammo before the
                            // next attack.
                            a.Attacker.ChosenAmmo = null;
                            return false;
                        }
                    }
                }
                else
                {
                    w = a.Item;
                }
                BodyPositions originalPos = a.Defender.BodyPosition;
                // The weapon's speed penalty is folded into this turn's delay before the attack is
                // resolved.
                AddWeaponSpeedPenalty(w);
                a.Item = w;
                a.TargetPart = target;
                a.Thrown = thrown;
                // An attack with no element of its own takes the weapon's element.
                if (a.Element == MagicElements.None)
                {
                    a.Element = a.Item.Element;
                }
                AttackData ad = combatEngine.Attack(a);
                if (w.UsesAmmo)
                {
                    // One round is dropped after each shot. When the stack runs out, the slot it
                    // came from is cleared and it leaves the player's inventory for controlled
                    // attackers or the attacker's own inventory otherwise.
                    Inventory.DropItem(player, ammo, 1, w.IsBroken);
                    if (!(ammo.InStack > 0))
                    {
                        if (a.Attacker.ChosenAmmo == ammo)
                        {
                            a.Attacker.ChosenAmmo = null;
                        }
                        else
                        {
                            OneShotAmmo = null;
                        }
                        if (a.Attacker.ControlledBy != null)
                        {
                            Inventory.PlayerItemRemove(player, ammo);
                        }
                        else
                        {
                            a.Attacker.Inv.Items.Remove(ammo);
                        }
                    }
                }
                float damage = ad.Damage;
                AttackResult result = ad.Result;
                // The engine can redirect the blow to another part, and all damage below goes to
                // that part.
                if (ad.TargetedPart != null)
                    target = ad.TargetedPart;
                //weapons now have an individualized use sound to play when used.
                if (w.UseSound != null && w.UseSound.Enabled)
                {
                    SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(w.UseSound.Cue), w.UseSound.Delay,1));
                }
                else if (a.Attacker.Sounds.Attack.Enabled)
                {
                    SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(a.Attacker.Sounds.Attack.Cue), a.Attacker.Sounds.Attack.Delay,a.Attacker.SizePitch));
                }
                else
                {
                    SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("weapon_swing"), 500));
                }
                // An absorbed blow plays the armor sound on the struck part, or on its parent when
                // the part wears its parent's armor, falling back to a thud.
                if (result == AttackResult.Absorbed)
                {
                    if (target.Wearing)
                    {
                        if (target.Worn.UseSound != null)
                        {
                            SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(target.Worn.UseSound.Cue), 0));
                        }
                        else
                        {
                            SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("hitthud"), 0));
                        }
                    }
                    else
                    {
                        if (target.WearsParent && target.Parent.Wearing)
                        {
                            if (target.Parent.Worn.UseSound != null)
                            {
                                SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(target.Parent.Worn.UseSound.Cue), 0));
                            }
                            else
                            {
                                SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("hitthud"), 0));
                            }
                        }
                        else
                        {
                            SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("hitthud"), 0));
                        }
                    }
                }
                if (result == AttackResult.Miss)
                {
                    if (w.MissSound != null)
                    {
                        SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(w.MissSound.Cue), w.MissSound.Delay));
                    }
                    else
                    {
                        SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("miss"), 0));
                    }
                }
                if (result == AttackResult.Deflected)
                {
                    SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("sword deflect"), 0));
                }
                if (result == AttackResult.Hit)
                {
                    // A hidden attacker with the SneakAttack skill gets only an announcement here,
                    // and only when the defender is not in the Defensive stance.
                    if (spellTracker.EffectActiveOnActor(SpellEffects.Hidden, a.Attacker))
                    {
                        if (a.Attacker.GetSkills().Where(p => p.Value.Type == SkillTypes.SneakAttack).FirstOrDefault().Value != null)
                        {
                            if (a.Defender.Stance != StanceType.Defensive)
                            {
                                G.SpeakAsync("Sneak attack!");
                            }
                        }
                    }
                    // The multiplier applies only to hits, so damage reported for other results is
                    // not scaled.
                    damage *= damageMultiplier;
                    if (criticalHit)
                    {
                        G.SpeakAsync("Critical hit!");
                    }
                    // Damage is recorded on the player's current floor when either side is a
                    // player character, with a different category number for the attacker's side
                    // and the defender's side.
                    if (a.Attacker.IsPlayerCharacter)
                        player.AddDamage(player.Floor, (long)damage, 1);
                    if (a.Defender.IsPlayerCharacter)
                        player.AddDamage(player.Floor, (long)damage, 3);
                    if (w.StruckSound != null)
                    {
                        SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(w.StruckSound.Cue), w.StruckSound.Delay));
                    }
                    else
                    {
                        SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("hitthud"), 30));
                    }
                    if (a.Defender.Sounds.Struck.Cue != null)
                        SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(a.Defender.Sounds.Struck.Cue), 1000, a.Defender.SizePitch));
                    // Same split as in Throw: total HP loses at most what the part had left.
                    if (damage > target.HP)
                    {
                        a.Defender.HP -= Math.Max(target.HP, 0);
                    }
                    else
                    {
                        a.Defender.HP -= damage;
                    }
                    target.HP -= damage;
                }
                // Reset right after the attack so a critical or boosted multiplier affects only
                // this one blow.
                if (heroes.Contains(a.Attacker))
                {
                    damageMultiplier = heroDefaultDamageMultiplier;
                }
                else
                {
                    damageMultiplier = foeDefaultDamageMultiplier;
                }
                criticalHit = false;
                // Death is decided before the damage speech, so SurveyDamage is skipped for a
                // target this blow killed.
                a.Defender.Dead = IsTargetDead(a.Defender);
                if (damage > 0)
                {
                    if (!target.DefaultTarget)
                        G.SpeakAsync(target.Name);

                    G.SpeakAsync(GetDamage(damage) + " damage!");
                }
                // Only living targets taking positive damage are surveyed, so OnHit is not raised
                // for a killing blow.
                if (!a.Defender.Dead && damage > 0)
                    SurveyDamage(target, a.Attacker, a.Defender, a.AttackingPart, w, damage);
                FinishAttack(a, result);
                // Plays the sounds queued during this attack.
                SoundManager.Play();
            }
            else
                return false;
            return true;
        }

         /// <summary>
         /// A dead defender gets death details, instigator cleanup, a death sound, a kill tally for
         /// the attacker and score. A surviving hit defender has its health condition spoken only
         /// when its health ratio is above 0.3.
         /// </summary>
         public void FinishAttack(AttackAttributes a, AttackResult result)
        {
            CheckLifeSigns(a.Defender, false);
            if (a.Defender.Dead)
            {
                SetDeathDetails(a.Attacker, a.Defender, a.AttackingPart, null, this);
                DeathCleanUp(a.Defender);
                if (a.Defender.Sounds.Killed != null && a.Defender.Sounds.Killed.Enabled)
                {
                    SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(a.Defender.Sounds.Killed.Cue), 0));
                }
                else
                {
                    SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("bodyfall"), 0));
                }
                a.Attacker.Record.AddTally(a.Defender.Race.Name);
                AddScore(a.Attacker, a.Defender);
            }
            else
            {
                if (result == AttackResult.Hit)
                {
                    if (a.Defender.HealthRatio > 0.3F)
                    {
                        G.SpeakAsync(a.Defender.HealthCondition);
                    }
                }
            }
        }

        

        /// <summary>
        /// With TotalDelay at zero the penalty is simply added. Otherwise a larger penalty of the
        /// same sign replaces the total and one of the opposite sign is added. Examples: total 10
        /// with penalty 15 gives 15, with -5 gives 5, with 8 stays 10; total -10 with -15 gives
        /// -15, with 4 gives -6.
        /// </summary>
        void AddWeaponSpeedPenalty(Item item)
        {
             if (TurnAttributes.TotalDelay != 0)
            {
                if (TurnAttributes.TotalDelay > 0)
                {
                    if (item.SpeedPenalty > TurnAttributes.TotalDelay)
                    {
                        TurnAttributes.TotalDelay = item.SpeedPenalty;
                    }
                    else if (item.SpeedPenalty < 0)
                    {
                        TurnAttributes.TotalDelay += item.SpeedPenalty;
                    }
                }
                else if (TurnAttributes.TotalDelay < 0)
                {
                    if (item.SpeedPenalty < TurnAttributes.TotalDelay)
                    {
                        TurnAttributes.TotalDelay = item.SpeedPenalty;
                    }
                    else if (item.SpeedPenalty > 0)
                    {
                        TurnAttributes.TotalDelay += item.SpeedPenalty;
                    }
                }
            }
            else
            {
                TurnAttributes.TotalDelay += item.SpeedPenalty;
            }
        }
        /// <summary>
        /// Example: target danger 6 and attacker danger 3 give 2 times Score_Per_Danger_Level,
        /// truncated to int. Killing one of the player's own heroes scores nothing.
        /// </summary>
        public static void AddScore(Actor attacker,Actor target)
        {
            if (!Player.GetPlayer().Hero.Contains(target))
                Player.GetPlayer().Score += (int)((target.DangerLevel / attacker.DangerLevel) * G.Score_Per_Danger_Level);
        }
        /// <summary>
        /// Spell kills pass a null weapon part, and weapon kills a null spell. Preconditions of the
        /// target's active spells and conditions are collected before the tracker clears the
        /// target's death conditions.
        /// </summary>
        public static void SetDeathDetails(Actor attacker, Actor target, Part weapon, MagicMold spell,Encounter e)
        {
            target.DeathDetails.KilledBy = attacker;
            target.DeathDetails.DateDied = Calendar.Today;
            target.DeathDetails.DeathBy = WaysToDie.Battle;
            if (e != null && e.SpellsTracker != null)
            {
                Dictionary<SpellEffect, MagicMold> actives = e.SpellsTracker.ActiveSpells;
                foreach (MagicMold t in actives.Where(p => p.Value.HasPrecondition && p.Key.Targets.Contains(target)).Select(p => p.Value))
                {
                    target.DeathDetails.Preconditions.Add(t.Precondition);
                }
                Dictionary<SpellEffect, ConditionMold> conds = e.SpellsTracker.ActiveConditions;
                foreach (ConditionMold c in conds.Where(p => p.Value.HasPrecondition && ((Actor)p.Value.Target).ID == target.ID).Select(p => p.Value))
                {
                    target.DeathDetails.Preconditions.Add(c.Precondition);
                }
            }
            if (spell == null)
            {
                // A body weapon is credited unless the part is wielding, in which case the
                // equipped item is.
                if (weapon.HasBodyWeapon && !weapon.Wielding)
                {
                    target.DeathDetails.WeaponUsed = weapon.BodyItem;
                }
                else
                {
                    target.DeathDetails.WeaponUsed = weapon.Equipped;
                }
            }
            else
            {
                target.DeathDetails.DeathBy = WaysToDie.Spell;
                target.DeathDetails.FatalSpell = spell;
            }
            if (e != null && e.SpellsTracker != null)
                e.SpellsTracker.ClearDeathConditions(target);

        }
        /// <summary>
        /// If an attacking part is given, it attacks once with no before or after events. Otherwise
        /// the attack pool is built, each chosen part attacks in random order with the before and
        /// after events around it, and battle completion is checked afterwards.
        /// </summary>
        public void Fight(AttackAttributes a)
        {
            if (a.AttackingPart != null)
                selectedAttackPart = a.AttackingPart;
            bool aimed;
            if (a.Location == PartLocation.None)
                aimed = false;
            else
                aimed = true;
            // AI-only or uncontrolled attackers manage their own ammo: they pick matching ammo, or
            // else drop the ammo weapons and equip a plain weapon.
            if (a.Attacker.AIOnly || a.Attacker.ControlledBy == null)
            {
                List<Item> weapons = new List<Item>();
                IEnumerable<Item> allWeaps = a.Attacker.GetWieldedWeapons(QualityTypes.NoBody).Distinct();
                if (a.RangedOnly)
                {
                    allWeaps = allWeaps.Where(p => p.UsesAmmo).Distinct();
                }
                weapons = allWeaps.ToList();
                if (weapons.Count() > 0)
                {
                    // A weapon needs new ammo when none is chosen, or when the chosen ammo's stack
                    // type differs from the weapon's ammo type.
                    Item weaponNeedingAmmo = weapons.Where(w => (a.Attacker.ChosenAmmo == null && w.UsesAmmo) || (w.UsesAmmo && a.Attacker.ChosenAmmo.StackType != w.AmmoType)).FirstOrDefault();
                    //find new ammo if no ammo chosen or if the weapon doesn't fire the same ammo as the currently chosen ammo.
                    if (weaponNeedingAmmo != null)
                    {
                        // With no matching ammo in stock, every ammo weapon is unequipped. If
                        // nothing is wielded afterwards, the first non-ammo weapon in the
                        // inventory is equipped.
                        a.Attacker.ChosenAmmo = a.Attacker.Inv.Items.Where(i => i.Type == ItemType.Ammunition && i.StackType == weaponNeedingAmmo.AmmoType && i.InStack > 0).FirstOrDefault();
                        if (a.Attacker.ChosenAmmo == null || a.Attacker.ChosenAmmo.InStack < 1)
                        {
                            foreach (Item w in weapons)
                            {
                                if (w.UsesAmmo)
                                {
                                    G.SpeakAsync(w.Name + " has no ammo, removing.");
                                    a.Attacker.Remove(w);
                                }
                            }
                            if (a.Attacker.GetWieldedWeapons(QualityTypes.NoBody).Distinct().Count() == 0)
                            {
                                Item eq = a.Attacker.Inv.Items.Where(i => i.Type == ItemType.Weapon && !i.UsesAmmo).FirstOrDefault();
                                if (eq != null)
                                {
                                    G.SpeakAsync("Equipping " + eq.Name + ".");
                                    a.Attacker.Equip(eq);
                                }
                            }
                        }
                    }
                }
            }
            Part target = new Part();
            if (selectedAttackPart == null)
            {
                List<Item> attackedWith = new List<Item>();
                float pctAttacksUsed = 0;
                // One roll is shared by all body weapons. A body weapon joins only if its
                // AttackFrequency is at least the roll: with roll 0.6, frequency 0.8 attacks and
                // 0.5 does not. The query is lazy and is evaluated when ordered below.
                float bodyWeaponUseRoll = MyMath.RandomNumber(0d, 1d);
                IEnumerable<Part> bodyParts = a.Attacker.Body.Where(p => p.HasBodyWeapon).Where(p=>p.BodyItem.AttackFrequency >= bodyWeaponUseRoll);
                // Wielding parts holding a real, non-body weapon.
                List<Part> attackPool = a.Attacker.Body.Where(p => p.Wielding).Where(p => !p.Equipped.IsBodyWeapon).ToList();
                bool dualWield = false;
                // Dual wielding chance is level times 0.2, so level 3 gives 60% and level 5 or
                // more always succeeds. Any exception while reading the skill leaves dualWield
                // false.
                if (attackPool.Count > 1)
                {
                    try
                    {
                        int dualWieldSkill = a.Attacker.GetSkills()[SkillTypes.DualWield].Level;
                        float diceRoll = dualWieldSkill * .2F;
                        if (MyMath.RandomNumber(0.0, 1.0) < diceRoll)
                        {
                            dualWield = true;
                        }
                    }
                    catch { }
                }
                // Without dual wielding, one random wielding part makes the attack.
                if (!dualWield && attackPool.Count > 1)
                {
                    Part oneAttacker = attackPool[MyMath.RandomInt(0, attackPool.Count)];
                    attackPool = new List<Part> { oneAttacker };
                }
                List<Part> orderedAttacks = new List<Part>();
                // Wielded weapons take priority. Body weapons attack only when no part wields a
                // real weapon. A random sort key shuffles the order.
                if (attackPool.Count > 0)
                    orderedAttacks = attackPool.OrderBy(p => MyMath.RandomInt(0, 1000)).ToList();
                else
                    orderedAttacks = bodyParts.OrderBy(p => MyMath.RandomInt(0, 1000)).ToList();
                // Combo chance is level times 0.1. On success comboRedux falls between 0.1 and 0.3
                // + chance, for example up to 0.5 at level 2, and shrinks each body weapon's share
                // of the round.
                float comboRedux = 0;
                if (a.Attacker.HasSkill(SkillTypes.Combo))
                {
                    int Combo = a.Attacker.Job.Skills().Where(s => s.Key == SkillTypes.Combo).Select(s => s.Value.Level).FirstOrDefault();
                    float chance = Combo * .1F;
                    if (MyMath.RandomNumber(0.0, 1.0) <= chance)
                    {
                        comboRedux = MyMath.RandomNumber(.1, .3 + chance);
                    }
                }
                foreach (Part p in orderedAttacks)
                {
                    Item w = p.Wielding ? p.Equipped : p.BodyItem;
                    // The same item attacks only once per round unless it is a body item.
                    if (!attackedWith.Contains(w))
                    {
                        attackedWith.Add(w);
                    }
                    else
                    {
                        if (!w.BodyItem)
                        {
                            continue;
                        }
                    }
                    // The loop stops as soon as the defender is dead, so later parts do not swing
                    // at a corpse.
                    if (a.Defender.Dead)
                    {
                        break;
                    }
                    // The check reduces to: skip parts that cannot wield, and skip parts when
                    // nothing real is wielded and the part has no body weapon.
                    if (!p.CanWield || (a.Attacker.GetWieldedWeapons(QualityTypes.NoBody).Count == 0 && (a.Attacker.GetWieldedWeapons(QualityTypes.NoBody).Count != 0 || !p.HasBodyWeapon)))
                    {
                        continue;
                    }
                    else
                    {
                        // Melee-only attacks skip parts holding ammo weapons.
                        if (a.MeleeOnly && p.Equipped != null && p.Equipped.UsesAmmo)
                        {
                            continue;
                        }
                    }
                    // Body weapons spend a share of the round, and once the running total passes 1
                    // further body attacks are skipped. Example with 0.4 each and no combo: 0.4,
                    // 0.8, then 1.2 is skipped.
                    if (p.HasBodyWeapon)
                    {
                        pctAttacksUsed += p.BodyItem.PercentageOfRoundTakenPerAttack - (p.BodyItem.PercentageOfRoundTakenPerAttack * comboRedux);
                        if (pctAttacksUsed > 1)
                        {
                            continue;
                        }
                    }
                    // The multiplier is reset before BeforeAttack so passive abilities reacting to
                    // that event start from the side default.
                    if (heroes.Contains(a.Attacker))
                    {
                        damageMultiplier = heroDefaultDamageMultiplier;
                    }
                    else
                    {
                        damageMultiplier = foeDefaultDamageMultiplier;
                    }
                    OnBeforeAttack(new EncounterEventArgs { AttackingPart = p, Attacker = a.Attacker, Target = a.Defender, AttackLocation = a.Location, Aimed = aimed,PartWeapon = p });
                    //item thrown flags need to be added.
                    bool takenAction = false;
                    // A before-attack handler that set ActionTaken stands in for this part's
                    // attack, and the flag is consumed here.
                    if (this.takenAction)
                    {
                        this.takenAction = false;
                        takenAction = true;
                    }
                    else
                    {
                        a.Aimed = aimed;
                        a.AttackingPart = p;
                        takenAction = DoAttack(a);
                    }
                    if (heroes.Contains(a.Attacker))
                    {
                        damageMultiplier = heroDefaultDamageMultiplier;
                    }
                    else
                    {
                        damageMultiplier = foeDefaultDamageMultiplier;
                    }
                    criticalHit = false;
                    if (takenAction)
                    {
                        OnAfterAttack(new EncounterEventArgs { AttackingPart = p, Attacker = a.Attacker, Target = a.Defender, AttackLocation = a.Location });
                    }
                }
                // One-shot ammo lasts for a single Fight.
                if (OneShotAmmo != null)
                    OneShotAmmo = null;
            }
            else
            {
                // The selected-part path makes a single DoAttack and raises neither the before nor
                // the after event.
                a.Aimed = aimed;
                a.AttackingPart = selectedAttackPart;
                DoAttack(a);
            }
            selectedAttackPart = null;
            CheckBattleCompletion(Player.GetPlayer());
        }
        /// <summary>
        /// Audits the tracker, resets every hero, deactivates the battle and empties the foe list
        /// before announcing defeat.
        /// </summary>
        public void PlayerDefeatCleanUp(Player p)
        {
            spellTracker.AuditAfterBattle();
            foreach (Actor a in p.Hero)
            {
                a.ResetBattle();
            }
            active = false;
            foes.Clear();
            try
            {

                G.SpeakNoAsync("You have been defeated! Ending game.");
            }
            catch (ArgumentNullException e)
            {
            }
        }
        /// <summary>
        /// Damage per target is a roll in DamageRange times elemental resistance, then gear and
        /// curse adjustments, the shared multiplier, and the caster's intelligence times
        /// Base_Stat_Modifier. Example: roll 15, resistance 0.5 and gear factor 1.1 give 8.25
        /// before the multiplier and intelligence.
        /// </summary>
        public void MagicAttack(MagicAttackAttributes attr)
        {
            //target, caster, spell, location
            foreach (Actor a in attr.Targets)
            {
                if (a.Dead)
                    continue;
                float resistance = 1f;
                // If the resistance lookup throws, resistance stays 1 and the spell does normal
                // damage.
                try
                {
                    resistance = a.Resistances.GetResistance(attr.Spell.Element);
                }
                catch
                {
                    //just do normal damage, their resistances don't exist.
                }
                float damage = MyMath.RandomNumber(attr.DamageRange.Lower, attr.DamageRange.Upper) * resistance;
                if (attr.Spell.Element != MagicElements.None)
                {
                    // Gear of the opposing element raises the factor by its value and gear of the
                    // same element lowers it. Missing entries throw and are skipped. Example: 0.2
                    // opposing and 0.1 same give 1.1.
                    Dictionary<MagicElements, float> gear = a.GetMyItemElements();
                    float gearFactor = 1;
                    try
                    {
                        gearFactor += gear[MagicMold.GetOpposingElement(attr.Spell.Element)];
                    }
                    catch { }
                    try
                    {
                        gearFactor -= gear[attr.Spell.Element];
                    }
                    catch { }
                    damage *= gearFactor;
                }
                if (SpellsTracker != null)
                {
                    // A cursed target hit by an uncursed caster takes the top of the range, and a
                    // cursed caster hitting an uncursed target deals the bottom. Either case
                    // replaces the earlier roll and gear factor.
                    if (SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, a) && !SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, attr.Caster))
                    {
                        damage = attr.DamageRange.Upper * resistance;
                    }
                    if (SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, attr.Caster) && !SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, a))
                    {
                        damage = attr.DamageRange.Lower * resistance;
                    }
                }
                damage *= damageMultiplier;
                float intRedux = 0;
                if (SpellsTracker != null)
                {
                    // intRedux is the sum over every active condition on the caster that affects
                    // intelligence, and it scales the caster's intelligence. Example: Int 10 with intRedux -0.2
                    // gives 8 before Base_Stat_Modifier is applied.
                    IEnumerable<KeyValuePair<SpellEffect, ConditionMold>> conds = SpellsTracker.ActiveConditions.Where(c => c.Value.AffectsIntelligence && ((Actor)c.Value.Target).ID == attr.Caster.ID);
                    foreach (KeyValuePair<SpellEffect, ConditionMold> cond in conds)
                    {
                        intRedux += cond.Value.IntelligenceChangeAmount;
                    }
                }
                // intRedux scales the caster's intelligence before the stat modifier is applied.
                damage *= (attr.Caster.CurrentIntelligence + (attr.Caster.CurrentIntelligence * intRedux)) * G.Base_Stat_Modifier;
                if (player == null)
                    player = Player.GetPlayer();
                if (attr.Caster.IsPlayerCharacter)
                    player.AddDamage(player.Floor, (long)damage, 2);
                if (a.IsPlayerCharacter)
                    player.AddDamage(player.Floor, (long)damage, 4);
                if (a.Sounds.Struck.Cue != null)
                {
                    SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(a.Sounds.Struck.Cue),1000,a.SizePitch));
                }
                List<Part>  parts = new List<Part>();
                // An aimed spell that can miss is redirected to a random location when the roll
                // exceeds Aimed_Fatal_Penalty.
                if (attr.Location != PartLocation.None && !attr.CantMiss)
                {
                    if (MyMath.RandomNumber(0d, 1d) > (1 * G.Aimed_Fatal_Penalty))
                    {
                        attr.Location = PartLocation.Random;
                    }
                }
                // Area spells hit every unsevered part matching the location; otherwise one part
                // is chosen by location.
                if (attr.Spell.AffectsAllMatchingPartsAtLocation && attr.Location != PartLocation.Random)
                {
                    IEnumerable<Part> localParts = a.Body.Where(p => !p.Severed && p.CheckFlag(attr.Location));
                    foreach (Part t in localParts)
                    {
                        parts.Add(t);
                    }
                }
                else
                {
                    parts.Add(a.GetPartFromLocation(attr.Location));
                }
                foreach (Part t in parts)
                {
                    if (t == null)
                        continue;
                    // Same split as in DoAttack: total HP loses at most the part's remaining HP.
                    if (damage > t.HP)
                    {
                        a.HP -= Math.Max(t.HP, 0);
                    }
                    else
                    {
                        a.HP -= damage;
                    }
                    t.HP -= damage;
                    a.Dead = IsTargetDead(a);
                    // A placeholder part and an item with the Slash attack type stand in for the
                    // spell when the damage is surveyed.
                    Part p = new Part();
                    Item i = new Item { Parameters = new UsageParameters { AttackType = AttackTypes.Slash } };
                    if (damage > 0)
                    {
                        if (!t.DefaultTarget)
                            G.SpeakAsync(t.Name);
                        G.SpeakAsync(GetDamage(damage) + " damage!");
                    }
                    if (!a.Dead && damage > 0)
                        SurveyDamage(t, attr.Caster, a, p, i, damage);
                    CheckLifeSigns(a, false);
                    // Once the target dies, the remaining parts are not processed for it.
                    if (a.Dead)
                    {
                        SetDeathDetails(attr.Caster, a, null, attr.Spell, this);
                        DeathCleanUp(a);
                        AddScore(attr.Caster, a);
                        SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("bodyfall"), 0));
                        break;
                    }
                }
                if (heroes.Contains(attr.Caster))
                {
                    damageMultiplier = heroDefaultDamageMultiplier;
                }
                else
                {
                    damageMultiplier = foeDefaultDamageMultiplier;
                }
                criticalHit = false;
                // Health status is spoken only for a living target above 30% health.
                if (a.HealthRatio > 0.3F && !a.Dead)
                {
                    G.SpeakAsync(a.HealthCondition);
                }
            }
            SoundManager.Play();
            CheckBattleCompletion(player);
        }
        /// <summary>
        /// Removes conditions whose instigator is the dead actor and that are marked to fade when
        /// the instigator dies.
        /// </summary>
        public void DeathCleanUp(Actor actor)
        {
            if (SpellsTracker != null)
            {
                IEnumerable<ConditionMold> conds = SpellsTracker.ActiveConditions.Where(c => c.Value.FadesWhenInstigatorDies && c.Value.Instigator.ID == actor.ID).Select(c => c.Value);
                foreach (ConditionMold c in conds)
                {
                    c.Remove();
                }
            }
        }
        /// <summary>
        /// Only Beneficial counts as friendly; every other disposition, including Helpful, returns
        /// false.
        /// </summary>
        public static bool IsFriendlySpell(MagicMold spell)
        {
            Disposition d = spell.Disposition;
            switch (d)
            {
                case Disposition.Beneficial:
                    {
                        return true;
                    }
                case Disposition.Helpful:
                    {
                        return false;
                    }
                case Disposition.Harmless:
                    {
                        return false;
                    }
                case Disposition.Harmful:
                    {
                        return false;
                    }
                case Disposition.Hurtful:
                    {
                        return false;
                    }
            }
            return false;
        }
        /// <summary>
        /// Victory requires no living foes and an active battle. Clearing active early means later
        /// calls do not award anything again. Otherwise it checks for a party wipe that ends the
        /// game.
        /// </summary>
        public void CheckBattleCompletion(Player p)
        {
            if (!EnemiesPresent() && active)
            {
                // Defeating any dragon sets DefeatedDragon and adds the key-item unlockable with
                // Id 2 to the unlocked list if it is not already there.
                if (foes.Where(f => f.Race.MonsterType == MonsterTypes.Dragon).Count() > 0)
                {
                    G.SpeakAsync("You've defeated the dreaded dragon!");
                    p.DefeatedDragon = true;
                    Unlockable u = unlockedList.Where(a => a.ID == G.GameData.KeyItemUnlockables.Where(i => i.Id == 2).FirstOrDefault().Id).FirstOrDefault();
                    if (u == null)
                    {
                        //one is not already unlockedl
                        unlockedList.Add(new Unlockable { ID = G.GameData.KeyItemUnlockables.Where(i => i.Id == 2).FirstOrDefault().Id, Description = G.GameData.KeyItemUnlockables.Where(i => i.Id == 2).FirstOrDefault().Description, Name = G.GameData.KeyItemUnlockables.Where(i => i.Id == 2).FirstOrDefault().Name, Type = UnlockableTypes.Job, Unlocked = true, UnlockedObject = (int)Jobs.FortuneTeller });
                        unlockedList.Save();
                        G.SpeakAsync("You've unlocked the Crystal Card key item. The Fortune Teller job is now available.");
                    }
                }
                if (EncounterExploit != null && EncounterExploit != "")
                {
                    player.Exploits.Add(EncounterExploit);
                }
                active = false;
                // Ammunition on the ground that matches a hero's wielded ammo weapon goes back to
                // the player. Items are collected first and removed afterwards so the ground list
                // is not changed while it is being enumerated.
                foreach (Actor hero in player.Hero)
                {
                    foreach (Item w in hero.GetWieldedWeapons(QualityTypes.NoBody))
                    {
                        if (w.UsesAmmo)
                        {
                            List<Item> remove = new List<Item>();
                            foreach (Item z in Player.GetPlayerLocationInventory().Items.Where(z => z.Type == ItemType.Ammunition && z.StackType == w.AmmoType))
                            {
                                Inventory.PlayerItemAdd(player, z);
                                remove.Add(z);
                            }
                            foreach (Item i in remove) { Player.GetPlayerLocationInventory().Items.Remove(i); }
                        }
                    }
                }
                //remove the summoned allies after combat
                foreach (Actor hero in heroes)
                {
                    //remove all cloned and phantom ally status ailments, kill them.
                    if (hero.SummonedBy != null && hero.IsPhantom)
                    {
                        hero.SummonedBy.SummonedAllies.Remove(hero);
                        hero.SummonedBy = null;
                    }
                    // Clones and phantoms have their effects cleared and are killed when the
                    // battle ends.
                    if (hero.IsClone || hero.IsPhantom)
                    {
                        spellTracker.ClearEffectsOn(hero);
                        hero.Kill();
                    }
                }
                Player.GetPlayerLocationInventory().CombineStackableItems();
                spellTracker.AuditAfterBattle();

                // Experience is the sum of all foes' danger levels times
                // Experience_Per_Danger_Level. For example, danger levels 2 and 3 give 5 times the
                // rate. The kill count adds every foe.
                double totalExp = foes.Sum(i => i.DangerLevel);
                player.KillsPerFloor[player.Floor]+= foes.Count;
                totalExp *= G.Experience_Per_Danger_Level;
                G.SpeakAsync(Math.Round(totalExp, 0) + " experience awarded!");
                long gold = Foes.Select(g => g.Gold).Sum();
               if (gold > 0)
                {
                    G.soundBank.PlayCue("Coins");
                    G.SpeakAsync("Collected " + gold + " gold!");
                    player.Gold += gold;
                }
                // Every hero is reset, but dead heroes get no standing, experience or level-up.
                foreach (Actor hero in p.Hero)
                {
                    //turn the actor invincibility off
                    hero.ResetBattle();
                    if (hero.Dead)
                        continue;
                    if (hero.CanStand)
                        hero.BodyPosition = BodyPositions.Standing;
                    if (hero.GainsExperience)
                    {
                        // Experience is scaled by the hero's penalty. The threshold rows are read
                        // once for the level the hero had when the loop starts, so each row can
                        // raise the level by one. Example: a level 3 hero needing 500 with 520
                        // experience reaches level 4.
                        hero.Experience += (long)(totalExp * hero.ExperiencePenalty);
                        IQueryable<long?> thresholds = from experience in G.GameData.ExperienceTables
                                                where hero.ExperienceLevel == experience.Level
                                                select experience.Experience_needed;
                        foreach (long? exp in thresholds)
                        {
                            if (hero.Experience >= (exp))
                            {
                                hero.ExperienceLevel += 1;
                                G.SpeakAsync(hero.Name + " has attained level " + hero.ExperienceLevel + "!");
                                hero.LevelUp();
                                
                            }
                        }
                    }
                }
                //erase all items that were removed from others.
                //turns out they're duplicated for some reason? Distinct fixes this.

                var toRemoveF = p.Hero.SelectMany(h => h.Body, (h, t) => new { h, t }).Where(a => a.t.Wearing && a.t.Worn.IsPhantom).Select(a => new { Actor = a.h, Item = a.t.Worn }).Union(p.Hero.SelectMany(h => h.Body, (h, t) => new { h, t }).Where(a => a.t.Wielding && a.t.Equipped.IsPhantom).Select(a => new { Actor = a.h, Item = a.t.Equipped })).Distinct().ToList();
                foreach (var item in toRemoveF)
                {
                    item.Actor.Remove(item.Item);
                    Inventory.PlayerItemRemove(item.Item);
                }
                // Any phantom items left in the player's inventory are removed too.
                List<Item> _toRemoveF = Inventory.PlayerInventory(p).Items.Where(i => i.IsPhantom).ToList();
                foreach (Item item in _toRemoveF)
                {
                    Inventory.PlayerItemRemove(item);
                }
                // Outcomes specific to the encounter type. typeObject must be a Room for the
                // room-based types.
                switch (type)
                {
                    case EncounterTypes.Lair:
                        Room r = (Room)typeObject;
                                r.EncounterActive = false;
                                Quest quest = player.Quests.Where(q => q.RoomID == r.ID && q.Floor == player.Floor).FirstOrDefault();
                        break;
                    // The final battle may have no room. Winning plays the ending narration, music
                    // and credits and sets WonGame.
                    case EncounterTypes.FinalBattle:
                        Room rm = (Room)typeObject;
                        if (rm != null)
                        {
                            rm.EncounterActive = false;
                        }
                        
                        Media.FadeOutAndGoto(G.MainTheme, G.Fade_Quick);
                        try
                        {
                            G.SpeakNoAsync("The lich floats softly to the ground in a cloud of ash. The princess Alyssa was unceremoniously killed here thousands of years ago. She must have been very strong willed, for the lich only seek powerful souls. There before you is the entrance to the lost city, buried beneath sand and rock for so long. Having been covered in a great cataclysm, it now sits precariously amongst an underground sea, its passages damp and flooded. It must have been magnificent. After spending some time searching amongst the ruins, you discover no path that isn't blocked by turbulent salty sea water, although, doubling back, you manage to squeeze through a hollowed out tunnel filled with tide pools. A sandy wall crumbles away as you push against it and a blast of humid air knocks you back. You can smell the ocean. You can hear waves crashing against the rocks. On a beach adorning an ancient sea surrounded by tall snow-capped mountains, you have emerged. Having been thrown into the dungeon at the top of mountain, you somehow made your way down. The hard way. The impossible way. And now you hold a secret that no one else in the whole of the world knows. Perhaps you'll return here to descend into the city proper. But that can wait. Freedom beckons!");
                        }
                        catch
                        {
                        }
                        Media.FadeOutAndGoto(G.MusicFinal, G.Fade_Quick);
                        Credits.PlayCredits();
                        player.Exploits.Add("Escaped the dungeon!");
                        WonGame = true;
                        break;
                    // The town battle grants the town portal ability.
                    case EncounterTypes.TownBattle:
                        G.SpeakAsync("You prevented the town gates from being breached. Before continuing inside, you find a small orb clutched in the hands of a vanquished gate guard.");
                        G.SpeakAsync("You can now create portals to town. Press F1 to create a town portal once the orb has re-charged.");
                        player.HasTownPortal = true;
                        player.Exploits.Add("Defended a town's gates from sure breach.");
                        break;
                    // The rescued friendlies join the party only if AllDead is false for the
                    // heroes. The room is cleared and removed from the dungeon either way.
                    case EncounterTypes.Rescue:
                        Room _r = (Room)typeObject;
                                if (!AllDead(heroes))
                                {
                                    G.SpeakAsync("You release " + _r.Friendlies[0].Name + ".");
                                    G.SpeakAsync("As a sign of gratitude, " + _r.Friendlies[0].Name + " joins your group.");
                                    player.Exploits.Add("Rescued a " + _r.Friendlies[0].Race.Name + " " + _r.Friendlies[0].Job[0].Name + " on the " + (player.Floor + 1) + SH.strd(player.Floor + 1) + " floor. ");
                                    foreach (Actor hero in _r.Friendlies)
                                    {
                                        hero.ControlledBy = player;
                                        hero.IsPlayerCharacter = true;
                                        player.Hero.Add(hero);
                                    }
                                }
                                _r.Friendlies.Clear();
                                dungeon.RemoveRoomLair(_r);
                                _r.EncounterActive = false;
                        break;
                    // Throws if no quest matches this room and floor. Score rises by QuestScore
                    // times (1 + Difficulty): for example 100 at difficulty 2 gives 300. Item and
                    // gold rewards follow, and the quest is then deallocated.
                    case EncounterTypes.Quest:
                        Room _rm = (Room)typeObject;
                                _rm.EncounterActive = false;
                                Quest _quest = player.Quests.Where(q => q.RoomID == _rm.ID && q.Floor == player.Floor).FirstOrDefault();
                                if (_quest == null)
                                    throw new Exception("Encounter is a quest type with no matching quest.");
                                player.QuestsCompleted += 1;
                                player.Score += G.QuestScore + (G.QuestScore * _quest.Difficulty);
                                G.SpeakAsync("The quest notice vanishes in a puff a smoke. ");
                                if (_quest.ItemReward.Count > 0)
                                {
                                    G.SpeakAsync(_quest.ItemReward.GetSAPIList() + " appear in a flash of light on the floor.");
                                    foreach (Item item in _quest.ItemReward)
                                    {
                                        Player.GetPlayerLocationInventory().Items.Add(item);
                                    }
                                }
                                if (_quest.GoldReward > 0)
                                {
                                    G.soundBank.PlayCue("Coins");
                                    G.SpeakAsync("Awarded " + _quest.GoldReward + " gold!");
                                    player.Gold += _quest.GoldReward;
                                }
                                _quest.Completed = true;
                                _quest.Deallocate();
                        break;
                }
                OnEncounterCompleted(new EncounterEventArgs ());
            }
            else
            {
                //this is considered a game over condition now, which is theoretically impossible in this context
                //because the menus will check for the next hero's dead status and push the player back to the
                //start menu. This is left in to trap errors in the system like it should be.
                //Besides, it's better than having an infinite battle.
                if (AllDead(heroes) && active)
                {
                    //sometimes this gets triggered where it shouldn't be, and all the AI guys are excluded from it.
                    var aifighters =  p.Hero.Where(a => !a.Dead && a.ForcedAI);
                    // A party wipe is treated as defeat only when no living ForcedAI hero remains
                    // in the player's party.
                    if (aifighters.Count() == 0)
                    {
                        active = false;
                        PlayerDefeatCleanUp(p);
                        OnPlayerDefeated(new EncounterEventArgs { Heroes = heroes, Foes = foes });
                    }
                }

            }
        }

        /// <summary>
        /// AI-only and turned actors count as down. An empty list, or a list whose only survivor is
        /// AI-only, returns true.
        /// </summary>
        public bool AllDead(List<Actor> list)
        {
            foreach (Actor a in list)
                if (!a.Dead && !a.AIOnly && !a.Turned)
                    return false;
            return true;
        }

        public List<Combatant> FriendlyCombatants
        {
            get
            {
                return friendlyCombatants;
            }
            set
            {
                friendlyCombatants = value;
            }
        }

        /// <summary>
        /// The menu value j is the combatant's index in enemyCombatants, counting skipped entries,
        /// so selections stay aligned with that list. Hidden foes are left out unless every foe is
        /// dead or hidden; then living hidden foes are listed.
        /// </summary>
        public List<MenuItem> EnemyMenu()
        {
            int j = 0;
            List<MenuItem> enemies = new List<MenuItem>();
            int dead = enemyCombatants.Where(n => n.Fighter.Dead || spellTracker.EffectActiveOnActor(SpellEffects.Hidden,n.Fighter)).Count();
            bool allDead = false;
            if (dead == enemyCombatants.Count)
            {
                allDead = true;
            }
            foreach (Combatant n in enemyCombatants)
            {
                if (!n.Fighter.Dead)
                {
                    if (!spellTracker.EffectActiveOnActor(SpellEffects.Hidden, n.Fighter) || allDead)
                    {
                        enemies.Add(new MenuItem(n.BattleName, j, n.Fighter));
                    }
                }
                j++;
            }
            return enemies;
        }

        /// <summary>
        /// Returns the first queued hero's battle menu when the real-time queue has one; otherwise
        /// the current menu's previous menu.
        /// </summary>
        public Menu GetActiveMenu(Menu currentMenu)
        {
            if (battleQueue.Count > 0)
            {
                return battleQueue.Peek().GetBattleMenu();
            }
            else
            {
                return currentMenu.PreviousMenu;
            }
        }

        /// <summary>
        /// True while any foe is not dead. An empty foe list gives false.
        /// </summary>
        public bool EnemiesPresent()
        {
            foreach (Actor e in Foes)
            {
                if (!e.Dead)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The initial Random value is overwritten with None, and each held key overrides the ones
        /// checked before it. For example, holding 8 and 6 together gives Right.
        /// </summary>
        public PartLocation Target(KeyboardState kbs)
        {
            PartLocation loc = PartLocation.Random;
            loc = PartLocation.None;
            if (kbs.IsKeyDown(Keys.NumPad8) || kbs.IsKeyDown(Keys.D8))
            {
                loc = PartLocation.Head;
            }
            if (kbs.IsKeyDown(Keys.NumPad5) || kbs.IsKeyDown(Keys.D5))
            {
                loc = PartLocation.Torso;
            }
            if (kbs.IsKeyDown(Keys.NumPad4) || kbs.IsKeyDown(Keys.D4))
            {
                loc = PartLocation.Left;
            }
            if (kbs.IsKeyDown(Keys.NumPad6) || kbs.IsKeyDown(Keys.D6))
            {
                loc = PartLocation.Right;
            }
            if (kbs.IsKeyDown(Keys.NumPad1) || kbs.IsKeyDown(Keys.D1))
            {
                loc = PartLocation.LowerLeft;
            }
            if (kbs.IsKeyDown(Keys.NumPad3) || kbs.IsKeyDown(Keys.D3))
            {
                loc = PartLocation.LowerRight;
            }
            
            return loc;
        }

        /// <summary>
        /// Below 1 is "Light", above 100 is "Extreme", and anything else is floored: 42.7 gives
        /// "42" and exactly 100 gives "100".
        /// </summary>
        public static string GetDamage(float damage)
        {
            if (damage < 1)
            {
                return "Light";
            }
            else if (damage > 100)
            {
                return "Extreme";
            }
            return Math.Floor(damage).ToString();
        }
        /// <summary>
        /// Part effects apply only once the part is at zero HP or below, and -MaxHP is the break
        /// line. Example with MaxHP 10: at -4 the part is mangled; at -12 a wielded crush on a
        /// rigid part shatters it without the mangled message. OnHit is raised whether or not the
        /// part broke.
        /// </summary>
        public void SurveyDamage(Part part, Actor attacker, Actor target, Part weapon, Item item, float damage)
        {
            if (part.HP <= 0)
            {
                bool metBreakCondition = false;
                if (part.HP > (part.MaxHP * -1) || (item.Parameters.AttackType == AttackTypes.Slash && !part.Severable) || (item.Parameters.AttackType == AttackTypes.Crush && !part.Rigid))
                {
                    G.SpeakAsync(SH.The(target) + target.Name.Trim() + "'s " + part.Name + " is mangled! ");
                }
                if (part.HP <= (part.MaxHP * -1) && part.Rigid && (weapon.Wielding || item.Parameters.BodyWeaponType != BodyWeaponTypes.None) && (item.Parameters.AttackType == AttackTypes.Crush))
                {
                    part.Broken = true;
                    G.SpeakAsync(SH.The(target) + target.Name.Trim() + "'s " + part.Name + " is shattered! ");
                }
                if (part.HP <= (part.MaxHP * -1) && part.Severable && (weapon.Wielding || item.Parameters.BodyWeaponType != BodyWeaponTypes.None) && (item.Parameters.AttackType == AttackTypes.Slash))
                {
                    part.Severed = true;
                    metBreakCondition = true;
                    if (item.Parameters.BodyWeaponType == BodyWeaponTypes.Bite)
                    {
                        G.SpeakAsync(SH.The(target) + target.Name.Trim() + "'s " + part.Name + " is bitten off! ");
                        // A bitten-off part is swallowed about 10% of the time, and then
                        // metBreakCondition is false when passed to RemoveFromDamage.
                        if (MyMath.RandomNumber(0.0, 1.0) > 0.9)
                        {
                            G.SpeakAsync(SH.The(attacker) + attacker.Name + " swallows " + target.Name.Trim() + "'s " + part.Name + "! ");
                            metBreakCondition = false;
                        }
                        else
                        {
                            G.SpeakAsync(SH.The(attacker) + attacker.Name + " spits " + target.Name.Trim() + "'s " + part.Name + " on to the ground! ");
                        }
                    }
                    else
                        G.SpeakAsync(SH.The(target) + target.Name.Trim() + "'s " + part.Name + " arcs through the air! ");
                }
                target.RemoveFromDamage(part, metBreakCondition);
            }
            //fix for white knight being broken all the time.
            EncounterEventArgs args = new EncounterEventArgs(target, attacker, item, part);
            OnHit(args);
        }

        /// <summary>
        /// For a dead target it triggers special drops, undoes any turn, activates a linked major
        /// encounter and kills the actor. Audit calls skip the defeat speech and then check battle
        /// completion.
        /// </summary>
        void CheckLifeSigns(Actor target, bool isAudit)
        {
            if (target.Dead)
            {
                target.CheckForSpecialDrops(unlockedList);
                ReverseTurned(target);
                if (!isAudit)
                G.SpeakAsync(SH.The(target) + target.Name + " has been defeated.");
                if (target.Major_Encounter != null)
                    target.Major_Encounter.SetActive();
                target.Kill();
            }
            if (isAudit)
                CheckBattleCompletion(player);
        }

        /// <summary>
        /// Dead when HP is at or below MaxHP times Threshold, for example 5 or less with MaxHP 50
        /// and Threshold 0.1, or when any fatal part is useless.
        /// </summary>
        public static bool IsTargetDead(Actor target)
        {
            if (target.HP <= target.MaxHP * target.Threshold)
            {
                return true;
            }
            foreach (Part p in target.Body)
            {
                if (p.Fatal && p.Useless)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The escape chance is 0.5 times the fastest living hero's speed over the fastest living
        /// foe's. For example, 8 against 10 gives 40%. With no living foes the ratio is infinite
        /// and escape always succeeds.
        /// </summary>
        public void Flee(Player p)
        {
            float partyMaxSpeed = 0;
            float foeMaxSpeed = 0;
            G.SpeakAsync(SH.The(heroInAction) + heroInAction.Name + " makes a break for it, ");
            foreach (Actor h in p.Hero)
            {
                if (h.Speed > partyMaxSpeed && !h.Dead)
                    partyMaxSpeed = h.Speed;
            }
            foreach (Actor f in foes)
            {
                if (f.Speed > foeMaxSpeed && !f.Dead)
                    foeMaxSpeed = f.Speed;
            }
            float partyPercentageOfFoeSpeed = partyMaxSpeed / foeMaxSpeed;
            float escapeSuccess = .5F * partyPercentageOfFoeSpeed;
            G.Debug.Add("Escape percent chance: " + (escapeSuccess * 100));
            int random = MyMath.RandomInt(0, 100);
            if (random < escapeSuccess * 100)
            {
                G.SpeakAsync(" and manages to escape!");
                active = false;
                foreach (Actor h in p.Hero)
                {
                    h.ResetBattle();
                }
                OnEncounterCompleted(new EncounterEventArgs());
            }
            else
            {
                G.SpeakAsync(" but can't get away!");
            }
        }
        public void ChangeStance(Actor hero, StanceType st)
        {
            hero.Stance = st;
            if (st == StanceType.Defensive)
            {
                G.SpeakAsync(SH.The(hero) + hero.Name + " braces for attack!");
            }
        }
        /// <summary>
        /// Only a sitting actor that can stand gets up; flyers are announced as taking flight.
        /// </summary>
        public void StandUp(Actor hero)
        {
            if (hero.CanStand && hero.BodyPosition == BodyPositions.Sitting)
            {
                hero.BodyPosition = BodyPositions.Standing;
                if (hero.CanFly)
                    G.SpeakAsync(SH.The(hero) + hero.Name + " takes flight.");
                else
                    G.SpeakAsync(SH.The(hero) + hero.Name + " gets back up. ");
            }
        }

        public delegate void EncounterEventHandler(object sender, EncounterEventArgs e);
    }
}
