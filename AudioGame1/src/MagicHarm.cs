/*
 * Defines a Desecration spell of the Death element that deals unmissable damage to one actor. Cast
 * rejects non-actor targets, lets base.Cast gate the spell, charges MP for spoken casts and stores
 * the encounter. ApplyTo then plays the cue, works out the skill-scaled damage range and issues a
 * single MagicAttack with CantMiss set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class MagicHarm : MagicMold
    {
        /// <summary>
        /// Set by Cast so that ApplyTo can reach the encounter, and excluded from serialization.
        /// </summary>
        [NonSerialized]
        private Encounter encounter;

        public MagicHarm()
            : base()
        {
            Name = "Harm";
            school = MagicSchoolType.Desecration;
            Disposition = Disposition.Harmful;
            magicType = Magics.Harm;
            baseAmount = 2;
            DamageRange = new FloatRange(3, 5);
            delay = 100;
            soundDelay = 300;
            soundCue = "MagicHarm";
            mpCost = 10;
            AffectsAllMatchingPartsAtLocation = true;
            Element = MagicElements.Death;
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;
        }

        public MagicHarm(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                try
                {
                    // A scroll target that can't be converted to Actor ends with no effect.
                    var a = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }


            // Any non-actor target falls through to the "Object type mismatch" result.
            var objType = G.GetObjectType(attr.Target.GetType().ToString());

            if (objType != ObjectTypes.Actor)
            {
            }
            else
            {
                // base.Cast must approve the spell; on refusal, its own result is returned.
                if (!base.Cast(attr.Target).SpellCast)
                    return base.Cast(attr.Target);

                Location = attr.Location;
                // Saved here because ApplyTo takes only the target but needs the encounter to call
                // MagicAttack.
                encounter = attr.Encounter;

                if (!CastFromScroll)
                    caster.MP -= mpCost;

                ApplyTo((Actor)attr.Target);
                return new CastResult(true, "");
            }


            return new CastResult(false, "Object type mismatch.");
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {

            if (CheckStandardSpellFailures((Encounter)thingToAssess))
                return true;

            return false;
        }

        private void ApplyTo(Actor target)
        {
            var targets = new List<Actor>();
            targets.Add(target);

          

            G.soundBank.PlayCue(soundCue);
            // Blocks the thread for soundDelay (300 ms) after the cue starts.
            System.Threading.Thread.Sleep(soundDelay);

            var skill = new Skill();

            try
            {
                // Reads the Harm skill level, raised to at least ScrollLevel; if the lookup
                // throws, ScrollLevel is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Harm).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel)
                    skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            // Both ends of the range rise by 2 per level: at level 3 the range becomes 9 to 11.
            var r = new FloatRange(DamageRange.Lower + (baseAmount * skill.Level), DamageRange.Upper + (baseAmount * skill.Level));

            // The hit targets a random body part and has CantMiss set.
            encounter.MagicAttack(new MagicAttackAttributes
            {
                Caster = Caster,
                CantMiss = true,
                DamageRange = r,
                Spell = this,
                Location = PartLocation.Random,
                Targets = targets
            }); 
        }

    }
}
