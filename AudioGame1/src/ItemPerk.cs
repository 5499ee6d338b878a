/*
 * Describes one random perk on an item: which stat it raises (PerkStat), which naming slot it
 * fills (NameType) and the rolled Bonus. GetPerkType sorts a stat into a category, and
 * SetDamageAndBonuses uses that category to choose bounds, scales them by rank and rolls Bonus
 * between them. The lists from GetPerkNameType line up with GetPerkType's categories: suffix stats
 * are the player stats plus HpMax and MpMax, and prefix stats are exactly the weapon stats. The
 * class is marked Serializable so a perk can be saved along with the object that holds it.
 */
using System;
using System.Collections.Generic;

namespace AudioGame1
{
    [Serializable]
    public class ItemPerk
    {
        private ItemPerkNameType nameType;

        public ItemPerkNameType NameType
        {
            get { return nameType; }
            set { nameType = value; }
        }
        private PerkStat perkStat;

        public PerkStat PerkStat
        {
            get { return perkStat; }
            set { perkStat = value; }
        }
        private bool applied;

        public bool Applied
        {
            get { return applied; }
            set { applied = value; }
        }
        private float bonus;

        public float Bonus
        {
            get { return bonus; }
            set { bonus = value; }
        }
        private float minDamage;

        public float MinDamage
        {
            get { return minDamage; }
            set { minDamage = value; }
        }
        private float maxDamage;

        public float MaxDamage
        {
            get { return maxDamage; }
            set { maxDamage = value; }
        }
        private int skillBonus;

        public int SkillBonus
        {
            get { return skillBonus; }
            set { skillBonus = value; }
        }
        private MagicElements element;

        public MagicElements Element
        {
            get { return element; }
            set { element = value; }
        }
        public ItemPerk() { }
        /// <summary>
        /// Derived from PerkStat on every read, with no setter, so PerkStat.HpMax gives "HpMax".
        /// </summary>
        public string Name
        {
            get
            {
                return StatName(PerkStat);
            }
        }
        public static string StatName(PerkStat stat)
        {
            return stat.ToString();
        }
        /// <summary>
        /// Rolls Bonus between the category's minimum and maximum, both multiplied by rank, so rank
        /// 2 doubles both bounds and rank 0 makes both zero. PlayerStat and WeaponStat share the
        /// same stat bounds. A stat whose category is Skill matches no case and leaves Bonus as it
        /// was, so PerkStat must be set before this call for the roll to use the right bounds.
        /// </summary>
        public void SetDamageAndBonuses(int rank)
        {
            float min, max;
            switch (GetPerkType(PerkStat))
            {
                case PerkTypes.PlayerStat:
                    min = G.Base_Stat_Increase_Minimum * rank;
                    max = G.Base_Stat_Increase_Maximum * rank;
                    Bonus = MyMath.RandomNumber(min, max);
                    break;
                case PerkTypes.WeaponStat:
                    min = G.Base_Stat_Increase_Minimum * rank;
                    max = G.Base_Stat_Increase_Maximum * rank;
                    Bonus = MyMath.RandomNumber(min, max);
                    break;

                case PerkTypes.HP:
                    min = G.Base_HP_Increase_Minimum * rank;
                    max = G.Base_HP_Increase_Maximum * rank;
                    Bonus = MyMath.RandomNumber(min, max);
                    break;

                case PerkTypes.MP:
                    min = G.Base_MP_Increase_Minimum * rank;
                    max = G.Base_MP_Increase_Maximum * rank;
                    Bonus = MyMath.RandomNumber(min, max);
                    break;
            }
        }
        /// <summary>
        /// Any PerkStat value not listed in a case falls to default and is reported as Skill, so a
        /// stat added to the enum becomes a Skill perk unless it is added to one of these groups.
        /// </summary>
        public static PerkTypes GetPerkType(PerkStat stat)
        {
            switch (stat)
            {
                case PerkStat.Speed:
                case PerkStat.Coordination:
                case PerkStat.Creativity:
                case PerkStat.Fitness:
                case PerkStat.Fortune:
                case PerkStat.Intelligence:
                case PerkStat.Strength:
                    return PerkTypes.PlayerStat;
                case PerkStat.HpMax:
                    return PerkTypes.HP;
                case PerkStat.MpMax:
                    return PerkTypes.MP;
                case PerkStat.Sharpness:
                case PerkStat.Density:
                case PerkStat.Accuracy:
                case PerkStat.WeaponSpeed:
                case PerkStat.Hardness:
                case PerkStat.Worth:
                case PerkStat.Durability:
                    return PerkTypes.WeaponStat;
                default:
                    return PerkTypes.Skill;
            }
        }
        /// <summary>
        /// Returns a new list on each call, so a caller can shuffle or remove entries without
        /// affecting later calls.
        /// </summary>
        public static List<PerkStat> GetPerkNameType(ItemPerkNameType type)
        {
            switch (type)
            {
                case ItemPerkNameType.Suffix:
                    return new List<PerkStat>()
                    {
                        PerkStat.Coordination , 
                        PerkStat.Creativity ,  
                        PerkStat.Fitness  ,
                        PerkStat.Fortune  ,
                        PerkStat.HpMax    ,
                        PerkStat.Intelligence  ,
                        PerkStat.MpMax    ,
                        PerkStat.Speed    ,
                        PerkStat.Strength 
                    };
                case ItemPerkNameType.PrefixDescriptive:
                    return new List<PerkStat>()
                { 
                    PerkStat.Accuracy , 
                        PerkStat.Density ,  
                        PerkStat.Durability  ,
                        PerkStat.Hardness  ,
                        PerkStat.Sharpness  ,
                        PerkStat.WeaponSpeed    ,
                        PerkStat.Worth 
                };

            }
            // Any naming type without a case gets the same stats as Suffix.
            return new List<PerkStat>()
                    {
                        PerkStat.Coordination , 
                        PerkStat.Creativity ,  
                        PerkStat.Fitness  ,
                        PerkStat.Fortune  ,
                        PerkStat.HpMax    ,
                        PerkStat.Intelligence  ,
                        PerkStat.MpMax    ,
                        PerkStat.Speed    ,
                        PerkStat.Strength 
                    };
        }
    }
}
