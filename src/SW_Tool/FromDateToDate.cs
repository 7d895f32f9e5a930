/*
 * Two-button choice dialog. The date-range button closes it with DialogResult.OK and the 24h
 * button with DialogResult.Ignore, so the caller branches on the result. Closing through the
 * window's close box yields Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SW_Tool
{
    public class FromDateToDate : Form
    {
        private IContainer components;
        private Label labelARANR;
        private Button buttonAFromDateToDate;
        private Button buttonA24h;

        public FromDateToDate()
        {
            this.InitializeComponent();
            this.UpdateControls();
        }

         private void buttonAFromDateToDate_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Ignore serves as the second non-cancel outcome, kept distinct from OK.
        /// </summary>
        private void buttonA24h_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
        }

        private void UpdateControls()
        {
      
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelARANR = new System.Windows.Forms.Label();
            this.buttonAFromDateToDate = new System.Windows.Forms.Button();
            this.buttonA24h = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelARANR
            // 
            this.labelARANR.AutoSize = true;
            this.labelARANR.Font = new System.Drawing.Font("Arial", 10F);
            this.labelARANR.Location = new System.Drawing.Point(38, 31);
            this.labelARANR.Name = "labelARANR";
            this.labelARANR.Size = new System.Drawing.Size(280, 16);
            this.labelARANR.TabIndex = 1;
            this.labelARANR.Text = "What kind of Annual program do you want?";
            // 
            // buttonAFromDateToDate
            // 
            this.buttonAFromDateToDate.Font = new System.Drawing.Font("Arial", 10F);
            this.buttonAFromDateToDate.Location = new System.Drawing.Point(41, 91);
            this.buttonAFromDateToDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAFromDateToDate.Name = "buttonAFromDateToDate";
            this.buttonAFromDateToDate.Size = new System.Drawing.Size(167, 28);
            this.buttonAFromDateToDate.TabIndex = 2;
            this.buttonAFromDateToDate.Text = "From Date to Date";
            this.buttonAFromDateToDate.UseVisualStyleBackColor = true;
            this.buttonAFromDateToDate.Click += new System.EventHandler(this.buttonAFromDateToDate_Click);
            // 
            // buttonA24h
            // 
            this.buttonA24h.Font = new System.Drawing.Font("Arial", 10F);
            this.buttonA24h.Location = new System.Drawing.Point(285, 91);
            this.buttonA24h.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonA24h.Name = "buttonA24h";
            this.buttonA24h.Size = new System.Drawing.Size(167, 28);
            this.buttonA24h.TabIndex = 3;
            this.buttonA24h.Text = "24h program";
            this.buttonA24h.UseVisualStyleBackColor = true;
            this.buttonA24h.Click += new System.EventHandler(this.buttonA24h_Click);
            // 
            // FromDateToDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(217, 218, 219);
            this.ClientSize = new System.Drawing.Size(498, 153);
            this.Controls.Add(this.buttonA24h);
            this.Controls.Add(this.buttonAFromDateToDate);
            this.Controls.Add(this.labelARANR);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FromDateToDate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selection of program";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
