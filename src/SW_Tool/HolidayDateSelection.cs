/*
 * Modal dialog that collects holiday dates into selectedDates and closes with one of three
 * results. OK appends the single range from the two day.month pickers. Ignore means the list was
 * replaced by the dates chosen in a nested Dialog_HolidaysOther. Cancel leaves the list unchanged,
 * so the caller reads selectedDates according to the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    public class HolidayDateSelection : Form
    {
        private IContainer components;
        private Label labelTo;
        private Label labelFrom;
        private Label labelHolidaySetting;
        private DateTimePicker dateTimePickerDateBegin;
        private DateTimePicker dateTimePickerDateEnd;

        private Button buttonCancel;
        private Button buttonOk;
        private Button buttonHolidays;
        private Label labelDayMonthFrom;
        private Label labelDayMonthTo;

        /// <summary>
        /// Starts empty. Each OK click appends one range, while the holiday button swaps in a
        /// different list instance.
        /// </summary>
        internal List<DateRange> selectedDates = new List<DateRange>();
        public HolidayDateSelection()
        {
            this.InitializeComponent();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.UpdateControls();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The pickers show only day and month, so the stored range carries whatever year and time
        /// of day the pickers hold.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.selectedDates.Add(new DateRange(this.dateTimePickerDateBegin.Value, this.dateTimePickerDateEnd.Value));
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, which WinForms applies before Click
        /// handlers run, so resetting to None keeps the form open. Only an OK from the nested
        /// dialog, opened for the current year, replaces selectedDates and closes this form with
        /// Ignore.
        /// </summary>
        private void buttonHolidays_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;

            Dialog_HolidaysOther hday = new Dialog_HolidaysOther(null, string.Empty, DateTime.Now.Year, true, true);

            DialogResult res = hday.ShowDialog();
            if (DialogResult.OK == res)
            {
                this.selectedDates = hday.daysSelected;
                this.DialogResult = DialogResult.Ignore;
            }
            // The nested dialog is disposed only after its selection list has been taken.
            hday.Dispose();
        }


        /// <summary>
        /// For example, begin set to 20.12 while end is 18.12 moves end to 20.12.
        /// </summary>
        private void dateTimePickerDateBegin_ValueChanged(object sender, EventArgs e)
        {
            if (this.dateTimePickerDateBegin.Value > this.dateTimePickerDateEnd.Value)
                this.dateTimePickerDateEnd.Value = this.dateTimePickerDateBegin.Value;
        }

        /// <summary>
        /// An end date earlier than begin is reset to begin, and begin is never moved.
        /// </summary>
        private void dateTimePickerDateEnd_ValueChanged(object sender, EventArgs e)
        {
            if (this.dateTimePickerDateBegin.Value > this.dateTimePickerDateEnd.Value)
                this.dateTimePickerDateEnd.Value = this.dateTimePickerDateBegin.Value;
        }
        private void UpdateControls()
        {
            this.labelHolidaySetting.Text = Program.languageMng.holidayDateRange_header;
            this.labelFrom.Text = Program.languageMng.holidayDateRange_startingHolidayDate;
            this.labelTo.Text = Program.languageMng.holidayDateRange_endingHolidayDate;
            this.buttonOk.Text = Program.languageMng.holidayDateRange_okButton;
            this.buttonCancel.Text = Program.languageMng.holidayDateRange_cancelButton;
            this.buttonHolidays.Text = Program.languageMng.holidayDateRange_fixedHolyButton;
            this.labelDayMonthFrom.Text = Program.languageMng.holidayDateRange_labelDayMonth;
            this.labelDayMonthTo.Text = Program.languageMng.holidayDateRange_labelDayMonth;
        }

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
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.labelHolidaySetting = new System.Windows.Forms.Label();
            this.dateTimePickerDateBegin = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDateEnd = new System.Windows.Forms.DateTimePicker();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonHolidays = new System.Windows.Forms.Button();
            this.labelDayMonthFrom = new System.Windows.Forms.Label();
            this.labelDayMonthTo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.BackColor = System.Drawing.Color.Transparent;
            this.labelTo.Font = new System.Drawing.Font("Arial", 10F);
            this.labelTo.Location = new System.Drawing.Point(163, 362);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(75, 16);
            this.labelTo.TabIndex = 0;
            this.labelTo.Text = "Holiday To";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.BackColor = System.Drawing.Color.Transparent;
            this.labelFrom.Font = new System.Drawing.Font("Arial", 10F);
            this.labelFrom.Location = new System.Drawing.Point(163, 292);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(91, 16);
            this.labelFrom.TabIndex = 0;
            this.labelFrom.Text = "Holiday From";
            // 
            // labelHolidaySetting
            // 
            this.labelHolidaySetting.AutoSize = true;
            this.labelHolidaySetting.BackColor = System.Drawing.Color.Transparent;
            this.labelHolidaySetting.Font = new System.Drawing.Font("Arial", 20F);
            this.labelHolidaySetting.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHolidaySetting.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHolidaySetting.Location = new System.Drawing.Point(56, 164);
            this.labelHolidaySetting.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHolidaySetting.Name = "labelHolidaySetting";
            this.labelHolidaySetting.Size = new System.Drawing.Size(212, 32);
            this.labelHolidaySetting.TabIndex = 0;
            this.labelHolidaySetting.Text = "Holiday Settings";
            // 
            // dateTimePickerDateBegin
            // 
            this.dateTimePickerDateBegin.CustomFormat = "dd.MM";
            this.dateTimePickerDateBegin.Font = new System.Drawing.Font("Arial", 10F);
            this.dateTimePickerDateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDateBegin.Location = new System.Drawing.Point(285, 290);
            this.dateTimePickerDateBegin.Name = "dateTimePickerDateBegin";
            this.dateTimePickerDateBegin.ShowUpDown = true;
            this.dateTimePickerDateBegin.Size = new System.Drawing.Size(65, 23);
            this.dateTimePickerDateBegin.TabIndex = 1;
            this.dateTimePickerDateBegin.ValueChanged += new System.EventHandler(this.dateTimePickerDateBegin_ValueChanged);
            // 
            // dateTimePickerDateEnd
            // 
            this.dateTimePickerDateEnd.CustomFormat = "dd.MM";
            this.dateTimePickerDateEnd.Font = new System.Drawing.Font("Arial", 10F);
            this.dateTimePickerDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDateEnd.Location = new System.Drawing.Point(285, 359);
            this.dateTimePickerDateEnd.Name = "dateTimePickerDateEnd";
            this.dateTimePickerDateEnd.ShowUpDown = true;
            this.dateTimePickerDateEnd.Size = new System.Drawing.Size(65, 23);
            this.dateTimePickerDateEnd.TabIndex = 2;
            this.dateTimePickerDateEnd.ValueChanged += new System.EventHandler(this.dateTimePickerDateEnd_ValueChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(786, 284);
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
            this.buttonOk.Location = new System.Drawing.Point(680, 284);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 30);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonHolidays
            // 
            this.buttonHolidays.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonHolidays.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonHolidays.Font = new System.Drawing.Font("Arial", 10F);
            this.buttonHolidays.Location = new System.Drawing.Point(675, 336);
            this.buttonHolidays.Name = "buttonHolidays";
            this.buttonHolidays.Size = new System.Drawing.Size(211, 30);
            this.buttonHolidays.TabIndex = 5;
            this.buttonHolidays.Text = "Feste Feiertage";
            this.buttonHolidays.UseVisualStyleBackColor = false;
            this.buttonHolidays.Click += new System.EventHandler(this.buttonHolidays_Click);
            // 
            // labelDayMonthFrom
            // 
            this.labelDayMonthFrom.AutoSize = true;
            this.labelDayMonthFrom.BackColor = System.Drawing.Color.Transparent;
            this.labelDayMonthFrom.Font = new System.Drawing.Font("Arial", 10F);
            this.labelDayMonthFrom.Location = new System.Drawing.Point(282, 271);
            this.labelDayMonthFrom.Name = "labelDayMonthFrom";
            this.labelDayMonthFrom.Size = new System.Drawing.Size(54, 16);
            this.labelDayMonthFrom.TabIndex = 0;
            this.labelDayMonthFrom.Text = "DD.MM";
            // 
            // labelDayMonthTo
            // 
            this.labelDayMonthTo.AutoSize = true;
            this.labelDayMonthTo.BackColor = System.Drawing.Color.Transparent;
            this.labelDayMonthTo.Font = new System.Drawing.Font("Arial", 10F);
            this.labelDayMonthTo.Location = new System.Drawing.Point(282, 340);
            this.labelDayMonthTo.Name = "labelDayMonthTo";
            this.labelDayMonthTo.Size = new System.Drawing.Size(54, 16);
            this.labelDayMonthTo.TabIndex = 0;
            this.labelDayMonthTo.Text = "DD.MM";
            // 
            // HolidayDateSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(935, 517);
            this.Controls.Add(this.buttonHolidays);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.dateTimePickerDateEnd);
            this.Controls.Add(this.dateTimePickerDateBegin);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.labelDayMonthTo);
            this.Controls.Add(this.labelDayMonthFrom);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.labelHolidaySetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HolidayDateSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form7";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


}
