/*
 * Builds the 14-byte configuration packet: 0x02, 0x0B, address | 0x30, 0x31 for entry or 0x32
 * otherwise, four screen bytes from LedScr.ToByte, five zero bytes, then 0x0D. FromV06Config takes
 * the fields as arguments, while ToBytes reads them from a LedConfig6; both fill the buffer the
 * same way.
 */
namespace Evrator.Protocol
{
    public static class V06Extensions
    {
        public static byte[] FromV06Config
            (
                this byte[] buffer,
                uint address = 1,
                bool isentry = true,
                LedScr scr1 = null,
                LedScr scr2 = null,
                LedScr scr3 = null,
                LedScr scr4 = null
            )
        {
            var result = new byte[14]
                          {
                              0x02,
                              0x0B,
                              0x31,
                              0x31,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x0D
                          };

            // Address 0 falls back to 1. Only 1 to 15 survive the OR with 0x30 intact: 16 gives
            // 0x30, 17 gives 0x31 like address 1, and the byte cast cuts values over 255.
            var deviceAddress = address > 0 ? address : 1;

            result[2] = (byte)(deviceAddress | (0x30));

            result[3] = (byte)((isentry ? 0x01 : 0x02) | (0x30));

            // A null screen gives 0, the same byte as a new LedScr with IsLow false and both
            // colors Red.
            result[4] = scr1 != null ? scr1.ToByte() : (byte)0;

            result[5] = scr2 != null ? scr2.ToByte() : (byte)0;

            result[6] = scr3 != null ? scr3.ToByte() : (byte)0;

            result[7] = scr4 != null ? scr4.ToByte() : (byte)0;

            return result;
        }

        public static byte[] ToBytes(this LedConfig6 config)
        {
            var buffer = new byte[14]
                          {
                              0x02,
                              0x0B,
                              0x31,
                              0x31,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x00,
                              0x0D
                          };

            // A default LedConfig6 encodes as 02 0B 31 31 01 01 01 01 00 00 00 00 00 0D.
            var deviceAddress = config.Address > 0 ? config.Address : 1;

            buffer[2] = (byte)(deviceAddress | (0x30));

            buffer[3] = (byte)((config.IsEntry ? 0x01 : 0x02) | (0x30));

            buffer[4] = config.Scr1 != null ? config.Scr1.ToByte() : (byte)0;

            buffer[5] = config.Scr2 != null ? config.Scr2.ToByte() : (byte)0;

            buffer[6] = config.Scr3 != null ? config.Scr3.ToByte() : (byte)0;

            buffer[7] = config.Scr4 != null ? config.Scr4.ToByte() : (byte)0;

            return buffer;
        }
    }
}
