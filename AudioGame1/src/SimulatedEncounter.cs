using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// Runs a whole campaign inside the constructor. TeamOne holds the heroes and TeamTwo the
    /// monsters drawn by GetGroup. Turn order comes from fightQueue, with one actor acting per
    /// FightRound call.
    /// </summary>
    public class SimulatedEncounter
    {
        List<Actor> teamOne = new List<Actor>();
        List<Actor> teamTwo = new List<Actor>();
        List<Actor> dungeonPopulation = new List<Actor>();
        /// <summary>
        /// Turn order for the current battle. Actors rejoin at the back after acting, and dead ones
        /// drop out when they are dequeued.
        /// </summary>
        Queue<Actor> fightQueue = new Queue<Actor>();
        CombatEngine combatEngine = new CombatEngine();
        bool verbose = false;
        bool battleCompleted = false;
        /// <summary>
        /// Set by GetGroup when the current floor's population is empty; read and reset once per
        /// pass of the main loop.
        /// </summary>
        bool genocide = false;
        bool campaignCompleted = false;
        public List<Actor> TeamOne
        {
            get { return teamOne; }
            set { teamOne = value; }
        }
        public List<Actor> TeamTwo
        {
            get { return teamTwo; }
            set { teamTwo = value; }
        }

        //Play through a complete encounters, from beginning to end
        public SimulatedEncounter(List<Actor> heroes, DungeonPopulation dp)
        {
            // The heroes list is used by reference as teamOne, so all damage, deaths, gear and
            // records land on the caller's actors.
            SpellTracker spellTracker = G.SpellTracker;
            teamOne = heroes;
            //Start at the top level population of the dungeon
            int dungeonDepth = 0;
            int encounter = 0;
            dungeonPopulation = dp.GetPopulation(dungeonDepth);
            //Play through multiple battles, until all the heroes are dead or someone wins
            do
            {
                //Every so many encounters, go deeper into the dungeon
                encounter++;
                // With Encounters_Per_Floor at 3, the top floor runs encounters 1 to 3 and the
                // fourth moves down. Since the counter resets to 0, that battle counts as
                // encounter 0 of the new floor.
                if (encounter > G.Encounters_Per_Floor)
                {
                    // Depth stays within 0..Max_Dungeon_Depth-1. Once at the bottom, passing the
                    // limit only reloads the same floor's population.
                    if (dungeonDepth < G.Max_Dungeon_Depth - 1)
                        dungeonDepth++;
                    encounter = 0;
                    dungeonPopulation = dp.GetPopulation(dungeonDepth);
                }
                //Get group, scanning and culling the possible enemies
                GetGroup(dungeonPopulation);
                //Or if you've killed everyone on this level, go deeper
                if (genocide)
                {
                    // The flag is cleared first so one empty draw causes a single move. The
                    // campaign only completes when the deepest floor runs out of monsters.
                    genocide = false;
                    if (dungeonDepth < G.Max_Dungeon_Depth - 1)
                    {
                        dungeonDepth++;
                        dungeonPopulation = dp.GetPopulation(dungeonDepth);
                    }
                    else
                        //Or grind up to the top level and finish off the boss
                        campaignCompleted = true;

                }
                //Enqueue the actors, which will determine who gets to attack first
                fightQueue.Clear();
                // Heroes are queued before monsters, each side in list order, so heroes always
                // take the first turns.
                foreach (Actor a in teamOne)
                {
                    fightQueue.Enqueue(a);
                }
                foreach (Actor a in teamTwo)
                {
                    fightQueue.Enqueue(a);
                }
                //Play through multiple rounds, until one side wins
                battleCompleted = false;
                // FightRound handles one actor per call. The battle ends when an actor dequeued
                // alive finds no living enemy.
                do
                {
                    FightRound(spellTracker);
                } while (!battleCompleted);
                //Distribute the spoils to the winning team
                DistributeSpoils(dungeonDepth);
                //Rest, recover, and apply any other End of Round spell effects
                CleanUpBattle();
                //Stop if it's a total loss, or if you've won
            } while (LivingOpponents(heroes)&&!campaignCompleted);

            //Battle concluded
            G.Debug.Add("Battle concluded.");
            if(campaignCompleted)
                G.Debug.Add("Heroes are victorious!");
            //Story time
            foreach (Actor a in heroes)
            {
                G.Debug.Add("Party advanced " + dungeonDepth + " floor(s).");
                G.Debug.Add("- " + a.Name.Trim() + "'s achievements -");
                foreach (string s in a.Record.Events)
                {
                    G.Debug.Add(s);
                }
                // Tally keys are the race names of unnamed kills; named kills appear in Events
                // instead.
                foreach (string s in a.Record.Tally.Keys)
                {
                    G.Debug.Add("Slain: ");
                    G.Debug.Add(a.Record.GetTally(s) + " " + s.ToString());
                }
            }
        }

        //Evenly distribute the weapons and coin collected to specified team
        void DistributeSpoils(int floor)
        {
            //If team 1 is alive, give them the spoils
            List<Actor> losers;
            List<Actor> winners;
            // The side with anyone still alive keeps its gear. The other side's gear is pooled,
            // and only Named actors on the surviving side draw from it.
            if (LivingOpponents(teamTwo))
            {
                losers = teamOne;
                winners = teamTwo;
            }
            else
            {
                losers = teamTwo;
                winners = teamOne;
            }
            //Scan for Named Opponents (VIPs)
            List<Actor> vip = GetVIPs(winners);
            //Presort the spoils and pool everything together
            List<Item> itemsPool = PoolSpoils(losers);
            // VIPs choose in list order, so earlier ones get first pick of the pool.
            foreach (Actor a in vip)
            {
                List<Item> wantedItems = a.GetBestFrom(itemsPool);
                foreach (Item item in wantedItems)
                {
                    // Equip returns whatever the new item displaced; null or an empty list means
                    // nothing was taken off.
                    List<Item> removed = a.Equip(item);
                    //If they were using something weaker, add it to the pool
                    if (removed != null && removed.Count > 0)
                    {
                        G.Debug.Add(a.Name + " replaces " + removed.Count + " items to use " + item.Name + ".");
                        // Displaced items go back into the pool for later VIPs or the cache. They
                        // also leave the wearer's inventory so no item is held in two places.
                        itemsPool.AddRange(removed);
                        for (int i = 0; i < removed.Count; i++)
                        {
                            a.Inv.Items.Remove(removed[i]);
                        }
                        //Then remove the item from the pool
                        itemsPool.Remove(item);
                    }
                    else
                    {
                        G.Debug.Add(a.Name + " puts on " + item.Name + ".");
                        itemsPool.Remove(item);
                    }
                }
            }
            // Leftovers with Fame above 0 are stored in this floor's cache and the rest are
            // dropped. floor must be a valid index of DungeonCache.Cache.
            foreach (Item item in itemsPool)
            {
                if (item.Parameters.Fame > 0)
                {
                    DungeonCache.Cache[floor].Add(item);
                    G.Debug.Add("Added " + item.Name + " to cache floor " + floor + ".");
                }
            }
        }

        //Take off everything the team wears or wields and pool their items together
        List<Item> PoolSpoils(List<Actor> teamToStrip)
        {
            // Strips the given team and returns every item in their inventories, including ones
            // just taken off. The items stay in the owners' Inv lists.
            List<Item> spoils = new List<Item>();
            foreach (Actor a in teamToStrip)
            {
                IEnumerable<Part> equippedParts = a.Body.Where(p => p.Wielding || p.Wearing);
                foreach (Part p in equippedParts)
                {
                    if (p.Wearing)
                        a.Remove(p.Worn);
                    // Items flagged BodyItem are never unequipped.
                    if (p.Wielding && !p.Equipped.BodyItem)
                        a.Remove(p.Equipped);
                }
                foreach (Item item in a.Inv.Items)
                {
                    // Cleared so pooled items no longer count as in use.
                    item.InUse = false;
                    spoils.Add(item);
                }
            }
            return spoils;
        }

        //Scan dead human team for characters with names and titles
        List<Actor> GetVIPs(List<Actor> possibleVIPs)
        {
            // Dead or alive, anyone with Named set qualifies.
            List<Actor> vip = new List<Actor>();
            foreach (Actor a in possibleVIPs)
            {
                //If they have a name, they must be VIPs
                if (a.Named)
                    vip.Add(a);
            }
            return vip;
        }

        //Rest, recover, and apply any other End of Round spell effects
        void CleanUpBattle()
        {
           
        }

        //Look through remaining monsters and find one that isn't dead along with his posse
        void GetGroup(List<Actor> possibleEnemies)
        {
            // The previous group is cleared first, so an empty population leaves teamTwo empty.
            teamTwo.Clear();
            if (possibleEnemies.Count == 0)
            {
                genocide = true;
            }
            else
            {
                // RandomInt must return an index below Count, since the result indexes the list
                // directly.
                int random = MyMath.RandomInt(0, possibleEnemies.Count);
                Actor first = possibleEnemies[random];
                MonsterTemplate mt = MonsterTemplate.Template(first.Race.MonsterType);
                // Group size is drawn from the leader's MonsterTemplate range and truncated to
                // int. A size of 1 or less keeps just the leader.
                int groupSize = (int)MyMath.RandomNumber(mt.GroupRange.X, mt.GroupRange.Y);
                teamTwo.Add(first);
                if (groupSize > 1)
                {
                    List<Actor> sorted = Actor.Sort(first.Race.MonsterType, possibleEnemies);
                    // Caps extra members to what the candidate list holds besides the leader.
                    // Example: a roll of 5 with 3 candidates gives groupSize 2, so one member
                    // joins the leader. A roll of 5 with 10 candidates adds 4.
                    if (!(sorted.Count > groupSize - 1))
                    {
                        groupSize = sorted.Count - 1;
                    }
                    // groupSize drops to 0 or -1 when the candidate list has one entry or none,
                    // and then no members are added.
                    if (groupSize > 0)
                    {
                        // Removing the leader first keeps him from being picked twice.
                        sorted.Remove(first);
                        for (int i = 0; i < groupSize - 1; i++)
                        {
                            int randomGroupMember = MyMath.RandomInt(0, sorted.Count);
                            Actor groupmember = sorted[randomGroupMember];
                            // Each pick is removed so no actor joins the group twice. Picked
                            // actors stay in the population until they die.
                            sorted.Remove(groupmember);
                            teamTwo.Add(groupmember);
                        }
                    }
                }
                G.Debug.Add("Got a group of " + teamTwo.Count);
            }
        }


        //Add up the consequences, tally them up, and apply them 
        //Simulating TextAdventure's Sequences
        void ProcessResults(Actor attacker, Actor defender, Item weapon, Part targetPart, AttackResult result, float damage)
        {
            switch (result)
            {
                // The defender loses at most the part's remaining HP, while the part takes the
                // full damage. Example: 10 damage to a part with 4 HP takes 4 from the defender
                // and leaves the part at -6.
                case AttackResult.Hit:
                    if (verbose)
                        G.Debug.Add(attacker.Name + " hits " + defender.Name + " on the " + targetPart.Name + " with a " + weapon.Name + " dealing " + damage + " damage.");
                    //If the "If Killing Blow" threshold is greater than the part's HP then
                    //  Apply the threshold
                    if (damage > targetPart.HP)
                        defender.HP -= targetPart.HP;
                    //Else apply the damage
                    else
                        defender.HP -= damage;
                    // Part HP may go negative, and the depth below zero decides severing.
                    targetPart.HP -= damage;
                    //If the limb is sufficiently wounded, kill the limb
                    //  AND all other parts connected to that limb (cascading)
                    if (targetPart.HP <= 0)
                    {
                        // A part at 0 HP or less is useless. It is severed only when HP reaches
                        // -MaxHP from a slash on a severable part, e.g. at -10 for a part with
                        // MaxHP 10.
                        targetPart.Useless = true;
                        if (targetPart.UsedForCoordination)
                            defender.Coord -= targetPart.Coordination;
                        if (targetPart.Fatal)
                            defender.Dead = true;
                        //If the leg is useless, the guy falls down
                        if (targetPart.HP <= -targetPart.MaxHP && weapon.Parameters.AttackType == AttackTypes.Slash && targetPart.Severable)
                            targetPart.Severed = true;
                        // Losing balance only knocks a standing actor to Sitting; someone already
                        // down stays as they are.
                        if (targetPart.UsedForBalance)
                        {
                            if (!defender.HasBalance(targetPart))
                            {
                                if (defender.BodyPosition == BodyPositions.Standing)
                                {
                                    defender.BodyPosition = BodyPositions.Sitting;
                                }
                            }
                        }
                        //Cascading damage!  If you lose a limb, the parts connected to it
                        //are lost too and their remaining health is taken off.
                        //Lose your hand?  You bleed through your wrists.  Cut your head off?  You bleed through your neck.
                        if (targetPart.ConnectedTo.Count > 0)
                        {
                            // Only parts directly in ConnectedTo are lost. Their remaining HP
                            // comes off the defender, and death is checked after each one.
                            foreach (Part p in targetPart.ConnectedTo)
                            {
                                p.Useless = true;
                                if (p.HP > 0)
                                {
                                    defender.HP -= p.HP;
                                    // Death comes at or below a fraction of MaxHP, not at zero.
                                    // Example: MaxHP 50 with Threshold 0.2 dies at 10 HP or less.
                                    if (defender.HP <= (defender.MaxHP * defender.Threshold))
                                        defender.Dead = true;
                                }
                                if (p.UsedForBalance)
                                {
                                    if (!defender.HasBalance(p))
                                    {
                                        if (defender.BodyPosition == BodyPositions.Standing)
                                        {
                                            defender.BodyPosition = BodyPositions.Sitting;
                                        }
                                    }
                                }
                            }
                        }

                    }
                    //If the damage exceeds total health, it's "Kill" message
                    //Tell Battle to move the dead body
                    if (defender.HP <= (defender.MaxHP * defender.Threshold))
                        defender.Dead = true;
                    if(verbose)
                        if (targetPart.Severed)       
                            G.Debug.Add("...chopping off a " + targetPart.Name);
                    // Removing the dead from dungeonPopulation keeps GetGroup from drawing them
                    // again. Heroes are not in that list, so nothing is removed for them.
                    if (defender.Dead)
                    {
                        defender.DeathDetails.KilledBy = attacker;
                        defender.DeathDetails.DateDied = Calendar.Today;
                        defender.DeathDetails.DeathBy = WaysToDie.Battle;
                        defender.DeathDetails.WeaponUsed = weapon;
                        if (verbose)
                            G.Debug.Add(SH.The(defender) + defender.Name + " has died.");
                        if (dungeonPopulation.Contains(defender))
                            dungeonPopulation.Remove(defender);
                        //If it's a VIP, notify everyone
                        if (defender.Named)
                        {
                            // A named kill goes into the attacker's event log. It also adds the
                            // victim's Fame to the attacker and to each non-body weapon he wields.
                            // Other kills only count toward the race tally.
                            attacker.Record.Events.Add("Defeated " + defender.Name + " aged " + defender.BirthDay.Age() + ".");
                            attacker.Fame += defender.Fame;
                            foreach (Item i in attacker.GetWieldedWeapons(QualityTypes.NoBody))
                            {
                                i.AddFame(defender.Fame);
                            }
                        }
                        else
                        {
                            attacker.Record.AddTally(defender.Race.Name);
                        }
                    }
                    break;
                //If it was a success, fail, absorb, or deflect, process texts
                case AttackResult.Miss:
                    if (verbose)
                        G.Debug.Add(attacker.Name + " misses " + defender.Name);
                    break;
                case AttackResult.Absorbed:
                    if (verbose)
                        G.Debug.Add(attacker.Name.Trim() + "'s attack absorbed by defender's armor");
                    break;
                case AttackResult.Deflected:
                    if (verbose)
                        G.Debug.Add(attacker.Name.Trim() + "'s attack deflected by defender");
                    break;


            }
        }

        //Returns the TeamOne if they passed a team two, vice versa
        List<Actor> EnemyTeam(Actor me)
        {
            // Anyone not in teamOne is treated as a teamTwo member.
            if (teamOne.Contains(me))
                return teamTwo;
            else
                return teamOne;
        }

        //Process the Turn of one Actor and put them at the back of the queue
        public void FightRound(SpellTracker tracker)
        {
            //Check for battle end conditions
            //One team is dead
            Actor attacker = fightQueue.Dequeue();
            // A dead actor returns without being queued again, so it leaves the turn order for
            // good.
            if (attacker.Dead)
                return;
            // The actor who finds no living enemy ends the battle and is not re-queued; the queue
            // is rebuilt before the next battle.
            if (!LivingOpponents(EnemyTeam(attacker)))
            {
                battleCompleted = true;
            }
            else
            {
                List<Actor> enemies = EnemyTeam(attacker);
                List<Actor> allies = enemies == teamOne ? teamTwo : teamOne;
                Action currentAction = attacker.AI.ChooseAction(enemies, allies, null, attacker, null, true, tracker, new Encounter() { SpellsTracker = G.SpellTracker });
                // The target is picked separately from the action and receives every attack this
                // turn until it dies.
                Actor defender = attacker.AI.GetTarget(EnemyTeam(attacker));
                if(verbose)
                    if (attacker.BodyPosition == BodyPositions.Sitting)
                        G.Debug.Add("[FROM GROUND] ");
                switch (currentAction.Type)
                {
                    case ActionType.Attack:
                        // Makes one attack per wielded weapon while the defender lives, each
                        // resolved and applied before the next.
                        List<Item> attackWeapons = attacker.GetWieldedWeapons(QualityTypes.Any);
                        foreach (Item w in attackWeapons)
                        {
                            if (defender.Dead)
                                break;
                            // A normal attack asks for a part with PartLocation.None; a desperate
                            // attack aims at the part FindBestFatalPart picks.
                            Part target = defender.GetPartFromLocation(PartLocation.None);
                            AttackData killData = combatEngine.Attack(new AttackAttributes() { Item = w, TargetPart = target, Attacker = attacker, Defender = defender, Aimed = false, Thrown = false, Encounter = null });
                            float dam = killData.Damage;
                            AttackResult results = killData.Result;
                            ProcessResults(attacker, defender, w, target, results, dam);
                        }
                        break;
                    case ActionType.DesperateAttack:
                        if (verbose)
                            G.Debug.Add("[Desperate attack] ");
                        List<Item> desperateWeapons = attacker.GetWieldedWeapons(QualityTypes.Any);
                        foreach (Item w in desperateWeapons)
                        {
                            if (defender.Dead)
                                break;
                            Part target = attacker.AI.FindBestFatalPart(defender);
                            AttackData killData = combatEngine.Attack(new AttackAttributes() { Item = w, TargetPart = target, Attacker = attacker, Defender = defender, Aimed = false, Thrown = false, Encounter = null });
                            float dam = killData.Damage;
                            AttackResult results = killData.Result;
                            ProcessResults(attacker, defender, w, target, results, dam);
                        }
                        break;
                    case ActionType.Stand:
                        attacker.BodyPosition = BodyPositions.Standing;
                        if (verbose)
                            G.Debug.Add(attacker.Name + " stands up.");
                        break;
                }
                // Action types without a case still use up the turn and re-queue the actor.
                fightQueue.Enqueue(attacker);
            }
        }

        //Checks to see if there are any living opponents
        bool LivingOpponents(List<Actor> opponents)
        {
            // An empty list counts as having no living opponents.
            foreach (Actor a in opponents)
            {
                if (!a.Dead)
                    return true;
            }
            return false;
        }
    }
}
