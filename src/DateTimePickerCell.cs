using System;
using System.Windows.Forms;
/// <summary>
/// Text cell that holds a DateTime and is edited through a DateTimePickerEditingControl.
/// </summary>
public class DateTimePickerCell : DataGridViewTextBoxCell
{
    private DateTime _maxDate = new DateTime(0);
    private string _customFormat = string.Empty;
    private bool _showUpDown = true;
    public DateTimePickerCell()
        : base()
    {
    }
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
        // Mono's DataGridViewTextBoxCell puts its own text box in as the grid's editing control,
        // which would replace the picker; Mono's grid has placed the picker already, so the base
        // is called on .NET only.
        if (Type.GetType("Mono.Runtime") == null)
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        // EditType names DateTimePickerEditingControl, so the grid's editing control is expected
        // to be that type here.
        DateTimePickerEditingControl ctl = this.DataGridView.EditingControl as DateTimePickerEditingControl;
        DateTimePickerColumn col = OwningColumn as DateTimePickerColumn;
        if (col != null)
        {
            // An empty cell format means the cell has no settings of its own, so both the format
            // and the spin mode come from the column.
            if (string.IsNullOrEmpty(this.CustomFormat))
            {
                ctl.CustomFormat = col.CustomFormat;
                ctl.ShowUpDown = col.ShowUpDown;
            }
            else
            {
                ctl.CustomFormat = this.CustomFormat;
                ctl.ShowUpDown = this.ShowUpDown;
            }
        }
        // A null value, such as on the new row, makes the picker start at the current time instead
        // of the cast below failing.
        if (this.Value == null)
        {
            ctl.Value = (DateTime)this.DefaultNewRowValue;
            return;
        }
        ctl.Value = (DateTime)this.Value;
    }
    /// <summary>
    /// A value equal to the cell's own is not set again. Mono's grid raises CellValueChanged for
    /// every new boxed value, where .NET raises it only for a changed one; the tables' handlers
    /// rebuild the rows, which ends the edit that is being committed, and would commit the same
    /// value again without end.
    /// </summary>
    protected override bool SetValue(int rowIndex, object value)
    {
        if (Equals(GetValue(rowIndex), value))
            return true;
        return base.SetValue(rowIndex, value);
    }
    public override Type EditType
    {
        // get the column DateTimePickerEditingControl
        get
        {
            return typeof(DateTimePickerEditingControl);
        }
    }
    public virtual string CustomFormat
    {
        get
        {
            return _customFormat;
        }
        set
        {
            _customFormat = value;
        }
    }
    public virtual DateTime MaxDate
    {
        get
        {
            return _maxDate;
        }
        set
        {
            _maxDate = value;
        }
    }
    public virtual bool ShowUpDown
    {
        get
        {
            return _showUpDown;
        }
        set
        {
            _showUpDown = value;
        }
    }
    public override object DefaultNewRowValue
    {
        get
        {
            // Read each time, so a new row shows the time the value was asked for.
            return DateTime.Now;
        }
    }
    public override Type ValueType
    {
        get
        {
            return typeof(DateTime);
        }
    }
}
