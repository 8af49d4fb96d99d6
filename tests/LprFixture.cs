using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evrator.Lpr;
using Xunit;

namespace Evrator.Tests
{
    [CollectionDefinition("Lpr")]
    public class LprCollection
    {
    }

    /// <summary>
    /// A view with a video window of its own, so that the camera opens its live stream in it.
    /// </summary>
    public class WindowView : ILprView
    {
        public string Status { get; set; }

        public Image Image { get; set; }

        public IVideoDevInfo VideoDevInfo { get; private set; }

        public IntPtr VideoWndHandle { get { return new IntPtr(0x10); } }

        public void SetDeviceInfo(IVideoDevInfo devInfo)
        {
            VideoDevInfo = devInfo;
        }
    }

    /// <summary>
    /// Each camera test starts with the SDKs initialised and the given plates in front of the
    /// camera, and ends with every camera closed.
    /// </summary>
    public abstract class LprTestBase : IDisposable
    {
        public static readonly Guid ThKey = Guid.Parse("67932202-624E-4D3F-A67B-CEE4B104D889");
        public static readonly Guid VzKey = Guid.Parse("F17BBCA6-C30E-4750-BEC5-E109D6876664");

        protected LprTestBase(string plates)
        {
            Environment.SetEnvironmentVariable("CAMERA_PLATES", plates);
            LprManager.LprsInit();
        }

        protected static ILprMgr Manager(Guid key)
        {
            return LprManager.LprMgrs.Single(m => m.LprEngine.KeyGuid == key);
        }

        protected static IVideoDevice Open(Guid key, ILprView view = null, string ip = "127.0.0.1")
        {
            return LprManager.CreateVideoDevice(new VideoDevInfo(key, "camera", ip), view ?? new LprView());
        }

        protected static IList<IWhiteNote> Notes(params WhiteNote[] notes)
        {
            return notes.Cast<IWhiteNote>().ToList();
        }

        public void Dispose()
        {
            LprManager.ClearVideoDevices();
            LprManager.LprsUnInit();
        }
    }
}
