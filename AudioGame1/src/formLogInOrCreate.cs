/*
 * Offers a choice between logging in and creating an account, speaking each button's label as it
 * gets focus. Clicking a button opens the matching window with ShowDialog, which blocks until that
 * window closes, then closes this one. Escape or the open bracket key closes it without opening
 * either.
 */
using System;
using System.Windows.Forms;

namespace AudioGame1
{
    /// <summary>
    /// Asks whether to log in to an existing account or create a new one, then opens that window
    /// modally and closes when it does.
    /// </summary>
    public partial class formLogInOrCreate : System.Windows.Forms.Form
    {
        public formLogInOrCreate()
        {
            InitializeComponent();
            // KeyPreview lets the form see Escape before the focused button does.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(formLogInOrCreate_KeyDown);
            this.Load += new EventHandler(formLogInOrCreate_Load);
            this.buttonLogIn.GotFocus += new EventHandler(button_GotFocus);
            this.buttonCreate.GotFocus += new EventHandler(button_GotFocus);
        }

        private void formLogInOrCreate_Load(object sender, EventArgs e)
        {
            // Any exception from speaking is swallowed, so loading goes on.
            try
            {
                G.SpeakNoAsync("Log in to your account, or create a new account if you don't have one yet.");
            }
            catch { }
        }

        void button_GotFocus(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            G.SpeakAsync(b.Text);
        }

        private void formLogInOrCreate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                // Queued speech is cut first so Cancelled is heard at once.
                G.SpeakCancel();
                try
                {
                    G.SpeakNoAsync("Cancelled.");
                }
                catch { }
                this.Close();
            }
        }

        private void buttonLogIn_Click(object sender, EventArgs e)
        {
            // Speech stops before the modal window opens, and this form closes only after that
            // window returns.
            G.SpeakCancel();
            new formLogIn().ShowDialog();
            this.Close();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            G.SpeakCancel();
            new formCreateNewAccount().ShowDialog();
            this.Close();
        }
    }
}
