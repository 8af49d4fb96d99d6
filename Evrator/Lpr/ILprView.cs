using System;
using System.Drawing;

namespace Evrator.Lpr
{
    /// <summary>
    /// 车牌识别展示接口,用于调用DHNetSDK接口时作为参数传递
    /// </summary>
    public interface ILprView
    {
        /// <summary>
        /// 状态栏信息
        /// </summary>
        string Status { get; set; }
        /// <summary>
        /// 实时图片
        /// </summary>
        Image Image { get; set; }
        /// <summary>
        /// Set through SetDeviceInfo when the view is bound to a camera.
        /// </summary>
        IVideoDevInfo VideoDevInfo { get; }
        /// <summary>
        /// 视频窗口句柄
        /// </summary>
        IntPtr VideoWndHandle { get; }
        void SetDeviceInfo(IVideoDevInfo devInfo);
    }
}
