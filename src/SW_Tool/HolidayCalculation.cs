using System;

namespace SW_Tool
{
    /// <summary>
    /// A holiday on its date in one year. A line of Holidays_floating.csv is evaluated for the year:
    ///
    ///   rule;weekdayRule;country;name        (';'-separated, lines containing "//" are comments)
    ///
    /// rule, with weekdayRule "no": the day count from Easter Sunday (Gregorian), written
    ///   "+ N d" or "- N d" (sign, space, number, " d"). "+ 39 d" is Ascension Day, "+ 0 d" Easter Sunday.
    /// rule, with weekdayRule "yes": "n-w-m", the n-th weekday w of month m, in decimal without
    ///   leading zeros; w is 1 = Monday ... 7 = Sunday, n is 1..4, or 5 for the last one.
    ///   "4-4-11" is the fourth Thursday of November, "5-1-5" the last Monday of May.
    /// The readers match lines by substrings (country, name, "yes", and the rule as V10Manager
    /// writes it back).
    /// </summary>
    public class HolidayCalculation
    {
        public int Year, Month, Day;
        public string Name;
        // A holiday of the fixed file (on the same day every year), not a floating rule
        internal bool fixedDay;

        public HolidayCalculation(string csvLine, int year)
        {
            string[] fields = csvLine.Split(';');
            DateTime date;
            if (fields[1] == "yes")
            {
                string[] nwm = fields[0].Split('-');
                int n = Convert.ToInt32(nwm[0]), weekday = Convert.ToInt32(nwm[1]) % 7, month = Convert.ToInt32(nwm[2]);
                DateTime first = new DateTime(year, month, 1);
                int day = 1 + (weekday - (int)first.DayOfWeek + 7) % 7 + 7 * (n - 1);
                // The fifth weekday falls back to the fourth in months that have only four.
                if (day > DateTime.DaysInMonth(year, month))
                    day -= 7;
                date = new DateTime(year, month, day);
            }
            else
            {
                date = EasterSunday(year).AddDays(Convert.ToInt32(fields[0].Split('d')[0].Replace(" ", "")));
            }
            Year = date.Year;
            Month = date.Month;
            Day = date.Day;
            Name = fields[3];
        }

        /// <summary>
        /// A holiday on a fixed day of the year (a line of Holidays_fixed.csv).
        /// </summary>
        internal HolidayCalculation(string name, int year, int month, int day)
        {
            Name = name;
            Year = year;
            Month = month;
            Day = day;
            fixedDay = true;
        }

        // Gregorian computus (anonymous algorithm).
        private static DateTime EasterSunday(int year)
        {
            int a = year % 19, b = year / 100, c = year % 100;
            int h = (19 * a + b - b / 4 - (b - (b + 8) / 25 + 1) / 3 + 15) % 30;
            int l = (32 + 2 * (b % 4) + 2 * (c / 4) - h - c % 4) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            return new DateTime(year, (h + l - 7 * m + 114) / 31, (h + l - 7 * m + 114) % 31 + 1);
        }
    }
}
