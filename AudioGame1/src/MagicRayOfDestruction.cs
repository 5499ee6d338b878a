/*
 * Makes a fire-element damage spell that hits every living enemy of the caster in the encounter at
 * once. The constructor sets the spell's fixed stats. The AI check allows the spell only while the
 * Primed effect is active on Host. Cast checks or spends MP, plays the cue and blocks for
 * soundDelay, then works out a skill level no lower than ScrollLevel. It then removes the Primed
 * effect and sends one MagicAttack per living enemy, with the damage range raised by baseAmount
 * times that level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AudioGame1;
using System.Threading;

namespace AudioGame1
{
    [System.Serializable]
    public class MagicRayOfDestruction : MagicMold
    {
        public MagicRayOfDestruction()
            : base()
        {
            Name = "Ray of Destruction";
            school = MagicSchoolType.Elemental;
            this.Disposition = Disposition.Harmful;
            magicType = Magics.RayOfDestruction;
            baseAmount = 2.0f; 
            // Base damage before the skill bonus. Cast adds baseAmount times the skill level to
            // both ends, so level 5 gives 30+2*5 = 40 up to 60+2*5 = 70.
            DamageRange = new FloatRange(30f, 60f);
            delay = 100;
            // Milliseconds that Cast blocks the thread after starting the sound cue, so the sound
            // plays before any target is named or attacked.
            soundDelay = 1800;
            soundCue = "RayOfDestruction";
            mpCost = 10f;
            Element = MagicElements.Fire;
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;

            RelatedSkills.Add(SkillTypes.RayOfDestruction);
            Type = AbilityTypes.Active;
            IsCompoundAbility = true;
            DoesntRequireTarget = true;
            ScrollRarity = 0.1f;

            

        }
        public MagicRayOfDestruction(Actor Caster)
            : this()
        {
            this.caster = Caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // Returning true tells the AI not to use the spell. A standard failure, or no Primed
            // effect on Host, rules it out.
            Encounter t = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures((Encounter)thingToAssess)) return true;
            else if (!t.SpellsTracker.EffectActiveOnActor(SpellEffects.Primed, Host)) return true;
            else return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            Actor target; 
            // Scroll casts skip the MP check. The cast to Actor only tests the target's type, and
            // a target of another type aborts with a neutral message.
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
                {
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
                }
            }
            if(!CastFromScroll) Caster.MP -= mpCost;
            G.soundBank.PlayCue(soundCue);
            System.Threading.Thread.Sleep(soundDelay);

            Skill skill = new Skill();
            try
            {
                // Looks up the caster's RayOfDestruction skill level. If that lookup throws, the
                // catch below falls back to ScrollLevel.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.RayOfDestruction).FirstOrDefault().Value.Level;
                // The level is never below ScrollLevel, so a weak or missing skill still casts at
                // the scroll's power.
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }
            // Casting uses up the Primed effect that ShouldNotBeUsed requires, so the caster must
            // be primed again before the AI picks this spell again.
            attr.Encounter.SpellsTracker.RemoveEffectBySpellEffect(SpellEffects.Primed, Caster);
            
            // Dead enemies are skipped. Each living enemy gets its own attack at a random part
            // location, using the same raised damage range.
            foreach (var monster in attr.Encounter.GetMyEnemyList(Caster).Where(p=>!p.Dead))
            {
                var dmg = new FloatRange(DamageRange.Lower + (baseAmount * skill.Level), DamageRange.Upper + (baseAmount * skill.Level));
                
                // Speaks the enemy's name before its attack, so the player hears each target as it
                // is struck.
                G.SpeakAsync(monster.Name);
                attr.Encounter.MagicAttack(new MagicAttackAttributes() { Caster = attr.Caster, DamageRange = dmg, Spell = this, Location = PartLocation.Random, Targets = new List<Actor>() { monster } });

            }
            return new CastResult(true, "");

        }
    }
}
