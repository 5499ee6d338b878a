/*
 * Builds game items at random: armor, weapons, ammunition, potions, chests and floor piles. Each
 * builder filters Material.Materials by the creating culture's CraftsDetails (sophistication
 * ceiling and make-up restrictions) and by a rarity roll for each piece. It then takes a Copy of
 * the drawn entry, puts it on a Piece, adds the pieces to Item.Body, sets stats and calls
 * Initialize. RandomArmor and RandomWeapon choose a type and a craftsman quality for a culture.
 * GetRandomItemOfType picks a kind and a culture for a dungeon floor and may make the item magic,
 * and PlaceItemPileAt drops one to four such items into an inventory, merging stacks. Larger
 * weapon variants call Weapon again for a base type and override pieces by Body index, so the
 * order in which each base case adds its pieces must stay fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    /// <summary>
    /// The class has no fields. Every builder reads the shared Material.Materials table, the
    /// culture templates and G.GameData, and returns a fresh Item on each call, so calls do not
    /// depend on one another except through the random sequence.
    /// </summary>
    public class ItemMaker
    {
        /// <summary>
        /// Boots and gloves count as pairs. Every other type, Sleeves included, is single.
        /// </summary>
        public static bool IsPair(ArmorTypes at)
        {
            switch (at)
            {
                // Boots fall through to the Gloves label, so both return true. The switch has no
                // default label, so every other value leaves it and reaches the false below.
                case ArmorTypes.Boots:
                case ArmorTypes.Gloves: return true;
            }

            return false;
        }

        /// <summary>
        /// Leggings share the Waist slot with belts and loin cloths, and shields, bucklers and
        /// sleeves share Arms. Unmapped types get None. Armor sets WearType directly rather than
        /// through this method, so the two must be kept in step by hand.
        /// </summary>
        public static WearType WearTypeFor(ArmorTypes at)
        {
            switch (at)
            {
                // Stacked labels share one return. A new waist-worn type needs a label here as
                // well as a WearType assignment in its own Armor case, since Armor never calls
                // this method.
                case ArmorTypes.Belt:
                case ArmorTypes.LoinCloth: return WearType.Waist;

                case ArmorTypes.Boots: return WearType.Feet;

                case ArmorTypes.Tunic:
                case ArmorTypes.BreastPlate: return WearType.Torso;

                case ArmorTypes.Helmet:
                case ArmorTypes.Cap:
                case ArmorTypes.Hat: return WearType.Head;

                // Leggings get the same Waist value as belts and loin cloths, which is also what
                // the Leggings case in Armor assigns by hand.
                case ArmorTypes.Leggings: return WearType.Waist;

                case ArmorTypes.Sleeves: return WearType.Arms;
                case ArmorTypes.Gloves: return WearType.Hands;

                case ArmorTypes.Shield:
                case ArmorTypes.Buckler: return WearType.Arms;
                // Cap and Hat are labelled above, so default catches only ArmorTypes values that
                // have no label at all.
                default: return WearType.None;
            }
        }

        /// <summary>
        /// Maps weapon types to skills; unlisted types return None. Weapon assigns UseSkill and
        /// RequiredSkill directly rather than through this method, so a change in one is not seen
        /// by the other.
        /// </summary>
        public static SkillTypes SkillFor(WeaponTypes wt)
        {
            // Only the labelled types map to a skill. Club, Hammer, HandAxe, Dagger, ShortSword,
            // Spear, Staff, ShortBow, Sling, StaffSling, Rock, Arrow and Knife have no label here,
            // so each of them returns None from this method.
            switch (wt)
            {
                case WeaponTypes.Knife: return SkillTypes.DaggersAndKnives;
                // LargeClub and Maul share the large club skill. This matches what their Weapon
                // cases assign after rebuilding from Club and Hammer.
                case WeaponTypes.LargeClub:
                case WeaponTypes.Maul: return SkillTypes.LargeClubsAndHammers;
                case WeaponTypes.LongSword:
                case WeaponTypes.BroadSword:
                case WeaponTypes.BastardSword:
                case WeaponTypes.Falchion:
                case WeaponTypes.Scimitar: return SkillTypes.Swords;
                // These three are built from ShortSword in Weapon, as are the Swords group above.
                // Here they keep the short-sword skill, which is also what their Weapon cases
                // assign.
                case WeaponTypes.KnightsSword:
                case WeaponTypes.Baselard:
                case WeaponTypes.Xiphos: return SkillTypes.ShortSwords;

                case WeaponTypes.LongBow: return SkillTypes.Archery;

                case WeaponTypes.Whip:
                case WeaponTypes.ChainWhip: return SkillTypes.Whips;
                case WeaponTypes.Mace:
                case WeaponTypes.Flail:
                case WeaponTypes.MorningStar:
                case WeaponTypes.BallAndChain: return SkillTypes.MacesAndFlails;
                case WeaponTypes.Claymore:
                case WeaponTypes.GreatSword: return SkillTypes.LargeSwords;
                // WarHammer maps to the ordinary clubs-and-hammers skill, while Maul, built from
                // the same Hammer case, is in the large group above.
                case WeaponTypes.WarHammer: return SkillTypes.ClubsAndHammers;
                case WeaponTypes.BattleAxe: return SkillTypes.Axes;
                case WeaponTypes.GreatAxe: return SkillTypes.LargeAxes;
            }
            return SkillTypes.None;
        }

        /// <summary>
        /// Picks the special craft for one armor piece, either from the forced Make flags in aa or
        /// by chance when RandomHideChainOrScale is set. Callers apply the name suffix, the
        /// hardness change and the skills for the returned value themselves.
        /// </summary>
        public static  SpecialArmorCrafts CheckSpecialArmor(ArmorAttributes aa, ref Material guardMaterial, List<Material> materials, bool canBeLeather, bool canBeChain, bool canBeScale)
        {                
            // Hide is forced by MakeHide, or rolled only when RandomHideChainOrScale is set and
            // the drawn material is already leather. The roll must exceed G.Hide_Armor_Chance, so
            // with a threshold of 0.7 and a uniform roll, about 30% of random leather pieces
            // become hide. Hide is tested first, so MakeHide wins when several Make flags are set.
            if (aa.MakeHide || (aa.RandomHideChainOrScale && guardMaterial.MakeUp == MaterialMakeUp.Leather && MyMath.RandomNumber(0, 1) > G.Hide_Armor_Chance))
            {
                // guardMaterial is a ref parameter, so the replacement below reaches the caller's
                // variable. The caller then builds its piece from the leather entry and not from
                // the original draw. Without ref, the caller would keep the non-leather copy while
                // the returned craft said Hide.
                if (guardMaterial.MakeUp != MaterialMakeUp.Leather) 
                {                           
                    // The list is narrowed to leather only when a forced hide craft meets a
                    // material that is not leather. If no leather entry is left, indexing the
                    // empty list throws.
                    materials = materials.Where(p => p.MakeUp == MaterialMakeUp.Leather).ToList();
                    // Reassigning materials rebinds only this method's parameter. The caller's
                    // list object keeps all its entries, and the filter builds a new list.
                    guardMaterial = materials[MyMath.RandomInt(0,materials.Count)].Copy();                            
                }
                // The caller's craft switch turns this into a " hide" suffix and one extra
                // hardness point. Its make-up switch gives HideArmor only when the final material
                // is Leather, which this branch makes sure of.
                return SpecialArmorCrafts.Hide;
            }

            else if (aa.MakeChain || (aa.RandomHideChainOrScale && guardMaterial.MakeUp == MaterialMakeUp.Metal && MyMath.RandomNumber(0, 1) > G.Chain_Armor_Chance))
            {
                // This branch is reached only when hide was not chosen. Chain is forced by
                // MakeChain, or rolled for a metal material when the roll exceeds
                // G.Chain_Armor_Chance. A threshold of 0.8 gives chain in about 20% of random
                // metal pieces.
                if (guardMaterial.MakeUp != MaterialMakeUp.Metal)
                {
                    // The list is narrowed to metal only when a forced chain craft meets a
                    // material that is not metal. If no metal entry remains, indexing the empty
                    // list throws.
                    materials = materials.Where(p => p.MakeUp == MaterialMakeUp.Metal).ToList();
                    // As in the hide branch, the caller's variable is replaced through ref. The
                    // caller's make-up switch therefore sees Metal and picks the Chain skill
                    // rather than leaving the skills unset.
                    guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();     
                }
                // A forced MakeChain wins over MakeScale because this branch is tested first. With
                // both set, chain is always returned.
                return SpecialArmorCrafts.Chain;
            }

            else if (aa.MakeScale || (aa.RandomHideChainOrScale && guardMaterial.MakeUp == MaterialMakeUp.Metal && MyMath.RandomNumber(0, 1) > G.Chain_Armor_Chance))
            {
                // Scale is reached only when neither hide nor chain was chosen. Its random clause
                // draws a fresh roll against the same G.Chain_Armor_Chance threshold, so for
                // random metal pieces it is a second chance after a failed chain roll. With a
                // threshold of 0.8: chain 20%, scale 0.8 × 0.2 = 16%, and plain 64%.
                if (guardMaterial.MakeUp != MaterialMakeUp.Metal)
                {
                    // The re-draw keeps the " scale" suffix and the Scale skill consistent with a
                    // metal make-up in the caller. The skill switch there sets Scale only inside
                    // its Metal label.
                    materials = materials.Where(p => p.MakeUp == MaterialMakeUp.Metal).ToList();
                    guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy(); 
                }
                // Returning Scale also makes the caller keep 80% of hardness. A metal of hardness
                // 6 ends at 4.8.
                return SpecialArmorCrafts.Scale;
            }
            // None means no special craft. The caller keeps the plain material name, hardness and
            // skills.
            return SpecialArmorCrafts.None;
        }

        /// <summary>
        /// Builds one armor item for aa.Type from materials the creator's culture can work. It
        /// returns null when no material passes a case's filters. Types with no case here, such as
        /// Belt, Sleeves, Cap and Hat, get a bare new Item.
        /// </summary>
        public static Item Armor(ArmorAttributes aa)
        {
            // Each armor case repeats one sequence: filter, draw, special craft, piece setup, name
            // prefix or rename, slot and size, craft suffix and hardness, skills by make-up, item
            // name, worth, Initialize. A change to that sequence must be made in every case, since
            // no step is shared through a helper.
            switch (aa.Type)
            {
                
                #region Loin Cloth

                case ArmorTypes.LoinCloth:
                    {
                        // The template for aa.Creator is read once per case. Its CraftsDetails
                        // gives both the sophistication ceiling and the make-up restrictions that
                        // the filter below applies.
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();

                        // One roll per item sets its rarity band. A material is eligible only when
                        // the roll is at or above its Rarity, so a material with Rarity 0.8 can
                        // appear in only about 20% of items. The same roll later limits the animal
                        // and fabric names.
                        float rarity = MyMath.RandomNumber(0f, 1f);       
         
                        // Loin cloths exclude metal and wood. CheckSpecialArmor can therefore
                        // yield chain or scale here only when aa forces it.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && 
                            m.UsedInArmor && 
                            rarity >= m.Rarity &&                             
                            !details.MakeUpRestrictions.Contains(m.MakeUp) && 
                            !aa.JobMaterialRestrictions.Contains(m.MakeUp) && 
                            m.MakeUp != MaterialMakeUp.Metal &&
                            m.MakeUp != MaterialMakeUp.Wood).ToList();
                        // An empty list returns null rather than throwing. RandomArmor hands that
                        // null straight back to its caller.
                        if (materials.Count == 0) return null;
                        // guardMaterial and piece.M hold the same object from here on. Every
                        // rename and hardness change below lands on this one material.
                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();         
                 
                        // guardMaterial may come back as a different copy from this call, so the
                        // piece is given guardMaterial only after the call returns. Building the
                        // piece first would leave it holding the pre-craft material.
                        SpecialArmorCrafts armorType = CheckSpecialArmor(aa, ref guardMaterial, materials, true, false,false);

                        // The piece name is reused as the tail of the item name near the end.
                        // Renaming this piece changes every loin cloth name.
                        Piece piece = new Piece("Loin Cloth");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        // Mass 10 is used by every single-piece armor case and by the breast
                        // plate's plate piece. Shield faces use 15 and buckler faces 3.
                        piece.Mass = 10;
                        // Craftsmanship is the quality from aa, unchanged. Through RandomArmor
                        // that is the craftsman's Quality for the culture.
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        // Leather-type materials get a random animal name prefixed, chosen from
                        // animals whose Rarity is at or below the item roll. The cast on Animal
                        // throws for a row whose value is null. An empty animal list makes the
                        // index throw, so the table needs an animal row that every roll admits.
                        if (piece.M.UsedInLeatherAndHides)
                        {
                            // Rarity only decides which animal rows may be picked. Among the rows
                            // that pass, each is equally likely, so a row with Rarity 0 is no more
                            // likely than one with Rarity 0.6 once both qualify.
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            // Insert at index 0 prepends, so a drawn material name becomes
                            // "<animal> <material>". The write goes to the shared material object,
                            // so guardMaterial.Name changes too.
                            piece.M.Name = guardMaterial.Name.Insert(0, animalName + " ");
                        }
                        // A fabric name from the table replaces the material name entirely,
                        // filtered by the same roll. The make-up, hardness and other properties
                        // stay those of the drawn material.
                        if (piece.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            // The rename runs after the animal prefix. A material that is both
                            // fabric and UsedInLeatherAndHides therefore ends with the fabric name
                            // alone, and the prefix is lost.
                            piece.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        // The piece is added before the craft switch. The later name and hardness
                        // changes still reach the body, because they go through piece.M, the
                        // material object the added piece refers to.
                        item.Body.Add(piece);

                        // Every armor case, shields and bucklers included, types its item as
                        // Clothing. Weapon uses Weapon or Ammunition instead.
                        item.Type = ItemType.Clothing;
                        // The slot is set directly and does not come from WearTypeFor. Both give
                        // Waist for a loin cloth today, and a change to one is not seen by the
                        // other.
                        item.WearType = WearType.Waist;
                        // Size 1 is used by every wearable here except the shield (1.2) and the
                        // buckler (0.5).
                        item.Size = 1;

                        // None has no label, so an item with no special craft keeps its drawn name
                        // and hardness.
                        switch (armorType)
                        {
                            case SpecialArmorCrafts.Hide:
                                // piece.M and guardMaterial are one object, so this builds on the
                                // name already prefixed with the animal. An animal-prefixed
                                // leather name gains " hide" after it.
                                piece.M.Name = guardMaterial.Name + " hide";
                                // Hide adds a flat 1 to hardness, while chain and scale below
                                // remove a share. With hardness 5: hide gives 6, chain 3.5, scale
                                // 4.
                                piece.M.Hardness += 1;
                                break;
                            case SpecialArmorCrafts.Chain:
                                // The suffix follows whatever name the material carries by now. A
                                // metal draw with no prefix reads "<metal> chain".
                                piece.M.Name = piece.M.Name + " chain";                                
                                // Chain keeps 70% of the hardness: 5 becomes 3.5.
                                piece.M.Hardness -= piece.M.Hardness * 0.3f;
                                break;
                            case SpecialArmorCrafts.Scale:
                                piece.M.Name = piece.M.Name + " scale";
                                // Scale keeps 80% of the hardness: 5 becomes 4.
                                piece.M.Hardness -= piece.M.Hardness * 0.2f;
                                break;
                        }
                                                
                        // Skills follow the material's make-up, not the craft alone. Metal starts
                        // at Plate and switches to Chain or Scale for those crafts. Leather starts
                        // at Leather and switches to HideArmor for hide. Other make-ups leave
                        // RequiredSkill and UseSkill as the new Item had them.
                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.RequiredSkill = SkillTypes.Plate;
                                item.UseSkill = SkillTypes.Plate;
                                // Only metal pieces get a hit sound in this step.
                                item.UseSound = new EventSound("armorhitplate01", 400);
                                // Hide cannot reach this label: CheckSpecialArmor makes sure a
                                // Hide result is leather. So only Chain and Scale need labels, and
                                // None keeps Plate.
                                switch (armorType)
                                {
                                    case SpecialArmorCrafts.Chain:
                                        item.RequiredSkill = SkillTypes.Chain;
                                        item.UseSkill = SkillTypes.Chain;                                        
                                        break;
                                    case SpecialArmorCrafts.Scale:
                                        item.RequiredSkill = SkillTypes.Scale;
                                        item.UseSkill = SkillTypes.Scale;                                        
                                        break;
                                }
                                break;
                            // Chain and Scale cannot reach this label, because CheckSpecialArmor
                            // re-draws metal for those crafts. A leather piece here is either
                            // None, which keeps Leather, or Hide.
                            case MaterialMakeUp.Leather:
                                item.RequiredSkill = SkillTypes.Leather;
                                item.UseSkill = SkillTypes.Leather;
                                if (armorType == SpecialArmorCrafts.Hide)
                                {
                                    item.RequiredSkill = SkillTypes.HideArmor;
                                    item.UseSkill = SkillTypes.HideArmor;
                                }
                                break;
                        }

                        // The name reads material, then piece. A chain-crafted metal gives
                        // "<material> chain Loin Cloth".
                        item.Name = piece.M.Name + " " + piece.Name;

                        // Every Armor case sets BaseWorth before Initialize. Most Weapon cases do
                        // the reverse and set worth after it.
                        item.BaseWorth = 1;
                        // Initialize runs last, once the body, type, wear slot, size, name and
                        // worth are set.
                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Helmet

                // The helmet repeats the loin-cloth steps. The differences are the filter (fabric
                // excluded; metal and wood allowed), the piece name, the Head slot and worth 5.
                case ArmorTypes.Helmet:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();
                             
                        // This one roll bounds both the material draw and the animal rows below. A
                        // roll of 0.2 admits only materials and animal rows whose Rarity is at
                        // most 0.2.
                        float rarity = MyMath.RandomNumber(0f, 1f);

                        // Helmets exclude fabric but allow metal, wood and leather within the
                        // culture and job limits. For that reason this case has no fabric-renaming
                        // step.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor && 
                            rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp) && 
                            !aa.JobMaterialRestrictions.Contains(m.MakeUp) &&
                             m.MakeUp != MaterialMakeUp.Fabric).ToList();
                        // Armor's null goes back through RandomArmor. GetRandomItemOfType tests
                        // for it before calling MakeMagic.
                        if (materials.Count == 0) return null;
                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();                        
                        
                        // All three special crafts are possible. Random hide needs a leather draw,
                        // and random chain or scale needs a metal draw.
                        SpecialArmorCrafts armorType = CheckSpecialArmor(aa, ref guardMaterial, materials, true, true, true);

                        Piece piece = new Piece("Helmet");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        piece.Mass = 10;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        // Only materials flagged UsedInLeatherAndHides get a prefix. A metal or
                        // wooden helmet keeps the drawn name unless it carries that flag.
                        if (piece.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            piece.M.Name = guardMaterial.Name.Insert(0, animalName + " ");
                        }
                        item.Body.Add(piece);

                        item.Type = ItemType.Clothing;
                        item.WearType = WearType.Head;
                        item.Size = 1;

                        switch (armorType)
                        {
                            case SpecialArmorCrafts.Hide:
                                // A hide helmet builds on the prefixed name. A leather draw named
                                // "<material>" with animal "<animal>" becomes "<animal> <material>
                                // hide".
                                piece.M.Name = guardMaterial.Name + " hide";
                                piece.M.Hardness += 1;
                                break;
                            case SpecialArmorCrafts.Chain:
                                piece.M.Name = piece.M.Name + " chain";
                                piece.M.Hardness -= piece.M.Hardness * 0.3f;
                                break;
                            case SpecialArmorCrafts.Scale:
                                piece.M.Name = piece.M.Name + " scale";
                                piece.M.Hardness -= piece.M.Hardness * 0.2f;
                                break;
                        }

                        // A wooden helmet matches neither label below. It gets no skills and no
                        // hit sound from this switch.
                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.RequiredSkill = SkillTypes.Plate;
                                item.UseSkill = SkillTypes.Plate;
                                // Every metal armor case passes the same name and number to
                                // EventSound, so metal armor pieces share one hit sound setting.
                                item.UseSound = new EventSound("armorhitplate01", 400);
                                switch (armorType)
                                {
                                    case SpecialArmorCrafts.Chain:
                                        item.RequiredSkill = SkillTypes.Chain;
                                        item.UseSkill = SkillTypes.Chain;

                                        break;
                                    case SpecialArmorCrafts.Scale:
                                        item.RequiredSkill = SkillTypes.Scale;
                                        item.UseSkill = SkillTypes.Scale;

                                        break;
                                }
                                break;
                            case MaterialMakeUp.Leather:
                                item.RequiredSkill = SkillTypes.Leather;
                                item.UseSkill = SkillTypes.Leather;
                                if (armorType == SpecialArmorCrafts.Hide)
                                {
                                    item.RequiredSkill = SkillTypes.HideArmor;
                                    item.UseSkill = SkillTypes.HideArmor;
                                }
                                break;
                        }
                                                
                        item.Name = piece.M.Name + " " + piece.Name;

                        // Helmets, boots and gloves share worth 5.
                        item.BaseWorth = 5;
                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Boot

                // The boot case is the helmet case with the piece name Boot, the Feet slot and the
                // same worth of 5.
                case ArmorTypes.Boots:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();
                                              
                        float rarity = MyMath.RandomNumber(0f, 1f);      
          
                        // Boots use the same filter as helmets: fabric is excluded, everything
                        // else depends on the culture and job restrictions.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor &&
                            rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp) && 
                            !aa.JobMaterialRestrictions.Contains(m.MakeUp) &&
                             m.MakeUp != MaterialMakeUp.Fabric).ToList();
                        // The filter excludes fabric, so a culture whose MakeUpRestrictions leave
                        // only fabric gets null here and no boots.
                        if (materials.Count == 0) return null;

                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();

                        // guardMaterial may come back replaced through ref. The piece below takes
                        // the returned value.
                        SpecialArmorCrafts armorType = CheckSpecialArmor(aa, ref guardMaterial, materials, true, true, true);
                        
                        // A single "Boot" piece is built. IsPair is where boots are reported as a
                        // pair.
                        Piece piece = new Piece("Boot");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        piece.Mass = 10;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        if (piece.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            piece.M.Name = guardMaterial.Name.Insert(0, animalName + " ");
                        }
                        item.Body.Add(piece);

                        item.Type = ItemType.Clothing;
                        // Feet matches what WearTypeFor gives for boots.
                        item.WearType = WearType.Feet;
                        item.Size = 1;

                        switch (armorType)
                        {
                            case SpecialArmorCrafts.Hide:
                                piece.M.Name = guardMaterial.Name + " hide";
                                piece.M.Hardness += 1;
                                break;
                            case SpecialArmorCrafts.Chain:
                                piece.M.Name = piece.M.Name + " chain";
                                piece.M.Hardness -= piece.M.Hardness * 0.3f;
                                break;
                            case SpecialArmorCrafts.Scale:
                                piece.M.Name = piece.M.Name + " scale";
                                piece.M.Hardness -= piece.M.Hardness * 0.2f;
                                break;
                        }

                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.RequiredSkill = SkillTypes.Plate;
                                item.UseSkill = SkillTypes.Plate;
                                item.UseSound = new EventSound("armorhitplate01", 400);
                                switch (armorType)
                                {
                                    case SpecialArmorCrafts.Chain:
                                        item.RequiredSkill = SkillTypes.Chain;
                                        item.UseSkill = SkillTypes.Chain;

                                        break;
                                    case SpecialArmorCrafts.Scale:
                                        item.RequiredSkill = SkillTypes.Scale;
                                        item.UseSkill = SkillTypes.Scale;

                                        break;
                                }
                                break;
                            case MaterialMakeUp.Leather:
                                item.RequiredSkill = SkillTypes.Leather;
                                item.UseSkill = SkillTypes.Leather;
                                if (armorType == SpecialArmorCrafts.Hide)
                                {
                                    item.RequiredSkill = SkillTypes.HideArmor;
                                    item.UseSkill = SkillTypes.HideArmor;
                                }
                                break;
                        }
                                                

                        // A leather boot with a hide craft reads "<animal> <material> hide Boot",
                        // with the animal prefix, then the suffix, then the piece name.
                        item.Name = piece.M.Name + " " + piece.Name;

                        // Worth 5, as for helmets and gloves.
                        item.BaseWorth = 5;
                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Leggings

                // Leggings draw from the widest armor pool. Any make-up the culture and job allow
                // can be drawn, so every later branch in this case is reachable.
                case ArmorTypes.Leggings:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();
                        
                        // The roll gates both the material draw and the animal and fabric rows. A
                        // roll of 0.9 admits nearly every row.
                        float rarity = MyMath.RandomNumber(0f, 1f);            
                        
                        // Leggings have no make-up exclusion of their own. Any make-up the culture
                        // and the job allow can be drawn, so both the animal prefix and the fabric
                        // rename may apply.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor &&
                            rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp) && 
                            !aa.JobMaterialRestrictions.Contains(m.MakeUp)).ToList();
                        // Null here means the culture, job, sophistication and rarity filters
                        // together left no armor material.
                        if (materials.Count == 0) return null;

                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                             
                        // A forced craft can replace the draw with an entry of another make-up
                        // from this same list. For example, forced hide on a fabric draw swaps in
                        // a leather entry, so the fabric rename below is then skipped.
                        SpecialArmorCrafts armorType = CheckSpecialArmor(aa, ref guardMaterial, materials, true, true, true);
                        
                        Piece piece = new Piece("Leggings");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        piece.Mass = 10;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        if (piece.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            piece.M.Name = guardMaterial.Name.Insert(0, animalName + " ");
                        }
                        // A fabric draw always gets None from the random crafts, since those need
                        // leather or metal. Only a forced craft changes a fabric draw, and then
                        // this test no longer matches.
                        if (piece.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            piece.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        item.Body.Add(piece);
                        
                        item.Type = ItemType.Clothing;
                        // Leggings take the waist slot, the same slot WearTypeFor gives belts and
                        // loin cloths.
                        item.WearType = WearType.Waist;
                        item.Size = 1;

                        switch (armorType)
                        {
                            case SpecialArmorCrafts.Hide:
                                piece.M.Name = guardMaterial.Name + " hide";
                                piece.M.Hardness += 1;
                                break;
                            case SpecialArmorCrafts.Chain:
                                piece.M.Name = piece.M.Name + " chain";
                                piece.M.Hardness -= piece.M.Hardness * 0.3f;
                                break;
                            case SpecialArmorCrafts.Scale:
                                piece.M.Name = piece.M.Name + " scale";
                                piece.M.Hardness -= piece.M.Hardness * 0.2f;
                                break;
                        }

                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.RequiredSkill = SkillTypes.Plate;
                                item.UseSkill = SkillTypes.Plate;
                                item.UseSound = new EventSound("armorhitplate01", 400);
                                switch (armorType)
                                {
                                    case SpecialArmorCrafts.Chain:
                                        item.RequiredSkill = SkillTypes.Chain;
                                        item.UseSkill = SkillTypes.Chain;

                                        break;
                                    case SpecialArmorCrafts.Scale:
                                        item.RequiredSkill = SkillTypes.Scale;
                                        item.UseSkill = SkillTypes.Scale;

                                        break;
                                }
                                break;
                            case MaterialMakeUp.Leather:
                                item.RequiredSkill = SkillTypes.Leather;
                                item.UseSkill = SkillTypes.Leather;
                                if (armorType == SpecialArmorCrafts.Hide)
                                {
                                    item.RequiredSkill = SkillTypes.HideArmor;
                                    item.UseSkill = SkillTypes.HideArmor;
                                }
                                break;
                        }
                                                
                        // A fabric pair reads "<fabric name> Leggings". The fabric name replaced
                        // the material name above.
                        item.Name = piece.M.Name + " " + piece.Name;

                        // Leggings are worth 15, three times helmets, boots and gloves.
                        item.BaseWorth = 15;
                        // Initialize runs once the body, slot, size, name and worth are all set.
                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Glove

                // The glove case matches the leggings case except for the piece name Glove, the
                // Hands slot and worth 5.
                case ArmorTypes.Gloves:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();
                             
                        // As in every armor case, this roll gates the material, animal and fabric
                        // rows.
                        float rarity = MyMath.RandomNumber(0f, 1f);            
                        
                        // Gloves, like leggings, accept any make-up the culture and job allow.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor &&
                            rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp) && 
                            !aa.JobMaterialRestrictions.Contains(m.MakeUp)).ToList();
                        if (materials.Count == 0) return null;

                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                             
                        // All three crafts are possible, with the same leather or metal
                        // preconditions as in the other cases.
                        SpecialArmorCrafts armorType = CheckSpecialArmor(aa, ref guardMaterial, materials, true, true, true);
                        
                        Piece piece = new Piece("Glove");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        piece.Mass = 10;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        if (piece.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            piece.M.Name = guardMaterial.Name.Insert(0, animalName + " ");
                        }
                        if (piece.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            piece.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        item.Body.Add(piece);
                        
                        item.Type = ItemType.Clothing;
                        // Hands is also the WearType that every held weapon in Weapon sets, so
                        // gloves and weapons carry the same slot value.
                        item.WearType = WearType.Hands;
                        item.Size = 1;

                        switch (armorType)
                        {
                            case SpecialArmorCrafts.Hide:
                                piece.M.Name = guardMaterial.Name + " hide";
                                piece.M.Hardness += 1;
                                break;
                            case SpecialArmorCrafts.Chain:
                                piece.M.Name = piece.M.Name + " chain";
                                piece.M.Hardness -= piece.M.Hardness * 0.3f;
                                break;
                            case SpecialArmorCrafts.Scale:
                                piece.M.Name = piece.M.Name + " scale";
                                piece.M.Hardness -= piece.M.Hardness * 0.2f;
                                break;
                        }

                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.RequiredSkill = SkillTypes.Plate;
                                item.UseSkill = SkillTypes.Plate;
                                item.UseSound = new EventSound("armorhitplate01", 400);
                                switch (armorType)
                                {
                                    case SpecialArmorCrafts.Chain:
                                        item.RequiredSkill = SkillTypes.Chain;
                                        item.UseSkill = SkillTypes.Chain;

                                        break;
                                    case SpecialArmorCrafts.Scale:
                                        item.RequiredSkill = SkillTypes.Scale;
                                        item.UseSkill = SkillTypes.Scale;

                                        break;
                                }
                                break;
                            case MaterialMakeUp.Leather:
                                item.RequiredSkill = SkillTypes.Leather;
                                item.UseSkill = SkillTypes.Leather;
                                if (armorType == SpecialArmorCrafts.Hide)
                                {
                                    item.RequiredSkill = SkillTypes.HideArmor;
                                    item.UseSkill = SkillTypes.HideArmor;
                                }
                                break;
                        }
                                                

                        // A fabric glove reads "<fabric name> Glove"; a chain glove reads "<metal>
                        // chain Glove".
                        item.Name = piece.M.Name + " " + piece.Name;

                        item.BaseWorth = 5;
                        
                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Shield

                // A shield is built from a face and a strap. It uses fixed Shields skills instead
                // of the make-up switch, and it gets no special craft, suffix or hardness change.
                case ArmorTypes.Shield:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();
                             
                        // The face roll gates only the face material. The strap rolls again below.
                        float rarity = MyMath.RandomNumber(0f, 1f);


                        // Shield faces ignore MakeUpRestrictions and JobMaterialRestrictions. Only
                        // sophistication, UsedInShields and the rarity roll filter them, and no
                        // special craft is applied.
                        List<Material> guardMaterials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInShields && rarity >= m.Rarity).ToList();
                        // An empty face list returns null, as the other armor cases do.
                        if (guardMaterials.Count == 0) return null;
                        // Past this point, an empty strap or animal row list throws instead of
                        // returning null.
                        Material guardMaterial = guardMaterials[MyMath.RandomInt(0, guardMaterials.Count)].Copy();
                        
                        Piece piece = new Piece("Shield");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        piece.Mass = 15;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        
                        // The strap's Type and Mass are never assigned, so it keeps what the Piece
                        // constructor gives. Only the face is typed Defense.
                        Piece handle = new Piece("Strap");
                        // The strap re-rolls rarity, so its rarity band is independent of the
                        // face's.
                        rarity = MyMath.RandomNumber(0f, 1f);

                        // This list has no empty check. If no leather-and-hide armor material
                        // passes, indexing it throws instead of returning null.
                        List<Material> handleMaterials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor && rarity >= m.Rarity && !details.MakeUpRestrictions.Contains(m.MakeUp) && m.UsedInLeatherAndHides).ToList();
                        // The strap filter applies the culture's MakeUpRestrictions, which the
                        // face filter skips, but it does not apply aa.JobMaterialRestrictions.
                        Material handleMaterial = handleMaterials[MyMath.RandomInt(0, handleMaterials.Count)].Copy();
                        handle.M = handleMaterial;
                        handle.Craftsmanship = aa.Quality;
                        handle.Culture = aa.Creator;
                        // The filter above already requires UsedInLeatherAndHides, so this always
                        // holds and the strap always carries an animal prefix.
                        if (handle.M.UsedInLeatherAndHides)
                        {
                            // The animal rows are filtered by the strap's own roll, since rarity
                            // was reassigned above. A rare face can therefore carry a common strap
                            // animal.
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            handle.M.Name = handleMaterial.Name.Insert(0, animalName + " ");
                        }

                        // The face goes in first so Body[0] is the face and the name below comes
                        // from it.
                        item.Body.Add(piece);
                        // The strap is second, so Body[0] stays the face.
                        item.Body.Add(handle);

                        item.Type = ItemType.Clothing;
                        item.WearType = WearType.Arms;
                        // A shield is size 1.2, against 0.5 for a buckler.
                        item.Size = 1.2f;

                        // Block sounds exist only for metal and wood faces. Other make-ups keep
                        // the new Item's UseSound.
                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.UseSound = new EventSound("shieldblockmetal01", 300);
                                break;
                            case MaterialMakeUp.Wood:
                                item.UseSound = new EventSound("shieldblockwood01", 300);
                                break;
                        }

                        // The name comes from the face alone: "<face material> Shield". The
                        // strap's animal name never appears in it.
                        item.Name = piece.M.Name + " " + piece.Name;

                        // Because the make-up switch is skipped, a metal shield uses the Shields
                        // skill and never Plate, Chain or Scale.
                        item.UseSkill = SkillTypes.Shields;
                        item.RequiredSkill = SkillTypes.Shields;
                        // The buckler uses 0.9 and 0.15. The shield has the lower
                        // damage-after-block factor (0.8) and the lower block percentage (0.1).
                        item.BaseDamageAfterBlock = 0.8f;
                        item.BaseBlockPercentage = 0.1f;
                        // Worth 40 is the highest worth of any armor case. It is set before
                        // Initialize.
                        item.BaseWorth = 40;

                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Buckler

                // The buckler mirrors the shield: face plus strap, no special craft, fixed skills.
                // It has a lighter face, a smaller size, Bucklers skills and its own block
                // factors.
                case ArmorTypes.Buckler:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();

                        float rarity = MyMath.RandomNumber(0f, 1f);

                        // Buckler faces use the same filter as shields and ignore the culture and
                        // job make-up restrictions.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInShields && rarity >= m.Rarity).ToList();
                        // Only the face list is checked for empty; the strap draw below is not.
                        if (materials.Count == 0) return null;
                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();

                        Piece piece = new Piece("Buckler");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        // A buckler face has mass 3, against 15 for a shield.
                        piece.Mass = 3;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        
                        Piece handle = new Piece("Strap");
                        // The strap rolls independently of the face, as in the shield.
                        rarity = MyMath.RandomNumber(0f, 1f);

                        // Same strap rule as the shield: no empty check, so an empty list makes
                        // the index throw.
                        List<Material> handleMaterials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor && rarity >= m.Rarity && !details.MakeUpRestrictions.Contains(m.MakeUp) && m.UsedInLeatherAndHides).ToList();
                        Material handleMaterial = handleMaterials[MyMath.RandomInt(0, handleMaterials.Count)].Copy();
                        handle.M = handleMaterial;
                        handle.Craftsmanship = aa.Quality;
                        handle.Culture = aa.Creator;
                        if (handle.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            handle.M.Name = handleMaterial.Name.Insert(0, animalName + " ");
                        }

                        item.Body.Add(piece);
                        // Face first, strap second, so the name and the sound switch both read the
                        // face.
                        item.Body.Add(handle);

                        item.Type = ItemType.Clothing;
                        item.WearType = WearType.Arms;
                        // Size 0.5 against 1.2 for the shield.
                        item.Size = 0.5f;

                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.UseSound = new EventSound("shieldblockmetal01", 300);
                                break;
                            case MaterialMakeUp.Wood:
                                item.UseSound = new EventSound("shieldblockwood01", 300);
                                break;
                        }

                        // The name reads "<face material> Buckler".
                        item.Name = piece.M.Name + " " + piece.Name; 
                        
                        // Both skills are fixed, as for shields, so the material make-up has no
                        // effect on them.
                        item.UseSkill = SkillTypes.Bucklers;
                        item.RequiredSkill = SkillTypes.Bucklers;
                        item.BaseDamageAfterBlock = 0.9f;
                        item.BaseBlockPercentage = 0.15f;
                        // Worth 25, below the shield's 40.
                        item.BaseWorth = 25;

                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Breast Plate

                // The breast plate has a plate piece plus a strap. It uses the make-up skill
                // switch like the single-piece cases and has worth 35.
                case ArmorTypes.BreastPlate:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();
                             
                        // This roll gates only the plate. The strap takes a new roll below.
                        float rarity = MyMath.RandomNumber(0f, 1f);            
                        
                        // Fabric and leather are excluded, so the drawn material is never leather.
                        // CheckSpecialArmor can return Hide here only when aa.MakeHide is set, and
                        // random crafts can only be chain or scale on metal.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor &&
                            rarity >= m.Rarity && m.MakeUp != MaterialMakeUp.Fabric && m.MakeUp != MaterialMakeUp.Leather && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp) && 
                            !aa.JobMaterialRestrictions.Contains(m.MakeUp)).ToList();
                        // With fabric and leather removed, a culture limited to those make-ups
                        // gets null here.
                        if (materials.Count == 0) return null;

                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                             
                        SpecialArmorCrafts armorType = CheckSpecialArmor(aa, ref guardMaterial, materials, true, true, true);
                        
                        Piece piece = new Piece("Breast Plate");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        // The plate gets no animal prefix step, unlike the single-piece cases. A
                        // leather plate would keep its bare drawn name.
                        piece.Mass = 10;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        
                        // The strap is a separate piece with its own roll. It is added after the
                        // plate, so Body[0] stays the plate and the name comes from the plate
                        // material.
                        Piece handle = new Piece("Strap");
                        // The strap roll replaces the plate roll, so the strap's material and
                        // animal rows are gated independently.
                        rarity = MyMath.RandomNumber(0f, 1f);

                        // Same strap rule as the shield: no empty check before the index.
                        List<Material> handleMaterials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor && rarity >= m.Rarity && !details.MakeUpRestrictions.Contains(m.MakeUp) && m.UsedInLeatherAndHides).ToList();
                        Material handleMaterial = handleMaterials[MyMath.RandomInt(0, handleMaterials.Count)].Copy();
                        handle.M = handleMaterial;
                        handle.Craftsmanship = aa.Quality;
                        handle.Culture = aa.Creator;
                        if (handle.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            // Only the strap gets an animal prefix in this case.
                            handle.M.Name = handleMaterial.Name.Insert(0, animalName + " ");
                        }

                        item.Body.Add(piece);
                        // Plate first, strap second, so Body[0] is the plate and the name below
                        // reads it.
                        item.Body.Add(handle);

                        item.Type = ItemType.Clothing;
                        // Torso is shared with the tunic.
                        item.WearType = WearType.Torso;
                        item.Size = 1;

                        switch (armorType)
                        {
                            case SpecialArmorCrafts.Hide:
                                piece.M.Name = guardMaterial.Name + " hide";
                                piece.M.Hardness += 1;
                                break;
                            case SpecialArmorCrafts.Chain:
                                piece.M.Name = piece.M.Name + " chain";
                                piece.M.Hardness -= piece.M.Hardness * 0.3f;
                                break;
                            case SpecialArmorCrafts.Scale:
                                piece.M.Name = piece.M.Name + " scale";
                                piece.M.Hardness -= piece.M.Hardness * 0.2f;
                                break;
                        }

                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.RequiredSkill = SkillTypes.Plate;
                                item.UseSkill = SkillTypes.Plate;
                                item.UseSound = new EventSound("armorhitplate01", 400);
                                switch (armorType)
                                {
                                    case SpecialArmorCrafts.Chain:
                                        item.RequiredSkill = SkillTypes.Chain;
                                        item.UseSkill = SkillTypes.Chain;

                                        break;
                                    case SpecialArmorCrafts.Scale:
                                        item.RequiredSkill = SkillTypes.Scale;
                                        item.UseSkill = SkillTypes.Scale;

                                        break;
                                }
                                break;
                            case MaterialMakeUp.Leather:
                                item.RequiredSkill = SkillTypes.Leather;
                                item.UseSkill = SkillTypes.Leather;
                                if (armorType == SpecialArmorCrafts.Hide)
                                {
                                    item.RequiredSkill = SkillTypes.HideArmor;
                                    item.UseSkill = SkillTypes.HideArmor;
                                }
                                break;
                        }
                                                

                        // A chain plate reads "<metal> chain Breast Plate". The strap name is not
                        // part of it.
                        item.Name = piece.M.Name + " " + piece.Name;

                        // Worth 35. The strap adds nothing to this figure here.
                        item.BaseWorth = 35;
                        item.Initialize();

                        return item;
                    }

                #endregion

                #region Tunic

                // A tunic is a single fabric or leather piece in the Torso slot, worth 30, with
                // metal possible only when a chain or scale craft is forced.
                case ArmorTypes.Tunic:
                    {
                        var details = MonsterTemplate.Template(aa.Creator).CraftsDetails;
                        Item item = new Item();
                     
                        // The one roll gates the material, the animal rows and the fabric rows.
                        float rarity = MyMath.RandomNumber(0f, 1f);            
       
                        // A tunic is fabric or leather, unless aa forces chain or scale. In that
                        // case the make-up clause passes for every material, metal included.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInArmor && rarity >= m.Rarity &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp) && (
                            m.MakeUp == MaterialMakeUp.Fabric ||
                            m.MakeUp == MaterialMakeUp.Leather || 
                            aa.MakeChain ||
                            aa.MakeScale) && 
                            !aa.JobMaterialRestrictions.Contains(m.MakeUp)).ToList();
                        // With neither MakeChain nor MakeScale set, null here means no fabric or
                        // leather armor material passed the culture, job, sophistication and
                        // rarity filters.
                        if (materials.Count == 0) return null;
                        // With MakeChain or MakeScale set, this draw may already be metal, and
                        // CheckSpecialArmor then keeps it. A fabric or leather draw is swapped for
                        // a metal entry from the same list.
                        Material guardMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();                        
                    
                        // Without MakeChain or MakeScale no metal is drawn, so the only random
                        // craft a tunic can get is hide on a leather draw.
                        SpecialArmorCrafts armorType = CheckSpecialArmor(aa, ref guardMaterial, materials, true, true, true);

                        Piece piece = new Piece("Tunic");
                        piece.M = guardMaterial;
                        piece.Type = PieceType.Defense;
                        piece.Mass = 10;
                        piece.Craftsmanship = aa.Quality;
                        piece.Culture = aa.Creator;
                        // Tunics test MakeUp == Leather for the animal prefix, where the other
                        // cases test UsedInLeatherAndHides.
                        if (piece.M.MakeUp == MaterialMakeUp.Leather)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            // Only a Leather make-up gets the prefix here. A material flagged
                            // UsedInLeatherAndHides with another make-up keeps its plain name in a
                            // tunic.
                            piece.M.Name = guardMaterial.Name.Insert(0, animalName + " ");
                        }
                        if (piece.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            piece.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        item.Body.Add(piece);

                        item.Type = ItemType.Clothing;
                        // Torso is the same slot the breast plate sets.
                        item.WearType = WearType.Torso;
                        item.Size = 1;

                        switch (armorType)
                        {
                            case SpecialArmorCrafts.Hide:
                                piece.M.Name = guardMaterial.Name + " hide";
                                piece.M.Hardness += 1;
                                break;
                            case SpecialArmorCrafts.Chain:
                                piece.M.Name = piece.M.Name + " chain";
                                piece.M.Hardness -= piece.M.Hardness * 0.3f;
                                break;
                            case SpecialArmorCrafts.Scale:
                                piece.M.Name = piece.M.Name + " scale";
                                piece.M.Hardness -= piece.M.Hardness * 0.2f;
                                break;
                        }

                        switch (piece.M.MakeUp)
                        {
                            case MaterialMakeUp.Metal:
                                item.RequiredSkill = SkillTypes.Plate;
                                item.UseSkill = SkillTypes.Plate;
                                item.UseSound = new EventSound("armorhitplate01", 400);
                                switch (armorType)
                                {
                                    case SpecialArmorCrafts.Chain:
                                        item.RequiredSkill = SkillTypes.Chain;
                                        item.UseSkill = SkillTypes.Chain;

                                        break;
                                    case SpecialArmorCrafts.Scale:
                                        item.RequiredSkill = SkillTypes.Scale;
                                        item.UseSkill = SkillTypes.Scale;

                                        break;
                                }
                                break;
                            case MaterialMakeUp.Leather:
                                item.RequiredSkill = SkillTypes.Leather;
                                item.UseSkill = SkillTypes.Leather;
                                if (armorType == SpecialArmorCrafts.Hide)
                                {
                                    item.RequiredSkill = SkillTypes.HideArmor;
                                    item.UseSkill = SkillTypes.HideArmor;
                                }
                                break;
                        }
                                                
                        // A fabric tunic reads "<fabric name> Tunic"; a leather hide tunic reads
                        // "<animal> <material> hide Tunic".
                        item.Name = piece.M.Name + " " + piece.Name;

                        // Worth 30, between the breast plate (35) and the leggings (15).
                        item.BaseWorth = 30;
                        item.Initialize();

                        return item;
                    }

                #endregion

                // Types with no case return an empty Item, not null.
                default:
                    return new Item();
            }
        }

        /// <summary>
        /// These sizes are kept apart from the Size each Weapon case sets. A change in one is not
        /// seen by the other.
        /// </summary>
        public static float GetWeaponSize(WeaponTypes type)
        {
            // A plain lookup with no draws. Several entries equal the Size their Weapon cases set:
            // Claymore 2.7, Dagger 0.5, Maul 2.7, Xiphos 0.9.
            switch (type)
            {
                case WeaponTypes.BallAndChain:
                    return 1.5f;
                case WeaponTypes.Baselard:
                    return 0.65f;
                case WeaponTypes.BastardSword:
                    return 1.7f;
                case WeaponTypes.BattleAxe:
                    return 1.7f;
                case WeaponTypes.BroadSword:
                    return 1.25f;
                case WeaponTypes.ChainWhip:
                    return 1;
                case WeaponTypes.Claymore:
                    return 2.7f;
                case WeaponTypes.Club:
                    return 0.7f;
                case WeaponTypes.Dagger:
                    return 0.5f;
                case WeaponTypes.Falchion:
                    return 1.5f;
                case WeaponTypes.Flail:
                    return 1.2f;
                case WeaponTypes.GreatAxe:
                    return 2.7f;
                case WeaponTypes.GreatSword:
                    return 2.5f;
                case WeaponTypes.Hammer:
                    return 0.7f;
                case WeaponTypes.HandAxe:
                    return 1;
                case WeaponTypes.Knife:
                    return 900f;
                case WeaponTypes.KnightsSword:
                    return 0.8f;
                case WeaponTypes.LargeClub:
                    return 3;
                case WeaponTypes.LongBow:
                    return 1.3f;
                case WeaponTypes.LongSword:
                    return 1.5f;
                case WeaponTypes.Mace:
                    return 0.9f;
                case WeaponTypes.Maul:
                    return 2.7f;
                case WeaponTypes.MorningStar:
                    return 1;
                case WeaponTypes.Scimitar:
                    return 1.4f;
                case WeaponTypes.ShortBow:
                    return 1.3f;
                case WeaponTypes.ShortSword:
                    return 0.7f;
                case WeaponTypes.Sling:
                    return 0.8f;
                case WeaponTypes.Spear:
                    return 2;
                case WeaponTypes.Staff:
                    return 2.5f;
                case WeaponTypes.StaffSling:
                    return 2;
                case WeaponTypes.WarHammer:
                    return 1.7f;
                case WeaponTypes.Whip:
                    return 1;
                case WeaponTypes.Xiphos:
                    return 0.9f;
            }
            return 900f;
        }
       
        /// <summary>
        /// Builds one weapon or ammunition item for wa.Type. Larger variants call this method for a
        /// base type and then override mass, damage, size, name and skills, so they depend on the
        /// base case's body order. Unlike Armor, no material draw checks for an empty list. A
        /// culture that can work no material for a piece makes the index throw. Types with no case
        /// return an empty Item.
        /// </summary>
        public static Item Weapon(WeaponAttributes wa)
        {
            bool useFaceted = false;
            // The cases either build pieces from scratch or call Weapon for a base type and
            // override it. The recursive calls pass only Type, Quality and Creator, so
            // CreateFromParameters and Materials never reach the base case.
            switch (wa.Type)
            {
                #region Ranged

                case WeaponTypes.LongBow:
                    {
                        // The long bow is a short bow with overrides. Body[0] there is the limb,
                        // so the name comes from the limb material.
                        var weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortBow, Quality = wa.Quality, Creator = wa.Creator});
                        // The name comes from the limb, with no animal prefix, since the short bow
                        // applies prefixes only to the riser.
                        weapon.Name = weapon.Body[0].M.Name + " Long Bow";
                        // Damage 11 replaces the short bow's 8. Size 1.3 replaces 0.75 and matches
                        // GetWeaponSize for a long bow.
                        weapon.BaseDamage = 11;
                        weapon.Size = 1.3f;
                        // Initialize runs again after the damage and size overrides. Skills and
                        // worth are set after it.
                        weapon.Initialize();
                        // The short bow sets only UseSkill, so RequiredSkill is first set here.
                        weapon.RequiredSkill = SkillTypes.Archery;
                        weapon.UseSkill = SkillTypes.Archery;
                        // AmmoType, UsesAmmo, the extra hand and the sounds carry over unchanged
                        // from the short bow. Worth 25 replaces 15.
                        weapon.BaseWorth = 25;                        
                        return weapon;
                    }

                #endregion

                #region Whip

                case WeaponTypes.Whip:
                    {
                        // Every from-scratch weapon case starts this way: culture template, empty
                        // Item, then one rarity roll per piece.
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                      
                        float rarity = MyMath.RandomNumber(0f, 1f);                
                      
                        // Whip parts are leather only, with no UsedInWeapons check.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // There is no empty check. A culture whose MakeUpRestrictions include
                        // Leather leaves this list empty, and the index throws.
                        Material strapMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece handle = new Piece("Strap");
                        handle.M = strapMaterial;
                        // The strap is the striking piece. It is typed as a blade, gains one
                        // hardness and takes its Sharpness from quality.
                        handle.M.Hardness += 1;
                        if (handle.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            // The prefix goes on the strap's shared material object, so
                            // strapMaterial and handle.M both carry it.
                            handle.M.Name = strapMaterial.Name.Insert(0, animalName + " ");
                        }
                        handle.Craftsmanship = wa.Quality;
                        // Striking pieces take quality as both Craftsmanship and Sharpness. Grips
                        // take it as Density and Craftsmanship instead.
                        handle.Sharpness = wa.Quality;
                        handle.Type = PieceType.Blade;

                        // Each piece re-rolls rarity, so the strap and the grip fall in
                        // independent rarity bands. Each animal prefix uses the roll of its own
                        // piece.
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // The grip filter is the same leather-only filter, run under the new roll.
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        // The grip gets Density and Craftsmanship but no Type or Mass.
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        weapon.Body.Add(handle);
                        weapon.Body.Add(grip);

                        // Base damage 12 and accuracy 0.9 give the whip the accuracy of the chain
                        // whip but less damage.
                        weapon.BaseDamage = 12;
                        weapon.Size = 1;
                        weapon.BaseAccuracy = 0.9f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        // The name comes from the strap, which by now carries its animal prefix.
                        weapon.Name = handle.M.Name + " whip";

                        // Both skills are set here, matching SkillFor for whips.
                        weapon.UseSkill = SkillTypes.Whips;
                        weapon.RequiredSkill = SkillTypes.Whips;

                        // Initialize runs before BaseWorth and the sounds are set, the reverse of
                        // the Armor order.
                        weapon.Initialize();

                        weapon.BaseWorth = 30;

                        weapon.UseSound = new EventSound("daggerswipe01", 300); 
                        weapon.StruckSound = new EventSound("whip", 0);

                        return weapon;
                    }

                // The chain whip swaps the leather strap for a metal chain as the striking piece
                // and keeps a leather grip. It has damage 14 and worth 60.
                case WeaponTypes.ChainWhip:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                        
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                       
                        // The chain is metal, so it gets no animal prefix.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Metal &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // A culture whose restrictions include Metal leaves this list empty, and
                        // the index throws.
                        Material chainMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        // The chain gets no hardness bonus, unlike the leather whip strap.
                        Piece handle = new Piece("Chain");
                        handle.M = chainMaterial;
                        handle.Craftsmanship = wa.Quality;
                        handle.Sharpness = wa.Quality;
                        handle.Type = PieceType.Blade;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        weapon.Body.Add(handle);
                        weapon.Body.Add(grip);

                        weapon.BaseDamage = 14;
                        weapon.Size = 1f;
                        weapon.BaseAccuracy = 0.9f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        // The name comes from the chain metal, which has no prefix step: "<metal>
                        // chain whip".
                        weapon.Name = handle.M.Name + " chain whip";

                        weapon.UseSkill = SkillTypes.Whips;
                        weapon.RequiredSkill = SkillTypes.Whips;

                        weapon.Initialize();

                        // Worth 60 is double the leather whip's 30.
                        weapon.BaseWorth = 60;

                        weapon.UseSound = new EventSound("chainswipe01", 300); 
                        weapon.StruckSound = new EventSound("hitthud", 0);

                        return weapon;
                    }

                #endregion


                #region Mace

                // The mace has three pieces: a metal shaft, a blade-flagged head and a leather
                // grip, each under its own roll.
                case WeaponTypes.Mace:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                        
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                        
                        // The mace shaft is metal. The flail, ball and chain, hammer, hand axe and
                        // spear use wood.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Metal &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // A culture barred from Metal makes this index throw, as the mace shaft
                        // has no other make-up allowed.
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        // Heads are drawn from UsedInBlades materials of any make-up.
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material headMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece head = new Piece("Flanged mace head");
                        head.M = headMaterial;
                        head.Mass = 1.7f;
                        head.Density = wa.Quality;
                        head.Craftsmanship = wa.Quality;
                        // The head is typed Shaft, the same type given to the bow limb, the staff
                        // shaft, rocks and sling pouches, rather than Blade or Point.
                        head.Type = PieceType.Shaft;
                        // Only shaft and head get Culture here. The grip's Culture is left as the
                        // Piece constructor gives it.
                        pole.Culture = head.Culture = wa.Creator;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        // Body order is shaft, head, grip. The name uses the head material.
                        weapon.Body.Add(pole);
                        weapon.Body.Add(head);
                        weapon.Body.Add(grip);

                        weapon.BaseDamage = 7;
                        weapon.Size = 0.9f;
                        weapon.BaseAccuracy = 0.85f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        // The name reads "<head material> mace".
                        weapon.Name = head.M.Name + " mace";

                        // Both skills are set, matching SkillFor for maces.
                        weapon.UseSkill = SkillTypes.MacesAndFlails;
                        weapon.RequiredSkill = SkillTypes.MacesAndFlails;

                        weapon.Initialize();

                        weapon.BaseWorth = 10;

                        weapon.UseSound = new EventSound("clubswipe01", 300); 
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                #endregion

                #region Morning Star

                // The morning star repeats the mace build with a spiked ball head. It has damage
                // 8, size 1 and worth 28.
                case WeaponTypes.MorningStar:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                         
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                      
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Metal &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // The shaft is metal, as in the mace.
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material headMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece head = new Piece("Spiked ball");
                        head.M = headMaterial;
                        head.Mass = 1.7f;
                        head.Density = wa.Quality;
                        head.Craftsmanship = wa.Quality;
                        head.Type = PieceType.Shaft;
                        pole.Culture = head.Culture = wa.Creator;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        weapon.Body.Add(pole);
                        weapon.Body.Add(head);
                        weapon.Body.Add(grip);

                        weapon.BaseDamage = 8;
                        weapon.Size = 1;
                        weapon.BaseAccuracy = 0.85f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        // The name reads "<head material> morning star".
                        weapon.Name = head.M.Name + " morning star";

                        weapon.UseSkill = SkillTypes.MacesAndFlails;
                        weapon.RequiredSkill = SkillTypes.MacesAndFlails;

                        weapon.Initialize();

                        weapon.BaseWorth = 28;

                        weapon.UseSound = new EventSound("clubswipe01", 300); 
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                #endregion

                #region Flail

                // The flail has four pieces: wooden handle, metal link, blade-flagged head and
                // leather grip, with four independent rolls.
                case WeaponTypes.Flail:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                       
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                       
                        // The flail handle is wood, the link metal, and the head any UsedInBlades
                        // material.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material handleMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Handle");
                        pole.M = handleMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Metal &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // A culture barred from Metal makes this index throw, even though the
                        // handle is wood.
                        Material linkMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece link = new Piece("Chain Link");
                        link.M = linkMaterial;
                        // The link gets only Craftsmanship, with no Density, Type or Mass.
                        link.Craftsmanship = wa.Quality;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material headMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece head = new Piece("Spiked shaft");
                        head.M = headMaterial;
                        head.Mass = 1.7f;
                        head.Density = wa.Quality;
                        head.Craftsmanship = wa.Quality;
                        head.Type = PieceType.Shaft;
                        // Handle and head get Culture here; link and grip do not.
                        pole.Culture = head.Culture = wa.Creator;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        // Body order is handle, chain link, head, grip. The name comes from the
                        // head.
                        weapon.Body.Add(pole);
                        weapon.Body.Add(link);
                        weapon.Body.Add(head);
                        weapon.Body.Add(grip);

                        // Damage 6 is the lowest of the chain-and-head weapons. The ball and chain
                        // has 12.
                        weapon.BaseDamage = 6;
                        weapon.Size = 1.2f;
                        weapon.BaseAccuracy = 0.85f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        weapon.Name = head.M.Name + " flail";

                        weapon.UseSkill = SkillTypes.MacesAndFlails;
                        weapon.RequiredSkill = SkillTypes.MacesAndFlails;

                        weapon.Initialize();

                        // Worth 9.
                        weapon.BaseWorth = 9;

                        weapon.UseSound = new EventSound("clubswipe01", 300); 
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                #endregion

                #region Ball and chain

                // The ball and chain repeats the flail's four-piece build with a spiked ball head.
                // It has damage 12, size 1.5 and a heavier struck sound.
                case WeaponTypes.BallAndChain:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                         
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                     
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // The handle is wood, as in the flail. A culture barred from Wood makes
                        // this index throw.
                        Material handleMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Handle");
                        pole.M = handleMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Metal &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material chainMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece link = new Piece("Chain");
                        link.M = chainMaterial;
                        link.Craftsmanship = wa.Quality;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material headMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece head = new Piece("Spiked ball");
                        head.M = headMaterial;
                        head.Mass = 1.7f;
                        head.Density = wa.Quality;
                        head.Craftsmanship = wa.Quality;
                        head.Type = PieceType.Shaft;
                        pole.Culture = head.Culture = wa.Creator;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        // Body order is handle, chain, head, grip, the same as the flail.
                        weapon.Body.Add(pole);
                        weapon.Body.Add(link);
                        weapon.Body.Add(head);
                        weapon.Body.Add(grip);
                        
                        // The ball and chain has the heaviest base damage of the chain weapons
                        // (12, against 6 for the flail) and the lowest accuracy (0.8).
                        weapon.BaseDamage = 12;
                        weapon.Size = 1.5f;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        // The name reads "<head material> ball and chain".
                        weapon.Name = head.M.Name + " ball and chain";

                        weapon.UseSkill = SkillTypes.MacesAndFlails;
                        weapon.RequiredSkill = SkillTypes.MacesAndFlails;

                        weapon.Initialize();

                        // Worth 40.
                        weapon.BaseWorth = 40;

                        weapon.UseSound = new EventSound("clubswipe01", 300);
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                #endregion

                #region War Hammer

                // The plain hammer is also the base that WarHammer and Maul rebuild and then
                // adjust through Body[1].
                case WeaponTypes.Hammer:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                        
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                       
                        // The shaft must be wood. A culture barred from Wood makes this index
                        // throw.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material headMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece head = new Piece("Hammer head");
                        head.M = headMaterial;
                        head.Mass = 1.7f;
                        head.Density = wa.Quality;
                        head.Craftsmanship = wa.Quality;
                        head.Type = PieceType.Shaft;
                        pole.Culture = head.Culture = wa.Creator;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        weapon.Body.Add(pole);
                        weapon.Body.Add(head);
                        weapon.Body.Add(grip);

                        // Damage 5 and size 0.7. The war hammer raises these to 9 and 1.7, the
                        // maul to 14 and 2.7.
                        weapon.BaseDamage = 5;
                        weapon.Size = 0.7f;
                        weapon.BaseAccuracy = 0.85f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        weapon.Name = head.M.Name + " hammer";

                        // Only UseSkill is set here. WarHammer sets RequiredSkill itself after
                        // building from this case.
                        weapon.UseSkill = SkillTypes.ClubsAndHammers;

                        weapon.Initialize();

                        // Worth 7. WarHammer replaces it with 28 and Maul with 45.
                        weapon.BaseWorth = 7;

                        // These sounds carry over to WarHammer, which does not set its own. Maul
                        // replaces both.
                        weapon.UseSound = new EventSound("clubswipe01", 300); 
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                case WeaponTypes.WarHammer:
                    {
                        // A new hammer is built on each call, so every war hammer draws its shaft,
                        // head and grip materials afresh.
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.Hammer, Quality = wa.Quality, Creator = wa.Creator});
                        // Body[1] is the hammer head in the Hammer case's order (shaft, head,
                        // grip). Reordering that case changes which piece gets this mass and which
                        // material names the weapon.
                        weapon.Body[1].Mass = 3;
                        // Damage 9 and size 1.7. The size matches GetWeaponSize for a war hammer.
                        weapon.BaseDamage = 9;
                        weapon.Size = 1.7f;
                        weapon.Name = weapon.Body[1].M.Name + " war hammer";
                        // Initialize runs again after the mass, damage and size overrides.
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.ClubsAndHammers;
                        // The war hammer keeps the plain hammer's clubs-and-hammers skill and adds
                        // RequiredSkill.
                        weapon.UseSkill = SkillTypes.ClubsAndHammers;                        
                        weapon.BaseWorth = 28;
                        // SpeedPenalty is truncated to int. With G.Base_Attack_Delay_Penalty at
                        // 1000 this gives 50; at 30 it gives 1, from 1.5.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .05f);
                        return weapon;
                    }

                case WeaponTypes.Maul:
                    {
                        // The maul is also built from a fresh hammer, with the heavier head and
                        // the large-club skill.
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.Hammer, Quality = wa.Quality, Creator = wa.Creator});
                        // As for the war hammer, Body[1] is the head; it gets mass 5 against 1.7
                        // in the plain hammer.
                        weapon.Body[1].Mass = 5;
                        // Damage 14 and size 2.7. The size matches GetWeaponSize for a maul.
                        weapon.BaseDamage = 14;
                        weapon.Size = 2.7f;
                        weapon.Name = weapon.Body[1].M.Name + " maul";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.LargeClubsAndHammers;
                        weapon.UseSkill = SkillTypes.LargeClubsAndHammers;
                        weapon.BaseWorth = 45;
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .05f);
                        // The maul replaces the hammer's swipe and struck sounds with the larger
                        // ones.
                        weapon.UseSound = new EventSound("bigclubswipe01", 500);
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                #endregion


                #region Hand Axe

                // The hand axe has a wooden shaft, a blade-flagged axe head and a leather grip.
                // BattleAxe and GreatAxe rebuild it.
                case WeaponTypes.HandAxe:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                     
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                        
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // The shaft must be wood. A culture barred from Wood makes this index
                        // throw.
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material bladeMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece blade = new Piece("Axe head");
                        blade.M = bladeMaterial;
                        // The axe head is heavier (4) than the mace and hammer heads (1.7).
                        blade.Mass = 4;
                        blade.Sharpness = wa.Quality;
                        blade.Craftsmanship = wa.Quality;
                        // The axe head is typed Blade and gets Sharpness, unlike the mace and
                        // hammer heads, which are typed Shaft.
                        blade.Type = PieceType.Blade;
                        pole.Culture = blade.Culture = wa.Creator;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        weapon.Body.Add(pole);
                        weapon.Body.Add(blade);
                        weapon.Body.Add(grip);

                        weapon.BaseDamage = 8;
                        weapon.Size = 1;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        // The name comes from the head: "<head material> hand axe".
                        weapon.Name = blade.M.Name + " hand axe";

                        // Only UseSkill is set. BattleAxe and GreatAxe set RequiredSkill after
                        // building from this case.
                        weapon.UseSkill = SkillTypes.Axes;

                        weapon.Initialize();

                        weapon.BaseWorth = 16;
                        // The hand axe has a positive penalty, 50 at a base of 1000. BattleAxe and
                        // GreatAxe replace it with their own.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .05f);
                        weapon.UseSound = new EventSound("axeswipe01", 300); 
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                #endregion

                #region Battle Axe

                case WeaponTypes.BattleAxe:
                    {
                        // A fresh hand axe is built, so every battle axe draws new materials.
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.HandAxe, Quality = wa.Quality, Creator = wa.Creator});
                        // Body[0] in the hand axe is the shaft (order shaft, blade, grip). This
                        // mass and the name apply to the shaft piece.
                        weapon.Body[0].Mass = 1.8f;
                        // Damage 12 against the hand axe's 8. Size 1.7 matches GetWeaponSize for a
                        // battle axe.
                        weapon.BaseDamage = 12;
                        weapon.Size = 1.7f;
                        weapon.Name = weapon.Body[0].M.Name + " battle axe";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.Axes;
                        weapon.UseSkill = SkillTypes.Axes;                        
                        weapon.BaseWorth = 35;
                        // With G.Base_Attack_Delay_Penalty at 1000 this is 70. The great axe below
                        // uses 0.2, giving 200.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .07f);
                        // No sounds are set, so the hand axe's swipe and struck sounds remain.
                        return weapon;
                    }

                #endregion

                #region Great Axe

                case WeaponTypes.GreatAxe:
                    {
                        // The great axe is also built from a fresh hand axe.
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.HandAxe, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 1.8f;
                        // Damage 16 is the highest base damage of any Weapon case. Worth 35 equals
                        // the battle axe's.
                        weapon.BaseDamage = 16;
                        weapon.Size = 2.7f;
                        weapon.Name = weapon.Body[0].M.Name + " great axe";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.LargeAxes;
                        weapon.UseSkill = SkillTypes.LargeAxes;                        
                        weapon.BaseWorth = 35;
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .2f);
                        // The great axe takes the big swipe sound and its own struck sound in
                        // place of the hand axe's.
                        weapon.UseSound = new EventSound("bigclubswipe01", 500);
                        weapon.StruckSound = new EventSound("axehit01", 0);
                        return weapon;
                    }

                #endregion

                #region Spear

                // The spear has a wooden shaft, a blade-flagged point and a leather grip.
                case WeaponTypes.Spear:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                        
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                       
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // A culture barred from Wood makes this index throw.
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material pointMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy(); 
                        Piece point = new Piece("Spear Point");
                        point.M = pointMaterial;
                        // The point mass is 4, the same as the axe head.
                        point.Mass = 4;
                        point.Sharpness = wa.Quality;
                        point.Craftsmanship = wa.Quality;
                        // The spear's striking piece is typed as a point rather than a blade.
                        point.Type = PieceType.Point;
                        pole.Culture = point.Culture = wa.Creator;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        grip.Density = wa.Quality;
                        grip.Craftsmanship = wa.Quality;

                        weapon.Body.Add(pole);
                        weapon.Body.Add(point);
                        weapon.Body.Add(grip);

                        weapon.BaseDamage = 8;
                        weapon.Size = 2;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;

                        // The name comes from the point: "<point material> spear".
                        weapon.Name = point.M.Name + " spear";

                        // Only UseSkill is set for the spear.
                        weapon.UseSkill = SkillTypes.Spears;

                        weapon.Initialize();

                        // Worth 30.
                        weapon.BaseWorth = 30;
                        // With a base of 1000 this is 100, the same as the staff.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .1f);
                        weapon.UseSound = new EventSound("spearswipe01", 400); 
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                #endregion

                #region Sling

                // The sling has a leather cord and a leather pouch, rolled separately, and it
                // fires rocks.
                case WeaponTypes.Sling:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                       
                        float rarity = MyMath.RandomNumber(0f, 1f);                                         

                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // Both pieces are leather only, so a culture barred from Leather makes
                        // this index throw.
                        Material cordMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece cord = new Piece("Cord");
                        cord.M = cordMaterial;
                        if (cord.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            cord.M.Name = cordMaterial.Name.Insert(0, animalName + " ");
                        }
                        cord.Density = wa.Quality;
                        cord.Craftsmanship = wa.Quality;
                        
                        // The pouch rolls again, so cord and pouch may come from different
                        // leathers and carry different animals.
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material pouchMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pouch = new Piece("Pouch");
                        pouch.M = pouchMaterial;
                        if (pouch.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            pouch.M.Name = pouchMaterial.Name.Insert(0, animalName + " ");
                        }
                        pouch.Craftsmanship = wa.Quality;
                        // The pouch, not the cord, is the Shaft-typed piece.
                        pouch.Type = PieceType.Shaft;
                        pouch.Density = wa.Quality;
                        pouch.Mass = 0.3f;
                        // Both sling pieces get Culture here.
                        cord.Culture = pouch.Culture = wa.Creator;

                        weapon.Body.Add(cord);
                        weapon.Body.Add(pouch);

                        weapon.BaseDamage = 4;
                        weapon.Size = 0.8f;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;
                        // The name comes from the cord: "<animal> <leather> sling" when the cord
                        // carries a prefix.
                        weapon.Name = cord.M.Name + " sling";
                        weapon.Initialize();
                        // Rocks carry StackType.Rock (see the Rock case), which is what this
                        // AmmoType names.
                        weapon.AmmoType = StackType.Rock;
                        weapon.UsesAmmo = true;
                        // Only UseSkill is set. The staff sling below sets RequiredSkill as well.
                        weapon.UseSkill = SkillTypes.Slings;                        
                        weapon.BaseWorth = 10;
                        // The minus applies before the int cast, so the penalty is negative. A
                        // base of 1000 gives -200, and 63 gives -12, since -12.6 truncates toward
                        // zero.
                        weapon.SpeedPenalty = (int)-(G.Base_Attack_Delay_Penalty * .2f);
                        weapon.UseSound = new EventSound("slingsswing", 1200); 
                        weapon.StruckSound = new EventSound("rockhit", 300);
                        weapon.MissSound = new EventSound("whoosh1", 200);

                        return weapon;
                    }

                #endregion

                #region Staff Sling

                // The staff sling adds a wooden staff to the sling's cord and pouch. It has a
                // heavier pouch, damage 8 and size 2.
                case WeaponTypes.StaffSling:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                        
                        float rarity = MyMath.RandomNumber(0f, 1f);                                         
                     
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material cordMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece cord = new Piece("Cord");
                        cord.M = cordMaterial;
                        if (cord.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            cord.M.Name = cordMaterial.Name.Insert(0, animalName + " ");
                        }
                        cord.Density = wa.Quality;
                        cord.Craftsmanship = wa.Quality;
                        
                        // The pouch has its own roll, as in the plain sling.
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Leather &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material pouchMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pouch = new Piece("Pouch");
                        pouch.M = pouchMaterial;
                        if (pouch.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            pouch.M.Name = pouchMaterial.Name.Insert(0, animalName + " ");
                        }

                        // A third roll for the staff, giving three independent rarity bands in
                        // all.
                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        // A culture barred from Wood makes this index throw.
                        Material staffMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        // This is the staff piece. Body order is cord, staff, pouch, and the name
                        // comes from the staff.
                        Piece staff = new Piece("Staff");
                        staff.M = staffMaterial;
                        staff.Density = wa.Quality;
                        staff.Craftsmanship = wa.Quality;
                        // The pouch fields are set here, after the staff draw. The pouch is 1.5 in
                        // mass against 0.3 for the plain sling.
                        pouch.Craftsmanship = wa.Quality;
                        pouch.Type = PieceType.Shaft;
                        pouch.Density = wa.Quality;
                        pouch.Mass = 1.5f;
                        // Cord and pouch get Culture here. The staff does not.
                        cord.Culture = pouch.Culture = wa.Creator;

                        weapon.Body.Add(cord);
                        weapon.Body.Add(staff);
                        weapon.Body.Add(pouch);
                        
                        // Damage 8 and size 2, against the sling's 4 and 0.8. Size 2 matches
                        // GetWeaponSize for a staff sling.
                        weapon.BaseDamage = 8;
                        weapon.Size = 2;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;
                        weapon.Name = staff.M.Name + " staff sling";
                        weapon.Initialize();
                        weapon.AmmoType = StackType.Rock;
                        weapon.UsesAmmo = true;
                        weapon.UseSkill = SkillTypes.Slings;
                        // Both skills are set, unlike the plain sling.
                        weapon.RequiredSkill = SkillTypes.Slings;
                        // Worth 25 against the sling's 10.
                        weapon.BaseWorth = 25;
                        // Unlike the plain sling, the staff sling gets a positive penalty: 100 for
                        // a base of 1000.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .1f);
                        weapon.UseSound = new EventSound("slingsswing", 1200); 
                        weapon.StruckSound = new EventSound("rockhit", 300);
                        weapon.MissSound = new EventSound("whoosh1", 200);

                        return weapon;
                    }

                #endregion

                #region Rock

                // A rock is one Shaft-typed mineral piece typed as ammunition, with mass and size
                // both 0.1.
                case WeaponTypes.Rock:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                         
                        float rarity = MyMath.RandomNumber(0f, 1f);
                        
                        // Rocks are non-gem minerals.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Mineral && !m.IsGem &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
            
                        // A culture barred from Mineral, or one whose sophistication admits no
                        // non-gem mineral, makes this index throw.
                        Material rockMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece rock = new Piece("Rock");
                        rock.M = rockMaterial;
                        rock.Density = wa.Quality;
                        rock.Craftsmanship = wa.Quality;
                        rock.Type = PieceType.Shaft;
                        rock.Mass = 0.1f;
                        weapon.Body.Add(rock);
                        weapon.BaseDamage = 8;
                        weapon.Size = 0.1f;
                        weapon.BaseAccuracy = 0.8f;
                        // Ammunition has no wear slot, unlike every weapon case, which sets Hands.
                        weapon.Type = ItemType.Ammunition;
                        weapon.WearType = WearType.None;
                        // The name reads "<mineral> rock".
                        weapon.Name = rock.M.Name + " rock";
                        weapon.Initialize();
                        // Rocks stack under StackType.Rock, the type the sling cases name as
                        // AmmoType.
                        weapon.StackType = StackType.Rock;
                        weapon.Stackable = true;
                        // Worth is per rock: 0.3.
                        weapon.BaseWorth = 0.3f;
                        return weapon;
                    }

                #endregion

                #region Arrow

                // An arrow has two pieces: a wooden shaft and a point, typed as ammunition.
                case WeaponTypes.Arrow:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                        float rarity = MyMath.RandomNumber(0f, 1f);

                        // The arrow shaft needs both wood and UsedInWeapons. The spear, hammer and
                        // axe shafts need only wood.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInWeapons && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                           !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                       
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        // Arrowheads come from UsedInAmmo materials of any make-up.
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInAmmo && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material pointMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece point = new Piece("Arrowhead");
                        point.M = pointMaterial;
                        // The arrowhead gets Craftsmanship but no Sharpness or Density.
                        point.Craftsmanship = wa.Quality;
                        point.Type = PieceType.Point;
                        point.Mass = 0.1f;
                        pole.Culture = point.Culture = wa.Creator;

                        // Shaft first, point second.
                        weapon.Body.Add(pole);
                        weapon.Body.Add(point);

                        // Damage 8, the same base as the rock.
                        weapon.BaseDamage = 8;
                        weapon.Size = 0.1f;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Ammunition;
                        weapon.WearType = WearType.None;
                        // The name comes from the arrowhead material.
                        weapon.Name = point.M.Name + " arrow";
                        weapon.Initialize();
                        // Arrows stack under StackType.Arrow, the AmmoType the short bow names.
                        // PlaceItemPileAt merges arrows by this type and Level.
                        weapon.StackType = StackType.Arrow;
                        weapon.Stackable = true;
                        // Arrows are the only item here marked Fragile.
                        weapon.Fragile = true;
                        // Worth 1 per arrow, against 0.3 per rock.
                        weapon.BaseWorth = 1;

                        return weapon;
                    }

                #endregion

                #region Bow

                // The short bow has a wooden limb, a riser from any grip material and a bowstring.
                // LongBow rebuilds it.
                case WeaponTypes.ShortBow:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                       
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                        
                        // The limb needs wood flagged UsedInWeapons. A culture barred from Wood
                        // makes this index throw.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInWeapons && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material limbMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece limb = new Piece("Limb");
                        limb.M = limbMaterial;
                        limb.Density = wa.Quality;
                        limb.Craftsmanship = wa.Quality;
                        limb.Type = PieceType.Shaft;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        // The riser takes any UsedInGrips make-up, so the animal prefix, the
                        // fabric rename, or neither can apply.
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInGrips && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material riserMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Riser");
                        grip.M = riserMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = riserMaterial.Name.Insert(0, animalName + " ");
                        }
                        if (grip.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            // The fabric name replaces any animal prefix applied just above.
                            grip.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        grip.Craftsmanship = wa.Quality;
                        limb.Mass = 4;
                        // Limb and riser get Culture here; the bowstring does not.
                        limb.Culture = grip.Culture = wa.Creator;
                        var bowstring = new Piece("Bowstring");
                        // The string is a fresh Material with only a name. It is not drawn from
                        // Material.Materials, so no rarity or culture filter applies.
                        bowstring.M = new Material {Name = "Taught"};
                        bowstring.Craftsmanship = wa.Quality;

                        weapon.Body.Add(limb);
                        weapon.Body.Add(grip);
                        // Limb first, riser second, string third. LongBow reads Body[0] for its
                        // name.
                        weapon.Body.Add(bowstring);

                        weapon.BaseDamage = 8;
                        weapon.Size = 0.75f;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;
                        // The name comes from the limb: "<wood> short bow".
                        weapon.Name = limb.M.Name + " short bow";
                        weapon.Initialize();
                        // The bow takes one additional hand while held, and arrows as ammunition.
                        weapon.AdditionalHandsUsedWhenHeld = 1;
                        weapon.AmmoType = StackType.Arrow;
                        weapon.UsesAmmo = true;
                        // Only UseSkill is set here. LongBow sets both.
                        weapon.UseSkill = SkillTypes.Archery;

                        weapon.BaseWorth = 15;

                        weapon.UseSound = new EventSound("bowstring", 1000); 
                        weapon.StruckSound = new EventSound("arrowhit01", 300);
                        weapon.MissSound = new EventSound("arrowmiss", 200);
                        return weapon;
                    }

                // The staff is a wooden shaft with a grip from any grip material.
                case WeaponTypes.Staff:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();
                       
                        float rarity = MyMath.RandomNumber(0f, 1f);                 
                       
                        // The shaft needs wood flagged UsedInWeapons, as for bows and arrows.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInWeapons && rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood &&
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;
                        pole.Craftsmanship = wa.Quality;
                        // The shaft is the Shaft-typed striking piece. The grip gets no Type.
                        pole.Type = PieceType.Shaft;
                        
                        rarity = MyMath.RandomNumber(0f, 1f);

                        // Grips take any UsedInGrips make-up, so both the animal prefix and the
                        // fabric rename may apply.
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInGrips && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                        
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece grip = new Piece("Grip");
                        grip.M = gripMaterial;
                        if (grip.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            grip.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        if (grip.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            grip.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        grip.Craftsmanship = wa.Quality;
                        // Shaft mass 4.
                        pole.Mass = 4;
                        pole.Culture = grip.Culture = wa.Creator;
                        
                        weapon.Body.Add(pole);
                        weapon.Body.Add(grip);

                        weapon.BaseDamage = 8;
                        weapon.Size = 2.5f;
                        weapon.BaseAccuracy = 0.8f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;
                        // The name comes from the shaft: "<wood> staff".
                        weapon.Name = pole.M.Name + " staff";
                        weapon.Initialize();
                        // Only UseSkill is set for the staff.
                        weapon.UseSkill = SkillTypes.Staves;
                        // Worth 8.
                        weapon.BaseWorth = 8;
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .1f);
                        weapon.UseSound = new EventSound("staffswipe01", 400); 
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                case WeaponTypes.LargeClub:
                    {
                        // The great club is a club with overrides; Body[0] is the club shaft. Its
                        // mass goes from 2 to 6.
                        Item weapon = Weapon(new WeaponAttributes{Type = WeaponTypes.Club, Creator = wa.Creator, Quality = wa.Quality});
                        weapon.Name = weapon.Body[0].M.Name + " great club";
                        weapon.Body[0].Mass = 6;
                        // Damage 13 against the club's 6. Size 3 matches GetWeaponSize for a large
                        // club.
                        weapon.BaseDamage = 13;
                        weapon.Size = 3;
                        // Initialize runs again after the mass, damage and size overrides. Skills,
                        // worth, the penalty and the sounds are set after it.
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.LargeClubsAndHammers;
                        weapon.UseSkill = SkillTypes.LargeClubsAndHammers;                        
                        // Worth 40 replaces the club's 6.
                        weapon.BaseWorth = 40;
                        // With a base of 1000 this is 200.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .2f);
                        weapon.UseSound = new EventSound("bigclubswipe01", 500);
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        
                        return weapon;
                    }

                // The club has a shaft from any UsedInWeapons material and a grip from any grip
                // material. LargeClub rebuilds it.
                case WeaponTypes.Club:
                    {
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        Item weapon = new Item();

                        float rarity = MyMath.RandomNumber(0f, 1f);

                        // The club shaft takes any UsedInWeapons material, not only wood.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInWeapons && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
                       
                        // The shaft filter has no make-up test, so a metal, wood or other weapon
                        // material can be drawn.
                        Material shaftMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece pole = new Piece("Shaft");
                        pole.M = shaftMaterial;
                        pole.Density = wa.Quality;

                        pole.Craftsmanship = wa.Quality;
                        pole.Type = PieceType.Shaft;

                        rarity = MyMath.RandomNumber(0f, 1f);

                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInGrips && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                      
                        // The grip may be leather, fabric or any other grip material, so either
                        // naming step below may apply.
                        Material gripMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();

                        Piece handle = new Piece("Grip");
                        handle.M = gripMaterial;

                        if (handle.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            handle.M.Name = gripMaterial.Name.Insert(0, animalName + " ");
                        }
                        if (handle.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            // A fabric name replaces any animal prefix set just above.
                            handle.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        handle.Craftsmanship = wa.Quality;
                        pole.Mass = 2;
                        pole.Culture = handle.Culture = wa.Creator;
                        

                        weapon.Body.Add(pole);
                        weapon.Body.Add(handle);

                        weapon.BaseDamage = 6;
                        weapon.Size = 0.7f;
                        weapon.BaseAccuracy = 0.85f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;
                        // The name comes from the shaft: "<shaft material> club".
                        weapon.Name = pole.M.Name + " club";
                        weapon.Initialize();
                        
                        // Only UseSkill is set. LargeClub sets both skills to the large group.
                        weapon.UseSkill = SkillTypes.ClubsAndHammers;

                        // Worth 6.
                        weapon.BaseWorth = 6;

                        weapon.UseSound = new EventSound("clubswipe01", 300);
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                #endregion

                #region Dagger

                case WeaponTypes.Dagger:
                    {
                        // Dagger and ShortSword create the blade piece before any draw. The draw
                        // order is then blade, guard, grip, each with its own roll.
                        Item weapon = new Item();
                        Piece blade = new Piece("Blade");
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        float rarity = MyMath.RandomNumber(0f, 1f);
                        // Blades need both UsedInBlades and UsedInWeapons.
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && m.UsedInWeapons && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
                        Material material = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        blade.M = material;
                        blade.Sharpness = wa.Quality;
                        blade.Craftsmanship = wa.Quality;
                        blade.Type = PieceType.Blade;

                        rarity = MyMath.RandomNumber(0f, 1f);
                        // Guards need only UsedInGuards, with no blade or weapon flag.
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInGuards && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
                        Material crossMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece cross = new Piece("Guard");
                        cross.M = crossMaterial;
                        // The guard gets Craftsmanship but no Type, Mass or Sharpness.
                        cross.Craftsmanship = wa.Quality;
                        //Facets
                        if (useFaceted)
                        {
                            rarity = MyMath.RandomNumber(0f, 1f);
                            var matList = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.IsGem && rarity >= m.Rarity && !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                            
                            Material fMaterial = matList[MyMath.RandomInt(0, matList.Count)].Copy();
                            Piece facetedM = new Piece {M = fMaterial, Craftsmanship = wa.Quality, Name = "Faceted " + fMaterial.Name };
                            cross.Contains.Add(facetedM);
                        }

                        rarity = MyMath.RandomNumber(0f, 1f);
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInGrips && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
                        // The grip may be any grip make-up, so either naming step below may apply.
                        Material grip = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        Piece hilt = new Piece("Grip");
                        hilt.M = grip;
                        if (hilt.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            hilt.M.Name = grip.Name.Insert(0, animalName + " ");
                        }
                        if (hilt.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            hilt.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        hilt.Craftsmanship = wa.Quality;
                        blade.Mass = 1;
                        // All three pieces take the creator's culture.
                        blade.Culture = hilt.Culture = cross.Culture = wa.Creator;

                        weapon.Body.Add(blade);
                        weapon.Body.Add(cross);
                        weapon.Body.Add(hilt);

                        // The dagger has the highest base accuracy here (0.95) and the lowest
                        // blade mass (1).
                        weapon.BaseDamage = 5;
                        weapon.Size = 0.5f;
                        weapon.BaseAccuracy = 0.95f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;
                        // The name comes from the blade: "<blade material> dagger".
                        weapon.Name = blade.M.Name + " dagger";
                        weapon.Initialize();
                        
                        // Only UseSkill is set for the dagger.
                        weapon.UseSkill = SkillTypes.DaggersAndKnives;

                        weapon.BaseWorth = 10;
                        // A negative penalty: -200 for a base of 1000.
                        weapon.SpeedPenalty = (int)-(G.Base_Attack_Delay_Penalty * .2f);
                        weapon.UseSound = new EventSound("daggerswipe01", 300);
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                // The short sword has blade, guard and grip. Every sword variant below rebuilds it
                // and overrides Body[0], the blade.
                case WeaponTypes.ShortSword:
                    {
                        Item weapon = new Item();
                        Piece blade = new Piece("Blade");
                        var details = MonsterTemplate.Template(wa.Creator).CraftsDetails;
                        float rarity = MyMath.RandomNumber(0f, 1f);
                        List<Material> materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInBlades && m.UsedInWeapons && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
                        // The draw happens even in parameter mode. Its result is then discarded
                        // for wa.Materials[0].
                        Material material = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        // CreateFromParameters needs wa.Materials to hold at least three entries,
                        // in the order blade, guard, grip. The random draw above still runs, so
                        // the random sequence advances the same way in either mode.
                        if (wa.CreateFromParameters)
                        {
                            material = wa.Materials[0];
                        }
                        // In parameter mode blade.M is wa.Materials[0] itself; no Copy is called
                        // on it.
                        blade.M = material;
                        blade.Sharpness = wa.Quality;
                        blade.Craftsmanship = wa.Quality;
                        blade.Type = PieceType.Blade;

                        rarity = MyMath.RandomNumber(0f, 1f);
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInGuards && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
                        // In parameter mode the drawn guard is discarded for wa.Materials[1].
                        Material crossMaterial = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        if (wa.CreateFromParameters)
                        {
                            crossMaterial = wa.Materials[1];
                        }
                        Piece cross = new Piece("Guard");
                        cross.M = crossMaterial;
                        cross.Craftsmanship = wa.Quality;

                        
                        //Facets
                        if (useFaceted)
                        {
                            rarity = MyMath.RandomNumber(0f, 1f);
                            var matList = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.IsGem && rarity >= m.Rarity && 
                                !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();                            
                            Material fMaterial = matList[MyMath.RandomInt(0, matList.Count)].Copy();
                            Piece facetedM = new Piece {M = fMaterial, Craftsmanship = wa.Quality, Name = "Faceted " + fMaterial.Name };
                            cross.Contains.Add(facetedM);
                        }

                        rarity = MyMath.RandomNumber(0f, 1f);
                        materials = Material.Materials.Values.Where(m => m.Sophistication <= details.MaterialSophistication && m.UsedInGrips && rarity >= m.Rarity && 
                            !details.MakeUpRestrictions.Contains(m.MakeUp)).ToList();
                        // In parameter mode the drawn grip is discarded for wa.Materials[2]. The
                        // naming steps below then act on that object.
                        Material grip = materials[MyMath.RandomInt(0, materials.Count)].Copy();
                        if (wa.CreateFromParameters)
                        {
                            grip = wa.Materials[2];
                        }
                        Piece hilt = new Piece("Grip");
                        hilt.M = grip;
                        if (hilt.M.UsedInLeatherAndHides)
                        {
                            var animals = G.GameData.LeatherAndHides.Where(h => (bool)h.Animal && h.Rarity <= rarity).ToList();
                            string animalName = animals[MyMath.RandomInt(0, animals.Count)].Name;
                            hilt.M.Name = grip.Name.Insert(0, animalName + " ");
                        }
                        if (hilt.M.MakeUp == MaterialMakeUp.Fabric)
                        {
                            var fabrics = G.GameData.Fabrics.Where(h => h.Rarity <= rarity).ToList();
                            hilt.M.Name = fabrics[MyMath.RandomInt(0, fabrics.Count)].Name;
                        }
                        // In parameter mode the grip name ends as the name on wa.Materials[2].
                        if (wa.CreateFromParameters)
                        {
                            hilt.M.Name = wa.Materials[2].Name;
                        }
                        hilt.Craftsmanship = wa.Quality;

                        // Blade mass 1.4. Every sword variant overwrites Body[0].Mass with its own
                        // value.
                        blade.Mass = 1.4f;
                        blade.Culture = hilt.Culture = cross.Culture = wa.Creator;

                        weapon.Body.Add(blade);
                        weapon.Body.Add(cross);
                        weapon.Body.Add(hilt);

                        weapon.BaseDamage = 7;
                        weapon.Size = 0.7f;
                        weapon.BaseAccuracy = 0.85f;
                        weapon.Type = ItemType.Weapon;
                        weapon.WearType = WearType.Hands;
                        // The name reads "<blade material> short sword". In parameter mode that is
                        // wa.Materials[0].Name.
                        weapon.Name = blade.M.Name + " short sword";
                        // Rebuilt weapons carry " Copy" after the normal name.
                        if (wa.CreateFromParameters)
                        {
                            weapon.Name = weapon.Name + " Copy";
                        }
                        weapon.Initialize();
                        
                        // Only UseSkill is set. The variants below set both skills.
                        weapon.UseSkill = SkillTypes.ShortSwords;

                        // Worth 12. Every variant replaces it.
                        weapon.BaseWorth = 12;
                        // With a base of 1000 this is -50. The short-sword family (short sword,
                        // xiphos, knight's sword, baselard) gets negative penalties; the sword and
                        // large-sword variants get positive ones.
                        weapon.SpeedPenalty = (int)-(G.Base_Attack_Delay_Penalty * .05f);
                        weapon.UseSound = new EventSound("shortswordswipe01", 400); 

                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                case WeaponTypes.Xiphos:
                    {
                        // Variants call ShortSword without CreateFromParameters, so their
                        // materials are always drawn at random. Body[0] is the blade in the short
                        // sword's order (blade, guard, grip).
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 1.8f;
                        // Damage 8.5 and size 0.9. The size matches GetWeaponSize for a xiphos.
                        weapon.BaseDamage = 8.5f;
                        weapon.Size = 0.9f;
                        weapon.Name = weapon.Body[0].M.Name + " xiphos";
                        // Initialize runs again after the mass, damage and size overrides. Skills,
                        // worth and the penalty are set after it.
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.ShortSwords;
                        weapon.UseSkill = SkillTypes.ShortSwords;                        
                        // Worth 22 replaces the short sword's 12.
                        weapon.BaseWorth = 22;
                        // With a base of 1000 this is -35; with 100 it is -3, since -3.5 truncates
                        // toward zero.
                        weapon.SpeedPenalty = (int)-(G.Base_Attack_Delay_Penalty * .035f);
                        weapon.UseSound = new EventSound("shortswordswipe01", 500);
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                case WeaponTypes.KnightsSword:
                    {
                        // This follows the xiphos build. Only the damage, size, name, worth and
                        // the 0.04 penalty share differ.
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 1.8f;
                        // Damage 8 and size 0.8. The size matches GetWeaponSize for a knight's
                        // sword.
                        weapon.BaseDamage = 8;
                        weapon.Size = 0.8f;
                        weapon.Name = weapon.Body[0].M.Name + " knight's sword";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.ShortSwords;
                        weapon.UseSkill = SkillTypes.ShortSwords;                        
                        weapon.BaseWorth = 20;
                        // This gives -40 at a base of 1000.
                        weapon.SpeedPenalty = (int)-(G.Base_Attack_Delay_Penalty * .04f);
                        weapon.UseSound = new EventSound("shortswordswipe01", 500);
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                case WeaponTypes.Baselard:
                    {
                        // Also built from a fresh short sword, with the same 1.8 blade mass as the
                        // xiphos.
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 1.8f;
                        weapon.BaseDamage = 8;
                        // Size 0.65 matches GetWeaponSize for a baselard.
                        weapon.Size = 0.65f;
                        weapon.Name = weapon.Body[0].M.Name + " baselard";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.ShortSwords;
                        weapon.UseSkill = SkillTypes.ShortSwords;                        
                        weapon.BaseWorth = 15;
                        // This gives -45 at a base of 1000; at 100 it gives -4, since -4.5
                        // truncates toward zero.
                        weapon.SpeedPenalty = (int)-(G.Base_Attack_Delay_Penalty * .045f);
                        // The baselard takes the dagger's swipe sound, not the short sword's.
                        weapon.UseSound = new EventSound("daggerswipe01", 500);
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                case WeaponTypes.Scimitar:
                    {
                        // Built from a fresh short sword but given Swords skills, matching
                        // SkillFor for a scimitar.
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 1.8f;
                        weapon.BaseDamage = 10.5f;
                        // Size 1.4 matches GetWeaponSize for a scimitar.
                        weapon.Size = 1.4f;
                        weapon.Name = weapon.Body[0].M.Name + " scimitar";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.Swords;
                        weapon.UseSkill = SkillTypes.Swords;
                        weapon.BaseWorth = 40;
                        // The scimitar is the first variant with a positive penalty: 40 for a base
                        // of 1000.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .04f);
                        weapon.UseSound = new EventSound("swordswipe01", 500);
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                // The broad sword has a lighter blade (1.6) than the xiphos and the scimitar.
                case WeaponTypes.BroadSword:
                    {
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 1.6f;
                        weapon.BaseDamage = 8.5f;
                        // Size 1.25 matches GetWeaponSize for a broad sword.
                        weapon.Size = 1.25f;
                        weapon.Name = weapon.Body[0].M.Name + " broad sword";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.Swords;
                        weapon.UseSkill = SkillTypes.Swords;                        
                        weapon.BaseWorth = 20;
                        // This gives 35 at a base of 1000; at 100 it gives 3, since 3.5 truncates.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .035f);
                        weapon.UseSound = new EventSound("swordswipe01", 500);
                        weapon.StruckSound = new EventSound("hitthud", 0);
                        return weapon;
                    }

                // The bastard sword has a 2.2 blade and damage 11.5.
                case WeaponTypes.BastardSword:
                    {
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 2.2f;
                        weapon.BaseDamage = 11.5f;
                        // Size 1.7 matches GetWeaponSize for a bastard sword.
                        weapon.Size = 1.7f;
                        weapon.Name = weapon.Body[0].M.Name + " bastard sword";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.Swords;
                        weapon.UseSkill = SkillTypes.Swords;                        
                        weapon.BaseWorth = 45;
                        // This gives 60 at a base of 1000. The falchion uses the same share.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .06f);
                        weapon.UseSound = new EventSound("swordswipe01", 500);
                        // From here down to the claymore, every sword variant uses the heavier
                        // struck sound.
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                // The falchion has the heaviest blade of the sword variants, 2.5.
                case WeaponTypes.Falchion:
                    {
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 2.5f;
                        // Damage 13 and size 1.5. The size matches GetWeaponSize for a falchion.
                        weapon.BaseDamage = 13;
                        weapon.Size = 1.5f;
                        weapon.Name = weapon.Body[0].M.Name + " falchion";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.Swords;
                        weapon.UseSkill = SkillTypes.Swords;                        
                        weapon.BaseWorth = 50;
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .06f);
                        weapon.UseSound = new EventSound("swordswipe01", 500);
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                // The long sword has a 2.0 blade and damage 10.
                case WeaponTypes.LongSword:
                    {
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 2;
                        weapon.BaseDamage = 10;
                        // Size 1.5 matches GetWeaponSize for a long sword.
                        weapon.Size = 1.5f;
                        weapon.Name = weapon.Body[0].M.Name + " long sword";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.Swords;
                        weapon.UseSkill = SkillTypes.Swords;                        
                        weapon.BaseWorth = 30;
                        // This gives 50 at a base of 1000.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .05f);
                        weapon.UseSound = new EventSound("swordswipe01", 500);
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                // The great sword keeps the 2.0 blade mass but gets large-sword skills.
                case WeaponTypes.GreatSword:
                    {
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 2;
                        weapon.BaseDamage = 13.5f;
                        // Size 2.5 matches GetWeaponSize for a great sword.
                        weapon.Size = 2.5f;
                        weapon.Name = weapon.Body[0].M.Name + " great sword";
                        weapon.Initialize();
                        // Large-sword skills, matching SkillFor for great swords.
                        weapon.RequiredSkill = SkillTypes.LargeSwords;
                        weapon.UseSkill = SkillTypes.LargeSwords;                        
                        weapon.BaseWorth = 60;
                        // The large swords share a 0.2 penalty share: 200 for a base of 1000.
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .2f);
                        weapon.UseSound = new EventSound("swordswipe01", 500);
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                case WeaponTypes.Claymore:
                    {
                        Item weapon = Weapon(new WeaponAttributes {Type = WeaponTypes.ShortSword, Quality = wa.Quality, Creator = wa.Creator});
                        weapon.Body[0].Mass = 2;
                        // Damage 15 is the highest of the sword variants; only the great axe, at
                        // 16, is higher.
                        weapon.BaseDamage = 15;
                        // Size 2.7 matches GetWeaponSize for a claymore.
                        weapon.Size = 2.7f;
                        weapon.Name = weapon.Body[0].M.Name + " claymore";
                        weapon.Initialize();
                        weapon.RequiredSkill = SkillTypes.LargeSwords;
                        weapon.UseSkill = SkillTypes.LargeSwords;                        
                        // Worth 80 is the highest worth of any Weapon case.
                        weapon.BaseWorth = 80;
                        weapon.SpeedPenalty = (int)(G.Base_Attack_Delay_Penalty * .2f);
                        weapon.UseSound = new EventSound("swordswipe01", 500);
                        weapon.StruckSound = new EventSound("bighitthud", 0);
                        return weapon;
                    }

                #endregion

                default:
                    // Types with no label here, Knife among them, get an empty Item. RandomWeapon
                    // then tests its name to decide whether to draw again.
                    return new Item();
            }
        }

        /// <summary>
        /// Builds one potion stack. A kind is chosen from the potion rows that pass the rarity
        /// gate, a stack size from that row's range, and the matching potion class is created.
        /// </summary>
        public static Item RandomPotion()
        {
            ItemRarity itemRarity;
            StackType stackType;                    
            int amount;          
            Item item;            

            // One roll gates which rows qualify. A row with Rarity 0 passes every roll, and each
            // passing row is equally likely.
            float rarity = MyMath.RandomNumber(0f, 1f);     
   
            // Id_type 1 selects the potion rows. The cast on the next lines needs each row's Id to
            // equal the StackType value it stands for.
            var potions = G.GameData.ItemRarities.Where(p => p.Rarity <= rarity && p.Id_type == 1).ToList();                    
            // Only rows whose Rarity is at or below the roll are eligible. At least one potion row
            // must admit every roll, or the list can be empty and indexing it throws.
            itemRarity = potions[MyMath.RandomInt(0, potions.Count)];
            stackType = (StackType)itemRarity.Id;

            // Max_stack + 1 makes Max_stack itself reachable under the exclusive upper bound. Min
            // 1 and Max 3 give a stack of 1 to 3.
            amount = MyMath.RandomInt((int)itemRarity.Min_stack, (int)itemRarity.Max_stack + 1);
            switch (stackType)
            {
                case StackType.HealingPotion:                    
                    // Created takes Calendar.Today, and InStack takes the drawn amount.
                    item = new ItemHealingPotion { Created = Calendar.Today, InStack = amount };
                                    break;

                case StackType.MagicPotion:
                    // A magic potion gets the same date and stack fields as a healing potion.
                    item = new ItemMagicPotion { Created = Calendar.Today, InStack = amount };
                  break;

                default:
                    // Any potion stack type other than healing or magic becomes a cure potion
                    // built from that type.
                    item = new ItemCurePotion(stackType) {Created = Calendar.Today, InStack = amount};
                    break;
            }
            return item;
        }

        /// <summary>
        /// Returns one armor item for the culture, with the craftsman's quality and chance crafts
        /// enabled. It can return null when Armor finds no material.
        /// </summary>
        public static Item RandomArmor(MonsterTypes culture, GameDate creationDate)
        {
            // The craftsman, and so the quality, is drawn once per call. Retries change only the
            // armor type.
            var crafts = Craftsman.GetCraftsman(MonsterTemplate.Template(culture));
            var quality = crafts.Quality;
            // This starting Item is always replaced on the first pass through the loop.
            Item item = new Item();
            bool blankName;
            do
            {
                // Every armor type in the culture's Armors keys is equally likely; the dictionary
                // values are not read here.
                List<ArmorTypes> at = MonsterTemplate.Template(culture).CraftsDetails.Armors.Keys.ToList();
                // If the culture lists no armor types, indexing the empty key list throws.
                ArmorTypes armorType = at[MyMath.RandomInt(0, at.Count)];
                // JobMaterialRestrictions is set to an empty list because the Armor filters call
                // Contains on it. RandomHideChainOrScale lets chance crafts happen.
                item = Armor(new ArmorAttributes {Type = armorType, Quality = quality, Creator = crafts.MonsterType, JobMaterialRestrictions = new List<MaterialMakeUp>(), RandomHideChainOrScale = true});
                // The loop repeats only while a non-null item comes back with a blank name. A null
                // from Armor means no material passed its filters. It ends the loop and is
                // returned to the caller as is.
                blankName = item != null && item.Name.Trim() == "";
            } while (blankName);
            return item;
        }

        /// <summary>
        /// Returns one weapon for the culture, drawing weapon types until a case returns a named
        /// item.
        /// </summary>
        public static Item RandomWeapon(MonsterTypes culture, GameDate creationDate)
        {
            // The craftsman and quality are fixed for the call; retries only change the weapon
            // type.
            var crafts = Craftsman.GetCraftsman(MonsterTemplate.Template(culture));
            var quality = crafts.Quality;
            // This starting Item is always replaced on the first pass.
            Item item = new Item();
            bool blankName;
            do
            {
                // Every weapon type in the culture's Weapons keys is equally likely; the values
                // are not read.
                List<WeaponTypes> weaponTypes = MonsterTemplate.Template(culture).CraftsDetails.Weapons.Keys.ToList(); 
                // If the culture lists no weapon types, indexing the empty key list throws.
                WeaponTypes weaponType = weaponTypes[MyMath.RandomInt(0, weaponTypes.Count)];
                // Weapons take no job restriction or craft flags. Type, quality and creator are
                // all that is passed.
                item = Weapon(new WeaponAttributes { Type = weaponType, Quality = quality, Creator = crafts.MonsterType });
                // The loop repeats only while a non-null item comes back with a blank name. Weapon
                // returns an Item, never null, for every type, so in practice the loop keeps
                // drawing types until a case yields a named item.
                blankName = item != null && item.Name.Trim() == "";
            } while (blankName);
            return item;
        }

        /// <summary>
        /// Builds a stationary, openable chest from a wooden container and a metal lid. rarity is
        /// passed in, not rolled. A material qualifies when rarity is at or above its Rarity, so a
        /// higher value admits more materials. An empty wood or metal list makes the index throw.
        /// </summary>
        public static Item Chest(float quality, float rarity)
        {
            // The chest gets only a body and a name. No Type, Size or worth is set, and Initialize
            // is not called.
            Item item = new Item();
            item.Openable = true;
            item.Stationary = true;
            // The wood filter tests only rarity and make-up. There is no culture or sophistication
            // test, since no culture is passed.
            List<Material> list = Material.Materials.Values.Where(m => rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Wood).ToList();
            Piece container = new Piece()
            {
                Name = "Container",
                M = new Material() { Name = "Wooden" }
            };
            // The entry is assigned without Copy, so container.M refers to the Material object
            // held in Material.Materials.
            container.M = list[MyMath.RandomInt(0,list.Count)];
            // Only the container gets Craftsmanship; the lid gets none.
            container.Craftsmanship = quality;
            Piece top = new Piece()
            {
                Name = "Lid",
                M = new Material() { Name = "Iron" }
            };
            list = Material.Materials.Values.Where(m => rarity >= m.Rarity && m.MakeUp == MaterialMakeUp.Metal).ToList();
            // The lid filter reuses the same rarity. With rarity 0, only materials of Rarity 0
            // qualify for both container and lid.
            top.M = list[MyMath.RandomInt(0, list.Count)];
            item.Body.Add(container);
            // Container first, lid second, so the name below reads the wood.
            item.Body.Add(top);
            // The name comes from the container material, Body[0].
            item.Name = item.Body[0].M.Name + " chest";
            return item;
        }

        public static Item GetRandomItemOfType(TreasureChestItem type, int dungeonFloor,List<MonsterTypes> itemCulture)
        {   
            var cultures = new List<MonsterTypes>(); 
            // A non-empty caller list is used as given. It skips the implemented, makes-things and
            // floor checks entirely.
            if (itemCulture != null && itemCulture.Count > 0)
            {
                // The caller's list object is used directly, not copied.
                cultures = itemCulture;
            }
            else
            {
                // Without caller cultures, every implemented culture that makes things and whose
                // FloorRange covers the floor is used. Both ends of the range are inclusive: Lower
                // 2 and Upper 5 admit floors 2 to 5. An empty result makes the culture index in
                // the weapon, armor and ammunition branches throw.
                cultures = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Where(m => MonsterTemplate.Template(m).IsImplemented && 
                    MonsterTemplate.Template(m).MakesThings && 
                    MonsterTemplate.Template(m).FloorRange.Lower <= dungeonFloor && 
                    !(MonsterTemplate.Template(m).FloorRange.Upper < dungeonFloor)).ToList();
            }

            // TreasureChestItem.None means any kind. A value from 1 to 5 is then drawn; the upper
            // bound is exclusive, as every index draw in this file relies on. A kind that matches
            // no case below falls through and returns null.
            switch (type == TreasureChestItem.None ? (TreasureChestItem)(MyMath.RandomInt(1, 6)) : type)
            {                
                
                case TreasureChestItem.Weapon:
                {
                    // One culture is drawn per item, each equally likely, and RandomWeapon draws
                    // that culture's craftsman.
                    var weapon = RandomWeapon(cultures[MyMath.RandomInt(0, cultures.Count)], Calendar.Today);
                    // The item turns magic when the roll lands in the top G.Magic_Item_Probability
                    // of the range. With 0.1, rolls above 0.9 qualify, about one item in ten for a
                    // uniform roll. The level is (int)(floor × G.SetMagicFloorDivisor) + 1. For
                    // example, floor 7 with 0.5 gives 3 + 1 = 4, and floor 0 still gives level 1.
                    if (MyMath.RandomNumber(0f, 1f) > 1.0f - G.Magic_Item_Probability)
                        weapon.MakeMagic((int)(dungeonFloor * G.SetMagicFloorDivisor) + 1);
                    return weapon;
                }
                case TreasureChestItem.Armor:
                {
                    // RandomArmor can return null, so the test below guards MakeMagic. The null
                    // itself is still returned.
                    var armor = RandomArmor(cultures[MyMath.RandomInt(0, cultures.Count)], Calendar.Today);
                    // Armor uses the same magic chance and level formula as weapons. With
                    // G.SetMagicFloorDivisor at 0.25, floor 10 gives (int)2.5 + 1 = 3.
                    if (armor != null && MyMath.RandomNumber(0f, 1f) > 1.0f - G.Magic_Item_Probability) armor.MakeMagic((int)(dungeonFloor * G.SetMagicFloorDivisor) + 1);
                    return armor;
                }
                case TreasureChestItem.Potion:
                {
                    // Potions ignore both the floor and the cultures.
                    return RandomPotion();
                }
                case TreasureChestItem.Scroll:
                {
                    // The range upper end is the floor plus one. On floor 3 it is IntRange(1, 4).
                    return ItemScroll.GetRandomScroll(new IntRange(1, dungeonFloor + 1));
                }
                case TreasureChestItem.Ammunition:
                    // Draws 0 to 3. Three draws in four give a stack of 9 to 20 arrows; the fourth
                    // gives 1 to 4.
                    switch (MyMath.RandomInt(0, 4))
                    {
                        case 0:
                        case 1:
                        case 2:
                            {
                                // Arrows come from a random culture's craftsman, as weapons do,
                                // but this branch never makes them magic.
                                var m = cultures[MyMath.RandomInt(0, cultures.Count)];
                                var c = Craftsman.GetCraftsman(MonsterTemplate.Template(m));
                                var q = c.Quality;
                                var w = Weapon(new WeaponAttributes { Type = WeaponTypes.Arrow, Quality = q, Creator = c.MonsterType });
                                // The upper bound is exclusive, so 21 caps the stack at 20.
                                w.InStack = MyMath.RandomInt(9, 21);
                                return w;
                            }
                        case 3:
                            {
                                // The small-stack branch draws its own culture and craftsman in
                                // the same way.
                                var m = cultures[MyMath.RandomInt(0, cultures.Count)];
                                var c = Craftsman.GetCraftsman(MonsterTemplate.Template(m));
                                var q = c.Quality;
                                var w = Weapon(new WeaponAttributes { Type = WeaponTypes.Arrow, Quality = q, Creator = c.MonsterType });
                                w.InStack = MyMath.RandomInt(1, 5);
                                return w;
                            }
                    }
                    // This break is reached only if the inner switch matched no label. The 0 to 3
                    // draw covers every label, so the inner cases always return first.
                    break;
            }
            return null;
        }

        /// <summary>
        /// Fills an inventory the caller already chose. CreateRandomFloorItemPile picks a free cell
        /// itself.
        /// </summary>
        public static void CreateRandomFloorItemPileAt(Inventory floorInv, int floor)
        {           
            // The caller supplies the inventory, so no free-cell search is made.
            PlaceItemPileAt(floor, floorInv);
        }

        public static void CreateRandomFloorItemPile(Dungeon d)
        {
            int floor = d.Floor;
            // The ground inventory is indexed as [X, Y].
            Cell c = Dungeon.GetRandomFreeCell(d, true);
            Inventory floorInv = d.Ground[c.X, c.Y];
            // The floor number sets the culture filter and the magic level of each item.
            PlaceItemPileAt(floor, floorInv);
        }

        /// <summary>
        /// Builds a pile of random items of any kind for one floor inside the given inventory,
        /// merging stackable items with matching entries.
        /// </summary>
        private static void PlaceItemPileAt(int floor, Inventory floorInv)
        {
            int count;
            // One to four items per pile; the upper bound is exclusive.
            count = MyMath.RandomInt(1, 5);
            // A skipped or null item is not drawn again, so a pile can hold fewer than count
            // items, even none.
            for (int i = 0; i < count; ++i)
            {
                // The culture list is rebuilt for every item.
                var cultures = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Where(m => MonsterTemplate.Template(m).IsImplemented &&
                    MonsterTemplate.Template(m).MakesThings && 
                    MonsterTemplate.Template(m).FloorRange.Lower <= floor &&
                    !(MonsterTemplate.Template(m).FloorRange.Upper < floor)).ToList();

                // This applies the same filter GetRandomItemOfType uses when it gets no cultures.
                // Skipping here keeps that call from indexing an empty culture list on floors no
                // culture covers.
                if (cultures.Count == 0) continue;

                // Passing null makes GetRandomItemOfType rebuild this same culture list for
                // itself.
                var item = GetRandomItemOfType(TreasureChestItem.None, floor, null);
                // A null comes from RandomArmor finding no material, or from a kind with no label,
                // and is dropped.
                if (item == null) continue;
                
                if (item.Stackable)
                {
                    // A stackable item merges into an entry with the same StackType and Level by
                    // adding its count. Otherwise it goes in as a new entry. Arrows of different
                    // materials share StackType.Arrow, so they merge when their levels match.
                    var match = floorInv.Items.Where(p => p.StackType == item.StackType && p.Level == item.Level).FirstOrDefault();
                    if (match != null)
                    {
                        // Only the count moves across. The new item's material, name and other
                        // fields are discarded with it.
                        match.InStack += item.InStack;
                    }
                    else
                    {
                        floorInv.Items.Add(item);
                    }
                }
                else
                {
                    // Non-stackable items always go in as separate entries, even when identical.
                    floorInv.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds a fixed human sword with set names and stats and draws nothing at random. Mass
        /// comes from CalculateMass, and Initialize is not called.
        /// </summary>
        public static Item Sword()
        {
            // Nothing in this builder is random: all names and stats are fixed.
            Item item = new Item();
            List<Piece> pieces = new List<Piece>();
            Piece p1 = new Piece("Blade");
            Piece p2 = new Piece("Guard");
            Piece p3 = new Piece("Grip");
            Piece p4 = new Piece("Pommel");
            Piece p5 = new Piece("Tassel");
            // These writes go through p1.M and the others, so they need new Piece(name) to leave M
            // set to a Material.
            p1.M.Name = "iron";
            // Only the blade gets Hardness, Sharpness, Type and Mass. The other four pieces keep
            // their defaults apart from name and culture.
            p1.M.Hardness = 4;
            p1.Sharpness = 1;
            p1.Type = PieceType.Blade;
            p2.M.Name = "iron";
            p3.M.Name = "leather";
            p4.M.Name = "iron";
            p5.M.Name = "rope reed";
            p1.Mass = 10;
            pieces.Add(p1);
            pieces.Add(p2);
            pieces.Add(p3);
            pieces.Add(p4);
            pieces.Add(p5);
            // Every piece, tassel included, takes the Human culture.
            foreach (Piece p in pieces) p.Culture = MonsterTypes.Human;
            // Body is replaced by the local list, not appended to.
            item.Body = pieces;
            // BaseDamage and Size are set directly; no culture, quality or worth enters this item.
            item.BaseDamage = 100;
            item.Size = 3;
            item.BaseAccuracy = 0.8f;
            item.Type = ItemType.Weapon;
            item.WearType = WearType.Hands;
            item.Name = "Sword";
            item.CalculateMass();
            return item;
        }
    }
}
