/*
 * Declares the managed side of a native client library loaded from libclientsdk.dll: the P/Invoke
 * entry points, the callback delegate types, and the struct and enum layouts that must match the
 * native definitions field for field. A caller gets an IntPtr handle from NetClientConnectNvs and
 * passes it as the first argument to the login, stream, snapshot, configuration, list and control
 * calls. Get calls that take a struct fill it through ref, while Set calls send a copy by value.
 * List calls fill caller-owned arrays and exchange a count through a ref UInt32. CreateSnapshot is
 * the one managed helper; it wraps NetClientSnap with an unmanaged buffer that it allocates and
 * frees itself.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Evrator.Lpr
{
    /// <summary>
    /// Works only as a static container. It holds no instance state, so members are reached through
    /// the type name, as CreateSnapshot does with ThSdk.NetClientSnap.
    /// </summary>
    public class ThSdk
    {
        #region 函数指针定义列表
        /// <summary>
        /// A delegate handed to native code must stay referenced by the caller for as long as the
        /// library may call it. The function pointer produced by marshaling does not keep the
        /// delegate alive, so a collected delegate leaves the native side calling freed code.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int NETSTREAM_DATA_PROCESS(IntPtr handle, IntPtr cBuf, uint iLen, short nDataType, short iFrameType, IntPtr pContext);
        /// <summary>
        /// Callback type for NetClientSerchNvs. Each call unmarshals the native PeerLook into a
        /// managed struct whose byte arrays hold 16 or 36 bytes. It is declared StdCall, unlike the
        /// Cdecl imports that take it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int PEERNVSSERCH_PROCESS(IntPtr _pData, PeerLook handle);
        /// <summary>
        /// Callback type for the fun argument of NetClientOpenStreamEx, together with an int
        /// context and a window handle. It uses StdCall, so the native side must call it with that
        /// convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate int DrawFun(long nPort, IntPtr hDc, int nUser);
        /// <summary>
        /// Callback type for NetClientLoginNvs. Unlike the other delegates it is Cdecl. The
        /// msg_type_t argument travels as a 4-byte int whose value selects between the two message
        /// kinds that enum declares.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            public delegate int NETMSG_PROCESS(System.IntPtr handle, msg_type_t u32MsgType, System.IntPtr pMsg, int nLen, IntPtr pContext);
        

        
        #endregion
        public const int MAX_CHAN = 1;                //通道最大个数
        public const int MAX_STREAM = 1;               //每个通道支持的码流最大个数
        /// <summary>
        /// Usable as the nIOnum argument of NetClientIOCtrl, which takes the IO port as a plain
        /// int.
        /// </summary>
        public const int BARRIER_IO_NUM = 0;       //通讯协议传入的参数 IO端口号
        public const int LAMP_IO_NUM = 1;        //通讯协议传入的参数 IO端口号
        /// <summary>
        /// Sets the size of ptz_ctr_data_t.m_cData, so changing it changes that struct's native
        /// size (96 bytes at 64).
        /// </summary>
        public const int MAX_DEC_LEN = 64;
        public const int MAX_STR_LEN = 32;
        /// <summary>
        /// dev_userlist_t reserves MAX_USER_NUM + 1 entries, which is 11 slots with the value 10.
        /// </summary>
        public const int MAX_USER_NUM = 10;
        /// <summary>
        /// Sizes the plate-number buffers in plat_infor, white_infor, zswhite_infor and
        /// charge_infor_t. A change here shifts every later field in all four native layouts.
        /// </summary>
        public const int MAX_PLAT_LEN = 24;      //最大车牌号码长度
        public const int PLAT_COLOR_LEN = 16;    //车牌颜色字符串长度
        /// <summary>
        /// Sizes the time-text buffers in plat_infor, white_infor, zswhite_infor and
        /// charge_infor_t.
        /// </summary>
        public const int MAX_TIME_LEN = 32;      //最大时间长度
        /// <summary>
        /// Sizes zswhite_infor.m_cTimeSeg, one 128-byte buffer.
        /// </summary>
        public const int MAX_SEGTIME_LEN = 128;
        /// <summary>
        /// Sizes plat_infor.m_cPicPath.
        /// </summary>
        public const int MAX_PATH_LEN = 64;      //图片路径最大长度
        public const int MAX_LED_LINE = 4;
        public const int MAX_LED_SRT = 128;
        public const int TEST_COMPANY = 0; //定义测试SDK
        public const int VERSION_NUM = 6;   //版本号码
        /// <summary>
        /// These strings are ANSI terminal escape sequences. They change cursor or colour state
        /// only when written to a console that interprets them.
        /// </summary>
        public const string CRE = "\r\x001B[K";      //下一行的所有数据都覆盖
        public const string NORMAL = "\x001B[0;39m";	//缺省颜色
        public const string RED = "\x001B[1;31m";	//红色
        public const string GREEN = "\x001B[1;32m";	//绿色
        public const string YELLOW = "\x001B[1;33m";	//黄色
        public const string BLUE = "\x001B[1;34m";	//蓝色
        public const string MAGENTA = "\x001B[1;35m";	//品红色
        public const string CYAN = "\x001B[1;36m";	//青色
        public const string WHITE = "\x001B[1;37m";	//白色
        /// <summary>
        /// dev_user_t sizes its name and password buffers as MAX_ID_LEN + 2, which is 33 bytes
        /// each.
        /// </summary>
        public const int MAX_ID_LEN = 31;     //设备ID最大长度
        /// <summary>
        /// disk_infor_t uses MAX_DEVNAME_LEN + 1, which gives 64-byte buffers for the device and
        /// mount names.
        /// </summary>
        public const int MAX_DEVNAME_LEN = 63;    //设备名最大长度
        public const int MAX_SERVERNAME_LEN = 63;		//服务器名最大长度
        public const int MAX_FILENAME_LEN = 127;		//文件名最大长度
        public const int STREAMSIZE = 1300;
        public const int TEST_DEBUG = 0;

        /// <summary>
        /// Every DllImport below names this one constant, so changing it retargets all of them at
        /// once. The library is found through the platform's normal DLL search at the first call.
        /// </summary>
        private const string _dllimport = "libclientsdk.dll";

        #region 函数结构定义列表

        /// <summary>
        /// These enums marshal as 4-byte ints. The numeric values, not the names, reach the device,
        /// so reordering or renumbering members changes what the native side receives.
        /// </summary>
        public enum focus_mod_t
        {
            FOCUS_AUTO = 0,
            FOCUS_MANUAL = 1,
        }	

        public enum exposure_mod_t {
            EXPOSURE_AUTO = 0,
            EXPOSURE_MANUAL = 1,
        }

        /// <summary>
        /// Here 0 means on and 1 means off. A zero-initialised image_cfg_t therefore requests wide
        /// dynamic mode on.
        /// </summary>
        public enum widedynamic_mod_t {
                WideDynamic_Mode_ON = 0,
                WideDynamic_Mode_OFF = 1,
        }

        /// <summary>
        /// Like the wide dynamic enum, 0 is ON. A third value, 2, selects automatic switching.
        /// </summary>
        public enum ircutfilter_mod_t {
            IrCutFilter_Mode_ON = 0,
            IrCutFilter_Mode_OFF = 1,
            IrCutFilter_Mode_AUTO = 2,
        }


        /// <summary>
        /// 0 is ON here as well, so a default image_cfg_t turns backlight compensation on.
        /// </summary>
        public enum backlightcompensation_mod_t {
            BacklightCompensation_Mode_ON = 0,
            BacklightCompensation_Mode_OFF = 1,
        }

         /// <summary>
         /// Used as lamp_config_t.m_eMod. LAMP_AUTO is 0, so a zeroed lamp_config_t selects it.
         /// </summary>
         public enum lamp_mod_t
        {
            LAMP_AUTO = 0,
            LAMP_OPEN = 1,
            LAMP_CLOSE = 2,
        }

         /// <summary>
         /// Used as plat_config_t.m_eMod.
         /// </summary>
         public enum plate_mod_t
        {
            PLATE_VIDEO = 0,
            PLATE_IO = 1,
        }
        /// <summary>
        /// Used as plat_config_t.m_eBarrierMod.
        /// </summary>
        public enum barrier_mod_t
        {
            OPEN_WHITE = 0,
            OPEN_AUTO = 1,
        }
        /// <summary>
        /// Used as plat_config_t.m_eOffLineMod.
        /// </summary>
        public enum offline_mod_t
        {
            OFFLINE_AUTO = 0,
            OFFLINE_OPEN = 1,
            OFFLINE_CLOSE = 2,
        }
        /// <summary>
        /// The members carry implicit values 0 to 3, so NUM_AUDIO_ENCODERS, at 4, equals the number
        /// of encoders listed before it.
        /// </summary>
        public enum audio_encoder_t {
            G711U_AUDIO_ENCODER,        
            G711A_AUDIO_ENCODER,        
            G726_AUDIO_ENCODER,         
            AAC_AUDIO_ENCODER,          
            NUM_AUDIO_ENCODERS,         
        };

        /// <summary>
        /// The implicit values run 0 to 2, so NUM_VIDEO_ENCODERS is 3. It is the type of
        /// video_cfg_t.m_eType.
        /// </summary>
        public enum video_encoder_t {
            H264_VIDEO_ENCODER,         
            MPEG_VIDEO_ENCODER,         
            JPEG_VIDEO_ENCODER,         
            NUM_VIDEO_ENCODERS,	        
    };

    /// <summary>
    /// BIT_TYPE_NULL shares the value 1 with BIT_TYPE_CBR. A value read back from the device cannot
    /// tell the two apart, and Enum.ToString may print either name.
    /// </summary>
    public enum bit_type_t {
            BIT_TYPE_VBR = 0,
            BIT_TYPE_CBR = 1,
            BIT_TYPE_NULL = BIT_TYPE_CBR,
    };

    /// <summary>
    /// Passed as eMod to NetClientIOCtrl together with u32Delay. The implicit values are IO_HIGHT =
    /// 1 and IO_HIGHT_LOW = 2.
    /// </summary>
    public enum io_mod_t {
            IO_LOW = 0,
            IO_HIGHT,
            IO_HIGHT_LOW,
    };

    /// <summary>
    /// Passed to NetClientSetWhiteListMod, with values 0, 1 and 2.
    /// </summary>
    public enum white_mod_t
    {
        WHITE_AUTO = 0,
        WHITE_OPEN,
        WHITE_CLOSE
    };

    /// <summary>
    /// Stored in dev_cfg_t.m_eDirect.
    /// </summary>
    public enum cam_direct_t
    {
        PARK_IN = 0,
        PARK_OUT,
        PARK_INOUT,
    };
     /// <summary>
     /// Carried as the second argument of NETMSG_PROCESS.
     /// </summary>
     public enum msg_type_t
    {
        msg_connect_error = 0,
        msg_plate_infor,
    };


    /// <summary>
    /// With no StructLayout attribute, C# lays the struct out sequentially. That gives three
    /// 16-byte buffers, a 36-byte buffer and three UInt16 fields, 48 + 36 + 6 = 90 bytes in total.
    /// Each byte array must be exactly its SizeConst long when the struct is marshaled to native
    /// code, as in NetClientUpdatePeerLook.
    /// </summary>
    public struct PeerLook    
    {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cIP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cNetMask;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cGateWay;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cDevID;
            public UInt16 m_u16Port;
            public UInt16 m_u16ChanNum;
            public UInt16 m_u16SteamNum;
    };


    /// <summary>
    /// Three 32-byte buffers, 96 bytes in total. No import in this class takes it.
    /// </summary>
    public struct peer_infor      
    {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cNatType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cGloabIP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cLocalIP;
    };


    /// <summary>
    /// Five consecutive 32-byte text buffers, 160 bytes in total.
    /// </summary>
    public struct dev_infor_t
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_Manufacturer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cProcModel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cFirmwareVer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cHardwareVer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cSerialNumber;
    };

    /// <summary>
    /// Sequential layout puts the 33-byte name at offset 0 and the 33-byte password at 33. The int
    /// is aligned up to offset 68, so each entry is 72 bytes.
    /// </summary>
    public struct dev_user_t // 设备用户
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_ID_LEN + 2, ArraySubType = UnmanagedType.I1)]
        public byte[] m_cName;       //用户名字
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_ID_LEN + 2, ArraySubType = UnmanagedType.I1)]
        public byte[] m_cPassWord;   //用户密码
        public int m_iRole;
    };

    /// <summary>
    /// The array is embedded inline as 11 entries of dev_user_t, 792 bytes, followed by m_iNum at
    /// offset 792. The array always has 11 slots, whatever the count.
    /// </summary>
    public struct dev_userlist_t // 设备用户列表
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_USER_NUM + 1)]
        public dev_user_t[] m_User;     //用户信息
        public int m_iNum;              //用户数
    };

    /// <summary>
    /// The layout is 28 consecutive 4-byte fields (ints and enums), 112 bytes with no padding.
    /// Field order must stay exactly as declared because the native side reads them by position.
    /// </summary>
    public struct image_cfg_t		
    {
            public int m_iBrightness;
            public int m_iSaturation;		
            public int m_iContrast;		
            public int m_iSharpness;
            public exposure_mod_t m_iExposureMod; 
            public int m_iExposureTime;		
            public int m_iExposureGain;		
            public int m_iExposureAGain;		
            public int m_iExposureDGain;
            public int m_iExposureIris;
            public int m_iMaxExposureTime;
            public int m_iMinExposureTime;
            public int m_iMaxExposureGain;
            public int m_iMinExposureGain;
            public int m_iCompensation;
            public int m_iMaxExposureIris;
            public int m_iMinExposureIris;
            public int m_iGlobal3DStrength; 
            public int m_iIeStrength;
            public focus_mod_t m_FocusMode;
            public int m_iDefaultSpeed;
            public int m_iNearLimit;
            public int m_iFarLimit;
            public ircutfilter_mod_t m_IrCutFilterMod;
            public widedynamic_mod_t m_WideDynamicMod;
            public int m_WideDynamicLevel;
            public backlightcompensation_mod_t m_BacklightCompensationMod;
            public int m_BacklightCompensationLevel;
    };

    public struct video_resolution_t
    {
        public int m_iWidth;
        public int m_iHeight;
    };

    /// <summary>
    /// Nine 4-byte fields, 36 bytes in total. It is read and written per channel and stream through
    /// NetClientGetVideoCfg and NetClientSetVideoCfg.
    /// </summary>
    public struct video_cfg_t
    {
            public video_encoder_t m_eType;
            public int m_iWith;	
            public int m_iHight;			
            public int m_iFrame;		
            public int m_iIFrame;		
            public int m_iProfile;		
            public int m_iBitRate;		
            public bit_type_t m_iBitType;
            public int m_iQu;		
    };

    public struct audio_cfg_t
    {
            public audio_encoder_t m_eType; 
            public int m_iChannels;		
            public int m_iABitRate;		
            public int m_iASample;		
            public int m_iChange;
     };

    /// <summary>
    /// One int followed by nine inline 16-byte text buffers, 4 + 144 = 148 bytes. Every buffer must
    /// be allocated at exactly 16 bytes before the struct goes to NetClientSetNetCfg.
    /// </summary>
    public struct net_config_t
    {    
        public int m_iDhcpEnble;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cNetCardName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cHostName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cDomainName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cIpAddress;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cSubMask;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cGateWay;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cDNS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cBackDNS;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cMac;
    };

     /// <summary>
     /// Embedded inline in dev_cfg_t as four ints, not referenced through a pointer.
     /// </summary>
     public struct com_config_t
    {
            public int m_iBitRate;
            public int m_iDataBits;
            public int m_iStopBits;
            public int m_iChecksum;
    };

    /// <summary>
    /// Four UInt32 fields, 16 bytes, exchanged through NetClientGetIoCfg and NetClientSetIoCfg.
    /// </summary>
    public struct io_config_t
    {
            public UInt32 m_u32DetectorIONum;
            public UInt32 m_u32LampIONum;
            public UInt32 m_u32BarrierIONum;
            public UInt32 m_u32BarrierDelay;
    };

    public struct lamp_config_t
    {
            public lamp_mod_t m_eMod;
            public UInt32 m_u32Threshold;
    };

    /// <summary>
    /// The nested com_config_t is stored inline after three ints, so the native size is 12 + 16 =
    /// 28 bytes.
    /// </summary>
    public struct dev_cfg_t
    {
            public cam_direct_t m_eDirect;
            public int m_iEnableAutoNet;
            public int m_iControlType;
            public com_config_t m_ComCfg;
    };

    public struct rect_t
    {
        public int m_iLeft;
        public int m_iTop;
        public int m_iRight;
        public int m_iBottom;
    };

    /// <summary>
    /// rect_t takes the first 16 bytes inline, followed by five 4-byte fields, 36 bytes in total.
    /// </summary>
    public struct plat_config_t
    {
        public rect_t m_tRect;
        public plate_mod_t m_eMod;
        public offline_mod_t m_eOffLineMod;
        public int m_iRegFrame;
        public barrier_mod_t m_eBarrierMod;
        public int m_iMathNum;
    };

    /// <summary>
    /// The offsets follow declaration order: 4 + 128 + 32 + 32 = 196, then two UInt32 fields reach
    /// 204, the 16-byte IP buffer reaches 220, and the port ends at 224.
    /// </summary>
    public struct platform_zhimayun
        {
            public int m_iEnable;    
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cHttpAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cCamID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cParkID;
            public UInt32 m_u32OutTime;
            public UInt32 m_u32ContorlID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cControlIP;
            public UInt32 m_u32ContorlPort;
    };
     /// <summary>
     /// Sized 4 + 128 + 64 + 4 + 64 = 264 bytes. The trailing 64-byte m_cPad must still be
     /// allocated at full length for NetClientSetQuBaoCfg.
     /// </summary>
     public struct platform_qubao 
    {
            public int m_iEnable;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cHttpAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cCamID;
            public UInt32 m_u32OutTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_cPad;
    };

    /// <summary>
    /// The char arrays use ArraySubType I1, so each element takes one byte natively. For example,
    /// m_cPlatNum occupies 24 bytes, not 48. The struct totals 184 bytes: 40 bytes of plate text,
    /// five ints, 32 bytes of time text, two more 4-byte fields, a 16-byte rect, a length and a
    /// 64-byte path.
    /// </summary>
    public struct plat_infor
    {
	
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PLAT_LEN, ArraySubType = UnmanagedType.I1)]
            public char[] m_cPlatNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PLAT_COLOR_LEN, ArraySubType = UnmanagedType.I1)]      
            public char[] m_cPlatecolor;
            public int m_iPlateColorValue;
            public int m_iPlateColorType; 
            public int m_iPlaterealty;
            public int m_iPlatetype;
            public int m_iPlateDirection;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TIME_LEN, ArraySubType = UnmanagedType.I1)]     
            public char[] m_cTime;
            public int m_iRegType;      
            public UInt32 m_u32ID;
            public rect_t m_tRect;

            public UInt32 m_u32PicLen;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PATH_LEN, ArraySubType = UnmanagedType.I1)]      
            public char[] m_cPicPath;
    };

// 白名单
public struct white_infor
{
    /// <summary>
    /// Two inline buffers of 24 and 32 bytes, 56 bytes per entry. This is the element type
    /// exchanged with NetClientGetWhiteList and NetClientSetWhiteList.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PLAT_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cPlatNum;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TIME_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cActiveTime;
};

/// <summary>
/// Laid out sequentially as declared. The fixed buffers and ints add up to 372 bytes, so any added
/// field must go where the native struct has it.
/// </summary>
public struct zswhite_infor
{
    /********结构体说明***********
     * m_cTimeSeg 存储结构
     * str[0] : 00 无效，01 有效 
     * 使用方法：eg [字节内部[协议][字节内部[协议][字节内部[协议][字节内部[协议][字节内部[协议][字节内部[协议][字节内部[协议]
                                              sun        mon        tue         wen        thu        fri         sat
     * 如 所有时间段有效， str[0]=255
     * 如 周二 3:00--5:00               str[0] = 0x04; // 字节内部[00000100]
     *    周六周日10:30--12:00  str[0] = 0x11; //字节内部[00010001]
     *    周日20:00--22:00          str[0] = 0x01; // 字节内部[00000001]
     *    周一周三周五泽州      eg      str[0] = 0x12; //字节内部[00010010]
     * ********************************/
    // 匹配的        
    public int m_iKeyIndex;
    public int m_iColor;
    public int m_iCustomerID; //客户编号 如 :ZheJiang
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PLAT_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cPlateID;               //车牌
    public int m_iPlateType;                  // 车牌类型 1 子车 0 黑名单 2 白名单 4 月租 ...

    // 可能需要匹配的信息
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cVehicleCode;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cVehicleComment;
    /// <summary>
    /// The three int flags sit between the 32-byte text buffers and the time buffers, so they must
    /// keep this position.
    /// </summary>
    public int m_iEnable;
    public int m_iNeedAlarm; // 是否报警
    public int m_iTimeSegEnable;    //时间段是否有效
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TIME_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cTimeOnCreate;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TIME_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cTimeOverdue;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TIME_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cTimeEnable;//包括m_iValidType
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_SEGTIME_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cTimeSeg;//一周的有效时间段
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cUsingTimeSeg; //使用几个时间段
    
};

    /// <summary>
    /// Both iAddress and m_iAddress are separate 4-byte fields in this order. The struct is 7 ints
    /// (28 bytes), then 64 bytes of m_cData, then m_iLen, 96 bytes in total.
    /// </summary>
    public struct ptz_ctr_data_t
    {
        public int iAddress;
        public ptz_ctr_e m_iPtzCode;

        /* This is 0 .. 255 for Pelco-D */
        public int m_iAddress;

        /* This is 1 .. 64 */
        public int m_iPreset;

        /* These are -64 .. 64 */
        public int m_iSpeedX;
        public int m_iSpeedY;
        
        /* This is -64 .. 64 or 1 .. 64 for RS485 zoom speed */
        public int m_iSpeedZ;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DEC_LEN, ArraySubType = UnmanagedType.I1)]
        public byte[] m_cData;
        public int m_iLen;
    };

        /// <summary>
        /// Numbering starts at 1, so default(ptz_ctr_e), which is 0, does not name any command.
        /// </summary>
        public enum ptz_ctr_e
        {
            PTZ_TU = 1,
            PTZ_TD = 2,
            PTZ_PL = 3,
            PTZ_PR = 4,
            PTZ_TUPR = 5,
            PTZ_TUPL = 6,
            PTZ_TDPR = 7,
            PTZ_TDPL = 8,
            PTZ_STOP = 9,
            PTZ_ZIN = 10,
            PTZ_ZOUT = 11,
            PTZ_IST = 12,
            PTZ_FN = 13,
            PTZ_FR = 14,
            PTZ_FST = 15,
            PTZ_IA_ON = 16, /* Iris ajust */
            PTZ_IO = 17,
            PTZ_IC = 18,
            PTZ_WP_ON = 19, /* Wipper */
            PTZ_WP_OFF = 20,
            PTZ_LP_ON = 21, /* Light */
            PTZ_LP_OFF = 22,
            PTZ_AUTO_START = 23, /* autoscan */
            PTZ_AUTO_STOP = 24,
            PTZ_GOTO_PRESET = 25,
            PTZ_START_TRACK_CRUISE = 26,
            PTZ_STOP_TRACK_CRUISE = 27,
            PTZ_SET_PRESET = 28,
            PTZ_DEL_PRESET = 29,
            PTZ_SET_HOME = 30,
            PTZ_DEL_HOME = 31,
            PTZ_GOTO_HOME = 32,
            PTZ_POWER_ON = 33,
            PTZ_POWER_OFF = 34,
            PTZ_3D_POSITION = 35,
            PTZ_3D_ROCKER = 36,
            PTZ_ASSISTANT_ON = 37,
            PTZ_ASSISTANT_OFF = 38
        };

/// <summary>
/// The struct is 4 + 4 + 24 × 4 = 104 bytes. m_iHourCost must have exactly 24 elements when sent
/// through NetClientSetChargeOne.
/// </summary>
public struct charge_one_t
{
    public int m_iEnable;
    public int m_iFreeMinute;
    /// <summary>
    /// 24 int entries, one per hour of the day.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.I4)]
    public int[] m_iHourCost;
};

/// <summary>
/// The layout is a 4-byte id, 24 bytes of plate text and two 32-byte time buffers, then the UInt32
/// cost, 96 bytes per entry in NetClientGetOffLineChargeList.
/// </summary>
public struct charge_infor_t
{
    public UInt32 m_u32ID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_PLAT_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cPlatNum;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TIME_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cInTime;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_TIME_LEN, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cOutTime;
    public UInt32 m_u32Cost;
};

/// <summary>
/// Two 64-byte name buffers and three 4-byte fields, 140 bytes. An entry filled by
/// NetClientGetDiskList has the exact shape NetClientFormatDisk takes by value.
/// </summary>
public struct disk_infor_t
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DEVNAME_LEN + 1, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cDevName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_DEVNAME_LEN + 1, ArraySubType = UnmanagedType.I1)]
    public byte[] m_cMntPathName;
    public UInt32 m_u32TotalSize;
    public UInt32 m_u32FreeSize;
    public int m_iState;
};

/// <summary>
/// Seven consecutive ints, 28 bytes, used in both directions through NetClientSetTime and
/// NetClientGetTime.
/// </summary>
public struct dev_time_t
{
    public int m_iYear;
    public int m_iMonth;
    public int m_iDate;
    public int m_iHour;
    public int m_iMinute;
    public int m_iSecond;
    public int m_iWeekday;
};



#endregion

        #region 函数接口列表
        /// <summary>
        /// Every import here is Cdecl. On 32-bit x86 that must match how the library exports each
        /// function, or the stack is left unbalanced. On x64 the two conventions coincide.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSdkInit(int iNvsNum);
    
        /// <summary>
        /// The callback must stay referenced while the search can still report devices, since the
        /// native side keeps only a function pointer.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSerchNvs(IntPtr pData, PEERNVSSERCH_PROCESS callBack);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientStopSerchNvs();

        /// <summary>
        /// PeerLook goes by value, so its byte arrays are copied into the native layout and must
        /// match their declared lengths.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientUpdatePeerLook(PeerLook pPeer);

        /// <summary>
        /// String arguments without a CharSet use ANSI marshaling, so cNvsIp is sent as a
        /// null-terminated single-byte string. The returned IntPtr is the handle every later
        /// per-device call takes first.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NetClientConnectNvs(string cNvsIp, UInt16 u16Port, int iIsReconnect, int iIsOffLineCheck);

        /// <summary>
        /// The user name and password are marshaled as ANSI strings. The msgDataCallBack delegate
        /// must outlive the session for the reason given at NETSTREAM_DATA_PROCESS.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientLoginNvs(System.IntPtr handle, string pUserName, string pUserPasswd, NETMSG_PROCESS msgDataCallBack, IntPtr pContext);

        /// <summary>
        /// pContext is an int here, not a pointer. Callers that omit nBufPoolSize pass 1048576, the
        /// value of 1024 * 1024.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientOpenStreamEx(System.IntPtr handle, int nChannel, int nStream, int nSreamType, DrawFun fun, int pContext, System.IntPtr hWnd, int nBufPoolSize = 1024 * 1024);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientCloseStream(IntPtr handle, int nChannel, int nStream);
    
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientLogoutNvs(System.IntPtr handle);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientDisconnectNvs(System.IntPtr handle);

        /// <summary>
        /// pSnapBuf must point to unmanaged memory the caller owns. pu32SnapLen goes in as its
        /// capacity and comes back changed, as CreateSnapshot relies on.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSnap(System.IntPtr handle, int nChannel, int nStream, System.IntPtr pSnapBuf, ref uint pu32SnapLen);

        /// <summary>
        /// The struct is passed by ref, so the values the native side fills in reach the caller's
        /// copy. The same applies to every Get call below that takes a struct.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetImagePara(System.IntPtr handle, int nChannel, ref image_cfg_t pImagPara);

        /// <summary>
        /// Set calls send a copy. A default-constructed struct would send zero for every field not
        /// assigned, so changing one setting usually starts from a struct filled by the matching
        /// Get call.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetImagePara(System.IntPtr handle, int nChannel, image_cfg_t pImagPara);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetVideoCfg(System.IntPtr handle, int nChannel, int nStream, ref video_cfg_t pVideoCfg);

        /// <summary>
        /// Addressed by channel and stream like NetClientGetVideoCfg. The struct is copied out and
        /// is not updated by the call.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetVideoCfg(System.IntPtr handle, int nChannel, int nStream, video_cfg_t pVideoPara);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetNetCfg(System.IntPtr handle, ref net_config_t pNetCfg);

        /// <summary>
        /// Every byte array in pNetCfg must be allocated at its 16-byte SizeConst, or marshaling
        /// throws before the native call.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetNetCfg(System.IntPtr handle, net_config_t pNetCfg);
    
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetIoCfg(System.IntPtr handle, io_config_t pIoCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetIoCfg(System.IntPtr handle, ref io_config_t pIoCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetPlatCfg(System.IntPtr handle, ref plat_config_t pPlatCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetPlatCfg(System.IntPtr handle, plat_config_t pPlatCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientTriggerPlat(System.IntPtr handle);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientOpenBarrier(System.IntPtr handle);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientCloseBarrier(System.IntPtr handle);

        /// <summary>
        /// eMod goes as a 4-byte int from io_mod_t. u32Delay is passed unchanged as a UInt32.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientIOCtrl(System.IntPtr handle, int nIOnum, io_mod_t eMod, UInt32 u32Delay);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetLampCfg(System.IntPtr handle, ref lamp_config_t pLampCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetLampCfg(System.IntPtr handle, lamp_config_t pLampCfg);

        /// <summary>
        /// [In, Out] marshals the array both ways, so entries the native side writes appear in the
        /// caller's array. pu32MaxNum is exchanged by ref. The time bounds go as ANSI strings.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetOffLinePlatList(System.IntPtr handle, [In, Out] plat_infor[] pPlatList, ref UInt32 pu32MaxNum, string pStartTime, string pStopTime);

        /// <summary>
        /// The image goes into caller-owned unmanaged memory at pPic. pu32PicLen is by ref, so the
        /// native side can write a length back.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetOffLineImage(System.IntPtr handle, UInt32 u32Id, System.IntPtr pPic, ref UInt32 pu32PicLen);

        /// <summary>
        /// pu32MaxNum should be no larger than the length of pWhiteList. [In, Out] copies back the
        /// entries the native side writes.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetWhiteList(System.IntPtr handle, [In, Out] white_infor[] pWhiteList, ref UInt32 pu32MaxNum);

        /// <summary>
        /// Without [Out], the array is marshaled in only, so the native side cannot change the
        /// caller's entries. u32ListNum is a separate count the caller keeps within
        /// pWhiteList.Length.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetWhiteList(System.IntPtr handle, white_infor[] pWhiteList, UInt32 u32ListNum);

        /// <summary>
        /// Sends the white_mod_t value as a 4-byte int.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetWhiteListMod(System.IntPtr handle, white_mod_t eMod);

        /// <summary>
        /// The byte array is marshaled in. u32DataLen is passed separately, so the caller keeps it
        /// within pData.Length.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSndComData(System.IntPtr handle, UInt32 u32ComNum, byte[] pData, UInt32 u32DataLen);

        /// <summary>
        /// The firmware image is passed as an unmanaged pointer and length. The caller allocates
        /// the buffer and keeps it valid until the call returns.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientFirmwareUpgrade(System.IntPtr handle, System.IntPtr pUpDateBuf, UInt32 u32BufLen);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetTime(System.IntPtr handle, dev_time_t pTime);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetTime(System.IntPtr handle, ref dev_time_t pTime);

        /// <summary>
        /// Takes only the handle. Any settings it affects must be read again with the Get calls
        /// afterwards.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetFactoryDefault(System.IntPtr handle);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientReboot(System.IntPtr handle);

        /// <summary>
        /// Filled through ref like the other struct Get calls, with byte arrays created at their
        /// declared sizes.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetZhiMa(System.IntPtr handle, ref platform_zhimayun pZhiMaCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetZhiMaCfg(System.IntPtr handle, platform_zhimayun pZhiMaCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetQuBao(System.IntPtr handle, ref platform_qubao pQuBaoCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetQuBaoCfg(System.IntPtr handle, platform_qubao pQuBaoCfg);

        /// <summary>
        /// On return, m_iHourCost holds 24 entries copied back from native memory.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetChargeOne(System.IntPtr handle, ref charge_one_t pCharge);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetChargeOne(System.IntPtr handle, charge_one_t pCharge);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetDevCfg(System.IntPtr handle, ref dev_cfg_t pDevCfg);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSetDevCfg(System.IntPtr handle, dev_cfg_t pDevCfg);

        /// <summary>
        /// Uses the same array, ref count and ANSI time-string pattern as
        /// NetClientGetOffLinePlatList, with 96-byte charge_infor_t elements.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetOffLineChargeList(System.IntPtr handle, [In, Out] charge_infor_t[] pChargeList, ref UInt32 pu32MaxNum, string pStartTime, string pStopTime);

        /// <summary>
        /// Each returned disk_infor_t is 140 bytes. pu32MaxNum is by ref, as with the other list
        /// calls.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientGetDiskList(System.IntPtr handle, [In, Out] disk_infor_t[] pDiskList, ref UInt32 pu32MaxNum);

        /// <summary>
        /// The disk is passed by value, so its name buffers must be exactly 64 bytes each.
        /// </summary>
        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientFormatDisk(System.IntPtr handle, disk_infor_t pDisk);

        [DllImport(_dllimport, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetClientSdkUnInit();
        
        /// <summary>
        /// 创建JPEG快照文件
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="filename"></param>
        /// <param name="quality"></param>
        /// <returns></returns>
        public static int CreateSnapshot(IntPtr handle, string filename, int quality = 30)
        {
            // ret stays 0 only until NetClientSnap overwrites it. If AllocHGlobal or the call
            // throws, no value is returned and the exception propagates.
            int ret = 0;
            // In-out length for NetClientSnap. The capacity of the buffer goes in, and on success
            // the call writes back the number of JPEG bytes it produced. The 1 MB here, room for a
            // full camera picture, must stay equal to the size passed to AllocHGlobal, or the
            // native side is told a capacity the buffer does not have.
            UInt32 uLen = 1024 * 1024;
            // snapLen first holds the buffer capacity, 1048576, for AllocHGlobal. After a
            // successful snap it is reused as the byte count to copy.
            int snapLen = (int)uLen;
            // Unmanaged buffer for the native snapshot call. It is sized from snapLen, which
            // starts at 1 MB, and the finally block below always frees it, whether the snap
            // fails or the file write throws.
            IntPtr pJpegData = System.Runtime.InteropServices.Marshal.AllocHGlobal(snapLen);
            
            try
            {
                // Snaps channel 0, stream 0. uLen goes by ref, so the native side can replace the
                // 1048576 capacity with the picture's size.
                ret = ThSdk.NetClientSnap(handle, 0, 0, pJpegData, ref uLen);
                // A non-zero result skips the copy and the write, so no file is created and the
                // caller only gets the native code back.
                if (ret == 0)
                {
                    // The length is read again from uLen after the call, kept within the buffer.
                    // Only the bytes the camera reported are copied and written. For example, a
                    // 3000-byte JPEG yields a 3000-byte file, not 1 MB.
                    snapLen = (int)Math.Min(uLen, (UInt32)snapLen);
                    // Marshal.Copy and FileStream.Write need a managed array, so the picture bytes
                    // are copied out of unmanaged memory first.
                    byte[] jpegByte = new byte[snapLen];
                    System.Runtime.InteropServices.Marshal.Copy(pJpegData, jpegByte, 0, snapLen);

                    // FileMode.Create replaces an existing file of that name. An IO failure here
                    // propagates after the finally block has freed the native buffer.
                    using (FileStream fileStream = new FileStream(filename, FileMode.Create))
                    {
                        fileStream.Write(jpegByte, 0, snapLen);
                        fileStream.Close();
                    }
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pJpegData);
            }
            
            // Returns the native code from NetClientSnap. 0 means the file was written, since only
            // that value reaches the write.
            return ret;
        }

        #endregion

    #region 函数结构定义列表内容
/// <summary>
/// Values 0 to 2, with FRAME_TYPE_NULL as the last.
/// </summary>
public enum frame_type_t
    {
        FRAME_TYPE_I = 0,
        FRAME_TYPE_P = 1,
        FRAME_TYPE_NULL=2,
    };

    /// <summary>
    /// DATA_TYPE_PICTURE is set to 1, so the implicit values continue with DATA_TYPE_AUDIO = 2 and
    /// DATA_TYPE_NULL = 3.
    /// </summary>
    public enum data_type_t		
    {
        DATA_TYPE_VIDEO = 0,
        DATA_TYPE_PICTURE =0x1,
        DATA_TYPE_AUDIO,
        DATA_TYPE_NULL,
    };

#endregion
    }
}
