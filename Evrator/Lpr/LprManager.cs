/*
 * Lazily creates one shared LprManager that loads ILprMgr and ILprEngine plugins from matching
 * assemblies, then offers static helpers that work across the loaded managers. Device lookups ask
 * each manager in turn and return the first match. Creation picks the manager whose engine key
 * matches the device info. Init, uninit and clear apply to every manager.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Evrator.Shell;

namespace Evrator.Lpr
{
    /// <summary>
    /// Lpr Manager
    /// </summary>
    public class LprManager
    {
        /// <summary>
        /// Shared instance created on first access to LprMgrs or LprEngines; both getters compose
        /// the plugin lists while it is still null.
        /// </summary>
        protected static LprManager instance;
        /// <summary>
        /// Patterns：插件加载机制()
        /// <see cref="Evrator.Shell"/>
        /// </summary>
        [ImportMany]
        protected List<ILprMgr> lprMgrs { get; set; }

        /// <summary>
        /// Filled during composition with every exported ILprEngine, next to lprMgrs.
        /// </summary>
        [ImportMany]
        protected List<ILprEngine> lprEngines { get; set; }


        public static List<ILprMgr> LprMgrs
        {
            get
            {
                if (LprManager.instance == null)
                {
                    LprManager.instance = new LprManager();
                    LprManager.instance.ComposePartsSelf("Lprs", "Evrator.Lpr.*.dll");
                }
                return LprManager.instance.lprMgrs;
            }
        }

        /// <summary>
        /// 获取所有识别引擎对象
        /// </summary>
        public static IEnumerable<ILprEngine> LprEngines
        {
            // Because this getter is an iterator, the lazy creation below runs only when
            // enumeration starts, not when the property is read.
            get
            {
                if (LprManager.instance == null)
                {
                    instance = new LprManager();
                    instance.ComposePartsSelf("Lprs", "Evrator.Lpr.*.dll");
                }
                foreach (var item in instance.lprEngines)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// self  设备初始化
        /// </summary>
        public static void LprsInit()
        {
            // Calls InitSdk on each loaded manager in list order and discards the returned codes.
            LprMgrs.ForEach(k => k.InitSdk());
        }

        /// <summary>
        /// self 设备反初始化
        /// </summary>
        public static void LprsUnInit()
        {
            LprMgrs.ForEach(k => k.UninitSdk());
        }

        /// <summary>
        /// 获取所有视频设备对象
        /// </summary>
        public static IEnumerable<IVideoDevice> VideoDevices
        {
            get
            {
                foreach (var item in LprMgrs)
                {
                    foreach (var vd in item.VideoDevices)
                    {
                        yield return vd;
                    }
                }
            }
        }

        public static IVideoDevice CreateVideoDevice(IVideoDevInfo devinfo, ILprView view)
        {
            // Chooses the first manager whose engine KeyGuid equals devinfo.Key; if none matches,
            // the method returns null and creates no device.
            var m = LprMgrs.FirstOrDefault(k => k.LprEngine.KeyGuid == devinfo.Key);
            return m != null ? m.CreateVideoDevice(devinfo, view) : null;
        }

        public static IVideoDevice GetVideoDeviceByIp(string ip)
        {
            foreach (var item in LprMgrs)
            {
                var vd = item.GetVideoDeviceByIp(ip);
                if (vd != null)
                    return vd;
            }
            return null;
        }

        public static IVideoDevice GetVideoDevice(IVideoDevInfo devinfo)
        {
            foreach (var item in LprMgrs)
            {
                var vd = item.GetVideoDevice(devinfo);
                if (vd != null)
                    return vd;
            }
            return null;
        }

        public static void CloseVideoDevice(IVideoDevice video)
        {
            // Hands the close to the manager that owns the device, which finds the device by its
            // DevInfo.
            video.LprMgr.CloseVideoDevice(video.DevInfo);
        }

        public static void ClearVideoDevices()
        {
            foreach (var item in LprMgrs)
            {
                item.ClearVideoDevices();
            }
        }

    }
}
