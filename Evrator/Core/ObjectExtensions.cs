using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evrator.Core
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The message of the exception and those of its inner exceptions, one a line.
        /// </summary>
        public static string GetAllMessages(this Exception exception)
        {
            var messages = new List<string>();
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                messages.Add(ex.Message);
            }
            return string.Join(Environment.NewLine, messages);
        }

        public static string ToJsonString(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
