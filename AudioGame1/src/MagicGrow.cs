/*
 * Implements a reversible size buff: ApplyTo multiplies an actor's size and mass, and those of
 * each body part, by a skill-based factor, and RemoveFrom divides them back out.
 * Cast(CastAttributes) stores the attributes and tracker, then routes through Cast(object), which
 * handles either a single actor or a list of actors. The targets field is shared state:
 * Cast(object) and Remove(object) set it, while Remove and ShouldNotBeUsed read it, so it must
 * hold the intended target before those run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AudioGame1;
using System.Threading;
using GWSPEAKLib;

namespace AudioGame1
{
    [Serializable]
    public class MagicGrow : MagicMold
    {
        /// <summary>
        /// Starting duration, to which ApplyTo adds 50 per skill level.
        /// </summary>
        private float baseDuration = 200f;

        public MagicGrow()
            : base()
        {
            Name = "Grow";
            school = MagicSchoolType.Alteration;
            Disposition = Disposition.Beneficial;
            magicType = Magics.Grow;
            baseAmount = .5f;
            delay = 100;
            soundDelay = 300;
            mpCost = 10;
            soundCue = "MagicGrow";
            effect = new SpellEffect();
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Buff;
            // The OR adds the Size flag on top of Buff rather than replacing it.
            Family |= AbilityFamily.Size;

            WorksOn = MagicWorksOn.Actors;
        }

        public MagicGrow(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        /// <summary>
        /// Holds the last CastAttributes so that ApplyTo can reach its SpellTracker; ApplyTo
        /// therefore depends on Cast(CastAttributes) having run first.
        /// </summary>
        CastAttributes attributes;

        public override CastResult Cast(CastAttributes attr)
        {
            tracker = attr.SpellTracker;
            attributes = attr;

            if (attr.CastFromScroll)
            {
                try
                {
                    var a = (Actor)attr.Target;

                    if (!attr.Encounter.Active)
                        return new CastResult(false, "Nothing happens.");

                    // A scroll cast returns from inside the try, so an exception thrown anywhere
                    // in the cast also yields "Nothing happens."
                    return Cast(attr.Target);
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else
            {
                // A spoken cast is refused when the actor held in targets already carries a Size
                // effect.
                if (attr.Encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Size, (Actor)targets))
                    return new CastResult(false, ((Actor)targets).Name + " is already affected " +
                                                 "by a spell altering their size.");
            }


            return Cast(attr.Target);
        }

        public override CastResult Cast(object target)
        {
            targets = target;

            // Dispatch uses the runtime type name as classified by G.GetObjectType.
            switch (G.GetObjectType(targets.GetType().ToString()))
            {
                case ObjectTypes.Actor:
                    var t = (Actor)targets;

                    var x = ApplyTo(t);

                    // The sound and the announcement happen only after ApplyTo has succeeded.
                    if (!x.SpellCast)
                        return x;

                    G.soundBank.PlayCue(soundCue);
                    Thread.Sleep(soundDelay);
                    G.SpeakAsync(t.Name + " grows to incredible size!");
                    break;
                case ObjectTypes.ListActor:
                    var count = 0;

                    foreach (Actor p in (List<Actor>)targets)
                    {
                        var r = ApplyTo(p);

                        if (r.SpellCast)
                            count++;
                        else
                            G.SpeakAsync(p.Name + " resists. ");
                    }

                    // A list cast fails only when no member took the effect, so partial success is
                    // reported as success.
                    if (count == 0)
                    {
                        return new CastResult(false, "There is a more powerful effect on this group!");
                    }
                    break;
            }

            return new CastResult(true, "");
        }

        public override void Describe()
        {
            base.Describe();
            G.SpeakAsync("Grow unnaturally expands its target, granting enhanced size and mass.");
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            var e = (Encounter)thingToAssess;

            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;

            if (e.SpellsTracker.EffectActiveOnActor(SpellEffects.Size, (Actor)targets))
            {
                return true;
            }

            return false;
        }

        private CastResult ApplyTo(Actor target)
        {
            // base.Cast gates the spell; on refusal, its result is returned.
            if (!base.Cast(target).SpellCast)
                return base.Cast(target);

            effect = new SpellEffect();

            effect.Effects.Clear();
            effect.Targets.Clear();

            var skill = new Skill();

            try
            {
                // Reads the Grow skill level, raised to at least ScrollLevel; if the lookup
                // throws, ScrollLevel is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Grow).FirstOrDefault().Value.Level;

                if (skill.Level < ScrollLevel)
                    skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            // The factor is 1 plus 0.5 per level: level 2 gives 2.0, which doubles size and mass,
            // and the duration becomes 200 + 50 × 2 = 300.
            float mult = (1 + (baseAmount * skill.Level));

            effect.Effects.Add(SpellEffects.Size, mult);
            effect.Effects.Add(SpellEffects.Mass, mult);
            effect.Targets.Add(target);
            effect.ID = G.Spell_ID++;
            effect.Name = "Grow";
            effect.Caster = caster;
            effect.Duration = baseDuration + (50f * skill.Level);
            effect.FadesAfterBattle = true;
            effect.AnnounceFadeOnlyInBattle = true;

            // NewOrOverwriteSpell rules on any existing effect; MP is charged only once it
            // accepts, so a refused cast is free.
            if (!NewOrOverwriteSpell(effect))
            {
                return new CastResult(false, "Spell failed. There is a more powerful " +
                                            "effect on the target!");
            }

            Effect.Active = true;

            if (!CastFromScroll)
                caster.MP -= mpCost;

            G.Debug.Add("Grow Original Size: " + target.Size);
            G.Debug.Add("Grow Grown Size: " + (target.Size * mult));

            // The actor and each body part scale by the same factor that is stored in the effect,
            // and RemoveFrom divides by that same factor.
            target.Size *= mult;
            target.Mass *= mult;

            foreach (Part p in target.Body)
            {
                p.Size *= mult;
                p.Mass *= mult;
            }

            target.BuildBodyWeapons();

            // Registers the effect in the tracker's ActiveSpells, with this spell as its value.
            attributes.SpellTracker.ActiveSpells.Add(effect, this);

            return new CastResult(true, "");
        }

        private void RemoveFrom(Actor target)
        {
            // This guard stops a second removal from shrinking the actor again.
            if (!Effect.Active)
                return;

            // Divides by the stored factors, so a size of 10 grown by 2.0 to 20 returns to 10.
            target.Size /= effect.Effects[SpellEffects.Size];
            target.Mass /= effect.Effects[SpellEffects.Mass];

            foreach (Part p in target.Body)
            {
                p.Size /= effect.Effects[SpellEffects.Size];
                p.Mass /= effect.Effects[SpellEffects.Mass];
            }

            G.Debug.Add("Grow Remove Size: " + target.Size);

            Effect.Active = false;
            target.BuildBodyWeapons();
        }

        public void Remove(object o)
        {
            // Stores the object so that the parameterless Remove knows what to shrink.
            targets = o;
            Remove();
        }

        public override void Remove()
        {
            switch (G.GetObjectType(targets.GetType().ToString()))
            {
                case ObjectTypes.Actor:
                    RemoveFrom((Actor)targets);
                    break;
                case ObjectTypes.ListActor:
                    // RemoveFrom clears Effect.Active after the first actor, so the starting value
                    // is restored before each member; without this, only the first member would
                    // shrink back.
                    var wasActive = Effect.Active;
                    foreach (Actor p in (List<Actor>)targets)
                    {
                        Effect.Active = wasActive;
                        RemoveFrom(p);
                    }
                    break;
            }
        }
    }
}
