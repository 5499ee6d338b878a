/*
 * Fills two drop-down lists with every name in WeaponTypes and ArmorTypes. Pressing Enter in a
 * list creates items of the selected type and adds them to the inventory at the player's location.
 * Changes of selection and focus call G.SpeakCancel and then G.SpeakAsync with the item name or
 * the list title, and Escape or '[' closes the form through KeyPreview. Items take their quality
 * from the craftsman returned for the first hero's race. Each Enter runs two passes, and the
 * second pass calls MakeMagic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GWSPEAKLib;

namespace AudioGame1
{
	public class formItemCheater : Form
	{
		private ComboBox comboBoxWeapon;
		private ComboBox comboBoxArmor;
		private System.ComponentModel.IContainer components = null;

		public formItemCheater()
		{
			InitializeComponent();

			// The list follows Enum.GetNames order, and the KeyDown handlers cast SelectedIndex
			// straight back to the enum, so list index n is taken as enum value n.
			List<string> lw = (from w in Enum.GetNames(typeof(WeaponTypes)) 
							   select w).ToList();
            
			comboBoxWeapon.DataSource = lw;
			comboBoxArmor.DataSource = (from a in Enum.GetNames(typeof(ArmorTypes))
										select a).ToList();

			comboBoxWeapon.KeyDown += new KeyEventHandler(comboBoxWeapon_KeyDown);
			comboBoxArmor.KeyDown += new KeyEventHandler(comboBoxArmor_KeyDown);
			
			comboBoxWeapon.SelectedIndexChanged += new EventHandler(comboBoxWeapon_SelectedIndexChanged);
			comboBoxArmor.SelectedIndexChanged += new EventHandler(comboBoxArmor_SelectedIndexChanged);

			comboBoxWeapon.GotFocus += new EventHandler(comboBoxWeapon_GotFocus);
			comboBoxArmor.GotFocus += new EventHandler(comboBoxArmor_GotFocus);
			
			this.KeyPreview = true;
			this.KeyDown += new KeyEventHandler(formItemCheater_KeyDown);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// DropDownList style stops free text, so SelectedItem always holds one of the bound names
		/// once the list is filled.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBoxWeapon = new ComboBox();
			this.comboBoxArmor = new ComboBox();
			this.SuspendLayout();
			// 
			// comboBoxWeapon
			// 
			this.comboBoxWeapon.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxWeapon.FormattingEnabled = true;
			this.comboBoxWeapon.Location = new Point(13, 13);
			this.comboBoxWeapon.Name = "comboBoxWeapon";
			this.comboBoxWeapon.Size = new Size(121, 21);
			this.comboBoxWeapon.TabIndex = 0;
			// 
			// comboBoxArmor
			// 
			this.comboBoxArmor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxArmor.FormattingEnabled = true;
			this.comboBoxArmor.Location = new Point(13, 40);
			this.comboBoxArmor.Name = "comboBoxArmor";
			this.comboBoxArmor.Size = new Size(121, 21);
			this.comboBoxArmor.TabIndex = 1;
			// 
			// formItemCheater
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 262);
			this.Controls.Add(this.comboBoxArmor);
			this.Controls.Add(this.comboBoxWeapon);
			this.Name = "formItemCheater";
			this.Text = "formItemCheater";
			this.ResumeLayout(false);
		}

		void formItemCheater_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
			{
				this.Close();
			}
		}

		void comboBoxArmor_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Armor.");
		}

		void comboBoxWeapon_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Weapons.");
		}

		void comboBoxArmor_SelectedIndexChanged(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync(comboBoxArmor.SelectedItem.ToString());
		}

		void comboBoxWeapon_SelectedIndexChanged(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync(comboBoxWeapon.SelectedItem.ToString());
		}

		void comboBoxArmor_KeyDown(object sender, KeyEventArgs e)
		{
			
			// Evaluated on every key pressed in the list, before Return is checked, so
			// Player.GetPlayer().Hero[0] must exist for any keystroke.
			CraftsmanLite cl = Craftsman.GetCraftsman(MonsterTemplate.Template(Player.GetPlayer().Hero[0].Race.MonsterType));

			if (e.KeyCode == Keys.Return)
			{
				// Pass 0 leaves the item as made. Pass 1 calls MakeMagic on it, so one Enter can
				// add a plain and a magic copy.
				for (int i = 0; i < 2; i++)
				{
					// A failure in one pass is swallowed and the other pass still runs. The
					// announcement below follows either way.
					try
					{
						Item arm1 = ItemMaker.Armor(new ArmorAttributes()
						{
							Creator = Player.GetPlayer().Hero[0].Race.MonsterType,
							Quality = cl.Quality,
							Type = (ArmorTypes)comboBoxArmor.SelectedIndex
						});
						// The level is (int)(Floor * G.SetMagicFloorDivisor + 1f). With Floor 4
						// and a divisor of 0.5 this gives (int)3.0, which is 3.
						if (i == 1) arm1.MakeMagic((int)(Player.GetPlayer().Floor * G.SetMagicFloorDivisor + 1f));
						// An armor item whose Name is null is made but never added.
						if (arm1.Name != null) Player.GetPlayerLocationInventory().Items.Add(arm1);
					}
					catch { }

				}
                G.Speak(new SpeakAttributes()
                {
                    Text = "Added |0| to the ground.",
                    Item0 = comboBoxArmor.SelectedItem.ToString(),
                    NoAsync = true
                });
			}
			
		}

		void comboBoxWeapon_KeyDown(object sender, KeyEventArgs e)
		{

			CraftsmanLite cl = Craftsman.GetCraftsman(MonsterTemplate.Template(Player.GetPlayer().Hero[0].Race.MonsterType));
			
			if (e.KeyCode == Keys.Return)
			{
				for (int i = 0; i < 2; i++)
				{
					try
					{

						Item wep1 = ItemMaker.Weapon(new WeaponAttributes()
						{
							Creator = Player.GetPlayer().Hero[0].Race.MonsterType,
							Quality = cl.Quality,
							Type = (WeaponTypes)comboBoxWeapon.SelectedIndex
						});

                        // A second weapon is rebuilt from the first one's Craftsmanship and from
                        // the M of each Piece in its Body, with CreateFromParameters set.
                        WeaponAttributes a = new WeaponAttributes();
                        a.Quality = wep1.Parameters.Craftsmanship;
                        a.CreateFromParameters = true;
                        a.Creator = Player.GetPlayer().Hero[0].Race.MonsterType;
                        foreach (Piece ii in wep1.Body)
                        {
                            a.Materials.Add(ii.M);
                        }
                        a.Type = (WeaponTypes)comboBoxWeapon.SelectedIndex;
                        Item wep2 = ItemMaker.Weapon(a);



                        // wep2 is added with no Name check and before wep1 is changed, so it never
                        // gets the stack size, magic or Identified flag.
                        Player.GetPlayerLocationInventory().Items.Add(wep2);

                        // A stackable weapon is set to a stack of 5 before it is added.
                        if (wep1.Stackable) wep1.InStack = 5;
                        
						if (i == 1) wep1.MakeMagic((int)(Player.GetPlayer().Floor * G.SetMagicFloorDivisor + 1f));
						
						wep1.Identified = true;
						
						// wep1 is added after wep2, so each successful pass adds two weapons, and
						// four in total when both passes succeed.
						if (wep1.Name != null) Player.GetPlayerLocationInventory().Items.Add(wep1);
					}
					catch { }
					
				}
                // This runs even if both passes threw, so it does not confirm that anything was
                // added.
                G.Speak(new SpeakAttributes()
                {
                    Text = "Added |0| to the ground.",
                    Item0 = comboBoxWeapon.SelectedItem.ToString(),
                    NoAsync = true
                });
			}
			
		}
	}
}
