using System;

namespace AudioGame1
{
    /// <summary>
    /// One attack as Encounter.Fight, DoAttack and CombatEngine.Attack pass it along: who strikes
    /// whom, with what and where, and the modifiers that abilities put on it.
    /// WeaponDamageMultiplier starts at 1 (it always multiplies the item's damage);
    /// DamageMultiplier starts at 0, which CombatEngine reads as "not set".
    /// </summary>
    public class AttackAttributes
    {
        Actor attacker;
        Actor defender;
        Part attackingPart;
        Part targetPart;
        PartLocation location;
        Item item;
        Encounter encounter;
        bool aimed;
        bool thrown;
        bool cantMiss;
        bool ignoreArmor;
        bool meleeOnly;
        bool rangedOnly;
        bool attackAlreadySetup;
        float damageMultiplier;
        float weaponDamageMultiplier = 1f;
        float knockdownMassBonus;
        MagicElements element;

        public AttackAttributes()
        {
        }

        public Actor Attacker
        {
            get { return attacker; }
            set { attacker = value; }
        }

        public Actor Defender
        {
            get { return defender; }
            set { defender = value; }
        }

        /// <summary>
        /// The part that wields the weapon or carries the natural weapon.
        /// </summary>
        public Part AttackingPart
        {
            get { return attackingPart; }
            set { attackingPart = value; }
        }

        public Part TargetPart
        {
            get { return targetPart; }
            set { targetPart = value; }
        }

        /// <summary>
        /// Where the blow is aimed when no TargetPart is given.
        /// </summary>
        public PartLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public Item Item
        {
            get { return item; }
            set { item = value; }
        }

        public Encounter Encounter
        {
            get { return encounter; }
            set { encounter = value; }
        }

        public bool Aimed
        {
            get { return aimed; }
            set { aimed = value; }
        }

        public bool Thrown
        {
            get { return thrown; }
            set { thrown = value; }
        }

        public bool CantMiss
        {
            get { return cantMiss; }
            set { cantMiss = value; }
        }

        public bool IgnoreArmor
        {
            get { return ignoreArmor; }
            set { ignoreArmor = value; }
        }

        public bool MeleeOnly
        {
            get { return meleeOnly; }
            set { meleeOnly = value; }
        }

        public bool RangedOnly
        {
            get { return rangedOnly; }
            set { rangedOnly = value; }
        }

        /// <summary>
        /// Item, TargetPart and the rest are already filled in, so DoAttack uses Item as it is.
        /// </summary>
        public bool AttackAlreadySetup
        {
            get { return attackAlreadySetup; }
            set { attackAlreadySetup = value; }
        }

        public float DamageMultiplier
        {
            get { return damageMultiplier; }
            set { damageMultiplier = value; }
        }

        public float WeaponDamageMultiplier
        {
            get { return weaponDamageMultiplier; }
            set { weaponDamageMultiplier = value; }
        }

        /// <summary>
        /// Extra share of the blow's mass counted for knockdown; 0.5 counts 1.5 times the weight.
        /// </summary>
        public float KnockdownMassBonus
        {
            get { return knockdownMassBonus; }
            set { knockdownMassBonus = value; }
        }

        public MagicElements Element
        {
            get { return element; }
            set { element = value; }
        }
    }
}
