/*
 * Provides the main dialog's handlers for the astronomical inputs and for drawing holiday events
 * on a grid. The date pickers turn the weekday checkboxes on or off depending on how many days the
 * range covers. The sunrise duration is capped, and the longitude, latitude and minutes boxes are
 * range-checked when focus leaves them. On the holiday graph, eventMng.currentProgram picks the
 * branch a click takes. The field first holds a pending start cell between clicks; a completed
 * click sequence turns into Event objects, painted cells and table rows. HolidayTabPageReset
 * clears currentProgram and first so the next click starts from scratch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CustomControls;

namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {        
        /// <summary>
        /// Keeps fromDateTimePicker no later than toDateTimePicker. When the range spans fewer than
        /// 7 whole days, the weekday and daily selectors are disabled and all of them are forced to
        /// checked.
        /// </summary>
        private void toDateTimePicker_ValueChanged(object sender, CheckDateEventArgs e)
        {
            bool single = false;

            if (this.toDateTimePicker.Value < this.fromDateTimePicker.Value)      // Sets from date = to date.
            {
                this.fromDateTimePicker.Value = this.toDateTimePicker.Value;
                TimeSpan ts = this.fromDateTimePicker.Value.Subtract(this.toDateTimePicker.Value);
                // Both pickers hold the same value at this point, so ts is zero and single always
                // ends up true in this branch.
                single = 7 > ts.Days;      // Disables controls if dates are closer, but < 7 days.
            }
            else
            {
                TimeSpan ts = this.toDateTimePicker.Value.Subtract(this.fromDateTimePicker.Value);
                // TimeSpan.Days counts whole days and drops the rest. For example, a 6 days 23
                // hours gap gives 6, which still counts as single; a gap of exactly 7 days gives 7
                // and re-enables the selectors.
                single = 7 > ts.Days;
            }

            // One chained assignment applies the same Enabled value to all eight labels and all
            // eight checkboxes, daily included.
            this.labelMonday.Enabled = this.labelTuesday.Enabled = this.labelWednesday.Enabled = 
            this.labelThursday.Enabled = this.labelFriday.Enabled = this.labelSaturday.Enabled = 
            this.labelSunday.Enabled = this.labelDaily.Enabled = 
            this.checkBoxMonday.Enabled = this.checkBoxTuesday.Enabled = this.checkBoxWednesday.Enabled = 
            this.checkBoxThursday.Enabled = this.checkBoxFriday.Enabled = this.checkBoxSaturday.Enabled = 
            this.checkBoxSunday.Enabled = this.checkBoxDaily.Enabled = !single;
            // The checkboxes are only forced to true for a short range; widening the range again
            // re-enables them but leaves their checked state as it was.
            if (single)
            {
                this.checkBoxMonday.Checked = this.checkBoxTuesday.Checked = this.checkBoxWednesday.Checked =
                this.checkBoxThursday.Checked = this.checkBoxFriday.Checked = this.checkBoxSaturday.Checked = 
                this.checkBoxSunday.Checked = this.checkBoxDaily.Checked = single;
            }
        }

        /// <summary>
        /// Caps the sunrise duration built from the hour and minute spinners at 2 hours. The cap is
        /// applied only when the active timer is not TOP_TIMER.
        /// </summary>
        private void domainUpDownSunriseHour_SelectedItemChanged(object sender, EventArgs e)
        {
            if (TIMER_ID.TOP_TIMER != Program.usedTimer.timerID)
            {
                // An empty spinner text means no complete duration yet, so nothing is checked
                // until both hour and minute are set.
                if (!string.IsNullOrEmpty(this.domainUpDownSunriseHour.Text) && !string.IsNullOrEmpty(this.domainUpDownSunriseMinute.Text))
                {
                    TimeSpan MAX_SUNRISE_DURATION = new TimeSpan(2, 0, 0);
                    // Convert.ToInt32 throws on text that is not an integer, so both spinners'
                    // texts must hold plain integers here. For example, hour "01" and minute "45"
                    // give 1:45.
                    TimeSpan tsSunriseDur = new TimeSpan(Convert.ToInt32(this.domainUpDownSunriseHour.Text), Convert.ToInt32(this.domainUpDownSunriseMinute.Text), 0);
                    // The comparison is strict. Exactly 02:00 is kept, while 02:30 or 03:00 is
                    // snapped back to 02:00.
                    if (tsSunriseDur > MAX_SUNRISE_DURATION)
                    {
                        // The limit is looked up as two-digit text ("02", then "00"), so the hour
                        // and minute item lists must contain these exact strings for the index to
                        // be valid.
                        int index = this.domainUpDownSunriseHour.Items.IndexOf(MAX_SUNRISE_DURATION.Hours.ToString("D2"));
                        this.domainUpDownSunriseHour.SelectedItem = this.domainUpDownSunriseHour.Items[index];
                        index = this.domainUpDownSunriseMinute.Items.IndexOf(MAX_SUNRISE_DURATION.Minutes.ToString("D2"));
                        this.domainUpDownSunriseMinute.SelectedItem = this.domainUpDownSunriseMinute.Items[index];
                    }
                }
            }
        }

        /// <summary>
        /// Shared key filter for the coordinate boxes. Digits always pass, and a non-digit is
        /// swallowed unless it is '-'. A '-' may appear anywhere and more than once, so the Leave
        /// handlers clean up text that does not parse.
        /// </summary>
        private void longitudeLatitudeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = '-' != e.KeyChar;
            }
        }

        /// <summary>
        /// On leaving the longitude box, text that is not an integer is cleared and a value outside
        /// -180..180 is clamped. For example, "200" becomes "180", "-250" becomes "-180", and "1-2"
        /// is cleared.
        /// </summary>
        private void longitudeDegreesTextBox_Leave(object sender, EventArgs e)
        {
            int value;
            if (!Int32.TryParse(this.longitudeDegreesTextBox.Text, out value))
            {
                this.longitudeDegreesTextBox.Text = string.Empty;
            }
            else
            {
                if (value > 180)
                {
                    this.longitudeDegreesTextBox.Text = "180";
                }
                else if (value < (-180))
                {
                    this.longitudeDegreesTextBox.Text = "-180";
                }
            }
        }

        /// <summary>
        /// Same rule as longitude but for -90..90. For example, "95" becomes "90" and "-91" becomes
        /// "-90".
        /// </summary>
        private void latitudeDegreesTextBox_Leave(object sender, EventArgs e)
        {
            int value;
            if (!Int32.TryParse(this.latitudeDegreesTextBox.Text, out value))
            {
                this.latitudeDegreesTextBox.Text = string.Empty;
            }
            else
            {
                if (value > 90)
                {
                    this.latitudeDegreesTextBox.Text = "90";
                }
                else if (value < (-90))
                {
                    this.latitudeDegreesTextBox.Text = "-90";
                }
            }
        }

        /// <summary>
        /// Shared Leave handler for the minutes boxes, so the box comes from sender rather than
        /// from a named field. Unparseable text is cleared and values are forced into 0..59.
        /// </summary>
        private void minutesTextBoxes_Leave(object sender, EventArgs e)
        {
            TextBox txtBox = (TextBox)sender;    
            int value;
            if (!Int32.TryParse(txtBox.Text, out value))
            {
                txtBox.Text = string.Empty;
            }
            else
            {
                if (value > 59)
                {
                    txtBox.Text = "59";
                }
                else if (value < 0)
                {
                    // A small negative value loses its first character, the minus sign, so "-12"
                    // becomes "12". A value below -59, such as "-75", becomes "59", the same
                    // result as a value above 59.
                    txtBox.Text = value < (-59) ? "59" : txtBox.Text.Substring(1);
                }
            }
        }

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        private void setEventToForm()
        {
        }

        #region graphic

        /// <summary>
        /// Resets the HolidayTabPage for another use.
        /// </summary>
        private void HolidayTabPageReset()
        {
            // Returns all four holiday program buttons to the transparent standard look, so none
            // of them shows as the active program.
            this.buttonHolidayOnOff.BackColor = Color.Transparent;
            this.buttonHolidayOnOff.FlatStyle = FlatStyle.Standard;
            this.buttonHolidayPulse.BackColor = Color.Transparent;
            this.buttonHolidayPulse.FlatStyle = FlatStyle.Standard;
            this.buttonHolidayCycle.BackColor = Color.Transparent;
            this.buttonHolidayCycle.FlatStyle = FlatStyle.Standard;
            this.buttonHolidayOff.BackColor = Color.Transparent;
            this.buttonHolidayOff.FlatStyle = FlatStyle.Standard;
            this.dataGridViewHolidayGraph.Cursor = Cursors.Default;
            // Scrolls the holiday table back to its first column.
            this.dataGridViewHolidayTable.HorizontalScrollingOffset = 0;

            // Clearing both currentProgram and first means the next graph click hits the default
            // branch and asks the user to pick a program, instead of finishing a half-drawn event.
            this.eventMng.currentProgram = PROGRAM_ID.NONE;
            this.first = null;
        }

        #endregion

        #region DataGridView Holiday

        /// <summary>
        /// Turns clicks on the holiday graph into holiday events. ON_OFF, CYCLE and OFF take two
        /// clicks: the first marks the start cell in first, and the second sets the end. PULSE
        /// takes a single click. Once the date dialog is accepted, one Event is built for each
        /// selected date range and added with AddWeeklyEvent, then the cells are filled and table
        /// rows are added. If a dialog is cancelled, the graph is redrawn from the loaded events.
        /// On any failure the pending cell is deleted and the tab page is reset.
        /// </summary>
        private void dataGridViewHolidayGraph_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string aux = string.Empty;
                // Rejects a header row (-1) or a row past the end. The click is logged and then
                // ignored.
                if ((0 > e.RowIndex) || (this.dataGridViewHolidayGraph.RowCount <= e.RowIndex))
                {
                    aux = "weeklyGraphDataGridView_CellContentClick: RowIndex " + e.RowIndex;
                    Program.errorMng.WriteLog(new StackFrame().GetMethod().Name + aux);
                    return;
                }
                // While rightClick is set, this click only clears the flag and is otherwise
                // ignored, so the next click is handled normally.
                if (this.rightClick)
                {
                    this.rightClick = false;
                    return;
                }

                bool place = false;

                // Every graph cell is expected to be a MyImageCell; a cell of any other type
                // throws here and ends up in the general catch.
                MyImageCell actual = (MyImageCell)this.dataGridViewHolidayGraph.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // cellAlreadyUsed is set whenever the cell's image is not the transparent_cell
                // resource object. This method only ever sets it to true.
                if (actual.Value != SW_Tool.Properties.Resources.transparent_cell)
                {
                    cellAlreadyUsed = true;
                }

                // Eight-slot arrays filled by WeeklyGraphDataGridViewRow2Weekday from the start
                // and end rows.
                int[] startingWeekday = new int[8];
                int startingHour = 0;
                int startingMinute = 0;

                int[] endingWeekday = new int[8];
                int endingHour = 0;
                int endingMinute = 0;

                int[] dates = null;

                // Starts as OK, so a first click that opens no dialog leaves dr in a non-cancel
                // state.
                DialogResult dr = DialogResult.OK;

                // Channel
                List<int> checkedChannels = new List<int>();
                // Gathers the channel numbers of every checked holiday channel checkbox. Each new
                // event gets its own copy of this list further down.
                for (int i = 0; i < this.holidayChannelCheckBox.Length; i++)
                {
                    CheckBox chkBox = this.holidayChannelCheckBox[i];

                    if (chkBox.Checked)
                    {
                        // The channel number is the second space-separated word of the checkbox
                        // caption; for example, a caption whose second word is "3" yields channel
                        // 3. A caption without a second integer word throws.
                        int channel = Convert.ToInt32((chkBox).Text.Split(' ')[1]);
                        checkedChannels.Add(channel);
                    }
                }

                // The chosen program decides the click protocol. Any value not listed, including
                // NONE after a reset, falls to the default prompt.
                switch (this.eventMng.currentProgram)
                {
                    case PROGRAM_ID.ON_OFF:                        
                        // First click of a pair: the cell shows the on icon and is remembered in
                        // first until the closing click.
                        if (null == first)     //Starting point on.
                        {
                            actual.Value = SW_Tool.Properties.Resources.on_16x16;
                            // The cursor is loaded from an .ico file under Program.imagesPath. If
                            // loading fails, the exception goes to the general catch below.
                            this.dataGridViewHolidayGraph.Cursor = new Cursor(Program.imagesPath + "off-16x16.ico");
                            first = actual;
                        }
                        else
                        {
                            // Second click: the user chooses the holiday date ranges before
                            // anything is stored.
                            HolidayDateSelection form = new HolidayDateSelection();
                            dr = form.ShowDialog();

                            // Layout is {from month, from day, to month, to day}. For example, a
                            // range from 24 Dec to 26 Dec gives {12, 24, 12, 26}. The same array
                            // is overwritten for each range.
                            dates = new int[4];
                            if (DialogResult.Cancel != dr)
                            {
                                // One event, one graph fill and one pair of table rows are
                                // produced per selected range. The start and end times are
                                // recomputed from the same two cells on every pass.
                                foreach (DateRange dates_range in form.selectedDates)
                                {
                                    DateTime from = dates_range.from;
                                    DateTime to = dates_range.to;

                                    // from
                                    dates[0] = from.Month;
                                    dates[1] = from.Day;

                                    // to
                                    dates[2] = to.Month;
                                    dates[3] = to.Day;

                                    // The start time comes from first's column and the end time
                                    // from the clicked cell's column, so the event spans the
                                    // horizontal distance between the two clicks.
                                    this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, first.ColumnIndex, ref startingHour, ref startingMinute);
                                    this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, actual.ColumnIndex, ref endingHour, ref endingMinute);

                                    this.WeeklyGraphDataGridViewRow2Weekday(first.RowIndex, ref startingWeekday);
                                    this.WeeklyGraphDataGridViewRow2Weekday(actual.RowIndex, ref endingWeekday);

                                    List<int> list = new List<int>();
                                    list.AddRange(checkedChannels);

                                    Event ev = new Event();
                                    ev.channel = list;
                                    ev.id = PROGRAM_ID.ON_OFF;
                                    ev.type = PROGRAM_TYPE.HOLIDAY;
                                    ev.startingWeekday = startingWeekday;
                                    ev.startingHour = startingHour;
                                    ev.startingMinute = startingMinute;
                                    ev.endingWeekday = endingWeekday;
                                    ev.endingHour = endingHour;
                                    ev.endingMinute = endingMinute;

                                    // A rejected event is turned into an exception, so the catch
                                    // blocks delete the pending start cell and reset the tab page.
                                    if (!AddWeeklyEvent(ev, dates))
                                    { throw new Exception(); }

                                    place = true;
                                    // holidayEvents.Count is read after AddWeeklyEvent returns,
                                    // and that count is passed as the event's number to both the
                                    // graph fill and the first table row.
                                    this.WeeklyGraphDataGridViewFillCells(first, actual, PROGRAM_ID.ON_OFF, this.eventMng.holidayEvents.Count);
                                    this.WeeklyTableDataGridViewRowAdd(
                                            eventMng.currentProgram, eventMng.holidayEvents.Count, Program.languageMng.g11n_On, startingHour,
                                            startingMinute, null, null, null, null, null, null, null, null, startingWeekday, dates);
                                    // The closing row gets null for the number and dates, so only
                                    // the opening row carries them.
                                    this.WeeklyTableDataGridViewRowAdd(
                                            eventMng.currentProgram, null, Program.languageMng.g11n_Off, endingHour,
                                            endingMinute, null, null, null, null, null, null, null, null, endingWeekday, null);
                                }
                            }
                            else
                            {
                                // No eligieron dates (cancelaron la operacion).
                                // Obtengo el channel de channelsTabControl.SelectedTab.
                                int channel = Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);

                                // Cancelling the dates removes the unfinished start marker by
                                // clearing empty images and redrawing the saved events for the
                                // channel named in the selected tab's second word.
                                this.RemoveEmptyImagesInGraphDataGridView(this.dataGridViewHolidayGraph, this.dataGridViewHolidayGraph.RowCount);
                                this.holidayGraphDataGridViewShowLoadedEvents(channel, true);
                            }

                            // first is cleared whether or not an event was stored. The second
                            // argument tells OnOffNewProgram whether the date dialog ended with
                            // anything other than OK.
                            first = null;
                            OnOffNewProgram(true, DialogResult.OK != dr);
                        }
                        break;
                    // Single click: first is set to the same cell as actual, so the start and end
                    // positions both come from the clicked cell.
                    case PROGRAM_ID.PULSE: // Use first as a flag (Cuando el 1er parámetro es true), nada mas.
                    {
                        actual.Value = SW_Tool.Properties.Resources.Pulse;
                        first = actual;
                        // PopUp para pedir los pulse settings
                        Dialog_PulseCycleSettings dialog = new Dialog_PulseCycleSettings(false);
                        // Pulse settings are asked for before the dates; the false argument
                        // selects the pulse-only form of the dialog.
                        dr = dialog.ShowDialog();
                        // Si el usuario no acepto, pongo imagen de puntero,
                        // restauro el formulario (como si se cancelara el uso de piloto)
                        if (DialogResult.OK == dr)
                        {
                            HolidayDateSelection form = new HolidayDateSelection();
                            dr = form.ShowDialog();

                            dates = new int[4];
                            if (DialogResult.Cancel != dr)
                            {
                                foreach (DateRange dates_range in form.selectedDates)
                                {
                                    DateTime from = dates_range.from;
                                    DateTime to = dates_range.to;

                                    // from
                                    dates[0] = from.Month;
                                    dates[1] = from.Day;

                                    // to
                                    dates[2] = to.Month;
                                    dates[3] = to.Day;

                                    this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, first.ColumnIndex, ref startingHour, ref startingMinute);
                                    this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, actual.ColumnIndex, ref endingHour, ref endingMinute);

                                    this.WeeklyGraphDataGridViewRow2Weekday(first.RowIndex, ref startingWeekday);
                                    this.WeeklyGraphDataGridViewRow2Weekday(actual.RowIndex, ref endingWeekday);

                                    List<int> list = new List<int>();
                                    list.AddRange(checkedChannels);

                                    Event ev = new Event();
                                    ev.channel = list;
                                    ev.id = PROGRAM_ID.PULSE;
                                    ev.type = PROGRAM_TYPE.HOLIDAY;
                                    ev.startingWeekday = startingWeekday;
                                    ev.startingHour = startingHour;
                                    ev.startingMinute = startingMinute;
                                    // settings[0..3] hold the pulse day, hour, minute and second.
                                    // Ending fields are left unset for a pulse event.
                                    ev.pulseDay = dialog.settings[0];
                                    ev.pulseHour = dialog.settings[1];
                                    ev.pulseMinute = dialog.settings[2];
                                    ev.pulseSecond = dialog.settings[3];

                                    if (!AddWeeklyEvent(ev, dates))
                                    { throw new Exception(); }

                                    place = true;
                                    this.WeeklyGraphDataGridViewFillCells(first, actual, PROGRAM_ID.PULSE, this.eventMng.holidayEvents.Count);
                                    // A pulse adds only one table row, carrying the start time,
                                    // the four pulse values and the dates.
                                    this.WeeklyTableDataGridViewRowAdd(
                                            eventMng.currentProgram, eventMng.holidayEvents.Count,
                                            Program.languageMng.g11n_Pulse, startingHour, startingMinute, 
                                            dialog.settings[0], dialog.settings[1], dialog.settings[2], dialog.settings[3], null, null, null, null, startingWeekday, dates);
                                }
                            }
                        }
                        // Also after the date dialog was cancelled
                        if (DialogResult.Cancel == dr)
                        {
                            // Obtengo el channel de channelsTabControl.SelectedTab.
                            int channel = Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);

                            // Reached when either dialog returns Cancel. The pulse icon just
                            // placed is removed by clearing empty images and redrawing the saved
                            // events.
                            this.RemoveEmptyImagesInGraphDataGridView(this.dataGridViewHolidayGraph, this.dataGridViewHolidayGraph.RowCount);
                            this.holidayGraphDataGridViewShowLoadedEvents(channel, true);
                        }
                        first = null;
                        // PulseNewProgram gets true as its second argument whenever the last
                        // dialog did not end with OK.
                        PulseNewProgram(true, DialogResult.OK != dr);
                        break;
                    }
                    case PROGRAM_ID.CYCLE: // Use first as a flag (Cuando el 1er parámetro es true), nada mas.
                        // First click of a cycle pair only places the cycle icon and remembers the
                        // cell.
                        if (null == first)
                        {
                            actual.Value = SW_Tool.Properties.Resources.Cycle;
                            first = actual;
                        }
                        else
                        {
                            // PopUp para pedir los pulse settings
                            Dialog_PulseCycleSettings dialog = new Dialog_PulseCycleSettings(true);
                            // The true argument selects the cycle form of the settings dialog,
                            // which supplies eight values instead of four.
                            dr = dialog.ShowDialog();
                            // Si el usuario no acepto, pongo imagen de puntero,
                            // restauro el formulario (como si se cancelara el uso de piloto)
                            if (DialogResult.OK == dr)
                            {
                                HolidayDateSelection form = new HolidayDateSelection();
                                dr = form.ShowDialog();

                                dates = new int[4];
                                if (DialogResult.Cancel != dr)
                                {
                                    foreach (DateRange dates_range in form.selectedDates)
                                    {
                                        DateTime from = dates_range.from;
                                        DateTime to = dates_range.to;

                                        // from
                                        dates[0] = from.Month;
                                        dates[1] = from.Day;

                                        // to
                                        dates[2] = to.Month;
                                        dates[3] = to.Day;

                                        this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, first.ColumnIndex, ref startingHour, ref startingMinute);
                                        this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, actual.ColumnIndex, ref endingHour, ref endingMinute);

                                        this.WeeklyGraphDataGridViewRow2Weekday(first.RowIndex, ref startingWeekday);
                                        this.WeeklyGraphDataGridViewRow2Weekday(actual.RowIndex, ref endingWeekday);

                                        List<int> list = new List<int>();
                                        list.AddRange(checkedChannels);

                                        Event ev = new Event();
                                        ev.channel = list;
                                        ev.id = PROGRAM_ID.CYCLE;
                                        ev.type = PROGRAM_TYPE.HOLIDAY;
                                        ev.startingWeekday = startingWeekday;
                                        ev.startingHour = startingHour;
                                        ev.startingMinute = startingMinute;
                                        ev.endingWeekday = endingWeekday;
                                        ev.endingHour = endingHour;
                                        ev.endingMinute = endingMinute;
                                        ev.pulseDay = dialog.settings[0];
                                        ev.pulseHour = dialog.settings[1];
                                        ev.pulseMinute = dialog.settings[2];
                                        ev.pulseSecond = dialog.settings[3];
                                        // settings[4..7] hold the cycle day, hour, minute and
                                        // second, following the pulse values in settings[0..3].
                                        ev.cycleDay = dialog.settings[4];
                                        ev.cycleHour = dialog.settings[5];
                                        ev.cycleMinute = dialog.settings[6];
                                        ev.cycleSecond = dialog.settings[7];

                                        if (!AddWeeklyEvent(ev, dates))
                                        { throw new Exception(); }

                                        place = true;
                                        this.WeeklyGraphDataGridViewFillCells(first, actual, PROGRAM_ID.CYCLE, this.eventMng.holidayEvents.Count);
                                        // Two rows are added: "Cycle On" carries the number, all
                                        // eight settings and the dates, and "Cycle Off" carries
                                        // only the end time and end weekdays.
                                        this.WeeklyTableDataGridViewRowAdd(
                                                eventMng.currentProgram, eventMng.holidayEvents.Count,
                                                Program.languageMng.g11n_Cycle +" " + Program.languageMng.g11n_On, startingHour, startingMinute,
                                                dialog.settings[0], dialog.settings[1], dialog.settings[2], dialog.settings[3],
                                                dialog.settings[4], dialog.settings[5], dialog.settings[6], dialog.settings[7],
                                                startingWeekday, dates);
                                        this.WeeklyTableDataGridViewRowAdd(
                                                eventMng.currentProgram, null,
                                                Program.languageMng.g11n_Cycle +" " + Program.languageMng.g11n_Off, endingHour, endingMinute,
                                                null, null, null, null, null, null, null, null, endingWeekday, null);

                                    }
                                }
                            }
                            // Also after the date dialog was cancelled
                            if (DialogResult.Cancel == dr)
                            {
                                // Obtengo el channel de channelsTabControl.SelectedTab.
                                int channel = Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);

                                this.RemoveEmptyImagesInGraphDataGridView(this.dataGridViewHolidayGraph, this.dataGridViewHolidayGraph.RowCount);
                                this.holidayGraphDataGridViewShowLoadedEvents(channel, true);
                            }

                            first = null;
                            CycleNewProgram(true, DialogResult.OK != dr);
                        }
                        break;
                    // Same two-click protocol as ON_OFF, except the start cell shows the off icon.
                    case PROGRAM_ID.OFF:
                        if (null == first) //Starting point off.
                        {
                            actual.Value = SW_Tool.Properties.Resources.off_16x16;
                            this.dataGridViewHolidayGraph.Cursor = new Cursor(Program.imagesPath + "off-16x16.ico");
                            first = actual;
                        }
                        else
                        {
                            HolidayDateSelection form = new HolidayDateSelection();
                            dr = form.ShowDialog();

                            dates = new int[4];
                            if (DialogResult.Cancel != dr)
                            {
                                foreach (DateRange dates_range in form.selectedDates)
                                {
                                    DateTime from = dates_range.from;
                                    DateTime to = dates_range.to;

                                    // from
                                    dates[0] = from.Month;
                                    dates[1] = from.Day;

                                    // to
                                    dates[2] = to.Month;
                                    dates[3] = to.Day;

                                    this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, first.ColumnIndex, ref startingHour, ref startingMinute);
                                    this.GraphDataGridViewColumn2Time(this.dataGridViewHolidayGraph, actual.ColumnIndex, ref endingHour, ref endingMinute);

                                    this.WeeklyGraphDataGridViewRow2Weekday(first.RowIndex, ref startingWeekday);
                                    this.WeeklyGraphDataGridViewRow2Weekday(actual.RowIndex, ref endingWeekday);

                                    List<int> list = new List<int>();
                                    list.AddRange(checkedChannels);

                                    Event ev = new Event();
                                    ev.channel = list;
                                    ev.id = PROGRAM_ID.OFF;
                                    ev.type = PROGRAM_TYPE.HOLIDAY;
                                    ev.startingWeekday = startingWeekday;
                                    ev.startingHour = startingHour;
                                    ev.startingMinute = startingMinute;
                                    ev.endingWeekday = endingWeekday;
                                    ev.endingHour = endingHour;
                                    ev.endingMinute = endingMinute;

                                    if (!AddWeeklyEvent(ev, dates))
                                    { throw new Exception(); }

                                    place = true;
                                    this.WeeklyGraphDataGridViewFillCells(first, actual, PROGRAM_ID.OFF, this.eventMng.holidayEvents.Count);
                                    this.WeeklyTableDataGridViewRowAdd(
                                            eventMng.currentProgram, eventMng.holidayEvents.Count, Program.languageMng.g11n_Off, startingHour,
                                            startingMinute, null, null, null, null, null, null, null, null, startingWeekday, dates);
                                    // Both the opening and the closing row of an OFF event are
                                    // labelled with the off text.
                                    this.WeeklyTableDataGridViewRowAdd(
                                            eventMng.currentProgram, null, Program.languageMng.g11n_Off, endingHour,
                                            endingMinute, null, null, null, null, null, null, null, null, endingWeekday, null);
                                }
                            }
                            else
                            {
                                // No eligieron dates (cancelaron la operacion).
                                // Obtengo el channel de channelsTabControl.SelectedTab.
                                int channel = Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);

                                this.RemoveEmptyImagesInGraphDataGridView(this.dataGridViewHolidayGraph, this.dataGridViewHolidayGraph.RowCount);
                                this.holidayGraphDataGridViewShowLoadedEvents(channel, true);
                            }

                            first = null;
                            OffNewProgram(true, DialogResult.OK != dr);
                        }
                        break;
                    default:
                        // No program is selected, so the click only shows a prompt and nothing is
                        // placed.
                        MessageBox.Show(Program.languageMng.messages_selectEvent);
                        break;
                }

                // Only runs after at least one event was added, so holidayEvents has a last entry.
                // The channel checkboxes are set to match that event's channels.
                if (place)
                {
                    // Mantenemos los checkbox con el channel del ultimo evento ENCENDIDO, salvo el del ultimo roundsetting.
                    ChannelCheckBoxShow(eventMng.holidayEvents[eventMng.holidayEvents.Count - 1].channel, this.holidayChannelCheckBox, false);
                }
            }
            catch (OutOfMemoryException)
            {
                // This catch must come before the general Exception catch, or that one would take
                // the out-of-memory case too. The pending start cell is deleted before the message
                // is shown.
                GraphDataGridViewCellDelete(ref this.first);

                // messages_noMemoryAvailable must contain a comma. Its two halves surround the
                // timer name and the maximum program count, so a text "A,B" produces "A <name>: B
                // <max>".
                MessageBox.Show(
                    Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + ": " +
                    Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms,
                    Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.HolidayTabPageReset();
            }
            catch (Exception ex)
            {
                // Any other failure, including a rejected event or a bad channel caption, is
                // logged with its full details before the pending cell is removed and the page is
                // reset.
                Program.errorMng.WriteLog("holidayGraphDataGridView_CellContentClick: " + ex.ToString());
                
                GraphDataGridViewCellDelete(ref this.first);
                this.HolidayTabPageReset();
                this.dataGridViewHolidayGraph.Cursor = Cursors.Default;
                this.eventMng.currentProgram = PROGRAM_ID.NONE;
            }
        }

        /// <summary>
        /// Mouse-down on the holiday graph. Header rows are ignored.
        /// </summary>
        private void dataGridViewHolidayGraph_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (MouseButtons.Right == e.Button)
                {
                    // Only a right-button press attaches a context menu to the pressed cell.
                    MyImageCell actual = (MyImageCell)this.dataGridViewHolidayGraph.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    AddContextMenuStrip(ref actual);
                }

                if ((0 <= e.RowIndex) && (this.dataGridViewHolidayGraph.RowCount > e.RowIndex))
                {
                    // Moving CurrentCell to the pressed cell, for any button, keeps the grid's
                    // selection on the cell the menu refers to.
                    this.dataGridViewHolidayGraph.CurrentCell = this.dataGridViewHolidayGraph.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
                // Called for every button press on a data row; the button check is left to
                // ShowContextMenuStrip.
                this.ShowContextMenuStrip(this.dataGridViewHolidayGraph, e);
            }
        }

        #endregion
    }
}
