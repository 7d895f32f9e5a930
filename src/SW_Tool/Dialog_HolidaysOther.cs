using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    internal class Dialog_HolidaysOther : Form
    {
        public List<DateRange> daysSelected = new List<DateRange>();
        internal Dialog_HolidaysOther(List<DateRange> preselected, string country, int year, bool b1, bool b2) { }
    }
}
