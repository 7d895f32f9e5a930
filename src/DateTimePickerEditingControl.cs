// SCAFFOLD
using System;
using System.Windows.Forms;

class DateTimePickerEditingControl : DateTimePicker
{
}
