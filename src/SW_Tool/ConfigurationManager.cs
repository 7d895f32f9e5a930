using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class ConfigurationManager
    {
        public enum DSTMODE { AUTO_EU, AUTO_US, CALIBRATE1, CALIBRATE2, NONE }
        public string applicationName, version, language, company, companyLink, appIconName, logoName, backGroundName, printBackground, mainColor, xmlURL, URLForDownloading, alternativeDDNS;
        public bool autoUpdate;
        public List<WelnodexTimer> availableTimers = new List<WelnodexTimer>();
        public List<AssignedIconToChannel> imagesForChannelTab = new List<AssignedIconToChannel>();
        public WorkgroupSettings[] lanWorkgroupArray;
        public string projectName, creator;
        public DateTime creationTime, lastWriteTime;
        public Dictionary<string, string> channelNames = new Dictionary<string, string>();
        public int[] priorityValues, priorityDefault;
        public bool timeFormat24h;
        public string gmt;
        public DSTMODE DSTSet;
        public DateTime DSTStart, DSTEnd;
        public DayOfWeek firstDayOfWeek;
        public string holidayCountry, location, astroCountry, astroCity;
        public short longitudeDegrees;
        public sbyte latitudeDegrees;
        public ConfigurationManager() { }
        public void SaveConfiguration() { }
        public void InitializeTimerSettings() { }
    }
}
