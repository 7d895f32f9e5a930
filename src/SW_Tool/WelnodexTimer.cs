using System;

namespace SW_Tool
{
    /// <summary>
    /// A timer model with the number of extension modules used in a program. The models are the
    /// lines of the customization's models file, read by ConfigurationManager:
    /// name;family (TIMER_ID);modelId;maxPrograms;channels;timerImage;hasAnnualTab;hasAstroTab;
    /// hasHolidayTab;weeklyHoliday;annualOffCmd;lanMenus;priorityTable.
    /// </summary>
    public class WelnodexTimer
    {
        public string name, modelId, timerImage;
        public TIMER_ID timerID;
        public int maxPrograms, channels, extentions;
        public bool hasAnnualTab, hasAstroTab, hasHolidayTab, weeklyHoliday, annualOffCmd, lanMenus, priorityTable;

        private string[] model;

        // Each extension module adds two channels.
        public int TotalChannels { get { return channels + 2 * extentions; } }

        /// <summary>
        /// A new timer of the model with this name, without extensions. The name may also come as
        /// the file loader passes it, with "/" turned into "-" and without spaces.
        /// </summary>
        public WelnodexTimer(string name)
            : this(Program.configMng.availableTimers.Find(t => PlainName(t.name) == PlainName(name)).model)
        {
        }

        internal WelnodexTimer(string[] model)
        {
            this.model = model;
            name = model[0];
            timerID = (TIMER_ID)Enum.Parse(typeof(TIMER_ID), model[1]);
            modelId = model[2];
            maxPrograms = Convert.ToInt32(model[3]);
            channels = Convert.ToInt32(model[4]);
            timerImage = model[5];
            hasAnnualTab = Boolean.Parse(model[6]);
            hasAstroTab = Boolean.Parse(model[7]);
            hasHolidayTab = Boolean.Parse(model[8]);
            weeklyHoliday = Boolean.Parse(model[9]);
            annualOffCmd = Boolean.Parse(model[10]);
            lanMenus = Boolean.Parse(model[11]);
            priorityTable = Boolean.Parse(model[12]);
        }

        private static string PlainName(string name)
        {
            return name.Replace("/", "-").Replace(" ", "");
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// The session file's ID entry: the name and the extensions in hex, e.g. "Top 2,01".
        /// </summary>
        public string PrettyPrint()
        {
            return name + "," + extentions.ToString("X2");
        }
    }
}
