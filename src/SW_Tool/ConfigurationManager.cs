using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace SW_Tool
{
    /// <summary>
    /// The configuration of the program. It is read at start from the customization's config file:
    /// "key=value" lines, each key named after the member it sets, plus the repeated keys
    /// availableLanguage (name;file), lanWorkgroup (name;IsInLanNet) and lanDevice
    /// (workgroup;installation;serial;mac;ip;port). Lines starting with "//" are comments. The timer
    /// models come from the models file beside it. At shutdown the file is written back with the
    /// current values.
    /// </summary>
    public class ConfigurationManager
    {
        // The order is fixed: TimerSettings indexes its DST list with it, and V10Manager stores
        // the modes before NONE as value + 4.
        public enum DSTMODE { AUTO_EU, AUTO_US, CALIBRATE1, CALIBRATE2, NONE }

        public string applicationName, version, language, company, companyLink, appIconName, logoName, backGroundName, printBackground, mainColor, xmlURL, URLForDownloading, alternativeDDNS;
        public bool autoUpdate;
        public List<WelnodexTimer> availableTimers = new List<WelnodexTimer>();
        public List<AssignedIconToChannel> imagesForChannelTab = new List<AssignedIconToChannel>();
        public WorkgroupSettings[] lanWorkgroupArray;
        public string projectName = string.Empty, creator = string.Empty;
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

        private string configFile;

        public ConfigurationManager()
        {
            configFile = Program.customizationPath + "config" + Program.fileEnding;
            Program.languageMng.availableLanguage = new Dictionary<string, string>();
            List<WorkgroupSettings> workgroups = new List<WorkgroupSettings>();

            foreach (string line in File.ReadAllLines(configFile))
            {
                if (line.StartsWith("//") || !line.Contains("="))
                {
                    continue;
                }
                string key = line.Substring(0, line.IndexOf('='));
                string value = line.Substring(key.Length + 1);
                string[] fields = value.Split(';');

                switch (key)
                {
                    case "availableLanguage":
                        Program.languageMng.availableLanguage.Add(fields[0], fields[1]);
                        break;
                    case "lanWorkgroup":
                        workgroups.Add(new WorkgroupSettings() { workGroupName = fields[0], IsInLanNet = Boolean.Parse(fields[1]), deviceList = new List<LanDevice>() });
                        break;
                    case "lanDevice":
                        // A device belongs to the workgroup of that name listed before it.
                        workgroups.Find(ws => ws.workGroupName == fields[0]).deviceList.Add(
                            new LanDevice() { installationName = fields[1], serialNumber = fields[2], macAdress = fields[3], IpAddress = fields[4], tcpPort = fields[5] });
                        break;
                    default:
                        FieldInfo field = GetType().GetField(key);
                        field.SetValue(this, ValueFromText(field.FieldType, value));
                        break;
                }
            }
            lanWorkgroupArray = workgroups.ToArray();

            foreach (string line in File.ReadAllLines(Program.customizationPath + "timers" + Program.fileEnding))
            {
                if (!line.StartsWith("//") && line.Contains(";"))
                {
                    availableTimers.Add(new WelnodexTimer(line.Split(';')));
                }
            }
        }

        /// <summary>
        /// Writes the configuration file back with the current values. Its lines stay in their
        /// order; the LAN lines are written anew from lanWorkgroupArray at the end.
        /// </summary>
        public void SaveConfiguration()
        {
            List<string> lines = new List<string>();

            foreach (string line in File.ReadAllLines(configFile))
            {
                string key = line.Contains("=") ? line.Substring(0, line.IndexOf('=')) : string.Empty;
                FieldInfo field = line.StartsWith("//") ? null : GetType().GetField(key);

                if (null != field)
                {
                    lines.Add(key + "=" + TextFromValue(field.GetValue(this)));
                }
                else if (key != "lanWorkgroup" && key != "lanDevice")
                {
                    lines.Add(line);
                }
            }

            foreach (WorkgroupSettings ws in lanWorkgroupArray)
            {
                if (ws != null && !string.IsNullOrEmpty(ws.workGroupName))
                {
                    lines.Add("lanWorkgroup=" + ws.workGroupName + ";" + ws.IsInLanNet);
                    foreach (LanDevice dev in (ws.deviceList ?? new List<LanDevice>()))
                    {
                        lines.Add("lanDevice=" + ws.workGroupName + ";" + dev.installationName + ";" + dev.serialNumber + ";" + dev.macAdress + ";" + dev.IpAddress + ";" + dev.tcpPort);
                    }
                }
            }

            File.WriteAllLines(configFile, lines.ToArray());
        }

        /// <summary>
        /// Resets the values that belong to one program (project, channel names and icons,
        /// priorities), before a program file is read or after it failed to load.
        /// </summary>
        public void InitializeTimerSettings()
        {
            projectName = string.Empty;
            creator = string.Empty;
            channelNames.Clear();
            imagesForChannelTab.Clear();
            // Copied element by element, since other holders keep the same array.
            priorityDefault.CopyTo(priorityValues, 0);
        }

        // Dates are "dd.MM" (only month and day are used), priorities hex like "01,02", everything
        // else as its invariant text (enum names, True/False, numbers).
        private static object ValueFromText(Type type, string text)
        {
            if (type == typeof(int[]))
            {
                return Welnodex.ParsingUtils.HexStringToInt32Array(text, ",");
            }
            if (type == typeof(DateTime))
            {
                return DateTime.ParseExact(text, "dd.MM", CultureInfo.InvariantCulture);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static string TextFromValue(object value)
        {
            if (value is int[])
            {
                return Welnodex.ParsingUtils.Int32ArrayToHexString((int[])value, ",");
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("dd.MM", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
