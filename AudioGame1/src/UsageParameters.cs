using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// The figures an item is used with, worked out from its pieces by Item.CalculateParameters
    /// and Item.CalculateEffects: the striking and defending materials, damage, accuracy, the
    /// kind of blow, the culture that made it, its fame and the conditions it passes on a hit.
    /// Callers may also set them directly, as a head-butt or an ammunition shot does.
    /// </summary>
    [Serializable]
    public class UsageParameters
    {
        Material m = new Material();
        Material defenseMaterial = new Material();
        float damage;
        float accuracy;
        float craftsmanship;
        AttackTypes attackType = AttackTypes.Crush;
        BodyWeaponTypes bodyWeaponType = BodyWeaponTypes.None;
        MonsterTypes culture;
        int fame;
        List<ConditionMold> effects = new List<ConditionMold>();

        public UsageParameters()
        {
        }

        /// <summary>
        /// The material the item strikes with. Combat divides the defender's hardness by its
        /// Hardness.
        /// </summary>
        public Material M
        {
            get { return m; }
            set { m = value; }
        }

        /// <summary>
        /// The material that protects whoever wears or carries the item. Its Hardness is added to
        /// the hardness of the part it covers.
        /// </summary>
        public Material DefenseMaterial
        {
            get { return defenseMaterial; }
            set { defenseMaterial = value; }
        }

        public float Damage
        {
            get { return damage; }
            set { damage = value; }
        }

        /// <summary>
        /// Chance to hit before size, skill and coordination are applied; 0.8 means 80%.
        /// </summary>
        public float Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        /// <summary>
        /// The mean craftsmanship of the item's pieces. 1 is ordinary work.
        /// </summary>
        public float Craftsmanship
        {
            get { return craftsmanship; }
            set { craftsmanship = value; }
        }

        public AttackTypes AttackType
        {
            get { return attackType; }
            set { attackType = value; }
        }

        public BodyWeaponTypes BodyWeaponType
        {
            get { return bodyWeaponType; }
            set { bodyWeaponType = value; }
        }

        public MonsterTypes Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        public int Fame
        {
            get { return fame; }
            set { fame = value; }
        }

        /// <summary>
        /// Conditions the item may pass to whatever it strikes; see SpellTracker.EncounterOnHit.
        /// </summary>
        public List<ConditionMold> Effects
        {
            get { return effects; }
            set { effects = value; }
        }

        /// <summary>
        /// A copy whose materials and effect list are new objects, so changing the copy (as an
        /// ammunition shot does with M) leaves this one alone. The conditions in the list are
        /// shared.
        /// </summary>
        public UsageParameters Copy()
        {
            UsageParameters p = (UsageParameters)this.MemberwiseClone();
            p.m = m == null ? null : m.Copy();
            p.defenseMaterial = defenseMaterial == null ? null : defenseMaterial.Copy();
            p.effects = effects == null ? new List<ConditionMold>() : effects.ToList();
            return p;
        }
    }
}
