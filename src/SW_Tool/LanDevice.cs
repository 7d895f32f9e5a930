using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class LanDevice
    {
        public string installationName, serialNumber, macAdress, IpAddress, tcpPort;
    }
}
