/*
 * Applies the current language to the main dialog's menus, tabs, grids, labels and pickers, and
 * drives printing of either all programs or the program shown on the selected tab. UpdateControls
 * reads every text from Program.languageMng and rebuilds lists whose items are translated, keeping
 * selections where it can. All three print commands first run GetPageCount, a dry run that counts
 * pages and stores the total in _pageCount. The BeginPrint handlers then create a fresh
 * PrintProgram in the shared _printer field and pass it that count. The PrintPage handlers ask
 * _printer to draw one page and whether more follow.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Class of the dialog's control-events.
    /// </summary>
    public partial class Dialog_MainDialog : Form
    {

                /// <summary>
        /// Met à jour les textes des contrôles selon la langue choisie.
        /// </summary>
        private void UpdateControls()
        {
            // The same day-label helper serves the weekly graph and the holiday graph, each with
            // its own grid and layout panel.
            AddWeekDaysLabels(weeklyGraphDataGridView, weeklyTableLayoutPanel);
            AddWeekDaysLabels(dataGridViewHolidayGraph, tableLayoutPanelHoliday);

            //createNewMenu X
            createNewMenuItem = new ToolStripMenuItem(Program.languageMng.g11n_CreateNewProgram + "...", Properties.Resources.add);
            // Rebuilds the "create new" item and its drop-down on every call, so the item and its
            // three mode entries carry the current language's texts.
            createNewMenuItem.Font = new Font("Arial", 10F);
            ContextMenuStrip newModeMenu = new ContextMenuStrip();
            newModeMenu.Font = new Font("Arial", 10F);
            ToolStripMenuItem onMenuItem = null;
            onMenuItem = new ToolStripMenuItem(Program.languageMng.mainDialog_onOffToolStripMenuItem, Properties.Resources.buttonOnoff_55x16, Program.mainDialog.onOffToolStripMenuItem_Click);
            // ImageScaling None keeps the item's image at its own size rather than fitting it to
            // the menu's default image size.
            onMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            newModeMenu.Items.Add(onMenuItem);
            newModeMenu.Items.Add(Program.languageMng.mainDialog_pulseToolStripMenuItem, Properties.Resources.Pulse, Program.mainDialog.pulseToolStripMenuItem_Click);
            newModeMenu.Items.Add(Program.languageMng.mainDialog_cycleToolStripMenuItem, Properties.Resources.Cycle, Program.mainDialog.cycleToolStripMenuItem_Click);
            // The drop-down is attached only after its items exist, so the item opens with its
            // On/Off, Pulse and Cycle entries already in place.
            createNewMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            createNewMenuItem.DropDown = newModeMenu;


            //createNewMenu holiday
          
            holidayTS.Text = Program.languageMng.mainDialog_offToolStripMenuItem;
            // The holiday item gets the same 10-point Arial font as the new-program menu.
            holidayTS.Font = new Font("Arial", 10F);



            //DateTimePicker
            DateTime toDateTimeValue = toDateTimePicker.Value;
            // Each picker's value is read before its culture and pattern change and written back
            // afterwards, so the chosen dates survive the reformat.
            DateTime fromDateTimeValue = fromDateTimePicker.Value;
            DateTime holidayDateTimeValueFrom = dateTimePickerStart.Value;
            DateTime holidayDateTimeValueTo = dateTimePickerEnd.Value;

            // The configured language is an index into the list of available languages, and the
            // entry found there must be a culture name that CultureInfo accepts, or the
            // constructors below throw.
            String languageSelect = Program.languageMng.availableLanguage[Program.configMng.language];

            toDateTimePicker.Culture = new System.Globalization.CultureInfo(languageSelect);
            fromDateTimePicker.Culture = new System.Globalization.CultureInfo(languageSelect);
            dateTimePickerStart.Culture = new System.Globalization.CultureInfo(languageSelect);
            dateTimePickerEnd.Culture = new System.Globalization.CultureInfo(languageSelect);

            // The pattern "dd.MM" shows only day and month, so 5 March is displayed as 05.03 in
            // every language.
            fromDateTimePicker.FormatProvider.ShortDatePattern = "dd.MM";
            toDateTimePicker.FormatProvider.ShortDatePattern = "dd.MM"; 
            dateTimePickerStart.FormatProvider.ShortDatePattern = "dd.MM"; 
            dateTimePickerEnd.FormatProvider.ShortDatePattern = "dd.MM"; 

            // Writes back the dates saved above, after the culture and pattern have changed.
            toDateTimePicker.Value = toDateTimeValue;
            fromDateTimePicker.Value = fromDateTimeValue;
            dateTimePickerStart.Value = holidayDateTimeValueFrom;
            dateTimePickerEnd.Value = holidayDateTimeValueTo;
                       
            // Menu File
            fileToolStripMenuItem.Text = Program.languageMng.mainDialog_fileToolStripMenuItem;
            newToolStripMenuItem.Text = Program.languageMng.mainDialog_newToolStripMenuItem;
            loadToolStripMenuItem.Text = Program.languageMng.mainDialog_loadToolStripMenuItem;
            fromFileToolStripMenuItem.Text = Program.languageMng.mainDialog_fromFileToolStripMenuItem;
            sendToolStripMenuItem.Text = Program.languageMng.mainDialog_sendToolStripMenuItem;
            saveToolStripMenuItem.Text = Program.languageMng.mainDialog_saveToolStripMenuItem;
            saveAsToolStripMenuItem.Text = Program.languageMng.mainDialog_saveAsToolStripMenuItem;
            printPreviewToolStripMenuItem.Text = Program.languageMng.mainDialog_printPreviewToolStripMenuItem;
            printToolStripMenuItem.Text = Program.languageMng.mainDialog_printToolStripMenuItem;
            exitToolStripMenuItem.Text = Program.languageMng.mainDialog_exitToolStripMenuItem;
            // Menu Edit
            editToolStripMenuItem.Text = Program.languageMng.mainDialog_editToolStripMenuItem;
            newEventToolStripMenuItem.Text = Program.languageMng.mainDialog_newEventToolStripMenuItem;
            onOffToolStripMenuItem.Text = Program.languageMng.mainDialog_onOffToolStripMenuItem;
            offToolStripMenuItem.Text = Program.languageMng.mainDialog_offToolStripMenuItem;
            pulseToolStripMenuItem.Text = Program.languageMng.mainDialog_pulseToolStripMenuItem;
            cycleToolStripMenuItem.Text = Program.languageMng.mainDialog_cycleToolStripMenuItem;
            // Menu Options
            optionsToolStripMenuItem.Text = Program.languageMng.mainDialog_optionsToolStripMenuItem;

            // A chained assignment gives the matching "from" and "to" menu items one shared text.
            fromTaxxiToolStripMenuItem.Text = toTaxxiToolStripMenuItem.Text = Program.languageMng.mainDialog_TaxxiDevice;
            fromTalentoLANPlusToolStripMenuItem.Text = toTalentoLANPlusToolStripMenuItem.Text = talentoLANPlusToolStripMenuItem.Text = Program.languageMng.mainDialog_LANModule;

            setDeviceToolStripMenuItem.Text = Program.languageMng.mainDialog_setDeviceToolStripMenuItem;
            setTimerSettingsToolStripMenuItem.Text = Program.languageMng.mainDialog_setTimerSettingsToolStripMenuItem;
            setLocationToolStripMenuItem.Text = Program.languageMng.mainDialog_setLocationToolStripMenuItem;

            customizeIconsToolStripMenuItem.Text = Program.languageMng.mainDialog_customizeIconsToolStripMenuItem;
            changeLanguageToolStripMenuItem.Text =
             Program.languageMng.mainDialog_changeLanguageToolStripMenuItem;
            priorityTableToolStripMenuItem.Text = Program.languageMng.mainDialog_priorityTableToolStripMenuItem;
            configurationToolStripMenuItem.Text = Program.languageMng.mainDialog_configurationToolStripMenuItem;
            // Menu Help
            helpToolStripMenuItem.Text = helpMenuToolStripMenuItem.Text = Program.languageMng.mainDialog_helpMenuToolStripMenuItem;

            formatTaxxiToolStripMenuItem.Text = Program.languageMng.mainDialog_FormatTaxxiToolStripMenuItem;
            forDIGIToolStripMenuItem.Text = Program.languageMng.mainDialog_FormatDIGIToolStripMenuItem;
            forTTToolStripMenuItem.Text = Program.languageMng.mainDialog_FormatTTToolStripMenuItem;

            deleteAllToolStripMenuItem.Text = Program.languageMng.mainDialog_deleteAllToolStripMenuItem;
            
            
            aboutToolStripMenuItem.Text = Program.languageMng.mainDialog_aboutToolStripMenuItem;


            // Tab Weekly
            weeklyTabPage.Text = Program.languageMng.mainDialog_weeklyTabPage;

            // A tab's text is set only while that tab is part of the tab control, because some
            // program tabs may be absent from it.
            if (programsTabControl.Contains(annualTabPage))
                annualTabPage.Text = Program.languageMng.mainDialog_annualTabPage;

            if (programsTabControl.Contains(astroTabPage))
                astroTabPage.Text = Program.languageMng.mainDialog_astroTabPage;

            if (programsTabControl.Contains(holidayTabPage))
                holidayTabPage.Text = Program.languageMng.mainDialog_holidayTabPage;

                        // Toolstrip
            printToolStripButton.ToolTipText = String.Format("{0} ({1})", Program.languageMng.print_Quickprint, printDocumentAll.PrinterSettings.PrinterName);
            // Substring(1) drops the first character of the menu text, so a text such as "&Save"
            // becomes the tooltip "Save". The menu text must therefore hold at least one
            // character.
            saveToolStripButton.ToolTipText = Program.languageMng.mainDialog_saveToolStripMenuItem.Substring(1);

            // The selected tab's text is compared with the annual tab text set just above, so the
            // test works in the new language. When it matches and there is more than one channel
            // tab, the last channel tab is renamed to the "all channels" text.
            if (programsTabControl.SelectedTab.Text == Program.languageMng.mainDialog_annualTabPage &&
                channelsTabControl.TabCount>1)
                channelsTabControl.TabPages[channelsTabControl.TabCount - 1].Text = Program.languageMng.g11n_AllChannels;

            // Group ON/OFF Weekly
            onOffButton.Text = buttonHolidayOnOff.Text = Program.languageMng.mainDialog_onOffButton;
            pulseButton.Text = buttonHolidayPulse.Text = Program.languageMng.mainDialog_pulseButton;
            cycleButton.Text = buttonHolidayCycle.Text = Program.languageMng.mainDialog_cycleButton;
            holidayCheckBox.Text = Program.languageMng.mainDialog_holidayCheckBox;
            // Takes the part of the on/off caption after the first '/', so "On/Off" yields "Off".
            // A caption without a '/' makes the index 1 fail.
            buttonHolidayOff.Text = Program.languageMng.mainDialog_onOffButton.Split('/')[1]; 
            resolutionLabel.Text = labelTimeInc.Text= Program.languageMng.mainDialog_resolutionLabel;

            // Group weekly programs
            weeklyChannelGroupBox.Text = groupBoxHolidayChannel.Text = Program.languageMng.mainDialog_weeklyChannelGroupBox;
            // Each line sets the header of a weekly grid column and of its holiday counterpart in
            // one statement.
            EventColumn.HeaderText = TextBoxColumnEvent.HeaderText = Program.languageMng.mainDialog_EventColumn;
            starTimeColumn.HeaderText = ComboBoxColumnTime.HeaderText = Program.languageMng.mainDialog_starTimeColumn;
            pulseDurationColumn.HeaderText = ComboBoxColumnPulse.HeaderText = Program.languageMng.mainDialog_pulseDurationColumn;
            cyclePeriodColumn.HeaderText = ComboBoxColumnCycle.HeaderText = Program.languageMng.mainDialog_cyclePeriodColumn;
            daysOfWeekColumn.HeaderText = CheckBoxColumnWeekDays.HeaderText = Program.languageMng.mainDialog_daysOfWeekColumn;
            ColumnHoliday.HeaderText = Program.languageMng.mainDialog_HolidaysButton + " (" + Program.languageMng.holidayDateRange_labelDayMonth + ")";
            eventTypeColumn.HeaderText = ColumnType.HeaderText = Program.languageMng.mainDialog_eventTypeColumn;
            // Combined headers join two unit words with a colon, such as hour and minute giving
            // "Hour:Minute".
            endHourColumn.HeaderText = ColumnStartTime.HeaderText = Program.languageMng.mainDialog_pulseHourColumn + ":" + Program.languageMng.mainDialog_pulseMinuteColumn;
            ColumnPulseDay.HeaderText=ColumnPulseDH.HeaderText = Program.languageMng.mainDialog_ColumnPulseDay + ":" + Program.languageMng.mainDialog_pulseHourColumn;
            pulseHourColumn.HeaderText = ColumnPulseMS.HeaderText = Program.languageMng.mainDialog_pulseMinuteColumn + ":" + Program.languageMng.mainDialog_pulseSecondColumn;
            cycleDayColumn.HeaderText = ColumnCycleDH.HeaderText = Program.languageMng.mainDialog_ColumnPulseDay + ":" + Program.languageMng.mainDialog_pulseHourColumn;
            cycleHourColumn.HeaderText = ColumnCycleMS.HeaderText = Program.languageMng.mainDialog_pulseMinuteColumn + ":" + 
                Program.languageMng.mainDialog_pulseSecondColumn;

            ColumnDateStart.HeaderText = Program.languageMng.mainDialog_HolidayFrom;
            ColumnDateEnd.HeaderText = Program.languageMng.mainDialog_HolidayTo;
            mondayColumn.HeaderText = CheckBoxColumnMon.HeaderText = Program.languageMng.mainDialog_mondayColumn;    //Monday
            tuesdayColumn.HeaderText = CheckBoxColumnTue.HeaderText = Program.languageMng.mainDialog_tuesdayColumn;   //Tuesday
            wednesdayColumn.HeaderText = CheckBoxColumnWed.HeaderText = Program.languageMng.mainDialog_wednesdayColumn; //Wednesday
            thursdayColumn.HeaderText = CheckBoxColumnThu.HeaderText = Program.languageMng.mainDialog_thursdayColumn; //Thursday
            fridayColumn.HeaderText = CheckBoxColumnFri.HeaderText = Program.languageMng.mainDialog_fridayColumn;  //Friday
            saturdayColumn.HeaderText = CheckBoxColumnSat.HeaderText = Program.languageMng.mainDialog_saturdayColumn; //Saturday
            sundayColumn.HeaderText = CheckBoxColumnSun.HeaderText = Program.languageMng.mainDialog_sundayColumn; //Sunday


            dailyColumn.HeaderText = CheckBoxColumnDaily.HeaderText = Program.languageMng.mainDialog_dailyColumn;
            // Include holidayes on graph
            if (weeklyTableDataGridView.Columns.Count > 15)
            {
                // The last column of the header grid takes the holidays caption, and columns 15
                // and 16 of the table take the "from" and "to" headers.
                dataGridViewWeeklyHeader.Columns[dataGridViewWeeklyHeader.ColumnCount - 1].HeaderText =
                Program.languageMng.mainDialog_HolidaysButton;

                weeklyTableDataGridView.Columns[15].HeaderText = Program.languageMng.mainDialog_HolidayFrom;
                weeklyTableDataGridView.Columns[16].HeaderText = Program.languageMng.mainDialog_HolidayTo;
            }

            //grupo ON/OFF  annual
            onOffButtonAnnual.Text = Program.languageMng.mainDialog_onOffButtonAnnual;
            // The annual Off button takes the text of the Off menu item, not a button-specific
            // text.
            buttonAnnualOff.Text = Program.languageMng.mainDialog_offToolStripMenuItem;
            pulseButtonAnnual.Text = Program.languageMng.mainDialog_pulseButtonAnnual;
            cycleButtonAnnual.Text = Program.languageMng.mainDialog_cycleButtonAnnual;
            annualResolutionLabel.Text = Program.languageMng.mainDialog_annualResolutionLabel;




            //grupo annual anual
            annualChannelGroupBox.Text = Program.languageMng.mainDialog_annualChannelGroupBox;
            
            
            
            labelfunc.Text = Program.languageMng.mainDialog_labelfunc;
            Event_type.HeaderText = Program.languageMng.mainDialog_Event_type;
            // Annual time and duration headers are built the same way as the weekly ones, by
            // joining two unit words with a colon.
            startTimeHourColumn.HeaderText = Program.languageMng.mainDialog_pulseHourColumn + ":" + Program.languageMng.mainDialog_pulseMinuteColumn;
            endTimeHourColumn.HeaderText = Program.languageMng.mainDialog_pulseHourColumn + ":" + Program.languageMng.mainDialog_pulseMinuteColumn;
            ColumnDayPulse.HeaderText = Program.languageMng.mainDialog_dayCycleColumn + ":" + Program.languageMng.mainDialog_pulseHourColumn;
            minutePulseColumn.HeaderText = Program.languageMng.mainDialog_pulseMinuteColumn + ":" + Program.languageMng.mainDialog_pulseSecondColumn;
            minuteCycleColumn.HeaderText = Program.languageMng.mainDialog_pulseMinuteColumn + ":" + Program.languageMng.mainDialog_pulseSecondColumn;
            dayCycleColumn.HeaderText = Program.languageMng.mainDialog_dayCycleColumn + ":" + Program.languageMng.mainDialog_pulseHourColumn;
            minuteCycleColumn.HeaderText = Program.languageMng.mainDialog_pulseMinuteColumn + ":" + Program.languageMng.mainDialog_pulseSecondColumn;
            ColumnAnnualMon.HeaderText = Program.languageMng.mainDialog_mondayColumn;    //Monday
            ColumnAnnualTue.HeaderText = Program.languageMng.mainDialog_tuesdayColumn;   //Tuesday
            ColumnAnnualWed.HeaderText = Program.languageMng.mainDialog_wednesdayColumn; //Wednesday
            ColumnAnnualThu.HeaderText = Program.languageMng.mainDialog_thursdayColumn; //Thursday
            ColumnAnnualFri.HeaderText = Program.languageMng.mainDialog_fridayColumn;  //Friday
            ColumnAnnualSat.HeaderText = Program.languageMng.mainDialog_saturdayColumn; //Saturday
            ColumnAnnualSun.HeaderText = Program.languageMng.mainDialog_sundayColumn; //Sunday
            ColumnAnnualDaily.HeaderText = Program.languageMng.mainDialog_dailyColumn;
            // Two differently named annual columns draw on two different language entries.
            ColumnOnlyThisYear.HeaderText = Program.languageMng.mainDialog_ColumnOnlyYear;


            groupColumn.HeaderText = Program.languageMng.mainDialog_groupColumn;
            startTimeColumn.HeaderText = Program.languageMng.mainDialog_startTimeColumn;
            timeEndColumn.HeaderText = Program.languageMng.mainDialog_timeEndColumn;
            durationPulseColumn.HeaderText = Program.languageMng.mainDialog_durationPulseColumn;
            periodCycleColumn.HeaderText = Program.languageMng.mainDialog_periodCycleColumn;
            ColumnAnnualDayOFWeek.HeaderText = Program.languageMng.mainDialog_daysOfWeekColumn;

            ColumnOnlyYear.HeaderText = Program.languageMng.mainDialog_ColumnOnlyThisYear;


            // Group Astro

            groupBoxCoordinates.Text = Program.languageMng.mainDialog_groupBoxCoordinates;
            // Coordinate, time zone, date range, location, night-off, daylight saving and offset
            // controls on the astro tab are labelled one by one below.
            Longitudelabel.Text = Program.languageMng.mainDialog_Longitudelabel;
            Latitudelabel.Text = Program.languageMng.mainDialog_Latitudelabel;
            groupBoxTimeZone.Text = Program.languageMng.mainDialog_groupBoxTimeZone;
            groupBoxDateRange.Text = Program.languageMng.mainDialog_groupBoxDateRange;
            labelDateRangeExplantion.Text = Program.languageMng.mainDialog_labelDateRangeExplantion;
            From_label.Text = Program.languageMng.mainDialog_From_label;
            intervalLabel.Text = Program.languageMng.mainDialog_intervalLabel;
            labelDaysInterval.Text = Program.languageMng.mainDialog_labelDaysInterval;
            To_label.Text = Program.languageMng.mainDialog_To_label;
            groupBoxLocation.Text = Program.languageMng.mainDialog_groupBoxLocation;
            labelCountry.Text = Program.languageMng.mainDialog_labelCountry;
            labelCity.Text = Program.languageMng.mainDialog_labelCity;
            groupBoxNigthOffperiod.Text = Program.languageMng.mainDialog_groupBoxNigthOffperiod;
            radioButtonNoNigthOffperiod.Text = Program.languageMng.mainDialog_radioButtonNoNigthOffperiod;
            radioButtonYesNigthOffperiod.Text = Program.languageMng.mainDialog_radioButtonYesNigthOffperiod;
            labelOff.Text = Program.languageMng.mainDialog_labelOff;
            checkBoxOnNightReduction.Text = Program.languageMng.mainDialog_checkBoxOnNightReduction;
            groupBoxDst.Text = Program.languageMng.mainDialog_groupBoxDst;
            radioButtonAuto.Text = Program.languageMng.mainDialog_radioButtonAuto;
            // The hint text is wrapped in parentheses here, not in the language entry.
            labelUeAndUsa.Text = "(" + Program.languageMng.mainDialog_labelUeAndUsa + ")";
            radioButtonNone.Text = Program.languageMng.mainDialog_radioButtonNone;
            radioButtonCalibrate.Text = Program.languageMng.mainDialog_radioButtonCalibrate;
            labelStart.Text = Program.languageMng.mainDialog_labelStart;
            labelEnd.Text = Program.languageMng.mainDialog_labelEnd;
            groupBoxOffset.Text = Program.languageMng.mainDialog_groupBoxOffset;
            Sunriselabel.Text = Program.languageMng.mainDialog_Sunriselabel;
            Sunsetlabel.Text = Program.languageMng.mainDialog_Sunsetlabel;
            groupBoxProgram.Text = Program.languageMng.mainDialog_groupBoxProgram;
            labelSunrise.Text = Program.languageMng.mainDialog_labelSunrise;
            labelSunset.Text = Program.languageMng.mainDialog_labelSunset;
            saveProgramButton.Text = Program.languageMng.mainDialog_saveProgramButton;
            deleteProgramButton.Text = Program.languageMng.mainDialog_deleteProgramButton;
            buttonCancel.Text = Program.languageMng.mainDialog_buttonCancel;
            // The hour and minute unit labels beside the astro inputs reuse the grid column words
            // for hour and minute.
            labelNightOffHour.Text = Program.languageMng.mainDialog_pulseHourColumn;
            labelNightOnHour.Text = Program.languageMng.mainDialog_pulseHourColumn;
            labelTimeZoneHour.Text = Program.languageMng.mainDialog_pulseHourColumn;
            labelOffsetHour.Text = Program.languageMng.mainDialog_pulseHourColumn;
            labelNightOffMinute.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
            labelOffsetMinute.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
            labelNightOnMinute.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
            labelTimeZoneMinute.Text = Program.languageMng.mainDialog_pulseMinuteColumn;


            // When the combo is empty or still shows a "--...--" placeholder, the placeholder is
            // rewritten in the new language. A real country choice contains no "--" and is left
            // unchanged.
            if (comboBoxCountry.Text.Contains("--") || string.IsNullOrEmpty(comboBoxCountry.Text))
            {
                comboBoxCountry.Text = "--" + Program.languageMng.timerSettings_select + "--";
            }

            // Same rule for the city combo: only an empty text or a placeholder is replaced.
            if (comboBoxCity.Text.Contains("--") || string.IsNullOrEmpty(comboBoxCity.Text))
            {
                comboBoxCity.Text = "--" + Program.languageMng.timerSettings_select + "--";
            }

            //For adjustar names of days to each languages size
            foreach (System.Windows.Forms.Control control in groupBoxDateRange.Controls)
            {
                // Only labels with a Tag are day labels. The Tag holds an index into the
                // translated day names.
                if ((control is System.Windows.Forms.Label)&& control.Tag != null)
                {
                    // The Tag must convert to an integer within the bounds of g11n_DaysOfWeek, or
                    // the lookup below fails.
                    int indexDay = Convert.ToInt32(control.Tag);

                    ((System.Windows.Forms.Label)control).Text =
                        (Program.languageMng.g11n_DaysOfWeek.Length - 1 == indexDay)
                            ? Program.languageMng.g11n_DaysOfWeek[indexDay]
                            : Program.languageMng.g11n_DaysOfWeek[indexDay].Substring(0, 2);
                }
            }

            // Headers of the astro program table.
            ColumnDateRb.HeaderText = Program.languageMng.mainDialog_ColumnDateR;
            ColumnOffsetb.HeaderText = Program.languageMng.mainDialog_ColumnOffset;
            ColumnNightOffb.HeaderText = Program.languageMng.mainDialog_ColumnNightOff;
            ColumnProgramb.HeaderText = Program.languageMng.mainDialog_ColumnProgram;
            ColumnFrom.HeaderText = Program.languageMng.mainDialog_ColumnFrom;
            ColumnTo.HeaderText = Program.languageMng.mainDialog_ColumnTo;
            ColumnSunrise.HeaderText = Program.languageMng.mainDialog_ColumnSunrise;
            ColumnSunset.HeaderText = Program.languageMng.mainDialog_ColumnSunset;
            nigthOffPeriodOffColumn.HeaderText = Program.languageMng.mainDialog_nigthOffPeriodOffColumn;   //Night_off_period_off
            nigthOffPeriodOnColumn.HeaderText = Program.languageMng.mainDialog_nigthOffPeriodOnColumn;  //Night_off_period_on
            ColumnSunriseType.HeaderText = Program.languageMng.mainDialog_ColumnSunriseType;
            ColumnSunsetType.HeaderText = Program.languageMng.mainDialog_ColumnSunsetType;

            astroChannelGroupBox.Text = Program.languageMng.mainDialog_astroChannelGroupBox;

            // The sunrise program list is cleared and refilled in a fixed order: Off, On, Pulse,
            // None. Selection is reset to index 0 (Off), so an earlier choice is not kept.
            sunriseProgramComboBox.Items.Clear();
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_Off);
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_On);
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_Pulse);
            sunriseProgramComboBox.Items.Add(Program.languageMng.g11n_None);
            sunriseProgramComboBox.SelectedIndex = 0;

            // Keep the selected resolution while the items are translated
            int selectIndex = weeklyResolutionDomainUpDown.SelectedIndex;

            // The index is cleared before the items are removed, so the control never points at an
            // item that no longer exists.
            weeklyResolutionDomainUpDown.SelectedIndex = -1;
            weeklyResolutionDomainUpDown.Items.Clear();
            // The items are always added in the same order (1 hour, 30, 15, 5 minutes), so a saved
            // index keeps its meaning. For example, index 2 was "15" before and is "15" again
            // afterwards, now in the new language.
            weeklyResolutionDomainUpDown.Items.Add("1 " + Program.languageMng.g11n_Hour);
            weeklyResolutionDomainUpDown.Items.Add("30 " + Program.languageMng.g11n_Minute);
            weeklyResolutionDomainUpDown.Items.Add("15 " + Program.languageMng.g11n_Minute);
            weeklyResolutionDomainUpDown.Items.Add("5 " + Program.languageMng.g11n_Minute);
            // Restores the index saved above. A saved -1, meaning nothing selected, stays -1.
            weeklyResolutionDomainUpDown.SelectedIndex = (-1 < selectIndex) ? selectIndex : -1;

            // Keep the selected resolution while the items are translated
            selectIndex = annualResolutionDomainUpDown.SelectedIndex;

            // Same save, clear, refill and restore sequence for the annual resolution, with the
            // same item order.
            annualResolutionDomainUpDown.SelectedIndex = -1;
            annualResolutionDomainUpDown.Items.Clear();
            annualResolutionDomainUpDown.Items.Add("1 " + Program.languageMng.g11n_Hour);
            annualResolutionDomainUpDown.Items.Add("30 " + Program.languageMng.g11n_Minute);
            annualResolutionDomainUpDown.Items.Add("15 " + Program.languageMng.g11n_Minute);
            annualResolutionDomainUpDown.Items.Add("5 " + Program.languageMng.g11n_Minute);
            annualResolutionDomainUpDown.SelectedIndex = (-1 < selectIndex) ? selectIndex : -1;

            // Keep the selected resolution while the items are translated
            selectIndex = domainUpDownTimeRes.SelectedIndex;

            // Same sequence for the holiday time resolution control.
            domainUpDownTimeRes.SelectedIndex = -1;
            domainUpDownTimeRes.Items.Clear();
            domainUpDownTimeRes.Items.Add("1 " + Program.languageMng.g11n_Hour);
            domainUpDownTimeRes.Items.Add("30 " + Program.languageMng.g11n_Minute);
            domainUpDownTimeRes.Items.Add("15 " + Program.languageMng.g11n_Minute);
            domainUpDownTimeRes.Items.Add("5 " + Program.languageMng.g11n_Minute);
            domainUpDownTimeRes.SelectedIndex = (-1 < selectIndex) ? selectIndex : -1;            
            
            // Leaves the status bar showing the translated "ready" message.
            toolStripStatusLabelAppState.Text = Program.languageMng.messages_ready;
        }


        /// <summary>
        /// Preview print a program
        /// </summary>
        /// <param name="sender">Menu clic sender of the printpreview</param>
        /// <param name="e">Event Arguments</param>
        private void printPreviewToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The print dialog is never shown. Only its PrinterSettings are read, to set up the
            // document.
            System.Windows.Forms.PrintDialog printDialog = new PrintDialog();
            printDocumentAll.DocumentName = "Programs Table";
            printDocumentAll.PrinterSettings = printDialog.PrinterSettings;
            printDocumentAll.DefaultPageSettings = printDialog.PrinterSettings.DefaultPageSettings;
            // Landscape with 40-unit margins matches the setup used by SetupThePrinting and
            // GetPageCount. Margins are in hundredths of an inch, so each is 0.4 inch.
            printDocumentAll.DefaultPageSettings.Landscape = true;
            printDocumentAll.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(40, 40, 40, 40);

            try
            {
                // The using block disposes the preview window once it closes.
                using (PrintPreviewDialogExtended previewDialog = new PrintPreviewDialogExtended())
                {
                    previewDialog.Width = 800;
                    previewDialog.Height = 600;
                    previewDialog.Document = printDocumentAll;
                    // The page count must be stored before the preview renders, because
                    // printDocumentAll_BeginPrint copies _pageCount into the new PrintProgram.
                    _pageCount = GetPageCount(printDocumentAll);
                    previewDialog.ShowDialog(this);
                }
            }
            catch (System.Exception excep)
            {
                // Any failure during counting or preview is shown in a message box instead of
                // leaving the handler.
                System.Windows.Forms.MessageBox.Show(excep.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
            finally
            {
                // GetPageCount sets a wait cursor. Resetting it here also covers the case where an
                // exception skipped GetPageCount's own reset.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Print all programs
        /// </summary>
        /// <param name="sender">Menu clic sender of the print</param>
        /// <param name="e">Event Arguments</param>
        private void printToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Nothing is counted or printed unless the user confirms the print dialog.
                // SetupThePrinting has already applied the chosen printer to printDocumentAll.
                if (SetupThePrinting())
                {
                    // The count is taken with the chosen printer's settings, then stored for the
                    // BeginPrint handler before the real print starts.
                    _pageCount = GetPageCount(printDocumentAll);
                    PrintPreviewDialogExtended.Print(printDocumentAll);
                }
            }
            catch (System.Exception excep)
            {
                System.Windows.Forms.MessageBox.Show(excep.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Print the table (QUICK)
        /// </summary>
        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The quick print shows no dialog and uses printDocumentGrid's current printer
                // settings. The tooltip set in UpdateControls names the printer of
                // printDocumentAll.
                printDocumentGrid.DefaultPageSettings.Landscape = true;
                printDocumentGrid.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(40, 40, 40, 40);

                // The count is stored before printing so printDocumentGrid_BeginPrint can hand it
                // to the new PrintProgram.
                _pageCount = GetPageCount(printDocumentGrid);
                PrintPreviewDialogExtended.Print(printDocumentGrid);
            }
            catch (System.Exception excep)
            {
                System.Windows.Forms.MessageBox.Show(excep.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
            finally
            {
                // Resets the wait cursor even if counting or printing threw.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Get the page count to maintain
        /// </summary>
        /// <param name="printDocument">Document to print</param>
        /// <returns>real page</returns>
        private int GetPageCount(PrintDocument printDocument)
        {
            // Runs the document once to count its pages without sending them to a printer. The
            // result is the number of PrintPage events raised during that run.
            int pageCount = 0;

            // The wait cursor stays on during the dry run. It is reset at the end, and again by
            // each caller's finally block if an exception occurs.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Print the document using the custom preview controller.  
            printDocument.DefaultPageSettings.Landscape = true;
            // The same landscape and margin settings as the real print are applied, so the dry run
            // lays out the same pages.
            printDocument.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(40, 40, 40, 40);
            // PreviewPrintController renders pages into memory instead of sending them to the
            // printer, so this run produces no output. The document's BeginPrint and PrintPage
            // handlers still run, which rebuilds _printer.
            printDocument.PrintController = new System.Drawing.Printing.PreviewPrintController();
            // The counting handler is removed after the dry run, so later prints and previews do
            // not run it.
            PrintPageEventHandler countPage = (sender, eventArgs) => ++pageCount;
            // The counter is added after any handlers already attached, so it runs once for each
            // page they produce. It adds nothing to HasMorePages.
            printDocument.PrintPage += countPage;
            // Print raises PrintPage until a handler leaves HasMorePages false. Each raise adds
            // one to pageCount, so a three-page run returns 3.
            printDocument.Print();
            // Removing the counter keeps later prints and previews from counting again.
            printDocument.PrintPage -= countPage;
            // Reset the controller property to the default value.  
            printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
            this.Cursor = System.Windows.Forms.Cursors.Default;

            // The caller stores this value in _pageCount before it starts the real print or
            // preview.
            return pageCount;
        } 
        
        /// <summary>
        /// Permet de Mettre à jour la fenêtre de dialogue d'impression.
        /// </summary>
        /// <returns> fsle si l'utilisateur a quitter l'impression.</returns>
        private bool SetupThePrinting()
        {
            // Sets up the print dialog to offer printing to a file, but not page ranges, the
            // current page or a selection.
            System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
            printDialog.AllowCurrentPage = false;
            printDialog.AllowPrintToFile = true;
            printDialog.AllowSelection = false;
            printDialog.AllowSomePages = false;
            printDialog.PrintToFile = false;
            printDialog.ShowHelp = false;
            printDialog.ShowNetwork = false;
            printDialog.UseEXDialog = true;

            // On any result other than OK the method returns false and printDocumentAll stays
            // unchanged.
            if (printDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            // Copies the printer the user chose, and its default page settings, onto the document.
            // It then forces landscape and 40-unit margins to match the preview and the page
            // count.
            printDocumentAll.DocumentName = "Programs Table";
            printDocumentAll.PrinterSettings = printDialog.PrinterSettings;
            printDocumentAll.DefaultPageSettings = printDialog.PrinterSettings.DefaultPageSettings;
            printDocumentAll.DefaultPageSettings.Landscape = true;
            printDocumentAll.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(40, 40, 40, 40);
            return true;
        }
        #region Code of printing all programms
        /// <summary>
        /// PrintDocument Event BeginPrint for Print This application
        /// </summary>
        /// <param name="sender">Print document</param>
        /// <param name="e">Event of Printing</param>
        private void printDocumentAll_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Both location strings start empty. Timers that match neither branch below print with
            // no country or city.
            string country = string.Empty, city = string.Empty;

            // A timer with an internal astro program prints the configured astro country and city.
            if(hasTimerAnInternAstroProgram())
            {
                country = Program.configMng.astroCountry;
                city = Program.configMng.astroCity;
            }
            else if (Program.usedTimer.timerID == TIMER_ID.TOP_TIMER)
            {
                // For this timer ID the configured location is used as the country, and the city
                // stays empty.
                country = Program.configMng.location;
            }
            
            // A new PrintProgram replaces _printer at the start of every print run, including
            // GetPageCount's dry run. It receives the stored page count, the event manager and the
            // location.
            _printer = new PrintProgram(printDocumentAll)
            {
                PageCount = _pageCount,
                EventManager = eventMng,
                Country = country,
                City = city
            };
        }

        /// <summary>
        /// PrintDocument Event PrintPage for Print This application
        /// </summary>
        /// <param name="sender">Print document</param>
        /// <param name="e">Event of Printing</param>
        private void printDocumentAll_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Graphics graphic = e.Graphics;
            // PrintAll draws the current page into the page's Graphics. Its return value becomes
            // HasMorePages, which decides whether PrintPage is raised again.
            e.HasMorePages = _printer.PrintAll(graphic, e);
        }

        /// <summary>
        /// PrintDocument Event End for Print This application
        /// </summary>
        /// <param name="sender">Print document</param>
        /// <param name="e">Event of Printing</param>
        private void printDocumentAll_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        #endregion
        #region Code of printing a single programm
        /// <summary>
        /// PrintDocument Event BeginPrint for Print Program
        /// </summary>
        /// <param name="sender">Print document</param>
        /// <param name="e">Event of Printing</param>
        private void printDocumentGrid_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // The single-program printer gets only the page count and the event manager. No
            // country or city is passed to it.
            _printer = new PrintProgram(printDocumentGrid)
                           {
                               PageCount = _pageCount,
                               EventManager = eventMng
                           };
        }

        /// <summary>
        /// PrintDocument Event End for Print Program
        /// </summary>
        /// <param name="sender">Print document</param>
        /// <param name="e">Event of Printing</param>
        private void printDocumentGrid_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// PrintDocument Event PrintPage for Print Program
        /// </summary>
        /// <param name="sender">Print document</param>
        /// <param name="e">Event of Printing</param>
        private void printDocumentGrid_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The match uses the tab's Name, which does not change with the language, rather than
            // its translated Text. The switch runs on every page, so the type always follows the
            // selected tab.
            switch (programsTabControl.SelectedTab.Name)
            {
                case "weeklyTabPage":
                    _printer.ActualProgramType = PrintProgram.ProgramType.Weekly;
                    break;
                case "holidayTabPage":
                    _printer.ActualProgramType = PrintProgram.ProgramType.Holiday;
                    break;
                case "annualTabPage":
                    _printer.ActualProgramType = PrintProgram.ProgramType.Annual;
                    break;
                case "astroTabPage":
                    _printer.ActualProgramType = PrintProgram.ProgramType.Astro;
                    break;
            }

            // The "all channels" tab maps to 0. Any other tab text must have a second
            // space-separated word that parses as an integer, so a tab named "Channel 3" gives 3.
            // Otherwise the conversion throws.
            var channelToPrint = channelsTabControl.SelectedTab.Text.Equals(Program.languageMng.g11n_AllChannels) ? 0 : Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]);
            _printer.ChannelToPrint = channelToPrint;

            System.Drawing.Graphics graphic = e.Graphics;
            // PrintActualPage draws one page of the selected program and channel. Its result
            // becomes HasMorePages and so ends or continues the run.
            e.HasMorePages = _printer.PrintActualPage(graphic, e);
        }
        #endregion
    }
}
