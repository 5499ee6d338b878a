/*
 * Puts a regeneration condition on a living, non-undead actor, with a strength that grows with the
 * caster's skill. ShouldNotBeUsed lets the AI cast only when some living, non-undead friend of the
 * caster lacks the effect, and it picks one such friend at random as PreferredTarget. Cast rejects
 * undead, dead and already regenerating targets. It then spends MP unless cast from a scroll,
 * plays the cue, builds and applies a ConditionRegeneration and registers it with the spell
 * tracker. In an active encounter it also adds delay to the current combatant.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class MagicRegeneration : MagicMold
    {

        private float baseDuration = 1500F;
        public MagicRegeneration()
            : base()
        {
            Name = "Regeneration";
            school = MagicSchoolType.Nature;
            this.Disposition = Disposition.Beneficial;
            magicType = Magics.Regeneration;
            baseAmount = 0.5f; 
            delay = 100;
            soundDelay = 800;
            soundCue = "Regenerate";
            mpCost = 1f;
            Family = AbilityFamily.Buff | AbilityFamily.Healing;
            UsableIn = AbilityUsableIn.All;
            DamageRange = new FloatRange(0.0f, 0.0f);
            WorksOn = MagicWorksOn.Actors;
            Type = AbilityTypes.Active;

        }

        public MagicRegeneration(Actor caster)
            : this()
        {
            this.Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {


            if (CheckStandardSpellFailures((Encounter)thingToAssess)) return true;
            else{
            Encounter encounter = (Encounter)thingToAssess;
            // A friend qualifies only when it is alive, not undead and not already under
            // Regeneration, the same conditions Cast checks.
            var eligibleFriends = encounter.GetMyFriendsList(Caster).Where(p => !encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Regeneration, p) && !p.Dead && p.Undead == UndeadTypes.None).ToList();
            if (eligibleFriends == null || eligibleFriends.Count < 1)
            {
                // With no eligible friend, the AI is told to skip this spell.
                return true;
            }
            else
            {
                //find a target
                PreferredTarget = eligibleFriends[MyMath.RandomInt(0, eligibleFriends.Count)];
            }
            return false;
            }
        }
        public override CastResult Cast(CastAttributes attr)
        {
            // Caster is taken from the cast attributes, so the MP cost and skill come from whoever
            // is casting now.
            Caster = attr.Caster;
            // Scroll casts skip the MP check. A target that isn't an Actor makes the cast fail
            // with a neutral message.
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
            }
            else
            {
                if (!EnoughMP())
                {
                    return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
                }
            }

            // Undead targets are turned away before any MP is spent or effect is checked.
            if (((Actor)attr.Target).Undead != UndeadTypes.None)
            {
                return new CastResult(false, "Regeneration does nothing for a decrepit body.");
            }
            // Dead targets, and targets already regenerating, fail without spending MP, so the
            // effect is not stacked.
            if (!attr.SpellTracker.EffectActiveOnActor(SpellEffects.Regeneration, (Actor)attr.Target) && !((Actor)attr.Target).Dead)
            {
                if(!CastFromScroll) Caster.MP -= mpCost;
                G.soundBank.PlayCue(soundCue);
                System.Threading.Thread.Sleep(soundDelay);

                Skill skill = new Skill();
                try
                {
                    // Uses the caster's Regeneration skill level, raised to ScrollLevel when
                    // lower, or ScrollLevel if the lookup throws.
                    skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Regeneration).FirstOrDefault().Value.Level;
                    if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
                }
                catch
                {
                    skill.Level = ScrollLevel;
                }
                ConditionRegeneration c = new ConditionRegeneration();
                // Strength grows linearly: the condition's base percentage plus its per-level
                // improvement times the skill level.
                c.RegeneratePercentage = c.BaseRegenerationPercentage + (c.RegenerationBaseImprovement * skill.Level);
                ConditionMold mold = c.Apply((Actor)attr.Target);
                // Registers the applied condition with the same tracker that the effect checks
                // above ask.
                attr.SpellTracker.TrackCondition(mold);
                // In an active encounter, casting adds delay to the current combatant, worked out
                // from its speed and the base attack delay penalty.
                if (attr.Encounter.Active) attr.Encounter.CurrentCombatant.Delay += attr.Encounter.ComputeDelay(attr.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
            }
            else
            {
                return new CastResult(false, "Regeneration failed. The target is already under the influence of regeneration.");
            }
            return new CastResult(true, "");
            
        }
    }
}
