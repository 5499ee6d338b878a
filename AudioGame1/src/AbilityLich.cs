/*
 * Boss transformation that fully heals its host, raises its HP ceiling to 5000 and strips its
 * natural weapons. It replaces the whole racial ability list and first job's skill list with a
 * fixed spell set, and switches the battle to the final-battle music.
 */
using System;
using System.Linq;
using System.Threading;
namespace AudioGame1
{
     [Serializable()]
    public class AbilityLich : AbilityMold
    {
        

        public AbilityLich()
        {
            this.Name = "Transform";
            this.Disposition = AudioGame1.Disposition.Beneficial;
            Type = AbilityTypes.Active;
            this.Class = AbilityClass.Technique;
            Family = AbilityFamily.RaiseDead;
        }

        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            // The transform is refused while the host is below 40% health, e.g. a ratio of 0.3.
            if (Host.HealthRatio < .4f)
            {
                return true;
            }
            return false;
        }

        public override void Act(AbilityAttributes aa)
        {


          
            // Does not call base.Act, so no ability points are deducted.
            Host.CompleteRestore();
            Host.SetNewHpMaximum(5000);
            // HP is filled after the maximum is raised, so it matches the new ceiling.
            Host.HP = Host.MaxHP;
            Host.FirstName = "Lich";

            // all monster natural weapons are converted to no weapons
            foreach (Part p in Host.Body)
            {
                p.CanWield = false;
                if (p.HasBodyWeapon)
                {
                    p.BodyItem = null;
                }
            }

            // The host must be among the encounter's enemy combatants; otherwise FirstOrDefault
            // yields null and the next line throws.
            Combatant transformedLich = aa.Encounter.EnemyCombatants.Where(c => c.Fighter.ID == Host.ID).FirstOrDefault();
            transformedLich.BattleName = "Lich";
            G.soundBank.PlayCue("LichTransform");
            // Blocks the calling thread for four seconds so the transform cue plays before the
            // announcement and music change.
            Thread.Sleep(4000);
            
            G.SpeakAsync("Alyssa has revealed her true form!");
            aa.Encounter.Media.FadeOutAndGoto(G.MusicFinalBattle, G.Fade_Quick);
            // Recording the new track as the battle music keeps later music handling on the
            // final-battle theme.
            aa.Encounter.Media.CurrentBattleMusic = G.MusicFinalBattle;
            // Both lists are emptied before new entries are added, so only the five abilities
            // below remain in the racial list.
            Host.Race.Abilities.Clear();
            Host.Job[0].Skills.Clear();


            Host.Race.Abilities.Add(new AbilityAsh() { Racial = true, Host = this.Host });
            Host.Race.Abilities.Add(new AbilityCountDown() { Racial = true, Name = "Gather Departed Souls", CountDownMessage = Host.Name + " continues focusing.", CountDownTurns = 2, AppliedMessage = Host.Name + " begins focusing intensively.", RemovedMessage = Host.Name + " is charged with energy!", Host = this.Host });
            Host.Race.Abilities.Add(new MagicBlizzard(this.Host) { Racial = true, Caster = this.Host, Host = this.Host });
            Host.Race.Abilities.Add(new MagicUnholyLight(this.Host) { Racial = true, Caster = this.Host, Host = this.Host });
             Host.Race.Abilities.Add(new MagicRayOfDestruction(this.Host) {Racial=true, Caster=Host, Host=Host});
             // Costs one base attack delay penalty, half of what the charge ability adds.
             aa.Encounter.CurrentCombatant.Delay += aa.Encounter.ComputeDelay(aa.Encounter.CurrentCombatant.Fighter.Speed, G.Base_Attack_Delay_Penalty);
        }

    }
}
