/*
 * Defines the Web debuff spell. An AI check picks a living enemy that is not yet webbed, and a
 * cast either spends MP or runs from a scroll. A cast that gets past the resistance roll attaches
 * a web condition to the target. ShouldNotBeUsed must run before an AI cast so that
 * PreferredTarget is set, while Cast takes its target from attr. Both methods ask the encounter's
 * spell tracker whether SpellEffects.Web is already on an actor, so webs never stack on one
 * target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using System.Threading;


namespace AudioGame1
{
    [Serializable]
    public class MagicWeb : MagicMold
    {
        /// <summary>
        /// GeneralResistance is the base chance of a resist, and each Web skill level lowers it in
        /// Cast.
        /// </summary>
        public MagicWeb()
        {
            Name = "Web";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Harmful;
            magicType = Magics.Web;
            delay = 100;
            soundDelay = 1000;
            soundCue = "web";
            mpCost = 1;
            Family = AbilityFamily.Debuff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            GeneralResistance = .3f;
            HasPrecondition = true;
            CausesMissedTurn = true;
            RelatedSkills.Add(SkillTypes.Web);
            UseChance = .4f;
            Type = AbilityTypes.Active;
        }

        /// <summary>
        /// Chains to the parameterless constructor so every preset is in place before the caster is
        /// stored.
        /// </summary>
        public MagicWeb(Actor caster): this()
        {
            Caster = caster;
        }

        /// <summary>
        /// Returns true to skip the spell. On false it has also stored a random living, unwebbed
        /// enemy in PreferredTarget.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter encounter = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(encounter)) return true;
            var targets = encounter.GetMyEnemyList(Caster).Where(t=>!encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Web,t)&&
                !t.Dead).ToList();
            if (targets.Count == 0) return true;
            PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
            return false; 
        }

        public override CastResult Cast(CastAttributes attr)
        {
            // Scroll casts skip the MP check but need a target that casts to Actor and an active
            // encounter; otherwise they fizzle with "Nothing happens."
            if (attr.CastFromScroll)
            {
                try
                {
                    Actor cTarget = (Actor)attr.Target;
                   
                }
                catch
                {
                    return new CastResult(false, "Nothing happens.");
                }
                if (!attr.Encounter.Active) return new CastResult(false, "Nothing happens.");
            }
            else
            {
                if (!EnoughMP()) return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }
            Actor target = (Actor)attr.Target;
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Web, target)) return new CastResult(false, "Web failed. " + target.Name + " is already covered in webs.");
            // MP is taken before the resistance roll, so a resisted cast still costs mpCost.
            if (!CastFromScroll)
            Caster.MP -= mpCost;
            Skill skill = new Skill();
            // Skill level is the caster's Web skill, floored at ScrollLevel. Any exception in the
            // lookup falls back to ScrollLevel.
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Web).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }
            G.soundBank.PlayCue(soundCue);
            // Blocks the calling thread for soundDelay milliseconds before the resist roll is made
            // or spoken.
            Thread.Sleep(soundDelay);
            // The resist threshold starts at 0.3 and drops 0.05 per level. Level 2 gives 0.3 - 0.1
            // = 0.2, and from level 6 on it is 0 or below. A resist still returns success, with an
            // empty message.
            if (IsResisted(Magics.Web, target)||MyMath.RandomNumber(0,1)<GeneralResistance-(skill.Level*.05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                return new CastResult(true, "");
            }
            var effects = new Dictionary<SpellEffects, float>();
            effects.Add(SpellEffects.Web, 0);
            SpellEffect se = new SpellEffect
            {
                Caster = Caster,
                Effects = effects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Duration = 100000,
                Targets = new List<Actor>() { target },
                Name = "Web"
            };
            // Missed turns come from MyMath.RandomInt(3, level + 3), so level 2 draws with bounds
            // 3 and 5. Each turn has a 0.5 chance to be lost, and the web does not fade on action
            // or on hit. The precondition text names a scroll, a named caster by name alone, or an
            // unnamed caster with an SH.AAn prefix.
            ConditionWeb cweb = new ConditionWeb
            {
                MissedTurns = MyMath.RandomInt(3, skill.Level + 3),
                Target = target,
                MissedTurnMessage = target.Name + " is covered in webs!",
                FadesOnAction = false,
                HasChanceToMissTurn = true,
                ChanceToMissTurn = .5f,
                FadesOnHit = false,
                AffectsMeleeAccuracyOffensively = true,
                MeleeAccuracyChangeOffensively = 1.5f,
                NeverExpires = true,
                Precondition = "entangled in webs from " + (CastFromScroll?"a spell scroll cast by " + SH.AAn(Caster) + Caster.Name:(Caster.Named? "a spell cast by " + Caster.Name:"a spell cast by "+SH.AAn(Caster)+Caster.Name)),
                HasPrecondition = true
                
            };
            // The SpellEffect is attached first. Then the condition returned by Apply, not cweb
            // itself, goes to SpellsTracker, the same tracker ShouldNotBeUsed checks.
            cweb.Effect = se;
            ConditionMold cm = cweb.Apply(target, cweb);
            attr.Encounter.SpellsTracker.TrackCondition(cm);
            return new CastResult(true, "");
        }
    }
}
