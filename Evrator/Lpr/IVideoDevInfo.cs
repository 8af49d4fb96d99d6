/*
 * A camera's key, IP and login, read-only; LprView stores one through SetDeviceInfo.
 */
using System;

namespace Evrator.Lpr
{
    /// <summary>
    /// 摄像机信息：引擎键、IP与登录账号
    /// </summary>
    public interface IVideoDevInfo
    {
        Guid Key { get; }

        string Ip { get; }

        string UserName { get; }

        string Password { get; }
    }
}
