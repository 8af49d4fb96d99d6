/*
 * One camera channel. It is opened with a device descriptor, a view and a capture handler, and
 * then reports captures through OnCaptured. It also drives recognition captures, snapshots, gate
 * control, white and black list updates, an LED device and an alpha display port, and it can
 * switch to offline recording.
 */
using System;
using System.Collections.Generic;

namespace Evrator.Lpr
{
    /// <summary>
    /// Same signature as EventHandler&lt;CaptureEventArgs&gt;, the type used by OnCaptured.
    /// </summary>
    public delegate void CaptureEvent(object sender, CaptureEventArgs e);
    public interface IVideoDevice
    {
        /// <summary>
        /// Links back to the manager that owns this device and to its attached LED device.
        /// </summary>
        ILprMgr LprMgr { get; }
        ILedDevice LedDevice { get; }
        /// <summary>
        /// 摄像机对象
        /// </summary>
        IVideoDevInfo DevInfo { get; }
        bool IsFleet { get; set; }

        bool IsCanFleet { get; }

        event EventHandler<CaptureEventArgs> OnCaptured;

        bool IsOpened { get; }

        /// <summary>
        /// 参数dh_realplaycallback配置lprview来实现lpr数据的监控
        /// </summary>
        void Open(IVideoDevInfo devInfo, ILprView view, EventHandler<CaptureEventArgs> captured);
        /// <summary>
        /// 打开较大视图
        /// </summary>
        void OpenBigger(IntPtr hwd);
        /// <summary>
        /// 关闭较大视图
        /// </summary>
        void CloseBigger();

        void Close();

        bool Verify();
        /// <summary>
        /// 抓拍识别
        /// </summary>
        void Capture();
        /// <param name="bHasPlate">识别到车牌</param>
        bool CaptureTo(string fileName, ref bool bHasPlate, ref LPR_PlateInfo plateInfo);
        /// <summary>
        /// 截图
        /// </summary>
        /// <param name="quality">0-60</param>
        bool CreateSnapshot(string filename, int quality = 30);

        /// <summary>
        /// Takes an unmanaged data pointer and byte count along with the target file name, and
        /// returns an int status.
        /// </summary>
        int SaveImageToFile(string pszFileName, IntPtr pData, int nDataSize);
        /// <summary>
        /// 开闸
        /// </summary>
        int OpenGateAuto(int index, int retain = 200);
        /// <summary>
        /// Unlike OpenGateAuto, whose retain value defaults to 200, this sets the gate at index to
        /// open or closed explicitly.
        /// </summary>
        int OpenGate(int index, bool isopen);
        /// <summary>
        /// 更新白名单
        /// </summary>
        bool UpdateWhiteList(IList<IWhiteNote> presells);
        /// <summary>
        /// 更新黑名单
        /// </summary>
        bool UpdateBlackList(IList<IBlackNote> presells);
        /// <summary>
        /// Port index defaults to 0; UninitAlphaPort releases the port, and AlphaSend accepts
        /// either text or raw bytes.
        /// </summary>
        bool InitAlphaPort(int portindex = 0);
        bool UninitAlphaPort();
        /// <summary>
        /// 发送双基色屏消息
        /// </summary>
        bool AlphaSend(string msg);
        bool AlphaSend(byte[] msgbytes);
        /// <summary>
        /// 网络故障情况：保存记录到本地,用于异常中断脱机处理
        /// </summary>
        bool SetOffline(bool isoffline);
    }
}
