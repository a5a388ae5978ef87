/*
 * Runs the main form's device commands against a StandIn whose Link is passed to AppDriver.OnPort.
 * Each command is judged by the status text, message boxes, written files and model fields it
 * leaves behind. Every test creates its StandIn first and the app on its link second, so the app
 * is disposed before the device. The configuration test builds its project with
 * ProjectTests.BuildProject, then writes, verifies and reads the configuration back. The last test
 * disposes the StandIn while the app stays open, so each command meets a port that is gone.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// Talking to the device through the real Configurator and Serial, against the device stand-in.
    /// </summary>
    public class DeviceTests
    {
        [Fact]
        public void DeviceInfo_ShowsFirmwareHardwareAndEepromSize()
        {
            // The hardware and firmware versions given here are the ones the expected status text
            // repeats.
            using (StandIn lDevice = new StandIn("HW7", "3.0.1"))
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                // Menu takes item texts from the top-level menu down to the command.
                lApp.Menu("Urządzenie", "Informacje o urządzeniu");
                lApp.WaitForStatus("Firmware: 3.0.1, wersja sprzętu: HW7, EEPROM: 1024 B");
            }
        }

        [Fact]
        public void Configuration_IsWrittenCheckedAndReadBack()
        {
            using (StandIn lDevice = new StandIn())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                // BuildProject leaves output #2 under Przekaźniki. Moving it to number 5 (index 4)
                // leaves the 6RO module with outputs 1, 3 and 5, which is what the read-back tree
                // below must show.
                ProjectTests.BuildProject(lApp);
                lApp.Select("Wyjście #2", "Przekaźniki");
                ProjectTests.Edit<ComboBox>(lApp, "OutputNumberComboBox", c => c.SelectedIndex = 4);
                lApp.Menu("Urządzenie", "Zapisz konfigurację do urządzenia");
                lApp.WaitForStatus("Zapis konfiguracji zakończony powodzeniem");
                // The descriptions file is polled rather than read once. Output_2 is the key of
                // Syrena, output #3, whose mOutputNumber is the zero-based 2.
                AppDriver.WaitUntil(() => File.Exists(IniFile.mIoDescriptionsPath) && File.ReadAllText(IniFile.mIoDescriptionsPath).Contains("Output_2=Syrena"));
                Assert.Contains("Module_-1=Czujniki", File.ReadAllText(IniFile.mIoDescriptionsPath));

                // Verification right after the write must match. Changing only the module
                // description then makes it differ, so descriptions are part of what is compared.
                lApp.Menu("Urządzenie", "Sprawdź konfigurację urządzenia");
                lApp.WaitForStatus("Konfiguracja urządzenia zgodna z projektem");
                lApp.Select("Czujniki");
                ProjectTests.Edit<TextBox>(lApp, "DeviceDescTextBox", t => t.Text = "Czujniki ruchu");
                lApp.Menu("Urządzenie", "Sprawdź konfigurację urządzenia");
                lApp.WaitForStatus("Konfiguracja urządzenia różni się od projektu");

                // Clearing the changes flag on the UI thread stops "Nowy projekt" from showing its
                // save prompt, so the project is simply emptied before the read.
                lApp.Ui(() => lApp.Form.mDidChanges = false);
                lApp.Menu("Plik", "Nowy projekt");
                lApp.Menu("Urządzenie", "Odczytaj konfigurację z urządzenia");
                lApp.WaitForStatus("Odczyt konfiguracji zakończony powodzeniem");
                // The tree is polled until it has its seven nodes before the texts are compared.
                AppDriver.WaitUntil(() => ProjectTests.NodeTexts(lApp).Length == 7);
                // Read-back nodes carry default names without descriptions. Of the project's
                // inputs, only input 2 of module 2, the one Syrena's event uses, is expected back.
                Assert.Equal(new[]
                {
                    "Master [8I8O] Adres: 0",
                    "Moduł [6RO] Adres: 1", "  Wyjście #1", "  Wyjście #3", "  Wyjście #5",
                    "Moduł [8I8O] Adres: 2", "  Wejście #2"
                }, ProjectTests.NodeTexts(lApp));
                // mDeviceView[1] is the 6RO module at address 1, and mOutputs[2] is its output #3,
                // the former Syrena.
                Output lOutput = lApp.Form.mDeviceView[1].mDevice.mOutputs[2];
                Assert.Equal(new uint[] { 15, 300 }, new[] { lOutput.mActivationDelay, lOutput.mActivationTime });
                Assert.True(lOutput.mReactToDWANumber[2] && lOutput.mEventActive[0]);
                // The event source comes back as address 2 and zero-based input 1, that is input
                // #2. The DWA 3 trigger type is the same 1 << 2 that ProjectTests expects after
                // BuildProject.
                Assert.Equal(new byte[] { 2, 1, 1 << 2 }, new[] { lOutput.mEventReactionDevAddr[0], lOutput.mEventReactionInputNo[0], lOutput.mDWATriggerType[2] });
                // GetConfigStruct runs on the UI thread through Ui, which hands the struct back.
                // Its mDWA3 flag must agree with mReactToDWANumber[2].
                Structures.OutputConfig lConfig = lApp.Ui(() =>
                {
                    Structures.OutputConfig lRead;
                    lApp.Form.mDeviceView[1].mDevice.mOutputsView[2].GetConfigStruct(out lRead);
                    return lRead;
                });
                Assert.Equal(1, lConfig.mReactToDWA.mDWA3);
                lApp.Select("Wyjście #3", "Moduł [6RO]");
                // The event input combo holds InputView items. Without the read-back description,
                // the item shows "Wejście #2" instead of "Czujka #2".
                Assert.Equal("Wejście #2", lApp.Ui(() => ((InputView)ProjectTests.View<ComboBox>(lApp, "FirstEventInputComboBox").SelectedItem).FullInputDesc));
            }
        }

        [Fact]
        public void Reset_IsAcknowledged()
        {
            using (StandIn lDevice = new StandIn())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                lApp.Menu("Urządzenie", "Resetuj urządzenie");
                lApp.WaitForStatus("Urządzenie potwierdziło reset");
            }
        }

        [Fact]
        public void Speed_IsSetOnTheDeviceAndUsedFromThenOn()
        {
            using (StandIn lDevice = new StandIn())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                lApp.Menu("Urządzenie", "Prędkość transmisji", "57600");
                lApp.WaitForStatus("Ustawienie prędkości transmisji zakończone powodzeniem");
                // Both the static ComSettings value and the BaudRate of the port the configurator
                // holds must change, so later commands use the new speed.
                Assert.Equal(57600, ComSettings.mBaudrate);
                Assert.Equal(57600, lApp.Form.GetConfigurator().GetSerial().CommPort.BaudRate);
            }
        }

        [Fact]
        public void ModbusParameters_WrittenAreReadBack()
        {
            using (StandIn lDevice = new StandIn())
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            {
                lApp.Menu("Urządzenie", "Parametry Modbus...");
                // WaitFor polls until a visible ConfigForm exists and returns it.
                ConfigForm lForm = AppDriver.WaitFor(() => Application.OpenForms.OfType<ConfigForm>().FirstOrDefault(f => f.Visible));
                NumericUpDown lAddress = lApp.Ui(() => AppDriver.Find<NumericUpDown>(lForm, "AddressNumeric"));
                // Clicks the control named pButton + "Button" on the UI thread, then waits for the
                // matching read or write success status, so each click finishes before the next
                // step.
                Action<string> lClick = pButton =>
                {
                    lApp.Ui(() => AppDriver.Find<Button>(lForm, pButton + "Button").PerformClick());
                    lApp.WaitForStatus((pButton == "Read" ? "Odczyt" : "Zapis") + " parametrów Modbus zakończony powodzeniem");
                };
                lClick("Read");
                lApp.Ui(() =>
                {
                    //adres wpisany bez Enter
                    lAddress.Text = "7";
                    // Stop bits index 1 and parity index 2 must come back as the texts "2" and
                    // "Parzysta" in the check below.
                    AppDriver.Find<ComboBox>(lForm, "BaudrateComboBox").SelectedItem = "19200";
                    AppDriver.Find<ComboBox>(lForm, "StopBitsComboBox").SelectedIndex = 1;
                    AppDriver.Find<ComboBox>(lForm, "ParityComboBox").SelectedIndex = 2;
                });
                lClick("Write");
                // Setting the combos to other values means only the next read can restore the
                // written ones.
                lApp.Ui(() =>
                {
                    AppDriver.Find<ComboBox>(lForm, "BaudrateComboBox").SelectedItem = "9600";
                    AppDriver.Find<ComboBox>(lForm, "StopBitsComboBox").SelectedIndex = 0;
                    AppDriver.Find<ComboBox>(lForm, "ParityComboBox").SelectedIndex = 0;
                });
                lClick("Read");
                // NumericUpDown.Value is decimal, hence 7m. The address 7 was only typed as text
                // before the write.
                Assert.Equal(new object[] { 7m, "19200", "2", "Parzysta" }, lApp.Ui(() => new object[]
                {
                    lAddress.Value,
                    AppDriver.Find<ComboBox>(lForm, "BaudrateComboBox").Text,
                    AppDriver.Find<ComboBox>(lForm, "StopBitsComboBox").Text,
                    AppDriver.Find<ComboBox>(lForm, "ParityComboBox").Text
                }));
                // Writes 5 as typed text, then types 8 without writing. The read must replace both
                // Value and the uncommitted Text with 5.
                lApp.Ui(() => lAddress.Text = "5");
                lClick("Write");
                lApp.Ui(() => lAddress.Text = "8");
                lClick("Read");
                Assert.Equal(new object[] { 5m, "5" }, lApp.Ui(() => new object[] { lAddress.Value, lAddress.Text }));
            }
        }

        [Fact]
        public void WithoutTheDevice_EachCommandSaysItFailed()
        {
            // This StandIn is outside a using block because it is disposed by hand after the app
            // has opened on its link.
            StandIn lDevice = new StandIn();
            using (AppDriver lApp = AppDriver.OnPort(lDevice.Link))
            using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.OK))
            {
                lDevice.Dispose();
                // Each row holds the expected status first and the menu path after it.
                string[][] lCommands =
                {
                    new[] { "Brak odpowiedzi urządzenia", "Urządzenie", "Informacje o urządzeniu" },
                    new[] { "Wysyłanie do urządzenia zakończone niepowodzeniem", "Urządzenie", "Zapisz konfigurację do urządzenia" },
                    new[] { "Odczyt konfiguracji zakończony niepowodzeniem", "Urządzenie", "Odczytaj konfigurację z urządzenia" },
                    new[] { "Brak odpowiedzi urządzenia", "Urządzenie", "Sprawdź konfigurację urządzenia" },
                    new[] { "Urządzenie nie potwierdziło resetu", "Urządzenie", "Resetuj urządzenie" },
                    new[] { "Wysyłanie do urządzenia zakończone niepowodzeniem", "Urządzenie", "Prędkość transmisji", "9600" }
                };
                for (int i = 0; i < lCommands.Length; i++)
                {
                    lApp.Menu(lCommands[i].Skip(1).ToArray());
                    // lBoxes spans all commands, so its count grows by one per command and
                    // Texts[i] belongs to this command.
                    lBoxes.WaitForCount(i + 1);
                    // Every command shows the same port message box before its own failure status.
                    Assert.Equal("Port COM zajęty lub nie istnieje", lBoxes.Texts[i]);
                    lApp.WaitForStatus(lCommands[i][0]);
                }
            }
        }
    }
}
