/*
 * Turns the timer's event lists into hex text records and reads such records back into events. The
 * add methods package their arguments into a TopTimerEvent and hand it to the inherited
 * CheckMemory. SaveToFile writes a model line and priority lines, then records for the weekly,
 * holiday, annual, astronomical and trick lists. For astronomical events it computes sunrise and
 * sunset for each block of days. LoadFromFile can first convert a text file into a session XML
 * file, then parses every 24-field line of its events element, folding annual records that differ
 * only in dates into one event and sending trick records to their own list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;


namespace SW_Tool
{
    /// <summary>
    /// SaveToFile writes records in this 24-field layout and LoadFromFile reads them as bits[0] to
    /// bits[23]. Field 0 is the action byte. Fields 1–3 are channel masks for channels 17–24, 9–16
    /// and 1–8. Fields 4–6 hold end weekdays, hour and minute, and fields 7–9 hold start weekdays,
    /// hour and minute. Fields 10–13 hold pulse second, minute, hour and day, and fields 14–17 the
    /// cycle values in the same order. Field 18 holds holiday weekdays. Fields 19–20 hold the from
    /// and to day, field 21 the to month (high digit) and from month (low digit), and fields 22–23
    /// the years minus 2000.
    /// </summary>
    internal class TopTimerManager : Event_Manager
    {
        private const    int LENGTH_ID = 3;
        private const    int LENGTH_PRIORITY = 8;
        /// <summary>
        /// Number of comma-separated fields in one event record. LoadFromFile skips any line that
        /// splits into a different count, which is how the header and the eight-value priority
        /// lines stored beside the events are passed over.
        /// </summary>
        private const    int LENGTH_EVENT = 24;
        /// <summary>
        /// File name under Program.localApplicationPath for the session XML that LoadFromFile
        /// writes when converting a text file. The ref fileName argument is switched to this path,
        /// so the caller sees where the converted data went.
        /// </summary>
        private const string programDataFile = "programData.swp";

        #region CONSTRUCTOR
        /// <summary>
        /// maxEvents goes straight to Event_Manager; this class adds no state of its own beyond the
        /// constants above.
        /// </summary>
        internal TopTimerManager(int maxEvents)
            : base(maxEvents)
        {
        }
        #endregion CONSTRUCTOR

        #region METHODS
        #region GENERAL METHODS
        /// <summary>
        /// Weekly-style on/off program with the holiday flag set to false and the caller's type
        /// passed through. The TopTimerEvent constructor takes each minute before its hour
        /// (startingMinute, startingHour, then endingMinute, endingHour), the reverse of this
        /// method's parameter order. Keep that minute-first order when adding or moving arguments,
        /// or hours and minutes are swapped silently because both are plain ints.
        /// </summary>
        internal override void OnOffEventAdd(PROGRAM_TYPE type,
                                             PROGRAM_ID id, 
                                             int[] startingDayOfWeek, 
                                             int startingHour, 
                                             int startingMinute, 
                                             int[] endingDayOfWeek,
                                             int endingHour,
                                             int endingMinute,
                                             List<int> selectedChannels,
                                             int[] holidaySetting)
        {
            TopTimerEvent aevent = new TopTimerEvent(id, 
                                                     type,
                                                     false,
                                                     selectedChannels,
                                                     startingMinute,
                                                     startingHour,
                                                     startingDayOfWeek,
                                                     endingMinute,
                                                     endingHour,
                                                     endingDayOfWeek,
                                                     holidaySetting);
            // The built event leaves this method only through the inherited CheckMemory; nothing
            // is kept in this class.
            CheckMemory(aevent);
        }

        /// <summary>
        /// Date-based variant of the on/off program. This constructor takes no weekdays, so
        /// DaysOfWeek is assigned afterwards to both the starting and the ending weekdays, and
        /// dtList becomes the event's date ranges. For an annual event, SaveToFile writes one
        /// record per entry of that list, each repeating the times and channels.
        /// </summary>
        internal override void OnOffEventAdd(PROGRAM_TYPE type, 
                                             PROGRAM_ID id,
                                             int startingHour,
                                             int startingMinute,
                                             int endingHour,
                                             int endingMinute,
                                             List<int> selectedChannels,
                                             int[] DaysOfWeek,
                                             List<DateRange> dtList)
        {
            TopTimerEvent aevent = new TopTimerEvent(id, type, selectedChannels, startingMinute, startingHour, endingMinute, endingHour);

            // Start and end receive the same weekday set. SaveToFile still encodes each into its
            // own byte, fields 4 and 7, which therefore come out identical for these events.
            aevent.startingWeekday = aevent.endingWeekday = DaysOfWeek;
            aevent.dateRange = dtList;
            CheckMemory(aevent);
        }

        /// <summary>
        /// Astronomical program. The type is fixed to ASTRO, and every argument goes to the
        /// constructor in one call: location, sun-time modes and offsets, time zone, date range,
        /// block length in days, night reduction times, daylight-saving data and the place and
        /// configuration strings. SaveToFile later expands such an event into zero to two records
        /// per block of daysInterval days, depending on the sunrise mode and night reduction
        /// settings.
        /// </summary>
        internal override void OnOffEventAdd(PROGRAM_ID id, 
                                            int[] DaysOfWeek,
                                            int startingHour,
                                            int startingMinute,
                                            int endingHour,
                                            int endingMinute,
                                            int pulseHour,
                                            int pulseMinute,
                                            int pulseSecond,
                                            int pulseHour2,
                                            int pulseMinute2,
                                            int pulseSecond2,
                                            List<int> selectedChannels,
                                            int longitudeDegrees, 
                                            int longitudeMinute,
                                            int latitudeDegrees, 
                                            int latitudeMinute,
                                            PAINT_ID sunriseType,
                                            TimeSpan sunriseOffset,
                                            string sunriseSign,                                            
                                            PAINT_ID sunsetType,
                                            TimeSpan sunsetOffset,
                                            string sunsetSign,
                                            TimeSpan timeZone,
                                            string timeZoneSign,
                                            DateTime dateRangeFrom,
                                            DateTime dateRangeTo,
                                            int daysInterval,
                                            TimeSpan nightRedutionOn,
                                            TimeSpan nightRedutionOff,
                                            bool applyNightRedutionOff,
                                            bool applyNightRedutionOn,
                                            System.Globalization.DaylightTime dst,
                                            string country,
                                            string city,
                                            string dstConf)
        {
            TopTimerEvent aevent = new TopTimerEvent(id,
                                                        PROGRAM_TYPE.ASTRO,
                                                        DaysOfWeek,
                                                        startingHour,
                                                        startingMinute,
                                                        endingHour,
                                                        endingMinute,
                                                        pulseHour,
                                                        pulseMinute,
                                                        pulseSecond,
                                                        pulseHour2,
                                                        pulseMinute2,
                                                        pulseSecond2,
                                                        selectedChannels,
                                                        longitudeDegrees,
                                                        longitudeMinute,
                                                        latitudeDegrees,
                                                        latitudeMinute,
                                                        sunriseType,
                                                        sunriseOffset,
                                                        sunriseSign,
                                                        sunsetType,
                                                        sunsetOffset,
                                                        sunsetSign,
                                                        timeZone,
                                                        timeZoneSign,
                                                        dateRangeFrom,
                                                        dateRangeTo,
                                                        daysInterval,
                                                        nightRedutionOn,
                                                        nightRedutionOff,
                                                        applyNightRedutionOff,
                                                        applyNightRedutionOn,
                                                        dst,
                                                        country,
                                                        city,
                                                        dstConf);

            CheckMemory(aevent);
        }

        /// <summary>
        /// Weekly pulse program. The record is built with id PULSE, type WEEKLY and the holiday
        /// flag off. The pulse length is passed second, minute, hour, day, the same order as record
        /// fields 10 to 13. LoadFromFile hands those fields back to the shorter PULSE constructor.
        /// </summary>
        internal override void PulseEventAdd(PROGRAM_TYPE type,
                                             int[] startingDayOfWeek,
                                             int startingHour,
                                             int startingMinute,
                                             int durationDay,
                                             int durationHour,
                                             int durationMinute,
                                             int durationSecond,                                             
                                             List<int> selectedChannels,
                                             int[] holidaySetting)
        {
            TopTimerEvent aevent = new TopTimerEvent(PROGRAM_ID.PULSE,
                                                     PROGRAM_TYPE.WEEKLY,
                                                     false,
                                                     selectedChannels,
                                                     startingMinute,
                                                     startingHour,
                                                     startingDayOfWeek,
                                                     durationSecond,
                                                     durationMinute,
                                                     durationHour,
                                                     durationDay,
                                                     holidaySetting);

            CheckMemory(aevent);
        }

        /// <summary>
        /// Date-based pulse program. Here the caller's type is used. As in the other date-based
        /// variants, the weekday array goes to both ends after construction and dtList becomes the
        /// date ranges.
        /// </summary>
        internal override void PulseEventAdd(PROGRAM_TYPE type,
                                            int startingHour,
                                            int startingMinute,
                                            int durationDay,
                                            int durationHour,
                                            int durationMinute,
                                            int durationSecond,
                                            List<int> selectedChannels,
                                            int[] DaysOfWeek,
                                            List<DateRange> dtList)
        {
            TopTimerEvent aevent = new TopTimerEvent(PROGRAM_ID.PULSE,
                                                     type,
                                                     selectedChannels,
                                                     startingMinute,
                                                     startingHour,
                                                     durationSecond,
                                                     durationMinute,
                                                     durationHour,
                                                     durationDay);

            aevent.startingWeekday = aevent.endingWeekday = DaysOfWeek;
            aevent.dateRange = dtList;
            CheckMemory(aevent);
        }

        /// <summary>
        /// Weekly cycle program with a start and end time plus a duration and a period, each passed
        /// seconds first. LoadFromFile passes record fields 10–13 in the duration slots and 14–17
        /// in the period slots of the date-based cycle constructor, so the duration maps to the
        /// pulse group and the period to the cycle group of the record.
        /// </summary>
        internal override void CycleEventAdd(PROGRAM_TYPE type,
                                             int[] startingDayOfWeek,
                                             int startingHour,
                                             int startingMinute,
                                             int[] endingDayOfWeek,
                                             int endingHour,
                                             int endingMinute,
                                             int durationDay,
                                             int durationHour,
                                             int durationMinute,
                                             int durationSecond,                                             
                                             int periodDay,
                                             int periodHour,
                                             int periodMinute,
                                             int periodSecond,
                                             List<int> selectedChannels,
                                             int[] holidaySetting)
        {
            TopTimerEvent aevent = new TopTimerEvent(PROGRAM_ID.CYCLE,
                                                     PROGRAM_TYPE.WEEKLY,
                                                     false,
                                                     selectedChannels,
                                                     startingMinute,
                                                     startingHour,
                                                     startingDayOfWeek,
                                                     endingMinute,
                                                     endingHour,
                                                     endingDayOfWeek,
                                                     durationSecond,
                                                     durationMinute,
                                                     durationHour,
                                                     durationDay,
                                                     periodSecond,
                                                     periodMinute,
                                                     periodHour,
                                                     periodDay,                                                     
                                                     holidaySetting);

            CheckMemory(aevent);
        }

        /// <summary>
        /// Date-based cycle program. The caller's type is used, the weekdays go to both ends and
        /// dtList becomes the date ranges, as in the other date-based add methods.
        /// </summary>
        internal override void CycleEventAdd(PROGRAM_TYPE type,
                                             int startingHour,
                                             int startingMinute,
                                             int endingHour,
                                             int endingMinute,                                            
                                             int durationDay,
                                             int durationHour,
                                             int durationMinute,
                                             int durationSecond,
                                             int periodDay,
                                             int periodHour,
                                             int periodMinute,
                                             int periodSecond,
                                             List<int> selectedChannels,
                                             int[] DaysOfWeek,
                                             List<DateRange> dtList)
        {
            TopTimerEvent aevent = new TopTimerEvent(PROGRAM_ID.CYCLE,
                                                     type,
                                                     selectedChannels,
                                                     startingMinute,
                                                     startingHour,
                                                     endingMinute,
                                                     endingHour,                                                     
                                                     durationSecond,          
                                                     durationMinute,
                                                     durationHour,
                                                     durationDay,
                                                     periodSecond,
                                                     periodMinute,
                                                     periodHour,
                                                     periodDay);

            aevent.startingWeekday = aevent.endingWeekday = DaysOfWeek;
            aevent.dateRange = dtList;
            CheckMemory(aevent);
        }

        /// <summary>
        /// Builds the whole text in memory and returns it. The order is the model line, two lines
        /// of eight priority values, then records for weekly and holiday events, annual events,
        /// astronomical blocks and, on a trick unit only, trick events. Every number is written as
        /// two uppercase hex digits, except the packed month digits. On a trick unit the method
        /// also changes end times of matching trick events before writing them.
        /// </summary>
        internal override string SaveToFile()
        {
            // Each comma in the model id gains a following space, so an id of A,B is written as
            // "A, B".
            string result = Program.usedTimer.modelId.Replace(",", ", ") + Environment.NewLine;
            int[] priority = Program.configMng.priorityValues;
            // PRIORITY_DEFAULT, as two hex digits, fills the eleven priority slots not taken by
            // the configured values.
            string def = Properties.Settings.Default.PRIORITY_DEFAULT.ToString("X2");

            // Each configured priority is stored as 16 minus its value: 3 becomes 13, written
            // "0D". Priorities 1 and 2 are each written twice, giving five computed values and
            // three defaults on this line. The taxxiFile conversion in LoadFromFile reads
            // positions 0, 1 and 3 of such a line and subtracts from 16 again. That gives back
            // priorities 0, 1 and 2.
            result = result + (16 - priority[0]).ToString( "X2") + ", "
                            + (16 - priority[1]).ToString( "X2") + ", "
                            + (16 - priority[1]).ToString( "X2") + ", "
                            + (16 - priority[2]).ToString( "X2") + ", "
                            + (16 - priority[2]).ToString( "X2") + ", "
                            + def + ", "
                            + def + ", "
                            + def + Environment.NewLine + def + ", "
                            + def + ", "
                            + def + ", "
                            + def + ", "
                            + def + ", "
                            + def + ", "
                            + def + ", "
                            + def + Environment.NewLine;
            
            // Weekly and holiday events share one encoding, so they are written from a single
            // combined list, weekly first.
            List<Event> allEvents =  new List<Event>();
            
            allEvents.AddRange(weeklyEvents);
            allEvents.AddRange(holidayEvents);
            byte action;
            foreach (TopTimerEvent aevent in allEvents)
            {
                // The action byte holds the program id in bits 0–1 (ON_OFF 0, CYCLE 1, PULSE 2,
                // OFF 3), the type's numeric value minus one in bits 2–3, and the holiday flag in
                // bit 7. For a type whose value is 1, a holiday CYCLE event gives 0x80 + 0 + 1 =
                // 0x81. LoadFromFile reads bits 2–3 as 0 weekly, 1 single-day annual and 2 annual.
                action = (byte)((((byte)aevent.type-1) << 2) + (aevent.holiday ? 0x80 : 0x00));
                switch (aevent.id)
                {
                    case PROGRAM_ID.ON_OFF:
                        break;
                    case PROGRAM_ID.CYCLE:
                        action += 1;
                        break;
                    case PROGRAM_ID.PULSE:
                        action += 2;
                        break;
                    case PROGRAM_ID.OFF:
                        action += 3;
                        break;
                }

                // Channel c, counted from 1, sets bit (c-1)%8 of byte (c-1)/8. Channel 10, for
                // example, sets bit 1 of channLow[1], giving 0x02. A channel above 24 indexes past
                // the three bytes and throws IndexOutOfRangeException.
                byte[] channLow = new byte[3];
                foreach (int channel in aevent.channel)
                {
                    channLow[(channel - 1) / 8] |= (byte)(0x01 << ((channel - 1) % 8));
                }

                // Element i of a weekday array sets bit i+1, because the shift binds after the
                // addition, so bit 0 stays clear. The first five days set gives 0x3E, and all
                // seven give 0xFE. An eighth element would shift to bit 8, outside the byte.
                // LoadFromFile rebuilds that eighth flag from the seven day bits instead.
                byte startingWeekDayBits = 0, endingWeekDayBits = 0;
                for (int i = 0; i < aevent.startingWeekday.Length; i++)
                {
                    startingWeekDayBits |= (byte)(aevent.startingWeekday[i] << i + 1);
                    
                }
                for (int i = 0; i < aevent.endingWeekday.Length; i++)
                {
                    endingWeekDayBits |= (byte)(aevent.endingWeekday[i] << i + 1);
                }

                // Field 6, the holiday weekday byte, is always zero in every record this method
                // writes.
                byte holidayWeekDayBits = 0;

                // Fields follow the trailing group numbers. The channel bytes go highest first,
                // the end group comes before the start group, and pulse and cycle run second,
                // minute, hour, day. For these events the last group holds the holiday starting
                // and ending day and a month byte with the starting month in the high digit. Two
                // zero year fields follow.
                result += action.ToString("X2") + ",  "                    // 0
                     + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                     + endingWeekDayBits.ToString("X2") + "," + aevent.endingHour.ToString("X2") + "," + aevent.endingMinute.ToString("X2") + ",  "    // 2
                     + startingWeekDayBits.ToString("X2") + "," + aevent.startingHour.ToString("X2") + "," + aevent.startingMinute.ToString("X2") + ",  "    // 3
                     + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                     + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5
                     + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                     + aevent.holidayStartingDay.ToString("X2") + "," + aevent.holidayEndingDay.ToString("X2") + "," + aevent.holidayStartingMonth.ToString("X1") + aevent.holidayEndingMonth.ToString("X1") + ",00,00" + Environment.NewLine;// 7
            }

            // Annual events produce one record per date range. Each record repeats the event's
            // times, channels and weekdays with that range's own dates, so an event with three
            // ranges takes three records.
            foreach(TopTimerEvent aevent in annualEvents)
            {
                foreach (DateRange dr in aevent.dateRange)
                {
                    // ANNUALLY gets type bits value 2 (0x08); SINGLEDAY_ANNUAL and any other type
                    // get 1 (0x04). No holiday bit is ever set for annual records.
                    action = 0;
                    switch (aevent.type)
                    {
                        case PROGRAM_TYPE.ANNUALLY:
                            action = 0x08;
                            break;
                        case PROGRAM_TYPE.SINGLEDAY_ANNUAL:
                        default:
                            action = 0x04;
                            break;
                    }
                    switch (aevent.id)
                    {
                        case PROGRAM_ID.ON_OFF:
                            break;
                        case PROGRAM_ID.CYCLE:
                            action += 1;
                            break;
                        case PROGRAM_ID.PULSE:
                            action += 2;
                            break;
                        case PROGRAM_ID.OFF:
                            action += 3;
                            break;
                    }

                    byte[] channLow = new byte[3];

                    foreach (int channel in aevent.channel)
                    {
                        channLow[(channel - 1) / 8] |= (byte)(0x01 << ((channel - 1) % 8));
                    }

                    
                    byte startingWeekDayBits = 0, endingWeekDayBits = 0;
                    for (int i = 0; i < aevent.startingWeekday.Length; i++)
                    {
                        startingWeekDayBits |= (byte)(aevent.startingWeekday[i] << i + 1);
                    }
                    for (int i = 0; i < aevent.endingWeekday.Length; i++)
                    {
                        endingWeekDayBits |= (byte)(aevent.endingWeekday[i] << i + 1);
                    }

                    byte holidayWeekDayBits = 0;                   

                    // The date group is the from day, the to day, one byte whose high digit is the
                    // to month and low digit the from month, then the from and to years minus
                    // 2000. For 5 March 2021 to 10 October 2021 it reads "05,0A,A3,15,15".
                    // LoadFromFile splits field 21 back with & 0x0F and >> 4.
                    result +=
                           action.ToString("X2") + ",  "                    // 0
                         + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                         + endingWeekDayBits.ToString("X2") + "," + aevent.endingHour.ToString("X2") + "," + aevent.endingMinute.ToString("X2") + ",  "    // 2
                         + startingWeekDayBits.ToString("X2") + "," + aevent.startingHour.ToString("X2") + "," + aevent.startingMinute.ToString("X2") + ",  "    // 3
                         + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                         + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5
                         + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                         + dr.from.Day.ToString("X2") + "," + dr.to.Day.ToString("X2") + "," + dr.to.Month.ToString("X1") + dr.from.Month.ToString("X1") + "," + (dr.from.Year-2000).ToString("X2") + "," + (dr.to.Year-2000).ToString("X2") + Environment.NewLine;
                }
            }

            // Each astronomical event is expanded over its first date range only. currentDate
            // steps by daysInterval days while it is not later than the range end. Each block is
            // written with the sun times of its first day, so the switching times stay fixed for
            // the whole block.
            foreach (TopTimerEvent aevent in astroEvents)
            {
                // These values live across the whole day loop of one event. actTime keeps the
                // previous block's end time for the fallback computation below. maxTime collects
                // the latest end time for the trick adjustment after the loop.
                TimeSpan astrTime = new TimeSpan(), actTime = new TimeSpan(), maxTime = new TimeSpan();

                // Only the date part of the range start is kept, so the loop works with whole days
                // starting at midnight.
                DateTime currentDate = new DateTime(aevent.dateRange[0].from.Year, aevent.dateRange[0].from.Month, aevent.dateRange[0].from.Day);

                while(currentDate <= aevent.dateRange[0].to)
                {
                    string eventText = String.Empty;
                    int offset = 0;
                    Location loc = new Location();

                    // Coordinates go in as absolute values, with the hemisphere taken from the
                    // sign of the degrees. Positive degrees mean North or East, zero or negative
                    // means South or West, so -3 degrees longitude becomes 3 degrees West. The
                    // minutes' sign plays no part.
                    loc.LatitudeDegrees = Math.Abs(aevent.latitudeDegrees);
                    loc.LatitudeMinutes = Math.Abs(aevent.latitudeMinute);
                    loc.LongitudeDegrees = Math.Abs(aevent.longitudeDegrees);
                    loc.LongitudeMinutes = Math.Abs(aevent.longitudeMinute);
                    // Only the whole hours of the time zone reach the calculation, with the
                    // zone's sign; any minutes part is dropped.
                    loc.TimeZone = ("-" == aevent.timeZoneSign ? -1 : 1) * aevent.timeZone.Hours;
                    loc.LatitudeType = aevent.latitudeDegrees > 0 ? LatitudeTypeEnum.North : LatitudeTypeEnum.South;
                    loc.LongitudeType = aevent.longitudeDegrees > 0 ? LongitudeTypeEnum.East : LongitudeTypeEnum.West;

                    loc.Elevation = 0;

                    // get Sunrise
                    AstronomicalTime sunrise = GetSunrise(currentDate, loc);
                    AstronomicalTime sunset = GetSunset(currentDate, loc);

                    // When either sun time is null, this block writes nothing. The loop still
                    // advances, and on a trick unit maxTime still compares the unchanged actTime.
                    if(sunrise != null && sunset != null)
                    {
                        // Daylight saving is tested by month and day only, ignoring years. The
                        // Start day counts and the End day does not. When both tests hold, the
                        // Delta's hours and minutes are added to both sun times. This can leave
                        // Minute above 59 or Hour above 23, and the carry and modulo steps below
                        // work on those raw sums.
                        if (aevent.dst != null)
                        {
                            if (currentDate.Month > aevent.dst.Start.Month ||
                                (currentDate.Month == aevent.dst.Start.Month && currentDate.Day >= aevent.dst.Start.Day))
                            {
                                if (currentDate.Month < aevent.dst.End.Month ||
                                    (currentDate.Month == aevent.dst.End.Month && currentDate.Day < aevent.dst.End.Day))
                                {
                                    sunrise.Hour += aevent.dst.Delta.Hours;
                                    sunrise.Minute += aevent.dst.Delta.Minutes;
                                    sunset.Hour += aevent.dst.Delta.Hours;
                                    sunset.Minute += aevent.dst.Delta.Minutes;
                                }
                            }
                        }
                        // Astronomical records always use type bits value 2 (0x08), which
                        // LoadFromFile maps to ANNUALLY. Only CYCLE and PULSE change the low bits,
                        // so every other id keeps 0x08.
                        action = 0x08;
                        switch (aevent.id)
                        {
                            case PROGRAM_ID.ON_OFF:
                                break;
                            case PROGRAM_ID.CYCLE:
                                action += 0x01;
                                break;
                            case PROGRAM_ID.PULSE:
                                action += 0x02;
                                break;
                        }

                        byte[] channLow = new byte[3];

                        foreach (int channel in aevent.channel)
                        {
                            channLow[(channel - 1) / 8] |= (byte)(0x01 << ((channel - 1) % 8));
                        }

                        byte startingWeekDayBits = 0, endingWeekDayBits = 0;
                        for (int i = 0; i < aevent.startingWeekday.Length; i++)
                        {
                            startingWeekDayBits |= (byte)(aevent.startingWeekday[i] << i + 1);
                        }
                        for (int i = 0; i < aevent.endingWeekday.Length; i++)
                        {
                            endingWeekDayBits |= (byte)(aevent.endingWeekday[i] << i + 1);
                        }

                        // A block covers daysInterval days. From 1 January with an interval of 7
                        // it ends on 7 January. If the range ends earlier, say on 5 January, the
                        // block end is cut back to that day.
                        DateTime dateTTo = currentDate.AddDays(aevent.daysInterval - 1);
                        if (dateTTo > aevent.dateRange[0].to)
                        {
                            dateTTo = aevent.dateRange[0].to;
                        }

                        byte holidayWeekDayBits = 0;

                        // These fallback times are used only when no mode branch below writes
                        // text. actTime still holds the previous block's end (zero in the first
                        // block), and the ending offset is added to it. astrTime then adds the
                        // starting offset to that new actTime. Negative hours wrap as 24 minus
                        // their size and others go modulo 24, so -2 becomes 22 and 25 becomes 1.
                        // Minutes work the same way with 60, and no carry passes from minutes to
                        // hours here.
                        actTime = new TimeSpan((actTime.Hours + aevent.endingHour < 0 ? (24 - Math.Abs(actTime.Hours + aevent.endingHour)) : (actTime.Hours + aevent.endingHour) % 24),
                                               (actTime.Minutes + aevent.endingMinute < 0 ? (60 - Math.Abs(actTime.Minutes + aevent.endingMinute)) : (actTime.Minutes + aevent.endingMinute) % 60),
                                               0);
                        astrTime = new TimeSpan((actTime.Hours + aevent.startingHour < 0 ? (24 - Math.Abs(actTime.Hours + aevent.startingHour)) : (actTime.Hours + aevent.startingHour) % 24),
                                               (actTime.Minutes + aevent.startingMinute < 0 ? (60 - Math.Abs(actTime.Minutes + aevent.startingMinute)) : (actTime.Minutes + aevent.startingMinute) % 60),
                                               0);

                        // Mode ON switches on at sunrise plus the starting offset and off at
                        // sunset plus the ending offset, in one record. offset carries a minute
                        // overflow into the hour. Sunrise 6:50 with +20 minutes sums to 70, so
                        // offset is 1 and the start is 7:10. Sunrise 6:05 with -15 gives -10,
                        // offset -1 and a start of 5:50. offset was set to 0 for this day above,
                        // so this first test needs no else.
                        if (aevent.sunriseType == PAINT_ID.ON)
                        {
                            if (sunrise.Minute + aevent.startingMinute < 0)
                            {
                                offset = -1;
                            }
                            else if (sunrise.Minute + aevent.startingMinute > 59)
                            {
                                offset = 1;
                            }
                            astrTime = new TimeSpan((sunrise.Hour + aevent.startingHour + offset < 0 ? (24 - Math.Abs(sunrise.Hour + aevent.startingHour + offset)) : (sunrise.Hour + aevent.startingHour + offset) % 24),
                                                   (sunrise.Minute + aevent.startingMinute < 0 ? (60 - Math.Abs(sunrise.Minute + aevent.startingMinute)) : (sunrise.Minute + aevent.startingMinute) % 60),
                                                   0);

                            // The same carry is repeated for the end time. Here the else resets
                            // offset, since the start computation may have left it at 1 or -1.
                            if (sunset.Minute + aevent.endingMinute < 0)
                            {
                                offset = -1;
                            }
                            else if (sunset.Minute + aevent.endingMinute > 59)
                            {
                                offset = 1;
                            }
                            else
                            {
                                offset = 0;
                            }
                            actTime = new TimeSpan((sunset.Hour + aevent.endingHour + offset < 0 ? (24 - Math.Abs(sunset.Hour + aevent.endingHour + offset)) : (sunset.Hour + aevent.endingHour + offset) % 24),
                                                   (sunset.Minute + aevent.endingMinute < 0 ? (60 - Math.Abs(sunset.Minute + aevent.endingMinute)) : (sunset.Minute + aevent.endingMinute) % 60),
                                                   0);

                            // The record uses the computed start and end in place of the event's
                            // own hour and minute fields, which for astronomical events serve as
                            // offsets. The date group is the block's first and last day with their
                            // years.
                            eventText
                               = action.ToString("X2") + ",  "                    // 0
                             + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                             + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                             + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                             + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                             + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5 
                             + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                             + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year-2000).ToString("X2") + "," + (dateTTo.Year-2000).ToString("X2");
                            
                        }
                        // Mode OFF runs over night. The on-time is sunset plus the starting offset
                        // and the off-time is sunrise plus the ending offset. The end carry again
                        // resets offset through its else branch.
                        if (aevent.sunriseType == PAINT_ID.OFF)
                        {
                            if (sunset.Minute + aevent.startingMinute < 0)
                            {
                                offset = -1;
                            }
                            else if (sunset.Minute + aevent.startingMinute > 59)
                            {
                                offset = 1;
                            }
                            else
                            {
                                offset = 0;
                            }
                            astrTime = new TimeSpan((sunset.Hour + aevent.startingHour + offset < 0 ? (24 - Math.Abs(sunset.Hour + aevent.startingHour + offset)) : (sunset.Hour + aevent.startingHour + offset) % 24),
                                                    (sunset.Minute + aevent.startingMinute < 0 ? (60 - Math.Abs(sunset.Minute + aevent.startingMinute)) : (sunset.Minute + aevent.startingMinute) % 60),
                                                    0);
                            if (sunrise.Minute + aevent.endingMinute < 0)
                            {
                                offset = -1;
                            }
                            else if (sunrise.Minute + aevent.endingMinute > 59)
                            {
                                offset = 1;
                            }
                            else
                            {
                                offset = 0;
                            }
                            actTime = new TimeSpan((sunrise.Hour + aevent.endingHour + offset < 0 ? (24 - Math.Abs(sunrise.Hour + aevent.endingHour + offset)) : (sunrise.Hour + aevent.endingHour + offset) % 24),
                                                    (sunrise.Minute + aevent.endingMinute < 0 ? (60 - Math.Abs(sunrise.Minute + aevent.endingMinute)) : (sunrise.Minute + aevent.endingMinute) % 60),
                                                    0);

                            // tempTSpan keeps the sunrise-based end, because actTime may be
                            // replaced by the night reduction off time below. The reduction tests
                            // and the second record both need the original value.
                            TimeSpan tempTSpan = actTime;                            
                            // Without night reduction off, one record covers the whole night from
                            // the sunset-based start to the sunrise-based end.
                            if (!aevent.applyNightRedutionOff)
                            {
                                eventText
                                   = action.ToString("X2") + ",  "                    // 0
                                 + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                                 + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                                 + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                                 + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                                 + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5
                                 + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                                 + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year - 2000).ToString("X2") + "," + (dateTTo.Year-2000).ToString("X2");
                            }
                            else if (aevent.nightRedutionOff > astrTime || aevent.nightRedutionOff < tempTSpan)
                            {
                                // Night reduction off applies only when its time lies after the
                                // evening start or before the morning end, that is, inside the
                                // overnight window. The record then ends at the reduction time
                                // instead of at sunrise. With start 18:30, end 07:10 and reduction
                                // off at 23:00, the test passes and the record runs 18:30 to
                                // 23:00. If the test fails, no text is written here.
                                actTime = new TimeSpan(aevent.nightRedutionOff.Hours, aevent.nightRedutionOff.Minutes, 0);

                                eventText
                                   = action.ToString("X2") + ",  "                    // 0
                                 + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                                 + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                                 + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                                 + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                                 + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5                   
                                 + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                                 + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year - 2000).ToString("X2") + "," + (dateTTo.Year-2000).ToString("X2");
                            }

                            // Night reduction on adds a record from the reduction-on time back to
                            // the sunrise-based end, tested against the same window and start.
                            // With the example above and reduction on at 05:00, 05:00 is not after
                            // 18:30 but is before 07:10. The second record therefore runs 05:00 to
                            // 07:10, leaving the lights off between 23:00 and 05:00.
                            if (aevent.applyNightRedutionOn)
                            {
                                if (aevent.nightRedutionOn > astrTime || aevent.nightRedutionOn < tempTSpan)
                                {
                                    // Only the hours and minutes of the reduction-on time are
                                    // kept; any days or seconds in that TimeSpan are dropped.
                                    astrTime = new TimeSpan(aevent.nightRedutionOn.Hours, aevent.nightRedutionOn.Minutes, 0);

                                    actTime = tempTSpan;

                                    // A line break separates this record from a plain or
                                    // reduction-off record written above. When neither exists, the
                                    // reduction-on record stands alone.
                                    if (String.Empty != eventText)
                                    {
                                        eventText += Environment.NewLine;
                                    }

                                    eventText += action.ToString("X2") + ",  "                    // 0
                                             + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                                             + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                                             + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                                             + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                                             + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5                   
                                             + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                                             + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year - 2000).ToString("X2") + "," + (dateTTo.Year - 2000).ToString("X2");
                                }
                            }
                        }

                        // Mode PULSE writes a zero-length record at sunrise plus the ending
                        // offset, carrying the first pulse length. When sunsetType is also PULSE,
                        // a second record follows at sunset plus the starting offset. That record
                        // uses pulseSecond2, pulseMinute2 and pulseHour2, together with the first
                        // pulseDay.
                        if (aevent.sunriseType == PAINT_ID.PULSE)
                        {
                            
                            if (sunrise.Minute + aevent.endingMinute < 0)
                            {
                                offset = -1;
                            }
                            else if (sunrise.Minute + aevent.endingMinute > 59)
                            {
                                offset = 1;
                            }
                            else
                            {
                                offset = 0;
                            }
                            actTime = new TimeSpan((sunrise.Hour + aevent.endingHour + offset < 0 ? (24 - Math.Abs(sunrise.Hour + aevent.endingHour + offset)) : (sunrise.Hour + aevent.endingHour + offset) % 24),
                                                   (sunrise.Minute + aevent.endingMinute < 0 ? (60 - Math.Abs(sunrise.Minute + aevent.endingMinute)) : (sunrise.Minute + aevent.endingMinute) % 60),
                                                    0);
                            // Start equals end, so the record marks a single moment and its pulse
                            // fields give the length of the output.
                            astrTime = actTime;

                            eventText
                               = action.ToString("X2") + ",  "                    // 0
                             + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                             + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                             + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                             + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                             + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5 
                             + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                             + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year-2000).ToString("X2") + "," + (dateTTo.Year-2000).ToString("X2"); 

                            // The sunset pulse takes the starting offset, while the sunrise pulse
                            // above takes the ending offset.
                            if (aevent.sunsetType == PAINT_ID.PULSE)
                            {
                                if (sunset.Minute + aevent.startingMinute < 0)
                                {
                                    offset = -1;
                                }
                                else if (sunset.Minute + aevent.startingMinute > 59)
                                {
                                    offset = 1;
                                }
                                else
                                {
                                    offset = 0;
                                }
                                actTime = new TimeSpan((sunset.Hour + aevent.startingHour + offset < 0 ? (24 - Math.Abs(sunset.Hour + aevent.startingHour + offset)) : (sunset.Hour + aevent.startingHour + offset) % 24),
                                                    (sunset.Minute + aevent.startingMinute < 0 ? (60 - Math.Abs(sunset.Minute + aevent.startingMinute)) : (sunset.Minute + aevent.startingMinute) % 60),
                                                     0);
                                astrTime = actTime;

                                // The second record is always preceded by a line break, since the
                                // sunrise pulse record has just been written.
                                eventText = eventText + Environment.NewLine
                                   + action.ToString("X2") + ",  "                    // 0
                                 + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                                 + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                                 + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                                 + aevent.pulseSecond2.ToString("X2") + "," + aevent.pulseMinute2.ToString("X2") + "," + aevent.pulseHour2.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                                 + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5 
                                 + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                                 + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year - 2000).ToString("X2") + "," + (dateTTo.Year - 2000).ToString("X2");
                            }
                        }

                        // Mode NONE writes a single zero-length record at sunset plus the ending
                        // offset. It carries the second pulse length and the first pulseDay, like
                        // the sunset pulse above.
                        if (aevent.sunriseType == PAINT_ID.NONE)
                        {
                            if (sunset.Minute + aevent.endingMinute < 0)
                            {
                                offset = -1;
                            }
                            else if (sunset.Minute + aevent.endingMinute > 59)
                            {
                                offset = 1;
                            }
                            else
                            {
                                offset = 0;
                            }
                            actTime = new TimeSpan((sunset.Hour + aevent.endingHour + offset < 0 ? (24 - Math.Abs(sunset.Hour + aevent.endingHour + offset)) : (sunset.Hour + aevent.endingHour + offset) % 24),
                                                   (sunset.Minute + aevent.endingMinute < 0 ? (60 - Math.Abs(sunset.Minute + aevent.endingMinute)) : (sunset.Minute + aevent.endingMinute) % 60),
                                                    0);
                            astrTime = actTime;

                            eventText
                               = action.ToString("X2") + ",  "                    // 0
                             + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                             + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                             + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                             + aevent.pulseSecond2.ToString("X2") + "," + aevent.pulseMinute2.ToString("X2") + "," + aevent.pulseHour2.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                             + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5
                             + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                             + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year - 2000).ToString("X2") + "," + (dateTTo.Year - 2000).ToString("X2");
                        }

                        // When no branch produced text, the record uses whatever actTime and
                        // astrTime hold. That happens for another sunriseType value, or for OFF
                        // with night reduction tests that all failed. The times are then either
                        // the fallback values from above or the OFF mode's sunset and sunrise
                        // times.
                        if (String.IsNullOrEmpty(eventText))
                        {
                            eventText
                               = action.ToString("X2") + ",  "                    // 0
                             + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                             + endingWeekDayBits.ToString("X2") + "," + actTime.Hours.ToString("X2") + "," + actTime.Minutes.ToString("X2") + ",  "    // 2
                             + startingWeekDayBits.ToString("X2") + "," + astrTime.Hours.ToString("X2") + "," + astrTime.Minutes.ToString("X2") + ",  "    // 3
                             + aevent.pulseSecond.ToString("X2") + "," + aevent.pulseMinute.ToString("X2") + "," + aevent.pulseHour.ToString("X2") + "," + aevent.pulseDay.ToString("X2") + ",  "        // 4
                             + aevent.cycleSecond.ToString("X2") + "," + aevent.cycleMinute.ToString("X2") + "," + aevent.cycleHour.ToString("X2") + "," + aevent.cycleDay.ToString("X2") + ",  "        // 5
                             + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                             + currentDate.Day.ToString("X2") + "," + dateTTo.Day.ToString("X2") + "," + dateTTo.Month.ToString("X1") + currentDate.Month.ToString("X1") + "," + (currentDate.Year - 2000).ToString("X2") + "," + (dateTTo.Year - 2000).ToString("X2");
                        }

                        // Each block's text ends with a line break; blocks with two records
                        // already carry the inner break from their branch.
                        result += eventText + Environment.NewLine;
                        }

                    // The next block starts daysInterval days later, which is the day after
                    // dateTTo unless the block was cut at the range end.
                    currentDate = currentDate.AddDays(aevent.daysInterval);

                    // On a trick unit, maxTime keeps the latest end time across all blocks of this
                    // event, compared as TimeSpan values, so 06:40 beats 06:15.
                    if (Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId)
                    {
                        maxTime = maxTime > actTime ? maxTime : actTime;
                    }
                }
                // On a trick unit, an astronomical ON_OFF event in OFF mode stretches matching
                // trick events. A trick event matches when its first range has the same from and
                // to day and month (years ignored), its start equals its end, and it holds exactly
                // the same channels. Its end is then set to maxTime. This changes the trick event
                // itself, so a later save no longer sees start equal to end unless maxTime equals
                // that start.
                if (Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId && PROGRAM_ID.ON_OFF == aevent.id && aevent.sunriseType == PAINT_ID.OFF)
                {
                    foreach (Event trickEvent in trickEvents)
                    {
                        if (trickEvent.dateRange[0].from.Day == aevent.dateRange[0].from.Day &&
                            trickEvent.dateRange[0].from.Month == aevent.dateRange[0].from.Month &&
                            trickEvent.dateRange[0].to.Day == aevent.dateRange[0].to.Day &&
                            trickEvent.dateRange[0].to.Month == aevent.dateRange[0].to.Month &&
                            trickEvent.startingHour == trickEvent.endingHour &&
                            trickEvent.startingMinute == trickEvent.endingMinute)
                        {
                            bool allIn = true;

                            foreach (int channel in aevent.channel)
                            {
                                // A channel missing from the trick event, or a different channel
                                // count, breaks the match, so only the same channels match.
                                if (!trickEvent.channel.Contains(channel) || trickEvent.channel.Count != aevent.channel.Count)
                                {
                                    allIn = false;
                                    break;
                                }
                            }

                            // Only the end time changes; the trick event's start, dates and
                            // channels stay as they were.
                            if (allIn)
                            {
                                trickEvent.endingHour = maxTime.Hours;
                                trickEvent.endingMinute = maxTime.Minutes;
                            }
                        }
                    }
                }
            }

            # region TRICKTIMER
            //Add events for trick timer
            if (Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId)
            {
                // Trick events are written last and only for a trick unit. They use type bits
                // value 2 (0x08) plus the id offset for CYCLE or PULSE.
                action = 0;
                foreach (Event trickEvent in trickEvents)
                {
                    action = 0x08;

                    switch (trickEvent.id)
                    {
                        case PROGRAM_ID.ON_OFF:
                            break;
                        case PROGRAM_ID.CYCLE:
                            action += 0x01;
                            break;
                        case PROGRAM_ID.PULSE:
                            action += 0x02;
                            break;
                    }
                    
                    byte[] channLow = new byte[3];

                    foreach (int channel in trickEvent.channel)
                    {
                        channLow[(channel - 1) / 8] |= (byte)(0x01 << ((channel - 1) % 8));
                    }

                    // 0xFE and 0xFe are the same value: bits 1–7 set, which means all seven
                    // weekdays at both ends.
                    byte startingWeekDayBits = 0xFE, endingWeekDayBits = 0xFe;

                    byte holidayWeekDayBits = 0;

                    // The last two fields hold FF, FF instead of years. LoadFromFile treats
                    // exactly this pair, on a trick unit, as a trick record and rebuilds its dates
                    // in 2012.
                    string trickString
                       = action.ToString("X2") + ",  "                    // 0
                     + channLow[2].ToString("X2") + "," + channLow[1].ToString("X2") + "," + channLow[0].ToString("X2") + ",  "      // 1
                     + endingWeekDayBits.ToString("X2") + "," + trickEvent.endingHour.ToString("X2") + "," + trickEvent.endingMinute.ToString("X2") + ",  "    // 2
                     + startingWeekDayBits.ToString("X2") + "," + trickEvent.startingHour.ToString("X2") + "," + trickEvent.startingMinute.ToString("X2") + ",  "    // 3
                     + trickEvent.pulseSecond.ToString("X2") + "," + trickEvent.pulseMinute.ToString("X2") + "," + trickEvent.pulseHour.ToString("X2") + "," + trickEvent.pulseDay.ToString("X2") + ",  "        // 4
                     + trickEvent.cycleSecond.ToString("X2") + "," + trickEvent.cycleMinute.ToString("X2") + "," + trickEvent.cycleHour.ToString("X2") + "," + trickEvent.cycleDay.ToString("X2") + ",  "        // 5
                     + holidayWeekDayBits.ToString("X2") + ",  "                 // 6
                     + trickEvent.dateRange[0].from.Day.ToString("X2") + "," + trickEvent.dateRange[0].to.Day.ToString("X2") + "," + trickEvent.dateRange[0].to.Month.ToString("X1") + trickEvent.dateRange[0].from.Month.ToString("X1") + "," + 0xFF.ToString("X2") + "," + 0xFF.ToString("X2");

                    result += trickString + Environment.NewLine;
                }
            }
            #endregion
            // Trim drops the line break after the last record, along with any whitespace at the
            // start of the model line.
            result = result.Trim();
            return result;
        }

        /// <summary>
        /// Loads events from a session XML file. When taxxiFile or migrating is set, fileName first
        /// names a text file, which is converted into a new session file at programDataFile, and
        /// fileName is changed to that path for the caller. Exceptions are caught inside and shown
        /// in a message box. Events parsed before a failure therefore stay loaded, and the method
        /// returns normally.
        /// </summary>
        internal override void LoadFromFile(ref string fileName, bool taxxiFile, bool migrating)
        {
            StreamReader sr = null;
            int offset;
            int length;
            string header, upper, lower, line;
            string eventLines;
            Welnodex.SessionWriter sessionWriter = null;
            string[] priority;
            string prioValues = "";

            try
            {
                // The text input is read as a header line, then two priority lines (taxxiFile
                // only), then event lines up to the first empty line or the end of the input.
                if (taxxiFile || migrating)
                {
                    // taxxiFile lines have eight characters to skip once spaces are removed. After
                    // that, each line gives 23 characters: eight two-digit hex values and seven
                    // commas. The header keeps eight characters from the same position.
                    offset = taxxiFile ? 8 : 0;
                    length = 23;
                    header = string.Empty;
                    upper = string.Empty;
                    lower = string.Empty;
                    line = string.Empty;

                    sr = new StreamReader(fileName);

                    // From here fileName points at the new session file, so the XML load below
                    // reads the converted data and the caller receives the new path.
                    fileName = Program.localApplicationPath + programDataFile;
                    sessionWriter = new Welnodex.SessionWriter(fileName, Properties.Settings.Default.XMLVERSION);
                    // ReadLine returns null at the end of the input, so an empty file throws here
                    // and ends in the general handler.
                    header = sr.ReadLine().Replace(" ", "").Substring(offset, 8);

                    if (taxxiFile)
                    {
                        upper = sr.ReadLine().Replace(" ", "").Substring(offset, length);
                        lower = sr.ReadLine().Replace(" ", "").Substring(offset, length);
                    }
                    else
                    {
                        // Migration files carry no priority lines, so the configured defaults
                        // are used for them and lower stays empty.
                        upper = Program.configMng.priorityDefault[0].ToString("X2") + "," +
                                Program.configMng.priorityDefault[1].ToString("X2") + "," +
                                Program.configMng.priorityDefault[1].ToString("X2") + "," +
                                Program.configMng.priorityDefault[2].ToString("X2") + "," +
                                Program.configMng.priorityDefault[2].ToString("X2") + "," +
                                Program.configMng.priorityDefault[3].ToString("X2") + "," +
                                Program.configMng.priorityDefault[4].ToString("X2");
                    }

                    // Joining upper and lower gives up to sixteen values. For migration, lower is
                    // empty, so the list ends with one empty entry that is never read.
                    priority = (upper + "," + lower).Split(new char[] { ',' });
                    prioValues = "," + Properties.Settings.Default.PRIORITY_DEFAULT.ToString("X2");

                    // Only positions 0, 1 and 3 are used, each subtracted from 16. In a priority
                    // line of the layout SaveToFile writes, those positions hold 16 minus
                    // priorities 0, 1 and 2, so the stored values are the original three. Thirteen
                    // default values follow, giving sixteen entries in all.
                    sessionWriter.WriteEntry(Welnodex.Session.ELEMENT_IDX.PRIORITYTABLE,
                                                   (16 - int.Parse(priority[0], NumberStyles.HexNumber)).ToString("X2") + "," + 
                                                   (16 - int.Parse(priority[1], NumberStyles.HexNumber)).ToString("X2") + "," +
                                                   (16 - int.Parse(priority[3], NumberStyles.HexNumber)).ToString("X2") + 
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues +
                                                   prioValues);
                    eventLines = string.Empty;
                    // The loop stops at the first empty line, so anything after a blank line in
                    // the input is not converted.
                    while (!String.IsNullOrEmpty((line = sr.ReadLine())))
                    {
                        if (taxxiFile)
                        {
                            // A taxxiFile record spans three lines of eight values each, joined
                            // with commas into one 24-value line. If the second or third line is
                            // missing, ReadLine returns null and the load ends in the general
                            // handler.
                            eventLines = eventLines + line.Replace(" ", "").Substring(offset, length);
                            line = sr.ReadLine().Replace(" ", "");
                            eventLines = eventLines + "," + line.Substring(offset, length);
                            line = sr.ReadLine().Replace(" ", "");
                            eventLines = eventLines + "," + line.Substring(offset, length) + Environment.NewLine;
                        }
                        else
                        {
                            // Migration lines are taken whole, with spaces removed; each must
                            // already hold the 24 comma-separated values.
                            eventLines = eventLines + line.Replace(" ", "") + Environment.NewLine;
                        }
                    }                    

                    // The session entry repeats the header and priority lines before the events.
                    // The parse below skips them because they do not split into 24 fields.
                    sessionWriter.WriteEntry(Welnodex.Session.ELEMENT_IDX.EVENTS, header + Environment.NewLine + upper + Environment.NewLine + lower + Environment.NewLine + eventLines);
                    // The writer is closed before the same file is loaded as XML below, which
                    // needs the written document to be complete.
                    sessionWriter.Close();
                    sr.Close();
                }                

                XmlDocument doc = new XmlDocument();
                // If no conversion ran, fileName must already name a session XML file that holds
                // an events element.
                doc.Load(fileName);

                // The first element named after the EVENTS entry supplies the text. If there is
                // none, the node list's indexer yields null, reading InnerText throws, and the
                // load ends in the general handler.
                string events = doc.GetElementsByTagName(Welnodex.Session.SessionIndex2Name(Welnodex.Session.ELEMENT_IDX.EVENTS))[0].InnerText;

                // channels holds the highest channel seen so far across all records, not per
                // record, and drives the extension count below.
                int channels = 0;

                // Empty lines produced by consecutive line breaks are dropped by the split.
                foreach (string entry in events.Split(new String[]{Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] bitstrings = entry.Split(new char[] { ',' });

                    // If someone is writing hex strings of different lengths ... everything is lost
                    if (LENGTH_EVENT == bitstrings.Length)
                    {
                        int[] bits = new int[bitstrings.Length];
                        for (int i = 0; i < bitstrings.Length; i++)
                        {
                            // Each field is parsed as hex after removing spaces. A field that is
                            // not valid hex throws FormatException and stops the whole load, but
                            // records already handled are kept.
                            bits[i] = Convert.ToInt32(bitstrings[i].Replace(" ", ""), 16);
                        }

                        PROGRAM_ID id = PROGRAM_ID.NONE;
                        // Bits 0–1 of the action byte select the id, and all four values are
                        // covered.
                        switch (bits[0] & 0x03)
                        {
                            case 0x00:
                                id = PROGRAM_ID.ON_OFF;
                                break;
                            case 0x01:
                                id = PROGRAM_ID.CYCLE;
                                break;
                            case 0x02:
                                id = PROGRAM_ID.PULSE;
                                break;
                            case 0x03:
                                id = PROGRAM_ID.OFF;
                                break;
                        }
                        PROGRAM_TYPE type = PROGRAM_TYPE.FIRST_TYPE;
                        // Bits 2–3 select the type: 0 weekly, 1 single-day annual, 2 annual. A
                        // value of 3 leaves FIRST_TYPE.
                        switch ((bits[0] >> 2) & 0x03)
                        {
                            case 0x00:
                                type = PROGRAM_TYPE.WEEKLY;
                                break;
                            case 0x01:
                                type = PROGRAM_TYPE.SINGLEDAY_ANNUAL;
                                break;
                            case 0x02:
                                type = PROGRAM_TYPE.ANNUALLY;
                                break;
                        }
                        // Bit 7 marks a holiday event, and it is applied only to weekly events
                        // below.
                        bool holiday = 0x80 == (bits[0] & 0x80);

                        // Calculate number of channels
                        List<int> channel = new List<int>();
                        // Channel c is tested in field 1 + (2 - (c-1)/8), matching the
                        // highest-first order SaveToFile writes. Channels 1–8 are in field 3, 9–16
                        // in field 2 and 17–24 in field 1.
                        for (int channelNumber = 1; channelNumber <= 24; channelNumber++)
                        {
                            int byteOffset = (2 - (channelNumber - 1) / 8);
                            int bitMask = 0x01 << ((channelNumber - 1) % 8);

                            if (bitMask == (bits[1 + byteOffset] & bitMask))
                            {
                                channel.Add(channelNumber);
                                channels = channelNumber > channels ? channelNumber : channels;
                            }
                        }
                        // The highest channel is rounded up to an even number, and each extension
                        // beyond the timer's own channels counts for two. A highest channel of 5
                        // rounds to 6, and with 4 base channels extentions becomes (6 - 4) / 2 =
                        // 1. The value is recomputed for each record from the running maximum.
                        channels = (channels % 2 == 0) ? channels : channels + 1;
                        Program.usedTimer.extentions = (channels - Program.usedTimer.channels) / 2;

                        int daysSet = 0;
                        // Start weekdays come from field 7, where bit i+1 sets element i for i = 0
                        // to 6. Element 7 tests bit 8, which a byte never has. It is instead set
                        // to 1 when all seven day bits are on, as in 0xFE.
                        int[] sWeek = new int[8];
                        for (int i = 0; i < sWeek.Length; i++)
                        {
                            sWeek[i] = (0 < (bits[7] & (0x01 << i + 1))) ? 1 : 0;
                            if (1 == sWeek[i])
                            {
                                daysSet++;
                            }
                        }
                        if (daysSet == sWeek.Length - 1)
                        {
                            sWeek[sWeek.Length - 1] = 1;
                        }

                        daysSet = 0;
                        // The ending weekdays are decoded the same way from field 4, with the same
                        // all-days rule for element 7.
                        int[] eWeek = new int[8];
                        for (int i = 0; i < eWeek.Length; i++)
                        {
                            eWeek[i] = (0 < (bits[4] & (0x01 << i + 1))) ? 1 : 0;
                            if (1 == eWeek[i])
                            {
                                daysSet++;
                            }
                        }
                        if (daysSet == eWeek.Length - 1)
                        {
                            eWeek[eWeek.Length - 1] = 1;
                        }
                        

                        TopTimerEvent thisEvent = null;
                        // The constructors take minute before hour: field 9 is the start minute, 8
                        // the start hour, 6 the end minute and 5 the end hour. PULSE passes fields
                        // 10–13 as its pulse length. CYCLE passes the end time and fields 10–17,
                        // in the order of the date-based CycleEventAdd call.
                        switch (id)
                        {
                            case PROGRAM_ID.ON_OFF:
                            case PROGRAM_ID.OFF:
                                thisEvent = new TopTimerEvent(id, type, channel, bits[9], bits[8], bits[6], bits[5]);
                                break;
                            case PROGRAM_ID.PULSE:
                                thisEvent = new TopTimerEvent(id, type, channel, bits[9], bits[8], bits[10], bits[11], bits[12], bits[13]);
                                break;
                            case PROGRAM_ID.CYCLE:
                                thisEvent = new TopTimerEvent(id, type, channel, bits[9], bits[8], bits[6], bits[5], bits[10], bits[11], bits[12], bits[13], bits[14], bits[15], bits[16], bits[17]);                                
                                break;
                        }
                        if (null == thisEvent)                        
                        {
                            Program.errorMng.WriteLog("TopTimer.LoadFromFile: unknown event " + ((byte)id).ToString("X2") + "(" + entry + ")");                            
                        }
                        else
                        {
                            #region LOAD

                            Event existingEvent = null;

                            // Weekly events get their holiday flag and weekdays here. Annual
                            // records are merged by date. The ASTRO case adds nothing.
                            switch (thisEvent.type)
                            {
                                case PROGRAM_TYPE.WEEKLY:
                                    thisEvent.holiday = holiday;
                                    thisEvent.startingWeekday = sWeek;
                                    thisEvent.endingWeekday = eWeek;
                                    break;
                                case PROGRAM_TYPE.ANNUALLY:
                                case PROGRAM_TYPE.SINGLEDAY_ANNUAL:
                                    // On a trick unit, a record whose years are both FF is a trick
                                    // event, as SaveToFile writes them. Its dates are rebuilt in
                                    // 2012, a leap year, so 29 February is accepted. The event
                                    // goes straight into trickEvents with memorySize raised here,
                                    // and setting existingEvent keeps it away from CheckMemory.
                                    if (Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId && 0xFF == bits[22] && 0xFF == bits[23])
                                    {
                                        memorySize++;
                                        DateTime from = new DateTime(2012, bits[21] & 0x0F, bits[19]);
                                        DateTime to = new DateTime(2012, (bits[21] >> 4), bits[20]);

                                        thisEvent.dateRange.Add(new DateRange(from, to));
                                        trickEvents.Add(thisEvent);
                                        existingEvent = thisEvent;
                                    }
                                    else
                                    {
                                        thisEvent.startingWeekday = sWeek;
                                        thisEvent.endingWeekday = eWeek;

                                        // An annual event equal in everything but dates is reused.
                                        // The one-record-per-range output of SaveToFile therefore
                                        // folds back into a single event with several ranges.
                                        existingEvent = EventBelongToAnnualList(thisEvent);

                                        // The check bounds months and days from above only. A
                                        // month or day of zero, or a day beyond its month's
                                        // length, still reaches the DateTime constructor, throws,
                                        // and ends the load in the general handler.
                                        if (((bits[21] & 0x0F) <= 12) && (((bits[21] >> 4) & 0x0F) <= 12) && bits[19] < 32 && bits[20] < 32)
                                        {
                                            // Each record carries its own years, as offsets from 2000 in fields 22 and 23.
                                            DateTime from = new DateTime(2000 + bits[22], bits[21] & 0x0F, bits[19]);

                                            // From here, dates attach to the existing event when
                                            // one was found, otherwise to the newly built one.
                                            if (existingEvent != null)
                                            {
                                                thisEvent = (TopTimerEvent)existingEvent;
                                            }
                                            // A record whose years, months or days differ is a
                                            // span. It is added unless an equal range is already
                                            // listed. memorySize is raised only when a range joins
                                            // an event that is already stored; a new event is
                                            // passed to CheckMemory below instead.
                                            if (bits[22] != bits[23] ||
                                                (bits[21] >> 4) != (bits[21] & 0x0F) ||
                                                bits[19] != bits[20])
                                            {
                                                DateTime to = new DateTime(2000 + bits[23], (bits[21] >> 4), bits[20]);

                                                if (!ContainsDateRange(new DateRange(from, to), thisEvent.dateRange))
                                                {
                                                    thisEvent.dateRange.Add(new DateRange(from, to));
                                                    if (existingEvent != null)
                                                    {
                                                        memorySize++;
                                                    }
                                                }
                                            }
                                            else if (!ContainsDateRange(new DateRange(from, from), thisEvent.dateRange))
                                            {
                                                // A single day already covered by a listed multi-day
                                                // range is not added again, so 7 March is skipped
                                                // when 5–10 March is listed. The scan walks each
                                                // span day by day and stops at the first hit.
                                                bool isinrange = false;
                                                foreach (DateRange dr in thisEvent.dateRange)
                                                {
                                                    if (dr.from != dr.to)
                                                    {
                                                        for (DateTime day = dr.from; day <= dr.to; day = day.AddDays(1))
                                                        {
                                                            if (from == day)
                                                            {
                                                                isinrange = true;
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    if (isinrange)
                                                    {
                                                        break;
                                                    }
                                                }

                                                if (!isinrange)
                                                {
                                                    thisEvent.dateRange.Add(new DateRange(from, from));
                                                    if (existingEvent != null)
                                                    {
                                                        memorySize++;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    break;
                                case PROGRAM_TYPE.ASTRO:
                                    break;
                            }

                            // Only events that were neither merged into an existing one nor loaded
                            // as trick records are handed to CheckMemory.
                            if (existingEvent == null)
                            {
                                CheckMemory(thisEvent);
                            }
                            #endregion LOAD
                        }
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // An OutOfMemoryException is shown with a memory-full message. The message is
                // built from the two comma-separated halves of messages_noMemoryAvailable, the
                // timer name and its maximum program count.
                MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(new char[]{','})[0] + " " + Program.usedTimer.name + ": " + Program.languageMng.messages_noMemoryAvailable.Split(new char[] { ',' })[1] + " " + Program.usedTimer.maxPrograms,
                                Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any other exception is shown in full and logged. The method then continues to
                // the cleanup below instead of rethrowing.
                MessageBox.Show(ex.ToString(), Program.languageMng.messages_InsertingNewEvent);
                Program.errorMng.WriteLog(ex.ToString());
            }

            // The reader may already have been closed after conversion; closing a StreamReader
            // again has no effect. When a failure skipped the session writer's close, its file is
            // released here without ending its document, so the caller still finds it unreadable.
            if (sr != null)
            {
                sr.Close();
            } 
            if (sessionWriter != null && WriteState.Closed != sessionWriter.WriteState)
            {
                sessionWriter.BaseStream.Close();
            }
        }

        // Searches for a event equal to aevent and return it.
        // If the event does not exists null is returned
        private Event EventBelongToAnnualList(Event aevent)
        {
            // equalChannels is reset for each candidate that passes the field comparison.
            int equalChannels = 0;

            // The first annual event with the same type, id, start and end times, pulse and cycle
            // durations, weekdays and channels wins. Channels are compared position by
            // position, so the same channels in another order do not match.
            foreach (Event anEvent in annualEvents)
            {
                if (anEvent.type == aevent.type &&
                    anEvent.startingHour == aevent.startingHour &&
                    anEvent.startingMinute == aevent.startingMinute &&
                    anEvent.endingHour == aevent.endingHour &&
                    anEvent.endingMinute == aevent.endingMinute &&
                    anEvent.pulseDay == aevent.pulseDay &&
                    anEvent.pulseHour == aevent.pulseHour &&
                    anEvent.pulseMinute == aevent.pulseMinute &&
                    anEvent.pulseSecond == aevent.pulseSecond &&
                    anEvent.cycleDay == aevent.cycleDay &&
                    anEvent.cycleHour == aevent.cycleHour &&
                    anEvent.cycleMinute == aevent.cycleMinute &&
                    anEvent.cycleSecond == aevent.cycleSecond &&
                    anEvent.id == aevent.id &&
                    anEvent.startingWeekday.SequenceEqual(aevent.startingWeekday) &&
                    anEvent.endingWeekday.SequenceEqual(aevent.endingWeekday) &&
                    anEvent.channel.Count == aevent.channel.Count)
                {
                    equalChannels = 0;
                    for (int j = 0; j < anEvent.channel.Count; j++)
                    {
                        if (anEvent.channel[j] == aevent.channel[j])
                        {
                            equalChannels++;
                        }
                    }
                    if (equalChannels == anEvent.channel.Count)
                    {
                        return anEvent;
                    }
                }
            }

            // Without a match, including when annualEvents is empty, the caller gets null and
            // treats the event as new.
            return null;
        }

        /// <summary>
        /// Reports whether the list holds a range equal in from, to, country and holidayName. The
        /// values are compared, not the objects, and an empty list gives false.
        /// </summary>
        private bool ContainsDateRange(DateRange dr, List<DateRange> ListOfdays)
        {
            foreach (DateRange day in ListOfdays)
            {
                if (dr.country == day.country &&
                    dr.from == day.from &&
                    dr.holidayName == day.holidayName &&
                    dr.to == day.to)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each call creates a new TimesCalculationInternal and asks it for the sunrise of
        /// currentDate at loc. SaveToFile writes nothing for a block when this or the sunset is
        /// null.
        /// </summary>
        AstronomicalTime GetSunrise(DateTime currentDate, Location loc)
        {
            TimesCalculationInternal tci = new TimesCalculationInternal();
            return tci.GetSunsetOrSunrise(currentDate, Occurrence.Sunrise, loc);
        }

        /// <summary>
        /// Same as GetSunrise, but asks for the sunset with the same date and location.
        /// </summary>
        AstronomicalTime GetSunset(DateTime currentDate, Location loc)
        {
            TimesCalculationInternal tci = new TimesCalculationInternal();
            return tci.GetSunsetOrSunrise(currentDate, Occurrence.Sunset, loc);
        }
        #endregion METHODS
        #endregion GENERAL METHODS
    }
}
