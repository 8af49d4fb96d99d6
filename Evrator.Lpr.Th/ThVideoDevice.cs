/*
 * Drives one networked plate-recognition camera through ThSdk native calls. Open connects, logs in
 * with OnPlateResult registered as the message callback, keeps the session handle in ClientSession
 * and shows the live stream in the view's window. Recognition results arrive on that callback and
 * are turned into CaptureEventArgs. They are raised through OnCaptured, or through ForceCaptured
 * while CaptureTo is waiting. The gate, serial-send and whitelist methods all act on the same
 * session. Close tears down the stream, the login and the connection in that order and resets the
 * handle.
 */
using System;
using Age.Core.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Evrator.Lpr
{
    public class ThVideoDevice : IVideoDevice
    {
        public ILprMgr LprMgr { get; internal set; }
        public ILedDevice LedDevice { get; }

        public IVideoDevInfo DevInfo { get; protected set; }

        public bool IsFleet { get; set; }
        public bool IsCanFleet { get { return false; } }

        /// <summary>
        /// A non-zero session handle is the only open marker; Close and Open's failure paths reset
        /// it to zero.
        /// </summary>
        public bool IsOpened { get { return this.ClientSession != IntPtr.Zero; } }

        public event EventHandler<CaptureEventArgs> OnCaptured;

        /// <summary>
        /// Set only by CaptureTo for the span of one forced capture; OnPlateResult invokes it
        /// instead of OnCaptured while isforce is true.
        /// </summary>
        private EventHandler<CaptureEventArgs> ForceCaptured { get; set; }

        /// <summary>
        /// Native handle returned by NetClientConnectNvs; every SDK call here takes it, and
        /// IntPtr.Zero means not connected.
        /// </summary>
        public IntPtr ClientSession;
        /// <summary>
        /// Set by InitAlphaPort and cleared by UninitAlphaPort; AlphaSend refuses to send while it
        /// is false.
        /// </summary>
        public bool _alphaOpened;
        protected int _alphaPort = 1; // 端口未0：后端口， 端口为1：前端口

        #region 私有变量区
        private VideoDevInfo _videoDevInfo;
        private ILprView _lprView;
        private ThLprMgr _lprmgr;
        /// <summary>
        /// True only inside CaptureTo's try block; it is written on the caller's thread and read on
        /// the SDK callback thread.
        /// </summary>
        bool isforce = false;
        /// <summary>
        /// Kept in a field so the delegate handed to the native login stays reachable by the
        /// garbage collector while the SDK may call it; it is created once and reused by later Open
        /// calls.
        /// </summary>
        private ThSdk.NETMSG_PROCESS m_PlateResultCB = null;
        #endregion 私有变量区

        public ThVideoDevice(ThLprMgr lprmgr)
        {
            _lprmgr = lprmgr;
        }

        /// <summary>
        /// 通过摄像机编号连接摄像机
        /// </summary>
        /// <param name="devInfo">摄像机信息</param>
        /// <param name="view">界面</param>
        /// <param name="captured">识别事件</param>
        public void Open(IVideoDevInfo devInfo, ILprView view, EventHandler<CaptureEventArgs> captured)
        {

            var isnull = false;
            // A missing view is replaced by a new LprView so the status writes below need no null
            // checks; _lprView keeps that instance.
            if (view == null)
            {
                isnull = true;
                view = new LprView();
            }
            view.Status = "加载视频";
            string msg = "";
            // Reopening an open device first tears down the old session.
            if (this.IsOpened)
            {
                this.Close();
            }
            // With no IP the method returns with the device closed and OnCaptured unchanged.
            if (string.IsNullOrEmpty(devInfo.Ip))
                return;

            // devInfo must be a VideoDevInfo, because otherwise the as-cast yields null and the
            // Port assignment throws. The port is forced to 8131 on the caller's own object,
            // overriding whatever it held.
            _videoDevInfo = (devInfo as VideoDevInfo);
            _videoDevInfo.Port = 8131;
            _lprView = view;
            if (m_PlateResultCB == null)
                m_PlateResultCB = new ThSdk.NETMSG_PROCESS(this.OnPlateResult);
            this.ClientSession = ThSdk.NetClientConnectNvs(_videoDevInfo.Ip, _videoDevInfo.Port, 1, 1);
            if (this.ClientSession == IntPtr.Zero)
            {
                _lprView.Status = "连接摄像机失败";
                return;
            }
            // The login registers m_PlateResultCB, so results can arrive as soon as it succeeds,
            // before OnCaptured is assigned below.
            int ret = ThSdk.NetClientLoginNvs(this.ClientSession, _videoDevInfo.UserName, _videoDevInfo.Password, m_PlateResultCB, IntPtr.Zero);
            if (ret != 0)
            {
                _lprView.Status = "登陆摄像机失败";
                // A failed login disconnects and zeroes the handle so IsOpened reports false.
                ThSdk.NetClientDisconnectNvs(this.ClientSession);
                this.ClientSession = IntPtr.Zero;
                return;
            }
            _lprView.Status = "";
            // This assignment replaces any handler attached earlier rather than adding to it.
            this.OnCaptured = captured;

            // Exceptions here, including a failed Verify, are swallowed: the session stays
            // connected, but DevInfo is set only when every step succeeds.
            try
            {
                if (!this.Verify())
                {
                    msg = "相机认证失败";
                    _lprView.Status = msg;
                    throw new Exception(msg);
                }
                // The stream is shown only when the view has a real window handle.
                if (_lprView.VideoWndHandle != IntPtr.Zero)
                    ThSdk.NetClientOpenStreamEx(this.ClientSession, 0, 0, 1, null, 0, _lprView.VideoWndHandle, 1048576);
                this.InitAlphaPort();   //打开串口服务  
                this.DevInfo = devInfo;
            }
            catch (Exception)
            {
            }
            if (isnull) view = null;
        }

        /// <summary>
        /// Moves the live stream to another window by closing and reopening it; CloseBigger reopens
        /// it on the view's own window.
        /// </summary>
        public void OpenBigger(IntPtr hwd)
        {
            if (this.IsOpened)
            {
                ThSdk.NetClientCloseStream(this.ClientSession, 0, 0);
                ThSdk.NetClientOpenStreamEx(this.ClientSession, 0, 0, 1, null, 0, hwd, 1048576);
            }
        }

        public void CloseBigger()
        {
            if (this.IsOpened)
            {
                ThSdk.NetClientCloseStream(this.ClientSession, 0, 0);
                ThSdk.NetClientOpenStreamEx(this.ClientSession, 0, 0, 1, null, 0, _lprView.VideoWndHandle, 1048576);
            }
        }

        public void Close()
        {
            // The teardown order is serial flag, stream, logout and then disconnect; calling Close
            // on a closed device does nothing.
            if (this.ClientSession != IntPtr.Zero)
            {
                this.UninitAlphaPort();
                ThSdk.NetClientCloseStream(this.ClientSession, 0, 0);
                ThSdk.NetClientLogoutNvs(this.ClientSession);
                ThSdk.NetClientDisconnectNvs(this.ClientSession);
                this.ClientSession = IntPtr.Zero;
            }
        }

        public bool Verify()
        {
            return true;
        }

        public void Capture()
        {
            // The trigger does not wait: the result comes later through OnPlateResult and, unless
            // CaptureTo is waiting, through OnCaptured.
            if (this.ClientSession != IntPtr.Zero)
            {
                ThSdk.NetClientTriggerPlat(this.ClientSession);
            }
        }

        public bool CaptureTo(string fileName, ref bool bHasPlate, ref LPR_PlateInfo plateInfo)
        {
            // Triggers a recognition and blocks the calling thread for up to about 2 s (20 polls
            // of 100 ms) waiting for the forced result. If a result arrives, bHasPlate is true and
            // plateInfo gets a copy. If none arrives, bHasPlate is false and the method writes a
            // plain snapshot to fileName at quality 30, returning whether the SDK reported 0.
            // Without a session it returns false and leaves both ref arguments untouched.
            LPR_PlateInfo plateinfo = null;
            EventHandler<CaptureEventArgs> captured = null;
            // Runs on the SDK callback thread; setting plateinfo is what ends the polling loop
            // below.
            captured = (sender, e) =>
            {
                var device = (IVideoDevice)sender;
                device.SaveImageToFile(fileName, e.PlateInfo.SnapData, e.PlateInfo.SnapLength);
                plateinfo = new LPR_PlateInfo
                {
                    ResultType = e.PlateInfo.ResultType,
                    HasPlate = e.PlateInfo.HasPlate,

                    SnapData = e.PlateInfo.SnapData,

                    PlateText = e.PlateInfo.PlateText,
                    PlateColor = e.PlateInfo.PlateColor,
                    PlateType = e.PlateInfo.PlateType,
                    Confidence = e.PlateInfo.Confidence,
                    Direction = e.PlateInfo.Direction,
                    Location = e.PlateInfo.Location,
                    CarBright = e.PlateInfo.CarBright,
                    CarColor = e.PlateInfo.CarColor,
                };
            };

            if (this.ClientSession != IntPtr.Zero)
            {
                try
                {
                    // The handler is attached and isforce set before triggering so an early
                    // callback is not missed; finally always detaches it.
                    ForceCaptured += captured;
                    isforce = true;
                    ThSdk.NetClientTriggerPlat(this.ClientSession);
                    // The check comes before each sleep, at 0, 100, 200 ms and so on. A result at
                    // 350 ms is therefore seen at the 400 ms check; with no result the loop ends
                    // after 20 sleeps, about 2 s.
                    for (var i = 0; i < 20 && plateinfo == null; i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    bHasPlate = plateinfo != null;
                    if (bHasPlate)
                    {
                        plateInfo = plateinfo;
                        return true;
                    }

                    // finally clears isforce on this path too, so a later Capture's type-2 result
                    // reaches OnCaptured.
                    return ThSdk.CreateSnapshot(this.ClientSession, fileName, 30) == 0;
                }
                finally
                {
                    ForceCaptured -= captured;
                    isforce = false;
                }
            }
            return false;
        }

        public bool CreateSnapshot(string filename,int quality=30)
        {
            // Writes a still image through the SDK and is true only when the SDK returns 0.
            return ThSdk.CreateSnapshot(this.ClientSession,filename,quality) == 0;
        }

        public int SaveImageToFile(string pszFileName, IntPtr pData, int nDataSize)
        {
            return -1;
        }

        public int OpenGateAuto(int index, int retain = 200)
        {
            // An index of 1 opens the barrier and any other value closes it; the SDK return code
            // is passed straight through.
            if (index == 1) {
                return ThSdk.NetClientOpenBarrier(ClientSession);
            } else {
                return ThSdk.NetClientCloseBarrier(ClientSession);
            }
        }

        public int OpenGate(int index, bool isopen)
        {
            // A close request returns 1 without calling the SDK; an open request returns the SDK
            // code.
            if (!isopen)
                return 1;
            return ThSdk.NetClientOpenBarrier(ClientSession);
        }

        public bool GateExecute(bool isopen, int gateindex = 0)
        {
            // Unlike the two methods above, this checks the session first and maps the SDK code to
            // a bool, where 0 means success.
            if (this.ClientSession != IntPtr.Zero)
            {
                if (isopen)
                {
                    return ThSdk.NetClientOpenBarrier(ClientSession) == 0;
                }else
                {
                    return ThSdk.NetClientCloseBarrier(ClientSession) == 0;
                }
            }
            return false;
        }

        public bool UpdateWhiteList(IList<IWhiteNote> presells)
        {
            try
            {
                // Conversion errors, upload exceptions and a failed import all turn into false.
                List<WhiteNote> ilist = presells.ToWhiteNoteList();
                // WhiteListImportVehicle converts the notes again, into the SDK's fixed-size
                // records.
                return this.WhiteListImportVehicle(ilist);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateBlackList(IList<IBlackNote> presells)
        {
            return false;
        }

        public bool InitAlphaPort(int portindex = 0)
        {
            // Opening makes no SDK call and only sets the flag AlphaSend checks, so the result is
            // always true.
            this._alphaOpened = true;
            return this._alphaOpened;
        }

        public bool UninitAlphaPort()
        {
            this._alphaOpened = false;
            return true;
        }

        public bool AlphaSend(string msg)
        {
            if (this._alphaOpened)
            {
                // Text is encoded with Encoding.Default, which is the system code page on .NET
                // Framework and UTF-8 on .NET Core.
                byte[] msgbytes = Encoding.Default.GetBytes(msg);
                return this.AlphaSend(msgbytes);
            }
            return false;
        }

        public bool AlphaSend(byte[] msgbytes)
        {
            int err = -1;
            if (this._alphaOpened)
            {
                // Sends with 0 as the channel argument. A non-zero SDK code gives false, and so
                // does a closed port, which leaves err at -1.
                err = ThSdk.NetClientSndComData(this.ClientSession, 0, msgbytes, (uint)msgbytes.Length);
            }
            return err == 0;
        }

        /// <summary>
        /// 识别结果回调
        /// </summary>
        public int OnPlateResult(IntPtr _pNvs, ThSdk.msg_type_t _u32MsgType, IntPtr _pMsg, int _nLen, IntPtr _pContext)
        {
            // Only plate messages are handled; every other message type returns 0 unprocessed.
            if (_u32MsgType == ThSdk.msg_type_t.msg_plate_infor)
            {
                // Copies the native struct out of the SDK buffer; its fixed char arrays are
                // NUL-padded, and the padding is trimmed.
                ThSdk.plat_infor plate = (ThSdk.plat_infor)Marshal.PtrToStructure(_pMsg, typeof(ThSdk.plat_infor));
                string strPlateText = new string(plate.m_cPlatNum).TrimEnd('\x00');
                string strImagePath = new string(plate.m_cPicPath).TrimEnd('\x00');
                // Hyphens are removed, then a '0' in the second position becomes the letter 'O'.
                // For example, 'X-0B123' becomes 'X0B123' and then 'XOB123'.
                strPlateText = strPlateText.Replace("-", "");
                if (strPlateText.Length > 1 && strPlateText.Substring(1, 1) == "0")
                    strPlateText = strPlateText.Substring(0, 1) + "O" + strPlateText.Substring(2);
                var now = DateTime.Now;
                // Every result is marked realtime, with a plate present and direction REVERSE;
                // CarColor takes the plate's colour-type field.
                CaptureEventArgs e = new CaptureEventArgs(new LPR_PlateInfo
                {
                    ResultType = LPR_RESULT_TYPE.LPR_RESULT_REALTIME,
                    HasPlate = 1,
                    PlateText = strPlateText,
                    PlateColor = plate.m_iPlateColorValue,
                    PlateType = plate.m_iPlatetype,
                    Confidence = plate.m_iPlaterealty,
                    Direction = LPR_DIRECTION.LPR_DIR_REVERSE,
                    Location = new LPR_RECT(plate.m_tRect.m_iLeft, plate.m_tRect.m_iTop, plate.m_tRect.m_iRight, plate.m_tRect.m_iBottom),
                    TriggerTime = now,
                    CarColor = plate.m_iPlateColorType,
                    ImageFile = strImagePath
                });
                // Type 2 marks a result from a manual trigger; while CaptureTo waits it goes to
                // ForceCaptured, otherwise (Capture) to OnCaptured.
                if (plate.m_iRegType == 2)
                {
                    if(isforce)
                    {
                        ForceCaptured?.Invoke(this, e);
                    }
                    else
                        this.CapturedProxy(e);
                    return 0;
                }
                else
                {
                    // Non-type-2 results are forwarded, returning 1, only when the direction is
                    // REVERSE or NONE; otherwise the method returns 0 and raises nothing.
                    if (e.PlateInfo.Direction != LPR_DIRECTION.LPR_DIR_REVERSE && e.PlateInfo.Direction != LPR_DIRECTION.LPR_DIR_NONE)
                        return 0;
                    this.CapturedProxy(e);
                    return 1;
                }
            }
            return 0;
        }

        public bool SetOffline(bool isoffline)
        {
            return false;
        }

        /// <summary>
        /// The list is replaced, not merged: the camera is cleared first and nothing is uploaded if
        /// clearing fails. Returns true only when the whole list reached the camera.
        /// </summary>
        public bool WhiteListImportVehicle(List<WhiteNote> whitelist)
        {
            if (this.ClientSession != IntPtr.Zero)
            {
                try
                {
                    // The pauses here, after clearing and in finally add up to at least 4.3 s of
                    // blocking for a successful import.
                    Evrator.Shell.ProgressService.Show();
                    System.Threading.Thread.Sleep(1000);
                    Evrator.Shell.ProgressService.Message = "将白名单数据依据车牌号排序。";
                    // An over-long plate or date makes this conversion throw, and the empty catch
                    // turns that into a false result.
                    var csdata = whitelist.ToWhiteNoteList().ToArray();
                    #region 下发用户权限
                    Evrator.Shell.ProgressService.Message = "清空车牌一体机权限。";
                    if (this.WhiteListClearVehicle())
                    {
                        Evrator.Shell.ProgressService.Message = "清空车牌一体机权限完成。";
                        System.Threading.Thread.Sleep(300);
                    }
                    else
                    {
                        Evrator.Shell.ProgressService.Message = "清空车牌一体机权限失败,权限下发过程即将终止。";
                        return false;
                    }
                    Evrator.Shell.ProgressService.Message = "开始下发用户权限数据";
                    // The whole array goes in one call, with its length as the count.
                    if (ThSdk.NetClientSetWhiteList(this.ClientSession, csdata, (uint)csdata.Length) == 0)
                    {
                        Evrator.Shell.ProgressService.Message = "控制器用户权限下发完成。";
                        return true;
                    }
                    else
                    {
                        Evrator.Shell.ProgressService.Message = "控制器用户权限下发失败。";
                        return false;
                    }

                    #endregion 下发用户权限
                }
                catch 
                {

                }
                finally
                {
                    // finally also runs after each return above, so the progress window is always
                    // closed, after a 3 s pause.
                    System.Threading.Thread.Sleep(3000);
                    Evrator.Shell.ProgressService.Close();

                }
            }
            return false;
        }

        public bool WhiteListDeleteVehicle(string platelicence)
        {
            if (ClientSession != IntPtr.Zero) {
                // Reads the whole list back, growing the array while it comes back full, and
                // sends it again without platelicence.
                var csdata = new ThSdk.white_infor[0];
                UInt32 count;
                do
                {
                    // Capacity grows as 1024, 3072, 7168 and so on. count goes in as the capacity
                    // and comes back as the number filled, so a full array means more records may
                    // be waiting.
                    csdata = new ThSdk.white_infor[csdata.Length * 2 + 1024];
                    count = (UInt32)csdata.Length;
                    if (ThSdk.NetClientGetWhiteList(ClientSession, csdata, ref count) != 0)
                        return false;
                } while (count == csdata.Length);
                var plate = platelicence.ToBytes();
                // A record matches when its plate bytes up to the first zero equal the encoded
                // argument. Every matching record is dropped, and if none match, the unchanged
                // list is sent back.
                var rest = csdata.Take((int)count).Where(m => !m.m_cPlatNum.TakeWhile(b => b != 0).SequenceEqual(plate)).ToArray();
                return ThSdk.NetClientSetWhiteList(ClientSession, rest, (UInt32)rest.Length) == 0;
            }else
                return false;
        }

        public bool WhiteListClearVehicle()
        {
            if (this.ClientSession != IntPtr.Zero)
            {
                var csdata = new ThSdk.white_infor[0];
                // Clearing is done by setting an empty list with a count of 0.
                return ThSdk.NetClientSetWhiteList(this.ClientSession, csdata, 0) == 0;
            }else
                return false;
        }

        public void CapturedProxy(CaptureEventArgs e)
        {
            // A result that arrives before Open assigns OnCaptured is dropped by the
            // null-conditional invoke.
            this.OnCaptured?.Invoke(this, e);
        }
    }
}
