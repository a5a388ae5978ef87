/*
 * Shows a dialog for the Master module's Modbus settings and maps its controls to and from the
 * Configurator's shared mModbusParamsFrame. Read queues a GET_MODBUS_PARAMETERS request. Write
 * first copies address, baud rate, stop bits and parity into that frame and then queues
 * SET_MODBUS_PARAMETERS. Replies come back through the main window, which calls ShowModbusParams
 * on the UI thread. A user close only hides the window, so the same instance and its values are
 * reused the next time it opens.
 */
using System;
using System.Windows.Forms;

namespace ModbusConfigurator
{
    /// <summary>
    /// Okno parametrów Modbus modułu Master: adres, prędkość, bity stopu, parzystość.
    /// Odczyt i zapis przez Configurator.mModbusParamsFrame, odpowiedzi przekazuje okno główne.
    /// </summary>
    public class ConfigForm : Form
    {
        #region Pola
        /// <summary>
        /// The item order is the value mapping: baud-rate items are parsed back from their text, a
        /// STOP_BITS index plus 1 is the stop-bit count, and a PARITIES index is the parity code.
        /// </summary>
        private static readonly string[] BAUDRATES = { "9600", "19200", "38400", "57600", "115200" };
        private static readonly string[] STOP_BITS = { "1", "2" };                              //wartości StopBits.One, StopBits.Two
        private static readonly string[] PARITIES = { "Brak", "Nieparzysta", "Parzysta" };      //wartości Parity.None, Odd, Even

        private ModbusConfigurator mMainForm;
        private Label AddressLabel;
        private Label BaudrateLabel;
        private Label StopBitsLabel;
        private Label ParityLabel;
        private NumericUpDown AddressNumeric;
        private ComboBox BaudrateComboBox;
        private ComboBox StopBitsComboBox;
        private ComboBox ParityComboBox;
        private Button ReadButton;
        private Button WriteButton;
        #endregion

        public ConfigForm(ModbusConfigurator pMainForm)
        {
            InitializeComponent();
            mMainForm = pMainForm;
            BaudrateComboBox.Items.AddRange(BAUDRATES);
            BaudrateComboBox.SelectedItem = ComSettings.mBaudrate.ToString();
            StopBitsComboBox.Items.AddRange(STOP_BITS);
            StopBitsComboBox.SelectedIndex = 0;
            ParityComboBox.Items.AddRange(PARITIES);
            ParityComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Wyświetla parametry odebrane z urządzenia.
        /// </summary>
        public void ShowModbusParams(Frames.ModbusParamsFrame pFrame)
        {
            AddressNumeric.Value = pFrame.mModbusParams.mDeviceAddress;
            AddressNumeric.Text = pFrame.mModbusParams.mDeviceAddress.ToString();      //Value równe poprzedniemu nie zastępuje wpisanego tekstu
            BaudrateComboBox.SelectedItem = pFrame.mModbusParams.mSerialParams.mBaudrate.ToString();
            // Inverse of the write mapping: 2 stop bits select index 1, while 1 or 0 select index
            // 0 because of the clamp (0 - 1 = -1 becomes 0).
            StopBitsComboBox.SelectedIndex = Math.Max(0, (int)pFrame.mModbusParams.mSerialParams.mStopBits - 1);
            // Parity codes above 2 are clamped to the last entry, so for example a code of 5
            // selects index 2.
            ParityComboBox.SelectedIndex = (int)Math.Min(2, pFrame.mModbusParams.mSerialParams.mParity);
        }

        private void ReadButton_Click(object sender, EventArgs e)
        {
            mMainForm.SetStatusBar("Odczyt parametrów Modbus w toku", StatusDisplayImg.WORKING_NO_SHADOW, true);
            mMainForm.GetConfigurator().AddToQueue(Frames.GET_MODBUS_PARAMETERS);
        }

        private void WriteButton_Click(object sender, EventArgs e)
        {
            Configurator lConfigurator = mMainForm.GetConfigurator();
            //Mono nie zawsze przejmuje wpisany tekst do Value przed Enter
            decimal lTypedAddress;
            // Typed text is parsed and clamped to the control's range, 0 to 255, so "300" becomes
            // 255 and the byte cast below cannot wrap.
            if (decimal.TryParse(AddressNumeric.Text, out lTypedAddress))
            {
                AddressNumeric.Value = Math.Min(Math.Max(lTypedAddress, AddressNumeric.Minimum), AddressNumeric.Maximum);
            }
            lConfigurator.mModbusParamsFrame.mModbusParams.mDeviceAddress = (byte)AddressNumeric.Value;
            lConfigurator.mModbusParamsFrame.mModbusParams.mSerialParams.mBaudrate = Convert.ToUInt32(BaudrateComboBox.SelectedItem);
            lConfigurator.mModbusParamsFrame.mModbusParams.mSerialParams.mStopBits = (uint)StopBitsComboBox.SelectedIndex + 1;
            lConfigurator.mModbusParamsFrame.mModbusParams.mSerialParams.mParity = (uint)ParityComboBox.SelectedIndex;
            mMainForm.SetStatusBar("Zapis parametrów Modbus w toku", StatusDisplayImg.WORKING_NO_SHADOW, true);
            // The shared frame is filled before the request is queued, so the write uses the
            // values from this form.
            lConfigurator.AddToQueue(Frames.SET_MODBUS_PARAMETERS);
        }

        //zamknięcie okna - okno jest tylko ukrywane
        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into hiding; other reasons, such as application
            // exit, close the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            AddressLabel = new Label();
            BaudrateLabel = new Label();
            StopBitsLabel = new Label();
            ParityLabel = new Label();
            AddressNumeric = new NumericUpDown();
            BaudrateComboBox = new ComboBox();
            StopBitsComboBox = new ComboBox();
            ParityComboBox = new ComboBox();
            ReadButton = new Button();
            WriteButton = new Button();
            ((System.ComponentModel.ISupportInitialize)AddressNumeric).BeginInit();
            this.SuspendLayout();
            //
            // etykiety
            //
            AddressLabel.AutoSize = true;
            AddressLabel.Location = new System.Drawing.Point(12, 15);
            AddressLabel.Text = "Adres urządzenia:";
            BaudrateLabel.AutoSize = true;
            BaudrateLabel.Location = new System.Drawing.Point(12, 45);
            BaudrateLabel.Text = "Prędkość transmisji:";
            StopBitsLabel.AutoSize = true;
            StopBitsLabel.Location = new System.Drawing.Point(12, 75);
            StopBitsLabel.Text = "Bity stopu:";
            ParityLabel.AutoSize = true;
            ParityLabel.Location = new System.Drawing.Point(12, 105);
            ParityLabel.Text = "Parzystość:";
            //
            // AddressNumeric
            //
            AddressNumeric.Location = new System.Drawing.Point(130, 12);
            AddressNumeric.Maximum = 255;
            AddressNumeric.Name = "AddressNumeric";
            AddressNumeric.Size = new System.Drawing.Size(120, 20);
            //
            // ComboBoxy
            //
            BaudrateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            BaudrateComboBox.Location = new System.Drawing.Point(130, 42);
            BaudrateComboBox.Name = "BaudrateComboBox";
            BaudrateComboBox.Size = new System.Drawing.Size(120, 21);
            StopBitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            StopBitsComboBox.Location = new System.Drawing.Point(130, 72);
            StopBitsComboBox.Name = "StopBitsComboBox";
            StopBitsComboBox.Size = new System.Drawing.Size(120, 21);
            ParityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ParityComboBox.Location = new System.Drawing.Point(130, 102);
            ParityComboBox.Name = "ParityComboBox";
            ParityComboBox.Size = new System.Drawing.Size(120, 21);
            //
            // ReadButton
            //
            ReadButton.Location = new System.Drawing.Point(12, 140);
            ReadButton.Name = "ReadButton";
            ReadButton.Size = new System.Drawing.Size(115, 23);
            ReadButton.Text = "Odczytaj";
            ReadButton.Click += new EventHandler(ReadButton_Click);
            //
            // WriteButton
            //
            WriteButton.Location = new System.Drawing.Point(135, 140);
            WriteButton.Name = "WriteButton";
            WriteButton.Size = new System.Drawing.Size(115, 23);
            WriteButton.Text = "Zapisz";
            WriteButton.Click += new EventHandler(WriteButton_Click);
            //
            // ConfigForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 176);
            this.Controls.Add(AddressLabel);
            this.Controls.Add(BaudrateLabel);
            this.Controls.Add(StopBitsLabel);
            this.Controls.Add(ParityLabel);
            this.Controls.Add(AddressNumeric);
            this.Controls.Add(BaudrateComboBox);
            this.Controls.Add(StopBitsComboBox);
            this.Controls.Add(ParityComboBox);
            this.Controls.Add(ReadButton);
            this.Controls.Add(WriteButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Parametry Modbus";
            this.FormClosing += new FormClosingEventHandler(ConfigForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)AddressNumeric).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
