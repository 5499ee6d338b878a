using System;
using System.Windows.Forms;

namespace AudioGame1
{
    /// <summary>
    /// A yes or no question. The caller speaks the question before showing it; ShowDialog returns
    /// DialogResult.Yes or DialogResult.No. Y and N answer at once, Enter takes the focused button
    /// and Escape answers no.
    /// </summary>
    public partial class formYesNo : System.Windows.Forms.Form
    {
        public formYesNo()
        {
            InitializeComponent();
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(formYesNo_KeyDown);
            this.buttonYes.GotFocus += new EventHandler(button_GotFocus);
            this.buttonNo.GotFocus += new EventHandler(button_GotFocus);
        }

        /// <summary>
        /// The label of the yes button, spoken when it gets focus.
        /// </summary>
        public string YesText
        {
            get { return buttonYes.Text; }
            set { buttonYes.Text = value; }
        }

        /// <summary>
        /// The label of the no button, spoken when it gets focus.
        /// </summary>
        public string NoText
        {
            get { return buttonNo.Text; }
            set { buttonNo.Text = value; }
        }

        void button_GotFocus(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            G.SpeakAsync(b.Text);
        }

        void formYesNo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Y:
                    Answer(DialogResult.Yes);
                    break;
                case Keys.N:
                case Keys.Escape:
                case Keys.OemOpenBrackets:
                    Answer(DialogResult.No);
                    break;
                case Keys.Return:
                    Answer(this.ActiveControl == buttonNo ? DialogResult.No : DialogResult.Yes);
                    break;
                default:
                    return;
            }
            e.SuppressKeyPress = true;
            e.Handled = true;
        }

        /// <summary>
        /// Closing the window any other way counts as no, so ShowDialog only returns Yes or No.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.Yes)
                this.DialogResult = DialogResult.No;
            base.OnFormClosing(e);
        }

        void Answer(DialogResult answer)
        {
            G.SpeakCancel();
            this.DialogResult = answer;
            this.Close();
        }
    }
}
