// Stand-in for Microsoft.International.Formatters (Microsoft's International Pack), which no package
// registry serves. Only what LedSound.ToCNNumber calls: format "L", Chinese financial numerals.
using System;
using System.Globalization;
using System.Text;

namespace Microsoft.International.Formatters
{
    public static class InternationalNumericFormatter
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private const string Units = "个拾佰仟";

        /// <summary>
        /// Format "L": 零壹贰叁肆伍陆柒捌玖 with 拾佰仟万亿, one 零 for a run of inner zeros and none at
        /// the end. The leading digit keeps its 壹 (12 gives 壹拾贰), a tens digit 1 after a higher
        /// digit or after 零 is a bare 拾 (112 gives 壹佰拾贰). A fraction follows 点, a numeral a
        /// digit.
        /// </summary>
        public static string FormatWithCulture(string format, object value, IFormatProvider provider, CultureInfo culture)
        {
            if (format != "L")
                throw new FormatException("Only the format \"L\" is supported: " + format);
            var number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            var text = Math.Abs(number).ToString(CultureInfo.InvariantCulture).Split('.');
            var result = new StringBuilder(number < 0 ? "负" : "");
            var whole = decimal.Parse(text[0], CultureInfo.InvariantCulture);
            result.Append(whole == 0 ? "零" : FormatWhole(whole, true));
            if (text.Length > 1)
            {
                result.Append('点');
                foreach (var digit in text[1])
                    result.Append(Digits[digit - '0']);
            }
            return result.ToString();
        }

        private static string FormatWhole(decimal value, bool leading)
        {
            foreach (var group in new[] { new { Size = 100000000m, Unit = "亿" }, new { Size = 10000m, Unit = "万" } })
            {
                if (value < group.Size)
                    continue;
                var high = decimal.Truncate(value / group.Size);
                var low = value - high * group.Size;
                var result = FormatWhole(high, leading) + group.Unit;
                if (low > 0)
                    result += (low < group.Size / 10 ? "零" : "") + FormatWhole(low, false);
                return result;
            }

            var sb = new StringBuilder();
            var digits = ((int)value).ToString("0000", CultureInfo.InvariantCulture);
            bool started = false, zero = false;
            for (var i = 0; i < 4; i++)
            {
                var digit = digits[i] - '0';
                var unit = 3 - i;
                if (digit == 0)
                {
                    zero = started;
                    continue;
                }
                if (zero)
                    sb.Append('零');
                if (!(unit == 1 && digit == 1 && (started || !leading)))
                    sb.Append(Digits[digit]);
                if (unit > 0)
                    sb.Append(Units[unit]);
                started = true;
                zero = false;
            }
            return sb.ToString();
        }
    }
}
