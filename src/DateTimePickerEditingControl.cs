using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// The DateTimePicker that a DateTimePickerCell is edited with. DateTimePickerCell sets its
/// CustomFormat, ShowUpDown and Value; every change marks the grid's current cell dirty.
/// </summary>
class DateTimePickerEditingControl : DateTimePicker, IDataGridViewEditingControl
{
    public DateTimePickerEditingControl()
    {
        this.Format = DateTimePickerFormat.Custom;
    }

    /// <summary>
    /// The whole date and time as "yyyy-MM-ddTHH:mm:ss", which the cell parses back under any
    /// culture: the columns keep day and hour counts in the minute and second fields, which their
    /// "mm:ss" display alone would not give back. Only that form is taken when set, so the cell's
    /// display text, which Mono's grid writes here after the cell has set Value, changes nothing.
    /// </summary>
    public object EditingControlFormattedValue
    {
        get { return this.Value.ToString("s", CultureInfo.InvariantCulture); }
        set
        {
            DateTime date;
            if (DateTime.TryParseExact(value as string, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                this.Value = date;
        }
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
        return this.EditingControlFormattedValue;
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
        this.Font = dataGridViewCellStyle.Font;
        this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
        this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
    }

    public DataGridView EditingControlDataGridView { get; set; }

    public int EditingControlRowIndex { get; set; }

    public bool EditingControlValueChanged { get; set; }

    public Cursor EditingPanelCursor
    {
        get { return base.Cursor; }
    }

    public bool RepositionEditingControlOnValueChange
    {
        get { return false; }
    }

    /// <summary>The picker keeps the keys that move between and change its fields.</summary>
    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
        switch (keyData & Keys.KeyCode)
        {
            case Keys.Left:
            case Keys.Up:
            case Keys.Down:
            case Keys.Right:
            case Keys.Home:
            case Keys.End:
            case Keys.PageDown:
            case Keys.PageUp:
                return true;
            default:
                return !dataGridViewWantsInputKey;
        }
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }

    protected override void OnValueChanged(EventArgs eventargs)
    {
        this.EditingControlValueChanged = true;
        if (this.EditingControlDataGridView != null)
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        base.OnValueChanged(eventargs);
    }
}
