/*
 * Necromancy spell that raises a corpse item's owner as a skeleton ally, usable both in and out of
 * combat. Filter limits targets to corpse items. ShouldNotBeUsed lets the AI pick the
 * highest-level corpse at the player's location that passes TurnIntoUndead, and stores it in
 * PreferredTarget. Cast prefers PreferredTarget over attr.Target and runs its validity checks
 * before converting the corpse. It then boosts the undead actor by skill level and places it on
 * the caster's side in the party and encounter lists. Finally it removes the corpse item and links
 * the summon to the caster.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable()]
    public class MagicSummonSkeleton : MagicMold
    {
        public MagicSummonSkeleton()
        {
            this.Name = "Summon Bones";
            this.school = MagicSchoolType.Necromancy;
            this.Disposition = Disposition.Beneficial;
            this.magicType = Magics.Charm;
            this.delay = 100;
            this.soundDelay = 300;
            this.soundCue = "EvilRise";
            this.mpCost = 1;
            this.Family = AbilityFamily.RaiseDead;
            this.UsableIn = AbilityUsableIn.All;
            WorksOn = MagicWorksOn.Items;
            this.ScrollRarity = 0.8f;
            this.ScrollsMade.Lower = 1;
            this.ScrollsMade.Upper = 1;
            this.Type = AbilityTypes.Active;
        }
        public MagicSummonSkeleton(Actor caster)
            : this()
        {
            this.Caster = caster;
        }
        /// <summary>
        /// Accepts only Item objects of type Corpse; any other object fails the cast inside the try
        /// and yields false.
        /// </summary>
        public override bool Filter(object o)
        {
            Item i = new Item();
            try
            {
                i = (Item)o;
                if (i.Type == ItemType.Corpse) return true;
            }
            catch { }
            return false;
        }
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter En = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(En)) return true;
            // A caster that is itself a summon may not raise undead.
            if (Caster.SummonedBy != null)
            {
                return true;
            }
            // Among corpses at the player's location that pass TurnIntoUndead with its second
            // argument true, the one whose owner has the highest ExperienceLevel is chosen.
            Item target = Player.GetPlayerLocationInventory().Items.Where(b => b.Type == ItemType.Corpse &&
                b.CorpseOwner.TurnIntoUndead(UndeadTypes.Skeleton, true)).OrderByDescending(b => b.CorpseOwner.ExperienceLevel).FirstOrDefault();
            if (target == null) return true;
            // Only undead allies count against MaxUndeadSummons.
            if (Caster.SummonedAllies.Where(s => s.Undead != UndeadTypes.None).Count() >= Caster.MaxUndeadSummons)
            {
                return true;
            }
            PreferredTarget = target;
            return false;
        }
        public override CastResult Cast(CastAttributes attr)
        {
            Item target;
            // PreferredTarget overrides attr.Target. It is cleared only at the end of a successful
            // cast, so any early failure leaves it set for the next Cast.
            if (PreferredTarget == null)
            {
                try
                {
                    target = (Item)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Summon failed. Wrong target type.");
                }
                if (target.Type != ItemType.Corpse)
                {
                    return new CastResult(false, "Summon failed. Wrong target type.");
                }
            }
            else target = (Item)PreferredTarget;
            
           
            // The spell revives the corpse's CorpseOwner actor itself, not a new actor.
            Actor toSummon = target.CorpseOwner;
            // The cap, bones, boss and MP checks all run before TurnIntoUndead and before MP is
            // spent, so a refusal changes nothing.
            if (attr.Caster.SummonedAllies.Where(s => s.Undead != UndeadTypes.None).Count() >= attr.Caster.MaxUndeadSummons)
            {
                return new CastResult(false, attr.Caster.Name + " is unable to control any more undead slaves.");
            }
            if (toSummon.HasBones == false)
            {
                return new CastResult(false, target.Name + " has no bones!");
            }
            //Bosses are the only thing that can't be turned into undead via magic 
            if (toSummon.Challenge == ChallengeType.Boss || toSummon.Challenge == ChallengeType.MajorEncounter)
            {
                return new CastResult(false, target.Name + " soul has too much will power to be stripped from its bones.");
            }
            if (!CastFromScroll)
            {
                if(EnoughMP() == false)
                {
                     return new CastResult(false, this.caster.Name + " lacks the magic power to cast this spell.");
                }
            }
            // This call does the conversion; on failure the cast ends before MP is deducted.
            if (toSummon.TurnIntoUndead(UndeadTypes.Skeleton, false) == false)
            {
                return new CastResult(false, target.Name + " is too battered to form into anything cohesive.");
            }
             if (!CastFromScroll) 
                this.Caster.MP -= this.mpCost;

            // Two cues, each followed by soundDelay, block the thread for about 600 ms in total.
            G.soundBank.PlayCue("WetHit"); System.Threading.Thread.Sleep(soundDelay);
            G.soundBank.PlayCue(soundCue); System.Threading.Thread.Sleep(soundDelay);
            Skill skill = new Skill();
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.SummonBones).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }
            //Increase stats of target by a percentage
            toSummon.Threshold -= (skill.Level * 0.04f);
            // At skill level 5, Threshold drops by 0.20 and each body weapon's BaseDamage rises
            // 20%, for example from 10 to 12. The level is not raised by ScrollLevel beyond the
            // lookup above.
            foreach (var weapon in toSummon.BodyWeapons)
            {
                weapon.BaseDamage += weapon.BaseDamage * (skill.Level * 0.04f);
            }
            // A player caster's summon joins the player's Hero party once, without duplicates.
            if (caster.IsPlayerCharacter)
            {
                if (!Player.GetPlayer().Hero.Contains(toSummon))
                    Player.GetPlayer().Hero.Add(toSummon);
                toSummon.IsPlayerCharacter = true;
            }
            else
            {
                toSummon.IsPlayerCharacter = false;
            }
            // The skeleton inherits the caster's targeting side and runs under AI alone.
            toSummon.AI.TargetNPC = caster.AI.TargetNPC;
            toSummon.AIOnly = true;
            toSummon.ForcedAI = false;
            // Side sorting happens only during an active encounter; outside combat, only the
            // party, item removal and linking steps apply.
            if (attr.Encounter.Active == true)
            {

                bool foundInFoes = false;
                bool foundInHeroes = false;
                if (attr.Encounter.Foes.Contains(toSummon))
                {
                    foundInFoes = true;
                }
                if (attr.Encounter.Heroes.Contains(toSummon))
                {
                    foundInHeroes = true;
                }
                // An actor in neither list joins the side given by its TargetNPC flag.
                if (foundInFoes == false && foundInHeroes == false)
                {
                    if (toSummon.AI.TargetNPC == true)
                    {
                        attr.Encounter.Heroes.Add(toSummon);
                        toSummon.IsPlayerCharacter = true;
                    }
                    else
                    {
                        attr.Encounter.Foes.Add(toSummon);
                        toSummon.IsPlayerCharacter = false;
                    }
                }
                // A corpse owner that was a foe switches to Heroes unless the caster is also a
                // foe.
                if (foundInFoes == true)
                {
                    if (!attr.Encounter.Foes.Contains(attr.Caster))
                    {
                        attr.Encounter.Foes.Remove(toSummon);
                        attr.Encounter.Heroes.Add(toSummon);
                        toSummon.IsPlayerCharacter = true;
                    }
                }
                // A corpse owner that was a hero switches to Foes unless the caster is also a
                // hero.
                if (foundInHeroes == true)
                {
                    if (!attr.Encounter.Heroes.Contains(attr.Caster))
                    {
                        attr.Encounter.Foes.Add(toSummon);
                        attr.Encounter.Heroes.Remove(toSummon);
                        toSummon.IsPlayerCharacter = false;
                    }
                }
                Combatant c = new Combatant();

                // A Combatant is created only for actors not already among AllFighters, which
                // avoids duplicate turns.
                if (!attr.Encounter.AllFighters.Contains(toSummon))
                {
                    c = new Combatant(toSummon, 0, toSummon.Name);
                    attr.Encounter.AddCombatant(c, toSummon.AI.TargetNPC, !toSummon.AI.TargetNPC);
                }
                // Keeps the combatant lists matching the Foes and Heroes lists: an existing
                // Combatant on the wrong side is moved across, and otherwise its BattleName is
                // refreshed from the actor's current Name.
                if (attr.Encounter.Foes.Contains(toSummon))
                {
                    Combatant play = attr.Encounter.EnemyCombatants.Where(k => k.Fighter == toSummon).FirstOrDefault();
                    if (play == null)
                    {
                        Combatant cb = attr.Encounter.FriendlyCombatants.Where(f => f.Fighter == toSummon).FirstOrDefault();
                        attr.Encounter.EnemyCombatants.Add(cb); attr.Encounter.FriendlyCombatants.Remove(cb);

                    }
                    else play.BattleName = toSummon.Name;
                }
                else if (attr.Encounter.Heroes.Contains(toSummon))
                {
                    Combatant play = attr.Encounter.FriendlyCombatants.Where(k => k.Fighter == toSummon).FirstOrDefault();
                    if (play == null)
                    {
                        Combatant cb = attr.Encounter.EnemyCombatants.Where(f => f.Fighter == toSummon).FirstOrDefault();
                        attr.Encounter.FriendlyCombatants.Add(cb); attr.Encounter.EnemyCombatants.Remove(cb);
                    }
                    else play.BattleName = toSummon.Name;

                }
            }
            // The corpse is taken out of both the player's inventory and the location inventory,
            // so it goes wherever it was held.
            Inventory.PlayerItemRemove(Player.GetPlayer(), target);
            Player.GetPlayerLocationInventory().Items.Remove(target);
            toSummon.SummonedBy = attr.Caster;
            attr.Caster.SummonedAllies.Add(toSummon);
            G.SpeakAsync(target.Name.Trim() + "'s bones seep out and reform into a sinister skeleton!");
            // Cleared so that a later cast does not reuse a corpse that has been consumed.
            PreferredTarget = null;
            return new CastResult(true, "");
        }
    }
}
