using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace SW_Tool
{
    /// <summary>
    /// Class that represents a virtual program memory
    /// </summary>
    abstract class Event_Manager
    {
        /// <summary> the program counter </summary>
        internal PROGRAM_ID currentProgram;
        /// <summary>
        /// event lists
        /// </summary>
        internal List<Event> weeklyEvents, holidayEvents, annualEvents, astroEvents, trickEvents;
        /// <summary>
        /// for the [UNDO] operation
        /// </summary>
        internal Event redo;
        /// <summary>
        /// maximum space in timer memory
        /// </summary>
        internal int memorySize, maxMemorySize;
        /// <summary>
        /// Is the program memory empty?
        /// </summary>
        internal bool Empty
        {
            // trickEvents is not checked, so a manager that holds only trick copies still reports
            // as empty.
            get { return ((0 == weeklyEvents.Count) && (0 == annualEvents.Count) && (0 == astroEvents.Count) && (0 == holidayEvents.Count)); }
        }

        #region Constructors
        /// <summary>
        /// Memory container constructor
        /// </summary>
        /// <param name="maxEvents"> the constraint is different between digi/top and V10 </param>
        internal Event_Manager(int maxEvents)
        {
            weeklyEvents = new List<Event>();
            annualEvents = new List<Event>();
            astroEvents = new List<Event>();
            holidayEvents = new List<Event>();
            trickEvents = new List<Event>();
            this.currentProgram = PROGRAM_ID.NONE;
            // Units are compared against the events' Size values, not a count of events.
            this.maxMemorySize = maxEvents;
            this.memorySize = 0;
        }
        #endregion
        #region Undo & Redo
        /// <summary>
        /// Add the last create event to memory and return number of items memorised
        /// </summary>
        /// <returns>number of redos</returns>
        internal int RedoEvent() // add event to manager
        {
            // This condition holds for any list, so the stored redo event is always re-added.
            // CheckMemory then throws if there is no room.
            if (0 <= this.weeklyEvents.Count)
            {
                CheckMemory(this.redo);
                // The returned index is only meaningful when the redo event was weekly. Other
                // types go into other lists.
                return this.weeklyEvents.Count - 1;
            }
            return 0;
        }
        /// <summary>
        /// Retrieve the index of the event to be deleted using the [UNDO] button
        /// </summary>
        /// <returns>index on top of the stack</returns>
        internal int GetIndexToRedo()
        {
            return this.weeklyEvents.Count;
        }
        internal int GetIndexToUndo()
        {
            return this.weeklyEvents.Count;
        }
        /// <summary>
        /// Removes last event from memory and returns number of items left
        /// </summary>
        /// <returns>number of items left; -1 iff overflow</returns>
        internal int UndoEvent()
        {
            // Only the last weekly event is removed, and its memory freed. Returns -1 when the
            // weekly list is empty.
            if (0 < this.weeklyEvents.Count)
            {
                this.memorySize -= this.weeklyEvents[weeklyEvents.Count - 1].Size;
                this.weeklyEvents.RemoveAt(weeklyEvents.Count - 1);
                return weeklyEvents.Count;
            }
            return -1;
        }
        #endregion

        protected void CheckMemory(Event e)
        {
            // The file is marked unsaved even when the memory check below throws.
            Program.mainDialog.fileSaved = false;
            // Written as a subtraction, this rejects any event for which memorySize + Size would
            // exceed maxMemorySize. For example, with a maximum of 100, 98 used and a size of 3,
            // the check 98 > 97 throws. When it throws, nothing has been added.
            if (memorySize > (maxMemorySize - e.Size))
            {
                throw new OutOfMemoryException();
            }
            memorySize += e.Size;
            switch (e.type)
            {
                case PROGRAM_TYPE.WEEKLY:
                    this.weeklyEvents.Add(e);
                    break;
                case PROGRAM_TYPE.ANNUALLY:
                case PROGRAM_TYPE.SINGLEDAY_ANNUAL:
                    this.annualEvents.Add(e);
                    break;
                case PROGRAM_TYPE.ASTRO:
                    this.astroEvents.Add(e);
                    // The trick copy is made only for a TOP_TIMER with the trick unit, for an
                    // astro ON/OFF event whose sunrise type is OFF.
                    if ((Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId)
                        && (PROGRAM_ID.ON_OFF == e.id)
                        && (e.sunriseType == PAINT_ID.OFF)
                        && (TIMER_ID.TOP_TIMER == Program.usedTimer.timerID))
                    {
                        if ((e.nightRedutionOff <= e.nightRedutionOn)
                            )
                        {
                            // The trick copy is a plain Event, so it adds no size and leaves
                            // memorySize unchanged.
                            Event trick = new Event();
                            trick.startingHour = 0;
                            trick.startingMinute = 0;
                            trick.endingHour = 0;
                            trick.endingMinute = 0;
                            // The channel list is copied, so removing a channel from the original
                            // later leaves the trick's list unchanged, and the reverse also holds.
                            trick.channel = new List<int>(e.channel);
                            trick.sunriseSign = e.sunriseSign;
                            trick.sunriseOffset = e.sunriseOffset;
                            trick.sunriseType = e.sunriseType;
                            trick.sunsetSign = e.sunsetSign;
                            trick.sunsetOffset = e.sunsetOffset;
                            trick.sunsetType = e.sunsetType;
                            trick.nightRedutionOff = e.nightRedutionOff;
                            trick.nightRedutionOn = e.nightRedutionOn;
                            trick.applyNightRedutionOff = e.applyNightRedutionOff;
                            trick.applyNightRedutionOn = e.applyNightRedutionOn;
                            trick.longitudeDegrees = e.longitudeDegrees;
                            trick.longitudeMinute = e.longitudeMinute;
                            trick.latitudeDegrees = e.latitudeDegrees;
                            trick.latitudeMinute = e.latitudeMinute;
                            trick.timeZoneSign = e.timeZoneSign;
                            trick.timeZone = e.timeZone;
                            // Requires at least one date range on the source event. Year 2012 is a
                            // leap year, so 29 February can be built. Only the day and month are
                            // kept, which EventRemove later matches on.
                            trick.dateRange.Add(new DateRange(
                                new DateTime(2012,e.dateRange[0].from.Month, e.dateRange[0].from.Day),
                                new DateTime(2012, e.dateRange[0].to.Month, e.dateRange[0].to.Day)));
                            trick.daysInterval = e.daysInterval;
                            trick.dst = e.dst;
                            trick.pulseHour = e.pulseHour;
                            trick.pulseMinute = e.pulseMinute;
                            trick.pulseSecond = e.pulseSecond;
                            trick.pulseHour2 = e.pulseHour2;
                            trick.pulseMinute2 = e.pulseMinute2;
                            trick.pulseSecond2 = e.pulseSecond2;
                            trick.country = e.country;
                            trick.city = e.city;
                            trick.dstConf = e.dstConf;
                            this.trickEvents.Add(trick);
                        }
                    }
                    break;
                case PROGRAM_TYPE.HOLIDAY:
                    holidayEvents.Add(e);
                    break;
            }
            // This is set only after a successful add, so a rejected event leaves the earlier redo
            // target in place.
            this.redo = e;
        }

        #region new methods to be used by GUI
        /// <summary>
        /// find the next index of an event containing a certain channel by a given offset
        /// </summary>
        /// <param name="channel">channel to be searched</param>
        /// <param name="offset">index to start the search</param>
        /// <returns>index of event found containing desired channel; -1 if reach the end of list</returns>
        internal int EventGetNext(int channel, int offset, List<Event> eventList)
        {
            // Returns -1 when the offset is at or past the end of the list.
            for (int f = offset; f < eventList.Count; f++)
            {
                Event e = eventList[f];
                switch (channel)
                {
                    // Channel 0 matches any event, so the offset itself is returned while it is in
                    // range.
                    case 0: // generic channel - selects all
                        return f;
                    default:
                        if (e.channel.Contains(channel))
                        {
                            return f;
                        }
                        break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Remove an item from listEvents
        /// </summary>
        internal void EventRemove(int index, List<Event> eventList, int ch)
        {
            Event e = eventList[index];
            switch (ch)
            {
                case 0: // generic channel - selects all
                    eventList.Remove(e);
                    // Memory is freed only when the whole event leaves the list.
                    this.memorySize -= e.Size;
                    Program.mainDialog.fileSaved = false;
                    break;
                default:
                    if (e.channel.Contains(ch))
                    {
                        // This edits the event's own channel list, which may be the list the
                        // caller passed in when the event was created.
                        e.channel.Remove(ch);
                        if (0 == e.channel.Count)
                        {
                            eventList.Remove(e);
                            this.memorySize -= e.Size;
                            Program.mainDialog.fileSaved = false;
                        }
                    }
                    break;
            }
            // This uses e after it may already have been removed, so that the paired trick copy is
            // also cleaned up.
            if ((Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId) && (PROGRAM_TYPE.ASTRO == e.type)
                && (PROGRAM_ID.ON_OFF == e.id) && (e.sunriseType == PAINT_ID.OFF))
            {
                // The loop runs over a copy so that trickEvents can be changed while iterating.
                List<Event> tmp = new List<Event>();
                tmp.AddRange(trickEvents);
                foreach (Event ev in tmp)
                {
                    // Trick copies are matched only on the day and month of their first date
                    // range, because the year was replaced with 2012.
                    if (ev.dateRange[0].from.Day == e.dateRange[0].from.Day
                        && ev.dateRange[0].from.Month == e.dateRange[0].from.Month
                        && ev.dateRange[0].to.Day == e.dateRange[0].to.Day
                        && ev.dateRange[0].to.Month == e.dateRange[0].to.Month)
                    {
                        switch (ch)
                        {
                            case 0:
                                trickEvents.Remove(ev);
                                break;
                            default:
                                ev.channel.Remove(ch);
                                if (0 == ev.channel.Count)
                                {
                                    trickEvents.Remove(ev);
                                }
                                break;
                        }
                        // Only the first matching trick copy is changed.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// function prototype to look for an event
        /// </summary>
        /// <param name="id">ON_OFF/PULSE/CYCLE</param>
        /// <param name="channel">channel desired</param>
        /// <returns>event found in event list</returns>
        internal Event LookForEvent(PROGRAM_ID id, int channel, int day, int hour, int minute, string prog, List<Event> eventList)
        {
            for (int entryNumber = 0; entryNumber < eventList.Count; entryNumber++)
            {
                Event eventLookFor = eventList[entryNumber];

                if (id == eventLookFor.id) // check event name
                {
                    if (eventLookFor.channel.Contains(channel))
                    {// check channel number
                        // day indexes the weekday arrays and must be in 0..6. An event matches on
                        // either its start time or its end time.
                        if (
                            ((1 == eventLookFor.startingWeekday[day]) && (hour == eventLookFor.startingHour) && (minute == eventLookFor.startingMinute))
                            || ((1 == eventLookFor.endingWeekday[day]) && (hour == eventLookFor.endingHour) && (minute == eventLookFor.endingMinute)
                            ))
                        {
                            return eventLookFor;
                        }
                    }
                }
            }
            return null;
        }
        #endregion
        #region File methods
        internal abstract void OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, Int32[] startingDayOfWeek, Int32 startingHour,
            Int32 startingMinute, Int32[] endingDayOfWeek, Int32 endingHour, Int32 endingMinute, List<Int32> selectedChannels, Int32[] holidaySetting);
        /// <summary>
        /// Stores event on the timer programming memory
        /// </summary>
        /// <param name="type">Leisure, holiday or special day</param>
        /// <param name="id">Sw event option from combolist</param>
        /// <param name="startingHour">starting hour</param>
        /// <param name="startingMinute">starting minute</param>
        /// <param name="endingHour">ending hour</param>
        /// <param name="endingMinute">ending minute</param>
        /// <param name="selectedChannels">array of channels where to program event</param>
        /// <param name="DaysOfWeek">7 days booleans; true to switch on event</param>
        /// <param name="dtList">Programmed date ranges are set here</param>
        internal abstract void OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, Int32 startingHour, Int32 startingMinute,
            Int32 endingHour, Int32 endingMinute, List<Int32> selectedChannels,
            Int32[] DaysOfWeek, List<DateRange> dtList);
        internal abstract void OnOffEventAdd(PROGRAM_ID id, Int32[] DaysOfWeek, Int32 startingHour, Int32 startingMinute,
            Int32 endingHour, Int32 endingMinute, Int32 pulseHour, Int32 pulseMinute, Int32 pulseSecond, Int32 pulseHour2,
            Int32 pulseMinute2, Int32 pulseSecond2, List<Int32> selectedChannels, Int32 longitudeDegrees, Int32 longitudeMinute,
            Int32 latitudeDegrees, Int32 latitudeMinute, PAINT_ID sunriseType, TimeSpan sunriseOffset, String sunriseSign,
            PAINT_ID sunsetType, TimeSpan sunsetOffset, String sunsetSign, TimeSpan timeZone, String timeZoneSign, 
            DateTime dateRangeFrom, DateTime dateRangeTo, Int32 daysInterval,
            TimeSpan nightRedutionOn, TimeSpan nightRedutionOff, Boolean applyNightRedutionOff, Boolean applyNightRedutionOn,
            DaylightTime dst, string country, string city, string dstConf);

        internal abstract void PulseEventAdd(PROGRAM_TYPE type, Int32[] startingDayOfWeek, Int32 startingHour, Int32 startingMinute,
            Int32 durationDay, Int32 durationHour, Int32 durationMinute, Int32 durationSecond, List<Int32> selectedChannels, Int32[] holidaySetting);
        /// <summary>
        /// Stores event on the timer programming memory
        /// </summary>
        /// <param name="type">Leisure, holiday or special day</param>
        /// <param name="startingHour">starting hour</param>
        /// <param name="startingMinute">starting minute</param>
        /// <param name="durationDay">pulse duration day</param>
        /// <param name="durationHour">pulse duration hour</param>
        /// <param name="durationMinute">duration minute</param>
        /// <param name="durationSecond">duration second</param>
        /// <param name="selectedChannels">array of channels where to program event</param>
        /// <param name="DaysOfWeek">7 days booleans; true to switch on pulse</param>
        /// <param name="dtList">Programmed date ranges are set here</param>
        internal abstract void PulseEventAdd(PROGRAM_TYPE type, Int32 startingHour, Int32 startingMinute,
            Int32 durationDay, Int32 durationHour, Int32 durationMinute, Int32 durationSecond,
            List<Int32> selectedChannels, Int32[] DaysOfWeek, List<DateRange> dtList);
        internal abstract void CycleEventAdd(PROGRAM_TYPE type, Int32[] startingDayOfWeek, Int32 startingHour, Int32 startingMinute,
            Int32[] endingDayOfWeek, Int32 endingHour, Int32 endingMinute, Int32 durationDay, Int32 durationHour, Int32 durationMinute,
            Int32 durationSecond, Int32 periodDay, Int32 periodHour, Int32 periodMinute, Int32 periodSecond,
            List<Int32> selectedChannels, Int32[] holidaySetting);
        /// <summary>
        /// Stores event on the timer programming memory
        /// </summary>
        /// <param name="type">leisure, holiday or special day</param>
        /// <param name="startingHour">starting hour</param>
        /// <param name="startingMinute">starting minute</param>
        /// <param name="endingHour">ending hour</param>
        /// <param name="endingMinute">ending minute</param>
        /// <param name="durationDay">pulse duration day</param>
        /// <param name="durationHour">pulse duration hour</param>
        /// <param name="durationMinute">pulse duration minute</param>
        /// <param name="durationSecond">pulse duration second</param>
        /// <param name="periodDay">cycle duration day</param>
        /// <param name="periodHour">cycle duration hour</param>
        /// <param name="periodMinute">cycle duration minute</param>
        /// <param name="periodSecond">cycle duration second</param>
        /// <param name="selectedChannels">array of channels where to program event</param>
        /// <param name="DaysOfWeek">7 days booleans; true to switch on event</param>
        /// <param name="dtList">Programmed date ranges are set here</param>
        internal abstract void CycleEventAdd(PROGRAM_TYPE type, Int32 startingHour, Int32 startingMinute,
            Int32 endingHour, Int32 endingMinute, Int32 durationDay, Int32 durationHour, Int32 durationMinute,
            Int32 durationSecond, Int32 periodDay, Int32 periodHour, Int32 periodMinute, Int32 periodSecond,
            List<Int32> selectedChannels, Int32[] DaysOfWeek, List<DateRange> dtList);

        /// <summary>
        /// saves this events in a file
        /// </summary>
        internal abstract string SaveToFile();

        /// <summary>
        /// method to read programs from file
        /// </summary>
        internal abstract void LoadFromFile(ref String fileName, Boolean taxxiFile, Boolean migrating);
        internal void Dump()
        {
            // There are seven names, one per weekday index used by the weekday arrays.
            string[] strDay = { @"Mo", @"Tu", @"We", @"Th", @"Fr", @"Sa", @"Su" };
            Program.errorMng.WriteLog(@"Dumping timer events:");
            Program.errorMng.WriteLog(@"WEEKLY -- starting[hh,mm] -- ending[hh,mm] -- pulse[dd,hh,mm,ss] -- cycle[dd,hh,mm,ss] -- weekday[startWD][endWD] --holiday[holiday?,startMM,startDD,endMM,endDD]");
            int f, g;
            foreach (Event e in this.weeklyEvents)
            {
                string tmp = e.id.ToString() + "\t" +
                    @"startingTime=[" + e.startingHour.ToString(@"X2") + "," + e.startingMinute.ToString("X2") + "] " +
                    @"endingTime=[" + e.endingHour.ToString(@"X2") + "," + e.endingMinute.ToString("X2") + "] " +
                    //Dump pulse
                    @"pulse=[" + e.pulseMinute.ToString(@"X2") + "," + e.pulseSecond.ToString("X2") + "] " +
                    //Dump cycle
                    @"cycle=[" + e.cycleDay.ToString(@"X2") + "," + e.cycleHour.ToString("X2") + "," + e.cycleMinute.ToString(@"X2") + "," + e.cycleSecond.ToString("X2") + "] " +
                    //Dump week days
                    @"weekly=[";
                // The loop stops before the last array entry.
                for (f = 0; f < (e.startingWeekday.Length - 1); f++)
                {
                    tmp += (1 == e.startingWeekday[f]) ? strDay[f] : "  ";
                }
                tmp += @"][";
                for (g = 0; g < (e.endingWeekday.Length - 1); g++)
                {
                    tmp += (1 == e.endingWeekday[g]) ? strDay[g] : "  ";
                }
                tmp += @"] " +
                    //Dump holy day
                    @"holiday=[" + e.holiday.ToString() + (e.holiday ? (@"," + e.holidayStartingMonth + @"," + e.holidayStartingDay + @"," + e.holidayEndingMonth + @"," + e.holidayEndingDay) : "") + "]";

                Program.errorMng.WriteLog(tmp);
            }
            foreach (Event e in this.annualEvents)
            {
                string tmp = e.id.ToString() + "\t" +
                    @"startingTime=[" + e.startingHour.ToString(@"X2") + "," + e.startingMinute.ToString("X2") + "] " +
                    @"endingTime=[" + e.endingHour.ToString(@"X2") + "," + e.endingMinute.ToString("X2") + "] " +
                    //Dump pulse
                    @"pulse=[" + e.pulseMinute.ToString(@"X2") + "," + e.pulseSecond.ToString("X2") + "] " +
                    //Dump cycle
                    @"cycle=[" + e.cycleDay.ToString(@"X2") + "," + e.cycleHour.ToString("X2") + "," + e.cycleMinute.ToString(@"X2") + "," + e.cycleSecond.ToString("X2") + "] " +
                    @"annual=[";
                foreach (DateRange dr in e.dateRange)
                {
                    tmp += @"," + dr.from.ToString() + ":" + dr.to.ToString();
                }
                tmp += "]";
                Program.errorMng.WriteLog(tmp);
            }
            foreach (Event e in this.astroEvents)
            {
                string tmp = e.id.ToString() + "\t" +
                    @"startingTime=[" + e.startingHour.ToString(@"X2") + "," + e.startingMinute.ToString("X2") + "] " +
                    @"endingTime=[" + e.endingHour.ToString(@"X2") + "," + e.endingMinute.ToString("X2") + "] " +
                    //Dump pulse
                    @"pulse=[" + e.pulseMinute.ToString(@"X2") + "," + e.pulseSecond.ToString("X2") + "] " +
                    //Dump cycle
                    @"cycle=[" + e.cycleDay.ToString(@"X2") + "," + e.cycleHour.ToString("X2") + "," + e.cycleMinute.ToString(@"X2") + "," + e.cycleSecond.ToString("X2") + "] " +
                    @"astro=[]";
                Program.errorMng.WriteLog(tmp);
            }
            Program.errorMng.WriteLog(@"-------------------- --------------------");
        }

        internal Event_Manager Copy()
        {
            // Lists are copied, but the Event objects are shared. Changing an event through the
            // copy also changes it in this manager.
            Event_Manager em = null;
            if (TIMER_ID.TOP_TIMER == Program.usedTimer.timerID)
            {
                em = new TopTimerManager(Program.usedTimer.maxPrograms);
            }
            else if (TIMER_ID.DIGI == Program.usedTimer.timerID)
            {
                em = new DigiTimerManager(Program.usedTimer.maxPrograms);
            }
            else if (TIMER_ID.V10_TIMER == Program.usedTimer.timerID)
            {
                em = new V10Manager(Program.usedTimer.maxPrograms);
            }

            em.annualEvents.AddRange(this.annualEvents);
            em.weeklyEvents.AddRange(this.weeklyEvents);
            em.astroEvents.AddRange(this.astroEvents);
            em.holidayEvents.AddRange(this.holidayEvents);
            em.trickEvents.AddRange(this.trickEvents);
            em.maxMemorySize = this.maxMemorySize;
            em.memorySize = this.memorySize;
            em.currentProgram = this.currentProgram;
            return em;
        }
        #endregion
    }
}
