using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AudioGame1
{
    /// <summary>
    /// Reveals the hidden passages and rooms of the current dungeon floor around the party, the
    /// way Sense Secrets does for the cells next door, but out to a range that grows with skill.
    /// Cast outside battle on any party member, since the party stands together.
    /// </summary>
    [Serializable]
    public class MagicLocateSecret : MagicMold
    {
        /// <summary>
        /// Reach in rooms before skill; each skill level adds one more room.
        /// </summary>
        private int baseRange = 2;

        public MagicLocateSecret()
            : base()
        {
            Name = "Locate Secret";
            school = MagicSchoolType.General;
            Disposition = Disposition.Beneficial;
            magicType = Magics.LocateSecret;
            delay = 100;
            soundDelay = 300;
            soundCue = "MagicHeal";
            mpCost = 10;
            UsableIn = AbilityUsableIn.OutsideCombatOnly;
            Family = AbilityFamily.None;
            WorksOn = MagicWorksOn.Actors;
            RelatedSkills.Add(SkillTypes.DetectSecrets);
            Type = AbilityTypes.Active;
        }

        public MagicLocateSecret(Actor Caster)
            : this()
        {
            caster = Caster;
        }

        /// <summary>
        /// Not a battle spell, so the AI never picks it.
        /// </summary>
        public override bool ShouldNotBeUsed(object thingToAssess)
        {
            return true;
        }

        public override CastResult Cast(CastAttributes attr)
        {
            if (attr.Caster != null) Caster = attr.Caster;
            if (attr.Encounter != null && attr.Encounter.Active)
            {
                return new CastResult(false, "There is no time to search for secrets in the middle of a battle.");
            }
            if (!attr.CastFromScroll && !EnoughMP())
            {
                return new CastResult(false, caster.Name + " lacks the magic power to cast this spell.");
            }

            Player player = Player.GetPlayer();
            Dungeon dungeon = attr.CurrentDungeon;
            if (dungeon == null && player.Floor >= 0 && player.Floor < G.Dungeon.Length)
                dungeon = G.Dungeon[player.Floor];
            if (dungeon == null || dungeon.InflatedGrid == null)
            {
                return new CastResult(false, "Nothing happens.");
            }

            if (!CastFromScroll) Caster.MP -= mpCost;
            G.soundBank.PlayCue(soundCue);
            Thread.Sleep(soundDelay);

            Skill skill = new Skill();
            try
            {
                skill.Level = caster.GetSkills().Where(p => p.Value.Type == SkillTypes.DetectSecrets).FirstOrDefault().Value.Level;
                if (skill.Level < ScrollLevel) skill.Level = ScrollLevel;
            }
            catch
            {
                skill.Level = ScrollLevel;
            }

            // Rooms sit on every other cell of the inflated grid, so a reach of n rooms is 2n
            // cells. At level 2 it is 4 rooms, 8 cells, each way.
            int reach = 2 * (baseRange + skill.Level);
            Cell[,] grid = dungeon.InflatedGrid;
            int px = player.Position.X;
            int py = player.Position.Y;
            int found = 0;

            for (int x = Math.Max(0, px - reach); x <= Math.Min(grid.GetLength(0) - 1, px + reach); x++)
            {
                for (int y = Math.Max(0, py - reach); y <= Math.Min(grid.GetLength(1) - 1, py + reach); y++)
                {
                    Cell cell = grid[x, y];
                    if (cell != null && cell.Hidden)
                    {
                        cell.Hidden = false;
                        if (!player.UnexploredCells.Contains(cell))
                            player.UnexploredCells.Add(cell);
                        found++;
                    }
                }
            }

            if (found == 0)
            {
                G.SpeakAsync(Caster.Name + " senses no secrets nearby.");
            }
            else
            {
                G.soundBank.PlayCue("MysterySound");
                Thread.Sleep(300);
                G.SpeakAsync(Caster.Name + " senses hidden " + (found == 1 ? "passage" : "passages") + " nearby!");
            }
            return new CastResult(true, "");
        }

        public override void Describe()
        {
            base.Describe();
            G.SpeakAsync("This spell reveals hidden passages and rooms near the party.");
        }
    }
}
