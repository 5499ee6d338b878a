/*
 * Implements Lightning, a harmful area spell usable only in combat. When cast on one Actor, the
 * main target must pass the base cast checks. Each other creature on that target's side then rolls
 * to be arced to. Every creature that passes the base checks is collected in targetList, and
 * StrikeTargets then plays the cue, announces the arcs and may reanimate dead arc targets as
 * zombies. It finally damages everything in targetList at once, through the encounter when one is
 * active and directly otherwise. A list target takes the same path without arcing.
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
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicLightning : MagicMold
    {
        [NonSerialized]
        private Encounter encounter;
        /// <summary>
        /// Collects every creature that passed the base cast checks; StrikeTargets damages them all at
        /// once. Cleared at the start of each cast.
        /// </summary>
        private List<Actor> targetList = new List<Actor>();
        /// <summary>
        /// The zombie chance and the arc chance each gain 0.05 per skill level. At level 4 they are
        /// 0.45 and 0.7, and the arc chance reaches 1.0 at level 10.
        /// </summary>
        private float zombieChance = 0.25f;
        private float arcChance = 0.5f;

        public MagicLightning()
        {
            Name = "Lightning";
            school = MagicSchoolType.Evoking;
            Disposition = Disposition.Harmful;
            magicType = Magics.Lightning;
            baseAmount = 3;
            DamageRange = new FloatRange(2, 7);
            element = MagicElements.Sky;
            delay = 100;
            soundDelay = 1000;
            mpCost = 10;
            soundCue = "MagicLightning"; 
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage | AbilityFamily.AreaEffect;
            WorksOn = MagicWorksOn.Actors;
        }

        public MagicLightning(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            // The target and the encounter are stored in fields because StrikeTargets reads the
            // encounter later.
            targets = attr.Target;
            encounter = attr.Encounter;
            // Clearing targetList keeps targets from an earlier cast out of this strike.
            targetList.Clear();
            if (attr.CastFromScroll)
            {
                try
                {
                    Actor actor = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            switch (G.GetObjectType(targets.GetType().ToString()))
            {
                case ObjectTypes.Actor:
                    Actor target = (Actor)targets;
                    List<Actor> arcList = new List<Actor>();
                    // If the main target fails the base checks, its result is returned before any
                    // arcing, striking or MP cost.
                    var mainTarget = ApplyTo(target);
                    if (!mainTarget.SpellCast)
                        return mainTarget;
                    // Spells can arc--when a bolt or spring magic is cast on one target,
                    // it has a chance to jump to another creature. This chance is increased slightly for every level of the skill.
                    List<Actor> possibles = new List<Actor>();
                    // Arc candidates are the target's own side in an active encounter: the other
                    // foes if it is a foe, otherwise the heroes. With no active encounter the
                    // candidates are the player's party.
                    if (encounter != null && encounter.Active)
                    {
                        if (encounter.Foes.Contains(target))
                        {
                            possibles.AddRange(encounter.Foes);
                            possibles.Remove(target);
                        }
                        else
                        {
                            possibles.AddRange(encounter.Heroes);
                            possibles.Remove(target);
                        }
                    }
                    else
                    {
                        possibles.AddRange(Player.GetPlayer().Hero);
                        possibles.Remove(target);
                    }
                    if (possibles.Count > 0)
                    {
                        Skill skill = new Skill();
                        try
                        {
                            skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Lightning).FirstOrDefault().Value.Level;
                            if (skill.Level < ScrollLevel)
                                skill.Level = ScrollLevel;
                        }
                        catch
                        {
                            skill.Level = ScrollLevel;
                        }
                        foreach (Actor a in possibles)
                        {
                            // Each candidate rolls independently.
                            if (MyMath.RandomNumber(0.0, 1.0) < arcChance + (.05f * skill.Level))
                            {
                                arcList.Add(a);
                                // arcList holds every creature that won the roll, while only those
                                // that also pass ApplyTo's base checks join targetList and take
                                // damage.
                                ApplyTo(a);
                            }
                        }
                    }
                    StrikeTargets(arcList);
                    // MP is spent only after the strike has been resolved.
                    if (!CastFromScroll) caster.MP -= mpCost;
                    break;
                case ObjectTypes.ListActor:
                    // This counts the list members that pass the base checks. If none pass, the
                    // cast fails with the lack-of-magic-power message and costs nothing.
                    int result = 0;
                    foreach (Actor a in (List<Actor>)targets)
                    {
                        CastResult cr = ApplyTo(a);
                        if (cr.SpellCast) result++;
                    }
                    if (result == 0)
                        return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
                    if (!CastFromScroll) caster.MP -= mpCost;
                    // Passing null skips the arc announcements and the zombie checks.
                    StrikeTargets(null);
                    break;
            }
            return new CastResult(true);
        }

        public override void Describe()
        {
            base.Describe();
 	        // Adds the arc note after the base description.
 	        G.SpeakAsync("Lightning has a chance to arc to more than one target.");
        }

        /// <summary>
        /// Runs the base cast checks for one creature and queues it for StrikeTargets only when
        /// those checks pass.
        /// </summary>
        private CastResult ApplyTo(Actor target)
        {
            if (!base.Cast(target).SpellCast) return base.Cast(target);
            targetList.Add(target);
            return new CastResult(true);
        }

        /// <summary>
        /// Resolves the whole cast in one strike. It plays the cue, handles the arc targets, then
        /// damages what remains in targetList with a range scaled by the Lightning skill level.
        /// </summary>
        private void StrikeTargets(List<Actor> arcList)
        {
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);
            
            Skill skill = new Skill();
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Lightning).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel)
                    skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            // Announce arcs and check for zombies
            if (arcList != null)
            {
                foreach (Actor actor in arcList)
                {
                    // Living arc targets are announced synchronously. A null argument during
                    // formatting only suppresses the line.
                    if (!actor.Dead)
                    {
                        try
                        {
                            G.Speak(new SpeakAttributes { Text = "Lightning arcs to |0|!", Item0 = SH.The(actor) + actor.Name, NoAsync = true });
                        }
                        catch (ArgumentNullException)
                        {
                            // Nevermind. Just don't speak.
                        }
                    }
                    else
                    {
                        // A dead arc target is reanimated with probability zombieChance plus 0.05
                        // per level. Example: at level 2 the chance is 0.35.
                        if (MyMath.RandomNumber(0.0, 1.0) < zombieChance + (.05f * skill.Level))
                        {
                            // Only corpses that are not already undead, and for which
                            // TurnIntoUndead reports success, rise as zombies.
                            if (actor.Undead == UndeadTypes.None && actor.TurnIntoUndead(UndeadTypes.Zombie,false))
                            {
                                try
                                {
                                    G.Speak(new SpeakAttributes { Text = "The lightning re-animates |0|'s corpse!", Item0 = SH.The(actor) + actor.Name.Trim(), NoAsync = true });
                                }
                                catch (ArgumentNullException)
                                {
                                    // Nevermind. Just don't speak.
                                }
                                encounter.NameCombatant(actor, "Zombie");
                                Combatant zombie = encounter.TurnBasedQueue.Combatants.Where(c => c.Fighter.ID == actor.ID).FirstOrDefault();
                                if (zombie != null)
                                {
                                    // The new zombie's Delay is set to one more than the largest
                                    // Delay among living combatants in the turn queue.
                                    zombie.Delay = encounter.TurnBasedQueue.Combatants.Where(m => m.Fighter.Dead == false).Select(m => m.Delay).Max() + 1;
                                }
                            }
                            else
                            {
                                try
                                {
                                    G.Speak(new SpeakAttributes { Text = "Lightning arcs to |0| corpse, knocking it about the floor.", Item0 = SH.The(actor) + actor.Name, NoAsync = true });
                                }
                                catch (ArgumentNullException)
                                {
                                    // Nevermind. Just don't speak.
                                }
                            }
                        }
                        // Every dead arc target is removed from targetList whether or not it rose,
                        // so corpses take no damage from this strike.
                        targetList.Remove(actor);
                    }
                }
            }
            
            // Example: at level 2 the range is 2+6 to 7+6, giving 8 to 13.
            FloatRange fr = new FloatRange(DamageRange.Lower + baseAmount * skill.Level, DamageRange.Upper + baseAmount * skill.Level);
            if (encounter != null && encounter.Active)
            {
                // In an active encounter the strike cannot miss and lands at a random location on
                // every remaining target.
                encounter.MagicAttack(new MagicAttackAttributes { Caster = caster, CantMiss = true, DamageRange = fr, Spell = this, Location = PartLocation.Random, Targets = targetList });
            }
            else
            {
                foreach (Actor actor in targetList)
                {
                    // With no active encounter, each target takes spell damage directly at a
                    // random location.
                    actor.TakeDamage(new DamageAttributes { Spell=this, Location = PartLocation.Random, Cause = DamageCauses.Spell });
                }
            }
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;
            return false;
        }
    }
}
