/*
 * Builds the main dialog's working state and runs the holiday tab, where each event of the shared
 * eventMng.holidayEvents list is shown both as a weekly graph and as table rows, and edits in the
 * table are written back to those events. CreatingEnviroment fixes the thread culture and the
 * column formats through CreateAndInitializeComponents; when a file is given it also builds the
 * menus, the holiday set for the current year and then loads the file.
 * holidayGraphDataGridViewShowLoadedEvents fills graph and table from the events, with 1-based
 * event numbers in the table. The cell handlers map an edited row back to its event by that number
 * and store time, pulse, cycle, date and weekday changes. flagToUpdatechannels is cleared while
 * this code changes channel checkboxes or tabs itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {
        string fixedHolidaysfile = "Holidays_fixed.csv";
        /// <summary>
        /// Starts at -1; the same sentinel is used for AstroRowIndex below.
        /// </summary>
        int annualrowIndex = -1;
        /// <summary>
        /// Sized to eight entries, the same size as the weekday arrays handled below: seven day
        /// flags followed by one whole-week flag.
        /// </summary>
        internal int[] weekdays = new int[8];
        public string astroCities = "AstroCoordinates.csv";
        int AstroRowIndex = -1;
        private List<List<Event>> _eventCategories = new List<List<Event>>();
        bool _updateDayCheckboxes = true;
        string _oldChannelText = string.Empty;
        /// <summary>
        /// Starts as the Escape key code, cast to int.
        /// </summary>
        int _lastKeyPressed = (int)Keys.Escape;
        /// <summary>
        /// Set to false around the places in this file that change channel checkboxes or call the
        /// tab handler themselves, and set back to true afterwards.
        /// </summary>
        private bool flagToUpdatechannels = true;
        /// <summary>
        /// Twelve two-digit strings running down from "11" to "00".
        /// </summary>
        private List<string> OffsetValuesForTT = new List<string>() { "11", "10", "09", "08", "07", "06", "05", "04", "03", "02", "01", "00" };
        /// <summary>
        /// Three two-digit strings running down from "02" to "00".
        /// </summary>
        private List<string> OffsetValuesForV10 = new List<string>() { "02", "01", "00" };

        #region Initialization

        public Dialog_MainDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false only when loadFile is true and LoadFromFile fails, and true in every other
        /// case. Both paths run CreateAndInitializeComponents first, because it switches off
        /// timerSystemTime and sets the culture and formats that later steps rely on.
        /// </summary>
        public bool CreatingEnviroment(string argument, bool loadFile)
        {
            if (!loadFile)
            {
                CreateAndInitializeComponents();
            }
            else
            {
                CreateAndInitializeComponents();
                // Detaches Dialog_MainDialog_Load, so that handler is not run by the Load event in
                // the file-loading path; the menus, timer and holidays are set up here instead.
                this.Load -= new System.EventHandler(this.Dialog_MainDialog_Load);
                this.createNewMenuItem = new System.Windows.Forms.ToolStripMenuItem(Program.languageMng.g11n_CreateNewProgram + "...", global::SW_Tool.Properties.Resources.add);
                this.createNewMenuItem.Font = new Font("Arial", 10);
                ContextMenuStrip newModeMenu = new ContextMenuStrip();
                newModeMenu.Font = new Font("Arial", 10);
                ToolStripMenuItem onoffTS = null;
                // The click handlers of the dropdown items are methods of Program.mainDialog, not
                // of this instance.
                onoffTS = new ToolStripMenuItem(Program.languageMng.mainDialog_onOffToolStripMenuItem, global::SW_Tool.Properties.Resources.buttonOnoff_55x16, new EventHandler(Program.mainDialog.onOffToolStripMenuItem_Click));
                onoffTS.ImageScaling = ToolStripItemImageScaling.None;

                newModeMenu.Items.Add(onoffTS);
                newModeMenu.Items.Add(Program.languageMng.mainDialog_pulseToolStripMenuItem, global::SW_Tool.Properties.Resources.Pulse, new System.EventHandler(Program.mainDialog.pulseToolStripMenuItem_Click));
                newModeMenu.Items.Add(Program.languageMng.mainDialog_cycleToolStripMenuItem, global::SW_Tool.Properties.Resources.Cycle, new System.EventHandler(Program.mainDialog.cycleToolStripMenuItem_Click));
                this.createNewMenuItem.ImageScaling = ToolStripItemImageScaling.None;
                this.createNewMenuItem.DropDown = newModeMenu;

                this.holidayTS = new System.Windows.Forms.ToolStripMenuItem();
                this.holidayTS.Text = Program.languageMng.mainDialog_offToolStripMenuItem;
                this.holidayTS.Image = global::SW_Tool.Properties.Resources.buttonOff;
                this.holidayTS.Click += new System.EventHandler(Program.mainDialog.offToolStripMenuItem_Click);
                holidayTS.Font = new Font("Arial", 10);

                // Turns the timer back on, since CreateAndInitializeComponents switched it off.
                timerSystemTime.Enabled = true;

                // Fills the holiday data for the current year before the file is read, so loading
                // finds it ready.
                SetUpHolidays(DateTime.Now.Year);

                if (!LoadFromFile(argument, false))
                {
                    return false;
                }
            }
            return true;
        }

        private void CreateAndInitializeComponents()
        {
            // The thread's current culture object is normally read-only, and setting its formats
            // would throw; cloning it gives a writable copy that then becomes the thread culture.
            Thread.CurrentThread.CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            // These patterns apply to every later DateTime.ToString() and to parsing on this
            // thread, for example the status-bar time set a few lines below.
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern = "HH:mm:ss";
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator = ",";
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator = ".";
            timerSystemTime.Enabled = false;

            // The day/hour and minute/second columns show two fields with an "mm:ss" pattern. The
            // edit handler reads the first field as days or minutes and the second as hours or
            // seconds, so a DH cell showing "01:05" means 1 day 5 hours.
            ColumnDayPulse.CustomFormat = minutePulseColumn.CustomFormat = minuteCycleColumn.CustomFormat = dayCycleColumn.CustomFormat = minuteCycleColumn.CustomFormat = ColumnPulseDH.CustomFormat = ColumnPulseMS.CustomFormat = ColumnCycleDH.CustomFormat = ColumnCycleMS.CustomFormat = ColumnPulseDay.CustomFormat = pulseHourColumn.CustomFormat = cycleDayColumn.CustomFormat = cycleHourColumn.CustomFormat = "mm:ss";
            // Caps the day/hour columns with a time on today's date.
            ColumnDayPulse.MaxDate = dayCycleColumn.MaxDate = ColumnPulseDH.MaxDate = ColumnCycleDH.MaxDate = ColumnPulseDay.MaxDate = cycleDayColumn.MaxDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 6, 23);
            // Lets the remaining time and date columns go up to the last day of year 9998.
            minutePulseColumn.MaxDate = minuteCycleColumn.MaxDate = minuteCycleColumn.MaxDate = ColumnPulseMS.MaxDate = ColumnCycleMS.MaxDate = pulseHourColumn.MaxDate = cycleHourColumn.MaxDate = startTimeHourColumn.MaxDate = endTimeHourColumn.MaxDate = ColumnStartTime.MaxDate = endHourColumn.MaxDate = ColumnDateStart.MaxDate = ColumnDateEnd.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);

            startTimeHourColumn.CustomFormat = endTimeHourColumn.CustomFormat = ColumnStartTime.CustomFormat = endHourColumn.CustomFormat = "HH:mm";
            ColumnDateStart.CustomFormat = ColumnDateEnd.CustomFormat = "dd.MM";
            toolStripStatusLabelAppState.Text = "Ready";
            toolStripStatusLabelProgramsNo.Text = string.Empty;
            toolStripStatusLabelSystemTime.Text = DateTime.Now.ToString();

            // Logo and icon are loaded from files named in the configuration, under
            // Program.customizationPath.
            logoPictureBox.Image = Image.FromFile(Program.customizationPath + Program.configMng.logoName);
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Program.customizationPath + Program.configMng.appIconName);
            // mainColor is expected to be comma-separated red, green and blue. Fewer than three
            // parts leaves the default colours, and any parts after the third are ignored.
            string[] rgb = Program.configMng.mainColor.Split(',');
            // error protection, if color is not proper defined in ini
            if (rgb.Length > 2)
            {
                menuStrip1.BackColor = toolStrip1.BackColor = logoPictureBox.BackColor = Color.FromArgb(Convert.ToByte(rgb[0]), Convert.ToByte(rgb[1]), Convert.ToByte(rgb[2]));
            }
            // Marks the document as not saved.
            fileSaved = false;
        }

        /// <summary>
        /// Walks every holiday event of the given channel, draws it in dataGridViewHolidayGraph
        /// and, unless onlyUpdateGraph is set, also adds its rows to the holiday table. In the
        /// graph and the table the event is numbered i + 1, which is the position in holidayEvents
        /// plus one; the cell handlers subtract one again to find the event.
        /// </summary>
        private void holidayGraphDataGridViewShowLoadedEvents(int channel, bool onlyUpdateGraph)
        {
            int i = 0;
            Event eventItem = null;
            // A negative result from EventGetNext ends the loop. The i++ at the end of the body
            // makes the next search start after the event just handled.
            while (0 <= (i = eventMng.EventGetNext(channel, i, eventMng.holidayEvents)))
            {
                eventItem = eventMng.holidayEvents[i];
                // Finds n, the last index of the unbroken run of 1s at the start of
                // startingWeekday. If Monday is not set, n stays 0.
                int n = 0;
                for (int j = 0; j < eventItem.startingWeekday.Length; j++)
                {
                    if (1 != eventItem.startingWeekday[j])
                    {
                        break;
                    }
                    else
                    {
                        n = j;
                    }
                }
                // n is above 5 only when all seven day flags, 0 to 6, are set. In that case the
                // eighth (whole-week) flag is set in both arrays. Example: Mon–Sun all set gives n
                // = 6, so the flag is set; Mon–Sat gives n = 5, so it is not.
                if (n > 5)  // From Monday(0) to Saturday(5) F(Friday) is ending day, from Sunday(6)-Saturday(5) S(Saturday) is ending Day
                {
                    eventItem.startingWeekday[eventItem.startingWeekday.Length - 1] = 1;
                    eventItem.endingWeekday[eventItem.endingWeekday.Length - 1] = 1;
                }
                // Holds the event's holiday start and end month and day. Only the first row of an
                // event gets these.
                int[] dates = null;
                dates = new int[] { eventItem.holidayStartingMonth, 
                                    eventItem.holidayStartingDay, 
                                    eventItem.holidayEndingMonth,
                                    eventItem.holidayEndingDay };
                switch (eventItem.id)
                {
                    case PROGRAM_ID.ON_OFF:
                        {

                            // The loop stops one short of the array length, so the whole-week flag
                            // is not drawn. Each set day j is drawn from its start time in row j
                            // to the end time in the row that WeeklyGraphDataGridViewWeekday2Row
                            // gives for the ending weekdays.
                            for (int j = 0; j < eventItem.startingWeekday.Length - 1; j++)
                            {
                                if (1 == eventItem.startingWeekday[j])
                                {
                                    int c = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.startingHour, eventItem.startingMinute);
                                    int r = j;
                                    int c1 = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.endingHour, eventItem.endingMinute);
                                    int r1 = WeeklyGraphDataGridViewWeekday2Row(eventItem.endingWeekday, j);
                                    WeeklyGraphDataGridViewFillCells(r, c, r1, c1, eventItem.id, i + 1);
                                }
                            }
                            if (!onlyUpdateGraph)
                            {
                                // Two table rows are added for this event. The first carries the
                                // event number, start time, start weekdays and dates. The second
                                // has a null number and holds the end time and end weekdays; the
                                // handlers below find that second row's event by looking at the
                                // row above it.
                                WeeklyTableDataGridViewRowAdd(eventItem.id, i + 1, Program.languageMng.g11n_On, eventItem.startingHour, eventItem.startingMinute, null, null, null, null, null, null, null, null, eventItem.startingWeekday, dates);
                                WeeklyTableDataGridViewRowAdd(eventItem.id, null, Program.languageMng.g11n_Off, eventItem.endingHour, eventItem.endingMinute, null, null, null, null, null, null, null, null, eventItem.endingWeekday, null);
                            }
                        }
                        break;
                    case PROGRAM_ID.PULSE:
                        {

                            // A pulse is drawn as a single cell at its start time, because start
                            // and end coordinates are both (r, c).
                            for (int j = 0; j < eventItem.startingWeekday.Length - 1; j++)
                            {
                                if (1 == eventItem.startingWeekday[j])
                                {
                                    int c = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.startingHour, eventItem.startingMinute);
                                    int r = j;
                                    int c1 = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.endingHour, eventItem.endingMinute);
                                    int r1 = WeeklyGraphDataGridViewWeekday2Row(eventItem.endingWeekday, j);
                                    WeeklyGraphDataGridViewFillCells(r, c, r, c, eventItem.id, i + 1);
                                }
                            }
                            if (!onlyUpdateGraph)
                            {
                                // A pulse has only one table row, which holds the pulse length as
                                // day, hour, minute and second.
                                WeeklyTableDataGridViewRowAdd(eventItem.id, i + 1, Program.languageMng.g11n_Pulse, eventItem.startingHour, eventItem.startingMinute, eventItem.pulseDay, eventItem.pulseHour, eventItem.pulseMinute, eventItem.pulseSecond, null, null, null, null, eventItem.startingWeekday, dates);
                            }
                        }
                        break;
                    case PROGRAM_ID.CYCLE:
                        {
                            // A cycle is drawn like an on/off event, from start to end.
                            for (int j = 0; j < eventItem.startingWeekday.Length - 1; j++)
                            {
                                if (1 == eventItem.startingWeekday[j])
                                {
                                    int c = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.startingHour, eventItem.startingMinute);
                                    int r = j;
                                    int c1 = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.endingHour, eventItem.endingMinute);
                                    int r1 = WeeklyGraphDataGridViewWeekday2Row(eventItem.endingWeekday, j);
                                    WeeklyGraphDataGridViewFillCells(r, c, r1, c1, eventItem.id, i + 1);
                                }
                            }
                            if (!onlyUpdateGraph)
                            {
                                // The first row holds both the pulse and the cycle lengths. The
                                // second row holds only the end time and end weekdays.
                                WeeklyTableDataGridViewRowAdd(eventItem.id, i + 1, Program.languageMng.g11n_Cycle + " " + Program.languageMng.g11n_On, eventItem.startingHour, eventItem.startingMinute, eventItem.pulseDay, eventItem.pulseHour, eventItem.pulseMinute, eventItem.pulseSecond, eventItem.cycleDay, eventItem.cycleHour, eventItem.cycleMinute, eventItem.cycleSecond, eventItem.startingWeekday, dates);
                                WeeklyTableDataGridViewRowAdd(eventItem.id, null, Program.languageMng.g11n_Cycle + " " + Program.languageMng.g11n_Off, eventItem.endingHour, eventItem.endingMinute, null, null, null, null, null, null, null, null, eventItem.endingWeekday, null);
                            }
                        }
                        break;
                    case PROGRAM_ID.OFF:
                        {

                            // An OFF event is drawn the same way, and also uses an On row and an
                            // Off row, both labelled Off.
                            for (int j = 0; j < eventItem.startingWeekday.Length - 1; j++)
                            {
                                if (1 == eventItem.startingWeekday[j])
                                {
                                    int c = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.startingHour, eventItem.startingMinute);
                                    int r = j;
                                    int c1 = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, eventItem.endingHour, eventItem.endingMinute);
                                    int r1 = WeeklyGraphDataGridViewWeekday2Row(eventItem.endingWeekday, j);
                                    WeeklyGraphDataGridViewFillCells(r, c, r1, c1, eventItem.id, i + 1);
                                }
                            }
                            if (!onlyUpdateGraph)
                            {
                                WeeklyTableDataGridViewRowAdd(eventItem.id, i + 1, Program.languageMng.g11n_Off, eventItem.startingHour, eventItem.startingMinute, null, null, null, null, null, null, null, null, eventItem.startingWeekday, dates);
                                WeeklyTableDataGridViewRowAdd(eventItem.id, null, Program.languageMng.g11n_Off, eventItem.endingHour, eventItem.endingMinute, null, null, null, null, null, null, null, null, eventItem.endingWeekday, null);
                            }
                        }
                        break;
                }
                i++;
            }
            // Changes the width of the header table's last column by 17 pixels, the width used
            // here for a vertical scrollbar, depending on how the eventName column compares with
            // header column 0 minus table column 0. The third branch compares header column 4 with
            // seven times the mo column width plus the su column width.
            if (dataGridViewHolidayTable.Columns[(int)HolidayTableColumns.eventName].Width < dataGridViewHolidayHeaderTable.Columns[0].Width - dataGridViewHolidayTable.Columns[0].Width) // vertical scrollbar
            {
                dataGridViewHolidayHeaderTable.Columns[dataGridViewHolidayHeaderTable.Columns.Count - 1].Width += 17; // consider scrollbar
            }
            else if (dataGridViewHolidayTable.Columns[(int)HolidayTableColumns.eventName].Width > dataGridViewHolidayHeaderTable.Columns[0].Width - dataGridViewHolidayTable.Columns[0].Width) // vertical scrollbar
            {
                dataGridViewHolidayHeaderTable.Columns[dataGridViewHolidayHeaderTable.Columns.Count - 1].Width -= 17; // consider scrollbar
            }
            else if (dataGridViewHolidayHeaderTable.Columns[4].Width > dataGridViewHolidayTable.Columns[(int)HolidayTableColumns.mo].Width * 7 + dataGridViewHolidayTable.Columns[(int)HolidayTableColumns.su].Width)
            {
                dataGridViewHolidayHeaderTable.Columns[dataGridViewHolidayHeaderTable.Columns.Count - 1].Width -= 17; // consider scrollbar
            }
            // Scrolls the table back to its left edge after the rows have been rebuilt.
            dataGridViewHolidayTable.HorizontalScrollingOffset = 0;
            // eventItem is the last event the loop found. Its channel drives
            // holidayChannelCheckBox. When the channel has no events, the checkboxes are left as
            // they are.
            if (null != eventItem)
            {
                ChannelCheckBoxShow(eventItem.channel, holidayChannelCheckBox, false);
            }
        }

        #endregion Initialization

        #region Holiday functions

        /// <summary>
        /// For the weekday and whole-week checkbox columns, commits the edit as soon as the cell
        /// becomes dirty. A DataGridView checkbox would otherwise raise CellValueChanged only when
        /// the cell loses focus, so each click is applied at once.
        /// </summary>
        private void dataGridViewHolidayTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            int currentColumn = dataGridViewHolidayTable.CurrentRow.Cells.IndexOf(dataGridViewHolidayTable.CurrentCell);
            if (dataGridViewHolidayTable.IsCurrentCellDirty && (currentColumn >= (int)HolidayTableColumns.mo && currentColumn <= (int)HolidayTableColumns.checkbox))
            {
                dataGridViewHolidayTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Writes an edit in the holiday table back to its event, then refreshes the channel view.
        /// The event number comes from the row, or from the row above when the row is an event's
        /// second (end) row. The horizontal scroll position is saved first and put back at the end.
        /// </summary>
        private void dataGridViewHolidayTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (0 <= e.RowIndex && dataGridViewHolidayTable.CurrentRow != null)
            {
                fileSaved = false;
                int horizontalScrollPosition = dataGridViewHolidayTable.HorizontalScrollingOffset;
                int row = dataGridViewHolidayTable.CurrentRow.Index;
                int col = dataGridViewHolidayTable.CurrentCell.ColumnIndex;
                DialogResult questionResult = DialogResult.None;
                DataGridViewRow dataGridViewRow = dataGridViewHolidayTable.Rows[row];
                string holiday;
                holiday = dataGridViewRow.Cells[(int)HolidayTableColumns.eventName].Value.ToString();
                // The end row of an event has no number, so the number is taken from the row
                // before it; the two rows are always added together.
                int eventNumber = dataGridViewRow.Cells[(int)HolidayTableColumns.eventIndex].Value != null ? (int)dataGridViewRow.Cells[(int)HolidayTableColumns.eventIndex].Value : (int)dataGridViewHolidayTable.Rows[row - 1].Cells[(int)HolidayTableColumns.eventIndex].Value;
                Event holidayEvent = eventMng.holidayEvents[eventNumber - 1];
                int oldStartingWeekday0 = 0;
                int overlapDay = 0;
                int[] checkboxStart = new int[8];
                int[] checkboxEnd = new int[8];
                bool recurringWeekday = false;
                DateTime startTime = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
                DateTime endTime = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
                int pulseDay = 0, pulseHour = 0, pulseMinute = 0, pulseSecond = 0, cycleDay = 0, cycleHour = 0, cycleMinute = 0, cycleSecond = 0, startingMonth = 0, startingDay = 0, endingMonth = 0, endingDay = 0;
                bool startEndingDatesAreSet = false;
                List<int> selectedChannels = new List<int>();

                if (-1 != row) // check if last row (always there) is not last, if so - try to break gracefully
                {
                    if (0 < eventMng.holidayEvents.Count)
                    {
                        // Collects the channel number of each checked channel checkbox, taken as
                        // the number after the first space in its text.
                        for (int i = 0; i < holidayChannelCheckBox.Length; i++)
                        {
                            CheckBox cb = holidayChannelCheckBox[i];
                            if (cb.Checked)
                            {
                                int channel = Convert.ToInt32(cb.Text.Split(' ')[1]);
                                selectedChannels.Add(channel);
                            }
                        }

                        if (dataGridViewRow.Cells[(int)HolidayTableColumns.eventIndex].Value != null)
                        {
                            // The smallest pulse length is zero for PULSE events and one second
                            // for other types. A cycle is at least two seconds long.
                            TimeSpan minimalPulseSpan = holidayEvent.id == PROGRAM_ID.PULSE ? new TimeSpan(0, 0, 0, 0) : new TimeSpan(0, 0, 0, 1);
                            TimeSpan minimalCycleSpan = new TimeSpan(0, 0, 0, 2);
                            startTime = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.start].Value;
                            DateTime pulseTemp = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.pulseDH].Value;
                            DateTime pulseTemp2 = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.pulseMS].Value;
                            // Days and hours come from the minute and second fields of the DH
                            // cell; minutes and seconds come from the minute and second fields of
                            // the MS cell. Example: DH "01:05" and MS "30:00" give 1 day, 5 hours,
                            // 30 minutes, 0 seconds.
                            TimeSpan newPulseSpan = new TimeSpan(pulseTemp.Minute, pulseTemp.Second, pulseTemp2.Minute, pulseTemp2.Second);
                            newPulseSpan = newPulseSpan < minimalPulseSpan ? minimalPulseSpan : newPulseSpan;
                            DateTime cycleTemp = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.cycleDH].Value;
                            DateTime cycleTemp2 = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.cycleMS].Value;
                            TimeSpan newCycleSpan = new TimeSpan(cycleTemp.Minute, cycleTemp.Second, cycleTemp2.Minute, cycleTemp2.Second);
                            newCycleSpan = newCycleSpan < minimalCycleSpan ? minimalCycleSpan : newCycleSpan;

                            // If the cycle cell can be edited, the cycle must be longer than the
                            // pulse, so it is set to the pulse plus one second. If that would go
                            // past six days, both are moved back one second. Example: pulse 6d
                            // 23:59:59 gives cycle 7d 00:00:00; that has Days = 7, so the cycle
                            // becomes 6d 23:59:59 and the pulse 6d 23:59:58.
                            if (newPulseSpan >= newCycleSpan && !dataGridViewRow.Cells[(int)HolidayTableColumns.cycleDH].ReadOnly)
                            {
                                newCycleSpan = newPulseSpan.Add(new TimeSpan(0, 0, 0, 1));

                                if (newCycleSpan.Days > 6)
                                {
                                    newCycleSpan = newCycleSpan.Subtract(new TimeSpan(0, 0, 0, 1));
                                    newPulseSpan = newPulseSpan.Subtract(new TimeSpan(0, 0, 0, 1));
                                }
                            }

                            // Types that do not use pulse or cycle keep zeros here, and those
                            // zeros are written into the event below.
                            if (holidayEvent.id == PROGRAM_ID.PULSE || holidayEvent.id == PROGRAM_ID.CYCLE)
                            {
                                pulseDay = newPulseSpan.Days;
                                pulseHour = newPulseSpan.Hours;
                                pulseMinute = newPulseSpan.Minutes;
                                pulseSecond = newPulseSpan.Seconds;
                            }
                            if (holidayEvent.id == PROGRAM_ID.CYCLE)
                            {
                                cycleDay = newCycleSpan.Days;
                                cycleHour = newCycleSpan.Hours;
                                cycleMinute = newCycleSpan.Minutes;
                                cycleSecond = newCycleSpan.Seconds;
                            }
                            DateTime holidayStart = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.startDate].Value;
                            DateTime holidayEnd = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.endDate].Value;
                            // Dates are stored only when the start date is on or before the end
                            // date. Otherwise the event keeps its old holiday dates.
                            if (holidayStart <= holidayEnd)
                            {
                                startEndingDatesAreSet = true;
                                startingDay = holidayStart.Day;
                                startingMonth = holidayStart.Month;
                                endingDay = holidayEnd.Day;
                                endingMonth = holidayEnd.Month;
                            }
                            // Weekday columns mo to su map to flag indexes 0 to 6, by subtracting
                            // the column index of mo.
                            if (col >= (int)HolidayTableColumns.mo && col <= (int)HolidayTableColumns.su) // if one of weekdays is changed then find time trigger event for this weekdays
                            {
                                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridViewRow.Cells[col];

                                // recurringWeekday is true when some day is both a start and an
                                // end day, that is, the event ends on the day it starts. The
                                // edited day then gets the same start and end flag, because
                                // overlapDay is still 0.
                                for (int j = (int)HolidayTableColumns.mo; j <= (int)HolidayTableColumns.su; j++) // if one of weekdays is for "own time" than use same for others
                                {
                                    if (1 == holidayEvent.startingWeekday[j - (int)HolidayTableColumns.mo] && 1 == holidayEvent.endingWeekday[j - (int)HolidayTableColumns.mo])
                                    {
                                        recurringWeekday = true;
                                        break;
                                    }
                                }

                                if (recurringWeekday)
                                {
                                    for (int i = 0; i < 7; i++)
                                    {
                                        checkboxStart[i] = holidayEvent.startingWeekday[i];
                                        checkboxEnd[i] = holidayEvent.endingWeekday[i];
                                    }
                                    checkboxStart[col - (int)HolidayTableColumns.mo] = Convert.ToInt32(cell.Value);
                                    checkboxEnd[(col - (int)HolidayTableColumns.mo + overlapDay) % 7] = Convert.ToInt32(cell.Value);
                                }
                                else
                                {
                                    // Otherwise the end day keeps the event's offset from its
                                    // start. oldStartingWeekday0 is the first start day, and
                                    // overlapDay counts the days forward from it, wrapping with %
                                    // 7, to the first end day. Example: an event that starts
                                    // Monday (0) and ends Tuesday (1) has overlapDay 1, so ticking
                                    // Saturday (5) sets start[5] and end[6].
                                    for (int i = 0; i < 7; i++)
                                    {
                                        checkboxStart[i] = holidayEvent.startingWeekday[i];
                                        checkboxEnd[i] = holidayEvent.endingWeekday[i];
                                    }
                                    for (int i = 0; i < 7; i++)
                                    {
                                        if (1 == holidayEvent.startingWeekday[i])
                                        {
                                            oldStartingWeekday0 = i;
                                            break;
                                        }
                                    }
                                    for (int i = oldStartingWeekday0; i <oldStartingWeekday0 + 7; i++)
                                    {
                                        if (1 == holidayEvent.endingWeekday[i % 7])
                                        {
                                            overlapDay = i - oldStartingWeekday0;
                                            break;
                                        }
                                    }
                                    checkboxStart[col - (int)HolidayTableColumns.mo] = Convert.ToInt32(cell.Value);
                                    checkboxEnd[(col - (int)HolidayTableColumns.mo + overlapDay) % 7] = Convert.ToInt32(cell.Value);
                                }
                            }
                            else if (col == (int)HolidayTableColumns.checkbox) // if whole week was selected
                            {
                                // The whole-week column sets all eight start and end flags to its
                                // own value.
                                DataGridViewCell cell = dataGridViewRow.Cells[col];
                                for (int i = 0; i < checkboxStart.Length; i++)
                                {
                                    checkboxStart[i] = Convert.ToInt32(cell.Value);
                                    checkboxEnd[i] = Convert.ToInt32(cell.Value);
                                }
                            }
                        }
                        else
                        {
                            // For the end row only the end time changes. Setting start flag 0
                            // keeps the "no starting day" check below from firing for this row.
                            endTime = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.start].Value;
                            checkboxStart[0] = 1;
                        }
                        // The whole-week flag at index 7 is recomputed from the seven day flags,
                        // so it is 1 only when every day is set.
                        if (checkboxStart[0] == 1 && checkboxStart[1] == 1 && checkboxStart[2] == 1 && checkboxStart[3] == 1 && checkboxStart[4] == 1 && checkboxStart[5] == 1 && checkboxStart[6] == 1)
                        {
                            checkboxStart[7] = checkboxEnd[7] = 1;
                        }
                        else
                        {
                            checkboxStart[7] = checkboxEnd[7] = 0;
                        }
                        // The user is asked only when every flag is now 0 and the edit was on a
                        // weekday or whole-week column. Yes removes the event, using the channel
                        // number parsed from the selected tab's text, and nulls holidayEvent so
                        // the checkbox refresh below is skipped. No leaves the event unchanged.
                        if (checkboxStart[0] == 0 && checkboxStart[1] == 0 && checkboxStart[2] == 0 && checkboxStart[3] == 0 && checkboxStart[4] == 0 && checkboxStart[5] == 0 && checkboxStart[6] == 0 && checkboxStart[7] == 0 && col >= (int)HolidayTableColumns.mo && col <= (int)HolidayTableColumns.checkbox)
                        {
                            questionResult = MessageBox.Show(Program.languageMng.messages_noStartinDay, Program.languageMng.g11n_EditEvent, MessageBoxButtons.YesNo);
                            if (DialogResult.Yes == questionResult)
                            {
                                eventMng.EventRemove(eventNumber - 1, eventMng.holidayEvents, Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]));
                                holidayEvent = null;
                            }
                        }
                        else
                        {
                            // An end row writes only the end time. The event's first row writes
                            // start time, pulse, cycle and valid dates.
                            if (dataGridViewRow.Cells[(int)HolidayTableColumns.eventIndex].Value == null) // Ending time is set in row "Ending" by default timeTheDay
                            {
                                holidayEvent.endingHour = endTime.Hour;
                                holidayEvent.endingMinute = endTime.Minute;
                            }
                            else
                            {
                                holidayEvent.startingHour = startTime.Hour;
                                holidayEvent.startingMinute = startTime.Minute;
                                holidayEvent.pulseDay = pulseDay;
                                holidayEvent.pulseHour = pulseHour;
                                holidayEvent.pulseMinute = pulseMinute;
                                holidayEvent.pulseSecond = pulseSecond;
                                holidayEvent.cycleDay = cycleDay;
                                holidayEvent.cycleHour = cycleHour;
                                holidayEvent.cycleMinute = cycleMinute;
                                holidayEvent.cycleSecond = cycleSecond;
                                if (startEndingDatesAreSet)
                                {
                                    holidayEvent.holidayStartingMonth = startingMonth;
                                    holidayEvent.holidayStartingDay = startingDay;
                                    holidayEvent.holidayEndingMonth = endingMonth;
                                    holidayEvent.holidayEndingDay = endingDay;
                                }
                            }
                            // The weekday arrays are replaced only for weekday or whole-week
                            // edits. Edits to other columns keep the event's current weekday
                            // arrays.
                            if (col >= (int)HolidayTableColumns.mo && col <= (int)HolidayTableColumns.checkbox)// checkbox of whole week or any weekday was change and some weekday is chosen to 1 then update with new checkboxes
                            {
                                holidayEvent.startingWeekday = checkboxStart;
                                holidayEvent.endingWeekday = checkboxEnd;
                            }
                        }
                    }
                    // The tab control's selection-changed handler is called directly with null
                    // arguments while flagToUpdatechannels is false; the flag is set back after
                    // the checkboxes are updated.
                    flagToUpdatechannels = false;
                    channelsTabControl_SelectedIndexChanged(null, null);
                    // The current cell is moved back to the edited row's index cell unless the
                    // user chose to delete the event.
                    if (DialogResult.None == questionResult || DialogResult.No == questionResult)
                    {
                        dataGridViewHolidayTable.CurrentCell = dataGridViewHolidayTable.Rows[row].Cells[(int)HolidayTableColumns.eventIndex];
                    }
                    if (null != holidayEvent)
                    {
                        ChannelCheckBoxShow(holidayEvent.channel, holidayChannelCheckBox, false);
                    }
                    flagToUpdatechannels = true;
                }
                dataGridViewHolidayTable.HorizontalScrollingOffset = horizontalScrollPosition;
            }
        }

        /// <summary>
        /// On a click on a table row, marks the row's start time in the graph, selects the clicked
        /// cell and shows the channel of the row's event in the channel checkboxes. It then resets
        /// the weekly tab, puts the scroll position back and opens the context menu.
        /// </summary>
        private void dataGridViewHolidayTable_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (0 <= e.RowIndex && dataGridViewHolidayTable.RowCount > e.RowIndex)
            {
                int horizontalScrollPosition = dataGridViewHolidayTable.HorizontalScrollingOffset;
                DataGridViewRow dataGridViewRow = dataGridViewHolidayTable.Rows[e.RowIndex];
                // The first set flag among the eight columns starting at mo gives the graph row.
                // The graph column for the row's start time is made visible and becomes the
                // current cell.
                for (int i = 0; i < 8; i++)// show what is table row is selecting in graph 
                {
                    // A weekday cell holds a bool (NewTableRow turns the event's 0/1 flags into
                    // bools); an int is read as well.
                    int weekday = (dataGridViewRow.Cells[(int)HolidayTableColumns.mo + i].Value is int) ? (int)dataGridViewRow.Cells[(int)HolidayTableColumns.mo + i].Value : (((bool)dataGridViewRow.Cells[(int)HolidayTableColumns.mo + i].Value) ? 1 : 0);
                    if (1 == weekday)
                    {
                        DateTime time = (DateTime)dataGridViewRow.Cells[(int)HolidayTableColumns.start].Value;
                        int hourColumn = GraphDataGridViewTime2Column(dataGridViewHolidayGraph, time.Hour, time.Minute);
                        dataGridViewHolidayGraph.Columns[hourColumn].Visible = true;
                        dataGridViewHolidayGraph.CurrentCell = dataGridViewHolidayGraph.Rows[i].Cells[hourColumn];
                        break;
                    }
                }
                dataGridViewHolidayTable.CurrentCell = dataGridViewHolidayTable.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // The event number is resolved the same way as in the edit handler: an end row
                // borrows the number from the row above.
                int eventNumber = dataGridViewRow.Cells[(int)HolidayTableColumns.eventIndex].Value == null ? (int)dataGridViewHolidayTable.Rows[e.RowIndex - 1].Cells[(int)HolidayTableColumns.eventIndex].Value : (int)dataGridViewRow.Cells[(int)HolidayTableColumns.eventIndex].Value;
                // The checkboxes are cleared while flagToUpdatechannels is false.
                // ChannelCheckBoxShow then marks only the channel of this event.
                flagToUpdatechannels = false;
                foreach (CheckBox cb in this.holidayChannelCheckBox)
                {
                    cb.Checked = false;
                }
                flagToUpdatechannels = true;
                ChannelCheckBoxShow(eventMng.holidayEvents[eventNumber - 1].channel, holidayChannelCheckBox, false);
                WeeklyTabPageReset();
                dataGridViewHolidayTable.HorizontalScrollingOffset = horizontalScrollPosition;
                ShowContextMenuStrip(dataGridViewHolidayTable, e);
            }
        }

        #endregion Holiday

 

        #region View Methods

        /// <summary>
        /// A click on empty panel space clears the graph selection held in first and resets the
        /// holiday tab.
        /// </summary>
        private void tableLayoutPanelHoliday_MouseClick(object sender, MouseEventArgs e)
        {
            GraphDataGridViewCellDelete(ref this.first);
            HolidayTabPageReset();
        }

        private void holidayToolbarPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // Forwards to the panel handler. Passing nulls works because that handler does not
            // read its arguments.
            tableLayoutPanelHoliday_MouseClick(null, null);
        }

        private void domainUpDownTimeRes_SelectedItemChanged(object sender, EventArgs e)
        {
            // The sender must be a DomainUpDown. The shared resolution handler is given the
            // holiday graph as the grid to change.
            this.ResolutionDomainUpDown_SelectedItemChanged((DomainUpDown)sender, this.dataGridViewHolidayGraph);
        }

        #endregion
    }
}
