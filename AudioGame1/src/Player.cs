/*
 * Holds the state of a party's run through the dungeon and turns it into an end-of-game summary.
 * Each new instance adds itself to a static list, and the static helpers treat the first entry as
 * the current player alongside a static current dungeon set by the enter, ascend and descend
 * methods. Per-floor data is kept in a fixed array of unexplored-cell lists and a kill-count list,
 * both sized from G.Max_Dungeon_Depth, plus a damage dictionary filled as floors record damage.
 * The Gold and Floor setters also keep running totals that the score text reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using System.Speech.Synthesis;
using System.Data.Linq.Mapping;

namespace AudioGame1
{
    [Serializable()]
    public class Player
    {
        
        /// <summary>
        /// Static, so it is shared by every instance and is not part of any serialized player.
        /// EnterDungeon, Ascend and Descend set it, and GetPlayerLocationInventory reads it.
        /// </summary>
        static public Dungeon currentDungeon;
        /// <summary>
        /// Every constructed Player is appended here and never removed by this class. GetPlayer
        /// always returns index 0, which is the first player ever built.
        /// </summary>
        public static List<Player> players=new List<Player>();        //  Tracks players

        public Cell KnownSecretLocation { get; set; }
        public int KnownSecretFloor { get; set; }

        /// <summary>
        /// Keyed by floor number. A floor's entry appears only when AddDamage first records
        /// something for it, so floors with no damage have no key.
        /// </summary>
        Dictionary<int, DamageContainer> damageByFloor = new Dictionary<int,DamageContainer>();
        public Dictionary<int, DamageContainer> DamageByFloor
        {

            get { return damageByFloor; }
            set { damageByFloor = value; }
         }

        
        /// <summary>
        /// The type code picks one of four counter pairs: a damage sum and a hit count that goes up
        /// by one per call. Any other code does nothing. On a floor with no entry yet, the indexer
        /// throws KeyNotFoundException and the catch creates the entry with that first hit.
        /// </summary>
        public void  AddDamage(int floor, long amount,int type)  // melee dealt=1, magic dealt=2  melee taken=3, magic taken=4
        {

            switch (type)
            {
                case 1:
                    try
                    {
                        damageByFloor[floor].MeleeDamageDealt += amount;
                        damageByFloor[floor].MeleeHitsDealt += 1;
                    }

                    catch
                    {
                        // Only the fields of this category are set. The other counters keep the
                        // container's defaults, and a later call of another type updates the same
                        // entry.
                        damageByFloor.Add(floor,
                            new DamageContainer()
                            {
                                MagicDamageDealt = 0,
                                MagicHitsDealt = 0,
                                MeleeDamageDealt = amount,
                                MeleeHitsDealt = 1
                            }
                            ); 
                    }
                break;
                case 2:
                try
                {
                    damageByFloor[floor].MagicDamageDealt += amount;
                    damageByFloor[floor].MagicHitsDealt += 1;
                }

                catch
                {
                    damageByFloor.Add(floor,
                        new DamageContainer()
                        {
                            MagicDamageDealt = amount,
                            MagicHitsDealt = 1,
                            MeleeDamageDealt = 0,
                            MeleeHitsDealt = 0
                        });
                }
                break;
                case 3:
                    try
                    {
                        damageByFloor[floor].MeleeDamageTaken += amount;
                        damageByFloor[floor].MeleeHitsTaken += 1;
                    }

                    catch
                    {
                        damageByFloor.Add(floor,
                            new DamageContainer()
                            {
                                MagicDamageTaken = 0,
                                MagicHitsTaken = 0,
                                MeleeDamageTaken = amount,
                                MeleeHitsTaken = 1
                            }
                            );
                    }
                break;
                case 4:
                try
                {
                    damageByFloor[floor].MagicDamageTaken += amount;
                    damageByFloor[floor].MagicHitsTaken += 1;
                }

                catch
                {
                    damageByFloor.Add(floor,
                        new DamageContainer()
                        {
                            MagicDamageTaken = amount,
                            MagicHitsTaken = 1,
                            MeleeDamageTaken = 0,
                            MeleeHitsTaken = 0
                        }
                        );
                }
                break;
            }
           
        }

        public List<Cheats> UsedCheatsList
        {
            get { return usedCheats; }
            set { usedCheats = value; }
        }
        /// <summary>
        /// GetScoreDetails sets the score to zero when this is true, after any hard-mode doubling.
        /// </summary>
        public bool UsedCheats { get; set; }                        // Track to determine if score is no problem
        
        public int LowestLevel { get; set; }

        
        public long TotalGoldHandled { get; set; }
        public int QuestsCompleted { get; set; }
          
        public List<string> Exploits
        {
            get { return exploits; }
            set { exploits = value; }
        }
        public bool HardMode { get; set; }      // Bonus to score and challenge to player
        public List<Quest> Quests
        {
            get { return quests; }
            set { quests = value; }
        }
        /// <summary>
        /// Only increases count toward TotalGoldHandled. Going from 100 to 150 adds 50, while going
        /// from 150 to 120 adds nothing, so spending never reduces the handled total.
        /// </summary>
        public long Gold
        {
            get { return gold; }
            set {
                var beforeValue = gold;
                gold = value;
                if (gold > beforeValue )
                {
                    TotalGoldHandled +=(gold - beforeValue);
                }
            }
        }

        public bool HasTownPortal { get; set; }
        public int LastTownPortal { get; set; }
        public Cell PostionBeforePort { get; set; }   // for town portal
        public int FloorBeforePort { get; set; }  // for town portal
        public bool PortalOpen { get; set; }  // for town portal
        public DungeonBranch BranchBeforePort { get; set; }

        public DungeonBranch CurrentDungeonBranch { get; set; }

        public List<int> KillsPerFloor
        {
            get { return killsPerFloor; }
            set { killsPerFloor = value; }
        }
        public  bool DefeatedDragon { get; set; }
        public List<StackType> IdentifiedGroups
        {
            get { return identifiedGroups; }
            set { identifiedGroups = value; }
        }

        public Guid GameID { get; set; }
        public bool QuitGame { get; set; }

        public GameDate DateEndedAdventure { get; set; }
        public GameDate DateStartedAdventure { get; set; }

        public long Score
        {
            get { return score; }
            set { score = value; }
        }




       
        public List<Cell> UpstairCells
        {
            get { return upstairCells; }
            set { upstairCells = value; }
        }
        public List<Cell> DownstairCells
        {
            get { return downstairCells; }
            set { downstairCells = value; }
        }



        /// <summary>
        /// Registering in the static list comes first, so the newest player is reachable through
        /// players even though GetPlayer returns only the first. The party always starts with one
        /// default Actor, and each floor index from 0 to Max_Dungeon_Depth minus 1 gets an empty
        /// cell list and a zero kill count.
        /// </summary>
        public Player()
        {

            players.Add(this);
            hero.Add(new Actor());
            for (int i = 0; i < G.Max_Dungeon_Depth; i++)
            {
                unexploredCells[i] = new List<Cell>();
                killsPerFloor.Add(0);
            }

        }
        /// <summary>
        /// Reads and writes the list for the current Floor, so Floor must lie between 0 and
        /// Max_Dungeon_Depth minus 1 or the array access throws.
        /// </summary>
        public List<Cell> UnexploredCells
        {
            get { return unexploredCells[Floor]; }
            set { unexploredCells[Floor] = value; }
        }
        /// <summary>
        /// Counts heroes that are alive and player-controlled, meaning neither AIOnly nor ForcedAI.
        /// So a party whose only survivors are AI-driven counts as defeated, and so does an empty
        /// party.
        /// </summary>
        public bool AllHeroesDefeated
        {
            get
            {
                var res = from a in hero where !a.Dead && !a.AIOnly && !a.ForcedAI select a;
                int count = res.Count();
                if (count == 0) return true;
                else return false;
            }
        }

        /// <summary>
        /// Fixed-length array. The constructor fills each slot, so no floor's entry is null after
        /// construction.
        /// </summary>
        List<Cell>[] unexploredCells = new List<Cell>[G.Max_Dungeon_Depth];
        List<Cell> upstairCells = new List<Cell>();
        List<Cell> downstairCells = new List<Cell>();

        List<StackType> identifiedGroups = new List<StackType>();
        List<Cheats> usedCheats = new List<Cheats>();

        long score = 0;
        long gold = 0;


        public int StepsSinceLastEncounter
        {
            get { return stepsSinceLastEncounter; }
            set { stepsSinceLastEncounter = value; }
        }
        public bool HasHeardRoomName
        {
            get { return hasHeardRoomName; }
            set { hasHeardRoomName = value; }
        }
        public bool HasBeenNotifiedForStairwell
        {
            get { return notifedStairwell; }
            set { notifedStairwell = value; }
        }

        /// <summary>
        /// LowestLevel keeps the highest floor number ever set. Moving from floor 5 back to floor 2
        /// leaves it at 5.
        /// </summary>
        public int Floor
        {
            get { return floor; }
            set {
                floor = value;
                if (floor > LowestLevel) LowestLevel = floor;
            }
        }
        public List<Actor> Hero
        {
            get { return hero; }
            set { hero = value; }
        }

       
        public bool BeenHere
        {
            get { return beenHere; }
            set { beenHere = value; }
        }
        public Point LastPosition
        {
            get { return lastPosition; }
            set { lastPosition = value; }
        }

        public Point Position
        {
            get { return position; }
            set { position = value; }
        }
        public Point Waypoint
        {
            get { return waypoint; }
            set { waypoint = value; }
        }


        /// <summary>
        /// Places the party in the first room, in list order, that is not marked Downstair. Room
        /// coordinates map to odd grid cells: room (3, 4) gives position (7, 9). If every room is a
        /// downstair room, the position stays as it was.
        /// </summary>
        public void EnterDungeon(Dungeon d)
        {
            currentDungeon = d;
            foreach (Room r in d.Rooms)
            {
                if (!r.Downstair)
                {
                     // The position field is written directly because Point is a struct. Setting X
                     // through the Position property would change only a returned copy.
                     position.X = ( r.X*2 + 1);
                     position.Y = ( r.Y*2 + 1);
                    

                    break;
                }
            }
        }
        /// <summary>
        /// Puts the party on the first downstair room of the dungeon being entered from below,
        /// using the same room-to-cell mapping as EnterDungeon.
        /// </summary>
        public void Ascend(Dungeon d)
        {
            currentDungeon = d;
            foreach (Room r in d.Rooms)
            {
                if (r.Downstair)
                {
                    position.X = ( r.X*2 + 1);
                    position.Y = ( r.Y*2 + 1);
                    break;
                }
            }
        }

        /// <summary>
        /// Puts the party on the first upstair room of the dungeon being entered from above. The
        /// position is unchanged if no room is marked Upstair.
        /// </summary>
        public void Descend(Dungeon d)
        {
            currentDungeon = d;
            foreach (Room r in d.Rooms)
            {
                if (r.Upstair)
                {
                    position.X = ( r.X*2 + 1);
                    position.Y = ( r.Y*2 + 1);
                    break;
                }
            }
        }
        public List<Actor> ActiveHeroes
        {
            // Includes AI-controlled heroes, unlike AllHeroesDefeated, and builds a new list on
            // every read, so adding to the result does not change the party.
            get { return (from h in hero where !h.Dead select h).ToList(); }
        }

        public List<AddedHero> AddedHeroes
        {
            get { return addedHeroes; }
            set { addedHeroes = value; }
        }

        List<Actor> hero = new List<Actor>();   // AKA Party

        Point position = new Point();
        Point lastPosition = new Point();
        Point waypoint = new Point();


        bool beenHere = false;
        bool notifedStairwell = false;
        int floor = 0;
        bool hasHeardRoomName = false;

        int stepsSinceLastEncounter = 0;

        List<Quest> quests = new List<Quest>();

        List<int> killsPerFloor = new List<int>();
        List<string> exploits = new List<string>();
        List<AddedHero> addedHeroes = new List<AddedHero>();

        
        /// <summary>
        /// Builds a text summary from the first hero's name, race, one or two jobs and crime, the
        /// adventure's duration, death descriptions, exploits and gold. It needs at least one hero
        /// with at least one job, and both adventure dates set.
        /// </summary>
        public string GetScoreDetails()
        {
            string result = "";
            
            // This changes the stored Score itself rather than a local copy, so the figure
            // appended at the end is the updated stored value.
            Score *= HardMode ? 2 : 1;
            if (UsedCheats) Score = 0;

            // The summary has two branches: with no controllable hero left it is an obituary, and
            // otherwise it describes an escape and lists any dead members as casualties.
            if (AllHeroesDefeated)
            {
                result = hero[0].Name + " was " + SH.AAn(hero[0].Race.Name) + hero[0].Race.Name + " " +
                       hero[0].Job[0].Name + (hero[0].Job.Count > 1 ? " " + hero[0].Job[1].Name : "");

                result += " who " + hero[0].Crime + " " + hero[0].Name.Trim() + "'s party wandered the dungeon's halls for " +  DateStartedAdventure.TimeElapsed(DateEndedAdventure) + ". ";
                foreach (Actor ap in hero)
                {
                    if (ap.Dead) result += " " + ap.DeathDetails.Describe(ap);
                }
                result += " Notable Exploits: ";
                if (QuestsCompleted > 0) result += QuestsCompleted.ToString() + " " + (QuestsCompleted > 1 ? "quests " : "quest ") + "completed. ";
                foreach (string s1 in Exploits)
                {
                    result += s1;
                }
                // The gold sentence appears only when some gold was ever gained, and its wording
                // depends on whether any coins remain.
                if (TotalGoldHandled > 0) result += " Handled a total of " + TotalGoldHandled + " gold coins " + (Gold > 0 ? " and died with a stash of " + Gold + " remaining. " : " but died without a single coin. ");
            }
            else
            {
                result = hero[0].Name + " was " + SH.AAn(hero[0].Race.Name) + hero[0].Race.Name + " " +
                         hero[0].Job[0].Name + (hero[0].Job.Count > 1 ? " " + hero[0].Job[1].Name : "");
                result += " who " + hero[0].Crime + " " + hero[0].Name.Trim() + "'s party wandered the dungeon's halls for " +DateStartedAdventure.TimeElapsed(DateEndedAdventure) + " before somehow escaping to the lower floors. ";
                // Any single dead member, AI-controlled or not, switches the text to the casualty
                // list.
                if ((from h in hero where h.Dead select h).ToList().Count > 0)
                {
                    result += "Although triumphant, there were some casualties. ";
                    foreach (Actor ap in hero)
                    {
                        if (ap.Dead) result += " " + ap.DeathDetails.Describe(ap);
                    }
                }
                else
                {
                    result += "Against all odds, everyone in " + hero[0].Name.Trim() + "'s party survived the ordeal! ";
                }

                result += " Notable Exploits: ";
                if (QuestsCompleted > 0) result += QuestsCompleted.ToString() + " " + (QuestsCompleted > 1 ? "quests " : "quest ") + "completed. ";
                foreach (String s1 in Exploits)
                {
                    result += s1;
                }

                if (TotalGoldHandled > 0) result += " Handled a total of " + TotalGoldHandled + " gold coins " + (Gold > 0 ? " and finished with a stash of " + Gold + " still left over. " : " but finished without a single coin. ");
            }
            result += " Score: " + Score;
            return result;
        }
        public static Player GetPlayer()
        {
            // Throws if no Player has been constructed yet.
            return Player.players[0];
        }
        public static Inventory GetPlayerLocationInventory()
        {
            var player = Player.GetPlayer();
            // Relies on currentDungeon having been set by one of the movement methods, and on
            // Position lying inside the Ground grid.
            return Player.currentDungeon.Ground[player.Position.X, player.Position.Y];
        }
       

    }
}
