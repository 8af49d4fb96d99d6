/*
 * Base class for device managers. It keeps a dictionary of open video devices keyed by their
 * device info, offers lookup, close and clear over that dictionary, and turns a device's capture
 * events into vehicle events that carry the device info. Subclasses create the devices and may
 * override SDK init, uninit and Cleanup, which runs from DisposeUnManagedResources.
 */
using System;
using System.Linq;

using System.Collections.Generic;



namespace Evrator.Lpr
{
    public abstract class LprMgr : Age.Core.Disposable, ILprMgr
    {
        public abstract IVideoDevice CreateVideoDevice(IVideoDevInfo devinfo, ILprView view);

        /// <summary>
        /// 应用视频识别引擎类
        /// </summary>
        public virtual ILprEngine LprEngine { get; }

        public event EventHandler<LprVehicleEventArgs> OnLprVehicle;


        //获取：只读
        public List<IVideoDevice> VideoDevices
        {
            // Returns a new list built from the dictionary values, so changes to that list do not
            // affect the registered devices.
            get { return _videoDevices.Values.ToList(); }
        }
        public virtual int InitSdk()
        {
            return 0;
        }

        public virtual int UninitSdk()
        {
            return 0;
        }

        /// <summary>
        /// 清理退出时的资源
        /// </summary>
        protected virtual void Cleanup()
        {
        }
        /// <summary>
        /// 清理非托管资源
        /// </summary>
        protected override void DisposeUnManagedResources()
        {
            Cleanup();
        }


        /// <summary>
        /// 清理视频捕捉设备
        /// </summary>
        public void ClearVideoDevices()
        {
            // Closes only the devices that report IsOpened, then removes every entry, open or not.
            if (_videoDevices.Any())
            {
                foreach (var item in _videoDevices)
                {
                    if (item.Value.IsOpened)
                    {
                        item.Value.Close();
                    }
                }
                _videoDevices.Clear();
            }
        }


        /// <summary>
        /// Event handler that raises a capture again as OnLprVehicle, adding the sending device's
        /// DevInfo; it does nothing if the sender is not an IVideoDevice or if nobody has
        /// subscribed.
        /// </summary>
        protected void NewPlateProxy(object sender, CaptureEventArgs e)
        {
            if (sender is IVideoDevice)
            {
                var vd = sender as IVideoDevice;
                if (OnLprVehicle != null)
                {
                    OnLprVehicle(sender, new LprVehicleEventArgs(vd.DevInfo, e.PlateInfo));
                }
            }
        }

        public virtual void CloseVideoDevice(IVideoDevice video)
        {
            if (_videoDevices.ContainsKey(video.DevInfo))
            {
                video.Close();
                _videoDevices.Remove(video.DevInfo);
            }
        }

        public virtual void CloseVideoDevice(IVideoDevInfo devinfo)
        {
            if (_videoDevices.ContainsKey(devinfo))
            {
                _videoDevices[devinfo].Close();
                _videoDevices.Remove(devinfo);
            }
        }

        public virtual IVideoDevice GetVideoDevice(IVideoDevInfo devinfo)
        {
            if (_videoDevices.ContainsKey(devinfo))
            {
                return _videoDevices[devinfo];
            }
            return null;
        }

        public virtual IVideoDevice GetVideoDeviceByIp(string ip)
        {
            var result = _videoDevices.Values.FirstOrDefault(m => m.DevInfo != null && m.DevInfo.Ip == ip);
            return result;
        }

        /// <summary>
        /// Lookups use the key type's equality; VideoDevInfo does not override Equals, so for it
        /// only the same instance matches.
        /// </summary>
        protected Dictionary<IVideoDevInfo, IVideoDevice> _videoDevices = new Dictionary<IVideoDevInfo, IVideoDevice>();
    }
}
