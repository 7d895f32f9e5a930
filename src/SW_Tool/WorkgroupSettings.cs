using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class WorkgroupSettings
    {
        public string workGroupName;
        public bool IsInLanNet;
        public List<LanDevice> deviceList;
    }
}
