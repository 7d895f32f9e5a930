/*
 * Handles the annual tab of the main dialog, where the user places events on a time grid and then
 * edits or deletes them from a table. A click on a channel's grid row builds a new Event in
 * eventToModify according to eventMng.currentProgram. Pulse needs one click; on/off, off and cycle
 * need two, and the first click is kept in the shared field first. The handler then asks for dates
 * with PopUpCalendar and for yearly repetition with AROrNon, stores the event in eventMng and
 * appends a table row. Table handlers find stored events by the 1-based number in column 0, and
 * the apply and cancel handlers reset the shared fields first, eventToModify, modifyEvent and
 * annualrowIndex.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SW_Tool.Properties;

namespace SW_Tool
{
    public partial class Dialog_MainDialog:Form
    {

        #region GUI ANNUAL

            /// <summary>
            /// look which program the user has chosen and deicde what to do
            /// </summary>

            private void annualGraphDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
            {
                #region checks

                    // A click on the all-channels tab never starts an event, because the new event
                    // needs a single channel row to belong to.
                    if (channelsTabControl.SelectedTab.Text == Program.languageMng.g11n_AllChannels) //check if "All Channel Tab" is active -> disable
                    {   
                        return;
                    }

                    // Header clicks have a negative row index. A pending right-click flag swallows
                    // exactly one click and is cleared here, so the next left click is handled
                    // normally.
                    if (e.RowIndex < 0 || rightClick)
                    {
                        rightClick = false;
                        return;
                    }
                        
                    // Detail rows under a channel are not drawing targets. Only the channel's own
                    // row takes new events.
                    if (IsRowADetailRow(annualGraphDataGridView.Rows[e.RowIndex]))
                    {
                        return;
                    }
                       
                    // Only MyImageCell cells have ImageAdd and a settable picture. Any other cell
                    // type ends the handler before anything is painted.
                    if (annualGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() != typeof(MyImageCell)) //if cell to complicated or empty -> return
                    {
                        return;
                    }
                       
                    // The cast is safe only because of the exact type check above.
                    MyImageCell clickedCell = (MyImageCell)annualGraphDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    #region check if cell is already used

                        // Any picture other than the transparent resource means the cell already
                        // shows part of an event. The flag is set here but never cleared in this
                        // handler.
                        if (clickedCell.Value != Resources.transparent_cell) //look if the yet chosen Cell is already marked
                        {
                            cellAlreadyUsed = true;
                        }

                    #endregion
                    #region get a List of activated channels

                        // The four time values stay 0 until GraphDataGridViewColumn2Time fills
                        // them from a column index, so a program that sets no times writes 0:00.
                        int starting_minute = 0,
                            starting_hour = 0,
                            ending_minute = 0,
                            ending_hour = 0;

                        // result starts as OK, so on/off and off, which open no settings dialog,
                        // reach the calendar step with OK. Only pulse and cycle can change it
                        // through their settings dialogs.
                        DialogResult result = DialogResult.OK;
                        // newEventRdy becomes true only when a program has a complete event. Until
                        // then the click just marks the first cell and the handler ends.
                        bool newEventRdy = false;
                        List<int> checkedChannels = new List<int>();

                        // A checkbox text is split on spaces and its second token is parsed as the
                        // channel number, so a text whose second word is "3" adds channel 3. Text
                        // without a numeric second token would make Convert.ToInt32 throw.
                        foreach (CheckBox cb in annualChannelCheckBox)          //loop throu all channel checkboxes and safe the number of the activated checkboxes
                        {
                            if (cb.Checked)
                            {
                                int channel = Convert.ToInt32(cb.Text.Split(' ')[1]);
                                checkedChannels.Add(channel);
                            }
                        }

                    #endregion
                #endregion

                    // The clicked row's channel is looked up in the same mapping that is checked
                    // next. A row that is not a channel parent gives -1.
                    int channelSelected = GetChannelFromSelectedRow(e.RowIndex);

                    if (ChannelParentRowMapping.ContainsKey(channelSelected))
                    {

                        // A fresh Event is made on every accepted click. For two-click programs,
                        // the first click's object is replaced on the second click, and the times
                        // are rebuilt from the two cell columns.
                        eventToModify = new Event();
                        eventToModify.type = PROGRAM_TYPE.SINGLEDAY_ANNUAL;

                        switch (eventMng.currentProgram)              //look for the program to decide to proceed
                        {
                            #region ON_OFF_BUTTON

                                    // Two-click on/off program. The first click shows the on
                                    // picture and switches the cursor to the off icon. The second
                                    // click closes the span and restores the on cursor.
                                    case PROGRAM_ID.ON_OFF:

                                    {
                                        if (first == null)                  //if it is the first time a is a cell choosen
                                        {
                                            clickedCell.Value = Resources.on_16x16;
                                            annualGraphDataGridView.Cursor = new System.Windows.Forms.Cursor(Program.imagesPath + @"off-16x16.ico");
                                            first = clickedCell;
                                        }
                                        else                                //the second time a cell was choosen
                                        {
                                            // Example of the ID: with three events already in
                                            // annualEvents, both cells are tagged with ID 4, which
                                            // is the position the event will take as a 1-based
                                            // number.
                                            first.ImageAdd(PAINT_ID.ON, eventMng.annualEvents.Count + 1, eventMng.currentProgram);          //paint the Cell Image and save the Event ID (+1 because it starts counting at 0 and the first Event on Grid should get the ID 1

                                            clickedCell.ImageAdd(PAINT_ID.OFF, eventMng.annualEvents.Count + 1, eventMng.currentProgram);     //the same with the second cell

                                            // These TimeSpans read the times held in eventToModify
                                            // at this point, before the times for this click are
                                            // written below.
                                            TimeSpan startTime = new TimeSpan(eventToModify.startingHour, eventToModify.startingMinute, 0);     // look if the ending time is before the starting               
                                            TimeSpan endTime = new TimeSpan(eventToModify.endingHour, eventToModify.endingMinute, 0);
                                            bool sameCell = false;
                                            // sameCell is true only when both clicks hit the same
                                            // grid cell and the held start time is later than the
                                            // held end time. FillSpaceBetweenEvent receives this
                                            // as its last argument.
                                            if (((first.RowIndex == clickedCell.RowIndex && first.ColumnIndex == clickedCell.ColumnIndex) && startTime > endTime))
                                            {
                                                sameCell = true;
                                            }
                                            FillSpaceBetweenEvent(first.RowIndex, first.ColumnIndex, clickedCell.RowIndex, clickedCell.ColumnIndex, true, annualGraphDataGridView, sameCell);

                                            // The columns of the first and second clicked cells
                                            // are converted back to clock times, giving the
                                            // event's start and end.
                                            GraphDataGridViewColumn2Time(annualGraphDataGridView, first.ColumnIndex, ref starting_hour, ref starting_minute);        //calculate the new starting and ending time and safe it
                                            GraphDataGridViewColumn2Time(annualGraphDataGridView, clickedCell.ColumnIndex, ref ending_hour, ref ending_minute);

                                            eventToModify.id = PROGRAM_ID.ON_OFF;
                                            eventToModify.startingHour = starting_hour;
                                            eventToModify.startingMinute = starting_minute;
                                            eventToModify.endingHour = ending_hour;
                                            eventToModify.endingMinute = ending_minute;
                                            // The event holds the list built from the checkboxes,
                                            // not the grid row's channel, so every checked channel
                                            // receives the event.
                                            eventToModify.channel = checkedChannels;

                                            newEventRdy = true;

                                            annualGraphDataGridView.Cursor = new System.Windows.Forms.Cursor(Program.imagesPath + @"on-16x16.ico");
                                        }
                                        break;
                                    }
                            #endregion
                            #region PULSE_BUTTON

                                    // A pulse is placed with a single click. The cell is painted
                                    // right away, and the pulse length comes from the settings
                                    // dialog.
                                    case PROGRAM_ID.PULSE:

                                    {
                                        clickedCell.ImageAdd(PAINT_ID.PULSE, eventMng.annualEvents.Count + 1, eventMng.currentProgram);

                                        first = clickedCell;

                                        // The false argument opens the dialog without cycle
                                        // fields. Only settings[0] to settings[3] (pulse days,
                                        // hours, minutes, seconds) are read after it closes.
                                        Dialog_PulseCycleSettings dlg = new Dialog_PulseCycleSettings(false);

                                        result = dlg.ShowDialog();

                                        // Only the start is taken from the grid. The end is
                                        // computed from the start plus the pulse hours and
                                        // minutes.
                                        if (result == DialogResult.OK)
                                        {
                                            GraphDataGridViewColumn2Time(annualGraphDataGridView, first.ColumnIndex, ref starting_hour, ref starting_minute);

                                            eventToModify.pulseDay = dlg.settings[0];
                                            eventToModify.pulseHour = dlg.settings[1];
                                            eventToModify.pulseMinute = dlg.settings[2];
                                            eventToModify.pulseSecond = dlg.settings[3];
                                            // Ending time is start plus the pulse length, ignoring
                                            // pulseDay and pulseSecond. Example: start 22:50 with
                                            // a pulse of 1 h 20 min gives hour (22+1)%24 = 23,
                                            // then 23 + (50+20)/60 = 24, and 24 % 24 = 0. The endingMinute
                                            // line below gives (50+20)%60 = 10, so the end is 00:10.
                                            eventToModify.endingHour = ((starting_hour + dlg.settings[1]) % 24 + (starting_minute + dlg.settings[2]) / 60) % 24;                    //calculate the ending hour -> 1) add the starting hour and the added hour from pulse
                                                                                                                                                                                // and devide it by 24 -> the rest is the new hour 
                                                                                                                                                                                // 2) do the same with the minutes, but divide by 60 and look if the value is bigger the 23:59 -> than it is the next day -> devide it by 24

                                            eventToModify.startingHour = starting_hour;
                                            eventToModify.startingMinute = starting_minute;
                                            
                                            // The minutes wrap at 60, and the carry into the hour
                                            // is handled in the endingHour formula above.
                                            eventToModify.endingMinute = (starting_minute + dlg.settings[2]) % 60;

                                            eventToModify.channel = checkedChannels;
                                            eventToModify.id = PROGRAM_ID.PULSE;

                                            newEventRdy = true;
                                        }

                                        else
                                        {
                                            // This branch runs only when result is not OK, so the
                                            // second argument is always true here. The painted
                                            // pulse cell stays until the graph is reloaded.
                                            PulseNewProgram(true, result != DialogResult.OK);
                                        }

                                        break;
                                    }

                            #endregion

                                    #region CYCLE
                            
                                        // Two-click cycle program. The first click only shows the
                                        // cycle picture. The second click opens the settings, and
                                        // cells are painted only after OK.
                                        case PROGRAM_ID.CYCLE:

                                    {

                                        if (first == null)                                          //if it is the first time a is a cell choosen
                                        {
                                            clickedCell.Value = Resources.Cycle;
                                            first = clickedCell;
                                        }

                                        else                                                                                                                                           //second time a cell was choosen
                                        {
                                            // The true argument asks for cycle fields as well.
                                            // settings holds pulse days, hours, minutes and
                                            // seconds at 0 to 3, then cycle days, hours, minutes
                                            // and seconds at 4 to 7.
                                            Dialog_PulseCycleSettings dlg = new Dialog_PulseCycleSettings(true);
                                            result = dlg.ShowDialog();

                                            if (result == DialogResult.OK)
                                            { 
                                                first.ImageAdd(PAINT_ID.CYCLE_ON, eventMng.annualEvents.Count + 1, eventMng.currentProgram);
                                                clickedCell.ImageAdd(PAINT_ID.CYCLE_OFF, eventMng.annualEvents.Count + 1, eventMng.currentProgram);
                                                TimeSpan startTime = new TimeSpan(eventToModify.startingHour, eventToModify.startingMinute, 0);     // look if the ending time is before the starting               
                                                TimeSpan endTime = new TimeSpan(eventToModify.endingHour, eventToModify.endingMinute, 0);
                                                bool sameCell = false;
                                                if (((first.RowIndex == clickedCell.RowIndex && first.ColumnIndex == clickedCell.ColumnIndex) && startTime > endTime))
                                                {
                                                    sameCell = true;
                                                }
                                                FillSpaceBetweenEvent(first.RowIndex, first.ColumnIndex, clickedCell.RowIndex, clickedCell.ColumnIndex, true, annualGraphDataGridView, sameCell);

                                                GraphDataGridViewColumn2Time(annualGraphDataGridView, first.ColumnIndex, ref starting_hour, ref starting_minute);        //calculate the new starting and ending time and safe it
                                                GraphDataGridViewColumn2Time(annualGraphDataGridView, clickedCell.ColumnIndex, ref ending_hour, ref ending_minute);

                                                eventToModify.pulseDay = dlg.settings[0];
                                                eventToModify.pulseHour = dlg.settings[1];
                                                eventToModify.pulseMinute = dlg.settings[2];
                                                eventToModify.pulseSecond = dlg.settings[3];
                                                eventToModify.cycleDay = dlg.settings[4];
                                                eventToModify.cycleHour = dlg.settings[5];
                                                eventToModify.cycleMinute = dlg.settings[6];
                                                eventToModify.cycleSecond = dlg.settings[7];
                                                eventToModify.id = PROGRAM_ID.CYCLE;
                                                
                                                eventToModify.startingHour = starting_hour;
                                                eventToModify.startingMinute = starting_minute;
                                                eventToModify.endingHour = ending_hour;
                                                eventToModify.endingMinute = ending_minute;
                                                
                                                eventToModify.channel = checkedChannels;
                                                newEventRdy = true;
                                            }
                                            else
                                            {
                                                // If the dialog is cancelled, first is not cleared
                                                // in this branch, so the next click is handled as a
                                                // second click again.
                                                CycleNewProgram(true, result != DialogResult.OK);
                                            }

                                        }
                                        break;
                                    }

                                #endregion

                            #region OFF_BUTTON
                                    // Two-click off program. It works like on/off, but both ends
                                    // get the off picture and the off cursor stays after the span
                                    // is finished.
                                    case PROGRAM_ID.OFF:

                                    {
                                        if (first == null)                  //if it is the first time a is a cell choosen
                                        {
                                            clickedCell.Value = Resources.off_16x16;
                                            annualGraphDataGridView.Cursor = new System.Windows.Forms.Cursor(Program.imagesPath + @"off-16x16.ico");
                                            first = clickedCell;
                                        }
                                        else                                //the second time a cell was choosen
                                        {
                                            first.ImageAdd(PAINT_ID.OFF, eventMng.annualEvents.Count + 1, eventMng.currentProgram); //paint the Cell Image and save the Event ID (+1 because it starts counting at 0 and the first Event on Grid should get the ID 1
                                            clickedCell.ImageAdd(PAINT_ID.OFF, eventMng.annualEvents.Count + 1, eventMng.currentProgram);          //the same with the second cell
                                            
                                            TimeSpan startTime = new TimeSpan(eventToModify.startingHour, eventToModify.startingMinute, 0);     // look if the ending time is before the starting               
                                            TimeSpan endTime = new TimeSpan(eventToModify.endingHour, eventToModify.endingMinute, 0);
                                            bool sameCell = false;
                                            if (((first.RowIndex == clickedCell.RowIndex && first.ColumnIndex == clickedCell.ColumnIndex) && startTime > endTime))
                                            {
                                                sameCell = true;
                                            }
                                            FillSpaceBetweenEvent(first.RowIndex, first.ColumnIndex, clickedCell.RowIndex, clickedCell.ColumnIndex, true, annualGraphDataGridView, sameCell);

                                            GraphDataGridViewColumn2Time(annualGraphDataGridView, first.ColumnIndex, ref starting_hour, ref starting_minute);         //calculate the new starting and ending time and safe it
                                            GraphDataGridViewColumn2Time(annualGraphDataGridView, clickedCell.ColumnIndex, ref ending_hour, ref ending_minute);

                                            eventToModify.id = PROGRAM_ID.OFF;
                                            eventToModify.startingHour = starting_hour;
                                            eventToModify.startingMinute = starting_minute;
                                            eventToModify.endingHour = ending_hour;
                                            eventToModify.endingMinute = ending_minute;
                                            eventToModify.channel = checkedChannels; 
                                            
                                            newEventRdy = true;
                                            annualGraphDataGridView.Cursor = new System.Windows.Forms.Cursor(Program.imagesPath + @"off-16x16.ico");
                                        }
                                        break;
                                    }
                            #endregion

                            // No program button is active, so the user is asked to choose one and
                            // nothing is drawn.
                            default:
                                MessageBox.Show(Program.languageMng.messages_selectEvent);
                                break;
                        }
                        if (newEventRdy == true)
                        {
                            // first is cleared before the dialogs, so a cancel in any later dialog
                            // still leaves the next grid click starting a new pair.
                            first = null;                       //if a event is ready to be saved reset first
                            // calendarMode is assigned Ignore on the line before the test, so the
                            // calendar branch is the one that runs.
                            DialogResult calendarMode = DialogResult.Ignore;

                            if (calendarMode == DialogResult.Ignore)
                            {
                                // Eight ones are the initial weekday array handed to the calendar.
                                // Its returned weekdays are copied into an eight-slot array.
                                int[] weekday = { 1, 1, 1, 1, 1, 1, 1, 1 };
                                PopUpCalendar cal = new PopUpCalendar(null, weekday, false, true);                   //call calendar to ask for the date
                                if (cal.ShowDialog() == DialogResult.OK)
                                {
                                    // Both weekday fields refer to the same eight-element array,
                                    // so a later change through either field shows in both.
                                    eventToModify.endingWeekday = eventToModify.startingWeekday = new int[8];
                                    cal.weekdays.CopyTo(eventToModify.startingWeekday, 0);
                                    eventToModify.endingWeekday = eventToModify.startingWeekday;
                                    // Floating holidays, fixed holidays and single selected dates
                                    // are merged into one dateRange list, in that order.
                                    eventToModify.dateRange.AddRange(cal.floatingHolidays);
                                    eventToModify.dateRange.AddRange(cal.fixedHolidays);
                                    eventToModify.dateRange.AddRange(cal.selectedDates);
                                }
                                else
                                {
                                    result = DialogResult.Cancel;
                                }
                            }
                            else
                            {
                                result = DialogResult.Cancel;
                            }
                            // A cancelled calendar or a settings dialog not closed with OK ends
                            // here. The graph for the current tab is redrawn from stored events,
                            // which wipes the cells painted for this attempt.
                            if (result != DialogResult.OK)
                            {
                                ReloadAnnualGraphData(channelsTabControl.SelectedIndex + 1);
                                return;
                            }
                            // AROrNon closes with OK for yearly repetition, Cancel to abandon the
                            // event, or any other result for a single-day event.
                            AROrNon arOrNon = new AROrNon();              // window to ask the user if the program should be applyed every year or not
                            DialogResult res = arOrNon.ShowDialog();
                            eventToModify.type = DialogResult.OK == res ? PROGRAM_TYPE.ANNUALLY : PROGRAM_TYPE.SINGLEDAY;                  // if he wants apply it every year -> ANNUALLY...
                            if (res == DialogResult.Cancel)
                            {
                                annualCancelButton_Click(null, null);
                                eventToModify = null;
                                return;
                            }
                            // Timers matched by this test route the event through analyseEvent
                            // instead of AddEventToList. Each analyse result below adds either no
                            // table row, one row or two rows.
                            if (Program.usedTimer.timerID == TIMER_ID.TOP_TIMER || Program.usedTimer.name.ToLower().Contains("881 pro") || Program.usedTimer.name.ToLower().Contains("882 pro"))
                            {
                                // The pulse and cycle parts are passed as TimeSpans built from
                                // day, hour, minute and second. For on/off and off events, these
                                // fields are the defaults of a new Event.
                                DialogResult analyseResult = analyseEvent(new TimeSpan(eventToModify.pulseDay, eventToModify.pulseHour, eventToModify.pulseMinute, eventToModify.pulseSecond), new TimeSpan(eventToModify.cycleDay, eventToModify.cycleHour, eventToModify.cycleMinute, eventToModify.cycleSecond), eventToModify.startingWeekday, eventToModify.dateRange);
                                // Any result other than OK or Cancel adds one table row numbered
                                // annualEvents.Count, which is the same numbering the non-analysed
                                // path uses.
                                if (analyseResult != DialogResult.OK && analyseResult != DialogResult.Cancel)
                                {
                                    AnnualTableDataGridViewRowAdd(eventMng.annualEvents.Count, eventToModify.ToString(), eventToModify.startingHour, eventToModify.startingMinute, eventToModify.endingHour, eventToModify.endingMinute, eventToModify.pulseDay, eventToModify.pulseHour, eventToModify.pulseMinute, eventToModify.pulseSecond, eventToModify.cycleDay, eventToModify.cycleHour, eventToModify.cycleMinute, eventToModify.cycleSecond, eventToModify.startingWeekday, eventToModify.type == PROGRAM_TYPE.ANNUALLY ? 0 : 1);
                                }
                                // On OK, two rows are added. The first row shows eventToModify
                                // under number Count-1. The second shows the last stored event,
                                // after it takes eventToModify's ending minute, under number Count
                                // and with the single-day marker 1.
                                if (analyseResult == DialogResult.OK)
                                {  
                                    AnnualTableDataGridViewRowAdd(eventMng.annualEvents.Count - 1, eventToModify.ToString(), eventToModify.startingHour, eventToModify.startingMinute, eventToModify.endingHour, eventToModify.endingMinute, eventToModify.pulseDay, eventToModify.pulseHour, eventToModify.pulseMinute, eventToModify.pulseSecond, eventToModify.cycleDay, eventToModify.cycleHour, eventToModify.cycleMinute, eventToModify.cycleSecond, eventToModify.startingWeekday, eventToModify.type == PROGRAM_TYPE.ANNUALLY ? 0 : 1);

                                    // lastEvent refers to the object stored in annualEvents, so
                                    // setting its ending minute changes the stored event itself,
                                    // not a copy.
                                    Event lastEvent = eventMng.annualEvents[eventMng.annualEvents.Count - 1];
                                    lastEvent.endingMinute = eventToModify.endingMinute; 

                                    AnnualTableDataGridViewRowAdd(eventMng.annualEvents.Count, lastEvent.ToString(), lastEvent.startingHour, lastEvent.startingMinute, lastEvent.endingHour, lastEvent.endingMinute, lastEvent.pulseDay, lastEvent.pulseHour, lastEvent.pulseMinute, lastEvent.pulseSecond, lastEvent.cycleDay, lastEvent.cycleHour, lastEvent.cycleMinute, lastEvent.cycleSecond, lastEvent.startingWeekday, 1);
                                    
                                    // The graph is rebuilt after the two rows are added, so it
                                    // shows the stored events rather than the painted span.
                                    ReloadAnnualGraphData(channelsTabControl.SelectedIndex + 1);
                                }
                                // Cancel from the analysis drops the new event, as the AROrNon
                                // cancel does.
                                if (analyseResult == DialogResult.Cancel)
                                {
                                    annualCancelButton_Click(null, null);
                                    eventToModify = null;
                                    return;
                                }
                            }
                            else if(AddEventToList(eventToModify))
                            {
                                // A row is added only when AddEventToList succeeded. The last
                                // argument is 0 for a yearly event and 1 for a single-day event.
                                AnnualTableDataGridViewRowAdd(eventMng.annualEvents.Count, eventToModify.ToString(), eventToModify.startingHour, eventToModify.startingMinute, eventToModify.endingHour, eventToModify.endingMinute, eventToModify.pulseDay, eventToModify.pulseHour, eventToModify.pulseMinute, eventToModify.pulseSecond, eventToModify.cycleDay, eventToModify.cycleHour, eventToModify.cycleMinute, eventToModify.cycleSecond, eventToModify.startingWeekday , eventToModify.type == PROGRAM_TYPE.ANNUALLY ? 0 : 1);
                            }
                        }
                    }
            }

            /// <summary>
            /// find the channel that belongs to the given row of the graph
            /// </summary>
            /// <returns>the channel number</returns>
            private int GetChannelFromSelectedRow(int rowIndex)
            {
                // The search compares row references in the channel-to-row mapping, not indexes.
                // If no mapping entry holds this row, -1 is returned.
                int channel = -1;
                DataGridViewRow row = annualGraphDataGridView.Rows[rowIndex];
                foreach (KeyValuePair<int, DataGridViewRow> kvp in ChannelParentRowMapping)
                {
                    if (kvp.Value == row)
                    {
                        channel = kvp.Key;
                        break;
                    }
                }
                return channel;
            }

            /// <summary>
            /// A true flag locks the grid, the program buttons and the new-event menu item, and
            /// false unlocks them. Both cases drop a pending first click.
            /// </summary>
            private void EnableCalendarButtons(bool flag)
            {
                annualGraphDataGridView.Enabled = !flag;
                onOffButtonAnnual.Enabled = !flag;
                pulseButtonAnnual.Enabled = !flag;
                cycleButtonAnnual.Enabled = !flag;
                newEventToolStripMenuItem.Enabled = !flag;
                first = null;
            }

            private void annualApplyButton_Click(object sender, EventArgs e)
            {
                #region get a List of activated channels

                    List<int> checkedChannels = new List<int>();

                    foreach (CheckBox cb in annualChannelCheckBox)                          //loop throw all checkboxes to find out how many are activated
                    {
                        if (cb.Checked)
                        {
                            int channel = Convert.ToInt32(cb.Text.Split(' ')[1]);
                            checkedChannels.Add(channel);
                        }
                    }

                #endregion     
                // Apply ends any edit in progress. The checkboxes are reset to the channel of the
                // selected tab, whose index plus 1 is taken as the channel number.
                eventToModify = null;
                EnableCalendarButtons(false);
                ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex+1 }, annualChannelCheckBox, true);
                // On the all-channels tab, empty pictures are cleared and stored events are shown
                // again with channel argument 0.
                if(channelsTabControl.SelectedTab.Text == Program.languageMng.g11n_AllChannels)
                {
                    RemoveEmptyImagesInGraphDataGridView(annualGraphDataGridView, annualGraphDataGridView.RowCount);
                    AnnualGraphDataGridViewShowLoadedEvents(0);
                }
                // -1 means no table row is waiting to be reselected by the cancel handler.
                annualrowIndex = -1;
            }

            private bool EventBelongToAnnualList(Event aevent)
            {
                // Looks for a stored event matching aevent on type, id, start and end times, pulse
                // and cycle minutes and seconds, and the channel list compared position by
                // position.
                int channelZaehler = 0;
                foreach (Event checkEvent in eventMng.annualEvents)
                {
                    if (checkEvent.type == aevent.type
                    && checkEvent.startingHour == aevent.startingHour
                    && checkEvent.startingMinute == aevent.startingMinute
                    && checkEvent.endingHour == aevent.endingHour
                    && checkEvent.endingMinute == aevent.endingMinute
                    && checkEvent.pulseMinute == aevent.pulseMinute
                    && checkEvent.pulseSecond == aevent.pulseSecond
                    && checkEvent.cycleMinute == aevent.cycleMinute
                    && checkEvent.cycleSecond == aevent.cycleSecond
                    && checkEvent.id == aevent.id
                    )
                    {
                        // The counter is reset for each candidate, so only one candidate's matches
                        // decide the result.
                        channelZaehler = 0;
                        // The loop runs over the stored event's channel count and reads aevent's
                        // channel at the same index, so aevent needs at least as many channels.
                        for (int i = 0; i < checkEvent.channel.Count; i++)
                        {
                            if (checkEvent.channel[i] == aevent.channel[i])
                            {
                                channelZaehler++;
                            }
                        }
                        // A match also needs the same number of date ranges. The dates themselves
                        // are not compared.
                        if (channelZaehler == checkEvent.channel.Count && checkEvent.dateRange.Count == aevent.dateRange.Count)
                        {
                            return true;
                        }
                    }

                }
                return false;
            }

            /// <summary>
            /// Stores the event in eventMng according to its program id and then resets that
            /// program's buttons. It returns true when stored and false when an
            /// OutOfMemoryException stopped it.
            /// </summary>
            private bool AddEventToList(Event program)
            {
                try
                {
                    switch (program.id)
                    {
                        // Off and on/off share OnOffEventAdd. The id passed along tells them
                        // apart.
                        case PROGRAM_ID.OFF:
                            eventMng.OnOffEventAdd(program.type, program.id, program.startingHour, program.startingMinute, program.endingHour, program.endingMinute, program.channel, program.startingWeekday, program.dateRange);
                            OffNewProgram(true, true);
                            break;
                        case PROGRAM_ID.ON_OFF:
                            eventMng.OnOffEventAdd(program.type, program.id, program.startingHour, program.startingMinute, program.endingHour, program.endingMinute, program.channel, program.startingWeekday, program.dateRange);
                            OnOffNewProgram(true, true);
                            break;
                        case PROGRAM_ID.PULSE:
                            // A pulse is stored with its start and pulse length only. The ending
                            // time computed in the click handler is not passed.
                            eventMng.PulseEventAdd(program.type, program.startingHour, program.startingMinute, program.pulseDay, program.pulseHour, program.pulseMinute, program.pulseSecond, program.channel, program.startingWeekday, program.dateRange);
                            PulseNewProgram(true, true);
                            break;
                        case PROGRAM_ID.CYCLE:
                            eventMng.CycleEventAdd(program.type, program.startingHour, program.startingMinute, program.endingHour, program.endingMinute, program.pulseDay, program.pulseHour, program.pulseMinute, program.pulseSecond, program.cycleDay, program.cycleHour, program.cycleMinute, program.cycleSecond, program.channel, program.startingWeekday, program.dateRange);
                            CycleNewProgram(true, true);
                            break;
                    }
                    return true;
                }
                catch (OutOfMemoryException )
                {
                    // The tab-change handler is called to refresh the tab before the message is
                    // shown.
                    channelsTabControl_SelectedIndexChanged(null, null);
                    // The message text is split at its commas. Part 0, the timer name, part 1 and
                    // the timer's maxPrograms are joined, so the text needs at least one comma or
                    // the index 1 lookup throws.
                    MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0]+" " + Program.usedTimer.name + @": "+ Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " +Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            /// <summary>
            /// reset the Calendartable until its array look all the same -> all empty pictures
            /// </summary>
            private void annualCancelButton_Click(object sender, EventArgs e)
            {
                // While an existing event is being edited, the graph is not rebuilt. Only a new,
                // unsaved event is discarded from the display here.
                if (!modifyEvent)
                {
                    // Channel 0 stands for the all-channels tab. Otherwise the number is the
                    // second whitespace-separated word of the tab text.
                    int currentChannell = channelsTabControl.SelectedTab.Text.Equals(Program.languageMng.g11n_AllChannels) ? 0
                        : Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);

                    annualGraphDataGridView.Rows.Clear();
                    AnnualGraphDataGridViewShowLoadedEvents(currentChannell);
                }      
                // The table row saved by the double-click handler is reselected only if it still
                // exists. The saved index is then cleared.
                if (0<=annualrowIndex && annualTableDataGridView.RowCount> annualrowIndex)
                {
                    annualTableDataGridView.CurrentCell = annualTableDataGridView.Rows[annualrowIndex].Cells[0];
                    annualrowIndex = -1;
                }

                eventToModify = null;
                modifyEvent = false;
                EnableCalendarButtons(false);
                // flagToUpdatechannels is false only while ChannelCheckBoxShow resets the
                // checkboxes to the selected tab's channel, and it is set back to true right
                // after.
                flagToUpdatechannels = false;
                ChannelCheckBoxShow(new List<int>() {channelsTabControl.SelectedIndex + 1}, annualChannelCheckBox, true);
                flagToUpdatechannels = true;
            }

            private void annualTableLayoutPanel_MouseClick(object sender, MouseEventArgs e)
            {
                // A click on the panel outside the grid abandons a new event that is not yet
                // stored. An edit of a stored event is left in place.
                if(eventToModify != null && !modifyEvent)
                {
                    int currentChannell = channelsTabControl.SelectedTab.Text.Equals(Program.languageMng.g11n_AllChannels) ? 0
                        : Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);

                    annualGraphDataGridView.Rows.Clear();
                    AnnualGraphDataGridViewShowLoadedEvents(currentChannell);
                    eventToModify = null;
                }

                //clear all unproper cells
                GraphDataGridViewCellDelete(ref first);
                AnnualTabPageReset(false);
            }


            private void annualTableDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
            {
                // Pressing a table row scrolls the graph to that event, shows its channels in the
                // checkboxes and then opens the context menu.
                if (0 <= e.RowIndex && annualTableDataGridView.RowCount > e.RowIndex)
                {
                    // The horizontal scroll position is saved because selecting cells below can
                    // move it. It is restored before the menu opens.
                    int scrollingoffset = annualTableDataGridView.HorizontalScrollingOffset;
                    DataGridViewRow row = annualTableDataGridView.Rows[e.RowIndex];
                    // Column 0 holds the event's 1-based number and column 2 its start as a
                    // DateTime. The event is read from annualEvents at number minus 1.
                    int eventNumber = (int)row.Cells[0].Value;
                    DateTime startTimeTmp = (DateTime)row.Cells[2].Value;
                    int left_offset = GraphDataGridViewTime2Column(annualGraphDataGridView, startTimeTmp.Hour, startTimeTmp.Minute);
                    int curChannel;
                    if (channelsTabControl.SelectedTab.Text != Program.languageMng.g11n_AllChannels)
                    {
                        curChannel = Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);
                    }
                    else
                    {
                        // On the all-channels tab, the graph row is taken from the event's first
                        // channel.
                        curChannel = eventMng.annualEvents[eventNumber - 1].channel[0];
                    }
                    // The start column is made visible before it becomes the current cell in the
                    // channel's parent row. A hidden column cannot be the current cell.
                    annualGraphDataGridView.Columns[left_offset].Visible = true;
                    annualGraphDataGridView.CurrentCell = ChannelParentRowMapping[curChannel].Cells[left_offset];
                    annualTableDataGridView.CurrentCell = annualTableDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // All checkboxes are cleared and then only the event's channels are shown. The
                    // update flag is false during this and restored afterwards.
                    flagToUpdatechannels = false;
                    foreach (CheckBox checkbox in annualChannelCheckBox)
                    {
                        checkbox.Checked = false;
                    }
                    ChannelCheckBoxShow(eventMng.annualEvents[eventNumber-1].channel, annualChannelCheckBox, false);
                    flagToUpdatechannels = true;
                    AnnualTabPageReset(false);
                    annualTableDataGridView.HorizontalScrollingOffset = scrollingoffset;
                    ShowContextMenuStrip(annualTableDataGridView, e);
                }
                
            }


            private void annualTableDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
            {
                if (0 <= e.RowIndex && annualTableDataGridView.RowCount > e.RowIndex)
                {
                    // The row index is kept so a later cancel can reselect this row.
                    annualrowIndex = e.RowIndex;
                    // A new event still being drawn is discarded first, so the edit starts from a
                    // clean state.
                    if (eventToModify != null || first != null)
                    {
                        annualCancelButton_Click(null, null);
                    }

                    DataGridViewRow row = annualTableDataGridView.Rows[e.RowIndex];
                    AnnualTabPageReset(true);                                           //reset settimmings
                    // modifyEvent tells the cancel and panel-click handlers not to rebuild the
                    // graph while a stored event is edited.
                    modifyEvent = true;

                    int eventNumber = ((int)row.Cells[0].Value);
                    // eventToModify is the stored object itself, so changes to its date ranges
                    // below take effect in annualEvents directly.
                    eventToModify = eventMng.annualEvents[eventNumber - 1];
                    // The first date range sets year, so the event must hold at least one date
                    // range.
                    year = eventToModify.dateRange[0].from.Year;
                    DialogResult res = DialogResult.Cancel;
                    // The calendar opens with the event's dates and weekdays and whether it
                    // repeats yearly. It returns OK to save, Ignore to delete, or Cancel to leave
                    // the event as it is.
                    PopUpCalendar dlg = new PopUpCalendar(eventToModify.dateRange, eventToModify.startingWeekday, eventToModify.type == PROGRAM_TYPE.ANNUALLY, false);     //PopUpCalendar dlg = one instance of the calendar
                    res = dlg.ShowDialog();                                                                 //let the user modify the data

                    if (res == DialogResult.OK)
                    {
                        AROrNon arOrNon = new AROrNon();              // window to ask the user if the program should be applyed every year or not
                        DialogResult arOrNonRes = arOrNon.ShowDialog();
                        // Cancel in AROrNon drops the edit even though the calendar was confirmed.
                        if (arOrNonRes == DialogResult.Cancel)          // cancel all changes
                        {
                            annualCancelButton_Click(null, null);
                            eventToModify = null;
                            return;
                        }

                        List<DateRange> saveDateRange = new List<DateRange>();
                        List<DateRange> floatingHolidays = new List<DateRange>();
                        // For timers whose id is TOP_TIMER, floating holidays are turned into real
                        // dates for one chosen year before saving. For other timers, they are
                        // saved as the calendar returned them.
                        if (Program.usedTimer.timerID == TIMER_ID.TOP_TIMER)
                        {
                            if (0 < dlg.floatingHolidays.Count)
                            {
                                int selectedYear;
                                // The year is asked for in YearForFloating unless AROrNon returned
                                // Ignore. In that case the current year is used.
                                if (DialogResult.Ignore != arOrNonRes)
                                {
                                    YearForFloating ytf = new YearForFloating(dlg.floatingHolidays[0].from.Year);         // YearsForFloating launches a window to ask the user for the year he wishes to apply the change
                                    ytf.ShowDialog();
                                    selectedYear = ytf.yearSelected;
                                }
                                else
                                {
                                    selectedYear = DateTime.Now.Year;
                                }
                                // A temporary Event carries only the floating holidays into
                                // calculateFloatingDates, which returns the dates for
                                // selectedYear.
                                Event floatingEvent = new Event();
                                floatingEvent.dateRange.AddRange(dlg.floatingHolidays);
                                floatingHolidays = calculateFloatingDates(floatingEvent, selectedYear);
                                saveDateRange.AddRange(floatingHolidays);
                            }
                            else
                            {
                                // In this branch, the event's type is reassigned only when no
                                // floating holidays were chosen.
                                eventToModify.type = DialogResult.OK == arOrNonRes ? PROGRAM_TYPE.ANNUALLY : PROGRAM_TYPE.SINGLEDAY;
                            }

                            saveDateRange.AddRange(dlg.selectedDates);
                            saveDateRange.AddRange(dlg.fixedHolidays);
                        }
                        else      //calculate floating holidays from the hardware and override calculated with solultionbased
                        {
                            eventToModify.type = DialogResult.OK == arOrNonRes ? PROGRAM_TYPE.ANNUALLY : PROGRAM_TYPE.SINGLEDAY;
                            saveDateRange.AddRange(dlg.floatingHolidays);
                            saveDateRange.AddRange(dlg.selectedDates);
                            saveDateRange.AddRange(dlg.fixedHolidays);
                        }

                        try
                        {
                            // memorySize is adjusted by the change in the number of date ranges.
                            // Example: an event with 3 ranges saved with 5 adds 2, and only if
                            // memorySize plus 2 does not exceed maxMemorySize.
                            if (saveDateRange.Count > eventToModify.dateRange.Count)
                            {
                                if (eventMng.maxMemorySize < eventMng.memorySize + (saveDateRange.Count - eventToModify.dateRange.Count))
                                {
                                    throw new OutOfMemoryException();
                                }
                                else
                                {
                                    eventMng.memorySize += (saveDateRange.Count - eventToModify.dateRange.Count);
                                }
                            }
                            else if (saveDateRange.Count < eventToModify.dateRange.Count)
                            {
                                if (eventMng.maxMemorySize < eventMng.memorySize - (eventToModify.dateRange.Count - saveDateRange.Count))
                                {
                                    throw new OutOfMemoryException();
                                }
                                else
                                {
                                    eventMng.memorySize -= (eventToModify.dateRange.Count - saveDateRange.Count);
                                }
                            }

                            // On this timer type, computed floating dates that come together with
                            // fixed holidays or selected dates split the event in two.
                            if (Program.usedTimer.timerID == TIMER_ID.TOP_TIMER)
                            {
                                if (floatingHolidays.Count > 0)
                                {
                                    if (dlg.fixedHolidays.Count > 0 || dlg.selectedDates.Count > 0)
                                    {
                                        // The edited event keeps only the computed floating dates.
                                        // The fixed holidays and single dates move to a new event
                                        // inserted right after it in annualEvents.
                                        eventToModify.dateRange.Clear();
                                        eventToModify.dateRange.AddRange(floatingHolidays);
                                        int currentPosition = eventMng.annualEvents.IndexOf(eventToModify);
                                        // The other dates go to a copy of the event after it.
                                        Event fixedEvent = new Event();
                                        fixedEvent.id = eventToModify.id;
                                        fixedEvent.type = eventToModify.type;
                                        // The channel list and both weekday arrays are copied, so
                                        // editing one event later does not change the other.
                                        fixedEvent.channel = new List<int>(eventToModify.channel);
                                        fixedEvent.startingWeekday = (int[])eventToModify.startingWeekday.Clone();
                                        fixedEvent.endingWeekday = (int[])eventToModify.endingWeekday.Clone();
                                        fixedEvent.startingHour = eventToModify.startingHour;
                                        fixedEvent.startingMinute = eventToModify.startingMinute;
                                        fixedEvent.endingHour = eventToModify.endingHour;
                                        fixedEvent.endingMinute = eventToModify.endingMinute;
                                        fixedEvent.pulseDay = eventToModify.pulseDay;
                                        fixedEvent.pulseHour = eventToModify.pulseHour;
                                        fixedEvent.pulseMinute = eventToModify.pulseMinute;
                                        fixedEvent.pulseSecond = eventToModify.pulseSecond;
                                        fixedEvent.cycleDay = eventToModify.cycleDay;
                                        fixedEvent.cycleHour = eventToModify.cycleHour;
                                        fixedEvent.cycleMinute = eventToModify.cycleMinute;
                                        fixedEvent.cycleSecond = eventToModify.cycleSecond;
                                        fixedEvent.dateRange.AddRange(dlg.fixedHolidays);
                                        fixedEvent.dateRange.AddRange(dlg.selectedDates);
                                        eventMng.annualEvents.Insert(currentPosition + 1, fixedEvent);
                                    }
                                    else
                                    {
                                        // With only floating holidays, saveDateRange holds just
                                        // their computed dates, which replace the old ranges.
                                        eventToModify.dateRange.Clear();
                                        eventToModify.dateRange.AddRange(saveDateRange);
                                    }
                                }
                                else
                                {
                                    eventToModify.dateRange.Clear();
                                    eventToModify.dateRange.AddRange(saveDateRange);
                                }
                            }
                            else
                            {
                                eventToModify.dateRange.Clear();
                                eventToModify.dateRange.AddRange(saveDateRange);
                            }
                        }
                        catch (OutOfMemoryException )
                        {
                            channelsTabControl_SelectedIndexChanged(null, null);
                            MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + @": " + Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else if (DialogResult.Ignore == res)               // if the user wants  to delete the event
                    {   
                        // Ignore from the calendar removes the event at its current position in
                        // annualEvents.
                        eventMng.EventRemove(eventMng.annualEvents.IndexOf(eventToModify), eventMng.annualEvents, 0);
                    }
                    // After a save or delete, the tab-change handler is called to refresh the tab.
                    // A calendar cancel changes nothing and skips it.
                    if (res != DialogResult.Cancel)
                    {
                        channelsTabControl_SelectedIndexChanged(null, null);
                    }
                }
            }

            private void annualTableDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
            {
                // The column is found from the current cell's position in the current row, so a
                // current row is needed when this fires.
                int columnIndex = annualTableDataGridView.CurrentRow.Cells.IndexOf(annualTableDataGridView.CurrentCell);
                if (annualTableDataGridView.IsCurrentCellDirty)
                {
                    // The eight columns from WEEKDAYS to WEEKDAYS+7 and the REPEAT column commit
                    // their edit as soon as they turn dirty. Other columns keep the grid's normal
                    // commit when the cell is left.
                    if ((columnIndex >= (int)ANNUALCOLUMNS.WEEKDAYS && columnIndex <= (int)ANNUALCOLUMNS.WEEKDAYS + 7) || columnIndex == (int)ANNUALCOLUMNS.REPEAT)
                    {
                        annualTableDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
            }
        #endregion
    }
}
