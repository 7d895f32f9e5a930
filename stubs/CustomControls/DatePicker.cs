// SCAFFOLD
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CustomControls
{
    public class CheckDateEventArgs : EventArgs { }

    public class DatePicker : Control
    {
        public DateTime Value { get; set; }
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }
        public CultureInfo Culture { get; set; }
        public DateTimeFormatInfo FormatProvider { get; } = new DateTimeFormatInfo();
        public bool ShowPickerWeekHeader { get; set; }
        public bool ShowPickerYearInHeader { get; set; }
        public event EventHandler<CheckDateEventArgs> ValueChanged;
    }
}
