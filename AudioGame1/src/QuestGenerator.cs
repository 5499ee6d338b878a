/*
 * Builds kill quests and places rescue captives in dungeon rooms. Generate picks a free room and a
 * monster type that fits the floor, the current branch and a random rarity roll. It fills the
 * quest's foe list, makes that same list the room's guardians, then calls GenerateQuestRewards and
 * GetQuestDescription in that order, because the description text reads the gold and item rewards.
 * GetQuestDescription also sets the quest name and can promote foes to bosses.
 * PlaceSomeoneNeedingRescue works on its own: it makes a named, unequipped ally with a random job
 * and puts it, with an intelligent guardian group, in a random room.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    public class QuestGenerator
    {
        /// <summary>
        /// Returns the description and, as side effects, sets q.Name and may turn foes into bosses;
        /// any type other than Kill gets "None.". Placeholders written as |&amp;Type| are swapped
        /// for random labels from G.GameData.Labels after the template is built.
        /// </summary>
        public static string GetQuestDescription(Quest q)
        {
            switch (q.Type)
            {
                default:
                    return "None.";
                case QuestTypes.Kill:
                    string retString = "";
                    // Picks one of the three templates. They differ in wording and in how many
                    // foes become bosses.
                    switch (MyMath.RandomInt(0, 3))
                    {
                        case 0:
                            // Floor is zero-based, so Floor 2 is shown as 3 plus the suffix from
                            // strd. The gold clause appears only when GoldReward > 0, and "and "
                            // is added only when there is also exactly one reward item.
                            retString = q.Foes[0].Name.AAn() + q.Foes[0].Name + " killed my |&Relative| when the town was last attacked. I heard it's residing somehwere on the " + (q.Floor + 1) + (q.Floor + 1).strd() + " floor. Destroy it and I'll reward you with " + (q.GoldReward > 0 ? q.GoldReward + " gold, " : "") + ((q.GoldReward > 0 && q.ItemReward.Count == 1) ? "and " : "" ) + q.ItemReward.GetSAPIList();                            
                            q.Name = (q.Floor + 1) + (q.Floor + 1).strd() + " Floor: Destroy " + q.Foes[0].AAn() + q.Foes[0].Name + ".";

                            break;
                        case 1:
                            // This template presents the first foe as a named leader, so only that
                            // foe is promoted.
                            if (q.Foes[0].Challenge != ChallengeType.Boss)
                                q.Foes[0].MakeBoss();

                            retString = q.Foes[0].Name + ", a |&EvilAdjective| " + q.Foes[0].Race.Name + ", seems to be organizing attacks against our town. " + q.Foes[0].SheHe() + " has a lair somewhere on the " +  (q.Floor + 1) + (q.Floor + 1).strd() + " floor. Destroy it and I'll reward you with " + (q.GoldReward > 0 ? q.GoldReward + " gold, " : "") + ((q.GoldReward > 0 && q.ItemReward.Count == 1) ? "and " : "") + q.ItemReward.GetSAPIList();
                            q.Name = (q.Floor + 1) + (q.Floor + 1).strd() + " Floor: Destroy " + q.Foes[0].Name + ".";
                            break;
                        case 2:
                            // Every foe in the group is promoted, to match the "unstoppable force"
                            // wording.
                            foreach (Actor a in q.Foes)
                            {
                                if (a.Challenge != ChallengeType.Boss)
                                    a.MakeBoss();
                            }

                            retString = q.Foes[0].Name + ", a |&EvilAdjective| " + q.Foes[0].Race.Name + ", is rumored to be creating an unstoppable force to sack the town. You can find them on the " + (q.Floor + 1) + (q.Floor + 1).strd() + " floor. Stop them and you'll be rewarded with " + (q.GoldReward > 0 ? q.GoldReward + " gold, " : "") + ((q.GoldReward > 0 && q.ItemReward.Count == 1) ? "and " : "") + q.ItemReward.GetSAPIList();
                            q.Name = (q.Floor + 1) + (q.Floor + 1).strd() + " Floor: Destroy " + q.Foes[0].Name + " and their group.";
                            break;
                    }

                    // Splitting on '|' isolates each placeholder as its own segment, e.g. "my
                    // |&Relative| when" gives "my ", "&Relative", " when". The pipes are then
                    // stripped, which leaves "&Relative" in the text for the loop below to find.
                    string[] tagSearch = retString.Split('|');
                    List<string> tags = tagSearch.Where(p => p.StartsWith("&")).ToList<string>();
                    retString = retString.Replace("|", "");

                    foreach (string tag in tags)
                    {
                        // Matches labels whose Lable_type equals the tag without its leading '&',
                        // e.g. "Relative".
                        List<Label> tempList = G.GameData.Labels.Where(r => r.Lable_type == tag.Remove(0,1)).ToList<Label>();
                        string label = tempList[MyMath.RandomInt(0, tempList.Count)].Name;
                        // IndexOf finds the first remaining occurrence, so a tag that appears
                        // twice is replaced once per pass, each time with its own random label.
                        int tagIndex = retString.IndexOf(tag);
                        retString = retString.Remove(tagIndex, tag.Length);
                        retString = retString.Insert(tagIndex, label);
                    }

                    return retString;                    
                }
        }

        /// <summary>
        /// Returns null for any type other than Kill, or when no room qualifies. Otherwise it
        /// returns a quest whose foes already guard a room on the given dungeon.
        /// </summary>
        public static Quest Generate(QuestAttributes qa)
        {
            Player player = Player.GetPlayer();

            Quest newQuest = new Quest();

            switch (qa.Type)
            {
                default:
                    return null;
                case QuestTypes.Kill:
                    // Only rooms with no guardians, no friendlies, no secret, shop or downstairs
                    // role qualify, so the quest group never replaces an existing encounter.
                    List<AudioGame1.Room> rooms = qa.Dungeon.Rooms.Where(r => r.Guardians.Count == 0 && r.Friendlies.Count == 0 && r.Secret == false && r.IsShop == false && r.Downstair == false).ToList<AudioGame1.Room>();
                    if (rooms.Count == 0)
                        return null;

                    newQuest.Floor = qa.Floor;
                    Room assignedRoom = rooms[MyMath.RandomInt(0, rooms.Count)];

                    // Candidates must be implemented, belong to one of four hostile group types,
                    // and have qa.Floor within the template's FloorRange, bounds inclusive.
                    List<MonsterTypes> eligibleMonsters = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Select(m => m).Where(p => MonsterTemplate.Template(p).IsImplemented && (MonsterTemplate.Template(p).GroupType == MonsterGroupTypes.EvilHumanoid ||
                        MonsterTemplate.Template(p).GroupType == MonsterGroupTypes.AnimalK9 || MonsterTemplate.Template(p).GroupType == MonsterGroupTypes.EvilAnimal || MonsterTemplate.Template(p).GroupType == MonsterGroupTypes.MythicSynthetic) && MonsterTemplate.Template(p).FloorRange.Lower <= qa.Floor && MonsterTemplate.Template(p).FloorRange.Upper >= qa.Floor).ToList(); 

                    // Inside a branch, a monster must list that branch type, or list Main when the
                    // chosen branch also admits main-branch monsters.
                    if (player.CurrentDungeonBranch != null)
                        eligibleMonsters = eligibleMonsters.Where(m => MonsterTemplate.Template(m).DungeonBranchTypeList.Contains(player.CurrentDungeonBranch.ChosenBranch.BranchType) || (player.CurrentDungeonBranch.ChosenBranch.IncludeMainBranchMonsters && MonsterTemplate.Template(m).DungeonBranchTypeList.Contains(DungeonBranchTypes.Main))).ToList();

                    // Only templates with SpawnRarity at or below one random value in [0, 1]
                    // survive. Lower-rarity values therefore stay eligible on more rolls.
                    float rarity = MyMath.RandomNumber(0f, 1f);
                    eligibleMonsters = eligibleMonsters.Where(m => MonsterTemplate.Template(m).SpawnRarity <= rarity).ToList();

                    MonsterTypes type = eligibleMonsters[MyMath.RandomInt(0, eligibleMonsters.Count)];
                    MonsterTemplate monster = MonsterTemplate.Template(type);

                    // The group is the template's upper group size plus 20 percent, truncated. For
                    // example, Y = 4 gives 4.8, so 4 foes; Y = 5 gives 6 foes.
                    int count = (int)(monster.GroupRange.Y + monster.GroupRange.Y * 0.2);
                    // Difficulty equals level, so each foe is set to twice the roll: level 2 gives
                    // Difficulty 2 and actors at level 4.
                    int level = MyMath.RandomInt(1, 4);
                    newQuest.Difficulty = level;

                    for (int i = 0; i < count; i++)
                    {
                        Actor a = new Actor(monster, false);
                        if(level > 0)
                            a.SetLevel(level + newQuest.Difficulty);

                        newQuest.Foes.Add(a);
                    }

                    // The room and the quest share one list object, so changes to the room's
                    // guardians are also seen in q.Foes.
                    assignedRoom.Guardians = newQuest.Foes;
                    assignedRoom.EncounterText = "You've found " + newQuest.Foes[0].Named.The() + newQuest.Foes[0].Name + ". A quest objective!";
                    assignedRoom.EncounterActive = false;

                    newQuest.Type = qa.Type;
                    newQuest.EncountersToComplete = 1;
                    newQuest.RoomID = assignedRoom.ID;
                    newQuest.Floor = qa.Floor;

                    // Must run before GetQuestDescription, which reads GoldReward and ItemReward
                    // when building the text.
                    GenerateQuestRewards(newQuest);
                        
                    foreach(Item i in newQuest.ItemReward)
                    {
                        i.Identified = true;
                    }
                        
                    newQuest.Description = GetQuestDescription(newQuest);

                    break;
            }

            return newQuest;                                                              
        }

        /// <summary>
        /// Fills GoldReward and ItemReward on q. At difficulty 0 there is a 70 percent chance of
        /// gold only; otherwise the quest gets items plus a gold amount that also grows with
        /// difficulty.
        /// </summary>
        public static void GenerateQuestRewards(Quest q)
        {
            if (q.Difficulty == 0 && MyMath.RandomNumber(0, 1) < 0.7f)
            {                
                // Gold scales with the zero-based floor: Floor 3 with a roll of 0.5 gives 3 × 10 =
                // 30, and Floor 0 always gives 0.
                q.GoldReward = (int)(q.Floor * (20 * MyMath.RandomNumber(0.25, 1)));
            }
            else
            {
                int numItems = 1;
                // Each difficulty point has a 40 percent chance to add an item, so difficulty 3
                // yields 1 to 4 items.
                for (int i = 0; i < q.Difficulty; i++)
                {
                    if (MyMath.RandomNumber(0, 1) > 0.6f)
                        numItems++;
                }

                for (int i = 0; i < numItems; i++)
                {
                    
                    Item newItem = ItemMaker.GetRandomItemOfType(TreasureChestItem.None, q.Floor, null);
                    // 80 percent of reward items are made magic. Their power rises with the floor
                    // scaled by G.SetMagicFloorDivisor, plus 1 and the difficulty.
                    if (MyMath.RandomNumber(0, 1) < 0.8f)
                    {
                        newItem.MakeMagic((int)(q.Floor * G.SetMagicFloorDivisor) + 1 + q.Difficulty);                       
                    }

                    newItem.Identified = true;

                    q.ItemReward.Add(newItem);
                }

                // For example, Floor 2, Difficulty 3 and a roll of 0.5 give 5 × 10 = 50 gold.
                q.GoldReward = (int)((q.Floor + q.Difficulty) * (20 * MyMath.RandomNumber(0.25, 1)));
            }
        }       

        /// <summary>
        /// Creates a captive the player can rescue and puts it, with intelligent guardians, in a
        /// random room of d. The candidate race must be implemented, allied with the first hero,
        /// intelligent, not a major encounter by default, and playable.
        /// </summary>
        public static void PlaceSomeoneNeedingRescue(DungeonPopulation dp, Dungeon d, int floor)
        {
            List<MonsterTypes> eligibleMonsters = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Select(m => m).Where(p => MonsterTemplate.Template(p).IsImplemented
                    && Player.GetPlayer().Hero[0].Allies.Contains(MonsterTemplate.Template(p).GroupType) 
                    && MonsterTemplate.Template(p).IsIntelligent && MonsterTemplate.Template(p).DefaultChallengeType != ChallengeType.MajorEncounter && MonsterTemplate.Template(p).CanBePC).ToList();

            MonsterTypes type = eligibleMonsters[MyMath.RandomInt(0, eligibleMonsters.Count)];
            Actor c = new Actor(MonsterTemplate.Template(type), true);

            // The captive gets a generated first and last name and is marked Named, so later text
            // can refer to it by name.
            c.FirstName = NameGenerator.GetName();
            c.LastName = NameGenerator.GetLastName(c.NameType);
            c.Named = true;

            // Clears the template's jobs and adds a placeholder so that index 0 exists for the
            // draw loop to overwrite.
            c.Job.RemoveRange(0, c.Job.Count);
            c.Job.Add(new Job());
            bool drawAgain = false;
            List<Jobs> availableJobs = G.MonsterJobCompatibility[c.Race.MonsterType];
            // Draws from the race's compatible jobs until one of the sixteen handled jobs comes
            // up. Any other job value is discarded and drawn again.
            do
            {
                drawAgain = false;
                switch (availableJobs[MyMath.RandomInt(0, availableJobs.Count)])
                {
                    case Jobs.Druid:
                        c.Job[0] = new Job() { Type = Jobs.Druid, Name = "Druid", Primary = true, Host = c };
                        break;
                    case Jobs.Adventurer:
                        c.Job[0] = new Job() { Type = Jobs.Adventurer, Name = "Adventurer", Primary = true, Host = c };
                        break;
                    case Jobs.Ranger:
                        c.Job[0] = new Job() { Type = Jobs.Ranger, Name = "Ranger", Primary = true, Host = c };
                        break;
                    case Jobs.Assassin:
                        c.Job[0] = new Job() { Type = Jobs.Assassin, Name = "Assassin", Primary = true, Host = c };
                        break;
                    case Jobs.Barbarian:
                        c.Job[0] = new Job() { Type = Jobs.Barbarian, Name = "Barbarian", Primary = true, Host = c };
                        break;
                    case Jobs.Bard:
                        c.Job[0] = new Job() { Type = Jobs.Bard, Name = "Bard", Primary = true, Host = c };
                        break;
                    case Jobs.Brawler:
                        c.Job[0] = new Job() { Type = Jobs.Brawler, Name = "Brawler", Primary = true, Host = c };
                        break;
                    case Jobs.Monk:
                        c.Job[0] = new Job() { Type = Jobs.Monk, Name = "Monk", Primary = true, Host = c };
                        break;
                    case Jobs.Paladin:
                        c.Job[0] = new Job() { Type = Jobs.Paladin, Name = "Paladin", Primary = true, Host = c };
                        break;
                    case Jobs.Shaman:
                        c.Job[0] = new Job() { Type = Jobs.Shaman, Name = "Shaman", Primary = true, Host = c };
                        break;
                    case Jobs.Trickster:
                        c.Job[0] = new Job() { Type = Jobs.Trickster, Name = "Trickster", Primary = true, Host = c };
                        break;
                    case Jobs.Thief:
                        c.Job[0] = new Job() { Type = Jobs.Thief, Name = "Thief", Primary = true, Host = c };
                        break;
                    case Jobs.Fighter:
                        c.Job[0] = new Job() { Type = Jobs.Fighter, Name = "Fighter", Primary = true, Host = c };
                        break;
                    case Jobs.Mage:
                        c.Job[0] = new Job() { Type = Jobs.Mage, Name = "Mage", Primary = true, Host = c };
                        break;
                    case Jobs.Healer:
                        c.Job[0] = new Job() { Type = Jobs.Healer, Name = "Healer", Primary = true, Host = c };
                        break;
                    case Jobs.Necromancer:
                        c.Job[0] = new Job() { Type = Jobs.Necromancer, Name = "Necromancer", Primary = true, Host = c };
                        break;

                    default:
                        drawAgain = true;
                        break;
                }
            }while(drawAgain);
                      
            // Abilities are loaded only once the final job is set, so they match it.
            c.Job[0].LoadJobAbilities(c);
            c.SkillPoints = 1;
            // Clears wield and wear state on every body part and, below, empties the inventory, so
            // the captive starts with no gear.
            foreach (Part p in c.Body)
            {
                p.Wielding = false;
                p.Worn = null;
                p.Wearing = false;
                p.Equipped = null;
            }

            c.GainsExperience = true;
            c.Inv.Items.Clear();

            // The room comes from a random room cell, and its guardians are replaced by an
            // intelligent-only encounter for d.Floor. Its shop role is cleared so the captive
            // scene is not mixed with a shop.
            Room assignedRoom = d.Rooms[Dungeon.GetRandomRoomCell(d, false, false).RoomID];
            assignedRoom.Friendlies.Add(c);            
            assignedRoom.Guardians = dp.GetEncounter(new GetEncounterAttributes() { Floor = d.Floor, IntelligentOnly = true });
            assignedRoom.EncounterText = "You've stumbled into a room where " + c.Race.Name.AAn() + c.Race.Name + " is being held captive.";
            assignedRoom.IsShop = false;
            assignedRoom.Shop = null;
        }
    }
}
