/*
 * Checks a hardware security lock through a native library. CheckLock passes a fixed system
 * signature to LockSingle, treats 0 as success and turns any other code into a readable message.
 * The constants name the lock's result codes and options. LprVerifyHelper declares more native
 * entry points, one of which takes a managed callback.
 */
using System;
using System.Runtime.InteropServices;


namespace Evrator.Lpr
{
    public static class LprSecurity
    {
        ///////////////////////////////////////////////////
        // errcode

        internal const int ET_SUCCESS = 0;               //操作成功。
        internal const int ET_ACCESS_DENY = 1;           //访问被拒绝，没有被认证的管理员权限、需要提供正确的 SO 可以访问，Level2 用户需要认证 User PIN，Level3 用户无需认证。
        internal const int ET_COMMUNICATIONS_ERROR = 2;  //通讯错误，加密锁没有被找到，请检查加密锁是否连接正确、加密锁驱动的安装状态是否正常。
        internal const int ET_INVALID_PARAMETER = 3;     //无效的参数，所有参数均不允许为空。
        internal const int ET_NOT_SET_PID = 4;           //没有正常的设置 PID 参数。
        internal const int ET_UNIT_NOT_FOUND = 5;		//没有找到加密锁。
        internal const int ET_HAED_ERROR = 6;		    //加密锁硬件错误。
        internal const int ET_UNKNOWN_ERROR = 7;		    //未知错误。
        /// <summary>
        /// Codes above ET_PIN_ERR_LOCKED and below ET_PIN_ERR_MAX give the remaining PIN retries as
        /// their offset from ET_PIN_ERR_LOCKED, and CheckLock decodes them that way below.
        /// </summary>
        internal const int ET_PIN_ERR_MASK = 0x0f;	    //PIN码验证错误掩码。
        internal const int ET_PIN_ERR_LOCKED = 0xF0;	    //加密锁被锁死。
        internal const int ET_PIN_ERR_MAX = 0xFF;	    //最大错误码。
        ///////////////////////////////////////////////////
        // enum define
        internal const int ET_VERIFY_USERPIN = 0x00;		//USER PIN
        internal const int ET_VERIFY_SOPIN = 0x01;			    //管理员PIN
        internal const int ET_USER_WRITE_READ = 0x00;			//用户可读可写 2
        internal const int ET_USER_READ_ONLY = 0x01;		    //用户只读，禁止用户写操作， 3
        ///////////////////////////////////////////////////
        // const define
        internal const string CONST_PID = "ffffffff";

        internal const int ET_DOG_SYSSIGNERROR = -2;     //系统签名错误。
        internal const int ET_DOG_SYSERROR = -10;        //系统错误。

        /// <summary>
        /// Strings are marshalled as ANSI, and CheckLock interprets the returned integer against
        /// the codes above.
        /// </summary>
        [DllImport("VlprSecurity.dll", CharSet = CharSet.Ansi)]
        public static extern int LockSingle(string systemsign);

        /// <summary>
        /// 检测安全锁校验结果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool CheckLock(out string message)
        {
            bool result = false;
            //需要运行的系统代码
            string systemsign ="vlpr.sf.4.th"; 
            // message is set to empty only after the native call, and it stays empty on success.
            var i = LockSingle(systemsign);
            message = string.Empty;
            if (i == 0)
            {
                result = true;
            }
            else
            {

                // Cases 1 to 7 match the ET_ constants above by value; negative codes are matched
                // against the two ET_DOG_ constants.
                switch (i)
                {
                    case 0:
                        message = "操作成功！";
                        break;
                    case 1:
                        message = "访问被拒绝，权限不够！";
                        break;
                    case 2:
                        message = "通讯错误，没有打开设备 ！";
                        break;
                    case 3:
                        message = "无效的参数，参数出错 ！";
                        break;
                    case 4:
                        message = "没有设置 PID ！";
                        break;
                    case 5:
                        message = "没有找到加密狗。";
                        break;
                    case 6:
                        message = "硬件错误！";
                        break;
                    case 7:
                        message = "未知错误！";
                        break;
                    case ET_PIN_ERR_MAX:
                        message = "PIN码错误！请核实。";
                        break;
                    case ET_PIN_ERR_LOCKED:
                        message = "PIN码错误！设备已经被锁死。";
                        break;
                    case ET_DOG_SYSERROR:
                        message = "加密狗与当前系统不匹配。";
                        break;
                    case ET_DOG_SYSSIGNERROR:
                        message = "系统签名错误。";
                        break;
                    default:
                        message = "未知代码！";
                        break;
                }
                // Replaces whatever message the switch chose when the code lies strictly between
                // 0xF0 and 0xFF. For example, a return of 0xF3 first reaches the default case,
                // then becomes a message with 3 retries remaining.
                if (i > ET_PIN_ERR_LOCKED && i < ET_PIN_ERR_MAX)
                {
                    message = "PIN码验证错误！剩余重试次数：" + (i - ET_PIN_ERR_LOCKED).ToString();
                }
            }
            return result;
        }
    }


    public class LprVerifyHelper
    {
        /// <summary>
        /// Native code calls this delegate with two strings and an output buffer. Any instance
        /// passed to Vlpr_Verify must stay referenced as long as the native side may still call it,
        /// or the garbage collector can reclaim it.
        /// </summary>
        public delegate int VLPR_ONDES_CALLBACK(string input, string key, IntPtr buffer);

        [DllImport("VlprSecurity.dll", CharSet = CharSet.Ansi)]
        public static extern int LockSingle(string systemsign);

        [DllImport("VlprSecurity.dll")]
        public static extern bool Vlpr_Verify(uint uhi, uint ulo, string systemsign, VLPR_ONDES_CALLBACK ondes);
    }
}
