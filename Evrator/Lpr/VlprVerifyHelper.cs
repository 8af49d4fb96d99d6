/*
 * Declares native VlprSecurity.dll entry points and the callback type they use.
 */
using System;
using System.Runtime.InteropServices;

namespace Evrator.Lpr {
    public class VlprVerifyHelper {
        /// <summary>
        /// A delegate passed to native code must stay referenced while native code may call it.
        /// </summary>
        public delegate int VLPR_ONDES_CALLBACK(string input, string key, IntPtr buffer);
        [DllImport("VlprSecurity.dll", CharSet = CharSet.Ansi, EntryPoint = "LockSingle")]
        public static extern int LockSingle(string systemsign);
        [DllImport("VlprSecurity.dll", EntryPoint = "Vlpr_Verify")]
        public static extern bool Vlpr_Verify(uint uhi, uint ulo, string systemsign, VLPR_ONDES_CALLBACK ondes);
    }
}
