/*
 * Shows a read-only grid that merges the data tables of the main form's device views into one
 * table. The constructor builds the designer controls, then the DataTable, then binds a
 * DataGridViewDB to that table through a BindingSource, so the table must exist before the grid.
 * ShowConfig clears the rows and refills them: for each device, one separator row with its
 * description, then its rows shifted one column right. After that, separator rows are recoloured.
 * The panel returned by GetPanel hosts the tab page with the grid, and Delete tears it down.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ModbusConfigurator.Controls;
using System.Data;

namespace ModbusConfigurator
{
    [Serializable]
    public class SystemView : Form
    {
        private ModbusConfigurator mMainForm;
        private Panel mSysPanel;    //panel do wstawienia tej klasy do głównego Panela 
        /// <summary>
        /// Backs the grid: a module column followed by one column per COLUMN_STRINGS entry.
        /// </summary>
        public DataTable mSysTable;    // tablica główna do wyświetlania w gui
        /*! Tabela główna konfiguracji systemu. */
        private DataGridViewDB mSysConfigGrid;
        /// <summary>
        /// Used as the column name, the caption and the key when copying device rows.
        /// </summary>
        private String FIRST_COLUMN = "Moduł"; // nazwa 1 kolumny

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mPanel;
        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.TabPage SystemSettingsPage;

        /// <summary>
        /// Order matters: InitializeComponent creates mPanel and the tab page, and mSysPanel then
        /// aliases mPanel. CreateSystemConfigTable must run before CreateDeviceConfigGrid because
        /// the grid binds to mSysTable and sizes itself from mSysPanel.
        /// </summary>
        public SystemView(ModbusConfigurator pMainForm, Panel pMainFormPanel)
        {
            InitializeComponent();
            mMainForm = pMainForm;
            mSysPanel = mPanel;
            mSysPanel.Size = pMainFormPanel.Size;
            CreateSystemConfigTable();
            CreateDeviceConfigGrid();
        }
        /*! \brief Wyswietla widok konfiguracji systemu
         * 
         * Metoda nakazuje najpierw skasować wcześniejszą konfigurację systemu po czym tworzy 
         * na nowo tabelę konfiguracji i ją wyświetla.
         */
        public void ShowConfig()
        {
            EraseConfig();
            CreateConfig();
        }

        public Panel GetPanel()
        {
            return mSysPanel;
        }

        public void Delete()
        {
            if (mSysPanel != null)
            {
                int countComponents = mSysPanel.Controls.Count;
                // Walks backwards because disposing a child removes it from the Controls
                // collection, which would shift the indices of a forward loop.
                for (int i = countComponents - 1; i >= 0; i--)
                {
                    mSysPanel.Controls[i].Dispose();
                }
                mSysPanel.Dispose();
                // Once the field is null, later Delete calls do nothing and GetPanel returns null.
                mSysPanel = null;
            }
        }

        /*! \brief Metoda odpowiada za stworzenie i zapełnienie tabeli systemu.
         * 
         */
        public void CreateDeviceConfigGrid()
        {
            // Reuses an existing grid, so a repeated call only restyles and rebinds it.
            if (mSysConfigGrid == null)
                mSysConfigGrid = new DataGridViewDB();


            // **set styles for grid
            mSysConfigGrid.AllowUserToAddRows = false;
            mSysConfigGrid.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Navy;
            mSysConfigGrid.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            mSysConfigGrid.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(mSysConfigGrid.Font, System.Drawing.FontStyle.Bold);
            // **center alingment of cells 
            mSysConfigGrid.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mSysConfigGrid.AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mSysConfigGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mSysConfigGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mSysConfigGrid.DefaultCellStyle.Font = new System.Drawing.Font(mSysConfigGrid.DefaultCellStyle.Font.FontFamily, 10);

            ////**width of columns
            mSysConfigGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            ////**height of rows
            mSysConfigGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;

            //**border and grid color
            mSysConfigGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            mSysConfigGrid.GridColor = System.Drawing.Color.Black;

            //**other styles
            mSysConfigGrid.RowHeadersVisible = false;
            mSysConfigGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mSysConfigGrid.MultiSelect = false;
            mSysConfigGrid.Dock = DockStyle.None;
            mSysConfigGrid.ScrollBars = ScrollBars.Both;


            // ** bingind to data table
            mSysConfigGrid.AutoGenerateColumns = true;
            // The BindingSource wraps whichever table mSysTable holds at this moment; assigning a
            // new table to mSysTable later does not rebind the grid.
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = mSysTable;
            mSysConfigGrid.DataSource = bindingSource;

            // **executed after binding complete
            mSysConfigGrid.DataBindingComplete += ConfigurationDataBindingComplete;


            // Fills the panel width and leaves 25 pixels below; for example, a 1157x552 panel with
            // the grid at Y 0 gives a 1157x527 grid.
            mSysConfigGrid.Size = new System.Drawing.Size(mSysPanel.Size.Width, mSysPanel.Size.Height - mSysConfigGrid.Location.Y - 25);
            SystemSettingsPage.Controls.Add(mSysConfigGrid);
        }

        private void ConfigurationDataBindingComplete(object sender, EventArgs e)
        {
            // Unsubscribes first so the column setup below runs only once.
            mSysConfigGrid.DataBindingComplete -= ConfigurationDataBindingComplete;
            for (int i = 0; i < mSysConfigGrid.ColumnCount; ++i)
            {
                //**Add tooltips and other caracteristisc to columns
                if (i == 0)
                {
                    mSysConfigGrid.Columns[0].ToolTipText = "Moduł, którego dotyczy konfiguracja";
                }
                else
                {
                    // Column 0 is the module column, so tooltip i-1 belongs to grid column i;
                    // COLUMN_TOOLTIPS needs at least as many entries as COLUMN_STRINGS.
                    mSysConfigGrid.Columns[i].ToolTipText = DataGridViewTexts.COLUMN_TOOLTIPS[i - 1];
                }
                mSysConfigGrid.ShowCellToolTips = true;
                mSysConfigGrid.Columns[i].Resizable = DataGridViewTriState.False;
                mSysConfigGrid.Columns[i].ReadOnly = true;
                mSysTable.Columns[i].ReadOnly = true;
                mSysConfigGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                mSysConfigGrid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
        }

        public void CreateSystemConfigTable()
        {
            mSysTable = new DataTable();

            // Builds one leading module column plus one column per entry of COLUMN_STRINGS; with
            // three strings the table gets four columns, and the first is named by FIRST_COLUMN.
            for (int i = 0; i < DataGridViewTexts.COLUMN_STRINGS.Length + 1; ++i)
            {
                // column title for table
                if (i == 0)
                {
                    var column = mSysTable.Columns.Add(FIRST_COLUMN);
                    column.Caption = FIRST_COLUMN;
                    // Unique stays off because many rows share the same first-column value, such
                    // as the single space in data rows.
                    column.Unique = false;
                }
                else
                {
                    DataColumn column = mSysTable.Columns.Add(DataGridViewTexts.COLUMN_STRINGS[i - 1]);
                    column.Caption = DataGridViewTexts.COLUMN_STRINGS[i - 1];
                    column.Unique = false;
                }
            }
        }

        public void CreateConfig()
        {
            // Nothing happens before the table exists, and null device views are skipped.
            // Highlighting runs after all rows are added so that it sees every separator.
            if (mSysTable != null)
            {
                if (mMainForm.mDeviceView != null)
                {
                    foreach (DeviceView deviceView in mMainForm.mDeviceView)
                    {
                        if (deviceView != null)
                        {
                            CreateRowsFromDevice(deviceView);
                        }
                    }
                }
                HighlightDeviceSeparatorRows();
            }

        }

        private void CreateRowsFromDevice(DeviceView pDev)
        {
            if (pDev != null)
            {
                DataTable table = pDev.GetDataTable();

                // The separator row sets only the first column, so its other cells stay DBNull.
                DataRow deviceSeparatorRow = mSysTable.NewRow();
                deviceSeparatorRow[FIRST_COLUMN] = pDev.mFullDevDesc;
                mSysTable.Rows.Add(deviceSeparatorRow);

                for (int i = 0; i < table.Rows.Count; ++i)
                {
                    DataRow row = mSysTable.NewRow();
                    row[FIRST_COLUMN] = " ";
                    for (int j = 0; j < table.Columns.Count; ++j)
                    {
                        // Device column j lands in system column j+1, so a device table must have
                        // no more columns than COLUMN_STRINGS has entries. A device with two rows
                        // adds three rows in total, counting the separator.
                        row[j + 1] = table.Rows[i][j];
                    }
                    mSysTable.Rows.Add(row);
                }
            }
        }

        private void HighlightDeviceSeparatorRows()
        {
            if (mSysConfigGrid != null)
            {
                for (int i = 0; i < mSysConfigGrid.Rows.Count; ++i)
                {
                    // Rows are picked by their second cell: DBNull.ToString() yields an empty
                    // string, so any row whose first data column is empty, separator or not, is
                    // coloured white on cornflower blue.
                    if (mSysConfigGrid.Rows[i].Cells[1].Value.ToString() == "")
                    {
                        mSysConfigGrid.Rows[i].DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                        mSysConfigGrid.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.CornflowerBlue;
                    }
                }
            }
        }

        public void EraseConfig()
        {
            if (mSysTable != null)
            {
                // Only rows are removed; the columns and the grid binding stay, so ShowConfig
                // refills the same table without duplicating rows.
                mSysTable.Rows.Clear();
            }
        }

        // EVENTS
        private void OnResize(object sender, EventArgs e)
        {
            if (mSysConfigGrid != null)
            {
                // Runs on mPanel.Resize, which InitializeComponent wires up; the grid keeps 10
                // pixels of horizontal margin and stretches to the bottom of the tab page.
                mSysConfigGrid.Size = new System.Drawing.Size(mSysPanel.Size.Width-10, SystemSettingsPage.Size.Height - mSysConfigGrid.Location.Y);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// mPanel fills the form and holds a TabControl that also fills it, whose single page,
        /// SystemSettingsPage, later receives the grid. Layout is suspended while children are
        /// added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPanel = new System.Windows.Forms.Panel();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.SystemSettingsPage = new System.Windows.Forms.TabPage();
            this.mPanel.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanel
            // 
            this.mPanel.AutoSize = true;
            this.mPanel.Controls.Add(this.mTabControl);
            this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanel.Location = new System.Drawing.Point(0, 0);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(1157, 552);
            this.mPanel.TabIndex = 2;
            this.mPanel.Resize += new System.EventHandler(this.OnResize);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.SystemSettingsPage);
            this.mTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTabControl.Location = new System.Drawing.Point(0, 0);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(1157, 552);
            this.mTabControl.TabIndex = 0;
            // 
            // SystemSettingsPage
            // 
            this.SystemSettingsPage.Location = new System.Drawing.Point(4, 22);
            this.SystemSettingsPage.Name = "SystemSettingsPage";
            this.SystemSettingsPage.Padding = new System.Windows.Forms.Padding(3);
            this.SystemSettingsPage.Size = new System.Drawing.Size(1149, 526);
            this.SystemSettingsPage.TabIndex = 0;
            this.SystemSettingsPage.Text = "Ustawienia systemu";
            this.SystemSettingsPage.UseVisualStyleBackColor = true;
            // 
            // SystemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1157, 552);
            this.Controls.Add(this.mPanel);
            this.Name = "SystemView";
            this.Text = "SystemView";
            this.mPanel.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
