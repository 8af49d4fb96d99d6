/*
 * Checks the byte packets built by the LED screen, colour, V06 configuration and voice helpers,
 * printed through Hex for comparison. It also checks the Chinese numeral and date wording whose
 * sound names feed the voice packets. Several extension methods are called as static methods with
 * null as their first argument. Every expected packet ends in 0D.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evrator.Protocol;
using Evrator.Protocol.LedSound_2015;
using Xunit;

namespace Evrator.Tests
{
    public class ProtocolTests
    {
        private static string Hex(byte[] packet)
        {
            // BitConverter gives "03-32-0D", and replacing the dashes yields "03 32 0D".
            return BitConverter.ToString(packet).Replace('-', ' ');
        }

        [Fact]
        public void ToLedBufferBuildsTheScreenPacket()
        {
            // The text AB travels as its ASCII bytes 41 42, just before the final 0D.
            Assert.Equal("03 32 31 30 02 32 41 42 0D", Hex(new LedScreen("AB", 2, 3).ToLedBuffer(Color.Green)));
            // Several screens: count, an index and length pair each, one colour, the texts joined.
            Assert.Equal("03 31 32 10 01 20 02 31 41 42 43 0D", Hex(LedScreenExtensions.FromLedStrings(null, 1, 1, "A", "BC")));
            // The length is counted in encoded bytes.
            Assert.Equal("03 31 31 10 03 31 E4 BA AC 0D", Hex(LedScreenExtensions.FromLedString(null, "京")));
        }

        [Fact]
        public void IsglobalReplacesTheCommandByte()
        {
            // Only the first byte follows isglobal: 01 when true, 03 when false. The rest of the
            // packet is identical.
            Assert.Equal("01 31 31 10 01 31 41 0D", Hex(LedScreenExtensions.FromLedString(null, true, "A")));
            Assert.Equal("03 31 31 10 01 31 41 0D", Hex(LedScreenExtensions.FromLedString(null, false, "A")));
            Assert.Equal("01 31 32 10 01 20 01 31 41 42 0D", Hex(LedScreenExtensions.FromLedStrings(null, true, 1, 1, "A", "B")));
        }

        [Fact]
        public void FromLedColorSendsTwoEmptyScreensInTheColour()
        {
            // Besides the counts, the bytes that vary here include 32, the value ToLedColor gives
            // for green.
            Assert.Equal("03 32 32 20 00 40 00 32 0D", Hex(LedScreenExtensions.FromLedColor(null, Color.Green, 2, 2)));
        }

        [Fact]
        public void ToLedColorKnowsOnlyTheNamedColours()
        {
            Assert.Equal(0x31, Color.Red.ToLedColor());
            Assert.Equal(0x32, Color.Green.ToLedColor());
            Assert.Equal(0x33, Color.Yellow.ToLedColor());
            Assert.Equal(0x34, Color.Black.ToLedColor());
            // Matching goes by named colour, not by RGB value. An unnamed colour with green's
            // components falls back to 0x31, the same value as red.
            Assert.Equal(0x31, Color.FromArgb(0, 128, 0).ToLedColor());
        }

        [Fact]
        public void V06PacketCarriesAddressDirectionAndScreens()
        {
            var scr = new LedScr { Act1Color = ActColor.Green, Act2Color = ActColor.Yellow, IsLow = true };
            // Green, yellow and the low flag pack into the single screen byte 0x61.
            Assert.Equal(0x61, scr.ToByte());
            Assert.Equal("02 0B 32 32 61 00 00 00 00 00 00 00 00 0D", Hex(V06Extensions.FromV06Config(null, 2, false, scr)));

            var config = new LedConfig6 { Address = 0 };
            config.Scr4 = scr;
            // Scr4's byte 61 lands in the fourth screen slot, after three default screens whose
            // byte is 01.
            Assert.Equal("02 0B 31 31 01 01 01 61 00 00 00 00 00 0D", Hex(config.ToBytes()));
        }

        [Fact]
        public void VoicePacketsCountTheirSounds()
        {
            // After the count 02, each sound becomes one code byte.
            Assert.Equal("04 32 02 67 51 0D", Hex(new[] { TipSound.欢迎光临, TipSound.壹 }.ToSoundBuffer(2)));
            // Empty pieces and names that are not sounds are skipped, so the count is still two.
            Assert.Equal("04 31 02 67 51 0D", Hex(TipSoundExtensions.FromSoundString(null, "欢迎光临^^壹^未知^")));
            // An empty string gives null rather than a packet.
            Assert.Null(TipSoundExtensions.FromSoundString(null, ""));
        }

        [Fact]
        public void ToSoundPacketCarriesTheText()
        {
            // 05 counts the UTF-8 bytes of A京B: one for each letter and three for 京 (E4 BA AC).
            Assert.Equal("04 33 05 41 E4 BA AC 42 0D", Hex("A京B".ToSoundPacket(3)));
            Assert.Null("".ToSoundPacket());
        }

        [Theory]
        [InlineData(0, "零")]
        [InlineData(12, "壹拾贰")]
        [InlineData(112, "壹佰壹拾贰")]
        [InlineData(1012, "壹仟零壹拾贰")]
        [InlineData(1200, "壹仟贰佰")]
        [InlineData(100010, "壹拾万零壹拾")]
        [InlineData(12.5, "壹拾贰点伍")]
        public void ToCNNumberSpeaksEveryDigit(double value, string expected)
        {
            // A run of zeros inside a number is spoken once, as 1012 and 100010 show. Trailing
            // zeros are not spoken, as 1200 shows. The fraction follows 点.
            Assert.Equal(expected, value.ToCNNumber());
        }

        [Fact]
        public void ToTipSoundGivesSoundsForNumbersAndDates()
        {
            // Each numeral character becomes a sound name followed by ^.
            Assert.Equal("壹^拾^贰^", 12d.ToTipSound());

            var time = new DateTime(2015, 12, 5, 8, 30, 0);
            Assert.Equal("贰零壹伍年壹拾贰月伍日", time.ToCNDateTime());
            Assert.Equal("贰零壹伍年壹拾贰月伍日捌时叁拾分零秒", time.ToCNDateTime(true));
            var sounds = time.ToTipSound();
            Assert.Equal("贰^零^壹^伍^年^壹^拾^贰^月^伍^日^", sounds);
            // 0B counts the eleven sounds. The digits map to 0x50 plus the digit, so 2015 gives 52
            // 50 51 55.
            Assert.Equal("04 31 0B 52 50 51 55 42 51 4C 52 43 55 44 0D", Hex(TipSoundExtensions.FromSoundString(null, sounds)));
        }

        [Fact]
        public void TipSoundsListsEveryMemberByValueAndName()
        {
            var sounds = LedSound.TipSounds().Cast<KeyValuePair<int, string>>().ToList();
            Assert.Equal(Enum.GetValues(typeof(TipSound)).Length, sounds.Count);
            Assert.Equal(0x67, sounds.Single(m => m.Value == "欢迎光临").Key);
        }
    }
}
