/*
 * Saves and deletes astro programs on the astro tab of the main dialog. The save handler reads the
 * form controls into offsets, a date range, weekday flags, location, time zone and daylight-saving
 * settings. It then either adds a new program through eventMng or, when programToModify is set,
 * checks the change for overlaps and memory and rewrites that program in place, keeping trick-unit
 * events in step. Both handlers then extend or rebuild the astro table and reset the channel
 * checkboxes to the selected tab. programToModify, weekdays, AstroRowIndex and the memory counter
 * in eventMng are shared with the rest of the dialog, and programToModify decides whether a save
 * adds or modifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using SW_Tool.Properties;


namespace SW_Tool
{
    public partial class Dialog_MainDialog : Form
    {
        #region "tab astro event handlers"
        /// <summary>
        /// Builds one program from the form. Each early return skips the checkbox reset and the
        /// AstroRowIndex reset at the bottom. When the availability test fails, the method goes
        /// straight to those two resets without saving anything.
        /// </summary>
        private void saveProgramButton_Click(object sender, EventArgs e)
        {
            // Filled only with the channels whose checkboxes are ticked; it becomes the channel
            // list of the added or modified program.
            List<int> channelList = new List<int>();

            //check correct coordinates
            if (false == AreCoordinatesWithoutError())
            {
                // Returns before any control is changed, so the delete button keeps its state when
                // the coordinates are rejected.
                return;
            }

            // Enabled as soon as the coordinates pass, even if nothing is saved afterwards. The
            // test below accepts the form in two cases: all four coordinate boxes are filled and
            // both program combos have a selection, or the coordinate group is disabled and both
            // combos have a selection.
            deleteProgramButton.Enabled = true;

            //check program availablity
            if (
                (
                ((string.Empty != longitudeDegreesTextBox.Text) &&
                 (string.Empty != latitudeDegreesTextBox.Text) &&
                 (string.Empty != longitudeMinutesTextBox.Text) &&
                 (string.Empty != latitudeMinutesTextBox.Text) &&
                  (null != sunriseProgramComboBox.SelectedItem) &&
                  (null != sunsetProgramComboBox.SelectedItem)))
                 ||
                 !groupBoxCoordinates.Enabled && (null != sunriseProgramComboBox.SelectedItem) &&
                  (null != sunsetProgramComboBox.SelectedItem)
               )
            {
                //selected channels
                for (int checkBoxIndex = 0; checkBoxIndex < astroChannelCheckBox.Length; checkBoxIndex++)
                {
                    CheckBox channelCheckBox = astroChannelCheckBox[checkBoxIndex];
                    if (true == channelCheckBox.Checked)
                    {
                        // The caption carries the channel number as its second space-separated
                        // word, e.g. a caption "Channel 3" yields 3, so every caption must hold a
                        // space followed by a number.
                        int channelNumber = Convert.ToInt32(channelCheckBox.Text.Split(' ')[1]);
                        channelList.Add(channelNumber);
                    }
                }

                //selected weekdays
                foreach (Control control in groupBoxDateRange.Controls)
                {
                    // Only checkboxes count. Each one's Tag is the index it writes in weekdays,
                    // and an unchecked box writes 0, so every tagged entry is overwritten on each
                    // save.
                    if (control is CheckBox)
                    {
                        int weekdayIndex = Convert.ToInt32(((CheckBox)control).Tag);
                        weekdays[weekdayIndex] = ((CheckBox)control).Checked ? 1 : 0;
                    }
                }

                // Indexes 0 through 7 are tested, so weekdays needs at least eight entries. With
                // none set the user is asked, and on Yes the edit is cancelled; either answer ends
                // the save.
                if (0 == weekdays[0] && 0 == weekdays[1] && 0 == weekdays[2] && 0 == weekdays[3] &&
                    0 == weekdays[4] && 0 == weekdays[5] && 0 == weekdays[6] && 0 == weekdays[7])
                {
                    DialogResult result = MessageBox.Show(Program.languageMng.messages_noStartinDay, Program.languageMng.g11n_EditEvent, MessageBoxButtons.YesNo);
                    if (DialogResult.Yes == result)
                    {
                        cancelButton_Click(null, null);
                    }
                    return;
                }

                // One combo on Pulse is enough to make the whole program a pulse program;
                // otherwise it is on/off.
                PROGRAM_ID programID = (sunriseProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_Pulse ||
                                        sunsetProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_Pulse) ? PROGRAM_ID.PULSE : PROGRAM_ID.ON_OFF;

                //coordinates
                int longitudeDegrees = 0;
                int longitudeMinutes = 0;
                int latitudeDegree = 0;
                int latitudeMinutes = 0;

                //time zone
                string timeZoneSign = String.Empty;
                TimeSpan timeZone = new TimeSpan(0, 0, 0);

                //daylight saving
                DaylightTime dst = null;
                String dstConf = String.Empty;

                DateTime dstBegin = new DateTime();
                DateTime dstEnd = dstBegin;
                TimeSpan dstTimeZone;

                //hour minute
                String[] timeZoneList;
                // A TOP timer's program carries its own location: the boxes show it, also when a
                // later program on the channel finds them disabled. For other timers the
                // coordinates and time zone stay zero, dst stays null and dstConf stays empty.
                if (TIMER_ID.TOP_TIMER == Program.usedTimer.timerID)
                {
                    longitudeDegrees = Convert.ToInt32(longitudeDegreesTextBox.Text); //calculates with astro time
                    longitudeMinutes = Convert.ToInt32(longitudeMinutesTextBox.Text); //calculates with astro time

                    latitudeDegree = Convert.ToInt32(latitudeDegreesTextBox.Text); //calculates with astro time
                    latitudeMinutes = Convert.ToInt32(latitudeMinutesTextBox.Text); //calculates with astro time

                    // The sign is kept as the text of its own box, apart from the hours and
                    // minutes.
                    timeZoneSign = textBoxTimeZone.Text;

                    // The up-down shows the offset as hours:minutes, e.g. "01:00" gives a TimeSpan
                    // of one hour; the text needs a colon or index 1 is out of range.
                    timeZoneList = timeZoneDomainUpDown.Text.Split(':');
                    timeZone = new TimeSpan(Convert.ToInt32(timeZoneList[0]), Convert.ToInt32(timeZoneList[1]), 0);

                    if (true == radioButtonAuto.Checked)
                    {
                        //automatic daylight saving time calibration
                        String[] nums = timeZoneDomainUpDown.Text.Split(':');
                        // A custom NumberFormatInfo with a comma as decimal separator makes the
                        // parse below independent of the machine culture.
                        NumberFormatInfo provider = new NumberFormatInfo();
                        provider.NumberDecimalSeparator = ",";
                        provider.NumberGroupSeparator = ".";

                        // Sign, hours and minutes are joined into one number with the minutes as
                        // the digits after the comma, e.g. "+" and "01:00" give "+01,00", read as
                        // 1.0, and "-" with "05:00" gives -5.0. The value only selects the branch
                        // below and is not stored.
                        Double tmpTimeZone = Convert.ToDouble(textBoxTimeZone.Text + nums[0] + "," + nums[1], provider);
                        // This branch covers offsets from -1 to 2 hours, both ends included.
                        if (-1 <= tmpTimeZone && 2 >= tmpTimeZone)
                        {
                            /* Normalzeit 
                             * CET	MEZ	Central European Time	UTC+01:00
                             
                             * Sommerzeit dayTimeBegin/ dayTimeEnd 
                             * CEST	MESZ	Central European Time	UTC+02:00    29.Mär.2015    25.Okt.2015
                             */

                            int timeZoneHours = Convert.ToInt32(textBoxTimeZone.Text + timeZone.Hours);
                            // timeZoneHours joins the sign text with the hour count, e.g. "+" and
                            // 1 give 1, and "-" and 1 give -1. One hour is added for the begin
                            // change, giving 2:00 or 0:00 respectively.
                            dstTimeZone = new TimeSpan(timeZoneHours + 1, timeZone.Minutes, 0);
                            dstBegin = DaylightTimeChange(DateTime.Now.Year, 3, DayOfWeek.Sunday, 4, dstTimeZone);
                            // The end change uses one more hour on top, e.g. 2:00 becomes 3:00.
                            dstTimeZone = new TimeSpan(dstTimeZone.Hours + 1, dstTimeZone.Minutes, 0);
                            dstEnd = DaylightTimeChange(DateTime.Now.Year, 10, DayOfWeek.Sunday, 4, dstTimeZone);
                        }
                        else
                            if (-9 <= tmpTimeZone && -5 >= tmpTimeZone)
                            {
                                // Offsets from -9 to -5 use a fixed 2:00 for both changes,
                                // whatever the entered offset is.
                                dstTimeZone = new TimeSpan(2, 0, 0);
                                dstBegin = DaylightTimeChange(DateTime.Now.Year, 3, DayOfWeek.Sunday, 1, dstTimeZone);
                                dstEnd = DaylightTimeChange(DateTime.Now.Year, 11, DayOfWeek.Sunday, 0, dstTimeZone);
                            }
                        else
                        {
                            // Any other offset aborts the save before anything is stored; the
                            // message box has no caption.
                            MessageBox.Show(Program.languageMng.messages_timeZoneWrong);
                            return;
                        }

                        // Both branches yield a DaylightTime with a one-hour delta, and dstConf
                        // records which mode the program was saved with.
                        dst = new DaylightTime(dstBegin, dstEnd, new TimeSpan(1, 0, 0));
                        dstConf = "Auto";
                    }
                    else
                        if (true == radioButtonCalibrate.Checked)
                        {
                            //offset to UTC
                            dstTimeZone = new TimeSpan(0, 0, 0);

                            //manual daylight saving time calibration
                            dstBegin = dateTimePickerStart.Value;
                            // Manual mode takes the two pickers' full values; unlike the auto
                            // branch, nothing is derived from the time zone.
                            dstEnd = dateTimePickerEnd.Value;

                            dstConf = "Calibrate";
                            dst = new DaylightTime(dstBegin, dstEnd, new TimeSpan(1, 0, 0));
                        }
                        else
                        {
                            // A null dst with "None" means no daylight-saving change is stored for
                            // the program.
                            dst = null;
                            dstConf = "None";
                        }
                }
                String sunriseSign = textBoxOffsetSunrise.Text;
                

                // The offset's size comes from the hour and minute up-downs; the sign text is kept
                // apart and only applied further down.
                TimeSpan sunriseOffset = new TimeSpan(Convert.ToInt32(domainUpDownSunriseHour.Text), Convert.ToInt32(domainUpDownSunriseMinute.Text), 0);
                PAINT_ID sunriseType;

                // The combo text is compared with the localized captions, so any other text maps
                // to NONE.
                if (sunriseProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_On) sunriseType = PAINT_ID.ON;
                else if (sunriseProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_Off) sunriseType = PAINT_ID.OFF;
                else if (sunriseProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_Pulse) sunriseType = PAINT_ID.PULSE;
                else sunriseType = PAINT_ID.NONE;

                // Country and city fall back to empty strings when nothing is selected.
                String countryName = comboBoxCountry.SelectedItem != null ? comboBoxCountry.SelectedItem.ToString() : String.Empty;
                String cityName = comboBoxCity.SelectedItem != null ? comboBoxCity.SelectedItem.ToString() : String.Empty;

                String sunsetSign = textBoxOffsetSunset.Text;                

                TimeSpan sunsetOffset = new TimeSpan(Convert.ToInt32(domainUpDownSunsetHour.Text), Convert.ToInt32(domainUpDownSunsetMinute.Text), 0);
                PAINT_ID sunsetType;

                if (sunsetProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_On) sunsetType = PAINT_ID.ON;
                else if (sunsetProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_Off) sunsetType = PAINT_ID.OFF;
                else if (sunsetProgramComboBox.SelectedItem.ToString() == Program.languageMng.g11n_Pulse) sunsetType = PAINT_ID.PULSE;
                else sunsetType = PAINT_ID.NONE;

                //alarm and reset times of program 
                TimeSpan sunriseAlarmTimeOffset;
                TimeSpan sunsetAlarmTimeOffset;
                if (PAINT_ID.ON == sunriseType)
                {
                    // With ON at sunrise, the sunrise offset becomes the start time and the sunset
                    // offset the end time. Any sign other than "+" negates, e.g. "-" with 0:30
                    // gives -0:30, whose Hours is 0 and Minutes is -30.
                    sunriseAlarmTimeOffset = (sunriseSign == "+" ? sunriseOffset : sunriseOffset.Negate());
                    sunsetAlarmTimeOffset = (sunsetSign == "+" ? sunsetOffset : sunsetOffset.Negate());
                }
                else
                {
                    // For any other sunrise type the two are swapped: the sunset offset becomes
                    // the start and the sunrise offset the end.
                    sunriseAlarmTimeOffset = (sunsetSign == "+" ? sunsetOffset : sunsetOffset.Negate());
                    sunsetAlarmTimeOffset = (sunriseSign == "+" ? sunriseOffset : sunriseOffset.Negate());
                }

                //alarm and reset times of program
                DateTime fromDate = fromDateTimePicker.Value; // time does not matter because i will use .Month .Day
                DateTime toDate = toDateTimePicker.Value;
                // The interval is a divisor in the memory count below for top timers, so it must
                // be nonzero there.
                int daysInterval = Convert.ToInt32(daysIntervalNumericUpDown.Value);

                // Both times stay zero unless the matching option is chosen.
                TimeSpan nightOffTime = new TimeSpan();
                TimeSpan nightOnTime = new TimeSpan();

                bool nightOff = false;
                bool nightOn = false;
                if (true == radioButtonYesNigthOffperiod.Checked)
                {
                    nightOff = true;
                    nightOffTime = new TimeSpan(Convert.ToInt32(domainUpDownNightOffHour.Text), Convert.ToInt32(domainUpDownNightOffMinute.Text), 0);

                    // The on-time of the night reduction is read only when the night-off period is
                    // enabled as well.
                    if (true == checkBoxOnNightReduction.Checked)
                    {
                        nightOn = true;
                        nightOnTime = new TimeSpan(Convert.ToInt32(domainUpDownNightOnHour.Text), Convert.ToInt32(domainUpDownNightOnMinute.Text), 0);
                    }
                }

                // Stays false on the modify path, where the final branch then rebuilds the table
                // instead of appending a row.
                bool isDateRangeOccupied = false;

                if (null == programToModify)
                {
                    // Set to false before the overlap check, so it is set even when the program is
                    // then rejected as overlapping.
                    fileSaved = false;

                    foreach (int channel in channelList)
                    {
                        int eventIndex = 0;
                        // The loop ends when EventGetNext returns a negative value. The increment
                        // at the bottom resumes the search after the event just checked.
                        while (0 <= (eventIndex = eventMng.EventGetNext(channel, eventIndex, eventMng.astroEvents)))
                        {
                            // Walks every day of the stored program's first date range and
                            // compares it with every day of the new range by month and day only,
                            // so years are ignored. A shared day counts as an overlap only if both
                            // programs also share a weekday flag.
                            for (DateTime date = eventMng.astroEvents[eventIndex].dateRange[0].from; date <= eventMng.astroEvents[eventIndex].dateRange[0].to; date = date.AddDays(1))
                            {
                                for (DateTime usedDate = fromDate; usedDate <= toDate; usedDate = usedDate.AddDays(1))
                                {
                                    if (usedDate.Month == date.Month && usedDate.Day == date.Day)
                                    {
                                        // Only flags 0 through 6 are compared; flag 7, checked in
                                        // the empty test above, takes no part in the overlap.
                                        if ((1 == eventMng.astroEvents[eventIndex].startingWeekday[0] && 1 == weekdays[0]) ||
                                            (1 == eventMng.astroEvents[eventIndex].startingWeekday[1] && 1 == weekdays[1]) ||
                                            (1 == eventMng.astroEvents[eventIndex].startingWeekday[2] && 1 == weekdays[2]) ||
                                            (1 == eventMng.astroEvents[eventIndex].startingWeekday[3] && 1 == weekdays[3]) ||
                                            (1 == eventMng.astroEvents[eventIndex].startingWeekday[4] && 1 == weekdays[4]) ||
                                            (1 == eventMng.astroEvents[eventIndex].startingWeekday[5] && 1 == weekdays[5]) ||
                                            (1 == eventMng.astroEvents[eventIndex].startingWeekday[6] && 1 == weekdays[6])
                                            )
                                        {
                                            isDateRangeOccupied = true;
                                            // This break leaves the loop over the new range, and
                                            // the check below leaves the stored range too. The
                                            // remaining events and channels are still scanned, but
                                            // the flag stays true.
                                            break;
                                        }
                                    }
                                }

                                if (true == isDateRangeOccupied)
                                {
                                    break;
                                }
                            }

                            ++eventIndex;
                        }
                    } // foreach (int channel in channelList)

                    if (false == isDateRangeOccupied)
                    {
                        try
                        {
                            // The event manager stores the program; the pulse times are passed
                            // from the dialog fields as they stand.
                            eventMng.OnOffEventAdd(programID, weekdays, sunriseAlarmTimeOffset.Hours, sunriseAlarmTimeOffset.Minutes,
                                sunsetAlarmTimeOffset.Hours, sunsetAlarmTimeOffset.Minutes, pulseHour, pulseMinute, pulseSecond, pulseHour2, pulseMinute2, pulseSecond2,
                                channelList, longitudeDegrees, longitudeMinutes, latitudeDegree, latitudeMinutes,
                                sunriseType, sunriseOffset, sunriseSign, sunsetType, sunsetOffset, sunsetSign,
                                timeZone, timeZoneSign, fromDate, toDate, daysInterval, nightOnTime, nightOffTime,
                                nightOff, nightOn, dst,
                                countryName, cityName, dstConf);
                        }
                        catch (OutOfMemoryException)
                        {
                            // On full memory the astro table is refreshed. The message is built
                            // from the two comma-separated parts of the localized text, with the
                            // timer name and its program limit between them.
                            channelsTabControl_SelectedIndexChanged(null, null);
                            MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + ": " + Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        // An overlap stores nothing; the final branch then reloads the table.
                        MessageBox.Show(Program.languageMng.messages_dateIsProgramed, Program.languageMng.messages_InsertingNewEvent);
                    }
                }

                else // program selected to modify
                {
                    try
                    {
                        //check astronomical date
                        bool isDateRangeOccupiedProgramToModify = false;

                        foreach (int channel in channelList)
                        {
                            int indexProgramSave = 0;
                            while (0 <= (indexProgramSave = eventMng.EventGetNext(channel, indexProgramSave, eventMng.astroEvents)))
                            {
                                // The program being edited is found by reference in the list and
                                // skipped, so its own dates do not count as an overlap.
                                int indexProgramRead = eventMng.astroEvents.IndexOf(programToModify);

                                if(indexProgramRead != indexProgramSave)
                                {
                                    for (DateTime readDate = eventMng.astroEvents[indexProgramSave].dateRange[0].from; readDate <= eventMng.astroEvents[indexProgramSave].dateRange[0].to; readDate = readDate.AddDays(1))
                                    {
                                        for (DateTime saveDate = fromDate; saveDate <= toDate; saveDate = saveDate.AddDays(1))
                                        {
                                            if (saveDate.Month == readDate.Month && saveDate.Day == readDate.Day)
                                            {
                                                if ((1 == eventMng.astroEvents[indexProgramSave].startingWeekday[0] && 1 == weekdays[0]) ||
                                                (1 == eventMng.astroEvents[indexProgramSave].startingWeekday[1] && 1 == weekdays[1]) ||
                                                (1 == eventMng.astroEvents[indexProgramSave].startingWeekday[2] && 1 == weekdays[2]) ||
                                                (1 == eventMng.astroEvents[indexProgramSave].startingWeekday[3] && 1 == weekdays[3]) ||
                                                (1 == eventMng.astroEvents[indexProgramSave].startingWeekday[4] && 1 == weekdays[4]) ||
                                                (1 == eventMng.astroEvents[indexProgramSave].startingWeekday[5] && 1 == weekdays[5]) ||
                                                (1 == eventMng.astroEvents[indexProgramSave].startingWeekday[6] && 1 == weekdays[6])
                                                )
                                                {
                                                    isDateRangeOccupiedProgramToModify = true;
                                                    // Here the break only leaves the loop over the new
                                                    // range; the stored range keeps being scanned, which
                                                    // changes the work done but not the result.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                } // if (indexProgramRead != indexProgramSave)

                                ++indexProgramSave;
                            }
                        } // foreach (int channel in channelList)

                        if (true == isDateRangeOccupiedProgramToModify)
                        {
                            // A rejected overlap returns with programToModify still set, so the
                            // next save again modifies the same program.
                            MessageBox.Show(Program.languageMng.messages_dateIsProgramed, Program.languageMng.messages_InsertingNewEvent);
                            return;
                        }


                        Event tempTrickEvent = null;
                        // On trick-unit models a trick event is kept alongside the program; this
                        // search looks for the one that matches the edited program.
                        if (SW_Tool.Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId)
                        {
                            foreach (Event trickEvent in eventMng.trickEvents)
                            {
                                // A match needs the same day and month at both ends of the first
                                // date range as the program before the edit, and a start time
                                // equal to its end time.
                                if (trickEvent.dateRange[0].from.Day == programToModify.dateRange[0].from.Day && trickEvent.dateRange[0].from.Month == programToModify.dateRange[0].from.Month && trickEvent.dateRange[0].to.Day == programToModify.dateRange[0].to.Day && trickEvent.dateRange[0].to.Month == programToModify.dateRange[0].to.Month && trickEvent.startingHour == trickEvent.endingHour && trickEvent.startingMinute == trickEvent.endingMinute)
                                {
                                    //day and month matched
                                    bool same = true;
                                    // Compares against the edited program's stored channels, not
                                    // the newly ticked ones.
                                    foreach (int i in programToModify.channel)
                                    {
                                        // A channel marks a mismatch when it is missing or the
                                        // channel counts differ.
                                        if (false == trickEvent.channel.Contains(i) || trickEvent.channel.Count != programToModify.channel.Count)
                                        {
                                            same = false;
                                            break;
                                        }
                                    }

                                    // Only the first matching event is kept; if none matches,
                                    // tempTrickEvent stays null.
                                    if (true == same)
                                    {
                                        //remove last event; it is changed or removed below once
                                        //the memory check has passed
                                        tempTrickEvent = trickEvent;

                                        break;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                        }

                        // Both counters stay zero for timers other than the top timer, so the
                        // memory check below changes nothing for them.
                        int eventCountOld = 0;
                        int eventCountNew = 0;
                        // Filled only in the OFF case below; a non-empty date range later marks
                        // that it was built and must be added.
                        Event newTrickEvent = new Event();//do not save yet, makes memory check counter complicated
                        bool removeTrickEvent = false;

                        if (TIMER_ID.TOP_TIMER == Program.usedTimer.timerID)
                        {
                            // A program takes days/interval + days%interval slots. For example, 10
                            // days with interval 3 give 3 + 1 = 4, and with interval 1 give 10 + 0
                            // = 10. The old count uses the stored range and interval.
                            eventCountOld = ((programToModify.dateRange[0].to - programToModify.dateRange[0].from).Days + 1) / programToModify.daysInterval +
                                ((programToModify.dateRange[0].to - programToModify.dateRange[0].from).Days + 1) % programToModify.daysInterval;

                            // The same count for the form values, e.g. a 31-day range with
                            // interval 7 gives 4 + 3 = 7.
                            eventCountNew = ((toDate - fromDate).Days + 1) / daysInterval +
                                ((toDate - fromDate).Days + 1) % daysInterval;

                            //pulse is the same as one not but double tiemrs used, trick too
                            if ((sunriseType == PAINT_ID.PULSE && sunsetType == PAINT_ID.PULSE) ||
                                (true == nightOff && true == nightOn))
                            {
                                // Pulse at both ends, or both night reductions on, doubles the
                                // count, e.g. 4 becomes 8.
                                eventCountNew *= 2;
                            }

                            if ((programToModify.sunriseType == PAINT_ID.PULSE && programToModify.sunsetType == PAINT_ID.PULSE) ||
                                (true == programToModify.applyNightRedutionOff && true == programToModify.applyNightRedutionOn))
                            {
                                // The old program is weighed by its stored types and night flags,
                                // so changing either one can change the difference.
                                eventCountOld *= 2;
                            }

                            //modify trick device
                            if (SW_Tool.Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId)
                            {
                                // Trick events are touched only when the sunrise or sunset type
                                // changed.
                                if (programToModify.sunriseType != sunriseType || programToModify.sunsetType != sunsetType)
                                {
                                    if (PAINT_ID.OFF == programToModify.sunriseType)
                                    {
                                        // A program that had OFF at sunrise loses its trick event,
                                        // which frees one slot.
                                        removeTrickEvent = true;
                                        --eventCountNew;
                                    }
                                    // A program now set to OFF at sunrise gets a new trick event
                                    // with start and end at 0:00 that copies the form's settings
                                    // and takes one slot.
                                    if (PAINT_ID.OFF == sunriseType)
                                    {
                                        newTrickEvent.startingHour = 0;
                                        newTrickEvent.startingMinute = 0;
                                        newTrickEvent.endingHour = 0;
                                        newTrickEvent.endingMinute = 0;
                                        // The new trick event gets its own copy of the channel
                                        // list.
                                        newTrickEvent.channel = new List<int>(channelList); ;
                                        newTrickEvent.sunriseSign = sunriseSign;
                                        newTrickEvent.sunriseOffset = sunriseOffset;
                                        newTrickEvent.sunriseType = sunriseType;
                                        newTrickEvent.sunsetSign = sunsetSign;
                                        newTrickEvent.sunsetOffset = sunsetOffset;
                                        newTrickEvent.sunsetType = sunsetType;
                                        newTrickEvent.nightRedutionOff = nightOffTime;
                                        newTrickEvent.nightRedutionOn = nightOnTime;
                                        newTrickEvent.applyNightRedutionOff = nightOff;
                                        newTrickEvent.applyNightRedutionOn = nightOn;
                                        newTrickEvent.longitudeDegrees = longitudeDegrees;
                                        newTrickEvent.longitudeMinute = longitudeMinutes;
                                        newTrickEvent.latitudeDegrees = latitudeDegree;
                                        newTrickEvent.latitudeMinute = latitudeMinutes;
                                        newTrickEvent.timeZoneSign = timeZoneSign;
                                        newTrickEvent.timeZone = timeZone;
                                        // dateYear is a leap year, so a range on 29 February can be built.
                                        newTrickEvent.dateRange.Add(new DateRange(new DateTime(dateYear, fromDate.Month, fromDate.Day), new DateTime(dateYear, toDate.Month, toDate.Day)));
                                        newTrickEvent.daysInterval = daysInterval;
                                        newTrickEvent.dst = dst;
                                        newTrickEvent.pulseHour = pulseHour;
                                        newTrickEvent.pulseMinute = pulseMinute;
                                        newTrickEvent.pulseSecond = pulseSecond;
                                        newTrickEvent.pulseHour2 = pulseHour2;
                                        newTrickEvent.pulseMinute2 = pulseMinute2;
                                        newTrickEvent.pulseSecond2 = pulseSecond2;
                                        newTrickEvent.country = countryName;
                                        newTrickEvent.city = cityName;
                                        newTrickEvent.dstConf = dstConf;
                                        ++eventCountNew;
                                    }
                                }
                            }
                        }

                        //check memory size
                        if (eventCountNew > eventCountOld)
                        {
                            // Throws before memorySize is touched, so the counter stays as it was
                            // on failure, and before the trick events are changed.
                            if (eventMng.memorySize > eventMng.maxMemorySize - (eventCountNew - eventCountOld))
                            {
                                throw new OutOfMemoryException();
                            }
                            else
                            {
                                eventMng.memorySize += eventCountNew - eventCountOld;
                            }
                        }
                        else if (eventCountNew < eventCountOld)
                        {
                            // A shrinking program is checked against the limit too, so a counter
                            // still over the limit after the shrink blocks the change.
                            if (eventMng.maxMemorySize < eventMng.memorySize - (eventCountOld - eventCountNew))
                            {
                                throw new OutOfMemoryException();
                            }
                            else
                            {
                                eventMng.memorySize -= eventCountOld - eventCountNew;
                            }
                        }
                        // The matched trick event follows the new channels and dates. It receives
                        // the same list instance that programToModify gets below, so a later
                        // change to one list shows in the other.
                        if (null != tempTrickEvent)
                        {
                            tempTrickEvent.channel = channelList;
                            // dateYear is a leap year, so a range on 29 February can be built.
                            tempTrickEvent.dateRange[0].from = new DateTime(dateYear, fromDate.Month, fromDate.Day);
                            tempTrickEvent.dateRange[0].to = new DateTime(dateYear, toDate.Month, toDate.Day);
                        }
                        if (removeTrickEvent)
                        {
                            // If no trick event matched, tempTrickEvent is null and Remove leaves
                            // the list unchanged.
                            eventMng.trickEvents.Remove(tempTrickEvent);
                        }
                        if (newTrickEvent.dateRange.Count != 0)
                        {
                            // The new trick event is appended only after the memory check has
                            // passed.
                            eventMng.trickEvents.Add(newTrickEvent);
                        }
                    }
                    catch (OutOfMemoryException)
                    {
                        // Refreshes the table; the rejected change has touched no event.
                        channelsTabControl_SelectedIndexChanged(null, null);
                        // Clearing programToModify here makes the next save add a program instead
                        // of modifying one.
                        programToModify = null;
                        MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + ": " + Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Reached only after the overlap and memory checks have passed. The program
                    // object in the list is updated in place, so no new index is made. Start and
                    // end take the possibly swapped offsets from above.
                    programToModify.startingHour = sunriseAlarmTimeOffset.Hours;
                    programToModify.startingMinute = sunriseAlarmTimeOffset.Minutes;
                    programToModify.endingHour = sunsetAlarmTimeOffset.Hours;
                    programToModify.endingMinute = sunsetAlarmTimeOffset.Minutes;
                    // The same weekday flags go into both the start and end arrays; CopyTo needs
                    // each target to be at least as long as weekdays.
                    weekdays.CopyTo(programToModify.startingWeekday, 0);
                    weekdays.CopyTo(programToModify.endingWeekday, 0);
                    programToModify.channel = channelList;
                    programToModify.sunriseSign = sunriseSign;
                    programToModify.sunriseOffset = sunriseOffset;
                    programToModify.sunriseType = sunriseType;
                    programToModify.sunsetSign = sunsetSign;
                    programToModify.sunsetOffset = sunsetOffset;
                    programToModify.sunsetType = sunsetType;
                    programToModify.nightRedutionOff = nightOffTime;
                    programToModify.nightRedutionOn = nightOnTime;
                    programToModify.applyNightRedutionOff = nightOff;
                    programToModify.applyNightRedutionOn = nightOn;
                    programToModify.longitudeDegrees = longitudeDegrees;
                    programToModify.longitudeMinute = longitudeMinutes;
                    programToModify.latitudeDegrees = latitudeDegree;
                    programToModify.latitudeMinute = latitudeMinutes;
                    programToModify.timeZoneSign = timeZoneSign;
                    programToModify.timeZone = timeZone;
                    // Unlike the trick event, the program keeps the picker dates with their own
                    // year.
                    programToModify.dateRange[0].from = fromDate;
                    programToModify.dateRange[0].to = toDate;
                    programToModify.daysInterval = daysInterval;
                    programToModify.dst = dst;
                    programToModify.pulseHour = pulseHour;
                    programToModify.pulseMinute = pulseMinute;
                    programToModify.pulseSecond = pulseSecond;
                    programToModify.pulseHour2 = pulseHour2;
                    programToModify.pulseMinute2 = pulseMinute2;
                    programToModify.pulseSecond2 = pulseSecond2;
                    programToModify.country = countryName;
                    programToModify.city = cityName;
                    programToModify.dstConf = dstConf;
                }

                // A new, non-overlapping program gets one appended row, numbered by the current
                // event count; every other case reloads the whole table.
                if (null == programToModify && false == isDateRangeOccupied)
                {
                    // add new row
                    AstroTableDataGridViewRowAdd(eventMng.astroEvents.Count, fromDate, toDate,
                    sunriseSign, sunriseOffset, sunsetSign, sunsetOffset, nightOff, nightOffTime, nightOn, nightOnTime,
                    sunriseType, sunsetType);
                }
                else
                {
                    TableDataGridViewClear(astroTableDataGridView);
                    // The channel shown is the selected tab index plus one.
                    AstroTableDataGridViewShowLoadedEvents(channelsTabControl.SelectedIndex + 1);

                    // A modified program's row is selected again when AstroRowIndex holds a row;
                    // -1 means no row.
                    if(null != programToModify && AstroRowIndex >= 0)
                    {
                        astroTableDataGridView.CurrentCell = astroTableDataGridView.Rows[AstroRowIndex].Cells[0];
                    }

                    // Clears the edit state so the next save adds a program.
                    programToModify = null;
                }
            }
            // Reached whether or not the availability test passed. It shows the current tab's
            // channel in the channel checkboxes and clears the remembered row.
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, astroChannelCheckBox, true);
            AstroRowIndex = -1;
        }

        /// <summary>
        /// Removes the selected row's program, or resets the tab when no row is current. The table
        /// is rebuilt on every path.
        /// </summary>
        private void deleteProgramButton_Click(object sender, EventArgs e)
        {

            if (null != astroTableDataGridView.CurrentRow)
            {
            // The range check keeps the row lookup inside the grid.
            if (0 <= astroTableDataGridView.CurrentRow.Index && astroTableDataGridView.RowCount > astroTableDataGridView.CurrentRow.Index)
            {
                // A program is deleted only when no edit is in progress; otherwise the table is
                // just rebuilt and the edit is dropped.
                if (null == programToModify)
                {
                    DataGridViewRow rowToDelete = astroTableDataGridView.Rows[astroTableDataGridView.CurrentRow.Index];
                    // The first cell holds the program number, used as a 1-based position in
                    // astroEvents, e.g. number 3 removes astroEvents[2].
                    int programNumber = Convert.ToInt32(rowToDelete.Cells[0].Value);

                    // programToModify points at the removed program during EventRemove and is
                    // cleared right after.
                    programToModify = eventMng.astroEvents[programNumber - 1];

                    eventMng.EventRemove(programNumber - 1, eventMng.astroEvents, 0);

                    programToModify = null;
                }
            }
            }
            else
            {
                // With no current row, the tab's controls are reset instead of deleting anything.
                AstroTabPageReset();
            }
            // The table is rebuilt in every case, from the events of the channel on the selected
            // tab.
            TableDataGridViewClear(astroTableDataGridView);
            AstroTableDataGridViewShowLoadedEvents(channelsTabControl.SelectedIndex + 1);

            // Cleared even when the delete was skipped because an edit was in progress, so that
            // edit is dropped.
            programToModify = null;
            ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, astroChannelCheckBox, true);
        }

        
        #endregion "tab astro event handlers"
    }
}
