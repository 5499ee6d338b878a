using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    /// <summary>
    /// Rejuvenation: holy power commands an undead creature to leave this world. If the
    /// banishment takes hold the undead is destroyed outright; if it resists, the holy light
    /// still burns it. Living targets are untouched, and casting on one costs nothing.
    /// </summary>
    [Serializable]
    public class MagicBanishUndead : MagicMold
    {
        /// <summary>
        /// Chance that the banishment takes hold, before skill: 0.3, plus 0.1 per level.
        /// </summary>
        private float baseBanishChance = .3f;
        private float increaseChancePerSkill = .1f;

        public MagicBanishUndead()
            : base()
        {
            Name = "Banish Undead";
            school = MagicSchoolType.Rejuvination;
            Disposition = Disposition.Harmful;
            magicType = Magics.BanishUndead;
            AbilityID = AbilityID.BanishUndead;
            baseAmount = 2;
            DamageRange = new FloatRange(4, 8);
            delay = 100;
            soundDelay = 800;
            soundCue = "Choir";
            mpCost = 10;
            Element = MagicElements.Holy;
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;
            RelatedSkills.Add(SkillTypes.BanishUndead);
            Type = AbilityTypes.Active;
        }

        public MagicBanishUndead(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        /// <summary>
        /// The AI casts it only when an enemy is undead, and aims at one of those at random.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(e)) return true;
            List<Actor> targets = e.GetMyEnemyList(Caster).Where(p => !p.Dead && p.Undead != UndeadTypes.None).ToList();
            if (targets.Count == 0) return true;
            PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                try
                {
                    Actor a = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
                if (attr.Encounter == null || !attr.Encounter.Active)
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

            Actor target = (Actor)attr.Target;
            // Refused before MP is spent.
            if (target.Dead)
            {
                return new CastResult(false, "Banish Undead failed. " + target.Name + " is already dead.");
            }
            if (target.Undead == UndeadTypes.None)
            {
                return new CastResult(false, "Banish Undead failed. " + target.Name + " is not undead.");
            }

            if (!CastFromScroll) Caster.MP -= mpCost;
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);

            Skill skill = new Skill();
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.BanishUndead).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            // At level 3 the banishment takes hold on a roll under 0.6; a resistance to the spell
            // stops it whatever the roll.
            if (!IsResisted(Magics.BanishUndead, target) && MyMath.RandomNumber(0, 1) < baseBanishChance + (increaseChancePerSkill * skill.Level))
            {
                Banish(target, attr.Encounter);
                return new CastResult(true, "");
            }

            G.SpeakAsync(target.Name + " resists the banishment!");
            FloatRange range = new FloatRange(DamageRange.Lower + (baseAmount * skill.Level), DamageRange.Upper + (baseAmount * skill.Level));
            attr.Encounter.MagicAttack(new MagicAttackAttributes()
            {
                Caster = Caster,
                CantMiss = true,
                DamageRange = range,
                Spell = this,
                Location = PartLocation.Random,
                Targets = new List<Actor>() { target }
            });
            return new CastResult(true, "");
        }

        /// <summary>
        /// Destroys the undead through the same steps a killing spell takes: death details with
        /// this spell as the cause, conditions it instigated cleared, score, then the tracker's
        /// death event, on which the encounter runs its life-sign check (drops, the kill itself)
        /// and checks whether the battle is over.
        /// </summary>
        private void Banish(Actor target, Encounter encounter)
        {
            G.SpeakAsync(target.Name + " is banished from this world!");
            target.HP = 0;
            target.Dead = true;
            Encounter.SetDeathDetails(Caster, target, null, this, encounter);
            encounter.DeathCleanUp(target);
            Encounter.AddScore(Caster, target);
            SoundManager.SoundQueue.Enqueue(new Sound(G.soundBank.GetCue("bodyfall"), 0));
            encounter.SpellsTracker.OnActorDeathFromCondition(new SpellTrackerEventArgs() { Host = target, ActiveSpell = this });
        }

        public override void Describe()
        {
            base.Describe();
            G.SpeakAsync("This spell commands an undead creature to leave this world. If it resists, holy light burns it instead.");
        }
    }
}
