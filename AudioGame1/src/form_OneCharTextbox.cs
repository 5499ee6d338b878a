using System;
using System.Windows.Forms;

namespace AudioGame1
{
    /// <summary>
    /// A question answered with one key: Y or N for OneCharType.YesNo, M or F for
    /// OneCharType.MaleFemale. The caller speaks the question before showing it. The key sets
    /// OneCharacterResult and closes the window at once; Escape, or closing the window any other
    /// way, leaves OneCharacterResult at None and Result at Cancelled.
    /// </summary>
    public partial class form_OneCharTextbox : System.Windows.Forms.Form
    {
        OneCharType oneCharType = OneCharType.YesNo;
        OneCharResult oneCharacterResult = OneCharResult.None;
        TextBoxResult result = TextBoxResult.None;
        object thing;

        public form_OneCharTextbox() : this(null)
        {
        }

        /// <summary>
        /// Thing is whatever the question is about, so a FormClosing handler can act on it.
        /// </summary>
        public form_OneCharTextbox(object thing)
        {
            InitializeComponent();
            this.thing = thing;
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(form_OneCharTextbox_KeyDown);
            this.KeyPress += new KeyPressEventHandler(form_OneCharTextbox_KeyPress);
            this.VisibleChanged += new EventHandler(form_OneCharTextbox_VisibleChanged);
            this.textBoxEntry.GotFocus += new EventHandler(textBoxEntry_GotFocus);
        }

        public OneCharType OneCharType
        {
            get { return oneCharType; }
            set { oneCharType = value; }
        }

        public OneCharResult OneCharacterResult
        {
            get { return oneCharacterResult; }
        }

        /// <summary>
        /// None once a key has answered, Cancelled when the player backed out.
        /// </summary>
        public TextBoxResult Result
        {
            get { return result; }
            set { result = value; }
        }

        public object Thing
        {
            get { return thing; }
        }

        void form_OneCharTextbox_VisibleChanged(object sender, EventArgs e)
        {
            // The same form is shown more than once, so each showing starts unanswered.
            if (this.Visible)
            {
                oneCharacterResult = OneCharResult.None;
                result = TextBoxResult.Cancelled;
                textBoxEntry.Text = "";
                textBoxEntry.Focus();
            }
        }

        void textBoxEntry_GotFocus(object sender, EventArgs e)
        {
            G.SpeakAsync(Hint());
        }

        string Hint()
        {
            if (oneCharType == OneCharType.MaleFemale)
                return "Press M for male or F for female.";
            return "Press Y for yes or N for no.";
        }

        void form_OneCharTextbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is swallowed so nothing is typed into the box; the key itself is the
            // answer.
            e.SuppressKeyPress = true;
            e.Handled = true;

            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
            {
                G.SpeakCancel();
                try
                {
                    G.SpeakNoAsync("Cancelled.");
                }
                catch { }
                result = TextBoxResult.Cancelled;
                this.Close();
                return;
            }

            OneCharResult answer = OneCharResult.None;
            if (oneCharType == OneCharType.MaleFemale)
            {
                if (e.KeyCode == Keys.M) answer = OneCharResult.Male;
                else if (e.KeyCode == Keys.F) answer = OneCharResult.Female;
            }
            else
            {
                if (e.KeyCode == Keys.Y) answer = OneCharResult.Yes;
                else if (e.KeyCode == Keys.N) answer = OneCharResult.No;
            }

            if (answer == OneCharResult.None)
            {
                // Modifier keys alone are not answers, so holding shift does not repeat the hint.
                if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu)
                    return;
                G.SpeakCancel();
                G.SpeakAsync(Hint());
                return;
            }

            G.SpeakCancel();
            G.SpeakAsync(answer.ToString() + ".");
            oneCharacterResult = answer;
            result = TextBoxResult.None;
            this.Close();
        }

        void form_OneCharTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
    }
}
