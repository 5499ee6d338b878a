namespace AudioGame1
{
    partial class form_Debug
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxLines = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxLines
            // 
            this.listBoxLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxLines.FormattingEnabled = true;
            this.listBoxLines.HorizontalScrollbar = true;
            this.listBoxLines.Location = new System.Drawing.Point(0, 0);
            this.listBoxLines.Name = "listBoxLines";
            this.listBoxLines.Size = new System.Drawing.Size(484, 362);
            this.listBoxLines.TabIndex = 0;
            // 
            // form_Debug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 362);
            this.Controls.Add(this.listBoxLines);
            this.Name = "form_Debug";
            this.Text = "Debug";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxLines;
    }
}
