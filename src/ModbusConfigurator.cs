/*
 * Runs the main window, which holds a tree of modules with their input and output nodes, a panel
 * showing the view bound to the selected node, a status bar, and a Device menu that talks to the
 * Master module through the Configurator. Module views live in mDeviceView, where null marks a
 * free slot and slot 0 can never be deleted. Tree handlers change that array and then resort the
 * tree. Device commands clear a reply flag on the Configurator, queue a frame, and let a
 * background thread poll the flag, posting results through RunOnUiThread. A firmware upgrade hands
 * the Configurator's serial port to a FirmwareManager, which FirmwareUpgradeFinished stops and
 * clears.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using ModbusConfigurator.Common;
using ModbusConfigurator.Controls;

namespace ModbusConfigurator
{
    /// <summary>
    /// Główne okno programu: drzewo modułów, widoki ich ustawień, pasek stanu i komunikacja z modułem Master.
    /// </summary>
    public class ModbusConfigurator : Form
    {
        #region Stałe
        //Master i maksymalna liczba modułów
        public const int MAX_DEVICES = DefaultModulesSettings.mMaxModules + 1;
        /// <summary>
        /// Only adds the service-mode text to the window title. The match is exact and
        /// case-sensitive, so "/SERWIS" does not count.
        /// </summary>
        private const string SERVICE_MODE_ARG = "/serwis";
        private const string SERVICE_MODE_TEXT = "TRYB SERWISOWY";
        /// <summary>
        /// Each rate becomes one item in the baud-rate submenu, and BaudrateMenuItem_Click parses
        /// the item text back into the rate, so the entries must stay plain integers.
        /// </summary>
        private static readonly int[] BAUDRATES = { 9600, 19200, 38400, 57600, 115200 };
        #endregion

        #region Pola
        /// <summary>
        /// Null marks a free slot. Every loop here skips nulls, AddModule reuses the first null
        /// slot, and DeleteSelected refuses index 0.
        /// </summary>
        public DeviceView[] mDeviceView;
        public SystemView mSystemView;
        /// <summary>
        /// Compared as mModulesCount - 1 against ModulesSettings.mMaxModules in AddModule. With a
        /// limit of 4 and a count of 5, no more modules are added.
        /// </summary>
        public int mModulesCount;
        /// <summary>
        /// Set by any view property change and by tree edits. AskToSaveChanges lets an action
        /// proceed after the Yes choice only if saving has cleared this flag.
        /// </summary>
        public bool mDidChanges;
        /// <summary>
        /// Applied to each output view in SwitchDeviceView when that view is shown, so every output
        /// opens on the same page.
        /// </summary>
        public int mOutputPageIndex;

        private Configurator mConfigurator;
        private FirmwareManager mFirmwareManager;
        private DebugForm mDebugForm;
        private ProgramInfo mProgramInfo;
        private ConfigForm mConfigForm;
        private StatusBar mStatusBar;
        /// <summary>
        /// Kept in step with the port combo box and empty when nothing is selected.
        /// RefreshPortNames uses it to reselect the same port after listing ports again.
        /// </summary>
        private string mPortName = "";

        private MenuStrip mMenuStrip;
        private ToolStripMenuItem FileMenuItem;
        private ToolStripMenuItem ViewMenuItem;
        private ToolStripMenuItem DeviceMenuItem;
        private ToolStripMenuItem BaudrateMenuItem;
        private ToolStripMenuItem HelpMenuItem;
        private ToolStripControlHost mPortHost;
        private HighlightedComboBox mPortComboBox;
        private ContextMenuStrip mTreeContextMenu;
        private SplitContainer mSplitContainer;
        private TreeView mDevTreeView;
        private ImageList mTreeImageList;
        private Panel mMainPanel;
        private SaveFileDialog mSaveProjectDialog;
        private OpenFileDialog mLoadProjectDialog;
        private OpenFileDialog mFirmwareDialog;
        #endregion

        #region Konstruktor
        public ModbusConfigurator(string[] pArgs)
        {
            InitializeComponent();
            if (Array.IndexOf(pArgs, SERVICE_MODE_ARG) >= 0)
            {
                Text += " - " + SERVICE_MODE_TEXT;
            }

            // Settings are loaded before any other object here is built, and they are saved again
            // in OnFormClosed.
            SettingsManager.LoadSettings();

            mDebugForm = new DebugForm(this);
            mDebugForm.InitializeDebugForm();
            Log.SetDebugForm(mDebugForm, true);

            mStatusBar = new StatusBar();
            Panel lStatusPanel = mStatusBar.GetPanel();
            lStatusPanel.Dock = DockStyle.Bottom;
            lStatusPanel.Height = 44;
            // The split container, docked Fill, was added in InitializeComponent before these two.
            // Layout therefore docks the menu and status panel first, and the split container
            // fills only the space left between them.
            Controls.Add(lStatusPanel);
            Controls.Add(mMenuStrip);

            // Fills the port list once at start; the combo box lists ports again each time its
            // dropdown opens.
            RefreshPortNames();

            // ProjectManager receives the tree, panel and dialogs before it builds the default
            // project. Selecting the first node then shows that node's view through AfterSelect.
            ProjectManager.SetMainObject(this, mMainPanel, mDevTreeView, mSaveProjectDialog, mLoadProjectDialog);
            ProjectManager.CreateNewProject();
            mDevTreeView.SelectedNode = mDevTreeView.Nodes[0];

            mConfigurator = new Configurator(this);
            Log.AddToDebugLog("Program uruchomiony, ustawienia: " + IniFile.mPath);
        }
        #endregion

        #region Metody wywoływane przez widoki, ProjectManager i Configurator
        public Configurator GetConfigurator()
        {
            return mConfigurator;
        }

        public string GetCurrentPortNumber()
        {
            return mPortName;
        }

        public byte GetNumberOfDevices()
        {
            byte lCount = 0;
            foreach (DeviceView lDevView in mDeviceView)
            {
                if (lDevView != null)
                {
                    lCount++;
                }
            }
            return lCount;
        }

        /// <summary>
        /// The result keeps slot positions: index i holds the device of mDeviceView[i], or null for
        /// an empty slot, so callers must skip nulls.
        /// </summary>
        public Device[] GetDevices()
        {
            Device[] lDevices = new Device[mDeviceView.Length];
            for (int i = 0; i < mDeviceView.Length; i++)
            {
                if (mDeviceView[i] != null)
                {
                    lDevices[i] = mDeviceView[i].mDevice;
                }
            }
            return lDevices;
        }

        /// <summary>
        /// Matches by node reference, not by text. Input and output nodes return null, so callers
        /// pass a top-level node, as SwitchDeviceView and GetSelectedDevice do.
        /// </summary>
        public DeviceView GetDeviceFromNode(TreeNode pNode)
        {
            if (pNode != null && mDeviceView != null)
            {
                foreach (DeviceView lDevView in mDeviceView)
                {
                    if (lDevView != null && lDevView.mNode == pNode)
                    {
                        return lDevView;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Wyświetla w panelu widok modułu, wejścia lub wyjścia powiązany z węzłem drzewa.
        /// </summary>
        public void SwitchDeviceView(TreeNode pNode)
        {
            if (pNode == null)
            {
                return;
            }
            // A child node is resolved through its parent module, and a top-level node resolves to
            // itself.
            DeviceView lDevView = GetDeviceFromNode(pNode.Parent == null ? pNode : pNode.Parent);
            if (lDevView == null)
            {
                return;
            }
            if (pNode.Parent == null)
            {
                // Removing the handler first leaves exactly one subscription however often the
                // node is selected; otherwise each selection would add another handler.
                lDevView.PropertyChanged -= ViewPropertyChanged;
                lDevView.PropertyChanged += ViewPropertyChanged;
                lDevView.RefreshConfigGrid();
                ShowView(lDevView.GetPanel());
                return;
            }
            // Inputs are searched before outputs. A child node that matches neither leaves the
            // current view unchanged.
            foreach (InputView lInputView in lDevView.mDevice.mInputsView)
            {
                if (lInputView != null && lInputView.mNode == pNode)
                {
                    lInputView.PropertyChanged -= ViewPropertyChanged;
                    lInputView.PropertyChanged += ViewPropertyChanged;
                    ShowView(lInputView.GetPanel());
                    return;
                }
            }
            foreach (OutputView lOutputView in lDevView.mDevice.mOutputsView)
            {
                if (lOutputView != null && lOutputView.mNode == pNode)
                {
                    lOutputView.PropertyChanged -= ViewPropertyChanged;
                    lOutputView.PropertyChanged += ViewPropertyChanged;
                    ShowView(lOutputView.GetPanel());
                    // The page index is applied after the panel has been placed in the main panel.
                    lOutputView.SetPageIndex(mOutputPageIndex);
                    return;
                }
            }
        }

        /// <summary>
        /// Wyświetla widok systemu: tabelę wejść i wyjść wszystkich modułów.
        /// </summary>
        public void SwitchSysView()
        {
            if (mSystemView == null)
            {
                return;
            }
            // Every device grid is refreshed before the system view is shown.
            foreach (DeviceView lDevView in mDeviceView)
            {
                if (lDevView != null)
                {
                    lDevView.RefreshConfigGrid();
                }
            }
            // With the selection cleared, a later click on any node raises AfterSelect again, even
            // for the node that was selected before.
            mDevTreeView.SelectedNode = null;
            ShowView(mSystemView.GetPanel());
            mSystemView.ShowConfig();
        }

        /// <summary>
        /// Przypisuje menu kontekstowe wszystkim węzłom drzewa.
        /// </summary>
        public void SetContextMenuStrip()
        {
            // Covers two levels only: modules and their input or output nodes, which is as deep as
            // AddInput and AddOutput build the tree.
            foreach (TreeNode lNode in mDevTreeView.Nodes)
            {
                lNode.ContextMenuStrip = mTreeContextMenu;
                foreach (TreeNode lChildNode in lNode.Nodes)
                {
                    lChildNode.ContextMenuStrip = mTreeContextMenu;
                }
            }
        }

        /// <summary>
        /// Ustawia komunikat paska stanu; można wołać z dowolnego wątku.
        /// </summary>
        public void SetStatusBar(string pText, StatusDisplayImg pImg, bool pRotating)
        {
            // Calls from worker threads are posted to the UI thread. Before the window handle
            // exists the message is dropped, because RunOnUiThread posts only when a handle is
            // present.
            if (InvokeRequired || !IsHandleCreated)
            {
                RunOnUiThread(() => SetStatusBar(pText, pImg, pRotating));
                return;
            }
            if (pRotating)
            {
                mStatusBar.SetStatusRotating(pText, pImg);
            }
            else
            {
                mStatusBar.SetStatus(pText, pImg);
            }
            Log.AddToDebugLog("Status: " + pText);
        }

        /// <summary>
        /// Zapis konfiguracji zakończony: do urządzenia trafia suma kontrolna projektu, opisy wejść i wyjść na dysk.
        /// </summary>
        public void ShowTransmitOk()
        {
            SetStatusBar("Zapis konfiguracji zakończony powodzeniem", StatusDisplayImg.INFO, false);
            // The hash is built from the tree on the UI thread and stored in mConfigurator.mHash
            // before SET_CONFIG_HASH is queued. The description list is then rebuilt from all
            // device views and written to disk.
            RunOnUiThread(() =>
            {
                mConfigurator.mHash = HashGenerator.CreateHash(mDevTreeView.Nodes);
                mConfigurator.AddToQueue(Frames.SET_CONFIG_HASH);
                IOStringManager.New();
                IOStringManager.AddTreeNodesToList(mDeviceView);
                IOStringManager.SaveDescriptionsToDisk();
            });
        }

        public void ShowTransmitFailure()
        {
            SetStatusBar("Wysyłanie do urządzenia zakończone niepowodzeniem", StatusDisplayImg.FAILURE, false);
        }

        public void ShowReceiveOk()
        {
            SetStatusBar("Odczyt konfiguracji zakończony powodzeniem", StatusDisplayImg.INFO, false);
        }

        public void ShowReceiveFailure()
        {
            SetStatusBar("Odczyt konfiguracji zakończony niepowodzeniem", StatusDisplayImg.FAILURE, false);
        }

        public void ShowCommunicationFailure()
        {
            SetStatusBar("Brak odpowiedzi urządzenia", StatusDisplayImg.FAILURE, false);
        }

        public void ShowDeviceInfo(string pFirmwareVer, string pHardwareVer, ushort pEEPROMSize)
        {
            SetStatusBar("Firmware: " + pFirmwareVer + ", wersja sprzętu: " + pHardwareVer + ", EEPROM: " + pEEPROMSize + " B",
                StatusDisplayImg.INFO, false);
        }

        public void PassGetReplyToConfigForm(Frames.ModbusParamsFrame pFrame)
        {
            // Posted to the UI thread. If the Modbus window was never opened, mConfigForm is null
            // and only the status bar changes.
            RunOnUiThread(() =>
            {
                if (mConfigForm != null)
                {
                    mConfigForm.ShowModbusParams(pFrame);
                }
                SetStatusBar("Odczyt parametrów Modbus zakończony powodzeniem", StatusDisplayImg.INFO, false);
            });
        }

        public void PassSetReplyToConfigForm(Frames.ModbusParamsFrame pFrame)
        {
            RunOnUiThread(() =>
            {
                if (mConfigForm != null)
                {
                    mConfigForm.ShowModbusParams(pFrame);
                }
                SetStatusBar("Zapis parametrów Modbus zakończony powodzeniem", StatusDisplayImg.INFO, false);
            });
        }

        /// <summary>
        /// Koniec aktualizacji firmware'u: wynik na pasku stanu, port wraca do Configuratora.
        /// </summary>
        public void FirmwareUpgradeFinished(int pResult)
        {
            if (pResult == 0)
            {
                SetStatusBar("Aktualizacja firmware'u zakończona powodzeniem", StatusDisplayImg.INFO, false);
            }
            else
            {
                SetStatusBar("Aktualizacja firmware'u zakończona niepowodzeniem", StatusDisplayImg.FAILURE, false);
            }
            // Exchange takes and clears the manager in one atomic step, so if this method runs
            // twice only the first call stops the manager.
            FirmwareManager lFirmwareManager = Interlocked.Exchange(ref mFirmwareManager, null);
            if (lFirmwareManager != null)
            {
                lFirmwareManager.Stop();
            }
        }
        #endregion

        #region Drzewo modułów
        //wywołanie na wątku okna; po zamknięciu okna już nie ma gdzie
        private void RunOnUiThread(Action pAction)
        {
            // BeginInvoke returns at once, so callers do not wait for the action. When no handle
            // exists, the action is skipped without any message.
            if (IsHandleCreated)
            {
                BeginInvoke(pAction);
            }
        }

        private void ShowView(Panel pPanel)
        {
            // Clearing detaches the previous view's panel without disposing it, so views can be
            // shown again later. Passing null leaves the panel empty.
            mMainPanel.Controls.Clear();
            if (pPanel != null)
            {
                pPanel.Dock = DockStyle.Fill;
                mMainPanel.Controls.Add(pPanel);
            }
        }

        private void ViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            mDidChanges = true;
        }

        private DeviceView GetSelectedDevice()
        {
            // An input or output node is mapped to its module; with no selection the result is
            // null.
            TreeNode lNode = mDevTreeView.SelectedNode;
            if (lNode != null && lNode.Parent != null)
            {
                lNode = lNode.Parent;
            }
            return GetDeviceFromNode(lNode);
        }

        private void RefreshBindingLists()
        {
            foreach (DeviceView lDevView in mDeviceView)
            {
                if (lDevView != null)
                {
                    lDevView.RefreshBindingLists();
                }
            }
        }

        /// <summary>
        /// Skips empty device slots, devices without an outputs array, and empty output slots.
        /// </summary>
        private void ForEachOutputView(Action<OutputView> pAction)
        {
            foreach (DeviceView lDevView in mDeviceView)
            {
                if (lDevView != null && lDevView.mDevice.mOutputsView != null)
                {
                    foreach (OutputView lOutputView in lDevView.mDevice.mOutputsView)
                    {
                        if (lOutputView != null)
                        {
                            pAction(lOutputView);
                        }
                    }
                }
            }
        }

        //po dodaniu węzła: drzewo posortowane, nowy węzeł zaznaczony
        private void NodeAdded(TreeNode pNode)
        {
            // Selection comes last, so AfterSelect fires on the sorted tree and opens the new
            // node's view.
            mDidChanges = true;
            SetContextMenuStrip();
            RefreshBindingLists();
            mDevTreeView.Sort();
            mDevTreeView.SelectedNode = pNode;
        }

        private void AddModule()
        {
            int lIndex = Array.IndexOf(mDeviceView, null);
            // Two limits apply, the configured module count and a free array slot, and either one
            // blocks the add.
            if (mModulesCount - 1 >= ModulesSettings.mMaxModules || lIndex < 0)
            {
                SetStatusBar("Nie można dodać modułu: osiągnięto maksymalną liczbę modułów (" + ModulesSettings.mMaxModules + ")",
                    StatusDisplayImg.FAILURE, false);
                return;
            }

            //pierwszy adres nieużywany przez inne moduły
            byte lAddr = 1;
            // Scans upward from 1 across every occupied slot, Master included. With modules at
            // addresses 1, 2 and 4, the new module gets 3.
            while (Array.Exists(mDeviceView, lDevView => lDevView != null && lDevView.mDevice.mDevAddr == lAddr))
            {
                lAddr++;
            }

            TreeNode lNode = mDevTreeView.Nodes.Add("Moduł");
            mDeviceView[lIndex] = new DeviceView(DevType.mDevType[0], "Moduł", lAddr, mMainPanel, false, lNode, mDevTreeView.Nodes, this);
            lNode.ImageKey = lNode.SelectedImageKey = "Module";
            mModulesCount++;
            NodeAdded(lNode);
        }

        private void AddInput()
        {
            DeviceView lDevView = GetSelectedDevice();
            if (lDevView == null)
            {
                return;
            }
            // The node is created first because CreateNewInput takes it, and it is removed again
            // on a negative result. -3 means Master input 8 is taken, -2 means the module has no
            // inputs, and any other negative value means all inputs are already added.
            TreeNode lNode = lDevView.mNode.Nodes.Add("Wejście");
            int lResult = lDevView.CreateNewInput(lNode, mMainPanel);
            if (lResult < 0)
            {
                lNode.Remove();
                string lReason = lResult == -3 ? "wejście 8 modułu Master jest zajęte przez współpracę z SWA"
                               : lResult == -2 ? "moduł nie posiada wejść" : "wszystkie wejścia modułu są już dodane";
                SetStatusBar("Nie można dodać wejścia: " + lReason, StatusDisplayImg.FAILURE, false);
                return;
            }
            lNode.ImageKey = lNode.SelectedImageKey = "Input";
            NodeAdded(lNode);
        }

        private void AddOutput()
        {
            DeviceView lDevView = GetSelectedDevice();
            if (lDevView == null)
            {
                return;
            }
            TreeNode lNode = lDevView.mNode.Nodes.Add("Wyjście");
            int lResult = lDevView.CreateNewOutput(lNode, "Wyjście", mMainPanel);
            if (lResult < 0)
            {
                lNode.Remove();
                // -2 means the module has no outputs; any other negative result means all outputs
                // are already added.
                string lReason = lResult == -2 ? "moduł nie posiada wyjść" : "wszystkie wyjścia modułu są już dodane";
                SetStatusBar("Nie można dodać wyjścia: " + lReason, StatusDisplayImg.FAILURE, false);
                return;
            }
            lNode.ImageKey = lNode.SelectedImageKey = "Output";
            NodeAdded(lNode);
        }

        /// <summary>
        /// Usuwa zaznaczony moduł (poza Masterem), wejście lub wyjście.
        /// </summary>
        private void DeleteSelected()
        {
            TreeNode lNode = mDevTreeView.SelectedNode;
            if (lNode == null)
            {
                return;
            }
            if (lNode.Parent == null)
            {
                int lIndex = Array.FindIndex(mDeviceView, lDevView => lDevView != null && lDevView.mNode == lNode);
                // lIndex <= 0 covers both "not found" (-1) and slot 0, so both give the Master
                // message and slot 0 is never deleted.
                if (lIndex <= 0)
                {
                    SetStatusBar("Nie można usunąć modułu Master", StatusDisplayImg.FAILURE, false);
                    return;
                }
                // The view is deleted and disposed before its slot is cleared, and AddModule can
                // later reuse the cleared slot.
                mDeviceView[lIndex].Delete();
                mDeviceView[lIndex].Dispose();
                mDeviceView[lIndex] = null;
                mModulesCount--;
                SetStatusBar("Usunięto moduł", StatusDisplayImg.DELETED, false);
            }
            else
            {
                DeviceView lDevView = GetDeviceFromNode(lNode.Parent);
                // The input is found by node reference. If none matches, the node is treated as an
                // output.
                InputView lInputView = Array.Find(lDevView.mDevice.mInputsView, lView => lView != null && lView.mNode == lNode);
                if (lInputView != null)
                {
                    if (!DeleteInput(lDevView, lInputView))
                    {
                        // The user declined, so the method returns before the change flag, binding
                        // lists or selection are touched.
                        return;
                    }
                    SetStatusBar("Usunięto wejście", StatusDisplayImg.DELETED, false);
                }
                else
                {
                    lDevView.DeleteSingleOutput(lNode);
                    SetStatusBar("Usunięto wyjście", StatusDisplayImg.DELETED, false);
                }
            }
            mDidChanges = true;
            RefreshBindingLists();
            ShowView(null);
            // Selects the parent node, or the first top-level node when the parent is null; the
            // selection shows a view again through AfterSelect.
            mDevTreeView.SelectedNode = lNode.Parent ?? mDevTreeView.Nodes[0];
        }

        //wejście używane przez zdarzenia wyjść: pytanie o zgodę i wyłączenie tych zdarzeń
        private bool DeleteInput(DeviceView pDevView, InputView pInputView)
        {
            bool lInUse = false;
            // The |= operator checks every output, so lInUse ends true if any output uses the
            // input. Events are disabled only after the user answers Yes.
            ForEachOutputView(lOutputView => lInUse |= lOutputView.CheckIfInputIsInUse(pInputView.mNode));
            if (lInUse)
            {
                if (MessageBox.Show("Wejście jest używane przez zdarzenia wyjść. Usunięcie wejścia wyłączy te zdarzenia. Kontynuować?",
                                    "Usuwanie wejścia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
                ForEachOutputView(lOutputView => lOutputView.DisableEventThatUsesInput(pInputView.mNode));
            }
            // The input is removed both from the binding list and from its numbered slot, indexed
            // by mInputNumber, which leaves that slot null.
            pDevView.mInputsViewList.Remove(pInputView);
            pDevView.mDevice.mInputsView[pInputView.mInput.mInputNumber] = null;
            pInputView.Delete();
            pDevView.RefreshConfigGrid();
            return true;
        }

        private void DevTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SwitchDeviceView(e.Node);
        }

        private void DevTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click selects the node first, so the context-menu actions act on the
                // clicked node rather than on the previous selection.
                mDevTreeView.SelectedNode = e.Node;
            }
        }
        #endregion

        #region Projekt
        //niezapisane zmiany: pytanie o zapis; false - użytkownik zrezygnował
        private bool AskToSaveChanges()
        {
            if (!mDidChanges)
            {
                return true;
            }
            // Yes opens the save dialog and continues only if saving cleared mDidChanges, so
            // cancelling the dialog also stops the action. No continues without saving, and Cancel
            // stops the action.
            DialogResult lResult = MessageBox.Show("Projekt zawiera niezapisane zmiany. Czy zapisać projekt?", "Niezapisane zmiany",
                                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (lResult == DialogResult.Yes)
            {
                ProjectManager.ShowSaveDialog();
                return !mDidChanges;
            }
            return lResult != DialogResult.Cancel;
        }

        private void NewProjectMenuItem_Click(object sender, EventArgs e)
        {
            if (AskToSaveChanges())
            {
                ProjectManager.CreateNewProject();
                mDevTreeView.SelectedNode = mDevTreeView.Nodes[0];
                SetStatusBar("Utworzono nowy projekt", StatusDisplayImg.INFO, false);
            }
        }

        private void OpenProjectMenuItem_Click(object sender, EventArgs e)
        {
            if (AskToSaveChanges())
            {
                ProjectManager.ShowLoadDialog();
            }
        }

        private void SaveProjectMenuItem_Click(object sender, EventArgs e)
        {
            ProjectManager.ShowSaveDialog();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base method runs first so that other FormClosing handlers can cancel. The save
            // prompt appears only if closing is still going ahead.
            base.OnFormClosing(e);
            if (!e.Cancel && !AskToSaveChanges())
            {
                e.Cancel = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Settings are saved before the Configurator, debug form and status bar are stopped.
            SettingsManager.SaveSettings();
            mConfigurator.Stop();
            mDebugForm.Stop();
            mStatusBar.CloseForm();
            base.OnFormClosed(e);
        }
        #endregion

        #region Urządzenie
        private void RefreshPortNames()
        {
            mPortComboBox.Items.Clear();
            mPortComboBox.Items.AddRange(SerialPort.GetPortNames());
            if (mPortComboBox.Items.Contains(mPortName))
            {
                mPortComboBox.SelectedItem = mPortName;
            }
            else if (mPortComboBox.Items.Count > 0)
            {
                mPortComboBox.SelectedIndex = 0;
            }
        }

        private void PortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, SelectedItem is null and "as string ?? """ turns it into an empty
            // port name.
            mPortName = mPortComboBox.SelectedItem as string ?? "";
        }

        //czeka w tle na odpowiedź urządzenia; brak odpowiedzi zgłasza na pasku stanu
        private void WaitForReply(Func<bool> pReceived, Action pOnReply, string pFailureText)
        {
            Thread lWaiter = new Thread(() =>
            {
                // WaitFor does not report whether it stopped on success or on timeout, so the flag
                // is checked once more. pOnReply runs on this worker thread, and callers that
                // touch controls wrap it in RunOnUiThread.
                WaitFor(pReceived);
                if (pReceived())
                {
                    if (pOnReply != null)
                    {
                        pOnReply();
                    }
                }
                else
                {
                    SetStatusBar(pFailureText, StatusDisplayImg.FAILURE, false);
                }
            });
            // Background threads do not keep the process running, so a pending wait ends with the
            // application.
            lWaiter.IsBackground = true;
            lWaiter.Start();
        }

        private void DeviceInfoMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is cleared before the request is queued; otherwise a reply to an earlier
            // ping would count for this one. The same order is used for the hash and reset
            // requests.
            mConfigurator.mReceivedFirmwareVer = false;
            mConfigurator.AddToQueue(Frames.PING);
            WaitForReply(() => mConfigurator.mReceivedFirmwareVer, null, "Brak odpowiedzi urządzenia");
        }

        private void WriteConfigMenuItem_Click(object sender, EventArgs e)
        {
            mConfigurator.SendConfiguration();
        }

        private void ReadConfigMenuItem_Click(object sender, EventArgs e)
        {
            // The save prompt comes before the read, and choosing Cancel stops the read.
            if (AskToSaveChanges())
            {
                mConfigurator.ReadConfiguration();
            }
        }

        private void CheckConfigMenuItem_Click(object sender, EventArgs e)
        {
            mConfigurator.mReceivedHash = false;
            mConfigurator.AddToQueue(Frames.GET_CONFIG_HASH);
            // The comparison runs on the UI thread because the hash is built from the tree nodes.
            WaitForReply(() => mConfigurator.mReceivedHash, () => RunOnUiThread(() =>
            {
                if (mConfigurator.mRecvHash == HashGenerator.CreateHash(mDevTreeView.Nodes))
                {
                    SetStatusBar("Konfiguracja urządzenia zgodna z projektem", StatusDisplayImg.INFO, false);
                }
                else
                {
                    SetStatusBar("Konfiguracja urządzenia różni się od projektu", StatusDisplayImg.FAILURE, false);
                }
            }), "Brak odpowiedzi urządzenia");
        }

        private void ResetMenuItem_Click(object sender, EventArgs e)
        {
            mConfigurator.mResetAckReceived = false;
            mConfigurator.AddToQueue(Frames.RESET_CMD);
            WaitForReply(() => mConfigurator.mResetAckReceived,
                () => SetStatusBar("Urządzenie potwierdziło reset", StatusDisplayImg.INFO, false),
                "Urządzenie nie potwierdziło resetu");
        }

        private void BaudrateMenuItem_Click(object sender, EventArgs e)
        {
            // The rate comes from the clicked item's text, so "38400" gives 38400. It is stored
            // before SET_BAUDRATE is queued.
            mConfigurator.mBaudrateToSet = Convert.ToInt32(((ToolStripMenuItem)sender).Text);
            mConfigurator.AddToQueue(Frames.SET_BAUDRATE);
        }

        private void BaudrateMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem lItem in BaudrateMenuItem.DropDownItems)
            {
                // Ticks the item whose text equals the current ComSettings rate. No item is ticked
                // if that rate is not in BAUDRATES.
                lItem.Checked = lItem.Text == ComSettings.mBaudrate.ToString();
            }
        }

        private void ModbusParamsMenuItem_Click(object sender, EventArgs e)
        {
            // The form is created once and then reused; because its close only hides it, the
            // instance stays valid for the reply callbacks.
            if (mConfigForm == null)
            {
                mConfigForm = new ConfigForm(this);
            }
            mConfigForm.Show();
            mConfigForm.Activate();
        }

        private void FirmwareMenuItem_Click(object sender, EventArgs e)
        {
            if (mFirmwareDialog.ShowDialog(this) == DialogResult.OK)
            {
                StartFirmwareUpgrade(mFirmwareDialog.FileName);
            }
        }

        /// <summary>
        /// Aktualizacja firmware'u: wersja sprzętu (ping), reset do bootloadera, wymiana przez FirmwareManager.
        /// </summary>
        private void StartFirmwareUpgrade(string pFilePath)
        {
            SetStatusBar("Przygotowanie aktualizacji firmware'u", StatusDisplayImg.WORKING_NO_SHADOW, true);
            Thread lPreparation = new Thread(() =>
            {
                // A ping is sent only when no firmware version has been received yet. Each wait
                // ends on reply or on timeout, and the preparation continues either way.
                if (!mConfigurator.mReceivedFirmwareVer)
                {
                    mConfigurator.AddToQueue(Frames.PING);
                    WaitFor(() => mConfigurator.mReceivedFirmwareVer);
                }
                mConfigurator.mResetAckReceived = false;
                mConfigurator.AddToQueue(Frames.RESET_CMD);
                WaitFor(() => mConfigurator.mResetAckReceived);
                // FirmwareManager is created on the UI thread. A nonzero constructor result or
                // StartUpgrade result is reported through FirmwareUpgradeFinished(-1), which also
                // stops and clears the manager.
                RunOnUiThread(() =>
                {
                    int lResult;
                    mFirmwareManager = new FirmwareManager(this, pFilePath, mConfigurator.GetSerial(), GetCurrentPortNumber(),
                                                           out lResult, mConfigurator.mReceivedFirmwareVer);
                    if (lResult != 0 || mFirmwareManager.StartUpgrade() != 0)
                    {
                        FirmwareUpgradeFinished(-1);
                    }
                });
            });
            lPreparation.IsBackground = true;
            lPreparation.Start();
        }

        private static void WaitFor(Func<bool> pCondition)
        {
            Stopwatch lStopwatch = Stopwatch.StartNew();
            // Polls every 10 ms until the condition holds or twice the reply timeout plus 500 ms
            // has passed; with mReplyTimeout at 1000, the limit is 2500 ms.
            while (!pCondition() && lStopwatch.ElapsedMilliseconds < 2 * ComSettings.mReplyTimeout + 500)
            {
                Thread.Sleep(10);
            }
        }
        #endregion

        #region Okna pomocnicze
        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            if (mProgramInfo == null)
            {
                mProgramInfo = new ProgramInfo(GetType().Assembly.GetName().Version.ToString(3), this);
            }
            mProgramInfo.Show();
        }

        private void DebugMenuItem_Click(object sender, EventArgs e)
        {
            mDebugForm.Show();
        }
        #endregion

        /// <summary>
        /// Builds the menus, port picker, tree, view panel and dialogs. The split container is the
        /// only control added to the form here; the menu strip and status panel are added after it
        /// in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            mMenuStrip = new MenuStrip();
            mTreeContextMenu = new ContextMenuStrip();
            mSplitContainer = new SplitContainer();
            mDevTreeView = new TreeView();
            mTreeImageList = new ImageList();
            mMainPanel = new Panel();
            mPortComboBox = new HighlightedComboBox();
            mSaveProjectDialog = new SaveFileDialog();
            mLoadProjectDialog = new OpenFileDialog();
            mFirmwareDialog = new OpenFileDialog();
            mSplitContainer.Panel1.SuspendLayout();
            mSplitContainer.Panel2.SuspendLayout();
            mSplitContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // menu główne
            //
            FileMenuItem = new ToolStripMenuItem("Plik");
            FileMenuItem.DropDownItems.Add("Nowy projekt", null, NewProjectMenuItem_Click);
            FileMenuItem.DropDownItems.Add("Otwórz projekt...", null, OpenProjectMenuItem_Click);
            FileMenuItem.DropDownItems.Add("Zapisz projekt...", null, SaveProjectMenuItem_Click);
            FileMenuItem.DropDownItems.Add(new ToolStripSeparator());
            FileMenuItem.DropDownItems.Add("Zakończ", null, (sender, e) => Close());
            ViewMenuItem = new ToolStripMenuItem("Widok");
            ViewMenuItem.DropDownItems.Add("Widok systemu", null, (sender, e) => SwitchSysView());
            ViewMenuItem.DropDownItems.Add("Okno debugowania", null, DebugMenuItem_Click);
            BaudrateMenuItem = new ToolStripMenuItem("Prędkość transmisji");
            foreach (int lBaudrate in BAUDRATES)
            {
                BaudrateMenuItem.DropDownItems.Add(lBaudrate.ToString(), null, BaudrateMenuItem_Click);
            }
            BaudrateMenuItem.DropDownOpening += new EventHandler(BaudrateMenuItem_DropDownOpening);
            DeviceMenuItem = new ToolStripMenuItem("Urządzenie");
            DeviceMenuItem.DropDownItems.Add("Informacje o urządzeniu", null, DeviceInfoMenuItem_Click);
            DeviceMenuItem.DropDownItems.Add("Zapisz konfigurację do urządzenia", null, WriteConfigMenuItem_Click);
            DeviceMenuItem.DropDownItems.Add("Odczytaj konfigurację z urządzenia", null, ReadConfigMenuItem_Click);
            DeviceMenuItem.DropDownItems.Add("Sprawdź konfigurację urządzenia", null, CheckConfigMenuItem_Click);
            DeviceMenuItem.DropDownItems.Add("Resetuj urządzenie", null, ResetMenuItem_Click);
            DeviceMenuItem.DropDownItems.Add(BaudrateMenuItem);
            DeviceMenuItem.DropDownItems.Add("Parametry Modbus...", null, ModbusParamsMenuItem_Click);
            DeviceMenuItem.DropDownItems.Add("Aktualizacja firmware'u...", null, FirmwareMenuItem_Click);
            HelpMenuItem = new ToolStripMenuItem("Pomoc");
            HelpMenuItem.DropDownItems.Add("O programie", null, AboutMenuItem_Click);
            //
            // wybór portu COM
            //
            mPortComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            mPortComboBox.Width = 140;
            mPortComboBox.SelectedIndexChanged += new EventHandler(PortComboBox_SelectedIndexChanged);
            mPortComboBox.DropDown += (sender, e) => RefreshPortNames();
            mPortHost = new ToolStripControlHost(mPortComboBox);
            mPortHost.Alignment = ToolStripItemAlignment.Right;
            ToolStripLabel lPortLabel = new ToolStripLabel("Port:");
            lPortLabel.Alignment = ToolStripItemAlignment.Right;
            mMenuStrip.Items.AddRange(new ToolStripItem[] { FileMenuItem, ViewMenuItem, DeviceMenuItem, HelpMenuItem, mPortHost, lPortLabel });
            mMenuStrip.Dock = DockStyle.Top;
            //
            // menu kontekstowe drzewa
            //
            mTreeContextMenu.Items.Add("Dodaj moduł", null, (sender, e) => AddModule());
            mTreeContextMenu.Items.Add("Dodaj wejście", null, (sender, e) => AddInput());
            mTreeContextMenu.Items.Add("Dodaj wyjście", null, (sender, e) => AddOutput());
            mTreeContextMenu.Items.Add("Usuń", null, (sender, e) => DeleteSelected());
            //
            // drzewo modułów
            //
            mTreeImageList.ColorDepth = ColorDepth.Depth32Bit;
            mTreeImageList.Images.Add("Module", Properties.Resources.Module);
            mTreeImageList.Images.Add("Input", Properties.Resources.Input);
            mTreeImageList.Images.Add("Output", Properties.Resources.Output);
            mDevTreeView.Dock = DockStyle.Fill;
            mDevTreeView.HideSelection = false;
            mDevTreeView.ImageList = mTreeImageList;
            mDevTreeView.ContextMenuStrip = mTreeContextMenu;
            mDevTreeView.TreeViewNodeSorter = new TreeNodeImageKeyComparer();
            mDevTreeView.AfterSelect += new TreeViewEventHandler(DevTreeView_AfterSelect);
            mDevTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(DevTreeView_NodeMouseClick);
            //
            // panel widoków
            //
            mMainPanel.Dock = DockStyle.Fill;
            mMainPanel.Size = new System.Drawing.Size(930, 640);
            //
            // mSplitContainer
            //
            mSplitContainer.Dock = DockStyle.Fill;
            mSplitContainer.Panel1.Controls.Add(mDevTreeView);
            mSplitContainer.Panel2.Controls.Add(mMainPanel);
            mSplitContainer.Size = new System.Drawing.Size(1200, 640);
            mSplitContainer.SplitterDistance = 260;
            //
            // okna dialogowe
            //
            mFirmwareDialog.Filter = "Pliki firmware'u (*.bin)|*.bin|Wszystkie pliki (*.*)|*.*";
            mFirmwareDialog.Title = "Wybór pliku firmware'u";
            //
            // ModbusConfigurator
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 710);
            this.Controls.Add(mSplitContainer);
            this.MainMenuStrip = mMenuStrip;
            this.Name = "ModbusConfigurator";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Konfigurator modułów automatyki DAM";
            mSplitContainer.Panel1.ResumeLayout(false);
            mSplitContainer.Panel2.ResumeLayout(false);
            mSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
