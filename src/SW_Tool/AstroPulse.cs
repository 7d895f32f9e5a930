using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Asks for the length of the pulse an astro program gives at sunrise or at sunset (the
    /// caption), as hours, minutes and seconds. Closing the window gives Cancel.
    /// </summary>
    public class AstroPulse : Form
    {
        /// <summary>Hours, minutes and seconds: those given until OK sets the chosen ones.</summary>
        public int[] settings;
        private IContainer components;
        private Label labelCaption;
        private GroupBox pulseGroupBox;
        private ComboBox hourComboBox;
        private ComboBox minuteComboBox;
        private ComboBox secondComboBox;
        private Label labelHour;
        private Label labelMinute;
        private Label labelSecond;
        private Button okButton;

        public AstroPulse(int hour, int minute, int second, string caption)
        {
            this.InitializeComponent();
            this.UpdateControls();
            this.labelCaption.Text = caption;
            this.settings = new int[] { hour, minute, second };
            for (int index = 0; index < 60; ++index)
            {
                if (index < 24)
                    this.hourComboBox.Items.Add(index.ToString("D2"));
                this.minuteComboBox.Items.Add(index.ToString("D2"));
                this.secondComboBox.Items.Add(index.ToString("D2"));
            }
            this.hourComboBox.SelectedIndex = hour;
            this.minuteComboBox.SelectedIndex = minute;
            this.secondComboBox.SelectedIndex = second;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.settings[0] = this.hourComboBox.SelectedIndex;
            this.settings[1] = this.minuteComboBox.SelectedIndex;
            this.settings[2] = this.secondComboBox.SelectedIndex;
            this.DialogResult = DialogResult.OK;
        }

        private void UpdateControls()
        {
            this.Text = Program.languageMng.astroPulse_AstroPulse;
            this.pulseGroupBox.Text = Program.languageMng.astroPulse_pulseGroupBox;
            this.okButton.Text = Program.languageMng.astroPulse_okButton;
            this.labelHour.Text = Program.languageMng.mainDialog_pulseHourColumn;
            this.labelMinute.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
            this.labelSecond.Text = Program.languageMng.mainDialog_pulseSecondColumn;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelCaption = new System.Windows.Forms.Label();
            this.pulseGroupBox = new System.Windows.Forms.GroupBox();
            this.hourComboBox = new System.Windows.Forms.ComboBox();
            this.minuteComboBox = new System.Windows.Forms.ComboBox();
            this.secondComboBox = new System.Windows.Forms.ComboBox();
            this.labelHour = new System.Windows.Forms.Label();
            this.labelMinute = new System.Windows.Forms.Label();
            this.labelSecond = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.pulseGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Location = new System.Drawing.Point(12, 9);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(60, 16);
            this.labelCaption.TabIndex = 0;
            // 
            // pulseGroupBox
            // 
            this.pulseGroupBox.Controls.Add(this.hourComboBox);
            this.pulseGroupBox.Controls.Add(this.minuteComboBox);
            this.pulseGroupBox.Controls.Add(this.secondComboBox);
            this.pulseGroupBox.Controls.Add(this.labelHour);
            this.pulseGroupBox.Controls.Add(this.labelMinute);
            this.pulseGroupBox.Controls.Add(this.labelSecond);
            this.pulseGroupBox.Location = new System.Drawing.Point(12, 32);
            this.pulseGroupBox.Name = "pulseGroupBox";
            this.pulseGroupBox.Size = new System.Drawing.Size(170, 83);
            this.pulseGroupBox.TabIndex = 1;
            this.pulseGroupBox.TabStop = false;
            this.pulseGroupBox.Text = "Pulse Duration";
            // 
            // hourComboBox
            // 
            this.hourComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hourComboBox.Location = new System.Drawing.Point(6, 21);
            this.hourComboBox.Name = "hourComboBox";
            this.hourComboBox.Size = new System.Drawing.Size(50, 24);
            this.hourComboBox.TabIndex = 1;
            // 
            // minuteComboBox
            // 
            this.minuteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minuteComboBox.Location = new System.Drawing.Point(62, 21);
            this.minuteComboBox.Name = "minuteComboBox";
            this.minuteComboBox.Size = new System.Drawing.Size(50, 24);
            this.minuteComboBox.TabIndex = 2;
            // 
            // secondComboBox
            // 
            this.secondComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.secondComboBox.Location = new System.Drawing.Point(118, 21);
            this.secondComboBox.Name = "secondComboBox";
            this.secondComboBox.Size = new System.Drawing.Size(50, 24);
            this.secondComboBox.TabIndex = 3;
            // 
            // labelHour
            // 
            this.labelHour.AutoSize = true;
            this.labelHour.Location = new System.Drawing.Point(12, 50);
            this.labelHour.Name = "labelHour";
            this.labelHour.Size = new System.Drawing.Size(24, 16);
            this.labelHour.TabIndex = 0;
            this.labelHour.Text = "hh";
            // 
            // labelMinute
            // 
            this.labelMinute.AutoSize = true;
            this.labelMinute.Location = new System.Drawing.Point(68, 50);
            this.labelMinute.Name = "labelMinute";
            this.labelMinute.Size = new System.Drawing.Size(30, 16);
            this.labelMinute.TabIndex = 0;
            this.labelMinute.Text = "mm";
            // 
            // labelSecond
            // 
            this.labelSecond.AutoSize = true;
            this.labelSecond.Location = new System.Drawing.Point(124, 50);
            this.labelSecond.Name = "labelSecond";
            this.labelSecond.Size = new System.Drawing.Size(22, 16);
            this.labelSecond.TabIndex = 0;
            this.labelSecond.Text = "ss";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(12, 125);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 30);
            this.okButton.TabIndex = 2;
            this.okButton.Text = SW_Tool.Properties.Settings.Default.message_ok;
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // AstroPulse
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(230, 170);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.pulseGroupBox);
            this.Controls.Add(this.labelCaption);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AstroPulse";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Astro pulse";
            this.pulseGroupBox.ResumeLayout(false);
            this.pulseGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
