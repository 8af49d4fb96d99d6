/*
 * Exception whose message BoolMessage.Try reports instead of a generic one.
 */
using System;
using System.Security.Permissions;

namespace Evrator.Core
{
    public class KnownException : Exception
    {
        public KnownException(string message) : base(message)
        {
        }
    }
}
