/*
 * Filters configured LAN workgroups to those with a name, and defines Location, a plain record of
 * a named place with coordinates, time zone and elevation.
 */
using System;
using System.Collections.Generic;

using System.Drawing.Imaging;


using System.Linq;

namespace SW_Tool
{
    public static class Helper
    {
        /// <summary>
        /// returns all lan workgroups which contain a workgroup string
        /// </summary>
        /// <returns></returns>
        public static WorkgroupSettings[] GetActiveLanWorkgroups()
        {
            List<WorkgroupSettings> sl = new List<WorkgroupSettings>();
            foreach (WorkgroupSettings ws in Program.configMng.lanWorkgroupArray)
            {
                // Null entries and entries with an empty or null name are skipped.
                if (ws != null && !string.IsNullOrEmpty(ws.workGroupName))
                    sl.Add(ws);
            }
            // Returns null instead of an empty array when nothing qualifies, so callers must check
            // for null.
            if (sl.Count == 0) return null;
            return sl.ToArray();
        }
    }

    public class Location
    {
        public string Name { get; set; }
        public string City { get; set; }
        public string Country { get; set; }

        public int LongitudeDegrees { get; set; }
        public int LongitudeMinutes { get; set; }
        public int LatitudeDegrees { get; set; }
        public int LatitudeMinutes { get; set; }

        public LatitudeTypeEnum LatitudeType { get; set; }
        public LongitudeTypeEnum LongitudeType { get; set; }

        public int TimeZone { get; set; }

        public int Elevation { get; set; }

        /// <summary>
        /// A Location converts to its Name, which is null if Name was never set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
