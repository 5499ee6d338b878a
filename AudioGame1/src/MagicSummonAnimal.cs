/*
 * Combat-only spell that calls a random animal into battle on the caster's side. ShouldNotBeUsed
 * vetoes the cast when the caster already has MaxAnimalSummons living, non-undead animal allies,
 * and Cast repeats that cap check. Cast charges MP, plays the cue, and finds the skill level. It
 * picks a random animal template whose SummonProbability meets a random roll and whose floor range
 * starts no deeper than three floors below the player's floor. The new actor's health and
 * body-weapon damage are scaled by skill. It is added as a combatant, linked to the caster through
 * SummonedBy and SummonedAllies, and announced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable()]
    public class MagicSummonAnimal : MagicMold
    {
        public MagicSummonAnimal()
        {
            this.Name = "Summon Animal";
            this.school = MagicSchoolType.Nature;
            this.Disposition = Disposition.Beneficial;
            this.magicType = Magics.SummonAnimal;
            this.UsableIn = AbilityUsableIn.CombatOnly;
            this.Family = AbilityFamily.Buff;
            this.DoesntRequireTarget = true;
           
            this.Delay = 100;
            this.MPCost = 25;
            this.RelatedSkills.Add(SkillTypes.SummonAnimal);

            this.SoundCue = "summon";
            this.SoundDelay = 2000;
        }
        public MagicSummonAnimal(Actor Caster)
            : this()
        {
            caster = Caster;
        }
        /// <summary>
        /// Bonus added per skill level to both the health and damage multipliers in Cast.
        /// </summary>
        private float skillImprovementPercentage = .05f;
        /// <summary>
        /// added on to the summon's health and damage multipliers.  Should be multiplied by spell level.
        /// </summary>
        public float SkillImprovementPercentage
        {
            get { return skillImprovementPercentage; }
            set { skillImprovementPercentage = value; }
        }
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter En = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(En)) return true;
            // Only non-undead animals count toward the cap, so raised skeletons do not use up
            // animal slots.
            if (Caster.SummonedAllies.Where(s => s.Race.CreatureType == CreatureType.Animal && s.Undead == UndeadTypes.None).Count() >= Caster.MaxAnimalSummons)
            {
                return true;
            }
            return false;
        }
        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                if (attr.Encounter.Active == false) return new CastResult(false, "Nothing happens.");
            }
            else
            {
                if (EnoughMP() == false)
                {
                    return new CastResult(false, this.caster.Name + " lacks the magic power to cast this spell.");

                }
            }

            
            // Cast repeats the cap check itself instead of relying on ShouldNotBeUsed having been
            // called.
            if (attr.Caster.SummonedAllies.Where(s => s.Race.CreatureType == CreatureType.Animal && s.Undead == UndeadTypes.None).Count() >= attr.Caster.MaxAnimalSummons)
            {
                return new CastResult(false, attr.Caster.Name + " is unable to summon any more animal companions.");
            }
             if (!CastFromScroll) 
                this.Caster.MP -= this.mpCost;
               G.soundBank.PlayCue(soundCue); System.Threading.Thread.Sleep(soundDelay);
               Skill skill = new Skill();
               // Same skill lookup as other spells: the SummonAnimal level, raised to at least
               // ScrollLevel, with ScrollLevel as the fallback when the lookup throws.
               try
               {
                   skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.SummonAnimal).FirstOrDefault().Value.Level;
                   if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
               }
               catch
               {
                   skill.Level = ScrollLevel;
               }
            // A higher roll leaves fewer qualifying templates, since each template's
            // SummonProbability must be at least the roll.
            float summonRoll = MyMath.RandomNumber(0, 1);
            List<MonsterTypes> monstersToSummon = Enum.GetValues(typeof(MonsterTypes)).Cast<MonsterTypes>().Select(m => m).Where(p => MonsterTemplate.Template(p).SummonProbability >= summonRoll && MonsterTemplate.Template(p).classification == Monsterclassification.Animal && (Player.GetPlayer().Floor + 3 >= MonsterTemplate.Template(p).FloorRange.Lower)).ToList();
            MonsterTypes ms = monstersToSummon[MyMath.RandomInt(0, monstersToSummon.Count)];
            Actor newSummoned = new Actor(MonsterTemplate.Template(ms), false);
            newSummoned.AI.TargetNPC = caster.AI.TargetNPC;
            newSummoned.AIOnly = true;
            newSummoned.PrefixName("Summoned ");
           // The summon is weaker than its template at low skill. At level 3, health is 0.25 +
           // 0.15 = 0.40 of the template maximum, and weapon damage is 0.45 + 0.15 = 0.60 of base.
           float healthGainRate =  .25f + (skill.Level * SkillImprovementPercentage);
            float damageGainRate = .45f + (skill.Level * SkillImprovementPercentage);
            newSummoned.SetNewHpMaximum(newSummoned.MaxHP * healthGainRate);
            foreach(Item i in newSummoned.BodyWeapons)
            {
                i.BaseDamage *= damageGainRate;
            }
            Combatant newCombatant = new Combatant();
            newCombatant = new Combatant(newSummoned, 0, newSummoned.Name);
            // The summon copies the caster's AI.TargetNPC, and that flag and its negation tell
            // AddCombatant which side to join.
            attr.Encounter.AddCombatant(newCombatant, newSummoned.AI.TargetNPC, !newSummoned.AI.TargetNPC);
            // A summon from a caster in the Heroes list is flagged as a player character.
            if (attr.Encounter.Heroes.Contains(attr.Caster))
            {
                newSummoned.IsPlayerCharacter = true;
            }
            // Links both ways; the SummonedAllies entry is what the cap checks count.
            newSummoned.SummonedBy = attr.Caster;
            attr.Caster.SummonedAllies.Add(newSummoned);
            newSummoned.IsPhantom = true;
            G.SpeakAsync(SH.AAn(newSummoned.Name) + newSummoned.Name + " joins the battle!");
            return new CastResult(true, "");

        }
    }
}
