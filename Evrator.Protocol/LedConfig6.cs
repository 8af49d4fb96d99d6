/*
 * Holds one device configuration for the 14-byte packet built by V06Extensions.ToBytes: a device
 * address, an entry flag and four LedScr screen settings. LedScr.ToByte packs each screen into one
 * byte, using the ActColor numbers Red 0, Green 1 and Yellow 2.
 */
using System;

namespace Evrator.Protocol
{
    public enum ActColor
    {
        Red = 0x00,
        Green,
        Yellow
    }

    public class LedConfig6
    {
        public uint Address { get; set; }

        public bool IsEntry { get; set; }

        public LedScr Scr1 { get; set; }

        public LedScr Scr2 { get; set; }

        public LedScr Scr3 { get; set; }

        public LedScr Scr4 { get; set; }

        public LedConfig6()
        {
            // By default the address is 1, the entry flag is set and there are four low,
            // red-on-red screens, and ToByte encodes each of those screens as 0x01.
            Address = 1;
            IsEntry = true;
            Scr1 = new LedScr
                      {
                          IsLow = true,
                          Act1Color = ActColor.Red,
                          Act2Color = ActColor.Red
                      };
            Scr2 = new LedScr
                      {
                          IsLow = true,
                          Act1Color = ActColor.Red,
                          Act2Color = ActColor.Red
                      };
            Scr3 = new LedScr
                      {
                          IsLow = true,
                          Act1Color = ActColor.Red,
                          Act2Color = ActColor.Red
                      };
            Scr4 = new LedScr
                      {
                          IsLow = true,
                          Act1Color = ActColor.Red,
                          Act2Color = ActColor.Red
                      };
        }
    }

    public class LedScr
    {
        public bool IsLow { get; set; }

        public ActColor Act1Color { get; set; }

        public ActColor Act2Color { get; set; }

        public byte ToByte()
        {
            // Act1Color fills bits 7–6, Act2Color bits 5–4 and IsLow bit 0; e.g. Green, Yellow,
            // low gives 0x40 | 0x20 | 0x01 = 0x61. An Act1Color cast from 4 or more exceeds 255
            // and makes Convert.ToByte throw.
            return Convert.ToByte((int)Act1Color << 6 | (int)Act2Color << 4 | (IsLow ? 0x01 : 0x00 ));
        }
    }

}
