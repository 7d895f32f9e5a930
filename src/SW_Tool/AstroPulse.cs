using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class AstroPulse : Form
    {
        public int[] settings = new int[3];
        public AstroPulse(int hour, int minute, int second, string caption) { }
    }
}
