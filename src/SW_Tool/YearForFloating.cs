/*
 * Modal dialog: the caller passes the first year to offer, shows the form and then reads
 * yearSelected. That field keeps the passed year unless OK copied the spinner's value into it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Asks for the last year up to which the dates of floating holidays are calculated. The
    /// years offered start at the year given, which is also the answer until OK.
    /// </summary>
    public class YearForFloating : Form
    {
        public int yearSelected;
        private IContainer components;
        private Label labelEnterYear;
        private NumericUpDown numericUpDownYear;
        private Button buttonOk;
        private Button buttonCancel;

        public YearForFloating(int year)
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because it overwrites the designer's texts on
            // controls that only exist after that call.
            this.UpdateControls();
            this.yearSelected = year;
            // Program files keep years as an offset from 2000 in one byte, so 2255 is the last.
            this.numericUpDownYear.Maximum = 2255;
            this.numericUpDownYear.Minimum = year;
            // Value is set last, because a NumericUpDown rejects a value outside Minimum to
            // Maximum, and its default Maximum is 100.
            this.numericUpDownYear.Value = year;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.yearSelected = (int)this.numericUpDownYear.Value;
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves yearSelected at the year given.
            this.DialogResult = DialogResult.Cancel;
        }

        private void UpdateControls()
        {
            this.Text = Program.languageMng.messages_yearForFloatingHeader;
            this.labelEnterYear.Text = Program.languageMng.messages_labelEnterYear;
            this.buttonOk.Text = Program.languageMng.messages_buttonOk;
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
            this.labelEnterYear = new System.Windows.Forms.Label();
            this.numericUpDownYear = new System.Windows.Forms.NumericUpDown();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownYear).BeginInit();
            this.SuspendLayout();
            // 
            // labelEnterYear
            // 
            this.labelEnterYear.AutoSize = true;
            this.labelEnterYear.Location = new System.Drawing.Point(38, 31);
            this.labelEnterYear.Name = "labelEnterYear";
            this.labelEnterYear.Size = new System.Drawing.Size(280, 16);
            this.labelEnterYear.TabIndex = 0;
            this.labelEnterYear.Text = "Calculate the floating holidays up to the year";
            // 
            // numericUpDownYear
            // 
            this.numericUpDownYear.Location = new System.Drawing.Point(41, 60);
            this.numericUpDownYear.Name = "numericUpDownYear";
            this.numericUpDownYear.Size = new System.Drawing.Size(80, 23);
            this.numericUpDownYear.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(41, 105);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 28);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = SW_Tool.Properties.Settings.Default.message_ok;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(151, 105);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // YearForFloating
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(217, 218, 219);
            this.ClientSize = new System.Drawing.Size(400, 153);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.numericUpDownYear);
            this.Controls.Add(this.labelEnterYear);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "YearForFloating";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Floating holidays";
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownYear).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
