/*
 * Models one programmed switching event of a clock and how much program memory it takes. Event
 * holds every possible setting as loose fields, plus list-box text built from localized strings
 * indexed by the program id. V10Event adds the memory-size rule and constructors that fill only
 * the fields each program kind needs: on/off, pulse, cycle, the annual variants, and one with
 * sunrise and sunset settings. Every constructor runs the base constructor first, so dateRange is
 * always an empty list before any V10Event code touches it. Fields a constructor does not set keep
 * their defaults: zero, false, null or TimeSpan.Zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SW_Tool
{
    /// <summary>
    /// Structure used to represent an event inside clock
    /// </summary>
    public class Event
    {
        internal PROGRAM_ID id; //on off / pulse / cycle
        internal PROGRAM_TYPE type; //weekly / holiday / astro / annual
        internal List<int> channel; //channel list
        //on off

        internal int startingMinute;
        internal int startingHour;
        internal int endingMinute;
        internal int endingHour;

        /// <summary>
        /// Pulse length. The pulse, cycle and annual constructors copy their duration arguments
        /// here, but the two pulse-only constructors keep hour and day at zero.
        /// </summary>
        internal int pulseSecond;
        internal int pulseMinute;
        internal int pulseHour;
        internal int pulseDay;
        /// <summary>
        /// Cycle period, filled from the period arguments of the two cycle constructors; other
        /// constructors leave it at zero.
        /// </summary>
        internal int cycleSecond;
        internal int cycleMinute;
        internal int cycleHour;
        internal int cycleDay;

        internal bool holiday;

        /// <summary>
        /// Most constructors store the caller's arrays by reference. The pulse constructor passes
        /// one array for both fields, and the constructor with sunrise settings gives both the same
        /// new array, so in those cases a change through one field shows in the other. Constructors
        /// without weekday arguments leave both null.
        /// </summary>
        internal int[] startingWeekday;
        internal int[] endingWeekday;

        /// <summary>
        /// Holiday bounds. Constructors read them from holidaySetting in the order start month,
        /// start day, end month, end day, and leave them at zero when it is null.
        /// </summary>
        internal int holidayStartingDay;
        internal int holidayStartingMonth;
        internal int holidayEndingDay;
        internal int holidayEndingMonth;

        /// <summary>
        /// Never null after construction, since the base constructor creates it; for annual program
        /// types its count is the memory size that V10Event.Size reports.
        /// </summary>
        internal List<DateRange> dateRange;
        internal Int32 daysInterval;

        /// <summary>
        /// None of the constructors assigns the coordinate, time zone, daylight, country, city or
        /// dstConf fields, so they start at their defaults.
        /// </summary>
        internal Int32 longitudeDegrees;
        internal Int32 longitudeMinute;
        internal Int32 latitudeDegrees;
        internal Int32 latitudeMinute;
        internal bool applyNightRedutionOff;
        internal bool applyNightRedutionOn;
        internal TimeSpan nightRedutionOff;
        internal TimeSpan nightRedutionOn;
        internal TimeSpan timeZone;
        internal string timeZoneSign;
        internal PAINT_ID sunsetType;
        internal TimeSpan sunsetOffset;
        internal string sunsetSign;
        internal PAINT_ID sunriseType;
        internal TimeSpan sunriseOffset;
        internal string sunriseSign;
        internal DaylightTime dst;
        internal Int32 pulseHour2;
        internal Int32 pulseMinute2;
        internal Int32 pulseSecond2;
        internal string country;
        internal string city;
        internal string dstConf;

        /// <summary>
        /// programmed space in memory
        /// </summary>
        internal virtual int Size
        {
            // Base events take no program memory; V10Event overrides this.
            get { return 0; }
        }

        /// <summary>
        /// Prepares the date range list
        /// </summary>
        internal Event()
        {
            // Created here so that every derived constructor, which runs after this one, can add
            // ranges, and Size can count them without a null check.
            dateRange = new List<DateRange>();
        }

        /// <summary>
        /// String for GUI listbox
        /// </summary>
        public override string ToString()
        {
            // Array position equals the numeric PROGRAM_ID value: 0 None, 1 "On Off", 2 Pulse, 3
            // Cycle, 4 Off. The strings are read from the language manager on each call. An id
            // whose value is below 0 or above 4 throws IndexOutOfRangeException at the lookup.
            String[] strID = { Program.languageMng.g11n_None, 
                Program.languageMng.g11n_On + " " + Program.languageMng.g11n_Off, Program.languageMng.g11n_Pulse, 
                Program.languageMng.g11n_Cycle, Program.languageMng.g11n_Off };
            return strID[(int)id];
        }
        public string SunType(PAINT_ID id)
        {
            // Uses the PAINT_ID parameter, which hides the id field. Positions are 0 None, 1 On, 2
            // Off and 3 Pulse, with 4 and 5 both None. Values outside 0 to 5 throw
            // IndexOutOfRangeException.
            String[] strID = { Program.languageMng.g11n_None, Program.languageMng.g11n_On, 
                Program.languageMng.g11n_Off, Program.languageMng.g11n_Pulse, 
                Program.languageMng.g11n_None, Program.languageMng.g11n_None};
            return strID[(int)id];
        }
    }
    /// <summary>
    /// Event with the memory-size rule and one constructor per program kind; every constructor
    /// stores the channel list it receives by reference.
    /// </summary>
    internal class V10Event : Event
    {
        /// <summary>
        /// programmed space in memory.
        /// weekly, astro and holiday = 1
        /// annually = dates depending
        /// </summary>
        internal override int Size
        {
            get
            {
                int ret = 0;
                // Weekly, astro and holiday programs take one memory slot. Annual and single-day
                // annual programs take one per date range, so three ranges give 3. Any other type
                // reports 0.
                switch (type)
                {
                    case (PROGRAM_TYPE.WEEKLY):
                    case (PROGRAM_TYPE.ASTRO):
                    case (PROGRAM_TYPE.HOLIDAY):
                        ret = 1;
                        break;

                    case (PROGRAM_TYPE.ANNUALLY):
                    case (PROGRAM_TYPE.SINGLEDAY_ANNUAL):
                        ret += this.dateRange.Count;
                        break;
                }
                return ret;
            }
        }

        #region Constructors
        /// <summary>
        /// Event constructor for ON/OFF
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, Boolean holiday,
            List<int> channel, Int32 startingMinute, Int32 startingHour, Int32[] startingWeekday,
            Int32 endingMinute, Int32 endingHour, Int32[] endingWeekday, Int32[] holidaySetting)
        {
            this.type = type;
            this.id = id;
            this.channel = channel;
            this.startingMinute = startingMinute;
            this.startingHour = startingHour;
            this.endingMinute = endingMinute;
            this.endingHour = endingHour;
            this.startingWeekday = startingWeekday;
            this.endingWeekday = endingWeekday;
            this.holiday = holiday;
            // holidaySetting is optional. When it is given it needs at least four entries, or the
            // reads below throw IndexOutOfRangeException.
            if (null != holidaySetting)
            {
                this.holidayStartingMonth = holidaySetting[0];
                this.holidayStartingDay = holidaySetting[1];
                this.holidayEndingMonth = holidaySetting[2];
                this.holidayEndingDay = holidaySetting[3];
            }
        }
        /// <summary>
        /// Event constructor for ON/OFF
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, Boolean holiday, 
            List<int> channel, Int32 startingMinute, Int32 startingHour, Int32[] startingWeekday,
            Int32 endingMinute, Int32 endingHour, Int32[] endingWeekday)
        {
            // Same as the overload above but leaves the holiday date fields at zero; the pulse and
            // cycle constructors chain to this one and then set the holiday dates themselves.
            this.type = type;
            this.id = id;
            this.channel = channel;
            this.startingMinute = startingMinute;
            this.startingHour = startingHour;
            this.startingWeekday = startingWeekday;
            this.endingMinute = endingMinute;
            this.endingHour = endingHour;
            this.endingWeekday = endingWeekday;
            this.holiday = holiday;
        }
        /// <summary>
        /// Event constructor for Pulse
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, Boolean holiday, List<int> channel,
            Int32 startingMinute, Int32 startingHour, Int32[] startingWeekday,
            Int32 durationSecond, Int32 durationMinute, Int32 durationHour, Int32 durationDay, Int32[] holidaySetting)
            : this(id, type, holiday, channel, 
            startingMinute, startingHour, startingWeekday,
            startingMinute, startingHour, startingWeekday)
        {
            // The chained call passed the start time and start weekdays as the end values too, so
            // a pulse event ends when it starts: start 07:30 gives end 07:30. Only the seconds and
            // minutes of the duration are stored; durationHour and durationDay are not read, and
            // the hour and day fields are zeroed.
            this.pulseSecond = durationSecond;
            this.pulseMinute = durationMinute;
            this.pulseHour = 0;
            this.pulseDay = 0;
            if (null != holidaySetting)
            {
                this.holidayStartingMonth = holidaySetting[0];
                this.holidayStartingDay = holidaySetting[1];
                this.holidayEndingMonth = holidaySetting[2];
                this.holidayEndingDay = holidaySetting[3];
            }
        }
        /// <summary>
        /// Event constructor for Cycle
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, Boolean holiday, List<int> channel, 
            Int32 startingMinute, Int32 startingHour, Int32[] startingWeekday,
            Int32 endingMinute, Int32 endingHour, Int32[] endingWeekday, 
            Int32 durationSecond, Int32 durationMinute, Int32 durationHour, Int32 durationDay, 
            Int32 periodSecond, Int32 periodMinute, Int32 periodHour, Int32 periodDay, Int32[] holidaySetting)
            : this(id, type, holiday, channel, 
            startingMinute, startingHour, startingWeekday,
            endingMinute, endingHour, endingWeekday)
        {
            // Duration goes to the pulse fields and period to the cycle fields, in all four units
            // each; the start and end window came through the chained ON/OFF constructor.
            this.pulseSecond = durationSecond;
            this.pulseMinute = durationMinute;
            this.pulseHour = durationHour;
            this.pulseDay = durationDay;
            this.cycleSecond = periodSecond;
            this.cycleMinute = periodMinute;
            this.cycleHour = periodHour;
            this.cycleDay = periodDay;
            if (null != holidaySetting)
            {
                this.holidayStartingMonth = holidaySetting[0];
                this.holidayStartingDay = holidaySetting[1];
                this.holidayEndingMonth = holidaySetting[2];
                this.holidayEndingDay = holidaySetting[3];
            }
        }
        /// <summary>
        /// Event Constructor for Climatic
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, List<int> channel,
            Int32 startingMinute, Int32 startingHour, Int32 endingMinute, Int32 endingHour)
        {
            // No weekdays, holiday flag or holiday dates are set here, so startingWeekday and
            // endingWeekday stay null and holiday stays false. The annual pulse and annual cycle
            // constructors chain to this one.
            this.type = type;
            this.id = id;
            this.channel = channel;
            this.startingMinute = startingMinute;
            this.startingHour = startingHour;
            this.endingMinute = endingMinute;
            this.endingHour = endingHour;
        }
        /// <summary>
        /// Event Constructor for annual pulse
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, List<int> channel, 
            Int32 startingMinute, Int32 startingHour,
            Int32 durationSecond, Int32 durationMinute, Int32 durationHour, Int32 durationDay)
            : this(id, type, channel, startingMinute, startingHour, startingMinute, startingHour)
        {
            // The chained call makes the end time equal the start time, as in the weekly pulse
            // constructor.
            this.pulseSecond = durationSecond;
            this.pulseMinute = durationMinute;
            this.pulseHour = 0; // Not allowed anyway
            this.pulseDay = 0; // Not allowed anyway
        }
        /// <summary>
        /// Event Constructor for annual cycle
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, List<int> channel,
            Int32 startingMinute, Int32 startingHour, Int32 endingMinute, Int32 endingHour,
            Int32 durationSecond, Int32 durationMinute, Int32 durationHour, Int32 durationDay,
            Int32 periodSecond, Int32 periodMinute, Int32 periodHour, Int32 periodDay)
            : this(id, type, channel, startingMinute, startingHour, endingMinute, endingHour)
        {
            // Same duration and period mapping as the weekly cycle constructor, but without
            // weekdays or holiday dates.
            this.pulseSecond = durationSecond;
            this.pulseMinute = durationMinute;
            this.pulseHour = durationHour;
            this.pulseDay = durationDay;
            this.cycleSecond = periodSecond;
            this.cycleMinute = periodMinute;
            this.cycleHour = periodHour;
            this.cycleDay = periodDay;
        }
        /// <summary>
        /// The only constructor that fills the sunrise, sunset, night reduction, days interval and
        /// second pulse fields, and the only one that adds a date range.
        /// </summary>
        internal V10Event(PROGRAM_ID id, PROGRAM_TYPE type, Int32[] DaysOfWeek, Int32 startingHour, Int32 startingMinute,
            Int32 endingHour, Int32 endingMinute, Int32 pulseHour, Int32 pulseMinute, Int32 pulseSecond, Int32 pulseHour2,
            Int32 pulseMinute2, Int32 pulseSecond2, List<Int32> selectedChannels, PAINT_ID sunriseType, TimeSpan sunriseOffset, String sunriseSign,
            PAINT_ID sunsetType, TimeSpan sunsetOffset, String sunsetSign, DateTime dateRangeFrom, DateTime dateRangeTo, Int32 daysInterval,
            TimeSpan nightRedutionOn, TimeSpan nightRedutionOff, Boolean applyNightRedutionOff, Boolean applyNightRedutionOn)
        {
            this.type = type;
            this.id = id;
            // Both weekday fields refer to one new array sized like DaysOfWeek. The caller's array
            // is therefore not shared, but the two fields share theirs.
            this.startingWeekday = this.endingWeekday = new Int32[DaysOfWeek.Length];
            DaysOfWeek.CopyTo(this.startingWeekday, 0);
            DaysOfWeek.CopyTo(this.endingWeekday, 0);
            this.channel = selectedChannels;
            this.startingMinute = startingMinute;
            this.startingHour = startingHour;
            this.endingMinute = endingMinute;
            this.endingHour = endingHour;
            // Adds exactly one range, so for annual types Size reports 1 until more ranges are
            // added.
            this.dateRange.Add(new DateRange(dateRangeFrom, dateRangeTo));
            this.applyNightRedutionOn = applyNightRedutionOn;
            this.nightRedutionOn = nightRedutionOn;
            this.nightRedutionOff = nightRedutionOff;
            this.applyNightRedutionOff = applyNightRedutionOff;
            this.daysInterval = daysInterval;
            this.sunriseType = sunriseType;
            this.sunriseOffset = sunriseOffset;
            this.sunriseSign = sunriseSign;
            this.sunsetType = sunsetType;
            this.sunsetOffset = sunsetOffset;
            this.sunsetSign = sunsetSign;
            this.pulseHour = pulseHour;
            this.pulseMinute = pulseMinute;
            this.pulseSecond = pulseSecond;
            this.pulseHour2 = pulseHour2;
            this.pulseMinute2 = pulseMinute2;
            this.pulseSecond2 = pulseSecond2;
        }
        #endregion
    }
}
