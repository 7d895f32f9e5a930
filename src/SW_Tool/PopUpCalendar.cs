/*
 * Edits a program's dates as three DateRange lists plus eight weekday flags, and holds the result
 * in weekdays and those public lists. The constructor sorts the incoming ranges, builds the
 * weekday boxes and sets the year. Every change to the lists goes through ShowDates, which
 * rebuilds the bolded days and enables Apply. The annually flag, read through DayKey, decides once
 * whether days compare with or without their year. Only Apply copies the boxes back into weekdays,
 * so Cancel and Delete leave the flags as they were given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// The dates and weekdays of an annual program. The calendar shows one year; selecting days
    /// adds them as a range, and selecting days that a chosen range or holiday covers removes
    /// those instead. The holidays button adds a day.month range or holidays through
    /// HolidayDateSelection. Apply gives OK, Cancel gives Cancel, and Delete, shown only for an
    /// existing program, gives Ignore.
    /// </summary>
    internal class PopUpCalendar : Form
    {
        /// <summary>Monday to Sunday, then the all-days flag that is set when all seven are.</summary>
        public int[] weekdays = new int[8];
        /// <summary>Holidays with a country: floating ones, fixed ones (fixedDay) and plain dates.</summary>
        public List<DateRange> floatingHolidays = new List<DateRange>(), fixedHolidays = new List<DateRange>(), selectedDates = new List<DateRange>();
        // A program that repeats every year: its days are shown and matched in every year.
        private bool annually;
        /// <summary>
        /// Indexes 0 to 6 are the days of the week and 7 is the all-days box, in the same order as
        /// weekdays and g11n_DaysOfWeek.
        /// </summary>
        private CheckBox[] dayCheckBoxes = new CheckBox[8];
        private IContainer components;
        private Label labelHeader;
        private Label labelYear;
        private NumericUpDown numericUpDownYear;
        private MonthCalendar monthCalendar;
        private GroupBox groupBoxWeekDays;
        private Button buttonHolidays;
        private Button buttonDelete;
        private Button buttonApply;
        private Button buttonCancel;

        /// <summary>
        /// dateRanges (null for a new program) are sorted into the three lists by country and
        /// fixedDay; weekdays holds the eight flags as 0 or 1. The calendar opens at the year of
        /// the first range, or at the current year.
        /// </summary>
        internal PopUpCalendar(List<DateRange> dateRanges, int[] weekdays, bool annually, bool newEvent)
        {
            this.InitializeComponent();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.annually = annually;
            // weekdays must have exactly eight items: a longer array fails in CopyTo, and a
            // shorter one fails at the Checked line below.
            weekdays.CopyTo(this.weekdays, 0);
            for (int i = 0; i < this.dayCheckBoxes.Length; i++)
            {
                CheckBox box = new CheckBox();
                box.AutoSize = true;
                // Boxes stack 26 pixels apart, which puts the eighth at y 207, inside the 240-high
                // group box.
                box.Location = new Point(15, 25 + 26 * i);
                box.Checked = 1 == weekdays[i];
                this.groupBoxWeekDays.Controls.Add(box);
                this.dayCheckBoxes[i] = box;
            }
            // Handlers are attached only after Checked is set, so the initial flags do not fire
            // them. The all-days box listens to Click rather than CheckedChanged, so unchecking
            // one day, which unchecks it, does not in turn uncheck all seven.
            for (int i = 0; i < 7; i++)
                this.dayCheckBoxes[i].CheckedChanged += new EventHandler(this.dayCheckBox_CheckedChanged);
            this.dayCheckBoxes[7].Click += new EventHandler(this.dailyCheckBox_Click);
            this.UpdateControls();
            foreach (DateRange range in dateRanges ?? new List<DateRange>())
                (string.IsNullOrEmpty(range.country) ? this.selectedDates : range.fixedDay ? this.fixedHolidays : this.floatingHolidays).Add(range);
            this.buttonDelete.Visible = !newEvent;
            // Setting Value raises ValueChanged only when it differs from the designer's 2000, so
            // the handler is called explicitly below. A first range outside 2000 to 2255 makes
            // this line throw.
            this.numericUpDownYear.Value = null == dateRanges || 0 == dateRanges.Count ? DateTime.Now.Year : dateRanges[0].from.Year;
            this.numericUpDownYear_ValueChanged(null, null);
            this.ShowDates();
        }

        private void numericUpDownYear_ValueChanged(object sender, EventArgs e)
        {
            int year = (int)this.numericUpDownYear.Value;
            // MinDate is dropped first so that the new MaxDate never falls below the old MinDate,
            // which MonthCalendar rejects. For example, going from 2030 to 2020 would otherwise
            // put MaxDate 2020-12-31 under MinDate 2030-01-01.
            this.monthCalendar.MinDate = DateTimePicker.MinimumDateTime;
            this.monthCalendar.MaxDate = new DateTime(year, 12, 31);
            this.monthCalendar.MinDate = new DateTime(year, 1, 1);
            this.monthCalendar.SetDate(new DateTime(year, 1, 1));
        }

        // Days compare as yyyymmdd, or as mmdd for a program that repeats every year.
        private int DayKey(DateTime day)
        {
            // For example, 5 March 2024 gives 20240305, or 305 when annually is set, so it matches
            // 5 March of any year.
            return (this.annually ? 0 : day.Year * 10000) + day.Month * 100 + day.Day;
        }

        private void monthCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            int removed = 0;
            // Ranges in all three lists that overlap the selection even partly are removed whole;
            // for example, selecting 10 May drops a chosen range of 8 to 12 May. Only a selection
            // that overlaps nothing is added as a new range.
            foreach (List<DateRange> list in new List<DateRange>[] { this.selectedDates, this.fixedHolidays, this.floatingHolidays })
                removed += list.RemoveAll(d => this.DayKey(d.from) <= this.DayKey(e.End) && this.DayKey(d.to) >= this.DayKey(e.Start));
            if (0 == removed)
                this.selectedDates.Add(new DateRange(e.Start.Date, e.End.Date));
            this.ShowDates();
        }

        /// <summary>Bolds every chosen day; Apply needs at least one.</summary>
        private void ShowDates()
        {
            List<DateTime> days = new List<DateTime>();
            foreach (List<DateRange> list in new List<DateRange>[] { this.selectedDates, this.fixedHolidays, this.floatingHolidays })
            {
                foreach (DateRange range in list)
                {
                    // Each range includes both of its ends, so a one-day range adds exactly one
                    // day.
                    for (DateTime day = range.from.Date; day <= range.to.Date; day = day.AddDays(1))
                        days.Add(day);
                }
            }
            // AnnuallyBoldedDates bolds by month and day, so the year of each listed day does not
            // matter.
            if (this.annually)
                this.monthCalendar.AnnuallyBoldedDates = days.ToArray();
            else
                this.monthCalendar.BoldedDates = days.ToArray();
            this.buttonApply.Enabled = 0 < days.Count;
        }

        private void dayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The all-days box is checked exactly when all seven day boxes are. Setting it here
            // fires no handler, because it listens only to Click.
            this.dayCheckBoxes[7].Checked = Array.TrueForAll(this.dayCheckBoxes, box => box == this.dayCheckBoxes[7] || box.Checked);
        }

        private void dailyCheckBox_Click(object sender, EventArgs e)
        {
            // Click comes after the box has toggled, so Checked already holds the new state. Each
            // day box set below fires dayCheckBox_CheckedChanged, which can clear the all-days box
            // midway, but it agrees again once the seventh day box is set.
            bool all = this.dayCheckBoxes[7].Checked;
            for (int i = 0; i < 7; i++)
                this.dayCheckBoxes[i].Checked = all;
        }

        /// <summary>
        /// A day.month range is put into the year shown; holidays are added once each, fixed and
        /// floating apart.
        /// </summary>
        private void buttonHolidays_Click(object sender, EventArgs e)
        {
            HolidayDateSelection dialog = new HolidayDateSelection();
            DialogResult result = dialog.ShowDialog();
            if (DialogResult.OK == result)
            {
                // An OK result is taken to carry at least one range.
                DateRange range = dialog.selectedDates[0];
                // The range is moved into the shown year, keeping its day and month; for example,
                // 24.12 to 26.12 of 2000 becomes 24.12 to 26.12 of 2025. AddYears turns 29
                // February into 28 February in a year that is not a leap year.
                int shift = (int)this.numericUpDownYear.Value - range.from.Year;
                this.selectedDates.Add(new DateRange(range.from.Date.AddYears(shift), range.to.Date.AddYears(shift)));
            }
            else if (DialogResult.Ignore == result)
            {
                foreach (DateRange holiday in dialog.selectedDates)
                {
                    List<DateRange> list = holiday.fixedDay ? this.fixedHolidays : this.floatingHolidays;
                    // A holiday counts as already present when its country, name and start date
                    // all match, so choosing the same holidays twice changes nothing.
                    if (!list.Exists(d => d.country == holiday.country && d.holidayName == holiday.holidayName && d.from == holiday.from))
                        list.Add(holiday);
                }
            }
            this.ShowDates();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // All eight boxes are written, including the all-days flag at index 7.
            for (int i = 0; i < this.weekdays.Length; i++)
                this.weekdays[i] = this.dayCheckBoxes[i].Checked ? 1 : 0;
            // Setting DialogResult closes the modal form with that result.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void UpdateControls()
        {
            // These texts replace the designer's English defaults, and the day boxes get their
            // only text here.
            this.labelHeader.Text = Program.languageMng.popUpCalendar_header;
            this.labelYear.Text = Program.languageMng.popUpCalendar_labelYear;
            this.groupBoxWeekDays.Text = Program.languageMng.popUpCalendar_groupBoxWeekDays;
            this.buttonHolidays.Text = Program.languageMng.popUpCalendar_buttonHolidays;
            this.buttonApply.Text = Program.languageMng.popUpCalendar_buttonApply;
            this.buttonCancel.Text = Program.languageMng.popUpCalendar_buttonCancel;
            this.buttonDelete.Text = Program.languageMng.g11n_Delete;
            for (int i = 0; i < this.dayCheckBoxes.Length; i++)
                this.dayCheckBoxes[i].Text = Program.languageMng.g11n_DaysOfWeek[i];
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the check keeps disposal
            // from touching a null container.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelYear = new System.Windows.Forms.Label();
            this.numericUpDownYear = new System.Windows.Forms.NumericUpDown();
            this.monthCalendar = new System.Windows.Forms.MonthCalendar();
            this.groupBoxWeekDays = new System.Windows.Forms.GroupBox();
            this.buttonHolidays = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownYear).BeginInit();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelHeader.Font = new System.Drawing.Font("Arial", 20F);
            this.labelHeader.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHeader.Location = new System.Drawing.Point(30, 135);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(200, 32);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Annual calendar";
            // 
            // labelYear
            // 
            this.labelYear.AutoSize = true;
            this.labelYear.BackColor = System.Drawing.Color.Transparent;
            this.labelYear.Location = new System.Drawing.Point(30, 187);
            this.labelYear.Name = "labelYear";
            this.labelYear.Size = new System.Drawing.Size(40, 16);
            this.labelYear.TabIndex = 0;
            this.labelYear.Text = "Year";
            // 
            // numericUpDownYear
            // 
            this.numericUpDownYear.Location = new System.Drawing.Point(100, 185);
            this.numericUpDownYear.Maximum = new decimal(new int[] { 2255, 0, 0, 0 });
            this.numericUpDownYear.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownYear.Name = "numericUpDownYear";
            this.numericUpDownYear.Size = new System.Drawing.Size(70, 23);
            this.numericUpDownYear.TabIndex = 1;
            this.numericUpDownYear.Value = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownYear.ValueChanged += new System.EventHandler(this.numericUpDownYear_ValueChanged);
            // 
            // monthCalendar
            // 
            this.monthCalendar.CalendarDimensions = new System.Drawing.Size(4, 3);
            this.monthCalendar.Location = new System.Drawing.Point(30, 220);
            this.monthCalendar.MaxSelectionCount = 366;
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.ShowToday = false;
            this.monthCalendar.TabIndex = 2;
            this.monthCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateSelected);
            // 
            // groupBoxWeekDays
            // 
            this.groupBoxWeekDays.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxWeekDays.Location = new System.Drawing.Point(870, 220);
            this.groupBoxWeekDays.Name = "groupBoxWeekDays";
            this.groupBoxWeekDays.Size = new System.Drawing.Size(180, 240);
            this.groupBoxWeekDays.TabIndex = 3;
            this.groupBoxWeekDays.TabStop = false;
            this.groupBoxWeekDays.Text = "Weekdays";
            // 
            // buttonHolidays
            // 
            this.buttonHolidays.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonHolidays.Location = new System.Drawing.Point(870, 475);
            this.buttonHolidays.Name = "buttonHolidays";
            this.buttonHolidays.Size = new System.Drawing.Size(180, 30);
            this.buttonHolidays.TabIndex = 4;
            this.buttonHolidays.Text = "Holidays";
            this.buttonHolidays.UseVisualStyleBackColor = false;
            this.buttonHolidays.Click += new System.EventHandler(this.buttonHolidays_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonDelete.Location = new System.Drawing.Point(870, 515);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(180, 30);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonApply.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonApply.Location = new System.Drawing.Point(870, 620);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(85, 30);
            this.buttonApply.TabIndex = 6;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = false;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(965, 620);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 30);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // PopUpCalendar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1070, 680);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonHolidays);
            this.Controls.Add(this.groupBoxWeekDays);
            this.Controls.Add(this.monthCalendar);
            this.Controls.Add(this.numericUpDownYear);
            this.Controls.Add(this.labelYear);
            this.Controls.Add(this.labelHeader);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopUpCalendar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Annual calendar";
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownYear).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
