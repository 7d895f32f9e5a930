using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    internal class PopUpCalendar : Form
    {
        public int[] weekdays = new int[8];
        public List<DateRange> floatingHolidays = new List<DateRange>(), fixedHolidays = new List<DateRange>(), selectedDates = new List<DateRange>();
        internal PopUpCalendar(List<DateRange> dateRanges, int[] weekdays, bool annually, bool newEvent) { }
    }
}
