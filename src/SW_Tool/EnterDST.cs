/*
 * Modal dialog where the user picks two dates, one beside the winter-to-summer label and one
 * beside the summer-to-winter label. The caller passes a heading and two initial dates, shows the
 * form, and on OK reads StartingDate and EndingDate. Both value-changed handlers keep the first
 * date no later than the second by moving the second picker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    public partial class EnterDST : Form
    {
        private IContainer components;
        private Label labelWToS;
        private Label labelSToW;
        private Label labelCalibrate;
        private Button buttonCancel;
        private Button buttonOk;
        private CustomControls.DatePicker dateTimePickerDateBegin;
        private CustomControls.DatePicker dateTimePickerDateEnd;

        /// <summary>
        /// Localized texts are applied before the parameters, so the calibrateType passed in
        /// replaces the translated heading that UpdateControls set.
        /// </summary>
        public EnterDST(string calibrateType, DateTime start, DateTime end)
        {
            this.InitializeComponent();
            this.UpdateControls();
            this.labelCalibrate.Text = calibrateType;
            this.dateTimePickerDateBegin.Value = start;
            this.dateTimePickerDateEnd.Value = end;
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
        }

        internal DateTime StartingDate
        {
            get
            {
                return this.dateTimePickerDateBegin.Value;
            }
        }

        internal DateTime EndingDate
        {
            get
            {
                return this.dateTimePickerDateEnd.Value;
            }
        }

        /// <summary>
        /// Compares full DateTime values, so time of day counts too. For example, begin moved to
        /// 28.10 while end is 25.10 sets end to 28.10.
        /// </summary>
        private void dateTimePickerDateBegin_ValueChanged(object sender, EventArgs e)
        {
            if (this.dateTimePickerDateBegin.Value > this.dateTimePickerDateEnd.Value)
                this.dateTimePickerDateEnd.Value = this.dateTimePickerDateBegin.Value;
        }

        /// <summary>
        /// Same rule as the begin handler: an end date earlier than begin is pulled up to begin,
        /// and begin itself never moves.
        /// </summary>
        private void dateTimePickerDateEnd_ValueChanged(object sender, EventArgs e)
        {
            if (this.dateTimePickerDateBegin.Value > this.dateTimePickerDateEnd.Value)
                this.dateTimePickerDateEnd.Value = this.dateTimePickerDateBegin.Value;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The culture comes from the configured language index into the available-language list.
        /// The day plus full-month-name pattern, with no year, is set again here after the culture
        /// is assigned.
        /// </summary>
        private void UpdateControls()
        {
            this.labelCalibrate.Text = Program.languageMng.enterDST_labelCalibrate;
            this.labelSToW.Text = Program.languageMng.enterDST_labelSToW;
            this.labelWToS.Text = Program.languageMng.enterDST_labelWToS;

            this.buttonOk.Text = Program.languageMng.enterDST_OkButton;
            this.buttonCancel.Text = Program.languageMng.enterDST_CancelButton;
            string lang = Program.languageMng.availableLanguage[Program.configMng.language];
            this.dateTimePickerDateBegin.Culture = new System.Globalization.CultureInfo(lang);
            this.dateTimePickerDateEnd.Culture = new System.Globalization.CultureInfo(lang);
            this.dateTimePickerDateBegin.FormatProvider.ShortDatePattern = "dd.MMMM";
            this.dateTimePickerDateEnd.FormatProvider.ShortDatePattern = "dd.MMMM";

        }

        /// <summary>
        /// The background image is loaded from file in the constructor and is not held in
        /// components, so it is disposed here separately.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            if (disposing && this.BackgroundImage != null)
                this.BackgroundImage.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelWToS = new System.Windows.Forms.Label();
            this.labelSToW = new System.Windows.Forms.Label();
            this.labelCalibrate = new System.Windows.Forms.Label();
            this.dateTimePickerDateBegin = new CustomControls.DatePicker();
            this.dateTimePickerDateEnd = new CustomControls.DatePicker();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelWToS
            // 
            this.labelWToS.AutoSize = true;
            this.labelWToS.BackColor = System.Drawing.Color.Transparent;
            this.labelWToS.Font = new System.Drawing.Font("Arial", 10F);
            this.labelWToS.Location = new System.Drawing.Point(160, 292);
            this.labelWToS.MaximumSize = new System.Drawing.Size(119, 32);
            this.labelWToS.Name = "labelWToS";
            this.labelWToS.Size = new System.Drawing.Size(119, 16);
            this.labelWToS.TabIndex = 46;
            this.labelWToS.Text = "Winter to summer";
            // 
            // labelSToW
            // 
            this.labelSToW.AutoSize = true;
            this.labelSToW.BackColor = System.Drawing.Color.Transparent;
            this.labelSToW.Font = new System.Drawing.Font("Arial", 10F);
            this.labelSToW.Location = new System.Drawing.Point(160, 362);
            this.labelSToW.MaximumSize = new System.Drawing.Size(119, 32);
            this.labelSToW.Name = "labelSToW";
            this.labelSToW.Size = new System.Drawing.Size(117, 16);
            this.labelSToW.TabIndex = 45;
            this.labelSToW.Text = "Summer to winter";
            // 
            // labelCalibrate
            // 
            this.labelCalibrate.AutoSize = true;
            this.labelCalibrate.BackColor = System.Drawing.Color.Transparent;
            this.labelCalibrate.Font = new System.Drawing.Font("Arial", 20F);
            this.labelCalibrate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelCalibrate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCalibrate.Location = new System.Drawing.Point(56, 164);
            this.labelCalibrate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCalibrate.Name = "labelCalibrate";
            this.labelCalibrate.Size = new System.Drawing.Size(149, 32);
            this.labelCalibrate.TabIndex = 42;
            this.labelCalibrate.Text = "Calibrate X";
            // 
            // dateTimePickerDateBegin
            // 
            this.dateTimePickerDateBegin.Font = new System.Drawing.Font("Arial", 10F);
            this.dateTimePickerDateBegin.FormatProvider.ShortDatePattern = "dd.MMMM";
            this.dateTimePickerDateBegin.Location = new System.Drawing.Point(285, 290);
            this.dateTimePickerDateBegin.Name = "dateTimePickerDateBegin";
            this.dateTimePickerDateBegin.ShowPickerWeekHeader = false;
            this.dateTimePickerDateBegin.ShowPickerYearInHeader = false;
            this.dateTimePickerDateBegin.Size = new System.Drawing.Size(150, 25);
            this.dateTimePickerDateBegin.TabIndex = 1;
            this.dateTimePickerDateBegin.ValueChanged += new System.EventHandler<CustomControls.CheckDateEventArgs>(this.dateTimePickerDateBegin_ValueChanged);
            // 
            // dateTimePickerDateEnd
            // 
            this.dateTimePickerDateEnd.Font = new System.Drawing.Font("Arial", 10F);
            this.dateTimePickerDateEnd.FormatProvider.ShortDatePattern = "dd.MMMM";
            this.dateTimePickerDateEnd.Location = new System.Drawing.Point(285, 359);
            this.dateTimePickerDateEnd.Name = "dateTimePickerDateEnd";
            this.dateTimePickerDateEnd.ShowPickerWeekHeader = false;
            this.dateTimePickerDateEnd.ShowPickerYearInHeader = false;
            this.dateTimePickerDateEnd.Size = new System.Drawing.Size(150, 25);
            this.dateTimePickerDateEnd.TabIndex = 2;
            this.dateTimePickerDateEnd.ValueChanged += new System.EventHandler<CustomControls.CheckDateEventArgs>(this.dateTimePickerDateEnd_ValueChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(711, 284);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonOk.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonOk.Location = new System.Drawing.Point(605, 284);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 30);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // EnterDST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(935, 517);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.dateTimePickerDateEnd);
            this.Controls.Add(this.dateTimePickerDateBegin);
            this.Controls.Add(this.labelWToS);
            this.Controls.Add(this.labelSToW);
            this.Controls.Add(this.labelCalibrate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EnterDST";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form7";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
