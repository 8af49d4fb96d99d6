/*
 * Holds one screen's text, device address and screen index, with both numbers defaulting to 1, for
 * LedScreenExtensions to encode into LED packets.
 */
using System;

namespace Evrator.Protocol.LedSound_2015
{
    public class LedScreen
    {
        public int Address { get; set; }

        public int Index { get; set; }

        public string Value { get; set; }

        public LedScreen(string value, int address = 1, int index = 1)
        {
            Value = value;
            Address = address;
            Index = index;
        }
    }
}
