using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class YearForFloating : Form
    {
        public int yearSelected;
        public YearForFloating(int year) { }
    }
}
