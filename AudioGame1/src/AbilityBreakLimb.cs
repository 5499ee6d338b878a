/*
 * Monk technique that snaps one rigid, still-working body part on the target for heavy damage. It
 * is offered and usable only while MonkFocus is active on the host, and ShouldNotBeUsed also
 * applies the shared ability-failure checks. Act narrows the target's breakable parts, usually
 * steers away from fatal ones and rolls for failure. It then deals the damage, routes it through
 * the encounter's damage and attack-finishing steps, and adds the host's attack delay.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable()]
    public class AbilityBreakLimb : AbilityMold
    {
        public AbilityBreakLimb()
        {
            Name = "Break Limb";
            UsedBy.Add(Jobs.Monk, 1);
            Disposition = Disposition.Harmful;
            Type = AbilityTypes.Active;
            Class = AbilityClass.Technique;
            Family = AbilityFamily.Damage;
            RelatedSkills.Add(SkillTypes.Break);
            IsCompoundAbility = true;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            var enc = (Encounter)thingToAssess;
            if (CheckStandardAbilityFailures(enc, AbilityID, Host))
                return true;
            else if (!enc.SpellsTracker.EffectActiveOnActor(SpellEffects.MonkFocus,Host))
                return true;
            return false;
        }



        public override bool ShouldShowUpInMenu(SpellTracker tracker)
        {
            if (tracker.EffectActiveOnActor(SpellEffects.MonkFocus, Host))
                return true;
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {
            // Only rigid parts that are not already useless can break; with none, Act returns
            // before base.Act and before any delay is added.
            var targParts = aa.Target.Body.Where(b=> b.Rigid && !b.Useless).ToList();
            if (targParts.Count == 0)
            {
                G.SpeakAsync(aa.Target.Name + " has no breakable limbs!");
                return;
            }
            base.Act(aa);

            int fatalCount = targParts.Where(b => b.Fatal).Count();
            // When at least one non-fatal part exists, an 80% roll drops the fatal ones, so a
            // fatal part can be chosen only on the other 20% or when every candidate is fatal.
            if (fatalCount < targParts.Count)
            {
                if (MyMath.RandomNumber(0, 1) < .8f)
                {
                    targParts.RemoveAll(p => p.Fatal);
                }
            }
            var failed = false;
            // Even with candidates left, a quarter of attempts fail outright.
            if (targParts.Count > 0)
            {
                if (MyMath.RandomNumber(0, 1) < .25f)
                    failed = true;
            }
            else
                failed = true;
            // A host with no working body weapon left fails, as it has nothing to snap with.
            if (!failed && Host.Body.Any(b => b.HasBodyWeapon && !b.Useless))
            {
                Part targPart = targParts[MyMath.RandomInt(0, targParts.Count)];
                Part offHand = Host.Body.Where(b => b.HasBodyWeapon && !b.Useless).FirstOrDefault();
                G.soundBank.PlayCue("BoneBreak");
                System.Threading.Thread.Sleep(300);
                G.soundBank.PlayCue(aa.Target.Sounds.Struck.Cue);
                G.SpeakAsync(Host.Name + " snaps " + SH.AAn(aa.Target) + aa.Target.Name.Trim() + "'s " + targPart.Name+"!");
                // Damage is five times the part's maximum, so a part with MaxHP 10 at full HP
                // drops to -40; SurveyDamage receives the same amount, credited to the host's
                // first working weapon part.
                targPart.HP -= targPart.MaxHP * 5;
                aa.Encounter.SurveyDamage(targPart, Host, aa.Target, offHand, offHand.BodyItem, targPart.MaxHP * 5);
                aa.Encounter.FinishAttack(new AttackAttributes() { Attacker = Host, Defender = aa.Target, AttackingPart = offHand }, AttackResult.Hit);
                aa.Encounter.CheckBattleCompletion(Player.GetPlayer());
            }
            else
            {
                G.SpeakAsync(Host.Name + " fails to break anything!");
            }
            // Delay is charged on both success and failure.
            aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);

        }
    }
}
