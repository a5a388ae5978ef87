/*
 * Checks the application's start-up state, its config.ini round trip, the debug window and the
 * about box, each through a fresh AppDriver. The assembly attribute turns off parallel runs for
 * every test class in the assembly. These tests share static settings such as ComSettings and
 * ModulesSettings, and the config.ini file next to the binaries.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModbusConfigurator.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_SelectsMasterAndShowsItsSettingsView()
        {
            using (AppDriver lApp = new AppDriver())
            {
                // On start the tree selects the master node, and the view shown is that node's
                // settings.
                Assert.Equal("Master [8I8O] Adres: 0", lApp.Ui(() => lApp.Tree.SelectedNode.Text));
                Control lView = lApp.CurrentView;
                Assert.Equal(0, lApp.Ui(() => AppDriver.Find<NumericUpDown>(lView, "DeviceAddrNumeric").Value));
                Assert.Equal("8I8O", lApp.Ui(() => AppDriver.Find<ComboBox>(lView, "DeviceTypeComboBox").Text));
                Assert.Equal("Master", lApp.Ui(() => AppDriver.Find<TextBox>(lView, "DeviceDescTextBox").Text));
                // The grid's column headers must match DataGridViewTexts.COLUMN_STRINGS in order.
                Assert.Equal(DataGridViewTexts.COLUMN_STRINGS, lApp.Ui(() => AppDriver.Find<DataGridView>(lView).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray()));
                lApp.WaitForStatus("Gotowy");

                //each image the status animation replaces is released
                PictureBox lStatusImage = lApp.Ui(() => AppDriver.Find<PictureBox>(lApp.Form, "StatusImage"));
                Image lShown = lApp.Ui(() =>
                {
                    lApp.Form.SetStatusBar("Gotowy", StatusDisplayImg.INFO, false);
                    return lStatusImage.Image;
                });
                // The animation swaps in a new image on its own, so the test waits for the change
                // rather than forcing it.
                AppDriver.WaitUntil(() => lApp.Ui(() => lStatusImage.Image != lShown));
                // A disposed System.Drawing image throws ArgumentException when a property is
                // read, which is how the release is detected.
                Assert.Throws<System.ArgumentException>(() => lShown.Width);
            }
        }

        [Fact]
        public void Settings_AreReadFromConfigIniAndWrittenBackOnExit()
        {
            string lIniPath = Path.Combine(AppDriver.BinDir, "config.ini");
            // Only REPLY_TIMEOUT and MAX_MODULES are given; other settings keep their defaults, as
            // the baud rate check shows.
            File.WriteAllText(lIniPath, "[SERIAL]\nREPLY_TIMEOUT=600\n\n[MODULES]\nMAX_MODULES=3\n");
            try
            {
                using (new AppDriver())
                {
                    Assert.Equal(3, ModulesSettings.mMaxModules);
                    Assert.Equal(600, ComSettings.mReplyTimeout);
                    Assert.Equal(DefaultComSettings.mBaudrate, ComSettings.mBaudrate);
                    // This changed value is what the write on exit must put into the file.
                    ComSettings.mBaudrate = 57600;
                }
                string[] lLines = File.ReadAllLines(lIniPath);
                // The saved SERIAL section keeps the key the file already had, then adds BAUDRATE.
                // NUMBER_OF_RETRYS=3 appears among the lines, and the MODULES section ends the
                // file with MAX_MODULES alone.
                Assert.Equal(new[] { "[SERIAL]", "REPLY_TIMEOUT=600", "BAUDRATE=57600" }, lLines.Take(3));
                Assert.Contains("NUMBER_OF_RETRYS=3", lLines);
                Assert.Equal(new[] { "[MODULES]", "MAX_MODULES=3" }, lLines.SkipWhile(l => l != "[MODULES]"));
            }
            finally
            {
                // Deleted even when an assertion fails, so later tests do not start from these
                // values.
                File.Delete(lIniPath);
            }
        }

        [Fact]
        public void DebugWindow_ShowsLoggedLines()
        {
            using (AppDriver lApp = new AppDriver())
            {
                lApp.Menu("Widok", "Okno debugowania");
                Log.AddToDebugLog("wpis testowy");
                // The logged text appears after a prefix that ends in a closing bracket.
                AppDriver.WaitUntil(() => lApp.Ui(() => AppDriver.Find<TextBox>(Log.mDebugForm, "DebugTextBox").Text.Contains("] wpis testowy")));
                Assert.True(lApp.Ui(() => Log.mDebugForm.Visible));
            }
        }

        [Fact]
        public void About_ShowsProgramNameWithVersion()
        {
            using (AppDriver lApp = new AppDriver())
            {
                lApp.Menu("Pomoc", "O programie");
                // The about form is found among the open forms once it becomes visible, since the
                // menu command does not hand it back.
                ProgramInfo lInfo = AppDriver.WaitFor(() => Application.OpenForms.OfType<ProgramInfo>().FirstOrDefault(f => f.Visible));
                Assert.Equal("Program konfiguracyjny automatyki dorberen 2.0.0", lApp.Ui(() => AppDriver.Find<Label>(lInfo, "AppNameLabel").Text));
            }
        }
    }
}
