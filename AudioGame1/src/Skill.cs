/*
 * Holds one skill's settings and progress as plain get/set properties, with no checks between
 * them, and reads its state aloud through Describe. Nothing here keeps Level within MaxLevel or
 * ties the cost fields to Level, so callers must do that.
 */
using System;

namespace AudioGame1
{
    /// <summary>
    /// Marked serializable so the runtime serializers can persist instances, including the private
    /// fields behind the properties.
    /// </summary>
    [Serializable]
    public class Skill
    {
        bool monsterSkill;
        bool weaponSkill;
        bool armorSkill;
        //How many initial points were assigned when trained -1
        int initialLevel;
        int aquireCost;
        int cost;
        string description;
        string name;
        SkillTypes type;
        int level;
        int maxLevel;

        public Skill() { }

        public bool MonsterSkill
        {
            get { return monsterSkill; }
            set { monsterSkill = value; }
        }


        public bool WeaponSkill
        {
            get { return weaponSkill; }
            set { weaponSkill = value; }
        }

       
        public bool ArmorSkill
        {
            get { return armorSkill; }
            set { armorSkill = value; }
        }


        public int InitialLevel
        {
            get { return initialLevel; }
            set { initialLevel = value; }
        }

        public int AquireCost
        {
            get { return aquireCost; }
            set { aquireCost = value; }
        }

        public int Cost
        {
            get { return cost; }
            set { cost = value; }
        }


        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        public SkillTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public int MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }

        /// <summary>
        /// Passes three lines to G.SpeakAsync in order: the current level, whether more points can
        /// be added, and then Description.
        /// </summary>
        public void Describe()
        {
            G.SpeakAsync("Level: " + Level);
            // Only exact equality counts as maxed. With Level 3 and MaxLevel 5, the else branch
            // reports 2 more points and passes the same difference to SH.S for the suffix.
            if (Level == MaxLevel)
            {
                G.SpeakAsync("This skill can not be further improved.");
            }
            else
            {
                G.SpeakAsync("This skill can be raised another " + (MaxLevel - Level) + " point" + SH.S(MaxLevel - Level) +".");
            }
            G.SpeakAsync(Description);
        } 
    }
}
