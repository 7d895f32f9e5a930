using System.Collections.Generic;
using System.IO;

namespace SW_Tool
{
    /// <summary>
    /// An icon file and the channels that show it. A saved program file carries the icon file
    /// itself as hex text, so that loading it elsewhere can write the file back.
    /// </summary>
    public class AssignedIconToChannel
    {
        public string FileName;
        public List<int> Channels;

        public AssignedIconToChannel(string fileName, List<int> channels)
        {
            FileName = fileName;
            Channels = channels;
        }

        /// <summary>
        /// Adds the channel once.
        /// </summary>
        public void ChannelAdd(int channel)
        {
            if (!Channels.Contains(channel))
                Channels.Add(channel);
        }

        public void ChannelRemove(int channel)
        {
            Channels.Remove(channel);
        }

        /// <summary>
        /// Writes the file back from the hex text of ImageToHexString.
        /// </summary>
        public void HexString2Image(string hex)
        {
            File.WriteAllBytes(FileName, Welnodex.ParsingUtils.HexStringToByteArray(hex));
        }

        /// <summary>
        /// The bytes of the icon file as hex text, two upper-case digits a byte. The flag selects
        /// nothing (callers pass false).
        /// </summary>
        public string ImageToHexString(bool b)
        {
            return Welnodex.ParsingUtils.ByteArrayToHexString(File.ReadAllBytes(FileName));
        }
    }
}
