using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Age.Core.Extensions
{
    public static class CoreExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static bool IsNotEmptyOrWhiteSpace(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// One pair per member of the enum type: Key is the member's value as T, Value its name.
        /// </summary>
        public static List<KeyValuePair<T, string>> ToList<T>(this Type enumType)
        {
            return Enum.GetValues(enumType).Cast<object>()
                .Select(m => new KeyValuePair<T, string>((T)Convert.ChangeType(m, typeof(T)), Enum.GetName(enumType, m)))
                .ToList();
        }

        public static void Write(this Stream stream, byte[] buffer)
        {
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Encodes in Encoding.Default, as the packets and the cameras' texts do.
        /// </summary>
        public static byte[] ToBytes(this string value)
        {
            return Encoding.Default.GetBytes(value);
        }
    }
}
