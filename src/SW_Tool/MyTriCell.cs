using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Represenatation model for the three events requesting a confirmation
    /// </summary>
    public class MyTriCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// These three cells are not assigned here; they stay null until set by the owner.
        /// </summary>
        public DataGridViewCheckBoxCell Cell_1, Cell_2, Cell3;
        public MyTriCell()
        {
        }
    }
}
