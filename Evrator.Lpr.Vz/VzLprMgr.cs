/*
 * Manager for this camera family that wraps SDK startup and shutdown, and turns device
 * descriptions into opened video devices. InitSdk must run before any device is created, and
 * UninitSdk runs after the devices are done. CreateVideoDevice passes the manager's NewPlateProxy
 * as the capture handler. It keeps a device in _videoDevices, keyed by its description, only when
 * the device reports IsOpened.
 */
using System;

namespace Evrator.Lpr
{
    public class VzLprMgr : LprMgr
    {

        public override ILprEngine LprEngine { get; } = new VzEngine();


        public event EventHandler<ErrorMessageEventArgs> OnErrorMessage;
        

        private string snapshotPath;
        public string SnapshotPath
        {
            get { return snapshotPath; }
            set { if (snapshotPath != value) { snapshotPath = value; } }
        }
        public VzLprMgr()
        {
            // Snapshot output defaults to the process's working directory at construction time.
            SnapshotPath = Environment.CurrentDirectory;
        }

        #region LprMgr 成员

        /// <summary>
        /// Returns 0 no matter what the SDK setup call does.
        /// </summary>
        public override int InitSdk()
        {
            VzClientSdk.VzLPRClient_Setup();
            return 0;
        }

        public override int UninitSdk()
        {
            VzClientSdk.VzLPRClient_Cleanup();
            return 0;
        }

        protected override void Cleanup()
        {
        }

        public override IVideoDevice CreateVideoDevice( IVideoDevInfo devinfo, ILprView view)
        {


            VzVideoDevice video = new VzVideoDevice();
            // Open routes every plate result of this device to NewPlateProxy. A failed open leaves
            // IsOpened false instead of throwing.
            video.Open(devinfo, view,NewPlateProxy);

            // Only opened devices get a back-reference to this manager and are registered. Callers
            // get null otherwise, so they must check for it.
            if (video.IsOpened)
            {
                video.LprMgr = this;
                _videoDevices.Add(devinfo, video);
                return video;
            }
            return null;
        }


        #endregion
    }
}
