namespace AudioGame1
{
    partial class formTavern
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.getQuest = new System.Windows.Forms.Button();
            this.leave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // getQuest
            // 
            this.getQuest.Location = new System.Drawing.Point(13, 13);
            this.getQuest.Name = "getQuest";
            this.getQuest.Size = new System.Drawing.Size(90, 23);
            this.getQuest.TabIndex = 0;
            this.getQuest.Text = "Get a Quest";
            this.getQuest.UseVisualStyleBackColor = true;
            this.getQuest.Click += new System.EventHandler(this.getQuest_Click);
            // 
            // leave
            // 
            this.leave.Location = new System.Drawing.Point(12, 42);
            this.leave.Name = "leave";
            this.leave.Size = new System.Drawing.Size(90, 23);
            this.leave.TabIndex = 1;
            this.leave.Text = "Leave";
            this.leave.UseVisualStyleBackColor = true;
            this.leave.Click += new System.EventHandler(this.leave_Click);
            // 
            // formTavern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(191, 262);
            this.Controls.Add(this.leave);
            this.Controls.Add(this.getQuest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "formTavern";
            this.Text = "Tavern";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button getQuest;
        private System.Windows.Forms.Button leave;
    }
}
