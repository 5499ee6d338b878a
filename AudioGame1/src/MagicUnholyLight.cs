/*
 * An unholy-element spell with two outcomes, chosen by what the target is. Cast checks the scroll
 * or MP preconditions, spends MP, plays its cue and reads the caster's UnholyLight skill level,
 * which never drops below ScrollLevel. It then raises both ends of the 8 to 16 damage range by 3 a
 * level. A living target is handed to the encounter's MagicAttack as a one-target attack, while an
 * undead one goes to Nourish, which heals its intact parts by a roll in the same range.
 * ShouldNotBeUsed lets the AI pick a random living, non-undead enemy and stores it as
 * PreferredTarget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    /// <summary>
    /// Desecration: a sickly light of the unholy element sears one living target. The undead
    /// drink it in instead, so cast on one it mends its body, as healing magic would a living
    /// body. The Lich uses it as a racial spell.
    /// </summary>
    [Serializable]
    public class MagicUnholyLight : MagicMold
    {
        public MagicUnholyLight()
            : base()
        {
            Name = "Unholy Light";
            school = MagicSchoolType.Desecration;
            Disposition = Disposition.Harmful;
            magicType = Magics.UnholyLight;
            // Per-level bonus that Cast adds to both ends of DamageRange.
            baseAmount = 3;
            DamageRange = new FloatRange(8, 16);
            delay = 100;
            // Cast blocks the calling thread for this many milliseconds after the cue, before any
            // damage or healing lands.
            soundDelay = 800;
            soundCue = "MagicHarm";
            mpCost = 15;
            Element = MagicElements.Unholy;
            UsableIn = AbilityUsableIn.CombatOnly;
            Family = AbilityFamily.Damage;
            WorksOn = MagicWorksOn.Actors;
            RelatedSkills.Add(SkillTypes.UnholyLight);
            Type = AbilityTypes.Active;
            ScrollRarity = 0.3f;
        }

        /// <summary>
        /// The parameter named Caster hides the property of the same name here, so the caster field
        /// is set from the argument.
        /// </summary>
        public MagicUnholyLight(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        /// <summary>
        /// The AI aims only at living enemies that are not undead, picked at random.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(e)) return true;
            // Undead enemies are left out because this spell would heal them; when no target is
            // left, the AI passes on the spell.
            List<Actor> targets = e.GetMyEnemyList(Caster).Where(p => !p.Dead && p.Undead == UndeadTypes.None).ToList();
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
                    // On a scroll the target must cast to Actor; if it doesn't, the cast ends with
                    // "Nothing happens." before any sound or damage.
                    Actor a = (Actor)attr.Target;
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
                // A scroll also needs a live encounter, because the damage is delivered through
                // attr.Encounter.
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
            // The dead check runs before MP is spent, so a dead target costs nothing.
            if (target.Dead)
            {
                return new CastResult(false, "Unholy Light failed. " + target.Name + " is already dead.");
            }

            // MP is taken before the skill lookup and before the undead branch, so healing an
            // undead target costs the same as harming a living one.
            if (!CastFromScroll) Caster.MP -= mpCost;
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);

            Skill skill = new Skill();
            // If the skill lookup throws, for example because the caster has no such skill, the
            // catch sets the level to ScrollLevel.
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.UnholyLight).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            // Both bounds rise by 3 per level: level 2 gives 14 to 22.
            FloatRange range = new FloatRange(DamageRange.Lower + (baseAmount * skill.Level), DamageRange.Upper + (baseAmount * skill.Level));

            // The undead branch comes after the range is scaled, so Nourish heals by the same
            // skill-raised roll. It returns success without touching the encounter.
            if (target.Undead != UndeadTypes.None)
            {
                Nourish(target, range);
                return new CastResult(true, "");
            }

            // The scaled range, not DamageRange, is passed on, so the skill level reaches the
            // damage roll.
            attr.Encounter.MagicAttack(new MagicAttackAttributes()
            {
                Caster = Caster,
                DamageRange = range,
                Spell = this,
                Location = attr.Location,
                Targets = new List<Actor>() { target }
            });
            return new CastResult(true, "");
        }

        /// <summary>
        /// An undead target takes the light as nourishment: a roll in the damage range is spread
        /// over its intact parts as healing, capped at each part's maximum.
        /// </summary>
        private void Nourish(Actor target, FloatRange range)
        {
            // Severed or broken parts get no healing and don't count in the split.
            List<Part> parts = target.Body.Where(p => !p.Severed && !p.Broken).ToList();
            if (parts.Count == 0)
            {
                G.SpeakAsync("The unholy light washes over " + target.Name + " to no effect.");
                return;
            }
            // A roll of 18 over 6 intact parts gives 3 HP each. Whatever a part's MaxHP cuts off
            // is lost, not passed to other parts.
            float perPart = MyMath.RandomNumber(range.Lower, range.Upper) / parts.Count;
            foreach (Part part in parts)
            {
                float newHealth = part.HP + perPart;
                if (newHealth > part.MaxHP) newHealth = part.MaxHP;
                part.HP = newHealth;
                // A useless part comes back only once it has HP and its parent is missing or
                // usable, so a child part stays useless while its parent does.
                if (part.Useless && part.HP > 0 && (part.Parent == null || !part.Parent.Useless))
                {
                    part.Useless = false;
                    G.SpeakAsync(target.Name.Trim() + "'s " + part.Name + " knits back together.");
                }
            }
            // Actor HP is summed again over every part, including the severed and broken ones left
            // unchanged.
            target.HP = target.Body.Select(h => h.HP).Sum();
            G.SpeakAsync(target.Name + " drinks in the unholy light and grows stronger!");
        }

        public override void Describe()
        {
            base.Describe();
            G.SpeakAsync("This spell sears a living target with unholy light. The undead are strengthened by it instead.");
        }
    }
}
