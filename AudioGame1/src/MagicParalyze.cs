/*
 * Casts Paralyze, a harmful Illusion spell that follows the same flow as Mystify. ShouldNotBeUsed
 * picks a random living enemy not yet paralyzed. Cast checks target and cost, charges MP, rolls
 * resistance against the Paralyze skill level, then applies and tracks a condition. Here the
 * condition is a ConditionParalysis with MissesTurn and FadesOnAction set, and the spell is
 * flagged with CausesMissedTurn and HasPrecondition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    [Serializable]
    public class MagicParalyze : MagicMold
    {
        #region Initializer

        public MagicParalyze()
        {
            this.Name = "Paralyze";
            this.school = MagicSchoolType.Illusion;
            this.Disposition = Disposition.Harmful;
            this.magicType = Magics.Paralyze;
            this.delay = 100;
            this.soundDelay = 300;
            this.soundCue = "charm1";
            this.mpCost = 1f;
            this.Family = AbilityFamily.Debuff;
            this.UsableIn = AbilityUsableIn.CombatOnly;
            this.WorksOn = MagicWorksOn.Actors;
            this.GeneralResistance = 0.30f;
            this.HasPrecondition = true;
            this.CausesMissedTurn = true;
        }

        public MagicParalyze(Actor caster)
            : this()
        {
            this.Caster = caster;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true to veto; otherwise the chosen enemy is left in PreferredTarget.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            Encounter e = (Encounter)thingToAssess;
            if (CheckStandardSpellFailures(e)) return true;
            List<Actor> targets = e.GetMyEnemyList(Caster).Where(p =>
                !e.SpellsTracker.EffectActiveOnActor(SpellEffects.Paralyze, p) && !p.Dead).ToList();
            if (targets.Count == 0) return true;
            this.PreferredTarget = targets[MyMath.RandomInt(0, targets.Count)];
            return false;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            // Scroll casts skip the MP test but need an Actor target, since a non-Actor throws and
            // is caught, and an active encounter.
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
                if (!attr.Encounter.Active)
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
            if (attr.SpellTracker.EffectActiveOnActor(SpellEffects.Paralyze, target))
            {
                return new CastResult(false, "Paralyze failed. " + target.Name + " is already paralyzed.");
            }
            // MP is spent before the resistance roll, and this reads the spell's own
            // CastFromScroll rather than attr.CastFromScroll.
            if (!CastFromScroll) Caster.MP -= mpCost;
            Skill skill = new Skill();
            try
            {
                // Level is the caster's Paralyze skill raised to at least ScrollLevel, falling
                // back to ScrollLevel if the lookup throws.
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.Paralyze).FirstOrDefault().Value.Level;
                if (skill.Level < this.ScrollLevel) skill.Level = this.ScrollLevel;
            }
            catch
            {
                skill.Level = this.ScrollLevel;
            }
            G.soundBank.PlayCue(soundCue);
            System.Threading.Thread.Sleep(soundDelay);
         
            // Threshold is GeneralResistance minus 0.05 per level: level 4 gives 0.30 - 0.20 =
            // 0.10, so only rolls under 0.10 resist, unless IsResisted already did. A resisted
            // cast still reports success.
            if (IsResisted(Magics.Paralyze, target) || MyMath.RandomNumber(0, 1) < GeneralResistance - (skill.Level * .05f))
            {
                G.SpeakAsync(target.Name + " resists the spell!");
                return new CastResult(true, ""); ;
            }
            var p = new Dictionary<SpellEffects, float>();
            p.Add(SpellEffects.Paralyze, 0f);
            SpellEffect s = new SpellEffect() { Caster = this.Caster, Effects = p, ID = G.Spell_ID++, FadesAfterBattle = true, Duration = 100000f, Targets = new List<Actor>() { target }, Name = "Paralyze" };
            // MissedTurns comes from RandomInt(21, level + 21), so the upper bound rises by one
            // per level: level 3 gives RandomInt(21, 24).
            ConditionParalysis b = new ConditionParalysis()
            {
                MissedTurns = MyMath.RandomInt(21, skill.Level + 21),
                Target = target,
                MissedTurnMessage = target.Name + " is unable to move!",
                FadesOnAction = true,
                MissesTurn = true,
                FadesOnHit = false,
                AffectsMeleeAccuracyDefensively = true,
                MeleeAccuracyChangeDefensively = .01f,
                NeverExpires = true,
            };
            // Three wordings: a scroll cast names the caster with the article from SH.AAn, a named
            // caster appears by name alone, and an unnamed caster gets the article.
            b.Precondition = "paralyzed from " + ((CastFromScroll) ? "a spell scroll cast by " + SH.AAn(Caster) + Caster.Name : Caster.Named ? "a spell cast by " + Caster.Name : "a spell cast by " + SH.AAn(Caster) + Caster.Name);
            b.Effect = s;
            // The condition returned by Apply, not b, is what the encounter's tracker registers.
            ConditionMold c = b.Apply(target, b);
            attr.Encounter.SpellsTracker.TrackCondition(c);

            return new CastResult(true, ""); ;


        }


        #endregion
    }
}
