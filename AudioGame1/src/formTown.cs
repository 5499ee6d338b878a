/*
 * Presents the town as a borderless Windows Forms menu of three buttons. It speaks each button's
 * text when the button gains focus and reads key presses at form level to leave the town or open
 * the marketplace. The default constructor builds the controls, wires the handlers, creates the
 * town and its shop, and sets G.InTown. Leaving by either stairwell records the direction in
 * State, clears G.InTown and closes the form. The store and tavern buttons open modal forms, and
 * the store restocks as the player's LowestLevel goes deeper.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AudioGame1
{
    public class formTown : Form
    {
        Button visitGeneralStore;
        Button visitTavern;
        Button lookAround;

        /// <summary>
        /// Set to LeavingDown or LeavingUp just before the form closes, recording which stairwell
        /// closed it.
        /// </summary>
        private TownState state;
        public TownState State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        TownInfo town = new TownInfo();
        public TownInfo Town
        {
            get { return town; }
            set { this.town = value; }
        }

        /// <summary>
        /// Replaces the town with a new one whose general shop starts at floor 3; the shop's fields
        /// are set before Shop.Initialize runs.
        /// </summary>
        public void InitializeTown()
        {
            this.Town = new TownInfo();
            this.Town.Initialized = true;
            this.Town.Shop = new Shop();
            this.Town.Shop.Floor = 3;
            this.Town.Shop.Type = ShopTypes.General;
            this.Town.Shop.IsSecret = false;
            this.Town.Shop.GoldGivenThreshold = 1000;
            this.Town.Shop.Initialize();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Skips InitializeComponent, the handler wiring and InitializeTown. The buttons stay null
        /// and G.InTown is untouched, though the field initializer still creates an empty TownInfo.
        /// </summary>
        public formTown(bool doNothing) { }

        public formTown()
        {
            InitializeComponent();
            this.lookAround.GotFocus += new EventHandler(controlGotFocus);
            this.visitGeneralStore.GotFocus += new EventHandler(controlGotFocus);
            this.visitTavern.GotFocus += new EventHandler(controlGotFocus);
            // KeyPreview lets formTown_KeyDown see keys before the focused button does, so the
            // stairwell and marketplace keys work whichever button has focus.
            this.KeyPreview = true;
            InitializeTown();
            this.GotFocus += new EventHandler(formTown_GotFocus);
            this.KeyDown += new KeyEventHandler(formTown_KeyDown);
            G.InTown = true;
        }

        private void InitializeComponent()
        {
            this.visitGeneralStore = new System.Windows.Forms.Button();
            this.visitTavern = new System.Windows.Forms.Button();
            this.lookAround = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // visitGeneralStore
            // 
            this.visitGeneralStore.Location = new System.Drawing.Point(13, 42);
            this.visitGeneralStore.Name = "visitGeneralStore";
            this.visitGeneralStore.Size = new System.Drawing.Size(111, 23);
            this.visitGeneralStore.TabIndex = 1;
            this.visitGeneralStore.Text = "General Store";
            this.visitGeneralStore.UseVisualStyleBackColor = true;
            this.visitGeneralStore.Click += new System.EventHandler(this.visitGeneralStore_Click);
            // 
            // visitTavern
            // 
            this.visitTavern.Location = new System.Drawing.Point(12, 71);
            this.visitTavern.Name = "visitTavern";
            this.visitTavern.Size = new System.Drawing.Size(111, 23);
            this.visitTavern.TabIndex = 2;
            this.visitTavern.Text = "Tavern";
            this.visitTavern.UseVisualStyleBackColor = true;
            this.visitTavern.Click += new System.EventHandler(this.visitTavern_Click);
            // 
            // lookAround
            // 
            this.lookAround.Location = new System.Drawing.Point(13, 13);
            this.lookAround.Name = "lookAround";
            this.lookAround.Size = new System.Drawing.Size(111, 23);
            this.lookAround.TabIndex = 0;
            this.lookAround.Text = "Look Around";
            this.lookAround.UseVisualStyleBackColor = true;
            this.lookAround.Click += new System.EventHandler(this.lookAround_Click);
            // 
            // formTown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 386);
            this.Controls.Add(this.lookAround);
            this.Controls.Add(this.visitTavern);
            this.Controls.Add(this.visitGeneralStore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "formTown";
            this.Text = "Town";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Speaks the label of the focused button; it is attached only to the three buttons, so the
        /// cast to Button holds.
        /// </summary>
        private void controlGotFocus(object sender, EventArgs e)
        {
            Button h = (Button)sender;
            G.SpeakAsync(h.Text);
        }

        private void formTown_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Locks enter key calls form close events
                case Keys.Enter:
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    break;
                // Period leaves by the lower stairwell, comma by the upper one.
                case Keys.OemPeriod:
                    LeaveDownwards();
                    break;
                case Keys.Oemcomma:
                    LeaveUpwards();
                    break;
                case Keys.OemMinus:
                    // The marketplace trades with other players through the online service.
                    // Without a registered game (a LocalUsers row) it says "Unknown user." and is not shown.
                    formMarketplace market = new formMarketplace();
                    // G.Testing bypasses the registered-user check.
                    if (G.Testing || G.GameData.LocalUsers.FirstOrDefault() != null) market.ShowDialog();
                    break;
            }
        }

        private void LeaveDownwards()
        {
            this.State = TownState.LeavingDown;
            // The return message is spoken only when the player leaves the way they came in; the
            // floor number spoken is Floor + 1.
            if (G.TownEntered == TownEnterState.FromBelow)
                G.SpeakAsync("You return to the " + (Player.GetPlayer().Floor + 1).ToString() + SH.strd(Player.GetPlayer().Floor + 1) + " floor.");
            G.InTown = false;
            G.soundBank.PlayCue("GateOpen");
            this.Close();
        }

        private void LeaveUpwards()
        {
            // Mirrors LeaveDownwards for the upper stairwell, with FromAbove as the entry that
            // earns the return message.
            this.State = TownState.LeavingUp;
            if (G.TownEntered == TownEnterState.FromAbove)
                G.SpeakAsync("You return to the " + (Player.GetPlayer().Floor + 1).ToString() + SH.strd(Player.GetPlayer().Floor + 1) + " floor.");
            G.InTown = false;
            G.soundBank.PlayCue("GateOpen");
            this.Close();
        }

        private void formTown_GotFocus(object sender, EventArgs e)
        {
        }

        private void visitGeneralStore_Click(object sender, EventArgs e)
        {
            Player p = Player.GetPlayer();

            // First visit: no restock recorded yet.
            if(G.MainTownForm.Town.LastShopRestock == 0)
            {
                // Records the current depth as the baseline, so the first visit shows the existing
                // stock unchanged.
                G.MainTownForm.Town.LastShopRestock = p.LowestLevel;
            }
            else
            {
                // Restocks once the player is at least three levels deeper than at the last
                // restock. With LastShopRestock 2, a LowestLevel of 5 restocks at floor 5, while 4
                // does not.
                if (p.LowestLevel - G.MainTownForm.Town.LastShopRestock >= 3)
                {
                    this.Town.Shop.Floor = p.LowestLevel;
                    this.Town.Shop.GenerateItems();
                    G.SpeakAsync(Town.Shop.ShopKeeper.Name + " has stocked new items since your last visit.");
                    G.MainTownForm.Town.LastShopRestock = p.LowestLevel;
                }
            }

            formShop shopForm = new formShop(this.Town.Shop);
            // ShowDialog blocks until the shop form closes, so game input stays disabled while the
            // shop is open.
            G.InputDisabled = true;
            shopForm.ShowDialog();
            G.InputDisabled = false;
        }

        private void lookAround_Click(object sender, EventArgs e)
        {
            // Any exception from the synchronous speech call is swallowed, so the click handler
            // does not fail.
            try
            {
                G.SpeakNoAsync("Twilight Town appears to be a collection of run down dwellings carved out of a fault in the bedrock. It narrowly sits between two dungeon floors and hosts a collection of every race and demeanor. Along with huts and homes, there are shops and gathering points scattered about. You're standing in what must pass as the market square. You can leave the town by ascending or descending the stairwell.");
            }
            catch { }
        }

        private void visitTavern_Click(object sender, EventArgs e)
        {
            formTavern tavernForm = new formTavern();
            // A speech failure is ignored and the tavern dialog still opens.
            try
            {
                G.SpeakNoAsync("You enter the Twilight Tavern.");
            }
            catch { }
            tavernForm.ShowDialog();
        }
    }
}
