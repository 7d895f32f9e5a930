using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class WelnodexTimer
    {
        public string name, timerID2, timerImage;
        public TIMER_ID timerID;
        public int maxPrograms, channels, extentions;
        public int TotalChannels { get { return channels + 2 * extentions; } }
        public bool hasAnnualTab, hasAstroTab, hasHolidayTab, weeklyHoliday, annualOffCmd, lanMenus, priorityTable;
        public WelnodexTimer(string name) { this.name = name; }
        public override string ToString() { return name; }
        public string PrettyPrint() { return name + "," + extentions.ToString("X2"); }
    }
}
