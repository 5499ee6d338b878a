using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// What a culture can make (MonsterTemplate.CraftsDetails): the most sophisticated material
    /// it can work, the make-ups it does not work, and the kinds of armour and weapons it makes.
    /// ItemMaker draws a random key from Armors or Weapons; the values are weights kept with them.
    /// Every collection starts empty.
    /// </summary>
    [Serializable]
    public class CraftDetails
    {
        int materialSophistication;
        List<MaterialMakeUp> makeUpRestrictions = new List<MaterialMakeUp>();
        Dictionary<ArmorTypes, float> armors = new Dictionary<ArmorTypes, float>();
        Dictionary<WeaponTypes, float> weapons = new Dictionary<WeaponTypes, float>();

        public CraftDetails()
        {
        }

        /// <summary>
        /// Only materials whose Sophistication is at most this are used.
        /// </summary>
        public int MaterialSophistication
        {
            get { return materialSophistication; }
            set { materialSophistication = value; }
        }

        public List<MaterialMakeUp> MakeUpRestrictions
        {
            get { return makeUpRestrictions; }
            set { makeUpRestrictions = value; }
        }

        public Dictionary<ArmorTypes, float> Armors
        {
            get { return armors; }
            set { armors = value; }
        }

        public Dictionary<WeaponTypes, float> Weapons
        {
            get { return weapons; }
            set { weapons = value; }
        }
    }
}
