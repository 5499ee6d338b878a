using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// A natural weapon: a fist, a bite, claws, fangs, a tail or spit. It is an Item so that the
    /// combat code strikes with it as with any weapon, and it is marked BodyItem. A part with a
    /// natural weapon holds it as its BodyItem. A monster template lists the natural weapons of
    /// its kind (MonsterTemplate.BodyWeapons), and an actor's parts get copies of the one that
    /// matches their BodyWeaponTypes, or a plain one made here for the part.
    /// </summary>
    [Serializable]
    public class BodyWeapon : Item
    {
        /// <summary>
        /// Chance, 0 to 1, that the weapon takes part in a round: one roll is made per round and
        /// each natural weapon whose frequency is at least the roll strikes.
        /// </summary>
        float attackFrequency = 1f;

        /// <summary>
        /// Share of a round one strike takes; once a round's strikes add up past 1 the rest are
        /// skipped. At 0.5 a creature strikes twice a round with this weapon.
        /// </summary>
        float percentageOfRoundTakenPerAttack = 0.5f;

        public BodyWeapon()
        {
            BodyItem = true;
            Type = ItemType.Weapon;
            NotSellable = true;
        }

        /// <summary>
        /// A natural weapon of the type, as a monster template lists it: its name, attack,
        /// damage, accuracy, frequency and share of a round come from the type. It is made of
        /// plain hide until it is fitted to a part.
        /// </summary>
        public BodyWeapon(BodyWeaponTypes weaponType)
            : this()
        {
            WeaponType = weaponType;
            Name = DefaultName(weaponType);
            BaseDamage = DefaultDamage(weaponType);
            BaseAccuracy = 0.85f;
            UseSkill = weaponType == BodyWeaponTypes.Punch || weaponType == BodyWeaponTypes.Kick ? SkillTypes.Unarmed : SkillTypes.None;
            attackFrequency = DefaultFrequency(weaponType);
            percentageOfRoundTakenPerAttack = DefaultShareOfRound(weaponType);

            Material hide = new Material() { Name = "hide", Hardness = 1f };
            Build(hide, 0.5f, 1f);
        }

        /// <summary>
        /// The natural weapon of the type grown on the part of a creature of the given size: it
        /// is made of the part's own material (claws, teeth and fangs half again as hard), weighs
        /// a tenth of the part and is as big as the creature, so its size does not change its
        /// accuracy. The part is set as the one that holds it.
        /// </summary>
        public BodyWeapon(BodyWeaponTypes weaponType, Part part, float creatureSize)
            : this(weaponType)
        {
            FitTo(part, creatureSize);
        }

        public BodyWeaponTypes WeaponType
        {
            get { return Parameters.BodyWeaponType; }
            set { Parameters.BodyWeaponType = value; }
        }

        public float AttackFrequency
        {
            get { return attackFrequency; }
            set { attackFrequency = value; }
        }

        public float PercentageOfRoundTakenPerAttack
        {
            get { return percentageOfRoundTakenPerAttack; }
            set { percentageOfRoundTakenPerAttack = value; }
        }

        /// <summary>
        /// Makes the weapon part of the given part: its material, mass and size follow the part
        /// and the creature, and the part holds it (EquippedBy).
        /// </summary>
        public void FitTo(Part part, float creatureSize)
        {
            if (part == null) return;

            Material m = part.M != null ? part.M.Copy() : new Material() { Name = "hide", Hardness = 1f };
            switch (WeaponType)
            {
                case BodyWeaponTypes.Bite:
                case BodyWeaponTypes.Claw:
                case BodyWeaponTypes.InsectFangs:
                case BodyWeaponTypes.ReptileFangs:
                case BodyWeaponTypes.TeethFangs:
                    m.Hardness *= 1.5f;
                    if (m.Hardness > G.Maximum_Hardness) m.Hardness = G.Maximum_Hardness;
                    break;
            }

            float weaponMass = part.Mass * 0.1f;
            if (weaponMass <= 0) weaponMass = 0.1f;
            Build(m, weaponMass, creatureSize > 0 ? creatureSize : 1f);
            EquippedBy = part;
        }

        /// <summary>
        /// One piece of the material, shaped so that Item.CalculateParameters gives the right
        /// attack: a blade slashes (bites and claws), a point pierces (fangs), anything else
        /// crushes (fists, feet, tails and spit).
        /// </summary>
        void Build(Material m, float weaponMass, float weaponSize)
        {
            // Material density would scale the piece's mass, so the piece is given its mass
            // while it still has the plain material, then the real one.
            Piece piece = new Piece(Name);
            piece.Mass = weaponMass;
            piece.M = m;
            piece.Craftsmanship = 1f;
            piece.Sharpness = 1f;
            switch (WeaponType)
            {
                case BodyWeaponTypes.Bite:
                case BodyWeaponTypes.Claw:
                    piece.Type = PieceType.Blade;
                    break;
                case BodyWeaponTypes.InsectFangs:
                case BodyWeaponTypes.ReptileFangs:
                case BodyWeaponTypes.TeethFangs:
                    piece.Type = PieceType.Point;
                    break;
                default:
                    piece.Type = PieceType.Head;
                    break;
            }

            BodyWeaponTypes kind = WeaponType;
            body = new List<Piece>() { piece };
            Size = weaponSize;
            Initialize();
            // CalculateParameters leaves the body weapon type alone, but Parameters may have been
            // replaced; keep the type on the parameters in use.
            WeaponType = kind;
            if (Mass <= 0) Mass = weaponMass;
        }

        static string DefaultName(BodyWeaponTypes type)
        {
            switch (type)
            {
                case BodyWeaponTypes.Bite: return "teeth";
                case BodyWeaponTypes.Punch: return "fist";
                case BodyWeaponTypes.Spit: return "spit";
                case BodyWeaponTypes.TailWhip: return "tail";
                case BodyWeaponTypes.Claw: return "claws";
                case BodyWeaponTypes.InsectFangs: return "mandibles";
                case BodyWeaponTypes.ReptileFangs: return "fangs";
                case BodyWeaponTypes.TeethFangs: return "fangs";
                case BodyWeaponTypes.Kick: return "foot";
                default: return "body";
            }
        }

        static float DefaultDamage(BodyWeaponTypes type)
        {
            switch (type)
            {
                case BodyWeaponTypes.Punch: return 3f;
                case BodyWeaponTypes.Kick: return 4f;
                case BodyWeaponTypes.Spit: return 4f;
                case BodyWeaponTypes.TailWhip: return 5f;
                case BodyWeaponTypes.Bite: return 6f;
                case BodyWeaponTypes.Claw: return 6f;
                case BodyWeaponTypes.InsectFangs: return 5f;
                case BodyWeaponTypes.ReptileFangs: return 6f;
                case BodyWeaponTypes.TeethFangs: return 7f;
                default: return 2f;
            }
        }

        static float DefaultFrequency(BodyWeaponTypes type)
        {
            switch (type)
            {
                case BodyWeaponTypes.Punch: return 1f;
                case BodyWeaponTypes.Claw: return 0.9f;
                case BodyWeaponTypes.Bite: return 0.7f;
                case BodyWeaponTypes.InsectFangs:
                case BodyWeaponTypes.ReptileFangs:
                case BodyWeaponTypes.TeethFangs: return 0.8f;
                case BodyWeaponTypes.Spit: return 0.6f;
                case BodyWeaponTypes.Kick: return 0.5f;
                case BodyWeaponTypes.TailWhip: return 0.4f;
                default: return 1f;
            }
        }

        static float DefaultShareOfRound(BodyWeaponTypes type)
        {
            switch (type)
            {
                case BodyWeaponTypes.Claw: return 0.34f;
                case BodyWeaponTypes.Punch:
                case BodyWeaponTypes.Kick:
                case BodyWeaponTypes.Bite:
                case BodyWeaponTypes.InsectFangs:
                case BodyWeaponTypes.ReptileFangs:
                case BodyWeaponTypes.TeethFangs: return 0.5f;
                default: return 1f;
            }
        }
    }
}
