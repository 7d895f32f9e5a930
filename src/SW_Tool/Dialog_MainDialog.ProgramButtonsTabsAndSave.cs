/*
 * Handles the main window's program-entry buttons, tab switching and session saving. The pulse,
 * cycle and off buttons and menu items first undo any pending cell through RepaintOrDeleteCell.
 * They then reset the weekly, annual and holiday pages, draw the matching buttons flat, put an
 * icon cursor on the graph grids and record the chosen program in eventMng.currentProgram.
 * Switching a program or channel tab drops the pending cell held in first, resets the active page
 * and reloads its events for the channel number parsed from the tab text, with the all-channels
 * tab mapping to 0. SaveToFile writes configuration, icons, channel names and events through a
 * SessionWriter, and the save, save-as and open handlers act on the DialogResult it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {
        /// <summary>
        /// When insertEvent is true this arms pulse entry: after the reset, the pulse button on
        /// each of the three pages is drawn flat with the button face colour, and pulseButton_Click
        /// reads that flat state back. With insertEvent false, only the undo, the page resets and
        /// the checkbox refresh run.
        /// </summary>
        void PulseNewProgram(bool insertEvent, bool cancelPrevious)
        {
            if (cancelPrevious)
            {
                RepaintOrDeleteCell();
            }

            WeeklyTabPageReset();
            AnnualTabPageReset(false, insertEvent);
            HolidayTabPageReset();

            if (insertEvent)
            {
                this.pulseButtonAnnual.BackColor = SystemColors.ButtonFace;
                this.pulseButtonAnnual.FlatStyle = FlatStyle.Flat;
                this.pulseButton.BackColor = SystemColors.ButtonFace;
                this.pulseButton.FlatStyle = FlatStyle.Flat;
                this.buttonHolidayPulse.BackColor = SystemColors.ButtonFace;
                this.buttonHolidayPulse.FlatStyle = FlatStyle.Flat;
                // Each grid gets its own Cursor, built from the icon file under
                // Program.imagesPath; the constructor throws if that file cannot be read.
                this.annualGraphDataGridView.Cursor = new Cursor(Program.imagesPath + "buttonpulse_16x16-16x16.ico");
                this.weeklyGraphDataGridView.Cursor = new Cursor(Program.imagesPath + "buttonpulse_16x16-16x16.ico");
                this.dataGridViewHolidayGraph.Cursor = new Cursor(Program.imagesPath + "buttonpulse_16x16-16x16.ico");

                eventMng.currentProgram = PROGRAM_ID.PULSE;
                // Clears the cell reference that GraphDataGridViewCellDelete receives elsewhere,
                // so no earlier cell carries into the new pulse entry; the cycle and off paths
                // leave it as it is.
                first = null;
            }

            // The channel shown is SelectedIndex + 1, so the first channel tab (index 0) is
            // channel 1.
            flagToUpdatechannels = false;
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, weeklyChannelCheckBox, true);
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, annualChannelCheckBox, true);
        }

        private void pulseButton_Click(object sender, EventArgs e)
        {
            // insertEvent is true when any of the three pulse buttons is not flat. A click while
            // all three are already flat passes false, so it only undoes the pending cell and
            // resets the pages.
            PulseNewProgram((FlatStyle.Flat != pulseButton.FlatStyle) ||
                            (FlatStyle.Flat != pulseButtonAnnual.FlatStyle) ||
                            (FlatStyle.Flat != buttonHolidayPulse.FlatStyle), true);
        }

        internal void pulseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item always passes true, so it arms pulse entry whatever the buttons'
            // state.
            PulseNewProgram(true, true);
        }

        /// <summary>
        /// Same sequence as PulseNewProgram, with the cycle buttons and cursor and
        /// PROGRAM_ID.CYCLE; unlike the pulse path it leaves first untouched.
        /// </summary>
        void CycleNewProgram(bool insertEvent, bool cancelPrevious)
        {
            if (cancelPrevious)
            {
                RepaintOrDeleteCell();
            }

            WeeklyTabPageReset();
            AnnualTabPageReset(false, insertEvent);
            HolidayTabPageReset();

            if (insertEvent)
            {
                this.cycleButtonAnnual.BackColor = SystemColors.ButtonFace;
                this.cycleButtonAnnual.FlatStyle = FlatStyle.Flat;
                this.cycleButton.BackColor = SystemColors.ButtonFace;
                this.cycleButton.FlatStyle = FlatStyle.Flat;
                this.buttonHolidayCycle.BackColor = SystemColors.ButtonFace;
                this.buttonHolidayCycle.FlatStyle = FlatStyle.Flat;
                this.annualGraphDataGridView.Cursor = new Cursor(Program.imagesPath + "buttoncycle_16x16-16x16.ico");
                this.weeklyGraphDataGridView.Cursor = new Cursor(Program.imagesPath + "buttoncycle_16x16-16x16.ico");
                this.dataGridViewHolidayGraph.Cursor = new Cursor(Program.imagesPath + "buttoncycle_16x16-16x16.ico");
                eventMng.currentProgram = PROGRAM_ID.CYCLE;
            }

            flagToUpdatechannels = false;
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, weeklyChannelCheckBox, true);
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, annualChannelCheckBox, true);

        }

        private void cycleButton_Click(object sender, EventArgs e)
        {
            // Same toggle test as the pulse button: a second click while all three cycle buttons
            // are flat passes false.
            CycleNewProgram((FlatStyle.Flat != cycleButton.FlatStyle) ||
                            (FlatStyle.Flat != cycleButtonAnnual.FlatStyle) ||
                            (FlatStyle.Flat != buttonHolidayCycle.FlatStyle), true);
        }

        internal void cycleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always arms cycle entry, with no toggle.
            CycleNewProgram(true, true);
        }
        /// <summary>
        /// Only the holiday and annual pages take part: just their off buttons are flattened and
        /// just their grids get the off cursor. The checkbox refresh uses the holiday and annual
        /// arrays rather than the weekly one.
        /// </summary>
        void OffNewProgram(bool insertEvent, bool cancelPrevious)
        {
            if (cancelPrevious)
            {
                RepaintOrDeleteCell();
            }

            WeeklyTabPageReset();
            AnnualTabPageReset(false, insertEvent);
            HolidayTabPageReset();
            if (insertEvent)
            {
                this.buttonHolidayOff.BackColor = System.Drawing.SystemColors.ButtonFace;
                this.buttonHolidayOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.buttonAnnualOff.BackColor = System.Drawing.SystemColors.ButtonFace;
                this.buttonAnnualOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.dataGridViewHolidayGraph.Cursor = new Cursor(Program.imagesPath + "off-16x16.ico");
                this.annualGraphDataGridView.Cursor = new Cursor(Program.imagesPath + "off-16x16.ico");

                eventMng.currentProgram = PROGRAM_ID.OFF;
            }

            flagToUpdatechannels = false;
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, holidayChannelCheckBox, true);
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, annualChannelCheckBox, true);
        }

        private void offButton_Click(object sender, EventArgs e)
        {
            // The toggle is decided from the clicked button alone. The handler must be attached
            // only to Button controls, because "as" yields null for any other sender and reading
            // FlatStyle on it would throw.
            OffNewProgram(!(sender as Button).FlatStyle.Equals(FlatStyle.Flat), true);
        }

        internal void offToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always arms off entry, with no toggle.
            OffNewProgram(true, true);
        }

        #region handlers
        /// <summary>
        /// Chooses between two ways of clearing the pending cell. When cellAlreadyUsed is set, the
        /// cell stays and the active page's stored events are reloaded to repaint it. Otherwise the
        /// cell is deleted through GraphDataGridViewCellDelete(ref first). The page is found by
        /// comparing the tab text with the localized page names, and any tab other than weekly or
        /// holiday, astro included, takes the annual branch.
        /// </summary>
        void RepaintOrDeleteCell()
        {
            if (cellAlreadyUsed)
            {
                cellAlreadyUsed = false; // flag to drop the cell when the action button pressed
                if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage)
                {
                    RemoveEmptyImagesInGraphDataGridView(weeklyGraphDataGridView, weeklyGraphDataGridView.RowCount);
                    WeeklyGraphDataGridViewShowLoadedEvents(channelsTabControl.SelectedIndex + 1, true);
                }
                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_holidayTabPage)
                {
                    RemoveEmptyImagesInGraphDataGridView(dataGridViewHolidayGraph, dataGridViewHolidayGraph.RowCount);
                    holidayGraphDataGridViewShowLoadedEvents(channelsTabControl.SelectedIndex + 1, true);
                }
                else
                {
                    // The channel id is 0 on the all-channels tab; otherwise it is the second
                    // space-separated word of the tab text, e.g. "CH 3" or "CH 3 - Pump" gives 3.
                    // A tab text without a numeric second word makes this throw.
                    int id = channelsTabControl.SelectedTab.Text.Equals(Program.languageMng.g11n_AllChannels) ? 0 : Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);
                    ReloadAnnualGraphData(id);
                }
            }
            else
            {
                GraphDataGridViewCellDelete(ref first);
            }
        }

        /// <summary>
        /// Runs on every program tab switch. It re-lays out the page, drops the pending cell,
        /// removes the all-channels tab if it is last, resets the newly selected page and adds the
        /// all-channels tab back only for the annual page. It ends by calling the channel handler
        /// to reload events.
        /// </summary>
        private void programsTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            newEventToolStripMenuItem.Enabled = true;
            offToolStripMenuItem.Visible = false;
            flagToUpdatechannels = false;

            if(programsTabControl.TabCount > 0)
            {
                TabPage tp = programsTabControl.SelectedTab;
                // Only the first TableLayoutPanel on the page is resized, through its SizeChanged
                // handler called with null arguments.
                foreach (Control c in tp.Controls)
                {
                    if (c is TableLayoutPanel)
                    {
                        TableLayoutPanel_SizeChanged(c, null);
                        break;
                    }
                }
                GraphDataGridViewCellDelete(ref first);
                // The holiday array is the default for a tab that matches none of the names below.
                CheckBox[] checkbox = holidayChannelCheckBox;
                // Remove the previous "ALL" tab channel added
                if (channelsTabControl.TabPages[channelsTabControl.TabPages.Count - 1].ToString().Contains(Program.languageMng.g11n_AllChannels))
                {
                    // The all-channels tab is always appended last, so only the last page is
                    // checked; the text of a TabPage appears in its ToString output.
                    channelsTabControl.TabPages.RemoveAt(channelsTabControl.TabPages.Count - 1);
                }

                if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage)
                {
                    WeeklyTabPageReset();
                    checkbox = weeklyChannelCheckBox;
                }
                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_annualTabPage)
                {
                    AnnualTabPageReset(false);
                    checkbox = annualChannelCheckBox;
                    // A timer with a single channel tab gets no all-channels tab. When it is added
                    // at the end, the check above finds it on the next switch.
                    if (channelsTabControl.TabCount > 1)
                    {
                        channelsTabControl.TabPages.Add(Program.languageMng.g11n_AllChannels);
                    }
                    // On the annual page the off menu item shows only when the timer reports
                    // annualOffCmd.
                    offToolStripMenuItem.Visible = Program.usedTimer.annualOffCmd;
                }
                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_astroTabPage)
                {
                    AstroTabPageReset();
                    checkbox = astroChannelCheckBox;
                    // The astro page does not allow new events from the menu.
                    newEventToolStripMenuItem.Enabled = false;
                }
                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_holidayTabPage)
                {
                    HolidayTabPageReset();
                    checkbox = holidayChannelCheckBox;
                    offToolStripMenuItem.Visible = true;
                }
                ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, checkbox, true);
                programsTabControl.Update();
                // The handler is called directly with null arguments to reload the events; this
                // must come after the all-channels tab has been removed or added so that the
                // selected channel tab is current.
                channelsTabControl_SelectedIndexChanged(null, null);
                Program.errorMng.WriteLog("programsTabControl_SelectedIndexChanged: " + programsTabControl.SelectedTab.Text);
            }
        }

        /// <summary>
        /// Reloads the active page for the selected channel. It shows a wait cursor and the loading
        /// status, restores both at the end, and does nothing but the collection below when there
        /// are no channel tabs.
        /// </summary>
        private void channelsTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(channelsTabControl.TabCount > 0)
            {
                // Clearing the flag first means the pending cell is deleted rather than kept.
                cellAlreadyUsed = false;
                GraphDataGridViewCellDelete(ref first);
                Cursor p = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                this.toolStripStatusLabelAppState.Text = Program.languageMng.messages_loading;

                weeklyGraphDataGridView.Refresh();
    
                // Same parsing as RepaintOrDeleteCell: 0 for all channels, else the number in the
                // second word of the tab text.
                int id = channelsTabControl.SelectedTab.Text.Equals(Program.languageMng.g11n_AllChannels) ? 0 : Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);

                CheckBox[] checkbox = holidayChannelCheckBox;
                flagToUpdatechannels = false;
                newEventToolStripMenuItem.Enabled = true;

                if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage)
                {
                    WeeklyTabPageReset();
                    RemoveEmptyImagesInGraphDataGridView(weeklyGraphDataGridView, weeklyGraphDataGridView.RowCount);
                    TableDataGridViewClear(weeklyTableDataGridView);
                    checkbox = weeklyChannelCheckBox;
                    // Here the loader receives false, while RepaintOrDeleteCell passes true for
                    // the same page.
                    WeeklyGraphDataGridViewShowLoadedEvents(id, false);
                }
                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_annualTabPage)
                {
                    AnnualTabPageReset(false);
                    // The annual page reloads its table, then the graph, then the table events, in
                    // that order.
                    ReloadTableDataGrid();
                    ReloadAnnualGraphData(id);
                    AnnualTableDataGridViewShowLoadedEvents(id);
                    checkbox = annualChannelCheckBox;
                }
                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_astroTabPage)
                {
                    AstroTabPageReset();
                    TableDataGridViewClear(astroTableDataGridView);
                    AstroTableDataGridViewShowLoadedEvents(id);
                    checkbox = astroChannelCheckBox;
                    newEventToolStripMenuItem.Enabled = false;
                }
                else
                {
                    HolidayTabPageReset();
                    RemoveEmptyImagesInGraphDataGridView(dataGridViewHolidayGraph, dataGridViewHolidayGraph.RowCount);
                    TableDataGridViewClear(dataGridViewHolidayTable);
                    checkbox = holidayChannelCheckBox;
                    holidayGraphDataGridViewShowLoadedEvents(id, false);
                }
                // Unlike the button paths, which use SelectedIndex + 1, this passes the parsed id,
                // so the all-channels tab shows channel 0.
                ChannelCheckBoxShow(new List<int>() { id }, checkbox, true);
                Program.errorMng.WriteLog("channelsTabControl_SelectedIndexChanged: " + ((channelsTabControl.TabCount > 0) ? this.channelsTabControl.SelectedTab.Text : "none"));
                this.Cursor = p;
                this.toolStripStatusLabelAppState.Text = Program.languageMng.messages_ready;
            }
            // Runs a full collection and waits for finalizers after every call, including when
            // there are no tabs.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        #endregion

        /// <summary>
        /// Sets the time resolution of a graph grid by showing only every divider-th column: column
        /// i is visible when i % divider == 0. For example, index 2 gives divider 3, so columns 0,
        /// 3, 6 and so on stay. If divider 12 is one hour, as the case comments say, dividers 6, 3
        /// and 1 show every 30, 15 and 5 minutes. The grid must have at least
        /// GRAPH_DATAGRIDVIEW_COLUMNS columns.
        /// </summary>
        void ResolutionDomainUpDown_SelectedItemChanged(DomainUpDown sender, DataGridView dgv)
        {
            Cursor p = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            this.toolStripStatusLabelAppState.Text = Program.languageMng.messages_loading;
            // Repaints before the loop so that the wait cursor and loading text are visible while
            // the columns change.
            Refresh();
            int divider = 0;
            switch (sender.SelectedIndex)
            {
                case 1:
                    divider = 6;
                    break;
                case 2:
                    divider = 3;
                    break;
                case 3:
                    divider = 1;
                    break;
                case 0: // 1 h resolution
                // Manual resolution and any unknown index both fall back to the hourly divider.
                case 4: // manual resolution
                default: // 1 h resolution
                    divider = 12;
                    break;
            }
            for (int i = 0; i < GRAPH_DATAGRIDVIEW_COLUMNS; ++i)
            {
                dgv.Columns[i].Visible = (i % divider) == 0;
            }
            Program.errorMng.WriteLog("ResolutionDomainUpDown_SelectedItemChanged: " + sender.Text);
            this.Cursor = p;
            this.toolStripStatusLabelAppState.Text = Program.languageMng.messages_ready;
        }

        private void customizeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives the shared imagesForChannelTab list from the configuration.
            Dialog_CustomizeIcons dialog_customizeIcons = new Dialog_CustomizeIcons(Program.configMng.imagesForChannelTab);
            dialog_customizeIcons.ShowDialog();
        }
        
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About aboutDialog = new About();
            aboutDialog.ShowDialog();
        }

        private void logoPictureBox_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the configured link with the shell; any failure is logged and shown with
                // the full exception text instead of being thrown.
                Process.Start(Program.configMng.companyLink);
            }
            catch (Exception ex)
            {
                string msg = "logoPictureBox_Click: " + ex.ToString();
                Program.errorMng.WriteLog(msg);
                MessageBox.Show(msg);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.errorMng.WriteLog("Program will be end, User have clicked exit button");
            // Close raises the form's closing events, as any other close of the window does.
            this.Close();
        }

        private void changeLanguageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dialog_ChangeLanguage languageDialog = new Dialog_ChangeLanguage(Program.configMng.language);
            // Only OK applies the change: the title and control texts are refreshed and the
            // channel page is reloaded in the new language.
            if (DialogResult.OK == languageDialog.ShowDialog())
            {
                WindowSetTitle();
                UpdateControls();
                channelsTabControl_SelectedIndexChanged(null, null);
                // The language is written into the session file, so the program is marked unsaved.
                fileSaved = false;
            }
        }

        private void priorityLevelNumericUpDown_ValueChanged(object sender, EventArgs e)
        {

        }

        public void SetNewIcon(int channel, string file)
        {
            // Builds the "CH n" label whose second word the string overload parses back to n.
            SetNewIcon("CH " + channel, file);
        }
        /// <summary>
        /// The channel label must carry its number as the second word. The channel is first removed
        /// from every icon entry, then added to the first entry whose FileName equals file; a file
        /// that matches no entry leaves the channel without an icon. Then the tab whose text is the
        /// label, or starts with "label -", gets the image. For example, "CH 3" matches "CH 3 -
        /// Pump" but not "CH 30".
        /// </summary>
        public void SetNewIcon(string channel, string file)
        {
            // remove this channel in list
            foreach (AssignedIconToChannel iconEntry in Program.configMng.imagesForChannelTab)
            {
                iconEntry.ChannelRemove(Int32.Parse(channel.Split()[1]));
            }
            // Add this str to image
            foreach (AssignedIconToChannel iconEntry in Program.configMng.imagesForChannelTab)
            {
                if (iconEntry.FileName == file)
                {
                    iconEntry.ChannelAdd(Int32.Parse(channel.Split()[1]));
                    break;
                }
            }

            // update channels tab
            if (channelsTabControl.ImageList == null)
            {
                // A new 8-bit, 16x16 image list is created only the first time an icon is
                // assigned.
                System.ComponentModel.IContainer components = new System.ComponentModel.Container();          
                this.channelsTabControl.ImageList = new ImageList(components);
                this.channelsTabControl.ImageList.ColorDepth = ColorDepth.Depth8Bit;
                this.channelsTabControl.ImageList.ImageSize = new Size(16, 16);
                this.channelsTabControl.ImageList.TransparentColor = Color.Transparent;
            }
            // The loop runs up to TotalChannels and expects at least that many tab pages.
            for (int i = 0; i < Program.usedTimer.TotalChannels; i++)
            {
                if ((channelsTabControl.TabPages[i].Text == channel) ||
                    (channelsTabControl.TabPages[i].Text.StartsWith(string.Format("{0} -", channel))))
                {
                    if (null != file)
                    {
                        // The file is loaded from disk and appended on every assignment, so the
                        // list grows by one image per call; Image.FromFile throws if the file
                        // cannot be read.
                        channelsTabControl.ImageList.Images.Add(Image.FromFile(file));
                        // The image just appended is at index Count - 1.
                        channelsTabControl.TabPages[i].ImageIndex = channelsTabControl.ImageList.Images.Count - 1;
                    }
                    else
                    {
                        // An index of -1 removes the image from the tab.
                        channelsTabControl.TabPages[i].ImageIndex = -1;
                    }
                    break;
                }
            }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WeeklyTabPageReset();
            // The weekly page is reset before a new timer is chosen.
            SelectNewTimer(false);
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Chooses whether to write, then writes. With no event manager or no events the result is
        /// No at once. With ask set, the user answers a Yes/No/Cancel prompt. With ask clear and
        /// dontSave set, the result is No. Otherwise it is Yes. Only Yes reaches the file step,
        /// which uses the remembered file name or asks for one.
        /// </summary>
        public DialogResult SaveToFile(bool ask, string caption, bool dontSave)
        {
            DialogResult yn = DialogResult.Yes;
            if(null == eventMng || eventMng.Empty)
            {
                yn = DialogResult.No;
            }
            else
            {
                if (ask)
                {
                    yn = MessageBox.Show(Program.languageMng.messages_saveProgram, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                else if (dontSave)
                {
                    yn = DialogResult.No;
                }
            }

            if (DialogResult.Yes == yn)
            {
                Welnodex.SessionWriter writer = null;
                try
                {
                    string fileName = string.Empty;
                    // An empty savedFileName forces the file dialog; save-as clears the name to
                    // get that behaviour.
                    if (string.IsNullOrEmpty(savedFileName))
                    {
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Filter = "swp " + Program.languageMng.g11n_Files + " (*.swp)|*.swp";
                        saveFileDialog1.RestoreDirectory = true;

                        // The dialog's own result replaces Yes, so a dismissed dialog returns
                        // Cancel and nothing is written.
                        yn = saveFileDialog1.ShowDialog();
                        fileName = saveFileDialog1.FileName;
                    }
                    else
                    {
                        fileName = savedFileName;
                        yn = DialogResult.OK;
                    }

                    if (DialogResult.OK == yn)
                    {
                        // The XMLVERSION setting is passed in with the file name.
                        writer = new Welnodex.SessionWriter(fileName, Properties.Settings.Default.XMLVERSION);
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.PROJECTNAME, Program.configMng.projectName);
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.CREATOR, Program.configMng.creator);
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.LANGUAGE, Program.configMng.language);
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.ID, Program.usedTimer.PrettyPrint());
                        // The first argument is a description stored with the entry, before the
                        // element and its value.
                        writer.WriteEntry("time format: True->24h; False->am/pm", Welnodex.Session.ELEMENT_IDX.TF, Program.configMng.timeFormat24h.ToString());
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.TZ, Program.configMng.gmt.ToString());
                        // The DST entry is five two-digit hex fields: type, start month, start
                        // day, end month and end day. For example, type 1 running from 25 March to
                        // 28 October gives "01,03,19,0A,1C".
                        writer.WriteEntry("Dayligth Saving Time: Type,StartMonth,StartDay,EndMonth,EndDay",
                                            Welnodex.Session.ELEMENT_IDX.DST,
                                            ((byte)Program.configMng.DSTSet).ToString("X2") + "," +
                                            Program.configMng.DSTStart.Month.ToString("X2") + "," +
                                            Program.configMng.DSTStart.Day.ToString("X2") + "," +
                                            Program.configMng.DSTEnd.Month.ToString("X2") + "," +
                                            Program.configMng.DSTEnd.Day.ToString("X2")
                                            );
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.FDOW, (Program.configMng.firstDayOfWeek).ToString());
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.COUNTRYHOLIDAY, Program.configMng.holidayCountry.ToString());
                        // Longitude uses four hex digits and latitude two, each followed by ",00";
                        // for example, 12 degrees of longitude gives "000C,00".
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.LONGITUDE, Program.configMng.longitudeDegrees.ToString("X4") + ",00");
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.LATITUDE, Program.configMng.latitudeDegrees.ToString("X2") + ",00");
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.CITY, Program.configMng.astroCity);

                        // Priority values are stored as hex numbers joined by commas.
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.PRIORITYTABLE, Welnodex.ParsingUtils.Int32ArrayToHexString(Program.configMng.priorityValues, ","));

                        // icons
                        writer.WriteStartElement(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.ICONS));
                        // Each icon entry becomes an ICON element: a CHANNEL attribute with its
                        // hex channel list, the file name and the image as hex text.
                        foreach (AssignedIconToChannel iconEntry in Program.configMng.imagesForChannelTab)
                        {
                            writer.WriteStartElement(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.ICON));
                            writer.WriteAttributeString(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.CHANNEL), Welnodex.ParsingUtils.Int32ArrayToHexString(iconEntry.Channels, ","));
                            writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.FILENAME, iconEntry.FileName);
                            writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.BINARY, iconEntry.ImageToHexString(false));
                            writer.WriteEndElement();// ICON
                        }
                        writer.WriteEndElement();// ICONS

                        // additional data
                        writer.WriteStartElement(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.CHANNELS));
                        // Each channel name becomes a CHANNEL element, with the key as an
                        // attribute and the name as its text.
                        foreach (KeyValuePair<string, string> var in Program.configMng.channelNames)
                        {
                            writer.WriteStartElement(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.CHANNEL));
                            writer.WriteAttributeString(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.KEY), var.Key);
                            writer.WriteString(var.Value);
                            writer.WriteEndElement();//CHANNEL
                        }
                        writer.WriteEndElement();//CHANNELS

                        // The events, serialized by the event manager, are the last entry.
                        writer.WriteEntry(Welnodex.Session.ELEMENT_IDX.EVENTS, eventMng.SaveToFile());

                        // The writer is closed here, so that a failure to write the rest of the
                        // file, as on a full disk, is caught below; the finally block closes only
                        // a writer that a failure left open.
                        Welnodex.SessionWriter written = writer;
                        writer = null;
                        written.Close();

                        FileInfo fInfo = new FileInfo(fileName);
                        // The file times are read after the file is written and closed.
                        Program.configMng.creationTime = fInfo.CreationTime;
                        Program.configMng.lastWriteTime = fInfo.LastWriteTime;
                        // Remembering the name lets later plain saves skip the dialog, and marking
                        // the file saved stops LoadDataFromFile from prompting.
                        savedFileName = fileName;
                        fileSaved = true;
                        Program.errorMng.WriteLog("SaveToFile: file: " + fileName + " is saved");
                    }
                }
                catch (Exception e)
                {
                    // A failed write is logged and told, and the result is Cancel, so that
                    // callers stop before the unsaved program is replaced or closed.
                    Program.errorMng.WriteLog("SaveToFile: " + e.Message);
                    MessageBox.Show(Program.languageMng.messages_operationFailed, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    yn = DialogResult.Cancel;
                }
                finally
                {
                    if (null != writer)
                    {
                        writer.Close();
                    }
                }
            }
            // Possible results are No, Cancel from the prompt, the dialog or a failed write, Yes
            // when the prompt was skipped, or OK from the file step.
            return yn;
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // With ask and dontSave both false, the program is written whenever there are events;
            // the caption is the menu text with its "&" accelerator markers removed.
            SaveToFile(false, Program.languageMng.mainDialog_saveToolStripMenuItem.Replace("&", ""), false);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveToFile(false, Program.languageMng.mainDialog_saveToolStripMenuItem.Replace("&", ""), false);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the remembered name so that SaveToFile shows the dialog. The old name is
            // restored on Cancel, which covers a dismissed dialog and a failed write.
            String savedFileNameTmp = savedFileName;
            savedFileName = string.Empty;
            if (DialogResult.Cancel == SaveToFile(false, Program.languageMng.mainDialog_saveAsToolStripMenuItem.Replace("&", ""), false))
            {
                savedFileName = savedFileNameTmp;
            }
        }
        /// <summary>
        /// Offers to save first: ask is true only when the program is unsaved, and with dontSave
        /// set an already saved program is not written again. Only Cancel stops the load. The
        /// result is whatever LoadFromFile reports, or false when either step is cancelled.
        /// </summary>
        bool LoadDataFromFile()
        {
            bool res = false;
            if (DialogResult.Cancel != SaveToFile(!fileSaved, Program.languageMng.initDialog_loadButton, true))
            {
                // The flag is set before the dialog opens, whatever the user then chooses.
                wasOpenDialogShowed = true;
                OpenFileDialog open = new OpenFileDialog();
                open.Filter = "swp " + Program.languageMng.g11n_Files + " (*.swp)|*.swp";
                open.FilterIndex = 3;
                open.RestoreDirectory = true;
                DialogResult yn = open.ShowDialog();
                if (DialogResult.OK == yn)
                {
                        res = LoadFromFile(open.FileName, false);
                }
            }
            return res;
        }

        private void open_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
    }
}
