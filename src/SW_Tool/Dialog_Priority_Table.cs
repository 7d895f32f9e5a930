using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class Dialog_Priority_Table : Form
    {
        public int[] priority;
        internal Dialog_Priority_Table(int[] priorities) { }
    }
}
