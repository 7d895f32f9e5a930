/*
 * Bridges a MaskedTextBox to the DataGridView editing contract. The grid reads and writes the
 * edited value as the box's Text, passes its cell style through ApplyCellStyleToEditingControl and
 * asks the box which keys it keeps. The grid, row index and changed flag are plain properties that
 * the grid sets and reads. The changed flag and the dirty notice raised in OnTextChanged are what
 * let the grid treat the typed text as an edit to commit.
 */
using System;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// The MaskedTextBox that a MaskedTextBoxCell is edited with. The cell sets its mask, formats,
    /// prompt, validating type and text; every change of the text marks the grid's current cell
    /// dirty.
    /// </summary>
    public class MaskedTextBoxEditingControl : MaskedTextBox, IDataGridViewEditingControl
    {
        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            // A value that is not a string reaches the Text setter as null through the as cast.
            set { this.Text = value as string; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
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

        /// <summary>The box keeps the keys that move the caret and delete.</summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    return true;
                default:
                    // Any other key stays with the box only when the grid does not claim it for
                    // itself.
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Without select-all, the caret is placed after the last character, so typing appends
            // to the text.
            if (selectAll)
                this.SelectAll();
            else
                this.SelectionStart = this.Text.Length;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The flag is set on every text change, and the null check covers text that is set
            // before the grid has been assigned.
            this.EditingControlValueChanged = true;
            if (this.EditingControlDataGridView != null)
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnTextChanged(e);
        }
    }
}
