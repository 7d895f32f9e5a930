/*
 * Loads a saved program file into the main dialog, either as XML or as a Taxxi text file. It also
 * handles sending programs to Taxxi and switching to another timer model. Loading first works out
 * which configured timer the file belongs to. It then builds a matching event manager, reads the
 * session settings from the XML, rebuilds the timer-specific controls and puts the loaded events
 * back. If anything fails, or the file yields no events, the previous manager and timer are
 * restored. Switching timers keeps the events the new model can hold, trims or drops the rest, and
 * rebuilds the same UI.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Microsoft.VisualBasic;

namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {
        #region Methods

        /// <summary>
        /// Check if the file is readable for us.
        /// </summary>
        /// <param name="fileName">File to be loaded.</param>
        /// <returns>True: the file could be opened.</returns>
        private bool LoadFromFile(string fileName, bool taxxiFile)
        {
            // error stays true until a configured timer matching the file is found. notXmlFile
            // records that the XML probe failed, which sends a non-Taxxi file down the first-line
            // text branch below.
            bool error = true, notXmlFile = false;
            String timerUsed = String.Empty;
            XmlTextReader reader = null;

            // Repaints the form before the possibly long load starts.
            this.Refresh();

            // Snapshot of the current manager, taken with Copy, so it can be put back if the load
            // fails or finds no events.
            Event_Manager originalEventMng = null;

            if (this.eventMng != null)
            {
                originalEventMng = this.eventMng.Copy();
            }

            // Keeps a reference to the current timer object for rollback; Program.usedTimer is
            // later replaced by a new object, so this reference still points at the old one.
            WelnodexTimer originalTimer = null;

            if (Program.usedTimer != null)
            {
                originalTimer = Program.usedTimer;
            }

            // This probe only tests whether the file parses as XML. XmlResolver is null, so no
            // external entities or DTDs are fetched. Taxxi files skip the probe entirely.
            try
            {
                if (!taxxiFile)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(fileName);
                }
            }
            catch (Exception ex)
            {
                // A parse failure is logged and remembered, not returned, so the file is then
                // treated as text.
                Program.errorMng.WriteLog(ex.ToString());
                notXmlFile = true;
            }

            try
            {
                #region Finding timer
                // For a valid XML file, the timer is named by the first comma field of the first
                // ID element. For example "Name,0C" gives "Name"; the ID case further down reads
                // "0C" as the extensions. A file without an ID element throws at nodeList[0] and
                // ends in the catch as a failed load.
                if (!taxxiFile && !notXmlFile)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    doc.Load(fileName);

                    XmlNodeList nodeList = doc.GetElementsByTagName(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.ID));

                    timerUsed = nodeList[0].InnerText.Split(',')[0];

                    // Exact, case-sensitive name match against the configured timers; error is
                    // cleared only on a hit.
                    foreach (WelnodexTimer tempTimer in Program.configMng.availableTimers)
                    {
                        if (tempTimer.name.Equals(timerUsed))
                        {
                            error = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Reached for Taxxi files and for non-Taxxi files that did not parse as XML.
                    // Only the first line is read, with the system default encoding and all spaces
                    // removed. An empty file gives a null line, and the exception lands in the
                    // catch.
                    string fileFormatLine;
                    using (StreamReader file = new StreamReader(fileName, Encoding.Default))
                    {
                        fileFormatLine = file.ReadLine().Replace(" ", "");
                    }

                    string tempLine = fileFormatLine;

                    bool match = false;

                    // Taxxi files carry an 8-character prefix before the timer id, so it is
                    // skipped; the next 8 characters are compared with each timer's modelId. A
                    // first line shorter than 8 or 16 characters throws and is handled as a failed
                    // load.
                    tempLine = tempLine.Substring(taxxiFile ? 8 : 0);

                    // The first timer whose modelId equals the 8-character id wins. match is set
                    // and tested in the same pass, so the loop stops on that timer.
                    foreach (WelnodexTimer tempTimer in Program.configMng.availableTimers)
                    {
                        if (tempTimer.modelId == tempLine.Substring(0, 8))
                        {
                            match = true;
                        }

                        if (match)
                        {
                            // The text branch takes the timer's ToString form as its name rather
                            // than the name field used in the XML branch.
                            timerUsed = tempTimer.ToString();
                            error = false;
                            break;
                        }
                    }
                }

                #endregion

                #region Verifying if xml version is OK, and if it is for the currently selected timer(if not, auto select it and reload) and each element of programdata.
                if (!error)
                {
                    // Normalises the name before building the timer; for example "A/B 1" becomes
                    // "A-B1".
                    timerUsed = timerUsed.Replace("/", "-").Replace(" ", "");

                    // The new timer must be set globally before CreateManagerForTimer, which
                    // chooses the manager type from Program.usedTimer.timerID.
                    Program.usedTimer = new WelnodexTimer(timerUsed);

                    CreateManagerForTimer();

                    // fileName is passed by ref, so the manager may replace it. The FileInfo and
                    // XmlTextReader below use whatever value it holds after this call.
                    eventMng.LoadFromFile(ref fileName, taxxiFile, notXmlFile);

                    // Runs before the file's session values are applied, so every value assigned
                    // below takes precedence over what this call sets.
                    Program.configMng.InitializeTimerSettings();

                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);

                    Program.configMng.creationTime = fileInfo.CreationTime;
                    Program.configMng.lastWriteTime = fileInfo.LastWriteTime;
                    // Default project name is the file name without its extension, for example
                    // "plan.xml" gives "plan". A PROJECTNAME element read later overrides it.
                    Program.configMng.projectName = fileInfo.Name.Replace(fileInfo.Extension, "");

                    // Second pass over the file as a forward-only reader. Any read or conversion
                    // error from here on marks the whole load as failed.
                    reader = new XmlTextReader(fileName);
                    reader.XmlResolver = null;
                    reader.WhitespaceHandling = WhitespaceHandling.Significant;

                    String key = String.Empty, value = String.Empty;

                    // Skips everything until the root session element, here named FIRST, is
                    // reached.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.FIRST)))
                        {
                            // The version attribute is hexadecimal; for example "0A" is 10 and
                            // must equal the XMLVERSION setting. A missing attribute converts to
                            // 0. A mismatch throws and fails the load.
                            String version = reader.GetAttribute(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.VERSION));

                            if (Convert.ToInt32(version, 16) != SW_Tool.Properties.Settings.Default.XMLVERSION)
                            {
                                throw new Exception("Wrong xml version");
                            }

                            // Steps inside the root element. The inner loop ends when the reader
                            // sits on a node that again carries the FIRST name, which is the
                            // root's end tag.
                            reader.Read();

                            while (!reader.Name.Equals(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.FIRST)))
                            {
                                if (XmlNodeType.Element == reader.NodeType && !reader.IsEmptyElement)
                                {
                                    // After this Read, a simple element leaves the reader on its
                                    // text node, and Value holds the whole content. ICONS and
                                    // CHANNELS contain child elements instead, so Value is empty
                                    // and the reader is already on their first child; that is
                                    // where their loops start.
                                    String elementTemp = reader.Name, startOfElement = String.Empty;
                                    reader.Read();
                                    String[] splittedArray = reader.Value.Split(',');

                                    switch (Welnodex.Session.SessionName2Index(elementTemp))
                                    {
                                        // Overrides the file-name default set above.
                                        case Welnodex.Session.ELEMENT_IDX.PROJECTNAME:
                                            Program.configMng.projectName = reader.Value;
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.CREATOR:
                                            Program.configMng.creator = reader.Value;
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.CITY:
                                            Program.configMng.astroCity = reader.Value;
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.LANGUAGE:
                                            Program.configMng.language = reader.Value;
                                            break;
                                        // Second comma field of the ID value, in hex; for example
                                        // "Name,0C" sets extentions to 12. A value without a
                                        // second field throws and fails the load.
                                        case Welnodex.Session.ELEMENT_IDX.ID:
                                            Program.usedTimer.extentions = Convert.ToInt32(splittedArray[0 + 1], 16);
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.TF:
                                            // Boolean.Parse accepts "True" or "False" in any case;
                                            // any other text throws.
                                            Program.configMng.timeFormat24h = Boolean.Parse(reader.Value);
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.TZ:
                                            Program.configMng.gmt = reader.Value;
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.DST:
                                            // The first field is the DST mode. Four hex fields
                                            // follow: start month, start day, end month, end day,
                                            // all in the current year. For example "1,3,1F,A,1B"
                                            // gives mode 1, start 31 March and end 27 October.
                                            Program.configMng.DSTSet = (ConfigurationManager.DSTMODE)Convert.ToInt32(splittedArray[0], 16);
                                            try
                                            {
                                                Program.configMng.DSTStart = new DateTime(DateTime.Now.Year, Convert.ToInt32(splittedArray[0 + 1], 16), Convert.ToInt32(splittedArray[1 + 1], 16));
                                                Program.configMng.DSTEnd = new DateTime(DateTime.Now.Year, Convert.ToInt32(splittedArray[2 + 1], 16), Convert.ToInt32(splittedArray[3 + 1], 16));
                                            }
                                            catch (Exception) { Program.configMng.DSTStart = DateTime.Now; Program.configMng.DSTEnd = DateTime.Now; }
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.FDOW:
                                            // Expects a DayOfWeek name such as "Monday"; an
                                            // unknown name throws.
                                            Program.configMng.firstDayOfWeek = (DayOfWeek)Enum.Parse(typeof(System.DayOfWeek), reader.Value);
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.COUNTRYHOLIDAY:
                                            Program.configMng.holidayCountry = reader.Value;
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.LONGITUDE:
                                            // Hex values use two's complement for their type, so
                                            // negative coordinates round-trip. For example "FFFF"
                                            // gives longitude -1 and "FF" gives latitude -1.
                                            Program.configMng.longitudeDegrees = Convert.ToInt16(splittedArray[0], 16);
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.LATITUDE:
                                            Program.configMng.latitudeDegrees = Convert.ToSByte(splittedArray[0], 16);
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.PRIORITYTABLE:
                                            // One hex field is read per priority slot; fewer
                                            // fields than slots throws. Any value above
                                            // PRIORITY_DEFAULT is replaced by that slot's default.
                                            // For example, with a limit of 5, "3,9" gives 3 for
                                            // the first slot and the default for the second.
                                            for (int priorityIndex = 0; priorityIndex < Program.configMng.priorityValues.Length; priorityIndex++)
                                            {
                                                Program.configMng.priorityValues[priorityIndex] = Convert.ToInt32(splittedArray[priorityIndex], 16);
                                                if (Properties.Settings.Default.PRIORITY_DEFAULT < Program.configMng.priorityValues[priorityIndex])
                                                    Program.configMng.priorityValues[priorityIndex] = Program.configMng.priorityDefault[priorityIndex];
                                            }
                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.ICONS:
                                            // Child nodes are walked until the reader again sits
                                            // on a node named like ICONS, which is its end tag.
                                            startOfElement = elementTemp;
                                            do
                                            {
                                                if (XmlNodeType.Element == reader.NodeType && !reader.IsEmptyElement)
                                                {
                                                    String channel = String.Empty, iconFileName = String.Empty, iconFile = String.Empty;
                                                    Welnodex.Session.ELEMENT_IDX idx = Welnodex.Session.SessionName2Index(reader.Name);
                                                    if (idx == Welnodex.Session.ELEMENT_IDX.ICON)
                                                    {
                                                        // The ICON element's own name marks where its
                                                        // children end. The inner loop reads FILENAME and
                                                        // BINARY text until that end tag.
                                                        String restart = reader.Name;

                                                        channel = reader.GetAttribute(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.CHANNEL));

                                                        do
                                                        {
                                                            reader.Read();

                                                            if (XmlNodeType.Element == reader.NodeType && !reader.IsEmptyElement)
                                                            {
                                                                switch (Welnodex.Session.SessionName2Index(reader.Name))
                                                                {
                                                                    case Welnodex.Session.ELEMENT_IDX.FILENAME:
                                                                        reader.Read();
                                                                        iconFileName = reader.Value;
                                                                        break;
                                                                    case Welnodex.Session.ELEMENT_IDX.BINARY:
                                                                        reader.Read();
                                                                        iconFile = reader.Value;
                                                                        break;
                                                                }
                                                            }
                                                        } while (!reader.Name.Equals(restart));

                                                        // Only icons with both a file name and hex data are
                                                        // used. The channel test looks for the character '0'
                                                        // anywhere in the attribute, so both "0,3" and "10"
                                                        // pass.
                                                        if (channel.Contains("0") && !String.IsNullOrEmpty(iconFileName) && !String.IsNullOrEmpty(iconFile))
                                                        {
                                                            // A path that does not exist here is rebased into
                                                            // the images folder, keeping only the file name. For
                                                            // example "old/dir/a.png" becomes imagesPath +
                                                            // "a.png".
                                                            if (!File.Exists(iconFileName))
                                                            {
                                                                Program.errorMng.WriteLog("Renaming file " + iconFileName + " to " + Program.imagesPath + Path.GetFileName(iconFileName));

                                                                iconFileName = Path.GetFileName(iconFileName);
                                                                iconFileName = Program.imagesPath + iconFileName;
                                                            }

                                                            // Linear search for an icon already registered under
                                                            // the same file name. If none is found, indx ends
                                                            // equal to Count.
                                                            int indx = 0;

                                                            for (indx = 0; indx < Program.configMng.imagesForChannelTab.Count; indx++)
                                                            {
                                                                if (Program.configMng.imagesForChannelTab[indx].FileName.Equals(iconFileName))
                                                                {
                                                                    break;
                                                                }
                                                            }

                                                            AssignedIconToChannel icon = null;

                                                            if (indx >= Program.configMng.imagesForChannelTab.Count)
                                                            {
                                                                // A new icon starts with channel 0. Its image is
                                                                // written from the hex data only when no file exists
                                                                // at the resolved path, so an existing image is
                                                                // never overwritten.
                                                                icon = new AssignedIconToChannel(iconFileName, new List<int>(new int[] { 0 }));

                                                                if (!File.Exists(iconFileName))
                                                                {
                                                                    Program.errorMng.WriteLog("Creating the image " + iconFileName);

                                                                    icon.HexString2Image(iconFile);
                                                                }

                                                                Program.configMng.imagesForChannelTab.Add(icon);
                                                            }
                                                            else
                                                            {
                                                                icon = Program.configMng.imagesForChannelTab[indx];
                                                            }

                                                            if (null != icon)
                                                            {
                                                                // Every comma field of the channel attribute is hex;
                                                                // for example "0,A" adds channels 0 and 10 to the
                                                                // icon.
                                                                foreach (string chan in channel.Split(','))
                                                                {
                                                                    icon.ChannelAdd(Convert.ToInt32(chan, 16));
                                                                }
                                                            }
                                                        }//if (channel.Contains("0") && !String.IsNullOrEmpty(iconFileName) && !String.IsNullOrEmpty(iconFile))
                                                    }//if (idx == Welnodex.Session.ELEMENT_IDX.ICON)
                                                }
                                                reader.Read();
                                            } while (!reader.Name.Equals(startOfElement));

                                            // Refreshes the channel tabs once, after all icons of
                                            // the section have been registered.
                                            AddIconToChannelsTab();

                                            break;
                                        case Welnodex.Session.ELEMENT_IDX.CHANNELS:
                                            // Each CHANNEL takes its key from an attribute and its
                                            // name from its text. The pair is stored at the
                                            // CHANNEL end tag, replacing any existing entry, only
                                            // if both parts are non-empty.
                                            key = String.Empty;
                                            value = String.Empty;
                                            startOfElement = elementTemp;

                                            do
                                            {
                                                if (!reader.IsEmptyElement)
                                                {
                                                    switch (reader.NodeType)
                                                    {
                                                        case XmlNodeType.Attribute:
                                                            break;
                                                        case XmlNodeType.Element:
                                                            if (Welnodex.Session.SessionName2Index(reader.Name) == Welnodex.Session.ELEMENT_IDX.CHANNEL)
                                                            {
                                                                key = reader.GetAttribute(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.KEY));
                                                            }
                                                            break;
                                                        case XmlNodeType.Text:
                                                            if (reader.HasValue)
                                                            {
                                                                value = reader.Value;
                                                            }
                                                            break;
                                                        case XmlNodeType.EndElement:
                                                            if (Welnodex.Session.SessionName2Index(reader.Name) == Welnodex.Session.ELEMENT_IDX.CHANNEL)
                                                            {
                                                                if (key != String.Empty && value != String.Empty)
                                                                {
                                                                    if (Program.configMng.channelNames.ContainsKey(key))
                                                                    {
                                                                        Program.configMng.channelNames[key] = value;
                                                                    }
                                                                    else
                                                                    {
                                                                        Program.configMng.channelNames.Add(key, value);
                                                                    }
                                                                }
                                                                // Cleared after every channel, so a channel with no
                                                                // text cannot inherit the previous channel's key or
                                                                // value.
                                                                key = String.Empty;
                                                                value = String.Empty;
                                                            }
                                                            break;
                                                        default:
                                                            break;
                                                    }
                                                }
                                                reader.Read();
                                            } while (!reader.Name.Equals(startOfElement));
                                            break;
                                    }//switch
                                }//if (XmlNodeType.Element == reader.NodeType && !reader.IsEmptyElement)
                                reader.Read();
                            }//while (!reader.Name.Equals(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.FIRST)))
                        }//if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.FIRST)))
                    }//while (reader.Read())

                    // Resolves city and country from the loaded coordinates, which can open a
                    // selection dialog.
                    setLocationValues();

                    // The wait cursor and status text are reset in the finally block whatever
                    // happens.
                    this.Cursor = Cursors.WaitCursor;
                    toolStripStatusLabelAppState.Text = Program.languageMng.messages_loading;
                    this.Refresh();

                    List<Event> tempAnnual = new List<Event>();
                    List<Event> tempWeekly = new List<Event>();
                    List<Event> tempAstro = new List<Event>();
                    List<Event> tempHoliday = new List<Event>();

                    // The loaded events are moved aside, and the manager's lists emptied, while
                    // the language, title, offsets, components and tabs are rebuilt for the loaded
                    // timer. They are added back right after. When the manager is empty, none of
                    // this UI is rebuilt.
                    if (!eventMng.Empty)
                    {
                        tempAnnual.AddRange(eventMng.annualEvents);
                        tempWeekly.AddRange(eventMng.weeklyEvents);
                        tempAstro.AddRange(eventMng.astroEvents);
                        tempHoliday.AddRange(eventMng.holidayEvents);

                        eventMng.annualEvents.Clear();
                        eventMng.weeklyEvents.Clear();
                        eventMng.astroEvents.Clear();
                        eventMng.holidayEvents.Clear();

                        Program.languageMng.LanguageLoad(Program.configMng.language);

                        WindowSetTitle();

                        // The astro offset hours are filled for the loaded model, as after New.
                        domainUpDownSunriseHour.SelectedIndex = -1;
                        domainUpDownSunsetHour.SelectedIndex = -1;
                        domainUpDownSunriseHour.Items.Clear();
                        domainUpDownSunsetHour.Items.Clear();
                        // Top timers use their own list of offset hours; all other models use the
                        // V10 list.
                        List<string> offsetValues = TIMER_ID.TOP_TIMER == Program.usedTimer.timerID ? OffsetValuesForTT : OffsetValuesForV10;
                        domainUpDownSunriseHour.Items.AddRange(offsetValues.ToArray());
                        domainUpDownSunsetHour.Items.AddRange(offsetValues.ToArray());

                        // Components are initialised without a manager.
                        InitializeComponents(Program.usedTimer, null);
                        ChannelsTabCreatePages(Program.usedTimer.TotalChannels);
                        AddIconToChannelsTab();
                    }


                    // Puts the held events back. When the manager was empty, these lists are empty
                    // too.
                    eventMng.annualEvents.AddRange(tempAnnual);
                    eventMng.weeklyEvents.AddRange(tempWeekly);
                    eventMng.astroEvents.AddRange(tempAstro);
                    eventMng.holidayEvents.AddRange(tempHoliday);

                    // With no events, the load is reported as failed below; the holiday box is
                    // still enabled first.
                    if (eventMng.Empty)
                    {
                        this.holidayCheckBox.Enabled = true;
                    }
                    else
                    {
                        // The channel number is the second whitespace-separated word of the
                        // selected tab's title; a title ending in " 3" shows channel 3.
                        WeeklyGraphDataGridViewShowLoadedEvents(Convert.ToInt32(channelsTabControl.SelectedTab.Text.Split()[1]), false);
                        // On models with a weekly holiday, the holiday box stays enabled only if
                        // no weekly event has a holiday starting day.
                        if (Program.usedTimer.weeklyHoliday)
                        {
                            holidayCheckBox.Enabled = true;
                            foreach (Event evt in eventMng.weeklyEvents)
                            {
                                if (0 != evt.holidayStartingDay)
                                {
                                    holidayCheckBox.Enabled = false;
                                    break;
                                }
                            }
                        }

                        WeeklyTabPageReset();
                        AnnualTabPageReset(false);

                        // Data from Taxxi has no file of its own, so it is marked unsaved with no
                        // name. An XML file counts as saved under its own path.
                        if (taxxiFile)
                        {
                            fileSaved = false;
                            this.savedFileName = String.Empty;
                        }
                        else
                        {
                            fileSaved = true;
                            this.savedFileName = fileName;
                        }
                    }
                }
                #endregion //Verifying if xml version is OK, and if it is for the currently selected timer(if not, auto select it and reload) and each element of programdata.
            }
            catch (Exception ex)
            {
                // Any exception during timer detection or parsing is logged and timer settings are
                // reinitialised. The load is then marked failed so the rollback below runs.
                Program.errorMng.WriteLog(ex.ToString());
                Program.configMng.InitializeTimerSettings();
                error = true;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                toolStripStatusLabelAppState.Text = Program.languageMng.messages_ready;

                // reader is only created after a timer match, so it can still be null here.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // error short-circuits the check, so Empty is only read after a successful parse. Only
            // the manager and the timer are rolled back; configuration values already assigned
            // from the file stay as they are.
            if (error || eventMng.Empty)
            {
                if (null != originalEventMng)
                {
                    this.eventMng = originalEventMng;
                }

                if (null != originalTimer)
                {
                    Program.usedTimer = originalTimer;
                }

                MessageBox.Show(Program.languageMng.messages_noProgramsInFile, Program.languageMng.messages_loadDataFromFile);
                return false;
            }

            //File is OK and read.
            return true;
        }

        /// <summary>
        /// Coordinates of 0,0 are treated as unset, and the city is left alone. If the lookup fails
        /// or finds nothing, nothing changes.
        /// </summary>
        private void setLocationValues()
        {
            if (Program.configMng.longitudeDegrees != 0 || Program.configMng.latitudeDegrees != 0)
            {
                List<Location> locations = getLocationsByCoordinates(Program.configMng.longitudeDegrees, Program.configMng.latitudeDegrees);
                if (locations == null || locations.Count == 0) { return; }

                // With one match, both city and country are taken from it.
                if (locations.Count == 1)
                {
                    Program.configMng.astroCity = locations[0].City;
                    Program.configMng.astroCountry = locations[0].Country;
                }
                else
                {
                    // With several matches, the city already read from the file picks the country.
                    // If that city is not among them, the user chooses one in a dialog.
                    if (locations.Exists(x => x.City == Program.configMng.astroCity))
                    {
                        Program.configMng.astroCountry = locations.Find(x => x.City == Program.configMng.astroCity).Country;
                    }
                    else
                    {
                        EnterLocation enterLocation = new EnterLocation(locations);
                        enterLocation.ShowDialog();
                        Program.configMng.astroCity = enterLocation.SelectedCity;
                        Program.configMng.astroCountry = enterLocation.SelectedCountry;
                    }
                }
            }

        }

        /// <summary>
        /// Scans the city list, read as UTF-16, for entries whose whole-degree coordinates both
        /// equal the arguments. Returns all matches, or null if reading fails.
        /// </summary>
        private List<Location> getLocationsByCoordinates(Int16 longitudeDegrees, sbyte latitudeDegrees)
        {
            StreamReader file = null;

            try
            {
                List<Location> locations = new List<Location>();
                string line = string.Empty;

                file = new StreamReader(Program.applicationPath + (Program.mainDialog.astroCities), Encoding.Unicode);

                while (!file.EndOfStream)
                {
                    line = file.ReadLine();

                    // Any line containing "//" anywhere is skipped.
                    if (!line.Contains("//"))
                    {
                        string[] tempLine = line.Split(';');
                        // Fields are country;city;longitude;latitude, with decimal integers. One
                        // malformed line throws, which aborts the whole lookup and returns null.
                        Location location = new Location() { City = tempLine[1], Country = tempLine[0], LatitudeDegrees = Convert.ToInt32(tempLine[3]), LongitudeDegrees = Convert.ToInt32(tempLine[2]) };
                        if (location.LatitudeDegrees == latitudeDegrees && location.LongitudeDegrees == longitudeDegrees)
                        {
                            locations.Add(location);
                        }
                    }
                }

                return locations;
            }
            catch (Exception ex)
            {
                Program.errorMng.WriteLog(ex.Message);
                return null;
            }
            finally { if (null != file) { file.Close(); } }
        }

        /// <summary>
        /// Builds the manager class for the current timer's model, sized to its maxPrograms. Any
        /// other timer ID leaves eventMng unchanged.
        /// </summary>
        private void CreateManagerForTimer()
        {
            switch (Program.usedTimer.timerID)
            {
                case TIMER_ID.DIGI:
                    eventMng = new DigiTimerManager(Program.usedTimer.maxPrograms);
                    break;
                case TIMER_ID.TOP_TIMER:
                    eventMng = new TopTimerManager(Program.usedTimer.maxPrograms);
                    break;
                case TIMER_ID.V10_TIMER:
                    eventMng = new V10Manager(Program.usedTimer.maxPrograms);
                    break;
            }
        }

        private void fromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LoadDataFromFile();
        }

        private void fromTaxxiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unsaved work is offered for saving first; Cancel there aborts the import.
            DialogResult rtn = DialogResult.Retry;

            if (DialogResult.Cancel != this.SaveToFile(!this.fileSaved, Program.languageMng.initDialog_buttonLoadTaxxi, true))
            {
                // The Taxxi dialog reopens for as long as the result is Retry. A failed load of
                // the received file also sets Retry, so the user gets another attempt.
                while (DialogResult.Retry == rtn)
                {
                    Dialog_LoadFromTaxxi dlg = new Dialog_LoadFromTaxxi();
                    rtn = dlg.ShowDialog();
                    if (DialogResult.OK == rtn)
                    {
                        if (!LoadFromFile(Program.localApplicationPath + receivedFile, true))
                        {
                            rtn = DialogResult.Retry;
                        }
                    }
                }
            }
        }

        private void toTaxxiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult rtn = DialogResult.Retry;

            while (DialogResult.Retry == rtn)
            {
                // Each round writes the manager's serialised programs to the local data file,
                // replacing its contents. The file is then reopened for the send dialog, and the
                // reader is closed once the dialog returns. Retry repeats both the write and the
                // send.
                string path = Program.localApplicationPath + programDataFile;
                StreamWriter outFile = new StreamWriter(path, false, Encoding.Default);

                outFile.WriteLine(eventMng.SaveToFile());
                outFile.Close();

                StreamReader inFile = new StreamReader(path, Encoding.Default);

                Dialog_SendToTaxxi dlg = new Dialog_SendToTaxxi(inFile, Program.usedTimer.timerID, Program.usedTimer.channels, Program.configMng.priorityValues, eventMng.memorySize);

                rtn = dlg.ShowDialog();

                inFile.Close();
            }
        }

        /// <summary>
        /// sameFamily true changes the model while keeping the events that fit it. false starts a
        /// new project with a fresh manager and blank creator and project name. The old names are
        /// kept so that every cancel path can restore them.
        /// </summary>
        private DialogResult SelectNewTimer(bool sameFamily)
        {
            string oldProjectName = Program.configMng.projectName;
            string oldCreator = Program.configMng.creator;

            if (!sameFamily)
            {
                Program.configMng.creator = String.Empty;
                Program.configMng.projectName = String.Empty;
            }

            // Unsaved work is offered for saving first; Cancel there leads to the restore at the
            // end.
            DialogResult rtn = SaveToFile(!this.fileSaved, Program.languageMng.mainDialog_newToolStripMenuItem.Replace("&", ""), true);

            if (DialogResult.Cancel != rtn)
            {
                rtn = DialogResult.Ignore;

                // Ignore reopens the timer selection, which is how an over-full memory case lets
                // the user pick again.
                while (DialogResult.Ignore == rtn)
                {
                    List<Event> tempAnnual = new List<Event>();
                    List<Event> tempWeekly = new List<Event>();
                    List<Event> tempAstro = new List<Event>();
                    List<Event> tempHoliday = new List<Event>();
                    List<Event> tempTrick = new List<Event>();

                    Dialog_SelectTimer dlg = new Dialog_SelectTimer(Program.usedTimer, sameFamily);
                    rtn = dlg.ShowDialog();

                    switch (rtn)
                    {
                        case DialogResult.OK:
                            {
                                // Memory size and timer are kept for rollback if the events do not
                                // fit.
                                int tempSize = eventMng.memorySize;
                                WelnodexTimer tempTimer = Program.usedTimer;

                                if (sameFamily)
                                {
                                    // Choosing the same model and extensions changes nothing and
                                    // returns Cancel. If creator or project name now differ from
                                    // their values on entry, the file is still marked unsaved.
                                    if (Program.usedTimer.name == dlg.selectedTimer.name && Program.usedTimer.extentions == dlg.selectedTimer.extentions)
                                    {
                                        rtn = DialogResult.Cancel;

                                        if (Program.configMng.creator != oldCreator || Program.configMng.projectName != oldProjectName)
                                        {
                                            this.fileSaved = false;
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // Full copies of all five lists are taken before pruning,
                                        // so they can be restored if the result still does not
                                        // fit.
                                        tempWeekly.AddRange(eventMng.weeklyEvents);
                                        tempHoliday.AddRange(eventMng.holidayEvents);
                                        tempAnnual.AddRange(eventMng.annualEvents);
                                        tempAstro.AddRange(eventMng.astroEvents);
                                        tempTrick.AddRange(eventMng.trickEvents);

                                        // The limit is taken from the timer still in use, since
                                        // the selected one is only assigned further down.
                                        eventMng.maxMemorySize = Program.usedTimer.maxPrograms;

                                        if (!eventMng.Empty)
                                        {
                                            // Top timers drop holiday events and keep trick events
                                            // for their channels. Other models keep holiday events
                                            // for their channels and drop trick events.
                                            if (TIMER_ID.TOP_TIMER == dlg.selectedTimer.timerID)
                                            {
                                                RemoveEventFromList(eventMng.holidayEvents);
                                            }
                                            else
                                            {
                                                RemoveChannelsInEvent(eventMng.holidayEvents, dlg.selectedTimer.channels);
                                            }

                                            if (TIMER_ID.TOP_TIMER == dlg.selectedTimer.timerID)
                                            {
                                                RemoveChannelsInEvent(eventMng.trickEvents, dlg.selectedTimer.channels);
                                            }
                                            else
                                            {
                                                RemoveEventFromList(eventMng.trickEvents);
                                            }

                                            // Annual and astro events survive only if the target
                                            // model has that tab. Weekly events are always passed
                                            // through the target's channels.
                                            if (dlg.selectedTimer.hasAnnualTab)
                                            {
                                                RemoveChannelsInEvent(eventMng.annualEvents, dlg.selectedTimer.channels);
                                            }
                                            else
                                            {
                                                RemoveEventFromList(eventMng.annualEvents);
                                            }

                                            if (dlg.selectedTimer.hasAstroTab)
                                            {
                                                RemoveChannelsInEvent(eventMng.astroEvents, dlg.selectedTimer.channels);
                                            }
                                            else
                                            {
                                                RemoveEventFromList(eventMng.astroEvents);
                                            }

                                            RemoveChannelsInEvent(eventMng.weeklyEvents, dlg.selectedTimer.channels);
                                        }

                                        // If the pruned set still exceeds the target's capacity,
                                        // every list and the memory size are restored from the
                                        // copies, an error is shown, and Ignore reopens the
                                        // selection.
                                        if (eventMng.memorySize > dlg.selectedTimer.maxPrograms)
                                        {
                                            eventMng.weeklyEvents.Clear();
                                            eventMng.holidayEvents.Clear();
                                            eventMng.annualEvents.Clear();
                                            eventMng.astroEvents.Clear();
                                            eventMng.trickEvents.Clear();

                                            eventMng.weeklyEvents.AddRange(tempWeekly);
                                            eventMng.holidayEvents.AddRange(tempHoliday);
                                            eventMng.annualEvents.AddRange(tempAnnual);
                                            eventMng.astroEvents.AddRange(tempAstro);
                                            eventMng.trickEvents.AddRange(tempTrick);

                                            eventMng.memorySize = tempSize;

                                            // The message text holds two comma-separated parts
                                            // placed around the timer name and its capacity; for
                                            // "A,B" this gives "A Name: B 40".
                                            MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + dlg.selectedTimer.name + ": " + (Program.languageMng.messages_noMemoryAvailable.Split(',')[1]) + " " + dlg.selectedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                            rtn = DialogResult.Ignore;
                                            break;
                                        }

                                        // The copies are refilled with the pruned events; they are
                                        // put back into the cleared manager further down.
                                        tempWeekly.Clear();
                                        tempHoliday.Clear();
                                        tempAnnual.Clear();
                                        tempAstro.Clear();
                                        tempTrick.Clear();

                                        tempWeekly.AddRange(eventMng.weeklyEvents);
                                        tempHoliday.AddRange(eventMng.holidayEvents);
                                        tempAnnual.AddRange(eventMng.annualEvents);
                                        tempAstro.AddRange(eventMng.astroEvents);
                                        tempTrick.AddRange(eventMng.trickEvents);

                                        Program.usedTimer = dlg.selectedTimer;
                                    }
                                }
                                else
                                {
                                    // For a new project the events are copied too, but the copies
                                    // are cleared below before anything is re-added, so the new
                                    // manager starts empty.
                                    Program.usedTimer = dlg.selectedTimer;

                                    tempWeekly.AddRange(eventMng.weeklyEvents);
                                    tempHoliday.AddRange(eventMng.holidayEvents);
                                    tempAnnual.AddRange(eventMng.annualEvents);
                                    tempAstro.AddRange(eventMng.astroEvents);
                                    tempTrick.AddRange(eventMng.trickEvents);
                                }

                                if (!Program.usedTimer.weeklyHoliday)
                                {
                                    // Mono's DomainUpDown keeps its selected index through
                                    // Items.Clear and reads that item at the next selection, so
                                    // the selection is cleared first.
                                    domainUpDownSunriseHour.SelectedIndex = -1;
                                    domainUpDownSunsetHour.SelectedIndex = -1;
                                    domainUpDownSunriseHour.Items.Clear();
                                    domainUpDownSunsetHour.Items.Clear();

                                    // Non-Top models go through the timer settings dialog and get
                                    // the V10 offset hours. Top timers get their own offset hours
                                    // and the location dialog, whose choice is kept only on OK.
                                    if (TIMER_ID.TOP_TIMER != Program.usedTimer.timerID)
                                    {
                                        rtn = CallTimerSettings();
                                        domainUpDownSunriseHour.Items.AddRange(OffsetValuesForV10.ToArray());
                                        domainUpDownSunsetHour.Items.AddRange(OffsetValuesForV10.ToArray());
                                    }
                                    else
                                    {
                                        domainUpDownSunriseHour.Items.AddRange(OffsetValuesForTT.ToArray());
                                        domainUpDownSunsetHour.Items.AddRange(OffsetValuesForTT.ToArray());

                                        Dialog_SelectLocation locationSelect = new Dialog_SelectLocation(Program.configMng.location, dlg.selectedTimer.name, dlg.selectedTimer.timerImage, this.fixedHolidaysfile);

                                        rtn = locationSelect.ShowDialog();

                                        if (DialogResult.OK == rtn)
                                        {
                                            Program.configMng.location = locationSelect.location;
                                        }
                                    }

                                    // Cancelling either dialog restores the previous timer and
                                    // names and ends the whole selection.
                                    if (DialogResult.Cancel == rtn)
                                    {
                                        Program.usedTimer = tempTimer;
                                        Program.configMng.creator = oldCreator;
                                        Program.configMng.projectName = oldProjectName;
                                        return DialogResult.Cancel;
                                    }
                                }

                                // The same family reuses the manager with the new limit and empty
                                // lists. Otherwise the manager is discarded and rebuilt for the
                                // newly assigned timer.
                                if (sameFamily)
                                {
                                    eventMng.maxMemorySize = Program.usedTimer.maxPrograms;

                                    eventMng.annualEvents.Clear();
                                    eventMng.weeklyEvents.Clear();
                                    eventMng.astroEvents.Clear();
                                    eventMng.holidayEvents.Clear();
                                    eventMng.trickEvents.Clear();
                                }
                                else
                                {
                                    tempWeekly.Clear();
                                    tempHoliday.Clear();
                                    tempAnnual.Clear();
                                    tempAstro.Clear();
                                    tempTrick.Clear();
                                    eventMng = null;

                                    CreateManagerForTimer();
                                }

                                // Components, channel names, tabs and icons are rebuilt for the
                                // new model before the events are added back.
                                InitializeComponents(Program.usedTimer, eventMng);
                                Program.configMng.channelNames.Clear();
                                ChannelsTabCreatePages(Program.usedTimer.TotalChannels);
                                AddIconToChannelsTab();

                                eventMng.annualEvents.AddRange(tempAnnual);
                                eventMng.weeklyEvents.AddRange(tempWeekly);
                                eventMng.astroEvents.AddRange(tempAstro);
                                eventMng.holidayEvents.AddRange(tempHoliday);
                                eventMng.trickEvents.AddRange(tempTrick);

                                if (eventMng.Empty)
                                {
                                    this.holidayCheckBox.Enabled = true;
                                }
                            }
                            break;
                        case DialogResult.Cancel:
                        default:
                            // Any result other than OK restores the names and ends the loop,
                            // because only Ignore repeats it.
                            Program.configMng.creator = oldCreator;
                            Program.configMng.projectName = oldProjectName;
                            break;
                    }

                }
                return rtn;
            }

            // Reached only when the save prompt was cancelled.
            Program.configMng.creator = oldCreator;
            Program.configMng.projectName = oldProjectName;

            return DialogResult.Cancel;
        }

        #endregion Methods
    }
}
