namespace SW_Tool
{
    /// <summary>
    /// Frame types of the LAN module's read protocol, sent as two hex digits at the start of a
    /// line. A read request "ReadDevice + address" is answered by a frame of type DataSet + 0x80
    /// with the address, a length byte and eight data bytes. These are the module's read pair of
    /// LanComm.LANCOMMAND: READ_REQUEST (0x3C), answered by READ_CONFIRM (0xC3).
    /// </summary>
    public enum CmdType : byte
    {
        ReadDevice = 0x3C,
        DataSet = 0x43
    }
}
