using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// One part of a creature's body: a head, a hand, a wing, a tentacle. BodyMaker builds the
    /// parts of each body type and sets their share of the mass and HP, where they are, what they
    /// can wear and hold, and which natural weapons they strike with. In battle a part takes
    /// damage, can be broken, severed or made useless, and holds what it wears, what it wields and
    /// whatever struck it and stayed in it. Saved with the actor, so every field is serializable.
    /// </summary>
    [Serializable()]
    public class Part
    {
        string name;
        float hp;
        float maxHP;
        float mass;
        float massRatio;
        float size = 1f;
        PartLocation location = PartLocation.None;
        PartType type;
        WearType wearType;
        Material material = new Material();

        Part parent;
        List<Part> connectedTo = new List<Part>();

        bool fatal;
        bool severable;
        bool severed;
        bool broken;
        bool useless;
        bool rigid;
        bool wearsParent;
        bool defaultTarget;

        bool canWear;
        bool canWield;
        bool wearing;
        bool wielding;
        Item worn;
        Item equipped;

        bool usedForBalance;
        bool usedForCoordination;
        float balance;
        float coordination;

        List<BodyWeaponTypes> bodyWeaponTypes = new List<BodyWeaponTypes>();
        BodyWeapon bodyItem;
        List<Item> struckBy = new List<Item>();

        public Part()
        {
            name = "";
        }

        public Part(string Name)
        {
            name = Name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Present health. It may go below zero: a part at 0 or less is useless, and at -MaxHP a
        /// fitting blow breaks or severs it.
        /// </summary>
        public float HP
        {
            get { return hp; }
            set { hp = value; }
        }

        public float MaxHP
        {
            get { return maxHP; }
            set { maxHP = value; }
        }

        /// <summary>
        /// The part's own mass. A blow struck with it adds this mass (and its parent's) to the
        /// weapon's.
        /// </summary>
        public float Mass
        {
            get { return mass; }
            set { mass = value; }
        }

        /// <summary>
        /// The part's share of the whole body, 0 to 1; the shares of a body add up to 1. It is
        /// also the part's chance of being struck by an unaimed blow.
        /// </summary>
        public float MassRatio
        {
            get { return massRatio; }
            set { massRatio = value; }
        }

        /// <summary>
        /// The part's size relative to the creature; it grows and shrinks with the creature.
        /// </summary>
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Where the part is, as PartLocation flags, such as Left | Mid for a left arm.
        /// </summary>
        public PartLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public PartType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The kind of item that is worn on this part.
        /// </summary>
        public WearType WearType
        {
            get { return wearType; }
            set { wearType = value; }
        }

        /// <summary>
        /// What the part is made of: its hardness takes the edge off blows that get past armour.
        /// BodyMaker gives all parts of a body the same material.
        /// </summary>
        public Material M
        {
            get { return material; }
            set { material = value; }
        }

        /// <summary>
        /// The part this one hangs from (a hand's arm). Null for a part at the root of the body.
        /// </summary>
        public Part Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// The parts that hang from this one and are lost with it (an arm's hand).
        /// </summary>
        public List<Part> ConnectedTo
        {
            get { return connectedTo; }
            set { connectedTo = value; }
        }

        /// <summary>
        /// Losing this part kills the creature.
        /// </summary>
        public bool Fatal
        {
            get { return fatal; }
            set { fatal = value; }
        }

        /// <summary>
        /// A slashing blow can cut this part off.
        /// </summary>
        public bool Severable
        {
            get { return severable; }
            set { severable = value; }
        }

        public bool Severed
        {
            get { return severed; }
            set { severed = value; }
        }

        /// <summary>
        /// A rigid part crushed below -MaxHP is broken.
        /// </summary>
        public bool Broken
        {
            get { return broken; }
            set { broken = value; }
        }

        /// <summary>
        /// The part no longer works: it is at 0 HP or less, or the part it hangs from was lost.
        /// </summary>
        public bool Useless
        {
            get { return useless; }
            set { useless = value; }
        }

        /// <summary>
        /// The part has bone or shell that can break; a soft part is mangled instead.
        /// </summary>
        public bool Rigid
        {
            get { return rigid; }
            set { rigid = value; }
        }

        /// <summary>
        /// The part is covered by what its parent wears (an arm by the armour on the torso).
        /// </summary>
        public bool WearsParent
        {
            get { return wearsParent; }
            set { wearsParent = value; }
        }

        /// <summary>
        /// The part an ordinary wound is taken on (usually the torso). A blow landing there is not
        /// announced by the part's name.
        /// </summary>
        public bool DefaultTarget
        {
            get { return defaultTarget; }
            set { defaultTarget = value; }
        }

        public bool CanWear
        {
            get { return canWear; }
            set { canWear = value; }
        }

        public bool CanWield
        {
            get { return canWield; }
            set { canWield = value; }
        }

        /// <summary>
        /// True while something is worn on the part; the item is Worn.
        /// </summary>
        public bool Wearing
        {
            get { return wearing; }
            set { wearing = value; }
        }

        /// <summary>
        /// True while the part holds something; the item is Equipped.
        /// </summary>
        public bool Wielding
        {
            get { return wielding; }
            set { wielding = value; }
        }

        /// <summary>
        /// The item worn on the part, or null.
        /// </summary>
        public Item Worn
        {
            get { return worn; }
            set { worn = value; }
        }

        /// <summary>
        /// The item the part holds, or null.
        /// </summary>
        public Item Equipped
        {
            get { return equipped; }
            set { equipped = value; }
        }

        /// <summary>
        /// The creature stands on this part; losing it may knock the creature down.
        /// </summary>
        public bool UsedForBalance
        {
            get { return usedForBalance; }
            set { usedForBalance = value; }
        }

        /// <summary>
        /// The part gives coordination, which is lost with it.
        /// </summary>
        public bool UsedForCoordination
        {
            get { return usedForCoordination; }
            set { usedForCoordination = value; }
        }

        /// <summary>
        /// How much balance the part gives when UsedForBalance is set.
        /// </summary>
        public float Balance
        {
            get { return balance; }
            set { balance = value; }
        }

        /// <summary>
        /// How much coordination the part gives when UsedForCoordination is set.
        /// </summary>
        public float Coordination
        {
            get { return coordination; }
            set { coordination = value; }
        }

        /// <summary>
        /// The natural weapons the part strikes with (a hand's punch, a head's bite). The actor
        /// makes a BodyItem from the first of them.
        /// </summary>
        public List<BodyWeaponTypes> BodyWeaponTypes
        {
            get { return bodyWeaponTypes; }
            set { bodyWeaponTypes = value; }
        }

        /// <summary>
        /// The natural weapon of this part, or null when it has none.
        /// </summary>
        public BodyWeapon BodyItem
        {
            get { return bodyItem; }
            set { bodyItem = value; }
        }

        public bool HasBodyWeapon
        {
            get { return bodyItem != null; }
        }

        /// <summary>
        /// Missiles and shards that struck the part and stayed in it; healing the part draws them
        /// out.
        /// </summary>
        public List<Item> StruckBY
        {
            get { return struckBy; }
            set { struckBy = value; }
        }

        /// <summary>
        /// True when the part is at every location in the flags: a left arm (Left | Mid) is at
        /// Left, at Mid and at Left | Mid, but not at Left | Upper. Random stands for anywhere,
        /// so every part is at it.
        /// </summary>
        public bool CheckFlag(PartLocation flag)
        {
            if (flag == PartLocation.Random)
                return true;

            return (location & flag) == flag;
        }

        /// <summary>
        /// How healthy the part is, in words.
        /// </summary>
        public string Condition
        {
            get
            {
                if (severed) return "severed";
                if (broken) return "broken";
                if (useless) return "useless";
                if (maxHP <= 0 || hp >= maxHP) return "unharmed";
                float ratio = hp / maxHP;
                if (ratio > 0.75f) return "scratched";
                if (ratio > 0.5f) return "wounded";
                if (ratio > 0.25f) return "badly wounded";
                return "nearly useless";
            }
        }

        /// <summary>
        /// The part for the equipment menu: its name, its condition, what is worn on it and what
        /// it holds. For example "Left Hand, wounded. Wearing leather gloves. Holding a long
        /// sword."
        /// </summary>
        public string Describe()
        {
            string s = (name ?? "").Trim() + ", " + Condition + ".";
            if (wearing && worn != null)
                s += " Wearing " + SH.AAn(worn.Name) + worn.Name + ".";
            if (wielding && equipped != null && !equipped.BodyItem)
                s += " Holding " + SH.AAn(equipped.Name) + equipped.Name + ".";
            if (struckBy.Count > 0)
                s += " " + struckBy.Count + " thing" + SH.S(struckBy.Count) + (struckBy.Count == 1 ? " is" : " are") + " stuck in it.";
            if (!wearing && !wielding && (canWear || canWield))
                s += " Nothing is on it.";
            return s;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
