/*
 * Stores quests as a list and adds lookups that walk the quests in list order and return on the
 * first match. Actors are matched by ID rather than by reference, and rooms are matched on both ID
 * and floor.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    [Serializable]
    public class QuestCollection : List<Quest>
    {
        public QuestCollection() { }

        /// <summary>
        /// Only Rescuees are searched here, whereas the list overload and both QuestWithTarget
        /// overloads search Foes.
        /// </summary>
        public bool IsQuest(Actor target) {
            foreach (Quest quest in this) {
                foreach (Actor actor in quest.Rescuees)
                    if (actor.ID == target.ID)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if any target shares an ID with any foe in any quest. An empty targets list
        /// always gives false.
        /// </summary>
        public bool IsQuest(List<Actor> targets) {
            foreach (Quest quest in this) {
                foreach (Actor actor in quest.Foes)
                    foreach (Actor target in targets)
                        if (actor.ID == target.ID)
                            return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first quest, in list order, whose Foes contain the target's ID, or null when
        /// none match, so callers must check for null.
        /// </summary>
        public Quest QuestWithTarget(Actor target) {
            foreach (Quest quest in this) {
                foreach (Actor actor in quest.Foes)
                    if (actor.ID == target.ID)
                        return quest;
            }
            return null;
        }

        public Quest QuestWithTarget(List<Actor> targets) {
            foreach (Quest quest in this) {
                foreach (Actor actor in quest.Foes)
                    foreach (Actor target in targets)
                        if (actor.ID == target.ID)
                            return quest;
            }
            return null;
        }

        /// <summary>
        /// A room counts only when both its ID and its Floor match the quest's RoomID and Floor.
        /// For example, room 5 on floor 1 does not match a quest set for room 5 on floor 2.
        /// </summary>
        public bool IsQuestRoom(Room roomToCheck) {
            foreach (Quest quest in this) {
                if (quest.RoomID == roomToCheck.ID && quest.Floor == roomToCheck.Floor)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the same match as IsQuestRoom but returns the first matching quest, or null when
        /// no quest is set in that room.
        /// </summary>
        public Quest GetQuestFromRoom(Room roomToCheck) {
            foreach (Quest quest in this) {
                if (quest.RoomID == roomToCheck.ID && quest.Floor == roomToCheck.Floor)
                    return quest;
            }
            return null;
        }
    }
}
