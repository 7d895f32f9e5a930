/*
 * Loads the user-interface text for one language from a UTF-16 text file into the string fields of
 * Language_Manager, so the rest of the program can read labels and messages as plain fields. The
 * file is a sequence of blocks, each a header line "Name=count" followed by exactly that many text
 * lines. LanguageLoad reads each header, collects its lines, and a switch on the header name
 * copies them by position into the fields of that dialog or group. The field order inside each
 * case therefore defines the file format, and availableLanguage must be filled before LanguageLoad
 * is called.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace SW_Tool
{
    /// <summary>
    /// Holds every translated string as a separate field, grouped by prefix. Each prefix matches
    /// one header in the language file. The constructor leaves every field null, so nothing here is
    /// usable until LanguageLoad has run. A later call overwrites only the fields whose blocks
    /// appear in the new file. g11n_DaysOfWeek is the exception, because it is replaced with a
    /// fresh array on every call.
    /// </summary>
    class Language_Manager
    {
        #region Variables

        /// <summary>
        /// Maps a language name, the key LanguageLoad receives, to the file base name that sits
        /// between Program.customizationPath and Program.fileEnding. Nothing in this class fills
        /// it, so callers must populate it before LanguageLoad; a missing key makes the first
        /// lookup in LanguageLoad throw.
        /// </summary>
        internal Dictionary<string, string> availableLanguage;

        internal string g11n_AllChannels;

        internal string g11n_WeeklyProg;
        internal string g11n_AnnualProg;
        internal string g11n_SingleDayAnnualProg;
        internal string g11n_AstroProg;
        internal string g11n_On;
        internal string g11n_Off;
        internal string g11n_Pulse;
        internal string g11n_Cycle;
        internal string g11n_None;
        internal string g11n_Empty;
        internal string g11n_Delete;
        internal string g11n_CreateNewProgram;
        internal string g11n_NoEvents;
        internal string g11n_About;
        internal string g11n_Hour;
        internal string g11n_Minute;
        internal string g11n_Yes;
        internal string g11n_No;
        internal string g11n_EditEvent;
        internal string g11n_AllPools;

        // the first is dummy entry for representing common entry with
        // all upcoming days
        internal string[] g11n_DaysOfWeek;

        internal string g11n_Files;
        internal string g11n_Total;
        /* definition for language */
        internal string mainDialog_fileToolStripMenuItem;
        /// <summary>
        /// The "Main dialog" block must have at least 131 lines. Its file order differs from the
        /// declaration order here in two places: print preview comes before print, and LANModule
        /// comes before TaxxiDevice. The switch case, not this list, decides which line lands
        /// where.
        /// </summary>
        internal string mainDialog_newToolStripMenuItem;
        internal string mainDialog_loadToolStripMenuItem;
        internal string mainDialog_fromFileToolStripMenuItem;
        internal string mainDialog_sendToolStripMenuItem;
        internal string mainDialog_saveToolStripMenuItem;
        internal string mainDialog_saveAsToolStripMenuItem;
        internal string mainDialog_printToolStripMenuItem;
        internal string mainDialog_printPreviewToolStripMenuItem;
        internal string mainDialog_exitToolStripMenuItem;
        internal string mainDialog_editToolStripMenuItem;
        internal string mainDialog_newEventToolStripMenuItem;
        internal string mainDialog_onOffToolStripMenuItem;
        internal string mainDialog_offToolStripMenuItem;
        internal string mainDialog_pulseToolStripMenuItem;
        internal string mainDialog_cycleToolStripMenuItem;
        internal string mainDialog_optionsToolStripMenuItem;
        internal string mainDialog_setDeviceToolStripMenuItem;
        internal string mainDialog_setTimerSettingsToolStripMenuItem;
        /// <summary>
        /// Read from the file after mainDialog_LANModule, even though it is declared first.
        /// </summary>
        internal string mainDialog_TaxxiDevice;
        internal string mainDialog_LANModule;
        internal string mainDialog_setLocationToolStripMenuItem;
        internal string mainDialog_customizeIconsToolStripMenuItem;
        internal string mainDialog_changeLanguageToolStripMenuItem;
        internal string mainDialog_priorityTableToolStripMenuItem;
        internal string mainDialog_configurationToolStripMenuItem;
        internal string mainDialog_FormatTaxxiToolStripMenuItem;
        internal string mainDialog_FormatTTToolStripMenuItem;
        internal string mainDialog_FormatDIGIToolStripMenuItem;
        internal string mainDialog_deleteAllToolStripMenuItem;
        internal string mainDialog_helpMenuToolStripMenuItem;
        internal string mainDialog_aboutToolStripMenuItem;
        /// <summary>
        /// The tab page captions, and the controls after them, continue the "Main dialog" block at
        /// position 33 onward, in the order of the assignments in LanguageLoad.
        /// </summary>
        internal string mainDialog_weeklyTabPage;
        internal string mainDialog_annualTabPage;
        internal string mainDialog_astroTabPage;
        internal string mainDialog_holidayTabPage;
        internal string mainDialog_onOffButton;
        internal string mainDialog_pulseButton;
        internal string mainDialog_cycleButton;
        internal string mainDialog_holidayCheckBox;
        internal string mainDialog_timerTypeLabel;
        internal string mainDialog_resolutionLabel;
        internal string mainDialog_weeklyChannelGroupBox;
        internal string mainDialog_EventColumn;
        internal string mainDialog_starTimeColumn;
        internal string mainDialog_pulseDurationColumn;
        internal string mainDialog_cyclePeriodColumn;
        internal string mainDialog_daysOfWeekColumn;
        internal string mainDialog_eventTypeColumn;
        internal string mainDialog_ColumnPulseDay;
        internal string mainDialog_pulseHourColumn;
        internal string mainDialog_pulseMinuteColumn;
        internal string mainDialog_pulseSecondColumn;
        internal string mainDialog_mondayColumn;
        internal string mainDialog_tuesdayColumn;
        internal string mainDialog_wednesdayColumn;
        internal string mainDialog_thursdayColumn;
        internal string mainDialog_fridayColumn;
        internal string mainDialog_saturdayColumn;
        internal string mainDialog_sundayColumn;
        internal string mainDialog_dailyColumn;
        internal string mainDialog_Month;
        internal string mainDialog_Day;
        internal string mainDialog_HolidayFrom;
        internal string mainDialog_HolidayTo;
        internal string mainDialog_onOffButtonAnnual;
        internal string mainDialog_pulseButtonAnnual;
        internal string mainDialog_cycleButtonAnnual;
        internal string mainDialog_annualResolutionLabel;
        internal string mainDialog_labelyear;
        internal string mainDialog_annualApplyButton;
        internal string mainDialog_annualCancelButton;
        internal string mainDialog_labelfunc;
        internal string mainDialog_HolidaysButton;
        internal string mainDialog_annualChannelGroupBox;
        internal string mainDialog_Event_type;
        internal string mainDialog_dayCycleColumn;
        internal string mainDialog_ColumnOnlyThisYear;
        internal string mainDialog_groupColumn;
        internal string mainDialog_startTimeColumn;
        internal string mainDialog_timeEndColumn;
        internal string mainDialog_durationPulseColumn;
        internal string mainDialog_periodCycleColumn;
        internal string mainDialog_ColumnOnlyYear;
        internal string mainDialog_groupBoxCoordinates;
        internal string mainDialog_Longitudelabel;
        internal string mainDialog_Latitudelabel;
        internal string mainDialog_groupBoxTimeZone;
        internal string mainDialog_groupBoxDateRange;
        internal string mainDialog_labelDateRangeExplantion;
        internal string mainDialog_From_label;
        internal string mainDialog_intervalLabel;
        internal string mainDialog_labelDaysInterval;
        internal string mainDialog_To_label;
        internal string mainDialog_groupBoxLocation;
        internal string mainDialog_labelCountry;
        internal string mainDialog_labelCity;
        internal string mainDialog_groupBoxNigthOffperiod;
        internal string mainDialog_radioButtonNoNigthOffperiod;
        internal string mainDialog_radioButtonYesNigthOffperiod;
        internal string mainDialog_labelOff;
        internal string mainDialog_checkBoxOnNightReduction;
        internal string mainDialog_groupBoxDst;
        internal string mainDialog_radioButtonAuto;
        internal string mainDialog_labelUeAndUsa;
        internal string mainDialog_radioButtonNone;
        internal string mainDialog_radioButtonCalibrate;
        internal string mainDialog_labelStart;
        internal string mainDialog_labelEnd;
        internal string mainDialog_groupBoxOffset;
        internal string mainDialog_Sunriselabel;
        internal string mainDialog_Sunsetlabel;
        internal string mainDialog_groupBoxProgram;
        internal string mainDialog_labelSunrise;
        internal string mainDialog_labelSunset;
        internal string mainDialog_saveProgramButton;
        internal string mainDialog_deleteProgramButton;
        internal string mainDialog_buttonCancel;
        internal string mainDialog_ColumnDateR;
        internal string mainDialog_ColumnOffset;
        internal string mainDialog_ColumnNightOff;
        internal string mainDialog_ColumnProgram;
        internal string mainDialog_ColumnFrom;
        internal string mainDialog_ColumnTo;
        internal string mainDialog_ColumnSunrise;
        internal string mainDialog_ColumnSunset;
        internal string mainDialog_nigthOffPeriodOffColumn;
        internal string mainDialog_nigthOffPeriodOnColumn;
        internal string mainDialog_ColumnSunriseType;
        internal string mainDialog_ColumnSunsetType;
        internal string mainDialog_astroChannelGroupBox;
        /// <summary>
        /// Filled from the six-line "Advanced conf" block, where the apply text comes before the
        /// close text even though the fields are declared the other way round.
        /// </summary>
        internal string advancedConf_labelConfiguration;
        internal string advancedConf_groupBoxIPConfig;
        internal string advancedConf_labelDynamicDNS;
        internal string advancedConf_labelAlternativeDNS;
        internal string advancedConf_buttonClose;
        internal string advancedConf_buttonApply;
        /// <summary>
        /// Filled from the three-line "Astro pulse" block.
        /// </summary>
        internal string astroPulse_AstroPulse;
        internal string astroPulse_pulseGroupBox;
        internal string astroPulse_okButton;
        /// <summary>
        /// Filled from the four-line "Change language" block.
        /// </summary>
        internal string changeLanguage_title;
        internal string changeLanguage_labelSelect;
        internal string changeLanguage_exitButton;
        internal string changeLanguage_okButton;
        /// <summary>
        /// Filled from the seven-line "Customize icons" block.
        /// </summary>
        internal string customizeIcons_dialog_customize_Icon;
        internal string customizeIcons_labelSelectChannel;
        internal string customizeIcons_labelSelectIcon;
        internal string customizeIcons_loadButton;
        internal string customizeIcons_buttonDelete;
        internal string customizeIcons_changeButton;
        internal string customizeIcons_deleteiconButton;
        /// <summary>
        /// Filled from the five-line "Enter DST" block.
        /// </summary>
        internal string enterDST_labelCalibrate;
        internal string enterDST_labelSToW;
        internal string enterDST_labelWToS;
        internal string enterDST_OkButton;
        internal string enterDST_CancelButton;
        /// <summary>
        /// Filled from the five-line "Format taxxi" block.
        /// </summary>
        internal string formatTaxxi_Formatfor;
        internal string formatTaxxi_SerialPort;
        internal string formatTaxxi_ProgramPlace;
        internal string formatTaxxi_OkButton;
        internal string formatTaxxi_CancelButton;
        /// <summary>
        /// Filled from the seven-line "Holiday settings" block, in declaration order.
        /// </summary>
        internal string holidaySettings_DialogHoliday_settings;
        internal string holidaySettings_startingHolidayDateGroupBox;
        internal string holidaySettings_endingHolidayDateGroupBox;
        internal string holidaySettings_okButton;
        internal string holidaySettings_cancelButton;
        internal string holidaySettings_startingHolidayDayLabel;
        internal string holidaySettings_startingHolidayMonthLabel;
        /// <summary>
        /// Filled from the block headed "SettingsForHoliday", not one named after this prefix. It
        /// has seven lines, and the fixed-holiday button text is the fifth, ahead of the OK and
        /// Cancel texts.
        /// </summary>
        internal string holidayDateRange_header;
        internal string holidayDateRange_startingHolidayDate;
        internal string holidayDateRange_endingHolidayDate;
        internal string holidayDateRange_labelDayMonth;
        internal string holidayDateRange_okButton;
        internal string holidayDateRange_cancelButton;
        internal string holidayDateRange_fixedHolyButton;
        /// <summary>
        /// Filled from the eleven-line block headed "Holidays other", in declaration order.
        /// </summary>
        internal string holidayOther_groupBoxCountry;
        internal string holidayOther_groupBoxPublicHolidays;
        internal string holidayOther_buttonFixed;
        internal string holidayOther_buttonFloat;
        internal string holidayOther_buttonNone;
        internal string holidayOther_buttonAll;
        internal string holidayOther_buttonOk;
        internal string holidayOther_buttonCancel;
        internal string holidayOther_headerName;
        internal string holidayOther_headerDateAndFormat;
        internal string holidayOther_headerDateShort;
        /// <summary>
        /// Filled from the six-line "Initial dialog" block.
        /// </summary>
        internal string initDialog_labelSelectTask;
        internal string initDialog_labelSelectLanguage;
        internal string initDialog_newButton;
        internal string initDialog_loadButton;
        internal string initDialog_buttonLoadTaxxi;
        internal string initDialog_exitButton;
        /// <summary>
        /// Filled from the 17-line "Lan config" block, in declaration order from the configuration
        /// label to the TCP port column.
        /// </summary>
        internal string lanConfig_labelConfiguration;
        internal string lanConfig_labelWorkgroup;
        internal string lanConfig_deleteColumn;
        internal string lanConfig_installationNameColumn;
        internal string lanConfig_serialNumberColumn;
        internal string lanConfig_macAdressColumn;
        internal string lanConfig_WebAccessColumn;
        internal string lanConfig_buttonApply;
        internal string lanConfig_buttonClose;
        internal string lanConfig_buttonDelete;
        internal string lanConfig_buttonAdvanced;
        internal string lanConfig_workInLanNet;
        internal string lanConfig_discoverLanModules;
        internal string lanConfig_ipAddressColumn;
        internal string lanConfig_hostNameColumn;
        internal string lanConfig_httpPortColumn;
        internal string lanConfig_tcpPortColumn;
        /// <summary>
        /// Filled from the six-line "Lan download" block.
        /// </summary>
        internal string lanDownload_labelDownload;
        internal string lanDownload_labelWorkgroup;
        internal string lanDownload_labelDevice;
        internal string lanDownload_labelWorkgroupName;
        internal string lanDownload_buttonDownload;
        internal string lanDownload_buttonCancel;
        /// <summary>
        /// Filled from the block headed "Lan preview config", which has five lines.
        /// </summary>
        internal string prevConf_labelConfiguration;
        internal string prevConf_labelWorkgroup;
        internal string prevConf_buttonconfiguration;
        internal string prevConf_okButton;
        internal string prevConf_buttonCancel;
        /// <summary>
        /// Filled from the three-line "Lan upload" block.
        /// </summary>
        internal string lanUpload_labelUpload;
        internal string lanUpload_buttonUpload;
        internal string lanUpload_buttoncancel;
        /// <summary>
        /// Filled from the three-line "Lan upload progress" block. It is matched separately from
        /// "Lan upload" because the switch compares whole header names.
        /// </summary>
        internal string lanUploadProg_labelUpload;
        internal string lanUploadProg_labelWorkGroupName;
        internal string lanUploadProg_buttonCancel;
        /// <summary>
        /// Filled from the five-line "Load from taxxi" block.
        /// </summary>
        internal string loadFromTaxxi_labelReadFromPort;
        internal string loadFromTaxxi_labelProgramPlace;
        internal string loadFromTaxxi_okButton;
        internal string loadFromTaxxi_cancelButton;
        internal string loadFromTaxxi_labelPleaseWait;
        /// <summary>
        /// Filled from the six-line "Popup calendar" block.
        /// </summary>
        internal string popUpCalendar_header;
        internal string popUpCalendar_labelYear;
        internal string popUpCalendar_groupBoxWeekDays;
        internal string popUpCalendar_buttonHolidays;
        internal string popUpCalendar_buttonApply;
        internal string popUpCalendar_buttonCancel;
        /// <summary>
        /// Filled from the five-line "Priority table" block.
        /// </summary>
        internal string priorityTable_groupBoxPriorityTable;
        internal string priorityTable_eventColumn;
        internal string priorityTable_priorityColumn;
        internal string priorityTable_buttonOkPriority;
        internal string priorityTable_buttonCancelPriority;
        /// <summary>
        /// Filled from the seven-line "Pulse-cycle settings" block.
        /// </summary>
        internal string pulseCycleSettings_dialogPulseSettings;
        internal string pulseCycleSettings_pulseGroupBox;
        internal string pulseCycleSettings_pulseLabel;
        internal string pulseCycleSettings_cycleGroupBox;
        internal string pulseCycleSettings_labelDayCycle;
        internal string pulseCycleSettings_okButton;
        internal string pulseCycleSettings_cancelButton;
        /// <summary>
        /// Filled from the three-line "Select location" block.
        /// </summary>
        internal string selectLocation_labelSelectLocation;
        internal string selectLocation_okButton;
        internal string selectLocation_cancelButton;
        /// <summary>
        /// Filled from the six-line "Select timer" block.
        /// </summary>
        internal string selectTimer_labelSelect;
        internal string selectTimer_labelModel;
        internal string selectTimer_labelchannels;
        internal string selectTimer_labelExtensions;
        internal string selectTimer_okButton;
        internal string selectTimer_exitButton;
        /// <summary>
        /// Filled from the 16-line "Send to taxxi" block, in declaration order.
        /// </summary>
        internal string sendToTaxxi_clockGroupBox;
        internal string sendToTaxxi_radioButtonSystemTime;
        internal string sendToTaxxi_radioButtonManualTime;
        internal string sendToTaxxi_summerTimerGroupBox;
        internal string sendToTaxxi_radioButtonAuto;
        internal string sendToTaxxi_radioButtonManual;
        internal string sendToTaxxi_labelLastMarch;
        internal string sendToTaxxi_labelLastOct;
        internal string sendToTaxxi_groupBoxTransmit;
        internal string sendToTaxxi_programsCheckBox;
        internal string sendToTaxxi_summerTimerCheckBox;
        internal string sendToTaxxi_labelProgramPlace;
        internal string sendToTaxxi_labelSerialPort;
        internal string sendToTaxxi_okButton;
        internal string sendToTaxxi_cancelButton;
        internal string sendToTaxxi_labelPleaseWait;
        /// <summary>
        /// Filled from the 19-line "Timer Settings" block. The header match includes the capital S.
        /// </summary>
        internal string timerSettings_header;
        internal string timerSettings_timeFormat;
        internal string timerSettings_timeZone;
        internal string timerSettings_DST;
        internal string timerSettings_FDW;
        internal string timerSettings_country;
        internal string timerSettings_city;
        internal string timerSettings_longitude;
        internal string timerSettings_latitude;
        internal string timerSettings_okButton;
        internal string timerSettings_cancelButton;
        internal string timerSettings_autoUE;
        internal string timerSettings_autoUS;
        internal string timerSettings_calibrate1;
        internal string timerSettings_calibrate2;
        internal string timerSettings_none;
        internal string timerSettings_monday;
        internal string timerSettings_sunday;
        internal string timerSettings_select;
        /// <summary>
        /// Filled from the 65-line block headed "messages" in lower case, in declaration order.
        /// </summary>
        internal string messages_noStartinDay;
        internal string messages_dontShowAgain;
        internal string messages_selectEvent;
        internal string messages_noDaySelected;
        internal string messages_noChannelSelected;
        internal string messages_timeZoneWrong;
        internal string messages_dateIsProgramed;
        internal string messages_operationFailed;
        internal string messages_noIconSelected;
        /// <summary>
        /// Sits at position 10 of the "messages" block. The field messages_noDeviceInWorkGroup,
        /// which differs only in letter case, is a separate field read from position 38.
        /// </summary>
        internal string messages_noDeviceInWorkgroup;
        internal string messages_workgroupWithoutName;
        internal string messages_serverError;
        internal string messages_serverConnection;
        internal string messages_noComPorts;
        internal string messages_taxxiCommunicationFailed;
        internal string messages_poolEmpty;
        internal string messages_saveProgram;
        internal string messages_noProgramsInFile;
        internal string messages_noDataToSend;
        internal string messages_programsCannotTransfer;
        internal string messages_programsTransfered;
        internal string messages_noAbleToCom;
        internal string messages_noMemoryAvailable;
        internal string messages_InsertingEvent;
        internal string messages_InsertingNewEvent;
        internal string messages_lanConfig;
        internal string messages_noComPortsFound;
        internal string messages_loadFromTaxxi;
        internal string messages_loadDataFromFile;
        internal string messages_programsNotFound;
        internal string messages_memoryFull;
        internal string messages_error;
        internal string messages_sendToTaxxi;
        internal string messages_loadFromLan;
        internal string messages_LanCommunicationFailed;
        internal string messages_noDeviceSelected;
        internal string messages_sendToLan;
        /// <summary>
        /// Separate from messages_noDeviceInWorkgroup above; each gets its own line in the
        /// "messages" block.
        /// </summary>
        internal string messages_noDeviceInWorkGroup;
        internal string messages_loadingDataFrom;
        internal string messages_uploadDataTo;
        internal string messages_DeviceNotFound;
        internal string messages_ConnectingToDDNS;
        internal string messages_ConnectionDone;
        internal string messages_ConnectionFailed;
        internal string messages_ConnectingToLan;
        internal string messages_ConnectionToLanDone;
        internal string messages_ConnectionToLanFailed;
        internal string messages_CheckNetworkConnection;
        internal string messages_UnableToConnect;
        internal string messages_labelAROANR;
        internal string messages_AroAnrHeader;
        internal string messages_buttonAR;
        internal string messages_buttonANR;
        internal string messages_labelEnterYear;
        internal string messages_yearForFloatingHeader;
        internal string messages_warningForMaximumProgramsInTaxxi;
        internal string messages_buttonOk;
        internal string messages_buttonCancel;
        internal string messages_worgroupNameInUse;
        internal string messages_citiesWithSameLocation;
        internal string messages_enterCity;
        internal string messages_ready;
        internal string messages_loading;
        internal string messages_DownloadFailed;
        internal string messages_DownloadingWait;

        /// <summary>
        /// Filled from the six-line "Printing" block.
        /// </summary>
        internal string print_ProjectName;
        internal string print_CreatedBy;
        internal string print_CreatedAt;
        internal string print_LastChanged;
        internal string print_ProductName;
        internal string print_Quickprint;

        #endregion

        #region constructor
        /// <summary>
        /// Leaves every field, including availableLanguage, null.
        /// </summary>
        public Language_Manager()
        {
        }
        #endregion
        /// <summary>
        /// Parses the language file named by availableLanguage[languageName] and fills the matching
        /// fields block by block. It records languageName in Program.configMng only after the whole
        /// file has parsed. If any step throws, the fields assigned so far keep their new values
        /// and g11n_DaysOfWeek has already been replaced. Program.configMng.language is then left
        /// unchanged, so it can disagree with the partly loaded text.
        /// </summary>
        public void LanguageLoad(string languageName)
        {
            // The dictionary lookup here throws KeyNotFoundException for an unknown name, which
            // happens before any file access or field change.
            Program.errorMng.WriteLog("LoadUsedLanguage: " + languageName + " " + availableLanguage[languageName]);
            // Plain concatenation with no separator added. For example, a map value "xx" gives
            // customizationPath + "xx" + fileEnding exactly as those strings stand.
            string lang_file = Program.customizationPath + availableLanguage[languageName] + Program.fileEnding;
            // A fresh eight-slot array on each call, so the day names never carry over from an
            // earlier language. If the file has no "Global" block, all eight entries stay null.
            g11n_DaysOfWeek = new string[8];
            // The file is read as UTF-16 little endian. A byte order mark at its start can still
            // switch the reader to the encoding that mark names. Its bytes are read whole first,
            // so a section that throws below leaves no file open.
            StreamReader languageFile = new StreamReader(new MemoryStream(File.ReadAllBytes(lang_file)), Encoding.Unicode);
            // Holds the current line outside a block. Only lines of the form "Name=count" act as
            // headers.
            string block;
            // The loop stops at end of file and also at the first empty line met between blocks.
            // Any blocks after a blank separator line are never read. Empty lines inside a block
            // are safe, because the block's own loop reads them.
            while (!String.IsNullOrEmpty(block = languageFile.ReadLine()))
            {
                // A header such as "Astro pulse=3" splits into "Astro pulse" and "3". Content
                // lines never reach this split, because they are read by the inner loop.
                string[] block_items = block.Split('=');
                // Lines with no '=' or with more than one '=' are skipped without error. For
                // example, "a=b=3" splits into three parts and is ignored. For a real header,
                // "Name=" throws FormatException when the count is parsed, and a negative count
                // throws OverflowException when the array is created.
                if (2 == block_items.Length)
                {
                    /* read the block content */
                    string[] block_content = new string[Convert.ToInt32(block_items[1])];
                    // The count is parsed again on each pass, with the same result as the array
                    // size. With "Astro pulse=3", three lines are read into slots 0 to 2.
                    for (int i = 0; i < Convert.ToInt32(block_items[1]); i++)
                    {
                        // Lines are taken verbatim, so they may contain '=' or be empty. Past end
                        // of file ReadLine returns null, so a count larger than the remaining
                        // lines leaves null entries, and the outer loop then ends.
                        block_content[i] = languageFile.ReadLine();
                    }
                    // Cursor into block_content. Each case starts at 0 and steps through the array
                    // in assignment order.
                    int item = 0;
                    // The comparison is exact and case-sensitive. An unknown header has its lines
                    // consumed and discarded, so a misspelt name silently leaves that group
                    // unchanged. If a header appears twice, the later block overwrites the earlier
                    // one.
                    switch (block_items[0])
                    {
                        // Needs at least six lines. Fewer makes block_content[item++] throw
                        // IndexOutOfRangeException, and extra lines are ignored, as in every case
                        // below.
                        case "Advanced conf":
                            {
                                this.advancedConf_labelConfiguration = block_content[item++];
                                this.advancedConf_groupBoxIPConfig = block_content[item++];
                                this.advancedConf_labelDynamicDNS = block_content[item++];
                                this.advancedConf_labelAlternativeDNS = block_content[item++];
                                this.advancedConf_buttonApply = block_content[item++];
                                this.advancedConf_buttonClose = block_content[item++];
                            }
                            break;

                        // Three lines: title, group box text, OK button.
                        case "Astro pulse":
                            {
                                this.astroPulse_AstroPulse = block_content[item++];
                                this.astroPulse_pulseGroupBox = block_content[item++];
                                this.astroPulse_okButton = block_content[item++];
                            }
                            break;

                        // Four lines, with the exit text before the OK text.
                        case "Change language":
                            {
                                this.changeLanguage_title = block_content[item++];
                                this.changeLanguage_labelSelect = block_content[item++];
                                this.changeLanguage_exitButton = block_content[item++];
                                this.changeLanguage_okButton = block_content[item++];
                            }
                            break;

                        // Seven lines. The two delete texts are separate entries, the fifth and
                        // the seventh.
                        case "Customize icons":
                            {
                                this.customizeIcons_dialog_customize_Icon = block_content[item++];
                                this.customizeIcons_labelSelectChannel = block_content[item++];
                                this.customizeIcons_labelSelectIcon = block_content[item++];
                                this.customizeIcons_loadButton = block_content[item++];
                                this.customizeIcons_buttonDelete = block_content[item++];
                                this.customizeIcons_changeButton = block_content[item++];
                                this.customizeIcons_deleteiconButton = block_content[item++];
                            }
                            break;

                        // Five lines. The calibrate label comes first, then the two change-over
                        // labels.
                        case "Enter DST":
                            {
                                this.enterDST_labelCalibrate = block_content[item++];
                                this.enterDST_labelSToW = block_content[item++];
                                this.enterDST_labelWToS = block_content[item++];
                                this.enterDST_OkButton = block_content[item++];
                                this.enterDST_CancelButton = block_content[item++];
                            }
                            break;

                        // Five lines: format target, serial port, program place, OK, Cancel.
                        case "Format taxxi":
                            {
                                this.formatTaxxi_Formatfor = block_content[item++];
                                this.formatTaxxi_SerialPort = block_content[item++];
                                this.formatTaxxi_ProgramPlace = block_content[item++];
                                this.formatTaxxi_OkButton = block_content[item++];
                                this.formatTaxxi_CancelButton = block_content[item++];
                            }
                            break;
                        // Eleven lines: six buttons then OK and Cancel, followed by the three
                        // header texts.
                        case "Holidays other":
                            {
                                this.holidayOther_groupBoxCountry = block_content[item++];
                                this.holidayOther_groupBoxPublicHolidays = block_content[item++];
                                this.holidayOther_buttonFixed = block_content[item++];
                                this.holidayOther_buttonFloat = block_content[item++];
                                this.holidayOther_buttonNone = block_content[item++];
                                this.holidayOther_buttonAll = block_content[item++];
                                this.holidayOther_buttonOk = block_content[item++];
                                this.holidayOther_buttonCancel = block_content[item++];
                                this.holidayOther_headerName = block_content[item++];
                                this.holidayOther_headerDateAndFormat = block_content[item++];
                                this.holidayOther_headerDateShort = block_content[item++];
                            }
                            break;

                        // Seven lines. The day and month labels come last, after the OK and Cancel
                        // texts.
                        case "Holiday settings":
                            {
                                this.holidaySettings_DialogHoliday_settings = block_content[item++];
                                this.holidaySettings_startingHolidayDateGroupBox = block_content[item++];
                                this.holidaySettings_endingHolidayDateGroupBox = block_content[item++];
                                this.holidaySettings_okButton = block_content[item++];
                                this.holidaySettings_cancelButton = block_content[item++];
                                this.holidaySettings_startingHolidayDayLabel = block_content[item++];
                                this.holidaySettings_startingHolidayMonthLabel = block_content[item++];
                            }
                            break;

                        // Six lines, ending with the load-from-device and exit texts.
                        case "Initial dialog":
                            {
                                this.initDialog_labelSelectTask = block_content[item++];
                                this.initDialog_labelSelectLanguage = block_content[item++];
                                this.initDialog_newButton = block_content[item++];
                                this.initDialog_loadButton = block_content[item++];
                                this.initDialog_buttonLoadTaxxi= block_content[item++];
                                this.initDialog_exitButton= block_content[item++];
                            }
                            break;

                        // Seventeen lines. A block with only 16 lines fails on the TCP port column
                        // after the other sixteen fields are already set.
                        case "Lan config":
                            {
                                this.lanConfig_labelConfiguration = block_content[item++];
                                this.lanConfig_labelWorkgroup = block_content[item++];
                                this.lanConfig_deleteColumn= block_content[item++];
                                this.lanConfig_installationNameColumn= block_content[item++];
                                this.lanConfig_serialNumberColumn= block_content[item++];
                                this.lanConfig_macAdressColumn= block_content[item++];
                                this.lanConfig_WebAccessColumn = block_content[item++];
                                this.lanConfig_buttonApply= block_content[item++];
                                this.lanConfig_buttonClose= block_content[item++];
                                this.lanConfig_buttonDelete= block_content[item++];
                                this.lanConfig_buttonAdvanced = block_content[item++];
                                this.lanConfig_workInLanNet = block_content[item++];
                                this.lanConfig_discoverLanModules = block_content[item++];
                                this.lanConfig_ipAddressColumn= block_content[item++];
                                this.lanConfig_hostNameColumn= block_content[item++];
                                this.lanConfig_httpPortColumn= block_content[item++];
                                this.lanConfig_tcpPortColumn = block_content[item++];
                            }
                            break;

                        // Six lines, with download and cancel last.
                        case "Lan download":
                            {
                                this.lanDownload_labelDownload = block_content[item++];
                                this.lanDownload_labelWorkgroup = block_content[item++];
                                this.lanDownload_labelDevice = block_content[item++];
                                this.lanDownload_labelWorkgroupName = block_content[item++];
                                this.lanDownload_buttonDownload = block_content[item++];
                                this.lanDownload_buttonCancel = block_content[item++];
                            }
                            break;

                        // Five lines filling the prevConf fields.
                        case "Lan preview config":
                            {
                                this.prevConf_labelConfiguration = block_content[item++];
                                this.prevConf_labelWorkgroup = block_content[item++];
                                this.prevConf_buttonconfiguration = block_content[item++];
                                this.prevConf_okButton = block_content[item++];
                                this.prevConf_buttonCancel = block_content[item++];
                            }
                            break;

                        // Three lines.
                        case "Lan upload":
                            {
                                this.lanUpload_labelUpload = block_content[item++];
                                this.lanUpload_buttonUpload = block_content[item++];
                                this.lanUpload_buttoncancel = block_content[item++];
                            }
                            break;

                        // Three lines. This is a distinct header from "Lan upload".
                        case "Lan upload progress":
                            {
                                this.lanUploadProg_labelUpload = block_content[item++];
                                this.lanUploadProg_labelWorkGroupName = block_content[item++];
                                this.lanUploadProg_buttonCancel = block_content[item++];
                            }
                            break;

                        // Five lines, with the please-wait text last.
                        case "Load from taxxi":
                            {
                                this.loadFromTaxxi_labelReadFromPort = block_content[item++];
                                this.loadFromTaxxi_labelProgramPlace = block_content[item++];
                                this.loadFromTaxxi_okButton = block_content[item++];
                                this.loadFromTaxxi_cancelButton = block_content[item++];
                                this.loadFromTaxxi_labelPleaseWait = block_content[item++];
                            }
                            break;

                        // At least 131 lines. Positions 8 and 9 are print preview then print, and
                        // positions 20 and 21 are LANModule then TaxxiDevice. Lines must be
                        // inserted or removed in the file and here in step, or every later label
                        // shifts by one.
                        case "Main dialog":
                            {
                                // Positions 1 to 7 are the file menu texts from the menu title
                                // through "save as".
                                this.mainDialog_fileToolStripMenuItem = block_content[item++];
                                this.mainDialog_newToolStripMenuItem = block_content[item++];
                                this.mainDialog_loadToolStripMenuItem = block_content[item++];
                                this.mainDialog_fromFileToolStripMenuItem = block_content[item++];
                                this.mainDialog_sendToolStripMenuItem = block_content[item++];
                                this.mainDialog_saveToolStripMenuItem = block_content[item++];
                                this.mainDialog_saveAsToolStripMenuItem = block_content[item++];
                                // Preview is position 8 and print is position 9, the reverse of
                                // the declaration order.
                                this.mainDialog_printPreviewToolStripMenuItem = block_content[item++];
                                this.mainDialog_printToolStripMenuItem = block_content[item++];
                                this.mainDialog_exitToolStripMenuItem = block_content[item++];
                                this.mainDialog_editToolStripMenuItem = block_content[item++];
                                this.mainDialog_newEventToolStripMenuItem = block_content[item++];
                                this.mainDialog_onOffToolStripMenuItem = block_content[item++];
                                this.mainDialog_offToolStripMenuItem = block_content[item++];
                                this.mainDialog_pulseToolStripMenuItem = block_content[item++];
                                this.mainDialog_cycleToolStripMenuItem = block_content[item++];
                                this.mainDialog_optionsToolStripMenuItem = block_content[item++];
                                this.mainDialog_setDeviceToolStripMenuItem = block_content[item++];
                                this.mainDialog_setTimerSettingsToolStripMenuItem = block_content[item++];
                                // LANModule is position 20, ahead of TaxxiDevice at 21.
                                this.mainDialog_LANModule = block_content[item++];
                                this.mainDialog_TaxxiDevice = block_content[item++];
                                this.mainDialog_setLocationToolStripMenuItem = block_content[item++];
                                this.mainDialog_customizeIconsToolStripMenuItem = block_content[item++];
                                this.mainDialog_changeLanguageToolStripMenuItem = block_content[item++];
                                this.mainDialog_priorityTableToolStripMenuItem = block_content[item++];
                                this.mainDialog_configurationToolStripMenuItem = block_content[item++];
                                this.mainDialog_FormatTaxxiToolStripMenuItem = block_content[item++];
                                this.mainDialog_FormatTTToolStripMenuItem = block_content[item++];
                                this.mainDialog_FormatDIGIToolStripMenuItem = block_content[item++];
                                this.mainDialog_deleteAllToolStripMenuItem = block_content[item++];
                                this.mainDialog_helpMenuToolStripMenuItem = block_content[item++];
                                this.mainDialog_aboutToolStripMenuItem = block_content[item++];
                                // The four tab page captions are positions 33 to 36.
                                this.mainDialog_weeklyTabPage = block_content[item++];
                                this.mainDialog_annualTabPage = block_content[item++];
                                this.mainDialog_astroTabPage = block_content[item++];
                                this.mainDialog_holidayTabPage = block_content[item++];
                                this.mainDialog_onOffButton = block_content[item++];
                                this.mainDialog_pulseButton = block_content[item++];
                                this.mainDialog_cycleButton = block_content[item++];
                                this.mainDialog_holidayCheckBox = block_content[item++];
                                this.mainDialog_timerTypeLabel = block_content[item++];
                                this.mainDialog_resolutionLabel = block_content[item++];
                                this.mainDialog_weeklyChannelGroupBox = block_content[item++];
                                this.mainDialog_EventColumn = block_content[item++];
                                this.mainDialog_starTimeColumn = block_content[item++];
                                this.mainDialog_pulseDurationColumn = block_content[item++];
                                this.mainDialog_cyclePeriodColumn = block_content[item++];
                                this.mainDialog_daysOfWeekColumn = block_content[item++];
                                this.mainDialog_eventTypeColumn = block_content[item++];
                                this.mainDialog_ColumnPulseDay = block_content[item++];
                                this.mainDialog_pulseHourColumn = block_content[item++];
                                this.mainDialog_pulseMinuteColumn = block_content[item++];
                                this.mainDialog_pulseSecondColumn = block_content[item++];
                                // The seven weekday column headers run from Monday to Sunday at
                                // positions 54 to 60, with the daily column at 61.
                                this.mainDialog_mondayColumn = block_content[item++];
                                this.mainDialog_tuesdayColumn = block_content[item++];
                                this.mainDialog_wednesdayColumn = block_content[item++];
                                this.mainDialog_thursdayColumn = block_content[item++];
                                this.mainDialog_fridayColumn = block_content[item++];
                                this.mainDialog_saturdayColumn = block_content[item++];
                                this.mainDialog_sundayColumn = block_content[item++];
                                this.mainDialog_dailyColumn = block_content[item++];
                                this.mainDialog_Month = block_content[item++];
                                this.mainDialog_Day = block_content[item++];
                                this.mainDialog_HolidayFrom = block_content[item++];
                                this.mainDialog_HolidayTo = block_content[item++];
                                this.mainDialog_onOffButtonAnnual = block_content[item++];
                                this.mainDialog_pulseButtonAnnual = block_content[item++];
                                this.mainDialog_cycleButtonAnnual = block_content[item++];
                                this.mainDialog_annualResolutionLabel = block_content[item++];
                                this.mainDialog_labelyear = block_content[item++];
                                this.mainDialog_annualApplyButton = block_content[item++];
                                this.mainDialog_annualCancelButton = block_content[item++];
                                this.mainDialog_labelfunc = block_content[item++];
                                this.mainDialog_HolidaysButton = block_content[item++];
                                this.mainDialog_annualChannelGroupBox = block_content[item++];
                                this.mainDialog_Event_type = block_content[item++];
                                this.mainDialog_dayCycleColumn = block_content[item++];
                                this.mainDialog_ColumnOnlyThisYear = block_content[item++];
                                this.mainDialog_groupColumn = block_content[item++];
                                this.mainDialog_startTimeColumn = block_content[item++];
                                this.mainDialog_timeEndColumn = block_content[item++];
                                this.mainDialog_durationPulseColumn = block_content[item++];
                                this.mainDialog_periodCycleColumn = block_content[item++];
                                this.mainDialog_ColumnOnlyYear = block_content[item++];
                                // Astro tab texts begin here at position 85 and run to the end of
                                // the block.
                                this.mainDialog_groupBoxCoordinates = block_content[item++];
                                this.mainDialog_Longitudelabel = block_content[item++];
                                this.mainDialog_Latitudelabel = block_content[item++];
                                this.mainDialog_groupBoxTimeZone = block_content[item++];
                                this.mainDialog_groupBoxDateRange = block_content[item++];
                                this.mainDialog_labelDateRangeExplantion = block_content[item++];
                                this.mainDialog_From_label = block_content[item++];
                                this.mainDialog_intervalLabel = block_content[item++];
                                this.mainDialog_labelDaysInterval = block_content[item++];
                                this.mainDialog_To_label = block_content[item++];
                                this.mainDialog_groupBoxLocation = block_content[item++];
                                this.mainDialog_labelCountry = block_content[item++];
                                this.mainDialog_labelCity = block_content[item++];
                                this.mainDialog_groupBoxNigthOffperiod = block_content[item++];
                                this.mainDialog_radioButtonNoNigthOffperiod = block_content[item++];
                                this.mainDialog_radioButtonYesNigthOffperiod = block_content[item++];
                                this.mainDialog_labelOff = block_content[item++];
                                this.mainDialog_checkBoxOnNightReduction = block_content[item++];
                                this.mainDialog_groupBoxDst = block_content[item++];
                                this.mainDialog_radioButtonAuto = block_content[item++];
                                this.mainDialog_labelUeAndUsa = block_content[item++];
                                this.mainDialog_radioButtonNone = block_content[item++];
                                this.mainDialog_radioButtonCalibrate = block_content[item++];
                                this.mainDialog_labelStart = block_content[item++];
                                this.mainDialog_labelEnd = block_content[item++];
                                this.mainDialog_groupBoxOffset = block_content[item++];
                                this.mainDialog_Sunriselabel = block_content[item++];
                                this.mainDialog_Sunsetlabel = block_content[item++];
                                this.mainDialog_groupBoxProgram = block_content[item++];
                                this.mainDialog_labelSunrise = block_content[item++];
                                this.mainDialog_labelSunset = block_content[item++];
                                this.mainDialog_saveProgramButton = block_content[item++];
                                this.mainDialog_deleteProgramButton = block_content[item++];
                                this.mainDialog_buttonCancel = block_content[item++];
                                // Astro grid column headers start at position 119. The last of
                                // them, the channel group box, is position 131.
                                this.mainDialog_ColumnDateR = block_content[item++];
                                this.mainDialog_ColumnOffset = block_content[item++];
                                this.mainDialog_ColumnNightOff = block_content[item++];
                                this.mainDialog_ColumnProgram = block_content[item++];
                                this.mainDialog_ColumnFrom = block_content[item++];
                                this.mainDialog_ColumnTo = block_content[item++];
                                this.mainDialog_ColumnSunrise = block_content[item++];
                                this.mainDialog_ColumnSunset = block_content[item++];
                                this.mainDialog_nigthOffPeriodOffColumn = block_content[item++];
                                this.mainDialog_nigthOffPeriodOnColumn = block_content[item++];
                                this.mainDialog_ColumnSunriseType = block_content[item++];
                                this.mainDialog_ColumnSunsetType = block_content[item++];
                                this.mainDialog_astroChannelGroupBox = block_content[item++];
                            }
                            break;


                        // Six lines, ending with Apply and Cancel.
                        case "Popup calendar":
                            {
                                this.popUpCalendar_header = block_content[item++];
                                this.popUpCalendar_labelYear = block_content[item++];
                                this.popUpCalendar_groupBoxWeekDays = block_content[item++];
                                this.popUpCalendar_buttonHolidays = block_content[item++];
                                this.popUpCalendar_buttonApply = block_content[item++];
                                this.popUpCalendar_buttonCancel= block_content[item++];
                            }
                            break;

                        // Five lines.
                        case "Priority table":
                            {
                                this.priorityTable_groupBoxPriorityTable = block_content[item++];
                                this.priorityTable_eventColumn = block_content[item++];
                                this.priorityTable_priorityColumn = block_content[item++];
                                this.priorityTable_buttonOkPriority = block_content[item++];
                                this.priorityTable_buttonCancelPriority = block_content[item++];
                            }
                            break;

                        // Seven lines. The dialog title comes first, then the pulse texts, then
                        // the cycle texts.
                        case "Pulse-cycle settings":
                            {
                                this.pulseCycleSettings_dialogPulseSettings =   block_content[item++];
                                this.pulseCycleSettings_pulseGroupBox = block_content[item++];
                                this.pulseCycleSettings_pulseLabel = block_content[item++];
                                this.pulseCycleSettings_cycleGroupBox = block_content[item++];
                                this.pulseCycleSettings_labelDayCycle = block_content[item++];
                                this.pulseCycleSettings_okButton = block_content[item++];
                                this.pulseCycleSettings_cancelButton = block_content[item++];
                            }
                            break;

                        // Three lines.
                        case "Select location":
                            {
                                this.selectLocation_labelSelectLocation= block_content[item++];
                                this.selectLocation_okButton= block_content[item++];
                                this.selectLocation_cancelButton= block_content[item++];
                            }
                            break;

                        // Six lines.
                        case "Select timer":
                            {
                                this.selectTimer_labelSelect = block_content[item++];
                                this.selectTimer_labelModel = block_content[item++];
                                this.selectTimer_labelchannels = block_content[item++];
                                this.selectTimer_labelExtensions = block_content[item++];
                                this.selectTimer_okButton = block_content[item++];
                                this.selectTimer_exitButton = block_content[item++];
                            }
                            break;

                        // Sixteen lines. The clock and summer-time options come before the
                        // transmit group and the port texts.
                        case "Send to taxxi":
                            {
                                this.sendToTaxxi_clockGroupBox = block_content[item++];
                                this.sendToTaxxi_radioButtonSystemTime = block_content[item++];
                                this.sendToTaxxi_radioButtonManualTime = block_content[item++];
                                this.sendToTaxxi_summerTimerGroupBox = block_content[item++];
                                this.sendToTaxxi_radioButtonAuto = block_content[item++];
                                this.sendToTaxxi_radioButtonManual = block_content[item++];
                                this.sendToTaxxi_labelLastMarch = block_content[item++];
                                this.sendToTaxxi_labelLastOct = block_content[item++];
                                this.sendToTaxxi_groupBoxTransmit = block_content[item++];
                                this.sendToTaxxi_programsCheckBox = block_content[item++];
                                this.sendToTaxxi_summerTimerCheckBox = block_content[item++];
                                this.sendToTaxxi_labelProgramPlace = block_content[item++];
                                this.sendToTaxxi_labelSerialPort = block_content[item++];
                                this.sendToTaxxi_okButton = block_content[item++];
                                this.sendToTaxxi_cancelButton = block_content[item++];
                                this.sendToTaxxi_labelPleaseWait = block_content[item++];
                            }
                            break;

                        // Seven lines filling the holidayDateRange fields. The fixed-holiday
                        // button is the fifth line, before OK and Cancel.
                        case "SettingsForHoliday":
                            {
                                this.holidayDateRange_header = block_content[item++];
                                this.holidayDateRange_startingHolidayDate = block_content[item++];
                                this.holidayDateRange_endingHolidayDate = block_content[item++];
                                this.holidayDateRange_labelDayMonth = block_content[item++];
                                this.holidayDateRange_fixedHolyButton = block_content[item++];
                                this.holidayDateRange_okButton = block_content[item++];
                                this.holidayDateRange_cancelButton = block_content[item++];
                            }
                            break;

                        // Nineteen lines. The DST option texts are positions 12 to 16, then the
                        // two first-day-of-week names and the select prompt.
                        case "Timer Settings":
                            {
                                this.timerSettings_header = block_content[item++];
                                this.timerSettings_timeFormat = block_content[item++];
                                this.timerSettings_timeZone = block_content[item++];
                                this.timerSettings_DST = block_content[item++];
                                this.timerSettings_FDW = block_content[item++];
                                this.timerSettings_country = block_content[item++];
                                this.timerSettings_city = block_content[item++];
                                this.timerSettings_longitude = block_content[item++];
                                this.timerSettings_latitude = block_content[item++];
                                this.timerSettings_okButton = block_content[item++];
                                this.timerSettings_cancelButton = block_content[item++];
                                this.timerSettings_autoUE = block_content[item++];
                                this.timerSettings_autoUS = block_content[item++];
                                this.timerSettings_calibrate1 = block_content[item++];
                                this.timerSettings_calibrate2 = block_content[item++];
                                this.timerSettings_none = block_content[item++];
                                this.timerSettings_monday = block_content[item++];
                                this.timerSettings_sunday = block_content[item++];
                                this.timerSettings_select = block_content[item++];
                            }
                            break;

                        // Thirty-one lines. Positions 12 to 19 go straight into the array created
                        // at the top of this method, slots 0 to 7.
                        case "Global":
                            {
                                this.g11n_AllChannels = block_content[item++];
                                this.g11n_WeeklyProg = block_content[item++];
                                this.g11n_AnnualProg = block_content[item++];
                                this.g11n_SingleDayAnnualProg = block_content[item++];
                                this.g11n_AstroProg = block_content[item++];
                                this.g11n_On = block_content[item++];
                                this.g11n_Off = block_content[item++];
                                this.g11n_Pulse = block_content[item++];
                                this.g11n_Cycle = block_content[item++];
                                this.g11n_None = block_content[item++];
                                this.g11n_Empty = block_content[item++];
                                // Slot 0 is the twelfth line of the block. Slot 7 is the
                                // nineteenth, so eight day lines must sit between g11n_Empty and
                                // g11n_Delete.
                                this.g11n_DaysOfWeek[0] = block_content[item++];
                                this.g11n_DaysOfWeek[1] = block_content[item++];
                                this.g11n_DaysOfWeek[2] = block_content[item++];
                                this.g11n_DaysOfWeek[3] = block_content[item++];
                                this.g11n_DaysOfWeek[4] = block_content[item++];
                                this.g11n_DaysOfWeek[5] = block_content[item++];
                                this.g11n_DaysOfWeek[6] = block_content[item++];
                                this.g11n_DaysOfWeek[7] = block_content[item++];
                                // The ten entries after the day names are positions 20 to 29.
                                this.g11n_Delete = block_content[item++];
                                this.g11n_CreateNewProgram = block_content[item++];
                                this.g11n_NoEvents = block_content[item++];
                                this.g11n_About = block_content[item++];
                                this.g11n_Hour = block_content[item++];
                                this.g11n_Minute = block_content[item++];
                                this.g11n_Yes = block_content[item++];
                                this.g11n_No = block_content[item++];
                                this.g11n_EditEvent = block_content[item++];
                                this.g11n_AllPools = block_content[item++];
                                this.g11n_Files = block_content[item++];
                                this.g11n_Total = block_content[item++];
                            }
                            break;
                        // Sixty-five lines. The header is matched in lower case only.
                        case "messages":
                            {
                                this.messages_noStartinDay = block_content[item++];
                                this.messages_dontShowAgain = block_content[item++];
                                this.messages_selectEvent = block_content[item++];
                                this.messages_noDaySelected = block_content[item++];
                                this.messages_noChannelSelected = block_content[item++];
                                this.messages_timeZoneWrong = block_content[item++];
                                this.messages_dateIsProgramed = block_content[item++];
                                this.messages_operationFailed = block_content[item++];
                                this.messages_noIconSelected = block_content[item++];
                                // Position 10. The similarly named field with a capital G is
                                // filled at position 38 below.
                                this.messages_noDeviceInWorkgroup = block_content[item++];
                                this.messages_workgroupWithoutName = block_content[item++];
                                this.messages_serverError = block_content[item++];
                                this.messages_serverConnection = block_content[item++];
                                this.messages_noComPorts = block_content[item++];
                                this.messages_taxxiCommunicationFailed = block_content[item++];
                                this.messages_poolEmpty = block_content[item++];
                                this.messages_saveProgram = block_content[item++];
                                this.messages_noProgramsInFile = block_content[item++];
                                this.messages_noDataToSend = block_content[item++];
                                this.messages_programsCannotTransfer = block_content[item++];
                                this.messages_programsTransfered = block_content[item++];
                                this.messages_noAbleToCom = block_content[item++];
                                this.messages_noMemoryAvailable = block_content[item++];
                                this.messages_InsertingEvent = block_content[item++];
                                this.messages_InsertingNewEvent = block_content[item++];
                                this.messages_lanConfig = block_content[item++];
                                this.messages_noComPortsFound = block_content[item++];
                                this.messages_loadFromTaxxi = block_content[item++];
                                this.messages_loadDataFromFile = block_content[item++];
                                this.messages_programsNotFound = block_content[item++];
                                this.messages_memoryFull = block_content[item++];
                                this.messages_error = block_content[item++];
                                this.messages_sendToTaxxi = block_content[item++];
                                this.messages_loadFromLan = block_content[item++];
                                this.messages_LanCommunicationFailed = block_content[item++];
                                this.messages_noDeviceSelected = block_content[item++];
                                this.messages_sendToLan = block_content[item++];
                                // Position 38 of the "messages" block, separate from the position
                                // 10 entry.
                                this.messages_noDeviceInWorkGroup = block_content[item++];
                                this.messages_loadingDataFrom = block_content[item++];
                                this.messages_uploadDataTo = block_content[item++];
                                this.messages_DeviceNotFound = block_content[item++];
                                this.messages_ConnectingToDDNS = block_content[item++];
                                this.messages_ConnectionDone = block_content[item++];
                                this.messages_ConnectionFailed = block_content[item++];
                                this.messages_ConnectingToLan = block_content[item++];
                                this.messages_ConnectionToLanDone = block_content[item++];
                                this.messages_ConnectionToLanFailed = block_content[item++];
                                this.messages_CheckNetworkConnection = block_content[item++];
                                this.messages_UnableToConnect = block_content[item++];
                                // The AR/ANR prompt texts are positions 50 to 53.
                                this.messages_labelAROANR = block_content[item++];
                                this.messages_AroAnrHeader = block_content[item++];
                                this.messages_buttonAR = block_content[item++];
                                this.messages_buttonANR = block_content[item++];
                                this.messages_labelEnterYear = block_content[item++];
                                this.messages_yearForFloatingHeader = block_content[item++];
                                this.messages_warningForMaximumProgramsInTaxxi = block_content[item++];
                                this.messages_buttonOk = block_content[item++];
                                this.messages_buttonCancel = block_content[item++];
                                this.messages_worgroupNameInUse = block_content[item++];
                                this.messages_citiesWithSameLocation = block_content[item++];
                                this.messages_enterCity = block_content[item++];
                                this.messages_ready = block_content[item++];
                                this.messages_loading = block_content[item++];
                                this.messages_DownloadFailed = block_content[item++];
                                // The last line, position 65. A block one line short fails here
                                // after the other 64 fields are set.
                                this.messages_DownloadingWait = block_content[item++];
                            }
                            break;
                        // Six lines of print header texts.
                        case "Printing":
                            {
                                this.print_ProjectName = block_content[item++];
                                this.print_CreatedBy = block_content[item++];
                                this.print_CreatedAt = block_content[item++];
                                this.print_LastChanged = block_content[item++];
                                this.print_ProductName = block_content[item++];
                                this.print_Quickprint = block_content[item++];
                            }
                            break;
                    }
                }
            }
            // The reader is closed only after the whole loop has run.
            languageFile.Close();
            // Reached only when every block parsed without throwing, so the stored language name
            // changes only after a complete load.
            Program.configMng.language = languageName;
        }
    }
}
