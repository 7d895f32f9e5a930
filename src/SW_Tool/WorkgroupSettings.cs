using System;
using System.Collections.Generic;

namespace SW_Tool
{
    /// <summary>
    /// A LAN workgroup and its devices, from the configuration's lanWorkgroup and lanDevice lines.
    /// IsInLanNet means the devices are reached directly at their address and port, without the
    /// lookup server.
    /// </summary>
    public class WorkgroupSettings
    {
        public string workGroupName;
        public bool IsInLanNet;
        public List<LanDevice> deviceList;
    }
}
