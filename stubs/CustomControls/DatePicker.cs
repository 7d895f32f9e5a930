// Stands in for an outside date-picker control library that no package registry serves: a plain
// stand-in with only the members the program uses, built on the framework's DateTimePicker.
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>Arguments of DatePicker.ValueChanged.</summary>
    public class CheckDateEventArgs : EventArgs { }

    /// <summary>
    /// A date picker that shows its value with FormatProvider.ShortDatePattern and the month names
    /// of Culture. The pattern is taken over when the picker is shown and whenever Value or Culture
    /// is set. Value is checked against MinDate and MaxDate as a DateTimePicker does: an outside
    /// value throws, and narrowing the range moves the value into it.
    /// </summary>
    public class DatePicker : Control
    {
        private readonly CulturePicker picker = new CulturePicker();
        private DateTimeFormatInfo formatProvider = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();

        /// <summary>Raised when the value changes, by the user or by code.</summary>
        public event EventHandler<CheckDateEventArgs> ValueChanged;

        public DatePicker()
        {
            this.picker.Format = DateTimePickerFormat.Custom;
            this.picker.Dock = DockStyle.Fill;
            this.picker.ValueChanged += (s, e) => this.picker.OutOfCulture(() => this.ValueChanged?.Invoke(this, new CheckDateEventArgs()));
            this.Controls.Add(this.picker);
            this.ApplyFormat();
        }

        public DateTime Value
        {
            get { return this.picker.Value; }
            set
            {
                this.ApplyFormat();
                this.picker.InCulture(() => this.picker.Value = value);
            }
        }

        public DateTime MinDate
        {
            get { return this.picker.MinDate; }
            set { this.picker.InCulture(() => this.picker.MinDate = value); }
        }

        public DateTime MaxDate
        {
            get { return this.picker.MaxDate; }
            set { this.picker.InCulture(() => this.picker.MaxDate = value); }
        }

        /// <summary>Culture of the month and day names; the set short date pattern is kept.</summary>
        public CultureInfo Culture
        {
            get { return this.picker.Culture; }
            set
            {
                this.picker.Culture = value;
                string pattern = this.formatProvider.ShortDatePattern;
                this.formatProvider = (DateTimeFormatInfo)value.DateTimeFormat.Clone();
                this.formatProvider.ShortDatePattern = pattern;
                this.ApplyFormat();
            }
        }

        /// <summary>Its ShortDatePattern is the display format.</summary>
        public DateTimeFormatInfo FormatProvider
        {
            get { return this.formatProvider; }
        }

        // The hosted DateTimePicker has neither header; the settings are only kept.
        public bool ShowPickerWeekHeader { get; set; }

        public bool ShowPickerYearInHeader { get; set; }

        protected override void OnCreateControl()
        {
            this.ApplyFormat();
            base.OnCreateControl();
        }

        private void ApplyFormat()
        {
            if (this.picker.CustomFormat != this.formatProvider.ShortDatePattern)
                this.picker.InCulture(() => this.picker.CustomFormat = this.formatProvider.ShortDatePattern);
        }

        /// <summary>
        /// DateTimePicker formats with the thread's culture, so Culture is swapped in while the
        /// picker handles its messages or takes a new value, range or format. ValueChanged is
        /// raised back in the thread's own culture.
        /// </summary>
        private class CulturePicker : DateTimePicker
        {
            internal CultureInfo Culture;
            // The thread's culture while Culture is swapped in, else null
            private CultureInfo outer;

            internal void InCulture(Action action)
            {
                if (this.Culture == null || this.outer != null)
                {
                    action();
                    return;
                }
                this.outer = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = this.Culture;
                try
                {
                    action();
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = this.outer;
                    this.outer = null;
                }
            }

            internal void OutOfCulture(Action action)
            {
                CultureInfo swapped = this.outer;
                if (swapped == null)
                {
                    action();
                    return;
                }
                this.outer = null;
                Thread.CurrentThread.CurrentCulture = swapped;
                try
                {
                    action();
                }
                finally
                {
                    this.outer = swapped;
                    Thread.CurrentThread.CurrentCulture = this.Culture;
                }
            }

            protected override void WndProc(ref Message m)
            {
                Message message = m;
                this.InCulture(() => base.WndProc(ref message));
                m = message;
            }
        }
    }
}
