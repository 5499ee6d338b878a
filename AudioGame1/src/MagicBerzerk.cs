/*
 * Implements a combat-only debuff spell that turns one enemy actor berzerk, so it deals and takes
 * double melee damage. An AI caller first runs ShouldNotBeUsed on an Encounter, which picks
 * PreferredTarget. Cast then checks the target and MP, rolls resistance against the caster's
 * skill, and hands a ConditionBerzerk to the encounter's spell tracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace AudioGame1
{
    [Serializable()]
    public class MagicBerzerk : MagicMold
    {
        public MagicBerzerk() : base()
        {
            Name = "Berzerk";
            school = MagicSchoolType.Illusion;
            Disposition = Disposition.Harmful;
            magicType = Magics.Berzerk;
            delay = 100;
            soundDelay = 300;
            soundCue = "charm1";
            mpCost = 1f;
            Family = AbilityFamily.Debuff;
            UsableIn = AbilityUsableIn.CombatOnly;
            WorksOn = MagicWorksOn.Actors;
            // Base failure chance before the skill reduction in Cast. Each skill level lowers it
            // by 0.05, so level 2 gives 0.3 - 0.1 = 0.2.
            GeneralResistance = 0.3f;
            HasPrecondition = true;
            Type = AbilityTypes.Active;
        }

        public MagicBerzerk(Actor caster)
            : this()
        {
            Caster = caster;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter encounter = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(encounter)) return true;
            // Candidates are living enemies the encounter's tracker does not already show as
            // berzerk.
            List<Actor> possibleTargets = encounter.GetMyEnemyList(Caster).Where(p => !encounter.SpellsTracker.EffectActiveOnActor(SpellEffects.Berzerk, p) && !p.Dead).ToList();
            if (possibleTargets.Count == 0) return true;
            // Returning false also leaves a random candidate stored in PreferredTarget as a side
            // effect.
            PreferredTarget = possibleTargets[MyMath.RandomInt(0, possibleTargets.Count)];
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.CastFromScroll)
            {
                // A scroll target that is not an Actor fails the cast here. Scroll casts also need
                // an active encounter, but skip the MP check.
                try
                {
                    Actor a = (Actor)attr.Target;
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

            Actor victim = (Actor)attr.Target;
            // A repeat on an already berzerk victim fails before any MP is deducted.
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Berzerk, victim)) return new CastResult(false, "Berzerk failed. " + victim.Name + " is already berzerk.");
            if (!CastFromScroll) Caster.MP -= mpCost;
            Skill mySkill = new Skill();
            try
            {
                // Uses the caster's Berzerk skill level, raised to at least ScrollLevel. If the
                // lookup throws, for example when the caster has no such skill, the catch uses
                // ScrollLevel instead.
                mySkill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Berzerk).FirstOrDefault().Value.Level;
                if (mySkill.Level < ScrollLevel) mySkill.Level = ScrollLevel;
            }
            catch
            {
                mySkill.Level = ScrollLevel;
            }
            G.soundBank.PlayCue(soundCue);
            // Blocks the calling thread so the cue plays before the outcome is spoken.
            Thread.Sleep(soundDelay);
            // A resisted spell still returns success, with its MP already spent. From level 6 the
            // threshold is 0.3 - 0.3 = 0, so the random roll can no longer fail the cast and only
            // IsResisted can.
            if (IsResisted(Magics.Berzerk, victim) || MyMath.RandomNumber(0d, 1d) < (this.GeneralResistance - (mySkill.Level * 0.05f)))
            {
                G.SpeakAsync(victim.Name + " resists the spell!");
                return new CastResult(true, "");
            }
            Dictionary<SpellEffects, float> collectionOfEffects = new Dictionary<SpellEffects, float>();
            collectionOfEffects.Add(SpellEffects.Berzerk, 0);
            SpellEffect ft = new SpellEffect()
            {
                Caster = Caster,
                Effects = collectionOfEffects,
                ID = G.Spell_ID++,
                FadesAfterBattle = true,
                Targets = new List<Actor>() { victim },
                Name = "Berzerk",

            };
            ConditionBerzerk berzerk = new ConditionBerzerk()
            {
                Target = victim,
                FadesOnAction = false,
                MissesTurn = false,
                FadesOnHit = false,
                AffectsMeleeDamageOffensively = true,
                AffectsMeleeDamageDefensively = true,
                MeleeDamageChangeDefensively = 2.0f,
                MeleeDamageChangeOffensively = 2.0f,
                NeverExpires = true,
                Precondition = "berzerk from " + (CastFromScroll ? "a spell scroll cast by " + SH.AAn(Caster) + Caster.Name : Caster.Named ? "an enraging spell cast by " + Caster.Name : "an enraging spell cast by " + SH.AAn(Caster) + Caster.Name),
                
            };
            berzerk.Effect = ft;
            ConditionMold cond = berzerk.Apply((object)victim, berzerk);
            // Registering the condition makes later EffectActiveOnActor checks on this tracker see
            // the victim as berzerk.
            attr.Encounter.SpellsTracker.TrackCondition(cond);
            return new CastResult(true, "");
        }
    }
}
