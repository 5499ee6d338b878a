/*
 * Holds the bestiary as a static table of rows, one per monster type, and turns a row into a full
 * MonsterTemplate on demand. Template looks up the row, falling back to Unspecified, and Build
 * copies it across: centre values become ranges, the Traits bitmask becomes boolean flags, and
 * small helpers fill in allies, name set, lifespan, crafting kit, sounds, skin and resistances.
 * Most helpers check the exact type first and fall back to the kind or group. Nothing is cached,
 * so each call gets a new template, while the row table and the armour and weapon arrays are
 * static and shared by every call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using BT = AudioGame1.BodyTypes;
using GT = AudioGame1.MonsterGroupTypes;
using MC = AudioGame1.Monsterclassification;
using MT = AudioGame1.MonsterTypes;
using DB = AudioGame1.DungeonBranchTypes;

namespace AudioGame1
{
    /// <summary>
    /// The bestiary: one row of key numbers per monster type, and Template, which builds the
    /// template for a type from its row.
    /// </summary>
    public partial class MonsterTemplate
    {
        /// <summary>
        /// The template for a monster type. Every call builds a new template with its own lists,
        /// dictionaries and sounds, because actors share the template's EventSounds and some
        /// callers change an actor's sounds after creating it. A type with no row gets the
        /// Unspecified row, which is not implemented.
        /// </summary>
        public static MonsterTemplate Template(MonsterTypes type)
        {
            Row row;
            // Unspecified carries Off, so a template built from the fallback row reports
            // IsImplemented false, and callers that filter on that flag skip it.
            if (!rows.TryGetValue(type, out row)) row = rows[MonsterTypes.Unspecified];
            return Build(type, row);
        }

        /// <summary>
        /// Flags lets a row combine traits with |; Build tests each one with &amp; against zero.
        /// </summary>
        [Flags]
        enum Traits
        {
            None = 0,
            /// <summary>Can be a player character; its AsPC ranges are set.</summary>
            PC = 1,
            /// <summary>Makes things: a culture for shops, chests and craftsmen.</summary>
            Make = 2,
            /// <summary>
            /// Sets IsIntelligent, which lowers NonProfessionPercentage to .6 and, together with a
            /// kit, gives a gold drop. It also stops SetSounds from adding an Encountered cue to
            /// kinds without Fem.
            /// </summary>
            Smart = 4,
            /// <summary>
            /// Sets HasBones; only the Unspecified fallback row pairs it with Off.
            /// </summary>
            Bones = 8,
            /// <summary>Has female sounds, so it can be female.</summary>
            Fem = 16,
            /// <summary>
            /// Sets CanFly; Bat, Dire Bat, Termian Bat, Stirge, Faerie, Harpy, the air elementals,
            /// Air Mephit and Dragon carry it.
            /// </summary>
            Fly = 32,
            /// <summary>Lives only in its dungeon branch, not in the main dungeon.</summary>
            BranchOnly = 64,
            /// <summary>Not implemented: never spawned or offered.</summary>
            Off = 128,
        }

        /// <summary>
        /// What a kind that uses things carries and, if it makes things, makes. None means it
        /// uses no items and fights with its body (DamageRange).
        /// </summary>
        enum Kit
        {
            None,
            /// <summary>
            /// Light armour and crude weapons, material sophistication 0, and the lower .3 armour
            /// outfit chance.
            /// </summary>
            Crude,
            /// <summary>
            /// Full armour and basic weapons, sophistication 1.
            /// </summary>
            Basic,
            /// <summary>
            /// Full armour and the long martial list, sophistication 2; CraftsOf also uses this set
            /// as its default.
            /// </summary>
            Martial,
            /// <summary>
            /// Light armour and heavy weapons, sophistication 0 and the .3 armour outfit chance,
            /// for the large brutes.
            /// </summary>
            Big,
            /// <summary>
            /// Full armour and fine weapons, sophistication 3.
            /// </summary>
            Fine,
        }

        /// <summary>
        /// One table line. Fields follow the column header of rows, and the stat fields are centres
        /// that Build widens into ranges.
        /// </summary>
        class Row
        {
            public string Race;
            public BT Body;
            public GT Group;
            public MC Kind;
            public int FloorLow, FloorHigh;
            public float Rarity, Danger, Summon;
            public float HPLow, HPHigh, MassLow, MassHigh;
            public float Size, Strength, Coordination, Intelligence, Speed, Skin;
            public int DamageLow, DamageHigh, GroupLow, GroupHigh;
            public Kit Kit;
            public Traits Traits;
            public DB Branch;
        }

        /// <summary>
        /// Arguments are positional so each table line stays on one line. Their order must match
        /// the column header, and two columns of the same type can be swapped without any compile
        /// error.
        /// </summary>
        static Row R(string race, BT body, GT group, MC kind, int floorLow, int floorHigh, float rarity, float danger, float summon,
            float hpLow, float hpHigh, float massLow, float massHigh, float size, float str, float coord, float intel, float speed, float skin,
            int damageLow, int damageHigh, int groupLow, int groupHigh, Kit kit, Traits traits, DB branch)
        {
            return new Row
            {
                Race = race, Body = body, Group = group, Kind = kind, FloorLow = floorLow, FloorHigh = floorHigh,
                Rarity = rarity, Danger = danger, Summon = summon, HPLow = hpLow, HPHigh = hpHigh, MassLow = massLow, MassHigh = massHigh,
                Size = size, Strength = str, Coordination = coord, Intelligence = intel, Speed = speed, Skin = skin,
                DamageLow = damageLow, DamageHigh = damageHigh, GroupLow = groupLow, GroupHigh = groupHigh, Kit = kit, Traits = traits, Branch = branch
            };
        }

        /// <summary>
        /// Short aliases so the traits column reads compactly; Plain means no traits at all.
        /// </summary>
        const Traits PC = Traits.PC, Make = Traits.Make, Smart = Traits.Smart, Bones = Traits.Bones, Fem = Traits.Fem,
            Fly = Traits.Fly, BranchOnly = Traits.BranchOnly, Off = Traits.Off, Plain = Traits.None;

        /// <summary>
        /// Floors count from 0 to G.Max_Dungeon_Depth - 1 and both ends of a floor range are
        /// inclusive; the main path's deepest kinds run on to G.Full_Final (26), the full version's last
        /// floor, while the dragon's range is the floors of its lairs. Rarity is SpawnRarity: a type spawns when the encounter's roll (0 to 1) is at
        /// least its rarity, so every floor has some types at 0. Summon is SummonProbability (summon
        /// animal, reincarnation). Stats are centres: the ranges are filled around them in Build.
        /// </summary>
        static readonly Dictionary<MT, Row> rows = new Dictionary<MT, Row>()
        {
            //                                  race                   body                    group               kind            floors  rarity danger summon  hp          mass         size  str  coord int  speed skin  damage  group  kit         traits                               branch
            { MT.Unspecified,           R("Creature",             BT.Humanoid,            GT.None,            MC.None,        0, 0,   1f,   1f,   0f,     10, 20,     50, 100,     1f,   1f,  1f,   1f,  1f,   1f,   1, 3,   1, 1,  Kit.None,    Off | Bones,                         DB.Main) },
            { MT.Human,                 R("Human",                BT.Humanoid,            GT.Friendly,        MC.Humanoid,    0, 26,  .5f,  1f,   1f,     35, 50,     110, 200,    1f,   1f,  1f,   1f,  1f,   1f,   2, 5,   1, 3,  Kit.Martial, PC | Make | Smart | Bones | Fem,     DB.Main) },
            { MT.Goblin,                R("Goblin",               BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    0, 7,   0f,   1f,   .9f,    20, 32,     50, 80,      .7f,  .8f, 1.1f, .9f, 1.1f, 1f,   1, 4,   2, 5,  Kit.Basic,   PC | Make | Smart | Bones | Fem,     DB.GoblinStronghold) },
            { MT.Dragon,                R("Dragon",               BT.Dragon,              GT.MythicBeast,     MC.Dragon,      20, 24, .97f, 25f,  0f,     600, 900,   4000, 8000,  4f,   3f,  1.2f, 1.5f, 1.1f, 6f,  30, 60, 1, 1,  Kit.None,    Smart | Bones | Fly,                 DB.Main) },
            { MT.Wolf,                  R("Wolf",                 BT.AnimalFourLegs,      GT.AnimalK9,        MC.Animal,      1, 9,   0f,   1.5f, 1f,     18, 28,     60, 110,     .8f,  1f,  1.2f, .3f, 1.3f, 1.2f, 3, 7,   2, 4,  Kit.None,    Bones,                               DB.WallsOfNature) },
            { MT.Orc,                   R("Orc",                  BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    3, 12,  0f,   3f,   .8f,    40, 55,     150, 240,    1.1f, 1.2f, .9f, .8f, .95f, 1.1f, 2, 6,   2, 5,  Kit.Martial, PC | Make | Smart | Bones | Fem,     DB.Main) },
            { MT.Ogre,                  R("Ogre",                 BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    11, 19, 0f,   6f,   .5f,    60, 85,     300, 450,    1.6f, 1.6f, .7f, .6f, .8f,  1.3f, 4, 9,   1, 3,  Kit.Big,     PC | Make | Smart | Bones | Fem,     DB.OgmoksMound) },
            { MT.DireWolf,              R("Dire Wolf",            BT.AnimalFourLegs,      GT.AnimalK9,        MC.Animal,      9, 17,  0f,   5f,   .6f,    40, 60,     150, 250,    1.2f, 1.4f, 1.2f, .3f, 1.3f, 1.5f, 6, 12,  2, 4,  Kit.None,    Bones,                               DB.Main) },
            { MT.RockGuardian,          R("Rock Guardian",        BT.Humanoid,            GT.MythicSynthetic, MC.Construct,   15, 26, .6f,  10f,  0f,     150, 220,   800, 1400,   2.2f, 2f,  .6f,  .2f, .6f,  7f,   10, 20, 1, 2,  Kit.None,    Plain,                               DB.OldMineWorks) },
            { MT.Slime,                 R("Slime",                BT.Slime,               GT.Fungus,          MC.Slime,       0, 8,   .3f,  1f,   .3f,    15, 25,     20, 50,      .6f,  .6f, .6f,  .1f, .6f,  .6f,  1, 4,   1, 3,  Kit.None,    Plain,                               DB.Main) },
            { MT.Slime2,                R("Ooze",                 BT.Slime,               GT.Fungus,          MC.Slime,       8, 16,  .3f,  4f,   .2f,    45, 70,     60, 120,     1f,   1f,  .6f,  .1f, .6f,  .7f,  4, 9,   1, 3,  Kit.None,    Plain,                               DB.AlyssandriaOssuary) },
            { MT.Elf,                   R("Elf",                  BT.Humanoid,            GT.Friendly,        MC.Humanoid,    4, 14,  .7f,  3f,   .6f,    30, 45,     90, 150,     1f,   .9f, 1.3f, 1.2f, 1.2f, 1f,  2, 5,   1, 3,  Kit.Fine,    Make | Smart | Bones | Fem,          DB.WallsOfNature) },
            { MT.HalfElf,               R("Half Elf",             BT.Humanoid,            GT.Friendly,        MC.Humanoid,    3, 12,  .7f,  2f,   .6f,    32, 48,     100, 170,    1f,   .95f, 1.15f, 1.1f, 1.1f, 1f, 2, 5,   1, 3,  Kit.Fine,    Make | Smart | Bones | Fem,          DB.Main) },
            { MT.GiantRat,              R("Giant Rat",            BT.AnimalFourLegs,      GT.EvilAnimal,      MC.Animal,      0, 5,   0f,   .6f,  1f,     8, 14,      5, 15,       .4f,  .5f, 1.1f, .2f, 1.3f, 1f,   1, 3,   2, 5,  Kit.None,    Bones,                               DB.OldMineWorks) },
            { MT.Kobold,                R("Kobold",               BT.HumanoidWithTail,    GT.EvilHumanoid,    MC.Humanoid,    0, 6,   0f,   1f,   .8f,    16, 26,     35, 60,      .6f,  .7f, 1.1f, .9f, 1.1f, 1.2f, 1, 3,   2, 6,  Kit.Crude,   Make | Smart | Bones | Fem,          DB.OldMineWorks) },
            { MT.Gnome,                 R("Gnome",                BT.Humanoid,            GT.Friendly,        MC.Humanoid,    2, 10,  .8f,  2f,   .5f,    22, 34,     40, 70,      .6f,  .8f, 1.1f, 1.3f, 1f,  1f,   1, 4,   1, 3,  Kit.Martial, Make | Smart | Bones | Fem,          DB.Main) },
            { MT.Dwarf,                 R("Dwarf",                BT.Humanoid,            GT.IsolatedHumanoid, MC.Humanoid,   0, 24,  0f,   4f,   .5f,    45, 60,     130, 200,    .8f,  1.2f, 1f,  1f,  .9f,  1.2f, 2, 6,   2, 4,  Kit.Martial, Make | Smart | Bones | Fem | BranchOnly, DB.OldMineWorks) },
            { MT.Gnoll,                 R("Gnoll",                BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    5, 13,  0f,   3f,   .7f,    35, 50,     130, 220,    1.1f, 1.2f, 1f,  .7f, 1.1f, 1.1f, 3, 7,   2, 5,  Kit.Basic,   Make | Smart | Bones | Fem,          DB.Main) },
            { MT.Worg,                  R("Worg",                 BT.AnimalFourLegs,      GT.AnimalK9,        MC.Animal,      6, 14,  .2f,  4f,   .7f,    35, 50,     120, 200,    1.1f, 1.3f, 1.2f, .6f, 1.3f, 1.3f, 5, 10,  1, 3,  Kit.None,    Bones,                               DB.GoblinStronghold) },
            { MT.Bat,                   R("Bat",                  BT.Avian,               GT.EvilAnimal,      MC.Animal,      0, 6,   .2f,  .5f,  .8f,    6, 10,      1, 3,        .3f,  .3f, 1.4f, .2f, 1.6f, .8f,  1, 2,   2, 6,  Kit.None,    Bones | Fly,                         DB.Main) },
            { MT.Giant,                 R("Giant",                BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    18, 26, 0f,   14f,  .3f,    180, 260,   1200, 2000,  3f,   2.6f, .8f, .8f, .8f,  2f,   10, 20, 1, 2,  Kit.Big,     Make | Smart | Bones | Fem,          DB.OgmoksMound) },
            { MT.Bear,                  R("Bear",                 BT.AnimalFourLegsClaws, GT.EvilAnimal,      MC.Animal,      7, 15,  .1f,  4f,   .8f,    50, 75,     300, 600,    1.5f, 1.6f, .9f, .3f, 1f,   1.5f, 5, 11,  1, 2,  Kit.None,    Bones,                               DB.WallsOfNature) },
            { MT.Snake,                 R("Snake",                BT.Serpent,             GT.EvilAnimal,      MC.Animal,      2, 9,   .2f,  1.5f, .9f,    12, 20,     5, 20,       .5f,  .6f, 1.3f, .2f, 1.2f, 1.1f, 2, 5,   1, 3,  Kit.None,    Bones,                               DB.Main) },
            { MT.Spider,                R("Giant Spider",         BT.Arachnid,            GT.Insect,          MC.Insect,      3, 10,  .1f,  2f,   .6f,    18, 28,     20, 50,      .7f,  .8f, 1.3f, .2f, 1.3f, 1.5f, 2, 6,   1, 4,  Kit.None,    Plain,                               DB.OldMineWorks) },
            { MT.Troll,                 R("Troll",                BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    12, 20, 0f,   8f,   .4f,    90, 130,    350, 550,    1.8f, 1.9f, .8f, .6f, .9f,  1.6f, 6, 12,  1, 3,  Kit.Big,     Smart | Bones | Fem,                 DB.OgmoksMound) },
            { MT.DireRat,               R("Dire Rat",             BT.AnimalFourLegs,      GT.EvilAnimal,      MC.Animal,      5, 11,  0f,   2f,   .8f,    20, 30,     20, 45,      .6f,  .8f, 1.2f, .2f, 1.3f, 1.1f, 2, 5,   2, 6,  Kit.None,    Bones,                               DB.OldMineWorks) },
            { MT.DireBear,              R("Dire Bear",            BT.AnimalFourLegsClaws, GT.EvilAnimal,      MC.Animal,      14, 22, .2f,  9f,   .5f,    110, 160,   700, 1100,   2f,   2.2f, .9f, .3f, 1f,   1.8f, 10, 18, 1, 2,  Kit.None,    Bones,                               DB.Main) },
            { MT.DireBat,               R("Dire Bat",             BT.Avian,               GT.EvilAnimal,      MC.Animal,      12, 20, .2f,  5f,   .5f,    30, 45,     20, 45,      .8f,  .9f, 1.4f, .3f, 1.6f, 1f,   4, 8,   2, 5,  Kit.None,    Bones | Fly,                         DB.Main) },
            { MT.HalfOrc,               R("Half Orc",             BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    4, 12,  .5f,  2f,   .7f,    38, 52,     130, 220,    1.05f, 1.1f, .95f, .9f, 1f,  1f,   2, 5,   1, 4,  Kit.Martial, Make | Smart | Bones | Fem,          DB.Main) },
            { MT.HalfGiant,             R("Half Giant",           BT.Humanoid,            GT.IsolatedHumanoid, MC.Humanoid,   14, 22, .5f,  9f,   .4f,    110, 160,   500, 800,    2f,   2f,  .9f,  .9f, .9f,  1.4f, 6, 12,  1, 3,  Kit.Big,     Make | Smart | Bones | Fem,          DB.Main) },
            { MT.Faerie,                R("Faerie",               BT.HumanoidFlying,      GT.IsolatedHumanoid, MC.Humanoid,   2, 10,  .8f,  2f,   .4f,    12, 20,     3, 8,        .3f,  .4f, 1.4f, 1.3f, 1.5f, .8f, 1, 3,   2, 5,  Kit.None,    Smart | Bones | Fem | Fly,           DB.WallsOfNature) },
            { MT.Changeling,            R("Changeling",           BT.Humanoid,            GT.Evil,            MC.Humanoid,    0, 24,  0f,   5f,   .3f,    40, 55,     100, 170,    1f,   1f,  1.2f, 1.2f, 1.1f, 1f,  2, 6,   1, 3,  Kit.Martial, Smart | Bones | Fem | BranchOnly,    DB.AlyssandriaOssuary) },
            { MT.Spriggan,              R("Spriggan",             BT.Humanoid,            GT.IsolatedHumanoid, MC.Humanoid,   0, 24,  0f,   4f,   .4f,    35, 55,     40, 80,      .6f,  1.2f, 1.1f, .9f, 1.1f, 1.4f, 3, 7,   2, 5,  Kit.Crude,   Smart | Bones | Fem | BranchOnly,    DB.WallsOfNature) },
            { MT.Halfling,              R("Halfling",             BT.Humanoid,            GT.Friendly,        MC.Humanoid,    0, 8,   .8f,  1f,   .6f,    22, 32,     40, 70,      .6f,  .7f, 1.3f, 1f,  1.1f, 1f,   1, 3,   1, 3,  Kit.Basic,   Make | Smart | Bones | Fem,          DB.Main) },
            { MT.Imp,                   R("Imp",                  BT.HumanoidWithTail,    GT.Evil,            MC.Humanoid,    0, 24,  0f,   5f,   .4f,    25, 40,     10, 25,      .4f,  .7f, 1.4f, 1.1f, 1.5f, 1.3f, 3, 7,   2, 5,  Kit.None,    Smart | Bones | Fem | BranchOnly,    DB.Neverkeep) },
            { MT.Bugbear,               R("Bugbear",              BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    8, 16,  0f,   5f,   .6f,    55, 75,     220, 330,    1.3f, 1.4f, 1f,  .8f, 1f,   1.2f, 4, 8,   2, 4,  Kit.Basic,   Smart | Bones | Fem,                 DB.GoblinStronghold) },
            { MT.Cockatrice,            R("Cockatrice",           BT.FlightlessAvaian,    GT.MythicBeast,     MC.Animal,      13, 21, .4f,  7f,   .4f,    40, 60,     20, 40,      .6f,  .8f, 1.2f, .2f, 1.3f, 1.3f, 4, 9,   1, 2,  Kit.None,    Bones,                               DB.WallsOfNature) },
            { MT.Dryad,                 R("Dryad",                BT.Humanoid,            GT.IsolatedHumanoid, MC.Humanoid,   6, 14,  .8f,  4f,   .3f,    35, 50,     80, 130,     1f,   .9f, 1.1f, 1.3f, 1f,  1.6f, 3, 6,   1, 2,  Kit.None,    Smart | Bones | Fem,                 DB.WallsOfNature) },
            { MT.Ettin,                 R("Ettin",                BT.Humanoid2Heads,      GT.EvilHumanoid,    MC.Humanoid,    16, 26, 0f,   12f,  .3f,    160, 230,   900, 1400,   2.6f, 2.4f, .8f, .6f, .8f,  1.8f, 9, 18,  1, 2,  Kit.Big,     Smart | Bones,                       DB.OgmoksMound) },
            { MT.ShriekerMushroom,      R("Shrieker Mushroom",    BT.Mushroom,            GT.Fungus,          MC.Fungus,      4, 12,  .4f,  1.5f, .2f,    20, 30,     15, 40,      .6f,  .2f, .3f,  .1f, .5f,  .8f,  0, 1,   1, 4,  Kit.None,    Plain,                               DB.Main) },
            { MT.TentacleMushroom,      R("Tentacle Mushroom",    BT.MushroomWithArms,    GT.Fungus,          MC.Fungus,      10, 18, .4f,  5f,   .2f,    50, 75,     60, 120,     1.1f, 1.2f, .9f, .1f, .7f,  1f,   4, 9,   1, 3,  Kit.None,    Plain,                               DB.AlyssandriaOssuary) },
            { MT.TermianBat,            R("Termian Bat",          BT.Avian,               GT.EvilAnimal,      MC.Animal,      10, 18, .4f,  5f,   .4f,    28, 40,     10, 25,      .6f,  .8f, 1.4f, .3f, 1.6f, 1.1f, 4, 8,   2, 6,  Kit.None,    Bones | Fly,                         DB.AlyssandriaOssuary) },
            { MT.CorpseWebSpider,       R("Corpse Web Spider",    BT.Arachnid,            GT.Insect,          MC.Insect,      0, 24,  0f,   5f,   .3f,    40, 60,     60, 120,     1f,   1.1f, 1.3f, .3f, 1.2f, 1.8f, 4, 9,   1, 3,  Kit.None,    BranchOnly,                          DB.AlyssandriaOssuary) },
            { MT.SeekerSnake,           R("Seeker Snake",         BT.Serpent,             GT.EvilAnimal,      MC.Animal,      10, 18, .3f,  5f,   .5f,    35, 50,     40, 90,      .9f,  1f,  1.4f, .3f, 1.4f, 1.4f, 4, 9,   1, 3,  Kit.None,    Bones,                               DB.Main) },
            { MT.LesserAirElemental,    R("Lesser Air Elemental", BT.Elemental,           GT.Elemental,       MC.Elemental,   10, 16, .5f,  5f,   .2f,    40, 60,     10, 30,      1f,   .9f, 1.4f, .4f, 1.6f, .5f,  4, 8,   1, 3,  Kit.None,    Fly,                                 DB.Main) },
            { MT.AirElemental,          R("Air Elemental",        BT.Elemental,           GT.Elemental,       MC.Elemental,   15, 21, .5f,  9f,   .1f,    90, 130,    20, 50,      1.6f, 1.3f, 1.5f, .5f, 1.7f, .5f,  8, 14,  1, 2,  Kit.None,    Fly,                                 DB.Neverkeep) },
            { MT.GreaterAirElemental,   R("Greater Air Elemental", BT.Elemental,          GT.Elemental,       MC.Elemental,   20, 26, .5f,  14f,  0f,     180, 250,   40, 90,      2.4f, 1.8f, 1.6f, .6f, 1.8f, .6f,  12, 22, 1, 2,  Kit.None,    Fly,                                 DB.GatesOfAlyssandria) },
            { MT.LesserFireElemental,   R("Lesser Fire Elemental", BT.Elemental,          GT.Elemental,       MC.Elemental,   10, 16, .5f,  5f,   .2f,    40, 60,     20, 50,      1f,   1.1f, 1.1f, .4f, 1.2f, .8f, 4, 9,   1, 3,  Kit.None,    Plain,                               DB.Main) },
            { MT.FireElemental,         R("Fire Elemental",       BT.Elemental,           GT.Elemental,       MC.Elemental,   15, 21, .5f,  9f,   .1f,    90, 130,    40, 90,      1.6f, 1.5f, 1.2f, .5f, 1.3f, .8f,  8, 15,  1, 2,  Kit.None,    Plain,                               DB.Neverkeep) },
            { MT.GreaterFireElemental,  R("Greater Fire Elemental", BT.Elemental,         GT.Elemental,       MC.Elemental,   20, 26, .5f,  14f,  0f,     180, 250,   80, 160,     2.4f, 2f,  1.3f, .6f, 1.4f, 1f,   12, 24, 1, 2,  Kit.None,    Plain,                               DB.GatesOfAlyssandria) },
            { MT.LesserWaterElemental,  R("Lesser Water Elemental", BT.Elemental,         GT.Elemental,       MC.Elemental,   10, 16, .5f,  5f,   .2f,    45, 65,     60, 120,     1f,   1f,  1f,   .4f, 1f,   .7f,  4, 8,   1, 3,  Kit.None,    Plain,                               DB.Main) },
            { MT.WaterElemental,        R("Water Elemental",      BT.Elemental,           GT.Elemental,       MC.Elemental,   15, 21, .5f,  9f,   .1f,    100, 140,   150, 300,    1.6f, 1.4f, 1.1f, .5f, 1.1f, .7f, 8, 14,  1, 2,  Kit.None,    Plain,                               DB.AlyssandriaOssuary) },
            { MT.GreaterWaterElemental, R("Greater Water Elemental", BT.Elemental,        GT.Elemental,       MC.Elemental,   20, 26, .5f,  14f,  0f,     190, 260,   300, 600,    2.4f, 1.9f, 1.2f, .6f, 1.2f, .8f, 12, 22, 1, 2,  Kit.None,    Plain,                               DB.GatesOfAlyssandria) },
            { MT.LesserEarthElemental,  R("Lesser Earth Elemental", BT.Elemental,         GT.Elemental,       MC.Elemental,   10, 16, .5f,  5f,   .2f,    55, 75,     200, 400,    1.1f, 1.4f, .7f, .3f, .7f,  4f,   5, 10,  1, 3,  Kit.None,    Plain,                               DB.OldMineWorks) },
            { MT.EarthElemental,        R("Earth Elemental",      BT.Elemental,           GT.Elemental,       MC.Elemental,   15, 21, .5f,  9f,   .1f,    120, 170,   500, 900,    1.7f, 1.9f, .7f, .4f, .7f,  5f,   9, 16,  1, 2,  Kit.None,    Plain,                               DB.OldMineWorks) },
            { MT.GreaterEarthElemental, R("Greater Earth Elemental", BT.Elemental,        GT.Elemental,       MC.Elemental,   20, 26, .5f,  14f,  0f,     220, 300,   1000, 1800,  2.5f, 2.5f, .8f, .5f, .7f,  6f,   14, 26, 1, 2,  Kit.None,    Plain,                               DB.GatesOfAlyssandria) },
            { MT.Harpy,                 R("Harpy",                BT.HumanoidFlying,      GT.Evil,            MC.Humanoid,    10, 18, .3f,  5f,   .4f,    35, 50,     60, 100,     1f,   .9f, 1.2f, .7f, 1.3f, 1f,   3, 7,   2, 4,  Kit.None,    Smart | Bones | Fem | Fly,           DB.Neverkeep) },
            { MT.Hobgoblin,             R("Hobgoblin",            BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    0, 24,  0f,   3f,   .6f,    35, 50,     120, 200,    1f,   1.1f, 1f,  .9f, 1f,   1.1f, 2, 6,   2, 5,  Kit.Martial, Make | Smart | Bones | Fem | BranchOnly, DB.GoblinStronghold) },
            { MT.Lizardfolk,            R("Lizardfolk",           BT.HumanoidWithTail,    GT.EvilHumanoid,    MC.Humanoid,    9, 17,  0f,   5f,   .6f,    45, 65,     150, 250,    1.1f, 1.2f, 1f,  .8f, 1f,   1.6f, 3, 7,   2, 5,  Kit.Basic,   Make | Smart | Bones | Fem,          DB.Main) },
            { MT.AirMephit,             R("Air Mephit",           BT.HumanoidFlying,      GT.Elemental,       MC.Elemental,   12, 20, .5f,  5f,   .3f,    30, 45,     10, 30,      .5f,  .7f, 1.4f, .8f, 1.6f, .8f,  3, 7,   2, 4,  Kit.None,    Smart | Fly,                         DB.Neverkeep) },
            { MT.Minotaur,              R("Minotaur",             BT.HumanoidWithHorns,   GT.EvilHumanoid,    MC.Humanoid,    14, 22, 0f,   9f,   .4f,    100, 140,   400, 650,    1.7f, 2f,  .9f,  .7f, 1f,   1.5f, 7, 13,  1, 2,  Kit.Big,     Smart | Bones,                       DB.Main) },
            { MT.Nymph,                 R("Nymph",                BT.Humanoid,            GT.IsolatedHumanoid, MC.Humanoid,   6, 14,  .8f,  3f,   .3f,    28, 40,     70, 120,     .9f,  .7f, 1.2f, 1.3f, 1.2f, 1f,  2, 4,   1, 3,  Kit.None,    Smart | Bones | Fem,                 DB.WallsOfNature) },
            { MT.Aasimar,               R("Aasimar",              BT.Humanoid,            GT.Friendly,        MC.Humanoid,    6, 16,  .8f,  5f,   .4f,    45, 60,     120, 200,    1f,   1.1f, 1.1f, 1.2f, 1.1f, 1f,  3, 6,   1, 2,  Kit.Fine,    Make | Smart | Bones | Fem,          DB.Main) },
            { MT.Tiefling,              R("Tiefling",             BT.HumanoidWithTail,    GT.Evil,            MC.Humanoid,    0, 24,  0f,   8f,   .3f,    55, 75,     120, 200,    1f,   1.2f, 1.2f, 1.2f, 1.1f, 1.2f, 4, 8,  1, 3,  Kit.Martial, Make | Smart | Bones | Fem | BranchOnly, DB.GatesOfAlyssandria) },
            { MT.Satyr,                 R("Satyr",                BT.HumanoidWithHorns,   GT.IsolatedHumanoid, MC.Humanoid,   8, 16,  .6f,  4f,   .5f,    35, 50,     100, 160,    1f,   1f,  1.2f, .9f, 1.3f, 1.1f, 3, 6,   1, 3,  Kit.Crude,   Smart | Bones,                       DB.WallsOfNature) },
            { MT.Stirge,                R("Stirge",               BT.Avian,               GT.EvilAnimal,      MC.Animal,      6, 14,  .4f,  3f,   .5f,    14, 22,     1, 4,        .3f,  .4f, 1.5f, .1f, 1.7f, .9f,  2, 5,   3, 6,  Kit.None,    Bones | Fly,                         DB.AlyssandriaOssuary) },
            { MT.Primative,             R("Primitive",            BT.Humanoid,            GT.EvilHumanoid,    MC.Humanoid,    0, 24,  0f,   4f,   .7f,    45, 65,     150, 250,    1.1f, 1.3f, .9f, .7f, 1f,   1.2f, 3, 7,   2, 5,  Kit.Crude,   Smart | Bones | Fem | BranchOnly,    DB.OgmoksMound) },
            { MT.Alyssa,                R("Alyssa",               BT.Humanoid,            GT.Evil,            MC.Humanoid,    24, 24, 1f,   30f,  0f,     5000, 5000, 100, 140,    1f,   1.5f, 1.5f, 2f,  1.2f, 1f,   5, 10,  1, 1,  Kit.Fine,    Off | Smart | Bones | Fem,           DB.GatesOfAlyssandria) },
        };

        /// <summary>
        /// Fills a template from its row: the ranges around the row's centres, the flags, the
        /// allies of its group, the branches, gear, gold, sounds, skin, resistances and drops.
        /// </summary>
        static MonsterTemplate Build(MT type, Row r)
        {
            MonsterTemplate t = new MonsterTemplate();
            t.Type = type;
            // Race is the display name and also the root of every sound cue name in SetSounds.
            t.Race = r.Race;
            t.BodyType = r.Body;
            t.GroupType = r.Group;
            t.classification = r.Kind;
            // Creature type follows the kind; Construct and None have no case there and come out
            // Unspecified.
            t.CreatureType = CreatureTypeOf(r.Kind);
            // Name sets tied to a type win over those of its group, so an Orc gets Orc names even
            // though EvilHumanoid maps to Goblin names.
            t.NameType = NameTypeOf(type, r.Group);

            // IsImplemented is simply the absence of Off. Only the Unspecified and Alyssa rows
            // carry Off.
            t.IsImplemented = (r.Traits & Off) == 0;
            t.CanBePC = (r.Traits & PC) != 0;
            t.MakesThings = (r.Traits & Make) != 0;
            // UsesThings comes from the kit, not from Make. Every Make row has a kit, while
            // Changeling, Spriggan, Bugbear, Troll, Ettin, Minotaur, Satyr, Primitive and Alyssa
            // have a kit without Make: they carry gear but don't make it.
            t.UsesThings = r.Kit != Kit.None;
            t.IsIntelligent = (r.Traits & Smart) != 0;
            t.HasBones = (r.Traits & Bones) != 0;
            t.CanFly = (r.Traits & Fly) != 0;
            // Rock Guardian is the only Construct row, so it is the only synthetic template.
            t.Synthetic = r.Kind == MC.Construct;

            t.FloorRange = new IntRange(r.FloorLow, r.FloorHigh);
            t.SpawnRarity = r.Rarity;
            t.SummonProbability = r.Summon;
            t.BaseDangerLevel = r.Danger;
            // Dragon is a major encounter and Alyssa a boss; every other type is a normal fight.
            t.DefaultChallengeType = type == MT.Dragon ? ChallengeType.MajorEncounter : (type == MT.Alyssa ? ChallengeType.Boss : ChallengeType.Normal);
            t.DungeonBranchTypeList = new List<DB>();
            // A row without BranchOnly gets Main, and also its own branch when that isn't Main.
            // Wolf gets Main and WallsOfNature, Human only Main, with no duplicate, and Dwarf only
            // OldMineWorks. A BranchOnly row must name a branch other than Main, or its list ends
            // up empty.
            if ((r.Traits & BranchOnly) == 0) t.DungeonBranchTypeList.Add(DB.Main);
            if (r.Branch != DB.Main) t.DungeonBranchTypeList.Add(r.Branch);
            // Low and high group sizes packed into X and Y: Goblin packs travel 2 to 5.
            t.GroupRange = new Vector2(r.GroupLow, r.GroupHigh);
            // Allies come only from the group, so every type of one group shares the same ally
            // list.
            t.Allies = AlliesOf(r.Group);

            // HP and mass are taken as the row states them, not spread around a centre.
            t.HPMaxRange = new Vector2(r.HPLow, r.HPHigh);
            t.MassRange = new Vector2(r.MassLow, r.MassHigh);
            // Size spreads 10% each way and the body stats 15%: Goblin strength .8 becomes .68 to
            // .92, and Ogre size 1.6 becomes 1.44 to 1.76.
            t.SizeRange = Around(r.Size, .1f);
            t.StrengthRange = Around(r.Strength, .15f);
            t.CoordinationRange = Around(r.Coordination, .15f);
            t.IntelligenceRange = Around(r.Intelligence, .15f);
            t.CreativityRange = Around(r.Intelligence, .15f);
            t.SpeedRange = Around(r.Speed, .15f);
            // Fortune is 0.9 to 1.1 for every kind, whatever its row says.
            t.FortuneRange = Around(1f, .1f);
            // Every monster's threshold lies between 0 and .1.
            t.ThresholdRange = new Vector2(0f, .1f);
            // Hardness runs from the row's value up to 20% above it: Dragon 6 gives 6 to 7.2, Rock
            // Guardian 7 gives 7 to 8.4.
            t.SkinHardnessRange = new Vector2(r.Skin, r.Skin * 1.2f);
            // Body damage is used as given; Shrieker Mushroom's 0 to 1 can roll no harm.
            t.DamageRange = new IntRange(r.DamageLow, r.DamageHigh);
            // Years of life, chosen by type first and then by kind.
            t.Lifespan = LifespanOf(type, r.Kind);

            if (t.CanBePC)
            {
                // A hero rolls in the upper half of the kind's ranges and dies at no more than 5%
                // of its HP.
                t.HPMaxRangeAsPC = Upper(t.HPMaxRange);
                // Each PC range is the top half of the monster range: Human strength .85 to 1.15
                // becomes 1 to 1.15.
                t.StrengthRangeAsPC = Upper(t.StrengthRange);
                t.CoordinationRangeAsPC = Upper(t.CoordinationRange);
                t.IntelligenceRangeAsPC = Upper(t.IntelligenceRange);
                t.CreativityRangeAsPC = Upper(t.CreativityRange);
                t.SpeedRangeAsPC = Upper(t.SpeedRange);
                t.FortuneRangeAsPC = Upper(t.FortuneRange);
                t.ThresholdRangeAsPC = new Vector2(0f, .05f);
            }

            if (t.UsesThings)
            {
                // The kit chooses the armour and weapon pools; the template keeps the craft
                // details' sophistication as its own MaterialSophistication too.
                t.CraftsDetails = CraftsOf(type, r.Kit);
                t.MaterialSophistication = t.CraftsDetails.MaterialSophistication;
                t.OutfitWeaponRange = .8f;
                // Weapons are outfitted at .8 for every kit. Crude and Big kits get armour at .3,
                // the others at .5.
                t.OutfitArmorRange = r.Kit == Kit.Crude || r.Kit == Kit.Big ? .3f : .5f;
            }
            // Kinds without Smart have 1 here, while intelligent kinds have .6.
            t.NonProfessionPercentage = t.IsIntelligent ? .6f : 1f;

            // Gold has three tiers: the Dragon always drops 300 to 1200, intelligent kinds with a
            // kit drop gold 70% of the time, and everything else drops none.
            if (type == MT.Dragon)
            {
                t.GoldDropChance = 1f;
                t.GoldRange = new IntRange(300, 1200);
            }
            else if (t.IsIntelligent && t.UsesThings)
            {
                t.GoldDropChance = .7f;
                // Gold grows with Danger. Orc, danger 3, drops 6 to 29 and Giant, danger 14, drops
                // 28 to 117. The +5 keeps the top above the bottom even at danger 0.
                t.GoldRange = new IntRange((int)(r.Danger * 2), (int)(r.Danger * 8) + 5);
            }
            else
            {
                t.GoldDropChance = 0f;
                t.GoldRange = new IntRange(0, 0);
            }

            // Sounds are set before the Dragon's Encountered override below. SetSounds gives no
            // Encountered cue to a Smart kind without Fem, so that later line is what gives the
            // Dragon one.
            SetSounds(t, r);
            t.SkinMakeUp = SkinOf(type, r.Kind, r.Body);
            SetResistances(t, type, r.Kind);
            // Goblin is the only type given a special treasure drop.
            if (type == MT.Goblin) t.SpecialTreasureDrops.Add(SpecialTreasureType.GoblinCard);
            // The dragon is not a beast, but its call is heard from its lair.
            if (type == MT.Dragon) t.Sounds.Encountered = new EventSound("DragonEncounter");
            return t;
        }

        /// <summary>
        /// A symmetric spread around the centre: centre 1.2 with spread .15 gives 1.02 to 1.38.
        /// </summary>
        static Vector2 Around(float centre, float spread)
        {
            return new Vector2(centre * (1f - spread), centre * (1f + spread));
        }

        /// <summary>
        /// Keeps the top half of a range, from its midpoint up: 35 to 50 becomes 42.5 to 50.
        /// </summary>
        static Vector2 Upper(Vector2 range)
        {
            return new Vector2((range.X + range.Y) / 2f, range.Y);
        }

        /// <summary>
        /// Every group counts itself as an ally, so a leader can always be joined by its own
        /// kind; the evil humanoids also run with the evil and with wolves.
        /// </summary>
        static List<GT> AlliesOf(GT group)
        {
            // The group itself always comes first. The switch then adds one-way extras: Evil lists
            // EvilHumanoid, but AnimalK9 and Insect get nothing back from EvilHumanoid or Fungus.
            List<GT> allies = new List<GT>() { group };
            switch (group)
            {
                case GT.EvilHumanoid: allies.Add(GT.Evil); allies.Add(GT.AnimalK9); break;
                case GT.Evil: allies.Add(GT.EvilHumanoid); break;
                case GT.Fungus: allies.Add(GT.Insect); break;
            }
            return allies;
        }

        /// <summary>
        /// Kind is mapped one to one onto creature type; any kind without a case falls to
        /// Unspecified.
        /// </summary>
        static CreatureType CreatureTypeOf(MC kind)
        {
            switch (kind)
            {
                case MC.Humanoid: return CreatureType.Humanoid;
                case MC.Animal: return CreatureType.Animal;
                case MC.Dragon: return CreatureType.Dragon;
                case MC.Slime: return CreatureType.Slime;
                case MC.Insect: return CreatureType.Insect;
                case MC.Fungus: return CreatureType.Fungus;
                case MC.Elemental: return CreatureType.Elemental;
                default: return CreatureType.Unspecified;
            }
        }

        static NameTypes NameTypeOf(MT type, GT group)
        {
            // Types are checked before groups, so orc-like and ogre-like types override their
            // EvilHumanoid group's Goblin names.
            switch (type)
            {
                case MT.Dragon: return NameTypes.Dragon;
                case MT.Orc:
                case MT.HalfOrc:
                case MT.Gnoll:
                case MT.Lizardfolk:
                case MT.Minotaur:
                case MT.Primative: return NameTypes.Orc;
                case MT.Ogre:
                case MT.Troll:
                case MT.Giant:
                case MT.HalfGiant:
                case MT.Ettin: return NameTypes.Ogre;
            }
            // Animal groups other than AnimalK9, plus elementals, fungi, insects and mythic
            // groups, get no name set.
            switch (group)
            {
                case GT.Friendly:
                case GT.IsolatedHumanoid: return NameTypes.HumanGood;
                case GT.Evil: return NameTypes.HumanEvil;
                case GT.EvilHumanoid: return NameTypes.Goblin;
                case GT.AnimalK9: return NameTypes.AnimalK9;
                default: return NameTypes.None;
            }
        }

        /// <summary>
        /// Lifespan in years; Actor.Create reads X to pick an age.
        /// </summary>
        static Vector2 LifespanOf(MT type, MC kind)
        {
            // Long-lived peoples and the short-lived Goblin and Kobold are given ranges by type;
            // everything else falls back to its kind.
            switch (type)
            {
                case MT.Elf: return new Vector2(500, 750);
                case MT.HalfElf: return new Vector2(150, 200);
                case MT.Dwarf: return new Vector2(250, 350);
                case MT.Gnome: return new Vector2(300, 450);
                case MT.Halfling: return new Vector2(120, 160);
                case MT.Goblin:
                case MT.Kobold: return new Vector2(35, 50);
                case MT.Dragon: return new Vector2(1500, 3000);
            }
            switch (kind)
            {
                case MC.Humanoid: return new Vector2(60, 90);
                case MC.Animal: return new Vector2(10, 20);
                case MC.Insect: return new Vector2(2, 5);
                case MC.Fungus:
                case MC.Slime: return new Vector2(5, 10);
                // Elementals, constructs and the unclassified fallback get a zero lifespan.
                default: return Vector2.Zero;
            }
        }

        /// <summary>
        /// Worn only, with no shield or helmet; Crude and Big kits draw armour from here.
        /// </summary>
        static readonly ArmorTypes[] lightArmor = { ArmorTypes.LoinCloth, ArmorTypes.Tunic, ArmorTypes.Leggings, ArmorTypes.Boots };
        /// <summary>
        /// The full set, shields and breastplate included, for Basic, Martial and Fine kits.
        /// </summary>
        static readonly ArmorTypes[] fullArmor = { ArmorTypes.Tunic, ArmorTypes.Leggings, ArmorTypes.Boots, ArmorTypes.Gloves, ArmorTypes.Helmet, ArmorTypes.Buckler, ArmorTypes.Shield, ArmorTypes.BreastPlate };
        static readonly WeaponTypes[] crudeWeapons = { WeaponTypes.Club, WeaponTypes.Spear, WeaponTypes.Sling, WeaponTypes.StaffSling, WeaponTypes.Staff, WeaponTypes.Dagger };
        static readonly WeaponTypes[] basicWeapons = { WeaponTypes.Dagger, WeaponTypes.ShortSword, WeaponTypes.Club, WeaponTypes.Spear, WeaponTypes.Sling, WeaponTypes.ShortBow, WeaponTypes.HandAxe, WeaponTypes.Whip, WeaponTypes.Scimitar, WeaponTypes.Mace };
        static readonly WeaponTypes[] martialWeapons = { WeaponTypes.Dagger, WeaponTypes.ShortSword, WeaponTypes.LongSword, WeaponTypes.BroadSword, WeaponTypes.BastardSword, WeaponTypes.Falchion, WeaponTypes.Scimitar, WeaponTypes.Xiphos, WeaponTypes.KnightsSword, WeaponTypes.Baselard, WeaponTypes.GreatSword, WeaponTypes.Claymore, WeaponTypes.HandAxe, WeaponTypes.BattleAxe, WeaponTypes.GreatAxe, WeaponTypes.Mace, WeaponTypes.MorningStar, WeaponTypes.Flail, WeaponTypes.BallAndChain, WeaponTypes.Hammer, WeaponTypes.WarHammer, WeaponTypes.Maul, WeaponTypes.Spear, WeaponTypes.Staff, WeaponTypes.ShortBow, WeaponTypes.LongBow, WeaponTypes.Sling, WeaponTypes.Whip, WeaponTypes.ChainWhip };
        static readonly WeaponTypes[] bigWeapons = { WeaponTypes.LargeClub, WeaponTypes.Club, WeaponTypes.Maul, WeaponTypes.GreatAxe, WeaponTypes.Spear, WeaponTypes.GreatSword, WeaponTypes.Claymore };
        static readonly WeaponTypes[] fineWeapons = { WeaponTypes.LongBow, WeaponTypes.ShortBow, WeaponTypes.LongSword, WeaponTypes.ShortSword, WeaponTypes.Scimitar, WeaponTypes.Dagger, WeaponTypes.Spear, WeaponTypes.Staff };

        /// <summary>
        /// The armour and weapons a kind carries (ItemMaker draws from the keys, so only types
        /// that ItemMaker builds are listed) and the most sophisticated material it works.
        /// </summary>
        static CraftDetails CraftsOf(MT type, Kit kit)
        {
            CraftDetails c = new CraftDetails();
            ArmorTypes[] armors;
            WeaponTypes[] weapons;
            // The default branch serves Martial; None never gets here, because Build calls
            // CraftsOf only when UsesThings is true.
            switch (kit)
            {
                case Kit.Crude: armors = lightArmor; weapons = crudeWeapons; c.MaterialSophistication = 0; break;
                case Kit.Big: armors = lightArmor; weapons = bigWeapons; c.MaterialSophistication = 0; break;
                case Kit.Basic: armors = fullArmor; weapons = basicWeapons; c.MaterialSophistication = 1; break;
                case Kit.Fine: armors = fullArmor; weapons = fineWeapons; c.MaterialSophistication = 3; break;
                default: armors = fullArmor; weapons = martialWeapons; c.MaterialSophistication = 2; break;
            }
            // Type rules run after the kit: Dwarf works sophistication 3 despite its Martial kit,
            // while Orc and Half Orc drop to 1.
            if (type == MT.Dwarf) c.MaterialSophistication = 3;
            if (type == MT.Orc || type == MT.HalfOrc) c.MaterialSophistication = 1;
            // Every armour and weapon in the chosen pools is added with the same weight of 1.
            foreach (ArmorTypes a in armors) c.Armors.Add(a, 1f);
            foreach (WeaponTypes w in weapons) c.Weapons.Add(w, 1f);
            return c;
        }

        /// <summary>
        /// Cue names are the race name without spaces followed by the event: Hurt when struck,
        /// Death when killed, and for beasts Encounter when met. Kinds that can be female have
        /// Male and Female sets.
        /// </summary>
        static void SetSounds(MonsterTemplate t, Row r)
        {
            // Spaces are removed before the event name is added: "Giant Rat" gives GiantRatHurt
            // and GiantRatDeath.
            string cue = r.Race.Replace(" ", "");
            // Fem kinds get separate male and female Hurt and Death cues and never an Encountered
            // cue.
            if ((r.Traits & Fem) != 0)
            {
                t.Sounds.Struck = new EventSound(cue + "MaleHurt");
                t.Sounds.Killed = new EventSound(cue + "MaleDeath");
                t.FemaleSounds.Struck = new EventSound(cue + "FemaleHurt");
                t.FemaleSounds.Killed = new EventSound(cue + "FemaleDeath");
            }
            else
            {
                t.Sounds.Struck = new EventSound(cue + "Hurt");
                t.Sounds.Killed = new EventSound(cue + "Death");
                // Only kinds that are neither Fem nor Smart, such as Wolf, Slime or the
                // elementals, get an Encountered cue; Ettin and Minotaur, Smart without Fem, get
                // none.
                if ((r.Traits & Smart) == 0) t.Sounds.Encountered = new EventSound(cue + "Encounter");
            }
        }

        static List<MaterialMakeUp> SkinOf(MT type, MC kind, BT body)
        {
            // Types that break their kind's rule come first: Lizardfolk and Cockatrice are scaled,
            // and the earth elementals are mineral.
            switch (type)
            {
                case MT.Lizardfolk:
                case MT.Cockatrice:
                    return new List<MaterialMakeUp>() { MaterialMakeUp.Scale };
                case MT.LesserEarthElemental:
                case MT.EarthElemental:
                case MT.GreaterEarthElemental:
                    return new List<MaterialMakeUp>() { MaterialMakeUp.Mineral };
            }
            // The Dragon kind and serpent-bodied Snake and Seeker Snake are scaled.
            if (kind == MC.Dragon || body == BT.Serpent) return new List<MaterialMakeUp>() { MaterialMakeUp.Scale };
            if (kind == MC.Construct) return new List<MaterialMakeUp>() { MaterialMakeUp.Mineral };
            // Other elementals get an empty skin list.
            if (kind == MC.Elemental) return new List<MaterialMakeUp>();
            // Everything else, humanoids, animals, insects, slimes and fungi, has organic skin.
            return new List<MaterialMakeUp>() { MaterialMakeUp.Organic };
        }

        /// <summary>
        /// Element values multiply the damage taken (0 is immune, 2 is double); effect values are
        /// the chance to resist the effect.
        /// </summary>
        static void SetResistances(MonsterTemplate t, MT type, MC kind)
        {
            // Type-specific entries are added first and the rules for whole kinds after them. No
            // type here adds an effect that its kind's block adds again.
            switch (type)
            {
                case MT.LesserFireElemental:
                case MT.FireElemental:
                case MT.GreaterFireElemental:
                    // Fire elementals take no fire damage and double damage from water and ice.
                    t.MagicElementResistances.Add(MagicElements.Fire, 0f);
                    t.MagicElementResistances.Add(MagicElements.Water, 2f);
                    t.MagicElementResistances.Add(MagicElements.Ice, 2f);
                    break;
                case MT.LesserWaterElemental:
                case MT.WaterElemental:
                case MT.GreaterWaterElemental:
                    t.MagicElementResistances.Add(MagicElements.Water, 0f);
                    // Water elementals take no water damage, half damage from fire and double from
                    // sky.
                    t.MagicElementResistances.Add(MagicElements.Fire, .5f);
                    t.MagicElementResistances.Add(MagicElements.Sky, 2f);
                    break;
                case MT.LesserEarthElemental:
                case MT.EarthElemental:
                case MT.GreaterEarthElemental:
                    t.MagicElementResistances.Add(MagicElements.Earth, 0f);
                    t.MagicElementResistances.Add(MagicElements.Sky, 2f);
                    break;
                case MT.LesserAirElemental:
                case MT.AirElemental:
                case MT.GreaterAirElemental:
                case MT.AirMephit:
                    // Air elementals and the Air Mephit take no sky damage and double damage from
                    // earth.
                    t.MagicElementResistances.Add(MagicElements.Sky, 0f);
                    t.MagicElementResistances.Add(MagicElements.Earth, 2f);
                    break;
                case MT.Dragon:
                    // The Dragon takes a quarter of fire damage and resists sleep and paralysis
                    // with a .5 chance.
                    t.MagicElementResistances.Add(MagicElements.Fire, .25f);
                    t.EffectResistances.Add(SpellEffects.Sleep, .5f);
                    t.EffectResistances.Add(SpellEffects.Paralyze, .5f);
                    break;
                case MT.RockGuardian:
                    t.MagicElementResistances.Add(MagicElements.Earth, .5f);
                    break;
                case MT.Cockatrice:
                    // A cockatrice always resists petrification, as the two spiders always resist
                    // webs.
                    t.EffectResistances.Add(SpellEffects.Petrify, 1f);
                    break;
                case MT.Spider:
                case MT.CorpseWebSpider:
                    t.EffectResistances.Add(SpellEffects.Web, 1f);
                    t.EffectResistances.Add(SpellEffects.Poison, .5f);
                    break;
                case MT.ShriekerMushroom:
                case MT.TentacleMushroom:
                    // The 1.5 multiplier makes fire deal half again as much damage to both
                    // mushrooms.
                    t.MagicElementResistances.Add(MagicElements.Fire, 1.5f);
                    break;
            }
            // Elementals, constructs, slimes and fungi always resist poison, disease, sleep and
            // zombie rot.
            if (kind == MC.Elemental || kind == MC.Construct || kind == MC.Slime || kind == MC.Fungus)
            {
                t.EffectResistances.Add(SpellEffects.Poison, 1f);
                t.EffectResistances.Add(SpellEffects.Disease, 1f);
                t.EffectResistances.Add(SpellEffects.Sleep, 1f);
                t.EffectResistances.Add(SpellEffects.ZombieRot, 1f);
            }
            if (kind == MC.Elemental || kind == MC.Construct)
            {
                // Only elementals and constructs always resist paralysis as well.
                t.EffectResistances.Add(SpellEffects.Paralyze, 1f);
            }
        }
    }
}
