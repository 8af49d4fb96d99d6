using System;
using System.Drawing;

namespace Evrator.Lpr
{
    /// <summary>
    /// The plain view used when a caller gives none: it has no video window, so no live stream is
    /// opened, and it keeps the status text.
    /// </summary>
    public class LprView : ILprView
    {
        public string Status { get; set; }

        public Image Image { get; set; }

        public IVideoDevInfo VideoDevInfo { get; private set; }

        public IntPtr VideoWndHandle { get { return IntPtr.Zero; } }

        public void SetDeviceInfo(IVideoDevInfo devInfo)
        {
            VideoDevInfo = devInfo;
        }
    }
}
