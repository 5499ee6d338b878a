using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// A damaging spell as Encounter.MagicAttack takes it: who casts it, the spell (for its
    /// element and how it spreads), the damage range, the targets and where on them it lands.
    /// Targets starts as an empty list.
    /// </summary>
    public class MagicAttackAttributes
    {
        Actor caster;
        MagicMold spell;
        FloatRange damageRange = new FloatRange(0, 0);
        List<Actor> targets = new List<Actor>();
        PartLocation location;
        bool cantMiss;

        public MagicAttackAttributes()
        {
        }

        public Actor Caster
        {
            get { return caster; }
            set { caster = value; }
        }

        public MagicMold Spell
        {
            get { return spell; }
            set { spell = value; }
        }

        public FloatRange DamageRange
        {
            get { return damageRange; }
            set { damageRange = value; }
        }

        public List<Actor> Targets
        {
            get { return targets; }
            set { targets = value; }
        }

        /// <summary>
        /// Where the spell is aimed; an aimed spell may still stray to a random part unless
        /// CantMiss is set.
        /// </summary>
        public PartLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public bool CantMiss
        {
            get { return cantMiss; }
            set { cantMiss = value; }
        }
    }
}
