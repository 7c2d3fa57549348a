/*
 * Checks the Modbus helpers without a drive: frame building with its CRC, the reply check against
 * a request, and packed decimal decoding. WithCrc appends CRC.ToModbusCRC16 low byte first, so
 * that test replies carry a valid checksum.
 */
using System.Linq;
using Xunit;

namespace WELRONOR.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void ModbusCrcOfAKnownFrameIsSentLowByteFirst()
        {
            byte[] frame = CGlobal.GetFramePDU((char)1, (char)0x03, (char)0x3F, (char)0x03, (char)0x00, (char)0x01);
            Assert.Equal(new byte[] { 0x01, 0x03, 0x3F, 0x03, 0x00, 0x01, 0x78, 0x1E }, frame);
        }

        [Fact]
        public void CrcCheckTellsAGoodABadAndAnExceptionReply()
        {
            byte[] request = CGlobal.GetFramePDU((char)1, (char)0x03, (char)0x3F, (char)0x03, (char)0x00, (char)0x01);
            // A normal one-register read reply. Flipping byte 4 breaks its CRC, and 0x83 is
            // function 3 with the Modbus exception bit set, which crcCheck reports as ERR_ADDR.
            byte[] good = WithCrc(0x01, 0x03, 0x02, 0x00, 0x01);
            byte[] bad = good.ToArray();
            bad[4] ^= 0xFF;
            byte[] exception = WithCrc(0x01, 0x83, 0x02);

            Assert.Equal(CGlobal.Exception.ERR_NONE, CGlobal.crcCheck(good, request));
            Assert.Equal(CGlobal.Exception.ERR_RECIVE_CRC, CGlobal.crcCheck(bad, request));
            Assert.Equal(CGlobal.Exception.ERR_ADDR, CGlobal.crcCheck(exception, request));
        }

        [Fact]
        public void APackedDecimalReadingKeepsItsSign()
        {
            // differences 0x78, 0x56, 0x12 (each byte carries 0x33 more), then the top one with its sign bit
            Assert.Equal(12.5678m, FormatConvert.BCDToFloat_P(new byte[] { 0xAB, 0x89, 0x45 }, 0, 1));
            Assert.Equal(-12.5678m, FormatConvert.BCDToFloat_P(new byte[] { 0xAB, 0x89, 0xC5 }, 0, 1));
        }

        internal static byte[] WithCrc(params byte[] body)
        {
            ushort crc = CRC.ToModbusCRC16(body);
            // Low byte first: for the known frame, the CRC 0x1E78 is appended as 0x78, 0x1E.
            return body.Concat(new[] { (byte)(crc & 0xFF), (byte)(crc >> 8) }).ToArray();
        }
    }
}
