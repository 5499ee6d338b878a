/*
 * Runs the bazaar window. The player picks an action from a row of buttons. Buy, Sell, Manage and
 * Messages each switch the mode, disable the buttons and enable the tab control on a matching tab,
 * while the statistics button only builds a summary text. Items travel to and from the Marketplace
 * service as binary-serialized Item objects, compressed and encoded as hex text. Grid rows hold
 * display text plus a hidden cost and a hidden ID, which the key handlers read back through
 * Cells[1] and Cells[2]. The mode field and the firstItemSpoken flag are shared by all the
 * handlers, and DisableBuyAndSell resets both to return to the buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using EntombedCommunication;
using EntombedCommunication.ServiceReference1;

namespace AudioGame1
{
    /// <summary>
    /// This form creates the interface for buying and selling in the free market. It communicates with the remote service.
    /// </summary>
    public partial class formMarketplace : Form
    {
        /// <summary>
        /// The form has two states: None while the top buttons are active, and BuyingAndSelling
        /// while a tab is in use. formMarketplace_KeyDown checks it to decide whether C and X act
        /// and whether Escape returns to the buttons or closes the form.
        /// </summary>
        private enum MarketFormMode
        {
            None,
            BuyingAndSelling,
        }
        /// <summary>
        /// Starts as None, matching the tab control being disabled in InitializeComponent. It is
        /// set by the Enable methods and reset by DisableBuyAndSell.
        /// </summary>
        MarketFormMode mode = MarketFormMode.None;

        /// <summary>
        /// This list is used to store actual items. It is the last listing retrieved instead of that which appears in each datagrid.
        /// </summary>
        List<Item> results = new List<Item>();
        /// <summary>
        /// Players can manage their own items for sale. They can remove them and see how much they are listed for.
        /// </summary>
        List<Item> manageResults = new List<Item>();
        /// <summary>
        /// Shared by the GotFocus handlers of all four grids, so only the first grid focused after
        /// entering a tab passes its first row to G.SpeakNoAsync. Only DisableBuyAndSell sets it
        /// back to false.
        /// </summary>
        bool firstItemSpoken = false;
        /// <summary>
        /// Passed to every Marketplace call. The constructor sets it from the first local user, or
        /// to 1 when G.Testing is set.
        /// </summary>
        int userID = 0;
        
        /// <summary>
        /// Constructor for the marketplace. Gets the types of things you can buy from the enum. Also loads a list of what you have.
        /// </summary>
        public formMarketplace()
        {
            InitializeComponent();
            // Lists the SkillTypes values accepted by UseTypeAvailableInMarket, sorted
            // alphabetically by name and boxed as objects for the combo box. "Special Items" is
            // added after the sort, so it is always the last entry; the search handler maps it to
            // use type -1.
            comboBoxItemTypes.Items.AddRange(((SkillTypes[])Enum.GetValues(typeof(SkillTypes))).Where(s => UseTypeAvailableInMarket(s)).OrderBy(s => s.ToString()).Select(s => (object)s).ToArray());
            comboBoxItemTypes.Items.Add("Special Items");
            // Fills the Sell grid once up front; buttonSell_Click refreshes it again before each
            // use.
            RefreshInventoryDataGrid();
            dataGridMessages.Rows.Clear();
            var user = G.GameData.LocalUsers.Select(mu => mu).FirstOrDefault();
            if (user != null)
            {
                // A null User_id falls back to 0.
                this.userID = user.User_id ?? 0;
            }
            else
            {
                if (G.Testing) userID = 1;
                else
                {
                    G.SpeakNoAsync("Unknown user.");
                    // Returning here skips every event subscription below, including the form's
                    // key handling. Only the Click handlers attached in InitializeComponent stay
                    // active for an unknown user.
                    return;
                }
            }

            #region Event Subscriptions

            this.dataGridInventory.GotFocus += new EventHandler(dataGridInventory_GotFocus);
            this.dataGridInventory.KeyDown += new KeyEventHandler(dataGridInventory_KeyDown);
            this.dataGridInventory.SelectionChanged += new EventHandler(dataGridInventory_SelectionChanged);
            // KeyPreview lets the form's KeyDown see keys before the focused control does, so C, X
            // and Escape work from any grid.
            this.KeyDown += new KeyEventHandler(formMarketplace_KeyDown);
            this.KeyPreview = true;

            this.buttonBuy.GotFocus += new EventHandler(button_GotFocus);
            this.buttonExit.GotFocus += new EventHandler(button_GotFocus);
            this.buttonSell.GotFocus += new EventHandler(button_GotFocus);
            this.buttonManage.GotFocus += new EventHandler(button_GotFocus);
            this.buttonBazaarStats.GotFocus += new EventHandler(button_GotFocus);
            this.buttonMessages.GotFocus += new EventHandler(button_GotFocus);

            this.comboBoxItemTypes.GotFocus += new EventHandler(comboBoxItemTypes_GotFocus);
            this.comboBoxItemTypes.SelectedValueChanged += new EventHandler(comboBoxItemTypes_SelectedValueChanged);
            this.comboBoxItemTypes.KeyDown += new KeyEventHandler(comboBoxItemTypes_KeyDown);

            this.dataGridResults.GotFocus += new EventHandler(dataGridResults_GotFocus);
            this.dataGridResults.SelectionChanged += new EventHandler(dataGridResults_SelectionChanged);
            this.dataGridResults.KeyDown += new KeyEventHandler(dataGridResults_KeyDown);

            this.dataGridViewMyItems.GotFocus += new EventHandler(dataGridViewMyItems_GotFocus);
            this.dataGridViewMyItems.SelectionChanged += new EventHandler(dataGridViewMyItems_SelectionChanged);
            this.dataGridViewMyItems.KeyDown += new KeyEventHandler(dataGridViewMyItems_KeyDown);

            this.buttonMessages.Click += new EventHandler(buttonMessages_Click);
            this.dataGridMessages.GotFocus += new EventHandler(dataGridMessages_GotFocus);
            this.dataGridMessages.SelectionChanged += new EventHandler(dataGridMessages_SelectionChanged);

            this.comboBoxQuality.GotFocus += new EventHandler(comboBoxQuality_GotFocus);
            this.comboBoxQuality.SelectedValueChanged += new EventHandler(comboBoxQuality_SelectedValueChanged);
            this.comboBoxQuality.KeyDown += new KeyEventHandler(comboBoxQuality_KeyDown);

            #endregion
        }

        /// <summary>
        /// Runs the search when Enter is pressed on the quality box, the second step after choosing
        /// an item type. It replaces results and the grid contents and asks the Marketplace for
        /// matching listings. Each Item is rebuilt from its hex payload, and the grid is filled in
        /// order of craftsmanship.
        /// </summary>
        private void comboBoxQuality_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!G.HasConnection())
                {
                    G.Speak("You don't have a current connection. Unable to search for items.");
                    return;
                }
                // Clearing both first means an empty search leaves no rows from an earlier search
                // behind.
                results.Clear();
                dataGridResults.Rows.Clear();
                G.Speak("Searching for " + comboBoxQuality.SelectedItem.ToString() + " " + comboBoxItemTypes.SelectedItem.ToString() + " that have been discovered above the " + (Player.GetPlayer().LowestLevel + 1) + (Player.GetPlayer().LowestLevel + 1).strd() + " level.");
                #region load the items
                // Finds the enum value whose name equals the selected text. FirstOrDefault yields
                // 0 when nothing matches, as with "Special Items", which the next check turns into
                // -1.
                int useType = ((SkillTypes[])Enum.GetValues(typeof(SkillTypes))).Where(s => s.ToString() == comboBoxItemTypes.SelectedItem.ToString()).Select(s => (int)s).FirstOrDefault();
                if (comboBoxItemTypes.SelectedItem.ToString() == "Special Items")
                {
                    useType = -1;
                }
                // Both branches give the selected index. "Any Quality" at index 0 sends 0, and
                // "Crude" through "Legendary" send 1 through 8, the same codes
                // dataGridInventory_KeyDown stores when it lists an item.
                int quality = comboBoxQuality.SelectedIndex == 0 ? 0 : comboBoxQuality.SelectedIndex;
                List<MarketplaceItem> res = Marketplace.GetItemsByUseSkill(useType, Player.GetPlayer().LowestLevel, userID, 0, quality);
                foreach (MarketplaceItem mi in res)
                {
                    // The payload is hex text. It is turned back into bytes, decompressed and
                    // written to a stream for BinaryFormatter, reversing the steps in
                    // dataGridInventory_KeyDown.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    BinaryFormatter bf = new BinaryFormatter();
                    byte[] decompressedBytes = Compressor.Decompress(mi.Hex.HexToByteArray());
                    ms.Write(decompressedBytes, 0, decompressedBytes.Length);
                    // Write leaves the position at the end of the stream, so the stream must be
                    // rewound before Deserialize reads from it.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    Item item = (Item)bf.Deserialize(ms);
                    results.Add(item);
                }
                // Highest craftsmanship comes first, and the grid rows follow this order.
                results = results.OrderByDescending(p => p.Parameters.Craftsmanship).ToList();
                foreach (Item i in results)
                {
                    // The cost lives on the MarketplaceItem, not on the Item, so each row looks up
                    // its listing again by ID.
                    MarketplaceItem m = res.Where(mi => mi.ID == i.ID).FirstOrDefault();
                    // Column order matters: column 0 is the visible text, column 1 the hidden cost
                    // and column 2 the hidden ID. dataGridResults_KeyDown and the C and X keys
                    // read the last two back by index.
                    this.dataGridResults.Rows.Add(i.Name + ": " + m.Cost + " trade coins.", m.Cost, i.ID);
                }
                if (results.Count == 0)
                {
                    G.SpeakAsync("There are no " + comboBoxItemTypes.SelectedItem.ToString() + " currently in the bazaar that you can purchase.");
                }
                else
                {
                    G.SpeakNoAsync("Found " + results.Count + " matches!");
                    this.dataGridResults.Focus();
                }
                #endregion
            }
        }
        /// <summary>
        /// Fires on every change of selection, including the reset to index 0 when the box gains
        /// focus.
        /// </summary>
        private void comboBoxQuality_SelectedValueChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak(comboBoxQuality.SelectedItem.ToString());
        }

        private void comboBoxQuality_GotFocus(object sender, EventArgs e)
        {
            // The filter goes back to "Any Quality" each time the box is entered, so a value
            // chosen for an earlier search is not carried over.
            comboBoxQuality.SelectedIndex = 0;
            G.SpeakCancel();
            G.SpeakNoAsync(comboBoxQuality.SelectedItem.ToString());
        }

        /// <summary>
        /// Skipped while the grid is unfocused, so row changes made by code do not reach G.Speak.
        /// The other SelectionChanged handlers follow the same pattern.
        /// </summary>
        private void dataGridMessages_SelectionChanged(object sender, EventArgs e)
        {
            if (!dataGridMessages.Focused) return;
            if (dataGridMessages.CurrentCell != null)
            {
                G.SpeakCancel();
                G.Speak(dataGridMessages.CurrentCell.Value.ToString());
            }
        }

        /// <summary>
        /// With no messages it calls DisableBuyAndSell at once, returning to the buttons.
        /// </summary>
        private void dataGridMessages_GotFocus(object sender, EventArgs e)
        {
            if (firstItemSpoken) return;
            firstItemSpoken = true;
            if (dataGridMessages.Rows.Count == 0)
            {
                G.SpeakNoAsync("You have no messages.");
                DisableBuyAndSell();
            }
            else
            {
                G.SpeakNoAsync("You have " + dataGridMessages.Rows.Count + " messages.");
                G.SpeakNoAsync(dataGridMessages.CurrentRow.Cells[0].Value.ToString());
            }
        }

        private void buttonMessages_Click(object sender, EventArgs e)
        {
            EnableMessages();
        }

        /// <summary>
        /// Enter on a listing asks for confirmation, then withdraws it through
        /// Marketplace.RemoveItem using the listing ID held in hidden column 2.
        /// </summary>
        private void dataGridViewMyItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.dataGridViewMyItems.CurrentRow == null) return;
                
                string item = dataGridViewMyItems.CurrentRow.Cells[0].Value.ToString();
                // Keeps the text before the first hyphen, so "Dagger - 40 trade coins." gives
                // "Dagger ".
                G.SpeakNoAsync("Remove " + item.Split('-')[0] + " from the bazaar? This item will be permanently lost.");
                DialogResult dr = new formYesNo().ShowDialog();
                if (dr == DialogResult.Yes)
                {
                    bool outcome = Marketplace.RemoveItem((int)dataGridViewMyItems.CurrentRow.Cells[2].Value, userID);
                    if (outcome)
                    {
                        G.SpeakNoAsync("Item removed.");
                        // The row is removed only when the service reports success. When the last
                        // row goes, the form returns to the buttons.
                        dataGridViewMyItems.Rows.Remove(dataGridViewMyItems.CurrentRow);
                        if (dataGridViewMyItems.Rows.Count == 0)
                        {
                            DisableBuyAndSell();
                        }
                    }
                    else
                    {
                        G.SpeakNoAsync("Unable to remove item. Please try again.");
                    }
                }
            }
        }
        private void dataGridViewMyItems_SelectionChanged(object sender, EventArgs e)
        {
            if (!dataGridViewMyItems.Focused) return;
            if (dataGridViewMyItems.CurrentCell != null)
            {
                G.SpeakCancel();
                G.Speak(dataGridViewMyItems.CurrentCell.Value.ToString());
            }
        }
        /// <summary>
        /// Passes the first row's text only on the first grid focus since the tab was entered, and
        /// nothing when the list is empty.
        /// </summary>
        private void dataGridViewMyItems_GotFocus(object sender, EventArgs e)
        {
            if (firstItemSpoken) return;
            firstItemSpoken = true;
            if (dataGridViewMyItems.Rows.Count != 0)
                G.SpeakNoAsync(dataGridViewMyItems[0, 0].Value.ToString());
        }

        /// <summary>
        /// Enter on a search result buys it. After confirmation it checks the banked trade coins
        /// against the hidden cost, deducts the cost and calls PurchaseItem. The item is then added
        /// to the player's inventory.
        /// </summary>
        private void dataGridResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Maps the row back to the deserialized Item through hidden column 2; that Item
                // object is the one placed in the inventory.
                Item chosenItem = results.Where(i => i.ID == (int)dataGridResults.CurrentRow.Cells[2].Value).FirstOrDefault();
                int cost = (int)dataGridResults.CurrentRow.Cells[1].Value;
                bool ActivatesWhenBought = false;
                G.SpeakNoAsync("Purchase the " + chosenItem.Name + " for " + dataGridResults.CurrentRow.Cells[1].Value + " trade coins?");
                DialogResult dr = new formYesNo().ShowDialog();
                if (dr != DialogResult.Yes) return;

                long goldBanked = Marketplace.GetPlayerBankedGold(userID);
                // A player with 50 banked coins and a 60-coin item stops here, with nothing
                // deducted.
                if (goldBanked < cost)
                {
                    G.SpeakNoAsync("You don't have enough trade coins to purchase this item.");
                    return;
                }

                G.Speak("Purchasing " + chosenItem.Name + " from the bazaar. One moment please.");
                // The cost is deducted here, before PurchaseItem is called.
                Marketplace.AdjustPlayerBankedGold(userID, -cost);
                ActivatesWhenBought = true;

                if (ActivatesWhenBought)
                {
                    // Only on success is the item marked as not in use and, when its own
                    // ActivatesWhenBought flag is set, activated.
                    if (Marketplace.PurchaseItem(chosenItem.ID, userID, chosenItem.Name, cost))
                    {
                        G.Speak("Purchase successful! Enjoy your new item.");
                        chosenItem.InUse = false;
                        if (chosenItem.ActivatesWhenBought)
                        {
                            chosenItem.Activate();
                        }
                    }
                    Inventory.PlayerItemAdd(Player.GetPlayer(), chosenItem);
                    dataGridResults.Rows.Remove(dataGridResults.CurrentRow);
                }
            }
        }

        /// <summary>
        /// Rebuilds the Sell grid from the player's inventory. It keeps only items that are not
        /// phantom, not stackable, have a use skill, are sellable, are not in use and are worth
        /// more than 9. The asking price is the worth times three, rounded, so an item worth 12
        /// lists at 36 trade coins.
        /// </summary>
        private void RefreshInventoryDataGrid()
        {
            // Clearing the data source first drops the old binding before the new list is bound.
            // The columns come from the anonymous type's Name, Value and ID, in that order.
            this.dataGridInventory.DataSource = null;
            this.dataGridInventory.DataSource = Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(it => !it.IsPhantom && !it.Stackable && it.UseSkill != 0 && !it.NotSellable && it.Worth > 9 && !it.InUse).Select(it => new { Name = it.Name + " - " + (Math.Round(it.Worth * 3)) + " trade coins.", Value = Math.Round(it.Worth * 3), ID = it.ID }).ToList();
            if (dataGridInventory.Rows.Count > 0)
            {
                // Value and ID are hidden but stay readable through Cells[1] and Cells[2].
                dataGridInventory.Columns[1].Visible = false;
                dataGridInventory.Columns[2].Visible = false;
            }
        }

        private void dataGridResults_SelectionChanged(object sender, EventArgs e)
        {
            if (!dataGridResults.Focused) return;
            if (dataGridResults.CurrentCell != null)
            {
                G.SpeakCancel();
                G.Speak(dataGridResults.CurrentCell.Value.ToString());
            }
        }

        /// <summary>
        /// Like the other grids, this reads only the first row, and only on the first focus since
        /// the tab was entered.
        /// </summary>
        private void dataGridInventory_GotFocus(object sender, EventArgs e)
        {
            if (!firstItemSpoken)
            {
                firstItemSpoken = true;
                G.SpeakNoAsync(dataGridInventory[0, 0].Value.ToString());
            }
        }
        /// <summary>
        /// Same first-focus rule as the other grids, using the shared firstItemSpoken flag.
        /// </summary>
        private void dataGridResults_GotFocus(object sender, EventArgs e)
        {
            if (!firstItemSpoken)
            {
                firstItemSpoken = true;
                G.SpeakNoAsync(dataGridResults[0, 0].Value.ToString());
            }
        }

        /// <summary>
        /// Enter moves on to the quality box, whose Return handler runs the search.
        /// </summary>
        private void comboBoxItemTypes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                comboBoxQuality.Focus();
        }
        private void button_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak(((Button)sender).Text);
        }

        private void comboBoxItemTypes_SelectedValueChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak(comboBoxItemTypes.SelectedItem.ToString());
        }

        /// <summary>
        /// Selects the first type when none is chosen yet, so SelectedItem is not null when passed
        /// on.
        /// </summary>
        private void comboBoxItemTypes_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            if (comboBoxItemTypes.SelectedItem == null)
            {
                comboBoxItemTypes.SelectedIndex = 0;
            }
            G.Speak(comboBoxItemTypes.SelectedItem.ToString());
        }

        private void dataGridInventory_SelectionChanged(object sender, EventArgs e)
        {
            if (!dataGridInventory.Focused) return;
            G.SpeakCancel();
            G.Speak(dataGridInventory.CurrentRow.Cells[0].Value.ToString());
        }

        /// <summary>
        /// Enter on an inventory row lists that item. It checks the listing limit, asks for
        /// confirmation, then serializes and compresses the item, rejecting payloads over 10000
        /// compressed bytes. It sends a MarketplaceItem and, on success, removes the item from the
        /// inventory.
        /// </summary>
        private void dataGridInventory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The limit is checked before the confirmation, so a player already at
                // G.Max_Listings_In_Bazaar is stopped without seeing the prompt.
                if (EntombedCommunication.Marketplace.NumberOfListings(userID) >= G.Max_Listings_In_Bazaar)
                {
                    G.SpeakNoAsync("You have too many active listings to list anything more.");
                    return;
                }
                Item chosenItem = Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(i => i.ID == (int)dataGridInventory.CurrentRow.Cells[2].Value).FirstOrDefault();
                G.SpeakNoAsync("Place the " + chosenItem.Name + " in the bazaar for " + dataGridInventory.CurrentRow.Cells[1].Value + " trade coins?");
                DialogResult dr = new formYesNo().ShowDialog();
                if (dr != DialogResult.Yes) return;
                // Cleared before serializing, so the stored item carries no EquippedBy reference.
                chosenItem.EquippedBy = null;
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, chosenItem);
                byte[] messageBytes = ms.ToArray();
                var uncompressedLength = messageBytes.Length;
                var compressedBytes = Compressor.Compress(messageBytes);
                var compressedLength = compressedBytes.Length;
                // The size test uses the compressed length, since that is what is stored as hex.
                if (compressedLength > 10000)
                {
                    G.SpeakNoAsync("Unable to list this item. Its magical energies are too large to store. This is an item related error, please report it to the Entombed message board. Thank you.");
                    return;
                }
                G.SpeakAsync("Placing the item in the bazaar. One moment please.");
                bool outcome = false;
                int quality = 0;
                // Maps the quality name to 1 through 8, following the order of comboBoxQuality's
                // entries after "Any Quality"; any other name leaves 0.
                switch (chosenItem.GetQuality())
                {
                    case "crude": quality = 1; break;
                    case "poor": quality = 2; break;
                    case "dubious": quality = 3; break;
                    case "decent": quality = 4; break;
                    case "good": quality = 5; break;
                    case "great": quality = 6; break;
                    case "excellent": quality = 7; break;
                    case "legendary": quality = 8; break;
                }
                // The price is parsed from the hidden Value cell, the rounded worth times three,
                // so it matches the row's text. Hex holds the compressed bytes that the buy and
                // manage code decode again.
                outcome = Marketplace.PlaceItem(
                    new MarketplaceItem()
                    {
                        ID = chosenItem.ID,
                        Hex = compressedBytes.ToHexString(),
                        Type = MarketplaceType.Character,
                        FloorGenerated = chosenItem.FloorGenerated,
                        UseType = (int)chosenItem.UseSkill,
                        Cost = int.Parse(this.dataGridInventory.CurrentRow.Cells[1].Value.ToString()),
                        UserID = userID,
                        QualityLevel = quality
                    });
                if (!outcome)
                {
                    G.SpeakNoAsync("Unable to list this item on the bazaar. Please try again.");
                    return;
                }
                else
                {
                    // After a successful listing the item is taken out of the inventory and the
                    // grid is rebuilt, so the same item cannot be listed twice.
                    G.Settings.UpdateList(chosenItem.ID);
                    Inventory.PlayerItemRemove(chosenItem);
                    RefreshInventoryDataGrid();
                    G.SpeakNoAsync("Successfully listed the item!");
                    return;
                }
            }
        }

        /// <summary>
        /// Form-level keys, seen first because KeyPreview is set. C and X act on the focused grid's
        /// current row only while a tab is in use, and Escape steps back out.
        /// </summary>
        private void formMarketplace_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C:
                    if (mode == MarketFormMode.BuyingAndSelling)
                    {
                        // Picks the focused grid. With the Messages grid focused nothing happens,
                        // since it has a single column and no ID cell.
                        DataGridView dg = new DataGridView();
                        if (dataGridInventory.Focused) dg = dataGridInventory;
                        if (dataGridViewMyItems.Focused) dg = dataGridViewMyItems;
                        if (dataGridResults.Focused) dg = dataGridResults;
                        if (dataGridMessages.Focused) return;
                        int itemID = (int)dg.CurrentRow.Cells[2].Value;
                        // The ID is looked up in the last search results, then in the player's own
                        // listings, then in the inventory, so an item from any of the three grids
                        // is found.
                        Item i = results.Where(it => it.ID == itemID).FirstOrDefault();
                        if (i == null)
                            i = manageResults.Where(it => it.ID == itemID).FirstOrDefault();
                        if (i == null)
                            i = Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(it => it.ID == itemID).FirstOrDefault();
                        if (i == null)
                        {
                            G.SpeakNoAsync("Error. Unable to find item to compare.");
                            return;
                        }
                        i.CompareToAllEquipped();
                        G.SpeakNoAsync("");
                    }
                    break;
                // Same lookup as C, but passes the item's description to G.SpeakNoAsync.
                case Keys.X:
                    if (mode == MarketFormMode.BuyingAndSelling)
                    {
                        DataGridView dg = new DataGridView();
                        if (dataGridInventory.Focused) dg = dataGridInventory;
                        if (dataGridViewMyItems.Focused) dg = dataGridViewMyItems;
                        if (dataGridResults.Focused) dg = dataGridResults;
                        if (dataGridMessages.Focused) return;
                        int itemID = (int)dg.CurrentRow.Cells[2].Value;
                        Item i = results.Where(it => it.ID == itemID).FirstOrDefault();
                        if (i == null)
                            i = manageResults.Where(it => it.ID == itemID).FirstOrDefault();
                        if (i == null)
                            i = Inventory.PlayerInventory(Player.GetPlayer()).Items.Where(it => it.ID == itemID).FirstOrDefault();
                        if (i == null)
                        {
                            G.SpeakNoAsync("Error. Unable to find item to describe.");
                            return;
                        }
                        G.SpeakNoAsync(i.Describe());
                    }
                    break;
                // With a tab open, Escape returns to the buttons, first offering to delete the
                // player's messages when the Messages tab has any. From the buttons, Escape closes
                // the form.
                case Keys.Escape:
                    G.soundBank.PlayCue("MenuBack");
                    if (mode == MarketFormMode.BuyingAndSelling)
                    {
                        if (tabControl1.SelectedIndex == 3 && dataGridMessages.Rows.Count > 0)
                        {
                            G.SpeakNoAsync("Remove these messages?");
                            DialogResult dr = new formYesNo().ShowDialog();
                            if (dr == DialogResult.Yes)
                            {
                                Marketplace.RemovePlayerMessages(userID);
                                G.SpeakNoAsync("Messages removed.");
                                dataGridMessages.Rows.Clear();
                            }
                        }
                        SetButtonsEnabled(true);
                        DisableBuyAndSell();
                    }
                    else
                    {
                        ExitForm();
                    }
                    break;
            }
        }

        /// <summary>
        /// Leaves the marketplace, closing the form.
        /// </summary>
        public void ExitForm()
        {
            G.SpeakNoAsync("You leave the bazaar.");
            this.Close();
        }

        /// <summary>
        /// Returns only those tools that can be placed in the marketplace.
        /// </summary>
        /// <param name="type">The skill to test.</param>
        /// <returns>Whether or not it can be listed in the bazaar.</returns>
        public bool UseTypeAvailableInMarket(SkillTypes type)
        {
            // Exactly 23 skill types return true and every other value returns false. The
            // constructor uses this to fill the item type list.
            switch(type)
            {
                case SkillTypes.DaggersAndKnives:
                case SkillTypes.Axes:
                case SkillTypes.ClubsAndHammers:
                case SkillTypes.Staves:
                case SkillTypes.LargeSwords:
                case SkillTypes.LargeAxes:
                case SkillTypes.LargeClubsAndHammers:
                case SkillTypes.Slings:
                case SkillTypes.Archery:
                case SkillTypes.Crossbows:
                case SkillTypes.MartialArts:
                case SkillTypes.Whips:
                case SkillTypes.ShortSwords:
                case SkillTypes.Light:
                case SkillTypes.Bucklers:
                case SkillTypes.Shields:
                case SkillTypes.Leather:
                case SkillTypes.HideArmor:
                case SkillTypes.Chain:
                case SkillTypes.Scale:   
                case SkillTypes.Plate:
                case SkillTypes.MacesAndFlails:
                case SkillTypes.Spears:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unfocused buttons are changed first and the focused button last, so every other button
        /// already has its new state when the focused one changes.
        /// </summary>
        private void SetButtonsEnabled(bool enabled)
        {
            if (!buttonExit.Focused)
                buttonExit.Enabled = enabled;
            if (!buttonBazaarStats.Focused)
                buttonBazaarStats.Enabled = enabled;
            if (!buttonManage.Focused)
                buttonManage.Enabled = enabled;
            if (!buttonSell.Focused)
                buttonSell.Enabled = enabled;
            if (!buttonBuy.Focused)
                buttonBuy.Enabled = enabled;
            if (!buttonMessages.Focused)
                buttonMessages.Enabled = enabled;
            if (buttonExit.Focused)
                buttonExit.Enabled = enabled;
            if (buttonBazaarStats.Focused)
                buttonBazaarStats.Enabled = enabled;
            if (buttonManage.Focused)
                buttonManage.Enabled = enabled;
            if (buttonSell.Focused)
                buttonSell.Enabled = enabled;
            if (buttonBuy.Focused)
                buttonBuy.Enabled = enabled;
            if (buttonMessages.Focused)
                buttonMessages.Enabled = enabled;

        }

        /// <summary>
        /// Returns to the button row. Mode goes back to None, and the flag is reset so the next
        /// grid focus reads its first row again. The tabs are then disabled and focus moves to Buy.
        /// </summary>
        private void DisableBuyAndSell()
        {
            mode = MarketFormMode.None;
            firstItemSpoken = false;
            this.tabControl1.Enabled = false;
            SetButtonsEnabled(true);
            this.buttonBuy.Focus();
        }
        /// <summary>
        /// Each Enable method sets the mode, disables the buttons and enables the tabs on a fixed
        /// index matching the InitializeComponent order: 0 Buy, 1 Sell, 2 Manage, 3 Messages.
        /// </summary>
        private void EnableBuy()
        {
            mode = MarketFormMode.BuyingAndSelling;
            SetButtonsEnabled(false);
            this.tabControl1.Enabled = true;
            this.tabControl1.SelectedIndex = 0;
            // Setting index 0 triggers comboBoxItemTypes_SelectedValueChanged, and focusing the
            // box then runs comboBoxItemTypes_GotFocus.
            this.comboBoxItemTypes.SelectedIndex = 0;
            this.comboBoxItemTypes.Focus();
        }
        /// <summary>
        /// Enable selling interface, disabling buttons and focusing on inventory items.
        /// </summary>
        public void EnableSell()
        {
            mode = MarketFormMode.BuyingAndSelling;
            SetButtonsEnabled(false);
            this.tabControl1.Enabled = true;
            this.tabControl1.SelectedIndex = 1;
            G.SpeakCancel();
            this.dataGridInventory.Focus();
        }
        /// <summary>
        /// Enable management tabs and disable the buttons.
        /// </summary>
        public void EnableManage()
        {
            // Unlike EnableBuy and EnableSell, this leaves focus where it is. buttonManage_Click
            // calls it before loading the listings.
            mode = MarketFormMode.BuyingAndSelling;
            SetButtonsEnabled(false);
            this.tabControl1.Enabled = true;
            this.tabControl1.SelectedIndex = 2;
        }
        public void EnableMessages()
        {
            mode = MarketFormMode.BuyingAndSelling;
            SetButtonsEnabled(false);
            this.tabControl1.Enabled = true;
            this.tabControl1.SelectedIndex = 3;
        }

        private void buttonBuy_Click(object sender, EventArgs e)
        {
            G.SpeakNoAsync("Buy what type of item?");
            EnableBuy();
        }

        /// <summary>
        /// Refreshes first, so the empty check sees the current inventory; with nothing to sell the
        /// form stays on the buttons.
        /// </summary>
        private void buttonSell_Click(object sender, EventArgs e)
        {
            RefreshInventoryDataGrid();
            if (this.dataGridInventory.Rows.Count == 0)
            {
                G.SpeakNoAsync("You have nothing suitable to sell.");
                return;
            }
            G.SpeakNoAsync("Sell which item?");
            EnableSell();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            ExitForm();
        }

        /// <summary>
        /// Opens the Manage tab, then reloads the player's listings into manageResults and the
        /// grid. Each row keeps the listing's cost and ID in the hidden columns that
        /// dataGridViewMyItems_KeyDown and the C and X keys use. With no listings it returns to the
        /// buttons.
        /// </summary>
        private void buttonManage_Click(object sender, EventArgs e)
        {
            EnableManage();
            manageResults.Clear();
            dataGridViewMyItems.Rows.Clear();
            foreach (MarketplaceItem m in Marketplace.GetItemsByUserID(userID))
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                byte[] decompressedBytes = Compressor.Decompress(m.Hex.HexToByteArray());
                ms.Write(decompressedBytes, 0, decompressedBytes.Length);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                Item item = (Item)bf.Deserialize(ms);
                manageResults.Add(item);
                dataGridViewMyItems.Rows.Add(item.Name + " - " + m.Cost + " trade coins.", m.Cost, m.ID);
            }
            if (dataGridViewMyItems.Rows.Count == 0)
            {
                G.SpeakNoAsync("You have no items listed in the bazaar to manage.");
                DisableBuyAndSell();
            }
        }

        /// <summary>
        /// Builds one text block holding the banked coins and the number of listings per use type,
        /// and hands it to G.SpeakAsync.
        /// </summary>
        private void buttonBazaarStats_Click(object sender, EventArgs e)
        {
            G.Speak("Getting statistics, one moment please.");
            List<MarketplaceMetric> metrics = Marketplace.GetBazaarStatistics();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            long goldBanked = Marketplace.GetPlayerBankedGold(userID);
            sb.AppendLine("Current bazaar statistics: ");
            sb.AppendLine("You have " + goldBanked + " trade coins.");
            sb.AppendLine("The following items are for sale: ");
            foreach (MarketplaceMetric metric in metrics)
            {
                // A use skill with no matching enum name gives null here, which appends as an
                // empty name; -1 is named "Special Items".
                string name = ((SkillTypes[])Enum.GetValues(typeof(SkillTypes))).Where(st => (int)st == metric.UseSkill).Select(st => st.ToString()).FirstOrDefault();
                if (metric.UseSkill == -1)
                {
                    name = "Special Items";
                }
                sb.AppendLine(metric.Number + ": " + name + ",");
            }
            // With counts of 3 for Axes and 2 for Special Items, the lines read "3: Axes,", "2:
            // Special Items," and "5 total items for sale."
            sb.AppendLine(metrics.Sum(p => p.Number) + " total items for sale.");
            G.SpeakAsync(sb.ToString());
        }
    }
}
