using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Asks whether an annual program repeats every year. OK means every year, Ignore this year
    /// only, and Cancel (the cancel button or the title-bar button) drops the program.
    /// </summary>
    public class AROrNon : Form
    {
        private IContainer components;
        private Label labelAROANR;
        private Button buttonAR;
        private Button buttonANR;
        private Button buttonCancel;

        public AROrNon()
        {
            this.InitializeComponent();
            this.UpdateControls();
        }

        private void buttonAR_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void buttonANR_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void UpdateControls()
        {
            this.Text = Program.languageMng.messages_AroAnrHeader;
            this.labelAROANR.Text = Program.languageMng.messages_labelAROANR;
            this.buttonAR.Text = Program.languageMng.messages_buttonAR;
            this.buttonANR.Text = Program.languageMng.messages_buttonANR;
            this.buttonCancel.Text = Program.languageMng.messages_buttonCancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelAROANR = new System.Windows.Forms.Label();
            this.buttonAR = new System.Windows.Forms.Button();
            this.buttonANR = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelAROANR
            // 
            this.labelAROANR.AutoSize = true;
            this.labelAROANR.Location = new System.Drawing.Point(38, 31);
            this.labelAROANR.Name = "labelAROANR";
            this.labelAROANR.Size = new System.Drawing.Size(280, 16);
            this.labelAROANR.TabIndex = 0;
            this.labelAROANR.Text = "Should the program repeat every year?";
            // 
            // buttonAR
            // 
            this.buttonAR.Location = new System.Drawing.Point(41, 91);
            this.buttonAR.Name = "buttonAR";
            this.buttonAR.Size = new System.Drawing.Size(140, 28);
            this.buttonAR.TabIndex = 1;
            this.buttonAR.Text = "Every year";
            this.buttonAR.UseVisualStyleBackColor = true;
            this.buttonAR.Click += new System.EventHandler(this.buttonAR_Click);
            // 
            // buttonANR
            // 
            this.buttonANR.Location = new System.Drawing.Point(187, 91);
            this.buttonANR.Name = "buttonANR";
            this.buttonANR.Size = new System.Drawing.Size(140, 28);
            this.buttonANR.TabIndex = 2;
            this.buttonANR.Text = "This year only";
            this.buttonANR.UseVisualStyleBackColor = true;
            this.buttonANR.Click += new System.EventHandler(this.buttonANR_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(333, 91);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(120, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // AROrNon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(217, 218, 219);
            this.ClientSize = new System.Drawing.Size(498, 153);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonANR);
            this.Controls.Add(this.buttonAR);
            this.Controls.Add(this.labelAROANR);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AROrNon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Annual program";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
