/*
 * Runs a two-button tavern screen where the party reads and accepts quest notices kept on the main
 * town. Get a Quest prunes completed notices, then replaces the unaccepted ones once the party has
 * gone deeper than the last batch covered. It generates up to three new Kill quests on floors just
 * below the party's lowest level and offers each unaccepted notice in a modal yes/no prompt.
 * Acceptance happens in the prompt's closing handler, which binds the quest to the player and
 * activates its room encounter. Escape or the left bracket key leaves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AudioGame1
{
    public partial class formTavern : Form
    {
        public formTavern()
        {
            InitializeComponent();
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(formTavern_KeyDown);

            this.leave.GotFocus += new EventHandler(controlFocus);
            this.getQuest.GotFocus += new EventHandler(controlFocus);

            // The tavern sound cue starts as soon as the form is constructed, before it is shown.
            G.soundBank.PlayCue("AngryMob");
        }




        void formTavern_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {

                case Keys.Escape:
                case Keys.OemOpenBrackets:
                    this.LeaveTavern();
                    break;
            }

            // Every key, not only the two that leave, is marked handled and suppressed at form
            // level.
            e.SuppressKeyPress = true;
            e.Handled = true;

        }


        void controlFocus(object sender, EventArgs e)
        {

            Button b = (Button)sender;
            
            G.SpeakAsync(b.Text);
        }

        void LeaveTavern()
        {
            // A failure while speaking is swallowed so the form still closes.
            try
            {

                G.SpeakNoAsync("You leave the tavern.");
            }
            catch
            {

            }

            this.Close();

        }
        private void leave_Click(object sender, EventArgs e)
        {
            LeaveTavern();
        }

        private void getQuest_Click(object sender, EventArgs e)
        {


            //make sure the lowest level is at least the main town level
            if (Player.GetPlayer().LowestLevel < G.MainTownLevel)
                Player.GetPlayer().LowestLevel = G.MainTownLevel;


            // one floor below the lowest level to four below, capped at Max_Dungeon_Depth - 3

            var questRange = new IntRange(Player.GetPlayer().LowestLevel + 1, (Player.GetPlayer().LowestLevel + 4 < G.Max_Dungeon_Depth - 3 ? Player.GetPlayer().LowestLevel + 4 : G.Max_Dungeon_Depth - 3 ));

            // remove completed quests
            var prune = G.MainTownForm.Town.CurrentQuestNotices.Where(q => q.Completed).ToList();
            // The completed notices were copied to a list first, so they can be removed from
            // CurrentQuestNotices while iterating.
            foreach (var a in prune)
            {

                G.MainTownForm.Town.CurrentQuestNotices.Remove(a);

            }


            try
            {

                G.SpeakNoAsync("You check for notices on the tavern wall.");
            }
            catch
            {

            }


            // No fresh notices are made when the lowest level is below Max_Dungeon_Depth - 3 or
            // shallower than LastQuestMaxDepth. In that case, if every remaining notice is already
            // accepted, the search ends here.
            if (Player.GetPlayer().LowestLevel > G.Max_Dungeon_Depth - 3 || Player.GetPlayer().LowestLevel < G.MainTownForm.Town.LastQuestMaxDepth)
            {

                if (G.MainTownForm.Town.CurrentQuestNotices.Where(p => !p.Accepted).Count() == 0)
                {


                    G.SpeakAsync("You don't find any notices. Try returning later.");
                    return;




                }
            }



            //give them a new set

            if (Player.GetPlayer().LowestLevel > G.MainTownForm.Town.LastQuestMaxDepth)
            {

                // Once the party is deeper than the last batch reached, unaccepted notices are
                // deallocated and dropped so a new set can be generated.
                var flush = G.MainTownForm.Town.CurrentQuestNotices.Where(p => !p.Accepted).ToList();
                foreach (var q in flush)
                {
                    q.Deallocate();
                }

                //flush them
                foreach (var q in flush)
                    G.MainTownForm.Town.CurrentQuestNotices.Remove(q);

            }


            //new quests?
            if (G.MainTownForm.Town.CurrentQuestNotices.Where(p => !p.Accepted).Count() <= 0)
            {

                // For example, lowest level 5 and a maximum depth of 20 give the range 6 to 9,
                // quests on floors 6, 7 and 8, and LastQuestMaxDepth 9. Near the bottom, lowest
                // level 15 gives 16 to 17, so index 2 (floor 18) is skipped.
                G.MainTownForm.Town.LastQuestMaxDepth = questRange.Lower + 3;

                for (int i = 0; i < 3; i++)
                {

                    // This skips an index whose floor lies beyond the upper floor of the range.
                    if (questRange.Lower + i > questRange.Upper)
                    {
                        continue;
                    }

                    var q = QuestGenerator.Generate(new QuestAttributes() { Dungeon = G.Dungeon[questRange.Lower + i], Floor = questRange.Lower + i, Type = QuestTypes.Kill });
                    // Generate may return null; such a floor adds no notice.
                    if (q != null)
                        G.MainTownForm.Town.CurrentQuestNotices.Add(q);
                }
            }






            G.SpeakAsync("You find " + G.MainTownForm.Town.CurrentQuestNotices.Where(p => !p.Accepted).Count() + " notices.");

            // The tavern form stays disabled while the prompts are shown one after another.
            this.Enabled = false;

            foreach (var q in G.MainTownForm.Town.CurrentQuestNotices.Where(p => !p.Accepted))
            {

                G.SpeakAsync(q.Description);
                // Difficulty 1 or lower adds no warning.
                if (q.Difficulty == 2)
                {
                    G.SpeakAsync("You feel this quest could be dangerous.");
                }

                if (q.Difficulty == 3)
                {
                    G.SpeakAsync("You feel this quest could be very dangerous.");
                }

                if (q.Difficulty >= 4)
                {

                    G.SpeakAsync("You feel this quest could be extremely dangerous.");

                }

                G.SpeakAsync("Accept this quest?");

                var form = new form_OneCharTextbox(q);
                form.OneCharType = OneCharType.YesNo;

                // Acceptance is handled in yesno_FormClosing, which runs before ShowDialog
                // returns.
                form.FormClosing += new FormClosingEventHandler(yesno_FormClosing);

                form.ShowDialog();
            }

            this.Enabled = true;
        }

        /// <summary>
        /// A Yes result marks the notice accepted, adds it to the player's quests and turns on the
        /// encounter in the quest's room on its dungeon floor. Any other result only says the
        /// notice is passed over, leaving it unaccepted so it is offered again later.
        /// </summary>
        void yesno_FormClosing(object sender, FormClosingEventArgs e)
        {
            var form = (form_OneCharTextbox)sender;

            if (form.OneCharacterResult == OneCharResult.Yes)
            {

                var quest = (Quest)form.Thing;

                G.SpeakAsync("You accept the quest. The notice magically binds to you. ");
                Player.GetPlayer().Quests.Add(quest);

                quest.Accepted = true;

                G.Dungeon[quest.Floor].Rooms[quest.RoomID].EncounterActive = true;

            }
            else
            {

                G.SpeakAsync("You pass on this notice.");
            }

            //if no, just close window

        }
    }
}
