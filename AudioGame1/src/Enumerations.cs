#region Using Directives

using System.Linq;
using System;

#endregion

namespace AudioGame1
{
	/// <summary>
	/// An Enum for selecting a pretty-ish selection of monster group types from within Monster.
	/// </summary>
	public enum MonsterGroupTypes
	{
		/// <summary>
		/// None is the first member, so it is the value 0 and the default of an unassigned field of
		/// this type; the other enums that open with None or Unspecified behave the same way.
		/// </summary>
		None,
		Friendly,
		Evil,
		EvilHumanoid,
		IsolatedHumanoid,
		AnimalK9,
		EvilAnimal,
		MythicBeast,
		MythicSynthetic,
		Insect,
		Fungus,
		Elemental,
	}

	/// <summary>
	/// Contains all known MonsterTypes.  It's a duplication of information, but it's
	/// handy for enumeration purposes.
	/// </summary>
	public enum MonsterTypes
	{
		/// <summary>
		/// Members take implicit values from 0 upward in declared order, so inserting or reordering
		/// entries changes the number of every later entry and of anything stored or compared as an
		/// integer.
		/// </summary>
		Unspecified,
		Human,
		Goblin,
		Dragon,
		Wolf,
		Orc,
		Ogre,
		DireWolf,
		RockGuardian,
		Slime,
		Slime2,
		Elf,
		HalfElf,
		GiantRat,
		Kobold,
		Gnome,
		Dwarf,
		Gnoll,
		Worg,
		Bat,
		Giant,
		Bear,
		Snake,
		Spider,
		Troll,
		DireRat,
		DireBear,
		DireBat,
		HalfOrc,
		HalfGiant,
		Faerie,
		Changeling,
		Spriggan,
		Halfling,
		Imp,
		Bugbear,
		Cockatrice,
		Dryad,
		Ettin,
		ShriekerMushroom,
		TentacleMushroom,
		TermianBat,
		CorpseWebSpider,
		SeekerSnake,
		LesserAirElemental,
		AirElemental,
		GreaterAirElemental,
		LesserFireElemental,
		FireElemental,
		GreaterFireElemental,
		LesserWaterElemental,
		WaterElemental,
		GreaterWaterElemental,
		LesserEarthElemental,
		EarthElemental,
		GreaterEarthElemental,
		Harpy,
		Hobgoblin,
		Lizardfolk,
		AirMephit,
		Minotaur,
		Nymph,
		Aasimar,
		Tiefling,
		Satyr,
		Stirge,
		Primative,
		/// <summary>
		/// Alyssa sits last, so appending new monster types after her keeps every existing value
		/// unchanged.
		/// </summary>
		Alyssa,
	}

	/// <summary>
	/// A new enum for classifying monsters into the seven known types.  Not all
	/// of these types have encounters programmed for them yet, but that will be
	/// corrected later.
	/// </summary>
	public enum Monsterclassification
	{
		None,
		Slime,
		Humanoid,
		Dragon,
		Construct,
		Animal,
		Insect,
		Fungus,
		Elemental,
	}

	/// <summary>
	/// Enum for names of months, making the clock code easier.
	/// </summary>
	public enum Months
	{
		/// <summary>
		/// FrostCrow is 0, so a zero-based month index maps straight onto these names; five months
		/// means valid indexes run from 0 to 4.
		/// </summary>
		FrostCrow,
		EarthMist,
		SilverDew,
		IronStone,
		WhisperSpirit,
	}

	public enum MoralityBase
	{
		None,
		Good,
		Evil,
		Neutral,
	}

	/// <summary>
	/// Contains the names for name type generation
	/// </summary>
	public enum NameTypes
	{
		None,
		/// <summary>
		/// Human names (good class)
		/// </summary>
		HumanGood,
		HumanEvil,
		Goblin,
		Orc,
		Ogre,
		AnimalK9,
		Dragon,
		WeaponSlash,
		WeaponPierce,
		WeaponCrush,
		WeaponRanged,
	}

	/// <summary>
	/// Used to indicate if an object is a player/conversation actor, or an item
	/// </summary>
	public enum ObjectTypes
	{
		/// <summary>
		/// None is 0 and acts as the "not set" state; Actor and Item name single objects, while the
		/// List variants name collections of them.
		/// </summary>
		None,
		Actor,
		Item,
		ListActor,
		ListItem,
	};

	/// <summary>
	/// A super-simple means of asking for one simple single-character piece of information
	/// </summary>
	public enum OneCharResult
	{
		/// <summary>
		/// Initial state  means nothing, nothing to see here
		/// </summary>
		None,
		/// <summary>
		/// Interpreted input
		/// </summary>
		Yes,
		/// <summary>
		/// Yes and No answer a YesNo prompt, while Male and Female answer a MaleFemale prompt from
		/// OneCharType.
		/// </summary>
		No,
		Male,
		Female,
	}

	/// <summary>
	/// This enumeration identifies the type of form to use for specific element input.
	/// </summary>
	public enum OneCharType
	{
		/// <summary>
		/// Each member selects which pair of OneCharResult values the input form can return.
		/// </summary>
		None,
		YesNo,
		MaleFemale,
	}

	/// <summary>
	/// This enumeration defines how the monster sits mechanically in possibly interacting with an incoming attack
	/// </summary>
	public enum OpponentPosition
	{
		None,

		//Predictable Form
		Standing,

		//Altered Positions
		KnockedOver,
		KnockedAirborne,
		Thrown,
	}

	/// <summary>
	/// Used to track the type of outfit a player is wearing.
	/// </summary>
	public enum OutfitType
	{
		/// <summary>
		/// A full suit of whatever chosen armor is chosen
		/// </summary>
		Full,

		/// <summary>
		/// Just the suit, less the weapons
		/// </summary>
		ArmorOnly,

		/// <summary>
		/// Only the weapons are worn under ordinary clothing
		/// </summary>
		WeaponOnly,
	}

	/// <summary>
	/// Generic descriptors used for a random location on a body.
	/// </summary>
	[Flags]
	public enum PartLocation
	{
		/// <summary>
		/// No location has been identified
		/// </summary>
		Random = 0,
		/// <summary>
		/// Each named location is its own bit, so values can be combined with bitwise OR, e.g.
		/// Upper | Left is 128 + 8 = 136.
		/// </summary>
		Head = 2,
		Torso = 4,
		Left = 8,
		Right = 16,
		LowerLeft = 32,
		LowerRight = 64,
		Upper = 128,
		Mid = 256,
		Lower = 512,
		/// <summary>
		/// None is a real bit at 1024 rather than 0, so it can be combined with other locations and
		/// is not the default value of this type.
		/// </summary>
		None = 1024,
	}

	/// <summary>
	/// Used to identify a part's function.  Some parts can be used to block incoming
	/// blows or attacks.  Types apply to players, monsters and potentially other actors.
	/// </summary>
	public enum PartType
	{
		/// <summary>
		/// Used to flag the fact no specific type is defined.
		/// </summary>
		None,
		/// <summary>
		/// Limbs indicate arms and legs.
		/// </summary>
		Limb,
		/// <summary>
		/// A Torso can be an ordinary body torso, torso plate or other light body cover.
		/// </summary>
		Torso,
		/// <summary>
		/// Toes on a creature such as a wolf are also blockable
		/// </summary>
		Digit,
		/// <summary>
		/// Vital organs are also listed in body part lists to allow criticals
		/// </summary>
		Organ,
		/// <summary>
		/// Some creatures have fangs or claws
		/// </summary>
		Bone,
		/// <summary>
		/// It is vitally important the head be protected
		/// </summary>
		Head,
	}

	/// <summary>
	/// Perks generally augment the stats of the creature, but other options are defined
	/// </summary>
	public enum PerkStat
	{
		None,
		//Weapon Perks
		Sharpness,
		Density,
		Accuracy,
		WeaponSpeed,
		Hardness,
		Worth,
		Durability,

		//Player Stats
		Strength,
		Coordination,
		Creativity,
		Fortune,
		HpMax,
		MpMax,
		Intelligence,
		Fitness,
		Speed,
		Swords,
	}

	/// <summary>
	/// Identifies the type of Perk being described.  Weapon, PCStat, MonsterStat, etc.
	/// </summary>
	public enum PerkTypes
	{
		None,
		PlayerStat,
		WeaponStat,
		Skill,
		HP,
		MP,
	}

	/// <summary>
	/// Controls which monster personality is desired when generating a monster.  Personalities
	/// control the monster's behavior in combat, and also has an effect on what kind of AI will
	/// be used for a monster.
	/// </summary>
	public enum PersonalityTypes
	{
		/// <summary>
		/// No personality is selected so a random one will be generated.
		/// </summary>
		None,

		/// <summary>
		/// A personality will be generated that is, in truth, just random.
		/// </summary>
		Random,

		/// <summary>
		/// Monsters will use melee very early in the fight, with no use of missle weapons or
		/// retreat.
		/// </summary>
		Aggressive,
		/// <summary>
		/// Defensive and Evil have no written behaviour of their own here.
		/// </summary>
		Defensive,

		Evil,

		/// <summary>
		/// Similar to aggressive, but only uses melee weapons.
		/// </summary>
		Bloodthirsty,
	}

	/// <summary>
	/// Used to specify the exact kind of piece to return.
	/// </summary>
	public enum PieceType
	{
		None,
		Half,
		Guard,
		Pommel,
		Blade,
		Point,
		Cap,
		Head,
		Stich,
		Decoration,
		Defense,
		Shaft,
		Balance,
	}

	/// <summary>
	/// Defines the quality types in a quest.  A quality can apply to the best and worst outcomes.
	/// </summary>
	public enum QualityTypes
	{
		/// <summary>
		/// Any is 0 and is therefore the default quality.
		/// </summary>
		Any,
		Best,
		Worst,
		NoBody,
	}

	/// <summary>
	/// What type of rewards will be given out for successfully completing a quest.
	/// </summary>
	public enum QuestRewardTypes
	{
		None,
		Gold,
		Item,
	}

	/// <summary>
	/// Defines what types of commissioned quests are available to NPC's, through the Mayor/Council/clergy
	/// etc.
	/// </summary>
	public enum QuestTypes
	{
		None,
		Rescue,
		Kill,
		Retrieve,
		MissingPerson,
		Plot,
	}

	/// <summary>
	/// Contains resitance types used for monsters
	/// </summary>
	public enum ResistanceTypes
	{
		/// <summary>
		/// Things like bezerk, distract, hide, haste, etc
		/// </summary>
		Magics,
		/// <summary>
		/// paralyze, silence, stasis, stuff like that
		/// </summary>
		SpellEffects,
		/// <summary>
		/// resist fire, electric, frost, etc
		/// </summary>
		MagicElements,
	}

	/// <summary>
	/// These sex values allow encounters across all genders to treat the player, NPCS etc equally.
	/// </summary>
	public enum Sex
	{
		/// <summary>
		/// Neutral is 0, so an unassigned Sex defaults to Neutral rather than to Male or Female.
		/// </summary>
		Neutral,
		Male,
		Female,
	}

	/// <summary>
	/// Controls the shop dungeon's store mode.  Ordinarily the window will
	/// set itself up for BUYING, but the player may choose other options
	/// </summary>
	public enum ShopFormMode
	{
		/// <summary>
		/// None is 0; Buy, Sell and Identify are the modes a shop window can switch between.
		/// </summary>
		None,
		Buy,
		Sell,
		Identify,
	}

	/// <summary>
	/// Control the type of shop that is being used.  The typical shop returns all of the
	/// high level elements that were programmed into Entombed.
	/// </summary>
	public enum ShopTypes
	{
		None,
		General,
		Weapon,
		Armor,
		Potion,
		Scroll,
	}

	/// <summary>
	/// Identify all of the known skills and associate a perk that identifies the nature and
	/// use of the skill itself in combat or exploration.  Leaving this enum in is useful in
	/// case the skill system gets more robust somewhere down the line.
	/// </summary>
	public enum SkillTypes
	{
		/// <summary>
		/// Skill values are implicit and in declared order, so add new skills only at the end to
		/// keep the numbers of stored skills stable.
		/// </summary>
		None,
		Simple,
		DaggersAndKnives,
		Swords,
		Axes,
		ClubsAndHammers,
		Staves,
		LargeSwords,
		LargeAxes,
		LargeClubsAndHammers,
		Slings,
		Archery,
		Crossbows,
		MartialArts,
		DoubleAttack,
		PickLocks,
		DetectSecrets,
		Throw,
		Dodge,
		Alteration,
		Evocation,
		Rejuvenation,
		Desecration,
		Light,
		Bucklers,
		Shields,
		LargeShields,
		Leather,
		Chain,
		Scale,
		Plate,
		Flurry,
		Grow,
		Shrink,
		Heal,
		Harm,
		Reattach,
		Lightning,
		CriticalHit,
		Hide,
		SneakAttack,
		Clairvoyance,
		Spears,
		Observe,
		MultiShot,
		TrueShot,
		SummonBones,
		IceBlast,
		BanishUndead,
		Whips,
		Flails,
		SenseSecrets,
		FireBolt,
		SummonAnimal,
		Regeneration,
		Charm,
		Polymorph,
		Sleep,
		Paralyze,
		Lullaby,
		Silence,
		Petrify,
		Confusion,
		Curse,
		Berzerk,
		Slow,
		Web,
		Enfeeble,
		Mystify,
		Distract,
		Passify,
		Reflect,
		Haste,
		Empower,
		Enlighten,
		Inspire,
		MagicFocus,
		MonkFocus,
		ShortSwords,
		HideArmor,
		Grapple,
		HeadButt,
		Bash,
		Disarm,
		GrabWeapon,
		Whirlwind,
		Leap,
		Rage,
		MacesAndFlails,
		Unarmed,
		Combo,
		ThrowEnemy,
		Break,
		IronSkin,
		Protect,
		Smite,
		Assassinate,
		BardSleep,
		BardCharm,
		BattleSong,
		BardRegen,
		Instruments,
		DualWield,
		Blizzard,
		RayOfDestruction,
		UnholyLight,
		RockFall,
		Surge,
		/// <summary>
		/// The shaman's Animal Form technique (AbilityShapeChange): how strong and how long the
		/// change into a beast is.
		/// </summary>
		AnimalForm,
	}

	/// <summary>
	/// Used to indicate the sound engine is busy or ready.
	/// </summary>
	public enum SoundStatus
	{
		/// <summary>
		/// Ready is 0, so a freshly created status reads as Ready.
		/// </summary>
		Ready,
		Busy,
	}

	/// <summary>
	/// A new enumeration for the speaking mode of Entombed to use.  The choices will be SAPI,
	/// Jaws, WE or SA
	/// </summary>
	public enum SpeakMode
	{
		/// <summary>
		/// None is 0, so an unset speech mode reads as None rather than as one of the output
		/// engines.
		/// </summary>
		None,
		SAPI,
		Jaws,
		WE,
		SA,
	}

	/// <summary>
	/// The Crafts enumeration contains all of the known forms of body armor an NPC can get, and the idea is
	/// to see which IDs can apply to the type of armor.
	/// </summary>
	public enum SpecialArmorCrafts
	{
		None,
		Chain,
		Scale,
		Hide,
	}

	/// <summary>
	/// The SpecialEncounters enumeration is used to return specific forms of encounters for dungeons.  At this time there 
	/// are two dungeons which require special encounters.  (1)The Mirror Maze and (2) The final battle with Alyssa.  
	/// </summary>
	public enum SpecialEncounters
	{
		/// <summary>
		/// When there isn't a special encounter, return this value.
		/// </summary>
		None,
		/// <summary>
		/// The player will encounter their own mirror image. The image will have the same statistics as the player but start with some minor penalties.
		/// </summary>
		MirrorEncounter,
		/// <summary>
		/// The player uses this to either speak to or to engage the monster for at entombed's final scene and end.
		/// </summary>
		FinalBattle,
	}

	/// <summary>
	/// Generates a special type of treasure, such as a random card, or relic
	/// </summary>
	public enum SpecialTreasureType
	{
		None,
		GoblinCard,
	}

	/// <summary>
	/// Extending the reach of spell effects and special effects without annoying the player with more
	/// spell system overload
	/// </summary>
	public enum SpellEffects
	{
		/// <summary>
		///Easily confused with no. Actually N/A
		/// </summary>
		None,
		/// <summary>
		/// Strength through Speed share member names with Statistic, but the two enums number them
		/// differently, so convert between them by name and never by value.
		/// </summary>
		Strength,
		Mass,
		Size,
		Coordination,
		Intelligence,
		Creativity,
		Fitness,
		Speed,
		Morality,
		Poison,
		Confusion,
		Disease,
		/// <summary>
		/// Bezerk and Berzerk are separate members with different values and are not
		/// interchangeable.
		/// </summary>
		Bezerk,
		Sleep,
		Paralyze,
		ZombieRot,
		Hidden,
		Multiplied,

		/// <summary>
		/// The effects from here on have the same implicit numbering; add new ones only at the end.
		/// </summary>
		Polymorphed,
		Charmed,
		Regeneration,
		Sooth,
		Silence,
		Petrify,
		Curse,
		Berzerk,
		Slow,
		Web,
		Enfeeble,
		Mystify,
		Distract,
		/// <summary>
		/// This member is spelled Pacify, while the matching member in SkillTypes is spelled
		/// Passify, so a lookup by name between the two enums will not match it.
		/// </summary>
		Pacify,
		Reflect,
		Haste,
		Empower,
		Enlighten,
		Inspire,
		Focus,
		MonkFocus,
		Grapple,
		Rage,
		Protect,
		BattleSong,
		Combine,
		CountDown,
		Primed,
		Stasis,
		/// <summary>
		/// A changed form (fever, animal form, unstable form).
		/// </summary>
		ShapeChange,
	}

	/// <summary>
	/// Types of items that are capable of stacking through inventory
	/// </summary>
	public enum StackType
	{
		/// <summary>
		/// Only items listed here stack in inventory; None marks an item that does not stack.
		/// </summary>
		None,
		HealingPotion,
		ZombieRotPotion,
		Arrow,
		Rock,
		ScrollIdentify,
		ScrollHeal,
		ScrollHarm,
		ScrollLightning,
		ScrollGrow,
		ScrollShrink,
		ScrollReattach,
		ScrollLocateSecret,
		ScrollReincarnate,
		ScrollIceBlast,
		ScrollCharm,
		ScrollFireBolt,
		ScrollPolymorph,
		ScrollRegeneration,
		ScrollSummonSkeleton,
		ScrollSummonAnimal,
		ScrollBanishUndead,
		CurePoisonPotion,
		CurePetrifyPotion,
		MagicPotion,
		ScrollBerzerk,
		ScrollBlizzard,
		ScrollConfusion,
		ScrollCurse,
		ScrollDistract,
		ScrollEmpower,
		ScrollEnfeeble,
		ScrollEnlighten,
		ScrollFocus,
		ScrollHaste,
		ScrollMystify,
		ScrollParalyze,
		ScrollPetrify,
		ScrollRayOfDestruction,
		ScrollRockFall,
		ScrollSilence,
		ScrollSleep,
		ScrollSurge,
		ScrollUnholyLight,
		ScrollWeb,
		ScrollSlow,
	}

	/// <summary>
	/// Contains the type of stance a character is using in combat.  
	/// At present:
	///     Defensive refers to a blocking state where 50% of incoming damage is recovered by
	///     the player.
	///     Offensive refers to an attack posture where 30% of incoming damage is recovered by
	///     the player.
	/// </summary>
	public enum StanceType
	{
		/// <summary>
		/// Per the summary above, Defensive recovers 50% of incoming damage and Offensive 30%; 20
		/// damage gives back 10 or 6.
		/// </summary>
		None,
		Defensive,
		Offensive,
	}

	/// <summary>
	/// Identify base statistics the player has, except Weight which is a fourth property
	/// of the PartRecord object.
	/// </summary>
	public enum Statistic
	{
		/// <summary>
		/// Strength through Speed are declared in a different order from PerkStat, so values of the
		/// two enums do not line up.
		/// </summary>
		None,
		Strength,
		Intelligence,
		Coordination,
		Creativity,
		Fitness,
		Speed,
		Morality,
		HpMaximum,
		MpMaximum,
		Fortune,
	}

	/// <summary>
	/// This enum is used to determine what type of object is returned from a search process
	/// </summary>
	public enum TargetTypes
	{
		None,
		Actor,
		Item,
		ActorList,
		ItemList,
	}

	/// <summary>
	/// Defines the result available from getting comfirmation on files and sounds in Entombed
	/// </summary>
	public enum TextBoxResult
	{
		/// <summary>
		/// Neutral state, nothing special is selected
		/// </summary>
		None,
		/// <summary>
		/// The player backed out of a save operation or confirm
		/// </summary>
		Cancelled,
	}

	/// <summary>
	/// A new enum for when the player enters a new town or dungeon
	/// </summary>
	public enum TownEnterState
	{
		None,
		FromAbove,
		FromBelow,
		Left,
	}

	/// <summary>
	/// A new enum for what form of display the player is currently using
	/// </summary>
	public enum TownState
	{
		None,
		LeavingDown,
		LeavingUp,
	}

	/// <summary>
	/// Protos to further develop treasure chests with items before it
	/// </summary>
	public enum TreasureChestItem
	{
		None,
		Weapon,
		Armor,
		Potion,
		Scroll,
		Ammunition,
	}

	/// <summary>
	/// Defines what forms of undead are known to the game engine
	/// </summary>
	public enum UndeadTypes
	{
		/// <summary>
		/// None is 0 and marks a creature that is not undead.
		/// </summary>
		None,
		Zombie,
		Skeleton,
		Ghost,
	}

	/// <summary>
	/// Defines what types of items need to be unlocked at the start of play
	/// </summary>
	public enum UnlockableTypes
	{
		None,
		Job,
		Race,
	}

	/// <summary>
	/// This defines what ways an actor's obvious state of death which influences some of the
	/// subsequent pronouncements of      status, etc that may be used to test if an actor is dead.
	/// </summary>
	public enum WaysToDie
	{
		None,
		/// <summary>
		/// Player has at least one Dead, unDead or Gone condition
		/// </summary>
		Condition,
		/// <summary>
		/// Player was defeated in a battle
		/// </summary>
		Battle,
		/// <summary>
		/// Player was turned to dust by a spell
		/// </summary>
		Spell,
	}

	/// <summary>
	/// Listing of possible weapon conditions for perks
	/// </summary>
	public enum WeaponConditions
	{
		None,
		ZombieRot,
		Poison,
		Petrify,
		ShapeChange,
	}

	/// <summary>
	/// Type of Weapons allowed in this game; the type dictates what kind of bonus the 
	/// wielder might recieve in combat
	/// </summary>
	public enum WeaponTypes
	{
		/// <summary>
		/// Weapon types use the same implicit ordering; append new entries to keep existing values
		/// stable.
		/// </summary>
		None,
		Knife,
		Dagger,
		Club,
		Staff,
		Sword,
		ShortSword,
		LargeClub,
		LongSword,
		ShortBow,
		LongBow,
		Arrow,
		Rock,
		Sling,
		StaffSling,
		Spear,
		Whip,
		ChainWhip,
		BroadSword,
		BastardSword,
		Claymore,
		Falchion,
		Scimitar,
		KnightsSword,
		Baselard,
		Xiphos,
		GreatSword,
		HandAxe,
		BattleAxe,
		Hammer,
		WarHammer,
		Maul,
		Mace,
		Flail,
		MorningStar,
		BallAndChain,
		GreatAxe,
	}

	public enum WearType
	{
		/// <summary>
		/// Not worn on any body part
		/// </summary>
		None,
		/// <summary>
		/// None is 0, so an item with no wear type set is treated as not worn on any body part.
		/// </summary>
		Torso,
		Head,
		Hands,
		Fingers,
		Legs,
		Feet,
		Toes,
		Tail,
		Waist,
		Arms,
	}
}
