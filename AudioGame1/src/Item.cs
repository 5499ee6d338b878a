using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// Anything that can lie on the ground, be carried, worn, wielded, thrown or used. An item is
    /// built from Pieces (Body); its mass, worth, damage, accuracy and defence are worked out from
    /// those pieces' materials, masses and craftsmanship together with the base figures the maker
    /// sets (BaseDamage, BaseAccuracy, BaseWorth and so on).
    /// Items are saved with the game by BinaryFormatter, so every field must be serializable.
    /// </summary>
    [Serializable]
    public class Item
    {
        #region fields
        // Hands out IDs. It starts at a random point so items made in different sessions (and
        // stored in saves or the bazaar) are unlikely to share one.
        static int nextID = new Random().Next(1, int.MaxValue / 2);

        int id;
        protected string name = "";
        string identifiedName;
        bool identified;
        protected List<Piece> body = new List<Piece>();
        List<Item> contains = new List<Item>();
        UsageParameters parameters = new UsageParameters();
        ItemType type;
        WearType wearType;
        float mass;
        float size = 1;
        int level;

        protected bool stackable;
        protected StackType stackType;
        int inStack = 1;
        protected bool expendible;
        protected bool activateable;
        protected bool fragile;

        bool activatesOnPickUp;
        bool activatesWhenBought;
        bool activatesWhenThrown;
        bool hasAdditionalMenus;
        bool breaksMenu;
        bool doesntRequireTarget;
        MagicWorksOn worksOn;
        Disposition disposition;

        float baseWorth;
        float baseDamage;
        float baseAccuracy;
        float baseBlockPercentage;
        float baseDamageAfterBlock;
        SkillTypes requiredSkill;
        SkillTypes useSkill;
        bool usesAmmo;
        StackType ammoType;
        int additionalHandsUsedWhenHeld;
        int speedPenalty;

        bool isMagic;
        MagicElements element;
        bool bodyItem;
        bool isOrganic;
        bool isPhantom;
        bool isBroken;
        bool inUse;
        bool notSellable;
        bool openable;
        bool stationary;
        int lockDifficulty;
        int goldContained;
        int floorGenerated;
        GameDate created;

        Part equippedBy;
        Part sourcePart;
        Actor corpseOwner;

        EventSound useSound;
        EventSound struckSound;
        EventSound missSound;
        #endregion

        public Item()
        {
            id = NextID();
        }

        static int NextID()
        {
            return System.Threading.Interlocked.Increment(ref nextID);
        }

        #region naming

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Reads as NameOnly, followed by the count in brackets for a stack of more than one, e.g.
        /// "iron arrow (12)". Setting it renames whichever name NameOnly currently shows: the
        /// IdentifiedName of an identified item that has one, otherwise the BaseName.
        /// </summary>
        public string Name
        {
            get
            {
                if (Stackable && InStack > 1)
                    return NameOnly + " (" + InStack + ")";
                return NameOnly;
            }
            set
            {
                if (Identified && !string.IsNullOrEmpty(identifiedName))
                    identifiedName = value;
                else
                    name = value;
            }
        }

        /// <summary>
        /// The name the item goes by while it is not identified (or when it has no hidden
        /// identity), without any stack count.
        /// </summary>
        public string BaseName
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The name shown once the item is identified. An item without one has nothing to reveal.
        /// </summary>
        public string IdentifiedName
        {
            get { return identifiedName; }
            set { identifiedName = value; }
        }

        /// <summary>
        /// The current name without the stack count: IdentifiedName once identified, otherwise
        /// BaseName.
        /// </summary>
        public string NameOnly
        {
            get
            {
                if (Identified && !string.IsNullOrEmpty(identifiedName))
                    return identifiedName;
                return name ?? "";
            }
        }

        /// <summary>
        /// The name of one item of a stack, for sentences like "throws an iron arrow".
        /// </summary>
        public string SingularName
        {
            get { return NameOnly.Trim(); }
        }

        /// <summary>
        /// True once the item has been identified by use or magic, and always true for an item
        /// that has no IdentifiedName to reveal. A stackable item also counts as identified when
        /// the player has identified its StackType group (Player.IdentifiedGroups).
        /// </summary>
        public bool Identified
        {
            get
            {
                if (identified || string.IsNullOrEmpty(identifiedName))
                    return true;
                if (stackable && stackType != StackType.None && Player.players.Count > 0)
                {
                    Player p = Player.GetPlayer();
                    if (p != null && p.IdentifiedGroups != null && p.IdentifiedGroups.Contains(stackType))
                        return true;
                }
                return false;
            }
            set { identified = value; }
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region make-up

        public List<Piece> Body
        {
            get { return body; }
            set { body = value; }
        }

        /// <summary>
        /// Items held inside this one, such as the contents of a chest.
        /// </summary>
        public List<Item> Contains
        {
            get { return contains; }
            set { contains = value; }
        }

        public UsageParameters Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public ItemType Type
        {
            get { return type; }
            set { type = value; }
        }

        public WearType WearType
        {
            get { return wearType; }
            set { wearType = value; }
        }

        /// <summary>
        /// Set by CalculateMass from the pieces, or directly. Until either happens (a potion's
        /// constructor, say, never calculates it) it reads as the sum of the pieces' masses.
        /// </summary>
        public float Mass
        {
            get
            {
                if (mass == 0 && body != null && body.Count > 0)
                    return AllPieces().Sum(p => p.Mass);
                return mass;
            }
            set { mass = value; }
        }

        /// <summary>
        /// Length or bulk relative to a human-sized wielder; combat compares it with the sizes of
        /// the attacker and defender.
        /// </summary>
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// The scroll level or the magic level given by MakeMagic.
        /// </summary>
        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public GameDate Created
        {
            get { return created; }
            set { created = value; }
        }

        public int FloorGenerated
        {
            get { return floorGenerated; }
            set { floorGenerated = value; }
        }

        #endregion

        #region stacking and use

        public bool Stackable
        {
            get { return stackable; }
            set { stackable = value; }
        }

        public StackType StackType
        {
            get { return stackType; }
            set { stackType = value; }
        }

        /// <summary>
        /// How many items this stack stands for. Worth is for one of them.
        /// </summary>
        public int InStack
        {
            get { return inStack; }
            set { inStack = value; }
        }

        /// <summary>
        /// Used up when used.
        /// </summary>
        public bool Expendible
        {
            get { return expendible; }
            set { expendible = value; }
        }

        public bool Activateable
        {
            get { return activateable; }
            set { activateable = value; }
        }

        /// <summary>
        /// Breaks when thrown against something.
        /// </summary>
        public bool Fragile
        {
            get { return fragile; }
            set { fragile = value; }
        }

        public bool ActivatesOnPickUp
        {
            get { return activatesOnPickUp; }
            set { activatesOnPickUp = value; }
        }

        public bool ActivatesWhenBought
        {
            get { return activatesWhenBought; }
            set { activatesWhenBought = value; }
        }

        public bool ActivatesWhenThrown
        {
            get { return activatesWhenThrown; }
            set { activatesWhenThrown = value; }
        }

        /// <summary>
        /// Using the item opens a target menu first.
        /// </summary>
        public bool HasAdditionalMenus
        {
            get { return hasAdditionalMenus; }
            set { hasAdditionalMenus = value; }
        }

        /// <summary>
        /// Outside combat, using the item closes the open menu.
        /// </summary>
        public bool BreaksMenu
        {
            get { return breaksMenu; }
            set { breaksMenu = value; }
        }

        public bool DoesntRequireTarget
        {
            get { return doesntRequireTarget; }
            set { doesntRequireTarget = value; }
        }

        public MagicWorksOn WorksOn
        {
            get { return worksOn; }
            set { worksOn = value; }
        }

        public Disposition Disposition
        {
            get { return disposition; }
            set { disposition = value; }
        }

        /// <summary>
        /// Worn or wielded by someone.
        /// </summary>
        public bool InUse
        {
            get { return inUse; }
            set { inUse = value; }
        }

        /// <summary>
        /// The part that holds or wears the item. Combat adds its mass (and its parent's) to the
        /// weight of a blow.
        /// </summary>
        public Part EquippedBy
        {
            get { return equippedBy; }
            set { equippedBy = value; }
        }

        #endregion

        #region worth

        /// <summary>
        /// The maker's price for the kind of item before materials and workmanship.
        /// </summary>
        public float BaseWorth
        {
            get { return baseWorth; }
            set { baseWorth = value; }
        }

        /// <summary>
        /// The gold value of one item: BaseWorth plus each piece's mass times its material's worth
        /// per pound, scaled by craftsmanship (a craftsmanship of 0 counts as 1), raised by half
        /// for every magic level, and by any Worth perks. For example, BaseWorth 10 with a 7.87
        /// mass iron blade (worth 1) at craftsmanship 0.5 is (10 + 7.87) × 0.5 = 8.9.
        /// </summary>
        public float Worth
        {
            get
            {
                float w = baseWorth;
                foreach (Piece p in AllPieces())
                {
                    if (p.M != null) w += p.Mass * p.M.Worth;
                }
                float craft = parameters != null && parameters.Craftsmanship > 0 ? parameters.Craftsmanship : 1f;
                w *= craft;
                if (isMagic) w *= 1f + 0.5f * level;
                w *= 1f + PerkBonus(PerkStat.Worth);
                if (w < 0) w = 0;
                return w;
            }
        }

        public bool NotSellable
        {
            get { return notSellable; }
            set { notSellable = value; }
        }

        /// <summary>
        /// Gold found when a chest is opened.
        /// </summary>
        public int GoldContained
        {
            get { return goldContained; }
            set { goldContained = value; }
        }

        #endregion

        #region weapon and armour use

        public float BaseDamage
        {
            get { return baseDamage; }
            set { baseDamage = value; }
        }

        public float BaseAccuracy
        {
            get { return baseAccuracy; }
            set { baseAccuracy = value; }
        }

        /// <summary>
        /// A shield's chance to block, before skill and stance.
        /// </summary>
        public float BaseBlockPercentage
        {
            get { return baseBlockPercentage; }
            set { baseBlockPercentage = value; }
        }

        /// <summary>
        /// The share of a blow's damage that gets past a shield.
        /// </summary>
        public float BaseDamageAfterBlock
        {
            get { return baseDamageAfterBlock; }
            set { baseDamageAfterBlock = value; }
        }

        /// <summary>
        /// The skill needed to equip the item; None means anyone may.
        /// </summary>
        public SkillTypes RequiredSkill
        {
            get { return requiredSkill; }
            set { requiredSkill = value; }
        }

        /// <summary>
        /// The skill whose level improves the item's use.
        /// </summary>
        public SkillTypes UseSkill
        {
            get { return useSkill; }
            set { useSkill = value; }
        }

        public bool UsesAmmo
        {
            get { return usesAmmo; }
            set { usesAmmo = value; }
        }

        public StackType AmmoType
        {
            get { return ammoType; }
            set { ammoType = value; }
        }

        public int AdditionalHandsUsedWhenHeld
        {
            get { return additionalHandsUsedWhenHeld; }
            set { additionalHandsUsedWhenHeld = value; }
        }

        /// <summary>
        /// Delay added to (or, when negative, taken off) the wielder's turn. WeaponSpeed perks
        /// take their bonus share of G.Base_Attack_Delay_Penalty off the value that was set.
        /// </summary>
        public int SpeedPenalty
        {
            get { return speedPenalty - (int)(PerkBonus(PerkStat.WeaponSpeed) * G.Base_Attack_Delay_Penalty); }
            set { speedPenalty = value; }
        }

        /// <summary>
        /// A natural weapon such as a claw or a bite, part of a body rather than carried.
        /// </summary>
        public bool BodyItem
        {
            get { return bodyItem; }
            set { bodyItem = value; }
        }

        /// <summary>
        /// Same flag as BodyItem.
        /// </summary>
        public bool IsBodyWeapon
        {
            get { return bodyItem; }
            set { bodyItem = value; }
        }

        public bool IsBroken
        {
            get { return isBroken; }
            set { isBroken = value; }
        }

        public EventSound UseSound
        {
            get { return useSound; }
            set { useSound = value; }
        }

        public EventSound StruckSound
        {
            get { return struckSound; }
            set { struckSound = value; }
        }

        public EventSound MissSound
        {
            get { return missSound; }
            set { missSound = value; }
        }

        #endregion

        #region magic, origin and containers

        public bool IsMagic
        {
            get { return isMagic; }
            set { isMagic = value; }
        }

        public MagicElements Element
        {
            get { return element; }
            set { element = value; }
        }

        /// <summary>
        /// Summoned or conjured: it vanishes when the battle ends.
        /// </summary>
        public bool IsPhantom
        {
            get { return isPhantom; }
            set { isPhantom = value; }
        }

        /// <summary>
        /// Flesh that rots away in time: corpses and severed parts, or anything set so.
        /// </summary>
        public bool IsOrganic
        {
            get
            {
                return isOrganic || type == ItemType.Corpse || type == ItemType.BodyPart ||
                    type == ItemType.SpecialHead || type == ItemType.SpecialLimb;
            }
            set { isOrganic = value; }
        }

        /// <summary>
        /// The body part this item was cut from.
        /// </summary>
        public Part SourcePart
        {
            get { return sourcePart; }
            set { sourcePart = value; }
        }

        /// <summary>
        /// Whose corpse this is.
        /// </summary>
        public Actor CorpseOwner
        {
            get { return corpseOwner; }
            set { corpseOwner = value; }
        }

        public bool Openable
        {
            get { return openable; }
            set { openable = value; }
        }

        /// <summary>
        /// Can't be picked up.
        /// </summary>
        public bool Stationary
        {
            get { return stationary; }
            set { stationary = value; }
        }

        /// <summary>
        /// The PickLocks level needed to open it; below 1 it is not locked.
        /// </summary>
        public int LockDifficulty
        {
            get { return lockDifficulty; }
            set { lockDifficulty = value; }
        }

        #endregion

        #region calculation

        /// <summary>
        /// Works out mass, parameters and effects once the maker has set the body, type, size and
        /// base figures. Worth and speed are read live, so they may be set afterwards.
        /// </summary>
        public void Initialize()
        {
            CalculateMass();
            CalculateParameters();
            CalculateEffects();
        }

        /// <summary>
        /// Sets Mass to the sum of the pieces' masses, contained pieces (such as set gems)
        /// included, raised by any Density perks. Piece masses already carry their material's
        /// density. When no piece has a mass of its own (a carved statue, say), the mass is Size
        /// times the mean density of the pieces' materials; when that is 0 too, Mass is left as
        /// it was.
        /// </summary>
        public void CalculateMass()
        {
            List<Piece> pieces = AllPieces();
            float m = pieces.Sum(p => p.Mass);
            if (m <= 0)
            {
                List<Piece> dense = pieces.Where(p => p.M != null && p.M.Density > 0).ToList();
                if (dense.Count == 0) return;
                m = size * dense.Average(p => p.M.Density);
            }
            m *= 1f + PerkBonus(PerkStat.Density);
            mass = m;
        }

        /// <summary>
        /// Works out the Parameters from the pieces:
        /// - the striking piece is the first Blade, else the first Point, else the first Shaft,
        ///   else the first piece. Its material (a copy) is M, and it sets the attack type: a
        ///   blade slashes, a point pierces, anything else crushes.
        /// - the first Defense piece (else the first piece) gives DefenseMaterial, a copy.
        /// - Craftsmanship is the mean over the pieces, Culture the first piece's, Fame the sum.
        /// - Damage = BaseDamage × (0.5 + 0.5 × craftsmanship) × (1 + 0.05 × (hardness − 4)),
        ///   never below half for the hardness part, × (1 + 0.1 × sharpness) for a blade or point,
        ///   × (1 + Sharpness perks). Iron (hardness 4) at craftsmanship 1 with sharpness 1 turns a
        ///   BaseDamage of 5 into 5.5.
        /// - Accuracy = BaseAccuracy × (0.9 + 0.1 × craftsmanship) × (1 + Accuracy perks).
        /// Hardness and Durability perks raise both materials, hardness up to G.Maximum_Hardness.
        /// BodyWeaponType and Effects are left as they are.
        /// </summary>
        public void CalculateParameters()
        {
            if (parameters == null) parameters = new UsageParameters();
            List<Piece> pieces = body ?? new List<Piece>();

            Piece strike = pieces.FirstOrDefault(p => p.Type == PieceType.Blade)
                ?? pieces.FirstOrDefault(p => p.Type == PieceType.Point)
                ?? pieces.FirstOrDefault(p => p.Type == PieceType.Shaft)
                ?? pieces.FirstOrDefault();
            Piece guard = pieces.FirstOrDefault(p => p.Type == PieceType.Defense) ?? pieces.FirstOrDefault();

            parameters.M = strike != null && strike.M != null ? strike.M.Copy() : new Material();
            parameters.DefenseMaterial = guard != null && guard.M != null ? guard.M.Copy() : new Material();

            if (strike == null) parameters.AttackType = AttackTypes.Crush;
            else if (strike.Type == PieceType.Blade) parameters.AttackType = AttackTypes.Slash;
            else if (strike.Type == PieceType.Point) parameters.AttackType = AttackTypes.Pierce;
            else parameters.AttackType = AttackTypes.Crush;

            parameters.Craftsmanship = pieces.Count > 0 ? pieces.Average(p => p.Craftsmanship) : 0f;
            if (pieces.Count > 0) parameters.Culture = pieces[0].Culture;
            parameters.Fame = pieces.Sum(p => p.Fame);

            float hardnessBonus = PerkBonus(PerkStat.Hardness);
            float durabilityBonus = PerkBonus(PerkStat.Durability);
            foreach (Material mat in new[] { parameters.M, parameters.DefenseMaterial })
            {
                mat.Hardness *= 1f + hardnessBonus;
                if (hardnessBonus > 0 && mat.Hardness > G.Maximum_Hardness) mat.Hardness = G.Maximum_Hardness;
                mat.Durability *= 1f + durabilityBonus;
            }

            float craft = parameters.Craftsmanship;
            float hardnessFactor = 1f + 0.05f * (parameters.M.Hardness - 4f);
            if (hardnessFactor < 0.5f) hardnessFactor = 0.5f;
            float edgeFactor = 1f;
            if (strike != null && (strike.Type == PieceType.Blade || strike.Type == PieceType.Point))
                edgeFactor += 0.1f * strike.Sharpness;
            parameters.Damage = baseDamage * (0.5f + 0.5f * craft) * hardnessFactor * edgeFactor * (1f + PerkBonus(PerkStat.Sharpness));
            parameters.Accuracy = baseAccuracy * (0.9f + 0.1f * craft) * (1f + PerkBonus(PerkStat.Accuracy));
        }

        /// <summary>
        /// Gathers the conditions carried by the pieces (Piece.Effect), contained pieces
        /// included, into Parameters.Effects, and recalculates the parameters so they agree with
        /// the pieces. Call it after putting an effect or perk on a piece.
        /// </summary>
        public void CalculateEffects()
        {
            CalculateParameters();
            parameters.Effects = AllPieces().Where(p => p.Effect != null).Select(p => p.Effect).ToList();
        }

        /// <summary>
        /// Gives every piece the craftsmanship c (blade and point sharpness change in the same
        /// proportion) and recalculates the item, so worth, damage and accuracy follow.
        /// </summary>
        public void ChangeCraftsmanship(float c)
        {
            foreach (Piece p in AllPieces())
            {
                if (p.Craftsmanship > 0 && p.Sharpness != 0)
                    p.Sharpness *= c / p.Craftsmanship;
                p.Craftsmanship = c;
            }
            List<ConditionMold> effects = parameters != null ? parameters.Effects : null;
            CalculateParameters();
            if (effects != null) parameters.Effects = effects;
        }

        /// <summary>
        /// Adds fame to the item (kept on its first piece so recalculation keeps it).
        /// </summary>
        public void AddFame(int fame)
        {
            if (body.Count > 0) body[0].Fame += fame;
            parameters.Fame += fame;
        }

        /// <summary>
        /// Words for Parameters.Craftsmanship, from worst to best: crude (below 0.3), poor (0.5),
        /// dubious (0.7), decent (0.9), good (1.1), great (1.4), excellent (1.8), legendary.
        /// </summary>
        public string GetQuality()
        {
            float c = parameters != null ? parameters.Craftsmanship : 0f;
            if (c < 0.3f) return "crude";
            if (c < 0.5f) return "poor";
            if (c < 0.7f) return "dubious";
            if (c < 0.9f) return "decent";
            if (c < 1.1f) return "good";
            if (c < 1.4f) return "great";
            if (c < 1.8f) return "excellent";
            return "legendary";
        }

        /// <summary>
        /// Turns equipment into a magic item of the given level: one perk per three levels
        /// (at least one) goes on the first piece, each rolled by ItemPerk.SetDamageAndBonuses at
        /// that level; a descriptive perk names the item's prefix ("Keen iron dagger") and a stat
        /// perk its suffix ("of Strength"). The item then waits to be identified under its plain
        /// name with "Unidentified " before it. Expendible, stackable and bodiless items are
        /// left as they are.
        /// </summary>
        public void MakeMagic(int magicLevel)
        {
            if (type == ItemType.Expendible || stackable || body.Count == 0) return;
            if (magicLevel < 1) magicLevel = 1;

            string plainName = NameOnly;
            isMagic = true;
            level = magicLevel;

            int perkCount = 1 + (magicLevel - 1) / 3;
            string prefix = null;
            string suffix = null;
            for (int i = 0; i < perkCount; i++)
            {
                ItemPerkNameType nameType = MyMath.RandomInt(0, 2) == 0 ? ItemPerkNameType.PrefixDescriptive : ItemPerkNameType.Suffix;
                List<PerkStat> stats = ItemPerk.GetPerkNameType(nameType);
                ItemPerk perk = new ItemPerk
                {
                    NameType = nameType,
                    PerkStat = stats[MyMath.RandomInt(0, stats.Count)]
                };
                perk.SetDamageAndBonuses(magicLevel);
                body[0].Perks.Add(perk);
                if (nameType == ItemPerkNameType.PrefixDescriptive && prefix == null) prefix = PerkPrefix(perk.PerkStat);
                if (nameType == ItemPerkNameType.Suffix && suffix == null) suffix = PerkSuffix(perk.PerkStat);
            }

            CalculateMass();
            CalculateEffects();

            identifiedName = (prefix != null ? prefix + " " : "") + plainName + (suffix != null ? " " + suffix : "");
            name = "Unidentified " + plainName;
            identified = false;
        }

        static string PerkPrefix(PerkStat stat)
        {
            switch (stat)
            {
                case PerkStat.Sharpness: return "Keen";
                case PerkStat.Density: return "Weighted";
                case PerkStat.Accuracy: return "True";
                case PerkStat.WeaponSpeed: return "Swift";
                case PerkStat.Hardness: return "Tempered";
                case PerkStat.Worth: return "Gilded";
                case PerkStat.Durability: return "Enduring";
                default: return ItemPerk.StatName(stat);
            }
        }

        static string PerkSuffix(PerkStat stat)
        {
            switch (stat)
            {
                case PerkStat.HpMax: return "of Vitality";
                case PerkStat.MpMax: return "of Sorcery";
                default: return "of " + ItemPerk.StatName(stat);
            }
        }

        /// <summary>
        /// The summed Bonus of the item's perks for one stat, over all pieces.
        /// </summary>
        float PerkBonus(PerkStat stat)
        {
            float b = 0;
            foreach (Piece p in AllPieces())
            {
                if (p.Perks == null) continue;
                foreach (ItemPerk perk in p.Perks)
                {
                    if (perk.PerkStat == stat) b += perk.Bonus;
                }
            }
            return b;
        }

        /// <summary>
        /// The body pieces and, recursively, the pieces they contain.
        /// </summary>
        List<Piece> AllPieces()
        {
            List<Piece> all = new List<Piece>();
            if (body == null) return all;
            Stack<Piece> todo = new Stack<Piece>(body.Where(p => p != null));
            while (todo.Count > 0)
            {
                Piece p = todo.Pop();
                all.Add(p);
                if (p.Contains != null)
                    foreach (Piece c in p.Contains.Where(c => c != null)) todo.Push(c);
            }
            return all;
        }

        #endregion

        #region comparing and describing

        /// <summary>
        /// How this item rates against another of its kind, as a ratio: 1 is as good, above 1
        /// better, below 1 worse. Weapons and ammunition rate by damage times accuracy, worn items
        /// by defence hardness times craftsmanship (shields also by block chance), anything else
        /// by worth. An item rated 0 against another rated 0 is as good; against a null item, or
        /// one rated 0, this one counts as better when it rates above 0.
        /// </summary>
        public float IsBetter(Item other)
        {
            float mine = Rating();
            float theirs = other == null ? 0 : other.Rating();
            if (theirs <= 0) return mine > 0 ? float.MaxValue : 1f;
            return mine / theirs;
        }

        float Rating()
        {
            if (type == ItemType.Weapon || type == ItemType.ThrowingWeapon || type == ItemType.Ammunition || bodyItem)
                return parameters.Damage * Math.Max(parameters.Accuracy, 0.01f);
            if (wearType != WearType.None || type == ItemType.Armor || type == ItemType.Clothing || type == ItemType.Shield)
            {
                float craft = parameters.Craftsmanship > 0 ? parameters.Craftsmanship : 1f;
                return parameters.DefenseMaterial.Hardness * craft * (1f + baseBlockPercentage);
            }
            return Worth;
        }

        /// <summary>
        /// Speaks how this item compares with what each of the player's heroes wields (for a
        /// weapon) or wears in the same slot (for anything worn).
        /// </summary>
        public void CompareToAllEquipped()
        {
            if (Player.players.Count == 0 || Player.GetPlayer() == null) return;
            bool isWeapon = type == ItemType.Weapon || type == ItemType.ThrowingWeapon;
            bool compared = false;
            foreach (Actor hero in Player.GetPlayer().Hero)
            {
                if (hero == null || hero.Body == null) continue;
                List<Item> held = new List<Item>();
                foreach (Part p in hero.Body)
                {
                    Item other = null;
                    if (isWeapon && p.Wielding && p.Equipped != null && !p.Equipped.IsBodyWeapon) other = p.Equipped;
                    else if (!isWeapon && p.Wearing && p.Worn != null && p.Worn.WearType == wearType && wearType != WearType.None) other = p.Worn;
                    if (other == null || other == this || held.Contains(other)) continue;
                    held.Add(other);
                }
                foreach (Item other in held)
                {
                    compared = true;
                    float r = IsBetter(other);
                    string verdict;
                    if (r == float.MaxValue) verdict = "better";
                    else if (Math.Abs(r - 1f) < 0.05f) verdict = "about as good";
                    else if (r > 1f) verdict = Math.Round((r - 1f) * 100) + " percent better";
                    else verdict = Math.Round((1f - r) * 100) + " percent worse";
                    G.SpeakAsync("Compared to " + hero.Name.Trim() + "'s " + other.Name + ", the " + Name + " is " + verdict + ".");
                }
            }
            if (!compared) G.SpeakAsync("No one has anything equipped to compare the " + Name + " with.");
        }

        /// <summary>
        /// A spoken description: name, what its pieces are made of, its workmanship, what it does
        /// in a fight, its magic, mass and worth.
        /// </summary>
        public virtual string Describe()
        {
            List<string> s = new List<string>();
            s.Add(Name + ".");
            List<string> parts = body.Where(p => p != null && p.M != null && !string.IsNullOrEmpty(p.Name))
                .Select(p => p.Name.Trim().ToLower() + " of " + p.M.Name).ToList();
            if (parts.Count > 0)
                s.Add("It is made of " + string.Join(", ", parts) + ".");
            if (parameters.Craftsmanship > 0)
                s.Add("The workmanship is " + GetQuality() + ".");
            if (baseDamage > 0)
                s.Add("It deals about " + Math.Round(parameters.Damage, 1) + " damage with " + Math.Round(parameters.Accuracy * 100) + " percent accuracy.");
            if (type == ItemType.Clothing || type == ItemType.Armor || type == ItemType.Shield)
                s.Add("Its defence hardness is " + Math.Round(parameters.DefenseMaterial.Hardness, 1) + ".");
            if (baseBlockPercentage > 0)
                s.Add("It blocks " + Math.Round(baseBlockPercentage * 100) + " percent of blows.");
            if (usesAmmo)
                s.Add("It needs " + ammoType + " ammunition.");
            if (isMagic)
            {
                if (!Identified) s.Add("It hums with unknown magic.");
                else
                {
                    List<string> perks = AllPieces().Where(p => p.Perks != null).SelectMany(p => p.Perks)
                        .Select(p => ItemPerk.StatName(p.PerkStat) + " plus " + Math.Round(p.Bonus * G.PerkTypeMultiplier(p.PerkStat))).ToList();
                    s.Add("It is magic, level " + level + (perks.Count > 0 ? ": " + string.Join(", ", perks) : "") + ".");
                }
            }
            if (element != MagicElements.None && Identified)
                s.Add("It is attuned to " + element + ".");
            if (isBroken) s.Add("It is broken.");
            s.Add("It weighs " + Math.Round(Mass, 1) + " and is worth " + Math.Round(Worth, 1) + " gold" + (stackable && inStack > 1 ? " each" : "") + ".");
            return string.Join(" ", s);
        }

        #endregion

        #region activation and copying

        /// <summary>
        /// Which targets the item may be used on. Any object by default.
        /// </summary>
        public virtual bool Filter(object o)
        {
            return true;
        }

        /// <summary>
        /// Use without a target, as when the item activates on pick-up.
        /// </summary>
        public virtual void Activate()
        {
            Activate(new ItemActivationAttributes());
        }

        /// <summary>
        /// Use the item. A plain item does nothing and says so.
        /// </summary>
        public virtual void Activate(ItemActivationAttributes ia)
        {
            G.SpeakAsync("Nothing happens.");
        }

        /// <summary>
        /// A copy with its own ID, Parameters, pieces (and their materials) and contained items,
        /// so the copy can be changed, split off a stack or used as a one-shot without touching
        /// the original. The holder (EquippedBy), source part, corpse owner and sounds are shared.
        /// </summary>
        public virtual object Clone()
        {
            Item i = (Item)this.MemberwiseClone();
            i.id = NextID();
            i.parameters = parameters == null ? new UsageParameters() : parameters.Copy();
            i.body = body == null ? new List<Piece>() : body.Select(CopyPiece).ToList();
            i.contains = contains == null ? new List<Item>() : contains.Select(c => (Item)c.Clone()).ToList();
            return i;
        }

        static Piece CopyPiece(Piece p)
        {
            if (p == null) return null;
            Piece c = new Piece(p.Name);
            // Mass goes in before M, while the new piece's material has no density, so the
            // stored (already scaled) mass is kept as it is.
            c.Mass = p.Mass;
            c.M = p.M == null ? null : p.M.Copy();
            c.Type = p.Type;
            c.Contains = p.Contains == null ? new List<Piece>() : p.Contains.Select(CopyPiece).ToList();
            c.Breakable = p.Breakable;
            c.Broken = p.Broken;
            c.HP = p.HP;
            c.Size = p.Size;
            c.ID = p.ID;
            c.Craftsmanship = p.Craftsmanship;
            c.Perks = p.Perks == null ? new List<ItemPerk>() : p.Perks.ToList();
            c.Sharpness = p.Sharpness;
            c.Worth = p.Worth;
            c.Condition = p.Condition;
            c.Density = p.Density;
            c.Balance = p.Balance;
            c.Culture = p.Culture;
            c.Fame = p.Fame;
            c.Effect = p.Effect;
            c.IdentifiedName = p.IdentifiedName;
            c.Identified = p.Identified;
            return c;
        }

        #endregion
    }
}
