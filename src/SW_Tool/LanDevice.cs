using System;

namespace SW_Tool
{
    /// <summary>
    /// A LAN module of a workgroup: its name, the serial number and MAC address the lookup server
    /// knows it by, and its address and TCP port in the local net.
    /// </summary>
    public class LanDevice
    {
        public string installationName, serialNumber, macAdress, IpAddress, tcpPort;
    }
}
