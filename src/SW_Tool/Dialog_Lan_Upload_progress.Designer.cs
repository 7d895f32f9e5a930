namespace SW_Tool
{
    partial class Dialog_Lan_Upload_progress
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
            this.buttonCancel = new System.Windows.Forms.Button();
            this.richTextBoxUploadLog = new System.Windows.Forms.RichTextBox();
            this.progressBarUpload = new System.Windows.Forms.ProgressBar();
            this.labelWorkGroupName = new System.Windows.Forms.Label();
            this.labelUpload = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(786, 284);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // richTextBoxUploadLog
            // 
            this.richTextBoxUploadLog.Location = new System.Drawing.Point(62, 302);
            this.richTextBoxUploadLog.Name = "richTextBoxUploadLog";
            this.richTextBoxUploadLog.Size = new System.Drawing.Size(474, 148);
            this.richTextBoxUploadLog.TabIndex = 0;
            this.richTextBoxUploadLog.Text = "";
            // 
            // progressBarUpload
            // 
            this.progressBarUpload.Location = new System.Drawing.Point(62, 238);
            this.progressBarUpload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressBarUpload.Name = "progressBarUpload";
            this.progressBarUpload.Size = new System.Drawing.Size(236, 24);
            this.progressBarUpload.TabIndex = 0;
            // 
            // labelWorkGroupName
            // 
            this.labelWorkGroupName.AutoSize = true;
            this.labelWorkGroupName.BackColor = System.Drawing.Color.Transparent;
            this.labelWorkGroupName.Font = new System.Drawing.Font("Arial", 12F);
            this.labelWorkGroupName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelWorkGroupName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelWorkGroupName.Location = new System.Drawing.Point(59, 207);
            this.labelWorkGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWorkGroupName.Name = "labelWorkGroupName";
            this.labelWorkGroupName.Size = new System.Drawing.Size(85, 18);
            this.labelWorkGroupName.TabIndex = 0;
            this.labelWorkGroupName.Text = "Workgroup";
            // 
            // labelUpload
            // 
            this.labelUpload.AutoSize = true;
            this.labelUpload.BackColor = System.Drawing.Color.Transparent;
            this.labelUpload.Font = new System.Drawing.Font("Arial", 20F);
            this.labelUpload.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelUpload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUpload.Location = new System.Drawing.Point(56, 144);
            this.labelUpload.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUpload.Name = "labelUpload";
            this.labelUpload.Size = new System.Drawing.Size(100, 32);
            this.labelUpload.TabIndex = 0;
            this.labelUpload.Text = "Upload";
            // 
            // Dialog_Lan_Upload_progress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(951, 585);
            this.Controls.Add(this.labelUpload);
            this.Controls.Add(this.richTextBoxUploadLog);
            this.Controls.Add(this.progressBarUpload);
            this.Controls.Add(this.labelWorkGroupName);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Dialog_Lan_Upload_progress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dialog_Lan_Upload_progress";
            this.Load += new System.EventHandler(this.Dialog_Lan_Upload_progress_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_Lan_Upload_progress_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RichTextBox richTextBoxUploadLog;
        private System.Windows.Forms.ProgressBar progressBarUpload;
        private System.Windows.Forms.Label labelWorkGroupName;
        private System.Windows.Forms.Label labelUpload;
    }
}
