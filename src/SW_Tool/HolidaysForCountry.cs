using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SW_Tool
{
    /// <summary>
    /// The holidays of one country in one year: its lines of the fixed file (in the application
    /// folder), "name;dd.MM;country", then its lines of Holidays_floating.csv (see
    /// HolidayCalculation). Lines containing "//" are comments.
    /// </summary>
    public class HolidaysForCountry
    {
        public string countryName;
        public List<HolidayCalculation> holydays = new List<HolidayCalculation>();

        public HolidaysForCountry(string holidaysFile, int year, string countryName)
        {
            this.countryName = countryName;
            foreach (string line in File.ReadAllLines(Program.applicationPath + holidaysFile, Encoding.Default))
            {
                string[] fields = line.Split(';');
                if (fields.Length > 2 && fields[2] == countryName && !line.Contains("//"))
                {
                    string[] dayMonth = fields[1].Split('.');
                    holydays.Add(new HolidayCalculation(fields[0], year, Convert.ToInt32(dayMonth[1]), Convert.ToInt32(dayMonth[0])));
                }
            }
            foreach (string line in File.ReadAllLines(Program.applicationPath + "Holidays_floating.csv", Encoding.Default))
            {
                string[] fields = line.Split(';');
                if (fields.Length > 3 && fields[2] == countryName && !line.Contains("//"))
                    holydays.Add(new HolidayCalculation(line, year));
            }
        }
    }
}
