/*
 * Static helpers that convert between numbers, raw byte arrays and hexadecimal text. Numbers go
 * out as little-endian bytes. They come back from a byte array at a given offset in the byte order
 * named by a format string ("AB", "ABCD", "BADC", "CDAB", "DCBA"), which picks the permutation
 * handed to BitConverter. Two readers decode packed decimal digits after taking 51 off each byte,
 * and the hex routines move between byte arrays, hex text and text in a named character encoding.
 */
using System;
using System.Text;

namespace WELRONOR
{
    class FormatConvert
    {
        /// <summary>
        /// Low byte first, whatever the machine order: 0x1234 gives [0x34, 0x12].
        /// </summary>
        public static byte[] UInt16ToByte(UInt16 vel)
        {
            byte[] data = new byte[2];
            UInt16 temp = vel;
            data[0] = (byte)(temp & 0xff);
            data[1] = (byte)((temp >> 8) & 0xff);
            return data;
        }

        /// <summary>
        /// Same low-byte-first layout over four bytes: 0x01020304 gives [04 03 02 01].
        /// </summary>
        public static byte[] UInt32ToByte(UInt32 vel)
        {
            byte[] data = new byte[4];
            UInt32 temp = vel;
            data[0] = (byte)(temp & 0xff);
            data[1] = (byte)((temp >> 8) & 0xff);
            data[2] = (byte)((temp >> 16) & 0xff);
            data[3] = (byte)((temp >> 24) & 0xff);
            return data;
        }

        /// <summary>
        /// Masking each shifted value keeps one byte, so negative values come out in two's
        /// complement: -2 gives [FE FF FF FF].
        /// </summary>
        public static byte[] Int32ToByte(Int32 vel)
        {
            byte[] data = new byte[4];
            Int32 temp = vel;
            data[0] = (byte)(temp & 0xff);
            data[1] = (byte)((temp >> 8) & 0xff);
            data[2] = (byte)((temp >> 16) & 0xff);
            data[3] = (byte)((temp >> 24) & 0xff);
            return data;
        }

        /// <summary>
        /// "AB" swaps the two bytes before BitConverter reads them, so on a little-endian machine
        /// the first byte is the high one: 12 34 gives 0x1234. Any other string, null included,
        /// keeps the order and gives 0x3412. Indexes BeginIndex and BeginIndex + 1 must exist.
        /// </summary>
        public static UInt16 BytesToUInt16(byte[] bytes, int BeginIndex, String isBigEndian)
        {
            byte[] data = new byte[2];
            if (isBigEndian == "AB")
            {
                data[0] = bytes[BeginIndex+1];
                data[1] = bytes[BeginIndex];
            }
            else
            {
                data[0] = bytes[BeginIndex];
                data[1] = bytes[BeginIndex + 1];
            }
            return BitConverter.ToUInt16(data, 0);
        }

        /// <summary>
        /// Applies the same swap rule as BytesToUInt16 but returns the two reordered bytes instead
        /// of a number.
        /// </summary>
        public static byte[] BytesToByte(byte[] bytes, int BeginIndex, String isBigEndian)
        {
            byte[] data = new byte[2];
            if (isBigEndian == "AB")
            {
                data[0] = bytes[BeginIndex + 1];
                data[1] = bytes[BeginIndex];
            }
            else
            {
                data[0] = bytes[BeginIndex];
                data[1] = bytes[BeginIndex + 1];
            }
            return data;
        }

        /// <summary>
        /// Signed twin of BytesToUInt16: with "AB", FF FE gives 0xFFFE, that is -2.
        /// </summary>
        public static Int16 BytesToInt16(byte[] bytes, int BeginIndex, String isBigEndian)
        {
            byte[] data = new byte[2];
            if (isBigEndian == "AB")
            {
                data[0] = bytes[BeginIndex + 1];
                data[1] = bytes[BeginIndex];
            }
            else
            {
                data[0] = bytes[BeginIndex];
                data[1] = bytes[BeginIndex + 1];
            }
            return BitConverter.ToInt16(data, 0);
        }

        /// <summary>
        /// Each case permutes the four bytes at BeginIndex into the least-significant-first order
        /// BitConverter reads on a little-endian machine. For source 01 02 03 04: ABCD gives
        /// 0x01020304, BADC 0x02010403, CDAB 0x03040102, DCBA 0x04030201. A format matching no case
        /// leaves data all zero, so the result is 0 and nothing is thrown.
        /// </summary>
        public static UInt32 BytesToUInt32(byte[] bytes, int BeginIndex, String DataFormat)
        {
            byte[] data = new byte[4];
            switch (DataFormat)
            {
                case "ABCD":
                    data[0] = bytes[BeginIndex + 3];
                    data[1] = bytes[BeginIndex + 2];
                    data[2] = bytes[BeginIndex + 1];
                    data[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    data[0] = bytes[BeginIndex + 2];
                    data[1] = bytes[BeginIndex + 3];
                    data[2] = bytes[BeginIndex];
                    data[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    data[0] = bytes[BeginIndex + 1];
                    data[1] = bytes[BeginIndex];
                    data[2] = bytes[BeginIndex + 3];
                    data[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    data[0] = bytes[BeginIndex];
                    data[1] = bytes[BeginIndex + 1];
                    data[2] = bytes[BeginIndex + 2];
                    data[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToUInt32(data, 0);
        }

        /// <summary>
        /// Same permutations as BytesToUInt32, then the bits are read as an IEEE 754 single: with
        /// ABCD, 3F 80 00 00 gives 1.0f. An unknown format yields 0.0f.
        /// </summary>
        public static float BytesToSingle(byte[] bytes, int BeginIndex, String DataFormat)
        {
            byte[] data = new byte[4];
            switch (DataFormat)
            {
                case "ABCD":
                    data[0] = bytes[BeginIndex + 3];
                    data[1] = bytes[BeginIndex + 2];
                    data[2] = bytes[BeginIndex + 1];
                    data[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    data[0] = bytes[BeginIndex + 2];
                    data[1] = bytes[BeginIndex + 3];
                    data[2] = bytes[BeginIndex];
                    data[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    data[0] = bytes[BeginIndex + 1];
                    data[1] = bytes[BeginIndex];
                    data[2] = bytes[BeginIndex + 3];
                    data[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    data[0] = bytes[BeginIndex];
                    data[1] = bytes[BeginIndex + 1];
                    data[2] = bytes[BeginIndex + 2];
                    data[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToSingle(data, 0);
        }

        /// <summary>
        /// Reads from index 0 rather than an offset and prints data in array order, lowest byte
        /// first: 01 02 03 04 with ABCD gives "04030201", with DCBA "01020304". An unknown format
        /// gives "00000000".
        /// </summary>
        public static String SingleBytesToHex(byte[] bytes, String DataFormat)
        {
            byte[] data = new byte[4];
            switch (DataFormat)
            {
                case "ABCD":
                    data[0] = bytes[3];
                    data[1] = bytes[2];
                    data[2] = bytes[1];
                    data[3] = bytes[0];
                    break;
                case "BADC":
                    data[0] = bytes[2];
                    data[1] = bytes[3];
                    data[2] = bytes[0];
                    data[3] = bytes[1];
                    break;
                case "CDAB":
                    data[0] = bytes[1];
                    data[1] = bytes[0];
                    data[2] = bytes[3];
                    data[3] = bytes[2];
                    break;
                case "DCBA":
                    data[0] = bytes[0];
                    data[1] = bytes[1];
                    data[2] = bytes[2];
                    data[3] = bytes[3];
                    break;
            }

            return data[0].ToString("X2") + data[1].ToString("X2") + data[2].ToString("X2") + data[3].ToString("X2");
        }

        /// <summary>
        /// Signed version of BytesToUInt32 with identical permutations; with ABCD, FF FF FF FE
        /// gives -2.
        /// </summary>
        public static Int32 BytesToInt32(byte[] bytes, int BeginIndex, String DataFormat)
        {
            byte[] data = new byte[4];
            switch (DataFormat)
            {
                case "ABCD":
                    data[0] = bytes[BeginIndex + 3];
                    data[1] = bytes[BeginIndex + 2];
                    data[2] = bytes[BeginIndex + 1];
                    data[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    data[0] = bytes[BeginIndex + 2];
                    data[1] = bytes[BeginIndex + 3];
                    data[2] = bytes[BeginIndex];
                    data[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    data[0] = bytes[BeginIndex + 1];
                    data[1] = bytes[BeginIndex];
                    data[2] = bytes[BeginIndex + 3];
                    data[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    data[0] = bytes[BeginIndex];
                    data[1] = bytes[BeginIndex + 1];
                    data[2] = bytes[BeginIndex + 2];
                    data[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToInt32(data, 0);
        }

        /// <summary>
        /// Decodes four bytes, lowest digit pair at begin: each byte less 51 is printed in hex and
        /// that text is parsed as decimal, so a difference of 0x12 reads as 12. The pairs weigh
        /// 0.01, 1, 100 and 10000, and each term is multiplied by BB. With BB 1, 45 34 33 33 gives
        /// differences 12 01 00 00, so 0.12 + 1 = 1.12. A difference with a hex digit A–F, or a
        /// byte under 51 (negative, printed as FFFFFF..), is not decimal text and makes
        /// Convert.ToUInt16 throw.
        /// </summary>
        public static Decimal BCDToFloat(byte[] temp, int begin, int BB)
        {
            return Decimal.Multiply(Convert.ToUInt16((temp[begin + 3] - 51).ToString("X")), 10000.0m) * BB + Decimal.Multiply(Convert.ToUInt16((temp[begin + 2] - 51).ToString("X")), 100.0m) * BB
                    + Convert.ToUInt16((temp[begin + 1] - 51).ToString("X")) * BB * 1.0m + Decimal.Multiply(Convert.ToUInt16((temp[begin] - 51).ToString("X")), 0.01m) * BB;
        }

        /// <summary>
        /// Three-byte variant with weights 0.0001, 0.01 and 1, lowest at begin; % 128 strips the
        /// sign bit from the top pair before it is read as decimal. With BB 1, 33 83 B5 gives
        /// differences 00 50 82, so the sign is set, the top pair reads 2 and the result is -(2 +
        /// 0.50) = -2.5.
        /// </summary>
        public static Decimal BCDToFloat_P(byte[] temp, int begin, int BB)    
        {
            // The sign is the top bit of the top difference (the byte less 51): clear keeps BB as
            // given, set negates it.
            if (((temp[begin + 2] - 51) & 0x80) == 0)//如果是正
            {
                return (Convert.ToUInt16(((temp[begin + 2] - 51) % 128).ToString("X")) * BB) * 1.0m + Decimal.Multiply(Convert.ToUInt16((temp[begin + 1] - 51).ToString("X")), 0.01m) * BB
                      + Decimal.Multiply(Convert.ToUInt16((temp[begin] - 51).ToString("X")), 0.0001m) * BB;
            }
            else
            {
                // Negating BB makes all three terms negative, so the whole sum carries the sign.
                BB = -BB;
                return (Convert.ToUInt16(((temp[begin + 2] - 51) % 128).ToString("X")) * BB) * 1.0m + Decimal.Multiply(Convert.ToUInt16((temp[begin + 1] - 51).ToString("X")), 0.01m) * BB
                    + Decimal.Multiply(Convert.ToUInt16((temp[begin] - 51).ToString("X")), 0.0001m) * BB;
            }
        }

        /// <summary>
        /// Only spaces are removed; any other non-hex character, such as a comma, makes
        /// Convert.ToByte throw. Empty input gives an empty array.
        /// </summary>
        public static byte[] StrToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            // An odd length gets a 0 before its last digit so that digit makes a pair of its own
            // instead of being dropped by the division: "12345" gives 12 34 05.
            if ((hexString.Length % 2) != 0)
            hexString = hexString.Insert(hexString.Length - 1, "0");
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        /// Writes the first lenth bytes as uppercase two-digit hex with no separators; null gives
        /// an empty string, and a lenth beyond the array length throws IndexOutOfRangeException.
        /// </summary>
        public static String ByteToHexStr(byte[] bytes,int lenth)
        {
            StringBuilder returnStr = new StringBuilder();
            if (bytes != null)
            {
                for (int i = 0; i < lenth; i++)
                {
                   returnStr.Append(bytes[i].ToString("X2"));
                }
            }
            return returnStr.ToString();
        }

        /// <summary>
        /// Like ByteToHexStr but walks the first lenth bytes from last to first: 01 02 03 with
        /// lenth 3 gives "030201".
        /// </summary>
        public static String byteToHexStrRe(byte[] bytes, int lenth)
        {
            String returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < lenth; i++)
                {
                    returnStr += bytes[lenth - i - 1].ToString("X2");
                }
            }
            return returnStr;
        }

        /// <summary>
        /// Whole-array form of ByteToHexStr: [0x0A, 0xFF] gives "0AFF"; null gives an empty string.
        /// </summary>
        public static String byteToHexStr(byte[] bytes)
        {
            String returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }


        /// <summary>
        /// Encodes s with the named encoding and writes lowercase hex, comma-separated when fenge
        /// is true: "ab" gives "6162" or "61,62". The padding check counts characters, not encoded
        /// bytes, so "a" becomes "a " and gives "61,20".
        /// </summary>
        public static string ToHex(string s, string charset, bool fenge)
        {
            if ((s.Length % 2) != 0)
            { s += " "; }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            byte[] bytes = chs.GetBytes(s);
            string str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                // Two digits a byte, so 0x0A becomes "0a" and UnHex reads the text back.
                str += string.Format("{0:X2}", bytes[i]);
                if (fenge && (i != bytes.Length - 1))
                { str += string.Format("{0}", ","); }
            }
            return str.ToLower();
        }

        /// <summary>
        /// Inverse of ToHex: commas, line breaks, backslashes and spaces are stripped, pairs parsed
        /// as hex and the bytes decoded with the named encoding, so "61,62" gives "ab" under an
        /// ASCII-compatible charset.
        /// </summary>
        public static string UnHex(string hex, string charset)
        {
            if (hex == null)
            { throw new ArgumentNullException("hex"); }
            hex = hex.Replace(",", "");
            hex = hex.Replace("\n", "");
            hex = hex.Replace("\\", "");
            hex = hex.Replace(" ", "");
            // an odd count gets a 0 before its last digit, as StrToHexByte does
            if (hex.Length % 2 != 0)
            { hex = hex.Insert(hex.Length - 1, "0"); }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                try
                { bytes[i] = byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber); }
                catch
                {
                    // The parse exception is replaced, not kept as an inner exception, so callers
                    // see only this ArgumentException.
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            return chs.GetString(bytes);
        }
    }
}
