using System;
using System.Windows.Forms;

namespace AudioGame1
{
    /// <summary>
    /// The main game window that Game1 keeps a field for.
    /// </summary>
    public partial class formMain : System.Windows.Forms.Form
    {
        public formMain()
        {
            InitializeComponent();
        }
    }
}
