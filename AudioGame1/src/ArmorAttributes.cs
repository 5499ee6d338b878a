using System;
using System.Collections.Generic;

namespace AudioGame1
{
    /// <summary>
    /// What ItemMaker.Armor is asked to make: the kind of armour, the quality of the work, the
    /// culture that makes it, the make-ups the wearer's job may not use, and whether a special
    /// craft (hide, chain or scale) is forced or left to chance.
    /// JobMaterialRestrictions starts as an empty list, since every armour case calls Contains on
    /// it.
    /// </summary>
    public class ArmorAttributes
    {
        ArmorTypes type;
        float quality;
        MonsterTypes creator;
        List<MaterialMakeUp> jobMaterialRestrictions = new List<MaterialMakeUp>();
        bool makeHide;
        bool makeChain;
        bool makeScale;
        bool randomHideChainOrScale;

        public ArmorAttributes()
        {
        }

        public ArmorTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Becomes the craftsmanship of every piece; 1 is ordinary work.
        /// </summary>
        public float Quality
        {
            get { return quality; }
            set { quality = value; }
        }

        /// <summary>
        /// The culture whose craft details (material sophistication and make-up restrictions)
        /// limit the materials.
        /// </summary>
        public MonsterTypes Creator
        {
            get { return creator; }
            set { creator = value; }
        }

        public List<MaterialMakeUp> JobMaterialRestrictions
        {
            get { return jobMaterialRestrictions; }
            set { jobMaterialRestrictions = value; }
        }

        public bool MakeHide
        {
            get { return makeHide; }
            set { makeHide = value; }
        }

        public bool MakeChain
        {
            get { return makeChain; }
            set { makeChain = value; }
        }

        public bool MakeScale
        {
            get { return makeScale; }
            set { makeScale = value; }
        }

        /// <summary>
        /// Lets chance turn leather into hide and metal into chain or scale.
        /// </summary>
        public bool RandomHideChainOrScale
        {
            get { return randomHideChainOrScale; }
            set { randomHideChainOrScale = value; }
        }
    }
}
