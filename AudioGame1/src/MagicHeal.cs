/*
 * Implements the Heal spell, which restores hit points to a living actor's body parts. Cast takes
 * one of two paths. From a scroll it heals directly; otherwise it runs the base checks on an actor
 * target, deducts MP and heals. Both paths end in ApplyTo, which rolls an amount scaled by the
 * caster's Heal skill level and splits it evenly across the eligible parts. ApplyTo also moves
 * embedded projectiles into the player's location inventory, recomputes the actor's total HP and
 * speaks the result. The Location set by Cast decides whether ApplyTo heals the whole body or one
 * region, and an empty region falls back to a whole-body heal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicHeal : MagicMold
    {
        /// <summary>
        /// Assigned from the cast attributes on a normal actor cast; NonSerialized keeps it out of
        /// the serialized spell.
        /// </summary>
        [NonSerialized]
        Encounter encounter;

        /// <summary>
        /// With baseAmount 3 the base range is 0 to 3. ApplyTo adds baseAmount times the skill
        /// level to both ends, so at level 2 the roll falls between 6 and 9.
        /// </summary>
        public MagicHeal()
        {
            Name = "Heal";
            school = MagicSchoolType.Rejuvination;
            Disposition = Disposition.Beneficial;
            magicType = Magics.Heal;
            baseAmount = 3;
            DamageRange = new FloatRange(0, baseAmount);
            delay = 100;
            soundDelay = 300;
            soundCue = "MagicHeal";
            mpCost = 10;
            UsableIn = AbilityUsableIn.All;
            Family = AbilityFamily.Healing;
            WorksOn = MagicWorksOn.Actors;
            Type = AbilityTypes.Active;
        }

        /// <summary>
        /// Chains to the default constructor so every spell default is set before the caster is
        /// stored.
        /// </summary>
        public MagicHeal(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        /// <summary>
        /// The AI skips this spell when no living, non-undead friend is below 30% health; otherwise
        /// it picks one at random as the preferred target.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // The assessed object must be an Encounter; any other type throws on this cast.
            Encounter encounter = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(encounter))
                return true;
            // Only living, non-undead friends below 30% health qualify. Undead would be left
            // unaffected by ApplyTo anyway.
            var targetable = encounter.GetMyFriendsList(Caster).Where(t => t.HealthRatio < 0.3f && t.Undead == UndeadTypes.None && !t.Dead).ToList();
            if (targetable.Count == 0)
                return true;
            PreferredTarget = targetable[MyMath.RandomInt(0, targetable.Count)];
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            // Location is stored before branching because ApplyTo reads it to choose between a
            // whole-body and a regional heal.
            Location = attr.Location;
            if (attr.CastFromScroll)
            {
                // The scroll path skips the base checks and the MP cost. Any exception, such as a
                // target that is not an Actor, becomes "Nothing happens."
                try
                {
                    Actor actor = (Actor)attr.Target;
                    ApplyTo(actor);
                    return new CastResult(true); 
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else
            {
                // The target's runtime type name is mapped to an ObjectTypes value. Only Actor is
                // handled, and every other type ends in "Object type mismatch."
                var ot = G.GetObjectType(attr.Target.GetType().ToString());
                switch (ot)
                {
                    case ObjectTypes.Actor:
                        // If the base spell checks fail, their CastResult and message are returned
                        // before any MP is spent or healing is applied.
                        if (!base.Cast(attr.Target).SpellCast) return base.Cast(attr.Target);
                        Location = attr.Location;
                        encounter = attr.Encounter;
                        // MP is deducted only when the spell is not flagged as scroll-cast.
                        if (!CastFromScroll) caster.MP -= mpCost;
                        ApplyTo((Actor)attr.Target);
                        return new CastResult(true);
                }
                return new CastResult(false, "Object type mismatch.");
            }
        }

        /// <summary>
        /// Heals the target by rolling a skill-scaled amount and dividing it evenly among the parts
        /// that are neither severed nor broken, limited to the current Location unless it is None.
        /// Each healed part is capped at MaxHP.
        /// </summary>
        private void ApplyTo(Actor target)
        {
            Skill sk;
            float newHealth;
            IEnumerable<Part> bodyParts;
            int numBodyParts;
            float healPerBodyPart;
            bool shrapnelOn = false;
            var listOfShards = new List<Item>();

            // Undead absorb the healing magic; it has no effect.
            if (target.Undead != UndeadTypes.None)
            {
                G.SpeakAsync(target.Name.Trim() + "'s negative energy absorbs the healing magic with no effect.");
                return;
            }

            // For whole-body healing
            if (Location == PartLocation.None)
            {
                sk = new Skill();
                try
                {
                    // If the caster has no Heal skill, the lookup throws and the catch uses
                    // ScrollLevel. On either path the level ends up at least ScrollLevel.
                    sk.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Heal).FirstOrDefault().Value.Level;
                    if (sk.Level < ScrollLevel)
                        sk.Level = ScrollLevel;
                }
                catch
                {
                    sk.Level = ScrollLevel;
                }
                // Example: with a level of 2 the range is 0+6 to 3+6, so a roll between 6 and 9.
                float healAmount = MyMath.RandomNumber(DamageRange.Lower + baseAmount * sk.Level, DamageRange.Upper + baseAmount * sk.Level);

                // Body parts that aren't severed or broken.
                bodyParts = target.Body.Where(p =>
                    p.Severed == false && p.Broken == false);
                // Severed and broken parts receive nothing. Example: 8 points spread over 4
                // eligible parts gives 2 per part.
                numBodyParts = bodyParts.Count();
                healPerBodyPart = healAmount / (float)numBodyParts;

                foreach (Part part in bodyParts)
                {
                    // Every embedded item is cleared from the part, but only intact, non-phantom
                    // ones are kept to be handed to the player.
                    if (part.StruckBY.Count > 0)
                    {
                        shrapnelOn = true;
                        listOfShards.AddRange(part.StruckBY.Where(i => i.IsBroken == false && i.IsPhantom == false).ToList());
                        part.StruckBY.Clear();
                    }
                    var oldHealth = part.HP;
                    // The new HP is capped at MaxHP. Example: a part at HP 5 with MaxHP 6 and a
                    // share of 2 ends at 6.
                    newHealth = oldHealth + healPerBodyPart;
                    if (newHealth > part.MaxHP)
                        newHealth = part.MaxHP;
                    var healthGained = newHealth - oldHealth;
                    part.HP = newHealth;
                    if (oldHealth < 0)
                        healthGained = part.HP > 0 ? part.HP : 0;
                    // A part is un-flagged as Useless when its HP rises from below zero to above
                    // zero, or when it was Useless and now has positive HP. A part whose parent is
                    // still Useless stays Useless.
                    if (oldHealth < 0 && part.HP > 0 || (part.Useless && part.HP > 0))
                    {
                        if (part.Parent != null)
                        {
                            if (!part.Parent.Useless)
                            {
                                part.Useless = false;
                                G.SpeakAsync(part.Name + " has mended.");
                            
                            }
                        }
                        else
                        {
                            part.Useless = false;
                            G.SpeakAsync(part.Name + " has mended.");
                        }
                    }
                    // The actor's HP is recomputed as the sum of all parts, including severed and
                    // broken ones that received no healing.
                    target.HP = target.Body.Select(h => h.HP).Sum();
                }
                G.soundBank.PlayCue(soundCue);
                // Blocks the calling thread for soundDelay (300 ms) so the cue plays before the
                // spoken results.
                Thread.Sleep(soundDelay);

                if (shrapnelOn)
                {
                    G.SpeakAsync(caster.Name + " rips projectiles out of " + target.Name.Trim() + "'s body.");
                    // Recovered projectiles are added to the inventory of the player's current
                    // location.
                    Player.GetPlayerLocationInventory().Items.AddRange(listOfShards);
                }

                // The message reports the per-part share truncated to an integer. A share of 2.7
                // is read as "healed 2 points", and anything under 1 as "feels slightly better".
                if ((int)healPerBodyPart == 0)
                    G.SpeakAsync(target.Name + " feels slightly better.");
                else
                {
                    G.SpeakAsync(target.Name + " was healed " + (int)healPerBodyPart + " points.");
                }
                return;
            }

            // For whole-limb or other location-specific tissue.
            // First get skill for spell
            sk = new Skill();
            try
            {
                // The regional path uses the same skill lookup, with ScrollLevel as the fallback
                // and the floor.
                sk = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Heal).FirstOrDefault().Value;
                if (sk.Level < ScrollLevel)
                    sk.Level = ScrollLevel;
            }
            catch
            {
                sk = new Skill() { Level = ScrollLevel };
            }
            
            float amount = MyMath.RandomNumber(DamageRange.Lower + baseAmount * sk.Level, DamageRange.Upper + baseAmount * sk.Level);

            // Body parts at the located that aren't severed.
            bodyParts = target.Body.Where(p => p.Severed == false
                && p.CheckFlag(this.Location) && p.Broken == false);
            numBodyParts = bodyParts.Count();

            // If there are no parts there: such as on a skeleton that's lacking those parts.
            if (numBodyParts == 0)
            {
                // When no part matches the region, Location is reset to None and ApplyTo recurses,
                // so a whole-body heal is applied with a fresh roll. Location stays None on the
                // spell afterwards.
                Location = PartLocation.None;
                ApplyTo(target);
                return;
            }
            
            healPerBodyPart = amount / (float)numBodyParts;
            // These two variables pick the part named in the spoken message.
            Part partToReturn = null, highestParent = null;

            foreach (Part part in bodyParts)
            {
                if (part.StruckBY.Count > 0)
                {
                    shrapnelOn = true;
                    listOfShards.AddRange(part.StruckBY.Where(i => i.IsBroken == false && i.IsPhantom == false).ToList());
                    part.StruckBY.Clear();
                }
                var oldHealth = part.HP;
                newHealth = oldHealth + healPerBodyPart;
                if (newHealth > part.MaxHP)
                    newHealth = part.MaxHP;
                var healthHealed = newHealth - oldHealth;
                part.HP = newHealth;
                if (oldHealth < 0)
                    healthHealed = part.HP > 0 ? part.HP : 0;
                if (oldHealth < 0 && part.HP > 0 || (part.Useless && part.HP > 0))
                {
                    if (part.Parent != null)
                    {
                        if (!part.Parent.Useless)
                        {
                            part.Useless = false;
                            G.SpeakAsync(part.Name + " has mended.");
                        }
                    }
                    else
                    {
                        part.Useless = false;
                        G.SpeakAsync(part.Name + " has mended.");
                    }
                }
                target.HP = target.Body.Select(h => h.HP).Sum();
                highestParent = part;
                if (part.Parent != null)
                    partToReturn = part.Parent;
            }
            // The message names the parent of the last matching part that has a parent. If no
            // matching part has a parent, it names the last matching part.
            if (partToReturn == null)
                partToReturn = highestParent;
            
            // Sound it up and speak the accompanying message.    
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);

            // Projectile handling and the message rules match the whole-body branch above.
            if (shrapnelOn)
            {
                G.SpeakAsync(caster.Name + " rips projectiles out of " + target.Name.Trim() + "'s body.");
                Player.GetPlayerLocationInventory().Items.AddRange(listOfShards);
            }

            if ((int)healPerBodyPart == 0)
                G.SpeakAsync(target.Name.Trim() + "'s " + partToReturn.Name + " feels slightly better.");
            else
            {
                G.SpeakAsync(target.Name.Trim() + "'s " + partToReturn.Name + " was healed " + (int)healPerBodyPart + " points.");
            }
        }
    }
}
