/*
 * Exercises the plugin keyed VzKey through LprManager, with one plate queued by the base class.
 * Because this camera never calls back on its own, Report builds a TH_PlateResult by reflection
 * and calls the device's non-public OnPlateResult directly. That lets the tests drive plate
 * filtering, forced results and CaptureTo. Native output is captured with StandardOutput and
 * compared line by line. The Lpr collection runs these tests one at a time with the TH tests,
 * which share the static manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Evrator.Lpr;
using Evrator.Shell;
using Xunit;

namespace Evrator.Tests
{
    [Collection("Lpr")]
    public class VzCameraTests : LprTestBase
    {
        public VzCameraTests() : base("京A12345")
        {
        }

        /// <summary>
        /// Calls the device's plate callback as the camera would, with one TH_PlateResult: the
        /// authorisation refused, the camera itself never gets the callback.
        /// </summary>
        private static void Report(IVideoDevice device, string plate, int direction, uint resultType)
        {
            // The SDK's nested types are looked up by name in the plugin's assembly.
            var assembly = device.GetType().Assembly;
            var resultStruct = assembly.GetType("Evrator.Lpr.VzClientSdk+TH_PlateResult");
            var resultEnum = assembly.GetType("Evrator.Lpr.VzClientSdk+VZ_LPRC_RESULT_TYPE");
            var result = Activator.CreateInstance(resultStruct);
            resultStruct.GetField("license").SetValue(result, new char[16]);
            resultStruct.GetField("nDirection").SetValue(result, direction);
            var pResult = Marshal.AllocHGlobal(Marshal.SizeOf(resultStruct));
            try
            {
                Marshal.StructureToPtr(result, pResult, false);
                var text = Encoding.Default.GetBytes(plate + "\0");
                // The NUL-terminated plate bytes, in Encoding.Default, overwrite the start of the
                // marshalled block.
                Marshal.Copy(text, 0, pResult, text.Length);
                // resultType is converted to the SDK's result-type enum. The other arguments are
                // fixed, with the pointers left null.
                device.GetType().GetMethod("OnPlateResult", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(device, new object[] { 1, IntPtr.Zero, pResult, 1u, Enum.ToObject(resultEnum, resultType), IntPtr.Zero, IntPtr.Zero });
            }
            finally
            {
                // The block is freed even if the callback throws.
                Marshal.FreeHGlobal(pResult);
            }
        }

        [Fact]
        public void CreateVideoDeviceOpensButTheCameraIsNotAuthorised()
        {
            var view = new LprView();
            var device = Open(VzKey, view);

            Assert.True(device.IsOpened);
            // The view reports the failed authorisation, yet the device still counts as opened and
            // is found by its IP.
            Assert.Equal("相机认证失败", view.Status);
            Assert.Same(device, LprManager.GetVideoDeviceByIp("127.0.0.1"));
            // Before InitAlphaPort is called, AlphaSend returns false. The offline test shows it
            // succeeding afterwards.
            Assert.False(device.AlphaSend("A"));

            LprManager.CloseVideoDevice(device);
            Assert.False(device.IsOpened);
            Assert.Empty(LprManager.VideoDevices);
        }

        [Fact]
        public void OpenGateAutoOpensTheOutputThenReleasesIt()
        {
            var device = Open(VzKey);

            var output = StandardOutput.Capture(() =>
            {
                // OpenGateAuto sets output 1 high and back to 0 after 100 ms, and both lines print
                // inside the capture. OpenGate with true only sets output 2 high.
                Assert.Equal(1, device.OpenGateAuto(1, 100));
                Assert.Equal(1, device.OpenGate(2, true));
            });

            Assert.Equal("[VzClientSdk] 127.0.0.1: I/O output 1 set to 1\n[VzClientSdk] 127.0.0.1: I/O output 1 set to 0\n" +
                         "[VzClientSdk] 127.0.0.1: I/O output 2 set to 1\n", output);
        }

        [Fact]
        public void UpdateWhiteListSendsARowForEachNote()
        {
            var device = Open(VzKey);
            // A MinValue start becomes ten days before today. Only the date part is compared, so
            // the time of day cannot fail the test.
            var tenDaysBack = DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd");
            var notes = Notes(new WhiteNote("沪B67890", new DateTime(2026, 1, 2, 3, 4, 5), new DateTime(2027, 1, 2, 3, 4, 5)),
                              new WhiteNote("京A12345", DateTime.MinValue, new DateTime(2028, 6, 7, 8, 9, 10)));
            var result = false;

            var output = StandardOutput.Capture(() => result = device.UpdateWhiteList(notes));

            Assert.True(result);
            var lines = output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Three lines: one to clear the list, then one row for each note.
            Assert.Equal(3, lines.Length);
            Assert.Equal("[VzClientSdk] 127.0.0.1: white list cleared", lines[0]);
            // The second note in the list is the first row written.
            Assert.StartsWith("[VzClientSdk] 127.0.0.1: white list row 京A12345 from " + tenDaysBack, lines[1]);
            Assert.EndsWith(" until 2028-06-07 08:09:10", lines[1]);
            Assert.Equal("[VzClientSdk] 127.0.0.1: white list row 沪B67890 from 2026-01-02 03:04:05 until 2027-01-02 03:04:05", lines[2]);
            // ProgressService.Value counts the two rows sent.
            Assert.Equal(2, ProgressService.Value);
            Assert.Equal("控制器用户权限下发完成。", ProgressService.Message);

            LprManager.CloseVideoDevice(device);
            // Once the device is closed, the update returns false.
            Assert.False(device.UpdateWhiteList(notes));
        }

        [Fact]
        public void OfflineSerialPortAndSnapshotsAsTheHostCallsThem()
        {
            var device = Open(VzKey);
            var hasPlate = false;
            var plate = new LPR_PlateInfo();

            var output = StandardOutput.Capture(() =>
            {
                // SetOffline turns the offline check on and then off, and each call prints one
                // line.
                Assert.True(device.SetOffline(true));
                Assert.True(device.SetOffline(false));
                Assert.True(device.InitAlphaPort());
                Assert.True(device.AlphaSend("A京"));
                Assert.True(device.AlphaSend(new byte[] { 0x04, 0x0D }));
            });

            Assert.Equal("[VzClientSdk] 127.0.0.1: offline check on\n[VzClientSdk] 127.0.0.1: offline check off\n" +
                         "[VzClientSdk] 127.0.0.1: serial 0: 41 e4 ba ac\n[VzClientSdk] 127.0.0.1: serial 0: 04 0d\n", output);
            // No live view: nothing to take a picture of.
            Assert.False(device.CreateSnapshot("unused.jpg"));
            // CaptureTo also fails without a live view and leaves hasPlate false.
            Assert.False(device.CaptureTo("unused.jpg", ref hasPlate, ref plate));
            Assert.False(hasPlate);
        }

        [Fact]
        public async Task PlateResultsFollowTheCameraRules()
        {
            var device = Open(VzKey);
            var vehicles = new List<string>();
            EventHandler<LprVehicleEventArgs> handler = (sender, e) => vehicles.Add(e.Vehicle.PlateText);
            Manager(VzKey).OnLprVehicle += handler;
            try
            {
                // The dash is removed, a 0 in second place is read as O; no direction is dropped.
                Report(device, "粤-00123", 1, 0);
                // Direction 0 drops 京A12345. Direction 3 with result type 4 still passes, and the
                // one-character X is kept.
                Report(device, "京A12345", 0, 0);
                Report(device, "京B12345", 3, 4);
                Report(device, "X", 1, 0);
                // No wait is needed here, because the handler has already run for each accepted
                // report when Report returns.
                Assert.Equal(new[] { "粤O0123", "京B12345", "X" }, vehicles);

                // A forced result goes only to the CaptureTo that waits for it.
                var hasPlate = false;
                var plate = new LPR_PlateInfo();
                // CaptureTo blocks until a forced result arrives, so it runs on a worker thread.
                // The sleep lets it start waiting first.
                var capture = Task.Run(() => device.CaptureTo("unused.jpg", ref hasPlate, ref plate));
                Thread.Sleep(300);
                // Result type 2 is the forced-trigger kind, as the ResultType check below
                // confirms.
                Report(device, "沪C55555", 1, 2);
                Assert.True(await capture);
                Assert.Equal("沪C55555", plate.PlateText);
                Assert.Equal(LPR_RESULT_TYPE.LPR_RESULT_FORCE_TRIGGER, plate.ResultType);
                // While CaptureTo was waiting, the forced result did not raise OnLprVehicle.
                Assert.Equal(3, vehicles.Count);

                // With no CaptureTo waiting, the forced result of a Capture is a captured vehicle.
                Report(device, "沪D66666", 1, 2);
                // With no CaptureTo waiting, the forced result raises OnLprVehicle.
                Assert.Equal("沪D66666", vehicles.Last());

                // Also after a CaptureTo that got no plate.
                Assert.False(device.CaptureTo("unused.jpg", ref hasPlate, ref plate));
                // A CaptureTo that returned false without a plate does not hold on to later forced
                // results.
                Report(device, "沪E77777", 1, 2);
                Assert.Equal("沪E77777", vehicles.Last());
            }
            finally
            {
                // Unsubscribing in finally keeps this handler off the shared manager.
                Manager(VzKey).OnLprVehicle -= handler;
            }
        }
    }
}
