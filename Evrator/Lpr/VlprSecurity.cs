using System.Runtime.InteropServices;

namespace Evrator.Lpr {
    /// <summary>
    /// Wraps the licence dongle check in VlprSecurity.dll and turns its numeric return codes into
    /// readable messages.
    /// </summary>
    public static class VlprSecurity {
        //SDK return code

        /// <summary>
        /// Success returned
        /// </summary>
        internal const int ET_SUCCESS = 0;

        /// <summary>
        /// Access denied
        /// </summary>
        internal const int ET_ACCESS_DENY = 1;

        /// <summary>
        /// Communications error, device not opened
        /// </summary>
        internal const int ET_COMMUNICATIONS_ERROR = 2;

        /// <summary>
        /// Invalid parameter
        /// </summary>
        internal const int ET_INVALID_PARAMETER = 3;

        /// <summary>
        /// Didn't set PID
        /// </summary>
        internal const int ET_NOT_SET_PID = 4;

        /// <summary>
        /// No device found
        /// </summary>
        internal const int ET_UNIT_NOT_FOUND = 5;

        /// <summary>
        /// Hardware error
        /// </summary>
        internal const int ET_HAED_ERROR = 6;

        /// <summary>
        /// Unknown_error
        /// </summary>
        internal const int ET_UNKNOWN_ERROR = 7;

        /// <summary>
        /// Wrong PIN
        /// </summary>
        internal const int ET_PIN_ERR_MASK = 0x0f;

        /// <summary>
        /// This device is locked
        /// </summary>
        internal const int ET_PIN_ERR_LOCKED = 0xf0;

        /// <summary>
        /// Wrong PIN (MAXVALUE)
        /// </summary>
        internal const int ET_PIN_ERR_MAX = 0xff;

        //characteristic values used for the et_VerifyPin

        /// <summary>
        /// Verify Userpin
        /// </summary>
        internal const int ET_VERIFY_USERPIN = 0;

        /// <summary>
        /// Verify Soppin
        /// </summary>
        internal const int ET_VERIFY_SOPIN = 1;

        //The calue of user permitted to accessed

        /// <summary>
        /// user can read and write
        /// </summary>
        internal const int ET_USER_WRITE_READ = 0;

        /// <summary>
        /// user can just only read
        /// </summary>
        internal const int ET_USER_READ_ONLY = 1;


        // Default PID.

        /// <summary>
        /// pid string
        /// </summary>
        internal const string CONST_PID = "ffffffff";
        /// <summary>
        /// Negative codes are checked in CheckLock next to the positive ET_ codes, so they must not
        /// take a value that is already used.
        /// </summary>
        internal const int ET_DOG_SYSSIGNERROR = -2;
        /// <summary>
        /// ET_DOG_SYSERROR = (-10),
        /// </summary>
        internal const int ET_DOG_SYSERROR = (-10);



        /// <summary>
        /// The native library must be found at run time. If it is missing, the first call throws
        /// DllNotFoundException instead of returning a code.
        /// </summary>
        [DllImport("VlprSecurity.dll", CharSet = CharSet.Ansi, EntryPoint = "LockSingle")]
        public static extern int LockSingle(string systemsign);

        //----------------------------------------------------------------------------------------------------------------------
        //  检查加密狗是否存在
        //----------------------------------------------------------------------------------------------------------------------

        public static bool CheckLock(out string message) {
            bool isok = false;
            // This sign is passed unchanged to the native check. Changing it changes which dongle
            // or system the check accepts.
            string systemsign = "vlpr.sf.4.th";
            int rt = VlprSecurity.LockSingle(systemsign);
            message = string.Empty;
            if (rt == 0) {
                isok = true;
            }
            else {
                switch (rt) {
                    case VlprSecurity.ET_SUCCESS:
                        message = ("操作成功！");
                        break;
                    case VlprSecurity.ET_ACCESS_DENY:
                        message = ("访问被拒绝，权限不够！");
                        break;
                    case VlprSecurity.ET_COMMUNICATIONS_ERROR:
                        message = ("通讯错误，没有打开设备 ！");
                        break;
                    case VlprSecurity.ET_INVALID_PARAMETER:
                        message = ("无效的参数，参数出错 ！");
                        break;
                    case VlprSecurity.ET_NOT_SET_PID:
                        message = ("没有设置 PID ！");
                        break;
                    case VlprSecurity.ET_UNIT_NOT_FOUND:
                        message = ("没有找到加密狗。");
                        break;
                    case VlprSecurity.ET_HAED_ERROR:
                        message = ("硬件错误！");
                        break;
                    case VlprSecurity.ET_UNKNOWN_ERROR:
                        message = ("未知错误！");
                        break;
                    case VlprSecurity.ET_PIN_ERR_MAX:
                        message = ("PIN码错误！请核实。");
                        break;
                    case VlprSecurity.ET_PIN_ERR_LOCKED:
                        message = ("PIN码错误！设备已经被锁死。");
                        break;
                    case VlprSecurity.ET_DOG_SYSERROR:
                        message = ("加密狗与当前系统不匹配。");
                        break;
                    case VlprSecurity.ET_DOG_SYSSIGNERROR:
                        message = ("系统签名错误。");
                        break;
                    default:
                        message = ("未知代码！");
                        break;
                }
                // Codes strictly between 0xf0 and 0xff replace the switch message with a retry
                // count. For example, rt 0xf3 gives 0xf3 - 0xf0 = 3 retries left. The bounds 0xf0
                // and 0xff keep their own messages.
                if (rt > VlprSecurity.ET_PIN_ERR_LOCKED && rt < VlprSecurity.ET_PIN_ERR_MAX) {
                    message = ("PIN码验证错误！剩余重试次数：" + (rt - VlprSecurity.ET_PIN_ERR_LOCKED).ToString());
                }
            }

            return isok;
        }
    }
}
