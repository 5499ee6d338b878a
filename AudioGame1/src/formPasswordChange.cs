/*
 * Collects a nickname, the current password and the new password twice, then sends one
 * "changepassword" request to G.Communicator. ValidSubmission must pass first, clearing fields and
 * moving focus when something is missing or the two new entries differ. Both passwords go through
 * MyHash.ComputeHash and the same three character substitutions used by the log-in form, so the
 * server compares values made the same way. Success closes the form; a failed reply clears the
 * nickname and current password.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Net;

namespace AudioGame1
{
    public partial class formPasswordChange : System.Windows.Forms.Form
    {
        public formPasswordChange()
        {
            InitializeComponent();
            // Lets the form's key handlers see keys typed into any of its text boxes.
            this.KeyPreview = true;
            this.KeyPress += new KeyPressEventHandler(formPasswordChange_KeyPress);
            this.textBoxCurrentPassword.GotFocus += new EventHandler(textBoxCurrentPassword_GotFocus);
            this.textBoxNewPassword.GotFocus += new EventHandler(textBoxNewPassword_GotFocus);
            this.textBoxNewPasswordConfirm.GotFocus += new EventHandler(textBoxNewPasswordConfirm_GotFocus);
            this.buttonSubmit.GotFocus += new EventHandler(buttonSubmit_GotFocus);
            this.textBoxNickName.GotFocus += new EventHandler(textBoxNickName_GotFocus);
            this.KeyDown +=new KeyEventHandler(formPasswordChange_KeyDown);
        }

        void textBoxNickName_GotFocus(object sender, EventArgs e)
        {
            G.SpeakAsync("Account nick name.");
        }

        private void formPasswordChange_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape or the open-bracket key closes the form; unlike the log-in form the key is
            // not suppressed.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
            {
                Close();
            }
        }

        void buttonSubmit_GotFocus(object sender, EventArgs e)
        {
            G.SpeakAsync("Submit Changes.");
        }

        void textBoxNewPasswordConfirm_GotFocus(object sender, EventArgs e)
        {
            G.SpeakAsync("Re-enter the new password.");
        }

        void textBoxNewPassword_GotFocus(object sender, EventArgs e)
        {
            G.SpeakAsync("Enter the new password.");
        }

        void textBoxCurrentPassword_GotFocus(object sender, EventArgs e)
        {
            G.SpeakAsync("Enter your current password.");
        }

        void formPasswordChange_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters and digits are passed on; other keys reach the focused control
            // unchanged.
            if (Char.IsLetterOrDigit(e.KeyChar))
            {
                G.SpeakCancel();
                G.SpeakAsync(e.KeyChar.ToString());
            }
        }


        private bool ValidSubmission()
        {
            // Checks raw Text without Trim, so a field holding only spaces counts as filled.
            if (textBoxCurrentPassword.Text == "" || textBoxNewPassword.Text == "" || textBoxNewPasswordConfirm.Text == "" || textBoxNickName.Text == "")
            {
                try
                {
                    G.SpeakNoAsync("Some fields are missing. Clearing form. Please try again.");
                }
                catch { }
                textBoxNewPasswordConfirm.Text = "";
                textBoxNewPassword.Text = "";
                textBoxCurrentPassword.Text = "";
                textBoxNickName.Text = "";
                textBoxNickName.Focus();
                return false;
            }
            // The comparison is exact and case-sensitive; only the new password fields are
            // cleared, keeping the nickname and current password.
            if (textBoxNewPassword.Text != textBoxNewPasswordConfirm.Text)
            {
                try
                {
                    G.SpeakNoAsync("New password is mismatched. Clearing new password fields. Please try again.");
                }
                catch { }
                textBoxNewPasswordConfirm.Text = "";
                textBoxNewPassword.Text = "";
                textBoxNewPasswordConfirm.Text = "";
                textBoxNewPassword.Focus();
                return false;
            }
            return true;
        }

        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            if (!ValidSubmission())
            {
                return;
            }
            try
            {
                WebClient wc = new WebClient();
                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("type", "changepassword");
                nvc.Add("login", textBoxNickName.Text.Trim());
                // Unlike the log-in form, the passwords are hashed without Trim, while the
                // nickname is trimmed as there.
                nvc.Add("password", MyHash.ComputeHash(textBoxCurrentPassword.Text).Replace('=', 'A').Replace('&', 'B').Replace('*', 'C'));
                nvc.Add("newpassword", MyHash.ComputeHash(textBoxNewPassword.Text).Replace('=', 'A').Replace('&', 'B').Replace('*', 'C'));
                var dict = wc.UploadValues(G.Communicator, nvc).GetResponseDictionary();
                // A reply without "result" throws KeyNotFoundException, which the outer catch
                // reports as a connection problem.
                if (dict["result"] != "success")
                {
                    G.SpeakAsync("Connection or login failure. Resetting nick name and current password fields. Please try again.");
                    textBoxCurrentPassword.Text = "";
                    textBoxNickName.Text = "";
                    textBoxNickName.Focus();
                    return;
                }
                else
                {
                    G.SpeakAsync("Password successfully changed!");
                    this.Close();
                }
            }
            catch
            {
                // Covers WebClient failures and missing reply keys alike; no fields are cleared
                // here, so the user can resubmit as is.
                G.SpeakAsync("Unable to connect to server. Check your internet connection or try again later.");
            }
        }
    }
}
