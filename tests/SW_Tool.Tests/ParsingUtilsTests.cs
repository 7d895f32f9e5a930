using System.Collections.Generic;
using System.Net;
using Welnodex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SW_Tool.Tests
{
    // The hex and "ip:port" rules that the LAN module's frames and addresses rest on
    public class ParsingUtilsTests
    {
        [Fact]
        public void HexChecksLengthAndForbiddenValues()
        {
            Assert.True(ParsingUtils.IsHexNumber("0aFF", 4));
            Assert.False(ParsingUtils.IsHexNumber("0aFG"));
            Assert.False(ParsingUtils.IsHexNumber(""));
            Assert.False(ParsingUtils.IsHexNumber("0aFF", 3));
            Assert.False(ParsingUtils.IsHexNumber("FFFF", 4, new List<string> { "FFFF" }));
            Assert.True(ParsingUtils.IsHexNumber("ffff", 4, new List<string> { "FFFF" }));
        }

        [Fact]
        public void HexStringsRoundTrip()
        {
            Assert.Equal("01-FF", ParsingUtils.Int32ArrayToHexString(new[] { 1, 0x1FF }, "-"));
            Assert.Equal(new[] { 1, 255 }, ParsingUtils.HexStringToInt32Array("01,,FF,", ","));
            Assert.Equal("0AFF", ParsingUtils.ByteArrayToHexString(ParsingUtils.HexStringToByteArray("0aff")));
            Assert.Equal("C3B2A1", ParsingUtils.ChangeEndianness("A1B2C3"));
            Assert.Equal((ushort)0x3412, ParsingUtils.ChangeEndianness((ushort)0x1234));
        }

        [Fact]
        public void EndPointParsesAddressAndPort()
        {
            IPEndPoint ep;
            Assert.True(ParsingUtils.IPEndPointTryParse("127.0.0.1:5000", out ep));
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 5000), ep);
            Assert.Equal(0, ParsingUtils.IPEndPointParse("127.0.0.1").Port);
            Assert.False(ParsingUtils.IPEndPointTryParse("127.0.0.1:x", out ep));
            Assert.Null(ep);
        }
    }
}
