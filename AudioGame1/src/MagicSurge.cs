/*
 * Combat-only water damage spell that hits every living enemy of the caster. ShouldNotBeUsed
 * applies only the standard spell-failure checks. Cast validates the scroll target or MP and
 * charges MP. It then plays the cue, finds the Surge skill level, and sends each living enemy one
 * torso MagicAttack whose damage range is shifted up by skill.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class MagicSurge : MagicMold
    {
        public MagicSurge()
        {
            this.Name = "Surge";
            this.school = MagicSchoolType.Elemental;
            this.Disposition = Disposition.Harmful;
            this.magicType = Magics.Surge;
            this.baseAmount = 2;
            this.DamageRange = new FloatRange(3f, 5f);
            this.delay = 100;
            this.soundDelay = 1500;
            this.soundCue = "Surge";
            this.mpCost = 10;
            this.Element = MagicElements.Water;
            this.UsableIn = AbilityUsableIn.CombatOnly;
            this.Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;
            RelatedSkills.Add(SkillTypes.Surge);
            this.Type = AbilityTypes.Active;
        }
        public MagicSurge(Actor Caster)
            : this()
        {
            caster = Caster;
        }
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter En = (Encounter)thingToAssess;
            // No target has to be chosen, since the spell hits every enemy.
            if (CheckStandardSpellFailures(En)) return true;
           
            
            return false;
        }
        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                try
                {
                    // For a scroll cast, the target only has to be an Actor; it is not used
                    // afterwards because every enemy is hit.
                    Actor test = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
            }
            else
            {
                if (EnoughMP() == false)
                {
                    return new CastResult(false, this.caster.Name + " lacks the magic power to cast this spell.");

                }
            }

             if (!CastFromScroll)
                this.Caster.MP -= this.mpCost;
            G.soundBank.PlayCue(soundCue); System.Threading.Thread.Sleep(soundDelay);
            Skill skill = new Skill();
            // Uses the Surge skill level, raised to at least ScrollLevel, with ScrollLevel as the
            // fallback when the lookup throws.
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Surge).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }
            // Dead enemies are skipped. Each target is named aloud before its attack.
            foreach (Actor p in attr.Encounter.GetMyEnemyList(Caster).Where(p => p.Dead == false))
            {
                // Both ends of the damage range rise by baseAmount times the skill level. At level
                // 3 that is 3 + 6 = 9 to 5 + 6 = 11. The range is the same for every target.
                FloatRange basedamage = new FloatRange(DamageRange.Lower + baseAmount * skill.Level, DamageRange.Upper + baseAmount * skill.Level);
               
                G.SpeakAsync(p.Name);
                // Each enemy gets its own MagicAttack with a single-actor target list, so damage
                // and resistance are resolved per enemy.
                attr.Encounter.MagicAttack(new MagicAttackAttributes()
                {
                    Caster = attr.Caster,
                    DamageRange=basedamage,
                    Spell = this,
                    Location = PartLocation.Torso,
                    Targets = new List<Actor>() { p }
                });
            }
            return new CastResult(true, "");
        }
    }
}
