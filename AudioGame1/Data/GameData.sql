-- The game's fixed data (GameData_Sdf), in SQLite syntax. The build runs this script through
-- sqlite3 to make Data\GameData.sdf, which the SQL CE stand-in opens.
-- One table for each Table<> of GameData_Sdf, named and typed as the mapping attributes of the
-- row classes say; an IDENTITY column is an INTEGER PRIMARY KEY, so SQLite numbers new rows.
-- Ids are the values of the game's enums (Jobs, MonsterTypes, SkillTypes, AbilityID,
-- MaterialTypes, MaterialMakeUp, StackType).

CREATE TABLE AbilityDistro (
    ability_id INT NOT NULL,
    job_id INT NOT NULL,
    level SMALLINT,
    PRIMARY KEY (ability_id, job_id)
);

CREATE TABLE AbilityMaster (
    ability_id INTEGER PRIMARY KEY,
    ability_name NVARCHAR(100),
    ability_description NVARCHAR(1000)
);

CREATE TABLE EntombedStatus (
    id INT NOT NULL,
    value BIT,
    PRIMARY KEY (id)
);

CREATE TABLE ExperienceTable (
    level INT NOT NULL,
    experience_needed BIGINT,
    PRIMARY KEY (level)
);

CREATE TABLE Fabrics (
    name NVARCHAR(100) NOT NULL,
    rarity FLOAT,
    PRIMARY KEY (name)
);

CREATE TABLE ItemRarity (
    id INT NOT NULL,
    id_type TINYINT NOT NULL,
    rarity FLOAT,
    id_subtype TINYINT,
    my_notes NVARCHAR(100),
    min_stack SMALLINT,
    max_stack SMALLINT,
    PRIMARY KEY (id, id_type)
);

CREATE TABLE JobCrimes (
    job_id INT NOT NULL,
    source NVARCHAR(1000),
    id INTEGER PRIMARY KEY
);

CREATE TABLE JobMaster (
    job_id INTEGER PRIMARY KEY,
    job_name NVARCHAR(100),
    strength FLOAT,
    intelligence FLOAT,
    creativity FLOAT,
    speed FLOAT,
    fitness FLOAT,
    coordination FLOAT,
    description NVARCHAR(1000),
    fortune FLOAT,
    must_unlock BIT,
    hp_growth FLOAT,
    mp_growth FLOAT,
    starting_mp INT,
    starting_ap INT,
    npc_damage FLOAT,
    requires_full BIT,
    ai_only BIT
);

CREATE TABLE JobRaces (
    job_id INT NOT NULL,
    race_id INT NOT NULL,
    PRIMARY KEY (job_id, race_id)
);

CREATE TABLE JobRestrictedArmor (
    job_id INT NOT NULL,
    armor_type INT NOT NULL,
    PRIMARY KEY (job_id, armor_type)
);

CREATE TABLE KeyItemDistro (
    monster_type INT,
    treasure_type INT
);

CREATE TABLE KeyItemUnlockables (
    id INT NOT NULL,
    name NVARCHAR(100),
    description NVARCHAR(1000),
    PRIMARY KEY (id)
);

CREATE TABLE Labels (
    name NVARCHAR(100) NOT NULL,
    lable_type NVARCHAR(100) NOT NULL,
    PRIMARY KEY (name, lable_type)
);

CREATE TABLE LastestNews (
    text NVARCHAR(4000)
);

CREATE TABLE LeatherAndHides (
    name NVARCHAR(100) NOT NULL,
    animal BIT,
    rarity FLOAT,
    PRIMARY KEY (name)
);

CREATE TABLE LocalUsers (
    id INTEGER PRIMARY KEY,
    user_id INT,
    system_key NVARCHAR(100)
);

CREATE TABLE MaterialMaster (
    id INT,
    name NVARCHAR(100),
    hardness FLOAT,
    durability FLOAT,
    rarity FLOAT,
    density FLOAT,
    usedInArmor BIT,
    usedInWeapons BIT,
    usedInShields BIT,
    usedInTreasure BIT,
    fragile BIT,
    type INT NOT NULL,
    makeup INT,
    worth FLOAT,
    usedInAmmo BIT,
    sophistication INT,
    usedInBlades BIT,
    usedInGrips BIT,
    usedInGuards BIT,
    usedInLeatherAndHides BIT,
    isGem BIT,
    usedInFabrics BIT,
    PRIMARY KEY (type)
);

CREATE TABLE MonsterGrowth (
    monster_id INT NOT NULL,
    strength FLOAT,
    intelligence FLOAT,
    creativity FLOAT,
    speed FLOAT,
    coordination FLOAT,
    fortune FLOAT,
    hp_growth FLOAT,
    mp_growth FLOAT,
    PRIMARY KEY (monster_id)
);

CREATE TABLE RaceAbilityDistro (
    ability_id INT NOT NULL,
    race_id INT NOT NULL,
    level INT,
    PRIMARY KEY (ability_id, race_id)
);

CREATE TABLE RaceMaster (
    race_name NVARCHAR(100),
    race_monster_type INT,
    race_id INTEGER PRIMARY KEY,
    must_unlock BIT,
    requires_full BIT
);

CREATE TABLE RaceSkillDistro (
    skill_id INT NOT NULL,
    race_id INT NOT NULL,
    level INT,
    max_power INT,
    cost INT,
    acquire_cost INT,
    must_acquire BIT,
    PRIMARY KEY (skill_id, race_id)
);

CREATE TABLE SkillDistro (
    skill_id INT NOT NULL,
    job_id INT NOT NULL,
    level INT,
    max_power INT,
    cost INT,
    acquire_cost INT,
    must_aquire BIT,
    PRIMARY KEY (skill_id, job_id)
);

CREATE TABLE SkillMaster (
    skill_id INT NOT NULL,
    skill_name NVARCHAR(100),
    skill_description NVARCHAR(1000),
    default_value INT,
    weapon_skill BIT,
    armor_skill BIT,
    PRIMARY KEY (skill_id)
);

-- Every job of the Jobs enum (None and All name no job). The stat columns are per-level gains on
-- the scale of G.Base_Stat_Increase_*, hp_growth and mp_growth on that of G.Base_HP/MP_Increase_*.
-- Jobs above 13 need the full version (Game1_DoMenus drops them otherwise); Fortune Teller,
-- Adventurer and Druid are unlocked by the key items 2, 3 and 4.
INSERT INTO JobCrimes (job_id, source) VALUES (2, 'was entombed for brawling in the king''s hall.');
INSERT INTO JobCrimes (job_id, source) VALUES (3, 'was entombed for casting forbidden spells.');
INSERT INTO JobCrimes (job_id, source) VALUES (4, 'was entombed for healing a condemned rebel.');
INSERT INTO JobCrimes (job_id, source) VALUES (5, 'was entombed for speaking with banished spirits.');
INSERT INTO JobCrimes (job_id, source) VALUES (6, 'was entombed for stealing from the royal treasury.');
INSERT INTO JobCrimes (job_id, source) VALUES (7, 'was entombed for foretelling the king''s death.');
INSERT INTO JobCrimes (job_id, source) VALUES (8, 'was entombed for trespassing on the king''s land.');
INSERT INTO JobCrimes (job_id, source) VALUES (9, 'was entombed for poaching the king''s deer.');
INSERT INTO JobCrimes (job_id, source) VALUES (10, 'was entombed for robbing graves.');
INSERT INTO JobCrimes (job_id, source) VALUES (11, 'was entombed for looting a noble''s tomb.');
INSERT INTO JobCrimes (job_id, source) VALUES (12, 'was entombed for burning the king''s orchards.');
INSERT INTO JobCrimes (job_id, source) VALUES (13, 'was entombed for swindling a magistrate.');
INSERT INTO JobCrimes (job_id, source) VALUES (14, 'was entombed for breaking a guard captain''s jaw.');
INSERT INTO JobCrimes (job_id, source) VALUES (15, 'was entombed for singing a song that mocked the queen.');
INSERT INTO JobCrimes (job_id, source) VALUES (16, 'was entombed for refusing to bow to the king.');
INSERT INTO JobCrimes (job_id, source) VALUES (17, 'was entombed for razing a border village.');
INSERT INTO JobCrimes (job_id, source) VALUES (18, 'was entombed for murdering a magistrate.');
INSERT INTO JobCrimes (job_id, source) VALUES (19, 'was entombed for poisoning a nobleman''s wine.');
INSERT INTO JobCrimes (job_id, source) VALUES (20, 'was entombed for defying the high priest.');
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (2, 'Fighter', 0.05, 0.025, 0.025, 0.025, 0.05, 0.025, 'A warrior trained in weapons and armor, who can strike twice in one turn.', 0.025, 0, 8.0, 1.0, 0, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (3, 'Mage', 0.025, 0.05, 0.05, 0.025, 0.025, 0.025, 'A scholar of magic who fights with spells.', 0.025, 0, 3.0, 10.0, 50, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (4, 'Healer', 0.025, 0.05, 0.025, 0.025, 0.025, 0.025, 'A caster who mends wounds and restores allies.', 0.05, 0, 3.0, 10.0, 50, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (5, 'Shaman', 0.025, 0.025, 0.05, 0.025, 0.05, 0.025, 'A caster who draws on the spirits of nature and beasts.', 0.025, 0, 3.0, 10.0, 50, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (6, 'Thief', 0.025, 0.025, 0.025, 0.05, 0.025, 0.05, 'A quick hand who strikes where it hurts most and opens what is locked.', 0.025, 0, 5.5, 5.5, 25, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (7, 'Fortune Teller', 0.025, 0.025, 0.05, 0.025, 0.025, 0.025, 'A reader of cards who draws power from the deck and foretells the battle.', 0.05, 1, 3.0, 10.0, 50, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (8, 'Wanderer', 0.025, 0.025, 0.025, 0.05, 0.025, 0.025, 'A traveller who studies foes and learns from them.', 0.05, 0, 5.5, 5.5, 25, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (9, 'Ranger', 0.025, 0.025, 0.025, 0.05, 0.025, 0.05, 'An archer who looses many arrows or one true shot.', 0.025, 0, 5.5, 5.5, 25, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (10, 'Necromancer', 0.025, 0.05, 0.05, 0.025, 0.025, 0.025, 'A caster of dark magic who commands the dead.', 0.025, 0, 3.0, 10.0, 50, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (11, 'Adventurer', 0.025, 0.025, 0.025, 0.05, 0.025, 0.025, 'A seeker of treasure with a free spirit.', 0.05, 1, 5.5, 5.5, 25, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (12, 'Druid', 0.025, 0.05, 0.05, 0.025, 0.025, 0.025, 'A keeper of nature who heals and calls on the wild.', 0.025, 1, 3.0, 10.0, 50, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (13, 'Trickster', 0.025, 0.025, 0.05, 0.05, 0.025, 0.025, 'A caster of confusing and hindering magic.', 0.025, 0, 3.0, 10.0, 50, 3, 1.0, 0, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (14, 'Brawler', 0.05, 0.025, 0.025, 0.025, 0.05, 0.025, 'A fighter who grapples, bashes and head-butts.', 0.025, 0, 8.0, 1.0, 0, 3, 1.0, 1, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (15, 'Bard', 0.025, 0.025, 0.05, 0.025, 0.025, 0.025, 'A singer whose songs charm, soothe and rouse.', 0.05, 0, 5.5, 5.5, 25, 3, 1.0, 1, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (16, 'Monk', 0.025, 0.025, 0.025, 0.05, 0.025, 0.05, 'A martial artist who throws foes and breaks limbs.', 0.025, 0, 8.0, 1.0, 0, 3, 1.0, 1, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (17, 'Barbarian', 0.05, 0.025, 0.025, 0.025, 0.05, 0.025, 'A wild warrior who charges and whirls through foes.', 0.025, 0, 8.0, 1.0, 0, 3, 1.0, 1, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (18, 'Assassin', 0.025, 0.025, 0.025, 0.05, 0.025, 0.05, 'A killer who strikes from the shadows.', 0.025, 0, 8.0, 1.0, 0, 3, 1.0, 1, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (19, 'Alchemist', 0.025, 0.05, 0.05, 0.025, 0.025, 0.025, 'A student of potions and materials.', 0.025, 0, 3.0, 10.0, 50, 3, 1.0, 1, 0);
INSERT INTO JobMaster (job_id, job_name, strength, intelligence, creativity, speed, fitness, coordination, description, fortune, must_unlock, hp_growth, mp_growth, starting_mp, starting_ap, npc_damage, requires_full, ai_only) VALUES (20, 'Paladin', 0.05, 0.025, 0.025, 0.025, 0.05, 0.025, 'A holy warrior who protects the weak.', 0.025, 0, 5.5, 5.5, 25, 3, 1.0, 1, 0);

-- The playable races: those the name generator has names for (NameTypes) and that the
-- demo filter (race_id up to 8) keeps. race_id is the MonsterTypes value, as LoadRaceSkills,
-- LoadRaceAbilities and the unlocked list read it; race_name is the enum name, which
-- character creation compares with Race.Name. The Goblin Card (key item 1) unlocks the Goblin.
INSERT INTO RaceMaster (race_name, race_monster_type, race_id, must_unlock, requires_full) VALUES ('Human', 1, 1, 0, 0);
INSERT INTO RaceMaster (race_name, race_monster_type, race_id, must_unlock, requires_full) VALUES ('Goblin', 2, 2, 1, 0);
INSERT INTO RaceMaster (race_name, race_monster_type, race_id, must_unlock, requires_full) VALUES ('Orc', 5, 5, 0, 0);
INSERT INTO RaceMaster (race_name, race_monster_type, race_id, must_unlock, requires_full) VALUES ('Ogre', 6, 6, 0, 0);

-- Every playable race may take every job.
INSERT INTO JobRaces (job_id, race_id) VALUES (2, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (3, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (4, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (5, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (6, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (7, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (8, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (9, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (10, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (11, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (12, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (13, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (14, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (15, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (16, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (17, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (18, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (19, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (20, 1);
INSERT INTO JobRaces (job_id, race_id) VALUES (2, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (3, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (4, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (5, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (6, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (7, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (8, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (9, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (10, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (11, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (12, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (13, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (14, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (15, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (16, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (17, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (18, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (19, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (20, 2);
INSERT INTO JobRaces (job_id, race_id) VALUES (2, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (3, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (4, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (5, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (6, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (7, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (8, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (9, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (10, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (11, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (12, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (13, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (14, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (15, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (16, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (17, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (18, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (19, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (20, 5);
INSERT INTO JobRaces (job_id, race_id) VALUES (2, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (3, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (4, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (5, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (6, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (7, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (8, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (9, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (10, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (11, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (12, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (13, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (14, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (15, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (16, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (17, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (18, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (19, 6);
INSERT INTO JobRaces (job_id, race_id) VALUES (20, 6);

-- armor_type is a MaterialMakeUp value, the list ArmorAttributes.JobMaterialRestrictions holds:
-- the casting jobs wear no metal.
INSERT INTO JobRestrictedArmor (job_id, armor_type) VALUES (3, 1);
INSERT INTO JobRestrictedArmor (job_id, armor_type) VALUES (4, 1);
INSERT INTO JobRestrictedArmor (job_id, armor_type) VALUES (5, 1);
INSERT INTO JobRestrictedArmor (job_id, armor_type) VALUES (10, 1);
INSERT INTO JobRestrictedArmor (job_id, armor_type) VALUES (12, 1);
INSERT INTO JobRestrictedArmor (job_id, armor_type) VALUES (13, 1);

-- Every skill of SkillTypes. default_value is the level a character starts with.
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (1, 'Simple', 'Skill with simple weapons.', 1, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (2, 'Daggers and Knives', 'Skill with daggers and knives.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (3, 'Swords', 'Skill with swords.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (4, 'Axes', 'Skill with axes.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (5, 'Clubs and Hammers', 'Skill with clubs and hammers.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (6, 'Staves', 'Skill with staves.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (7, 'Large Swords', 'Skill with large swords.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (8, 'Large Axes', 'Skill with large axes.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (9, 'Large Clubs and Hammers', 'Skill with large clubs and hammers.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (10, 'Slings', 'Skill with slings.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (11, 'Archery', 'Skill with archery.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (12, 'Crossbows', 'Skill with crossbows.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (13, 'Martial Arts', 'Skill with martial arts.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (14, 'Double Attack', 'The Double Attack skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (15, 'Pick Locks', 'The Pick Locks skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (16, 'Detect Secrets', 'The Detect Secrets skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (17, 'Throw', 'The Throw skill.', 1, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (18, 'Dodge', 'The Dodge skill.', 1, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (19, 'Alteration', 'The Alteration skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (20, 'Evocation', 'The Evocation skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (21, 'Rejuvenation', 'The Rejuvenation skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (22, 'Desecration', 'The Desecration skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (23, 'Light', 'The Light skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (24, 'Bucklers', 'Skill in using bucklers.', 0, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (25, 'Shields', 'Skill in using shields.', 0, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (26, 'Large Shields', 'Skill in using large shields.', 0, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (27, 'Leather', 'Skill in using leather armor.', 1, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (28, 'Chain', 'Skill in using chain armor.', 0, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (29, 'Scale', 'Skill in using scale armor.', 0, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (30, 'Plate', 'Skill in using plate armor.', 0, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (31, 'Flurry', 'The Flurry skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (32, 'Grow', 'The Grow skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (33, 'Shrink', 'The Shrink skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (34, 'Heal', 'The Heal skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (35, 'Harm', 'The Harm skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (36, 'Reattach', 'The Reattach skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (37, 'Lightning', 'The Lightning skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (38, 'Critical Hit', 'The Critical Hit skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (39, 'Hide', 'The Hide skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (40, 'Sneak Attack', 'The Sneak Attack skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (41, 'Clairvoyance', 'The Clairvoyance skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (42, 'Spears', 'Skill with spears.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (43, 'Observe', 'The Observe skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (44, 'Multi Shot', 'The Multi Shot skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (45, 'True Shot', 'The True Shot skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (46, 'Summon Bones', 'The Summon Bones skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (47, 'Ice Blast', 'The Ice Blast skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (48, 'Banish Undead', 'The Banish Undead skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (49, 'Whips', 'Skill with whips.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (50, 'Flails', 'Skill with flails.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (51, 'Sense Secrets', 'The Sense Secrets skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (52, 'Fire Bolt', 'The Fire Bolt skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (53, 'Summon Animal', 'The Summon Animal skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (54, 'Regeneration', 'The Regeneration skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (55, 'Charm', 'The Charm skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (56, 'Polymorph', 'The Polymorph skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (57, 'Sleep', 'The Sleep skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (58, 'Paralyze', 'The Paralyze skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (59, 'Lullaby', 'The Lullaby skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (60, 'Silence', 'The Silence skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (61, 'Petrify', 'The Petrify skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (62, 'Confusion', 'The Confusion skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (63, 'Curse', 'The Curse skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (64, 'Berzerk', 'The Berzerk skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (65, 'Slow', 'The Slow skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (66, 'Web', 'The Web skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (67, 'Enfeeble', 'The Enfeeble skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (68, 'Mystify', 'The Mystify skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (69, 'Distract', 'The Distract skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (70, 'Passify', 'The Passify skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (71, 'Reflect', 'The Reflect skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (72, 'Haste', 'The Haste skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (73, 'Empower', 'The Empower skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (74, 'Enlighten', 'The Enlighten skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (75, 'Inspire', 'The Inspire skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (76, 'Magic Focus', 'The Magic Focus skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (77, 'Monk Focus', 'The Monk Focus skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (78, 'Short Swords', 'Skill with short swords.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (79, 'Hide Armor', 'Skill in using hide armor.', 0, 0, 1);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (80, 'Grapple', 'The Grapple skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (81, 'Head Butt', 'The Head Butt skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (82, 'Bash', 'The Bash skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (83, 'Disarm', 'The Disarm skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (84, 'Grab Weapon', 'The Grab Weapon skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (85, 'Whirlwind', 'The Whirlwind skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (86, 'Leap', 'The Leap skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (87, 'Rage', 'The Rage skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (88, 'Maces and Flails', 'Skill with maces and flails.', 0, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (89, 'Unarmed', 'Skill with unarmed.', 1, 1, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (90, 'Combo', 'The Combo skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (91, 'Throw Enemy', 'The Throw Enemy skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (92, 'Break', 'The Break skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (93, 'Iron Skin', 'The Iron Skin skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (94, 'Protect', 'The Protect skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (95, 'Smite', 'The Smite skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (96, 'Assassinate', 'The Assassinate skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (97, 'Bard Sleep', 'The Bard Sleep skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (98, 'Bard Charm', 'The Bard Charm skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (99, 'Battle Song', 'The Battle Song skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (100, 'Bard Regen', 'The Bard Regen skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (101, 'Instruments', 'The Instruments skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (102, 'Dual Wield', 'The Dual Wield skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (103, 'Blizzard', 'The Blizzard skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (104, 'Ray of Destruction', 'The Ray of Destruction skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (105, 'Unholy Light', 'The Unholy Light skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (106, 'Rock Fall', 'The Rock Fall skill.', 0, 0, 0);
INSERT INTO SkillMaster (skill_id, skill_name, skill_description, default_value, weapon_skill, armor_skill) VALUES (107, 'Surge', 'The Surge skill.', 0, 0, 0);

-- Each playable race has every skill, so GetSkills()[type] finds each one; skills other than
-- weapons, armor and the general ones must be acquired (they start at level 0).
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (1, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (2, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (3, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (4, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (5, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (6, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (7, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (8, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (9, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (10, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (11, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (12, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (13, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (14, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (15, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (16, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (17, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (18, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (19, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (20, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (21, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (22, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (23, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (24, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (25, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (26, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (27, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (28, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (29, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (30, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (31, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (32, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (33, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (34, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (35, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (36, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (37, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (38, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (39, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (40, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (41, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (42, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (43, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (44, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (45, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (46, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (47, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (48, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (49, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (50, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (51, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (52, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (53, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (54, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (55, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (56, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (57, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (58, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (59, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (60, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (61, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (62, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (63, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (64, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (65, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (66, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (67, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (68, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (69, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (70, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (71, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (72, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (73, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (74, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (75, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (76, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (77, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (78, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (79, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (80, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (81, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (82, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (83, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (84, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (85, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (86, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (87, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (88, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (89, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (90, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (91, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (92, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (93, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (94, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (95, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (96, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (97, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (98, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (99, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (100, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (101, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (102, 1, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (103, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (104, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (105, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (106, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (107, 1, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (1, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (2, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (3, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (4, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (5, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (6, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (7, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (8, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (9, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (10, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (11, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (12, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (13, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (14, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (15, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (16, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (17, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (18, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (19, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (20, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (21, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (22, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (23, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (24, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (25, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (26, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (27, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (28, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (29, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (30, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (31, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (32, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (33, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (34, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (35, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (36, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (37, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (38, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (39, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (40, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (41, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (42, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (43, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (44, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (45, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (46, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (47, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (48, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (49, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (50, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (51, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (52, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (53, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (54, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (55, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (56, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (57, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (58, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (59, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (60, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (61, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (62, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (63, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (64, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (65, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (66, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (67, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (68, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (69, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (70, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (71, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (72, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (73, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (74, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (75, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (76, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (77, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (78, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (79, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (80, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (81, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (82, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (83, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (84, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (85, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (86, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (87, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (88, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (89, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (90, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (91, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (92, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (93, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (94, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (95, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (96, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (97, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (98, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (99, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (100, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (101, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (102, 2, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (103, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (104, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (105, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (106, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (107, 2, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (1, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (2, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (3, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (4, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (5, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (6, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (7, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (8, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (9, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (10, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (11, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (12, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (13, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (14, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (15, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (16, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (17, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (18, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (19, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (20, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (21, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (22, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (23, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (24, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (25, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (26, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (27, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (28, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (29, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (30, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (31, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (32, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (33, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (34, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (35, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (36, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (37, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (38, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (39, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (40, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (41, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (42, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (43, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (44, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (45, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (46, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (47, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (48, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (49, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (50, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (51, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (52, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (53, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (54, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (55, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (56, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (57, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (58, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (59, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (60, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (61, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (62, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (63, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (64, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (65, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (66, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (67, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (68, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (69, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (70, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (71, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (72, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (73, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (74, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (75, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (76, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (77, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (78, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (79, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (80, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (81, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (82, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (83, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (84, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (85, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (86, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (87, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (88, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (89, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (90, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (91, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (92, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (93, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (94, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (95, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (96, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (97, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (98, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (99, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (100, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (101, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (102, 5, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (103, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (104, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (105, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (106, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (107, 5, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (1, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (2, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (3, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (4, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (5, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (6, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (7, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (8, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (9, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (10, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (11, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (12, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (13, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (14, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (15, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (16, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (17, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (18, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (19, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (20, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (21, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (22, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (23, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (24, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (25, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (26, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (27, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (28, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (29, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (30, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (31, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (32, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (33, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (34, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (35, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (36, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (37, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (38, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (39, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (40, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (41, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (42, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (43, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (44, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (45, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (46, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (47, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (48, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (49, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (50, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (51, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (52, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (53, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (54, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (55, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (56, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (57, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (58, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (59, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (60, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (61, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (62, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (63, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (64, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (65, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (66, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (67, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (68, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (69, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (70, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (71, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (72, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (73, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (74, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (75, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (76, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (77, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (78, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (79, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (80, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (81, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (82, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (83, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (84, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (85, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (86, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (87, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (88, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (89, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (90, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (91, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (92, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (93, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (94, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (95, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (96, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (97, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (98, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (99, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (100, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (101, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (102, 6, 1, 10, 1, 1, 0);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (103, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (104, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (105, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (106, 6, 1, 10, 1, 1, 1);
INSERT INTO RaceSkillDistro (skill_id, race_id, level, max_power, cost, acquire_cost, must_acquire) VALUES (107, 6, 1, 10, 1, 1, 1);

-- The abilities that AbilityDistro and RaceAbilityDistro hand out; ability_id is the AbilityID value.
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (2, 'Double Attack', 'Strike twice in one turn.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (5, 'Lightning', 'A bolt of lightning strikes a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (6, 'Heal', 'Mend the wounds of an ally.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (3, 'Grow', 'Make a creature larger and stronger.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (4, 'Shrink', 'Make a creature smaller and weaker.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (7, 'Harm', 'Wither the body of a foe with dark magic.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (8, 'Reattach', 'Join a severed limb back to its body.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (18, 'Reincarnate', 'Bring a fallen ally back in a new body.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (19, 'Polymorph', 'Turn a foe into a lesser beast for a time.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (20, 'Charm', 'Turn a foe into a friend for a time.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (21, 'Summon Bones', 'Raise a skeleton to fight for you.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (22, 'Ice Blast', 'A blast of cold strikes a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (23, 'Banish Undead', 'Drive the undead from this world.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (25, 'Fire Bolt', 'A bolt of fire strikes a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (26, 'Summon Animal', 'Call an animal to fight beside you.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (27, 'Regeneration', 'Wounds close slowly over time.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (46, 'Confusion', 'Muddle the mind of a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (47, 'Sleep', 'Put a foe to sleep.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (50, 'Web', 'Bind a foe in sticky strands.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (51, 'Rock Fall', 'Bring stones down on a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (55, 'Curse', 'Lay a curse on a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (9, 'Critical Hit', 'A chance to strike a vital spot for extra damage.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (11, 'Hide', 'Slip out of sight.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (12, 'Draw Card', 'Draw cards from the deck and unleash their power.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (13, 'Read Fortune', 'Read the fortune of the battle, for better or worse.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (15, 'Observe', 'Study a foe to learn about it.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (16, 'Multi-Shot', 'Loose several arrows at once.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (17, 'True Shot', 'An aimed shot that does not miss.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (28, 'Grapple', 'Seize a foe and hold it fast.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (29, 'Head-Butt', 'Slam your head into a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (30, 'Bash', 'Bash a foe to knock it down.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (31, 'Grab Weapon', 'Wrest the weapon from a grappled foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (33, 'Whirlwind', 'Spin and strike every foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (34, 'Charge', 'Leap at a foe in a charging attack.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (38, 'Take Down', 'Throw a foe to the ground.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (39, 'Break Limb', 'Break a limb of a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (40, 'Protect', 'Shield an ally from attacks.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (42, 'Soothing Song', 'A song that lulls foes to sleep.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (43, 'Siren Song', 'A song that charms a foe.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (44, 'Battle Song', 'A song that rouses allies in battle.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (48, 'Berzerk', 'Fly into a battle rage.');
INSERT INTO AbilityMaster (ability_id, ability_name, ability_description) VALUES (49, 'Haste', 'Act more quickly for a time.');

-- Each ability at the job and level that its class names in UsedBy; spells name no job, so each
-- casting job gets the spells of its schools here.
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (2, 2, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (5, 3, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (6, 4, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (25, 3, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (22, 3, 3);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (3, 3, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (4, 3, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (19, 3, 5);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (27, 4, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (8, 4, 3);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (23, 4, 4);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (18, 4, 6);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (26, 5, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (27, 5, 3);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (7, 10, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (21, 10, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (55, 10, 3);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (26, 12, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (27, 12, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (50, 12, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (51, 12, 4);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (46, 13, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (47, 13, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (20, 13, 3);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (6, 20, 2);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (23, 20, 3);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (9, 6, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (12, 7, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (13, 7, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (15, 8, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (16, 9, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (17, 9, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (28, 14, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (29, 14, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (30, 14, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (31, 14, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (33, 17, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (34, 17, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (38, 16, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (39, 16, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (40, 20, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (42, 15, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (43, 15, 1);
INSERT INTO AbilityDistro (ability_id, job_id, level) VALUES (44, 15, 1);

-- One racial ability for each playable race, among those G.LoadRaceAbilities makes.
INSERT INTO RaceAbilityDistro (ability_id, race_id, level) VALUES (49, 1, 1);
INSERT INTO RaceAbilityDistro (ability_id, race_id, level) VALUES (11, 2, 1);
INSERT INTO RaceAbilityDistro (ability_id, race_id, level) VALUES (48, 5, 1);
INSERT INTO RaceAbilityDistro (ability_id, race_id, level) VALUES (48, 6, 1);

-- The skills that the job abilities read (their RelatedSkills and GetSkills look-ups).
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (14, 2, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (38, 6, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (41, 7, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (43, 8, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (44, 9, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (45, 9, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (80, 14, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (84, 14, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (81, 14, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (82, 14, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (97, 15, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (98, 15, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (99, 15, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (100, 15, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (101, 15, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (91, 16, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (92, 16, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (85, 17, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (86, 17, 1, 10, 1, 1, 0);
INSERT INTO SkillDistro (skill_id, job_id, level, max_power, cost, acquire_cost, must_aquire) VALUES (94, 20, 1, 10, 1, 1, 0);

-- One row for each MaterialTypes value (type and id are the enum value, makeup a MaterialMakeUp
-- value). A material is drawn when the rarity roll is at or above its rarity, so each use that ItemMaker
-- filters for (armor, shields, blades, grips, guards, ammo, wood, leather, metal, stone, gems) has a
-- material of rarity 0 and sophistication 0.
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (1, 'Iron', 4.0, 1.0, 0.0, 7.87, 1, 1, 1, 0, 0, 1, 1, 1.0, 1, 0, 1, 0, 1, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (2, 'Copper', 3.0, 1.0, 0.0, 8.93, 1, 1, 1, 1, 0, 2, 1, 1.3, 1, 0, 1, 0, 1, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (3, 'Bronze', 2.0, 1.0, 0.1, 8.1, 1, 1, 1, 1, 0, 3, 1, 1.0, 1, 0, 1, 0, 1, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (4, 'Silver', 2.5, 0.8, 0.6, 10.49, 0, 1, 0, 1, 0, 4, 1, 5.0, 0, 1, 1, 0, 1, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (5, 'Rosewood', 2.0, 0.8, 0.4, 0.85, 0, 1, 1, 1, 0, 5, 6, 2.0, 0, 0, 0, 1, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (6, 'Leather', 1.5, 0.8, 0.0, 0.86, 1, 0, 0, 0, 0, 6, 9, 0.5, 0, 0, 0, 1, 0, 1, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (7, 'Carnelian', 7.0, 0.6, 0.3, 2.6, 0, 0, 0, 1, 1, 7, 3, 8.0, 0, 1, 0, 0, 0, 0, 1, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (8, 'Basalt', 6.0, 1.0, 0.0, 3.0, 0, 1, 0, 0, 0, 8, 3, 0.1, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (9, 'Ryolite', 6.0, 1.0, 0.2, 2.6, 0, 1, 0, 0, 0, 9, 3, 0.1, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (10, 'Granite', 6.5, 1.0, 0.0, 2.7, 0, 1, 0, 0, 0, 10, 3, 0.2, 0, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (11, 'Quartz', 7.0, 0.6, 0.0, 2.65, 0, 0, 0, 1, 1, 11, 3, 3.0, 0, 0, 0, 0, 0, 0, 1, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (12, 'Obsidian', 5.5, 0.4, 0.3, 2.4, 0, 1, 0, 0, 1, 12, 4, 1.0, 1, 0, 1, 0, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (13, 'Thread', 0.5, 0.5, 0.0, 1.3, 1, 0, 0, 0, 0, 13, 2, 0.3, 0, 0, 0, 1, 0, 0, 0, 1);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (14, 'Sapphire', 9.0, 0.8, 0.7, 4.0, 0, 0, 0, 1, 1, 14, 3, 50.0, 0, 2, 0, 0, 0, 0, 1, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (15, 'Ruby', 9.0, 0.8, 0.8, 4.0, 0, 0, 0, 1, 1, 15, 3, 60.0, 0, 2, 0, 0, 0, 0, 1, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (16, 'Ironwood', 3.0, 1.2, 0.6, 1.1, 0, 1, 1, 0, 0, 16, 6, 3.0, 0, 1, 0, 1, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (17, 'Ash', 2.0, 1.0, 0.0, 0.7, 0, 1, 1, 0, 0, 17, 6, 0.5, 0, 0, 0, 1, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (18, 'Blackwood', 2.5, 1.0, 0.7, 1.2, 0, 1, 1, 1, 0, 18, 6, 4.0, 0, 1, 0, 1, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (19, 'Larch', 1.5, 0.8, 0.0, 0.6, 0, 1, 1, 0, 0, 19, 6, 0.4, 0, 0, 0, 1, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (20, 'Teak', 2.0, 1.0, 0.3, 0.7, 0, 1, 1, 0, 0, 20, 6, 1.5, 0, 0, 0, 1, 0, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (21, 'Steel', 5.0, 1.2, 0.3, 7.85, 1, 1, 1, 0, 0, 21, 1, 3.0, 1, 1, 1, 0, 1, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (22, 'Blackforge Steel', 6.0, 1.4, 0.7, 7.9, 1, 1, 1, 0, 0, 22, 1, 10.0, 1, 2, 1, 0, 1, 0, 0, 0);
INSERT INTO MaterialMaster (id, name, hardness, durability, rarity, density, usedInArmor, usedInWeapons, usedInShields, usedInTreasure, fragile, type, makeup, worth, usedInAmmo, sophistication, usedInBlades, usedInGrips, usedInGuards, usedInLeatherAndHides, isGem, usedInFabrics) VALUES (23, 'Mithril', 7.0, 1.5, 0.9, 4.5, 1, 1, 1, 1, 0, 23, 1, 30.0, 1, 3, 1, 0, 1, 0, 0, 0);

-- Names a fabric piece takes; Linen and Wool admit every roll.
INSERT INTO Fabrics (name, rarity) VALUES ('Linen', 0.0);
INSERT INTO Fabrics (name, rarity) VALUES ('Wool', 0.0);
INSERT INTO Fabrics (name, rarity) VALUES ('Cotton', 0.2);
INSERT INTO Fabrics (name, rarity) VALUES ('Velvet', 0.5);
INSERT INTO Fabrics (name, rarity) VALUES ('Silk', 0.7);

-- Animals whose names go before leather and hide; Wolf and Giant Rat admit every roll.
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Wolf', 1, 0.0);
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Giant Rat', 1, 0.0);
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Snake', 1, 0.2);
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Bear', 1, 0.3);
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Dire Wolf', 1, 0.5);
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Worg', 1, 0.6);
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Dire Bear', 1, 0.7);
INSERT INTO LeatherAndHides (name, animal, rarity) VALUES ('Dragon', 1, 0.95);

-- Potions (id_type 1): id is the StackType value; the healing potion admits every roll.
INSERT INTO ItemRarity (id, id_type, rarity, id_subtype, my_notes, min_stack, max_stack) VALUES (1, 1, 0.0, NULL, 'Healing Potion', 1, 3);
INSERT INTO ItemRarity (id, id_type, rarity, id_subtype, my_notes, min_stack, max_stack) VALUES (22, 1, 0.3, NULL, 'Cure Poison Potion', 1, 2);
INSERT INTO ItemRarity (id, id_type, rarity, id_subtype, my_notes, min_stack, max_stack) VALUES (2, 1, 0.5, NULL, 'Zombie Rot Potion', 1, 2);
INSERT INTO ItemRarity (id, id_type, rarity, id_subtype, my_notes, min_stack, max_stack) VALUES (23, 1, 0.6, NULL, 'Cure Petrify Potion', 1, 1);
INSERT INTO ItemRarity (id, id_type, rarity, id_subtype, my_notes, min_stack, max_stack) VALUES (24, 1, 0.4, NULL, 'Magic Potion', 1, 2);

-- The experience total needed to pass each level.
INSERT INTO ExperienceTable (level, experience_needed) VALUES (0, 100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (1, 200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (2, 400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (3, 700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (4, 1100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (5, 1600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (6, 2200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (7, 2900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (8, 3700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (9, 4600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (10, 5600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (11, 6700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (12, 7900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (13, 9200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (14, 10600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (15, 12100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (16, 13700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (17, 15400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (18, 17200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (19, 19100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (20, 21100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (21, 23200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (22, 25400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (23, 27700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (24, 30100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (25, 32600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (26, 35200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (27, 37900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (28, 40700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (29, 43600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (30, 46600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (31, 49700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (32, 52900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (33, 56200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (34, 59600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (35, 63100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (36, 66700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (37, 70400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (38, 74200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (39, 78100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (40, 82100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (41, 86200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (42, 90400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (43, 94700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (44, 99100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (45, 103600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (46, 108200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (47, 112900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (48, 117700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (49, 122600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (50, 127600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (51, 132700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (52, 137900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (53, 143200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (54, 148600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (55, 154100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (56, 159700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (57, 165400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (58, 171200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (59, 177100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (60, 183100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (61, 189200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (62, 195400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (63, 201700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (64, 208100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (65, 214600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (66, 221200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (67, 227900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (68, 234700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (69, 241600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (70, 248600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (71, 255700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (72, 262900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (73, 270200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (74, 277600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (75, 285100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (76, 292700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (77, 300400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (78, 308200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (79, 316100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (80, 324100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (81, 332200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (82, 340400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (83, 348700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (84, 357100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (85, 365600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (86, 374200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (87, 382900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (88, 391700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (89, 400600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (90, 409600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (91, 418700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (92, 427900);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (93, 437200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (94, 446600);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (95, 456100);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (96, 465700);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (97, 475400);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (98, 485200);
INSERT INTO ExperienceTable (level, experience_needed) VALUES (99, 495100);

-- The key items that the code unlocks by number: 1 the Goblin Card (ItemSpecialGoblinCard), 2 the
-- Crystal Card (the dragon, Encounter), 3 the Sapphire Card and 4 the Nature Card (second jobs).
INSERT INTO KeyItemUnlockables (id, name, description) VALUES (1, 'Goblin Card', 'The Goblin Card depicts a smirking goblin holding a golden chalice laden with jewels. The Goblin race is available.');
INSERT INTO KeyItemUnlockables (id, name, description) VALUES (2, 'Crystal Card', 'The Crystal Card was won by defeating the dreaded dragon. The Fortune Teller job is available.');
INSERT INTO KeyItemUnlockables (id, name, description) VALUES (3, 'Sapphire Card', 'The wanderer''s free spirit and the thief''s love of treasure. The Adventurer job is available.');
INSERT INTO KeyItemUnlockables (id, name, description) VALUES (4, 'Nature Card', 'The ranger''s affinity to nature and the healer''s selflessness. The Druid job is available.');

-- Words for the |&tag| slots: animal, animalverb and thing (AbilityReadFortune), EvilAdjective
-- (QuestGenerator, AbilityDivide), Relative (QuestGenerator).
INSERT INTO Labels (name, lable_type) VALUES ('wolf', 'animal');
INSERT INTO Labels (name, lable_type) VALUES ('raven', 'animal');
INSERT INTO Labels (name, lable_type) VALUES ('serpent', 'animal');
INSERT INTO Labels (name, lable_type) VALUES ('bear', 'animal');
INSERT INTO Labels (name, lable_type) VALUES ('devouring', 'animalverb');
INSERT INTO Labels (name, lable_type) VALUES ('circling', 'animalverb');
INSERT INTO Labels (name, lable_type) VALUES ('guarding', 'animalverb');
INSERT INTO Labels (name, lable_type) VALUES ('fleeing', 'animalverb');
INSERT INTO Labels (name, lable_type) VALUES ('crown', 'thing');
INSERT INTO Labels (name, lable_type) VALUES ('sword', 'thing');
INSERT INTO Labels (name, lable_type) VALUES ('tower', 'thing');
INSERT INTO Labels (name, lable_type) VALUES ('chalice', 'thing');
INSERT INTO Labels (name, lable_type) VALUES ('Wicked', 'EvilAdjective');
INSERT INTO Labels (name, lable_type) VALUES ('Vile', 'EvilAdjective');
INSERT INTO Labels (name, lable_type) VALUES ('Cruel', 'EvilAdjective');
INSERT INTO Labels (name, lable_type) VALUES ('Treacherous', 'EvilAdjective');
INSERT INTO Labels (name, lable_type) VALUES ('brother', 'Relative');
INSERT INTO Labels (name, lable_type) VALUES ('sister', 'Relative');
INSERT INTO Labels (name, lable_type) VALUES ('father', 'Relative');
INSERT INTO Labels (name, lable_type) VALUES ('mother', 'Relative');
INSERT INTO Labels (name, lable_type) VALUES ('son', 'Relative');
INSERT INTO Labels (name, lable_type) VALUES ('daughter', 'Relative');

-- Per-level gains of the playable races (Actor.LevelUp), the middle of G's base increase ranges;
-- other monsters have no row and grow by a random step.
INSERT INTO MonsterGrowth (monster_id, strength, intelligence, creativity, speed, coordination, fortune, hp_growth, mp_growth) VALUES (1, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 5.5, 5.5);
INSERT INTO MonsterGrowth (monster_id, strength, intelligence, creativity, speed, coordination, fortune, hp_growth, mp_growth) VALUES (2, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 5.5, 5.5);
INSERT INTO MonsterGrowth (monster_id, strength, intelligence, creativity, speed, coordination, fortune, hp_growth, mp_growth) VALUES (5, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 5.5, 5.5);
INSERT INTO MonsterGrowth (monster_id, strength, intelligence, creativity, speed, coordination, fortune, hp_growth, mp_growth) VALUES (6, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 5.5, 5.5);

-- The text the main menu speaks as the latest news.
INSERT INTO LastestNews (text) VALUES ('There is no news at this time.');

-- Row 1: a hard-mode autosave may be loaded (SaveGameData clears it when one is).
INSERT INTO EntombedStatus (id, value) VALUES (1, 1);
