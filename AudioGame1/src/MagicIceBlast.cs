/*
 * Implements Ice Blast, a harmful ice spell usable only in combat. Cast first validates the
 * attempt: a scroll cast only requires an Actor target, while a normal cast must have enough MP.
 * It then deducts MP unless the spell is flagged as scroll-cast and plays the cue. Finally it
 * passes a damage range scaled by the caster's IceBlast skill to the encounter's MagicAttack
 * against the single target. ShouldNotBeUsed applies only the standard spell failure checks.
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
    public class MagicIceBlast : MagicMold
    {
        public MagicIceBlast()
        {
            Name = "Ice Blast";
            school = MagicSchoolType.Elemental;
            Disposition = Disposition.Harmful;
            magicType = Magics.IceBlast;
            baseAmount = 2;
            // The base range is 3 to 8, and Cast adds baseAmount 2 per skill level to both ends.
            DamageRange = new FloatRange(3, 8);
            delay = 100;
            soundDelay = 500;
            soundCue = "iceshot";
            mpCost = 10;
            Element = MagicElements.Ice;
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;
            RelatedSkills.Add(SkillTypes.IceBlast);
            Type = AbilityTypes.Active;
        }

        public MagicIceBlast(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                // From a scroll, the only check is that the target casts to Actor. A failed cast
                // returns "Nothing happens." without any MP check.
                try
                {
                    Actor actor = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else
            {
                // Declare and check that we can pay the MP.
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            // This deduction runs on both paths and depends only on the spell's own CastFromScroll
            // flag.
            if (!CastFromScroll) Caster.MP -= mpCost;
            
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);

            Skill skill = new Skill();
            try
            {
                // If no IceBlast skill is found, the lookup throws and the level falls back to
                // ScrollLevel, which also serves as the minimum.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.IceBlast).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel)
                    skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }
            // Example: at level 3 the range is 3+6 to 8+6, giving 9 to 14.
            FloatRange fr = new FloatRange(DamageRange.Lower + baseAmount * skill.Level, DamageRange.Upper + baseAmount * skill.Level);
            // Hit and damage resolution are left to the encounter, which receives the target as a
            // one-element list together with the requested location.
            attr.Encounter.MagicAttack(new MagicAttackAttributes{ Caster=attr.Caster, DamageRange = fr, Spell = this, Location = attr.Location, Targets = new List<Actor>{(Actor)attr.Target}});
            return new CastResult(true);
        }
    }
}
