namespace AudioGame1
{
    partial class formMarketplace
    {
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBuy = new System.Windows.Forms.TabPage();
            this.dataGridResults = new System.Windows.Forms.DataGridView();
            this.Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemIDFromSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboBoxItemTypes = new System.Windows.Forms.ComboBox();
            this.tabPageSell = new System.Windows.Forms.TabPage();
            this.dataGridInventory = new System.Windows.Forms.DataGridView();
            this.tabPageManage = new System.Windows.Forms.TabPage();
            this.dataGridViewMyItems = new System.Windows.Forms.DataGridView();
            this.ManageItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManageItemCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ManageItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageMessages = new System.Windows.Forms.TabPage();
            this.dataGridMessages = new System.Windows.Forms.DataGridView();
            this.columnMessages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonBuy = new System.Windows.Forms.Button();
            this.buttonSell = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonManage = new System.Windows.Forms.Button();
            this.buttonBazaarStats = new System.Windows.Forms.Button();
            this.buttonMessages = new System.Windows.Forms.Button();
            this.comboBoxQuality = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabPageBuy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridResults)).BeginInit();
            this.tabPageSell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInventory)).BeginInit();
            this.tabPageManage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMyItems)).BeginInit();
            this.tabPageMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageBuy);
            this.tabControl1.Controls.Add(this.tabPageSell);
            this.tabControl1.Controls.Add(this.tabPageManage);
            this.tabControl1.Controls.Add(this.tabPageMessages);
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(12, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(468, 294);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageBuy
            // 
            this.tabPageBuy.Controls.Add(this.comboBoxQuality);
            this.tabPageBuy.Controls.Add(this.dataGridResults);
            this.tabPageBuy.Controls.Add(this.comboBoxItemTypes);
            this.tabPageBuy.Location = new System.Drawing.Point(4, 22);
            this.tabPageBuy.Name = "tabPageBuy";
            this.tabPageBuy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBuy.Size = new System.Drawing.Size(460, 268);
            this.tabPageBuy.TabIndex = 0;
            this.tabPageBuy.Text = "Buy";
            this.tabPageBuy.UseVisualStyleBackColor = true;
            // 
            // dataGridResults
            // 
            this.dataGridResults.AccessibleDescription = "A grid listing the results of the item search.";
            this.dataGridResults.AccessibleName = "Results";
            this.dataGridResults.AllowUserToAddRows = false;
            this.dataGridResults.AllowUserToDeleteRows = false;
            this.dataGridResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Item,
            this.Cost,
            this.ItemIDFromSearch});
            this.dataGridResults.Location = new System.Drawing.Point(7, 35);
            this.dataGridResults.Name = "dataGridResults";
            this.dataGridResults.ReadOnly = true;
            this.dataGridResults.Size = new System.Drawing.Size(447, 257);
            this.dataGridResults.TabIndex = 2;
            // 
            // Item
            // 
            this.Item.HeaderText = "Item";
            this.Item.Name = "Item";
            this.Item.ReadOnly = true;
            // 
            // Cost
            // 
            this.Cost.HeaderText = "Cost";
            this.Cost.Name = "Cost";
            this.Cost.ReadOnly = true;
            this.Cost.Visible = false;
            // 
            // ItemIDFromSearch
            // 
            this.ItemIDFromSearch.HeaderText = "ID";
            this.ItemIDFromSearch.Name = "ItemIDFromSearch";
            this.ItemIDFromSearch.ReadOnly = true;
            this.ItemIDFromSearch.Visible = false;
            // 
            // comboBoxItemTypes
            // 
            this.comboBoxItemTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxItemTypes.FormattingEnabled = true;
            this.comboBoxItemTypes.Location = new System.Drawing.Point(7, 7);
            this.comboBoxItemTypes.Name = "comboBoxItemTypes";
            this.comboBoxItemTypes.Size = new System.Drawing.Size(121, 21);
            this.comboBoxItemTypes.TabIndex = 0;
            // 
            // tabPageSell
            // 
            this.tabPageSell.Controls.Add(this.dataGridInventory);
            this.tabPageSell.Location = new System.Drawing.Point(4, 22);
            this.tabPageSell.Name = "tabPageSell";
            this.tabPageSell.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSell.Size = new System.Drawing.Size(460, 268);
            this.tabPageSell.TabIndex = 1;
            this.tabPageSell.Text = "Sell";
            this.tabPageSell.UseVisualStyleBackColor = true;
            // 
            // dataGridInventory
            // 
            this.dataGridInventory.AllowUserToAddRows = false;
            this.dataGridInventory.AllowUserToDeleteRows = false;
            this.dataGridInventory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridInventory.Location = new System.Drawing.Point(3, 3);
            this.dataGridInventory.Name = "dataGridInventory";
            this.dataGridInventory.ReadOnly = true;
            this.dataGridInventory.Size = new System.Drawing.Size(454, 262);
            this.dataGridInventory.TabIndex = 0;
            // 
            // tabPageManage
            // 
            this.tabPageManage.Controls.Add(this.dataGridViewMyItems);
            this.tabPageManage.Location = new System.Drawing.Point(4, 22);
            this.tabPageManage.Name = "tabPageManage";
            this.tabPageManage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageManage.Size = new System.Drawing.Size(460, 268);
            this.tabPageManage.TabIndex = 2;
            this.tabPageManage.Text = "Manage";
            this.tabPageManage.UseVisualStyleBackColor = true;
            // 
            // dataGridViewMyItems
            // 
            this.dataGridViewMyItems.AllowUserToAddRows = false;
            this.dataGridViewMyItems.AllowUserToDeleteRows = false;
            this.dataGridViewMyItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMyItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ManageItemName,
            this.ManageItemCost,
            this.ManageItemID});
            this.dataGridViewMyItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMyItems.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewMyItems.Name = "dataGridViewMyItems";
            this.dataGridViewMyItems.ReadOnly = true;
            this.dataGridViewMyItems.Size = new System.Drawing.Size(454, 262);
            this.dataGridViewMyItems.TabIndex = 0;
            // 
            // ManageItemName
            // 
            this.ManageItemName.HeaderText = "Item";
            this.ManageItemName.Name = "ManageItemName";
            this.ManageItemName.ReadOnly = true;
            // 
            // ManageItemCost
            // 
            this.ManageItemCost.HeaderText = "Cost";
            this.ManageItemCost.Name = "ManageItemCost";
            this.ManageItemCost.ReadOnly = true;
            this.ManageItemCost.Visible = false;
            // 
            // ManageItemID
            // 
            this.ManageItemID.HeaderText = "ID";
            this.ManageItemID.Name = "ManageItemID";
            this.ManageItemID.ReadOnly = true;
            this.ManageItemID.Visible = false;
            // 
            // tabPageMessages
            // 
            this.tabPageMessages.Controls.Add(this.dataGridMessages);
            this.tabPageMessages.Location = new System.Drawing.Point(4, 22);
            this.tabPageMessages.Name = "tabPageMessages";
            this.tabPageMessages.Size = new System.Drawing.Size(460, 268);
            this.tabPageMessages.TabIndex = 3;
            this.tabPageMessages.Text = "Messages";
            this.tabPageMessages.UseVisualStyleBackColor = true;
            // 
            // dataGridMessages
            // 
            this.dataGridMessages.AllowUserToAddRows = false;
            this.dataGridMessages.AllowUserToDeleteRows = false;
            this.dataGridMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnMessages});
            this.dataGridMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridMessages.Location = new System.Drawing.Point(0, 0);
            this.dataGridMessages.Name = "dataGridMessages";
            this.dataGridMessages.ReadOnly = true;
            this.dataGridMessages.Size = new System.Drawing.Size(460, 268);
            this.dataGridMessages.TabIndex = 0;
            // 
            // columnMessages
            // 
            this.columnMessages.HeaderText = "Messages";
            this.columnMessages.Name = "columnMessages";
            this.columnMessages.ReadOnly = true;
            // 
            // buttonBuy
            // 
            this.buttonBuy.Location = new System.Drawing.Point(13, 13);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size(75, 23);
            this.buttonBuy.TabIndex = 1;
            this.buttonBuy.Text = "Buy";
            this.buttonBuy.UseVisualStyleBackColor = true;
            this.buttonBuy.Click += new System.EventHandler(this.buttonBuy_Click);
            // 
            // buttonSell
            // 
            this.buttonSell.Location = new System.Drawing.Point(95, 13);
            this.buttonSell.Name = "buttonSell";
            this.buttonSell.Size = new System.Drawing.Size(75, 23);
            this.buttonSell.TabIndex = 2;
            this.buttonSell.Text = "Sell";
            this.buttonSell.UseVisualStyleBackColor = true;
            this.buttonSell.Click += new System.EventHandler(this.buttonSell_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(419, 13);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 6;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonManage
            // 
            this.buttonManage.Location = new System.Drawing.Point(176, 13);
            this.buttonManage.Name = "buttonManage";
            this.buttonManage.Size = new System.Drawing.Size(75, 23);
            this.buttonManage.TabIndex = 3;
            this.buttonManage.Text = "Manage Items for Sale";
            this.buttonManage.UseVisualStyleBackColor = true;
            this.buttonManage.Click += new System.EventHandler(this.buttonManage_Click);
            // 
            // buttonBazaarStats
            // 
            this.buttonBazaarStats.Location = new System.Drawing.Point(257, 13);
            this.buttonBazaarStats.Name = "buttonBazaarStats";
            this.buttonBazaarStats.Size = new System.Drawing.Size(75, 23);
            this.buttonBazaarStats.TabIndex = 4;
            this.buttonBazaarStats.Text = "Bazaar Statistics";
            this.buttonBazaarStats.UseVisualStyleBackColor = true;
            this.buttonBazaarStats.Click += new System.EventHandler(this.buttonBazaarStats_Click);
            // 
            // buttonMessages
            // 
            this.buttonMessages.Location = new System.Drawing.Point(338, 13);
            this.buttonMessages.Name = "buttonMessages";
            this.buttonMessages.Size = new System.Drawing.Size(75, 23);
            this.buttonMessages.TabIndex = 5;
            this.buttonMessages.Text = "Messages";
            this.buttonMessages.UseVisualStyleBackColor = true;
            // 
            // comboBoxQuality
            // 
            this.comboBoxQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuality.FormattingEnabled = true;
            this.comboBoxQuality.Items.AddRange(new object[] {
            "Any Quality",
            "Crude",
            "Poor",
            "Dubious",
            "Decent",
            "Good",
            "Great",
            "Excellent",
            "Legendary"});
            this.comboBoxQuality.Location = new System.Drawing.Point(134, 8);
            this.comboBoxQuality.Name = "comboBoxQuality";
            this.comboBoxQuality.Size = new System.Drawing.Size(121, 21);
            this.comboBoxQuality.TabIndex = 3;
            // 
            // formMarketplace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 348);
            this.Controls.Add(this.buttonMessages);
            this.Controls.Add(this.buttonBazaarStats);
            this.Controls.Add(this.buttonManage);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonSell);
            this.Controls.Add(this.buttonBuy);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "formMarketplace";
            this.Text = "Twilight Bazaar";
            this.tabControl1.ResumeLayout(false);
            this.tabPageBuy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridResults)).EndInit();
            this.tabPageSell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInventory)).EndInit();
            this.tabPageManage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMyItems)).EndInit();
            this.tabPageMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMessages)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageBuy;
        private System.Windows.Forms.ComboBox comboBoxItemTypes;
        private System.Windows.Forms.TabPage tabPageSell;
        private System.Windows.Forms.DataGridView dataGridResults;
        private System.Windows.Forms.Button buttonBuy;
        private System.Windows.Forms.Button buttonSell;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.DataGridView dataGridInventory;
        private System.Windows.Forms.Button buttonManage;
        private System.Windows.Forms.TabPage tabPageManage;
        private System.Windows.Forms.DataGridView dataGridViewMyItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cost;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemIDFromSearch;
        private System.Windows.Forms.Button buttonBazaarStats;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManageItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManageItemCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn ManageItemID;
        private System.Windows.Forms.Button buttonMessages;
        private System.Windows.Forms.TabPage tabPageMessages;
        private System.Windows.Forms.DataGridView dataGridMessages;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMessages;
        private System.Windows.Forms.ComboBox comboBoxQuality;
    }
}
