using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    public class AssignedIconToChannel
    {
        public string FileName;
        public List<int> Channels;
        public AssignedIconToChannel(string fileName, List<int> channels) { FileName = fileName; Channels = channels; }
        public void ChannelAdd(int channel) { }
        public void ChannelRemove(int channel) { }
        public void HexString2Image(string hex) { }
        public string ImageToHexString(bool b) { return ""; }
    }
}
