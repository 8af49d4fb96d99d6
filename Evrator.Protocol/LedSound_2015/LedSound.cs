/*
 * Builds sound packets of 0x04, address | 0x30, a count byte, the payload and 0x0D, from TipSound
 * values or from a '^'-separated list of TipSound names. LedSound turns numbers and date-times
 * into Chinese numeral text. Its ToTipSound methods put a '^' after every character, which is the
 * separator FromSoundString splits on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Age.Core.Extensions;
using Microsoft.International.Formatters;
using System.Globalization;

namespace Evrator.Protocol.LedSound_2015
{
    public static class TipSoundExtensions
    {
        public static byte[] ToSoundBuffer(this IEnumerable<TipSound> sounds, int address = 1)
        {
            byte[] retn = null;
            var header = new byte[3] { 0x04, 0x31, 0x00 };

            header[1] = (byte)(address | 0x30);

            using (var stream = new System.IO.MemoryStream())
            {
                stream.Write(header, 0, header.Length);

                sounds.ForEach(item =>
                {
                    stream.WriteByte((byte)item);
                });

                stream.WriteByte(0x0D);

                stream.Seek(0, System.IO.SeekOrigin.Begin);

                retn = new byte[stream.Length];

                stream.Read(retn, 0, retn.Length);

                stream.Close();
            }

            // Total length minus three header bytes and the terminator is the sound count, e.g.
            // three sounds make an 8-byte packet with count 3.
            retn[2] = (byte)(retn.Length - 4);

            return retn;
        }

        public static byte[] FromSoundString(this byte[] buffer, string value, int address = 1)
        {
            TipSound sound;
            byte[] retn = null;
            var header = new byte[3] { 0x04, 0x31, 0x00 };

            // A null or empty value returns null; a value with no parsable names still gives a
            // 4-byte packet with count 0.
            if (!string.IsNullOrEmpty(value))
            {             
                header[1] = (byte)(address | 0x30);

                // One pass collapses "^^", so "A^^B^" becomes "A^B^" and splits into "A", "B" and
                // an empty piece, and the blank check drops the empty piece.
                value = value.Replace("^^", "^");

                var datas = value.Split(new char[] { '^' });

                using (var stream = new System.IO.MemoryStream())
                {
                    stream.Write(header, 0, header.Length);

                    datas.ForEach(item =>
                    {
                        if (item.IsNotEmptyOrWhiteSpace())
                        {
                            // Enum.TryParse matches names case-sensitively and also accepts
                            // numeric strings; a piece that fails is skipped silently.
                            if (System.Enum.TryParse<TipSound>(item, out sound))
                                stream.WriteByte((byte)sound);
                        }
                    });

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

    public static class LedSound
    {
        public static System.Collections.IList TipSounds()
        {
            return typeof(TipSound).ToList<int>();
        }
       
        public static string ToCNNumber(this double value)
        {
            // InternationalNumericFormatter formats with "L" under the zh-CHS culture; the
            // replacements then insert 壹 where 拾 directly follows 佰 or 零.
            var retn = InternationalNumericFormatter.FormatWithCulture("L", value, null, new CultureInfo("zh-CHS"));

            retn = retn.Replace("佰拾", "佰壹拾").Replace("零拾", "零壹拾");

            return retn;
        }

        public static string ToTipSound(this double value)
        {
            var retn = ToCNNumber(value);
            var sb = new StringBuilder();

            // Each character is followed by '^', so a non-empty result ends with '^'.
            retn.ToArray().ForEach(m =>
            {
                sb.Append(m);
                sb.Append('^');

            });

            return sb.ToString();
        }

        public static string ToCNDateTime(this DateTime time, bool islongtime = false)
        {
            var retn = time.ToString("yyyy");

            // The year is mapped digit by digit rather than read as a number, while month, day and
            // time parts go through ToCNNumber.
            retn = retn.Replace('0', '零').Replace('1', '壹').Replace('2', '贰')
                        .Replace('3', '叁').Replace('4', '肆').Replace('5', '伍').Replace('6', '陆')
                        .Replace('7', '柒').Replace('8', '捌').Replace('9', '玖');

            var sb = new StringBuilder();
            sb.Append(retn);
            sb.Append("年");
            sb.Append(ToCNNumber(time.Month));
            sb.Append("月");
            sb.Append(ToCNNumber(time.Day));
            sb.Append("日");

            if (islongtime)
            {
                sb.Append(ToCNNumber(time.Hour));
                sb.Append("时");
                sb.Append(ToCNNumber(time.Minute));
                sb.Append("分");
                sb.Append(ToCNNumber(time.Second));
                sb.Append("秒");
            }

            return sb.ToString();
        }

        public static string ToTipSound(this DateTime time,bool islongtime = false)
        {
            var retn = ToCNDateTime(time, islongtime);
            var sb = new StringBuilder();

            retn.ToArray().ForEach(m =>
            {
                sb.Append(m);
                sb.Append('^');

            });

            return sb.ToString();
        }
    }
}
