/*
 * A DataGridView text cell that keeps a mask, prompt character, two mask formats and a validating
 * type, hands them to a MaskedTextBoxEditingControl when editing begins, and runs stored strings
 * through a MaskedTextProvider when the grid reads its value. The Mask setter builds the provider
 * and copies the current prompt into it, and PromptChar reads from and writes to that provider
 * whenever one exists, so setting Mask before or after PromptChar gives the same prompt. A mask or
 * validating type set on the cell takes precedence over the owning column's, which is used when
 * the cell's is empty or null.
 */
namespace SW_Tool
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class MaskedTextBoxCell : DataGridViewTextBoxCell
    {
        private MaskedTextProvider _maskProvider;
        private MaskFormat _getFormat;
        private MaskFormat _setFormat;
        private Type _validatingType;
        private string _mask = string.Empty;
        private char _promptChar = '_';

        public MaskedTextBoxCell()
        {
            // By default the grid shows values with literals, while the editing control's text and
            // clipboard drop both prompts and literals.
            _getFormat = MaskFormat.IncludeLiterals;
            _setFormat = MaskFormat.ExcludePromptAndLiterals;
        }

        /// <summary>
        /// The grid creates new cells by cloning the template, so every masking field must be
        /// copied here, or new rows lose their mask. The clone gets its own copy of the
        /// MaskedTextProvider, so a prompt set on one cell leaves the others alone.
        /// </summary>
        public override object Clone()
        {
            MaskedTextBoxCell maskedTextBoxCell =
                new MaskedTextBoxCell();
            maskedTextBoxCell._mask = _mask;
            maskedTextBoxCell._maskProvider = _maskProvider == null ? null : (MaskedTextProvider)_maskProvider.Clone();
            maskedTextBoxCell._promptChar = _promptChar;
            maskedTextBoxCell._getFormat = _getFormat;
            maskedTextBoxCell._setFormat = _setFormat;
            maskedTextBoxCell._validatingType = _validatingType;
            if (this.HasStyle)
            {
                maskedTextBoxCell.Style =
                    new DataGridViewCellStyle(this.Style);
            }
            maskedTextBoxCell.Tag = this.Tag;
            return maskedTextBoxCell;
        }
        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex,
                initialFormattedValue, dataGridViewCellStyle);

            MaskedTextBoxColumn column;                

            MaskedTextBoxEditingControl maskedTextBoxEditingControl =
            this.DataGridView.EditingControl as MaskedTextBoxEditingControl;

            // The mask settings below are applied only when the owning column is a
            // MaskedTextBoxColumn; otherwise the editor keeps just the base initialization.
            column = this.OwningColumn as MaskedTextBoxColumn;

            if (column != null)
            {
                if (string.IsNullOrEmpty(this.Mask))
                    maskedTextBoxEditingControl.Mask = column.Mask;
                else
                    maskedTextBoxEditingControl.Mask = this.Mask;

                
                // Both formats come from the set format, so with mask "000-000" and the default
                // ExcludePromptAndLiterals, an edited "123-456" yields Text "123456".
                maskedTextBoxEditingControl.CutCopyMaskFormat = _setFormat;
                maskedTextBoxEditingControl.TextMaskFormat = _setFormat;
                maskedTextBoxEditingControl.PromptChar = this.PromptChar;
                if (this.ValidatingType == null)
                    maskedTextBoxEditingControl.ValidatingType = column.ValidatingType;
                else
                    maskedTextBoxEditingControl.ValidatingType = this.ValidatingType;
                // Value is read through GetValue, so the editor starts from the text already
                // formatted with the get format.
                maskedTextBoxEditingControl.Text = (string)this.Value;
            }
        }
        public override Type EditType
        {
            get
            {
                return typeof(MaskedTextBoxEditingControl);
            }
        }
        public virtual String Mask
        {
            get { return _mask; }
            set
            {
                _mask = value;
                // Without a provider, GetValue returns raw values and PromptChar falls back to the
                // stored field.
                if (string.IsNullOrEmpty(value))
                    _maskProvider = null;
                else
                {
                    // A new provider starts with its own default prompt, so the cell's current
                    // prompt is copied in right after.
                    _maskProvider = new MaskedTextProvider(value);
                    _maskProvider.PromptChar = PromptChar;
                }
            }
        }
        public virtual Char PromptChar
        {
            get { return _maskProvider == null ? _promptChar : _maskProvider.PromptChar; }
            set
            {
                // Storing the field as well keeps the prompt when a later Mask assignment replaces
                // the provider.
                _promptChar = value;
                if (_maskProvider != null)
                    _maskProvider.PromptChar = value;
            }
        }
        public virtual MaskFormat GetMaskFormat
        {
            get { return _getFormat; }
            set { _getFormat = value; }
        }
        public virtual MaskFormat SetMaskFormat
        {
            get { return _setFormat; }
            set { _setFormat = value; }
        }
        public virtual Type ValidatingType
        {
            get { return _validatingType; }
            set
            {
                _validatingType = value;
            }
        }
        /// <summary>
        /// Stored strings are run through the mask and returned in the get format. With mask
        /// "000-000", stored "123456" and IncludeLiterals, the grid shows "123-456". Values that
        /// are not strings, or that do not fit the mask, pass through unchanged.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            if (_maskProvider == null)
                return base.GetValue(rowIndex);
            object value = base.GetValue(rowIndex);
            if (value is string && _maskProvider.Set((string)value))
            {
                // The get format is reduced to two flags, one for prompts and one for literals,
                // which ToString uses to decide what to include.
                return _maskProvider.ToString(IncludeGetPrompt, IncludeGetLiterals);
            }
            return value;
        }
        private bool IncludeGetPrompt
        {
            get
            {
                // Only IncludePrompt and IncludePromptAndLiterals turn prompts on;
                // ExcludePromptAndLiterals turns off both prompts and literals.
                return ((_getFormat == MaskFormat.IncludePrompt) ||
                        (_getFormat == MaskFormat.IncludePromptAndLiterals));
            }
        }
        private bool IncludeGetLiterals
        {
            get
            {
                return ((_getFormat == MaskFormat.IncludeLiterals) ||
                        (_getFormat == MaskFormat.IncludePromptAndLiterals));
            }
        }
        private bool IncludeSetPrompt
        {
            get
            {
                return ((_setFormat == MaskFormat.IncludePrompt) ||
                        (_setFormat == MaskFormat.IncludePromptAndLiterals));
            }
        }
        private bool IncludeSetLiterals
        {
            get
            {
                return ((_setFormat == MaskFormat.IncludeLiterals) ||
                        (_setFormat == MaskFormat.IncludePromptAndLiterals));
            }
        }

    }
}
