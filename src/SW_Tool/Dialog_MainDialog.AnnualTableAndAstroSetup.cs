/*
 * Handles the annual events table, the annual graph view and the astro setup controls of the main
 * dialog. An edit to an annual table cell is read back from the whole row into the shared
 * eventToModify. The event then gets its times, pulse and cycle lengths and weekday flags, and the
 * channel tab view is refreshed. On the TOP timer, an edit in the repeat column runs analyseEvent.
 * It splits the event's holiday ranges into fixed and floating ones and, for the year picked in a
 * dialog, expands floating holidays into dated single-day entries through calculateFloatingDates
 * and the floating-holiday file. The graph grid keeps each channel row's detail rows in that row's
 * Tag and shows or hides them on double-click. The astro part fills the country list from a
 * semicolon-separated city file and lists a channel's astro events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;
using System.Windows.Forms;

namespace SW_Tool {
    public partial class Dialog_MainDialog : Form {

        /// <summary>
        /// Rebuilds the event from every cell of the edited row, not just the changed one, so each
        /// edit re-reads and re-clamps all times, pulse and cycle values.
        /// </summary>
        private void annualTableDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0 && annualTableDataGridView.RowCount > e.RowIndex) {
                DateTime startDate = new DateTime(DateTime.Now.Year, 01, 01, 00, 00, 00), endDate = new DateTime(System.DateTime.Now.Year, 1, 1, 0, 0, 0);
                int[] weekDaysStarting = new int[8],
                    weekDaysEnding = new int[8];
                int pulseDays = 0, pulseHour = 0, pulseMinute = 0, pulseSecond = 0,
                    cycDay = 0, cycHour = 0, cycMinute = 0, cycSecond = 0;

                // The horizontal scroll position is saved here and restored at the end, so the
                // view keeps its position across the refresh calls below.
                int HorizontalScrollingOffset = annualTableDataGridView.HorizontalScrollingOffset;

                DataGridViewRow row = annualTableDataGridView.Rows[e.RowIndex];
                // get event
                // obs. no inserted events into annualTableDataGridView
                int eventNumber = (int)row.Cells[0].Value;
                // Column 0 holds a 1-based event number, so subtracting 1 gives the index into
                // annualEvents.
                eventToModify = eventMng.annualEvents[eventNumber - 1];

                if (eventToModify != null) {
                    fileSaved = false;
                    // A PULSE program may have a zero pulse, and every other program needs at
                    // least one second. The cycle floor is two seconds, so it always exceeds the
                    // smallest non-zero pulse.
                    TimeSpan minimumPulse = (PROGRAM_ID.PULSE == eventToModify.id) ? new TimeSpan(0, 0, 0, 0) : new TimeSpan(0, 0, 0, 1);
                    TimeSpan minimumCycle = new TimeSpan(0, 0, 0, 2);

                    startDate = (DateTime)row.Cells[(int)ANNUALCOLUMNS.STARTTIME].Value;
                    endDate = (DateTime)row.Cells[(int)ANNUALCOLUMNS.ENDTIME].Value;

                    DateTime dayHour = (DateTime)row.Cells[(int)ANNUALCOLUMNS.PULSE].Value;
                    DateTime minSec = (DateTime)row.Cells[(int)ANNUALCOLUMNS.PULSE + 1].Value;
                    // Each length is spread over two DateTime cells. The first cell's Minute and
                    // Second carry days and hours, and the second cell's Minute and Second carry
                    // minutes and seconds. Example: Minute 0 and Second 5, then 30 and 0, give 0
                    // days 5 h 30 min 0 s.
                    TimeSpan pulseTimeSpan = new TimeSpan(dayHour.Minute, dayHour.Second, minSec.Minute, minSec.Second);
                    // only pulse/cycle
                    pulseTimeSpan = (pulseTimeSpan < minimumPulse) ? minimumPulse : pulseTimeSpan;

                    dayHour = (DateTime)row.Cells[(int)ANNUALCOLUMNS.CYCLE].Value;
                    minSec = (DateTime)row.Cells[(int)ANNUALCOLUMNS.CYCLE + 1].Value;
                    TimeSpan cycleTimeSpan = new TimeSpan(dayHour.Minute, dayHour.Second, minSec.Minute, minSec.Second);  // only cycle
                    cycleTimeSpan = (cycleTimeSpan < minimumCycle) ? minimumCycle : cycleTimeSpan;

                    // delete null pulse
                    if ((pulseTimeSpan >= cycleTimeSpan) && (row.Cells[10].Value != null)) {
                        // When the pulse is not shorter than the cycle, the cycle becomes the
                        // pulse plus one second. Example: a pulse of 10:00 and a cycle of 05:00
                        // give a cycle of 10:01.
                        cycleTimeSpan = pulseTimeSpan.Add(new TimeSpan(0, 0, 0, 1));
                        // A cycle that would reach seven days is pulled back by one second, and so
                        // is the pulse, so the cycle stays below seven days. Example: a pulse of
                        // 6d 23:59:59 gives a cycle of 7d, which becomes 6d 23:59:59, and the
                        // pulse becomes 6d 23:59:58.
                        if (cycleTimeSpan.Days > 6) {                // 24h cascade event
                            cycleTimeSpan = cycleTimeSpan.Subtract(new TimeSpan(0, 0, 0, 1));
                            pulseTimeSpan = pulseTimeSpan.Subtract(new TimeSpan(0, 0, 0, 1));
                        }
                    }

                    // Pulse components are kept only for PULSE and CYCLE programs, and cycle
                    // components only for CYCLE programs. Every other case leaves them at zero.
                    if ((PROGRAM_ID.PULSE == eventToModify.id) || (PROGRAM_ID.CYCLE == eventToModify.id)) {
                        pulseDays = pulseTimeSpan.Days;
                        pulseHour = pulseTimeSpan.Hours;
                        pulseMinute = pulseTimeSpan.Minutes;
                        pulseSecond = pulseTimeSpan.Seconds;
                    }

                    if (PROGRAM_ID.CYCLE == eventToModify.id) {
                        cycDay = cycleTimeSpan.Days;
                        cycHour = cycleTimeSpan.Hours;
                        cycMinute = cycleTimeSpan.Minutes;
                        cycSecond = cycleTimeSpan.Seconds;
                    }

                    // The spans are rebuilt from those components, so a program without a pulse or
                    // cycle passes zero spans to analyseEvent.
                    cycleTimeSpan = new TimeSpan(cycDay, cycHour, cycMinute, cycSecond);
                    pulseTimeSpan = new TimeSpan(pulseDays, pulseHour, pulseMinute, pulseSecond);

                    

                    // Only the hour and minute of the start and end cells are used. The event is
                    // changed here, before the weekday handling and the analysis below.
                    eventToModify.startingHour = startDate.Hour;
                    eventToModify.startingMinute = startDate.Minute;
                    eventToModify.endingHour = endDate.Hour;
                    eventToModify.endingMinute = endDate.Minute;
                    eventToModify.pulseDay = pulseDays;
                    eventToModify.pulseHour = pulseHour;
                    eventToModify.pulseMinute = pulseMinute;
                    eventToModify.pulseSecond = pulseSecond;
                    eventToModify.cycleDay = cycDay;
                    eventToModify.cycleHour = cycHour;
                    eventToModify.cycleMinute = cycMinute;
                    eventToModify.cycleSecond = cycSecond;

                    // Set only when analyseEvent reports that a separate single-day annual event
                    // was added. It decides which row gets focus after the refresh.
                    bool wasSingledayAnnual = false;
                    // The seven day check boxes are followed by an eighth "all days" box at offset
                    // 7. Slot 7 of the eight-slot arrays mirrors that box.
                    if ((e.ColumnIndex >= (int)ANNUALCOLUMNS.WEEKDAYS) && (e.ColumnIndex <= (int)ANNUALCOLUMNS.WEEKDAYS + 7)) {
                        // click in weekday or end
                        DataGridViewCheckBoxCell weekDayCell = (DataGridViewCheckBoxCell)row.Cells[e.ColumnIndex];
                        
                        // The event's seven day flags are copied into fresh arrays, so the event
                        // keeps its old flags until the arrays are assigned in the else branch
                        // below.
                        for (int i = 0; i < 7; i++) {
                            weekDaysStarting[i] = eventToModify.startingWeekday[i];
                            weekDaysEnding[i] = eventToModify.endingWeekday[i];
                        }
                        
                        // Convert.ToInt32 turns the check box state into 1 or 0 for the day whose
                        // column was edited.
                        weekDaysStarting[(e.ColumnIndex - (int)ANNUALCOLUMNS.WEEKDAYS)] = Convert.ToInt32(weekDayCell.Value);                        
                        weekDaysEnding[(e.ColumnIndex - (int)ANNUALCOLUMNS.WEEKDAYS)] = Convert.ToInt32(weekDayCell.Value);
                        
                        // Slot 7 is set to 1 only when all seven day flags are 1, so checking the
                        // last missing day also marks "all days".
                        if ((weekDaysStarting[0] == 1)
                            && (weekDaysStarting[1] == 1)
                            && (weekDaysStarting[2] == 1)
                            && (weekDaysStarting[3] == 1)
                            && (weekDaysStarting[4] == 1)
                            && (weekDaysStarting[5] == 1)
                            && (weekDaysStarting[6] == 1)) {
                            weekDaysStarting[7] = weekDaysEnding[7] = 1;
                        }
                        else {
                            weekDaysStarting[7] = weekDaysEnding[7] = 0;
                        }

                        // An edit to the "all days" box copies its state into all eight slots of
                        // both arrays, checking or clearing every day at once.
                        if(e.ColumnIndex == (int)ANNUALCOLUMNS.WEEKDAYS + 7){
                            DataGridViewCell endCell = row.Cells[e.ColumnIndex];
                            for(int a = 0; a < weekDaysStarting.Length; a++){
                                weekDaysStarting[a] = Convert.ToInt32(endCell.Value);
                                weekDaysEnding[a] = Convert.ToInt32(endCell.Value);
                            }
                        }

                        if ((weekDaysStarting[0] == 0) && (weekDaysStarting[1] == 0)
                            && (weekDaysStarting[2] == 0) && (weekDaysStarting[3] == 0)
                            && (weekDaysStarting[4] == 0) && (weekDaysStarting[5] == 0)
                            && (weekDaysStarting[6] == 0) && (weekDaysStarting[7] == 0)
                            && ((int)ANNUALCOLUMNS.WEEKDAYS <= e.ColumnIndex) && ((int)ANNUALCOLUMNS.WEEKDAYS + 7 >= e.ColumnIndex)) {
                            // With no day left checked, the user is asked whether to delete the
                            // event. If the answer is No, the cleared arrays are not stored and
                            // the event keeps its previous days.
                            DialogResult answer = MessageBox.Show(Program.languageMng.messages_noStartinDay, Program.languageMng.g11n_EditEvent, MessageBoxButtons.YesNo);
                            if (DialogResult.Yes == answer) {
                                // remove the whole event to since we also stored the next day of that annual day event
                                eventMng.EventRemove(eventNumber - 1, eventMng.annualEvents, Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split(null)[1]));
                                channelsTabControl_SelectedIndexChanged(null, null);
                                return;
                            }
                        }
                        else {

                            // Starting and ending weekdays get separate array instances here.
                            eventToModify.startingWeekday = weekDaysStarting;
                            eventToModify.endingWeekday = weekDaysEnding;
                        }
                    }

                    if (((int)ANNUALCOLUMNS.REPEAT == e.ColumnIndex)) {
                        // check event: save in both lists
                        DialogResult analyse = DialogResult.Abort;
                        // The analysis runs only on the TOP timer. On any other timer analyse
                        // stays Abort, so the type is changed directly below.
                        if (TIMER_ID.TOP_TIMER == Program.usedTimer.timerID) {
                            analyse = analyseEvent(pulseTimeSpan, cycleTimeSpan, eventToModify.startingWeekday, eventToModify.dateRange);
                        }
                                                
                        // OK means a separate single-day annual event was appended. Abort (fixed
                        // dates only, or not the TOP timer) turns ANNUALLY into SINGLEDAY_ANNUAL
                        // and any other type into SINGLEDAY. Cancel and Ignore leave the type as
                        // analyseEvent set it.
                        if (DialogResult.Cancel != analyse && DialogResult.OK == analyse) {
                            wasSingledayAnnual = true;
                        }
                        else if (DialogResult.Abort == analyse) {
                            eventToModify.type = (PROGRAM_TYPE.ANNUALLY == eventToModify.type) ? PROGRAM_TYPE.SINGLEDAY_ANNUAL : PROGRAM_TYPE.SINGLEDAY;
                        }
                    }

                    // flagToUpdatechannels stays false while the tab view refreshes and the
                    // channel check boxes are updated, and is set back to true afterwards.
                    flagToUpdatechannels = false;
                    channelsTabControl_SelectedIndexChanged(null, null);
                    if (wasSingledayAnnual){
                        // put focus to last element -> singleday-annual
                        annualTableDataGridView.CurrentCell = annualTableDataGridView.Rows[annualTableDataGridView.RowCount-1].Cells[0];
                    }
                    else{
                        // Otherwise focus returns to the first cell of the edited row.
                        annualTableDataGridView.CurrentCell = annualTableDataGridView.Rows[e.RowIndex].Cells[0];
                    }
                    
                    // analyseEvent sets eventToModify to null when the year dialog is cancelled,
                    // so the check is needed before it is used.
                    if(eventToModify != null){
                        ChannelCheckBoxShow(eventToModify.channel, annualChannelCheckBox, false);
                    }

                    flagToUpdatechannels = true;
                    // Cleared so that later handlers do not act on an event whose edit is
                    // finished.
                    eventToModify = null;
                }

                annualTableDataGridView.HorizontalScrollingOffset = HorizontalScrollingOffset;
            }
            return;
        }
        
        /// <summary>
        /// Analyses a selected annual event and decides what to do with it
        /// </summary>
        /// <param name="pulseTime">the time of a pulse</param>
        /// <param name="cycleTime">the time of a cycle</param>
        DialogResult analyseEvent(TimeSpan pulseTime, TimeSpan cycleTime, int[] dayOfWeek, List<DateRange> listOfDays) {
            List<DateRange> dates = new List<DateRange>();
            List<DateRange> fixedDates = new List<DateRange>();
            // Both checks scan eventToModify.dateRange. An empty list makes both true, so it takes
            // the fixed-only path.
            bool flag_startingFixed = isFixedOnly();
            bool floating = isFloatingOnly();
            
            // Starting and ending weekdays are given the same array instance.
            eventToModify.startingWeekday = eventToModify.endingWeekday = dayOfWeek;
            YearForFloating yearForFormular = new YearForFloating(listOfDays[0].from.Year);

            DialogResult result;
            // The year dialog is shown only when at least one floating holiday exists. Its
            // yearSelected sets the last year that floating dates are computed for.
            if (!flag_startingFixed){
                result = yearForFormular.ShowDialog();
                if (result == DialogResult.Cancel) {
                    eventToModify = null;
                    return DialogResult.Cancel;
                }                
            }

            if (!flag_startingFixed && !floating) {
                // sort out fixed holidays
                // dates => calculate it for every year
                // fixedDates => save as annual event
                fixedDates.Clear();
                dates.Clear();
                // The loop walks this copy while entries are removed from listOfDays, which is the
                // event's own list. Removing from the list being enumerated would throw.
                dates.AddRange(listOfDays);
                
                // if modify an existing event: delete first the event, then update it!!
                if (EventBelongToAnnualList(eventToModify)) {
                    // An event already in the annual list is removed first (channel argument 0)
                    // and then added again below as ANNUALLY, keeping only its fixed ranges.
                    eventMng.EventRemove(eventMng.annualEvents.IndexOf(eventToModify), eventMng.annualEvents, 0);
                }
                
                foreach (DateRange date in dates) {
                    // A floating holiday has a country and is not a fixed day. Each one leaves the
                    // annual event and is collected once, with duplicates found by
                    // ContainsDateRange.
                    if (!String.IsNullOrEmpty(date.country) && !date.fixedDay) {
                        listOfDays.Remove(date);

                        if (null == ContainsDateRange(date, fixedDates)) {
                            fixedDates.Add(date);
                        }
                    }
                }
                // add the event only for single-day annual
                eventToModify.type = PROGRAM_TYPE.ANNUALLY;
                if(!AddEventToList(eventToModify)){
                    return DialogResult.Cancel;
                }
                
                // The new single-day annual event copies the edited event's times and id. The
                // channel list is copied into a new List, while the weekday array instance is
                // shared.
                Event modifiedEvent = new Event();
                modifiedEvent.startingWeekday = modifiedEvent.endingWeekday = eventToModify.startingWeekday;
                modifiedEvent.channel = new List<int>(eventToModify.channel);
                modifiedEvent.id = eventToModify.id;
                modifiedEvent.type = PROGRAM_TYPE.SINGLEDAY_ANNUAL;
                modifiedEvent.startingHour = eventToModify.startingHour;
                modifiedEvent.startingMinute = eventToModify.startingMinute;
                modifiedEvent.endingHour = eventToModify.endingHour;
                modifiedEvent.endingMinute = eventToModify.endingMinute;
                
                // Pulse and cycle come from the parameters, which hold the clamped values from the
                // caller, not from the fields of eventToModify.
                modifiedEvent.pulseDay = pulseTime.Days;
                modifiedEvent.pulseHour = pulseTime.Hours;
                modifiedEvent.pulseMinute = pulseTime.Minutes;
                modifiedEvent.pulseSecond = pulseTime.Seconds;
                modifiedEvent.cycleDay = cycleTime.Days;
                modifiedEvent.cycleHour = cycleTime.Hours;
                modifiedEvent.cycleMinute = cycleTime.Minutes;
                modifiedEvent.cycleSecond = cycleTime.Seconds;
                modifiedEvent.dateRange.AddRange(fixedDates);
                // add the event for the next day
                dates = calculateFloatingDates(modifiedEvent, yearForFormular.yearSelected);
                modifiedEvent.dateRange.Clear();
                modifiedEvent.dateRange.AddRange(dates);
                if(!AddEventToList(modifiedEvent)){
                    return DialogResult.Cancel;
                }
                return DialogResult.OK;
            }
            else if(floating) {
                // floating only
                // calculate the floating dates => fixed
                // and delete the old event
                dates = calculateFloatingDates(eventToModify, yearForFormular.yearSelected);
                eventToModify.type = PROGRAM_TYPE.SINGLEDAY_ANNUAL;
                eventToModify.dateRange.Clear();
                eventToModify.dateRange.AddRange(dates);

                if (!EventBelongToAnnualList(eventToModify) && !AddEventToList(eventToModify)) {
                    return DialogResult.Cancel;
                }
                return DialogResult.Ignore;
            }
            // fixed only
            if (!EventBelongToAnnualList(eventToModify) && !AddEventToList(eventToModify)) {
                return DialogResult.Cancel;
            }
            return DialogResult.Abort;
        }
        
        /// <summary>
        /// Returns the event's ranges with duplicates dropped, plus one single-day range per later
        /// year up to year for each floating holiday that matches a line of Holidays_floating.csv.
        /// </summary>
        List<DateRange> calculateFloatingDates(Event programCalculation, int year) {
            List<DateRange> dateList = new List<DateRange>();
            List<DateRange> remainingDates = new List<DateRange>();

            // added to prevent duplicates of the same dates
            foreach (DateRange date in programCalculation.dateRange) {
                if (!IsInDateList(dateList, date)) {
                    dateList.Add(date);
                }
            }

            remainingDates.AddRange(dateList);
            
            foreach (DateRange holidayDate in remainingDates) {
                string dummyLine = string.Empty;
                // The file is reopened for each range and read line by line until the first usable
                // match.
                using (StreamReader sr2 = new StreamReader(Program.applicationPath + "Holidays_floating.csv", Encoding.Default)) {
                    dummyLine = sr2.ReadLine();

                    //Calc Holidays after readLine
                    if (!String.IsNullOrEmpty(holidayDate.country) && !String.IsNullOrEmpty(holidayDate.holidayName)) {
                        while (null != dummyLine) {
                            // A line matches when it contains both the country and the holiday
                            // name as substrings. Lines containing "//" are skipped as comments.
                            if (dummyLine.Contains(holidayDate.country) && dummyLine.Contains(holidayDate.holidayName)
                                && (!dummyLine.Contains("//"))) {
                                    // calculate floating for the next year
                                    int startYear = holidayDate.from.Year + 1; // only from year begin

                                    for (int calcYear = startYear; calcYear <= year; calcYear++) {
                                        // HolidayCalculation turns the matched line and the year
                                        // into a month and day. The one-day range is added unless
                                        // ContainsDateRange already finds it.
                                        HolidayCalculation calculation = new HolidayCalculation(dummyLine, calcYear);
                                        DateTime date = new DateTime(calcYear, calculation.Month, calculation.Day);
                                        DateRange calculatedDate = new DateRange(date, date, holidayDate.country, holidayDate.holidayName);
                                        if (null == ContainsDateRange(calculatedDate, dateList)) {
                                            dateList.Add(calculatedDate);
                                        }
                                    }
                                    // Only the first matching line is used for each range.
                                    break;
                                }
                                dummyLine = sr2.ReadLine();
                            }
                        }
                        sr2.Close();
                    }
                }
                return dateList;
            }

        /// <summary>
        /// checks if a date is in date range list
        /// </summary>
        /// <param name="dt">
        /// the date range to check
        /// </param>
        /// <returns>
        /// true if the date range is in the list
        /// </returns>
        bool IsInDateList(List<DateRange> supplyList, DateRange dt) {
            foreach (DateRange date in supplyList) {
                // Dates are not compared; only country and holiday name count as a match.
                if (date.country == dt.country && date.holidayName == dt.holidayName) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when every range has a country and is not a fixed day. An empty list also
        /// gives true.
        /// </summary>
        private bool isFloatingOnly() {
            foreach (DateRange date in eventToModify.dateRange) {
                if ((!String.IsNullOrEmpty(date.country) && date.fixedDay) || String.IsNullOrEmpty(date.country)) {
                        // not floating
                        return false;
                }
            }
            // floating
            return true;
        }

        /// <summary>
        /// True when no range is a floating holiday. Ranges without a country count as fixed, and
        /// an empty list gives true.
        /// </summary>
        private bool isFixedOnly(){
            foreach (DateRange date in eventToModify.dateRange) {
                if (!String.IsNullOrEmpty(date.country) && !date.fixedDay) {
                    // not fixed
                    return false;
                }
            }
            // fixed
            return true;
        }

        private void annualGraphDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            // The header row and column 0 are ignored. The current cell moves on any button, and
            // the context menu is shown on every press inside this range.
            if (e.RowIndex > -1 && e.ColumnIndex > 0) {
                MyImageCell clickedImageCell = null;
                if (e.Button == MouseButtons.Right) {
                    // Only a right-click on a MyImageCell passes that cell to AddContextMenuStrip
                    // before the menu is shown.
                    if (annualGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(MyImageCell)) {
                        clickedImageCell = (MyImageCell)annualGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
                if (annualGraphDataGridView.RowCount > e.RowIndex)
                    annualGraphDataGridView.CurrentCell = annualGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (clickedImageCell != null) {
                    AddContextMenuStrip(ref clickedImageCell);
                }
                ShowContextMenuStrip(annualGraphDataGridView, e);
            }
        }

        private void annualGraphDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            // A double-click on the header row does nothing.
            if (e.RowIndex < 0) return;

            try {
                // The wait cursor is reset in finally, so it is restored even when the toggle
                // throws.
                this.Cursor = Cursors.WaitCursor;

                List<DataGridViewRow> childList;
                DataGridViewRow clickedElement = GetClickedElements(sender, e.RowIndex, out childList);
                UpdateAnnualGraphDataViewChilds(childList, clickedElement);
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        private void UpdateAnnualGraphDataViewChilds(List<DataGridViewRow> childList, DataGridViewRow parent) {
            // A null list means a detail row was clicked or the main row has no detail list, so
            // nothing changes.
            if (childList == null) return;

            // The new state is the opposite of the first child's visibility, so the list must not
            // be empty. The graph is refreshed only when the rows become visible.
            bool visible = !childList[0].Visible;
            ChangeDetailRowsVisibleStatus(parent, visible);
            if (visible) {
                UpdateAnnualGraphDataView();
            }
        }

        private DataGridViewRow GetClickedElements(object sender, Int32 rowIndex, out List<DataGridViewRow> childList) {
            DataGridViewRow clickedRow = ((DataGridView)sender).Rows[rowIndex];
            // Detail rows carry an AnnualDetailData Tag and cannot be expanded themselves.
            if (IsRowDetailRow(clickedRow)) {
                childList = null;
                return null;
            }

            childList = GetDetailsByChannel(clickedRow);
            // When the child count no longer matches the annual table's row count, the graph data
            // is reloaded. The row and its children are then read again from the same index.
            if (HasAnnualDataCountChanged(childList)) {
                ReloadAnnualGraphDataWhenAddNewRows();
                clickedRow = ((DataGridView)sender).Rows[rowIndex];
                childList = GetDetailsByChannel(clickedRow);
            }
            return clickedRow;
        }

        protected Boolean IsRowDetailRow(DataGridViewRow row) {
            return (row.Tag != null && row.Tag.GetType() == typeof(AnnualDetailData));
        }

        private void ReloadAnnualGraphDataWhenAddNewRows() {
            // Uses the only key when EventList holds exactly one entry, and 0 otherwise.
            Int32 syncIndex = (EventList.Count == 1) ? EventList.Keys.First() : 0;
            ReloadAnnualGraphData(syncIndex);
        }

        private List<DataGridViewRow> GetDetailsByChannel(DataGridViewRow channelMainRow) {
            if (channelMainRow.Tag == null) return null;
            // A main row's Tag is the list of its detail rows, so the Tag is cast directly.
            return (List<DataGridViewRow>)channelMainRow.Tag;
        }

        private void ChangeDetailRowsVisibleStatus(DataGridViewRow parent, Boolean visible) {
            if (parent.Tag != null) {
                List<DataGridViewRow> childRows = (List<DataGridViewRow>)parent.Tag;
                foreach (DataGridViewRow row in childRows) {
                    row.Visible = visible;
                }
            }
        }

        private void annualToolbarPanel_MouseClick(object sender, MouseEventArgs e) {
            // A click on the toolbar panel is passed on to the layout panel handler with null
            // arguments.
            annualTableLayoutPanel_MouseClick(null, null);
        }

        public Boolean HasAnnualDataCountChanged(List<DataGridViewRow> childList) {
            // A null list counts as zero children. Example: 3 children and 4 table rows give true.
            Int32 childCount = (childList == null) ? 0 : childList.Count;
            return !(childCount == annualTableDataGridView.RowCount);
        }

        void AstroInitialization() {
            // Each non-comment line of the city file gives its first semicolon-separated field as
            // a country. Lines containing "//" and countries already listed are skipped.
            using (StreamReader sr = new StreamReader(Program.applicationPath + astroCities, Encoding.Default)) {
                string dummyLine = String.Empty;
                while (!sr.EndOfStream) {
                    dummyLine = sr.ReadLine();
                    string[] tmpString = dummyLine.Split(';');

                    if (!comboBoxCountry.Items.Contains(tmpString[0]) && !dummyLine.Contains("//")) {
                        comboBoxCountry.Items.Add(tmpString[0]);
                    }
                }
            }

            sunriseProgramComboBox.Items.Clear();
            // The sunrise list is refilled with four entries, and both program lists start at
            // their first entry.
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_Off);
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_On);
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_Pulse);
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_None);
            sunriseProgramComboBox.SelectedIndex = 0;
            sunsetProgramComboBox.SelectedIndex = 0;

            // The time zone starts at the last entry of the up-down control.
            timeZoneDomainUpDown.SelectedIndex = timeZoneDomainUpDown.Items.Count - 1;
            radioButtonNoNigthOffperiod.Checked = true;
            programToModify = null;            

            // IndexOf returns -1 when the configured location is not listed, which leaves no
            // country selected.
            comboBoxCountry.SelectedIndex = comboBoxCountry.Items.IndexOf(Program.configMng.location);
            comboBoxCity.Text = null;

            longitudeDegreesTextBox.Text = longitudeMinutesTextBox.Text =
                latitudeDegreesTextBox.Text = latitudeMinutesTextBox.Text = string.Empty;

            // The date range covers the whole of dateYear, from January 1 to December 31.
            fromDateTimePicker.Value = new DateTime(dateYear, 1, 1);
            toDateTimePicker.Value = new DateTime(dateYear, 12, 31);

            errorProvider1.SetIconPadding(latitudeMinutesTextBox, 15);

            // On a V10 timer with an astro tab, the stored astro country and city are restored.
            // Otherwise the holiday country is used when one is set.
            if (hasTimerAnInternAstroProgram()) {
                ResetAstroLocationComboBoxes(Program.configMng.astroCountry, Program.configMng.astroCity);
            }
            else {
                if (Program.configMng.holidayCountry != null) {
                    ResetAstroLocationComboBoxes(Program.configMng.holidayCountry);
                }
            }
        }

        private void ResetAstroLocationComboBoxes(string countryText) {
            // Tries the first space-separated word of the text, then the whole text. Example: "A
            // B" tries "A" first, then "A B".
            comboBoxCountry.SelectedIndex = comboBoxCountry.Items.IndexOf(countryText.Split(' ')[0]);
            if (comboBoxCountry.SelectedIndex == -1) {
                comboBoxCountry.SelectedIndex = comboBoxCountry.Items.IndexOf(countryText);
            }
        }

        private void ResetAstroLocationComboBoxes(string countryText, string cityText) {
            // An empty country or city clears both lists, and the coordinates are then set without
            // a city.
            if (countryText.Equals(string.Empty) || cityText.Equals(string.Empty)) {
                comboBoxCountry.SelectedItem = null;
                comboBoxCity.SelectedItem = null;
                setCoordinatesWithoutCity();
            }
            else {
                comboBoxCountry.SelectedItem = countryText;
                comboBoxCity.SelectedItem = cityText;
            }
        }

        private bool hasTimerAnInternAstroProgram() {
            // True only for the V10 timer with an astro tab.
            return Program.usedTimer.hasAstroTab && TIMER_ID.V10_TIMER == Program.usedTimer.timerID;
        }

        /// <summary>
        /// shows loaded events in the astro table data grid view
        /// </summary>
        void AstroTableDataGridViewShowLoadedEvents(int channel) {
            int index = 0;
            // The loop continues while EventGetNext returns a non-negative index and resumes one
            // past the last hit. Each row number is that index plus 1, the 1-based position in
            // astroEvents.
            while (0 <= (index = eventMng.EventGetNext(channel, index, eventMng.astroEvents))) {
                Event ev = eventMng.astroEvents[index];
                // Only the first date range of each event is shown.
                AstroTableDataGridViewRowAdd(index + 1,
                    ev.dateRange[0].from, ev.dateRange[0].to, ev.sunriseSign, ev.sunriseOffset, ev.sunsetSign,
                    ev.sunsetOffset, ev.applyNightRedutionOff, ev.nightRedutionOff, ev.applyNightRedutionOn,
                    ev.nightRedutionOn, ev.sunriseType, ev.sunsetType);
                index++;
            }

            // The formula area is filled from the first row once at least one row exists.
            if (astroTableDataGridView.RowCount > 0) {
                UpdateAstroFormularData(astroTableDataGridView.Rows[0]);
            }
        }
    }
}
