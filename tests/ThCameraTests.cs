/*
 * Exercises the plugin keyed ThKey through the static LprManager: engine discovery, opening and
 * closing devices, plate events, capture, gate and stream control, white lists and the serial
 * channel. The base constructor initialises the manager and queues three plates, and the base
 * Dispose closes every device and uninitialises the manager. Effects that only show as text
 * printed by the native side are captured with StandardOutput and compared. The Lpr collection
 * runs these tests one at a time with the Vz tests, which use the same static manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Evrator.Lpr;
using Evrator.Shell;
using Xunit;

namespace Evrator.Tests
{
    [Collection("Lpr")]
    public class ThCameraTests : LprTestBase
    {
        /// <summary>
        /// The comma-separated plates reach the camera side through the CAMERA_PLATES variable, in
        /// this order.
        /// </summary>
        public ThCameraTests() : base("京A12345,A0123,粤-C1234")
        {
        }

        [Fact]
        public void LprManagerFindsBothPluginsInLprs()
        {
            // Both sides are ordered, so the check does not depend on the order in which the
            // plugins load.
            Assert.Equal(new[] { ThKey, VzKey }.OrderBy(m => m), LprManager.LprEngines.Select(m => m.KeyGuid).OrderBy(m => m));
            Assert.Equal(new[] { ThKey, VzKey }.OrderBy(m => m), LprManager.LprMgrs.Select(m => m.LprEngine.KeyGuid).OrderBy(m => m));
            Assert.Equal("铁虎2.0", LprManager.LprEngines.Single(m => m.KeyGuid == ThKey).Caption);
        }

        [Fact]
        public void CamerasConnectOnlyWhileTheSdkIsInitialised()
        {
            // While uninitialised, opening returns null instead of a device. Initialising again
            // restores it.
            LprManager.LprsUnInit();
            Assert.Null(Open(ThKey));

            LprManager.LprsInit();
            Assert.NotNull(Open(ThKey));
        }

        [Fact]
        public void CreateVideoDeviceOpensLooksUpAndCloses()
        {
            var view = new LprView();
            var info = new VideoDevInfo(ThKey, "入口", "127.0.0.1");
            var device = LprManager.CreateVideoDevice(info, view);

            Assert.True(device.IsOpened);
            // An empty status means the open wrote no error to the view.
            Assert.Equal("", view.Status);
            Assert.Contains(device, LprManager.VideoDevices);
            Assert.Same(device, LprManager.GetVideoDevice(info));
            Assert.Same(device, LprManager.GetVideoDeviceByIp("127.0.0.1"));

            // Closing stops the device and drops it from VideoDevices, so a lookup by IP returns
            // null.
            LprManager.CloseVideoDevice(device);
            Assert.False(device.IsOpened);
            Assert.Empty(LprManager.VideoDevices);
            Assert.Null(LprManager.GetVideoDeviceByIp("127.0.0.1"));

            var other = Open(ThKey, ip: "127.0.0.2");
            // ClearVideoDevices closes every open device as well as emptying the list.
            LprManager.ClearVideoDevices();
            Assert.False(other.IsOpened);
            Assert.Empty(LprManager.VideoDevices);

            // An empty IP gives no device.
            Assert.Null(Open(ThKey, ip: ""));

            // A refused login leaves no session behind.
            var refused = new LprView();
            // An empty username is refused: CreateVideoDevice returns null and puts the failure
            // text in the view's Status.
            Assert.Null(LprManager.CreateVideoDevice(new VideoDevInfo(ThKey, "入口", "127.0.0.1", username: ""), refused));
            Assert.Equal("登陆摄像机失败", refused.Status);
        }

        [Fact]
        public void OnLprVehicleIsRaisedOnceForEachPlateTheCameraSees()
        {
            var vehicles = new List<LprVehicleEventArgs>();
            // Events may arrive on another thread, so adds to the list are locked.
            EventHandler<LprVehicleEventArgs> handler = (sender, e) => { lock (vehicles) vehicles.Add(e); };
            Manager(ThKey).OnLprVehicle += handler;
            try
            {
                var device = Open(ThKey);
                // Opening starts plate reporting, and the sleep gives the three queued plates time
                // to arrive.
                Thread.Sleep(1500);

                // The dash is removed and a 0 in second place is read as O.
                Assert.Equal(new[] { "京A12345", "AO123", "粤C1234" }, vehicles.Select(m => m.Vehicle.PlateText));
                // Every event carries the same DevInfo instance the device was opened with.
                Assert.All(vehicles, m => Assert.Same(device.DevInfo, m.VideoDevInfo));
                Assert.Equal(LPR_RESULT_TYPE.LPR_RESULT_REALTIME, vehicles[0].Vehicle.ResultType);
            }
            finally
            {
                // Unsubscribing in finally keeps this handler off the shared manager for later
                // tests.
                Manager(ThKey).OnLprVehicle -= handler;
            }
        }

        [Fact]
        public void CaptureToReturnsTheForcedPlateAndCreateSnapshotWritesAJpeg()
        {
            var device = Open(ThKey);
            var file = Path.GetTempFileName();
            var hasPlate = false;
            var plate = new LPR_PlateInfo();

            // CaptureTo returns the first queued plate and sets hasPlate.
            Assert.True(device.CaptureTo(file, ref hasPlate, ref plate));
            Assert.True(hasPlate);
            Assert.Equal("京A12345", plate.PlateText);

            // Capture triggers the camera too: it reports the next plate, so the one after comes back.
            device.Capture();
            Thread.Sleep(300);
            // The Capture used up the second plate, so this CaptureTo gets the third.
            Assert.True(device.CaptureTo(file, ref hasPlate, ref plate));
            Assert.Equal("粤C1234", plate.PlateText);

            // With no CaptureTo waiting, the plate of a Capture is a captured vehicle.
            Thread.Sleep(1000);
            // After the pause, a Capture raises OnCaptured, and the queue has wrapped round to the
            // first plate.
            var captured = new List<string>();
            device.OnCaptured += (sender, e) => { lock (captured) captured.Add(e.PlateInfo.PlateText); };
            device.Capture();
            Thread.Sleep(300);
            Assert.Equal(new[] { "京A12345" }, captured);

            // A real camera's picture is larger than a few kilobytes.
            Assert.True(device.CreateSnapshot(file));
            using (var image = Image.FromFile(file))
            {
                // The snapshot written here is 8 pixels wide, and Image.FromFile must still read
                // it as a valid picture.
                Assert.Equal(8, image.Width);
            }
            File.Delete(file);
        }

        [Fact]
        public void GateAndBiggerViewReachTheCamera()
        {
            var device = Open(ThKey, new WindowView());

            var output = StandardOutput.Capture(() =>
            {
                // Of the seven gate calls, only OpenGate(1, false) returns 1. The barrier lines
                // they print are checked below.
                Assert.Equal(0, device.OpenGateAuto(1));
                Assert.Equal(0, device.OpenGateAuto(0));
                Assert.Equal(0, device.OpenGate(1, true));
                Assert.Equal(1, device.OpenGate(1, false));
                Assert.Equal(0, device.OpenGate(0, true));
                // GateExecute is found by name on the device's concrete type and invoked through
                // reflection.
                Assert.Equal(true, device.GetType().GetMethod("GateExecute").Invoke(device, new object[] { true, 0 }));
                Assert.Equal(true, device.GetType().GetMethod("GateExecute").Invoke(device, new object[] { false, 0 }));
                // OpenBigger opens the stream in the given window. CloseBigger opens it again in
                // the view's own window, the 0x10 handle WindowView returns.
                device.OpenBigger(new IntPtr(0x20));
                device.CloseBigger();
            });

            // Splitting on newlines with empty entries removed keeps the trailing newline from
            // counting as a line.
            Assert.Equal(new[]
            {
                "[clientsdk] barrier open on 127.0.0.1",
                "[clientsdk] barrier close on 127.0.0.1",
                "[clientsdk] barrier open on 127.0.0.1",
                "[clientsdk] barrier open on 127.0.0.1",
                "[clientsdk] barrier open on 127.0.0.1",
                "[clientsdk] barrier close on 127.0.0.1",
                "[clientsdk] stream of 127.0.0.1 opened in window 0x20",
                "[clientsdk] stream of 127.0.0.1 opened in window 0x10"
            }, output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void UpdateWhiteListSendsEveryNoteWithTheProgressWindow()
        {
            var device = Open(ThKey);
            // DateTime.MinValue is accepted as a start, and only the end times appear in the
            // printed list.
            var notes = Notes(new WhiteNote("京A12345", DateTime.MinValue, new DateTime(2027, 1, 2, 3, 4, 5)),
                              new WhiteNote("沪B67890", DateTime.Now, new DateTime(2028, 6, 7, 8, 9, 10)));
            var result = false;

            // The update sends an empty list first and then the full one, as the two expected
            // lines show.
            var output = StandardOutput.Capture(() => result = device.UpdateWhiteList(notes));

            Assert.True(result);
            Assert.Contains("[clientsdk] white list on 127.0.0.1, 0 entries\n", output);
            Assert.Contains("[clientsdk] white list on 127.0.0.1, 2 entries; 京A12345 until 2027-01-02 03:04:05; 沪B67890 until 2028-06-07 08:09:10\n", output);
            // The progress message is read from the static ProgressService after the update
            // returns.
            Assert.Equal("控制器用户权限下发完成。", ProgressService.Message);

            // Deleting one plate sends the rest of the camera's list back.
            output = StandardOutput.Capture(() => result = (bool)device.GetType().GetMethod("WhiteListDeleteVehicle").Invoke(device, new object[] { "京A12345" }));
            // Deleting 京A12345 through reflection returns true.
            Assert.True(result);
            Assert.Equal("[clientsdk] white list on 127.0.0.1, 1 entries; 沪B67890 until 2028-06-07 08:09:10\n", output);

            // A plate too long for the camera's 24 bytes: nothing is sent, and the update fails.
            output = StandardOutput.Capture(() => result = device.UpdateWhiteList(Notes(new WhiteNote("京A12345京B67890京C11111", DateTime.Now, DateTime.Now))));
            // The update returns false, and the empty output shows the SDK was never called.
            Assert.False(result);
            Assert.Equal("", output);
        }

        [Fact]
        public void AlphaSendGoesOverTheSerialChannel()
        {
            var device = Open(ThKey);

            var output = StandardOutput.Capture(() =>
            {
                Assert.True(device.AlphaSend("A京"));
                Assert.True(device.AlphaSend(new byte[] { 0x04, 0x31, 0x0D }));
            });

            // The string goes out as its UTF-8 bytes and the array unchanged, both on serial
            // channel 0, printed in lower-case hex.
            Assert.Equal("[clientsdk] serial 0 on 127.0.0.1: 41 e4 ba ac\n[clientsdk] serial 0 on 127.0.0.1: 04 31 0d\n", output);
        }

        [Fact]
        public void TheLicenceDongleIsNotFound()
        {
            string message;
            // Both checks return false and report the missing dongle through the out message.
            Assert.False(LprSecurity.CheckLock(out message));
            Assert.Equal("没有找到加密狗。", message);
            Assert.False(VlprSecurity.CheckLock(out message));
            Assert.Equal("没有找到加密狗。", message);
        }
    }
}
