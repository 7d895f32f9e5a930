/*
 * Builds and refreshes the annual tab of the main window, and loads the per-country holiday list
 * from a semicolon-separated file. The graph grid holds one parent row per channel, each followed
 * by one hidden detail row per event. The parent row gets every event's icons when the grid is
 * built. A detail row gets its icons only when it scrolls into view, and EventList records which
 * rows are already drawn. The table grid gets one row per annual event. EventList and
 * ChannelParentRowMapping must be recreated before the parent rows are added again, because both
 * are filled with Dictionary.Add.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {
        /// <summary>
        /// Maps a channel number to the grid indices of detail rows whose icons
        /// UpdateAnnualGraphDataView has already drawn, so each row is drawn once per rebuild.
        /// AnnualGraphDataGridViewShowLoadedEventsByChannel creates the key for each channel.
        /// Reading a channel without a key throws KeyNotFoundException.
        /// </summary>
        internal Dictionary<int, List<int>> EventList { get; set; }

        // 24 hours of twelve five-minute columns in the graph grids
        private const int GRAPH_DATAGRIDVIEW_COLUMNS = 288;

        // Columns of the holiday table, in the order of the rows that AddRowInTable writes
        internal enum HolidayTableColumns
        {
            eventIndex, eventName, start, pulseDH, pulseMS, cycleDH, cycleMS,
            mo, tu, we, th, fr, sa, su, checkbox, startDate, endDate
        }

        /// <summary>
        /// Supplies annualEvents and EventGetNext for the grids, and holds currentProgram, which
        /// AnnualTabPageReset sets to NONE.
        /// </summary>
        private Event_Manager eventMng;
        internal bool fileSaved = true;
        /// <summary>
        /// Rebuilt by SetUpHolidays with one entry for each run of lines that share a country in
        /// the holiday file.
        /// </summary>
        internal List<HolidaysForCountry> holidayMng = new List<HolidaysForCountry>();
        /// <summary>
        /// Cleared by AnnualTabPageReset and after each channel slot of an event in
        /// UpdateChildEvents.
        /// </summary>
        private MyImageCell first;
        private Event eventToModify;
        private Event programToModify;
        /// <summary>
        /// True while an existing event is being changed. AnnualTabPageReset sets it from its flag,
        /// and AddRowInAnnualTable then leaves the current cell where it is.
        /// </summary>
        private bool modifyEvent;
        private bool cellAlreadyUsed;
        /// <summary>
        /// Maps a channel to its parent row in the annual graph. Add throws on a duplicate channel,
        /// so AnnualGraphDataGridViewShowLoadedEvents replaces the dictionary before each rebuild.
        /// </summary>
        private Dictionary<int, DataGridViewRow> ChannelParentRowMapping = new Dictionary<int, DataGridViewRow>();
        private List<DateRange> fixedHolidays;
        /// <summary>
        /// Starts at the current year and follows the year numeric control.
        /// </summary>
        private int year = DateTime.Now.Year;
        // The year of all astro date pickers; a leap year, so that 29 February can be chosen
        private int dateYear = 2012;
        private DataGridViewRow rowtoadd;
        private string savedFileName = string.Empty;
        // The file that Dialog_LoadFromTaxxi and Dialog_Lan_Download write for the window to load
        private string receivedFile = "receivedFromTAXXI.tmp";
        private string programDataFile = "programData.swp";
        private bool wasOpenDialogShowed;
        private Label[] dayLabel;
        private CheckBox[] weeklyChannelCheckBox, annualChannelCheckBox, astroChannelCheckBox, holidayChannelCheckBox;
        private int pulseHour, pulseMinute, pulseSecond, pulseHour2, pulseMinute2, pulseSecond2;
        private int _pageCount;
        private PrintProgram _printer;
        private ToolStripMenuItem createNewMenuItem;
        private ToolStripMenuItem holidayTS;

        /// <summary>
        /// Linear search that returns the first list entry whose country, from, to and holidayName
        /// all equal those of dr under ==. Returns null when nothing matches or the list is empty.
        /// </summary>
        private DateRange ContainsDateRange(DateRange dr, List<DateRange> ListOfdays)
        {
            foreach (DateRange d in ListOfdays)
            {
                if (dr.country == d.country && dr.from == d.from && dr.holidayName == d.holidayName && dr.to == d.to)
                {
                    return d;
                }
            }
            return null;
        }

        /// <summary>
        /// The decimal value is truncated to int. A sender that is not a NumericUpDown throws
        /// InvalidCastException, which is logged, and year keeps its old value.
        /// </summary>
        private void numericUpDownYear_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                NumericUpDown nud = (NumericUpDown)sender;
                year = (int)nud.Value;

            }
            catch (Exception ex)
            {
                Program.errorMng.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the holiday file with the system default encoding and adds one HolidaysForCountry
        /// for the given year each time the country field changes. For example, lines with
        /// countries A, A, B give two entries. A country that comes back after another one is added
        /// again, because only the previous name is compared.
        /// </summary>
        internal void SetUpHolidays(int year)
        {
            // seek for all fixedHolidays
            StreamReader sr = new StreamReader(Program.applicationPath + fixedHolidaysfile, Encoding.Default);
            string line = string.Empty;
            string lastcountryName = string.Empty;
            holidayMng = new List<HolidaysForCountry>();
            holidayMng.Clear();
            // Reads line by line up to the end. Each line must be split on ';' into name, date and
            // country.
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
                //regelnaam[0], datum[1], land[2]
                string[] woorden = line.Split(";".ToCharArray());
                // A line counts only if it has at least three fields and no "//", its name and
                // date are non-empty, and its country text is not contained in the previous
                // country name. Because of the containment test, an empty country field is always
                // skipped.
                if (woorden.Length > 2 && !lastcountryName.Contains(woorden[2]) && !line.Contains("//") && !string.IsNullOrEmpty(woorden[0]) && !string.IsNullOrEmpty(woorden[1]))
                {
                    lastcountryName = woorden[2];
                    holidayMng.Add(new HolidaysForCountry(fixedHolidaysfile, year, lastcountryName));
                }
            }
            sr.Close();
        }

        /// <summary>
        /// Hands the annual graph grid to the resolution handler that the graph grids share.
        /// </summary>
        private void annualResolutionDomainUpDown_SelectedItemChanged(object sender, EventArgs e)
        {
            ResolutionDomainUpDown_SelectedItemChanged((DomainUpDown)sender, annualGraphDataGridView);
        }

        private void ResetEventList()
        {
            EventList = new Dictionary<int, List<int>>();
        }

        /// <summary>
        /// Packs separate duration numbers into DateTime values on 1 January of the current year
        /// for NewTableRow. Each day/hour pair is stored as minute and second. For example, a pulse
        /// of 2 days 5 hours becomes 00:02:05, and 30 min 15 s becomes 00:30:15. Start and end use
        /// the real hour and minute. Values outside the DateTime ranges throw
        /// ArgumentOutOfRangeException, for example a day count above 59.
        /// </summary>
        private void AnnualTableDataGridViewRowAdd(int? eventNumber, string eventType, int startingHour, int startingMinute, int endingHour, int endingMinute, int? durationDay, int? durationHour, int? durationMinute, int? durationSecond, int? periodDay, int? periodHour, int? periodMinute, int? periodSecond, int[] dayOfWeek, int repeat)
        {
            DateTime durationDayHour, durationMinSec, periodDayHour, periodMinSec;
            DateTime startTime = new DateTime(DateTime.Now.Year, 1, 1, startingHour, startingMinute, 0);
            DateTime endTime = new DateTime(DateTime.Now.Year, 1, 1, endingHour, endingMinute, 0);
            // Durations that are left null stay at midnight, 00:00:00.
            durationDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
            durationMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);

            periodDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
            periodMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
            

            // A non-null day with a null hour throws InvalidOperationException on the cast. The
            // same applies to minute and second below.
            if (durationDay != null)
            {
                durationDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, (int)durationDay, (int)durationHour, 0);
            }

            if (durationMinute != null)
            {
                durationMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, (int)durationMinute, (int)durationSecond, 0);
            }

            // Only periodDay is tested here. The period minute and second are unpacked only when a
            // day is present.
            if (periodDay != null)
            {
                periodDayHour = new DateTime(DateTime.Now.Year, 1, 1, 0, (int)periodDay, (int)periodHour, 0);
                periodMinSec = new DateTime(DateTime.Now.Year, 1, 1, 0, (int)periodMinute, (int)periodSecond, 0);
            }

            AddRowInAnnualTable(eventNumber, eventType, startTime, endTime, durationDayHour, durationMinSec, periodDayHour, periodMinSec, dayOfWeek, repeat);
        }

        /// <summary>
        /// Adds the table row, then gives it a context menu whose single entry leads to a delete
        /// command for this event. dayOfWeek must have at least eight elements, or indexing throws.
        /// Type text that matches none of the four words still gets an empty context menu.
        /// </summary>
        private void AddRowInAnnualTable(int? eventNumber, string eventType, DateTime startTime, DateTime endTime, DateTime? pulseDayHourTime, DateTime? pulseMinSecTime, DateTime? cycleDayHourTime, DateTime? cycleMinSecTime, int[] dayOfWeek, int repeat)
        {
            annualTableDataGridView.Rows.Add(NewTableRow(annualTableDataGridView, eventNumber, eventType, startTime, endTime, pulseDayHourTime, pulseMinSecTime, cycleDayHourTime, cycleMinSecTime, dayOfWeek[0], dayOfWeek[1], dayOfWeek[2], dayOfWeek[3], dayOfWeek[4], dayOfWeek[5], dayOfWeek[6], dayOfWeek[7], repeat));
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Font = new System.Drawing.Font("Arial", 10);

            string type = string.Empty;
            Image imgIcon = null;

            // Types are matched with Contains in the order Cycle, Pulse, On, Off. A text that
            // holds both the On and the Off word therefore takes the On/Off branch.
            if (eventType.Contains(Program.languageMng.g11n_Cycle))
            {
                type = Program.languageMng.g11n_Cycle;
                imgIcon = SW_Tool.Properties.Resources.Cycle;
            }
            else if (eventType.Contains(Program.languageMng.g11n_Pulse))
            {
                type = Program.languageMng.g11n_Pulse;
                imgIcon = SW_Tool.Properties.Resources.Pulse;
                TableDataGridViewSetReadOnlyCell(annualTableDataGridView, 3, 4); //if pulse disable ending time
                TableDataGridViewSetReadOnlyCell(annualTableDataGridView, 6, 7);

            }
            else if (eventType.Contains(Program.languageMng.g11n_On))
            {
                type = Program.languageMng.g11n_On + Program.languageMng.g11n_Off;
                imgIcon = SW_Tool.Properties.Resources.buttonOnoff_55x16;
                TableDataGridViewSetReadOnlyCell(annualTableDataGridView, 4, 7);
            }
            else if (eventType.Contains(Program.languageMng.g11n_Off))
            {
                type = Program.languageMng.g11n_Off;
                imgIcon = SW_Tool.Properties.Resources.buttonOff;
                TableDataGridViewSetReadOnlyCell(annualTableDataGridView, 4, 7);
            }

            if (!string.IsNullOrEmpty(type))
            {
                ToolStripMenuItem channel = null;
                ContextMenuStrip subMenu = new ContextMenuStrip();
                subMenu.Font = new System.Drawing.Font("Arial", 10);
                // A null eventNumber adds nothing after the space, because string concatenation
                // turns null into an empty string.
                type = type + " " + eventNumber;
                subMenu.Items.Add(Program.languageMng.g11n_Delete + " " + type, SW_Tool.Properties.Resources.cancel, new EventHandler(EventRemove));
                channel = new ToolStripMenuItem("  " + type + "...", imgIcon);
                channel.DropDown = subMenu;
                channel.ImageScaling = ToolStripItemImageScaling.None;
                cms.Items.Add(channel);
            }
            // The menu goes on the last grid row, so this relies on Rows.Add having appended the
            // new row at the end.
            annualTableDataGridView.Rows[annualTableDataGridView.RowCount - 1].ContextMenuStrip = cms;

            // Event number is not editable.
            TableDataGridViewSetReadOnlyCell(annualTableDataGridView, 0, 1);
            if (!modifyEvent)
            {
                // Put cursor always in the first cell after adding a row.
                annualTableDataGridView.CurrentCell = annualTableDataGridView.Rows[annualTableDataGridView.RowCount - 1].Cells[0];
            }
            
            ResizeTable(annualTableDataGridView);
        }

        /// <summary>
        /// Resets the tab and, when disableDetailRows is set, also hides the detail rows of every
        /// channel.
        /// </summary>
        private void AnnualTabPageReset(bool flag, bool disableDetailRows)
        {
            AnnualTabPageReset(flag);
            if (disableDetailRows)
            {
                DisableChannelDetailRows();
            }
        }

        /// <summary>
        /// Clears the highlight of all four event-type buttons, the graph cursor and the table
        /// scroll position, and sets no current program. flag becomes modifyEvent, so passing true
        /// leaves the tab in modify mode.
        /// </summary>
        private void AnnualTabPageReset(bool flag)
        {
            onOffButtonAnnual.BackColor   = Color.Transparent;
            onOffButtonAnnual.FlatStyle   = FlatStyle.Standard;
            pulseButtonAnnual.BackColor   = Color.Transparent;
            pulseButtonAnnual.FlatStyle   = FlatStyle.Standard;
            cycleButtonAnnual.BackColor   = Color.Transparent;
            cycleButtonAnnual.FlatStyle   = FlatStyle.Standard;
            buttonAnnualOff.BackColor = Color.Transparent;
            buttonAnnualOff.FlatStyle = FlatStyle.Standard;

            annualGraphDataGridView.Cursor = Cursors.Default;
            annualTableDataGridView.HorizontalScrollingOffset = 0;
           
            this.eventMng.currentProgram = PROGRAM_ID.NONE;
            first = null;
            modifyEvent = flag;
        }

        /// <summary>
        /// Passes false to ChangeDetailRowsVisibleStatus for every parent row in the mapping.
        /// </summary>
        private void DisableChannelDetailRows()
        {
            if (ChannelParentRowMapping != null)
            {
                foreach (DataGridViewRow parentRow in ChannelParentRowMapping.Values)
                {
                    ChangeDetailRowsVisibleStatus(parentRow, false);
                }
            }
        }

        /// <summary>
        /// Channel 0 rebuilds every channel. Any other value rebuilds only that channel.
        /// </summary>
        private void ReloadAnnualGraphData(int channel)
        {
            annualGraphDataGridView.Rows.Clear();
            AnnualGraphDataGridViewShowLoadedEvents(channel);
        }

        private void ReloadTableDataGrid()
        {
            TableDataGridViewClear(annualTableDataGridView);
            annualTableDataGridView.Update();
        }

        /// <summary>
        /// Layout is suspended while rows are appended. The mapping and EventList are replaced
        /// first, because the per-channel calls add keys with Dictionary.Add. With channel 0,
        /// channels 1 to TotalChannels are added in order, and each parent row is directly followed
        /// by its detail rows.
        /// </summary>
        private void AnnualGraphDataGridViewShowLoadedEvents(int channel)
        {
            annualGraphDataGridView.SuspendLayout();
            ChannelParentRowMapping = new Dictionary<int, DataGridViewRow>();
            ResetEventList();
            if (channel == 0)
            {
                for (int i = 1; i <= Program.usedTimer.TotalChannels; i++)
                {
                    AnnualGraphDataGridViewShowLoadedEventsByChannel(i, false);
                }
            }
            else
            {
                AnnualGraphDataGridViewShowLoadedEventsByChannel(channel, false);
            }
            annualGraphDataGridView.Columns[COLUMN_NAME_CHANNEL].Width = 40;
            annualGraphDataGridView.ResumeLayout();
        }

        /// <summary>
        /// The EventList key is created before any rows, because the scroll handler reads
        /// EventList[details.Channel] for every detail row it meets.
        /// </summary>
        private void AnnualGraphDataGridViewShowLoadedEventsByChannel(int channel, bool drawChilds)
        {
            EventList.Add(channel, new List<int>());
            DataGridViewRow parent = AddParentRow(channel, string.Format("{0} {1}", COLUMN_NAME_CHANNEL, channel));
            UpdateChildEvents(parent, channel, drawChilds);
        }

        /// <summary>
        /// Clears the parent's child list, then visits every annual event of the channel. Each
        /// active slot of an event adds one hidden detail row and draws the event's icons on the
        /// parent row. For example, a parent at index 5 with three events gets children at 6, 7 and
        /// 8, which are also their Position values. drawChilds is not read here.
        /// </summary>
        private void UpdateChildEvents(DataGridViewRow parent, int channel, bool drawChilds)
        {
            parent.Tag = null;

            int id = 0;
            int position = 1;

            // The loop stops when EventGetNext returns a negative index. id is moved one past the
            // returned event before the next call.
            while ((id = eventMng.EventGetNext(channel, id, eventMng.annualEvents)) >= 0)
            {
                Event currentEvent = eventMng.annualEvents[id];
                int startingColumn = GraphDataGridViewTime2Column(annualGraphDataGridView, currentEvent.startingHour, currentEvent.startingMinute);
                // With a non-zero channel only slot 0 is set, so each event gives exactly one
                // child row.
                int[] channelArray = GetChannelArray(channel, currentEvent);
                for (int i = 0; i < channelArray.Length; ++i)
                {
                    if (IsChannelActive(channelArray, i))
                    {
                        int endingColumn = GraphDataGridViewTime2Column(annualGraphDataGridView, currentEvent.endingHour, currentEvent.endingMinute);
                        AnnualDetailData details = new AnnualDetailData()
                        {
                            Event = currentEvent, 
                            EventId = id,
                            StartingColumn = startingColumn,
                            EndingColumn = endingColumn, 
                            Position = parent.Index + position++,
                            Channel = channel
                        };
                        DataGridViewRow child = AddChildRow(details);
                        UpdateParentRow(parent, child, startingColumn, endingColumn, currentEvent, id);

                    }
                    first = null;
                }
                ++id;
            }
        }

        private void annualGraphDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            UpdateAnnualGraphDataView();
        }

        /// <summary>
        /// Draws the detail rows that are now on screen and have not been drawn since the last
        /// rebuild. FirstDisplayedScrollingRowIndex is -1 when no row is displayed, for example on
        /// an empty grid.
        /// </summary>
        private void UpdateAnnualGraphDataView()
        {
            if (annualGraphDataGridView.FirstDisplayedScrollingRowIndex < 0)
            {
                return;
            }
            // Mono leaves FirstDisplayedScrollingRowIndex at 0 while the grid scrolls; the row found
            // just below the column headers is the top one there too.
            int rowOffset = Math.Max(annualGraphDataGridView.FirstDisplayedScrollingRowIndex,
                annualGraphDataGridView.HitTest(1, annualGraphDataGridView.ColumnHeadersHeight + 2).RowIndex);
            // Passing true also counts a row that is only partly shown at the bottom.
            int rows = annualGraphDataGridView.DisplayedRowCount(true);
            int lastRow = rowOffset + rows;
            int visibleRowIndex;
            int parentUpdater = 0;

            // Hidden detail rows are skipped. parentUpdater counts how many hidden rows have been
            // passed, so each visible row maps to its real grid index. The walk ends at the last
            // row.
            for (int i = rowOffset; i < lastRow && i + parentUpdater < annualGraphDataGridView.RowCount; ++i)
            {
                visibleRowIndex = i + parentUpdater;
                DataGridViewRow row = GetNextVisibleRow(i, ref visibleRowIndex, ref parentUpdater);
                if (IsRowADetailRow(row))
                {
                    // After GetNextVisibleRow, visibleRowIndex is the index of row, so the Tag
                    // read here is that row's AnnualDetailData.
                    AnnualDetailData details = (AnnualDetailData)annualGraphDataGridView.Rows[visibleRowIndex].Tag;
                    // Each index is recorded before it is drawn, so scrolling back over a row does
                    // not redraw it until the next rebuild replaces EventList.
                    if (!EventList[details.Channel].Contains(visibleRowIndex))
                    {
                        EventList[details.Channel].Add(visibleRowIndex);
                        UpdateChildRow(row.Index);
                    }
                }
            }
        }

        /// <summary>
        /// Example: row 0 is a visible parent, rows 1 to 3 are hidden children and row 4 is a
        /// visible parent. Called with visibleRowIndex 1 and rowId 1, the method moves rowId to 2,
        /// 3 and then 4, and returns row 4 with parentUpdater 3. If it reaches the last row, that
        /// row is returned even when it is hidden.
        /// </summary>
        private DataGridViewRow GetNextVisibleRow(int visibleRowIndex, ref int rowId, ref int parentUpdater)
        {
            DataGridViewRow currentRow = annualGraphDataGridView.Rows[rowId];
            // Walks forward from rowId until a visible row or the last row is found, updating
            // rowId and parentUpdater for the caller.
            while (rowId + 1 < annualGraphDataGridView.RowCount && !currentRow.Visible)
            {
                parentUpdater++;
                rowId = visibleRowIndex + parentUpdater;
                currentRow = annualGraphDataGridView.Rows[rowId];
            }
            return currentRow;
        }

        /// <summary>
        /// True only when the Tag is exactly AnnualDetailData. Parent rows carry null or a List of
        /// rows.
        /// </summary>
        private bool IsRowADetailRow(DataGridViewRow row)
        {
            return (row.Tag != null) && (row.Tag.GetType() == typeof(AnnualDetailData));
        }

        /// <summary>
        /// Calls GraphDataGridViewCellDelete on every MyImageCell of the row before new icons are
        /// drawn, then resumes the grid layout.
        /// </summary>
        private void RemoveEmptyImagesInGraphDataGridViewRowByAnnualTab(int rowIndex)
        {
            foreach (DataGridViewColumn col in annualGraphDataGridView.Columns)
            {
                int id = col.Index;
                DataGridViewCell cell = annualGraphDataGridView.Rows[rowIndex].Cells[id];
                if (IsDrawAbleCell(cell))
                {
                    MyImageCell drawAbleCell = (MyImageCell)cell;
                    GraphDataGridViewCellDelete(ref drawAbleCell);
                }
            }
            annualGraphDataGridView.ResumeLayout();
        }

        /// <summary>
        /// This is an exact type test, so a subclass of MyImageCell does not count as drawable.
        /// </summary>
        private bool IsDrawAbleCell(DataGridViewCell cell)
        {
            return cell.GetType() == typeof(MyImageCell);
        }

        /// <summary>
        /// Appends a row by raising RowCount and hides it. The channel column shows the one-based
        /// event number, EventId + 1. The AnnualDetailData Tag is what marks the row as a detail
        /// row for the other methods.
        /// </summary>
        private DataGridViewRow AddChildRow(AnnualDetailData details)
        {
            annualGraphDataGridView.RowCount += 1;
            int id = annualGraphDataGridView.RowCount - 1;
            DataGridViewRow child = annualGraphDataGridView.Rows[id];
            child.Visible = false; 
            child.Cells[COLUMN_NAME_CHANNEL].Value = string.Format("{0}", details.EventId + 1);
            child.DefaultCellStyle.BackColor = Color.FromArgb(217, 218, 219);
            child.Tag = details;
            return child;
        }

        /// <summary>
        /// Parent rows are skipped. A detail row loses its old images and then gets its event's
        /// icons again from the data stored in its Tag.
        /// </summary>
        private void UpdateChildRow(int rowIndex)
        {
            if (IsParentRow(rowIndex))
            {
                return;
            }
            annualGraphDataGridView.SuspendLayout();
            AnnualDetailData details = (AnnualDetailData)annualGraphDataGridView.Rows[rowIndex].Tag;
            RemoveEmptyImagesInGraphDataGridViewRowByAnnualTab(rowIndex);
            UpdateEventIcons(annualGraphDataGridView.Rows[rowIndex], details.StartingColumn, details.EndingColumn, details.Event, details.EventId);
            annualGraphDataGridView.ResumeLayout();
        }

        /// <summary>
        /// Expects a non-null Tag. A parent row of a channel without events keeps a null Tag, and
        /// reading its type throws NullReferenceException.
        /// </summary>
        private bool IsParentRow(int rowIndex)
        {
            return annualGraphDataGridView.Rows[rowIndex].Tag.GetType() != typeof(AnnualDetailData);
        }

        /// <summary>
        /// Appends the channel's row with a white background and an image-free graph, and registers
        /// it in ChannelParentRowMapping. A channel that is already registered makes Add throw
        /// ArgumentException.
        /// </summary>
        private DataGridViewRow AddParentRow(int channel, string name)
        {
            annualGraphDataGridView.RowCount += 1;
            DataGridViewRow parent = annualGraphDataGridView.Rows[annualGraphDataGridView.RowCount - 1];
            parent.Cells[COLUMN_NAME_CHANNEL].Value = name;
            RemoveEmptyImagesInGraphDataGridViewRow(annualGraphDataGridView, parent.Index);
            parent.DefaultCellStyle.BackColor = Color.White;
            ChannelParentRowMapping.Add(channel, parent);
            return parent;
        }

        /// <summary>
        /// The parent row always gets the icons, so it shows all events of its channel. The child
        /// list in the Tag is created on first use. A null child only draws the icons.
        /// </summary>
        private void UpdateParentRow(DataGridViewRow parent, DataGridViewRow child, int startingColumn, int endingColumn, Event currentEvent, int idx)
        {
            UpdateEventIcons(parent, startingColumn, endingColumn, currentEvent, idx);
            if (child == null)
            {
                return;
            }
            if (parent.Tag == null)
            {
                parent.Tag = new List<DataGridViewRow>();
            }
            ((List<DataGridViewRow>)parent.Tag).Add(child);
        }

        private static bool IsChannelActive(int[] channelArray, int i)
        {
            return 0 != channelArray[i];
        }

        /// <summary>
        /// The array has one slot per channel of the used timer. For channel 0 the event's own
        /// channel array is copied, and CopyTo throws if that array is longer than TotalChannels.
        /// </summary>
        private static int[] GetChannelArray(int channel, Event currentEvent)
        {
            int[] channelArray = new int[Program.usedTimer.TotalChannels];
            if (channel != 0)
            {
                channelArray[0] = channel;
            }
            else
            {
                currentEvent.channel.CopyTo(channelArray);
            }
            return channelArray;
        }

        /// <summary>
        /// Puts the icons for the event type into the start and end cells, tagged with the
        /// one-based event number idx + 1. Both cells must be MyImageCell, or the casts throw.
        /// </summary>
        private void UpdateEventIcons(DataGridViewRow row, int startingColumn, int endingColumn, Event currentEvent, int idx)
        {
            MyImageCell endCell;
            MyImageCell startCell;
            System.TimeSpan startingTime = new System.TimeSpan(currentEvent.startingHour, currentEvent.startingMinute, 0);
            System.TimeSpan endingTime = new System.TimeSpan(currentEvent.endingHour, currentEvent.endingMinute, 0);
            // Set when start and end share one column but the start is later, for example 10:04
            // and 10:01 if both times fall into one column. The flag is passed on to
            // FillSpaceBetweenEvent.
            bool sameDay = startingColumn == endingColumn && startingTime > endingTime;

            // startCell is the cell at the starting column and endCell is the cell at the ending
            // column. ON, PULSE and CYCLE_ON images therefore go to the start time's column.
            startCell = (MyImageCell)row.Cells[startingColumn];
            bool isDetailRow = IsRowADetailRow(row);

            endCell = (MyImageCell)row.Cells[endingColumn];
            switch (currentEvent.id)
            {
                case PROGRAM_ID.ON_OFF:
                    startCell.ImageAdd(PAINT_ID.ON, idx + 1, currentEvent.id);
                    endCell.ImageAdd(PAINT_ID.OFF, idx + 1, currentEvent.id);
                    break;
                case PROGRAM_ID.PULSE:
                    startCell.ImageAdd(PAINT_ID.PULSE, idx + 1, currentEvent.id);
                    break;
                case PROGRAM_ID.CYCLE:
                    startCell.ImageAdd(PAINT_ID.CYCLE_ON, idx + 1, currentEvent.id);
                    endCell.ImageAdd(PAINT_ID.CYCLE_OFF, idx + 1, currentEvent.id);
                    break;
                // An OFF event puts an OFF icon in both its start cell and its end cell.
                case PROGRAM_ID.OFF:
                    startCell.ImageAdd(PAINT_ID.OFF, idx + 1, currentEvent.id);
                    endCell.ImageAdd(PAINT_ID.OFF, idx + 1, currentEvent.id);
                    break;
            }
            if (!isDetailRow)
            {
                startCell = (MyImageCell)row.Cells[startingColumn];
            }
            // A pulse has only a start icon and no span. Every other type gets the cells between
            // its start and end filled.
            if (PROGRAM_ID.PULSE != currentEvent.id)
            {
                FillSpaceBetweenEvent(startCell.RowIndex, startCell.ColumnIndex, endCell.RowIndex, endCell.ColumnIndex, true, annualGraphDataGridView, sameDay);
            }
        }

        /// <summary>
        /// Adds a table row for each annual event of the channel that has no row with its one-based
        /// number yet. For a pulse, the stored ending time is first recalculated from the start and
        /// the pulse length. Cycle events pass both durations, and other events pass nulls, which
        /// show as midnight. repeat is 1 only for SINGLEDAY_ANNUAL events.
        /// </summary>
        private void AnnualTableDataGridViewShowLoadedEvents(int channel)
        {
            int next = 0;
            while ((next = eventMng.EventGetNext(channel, next, eventMng.annualEvents)) >= 0)
            {
                Event currentEvent = eventMng.annualEvents[next];

                // The local pulseHour hides the field of the same name, so the field is not
                // changed here.
                int? pulseDay, pulseSec , pulseMin , pulseHour , cycleSec , cycleMin , cycleHour , cycleDay;
                if (PROGRAM_ID.PULSE == currentEvent.id)
                {
                    pulseDay = currentEvent.pulseDay;
                    pulseSec = currentEvent.pulseSecond;
                    pulseMin = currentEvent.pulseMinute;
                    pulseHour = currentEvent.pulseHour;
                    // The pulse end is derived from the start plus the pulse length and written
                    // back into the stored event. For example, start 23:50 with a pulse of 0 h 20
                    // min gives minute 70 % 60 = 10 and hour (23 + 0) % 24 + 70 / 60 = 24. The
                    // third line below wraps that to 00:10.
                    currentEvent.endingMinute = (currentEvent.startingMinute + (int)pulseMin) % 60;
                    currentEvent.endingHour = (currentEvent.startingHour + (int)pulseHour) % 24 + ((currentEvent.startingMinute + (int)pulseMin) / 60);
                    currentEvent.endingHour = currentEvent.endingHour % 24;
                    cycleSec = null; cycleMin = null; cycleHour = null; cycleDay = null;
                }
                else if (PROGRAM_ID.CYCLE == currentEvent.id)
                {
                    pulseDay = currentEvent.pulseDay;
                    pulseSec = currentEvent.pulseSecond;
                    pulseMin = currentEvent.pulseMinute;
                    pulseHour = currentEvent.pulseHour;

                    cycleSec = currentEvent.cycleSecond;
                    cycleMin = currentEvent.cycleMinute;
                    cycleHour = currentEvent.cycleHour;
                    cycleDay = currentEvent.cycleDay;
                }
                else
                {
                    pulseDay = null;
                    pulseSec = null;
                    pulseMin = null;
                    pulseHour = null;

                    cycleSec = null;
                    cycleMin = null;
                    cycleHour = null;
                    cycleDay = null;

                }
                // rowIndex ends at RowCount - 1 only when no row holds the number next + 1. An
                // empty table also reaches -1 == -1 and adds the row. Example: rows numbered 1 and
                // 2 with next 2 give rowIndex 1, so the row is added. With next 1 the match at row
                // 1 leaves rowIndex 0, so nothing is added.
                int rowIndex=-1;
                for (int i = 0; i < annualTableDataGridView.RowCount; i++)
                {
                    if (Convert.ToInt32(annualTableDataGridView.Rows[i].Cells[0].Value) == next + 1)
                    {
                        break;
                    }
                    rowIndex = i;
                }
                if (rowIndex == annualTableDataGridView.RowCount - 1)
                {
                    AnnualTableDataGridViewRowAdd(next + 1, currentEvent.ToString(),
                                        currentEvent.startingHour, currentEvent.startingMinute,
                                        currentEvent.endingHour, currentEvent.endingMinute,
                                        pulseDay, pulseHour, pulseMin, pulseSec, 
                                        cycleDay, cycleHour, cycleMin, cycleSec, 
                                        currentEvent.startingWeekday,(currentEvent.type == PROGRAM_TYPE.SINGLEDAY_ANNUAL)? 1: 0);
                }
                ++next;
            }
            // Resized once after all rows are in, on top of the resize in AddRowInAnnualTable.
            ResizeTable(annualTableDataGridView);
        }
    }
}
