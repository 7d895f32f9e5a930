/*
 * Converts a timer's programs between V10Event objects and a comma-separated hex text format. The
 * add methods build a V10Event from their arguments and pass it to CheckMemory. SaveToFile writes
 * a model line, two priority lines and a settings line, then one 24-field record for each weekly
 * or holiday event, for each date range of each annual event, and for each astro event.
 * LoadFromFile can first rewrite a raw text file as a session file, which also changes the
 * caller's fileName to point at it; it then parses the EVENTS element of that XML back into
 * events. Both directions share the base class event lists and memorySize, Program.configMng,
 * Program.usedTimer and the country table in Program.mainDialog.holidayMng, whose indexes are
 * stored inside records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using Welnodex;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
namespace SW_Tool
{
    class V10Manager : Event_Manager
    {
        private const int LENGTH_ID = 3;
        private const int LENGTH_PRIORITY = 8;
        private const int LENGTH_TIMERSETTINGS = 8;
        /// <summary>
        /// Number of comma-separated fields a row needs before LoadFromFile turns it into an event;
        /// each record SaveToFile writes has exactly this many.
        /// </summary>
        private const int LENGTH_EVENT = 24;
        /// <summary>
        /// Name of the session file LoadFromFile writes under Program.localApplicationPath when it
        /// converts a raw file.
        /// </summary>
        private const String programDataFile = "programData.swp";

        /// <summary>
        /// Passes the event limit straight to the base manager.
        /// </summary>
        internal V10Manager(Int32 maxEvents) : base(maxEvents) {}

        internal override void OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, int[] startingDayOfWeek, int startingHour, int startingMinute, int[] endingDayOfWeek, int endingHour, int endingMinute, List<int> selectedChannels, int[] holidaySetting)
        {
            // The starting and ending weekday arrays and the holiday setting go into the
            // constructor, and the event is then handed to CheckMemory, the last step of every add
            // method here.
            V10Event aEvent = new V10Event(id, type, false, selectedChannels, startingMinute, startingHour, startingDayOfWeek, endingMinute, endingHour, endingDayOfWeek, holidaySetting);
            CheckMemory(aEvent);
        }	// OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, int[] startingDayOfWeek, int startingHour, int startingMinute, int[] endingDayOfWeek, int endingHour, int endingMinute, List<int> selectedChannels, int[] holidaySetting)

        internal override void OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, int startingHour, int startingMinute, int endingHour, int endingMinute, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList)
        {
            // This constructor takes no weekday or holiday arguments, so the date ranges and
            // weekdays are assigned after construction but before CheckMemory sees the event.
            V10Event aEvent = new V10Event(id, type, selectedChannels, startingMinute, startingHour, endingMinute, endingHour);
            aEvent.dateRange = dtList;
            // Both properties receive the same array reference, so a later change to one weekday
            // array also shows in the other.
            aEvent.startingWeekday = aEvent.endingWeekday = DaysOfWeek;
            CheckMemory(aEvent);
        }   // OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, int startingHour, int startingMinute, int endingHour, int endingMinute, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList)

        internal override void OnOffEventAdd(PROGRAM_ID id, int[] DaysOfWeek, int startingHour, int startingMinute, int endingHour, int endingMinute, int pulseHour, int pulseMinute, int pulseSecond, int pulseHour2, int pulseMinute2, int pulseSecond2, List<int> selectedChannels, int longitudeDegrees, int longitudeMinute, int latitudeDegrees, int latitudeMinute, PAINT_ID sunriseType, TimeSpan sunriseOffset, String sunriseSign, PAINT_ID sunsetType, TimeSpan sunsetOffset, String sunsetSign, TimeSpan timeZone, String timeZoneSign, DateTime dateRangeFrom, DateTime dateRangeTo, int daysInterval, TimeSpan nightRedutionOn, TimeSpan nightRedutionOff, bool applyNightRedutionOff, bool applyNightRedutionOn, DaylightTime dst, string country, string city, string dstConf)
        {
            // Builds an ASTRO event from the sunrise and sunset types, offsets and signs, the two
            // pulse times, the date range, the interval and the night-reduction settings;
            // SaveToFile writes only dateRange[0] of astro events.
            V10Event aEvent = new V10Event(id, PROGRAM_TYPE.ASTRO, DaysOfWeek, startingHour, startingMinute, endingHour, endingMinute, pulseHour, pulseMinute, pulseSecond, pulseHour2, pulseMinute2, pulseSecond2, selectedChannels, sunriseType, sunriseOffset, sunriseSign, sunsetType, sunsetOffset, sunsetSign, dateRangeFrom, dateRangeTo, daysInterval, nightRedutionOn, nightRedutionOff, applyNightRedutionOff, applyNightRedutionOn);
            CheckMemory(aEvent);
        }   // OnOffEventAdd(PROGRAM_ID id, int[] DaysOfWeek, int startingHour, int startingMinute, int endingHour, int endingMinute, int pulseHour, int pulseMinute, int pulseSecond, int pulseHour2, int pulseMinute2, int pulseSecond2, List<int> selectedChannels, int longitudeDegrees, int longitudeMinute, int latitudeDegrees, int latitudeMinute, PAINT_ID sunriseType, TimeSpan sunriseOffset, String sunriseSign, PAINT_ID sunsetType, TimeSpan sunsetOffset, String sunsetSign, TimeSpan timeZone, String timeZoneSign, DateTime dateRangeFrom, DateTime dateRangeTo, int daysInterval, TimeSpan nightRedutionOn, TimeSpan nightRedutionOff, bool applyNightRedutionOff, bool applyNightRedutionOn, DaylightTime dst, string country, string city, string dstConf)

        internal override void PulseEventAdd(PROGRAM_TYPE type, int[] startingDayOfWeek, int startingHour, int startingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, List<int> selectedChannels, int[] holidaySetting)
        {
            // A pulse is a start time plus a duration, passed seconds first (second, minute, hour,
            // day); SaveToFile writes these four as fields 10 to 13 of the record.
            V10Event aEvent = new V10Event(PROGRAM_ID.PULSE, type, false, selectedChannels, startingMinute, startingHour, startingDayOfWeek, durationSecond, durationMinute, durationHour, durationDay, holidaySetting);
            CheckMemory(aEvent);
        }	// PulseEventAdd(PROGRAM_TYPE type, int[] startingDayOfWeek, int startingHour, int startingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, List<int> selectedChannels, int[] holidaySetting)

        internal override void PulseEventAdd(PROGRAM_TYPE type, int startingHour, int startingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList)
        {
            // Same date-range pattern as the on/off overload: the ranges and one shared weekday
            // array are set after construction.
            V10Event aEvent = new V10Event(PROGRAM_ID.PULSE, type, selectedChannels, startingMinute, startingHour, durationSecond, durationMinute, durationHour, durationDay);
            aEvent.dateRange = dtList;
            aEvent.startingWeekday = aEvent.endingWeekday = DaysOfWeek;
            CheckMemory(aEvent);
        }   // PulseEventAdd(PROGRAM_TYPE type, int startingHour, int startingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList)

        internal override void CycleEventAdd(PROGRAM_TYPE type, int[] startingDayOfWeek, int startingHour, int startingMinute, int[] endingDayOfWeek, int endingHour, int endingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, int periodDay, int periodHour, int periodMinute, int periodSecond, List<int> selectedChannels, int[] holidaySetting)
        {
            // A cycle has a start time, an end time, a duration and a period, each passed seconds
            // first; EventFromRecord rebuilds it from fields 10 to 17 in that same order.
            V10Event aEvent = new V10Event(PROGRAM_ID.CYCLE, type, false, selectedChannels, startingMinute, startingHour, startingDayOfWeek, endingMinute, endingHour, endingDayOfWeek, durationSecond, durationMinute, durationHour, durationDay, periodSecond, periodMinute, periodHour, periodDay, holidaySetting);
            CheckMemory(aEvent);
        }	// CycleEventAdd(PROGRAM_TYPE type, int[] startingDayOfWeek, int startingHour, int startingMinute, int[] endingDayOfWeek, int endingHour, int endingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, int periodDay, int periodHour, int periodMinute, int periodSecond, List<int> selectedChannels, int[] holidaySetting)

        internal override void CycleEventAdd(PROGRAM_TYPE type, int startingHour, int startingMinute, int endingHour, int endingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, int periodDay, int periodHour, int periodMinute, int periodSecond, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList)
        {
            // Date-range variant; as in the other overloads, starting and ending weekdays end up
            // as the same array.
            V10Event aEvent = new V10Event(PROGRAM_ID.CYCLE, type, selectedChannels, startingMinute, startingHour, endingMinute, endingHour, durationSecond, durationMinute, durationHour, durationDay, periodSecond, periodMinute, periodHour, periodDay);
            aEvent.dateRange = dtList;
            aEvent.startingWeekday = aEvent.endingWeekday = DaysOfWeek;
            CheckMemory(aEvent);
        }   // CycleEventAdd(PROGRAM_TYPE type, int startingHour, int startingMinute, int endingHour, int endingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, int periodDay, int periodHour, int periodMinute, int periodSecond, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList)

        //==========================================================================================
        internal override string SaveToFile()
        {
            // Builds the whole program text in one string. The first line is the model id with a
            // space added after each comma; LoadFromFile removes spaces from every field it reads,
            // so they only aid reading.
            string strToFile = (Program.usedTimer.modelId).Replace(",", ", ") + Environment.NewLine;
            // priorityPINs needs at least five entries. Indexes 1 and 2 are each written twice,
            // which gives seven computed fields plus one default, so LoadFromFile reads positions
            // 0, 1, 3, 5 and 6 to get the five values back.
            int[] priorityPINs = Program.configMng.priorityValues;
            string priority2DigitsHex = Properties.Settings.Default.PRIORITY_DEFAULT.ToString("X2");
            // Each computed field is 16 minus the priority, in two hex digits: a priority of 5
            // becomes 0B. LoadFromFile applies the same subtraction, which reverses itself, since
            // 16 - 0x0B is 5 again. The third line holds eight copies of the default priority.
            strToFile +=
                ((16 - priorityPINs[0]).ToString("X2")) + ", " +
                ((16 - priorityPINs[1]).ToString("X2")) + ", " +
                ((16 - priorityPINs[1]).ToString("X2")) + ", " +
                ((16 - priorityPINs[2]).ToString("X2")) + ", " +
                ((16 - priorityPINs[2]).ToString("X2")) + ", " +
                ((16 - priorityPINs[3]).ToString("X2")) + ", " +
                ((16 - priorityPINs[4]).ToString("X2")) + ", " +
                priority2DigitsHex + Environment.NewLine +
                priority2DigitsHex + ", " +
                priority2DigitsHex + ", " +
                priority2DigitsHex + ", " +
                priority2DigitsHex + ", " +
                priority2DigitsHex + ", " +
                priority2DigitsHex + ", " +
                priority2DigitsHex + ", " +
                priority2DigitsHex + Environment.NewLine;

            // Mode NONE is stored as 0 and any other mode as its enum value plus 4, in the low
            // three bits of settings field 4. LoadFromFile subtracts 4 again, so a mode of value 1
            // is written as 5 and read back as 1; the sum must fit in three bits to survive that
            // mask.
            byte dstSet = (Program.configMng.DSTSet == ConfigurationManager.DSTMODE.NONE) ? (byte)0x00 : (byte)((byte)Program.configMng.DSTSet+4);
            // The GMT text is parsed with a comma as its decimal separator, the form LoadFromFile
            // produces when it formats the offset with the es-ES culture.
            NumberFormatInfo nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ",";
            nfi.NumberGroupSeparator = ".";
            // Settings line of eight fields: GMT hours times four, DST start day, DST end day,
            // start month in the high nibble and end month in the low one (March to October gives
            // 3A), the DST mode plus 0x80 for 24-hour time and 0x40 for a Monday week start,
            // longitude low and high byte, then latitude. For example, "GMT+5,5" splits to "+5,5",
            // and 5.5 times 4 is 22, written 16; a longitude of 300 gives 2C and 01.
            strToFile += 
                ((byte)((Convert.ToDouble(Program.configMng.gmt.Split('T')[1], nfi)) * 4.0)).ToString("X2") + ", " +
                (Convert.ToByte(Program.configMng.DSTStart.Day)).ToString("X2") + ", " +
                (Convert.ToByte(Program.configMng.DSTEnd.Day)).ToString("X2") + ", " +
                ((byte)((Program.configMng.DSTStart.Month << 4) + Program.configMng.DSTEnd.Month)).ToString("X2") + ", " +
                ((byte)(dstSet + (Program.configMng.timeFormat24h ? 128 : 0) + (DayOfWeek.Monday == Program.configMng.firstDayOfWeek ? 64 : 0))).ToString("X2") + ", " +
                ((byte)(Program.configMng.longitudeDegrees & 0xff)).ToString("X2") + ", " +
                ((byte)((Program.configMng.longitudeDegrees >> 8) & 0xff)).ToString("X2") + ", " +
                Program.configMng.latitudeDegrees.ToString("X2") +
                Environment.NewLine;

            // Weekly and holiday events share one record layout, so one loop writes them both;
            // annual and astro events follow in their own formats.
            List<Event> allTimerEvents = new List<Event>(); 
            allTimerEvents.AddRange(weeklyEvents);
            allTimerEvents.AddRange(holidayEvents);

            // Each element is cast to V10Event, so any other Event subtype in these lists would
            // throw InvalidCastException.
            foreach (V10Event aEvent in allTimerEvents)
            {
                // Bits 2 to 4 hold the type's numeric value minus one, and bit 7 holds the holiday
                // flag. LoadFromFile maps bits 2 to 4 back through its own type switch, so each
                // type written here must land on the code that switch assigns to it.
                byte typePIN7654 = (byte)((((byte)aEvent.type - 1) << 2) + ((aEvent.holiday ? 0x80 : 0x00)));

                // The low two bits hold the program id, matching LoadFromFile's switch on
                // events_arr[0] & 0x03. An id outside these four adds nothing and therefore reads
                // back as ON_OFF.
                switch (aEvent.id)
                {
                    case PROGRAM_ID.ON_OFF:
                        typePIN7654 += 0;
                        break;
                    case PROGRAM_ID.CYCLE:
                        typePIN7654 += 1;
                        break;
                    case PROGRAM_ID.PULSE:
                        typePIN7654 += 2;
                        break;
                    case PROGRAM_ID.OFF:
                        typePIN7654 += 3;
                        break;
                    default:
                        break;
                }

                // Channel n sets bit (n - 1) % 8 of byte (n - 1) / 8, so channels must lie in 1 to
                // 24; channel 10, for instance, sets bit 1 of channels[1], value 02. The bytes are
                // written highest first, so the record's third channel field holds channels 1 to
                // 8.
                byte[] channels = new byte[3];
                foreach (Int32 channel in aEvent.channel)
                {
                    channels[((channel - 1) / (8))] |= (byte)(1 << (((channel - 1)) % (8)));                    
                }

                // Weekday flag i (0 or 1) goes to bit i + 1, which leaves bit 0 free for the
                // annual records below. An eighth flag would shift to bit 8 and fall out of the
                // byte; LoadFromFile sets it again when the other seven are all set, so a full
                // week is stored as FE.
                byte formatedStartingDayOfWeek = 0x00;
                for (int i = 0; i < aEvent.startingWeekday.Length; i++)
                {
                    formatedStartingDayOfWeek |= (byte)(aEvent.startingWeekday[i] << (1+i));
                }

                // Same packing for the ending weekdays, which go in field 4.
                byte formatedEndingDayOfWeek = 0x00;
                for (int i = 0; i < aEvent.endingWeekday.Length; i++)
                {
                    formatedEndingDayOfWeek |= (byte)(aEvent.endingWeekday[i] << (i+1));
                }
                // Field 18 is written as zero in weekly and holiday records.
                byte holidayType = 0x00;

                // Record layout, 24 fields: type and id, three channel bytes, ending weekdays,
                // hour and minute, starting weekdays, hour and minute, pulse second to day, cycle
                // second to day, the zero field, holiday start and end day, both holiday months in
                // one byte with the end month high, then two zero fields. LoadFromFile rebuilds
                // the event from fields 5 to 17 through EventFromRecord, and HOLIDAY events also
                // from fields 19 to 21.
                strToFile +=

                    (typePIN7654).ToString("X2") + ",  " + //pin 1, 8 - 7

                    channels[2].ToString("X2")    + "," + //pin 9 - 16
                    channels[1].ToString("X2")    + "," + //pin 17 - 24
                    channels[0].ToString("X2")    + ",  " + //pin 25 - 32

                    formatedEndingDayOfWeek.ToString("X2")    + "," + //pin 33, 40 - 34
                    aEvent.endingHour.ToString("X2")   + "," + //pin 41, 48 - 42
                    aEvent.endingMinute.ToString("X2") + ",  " + //pin 49, 56 - 50

                    formatedStartingDayOfWeek.ToString("X2") + "," + //pin 57, 64 - 58
                    aEvent.startingHour.ToString("X2")   + "," + //pin 65, 72 - 66
                    aEvent.startingMinute.ToString("X2") + ",  " + //pin 73, 80 - 74

                    aEvent.pulseSecond.ToString("X2")    + "," + //pin 81, 88 - 82
                    aEvent.pulseMinute.ToString("X2")    + "," + //pin 89, 96 - 90 
                    aEvent.pulseHour.ToString("X2")      + "," + //pin 97, 104 - 98
                    aEvent.pulseDay.ToString("X2") + ",  " + //pin 105, 112 - 106

                    aEvent.cycleSecond.ToString("X2") + "," + //pin 113, 120 - 114
                    aEvent.cycleMinute.ToString("X2") + "," + //pin 121, 128 - 122
                    aEvent.cycleHour.ToString("X2")  + "," + //pin 129, 136 - 130
                    aEvent.cycleDay.ToString("X2")   + ",  " + //137, 144 - 138

                    holidayType.ToString("X2")       + ",  " + //145, 152 - 146

                    aEvent.holidayStartingDay.ToString("X2")+ "," +      //pin 153, 160 - 154        
                    aEvent.holidayEndingDay.ToString("X2")+ "," +        //pin 161, 168 - 162
                    aEvent.holidayEndingMonth.ToString("X1")+ aEvent.holidayStartingMonth.ToString("X1")+","+ //pin 169, 176 - 170
                    "00,00";                                        //pin 177, 184 - 178
	
                // Each record ends with a newline, which LoadFromFile's split uses as the row
                // separator.
                strToFile += Environment.NewLine; //new line
            }

            // Annual events produce one record per date range, so an event with an empty dateRange
            // list writes nothing. LoadFromFile merges such records back into one event through
            // EventBelongToAnnualList.
            foreach (V10Event aEvent in annualEvents)
            {
                foreach (DateRange dr in aEvent.dateRange)
                {
                    // Fields 19 to 23 default to "00" and keep that value when a country holiday
                    // finds no entry in the holiday file.
                    string af_day = "00", af_holDays = "00", af_holMonths = "00", af_yearsFrom = "00", af_yearsTo = "00";
                    byte typePIN7654 = 0x00;
                    // Types other than the two annual ones fall back to the single-day code.
                    switch (aEvent.type)
                    {
                        case PROGRAM_TYPE.SINGLEDAY_ANNUAL:
                            // Type code 1 (0x04) marks a single-day annual record and code 2
                            // (0x08) an annual one, the codes LoadFromFile maps back.
                            typePIN7654 = 4;
                            break;
                        case PROGRAM_TYPE.ANNUALLY:
                            typePIN7654 = 8;
                            break;
                        default:
                            typePIN7654 = 4;
                            break;
                    }

                    // Same id encoding in the low two bits as for weekly records.
                    switch (aEvent.id)
                    {
                        case PROGRAM_ID.ON_OFF:
                            typePIN7654 += 0;
                            break;
                        case PROGRAM_ID.CYCLE:
                            typePIN7654 += 1;
                            break;
                        case PROGRAM_ID.PULSE:
                            typePIN7654 += 2;
                            break;
                        case PROGRAM_ID.OFF:
                            typePIN7654 += 3;
                            break;
                        default:
                            break;
                    }

                    // Same channel mask as above; for a fixed-date country holiday the first
                    // written byte is replaced below by the country index.
                    byte[] channels = new byte[3];
                    foreach (Int32 channel in aEvent.channel)
                    {
                        channels[((channel - 1) / (8))] |= (byte)(1 << (((channel - 1)) % (8)));
                    }

                    byte formatedStartingDayOfWeek = 0x00;
                    for (int i = 0; i < aEvent.startingWeekday.Length; i++)
                    {
                        formatedStartingDayOfWeek |= (byte)(aEvent.startingWeekday[i] << (1 + i));
                    }

                    byte formatedEndingDayOfWeek = 0x00;
                    for (int i = 0; i < aEvent.endingWeekday.Length; i++)
                    {
                        formatedEndingDayOfWeek |= (byte)(aEvent.endingWeekday[i] << (i + 1));
                    }

                    // A date range with a country names a holiday from the holiday table; a range
                    // without one is a plain calendar range, handled in the else branch.
                    if (!String.IsNullOrEmpty(dr.country))
                    {
                        // Bit 0 of the ending weekday byte is always clear after the packing
                        // above, so adding 1 sets it. A value of 0 marks a fixed-date holiday and
                        // 1 a floating one, the flag LoadFromFile reads as isFxD.
                        formatedEndingDayOfWeek += (byte)(dr.fixedDay ? 0 : 1);

                        // The country's position in holidayMng goes into the record: into the
                        // first channel field for fixed dates, or into field 23 for floating ones.
                        // The first matching name wins, and if no name matches, both fields stay
                        // as they are.
                        for (int i = 0; i < Program.mainDialog.holidayMng.Count; ++i)
                        {
                            if (Program.mainDialog.holidayMng[i].countryName == dr.country)
                            {
                                if (dr.fixedDay)
                                    channels[2] = Convert.ToByte(i);
                                else
                                    af_yearsTo = i.ToString("X2");
                                break;
                            }
                        }

                        if (dr.fixedDay)
                        {
                            // Bit 6 marks a fixed country holiday, and LoadFromFile then reads the
                            // country index from field 1. Years are stored minus 2000, so 2024
                            // becomes 18; both months share one byte with the end month high, so
                            // March to November gives B3.
                            typePIN7654 |= 0x40;
                            af_day = dr.from.Day.ToString("X2");
                            af_holDays = dr.to.Day.ToString("X2");
                            af_holMonths = dr.to.Month.ToString("X1") + dr.from.Month.ToString("X1");
                            af_yearsFrom = (dr.from.Year - 2000).ToString("X2");
                            af_yearsTo = (dr.to.Year - 2000).ToString("X2");
                        }
                        else
                        {
                            // Bit 7 marks a floating holiday, the same bit LoadFromFile reads as
                            // the holiday flag. The date comes from Holidays_floating.csv, read as
                            // UTF-16 text.
                            typePIN7654 |= 0x80;

                            StreamReader sr = new StreamReader(Program.applicationPath + "Holidays_floating.csv", Encoding.Unicode);
                            String line = sr.ReadLine();
                            // The loop stops after the last line of the table.
                            while (line != null)
                            {
                                // A line matches when it names both the country and the holiday
                                // and holds no "//"; only its first semicolon-separated field is
                                // used.
                                if (line.Contains(dr.country) && !line.Contains(@"//") && line.Contains(dr.holidayName))
                                {
                                    string[] arr2 = (line.Split(';')[0]).Split('-');
                                    // For lines containing "yes", the first field holds three
                                    // numbers joined by '-'. The first number goes to field 20,
                                    // the second to field 19 and the third to field 21: "10-4-2"
                                    // gives 04, 0A and 02, which LoadFromFile joins back into
                                    // "10-4-2".
                                    if (line.Contains("yes"))
                                    {
                                        af_day = (Convert.ToInt32(arr2[1])).ToString("X2");
                                        af_holDays = (Convert.ToInt32(arr2[0])).ToString("X2");
                                        af_holMonths = (Convert.ToInt32(arr2[2])).ToString("X2");
                                        af_yearsFrom = (dr.from.Year - 2000).ToString("X2");
                                    }
                                    else
                                    {
                                        // Otherwise the entry is a signed day count. Bit 0 of the
                                        // starting weekday byte, clear after packing, is set to
                                        // tell LoadFromFile about this form.
                                        formatedStartingDayOfWeek++;

                                        // The text before 'd', with spaces removed, is parsed as a
                                        // signed number and only its low byte is kept: -2 becomes
                                        // FE, which LoadFromFile sign-extends back to -2.
                                        arr2 = (line.Split(';')[0]).Split('d');
                                        arr2[0] = arr2[0].Replace(" ", "");

                                        Int16 daysCountReferredTo = (Convert.ToInt16(arr2[0]));
                                        af_day = (daysCountReferredTo & 0xFF).ToString("X2");
                                        af_yearsFrom = (dr.from.Year - 2000).ToString("X2");
                                    }
                                    // Stops at the first matching line; with no match, the loop
                                    // ends at the end of the file and the fields stay "00".
                                    break;
                                }
                                else
                                    line = sr.ReadLine();
                            }
                            // The holiday file is opened and closed again for each floating range.
                            sr.Close();
                        }
                    }
                    else
                    {
                        // A plain range stores the from and to days, both months, and both years
                        // minus 2000; LoadFromFile turns these back into a DateRange, and equal
                        // from and to values give a single day.
                        af_day = dr.from.Day.ToString("X2");
                        af_holDays = dr.to.Day.ToString("X2");
                        af_holMonths = dr.to.Month.ToString("X1") + dr.from.Month.ToString("X1");
                        af_yearsFrom = (dr.from.Year - 2000).ToString("X2");
                        af_yearsTo = (dr.to.Year - 2000).ToString("X2");
                    }

                    byte holidayType = 0x00;

                    // Same field order as weekly records up to field 18; fields 19 to 23 carry the
                    // date or holiday data chosen above.
                    strToFile += 
                    (typePIN7654).ToString("X2") + ",  " + //pin 1, 8 - 7

                    channels[2].ToString("X2") + "," + //pin 9 - 16
                    channels[1].ToString("X2") + "," + //pin 17 - 24
                    channels[0].ToString("X2") + ",  " + //pin 25 - 32

                    formatedEndingDayOfWeek.ToString("X2") + "," + //pin 33, 40 - 34
                    aEvent.endingHour.ToString("X2") + "," + //pin 41, 48 - 42
                    aEvent.endingMinute.ToString("X2") + ",  " + //pin 49, 56 - 50

                    formatedStartingDayOfWeek.ToString("X2") + "," + //pin 57, 64 - 58
                    aEvent.startingHour.ToString("X2") + "," + //pin 65, 72 - 66
                    aEvent.startingMinute.ToString("X2") + ",  " + //pin 73, 80 - 74

                    aEvent.pulseSecond.ToString("X2") + "," + //pin 81, 88 - 82
                    aEvent.pulseMinute.ToString("X2") + "," + //pin 89, 96 - 90 
                    aEvent.pulseHour.ToString("X2") + "," + //pin 97, 104 - 98
                    aEvent.pulseDay.ToString("X2") + ",  " + //pin 105, 112 - 106

                    aEvent.cycleSecond.ToString("X2") + "," + //pin 113, 120 - 114
                    aEvent.cycleMinute.ToString("X2") + "," + //pin 121, 128 - 122
                    aEvent.cycleHour.ToString("X2") + "," + //pin 129, 136 - 130
                    aEvent.cycleDay.ToString("X2") + ",  " + //137, 144 - 138

                    holidayType.ToString("X2") + ",  " + //145, 152 - 146

                    af_day + ","+
                    af_holDays + "," +      //pin 153, 160 - 154        
                    af_holMonths + "," +        //pin 161, 168 - 162
                    af_yearsFrom + "," + //pin 169, 176 - 170
                    af_yearsTo;
	
                    strToFile += Environment.NewLine; //new line
                }
            }

            // Astro records take their date fields from dateRange[0] alone, so each astro event
            // needs at least one date range when it is saved.
            foreach (V10Event aEvent in astroEvents)
            {
                // Each offset becomes signed minutes by joining the sign text to the minute count:
                // "-" with 1 h 30 min gives "-90". The sign must be "+", "-" or empty for
                // Convert.ToInt16 to parse the result.
                byte offS_min = 0x00, offS_sig = 0x00, offE_min = 0x00, offE_sig = 0x00; string nconfON = "00", dconfON = "00", hconfON = "00", nconfOFF = "00", dconfOFF = "00", hconfOFF = "00";
                Int16 sunOffset = Convert.ToInt16(aEvent.sunriseSign + (aEvent.sunriseOffset.Hours * 60 + aEvent.sunriseOffset.Minutes));
                Int16 sunOffset2 = Convert.ToInt16(aEvent.sunsetSign + (aEvent.sunsetOffset.Hours * 60 + aEvent.sunsetOffset.Minutes));

                // With a sunrise type of ON, the two offsets swap places; LoadFromFile swaps them
                // back when it reads ON in field 18.
                if (aEvent.sunriseType == PAINT_ID.ON)
                {
                    sunOffset = Convert.ToInt16(aEvent.sunsetSign + (aEvent.sunsetOffset.Hours * 60 + aEvent.sunsetOffset.Minutes));
                    sunOffset2 = Convert.ToInt16(aEvent.sunriseSign + (aEvent.sunriseOffset.Hours * 60 + aEvent.sunriseOffset.Minutes));
                }
                // Splits the 16-bit two's-complement value into a low and a high byte: -90 is
                // FFA6, so the low byte is A6 and the high byte FF. LoadFromFile puts them back
                // together as (Int16)(high << 8) + low.
                offS_min = (byte)(((UInt16)(sunOffset) & 0x00ff) >> 0);
                offS_sig = (byte)(((UInt16)(sunOffset) & 0xff00) >> 8);
                offE_min = (byte)(((UInt16)(sunOffset2) & 0x00ff) >> 0);
                offE_sig = (byte)(((UInt16)(sunOffset2) & 0xff00) >> 8);

                // Only the type bits are set, so astro records carry no holiday bit and their id
                // bits are 00.
                byte typePIN7654 = (byte)(((byte)aEvent.type - 1) << 2);

                byte[] channels = new byte[3];
                foreach (Int32 channel in aEvent.channel)
                {
                    channels[((channel - 1) / (8))] |= (byte)(1 << (((channel - 1)) % (8)));
                }

                byte formatedStartingDayOfWeek = 0x00;
                for (int i = 0; i < aEvent.startingWeekday.Length; i++)
                {
                    formatedStartingDayOfWeek |= (byte)(aEvent.startingWeekday[i] << (1 + i));
                }

                byte formatedEndingDayOfWeek = 0x00;
                for (int i = 0; i < aEvent.endingWeekday.Length; i++)
                {
                    formatedEndingDayOfWeek |= (byte)(aEvent.endingWeekday[i] << (i + 1));
                }

                // Fields 10 to 12: when night reduction off applies, field 10 is 0x80 and fields
                // 11 and 12 hold its minutes and hours; otherwise they hold the first pulse's
                // seconds, minutes and hours. LoadFromFile tests bit 7 of field 10 to tell the two
                // cases apart.
                if (aEvent.applyNightRedutionOff)
                {
                    dconfOFF = (128).ToString("X2");
                    nconfOFF = (aEvent.nightRedutionOff.Minutes).ToString("X2");
                    hconfOFF = (aEvent.nightRedutionOff.Hours).ToString("X2");
                }
                else
                {
                    dconfOFF = aEvent.pulseSecond.ToString("X2");
                    nconfOFF = aEvent.pulseMinute.ToString("X2");
                    hconfOFF = aEvent.pulseHour.ToString("X2");
                }

                // Fields 14 to 16 follow the same rule for night reduction on and the second pulse
                // time, with bit 7 of field 14 as the flag.
                if (aEvent.applyNightRedutionOn)
                {
                    dconfON = (128).ToString("X2");
                    nconfON = (aEvent.nightRedutionOn.Minutes).ToString("X2");
                    hconfON = (aEvent.nightRedutionOn.Hours).ToString("X2");
                }
                else
                {
                    dconfON = aEvent.pulseSecond2.ToString("X2");
                    nconfON = aEvent.pulseMinute2.ToString("X2");
                    hconfON = aEvent.pulseHour2.ToString("X2");
                }

                // Field 18 holds the sunrise type in the high nibble and the sunset type in the
                // low one. LoadFromFile keeps only three bits of each, so the types must lie in 0
                // to 7 to come back unchanged.
                string af_pin74 = ((int)(aEvent.sunriseType)).ToString("X1") + ((int)(aEvent.sunsetType)).ToString("X1");
                // Astro layout: fields 5 and 6 and fields 8 and 9 carry the two signed offsets,
                // low byte first; fields 10 to 17 carry the pulse or night-reduction times, with
                // pulseDay in 13 and cycleDay in 17; fields 19 to 23 carry the first date range in
                // the same form as a plain annual range.
                strToFile +=
                (typePIN7654).ToString("X2") + ",  " + //pin 1, 8 - 7

                channels[2].ToString("X2") + "," + //pin 9 - 16
                channels[1].ToString("X2") + "," + //pin 17 - 24
                channels[0].ToString("X2") + ",  " + //pin 25 - 32

                    /*PRIMER CONJUNTO*/
                (formatedEndingDayOfWeek.ToString("X2")) + "," + //pin 33, 40 - 34
                (offS_min).ToString("X2") + "," + //pin 41, 48 - 42
                (offS_sig).ToString("X2") + ",  " + //pin 49, 56 - 50

                /*SEGUNDO CONJUNTO*/
                (formatedStartingDayOfWeek.ToString("X2")) + "," + //pin 57, 64 - 58
                (offE_min).ToString("X2") + "," + //pin 65, 72 - 66
                (offE_sig).ToString("X2") + ",  " + //pin 73, 80 - 74

                /*TERCER CONJUNTO*/
                dconfOFF + "," + //pin 81, 88 - 82
                nconfOFF + "," + //pin 89, 96 - 90 
                hconfOFF + "," + //pin 97, 104 - 98
                aEvent.pulseDay.ToString("X2") + ",  " + //pin 105, 112 - 106

                /*CUARTO CONJUNTO*/
                dconfON + "," + //pin 113, 120 - 114
                nconfON + "," + //pin 121, 128 - 122
                hconfON + "," + //pin 129, 136 - 130
                aEvent.cycleDay.ToString("X2") + ",  " + //137, 144 - 138

                af_pin74 + ",  " + //145, 152 - 146

                /*QUINTO CONJUNTO*/
                aEvent.dateRange[0].from.Day.ToString("X2") + "," +      //pin 153, 160 - 154        
                aEvent.dateRange[0].to.Day.ToString("X2") + "," +        //pin 161, 168 - 162
                aEvent.dateRange[0].to.Month.ToString("X1") + aEvent.dateRange[0].from.Month.ToString("X1") + "," + //pin 169, 176 - 170
                (aEvent.dateRange[0].from.Year - 2000).ToString("X2") + "," + //pin 177, 184 - 178
                (aEvent.dateRange[0].to.Year - 2000).ToString("X2");

                strToFile += Environment.NewLine; //new line
            }
            // Every line, header or record, ends with Environment.NewLine.
            return strToFile;
        }
        internal override void LoadFromFile(ref String fileName, bool taxxiFile, bool migrating)
        {
            // Declared outside the try so that the code after the catch blocks can close whatever
            // is still open.
            StreamReader sr = null;
            SessionWriter wr = null;
            try
            {
                // Raw text input is first rewritten as a session file; otherwise fileName must
                // already name a session XML file.
                if (taxxiFile || migrating)
                {
                    // After spaces are removed, a taxxi line starts with 8 characters that are
                    // skipped. The 23 characters that follow are eight two-digit hex fields with
                    // seven commas between them. In migrating files the fields start at position
                    // 0.
                    int iniIDX = !taxxiFile ? 0 : 8, strLen = 23;
                    String lineReaded = string.Empty;
                    sr = new StreamReader(fileName);
                    // fileName is a ref parameter, so the caller now holds the path of the
                    // generated session file, the same path that is loaded as XML further down.
                    fileName = Program.localApplicationPath + programDataFile;
                    wr = new SessionWriter(fileName, Properties.Settings.Default.XMLVERSION);
                    //Identificador del Timer
                    String ID = sr.ReadLine().Replace(" ", "").Substring(iniIDX, 8);
                    //Prioridades
                    String priorities1 = sr.ReadLine().Replace(" ", "").Substring(iniIDX, strLen);
                    // Each header line must still hold iniIDX plus the requested length after its
                    // spaces are removed; otherwise Substring throws and the general catch ends
                    // the load.
                    String priorities2 = sr.ReadLine().Replace(" ", "").Substring(iniIDX, strLen);
                    // The two priority lines give sixteen fields, of which only positions 0 to 6
                    // are read below.
                    string[] prtxatr = (priorities1 + "," + priorities2).Split(',');
                    // The default priority with a leading comma, used to pad the table.
                    string prt = "," + (Properties.Settings.Default.PRIORITY_DEFAULT).ToString("X2");

                    // Five priorities come back from positions 0, 1, 3, 5 and 6 by the same
                    // 16-minus step SaveToFile used, so 0B gives 05. Eleven default entries
                    // follow, making sixteen in all.
                    wr.WriteEntry(Welnodex.Session.ELEMENT_IDX.PRIORITYTABLE, ((16 - int.Parse(prtxatr[0], NumberStyles.HexNumber)).ToString("X2") + "," +
                                                                      (16 - int.Parse(prtxatr[1], NumberStyles.HexNumber)).ToString("X2") + "," +
                                                                      (16 - int.Parse(prtxatr[3], NumberStyles.HexNumber)).ToString("X2") + "," +
                                                                      (16 - int.Parse(prtxatr[5], NumberStyles.HexNumber)).ToString("X2") + "," +
                                                                      (16 - int.Parse(prtxatr[6], NumberStyles.HexNumber)).ToString("X2") + prt + prt + prt + prt + prt +
                                                                       prt + prt + prt + prt + prt + prt));
                    //Configuración
                    String tmpStr = sr.ReadLine().Replace(" ", "").Substring(iniIDX, strLen);
                    // The settings fields, in the order SaveToFile writes them.
                    string[] settings = tmpStr.Split(',');
                    for (int idx = 0; idx < settings.Length; idx++)
                        settings[idx] = settings[idx].Replace(" ", "");
                    // Bit 7 of field 4 is the 24-hour flag. With field 4 = C5, for example, this
                    // gives True, bit 6 gives a Monday week start, and the low three bits, 5, give
                    // DST type 01.
                    wr.WriteEntry("time format: True->24h; False->am/pm", Welnodex.Session.ELEMENT_IDX.TF,
                        (0 < (Convert.ToInt32(settings[4], 16) & 0x80)).ToString()); //24h

                    NumberFormatInfo nfi = new NumberFormatInfo();
                    nfi.NumberDecimalSeparator = ",";
                    nfi.NumberGroupSeparator = ".";
                    // Field 0 is read as a signed byte and divided by four: EC gives -20 and
                    // "GMT-5", and 16 gives 22 and "GMT+5,5". The plus sign is added only when the
                    // number has no minus, and es-ES formatting writes fractions with a comma, the
                    // form SaveToFile parses.
                    double gmt = Convert.ToSByte(settings[0], 16) / 4.0d;
                    wr.WriteEntry(Welnodex.Session.ELEMENT_IDX.TZ, "GMT" + (gmt.ToString().Contains("-") ? "" : "+") + gmt.ToString(new CultureInfo("es-ES")));
                    //Daylight saving time
                    String dlhTmInit = (((Convert.ToInt32(settings[4], 16) & 7) != 0) ? (((Convert.ToInt32(settings[4], 16) & 7) - 4)).ToString("X2") : ((4).ToString("X2")));
                    // The high nibble of field 3 is the start month and its low nibble the end
                    // month, field 1 is the start day and field 2 the end day; 3A yields months 03
                    // and 0A.
                    wr.WriteEntry("Dayligth Saving Time: Type,StartMonth,StartDay,EndMonth,EndDay", Welnodex.Session.ELEMENT_IDX.DST, dlhTmInit + "," +
                        ((Convert.ToInt32(settings[3], 16) & 240) >> 4).ToString("X2") + "," +
                        (Convert.ToInt32(settings[1], 16)).ToString("X2") + "," +
                        (Convert.ToInt32(settings[3], 16) & 0x0f).ToString("X2") + "," +
                        (Convert.ToInt32(settings[2], 16)).ToString("X2")
                        );
                    // Bit 6 selects DayOfWeek 1 (Monday) instead of 0 (Sunday), and the entry
                    // stores the day's name.
                    wr.WriteEntry(Welnodex.Session.ELEMENT_IDX.FDOW, ((DayOfWeek)(((0 < (Convert.ToInt32(settings[4], 16) & 0x40)) ? 1 : 0))).ToString());
                    // Longitude is rebuilt as the low byte plus the high byte shifted left by 8:
                    // 2C and 01 give 012C.
                    wr.WriteEntry(Welnodex.Session.ELEMENT_IDX.LONGITUDE, (((Int16)((Convert.ToInt16(settings[5], 16) + (Convert.ToInt16(settings[6], 16) << 8)))).ToString("X4") + ",00"));
                    // Latitude passes through a signed byte and back, so its two hex digits stay
                    // as they were.
                    wr.WriteEntry(Welnodex.Session.ELEMENT_IDX.LATITUDE, (((byte)(Convert.ToSByte(settings[7], 16))).ToString("X2") + ",00"));

                    string line = string.Empty;
                    // Reading stops at the first empty line or at the end of the file.
                    while (!string.IsNullOrEmpty(lineReaded = sr.ReadLine()))
                    {
                        // A taxxi event spans three source lines of eight fields each, joined with
                        // commas into one 24-field row. If the file ends inside a group, the
                        // partial row gets no newline and is skipped at parse time, because it has
                        // fewer than 24 fields.
                        if (taxxiFile)
                        {
                            line += (lineReaded.Replace(" ", "").Substring(iniIDX, strLen) + ",");
                            lineReaded = sr.ReadLine();
                            if (string.IsNullOrEmpty(lineReaded))
                                break;

                            line += (lineReaded.Replace(" ", "").Substring(iniIDX, strLen) + ",");
                            lineReaded = sr.ReadLine();
                            if (string.IsNullOrEmpty(lineReaded))
                                break;

                            line += (lineReaded.Replace(" ", "").Substring(iniIDX, strLen) + Environment.NewLine);
                        }
                        else
                            line += (lineReaded.Replace(" ", "") + Environment.NewLine);
                    }
                    // The EVENTS entry repeats the header lines before the records. The parser
                    // below skips them, since none of these lines has the 24 fields a record
                    // needs.
                    wr.WriteEntry(Welnodex.Session.ELEMENT_IDX.EVENTS, 
                        ID + Environment.NewLine +
                        priorities1 + Environment.NewLine + priorities2 + Environment.NewLine +
                        tmpStr + Environment.NewLine + line);
                    // The writer is closed before XmlDocument.Load below opens the same file.
                    wr.Close();
                    sr.Close();
                }
                
                // Get all timer events
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the loader fetches no external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);
                // Only the first EVENTS element is read. If none exists, the node list returns
                // null, and the exception that follows goes to the general handler.
                String events = xmlDoc.GetElementsByTagName(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.EVENTS))[0].InnerText;

                // Split the events into rows
                String[] evArr = events.Split(new String[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // extensions keeps the highest channel seen over all events, so the extension
                // count follows the highest channel of the whole program.
                int extensions = 0;
                foreach (String line in evArr)
                {
                    // Convert each hex string into a integer
                    var tmp = line.Split(',');
                    // Event information is lost if not using LENGTH_EVENT bytes
                    if (LENGTH_EVENT == tmp.Length)
                    {
                        int[] events_arr = new int[tmp.Length];
                        for (int i = 0; i < tmp.Length; i++)
                        {
                            // A field that is not valid hex throws, which ends the whole load at
                            // that row; events added before it stay.
                            events_arr[i] = Convert.ToInt32(tmp[i].Replace(" ", ""), 16);
                        }
                        // Get the event ID
                        PROGRAM_ID id = PROGRAM_ID.NONE;
                        // The low two bits choose the id; all four values are covered, so id never
                        // stays NONE.
                        switch (events_arr[0] & 0x03)
                        {
                            case 0: id = PROGRAM_ID.ON_OFF; break;
                            case 1: id = PROGRAM_ID.CYCLE; break;
                            case 2: id = PROGRAM_ID.PULSE; break;
                            case 3: id = PROGRAM_ID.OFF; break;
                        }
                        // Get the event type
                        PROGRAM_TYPE type = PROGRAM_TYPE.FIRST_TYPE;
                        // Bits 2 to 4 give the type code; codes 5 to 7 leave type at FIRST_TYPE.
                        switch ((events_arr[0] >> 2) & 0x07)
                        {
                            case 0: type = PROGRAM_TYPE.WEEKLY; break;
                            case 1: type = PROGRAM_TYPE.SINGLEDAY_ANNUAL; break;
                            case 2: type = PROGRAM_TYPE.ANNUALLY; break;
                            case 3: type = PROGRAM_TYPE.ASTRO; break;
                            case 4: type = PROGRAM_TYPE.HOLIDAY; break;
                        }
                        // Get timer settings (PROGRAM_SETTINGS)
                        bool holiday = (0x80 == (events_arr[0] & 0x80));

                        List<int> channelList = new List<int>();
                        for (int i = 1; i <= 24; i++)
                        {
                            // Channels 1 to 8 come from field 3, 9 to 16 from field 2 and 17 to 24
                            // from field 1, the reverse of the byte order in which SaveToFile
                            // writes them; field 3 = 05 gives channels 1 and 3.
                            int byteNumber = 2 - ((i - 1) / (8));
                            int shift = ((i - 1) % (8));
                            int bit = (1 << shift);
                            // Byte 1 (channels 17-24) is skipped only on the records that hold a
                            // country index there instead of a channel mask: the annual country
                            // holidays read below, where SaveToFile writes the index in
                            // channels[2].
                            if ((byteNumber != 0 || !(64 == (events_arr[0] & 0x40) || events_arr[22] == 254)) && bit == (events_arr[1 + byteNumber] & bit))
                            {
                                channelList.Add(i);
                                extensions = i > extensions ? i : extensions;
                            }
                        }
                        // Rounds the highest used channel up to an even number. For example, 7
                        // becomes 8. The extension count then becomes (highest - base channels) /
                        // 2, and 0 when only base channels are used.
                        extensions = extensions % 2 == 0 ? extensions : extensions + 1;
                        Program.usedTimer.extentions = Math.Max(0, (extensions - Program.usedTimer.channels) / 2);

                        int c = 0;
                        // Eight weekday flags are read from bits 1 to 8 of field 7. Bit 8 never
                        // appears in a byte, so the loop finds at most seven.
                        int[] startingWeekday = new int[8];
                        for (int i = 0; i < startingWeekday.Length; i++)
                        {
                            startingWeekday[i] = (0 < (events_arr[7] & (1 << (i + 1)))) ? 1 : 0;
                            if (1 == startingWeekday[i])
                                c++;
                        }
                        // When all seven readable flags are set, the eighth is set too, restoring
                        // the flag SaveToFile could not store; FE thus yields eight ones.
                        if (c == startingWeekday.Length - 1)
                            startingWeekday[startingWeekday.Length - 1] = 1;

                        c = 0;
                        // Same decoding for the ending weekdays in field 4. Bit 0 of that field,
                        // used by annual country holidays, is ignored here.
                        int[] endingWeekday = new int[8];
                        for (int i = 0; i < endingWeekday.Length; i++)
                        {
                            endingWeekday[i] = (0 < (events_arr[4] & (1 << (i + 1)))) ? 1 : 0;
                            if (1 == endingWeekday[i])
                                c++;
                        }
                        if (c == endingWeekday.Length - 1)
                            endingWeekday[endingWeekday.Length - 1] = 1;

                        // Add event reading from file
                        V10Event ev = null;
                        V10Event new_ev = null;
                        switch (type)
                        {
                            case PROGRAM_TYPE.WEEKLY:
                                // EventFromRecord handles every id the switch above can produce,
                                // so new_ev is always set here.
                                new_ev = EventFromRecord(events_arr, id, type, channelList, new_ev);
                                new_ev.holiday = holiday;
                                new_ev.startingWeekday = startingWeekday;
                                new_ev.endingWeekday = endingWeekday;
                                break;
                            case PROGRAM_TYPE.SINGLEDAY_ANNUAL:
                            case PROGRAM_TYPE.ANNUALLY:
                                new_ev = EventFromRecord(events_arr, id, type, channelList, new_ev);
                                new_ev.startingWeekday = startingWeekday;
                                new_ev.endingWeekday = endingWeekday;
                                // Annual records with the same timing, weekdays and channels are
                                // merged into the event that already exists. Added ranges then
                                // increase memorySize by hand, because CheckMemory is skipped for
                                // merged events.
                                ev = (V10Event)EventBelongToAnnualList(new_ev);
                                // From here on, ranges are added to the existing event, and the
                                // newly built copy is dropped.
                                if(ev != null)
                                    new_ev = ev;

                                // A holiday-flagged annual record is a floating country holiday as
                                // SaveToFile writes it; the country index is in field 23.
                                if (holiday)
                                {
                                    string country = Program.mainDialog.holidayMng[events_arr[23]].countryName;
                                    // Bit 0 of field 4 clear means a fixed date; bit 0 of field 7
                                    // set means the date is given as a signed day count.
                                    bool isFxD = (0 == (events_arr[4] & 0x01));
                                    bool isAdFloating = (0 < (events_arr[7] & 0x01));

                                    if (isFxD)
                                    {
                                        string holidayName = string.Empty;
                                        // The year is field 22 plus 2000, the month the low nibble
                                        // of field 21 and the day field 19; an impossible date
                                        // throws and ends the load.
                                        DateTime ft_dr = new DateTime(2000 + events_arr[22], events_arr[21] & 0xf, events_arr[19]);
                                        // The first holiday of the country with that month and day
                                        // that is not yet in the event's ranges is added.
                                        foreach (HolidayCalculation hc in Program.mainDialog.holidayMng[events_arr[23]].holydays)
                                        {
                                            if (hc.Month == ft_dr.Month && hc.Day == ft_dr.Day)
                                            {
                                                DateRange dr = new DateRange(ft_dr, ft_dr, true, country, hc.Name, true);
                                                if (!ContainsDateRange(dr, new_ev.dateRange))
                                                {
                                                    new_ev.dateRange.Add(dr);
                                                    if (ev != null)
                                                        memorySize += 1;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // day_hd is the text looked up in Holidays_floating.csv.
                                        // For a plain date it joins fields 20, 19 and 21 in
                                        // decimal, so 0A, 04 and 02 give "10-4-2", the text
                                        // SaveToFile split; for a day count it is built below.
                                        string day_hd = string.Empty;
                                        string holydayName = string.Empty;
                                        if (isAdFloating)
                                        {
                                            // Field 19 is sign-extended to 16 bits: FE becomes the
                                            // bytes FE and FF, read as -2, which gives "- 2"; 0A
                                            // gives "+ 10". These strings are what the holiday
                                            // file is searched for.
                                            Byte[] domingoIndexB = { Convert.ToByte(events_arr[19]), Convert.ToByte(((events_arr[19]) > 127 ? 0xff : 0x00)) };
                                            Int16 domingoIndexS = BitConverter.ToInt16(domingoIndexB, 0);
                                            day_hd = (0 < domingoIndexS) ? "+ " + domingoIndexS : "- " + (Math.Abs(domingoIndexS));
                                            string[] tmp_day_hd = day_hd.Split(' ');
                                            // Only a count of 0 is reduced to its number without
                                            // the sign; counts like 10 or -20 keep it for matching.
                                            day_hd = (0 == domingoIndexS) ? tmp_day_hd[1] : day_hd;
                                        }
                                        else
                                            day_hd = events_arr[20].ToString() + '-' + events_arr[19].ToString() + '-' + events_arr[21].ToString();
                                        
                                        // The first line that holds the country and day_hd and no
                                        // "//" supplies the holiday name from its fourth semicolon
                                        // field.
                                        StreamReader str = new StreamReader(Program.applicationPath + "Holidays_floating.csv", Encoding.Unicode);
                                        string fline = str.ReadLine();
                                        while (fline != null)
                                        {
                                            if (fline.Contains(country) && !fline.Contains(@"//") && fline.Contains(day_hd))
                                            {
                                                holydayName = fline.Split(';')[3];
                                                break;
                                            }
                                            else
                                                fline = str.ReadLine();
                                        }
                                        str.Close();

                                        // Called with the record's year before the holiday list is
                                        // read; the range is then built from the matching
                                        // holiday's own year, month and day.
                                        Program.mainDialog.SetUpHolidays(2000 + events_arr[22]);
                                        foreach (HolidayCalculation hc in Program.mainDialog.holidayMng[events_arr[23]].holydays)
                                        {
                                            if (hc.Name == holydayName)
                                            {
                                                DateTime adfloatTime = new DateTime(hc.Year, hc.Month, hc.Day);
                                                DateRange dr = new DateRange(adfloatTime, adfloatTime, country, hc.Name, true);
                                                if (!ContainsDateRange(dr, new_ev.dateRange))
                                                {
                                                    new_ev.dateRange.Add(dr);
                                                    if (ev != null)
                                                        memorySize += 1;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A plain annual record is used only when both months are at
                                    // most 12 and both days are below 32; otherwise the event goes
                                    // on without a range from this row.
                                    if ((events_arr[21] & 0x0f) <= 12 && (events_arr[21] & 0xf0) >>4 <= 12 && events_arr[19] < 32 && events_arr[20] < 32) //month and day, min 0x00, max 0x0f
                                    {
                                        // Bit 6 marks a fixed country holiday as SaveToFile writes
                                        // it, with the country index in field 1. The date takes
                                        // the current year, and the first holiday with that month
                                        // and day that is not yet present is added.
                                        if (64 == (events_arr[0] & 0x40) || events_arr[22] == 254)
                                        {
                                            string countryName = Program.mainDialog.holidayMng[events_arr[1]].countryName;
                                            DateTime day = new DateTime(DateTime.Now.Year, events_arr[21] & 0xf, events_arr[19]);
                                            foreach (HolidayCalculation hc in Program.mainDialog.holidayMng[events_arr[1]].holydays)
                                            {
                                                if (hc.Month == day.Month && hc.Day == day.Day)
                                                {
                                                    DateRange dr = new DateRange(day, day, true, countryName, hc.Name, true);
                                                    if (!ContainsDateRange(dr, new_ev.dateRange))
                                                    {
                                                        new_ev.dateRange.Add(dr);
                                                        if (ev != null)
                                                            memorySize += 1;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A plain range starts at year field 22, the
                                            // low-nibble month and day field 19, and ends at year
                                            // field 23, the high-nibble month and day field 20.
                                            DateTime yF = new DateTime(2000 + events_arr[22], events_arr[21] & 0xf, events_arr[19]);
                                            // If any part of the end differs from the start, the
                                            // record is a range, and it is added unless an equal
                                            // range already exists.
                                            if (events_arr[22] != events_arr[23] || events_arr[21] >> 4  != (events_arr[21] & 0xf) || events_arr[19] != events_arr[20])
                                            {
                                                
                                                DateTime yT = new DateTime(2000 + events_arr[23], events_arr[21] >> 4, events_arr[20]);
                                                if (!ContainsDateRange(new DateRange(yF, yT), new_ev.dateRange))
                                                {
                                                    new_ev.dateRange.Add(new DateRange(yF, yT));
                                                    if (ev != null)
                                                        memorySize += 1;
                                                }
                                            }
                                            else if (!ContainsDateRange(new DateRange(yF, yF), new_ev.dateRange))
                                            {
                                                // A single day is also skipped when it falls inside
                                                // a multi-day range already on the event: with 1 to
                                                // 10 May present, a record for 5 May adds nothing.
                                                bool contains = false;
                                                foreach (DateRange dr in new_ev.dateRange)
                                                {
                                                    if (dr.from != dr.to)
                                                    {
                                                        for (DateTime i = dr.from; i <= dr.to; i = i.AddDays(1))
                                                            if (yF == i)
                                                            {
                                                                contains = true;
                                                                break;
                                                            }
                                                    }
                                                    if (contains)
                                                        break;
                                                }
                                                if (!contains)
                                                {
                                                    new_ev.dateRange.Add(new DateRange(yF, yF));
                                                    if (ev != null)
                                                        memorySize += 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case PROGRAM_TYPE.ASTRO:

                                // Bit 7 of fields 10 and 14 flags night reduction, as SaveToFile
                                // sets it.
                                bool c_s = (0 < ((events_arr[10] & 0x80))), c_so = (0 < (events_arr[14] & 0x80));
                                // Offsets are rebuilt as signed minutes from the high and low
                                // byte, then split into hours and minutes by magnitude: FF and A6
                                // give -90, which becomes 1 hour 30 minutes with the sign "-".
                                Int16 ssOff = (Int16)(Math.Abs(((Int16)(events_arr[6] << 8) + events_arr[5]) / 60)),
                                      ssOffM = (Int16)(Math.Abs(((Int16)(events_arr[6] << 8) + events_arr[5]) % 60)),
                                      ssOff2 = (Int16)(Math.Abs(((Int16)(events_arr[9] << 8) + events_arr[8]) / 60)),
                                      ssOff2M = (Int16)(Math.Abs(((Int16)(events_arr[9] << 8) + events_arr[8]) % 60));
                                // An offset and its sign are taken only when bits 4 and 5 of field
                                // 18 (bits 0 and 1 for the second offset) are nonzero; otherwise
                                // the offset is zero with "+".
                                TimeSpan offsetS = (((events_arr[18] & 0x30) >> 4) != 0x00) ? new TimeSpan(ssOff, ssOffM, 0) : new TimeSpan(0, 0, 0);
                                TimeSpan offsetS2 = ((events_arr[18] & 0x03) != 0x00) ? new TimeSpan(ssOff2, ssOff2M, 0) : new TimeSpan(0, 0, 0);
                                string signPos = (((events_arr[18] & 0x30) >> 4) != 0x00) ? ((((Int16)(events_arr[6] << 8) + events_arr[5]) >= 0) ? "+" : "-") : "+";
                                string signPos2 = ((events_arr[18] & 0x03) != 0x00) ? ((((Int16)(events_arr[9] << 8) + events_arr[8]) >= 0) ? "+" : "-") : "+";
                                // For a sunrise type of ON, SaveToFile writes the sunset offset
                                // first and the sunrise offset second; each goes back to its side.
                                if (PAINT_ID.ON == (PAINT_ID)((events_arr[18] & 0x70) >> 4))
                                {
                                    offsetS = new TimeSpan(ssOff2, ssOff2M, 0);
                                    signPos = (((Int16)(events_arr[9] << 8) + events_arr[8]) >= 0) ? "+" : "-";
                                    offsetS2 = ((events_arr[18] & 0x03) != 0x00) ? new TimeSpan(ssOff, ssOffM, 0) : new TimeSpan(0, 0, 0);
                                    signPos2 = ((events_arr[18] & 0x03) != 0x00) ? ((((Int16)(events_arr[6] << 8) + events_arr[5]) >= 0) ? "+" : "-") : "+";
                                }

                                // The date range comes from fields 19 to 23 in the plain-range
                                // layout.
                                DateTime ct_dr = new DateTime(2000 + events_arr[22], events_arr[21] & 0xf, events_arr[19]);
                                DateTime ct_dr2 = new DateTime(2000 + events_arr[23], events_arr[21] >> 4, events_arr[20]);
                                // The night-reduction times use the hours in fields 16 and 12 and
                                // the minutes in 15 and 11, and are set only when their flag bit
                                // is on. In the constructor call, nredOff, nredOn, c_s and c_so
                                // sit where OnOffEventAdd passes nightRedutionOn,
                                // nightRedutionOff, applyNightRedutionOff and
                                // applyNightRedutionOn, so fields 10 to 12 go back to the off side
                                // they were written from.
                                TimeSpan nredOff = c_so ? new TimeSpan((events_arr[16]), Math.Abs(events_arr[15]), 0) : new TimeSpan(0, 0, 0);
                                TimeSpan nredOn = c_s ? new TimeSpan((events_arr[12]), Math.Abs(events_arr[11]), 0) : new TimeSpan(0, 0, 0);
                                // When the type bits equal 3, fields 10 to 12 and 14 to 16 are
                                // also read as pulse times, with bit 7 masked off the seconds, and
                                // passed in the pulse positions.
                                TimeSpan dconfON = (0x03 == ((events_arr[18] & 0x30) >> 4)) ? new TimeSpan((events_arr[12]), (events_arr[11]), (events_arr[10] & 0x7f)) : new TimeSpan(0, 0, 0);
                                TimeSpan dconfOFF = (0x03 == (events_arr[18] & 0x03)) ? new TimeSpan((events_arr[16]), (events_arr[15]), (events_arr[14] & 0x7f)) : new TimeSpan(0, 0, 0);

                                // The interval is passed as 0, and the nibbles of field 18 give
                                // the sunrise and sunset types.
                                new_ev = new V10Event(id, type, startingWeekday, events_arr[8], events_arr[9], events_arr[5], events_arr[6],
                                    dconfON.Hours, dconfON.Minutes, dconfON.Seconds, dconfOFF.Hours, dconfOFF.Minutes, dconfOFF.Seconds,
                                    channelList, (PAINT_ID)((events_arr[18] & 0x70)>>4), offsetS, signPos, (PAINT_ID)((events_arr[18] & 0x07)), offsetS2, signPos2,
                                    ct_dr, ct_dr2, 0, nredOff, nredOn, c_s, c_so);
                                break;
                            case PROGRAM_TYPE.HOLIDAY:
                                // HOLIDAY records get their holiday days back from fields 19 and
                                // 20 and both months from field 21, the weekly layout SaveToFile
                                // writes.
                                new_ev = EventFromRecord(events_arr, id, type, channelList, new_ev);
                                new_ev.holiday = holiday;
                                new_ev.startingWeekday = startingWeekday;
                                new_ev.endingWeekday = endingWeekday;
                                new_ev.holidayStartingDay = events_arr[19];
                                new_ev.holidayEndingDay = events_arr[20];
                                new_ev.holidayStartingMonth = events_arr[21] & 0xf;
                                new_ev.holidayEndingMonth = (events_arr[21] & 0xf0) >> 4;
                                break;
                        }
                        // Only a type code outside the handled cases leaves new_ev null, so such a
                        // row is logged and skipped; merged annual records do not go through
                        // CheckMemory.
                        if (new_ev == null)
                            Program.errorMng.WriteLog("TopTimer.LoadFromFile: unknown event " + ((byte)id).ToString("X2") + "(" + line + ")");
                        else if(ev == null)
                            CheckMemory(new_ev);
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // Loading stops at the row that raised the exception. The message shows the timer
                // name and its maximum program count between two comma-separated parts of the
                // language text.
                MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + ": " + Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any other failure is shown and logged; events added before it stay in the lists.
                MessageBox.Show(ex.ToString(), Program.languageMng.messages_InsertingNewEvent);
                Program.errorMng.WriteLog(ex.ToString());
            }

            // Closes the reader if an exception skipped the close inside the try. The session
            // writer's file is then released without ending its document, so the caller still
            // finds it unreadable.
            if (sr != null)
                sr.Close();
            if (wr != null && WriteState.Closed != wr.WriteState)
                wr.BaseStream.Close();
        }   // LoadFromFile(ref String fileName, bool taxxiFile, bool migrating)

        /// <summary>
        /// Two ranges count as equal when country, holiday name, start and end all match; other
        /// DateRange fields are not compared.
        /// </summary>
        private bool ContainsDateRange(DateRange dr, List<DateRange> ListOfdays)
        {
            foreach (DateRange obj in ListOfdays)
                if (dr.country == obj.country && dr.from == obj.from && dr.holidayName == obj.holidayName && dr.to == obj.to)
                    return true;
            return false;
        }

        /// <summary>
        /// The start minute and hour come from fields 9 and 8, the end minute and hour from 6 and
        /// 5; the pulse values come from fields 10 to 13, and a cycle's period from 14 to 17,
        /// seconds first. The event passed in is returned unchanged only for an id outside the four
        /// cases.
        /// </summary>
        private static V10Event EventFromRecord(int[] intBytes, PROGRAM_ID id, PROGRAM_TYPE type, List<int> channelList, V10Event e)
        {
            switch (id)
            {
                case PROGRAM_ID.ON_OFF:
                    // ON_OFF and OFF share one constructor and field layout; they differ only in
                    // the stored id.
                    e = new V10Event(id, type, channelList, intBytes[9], intBytes[8], intBytes[6], intBytes[5]);
                    break;
                case PROGRAM_ID.PULSE:
                    // A pulse record has no end time, so fields 5 and 6 are not read.
                    e = new V10Event(id, type, channelList, intBytes[9], intBytes[8], intBytes[10], intBytes[11], intBytes[12], intBytes[13]);
                    break;
                case PROGRAM_ID.CYCLE:
                        e = new V10Event(id, type, channelList, intBytes[9], intBytes[8], intBytes[6], intBytes[5], intBytes[10], intBytes[11], intBytes[12], intBytes[13], intBytes[14], intBytes[15], intBytes[16], intBytes[17]);
                    break;
                case PROGRAM_ID.OFF:
                    e = new V10Event(id, type, channelList, intBytes[9], intBytes[8], intBytes[6], intBytes[5]);
                    break;
            }
            return e;
        }

        /// <summary>
        /// Returns an annual event with the same type, id, times, pulse and cycle durations, the
        /// same starting and ending weekdays, and the same channels in the same order.
        /// </summary>
        private Event EventBelongToAnnualList(Event aevent)
        {
            int numberOfChannelsEquals = 0;
            // Only annualEvents is searched, and the first match is returned.
            foreach (Event ev in annualEvents)
            {
                if (ev.type == aevent.type)
                    if (ev.startingHour == aevent.startingHour)
                        if (ev.startingMinute == aevent.startingMinute)
                            if (ev.endingHour == aevent.endingHour)
                                if (ev.endingMinute == aevent.endingMinute)
                                    if (ev.pulseMinute == aevent.pulseMinute)
                                        if (ev.pulseSecond == aevent.pulseSecond)
                                            if (ev.cycleMinute == aevent.cycleMinute)
                                                if (ev.cycleSecond == aevent.cycleSecond)
                                                    if (ev.id == aevent.id && ev.channel.Count == aevent.channel.Count &&
                                                        ev.startingWeekday.SequenceEqual(aevent.startingWeekday) && ev.endingWeekday.SequenceEqual(aevent.endingWeekday) &&
                                                        ev.pulseDay == aevent.pulseDay && ev.pulseHour == aevent.pulseHour && ev.cycleDay == aevent.cycleDay && ev.cycleHour == aevent.cycleHour)
                                                    {
                                                        // The counter is reset for each candidate. The
                                                        // channel lists already have equal length, so
                                                        // indexing aevent.channel with i stays in range.
                                                        numberOfChannelsEquals = 0;
                                                        for (int i = 0; i < ev.channel.Count; ++i)
                                                        {
                                                            if (ev.channel[i] == aevent.channel[i])
                                                                numberOfChannelsEquals++;
                                                        }
                                                        // Every position must match, so the same channels in
                                                        // a different order do not count as the same event.
                                                        if (numberOfChannelsEquals == ev.channel.Count)
                                                            return ev;
                                                    }
            }
            return null;
        }
    }
}
