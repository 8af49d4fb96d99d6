/*
 * Connects this camera family to the generic LprMgr. It supplies the engine identity and wraps the
 * SDK's global init and teardown. It also creates opened ThVideoDevice instances, which report
 * plates through the base class's NewPlateProxy.
 */
using System;

namespace Evrator.Lpr
{
    public class ThLprMgr : LprMgr
    {
        public override ILprEngine LprEngine { get; } = new ThEngine();

        public event EventHandler<ErrorMessageEventArgs> OnErrorMessage;

        private string snapshotPath;
        public string SnapshotPath
        {
            get { return snapshotPath; }
            set
            {
                if (snapshotPath != value)
                {
                    snapshotPath = value;
                }
            }
        }

        public ThLprMgr()
        {
            // Snapshots default to the process's current directory at the time of construction.
            SnapshotPath = Environment.CurrentDirectory;
        }

        public override int InitSdk()
        {
            // Both SDK wrappers return 0 whatever the native call does.
            ThSdk.NetClientSdkInit(10);
            return 0;
        }

        public override int UninitSdk()
        {
            ThSdk.NetClientSdkUnInit();
            return 0;
        }

        protected override void Cleanup()
        {
        }

        public override IVideoDevice CreateVideoDevice(IVideoDevInfo devinfo, ILprView view)
        {
            var device = new ThVideoDevice(this);

            // NewPlateProxy becomes the device's OnCaptured handler, so plate results flow back
            // through this manager.
            device.Open(devinfo, view, NewPlateProxy);

            // A device that failed to open is neither registered nor returned, and the caller gets
            // null.
            if (device.IsOpened)
            {
                device.LprMgr = this;
                _videoDevices.Add(devinfo, device);

                return device;
            }
            return null;
        }
    }
}
