/*
 * Holds two simple data types: event arguments that carry an error flag and a message, and the
 * connection details of a video device, whose Key also selects the engine that handles it.
 */
using System;
using System.Runtime.InteropServices;


namespace Evrator.Lpr
{
    public class ErrorMessageEventArgs : EventArgs
    {
        public bool IsError { get; protected set; }

        public string Message { get; protected set; }

        public ErrorMessageEventArgs(bool iserror, string message)
        {
            IsError = iserror;
            Message = message;
        }
    }


    /// <summary>
    /// 视频采集的数据
    /// </summary>
    public class VideoDevInfo : IVideoDevInfo
    {
        public System.Guid Key { get; set; }

        public string Caption { get; set; }

        public string Ip { get; set; }

        public ushort Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool IsEntry { get; set; }

        /// <summary>
        /// Port, user name and password fall back to defaults when they are omitted; IsEntry is not
        /// set here and stays false until it is assigned.
        /// </summary>
        public VideoDevInfo(Guid key, string caption, string ip, ushort port = 80, string username = "admin", string password = "admin")
        {
            this.Key = key;
            this.Caption = caption;
            this.Ip = ip;
            this.Port = port;
            this.UserName = username;
            this.Password = password;
        }
    }
}
