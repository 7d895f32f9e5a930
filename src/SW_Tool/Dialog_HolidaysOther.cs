using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Lists the public holidays of a country for one year (HolidaysForCountry) and lets the user
    /// tick them. A holiday of the fixed file counts as fixed, one of Holidays_floating.csv as floating.
    /// The buttons tick all fixed, all floating, none or all of them.
    /// </summary>
    internal class Dialog_HolidaysOther : Form
    {
        /// <summary>
        /// Filled by OK with the ticked holidays: a fixed one with fixedDay set, a floating one
        /// without; both with country and holidayName, and from = to = its date in the year.
        /// </summary>
        public List<DateRange> daysSelected = new List<DateRange>();
        private List<DateRange> preselected;
        private int year;
        private bool showFixed, showFloating;
        private IContainer components;
        private GroupBox groupBoxCountry;
        private ComboBox comboBoxCountry;
        private GroupBox groupBoxPublicHolidays;
        private ListView listViewHolidays;
        private ColumnHeader columnName;
        private ColumnHeader columnDate;
        private ColumnHeader columnDateShort;
        private Button buttonFixed;
        private Button buttonFloat;
        private Button buttonNone;
        private Button buttonAll;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// preselected (may be null) are ticked where country and name match. An empty country
        /// starts at the configured holiday country. showFixed and showFloating say which kinds
        /// of holiday are listed.
        /// </summary>
        internal Dialog_HolidaysOther(List<DateRange> preselected, string country, int year, bool showFixed, bool showFloating)
        {
            this.InitializeComponent();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.UpdateControls();
            this.preselected = preselected ?? new List<DateRange>();
            this.year = year;
            this.showFixed = this.buttonFixed.Enabled = showFixed;
            this.showFloating = this.buttonFloat.Enabled = showFloating;
            foreach (HolidaysForCountry holidays in Program.mainDialog.holidayMng)
                this.comboBoxCountry.Items.Add(holidays.countryName);
            this.comboBoxCountry.SelectedItem = string.IsNullOrEmpty(country) ? Program.configMng.holidayCountry : country;
            if (this.comboBoxCountry.SelectedIndex < 0 && this.comboBoxCountry.Items.Count > 0)
                this.comboBoxCountry.SelectedIndex = 0;
        }

        private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            string country = (string)this.comboBoxCountry.SelectedItem;
            List<DateRange> holidays = new List<DateRange>();
            foreach (HolidayCalculation hc in new HolidaysForCountry("Holidays_fixed.csv", this.year, country).holydays)
            {
                DateTime date = new DateTime(hc.Year, hc.Month, hc.Day);
                if (hc.fixedDay && this.showFixed)
                    holidays.Add(new DateRange(date, date, true, country, hc.Name, true));
                else if (!hc.fixedDay && this.showFloating)
                    holidays.Add(new DateRange(date, date, country, hc.Name, true));
            }
            holidays.Sort((a, b) => a.from.CompareTo(b.from));
            this.listViewHolidays.Items.Clear();
            foreach (DateRange holiday in holidays)
            {
                ListViewItem item = new ListViewItem(new string[] { holiday.holidayName, holiday.from.ToString("dd.MM.yyyy"), holiday.from.ToString("dd.MM") });
                item.Tag = holiday;
                item.Checked = this.preselected.Exists(d => d.country == country && d.holidayName == holiday.holidayName);
                this.listViewHolidays.Items.Add(item);
            }
        }

        private void TickHolidays(bool? fixedDay, bool tick)
        {
            foreach (ListViewItem item in this.listViewHolidays.Items)
            {
                if (fixedDay == null || ((DateRange)item.Tag).fixedDay == fixedDay)
                    item.Checked = tick;
            }
        }

        private void buttonFixed_Click(object sender, EventArgs e)
        {
            this.TickHolidays(true, true);
        }

        private void buttonFloat_Click(object sender, EventArgs e)
        {
            this.TickHolidays(false, true);
        }

        private void buttonNone_Click(object sender, EventArgs e)
        {
            this.TickHolidays(null, false);
        }

        private void buttonAll_Click(object sender, EventArgs e)
        {
            this.TickHolidays(null, true);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.daysSelected.Clear();
            foreach (ListViewItem item in this.listViewHolidays.CheckedItems)
                this.daysSelected.Add((DateRange)item.Tag);
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void UpdateControls()
        {
            this.groupBoxCountry.Text = Program.languageMng.holidayOther_groupBoxCountry;
            this.groupBoxPublicHolidays.Text = Program.languageMng.holidayOther_groupBoxPublicHolidays;
            this.buttonFixed.Text = Program.languageMng.holidayOther_buttonFixed;
            this.buttonFloat.Text = Program.languageMng.holidayOther_buttonFloat;
            this.buttonNone.Text = Program.languageMng.holidayOther_buttonNone;
            this.buttonAll.Text = Program.languageMng.holidayOther_buttonAll;
            this.buttonOk.Text = Program.languageMng.holidayOther_buttonOk;
            this.buttonCancel.Text = Program.languageMng.holidayOther_buttonCancel;
            this.columnName.Text = Program.languageMng.holidayOther_headerName;
            this.columnDate.Text = Program.languageMng.holidayOther_headerDateAndFormat;
            this.columnDateShort.Text = Program.languageMng.holidayOther_headerDateShort;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxCountry = new System.Windows.Forms.GroupBox();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.groupBoxPublicHolidays = new System.Windows.Forms.GroupBox();
            this.listViewHolidays = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.columnDateShort = new System.Windows.Forms.ColumnHeader();
            this.buttonFixed = new System.Windows.Forms.Button();
            this.buttonFloat = new System.Windows.Forms.Button();
            this.buttonNone = new System.Windows.Forms.Button();
            this.buttonAll = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxCountry.SuspendLayout();
            this.groupBoxPublicHolidays.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCountry
            // 
            this.groupBoxCountry.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxCountry.Controls.Add(this.comboBoxCountry);
            this.groupBoxCountry.Location = new System.Drawing.Point(56, 150);
            this.groupBoxCountry.Name = "groupBoxCountry";
            this.groupBoxCountry.Size = new System.Drawing.Size(560, 55);
            this.groupBoxCountry.TabIndex = 0;
            this.groupBoxCountry.TabStop = false;
            this.groupBoxCountry.Text = "Country";
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountry.Location = new System.Drawing.Point(10, 20);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(540, 24);
            this.comboBoxCountry.TabIndex = 0;
            this.comboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountry_SelectedIndexChanged);
            // 
            // groupBoxPublicHolidays
            // 
            this.groupBoxPublicHolidays.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPublicHolidays.Controls.Add(this.listViewHolidays);
            this.groupBoxPublicHolidays.Controls.Add(this.buttonFixed);
            this.groupBoxPublicHolidays.Controls.Add(this.buttonFloat);
            this.groupBoxPublicHolidays.Controls.Add(this.buttonNone);
            this.groupBoxPublicHolidays.Controls.Add(this.buttonAll);
            this.groupBoxPublicHolidays.Location = new System.Drawing.Point(56, 215);
            this.groupBoxPublicHolidays.Name = "groupBoxPublicHolidays";
            this.groupBoxPublicHolidays.Size = new System.Drawing.Size(560, 290);
            this.groupBoxPublicHolidays.TabIndex = 1;
            this.groupBoxPublicHolidays.TabStop = false;
            this.groupBoxPublicHolidays.Text = "Public holidays";
            // 
            // listViewHolidays
            // 
            this.listViewHolidays.CheckBoxes = true;
            this.listViewHolidays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnName, this.columnDate, this.columnDateShort });
            this.listViewHolidays.FullRowSelect = true;
            this.listViewHolidays.Location = new System.Drawing.Point(10, 20);
            this.listViewHolidays.Name = "listViewHolidays";
            this.listViewHolidays.Size = new System.Drawing.Size(540, 225);
            this.listViewHolidays.TabIndex = 0;
            this.listViewHolidays.UseCompatibleStateImageBehavior = false;
            this.listViewHolidays.View = System.Windows.Forms.View.Details;
            this.columnName.Text = "Name";
            this.columnName.Width = 250;
            this.columnDate.Text = "Date";
            this.columnDate.Width = 190;
            this.columnDateShort.Text = "dd.MM";
            this.columnDateShort.Width = 70;
            // 
            // buttonFixed
            // 
            this.buttonFixed.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonFixed.Location = new System.Drawing.Point(10, 252);
            this.buttonFixed.Name = "buttonFixed";
            this.buttonFixed.Size = new System.Drawing.Size(125, 28);
            this.buttonFixed.TabIndex = 1;
            this.buttonFixed.Text = "Fixed";
            this.buttonFixed.UseVisualStyleBackColor = false;
            this.buttonFixed.Click += new System.EventHandler(this.buttonFixed_Click);
            // 
            // buttonFloat
            // 
            this.buttonFloat.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonFloat.Location = new System.Drawing.Point(148, 252);
            this.buttonFloat.Name = "buttonFloat";
            this.buttonFloat.Size = new System.Drawing.Size(125, 28);
            this.buttonFloat.TabIndex = 2;
            this.buttonFloat.Text = "Floating";
            this.buttonFloat.UseVisualStyleBackColor = false;
            this.buttonFloat.Click += new System.EventHandler(this.buttonFloat_Click);
            // 
            // buttonNone
            // 
            this.buttonNone.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonNone.Location = new System.Drawing.Point(286, 252);
            this.buttonNone.Name = "buttonNone";
            this.buttonNone.Size = new System.Drawing.Size(125, 28);
            this.buttonNone.TabIndex = 3;
            this.buttonNone.Text = "None";
            this.buttonNone.UseVisualStyleBackColor = false;
            this.buttonNone.Click += new System.EventHandler(this.buttonNone_Click);
            // 
            // buttonAll
            // 
            this.buttonAll.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonAll.Location = new System.Drawing.Point(424, 252);
            this.buttonAll.Name = "buttonAll";
            this.buttonAll.Size = new System.Drawing.Size(125, 28);
            this.buttonAll.TabIndex = 4;
            this.buttonAll.Text = "All";
            this.buttonAll.UseVisualStyleBackColor = false;
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonOk.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonOk.Location = new System.Drawing.Point(680, 284);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 30);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = SW_Tool.Properties.Settings.Default.message_ok;
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(786, 284);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Dialog_HolidaysOther
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(935, 517);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxPublicHolidays);
            this.Controls.Add(this.groupBoxCountry);
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Dialog_HolidaysOther";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Holidays";
            this.groupBoxCountry.ResumeLayout(false);
            this.groupBoxPublicHolidays.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
