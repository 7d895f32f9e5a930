using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public enum CmdType : byte { ReadDevice = 1, DataSet = 2 }
}
