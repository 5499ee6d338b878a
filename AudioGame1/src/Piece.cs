/*
 * Describes one item: its physical stats, its condition and identification state, the perks it
 * carries and, for containers, the pieces stored inside it. Nearly every member is a plain get/set
 * over a field. Two members do more: the Mass setter scales the given value by the current
 * material's density, and GetBestPerk ranks the perk list. Because the Mass setter reads the
 * material at the moment it runs, the material should be set before the mass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class Piece
    {
        public Piece()
        {
        }

        /// <summary>
        /// Only the name is set here. Every other field keeps its initializer or the type's
        /// default, so a piece built this way starts unbreakable and unbroken, with an empty
        /// content list and an empty perk list.
        /// </summary>
        public Piece(string Name)
        {
            name = Name;
        }

        public string IdentifiedName
        {
            get { return  identifiedName; }
            set { identifiedName = value; }
        }

       
 public bool Identified
        {
            get { return identified; }
            set { identified = value; }
        }

        /// <summary>
        /// Starts as a fresh Material rather than null, so the Mass setter can read Density without
        /// a null check even when no material was ever assigned.
        /// </summary>
        Material material = new Material();
        private PieceType type;
        /// <summary>
        /// Holds the pieces nested inside this one. The Contains getter hands out this same list,
        /// so callers that add to it change the piece directly.
        /// </summary>
        List<Piece> contains = new List<Piece>();   // For containers
        bool breakable = false;
        bool broken = false;
        float hp;
        float mass;
        float size;
        int id;
        string name;


        float craftsmanship;

        public List<ItemPerk> Perks
        {
            get { return perks; }
            set { perks = value; }
        }
        List<ItemPerk> perks = new List<ItemPerk>();
        float sharpness;
        float worth;
        float condition;
        float density;
        float balance;
        MonsterTypes culture;
        int fame;
        ConditionMold effect;
        string identifiedName;
        bool identified;
        

      


        public ConditionMold Effect
        {
            get { return effect; }
            set { effect = value; }
        }
        
        public int Fame
        {
            get { return fame; }
            set { fame = value; }
        }
        public MonsterTypes Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        public float Balance
        {
            get { return balance; }
            set { balance = value; }
        }
        public float Density
        {
            get { return density; }
            set { density = value; }
        }
        public float Condition
        {
            get { return condition; }
            set { condition = value; }
        }
       
        public PieceType Type
        {
            get { return type; }
            set { type = value; }
        }
        public float Worth
        {
            get { return worth; }
            set { worth = value; }
        }
        
        public float HP
        {
            get { return hp; }
            set { hp = value; }
        }
        /// <summary>
        /// The getter returns the stored, already scaled value rather than the raw input.
        /// </summary>
        public float Mass
        {
            get { return mass; }
            set {
                mass = value;
                // A density of zero leaves the value unscaled. Otherwise setting Mass to 2 with a
                // density of 3 stores 6. Reading Mass and writing it back multiplies by the
                // density again, and replacing M later does not rescale the stored mass.
                if (material.Density != 0) mass *= material.Density;
            }
        }
        public float Size
        {
            get { return size; }
            set { size = value; }
        }
        
        


        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public Material M
        {
            get { return material; }
            set { material = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        public float Craftsmanship
        {
            get { return craftsmanship; }
            set { craftsmanship = value; }
        }
        public float Sharpness
        {
            get { return sharpness; }
            set { sharpness = value; }
        }

        public List<Piece> Contains
        {
            get { return contains; }
            set { contains = value; }
        }
        public bool Breakable
        {
            get { return breakable; }
            set { breakable = value; }
        }
        public bool Broken
        {
            get { return broken; }
            set { broken = value; }
        }
        /// <summary>
        /// Returns only the plain name, not IdentifiedName. This is null for a piece made with the
        /// parameterless constructor whose name was never set.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        public ItemPerk GetBestPerk()
        {
            // Each perk is scored as Bonus plus a quarter of SkillBonus. For example, Bonus 2 with
            // SkillBonus 8 scores 4 and beats Bonus 3 with SkillBonus 0, which scores 3. Ties keep
            // list order because the ordering is stable, and an empty list yields the default
            // value.
            return perks.Select(i => i).OrderByDescending(p => p.Bonus + p.SkillBonus * .25f).FirstOrDefault();
        }
    }

}
