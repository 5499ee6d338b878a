using System;
using System.Windows.Forms;

namespace AudioGame1
{
    /// <summary>
    /// The testers' log window. Lines are added with Add whether or not it is showing; Game1 shows
    /// it only when G.Testing. Closing it only hides it, because G.Debug keeps the one instance for
    /// the whole run.
    /// </summary>
    public partial class form_Debug : System.Windows.Forms.Form
    {
        public form_Debug()
        {
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(form_Debug_FormClosing);
            this.listBoxLines.GotFocus += new EventHandler(listBoxLines_GotFocus);
            this.listBoxLines.SelectedIndexChanged += new EventHandler(listBoxLines_SelectedIndexChanged);
        }

        /// <summary>
        /// Appends one line to the bottom of the log and scrolls it into view.
        /// </summary>
        public void Add(string line)
        {
            if (this.IsDisposed) return;
            listBoxLines.Items.Add(line);
            // TopIndex scrolls without selecting, so adding a line is not spoken.
            listBoxLines.TopIndex = listBoxLines.Items.Count - 1;
        }

        void form_Debug_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        void listBoxLines_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.SpeakAsync("Debug log. " + listBoxLines.Items.Count + (listBoxLines.Items.Count == 1 ? " line." : " lines."));
        }

        void listBoxLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxLines.SelectedItem == null) return;
            G.SpeakCancel();
            G.SpeakAsync(listBoxLines.SelectedItem.ToString());
        }
    }
}
