/*
 * Passive ability, triggered on movement, that may reveal hidden cells next to the player. On each
 * move it rolls against a chance that grows with the Sense Secrets skill. On success it checks the
 * four orthogonal neighbours of the player's position, unhides any hidden ones and adds them to
 * the player's unexplored cells. If anything was found, it plays a cue and speaks a notice.
 */
using System;
using System.Linq;

namespace AudioGame1
{
    [Serializable]
    public class AbilitySenseSecret : AbilityMold
    {
        private float baseSenseChance = .15f;
        private float increaseChancePerSkill = .1f;

        public AbilitySenseSecret()
            : base()
        {
            this.Name = "Sense Secrets";
            this.Type = AbilityTypes.Passive;
            this.Activation = AbilityPassiveActivation.OnMove;
            this.RelatedSkills.Add(SkillTypes.SenseSecrets);
        }

        public override void Act(AbilityAttributes aa)
        {
            Player player = Player.GetPlayer();
            Skill skill = this.Host.GetSkills().Where(s => s.Value.Type == SkillTypes.SenseSecrets).Select(s => s.Value).FirstOrDefault();
            if (skill == null) return;
            // The success chance is .15 plus .1 per skill level: level 3 gives .45, and from level
            // 9 the chance is at least 1.
            if (MyMath.RandomNumber(0, 1) > this.baseSenseChance + (this.increaseChancePerSkill * skill.Level)) return;
            bool roomNoticed = false;
            Cell tempCell;
            try
            {
                // A neighbour off the edge of the grid makes the index throw. The empty catch
                // skips that neighbour, and the other three are still checked.
                tempCell = aa.Dungeon.InflatedGrid[player.Position.X, player.Position.Y - 1];
                if (tempCell.Hidden)
                {
                    tempCell.Hidden = false;
                    roomNoticed = true;
                    player.UnexploredCells.Add(tempCell);
                }
            }
            catch { }
            try
            {
                tempCell = aa.Dungeon.InflatedGrid[player.Position.X, player.Position.Y + 1];
                if (tempCell.Hidden)
                {
                    tempCell.Hidden = false;
                    roomNoticed = true;
                    player.UnexploredCells.Add(tempCell);
                }
            }
            catch { }
            try
            {
                tempCell = aa.Dungeon.InflatedGrid[player.Position.X + 1, player.Position.Y];
                if (tempCell.Hidden)
                {
                    tempCell.Hidden = false;
                    roomNoticed = true;
                    player.UnexploredCells.Add(tempCell);
                }
            }
            catch { }
            try
            {
                tempCell = aa.Dungeon.InflatedGrid[player.Position.X - 1, player.Position.Y];
                if (tempCell.Hidden)
                {
                    tempCell.Hidden = false;
                    roomNoticed = true;
                    player.UnexploredCells.Add(tempCell);
                }
            }
            catch { }
            if (roomNoticed)
            {
                G.soundBank.PlayCue("MysterySound");
                // Blocks the calling thread for 300 ms so the cue plays before the spoken notice.
                System.Threading.Thread.Sleep(300);
                G.SpeakAsync(this.Host.Name + " notices something unusual.");
            }
        }
    }
}
