using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Welnodex
{
    /// <summary>
    /// Static helpers for checking hex and decimal strings, converting between hex text and byte or
    /// integer arrays, swapping byte order and parsing "ip:port" text.
    /// </summary>
    public class ParsingUtils
    {
        #region hex strings
        /// <summary>
        /// the function will check if a certain string contains only hex signs, it will not check if hex string
        /// length is multiple of 2
        /// </summary>
        /// <param name="inputData">what to check for hex letters</param>
        /// <returns>true if the string contains only 0~f letters</returns>
        public static bool IsHexNumber(string inputData)
        {
            // The pattern needs at least one hex digit, so an empty string returns false. A null
            // input throws from Regex.Match.
            Regex hexRegexSingle = new Regex(@"^[0-9a-fA-F]+$");
            Match m1 = hexRegexSingle.Match(inputData);
            return m1.Success;
        }

        /// <summary>
        /// the function will check if a certain string contains only hex signs, and if its length is equal to desired
        /// </summary>
        /// <param name="inputData">what to check for hex letters</param>
        /// <param name="length">desired length of string</param>
        /// <returns>true if the string contains only 0~f letters and is of desired length</returns>
        public static bool IsHexNumber(string inputData, Int32 length)
        {
            // The hex check runs first, so the length is never compared for a string that is not
            // hex.
            return IsHexNumber(inputData) && inputData.Length == length;
        }

        /// <summary>
        /// the function will check if a certain string contains only hex signs, if its length is equal to desired
        /// &amp; if the value is not in a list of forbidden values
        /// </summary>
        /// <param name="inputData">what to check for hex letters</param>
        /// <param name="length">desired length of string</param>
        /// <param name="notPermitted">list of not allowed values</param>
        /// <returns>true iff all conditions are met</returns>
        public static bool IsHexNumber(string inputData, Int32 length, List<string> notPermitted)
        {
            if (!IsHexNumber(inputData, length))
            {
                return false;
            }
            if (notPermitted != null)
            {
                // The comparison is ordinal and case-sensitive, so "ab" is still accepted when
                // only "AB" is listed.
                foreach (string s in notPermitted)
                {
                    if (inputData.Equals(s))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        #region decimal strings
        public static Boolean IsDecNumber(String inputData)
        {
            // An empty string fails because the pattern needs at least one digit.
            Regex decRegexSingle = new Regex(@"^\d+$");
            Match m1 = decRegexSingle.Match(inputData);
            return m1.Success;
        }
        #endregion
        /// <summary>
        /// Transforms string representation of ip:port Endpoint into IPEndPoint type
        /// </summary>
        public static IPEndPoint IPEndPointParse(string input)
        {
            string[] ep = input.Split(':');
            IPAddress addr = IPAddress.Parse(ep[0]);
            int port = 1 < ep.Length && 0 < ep[1].Length ? Int32.Parse(ep[1]) : 0;
            return new IPEndPoint(addr, port);
        }
        public static bool IPEndPointTryParse(string epString, out IPEndPoint endPoint)
        {
            try
            {
                // Any parse failure, including a bad address, a non-numeric port or a null string,
                // ends up in the catch and returns false.
                endPoint = IPEndPointParse(epString);
                return true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            endPoint = null;
            return false;
        }
        public static string ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
            {
                // Each byte becomes exactly two digits. For example, 0x0A gives "0A", so {0x0A,
                // 0xFF} gives "0AFF".
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            }
            return sb.ToString().ToUpper();
        }
        public static string Int32ArrayToHexString(Int32[] data, string separator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Int32 i in data)
            {
                // Only the low byte of each value is kept. For example, 0x1FF is written as "FF".
                string tmp = Convert.ToString((byte)i, 16).PadLeft(2, '0');
                if (!string.IsNullOrEmpty(separator))
                {
                    tmp += separator;
                }
                sb.Append(tmp);
            }
            // Removes the separator after the last item. For example, [1, 255] with "-" gives
            // "01-FF".
            if (!string.IsNullOrEmpty(separator) && sb.Length >= separator.Length)
            {
                sb.Remove(sb.Length - separator.Length, separator.Length);
            }
            return sb.ToString().ToUpper();
        }
        public static string Int32ArrayToHexString(List<Int32> data, string separator)
        {
            return Int32ArrayToHexString(data.ToArray(), separator);
        }
        public static Int32[] HexStringToInt32Array(string data, string separator)
        {
            // Empty pieces are dropped, so doubled or trailing separators add no zero entries.
            string[] hexArray = data.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            Int32[] i = new Int32[hexArray.Length];
            for (int index = 0; index < hexArray.Length; index++)
            {
                i[index] = Convert.ToInt32(hexArray[index], 16);
            }
            return i;
        }
        public static byte[] HexStringToByteArray(string data)
        {
            // The input must have an even length. With an odd length, the last Substring(pos, 2)
            // throws.
            byte[] bytes = new byte[data.Length / 2];
            for (int pos = 0; pos < data.Length; pos += 2)
            {
                bytes[pos / 2] = Convert.ToByte(data.Substring(pos, 2), 16);
            }
            return bytes;
        }
        public static string ChangeEndianness(string input)
        {
            int p, max = (input) != null ? input.Length : 0;
            string output = string.Empty;
            for (int f = 0; f < max; f++)
            {
                // Reverses the order of two-character byte pairs while keeping each pair's own
                // order. For example, "1234" gives "3412" and "A1B2C3" gives "C3B2A1". The input
                // needs an even length, because with an odd length the index goes below zero and
                // throws. A null input gives an empty string.
                p = (0 == (f % 2) ? 2 : 0);
                output = output + input[max - f - p];
            }
            return output;
        }
        public static byte[] ChangeEndianness(byte[] input)
        {
            int max = (input) != null ? input.Length : 0;
            byte[] output = new byte[max];
            for (int f = 0; f < max; f++)
            {
                // Returns a reversed copy, so the input array is left unchanged. A null input
                // gives an empty array.
                output[f] = input[max - 1 - f];
            }
            return output;
        }
        public static UInt16 ChangeEndianness(UInt16 input)
        {
            Byte r = (Byte)((input & (0xFF)));
            Byte l = (Byte)(((input >> 8) & (0xFF)));
            // Swaps the two bytes. For example, 0x1234 gives 0x3412.
            return (ushort)((r << 8) + l);
        }
        public static UInt32 ChangeEndianness(UInt32 input)
        {
            // "X8" pads to eight digits so that the pair swap covers all four bytes. For example,
            // 0x12345678 gives 0x78563412 and 0x1 gives 0x01000000.
            return UInt32.Parse(ChangeEndianness(input.ToString("X8")), NumberStyles.HexNumber);
        }
        public static UInt64 ChangeEndianness(UInt64 input)
        {
            // "X16" pads to sixteen digits so that all eight bytes are swapped.
            return UInt64.Parse(ChangeEndianness(input.ToString("X16")), NumberStyles.HexNumber);
        }
    }
}
