/*
 * Drives one licence-plate camera through its native client SDK: connection, live video,
 * plate-recognition callbacks, gate IO outputs, the RS-485 serial channel and the on-camera
 * whitelist. Open has to run first. It creates ClientSession, then checks the camera's licence
 * data through Verify, optionally starts real play into the view's window, and registers
 * OnPlateResult and the serial channel. Almost every other method checks ClientSession > 0 first
 * and does nothing, or returns false, otherwise. Plate results arrive on SDK callbacks and are
 * filtered and converted in OnPlateResult. From there they go either to OnCaptured or, while
 * CaptureTo waits, to the temporary ForceCaptured handler, chosen by the shared isforce flag.
 * Close releases the serial channel, video, callback and session in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Evrator.Core;
using System.Timers;
using System.Security.Cryptography;

namespace Evrator.Lpr
{
    public class VzVideoDevice : IVideoDevice
    {

        /// <summary>
        /// Typed copy of DevInfo, taken with an "as" cast in Open. It supplies the IP and port for
        /// the SDK open call and the info handed to the view.
        /// </summary>
        protected VideoDevInfo _videoDevInfo;
        private ILprView _lprView;

        #region 业务变量



        /// <summary>
        /// SDK handles: 0 before first use, a positive value while live, and -1 after Close or
        /// stop. IsOpened and most guards test ClientSession &gt; 0.
        /// </summary>
        public int ClientSession;
        public int PlaySession;
        public int Alpha485Session;
        /// <summary>
        /// Set only while CaptureTo is waiting. OnPlateResult reads it on the SDK callback thread
        /// to send forced-trigger results to ForceCaptured instead of OnCaptured.
        /// </summary>
        private bool isforce = false;


        public ILprMgr LprMgr { get; internal set; }
        public ILedDevice LedDevice { get; }
        public IVideoDevInfo DevInfo { get; protected set; }
        public bool IsFleet { get; set; }
        
        public bool IsCanFleet { get { return true; } }

        /// <summary>
        /// A session counts as open once the SDK has returned a positive client handle. This stays
        /// true even when verification later fails inside Open.
        /// </summary>
        public bool IsOpened { get { return ClientSession > 0; } }

        public event EventHandler<CaptureEventArgs> OnCaptured;

        /// <summary>
        /// Holds the one-shot handlers that CaptureTo adds and removes around a forced trigger.
        /// </summary>
        private EventHandler<CaptureEventArgs> ForceCaptured
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Largest user-data block read from the camera. ReadUserData allocates one extra byte
        /// beyond it.
        /// </summary>
        private const uint VZ_LPRC_USER_DATA_MAX_LEN = 128;

        /// <summary>
        /// Callback delegates are kept in fields so the garbage collector cannot collect them while
        /// native code still holds pointers to them.
        /// </summary>
        VzClientSdk.VZLPRC_PLATE_INFO_CALLBACK m_PlateResultCB = null;
        VzClientSdk.VZDEV_SERIAL_RECV_DATA_CALLBACK m_SerialRecvCB = null;



        #region IVideoDevice 成员




        /// <summary>
        /// Connects to the camera and wires it up. A null view is replaced by a throwaway LprView
        /// so the status writes still work. Exceptions before the inner try, such as those from the
        /// SDK open call, propagate to the caller. Those inside it only end up as the view's status
        /// text.
        /// </summary>
        public void Open(IVideoDevInfo devInfo, ILprView view, EventHandler<CaptureEventArgs> captured)
        {
            var isnull = false;
            try
            {
                if (view is null)
                {
                    isnull = true;
                    view = new LprView();
                }
                view.Status = "加载视频";
                // Reopening a live device first tears down the old session, serial channel and
                // callback.
                if (IsOpened)
                {
                    Close();
                }

                // Returns before any field is assigned, so an unset IP leaves the device closed
                // and its previous state untouched.
                if (string.IsNullOrEmpty(devInfo.Ip))
                {
                    view.Status = "相机IP未设置";
                    return;
                }

                DevInfo = devInfo;
                _videoDevInfo = devInfo as VideoDevInfo;
                _lprView = view;

                // A returned handle of 0 is treated as failure below, and IsOpened stays false.
                ClientSession = VzClientSdk.VzLPRClient_Open(_videoDevInfo.Ip, _videoDevInfo.Port, devInfo.UserName, devInfo.Password);



                if (ClientSession == 0)
                {
                    _lprView.Status = "打开摄像机失败";
                    return;
                }

                _lprView.Status = "";

                // Replaces any previously assigned capture handlers instead of adding to them.
                this.OnCaptured = captured;

                try
                {
                    // On failed verification the session stays open, but no video, plate callback
                    // or serial channel is set up.
                    if (!Verify())
                    {
                        _lprView.Status = "相机认证失败";
                        return;
                    }

                    //句柄有效时打开视频
                    if (_lprView.VideoWndHandle != IntPtr.Zero)
                    {
                        // The view is given this device's info only when it holds a different
                        // object reference.
                        if (_lprView.VideoDevInfo != devInfo) _lprView.SetDeviceInfo(_videoDevInfo);
                        PlaySession = VzClientSdk.VzLPRClient_StartRealPlay(ClientSession, _lprView.VideoWndHandle);
                    }

                    //监听捕获



                    if (m_PlateResultCB == null) m_PlateResultCB = new VzClientSdk.VZLPRC_PLATE_INFO_CALLBACK(OnPlateResult);

                    // The plate callback is created once and reused on reopen. It is registered
                    // with no user data and enabled (1). Close disables it by passing null and 0.
                    int nEnabled = 1;
                    VzClientSdk.VzLPRClient_SetPlateInfoCallBack(ClientSession, m_PlateResultCB, IntPtr.Zero, nEnabled);

                    // Starts the serial channel on port index 0, the default.
                    InitAlphaPort();
                }
                catch (Exception ex)
                {
                    _lprView.Status = ex.Message;
                }
            }
            finally
            {
                if (isnull) view = null;
            }

        }

        /// <summary>
        /// Moves the live video from the view's window to another window handle, for example an
        /// enlarged display. It does nothing unless both the session and real play are active.
        /// Playback restarts only when the stop call returns 0.
        /// </summary>
        public void OpenBigger(IntPtr hwd)
        {

            if (IsOpened)
            {

                if (this.PlaySession > 0)
                {

                    int n = VzClientSdk.VzLPRClient_StopRealPlay(this.PlaySession);

                    if (n == 0)
                    {
                        this.PlaySession = -1;
                        this.PlaySession = VzClientSdk.VzLPRClient_StartRealPlay(this.ClientSession, hwd);
                    }
                    else
                    {
                        VzClientSdk.VzLPRClient_StopRealPlay(PlaySession);
                    }


                }

            }
        }
        /// <summary>
        /// Reverse of OpenBigger: it stops playback in the other window and restarts it in the
        /// view's own window handle.
        /// </summary>
        public void CloseBigger()
        {

            if (IsOpened)
            {
                if (this.PlaySession > 0)
                {

                    int n = VzClientSdk.VzLPRClient_StopRealPlay(this.PlaySession);
                    if (n == 0)
                    {
                        this.PlaySession = -1;
                        this.PlaySession = VzClientSdk.VzLPRClient_StartRealPlay(this.ClientSession, _lprView.VideoWndHandle);
                    }
                    else
                    {
                        VzClientSdk.VzLPRClient_StopRealPlay(PlaySession);
                    }


                }

            }
        }



        /// <summary>
        /// Teardown order: serial channel, real play, then the plate callback is disabled before
        /// the client handle is closed. This way no plate callback is requested for a handle that
        /// is already closed. Both sessions end at -1, so IsOpened turns false and calling Close
        /// again does nothing.
        /// </summary>
        public void Close()
        {
            if (ClientSession > 0)
            {
                UninitAlphaPort();
                if (PlaySession > 0)
                {
                    VzClientSdk.VzLPRClient_StopRealPlay(PlaySession);
                    PlaySession = -1;
                }

                // Passing a null callback with enable 0 switches plate results off for this
                // session.
                VzClientSdk.VzLPRClient_SetPlateInfoCallBack(ClientSession, null, IntPtr.Zero, 0);
                VzClientSdk.VzLPRClient_Close(ClientSession);
                ClientSession = -1;
            }
        }

        #region 业务


        /// <summary>
        /// Reads the camera's 64-bit serial number and the user data stored on the camera as a hex
        /// string. It passes both, together with the TripleDES helper below, to
        /// LprVerifyHelper.Vlpr_Verify. It returns false when the serial read fails (a non-zero SDK
        /// code) or when no user data is found.
        /// </summary>
        public bool Verify()
        {

            VzClientSdk.VZ_DEV_SERIAL_NUM serial = new VzClientSdk.VZ_DEV_SERIAL_NUM();
            int n = VzClientSdk.VzLPRClient_GetSerialNumber(ClientSession, ref serial);
            if (n == 0)
            {
                // ReadUserData returns null on a failed read and "" when its scan finds no zero
                // byte. Both cases fail verification here.
                string authstr = ReadUserData(ClientSession);
                if (string.IsNullOrEmpty(authstr)) return false;
                else
                    return LprVerifyHelper.Vlpr_Verify(serial.uHi, serial.uLo, authstr, DesEncryptor_OnDes);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fires a forced trigger without waiting. Its result comes back through OnPlateResult as a
        /// force-trigger type and, while isforce is false, goes to OnCaptured.
        /// </summary>
        public void Capture()
        {
            if (ClientSession > 0)
            {
                VzClientSdk.VzLPRClient_ForceTrigger(ClientSession);
            }
        }
        /// <summary>
        /// 实时触发
        /// </summary>
        public bool CaptureTo(string fileName, ref bool bHasPlate, ref LPR_PlateInfo plateInfo)
        {
            // Filled in by the callback thread. The polling loop below watches it to know when a
            // result has arrived.
            LPR_PlateInfo plateinfo = null;

            //监听获取结果
            EventHandler<CaptureEventArgs> captured = null;
            // The one-shot handler saves the full image to fileName through the device passed as
            // sender, then copies the plate fields into a new object. TriggerTime is not among the
            // copied fields.
            captured = new EventHandler<CaptureEventArgs>((sender, e) =>
            {
                var device = sender as IVideoDevice;
                device.SaveImageToFile(fileName, e.PlateInfo.SnapData, e.PlateInfo.SnapLength);
                plateinfo = new LPR_PlateInfo()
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
                    CarColor = e.PlateInfo.CarColor
                };
            });
            if (ClientSession > 0)
            {
                try
                {
                    // Handler and flag are set before the trigger so a fast callback is not
                    // missed. The finally block below removes both, even if the wait throws.
                    this.ForceCaptured += captured;
                    isforce = true;
                    VzClientSdk.VzLPRClient_ForceTrigger(ClientSession);

                    //等待2秒或已获取结果时退出 
                    int n = 0;
                    // Polls at most 20 times at 100 ms, so it waits up to about 2 seconds and
                    // exits early once the handler has run.
                    while (n < 20 && plateinfo == null)
                    {
                        n++;
                        System.Threading.Thread.Sleep(100);
                    }

                    bHasPlate = plateinfo != null;
                    if (bHasPlate)
                    {
                        plateInfo = plateinfo;
                        return true;
                    }

                    // When no plate result arrived in time, it falls back to a JPEG snapshot of
                    // the live video at quality 30. The return value then reflects only whether
                    // that snapshot succeeded, and bHasPlate stays false.
                    return VzClientSdk.VzLPRClient_GetSnapShootToJpeg2(PlaySession, fileName, 30) == 0;
                }
                finally
                {
                    ForceCaptured -= captured;
                    isforce = false;
                }
            }


            return false;
        }

        /// <summary>
        /// Grabs a JPEG from the real-play session, which Open starts only when the view has a
        /// window handle. It returns true on SDK code 0.
        /// </summary>
        public bool CreateSnapshot(string filename, int quality = 30)
        {
            return VzClientSdk.VzLPRClient_GetSnapShootToJpeg2(PlaySession, filename, quality) == 0;
        }

        /// <summary>
        /// Encodes the image at pData as a JPEG at fixed quality 30 and returns the raw SDK code,
        /// where 0 means success.
        /// </summary>
        public int SaveImageToFile(string pszFileName, IntPtr pData, int nDataSize)
        {
            return VzClientSdk.VzLPRClient_ImageSaveToJpeg(pData, pszFileName, 30);

        }




        /// <summary>
        /// 抬杆
        /// </summary>
        /// <param name="index"></param>
        /// <param name="retain"></param>
        /// <returns></returns>
        public int OpenGateAuto(int index, int retain = 200)
        {

            // Two delegates drive the same IO output index: one writes 0 (isopen false) and one
            // writes 1. ContinueIf decides how they are sequenced with retain (default 200). The
            // method returns 1 when ContinueIf reports true and 0 otherwise.
            Func<int> close = () => this.GateExecute(false, index) ? 1 : 0;

            Func<int> open = () => this.GateExecute(true, index) ? 1 : 0;

            return close.ContinueIf(open, retain) ? 1 : 0;
        }

        public int OpenGate(int index, bool isopen)
        {
            return this.GateExecute(isopen, index) ? 1 : 0;
        }

        /// <summary>
        /// Sets output number gateindex to 1 (open) or 0. It returns true only for SDK code 0 on a
        /// live session.
        /// </summary>
        public bool GateExecute(bool isopen, int gateindex = 0)
        {
            if (ClientSession > 0)
            {
                // Convert.ToInt32 maps true to 1 and false to 0.
                int nen = Convert.ToInt32(isopen);
                return VzClientSdk.VzLPRClient_SetIOOutput(ClientSession, gateindex, nen) == 0;
            }
            return false;
        }

        /// <summary>
        /// Converts the notes to the concrete list type and runs the full import. Any exception,
        /// including one from the conversion, results in false.
        /// </summary>
        public bool UpdateWhiteList(IList<IWhiteNote> presells)
        {
            try
            {
                var list = presells.ToWhiteNoteList();

                return WhiteListImportVehicle(list);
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

        #endregion

        #region 报警开关和报警接收

        /// <summary>
        /// 启动报警开关
        /// </summary>
        /// <param name="portindex">端口1为0,端口2为1</param>
        /// <returns></returns>
        public bool InitAlphaPort(int portindex = 0)
        {
            // Calling it again while a serial session is live does nothing and reports success.
            if (Alpha485Session > 0) return true;

            // The receive delegate is created once and kept so native code can keep calling it.
            // The serial session counts as started only when the SDK returns a positive handle.
            if (m_SerialRecvCB == null) m_SerialRecvCB = new VzClientSdk.VZDEV_SERIAL_RECV_DATA_CALLBACK(OnSerialRecv);
            Alpha485Session = VzClientSdk.VzLPRClient_SerialStart(ClientSession, portindex, m_SerialRecvCB, IntPtr.Zero);

            return Alpha485Session > 0;
        }
        /// <summary>
        /// 关闭报警开关
        /// </summary>
        /// <returns></returns>
        public bool UninitAlphaPort()
        {
            // Setting -1 after stopping makes a repeated call return at once.
            if (Alpha485Session == -1) return true;
            VzClientSdk.VzLPRClient_SerialStop(Alpha485Session);
            Alpha485Session = -1;
            return true;
        }

        /// <summary>
        /// 向485发送文本
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool AlphaSend(string msg)
        {
            if (Alpha485Session > 0)
            {
                // Encoding.Default is used, so the bytes sent depend on the platform's default
                // text encoding.
                byte[] msgbytes = System.Text.Encoding.Default.GetBytes(msg);
                return AlphaSend(msgbytes);
            }
            return false;
        }

        /// <summary>
        /// 向485发送二进制数据
        /// </summary>
        /// <param name="msgbytes"></param>
        /// <returns></returns>
        public bool AlphaSend(byte[] msgbytes)
        {
            int ret = -1;
            if (Alpha485Session > 0)
            {
                int msgsize = msgbytes.Length;
                // The data is copied into a private array and pinned, so the native send sees a
                // fixed address that the garbage collector cannot move during the call.
                byte[] cmd = new byte[msgsize];
                Array.Copy(msgbytes, cmd, msgbytes.Length);
                // Any exception is swallowed, and ret then stays -1, so the method returns false.
                // It returns true only when the SDK send returns 0.
                GCHandle hObject = GCHandle.Alloc(cmd, GCHandleType.Pinned);
                try
                {
                    IntPtr msgpoint = hObject.AddrOfPinnedObject();
                    ret = VzClientSdk.VzLPRClient_SerialSend(Alpha485Session, msgpoint, msgsize);
                    if (hObject.IsAllocated) hObject.Free();
                }
                catch (Exception) { }
            }
            return ret == 0;
        }



        #endregion

        #endregion

        /// <summary>
        /// Encryption callback handed to the verifier. It UTF-8 encodes input, builds the TripleDES
        /// key from the hex string key (16 or 24 bytes, so 32 or 48 hex characters, or the Key
        /// setter throws), and encrypts in ECB mode with the default padding. It writes the
        /// ciphertext into buffer and returns its length. For example, a 5-byte input becomes 8
        /// bytes, and an 8-byte input becomes 16 because padding adds a whole block. The caller's
        /// buffer must hold at least that many bytes.
        /// </summary>
        protected int DesEncryptor_OnDes(string input, string key, IntPtr buffer)
        {
            var plaintext = Encoding.UTF8.GetBytes(input);
            var keys = key.HexStringToBytes();
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = keys;
            des.Mode = CipherMode.ECB;
            var data = des.CreateEncryptor().TransformFinalBlock(plaintext, 0, plaintext.Length);
            int datalenthg = data.Length;
            Marshal.Copy(data, 0, buffer, datalenthg);

            return datalenthg;
        }

        public string GetSerial(int clientsession)
        {
            string ret = string.Empty;
            VzClientSdk.VZ_DEV_SERIAL_NUM serial = new VzClientSdk.VZ_DEV_SERIAL_NUM();
            int n = VzClientSdk.VzLPRClient_GetSerialNumber(clientsession, ref serial);
            if (n == 0)
            {
                // Each half is printed as 8 upper-case hex digits. For example, uHi 0x1A2B and uLo
                // 0xFF give "00001A2B000000FF". On a non-zero SDK result it returns an empty
                // string.
                ret = string.Format("{0:X8}{1:X8}", serial.uHi, serial.uLo);
            }
            return ret;
        }
        /// <summary>
        /// 读取相机中的用户数据
        /// </summary>
        /// <param name="clientsession"></param>
        /// <returns></returns>
        public string ReadUserData(int clientsession)
        {
            // Up to 128 bytes are requested into a 129-byte pinned buffer. The return value n is
            // taken as the number of bytes read.
            byte[] userData = new byte[VZ_LPRC_USER_DATA_MAX_LEN + 1];

            GCHandle hObject = GCHandle.Alloc(userData, GCHandleType.Pinned);
            IntPtr userDataPoint = hObject.AddrOfPinnedObject();//获取对象地址

            int n = VzClientSdk.VzLPRClient_ReadUserData(clientsession, userDataPoint, VZ_LPRC_USER_DATA_MAX_LEN);

            // A read of 0 or fewer bytes returns null after unpinning the buffer.
            if (n <= 0)
            {
                if (hObject.IsAllocated) hObject.Free();
                return null;
            }
            else
            {

                //将分析从相机中读取的数据
                if (n > 16)
                {
                    // Reads of more than 16 bytes are cut at the start of the zero run that ends
                    // the scan. s_Index marks where the current run of zero bytes began and
                    // returns to 0 when a non-zero byte follows. n0_Count counts zeros seen after
                    // a run has started and is not reset. For example, 20 data bytes followed by
                    // zeros give s_Index 20; the count reaches 5 at index 25, and the length
                    // becomes 20.
                    int s_Index = 0;
                    int n0_Count = 0;
                    //开始循环读取数据区
                    for (int j = 0; j < n; j++)
                    {
                        if (userData[j] == 0)
                        {
                            //读到空值时
                            if (s_Index == 0)
                            {
                                //读到第一个空值时设位哨兵
                                s_Index = j;
                            }
                            else
                            {
                                //当哨兵已生成时读取连续的空值计数，用于判断是否已读到结尾
                                n0_Count = n0_Count + 1;
                            }
                        }
                        else if (s_Index != 0 && userData[j] != 0)
                        {
                            //当哨兵生成后，读到首个非 0x00 的值时恢复哨兵为0，即重新获取
                            s_Index = 0;
                        }

                        //当读到连续的空值计数大于阀值时，结束读取
                        if (n0_Count > 4)
                        {
                            break;
                        }
                    }
                    // If no zero byte was found, or the scan ended inside data, s_Index is 0 and
                    // the result is an empty hex string.
                    n = s_Index;
                }


                // Reads of 16 bytes or fewer keep their full returned length, trailing zeros
                // included.
                byte[] mydata = new byte[n];
                Array.Copy(userData, mydata, n);

                if (hObject.IsAllocated) hObject.Free();

                return mydata.BytesToHexString();
            }
        }
        /// <summary>
        /// 写入用户数据到相机
        /// </summary>
        /// <param name="clientsession"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool WriteUserData(int clientsession, string value)
        {
            // value must be a hex string. Its bytes are pinned for the native write and unpinned
            // in the finally block, even if the call throws. It returns true on SDK code 0.
            byte[] mydata = value.HexStringToBytes();

            GCHandle hObject = GCHandle.Alloc(mydata, GCHandleType.Pinned);
            try
            {
                IntPtr userDataPoint = hObject.AddrOfPinnedObject();//获取对象地址
                int n = VzClientSdk.VzLPRClient_WriteUserData(clientsession, userDataPoint, (UInt32)mydata.Length);
                return n == 0;
            }
            finally
            {
                if (hObject.IsAllocated) hObject.Free();
            }

        }


        #region 回调

        /// <summary>
        /// SDK plate callback, run on the SDK's thread. It always returns 0.
        /// </summary>
        private int OnPlateResult(int handle, IntPtr pUserData,
            IntPtr pResult, uint uNumPlates, VzClientSdk.VZ_LPRC_RESULT_TYPE eResultType,
            IntPtr pImgFull, IntPtr pImgPlateClip)
        {
            // Only real-time, virtual-loop and forced-trigger results are handled. Every other
            // result type is ignored.
            if (eResultType == VzClientSdk.VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_REALTIME
                || eResultType == VzClientSdk.VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_VLOOP_TRIGGER
                || eResultType == VzClientSdk.VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_FORCE_TRIGGER
                )
            {
                VzClientSdk.TH_PlateResult result = (VzClientSdk.TH_PlateResult)Marshal.PtrToStructure(pResult, typeof(VzClientSdk.TH_PlateResult));

                string plate_num = string.Empty;
                // The fixed-size native char array is cut at its trailing NULs and all hyphens are
                // removed.
                plate_num = new string(result.license).TrimEnd('\0');
                plate_num = plate_num.Replace("-", "");

                // A '0' in the second position is rewritten as the letter 'O'. For example,
                // "X0B123" becomes "XOB123". One-character plates are left alone.
                if (plate_num.Length > 1 && plate_num.Substring(1, 1) == "0")
                {
                    plate_num = plate_num.Substring(0, 1) + 'O' + plate_num.Substring(2);
                }


                DateTime triggerTime = DateTime.Now;


                LPR_PlateInfo info = new LPR_PlateInfo()
                {
                    ResultType = (LPR_RESULT_TYPE)eResultType,
                    HasPlate = 1,
                    SnapData = pImgFull,
                    PlateText = plate_num,
                    PlateColor = result.nColor,
                    PlateType = result.nType,
                    Confidence = result.nConfidence,
                    Direction = (LPR_DIRECTION)result.nDirection,
                    Location = new LPR_RECT(result.rcLocation.left, result.rcLocation.top, result.rcLocation.right, result.rcLocation.bottom),
                    TriggerTime = triggerTime,
                    CarBright = (int)result.nCarBright,
                    CarColor = (int)result.nCarColor
                };
                var e = new CaptureEventArgs(info);

                // Forced-trigger results skip the direction filter. They go to the CaptureTo
                // handler while isforce is set, and to OnCaptured otherwise.
                if (eResultType == VzClientSdk.VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_FORCE_TRIGGER)
                {
                    if (isforce)
                        ForceCaptured?.Invoke(this, e);
                    else
                        OnCapturedProxy(e);
                    return 0;
                }
                // Automatic results are published only when a direction was determined. Results
                // whose direction is "no" or "unknown" are dropped.
                if (e.PlateInfo.Direction == LPR_DIRECTION.LPR_DIRECTION_NO || e.PlateInfo.Direction == LPR_DIRECTION.LPR_DIRECTION_UNKNOWN) return 0;
                OnCapturedProxy(e);
            }
            return 0;
        }
        /// <summary>
        /// Serial receive callback registered by InitAlphaPort. It reads nothing from the data and
        /// returns 0.
        /// </summary>
        private int OnSerialRecv(int nSerialHandle, IntPtr pRecvData, int uRecvSize, IntPtr pUserData)
        {
            return 0;
        }

        #endregion
        #region 自车管理

        /// <summary>
        /// true turns the camera's offline check on and false cancels it. It returns true on SDK
        /// code 0 and false when no session is open.
        /// </summary>
        public bool SetOffline(bool isoffline)
        {
            if (ClientSession > 0)
            {
                if (isoffline)
                {
                    return VzClientSdk.VzLPRClient_SetOfflineCheck(ClientSession) == 0;
                }
                else
                {
                    return VzClientSdk.VzLPRClient_CancelOfflineCheck(ClientSession) == 0;
                }
            }
            return false;
        }
        /// <summary>
        /// Replaces the camera's whole whitelist with the given list, showing progress throughout.
        /// It sorts by plate number, clears every customer and vehicle on the camera, then imports
        /// one row per SDK call. It stops at the first failed row and returns false, leaving the
        /// rows imported so far in place. The finally block always waits 3 seconds and then closes
        /// the progress display.
        /// </summary>
        public bool WhiteListImportVehicle(List<WhiteNote> whitelist)
        {

            if (ClientSession > 0)
            {
                try
                {
                    int nStep = 1;

                    Evrator.Shell.ProgressService.Show();
                    System.Threading.Thread.Sleep(500);
                    Evrator.Shell.ProgressService.Message = "将白名单数据依据车牌号排序。";
                    // Sorting reassigns only the local reference. The caller's list keeps its
                    // order.
                    whitelist = whitelist.OrderBy(m => m.PlateNumber).ToList();
                    System.Threading.Thread.Sleep(200);

                    Evrator.Shell.ProgressService.Message = "清空车牌一体机权限。";
                    // If clearing fails, it aborts before any row is sent, so the camera's current
                    // list stays as it was.
                    if (WhiteListClearVehicle())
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
                    Evrator.Shell.ProgressService.Maximum = whitelist.Count;
                    Evrator.Shell.ProgressService.Value = 1;
                    VzClientSdk.VZ_LPR_WLIST_VEHICLE stVehicle = new VzClientSdk.VZ_LPR_WLIST_VEHICLE();
                    stVehicle.bEnable = 1;
                    stVehicle.bAlarm = 0;
                    stVehicle.bUsingTimeSeg = 0;
                    stVehicle.uCustomerID = 1; //***需与用户端iCustomerID匹配
                    VzClientSdk.VZ_LPR_WLIST_ROW stRow = new VzClientSdk.VZ_LPR_WLIST_ROW();
                    // One unmanaged buffer holds the vehicle struct for every row. Each pass
                    // overwrites it, and it is freed in the finally block below.
                    stRow.pVehicle = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(VzClientSdk.VZ_LPR_WLIST_VEHICLE)));

                    VzClientSdk.VZ_LPR_WLIST_IMPORT_RESULT pstImportRet = new VzClientSdk.VZ_LPR_WLIST_IMPORT_RESULT();
                    try
                    {
                        // Computed once, so every row without a start date gets the same start
                        // time: the moment the import began, minus 10 days.
                        var defaultStart = DateTime.Now.AddDays(-10);
                        foreach (var item in whitelist)
                        {

                            Evrator.Shell.ProgressService.Value = nStep;
                            stVehicle.strPlateID = item.PlateNumber;

                            try
                            {
                                stVehicle.bEnableTMEnable = 1;
                                // DateTime.MinValue means no start date was given, and the shared
                                // default start is used instead.
                                if (item.StartDate == DateTime.MinValue)
                                {
                                    stVehicle.struTMEnable.nYear = Convert.ToInt16(defaultStart.Year);
                                    stVehicle.struTMEnable.nMonth = Convert.ToInt16(defaultStart.Month);
                                    stVehicle.struTMEnable.nMDay = Convert.ToInt16(defaultStart.Day);
                                    stVehicle.struTMEnable.nHour = Convert.ToInt16(defaultStart.Hour);
                                    stVehicle.struTMEnable.nMin = Convert.ToInt16(defaultStart.Minute);
                                    stVehicle.struTMEnable.nSec = Convert.ToInt16(defaultStart.Second);
                                }
                                else
                                {
                                    stVehicle.struTMEnable.nYear = Convert.ToInt16(item.StartDate.Year);
                                    stVehicle.struTMEnable.nMonth = Convert.ToInt16(item.StartDate.Month);
                                    stVehicle.struTMEnable.nMDay = Convert.ToInt16(item.StartDate.Day);
                                    stVehicle.struTMEnable.nHour = Convert.ToInt16(item.StartDate.Hour);
                                    stVehicle.struTMEnable.nMin = Convert.ToInt16(item.StartDate.Minute);
                                    stVehicle.struTMEnable.nSec = Convert.ToInt16(item.StartDate.Second);
                                }

                                // Expiry is enabled only for years after 2000. Older or default
                                // dates switch it off. Because the struct is reused, earlier
                                // expiry fields may stay in it, but the flag decides whether they
                                // count.
                                if (item.ValidityDate.Year > 2000)
                                {
                                    stVehicle.bEnableTMOverdule = 1;
                                    stVehicle.struTMOverdule.nYear = Convert.ToInt16(item.ValidityDate.Year);
                                    stVehicle.struTMOverdule.nMonth = Convert.ToInt16(item.ValidityDate.Month);
                                    stVehicle.struTMOverdule.nMDay = Convert.ToInt16(item.ValidityDate.Day);
                                    stVehicle.struTMOverdule.nHour = Convert.ToInt16(item.ValidityDate.Hour);
                                    stVehicle.struTMOverdule.nMin = Convert.ToInt16(item.ValidityDate.Minute);
                                    stVehicle.struTMOverdule.nSec = Convert.ToInt16(item.ValidityDate.Second);
                                }
                                else
                                {
                                    stVehicle.bEnableTMOverdule = 0;
                                }

                                // The plate number also fills strCode.
                                stVehicle.strCode = item.PlateNumber;   //***作为唯一ID

                                stVehicle.iColor = 6;

                            }
                            catch
                            {
                                // If any field conversion throws, the row is still sent, with
                                // expiry switched off.
                                stVehicle.bEnableTMOverdule = 0;
                            }




                            //转成二进制的数组
                            Marshal.StructureToPtr(stVehicle, stRow.pVehicle, true);
                            // A non-zero SDK return shows the result codes and the row as JSON in
                            // the progress message, then stops the import. nStep drives the
                            // progress bar: 1, 2, 3 for three rows, then Value is set to Count.
                            if (VzClientSdk.VzLPRClient_WhiteListImportRows(ClientSession, 1, ref stRow, ref pstImportRet) != 0)
                            {
                                Evrator.Shell.ProgressService.Message = string.Format("控制器用户权限下发失败,错误码：({0}:{1})。\r\n{2}", pstImportRet.ret, pstImportRet.error_code, stVehicle.ToJsonString());
                                return false;
                            }
                            nStep++;
                        }
                    }
                    finally
                    {

                        // Freed on every exit from the loop, including the early return on
                        // failure.
                        Marshal.FreeHGlobal(stRow.pVehicle);
                    }
                    Evrator.Shell.ProgressService.Value = whitelist.Count;
                    Evrator.Shell.ProgressService.Message = "控制器用户权限下发完成。";
                    return true;
                }
                finally
                {

                    System.Threading.Thread.Sleep(3000);
                    Evrator.Shell.ProgressService.Close();

                }




            }

            return false;
        }
        /// <summary>
        /// Adds or imports a single plate without clearing the list. The start time is always now
        /// minus 10 days, and expiry is set only when validitydate's year is after 2000. It returns
        /// true on SDK code 0. The unmanaged row buffer is freed in every case.
        /// </summary>
        public bool WhiteListInsertVehicle(string platelicence, DateTime validitydate)
        {
            if (ClientSession > 0)
            {

                VzClientSdk.VZ_LPR_WLIST_VEHICLE stVehicle = new VzClientSdk.VZ_LPR_WLIST_VEHICLE();
                VzClientSdk.VZ_LPR_WLIST_ROW stRow = new VzClientSdk.VZ_LPR_WLIST_ROW();
                stRow.pVehicle = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(VzClientSdk.VZ_LPR_WLIST_VEHICLE)));

                VzClientSdk.VZ_LPR_WLIST_IMPORT_RESULT pstImportRet = new VzClientSdk.VZ_LPR_WLIST_IMPORT_RESULT();
                try
                {
                    stVehicle.bAlarm = 0;
                    stVehicle.bEnable = 1;
                    stVehicle.bUsingTimeSeg = 0;
                    stVehicle.uCustomerID = 1; //***需与用户端iCustomerID匹配

                    stVehicle.strPlateID = platelicence;

                    var defaultStart = DateTime.Now.AddDays(-10);
                    stVehicle.bEnableTMEnable = 1;
                    stVehicle.struTMEnable.nYear = Convert.ToInt16(defaultStart.Year);
                    stVehicle.struTMEnable.nMonth = Convert.ToInt16(defaultStart.Month);
                    stVehicle.struTMEnable.nMDay = Convert.ToInt16(defaultStart.Day);
                    stVehicle.struTMEnable.nHour = Convert.ToInt16(defaultStart.Hour);
                    stVehicle.struTMEnable.nMin = Convert.ToInt16(defaultStart.Minute);
                    stVehicle.struTMEnable.nSec = Convert.ToInt16(defaultStart.Second);
                    if (validitydate.Year > 2000)
                    {
                        stVehicle.bEnableTMOverdule = 1;
                        stVehicle.struTMOverdule.nYear = Convert.ToInt16(validitydate.Year);
                        stVehicle.struTMOverdule.nMonth = Convert.ToInt16(validitydate.Month);
                        stVehicle.struTMOverdule.nMDay = Convert.ToInt16(validitydate.Day);
                        stVehicle.struTMOverdule.nHour = Convert.ToInt16(validitydate.Hour);
                        stVehicle.struTMOverdule.nMin = Convert.ToInt16(validitydate.Minute);
                        stVehicle.struTMOverdule.nSec = Convert.ToInt16(validitydate.Second);
                    }
                    else
                    {
                        stVehicle.bEnableTMOverdule = 0;
                    }

                    stVehicle.strCode = platelicence;

                    //转成二进制的数组
                    Marshal.StructureToPtr(stVehicle, stRow.pVehicle, true);
                    return VzClientSdk.VzLPRClient_WhiteListImportRows(ClientSession, 1, ref stRow, ref pstImportRet) == 0;
                }
                finally
                {

                    Marshal.FreeHGlobal(stRow.pVehicle);
                }


            }
            return false;
        }
        /// <summary>
        /// Removes one plate from the camera's whitelist and returns true on SDK code 0.
        /// </summary>
        public bool WhiteListDeleteVehicle(string platelicence)
        {
            if (ClientSession > 0)
            {

                return VzClientSdk.VzLPRClient_WhiteListDeleteVehicle(ClientSession, platelicence) == 0;

            }
            return false;
        }
        /// <summary>
        /// Removes every customer and vehicle from the camera. WhiteListImportVehicle relies on
        /// this before a full import.
        /// </summary>
        public bool WhiteListClearVehicle()
        {
            if (ClientSession > 0)
            {

                return VzClientSdk.VzLPRClient_WhiteListClearCustomersAndVehicles(ClientSession) == 0;

            }
            return false;
        }

        #endregion

        /// <summary>
        /// Hook for publishing automatic and non-waiting forced results. Subclasses can override it
        /// to intercept results before OnCaptured is raised.
        /// </summary>
        protected virtual void OnCapturedProxy(CaptureEventArgs e)
        {

            OnCaptured?.Invoke(this, e);
        }
    }

}
