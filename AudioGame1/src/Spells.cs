/*
 * Defines five combat spells on top of MagicMold (Blizzard for damage, Charm, Confusion and Curse
 * as debuffs, Empower as a buff), plus a dictionary of known spells that turns into menu items.
 * Each constructor fixes the spell's stats. ShouldNotBeUsed is an AI check on an Encounter: it
 * runs the standard failure checks and, for targeted spells, picks a random eligible
 * PreferredTarget. Cast checks the scroll target or the caster's MP, spends MP, and derives a
 * skill level that never falls below ScrollLevel. It then plays the sound cue, blocks the thread,
 * and either deals damage or builds a SpellEffect. Confusion, Curse and Empower hand their
 * condition to the encounter's SpellsTracker, while Charm keeps its state on the spell itself and
 * undoes it in Remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using GWSPEAKLib;
using System.Threading;
using Microsoft.Xna.Framework.Audio;
using System.Runtime.Serialization;

namespace AudioGame1
{
    /// <summary>
    /// A serializable map from spell kind to an associated value; the stored value travels with the
    /// spell into the menu.
    /// </summary>
    [Serializable]    
    public class MagicCollection : Dictionary<Magics, object>
    {
        public MagicCollection()
        {

        }
        /// <summary>
        /// Dictionary implements ISerializable, so a derived class needs this constructor for
        /// serialization-based deserialization to rebuild the entries.
        /// </summary>
        public MagicCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        /// <summary>
        /// Builds one MenuItem per key, in the dictionary's enumeration order. The label is the
        /// enum name, the id is the enum's integer value and the payload is the stored value.
        /// </summary>
        public List<MenuItem> ToMenu()
        {
            List<MenuItem> Spells = new List<MenuItem>();
            foreach (Magics s in this.Keys)
            {
                Spells.Add(new MenuItem(s.ToString(), (int)s, this[s]));
            }
            return Spells;
        }
    }
    /// <summary>
    /// Hits every living enemy of the caster, so it needs no chosen target.
    /// </summary>
    [Serializable]
    public class MagicBlizzard : MagicMold
    {        
        
        public MagicBlizzard()
        {
            Name = "Blizzard";
            school = MagicSchoolType.Elemental;
            Disposition = Disposition.Harmful;
            magicType = Magics.Blizzard;
            // Per-level bonus added to both ends of DamageRange in Cast.
            baseAmount = 2;
            DamageRange = new FloatRange(10, 25);
            delay = 100;
            // Milliseconds the casting thread sleeps after the cue starts, before any damage is
            // dealt.
            soundDelay = 1800;
            soundCue = "Blizzard";
            mpCost = 10;
           
            Element = MagicElements.Ice;
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;
            RelatedSkills.Add(SkillTypes.Blizzard);
            Type = AbilityTypes.Active;
            DoesntRequireTarget = true;
            ScrollRarity = 0.1f;
        }

        public MagicBlizzard(Actor Caster) :this()
        {
            caster = Caster;
        }

        /// <summary>
        /// Only the standard failure checks apply here; unlike the targeted spells, no
        /// PreferredTarget is chosen because Cast hits the whole enemy list.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter en = (Encounter)thingToAssess;           
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;
            
            return false;

            
        }
        public override CastResult Cast(CastAttributes attr)
        {
            Actor target;
            // For a scroll, the target must cast to Actor or the spell fizzles with "Nothing
            // happens."; the MP check is skipped on that path.
            if (attr.CastFromScroll)
            {
                try
                {
                    target = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");

                }
            }
            else 
            {
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }

            // MP is taken after both checks pass, so a rejected cast costs nothing.
            if (!CastFromScroll)
                Caster.MP -= mpCost;
            
            G.soundBank.PlayCue(soundCue);
            // Blocks the calling thread for the full soundDelay, so the game does not advance
            // during the cue.
            Thread.Sleep(soundDelay);
            Skill blizzard = new Skill();
            try
            {
                // The level is read from the Blizzard skill listed in RelatedSkills. If the caster
                // lacks that skill, FirstOrDefault yields a default
                // pair whose Value is null, the access throws, and the catch falls back to
                // ScrollLevel.
                blizzard.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Blizzard).FirstOrDefault().Value.Level;
                // A learned level below ScrollLevel is raised to it, so the scroll level acts as a
                // floor.
                if (blizzard.Level < ScrollLevel) blizzard.Level = ScrollLevel;
            }
            catch
            {
                blizzard.Level = ScrollLevel;
            }
            // Dead enemies are skipped. Each living enemy gets its own MagicAttack with a
            // single-element Targets list and a random hit location.
            foreach (Actor m in attr.Encounter.GetMyEnemyList(Caster).Where(p=>!p.Dead))
            {                

                // Both bounds shift by baseAmount times level; at level 3 the range becomes 10+6
                // to 25+6, that is 16 to 31.
                FloatRange Range = new FloatRange(DamageRange.Lower + baseAmount * blizzard.Level,DamageRange.Upper+baseAmount*blizzard.Level);
                // The enemy's name is spoken before its attack is resolved, so each hit is
                // announced in list order.
                G.SpeakAsync( m.Name);
                attr.Encounter.MagicAttack(new MagicAttackAttributes() { Caster = attr.Caster, DamageRange = Range, Spell = this, Location = PartLocation.Random, Targets = new List<Actor>() { m } });
            }
            return new CastResult(true, "");
        }
    }
    
    /// <summary>
    /// Turns one enemy to the caster's side by flipping its AI targeting until Remove is called.
    /// </summary>
    [Serializable]
    public class MagicCharm : MagicMold
    {   
        /// <summary>
        /// Duration starts here and grows by 50 per skill level; level 2 gives 200 + 100 = 300.
        /// </summary>
        private float baseDuration = 200;

        public MagicCharm()
        {
            Name = "Charm";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Harmful;
            magicType = Magics.Charm;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 25;
            Family = AbilityFamily.Debuff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            // Base chance to resist; Cast lowers it by 0.05 per skill level.
            GeneralResistance = 0.4f;
            HasPrecondition = true;
            Type = AbilityTypes.Active;
        }

        public MagicCharm(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {

            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;
            Encounter en = (Encounter)thingToAssess;
            // Only living enemies that are not already charmed qualify; with none left the spell
            // is skipped.
            List<Actor> actors = en.GetMyEnemyList(Caster).Where(p => !en.SpellsTracker.EffectActiveOnActor(SpellEffects.Charmed,p) && !p.Dead).ToList();
            if (actors.Count<1)
            {
                return true;
            }
            // The chosen enemy is stored for the caller rather than returned; the method's bool
            // only says whether to skip.
            PreferredTarget = actors[MyMath.RandomInt(0,actors.Count)];
            return false;
            
            
        }
        public override CastResult Cast(CastAttributes attr)
        {
            Actor target;
            if (attr.CastFromScroll)
            {
                try
                {
                    target = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");

                }
                // A scroll charm outside an active encounter fizzles.
                if (!attr.Encounter.Active)
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else 
            {
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            // The already-charmed check comes before the MP deduction, so a duplicate cast costs
            // no MP.
            Actor act = (Actor)attr.Target;
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Charmed, act))
            {
                return new CastResult(false, "Charm failed. " + act.Name + " is already charmed.");
            }

            if (!CastFromScroll)
                Caster.MP -= mpCost;
            

            Skill charm = new Skill();
            try
            {
                charm.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Charm).FirstOrDefault().Value.Level;
                if (charm.Level < ScrollLevel) charm.Level = ScrollLevel;
            }
            catch
            {
                charm.Level = ScrollLevel;
            }
            
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);
            // The resist chance is GeneralResistance minus 0.05 per level; at level 2 that is 0.4
            // - 0.1 = 0.3, so a roll below 0.3 resists. The first IsResisted check can still
            // resist at any level.
            if (IsResisted(Magics.Charm, act) || MyMath.RandomNumber(0, 1) < GeneralResistance-(charm.Level*0.05f))
            {
                G.SpeakAsync(act.Name + " resists the spell!");
                // A resisted charm still reports success with an empty message, and the MP has
                // already been spent.
                return new CastResult(true, "");
            }

            Dictionary<SpellEffects, float> charmEffects = new Dictionary<SpellEffects, float>();
            charmEffects.Add(SpellEffects.Charmed, 0);
            // The effect goes into the inherited effect field instead of being passed to
            // SpellsTracker in this method. The Charmed value of 0 only marks the effect's
            // presence.
            effect = new SpellEffect()
            {
                Caster = Caster,
                Effects = charmEffects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = baseDuration + (50 * charm.Level),
                Targets = new List<Actor> { act },
                Name = "Charm"

            };
            // ForcedAI records that this charm took control away from a player-run actor, so
            // Remove hands control back only to actors the charm itself forced.
            if (!act.AIOnly)
            {
                act.AIOnly = true;
                act.ForcedAI = true;
            }
            // Flipping TargetNPC switches which side the actor attacks. Remove flips it again, so
            // each Cast must be paired with exactly one Remove.
            act.AI.TargetNPC = !act.AI.TargetNPC;
            // The text names the scroll's caster with an article; otherwise it uses the caster's
            // name when Named is set and a generic description when it is not.
            Precondition = "charmed by "+(CastFromScroll?"a spell scroll cast by "+SH.AAn(Caster)+Caster.Name : Caster.Named?Caster.Name : "a particularly alluring "+Caster.Name);
            G.SpeakAsync(act.Name + " has been charmed!");
            // The charmed actor is kept in targets so that Remove can find it without any
            // arguments.
            targets = act;
            return new CastResult(true, ""); ;
        }

        public override void Remove()
        {
            // Undoes the toggle made in Cast once only; a second call would flip the actor back
            // to the charmed side.
            if (!Effect.Active)
                return;
            Effect.Active = false;
            // targets holds the actor stored by the last successful Cast.
            Actor act = (Actor)targets;
            act.AI.TargetNPC = !act.AI.TargetNPC;
            // Player control is restored only when Cast itself switched the actor to AI.
            if (act.ForcedAI)
            {
                act.ForcedAI = false;
                act.AIOnly = false;
            }
            G.SpeakAsync(act.Name + " is no longer charmed!");
        }

        
    }    

    /// <summary>
    /// Applies a Confusion condition to one enemy through the encounter's SpellsTracker.
    /// </summary>
    [Serializable]
    public class MagicConfusion : MagicMold
    {
        public MagicConfusion()
        {
            Name = "Confusion";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Harmful;
            magicType = Magics.Confusion;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1;
            Family = AbilityFamily.Debuff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = 0.3f;
            HasPrecondition = true;
            // CausesMissedTurn marks the spell as costing the target a turn.
            CausesMissedTurn = true;
            Type = AbilityTypes.Active;
        }

        public MagicConfusion(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter en = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(en))
                return true;
            // Only living enemies that are not already confused are candidates; with none left the
            // spell is skipped.
            List<Actor> actors = en.GetMyEnemyList(Caster).Where(p => !en.SpellsTracker.EffectActiveOnActor(SpellEffects.Confusion, p) && !p.Dead).ToList();
            if (actors.Count == 0)
                return true;
            PreferredTarget = actors[MyMath.RandomInt(0, actors.Count)];
            return false;

        }
        public override CastResult Cast(CastAttributes attr)
        {
            Actor target;
            if (attr.CastFromScroll)
            {
                try
                {
                    target = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");

                }
                if (!attr.Encounter.Active)
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else 
            {
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            // The duplicate check runs on the cast target before any MP is spent.
            Actor act = (Actor)attr.Target;
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Confusion, act))
            {
                return new CastResult(false, "Confusion failed. " + act.Name + " is already confused.");
            }

            if (!CastFromScroll)
                Caster.MP -= mpCost;

            Skill confusion = new Skill();
            try
            {
                confusion.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Confusion).FirstOrDefault().Value.Level;
                if (confusion.Level < ScrollLevel) confusion.Level = ScrollLevel;
            }
            catch
            {
                confusion.Level = ScrollLevel;
            }

            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);
            // Same resist formula as Charm but from a base of 0.3; level 2 gives 0.3 - 0.1 = 0.2.
            if (IsResisted(Magics.Confusion, act) || MyMath.RandomNumber(0, 1) < GeneralResistance - (confusion.Level * 0.05f))
            {
                G.SpeakAsync(act.Name + " resists the spell!");
                return new CastResult(true, "");
            }

            Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
            effects.Add(SpellEffects.Confusion, 0);
            SpellEffect effect = new SpellEffect()
            {
                Caster = Caster,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets = new List<Actor> { act },
                Name = "Confusion"

            };
            // NeverExpires is false here, unlike Curse and Empower.
            ConditionConfusion confusionCondition = new ConditionConfusion()
            {
                ActiveTurns = 5,
                Target = act,
                NeverExpires = false,
                Precondition = "confused from "+(CastFromScroll? "a spell scroll cast by "+SH.AAn(Caster)+Caster.Name : Caster.Named?"a spell cast by "+ Caster.Name : "a spell cast by"+SH.AAn(Caster)+Caster.Name)
            };
            confusionCondition.Effect = effect;
            // Apply returns the ConditionMold to track, and that returned object, not
            // confusionCondition, goes to the tracker.
            ConditionMold cond = confusionCondition.Apply(act,confusionCondition);
            attr.Encounter.SpellsTracker.TrackCondition(cond);            
            return new CastResult(true, ""); ;
        }
    }    
    /// <summary>
    /// Like Confusion, but its turn count grows with skill level and it is built with NeverExpires
    /// set.
    /// </summary>
    [Serializable]
    public class MagicCurse : MagicMold
    {
        public MagicCurse()
        {
            Name = "Curse";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Harmful;
            magicType = Magics.Curse;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1;
            Family = AbilityFamily.Debuff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = 0.3f;
            HasPrecondition = true;
            CausesMissedTurn = true;
        }

        public MagicCurse(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter en = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;
            // Only living enemies without an active Curse are candidates for PreferredTarget.
            List<Actor> actors = en.GetMyEnemyList(Caster).Where(p => !en.SpellsTracker.EffectActiveOnActor(SpellEffects.Curse, p) && !p.Dead).ToList();
            if (actors.Count == 0)
                return true;
            PreferredTarget = actors[MyMath.RandomInt(0, actors.Count)];
            return false;
           

        }
        public override CastResult Cast(CastAttributes attr)
        {
            Actor target;
            if (attr.CastFromScroll)
            {
                try
                {
                    target = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");

                }
                if (!attr.Encounter.Active)
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else 
            {
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            Actor act = (Actor)attr.Target;
            // A second curse on the same target is refused before any MP is spent.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Curse, act))
            {
                return new CastResult(false, "Curse failed. " + act.Name + " is already cursed.");
            }

            if (!CastFromScroll)
                Caster.MP -= mpCost;


            Skill curse = new Skill();
            try
            {
                curse.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Curse).FirstOrDefault().Value.Level;
                if (curse.Level < ScrollLevel) curse.Level = ScrollLevel;
            }
            catch
            {
                curse.Level = ScrollLevel;
            }

            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);
            // A resisted curse still returns success, and no condition is created.
            if (IsResisted(Magics.Curse, act) || MyMath.RandomNumber(0, 1) < GeneralResistance - (curse.Level * 0.05f))
            {
                G.SpeakAsync(act.Name + " resists the spell!");
                return new CastResult(true, "");
            }

            Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
            effects.Add(SpellEffects.Curse, 0);
            SpellEffect effect = new SpellEffect()
            {

                Caster = Caster,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets = new List<Actor> { act },
                Name = "Curse"

            };
            ConditionCurse curseCondition = new ConditionCurse()
            {
                ActiveTurns = 2+curse.Level,
                Target = act,
                NeverExpires=true,
                Precondition = "cursed from " + (CastFromScroll ? "a spell scroll cast by " + SH.AAn(Caster) + Caster.Name : Caster.Named ? "a spell cast by " + Caster.Name : "a spell cast by" + SH.AAn(Caster) + Caster.Name)
            };
            curseCondition.Effect = effect;
            // The condition is applied to the target, and the returned mold is tracked by the
            // encounter.
            ConditionMold cond = curseCondition.Apply(act, curseCondition);
            attr.Encounter.SpellsTracker.TrackCondition(cond);
            return new CastResult(true, ""); ;
        }
    }    
    /// <summary>
    /// A beneficial buff that raises a friendly actor's strength through a GenericCondition.
    /// </summary>
    [Serializable]
    public class MagicEmpower : MagicMold
    {
        public MagicEmpower()
        {
            Name = "Empower";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Beneficial;
            magicType = Magics.Empower;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1;
            Family = AbilityFamily.Buff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = 0.3f;
            
        }

        public MagicEmpower(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter en = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;
            // Unlike the debuffs, candidates come from the caster's friends list; allies already
            // empowered or dead are excluded.
            List<Actor> actors = en.GetMyFriendsList(Caster).Where(p => !en.SpellsTracker.EffectActiveOnActor(SpellEffects.Empower, p) && !p.Dead).ToList();
            if (actors.Count == 0)
                return true;
            PreferredTarget = actors[MyMath.RandomInt(0, actors.Count)];
            return false;  

        }
        public override CastResult Cast(CastAttributes attr)
        {
            Actor target;
            if (attr.CastFromScroll)
            {
                try
                {
                    target = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");

                }
                if (!attr.Encounter.Active)
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else 
            {
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            Actor act = (Actor)attr.Target;
            // An already empowered target is refused before any MP is spent.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Empower, act))
            {
                return new CastResult(false, "Empower failed. " + act.Name + " is already empowered.");
            }

            if (!CastFromScroll)
                Caster.MP -= mpCost;


            Skill empower = new Skill();
            try
            {
                empower.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Empower).FirstOrDefault().Value.Level;
                if (empower.Level < ScrollLevel) empower.Level = ScrollLevel;
            }
            catch
            {
                empower.Level = ScrollLevel;
            }

            G.soundBank.PlayCue(soundCue);
            // No resistance roll follows the sound cue, so an empower that passes the earlier
            // checks always applies.
            Thread.Sleep(soundDelay);            

            Dictionary<SpellEffects, float> effects = new Dictionary<SpellEffects, float>();
            effects.Add(SpellEffects.Empower, 0);
            SpellEffect effect = new SpellEffect()
            {
                Caster = Caster,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets = new List<Actor> { act },
                Name = "Empower"

            };
            // Grants a 0.5 strength change for 5 active turns. Neither acting nor being hit
            // removes it, and the applied and removed messages name the target.
            GenericCondition empowerCondition = new GenericCondition()
            {
                ActiveTurns = 5,
                RemovedMessage = act.Name + " is no longer empowered.",
                AppliedMessage = act.Name + " is empowered!",
                Target = act,
                FadesOnAction = false,
                FadesOnHit = false,
                AffectsStrength = true,
                StrengthChangeAmount = 0.5f,
                NeverExpires = true
            };
            empowerCondition.Effect = effect;
            // As with the debuffs, the returned ConditionMold, not the template, is handed to
            // SpellsTracker.
            ConditionMold cond = empowerCondition.Apply(act, empowerCondition);
            attr.Encounter.SpellsTracker.TrackCondition(cond);
            return new CastResult(true, ""); ;
        }


    }    
}
