/*
 * Resolves a single attack between two actors into an outcome and, on a hit, a damage amount. The
 * main path is Attack. It first lets an active protect spell swap in a new defender. It then
 * builds a hit threshold from accuracy, size ratios, strength and coordination, and rolls a die
 * against it. A landed blow then takes a hardness-based damage reduction, followed by a chain of
 * multipliers for curses, skills, stats, elements, shields, stance and spell conditions. Attack
 * calls CalculateMass for non-piercing blows, which can change the defender's BodyPosition.
 * ThrowNoMore is a simpler thrown-item variant, and all rolls share the one Random field.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace AudioGame1
{
    public class CombatEngine
    {
        /// <summary>
        /// One generator is shared by every roll made through this instance, so the rolls in a
        /// fight come from a single sequence.
        /// </summary>
        Random r = new Random();
        public CombatEngine() { }
        /// <summary>
        /// Resolves a throw and reports damage through the out parameter, which stays 0 on a miss.
        /// Only the size ratio comes from i; accuracy, mass, hardness and damage are read from
        /// attacker.ItemToThrow and the part that holds it.
        /// </summary>
        public AttackResult ThrowNoMore(Item i, Part p, Actor attacker, Actor defender, bool aimed, out float damage)
        {
            damage = 0;
            // A larger ratio means a smaller item relative to the thrower. For example, an
            // attacker of size 2 throwing an item of size 0.5 gives 4, which is then capped at
            // Maximum_Item_Size_Ratio.
            float itemSize = attacker.Size / i.Size;
            float defenderSize = defender.Size / attacker.Size;
            if (itemSize > G.Maximum_Item_Size_Ratio) itemSize = G.Maximum_Item_Size_Ratio;
            float percentageToHit = attacker.ItemToThrow.Parameters.Accuracy * itemSize * defenderSize;
            float attackingStrength = attacker.ItemToThrow.EquippedBy.Mass;
            if (attacker.ItemToThrow.EquippedBy.Parent != null) { attackingStrength += attacker.ItemToThrow.EquippedBy.Parent.Mass; }
            // This is the combined mass of the holding part and its parent, times strength, over
            // the item's mass. A value below 1 means the item is too heavy, and the hit chance
            // shrinks in proportion; values above 1 never raise it.
            float forceMod = attackingStrength * attacker.Strength / attacker.ItemToThrow.Mass;
            if (forceMod < 1) { percentageToHit *= forceMod; }
            if (percentageToHit > 1) percentageToHit = 1;
            // Despite its name, miss acts as a hit threshold: the attack lands when the later 0–99
            // roll is not above it. For example, a 0.6 chance draws 60–99, and a coordination
            // factor of 0.5 halves that to 30–49.
            int miss = r.Next((int)(percentageToHit * 100), 100);
            float coordinationMod = attacker.Coordination * (attacker.Coord / attacker.MaxCoord);
            if (attacker.BodyPosition == BodyPositions.Sitting) coordinationMod *= G.Sitting_Attack_Penalty;
            miss = (int)(miss * coordinationMod);
            if (aimed)
            {
                if (p.Fatal) miss = (int)(miss * G.Aimed_Fatal_Penalty);
                else miss = (int)(miss * G.Aimed_NonFatal_Penalty);
            }
            int roll = r.Next(0, 100);
            // A roll above the scaled threshold is a miss, so a lower threshold makes hitting
            // harder.
            if (roll > miss) return AttackResult.Miss;
            else
            {
                float power = 0;
                // Non-weapon items hit harder the more the thrower and item outweigh the defender.
                // Thrown and regular weapons replace this with their fixed Damage.
                float massRatio = (attackingStrength + attacker.ItemToThrow.Mass) / defender.Mass;
                power = attacker.ItemToThrow.Mass * massRatio;
                if (attacker.ItemToThrow.Type == ItemType.ThrowingWeapon || attacker.ItemToThrow.Type == ItemType.Weapon)
                {
                    power = attacker.ItemToThrow.Parameters.Damage;
                }
                float m;
                // Armor is taken from the item worn on the part itself, otherwise from the
                // parent's worn item if this part is covered by its parent. Failing both, only the
                // part's own material counts.
                if (p.Worn != null)
                {
                    m = p.Worn.Parameters.DefenseMaterial.Hardness + p.M.Hardness;
                }
                else
                {
                    if (p.WearsParent && p.Parent.Wearing)
                    {
                        m = p.Parent.Worn.Parameters.DefenseMaterial.Hardness + p.M.Hardness;
                    }
                    else
                    {
                        m = p.M.Hardness;
                    }
                }
                //damage deductions
                float mod = m / attacker.ItemToThrow.Parameters.M.Hardness;
                float weight = attacker.ItemToThrow.Mass + attacker.ItemToThrow.EquippedBy.Mass;
                if (attacker.ItemToThrow.EquippedBy.Parent != null) { weight += attacker.ItemToThrow.EquippedBy.Parent.Mass; }
                float force = weight / attacker.ItemToThrow.Mass;
                float strength = weight * attacker.Strength * 0.1f;
                // Worked example: power 10, mod 2 and strength 3 give lower 2 and upper
                // (int)(20+1-3)+2 = 20. The reduction is then drawn from 2 up to 19, leaving
                // damage between 8 and -9. Upper is clamped to at least 1 and at least lower
                // before the draw.
                int lower = (int)(power * mod * 0.1f);
                int upper = (int)(mod * power + 1 - strength) + lower;
                if (upper < 1) upper = 1;
                if (upper < lower) upper = lower;
                damage = power - r.Next(lower, upper);
                G.Debug.Add("Damage: " + damage);
                // A reduction larger than the power means the armor soaked the whole blow, so
                // damage is reported as 0 with Absorbed.
                if (damage < 0)
                {
                    damage = 0;
                    return AttackResult.Absorbed;
                }
                else return AttackResult.Hit;
            }
        }
        /// <summary>
        /// Resolves one melee or thrown attack into AttackData. Result is always set; TargetedPart
        /// and Damage are set only on a hit, and Opponent only for non-piercing blows that land. It
        /// can change the passed AttackAttributes (defender, target part) and the item's broken and
        /// equipped state.
        /// </summary>
        public AttackData Attack(AttackAttributes a)
        {
            // Clearing at the start leaves only this attack's entries in LastActions.
            G.LastActions.Clear();
            float damageReductionModifier = 1;
            // Under protect, the protector takes the blow instead. Defender and target part are
            // swapped to the protector's part at the same location, or a random part if there is
            // none. The protector's damage multiplier is applied late in the damage chain.
            if (a.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Protect, a.Defender)) // hook for 'protect'
            {
                ConditionMold cm = a.Encounter.SpellsTracker.ActiveConditions.Where(p => p.Key.Effects.Keys.Contains(SpellEffects.Protect) && ((Actor)p.Value.Target).ID == a.Defender.ID).Select(p => p.Value).FirstOrDefault();
                Actor protector = cm.Instigator;
                damageReductionModifier = ((AbilityProtect)cm.ActingAbility).DamageMultiplier;
                G.SpeakAsync(protector.Name + " protects " + a.Defender.Name + "!");
                a.Defender = protector;
                a.TargetPart = protector.GetPartFromLocation(a.TargetPart.Location) ?? protector.GetPartFromLocation(PartLocation.Random);
            }
            float damage = 0;
            bool didThrow = false;
            // This check runs after the protect swap, so it validates the replacement defender and
            // part.
            if (a.Item == null || a.TargetPart == null || a.Attacker == null || a.Defender == null)
            {
                throw new Exception("Null item, part, attacker, or defender in attack method.");
            }
            // Melee items with no holder are bound to the attacking part, because the mass and
            // strength calculations below read EquippedBy.
            if (!a.Thrown)
            {
                if (a.Item.EquippedBy == null)
                {
                    G.SpeakAsync("This is an error. The " + a.Item.Name + " isn't equipped properly.");
                    a.Item.EquippedBy = a.AttackingPart;
                }
            }
            if (a.Thrown)
            {
                switch (a.Item.Type)
                {
                    case ItemType.Ammunition:
                        // Fragile thrown ammunition breaks about 30% of the time, when the random
                        // value exceeds 0.7.
                        if (a.Item.Fragile)
                        {
                            if (MyMath.RandomNumber(0D, 1D) > 0.7f) a.Item.IsBroken = true;
                        }
                        didThrow = true;
                        break;
                }
            }
            // The level defaults to 1 when the item has no use skill or the attacker lacks it,
            // since the failed lookup is swallowed. A stored level of 0 is also raised to 1.
            int skillLevel = 1;
            if (a.Item.UseSkill != SkillTypes.None)
            {
                try { skillLevel = a.Attacker.GetSkills()[a.Item.UseSkill].Level; }
                catch { }
            }
            if (skillLevel == 0) skillLevel = 1; //just in case
            AttackData ad = new AttackData();
            // Ammo-using items ignore their own size, with a fixed ratio of 1. Both ratios are
            // capped before they are multiplied with accuracy.
            float itemSize = (a.Item.UsesAmmo ? 1f : a.Attacker.Size / a.Item.Size);
            float defenderSize = a.Defender.Size / a.Attacker.Size;
            if (itemSize > G.Maximum_Item_Size_Ratio) itemSize = G.Maximum_Item_Size_Ratio;
            if (defenderSize > G.Maximum_Defender_Size_Ratio) defenderSize = G.Maximum_Defender_Size_Ratio;
            float percentageToHit = a.Item.Parameters.Accuracy * itemSize * defenderSize;
            // The skill bonus is added after the size product, so it still counts when the size
            // ratios are small.
            percentageToHit += skillLevel * G.Weapon_Accuracy_Skill_Bonus;
            float attackingStrength = a.Item.EquippedBy.Mass;            
            if (a.Item.EquippedBy.Parent != null) { attackingStrength += a.Item.EquippedBy.Parent.Mass; }
            
            float forceMod = attackingStrength * a.Attacker.Strength / a.Item.Mass;
            if (forceMod < 1)
            {
                percentageToHit *= forceMod;
            }
            // Each side's coordination is scaled by current over maximum coord, which models
            // fatigue. Sitting penalizes both sides, and a defensive stance strengthens only the
            // defender.
            float attkCord = a.Attacker.Coordination * (a.Attacker.Coord / a.Attacker.MaxCoord); //fatigue
            float defCord = a.Defender.Coordination * (a.Defender.Coord / a.Defender.MaxCoord); //fatigue
            if (a.Attacker.BodyPosition == BodyPositions.Sitting) attkCord *= G.Sitting_Attack_Penalty;
            if (a.Defender.BodyPosition == BodyPositions.Sitting) defCord *= G.Sitting_Attack_Penalty;
            if (a.Defender.Stance == StanceType.Defensive)
            {
                defCord *= G.Defensive_Stance_Bonus;
            }
            
            float coordDiff = 1;
            // Thrown attacks ignore the defender's coordination. Melee uses the ratio, so attacker
            // 0.8 against defender 1.6 gives 0.5. The result is then floored at
            // Minimum_Coordination_Penalty.
            if (a.Thrown)
            {
                coordDiff = attkCord;
            }
            else
            {
                coordDiff = attkCord / defCord;
            }
            
            if (coordDiff < G.Minimum_Coordination_Penalty) coordDiff = G.Minimum_Coordination_Penalty;
            int miss;
            float hitPercent = percentageToHit * 100;
            if (hitPercent > G.Maximum_Accuracy) hitPercent = G.Maximum_Accuracy;
            // The threshold is drawn from the hit percentage up to just below Maximum_Accuracy, so
            // better accuracy raises its floor.
            miss = r.Next((int)hitPercent, G.Maximum_Accuracy);
            if (a.Aimed)
            {
                // Aimed attacks on zombies keep the full threshold, with no aiming penalty.
                if (a.Defender.Undead != UndeadTypes.Zombie)
                {
                    if (a.TargetPart.Fatal) miss = (int)(miss * G.Aimed_Fatal_Penalty);
                    else miss = (int)(miss * G.Aimed_NonFatal_Penalty);                    
                }
            }
            if (hitPercent < G.Minimum_Accuracy) hitPercent = G.Minimum_Accuracy;
            // The threshold scaled by relative coordination and clamped is what the die must not
            // exceed. For example, a threshold of 70 with a coordination ratio of 0.5 gives 35, so
            // a die of 40 misses.
            int roll = (int)(miss * coordDiff);
            if (roll > G.Maximum_Accuracy) roll = G.Maximum_Accuracy;
            if (roll < G.Minimum_Accuracy) roll = G.Minimum_Accuracy;
            int shortRoll = r.Next(0, 100);
            // A zero die stays zero through the later condition multipliers and dodge bonus. It
            // also meets the die-below-3 requirement for an assassination.
            if (SpellTracker.StaticEffectActiveOnActor(SpellEffects.Hidden, a.Attacker) && !a.Aimed)
            {
                shortRoll = 0;
            }
            if (a.CantMiss) shortRoll = 0;
            if (!a.Thrown)
            {
                // For melee only, the first condition on the defender scales the die, then the
                // first condition on the attacker does. A factor above 1 pushes the die up and
                // makes the hit less likely.
                ConditionMold accuracyMod = a.Encounter.SpellsTracker.ActiveConditions.Where(c => c.Value.AffectsMeleeAccuracyDefensively && ((Actor)c.Value.Target).ID == a.Defender.ID).Select(c => c.Value).FirstOrDefault();
                if (accuracyMod != null)
                {
                    shortRoll = (int)(shortRoll * accuracyMod.MeleeAccuracyChangeDefensively);
                }
                accuracyMod = a.Encounter.SpellsTracker.ActiveConditions.Where(c => c.Value.AffectsMeleeAccuracyOffensively && ((Actor)c.Value.Target).ID == a.Attacker.ID).Select(c => c.Value).FirstOrDefault();
                if (accuracyMod != null)
                {
                    shortRoll = (int)(shortRoll * accuracyMod.MeleeAccuracyChangeOffensively);
                }
            }
            int dodgeMod = 0;
            if (a.Defender.HasSkill(SkillTypes.Dodge))
            {
                // Dodge adds 2% of the die per level: a die of 50 with dodge level 5 becomes 55.
                dodgeMod = (int)(shortRoll * (a.Defender.GetSkills()[SkillTypes.Dodge].Level * 0.02f));
                shortRoll += dodgeMod;
            }
            if (!a.Thrown)
            {
                // In melee, a die above the coordination-scaled roll but below the raw threshold
                // counts as a deflection with no damage.
                if (shortRoll > roll && shortRoll < miss)
                {
                    ad.Result = AttackResult.Deflected;
                    return ad;
                }
            }
            // On a miss, the dodge line is announced only when the die without the dodge bonus
            // would have hit.
            if (shortRoll > roll)
            {
                if ((shortRoll - dodgeMod) <= roll)
                {
                    G.SpeakAsync(a.Defender.Name.Trim() + " dodges!");
                }
                ad.Result = AttackResult.Miss;
                return ad;
            }
            else
            {
                if (!a.Aimed)
                {
                    // Unaimed hits that land within 15 of the limit go to a random part. With a
                    // roll of 40, any die from 26 to 40 redirects the blow.
                    if (shortRoll > roll - 15) //Give 'em an chance of a miss on a random part.
                    {
                        a.TargetPart = a.Defender.GetPartFromLocation(PartLocation.Random);
                    }
                }
                float partHardness = a.TargetPart.M.Hardness;
                if (a.Defender.HasSkill(SkillTypes.IronSkin))
                {
                    // Iron skin adds 50% of the part's hardness per level, capped at
                    // Maximum_Hardness: hardness 4 at level 2 becomes 8.
                    partHardness = a.TargetPart.M.Hardness + a.TargetPart.M.Hardness * 0.5f * a.Defender.GetSkills()[SkillTypes.IronSkin].Level;
                    if (partHardness > G.Maximum_Hardness) partHardness = G.Maximum_Hardness;
                }
                float m;
                // The armor lookup follows the same order as in the throw: own worn item, then the
                // parent's if this part is covered by it, then the bare part.
                if (a.TargetPart.Worn != null)
                {
                    m = a.TargetPart.Worn.Parameters.DefenseMaterial.Hardness + partHardness;
                }
                else
                {
                    if (a.TargetPart.WearsParent && a.TargetPart.Parent.Wearing)
                    {
                        m = a.TargetPart.Parent.Worn.Parameters.DefenseMaterial.Hardness + partHardness;
                    }
                    else
                    {
                        m = partHardness;
                    }
                }
                float weaponHardness = a.Item.Parameters.M.Hardness;
                // Body weapons of an iron-skinned attacker harden by the same 50% rule. The level
                // used is skillLevel, from the item's use skill.
                if (a.Item.IsBodyWeapon)
                {
                    if (a.Attacker.HasSkill(SkillTypes.IronSkin))
                    {
                        weaponHardness = a.Item.Parameters.M.Hardness + a.Item.Parameters.M.Hardness * 0.5f * skillLevel;
                        if (weaponHardness > G.Maximum_Hardness) weaponHardness = G.Maximum_Hardness;
                    }
                }
                //damage deductions
                float mod = m / weaponHardness;
                // With armor ignored, lower becomes 0 and upper becomes 1 - power, clamped to 0.
                // The reduction therefore depends only on the attacker's power.
                if (a.IgnoreArmor) mod = 0;
                float weight = a.Item.Mass + a.Item.EquippedBy.Mass;
                if (a.Item.EquippedBy.Parent != null) { weight += a.Item.EquippedBy.Parent.Mass; }
                // Only non-piercing blows can knock the defender down. The pushing mass is the
                // weapon-plus-limb weight raised by KnockdownMassBonus times that weight.
                if (a.Item.Parameters.AttackType != AttackTypes.Pierce)
                {
                    ad.Opponent = CalculateMass(weight + a.KnockdownMassBonus * weight, a.Defender, a.TargetPart);
                }
                float force = weight / a.Item.Mass;
                // Strength and swing weight narrow the reduction range by lowering its upper end.
                float power = weight * a.Attacker.Strength * 0.1f;
                float baseDamage = a.Item.Parameters.Damage * a.WeaponDamageMultiplier;
                float lower = baseDamage * mod * 0.1f;
                // Worked example: base damage 10, mod 2 and power 3 give lower 2 and upper
                // 20+1-3+2 = 20. Damage is then 10 minus a random value between 2 and 20.
                float upper = mod * baseDamage + 1 - power + lower;
                // Creatures whose template says they use no items take their damage from the
                // template's range instead of the item. Both bounds are scaled by the armor ratio.
                if (!MonsterTemplate.Template(a.Attacker.Race.MonsterType).UsesThings)
                {
                    MonsterTemplate template = MonsterTemplate.Template(a.Attacker.Race.MonsterType);
                    lower = template.DamageRange.Lower * mod;
                    upper = template.DamageRange.Upper * mod + 1 - power;
                    if (upper < 0) upper = 0;
                    if (upper < lower) upper = lower;
                    damage = template.DamageRange.Upper - MyMath.RandomNumber(lower, upper);
                }
                else
                {
                    if (upper < 0) upper = 0;
                    if (upper < lower) upper = lower;
                    damage = baseDamage - MyMath.RandomNumber(lower, upper);
                }
                // A curse on the defender alone fixes the reduction at lower, the best case for
                // the attacker. A curse on the attacker alone fixes it at upper. If both or
                // neither are cursed, the random draw stands.
                if (a.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, a.Defender) && !a.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, a.Attacker))
                {
                    if (!MonsterTemplate.Template(a.Attacker.Race.MonsterType).UsesThings)
                    {
                        damage = MonsterTemplate.Template(a.Attacker.Race.MonsterType).DamageRange.Upper - lower;
                    }
                    else
                    {
                        damage = baseDamage - lower;
                    } 
                }
                if (a.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, a.Attacker) && !a.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, a.Defender))
                {
                    if (!MonsterTemplate.Template(a.Attacker.Race.MonsterType).UsesThings)
                    {
                        damage = MonsterTemplate.Template(a.Attacker.Race.MonsterType).DamageRange.Upper - upper;
                    }
                    else
                    {
                        damage = baseDamage - upper;
                    }
                }

                // An item smaller than the defender scales damage down by the size ratio, but a
                // larger one gives no bonus. The weapon skill bonus is then added in proportion.
                float itemRaceBonus = a.Item.Size / a.Defender.Size;
                if (itemRaceBonus < 1) damage *= itemRaceBonus;
                damage += damage * (skillLevel * G.Weapon_Damage_Skill_Bonus);
                // Armor on the struck part cuts damage by 5% per level of the armor's use skill.
                // Level 4 gives a factor of 0.8, and a missing skill leaves damage unchanged.
                if (a.TargetPart.Wearing && a.TargetPart.Worn != null)
                {
                    SkillTypes defSkill = a.TargetPart.Worn.UseSkill;
                    float defSkillLevel = 0;
                    try
                    {
                        defSkillLevel = 0.05f * a.Defender.GetSkills()[defSkill].Level;
                    }
                    catch
                    {
                        defSkillLevel = 0;
                    }
                    defSkillLevel = 1 - defSkillLevel;
                    damage *= defSkillLevel;
                }
                
                // A multiplier of 0 is treated as unset, not as zeroing the damage.
                if (a.DamageMultiplier != 0) damage *= a.DamageMultiplier;

                if (!a.Thrown)
                {
                    // Sums strength changes from every active condition on the attacker.
                    IEnumerable<KeyValuePair<SpellEffect, ConditionMold>> strengthMods = a.Encounter.SpellsTracker.ActiveConditions.Where(c => c.Value.AffectsStrength && ((Actor)c.Value.Target).ID == a.Attacker.ID);
                    float strMod = 0.0f;
                    foreach (KeyValuePair<SpellEffect, ConditionMold> pair in strengthMods)
                    {
                        strMod += pair.Value.StrengthChangeAmount;
                    }

                    if (MonsterTemplate.Template(a.Attacker.Race.MonsterType).UsesThings) damage *= (a.Attacker.CurrentStrength + (a.Attacker.CurrentStrength * strMod)) * G.Base_Stat_Modifier;
                }
                else
                {
                    damage *= a.Attacker.CurrentCoordination * G.Base_Stat_Modifier;
                }
                // This is the protect spell's multiplier, and it stays 1 when no protector stepped
                // in.
                damage *= damageReductionModifier;
                float elementResistance = 1.0f;
                // A failed resistance lookup leaves the factor at 1.
                try
                {
                    elementResistance = a.Defender.Resistances.GetResistance(a.Element);                    
                }
                catch { }
                damage *= elementResistance;

                // For elemental attacks, the defender's item affinity to the opposing element adds
                // to the factor, and affinity to the same element subtracts. Values of 0.3 and 0.1
                // give 1.2.
                if (a.Element != MagicElements.None)
                {
                    Dictionary<MagicElements, float> elements = a.Defender.GetMyItemElements();
                    float elementMod = 1;
                    try
                    {
                        elementMod += elements[MagicMold.GetOpposingElement(a.Element)];
                    }
                    catch { }
                    try
                    {
                         elementMod -= elements[a.Element];
                    }
                    catch { }
                    damage *= elementMod;
                }
                // Only the first worn part with a shield or buckler counts. The block chance is
                // BaseBlockPercentage times 1, plus 0.3 in a defensive stance, plus 0.2 per skill
                // level. A missing skill counts as level 1.
                Item shield = a.Defender.Body.Where(s => s.Wearing && (s.Worn.UseSkill == SkillTypes.Bucklers || s.Worn.UseSkill == SkillTypes.Shields)).Select(s => s.Worn).FirstOrDefault();
                float shieldStanceMultiplier = 1;
                float shieldSkillBonus = 1;
                if (shield != null)
                {
                    if (a.Defender.Stance == StanceType.Defensive)
                    {
                        shieldStanceMultiplier += 0.3f;
                    }
                    int i = 1;
                    switch (shield.UseSkill)
                    {
                        case SkillTypes.Shields:
                            i = 1;
                            try
                            {
                                i = a.Defender.GetSkills()[SkillTypes.Shields].Level;
                            }
                            catch {}
                            shieldStanceMultiplier += (i * 0.2f);
                            shieldSkillBonus += (i * 0.05f);
                            break;
                        case SkillTypes.Bucklers:
                            i = 1;
                            try
                            {
                                i = a.Defender.GetSkills()[SkillTypes.Bucklers].Level;
                            }
                            catch { }
                            shieldStanceMultiplier += (i * 0.2f);
                            shieldSkillBonus += (i * 0.025f);
                            break;
                        default:
                            throw new Exception("Shield has no use type.");
                    }
                    // A successful block plays the shield's sound and subtracts a random amount
                    // based on shield-to-weapon hardness. If nothing is left, the attack ends as
                    // Blocked; otherwise the reduced damage carries on.
                    if (MyMath.RandomNumber(0.0, 1.0) <= (shield.BaseBlockPercentage * shieldStanceMultiplier))
                    {
                        SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue(shield.UseSound.Cue), 0));
                        float shieldMod = shield.Parameters.DefenseMaterial.Hardness / weaponHardness;
                        float power1 = baseDamage * shieldMod * shieldSkillBonus * 0.1f;
                        float force1 = (shieldMod * baseDamage + 1) * shieldSkillBonus + lower;
                        damage -= MyMath.RandomNumber(power1, force1);

                        if (damage <= 0)
                        {
                            damage = 0;
                            ad.Result = AttackResult.Blocked;                           
                            return ad;
                        }                        
                    }
                }
                // The defensive stance cuts a further 20% after the shield step.
                if (a.Defender.Stance == StanceType.Defensive)
                {
                    damage *= 0.8f;
                }
                if (damage <= 0)
                {
                    damage = 0;
                    ad.Result = AttackResult.Absorbed;
                    return ad;
                }
                else
                {
                    // Assassination needs a die below 3, the skill, and a condition that lowers
                    // the defender's melee accuracy modifier below 1. Even then it succeeds 60% of
                    // the time, multiplying damage by 2 plus 0.25 per level, so level 4 triples
                    // it.
                    if (shortRoll < 3 && a.Attacker.HasSkill(SkillTypes.Assassinate)) //assassinate hook!
                    {
                        int count = a.Encounter.SpellsTracker.ActiveConditions.Where(d => d.Key.Targets.Contains(a.Defender) && d.Value.AffectsMeleeAccuracyDefensively && d.Value.MeleeAccuracyChangeDefensively < 1.0f).Select(d => d.Value).Count();
                        if (count > 0)
                        {
                            if (MyMath.RandomNumber(0.0, 1.0) < 0.6f)
                            {
                                G.SpeakAsync("Assassination!");
                                damage = damage * (2f + a.Attacker.GetSkills()[SkillTypes.Assassinate].Level * 0.25f);
                            }
                        }
                    }
                    G.LastActions.Add(" 9 ");
                    // A thrown piercing item that deals at least its base damage lodges in the
                    // part and is recorded in StruckBY. A fragile one also breaks.
                    if (a.Thrown && a.Item.Parameters.AttackType == AttackTypes.Pierce)
                    {
                        if (damage >= a.Item.BaseDamage)
                        {
                            if (a.Item.Fragile) a.Item.IsBroken = true;
                            G.SpeakAsync("The " + a.Item.SingularName + " lodges deep into " + a.Defender.Name.Trim() + "'s " + a.TargetPart.Name + ".");
                            a.TargetPart.StruckBY.Add(a.Item);
                        }
                    }
                    if (!a.Thrown)
                    {

                        // In melee, the first damage condition on the defender and the first on
                        // the attacker are applied last, after the assassination bonus.
                        ConditionMold damageMod = a.Encounter.SpellsTracker.ActiveConditions.Where(c => c.Value.AffectsMeleeDamageDefensively && ((Actor)c.Value.Target).ID == a.Defender.ID).Select(c => c.Value).FirstOrDefault();
                        if (damageMod != null)
                        {
                            damage *= damageMod.MeleeDamageChangeDefensively;
                        }
                        damageMod = a.Encounter.SpellsTracker.ActiveConditions.Where(c => c.Value.AffectsMeleeDamageOffensively && ((Actor)c.Value.Target).ID == a.Attacker.ID).Select(c => c.Value).FirstOrDefault();
                        if (damageMod != null)
                        {
                            damage *= damageMod.MeleeDamageChangeOffensively;
                        }
                    }
                    ad.TargetedPart = a.TargetPart;
                    ad.Damage = damage;
                    ad.Result = AttackResult.Hit;
                    return ad;
                }
            }
        }
        /// <summary>
        /// Decides whether a blow's mass knocks the defender down. Nothing happens unless the mass
        /// reaches the defender's total mass at that body location. When a fall happens it sets
        /// BodyPosition to Sitting, so an already sitting defender cannot be knocked again.
        /// </summary>
        private OpponentPosition CalculateMass(float totalMass, Actor defender, Part p)
        {
            float totalMassOfLocation = defender.GetTotalMassByLocation(p.Location);
            if (totalMass >= totalMassOfLocation)
            {
                if (p.UsedForBalance)
                {
                    // A balance part takes away its own balance share from the defender's balance.
                    float bal = defender.Balance - p.Balance;
                    if (bal <= defender.Balance * defender.BalanceTreshold && defender.BodyPosition == BodyPositions.Standing)
                    {
                        defender.BodyPosition = BodyPositions.Sitting;
                        if (totalMass >= defender.Mass)
                        {
                            if (defender.Flying)
                            {
                                G.SpeakAsync(defender.Name + " has been sent spiraling to the ground!");
                            }
                            else
                                G.SpeakAsync(defender.Name + " has been sent sprawling through the air!");

                            return OpponentPosition.KnockedAirborne;
                        }
                        else
                        {
                            if (defender.Flying)
                            {
                                G.SpeakAsync(defender.Name + " has been knocked out of the air!");
                            }
                            else
                                G.SpeakAsync(defender.Name + " has been knocked over!");

                            return OpponentPosition.KnockedOver;
                        }
                    }
                    else return OpponentPosition.None;
                }
                else
                {
                    // Other parts cost balance in proportion to the blow's share of body mass. For
                    // example, Balance 100, BalanceMax 100, threshold 0.5, mass 60 and defender
                    // mass 80 leave 25. That is at most 50, so the defender falls, and 60 < 80
                    // makes it KnockedOver.
                    float bal = defender.Balance - defender.BalanceMax * (totalMass / defender.Mass);
                    if (bal <= defender.Balance * defender.BalanceTreshold && defender.BodyPosition == BodyPositions.Standing)
                    {
                        defender.BodyPosition = BodyPositions.Sitting;
                        if (totalMass >= defender.Mass)
                        {
                            if (defender.Flying)
                            {
                                G.SpeakAsync(defender.Name + " has been sent spiraling to the ground!");
                            }
                            else
                                G.SpeakAsync(defender.Name + " has been sent sprawling through the air!");

                            return OpponentPosition.KnockedAirborne;
                        }
                        else
                        {
                            if (defender.Flying)
                            {
                                G.SpeakAsync(defender.Name + " has been sent spiraling to the ground!");
                            }
                            else
                                G.SpeakAsync(defender.Name + " has been sent sprawling through the air!");

                            return OpponentPosition.KnockedOver;
                        }
                    }
                    else 
                    {   
                        return OpponentPosition.None;
                    }
                }                
            }
            else return OpponentPosition.None;
        }
    }
}
