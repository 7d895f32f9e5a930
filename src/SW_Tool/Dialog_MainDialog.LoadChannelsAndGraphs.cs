/*
 * Sets up the main form's startup and its program and channel layout. On load it builds the
 * create-new menu, then repeats a start dialog until a file is opened, a new program is set up for
 * a chosen timer, downloaded data is loaded, or the form is closed. Once a timer is known,
 * InitializeComponents rebuilds the program tabs, the per-channel check boxes and the 5-minute
 * graph grids, and ChannelsTabCreatePages adds one tab per channel. Toggling a channel check box
 * goes through cb_CheckedChanged to AddOrRemoveChannel, which edits the selected event's channel
 * list in eventMng. FillSpaceBetweenEvent paints the Linie image into empty graph cells between an
 * event's start and end. The methods share Program.usedTimer, Program.configMng, eventMng,
 * fileSaved and flagToUpdatechannels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {
        /// <summary>
        /// Load handler: hides the work area, builds menus, then runs the start-dialog loop.
        /// Nothing timer-specific is built until a branch of that loop succeeds.
        /// </summary>
        private void Dialog_MainDialog_Load(object sender, EventArgs e)
        {
            SetupWindow();

            // The tabs and status bar stay hidden while no program is loaded and are shown again
            // after the loop ends.
            programsTabControl.Hide();
            channelsTabControl.Hide();
            statusStrip1.Hide();

            // The create-new item gets a drop-down with the three program modes. Each mode calls
            // its handler on Program.mainDialog rather than on this.
            createNewMenuItem = new ToolStripMenuItem(Program.languageMng.g11n_CreateNewProgram + "...", Properties.Resources.add);
            createNewMenuItem.Font = new System.Drawing.Font("Arial", 10F);

            ContextMenuStrip contextMenuMode = new ContextMenuStrip();
            contextMenuMode.Font = new System.Drawing.Font("Arial", 10F);

            ToolStripMenuItem tsmiOnOff = null;
            tsmiOnOff = new ToolStripMenuItem(Program.languageMng.mainDialog_onOffToolStripMenuItem, Properties.Resources.buttonOnoff_55x16, Program.mainDialog.onOffToolStripMenuItem_Click);
            tsmiOnOff.ImageScaling = ToolStripItemImageScaling.None;
            contextMenuMode.Items.Add(tsmiOnOff);
            contextMenuMode.Items.Add(Program.languageMng.mainDialog_pulseToolStripMenuItem, Properties.Resources.Pulse, Program.mainDialog.pulseToolStripMenuItem_Click);
            contextMenuMode.Items.Add(Program.languageMng.mainDialog_cycleToolStripMenuItem, Properties.Resources.Cycle, Program.mainDialog.cycleToolStripMenuItem_Click);
            createNewMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            createNewMenuItem.DropDown = contextMenuMode;

            // The off item is only built and wired to offToolStripMenuItem_Click here; where it is
            // placed is decided elsewhere.
            holidayTS = new ToolStripMenuItem();
            holidayTS.Text = Program.languageMng.mainDialog_offToolStripMenuItem;
            holidayTS.Image = Properties.Resources.buttonOff;
            holidayTS.Click += new System.EventHandler(Program.mainDialog.offToolStripMenuItem_Click);
            holidayTS.Font = new System.Drawing.Font("Arial", 10F);

            CreateAndInitializeComponents();

            
            // Starting at Cancel makes the loop run at least once. Any branch that fails sets
            // Cancel, so the start dialog comes back.
            DialogResult result = DialogResult.Cancel;
            

            // The loop ends as soon as a branch leaves result at anything other than Cancel. That
            // includes a dialog returning a value no branch tests for, in which case no program is
            // set up.
            while (result == DialogResult.Cancel) 
            {
                Dialog_InitialDialog dialog = 
                    new Dialog_InitialDialog(Program.languageMng.availableLanguage, Program.configMng.language);

                // The menu texts are set both before and after ShowDialog, so the menu shows
                // Program.languageMng's strings as they are once the start dialog closes.
                fileToolStripMenuItem.Text = Program.languageMng.mainDialog_fileToolStripMenuItem;
                editToolStripMenuItem.Text = Program.languageMng.mainDialog_editToolStripMenuItem;
                optionsToolStripMenuItem.Text = Program.languageMng.mainDialog_optionsToolStripMenuItem;
                helpMenuToolStripMenuItem.Text = Program.languageMng.mainDialog_helpMenuToolStripMenuItem;

                result = dialog.ShowDialog();

                fileToolStripMenuItem.Text = Program.languageMng.mainDialog_fileToolStripMenuItem;
                editToolStripMenuItem.Text = Program.languageMng.mainDialog_editToolStripMenuItem;
                optionsToolStripMenuItem.Text = Program.languageMng.mainDialog_optionsToolStripMenuItem;
                helpMenuToolStripMenuItem.Text = Program.languageMng.mainDialog_helpMenuToolStripMenuItem;

                
                WindowSetTitle();

                //Load data from a file
                if (DialogResult.OK == result)
                {
                    // A failed file load turns into Cancel, which reopens the start dialog.
                    if (!LoadDataFromFile())
                    {
                        result = DialogResult.Cancel;
                    }
                }
                //Create new
                else if (DialogResult.Yes == result)
                {
                    // Program.usedTimer is overwritten with the dialog's selectedTimer even when
                    // the dialog is cancelled.
                    Dialog_SelectTimer timerDialog = new Dialog_SelectTimer(Program.usedTimer, false);
                    result = timerDialog.ShowDialog();
                    Program.usedTimer = timerDialog.selectedTimer;

                    if (result == DialogResult.OK && timerDialog.selectedTimer != null)
                    {
                        this.domainUpDownSunriseHour.Items.Clear();
                        this.domainUpDownSunsetHour.Items.Clear();

                        // Timers other than TOP_TIMER go through the TimerSettings dialog and use
                        // the OffsetValuesForV10 offsets. TOP_TIMER with an astro tab uses the
                        // OffsetValuesForTT offsets and asks for a location instead. TOP_TIMER
                        // without an astro tab keeps OK and leaves both offset lists empty.
                        if (TIMER_ID.TOP_TIMER != Program.usedTimer.timerID)
                        {
                            result = CallTimerSettings();
                            domainUpDownSunriseHour.Items.AddRange(OffsetValuesForV10);
                            domainUpDownSunsetHour.Items.AddRange(OffsetValuesForV10);
                        }
                        else if(Program.usedTimer.hasAstroTab)
                        {
                            domainUpDownSunriseHour.Items.AddRange(OffsetValuesForTT);
                            domainUpDownSunsetHour.Items.AddRange(OffsetValuesForTT);

                            Dialog_SelectLocation locationDialog = new Dialog_SelectLocation(Program.configMng.location, Program.usedTimer.name, Program.usedTimer.timerImage, fixedHolidaysfile);
                            result = locationDialog.ShowDialog();

                            if (DialogResult.OK == result)
                            {
                                // The location is stored only when the location dialog returns OK.
                                // Any other result falls through to the outer loop.
                                Program.configMng.location = locationDialog.location;
                            }
                        }
                    }

                    // The order matters here. AddIconToChannelsTab only sets icons on tabs that
                    // exist, so ChannelsTabCreatePages must run before it.
                    if (DialogResult.OK == result)
                    {
                        CreateManagerForTimer();
                        InitializeComponents(Program.usedTimer, null);
                        ChannelsTabCreatePages(Program.usedTimer.TotalChannels);
                        AddIconToChannelsTab();
                    }
                }
                //Receive data from Taxxi
                else if (DialogResult.Retry == result)
                {
                    // Each Retry reopens the download dialog. OK loads the received file from the
                    // local application path, and any other result becomes Cancel, back to the
                    // start dialog.
                    while (DialogResult.Retry == result)
                    {
                        Dialog_LoadFromTaxxi dialog_LoadFromTaxxi = new Dialog_LoadFromTaxxi();
                        result = dialog_LoadFromTaxxi.ShowDialog();
                        if (DialogResult.OK == result)
                        {                            
                            if (!LoadFromFile(Program.localApplicationPath + receivedFile, true))
                            {
                                result = DialogResult.Cancel;
                            }
                        }
                        else if(DialogResult.Retry != result)
                        {
                            result = DialogResult.Cancel;
                        }
                    }
                }
                //Receive data from Talento LAN+
                else if (DialogResult.Ignore == result)
                {
                    // Configuration comes first, then the download dialog repeats while it returns
                    // Retry. If the configuration dialog returns neither OK nor Cancel, that value
                    // leaves the outer loop as it is.
                    Dialog_Lan_preview_conf dialog_Lan_Configuration = new Dialog_Lan_preview_conf(Program.configMng.lanWorkgroupArray);
                    result = dialog_Lan_Configuration.ShowDialog();

                    if (DialogResult.OK == result)
                    {
                        result = DialogResult.Retry;
                        while (DialogResult.Retry == result)
                        {
                            Dialog_Lan_Download dialog_Lan_Download = new Dialog_Lan_Download(Program.configMng.lanWorkgroupArray);
                            result = dialog_Lan_Download.ShowDialog();
                        }

                        if (DialogResult.OK == result) 
                        {
                            if (!LoadFromFile(Program.localApplicationPath + receivedFile, true))
                            {
                                result = DialogResult.Cancel;
                            }
                        }
                    }
                }
                //for any other result, close the form.
                else
                {
                    // Close is requested, and result is set to OK only to leave the loop. The code
                    // after the loop still runs.
                    this.Close();
                    result = DialogResult.OK;
                }
            }

            programsTabControl.Show();
            channelsTabControl.Show();
            statusStrip1.Show();
            
            // The system-time timer and an empty fixed holiday list are set up only after a
            // program exists.
            timerSystemTime.Enabled = true;
            fixedHolidays = new List<DateRange>();
            menuStrip1.Renderer = new CustomMenuStripRenderer();
           Program.errorMng.WriteLog("Main Form created");
        }

        /// <summary>
        /// Shows TimerSettings. On OK it copies every setting into Program.configMng and resets the
        /// astro location combo boxes to the chosen country and city. Any other result is returned
        /// as Cancel, so the caller's loop shows the start dialog again.
        /// </summary>
        private DialogResult CallTimerSettings()
        {
            TimerSettings dialog = new TimerSettings(Program.usedTimer.hasAstroTab);
            DialogResult result = dialog.ShowDialog();

            if (DialogResult.OK == result)
            {
                Program.configMng.timeFormat24h = dialog.timeFormat24h;
                Program.configMng.DSTSet = dialog.dstType;
                Program.configMng.gmt = dialog.timeZone;
                Program.configMng.firstDayOfWeek = dialog.firstDayOfWeek;
                Program.configMng.DSTStart = dialog.StartingDate;
                Program.configMng.DSTEnd = dialog.EndingDate;
                Program.configMng.astroCountry = dialog.country;
                Program.configMng.astroCity = dialog.city;
                Program.configMng.longitudeDegrees = dialog.longitudeDegrees;
                Program.configMng.latitudeDegrees = dialog.latitudeDegrees;
                Program.configMng.projectName = dialog.projectName;
                Program.configMng.creator = dialog.creator;                
                ResetAstroLocationComboBoxes(dialog.country, dialog.city);
            }
            else
            {
                result = DialogResult.Cancel;
            }

            return result;
        }

        /// <summary>
        /// The close is aborted only when SaveToFile returns Cancel. The first argument asks about
        /// saving only when fileSaved is false, and the menu text is passed with its '&amp;'
        /// mnemonic markers removed.
        /// </summary>
        private void Dialog_MainDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = DialogResult.Cancel == SaveToFile(!fileSaved, Program.languageMng.mainDialog_saveToolStripMenuItem.Replace("&", ""),false);
        }

        /// <summary>
        /// Window setup that does not depend on a timer. Holidays are set up for the current
        /// calendar year.
        /// </summary>
        private void SetupWindow()
        {
            ProgramsTabCreateImages(Program.imagesPath);
            WindowSetTitle();
            SetUpHolidays(DateTime.Now.Year);
        }

        /// <summary>
        /// Rebuilds every program-tab control for the given timer. The wait cursor and the Refresh
        /// let the loading text paint before the slow work starts.
        /// </summary>
        private void InitializeComponents(WelnodexTimer timer, Event_Manager mng)
        {
            this.Cursor = Cursors.WaitCursor;
            toolStripStatusLabelAppState.Text = Program.languageMng.messages_loading;
            this.Refresh();
            ProgramsTabCreatePages(timer);
            UpdateControls();
            // Weekly boxes are rebuilt, then only channel 1 is shown checked. Astro boxes get no
            // CheckedChanged handler, so toggling them never edits events.
            ChannelCheckBoxInitialize(ref weeklyChannelCheckBox, weeklyChannelGroupBox, weeklyChannelCheckBox1, true);
            ChannelCheckBoxShow(new List<int> { 1 }, weeklyChannelCheckBox, true);
            ChannelCheckBoxInitialize(ref annualChannelCheckBox, annualChannelGroupBox, annualChannelCheckBox1, true);
            ChannelCheckBoxInitialize(ref astroChannelCheckBox, astroChannelGroupBox, astroChannelCheckBox1, false);
            ChannelCheckBoxInitialize(ref holidayChannelCheckBox, groupBoxHolidayChannel, checkBoxHoliday, true);

            savedFileName = string.Empty;

            forDIGIToolStripMenuItem.Visible = !String.IsNullOrEmpty(Program.languageMng.mainDialog_FormatDIGIToolStripMenuItem);
            forTTToolStripMenuItem.Visible = !String.IsNullOrEmpty(Program.languageMng.mainDialog_FormatTTToolStripMenuItem);

            GraphDataGridViewInitialize(weeklyGraphDataGridView, weeklyTableLayoutPanel);
            TableDataGridViewInitialize();

           // This pass runs over the weekly grid's rows right after they are created, before the
           // resolution is applied.
           RemoveEmptyImagesInGraphDataGridView(weeklyGraphDataGridView, weeklyGraphDataGridView.RowCount);
           TableDataGridViewClear(weeklyTableDataGridView);
            
            weeklyResolutionDomainUpDown.SelectedIndex = 0;
            // The handler is called directly, so the resolution setup does not depend on whether
            // setting the index raised the event.
            weeklyResolutionDomainUpDown_SelectedItemChanged(weeklyResolutionDomainUpDown, null);
            
            timerTypeLabel.Text = timer.name;

            annualTimerTypeLabel.Text = timer.name;
            astroTimerTypeLabel.Text = timer.name;
            
            labelTimerTyp.Text = timer.name;
            holidayCheckBox.Checked = false;
            holidayCheckBox.Visible = Program.usedTimer.weeklyHoliday;

            GraphDataGridViewInitialize(annualGraphDataGridView, annualTableLayoutPanel);
            
            // The channel column must be added after GraphDataGridViewInitialize, whose
            // Columns.Clear would drop it. Because it is added last, it is the last column by
            // index even though it is displayed first.
            AddChannelColumn();

            RemoveEmptyImagesInGraphDataGridView(annualGraphDataGridView, annualGraphDataGridView.RowCount);
            
            annualResolutionDomainUpDown.SelectedIndex = 0;
            annualResolutionDomainUpDown_SelectedItemChanged(annualResolutionDomainUpDown, null);

            GraphDataGridViewInitialize(dataGridViewHolidayGraph, tableLayoutPanelHoliday);

            
            RemoveEmptyImagesInGraphDataGridView(dataGridViewHolidayGraph, dataGridViewHolidayGraph.RowCount);
            
            domainUpDownTimeRes.SelectedIndex = 0;
            domainUpDownTimeRes_SelectedItemChanged(domainUpDownTimeRes, null);
            
            // UpdateControls runs a second time, after all grids and resolutions are in place.
            UpdateControls();
            AstroInitialization();
            this.Refresh();
            this.Cursor = Cursors.Default;
            toolStripStatusLabelAppState.Text = Program.languageMng.messages_ready;
        }

        /// <summary>
        /// Applies configured channel-tab icons. Channels are 1-based tab numbers, so 0 and any
        /// number above TabCount are skipped.
        /// </summary>
        private void AddIconToChannelsTab()
        {
            List<AssignedIconToChannel> assignedIconToChannelList = new List<AssignedIconToChannel>();
            // Iterates a copy of the configured list and of each channel list, so the loop is
            // unaffected if SetNewIcon changes the configured list.
            foreach (AssignedIconToChannel aictOld in Program.configMng.imagesForChannelTab)
            {
                assignedIconToChannelList.Add(new AssignedIconToChannel(aictOld.FileName, new List<Int32>(aictOld.Channels.ToArray())));
            }
            foreach (AssignedIconToChannel aict in assignedIconToChannelList)
            {
                foreach (int channel in aict.Channels)
                {
                    if ( 0 != channel && channelsTabControl.TabCount >= channel)
                        SetNewIcon(channel, aict.FileName);
                }
            }
        }

        private void WindowSetTitle()
        {
            // For example, name "App", language "EN" and version "2" give "App (EN Version 2)".
            this.Text = Program.configMng.applicationName + " (" + Program.configMng.language + " Version " + Program.configMng.version + ")";
        }

        /// <summary>
        /// Rebuilds the optional program tabs, the annual off column and the timer-specific menu
        /// visibility for the given timer.
        /// </summary>
        private void ProgramsTabCreatePages(WelnodexTimer timer)
        {
            programsTabControl.TabPages.Remove(annualTabPage);
            programsTabControl.TabPages.Remove(astroTabPage);
            programsTabControl.TabPages.Remove(holidayTabPage);

            // Reading Handle forces the tab control's window handle to exist before Insert.
            // Without a handle, TabPages.Insert does not place pages at the given index.
            _ = programsTabControl.Handle;

            // Each optional page is inserted at index 1, so the later insert pushes the earlier
            // ones right. With all three, the order is page 0, holiday, annual, astro.
            if (timer.hasAstroTab)
            {
                programsTabControl.TabPages.Insert(1, astroTabPage);
            }
            else
            {
                programsTabControl.TabPages.Remove(astroTabPage);
            }

            if (timer.hasAnnualTab)
            {
                programsTabControl.TabPages.Insert(1, annualTabPage);
            }
            else
            {
                programsTabControl.TabPages.Remove(annualTabPage);
            }

            if (timer.hasHolidayTab)
            {
                programsTabControl.TabPages.Insert(1, holidayTabPage);
            }
            else
            {
                programsTabControl.TabPages.Remove(holidayTabPage);
            }

            // When the timer has no annual off command, column 2 is collapsed to an absolute width
            // of 0 as well as hiding the button, so it takes no space.
            if (timer.annualOffCmd)
            {
                annualTableLayoutPanel.ColumnStyles[2].SizeType = SizeType.AutoSize;
                buttonAnnualOff.Visible = true;
            }
            else
            {
                annualTableLayoutPanel.ColumnStyles[2].SizeType = SizeType.Absolute;
                annualTableLayoutPanel.ColumnStyles[2].Width = 0;
                buttonAnnualOff.Visible = false;
            }

            // The LAN menus follow lanMenus. Set location appears only for TOP_TIMER, and timer
            // settings appear only for timers that are neither DIGI nor TOP_TIMER.
            fromTalentoLANPlusToolStripMenuItem.Visible = toTalentoLANPlusToolStripMenuItem.Visible = configurationToolStripMenuItem.Visible = timer.lanMenus;
            Boolean istt = TIMER_ID.TOP_TIMER == timer.timerID;
            setLocationToolStripMenuItem.Visible = istt;
            setTimerSettingsToolStripMenuItem.Visible = TIMER_ID.DIGI !=  timer.timerID && !istt;
            EnableAstroComboBoxes(TIMER_ID.TOP_TIMER == timer.timerID);
            // The days-interval controls are enabled only for TOP_TIMER.
            if (TIMER_ID.TOP_TIMER != timer.timerID)
                daysIntervalNumericUpDown.Enabled = intervalLabel.Enabled = labelDaysInterval.Enabled = false;
            else
                daysIntervalNumericUpDown.Enabled = intervalLabel.Enabled = labelDaysInterval.Enabled = true;
            programsTabControl.SelectedIndex = 0;
            programsTabControl.Update();
        }

        /// <summary>
        /// Clears and recreates one tab per channel. The key format "CH n" must match the keys in
        /// configMng.channelNames: with channelNames["CH 2"] = "Garden", tab 2 reads "CH 2 -
        /// Garden".
        /// </summary>
        private void ChannelsTabCreatePages(int number)
        {
            channelsTabControl.TabPages.Clear();
            for (int n = 0; n < number; n++)
            {
                string channelKey = string.Format("CH {0}", n + 1);
                string tabText = channelKey;
                if (Program.configMng.channelNames.ContainsKey(channelKey))
                {
                    tabText += " - " + Program.configMng.channelNames[channelKey];
                }
                channelsTabControl.TabPages.Add(tabText);
            }
            channelsTabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Replaces a group's channel check boxes with Program.usedTimer.TotalChannels new ones.
        /// Box 0 is the designer's checkBoxRef, reused, and the others are placed to its right.
        /// </summary>
        private void ChannelCheckBoxInitialize(ref CheckBox[] checkBoxArray, GroupBox groupBoxCheck, CheckBox checkBoxRef, bool CheckBoxEvent)
        {
            // The old boxes, including the reused reference box, are taken out of the group first.
            // That way a changed channel count leaves no stale boxes behind.
            if (checkBoxArray != null)
            {
                foreach (CheckBox cb in checkBoxArray)
                {
                    groupBoxCheck.Controls.Remove(cb);
                }
                checkBoxArray = null;
            }
            checkBoxArray = new CheckBox[Program.usedTimer.TotalChannels];

            {
                {
                    for (int i = 0; i < checkBoxArray.Length; i++)
                    {
                        CheckBox cb = new CheckBox();
                        if (0 < i)
                        {
                            cb.AutoSize = true;
                            // Boxes are spaced by the reference box's width. With a reference at
                            // X=10 and width 56, box i=2 ("CH 3") sits at X=122 on the same Y.
                            cb.Location = new Point(checkBoxRef.Location.X + checkBoxRef.Size.Width * (i), checkBoxRef.Location.Y);
                            cb.TabIndex = checkBoxRef.TabIndex + i;
                            cb.Name = "CH " + (i + 1).ToString();
                            cb.Size = new Size(56, 20);
                            // The text must stay "CH n". AddOrRemoveChannel reads the channel
                            // number from the part after the space.
                            cb.Text = "CH " + (i + 1).ToString();
                            cb.UseVisualStyleBackColor = true;
                        }
                        else
                        {
                            cb = checkBoxRef;
                        }
                        if (CheckBoxEvent)
                        {
                            cb.CheckedChanged += new EventHandler(cb_CheckedChanged);
                        }

                        checkBoxArray[i] = cb;
                        groupBoxCheck.Controls.Add(checkBoxArray[i]);

                    }

                }
            }
        }

        /// <summary>
        /// Handles a channel check box toggle. It acts only when an event manager exists,
        /// flagToUpdatechannels is set and first is null, so programmatic check changes made while
        /// the flag is off do not edit events.
        /// </summary>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            if (null != eventMng && flagToUpdatechannels && null == first)
            {
                // The active program tab is found by comparing its text with the localized tab
                // names. A tab is acted on only when its table has a current row.
                if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_weeklyTabPage && null != weeklyTableDataGridView.CurrentRow)
                {
                    AddOrRemoveChannel(cb, weeklyTableDataGridView, eventMng.weeklyEvents);
                }

                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_annualTabPage && null != annualTableDataGridView.CurrentRow)
                {
                    AddOrRemoveChannel(cb, annualTableDataGridView, eventMng.annualEvents);

                    // On the all-channels tab, the annual graph is cleared and redrawn from the
                    // loaded events so the changed channel shows.
                    if (channelsTabControl.SelectedTab.Text == Program.languageMng.g11n_AllChannels)
                    {
                        RemoveEmptyImagesInGraphDataGridView(annualGraphDataGridView, annualGraphDataGridView.RowCount);
                        annualGraphDataGridView.Rows.Clear();
                        AnnualGraphDataGridViewShowLoadedEvents(0);
                    }
                }

                else if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_holidayTabPage && null != dataGridViewHolidayTable.CurrentRow)
                {
                    AddOrRemoveChannel(cb, dataGridViewHolidayTable, eventMng.holidayEvents);
                }
                fileSaved = false;
            }
        }

        /// <summary>
        /// Adds or removes the box's channel on the event shown in the current table row. The event
        /// number in column 0 is 1-based, so event 3 is eventList[2].
        /// </summary>
        private void AddOrRemoveChannel(CheckBox cb, DataGridView dataGrid, List<Event> eventList)
        {
            int currentRow = dataGrid.CurrentRow.Index;
            DataGridViewRow currentRowVal = dataGrid.Rows[currentRow];
            //necessary to check if the current Cell or the Cell before contains the Row Number
            int eventNumber = null == currentRowVal.Cells[0].Value ? (int)dataGrid.Rows[currentRow - 1].Cells[0].Value : (int)currentRowVal.Cells[0].Value;

            if (cb.Checked)
            {
                // Events numbered beyond the list are ignored. The Contains check keeps a channel
                // from being added twice, for example "CH 4" when 4 is already listed.
                if (eventList.Count >= eventNumber)
                {
                    if (!(eventList[eventNumber - 1].channel.Contains(Convert.ToInt32(cb.Text.Split(' ')[1]))))
                    {
                        eventList[eventNumber - 1].channel.Add(Convert.ToInt32(cb.Text.Split(' ')[1]));
                    }
                }
            }
            else
            {
                if (eventList.Count >= eventNumber && eventList[eventNumber - 1].channel.Contains(Convert.ToInt32(cb.Text.Split(' ')[1])))
                {
                    eventList[eventNumber - 1].channel.Remove(Convert.ToInt32(cb.Text.Split(' ')[1]));
                }
            }

            // An event left with no channel prompts the user. Yes removes it from annualEvents,
            // only if it belongs there, and refreshes through
            // channelsTabControl_SelectedIndexChanged.
            if (eventList.Count >= eventNumber)
            {
                if (1 > eventList[eventNumber - 1].channel.Count)
                {
                    DialogResult res = MessageBox.Show(Program.languageMng.messages_noDaySelected, Program.languageMng.messages_InsertingEvent, MessageBoxButtons.YesNo);
                    if (DialogResult.Yes == res)
                    {
                        if (EventBelongToAnnualList(eventList[eventNumber - 1]))
                        {
                            eventMng.annualEvents.Remove(eventList[eventNumber - 1]);
                        }
                        channelsTabControl_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        // No puts the channel back: the box is re-checked and this method runs
                        // again to re-add it. Re-checking may also raise CheckedChanged, and the
                        // Contains check then stops a double add.
                        cb.Checked = true;
                        AddOrRemoveChannel(cb, dataGrid, eventList);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the boxes whose 1-based number is in channel. It disables the box for the
        /// selected channel tab: with tab index 2 selected, "CH 3" cannot be unticked.
        /// </summary>
        private void ChannelCheckBoxShow(List<int> channel, CheckBox[] channelCheckBox, bool mark)
        {
            for (int i = 0; i < channelCheckBox.Length; i++)
            {
                CheckBox cb = channelCheckBox[i];
                cb.Checked = (channel.Contains(i + 1));
                cb.Enabled = channelsTabControl.SelectedIndex != i;
            }
        }

        private void ProgramsTabCreateImages(String imagesPath)
        {
        }

        /// <summary>
        /// rowIdxForDel is used as a row count: rows 0 to rowIdxForDel-1 are processed.
        /// </summary>
        private void RemoveEmptyImagesInGraphDataGridView(DataGridView dgv, int rowIdxForDel)
        {
            for (int i = 0; i < rowIdxForDel; i++)
            {
                RemoveEmptyImagesInGraphDataGridViewRow(dgv, i);
            }
        }

        /// <summary>
        /// Every MyImageCell in the row is passed to GraphDataGridViewCellDelete. No emptiness test
        /// is made here, and cells of other types, such as the channel column, are skipped.
        /// </summary>
        private void RemoveEmptyImagesInGraphDataGridViewRow(DataGridView dgv, int rowIndex)
        {
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                if (null != dgv.Rows[rowIndex].Cells[i] &&
                    typeof(MyImageCell) == dgv.Rows[rowIndex].Cells[i].GetType())
                {
                    MyImageCell tmp = (MyImageCell)(dgv.Rows[rowIndex].Cells[i]);
                    GraphDataGridViewCellDelete(ref tmp);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid with one column per 5 minutes. Column i is hour i/12 and minute
        /// (i%12)*5, so i=29 gives "02:25", with a minimum width of 5 characters × 9 = 45.
        /// </summary>
        private void GraphDataGridViewInitialize(DataGridView dgv, TableLayoutPanel tlp)
        {
            dgv.Columns.Clear();

            NewImageColumn[] columns = new NewImageColumn[GRAPH_DATAGRIDVIEW_COLUMNS];
            //Resolution 5 Minuten
            for (int i = 0; i < GRAPH_DATAGRIDVIEW_COLUMNS; i++)
            {
                columns[i] = new NewImageColumn();
                columns[i].Resizable = DataGridViewTriState.False;
                int hour = i / 12;
                int min = (i % 12) * 5;
                columns[i].HeaderText = hour.ToString("d2") + ":" + min.ToString("d2");
                columns[i].MinimumWidth = columns[i].HeaderText.Length * 9;
                columns[i].FillWeight = 25;
                columns[i].Name = columns[i].HeaderText;
                columns[i].ToolTipText = columns[i].HeaderText;
            }

            dgv.Columns.AddRange(columns);
            // Only the weekly and holiday grids, matched by control Name, get seven day rows and
            // weekday labels. The annual grid gets neither here.
            if (dgv.Name == "weeklyGraphDataGridView" || dgv.Name == "dataGridViewHolidayGraph")
            {
                AddWeekDaysLabels(dgv, tlp);
                dgv.RowCount = 7;//every day a row
            }
        }
        /// <summary>
        /// Creates seven labels from the first two letters of each localized day name and places
        /// them in column 0, rows 3 to 9 of the layout panel.
        /// </summary>
        private void AddWeekDaysLabels(DataGridView dgv, TableLayoutPanel tlp)
        {
            dayLabel = new Label[7];
            for (int i = 0; i < dayLabel.Length; i++)
            {
                Label lb = new Label();
                lb.AutoSize = true;
                lb.Font = new System.Drawing.Font("Arial", 10F);
                lb.Name = dgv.Name + "label" + (i + 1).ToString();
                lb.Text = Program.languageMng.g11n_DaysOfWeek[i].Substring(0, 2);
                lb.TextAlign = ContentAlignment.MiddleLeft;
                dayLabel[i] = lb;
                // Any label with the same name from an earlier call is removed first, so
                // re-initialising does not stack labels. dayLabel keeps only the last grid's
                // labels.
                tlp.Controls.RemoveByKey(lb.Name);
                tlp.Controls.Add(dayLabel[i], 0, 3 + i);
            }
        }

        /// <summary>
        /// Setting cell to null clears only the caller's variable. The grid still holds the cell
        /// object.
        /// </summary>
        private void GraphDataGridViewCellDelete(ref MyImageCell cell)
        {
            if (null != cell)
            {
                cell.Remove();
            }
            cell = null;
        }

        /// <summary>
        /// Parses the column header "hh:mm" into hour and minute: "07:35" gives 7 and 35. It
        /// returns the split parts too.
        /// </summary>
        private string[] GraphDataGridViewColumn2Time(DataGridView dgv, int columnIndex, ref int hour, ref int minute)
        {
            string[] parts = dgv.Columns[columnIndex].HeaderText.Split(':');
            hour = Convert.ToInt32(parts[0]);
            minute = Convert.ToInt32(parts[1]);
            
            return parts;
        }

        /// <summary>
        /// Maps a time to a column by scaling minutes of the day onto the time columns, leaving out
        /// the annual grid's trailing channel column. With 288 time columns, 07:37 gives
        /// 457×288/1440 = 91 after integer division, the 07:35 column.
        /// </summary>
        private int GraphDataGridViewTime2Column(DataGridView dgv, int hour, int minute)
        {
            int colCount = (annualGraphDataGridView == dgv) ? dgv.ColumnCount - 1 : dgv.ColumnCount;
            return (hour * 60 + minute) * colCount / 1440;
        }

        /// <summary>
        /// Greys out and locks the cells from to to, both inclusive, in the table's last row only.
        /// </summary>
        private void TableDataGridViewSetReadOnlyCell(DataGridView dgv, int from, int to)
        {
            int lastRowIndex = dgv.RowCount - 1;
            for (int i = from; i < to + 1; i++)
            {
                dgv.Rows[lastRowIndex].Cells[i].ReadOnly = true;
                dgv.Rows[lastRowIndex].Cells[i].Style.BackColor = Color.FromArgb(217, 218, 219);
            }
        }

        /// <summary>
        /// The "#" column is shown first and frozen, so it stays visible while the time columns
        /// scroll.
        /// </summary>
        private void AddChannelColumn()
        {
            annualGraphDataGridView.Columns.Add(COLUMN_NAME_CHANNEL, "#");
            annualGraphDataGridView.Columns[COLUMN_NAME_CHANNEL].DisplayIndex = 0;
            annualGraphDataGridView.Columns[COLUMN_NAME_CHANNEL].ReadOnly = true;
            annualGraphDataGridView.Columns[COLUMN_NAME_CHANNEL].MinimumWidth = 40;
            annualGraphDataGridView.Columns[COLUMN_NAME_CHANNEL].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            annualGraphDataGridView.Columns[COLUMN_NAME_CHANNEL].Frozen = true;
        }

        private Boolean ContainsDataGridViewColumnChannel(DataGridView dgv)
        {
            return dgv.Columns.Contains(COLUMN_NAME_CHANNEL);
        }

        /// <summary>
        /// Paints the Linie image into empty cells strictly between an event's begin and end cells.
        /// Cells that already hold an image are left as they are.
        /// </summary>
        private void FillSpaceBetweenEvent(int beginRowIndex, int beginColumnIndex,
            int endRowIndex, int endColumnIndex, Boolean annualTable, DataGridView dgv, Boolean sameCell)
        {
        
           // An end on the last column of a grid with a channel column is that channel column, so
           // it is stepped back onto the last time column.
           if (dgv.ColumnCount == endColumnIndex + 1 && ContainsDataGridViewColumnChannel(dgv)) endColumnIndex--;

            cellAlreadyUsed = false;

            // With sameCell, the end moves one column left unless it is already 0. If the end is
            // 0, the begin moves one right instead.
            endColumnIndex = sameCell ? (0 == endColumnIndex) ? endColumnIndex : endColumnIndex - 1 : endColumnIndex;
            beginColumnIndex = sameCell && (0 == endColumnIndex) ? beginColumnIndex + 1 : beginColumnIndex;

            int rowIndex = beginRowIndex;
            int columnIndex = beginColumnIndex;
            //from year to weekly graph
            if (annualTable)
            {
                // Annual grid: walks along the begin row only, wrapping from the last column to 0,
                // until it reaches the end column. For begin 3 and end 6 it paints 4 and 5. The
                // type check skips the channel column.
                while (columnIndex != endColumnIndex)
                {
                    columnIndex++;
                    if (columnIndex >= dgv.ColumnCount)
                    {
                        columnIndex = 0;
                    }
                    if (columnIndex != endColumnIndex && typeof(MyImageCell) == dgv.Rows[rowIndex].Cells[columnIndex].GetType())
                    {
                        MyImageCell cell = (MyImageCell)(dgv.Rows[rowIndex].Cells[columnIndex]);
                        if (cell.Empty)
                        {
                            cell.Value = Properties.Resources.Linie;
                            cell.paintedCell = true;
                        }
                    }
                }
            }
            else
            {
                // Weekly or holiday grid: walks row by row and wraps from the last row back to row
                // 0. Begin (0, last column) and end (1, 1) paint only (1, 0). These grids hold
                // only image cells, so the cast is not type-checked.
                while (!(rowIndex == endRowIndex && columnIndex == endColumnIndex))
                {
                    columnIndex++;

                    if (columnIndex >= dgv.ColumnCount)
                    {
                        columnIndex = 0;
                        rowIndex++;
                        if (rowIndex >= dgv.RowCount)
                        {
                            rowIndex = 0;
                        }
                    }
                    if (rowIndex != endRowIndex || columnIndex != endColumnIndex)
                    {
                        MyImageCell cell = (MyImageCell)(dgv.Rows[rowIndex].Cells[columnIndex]);
                        if (cell.Empty)
                        {
                            cell.Value = Properties.Resources.Linie;
                            cell.paintedCell = true;
                        }
                    }
                }
            }
            // With sameCell, the begin and end cells on the final row are painted too, if empty.
            // That row is the end row for weekly grids and the begin row for annual ones.
            if (sameCell)//from year to weekly graph. the next cell is equal to the last
            {
                MyImageCell cell1 = (MyImageCell)(dgv.Rows[rowIndex].Cells[endColumnIndex]);
                if (cell1.Empty)
                {
                    cell1.Value = Properties.Resources.Linie;
                    cell1.paintedCell = true;
                }
                cell1 = (MyImageCell)(dgv.Rows[rowIndex].Cells[beginColumnIndex]);
                if (cell1.Empty)
                {
                    cell1.Value = Properties.Resources.Linie;
                    cell1.paintedCell = true;
                }
            }
        }

        /// <summary>
        /// Resets the weekly, annual and holiday pages, optionally undoing the previous cell first.
        /// With insertEvent it enters on/off mode: flat buttons, the on-16x16.ico cursor on all
        /// three graphs, and ON_OFF as the current program.
        /// </summary>
        private void OnOffNewProgram(Boolean insertEvent, Boolean cancelPrevious)
        {
            if (cancelPrevious) RepaintOrDeleteCell();

            WeeklyTabPageReset();
            AnnualTabPageReset(false, insertEvent);
            HolidayTabPageReset();

            if (insertEvent)
            {
                // Button
                this.onOffButtonAnnual.BackColor = SystemColors.ButtonFace;
                this.onOffButtonAnnual.FlatStyle = FlatStyle.Flat;
                this.onOffButton.BackColor = SystemColors.ButtonFace;
                this.onOffButton.FlatStyle = FlatStyle.Flat;
                this.buttonHolidayOnOff.BackColor = SystemColors.ButtonFace;
                this.buttonHolidayOnOff.FlatStyle = FlatStyle.Flat;
                // Cursor
                annualGraphDataGridView.Cursor = new Cursor(Program.imagesPath + "on-16x16.ico");
                weeklyGraphDataGridView.Cursor = new Cursor(Program.imagesPath + "on-16x16.ico");
                dataGridViewHolidayGraph.Cursor = new Cursor(Program.imagesPath + "on-16x16.ico");
                
                eventMng.currentProgram = PROGRAM_ID.ON_OFF;
            }
            
            // The flag is cleared before the boxes are reset. That way the check changes below do
            // not edit events through cb_CheckedChanged.
            flagToUpdatechannels = false;

            // Only the current channel is left ticked in the weekly and annual boxes. The holiday
            // boxes are not touched.
            ChannelCheckBoxShow(new List<int> { channelsTabControl.SelectedIndex + 1 }, weeklyChannelCheckBox, true);
            ChannelCheckBoxShow(new List<int> { channelsTabControl.SelectedIndex + 1 }, annualChannelCheckBox, true);            
        }

        private void onOffButton_Click(object sender, EventArgs e)
        {
            // A flat style marks on/off mode as active. When all three buttons are already flat,
            // insertEvent is false, so the pages are reset without re-entering the mode.
            OnOffNewProgram((FlatStyle.Flat != this.onOffButton.FlatStyle) || 
                (FlatStyle.Flat != this.onOffButtonAnnual.FlatStyle) ||
                (FlatStyle.Flat != this.buttonHolidayOnOff.FlatStyle), true);
        }

        internal void onOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu path always enters on/off mode. It is internal because the create-new
            // drop-down built at load calls it through Program.mainDialog.
            OnOffNewProgram(true, true);
        }
    }
}
