/*
 * Contract for an outcome holder with a success flag, a message, and Try wrapping an action.
 */
using System;

namespace Evrator.Core
{
    public interface IBoolMessage
    {
        string Message { get; set; }

        bool Success { get; set; }

        void Fail();
        void Fail(string message);
        void Succeed();
        void Succeed(string message);
        void Try(Action action);
    }
}
