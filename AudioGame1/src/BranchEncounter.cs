/*
 * Builds the fixed boss encounters of the dungeon branches as EncounterSpecific objects. Each
 * static factory makes new Actor and Item objects, fits them with stats, jobs, resistances,
 * abilities and gear, then puts them in a list with a location type, an entry text and an exploit
 * text. Within each actor the order matters. Create or the template constructor comes first, then
 * the overrides, then SetNewHpMaximum, then HP is read from MaxHP, and a body built from Mass and
 * MaxHP comes before anything that equips or builds body weapons. Only TheNeverkeep and
 * TheGatesOfAlyssandria set Special; the other factories leave it at its default value.
 */
using System;
using System.Collections.Generic;


namespace AudioGame1
{
    /// <summary>
    /// Has no fields or instance state. Every member apart from the empty constructor is a static
    /// factory, and each call returns a new EncounterSpecific.
    /// </summary>
    public class BranchEncounter
    {
        /// <summary>
        /// Nothing in this class needs an instance, since every factory is static and shares no
        /// data with the others.
        /// </summary>
        public BranchEncounter()
        {
        }
        /// <summary>
        /// The mirror room has no configured monster. Its one actor is default-constructed with no
        /// Create call, so its values are whatever Actor's constructor leaves, and the encounter's
        /// nature is carried by Special instead.
        /// </summary>
        public static EncounterSpecific TheNeverkeep()
        {
            EncounterSpecific ret = new EncounterSpecific();
            ret.LocationType = LocationTypes.StairDown;
            ret.EncounterText = "You've entered a room full of mirrors. They have a dusty tint and velvet background. Strange, your reflections don't appear to follow your movement.";
            ret.EncounterExploit = "Prevailed in the hall of illusions.";
            ret.Special = SpecialEncounters.MirrorEncounter;
            ret.Actors = new List<Actor>();
            // Keeps Actors at one element rather than zero, so code that walks or indexes the list
            // still finds an actor.
            ret.Actors.Add(new Actor()); // Empty actor

            return ret;
        }
        /// <summary>
        /// Returns four actors: an elf princess and three crystals built from the water elemental
        /// template. It is the only factory using LocationTypes.AnyRoom and
        /// SpecialEncounters.FinalBattle.
        /// </summary>
        public static EncounterSpecific TheGatesOfAlyssandria()
        {
            #region Princess Alyssa
            Actor Alyssa = new Actor();
            // Create must run first because the lines below adjust what it fills in. The += lines
            // add to the template's values; for example, Intelligence rises by 2.0 from whatever
            // the elf template gave.
            Alyssa.Create(MonsterTemplate.Template(MonsterTypes.Elf), true);
            Alyssa.Intelligence += 2.0F;
            Alyssa.Coordination += 1.0F;
            Alyssa.Size += 1.0F;
            Alyssa.Gender = Sex.Female;
            Alyssa.Named = true;
            Alyssa.FirstName = "Alyssa";
            // The maximum is set to 5000 first, and HP is assigned afterwards so that it reads the
            // new maximum and she starts at full health.
            Alyssa.SetNewHpMaximum(5000);
            Alyssa.HP = Alyssa.MaxHP;
            Alyssa.Sounds.Struck = new EventSound("GhostHurt");
            // The humanoid body takes Mass and the 5000 MaxHP as arguments, so it is built after
            // both are final. BuildBodyWeapons is called only once this new Body is in place.
            Alyssa.Body = BodyMaker.Humanoid("Elf", Alyssa.Mass, Alyssa.MaxHP);
            Alyssa.BuildBodyWeapons();
            // Both racial abilities are bound to Alyssa through Host. MagicCharm also receives her
            // in its constructor and as Caster; AbilityLich takes only Host.
            Alyssa.Race.Abilities.Add(new MagicCharm(Alyssa) { Racial = true, Caster = Alyssa, Host = Alyssa });
            Alyssa.Race.Abilities.Add(new AbilityLich() { Racial = true, Host = Alyssa });
            // Job
            Alyssa.Job[0].Host = Alyssa;
            // The job's Host was pointed at Alyssa on the line above, so the Charm skill is
            // learned by a job already bound to her.
            Alyssa.Job[0].LearnSkill(SkillTypes.Charm);
            // Full immunity at 1.0 to four spell effects and five magics, through the
            // AddResistance overloads. The same nine entries recur on most named bosses in this
            // class.
            Alyssa.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            Alyssa.Resistances.AddResistance(SpellEffects.Petrify, 1.0F);
            Alyssa.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            Alyssa.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            Alyssa.Resistances.AddResistance(Magics.Charm, 1.0F);
            Alyssa.Resistances.AddResistance(Magics.Polymorph, 1.0F);
            Alyssa.Resistances.AddResistance(Magics.Petrify, 1.0F);
            Alyssa.Resistances.AddResistance(Magics.Paralyze, 1.0F);
            Alyssa.Resistances.AddResistance(Magics.Sleep, 1.0F);
            // The level is applied last, after HP, body, abilities, job skill and resistances are
            // all in place.
            Alyssa.SetLevel(2);

            #endregion // Alyssa
            #region Deck Ogr the Unfreezer
            // Lesser Elementals
            Actor DeckOgr = new Actor();
            // Red Crystal starts from the water elemental template with Size raised by 2.0 and a
            // 2000 HP maximum. The crystal sections below repeat this pattern and differ only in
            // name, element resistance and abilities.
            DeckOgr.Create(MonsterTemplate.Template(MonsterTypes.WaterElemental), true);
            DeckOgr.Size += 2.0F;
            DeckOgr.Named = true;
            DeckOgr.FirstName = "Red Crystal";
            DeckOgr.SetNewHpMaximum(2000);
            DeckOgr.HP = DeckOgr.MaxHP;
            DeckOgr.Sounds.Struck = new EventSound("CrystalHit");
            DeckOgr.Sounds.Killed = new EventSound("CrystalDeath");
            // Clears the template's body weapons and elemental resistances, so the crystal keeps
            // none of the water elemental's natural attacks or element profile.
            DeckOgr.BodyWeapons.Clear();
            DeckOgr.Resistances.ElementResistances.Clear();
            // Every body part is set unable to wield, and any part flagged HasBodyWeapon has its
            // BodyItem removed. The crystal is left with no wielding slots and no built-in body
            // items.
            foreach (Part p in DeckOgr.Body)
            {
                Part b = p;
                b.CanWield = false;
                if (b.HasBodyWeapon)
                    b.BodyItem = null;
            }
            // Because the element table was just cleared, Water at 2.0 is the only element entry
            // this crystal has.
            DeckOgr.Resistances.ElementResistances.Add(MagicElements.Water, 2.0F);
            DeckOgr.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            DeckOgr.Resistances.AddResistance(SpellEffects.Petrify, 1.0F);
            DeckOgr.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            DeckOgr.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            DeckOgr.Resistances.AddResistance(Magics.Charm, 1.0F);
            DeckOgr.Resistances.AddResistance(Magics.Polymorph, 1.0F);
            DeckOgr.Resistances.AddResistance(Magics.Petrify, 1.0F);
            DeckOgr.Resistances.AddResistance(Magics.Paralyze, 1.0F);
            DeckOgr.Resistances.AddResistance(Magics.Sleep, 1.0F);
            // The template's racial abilities are dropped, and five spells are added in their
            // place. Each spell is constructed with the crystal and has it as Caster and Host.
            DeckOgr.Race.Abilities.Clear();
            DeckOgr.Race.Abilities.Add(new MagicFireBolt(DeckOgr) { Racial = true, Caster = DeckOgr, Host = DeckOgr });
            DeckOgr.Race.Abilities.Add(new MagicDistract(DeckOgr) { Racial = true, Caster = DeckOgr ,Host = DeckOgr });
            DeckOgr.Race.Abilities.Add(new MagicIceBlast(DeckOgr) { Racial = true, Caster = DeckOgr ,Host = DeckOgr  });
            DeckOgr.Race.Abilities.Add(new MagicLightning(DeckOgr) { Racial = true, Caster = DeckOgr, Host = DeckOgr });
            DeckOgr.Race.Abilities.Add(new MagicSurge(DeckOgr) { Racial = true, Caster = DeckOgr, Host = DeckOgr });
            // Level 10 for each crystal, against level 2 for Alyssa.
            DeckOgr.SetLevel(10);

            #endregion // Deck Ogr the Unfreezer
            #region Deck Ogr the Unsticker
            // Lesser Elementals
            Actor DeckOgr2 = new Actor();
            // Blue Crystal follows the Red Crystal setup. The differences are Fire at 2.0 as its
            // only element resistance and a restore ability plus skeleton summoning as its only
            // racial abilities.
            DeckOgr2.Create(MonsterTemplate.Template(MonsterTypes.WaterElemental), true);
            DeckOgr2.Size += 2.0F;
            DeckOgr2.Named = true;
            DeckOgr2.FirstName = "Blue Crystal";
            DeckOgr2.SetNewHpMaximum(2000);
            DeckOgr2.HP = DeckOgr2.MaxHP;
            DeckOgr2.Sounds.Struck = new EventSound("CrystalHit");
            DeckOgr2.Sounds.Killed = new EventSound("CrystalDeath");
            DeckOgr2.BodyWeapons.Clear();
            DeckOgr2.Resistances.ElementResistances.Clear();
            // Same wielding and body-item stripping as for Red Crystal, applied to this crystal's
            // parts.
            foreach (Part p in DeckOgr2.Body)
            {
                Part b = p;
                b.CanWield = false;
                if (b.HasBodyWeapon)
                    b.BodyItem = null;
            }
            DeckOgr2.Resistances.ElementResistances.Add(MagicElements.Fire, 2.0F);
            DeckOgr2.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            DeckOgr2.Resistances.AddResistance(SpellEffects.Petrify, 1.0F);
            DeckOgr2.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            DeckOgr2.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            DeckOgr2.Resistances.AddResistance(Magics.Charm, 1.0F);
            DeckOgr2.Resistances.AddResistance(Magics.Polymorph, 1.0F);
            DeckOgr2.Resistances.AddResistance(Magics.Petrify, 1.0F);
            DeckOgr2.Resistances.AddResistance(Magics.Paralyze, 1.0F);
            DeckOgr2.Resistances.AddResistance(Magics.Sleep, 1.0F);
            DeckOgr2.Race.Abilities.Clear();
            // AbilityRestore is given no Caster and no constructor argument; only Host ties it to
            // the crystal.
            DeckOgr2.Race.Abilities.Add(new AbilityRestore() { Racial = true, Host = DeckOgr2 });
            DeckOgr2.Race.Abilities.Add(new MagicSummonSkeleton(DeckOgr2) { Racial = true, Caster = DeckOgr2, Host = DeckOgr2 });
            DeckOgr2.SetLevel(10);
            #endregion // Deck Ogr the Unsticker
            #region Deck Ogr the Unsteamer
            // Lesser Elementals
            Actor DeckOgr3 = new Actor();
            // White Crystal repeats the Blue Crystal setup with Fire at 2.0, but its racial
            // abilities are healing and regeneration.
            DeckOgr3.Create(MonsterTemplate.Template(MonsterTypes.WaterElemental), true);
            DeckOgr3.Size += 2.0F;
            DeckOgr3.Named = true;
            DeckOgr3.FirstName = "White Crystal";
            DeckOgr3.SetNewHpMaximum(2000);
            DeckOgr3.HP = DeckOgr3.MaxHP;
            DeckOgr3.Sounds.Struck = new EventSound("CrystalHit");
            DeckOgr3.Sounds.Killed = new EventSound("CrystalDeath");
            DeckOgr3.BodyWeapons.Clear();
            DeckOgr3.Resistances.ElementResistances.Clear();
            foreach (Part p in DeckOgr3.Body)
            {
                Part b = p;
                b.CanWield = false;
                if (b.HasBodyWeapon)
                    b.BodyItem = null;
            }
            DeckOgr3.Resistances.ElementResistances.Add(MagicElements.Fire, 2.0F);
            DeckOgr3.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            DeckOgr3.Resistances.AddResistance(SpellEffects.Petrify, 1.0F);
            DeckOgr3.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            DeckOgr3.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            DeckOgr3.Resistances.AddResistance(Magics.Charm, 1.0F);
            DeckOgr3.Resistances.AddResistance(Magics.Polymorph, 1.0F);
            DeckOgr3.Resistances.AddResistance(Magics.Petrify, 1.0F);
            DeckOgr3.Resistances.AddResistance(Magics.Paralyze, 1.0F);
            DeckOgr3.Resistances.AddResistance(Magics.Sleep, 1.0F);
            DeckOgr3.Race.Abilities.Clear();
            // Heal and Regeneration are its only abilities after the Clear above, so this crystal
            // has no offensive racial spell.
            DeckOgr3.Race.Abilities.Add(new MagicHeal(DeckOgr3) { Racial = true, Caster = DeckOgr3, Host = DeckOgr3 });
            DeckOgr3.Race.Abilities.Add(new MagicRegeneration(DeckOgr3) { Racial = true, Caster = DeckOgr3, Host = DeckOgr3 });
            DeckOgr3.SetLevel(10);
            #endregion // Deck Ogr the Unsteamer
            EncounterSpecific ret = new EncounterSpecific();
            // The list order is Red Crystal, Alyssa, Blue Crystal, White Crystal, so code that
            // reads Actors by index finds Alyssa at position 1, not 0.
            ret.Actors = new List<Actor>() { DeckOgr, Alyssa, DeckOgr2, DeckOgr3 };
            ret.LocationType = LocationTypes.AnyRoom;
            ret.EncounterText = "There was a struggle here. Many full bodies of bones. Perhaps it was the princess' guards attempting to protect her. Judging by the position of her body, they failed.";
            ret.EncounterExploit = "Discovered the gates of Alyssandria.";
            // The only factory that marks its encounter FinalBattle.
            ret.Special = SpecialEncounters.FinalBattle;
            return ret;
        }
        /// <summary>
        /// Four trolls: Ogmok with Barbarian and Fighter jobs and an unidentified magic great axe,
        /// two Brawlers and a Shaman. Only Ogmok gets raised stats, a 500 HP maximum, a rebuilt
        /// body and the spell-effect immunities.
        /// </summary>
        public static EncounterSpecific OgmoksMound()
        {
            #region Ogmok
            Actor Ogmok = new Actor();
            Ogmok.Create(MonsterTemplate.Template(MonsterTypes.Troll), true);
            Ogmok.Strength += 1.0F;
            Ogmok.Coordination += 1.0F;
            Ogmok.Size += 0.3F;
            Ogmok.Gender = Sex.Male;
            Ogmok.Named = true;
            Ogmok.FirstName = "Ogmok the Very Angry";
            // The template's first job is replaced outright. Host is set in the initializer,
            // before LoadJobAbilities is called with the same actor.
            Ogmok.Job[0] = new Job() { Type = Jobs.Barbarian, Primary = true, Host = Ogmok };
            Ogmok.Job[0].LoadJobAbilities(Ogmok);
            // Two Jobs
            if (Ogmok.Job.Count < 2) Ogmok.Job.Add(new Job());
            // The Count check just above guarantees a second slot, so index 1 can be assigned.
            // Without it, a template that gives one job would leave Job[1] out of range.
            Ogmok.Job[1] = new Job() { Type = Jobs.Fighter, Host = Ogmok };
            Ogmok.Job[1].LoadJobAbilities(Ogmok);
            // Two Jobs
            Ogmok.SetNewHpMaximum(500);
            // HP is copied after the 500 maximum is set, so Ogmok starts at full health.
            Ogmok.HP = Ogmok.MaxHP;
            // Outfit runs before the Body is replaced on the next line. The body is then built
            // from the current Mass and the 500 MaxHP.
            Ogmok.Outfit(MonsterTemplate.Template(MonsterTypes.Troll), OutfitType.Full, Calendar.Today);
            Ogmok.Body = BodyMaker.Humanoid("Troll", Ogmok.Mass, Ogmok.MaxHP);
            // For Ogmok the level is set before the resistances, unlike Alyssa, whose level comes
            // last.
            Ogmok.SetLevel(3);
            Ogmok.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            Ogmok.Resistances.AddResistance(SpellEffects.Petrify, 1.0F);
            Ogmok.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            Ogmok.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            Ogmok.Resistances.AddResistance(Magics.Charm, 1.0F);
            Ogmok.Resistances.AddResistance(Magics.Polymorph, 1.0F);
            Ogmok.Resistances.AddResistance(Magics.Petrify, 1.0F);
            Ogmok.Resistances.AddResistance(Magics.Paralyze, 1.0F);
            Ogmok.Resistances.AddResistance(Magics.Sleep, 1.0F);
            // A troll-made great axe at quality 1.5. The lines below turn it into an unidentified
            // magic item before it is equipped.
            Item TrollSlicer = ItemMaker.Weapon(new WeaponAttributes() { Type = WeaponTypes.GreatAxe, Quality = 1.5F, Creator = MonsterTypes.Troll }); 
            TrollSlicer.IsMagic = true;
            TrollSlicer.Identified = false;
            TrollSlicer.IdentifiedName = "Ogmok's Passion";
            // NameOnly is read on the right before BaseName is assigned. The base name becomes
            // "Unidentified " followed by the weapon's current name, while IdentifiedName holds
            // "Ogmok's Passion".
            TrollSlicer.BaseName = "Unidentified " + TrollSlicer.NameOnly;
            // The axe is equipped only after all of its names and flags are set.
            Ogmok.Equip(TrollSlicer);
            #endregion // Ogmok
            #region Grug-gug
            Actor Gruggug = new Actor();
            Gruggug.Create(MonsterTemplate.Template(MonsterTypes.Troll), true);
            Gruggug.Named = true;
            Gruggug.FirstName = "Grug-gug";
            // Brawler replaces the template's first job.
            Gruggug.Job[0] = new Job() { Type = Jobs.Brawler,  Primary = true, Host = Gruggug };
            // Removal happens only when the count is exactly 2. This leaves Brawler as the sole
            // job before its abilities are loaded.
            if (Gruggug.Job.Count == 2) Gruggug.Job.RemoveAt(1);
            Gruggug.Job[0].LoadJobAbilities(Gruggug);
            // Class Brawler is the primary Job
            Gruggug.Outfit(MonsterTemplate.Template(MonsterTypes.Troll), OutfitType.Full, Calendar.Today);
            // Grug-gug keeps the template's HP and body. It gets level 4 and only the five magic
            // immunities, with no spell-effect entries.
            Gruggug.SetLevel(4);
            Gruggug.Resistances.AddResistance(Magics.Charm, 1.0F);
            Gruggug.Resistances.AddResistance(Magics.Polymorph, 1.0F);
            Gruggug.Resistances.AddResistance(Magics.Petrify, 1.0F);
            Gruggug.Resistances.AddResistance(Magics.Paralyze, 1.0F);
            Gruggug.Resistances.AddResistance(Magics.Sleep, 1.0F);
            #endregion // Grug-gug
            #region Mogly
            // Mogly is built line for line like Grug-gug; only FirstName differs.
            Actor Mogly = new Actor();
            Mogly.Create(MonsterTemplate.Template(MonsterTypes.Troll), true);
            Mogly.Named = true;
            Mogly.FirstName = "Mogly";
            Mogly.Job[0] = new Job() { Type = Jobs.Brawler, Primary = true, Host = Mogly };
            if (Mogly.Job.Count == 2) Mogly.Job.RemoveAt(1);
            Mogly.Job[0].LoadJobAbilities(Mogly);
            // Class Brawler is the primary Job
            Mogly.Outfit(MonsterTemplate.Template(MonsterTypes.Troll), OutfitType.Full, Calendar.Today);
            Mogly.SetLevel(4);
            Mogly.Resistances.AddResistance(Magics.Charm, 1.0F);
            Mogly.Resistances.AddResistance(Magics.Polymorph, 1.0F);
            Mogly.Resistances.AddResistance(Magics.Petrify, 1.0F);
            Mogly.Resistances.AddResistance(Magics.Paralyze, 1.0F);
            Mogly.Resistances.AddResistance(Magics.Sleep, 1.0F);
            #endregion // Mogly
            #region Craggs
            // Craggs takes the Shaman job and level 4 but gets no resistances at all, unlike the
            // other three trolls.
            Actor Craggs = new Actor();
            Craggs.Create(MonsterTemplate.Template(MonsterTypes.Troll), true);
            Craggs.Named = true;
            Craggs.FirstName = "Craggs";
            Craggs.Job[0] = new Job() { Type = Jobs.Shaman, Primary = true, Host = Craggs };
            if (Craggs.Job.Count == 2) Craggs.Job.RemoveAt(1);
            Craggs.Job[0].LoadJobAbilities(Craggs);
            // Class Shaman is the primary Job
            Craggs.Outfit(MonsterTemplate.Template(MonsterTypes.Troll), OutfitType.Full, Calendar.Today);
            Craggs.SetLevel(4);
            #endregion // Craggs
            EncounterSpecific ret = new EncounterSpecific();
            // Ogmok is first in the list, followed by the two Brawlers and the Shaman. Special is
            // never assigned in this factory.
            ret.Actors = new List<Actor>() { Ogmok, Gruggug, Mogly, Craggs };
            ret.LocationType = LocationTypes.StairDown;
            ret.EncounterText = "You've interrupted a gathering war party.";
            ret.EncounterExploit = "Stomped all over Ogmok's greatest strategy.";
            return ret;
        }
        /// <summary>
        /// Four elementals, one from each of the fire, water, air and earth templates. They share
        /// identical stat bumps, a 700 HP maximum, level 3 and the same resistances, and each is
        /// then given a combine ability naming the same entity.
        /// </summary>
        public static EncounterSpecific TheElements()
        {
            #region Firestorm
            Actor Firestorm = new Actor();
            Firestorm.Create(MonsterTemplate.Template(MonsterTypes.FireElemental), true);
            Firestorm.Strength += 1.0F;
            Firestorm.Coordination += 1.0F;
            Firestorm.Size += 0.3F;
            Firestorm.Gender = Sex.Male;
            Firestorm.Named = true;
            Firestorm.FirstName = "Firestorm";
            Firestorm.SetNewHpMaximum(700);
            Firestorm.HP = Firestorm.MaxHP;
            Firestorm.SetLevel(3);
            // The resistance dictionaries are used directly through Add, except for the effects
            // the elemental template already resists, which go through AddResistance.
            Firestorm.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            // The five magic immunities are written straight into MagicResistances with Add rather
            // than through AddResistance.
            Firestorm.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Firestorm.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Firestorm.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Firestorm.Resistances.MagicResistances.Add(Magics.Charm, 1.0F);
            Firestorm.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            // Petrify is the one spell effect written directly into SpellResistances; Paralyze,
            // Poison and ZombieRot go through AddResistance.
            Firestorm.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            Firestorm.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            Firestorm.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            #endregion // Firestorm
            #region Torrent
            Actor Torrent = new Actor();
            // Torrent repeats the Firestorm setup on the water elemental template, including the
            // same split between direct Add and AddResistance.
            Torrent.Create(MonsterTemplate.Template(MonsterTypes.WaterElemental), true);
            Torrent.Strength += 1.0F;
            Torrent.Coordination += 1.0F;
            Torrent.Size += 0.3F;
            Torrent.Gender = Sex.Male;
            Torrent.Named = true;
            Torrent.FirstName = "Torrent";
            Torrent.SetNewHpMaximum(700);
            Torrent.HP = Torrent.MaxHP;
            Torrent.SetLevel(3);
            Torrent.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Torrent.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Torrent.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Torrent.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Torrent.Resistances.MagicResistances.Add(Magics.Charm, 1.0F);
            Torrent.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            Torrent.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            Torrent.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            Torrent.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            #endregion // Torrent
            #region Tornado
            Actor Tornado = new Actor();
            // Tornado repeats the same setup on the air elemental template.
            Tornado.Create(MonsterTemplate.Template(MonsterTypes.AirElemental), true);
            Tornado.Strength += 1.0F;
            Tornado.Coordination += 1.0F;
            Tornado.Size += 0.3F;
            Tornado.Gender = Sex.Male;
            Tornado.Named = true;
            Tornado.FirstName = "Tornado";
            Tornado.SetNewHpMaximum(700);
            Tornado.HP = Tornado.MaxHP;
            Tornado.SetLevel(3);
            Tornado.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Tornado.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Tornado.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Tornado.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Tornado.Resistances.MagicResistances.Add(Magics.Charm, 1.0F);
            Tornado.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            Tornado.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            Tornado.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            Tornado.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            #endregion // Tornado
            #region Earthquake
            Actor Earthquake = new Actor();
            // Earthquake repeats the same setup on the earth elemental template.
            Earthquake.Create(MonsterTemplate.Template(MonsterTypes.EarthElemental), true);
            Earthquake.Strength += 1.0F;
            Earthquake.Coordination += 1.0F;
            Earthquake.Size += 0.3F;
            Earthquake.Gender = Sex.Male;
            Earthquake.Named = true;
            Earthquake.FirstName = "Earthquake";
            Earthquake.SetNewHpMaximum(700);
            Earthquake.HP = Earthquake.MaxHP;
            Earthquake.SetLevel(3);
            Earthquake.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Earthquake.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Earthquake.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Earthquake.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Earthquake.Resistances.MagicResistances.Add(Magics.Charm, 1.0F);
            Earthquake.Resistances.AddResistance(SpellEffects.Paralyze, 1.0F);
            Earthquake.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            Earthquake.Resistances.AddResistance(SpellEffects.Poison, 1.0F);
            Earthquake.Resistances.AddResistance(SpellEffects.ZombieRot, 1.0F);
            #endregion // Earthquake
            // Each elemental receives its own AbilityCombine instance, all carrying the same
            // EntityName "Catastrophy" and marked Racial. Host is not set in these initializers.
            Firestorm.Race.Abilities.Add(new AbilityCombine() { EntityName = "Catastrophy", Racial = true });
            Tornado.Race.Abilities.Add(new AbilityCombine() { EntityName = "Catastrophy", Racial = true });
            Earthquake.Race.Abilities.Add(new AbilityCombine() { EntityName = "Catastrophy", Racial = true });
            Torrent.Race.Abilities.Add(new AbilityCombine() { EntityName = "Catastrophy", Racial = true });
            // Inject the host
            Firestorm.Race.Abilities[0].Host = Firestorm;
            Tornado.Race.Abilities[0].Host = Tornado;
            Torrent.Race.Abilities[0].Host = Torrent;
            Earthquake.Race.Abilities[0].Host = Earthquake;
            // Host for each combine ability is assigned afterwards through index 0 of each actor's
            // Race.Abilities.
            EncounterSpecific ret = new EncounterSpecific();
            // Order is fire, air, water, earth, which differs from the order the actors are built
            // in.
            ret.Actors = new List<Actor>() { Firestorm, Tornado, Torrent, Earthquake };
            ret.LocationType = LocationTypes.StairDown;
            ret.EncounterText = "A torch flickers, a water drop echoes, a strong breeze fills the air, and the very foundation of the earth moves.";
            ret.EncounterExploit = "Averted catastrophy.";
            return ret;
        }
        /// <summary>
        /// Five humans: a skeleton paladin captain with three unidentified Holy items, two skeleton
        /// paladin guards wearing clones of his tunic, a skeleton ranger and a living necromancer
        /// with an Unholy staff.
        /// </summary>
        public static EncounterSpecific Ossuary()
        {
            #region Captain Olimar
            Actor Olimar = new Actor(); // Skeleton Paladin
            Olimar.Create(MonsterTemplate.Template(MonsterTypes.Human), true);
            Olimar.Gender = Sex.Male;
            Olimar.Named = true;
            Olimar.FirstName = "Captain Olimar";
            // Here LoadJobAbilities runs before the second job is removed, the reverse of the
            // troll sections. Any abilities it loads come only from the Paladin job, since that is
            // the job it is called on.
            Olimar.Job[0] = new Job() { Type = Jobs.Paladin, Primary = true, Host = Olimar };
            Olimar.Job[0].LoadJobAbilities(Olimar);
            if (Olimar.Job.Count == 2) Olimar.Job.RemoveAt(1);
            Olimar.HP = Olimar.MaxHP;
            // The body is built from Mass and MaxHP as they stand at this point. That is before
            // the undead conversion and before the 300 HP maximum set further down.
            Olimar.Body = BodyMaker.Humanoid("Human", Olimar.Mass, Olimar.MaxHP);
            Olimar.SetLevel(3);
            Item OlimarsHammer = ItemMaker.Weapon(new WeaponAttributes() { Type = WeaponTypes.Hammer, Quality = 1.5F, Creator = MonsterTypes.Human });
            OlimarsHammer.IsMagic = true;
            OlimarsHammer.Identified = false;
            OlimarsHammer.IdentifiedName = "Hammer of Justice";
            OlimarsHammer.BaseName = "Unidentified " + OlimarsHammer.NameOnly;
            // The Confusion condition goes on the first entry of the hammer's Body, and
            // CalculateEffects is called after that assignment.
            OlimarsHammer.Body[0].Effect = new ConditionConfusion();
            OlimarsHammer.CalculateEffects();
            OlimarsHammer.Element = MagicElements.Holy;
            Item OlimarsShield = ItemMaker.Armor(new ArmorAttributes() { Type = ArmorTypes.Shield, Quality = 1.5F, Creator = MonsterTypes.Human });
            OlimarsShield.IsMagic = true;
            OlimarsShield.Identified = false;
            OlimarsShield.IdentifiedName = "Holy Shield of The Last Army";
            OlimarsShield.BaseName = "Unidentified " + OlimarsShield.NameOnly;
            OlimarsShield.Element = MagicElements.Holy;
            // MakeChain turns the tunic into chain armour of quality 1.5, made by humans.
            Item OlimarsArmor = ItemMaker.Armor(new ArmorAttributes() { Type = ArmorTypes.Tunic, Quality = 1.5F, Creator = MonsterTypes.Human, MakeChain = true });
            OlimarsArmor.IsMagic = true;
            OlimarsArmor.Identified = false;
            // The tunic's identified name takes its material word from the shield's
            // DefenseMaterial, not from the tunic's own parameters. The shield must therefore be
            // created before this line.
            OlimarsArmor.IdentifiedName = OlimarsShield.Parameters.DefenseMaterial.Name + " Chain Tunic of The Last Army";
            OlimarsArmor.BaseName = "Unidentified " + OlimarsArmor.NameOnly;
            OlimarsArmor.Element = MagicElements.Holy;
            Olimar.Equip(OlimarsHammer); // Hammer
            Olimar.Equip(OlimarsShield); // Shield
            Olimar.Equip(OlimarsArmor); // Tunic
            // Conversion to a skeleton happens after all three items are equipped.
            Olimar.TurnIntoUndead(UndeadTypes.Skeleton, false);
            Olimar.SetNewHpMaximum(300);
            // The captain gets four magic and two spell-effect immunities through direct Add;
            // Charm, Poison and ZombieRot are not among them.
            Olimar.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Olimar.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Olimar.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Olimar.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Olimar.Resistances.SpellResistances.Add(SpellEffects.Paralyze, 1.0F);
            Olimar.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            #endregion
            #region Guard Wedge
            // Guard Wedge is a Paladin turned skeleton. He is outfitted after the conversion and
            // the 300 HP maximum.
            Actor Wedge = new Actor();
            Wedge.Create(MonsterTemplate.Template(MonsterTypes.Human), true);
            Wedge.Gender = Sex.Male;
            Wedge.Named = true;
            Wedge.FirstName = "Guard Wedge";
            Wedge.Job[0] = new Job() { Type = Jobs.Paladin, Primary = true, Host = Wedge };
            Wedge.Job[0].LoadJobAbilities(Wedge);
            if (Wedge.Job.Count == 2) Wedge.Job.RemoveAt(1);
            Wedge.TurnIntoUndead(UndeadTypes.Skeleton, false);
            Wedge.SetNewHpMaximum(300);
            Wedge.Outfit(MonsterTemplate.Template(MonsterTypes.Human), OutfitType.Full, Calendar.Today);
            Wedge.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Wedge.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Wedge.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Wedge.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Wedge.Resistances.SpellResistances.Add(SpellEffects.Paralyze, 1.0F);
            Wedge.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            // The clone is taken from OlimarsArmor after its names, flags and Holy element were
            // all set.
            Item WedgesArmor = (Item)OlimarsArmor.Clone();
            Wedge.Equip(WedgesArmor);
            // Level 2 is applied after the cloned tunic is equipped.
            Wedge.SetLevel(2);
            #endregion // Wedge
            #region Guard Biggs
            // Guard Biggs is built exactly like Guard Wedge, with his own clone of the captain's
            // tunic.
            Actor Biggs = new Actor();
            Biggs.Create(MonsterTemplate.Template(MonsterTypes.Human), true);
            Biggs.Gender = Sex.Male;
            Biggs.Named = true;
            Biggs.FirstName = "Guard Biggs";
            Biggs.Job[0] = new Job() { Type = Jobs.Paladin, Primary = true, Host = Biggs };
            Biggs.Job[0].LoadJobAbilities(Biggs);
            if (Biggs.Job.Count == 2) Biggs.Job.RemoveAt(1);
            Biggs.TurnIntoUndead(UndeadTypes.Skeleton, false);
            Biggs.SetNewHpMaximum(300);
            Biggs.Outfit(MonsterTemplate.Template(MonsterTypes.Human), OutfitType.Full, Calendar.Today);
            Biggs.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Biggs.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Biggs.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Biggs.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Biggs.Resistances.SpellResistances.Add(SpellEffects.Paralyze, 1.0F);
            Biggs.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            Item BiggsArmor = (Item)OlimarsArmor.Clone();
            Biggs.Equip(BiggsArmor);
            Biggs.SetLevel(2);
            #endregion // Biggs
            #region Archer Robin
            // Archer Robin takes the Ranger job and the same undead, HP and resistance steps as
            // the guards. No extra item is equipped and no SetLevel call is made for him.
            Actor Robin = new Actor();
            Robin.Create(MonsterTemplate.Template(MonsterTypes.Human), true);
            Robin.Gender = Sex.Male;
            Robin.Named = true;
            Robin.FirstName = "Archer Robin";
            Robin.Job[0] = new Job() { Type = Jobs.Ranger, Primary = true, Host = Robin };
            Robin.Job[0].LoadJobAbilities(Robin);
            if (Robin.Job.Count == 2) Robin.Job.RemoveAt(1);
            Robin.TurnIntoUndead(UndeadTypes.Skeleton, false);
            Robin.SetNewHpMaximum(300);
            Robin.Outfit(MonsterTemplate.Template(MonsterTypes.Human), OutfitType.Full, Calendar.Today);
            Robin.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Robin.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Robin.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Robin.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Robin.Resistances.SpellResistances.Add(SpellEffects.Paralyze, 1.0F);
            Robin.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            #endregion // Robin
            #region Necromancer Gracely
            // Gracely stays living, since TurnIntoUndead is never called for him. He is the only
            // actor in this encounter given Charm, Poison and ZombieRot resistance.
            Actor Gracely = new Actor(); // Human, Necromancer
            Gracely.Create(MonsterTemplate.Template(MonsterTypes.Human), true);
            Gracely.Intelligence += 1.0F;
            Gracely.Coordination += 0.3F;
            Gracely.Gender = Sex.Male;
            Gracely.Named = true;
            Gracely.FirstName = "Gracely the Decrepit";
            Gracely.Job[0] = new Job() { Type = Jobs.Necromancer, Primary = true, Host = Gracely };
            Gracely.Job[0].LoadJobAbilities(Gracely);
            if (Gracely.Job.Count == 2) Gracely.Job.RemoveAt(1);
            // The 1000 maximum is set before HP is copied and before the body is built, so both
            // see the new value.
            Gracely.SetNewHpMaximum(1000);
            Gracely.HP = Gracely.MaxHP;
            Gracely.Outfit(MonsterTemplate.Template(MonsterTypes.Human), OutfitType.Full, Calendar.Today);
            Gracely.Body = BodyMaker.Humanoid("Human", Gracely.Mass, Gracely.MaxHP);
            Gracely.SetLevel(3);
            Gracely.Resistances.MagicResistances.Add(Magics.Sleep, 1.0F);
            Gracely.Resistances.MagicResistances.Add(Magics.Polymorph, 1.0F);
            Gracely.Resistances.MagicResistances.Add(Magics.Paralyze, 1.0F);
            Gracely.Resistances.MagicResistances.Add(Magics.Petrify, 1.0F);
            Gracely.Resistances.MagicResistances.Add(Magics.Charm, 1.0F);
            Gracely.Resistances.SpellResistances.Add(SpellEffects.Paralyze, 1.0F);
            Gracely.Resistances.SpellResistances.Add(SpellEffects.Petrify, 1.0F);
            Gracely.Resistances.SpellResistances.Add(SpellEffects.Poison, 1.0F);
            Gracely.Resistances.SpellResistances.Add(SpellEffects.ZombieRot, 1.0F);
            // A staff of quality 1.5 whose first body entry carries a Paralysis condition.
            // CalculateEffects runs after the condition is assigned, and the Unholy element is set
            // afterwards.
            Item GracelysStaff = ItemMaker.Weapon(new WeaponAttributes() { Type = WeaponTypes.Staff, Quality = 1.5F, Creator = MonsterTypes.Human });
            GracelysStaff.IsMagic = true;
            GracelysStaff.Identified = false;
            GracelysStaff.IdentifiedName = "Gracely's Unholy Staff";
            GracelysStaff.BaseName = "Unidentified " + GracelysStaff.NameOnly;
            GracelysStaff.Body[0].Effect = new ConditionParalysis();
            GracelysStaff.CalculateEffects();
            GracelysStaff.Element = MagicElements.Unholy;
            Gracely.Equip(GracelysStaff);
            #endregion // Gracely
            EncounterSpecific ret = new EncounterSpecific();
            // The captain is first in the list and the necromancer last.
            ret.Actors = new List<Actor>() { Olimar, Wedge, Biggs, Robin, Gracely };
            ret.LocationType = LocationTypes.StairDown;
            ret.EncounterText = "The last army lies here. Their eyes are hollow, emotionless, but it's clear they long for death once more.";
            ret.EncounterExploit = "Freed the souls of the last army.";
            return ret;
        }
        /// <summary>
        /// The only factory built from a single template actor. The two-argument Actor constructor
        /// replaces the usual new Actor plus Create, and no stat, job or resistance overrides are
        /// applied.
        /// </summary>
        public static EncounterSpecific OldMineWorks()
        {
            EncounterSpecific ret = new EncounterSpecific();
            ret.Actors = new List<Actor>() { new Actor( MonsterTemplate.Template(MonsterTypes.RockGuardian), false ) };
            ret.LocationType = LocationTypes.StairDown;
            ret.EncounterText = "A huge pile of rubble lies here. There is something un-natural about it.";
            ret.EncounterExploit = "Cleared the menace guarding the Old Mine-Works.";
            return ret;
        }
        /// <summary>
        /// A goblin king with two jobs and three named items, plus two goblin casters and a kobold
        /// trickster. The king's weapons and body are finished near the end, after the other three
        /// actors are created.
        /// </summary>
        public static EncounterSpecific GoblinStronghold()
        {
            #region Goblin King
            // Change Kremmy attributes
            Actor Kremmy = new Actor();
            Kremmy.Create(MonsterTemplate.Template(MonsterTypes.Goblin), true);
            // These stats are assigned with = rather than +=, so the template's values are
            // overwritten. Strength becomes 1 whatever the goblin template gave.
            Kremmy.Strength = 1;
            Kremmy.Intelligence = 2;
            Kremmy.Coordination = 1.5F;
            Kremmy.Size = 1;
            Kremmy.Mass = 100;
            Kremmy.Gender = Sex.Male;
            Kremmy.Named = true;
            Kremmy.FirstName = "Goblin King";
            // Fighter replaces the first job. The Count check just below makes sure index 1 exists
            // before Thief is assigned there.
            Kremmy.Job[0] = new Job() { Type = Jobs.Fighter, Primary = true, Host = Kremmy };
            Kremmy.Job[0].LoadJobAbilities(Kremmy);
            // Two Jobs
            if (Kremmy.Job.Count < 2) Kremmy.Job.Add(new Job());
            Kremmy.Job[1] = new Job() { Type = Jobs.Thief, Host = Kremmy };
            Kremmy.Job[1].LoadJobAbilities(Kremmy);
            // HP follows the new 250 maximum so the king starts at full health.
            Kremmy.SetNewHpMaximum(250);
            Kremmy.HP = Kremmy.MaxHP;
            // The two short swords are made the same way at quality 2.5 and differ only in
            // identified name and the stat named by their perk.
            Item TheBrightTwin = ItemMaker.Weapon(new WeaponAttributes() { Type = WeaponTypes.ShortSword, Quality = 2.5F, Creator = MonsterTypes.Goblin });
            TheBrightTwin.IsMagic = true;
            TheBrightTwin.Identified = false;
            TheBrightTwin.IdentifiedName = "The Bright Twin";
            TheBrightTwin.BaseName = "Unidentified " + TheBrightTwin.NameOnly;
            // An ItemPerk for Speed is appended to the sword's first body entry. Its damage and
            // bonuses are set later in the method.
            TheBrightTwin.Body[0].Perks.Add(new ItemPerk() { PerkStat = PerkStat.Speed });
            Item TheDarkTwin = ItemMaker.Weapon(new WeaponAttributes() { Type = WeaponTypes.ShortSword, Quality = 2.5F, Creator = MonsterTypes.Goblin });
            TheDarkTwin.IsMagic = true;
            TheDarkTwin.Identified = false;
            TheDarkTwin.IdentifiedName = "The Dark Twin";
            TheDarkTwin.BaseName = "Unidentified " + TheDarkTwin.NameOnly;
            TheDarkTwin.Body[0].Perks.Add(new ItemPerk() { PerkStat = PerkStat.Intelligence });
            // A goblin breastplate at quality 3.0, given an empty JobMaterialRestrictions list
            // rather than leaving that property unset.
            Item HisBreastPlate = ItemMaker.Armor(new ArmorAttributes() { Type = ArmorTypes.BreastPlate, Quality = 3.0F, Creator = MonsterTypes.Goblin, JobMaterialRestrictions = new List<MaterialMakeUp>() });
            // Royal Kremmys
            #region Shy
            Actor Norm = new Actor();
            // The goblin Shaman's second job is removed before abilities load. His level is set
            // only near the end of the method.
            Norm.Create(MonsterTemplate.Template(MonsterTypes.Goblin), true);
            Norm.Job[0] = new Job() { Type = Jobs.Shaman, Primary = true, Host = Norm };
            if (Norm.Job.Count == 2) Norm.Job.RemoveAt(1);
            Norm.Job[0].LoadJobAbilities(Norm);
            Norm.Named = true;
            Norm.FirstName = "Royal Goblin Shaman";
            #endregion
            #region Shock
            Actor Shock = new Actor();
            // The goblin Necromancer follows the same steps as the Shaman with a different job and
            // name.
            Shock.Create(MonsterTemplate.Template(MonsterTypes.Goblin), true);
            Shock.Job[0] = new Job() { Type = Jobs.Necromancer, Primary = true, Host = Shock };
            if (Shock.Job.Count == 2) Shock.Job.RemoveAt(1);
            Shock.Job[0].LoadJobAbilities(Shock);
            Shock.Named = true;
            Shock.FirstName = "Royal Goblin Necromancer";
            #endregion
            #region Very
            Actor Very = new Actor();
            // Built from the kobold template, not the goblin one. This actor never gets a SetLevel
            // call.
            Very.Create(MonsterTemplate.Template(MonsterTypes.Kobold), true);
            Very.Job[0] = new Job() { Type = Jobs.Trickster, Primary = true, Host = Very };
            if (Very.Job.Count == 2) Very.Job.RemoveAt(1);
            Very.Job[0].LoadJobAbilities(Very);
            Very.Named = true;
            Very.FirstName = "Royal Kobold Trickster";
            #endregion
            #endregion // King
            // Both swords have SetDamageAndBonuses(5) applied to the first perk of their first
            // body entry. This happens only after all four actors exist.
            TheBrightTwin.Body[0].Perks[0].SetDamageAndBonuses(5);
            TheDarkTwin.Body[0].Perks[0].SetDamageAndBonuses(5);
            // The literal 100F repeats the Mass assigned to the king above, so change both
            // together. The body is built before equipping, so the swords and breastplate are
            // equipped onto this new body.
            Kremmy.Body = BodyMaker.Humanoid("Goblin", 100F, Kremmy.MaxHP);
            Kremmy.Equip(TheBrightTwin);
            Kremmy.Equip(TheDarkTwin);
            Kremmy.Equip(HisBreastPlate);
            // The king gets level 2 while his two casters get level 3.
            Kremmy.SetLevel(2);
            Norm.SetLevel(3);
            Shock.SetLevel(3);
            EncounterSpecific ret = new EncounterSpecific();
            // The king sits at index 1, between the Shaman and the Necromancer, with the kobold
            // last.
            ret.Actors = new List<Actor>() { Norm, Kremmy, Shock, Very };
            ret.LocationType = LocationTypes.StairDown;
            ret.EncounterText = "You've entered the Goblin King's royal chambers.";
            ret.EncounterExploit = "Broke through the royals ruling the Goblin Stronghold.";
            return ret;
        }
    }
}
