/*
 * Saves, loads and builds device configuration projects, and rebuilds the main window's device
 * tree and views from them. SetMainObject must run first. It stores the main form, panel, tree and
 * dialogs in static fields and wires the dialogs' FileOk events, which call SaveProject or
 * LoadProject and report the result on the status bar. Saving wraps the form's devices in a
 * Project, whose constructor first copies each output view's form data into its Output, and writes
 * it with a BinaryFormatter; loading reads it back through ProjectBinder, which admits only the
 * four project types. After a successful read, or after CreateProject turns a configuration
 * received from a device into Devices, the old views are deleted and LoadDevices rebuilds tree
 * nodes and views in fixed passes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
namespace ModbusConfigurator
{
    /// <summary>
    /// Statyczna klasa, która odpowiada za poprawne zarządzanie projektem
    /// </summary>
    public static class ProjectManager
    {
        #region Atrybuty klasy

        //Obiekt MainForm - "Inicjalizowany w ModbusConfigurator.cs
        private static ModbusConfigurator mMainForm;

        //Panel w MainForm
        private static Panel mMainFormPanel;

        //TreeView (drzewo po lewej stronie)
        private static TreeView mTreeView;

        //Przechowuje ścieżkę programu
        private static string mProgramStartupPath = "";

        //Nazwa domyślnego pliku, w przypadku braku wyboru nazwy pliku projektu przez uzytkownika
        private static string mDefFileName = "system";

        //Domyślne rozszerzenie
        private static string EXTENSION = ".dam";

        //Atrybut umożliwiający serializację oraz deserializację binarną
        private static IFormatter mIFormatter;

        //Okno dialogowe do zapisu
        private static SaveFileDialog mSaveProjectDialog;

        //Okno dialogowe do odczytu
        private static OpenFileDialog mLoadProjectDialog;

        //Załadowany projekt
        private static Project mLoadedProject;

        #endregion

        //Metoda ustawiająca wszystkie wymagane atrybuty klasy
        public static void SetMainObject(ModbusConfigurator pMainForm, Panel pMainFormPanel, TreeView pDevTreeView,
                                        SaveFileDialog pSaveDialog, OpenFileDialog pLoadDialog)
        {
            //Instancja formatera binarnego, odczytującego z pliku tylko typy projektu
            mIFormatter = new BinaryFormatter();
            // Every type name in the stream goes through ProjectBinder.BindToType, so a file that
            // names any other type fails to deserialize and LoadProject reports -1 instead of
            // building a project.
            mIFormatter.Binder = new ProjectBinder();

            //Przypisanie obiektu ModbusConfigurator
            mProgramStartupPath = Application.StartupPath;
            // Save, load and CreateProject all dereference the main form without a check, so
            // SetMainObject must run before them; only CreateNewProject tests it for null.
            mMainForm = pMainForm;

            //Panel okna głównego
            mMainFormPanel = pMainFormPanel;

            //TreeView okna głównego
            mTreeView = pDevTreeView;

            //Obiekty okien dialogowych
            mSaveProjectDialog = pSaveDialog;
            // The dialogs are configured only after both are stored. Each setup method adds a
            // FileOk handler, so calling SetMainObject more than once attaches the handlers again
            // and they run once per call.
            mLoadProjectDialog = pLoadDialog;
            // Configures the save dialog from the fields set above: the default extension, the
            // default file name and the startup path as the first directory.
            SetupSaveDialog();
            // Configures the load dialog the same way; a null dialog is skipped, as in the save
            // setup.
            SetupLoadDialog();
        }
        #region Save Dialog
        //Metoda ustawiająca okno dialogowe zapisu
        private static void SetupSaveDialog()
        {
            // A null dialog leaves it unconfigured, and ShowSaveDialog then does nothing.
            if (mSaveProjectDialog != null)
            {
                // With AddExtension on, a name typed without an extension gets one appended, e.g.
                // "projekt" becomes "projekt.dam".
                mSaveProjectDialog.AddExtension = true;
                // A path whose folder does not exist is rejected in the dialog, before FileOk
                // runs.
                mSaveProjectDialog.CheckPathExists = true;
                mSaveProjectDialog.DefaultExt = EXTENSION;
                mSaveProjectDialog.FileName = mDefFileName;
                mSaveProjectDialog.InitialDirectory = mProgramStartupPath;
                // The user is asked before an existing file is replaced.
                mSaveProjectDialog.OverwritePrompt = true;
                // With EXTENSION ".dam" the filter has two entries: "Pliki DAM (*.dam)" matching
                // *.dam and "Wszystkie pliki (*.*)" matching *.*.
                mSaveProjectDialog.Filter = "Pliki DAM (*" + EXTENSION + ")|*" + EXTENSION + "|Wszystkie pliki (*.*)|*.*";
                mSaveProjectDialog.Title = "Zapis projektu";

                //Przypisanie eventa do przycisków Zapisz w oknie dialogowym
                mSaveProjectDialog.FileOk += mSaveProjectDialog_FileOk;
            }

        }
        /// <summary>
        /// Metoda pokazująca okno dialogowe do zapisu
        /// </summary>
        public static void ShowSaveDialog()
        {
            if (mSaveProjectDialog != null)
            {
                // The name is reset to the default on every opening, so the previously chosen name
                // is not offered again.
                mSaveProjectDialog.FileName = mDefFileName;
                // When the current path is null or empty, that same value is used as the
                // directory; otherwise the folder part of the path is used, e.g. C:\proj\a.dam
                // gives C:\proj.
                mSaveProjectDialog.InitialDirectory = String.IsNullOrEmpty(FileManager.mCurrentConfigFilePath) ? FileManager.mCurrentConfigFilePath : System.IO.Path.GetDirectoryName(FileManager.mCurrentConfigFilePath);
                // The dialog result is not checked here: the save itself runs in the FileOk
                // handler, which fires only when the user confirms a file.
                mSaveProjectDialog.ShowDialog();
            }

        }
        //Event wywoływany po kliknięciu przycisku Zapisz w okienku dialogowym Zapisz
        private static void mSaveProjectDialog_FileOk(object sender, EventArgs e)
        {
            // The path is remembered before the save is tried, so a failed save still changes the
            // folder offered the next time.
            FileManager.mCurrentConfigFilePath = mSaveProjectDialog.FileName;
            // FileName already carries the extension added by the dialog.
            string lFileName = mSaveProjectDialog.FileName;
            
            //Zapis projektu
            if (SaveProject(lFileName) == 0)
            {
                // Only a successful save clears the unsaved-changes flag; a failed save leaves it
                // set.
                mMainForm.mDidChanges = false;
                mMainForm.SetStatusBar("Zapis do pliku zakończony powodzeniem", StatusDisplayImg.WORKING, false);
            }
            else
            {
                // Any non-zero code, -1 or -2, gives the same failure message.
                mMainForm.SetStatusBar("Zapis do pliku zakończony niepowodzeniem", StatusDisplayImg.FAILURE, false);
            }

        }
        #endregion
        #region Load dialog
        //Metoda ustawiająca okno dialogowe odczytu
        private static void SetupLoadDialog()
        {
            // As with the save dialog, a null dialog is left unconfigured and ShowLoadDialog does
            // nothing.
            if (mLoadProjectDialog != null)
            {
                mLoadProjectDialog.AddExtension = true;
                mLoadProjectDialog.CheckPathExists = true;
                // DefaultExt together with AddExtension lets a typed name without an extension
                // resolve to a .dam file.
                mLoadProjectDialog.DefaultExt = EXTENSION;
                mLoadProjectDialog.InitialDirectory = mProgramStartupPath;
                // Same two-entry filter as the save dialog, built from EXTENSION.
                mLoadProjectDialog.Filter = "Pliki DAM (*" + EXTENSION + ")|*" + EXTENSION + "|Wszystkie pliki (*.*)|*.*";
                mLoadProjectDialog.Title = "Wczytanie projektu";

                //Przypisanie eventa do przycisków Otwórz w oknie dialogowym
                mLoadProjectDialog.FileOk += mLoadProjectDialog_FileOk;
            }

        }
        /// <summary>
        /// Metoda pokazująca okno dialogowe do odczytu
        /// </summary>
        public static void ShowLoadDialog()
        {
            if (mLoadProjectDialog != null)
            {
                // Offers the default name "system" each time the dialog opens, the same as the
                // save dialog.
                mLoadProjectDialog.FileName = mDefFileName;
                // Same folder rule as ShowSaveDialog: a null or empty path is passed through,
                // otherwise its folder is used.
                mLoadProjectDialog.InitialDirectory = String.IsNullOrEmpty(FileManager.mCurrentConfigFilePath) ? FileManager.mCurrentConfigFilePath : System.IO.Path.GetDirectoryName(FileManager.mCurrentConfigFilePath);
                mLoadProjectDialog.ShowDialog();
            }
        }
        //Event wywoływany po kliknięciu przycisku Otwórz w okienku dialogowym odczytu
        private static void mLoadProjectDialog_FileOk(object sender, EventArgs e)
        {
            // The path is stored before loading, so it changes even when the file cannot be read.
            FileManager.mCurrentConfigFilePath = mLoadProjectDialog.FileName;
            string lFileName = mLoadProjectDialog.FileName;
            // On success LoadProject has already rebuilt all views; on -1 or -2 the current
            // project and views are left untouched.
            if (LoadProject(lFileName) == 0)
            {
                mMainForm.SetStatusBar("Odczyt projektu zakończony powodzeniem", StatusDisplayImg.WORKING, false);
            }
            else
            {
                mMainForm.SetStatusBar("Odczyt projektu zakończony niepowodzeniem", StatusDisplayImg.FAILURE, false);
            }
        }
        #endregion
        //Metoda odpowiedzialna za zapis
        private static int SaveProject(string pFileName)
        {
            // Devices are taken from the main form at the moment of saving.
            Device[] lDevices = mMainForm.GetDevices();

            // The Project constructor first pushes each output view's form data into its Output,
            // so the file reflects what is on screen.
            Project lProject = new Project(lDevices, mMainForm.mModulesCount);

            try
            {


                // FileMode.Create creates the file or truncates an existing one as soon as the
                // stream opens, before the formatter check below. FileShare.None blocks other
                // access while writing.
                using (System.IO.Stream lStream = new System.IO.FileStream(pFileName, System.IO.FileMode.Create,
                                                                System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    // The formatter exists only after SetMainObject.
                    if (mIFormatter != null)
                    {
                        mIFormatter.Serialize(lStream, lProject);
                        lStream.Close();
                    }
                    else
                    {
                        // -2 means no formatter was set up; the file has already been created or
                        // emptied at this point.
                        return -2;
                    }
                }

            }
            catch
            {
                // Any exception, from opening the file or from serialization, is swallowed and
                // reported as -1.
                return -1;
            }



            // 0 is the only success code, and the FileOk handler tests for it.
            return 0;
        }
        //Metoda odpowiedzialna za załadowanie projektu
        private static int LoadProject(string pFilePath)
        {
            // Without a formatter nothing is read and -2 is returned.
            if (mIFormatter != null)
            {
                try
                {
                    // The file is opened read-only; FileShare.Read lets other readers open it at
                    // the same time.
                    using (System.IO.Stream lStream = new System.IO.FileStream(pFilePath, System.IO.FileMode.Open,
                                                                    System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        // If the root object is not a Project, the cast throws and the catch below
                        // returns -1. mLoadedProject is replaced only after a read succeeds.
                        Project lReadFromFile = (Project)mIFormatter.Deserialize(lStream);
                        mLoadedProject = lReadFromFile;
                        lStream.Close();
                    }
                }
                catch
                {
                    // Open, binder and cast failures all give -1, and the old project stays
                    // loaded.
                    return -1;
                }
            }
            else
            {
                return -2;
            }
            //Dotychczasowy projekt usuwany dopiero po poprawnym odczycie pliku
            DeleteOldProject();
            // Rebuilds into the main form's existing mDeviceView array without reallocating it, so
            // the array must be at least as long as the loaded mDevices.
            LoadDevices(mMainForm.mDeviceView, mLoadedProject);
            // The context menu is reset once the new nodes exist.
            mMainForm.SetContextMenuStrip();
            // A freshly loaded project counts as unchanged.
            mMainForm.mDidChanges = false;
            // The system view is recreated after the devices are loaded and then shown.
            mMainForm.mSystemView = new SystemView(mMainForm, mMainFormPanel);
            mMainForm.SwitchSysView();
            return 0;
        }
        //Metoda ładująca urządzenia
        private static void LoadDevices(DeviceView[] pDevView, Project pLoadedProject)
        {
            // A null view array skips the whole rebuild, including the module count.
            if (pDevView != null)
            {
                // The module count comes from the file, not from counting non-null devices.
                mMainForm.mModulesCount = pLoadedProject.mModulesCount;
                //Ładowanie
                for (int i = 0; i < pLoadedProject.mDevices.Length; i++)
                {
                    if (pLoadedProject.mDevices[i] != null)
                    {
                        // Each device gets a root tree node labelled with its stored description.
                        TreeNode lNewNode = mTreeView.Nodes.Add(pLoadedProject.mDevices[i].mDevDesc);
                        lNewNode.ImageKey = lNewNode.SelectedImageKey = "Module";
                        // Slot 0 gets the true flag. CreateNewProject also passes true for its
                        // Master at slot 0, so index 0 is the master position.
                        if (i == 0)
                        {
                            pDevView[i] = new DeviceView(mMainFormPanel, true, lNewNode, mTreeView.Nodes, mMainForm, pLoadedProject.mDevices[i]);
                        }
                        else
                        {
                            pDevView[i] = new DeviceView(mMainFormPanel, false, lNewNode, mTreeView.Nodes, mMainForm, pLoadedProject.mDevices[i]);
                        }
                        // Each new node is selected in turn, so the last loaded node ends up
                        // selected.
                        mTreeView.SelectedNode = lNewNode;
                    }
                    else
                    {
                        //Ustawienie elementu urządzenia na pusty,pomocnicze przy liczeniu urządzeń
                        pDevView[i] = null;
                    }
                }
                // Inputs are built only after every device view exists, in a pass over all
                // devices.
                for (int i = 0; i < pLoadedProject.mDevices.Length; i++)
                {
                    if ((pDevView[i] != null) && (pLoadedProject.mDevices[i] != null))
                    {
                        LoadInputs(pDevView[i], pLoadedProject.mDevices[i], pDevView[i].mNode);
                    }
                }
                // Outputs follow in a third pass, after the inputs of every device are in place.
                for (int i = 0; i < pLoadedProject.mDevices.Length; i++)
                {
                    if ((pDevView[i] != null) && (pLoadedProject.mDevices[i] != null))
                    {
                        LoadOutputs(pDevView[i], pLoadedProject.mDevices[i], pDevView[i].mNode);
                    }
                }
                // This pass runs over the whole view array, not just the loaded length; null views
                // and null output views are skipped.
                for (int i = 0; i < pDevView.Length; i++)
                {
                    if ((pDevView[i] != null)
                        &&
                        (pDevView[i].mDevice != null)
                        &&
                        (pDevView[i].mDevice.mOutputsView != null)
                        )
                    {
                        for (int j = 0; j < pDevView[i].mDevice.mOutputsView.Length; j++)
                        {
                            if (pDevView[i].mDevice.mOutputsView[j] != null)
                            {
                                // The output's own node is made current before InitializeAndLoad,
                                // so each output is initialized while its view is switched in.
                                mMainForm.SwitchDeviceView(pDevView[i].mDevice.mOutputsView[j].mNode);
                                pDevView[i].mDevice.mOutputsView[j].InitializeAndLoad();

                            }
                        }
                    }
                }
                // TreeView.Sort orders the nodes alphabetically once all of them exist, so the
                // insertion order above is not what the user sees.
                mTreeView.Sort();
            }
        }
        //Metoda Odpowiedzialna za załadowanie wyjść
        private static void LoadOutputs(DeviceView pDev, Device pLoadedDevice, TreeNode pDeviceNode)
        {
            if ((pDev != null) && (pLoadedDevice != null))
            {
                // The view array has the same length as the loaded outputs, so index i matches
                // output i, and gaps stay null. The loaded device's mOutputs must not be null
                // here.
                pDev.mDevice.mOutputsView = new OutputView[pLoadedDevice.mOutputs.Length];
                for (int i = 0; i < pLoadedDevice.mOutputs.Length; i++)
                {
                    if (pLoadedDevice.mOutputs[i] != null)
                    {
                        // Output nodes are children of the device's node.
                        TreeNode lNewNode = pDeviceNode.Nodes.Add(pLoadedDevice.mOutputs[i].mOutputDesc);
                        lNewNode.ImageKey = lNewNode.SelectedImageKey = "Output";
                        // The view receives the loaded Output together with its device view.
                        pDev.mDevice.mOutputsView[i] = new OutputView(lNewNode, mTreeView.Nodes,
                                                                    mMainFormPanel, mMainForm, pDev, pLoadedDevice.mOutputs[i]);

                        mTreeView.SelectedNode = lNewNode;
                    }
                    else
                    {
                        pDev.mDevice.mOutputsView[i] = null;
                    }
                }
            }
        }
        //Metoda Odpowiedzialna za załadowanie wejść
        private static void LoadInputs(DeviceView pDev, Device pLoadedDevice, TreeNode pDeviceNode)
        {
            // Both arguments must be non-null; otherwise the device's input views are left as they
            // were.
            if ((pDev != null) && (pLoadedDevice != null))
            {
                // A device saved without inputs gets an empty array, so later loops over
                // mInputsViewList and mInputsView see zero items rather than null.
                if (pLoadedDevice.mInputs != null)
                {
                    pDev.mDevice.mInputsView = new InputView[pLoadedDevice.mInputs.Length];
                    for (int i = 0; i < pLoadedDevice.mInputs.Length; i++)
                    {
                        if (pLoadedDevice.mInputs[i] != null)
                        {
                            // Input nodes are children of the device's node, like the output
                            // nodes.
                            TreeNode lNewNode = pDeviceNode.Nodes.Add(pLoadedDevice.mInputs[i].mInputDesc);
                            lNewNode.ImageKey = lNewNode.SelectedImageKey = "Input";
                            // The view receives the device view and the loaded Input.
                            pDev.mDevice.mInputsView[i] = new InputView(lNewNode, mMainFormPanel, pDev, pLoadedDevice.mInputs[i]);
                            // Each input view is also appended to the device view's list. The list
                            // is only added to here and never cleared.
                            pDev.mInputsViewList.Add(pDev.mDevice.mInputsView[i]);
                            mTreeView.SelectedNode = lNewNode;
                        }
                        else
                        {
                            pDev.mDevice.mInputsView[i] = null;
                        }
                    }
                }
                else
                {
                    // An empty array is used for a device without inputs, keeping the field
                    // non-null.
                    pDev.mDevice.mInputsView = new InputView[0];
                }
            }
        }
        //Metoda usuwająca widoki urządzeń
        public static void DeleteOldProject()
        {
            //Wyczyszczenie kontrolek poprzednio załadowanego projektu!
            if (mMainForm.mDeviceView != null)
            {
                // Each existing view is deleted, then disposed, and its slot nulled, so the array
                // can be refilled in place by LoadDevices.
                for (int i = 0; i < mMainForm.mDeviceView.Length; i++)
                {
                    if (mMainForm.mDeviceView[i] != null)
                    {
                        mMainForm.mDeviceView[i].Delete();
                        mMainForm.mDeviceView[i].Dispose();
                        mMainForm.mDeviceView[i] = null;
                    }
                }
            }
            if (mMainForm.mSystemView != null)
            {
                // The system view is deleted and disposed, but the field still points at it until
                // a caller assigns a new one.
                mMainForm.mSystemView.Delete();
                mMainForm.mSystemView.Dispose();
            }
            // The output page index goes back to the first page.
            mMainForm.mOutputPageIndex = 0;
        }
        #region Nowy projekt
        /// <summary>
        /// Metoda przygotowująca GUI oraz atrybuty klas
        /// do utworzenia nowego, domyślnego projektu
        /// </summary>
        public static void CreateNewProject()
        {
            // Does nothing until SetMainObject has stored the main form.
            if (mMainForm != null)
            {
                DeleteOldProject();
                // A fresh array of MAX_DEVICES slots replaces the old one. Unlike a load, which
                // reuses the existing array, this path reallocates it.
                mMainForm.mDeviceView = new DeviceView[ModbusConfigurator.MAX_DEVICES];
                mTreeView.Nodes.Add("Master");
                //Master
                mMainForm.mDeviceView[0] = new DeviceView("8I8O", "Master", 0x00, mMainFormPanel,
                                                        true, mTreeView.Nodes[0], mTreeView.Nodes, mMainForm);
                // Switches the panel to the master's view right after it is created at node 0.
                mMainForm.SwitchDeviceView(mTreeView.Nodes[0]);
                // Uses the same image key as loaded modules.
                mTreeView.Nodes[0].ImageKey = mTreeView.Nodes[0].SelectedImageKey = "Module";

                // The context menu is reset for the new tree.
                mMainForm.SetContextMenuStrip();
                // A new project holds exactly one module, the master.
                mMainForm.mModulesCount = 1;
                mMainForm.mDidChanges = false;
                // A system view is created but not switched to, so the master's device view stays
                // on screen.
                mMainForm.mSystemView = new SystemView(mMainForm, mMainFormPanel);
            }
        }
        #endregion
        /// <summary>
        /// Metoda tworząca projekt z konfiguracji odebranej od urządzenia
        /// </summary>
        public static void CreateProject(Frames.DeviceStructSerialFrame[] pConfigParts)
        {
            // A null configuration leaves the current project unchanged.
            if (pConfigParts == null)
            {
                return;
            }
            // One Device is built per received part; part 0 becomes the "Master", every other part
            // a "Moduł".
            Device[] lDevices = new Device[pConfigParts.Length];
            for (int i = 0; i < lDevices.Length; i++)
            {
                // The received device type byte indexes DevType.mDevType to get the device name,
                // which then drives the input and output counts.
                string lDevName = DevType.mDevType[pConfigParts[i].mDeviceConfig.mDeviceType];
                if (i == 0)
                {
                    lDevices[i] = new Device(lDevName, "Master", pConfigParts[i].mDeviceConfig.mAddr);
                }
                else
                {
                    lDevices[i] = new Device(lDevName, "Moduł", pConfigParts[i].mDeviceConfig.mAddr);
                }
                byte lOutputs = 0;
                byte lInputs = 0;

                //Przypisz ilość wyjść i wejść
                DeviceDesc.GetDeviceDesc(lDevName, out lInputs, out lOutputs);
                // Input and output counts come from the device description looked up by name, not
                // from the received frame.
                lDevices[i].mNumberOfInputs = lInputs;
                lDevices[i].mNumberOfOutputs = lOutputs;
                // The outputs array exists only when the description gives at least one output;
                // with zero outputs it stays null.
                if (lOutputs > 0)
                {
                    lDevices[i].mOutputs = new Output[lOutputs];
                }
                // Likewise the inputs array exists only for a non-zero input count.
                // AddInputsFromConfigurationToDeviceList fills only devices that have it.
                if (lInputs > 0)
                {
                    lDevices[i].mInputs = new Input[lInputs];
                }
                //Przypisz aktywne wyjścia
                for (int j = 0; j < pConfigParts[i].mDeviceConfig.mNumberOfActiveOutputs; j++)
                {
                    // Only the first mNumberOfActiveOutputs entries are read. Each output is
                    // placed at its own mOutputNumber, not at j, e.g. two active entries with
                    // numbers 5 and 1 fill slots 5 and 1. This needs a non-null outputs array and
                    // numbers below the output count.
                    Output lOutput = ConvertOutputConfigToOutput(pConfigParts[i].mDeviceConfig.mOutputConfig[j]);
                    lDevices[i].mOutputs[lOutput.mOutputNumber] = lOutput;
                }
            }
            //Dopiero gdy wszystkie wyjścia zostaną odczytane przypisane to
            //można obliczyć wejścia
            AddInputsFromConfigurationToDeviceList(lDevices);
            // The module count is the number of received parts, including the master.
            Project lProject = new Project(lDevices, lDevices.Length);
            // Control.Invoke runs the rebuild on the thread that owns the main form and waits for
            // it. The old views are deleted only after every Device has been built.
            mMainForm.Invoke(new Action(() =>
                {
                    DeleteOldProject();
                    // Unlike LoadProject, this path neither clears mDidChanges nor switches to the
                    // system view.
                    LoadDevices(mMainForm.mDeviceView, lProject);
                    mMainForm.SetContextMenuStrip();
                    mMainForm.mSystemView = new SystemView(mMainForm, mMainFormPanel);
                }
            ));
        }
        /// <summary>
        /// Metoda konwertująca konfigurację odebraną od urządzenia na obiekt Output
        /// </summary>
        public static Output ConvertOutputConfigToOutput(Structures.OutputConfig pOutputConfig)
        {
            // Every converted output is marked active, since only active outputs are sent.
            Output lRetOutput = new Output("Wyjście");
            // The three timing values are widened to uint.
            lRetOutput.mActivationDelay = (uint)pOutputConfig.mActivationDelay.mActivationDelay;
            lRetOutput.mActivationTime = (uint)pOutputConfig.mActivationTime.mActivationTime;
            lRetOutput.mDeactivationDelay = (uint)pOutputConfig.mDeactivationDelay.mDeactivationDelay;
            lRetOutput.mActive = true;
            // Each received trigger entry packs two DWA trigger types: entry i fills slot 2i with
            // the even one and 2i+1 with the odd one, e.g. entry 3 fills slots 6 and 7.
            for (int i = 0; i < pOutputConfig.mDWATriggers.mDWATriggers.Length; i++)
            {
                lRetOutput.mDWATriggerType[2 * i] = pOutputConfig.mDWATriggers.mDWATriggers[i].mEvenDWATrigger;
                lRetOutput.mDWATriggerType[2 * i + 1] = pOutputConfig.mDWATriggers.mDWATriggers[i].mOddDWATrigger;
            }

            // Bits 0 to 3 of mActive enable events 0 to 3; e.g. mActive 0x05 turns on events 0 and
            // 2. Convert.ToBoolean makes any non-zero masked value true.
            lRetOutput.mEventActive[0] = Convert.ToBoolean(pOutputConfig.mEventActivityAndRez.mActive & 0x01);
            lRetOutput.mEventActive[1] = Convert.ToBoolean(pOutputConfig.mEventActivityAndRez.mActive & 0x02);
            lRetOutput.mEventActive[2] = Convert.ToBoolean(pOutputConfig.mEventActivityAndRez.mActive & 0x04);
            lRetOutput.mEventActive[3] = Convert.ToBoolean(pOutputConfig.mEventActivityAndRez.mActive & 0x08);

            // For each event slot k the reaction device address and, below, the input number share
            // index k. AddInputsFromConfigurationToDeviceList reads these pairs.
            lRetOutput.mEventReactionDevAddr[0] = pOutputConfig.mEventReactionDevAddr.mEventReactionDevAddr[0];
            lRetOutput.mEventReactionDevAddr[1] = pOutputConfig.mEventReactionDevAddr.mEventReactionDevAddr[1];
            lRetOutput.mEventReactionDevAddr[2] = pOutputConfig.mEventReactionDevAddr.mEventReactionDevAddr[2];
            lRetOutput.mEventReactionDevAddr[3] = pOutputConfig.mEventReactionDevAddr.mEventReactionDevAddr[3];

            lRetOutput.mEventReactionInputNo[0] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[0].mEventInput;
            lRetOutput.mEventReactionInputNo[1] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[1].mEventInput;
            lRetOutput.mEventReactionInputNo[2] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[2].mEventInput;
            lRetOutput.mEventReactionInputNo[3] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[3].mEventInput;

            // The output number decides which slot of the device's outputs array CreateProject
            // fills.
            lRetOutput.mOutputNumber = pOutputConfig.mOutNumDwaCancelDwaResRez.mOutputNumber;

            // Sixteen flags: indexes 0 to 14 hold DWA1 to DWA15 and index 15 holds the buzzer.
            lRetOutput.mReactToDWANumber[0] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA1);
            lRetOutput.mReactToDWANumber[1] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA2);
            lRetOutput.mReactToDWANumber[2] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA3);
            lRetOutput.mReactToDWANumber[3] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA4);
            lRetOutput.mReactToDWANumber[4] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA5);
            lRetOutput.mReactToDWANumber[5] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA6);
            lRetOutput.mReactToDWANumber[6] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA7);
            lRetOutput.mReactToDWANumber[7] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA8);
            lRetOutput.mReactToDWANumber[8] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA9);
            lRetOutput.mReactToDWANumber[9] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA10);
            lRetOutput.mReactToDWANumber[10] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA11);
            lRetOutput.mReactToDWANumber[11] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA12);
            lRetOutput.mReactToDWANumber[12] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA13);
            lRetOutput.mReactToDWANumber[13] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA14);
            lRetOutput.mReactToDWANumber[14] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mDWA15);
            lRetOutput.mReactToDWANumber[15] = Convert.ToBoolean(pOutputConfig.mReactToDWA.mBuzzer);

            // Thirty-six flags: alarm n's enable bit goes to index n (0 to 17) and its reaction
            // bit to index n + 18, e.g. alarm 3 uses indexes 3 and 21.
            lRetOutput.mReactToSWA[0] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm0);
            lRetOutput.mReactToSWA[1] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm1);
            lRetOutput.mReactToSWA[2] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm2);
            lRetOutput.mReactToSWA[3] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm3);
            lRetOutput.mReactToSWA[4] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm4);
            lRetOutput.mReactToSWA[5] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm5);
            lRetOutput.mReactToSWA[6] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm6);
            lRetOutput.mReactToSWA[7] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm7);
            lRetOutput.mReactToSWA[8] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm8);
            lRetOutput.mReactToSWA[9] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm9);
            lRetOutput.mReactToSWA[10] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm10);
            lRetOutput.mReactToSWA[11] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm11);
            lRetOutput.mReactToSWA[12] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm12);
            lRetOutput.mReactToSWA[13] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm13);
            lRetOutput.mReactToSWA[14] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm14);
            lRetOutput.mReactToSWA[15] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm15);
            lRetOutput.mReactToSWA[16] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm16);
            lRetOutput.mReactToSWA[17] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mEnableAlarm17);
            lRetOutput.mReactToSWA[18] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm0Reaction);
            lRetOutput.mReactToSWA[19] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm1Reaction);
            lRetOutput.mReactToSWA[20] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm2Reaction);
            lRetOutput.mReactToSWA[21] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm3Reaction);
            lRetOutput.mReactToSWA[22] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm4Reaction);
            lRetOutput.mReactToSWA[23] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm5Reaction);
            lRetOutput.mReactToSWA[24] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm6Reaction);
            lRetOutput.mReactToSWA[25] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm7Reaction);
            lRetOutput.mReactToSWA[26] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm8Reaction);
            lRetOutput.mReactToSWA[27] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm9Reaction);
            lRetOutput.mReactToSWA[28] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm10Reaction);
            lRetOutput.mReactToSWA[29] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm11Reaction);
            lRetOutput.mReactToSWA[30] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm12Reaction);
            lRetOutput.mReactToSWA[31] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm13Reaction);
            lRetOutput.mReactToSWA[32] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm14Reaction);
            lRetOutput.mReactToSWA[33] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm15Reaction);
            lRetOutput.mReactToSWA[34] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm16Reaction);
            lRetOutput.mReactToSWA[35] = Convert.ToBoolean(pOutputConfig.mReactToSWA.mAlarm17Reaction);

            // Both reset flags come from the same packed field that also carries the output
            // number.
            lRetOutput.mResetTimerOnDWA = Convert.ToBoolean(pOutputConfig.mOutNumDwaCancelDwaResRez.mResetTimerOnDWA);
            lRetOutput.mResetTimerOnInput = Convert.ToBoolean(pOutputConfig.mOutNumDwaCancelDwaResRez.mResetTimerOnInput);
            // Trigger type k belongs to event k and to the input number set at the same index
            // above.
            lRetOutput.mTriggerType[0] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[0].mTrigger;
            lRetOutput.mTriggerType[1] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[1].mTrigger;
            lRetOutput.mTriggerType[2] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[2].mTrigger;
            lRetOutput.mTriggerType[3] = pOutputConfig.mEventInputsAndTriggers.mEventInputAndTrigger[3].mTrigger;


            return lRetOutput;
        }
        /// <summary>
        /// Metoda dodająca wejścia z wyliczonej konfiguracji wyjść podczas
        /// wczytania konfiguracji z pliku
        /// </summary>
        public static void AddInputsFromConfigurationToDeviceList(Device[] pDevices)
        {
            // For every active event of every output, finds the device at the event's address and
            // puts an Input at the event's input number. It needs all outputs of all devices
            // assigned first, because an event may point at any device in the list.
            for (int i = 0; i < pDevices.Length; i++)
            {
                if ((pDevices[i] != null) && (pDevices[i].mOutputs != null))
                {
                    for (int j = 0; j < pDevices[i].mOutputs.Length; j++)
                    {
                        if (pDevices[i].mOutputs[j] != null)
                        {
                            for (int k = 0; k < pDevices[i].mOutputs[j].mEventActive.Length; k++)
                            {
                                if (pDevices[i].mOutputs[j].mEventActive[k])
                                {
                                    byte lDevAddr = pDevices[i].mOutputs[j].mEventReactionDevAddr[k];
                                    byte lInputNum = pDevices[i].mOutputs[j].mEventReactionInputNo[k];

                                    // An address that matches no device in the list is skipped.
                                    Device lFoundDev = FindDeviceFromAddr(lDevAddr, pDevices);
                                    if (lFoundDev != null)
                                    {
                                        byte lInputCount = 0;
                                        byte lOutputCount = 0;
                                        // The target's input count comes from its description by
                                        // name; a device with zero inputs gets none.
                                        DeviceDesc.GetDeviceDesc(lFoundDev.mDevName, out lInputCount, out lOutputCount);
                                        if (lInputCount > 0)
                                        {
                                            // The Input is built from the target's input count and
                                            // the event's input number.
                                            Input lCreatedInput = new Input(lInputCount, lInputNum);
                                            // Only targets whose inputs array exists are filled;
                                            // in CreateProject that means a non-zero input count.
                                            if (lFoundDev.mInputs != null)
                                            {
                                                bool lIsInside = false;
                                                for (int l = 0; l < lFoundDev.mInputs.Length; l++)
                                                {

                                                    // The test uses the == operator on Input against the
                                                    // newly built object.
                                                    if (lFoundDev.mInputs[l] == lCreatedInput)
                                                    {
                                                        lIsInside = true;
                                                    }
                                                }
                                                if (!lIsInside)
                                                {
                                                    // The input number indexes the inputs array
                                                    // directly, so it must be below the device's input
                                                    // count.
                                                    lFoundDev.mInputs[lInputNum] = lCreatedInput;
                                                }
                                            }
                                        }
                                    }

                                }
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Metoda znajduje urządzenie z danym adresem
        /// </summary>
        public static Device FindDeviceFromAddr(byte pAddr, Device[] pDevices)
        {
            // Returns the first device whose address matches, so with duplicate addresses later
            // devices are never found; null slots are skipped.
            for (int i = 0; i < pDevices.Length; i++)
            {
                if ((pDevices[i] != null) && (pDevices[i].mDevAddr == pAddr))
                {
                    return pDevices[i];
                }
            }
            // Null means no device in the list has that address.
            return null;
        }

    }
    /// <summary>
    /// Ogranicza odczyt pliku projektu do typów, z których składa się projekt
    /// </summary>
    sealed class ProjectBinder : SerializationBinder
    {
        /// <summary>
        /// Only these four types may appear in a project file.
        /// </summary>
        private static readonly Type[] mProjectTypes = { typeof(Project), typeof(Device), typeof(Input), typeof(Output) };

        public override Type BindToType(string pAssemblyName, string pTypeName)
        {
            // Matching is by full type name only; the assembly name passed in is ignored.
            Type lType = Array.Find(mProjectTypes, t => t.FullName == pTypeName);
            if (lType == null)
            {
                // The exception leaves Deserialize, and LoadProject's catch turns it into -1.
                throw new SerializationException("Typ spoza projektu w pliku: " + pTypeName);
            }
            return lType;
        }
    }
    /// <summary>
    /// Klasa Project, która jest serializowana 
    /// </summary>
    [Serializable]
    class Project
    {
        /// <summary>
        /// These two fields are what gets written to and read from the file.
        /// </summary>
        public Device[] mDevices;
        public int mModulesCount;
        public Project(Device[] pDevices, int pModulesCount)
        {
            // Form data is pushed into the Outputs before the array is stored, so serialization
            // sees current values.
            UpdateDeviceConfiguration(pDevices);
            mDevices = pDevices;
            mModulesCount = pModulesCount;
        }
        /// <summary>
        /// Metoda pomocnicza, która update'uje dotychczasowa konfigurację urządzeń ustawioną przez użytkownika
        /// </summary>
        private void UpdateDeviceConfiguration(Device[] pDevices)
        {
            if (pDevices != null)
            {
                for (int i = 0; i < pDevices.Length; i++)
                {
                    // Devices without output views are skipped, as with devices built by
                    // CreateProject.
                    if ((pDevices[i] != null) && (pDevices[i].mOutputsView != null))
                    {
                        for (int j = 0; j < pDevices[i].mOutputsView.Length; j++)
                        {
                            // Only views that hold an Output copy their form data into it.
                            if ((pDevices[i].mOutputsView[j] != null) && (pDevices[i].mOutputsView[j].mOutput != null))
                            {
                                pDevices[i].mOutputsView[j].StoreFormDataInStruct();
                            }
                        }
                    }
                }
            }
        }
    }
}
