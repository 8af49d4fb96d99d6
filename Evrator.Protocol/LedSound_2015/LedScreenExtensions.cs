/*
 * Encodes screen text into LED packets that start with 0x03 and an address byte (address | 0x30),
 * carry per-screen fields and text, and end with 0x0D. Text is converted with Encoding.Default.
 * ToLedBuffer has a single-screen form and a multi-screen form, and the FromLedString,
 * FromLedStrings and FromLedColor overloads build LedScreen objects and pass them to one of those
 * forms. ToSoundPacket instead builds a 0x04-led packet that carries raw encoded text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Age.Core.Extensions;

namespace Evrator.Protocol.LedSound_2015
{
    public static class LedScreenExtensions
    {
        public static byte[] ToLedBuffer(this LedScreen ledscreen, System.Drawing.Color color)
        {
            byte[] retn = null;
            var value = new byte[0];
            var cCmd = new byte[5] { 0x03, 0x31, 0x31, 0x10, 0x00 };

            // A null Value throws here; an empty one leaves value empty and gives a 7-byte packet
            // with length 0.
            if (ledscreen.Value.Length > 0)
                value = Encoding.Default.GetBytes(ledscreen.Value);

            // The byte length is split as 12 bits across cCmd[3] and cCmd[4]; 4096 bytes or more
            // would spill into the index nibble, and an index above 15 loses its high bits to the
            // byte cast.
            var valuelen = value.Length;
            // Five header bytes, one color byte, the text and the 0x0D terminator, so the stream
            // fills this array exactly.
            retn = new byte[valuelen + 7];

            //设置地址
            cCmd[1] = (byte)(ledscreen.Address | 0x30);
            //全局位置
            cCmd[2] = 0x31;
            //屏号+字符长度高位
            cCmd[3] = (byte)(ledscreen.Index << 4 | valuelen >> 8);
            //字符长度低位
            cCmd[4] = (byte)(valuelen & 0xFF);

            // For text "AB" at address 1, index 1, in red, the result is 03 31 31 10 02 31 41 42
            // 0D.
            using (var stream = new System.IO.MemoryStream())
            {
                //头指令
                stream.Write(cCmd, 0, cCmd.Length);
                //颜色
                stream.WriteByte(ColorExtensions.ToLedColor(color));
                //字符串值
                stream.Write(value, 0, value.Length);
                //终止指令
                stream.WriteByte(0x0D);
                //回到参数起始位置
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                //读取全部数据
                stream.Read(retn, 0, retn.Length);

                stream.Close();
            }

            return retn;
        }


        /// <summary>
        /// Layout: 0x03, address | 0x30, screen count | 0x30, a two-byte index/length head per
        /// screen, one color byte, all texts back to back, 0x0D. Only the address argument is used,
        /// not each screen's Address. E.g. "A" at index 1 and "" at index 3, address 1, red: 03 31
        /// 32 10 01 30 00 31 41 0D.
        /// </summary>
        public static byte[] ToLedBuffer(this IEnumerable<LedScreen> ledscreens, System.Drawing.Color color, int address = 1)
        {
            byte[] retn = null;
            byte[] scrHead = new byte[2];
            byte[] scrBody = null;
            int scrBodyLen = 0;

            using (var stmHead = new System.IO.MemoryStream())  //屏幕头数据（2bytes)
            {
                using (var stmBody = new System.IO.MemoryStream()) //屏幕本身数据
                {
                    // Heads and texts go to separate streams so that all heads come before all
                    // texts; an empty Value still adds a head with length 0.
                    ledscreens.ForEach(scr =>
                    {
                        scrBodyLen = 0;

                        if (scr.Value.Length > 0)
                        {
                            scrBody = Encoding.Default.GetBytes(scr.Value);
                            scrBodyLen = scrBody.Length;
                            stmBody.Write(scrBody);
                        }

                        scrHead[0] = (byte)(scr.Index << 4 | (scrBodyLen >> 8));
                        scrHead[1] = (byte)(scrBodyLen & 0xFF);

                        stmHead.Write(scrHead);
                    });

                    retn = new byte[stmBody.Length];
                    stmBody.Seek(0, System.IO.SeekOrigin.Begin);
                    stmBody.Read(retn, 0, (int)stmBody.Length);

                    stmHead.WriteByte(ColorExtensions.ToLedColor(color));
                    stmHead.Write(retn);
                    stmHead.WriteByte(0x0D);

                    stmHead.Seek(0, System.IO.SeekOrigin.Begin);
                    // The first three bytes are left free for the fixed prefix, which is written
                    // once the streams are closed.
                    retn = new byte[stmHead.Length + 3];
                    stmHead.Read(retn, 3, (int)stmHead.Length);
                }
            }

            retn[0] = 0x03;
            retn[1] = (byte)(address | 0x30);         //设置地址
            // Count() walks the sequence a second time; a count of 16 would OR to 0x30.
            retn[2] = (byte)(ledscreens.Count() | 0x30);  //屏总数

            return retn;
        }

        public static byte[] FromLedString(this byte[] buffer, string value, int address = 1, int ledindex = 1)
        {
            var scr = new LedScreen(value, address, ledindex);

            return scr.ToLedBuffer(System.Drawing.Color.Red);
        }

        public static byte[] FromLedString(this byte[] buffer,System.Drawing.Color color,string value, int address = 1, int ledindex = 1)
        {
            var scr = new LedScreen(value, address, ledindex);

            return scr.ToLedBuffer(color);
        }

        public static byte[] FromLedString(this byte[] buffer,bool isglobal, string value, int address = 1, int ledindex = 1)
        {
            buffer = FromLedString(buffer, System.Drawing.Color.Red, value, address, ledindex);

            if (isglobal)
            {
                // Only the leading 0x03 is replaced with 0x01; the rest of the packet is
                // unchanged.
                buffer[0] = 0x01;
            }

            return buffer;
        }

        public static byte[] FromLedStrings(this byte[] buffer, int address = 1, int ledindex = 1,params string[] values)
        {
            return FromLedStrings(buffer, System.Drawing.Color.Red, address, ledindex, values);
        }

        public static byte[] FromLedStrings(this byte[] buffer, System.Drawing.Color color, int address = 1, int ledindex = 1, params string[] values)
        {
            var ledScrs = new List<LedScreen>();

            // ledindex++ inside the lambda gives each value the next index, so "X", "Y" with
            // ledindex 1 get indexes 1 and 2.
            values.ForEach(val => ledScrs.Add(new LedScreen(val, address, ledindex++)));

            return ToLedBuffer(ledScrs, color, address);
        }

        public static byte[] FromLedStrings(this byte[] buffer,bool isglobal, int address = 1, int ledindex = 1, params string[] values)
        {
            buffer = FromLedStrings(buffer,System.Drawing.Color.Red,address,ledindex,values);

            if (isglobal)
            {
                buffer[0] = 0x01;
            }

            return buffer;
        }

        public static byte[] FromLedColor(this byte[] buffer,System.Drawing.Color color,int address = 1,int ledindex = 1)
        {
            // Two empty screens at ledindex and ledindex + 2; with ledindex 1 the packet is 03 31
            // 32 10 00 30 00, then the color byte and 0D.
            var ledScrs = new List<LedScreen>() { new LedScreen("", address, ledindex), new LedScreen("", address, ledindex + 2) };

            return ToLedBuffer(ledScrs, color, address);
        }

        /// <summary>
        /// The packet is the header, the encoded text, then 0x0D; the count byte is the text's byte
        /// length.
        /// </summary>
        public static byte[] ToSoundPacket(this string value,int address = 1)
        {
            byte[] retn = null;
            var header = new byte[3] { 0x04, 0x31, 0x00 };

            // A null or empty value returns null rather than a packet.
            if (!string.IsNullOrEmpty(value))
            {
                var data = Encoding.Default.GetBytes(value);

                header[1] = (byte)(address | 0x30);
                header[2] = (byte)(data.Length & 0xFF);

                using (var stream = new System.IO.MemoryStream())
                {
                    stream.Write(header, 0, header.Length);

                    stream.Write(data, 0, data.Length);

                    stream.WriteByte(0x0D);

                    stream.Seek(0, System.IO.SeekOrigin.Begin);

                    retn = new byte[stream.Length];

                    stream.Read(retn, 0, retn.Length);

                    stream.Close();
                }

                retn[2] = (byte)(retn.Length - 4);
            }

            return retn;
        }

    }
}
