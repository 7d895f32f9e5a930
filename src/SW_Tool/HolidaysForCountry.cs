using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class HolidaysForCountry
    {
        public string countryName;
        public List<HolidayCalculation> holydays = new List<HolidayCalculation>();
        public HolidaysForCountry(string holidaysFile, int year, string countryName) { this.countryName = countryName; }
    }
}
