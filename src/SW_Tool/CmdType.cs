namespace SW_Tool
{
    /// <summary>
    /// Frame types of the LAN module's read protocol, sent as two hex digits at the start of a
    /// line. A read request "ReadDevice + address" is answered by a frame of type DataSet + 0x80
    /// with the address, a length byte and eight data bytes. Writes use the LanComm.LANCOMMAND
    /// values (0x78, answered by 0x87), so these values stay apart from those.
    /// </summary>
    public enum CmdType : byte
    {
        ReadDevice = 0x52,
        DataSet = 0x44
    }
}
