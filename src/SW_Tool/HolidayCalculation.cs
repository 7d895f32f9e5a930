using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class HolidayCalculation
    {
        public int Year, Month, Day;
        public string Name;
        public HolidayCalculation(string csvLine, int year) { }
    }
}
