// Stand-in for VzClientSdk, the Vz camera vendor's wrapper, and for the camera behind it: only the
// members the Vz plug-in uses. No network is used: the camera "sees" the plates listed,
// comma-separated, in the environment variable CAMERA_PLATES, and prints what it receives (I/O,
// serial bytes, white list, offline check) as one line on standard output, prefixed [VzClientSdk].
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace Evrator.Lpr
{
    public static class VzClientSdk
    {
        public delegate int VZLPRC_PLATE_INFO_CALLBACK(int handle, IntPtr pUserData, IntPtr pResult, uint uNumPlates,
            VZ_LPRC_RESULT_TYPE eResultType, IntPtr pImgFull, IntPtr pImgPlateClip);

        public delegate int VZDEV_SERIAL_RECV_DATA_CALLBACK(int nSerialHandle, IntPtr pRecvData, int uRecvSize, IntPtr pUserData);

        /// <summary>
        /// Numbered as LPR_RESULT_TYPE.
        /// </summary>
        public enum VZ_LPRC_RESULT_TYPE : uint
        {
            VZ_LPRC_RESULT_REALTIME = 0,
            VZ_LPRC_RESULT_STABLE = 1,
            VZ_LPRC_RESULT_FORCE_TRIGGER = 2,
            VZ_LPRC_RESULT_IO_TRIGGER = 3,
            VZ_LPRC_RESULT_VLOOP_TRIGGER = 4,
            VZ_LPRC_RESULT_MULTI_TRIGGER = 5,
            VZ_LPRC_RESULT_TYPE_NUM = 6
        }

        public struct VZ_DEV_SERIAL_NUM
        {
            public uint uHi;
            public uint uLo;
        }

        public struct TH_RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// The plate text is held as the camera writes it, in bytes of the system encoding.
        /// </summary>
        public struct TH_PlateResult
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public char[] license;
            public int nColor;
            public int nType;
            public int nConfidence;
            public int nDirection;
            public TH_RECT rcLocation;
            public uint nCarBright;
            public uint nCarColor;
        }

        public struct VZ_TM
        {
            public short nYear;
            public short nMonth;
            public short nMDay;
            public short nHour;
            public short nMin;
            public short nSec;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct VZ_LPR_WLIST_VEHICLE
        {
            public uint uCustomerID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string strPlateID;
            public int bEnable;
            public int bEnableTMEnable;
            public VZ_TM struTMEnable;
            public int bEnableTMOverdule;
            public VZ_TM struTMOverdule;
            public int bUsingTimeSeg;
            public int bAlarm;
            public int iColor;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string strCode;
        }

        public struct VZ_LPR_WLIST_ROW
        {
            public IntPtr pVehicle;
        }

        public struct VZ_LPR_WLIST_IMPORT_RESULT
        {
            public int ret;
            public int error_code;
        }

        private class Camera
        {
            public string Ip;
            public VZLPRC_PLATE_INFO_CALLBACK PlateCallback;
            public IntPtr PlateUserData;
            public int NextPlate;
        }

        private static readonly object _sync = new object();
        private static int _lastHandle;
        private static readonly Dictionary<int, Camera> _cameras = new Dictionary<int, Camera>();
        private static readonly Dictionary<int, Camera> _plays = new Dictionary<int, Camera>();
        private static readonly Dictionary<int, Tuple<Camera, int>> _serials = new Dictionary<int, Tuple<Camera, int>>();
        /// <summary>
        /// The user data each camera keeps in its own memory, by IP: it outlives a session.
        /// </summary>
        private static readonly Dictionary<string, byte[]> _userData = new Dictionary<string, byte[]>();

        public static int VzLPRClient_Setup()
        {
            return 0;
        }

        public static void VzLPRClient_Cleanup()
        {
            lock (_sync)
            {
                _cameras.Clear();
                _plays.Clear();
                _serials.Clear();
            }
        }

        /// <summary>
        /// Ignores port, user name and password and contacts nothing: any non-empty IP gets a new
        /// handle. The vendor's call instead logs in to the camera and returns 0 when it cannot.
        /// </summary>
        public static int VzLPRClient_Open(string pStrIP, ushort wPort, string pStrUserName, string pStrPassword)
        {
            if (string.IsNullOrEmpty(pStrIP))
                return 0;
            lock (_sync)
            {
                _cameras[++_lastHandle] = new Camera { Ip = pStrIP };
                return _lastHandle;
            }
        }

        public static int VzLPRClient_Close(int handle)
        {
            lock (_sync)
            {
                return _cameras.Remove(handle) ? 0 : -1;
            }
        }

        /// <summary>
        /// hWnd is ignored, so nothing is drawn, unlike the vendor's call, which renders the live
        /// stream into that window.
        /// </summary>
        public static int VzLPRClient_StartRealPlay(int handle, IntPtr hWnd)
        {
            return Add(_plays, handle);
        }

        public static int VzLPRClient_StopRealPlay(int hRealHandle)
        {
            lock (_sync)
            {
                return _plays.Remove(hRealHandle) ? 0 : -1;
            }
        }

        public static int VzLPRClient_SetPlateInfoCallBack(int handle, VZLPRC_PLATE_INFO_CALLBACK func, IntPtr pUserData, int bEnableImage)
        {
            var camera = Find(handle);
            if (camera == null)
                return -1;
            camera.PlateCallback = func;
            camera.PlateUserData = pUserData;
            return 0;
        }

        /// <summary>
        /// The camera's own serial number, made from its IP.
        /// </summary>
        public static int VzLPRClient_GetSerialNumber(int handle, ref VZ_DEV_SERIAL_NUM pSerial)
        {
            var camera = Find(handle);
            if (camera == null)
                return -1;
            uint hash = 2166136261;
            foreach (var c in camera.Ip)
                hash = (hash ^ c) * 16777619;
            pSerial.uHi = 0x565A0000;
            pSerial.uLo = hash;
            return 0;
        }

        /// <summary>
        /// Copies what WriteUserData stored, at most uSizeBuf bytes, and returns the count; a new
        /// camera holds none.
        /// </summary>
        public static int VzLPRClient_ReadUserData(int handle, IntPtr pBuffer, uint uSizeBuf)
        {
            var camera = Find(handle);
            if (camera == null)
                return -1;
            byte[] data;
            lock (_sync)
            {
                if (!_userData.TryGetValue(camera.Ip, out data))
                    return 0;
            }
            var count = (int)Math.Min(data.Length, uSizeBuf);
            Marshal.Copy(data, 0, pBuffer, count);
            return count;
        }

        public static int VzLPRClient_WriteUserData(int handle, IntPtr pUserData, uint uSizeData)
        {
            var camera = Find(handle);
            if (camera == null)
                return -1;
            var data = new byte[uSizeData];
            Marshal.Copy(pUserData, data, 0, data.Length);
            lock (_sync)
            {
                _userData[camera.Ip] = data;
            }
            return 0;
        }

        /// <summary>
        /// Reports the next plate the camera sees, round the list, as a forced result through the
        /// plate callback, from another thread shortly after the call.
        /// </summary>
        public static int VzLPRClient_ForceTrigger(int handle)
        {
            var camera = Find(handle);
            if (camera == null)
                return -1;
            var plates = (Environment.GetEnvironmentVariable("CAMERA_PLATES") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var callback = camera.PlateCallback;
            if (plates.Length == 0 || callback == null)
                return 0;
            var plate = plates[camera.NextPlate++ % plates.Length];
            Task.Delay(100).ContinueWith(t =>
            {
                var result = new TH_PlateResult
                {
                    license = new char[16],
                    nColor = 1,
                    nConfidence = 95,
                    nDirection = 1,
                    rcLocation = new TH_RECT { left = 100, top = 200, right = 260, bottom = 240 }
                };
                var pResult = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TH_PlateResult)));
                try
                {
                    Marshal.StructureToPtr(result, pResult, false);
                    var text = Encoding.Default.GetBytes(plate);
                    Marshal.Copy(text, 0, pResult, Math.Min(text.Length, 15));
                    callback(handle, camera.PlateUserData, pResult, 1, VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_FORCE_TRIGGER, IntPtr.Zero, IntPtr.Zero);
                }
                finally
                {
                    Marshal.FreeHGlobal(pResult);
                }
            });
            return 0;
        }

        /// <summary>
        /// Writes a blank JPEG of the live view; fails unless hRealHandle is a live play handle.
        /// </summary>
        public static int VzLPRClient_GetSnapShootToJpeg2(int hRealHandle, string pFullPathName, int nQuality)
        {
            lock (_sync)
            {
                if (!_plays.ContainsKey(hRealHandle))
                    return -1;
            }
            // nQuality is ignored and an 8×8 blank image is written, where the vendor's call saves
            // the current frame at that quality.
            return SaveBlankJpeg(pFullPathName);
        }

        public static int VzLPRClient_ImageSaveToJpeg(IntPtr pImgInfo, string pFullPathName, int nQuality)
        {
            return pImgInfo == IntPtr.Zero ? -1 : SaveBlankJpeg(pFullPathName);
        }

        public static int VzLPRClient_SetIOOutput(int handle, int uChnId, int nOutput)
        {
            return Say(handle, string.Format("I/O output {0} set to {1}", uChnId, nOutput));
        }

        public static int VzLPRClient_SerialStart(int handle, int nSerialPort, VZDEV_SERIAL_RECV_DATA_CALLBACK func, IntPtr pUserData)
        {
            var camera = Find(handle);
            if (camera == null)
                return 0;
            lock (_sync)
            {
                _serials[++_lastHandle] = Tuple.Create(camera, nSerialPort);
                return _lastHandle;
            }
        }

        public static int VzLPRClient_SerialStop(int nSerialHandle)
        {
            lock (_sync)
            {
                return _serials.Remove(nSerialHandle) ? 0 : -1;
            }
        }

        public static int VzLPRClient_SerialSend(int nSerialHandle, IntPtr pData, int uSizeData)
        {
            Tuple<Camera, int> serial;
            lock (_sync)
            {
                if (!_serials.TryGetValue(nSerialHandle, out serial))
                    return -1;
            }
            var data = new byte[uSizeData];
            Marshal.Copy(pData, data, 0, uSizeData);
            Console.WriteLine("[VzClientSdk] {0}: serial {1}: {2}", serial.Item1.Ip, serial.Item2, string.Join(" ", data.Select(b => b.ToString("x2"))));
            return 0;
        }

        public static int VzLPRClient_SetOfflineCheck(int handle)
        {
            return Say(handle, "offline check on");
        }

        public static int VzLPRClient_CancelOfflineCheck(int handle)
        {
            return Say(handle, "offline check off");
        }

        public static int VzLPRClient_WhiteListImportRows(int handle, uint rowcount, ref VZ_LPR_WLIST_ROW pRowDatas, ref VZ_LPR_WLIST_IMPORT_RESULT results)
        {
            var vehicle = (VZ_LPR_WLIST_VEHICLE)Marshal.PtrToStructure(pRowDatas.pVehicle, typeof(VZ_LPR_WLIST_VEHICLE));
            var line = string.Format("white list row {0} from {1} until {2}", vehicle.strPlateID,
                vehicle.bEnableTMEnable != 0 ? ToText(vehicle.struTMEnable) : "-",
                vehicle.bEnableTMOverdule != 0 ? ToText(vehicle.struTMOverdule) : "-");
            results.ret = Say(handle, line);
            results.error_code = results.ret;
            return results.ret;
        }

        public static int VzLPRClient_WhiteListDeleteVehicle(int handle, string strPlateID)
        {
            return Say(handle, "white list delete " + strPlateID);
        }

        public static int VzLPRClient_WhiteListClearCustomersAndVehicles(int handle)
        {
            return Say(handle, "white list cleared");
        }

        private static Camera Find(int handle)
        {
            Camera camera;
            lock (_sync)
            {
                return _cameras.TryGetValue(handle, out camera) ? camera : null;
            }
        }

        private static int Add(Dictionary<int, Camera> handles, int handle)
        {
            var camera = Find(handle);
            if (camera == null)
                return 0;
            lock (_sync)
            {
                handles[++_lastHandle] = camera;
                return _lastHandle;
            }
        }

        private static int Say(int handle, string text)
        {
            var camera = Find(handle);
            if (camera == null)
                return -1;
            Console.WriteLine("[VzClientSdk] {0}: {1}", camera.Ip, text);
            return 0;
        }

        private static string ToText(VZ_TM tm)
        {
            return string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}", tm.nYear, tm.nMonth, tm.nMDay, tm.nHour, tm.nMin, tm.nSec);
        }

        private static int SaveBlankJpeg(string fileName)
        {
            using (var image = new Bitmap(8, 8))
            {
                image.Save(fileName, ImageFormat.Jpeg);
            }
            return 0;
        }
    }
}
