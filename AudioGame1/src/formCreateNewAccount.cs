/*
 * Collects a nickname, first and last name, email and password for a new account, checks them
 * locally and posts them to the address held in G.Communicator. The GotFocus handlers for the
 * fields and the form's KeyPress handler call G.SpeakCancel and then G.SpeakAsync with a prompt or
 * the typed character, so newer text replaces anything still pending. The Create button runs
 * ValidateInput before it builds any request. The server's result and reason values then decide
 * whether a field is cleared and refocused or formLogIn is opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GWSPEAKLib;

namespace AudioGame1
{
	public class formCreateNewAccount : Form
	{
		/// <summary>
		/// TabIndex runs 0 to 7 through nickname, first name, last name, email, password, verify
		/// password, checkbox and button, which sets the order in which the GotFocus handlers below
		/// fire as the user tabs.
		/// </summary>
		private TextBox textBoxNickname;
		private TextBox textBoxFirstName;
		private TextBox textBoxLastName;
		private TextBox textBoxPassword;
		private TextBox textBoxVerifyPassword;
		private Button buttonCreate;
		private TextBox textBoxEmail;
		private CheckBox checkBoxNotifyMe;
		private System.ComponentModel.IContainer components = null;

		public formCreateNewAccount()
		{
			InitializeComponent();

			textBoxEmail.GotFocus += new EventHandler(textBoxEmail_GotFocus);
			textBoxFirstName.GotFocus += new EventHandler(textBoxFirstName_GotFocus);
			textBoxLastName.GotFocus += new EventHandler(textBoxLastName_GotFocus);
			textBoxNickname.GotFocus += new EventHandler(textBoxNickname_GotFocus);
			textBoxPassword.GotFocus += new EventHandler(textBoxPassword_GotFocus);
			textBoxVerifyPassword.GotFocus += new EventHandler(textBoxVerifyPassword_GotFocus);

			checkBoxNotifyMe.GotFocus += new EventHandler(checkBoxNotifyMe_GotFocus);
			checkBoxNotifyMe.CheckedChanged	+= new EventHandler(checkBoxNotifyMe_CheckedChanged);

			buttonCreate.GotFocus += new EventHandler(buttonCreate_GotFocus);
			
			// Without KeyPreview the form's KeyDown and KeyPress handlers would not run while a
			// text box or the checkbox has focus.
			this.KeyPreview = true;
			this.KeyDown += new KeyEventHandler(formCreateNewAccount_KeyDown);

			this.Load += new EventHandler(formCreateNewAccount_Load);
			this.KeyPress += new KeyPressEventHandler(formCreateNewAccount_KeyPress);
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
		/// Builds and positions the controls and sets their tab order. The Create button's Click
		/// handler is wired here, while the constructor wires the other handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBoxNickname = new TextBox();
			this.textBoxFirstName = new TextBox();
			this.textBoxLastName = new TextBox();
			this.textBoxPassword = new TextBox();
			this.textBoxVerifyPassword = new TextBox();
			this.buttonCreate = new Button();
			this.textBoxEmail = new TextBox();
			this.checkBoxNotifyMe = new CheckBox();
			this.SuspendLayout();
			// 
			// textBoxNickname
			// 
			this.textBoxNickname.Location = new Point(13, 13);
			this.textBoxNickname.Name = "textBoxNickname";
			this.textBoxNickname.Size = new Size(134, 20);
			this.textBoxNickname.TabIndex = 0;
			// 
			// textBoxFirstName
			// 
			this.textBoxFirstName.Location = new Point(13, 40);
			this.textBoxFirstName.Name = "textBoxFirstName";
			this.textBoxFirstName.Size = new Size(134, 20);
			this.textBoxFirstName.TabIndex = 1;
			// 
			// textBoxLastName
			// 
			this.textBoxLastName.Location = new Point(13, 67);
			this.textBoxLastName.Name = "textBoxLastName";
			this.textBoxLastName.Size = new Size(134, 20);
			this.textBoxLastName.TabIndex = 2;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new Point(12, 119);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new Size(134, 20);
			this.textBoxPassword.TabIndex = 4;
			// 
			// textBoxVerifyPassword
			// 
			this.textBoxVerifyPassword.Location = new Point(13, 145);
			this.textBoxVerifyPassword.Name = "textBoxVerifyPassword";
			this.textBoxVerifyPassword.Size = new Size(134, 20);
			this.textBoxVerifyPassword.TabIndex = 5;
			// 
			// buttonCreate
			// 
			this.buttonCreate.Location = new Point(197, 227);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new Size(75, 23);
			this.buttonCreate.TabIndex = 7;
			this.buttonCreate.Text = "Create Account";
			this.buttonCreate.UseVisualStyleBackColor = true;
			this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new Point(13, 93);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new Size(134, 20);
			this.textBoxEmail.TabIndex = 3;
			// 
			// checkBoxNotifyMe
			// 
			this.checkBoxNotifyMe.AutoSize = true;
			this.checkBoxNotifyMe.Checked = true;
			this.checkBoxNotifyMe.CheckState = CheckState.Checked;
			this.checkBoxNotifyMe.Location = new Point(13, 172);
			this.checkBoxNotifyMe.Name = "checkBoxNotifyMe";
			this.checkBoxNotifyMe.Size = new Size(128, 17);
			this.checkBoxNotifyMe.TabIndex = 6;
			this.checkBoxNotifyMe.Text = "Notify Me Of Updates";
			this.checkBoxNotifyMe.UseVisualStyleBackColor = true;
			// 
			// formCreateNewAccount
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(284, 262);
			this.Controls.Add(this.checkBoxNotifyMe);
			this.Controls.Add(this.textBoxEmail);
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.textBoxVerifyPassword);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.textBoxLastName);
			this.Controls.Add(this.textBoxFirstName);
			this.Controls.Add(this.textBoxNickname);
			this.Name = "formCreateNewAccount";
			this.Text = "Create New Account";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		void formCreateNewAccount_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only letters, digits, '@' and '.' are echoed, so space, '-', '_' and other symbols
			// are typed without any call. A '.' is passed first as the character and then as the
			// word "dot".
			if (Char.IsLetterOrDigit(e.KeyChar) == true || e.KeyChar == '@' || e.KeyChar == '.')
			{
				// Cancelling before each character keeps fast typing from building a queue of old
				// keystrokes.
				G.SpeakCancel();
				G.SpeakAsync(e.KeyChar.ToString());
				if (e.KeyChar == '.') G.SpeakAsync("dot");
			}
		}

		void formCreateNewAccount_Load(object sender, EventArgs e)
		{
			try
			{
                // Any exception from the blocking call is swallowed so that loading the form is
                // never interrupted.
                G.SpeakNoAsync("This is the create new account screen. Fill in the following fields to create an account.");
			}
			catch { }
		}

		void formCreateNewAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
            {
                // SuppressKeyPress also stops the KeyPress event, so the key never reaches the
                // focused text box or the echo handler.
                e.SuppressKeyPress = true;
                e.Handled = true;

                G.SpeakCancel();
                try
                {
                    G.SpeakNoAsync("Cancelled.");
                }
                catch { }
                // Close runs only after the blocking "Cancelled." call returns or throws.
                this.Close();
            }

		}

		void checkBoxNotifyMe_CheckedChanged(object sender, EventArgs e)
		{
            // Runs on every change to Checked, including toggles made with the Space key while the
            // box has focus.
            G.SpeakAsync(checkBoxNotifyMe.Checked == true ? "Yes" : "No");
		}

		void checkBoxNotifyMe_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Checkbox: Notify me when Entombed is updated: ");
			if (checkBoxNotifyMe.Checked == true)
			{
               G.SpeakAsync("Yes.");
			}
			else G.SpeakAsync("No.");
		}

		void buttonCreate_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Create account.");
		}

		void textBoxVerifyPassword_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Re-type your password to verify there were no mistakes.");
		}

		void textBoxPassword_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Password. You'll need to type this to log in.");
		}

		void textBoxNickname_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Account nick name. This is the name you'll use to log in and will be public to other players from the score board. In the future, it may also be used for friend lists and other features. Pick something you like.");
		}
		
		void textBoxLastName_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Last name.");
		}

		void textBoxFirstName_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("First name.");
		}
		
		void textBoxEmail_GotFocus(object sender, EventArgs e)
		{
            G.SpeakCancel();
			G.SpeakAsync("Email address.");
		}

		public bool ValidateInput()
		{
			// Each field is trimmed before it is tested, so a field holding only spaces counts as
			// empty.
			if (textBoxEmail.Text.Trim() == "" || textBoxFirstName.Text.Trim() == "" ||
				textBoxLastName.Text.Trim() == "" || textBoxNickname.Text.Trim() == "" ||
				textBoxPassword.Text.Trim() == "" || textBoxVerifyPassword.Text.Trim() == "")
			{
                G.SpeakCancel();
				G.SpeakAsync("All fields are required to create a new account.");
				return false;
			}
			else if (textBoxPassword.Text.Trim() != textBoxVerifyPassword.Text.Trim())
			{
                G.SpeakCancel();
				G.SpeakAsync("The passwords are mismatched. Please try again.");
				return false;
			}
			return true;
		}

		void buttonCreate_Click(object sender, EventArgs e)
		{
			if (ValidateInput() == false) return;
			// After MyHash.ComputeHash, every '=', '&' and '*' in the result becomes 'A', 'B' or
			// 'C'. A hash ending in "x=" is therefore sent ending in "xA".
			string encodedPassword = MyHash.ComputeHash(textBoxPassword.Text.Trim()).Replace('=', 'A').Replace('&', 'B').Replace('*', 'C');
			try
			{
		        System.Net.WebClient client = new System.Net.WebClient();
		        System.Collections.Specialized.NameValueCollection postParameters =
		            new System.Collections.Specialized.NameValueCollection();
		        postParameters.Add("login", textBoxNickname.Text.Trim());
                postParameters.Add("password", encodedPassword);
                postParameters.Add("firstname", textBoxFirstName.Text.Trim());
                postParameters.Add("lastname", textBoxLastName.Text.Trim());
                // bool.ToString sends the value as "True" or "False".
                postParameters.Add("contact", checkBoxNotifyMe.Checked.ToString());
                postParameters.Add("email", textBoxEmail.Text.ToString());
		        postParameters.Add("type", "createaccount");
                // UploadValues posts the collection as form fields and returns the response bytes,
                // which Extensions.GetResponseDictionary turns into key and value pairs.
                System.Collections.Generic.Dictionary<string, string> elementDictionary1 =
					Extensions.GetResponseDictionary(client.UploadValues(G.Communicator, postParameters));
				if (elementDictionary1["result"] != "success")
				{
					// Only the reason "usernameexisting" leads to the nickname branch. Every other
					// failure is reported as an email already in use.
					if (elementDictionary1["reason"] == "usernameexisting")
					{
                        try
                        {
                            G.SpeakNoAsync("That nickname is already taken. Please try again.");
                        }
                        catch { }
						// Clearing the nickname and focusing it fires its GotFocus prompt, which
						// cancels the message just given.
						textBoxNickname.Text = "";
						textBoxNickname.Focus();
						return;
					}
					
                    try 
                    {
                        G.SpeakNoAsync("That email address is already in use. Have you previously created an account?");
                    }
                    catch { }
					textBoxEmail.Focus();
					return;
				}
                G.SpeakAsync("Account created. Opening login menu. Please use the login credentials you've just created to log in to Entombed and register the game.");
			    formLogIn formLogIn1 = new formLogIn();
			    // ShowDialog blocks until the login form closes, and only then is this form
			    // closed.
			    formLogIn1.ShowDialog();

				this.Close();
			}
			catch
			{
                // Reached on any exception in the request, in parsing the response, in a
                // dictionary lookup or in opening the login form.
                G.SpeakAsync("Unable to connect to the server or connection failure. This can be caused by the website being down or your computer not having an active internet connection. Please try again.");
			}
		}
	}
}
