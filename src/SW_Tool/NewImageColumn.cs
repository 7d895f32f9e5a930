using System.Windows.Forms;

namespace SW_Tool
{
    class NewImageColumn : DataGridViewImageColumn
    {
        public NewImageColumn()
        {
            // Defined the new CellTemplate (which will be added with the creation of new cell)
            CellTemplate = new MyImageCell();
        }
    }
}
