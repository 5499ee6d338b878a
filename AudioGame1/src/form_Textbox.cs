using System;
using System.Windows.Forms;

namespace AudioGame1
{
    /// <summary>
    /// A single line of typed text. The caller speaks what to type before showing it. Enter
    /// accepts the text and leaves Result at None; Escape, or closing the window any other way,
    /// leaves Result at Cancelled. The text stays in Textbox after the window closes, and while its
    /// FormClosing handlers run, so the same form can be shown again after clearing it.
    /// </summary>
    public partial class form_Textbox : System.Windows.Forms.Form
    {
        InputTypes inputType = InputTypes.None;
        TextBoxResult result = TextBoxResult.None;

        public form_Textbox() : this(InputTypes.None)
        {
        }

        /// <summary>
        /// With InputTypes.Numeric only digits can be typed.
        /// </summary>
        public form_Textbox(InputTypes inputType)
        {
            InitializeComponent();
            this.inputType = inputType;
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(form_Textbox_KeyDown);
            this.KeyPress += new KeyPressEventHandler(form_Textbox_KeyPress);
            this.VisibleChanged += new EventHandler(form_Textbox_VisibleChanged);
            this.textBoxEntry.GotFocus += new EventHandler(textBoxEntry_GotFocus);
        }

        /// <summary>
        /// The box the player types into.
        /// </summary>
        public TextBox Textbox
        {
            get { return textBoxEntry; }
        }

        /// <summary>
        /// None once Enter has accepted the text, Cancelled when the player backed out.
        /// </summary>
        public TextBoxResult Result
        {
            get { return result; }
        }

        void form_Textbox_VisibleChanged(object sender, EventArgs e)
        {
            // Each showing starts out cancelled until Enter accepts it, because the same form is
            // shown more than once.
            if (this.Visible)
            {
                result = TextBoxResult.Cancelled;
                textBoxEntry.Focus();
            }
        }

        void textBoxEntry_GotFocus(object sender, EventArgs e)
        {
            if (inputType == InputTypes.Numeric)
                G.SpeakAsync("Type a number and press enter.");
            else
                G.SpeakAsync("Type and press enter.");
        }

        void form_Textbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                G.SpeakCancel();
                try
                {
                    G.SpeakNoAsync("Cancelled.");
                }
                catch { }
                result = TextBoxResult.Cancelled;
                this.Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                G.SpeakCancel();
                result = TextBoxResult.None;
                this.Close();
            }
        }

        void form_Textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (inputType == InputTypes.Numeric && !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }
            if (Char.IsLetterOrDigit(e.KeyChar))
            {
                G.SpeakCancel();
                G.SpeakAsync(e.KeyChar.ToString());
            }
        }
    }
}
