/*
 * Holds a success flag and a message for an operation. Try runs an action and records its outcome
 * on the same object, turning any exception into a message.
 */
using System;

namespace Evrator.Core
{
    [Serializable]
    public class BoolMessage : IBoolMessage
    {
        public BoolMessage()
        {

        }
        /// <summary>
        /// Resolves to the two-parameter constructor with an empty message. The constructors set
        /// Result only, so Success stays false until Succeed, Fail or Try is called.
        /// </summary>
        public BoolMessage(bool result)
            : this(result, String.Empty)
        {
        }

        public BoolMessage(bool result, string message = "")
        {
            Result = result;
            Message = message;
        }

        public string Message
        {
            get;
            set;
        }

        public bool Result
        {
            get;
            set;
        }

        public bool Success { get; set; }

        public void Fail()
        {
            Success = false;
        }

        public void Fail(string message)
        {
            Success = false;
            Message = message;
        }

        public void Succeed()
        {
            Success = true;
        }

        public void Succeed(string message)
        {
            Success = true;
            Message = message;
        }

        /// <summary>
        /// 异常将自动转换为Message
        /// </summary>
        /// <param name="action"></param>
        public void Try(Action action)
        {
            try
            {
                action();
                Succeed();

            }
            catch (Exception ex)
            {
                // Only a KnownException passes its GetAllMessages text to the caller. The text of
                // any other exception is dropped in favour of a fixed generic message.
                string msg = ex.GetAllMessages();

                if (ex is KnownException)
                {
                    Fail(msg);
                }
                else
                {
                    Fail("服务器未知错误，请重试。如果该问题一直存在，请联系管理员。感谢您的支持。");
                }
            }
        }
    }
}
