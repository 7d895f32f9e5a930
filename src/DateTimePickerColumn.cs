/*
 * Holds three picker settings for a grid column and pushes each one out to the cells. Each setter
 * acts only when the value changes: it stores the value, writes it to the cell template that new
 * rows copy, and then writes it to this column's cell in every existing row. The cell's editing
 * setup uses its own format and up-down flag when its format is not empty, and otherwise falls
 * back to the column's.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
public class DateTimePickerColumn : DataGridViewColumn
{
    //define properties available to the user of the DataGridView to set for a DateTimePickerColumn 
    private DateTime _maxDate = new DateTime(0);
    private string _customFormat = string.Empty;
    private bool _showUpDown = true;
    /// <summary>
    /// Passing a new picker cell to the base makes it the template that new rows copy.
    /// </summary>
    public DateTimePickerColumn()
        : base(new DateTimePickerCell())
    {
    }
    public override DataGridViewCell CellTemplate
    {
        //DataGridViewCell is the class that ultimately holds the properties we need to specify for the column
        get
        {
            return base.CellTemplate;
        }
        // Checking the runtime type lets the grid keep building picker cells from any replacement
        // template.
        set
        {
            // A null template is accepted; any other value passes only when it is a
            // DateTimePickerCell or derives from it.
            if (value != null && !typeof(DateTimePickerCell).IsAssignableFrom(value.GetType()))
            {
                throw new InvalidCastException("Must be a CalendarCell");
            }
            base.CellTemplate = value;
        }
    }
    [Browsable(true), DefaultValue(""), DescriptionAttribute("The mask to apply to the text in the column."), Category("Masking"), Localizable(true)]
    public virtual DateTime MaxDate
    {
        get
        {
            return _maxDate;
        }
        set
        {
            // An unchanged value returns at once, so the row loop runs only when the value
            // changes.
            if (_maxDate != value)
            {
                _maxDate = value;
                DateTimePickerCell dateTimePickerCell = (DateTimePickerCell)this.CellTemplate;
                dateTimePickerCell.MaxDate = value;
                if (this.DataGridView != null && this.DataGridView.Rows != null)
                {
                    // The row count is read once, before the loop starts.
                    for (int rowCount = this.DataGridView.Rows.Count, rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        // SharedRow reads the row without unsharing it, so one cell object may
                        // stand for several rows, and a single write updates all of them.
                        DataGridViewCell dataGridViewCell = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                        // Cells of any other type in this column are left unchanged.
                        if (dataGridViewCell is DateTimePickerCell)
                        {
                            dateTimePickerCell = (DateTimePickerCell)dataGridViewCell;
                            dateTimePickerCell.MaxDate = value;
                        }
                    }
                }
            }
        }
    }
    [Browsable(true), DefaultValue(""), DescriptionAttribute("The mask to apply to the text in the column."), Category("Masking"), Localizable(true)]
    public virtual string CustomFormat
    {
        get
        {
            return _customFormat;
        }
        set
        {
            if (_customFormat != value)
            {
                // Each cell gets its own copy of the format, so its format is no longer empty and
                // the cell's editing setup uses the cell's values instead of the column's.
                _customFormat = value;
                DateTimePickerCell cell = (DateTimePickerCell)this.CellTemplate;
                cell.CustomFormat = value;
                // Style.Format sets how the cell's value is shown while it is not being edited,
                // and CustomFormat sets the format of the picker during an edit.
                cell.Style.Format = value;
                if (this.DataGridView != null && this.DataGridView.Rows != null)
                {
                    for (int rowCount = this.DataGridView.Rows.Count, rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewCell dataGridViewCell = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                        if (dataGridViewCell is DateTimePickerCell)
                        {
                            cell = (DateTimePickerCell)dataGridViewCell;
                            cell.CustomFormat = value;
                            cell.Style.Format = value;
                        }
                    }
                }
            }
        }
    }
    [Browsable(true), DefaultValue(""), DescriptionAttribute("The mask to apply to the text in the column."), Category("Masking"), Localizable(true)]
    public virtual bool ShowUpDown
    {
        get
        {
            return _showUpDown;
        }
        set
        {
            if (_showUpDown != value)
            {
                // When the cell's format is not empty, the editing setup reads this flag from the
                // cell, so it is copied to every cell in the same way as the format.
                _showUpDown = value;
                DateTimePickerCell cell = (DateTimePickerCell)this.CellTemplate;
                cell.ShowUpDown = value;
                if (this.DataGridView != null && this.DataGridView.Rows != null)
                {
                    for (int rowCount = this.DataGridView.Rows.Count, rowIndex = 0; rowIndex < rowCount; rowIndex++)
                    {
                        DataGridViewCell dataGridViewCell = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                        if (dataGridViewCell is DateTimePickerCell)
                        {
                            cell = (DateTimePickerCell)dataGridViewCell;
                            cell.ShowUpDown = value;
                        }
                    }
                }
            }
        }
    }
}
