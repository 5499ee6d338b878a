/*
 * Tracks monsters per dungeon floor and builds random encounters. The population and
 * major-encounter arrays are static, so every instance shares them, and each constructor call
 * replaces both with fresh empty per-floor lists, dropping whatever they held before. GetEncounter
 * decides from the player's kills on the current floor whether an encounter happens at all. It
 * then picks a leader type by floor, intelligence, branch and rarity, and adds allies of matching
 * group types. GetReservedEncounter marks such a group as in use, and GetPopulation returns the
 * living, unused actors stored for a floor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class DungeonPopulation
    {
        public DungeonPopulation()
        {
            population = new List<Actor>[G.Max_Dungeon_Depth];
            majorEncounters = new List<MajorEncounter>[G.Max_Dungeon_Depth];
            Initialize();
        }
        public DungeonPopulation(bool createNew)
            : this()
        {
            if (createNew)
                CreateNew();
        }
        /// <summary>
        /// Static and indexed by floor: Population, TotalPopulation and MyPopulation all read and
        /// write this same shared array.
        /// </summary>
        private static List<Actor>[] population = new List<Actor>[G.Max_Dungeon_Depth];
        private static List<MajorEncounter>[] majorEncounters = new List<MajorEncounter>[G.Max_Dungeon_Depth];
        public List<Actor> Population
        {
            // Only the floor 0 list is reached through this property.
            get { return population[0]; }
            set { population[0] = value; }
        }
        public static List<MajorEncounter>[] MajorEncounters
        {
            get { return majorEncounters; }
            set { majorEncounters = value; }
        }
        public static List<Actor>[] TotalPopulation
        {
            get { return population; }
            set { population = value; }
        }
        public List<Actor>[] MyPopulation
        {
            get { return population; }
            set { population = value; }
        }
        /// <summary>
        /// True when the floor holds a major encounter with a living member.
        /// </summary>
        public bool MajorEncounterPresent(int floor)
        {
            List<MajorEncounter> meChecker = majorEncounters[floor];
            // A floor whose list is null, or whose encounters contain only dead actors, counts as
            // having none.
            if (meChecker != null && meChecker.Any(m => m.Actors.Any(n => !n.Dead)))
                return true;
            return false;
        }
        public void CreateNew()
        {

        }
        private void Initialize()
        {
            for (int i = 0; i < population.Length; i++)
            {
                population[i] = new List<Actor>();
                majorEncounters[i] = new List<MajorEncounter>();
            }
        }
        public void Migrate()
        {

        }

        public void CreateMajorEncounter(Dungeon d, int floor)
        {
            // Only implemented types equal to Dragon whose default challenge type is
            // MajorEncounter pass, so every major encounter made here is a dragon, placed on a
            // random free cell of d and stored under the given floor index.
            var mtList = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Select(m => m).Where(p => MonsterTemplate.Template(p).IsImplemented && p == MonsterTypes.Dragon && MonsterTemplate.Template(p).DefaultChallengeType == ChallengeType.MajorEncounter).ToList();
            MonsterTypes mT = mtList[MyMath.RandomInt(0, mtList.Count)];
            majorEncounters[floor].Add(new MajorEncounter(new Actor(MonsterTemplate.Template(mT), false), Dungeon.GetRandomFreeCell(d, false), true));
        }

        public List<Actor> GetEncounter(GetEncounterAttributes ea)
        {
            Player p = Player.GetPlayer();
            int kills = p.KillsPerFloor[p.Floor];
            // Zero kills is treated as one so the division below never divides by zero.
            if (kills == 0) kills = 1;
            int floorPop = G.Population_Per_Floor;
            if (p.Floor == 24)
            {
                floorPop = 150;
            }
            // floorPop / kills is integer division before the float conversion: 150 with 40 kills
            // gives 3, and once kills exceed floorPop it gives 0, so more kills on a floor make
            // the roll below likelier to cancel the encounter.
            float dangerOffset = floorPop / kills;

            List<Actor> result = new List<Actor>();
            if (MyMath.RandomNumber(0, 1) > dangerOffset)
            {
                // A cancelled encounter resets the player's step counter and returns an empty
                // list.
                p.StepsSinceLastEncounter = 0;
                return result;

            }

            // The chance check above uses the player's floor, while the monster choice below uses
            // ea.Floor.
            int floor = ea.Floor;
            float rarity = 0;
            // A type qualifies when it is implemented and the floor lies within its FloorRange,
            // both ends included.
            var monsterTypeList = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>()
                .Where(m => MonsterTemplate.Template(m).IsImplemented && MonsterTemplate.Template(m).FloorRange.Lower <= floor && !(MonsterTemplate.Template(m).FloorRange.Upper < floor)).ToList();
            if (ea.IntelligentOnly)
            {
                monsterTypeList = monsterTypeList.Where(m => MonsterTemplate.Template(m).IsIntelligent).ToList();
            }
            if (p.CurrentDungeonBranch != null)
            {
                // Inside a branch, a type qualifies if it is listed for the chosen branch's type,
                // or listed for Main when that branch includes main-branch monsters; outside a
                // branch only Main types remain.
                monsterTypeList = monsterTypeList.Where(m => MonsterTemplate.Template(m).DungeonBranchTypeList.Contains(p.CurrentDungeonBranch.ChosenBranch.BranchType)
                    || (p.CurrentDungeonBranch.ChosenBranch.IncludeMainBranchMonsters && MonsterTemplate.Template(m).DungeonBranchTypeList.Contains(DungeonBranchTypes.Main))).ToList();
            }
            else
            {
                monsterTypeList = monsterTypeList.Where(m => MonsterTemplate.Template(m).DungeonBranchTypeList.Contains(DungeonBranchTypes.Main)).ToList();
            }
            rarity = MyMath.RandomNumber(0, 1);
            // Only types whose SpawnRarity is at most the roll remain, so a type with SpawnRarity
            // 0.9 survives only rolls of 0.9 or more, while low-rarity types survive most rolls.
            var typeList = monsterTypeList.Where(m => MonsterTemplate.Template(m).SpawnRarity <= rarity).ToList();

            MonsterTypes type = typeList[MyMath.RandomInt(0, typeList.Count)];
            Actor standard = new Actor(MonsterTemplate.Template(type), false);

            MonsterTemplate t = MonsterTemplate.Template(standard.Race.MonsterType);
            int number = MyMath.RandomInt((int)t.GroupRange.X, (int)t.GroupRange.Y + 1);
            // The leader counts as one group member, so number - 1 allies are added and the result
            // holds number actors, with the leader added last.
            if (number > 1)
            {
                number--;
                for (int i = 0; i < number; i++)
                {
                    // Allies are templates whose GroupType matches an entry of t.Allies, filtered
                    // by the same floor and branch rules as the leader; the list is rebuilt for
                    // each ally and one entry is drawn from it.
                    var allies = t.Allies.Join(Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>(),
                    g => g,
                    m => MonsterTemplate.Template(m).GroupType,
                    (g, m) => new { g, m }).Where(a => MonsterTemplate.Template(a.m).IsImplemented && MonsterTemplate.Template(a.m).FloorRange.Lower <= floor && !(MonsterTemplate.Template(a.m).FloorRange.Upper < floor)).Select(a => MonsterTemplate.Template(a.m)).ToList();
                    if (p.CurrentDungeonBranch != null)
                    {
                        allies =
                            allies.Where(a => a.DungeonBranchTypeList.Contains(p.CurrentDungeonBranch.ChosenBranch.BranchType) ||
                                (p.CurrentDungeonBranch.ChosenBranch.IncludeMainBranchMonsters && a.DungeonBranchTypeList.Contains(DungeonBranchTypes.Main))).ToList();
                    }
                    else
                    {
                        allies = allies.Where(a => a.DungeonBranchTypeList.Contains(DungeonBranchTypes.Main)).ToList();
                    }

                    MonsterTemplate mt = allies[MyMath.RandomInt(0, allies.Count)];
                    result.Add(new Actor(mt, false));
                }
            }
            result.Add(standard);
            return result;
        }
        public List<Actor> GetReservedEncounter(int floor)
        {
            List<Actor> result = GetEncounter(new GetEncounterAttributes { Floor = floor });
            foreach (var i in result)
            {
                // GetPopulation skips actors with InUse set.
                i.InUse = true;
            }
            return result;
        }
        public List<Actor> GetPopulation(int level)
        {
            var populationSample = new List<Actor>();
            // Builds a new list of this floor's actors that are neither dead nor in use; the
            // entries are the stored actor objects themselves.
            foreach (var i in population[level])
            {
                if (!i.Dead && !i.InUse)
                    populationSample.Add(i);
            }
            return populationSample;
        }
        public void Purge(int level)
        {

        }
    }
}
