/*
 * Defines an Elemental fire damage spell that fires a volley of bolts at one actor. The
 * constructor sets a base damage range of 1 to 4 and a per-level bonus of 0.2. Cast charges MP,
 * reads the caster's FireBolt skill, shifts the range by that bonus and calls the encounter's
 * MagicAttack once per skill level, stopping early if the target dies. ShouldNotBeUsed applies
 * only the standard spell checks.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class MagicFireBolt : MagicMold
    {
        public MagicFireBolt()
            : base()
        {
            Name = "Fire Bolt";
            school = MagicSchoolType.Elemental;
            Disposition = Disposition.Harmful;
            magicType = Magics.FireBolt;
            baseAmount = .2f;
            DamageRange = new FloatRange(1, 4);
            delay = 100;
            soundDelay = 600;
            soundCue = "firebolt";
            mpCost = 10;
            Element = MagicElements.Fire;
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;
            RelatedSkills.Add(SkillTypes.FireBolt);
            Type = AbilityTypes.Active;
        }

        public MagicFireBolt(Actor Caster)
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
                try
                {
                    // On a scroll cast, a target that can't be converted to Actor ends with no
                    // effect.
                    var a = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else
                if (!EnoughMP())
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");

            if (!CastFromScroll)
                Caster.MP -= mpCost;

            var skill = new Skill();
            try
            {
                // Reads the FireBolt skill level, raised to at least ScrollLevel; if the lookup
                // throws, ScrollLevel is used.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.FireBolt).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel)
                    skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            // Both ends of the range rise by baseAmount per level: level 3 adds 0.6, giving 1.6 to
            // 4.6 per bolt.
            var r = new FloatRange(DamageRange.Lower + (baseAmount * skill.Level), DamageRange.Upper + (baseAmount * skill.Level));

            // *** MAGIC DAMAGE ***
            for (int i = 0; i < skill.Level; i++)
            {
                // One bolt is fired per skill level, so level 3 means up to three MagicAttack
                // calls; the loop stops as soon as the target is dead.
                if (((Actor)attr.Target).Dead)
                    break;

          
                G.soundBank.PlayCue(soundCue);

                // Each bolt blocks the thread for soundDelay (600 ms) after its cue.
                System.Threading.Thread.Sleep(soundDelay);

                // Targets wraps the single actor, while Location passes straight through from the
                // cast attributes.
                attr.Encounter.MagicAttack(new MagicAttackAttributes
                {
                    Caster = attr.Caster,
                    DamageRange = r,
                    Spell = this,
                    Location = attr.Location,
                    Targets = new System.Collections.Generic.List<Actor> { (Actor)attr.Target }
                }); 
            }

            return new CastResult(true, "");
        }
       
    }
}
