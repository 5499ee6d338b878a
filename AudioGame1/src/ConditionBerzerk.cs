using System;

namespace AudioGame1
{
    /// <summary>
    /// A blind rage: the host deals and takes more melee damage (the Berzerk spell sets the
    /// melee damage changes) and, if a player controlled it, fights on its own until the rage
    /// ends, the same hand-over that confusion uses. It lasts until the battle ends.
    /// </summary>
    [Serializable]
    public class ConditionBerzerk : ConditionMold
    {
        #region Constructors

        public ConditionBerzerk()
        {
            Name = "Berzerk";
            activationType = ConditionActivationTypes.Constant;
            BaseDuration = 3000f;
            neverExpires = true;
            basePower = 1f;
            ProcChance = 1f;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a fresh rage on the target with doubled melee damage both ways.
        /// </summary>
        public override ConditionMold Apply(object Target)
        {
            ConditionBerzerk p = new ConditionBerzerk();
            p.Effect = new SpellEffect();
            p.effect.AnnounceFadeOnlyInBattle = false;
            p.effect.FadesAfterBattle = true;
            p.effect.Name = Name;
            p.effect.ID = G.Spell_ID++;
            p.effect.Effects.Add(SpellEffects.Berzerk, basePower);
            p.effect.Duration = 100000f;
            p.effect.Targets.Add((Actor)Target);
            p.target = Target;
            p.FadesOnAction = false;
            p.FadesOnHit = false;
            p.JustApplied = true;
            p.NeverExpires = true;
            p.AffectsMeleeDamageOffensively = true;
            p.AffectsMeleeDamageDefensively = true;
            p.MeleeDamageChangeOffensively = 2.0f;
            p.MeleeDamageChangeDefensively = 2.0f;

            return Apply(Target, p);
        }

        /// <summary>
        /// Takes the actor from condition.Target. Only an actor that was under player control is
        /// marked ForcedAI, so Remove gives back only what this condition took.
        /// </summary>
        public override ConditionMold Apply(object target, ConditionMold condition)
        {
            SpellTracker st = G.SpellTracker;
            Actor a = (Actor)condition.Target;

            if (!st.EffectActiveOnActor(SpellEffects.Berzerk, a) && !a.Dead)
            {
                if (!a.AIOnly)
                {
                    a.AIOnly = true;
                    a.ForcedAI = true;
                }
                G.SpeakAsync(a.Name + " flies into a berzerk rage!");
            }

            return condition;
        }

        public override void Remove()
        {
            Actor a = (Actor)Target;
            // Control comes back only while the rage is still active, so a second Remove does
            // not undo anything else.
            if (effect.Active)
            {
                if (a.ForcedAI)
                {
                    a.ForcedAI = false;
                    a.AIOnly = false;
                }
                if (!a.Dead)
                    G.SpeakAsync(a.Name + " calms down.");
            }
            effect.Active = false;
        }

        #endregion
    }
}
