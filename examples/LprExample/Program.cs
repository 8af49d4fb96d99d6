/*
 * Runs one check of a plate-recognition engine against one camera, printing each step's result on
 * the console. Main hands Run to BoolMessage.Try and prints its Success and Message; the exit code
 * is 0 when Success is true and 1 otherwise. Run initialises LprManager and picks the engine named
 * by the first argument. It hooks every manager's vehicle event and opens the camera at the second
 * argument's IP with a plain LprView. It then exercises capture, snapshot, gate, text, white list
 * and lookup by IP, closes the device and uninitialises the manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Evrator.Core;
using Evrator.Core.Extensions;
using Evrator.Lpr;

namespace LprExample
{
    /// <summary>
    /// LprExample &lt;engine&gt; &lt;camera IP&gt; [white-list plate ...]: the caller's part of the
    /// Evrator LPR library, each result on one line.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            var run = new BoolMessage();
            run.Try(() => Run(args));
            Console.WriteLine("Success: {0}", run.Success);
            Console.WriteLine("Message: {0}", run.Message);
            return run.Success ? 0 : 1;
        }

        static void Run(string[] args)
        {
            var assembly = Assembly.GetExecutingAssembly();
            Console.WriteLine("{0} {1}", assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Title), assembly.GetApplicationMetaInfo(ApplicationMetaInfo.Version));
            // The engine and the IP are required; any further arguments become white-list plates.
            if (args.Length < 2)
                throw new KnownException("用法：LprExample <engine> <camera IP> [white-list plate ...]");

            LprManager.LprsInit();
            var engines = LprManager.LprEngines.ToList();
            engines.ForEach(m => Console.WriteLine("Engine: {0} ({1}) {2}", m.Caption, m.Explain, m.KeyGuid));
            Guid key;
            // The first argument matches an engine whose KeyGuid equals it, if it parses as a
            // GUID, or whose Caption equals it. For example, "VZ" fails TryParse and is compared
            // by caption only.
            var engine = engines.FirstOrDefault(m => (Guid.TryParse(args[0], out key) && m.KeyGuid == key) || m.Caption == args[0]);
            if (engine == null)
                throw new KnownException("未知的识别引擎：" + args[0]);

            // Subscribed before the camera is opened, so any vehicle reported from here on is
            // printed, with the camera's IP taken from the event.
            LprManager.LprMgrs.ForEach(m => m.OnLprVehicle += (sender, e) =>
                Console.WriteLine("Vehicle: {0} colour {1} at {2:yyyy-MM-dd HH:mm:ss} from {3}", e.Vehicle.PlateText, e.Vehicle.PlateColor, e.Vehicle.TriggerTime, e.VideoDevInfo.Ip));

            var view = new LprView();
            var device = LprManager.CreateVideoDevice(new VideoDevInfo(engine.KeyGuid, engine.Caption, args[1]), view);
            // Status is printed before the null check, so its text shows whether the camera opened
            // or not.
            Console.WriteLine("Status: {0}", view.Status);
            if (device == null)
                throw new KnownException("摄像机未打开：" + view.Status);

            Thread.Sleep(1500);
            var capture = Path.Combine(Path.GetTempPath(), "LprExample-capture.jpg");
            var snapshot = Path.Combine(Path.GetTempPath(), "LprExample-snapshot.jpg");
            var hasPlate = false;
            var plate = new LPR_PlateInfo();
            // hasPlate and plate are filled through ref; the plate text is printed only when
            // hasPlate is true, otherwise "-".
            Console.WriteLine("CaptureTo {0}: {1}, plate {2}", capture, device.CaptureTo(capture, ref hasPlate, ref plate), hasPlate ? plate.PlateText : "-");
            Console.WriteLine("CreateSnapshot {0}: {1}", snapshot, device.CreateSnapshot(snapshot));

            Console.WriteLine("OpenGateAuto: {0}", device.OpenGateAuto(1));
            Console.WriteLine("AlphaSend: {0}", device.AlphaSend("欢迎光临"));
            // Each extra argument becomes a note valid from now for one year. With no extras the
            // list is empty, and UpdateWhiteList is still called with it.
            var notes = args.Skip(2).Select(m => (IWhiteNote)new WhiteNote(m, DateTime.Now, DateTime.Now.AddYears(1))).ToList();
            Console.WriteLine("UpdateWhiteList ({0}): {1}", notes.Count, device.UpdateWhiteList(notes));

            // Compares references: true only if the manager returns the very device object opened
            // above.
            Console.WriteLine("GetVideoDeviceByIp: {0}", LprManager.GetVideoDeviceByIp(args[1]) == device);
            LprManager.CloseVideoDevice(device);
            Console.WriteLine("Closed: {0}", !device.IsOpened);
            // Uninitialises only after the device is closed.
            LprManager.LprsUnInit();
        }
    }
}
