/*
 * Converts byte arrays to lowercase hex text and back, two hex characters per byte, so the two
 * methods reverse each other for even-length hex input.
 */
using System;
using System.IO;
using System.Text;

namespace Evrator.Core {
    public static class StringExtensions {
        /// <summary>
        /// 字节数组转为十六进制字符串
        /// </summary>
        public static string BytesToHexString(this byte[] bytes) {
            // Each byte becomes exactly two characters through x2, so capacity is preset; e.g.
            // {0x0A, 0xFF} gives "0aff".
            var r = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
                r.AppendFormat("{0:x2}", b);
            return r.ToString();
        }

        /// <summary>
        /// 十六进制字符串转为字节数组
        /// </summary>
        public static byte[] HexStringToBytes(this string value) {
            byte[] bytes = null;
            using (MemoryStream stream = new MemoryStream()) {
                // Takes two characters per step, so an odd-length string makes Substring throw on
                // its last step, and a non-hex pair makes Convert.ToByte throw.
                for (int index = 0; index < value.Length; index += 2) {
                    stream.WriteByte(Convert.ToByte(value.Substring(index, 2), 16));
                }

                bytes = new byte[stream.Length];
                // Rewinds after writing so Read copies every buffered byte from the start.
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(bytes, 0, (Int32)stream.Length);
            }
            return bytes;
        }
    }
}
