/*
 * Handles the weekly tab of the main dialog. Clicks on the weekly graph place on/off, pulse or
 * cycle events. Each new event is stored through eventMng, drawn as markers in the graph and
 * listed as rows in the weekly table, and the stored events of a channel can be redrawn from the
 * list. The click handler relies on shared form state: eventMng.currentProgram, set before the
 * click, picks the kind of event, and first holds the first cell of a two-click placement;
 * WeeklyTabPageReset clears both. Graph markers refer to events by a 1-based number, the list
 * index plus one. The table part also sets up optional holiday date columns and keeps the header
 * widths in line with the table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {

        /// <summary>
        /// Leaves placement mode on the weekly tab by removing the highlight from the three program
        /// buttons and returning the grid cursor to default. The memory-full branch of the click
        /// handler calls it so that no half-done placement survives.
        /// </summary>
        private void WeeklyTabPageReset()
        {
            // Restore original mouse cursor appearance
            this.onOffButton.BackColor = Color.Transparent;
            this.onOffButton.FlatStyle = FlatStyle.Standard;
            this.pulseButton.BackColor = Color.Transparent;
            this.pulseButton.FlatStyle = FlatStyle.Standard;
            this.cycleButton.BackColor = Color.Transparent;
            this.cycleButton.FlatStyle = FlatStyle.Standard;
            weeklyGraphDataGridView.Cursor = Cursors.Default;
            // With currentProgram at NONE, the next grid click falls into the default branch of
            // the click handler, and clearing first discards any half-placed two-click event.
            this.eventMng.currentProgram = PROGRAM_ID.NONE;
            this.first = null;
        }

        /// <summary>
        /// Convenience overload that turns two cells into their row and column indices. The index
        /// overload reads those indices from whichever grid the current tab selects.
        /// </summary>
        private void WeeklyGraphDataGridViewFillCells(MyImageCell beginCell, MyImageCell endCell, PROGRAM_ID pId, int eventNum)
        {
            this.WeeklyGraphDataGridViewFillCells(beginCell.RowIndex, beginCell.ColumnIndex, endCell.RowIndex, endCell.ColumnIndex, pId, eventNum);
        }

        /// <summary>
        /// Draws the markers of one event into the weekly or holiday graph. eventNum is 1-based and
        /// indexes the event list at eventNum - 1, so passing the list's Count reads its last
        /// entry. The start and end markers depend on pId. A pulse places a single marker and
        /// stops, while the other kinds then have the cells between their two markers filled.
        /// </summary>
        private void WeeklyGraphDataGridViewFillCells(int beginRowIndex, int beginColumnIndex, int endRowIndex, int endColumnIndex, PROGRAM_ID pId, int eventNum)
        {
            DataGridView view;
            Event currentEvent;
            // The grid and event list are chosen by comparing the selected tab's caption with the
            // localized weekly caption, so any other tab, not only the holiday tab, uses the
            // holiday grid and holiday events.
            if (this.programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage)
            {
                view = this.weeklyGraphDataGridView;
                currentEvent = this.eventMng.weeklyEvents[eventNum - 1];
            }
            else
            {
                view = this.dataGridViewHolidayGraph;
                currentEvent = this.eventMng.holidayEvents[eventNum - 1];
            }

            MyImageCell beginCell = (MyImageCell)view.Rows[beginRowIndex].Cells[beginColumnIndex];
            MyImageCell endCell = (MyImageCell)view.Rows[endRowIndex].Cells[endColumnIndex];
            // A pId outside the four cases adds no image but still reaches the fill step below.
            switch (pId)
            {
                case PROGRAM_ID.ON_OFF:
                    beginCell.ImageAdd(PAINT_ID.ON, eventNum, pId);
                    endCell.ImageAdd(PAINT_ID.OFF, eventNum, pId);
                    break;

                case PROGRAM_ID.PULSE:
                    beginCell.ImageAdd(PAINT_ID.PULSE, eventNum, pId);
                    // Returning here skips FillSpaceBetweenEvent, so no span is drawn for a pulse
                    // and endCell goes unused.
                    return;

                case PROGRAM_ID.CYCLE:
                    beginCell.ImageAdd(PAINT_ID.CYCLE_ON, eventNum, pId);
                    endCell.ImageAdd(PAINT_ID.CYCLE_OFF, eventNum, pId);
                    break;

                case PROGRAM_ID.OFF:
                    beginCell.ImageAdd(PAINT_ID.OFF, eventNum, pId);
                    endCell.ImageAdd(PAINT_ID.OFF, eventNum, pId);
                    break;
            }
            TimeSpan startTime = new TimeSpan(currentEvent.startingHour, currentEvent.startingMinute, 0);
            TimeSpan endTime = new TimeSpan(currentEvent.endingHour, currentEvent.endingMinute, 0);
            // sameCell is true only when both markers share one cell and the start time lies after
            // the end time. Example: start 10:30 and end 10:15 in the same row and column gives
            // true, while 10:15 to 10:30 in that cell gives false.
            bool sameCell = ((beginRowIndex == endRowIndex) && (beginColumnIndex == endColumnIndex)) && (startTime > endTime);
            this.FillSpaceBetweenEvent(beginRowIndex, beginColumnIndex, endRowIndex, endColumnIndex, false, view, sameCell);
        }

        /// <summary>
        /// Marks the day of one graph row by setting dow[rowIndex] to 1 and leaves every other
        /// entry as it is; callers pass a fresh zeroed array, so exactly one day ends up set. The
        /// returned array holds only that row's label at rowIndex and nulls elsewhere, and the
        /// callers in this file ignore it. rowIndex must be valid for both dayLabel and dow.
        /// </summary>
        private string[] WeeklyGraphDataGridViewRow2Weekday(int rowIndex, ref int[] dow)
        {
            string[] dayLabels = new string[8];
            dayLabels[rowIndex] = this.dayLabel[rowIndex].Text;
            dow[rowIndex] = 1;
            return dayLabels;
        }


        /// <summary>
        /// Finds the row of the first set day in dow, searching forward from offset and wrapping
        /// modulo 7, so only entries 0 to 6 are ever read; with an 8-entry array the loop tries
        /// seven days. Example: only entry 3 is set and offset is 5, so days 5, 6, 0, 1 and 2 are
        /// checked, then day 3 matches and 3 is returned. If none of the seven is set, dow.Length
        /// is returned, which lies outside the day range 0 to 6.
        /// </summary>
        private int WeeklyGraphDataGridViewWeekday2Row(int[] dow, int offset)
        {
            int index = 0;
            while (index < (dow.Length - 1))
            {
                int day = (index + offset) % 7;
                if (1 == dow[day])
                {
                    return day;
                }
                index++;
            }
            return dow.Length;
        }

        /// <summary>
        /// Redraws every weekly event of one channel into the weekly graph and, unless
        /// onlyUpdateGraph is set, also appends that event's rows to the event table. The loop
        /// relies on EventGetNext searching from eventIndex for the next event of the channel and
        /// returning a negative value to end the loop. The drawing always targets the weekly grid
        /// for column lookups.
        /// </summary>
        private void WeeklyGraphDataGridViewShowLoadedEvents(int channel, bool onlyUpdateGraph)
        {
            int eventIndex = 0;
            Event currentEvent = null;
            while (0 <= (eventIndex = this.eventMng.EventGetNext(channel, eventIndex, this.eventMng.weeklyEvents)))
            {
                currentEvent = this.eventMng.weeklyEvents[eventIndex];

                // lastDay becomes the index of the last entry in the unbroken run of 1s at the
                // start of startingWeekday; it stays 0 when entry 0 is not set.
                int lastDay = 0;
                int j = 0;
                while (j < currentEvent.startingWeekday.Length)
                {
                    if (1 != currentEvent.startingWeekday[j])
                    {
                        break;
                    }
                    lastDay = j;
                    j++;
                }
                // Only a run that covers entries 0 to 6 pushes lastDay above 5, and then the
                // eighth entry of both weekday arrays is set too. Example: days 0 to 6 set gives
                // lastDay 6, so index 7 is set. The arrays are changed in place, so the event in
                // weeklyEvents keeps the change.
                if (5 < lastDay)
                {
                    currentEvent.startingWeekday[currentEvent.startingWeekday.Length - 1] = 1;
                    currentEvent.endingWeekday[currentEvent.endingWeekday.Length - 1] = 1;
                }

                // Holiday dates are packed in the order start month, start day, end month, end
                // day, the same order the click handler builds; non-holiday events pass null.
                int[] holidaySettings = null;
                if (currentEvent.holiday)
                {
                    holidaySettings = new int[4];
                    holidaySettings[0] = currentEvent.holidayStartingMonth;
                    holidaySettings[1] = currentEvent.holidayStartingDay;
                    holidaySettings[2] = currentEvent.holidayEndingMonth;
                    holidaySettings[3] = currentEvent.holidayEndingDay;
                }
                int index;
                switch (currentEvent.id)
                {
                    case PROGRAM_ID.ON_OFF:
                        // Only entries 0 to 6 are drawn, one marker pair per set start day. The
                        // end row is the first set ending day found from that start day onward,
                        // wrapping over the week.
                        for (index = 0; index < (currentEvent.startingWeekday.Length - 1); index++)
                        {
                            if (1 == currentEvent.startingWeekday[index])
                            {
                                int beginColumnIndex = this.GraphDataGridViewTime2Column(weeklyGraphDataGridView, currentEvent.startingHour, currentEvent.startingMinute);
                                int beginRowIndex = index;
                                int endColumnIndex = this.GraphDataGridViewTime2Column(weeklyGraphDataGridView, currentEvent.endingHour, currentEvent.endingMinute);
                                int endRowIndex = this.WeeklyGraphDataGridViewWeekday2Row(currentEvent.endingWeekday, index);
                                // eventIndex + 1 turns the 0-based list index into the 1-based
                                // number that FillCells and the table expect.
                                this.WeeklyGraphDataGridViewFillCells(beginRowIndex, beginColumnIndex, endRowIndex, endColumnIndex, currentEvent.id, eventIndex + 1);
                            }
                        }
                        // With onlyUpdateGraph set, the table is left alone, so a redraw can skip
                        // adding rows. An on/off event takes two rows: the on row carries the
                        // event number and holiday dates, and the off row carries neither.
                        if (!onlyUpdateGraph)
                        {
                            this.WeeklyTableDataGridViewRowAdd(currentEvent.id, eventIndex + 1, Program.languageMng.g11n_On, currentEvent.startingHour, currentEvent.startingMinute, null, null, null, null, null, null, null, null, currentEvent.startingWeekday, holidaySettings);
                            this.WeeklyTableDataGridViewRowAdd(currentEvent.id, null, Program.languageMng.g11n_Off, currentEvent.endingHour, currentEvent.endingMinute, null, null, null, null, null, null, null, null, currentEvent.endingWeekday, null);
                        }
                        break;

                    case PROGRAM_ID.PULSE:
                        for (index = 0; index < (currentEvent.startingWeekday.Length - 1); index++)
                        {
                            if (1 == currentEvent.startingWeekday[index])
                            {
                                int columnIndex = this.GraphDataGridViewTime2Column(weeklyGraphDataGridView, currentEvent.startingHour, currentEvent.startingMinute);
                                int rowIndex = index;
                                // A pulse uses one cell as both begin and end, and FillCells
                                // places only its pulse image there.
                                this.WeeklyGraphDataGridViewFillCells(rowIndex, columnIndex, rowIndex, columnIndex, currentEvent.id, eventIndex + 1);
                            }
                        }
                        if (!onlyUpdateGraph)
                        {
                            // The pulse row carries the pulse day, hour, minute and second as its
                            // duration values and has no end time or off row.
                            this.WeeklyTableDataGridViewRowAdd(currentEvent.id, eventIndex + 1, Program.languageMng.g11n_Pulse, currentEvent.startingHour, currentEvent.startingMinute, currentEvent.pulseDay, currentEvent.pulseHour, currentEvent.pulseMinute, currentEvent.pulseSecond, null, null, null, null, currentEvent.startingWeekday, holidaySettings);
                        }
                        break;

                    case PROGRAM_ID.CYCLE:
                        for (index = 0; index < (currentEvent.startingWeekday.Length - 1); index++)
                        {
                            if (1 == currentEvent.startingWeekday[index])
                            {
                                int beginColumnIndex = this.GraphDataGridViewTime2Column(weeklyGraphDataGridView, currentEvent.startingHour, currentEvent.startingMinute);
                                int beginRowIndex = index;
                                int endColumnIndex = this.GraphDataGridViewTime2Column(weeklyGraphDataGridView, currentEvent.endingHour, currentEvent.endingMinute);
                                int endRowIndex = this.WeeklyGraphDataGridViewWeekday2Row(currentEvent.endingWeekday, index);
                                this.WeeklyGraphDataGridViewFillCells(beginRowIndex, beginColumnIndex, endRowIndex, endColumnIndex, currentEvent.id, eventIndex + 1);
                            }
                        }
                        if (!onlyUpdateGraph)
                        {
                            // The cycle on row carries the pulse values as duration and the cycle
                            // values as period; the cycle off row carries only the end time and
                            // weekdays.
                            this.WeeklyTableDataGridViewRowAdd(currentEvent.id, eventIndex + 1, Program.languageMng.g11n_Cycle + " " + Program.languageMng.g11n_On, currentEvent.startingHour, currentEvent.startingMinute, currentEvent.pulseDay, currentEvent.pulseHour, currentEvent.pulseMinute, currentEvent.pulseSecond, currentEvent.cycleDay, currentEvent.cycleHour, currentEvent.cycleMinute, currentEvent.cycleSecond, currentEvent.startingWeekday, holidaySettings);
                            this.WeeklyTableDataGridViewRowAdd(currentEvent.id, null, Program.languageMng.g11n_Cycle + " " + Program.languageMng.g11n_Off, currentEvent.endingHour, currentEvent.endingMinute, null, null, null, null, null, null, null, null, currentEvent.endingWeekday, null);
                        }
                        break;
                }
                // Moving past the current index makes the next search start after this event.
                eventIndex++;
            }
            // Updates the channel checkboxes from the last event drawn. If the channel had no
            // events, currentEvent stays null and the checkboxes are left as they are.
            if (currentEvent != null)
            {
                this.ChannelCheckBoxShow(currentEvent.channel, this.weeklyChannelCheckBox, false);
            }
        }

        /// <summary>
        /// Places weekly events by clicks on the graph. The program chosen beforehand in
        /// eventMng.currentProgram decides each step. On/off and cycle take two clicks: the first
        /// is kept in first, and the second opens the dialogs and creates the event. A pulse takes
        /// one click. A created event is stored through AddWeeklyEvent, drawn with FillCells and
        /// listed in the table, each step using the weekly list's Count as its number.
        /// </summary>
        private void weeklyGraphDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string ErrMsg = string.Empty;       // Fehlermeldung
                // Clicks on the header row, index -1, or beyond the last row are only logged and
                // do nothing else.
                if ((e.RowIndex < 0) || (this.weeklyGraphDataGridView.RowCount <= e.RowIndex))
                {
                    ErrMsg = "weeklyGraphDataGridView_CellContentClick: RowIndex " + e.RowIndex;
                    Program.errorMng.WriteLog(new StackFrame().GetMethod().Name + ErrMsg);
                    return;
                }
                // A click flagged as a right click is swallowed once and the flag cleared, so that
                // click places nothing.
                if (this.rightClick)
                {
                    this.rightClick = false;
                    return;
                }

                bool placed = false;
                MyImageCell cell = (MyImageCell)this.weeklyGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // This is a reference comparison with the resource value. When it differs,
                // cellAlreadyUsed is set, and nothing here clears it.
                if (cell.Value != SW_Tool.Properties.Resources.transparent_cell)
                {
                    this.cellAlreadyUsed = true;
                }

                // Weekday arrays have eight entries like the event's own arrays; Row2Weekday sets
                // one of them.
                int[] dow = new int[8];

                int mins = 0;
                int hours = 0;
                int[] dowOff = new int[8];
                int end_minute = 0;
                int end_hour = 0;
                int[] holidaySettings = null;
                // result starts as OK so that the event is still created when no dialog is shown;
                // any dialog that runs overwrites it.
                DialogResult result = DialogResult.OK;

                // Alle Kanäle ermitteln, die für das Event aktiv sind
                List<int> newSelectedChannel = new List<int>();
                CheckBox cbox;
                int channel;
                for (int ichan = 0; ichan < this.weeklyChannelCheckBox.Length; ichan++)
                {
                    cbox = this.weeklyChannelCheckBox[ichan];
                    if (cbox.Checked)
                    {
                        // The channel number is the second space-separated word of the checkbox
                        // text, so a text "X 3" yields 3. Text without a second word, or with a
                        // non-number there, throws and ends in the general catch below.
                        channel = Convert.ToInt32(cbox.Text.Split(' ')[1]);
                        newSelectedChannel.Add(channel);
                    }
                }

                switch (this.eventMng.currentProgram)
                {
                    case PROGRAM_ID.ON_OFF:
                        // First click of an on/off pair: the on marker is shown, the cursor
                        // switches to the off icon and the cell is kept in first for the second
                        // click.
                        if (this.first == null)
                        {
                            cell.Value = SW_Tool.Properties.Resources.on_16x16;
                            this.weeklyGraphDataGridView.Cursor = new Cursor(Program.imagesPath + @"off-16x16.ico");
                            this.first = cell;

                        }
                        else
                        {
                            // Second click. The holiday dialog runs only when the holiday box is
                            // checked. Its dates are read even if it is cancelled, but then result
                            // is not OK and they go unused.
                            if (this.holidayCheckBox.Checked)
                            {
                                Dialog_HolidaySettings holidaySetup = new Dialog_HolidaySettings();
                                result = holidaySetup.ShowDialog();
                                holidaySettings = new int[4];
                                DateTime StartingDate = holidaySetup.StartingDate;
                                DateTime EndingDate = holidaySetup.EndingDate;
                                holidaySettings[0] = StartingDate.Month;
                                holidaySettings[1] = StartingDate.Day;
                                holidaySettings[2] = EndingDate.Month;
                                holidaySettings[3] = EndingDate.Day;
                            }

                            if (DialogResult.OK == result)
                            {
                                // Start and end times come from the columns of the two cells, and
                                // the weekdays from their rows.
                                this.GraphDataGridViewColumn2Time(this.weeklyGraphDataGridView, first.ColumnIndex, ref hours, ref mins);
                                this.GraphDataGridViewColumn2Time(this.weeklyGraphDataGridView, cell.ColumnIndex, ref end_hour, ref end_minute);
                                this.WeeklyGraphDataGridViewRow2Weekday(first.RowIndex, ref dow);
                                this.WeeklyGraphDataGridViewRow2Weekday(cell.RowIndex, ref dowOff);

                                Event newOnOffEvent = new Event();
                                newOnOffEvent.channel = newSelectedChannel;
                                newOnOffEvent.id = PROGRAM_ID.ON_OFF;
                                newOnOffEvent.type = PROGRAM_TYPE.WEEKLY;
                                newOnOffEvent.startingWeekday = dow;
                                newOnOffEvent.startingHour = hours;
                                newOnOffEvent.startingMinute = mins;
                                newOnOffEvent.endingWeekday = dowOff;
                                newOnOffEvent.endingHour = end_hour;
                                newOnOffEvent.endingMinute = end_minute;

                                // AddWeeklyEvent returns false only after reporting a memory-full
                                // error itself. The throw sends control to the general catch,
                                // which logs it and removes the first marker.
                                if (!this.AddWeeklyEvent(newOnOffEvent, holidaySettings))
                                {
                                    throw new Exception();
                                }
                                placed = true;

                                // Count serves as the 1-based number, so FillCells reads the last
                                // entry of the weekly list as this event.
                                this.WeeklyGraphDataGridViewFillCells(first, cell, PROGRAM_ID.ON_OFF, this.eventMng.weeklyEvents.Count);

                                // Eventliste aktuallisieren
                                this.WeeklyTableDataGridViewRowAdd(this.eventMng.currentProgram, this.eventMng.weeklyEvents.Count, Program.languageMng.g11n_On, hours, mins, null, null, null, null, null, null, null, null, dow, holidaySettings);
                                this.WeeklyTableDataGridViewRowAdd(this.eventMng.currentProgram, null, Program.languageMng.g11n_Off, end_hour, end_minute, null, null, null, null, null, null, null, null, dowOff, null);
                            }
                            // Runs whether the event was placed or not; the second argument is
                            // true when a dialog was cancelled.
                            this.OnOffNewProgram(true, !(DialogResult.OK == result));
                        }
                        break;

                    // A pulse is placed with one click, so first and cell are the same cell and
                    // the start and end values come out equal.
                    case PROGRAM_ID.PULSE:
                        cell.Value = SW_Tool.Properties.Resources.Pulse;
                        this.first = cell;
                        // The pulse dialog runs first. The holiday dialog runs only after it
                        // returns OK, and the holiday dialog's result then decides whether the
                        // event is created.
                        Dialog_PulseCycleSettings pulseSetup = new Dialog_PulseCycleSettings(false);
                        result = pulseSetup.ShowDialog();

                        if (DialogResult.OK == result)
                        {
                            if (this.holidayCheckBox.Checked)
                            {
                                Dialog_HolidaySettings holidaySetup = new Dialog_HolidaySettings();
                                result = holidaySetup.ShowDialog();
                                holidaySettings = new int[4];
                                DateTime StartingDate = holidaySetup.StartingDate;
                                DateTime EndingDate = holidaySetup.EndingDate;
                                holidaySettings[0] = StartingDate.Month;
                                holidaySettings[1] = StartingDate.Day;
                                holidaySettings[2] = EndingDate.Month;
                                holidaySettings[3] = EndingDate.Day;
                            }
                        }

                        if (DialogResult.OK == result)
                        {
                            this.GraphDataGridViewColumn2Time(this.weeklyGraphDataGridView, first.ColumnIndex, ref hours, ref mins);
                            this.GraphDataGridViewColumn2Time(this.weeklyGraphDataGridView, cell.ColumnIndex, ref end_hour, ref end_minute); 
                            this.WeeklyGraphDataGridViewRow2Weekday(first.RowIndex, ref dow); 
                            this.WeeklyGraphDataGridViewRow2Weekday(cell.RowIndex, ref dowOff);

                            Event newPulseEvent = new Event();
                            newPulseEvent.channel = newSelectedChannel;
                            newPulseEvent.id = PROGRAM_ID.PULSE;
                            newPulseEvent.type = PROGRAM_TYPE.WEEKLY;
                            newPulseEvent.startingWeekday = dow;
                            newPulseEvent.startingHour = hours;
                            newPulseEvent.startingMinute = mins;
                            // settings entries 0 to 3 hold the pulse day, hour, minute and second.
                            newPulseEvent.pulseDay = pulseSetup.settings[0];
                            newPulseEvent.pulseHour = pulseSetup.settings[1];
                            newPulseEvent.pulseMinute = pulseSetup.settings[2];
                            newPulseEvent.pulseSecond = pulseSetup.settings[3];

                            if (!this.AddWeeklyEvent(newPulseEvent, holidaySettings))
                            {
                                throw new Exception();
                            }
                            placed = true;
                            this.WeeklyGraphDataGridViewFillCells(first, cell, PROGRAM_ID.PULSE, this.eventMng.weeklyEvents.Count);

                            // Eventliste aktuallisieren
                            this.WeeklyTableDataGridViewRowAdd(this.eventMng.currentProgram, this.eventMng.weeklyEvents.Count, Program.languageMng.g11n_Pulse, hours, mins, pulseSetup.settings[0], pulseSetup.settings[1], pulseSetup.settings[2], pulseSetup.settings[3], null, null, null, null, dow, holidaySettings);
                        }
                        this.PulseNewProgram(true, !(DialogResult.OK == result));
                        break;

                    case PROGRAM_ID.CYCLE:
                        // Cycle works like on/off with two clicks, but the first click keeps the
                        // default cursor.
                        if (this.first == null)
                        {
                            cell.Value = SW_Tool.Properties.Resources.Cycle;
                            this.first = cell;

                        }
                        else
                        {
                            // The cycle dialog is created with true; its settings hold the pulse
                            // values in entries 0 to 3 and the cycle values in entries 4 to 7, as
                            // copied below.
                            Dialog_PulseCycleSettings cycleSetup = new Dialog_PulseCycleSettings(true);
                            result = cycleSetup.ShowDialog();

                            if (DialogResult.OK == result)
                            {
                                if (this.holidayCheckBox.Checked)
                                {
                                    Dialog_HolidaySettings holidaySetup = new Dialog_HolidaySettings();
                                    result = holidaySetup.ShowDialog();
                                    holidaySettings = new int[4];
                                    DateTime StartingDate = holidaySetup.StartingDate;
                                    DateTime EndingDate = holidaySetup.EndingDate;
                                    holidaySettings[0] = StartingDate.Month;
                                    holidaySettings[1] = StartingDate.Day;
                                    holidaySettings[2] = EndingDate.Month;
                                    holidaySettings[3] = EndingDate.Day;
                                }
                            }

                            if (DialogResult.OK == result)
                            {
                                this.GraphDataGridViewColumn2Time(this.weeklyGraphDataGridView, first.ColumnIndex, ref hours, ref mins);
                                this.GraphDataGridViewColumn2Time(this.weeklyGraphDataGridView, cell.ColumnIndex, ref end_hour, ref end_minute);
                                this.WeeklyGraphDataGridViewRow2Weekday(first.RowIndex, ref dow);
                                this.WeeklyGraphDataGridViewRow2Weekday(cell.RowIndex, ref dowOff);

                                Event newCycleEvent = new Event();
                                newCycleEvent.channel = newSelectedChannel;
                                newCycleEvent.id = PROGRAM_ID.CYCLE;
                                newCycleEvent.type = PROGRAM_TYPE.WEEKLY;
                                newCycleEvent.startingWeekday = dow;
                                newCycleEvent.startingHour = hours;
                                newCycleEvent.startingMinute = mins;
                                newCycleEvent.endingWeekday = dowOff;
                                newCycleEvent.endingHour = end_hour;
                                newCycleEvent.endingMinute = end_minute;
                                newCycleEvent.pulseDay = cycleSetup.settings[0];
                                newCycleEvent.pulseHour = cycleSetup.settings[1];
                                newCycleEvent.pulseMinute = cycleSetup.settings[2];
                                newCycleEvent.pulseSecond = cycleSetup.settings[3];
                                newCycleEvent.cycleDay = cycleSetup.settings[4];
                                newCycleEvent.cycleHour = cycleSetup.settings[5];
                                newCycleEvent.cycleMinute = cycleSetup.settings[6];
                                newCycleEvent.cycleSecond = cycleSetup.settings[7];

                                if (!this.AddWeeklyEvent(newCycleEvent, holidaySettings))
                                {
                                    throw new Exception();
                                }
                                placed = true;
                                this.WeeklyGraphDataGridViewFillCells(first, cell, PROGRAM_ID.CYCLE, this.eventMng.weeklyEvents.Count);


                                // Eventliste aktuallisieren
                                this.WeeklyTableDataGridViewRowAdd(this.eventMng.currentProgram, this.eventMng.weeklyEvents.Count, Program.languageMng.g11n_Cycle + " " + Program.languageMng.g11n_On, hours, mins, cycleSetup.settings[0], cycleSetup.settings[1], cycleSetup.settings[2], cycleSetup.settings[3], cycleSetup.settings[4], cycleSetup.settings[5], cycleSetup.settings[6], cycleSetup.settings[7], dow, holidaySettings);
                                this.WeeklyTableDataGridViewRowAdd(this.eventMng.currentProgram, null, Program.languageMng.g11n_Cycle + " " + Program.languageMng.g11n_Off, end_hour, end_minute, null, null, null, null, null, null, null, null, dowOff, null);
                            }
                            // Called after every second click, placed or not, with true as the
                            // second argument when a dialog was cancelled.
                            this.CycleNewProgram(true, !(DialogResult.OK == result));
                        }
                        break;

                    default:
                        // No program is selected. The hint is suppressed while wasOpenDialogShowed
                        // is set, and every such click clears that flag, so it suppresses at most
                        // one message.
                        if (!this.wasOpenDialogShowed)
                        {
                            MessageBox.Show(Program.languageMng.messages_selectEvent);
                        }
                        this.wasOpenDialogShowed = false;
                        break;
                }

                if (placed)
                {
                    // A holiday setting applies to one event, so after placing, the box is
                    // unchecked and disabled.
                    if (this.holidayCheckBox.Checked)
                    {
                        this.holidayCheckBox.Checked = false;
                        this.holidayCheckBox.Enabled = false;
                    }
                    // The channel boxes are refreshed from the channels of the last weekly event,
                    // the one just drawn.
                    this.ChannelCheckBoxShow(this.eventMng.weeklyEvents[this.eventMng.weeklyEvents.Count - 1].channel, this.weeklyChannelCheckBox, false);
                }
            }
            catch (OutOfMemoryException)
            {
                // Memory full: the first marker is removed, and the message joins the two
                // comma-separated halves of the localized text around the timer name and its
                // program limit. The tab is then reset to no program.
                GraphDataGridViewCellDelete(ref first);
                MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + ": " + Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.WeeklyTabPageReset();
            }
            catch (Exception exc)
            {
                // Other failures, including the throw after a failed add, are logged and the first
                // marker removed; only the cursor and the program mode are reset here.
                Program.errorMng.WriteLog("weeklyGraphDataGridView_CellContentClick: " + exc.ToString());
                GraphDataGridViewCellDelete(ref first);
                this.weeklyGraphDataGridView.Cursor = Cursors.Default;
                this.eventMng.currentProgram = PROGRAM_ID.NONE;
            }
        }

        /// <summary>
        /// Hands the event to eventMng by kind, and off events go through the on/off adder with
        /// their own id. An id outside the four cases adds nothing yet returns true. Only
        /// OutOfMemoryException is caught: the channel tab handler is re-run with null arguments,
        /// the memory-full message is shown and false is returned. Other exceptions reach the
        /// caller.
        /// </summary>
        private bool AddWeeklyEvent(Event program, int[] holidaySettings)
        {
            try
            {
                switch (program.id)
                {
                    case PROGRAM_ID.ON_OFF:
                        this.eventMng.OnOffEventAdd(program.type, program.id, program.startingWeekday, program.startingHour, program.startingMinute, program.endingWeekday, program.endingHour, program.endingMinute, program.channel, holidaySettings);
                        break;

                    case PROGRAM_ID.PULSE:
                        // A pulse has no end weekday or end time, so none are passed.
                        this.eventMng.PulseEventAdd(program.type, program.startingWeekday, program.startingHour, program.startingMinute, program.pulseDay, program.pulseHour, program.pulseMinute, program.pulseSecond, program.channel, holidaySettings);
                        break;

                    case PROGRAM_ID.CYCLE:
                        this.eventMng.CycleEventAdd(program.type, program.startingWeekday, program.startingHour, program.startingMinute, program.endingWeekday, program.endingHour, program.endingMinute, program.pulseDay, program.pulseHour, program.pulseMinute, program.pulseSecond, program.cycleDay, program.cycleHour, program.cycleMinute, program.cycleSecond, program.channel, holidaySettings);
                        break;

                    case PROGRAM_ID.OFF:
                        this.eventMng.OnOffEventAdd(program.type, program.id, program.startingWeekday, program.startingHour, program.startingMinute, program.endingWeekday, program.endingHour, program.endingMinute, program.channel, holidaySettings);
                        break;
                }
                return true;
            }
            catch (OutOfMemoryException)
            {
                this.channelsTabControl_SelectedIndexChanged(null, null);
                MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + ": " + Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        // Wird ausgelöst, wenn der Mausknopf gedrückt wurde
        private void weeklyGraphDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)     // Nur wenn eine Zelle angeklickt wurde 
            {
                // A right click first attaches a context menu to the clicked cell.
                if (MouseButtons.Right == e.Button)
                {
                    MyImageCell cell = (MyImageCell)this.weeklyGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    this.AddContextMenuStrip(ref cell);
                }
                if ((0 <= e.RowIndex) && (this.weeklyGraphDataGridView.RowCount > e.RowIndex))
                {
                    // The clicked cell becomes the current cell for any mouse button before
                    // ShowContextMenuStrip runs.
                    this.weeklyGraphDataGridView.CurrentCell = this.weeklyGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
                // Called for every mouse button, not only right clicks.
                this.ShowContextMenuStrip(this.weeklyGraphDataGridView, e);
            }
        }

        // zur Initialisierung der Tabelle
        private void TableDataGridViewInitialize()
        {
            // More than 15 columns means holiday columns from an earlier run exist. They are
            // removed by the names this method gives them, so a rerun does not add them twice.
            if (15 < this.weeklyTableDataGridView.Columns.Count)
            {
                this.dataGridViewWeeklyHeader.Columns.Remove("holidayColumn0");
                this.weeklyTableDataGridView.Columns.Remove("Column0");
                this.weeklyTableDataGridView.Columns.Remove("Column1");
            }
            // When the timer supports weekly holidays, two date columns (from and to) are added to
            // the table with one header column over them; its width of 240 equals the two 120-wide
            // columns.
            if (Program.usedTimer.weeklyHoliday)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                DateTimePickerColumn[] columnArray = new DateTimePickerColumn[2];
                int index = 0;
                while (index < columnArray.Length)
                {
                    columnArray[index] = new DateTimePickerColumn();
                    columnArray[index].HeaderText = " ";
                    columnArray[index].Name = "Column" + index;
                    columnArray[index].Width = 120;
                    columnArray[index].Resizable = DataGridViewTriState.False;
                    columnArray[index].SortMode = DataGridViewColumnSortMode.NotSortable;
                    columnArray[index].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // The dd.MM format shows day and month only, matching the month and day pairs
                    // stored for holidays.
                    columnArray[index].CustomFormat = "dd.MM";

                    // A header column is created only on the first pass, so a single header spans
                    // both date columns.
                    if (index < 1)
                    {
                        column = new DataGridViewTextBoxColumn();
                        column.HeaderText = Program.languageMng.mainDialog_HolidaysButton;
                        column.Name = "holidayColumn" + index;
                        column.Width = 240;
                        column.Resizable = DataGridViewTriState.False;
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                    index++;
                }
                string[] months = new string[12];
                int month = 0;
                while (month < months.Length)
                {
                    months[month] = (month + 1).ToString("D2");
                    month++;
                }
                string[] days = new string[31];
                int day = 0;
                while (day < days.Length)
                {
                    days[day] = (day + 1).ToString("D2");
                    day++;
                }
                columnArray[0].HeaderText = Program.languageMng.mainDialog_HolidayFrom;
                columnArray[1].HeaderText = Program.languageMng.mainDialog_HolidayTo;
                this.weeklyTableDataGridView.Columns.AddRange(columnArray);
                this.dataGridViewWeeklyHeader.Columns.Add(column);
            }
            Program.errorMng.WriteLog("WeeklyTableDataGridViewInitialize: initialized");
            // The priority table menu is hidden exactly when weekly holidays are supported.
            this.priorityTableToolStripMenuItem.Visible = !Program.usedTimer.weeklyHoliday;
        }

        /// <summary>
        /// Empties the annual graph's rows and the given table, then realigns the header with the
        /// table's columns.
        /// </summary>
        private void TableDataGridViewClear(DataGridView table)
        {
            this.annualGraphDataGridView.Rows.Clear();
            table.RowCount = 0;
            ResizeTable(table);
        }

        /// <summary>
        /// passt die Größe der Stundenbereiche automatisch an die Tabellen an
        /// </summary>
        /// <param name="table"></param>
        private void ResizeTable(DataGridView table)
        {
            // The header grid is picked by the selected tab's caption; on any other tab none is
            // chosen and nothing changes.
            DataGridView header = null;
            if (this.programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage)
                header = this.dataGridViewWeeklyHeader;

            if (this.programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_annualTabPage)
                header = this.dataGridViewAnnualHeader;

            if (this.programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_holidayTabPage)
                header = this.dataGridViewHolidayHeaderTable;

            if (header != null)
            {
                // The target width for table column 1 is header column 0 minus table column 0, and
                // the last header column absorbs the gap. Example: header column 0 of 200 and
                // table column 0 of 80 give a target of 120. A table column 1 of 100 then grows
                // the last header column by 20, while one of 130 shrinks it by 10; equal widths
                // leave it as is.
                if (table.Columns[1].Width < header.Columns[0].Width - table.Columns[0].Width)
                {
                    header.Columns[header.Columns.Count - 1].Width += (header.Columns[0].Width - table.Columns[0].Width) - table.Columns[1].Width;
                    return;
                }
                else if (table.Columns[1].Width > header.Columns[0].Width - table.Columns[0].Width)
                {
                    header.Columns[header.Columns.Count - 1].Width -= (table.Columns[1].Width - (header.Columns[0].Width - table.Columns[0].Width));
                }
            }
        }

        /// <summary>
        /// Packs the numeric parts of a table row into DateTime values on 1 January of the current
        /// year and hands them to AddRowInTable.
        /// </summary>
        private void WeeklyTableDataGridViewRowAdd(PROGRAM_ID progId, int? eventNumber, string eventType, int startingHour, int startingMinute, int? durationDay, int? durationHour, int? durationMinute, int? durationSecond, int? periodDay, int? periodHour, int? periodMinute, int? periodSecond, int[] dayOfWeek, int[] holidayTimes)
        {
            // startingHour must be 0 to 23 and startingMinute 0 to 59, or the DateTime constructor
            // throws.
            DateTime startTime = new DateTime(DateTime.Now.Year, 1, 1, startingHour, startingMinute, 0);
            DateTime durationDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
            DateTime durationMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
            DateTime periodDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
            DateTime periodMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);

            if (durationDay.HasValue)
            {
                // This seven-argument form takes hour, minute, second and millisecond, so the day
                // lands in the minute field and the hour in the seconds field: day 2 and hour 5
                // give 00:02:05. Each must lie in 0 to 59 or the constructor throws, and
                // durationHour must have a value whenever durationDay does.
                durationDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, durationDay.Value, durationHour.Value, 0);
            }
            if (durationMinute.HasValue)
            {
                // Minute and second go into their own fields, and durationSecond must be given
                // whenever durationMinute is.
                durationMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, durationMinute.Value, durationSecond.Value, 0);
            }
            // periodDay alone decides whether both period values are built, so all four period
            // arguments must be given together; they are packed the same way as the duration.
            if (periodDay.HasValue)
            {
                periodDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, periodDay.Value, periodHour.Value, 0);
                periodMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, periodMinute.Value, periodSecond.Value, 0);
            }
            this.AddRowInTable(progId, eventNumber, eventType, startTime, durationDayHour, durationMinSec, periodDayHour, periodMinSec, dayOfWeek, holidayTimes);
        }

    }
}
