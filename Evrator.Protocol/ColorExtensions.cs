/*
 * Turns a System.Drawing color into one LED color byte: red 0x31, green 0x32, yellow 0x33, black
 * 0x34; any other color keeps the default code 1 and so also gives 0x31.
 */
using System.Drawing;

namespace Evrator.Protocol
{
    public static class ColorExtensions
    {
        public static byte ToLedColor(this Color color)
        {
            var r = 0x01;

            if (color == Color.Red)
            {
                r = 0x01;
            }
            else if (color == Color.Green)
            {
                r = 0x02;
            }
            else if (color == Color.Yellow)
            {
                r = 0x03;
            }
            else if (color == Color.Black)
            {
                r = 0x04;
            }

            return (byte)(r | 0x30);
        }
    }
}
