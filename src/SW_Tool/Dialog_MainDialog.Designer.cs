namespace SW_Tool
{
    partial class Dialog_MainDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromTaxxiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromTalentoLANPlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toTaxxiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toTalentoLANPlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pulseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setTimerSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.priorityTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.talentoLANPlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatTaxxiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forDIGIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forTTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelAppState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelProgramsNo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelSystemTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.programsTabControl = new System.Windows.Forms.TabControl();
            this.weeklyTabPage = new System.Windows.Forms.TabPage();
            this.weeklyTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.weeklyToolbarPanel = new System.Windows.Forms.Panel();
            this.timerTypeLabel = new System.Windows.Forms.Label();
            this.weeklyResolutionDomainUpDown = new System.Windows.Forms.DomainUpDown();
            this.resolutionLabel = new System.Windows.Forms.Label();
            this.holidayCheckBox = new System.Windows.Forms.CheckBox();
            this.cycleButton = new System.Windows.Forms.Button();
            this.pulseButton = new System.Windows.Forms.Button();
            this.onOffButton = new System.Windows.Forms.Button();
            this.weeklyChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.weeklyChannelCheckBox1 = new System.Windows.Forms.CheckBox();
            this.weeklyGraphDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewWeeklyHeader = new System.Windows.Forms.DataGridView();
            this.EventColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.starTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pulseDurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cyclePeriodColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.daysOfWeekColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weeklyTableDataGridView = new System.Windows.Forms.DataGridView();
            this.weeklyNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endHourColumn = new DateTimePickerColumn();
            this.ColumnPulseDay = new DateTimePickerColumn();
            this.pulseHourColumn = new DateTimePickerColumn();
            this.cycleDayColumn = new DateTimePickerColumn();
            this.cycleHourColumn = new DateTimePickerColumn();
            this.mondayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tuesdayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.wednesdayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.thursdayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fridayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.saturdayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sundayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dailyColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.annualTabPage = new System.Windows.Forms.TabPage();
            this.annualTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelfunc = new System.Windows.Forms.Label();
            this.onOffButtonAnnual = new System.Windows.Forms.Button();
            this.buttonAnnualOff = new System.Windows.Forms.Button();
            this.pulseButtonAnnual = new System.Windows.Forms.Button();
            this.cycleButtonAnnual = new System.Windows.Forms.Button();
            this.annualToolbarPanel = new System.Windows.Forms.Panel();
            this.annualTimerTypeLabel = new System.Windows.Forms.Label();
            this.annualResolutionDomainUpDown = new System.Windows.Forms.DomainUpDown();
            this.annualResolutionLabel = new System.Windows.Forms.Label();
            this.annualChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.annualChannelCheckBox1 = new System.Windows.Forms.CheckBox();
            this.annualGraphDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewAnnualHeader = new System.Windows.Forms.DataGridView();
            this.groupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timeEndColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.durationPulseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.periodCycleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAnnualDayOFWeek = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOnlyYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.annualTableDataGridView = new System.Windows.Forms.DataGridView();
            this.annualNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Event_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTimeHourColumn = new DateTimePickerColumn();
            this.endTimeHourColumn = new DateTimePickerColumn();
            this.ColumnDayPulse = new DateTimePickerColumn();
            this.minutePulseColumn = new DateTimePickerColumn();
            this.dayCycleColumn = new DateTimePickerColumn();
            this.minuteCycleColumn = new DateTimePickerColumn();
            this.ColumnAnnualMon = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAnnualTue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAnnualWed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAnnualThu = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAnnualFri = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAnnualSat = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAnnualSun = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnAnnualDaily = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnOnlyThisYear = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.astroTabPage = new System.Windows.Forms.TabPage();
            this.astroTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.astroTimerTypeLabel = new System.Windows.Forms.Label();
            this.astroChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.astroChannelCheckBox1 = new System.Windows.Forms.CheckBox();
            this.groupBoxDateRange = new System.Windows.Forms.GroupBox();
            this.checkBoxDaily = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.labelDaily = new System.Windows.Forms.Label();
            this.labelSunday = new System.Windows.Forms.Label();
            this.labelSaturday = new System.Windows.Forms.Label();
            this.labelFriday = new System.Windows.Forms.Label();
            this.labelThursday = new System.Windows.Forms.Label();
            this.labelWednesday = new System.Windows.Forms.Label();
            this.labelTuesday = new System.Windows.Forms.Label();
            this.labelMonday = new System.Windows.Forms.Label();
            this.labelDaysInterval = new System.Windows.Forms.Label();
            this.daysIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.toDateTimePicker = new CustomControls.DatePicker();
            this.To_label = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new CustomControls.DatePicker();
            this.From_label = new System.Windows.Forms.Label();
            this.labelDateRangeExplantion = new System.Windows.Forms.Label();
            this.groupBoxOffset = new System.Windows.Forms.GroupBox();
            this.domainUpDownSunsetMinute = new System.Windows.Forms.DomainUpDown();
            this.domainUpDownSunsetHour = new System.Windows.Forms.DomainUpDown();
            this.buttonOffsetSunset = new System.Windows.Forms.Button();
            this.textBoxOffsetSunset = new System.Windows.Forms.TextBox();
            this.Sunsetlabel = new System.Windows.Forms.Label();
            this.domainUpDownSunriseMinute = new System.Windows.Forms.DomainUpDown();
            this.domainUpDownSunriseHour = new System.Windows.Forms.DomainUpDown();
            this.buttonOffsetSunrise = new System.Windows.Forms.Button();
            this.textBoxOffsetSunrise = new System.Windows.Forms.TextBox();
            this.Sunriselabel = new System.Windows.Forms.Label();
            this.labelOffsetMinute = new System.Windows.Forms.Label();
            this.labelOffsetHour = new System.Windows.Forms.Label();
            this.groupBoxProgram = new System.Windows.Forms.GroupBox();
            this.sunsetProgramComboBox = new System.Windows.Forms.ComboBox();
            this.labelSunset = new System.Windows.Forms.Label();
            this.sunriseProgramComboBox = new System.Windows.Forms.ComboBox();
            this.labelSunrise = new System.Windows.Forms.Label();
            this.saveProgramButton = new System.Windows.Forms.Button();
            this.groupBoxNigthOffperiod = new System.Windows.Forms.GroupBox();
            this.labelNightOnMinute = new System.Windows.Forms.Label();
            this.domainUpDownNightOnMinute = new System.Windows.Forms.DomainUpDown();
            this.labelNightOnHour = new System.Windows.Forms.Label();
            this.domainUpDownNightOnHour = new System.Windows.Forms.DomainUpDown();
            this.checkBoxOnNightReduction = new System.Windows.Forms.CheckBox();
            this.labelNightOffMinute = new System.Windows.Forms.Label();
            this.domainUpDownNightOffMinute = new System.Windows.Forms.DomainUpDown();
            this.labelNightOffHour = new System.Windows.Forms.Label();
            this.domainUpDownNightOffHour = new System.Windows.Forms.DomainUpDown();
            this.labelOff = new System.Windows.Forms.Label();
            this.radioButtonYesNigthOffperiod = new System.Windows.Forms.RadioButton();
            this.radioButtonNoNigthOffperiod = new System.Windows.Forms.RadioButton();
            this.groupBoxLocation = new System.Windows.Forms.GroupBox();
            this.comboBoxCity = new System.Windows.Forms.ComboBox();
            this.labelCity = new System.Windows.Forms.Label();
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.labelCountry = new System.Windows.Forms.Label();
            this.groupBoxCoordinates = new System.Windows.Forms.GroupBox();
            this.latitudeMinutesTextBox = new System.Windows.Forms.TextBox();
            this.latitudeDegreesTextBox = new System.Windows.Forms.TextBox();
            this.Latitudelabel = new System.Windows.Forms.Label();
            this.longitudeMinutesTextBox = new System.Windows.Forms.TextBox();
            this.longitudeDegreesTextBox = new System.Windows.Forms.TextBox();
            this.Longitudelabel = new System.Windows.Forms.Label();
            this.deleteProgramButton = new System.Windows.Forms.Button();
            this.groupBoxTimeZone = new System.Windows.Forms.GroupBox();
            this.timeZoneDomainUpDown = new System.Windows.Forms.DomainUpDown();
            this.buttonTimeZone = new System.Windows.Forms.Button();
            this.textBoxTimeZone = new System.Windows.Forms.TextBox();
            this.labelTimeZoneMinute = new System.Windows.Forms.Label();
            this.labelTimeZoneHour = new System.Windows.Forms.Label();
            this.groupBoxDst = new System.Windows.Forms.GroupBox();
            this.dateTimePickerEnd = new CustomControls.DatePicker();
            this.labelEnd = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new CustomControls.DatePicker();
            this.labelStart = new System.Windows.Forms.Label();
            this.radioButtonCalibrate = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.labelUeAndUsa = new System.Windows.Forms.Label();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.dataGridViewAstroHeader = new System.Windows.Forms.DataGridView();
            this.ColumnDateRb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOffsetb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNightOffb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProgramb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.astroTableDataGridView = new System.Windows.Forms.DataGridView();
            this.astroNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSunrise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSunset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nigthOffPeriodOffColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nigthOffPeriodOnColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSunriseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSunsetType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.holidayTabPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelHoliday = new System.Windows.Forms.TableLayoutPanel();
            this.holidayToolbarPanel = new System.Windows.Forms.Panel();
            this.labelTimerTyp = new System.Windows.Forms.Label();
            this.domainUpDownTimeRes = new System.Windows.Forms.DomainUpDown();
            this.labelTimeInc = new System.Windows.Forms.Label();
            this.buttonHolidayOff = new System.Windows.Forms.Button();
            this.buttonHolidayCycle = new System.Windows.Forms.Button();
            this.buttonHolidayPulse = new System.Windows.Forms.Button();
            this.buttonHolidayOnOff = new System.Windows.Forms.Button();
            this.groupBoxHolidayChannel = new System.Windows.Forms.GroupBox();
            this.checkBoxHoliday = new System.Windows.Forms.CheckBox();
            this.dataGridViewHolidayGraph = new System.Windows.Forms.DataGridView();
            this.dataGridViewHolidayHeaderTable = new System.Windows.Forms.DataGridView();
            this.TextBoxColumnEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComboBoxColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComboBoxColumnPulse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComboBoxColumnCycle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckBoxColumnWeekDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHoliday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewHolidayTable = new System.Windows.Forms.DataGridView();
            this.holidayNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartTime = new DateTimePickerColumn();
            this.ColumnPulseDH = new DateTimePickerColumn();
            this.ColumnPulseMS = new DateTimePickerColumn();
            this.ColumnCycleDH = new DateTimePickerColumn();
            this.ColumnCycleMS = new DateTimePickerColumn();
            this.CheckBoxColumnMon = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckBoxColumnTue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckBoxColumnWed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckBoxColumnThu = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckBoxColumnFri = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckBoxColumnSat = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckBoxColumnSun = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CheckBoxColumnDaily = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnDateStart = new DateTimePickerColumn();
            this.ColumnDateEnd = new DateTimePickerColumn();
            this.channelsTabControl = new System.Windows.Forms.TabControl();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.timerSystemTime = new System.Windows.Forms.Timer(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.printDocumentAll = new System.Drawing.Printing.PrintDocument();
            this.printDocumentGrid = new System.Drawing.Printing.PrintDocument();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.programsTabControl.SuspendLayout();
            this.weeklyTabPage.SuspendLayout();
            this.weeklyTableLayoutPanel.SuspendLayout();
            this.weeklyToolbarPanel.SuspendLayout();
            this.weeklyChannelGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weeklyGraphDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWeeklyHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weeklyTableDataGridView)).BeginInit();
            this.annualTabPage.SuspendLayout();
            this.annualTableLayoutPanel.SuspendLayout();
            this.annualToolbarPanel.SuspendLayout();
            this.annualChannelGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annualGraphDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnnualHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.annualTableDataGridView)).BeginInit();
            this.astroTabPage.SuspendLayout();
            this.astroTableLayoutPanel.SuspendLayout();
            this.astroChannelGroupBox.SuspendLayout();
            this.groupBoxDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysIntervalNumericUpDown)).BeginInit();
            this.groupBoxOffset.SuspendLayout();
            this.groupBoxProgram.SuspendLayout();
            this.groupBoxNigthOffperiod.SuspendLayout();
            this.groupBoxLocation.SuspendLayout();
            this.groupBoxCoordinates.SuspendLayout();
            this.groupBoxTimeZone.SuspendLayout();
            this.groupBoxDst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAstroHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.astroTableDataGridView)).BeginInit();
            this.holidayTabPage.SuspendLayout();
            this.tableLayoutPanelHoliday.SuspendLayout();
            this.holidayToolbarPanel.SuspendLayout();
            this.groupBoxHolidayChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolidayGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolidayHeaderTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolidayTable)).BeginInit();
            this.channelsTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpMenuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1200, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.sendToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFileToolStripMenuItem,
            this.fromTaxxiToolStripMenuItem,
            this.fromTalentoLANPlusToolStripMenuItem});
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            // 
            // fromFileToolStripMenuItem
            // 
            this.fromFileToolStripMenuItem.Name = "fromFileToolStripMenuItem";
            this.fromFileToolStripMenuItem.Click += new System.EventHandler(this.fromFileToolStripMenuItem_Click);
            // 
            // fromTaxxiToolStripMenuItem
            // 
            this.fromTaxxiToolStripMenuItem.Name = "fromTaxxiToolStripMenuItem";
            this.fromTaxxiToolStripMenuItem.Click += new System.EventHandler(this.fromTaxxiToolStripMenuItem_Click);
            // 
            // fromTalentoLANPlusToolStripMenuItem
            // 
            this.fromTalentoLANPlusToolStripMenuItem.Name = "fromTalentoLANPlusToolStripMenuItem";
            this.fromTalentoLANPlusToolStripMenuItem.Click += new System.EventHandler(this.fromTalentoLANPlusToolStripMenuItem_Click);
            // 
            // sendToolStripMenuItem
            // 
            this.sendToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toTaxxiToolStripMenuItem,
            this.toTalentoLANPlusToolStripMenuItem});
            this.sendToolStripMenuItem.Name = "sendToolStripMenuItem";
            // 
            // toTaxxiToolStripMenuItem
            // 
            this.toTaxxiToolStripMenuItem.Name = "toTaxxiToolStripMenuItem";
            this.toTaxxiToolStripMenuItem.Click += new System.EventHandler(this.toTaxxiToolStripMenuItem_Click);
            // 
            // toTalentoLANPlusToolStripMenuItem
            // 
            this.toTalentoLANPlusToolStripMenuItem.Name = "toTalentoLANPlusToolStripMenuItem";
            this.toTalentoLANPlusToolStripMenuItem.Click += new System.EventHandler(this.toTalentoLANPlusToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newEventToolStripMenuItem,
            this.deleteAllToolStripMenuItem,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            // 
            // newEventToolStripMenuItem
            // 
            this.newEventToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onOffToolStripMenuItem,
            this.offToolStripMenuItem,
            this.pulseToolStripMenuItem,
            this.cycleToolStripMenuItem});
            this.newEventToolStripMenuItem.Name = "newEventToolStripMenuItem";
            // 
            // onOffToolStripMenuItem
            // 
            this.onOffToolStripMenuItem.Name = "onOffToolStripMenuItem";
            this.onOffToolStripMenuItem.Click += new System.EventHandler(this.onOffToolStripMenuItem_Click);
            // 
            // offToolStripMenuItem
            // 
            this.offToolStripMenuItem.Name = "offToolStripMenuItem";
            this.offToolStripMenuItem.Click += new System.EventHandler(this.offToolStripMenuItem_Click);
            // 
            // pulseToolStripMenuItem
            // 
            this.pulseToolStripMenuItem.Name = "pulseToolStripMenuItem";
            this.pulseToolStripMenuItem.Click += new System.EventHandler(this.pulseToolStripMenuItem_Click);
            // 
            // cycleToolStripMenuItem
            // 
            this.cycleToolStripMenuItem.Name = "cycleToolStripMenuItem";
            this.cycleToolStripMenuItem.Click += new System.EventHandler(this.cycleToolStripMenuItem_Click);
            // 
            // deleteAllToolStripMenuItem
            // 
            this.deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
            this.deleteAllToolStripMenuItem.Click += new System.EventHandler(this.deleteAllToolStripMenuItem_Click);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Visible = false;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Visible = false;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Text = "&Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setDeviceToolStripMenuItem,
            this.setTimerSettingsToolStripMenuItem,
            this.setLocationToolStripMenuItem,
            this.customizeIconsToolStripMenuItem,
            this.changeLanguageToolStripMenuItem,
            this.priorityTableToolStripMenuItem,
            this.configurationToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            // 
            // setDeviceToolStripMenuItem
            // 
            this.setDeviceToolStripMenuItem.Name = "setDeviceToolStripMenuItem";
            this.setDeviceToolStripMenuItem.Click += new System.EventHandler(this.setDeviceToolStripMenuItem_Click);
            // 
            // setTimerSettingsToolStripMenuItem
            // 
            this.setTimerSettingsToolStripMenuItem.Name = "setTimerSettingsToolStripMenuItem";
            this.setTimerSettingsToolStripMenuItem.Click += new System.EventHandler(this.setTimerSettingsToolStripMenuItem_Click);
            // 
            // setLocationToolStripMenuItem
            // 
            this.setLocationToolStripMenuItem.Name = "setLocationToolStripMenuItem";
            this.setLocationToolStripMenuItem.Click += new System.EventHandler(this.setLocationToolStripMenuItem_Click);
            // 
            // customizeIconsToolStripMenuItem
            // 
            this.customizeIconsToolStripMenuItem.Name = "customizeIconsToolStripMenuItem";
            this.customizeIconsToolStripMenuItem.Click += new System.EventHandler(this.customizeIconsToolStripMenuItem_Click);
            // 
            // changeLanguageToolStripMenuItem
            // 
            this.changeLanguageToolStripMenuItem.Name = "changeLanguageToolStripMenuItem";
            this.changeLanguageToolStripMenuItem.Click += new System.EventHandler(this.changeLanguageToolStripMenuItem_Click);
            // 
            // priorityTableToolStripMenuItem
            // 
            this.priorityTableToolStripMenuItem.Name = "priorityTableToolStripMenuItem";
            this.priorityTableToolStripMenuItem.Click += new System.EventHandler(this.priorityTableToolStripMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.talentoLANPlusToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            // 
            // talentoLANPlusToolStripMenuItem
            // 
            this.talentoLANPlusToolStripMenuItem.Name = "talentoLANPlusToolStripMenuItem";
            this.talentoLANPlusToolStripMenuItem.Click += new System.EventHandler(this.talentoLANPlusToolStripMenuItem_Click);
            // 
            // helpMenuToolStripMenuItem
            // 
            this.helpMenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.formatTaxxiToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpMenuToolStripMenuItem.Name = "helpMenuToolStripMenuItem";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // formatTaxxiToolStripMenuItem
            // 
            this.formatTaxxiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forDIGIToolStripMenuItem,
            this.forTTToolStripMenuItem});
            this.formatTaxxiToolStripMenuItem.Name = "formatTaxxiToolStripMenuItem";
            // 
            // forDIGIToolStripMenuItem
            // 
            this.forDIGIToolStripMenuItem.Name = "forDIGIToolStripMenuItem";
            // 
            // forTTToolStripMenuItem
            // 
            this.forTTToolStripMenuItem.Name = "forTTToolStripMenuItem";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripButton,
            this.saveToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1200, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Text = "Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Text = "Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelAppState,
            this.toolStripStatusLabelProgramsNo,
            this.toolStripStatusLabelSystemTime});
            this.statusStrip1.Location = new System.Drawing.Point(0, 838);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1200, 22);
            this.statusStrip1.TabIndex = 4;
            // 
            // toolStripStatusLabelAppState
            // 
            this.toolStripStatusLabelAppState.Name = "toolStripStatusLabelAppState";
            this.toolStripStatusLabelAppState.Spring = true;
            this.toolStripStatusLabelAppState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelProgramsNo
            // 
            this.toolStripStatusLabelProgramsNo.Name = "toolStripStatusLabelProgramsNo";
            // 
            // toolStripStatusLabelSystemTime
            // 
            this.toolStripStatusLabelSystemTime.Name = "toolStripStatusLabelSystemTime";
            // 
            // programsTabControl
            // 
            this.programsTabControl.Controls.Add(this.weeklyTabPage);
            this.programsTabControl.Controls.Add(this.annualTabPage);
            this.programsTabControl.Controls.Add(this.astroTabPage);
            this.programsTabControl.Controls.Add(this.holidayTabPage);
            this.programsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.programsTabControl.Location = new System.Drawing.Point(0, 75);
            this.programsTabControl.Name = "programsTabControl";
            this.programsTabControl.SelectedIndex = 0;
            this.programsTabControl.Size = new System.Drawing.Size(1200, 763);
            this.programsTabControl.TabIndex = 3;
            this.programsTabControl.SelectedIndexChanged += new System.EventHandler(this.programsTabControl_SelectedIndexChanged);
            // 
            // weeklyTabPage
            // 
            this.weeklyTabPage.Controls.Add(this.weeklyTableLayoutPanel);
            this.weeklyTabPage.Location = new System.Drawing.Point(4, 22);
            this.weeklyTabPage.Name = "weeklyTabPage";
            this.weeklyTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.weeklyTabPage.Size = new System.Drawing.Size(1172, 786);
            this.weeklyTabPage.TabIndex = 0;
            this.weeklyTabPage.Text = "Weekly";
            this.weeklyTabPage.UseVisualStyleBackColor = true;
            // 
            // weeklyTableLayoutPanel
            // 
            this.weeklyTableLayoutPanel.ColumnCount = 2;
            this.weeklyTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.weeklyTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.weeklyTableLayoutPanel.Controls.Add(this.weeklyToolbarPanel, 0, 0);
            this.weeklyTableLayoutPanel.Controls.Add(this.weeklyChannelGroupBox, 0, 1);
            this.weeklyTableLayoutPanel.Controls.Add(this.weeklyGraphDataGridView, 1, 2);
            this.weeklyTableLayoutPanel.Controls.Add(this.dataGridViewWeeklyHeader, 0, 11);
            this.weeklyTableLayoutPanel.Controls.Add(this.weeklyTableDataGridView, 0, 12);
            this.weeklyTableLayoutPanel.SetColumnSpan(this.weeklyToolbarPanel, 2);
            this.weeklyTableLayoutPanel.SetColumnSpan(this.weeklyChannelGroupBox, 2);
            this.weeklyTableLayoutPanel.SetRowSpan(this.weeklyGraphDataGridView, 9);
            this.weeklyTableLayoutPanel.SetColumnSpan(this.dataGridViewWeeklyHeader, 2);
            this.weeklyTableLayoutPanel.SetColumnSpan(this.weeklyTableDataGridView, 2);
            this.weeklyTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklyTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.weeklyTableLayoutPanel.Name = "weeklyTableLayoutPanel";
            this.weeklyTableLayoutPanel.RowCount = 13;
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.weeklyTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.weeklyTableLayoutPanel.Size = new System.Drawing.Size(1166, 780);
            this.weeklyTableLayoutPanel.TabIndex = 0;
            this.weeklyTableLayoutPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.weeklyTableLayoutPanel_MouseClick);
            this.weeklyTableLayoutPanel.SizeChanged += new System.EventHandler(this.TableLayoutPanel_SizeChanged);
            // 
            // weeklyToolbarPanel
            // 
            this.weeklyToolbarPanel.Controls.Add(this.timerTypeLabel);
            this.weeklyToolbarPanel.Controls.Add(this.weeklyResolutionDomainUpDown);
            this.weeklyToolbarPanel.Controls.Add(this.resolutionLabel);
            this.weeklyToolbarPanel.Controls.Add(this.holidayCheckBox);
            this.weeklyToolbarPanel.Controls.Add(this.cycleButton);
            this.weeklyToolbarPanel.Controls.Add(this.pulseButton);
            this.weeklyToolbarPanel.Controls.Add(this.onOffButton);
            this.weeklyToolbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklyToolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.weeklyToolbarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.weeklyToolbarPanel.Name = "weeklyToolbarPanel";
            this.weeklyToolbarPanel.Size = new System.Drawing.Size(1166, 40);
            this.weeklyToolbarPanel.TabIndex = 0;
            this.weeklyToolbarPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.weeklyToolbarPanel_MouseClick);
            // 
            // timerTypeLabel
            // 
            this.timerTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.timerTypeLabel.Location = new System.Drawing.Point(730, 12);
            this.timerTypeLabel.Name = "timerTypeLabel";
            this.timerTypeLabel.Size = new System.Drawing.Size(360, 17);
            this.timerTypeLabel.TabIndex = 6;
            // 
            // weeklyResolutionDomainUpDown
            // 
            this.weeklyResolutionDomainUpDown.Location = new System.Drawing.Point(604, 10);
            this.weeklyResolutionDomainUpDown.Name = "weeklyResolutionDomainUpDown";
            this.weeklyResolutionDomainUpDown.ReadOnly = true;
            this.weeklyResolutionDomainUpDown.Size = new System.Drawing.Size(100, 20);
            this.weeklyResolutionDomainUpDown.TabIndex = 5;
            this.weeklyResolutionDomainUpDown.SelectedItemChanged += new System.EventHandler(this.weeklyResolutionDomainUpDown_SelectedItemChanged);
            // 
            // resolutionLabel
            // 
            this.resolutionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resolutionLabel.Location = new System.Drawing.Point(486, 12);
            this.resolutionLabel.Name = "resolutionLabel";
            this.resolutionLabel.Size = new System.Drawing.Size(114, 17);
            this.resolutionLabel.TabIndex = 4;
            // 
            // holidayCheckBox
            // 
            this.holidayCheckBox.UseVisualStyleBackColor = true;
            this.holidayCheckBox.Location = new System.Drawing.Point(330, 10);
            this.holidayCheckBox.Name = "holidayCheckBox";
            this.holidayCheckBox.Size = new System.Drawing.Size(150, 20);
            this.holidayCheckBox.TabIndex = 3;
            // 
            // cycleButton
            // 
            this.cycleButton.Location = new System.Drawing.Point(215, 5);
            this.cycleButton.Name = "cycleButton";
            this.cycleButton.Size = new System.Drawing.Size(100, 30);
            this.cycleButton.TabIndex = 2;
            this.cycleButton.Click += new System.EventHandler(this.cycleButton_Click);
            // 
            // pulseButton
            // 
            this.pulseButton.Location = new System.Drawing.Point(109, 5);
            this.pulseButton.Name = "pulseButton";
            this.pulseButton.Size = new System.Drawing.Size(100, 30);
            this.pulseButton.TabIndex = 1;
            this.pulseButton.Click += new System.EventHandler(this.pulseButton_Click);
            // 
            // onOffButton
            // 
            this.onOffButton.Location = new System.Drawing.Point(3, 5);
            this.onOffButton.Name = "onOffButton";
            this.onOffButton.Size = new System.Drawing.Size(100, 30);
            this.onOffButton.TabIndex = 0;
            this.onOffButton.Click += new System.EventHandler(this.onOffButton_Click);
            // 
            // weeklyChannelGroupBox
            // 
            this.weeklyChannelGroupBox.Controls.Add(this.weeklyChannelCheckBox1);
            this.weeklyChannelGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklyChannelGroupBox.Location = new System.Drawing.Point(3, 43);
            this.weeklyChannelGroupBox.Name = "weeklyChannelGroupBox";
            this.weeklyChannelGroupBox.Size = new System.Drawing.Size(1160, 44);
            this.weeklyChannelGroupBox.TabIndex = 1;
            this.weeklyChannelGroupBox.TabStop = false;
            // 
            // weeklyChannelCheckBox1
            // 
            this.weeklyChannelCheckBox1.UseVisualStyleBackColor = true;
            this.weeklyChannelCheckBox1.Location = new System.Drawing.Point(6, 19);
            this.weeklyChannelCheckBox1.Name = "weeklyChannelCheckBox1";
            this.weeklyChannelCheckBox1.Size = new System.Drawing.Size(56, 20);
            this.weeklyChannelCheckBox1.TabIndex = 0;
            this.weeklyChannelCheckBox1.Text = "CH 1";
            // 
            // weeklyGraphDataGridView
            // 
            this.weeklyGraphDataGridView.AllowUserToAddRows = false;
            this.weeklyGraphDataGridView.AllowUserToDeleteRows = false;
            this.weeklyGraphDataGridView.AllowUserToResizeColumns = false;
            this.weeklyGraphDataGridView.AllowUserToResizeRows = false;
            this.weeklyGraphDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.weeklyGraphDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.weeklyGraphDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklyGraphDataGridView.Location = new System.Drawing.Point(0, 0);
            this.weeklyGraphDataGridView.Margin = new System.Windows.Forms.Padding(0);
            this.weeklyGraphDataGridView.MultiSelect = false;
            this.weeklyGraphDataGridView.Name = "weeklyGraphDataGridView";
            this.weeklyGraphDataGridView.RowHeadersVisible = false;
            this.weeklyGraphDataGridView.RowTemplate.Height = 24;
            this.weeklyGraphDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.weeklyGraphDataGridView.Size = new System.Drawing.Size(1100, 210);
            this.weeklyGraphDataGridView.TabIndex = 2;
            this.weeklyGraphDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.weeklyGraphDataGridView_CellContentClick);
            this.weeklyGraphDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.weeklyGraphDataGridView_CellMouseDown);
            // 
            // dataGridViewWeeklyHeader
            // 
            this.dataGridViewWeeklyHeader.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EventColumn,
            this.starTimeColumn,
            this.pulseDurationColumn,
            this.cyclePeriodColumn,
            this.daysOfWeekColumn});
            this.dataGridViewWeeklyHeader.AllowUserToAddRows = false;
            this.dataGridViewWeeklyHeader.AllowUserToDeleteRows = false;
            this.dataGridViewWeeklyHeader.AllowUserToResizeColumns = false;
            this.dataGridViewWeeklyHeader.AllowUserToResizeRows = false;
            this.dataGridViewWeeklyHeader.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewWeeklyHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewWeeklyHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewWeeklyHeader.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewWeeklyHeader.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dataGridViewWeeklyHeader.Name = "dataGridViewWeeklyHeader";
            this.dataGridViewWeeklyHeader.ReadOnly = true;
            this.dataGridViewWeeklyHeader.RowHeadersVisible = false;
            this.dataGridViewWeeklyHeader.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewWeeklyHeader.Size = new System.Drawing.Size(1100, 24);
            this.dataGridViewWeeklyHeader.TabIndex = 3;
            this.dataGridViewWeeklyHeader.TabStop = false;
            // 
            // EventColumn
            // 
            this.EventColumn.Name = "EventColumn";
            this.EventColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EventColumn.Width = 140;
            // 
            // starTimeColumn
            // 
            this.starTimeColumn.Name = "starTimeColumn";
            this.starTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.starTimeColumn.Width = 80;
            // 
            // pulseDurationColumn
            // 
            this.pulseDurationColumn.Name = "pulseDurationColumn";
            this.pulseDurationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pulseDurationColumn.Width = 140;
            // 
            // cyclePeriodColumn
            // 
            this.cyclePeriodColumn.Name = "cyclePeriodColumn";
            this.cyclePeriodColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cyclePeriodColumn.Width = 140;
            // 
            // daysOfWeekColumn
            // 
            this.daysOfWeekColumn.Name = "daysOfWeekColumn";
            this.daysOfWeekColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.daysOfWeekColumn.Width = 320;
            // 
            // weeklyTableDataGridView
            // 
            this.weeklyTableDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.weeklyNumberColumn,
            this.eventTypeColumn,
            this.endHourColumn,
            this.ColumnPulseDay,
            this.pulseHourColumn,
            this.cycleDayColumn,
            this.cycleHourColumn,
            this.mondayColumn,
            this.tuesdayColumn,
            this.wednesdayColumn,
            this.thursdayColumn,
            this.fridayColumn,
            this.saturdayColumn,
            this.sundayColumn,
            this.dailyColumn});
            this.weeklyTableDataGridView.AllowUserToAddRows = false;
            this.weeklyTableDataGridView.AllowUserToDeleteRows = false;
            this.weeklyTableDataGridView.AllowUserToResizeColumns = false;
            this.weeklyTableDataGridView.AllowUserToResizeRows = false;
            this.weeklyTableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.weeklyTableDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weeklyTableDataGridView.Location = new System.Drawing.Point(0, 0);
            this.weeklyTableDataGridView.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.weeklyTableDataGridView.MultiSelect = false;
            this.weeklyTableDataGridView.Name = "weeklyTableDataGridView";
            this.weeklyTableDataGridView.RowHeadersVisible = false;
            this.weeklyTableDataGridView.Size = new System.Drawing.Size(1100, 300);
            this.weeklyTableDataGridView.TabIndex = 4;
            this.weeklyTableDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.weeklyTableDataGridView_CellMouseDown);
            this.weeklyTableDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.weeklyTableDataGridView_CellValueChanged);
            this.weeklyTableDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.weeklyTableDataGridView_CurrentCellDirtyStateChanged);
            this.weeklyTableDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TableDataGridView_CellContentClick);
            this.weeklyTableDataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.weeklyTableDataGridView_Scroll);
            // 
            // weeklyNumberColumn
            // 
            this.weeklyNumberColumn.HeaderText = "#";
            this.weeklyNumberColumn.Name = "weeklyNumberColumn";
            this.weeklyNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.weeklyNumberColumn.Width = 40;
            // 
            // eventTypeColumn
            // 
            this.eventTypeColumn.Name = "eventTypeColumn";
            this.eventTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.eventTypeColumn.Width = 100;
            // 
            // endHourColumn
            // 
            this.endHourColumn.Name = "endHourColumn";
            this.endHourColumn.Width = 80;
            // 
            // ColumnPulseDay
            // 
            this.ColumnPulseDay.Name = "ColumnPulseDay";
            this.ColumnPulseDay.Width = 70;
            // 
            // pulseHourColumn
            // 
            this.pulseHourColumn.Name = "pulseHourColumn";
            this.pulseHourColumn.Width = 70;
            // 
            // cycleDayColumn
            // 
            this.cycleDayColumn.Name = "cycleDayColumn";
            this.cycleDayColumn.Width = 70;
            // 
            // cycleHourColumn
            // 
            this.cycleHourColumn.Name = "cycleHourColumn";
            this.cycleHourColumn.Width = 70;
            // 
            // mondayColumn
            // 
            this.mondayColumn.Name = "mondayColumn";
            this.mondayColumn.Width = 40;
            // 
            // tuesdayColumn
            // 
            this.tuesdayColumn.Name = "tuesdayColumn";
            this.tuesdayColumn.Width = 40;
            // 
            // wednesdayColumn
            // 
            this.wednesdayColumn.Name = "wednesdayColumn";
            this.wednesdayColumn.Width = 40;
            // 
            // thursdayColumn
            // 
            this.thursdayColumn.Name = "thursdayColumn";
            this.thursdayColumn.Width = 40;
            // 
            // fridayColumn
            // 
            this.fridayColumn.Name = "fridayColumn";
            this.fridayColumn.Width = 40;
            // 
            // saturdayColumn
            // 
            this.saturdayColumn.Name = "saturdayColumn";
            this.saturdayColumn.Width = 40;
            // 
            // sundayColumn
            // 
            this.sundayColumn.Name = "sundayColumn";
            this.sundayColumn.Width = 40;
            // 
            // dailyColumn
            // 
            this.dailyColumn.Name = "dailyColumn";
            this.dailyColumn.Width = 40;
            // 
            // annualTabPage
            // 
            this.annualTabPage.Controls.Add(this.annualTableLayoutPanel);
            this.annualTabPage.Location = new System.Drawing.Point(4, 22);
            this.annualTabPage.Name = "annualTabPage";
            this.annualTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.annualTabPage.Size = new System.Drawing.Size(1172, 786);
            this.annualTabPage.TabIndex = 1;
            this.annualTabPage.Text = "Annual";
            this.annualTabPage.UseVisualStyleBackColor = true;
            // 
            // annualTableLayoutPanel
            // 
            this.annualTableLayoutPanel.ColumnCount = 6;
            this.annualTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.annualTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.annualTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.annualTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.annualTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.annualTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.annualTableLayoutPanel.Controls.Add(this.labelfunc, 0, 0);
            this.annualTableLayoutPanel.Controls.Add(this.onOffButtonAnnual, 1, 0);
            this.annualTableLayoutPanel.Controls.Add(this.buttonAnnualOff, 2, 0);
            this.annualTableLayoutPanel.Controls.Add(this.pulseButtonAnnual, 3, 0);
            this.annualTableLayoutPanel.Controls.Add(this.cycleButtonAnnual, 4, 0);
            this.annualTableLayoutPanel.Controls.Add(this.annualToolbarPanel, 5, 0);
            this.annualTableLayoutPanel.Controls.Add(this.annualChannelGroupBox, 0, 1);
            this.annualTableLayoutPanel.Controls.Add(this.annualGraphDataGridView, 0, 2);
            this.annualTableLayoutPanel.Controls.Add(this.dataGridViewAnnualHeader, 0, 3);
            this.annualTableLayoutPanel.Controls.Add(this.annualTableDataGridView, 0, 4);
            this.annualTableLayoutPanel.SetColumnSpan(this.annualChannelGroupBox, 6);
            this.annualTableLayoutPanel.SetColumnSpan(this.annualGraphDataGridView, 6);
            this.annualTableLayoutPanel.SetColumnSpan(this.dataGridViewAnnualHeader, 6);
            this.annualTableLayoutPanel.SetColumnSpan(this.annualTableDataGridView, 6);
            this.annualTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annualTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.annualTableLayoutPanel.Name = "annualTableLayoutPanel";
            this.annualTableLayoutPanel.RowCount = 5;
            this.annualTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.annualTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.annualTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.annualTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.annualTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.annualTableLayoutPanel.Size = new System.Drawing.Size(1166, 780);
            this.annualTableLayoutPanel.TabIndex = 0;
            this.annualTableLayoutPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.annualTableLayoutPanel_MouseClick);
            this.annualTableLayoutPanel.SizeChanged += new System.EventHandler(this.TableLayoutPanel_SizeChanged);
            // 
            // labelfunc
            // 
            this.labelfunc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelfunc.AutoSize = true;
            this.labelfunc.Location = new System.Drawing.Point(3, 11);
            this.labelfunc.Name = "labelfunc";
            this.labelfunc.Size = new System.Drawing.Size(60, 13);
            this.labelfunc.TabIndex = 0;
            // 
            // onOffButtonAnnual
            // 
            this.onOffButtonAnnual.Location = new System.Drawing.Point(69, 3);
            this.onOffButtonAnnual.Name = "onOffButtonAnnual";
            this.onOffButtonAnnual.Size = new System.Drawing.Size(100, 30);
            this.onOffButtonAnnual.TabIndex = 1;
            this.onOffButtonAnnual.Click += new System.EventHandler(this.onOffButton_Click);
            // 
            // buttonAnnualOff
            // 
            this.buttonAnnualOff.Location = new System.Drawing.Point(175, 3);
            this.buttonAnnualOff.Name = "buttonAnnualOff";
            this.buttonAnnualOff.Size = new System.Drawing.Size(100, 30);
            this.buttonAnnualOff.TabIndex = 2;
            this.buttonAnnualOff.Click += new System.EventHandler(this.offButton_Click);
            // 
            // pulseButtonAnnual
            // 
            this.pulseButtonAnnual.Location = new System.Drawing.Point(281, 3);
            this.pulseButtonAnnual.Name = "pulseButtonAnnual";
            this.pulseButtonAnnual.Size = new System.Drawing.Size(100, 30);
            this.pulseButtonAnnual.TabIndex = 3;
            this.pulseButtonAnnual.Click += new System.EventHandler(this.pulseButton_Click);
            // 
            // cycleButtonAnnual
            // 
            this.cycleButtonAnnual.Location = new System.Drawing.Point(387, 3);
            this.cycleButtonAnnual.Name = "cycleButtonAnnual";
            this.cycleButtonAnnual.Size = new System.Drawing.Size(100, 30);
            this.cycleButtonAnnual.TabIndex = 4;
            this.cycleButtonAnnual.Click += new System.EventHandler(this.cycleButton_Click);
            // 
            // annualToolbarPanel
            // 
            this.annualToolbarPanel.Controls.Add(this.annualTimerTypeLabel);
            this.annualToolbarPanel.Controls.Add(this.annualResolutionDomainUpDown);
            this.annualToolbarPanel.Controls.Add(this.annualResolutionLabel);
            this.annualToolbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annualToolbarPanel.Location = new System.Drawing.Point(490, 0);
            this.annualToolbarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.annualToolbarPanel.Name = "annualToolbarPanel";
            this.annualToolbarPanel.Size = new System.Drawing.Size(676, 36);
            this.annualToolbarPanel.TabIndex = 5;
            this.annualToolbarPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.annualToolbarPanel_MouseClick);
            // 
            // annualTimerTypeLabel
            // 
            this.annualTimerTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.annualTimerTypeLabel.Location = new System.Drawing.Point(250, 12);
            this.annualTimerTypeLabel.Name = "annualTimerTypeLabel";
            this.annualTimerTypeLabel.Size = new System.Drawing.Size(360, 17);
            this.annualTimerTypeLabel.TabIndex = 2;
            // 
            // annualResolutionDomainUpDown
            // 
            this.annualResolutionDomainUpDown.Location = new System.Drawing.Point(124, 10);
            this.annualResolutionDomainUpDown.Name = "annualResolutionDomainUpDown";
            this.annualResolutionDomainUpDown.ReadOnly = true;
            this.annualResolutionDomainUpDown.Size = new System.Drawing.Size(100, 20);
            this.annualResolutionDomainUpDown.TabIndex = 1;
            this.annualResolutionDomainUpDown.SelectedItemChanged += new System.EventHandler(this.annualResolutionDomainUpDown_SelectedItemChanged);
            // 
            // annualResolutionLabel
            // 
            this.annualResolutionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.annualResolutionLabel.Location = new System.Drawing.Point(6, 12);
            this.annualResolutionLabel.Name = "annualResolutionLabel";
            this.annualResolutionLabel.Size = new System.Drawing.Size(114, 17);
            this.annualResolutionLabel.TabIndex = 0;
            // 
            // annualChannelGroupBox
            // 
            this.annualChannelGroupBox.Controls.Add(this.annualChannelCheckBox1);
            this.annualChannelGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annualChannelGroupBox.Location = new System.Drawing.Point(3, 39);
            this.annualChannelGroupBox.Name = "annualChannelGroupBox";
            this.annualChannelGroupBox.Size = new System.Drawing.Size(1160, 44);
            this.annualChannelGroupBox.TabIndex = 6;
            this.annualChannelGroupBox.TabStop = false;
            // 
            // annualChannelCheckBox1
            // 
            this.annualChannelCheckBox1.UseVisualStyleBackColor = true;
            this.annualChannelCheckBox1.Location = new System.Drawing.Point(6, 19);
            this.annualChannelCheckBox1.Name = "annualChannelCheckBox1";
            this.annualChannelCheckBox1.Size = new System.Drawing.Size(56, 20);
            this.annualChannelCheckBox1.TabIndex = 0;
            this.annualChannelCheckBox1.Text = "CH 1";
            // 
            // annualGraphDataGridView
            // 
            this.annualGraphDataGridView.AllowUserToAddRows = false;
            this.annualGraphDataGridView.AllowUserToDeleteRows = false;
            this.annualGraphDataGridView.AllowUserToResizeColumns = false;
            this.annualGraphDataGridView.AllowUserToResizeRows = false;
            this.annualGraphDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.annualGraphDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.annualGraphDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annualGraphDataGridView.Location = new System.Drawing.Point(0, 0);
            this.annualGraphDataGridView.MultiSelect = false;
            this.annualGraphDataGridView.Name = "annualGraphDataGridView";
            this.annualGraphDataGridView.RowHeadersVisible = false;
            this.annualGraphDataGridView.RowTemplate.Height = 24;
            this.annualGraphDataGridView.Size = new System.Drawing.Size(1100, 210);
            this.annualGraphDataGridView.TabIndex = 7;
            this.annualGraphDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.annualGraphDataGridView_CellContentClick);
            this.annualGraphDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.annualGraphDataGridView_CellMouseDoubleClick);
            this.annualGraphDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.annualGraphDataGridView_CellMouseDown);
            this.annualGraphDataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.annualGraphDataGridView_Scroll);
            // 
            // dataGridViewAnnualHeader
            // 
            this.dataGridViewAnnualHeader.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.groupColumn,
            this.startTimeColumn,
            this.timeEndColumn,
            this.durationPulseColumn,
            this.periodCycleColumn,
            this.ColumnAnnualDayOFWeek,
            this.ColumnOnlyYear});
            this.dataGridViewAnnualHeader.AllowUserToAddRows = false;
            this.dataGridViewAnnualHeader.AllowUserToDeleteRows = false;
            this.dataGridViewAnnualHeader.AllowUserToResizeColumns = false;
            this.dataGridViewAnnualHeader.AllowUserToResizeRows = false;
            this.dataGridViewAnnualHeader.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewAnnualHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewAnnualHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAnnualHeader.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAnnualHeader.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dataGridViewAnnualHeader.Name = "dataGridViewAnnualHeader";
            this.dataGridViewAnnualHeader.ReadOnly = true;
            this.dataGridViewAnnualHeader.RowHeadersVisible = false;
            this.dataGridViewAnnualHeader.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewAnnualHeader.Size = new System.Drawing.Size(1100, 24);
            this.dataGridViewAnnualHeader.TabIndex = 8;
            this.dataGridViewAnnualHeader.TabStop = false;
            // 
            // groupColumn
            // 
            this.groupColumn.Name = "groupColumn";
            this.groupColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.groupColumn.Width = 140;
            // 
            // startTimeColumn
            // 
            this.startTimeColumn.Name = "startTimeColumn";
            this.startTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.startTimeColumn.Width = 70;
            // 
            // timeEndColumn
            // 
            this.timeEndColumn.Name = "timeEndColumn";
            this.timeEndColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.timeEndColumn.Width = 70;
            // 
            // durationPulseColumn
            // 
            this.durationPulseColumn.Name = "durationPulseColumn";
            this.durationPulseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.durationPulseColumn.Width = 120;
            // 
            // periodCycleColumn
            // 
            this.periodCycleColumn.Name = "periodCycleColumn";
            this.periodCycleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.periodCycleColumn.Width = 120;
            // 
            // ColumnAnnualDayOFWeek
            // 
            this.ColumnAnnualDayOFWeek.Name = "ColumnAnnualDayOFWeek";
            this.ColumnAnnualDayOFWeek.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnAnnualDayOFWeek.Width = 320;
            // 
            // ColumnOnlyYear
            // 
            this.ColumnOnlyYear.Name = "ColumnOnlyYear";
            this.ColumnOnlyYear.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnOnlyYear.Width = 80;
            // 
            // annualTableDataGridView
            // 
            this.annualTableDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.annualNumberColumn,
            this.Event_type,
            this.startTimeHourColumn,
            this.endTimeHourColumn,
            this.ColumnDayPulse,
            this.minutePulseColumn,
            this.dayCycleColumn,
            this.minuteCycleColumn,
            this.ColumnAnnualMon,
            this.ColumnAnnualTue,
            this.ColumnAnnualWed,
            this.ColumnAnnualThu,
            this.ColumnAnnualFri,
            this.ColumnAnnualSat,
            this.ColumnAnnualSun,
            this.ColumnAnnualDaily,
            this.ColumnOnlyThisYear});
            this.annualTableDataGridView.AllowUserToAddRows = false;
            this.annualTableDataGridView.AllowUserToDeleteRows = false;
            this.annualTableDataGridView.AllowUserToResizeColumns = false;
            this.annualTableDataGridView.AllowUserToResizeRows = false;
            this.annualTableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.annualTableDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annualTableDataGridView.Location = new System.Drawing.Point(0, 0);
            this.annualTableDataGridView.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.annualTableDataGridView.MultiSelect = false;
            this.annualTableDataGridView.Name = "annualTableDataGridView";
            this.annualTableDataGridView.RowHeadersVisible = false;
            this.annualTableDataGridView.Size = new System.Drawing.Size(1100, 300);
            this.annualTableDataGridView.TabIndex = 9;
            this.annualTableDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.annualTableDataGridView_CellDoubleClick);
            this.annualTableDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.annualTableDataGridView_CellMouseDown);
            this.annualTableDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.annualTableDataGridView_CellValueChanged);
            this.annualTableDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.annualTableDataGridView_CurrentCellDirtyStateChanged);
            this.annualTableDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TableDataGridView_CellContentClick);
            this.annualTableDataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.annualTableDataGridView_Scroll);
            // 
            // annualNumberColumn
            // 
            this.annualNumberColumn.HeaderText = "#";
            this.annualNumberColumn.Name = "annualNumberColumn";
            this.annualNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.annualNumberColumn.Width = 40;
            // 
            // Event_type
            // 
            this.Event_type.Name = "Event_type";
            this.Event_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Event_type.Width = 100;
            // 
            // startTimeHourColumn
            // 
            this.startTimeHourColumn.Name = "startTimeHourColumn";
            this.startTimeHourColumn.Width = 70;
            // 
            // endTimeHourColumn
            // 
            this.endTimeHourColumn.Name = "endTimeHourColumn";
            this.endTimeHourColumn.Width = 70;
            // 
            // ColumnDayPulse
            // 
            this.ColumnDayPulse.Name = "ColumnDayPulse";
            this.ColumnDayPulse.Width = 60;
            // 
            // minutePulseColumn
            // 
            this.minutePulseColumn.Name = "minutePulseColumn";
            this.minutePulseColumn.Width = 60;
            // 
            // dayCycleColumn
            // 
            this.dayCycleColumn.Name = "dayCycleColumn";
            this.dayCycleColumn.Width = 60;
            // 
            // minuteCycleColumn
            // 
            this.minuteCycleColumn.Name = "minuteCycleColumn";
            this.minuteCycleColumn.Width = 60;
            // 
            // ColumnAnnualMon
            // 
            this.ColumnAnnualMon.Name = "ColumnAnnualMon";
            this.ColumnAnnualMon.Width = 40;
            // 
            // ColumnAnnualTue
            // 
            this.ColumnAnnualTue.Name = "ColumnAnnualTue";
            this.ColumnAnnualTue.Width = 40;
            // 
            // ColumnAnnualWed
            // 
            this.ColumnAnnualWed.Name = "ColumnAnnualWed";
            this.ColumnAnnualWed.Width = 40;
            // 
            // ColumnAnnualThu
            // 
            this.ColumnAnnualThu.Name = "ColumnAnnualThu";
            this.ColumnAnnualThu.Width = 40;
            // 
            // ColumnAnnualFri
            // 
            this.ColumnAnnualFri.Name = "ColumnAnnualFri";
            this.ColumnAnnualFri.Width = 40;
            // 
            // ColumnAnnualSat
            // 
            this.ColumnAnnualSat.Name = "ColumnAnnualSat";
            this.ColumnAnnualSat.Width = 40;
            // 
            // ColumnAnnualSun
            // 
            this.ColumnAnnualSun.Name = "ColumnAnnualSun";
            this.ColumnAnnualSun.Width = 40;
            // 
            // ColumnAnnualDaily
            // 
            this.ColumnAnnualDaily.Name = "ColumnAnnualDaily";
            this.ColumnAnnualDaily.Width = 40;
            // 
            // ColumnOnlyThisYear
            // 
            this.ColumnOnlyThisYear.Name = "ColumnOnlyThisYear";
            this.ColumnOnlyThisYear.Width = 80;
            // 
            // astroTabPage
            // 
            this.astroTabPage.Controls.Add(this.astroTableLayoutPanel);
            this.astroTabPage.Location = new System.Drawing.Point(4, 22);
            this.astroTabPage.Name = "astroTabPage";
            this.astroTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.astroTabPage.Size = new System.Drawing.Size(1172, 786);
            this.astroTabPage.TabIndex = 2;
            this.astroTabPage.Text = "Astro";
            this.astroTabPage.UseVisualStyleBackColor = true;
            // 
            // astroTableLayoutPanel
            // 
            this.astroTableLayoutPanel.ColumnCount = 4;
            this.astroTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.astroTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.astroTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.astroTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.astroTableLayoutPanel.Controls.Add(this.astroTimerTypeLabel, 0, 0);
            this.astroTableLayoutPanel.Controls.Add(this.astroChannelGroupBox, 1, 0);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxDateRange, 0, 1);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxOffset, 1, 1);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxProgram, 2, 1);
            this.astroTableLayoutPanel.Controls.Add(this.saveProgramButton, 3, 1);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxNigthOffperiod, 0, 2);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxLocation, 1, 2);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxCoordinates, 2, 2);
            this.astroTableLayoutPanel.Controls.Add(this.deleteProgramButton, 3, 2);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxTimeZone, 1, 3);
            this.astroTableLayoutPanel.Controls.Add(this.groupBoxDst, 2, 3);
            this.astroTableLayoutPanel.Controls.Add(this.buttonCancel, 3, 3);
            this.astroTableLayoutPanel.Controls.Add(this.dataGridViewAstroHeader, 0, 4);
            this.astroTableLayoutPanel.Controls.Add(this.astroTableDataGridView, 0, 5);
            this.astroTableLayoutPanel.SetColumnSpan(this.astroChannelGroupBox, 3);
            this.astroTableLayoutPanel.SetRowSpan(this.groupBoxNigthOffperiod, 2);
            this.astroTableLayoutPanel.SetColumnSpan(this.dataGridViewAstroHeader, 4);
            this.astroTableLayoutPanel.SetColumnSpan(this.astroTableDataGridView, 4);
            this.astroTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.astroTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.astroTableLayoutPanel.Name = "astroTableLayoutPanel";
            this.astroTableLayoutPanel.RowCount = 6;
            this.astroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.astroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.astroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.astroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.astroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.astroTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.astroTableLayoutPanel.Size = new System.Drawing.Size(1166, 780);
            this.astroTableLayoutPanel.TabIndex = 0;
            // 
            // astroTimerTypeLabel
            // 
            this.astroTimerTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.astroTimerTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.astroTimerTypeLabel.Location = new System.Drawing.Point(3, 21);
            this.astroTimerTypeLabel.Name = "astroTimerTypeLabel";
            this.astroTimerTypeLabel.Size = new System.Drawing.Size(360, 17);
            this.astroTimerTypeLabel.TabIndex = 0;
            // 
            // astroChannelGroupBox
            // 
            this.astroChannelGroupBox.Controls.Add(this.astroChannelCheckBox1);
            this.astroChannelGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.astroChannelGroupBox.Location = new System.Drawing.Point(389, 3);
            this.astroChannelGroupBox.Name = "astroChannelGroupBox";
            this.astroChannelGroupBox.Size = new System.Drawing.Size(774, 50);
            this.astroChannelGroupBox.TabIndex = 1;
            this.astroChannelGroupBox.TabStop = false;
            // 
            // astroChannelCheckBox1
            // 
            this.astroChannelCheckBox1.UseVisualStyleBackColor = true;
            this.astroChannelCheckBox1.Location = new System.Drawing.Point(6, 19);
            this.astroChannelCheckBox1.Name = "astroChannelCheckBox1";
            this.astroChannelCheckBox1.Size = new System.Drawing.Size(56, 20);
            this.astroChannelCheckBox1.TabIndex = 0;
            this.astroChannelCheckBox1.Text = "CH 1";
            // 
            // groupBoxDateRange
            // 
            this.groupBoxDateRange.Controls.Add(this.checkBoxDaily);
            this.groupBoxDateRange.Controls.Add(this.checkBoxSunday);
            this.groupBoxDateRange.Controls.Add(this.checkBoxSaturday);
            this.groupBoxDateRange.Controls.Add(this.checkBoxFriday);
            this.groupBoxDateRange.Controls.Add(this.checkBoxThursday);
            this.groupBoxDateRange.Controls.Add(this.checkBoxWednesday);
            this.groupBoxDateRange.Controls.Add(this.checkBoxTuesday);
            this.groupBoxDateRange.Controls.Add(this.checkBoxMonday);
            this.groupBoxDateRange.Controls.Add(this.labelDaily);
            this.groupBoxDateRange.Controls.Add(this.labelSunday);
            this.groupBoxDateRange.Controls.Add(this.labelSaturday);
            this.groupBoxDateRange.Controls.Add(this.labelFriday);
            this.groupBoxDateRange.Controls.Add(this.labelThursday);
            this.groupBoxDateRange.Controls.Add(this.labelWednesday);
            this.groupBoxDateRange.Controls.Add(this.labelTuesday);
            this.groupBoxDateRange.Controls.Add(this.labelMonday);
            this.groupBoxDateRange.Controls.Add(this.labelDaysInterval);
            this.groupBoxDateRange.Controls.Add(this.daysIntervalNumericUpDown);
            this.groupBoxDateRange.Controls.Add(this.intervalLabel);
            this.groupBoxDateRange.Controls.Add(this.toDateTimePicker);
            this.groupBoxDateRange.Controls.Add(this.To_label);
            this.groupBoxDateRange.Controls.Add(this.fromDateTimePicker);
            this.groupBoxDateRange.Controls.Add(this.From_label);
            this.groupBoxDateRange.Controls.Add(this.labelDateRangeExplantion);
            this.groupBoxDateRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDateRange.Location = new System.Drawing.Point(3, 59);
            this.groupBoxDateRange.Name = "groupBoxDateRange";
            this.groupBoxDateRange.Size = new System.Drawing.Size(380, 142);
            this.groupBoxDateRange.TabIndex = 2;
            this.groupBoxDateRange.TabStop = false;
            // 
            // checkBoxDaily
            // 
            this.checkBoxDaily.Checked = true;
            this.checkBoxDaily.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDaily.Location = new System.Drawing.Point(298, 120);
            this.checkBoxDaily.Name = "checkBoxDaily";
            this.checkBoxDaily.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDaily.TabIndex = 23;
            this.checkBoxDaily.Tag = "7";
            this.checkBoxDaily.UseVisualStyleBackColor = true;
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.Checked = true;
            this.checkBoxSunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSunday.Location = new System.Drawing.Point(258, 120);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSunday.TabIndex = 22;
            this.checkBoxSunday.Tag = "6";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.Checked = true;
            this.checkBoxSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaturday.Location = new System.Drawing.Point(218, 120);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSaturday.TabIndex = 21;
            this.checkBoxSaturday.Tag = "5";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.Checked = true;
            this.checkBoxFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFriday.Location = new System.Drawing.Point(178, 120);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFriday.TabIndex = 20;
            this.checkBoxFriday.Tag = "4";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.Checked = true;
            this.checkBoxThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxThursday.Location = new System.Drawing.Point(138, 120);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxThursday.TabIndex = 19;
            this.checkBoxThursday.Tag = "3";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.Checked = true;
            this.checkBoxWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWednesday.Location = new System.Drawing.Point(98, 120);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxWednesday.TabIndex = 18;
            this.checkBoxWednesday.Tag = "2";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.Checked = true;
            this.checkBoxTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTuesday.Location = new System.Drawing.Point(58, 120);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTuesday.TabIndex = 17;
            this.checkBoxTuesday.Tag = "1";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.Checked = true;
            this.checkBoxMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMonday.Location = new System.Drawing.Point(18, 120);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxMonday.TabIndex = 16;
            this.checkBoxMonday.Tag = "0";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            // 
            // labelDaily
            // 
            this.labelDaily.Location = new System.Drawing.Point(286, 104);
            this.labelDaily.Name = "labelDaily";
            this.labelDaily.Size = new System.Drawing.Size(50, 15);
            this.labelDaily.TabIndex = 15;
            this.labelDaily.Tag = "7";
            this.labelDaily.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSunday
            // 
            this.labelSunday.Location = new System.Drawing.Point(246, 104);
            this.labelSunday.Name = "labelSunday";
            this.labelSunday.Size = new System.Drawing.Size(38, 15);
            this.labelSunday.TabIndex = 14;
            this.labelSunday.Tag = "6";
            this.labelSunday.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSaturday
            // 
            this.labelSaturday.Location = new System.Drawing.Point(206, 104);
            this.labelSaturday.Name = "labelSaturday";
            this.labelSaturday.Size = new System.Drawing.Size(38, 15);
            this.labelSaturday.TabIndex = 13;
            this.labelSaturday.Tag = "5";
            this.labelSaturday.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelFriday
            // 
            this.labelFriday.Location = new System.Drawing.Point(166, 104);
            this.labelFriday.Name = "labelFriday";
            this.labelFriday.Size = new System.Drawing.Size(38, 15);
            this.labelFriday.TabIndex = 12;
            this.labelFriday.Tag = "4";
            this.labelFriday.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelThursday
            // 
            this.labelThursday.Location = new System.Drawing.Point(126, 104);
            this.labelThursday.Name = "labelThursday";
            this.labelThursday.Size = new System.Drawing.Size(38, 15);
            this.labelThursday.TabIndex = 11;
            this.labelThursday.Tag = "3";
            this.labelThursday.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelWednesday
            // 
            this.labelWednesday.Location = new System.Drawing.Point(86, 104);
            this.labelWednesday.Name = "labelWednesday";
            this.labelWednesday.Size = new System.Drawing.Size(38, 15);
            this.labelWednesday.TabIndex = 10;
            this.labelWednesday.Tag = "2";
            this.labelWednesday.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTuesday
            // 
            this.labelTuesday.Location = new System.Drawing.Point(46, 104);
            this.labelTuesday.Name = "labelTuesday";
            this.labelTuesday.Size = new System.Drawing.Size(38, 15);
            this.labelTuesday.TabIndex = 9;
            this.labelTuesday.Tag = "1";
            this.labelTuesday.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelMonday
            // 
            this.labelMonday.Location = new System.Drawing.Point(6, 104);
            this.labelMonday.Name = "labelMonday";
            this.labelMonday.Size = new System.Drawing.Size(38, 15);
            this.labelMonday.TabIndex = 8;
            this.labelMonday.Tag = "0";
            this.labelMonday.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelDaysInterval
            // 
            this.labelDaysInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDaysInterval.Location = new System.Drawing.Point(160, 78);
            this.labelDaysInterval.Name = "labelDaysInterval";
            this.labelDaysInterval.Size = new System.Drawing.Size(100, 20);
            this.labelDaysInterval.TabIndex = 7;
            // 
            // daysIntervalNumericUpDown
            // 
            this.daysIntervalNumericUpDown.Location = new System.Drawing.Point(110, 78);
            this.daysIntervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.daysIntervalNumericUpDown.Name = "daysIntervalNumericUpDown";
            this.daysIntervalNumericUpDown.Size = new System.Drawing.Size(45, 20);
            this.daysIntervalNumericUpDown.TabIndex = 6;
            this.daysIntervalNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // intervalLabel
            // 
            this.intervalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.intervalLabel.Location = new System.Drawing.Point(6, 78);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.Size = new System.Drawing.Size(100, 20);
            this.intervalLabel.TabIndex = 5;
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Location = new System.Drawing.Point(192, 50);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(90, 20);
            this.toDateTimePicker.TabIndex = 4;
            this.toDateTimePicker.ValueChanged += new System.EventHandler<CustomControls.CheckDateEventArgs>(this.toDateTimePicker_ValueChanged);
            // 
            // To_label
            // 
            this.To_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.To_label.Location = new System.Drawing.Point(150, 50);
            this.To_label.Name = "To_label";
            this.To_label.Size = new System.Drawing.Size(40, 20);
            this.To_label.TabIndex = 3;
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Location = new System.Drawing.Point(52, 50);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(90, 20);
            this.fromDateTimePicker.TabIndex = 2;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler<CustomControls.CheckDateEventArgs>(this.fromDateTimePicker_ValueChanged);
            // 
            // From_label
            // 
            this.From_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.From_label.Location = new System.Drawing.Point(6, 50);
            this.From_label.Name = "From_label";
            this.From_label.Size = new System.Drawing.Size(45, 20);
            this.From_label.TabIndex = 1;
            // 
            // labelDateRangeExplantion
            // 
            this.labelDateRangeExplantion.Location = new System.Drawing.Point(6, 16);
            this.labelDateRangeExplantion.Name = "labelDateRangeExplantion";
            this.labelDateRangeExplantion.Size = new System.Drawing.Size(330, 28);
            this.labelDateRangeExplantion.TabIndex = 0;
            // 
            // groupBoxOffset
            // 
            this.groupBoxOffset.Controls.Add(this.domainUpDownSunsetMinute);
            this.groupBoxOffset.Controls.Add(this.domainUpDownSunsetHour);
            this.groupBoxOffset.Controls.Add(this.buttonOffsetSunset);
            this.groupBoxOffset.Controls.Add(this.textBoxOffsetSunset);
            this.groupBoxOffset.Controls.Add(this.Sunsetlabel);
            this.groupBoxOffset.Controls.Add(this.domainUpDownSunriseMinute);
            this.groupBoxOffset.Controls.Add(this.domainUpDownSunriseHour);
            this.groupBoxOffset.Controls.Add(this.buttonOffsetSunrise);
            this.groupBoxOffset.Controls.Add(this.textBoxOffsetSunrise);
            this.groupBoxOffset.Controls.Add(this.Sunriselabel);
            this.groupBoxOffset.Controls.Add(this.labelOffsetMinute);
            this.groupBoxOffset.Controls.Add(this.labelOffsetHour);
            this.groupBoxOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOffset.Location = new System.Drawing.Point(389, 59);
            this.groupBoxOffset.Name = "groupBoxOffset";
            this.groupBoxOffset.Size = new System.Drawing.Size(380, 142);
            this.groupBoxOffset.TabIndex = 3;
            this.groupBoxOffset.TabStop = false;
            // 
            // domainUpDownSunsetMinute
            // 
            this.domainUpDownSunsetMinute.Items.Add("59");
            this.domainUpDownSunsetMinute.Items.Add("58");
            this.domainUpDownSunsetMinute.Items.Add("57");
            this.domainUpDownSunsetMinute.Items.Add("56");
            this.domainUpDownSunsetMinute.Items.Add("55");
            this.domainUpDownSunsetMinute.Items.Add("54");
            this.domainUpDownSunsetMinute.Items.Add("53");
            this.domainUpDownSunsetMinute.Items.Add("52");
            this.domainUpDownSunsetMinute.Items.Add("51");
            this.domainUpDownSunsetMinute.Items.Add("50");
            this.domainUpDownSunsetMinute.Items.Add("49");
            this.domainUpDownSunsetMinute.Items.Add("48");
            this.domainUpDownSunsetMinute.Items.Add("47");
            this.domainUpDownSunsetMinute.Items.Add("46");
            this.domainUpDownSunsetMinute.Items.Add("45");
            this.domainUpDownSunsetMinute.Items.Add("44");
            this.domainUpDownSunsetMinute.Items.Add("43");
            this.domainUpDownSunsetMinute.Items.Add("42");
            this.domainUpDownSunsetMinute.Items.Add("41");
            this.domainUpDownSunsetMinute.Items.Add("40");
            this.domainUpDownSunsetMinute.Items.Add("39");
            this.domainUpDownSunsetMinute.Items.Add("38");
            this.domainUpDownSunsetMinute.Items.Add("37");
            this.domainUpDownSunsetMinute.Items.Add("36");
            this.domainUpDownSunsetMinute.Items.Add("35");
            this.domainUpDownSunsetMinute.Items.Add("34");
            this.domainUpDownSunsetMinute.Items.Add("33");
            this.domainUpDownSunsetMinute.Items.Add("32");
            this.domainUpDownSunsetMinute.Items.Add("31");
            this.domainUpDownSunsetMinute.Items.Add("30");
            this.domainUpDownSunsetMinute.Items.Add("29");
            this.domainUpDownSunsetMinute.Items.Add("28");
            this.domainUpDownSunsetMinute.Items.Add("27");
            this.domainUpDownSunsetMinute.Items.Add("26");
            this.domainUpDownSunsetMinute.Items.Add("25");
            this.domainUpDownSunsetMinute.Items.Add("24");
            this.domainUpDownSunsetMinute.Items.Add("23");
            this.domainUpDownSunsetMinute.Items.Add("22");
            this.domainUpDownSunsetMinute.Items.Add("21");
            this.domainUpDownSunsetMinute.Items.Add("20");
            this.domainUpDownSunsetMinute.Items.Add("19");
            this.domainUpDownSunsetMinute.Items.Add("18");
            this.domainUpDownSunsetMinute.Items.Add("17");
            this.domainUpDownSunsetMinute.Items.Add("16");
            this.domainUpDownSunsetMinute.Items.Add("15");
            this.domainUpDownSunsetMinute.Items.Add("14");
            this.domainUpDownSunsetMinute.Items.Add("13");
            this.domainUpDownSunsetMinute.Items.Add("12");
            this.domainUpDownSunsetMinute.Items.Add("11");
            this.domainUpDownSunsetMinute.Items.Add("10");
            this.domainUpDownSunsetMinute.Items.Add("09");
            this.domainUpDownSunsetMinute.Items.Add("08");
            this.domainUpDownSunsetMinute.Items.Add("07");
            this.domainUpDownSunsetMinute.Items.Add("06");
            this.domainUpDownSunsetMinute.Items.Add("05");
            this.domainUpDownSunsetMinute.Items.Add("04");
            this.domainUpDownSunsetMinute.Items.Add("03");
            this.domainUpDownSunsetMinute.Items.Add("02");
            this.domainUpDownSunsetMinute.Items.Add("01");
            this.domainUpDownSunsetMinute.Items.Add("00");
            this.domainUpDownSunsetMinute.Location = new System.Drawing.Point(235, 64);
            this.domainUpDownSunsetMinute.Name = "domainUpDownSunsetMinute";
            this.domainUpDownSunsetMinute.ReadOnly = true;
            this.domainUpDownSunsetMinute.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownSunsetMinute.TabIndex = 11;
            // 
            // domainUpDownSunsetHour
            // 
            this.domainUpDownSunsetHour.Location = new System.Drawing.Point(180, 64);
            this.domainUpDownSunsetHour.Name = "domainUpDownSunsetHour";
            this.domainUpDownSunsetHour.ReadOnly = true;
            this.domainUpDownSunsetHour.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownSunsetHour.TabIndex = 10;
            // 
            // buttonOffsetSunset
            // 
            this.buttonOffsetSunset.Location = new System.Drawing.Point(142, 63);
            this.buttonOffsetSunset.Name = "buttonOffsetSunset";
            this.buttonOffsetSunset.Size = new System.Drawing.Size(32, 22);
            this.buttonOffsetSunset.TabIndex = 9;
            this.buttonOffsetSunset.Text = "+/-";
            this.buttonOffsetSunset.Click += new System.EventHandler(this.buttonOffsetSunset_Click);
            // 
            // textBoxOffsetSunset
            // 
            this.textBoxOffsetSunset.ReadOnly = true;
            this.textBoxOffsetSunset.Location = new System.Drawing.Point(120, 64);
            this.textBoxOffsetSunset.Name = "textBoxOffsetSunset";
            this.textBoxOffsetSunset.Size = new System.Drawing.Size(20, 20);
            this.textBoxOffsetSunset.TabIndex = 8;
            this.textBoxOffsetSunset.Text = "+";
            // 
            // Sunsetlabel
            // 
            this.Sunsetlabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Sunsetlabel.Location = new System.Drawing.Point(6, 64);
            this.Sunsetlabel.Name = "Sunsetlabel";
            this.Sunsetlabel.Size = new System.Drawing.Size(110, 20);
            this.Sunsetlabel.TabIndex = 7;
            // 
            // domainUpDownSunriseMinute
            // 
            this.domainUpDownSunriseMinute.Items.Add("59");
            this.domainUpDownSunriseMinute.Items.Add("58");
            this.domainUpDownSunriseMinute.Items.Add("57");
            this.domainUpDownSunriseMinute.Items.Add("56");
            this.domainUpDownSunriseMinute.Items.Add("55");
            this.domainUpDownSunriseMinute.Items.Add("54");
            this.domainUpDownSunriseMinute.Items.Add("53");
            this.domainUpDownSunriseMinute.Items.Add("52");
            this.domainUpDownSunriseMinute.Items.Add("51");
            this.domainUpDownSunriseMinute.Items.Add("50");
            this.domainUpDownSunriseMinute.Items.Add("49");
            this.domainUpDownSunriseMinute.Items.Add("48");
            this.domainUpDownSunriseMinute.Items.Add("47");
            this.domainUpDownSunriseMinute.Items.Add("46");
            this.domainUpDownSunriseMinute.Items.Add("45");
            this.domainUpDownSunriseMinute.Items.Add("44");
            this.domainUpDownSunriseMinute.Items.Add("43");
            this.domainUpDownSunriseMinute.Items.Add("42");
            this.domainUpDownSunriseMinute.Items.Add("41");
            this.domainUpDownSunriseMinute.Items.Add("40");
            this.domainUpDownSunriseMinute.Items.Add("39");
            this.domainUpDownSunriseMinute.Items.Add("38");
            this.domainUpDownSunriseMinute.Items.Add("37");
            this.domainUpDownSunriseMinute.Items.Add("36");
            this.domainUpDownSunriseMinute.Items.Add("35");
            this.domainUpDownSunriseMinute.Items.Add("34");
            this.domainUpDownSunriseMinute.Items.Add("33");
            this.domainUpDownSunriseMinute.Items.Add("32");
            this.domainUpDownSunriseMinute.Items.Add("31");
            this.domainUpDownSunriseMinute.Items.Add("30");
            this.domainUpDownSunriseMinute.Items.Add("29");
            this.domainUpDownSunriseMinute.Items.Add("28");
            this.domainUpDownSunriseMinute.Items.Add("27");
            this.domainUpDownSunriseMinute.Items.Add("26");
            this.domainUpDownSunriseMinute.Items.Add("25");
            this.domainUpDownSunriseMinute.Items.Add("24");
            this.domainUpDownSunriseMinute.Items.Add("23");
            this.domainUpDownSunriseMinute.Items.Add("22");
            this.domainUpDownSunriseMinute.Items.Add("21");
            this.domainUpDownSunriseMinute.Items.Add("20");
            this.domainUpDownSunriseMinute.Items.Add("19");
            this.domainUpDownSunriseMinute.Items.Add("18");
            this.domainUpDownSunriseMinute.Items.Add("17");
            this.domainUpDownSunriseMinute.Items.Add("16");
            this.domainUpDownSunriseMinute.Items.Add("15");
            this.domainUpDownSunriseMinute.Items.Add("14");
            this.domainUpDownSunriseMinute.Items.Add("13");
            this.domainUpDownSunriseMinute.Items.Add("12");
            this.domainUpDownSunriseMinute.Items.Add("11");
            this.domainUpDownSunriseMinute.Items.Add("10");
            this.domainUpDownSunriseMinute.Items.Add("09");
            this.domainUpDownSunriseMinute.Items.Add("08");
            this.domainUpDownSunriseMinute.Items.Add("07");
            this.domainUpDownSunriseMinute.Items.Add("06");
            this.domainUpDownSunriseMinute.Items.Add("05");
            this.domainUpDownSunriseMinute.Items.Add("04");
            this.domainUpDownSunriseMinute.Items.Add("03");
            this.domainUpDownSunriseMinute.Items.Add("02");
            this.domainUpDownSunriseMinute.Items.Add("01");
            this.domainUpDownSunriseMinute.Items.Add("00");
            this.domainUpDownSunriseMinute.Location = new System.Drawing.Point(235, 36);
            this.domainUpDownSunriseMinute.Name = "domainUpDownSunriseMinute";
            this.domainUpDownSunriseMinute.ReadOnly = true;
            this.domainUpDownSunriseMinute.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownSunriseMinute.TabIndex = 6;
            this.domainUpDownSunriseMinute.SelectedItemChanged += new System.EventHandler(this.domainUpDownSunriseHour_SelectedItemChanged);
            // 
            // domainUpDownSunriseHour
            // 
            this.domainUpDownSunriseHour.Location = new System.Drawing.Point(180, 36);
            this.domainUpDownSunriseHour.Name = "domainUpDownSunriseHour";
            this.domainUpDownSunriseHour.ReadOnly = true;
            this.domainUpDownSunriseHour.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownSunriseHour.TabIndex = 5;
            this.domainUpDownSunriseHour.SelectedItemChanged += new System.EventHandler(this.domainUpDownSunriseHour_SelectedItemChanged);
            // 
            // buttonOffsetSunrise
            // 
            this.buttonOffsetSunrise.Location = new System.Drawing.Point(142, 35);
            this.buttonOffsetSunrise.Name = "buttonOffsetSunrise";
            this.buttonOffsetSunrise.Size = new System.Drawing.Size(32, 22);
            this.buttonOffsetSunrise.TabIndex = 4;
            this.buttonOffsetSunrise.Text = "+/-";
            this.buttonOffsetSunrise.Click += new System.EventHandler(this.buttonOffsetSunrise_Click);
            // 
            // textBoxOffsetSunrise
            // 
            this.textBoxOffsetSunrise.ReadOnly = true;
            this.textBoxOffsetSunrise.Location = new System.Drawing.Point(120, 36);
            this.textBoxOffsetSunrise.Name = "textBoxOffsetSunrise";
            this.textBoxOffsetSunrise.Size = new System.Drawing.Size(20, 20);
            this.textBoxOffsetSunrise.TabIndex = 3;
            this.textBoxOffsetSunrise.Text = "+";
            // 
            // Sunriselabel
            // 
            this.Sunriselabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Sunriselabel.Location = new System.Drawing.Point(6, 36);
            this.Sunriselabel.Name = "Sunriselabel";
            this.Sunriselabel.Size = new System.Drawing.Size(110, 20);
            this.Sunriselabel.TabIndex = 2;
            // 
            // labelOffsetMinute
            // 
            this.labelOffsetMinute.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelOffsetMinute.Location = new System.Drawing.Point(235, 16);
            this.labelOffsetMinute.Name = "labelOffsetMinute";
            this.labelOffsetMinute.Size = new System.Drawing.Size(45, 15);
            this.labelOffsetMinute.TabIndex = 1;
            // 
            // labelOffsetHour
            // 
            this.labelOffsetHour.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelOffsetHour.Location = new System.Drawing.Point(180, 16);
            this.labelOffsetHour.Name = "labelOffsetHour";
            this.labelOffsetHour.Size = new System.Drawing.Size(45, 15);
            this.labelOffsetHour.TabIndex = 0;
            // 
            // groupBoxProgram
            // 
            this.groupBoxProgram.Controls.Add(this.sunsetProgramComboBox);
            this.groupBoxProgram.Controls.Add(this.labelSunset);
            this.groupBoxProgram.Controls.Add(this.sunriseProgramComboBox);
            this.groupBoxProgram.Controls.Add(this.labelSunrise);
            this.groupBoxProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxProgram.Location = new System.Drawing.Point(775, 59);
            this.groupBoxProgram.Name = "groupBoxProgram";
            this.groupBoxProgram.Size = new System.Drawing.Size(380, 142);
            this.groupBoxProgram.TabIndex = 4;
            this.groupBoxProgram.TabStop = false;
            // 
            // sunsetProgramComboBox
            // 
            this.sunsetProgramComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sunsetProgramComboBox.Location = new System.Drawing.Point(140, 53);
            this.sunsetProgramComboBox.Name = "sunsetProgramComboBox";
            this.sunsetProgramComboBox.Size = new System.Drawing.Size(120, 21);
            this.sunsetProgramComboBox.TabIndex = 3;
            this.sunsetProgramComboBox.SelectedIndexChanged += new System.EventHandler(this.sunsetProgramComboBox_SelectedIndexChanged);
            // 
            // labelSunset
            // 
            this.labelSunset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSunset.Location = new System.Drawing.Point(6, 54);
            this.labelSunset.Name = "labelSunset";
            this.labelSunset.Size = new System.Drawing.Size(130, 20);
            this.labelSunset.TabIndex = 2;
            // 
            // sunriseProgramComboBox
            // 
            this.sunriseProgramComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sunriseProgramComboBox.Location = new System.Drawing.Point(140, 25);
            this.sunriseProgramComboBox.Name = "sunriseProgramComboBox";
            this.sunriseProgramComboBox.Size = new System.Drawing.Size(120, 21);
            this.sunriseProgramComboBox.TabIndex = 1;
            this.sunriseProgramComboBox.SelectedIndexChanged += new System.EventHandler(this.sunriseProgramComboBox_SelectedIndexChanged);
            // 
            // labelSunrise
            // 
            this.labelSunrise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSunrise.Location = new System.Drawing.Point(6, 26);
            this.labelSunrise.Name = "labelSunrise";
            this.labelSunrise.Size = new System.Drawing.Size(130, 20);
            this.labelSunrise.TabIndex = 0;
            // 
            // saveProgramButton
            // 
            this.saveProgramButton.Location = new System.Drawing.Point(1161, 62);
            this.saveProgramButton.Name = "saveProgramButton";
            this.saveProgramButton.Size = new System.Drawing.Size(130, 30);
            this.saveProgramButton.TabIndex = 5;
            this.saveProgramButton.Click += new System.EventHandler(this.saveProgramButton_Click);
            // 
            // groupBoxNigthOffperiod
            // 
            this.groupBoxNigthOffperiod.Controls.Add(this.labelNightOnMinute);
            this.groupBoxNigthOffperiod.Controls.Add(this.domainUpDownNightOnMinute);
            this.groupBoxNigthOffperiod.Controls.Add(this.labelNightOnHour);
            this.groupBoxNigthOffperiod.Controls.Add(this.domainUpDownNightOnHour);
            this.groupBoxNigthOffperiod.Controls.Add(this.checkBoxOnNightReduction);
            this.groupBoxNigthOffperiod.Controls.Add(this.labelNightOffMinute);
            this.groupBoxNigthOffperiod.Controls.Add(this.domainUpDownNightOffMinute);
            this.groupBoxNigthOffperiod.Controls.Add(this.labelNightOffHour);
            this.groupBoxNigthOffperiod.Controls.Add(this.domainUpDownNightOffHour);
            this.groupBoxNigthOffperiod.Controls.Add(this.labelOff);
            this.groupBoxNigthOffperiod.Controls.Add(this.radioButtonYesNigthOffperiod);
            this.groupBoxNigthOffperiod.Controls.Add(this.radioButtonNoNigthOffperiod);
            this.groupBoxNigthOffperiod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNigthOffperiod.Location = new System.Drawing.Point(3, 207);
            this.groupBoxNigthOffperiod.Name = "groupBoxNigthOffperiod";
            this.groupBoxNigthOffperiod.Size = new System.Drawing.Size(380, 212);
            this.groupBoxNigthOffperiod.TabIndex = 6;
            this.groupBoxNigthOffperiod.TabStop = false;
            // 
            // labelNightOnMinute
            // 
            this.labelNightOnMinute.Location = new System.Drawing.Point(271, 100);
            this.labelNightOnMinute.Name = "labelNightOnMinute";
            this.labelNightOnMinute.Size = new System.Drawing.Size(30, 15);
            this.labelNightOnMinute.TabIndex = 11;
            // 
            // domainUpDownNightOnMinute
            // 
            this.domainUpDownNightOnMinute.Items.Add("59");
            this.domainUpDownNightOnMinute.Items.Add("58");
            this.domainUpDownNightOnMinute.Items.Add("57");
            this.domainUpDownNightOnMinute.Items.Add("56");
            this.domainUpDownNightOnMinute.Items.Add("55");
            this.domainUpDownNightOnMinute.Items.Add("54");
            this.domainUpDownNightOnMinute.Items.Add("53");
            this.domainUpDownNightOnMinute.Items.Add("52");
            this.domainUpDownNightOnMinute.Items.Add("51");
            this.domainUpDownNightOnMinute.Items.Add("50");
            this.domainUpDownNightOnMinute.Items.Add("49");
            this.domainUpDownNightOnMinute.Items.Add("48");
            this.domainUpDownNightOnMinute.Items.Add("47");
            this.domainUpDownNightOnMinute.Items.Add("46");
            this.domainUpDownNightOnMinute.Items.Add("45");
            this.domainUpDownNightOnMinute.Items.Add("44");
            this.domainUpDownNightOnMinute.Items.Add("43");
            this.domainUpDownNightOnMinute.Items.Add("42");
            this.domainUpDownNightOnMinute.Items.Add("41");
            this.domainUpDownNightOnMinute.Items.Add("40");
            this.domainUpDownNightOnMinute.Items.Add("39");
            this.domainUpDownNightOnMinute.Items.Add("38");
            this.domainUpDownNightOnMinute.Items.Add("37");
            this.domainUpDownNightOnMinute.Items.Add("36");
            this.domainUpDownNightOnMinute.Items.Add("35");
            this.domainUpDownNightOnMinute.Items.Add("34");
            this.domainUpDownNightOnMinute.Items.Add("33");
            this.domainUpDownNightOnMinute.Items.Add("32");
            this.domainUpDownNightOnMinute.Items.Add("31");
            this.domainUpDownNightOnMinute.Items.Add("30");
            this.domainUpDownNightOnMinute.Items.Add("29");
            this.domainUpDownNightOnMinute.Items.Add("28");
            this.domainUpDownNightOnMinute.Items.Add("27");
            this.domainUpDownNightOnMinute.Items.Add("26");
            this.domainUpDownNightOnMinute.Items.Add("25");
            this.domainUpDownNightOnMinute.Items.Add("24");
            this.domainUpDownNightOnMinute.Items.Add("23");
            this.domainUpDownNightOnMinute.Items.Add("22");
            this.domainUpDownNightOnMinute.Items.Add("21");
            this.domainUpDownNightOnMinute.Items.Add("20");
            this.domainUpDownNightOnMinute.Items.Add("19");
            this.domainUpDownNightOnMinute.Items.Add("18");
            this.domainUpDownNightOnMinute.Items.Add("17");
            this.domainUpDownNightOnMinute.Items.Add("16");
            this.domainUpDownNightOnMinute.Items.Add("15");
            this.domainUpDownNightOnMinute.Items.Add("14");
            this.domainUpDownNightOnMinute.Items.Add("13");
            this.domainUpDownNightOnMinute.Items.Add("12");
            this.domainUpDownNightOnMinute.Items.Add("11");
            this.domainUpDownNightOnMinute.Items.Add("10");
            this.domainUpDownNightOnMinute.Items.Add("09");
            this.domainUpDownNightOnMinute.Items.Add("08");
            this.domainUpDownNightOnMinute.Items.Add("07");
            this.domainUpDownNightOnMinute.Items.Add("06");
            this.domainUpDownNightOnMinute.Items.Add("05");
            this.domainUpDownNightOnMinute.Items.Add("04");
            this.domainUpDownNightOnMinute.Items.Add("03");
            this.domainUpDownNightOnMinute.Items.Add("02");
            this.domainUpDownNightOnMinute.Items.Add("01");
            this.domainUpDownNightOnMinute.Items.Add("00");
            this.domainUpDownNightOnMinute.Location = new System.Drawing.Point(224, 98);
            this.domainUpDownNightOnMinute.Name = "domainUpDownNightOnMinute";
            this.domainUpDownNightOnMinute.ReadOnly = true;
            this.domainUpDownNightOnMinute.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownNightOnMinute.TabIndex = 10;
            this.domainUpDownNightOnMinute.Enabled = false;
            // 
            // labelNightOnHour
            // 
            this.labelNightOnHour.Location = new System.Drawing.Point(197, 100);
            this.labelNightOnHour.Name = "labelNightOnHour";
            this.labelNightOnHour.Size = new System.Drawing.Size(25, 15);
            this.labelNightOnHour.TabIndex = 9;
            // 
            // domainUpDownNightOnHour
            // 
            this.domainUpDownNightOnHour.Items.Add("23");
            this.domainUpDownNightOnHour.Items.Add("22");
            this.domainUpDownNightOnHour.Items.Add("21");
            this.domainUpDownNightOnHour.Items.Add("20");
            this.domainUpDownNightOnHour.Items.Add("19");
            this.domainUpDownNightOnHour.Items.Add("18");
            this.domainUpDownNightOnHour.Items.Add("17");
            this.domainUpDownNightOnHour.Items.Add("16");
            this.domainUpDownNightOnHour.Items.Add("15");
            this.domainUpDownNightOnHour.Items.Add("14");
            this.domainUpDownNightOnHour.Items.Add("13");
            this.domainUpDownNightOnHour.Items.Add("12");
            this.domainUpDownNightOnHour.Items.Add("11");
            this.domainUpDownNightOnHour.Items.Add("10");
            this.domainUpDownNightOnHour.Items.Add("09");
            this.domainUpDownNightOnHour.Items.Add("08");
            this.domainUpDownNightOnHour.Items.Add("07");
            this.domainUpDownNightOnHour.Items.Add("06");
            this.domainUpDownNightOnHour.Items.Add("05");
            this.domainUpDownNightOnHour.Items.Add("04");
            this.domainUpDownNightOnHour.Items.Add("03");
            this.domainUpDownNightOnHour.Items.Add("02");
            this.domainUpDownNightOnHour.Items.Add("01");
            this.domainUpDownNightOnHour.Items.Add("00");
            this.domainUpDownNightOnHour.Location = new System.Drawing.Point(150, 98);
            this.domainUpDownNightOnHour.Name = "domainUpDownNightOnHour";
            this.domainUpDownNightOnHour.ReadOnly = true;
            this.domainUpDownNightOnHour.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownNightOnHour.TabIndex = 8;
            this.domainUpDownNightOnHour.Enabled = false;
            // 
            // checkBoxOnNightReduction
            // 
            this.checkBoxOnNightReduction.Checked = true;
            this.checkBoxOnNightReduction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOnNightReduction.Enabled = false;
            this.checkBoxOnNightReduction.UseVisualStyleBackColor = true;
            this.checkBoxOnNightReduction.Location = new System.Drawing.Point(24, 98);
            this.checkBoxOnNightReduction.Name = "checkBoxOnNightReduction";
            this.checkBoxOnNightReduction.Size = new System.Drawing.Size(124, 20);
            this.checkBoxOnNightReduction.TabIndex = 7;
            this.checkBoxOnNightReduction.CheckedChanged += new System.EventHandler(this.checkBoxOnNightReduction_CheckedChanged);
            // 
            // labelNightOffMinute
            // 
            this.labelNightOffMinute.Location = new System.Drawing.Point(271, 72);
            this.labelNightOffMinute.Name = "labelNightOffMinute";
            this.labelNightOffMinute.Size = new System.Drawing.Size(30, 15);
            this.labelNightOffMinute.TabIndex = 6;
            // 
            // domainUpDownNightOffMinute
            // 
            this.domainUpDownNightOffMinute.Items.Add("59");
            this.domainUpDownNightOffMinute.Items.Add("58");
            this.domainUpDownNightOffMinute.Items.Add("57");
            this.domainUpDownNightOffMinute.Items.Add("56");
            this.domainUpDownNightOffMinute.Items.Add("55");
            this.domainUpDownNightOffMinute.Items.Add("54");
            this.domainUpDownNightOffMinute.Items.Add("53");
            this.domainUpDownNightOffMinute.Items.Add("52");
            this.domainUpDownNightOffMinute.Items.Add("51");
            this.domainUpDownNightOffMinute.Items.Add("50");
            this.domainUpDownNightOffMinute.Items.Add("49");
            this.domainUpDownNightOffMinute.Items.Add("48");
            this.domainUpDownNightOffMinute.Items.Add("47");
            this.domainUpDownNightOffMinute.Items.Add("46");
            this.domainUpDownNightOffMinute.Items.Add("45");
            this.domainUpDownNightOffMinute.Items.Add("44");
            this.domainUpDownNightOffMinute.Items.Add("43");
            this.domainUpDownNightOffMinute.Items.Add("42");
            this.domainUpDownNightOffMinute.Items.Add("41");
            this.domainUpDownNightOffMinute.Items.Add("40");
            this.domainUpDownNightOffMinute.Items.Add("39");
            this.domainUpDownNightOffMinute.Items.Add("38");
            this.domainUpDownNightOffMinute.Items.Add("37");
            this.domainUpDownNightOffMinute.Items.Add("36");
            this.domainUpDownNightOffMinute.Items.Add("35");
            this.domainUpDownNightOffMinute.Items.Add("34");
            this.domainUpDownNightOffMinute.Items.Add("33");
            this.domainUpDownNightOffMinute.Items.Add("32");
            this.domainUpDownNightOffMinute.Items.Add("31");
            this.domainUpDownNightOffMinute.Items.Add("30");
            this.domainUpDownNightOffMinute.Items.Add("29");
            this.domainUpDownNightOffMinute.Items.Add("28");
            this.domainUpDownNightOffMinute.Items.Add("27");
            this.domainUpDownNightOffMinute.Items.Add("26");
            this.domainUpDownNightOffMinute.Items.Add("25");
            this.domainUpDownNightOffMinute.Items.Add("24");
            this.domainUpDownNightOffMinute.Items.Add("23");
            this.domainUpDownNightOffMinute.Items.Add("22");
            this.domainUpDownNightOffMinute.Items.Add("21");
            this.domainUpDownNightOffMinute.Items.Add("20");
            this.domainUpDownNightOffMinute.Items.Add("19");
            this.domainUpDownNightOffMinute.Items.Add("18");
            this.domainUpDownNightOffMinute.Items.Add("17");
            this.domainUpDownNightOffMinute.Items.Add("16");
            this.domainUpDownNightOffMinute.Items.Add("15");
            this.domainUpDownNightOffMinute.Items.Add("14");
            this.domainUpDownNightOffMinute.Items.Add("13");
            this.domainUpDownNightOffMinute.Items.Add("12");
            this.domainUpDownNightOffMinute.Items.Add("11");
            this.domainUpDownNightOffMinute.Items.Add("10");
            this.domainUpDownNightOffMinute.Items.Add("09");
            this.domainUpDownNightOffMinute.Items.Add("08");
            this.domainUpDownNightOffMinute.Items.Add("07");
            this.domainUpDownNightOffMinute.Items.Add("06");
            this.domainUpDownNightOffMinute.Items.Add("05");
            this.domainUpDownNightOffMinute.Items.Add("04");
            this.domainUpDownNightOffMinute.Items.Add("03");
            this.domainUpDownNightOffMinute.Items.Add("02");
            this.domainUpDownNightOffMinute.Items.Add("01");
            this.domainUpDownNightOffMinute.Items.Add("00");
            this.domainUpDownNightOffMinute.Location = new System.Drawing.Point(224, 70);
            this.domainUpDownNightOffMinute.Name = "domainUpDownNightOffMinute";
            this.domainUpDownNightOffMinute.ReadOnly = true;
            this.domainUpDownNightOffMinute.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownNightOffMinute.TabIndex = 5;
            this.domainUpDownNightOffMinute.Enabled = false;
            // 
            // labelNightOffHour
            // 
            this.labelNightOffHour.Location = new System.Drawing.Point(197, 72);
            this.labelNightOffHour.Name = "labelNightOffHour";
            this.labelNightOffHour.Size = new System.Drawing.Size(25, 15);
            this.labelNightOffHour.TabIndex = 4;
            // 
            // domainUpDownNightOffHour
            // 
            this.domainUpDownNightOffHour.Items.Add("23");
            this.domainUpDownNightOffHour.Items.Add("22");
            this.domainUpDownNightOffHour.Items.Add("21");
            this.domainUpDownNightOffHour.Items.Add("20");
            this.domainUpDownNightOffHour.Items.Add("19");
            this.domainUpDownNightOffHour.Items.Add("18");
            this.domainUpDownNightOffHour.Items.Add("17");
            this.domainUpDownNightOffHour.Items.Add("16");
            this.domainUpDownNightOffHour.Items.Add("15");
            this.domainUpDownNightOffHour.Items.Add("14");
            this.domainUpDownNightOffHour.Items.Add("13");
            this.domainUpDownNightOffHour.Items.Add("12");
            this.domainUpDownNightOffHour.Items.Add("11");
            this.domainUpDownNightOffHour.Items.Add("10");
            this.domainUpDownNightOffHour.Items.Add("09");
            this.domainUpDownNightOffHour.Items.Add("08");
            this.domainUpDownNightOffHour.Items.Add("07");
            this.domainUpDownNightOffHour.Items.Add("06");
            this.domainUpDownNightOffHour.Items.Add("05");
            this.domainUpDownNightOffHour.Items.Add("04");
            this.domainUpDownNightOffHour.Items.Add("03");
            this.domainUpDownNightOffHour.Items.Add("02");
            this.domainUpDownNightOffHour.Items.Add("01");
            this.domainUpDownNightOffHour.Items.Add("00");
            this.domainUpDownNightOffHour.Location = new System.Drawing.Point(150, 70);
            this.domainUpDownNightOffHour.Name = "domainUpDownNightOffHour";
            this.domainUpDownNightOffHour.ReadOnly = true;
            this.domainUpDownNightOffHour.Size = new System.Drawing.Size(45, 20);
            this.domainUpDownNightOffHour.TabIndex = 3;
            this.domainUpDownNightOffHour.Enabled = false;
            // 
            // labelOff
            // 
            this.labelOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOff.Location = new System.Drawing.Point(24, 70);
            this.labelOff.Name = "labelOff";
            this.labelOff.Size = new System.Drawing.Size(124, 20);
            this.labelOff.TabIndex = 2;
            // 
            // radioButtonYesNigthOffperiod
            // 
            this.radioButtonYesNigthOffperiod.UseVisualStyleBackColor = true;
            this.radioButtonYesNigthOffperiod.Location = new System.Drawing.Point(6, 42);
            this.radioButtonYesNigthOffperiod.Name = "radioButtonYesNigthOffperiod";
            this.radioButtonYesNigthOffperiod.Size = new System.Drawing.Size(300, 20);
            this.radioButtonYesNigthOffperiod.TabIndex = 1;
            this.radioButtonYesNigthOffperiod.CheckedChanged += new System.EventHandler(this.radioButtonYesNigthOffperiod_CheckedChanged);
            // 
            // radioButtonNoNigthOffperiod
            // 
            this.radioButtonNoNigthOffperiod.Checked = true;
            this.radioButtonNoNigthOffperiod.UseVisualStyleBackColor = true;
            this.radioButtonNoNigthOffperiod.Location = new System.Drawing.Point(6, 19);
            this.radioButtonNoNigthOffperiod.Name = "radioButtonNoNigthOffperiod";
            this.radioButtonNoNigthOffperiod.Size = new System.Drawing.Size(300, 20);
            this.radioButtonNoNigthOffperiod.TabIndex = 0;
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Controls.Add(this.comboBoxCity);
            this.groupBoxLocation.Controls.Add(this.labelCity);
            this.groupBoxLocation.Controls.Add(this.comboBoxCountry);
            this.groupBoxLocation.Controls.Add(this.labelCountry);
            this.groupBoxLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLocation.Location = new System.Drawing.Point(389, 207);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Size = new System.Drawing.Size(380, 84);
            this.groupBoxLocation.TabIndex = 7;
            this.groupBoxLocation.TabStop = false;
            // 
            // comboBoxCity
            // 
            this.comboBoxCity.Location = new System.Drawing.Point(70, 51);
            this.comboBoxCity.Name = "comboBoxCity";
            this.comboBoxCity.Size = new System.Drawing.Size(220, 21);
            this.comboBoxCity.TabIndex = 3;
            this.comboBoxCity.SelectedIndexChanged += new System.EventHandler(this.comboBoxCity_SelectedIndexChanged);
            // 
            // labelCity
            // 
            this.labelCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCity.Location = new System.Drawing.Point(6, 52);
            this.labelCity.Name = "labelCity";
            this.labelCity.Size = new System.Drawing.Size(60, 20);
            this.labelCity.TabIndex = 2;
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.Location = new System.Drawing.Point(70, 23);
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(220, 21);
            this.comboBoxCountry.TabIndex = 1;
            this.comboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountry_SelectedIndexChanged);
            // 
            // labelCountry
            // 
            this.labelCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelCountry.Location = new System.Drawing.Point(6, 24);
            this.labelCountry.Name = "labelCountry";
            this.labelCountry.Size = new System.Drawing.Size(60, 20);
            this.labelCountry.TabIndex = 0;
            // 
            // groupBoxCoordinates
            // 
            this.groupBoxCoordinates.Controls.Add(this.latitudeMinutesTextBox);
            this.groupBoxCoordinates.Controls.Add(this.latitudeDegreesTextBox);
            this.groupBoxCoordinates.Controls.Add(this.Latitudelabel);
            this.groupBoxCoordinates.Controls.Add(this.longitudeMinutesTextBox);
            this.groupBoxCoordinates.Controls.Add(this.longitudeDegreesTextBox);
            this.groupBoxCoordinates.Controls.Add(this.Longitudelabel);
            this.groupBoxCoordinates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCoordinates.Location = new System.Drawing.Point(775, 207);
            this.groupBoxCoordinates.Name = "groupBoxCoordinates";
            this.groupBoxCoordinates.Size = new System.Drawing.Size(380, 84);
            this.groupBoxCoordinates.TabIndex = 8;
            this.groupBoxCoordinates.TabStop = false;
            // 
            // latitudeMinutesTextBox
            // 
            this.latitudeMinutesTextBox.Location = new System.Drawing.Point(136, 52);
            this.latitudeMinutesTextBox.Name = "latitudeMinutesTextBox";
            this.latitudeMinutesTextBox.Size = new System.Drawing.Size(30, 20);
            this.latitudeMinutesTextBox.TabIndex = 5;
            this.latitudeMinutesTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.longitudeLatitudeTextBox_KeyPress);
            this.latitudeMinutesTextBox.Leave += new System.EventHandler(this.minutesTextBoxes_Leave);
            this.latitudeMinutesTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.coordinatesTextBoxes_Validating);
            // 
            // latitudeDegreesTextBox
            // 
            this.latitudeDegreesTextBox.Location = new System.Drawing.Point(90, 52);
            this.latitudeDegreesTextBox.Name = "latitudeDegreesTextBox";
            this.latitudeDegreesTextBox.Size = new System.Drawing.Size(40, 20);
            this.latitudeDegreesTextBox.TabIndex = 4;
            this.latitudeDegreesTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.longitudeLatitudeTextBox_KeyPress);
            this.latitudeDegreesTextBox.Leave += new System.EventHandler(this.latitudeDegreesTextBox_Leave);
            this.latitudeDegreesTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.coordinatesTextBoxes_Validating);
            // 
            // Latitudelabel
            // 
            this.Latitudelabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Latitudelabel.Location = new System.Drawing.Point(6, 52);
            this.Latitudelabel.Name = "Latitudelabel";
            this.Latitudelabel.Size = new System.Drawing.Size(80, 20);
            this.Latitudelabel.TabIndex = 3;
            // 
            // longitudeMinutesTextBox
            // 
            this.longitudeMinutesTextBox.Location = new System.Drawing.Point(136, 24);
            this.longitudeMinutesTextBox.Name = "longitudeMinutesTextBox";
            this.longitudeMinutesTextBox.Size = new System.Drawing.Size(30, 20);
            this.longitudeMinutesTextBox.TabIndex = 2;
            this.longitudeMinutesTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.longitudeLatitudeTextBox_KeyPress);
            this.longitudeMinutesTextBox.Leave += new System.EventHandler(this.minutesTextBoxes_Leave);
            this.longitudeMinutesTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.coordinatesTextBoxes_Validating);
            // 
            // longitudeDegreesTextBox
            // 
            this.longitudeDegreesTextBox.Location = new System.Drawing.Point(90, 24);
            this.longitudeDegreesTextBox.Name = "longitudeDegreesTextBox";
            this.longitudeDegreesTextBox.Size = new System.Drawing.Size(40, 20);
            this.longitudeDegreesTextBox.TabIndex = 1;
            this.longitudeDegreesTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.longitudeLatitudeTextBox_KeyPress);
            this.longitudeDegreesTextBox.Leave += new System.EventHandler(this.longitudeDegreesTextBox_Leave);
            this.longitudeDegreesTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.coordinatesTextBoxes_Validating);
            // 
            // Longitudelabel
            // 
            this.Longitudelabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Longitudelabel.Location = new System.Drawing.Point(6, 24);
            this.Longitudelabel.Name = "Longitudelabel";
            this.Longitudelabel.Size = new System.Drawing.Size(80, 20);
            this.Longitudelabel.TabIndex = 0;
            // 
            // deleteProgramButton
            // 
            this.deleteProgramButton.Location = new System.Drawing.Point(1161, 210);
            this.deleteProgramButton.Name = "deleteProgramButton";
            this.deleteProgramButton.Size = new System.Drawing.Size(130, 30);
            this.deleteProgramButton.TabIndex = 11;
            this.deleteProgramButton.Click += new System.EventHandler(this.deleteProgramButton_Click);
            // 
            // groupBoxTimeZone
            // 
            this.groupBoxTimeZone.Controls.Add(this.timeZoneDomainUpDown);
            this.groupBoxTimeZone.Controls.Add(this.buttonTimeZone);
            this.groupBoxTimeZone.Controls.Add(this.textBoxTimeZone);
            this.groupBoxTimeZone.Controls.Add(this.labelTimeZoneMinute);
            this.groupBoxTimeZone.Controls.Add(this.labelTimeZoneHour);
            this.groupBoxTimeZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTimeZone.Location = new System.Drawing.Point(389, 297);
            this.groupBoxTimeZone.Name = "groupBoxTimeZone";
            this.groupBoxTimeZone.Size = new System.Drawing.Size(380, 122);
            this.groupBoxTimeZone.TabIndex = 9;
            this.groupBoxTimeZone.TabStop = false;
            // 
            // timeZoneDomainUpDown
            // 
            this.timeZoneDomainUpDown.Items.Add("14:00");
            this.timeZoneDomainUpDown.Items.Add("13:30");
            this.timeZoneDomainUpDown.Items.Add("13:00");
            this.timeZoneDomainUpDown.Items.Add("12:30");
            this.timeZoneDomainUpDown.Items.Add("12:00");
            this.timeZoneDomainUpDown.Items.Add("11:30");
            this.timeZoneDomainUpDown.Items.Add("11:00");
            this.timeZoneDomainUpDown.Items.Add("10:30");
            this.timeZoneDomainUpDown.Items.Add("10:00");
            this.timeZoneDomainUpDown.Items.Add("9:30");
            this.timeZoneDomainUpDown.Items.Add("9:00");
            this.timeZoneDomainUpDown.Items.Add("8:30");
            this.timeZoneDomainUpDown.Items.Add("8:00");
            this.timeZoneDomainUpDown.Items.Add("7:30");
            this.timeZoneDomainUpDown.Items.Add("7:00");
            this.timeZoneDomainUpDown.Items.Add("6:30");
            this.timeZoneDomainUpDown.Items.Add("6:00");
            this.timeZoneDomainUpDown.Items.Add("5:30");
            this.timeZoneDomainUpDown.Items.Add("5:00");
            this.timeZoneDomainUpDown.Items.Add("4:30");
            this.timeZoneDomainUpDown.Items.Add("4:00");
            this.timeZoneDomainUpDown.Items.Add("3:30");
            this.timeZoneDomainUpDown.Items.Add("3:00");
            this.timeZoneDomainUpDown.Items.Add("2:30");
            this.timeZoneDomainUpDown.Items.Add("2:00");
            this.timeZoneDomainUpDown.Items.Add("1:30");
            this.timeZoneDomainUpDown.Items.Add("1:00");
            this.timeZoneDomainUpDown.Items.Add("0:30");
            this.timeZoneDomainUpDown.Items.Add("0:00");
            this.timeZoneDomainUpDown.Location = new System.Drawing.Point(64, 34);
            this.timeZoneDomainUpDown.Name = "timeZoneDomainUpDown";
            this.timeZoneDomainUpDown.ReadOnly = true;
            this.timeZoneDomainUpDown.Size = new System.Drawing.Size(60, 20);
            this.timeZoneDomainUpDown.TabIndex = 4;
            this.timeZoneDomainUpDown.SelectedItemChanged += new System.EventHandler(this.timeZoneDomainUpDown_SelectedItemChanged);
            // 
            // buttonTimeZone
            // 
            this.buttonTimeZone.Location = new System.Drawing.Point(28, 33);
            this.buttonTimeZone.Name = "buttonTimeZone";
            this.buttonTimeZone.Size = new System.Drawing.Size(32, 22);
            this.buttonTimeZone.TabIndex = 3;
            this.buttonTimeZone.Text = "+/-";
            this.buttonTimeZone.Click += new System.EventHandler(this.buttonTimeZone_Click);
            // 
            // textBoxTimeZone
            // 
            this.textBoxTimeZone.ReadOnly = true;
            this.textBoxTimeZone.Location = new System.Drawing.Point(6, 34);
            this.textBoxTimeZone.Name = "textBoxTimeZone";
            this.textBoxTimeZone.Size = new System.Drawing.Size(20, 20);
            this.textBoxTimeZone.TabIndex = 2;
            this.textBoxTimeZone.Text = "+";
            // 
            // labelTimeZoneMinute
            // 
            this.labelTimeZoneMinute.Location = new System.Drawing.Point(94, 16);
            this.labelTimeZoneMinute.Name = "labelTimeZoneMinute";
            this.labelTimeZoneMinute.Size = new System.Drawing.Size(30, 15);
            this.labelTimeZoneMinute.TabIndex = 1;
            // 
            // labelTimeZoneHour
            // 
            this.labelTimeZoneHour.Location = new System.Drawing.Point(64, 16);
            this.labelTimeZoneHour.Name = "labelTimeZoneHour";
            this.labelTimeZoneHour.Size = new System.Drawing.Size(30, 15);
            this.labelTimeZoneHour.TabIndex = 0;
            // 
            // groupBoxDst
            // 
            this.groupBoxDst.Controls.Add(this.dateTimePickerEnd);
            this.groupBoxDst.Controls.Add(this.labelEnd);
            this.groupBoxDst.Controls.Add(this.dateTimePickerStart);
            this.groupBoxDst.Controls.Add(this.labelStart);
            this.groupBoxDst.Controls.Add(this.radioButtonCalibrate);
            this.groupBoxDst.Controls.Add(this.radioButtonNone);
            this.groupBoxDst.Controls.Add(this.labelUeAndUsa);
            this.groupBoxDst.Controls.Add(this.radioButtonAuto);
            this.groupBoxDst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDst.Location = new System.Drawing.Point(775, 297);
            this.groupBoxDst.Name = "groupBoxDst";
            this.groupBoxDst.Size = new System.Drawing.Size(380, 122);
            this.groupBoxDst.TabIndex = 10;
            this.groupBoxDst.TabStop = false;
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Enabled = false;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(214, 92);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(90, 20);
            this.dateTimePickerEnd.TabIndex = 7;
            // 
            // labelEnd
            // 
            this.labelEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEnd.Location = new System.Drawing.Point(172, 92);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(40, 20);
            this.labelEnd.TabIndex = 6;
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Enabled = false;
            this.dateTimePickerStart.Location = new System.Drawing.Point(76, 92);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(90, 20);
            this.dateTimePickerStart.TabIndex = 5;
            // 
            // labelStart
            // 
            this.labelStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelStart.Location = new System.Drawing.Point(24, 92);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(50, 20);
            this.labelStart.TabIndex = 4;
            // 
            // radioButtonCalibrate
            // 
            this.radioButtonCalibrate.UseVisualStyleBackColor = true;
            this.radioButtonCalibrate.Location = new System.Drawing.Point(6, 65);
            this.radioButtonCalibrate.Name = "radioButtonCalibrate";
            this.radioButtonCalibrate.Size = new System.Drawing.Size(300, 20);
            this.radioButtonCalibrate.TabIndex = 3;
            this.radioButtonCalibrate.CheckedChanged += new System.EventHandler(this.radioButtonCalibrate_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.Checked = true;
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.Location = new System.Drawing.Point(6, 42);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(300, 20);
            this.radioButtonNone.TabIndex = 2;
            // 
            // labelUeAndUsa
            // 
            this.labelUeAndUsa.Location = new System.Drawing.Point(110, 21);
            this.labelUeAndUsa.Name = "labelUeAndUsa";
            this.labelUeAndUsa.Size = new System.Drawing.Size(200, 17);
            this.labelUeAndUsa.TabIndex = 1;
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.UseVisualStyleBackColor = true;
            this.radioButtonAuto.Location = new System.Drawing.Point(6, 19);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(100, 20);
            this.radioButtonAuto.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(1161, 300);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(130, 30);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // dataGridViewAstroHeader
            // 
            this.dataGridViewAstroHeader.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDateRb,
            this.ColumnOffsetb,
            this.ColumnNightOffb,
            this.ColumnProgramb});
            this.dataGridViewAstroHeader.AllowUserToAddRows = false;
            this.dataGridViewAstroHeader.AllowUserToDeleteRows = false;
            this.dataGridViewAstroHeader.AllowUserToResizeColumns = false;
            this.dataGridViewAstroHeader.AllowUserToResizeRows = false;
            this.dataGridViewAstroHeader.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewAstroHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewAstroHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAstroHeader.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAstroHeader.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dataGridViewAstroHeader.Name = "dataGridViewAstroHeader";
            this.dataGridViewAstroHeader.ReadOnly = true;
            this.dataGridViewAstroHeader.RowHeadersVisible = false;
            this.dataGridViewAstroHeader.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewAstroHeader.Size = new System.Drawing.Size(1100, 24);
            this.dataGridViewAstroHeader.TabIndex = 13;
            this.dataGridViewAstroHeader.TabStop = false;
            // 
            // ColumnDateRb
            // 
            this.ColumnDateRb.Name = "ColumnDateRb";
            this.ColumnDateRb.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnDateRb.Width = 160;
            // 
            // ColumnOffsetb
            // 
            this.ColumnOffsetb.Name = "ColumnOffsetb";
            this.ColumnOffsetb.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnOffsetb.Width = 140;
            // 
            // ColumnNightOffb
            // 
            this.ColumnNightOffb.Name = "ColumnNightOffb";
            this.ColumnNightOffb.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnNightOffb.Width = 140;
            // 
            // ColumnProgramb
            // 
            this.ColumnProgramb.Name = "ColumnProgramb";
            this.ColumnProgramb.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnProgramb.Width = 160;
            // 
            // astroTableDataGridView
            // 
            this.astroTableDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.astroNumberColumn,
            this.ColumnFrom,
            this.ColumnTo,
            this.ColumnSunrise,
            this.ColumnSunset,
            this.nigthOffPeriodOffColumn,
            this.nigthOffPeriodOnColumn,
            this.ColumnSunriseType,
            this.ColumnSunsetType});
            this.astroTableDataGridView.AllowUserToAddRows = false;
            this.astroTableDataGridView.AllowUserToDeleteRows = false;
            this.astroTableDataGridView.AllowUserToResizeColumns = false;
            this.astroTableDataGridView.AllowUserToResizeRows = false;
            this.astroTableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.astroTableDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.astroTableDataGridView.Location = new System.Drawing.Point(0, 0);
            this.astroTableDataGridView.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.astroTableDataGridView.MultiSelect = false;
            this.astroTableDataGridView.Name = "astroTableDataGridView";
            this.astroTableDataGridView.ReadOnly = true;
            this.astroTableDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.astroTableDataGridView.RowHeadersVisible = false;
            this.astroTableDataGridView.Size = new System.Drawing.Size(1100, 300);
            this.astroTableDataGridView.TabIndex = 14;
            this.astroTableDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.astroTableDataGridView_CellDoubleClick);
            this.astroTableDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.astroTableDataGridView_CellMouseClick);
            this.astroTableDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.astroTableDataGridView_RowsAdded);
            this.astroTableDataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.astroTableDataGridView_RowsRemoved);
            this.astroTableDataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.astroTableDataGridView_Scroll);
            // 
            // astroNumberColumn
            // 
            this.astroNumberColumn.HeaderText = "#";
            this.astroNumberColumn.Name = "astroNumberColumn";
            this.astroNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.astroNumberColumn.Width = 40;
            // 
            // ColumnFrom
            // 
            this.ColumnFrom.Name = "ColumnFrom";
            this.ColumnFrom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnFrom.Width = 60;
            // 
            // ColumnTo
            // 
            this.ColumnTo.Name = "ColumnTo";
            this.ColumnTo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnTo.Width = 60;
            // 
            // ColumnSunrise
            // 
            this.ColumnSunrise.Name = "ColumnSunrise";
            this.ColumnSunrise.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSunrise.Width = 70;
            // 
            // ColumnSunset
            // 
            this.ColumnSunset.Name = "ColumnSunset";
            this.ColumnSunset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSunset.Width = 70;
            // 
            // nigthOffPeriodOffColumn
            // 
            this.nigthOffPeriodOffColumn.Name = "nigthOffPeriodOffColumn";
            this.nigthOffPeriodOffColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nigthOffPeriodOffColumn.Width = 70;
            // 
            // nigthOffPeriodOnColumn
            // 
            this.nigthOffPeriodOnColumn.Name = "nigthOffPeriodOnColumn";
            this.nigthOffPeriodOnColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nigthOffPeriodOnColumn.Width = 70;
            // 
            // ColumnSunriseType
            // 
            this.ColumnSunriseType.Name = "ColumnSunriseType";
            this.ColumnSunriseType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSunriseType.Width = 80;
            // 
            // ColumnSunsetType
            // 
            this.ColumnSunsetType.Name = "ColumnSunsetType";
            this.ColumnSunsetType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSunsetType.Width = 80;
            // 
            // holidayTabPage
            // 
            this.holidayTabPage.Controls.Add(this.tableLayoutPanelHoliday);
            this.holidayTabPage.Location = new System.Drawing.Point(4, 22);
            this.holidayTabPage.Name = "holidayTabPage";
            this.holidayTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.holidayTabPage.Size = new System.Drawing.Size(1172, 786);
            this.holidayTabPage.TabIndex = 3;
            this.holidayTabPage.Text = "Holiday";
            this.holidayTabPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelHoliday
            // 
            this.tableLayoutPanelHoliday.ColumnCount = 2;
            this.tableLayoutPanelHoliday.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelHoliday.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHoliday.Controls.Add(this.holidayToolbarPanel, 0, 0);
            this.tableLayoutPanelHoliday.Controls.Add(this.groupBoxHolidayChannel, 0, 1);
            this.tableLayoutPanelHoliday.Controls.Add(this.dataGridViewHolidayGraph, 1, 2);
            this.tableLayoutPanelHoliday.Controls.Add(this.dataGridViewHolidayHeaderTable, 0, 11);
            this.tableLayoutPanelHoliday.Controls.Add(this.dataGridViewHolidayTable, 0, 12);
            this.tableLayoutPanelHoliday.SetColumnSpan(this.holidayToolbarPanel, 2);
            this.tableLayoutPanelHoliday.SetColumnSpan(this.groupBoxHolidayChannel, 2);
            this.tableLayoutPanelHoliday.SetRowSpan(this.dataGridViewHolidayGraph, 9);
            this.tableLayoutPanelHoliday.SetColumnSpan(this.dataGridViewHolidayHeaderTable, 2);
            this.tableLayoutPanelHoliday.SetColumnSpan(this.dataGridViewHolidayTable, 2);
            this.tableLayoutPanelHoliday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHoliday.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelHoliday.Name = "tableLayoutPanelHoliday";
            this.tableLayoutPanelHoliday.RowCount = 13;
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelHoliday.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHoliday.Size = new System.Drawing.Size(1166, 780);
            this.tableLayoutPanelHoliday.TabIndex = 0;
            this.tableLayoutPanelHoliday.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelHoliday_MouseClick);
            this.tableLayoutPanelHoliday.SizeChanged += new System.EventHandler(this.TableLayoutPanel_SizeChanged);
            // 
            // holidayToolbarPanel
            // 
            this.holidayToolbarPanel.Controls.Add(this.labelTimerTyp);
            this.holidayToolbarPanel.Controls.Add(this.domainUpDownTimeRes);
            this.holidayToolbarPanel.Controls.Add(this.labelTimeInc);
            this.holidayToolbarPanel.Controls.Add(this.buttonHolidayOff);
            this.holidayToolbarPanel.Controls.Add(this.buttonHolidayCycle);
            this.holidayToolbarPanel.Controls.Add(this.buttonHolidayPulse);
            this.holidayToolbarPanel.Controls.Add(this.buttonHolidayOnOff);
            this.holidayToolbarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.holidayToolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.holidayToolbarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.holidayToolbarPanel.Name = "holidayToolbarPanel";
            this.holidayToolbarPanel.Size = new System.Drawing.Size(1166, 40);
            this.holidayToolbarPanel.TabIndex = 0;
            this.holidayToolbarPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.holidayToolbarPanel_MouseClick);
            // 
            // labelTimerTyp
            // 
            this.labelTimerTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTimerTyp.Location = new System.Drawing.Point(730, 12);
            this.labelTimerTyp.Name = "labelTimerTyp";
            this.labelTimerTyp.Size = new System.Drawing.Size(360, 17);
            this.labelTimerTyp.TabIndex = 6;
            // 
            // domainUpDownTimeRes
            // 
            this.domainUpDownTimeRes.Location = new System.Drawing.Point(604, 10);
            this.domainUpDownTimeRes.Name = "domainUpDownTimeRes";
            this.domainUpDownTimeRes.ReadOnly = true;
            this.domainUpDownTimeRes.Size = new System.Drawing.Size(100, 20);
            this.domainUpDownTimeRes.TabIndex = 5;
            this.domainUpDownTimeRes.SelectedItemChanged += new System.EventHandler(this.domainUpDownTimeRes_SelectedItemChanged);
            // 
            // labelTimeInc
            // 
            this.labelTimeInc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelTimeInc.Location = new System.Drawing.Point(486, 12);
            this.labelTimeInc.Name = "labelTimeInc";
            this.labelTimeInc.Size = new System.Drawing.Size(114, 17);
            this.labelTimeInc.TabIndex = 4;
            // 
            // buttonHolidayOff
            // 
            this.buttonHolidayOff.Location = new System.Drawing.Point(321, 5);
            this.buttonHolidayOff.Name = "buttonHolidayOff";
            this.buttonHolidayOff.Size = new System.Drawing.Size(100, 30);
            this.buttonHolidayOff.TabIndex = 3;
            this.buttonHolidayOff.Click += new System.EventHandler(this.offButton_Click);
            // 
            // buttonHolidayCycle
            // 
            this.buttonHolidayCycle.Location = new System.Drawing.Point(215, 5);
            this.buttonHolidayCycle.Name = "buttonHolidayCycle";
            this.buttonHolidayCycle.Size = new System.Drawing.Size(100, 30);
            this.buttonHolidayCycle.TabIndex = 2;
            this.buttonHolidayCycle.Click += new System.EventHandler(this.cycleButton_Click);
            // 
            // buttonHolidayPulse
            // 
            this.buttonHolidayPulse.Location = new System.Drawing.Point(109, 5);
            this.buttonHolidayPulse.Name = "buttonHolidayPulse";
            this.buttonHolidayPulse.Size = new System.Drawing.Size(100, 30);
            this.buttonHolidayPulse.TabIndex = 1;
            this.buttonHolidayPulse.Click += new System.EventHandler(this.pulseButton_Click);
            // 
            // buttonHolidayOnOff
            // 
            this.buttonHolidayOnOff.Location = new System.Drawing.Point(3, 5);
            this.buttonHolidayOnOff.Name = "buttonHolidayOnOff";
            this.buttonHolidayOnOff.Size = new System.Drawing.Size(100, 30);
            this.buttonHolidayOnOff.TabIndex = 0;
            this.buttonHolidayOnOff.Click += new System.EventHandler(this.onOffButton_Click);
            // 
            // groupBoxHolidayChannel
            // 
            this.groupBoxHolidayChannel.Controls.Add(this.checkBoxHoliday);
            this.groupBoxHolidayChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHolidayChannel.Location = new System.Drawing.Point(3, 43);
            this.groupBoxHolidayChannel.Name = "groupBoxHolidayChannel";
            this.groupBoxHolidayChannel.Size = new System.Drawing.Size(1160, 44);
            this.groupBoxHolidayChannel.TabIndex = 1;
            this.groupBoxHolidayChannel.TabStop = false;
            // 
            // checkBoxHoliday
            // 
            this.checkBoxHoliday.UseVisualStyleBackColor = true;
            this.checkBoxHoliday.Location = new System.Drawing.Point(6, 19);
            this.checkBoxHoliday.Name = "checkBoxHoliday";
            this.checkBoxHoliday.Size = new System.Drawing.Size(56, 20);
            this.checkBoxHoliday.TabIndex = 0;
            this.checkBoxHoliday.Text = "CH 1";
            // 
            // dataGridViewHolidayGraph
            // 
            this.dataGridViewHolidayGraph.AllowUserToAddRows = false;
            this.dataGridViewHolidayGraph.AllowUserToDeleteRows = false;
            this.dataGridViewHolidayGraph.AllowUserToResizeColumns = false;
            this.dataGridViewHolidayGraph.AllowUserToResizeRows = false;
            this.dataGridViewHolidayGraph.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewHolidayGraph.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewHolidayGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewHolidayGraph.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewHolidayGraph.Margin = new System.Windows.Forms.Padding(0);
            this.dataGridViewHolidayGraph.MultiSelect = false;
            this.dataGridViewHolidayGraph.Name = "dataGridViewHolidayGraph";
            this.dataGridViewHolidayGraph.RowHeadersVisible = false;
            this.dataGridViewHolidayGraph.RowTemplate.Height = 24;
            this.dataGridViewHolidayGraph.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dataGridViewHolidayGraph.Size = new System.Drawing.Size(1100, 210);
            this.dataGridViewHolidayGraph.TabIndex = 2;
            this.dataGridViewHolidayGraph.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewHolidayGraph_CellContentClick);
            this.dataGridViewHolidayGraph.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewHolidayGraph_CellMouseDown);
            // 
            // dataGridViewHolidayHeaderTable
            // 
            this.dataGridViewHolidayHeaderTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TextBoxColumnEvent,
            this.ComboBoxColumnTime,
            this.ComboBoxColumnPulse,
            this.ComboBoxColumnCycle,
            this.CheckBoxColumnWeekDays,
            this.ColumnHoliday});
            this.dataGridViewHolidayHeaderTable.AllowUserToAddRows = false;
            this.dataGridViewHolidayHeaderTable.AllowUserToDeleteRows = false;
            this.dataGridViewHolidayHeaderTable.AllowUserToResizeColumns = false;
            this.dataGridViewHolidayHeaderTable.AllowUserToResizeRows = false;
            this.dataGridViewHolidayHeaderTable.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHolidayHeaderTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewHolidayHeaderTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewHolidayHeaderTable.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewHolidayHeaderTable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dataGridViewHolidayHeaderTable.Name = "dataGridViewHolidayHeaderTable";
            this.dataGridViewHolidayHeaderTable.ReadOnly = true;
            this.dataGridViewHolidayHeaderTable.RowHeadersVisible = false;
            this.dataGridViewHolidayHeaderTable.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewHolidayHeaderTable.Size = new System.Drawing.Size(1100, 24);
            this.dataGridViewHolidayHeaderTable.TabIndex = 3;
            this.dataGridViewHolidayHeaderTable.TabStop = false;
            // 
            // TextBoxColumnEvent
            // 
            this.TextBoxColumnEvent.Name = "TextBoxColumnEvent";
            this.TextBoxColumnEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TextBoxColumnEvent.Width = 140;
            // 
            // ComboBoxColumnTime
            // 
            this.ComboBoxColumnTime.Name = "ComboBoxColumnTime";
            this.ComboBoxColumnTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ComboBoxColumnTime.Width = 80;
            // 
            // ComboBoxColumnPulse
            // 
            this.ComboBoxColumnPulse.Name = "ComboBoxColumnPulse";
            this.ComboBoxColumnPulse.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ComboBoxColumnPulse.Width = 140;
            // 
            // ComboBoxColumnCycle
            // 
            this.ComboBoxColumnCycle.Name = "ComboBoxColumnCycle";
            this.ComboBoxColumnCycle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ComboBoxColumnCycle.Width = 140;
            // 
            // CheckBoxColumnWeekDays
            // 
            this.CheckBoxColumnWeekDays.Name = "CheckBoxColumnWeekDays";
            this.CheckBoxColumnWeekDays.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CheckBoxColumnWeekDays.Width = 320;
            // 
            // ColumnHoliday
            // 
            this.ColumnHoliday.Name = "ColumnHoliday";
            this.ColumnHoliday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnHoliday.Width = 160;
            // 
            // dataGridViewHolidayTable
            // 
            this.dataGridViewHolidayTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.holidayNumberColumn,
            this.ColumnType,
            this.ColumnStartTime,
            this.ColumnPulseDH,
            this.ColumnPulseMS,
            this.ColumnCycleDH,
            this.ColumnCycleMS,
            this.CheckBoxColumnMon,
            this.CheckBoxColumnTue,
            this.CheckBoxColumnWed,
            this.CheckBoxColumnThu,
            this.CheckBoxColumnFri,
            this.CheckBoxColumnSat,
            this.CheckBoxColumnSun,
            this.CheckBoxColumnDaily,
            this.ColumnDateStart,
            this.ColumnDateEnd});
            this.dataGridViewHolidayTable.AllowUserToAddRows = false;
            this.dataGridViewHolidayTable.AllowUserToDeleteRows = false;
            this.dataGridViewHolidayTable.AllowUserToResizeColumns = false;
            this.dataGridViewHolidayTable.AllowUserToResizeRows = false;
            this.dataGridViewHolidayTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewHolidayTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewHolidayTable.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewHolidayTable.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.dataGridViewHolidayTable.MultiSelect = false;
            this.dataGridViewHolidayTable.Name = "dataGridViewHolidayTable";
            this.dataGridViewHolidayTable.RowHeadersVisible = false;
            this.dataGridViewHolidayTable.Size = new System.Drawing.Size(1100, 300);
            this.dataGridViewHolidayTable.TabIndex = 4;
            this.dataGridViewHolidayTable.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewHolidayTable_CellMouseDown);
            this.dataGridViewHolidayTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewHolidayTable_CellValueChanged);
            this.dataGridViewHolidayTable.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewHolidayTable_CurrentCellDirtyStateChanged);
            this.dataGridViewHolidayTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TableDataGridView_CellContentClick);
            // 
            // holidayNumberColumn
            // 
            this.holidayNumberColumn.HeaderText = "#";
            this.holidayNumberColumn.Name = "holidayNumberColumn";
            this.holidayNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.holidayNumberColumn.Width = 40;
            // 
            // ColumnType
            // 
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnType.Width = 100;
            // 
            // ColumnStartTime
            // 
            this.ColumnStartTime.Name = "ColumnStartTime";
            this.ColumnStartTime.Width = 80;
            // 
            // ColumnPulseDH
            // 
            this.ColumnPulseDH.Name = "ColumnPulseDH";
            this.ColumnPulseDH.Width = 70;
            // 
            // ColumnPulseMS
            // 
            this.ColumnPulseMS.Name = "ColumnPulseMS";
            this.ColumnPulseMS.Width = 70;
            // 
            // ColumnCycleDH
            // 
            this.ColumnCycleDH.Name = "ColumnCycleDH";
            this.ColumnCycleDH.Width = 70;
            // 
            // ColumnCycleMS
            // 
            this.ColumnCycleMS.Name = "ColumnCycleMS";
            this.ColumnCycleMS.Width = 70;
            // 
            // CheckBoxColumnMon
            // 
            this.CheckBoxColumnMon.Name = "CheckBoxColumnMon";
            this.CheckBoxColumnMon.Width = 40;
            // 
            // CheckBoxColumnTue
            // 
            this.CheckBoxColumnTue.Name = "CheckBoxColumnTue";
            this.CheckBoxColumnTue.Width = 40;
            // 
            // CheckBoxColumnWed
            // 
            this.CheckBoxColumnWed.Name = "CheckBoxColumnWed";
            this.CheckBoxColumnWed.Width = 40;
            // 
            // CheckBoxColumnThu
            // 
            this.CheckBoxColumnThu.Name = "CheckBoxColumnThu";
            this.CheckBoxColumnThu.Width = 40;
            // 
            // CheckBoxColumnFri
            // 
            this.CheckBoxColumnFri.Name = "CheckBoxColumnFri";
            this.CheckBoxColumnFri.Width = 40;
            // 
            // CheckBoxColumnSat
            // 
            this.CheckBoxColumnSat.Name = "CheckBoxColumnSat";
            this.CheckBoxColumnSat.Width = 40;
            // 
            // CheckBoxColumnSun
            // 
            this.CheckBoxColumnSun.Name = "CheckBoxColumnSun";
            this.CheckBoxColumnSun.Width = 40;
            // 
            // CheckBoxColumnDaily
            // 
            this.CheckBoxColumnDaily.Name = "CheckBoxColumnDaily";
            this.CheckBoxColumnDaily.Width = 40;
            // 
            // ColumnDateStart
            // 
            this.ColumnDateStart.Name = "ColumnDateStart";
            this.ColumnDateStart.Width = 80;
            // 
            // ColumnDateEnd
            // 
            this.ColumnDateEnd.Name = "ColumnDateEnd";
            this.ColumnDateEnd.Width = 80;
            // 
            // channelsTabControl
            // 
            this.channelsTabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.channelsTabControl.Location = new System.Drawing.Point(0, 49);
            this.channelsTabControl.Name = "channelsTabControl";
            this.channelsTabControl.SelectedIndex = 0;
            this.channelsTabControl.Size = new System.Drawing.Size(1200, 26);
            this.channelsTabControl.TabIndex = 2;
            this.channelsTabControl.SelectedIndexChanged += new System.EventHandler(this.channelsTabControl_SelectedIndexChanged);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.logoPictureBox.Location = new System.Drawing.Point(1050, 0);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(150, 49);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPictureBox.TabIndex = 5;
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.DoubleClick += new System.EventHandler(this.logoPictureBox_DoubleClick);
            // 
            // timerSystemTime
            // 
            this.timerSystemTime.Interval = 1000;
            this.timerSystemTime.Tick += new System.EventHandler(this.timerSystemTime_Tick);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // printDocumentAll
            // 
            this.printDocumentAll.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocumentAll_BeginPrint);
            this.printDocumentAll.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocumentAll_EndPrint);
            this.printDocumentAll.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentAll_PrintPage);
            // 
            // printDocumentGrid
            // 
            this.printDocumentGrid.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocumentGrid_BeginPrint);
            this.printDocumentGrid.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocumentGrid_EndPrint);
            this.printDocumentGrid.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentGrid_PrintPage);
            // 
            // Dialog_MainDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1200, 860);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.programsTabControl);
            this.Controls.Add(this.channelsTabControl);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Dialog_MainDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dialog_MainDialog_FormClosing);
            this.Load += new System.EventHandler(this.Dialog_MainDialog_Load);
            this.SizeChanged += new System.EventHandler(this.Dialog_MainDialog_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.channelsTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolidayTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolidayHeaderTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHolidayGraph)).EndInit();
            this.groupBoxHolidayChannel.ResumeLayout(false);
            this.groupBoxHolidayChannel.PerformLayout();
            this.holidayToolbarPanel.ResumeLayout(false);
            this.holidayToolbarPanel.PerformLayout();
            this.tableLayoutPanelHoliday.ResumeLayout(false);
            this.tableLayoutPanelHoliday.PerformLayout();
            this.holidayTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.astroTableDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAstroHeader)).EndInit();
            this.groupBoxDst.ResumeLayout(false);
            this.groupBoxDst.PerformLayout();
            this.groupBoxTimeZone.ResumeLayout(false);
            this.groupBoxTimeZone.PerformLayout();
            this.groupBoxCoordinates.ResumeLayout(false);
            this.groupBoxCoordinates.PerformLayout();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            this.groupBoxNigthOffperiod.ResumeLayout(false);
            this.groupBoxNigthOffperiod.PerformLayout();
            this.groupBoxProgram.ResumeLayout(false);
            this.groupBoxProgram.PerformLayout();
            this.groupBoxOffset.ResumeLayout(false);
            this.groupBoxOffset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysIntervalNumericUpDown)).EndInit();
            this.groupBoxDateRange.ResumeLayout(false);
            this.groupBoxDateRange.PerformLayout();
            this.astroChannelGroupBox.ResumeLayout(false);
            this.astroChannelGroupBox.PerformLayout();
            this.astroTableLayoutPanel.ResumeLayout(false);
            this.astroTableLayoutPanel.PerformLayout();
            this.astroTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.annualTableDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnnualHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.annualGraphDataGridView)).EndInit();
            this.annualChannelGroupBox.ResumeLayout(false);
            this.annualChannelGroupBox.PerformLayout();
            this.annualToolbarPanel.ResumeLayout(false);
            this.annualToolbarPanel.PerformLayout();
            this.annualTableLayoutPanel.ResumeLayout(false);
            this.annualTableLayoutPanel.PerformLayout();
            this.annualTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weeklyTableDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWeeklyHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weeklyGraphDataGridView)).EndInit();
            this.weeklyChannelGroupBox.ResumeLayout(false);
            this.weeklyChannelGroupBox.PerformLayout();
            this.weeklyToolbarPanel.ResumeLayout(false);
            this.weeklyToolbarPanel.PerformLayout();
            this.weeklyTableLayoutPanel.ResumeLayout(false);
            this.weeklyTableLayoutPanel.PerformLayout();
            this.weeklyTabPage.ResumeLayout(false);
            this.programsTabControl.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromTaxxiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromTalentoLANPlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toTaxxiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toTalentoLANPlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onOffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pulseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cycleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setTimerSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customizeIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeLanguageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem priorityTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem talentoLANPlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatTaxxiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forDIGIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forTTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAppState;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelProgramsNo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSystemTime;
        private System.Windows.Forms.Timer timerSystemTime;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Drawing.Printing.PrintDocument printDocumentAll;
        private System.Drawing.Printing.PrintDocument printDocumentGrid;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Button onOffButton;
        private System.Windows.Forms.Button pulseButton;
        private System.Windows.Forms.Button cycleButton;
        private System.Windows.Forms.CheckBox holidayCheckBox;
        private System.Windows.Forms.Label resolutionLabel;
        private System.Windows.Forms.DomainUpDown weeklyResolutionDomainUpDown;
        private System.Windows.Forms.Label timerTypeLabel;
        private System.Windows.Forms.Panel weeklyToolbarPanel;
        private System.Windows.Forms.CheckBox weeklyChannelCheckBox1;
        private System.Windows.Forms.GroupBox weeklyChannelGroupBox;
        private System.Windows.Forms.DataGridView weeklyGraphDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn starTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pulseDurationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn cyclePeriodColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn daysOfWeekColumn;
        private System.Windows.Forms.DataGridView dataGridViewWeeklyHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn weeklyNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventTypeColumn;
        private DateTimePickerColumn endHourColumn;
        private DateTimePickerColumn ColumnPulseDay;
        private DateTimePickerColumn pulseHourColumn;
        private DateTimePickerColumn cycleDayColumn;
        private DateTimePickerColumn cycleHourColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn mondayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn tuesdayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn wednesdayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn thursdayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn fridayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn saturdayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn sundayColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dailyColumn;
        private System.Windows.Forms.DataGridView weeklyTableDataGridView;
        private System.Windows.Forms.TableLayoutPanel weeklyTableLayoutPanel;
        private System.Windows.Forms.Label labelfunc;
        private System.Windows.Forms.Button onOffButtonAnnual;
        private System.Windows.Forms.Button buttonAnnualOff;
        private System.Windows.Forms.Button pulseButtonAnnual;
        private System.Windows.Forms.Button cycleButtonAnnual;
        private System.Windows.Forms.Label annualResolutionLabel;
        private System.Windows.Forms.DomainUpDown annualResolutionDomainUpDown;
        private System.Windows.Forms.Label annualTimerTypeLabel;
        private System.Windows.Forms.Panel annualToolbarPanel;
        private System.Windows.Forms.CheckBox annualChannelCheckBox1;
        private System.Windows.Forms.GroupBox annualChannelGroupBox;
        private System.Windows.Forms.DataGridView annualGraphDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn groupColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeEndColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn durationPulseColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn periodCycleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAnnualDayOFWeek;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOnlyYear;
        private System.Windows.Forms.DataGridView dataGridViewAnnualHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn annualNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Event_type;
        private DateTimePickerColumn startTimeHourColumn;
        private DateTimePickerColumn endTimeHourColumn;
        private DateTimePickerColumn ColumnDayPulse;
        private DateTimePickerColumn minutePulseColumn;
        private DateTimePickerColumn dayCycleColumn;
        private DateTimePickerColumn minuteCycleColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualMon;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualTue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualWed;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualThu;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualFri;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualSat;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualSun;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAnnualDaily;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnOnlyThisYear;
        private System.Windows.Forms.DataGridView annualTableDataGridView;
        private System.Windows.Forms.TableLayoutPanel annualTableLayoutPanel;
        private System.Windows.Forms.Button buttonHolidayOnOff;
        private System.Windows.Forms.Button buttonHolidayPulse;
        private System.Windows.Forms.Button buttonHolidayCycle;
        private System.Windows.Forms.Button buttonHolidayOff;
        private System.Windows.Forms.Label labelTimeInc;
        private System.Windows.Forms.DomainUpDown domainUpDownTimeRes;
        private System.Windows.Forms.Label labelTimerTyp;
        private System.Windows.Forms.Panel holidayToolbarPanel;
        private System.Windows.Forms.CheckBox checkBoxHoliday;
        private System.Windows.Forms.GroupBox groupBoxHolidayChannel;
        private System.Windows.Forms.DataGridView dataGridViewHolidayGraph;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextBoxColumnEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn ComboBoxColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ComboBoxColumnPulse;
        private System.Windows.Forms.DataGridViewTextBoxColumn ComboBoxColumnCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn CheckBoxColumnWeekDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHoliday;
        private System.Windows.Forms.DataGridView dataGridViewHolidayHeaderTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn holidayNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private DateTimePickerColumn ColumnStartTime;
        private DateTimePickerColumn ColumnPulseDH;
        private DateTimePickerColumn ColumnPulseMS;
        private DateTimePickerColumn ColumnCycleDH;
        private DateTimePickerColumn ColumnCycleMS;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnMon;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnTue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnWed;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnThu;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnFri;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnSat;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnSun;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CheckBoxColumnDaily;
        private DateTimePickerColumn ColumnDateStart;
        private DateTimePickerColumn ColumnDateEnd;
        private System.Windows.Forms.DataGridView dataGridViewHolidayTable;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHoliday;
        private System.Windows.Forms.Label astroTimerTypeLabel;
        private System.Windows.Forms.CheckBox astroChannelCheckBox1;
        private System.Windows.Forms.GroupBox astroChannelGroupBox;
        private System.Windows.Forms.Label labelDateRangeExplantion;
        private System.Windows.Forms.Label From_label;
        private CustomControls.DatePicker fromDateTimePicker;
        private System.Windows.Forms.Label To_label;
        private CustomControls.DatePicker toDateTimePicker;
        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.NumericUpDown daysIntervalNumericUpDown;
        private System.Windows.Forms.Label labelDaysInterval;
        private System.Windows.Forms.Label labelMonday;
        private System.Windows.Forms.Label labelTuesday;
        private System.Windows.Forms.Label labelWednesday;
        private System.Windows.Forms.Label labelThursday;
        private System.Windows.Forms.Label labelFriday;
        private System.Windows.Forms.Label labelSaturday;
        private System.Windows.Forms.Label labelSunday;
        private System.Windows.Forms.Label labelDaily;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        private System.Windows.Forms.CheckBox checkBoxSunday;
        private System.Windows.Forms.CheckBox checkBoxDaily;
        private System.Windows.Forms.GroupBox groupBoxDateRange;
        private System.Windows.Forms.Label labelOffsetHour;
        private System.Windows.Forms.Label labelOffsetMinute;
        private System.Windows.Forms.Label Sunriselabel;
        private System.Windows.Forms.TextBox textBoxOffsetSunrise;
        private System.Windows.Forms.Button buttonOffsetSunrise;
        private System.Windows.Forms.DomainUpDown domainUpDownSunriseHour;
        private System.Windows.Forms.DomainUpDown domainUpDownSunriseMinute;
        private System.Windows.Forms.Label Sunsetlabel;
        private System.Windows.Forms.TextBox textBoxOffsetSunset;
        private System.Windows.Forms.Button buttonOffsetSunset;
        private System.Windows.Forms.DomainUpDown domainUpDownSunsetHour;
        private System.Windows.Forms.DomainUpDown domainUpDownSunsetMinute;
        private System.Windows.Forms.GroupBox groupBoxOffset;
        private System.Windows.Forms.Label labelSunrise;
        private System.Windows.Forms.ComboBox sunriseProgramComboBox;
        private System.Windows.Forms.Label labelSunset;
        private System.Windows.Forms.ComboBox sunsetProgramComboBox;
        private System.Windows.Forms.GroupBox groupBoxProgram;
        private System.Windows.Forms.RadioButton radioButtonNoNigthOffperiod;
        private System.Windows.Forms.RadioButton radioButtonYesNigthOffperiod;
        private System.Windows.Forms.Label labelOff;
        private System.Windows.Forms.DomainUpDown domainUpDownNightOffHour;
        private System.Windows.Forms.Label labelNightOffHour;
        private System.Windows.Forms.DomainUpDown domainUpDownNightOffMinute;
        private System.Windows.Forms.Label labelNightOffMinute;
        private System.Windows.Forms.CheckBox checkBoxOnNightReduction;
        private System.Windows.Forms.DomainUpDown domainUpDownNightOnHour;
        private System.Windows.Forms.Label labelNightOnHour;
        private System.Windows.Forms.DomainUpDown domainUpDownNightOnMinute;
        private System.Windows.Forms.Label labelNightOnMinute;
        private System.Windows.Forms.GroupBox groupBoxNigthOffperiod;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.ComboBox comboBoxCountry;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.ComboBox comboBoxCity;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.Label Longitudelabel;
        private System.Windows.Forms.TextBox longitudeDegreesTextBox;
        private System.Windows.Forms.TextBox longitudeMinutesTextBox;
        private System.Windows.Forms.Label Latitudelabel;
        private System.Windows.Forms.TextBox latitudeDegreesTextBox;
        private System.Windows.Forms.TextBox latitudeMinutesTextBox;
        private System.Windows.Forms.GroupBox groupBoxCoordinates;
        private System.Windows.Forms.Label labelTimeZoneHour;
        private System.Windows.Forms.Label labelTimeZoneMinute;
        private System.Windows.Forms.TextBox textBoxTimeZone;
        private System.Windows.Forms.Button buttonTimeZone;
        private System.Windows.Forms.DomainUpDown timeZoneDomainUpDown;
        private System.Windows.Forms.GroupBox groupBoxTimeZone;
        private System.Windows.Forms.RadioButton radioButtonAuto;
        private System.Windows.Forms.Label labelUeAndUsa;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.RadioButton radioButtonCalibrate;
        private System.Windows.Forms.Label labelStart;
        private CustomControls.DatePicker dateTimePickerStart;
        private System.Windows.Forms.Label labelEnd;
        private CustomControls.DatePicker dateTimePickerEnd;
        private System.Windows.Forms.GroupBox groupBoxDst;
        private System.Windows.Forms.Button saveProgramButton;
        private System.Windows.Forms.Button deleteProgramButton;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDateRb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOffsetb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNightOffb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProgramb;
        private System.Windows.Forms.DataGridView dataGridViewAstroHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn astroNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSunrise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSunset;
        private System.Windows.Forms.DataGridViewTextBoxColumn nigthOffPeriodOffColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nigthOffPeriodOnColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSunriseType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSunsetType;
        private System.Windows.Forms.DataGridView astroTableDataGridView;
        private System.Windows.Forms.TableLayoutPanel astroTableLayoutPanel;
        private System.Windows.Forms.TabPage weeklyTabPage;
        private System.Windows.Forms.TabPage annualTabPage;
        private System.Windows.Forms.TabPage astroTabPage;
        private System.Windows.Forms.TabPage holidayTabPage;
        private System.Windows.Forms.TabControl programsTabControl;
        private System.Windows.Forms.TabControl channelsTabControl;
    }
}
