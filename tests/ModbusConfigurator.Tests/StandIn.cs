/*
 * Starts dam_device.py under python3, passing a link name, hardware, firmware, a per-instance
 * image file path and extra options. The constructor returns only once the script has created the
 * link, waiting at most 10 seconds. The script is found by walking up the directory tree from
 * AppDriver.BinDir. Dispose kills the process, waits for it to exit, then deletes the link and the
 * image file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// Runs the device stand-in, stubs/dam_device.py, on a pseudo-terminal linked as a /dev/ttyUSB name of its own.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private static int sCounter;
        public readonly string Link;
        public readonly string ImagePath = Path.Combine(Path.GetTempPath(), "dam_image_" + Guid.NewGuid().ToString("N") + ".bin");
        private readonly Process mProcess;

        public StandIn(string pHardware = "HW1", string pFirmware = "2.1", string pOptions = "")
        {
            // Names are counted from /dev/ttyUSB91, in a separate range from RawDevice's
            // numbering.
            Link = "/dev/ttyUSB" + (90 + Interlocked.Increment(ref sCounter));
            string lRoot = AppDriver.BinDir;
            // If no parent directory holds the script, GetDirectoryName eventually returns null
            // and Path.Combine throws.
            while (!File.Exists(Path.Combine(lRoot, "stubs", "dam_device.py")))
            {
                lRoot = Path.GetDirectoryName(lRoot);
            }
            ProcessStartInfo lStart = new ProcessStartInfo("python3",
                string.Format("{0} --link {1} --hardware {2} --firmware {3} --image {4} {5}",
                              Path.Combine(lRoot, "stubs", "dam_device.py"), Link, pHardware, pFirmware, ImagePath, pOptions));
            lStart.UseShellExecute = false;
            lStart.RedirectStandardOutput = true;
            mProcess = Process.Start(lStart);
            AppDriver.WaitUntil(() => File.Exists(Link), 10000);
        }

        public void Dispose()
        {
            mProcess.Kill();
            mProcess.WaitForExit();
            File.Delete(Link);
            File.Delete(ImagePath);
        }
    }
}
