/*
 * Describes a material in game terms: physical values, worth, rarity, sophistication, and flags
 * for which item kinds may use it. It also keeps a static registry of materials keyed by
 * MaterialTypes. LoadMaterials fills that registry from the MaterialMaster rows in G.GameData,
 * turning nullable columns into plain values. It must therefore run before
 * GetMaterialBySophistication draws from the registry. Copy returns a separate instance of an
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    [Serializable]
    public class Material
    {
        /// <summary>
        /// An ID to uniquely identify this material
        /// </summary>
        int id;
        /// <summary>
        /// the name of the material
        /// </summary>
        string name;
        /// <summary>
        /// how hard this material is - the higher this is, the harder it is
        /// </summary>
        float hardness;
        /// <summary>
        /// how resistant to damage the body of the object is - higher values mean more durable
        /// </summary>
        float durability;
        /// <summary>
        /// how much the materials worth in gold, per pound
        /// </summary>
        float worth;
        /// <summary>
        /// Loaded from the density column; null becomes 0.
        /// </summary>
        float density;
        bool isGem;
        bool usedInLeatherAndHides;
        bool usedInGuards;
        bool usedInGrips;
        bool usedInBlades;
        bool usedInAmmo;
        /// <summary>
        /// Acts as a cap in GetMaterialBySophistication: only materials at or below the requested
        /// level become candidates.
        /// </summary>
        int sophistication;
        /// <summary>
        /// Key of this material in the Materials registry.
        /// </summary>
        MaterialTypes type;
        /// <summary>
        /// Compared against a random roll in GetMaterialBySophistication. A material qualifies only
        /// when its rarity does not exceed the roll, so higher values pass fewer rolls.
        /// </summary>
        float rarity;
        MaterialMakeUp makeUp;

        bool usedInArmor = false;
        bool usedInWeapons = false;
        bool usedInShields = false;
        bool usedInTreasure = false;
        bool fragile = false;

        /// <summary>
        /// Only the name gets a value here; numbers start at 0 and flags at false until set.
        /// </summary>
        public Material()
        {
            name = "Nothing Special";
        }

        /// <summary>
        /// Shared registry filled by LoadMaterials. Every lookup returns the same instance, so
        /// per-item changes belong on a Copy.
        /// </summary>
        public static Dictionary<MaterialTypes, Material> Materials = new Dictionary<MaterialTypes, Material>();

        public bool IsGem
        {
            get { return isGem; }
            set { isGem = value; }
        }

        public bool UsedInLeatherAndHides
        {
            get { return usedInLeatherAndHides; }
            set { usedInLeatherAndHides = value; }
        }

        public bool UsedInGuards
        {
            get { return usedInGuards; }
            set { usedInGuards = value; }
        }

        public bool UsedInGrips
        {
            get { return usedInGrips; }
            set { usedInGrips = value; }
        }

        public bool UsedInBlades
        {
            get { return usedInBlades; }
            set { usedInBlades = value; }
        }

        public bool UsedInAmmo
        {
            get { return usedInAmmo; }
            set { usedInAmmo = value; }
        }

        public int Sophistication
        {
            get { return sophistication; }
            set { sophistication = value; }
        }

        public MaterialTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public float Rarity
        {
            get { return rarity; }
            set { rarity = value; }
        }

        public MaterialMakeUp MakeUp
        {
            get { return makeUp; }
            set { makeUp = value; }
        }

        public bool IsFragile
        {
            get { return fragile; }
            set { fragile = value; }
        }
        

        public bool UsedInArmor
        {
            get { return usedInArmor; }
            set { usedInArmor = value; }
        }

        public bool UsedInWeapons
        {
            get { return usedInWeapons; }
            set { usedInWeapons = value; }
        }

        public bool UsedInShields
        {
            get { return usedInShields; }
            set { usedInShields = value; }
        }

        public bool UsedInTreasure
        {
            get { return usedInTreasure; }
            set { usedInTreasure = value; }
        }

        public float Hardness
        {
            get { return hardness; }
            set { hardness = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public float Durability
        {
            get { return durability; }
            set { durability = value; }
        }

        public float Worth
        {
            get { return worth; }
            set { worth = value; }
        }

        public float Density
        {
            get { return density; }
            set { density = value; }
        }

        /// <summary>
        /// Returns any material with at most the specified sophistication, using a random rarity
        /// </summary>
        public static Material GetMaterialBySophistication(int s)
        {
            // Example: with s = 3 and a roll of 0.6, only materials with Sophistication ≤ 3 and
            // Rarity ≤ 0.6 remain, and MyMath.RandomInt picks one index among them.
            float rarity = MyMath.RandomNumber(0, 1);
            List<Material> candidates = Materials.Values.Where(m => m.Sophistication <= s && m.Rarity <= rarity).ToList();
            return candidates[MyMath.RandomInt(0, candidates.Count)];
        }

        public static void LoadMaterials()
        {
            // Select(m => m) passes every row through unchanged.
            var mats = G.GameData.MaterialMasters.Select(m => m);
            foreach (MaterialMaster mm in mats)
            {
                // Null numeric columns become 0 and null flags become false. Makeup is read with
                // .Value, which throws on a null column. Type is cast directly because it is not
                // nullable. Id and UsedInFabrics are not carried over.
                Material m = new Material
                {
                    Density = (float)(mm.Density??0),
                    Durability = (float)(mm.Durability??0),
                    Hardness = (float)(mm.Hardness??0),
                    IsFragile = mm.Fragile??false,
                    MakeUp = (MaterialMakeUp)(mm.Makeup.Value),
                    Name = mm.Name,
                    Rarity = (float)(mm.Rarity??0),
                    Sophistication = mm.Sophistication??0,
                    Type = (MaterialTypes)(mm.Type),
                    UsedInArmor = mm.UsedInArmor??false,
                    UsedInShields = mm.UsedInShields??false,
                    UsedInTreasure = mm.UsedInTreasure??false,
                    UsedInWeapons = mm.UsedInWeapons??false,
                    Worth = (float)(mm.Worth??0),
                    UsedInAmmo = mm.UsedInAmmo??false,
                    UsedInBlades = mm.UsedInBlades??false,
                    UsedInGrips = mm.UsedInGrips??false,
                    UsedInGuards = mm.UsedInGuards??false,
                    UsedInLeatherAndHides = mm.UsedInLeatherAndHides??false,
                    IsGem = mm.IsGem??false
                };
                // Dictionary.Add throws on a key already present, so two rows with the same type,
                // or a second call to LoadMaterials, end the load with an exception.
                Materials.Add(m.Type, m);
            }
        }

        public Material Copy()
        {
            // Every field is a value type, an enum or a string, so this shallow MemberwiseClone
            // shares nothing mutable with the original.
            return (Material)this.MemberwiseClone();
        }

        /// <summary>
        /// The name alone is what appears wherever a material is turned into text.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
