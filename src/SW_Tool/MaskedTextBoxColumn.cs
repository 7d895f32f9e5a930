/*
 * Keeps five masking settings (mask, prompt character, get and set formats, validating type) for a
 * grid column and passes each change down to its cells. The column starts with a new
 * MaskedTextBoxCell as its template, and the CellTemplate setter refuses any other cell type,
 * because every property setter casts the template to MaskedTextBoxCell. Each setter stores the
 * value in its field, copies it to the template, and then, if the column belongs to a grid, walks
 * the rows by index and copies it to each cell of this column that is a MaskedTextBoxCell.
 * Assigning the value already stored does nothing at all, so neither the template nor any cell is
 * touched.
 */
namespace SW_Tool
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System;

    /// <summary>
    /// Grid column whose cells are MaskedTextBoxCell. Each masking property is kept both on the
    /// cell template and on every existing cell in the column.
    /// </summary>
    public class MaskedTextBoxColumn : DataGridViewColumn
    {
        /// <summary>
        /// Backing fields of the five masking properties. The getters read only these fields, never
        /// the template or the cells, so a value set directly on one cell does not show through the
        /// column.
        /// </summary>
        MaskFormat _getFormat;
        MaskFormat _setFormat;
        string _mask = string.Empty;
        /// <summary>
        /// '_' and typeof(string) are the same values the DefaultValue attributes of PromptChar and
        /// ValidatingType name.
        /// </summary>
        char _promptChar = '_';
        Type _validatingType = typeof(string);

        /// <summary>
        /// These defaults must match the DefaultValue attributes below, because the designer only
        /// serializes values that differ from them.
        /// </summary>
        public MaskedTextBoxColumn() :
            base(new MaskedTextBoxCell())
        {
            // Only the fields are set here; neither format is copied to the template cell created
            // in the base call, and only a later assignment through the setters reaches it.
            _getFormat = MaskFormat.IncludeLiterals;
            _setFormat = MaskFormat.ExcludePromptAndLiterals;
        }

        /// <summary>
        /// The getter adds nothing to the base; only the setter checks the type.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // IsAssignableFrom also accepts subclasses of MaskedTextBoxCell, while a plain
                // DataGridViewTextBoxCell ends in an InvalidCastException. A null value passes
                // this check and is handed to the base unchanged.
                if (value != null &&
                    !typeof(MaskedTextBoxCell).IsAssignableFrom(value.GetType()))
                {
                    string exMsg = "Cell type is not based upon the MaskedTextBoxCell.";
                    throw new InvalidCastException(exMsg);
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// The default of "" must stay equal to the initial _mask for the same reason.
        /// </summary>
        [Browsable(true),
        Localizable(true),
        Description("The mask to apply to the text in the column."),
        Category("Masking"),
        DefaultValue("")]
        public virtual String Mask
        {
            // Returns the column's stored mask, which starts as the empty string.
            get { return _mask; }
            set
            {
                // The equality check avoids walking every row when the value is unchanged.
                if (_mask != value)
                {
                    _mask = value;
                    // Updating the template covers rows added later, since the grid clones new
                    // cells from it. The template must be a MaskedTextBoxCell here, or the cast
                    // throws.
                    MaskedTextBoxCell maskedTextBoxCell = (MaskedTextBoxCell)this.CellTemplate;
                    maskedTextBoxCell.Mask = value;
                    // A column not yet added to a grid has no DataGridView, so only the template
                    // receives the value.
                    if (this.DataGridView != null)
                    {
                        if (this.DataGridView.Rows != null)
                        {
                            // The count is read once before the loop. Rows.Count includes the
                            // new-row line when the grid shows one, so that row's cell is updated
                            // too.
                            int rowCount = this.DataGridView.Rows.Count;
                            // With three rows, indexes 0, 1 and 2 are visited; with no rows the
                            // loop body never runs and only the template has changed.
                            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                            {
                                // SharedRow reads the row without unsharing it, so one cell shared
                                // by several rows is updated once for all of them. Cells of other
                                // types in this column are skipped.
                                DataGridViewCell dgvc = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                                // The as cast yields null for a cell of another type instead of
                                // throwing, which the null check below relies on.
                                var dgvMaskedTextBoxCell = dgvc as MaskedTextBoxCell;
                                if (dgvMaskedTextBoxCell != null)
                                {
                                    dgvMaskedTextBoxCell.Mask = value;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The '_' here must stay equal to the initial _promptChar, or the designer would save or
        /// skip the wrong value.
        /// </summary>
        [DefaultValue('_'),
        Category("Masking"),
        Browsable(true),
        Description("The character used to represent the absence of user input.")]
        public virtual Char PromptChar
        {
            get { return _promptChar; }
            set
            {
                // Same propagation as Mask: the template first, then the existing cells.
                if (_promptChar != value)
                {
                    _promptChar = value;
                    MaskedTextBoxCell maskedTextBoxCell = (MaskedTextBoxCell)this.CellTemplate;
                    maskedTextBoxCell.PromptChar = value;
                    if (this.DataGridView != null)
                    {
                        if (this.DataGridView.Rows != null)
                        {
                            int rowCount = this.DataGridView.Rows.Count;
                            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                            {
                                DataGridViewCell dgvc = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                                var dgvMaskedTextBoxCell = dgvc as MaskedTextBoxCell;
                                if (dgvMaskedTextBoxCell != null)
                                {
                                    dgvMaskedTextBoxCell.PromptChar = value;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// IncludeLiterals here must stay equal to what the constructor assigns to _getFormat.
        /// </summary>
        [DefaultValue(MaskFormat.IncludeLiterals),
        Category("Masking"),
        Browsable(true),
        Description("Whether to include prompts and/or literals of the mask when getting the value from a bound property.")]
        public virtual MaskFormat GetMaskFormat
        {
            get { return _getFormat; }
            set
            {
                // Same propagation as Mask: the template first, then the existing cells.
                if (_getFormat != value)
                {
                    _getFormat = value;
                    MaskedTextBoxCell maskedTextBoxCell = (MaskedTextBoxCell)this.CellTemplate;
                    maskedTextBoxCell.GetMaskFormat = value;
                    if (this.DataGridView != null)
                    {
                        if (this.DataGridView.Rows != null)
                        {
                            int rowCount = this.DataGridView.Rows.Count;
                            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                            {
                                DataGridViewCell dgvc = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                                var dgvMaskedTextBoxCell = dgvc as MaskedTextBoxCell;
                                if (dgvMaskedTextBoxCell != null)
                                {
                                    dgvMaskedTextBoxCell.GetMaskFormat = value;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ExcludePromptAndLiterals here must stay equal to what the constructor assigns to
        /// _setFormat.
        /// </summary>
        [Category("Masking"),
        DefaultValue(MaskFormat.ExcludePromptAndLiterals),
        Browsable(true),
        Description("Whether to include the prompts and/or literals of the mask when setting value to bound property.")]
        public virtual MaskFormat SetMaskFormat
        {
            get { return _setFormat; }
            set
            {
                // Same propagation as Mask: the template first, then the existing cells.
                if (_setFormat != value)
                {
                    _setFormat = value;
                    // The same cast as in Mask; the CellTemplate setter keeps any non-null
                    // template a MaskedTextBoxCell.
                    MaskedTextBoxCell maskedTextBoxCell = (MaskedTextBoxCell)this.CellTemplate;
                    maskedTextBoxCell.SetMaskFormat = value;
                    if (this.DataGridView != null)
                    {
                        if (this.DataGridView.Rows != null)
                        {
                            int rowCount = this.DataGridView.Rows.Count;
                            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                            {
                                DataGridViewCell dgvc = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                                var dgvMaskedTextBoxCell = dgvc as MaskedTextBoxCell;
                                if (dgvMaskedTextBoxCell != null)
                                {
                                    dgvMaskedTextBoxCell.SetMaskFormat = value;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The comparison below compares Type objects, so assigning typeof(string) while it is
        /// already the current type changes nothing.
        /// </summary>
        [Category("Masking"),
        Description("The type to use for validating the input text."),
        Browsable(true),
        DefaultValue(typeof(string))]
        public virtual Type ValidatingType
        {
            get { return _validatingType; }
            set
            {
                // Same propagation as Mask: the template first, then the existing cells.
                if (_validatingType != value)
                {
                    _validatingType = value;
                    MaskedTextBoxCell maskedTextBoxCell = (MaskedTextBoxCell)this.CellTemplate;
                    // The new type goes to the template before the rows, so cells the grid clones
                    // from the template later carry it as well.
                    maskedTextBoxCell.ValidatingType = value;
                    if (this.DataGridView != null)
                    {
                        if (this.DataGridView.Rows != null)
                        {
                            int rowCount = this.DataGridView.Rows.Count;
                            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                            {
                                DataGridViewCell dgvc = this.DataGridView.Rows.SharedRow(rowIndex).Cells[this.Index];
                                var dgvMaskedTextBoxCell = dgvc as MaskedTextBoxCell;
                                if (dgvMaskedTextBoxCell != null)
                                {
                                    dgvMaskedTextBoxCell.ValidatingType = value;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
