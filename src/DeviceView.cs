/*
 * Presents and edits one device's settings (address, description, device type and, for the master,
 * SWA cooperation), and keeps its input and output views in fixed-size slot arrays sized from the
 * chosen type. Each constructor builds the controls and detaches the change handlers while it
 * writes initial values, then reattaches them, so only later edits update mDevice, rewrite the
 * tree node text and raise PropertyChanged. Creating or deleting inputs and outputs fills or
 * clears slots and then rebuilds a read-only DataTable shown in a grid. GetConfigStruct packs the
 * filled output slots into a DeviceConfig. Address conflicts and SWA toggling read every view in
 * the main form's mDeviceView array.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ModbusConfigurator.Controls;

namespace ModbusConfigurator
{
    /// <summary>
    /// A Form used as a container of controls: its mPanel is sized to the main window's display
    /// panel and handed out through GetPanel.
    /// </summary>
    public class DeviceView : Form
    {
        /// <summary>
        /// Same object as mPanel after InitBasicForm; Delete disposes it with all its children and
        /// sets it to null.
        /// </summary>
        public Panel mDevPanel;
        /// <summary>
        /// Tree node whose Text RefreshTreeViewDesc rewrites on every address, description or type
        /// change; Delete removes it from the tree.
        /// </summary>
        public TreeNode mNode;
        /// <summary>
        /// Holds created input views in creation order; CreateNewInput adds to it, DeleteInputs
        /// removes from it, and ReloadInputsOutputs replaces it with a new empty list.
        /// </summary>
        public BindingList<InputView> mInputsViewList;
        /// <summary>
        /// Node collection passed to each new OutputView.
        /// </summary>
        private TreeNodeCollection mNodes;
        /// <summary>
        /// Main window; its mDeviceView array is scanned for address conflicts and for SWA changes
        /// to outputs.
        /// </summary>
        private ModbusConfigurator mMainForm;
        /// <summary>
        /// Grid bound to mConfigTable; CreateDeviceConfigGrid replaces it with a new instance each
        /// time it runs.
        /// </summary>
        private DataGridViewDB mDevConfigGrid;
        private DataTable mConfigTable;
        /// <summary>
        /// Model edited by this view; in mInputsView and mOutputsView a null entry marks a free
        /// slot, and mInputs and mOutputs hold the model object of the same slot index.
        /// </summary>
        public Device mDevice;
        /// <summary>
        /// Combo index restored when the user declines a type change that would delete existing
        /// inputs or outputs.
        /// </summary>
        private int mPreviouslySelectedDevTypeInd;
        /// <summary>
        /// A master locks the type and address controls, allows address 0 and shows the SWA group.
        /// </summary>
        public bool mIsMaster;
        /// <summary>
        /// False until the end of a constructor, so PropertyChanged is raised only for edits made
        /// after construction.
        /// </summary>
        private bool mNotifyOnChanges;

        private IContainer components;
        private Panel mPanel;
        private TabControl mTabControl;
        private TabPage DeviceSettingsPage;
        private GroupBox BasicSettingsGroupBox;
        private TextBox DeviceDescTextBox;
        private ComboBox DeviceTypeComboBox;
        private Label DeviceDescLabel;
        private Label DeviceAddrLabel;
        private Label DeviceTypeLabel;
        private NumericUpDown DeviceAddrNumeric;
        private ToolTip DevViewToolTip;
        private GroupBox SWAGroupBox;
        private CheckBox EnableSWACheckBox;

        /// <summary>
        /// Separate from DevViewToolTip; serves the balloon notifications shown over mDevPanel,
        /// such as the address-conflict warning.
        /// </summary>
        private ToolTip mNotificationToolTip = new ToolTip();
        /// <summary>
        /// Copy of the node text last written by RefreshTreeViewDesc.
        /// </summary>
        public string mFullDevDesc = "";

        /// <summary>
        /// Konstruktor widoku nowoutworzonego modułu.
        /// </summary>
        /// <param name="pDevName">Nazwa sterownika</param>
        /// <param name="pDevDesc">Opis sterownika</param>
        /// <param name="pDevAddr">Adres sterownika</param>
        /// <param name="pMainFormPanel">Panel z głównego okna do wyświetlania widoków sterowników</param>
        /// <param name="pIsMaster">Czy sterownik jest sterownikiem nadrzędnym (Master)</param>
        /// <param name="pNode">Wezeł drzewa powiązany z danym widokiem</param>
        /// <param name="pNodes">Kolekcja wszystkich wezłów drzewa</param>
        /// <param name="pMainForm">Referencja do głównego okna programu</param>
        public DeviceView(string pDevName, string pDevDesc, byte pDevAddr, Panel pMainFormPanel, bool pIsMaster, TreeNode pNode, TreeNodeCollection pNodes, ModbusConfigurator pMainForm)
        {
            // InitializeComponent subscribes the address, description and type handlers; they are
            // removed at once so that writing the initial values below does not run them against a
            // half-built view.
            InitializeComponent();
            UnregisterEvents();

            mMainForm = pMainForm;
            mNode = pNode;
            // Input and output counts come from the device name, and the slot arrays below are
            // allocated with exactly these counts.
            mDevice = new Device(pDevName, pDevDesc, pDevAddr);
            DeviceDesc.GetDeviceDesc(mDevice.mDevName, out mDevice.mNumberOfInputs, out mDevice.mNumberOfOutputs);
            mIsMaster = pIsMaster;
            mNodes = pNodes;
            
            // Runs before the slot arrays exist; the config table and grid it builds stay empty
            // until an input or output is created.
            InitBasicForm(pIsMaster, pMainFormPanel);

            mDevice.mOutputsView = new OutputView[mDevice.mNumberOfOutputs];
            mDevice.mOutputs = new Output[mDevice.mNumberOfOutputs];
            mDevice.mInputsView = new InputView[mDevice.mNumberOfInputs];
            mDevice.mInputs = new Input[mDevice.mNumberOfInputs];
            mInputsViewList = new BindingList<InputView>();

            RefreshTreeViewDesc();
            // Selects mDevice's type in the combo and records its index as the revert target for
            // DeviceTypeChanged.
            SetLoadedFormValues();
            // Reattached only after every initial value is in place.
            RegisterEvents();

            mNotifyOnChanges = true;
        }

        /// <summary>
        /// Konstruktor widoku powiązanego z wczytanym urzadzeniem z pliku konfiguracyjnego.
        /// </summary>
        /// <param name="pMainFormPanel">Panel z głównego okna do wyświetlania widoków sterowników</param>
        /// <param name="pIsMaster">Czy sterownik jest sterownikiem nadrzędnym (Master)</param>
        /// <param name="pNode">Wezeł drzewa powiązany z danym widokiem</param>
        /// <param name="pNodes">Kolekcja wszystkich wezłów drzewa</param>
        /// <param name="pMainForm">Referencja do głównego okna programu</param>
        /// <param name="pDevice">Wczytane urzadzenie</param>
        public DeviceView(Panel pMainFormPanel, bool pIsMaster, TreeNode pNode, TreeNodeCollection pNodes, ModbusConfigurator pMainForm, Device pDevice)
        {
            InitializeComponent();
            UnregisterEvents();
            mMainForm = pMainForm;
            mNode = pNode;
            mNodes = pNodes;
            // The loaded device is used as is, including its counts and slot arrays, so nothing is
            // reallocated here; only the input binding list starts empty.
            mDevice = pDevice;
            mIsMaster = pIsMaster;
            
            InitBasicForm(pIsMaster, pMainFormPanel);

            mInputsViewList = new BindingList<InputView>();

            RefreshTreeViewDesc();
            SetLoadedFormValues();
            RegisterEvents();

            mNotifyOnChanges = true;
        }

        /// <summary>
        /// Raised with a short description of the change, such as "Device addr changed", rather
        /// than with a property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        void RaiseValueChanged(String pDesc)
        {
            // With no subscriber, nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(pDesc));
        }

        /// <summary>
        /// Ustaw adres modułu
        /// </summary>
        /// <param name="pAddr">Żadany adres</param>
        public void SetAddr(byte pAddr)
        {
            // Setting Value runs DeviceAddrChanged when the value differs, which stores the
            // address, refreshes the node text and checks for conflicts; NumericUpDown throws if
            // pAddr is below the control's Minimum.
            DeviceAddrNumeric.Value = pAddr;
        }

        /// <summary>
        /// Zwraca struktur konfiguracyjną modułu.
        /// </summary>
        /// <param name="pDeviceConfig">Referencja do struktury konfiguracji modułu.</param>
        public void GetConfigStruct(out Structures.DeviceConfig pDeviceConfig)
        {
            Structures.DeviceConfig lDeviceConfig = new Structures.DeviceConfig(0);
            lDeviceConfig.mAddr = mDevice.mDevAddr;

            // The device type is sent as the index of mDevName in DevType.mDevType; a name missing
            // from that array is logged and the method continues.
            int lDevTypeInd = Array.IndexOf(DevType.mDevType, mDevice.mDevName);

            if(lDevTypeInd < 0)
            {
                Log.AddToDebugLog("GetConfigStruct: no matching device type found");
            }

            lDeviceConfig.mDeviceType = (byte)lDevTypeInd;

            // Filled output slots are packed densely: with outputs only in slots 0 and 2, slot 0
            // goes to mOutputConfig[0], slot 2 to mOutputConfig[1], and mNumberOfActiveOutputs is
            // 2.
            byte lActiveOutputsCounter = 0;       
            if (mDevice.mOutputs != null)
            {
                for (int i = 0; i < mDevice.mOutputs.Length; i++)
                {
                    if (mDevice.mOutputsView != null
                        && mDevice.mOutputsView[i] != null
                        && mDevice.mOutputs[i] != null)
                    {
                        mDevice.mOutputsView[i].GetConfigStruct(out lDeviceConfig.mOutputConfig[lActiveOutputsCounter]);
                        lActiveOutputsCounter++;
                    }
                }

                lDeviceConfig.mNumberOfActiveOutputs = lActiveOutputsCounter;
                pDeviceConfig = lDeviceConfig;
            }
            else
            {
                // Without an output array the caller receives a default DeviceConfig instead of
                // the partly filled one.
                Log.AddToDebugLog("GetConfigStruct: mOutputs is null!!!!!1111");
                pDeviceConfig = new Structures.DeviceConfig();
            }
        }

        private void SetLoadedFormValues()
        {
            // Called while the change handlers are detached, so these writes neither touch mDevice
            // through the handlers nor raise PropertyChanged.
            DeviceDescTextBox.Text = mDevice.mDevDesc;
            DeviceAddrNumeric.Value = mDevice.mDevAddr;
            DeviceTypeComboBox.SelectedItem = mDevice.mDevName;
            mPreviouslySelectedDevTypeInd = DeviceTypeComboBox.SelectedIndex;
        }

        /// <summary>
        /// Zwraca prawdę, jeśli moduł ma włączoną współpracę z SWA
        /// </summary>
        /// <returns>Czy moduł ma włączoną współpracę z SWA</returns>
        public bool IsSWAEnabled()
        {
            return EnableSWACheckBox.Checked;
        }

        public void EnableSWA()
        {
            // Checking the box runs EnableSWACheckBox_CheckedChanged, which unchecks it again if
            // input 8 is in use.
            EnableSWACheckBox.Checked = true;
        }

        /// <summary>
        /// Zwraca tablice konfiguracji wejść i wyjść modułu.
        /// </summary>
        /// <returns>Tablica konfiguracji wejść i wyjść modułu</returns>
        public DataTable GetDataTable()
        {
            // Null when InitBasicForm returned early for a non-master device at address 0.
            return mConfigTable;
        }

        private void InitBasicForm(bool pIsMaster, Panel pMainFormPanel)
        {
            // mDevPanel aliases the form's own panel and takes the size of the main window's
            // panel.
            mDevPanel = mPanel;
            mDevPanel.Size = new Size(pMainFormPanel.Size.Width, pMainFormPanel.Size.Height);

            // Fills the type list from DevType.mDevType and preselects the first entry;
            // SetLoadedFormValues later selects the device's real type.
            DeviceTypeComboBox.Items.AddRange(DevType.mDevType);
            if (DeviceTypeComboBox.Items.Count > 0)
            {
                DeviceTypeComboBox.SelectedIndex = 0;
            }

            DeviceDescTextBox.Text = "Moduł";

            // A master keeps type and address fixed; Minimum is lowered to 0 so that an address of
            // 0 can be displayed.
            if (pIsMaster)
            {
                DeviceTypeComboBox.Enabled = false;
                DeviceAddrNumeric.Minimum = 0;
                DeviceAddrNumeric.Enabled = false;
                DeviceDescTextBox.Text = "Master";
                SWAGroupBox.Visible = true;
            }
            else
            {
                // A non-master device at address 0 leaves here without setting the address control
                // or building the config table and grid.
                if (!pIsMaster && mDevice.mDevAddr == 0)
                    return;
            }

            // Written while handlers are detached, so no conflict check runs yet.
            DeviceAddrNumeric.Value = mDevice.mDevAddr;

            // The table must exist before the grid, which binds to it.
            CreateDeviceConfigTable();
            CreateDeviceConfigGrid();
        }

        public void DeleteSingleOutput(TreeNode pNode)
        {
            // Scans every slot without stopping at the first match; a matching slot has its model
            // cleared, its view deleted and nulled, and the grid rebuilt.
            for (int i = 0; i < mDevice.mOutputsView.Length; ++i)
            {
                if (mDevice.mOutputsView[i] != null
                    && mDevice.mOutputsView[i].mNode == pNode)
                {
                    mDevice.mOutputs[i] = null;
                    mDevice.mOutputsView[i].Delete();
                    mDevice.mOutputsView[i] = null;
                    RefreshConfigGrid();
                }
            }
        }

        /// <summary>
        /// Usuń powiązanie z widokiem i węzłem drzewa.
        /// </summary>
        public void Delete()
        {
            // Input and output views are deleted first; the slot arrays themselves are not emptied
            // here.
            DeleteOutputs();
            DeleteInputs();

            if (mDevPanel != null)
            {
                int lControlsCount = mDevPanel.Controls.Count;

                // Runs backwards because disposing a child control removes it from Controls; with
                // three children, disposing index 2, then 1, then 0 never shifts a control still
                // to be visited.
                for (int i = lControlsCount - 1; i >= 0; --i)
                {
                    mDevPanel.Controls[i].Dispose();
                }

                mDevPanel.Dispose();
                mDevPanel = null;
            }

            if (mNode != null)
            {
                mNode.Remove();
            }
        }

        /// <summary>
        /// Tworzy nowy widok wyjścia i wiąże z wezłem drzewa.
        /// </summary>
        /// <param name="pNode">Wezeł drzewa powiązany z danym widokiem</param>
        /// <param name="pOutputDesc">Opis wyjścia</param>
        /// <param name="pMainFormPanel">Panel z głównego okna do wyświetlania widoków sterowników</param>
        /// <returns>-2 jeśli moduł Master, -1 jeśli błąd, pNumer - wyjścia w przeciwnym wypadku</returns>
        public int CreateNewOutput(TreeNode pNode, String pOutputDesc, Panel pMainFormPanel)        
        {
            // Returns -2 when the current type provides no output slots.
            if (mDevice.mOutputsView.Length == 0)
                return -2;

            // The first free slot wins: with slots [used, free, used] the new output goes to slot
            // 1 and 1 is returned; -1 means every slot is taken.
            for (int i = 0; i < mDevice.mOutputsView.Length; i++)
            {
                if (mDevice.mOutputsView[i] == null)//znajdź pierwszą pusta lokacje na kolejne wyjścia
                {
                    mDevice.mOutputsView[i] = new OutputView(pNode, i, pOutputDesc, pMainFormPanel, mNodes, mMainForm, this);
                    // The model slot takes the output object created by the view, keeping mOutputs
                    // and mOutputsView aligned by index.
                    mDevice.mOutputs[i] = mDevice.mOutputsView[i].mOutput;
                    RefreshConfigGrid();
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Tworzy nowy widok wejścia i wiąże z wezłem drzewa.
        /// </summary>
        /// <param name="pNode">Wezeł drzewa powiązany z danym widokiem</param>
        /// <param name="pMainFormPanel">Panel z głównego okna do wyświetlania widoków sterowników</param>
        /// <returns>-3 - nie można utworzyć wejścia numer 8, moduł master, w pozostałych - analogicznie jak CreateNewOutput()</returns>
        public int CreateNewInput(TreeNode pNode, Panel pMainFormPanel)
        {
            // Both a null and a zero-length input array give -2.
            if (mDevice.mInputsView == null)
                return -2;

            if (mDevice.mInputsView.Length == 0)
                return -2;

            for (int i = 0; i < mDevice.mInputsView.Length; i++)
            {
                if (mDevice.mInputsView[i] == null)//znajdź pierwszą pusta lokacje na kolejne wejścia
                {
                    //jeśli jest to moduł master i jednocześnie właczona jest współpraca z SWA, to nie 
                    //umożliwiaj tworzenia wejścia nr 8
                    if (mIsMaster && EnableSWACheckBox.Checked && i == 7)
                        return -3;

                    // The view receives its slot index as the input number, plus the total number
                    // of inputs.
                    mDevice.mInputsView[i] = new InputView(pNode, pMainFormPanel, (byte)i, mDevice.mNumberOfInputs, this);
                    // Also added to the binding list so that users of mInputsViewList see the new
                    // input.
                    mInputsViewList.Add(mDevice.mInputsView[i]);
                    mDevice.mInputs[i] = mDevice.mInputsView[i].mInput;
                    RefreshConfigGrid();
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Builds an empty table with one text column per DataGridViewTexts.COLUMN_STRINGS entry,
        /// named and captioned alike; the row writers address cells by these names.
        /// </summary>
        public void CreateDeviceConfigTable()
        {
            mConfigTable = new DataTable();

            for (int i = 0; i < DataGridViewTexts.COLUMN_STRINGS.Length; i++)
            {
                DataColumn lColumn = mConfigTable.Columns.Add(DataGridViewTexts.COLUMN_STRINGS[i]);
                lColumn.Caption = DataGridViewTexts.COLUMN_STRINGS[i];
                lColumn.Unique = false;
            }
        }

        public void CreateDeviceConfigGrid()
        {
            // A previous grid is taken off the page before its replacement is added, so rebuilding
            // does not stack grids.
            if (mDevConfigGrid != null)
            {
                if (DeviceSettingsPage.Controls.Contains(mDevConfigGrid))
                    DeviceSettingsPage.Controls.Remove(mDevConfigGrid);
            }

            mDevConfigGrid = new DataGridViewDB();

            mDevConfigGrid.AllowUserToAddRows = false;
            mDevConfigGrid.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            mDevConfigGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            mDevConfigGrid.ColumnHeadersDefaultCellStyle.Font = new Font(mDevConfigGrid.Font, FontStyle.Bold);
            mDevConfigGrid.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mDevConfigGrid.AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mDevConfigGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mDevConfigGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mDevConfigGrid.DefaultCellStyle.Font = new Font(mDevConfigGrid.DefaultCellStyle.Font.FontFamily, 10);
            mDevConfigGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            mDevConfigGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            mDevConfigGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            mDevConfigGrid.GridColor = Color.Black;
            mDevConfigGrid.RowHeadersVisible = false;
            mDevConfigGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mDevConfigGrid.MultiSelect = false;
            mDevConfigGrid.Dock = DockStyle.None;
            mDevConfigGrid.ScrollBars = ScrollBars.Both;
            // Columns are generated from mConfigTable in table order, which
            // ConfigurationDataBindingComplete relies on when it indexes grid and table columns by
            // the same i.
            mDevConfigGrid.AutoGenerateColumns = true;

            BindingSource lSource = new BindingSource();
            lSource.DataSource = mConfigTable;
            mDevConfigGrid.DataSource = lSource;
            // The handler detaches itself after its first run.
            mDevConfigGrid.DataBindingComplete += ConfigurationDataBindingComplete;
            // Placed 20 px below the basic settings group and filling the rest of the panel less
            // 25 px: with a 982 x 637 panel and the 125 px group, the grid starts at y = 145 and
            // is 467 px high.
            mDevConfigGrid.Location = new Point(0, BasicSettingsGroupBox.Size.Height + 20);
            mDevConfigGrid.Size = new Size(mDevPanel.Size.Width, mDevPanel.Size.Height - mDevConfigGrid.Location.Y - 25);

            DeviceSettingsPage.Controls.Add(mDevConfigGrid);
        }

        /// <summary>
        /// Runs once per grid, after the columns exist; COLUMN_TOOLTIPS needs at least as many
        /// entries as there are columns. Every column becomes read-only in both grid and table,
        /// fixed in width and unsortable, so the grid only displays what RefreshConfigGrid writes.
        /// </summary>
        private void ConfigurationDataBindingComplete(object sender, EventArgs e)
        {
            mDevConfigGrid.DataBindingComplete -= ConfigurationDataBindingComplete;

            for (int i = 0; i < mDevConfigGrid.ColumnCount; i++)
            {
                mDevConfigGrid.Columns[i].ToolTipText = DataGridViewTexts.COLUMN_TOOLTIPS[i];
                mDevConfigGrid.ShowCellToolTips = true;

                mDevConfigGrid.Columns[i].Resizable = DataGridViewTriState.False;
                mDevConfigGrid.Columns[i].ReadOnly = true;
                mConfigTable.Columns[i].ReadOnly = true;
                mDevConfigGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                mDevConfigGrid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
        }

        private void RegisterEvents()
        {
            DeviceAddrNumeric.ValueChanged += new EventHandler(DeviceAddrChanged);
            DeviceDescTextBox.TextChanged += new EventHandler(DescriptionChanged);
            DeviceTypeComboBox.SelectedIndexChanged += new EventHandler(DeviceTypeChanged);
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal by target and
        /// method, and removing one that is not attached does nothing; this pairing lets code set
        /// control values without running the handlers.
        /// </summary>
        private void UnregisterEvents()
        {
            DeviceAddrNumeric.ValueChanged -= new EventHandler(DeviceAddrChanged);
            DeviceDescTextBox.TextChanged -= new EventHandler(DescriptionChanged);
            DeviceTypeComboBox.SelectedIndexChanged -= new EventHandler(DeviceTypeChanged);
        }

        /// <summary>
        /// Does nothing until a grid exists; rows are written inputs first and then outputs, each
        /// in slot order, skipping free slots.
        /// </summary>
        private void StoreModuleConfigInDataGrid()
        {
            if (mDevConfigGrid != null)
            {
                if (mDevice.mInputsView != null)
                {
                    foreach (var lInput in mDevice.mInputsView)
                    {
                        if (lInput != null)
                        {
                            StoreInputDataInRow(lInput);
                        }
                    }
                }

                if (mDevice.mOutputsView != null)
                {
                    foreach (var lOutput in mDevice.mOutputsView)
                    {
                        if (lOutput != null)
                        {
                            StoreOutputDataInRow(lOutput);
                        }
                    }
                }
            }
        }

        private void StoreInputDataInRow(InputView pInputView)
        {
            if (pInputView != null 
                && pInputView.mInput != null)
            {        
                // Inputs fill only type, number and description, with the number shown one-based
                // (input number 0 appears as "1"); every remaining column gets "-".
                DataRow lInputRow = mConfigTable.NewRow();   

                /*Typ*/lInputRow[DataGridViewTexts.COLUMN_STRINGS[0]] = "I";
                /*Numer*/lInputRow[DataGridViewTexts.COLUMN_STRINGS[1]] = (pInputView.mInput.mInputNumber + 1).ToString();
                /*Opis*/lInputRow[DataGridViewTexts.COLUMN_STRINGS[2]] = pInputView.mInput.mInputDesc;
                for (int i = 3; i < lInputRow.ItemArray.Length; ++i)
                    lInputRow[DataGridViewTexts.COLUMN_STRINGS[i]] = "-";

                mConfigTable.Rows.Add(lInputRow);
            }
        }

        private void StoreOutputDataInRow(OutputView pOutputView)
        {
            if (pOutputView != null 
                && pOutputView.mOutput != null) 
            {
                DataRow lOutputRow = mConfigTable.NewRow();

                /*Typ*/lOutputRow[DataGridViewTexts.COLUMN_STRINGS[0]] = "O";
                /*Numer*/lOutputRow[DataGridViewTexts.COLUMN_STRINGS[1]] = (pOutputView.mOutput.mOutputNumber + 1).ToString();
                /*Opis*/lOutputRow[DataGridViewTexts.COLUMN_STRINGS[2]] = pOutputView.mOutput.mOutputDesc;

                // Columns 3 to 18 show the 16 entries of mReactToDWANumber, column i reading index
                // i - 3 (column 5 shows entry 2); a set flag is a check mark and a clear one a
                // space.
                for (int i = 3; i < 19; ++i)
                {
                    if (pOutputView.mOutput.mReactToDWANumber[i - 3])
                        lOutputRow[DataGridViewTexts.COLUMN_STRINGS[i]] = "✔";
                    else
                        lOutputRow[DataGridViewTexts.COLUMN_STRINGS[i]] = " ";
                }

                // Columns 19 to 22 show mEventActive[0] to mEventActive[3] in the same way.
                for (int i = 19; i < 23; ++i)
                {
                    if (pOutputView.mOutput.mEventActive[i - 19])
                        lOutputRow[DataGridViewTexts.COLUMN_STRINGS[i]] = "✔";
                    else
                        lOutputRow[DataGridViewTexts.COLUMN_STRINGS[i]] = " ";
                }

                // Columns 23 to 25 hold the three timing values as text; this row needs
                // COLUMN_STRINGS to have at least 28 entries.
                lOutputRow[DataGridViewTexts.COLUMN_STRINGS[23]] = pOutputView.mOutput.mActivationDelay.ToString();
                lOutputRow[DataGridViewTexts.COLUMN_STRINGS[24]] = pOutputView.mOutput.mActivationTime.ToString();
                lOutputRow[DataGridViewTexts.COLUMN_STRINGS[25]] = pOutputView.mOutput.mDeactivationDelay.ToString();

                // Columns 26 and 27 show the two timer reset flags.
                if(pOutputView.mOutput.mResetTimerOnDWA)
                    lOutputRow[DataGridViewTexts.COLUMN_STRINGS[26]] = "✔";
                else
                    lOutputRow[DataGridViewTexts.COLUMN_STRINGS[26]] = " ";

                if (pOutputView.mOutput.mResetTimerOnInput)
                    lOutputRow[DataGridViewTexts.COLUMN_STRINGS[27]] = "✔";
                else
                    lOutputRow[DataGridViewTexts.COLUMN_STRINGS[27]] = " ";


                mConfigTable.Rows.Add(lOutputRow);
            }
        }

        public Panel GetPanel()
        {
            return mDevPanel;
        }

        /// <summary>
        /// Wyświetla powiadomienie w dymku nad kursorem.
        /// </summary>
        /// <param name="pTitle">Tytuł powiadomienia</param>
        /// <param name="pText">Treść powiadomieniia</param>
        /// <param name="pDuration">Czas wyświetlania</param>
        /// <param name="pIcon">Typ powiadomienia (ikona)</param>
        public void ShowNotificationToolTip(string pTitle, string pText, int pDuration, ToolTipIcon pIcon)
        {
            // Reconfigured on every call, since the same ToolTip serves every notification.
            mNotificationToolTip.InitialDelay = 100;
            mNotificationToolTip.IsBalloon= true;
            mNotificationToolTip.ToolTipIcon = pIcon;
            mNotificationToolTip.ToolTipTitle = pTitle;
            mNotificationToolTip.UseAnimation = true;
            mNotificationToolTip.UseFading = true;

            // Shown 80 px above the cursor in mDevPanel coordinates: a cursor at client point
            // (300, 200) puts the balloon at (300, 120).
            Point CallingPoint = mDevPanel.PointToClient(Cursor.Position);
            Point pointToDisplayAt = new Point(CallingPoint.X, CallingPoint.Y - 80);
            mNotificationToolTip.Show(pText, mDevPanel, pointToDisplayAt, pDuration);
        }

        public void HideNotificationToolTip()
        {
            mNotificationToolTip.Hide(mDevPanel);
        }       

        /// <summary>
        /// Wyszukuje urzadzeń o tym samym adresie.
        /// </summary>
        /// <param name="pCurrentlySelectedAddress">Poszukiwany adres</param>
        /// <returns>-1 jeśli jakiś moduł ma taki sam adres, 0 w przeciwnym wypadku</returns>
        private int SearchForAddressConflict(byte pCurrentlySelectedAddress)
        {
            // Compares against every other device view in the main form; the first match hides and
            // re-shows the warning so it restarts, and gives -1.
            if (mMainForm.mDeviceView != null)
            {
                for (int i = 0; i < mMainForm.mDeviceView.Length; i++)
                {
                    if (mMainForm.mDeviceView[i] != null
                        && mMainForm.mDeviceView[i] != this
                        && mMainForm.mDeviceView[i].mDevice.mDevAddr == pCurrentlySelectedAddress)
                    {
                        HideConflictNotification();
                        ShowConflictNotification();
                        return -1;
                    }
                }
            }

            // A free address also clears any warning left from an earlier conflicting value.
            HideConflictNotification();
            return 0;
        }

        /// <summary>
        /// Pokazuje powiadomienie o konflikcie adresów
        /// </summary>
        private void ShowConflictNotification()
        {
            // The warning stays up for 20000 ms unless hidden earlier.
            ShowNotificationToolTip("Błędny adres modułu", "Podany adres jest już w użyciu", 20000, ToolTipIcon.Warning);
        }

        /// <summary>
        /// Ukrywa powiadomienie o konflikcie adresów
        /// </summary>
        private void HideConflictNotification()
        {
            if (mNotificationToolTip != null)
            {
                mNotificationToolTip.Hide(mDevPanel);
            }
        }

        /// <summary>
        /// Asks each existing output view to refresh its bindings; inputs are not touched.
        /// </summary>
        public void RefreshBindingLists()
        {
            if (mDevice != null && mDevice.mOutputsView != null)
            {
                for (int i = 0; i < mDevice.mOutputsView.Length; i++)
                {
                    if (mDevice.mOutputsView[i] != null)
                        mDevice.mOutputsView[i].RefreshBindings();
                }
            }
        }

        /// <summary>
        /// Odświeża opis wezła drzewa.
        /// </summary>
        private void RefreshTreeViewDesc()
        {
            // The node text is the description, the device name in brackets, then "Adres:" and the
            // address.
            mNode.Text = mDevice.mDevDesc + " [" + mDevice.mDevName + "] Adres: " + mDevice.mDevAddr.ToString();
            mFullDevDesc = mNode.Text;
        }

        /// <summary>
        /// PropertyChanged is raised before the model is updated; the address then fits a byte
        /// because the control's range ends at 255, and a conflict only shows a warning without
        /// undoing the change.
        /// </summary>
        private void DeviceAddrChanged(object sender, EventArgs e)
        {
            if (mNotifyOnChanges)
                RaiseValueChanged("Device addr changed");

            mDevice.mDevAddr = (byte)DeviceAddrNumeric.Value;
            RefreshTreeViewDesc();
            SearchForAddressConflict(mDevice.mDevAddr);
        }

        /// <summary>
        /// Stores the text on every change and rewrites the node text.
        /// </summary>
        private void DescriptionChanged(object sender, EventArgs e)
        {
            if (mNotifyOnChanges)
                RaiseValueChanged("Description changed");

            mDevice.mDevDesc = DeviceDescTextBox.Text;
            RefreshTreeViewDesc();
        }

        /// <summary>
        /// Sprawdzia czy jakiekolwiek wejścia lub wyjścia są używane.
        /// </summary>
        /// <returns>Prawda jeśli jakiekolwek wejścia lub wyjscia są używane.</returns>
        private bool CheckIfAnyInputsOrOutputsAreInUse()
        {
            // Becomes true as soon as any input or output slot is filled; the loops do not stop
            // early, but the result is the same.
            bool lReturnValue = false;

            if (mDevice != null)
            {
                if (mDevice.mInputsView != null)
                {
                    for (int i = 0; i < mDevice.mInputsView.Length; i++)
                    {
                        if (mDevice.mInputsView[i] != null)
                        {
                            lReturnValue = true;
                        }
                    }
                }

                if (mDevice.mOutputsView != null)
                {
                    for (int i = 0; i < mDevice.mOutputsView.Length; i++)
                    {
                        if (mDevice.mOutputsView[i] != null)
                        {
                            lReturnValue = true;
                        }
                    }
                }
            }

            return lReturnValue;
        }

        /// <summary>
        /// Sprawdza czy wejście o podanym numerze jest używane.
        /// </summary>
        /// <returns>Prawda jeśli użyte.</returns>
        private bool CheckIfInputIsInUse(byte pInputNumber)
        {
            // Matches on the input's own number, not on its slot index.
            if (mDevice != null && mDevice.mInputsView != null)
            {
                for (int i = 0; i < mDevice.mInputsView.Length; i++)
                {
                    if (mDevice.mInputsView[i] != null
                        && mDevice.mInputsView[i].mInput != null
                        && mDevice.mInputsView[i].mInput.mInputNumber == pInputNumber)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Wykonuje podstawowe czynności związane ze zmianą typu modułu:
        /// usunięcie powiązanych wejść i wyjść,
        /// wczytanie nowej ilości wejść i wyjść.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceTypeChanged(object sender, EventArgs e)
        {
            // Confirmation is asked only when some slot is filled; a device without inputs or
            // outputs switches type silently.
            if (CheckIfAnyInputsOrOutputsAreInUse())
            {
                DialogResult lConfirmResult =
                   MessageBox.Show("Zmiana rodzaju modułu spowoduje usunięcie przypisanych do modułu wejść i wyjść. Kontynuować?",
                   "Zmiana rodzaju modułu",
                   MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question);

                if (lConfirmResult == DialogResult.No)
                {
                    // Restoring the old index would fire this handler again and repeat the
                    // question, so handlers are detached around it.
                    UnregisterEvents();
                    DeviceTypeComboBox.SelectedIndex = mPreviouslySelectedDevTypeInd;
                    RegisterEvents();
                    return;
                }
            }

            if (mNotifyOnChanges)
                RaiseValueChanged("Device type changed");

            // The type name comes from the new selection, and its index becomes the next revert
            // target.
            mDevice.mDevName = DeviceTypeComboBox.SelectedItem.ToString();
            mPreviouslySelectedDevTypeInd = DeviceTypeComboBox.SelectedIndex;

            // All inputs and outputs are discarded and new empty slot arrays are sized for the new
            // type.
            ReloadInputsOutputs(mDevice.mDevName);
            RefreshTreeViewDesc();
        }

        /// <summary>
        /// Deletes each output view but leaves the slot entries in place; ReloadInputsOutputs
        /// replaces the arrays afterwards.
        /// </summary>
        private void DeleteOutputs()
        {
            if (mDevice.mOutputsView != null)
            {
                for (int i = 0; i < mDevice.mOutputsView.Length; i++)
                {
                    if (mDevice.mOutputsView[i] != null)
                    {
                        mDevice.mOutputsView[i].Delete();
                    }
                }
                RefreshConfigGrid();
            }
        }

        private void DeleteInputs()
        {
            if (mDevice.mInputsView != null)
            {
                for (int i = 0; i < mDevice.mInputsView.Length; i++)
                {
                    if (mDevice.mInputsView[i] != null)
                    {
                        // Also removed from the binding list so that it stops holding deleted
                        // views.
                        mInputsViewList.Remove(mDevice.mInputsView[i]);
                        mDevice.mInputsView[i].Delete();
                    }
                }
                RefreshConfigGrid();
            }
        }

        /// <summary>
        /// Wczytuje liczbę wejść i wyjść i dezaktywuje poprzednie wejściai wyjścia
        /// zmieniając ich wartość na null
        /// </summary>
        /// <param name="pDevName">Nazwa wybranego sterownika</param>
        private void ReloadInputsOutputs(string pDevName)
        {
            // Counts for the new name are read first; the old views must be deleted before their
            // arrays are replaced, since afterwards nothing here references them.
            DeviceDesc.GetDeviceDesc(pDevName, out mDevice.mNumberOfInputs, out mDevice.mNumberOfOutputs);

            DeleteOutputs();
            mDevice.mOutputsView = new OutputView[mDevice.mNumberOfOutputs];
            mDevice.mOutputs = new Output[mDevice.mNumberOfOutputs];

            DeleteInputs();
            mDevice.mInputsView = new InputView[mDevice.mNumberOfInputs];
            mDevice.mInputs = new Input[mDevice.mNumberOfInputs];
            mInputsViewList = new BindingList<InputView>();

            // Rebuilt once more after the new empty arrays are in place, which leaves an empty
            // table.
            RefreshConfigGrid();
        }

        /// <summary>
        /// Applies to every output of every device view in the main form, this one included.
        /// </summary>
        private void EnableOrDisableSWAInOutputs(bool pEnable)
        {
            if (mMainForm.mDeviceView != null)
            {
                for (int i = 0; i < mMainForm.mDeviceView.Length; i++)
                {
                    if (mMainForm.mDeviceView[i] != null
                        && mMainForm.mDeviceView[i].mDevice != null
                        && mMainForm.mDeviceView[i].mDevice.mOutputsView != null)
                    {
                        for (int j = 0; j < mMainForm.mDeviceView[i].mDevice.mOutputsView.Length; j++)
                        {
                            if (mMainForm.mDeviceView[i].mDevice.mOutputsView[j] != null)
                            {
                                mMainForm.mDeviceView[i].mDevice.mOutputsView[j].SetSWAEnabled(pEnable);
                            }
                        }
                    }
                }
            }
        }

        private void FocusLostEvent(object sender, EventArgs e)
        {
            mNotificationToolTip.Hide(mDevPanel);
        }

        /// <summary>
        /// Wired to mPanel.Resize; keeps the grid 10 px narrower than the panel and reaching the
        /// bottom of the settings page.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            if (mDevConfigGrid != null)
            {
                mDevConfigGrid.Size = new Size(mDevPanel.Size.Width - 10, DeviceSettingsPage.Size.Height - mDevConfigGrid.Location.Y);
            }
        }

        /// <summary>
        /// Clears and refills the whole table from the current slots; each create and delete path
        /// calls it.
        /// </summary>
        public void RefreshConfigGrid()
        {
            if (mConfigTable != null)
            {
                mConfigTable.Rows.Clear();
            }

            StoreModuleConfigInDataGrid();
        }

        /// <summary>
        /// Turning SWA on requires input number 7 (shown as 8) to be free; if it is taken, an error
        /// is shown and the box is unchecked, which reruns this handler in its else branch and
        /// turns SWA off in all outputs.
        /// </summary>
        private void EnableSWACheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (EnableSWACheckBox.Checked)
            {
                //współpraca z SWA wymaga wolnego wejścia nr 8 w module Master
                bool lIsInputInUse = CheckIfInputIsInUse(7);
                if (lIsInputInUse)
                {
                    MessageBox.Show("Korzystanie z funkcjonalności SWA wymaga zwolnienia wejścia 8 w module Master",
                        "Wejście SWA zajęte",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    EnableSWACheckBox.Checked = false;
                    return;
                }

                //włącz przyciski dla modułów ze SWA
                EnableOrDisableSWAInOutputs(true);
            }
            else
            {
                //Zablokuj ustawianie przyisków przez moduły ze SWA
                EnableOrDisableSWAInOutputs(false);
            }
        }

        /// <summary>
        /// Disposes the components container, which owns DevViewToolTip, before the base Form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: mPanel fills the form, the tab control fills mPanel, and its
        /// single settings page holds the basic settings group and the initially hidden SWA group.
        /// The address control starts at 1 with range 1 to 255, and the address, description, type
        /// and SWA handlers are subscribed here, the first three to be detached again by the
        /// constructors.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mPanel = new System.Windows.Forms.Panel();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.DeviceSettingsPage = new System.Windows.Forms.TabPage();
            this.BasicSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.DeviceAddrNumeric = new System.Windows.Forms.NumericUpDown();
            this.DeviceTypeLabel = new System.Windows.Forms.Label();
            this.DeviceDescTextBox = new System.Windows.Forms.TextBox();
            this.DeviceTypeComboBox = new System.Windows.Forms.ComboBox();
            this.DeviceDescLabel = new System.Windows.Forms.Label();
            this.DeviceAddrLabel = new System.Windows.Forms.Label();
            this.DevViewToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SWAGroupBox = new System.Windows.Forms.GroupBox();
            this.EnableSWACheckBox = new System.Windows.Forms.CheckBox();
            this.mPanel.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.DeviceSettingsPage.SuspendLayout();
            this.BasicSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceAddrNumeric)).BeginInit();
            this.SWAGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanel
            // 
            this.mPanel.AutoSize = true;
            this.mPanel.Controls.Add(this.mTabControl);
            this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanel.Location = new System.Drawing.Point(0, 0);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(982, 637);
            this.mPanel.TabIndex = 1;
            this.mPanel.Resize += new System.EventHandler(this.OnResize);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.DeviceSettingsPage);
            this.mTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTabControl.Location = new System.Drawing.Point(0, 0);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(982, 637);
            this.mTabControl.TabIndex = 0;
            // 
            // DeviceSettingsPage
            // 
            this.DeviceSettingsPage.Controls.Add(this.SWAGroupBox);
            this.DeviceSettingsPage.Controls.Add(this.BasicSettingsGroupBox);
            this.DeviceSettingsPage.Location = new System.Drawing.Point(4, 22);
            this.DeviceSettingsPage.Name = "DeviceSettingsPage";
            this.DeviceSettingsPage.Padding = new System.Windows.Forms.Padding(3);
            this.DeviceSettingsPage.Size = new System.Drawing.Size(974, 611);
            this.DeviceSettingsPage.TabIndex = 0;
            this.DeviceSettingsPage.Text = "Ustawienia urządzenia";
            this.DeviceSettingsPage.UseVisualStyleBackColor = true;
            // 
            // BasicSettingsGroupBox
            // 
            this.BasicSettingsGroupBox.Controls.Add(this.DeviceAddrNumeric);
            this.BasicSettingsGroupBox.Controls.Add(this.DeviceTypeLabel);
            this.BasicSettingsGroupBox.Controls.Add(this.DeviceDescTextBox);
            this.BasicSettingsGroupBox.Controls.Add(this.DeviceTypeComboBox);
            this.BasicSettingsGroupBox.Controls.Add(this.DeviceDescLabel);
            this.BasicSettingsGroupBox.Controls.Add(this.DeviceAddrLabel);
            this.BasicSettingsGroupBox.Location = new System.Drawing.Point(8, 6);
            this.BasicSettingsGroupBox.Name = "BasicSettingsGroupBox";
            this.BasicSettingsGroupBox.Size = new System.Drawing.Size(217, 125);
            this.BasicSettingsGroupBox.TabIndex = 0;
            this.BasicSettingsGroupBox.TabStop = false;
            this.BasicSettingsGroupBox.Text = "Ustawienia modułu";
            // 
            // DeviceAddrNumeric
            // 
            this.DeviceAddrNumeric.Location = new System.Drawing.Point(94, 23);
            this.DeviceAddrNumeric.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.DeviceAddrNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DeviceAddrNumeric.Name = "DeviceAddrNumeric";
            this.DeviceAddrNumeric.Size = new System.Drawing.Size(48, 20);
            this.DeviceAddrNumeric.TabIndex = 1;
            this.DeviceAddrNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DeviceAddrNumeric.ValueChanged += new System.EventHandler(this.DeviceAddrChanged);
            // 
            // DeviceTypeLabel
            // 
            this.DeviceTypeLabel.AutoSize = true;
            this.DeviceTypeLabel.Location = new System.Drawing.Point(6, 55);
            this.DeviceTypeLabel.Name = "DeviceTypeLabel";
            this.DeviceTypeLabel.Size = new System.Drawing.Size(82, 13);
            this.DeviceTypeLabel.TabIndex = 1;
            this.DeviceTypeLabel.Text = "Rodzaj modułu:";
            // 
            // DeviceDescTextBox
            // 
            this.DeviceDescTextBox.Location = new System.Drawing.Point(94, 85);
            this.DeviceDescTextBox.Name = "DeviceDescTextBox";
            this.DeviceDescTextBox.Size = new System.Drawing.Size(108, 20);
            this.DeviceDescTextBox.TabIndex = 12;
            this.DeviceDescTextBox.TextChanged += new System.EventHandler(this.DescriptionChanged);
            // 
            // DeviceTypeComboBox
            // 
            this.DeviceTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DeviceTypeComboBox.FormattingEnabled = true;
            this.DeviceTypeComboBox.Location = new System.Drawing.Point(94, 52);
            this.DeviceTypeComboBox.Name = "DeviceTypeComboBox";
            this.DeviceTypeComboBox.Size = new System.Drawing.Size(108, 21);
            this.DeviceTypeComboBox.TabIndex = 11;
            this.DeviceTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.DeviceTypeChanged);
            // 
            // DeviceDescLabel
            // 
            this.DeviceDescLabel.AutoSize = true;
            this.DeviceDescLabel.Location = new System.Drawing.Point(6, 88);
            this.DeviceDescLabel.Name = "DeviceDescLabel";
            this.DeviceDescLabel.Size = new System.Drawing.Size(70, 13);
            this.DeviceDescLabel.TabIndex = 10;
            this.DeviceDescLabel.Text = "Opis modułu:";
            // 
            // DeviceAddrLabel
            // 
            this.DeviceAddrLabel.AutoSize = true;
            this.DeviceAddrLabel.Location = new System.Drawing.Point(6, 25);
            this.DeviceAddrLabel.Name = "DeviceAddrLabel";
            this.DeviceAddrLabel.Size = new System.Drawing.Size(76, 13);
            this.DeviceAddrLabel.TabIndex = 9;
            this.DeviceAddrLabel.Text = "Adres modułu:";
            // 
            // DevViewToolTip
            // 
            this.DevViewToolTip.AutoPopDelay = 32767;
            this.DevViewToolTip.InitialDelay = 250;
            this.DevViewToolTip.IsBalloon = true;
            this.DevViewToolTip.ReshowDelay = 100;
            this.DevViewToolTip.ShowAlways = true;
            this.DevViewToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // SWAGroupBox
            // 
            this.SWAGroupBox.Controls.Add(this.EnableSWACheckBox);
            this.SWAGroupBox.Location = new System.Drawing.Point(231, 11);
            this.SWAGroupBox.Name = "SWAGroupBox";
            this.SWAGroupBox.Size = new System.Drawing.Size(166, 38);
            this.SWAGroupBox.TabIndex = 1;
            this.SWAGroupBox.TabStop = false;
            this.SWAGroupBox.Text = "SWA";
            this.SWAGroupBox.Visible = false;
            // 
            // EnableSWACheckBox
            // 
            this.EnableSWACheckBox.AutoSize = true;
            this.EnableSWACheckBox.Location = new System.Drawing.Point(6, 16);
            this.EnableSWACheckBox.Name = "EnableSWACheckBox";
            this.EnableSWACheckBox.Size = new System.Drawing.Size(121, 17);
            this.EnableSWACheckBox.TabIndex = 0;
            this.EnableSWACheckBox.Text = "Współpraca z SWA";
            this.EnableSWACheckBox.UseVisualStyleBackColor = true;
            this.EnableSWACheckBox.CheckedChanged += new System.EventHandler(this.EnableSWACheckBox_CheckedChanged);
            // 
            // DeviceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(982, 637);
            this.Controls.Add(this.mPanel);
            this.Name = "DeviceView";
            this.Text = "DeviceView";
            this.mPanel.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.DeviceSettingsPage.ResumeLayout(false);
            this.BasicSettingsGroupBox.ResumeLayout(false);
            this.BasicSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceAddrNumeric)).EndInit();
            this.SWAGroupBox.ResumeLayout(false);
            this.SWAGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
