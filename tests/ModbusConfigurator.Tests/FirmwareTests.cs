/*
 * Upgrades firmware against a StandIn built with a hardware version, using temporary files made of
 * a 32-byte header followed by a random body. Each successful upgrade must leave the StandIn's
 * ImagePath holding exactly that body. An upgrade starts either from the menu through the real
 * file dialog, or directly by invoking the form's non-public StartFirmwareUpgrade by reflection.
 * The tests cover success, a hardware mismatch outside and inside the service mode, a missing end
 * acknowledgement and a missing file, and each temporary file is deleted in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using MainForm = ModbusConfigurator.ModbusConfigurator;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// Firmware upgrade through the stand-in's bootloader, and the hardware check with and without the service mode.
    /// </summary>
    public class FirmwareTests
    {
        //32-byte header (version, hardware version), then a body that is not a multiple of 128 bytes
        private static byte[] WriteFirmwareFile(string pPath, string pHardware)
        {
            // 300 bytes is 2 × 128 + 44, so the last block is partial. Seed 7 gives the same body
            // on every run.
            byte[] lBody = new byte[300];
            new Random(7).NextBytes(lBody);
            // The version goes at offset 0 and the hardware name at offset 16; all other header
            // bytes stay zero.
            byte[] lHeader = new byte[32];
            Encoding.ASCII.GetBytes("2.2").CopyTo(lHeader, 0);
            Encoding.ASCII.GetBytes(pHardware).CopyTo(lHeader, 16);
            // Only the body is returned, because the header is not expected in the device image.
            File.WriteAllBytes(pPath, lHeader.Concat(lBody).ToArray());
            return lBody;
        }

        private static void StartUpgrade(AppDriver pApp, string pPath)
        {
            // Invoking the non-public method on the UI thread skips the file dialog and starts the
            // upgrade with the given path.
            MethodInfo lStart = typeof(MainForm).GetMethod("StartFirmwareUpgrade", BindingFlags.NonPublic | BindingFlags.Instance);
            pApp.Ui(() => lStart.Invoke(pApp.Form, new object[] { pPath }));
        }

        [Fact]
        public void Upgrade_SendsTheFileBodyThroughTheBootloader()
        {
            // A GUID in "N" form gives each run its own file name.
            string lPath = Path.Combine(Path.GetTempPath(), "firmware_" + Guid.NewGuid().ToString("N") + ".bin");
            try
            {
                using (StandIn lDevice = new StandIn("HW1"))
                using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
                {
                    byte[] lBody = WriteFirmwareFile(lPath, "HW1");
                    // MenuAsync returns while the file dialog is open. The dialog is read from the
                    // form's non-public mFirmwareDialog field and filled in by ChooseFile.
                    lApp.MenuAsync("Urządzenie", "Aktualizacja firmware'u...");
                    FileDialog lDialog = (FileDialog)typeof(MainForm).GetField("mFirmwareDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lApp.Form);
                    ProjectTests.ChooseFile(lApp, lDialog, lPath);
                    AppDriver.WaitFor(() => Application.OpenForms.OfType<ProgressForm>().FirstOrDefault());
                    // The upgrade status is awaited for up to 30000 ms.
                    lApp.WaitForStatus("Aktualizacja firmware'u zakończona powodzeniem", 30000);
                    // Equality with the body alone shows the 32-byte header was not written to the
                    // image.
                    Assert.Equal(lBody, File.ReadAllBytes(lDevice.ImagePath));
                    // Waits for the progress window to close before the next menu command.
                    AppDriver.WaitUntil(() => !Application.OpenForms.OfType<ProgressForm>().Any());
                    lApp.Menu("Urządzenie", "Informacje o urządzeniu");
                    // The expected version is 2.1, not the 2.2 in the file header.
                    lApp.WaitForStatus("Firmware: 2.1, wersja sprzętu: HW1");
                }
            }
            finally
            {
                File.Delete(lPath);
            }
        }

        [Fact]
        public void Upgrade_ForOtherHardwareIsRefusedOutsideTheServiceModeAndAskedInIt()
        {
            string lPath = Path.Combine(Path.GetTempPath(), "firmware_" + Guid.NewGuid().ToString("N") + ".bin");
            try
            {
                byte[] lBody = WriteFirmwareFile(lPath, "HW2");
                using (StandIn lDevice = new StandIn("HW1"))
                {
                    using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
                    using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.OK))
                    {
                        // An HW2 file sent to an HW1 device in normal mode shows a refusal box,
                        // which is answered OK.
                        StartUpgrade(lApp, lPath);
                        lBoxes.WaitForCount(1);
                        Assert.Equal("Wybrany plik firmware jest przeznaczony do innego urządzenia.", lBoxes.Texts[0]);
                        lApp.WaitForStatus("Aktualizacja firmware'u zakończona niepowodzeniem");
                        // No image file means nothing reached the device.
                        Assert.False(File.Exists(lDevice.ImagePath));
                    }
                    // A second app opens on the same StandIn with "/serwis"; its title must show
                    // the service mode.
                    using (AppDriver lApp = AppDriver.OnPort(lDevice.Link, "/serwis"))
                    using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.Yes))
                    {
                        Assert.EndsWith("TRYB SERWISOWY", lApp.Ui(() => lApp.Form.Text));
                        StartUpgrade(lApp, lPath);
                        lApp.WaitForStatus("Aktualizacja firmware'u zakończona powodzeniem", 30000);
                        // There must be exactly one box: the question about another hardware
                        // version, answered Yes.
                        Assert.Contains("innej wersji sprzętowej", lBoxes.Texts.Single());
                        Assert.Equal(lBody, File.ReadAllBytes(lDevice.ImagePath));
                    }
                }
            }
            finally
            {
                File.Delete(lPath);
            }
        }

        [Fact]
        public void Upgrade_WithoutTheEndAcknowledgementStaysAFailure()
        {
            string lPath = Path.Combine(Path.GetTempPath(), "firmware_" + Guid.NewGuid().ToString("N") + ".bin");
            try
            {
                WriteFirmwareFile(lPath, "HW1");
                using (StandIn lDevice = new StandIn("HW1", "2.1", "--no-end-ack"))
                using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
                {
                    // The StandIn was started with "--no-end-ack".
                    StartUpgrade(lApp, lPath);
                    lApp.WaitForStatus("Aktualizacja firmware'u zakończona niepowodzeniem", 30000);
                    // Rereading the status a second later checks that it still reports failure.
                    System.Threading.Thread.Sleep(1000);
                    Assert.Contains("zakończona niepowodzeniem", lApp.StatusText);
                }
            }
            finally
            {
                File.Delete(lPath);
            }
        }

        [Fact]
        public void Upgrade_FromAnUnreadableFileSaysSo()
        {
            using (StandIn lDevice = new StandIn())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.OK))
            {
                // The GUID name gives a path where no file exists.
                StartUpgrade(lApp, Path.Combine(Path.GetTempPath(), "brak_" + Guid.NewGuid().ToString("N") + ".bin"));
                lBoxes.WaitForCount(1);
                Assert.Equal("Błąd podczas odczytu pliku", lBoxes.Texts[0]);
                lApp.WaitForStatus("Aktualizacja firmware'u zakończona niepowodzeniem");
            }
        }
    }
}
