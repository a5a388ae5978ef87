/*
 * Drives the main form without a device through the tree's context menu, the main menus and named
 * view controls. It checks tree texts, model fields, the system view grid and save/open round
 * trips. View, Edit, NodeTexts, BuildProject, SyrenaOutput and ChooseFile are shared helpers;
 * DeviceTests and FirmwareTests use some of them too. Control work goes through AppDriver.Ui to
 * run on the form's thread. Modal prompts and dialogs are met with MenuAsync or ContextAsync,
 * together with a MessageBoxAnswerer or ChooseFile. ChooseFile reaches the file dialogs through
 * reflection on non-public fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// The module tree, its views, the system view, save and open, driven through the main form's menus and the tree's context menu.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// Takes the control named pName, of type T, from the view the form is currently showing
        /// for the selected node.
        /// </summary>
        internal static T View<T>(AppDriver pApp, string pName) where T : Control
        {
            Control lView = pApp.CurrentView;
            return pApp.Ui(() => AppDriver.Find<T>(lView, pName));
        }

        /// <summary>
        /// Finds the control, then applies pEdit on the UI thread, so the control's own handlers
        /// react as they would to a user.
        /// </summary>
        internal static void Edit<T>(AppDriver pApp, string pName, Action<T> pEdit) where T : Control
        {
            T lControl = View<T>(pApp, pName);
            pApp.Ui(() => pEdit(lControl));
        }

        /// <summary>
        /// Flattens two tree levels: each top node, followed by its children indented by two
        /// spaces. Master with one input gives "Master [8I8O] Adres: 0", "  Wejście #1"; deeper
        /// levels are not listed.
        /// </summary>
        internal static string[] NodeTexts(AppDriver pApp)
        {
            return pApp.Ui(() => pApp.Tree.Nodes.Cast<TreeNode>()
                .SelectMany(n => new[] { n.Text }.Concat(n.Nodes.Cast<TreeNode>().Select(c => "  " + c.Text))).ToArray());
        }

        //Master with input 1, module 1 (6RO) whose output 3 reacts to input 2 of module 2 (8I8O), DWA groups and times set
        internal static void BuildProject(AppDriver pApp)
        {
            // Context with node texts acts on that node; without them, it acts on the current
            // selection, which after an add is the new node. The two modules get addresses 1 and
            // 2.
            pApp.Context("Dodaj wejście", "Master");
            pApp.Context("Dodaj moduł");
            pApp.Context("Dodaj moduł");
            // The first module still has no description, so it is named by its full default text.
            pApp.Select("Moduł [8I8O] Adres: 1");
            Edit<ComboBox>(pApp, "DeviceTypeComboBox", c => c.SelectedItem = "6RO");
            Edit<TextBox>(pApp, "DeviceDescTextBox", t => t.Text = "Przekaźniki");
            pApp.Select("Moduł [8I8O] Adres: 2");
            Edit<TextBox>(pApp, "DeviceDescTextBox", t => t.Text = "Czujniki");
            pApp.Context("Dodaj wejście");
            // The second add on Czujniki takes the first free number, 2, and that input becomes
            // "Czujka".
            pApp.Context("Dodaj wejście");
            Edit<TextBox>(pApp, "InputDescTextBox", t => t.Text = "Czujka");
            pApp.Context("Dodaj wyjście", "Przekaźniki");
            pApp.Context("Dodaj wyjście");
            // The third output added is #3, which becomes Syrena.
            pApp.Context("Dodaj wyjście");
            Edit<TextBox>(pApp, "OutputDescTextBox", t => t.Text = "Syrena");
            Edit<NumericUpDown>(pApp, "OutputActivationDelayNumeric", n => n.Value = 15);
            Edit<NumericUpDown>(pApp, "OutputActivationTimeNumeric", n => n.Value = 300);
            Edit<CheckBox>(pApp, "DWACheckBox3", c => c.Checked = true);
            Edit<ComboBox>(pApp, "DWADisableTriggerType3", c => c.SelectedIndex = 0);
            Edit<CheckBox>(pApp, "FirstEvCheckBox", c => c.Checked = true);
            // The event source combo holds tree nodes, so the Czujniki node itself is selected.
            Edit<ComboBox>(pApp, "FirstEventSourceComboBox", c => c.SelectedItem = pApp.Node("Czujniki"));
            // Index 1 is the second input of Czujniki, "Czujka #2", stored as zero-based input
            // number 1.
            Edit<ComboBox>(pApp, "FirstEventInputComboBox", c => c.SelectedIndex = 1);
        }

        internal static Output SyrenaOutput(AppDriver pApp)
        {
            // Skips null slots in mDeviceView and finds the module by its description; mOutputs[2]
            // is output #3.
            return pApp.Form.mDeviceView.First(d => d != null && d.mDevice.mDevDesc == "Przekaźniki").mDevice.mOutputs[2];
        }

        [Fact]
        public void ModulesInputsOutputs_AreAddedWithViewsAndShownInSystemView()
        {
            using (AppDriver lApp = new AppDriver())
            {
                BuildProject(lApp);
                Assert.Equal(new[]
                {
                    "Master [8I8O] Adres: 0", "  Wejście #1",
                    "Przekaźniki [6RO] Adres: 1", "  Wyjście #1", "  Wyjście #2", "  Syrena #3",
                    "Czujniki [8I8O] Adres: 2", "  Wejście #1", "  Czujka #2"
                }, NodeTexts(lApp));
                Output lOutput = SyrenaOutput(lApp);
                // Output #3 has the zero-based mOutputNumber 2. Likewise, DWACheckBox3 maps to
                // index 2, and the first event to index 0.
                Assert.Equal(2, lOutput.mOutputNumber);
                Assert.Equal(new uint[] { 15, 300 }, new[] { lOutput.mActivationDelay, lOutput.mActivationTime });
                Assert.True(lOutput.mReactToDWANumber[2]);
                Assert.Equal(1 << 2, lOutput.mDWATriggerType[2]);
                Assert.True(lOutput.mEventActive[0]);
                Assert.Equal(new byte[] { 2, 1 }, new[] { lOutput.mEventReactionDevAddr[0], lOutput.mEventReactionInputNo[0] });
                Assert.True(lApp.Form.mDidChanges);

                // The tab picked on output #1 must still be picked when another output's view is
                // shown.
                lApp.Select("Wyjście #1", "Przekaźniki");
                Edit<TabControl>(lApp, "mTabControl", t => t.SelectedIndex = 1);
                lApp.Select("Syrena", "Przekaźniki");
                Assert.Equal(1, View<TabControl>(lApp, "mTabControl").SelectedIndex);

                // The system view has one row per tree node in tree order, 9 here. A module row
                // leaves its first three cells after the name empty.
                lApp.Menu("Widok", "Widok systemu");
                DataGridView lGrid = lApp.Ui(() => AppDriver.Find<DataGridView>(lApp.CurrentView));
                string[][] lRows = lApp.Ui(() => lGrid.Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value.ToString()).ToArray()).ToArray());
                Assert.Equal(9, lRows.Length);
                Assert.Equal(new[] { "Przekaźniki [6RO] Adres: 1", "", "", "" }, lRows[2]);
                Assert.Equal(new[] { " ", "O", "3", "Syrena" }, lRows[5]);
                Assert.Equal(new[] { " ", "I", "2", "Czujka" }, lRows[8]);
                // Other columns are looked up by their header names.
                Assert.Equal("✔", lApp.Ui(() => lGrid.Rows[5].Cells["DWA 3"].Value));
                Assert.Equal("300", lApp.Ui(() => lGrid.Rows[5].Cells["Czas załączenia"].Value));
            }
        }

        [Fact]
        public void NewProject_AsksToSaveChangesAndLeavesOnlyTheMaster()
        {
            string lPath = Path.Combine(Path.GetTempPath(), "projekt_" + Guid.NewGuid().ToString("N") + ".dam");
            try
            {
                using (AppDriver lApp = new AppDriver())
                {
                    lApp.Context("Dodaj moduł", "Master");
                    // The save prompt is answered Yes both times. The first time the save dialog
                    // is cancelled, which also cancels the new project: the tree keeps its 2 nodes
                    // and the changes flag stays set. The second time a path is given, so the file
                    // is written before the project is replaced.
                    using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.Yes))
                    {
                        // MenuAsync is used because the prompt and the dialog are modal.
                        lApp.MenuAsync("Plik", "Nowy projekt");
                        lBoxes.WaitForCount(1);
                        Assert.Contains("niezapisane zmiany", lBoxes.Texts[0]);
                        ChooseFile(lApp, "mSaveProjectDialog", null);
                        Assert.Equal(2, NodeTexts(lApp).Length);
                        Assert.True(lApp.Form.mDidChanges);

                        lApp.MenuAsync("Plik", "Nowy projekt");
                        lBoxes.WaitForCount(2);
                        ChooseFile(lApp, "mSaveProjectDialog", lPath);
                        lApp.WaitForStatus("Utworzono nowy projekt");
                        Assert.True(File.Exists(lPath));
                    }
                    lApp.Context("Dodaj moduł", "Master");
                    // Answering No discards the changes; the new project holds only the Master,
                    // which is selected, counted once in mModulesCount and unchanged.
                    using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.No))
                    {
                        lApp.MenuAsync("Plik", "Nowy projekt");
                        lBoxes.WaitForCount(1);
                    }
                    AppDriver.WaitUntil(() => NodeTexts(lApp).Length == 1);
                    Assert.Equal("Master [8I8O] Adres: 0", lApp.Ui(() => lApp.Tree.SelectedNode.Text));
                    Assert.Equal(1, lApp.Form.mModulesCount);
                    Assert.False(lApp.Form.mDidChanges);
                }
            }
            finally
            {
                File.Delete(lPath);
            }
        }

        [Fact]
        public void AddModule_TakesTheFirstFreeAddressUpToMaxModules()
        {
            // A config.ini next to the binaries caps the modules at 3; it is deleted in a finally
            // block.
            string lIniPath = Path.Combine(AppDriver.BinDir, "config.ini");
            File.WriteAllText(lIniPath, "[MODULES]\nMAX_MODULES=3\n");
            try
            {
                using (AppDriver lApp = new AppDriver())
                {
                    lApp.Context("Dodaj moduł", "Master");
                    lApp.Context("Dodaj moduł");
                    lApp.Select("Moduł [8I8O] Adres: 1");
                    // Modules sit at 1 and 2. Moving the first to 7 frees address 1, which the
                    // next add takes; the tree then lists 0, 1, 2, 7.
                    Edit<NumericUpDown>(lApp, "DeviceAddrNumeric", n => n.Value = 7);
                    lApp.Context("Dodaj moduł");
                    Assert.Equal(new[] { "Master [8I8O] Adres: 0", "Moduł [8I8O] Adres: 1", "Moduł [8I8O] Adres: 2", "Moduł [8I8O] Adres: 7" }, NodeTexts(lApp));
                    // With the Master and three modules present, a further add is refused with the
                    // limit in the status, and the tree keeps 4 nodes.
                    lApp.Context("Dodaj moduł");
                    lApp.WaitForStatus("osiągnięto maksymalną liczbę modułów (3)");
                    Assert.Equal(4, NodeTexts(lApp).Length);
                }
            }
            finally
            {
                File.Delete(lIniPath);
            }
        }

        [Fact]
        public void EditModule_AddressConflictDescriptionAndTypeChangeAfterConfirmation()
        {
            using (AppDriver lApp = new AppDriver())
            {
                lApp.Context("Dodaj moduł", "Master");
                lApp.Context("Dodaj moduł");
                // The new module gets address 2. Setting it to 1, which the first module holds,
                // raises the balloon that is read from the non-public mNotificationToolTip.
                Edit<NumericUpDown>(lApp, "DeviceAddrNumeric", n => n.Value = 1);
                ToolTip lBalloon = (ToolTip)typeof(DeviceView).GetField("mNotificationToolTip", BindingFlags.NonPublic | BindingFlags.Instance)
                                                               .GetValue(lApp.Form.mDeviceView[2]);
                Assert.Equal("Błędny adres modułu", lBalloon.ToolTipTitle);
                Edit<NumericUpDown>(lApp, "DeviceAddrNumeric", n => n.Value = 5);
                Edit<TextBox>(lApp, "DeviceDescTextBox", t => t.Text = "Zasilacz");
                // Node text follows "description [type] Adres: address".
                Assert.Equal("Zasilacz [8I8O] Adres: 5", lApp.Ui(() => lApp.Tree.SelectedNode.Text));

                lApp.Context("Dodaj wyjście");
                lApp.Select("Zasilacz");
                using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.No))
                {
                    // A module that has an output asks before changing type; No keeps 8I8O and the
                    // output node.
                    Edit<ComboBox>(lApp, "DeviceTypeComboBox", c => c.SelectedItem = "6RO");
                    Assert.Contains("Zmiana rodzaju modułu", lBoxes.Texts.Single());
                }
                Assert.Equal("8I8O", View<ComboBox>(lApp, "DeviceTypeComboBox").Text);
                Assert.Equal(1, lApp.Ui(() => lApp.Node("Zasilacz").Nodes.Count));
                using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.Yes))
                {
                    // Yes applies 16RO, removes the output and gives the module 16 output views.
                    Edit<ComboBox>(lApp, "DeviceTypeComboBox", c => c.SelectedItem = "16RO");
                }
                Assert.Equal("Zasilacz [16RO] Adres: 5", lApp.Ui(() => lApp.Node("Zasilacz").Text));
                Assert.Equal(0, lApp.Ui(() => lApp.Node("Zasilacz").Nodes.Count));
                Assert.Equal(16, lApp.Form.mDeviceView[2].mDevice.mOutputsView.Length);
            }
        }

        [Fact]
        public void Swa_NeedsMasterInput8FreeAndEnablesOutputReactions()
        {
            using (AppDriver lApp = new AppDriver())
            {
                lApp.Context("Dodaj wejście", "Master");
                // Index 7 moves the Master's input to number 8.
                Edit<ComboBox>(lApp, "InputNumberComboBox", c => c.SelectedIndex = 7);
                lApp.Select("Master");
                using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.OK))
                {
                    // While input 8 is taken, enabling SWA shows a box and leaves the checkbox
                    // unchecked.
                    Edit<CheckBox>(lApp, "EnableSWACheckBox", c => c.Checked = true);
                    Assert.Contains("zwolnienia wejścia 8", lBoxes.Texts.Single());
                }
                Assert.False(View<CheckBox>(lApp, "EnableSWACheckBox").Checked);

                lApp.Select("Wejście #8", "Master");
                Edit<ComboBox>(lApp, "InputNumberComboBox", c => c.SelectedIndex = 0);
                lApp.Select("Master");
                Edit<CheckBox>(lApp, "EnableSWACheckBox", c => c.Checked = true);
                // Input 1 exists, so six adds take 2 to 7. The seventh is refused because input 8
                // is held for SWA, leaving 7 inputs.
                for (int i = 0; i < 7; i++)
                {
                    lApp.Context("Dodaj wejście", "Master");
                }
                lApp.WaitForStatus("wejście 8 modułu Master jest zajęte przez współpracę z SWA");
                Assert.Equal(7, lApp.Ui(() => lApp.Node("Master").Nodes.Count));

                lApp.Context("Dodaj wyjście", "Master");
                Edit<CheckBox>(lApp, "Alarm3Enabled", c => c.Checked = true);
                Edit<ComboBox>(lApp, "Alarm3Reaction", c => c.SelectedIndex = 1);
                OutputView lOutputView = lApp.Form.mDeviceView[0].mDevice.mOutputsView[0];
                // StoreFormDataInStruct copies the form into mOutput on the UI thread. The alarm 3
                // reaction then sets both index 3 and index 18 + 3 of mReactToSWA.
                lApp.Ui(() => lOutputView.StoreFormDataInStruct());
                Assert.True(lOutputView.mOutput.mReactToSWA[3]);
                Assert.True(lOutputView.mOutput.mReactToSWA[18 + 3]);
            }
        }

        [Fact]
        public void EditInput_NumberTakenIsRefusedAndFreeNumberRenamesTheNode()
        {
            using (AppDriver lApp = new AppDriver())
            {
                lApp.Context("Dodaj wejście", "Master");
                lApp.Context("Dodaj wejście");
                using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.OK))
                {
                    // Index 0 is number 1, which input #1 holds; the box refuses it and the combo
                    // stays at index 1, number 2.
                    Edit<ComboBox>(lApp, "InputNumberComboBox", c => c.SelectedIndex = 0);
                    Assert.Contains("Wejście o numerze 1 jest już zajęte", lBoxes.Texts.Single());
                }
                Assert.Equal(1, View<ComboBox>(lApp, "InputNumberComboBox").SelectedIndex);
                // Index 4 renumbers the input to #5. The model then keeps it in mInputs[4], and
                // slot 1 becomes null.
                Edit<ComboBox>(lApp, "InputNumberComboBox", c => c.SelectedIndex = 4);
                Edit<TextBox>(lApp, "InputDescTextBox", t => t.Text = "Czujka");
                Assert.Equal(new[] { "Master [8I8O] Adres: 0", "  Wejście #1", "  Czujka #5" }, NodeTexts(lApp));
                Device lMaster = lApp.Form.mDeviceView[0].mDevice;
                Assert.Equal("Czujka", lMaster.mInputs[4].mInputDesc);
                Assert.Null(lMaster.mInputs[1]);

                //an address label in an input's description leaves the tree sortable
                Edit<TextBox>(lApp, "InputDescTextBox", t => t.Text = "Czujka Adres: 5");
                // The new input takes the freed number 2, is selected, and sorts before #5.
                lApp.Context("Dodaj wejście", "Master");
                Assert.Equal(new[] { "Master [8I8O] Adres: 0", "  Wejście #1", "  Wejście #2", "  Czujka Adres: 5 #5" }, NodeTexts(lApp));
                Assert.Equal("Wejście #2", lApp.Ui(() => lApp.Tree.SelectedNode.Text));
            }
        }

        [Fact]
        public void Delete_InputUsedByAnEventAsksAndSwitchesTheEventOff()
        {
            using (AppDriver lApp = new AppDriver())
            {
                BuildProject(lApp);
                using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.No))
                {
                    // Czujka is the source of Syrena's first event, so deleting it asks first; No
                    // keeps the node and the event.
                    lApp.ContextAsync("Usuń", "Czujka", "Czujniki");
                    lBoxes.WaitForCount(1);
                    Assert.Contains("używane przez zdarzenia wyjść", lBoxes.Texts[0]);
                }
                AppDriver.WaitUntil(() => lApp.Ui(() => lApp.Tree.SelectedNode.Text) == "Czujka #2");
                Assert.True(SyrenaOutput(lApp).mEventActive[0]);

                using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.Yes))
                {
                    // Yes removes the input, turns the event off and empties slot 1, so a new
                    // input on Czujniki takes number 2 again.
                    lApp.ContextAsync("Usuń", "Czujka", "Czujniki");
                    lBoxes.WaitForCount(1);
                }
                AppDriver.WaitUntil(() => lApp.Node("Czujka", "Czujniki") == null);
                Assert.False(SyrenaOutput(lApp).mEventActive[0]);
                Assert.Null(lApp.Form.mDeviceView[2].mDevice.mInputs[1]);
                lApp.Context("Dodaj wejście", "Czujniki");
                Assert.Equal("Wejście #2", lApp.Ui(() => lApp.Tree.SelectedNode.Text));
            }
        }

        [Fact]
        public void Delete_OutputFreesItsNumberAndModuleButNotTheMaster()
        {
            using (AppDriver lApp = new AppDriver())
            {
                BuildProject(lApp);
                // Deleting output #1 frees number 1 for the next output added to that module.
                lApp.Context("Usuń", "Wyjście #1", "Przekaźniki");
                lApp.WaitForStatus("Usunięto wyjście");
                Assert.Null(lApp.Node("Wyjście #1", "Przekaźniki"));
                lApp.Context("Dodaj wyjście", "Przekaźniki");
                Assert.Equal("Wyjście #1", lApp.Ui(() => lApp.Tree.SelectedNode.Text));

                lApp.Context("Usuń", "Czujniki");
                lApp.WaitForStatus("Usunięto moduł");
                Assert.Null(lApp.Node("Czujniki"));
                // After Czujniki is deleted, the Master and Przekaźniki are counted.
                Assert.Equal(2, lApp.Form.mModulesCount);
                // The Master is refused with a status and stays in the tree.
                lApp.Context("Usuń", "Master");
                lApp.WaitForStatus("Nie można usunąć modułu Master");
                Assert.NotNull(lApp.Node("Master"));
            }
        }

        private static void ChooseFile(AppDriver pApp, string pDialogField, string pPath)
        {
            // The project dialogs are non-public static fields of ProjectManager, read by name.
            ChooseFile(pApp, (FileDialog)typeof(ProjectManager).GetField(pDialogField, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), pPath);
        }

        /// <summary>Types the path into the open file dialog and clicks its open/save button; a null path clicks Cancel.</summary>
        internal static void ChooseFile(AppDriver pApp, FileDialog lDialog, string pPath)
        {
            // The dialog's window is read from CommonDialog's non-public "form" field, so its
            // visibility can be watched.
            Form lDialogForm = (Form)typeof(CommonDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lDialog);
            // Waits until the dialog is shown, since it opens after a MenuAsync call returns.
            AppDriver.WaitUntil(() => pApp.Ui(() => lDialogForm.Visible));
            pApp.Ui(() =>
            {
                // With a path, the name is typed into the file name box and the open/save button
                // pressed; with null, Cancel is pressed.
                if (pPath != null)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lDialog)).Text = pPath;
                }
                ((Button)typeof(FileDialog).GetField(pPath != null ? "openSaveButton" : "cancelButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lDialog)).PerformClick();
            });
            // Waits for the dialog to close, so the action it started has begun.
            AppDriver.WaitUntil(() => pApp.Ui(() => !lDialogForm.Visible));
        }

        private static void SaveAndReopen(AppDriver pApp, string pPath)
        {
            pApp.MenuAsync("Plik", "Zapisz projekt...");
            ChooseFile(pApp, "mSaveProjectDialog", pPath);
            pApp.WaitForStatus("Zapis do pliku zakończony powodzeniem");
            // After a save the changes flag is clear, so "Nowy projekt" needs no prompt and a
            // plain Menu call does.
            Assert.False(pApp.Form.mDidChanges);

            pApp.Menu("Plik", "Nowy projekt");
            AppDriver.WaitUntil(() => NodeTexts(pApp).Length == 1);
            // The tree is emptied to the Master first, so everything checked after the open comes
            // from the file.
            pApp.MenuAsync("Plik", "Otwórz projekt...");
            ChooseFile(pApp, "mLoadProjectDialog", pPath);
            pApp.WaitForStatus("Odczyt projektu zakończony powodzeniem");
        }

        [Fact]
        public void SaveAndOpen_GiveBackTheSameProject()
        {
            string lPath = Path.Combine(Path.GetTempPath(), "projekt_" + Guid.NewGuid().ToString("N") + ".dam");
            try
            {
                using (AppDriver lApp = new AppDriver())
                {
                    BuildProject(lApp);
                    string[] lTexts = NodeTexts(lApp);
                    SaveAndReopen(lApp, lPath);
                    Assert.Equal(lTexts, NodeTexts(lApp));
                    Output lOutput = SyrenaOutput(lApp);
                    Assert.Equal(new uint[] { 15, 300 }, new[] { lOutput.mActivationDelay, lOutput.mActivationTime });
                    Assert.True(lOutput.mReactToDWANumber[2] && lOutput.mEventActive[0]);
                    Assert.Equal(new byte[] { 2, 1 }, new[] { lOutput.mEventReactionDevAddr[0], lOutput.mEventReactionInputNo[0] });
                    lApp.Select("Syrena", "Przekaźniki");
                    Assert.Equal(300, View<NumericUpDown>(lApp, "OutputActivationTimeNumeric").Value);
                    // The event input combo must show the reopened input with its description.
                    Assert.Equal("Czujka #2", lApp.Ui(() => ((InputView)View<ComboBox>(lApp, "FirstEventInputComboBox").SelectedItem).FullInputDesc));
                    Assert.True(View<CheckBox>(lApp, "DWACheckBox3").Checked);

                    lApp.Select("Przekaźniki");
                    using (AppDriver.MessageBoxAnswerer lBoxes = AppDriver.AnswerMessageBoxes(DialogResult.No))
                    {
                        // Reopened outputs still make a type change ask first; No keeps 6RO.
                        Edit<ComboBox>(lApp, "DeviceTypeComboBox", c => c.SelectedItem = "16RO");
                        Assert.Contains("Zmiana rodzaju modułu", lBoxes.Texts.Single());
                    }
                    Assert.Equal("6RO", View<ComboBox>(lApp, "DeviceTypeComboBox").Text);
                }
            }
            finally
            {
                File.Delete(lPath);
            }
        }

        [Fact]
        public void OutputEvents_KeepTheirModuleAndInputWhenNodesAreAddedAndAddressesChange()
        {
            string lPath = Path.Combine(Path.GetTempPath(), "projekt_" + Guid.NewGuid().ToString("N") + ".dam");
            try
            {
                using (AppDriver lApp = new AppDriver())
                {
                    lApp.Context("Dodaj wejście", "Master");
                    lApp.Context("Dodaj wejście");
                    lApp.Context("Dodaj moduł");
                    Edit<TextBox>(lApp, "DeviceDescTextBox", t => t.Text = "Czujniki");
                    lApp.Context("Dodaj wejście");
                    // The Czujniki module is at address 1 and its only input is number 3 (index
                    // 2).
                    Edit<ComboBox>(lApp, "InputNumberComboBox", c => c.SelectedIndex = 2);
                    lApp.Context("Dodaj wyjście", "Master");
                    Edit<CheckBox>(lApp, "FirstEvCheckBox", c => c.Checked = true);
                    // With no source chosen, index 1 is the Master's input #2.
                    Edit<ComboBox>(lApp, "FirstEventInputComboBox", c => c.SelectedIndex = 1);
                    Edit<CheckBox>(lApp, "SecondEvCheckBox", c => c.Checked = true);
                    // The source is Czujniki; its only input, #3, becomes the second event's
                    // input.
                    Edit<ComboBox>(lApp, "SecondEventSourceComboBox", c => c.SelectedItem = lApp.Node("Czujniki"));

                    lApp.Select("Czujniki");
                    // Czujniki moves to address 4. Alarmy then takes the free address 1, and a new
                    // Czujniki input takes #1, ahead of #3.
                    Edit<NumericUpDown>(lApp, "DeviceAddrNumeric", n => n.Value = 4);
                    lApp.Context("Dodaj moduł");
                    Edit<TextBox>(lApp, "DeviceDescTextBox", t => t.Text = "Alarmy");
                    lApp.Context("Dodaj wejście", "Czujniki");
                    lApp.Select("Wyjście #1", "Master");
                    // Despite these additions and address changes, the events still show the same
                    // input and module.
                    Assert.Equal("Wejście #2", lApp.Ui(() => View<ComboBox>(lApp, "FirstEventInputComboBox").Text));
                    Assert.Equal("Czujniki [8I8O] Adres: 4", lApp.Ui(() => View<ComboBox>(lApp, "SecondEventSourceComboBox").Text));
                    SaveAndReopen(lApp, lPath);

                    Output lOutput = lApp.Form.mDeviceView[0].mDevice.mOutputs[0];
                    Assert.True(lOutput.mEventActive[0] && lOutput.mEventActive[1]);
                    // Addresses and zero-based numbers: event 0 is Master (0) input #2 (1), and
                    // event 1 is address 4 input #3 (2).
                    Assert.Equal(new byte[] { 0, 1, 4, 2 }, new[] { lOutput.mEventReactionDevAddr[0], lOutput.mEventReactionInputNo[0],
                                                                    lOutput.mEventReactionDevAddr[1], lOutput.mEventReactionInputNo[1] });
                }
            }
            finally
            {
                File.Delete(lPath);
            }
        }
    }
}
