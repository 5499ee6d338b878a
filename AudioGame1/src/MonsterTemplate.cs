/*
 * Describes one kind of creature as a set of plain settable values: its category, body and race,
 * paired ranges for its stats, population and spawn figures, sounds, resistances, drops and
 * attacks. Apart from Clone it holds no logic, and most properties simply wrap a private field.
 * Each collection starts as an empty instance, so a new template can be filled without null
 * checks. Any setter can still replace a collection with whatever it is given. Clone makes a
 * shallow copy.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace AudioGame1
{
    public partial class MonsterTemplate
    {
        public int BonusLevelsAtCreation { get; set; }
        /// <summary>
        /// Like every bool here except IsImplemented, this starts false until set.
        /// </summary>
        public bool CanBePC { get; set; }

        private MonsterTypes type;
        public MonsterTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        private BodyTypes bodyType;
        public BodyTypes BodyType
        {
            get { return bodyType; }
            set { bodyType = value; }
        }

        private string race;
        public string Race
        {
            get { return race; }
            set { race = value; }
        }

        /// <summary>
        /// Each Vector2 here holds a pair of floats in X and Y, and an unset one is (0,0). Vector2
        /// is a struct, so a getter hands back a copy. Writing template.StrengthRange.X = 5 will
        /// not compile; build a new Vector2 and assign it through the setter instead.
        /// </summary>
        private Vector2 strengthRange;
        public Vector2 StrengthRange
        {
            get { return strengthRange; }
            set { strengthRange = value; }
        }

        private Vector2 massRange;
        public Vector2 MassRange
        {
            get { return massRange; }
            set { massRange = value; }
        }

        private Vector2 coordinationRange;
        public Vector2 CoordinationRange
        {
            get { return coordinationRange; }
            set { coordinationRange = value; }
        }

        private Vector2 intelligenceRange;
        public Vector2 IntelligenceRange
        {
            get { return intelligenceRange; }
            set { intelligenceRange = value; }
        }

        private Vector2 creativityRange;
        public Vector2 CreativityRange
        {
            get { return creativityRange; }
            set { creativityRange = value; }
        }

        private Vector2 fitnessRange;
        public Vector2 FitnessRange
        {
            get { return fitnessRange; }
            set { fitnessRange = value; }
        }

        private Vector2 speedRange;
        public Vector2 SpeedRange
        {
            get { return speedRange; }
            set { speedRange = value; }
        }

        private Vector2 moralityRange;
        public Vector2 MoralityRange
        {
            get { return moralityRange; }
            set { moralityRange = value; }
        }


        private Vector2 hpMaxRange;
        public Vector2 HPMaxRange
        {
            get { return hpMaxRange; }
            set { hpMaxRange = value; }
        }

        private Vector2 thresholdRange;
        public Vector2 ThresholdRange
        {
            get { return thresholdRange; }
            set { thresholdRange = value; }
        }

        private Vector2 sizeRange;
        public Vector2 SizeRange
        {
            get { return sizeRange; }
            set { sizeRange = value; }
        }

        private Vector2 skinHardnessRange;
        public Vector2 SkinHardnessRange
        {
            get { return skinHardnessRange; }
            set { skinHardnessRange = value; }
        }

        private Vector2 fortuneRange;
        public Vector2 FortuneRange
        {
            get { return fortuneRange; }
            set { fortuneRange = value; }
        }

        private Vector2 craftsmanshipRange;
        public Vector2 CraftsmanshipRange
        {
            get { return craftsmanshipRange; }
            set { craftsmanshipRange = value; }
        }

        private Vector2 groupRange;
        public Vector2 GroupRange
        {
            get { return groupRange; }
            set { groupRange = value; }
        }

        /// <summary>
        /// Eight stats also have an AsPC range: HP max, strength, coordination, intelligence,
        /// creativity, speed, threshold and fortune. Mass, fitness, morality, size, skin hardness,
        /// craftsmanship and group have only the single range above.
        /// </summary>
        private Vector2 hpMaxRangeAsPC;
        public Vector2 HPMaxRangeAsPC
        {
            get { return hpMaxRangeAsPC; }
            set { hpMaxRangeAsPC = value; }
        }

        private Vector2 strengthRangeAsPC;
        public Vector2 StrengthRangeAsPC
        {
            get { return strengthRangeAsPC; }
            set { strengthRangeAsPC = value; }
        }

        private Vector2 coordinationRangeAsPC;
        public Vector2 CoordinationRangeAsPC
        {
            get { return coordinationRangeAsPC; }
            set { coordinationRangeAsPC = value; }
        }

        private Vector2 intelligenceRangeAsPC;
        public Vector2 IntelligenceRangeAsPC
        {
            get { return intelligenceRangeAsPC; }
            set { intelligenceRangeAsPC = value; }
        }

        private Vector2 creativityRangeAsPC;
        public Vector2 CreativityRangeAsPC
        {
            get { return creativityRangeAsPC; }
            set { creativityRangeAsPC = value; }
        }

        private Vector2 speedRangeAsPC;
        public Vector2 SpeedRangeAsPC
        {
            get { return speedRangeAsPC; }
            set { speedRangeAsPC = value; }
        }

        private Vector2 thresholdRangeAsPC;
        public Vector2 ThresholdRangeAsPC
        {
            get { return thresholdRangeAsPC; }
            set { thresholdRangeAsPC = value; }
        }

        private Vector2 fortuneRangeAsPC;
        public Vector2 FortuneRangeAsPC
        {
            get { return fortuneRangeAsPC; }
            set { fortuneRangeAsPC = value; }
        }

        /// <summary>
        /// Despite its name, this is a single float rather than a Vector2 pair, and so is
        /// OutfitArmorRange.
        /// </summary>
        private float outfitWeaponRange;
        public float OutfitWeaponRange
        {
            get { return outfitWeaponRange; }
            set { outfitWeaponRange = value; }
        }

        private float outfitArmorRange;
        public float OutfitArmorRange
        {
            get { return outfitArmorRange; }
            set { outfitArmorRange = value; }
        }

        private float birthRate;
        public float BirthRate
        {
            get { return birthRate; }
            set { birthRate = value; }
        }

        /// <summary>
        /// InitialPopulation, Lifespan and PopulationRange are separate pairs, each (0,0) until
        /// assigned, while BirthRate above is a single float.
        /// </summary>
        private Vector2 initialPopulation;
        public Vector2 InitialPopulation
        {
            get { return initialPopulation; }
            set { initialPopulation = value; }
        }

        private Vector2 lifespan;
        public Vector2 Lifespan
        {
            get { return lifespan; }
            set { lifespan = value; }
        }

        private bool makesThings;
        public bool MakesThings
        {
            get { return makesThings; }
            set { makesThings = value; }
        }

        private bool usesThings;
        public bool UsesThings
        {
            get { return usesThings; }
            set { usesThings = value; }
        }

        private Vector2 populationRange;
        public Vector2 PopulationRange
        {
            get { return populationRange; }
            set { populationRange = value; }
        }

        /// <summary>
        /// This is the only property whose name starts in lower case, so code that uses it must
        /// spell it classification.
        /// </summary>
        public Monsterclassification classification { get; set; }

        private MonsterGroupTypes groupType;
        public MonsterGroupTypes GroupType
        {
            get { return groupType; }
            set { groupType = value; }
        }

        /// <summary>
        /// Starts as an empty list. Clone shares this list rather than copying it, so adding an
        /// ally to a clone also adds it to the original.
        /// </summary>
        private List<MonsterGroupTypes> allies = new List<MonsterGroupTypes>();
        public List<MonsterGroupTypes> Allies
        {
            get { return allies; }
            set { allies = value; }
        }

        private ChallengeType defaultChallengeType;
        public ChallengeType DefaultChallengeType
        {
            get { return defaultChallengeType; }
            set { defaultChallengeType = value; }
        }

        private float baseDangerLevel;
        public float BaseDangerLevel
        {
            get { return baseDangerLevel; }
            set { baseDangerLevel = value; }
        }

        private NameTypes nameType;
        public NameTypes NameType
        {
            get { return nameType; }
            set { nameType = value; }
        }

        public CreatureType CreatureType { get; set; }

        /// <summary>
        /// This is the only field given a true default, so a template counts as implemented unless
        /// something sets it false.
        /// </summary>
        private bool isImplemented = true;
        public bool IsImplemented
        {
            get { return isImplemented; }
            set { isImplemented = value; }
        }

        /// <summary>
        /// Sounds and FemaleSounds each get their own EventSounds at construction, so they never
        /// start out as one shared instance.
        /// </summary>
        EventSounds sounds = new EventSounds();
        public EventSounds Sounds
        {
            get { return sounds; }
            set { sounds = value; }
        }

        EventSounds femaleSounds = new EventSounds();
        public EventSounds FemaleSounds
        {
            get { return femaleSounds; }
            set { femaleSounds = value; }
        }

        /// <summary>
        /// Backs the property CraftsDetails; the field and property names differ by one letter,
        /// which matters when searching for uses.
        /// </summary>
        CraftDetails craftDetails = new CraftDetails();
        public CraftDetails CraftsDetails
        {
            get { return craftDetails; }
            set { craftDetails = value; }
        }

        /// <summary>
        /// The three resistance tables are keyed by element, by magic and by spell effect, and each
        /// starts empty. Reading a missing key through the indexer throws KeyNotFoundException,
        /// while TryGetValue returns false and leaves the template unchanged.
        /// </summary>
        Dictionary<MagicElements, float> magicElementResistances = new Dictionary<MagicElements, float>();
        public Dictionary<MagicElements, float> MagicElementResistances
        {
            get { return magicElementResistances; }
            set { magicElementResistances = value; }
        }

        Dictionary<Magics, float> magicResistances = new Dictionary<Magics, float>();
        public Dictionary<Magics, float> MagicResistances
        {
            get { return magicResistances; }
            set { magicResistances = value; }
        }

        Dictionary<SpellEffects, float> effectResistances = new Dictionary<SpellEffects, float>();
        public Dictionary<SpellEffects, float> EffectResistances
        {
            get { return effectResistances; }
            set { effectResistances = value; }
        }

        private List<SpecialTreasureType> specialTreasureDrops = new List<SpecialTreasureType>();
        public List<SpecialTreasureType> SpecialTreasureDrops
        {
            get { return specialTreasureDrops; }
            set { specialTreasureDrops = value; }
        }

        public bool HasBones { get; set; }

        /// <summary>
        /// Exposed as SkinMakeUp even though the field is named skinMaterials.
        /// </summary>
        private List<MaterialMakeUp> skinMaterials = new List<MaterialMakeUp>();
        public List<MaterialMakeUp> SkinMakeUp
        {
            get { return skinMaterials; }
            set { skinMaterials = value; }
        }

        /// <summary>
        /// Holds one float per wear type; nothing here checks that the values fall in any range or
        /// add up to any total.
        /// </summary>
        private Dictionary<WearType, float> wearTypeChances = new Dictionary<WearType, float>();
        public Dictionary<WearType, float> WearTypeChances
        {
            get { return wearTypeChances; }
            set { wearTypeChances = value; }
        }

        /// <summary>
        /// AttackEffects, BodyWeapons and SpecialTreasureDrops all start empty. An empty list is a
        /// valid state, and Clone shares these lists with the copy just as it does with Allies.
        /// </summary>
        private List<ConditionMold> attackEffects = new List<ConditionMold>();
        public List<ConditionMold> AttackEffects
        {
            get { return attackEffects; }
            set { attackEffects = value; }
        }

        private List<BodyWeapon> bodyWeapons = new List<BodyWeapon>();
        public List<BodyWeapon> BodyWeapons
        {
            get { return bodyWeapons; }
            set { bodyWeapons = value; }
        }

        /// <summary>
        /// Starts as IntRange(0, 0). FloorRange and GoldRange below have no initializer, so they
        /// hold IntRange's default value until something assigns them.
        /// </summary>
        private IntRange damageRange = new IntRange(0, 0);
        public IntRange DamageRange
        {
            get { return damageRange; }
            set { damageRange = value; }
        }

        private List<DungeonBranchTypes> dungeonBranchTypes = new List<DungeonBranchTypes>();
        public List<DungeonBranchTypes> DungeonBranchTypeList
        {
            get { return dungeonBranchTypes; }
            set { dungeonBranchTypes = value; }
        }

        public bool IsIntelligent { get; set; }

        /// <summary>
        /// SpawnRarity, SummonProbability, NonProfessionPercentage and GoldDropChance are bare
        /// floats with no bounds check here; each reads 0 until set.
        /// </summary>
        public float SpawnRarity { get; set; }

        public float SummonProbability { get; set; }

        public bool CanFly { get; set; }

        public IntRange FloorRange { get; set; }

        /// <summary>
        /// An int with no initializer, so it reads 0 until set.
        /// </summary>
        public int MaterialSophistication { get; set; }

        public float NonProfessionPercentage { get; set; }

        public float GoldDropChance { get; set; }

        public IntRange GoldRange { get; set; }

        public bool RandomBodyMaterial { get; set; }

        public bool Synthetic { get; set; }

        /// <summary>
        /// Returns the result of MemberwiseClone typed as Object, so callers must cast it to
        /// MonsterTemplate. The copy is shallow: ints, floats, bools and the Vector2 ranges are
        /// copied by value, but every list and dictionary is the same instance as the original's.
        /// Mutating one template's Allies, resistances, wear chances, drops, attack effects, body
        /// weapons or branch list therefore changes both. Strings are shared too, but they are
        /// immutable. To give a clone its own collections, assign new ones to it after cloning.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
