/*
 * Manages a recognition SDK's lifetime, creates, finds and closes camera devices, and raises
 * OnLprVehicle for recognized vehicles. InheritedExport exports every implementer through MEF.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Evrator.Lpr
{
    [InheritedExport]
    public interface ILprMgr
    {
        ILprEngine LprEngine { get; }
        /// <summary>
        /// 初始化sdk
        /// </summary>
        int InitSdk();
        /// <summary>
        /// Counterpart of InitSdk; both return int status codes defined by the implementation.
        /// </summary>
        int UninitSdk();

        /// <summary>
        /// 摄像机列表
        /// </summary>
        List<IVideoDevice> VideoDevices { get; }
        /// <summary>
        /// 清除所有摄像机
        /// </summary>
        void ClearVideoDevices();
        
        event EventHandler<LprVehicleEventArgs> OnLprVehicle;
        /// <summary>
        /// 创建摄像机
        /// </summary>
        IVideoDevice CreateVideoDevice(IVideoDevInfo devinfo, ILprView view);
        /// <summary>
        /// 通过通道编号关闭摄像机
        /// </summary>
        void CloseVideoDevice(IVideoDevice video);
        /// <summary>
        /// 通过摄像机信息关闭摄像机
        /// </summary>
        void CloseVideoDevice(IVideoDevInfo devinfo);
        /// <summary>
        /// Finds a device by its descriptor; the next member finds one by IP address instead.
        /// </summary>
        IVideoDevice GetVideoDevice(IVideoDevInfo devinfo);
        IVideoDevice GetVideoDeviceByIp(string ip);
    }
}
