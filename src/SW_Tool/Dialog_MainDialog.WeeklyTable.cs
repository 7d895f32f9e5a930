/*
 * Fills the weekly and weekly-holiday tables from events and turns cell edits back into the Event
 * objects in eventMng.weeklyEvents. An event shows as a start row carrying its 1-based event
 * number, sometimes followed by an end row whose number cell is null and which borrows the number
 * of the row above. AddRowInTable builds each row off-grid with NewTableRow, adds it, then sets
 * read-only cells and a per-row delete menu. A check box edit is committed by the click or
 * dirty-state handler, and CellValueChanged then reads the current row, normalises pulse, cycle,
 * holiday and weekday values, and writes them into the event or removes it. The mouse handlers
 * keep the graph selection and the channel check boxes in step with the clicked row, using the
 * shared flagToUpdatechannels and fileSaved fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using SW_Tool.Properties;

namespace SW_Tool
{
      public partial class Dialog_MainDialog : Form
    {
          private static string COLUMN_NAME_CHANNEL = "CH";

          // types for the columns
          internal enum ANNUALCOLUMNS { NUMBER, TYPE, STARTTIME, ENDTIME, PULSE, CYCLE = 6, WEEKDAYS = 8, REPEAT = 16 }
          /// <summary>
          /// Column indices of the weekly tables: PULSE and CYCLE each span two columns (day/hour
          /// then min/sec), WEEKDAYS covers the seven day columns 7 to 13 plus the all-days column
          /// 14, and HOLIDAYS covers the start date 15 and end date 16, which exist only in the
          /// weekly&amp;holidays layout.
          /// </summary>
          internal enum WEEKLYHOLCOLUMNS { NUMBER, TYPE, STARTENDTIME, PULSE, CYCLE=5, WEEKDAYS=7, HOLIDAYS=15 }

          // class for the custom context menu strips
          class CustomMenuStripRenderer : ToolStripProfessionalRenderer
          {
              public CustomMenuStripRenderer() : base() { }
              public CustomMenuStripRenderer(ProfessionalColorTable table) : base(table) { }

              /// <summary>
              /// Clearing HidePrefix lets an ampersand in a menu text be drawn as an underlined
              /// mnemonic instead of being hidden.
              /// </summary>
              protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
              {
                  e.TextFormat &= ~TextFormatFlags.HidePrefix;
                  base.OnRenderItemText(e);
              }
          }

          // A table row filled before it joins the grid. Rows.Add(values) raises CellValueChanged
          // for each value under Mono (not under .NET), and the tables' handlers take that for a
          // user edit of the current row. The 0/1 flags of the check box columns go in as bools,
          // because Mono draws a check box cell checked only for a bool value.
          private static DataGridViewRow NewTableRow(DataGridView dataGridView, params object[] values)
          {
              for (int i = 0; i < values.Length; i++)
              {
                  // Only int values in check box columns are converted, so a bool already passed
                  // in is kept, and any int other than 1 becomes false.
                  if (dataGridView.Columns[i] is DataGridViewCheckBoxColumn && values[i] is int)
                  {
                      values[i] = 1 == (int)values[i];
                  }
              }
              // Cloning the template gives the new row the grid's row style; CreateCells then
              // makes one cell per grid column and fills them in order from values, so values must
              // follow the column order.
              DataGridViewRow row = (DataGridViewRow)dataGridView.RowTemplate.Clone();
              row.CreateCells(dataGridView, values);
              return row;
          }

          // method to add a row with the parameters defined in the document
          private void AddRowInTable(PROGRAM_ID progId, int? eventNumber, string eventType, DateTime startEndTime, DateTime? pulseDayHourTime, DateTime? pulseMinSecTime, DateTime? cycleDayHourTime, DateTime? cycleMinSecTime, int[] dayOfWeek, int[] holidayTimes)
          {
              DataGridView dataGridView;
              List<Event> events;
              // The target grid is picked by comparing the selected tab's text with the localized
              // weekly tab name; any other tab writes to the holiday table and holidayEvents.
              if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage)
              {
                  dataGridView = weeklyTableDataGridView;
                  events = eventMng.weeklyEvents;

                  // check if the program already has holidays defined and in that case remove the check box
                  if (holidayTimes != null)
                  {
                      // An event that already carries holiday dates locks the holiday check box
                      // off on the weekly tab.
                      holidayCheckBox.Enabled = false;
                      holidayCheckBox.Checked = false;
                  }
              }
              else
              {
                  dataGridView = dataGridViewHolidayTable;
                  events = eventMng.holidayEvents;
              }

              // check if the weekly&holidays columns should show holidays, and in that case fill the start.Off and endOn columns
              if (holidayTimes == null)
              // weekly programs only
              {
                  // Fifteen values: seven for columns 0 to 6 and the eight day flags for columns 7
                  // to 14, so dayOfWeek needs at least eight entries, index 7 being the all-days
                  // flag.
                  dataGridView.Rows.Add(NewTableRow(dataGridView, eventNumber, eventType, startEndTime, pulseDayHourTime, pulseMinSecTime, cycleDayHourTime, cycleMinSecTime,
                                        dayOfWeek[0], dayOfWeek[1], dayOfWeek[2], dayOfWeek[3], dayOfWeek[4], dayOfWeek[5], dayOfWeek[6], dayOfWeek[7]));
              }
              else
              // weekly&holidays
              {
                  // holidayTimes holds start month, start day, end month, end day; the current
                  // year is used, so an invalid day for that year, such as 29 February outside a
                  // leap year, makes the DateTime constructor throw.
                  DateTime startingTime = new DateTime(DateTime.Now.Year, holidayTimes[0], holidayTimes[1]);
                  DateTime endingTime = new DateTime(DateTime.Now.Year, holidayTimes[2], holidayTimes[3]);

                  dataGridView.Rows.Add(NewTableRow(dataGridView, eventNumber, eventType, startEndTime, pulseDayHourTime, pulseMinSecTime, cycleDayHourTime, cycleMinSecTime,
                                        dayOfWeek[0], dayOfWeek[1], dayOfWeek[2], dayOfWeek[3], dayOfWeek[4], dayOfWeek[5], dayOfWeek[6], dayOfWeek[7], startingTime, endingTime));
              }

              ContextMenuStrip treeMenu = new ContextMenuStrip();
              treeMenu.Font = new Font("Arial", 10);
              string progName = string.Empty;
              Image progIcon = null;
              if (PROGRAM_ID.CYCLE == progId)
              {
                  progName = Program.languageMng.g11n_Cycle;
                  progIcon = Resources.Cycle;
              }
              else if (PROGRAM_ID.PULSE == progId)
              {
                  progName = Program.languageMng.g11n_Pulse;
                  progIcon = Resources.Pulse;

                  // A pulse program outside the weekly-holiday timer mode also greys the first
                  // pulse column.
                  if (!Program.usedTimer.weeklyHoliday && PROGRAM_ID.PULSE == progId)
                  {
                      TableDataGridViewSetReadOnlyCell(dataGridView, 3, 3); // grey color for FROM
                  }

                  // Pulse programs have no cycle, so both cycle columns, 5 and 6, are locked.
                  TableDataGridViewSetReadOnlyCell(dataGridView, 5, 6); // Set Cycle time to read only 
              }
              else if (PROGRAM_ID.OFF == progId)
              {
                  progName = Program.languageMng.g11n_Off;
                  progIcon = Resources.buttonOff;
                  // OFF programs lock the pulse and cycle columns 3 to 6.
                  TableDataGridViewSetReadOnlyCell(dataGridView, 3, 6); // Do not allow to modify the end time in this case
              }
              else if (PROGRAM_ID.ON_OFF == progId)
              {
                  progName = Program.languageMng.g11n_On + Program.languageMng.g11n_Off;
                  progIcon = Resources.buttonOnoff_55x16;
                  TableDataGridViewSetReadOnlyCell(dataGridView, 3, 6); // Do not allow to modify the end time in this case
              }

              // Only the four program kinds above get a delete submenu; any other id leaves the
              // row's context menu empty.
              if (!string.IsNullOrEmpty(progName))
              {
                  // submenu with the delete entry for this event
                  ToolStripMenuItem deleteMenu = null;
                  ContextMenuStrip cms = new ContextMenuStrip();
                  cms.Font = new Font("Arial", 10);

                  // With no event number this is an end row, and the number is read from the row
                  // just before the one added, which must be its start row and must hold an int.
                  progName += " " + (eventNumber != null ? eventNumber.Value : (int)dataGridView.Rows[dataGridView.RowCount - 2].Cells[0].Value);

                  // The delete entry calls the EventRemove handler when clicked.
                  cms.Items.Add(Program.languageMng.g11n_Delete + " " + progName, Resources.cancel, EventRemove);

                  deleteMenu = new ToolStripMenuItem("  " + progName + "...", progIcon);

                  deleteMenu.DropDown = cms;
                  deleteMenu.ImageScaling = ToolStripItemImageScaling.None;

                  treeMenu.Items.Add(deleteMenu);
              }
              // RowCount - 1 is taken as the row just added, which assumes the grid shows no extra
              // new-row placeholder.
              dataGridView.Rows[dataGridView.RowCount - 1].ContextMenuStrip = treeMenu;
              // Number and type columns are never editable by the user.
              TableDataGridViewSetReadOnlyCell(dataGridView, 0, 1);

              if (!eventNumber.HasValue)
              {
                  // An end row only offers its time: every column from the pulse columns to the
                  // all-days column is locked, and the holiday date columns as well when the grid
                  // has them (more than 16 columns means index 16 exists).
                  TableDataGridViewSetReadOnlyCell(dataGridView, 3, 14);
                  if (16 < dataGridView.ColumnCount)
                  {
                      TableDataGridViewSetReadOnlyCell(dataGridView, 15, 16);
                  }
              }
              else
              {
                  // On a start row the all-days column is locked unless some weekday has both its
                  // start and end flag set in the event, meaning it starts and ends on the same
                  // day; only then is the cell unlocked and painted white.
                  dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[14].ReadOnly = true;

                  Event e = events[eventNumber.Value - 1];

                  for (int i = 0; i < e.startingWeekday.Length; i++)
                      if (e.startingWeekday[i] == 1 && e.endingWeekday[i] == 1 && eventNumber != null)
                      {
                          dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[14].ReadOnly = false;
                          dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[14].Style.BackColor = Color.White;
                      }
              }
              // Moving the current cell to the new row makes it the row that later edit handlers
              // read through CurrentRow.
              dataGridView.CurrentCell = dataGridView.Rows[dataGridView.RowCount - 1].Cells[0];

              ResizeTable(dataGridView);
          }       

          // method for the datagridview event generated when the cell selection is changed
          private void weeklyTableDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
          {
              // The column is found from the current cell's position in its row, not from the
              // event arguments.
              int column = weeklyTableDataGridView.CurrentRow.Cells.IndexOf(weeklyTableDataGridView.CurrentCell);

              // Committing a dirty check box in columns 7 to 14 at once makes CellValueChanged
              // fire on the tick instead of when the cell is left.
              if (weeklyTableDataGridView.IsCurrentCellDirty && column >= (int)WEEKLYHOLCOLUMNS.WEEKDAYS && column <= (int)WEEKLYHOLCOLUMNS.WEEKDAYS + 7)
              {
                  weeklyTableDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
              }
          }

          // Mono never raises CurrentCellDirtyStateChanged, and a check box cell left in edit mode
          // raises CellValueChanged again when the handlers below remove its rows. So the three
          // tables commit a tick at the click: the edit is closed and the value set once.
          private void TableDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
          {
              DataGridView table = (DataGridView)sender;
              if (table.CurrentCell is DataGridViewCheckBoxCell && table.IsCurrentCellInEditMode)
              {
                  // The pending tick has to be read before CancelEdit, which discards it; writing
                  // it to Value afterwards raises CellValueChanged exactly once.
                  object ticked = table.CurrentCell.EditedFormattedValue;
                  table.CancelEdit();
                  table.CurrentCell.Value = ticked;
              }
          }

          // method for the datagridview event generated when the cell content is changed
          private void weeklyTableDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
          {
              // Row and column come from CurrentRow and CurrentCell rather than from e, so the
              // change is always applied to the current cell; with no current row, as while rows
              // are being built, nothing happens.
              if (0 <= e.RowIndex && weeklyTableDataGridView.CurrentRow != null)
              {
                  fileSaved = false;

                  // The horizontal scroll position is saved here and restored at the end, so the
                  // view stays where the user was after the handler's updates.
                  int horizontalScrollingOffset = weeklyTableDataGridView.HorizontalScrollingOffset;
                  int row = weeklyTableDataGridView.CurrentRow.Index;
                  int cell = weeklyTableDataGridView.CurrentCell.ColumnIndex;

                  DialogResult result = DialogResult.None;

                  DataGridViewRow thisRow = weeklyTableDataGridView.Rows[row];
                  string eventType = thisRow.Cells[(int)WEEKLYHOLCOLUMNS.TYPE].Value.ToString();
                  // An end row has a null number cell, so the number is taken from the start row
                  // right above it; numbers are 1-based indices into weeklyEvents.
                  int eventNumber = thisRow.Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value != null ? (int)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value : (int)weeklyTableDataGridView.Rows[row - 1].Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value;
                  Event weeklyEvent = eventMng.weeklyEvents[eventNumber - 1];

                  int firstDay = 0, dayOffset = 0;
                  // Eight entries each: indices 0 to 6 are the weekdays, index 7 the all-days
                  // flag.
                  int[] startDays = new int[8], endDays = new int[8];
                  bool flag = false;
                  DateTime startingTime = new DateTime(DateTime.Now.Year, 1, 1), endingTime = new DateTime(DateTime.Now.Year, 1, 1);
                  int pulseDay = 0, pulseHour = 0, pulseMin = 0, pulseSec = 0;
                  int cycleDay = 0, cycleHour = 0, cycleMin = 0, cycleSec = 0;
                  int mStartDay = 0, mStartMonth = 0, mEndDay = 0, mEndMonth = 0;

                  bool holidaysModified = false;
                  List<int> channelsList = new List<int>();

                  if (-1 != row)
                  {
                      if (0 < eventMng.weeklyEvents.Count)
                      {
                          foreach (CheckBox checkBox in weeklyChannelCheckBox)
                          {
                              if (checkBox.Checked)
                              {
                                  // The channel number is the second space-separated word of each
                                  // checked box's text, so a text without a numeric second word
                                  // makes Convert throw.
                                  int channel = Convert.ToInt32(checkBox.Text.Split(' ')[1]);
                                  channelsList.Add(channel);
                              }
                          }

                          // row holding the start of the event
                          if (thisRow.Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value != null)
                          {
                              // The smallest pulse is zero for pulse programs and one second
                              // otherwise; a cycle is at least two seconds.
                              TimeSpan minimumTimeSpan = weeklyEvent.id == PROGRAM_ID.PULSE ? new TimeSpan(0, 0, 0, 0) : new TimeSpan(0, 0, 0, 1);
                              TimeSpan minimumCycleTimeSpan = new TimeSpan(0, 0, 0, 2);

                              startingTime = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.STARTENDTIME].Value;
                              DateTime pulseDayHour = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.PULSE].Value;
                              DateTime pulseMinSec = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.PULSE + 1].Value;

                              // The day/hour cell keeps days in its Minute and hours in its Second
                              // field; for example 00:02:05 with a min/sec cell of 00:30:00 gives
                              // 2 days 5 hours 30 minutes 0 seconds.
                              TimeSpan spanPulse = new TimeSpan(pulseDayHour.Minute, pulseDayHour.Second, pulseMinSec.Minute, pulseMinSec.Second);

                              // check the validity of the timespan                            
                              spanPulse = (spanPulse < minimumTimeSpan ? minimumTimeSpan : spanPulse);

                              DateTime cycleDayHour = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.CYCLE].Value;
                              DateTime cycleMinSec = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.CYCLE + 1].Value;
                              TimeSpan spanCycle = new TimeSpan(cycleDayHour.Minute, cycleDayHour.Second, cycleMinSec.Minute, cycleMinSec.Second);

                              spanCycle = (spanCycle < minimumCycleTimeSpan ? minimumCycleTimeSpan : spanCycle);

                              // A pulse that is not shorter than an editable cycle pushes the
                              // cycle to pulse plus one second, e.g. pulse 10 s and cycle 5 s
                              // become cycle 11 s; if that passes six days (pulse 6d 23:59:59
                              // gives 7d 0:00:00), both drop one second, to cycle 6d 23:59:59 and
                              // pulse 6d 23:59:58, so the pulse stays shorter.
                              if (spanPulse >= spanCycle && !thisRow.Cells[(int)WEEKLYHOLCOLUMNS.CYCLE + 1].ReadOnly)
                              {
                                  // no need to modify the end time if it is set in read only (Ej. PULSE PROGRAM)
                                  spanCycle = spanPulse.Add(new TimeSpan(0, 0, 0, 1));

                                  if (spanCycle.Days > 6)
                                  {
                                      spanCycle = spanCycle.Subtract(new TimeSpan(0, 0, 0, 1));
                                      spanPulse = spanPulse.Subtract(new TimeSpan(0, 0, 0, 1));
                                  }
                              }

                              // Other program kinds keep zero here, and those zeros are still
                              // written into the event further down.
                              if (weeklyEvent.id == PROGRAM_ID.PULSE || weeklyEvent.id == PROGRAM_ID.CYCLE)
                              {                            
                                  pulseDay = spanPulse.Days;
                                  pulseHour = spanPulse.Hours;
                                  pulseMin = spanPulse.Minutes;
                                  pulseSec = spanPulse.Seconds;
                              }

                              if (weeklyEvent.id == PROGRAM_ID.CYCLE)
                              {
                                  cycleDay = spanCycle.Days;
                                  cycleHour = spanCycle.Hours;
                                  cycleMin = spanCycle.Minutes;
                                  cycleSec = spanCycle.Seconds;
                              }                   

                              // read the holiday period of the event
                              if ((int)WEEKLYHOLCOLUMNS.HOLIDAYS <= cell)
                              {
                                  DateTime holidayConvertStarting = DateTime.Now;
                                  if (thisRow.Cells[(int)WEEKLYHOLCOLUMNS.HOLIDAYS].Value != null)
                                  {
                                      holidayConvertStarting = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.HOLIDAYS].Value;
                                  }
                                  DateTime holidayConvertEnding = holidayConvertStarting;
                                  if (thisRow.Cells[(int)WEEKLYHOLCOLUMNS.HOLIDAYS + 1].Value != null)
                                  {
                                      holidayConvertEnding = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.HOLIDAYS + 1].Value;
                                  }

                                  // A period ending before it starts is dropped and the event
                                  // keeps its old holiday dates; only day and month are stored,
                                  // the year is discarded.
                                  if (holidayConvertStarting <= holidayConvertEnding)
                                  {
                                      holidaysModified = true;
                                      mStartDay = holidayConvertStarting.Day;
                                      mStartMonth = holidayConvertStarting.Month;

                                      mEndDay = holidayConvertEnding.Day;
                                      mEndMonth = holidayConvertEnding.Month;
                                  }
                              }                       

                              if (cell >= (int)WEEKLYHOLCOLUMNS.WEEKDAYS && cell <= (int)WEEKLYHOLCOLUMNS.WEEKDAYS + 6)
                              {
                                  DataGridViewCheckBoxCell dayCheckBoxCell = (DataGridViewCheckBoxCell)thisRow.Cells[cell];

                                  // flag is set when any weekday has both its start and end flag,
                                  // i.e. the event starts and ends on the same day.
                                  for (int column = (int)WEEKLYHOLCOLUMNS.WEEKDAYS; column <= (int)WEEKLYHOLCOLUMNS.WEEKDAYS + 7 - 1; column++)
                                  {
                                      if (1 == weeklyEvent.startingWeekday[column - (int)WEEKLYHOLCOLUMNS.WEEKDAYS] && 1 == weeklyEvent.endingWeekday[column - (int)WEEKLYHOLCOLUMNS.WEEKDAYS])
                                      {
                                          flag = true;
                                          break;
                                      }
                                  }

                                  // For a same-day event the ticked day's start and end flags are
                                  // both set to the cell value, since dayOffset is still 0.
                                  if (flag)
                                  {
                                      for (int day = 0; day < 7; day++)
                                      {
                                          startDays[day] = weeklyEvent.startingWeekday[day];
                                          endDays[day] = weeklyEvent.endingWeekday[day];
                                      }

                                      startDays[cell - (int)WEEKLYHOLCOLUMNS.WEEKDAYS] = Convert.ToInt32(dayCheckBoxCell.Value);
                                      endDays[(cell - (int)WEEKLYHOLCOLUMNS.WEEKDAYS + dayOffset) % 7] = Convert.ToInt32(dayCheckBoxCell.Value);
                                  }
                                  else
                                  {
                                      for (int day = 0; day < 7; day++)
                                      {
                                          startDays[day] = weeklyEvent.startingWeekday[day];
                                          endDays[day] = weeklyEvent.endingWeekday[day];
                                      }

                                      // firstDay is the first start weekday; it stays 0 if the
                                      // event has none.
                                      for (int day = 0; day < 7; day++)
                                      {
                                          if (1 == weeklyEvent.startingWeekday[day])
                                          {
                                              firstDay = day;
                                              break;
                                          }
                                      }

                                      // dayOffset counts forward, wrapping past index 6, from
                                      // firstDay to the first end weekday; it stays 0 if there is
                                      // no end day.
                                      for (int day = firstDay; day < firstDay + 7; day++)
                                      {
                                          if (1 == weeklyEvent.endingWeekday[day % 7])
                                          {
                                              dayOffset = day - firstDay;
                                              break;
                                          }
                                      }

                                      // The end flag follows the ticked day by the same offset:
                                      // with a start on 0 and an end on 2 (offset 2), ticking day
                                      // 4 sets end day 6, and ticking day 5 sets end day (5 + 2) %
                                      // 7 = 0.
                                      startDays[cell - (int)WEEKLYHOLCOLUMNS.WEEKDAYS] = Convert.ToInt32(dayCheckBoxCell.Value);
                                      endDays[(cell - (int)WEEKLYHOLCOLUMNS.WEEKDAYS + dayOffset) % 7] = Convert.ToInt32(dayCheckBoxCell.Value);
                                  }
                              }
                              else if (cell == (int)WEEKLYHOLCOLUMNS.WEEKDAYS + 7)
                              {
                                  DataGridViewCell dataGridViewCell = thisRow.Cells[cell];

                                  for (int j = 0; j < startDays.Length; j++)
                                  {
                                      startDays[j] = Convert.ToInt32(dataGridViewCell.Value);
                                      endDays[j] = Convert.ToInt32(dataGridViewCell.Value);
                                  }
                              }
                          }
                          // row holding the end of the event
                          else
                          {
                              endingTime = (DateTime)thisRow.Cells[(int)WEEKLYHOLCOLUMNS.STARTENDTIME].Value;
                              // Setting a start day keeps the no-starting-day prompt below from
                              // firing for an end row.
                              startDays[0] = 1;
                          }

                          // The all-days flag is set only when all seven weekdays are set,
                          // otherwise cleared, in both arrays.
                          if (startDays[0] == 1 && startDays[1] == 1 && startDays[2] == 1 && startDays[3] == 1 && startDays[4] == 1 && startDays[5] == 1 && startDays[6] == 1)
                          {
                              startDays[7] = (endDays[7]) = 1; 
                          }
                          else
                          {
                              startDays[7] = (endDays[7]) = 0; 
                          }

                          // When a weekday edit leaves no day at all, the user is asked whether to
                          // delete the event.
                          if (startDays[0] == 0 && startDays[1] == 0 && startDays[2] == 0 && startDays[3] == 0 && startDays[4] == 0 && startDays[5] == 0 && startDays[6] == 0 && startDays[7] == 0 && cell >= (int)WEEKLYHOLCOLUMNS.WEEKDAYS && cell < (int)WEEKLYHOLCOLUMNS.HOLIDAYS)
                          {
                              result = MessageBox.Show(Program.languageMng.messages_noStartinDay, Program.languageMng.g11n_EditEvent, MessageBoxButtons.YesNo);

                              if (DialogResult.Yes == result)
                              {
                                  // On a DIGI timer, removing a holiday event re-enables the
                                  // holiday check box.
                                  if (Program.usedTimer.timerID == TIMER_ID.DIGI && eventMng.weeklyEvents[eventNumber - 1].holiday)
                                  {
                                      holidayCheckBox.Enabled = true;
                                  }

                                  // Removal applies to the channel whose number is the second word
                                  // of the selected channel tab's text; weeklyEvent is cleared so
                                  // no channels are shown for it below.
                                  eventMng.EventRemove(eventNumber - 1, eventMng.weeklyEvents, Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]));
                                  weeklyEvent = null;
                              }
                          }
                          else
                          {
                              // An end row only updates the ending time; a start row updates the
                              // starting time, pulse, cycle and, if read, the holiday dates.
                              if (thisRow.Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value == null)
                              {
                                  weeklyEvent.endingHour = endingTime.Hour;
                                  weeklyEvent.endingMinute = endingTime.Minute;
                              }
                              else
                              {
                                  weeklyEvent.startingHour = startingTime.Hour;
                                  weeklyEvent.startingMinute = startingTime.Minute;

                                  weeklyEvent.pulseDay = pulseDay;
                                  weeklyEvent.pulseHour = pulseHour;
                                  weeklyEvent.pulseMinute = pulseMin;
                                  weeklyEvent.pulseSecond = pulseSec;

                                  weeklyEvent.cycleDay = cycleDay;
                                  weeklyEvent.cycleHour = cycleHour;
                                  weeklyEvent.cycleMinute = cycleMin;
                                  weeklyEvent.cycleSecond = cycleSec;

                                  if (holidaysModified)
                                  {
                                      weeklyEvent.holidayStartingMonth = mStartMonth;
                                      weeklyEvent.holidayStartingDay = mStartDay;
                                      weeklyEvent.holidayEndingMonth = mEndMonth;
                                      weeklyEvent.holidayEndingDay = mEndDay;
                                  }
                              }

                              // Day arrays are replaced only after a weekday or all-days edit; if
                              // the user declined deletion above, the event keeps its old days.
                              if (cell >= (int)WEEKLYHOLCOLUMNS.WEEKDAYS && cell < (int)WEEKLYHOLCOLUMNS.HOLIDAYS)
                              {
                                  weeklyEvent.startingWeekday = startDays;
                                  weeklyEvent.endingWeekday = endDays;
                              }
                          }
                      }

                      // flagToUpdatechannels is false while the tab-change handling and
                      // ChannelCheckBoxShow run, and true again afterwards.
                      flagToUpdatechannels = false;
                      channelsTabControl_SelectedIndexChanged(null, null);

                      // After a deletion the row index may no longer exist, so the current cell is
                      // only moved back to the row's number column when nothing was deleted.
                      if (DialogResult.None == result || DialogResult.No == result)
                      {
                          weeklyTableDataGridView.CurrentCell = weeklyTableDataGridView.Rows[row].Cells[(int)WEEKLYHOLCOLUMNS.NUMBER];
                      }

                      if (weeklyEvent != null)
                      {
                          ChannelCheckBoxShow(weeklyEvent.channel, weeklyChannelCheckBox, false);
                      }
                      flagToUpdatechannels = true;
                  }

                  weeklyTableDataGridView.HorizontalScrollingOffset = horizontalScrollingOffset;
              }
          }

          private void weeklyTableDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
          {
              // Clicks on the column header (row -1) or past the last row are ignored.
              if (0 <= e.RowIndex && weeklyTableDataGridView.RowCount > e.RowIndex)
              {
                  int horizontalScrollingOffset = weeklyTableDataGridView.HorizontalScrollingOffset;

                  DataGridViewRow clickedRow = weeklyTableDataGridView.Rows[e.RowIndex];

                  for (int day = 0; day < 8; day++)
                  {
                      // Day cells can hold an int or a bool (NewTableRow stores bools), so both
                      // are read as 0 or 1.
                      int dayChecked = ((clickedRow.Cells[day + (int)WEEKLYHOLCOLUMNS.WEEKDAYS].Value is int) ? ((int)clickedRow.Cells[day + (int)WEEKLYHOLCOLUMNS.WEEKDAYS].Value) : (((bool)clickedRow.Cells[day + (int)WEEKLYHOLCOLUMNS.WEEKDAYS].Value) ? 1 : 0));

                      // The first checked column picks the graph row; the row's time picks the
                      // graph column, which is made visible and selected.
                      if (1 == dayChecked)
                      {
                          DateTime dateTime = (DateTime)clickedRow.Cells[(int)WEEKLYHOLCOLUMNS.STARTENDTIME].Value;
                          int column = GraphDataGridViewTime2Column(weeklyGraphDataGridView, dateTime.Hour, dateTime.Minute);
                          weeklyGraphDataGridView.Columns[column].Visible = true;
                          weeklyGraphDataGridView.CurrentCell = weeklyGraphDataGridView.Rows[day].Cells[column];
                          break;
                      }
                  }

                  // A DataGridView does not move the current cell on every mouse button, so it is
                  // set here, making later handlers that read CurrentCell see the clicked cell.
                  weeklyTableDataGridView.CurrentCell = weeklyTableDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                  int eventNumber = ((clickedRow.Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value == null) ? ((int)weeklyTableDataGridView.Rows[e.RowIndex - 1].Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value) : ((int)clickedRow.Cells[(int)WEEKLYHOLCOLUMNS.NUMBER].Value));
                  // Check boxes are cleared with flagToUpdatechannels false, then only the event's
                  // channels are shown again.
                  flagToUpdatechannels = false;

                  foreach (CheckBox checkBox in weeklyChannelCheckBox)
                  {
                      checkBox.Checked = false;
                  }

                  flagToUpdatechannels = true;
                  ChannelCheckBoxShow(eventMng.weeklyEvents[eventNumber - 1].channel, weeklyChannelCheckBox, false);
                  WeeklyTabPageReset();
                  ShowContextMenuStrip(weeklyTableDataGridView, e);
              }
          }

          private void weeklyTableLayoutPanel_MouseClick(object sender, MouseEventArgs e)
          {
              // The shared field first is passed by reference, so the call can change it before
              // the tab page is reset.
              GraphDataGridViewCellDelete(ref first);

              WeeklyTabPageReset();
          }


          private void weeklyToolbarPanel_MouseClick(object sender, MouseEventArgs e)
          {
              // The layout panel handler ignores its arguments, so nulls can be passed.
              weeklyTableLayoutPanel_MouseClick(null, null);
          }

          private void weeklyResolutionDomainUpDown_SelectedItemChanged(object sender, EventArgs e)
          {
              // The shared resolution handler receives the changed control and the weekly graph
              // grid it applies to.
              ResolutionDomainUpDown_SelectedItemChanged((DomainUpDown)sender, weeklyGraphDataGridView);
          }
      }

      /// <summary>
      /// Plain holder pairing an event with its id, starting and ending column, position and
      /// channel; it has no behaviour of its own.
      /// </summary>
      public class AnnualDetailData
      {
          public Event Event { get; set; }
          public int EventId { get; set; }
          public int StartingColumn { get; set; }
          public int EndingColumn { get; set; }
          public int Position { get; set; }
          public int Channel { get; set; }
      }
}
