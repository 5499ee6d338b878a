/*
 * Runs a keyboard-and-speech shop screen that switches between a row of buttons and a single list.
 * Showing the form enables the buttons. Buy, Sell or Identify fills the list with shop stock,
 * sellable inventory or unidentified items, records the matching Mode, then disables the buttons
 * and moves focus to the list. Enter on a list entry carries out the action for the current Mode,
 * X describes the selected item and C compares it, and every selection change is read aloud.
 * Escape reaches the form first through key preview; from the list it returns to the buttons, and
 * from the buttons it leaves the shop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace AudioGame1
{
    public partial class formShop : Form
    {
        /// <summary>
        /// Every instance built this way starts with all controls disabled, as set in
        /// InitializeComponent. Only the Shop-taking constructor subscribes to Shown, which is
        /// where the buttons are first enabled.
        /// </summary>
        public formShop()
        {
            InitializeComponent();
            // Selection changes speak the new entry, and key presses on the list drive the buy,
            // sell, identify, describe and compare actions.
            this.listBox1.SelectedValueChanged += new EventHandler(listBox1_SelectedValueChanged);
            this.listBox1.KeyDown += new KeyEventHandler(listBox1_KeyDown);
            // Each button announces its own caption when it gains focus.
            buttonBuy.GotFocus += new EventHandler(button_GotFocus);
            buttonSell.GotFocus += new EventHandler(button_GotFocus);
            buttonIdentify.GotFocus += new EventHandler(button_GotFocus);
            buttonExit.GotFocus += new EventHandler(button_GotFocus);
            // KeyPreview lets formShop_KeyDown see Escape before the focused control does, so
            // Escape works in both list mode and button mode.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(formShop_KeyDown);

        }

        /// <summary>
        /// List entry that pairs the underlying Item with the text shown for it. ToString returns
        /// that text, which is what the ListBox displays and what the selection handler speaks.
        /// </summary>
        private class ShopItem
        {
            private string name;
            private Item item;

            public ShopItem()
            {
            }

            public string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    this.name = value;
                }
            }

            public Item Item
            {
                get
                {
                    return this.item;
                }
                set
                {
                    this.item = value;
                }
            }

            public override string ToString()
            {
                return this.Name;
            }
        }

        private Shop shop;
        /// <summary>
        /// Selects which action Enter performs on the list; it is set by the button that last
        /// filled the list.
        /// </summary>
        private ShopFormMode mode;

        public Shop Shop
        {
            get
            {
                return this.shop;
            }
            set
            {
                this.shop = value;
            }
        }

        public ShopFormMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }


        /// <summary>
        /// Chains to the parameterless constructor for control setup and event wiring, then keeps
        /// the shop. The welcome and the enabling of the buttons wait for the Shown event.
        /// </summary>
        public formShop(Shop shop)
            : this()
        {

            Shop = shop;
            this.Shown += new EventHandler(formShop_Shown);
        }



        /// <summary>
        /// Handles keys while the list has focus. The list is enabled only between a Buy, Sell or
        /// Identify click and the return to the buttons, so Mode matches how the current entries
        /// were built.
        /// </summary>
        void listBox1_KeyDown(object sender, KeyEventArgs e)
        {

            // Fetched once, so the gold checks, deductions and announcements below all work on the
            // same player object.
            var p = Player.GetPlayer();

            //description

            if (e.KeyCode == Keys.X)
            {

                if (listBox1.SelectedItem != null)
                {

                    // Reads the item's own description aloud; nothing is changed.
                    G.Speak(new SpeakAttributes() { Text = (listBox1.SelectedItem as ShopItem).Item.Describe() });
                }

                e.Handled = true;
            
            }

            //compare
            if (e.KeyCode == Keys.C)
            {

                if (listBox1.SelectedItem != null)
                {

                    G.Speak(new SpeakAttributes() { NoAsync = true, Text = "" });

                    (listBox1.SelectedItem as ShopItem).Item.CompareToAllEquipped();
                }

                // Suppressing the key press keeps the list from also treating C as a typed
                // character.
                e.Handled = true;
                e.SuppressKeyPress = true;

            }




            //buy
            if (e.KeyCode == Keys.Enter)
            {

                // Pauses the UI thread for 200 ms before acting on Enter.
                Thread.Sleep(200);

                switch (Mode)
                {

                    case ShopFormMode.Buy:


                        // Takes the shop's own Item object, so the stack changes below act
                        // directly on the shop's stock.
                        var item = (listBox1.SelectedItem as ShopItem).Item;

                        // Non-stackable items and single-item stacks keep a quantity of 1 and skip
                        // the prompt.
                        var multiBuy = 1;

                        if (item.Stackable && item.InStack > 1)
                        {

                            G.Speak(new SpeakAttributes() { Text = "There are |0| in this stack. Buy how many? ", Item0 = item.InStack.ToString() });

                            // InLoadMenu stays set only while the modal number prompt is open.
                            G.InLoadMenu = true;

                            var form = new form_Textbox(InputTypes.Numeric);

                            form.ShowDialog();

                            G.InLoadMenu = false;

                            // Text that does not parse as an integer, including an empty box,
                            // falls back to buying the whole stack.
                            try
                            {

                                multiBuy = Int32.Parse(form.Textbox.Text);
                            }
                            catch
                            {

                                multiBuy = item.InStack;
                            }

                            //cancelled
                            if (multiBuy <= 0)
                            {

                                // The break leaves the switch with no gold or stock changed.
                                G.Speak("Cancelled.");
                                break;
                            }

                            //didn't type in a number greater than you have
                            if (multiBuy > item.InStack)
                            {

                                // An entry above the stack size is clamped, so asking for 12 from
                                // a stack of 8 buys 8.
                                multiBuy = item.InStack;

                            }

                        }

                        // The price is worth times quantity times the shop's markup, rounded to
                        // the nearest whole gold. For example, worth 10, quantity 3 and markup 1.5
                        // give 45. Non-stackable items are priced as a single unit, and the next
                        // step raises the result to at least 1.
                        var cost = (int)Math.Round(item.Worth * (item.Stackable ? multiBuy : 1) * Shop.Markup);

                        if (cost < 1)
                            cost = 1;

                        // Only a partial stack asks for confirmation. Buying a whole stack or a
                        // single item goes straight to the gold check.
                        if (item.Stackable && multiBuy != item.InStack)
                        {
                            G.Speak(new SpeakAttributes() { Text = "|0| will cost you |1| gold. Is this okay?", Item0 = multiBuy.ToString(), Item1 = cost.ToString(), NoAsync = true });

                            // Both flags are set only for the lifetime of the yes/no dialog and
                            // are cleared before its result is examined.
                            G.InputDisabled = true;
                            G.InLoadMenu = true;

                            var yn = new formYesNo();

                            var result = yn.ShowDialog();


                            G.InputDisabled = false;
                            G.InLoadMenu = false;

                            // Any result other than Yes, including closing the dialog, abandons
                            // the purchase before any gold moves.
                            if (result != DialogResult.Yes)
                            {
                                break;
                            }

                        }


                        if (p.Gold >= cost)
                        { 
                            //sell it
                            p.Gold -= cost;

                            // Remembered before the entry is removed, so the selection can return
                            // to the same position afterwards.
                            var selectedIndex = listBox1.SelectedIndex;

                            if (item.Stackable && item.InStack > 1)
                            {

                                if (multiBuy < item.InStack)
                                {

                                    // Partial purchase. The shop keeps the original Item with its
                                    // count reduced, and the player gets a Clone of it whose count
                                    // is set to the amount bought. The list entry is then rebuilt
                                    // with the price of the remaining stack.
                                    item.InStack -= multiBuy;
                                    var itemclone = (Item)item.Clone();

                                    itemclone.InStack = multiBuy;
                                    Inventory.PlayerItemAdd(Player.GetPlayer(), itemclone);

                                    //update list with new amount
                                    listBox1.Items[listBox1.SelectedIndex] = new ShopItem()
                                    { Item = item, Name = item.Name + ", " + Math.Round(item.Worth * (item.Stackable ? item.InStack : 1) * Shop.Markup) }
                                    ;
                                    G.Speak(new SpeakAttributes() { Text = "You purchase the |0|.", Item0 = itemclone.Name, NoAsync = true, CancelAll = true });

                                }
                                else
                                {

                                    // Whole stack bought. The shop's own Item object moves into
                                    // the player's inventory and leaves both the shop stock and
                                    // the list.
                                    Inventory.PlayerItemAdd(Player.GetPlayer(), item);
                                    Shop.Items.Remove(item);
                                    listBox1.Items.Remove(listBox1.SelectedItem);
                                    G.Speak(new SpeakAttributes() { Text = "You purchase |0|.", Item0 = item.Name, NoAsync = true, CancelAll = true });


                                }

                            }
                            else
                            {

                                // A single or non-stackable item is handled the same way as a
                                // whole stack.
                                Inventory.PlayerItemAdd(Player.GetPlayer(), item);
                                Shop.Items.Remove(item);

                                listBox1.Items.Remove(listBox1.SelectedItem);

                                G.Speak(new SpeakAttributes() { Text = "You purchase the |0|.", Item0 = item.Name, NoAsync = true, CancelAll = true });

                            }

                            G.soundBank.PlayCue("Coins");

                            G.Speak(new SpeakAttributes() { Text = "You have |0| gold remaining.", Item0 = p.Gold.ToString(), NoAsync = true });

                            // This checks the shop's stock list rather than the ListBox. When the
                            // stock is empty, no selection is restored.
                            if (Shop.Items.Count == 0)
                            {

                                G.Speak(new SpeakAttributes() { Text = "|0| has sold out of everything.", Item0 = Shop.Name });

                                G.Speak(new SpeakAttributes() { Text = "|0| is happily counting money.", Item0 = Shop.ShopKeeper.FirstName, NoAsync = true });

                            }
                            else
                            {

                                // After a removal, a row that was last no longer exists. With five
                                // entries and index 4 removed, four remain; 4 is greater than 3,
                                // so the last entry, index 3, is selected.
                                if (selectedIndex <= listBox1.Items.Count - 1)
                                {

                                    listBox1.SelectedIndex = selectedIndex;
                                }
                                else
                                {

                                    listBox1.SelectedIndex = listBox1.Items.Count - 1;
                                }
                            }

                        }
                        else
                        {

                            // Not having enough gold leaves the player, the shop and the list
                            // untouched, and the shortfall figures are spoken.
                            G.SpeakNoAsync("You don't have enough gold for this purchase.");
                            G.Speak(new SpeakAttributes() { Text = "You're currently holding |0| gold and need |1| for this item.", Item0 = p.Gold.ToString(), Item1 = cost.ToString(), NoAsync = true });


                        }


                        break;
                    case ShopFormMode.Sell:


                        // In Sell mode the entries wrap the player's own inventory Items.
                        var sellItem = (listBox1.SelectedItem as ShopItem).Item;

                        var multi = 1;

                        if (sellItem.Stackable && sellItem.InStack > 1)
                        {

                            G.Speak(new SpeakAttributes() { Text = "There are |0| in this stack. Sell how many? ", Item0 = sellItem.InStack.ToString(), NoAsync = true });
                            G.InLoadMenu = true;

                            var form = new form_Textbox(InputTypes.Numeric);

                            form.ShowDialog();

                            G.InLoadMenu = false;

                            // Input that does not parse sells the whole stack.
                            try
                            {

                                multi = Int32.Parse(form.Textbox.Text);
                            }
                            catch
                            {

                                multi = sellItem.InStack;
                            }

                            //cancelled
                            if (multi <= 0)
                            {

                                G.SpeakNoAsync("Cancelled.");
                                break;
                            }

                            //didn't type in a number greater than you have
                            if (multi > sellItem.InStack)
                            {

                                // Clamped the same way as in Buy, so the count never exceeds the
                                // stack.
                                multi = sellItem.InStack;

                            }
                        }

                        // The sale price uses the shop's MarkDown instead of Markup and, unlike
                        // the purchase cost, has no minimum of 1. For example, worth 10, quantity
                        // 3 and markdown 0.5 give 15.
                        var salePrice = (int)Math.Round(sellItem.Worth * (sellItem.Stackable ? multi : 1) * Shop.MarkDown);

                        // As with buying, confirmation is asked only for a partial stack.
                        if (sellItem.Stackable && multi != sellItem.InStack)
                        {
                            G.Speak(new SpeakAttributes() { Text = "|0| will earn you |1| gold. Is this okay?", Item0 = multi.ToString(), Item1 = salePrice.ToString(), NoAsync = true });

                            G.InputDisabled = true;
                            G.InLoadMenu = true;

                            var yn = new formYesNo();

                            var result = yn.ShowDialog();


                            G.InputDisabled = false;
                            G.InLoadMenu = false;

                            if (result != DialogResult.Yes)
                            {
                                break;
                            }

                        }



                        // Gold is credited before the stack is adjusted, and the shop's GoldGiven
                        // total grows by the same amount.
                        p.Gold += salePrice;


                        Shop.GoldGiven += salePrice;




                        //sell it
                        var selectedIndex2 = listBox1.SelectedIndex;


                        // Items whose count exceeds 1 take this branch. Because multi was clamped
                        // to InStack, the count reaches 0 only when the whole stack was sold; the
                        // Item then leaves the inventory and the list. Otherwise the entry is
                        // rebuilt with the remaining stack's sale value.
                        if (multi <= sellItem.InStack && sellItem.InStack > 1)
                        {
                            sellItem.InStack -= multi;

                            if (sellItem.InStack == 0)
                            {
                                Inventory.PlayerItemRemove(Player.GetPlayer(), sellItem);
                                listBox1.Items.Remove(listBox1.SelectedItem);
                            }
                            else

                                //update list with new amount
                                listBox1.Items[listBox1.SelectedIndex] = new ShopItem() { Item = sellItem, Name = sellItem.Name + ", " + Math.Round(sellItem.Worth * (sellItem.Stackable ? sellItem.InStack : 1) * Shop.MarkDown) };

                            G.Speak(new SpeakAttributes() { Text = "You sold |0| for |1| gold.", Item0 = multi.ToString(), Item1 = salePrice.ToString(), NoAsync = true, CancelAll = true });

                        }
                        else
                        {
                            //set count to 0
                            sellItem.InStack = 0;
                            //just remove from inventory
                            Inventory.PlayerItemRemove(Player.GetPlayer(), sellItem);

                            listBox1.Items.Remove(listBox1.SelectedItem);

                            G.Speak(new SpeakAttributes() { Text = "You sold the |0| for |1| gold.", Item0 = sellItem.Name, Item1 = salePrice.ToString(), NoAsync = true, CancelAll = true });

                        }

                        G.soundBank.PlayCue("Coins");

                        G.Speak(new SpeakAttributes() { Text = "You now have |0| gold.", Item0 = p.Gold.ToString(), NoAsync = true });

                        // An empty list means every entry has been sold, so the form drops back to
                        // the buttons.
                        if (listBox1.Items.Count == 0)
                        {
                            G.SpeakNoAsync("You have nothing else to sell.");
                            EnableButtons();
                        }
                        else
                        {

                            if (selectedIndex2 <= listBox1.Items.Count - 1)
                            {

                                listBox1.SelectedIndex = selectedIndex2;
                            }
                            else
                            {

                                listBox1.SelectedIndex = listBox1.Items.Count - 1;
                            }
                        }

                        break;
                    case ShopFormMode.Identify:

                        // The identification price is the shop markup times the base cost,
                        // truncated toward zero by the int cast rather than rounded. Markup 1.5
                        // and a base of 25 give 37.
                        var identcost = (int)(Shop.Markup * G.Identify_Cost);

                        if (p.Gold < identcost)
                        {

                            G.SpeakNoAsync("You don't have enough gold for identification.");
                            break;
                        }

                        // The charge is taken for whichever entry is selected, before it is marked
                        // identified.
                        p.Gold -= identcost;

                        G.soundBank.PlayCue("Coins");

                        var selectedIndex3 = listBox1.SelectedIndex;

                        var identItem = (listBox1.SelectedItem as ShopItem).Item;

                        identItem.Identified = true;

                        // Stacks of more than one get plural wording; single items get an article
                        // from SH.AAn before the name.
                        if (identItem.Stackable && identItem.InStack > 1)
                        {

                            G.Speak(new SpeakAttributes() { Text = "It appears these are |0|.", Item0 = identItem.Name, NoAsync = true });

                        }
                        else
                        {

                            G.Speak(new SpeakAttributes() { Text = "It appears this is |0|.", Item0 = SH.AAn(identItem.Name) + " " + identItem.Name, NoAsync = true });

                        }

                        // An identified item leaves this list. An empty list returns to the
                        // buttons; otherwise the selection is restored as in the other modes.
                        listBox1.Items.Remove(listBox1.SelectedItem);

                        G.SpeakCancel();

                        if (listBox1.Items.Count == 0)
                        {
                            EnableButtons();
                        }
                        else
                        {

                            if (selectedIndex3 <= listBox1.Items.Count - 1)
                            {

                                listBox1.SelectedIndex = selectedIndex3;
                            }
                            else
                            {

                                listBox1.SelectedIndex = listBox1.Items.Count - 1;
                            }
                        }

                        break;
                }
                
            }

        }




        /// <summary>
        /// Only Escape is handled. buttonBuy.Enabled serves as the mode test because EnableButtons
        /// and DisableButtons switch all four buttons together. Enabled means button mode, where
        /// Escape leaves the shop; disabled means list mode, where Escape just returns to the
        /// buttons.
        /// </summary>
        void formShop_KeyDown(object sender, KeyEventArgs e)
        {


            switch (e.KeyCode)
            {

                case Keys.Escape:

                    if (buttonBuy.Enabled)
                    {

                        CloseShop();

                    }
                    else
                    {

                        G.Speak(new SpeakAttributes() { Text = "Cancelled.", NoAsync = true });
                        EnableButtons();
                    }

                    break;
            }


        }


        /// <summary>
        /// Cancels any speech in progress before announcing the departure and closing the form.
        /// </summary>
        void CloseShop()
        {

            G.SpeakCancel();

            G.Speak("You leave " + Shop.Name + ".");

            this.Close();

        }

        /// <summary>
        /// Cancels whatever is being spoken, so the newly focused button's caption is heard at
        /// once.
        /// </summary>
        void button_GotFocus(object sender, EventArgs e)
        {

            G.SpeakCancel();

            G.SpeakAsync((sender as Button).Text);
        }


        /// <summary>
        /// Reads the new selection aloud. With nothing selected, it selects entry 0 if any entries
        /// remain, which raises this event again and speaks that entry. With an empty list, it
        /// returns to button mode.
        /// </summary>
        void listBox1_SelectedValueChanged(object sender, EventArgs e)
        {

            G.SpeakCancel();

            var control = (ListBox)sender;

            if (control.SelectedItem != null)
            {

                G.Speak(new SpeakAttributes() { Text = control.SelectedItem.ToString() });
                
            }
            else
            {
                if (control.Items.Count > 0)
                {
                    control.SelectedIndex = 0;
                }
                else
                {

                    this.EnableButtons();
                }
            
            }

        }
        /// <summary>
        /// Runs when the form is first displayed, and only for forms built with a Shop. The
        /// hostility check looks only at the first hero: if the shopkeeper's race group is not
        /// among that hero's race allies, a wary line is spoken.
        /// </summary>
        void formShop_Shown(object sender, EventArgs e)
        {

            this.Text = Shop.Name;

            G.Speak(new SpeakAttributes() { Text = "Welcome to " + Shop.Name + "!", NoAsync = true });

            var player = Player.GetPlayer();


            //if the shopkeeper's group is not an ally of the hero's race
            if (!MonsterTemplate.Template(player.Hero[0].Race.MonsterType).Allies.Contains(MonsterTemplate.Template(Shop.ShopKeeper.Race.MonsterType).GroupType))
            {

                G.SpeakAsync(Shop.ShopKeeper.FirstName + " glares at you uneasily.");
            }

            //communicate that thief will raise prices
            if (player.Hero.SelectMany(h => h.Job, (h, j) => new { h, j }).Where(a => a.j.Type == Jobs.Thief).Select(a => a.j).Count() > 0)
                {

                    // Spoken when any hero in the party has a job of type Thief.
                    G.SpeakAsync("You feel " + Shop.ShopKeeper.FirstName + " is watching you closely.");
                
            }


            G.Speak(new SpeakAttributes() { Text = "You're carrying " + player.Gold + " gold.", NoAsync = true });

            // The form ends in button mode with focus on Buy.
            EnableButtons();

            buttonBuy.Focus();
        }
        /// <summary>
        /// Switches to list mode: all four buttons off and the list on. Disabling the buttons makes
        /// buttonBuy.Enabled false, which formShop_KeyDown reads as list mode.
        /// </summary>
        public void DisableButtons()
        {

            this.buttonBuy.Enabled = false;
            this.buttonSell.Enabled = false;
            this.buttonIdentify.Enabled = false;
            this.buttonExit.Enabled = false;
            this.listBox1.Enabled = true;
        }

        /// <summary>
        /// Switches back to button mode, the reverse of DisableButtons, and puts focus on Buy so
        /// every return lands on the first button.
        /// </summary>
        public void EnableButtons()
        {

            this.buttonBuy.Enabled = true;
            this.buttonSell.Enabled = true;
            this.buttonIdentify.Enabled = true;
            this.buttonExit.Enabled = true;
            this.listBox1.Enabled = false;

            buttonBuy.Focus();
        }
        /// <summary>
        /// An empty stock list keeps the form in button mode and only says so.
        /// </summary>
        private void buttonBuy_Click(object sender, EventArgs e)
        {


            //empty shop!
            if (this.Shop.Items.Count == 0)
            {

                G.Speak(new SpeakAttributes() { Text = this.Shop.Name + " has nothing for sale.", NoAsync = true });

            }
            else
            {


                this.listBox1.Items.Clear();


                foreach (var item in this.Shop.Items)
                {

                    // Each entry shows the whole stack's price with markup; for example, worth 4,
                    // a stack of 10 and markup 1.25 show 50 gold.
                    this.listBox1.Items.Add(new ShopItem() { Name = item.Name + ", " + Math.Round(item.Worth * (item.Stackable ? item.InStack : 1) * Shop.Markup) + " gold", Item = item });
                }

                Mode = ShopFormMode.Buy;

                // The list is enabled before it is focused, since a disabled control cannot take
                // focus.
                this.DisableButtons();

                this.listBox1.Focus();

                G.SpeakCancel();
                G.Speak(new SpeakAttributes() { Text = "", NoAsync = true });
                // Selecting index 0 after the list was cleared raises SelectedValueChanged, which
                // speaks the first entry.
                listBox1.SelectedIndex = 0;
            }


        }

        private void buttonSell_Click(object sender, EventArgs e)
        {

            // Counts only items that are not in use and have a positive worth.
            if (Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(i => i.Worth > 0 && !i.InUse).Count() == 0)
            {

                G.Speak(new SpeakAttributes() { Text = "You have nothing in your inventory to sell.", NoAsync = true });
            }
            else
            {

                this.listBox1.Items.Clear();

                // The list holds every item not in use, most valuable stack first, priced with the
                // shop's MarkDown.
                foreach (var item in Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(p => !p.InUse).OrderByDescending(p => (p.Worth * (p.Stackable ? p.InStack : 1))))
                {
                    this.listBox1.Items.Add(new ShopItem()
                    {
                        Name = item.Name + ", " + Math.Round(item.Worth * (item.Stackable ? item.InStack : 1) * Shop.MarkDown) + " gold",
                        Item = item
                    }
                    );

                }

                Mode = ShopFormMode.Sell;

                this.DisableButtons();

                this.listBox1.Focus();

                G.SpeakCancel();
                G.Speak(new SpeakAttributes() { Text = "", NoAsync = true });
                listBox1.SelectedIndex = 0;

            }
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            CloseShop();
        }

        private void buttonIdentify_Click(object sender, EventArgs e)
        {
            // Gathered from the whole inventory, whether in use or not. ToList fixes the set
            // before the list is filled.
            var unid = Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(i => i.Identified == false).ToList();

            if (unid.Count == 0)
            {


                G.Speak(new SpeakAttributes() { NoAsync = true, Text = "You have nothing that needs to be identified." });

            }
            else
            {


                // Uses the same formula as the Identify branch of listBox1_KeyDown, so the
                // announced price matches the charge.
                var identcost = (int)(Shop.Markup * G.Identify_Cost);
                G.Speak(new SpeakAttributes() { Text = "|0| charges |1| gold per identification.", Item0 = this.Shop.ShopKeeper.Name, Item1 = identcost.ToString(), NoAsync = true });

                this.listBox1.Items.Clear();


                foreach (var item in unid)
                {

                    // Entries show only the name, with no price.
                    this.listBox1.Items.Add(new ShopItem() { Name = item.Name, Item = item});
                }

                Mode = ShopFormMode.Identify;

                this.DisableButtons();

                this.listBox1.Focus();

                G.SpeakCancel();
                G.Speak(new SpeakAttributes() { Text = "", NoAsync = true });
                listBox1.SelectedIndex = 0;

            }
        }

    }

}
