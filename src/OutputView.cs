/*
 * Edits the configuration of one device output in a Windows Forms form and turns it into the
 * structures the rest of the program sends to the device. The settings are the output number and
 * description, three timings counted in 100 ms steps, up to four input events, sixteen DWA calls
 * and eighteen SWA alarms. Control handlers write each change into the shared Output model
 * mOutput, and StoreFormDataInStruct copies the whole form into it again before GetConfigStruct
 * packs it into Structures.OutputConfig. One constructor sets up a new output completely. The
 * project-loading constructor suspends the handlers, sets mLoadingProject and leaves binding and
 * loading values to InitializeAndLoad. The flags mSuspendEvents, mNotifyOnChanges and
 * mLoadingProject decide whether a handler runs, raises PropertyChanged, or may overwrite stored
 * input numbers.
 */
namespace ModbusConfigurator
{
    using System.Windows.Forms;

    public class OutputView : Form
    {
        /// <summary>
        /// Tree node that shows this output in the project tree. Initialize and DescriptionChanged
        /// keep its Text as "description #number", and Delete removes it from the tree.
        /// </summary>
        public System.Windows.Forms.TreeNode mNode;
        /// <summary>
        /// Same panel object as mPanel, assigned in both constructors and resized to the main
        /// form's panel so the main form can host it. Delete disposes it and sets it to null, and
        /// that null makes a second Delete skip the disposal and slot clearing.
        /// </summary>
        public System.Windows.Forms.Panel mOutputPanel;
        /// <summary>
        /// Model that every handler writes into and that GetConfigStruct reads. The same reference
        /// sits in the parent device's mOutputs slot for this output number: OutputNumberChanged
        /// moves it to another slot and Delete clears the slot and then nulls this field.
        /// </summary>
        public Output mOutput;

        /// <summary>
        /// Root panel docked to fill the form; it holds the tab control with the settings page and
        /// the events page.
        /// </summary>
        private System.Windows.Forms.Panel mPanel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// One balloon tooltip reused for every trigger-conflict warning. Show and Hide both target
        /// mPanel, so a new warning replaces the previous one.
        /// </summary>
        private System.Windows.Forms.ToolTip mNotificationToolTip = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// Standard Form dispose pattern: the components container is released only on an explicit
        /// dispose and only when it exists, then the base Form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPanel = new Panel();
            this.mTabControl = new TabControl();
            this.OutputSettingsPage = new TabPage();
            this.OtherGroupBox = new GroupBox();
            this.InputEvTimerResetCheckBox = new CheckBox();
            this.InputEvTimerResetLabel = new Label();
            this.DWATimerResetCheckBox = new CheckBox();
            this.DWAOutputTimerResetLabel = new Label();
            this.TimeConfigGroupBox = new GroupBox();
            this.DeactivationDelayInSecLabel = new Label();
            this.OutputDeactivationDelayNumeric = new NumericUpDown();
            this.OutputDeactivationDelayLabel = new Label();
            this.OutputActivationTimeTypeCB = new ComboBox();
            this.ActivationTimeInSecLabel = new Label();
            this.ActivationDelayInSecLabel = new Label();
            this.OutputActivationTimeNumeric = new NumericUpDown();
            this.OutputActivationDelayNumeric = new NumericUpDown();
            this.OutputActivationTime = new Label();
            this.OutputActivationDelayLabel = new Label();
            this.BasicSettingsGroupBox = new GroupBox();
            this.OutputDescTextBox = new TextBox();
            this.OutputNumberComboBox = new ComboBox();
            this.OutputDescLabel = new Label();
            this.OutputNumberLabel = new Label();
            this.EventsTabPage = new TabPage();
            this.ReactToSWAGroupBox = new GroupBox();
            this.ReactionLabel1 = new Label();
            this.AlarmNoLabel1 = new Label();
            this.Alarm17Reaction = new ComboBox();
            this.Alarm16Reaction = new ComboBox();
            this.Alarm15Reaction = new ComboBox();
            this.Alarm14Reaction = new ComboBox();
            this.Alarm13Reaction = new ComboBox();
            this.Alarm12Reaction = new ComboBox();
            this.Alarm11Reaction = new ComboBox();
            this.Alarm10Reaction = new ComboBox();
            this.Alarm9Reaction = new ComboBox();
            this.Alarm8Reaction = new ComboBox();
            this.Alarm7Reaction = new ComboBox();
            this.Alarm6Reaction = new ComboBox();
            this.Alarm5Reaction = new ComboBox();
            this.Alarm4Reaction = new ComboBox();
            this.Alarm3Reaction = new ComboBox();
            this.Alarm2Reaction = new ComboBox();
            this.Alarm1Reaction = new ComboBox();
            this.Alarm0Reaction = new ComboBox();
            this.Alarm17Enabled = new CheckBox();
            this.Alarm16Enabled = new CheckBox();
            this.Alarm15Enabled = new CheckBox();
            this.Alarm14Enabled = new CheckBox();
            this.Alarm13Enabled = new CheckBox();
            this.Alarm12Enabled = new CheckBox();
            this.Alarm11Enabled = new CheckBox();
            this.Alarm10Enabled = new CheckBox();
            this.Alarm9Enabled = new CheckBox();
            this.Alarm8Enabled = new CheckBox();
            this.Alarm7Enabled = new CheckBox();
            this.Alarm6Enabled = new CheckBox();
            this.Alarm5Enabled = new CheckBox();
            this.Alarm4Enabled = new CheckBox();
            this.Alarm3Enabled = new CheckBox();
            this.Alarm2Enabled = new CheckBox();
            this.Alarm1Enabled = new CheckBox();
            this.Alarm0Enabled = new CheckBox();
            this.DWAGroupBox = new GroupBox();
            this.EnableTriggerTypeLabel3 = new Label();
            this.DisableTriggerTypeLabel3 = new Label();
            this.DisableTriggerTypeLabel2 = new Label();
            this.EnableTriggerTypeLabel2 = new Label();
            this.DWADisableTriggerType8 = new ComboBox();
            this.DWADisableTriggerType7 = new ComboBox();
            this.DWADisableTriggerType6 = new ComboBox();
            this.DWADisableTriggerType5 = new ComboBox();
            this.DWADisableTriggerType4 = new ComboBox();
            this.DWADisableTriggerType3 = new ComboBox();
            this.DWADisableTriggerType2 = new ComboBox();
            this.DWADisableTriggerType1 = new ComboBox();
            this.DWADisableTriggerType16 = new ComboBox();
            this.DWADisableTriggerType15 = new ComboBox();
            this.DWADisableTriggerType14 = new ComboBox();
            this.DWADisableTriggerType13 = new ComboBox();
            this.DWADisableTriggerType12 = new ComboBox();
            this.DWADisableTriggerType11 = new ComboBox();
            this.DWADisableTriggerType10 = new ComboBox();
            this.DWADisableTriggerType9 = new ComboBox();
            this.DWAEnableTriggerType16 = new ComboBox();
            this.DWAEnableTriggerType15 = new ComboBox();
            this.DWAEnableTriggerType14 = new ComboBox();
            this.DWAEnableTriggerType13 = new ComboBox();
            this.DWAEnableTriggerType12 = new ComboBox();
            this.DWAEnableTriggerType11 = new ComboBox();
            this.DWAEnableTriggerType10 = new ComboBox();
            this.DWAEnableTriggerType9 = new ComboBox();
            this.DWACheckBox16 = new CheckBox();
            this.DWAEnableTriggerType8 = new ComboBox();
            this.DWAEnableTriggerType7 = new ComboBox();
            this.DWAEnableTriggerType6 = new ComboBox();
            this.DWAEnableTriggerType5 = new ComboBox();
            this.DWAEnableTriggerType4 = new ComboBox();
            this.DWAEnableTriggerType3 = new ComboBox();
            this.DWAEnableTriggerType2 = new ComboBox();
            this.DWAEnableTriggerType1 = new ComboBox();
            this.DWACheckBox15 = new CheckBox();
            this.DWACheckBox14 = new CheckBox();
            this.DWACheckBox13 = new CheckBox();
            this.DWACheckBox12 = new CheckBox();
            this.DWACheckBox11 = new CheckBox();
            this.DWACheckBox10 = new CheckBox();
            this.DWACheckBox9 = new CheckBox();
            this.DWACheckBox8 = new CheckBox();
            this.DWACheckBox7 = new CheckBox();
            this.DWACheckBox6 = new CheckBox();
            this.DWACheckBox5 = new CheckBox();
            this.DWACheckBox4 = new CheckBox();
            this.DWACheckBox3 = new CheckBox();
            this.DWACheckBox2 = new CheckBox();
            this.DWACheckBox1 = new CheckBox();
            this.InputEventsGroupBox = new GroupBox();
            this.FourthEventDisableTriggerComboBox = new ComboBox();
            this.ThirdEventDisableTriggerComboBox = new ComboBox();
            this.SecondEventDisableTriggerComboBox = new ComboBox();
            this.FirstEventDisableTriggerComboBox = new ComboBox();
            this.DisableTriggerTypeLabel = new Label();
            this.FourthEventEnableTriggerComboBox = new ComboBox();
            this.FourthEventInputComboBox = new ComboBox();
            this.FourthEventSourceComboBox = new ComboBox();
            this.FourthEvCheckBox = new CheckBox();
            this.ThirdEventEnableTriggerComboBox = new ComboBox();
            this.ThirdEventInputComboBox = new ComboBox();
            this.ThirdEventSourceComboBox = new ComboBox();
            this.ThirdEvCheckBox = new CheckBox();
            this.SecondEventEnableTriggerComboBox = new ComboBox();
            this.SecondEventInputComboBox = new ComboBox();
            this.SecondEventSourceComboBox = new ComboBox();
            this.SecondEvCheckBox = new CheckBox();
            this.FirstEventEnableTriggerComboBox = new ComboBox();
            this.FirstEventInputComboBox = new ComboBox();
            this.FirstEventSourceComboBox = new ComboBox();
            this.FirstEvCheckBox = new CheckBox();
            this.EnableTriggerTypeLabel = new Label();
            this.InputNumberLabel = new Label();
            this.EventSourceLabel = new Label();
            this.EventActiveLabel = new Label();
            this.mPanel.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.OutputSettingsPage.SuspendLayout();
            this.OtherGroupBox.SuspendLayout();
            this.TimeConfigGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OutputDeactivationDelayNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputActivationTimeNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputActivationDelayNumeric)).BeginInit();
            this.BasicSettingsGroupBox.SuspendLayout();
            this.EventsTabPage.SuspendLayout();
            this.ReactToSWAGroupBox.SuspendLayout();
            this.DWAGroupBox.SuspendLayout();
            this.InputEventsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanel
            // 
            this.mPanel.AutoSize = true;
            this.mPanel.Controls.Add(this.mTabControl);
            this.mPanel.Dock = DockStyle.Fill;
            this.mPanel.Location = new System.Drawing.Point(0, 0);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(1089, 592);
            this.mPanel.TabIndex = 0;
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.OutputSettingsPage);
            this.mTabControl.Controls.Add(this.EventsTabPage);
            this.mTabControl.Dock = DockStyle.Fill;
            this.mTabControl.Location = new System.Drawing.Point(0, 0);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(1089, 592);
            this.mTabControl.TabIndex = 0;
            this.mTabControl.SelectedIndexChanged += new System.EventHandler(this.VisiblePageChanged);
            // 
            // OutputSettingsPage
            // 
            this.OutputSettingsPage.AutoScroll = true;
            this.OutputSettingsPage.Controls.Add(this.OtherGroupBox);
            this.OutputSettingsPage.Controls.Add(this.TimeConfigGroupBox);
            this.OutputSettingsPage.Controls.Add(this.BasicSettingsGroupBox);
            this.OutputSettingsPage.Location = new System.Drawing.Point(4, 22);
            this.OutputSettingsPage.Name = "OutputSettingsPage";
            this.OutputSettingsPage.Padding = new Padding(3);
            this.OutputSettingsPage.Size = new System.Drawing.Size(1048, 566);
            this.OutputSettingsPage.TabIndex = 0;
            this.OutputSettingsPage.Text = "Ustawienia wyjścia";
            this.OutputSettingsPage.UseVisualStyleBackColor = true;
            // 
            // OtherGroupBox
            // 
            this.OtherGroupBox.Controls.Add(this.InputEvTimerResetCheckBox);
            this.OtherGroupBox.Controls.Add(this.InputEvTimerResetLabel);
            this.OtherGroupBox.Controls.Add(this.DWATimerResetCheckBox);
            this.OtherGroupBox.Controls.Add(this.DWAOutputTimerResetLabel);
            this.OtherGroupBox.Location = new System.Drawing.Point(8, 244);
            this.OtherGroupBox.Name = "OtherGroupBox";
            this.OtherGroupBox.Size = new System.Drawing.Size(285, 77);
            this.OtherGroupBox.TabIndex = 2;
            this.OtherGroupBox.TabStop = false;
            this.OtherGroupBox.Text = "Inne";
            // 
            // InputEvTimerResetCheckBox
            // 
            this.InputEvTimerResetCheckBox.AutoSize = true;
            this.InputEvTimerResetCheckBox.Location = new System.Drawing.Point(261, 26);
            this.InputEvTimerResetCheckBox.Name = "InputEvTimerResetCheckBox";
            this.InputEvTimerResetCheckBox.Size = new System.Drawing.Size(15, 14);
            this.InputEvTimerResetCheckBox.TabIndex = 16;
            this.InputEvTimerResetCheckBox.UseVisualStyleBackColor = true;
            this.InputEvTimerResetCheckBox.CheckedChanged += new System.EventHandler(this.AdditionalConfigChanged);
            // 
            // InputEvTimerResetLabel
            // 
            this.InputEvTimerResetLabel.AutoSize = true;
            this.InputEvTimerResetLabel.Location = new System.Drawing.Point(6, 26);
            this.InputEvTimerResetLabel.Name = "InputEvTimerResetLabel";
            this.InputEvTimerResetLabel.Size = new System.Drawing.Size(232, 13);
            this.InputEvTimerResetLabel.TabIndex = 15;
            this.InputEvTimerResetLabel.Text = "Ponowne wyzwolenie licznika czasu (od wejść):";
            // 
            // DWATimerResetCheckBox
            // 
            this.DWATimerResetCheckBox.AutoSize = true;
            this.DWATimerResetCheckBox.Location = new System.Drawing.Point(261, 49);
            this.DWATimerResetCheckBox.Name = "DWATimerResetCheckBox";
            this.DWATimerResetCheckBox.Size = new System.Drawing.Size(15, 14);
            this.DWATimerResetCheckBox.TabIndex = 12;
            this.DWATimerResetCheckBox.UseVisualStyleBackColor = true;
            this.DWATimerResetCheckBox.CheckedChanged += new System.EventHandler(this.AdditionalConfigChanged);
            // 
            // DWAOutputTimerResetLabel
            // 
            this.DWAOutputTimerResetLabel.AutoSize = true;
            this.DWAOutputTimerResetLabel.Location = new System.Drawing.Point(6, 50);
            this.DWAOutputTimerResetLabel.Name = "DWAOutputTimerResetLabel";
            this.DWAOutputTimerResetLabel.Size = new System.Drawing.Size(231, 13);
            this.DWAOutputTimerResetLabel.TabIndex = 10;
            this.DWAOutputTimerResetLabel.Text = "Ponowne wyzwolenie licznika czasu (od DWA):";
            // 
            // TimeConfigGroupBox
            // 
            this.TimeConfigGroupBox.Controls.Add(this.DeactivationDelayInSecLabel);
            this.TimeConfigGroupBox.Controls.Add(this.OutputDeactivationDelayNumeric);
            this.TimeConfigGroupBox.Controls.Add(this.OutputDeactivationDelayLabel);
            this.TimeConfigGroupBox.Controls.Add(this.OutputActivationTimeTypeCB);
            this.TimeConfigGroupBox.Controls.Add(this.ActivationTimeInSecLabel);
            this.TimeConfigGroupBox.Controls.Add(this.ActivationDelayInSecLabel);
            this.TimeConfigGroupBox.Controls.Add(this.OutputActivationTimeNumeric);
            this.TimeConfigGroupBox.Controls.Add(this.OutputActivationDelayNumeric);
            this.TimeConfigGroupBox.Controls.Add(this.OutputActivationTime);
            this.TimeConfigGroupBox.Controls.Add(this.OutputActivationDelayLabel);
            this.TimeConfigGroupBox.Location = new System.Drawing.Point(8, 112);
            this.TimeConfigGroupBox.Name = "TimeConfigGroupBox";
            this.TimeConfigGroupBox.Size = new System.Drawing.Size(599, 126);
            this.TimeConfigGroupBox.TabIndex = 1;
            this.TimeConfigGroupBox.TabStop = false;
            this.TimeConfigGroupBox.Text = "Konfiguracja czasów";
            // 
            // DeactivationDelayInSecLabel
            // 
            this.DeactivationDelayInSecLabel.AutoSize = true;
            this.DeactivationDelayInSecLabel.Location = new System.Drawing.Point(326, 98);
            this.DeactivationDelayInSecLabel.Name = "DeactivationDelayInSecLabel";
            this.DeactivationDelayInSecLabel.Size = new System.Drawing.Size(51, 13);
            this.DeactivationDelayInSecLabel.TabIndex = 19;
            this.DeactivationDelayInSecLabel.Text = "0 sekund";
            this.DeactivationDelayInSecLabel.Visible = false;
            // 
            // OutputDeactivationDelayNumeric
            // 
            this.OutputDeactivationDelayNumeric.Location = new System.Drawing.Point(238, 96);
            this.OutputDeactivationDelayNumeric.Name = "OutputDeactivationDelayNumeric";
            this.OutputDeactivationDelayNumeric.Size = new System.Drawing.Size(82, 20);
            this.OutputDeactivationDelayNumeric.TabIndex = 18;
            this.OutputDeactivationDelayNumeric.ThousandsSeparator = true;
            this.OutputDeactivationDelayNumeric.Visible = false;
            this.OutputDeactivationDelayNumeric.ValueChanged += new System.EventHandler(this.DelaysChanged);
            // 
            // OutputDeactivationDelayLabel
            // 
            this.OutputDeactivationDelayLabel.AutoSize = true;
            this.OutputDeactivationDelayLabel.Location = new System.Drawing.Point(6, 98);
            this.OutputDeactivationDelayLabel.Name = "OutputDeactivationDelayLabel";
            this.OutputDeactivationDelayLabel.Size = new System.Drawing.Size(226, 13);
            this.OutputDeactivationDelayLabel.TabIndex = 17;
            this.OutputDeactivationDelayLabel.Text = "Czas opóźnienia wyłączenia wyjścia [x100ms]:";
            this.OutputDeactivationDelayLabel.Visible = false;
            // 
            // OutputActivationTimeTypeCB
            // 
            this.OutputActivationTimeTypeCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.OutputActivationTimeTypeCB.FormattingEnabled = true;
            this.OutputActivationTimeTypeCB.Items.AddRange(new object[] {
            "Załączenie stałe",
            "Na określony czas"});
            this.OutputActivationTimeTypeCB.Location = new System.Drawing.Point(182, 61);
            this.OutputActivationTimeTypeCB.Name = "OutputActivationTimeTypeCB";
            this.OutputActivationTimeTypeCB.Size = new System.Drawing.Size(121, 21);
            this.OutputActivationTimeTypeCB.TabIndex = 16;
            this.OutputActivationTimeTypeCB.SelectionChangeCommitted += new System.EventHandler(this.OutputActivationTimeTypeCB_SelectionChangeCommitted);
            // 
            // ActivationTimeInSecLabel
            // 
            this.ActivationTimeInSecLabel.AutoSize = true;
            this.ActivationTimeInSecLabel.Location = new System.Drawing.Point(411, 63);
            this.ActivationTimeInSecLabel.Name = "ActivationTimeInSecLabel";
            this.ActivationTimeInSecLabel.Size = new System.Drawing.Size(51, 13);
            this.ActivationTimeInSecLabel.TabIndex = 14;
            this.ActivationTimeInSecLabel.Text = "0 sekund";
            this.ActivationTimeInSecLabel.Visible = false;
            // 
            // ActivationDelayInSecLabel
            // 
            this.ActivationDelayInSecLabel.AutoSize = true;
            this.ActivationDelayInSecLabel.Location = new System.Drawing.Point(320, 25);
            this.ActivationDelayInSecLabel.Name = "ActivationDelayInSecLabel";
            this.ActivationDelayInSecLabel.Size = new System.Drawing.Size(51, 13);
            this.ActivationDelayInSecLabel.TabIndex = 13;
            this.ActivationDelayInSecLabel.Text = "0 sekund";
            // 
            // OutputActivationTimeNumeric
            // 
            this.OutputActivationTimeNumeric.Location = new System.Drawing.Point(323, 61);
            this.OutputActivationTimeNumeric.Name = "OutputActivationTimeNumeric";
            this.OutputActivationTimeNumeric.Size = new System.Drawing.Size(82, 20);
            this.OutputActivationTimeNumeric.TabIndex = 12;
            this.OutputActivationTimeNumeric.ThousandsSeparator = true;
            this.OutputActivationTimeNumeric.Visible = false;
            this.OutputActivationTimeNumeric.ValueChanged += new System.EventHandler(this.DelaysChanged);
            // 
            // OutputActivationDelayNumeric
            // 
            this.OutputActivationDelayNumeric.Location = new System.Drawing.Point(223, 23);
            this.OutputActivationDelayNumeric.Name = "OutputActivationDelayNumeric";
            this.OutputActivationDelayNumeric.Size = new System.Drawing.Size(82, 20);
            this.OutputActivationDelayNumeric.TabIndex = 11;
            this.OutputActivationDelayNumeric.ThousandsSeparator = true;
            this.OutputActivationDelayNumeric.ValueChanged += new System.EventHandler(this.DelaysChanged);
            // 
            // OutputActivationTime
            // 
            this.OutputActivationTime.AutoSize = true;
            this.OutputActivationTime.Location = new System.Drawing.Point(6, 63);
            this.OutputActivationTime.Name = "OutputActivationTime";
            this.OutputActivationTime.Size = new System.Drawing.Size(170, 13);
            this.OutputActivationTime.TabIndex = 10;
            this.OutputActivationTime.Text = "Czas załączenia wyjścia [x100ms]:";
            // 
            // OutputActivationDelayLabel
            // 
            this.OutputActivationDelayLabel.AutoSize = true;
            this.OutputActivationDelayLabel.Location = new System.Drawing.Point(6, 25);
            this.OutputActivationDelayLabel.Name = "OutputActivationDelayLabel";
            this.OutputActivationDelayLabel.Size = new System.Drawing.Size(211, 13);
            this.OutputActivationDelayLabel.TabIndex = 9;
            this.OutputActivationDelayLabel.Text = "Opóźnienie uruchomienia wyjścia [x100ms]:";
            // 
            // BasicSettingsGroupBox
            // 
            this.BasicSettingsGroupBox.Controls.Add(this.OutputDescTextBox);
            this.BasicSettingsGroupBox.Controls.Add(this.OutputNumberComboBox);
            this.BasicSettingsGroupBox.Controls.Add(this.OutputDescLabel);
            this.BasicSettingsGroupBox.Controls.Add(this.OutputNumberLabel);
            this.BasicSettingsGroupBox.Location = new System.Drawing.Point(8, 6);
            this.BasicSettingsGroupBox.Name = "BasicSettingsGroupBox";
            this.BasicSettingsGroupBox.Size = new System.Drawing.Size(199, 100);
            this.BasicSettingsGroupBox.TabIndex = 0;
            this.BasicSettingsGroupBox.TabStop = false;
            this.BasicSettingsGroupBox.Text = "Ustawienia wyjścia";
            // 
            // OutputDescTextBox
            // 
            this.OutputDescTextBox.Location = new System.Drawing.Point(90, 60);
            this.OutputDescTextBox.Name = "OutputDescTextBox";
            this.OutputDescTextBox.Size = new System.Drawing.Size(95, 20);
            this.OutputDescTextBox.TabIndex = 12;
            this.OutputDescTextBox.TextChanged += new System.EventHandler(this.DescriptionChanged);
            // 
            // OutputNumberComboBox
            // 
            this.OutputNumberComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.OutputNumberComboBox.FormattingEnabled = true;
            this.OutputNumberComboBox.Location = new System.Drawing.Point(90, 19);
            this.OutputNumberComboBox.Name = "OutputNumberComboBox";
            this.OutputNumberComboBox.Size = new System.Drawing.Size(95, 21);
            this.OutputNumberComboBox.TabIndex = 11;
            this.OutputNumberComboBox.SelectedIndexChanged += new System.EventHandler(this.OutputNumberChanged);
            // 
            // OutputDescLabel
            // 
            this.OutputDescLabel.AutoSize = true;
            this.OutputDescLabel.Location = new System.Drawing.Point(6, 63);
            this.OutputDescLabel.Name = "OutputDescLabel";
            this.OutputDescLabel.Size = new System.Drawing.Size(68, 13);
            this.OutputDescLabel.TabIndex = 10;
            this.OutputDescLabel.Text = "Opis wyjścia:";
            // 
            // OutputNumberLabel
            // 
            this.OutputNumberLabel.AutoSize = true;
            this.OutputNumberLabel.Location = new System.Drawing.Point(6, 25);
            this.OutputNumberLabel.Name = "OutputNumberLabel";
            this.OutputNumberLabel.Size = new System.Drawing.Size(78, 13);
            this.OutputNumberLabel.TabIndex = 9;
            this.OutputNumberLabel.Text = "Numer wyjścia:";
            // 
            // EventsTabPage
            // 
            this.EventsTabPage.AutoScroll = true;
            this.EventsTabPage.Controls.Add(this.ReactToSWAGroupBox);
            this.EventsTabPage.Controls.Add(this.DWAGroupBox);
            this.EventsTabPage.Controls.Add(this.InputEventsGroupBox);
            this.EventsTabPage.Location = new System.Drawing.Point(4, 22);
            this.EventsTabPage.Name = "EventsTabPage";
            this.EventsTabPage.Padding = new Padding(3);
            this.EventsTabPage.Size = new System.Drawing.Size(1081, 566);
            this.EventsTabPage.TabIndex = 1;
            this.EventsTabPage.Text = "Reakcja na zdarzenia";
            this.EventsTabPage.UseVisualStyleBackColor = true;
            // 
            // ReactToSWAGroupBox
            // 
            this.ReactToSWAGroupBox.Controls.Add(this.ReactionLabel1);
            this.ReactToSWAGroupBox.Controls.Add(this.AlarmNoLabel1);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm17Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm16Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm15Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm14Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm13Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm12Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm11Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm10Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm9Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm8Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm7Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm6Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm5Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm4Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm3Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm2Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm1Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm0Reaction);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm17Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm16Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm15Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm14Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm13Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm12Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm11Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm10Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm9Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm8Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm7Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm6Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm5Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm4Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm3Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm2Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm1Enabled);
            this.ReactToSWAGroupBox.Controls.Add(this.Alarm0Enabled);
            this.ReactToSWAGroupBox.Location = new System.Drawing.Point(787, 6);
            this.ReactToSWAGroupBox.Name = "ReactToSWAGroupBox";
            this.ReactToSWAGroupBox.Size = new System.Drawing.Size(282, 551);
            this.ReactToSWAGroupBox.TabIndex = 2;
            this.ReactToSWAGroupBox.TabStop = false;
            this.ReactToSWAGroupBox.Text = "Reakcje na wywołania SWA";
            // 
            // ReactionLabel1
            // 
            this.ReactionLabel1.AutoSize = true;
            this.ReactionLabel1.Location = new System.Drawing.Point(185, 16);
            this.ReactionLabel1.Name = "ReactionLabel1";
            this.ReactionLabel1.Size = new System.Drawing.Size(47, 13);
            this.ReactionLabel1.TabIndex = 55;
            this.ReactionLabel1.Text = "Reakcja";
            // 
            // AlarmNoLabel1
            // 
            this.AlarmNoLabel1.AutoSize = true;
            this.AlarmNoLabel1.Location = new System.Drawing.Point(17, 16);
            this.AlarmNoLabel1.Name = "AlarmNoLabel1";
            this.AlarmNoLabel1.Size = new System.Drawing.Size(33, 13);
            this.AlarmNoLabel1.TabIndex = 52;
            this.AlarmNoLabel1.Text = "Alarm";
            // 
            // Alarm17Reaction
            // 
            this.Alarm17Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm17Reaction.Enabled = false;
            this.Alarm17Reaction.FormattingEnabled = true;
            this.Alarm17Reaction.Location = new System.Drawing.Point(153, 517);
            this.Alarm17Reaction.Name = "Alarm17Reaction";
            this.Alarm17Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm17Reaction.TabIndex = 35;
            // 
            // Alarm16Reaction
            // 
            this.Alarm16Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm16Reaction.Enabled = false;
            this.Alarm16Reaction.FormattingEnabled = true;
            this.Alarm16Reaction.Location = new System.Drawing.Point(153, 489);
            this.Alarm16Reaction.Name = "Alarm16Reaction";
            this.Alarm16Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm16Reaction.TabIndex = 34;
            // 
            // Alarm15Reaction
            // 
            this.Alarm15Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm15Reaction.Enabled = false;
            this.Alarm15Reaction.FormattingEnabled = true;
            this.Alarm15Reaction.Location = new System.Drawing.Point(153, 461);
            this.Alarm15Reaction.Name = "Alarm15Reaction";
            this.Alarm15Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm15Reaction.TabIndex = 33;
            // 
            // Alarm14Reaction
            // 
            this.Alarm14Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm14Reaction.Enabled = false;
            this.Alarm14Reaction.FormattingEnabled = true;
            this.Alarm14Reaction.Location = new System.Drawing.Point(153, 433);
            this.Alarm14Reaction.Name = "Alarm14Reaction";
            this.Alarm14Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm14Reaction.TabIndex = 32;
            // 
            // Alarm13Reaction
            // 
            this.Alarm13Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm13Reaction.Enabled = false;
            this.Alarm13Reaction.FormattingEnabled = true;
            this.Alarm13Reaction.Location = new System.Drawing.Point(153, 405);
            this.Alarm13Reaction.Name = "Alarm13Reaction";
            this.Alarm13Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm13Reaction.TabIndex = 31;
            // 
            // Alarm12Reaction
            // 
            this.Alarm12Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm12Reaction.Enabled = false;
            this.Alarm12Reaction.FormattingEnabled = true;
            this.Alarm12Reaction.Location = new System.Drawing.Point(153, 377);
            this.Alarm12Reaction.Name = "Alarm12Reaction";
            this.Alarm12Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm12Reaction.TabIndex = 30;
            // 
            // Alarm11Reaction
            // 
            this.Alarm11Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm11Reaction.Enabled = false;
            this.Alarm11Reaction.FormattingEnabled = true;
            this.Alarm11Reaction.Location = new System.Drawing.Point(153, 349);
            this.Alarm11Reaction.Name = "Alarm11Reaction";
            this.Alarm11Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm11Reaction.TabIndex = 29;
            // 
            // Alarm10Reaction
            // 
            this.Alarm10Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm10Reaction.Enabled = false;
            this.Alarm10Reaction.FormattingEnabled = true;
            this.Alarm10Reaction.Location = new System.Drawing.Point(153, 321);
            this.Alarm10Reaction.Name = "Alarm10Reaction";
            this.Alarm10Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm10Reaction.TabIndex = 28;
            // 
            // Alarm9Reaction
            // 
            this.Alarm9Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm9Reaction.Enabled = false;
            this.Alarm9Reaction.FormattingEnabled = true;
            this.Alarm9Reaction.Location = new System.Drawing.Point(153, 293);
            this.Alarm9Reaction.Name = "Alarm9Reaction";
            this.Alarm9Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm9Reaction.TabIndex = 27;
            // 
            // Alarm8Reaction
            // 
            this.Alarm8Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm8Reaction.Enabled = false;
            this.Alarm8Reaction.FormattingEnabled = true;
            this.Alarm8Reaction.Location = new System.Drawing.Point(153, 265);
            this.Alarm8Reaction.Name = "Alarm8Reaction";
            this.Alarm8Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm8Reaction.TabIndex = 26;
            // 
            // Alarm7Reaction
            // 
            this.Alarm7Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm7Reaction.Enabled = false;
            this.Alarm7Reaction.FormattingEnabled = true;
            this.Alarm7Reaction.Location = new System.Drawing.Point(153, 237);
            this.Alarm7Reaction.Name = "Alarm7Reaction";
            this.Alarm7Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm7Reaction.TabIndex = 25;
            // 
            // Alarm6Reaction
            // 
            this.Alarm6Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm6Reaction.Enabled = false;
            this.Alarm6Reaction.FormattingEnabled = true;
            this.Alarm6Reaction.Location = new System.Drawing.Point(153, 209);
            this.Alarm6Reaction.Name = "Alarm6Reaction";
            this.Alarm6Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm6Reaction.TabIndex = 24;
            // 
            // Alarm5Reaction
            // 
            this.Alarm5Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm5Reaction.Enabled = false;
            this.Alarm5Reaction.FormattingEnabled = true;
            this.Alarm5Reaction.Location = new System.Drawing.Point(153, 181);
            this.Alarm5Reaction.Name = "Alarm5Reaction";
            this.Alarm5Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm5Reaction.TabIndex = 23;
            // 
            // Alarm4Reaction
            // 
            this.Alarm4Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm4Reaction.Enabled = false;
            this.Alarm4Reaction.FormattingEnabled = true;
            this.Alarm4Reaction.Location = new System.Drawing.Point(153, 153);
            this.Alarm4Reaction.Name = "Alarm4Reaction";
            this.Alarm4Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm4Reaction.TabIndex = 22;
            // 
            // Alarm3Reaction
            // 
            this.Alarm3Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm3Reaction.Enabled = false;
            this.Alarm3Reaction.FormattingEnabled = true;
            this.Alarm3Reaction.Location = new System.Drawing.Point(153, 125);
            this.Alarm3Reaction.Name = "Alarm3Reaction";
            this.Alarm3Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm3Reaction.TabIndex = 21;
            // 
            // Alarm2Reaction
            // 
            this.Alarm2Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm2Reaction.Enabled = false;
            this.Alarm2Reaction.FormattingEnabled = true;
            this.Alarm2Reaction.Location = new System.Drawing.Point(153, 97);
            this.Alarm2Reaction.Name = "Alarm2Reaction";
            this.Alarm2Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm2Reaction.TabIndex = 20;
            // 
            // Alarm1Reaction
            // 
            this.Alarm1Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm1Reaction.Enabled = false;
            this.Alarm1Reaction.FormattingEnabled = true;
            this.Alarm1Reaction.Location = new System.Drawing.Point(153, 69);
            this.Alarm1Reaction.Name = "Alarm1Reaction";
            this.Alarm1Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm1Reaction.TabIndex = 19;
            // 
            // Alarm0Reaction
            // 
            this.Alarm0Reaction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Alarm0Reaction.Enabled = false;
            this.Alarm0Reaction.FormattingEnabled = true;
            this.Alarm0Reaction.Location = new System.Drawing.Point(153, 41);
            this.Alarm0Reaction.Name = "Alarm0Reaction";
            this.Alarm0Reaction.Size = new System.Drawing.Size(120, 21);
            this.Alarm0Reaction.TabIndex = 18;
            // 
            // Alarm17Enabled
            // 
            this.Alarm17Enabled.AutoSize = true;
            this.Alarm17Enabled.Location = new System.Drawing.Point(5, 519);
            this.Alarm17Enabled.Name = "Alarm17Enabled";
            this.Alarm17Enabled.Size = new System.Drawing.Size(64, 17);
            this.Alarm17Enabled.TabIndex = 17;
            this.Alarm17Enabled.Text = "Tor fonii";
            this.Alarm17Enabled.UseVisualStyleBackColor = true;
            this.Alarm17Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm16Enabled
            // 
            this.Alarm16Enabled.AutoSize = true;
            this.Alarm16Enabled.Location = new System.Drawing.Point(5, 491);
            this.Alarm16Enabled.Name = "Alarm16Enabled";
            this.Alarm16Enabled.Size = new System.Drawing.Size(85, 17);
            this.Alarm16Enabled.TabIndex = 16;
            this.Alarm16Enabled.Text = "OC3 (ciągły)";
            this.Alarm16Enabled.UseVisualStyleBackColor = true;
            this.Alarm16Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm15Enabled
            // 
            this.Alarm15Enabled.AutoSize = true;
            this.Alarm15Enabled.Location = new System.Drawing.Point(5, 463);
            this.Alarm15Enabled.Name = "Alarm15Enabled";
            this.Alarm15Enabled.Size = new System.Drawing.Size(115, 17);
            this.Alarm15Enabled.TabIndex = 15;
            this.Alarm15Enabled.Text = "OC2 (modulowany)";
            this.Alarm15Enabled.UseVisualStyleBackColor = true;
            this.Alarm15Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm14Enabled
            // 
            this.Alarm14Enabled.AutoSize = true;
            this.Alarm14Enabled.Location = new System.Drawing.Point(5, 435);
            this.Alarm14Enabled.Name = "Alarm14Enabled";
            this.Alarm14Enabled.Size = new System.Drawing.Size(109, 17);
            this.Alarm14Enabled.TabIndex = 14;
            this.Alarm14Enabled.Text = "OC1 (przerywany)";
            this.Alarm14Enabled.UseVisualStyleBackColor = true;
            this.Alarm14Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm13Enabled
            // 
            this.Alarm13Enabled.AutoSize = true;
            this.Alarm13Enabled.Location = new System.Drawing.Point(5, 407);
            this.Alarm13Enabled.Name = "Alarm13Enabled";
            this.Alarm13Enabled.Size = new System.Drawing.Size(96, 17);
            this.Alarm13Enabled.TabIndex = 13;
            this.Alarm13Enabled.Text = "Syrena lokalna";
            this.Alarm13Enabled.UseVisualStyleBackColor = true;
            this.Alarm13Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm12Enabled
            // 
            this.Alarm12Enabled.AutoSize = true;
            this.Alarm12Enabled.Location = new System.Drawing.Point(5, 379);
            this.Alarm12Enabled.Name = "Alarm12Enabled";
            this.Alarm12Enabled.Size = new System.Drawing.Size(108, 17);
            this.Alarm12Enabled.TabIndex = 12;
            this.Alarm12Enabled.Text = "Syrena pożarowa";
            this.Alarm12Enabled.UseVisualStyleBackColor = true;
            this.Alarm12Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm11Enabled
            // 
            this.Alarm11Enabled.AutoSize = true;
            this.Alarm11Enabled.Location = new System.Drawing.Point(5, 351);
            this.Alarm11Enabled.Name = "Alarm11Enabled";
            this.Alarm11Enabled.Size = new System.Drawing.Size(147, 17);
            this.Alarm11Enabled.TabIndex = 11;
            this.Alarm11Enabled.Text = "Pager pożarowy (nr stacji)";
            this.Alarm11Enabled.UseVisualStyleBackColor = true;
            this.Alarm11Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm10Enabled
            // 
            this.Alarm10Enabled.AutoSize = true;
            this.Alarm10Enabled.Location = new System.Drawing.Point(5, 323);
            this.Alarm10Enabled.Name = "Alarm10Enabled";
            this.Alarm10Enabled.Size = new System.Drawing.Size(132, 17);
            this.Alarm10Enabled.TabIndex = 10;
            this.Alarm10Enabled.Text = "Pager indywidualny 10";
            this.Alarm10Enabled.UseVisualStyleBackColor = true;
            this.Alarm10Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm9Enabled
            // 
            this.Alarm9Enabled.AutoSize = true;
            this.Alarm9Enabled.Location = new System.Drawing.Point(5, 295);
            this.Alarm9Enabled.Name = "Alarm9Enabled";
            this.Alarm9Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm9Enabled.TabIndex = 9;
            this.Alarm9Enabled.Text = "Pager indywidualny 9";
            this.Alarm9Enabled.UseVisualStyleBackColor = true;
            this.Alarm9Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm8Enabled
            // 
            this.Alarm8Enabled.AutoSize = true;
            this.Alarm8Enabled.Location = new System.Drawing.Point(5, 267);
            this.Alarm8Enabled.Name = "Alarm8Enabled";
            this.Alarm8Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm8Enabled.TabIndex = 8;
            this.Alarm8Enabled.Text = "Pager indywidualny 8";
            this.Alarm8Enabled.UseVisualStyleBackColor = true;
            this.Alarm8Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm7Enabled
            // 
            this.Alarm7Enabled.AutoSize = true;
            this.Alarm7Enabled.Location = new System.Drawing.Point(5, 239);
            this.Alarm7Enabled.Name = "Alarm7Enabled";
            this.Alarm7Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm7Enabled.TabIndex = 7;
            this.Alarm7Enabled.Text = "Pager indywidualny 7";
            this.Alarm7Enabled.UseVisualStyleBackColor = true;
            this.Alarm7Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm6Enabled
            // 
            this.Alarm6Enabled.AutoSize = true;
            this.Alarm6Enabled.Location = new System.Drawing.Point(5, 211);
            this.Alarm6Enabled.Name = "Alarm6Enabled";
            this.Alarm6Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm6Enabled.TabIndex = 6;
            this.Alarm6Enabled.Text = "Pager indywidualny 6";
            this.Alarm6Enabled.UseVisualStyleBackColor = true;
            this.Alarm6Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm5Enabled
            // 
            this.Alarm5Enabled.AutoSize = true;
            this.Alarm5Enabled.Location = new System.Drawing.Point(5, 183);
            this.Alarm5Enabled.Name = "Alarm5Enabled";
            this.Alarm5Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm5Enabled.TabIndex = 5;
            this.Alarm5Enabled.Text = "Pager indywidualny 5";
            this.Alarm5Enabled.UseVisualStyleBackColor = true;
            this.Alarm5Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm4Enabled
            // 
            this.Alarm4Enabled.AutoSize = true;
            this.Alarm4Enabled.Location = new System.Drawing.Point(5, 155);
            this.Alarm4Enabled.Name = "Alarm4Enabled";
            this.Alarm4Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm4Enabled.TabIndex = 4;
            this.Alarm4Enabled.Text = "Pager indywidualny 4";
            this.Alarm4Enabled.UseVisualStyleBackColor = true;
            this.Alarm4Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm3Enabled
            // 
            this.Alarm3Enabled.AutoSize = true;
            this.Alarm3Enabled.Location = new System.Drawing.Point(5, 127);
            this.Alarm3Enabled.Name = "Alarm3Enabled";
            this.Alarm3Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm3Enabled.TabIndex = 3;
            this.Alarm3Enabled.Text = "Pager indywidualny 3";
            this.Alarm3Enabled.UseVisualStyleBackColor = true;
            this.Alarm3Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm2Enabled
            // 
            this.Alarm2Enabled.AutoSize = true;
            this.Alarm2Enabled.Location = new System.Drawing.Point(5, 99);
            this.Alarm2Enabled.Name = "Alarm2Enabled";
            this.Alarm2Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm2Enabled.TabIndex = 2;
            this.Alarm2Enabled.Text = "Pager indywidualny 2";
            this.Alarm2Enabled.UseVisualStyleBackColor = true;
            this.Alarm2Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm1Enabled
            // 
            this.Alarm1Enabled.AutoSize = true;
            this.Alarm1Enabled.Location = new System.Drawing.Point(5, 71);
            this.Alarm1Enabled.Name = "Alarm1Enabled";
            this.Alarm1Enabled.Size = new System.Drawing.Size(126, 17);
            this.Alarm1Enabled.TabIndex = 1;
            this.Alarm1Enabled.Text = "Pager indywidualny 1";
            this.Alarm1Enabled.UseVisualStyleBackColor = true;
            this.Alarm1Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // Alarm0Enabled
            // 
            this.Alarm0Enabled.AutoSize = true;
            this.Alarm0Enabled.Location = new System.Drawing.Point(5, 43);
            this.Alarm0Enabled.Name = "Alarm0Enabled";
            this.Alarm0Enabled.Size = new System.Drawing.Size(144, 17);
            this.Alarm0Enabled.TabIndex = 0;
            this.Alarm0Enabled.Text = "Pager pożarowy (bank 3)";
            this.Alarm0Enabled.UseVisualStyleBackColor = true;
            this.Alarm0Enabled.CheckedChanged += new System.EventHandler(this.AlarmEnabled_CheckedChanged);
            // 
            // DWAGroupBox
            // 
            this.DWAGroupBox.Controls.Add(this.EnableTriggerTypeLabel3);
            this.DWAGroupBox.Controls.Add(this.DisableTriggerTypeLabel3);
            this.DWAGroupBox.Controls.Add(this.DisableTriggerTypeLabel2);
            this.DWAGroupBox.Controls.Add(this.EnableTriggerTypeLabel2);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType8);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType7);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType6);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType5);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType4);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType3);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType2);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType1);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType16);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType15);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType14);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType13);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType12);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType11);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType10);
            this.DWAGroupBox.Controls.Add(this.DWADisableTriggerType9);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType16);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType15);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType14);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType13);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType12);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType11);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType10);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType9);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox16);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType8);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType7);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType6);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType5);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType4);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType3);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType2);
            this.DWAGroupBox.Controls.Add(this.DWAEnableTriggerType1);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox15);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox14);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox13);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox12);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox11);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox10);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox9);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox8);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox7);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox6);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox5);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox4);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox3);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox2);
            this.DWAGroupBox.Controls.Add(this.DWACheckBox1);
            this.DWAGroupBox.Location = new System.Drawing.Point(8, 204);
            this.DWAGroupBox.Name = "DWAGroupBox";
            this.DWAGroupBox.Size = new System.Drawing.Size(773, 353);
            this.DWAGroupBox.TabIndex = 1;
            this.DWAGroupBox.TabStop = false;
            this.DWAGroupBox.Text = "Reakcja na wywołania DWA";
            // 
            // EnableTriggerTypeLabel3
            // 
            this.EnableTriggerTypeLabel3.AutoSize = true;
            this.EnableTriggerTypeLabel3.Location = new System.Drawing.Point(504, 43);
            this.EnableTriggerTypeLabel3.Name = "EnableTriggerTypeLabel3";
            this.EnableTriggerTypeLabel3.Size = new System.Drawing.Size(96, 13);
            this.EnableTriggerTypeLabel3.TabIndex = 51;
            this.EnableTriggerTypeLabel3.Text = "Ustawianie wyjścia";
            // 
            // DisableTriggerTypeLabel3
            // 
            this.DisableTriggerTypeLabel3.AutoSize = true;
            this.DisableTriggerTypeLabel3.Location = new System.Drawing.Point(641, 43);
            this.DisableTriggerTypeLabel3.Name = "DisableTriggerTypeLabel3";
            this.DisableTriggerTypeLabel3.Size = new System.Drawing.Size(96, 13);
            this.DisableTriggerTypeLabel3.TabIndex = 50;
            this.DisableTriggerTypeLabel3.Text = "Kasowanie wyjścia";
            // 
            // DisableTriggerTypeLabel2
            // 
            this.DisableTriggerTypeLabel2.AutoSize = true;
            this.DisableTriggerTypeLabel2.Location = new System.Drawing.Point(243, 45);
            this.DisableTriggerTypeLabel2.Name = "DisableTriggerTypeLabel2";
            this.DisableTriggerTypeLabel2.Size = new System.Drawing.Size(96, 13);
            this.DisableTriggerTypeLabel2.TabIndex = 49;
            this.DisableTriggerTypeLabel2.Text = "Kasowanie wyjścia";
            // 
            // EnableTriggerTypeLabel2
            // 
            this.EnableTriggerTypeLabel2.AutoSize = true;
            this.EnableTriggerTypeLabel2.Location = new System.Drawing.Point(85, 45);
            this.EnableTriggerTypeLabel2.Name = "EnableTriggerTypeLabel2";
            this.EnableTriggerTypeLabel2.Size = new System.Drawing.Size(96, 13);
            this.EnableTriggerTypeLabel2.TabIndex = 48;
            this.EnableTriggerTypeLabel2.Text = "Ustawianie wyjścia";
            // 
            // DWADisableTriggerType8
            // 
            this.DWADisableTriggerType8.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType8.Enabled = false;
            this.DWADisableTriggerType8.FormattingEnabled = true;
            this.DWADisableTriggerType8.Location = new System.Drawing.Point(221, 306);
            this.DWADisableTriggerType8.Name = "DWADisableTriggerType8";
            this.DWADisableTriggerType8.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType8.TabIndex = 47;
            this.DWADisableTriggerType8.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType7
            // 
            this.DWADisableTriggerType7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType7.Enabled = false;
            this.DWADisableTriggerType7.FormattingEnabled = true;
            this.DWADisableTriggerType7.Location = new System.Drawing.Point(221, 271);
            this.DWADisableTriggerType7.Name = "DWADisableTriggerType7";
            this.DWADisableTriggerType7.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType7.TabIndex = 46;
            this.DWADisableTriggerType7.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType6
            // 
            this.DWADisableTriggerType6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType6.Enabled = false;
            this.DWADisableTriggerType6.FormattingEnabled = true;
            this.DWADisableTriggerType6.Location = new System.Drawing.Point(221, 236);
            this.DWADisableTriggerType6.Name = "DWADisableTriggerType6";
            this.DWADisableTriggerType6.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType6.TabIndex = 45;
            this.DWADisableTriggerType6.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType5
            // 
            this.DWADisableTriggerType5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType5.Enabled = false;
            this.DWADisableTriggerType5.FormattingEnabled = true;
            this.DWADisableTriggerType5.Location = new System.Drawing.Point(221, 201);
            this.DWADisableTriggerType5.Name = "DWADisableTriggerType5";
            this.DWADisableTriggerType5.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType5.TabIndex = 44;
            this.DWADisableTriggerType5.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType4
            // 
            this.DWADisableTriggerType4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType4.Enabled = false;
            this.DWADisableTriggerType4.FormattingEnabled = true;
            this.DWADisableTriggerType4.Location = new System.Drawing.Point(221, 166);
            this.DWADisableTriggerType4.Name = "DWADisableTriggerType4";
            this.DWADisableTriggerType4.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType4.TabIndex = 43;
            this.DWADisableTriggerType4.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType3
            // 
            this.DWADisableTriggerType3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType3.Enabled = false;
            this.DWADisableTriggerType3.FormattingEnabled = true;
            this.DWADisableTriggerType3.Location = new System.Drawing.Point(221, 131);
            this.DWADisableTriggerType3.Name = "DWADisableTriggerType3";
            this.DWADisableTriggerType3.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType3.TabIndex = 42;
            this.DWADisableTriggerType3.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType2
            // 
            this.DWADisableTriggerType2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType2.Enabled = false;
            this.DWADisableTriggerType2.FormattingEnabled = true;
            this.DWADisableTriggerType2.Location = new System.Drawing.Point(221, 96);
            this.DWADisableTriggerType2.Name = "DWADisableTriggerType2";
            this.DWADisableTriggerType2.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType2.TabIndex = 41;
            this.DWADisableTriggerType2.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType1
            // 
            this.DWADisableTriggerType1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType1.Enabled = false;
            this.DWADisableTriggerType1.FormattingEnabled = true;
            this.DWADisableTriggerType1.Location = new System.Drawing.Point(221, 61);
            this.DWADisableTriggerType1.Name = "DWADisableTriggerType1";
            this.DWADisableTriggerType1.Size = new System.Drawing.Size(134, 21);
            this.DWADisableTriggerType1.TabIndex = 40;
            this.DWADisableTriggerType1.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType16
            // 
            this.DWADisableTriggerType16.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType16.Enabled = false;
            this.DWADisableTriggerType16.FormattingEnabled = true;
            this.DWADisableTriggerType16.Location = new System.Drawing.Point(629, 304);
            this.DWADisableTriggerType16.Name = "DWADisableTriggerType16";
            this.DWADisableTriggerType16.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType16.TabIndex = 39;
            this.DWADisableTriggerType16.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType15
            // 
            this.DWADisableTriggerType15.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType15.Enabled = false;
            this.DWADisableTriggerType15.FormattingEnabled = true;
            this.DWADisableTriggerType15.Location = new System.Drawing.Point(629, 269);
            this.DWADisableTriggerType15.Name = "DWADisableTriggerType15";
            this.DWADisableTriggerType15.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType15.TabIndex = 38;
            this.DWADisableTriggerType15.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType14
            // 
            this.DWADisableTriggerType14.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType14.Enabled = false;
            this.DWADisableTriggerType14.FormattingEnabled = true;
            this.DWADisableTriggerType14.Location = new System.Drawing.Point(629, 234);
            this.DWADisableTriggerType14.Name = "DWADisableTriggerType14";
            this.DWADisableTriggerType14.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType14.TabIndex = 37;
            this.DWADisableTriggerType14.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType13
            // 
            this.DWADisableTriggerType13.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType13.Enabled = false;
            this.DWADisableTriggerType13.FormattingEnabled = true;
            this.DWADisableTriggerType13.Location = new System.Drawing.Point(629, 199);
            this.DWADisableTriggerType13.Name = "DWADisableTriggerType13";
            this.DWADisableTriggerType13.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType13.TabIndex = 36;
            this.DWADisableTriggerType13.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType12
            // 
            this.DWADisableTriggerType12.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType12.Enabled = false;
            this.DWADisableTriggerType12.FormattingEnabled = true;
            this.DWADisableTriggerType12.Location = new System.Drawing.Point(629, 164);
            this.DWADisableTriggerType12.Name = "DWADisableTriggerType12";
            this.DWADisableTriggerType12.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType12.TabIndex = 35;
            this.DWADisableTriggerType12.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType11
            // 
            this.DWADisableTriggerType11.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType11.Enabled = false;
            this.DWADisableTriggerType11.FormattingEnabled = true;
            this.DWADisableTriggerType11.Location = new System.Drawing.Point(629, 129);
            this.DWADisableTriggerType11.Name = "DWADisableTriggerType11";
            this.DWADisableTriggerType11.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType11.TabIndex = 34;
            this.DWADisableTriggerType11.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType10
            // 
            this.DWADisableTriggerType10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType10.Enabled = false;
            this.DWADisableTriggerType10.FormattingEnabled = true;
            this.DWADisableTriggerType10.Location = new System.Drawing.Point(629, 94);
            this.DWADisableTriggerType10.Name = "DWADisableTriggerType10";
            this.DWADisableTriggerType10.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType10.TabIndex = 33;
            this.DWADisableTriggerType10.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWADisableTriggerType9
            // 
            this.DWADisableTriggerType9.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWADisableTriggerType9.Enabled = false;
            this.DWADisableTriggerType9.FormattingEnabled = true;
            this.DWADisableTriggerType9.Location = new System.Drawing.Point(629, 59);
            this.DWADisableTriggerType9.Name = "DWADisableTriggerType9";
            this.DWADisableTriggerType9.Size = new System.Drawing.Size(121, 21);
            this.DWADisableTriggerType9.TabIndex = 32;
            this.DWADisableTriggerType9.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType16
            // 
            this.DWAEnableTriggerType16.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType16.Enabled = false;
            this.DWAEnableTriggerType16.FormattingEnabled = true;
            this.DWAEnableTriggerType16.Location = new System.Drawing.Point(491, 304);
            this.DWAEnableTriggerType16.Name = "DWAEnableTriggerType16";
            this.DWAEnableTriggerType16.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType16.TabIndex = 31;
            this.DWAEnableTriggerType16.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType15
            // 
            this.DWAEnableTriggerType15.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType15.Enabled = false;
            this.DWAEnableTriggerType15.FormattingEnabled = true;
            this.DWAEnableTriggerType15.Location = new System.Drawing.Point(491, 269);
            this.DWAEnableTriggerType15.Name = "DWAEnableTriggerType15";
            this.DWAEnableTriggerType15.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType15.TabIndex = 30;
            this.DWAEnableTriggerType15.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType14
            // 
            this.DWAEnableTriggerType14.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType14.Enabled = false;
            this.DWAEnableTriggerType14.FormattingEnabled = true;
            this.DWAEnableTriggerType14.Location = new System.Drawing.Point(491, 234);
            this.DWAEnableTriggerType14.Name = "DWAEnableTriggerType14";
            this.DWAEnableTriggerType14.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType14.TabIndex = 29;
            this.DWAEnableTriggerType14.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType13
            // 
            this.DWAEnableTriggerType13.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType13.Enabled = false;
            this.DWAEnableTriggerType13.FormattingEnabled = true;
            this.DWAEnableTriggerType13.Location = new System.Drawing.Point(491, 199);
            this.DWAEnableTriggerType13.Name = "DWAEnableTriggerType13";
            this.DWAEnableTriggerType13.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType13.TabIndex = 28;
            this.DWAEnableTriggerType13.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType12
            // 
            this.DWAEnableTriggerType12.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType12.Enabled = false;
            this.DWAEnableTriggerType12.FormattingEnabled = true;
            this.DWAEnableTriggerType12.Location = new System.Drawing.Point(491, 164);
            this.DWAEnableTriggerType12.Name = "DWAEnableTriggerType12";
            this.DWAEnableTriggerType12.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType12.TabIndex = 27;
            this.DWAEnableTriggerType12.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType11
            // 
            this.DWAEnableTriggerType11.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType11.Enabled = false;
            this.DWAEnableTriggerType11.FormattingEnabled = true;
            this.DWAEnableTriggerType11.Location = new System.Drawing.Point(491, 129);
            this.DWAEnableTriggerType11.Name = "DWAEnableTriggerType11";
            this.DWAEnableTriggerType11.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType11.TabIndex = 26;
            this.DWAEnableTriggerType11.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType10
            // 
            this.DWAEnableTriggerType10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType10.Enabled = false;
            this.DWAEnableTriggerType10.FormattingEnabled = true;
            this.DWAEnableTriggerType10.Location = new System.Drawing.Point(491, 94);
            this.DWAEnableTriggerType10.Name = "DWAEnableTriggerType10";
            this.DWAEnableTriggerType10.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType10.TabIndex = 25;
            this.DWAEnableTriggerType10.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType9
            // 
            this.DWAEnableTriggerType9.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType9.Enabled = false;
            this.DWAEnableTriggerType9.FormattingEnabled = true;
            this.DWAEnableTriggerType9.Location = new System.Drawing.Point(491, 59);
            this.DWAEnableTriggerType9.Name = "DWAEnableTriggerType9";
            this.DWAEnableTriggerType9.Size = new System.Drawing.Size(121, 21);
            this.DWAEnableTriggerType9.TabIndex = 24;
            this.DWAEnableTriggerType9.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWACheckBox16
            // 
            this.DWACheckBox16.AutoSize = true;
            this.DWACheckBox16.Location = new System.Drawing.Point(426, 306);
            this.DWACheckBox16.Margin = new Padding(9);
            this.DWACheckBox16.Name = "DWACheckBox16";
            this.DWACheckBox16.Size = new System.Drawing.Size(58, 17);
            this.DWACheckBox16.TabIndex = 23;
            this.DWACheckBox16.Text = "Buzzer";
            this.DWACheckBox16.UseVisualStyleBackColor = true;
            this.DWACheckBox16.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWAEnableTriggerType8
            // 
            this.DWAEnableTriggerType8.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType8.Enabled = false;
            this.DWAEnableTriggerType8.FormattingEnabled = true;
            this.DWAEnableTriggerType8.Location = new System.Drawing.Point(64, 306);
            this.DWAEnableTriggerType8.Name = "DWAEnableTriggerType8";
            this.DWAEnableTriggerType8.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType8.TabIndex = 22;
            this.DWAEnableTriggerType8.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType7
            // 
            this.DWAEnableTriggerType7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType7.Enabled = false;
            this.DWAEnableTriggerType7.FormattingEnabled = true;
            this.DWAEnableTriggerType7.Location = new System.Drawing.Point(64, 271);
            this.DWAEnableTriggerType7.Name = "DWAEnableTriggerType7";
            this.DWAEnableTriggerType7.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType7.TabIndex = 21;
            this.DWAEnableTriggerType7.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType6
            // 
            this.DWAEnableTriggerType6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType6.Enabled = false;
            this.DWAEnableTriggerType6.FormattingEnabled = true;
            this.DWAEnableTriggerType6.Location = new System.Drawing.Point(64, 236);
            this.DWAEnableTriggerType6.Name = "DWAEnableTriggerType6";
            this.DWAEnableTriggerType6.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType6.TabIndex = 20;
            this.DWAEnableTriggerType6.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType5
            // 
            this.DWAEnableTriggerType5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType5.Enabled = false;
            this.DWAEnableTriggerType5.FormattingEnabled = true;
            this.DWAEnableTriggerType5.Location = new System.Drawing.Point(64, 201);
            this.DWAEnableTriggerType5.Name = "DWAEnableTriggerType5";
            this.DWAEnableTriggerType5.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType5.TabIndex = 19;
            this.DWAEnableTriggerType5.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType4
            // 
            this.DWAEnableTriggerType4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType4.Enabled = false;
            this.DWAEnableTriggerType4.FormattingEnabled = true;
            this.DWAEnableTriggerType4.Location = new System.Drawing.Point(64, 166);
            this.DWAEnableTriggerType4.Name = "DWAEnableTriggerType4";
            this.DWAEnableTriggerType4.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType4.TabIndex = 18;
            this.DWAEnableTriggerType4.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType3
            // 
            this.DWAEnableTriggerType3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType3.Enabled = false;
            this.DWAEnableTriggerType3.FormattingEnabled = true;
            this.DWAEnableTriggerType3.Location = new System.Drawing.Point(64, 131);
            this.DWAEnableTriggerType3.Name = "DWAEnableTriggerType3";
            this.DWAEnableTriggerType3.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType3.TabIndex = 17;
            this.DWAEnableTriggerType3.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType2
            // 
            this.DWAEnableTriggerType2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType2.Enabled = false;
            this.DWAEnableTriggerType2.FormattingEnabled = true;
            this.DWAEnableTriggerType2.Location = new System.Drawing.Point(64, 96);
            this.DWAEnableTriggerType2.Name = "DWAEnableTriggerType2";
            this.DWAEnableTriggerType2.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType2.TabIndex = 16;
            this.DWAEnableTriggerType2.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWAEnableTriggerType1
            // 
            this.DWAEnableTriggerType1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DWAEnableTriggerType1.Enabled = false;
            this.DWAEnableTriggerType1.FormattingEnabled = true;
            this.DWAEnableTriggerType1.Location = new System.Drawing.Point(64, 61);
            this.DWAEnableTriggerType1.Name = "DWAEnableTriggerType1";
            this.DWAEnableTriggerType1.Size = new System.Drawing.Size(134, 21);
            this.DWAEnableTriggerType1.TabIndex = 15;
            this.DWAEnableTriggerType1.SelectedIndexChanged += new System.EventHandler(this.DWATriggerTypesChanged);
            // 
            // DWACheckBox15
            // 
            this.DWACheckBox15.AutoSize = true;
            this.DWACheckBox15.Location = new System.Drawing.Point(426, 273);
            this.DWACheckBox15.Margin = new Padding(9);
            this.DWACheckBox15.Name = "DWACheckBox15";
            this.DWACheckBox15.Size = new System.Drawing.Size(38, 17);
            this.DWACheckBox15.TabIndex = 14;
            this.DWACheckBox15.Text = "15";
            this.DWACheckBox15.UseVisualStyleBackColor = true;
            this.DWACheckBox15.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox14
            // 
            this.DWACheckBox14.AutoSize = true;
            this.DWACheckBox14.Location = new System.Drawing.Point(426, 238);
            this.DWACheckBox14.Margin = new Padding(9);
            this.DWACheckBox14.Name = "DWACheckBox14";
            this.DWACheckBox14.Size = new System.Drawing.Size(38, 17);
            this.DWACheckBox14.TabIndex = 13;
            this.DWACheckBox14.Text = "14";
            this.DWACheckBox14.UseVisualStyleBackColor = true;
            this.DWACheckBox14.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox13
            // 
            this.DWACheckBox13.AutoSize = true;
            this.DWACheckBox13.Location = new System.Drawing.Point(426, 203);
            this.DWACheckBox13.Margin = new Padding(9);
            this.DWACheckBox13.Name = "DWACheckBox13";
            this.DWACheckBox13.Size = new System.Drawing.Size(38, 17);
            this.DWACheckBox13.TabIndex = 12;
            this.DWACheckBox13.Text = "13";
            this.DWACheckBox13.UseVisualStyleBackColor = true;
            this.DWACheckBox13.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox12
            // 
            this.DWACheckBox12.AutoSize = true;
            this.DWACheckBox12.Location = new System.Drawing.Point(426, 168);
            this.DWACheckBox12.Margin = new Padding(9);
            this.DWACheckBox12.Name = "DWACheckBox12";
            this.DWACheckBox12.Size = new System.Drawing.Size(38, 17);
            this.DWACheckBox12.TabIndex = 11;
            this.DWACheckBox12.Text = "12";
            this.DWACheckBox12.UseVisualStyleBackColor = true;
            this.DWACheckBox12.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox11
            // 
            this.DWACheckBox11.AutoSize = true;
            this.DWACheckBox11.Location = new System.Drawing.Point(426, 133);
            this.DWACheckBox11.Margin = new Padding(9);
            this.DWACheckBox11.Name = "DWACheckBox11";
            this.DWACheckBox11.Size = new System.Drawing.Size(38, 17);
            this.DWACheckBox11.TabIndex = 10;
            this.DWACheckBox11.Text = "11";
            this.DWACheckBox11.UseVisualStyleBackColor = true;
            this.DWACheckBox11.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox10
            // 
            this.DWACheckBox10.AutoSize = true;
            this.DWACheckBox10.Location = new System.Drawing.Point(426, 98);
            this.DWACheckBox10.Margin = new Padding(9);
            this.DWACheckBox10.Name = "DWACheckBox10";
            this.DWACheckBox10.Size = new System.Drawing.Size(38, 17);
            this.DWACheckBox10.TabIndex = 9;
            this.DWACheckBox10.Text = "10";
            this.DWACheckBox10.UseVisualStyleBackColor = true;
            this.DWACheckBox10.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox9
            // 
            this.DWACheckBox9.AutoSize = true;
            this.DWACheckBox9.Location = new System.Drawing.Point(426, 63);
            this.DWACheckBox9.Margin = new Padding(9);
            this.DWACheckBox9.Name = "DWACheckBox9";
            this.DWACheckBox9.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox9.TabIndex = 8;
            this.DWACheckBox9.Text = "9";
            this.DWACheckBox9.UseVisualStyleBackColor = true;
            this.DWACheckBox9.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox8
            // 
            this.DWACheckBox8.AutoSize = true;
            this.DWACheckBox8.Location = new System.Drawing.Point(20, 308);
            this.DWACheckBox8.Margin = new Padding(9);
            this.DWACheckBox8.Name = "DWACheckBox8";
            this.DWACheckBox8.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox8.TabIndex = 7;
            this.DWACheckBox8.Text = "8";
            this.DWACheckBox8.UseVisualStyleBackColor = true;
            this.DWACheckBox8.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox7
            // 
            this.DWACheckBox7.AutoSize = true;
            this.DWACheckBox7.Location = new System.Drawing.Point(20, 273);
            this.DWACheckBox7.Margin = new Padding(9);
            this.DWACheckBox7.Name = "DWACheckBox7";
            this.DWACheckBox7.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox7.TabIndex = 6;
            this.DWACheckBox7.Text = "7";
            this.DWACheckBox7.UseVisualStyleBackColor = true;
            this.DWACheckBox7.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox6
            // 
            this.DWACheckBox6.AutoSize = true;
            this.DWACheckBox6.Location = new System.Drawing.Point(20, 238);
            this.DWACheckBox6.Margin = new Padding(9);
            this.DWACheckBox6.Name = "DWACheckBox6";
            this.DWACheckBox6.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox6.TabIndex = 5;
            this.DWACheckBox6.Text = "6";
            this.DWACheckBox6.UseVisualStyleBackColor = true;
            this.DWACheckBox6.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox5
            // 
            this.DWACheckBox5.AutoSize = true;
            this.DWACheckBox5.Location = new System.Drawing.Point(20, 203);
            this.DWACheckBox5.Margin = new Padding(9);
            this.DWACheckBox5.Name = "DWACheckBox5";
            this.DWACheckBox5.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox5.TabIndex = 4;
            this.DWACheckBox5.Text = "5";
            this.DWACheckBox5.UseVisualStyleBackColor = true;
            this.DWACheckBox5.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox4
            // 
            this.DWACheckBox4.AutoSize = true;
            this.DWACheckBox4.Location = new System.Drawing.Point(20, 168);
            this.DWACheckBox4.Margin = new Padding(9);
            this.DWACheckBox4.Name = "DWACheckBox4";
            this.DWACheckBox4.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox4.TabIndex = 3;
            this.DWACheckBox4.Text = "4";
            this.DWACheckBox4.UseVisualStyleBackColor = true;
            this.DWACheckBox4.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox3
            // 
            this.DWACheckBox3.AutoSize = true;
            this.DWACheckBox3.Location = new System.Drawing.Point(20, 133);
            this.DWACheckBox3.Margin = new Padding(9);
            this.DWACheckBox3.Name = "DWACheckBox3";
            this.DWACheckBox3.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox3.TabIndex = 2;
            this.DWACheckBox3.Text = "3";
            this.DWACheckBox3.UseVisualStyleBackColor = true;
            this.DWACheckBox3.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox2
            // 
            this.DWACheckBox2.AutoSize = true;
            this.DWACheckBox2.Location = new System.Drawing.Point(20, 98);
            this.DWACheckBox2.Margin = new Padding(9);
            this.DWACheckBox2.Name = "DWACheckBox2";
            this.DWACheckBox2.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox2.TabIndex = 1;
            this.DWACheckBox2.Text = "2";
            this.DWACheckBox2.UseVisualStyleBackColor = true;
            this.DWACheckBox2.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // DWACheckBox1
            // 
            this.DWACheckBox1.AutoSize = true;
            this.DWACheckBox1.Location = new System.Drawing.Point(20, 63);
            this.DWACheckBox1.Margin = new Padding(9);
            this.DWACheckBox1.Name = "DWACheckBox1";
            this.DWACheckBox1.Size = new System.Drawing.Size(32, 17);
            this.DWACheckBox1.TabIndex = 0;
            this.DWACheckBox1.Text = "1";
            this.DWACheckBox1.UseVisualStyleBackColor = true;
            this.DWACheckBox1.CheckedChanged += new System.EventHandler(this.DWACheckBoxesChanged);
            // 
            // InputEventsGroupBox
            // 
            this.InputEventsGroupBox.Controls.Add(this.FourthEventDisableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.ThirdEventDisableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.SecondEventDisableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.FirstEventDisableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.DisableTriggerTypeLabel);
            this.InputEventsGroupBox.Controls.Add(this.FourthEventEnableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.FourthEventInputComboBox);
            this.InputEventsGroupBox.Controls.Add(this.FourthEventSourceComboBox);
            this.InputEventsGroupBox.Controls.Add(this.FourthEvCheckBox);
            this.InputEventsGroupBox.Controls.Add(this.ThirdEventEnableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.ThirdEventInputComboBox);
            this.InputEventsGroupBox.Controls.Add(this.ThirdEventSourceComboBox);
            this.InputEventsGroupBox.Controls.Add(this.ThirdEvCheckBox);
            this.InputEventsGroupBox.Controls.Add(this.SecondEventEnableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.SecondEventInputComboBox);
            this.InputEventsGroupBox.Controls.Add(this.SecondEventSourceComboBox);
            this.InputEventsGroupBox.Controls.Add(this.SecondEvCheckBox);
            this.InputEventsGroupBox.Controls.Add(this.FirstEventEnableTriggerComboBox);
            this.InputEventsGroupBox.Controls.Add(this.FirstEventInputComboBox);
            this.InputEventsGroupBox.Controls.Add(this.FirstEventSourceComboBox);
            this.InputEventsGroupBox.Controls.Add(this.FirstEvCheckBox);
            this.InputEventsGroupBox.Controls.Add(this.EnableTriggerTypeLabel);
            this.InputEventsGroupBox.Controls.Add(this.InputNumberLabel);
            this.InputEventsGroupBox.Controls.Add(this.EventSourceLabel);
            this.InputEventsGroupBox.Controls.Add(this.EventActiveLabel);
            this.InputEventsGroupBox.Location = new System.Drawing.Point(8, 6);
            this.InputEventsGroupBox.Name = "InputEventsGroupBox";
            this.InputEventsGroupBox.Size = new System.Drawing.Size(773, 192);
            this.InputEventsGroupBox.TabIndex = 0;
            this.InputEventsGroupBox.TabStop = false;
            this.InputEventsGroupBox.Text = "Reakcja na wejścia";
            // 
            // FourthEventDisableTriggerComboBox
            // 
            this.FourthEventDisableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FourthEventDisableTriggerComboBox.Enabled = false;
            this.FourthEventDisableTriggerComboBox.FormattingEnabled = true;
            this.FourthEventDisableTriggerComboBox.Location = new System.Drawing.Point(605, 153);
            this.FourthEventDisableTriggerComboBox.Name = "FourthEventDisableTriggerComboBox";
            this.FourthEventDisableTriggerComboBox.Size = new System.Drawing.Size(141, 21);
            this.FourthEventDisableTriggerComboBox.TabIndex = 24;
            this.FourthEventDisableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // ThirdEventDisableTriggerComboBox
            // 
            this.ThirdEventDisableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdEventDisableTriggerComboBox.Enabled = false;
            this.ThirdEventDisableTriggerComboBox.FormattingEnabled = true;
            this.ThirdEventDisableTriggerComboBox.Location = new System.Drawing.Point(605, 117);
            this.ThirdEventDisableTriggerComboBox.Name = "ThirdEventDisableTriggerComboBox";
            this.ThirdEventDisableTriggerComboBox.Size = new System.Drawing.Size(141, 21);
            this.ThirdEventDisableTriggerComboBox.TabIndex = 23;
            this.ThirdEventDisableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // SecondEventDisableTriggerComboBox
            // 
            this.SecondEventDisableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondEventDisableTriggerComboBox.Enabled = false;
            this.SecondEventDisableTriggerComboBox.FormattingEnabled = true;
            this.SecondEventDisableTriggerComboBox.Location = new System.Drawing.Point(605, 81);
            this.SecondEventDisableTriggerComboBox.Name = "SecondEventDisableTriggerComboBox";
            this.SecondEventDisableTriggerComboBox.Size = new System.Drawing.Size(141, 21);
            this.SecondEventDisableTriggerComboBox.TabIndex = 22;
            this.SecondEventDisableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FirstEventDisableTriggerComboBox
            // 
            this.FirstEventDisableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstEventDisableTriggerComboBox.Enabled = false;
            this.FirstEventDisableTriggerComboBox.FormattingEnabled = true;
            this.FirstEventDisableTriggerComboBox.Location = new System.Drawing.Point(605, 45);
            this.FirstEventDisableTriggerComboBox.Name = "FirstEventDisableTriggerComboBox";
            this.FirstEventDisableTriggerComboBox.Size = new System.Drawing.Size(141, 21);
            this.FirstEventDisableTriggerComboBox.TabIndex = 21;
            this.FirstEventDisableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // DisableTriggerTypeLabel
            // 
            this.DisableTriggerTypeLabel.AutoSize = true;
            this.DisableTriggerTypeLabel.Location = new System.Drawing.Point(626, 25);
            this.DisableTriggerTypeLabel.Name = "DisableTriggerTypeLabel";
            this.DisableTriggerTypeLabel.Size = new System.Drawing.Size(96, 13);
            this.DisableTriggerTypeLabel.TabIndex = 20;
            this.DisableTriggerTypeLabel.Text = "Kasowanie wyjścia";
            // 
            // FourthEventEnableTriggerComboBox
            // 
            this.FourthEventEnableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FourthEventEnableTriggerComboBox.Enabled = false;
            this.FourthEventEnableTriggerComboBox.FormattingEnabled = true;
            this.FourthEventEnableTriggerComboBox.Location = new System.Drawing.Point(439, 153);
            this.FourthEventEnableTriggerComboBox.Name = "FourthEventEnableTriggerComboBox";
            this.FourthEventEnableTriggerComboBox.Size = new System.Drawing.Size(139, 21);
            this.FourthEventEnableTriggerComboBox.TabIndex = 19;
            this.FourthEventEnableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FourthEventInputComboBox
            // 
            this.FourthEventInputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FourthEventInputComboBox.Enabled = false;
            this.FourthEventInputComboBox.FormattingEnabled = true;
            this.FourthEventInputComboBox.Location = new System.Drawing.Point(288, 153);
            this.FourthEventInputComboBox.Name = "FourthEventInputComboBox";
            this.FourthEventInputComboBox.Size = new System.Drawing.Size(135, 21);
            this.FourthEventInputComboBox.TabIndex = 18;
            this.FourthEventInputComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FourthEventSourceComboBox
            // 
            this.FourthEventSourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FourthEventSourceComboBox.Enabled = false;
            this.FourthEventSourceComboBox.FormattingEnabled = true;
            this.FourthEventSourceComboBox.Location = new System.Drawing.Point(120, 153);
            this.FourthEventSourceComboBox.Name = "FourthEventSourceComboBox";
            this.FourthEventSourceComboBox.Size = new System.Drawing.Size(149, 21);
            this.FourthEventSourceComboBox.Sorted = true;
            this.FourthEventSourceComboBox.TabIndex = 17;
            this.FourthEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FourthEvCheckBox
            // 
            this.FourthEvCheckBox.AutoSize = true;
            this.FourthEvCheckBox.Location = new System.Drawing.Point(55, 156);
            this.FourthEvCheckBox.Name = "FourthEvCheckBox";
            this.FourthEvCheckBox.Size = new System.Drawing.Size(15, 14);
            this.FourthEvCheckBox.TabIndex = 16;
            this.FourthEvCheckBox.UseVisualStyleBackColor = true;
            this.FourthEvCheckBox.CheckedChanged += new System.EventHandler(this.EventsChanged);
            // 
            // ThirdEventEnableTriggerComboBox
            // 
            this.ThirdEventEnableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdEventEnableTriggerComboBox.Enabled = false;
            this.ThirdEventEnableTriggerComboBox.FormattingEnabled = true;
            this.ThirdEventEnableTriggerComboBox.Location = new System.Drawing.Point(439, 117);
            this.ThirdEventEnableTriggerComboBox.Name = "ThirdEventEnableTriggerComboBox";
            this.ThirdEventEnableTriggerComboBox.Size = new System.Drawing.Size(139, 21);
            this.ThirdEventEnableTriggerComboBox.TabIndex = 15;
            this.ThirdEventEnableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // ThirdEventInputComboBox
            // 
            this.ThirdEventInputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdEventInputComboBox.Enabled = false;
            this.ThirdEventInputComboBox.FormattingEnabled = true;
            this.ThirdEventInputComboBox.Location = new System.Drawing.Point(288, 117);
            this.ThirdEventInputComboBox.Name = "ThirdEventInputComboBox";
            this.ThirdEventInputComboBox.Size = new System.Drawing.Size(135, 21);
            this.ThirdEventInputComboBox.TabIndex = 14;
            this.ThirdEventInputComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // ThirdEventSourceComboBox
            // 
            this.ThirdEventSourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdEventSourceComboBox.Enabled = false;
            this.ThirdEventSourceComboBox.FormattingEnabled = true;
            this.ThirdEventSourceComboBox.Location = new System.Drawing.Point(120, 117);
            this.ThirdEventSourceComboBox.Name = "ThirdEventSourceComboBox";
            this.ThirdEventSourceComboBox.Size = new System.Drawing.Size(149, 21);
            this.ThirdEventSourceComboBox.Sorted = true;
            this.ThirdEventSourceComboBox.TabIndex = 13;
            this.ThirdEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // ThirdEvCheckBox
            // 
            this.ThirdEvCheckBox.AutoSize = true;
            this.ThirdEvCheckBox.Location = new System.Drawing.Point(55, 120);
            this.ThirdEvCheckBox.Name = "ThirdEvCheckBox";
            this.ThirdEvCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ThirdEvCheckBox.TabIndex = 12;
            this.ThirdEvCheckBox.UseVisualStyleBackColor = true;
            this.ThirdEvCheckBox.CheckedChanged += new System.EventHandler(this.EventsChanged);
            // 
            // SecondEventEnableTriggerComboBox
            // 
            this.SecondEventEnableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondEventEnableTriggerComboBox.Enabled = false;
            this.SecondEventEnableTriggerComboBox.FormattingEnabled = true;
            this.SecondEventEnableTriggerComboBox.Location = new System.Drawing.Point(439, 81);
            this.SecondEventEnableTriggerComboBox.Name = "SecondEventEnableTriggerComboBox";
            this.SecondEventEnableTriggerComboBox.Size = new System.Drawing.Size(139, 21);
            this.SecondEventEnableTriggerComboBox.TabIndex = 11;
            this.SecondEventEnableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // SecondEventInputComboBox
            // 
            this.SecondEventInputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondEventInputComboBox.Enabled = false;
            this.SecondEventInputComboBox.FormattingEnabled = true;
            this.SecondEventInputComboBox.Location = new System.Drawing.Point(288, 81);
            this.SecondEventInputComboBox.Name = "SecondEventInputComboBox";
            this.SecondEventInputComboBox.Size = new System.Drawing.Size(135, 21);
            this.SecondEventInputComboBox.TabIndex = 10;
            this.SecondEventInputComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // SecondEventSourceComboBox
            // 
            this.SecondEventSourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondEventSourceComboBox.Enabled = false;
            this.SecondEventSourceComboBox.FormattingEnabled = true;
            this.SecondEventSourceComboBox.Location = new System.Drawing.Point(120, 84);
            this.SecondEventSourceComboBox.Name = "SecondEventSourceComboBox";
            this.SecondEventSourceComboBox.Size = new System.Drawing.Size(149, 21);
            this.SecondEventSourceComboBox.Sorted = true;
            this.SecondEventSourceComboBox.TabIndex = 9;
            this.SecondEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // SecondEvCheckBox
            // 
            this.SecondEvCheckBox.AutoSize = true;
            this.SecondEvCheckBox.Location = new System.Drawing.Point(55, 84);
            this.SecondEvCheckBox.Name = "SecondEvCheckBox";
            this.SecondEvCheckBox.Size = new System.Drawing.Size(15, 14);
            this.SecondEvCheckBox.TabIndex = 8;
            this.SecondEvCheckBox.UseVisualStyleBackColor = true;
            this.SecondEvCheckBox.CheckedChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FirstEventEnableTriggerComboBox
            // 
            this.FirstEventEnableTriggerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstEventEnableTriggerComboBox.Enabled = false;
            this.FirstEventEnableTriggerComboBox.FormattingEnabled = true;
            this.FirstEventEnableTriggerComboBox.Location = new System.Drawing.Point(439, 45);
            this.FirstEventEnableTriggerComboBox.Name = "FirstEventEnableTriggerComboBox";
            this.FirstEventEnableTriggerComboBox.Size = new System.Drawing.Size(139, 21);
            this.FirstEventEnableTriggerComboBox.TabIndex = 7;
            this.FirstEventEnableTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FirstEventInputComboBox
            // 
            this.FirstEventInputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstEventInputComboBox.Enabled = false;
            this.FirstEventInputComboBox.FormattingEnabled = true;
            this.FirstEventInputComboBox.Location = new System.Drawing.Point(288, 45);
            this.FirstEventInputComboBox.Name = "FirstEventInputComboBox";
            this.FirstEventInputComboBox.Size = new System.Drawing.Size(135, 21);
            this.FirstEventInputComboBox.TabIndex = 6;
            this.FirstEventInputComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FirstEventSourceComboBox
            // 
            this.FirstEventSourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstEventSourceComboBox.Enabled = false;
            this.FirstEventSourceComboBox.FormattingEnabled = true;
            this.FirstEventSourceComboBox.Location = new System.Drawing.Point(120, 45);
            this.FirstEventSourceComboBox.Name = "FirstEventSourceComboBox";
            this.FirstEventSourceComboBox.Size = new System.Drawing.Size(149, 21);
            this.FirstEventSourceComboBox.Sorted = true;
            this.FirstEventSourceComboBox.TabIndex = 5;
            this.FirstEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.EventsChanged);
            // 
            // FirstEvCheckBox
            // 
            this.FirstEvCheckBox.AutoSize = true;
            this.FirstEvCheckBox.Location = new System.Drawing.Point(55, 48);
            this.FirstEvCheckBox.Name = "FirstEvCheckBox";
            this.FirstEvCheckBox.Size = new System.Drawing.Size(15, 14);
            this.FirstEvCheckBox.TabIndex = 4;
            this.FirstEvCheckBox.UseVisualStyleBackColor = true;
            this.FirstEvCheckBox.CheckedChanged += new System.EventHandler(this.EventsChanged);
            // 
            // EnableTriggerTypeLabel
            // 
            this.EnableTriggerTypeLabel.AutoSize = true;
            this.EnableTriggerTypeLabel.Location = new System.Drawing.Point(459, 25);
            this.EnableTriggerTypeLabel.Name = "EnableTriggerTypeLabel";
            this.EnableTriggerTypeLabel.Size = new System.Drawing.Size(96, 13);
            this.EnableTriggerTypeLabel.TabIndex = 3;
            this.EnableTriggerTypeLabel.Text = "Ustawianie wyjścia";
            // 
            // InputNumberLabel
            // 
            this.InputNumberLabel.AutoSize = true;
            this.InputNumberLabel.Location = new System.Drawing.Point(335, 25);
            this.InputNumberLabel.Name = "InputNumberLabel";
            this.InputNumberLabel.Size = new System.Drawing.Size(45, 13);
            this.InputNumberLabel.TabIndex = 2;
            this.InputNumberLabel.Text = "Wejście";
            // 
            // EventSourceLabel
            // 
            this.EventSourceLabel.AutoSize = true;
            this.EventSourceLabel.Location = new System.Drawing.Point(170, 25);
            this.EventSourceLabel.Name = "EventSourceLabel";
            this.EventSourceLabel.Size = new System.Drawing.Size(38, 13);
            this.EventSourceLabel.TabIndex = 1;
            this.EventSourceLabel.Text = "Moduł";
            // 
            // EventActiveLabel
            // 
            this.EventActiveLabel.AutoSize = true;
            this.EventActiveLabel.Location = new System.Drawing.Point(18, 25);
            this.EventActiveLabel.Name = "EventActiveLabel";
            this.EventActiveLabel.Size = new System.Drawing.Size(97, 13);
            this.EventActiveLabel.TabIndex = 0;
            this.EventActiveLabel.Text = "Zdarzenie aktywne";
            // 
            // OutputView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1089, 592);
            this.Controls.Add(this.mPanel);
            this.KeyPreview = true;
            this.Name = "OutputView";
            this.Text = "OutputForm";
            this.mPanel.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.OutputSettingsPage.ResumeLayout(false);
            this.OtherGroupBox.ResumeLayout(false);
            this.OtherGroupBox.PerformLayout();
            this.TimeConfigGroupBox.ResumeLayout(false);
            this.TimeConfigGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OutputDeactivationDelayNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputActivationTimeNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputActivationDelayNumeric)).EndInit();
            this.BasicSettingsGroupBox.ResumeLayout(false);
            this.BasicSettingsGroupBox.PerformLayout();
            this.EventsTabPage.ResumeLayout(false);
            this.ReactToSWAGroupBox.ResumeLayout(false);
            this.ReactToSWAGroupBox.PerformLayout();
            this.DWAGroupBox.ResumeLayout(false);
            this.DWAGroupBox.PerformLayout();
            this.InputEventsGroupBox.ResumeLayout(false);
            this.InputEventsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// Cached node label built from the description and the 1-based output number, for example
        /// description "Out" with SelectedIndex 2 gives "Out #3".
        /// </summary>
        private string mOutputDescAndNumber = "";
        /// <summary>
        /// Remembered duration for the timed activation mode, in tenths of a second. It is restored
        /// when the user switches from permanent back to timed, so switching modes does not lose
        /// the duration that was set.
        /// </summary>
        private uint mPreviousActivationTime = OutputDefaults.ACTIVATION_TIME; //in deciseconds [x100ms]
        /// <summary>
        /// Remembered deactivation delay, in tenths of a second. The delay only applies in
        /// permanent mode: it is saved here and zeroed when timed mode hides it, and written back
        /// when permanent mode shows it again.
        /// </summary>
        private uint mPreviousDeactivationDelayTime = OutputDefaults.DEACTIVATION_DELAY_TIME; //in deciseconds [x100ms]

        #region Constructors

        /// <summary>
        /// Constructor for a newly added output. It runs the full setup at once, and mSuspendEvents
        /// is false throughout, so handlers fire while controls are being filled. Only
        /// mNotifyOnChanges, which stays false until the end, keeps that setup from raising
        /// PropertyChanged.
        /// </summary>
        public OutputView(System.Windows.Forms.TreeNode pNode, int pOutputNumber, string pOutputDesc, System.Windows.Forms.Panel pMainFormPanel, System.Windows.Forms.TreeNodeCollection pNodes, ModbusConfigurator pMainForm, DeviceView pParent)
        {
            this.InitializeComponent();
            // The SWA reaction combo boxes receive their items here, before anything assigns their
            // SelectedIndex.
            FillSWAComboBoxes();
            // Must be set before InitComboBoxesDataSources, because that method looks up device
            // nodes and device views through the main form.
            this.mMainForm = pMainForm;
            // The one-shot OnLoadIndexChanged handler is attached before the source combo boxes
            // are bound. The first SelectedIndexChanged caused by binding therefore reaches it,
            // and it preselects the parent device's node.
            RegisterOnLoadEvent();
            this.mOutputPanel = this.mPanel;
            // Matches the hosted panel to the main form's display area before the panel is handed
            // out.
            this.mOutputPanel.Size = pMainFormPanel.Size;
            // Must be set before binding, because InitComboBoxesDataSources reads the parent's
            // input list.
            this.mParent = pParent;
            this.mNode = pNode;
            this.mNodes = pNodes;
            // The model must exist before binding, because InitComboBoxesDataSources reads its
            // stored device addresses and input numbers.
            this.mOutput = new Output(pOutputDesc);

            // Binds the four event source and input combo boxes to the tree's devices and selects
            // any stored source devices.
            InitComboBoxesDataSources(pNodes);
            // Numeric limits and default values are applied now. Events are live, so any value
            // that changes goes through DelaysChanged into mOutput.
            SetDefaultFormValues();

            // Fills the DWA, trigger and output-number lists and sets the description, the node
            // text and the activation-mode controls.
            Initialize(pOutputNumber, pOutputDesc);

            // Turned on only after setup, so later user edits raise PropertyChanged while the
            // setup above does not.
            this.mNotifyOnChanges = true;
            // Fills the three "seconds" labels from the numeric values that are now in place.
            CalculateTimeFromSeconds();
            // Events were never suspended on this path; the call leaves the flag false to match
            // the load constructor's end state.
            UnsuspendEvents();
        }

        /// <summary>
        /// Constructor for an output read from a project. It suspends the handlers and marks
        /// loading, and stops after Initialize. InitializeAndLoad then binds the event combo boxes,
        /// copies mOutput into the controls, and clears mLoadingProject and the suspension. Until
        /// then mNotifyOnChanges stays false.
        /// </summary>
        public OutputView(System.Windows.Forms.TreeNode pNode, System.Windows.Forms.TreeNodeCollection pNodes, System.Windows.Forms.Panel pMainFormPanel, ModbusConfigurator pMainForm, DeviceView pParent, Output pOutput)
        {
            this.InitializeComponent();
            FillSWAComboBoxes();
            // Suspended first, so defaults set below do not overwrite the loaded values in pOutput
            // through the handlers.
            SuspendEvents();
            this.mLoadingProject = true;
            this.mMainForm = pMainForm;
            // The loaded model is used as it is, not rebuilt from the controls.
            this.mOutput = pOutput;
            this.mNode = pNode;
            this.mNodes = pNodes;
            this.mParent = pParent;
            this.mOutputPanel = this.mPanel;
            this.mOutputPanel.Size = pMainFormPanel.Size;
            SetDefaultFormValues();

            // Uses the stored 0-based number and description. In loading mode Initialize puts
            // "description #n" into the text box; SetLoadedFormValues later replaces it with the
            // plain description.
            Initialize(pOutput.mOutputNumber, pOutput.mOutputDesc);
        }

        #endregion

        /// <summary>
        /// Binds all event source combo boxes to the device tree nodes, reselects the device stored
        /// for each event by its address, and then binds each input combo box to the inputs of the
        /// device its source box now shows. The sources are set before the inputs because
        /// InitEventInputComboBox reads the source box's SelectedItem.
        /// </summary>
        private void InitComboBoxesDataSources(System.Windows.Forms.TreeNodeCollection pNodes)
        {
            // Shared base source over the tree nodes; each source combo box gets its own
            // BindingSource chained on this one.
            this.mDevicesComboBoxBindSource = new System.Windows.Forms.BindingSource();
            this.mDevicesComboBoxBindSource.DataSource = pNodes;

            this.mAvailableInputsBindSource = new System.Windows.Forms.BindingSource();
            // Points at the parent device's input list.
            this.mAvailableInputsBindSource.DataSource = this.mParent.mInputsViewList;

            // Each box gets a separate BindingSource and BindingContext, so choosing a device in
            // one event row does not move the selection in the other three.
            InitEventSourceComboBox(this.FirstEventSourceComboBox);
            InitEventSourceComboBox(this.SecondEventSourceComboBox);
            InitEventSourceComboBox(this.ThirdEventSourceComboBox);
            InitEventSourceComboBox(this.FourthEventSourceComboBox);

            // Null when no device view has the stored address. The combo box then keeps whatever
            // the binding or OnLoadIndexChanged selected.
            System.Windows.Forms.TreeNode lTreeNode = FindNodeFromAddr(mOutput.mEventReactionDevAddr[0]);

            if (lTreeNode != null)
            {
                this.FirstEventSourceComboBox.SelectedItem = lTreeNode;
            }
            lTreeNode = FindNodeFromAddr(mOutput.mEventReactionDevAddr[1]);
            if (lTreeNode != null)
            {
                this.SecondEventSourceComboBox.SelectedItem = lTreeNode;
            }
            lTreeNode = FindNodeFromAddr(mOutput.mEventReactionDevAddr[2]);

            if (lTreeNode != null)
            {
                this.ThirdEventSourceComboBox.SelectedItem = lTreeNode;
            }
            lTreeNode = FindNodeFromAddr(mOutput.mEventReactionDevAddr[3]);

            if (lTreeNode != null)
            {
                this.FourthEventSourceComboBox.SelectedItem = lTreeNode;
            }

            // Done per row after its source is selected, so each input list belongs to the device
            // shown in that row.
            InitEventInputComboBox(FirstEventSourceComboBox, FirstEventInputComboBox);
            InitEventInputComboBox(SecondEventSourceComboBox, SecondEventInputComboBox);
            InitEventInputComboBox(ThirdEventSourceComboBox, ThirdEventInputComboBox);
            InitEventInputComboBox(FourthEventSourceComboBox, FourthEventInputComboBox);
        }

        /// <summary>
        /// Rebinds the event combo boxes after the device tree changed. Before rebinding, it saves
        /// the current address of each selected device into mOutput. InitComboBoxesDataSources
        /// reselects devices by address, so this keeps the same devices selected even if their
        /// addresses were edited.
        /// </summary>
        public void RefreshBindings()
        {
            //adres modułu mógł się zmienić od wyboru źródła zdarzenia
            foreach (System.Windows.Forms.ComboBox lSourceComboBox in new[] { this.FirstEventSourceComboBox, this.SecondEventSourceComboBox, this.ThirdEventSourceComboBox, this.FourthEventSourceComboBox })
            {
                // The selected item is cast with as, so a missing selection or a non-node item
                // reaches GetDeviceFromNode as null; the result is checked before use.
                DeviceView lDevView = this.mMainForm.GetDeviceFromNode(lSourceComboBox.SelectedItem as System.Windows.Forms.TreeNode);
                if (lDevView != null)
                {
                    // The row index comes from the word First, Second, Third or Fourth in the
                    // control's name (0 to 3).
                    this.mOutput.mEventReactionDevAddr[GetIndexFromControlName(lSourceComboBox)] = lDevView.mDevice.mDevAddr;
                }
            }
            // Handlers stay silent during rebinding, so the selection changes caused by new data
            // sources do not overwrite stored input numbers or raise PropertyChanged.
            SuspendEvents();
            InitComboBoxesDataSources(this.mNodes);
            UnsuspendEvents();

        }

        /// <summary>
        /// Second stage of the project-loading constructor. It binds the combo boxes, applies
        /// defaults and then the loaded values. SetLoadedFormValues ends with events unsuspended.
        /// Only after that does the method turn on notifications and end loading mode, then
        /// re-apply the activation-mode controls and the seconds labels.
        /// </summary>
        public void InitializeAndLoad()
        {
            InitComboBoxesDataSources(this.mNodes);
            SetDefaultFormValues();
            // Overwrites the defaults from the line above with mOutput's values and unsuspends
            // events at its end.
            SetLoadedFormValues();
            this.mNotifyOnChanges = true;
            // From here on, source and input changes store input numbers in mOutput again.
            this.mLoadingProject = false;
            // Re-applies the permanent or timed layout for the loaded activation time; with time 0
            // the duration box is hidden and the deactivation delay shown.
            InitActivationTimeTypeCB(this.mOutput.mActivationTime);
            CalculateTimeFromSeconds();
        }


        /// <summary>
        /// Fills the SWA alarm reaction comboboxes with the available reactions
        /// </summary>
        private void FillSWAComboBoxes()
        {
            // Walks the SWA group's controls and picks the combo boxes whose names contain both
            // "Alarm" and "Reaction", which are the eighteen reaction boxes. Each gets the
            // SWAEventReaction.EventReaction items and starts at index 0. Elsewhere the index is
            // saved as a bool, so only index 0 versus nonzero survives a save.
            for (int lCount = 0; lCount < this.ReactToSWAGroupBox.Controls.Count; lCount++)
            {
                System.Windows.Forms.Control lControl = this.ReactToSWAGroupBox.Controls[lCount];
                System.Windows.Forms.ComboBox lcb = lControl as System.Windows.Forms.ComboBox;
                if (lcb != null)
                {
                    // Selection by name: renaming a reaction box so that it loses either word
                    // leaves it empty.
                    if (lcb.Name.Contains("Alarm") && lcb.Name.Contains("Reaction"))
                    {
                        lcb.Items.AddRange(SWAEventReaction.EventReaction);
                        // Index 0 is saved as false in mReactToSWA[18..35].
                        lcb.SelectedIndex = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Raised with a short text such as "Delays changed" in place of a property name. It fires
        /// only when a handler runs, meaning events are not suspended, and mNotifyOnChanges is
        /// true.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        void RaiseValueChanged(string pDesc)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pDesc));
            }
        }

        /// <summary>
        /// Attaches OnLoadIndexChanged to each event source combo box alongside the EventsChanged
        /// handler that the designer attached. OnLoadIndexChanged detaches itself after its first
        /// run. Only the new-output constructor calls this, so loaded outputs keep their stored
        /// sources.
        /// </summary>
        private void RegisterOnLoadEvent()
        {
            this.FirstEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLoadIndexChanged);
            this.SecondEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLoadIndexChanged);
            this.ThirdEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLoadIndexChanged);
            this.FourthEventSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLoadIndexChanged);

        }

        /// <summary>
        /// Fills the four input-event trigger rows with the enable and disable choices from
        /// InputEventTriggerType and sets defaults: enable index 1, disable index 0. The trigger
        /// byte is packed as (enable &lt;&lt; 2) | disable, so the default packs as 0x04.
        /// </summary>
        private void InitializeTriggerComboBoxes()
        {
            this.FirstEventEnableTriggerComboBox.Items.AddRange(InputEventTriggerType.EnableTriggerTypes);
            // Enable index 1 becomes 1 << 2 = 0x04 in the trigger byte.
            this.FirstEventEnableTriggerComboBox.SelectedIndex = 1;
            this.SecondEventEnableTriggerComboBox.Items.AddRange(InputEventTriggerType.EnableTriggerTypes);
            this.SecondEventEnableTriggerComboBox.SelectedIndex = 1;
            this.ThirdEventEnableTriggerComboBox.Items.AddRange(InputEventTriggerType.EnableTriggerTypes);
            this.ThirdEventEnableTriggerComboBox.SelectedIndex = 1;
            this.FourthEventEnableTriggerComboBox.Items.AddRange(InputEventTriggerType.EnableTriggerTypes);
            this.FourthEventEnableTriggerComboBox.SelectedIndex = 1;

            this.FirstEventDisableTriggerComboBox.Items.AddRange(InputEventTriggerType.DisableTriggerTypes);
            // Disable index 0 occupies bits 0–1 as 0.
            this.FirstEventDisableTriggerComboBox.SelectedIndex = 0;
            this.SecondEventDisableTriggerComboBox.Items.AddRange(InputEventTriggerType.DisableTriggerTypes);
            this.SecondEventDisableTriggerComboBox.SelectedIndex = 0;
            this.ThirdEventDisableTriggerComboBox.Items.AddRange(InputEventTriggerType.DisableTriggerTypes);
            this.ThirdEventDisableTriggerComboBox.SelectedIndex = 0;
            this.FourthEventDisableTriggerComboBox.Items.AddRange(InputEventTriggerType.DisableTriggerTypes);
            this.FourthEventDisableTriggerComboBox.SelectedIndex = 0;
        }

        #region Initialize form

        /// <summary>
        /// Fills the DWA, trigger and output-number lists, selects pOutputNumber (0-based) when it
        /// is within range, and remembers it as the previous number. It also sets the description,
        /// the tree label and, for new outputs, the activation-mode controls. Finally it enables
        /// the SWA group according to the first device view. Called from both constructors.
        /// </summary>
        public void Initialize(int pOutputNumber, string pOutputDesc)
        {
            // Filled before SetLoadedFormValues, which selects items by index in these lists.
            InitializeDWAComboBoxes();
            InitializeTriggerComboBoxes();
            // An output's node sits under its device's node, so the device owning this output is
            // found through the node's parent. The result is used without a null check.
            DeviceView lParent = mMainForm.GetDeviceFromNode(this.mNode.Parent);
            // One entry per physical output, shown 1-based: a device with 8 outputs gives "1" to
            // "8".
            for (int i = 0; i < lParent.mDevice.mNumberOfOutputs; i++)
            {
                this.OutputNumberComboBox.Items.Add((i + 1).ToString());
            }

            // pOutputNumber is 0-based. With 8 entries, 7 selects "8", while 8 fails the check,
            // leaving no selection and mOutput.mOutputNumber unchanged.
            if (this.OutputNumberComboBox.Items.Count >= (pOutputNumber + 1))
            {
                this.OutputNumberComboBox.SelectedIndex = pOutputNumber;
                // Stores the selected index, not pOutputNumber, so the model and the list agree.
                this.mOutput.mOutputNumber = (byte)this.OutputNumberComboBox.SelectedIndex;
            }
            // Becomes -1 when nothing was selected. OutputNumberChanged restores this value when
            // the user picks a slot that is taken.
            this.mPreviouslySelectedOutputNumber = this.OutputNumberComboBox.SelectedIndex;

            if (this.mLoadingProject == true)
            {
                // Loading mode takes the description from the loaded model, and the text box
                // briefly holds the suffixed label until SetLoadedFormValues replaces it.
                this.mOutputDescAndNumber = this.mOutput.mOutputDesc + " #" + (pOutputNumber + 1).ToString();
                this.OutputDescTextBox.Text = this.mOutputDescAndNumber;
                this.mNode.Text = this.mOutputDescAndNumber;
            }
            else
            {
                // New outputs keep the plain description in the text box and put the suffixed
                // label only on the tree node.
                this.mOutputDescAndNumber = pOutputDesc + " #" + (pOutputNumber + 1).ToString();
                this.OutputDescTextBox.Text = pOutputDesc;
                this.mNode.Text = this.mOutputDescAndNumber;
            }
            // Loading mode sets the activation mode later in InitializeAndLoad, after the loaded
            // time is in place.
            if (!this.mLoadingProject)
            {
                InitActivationTimeTypeCB(this.mOutput.mActivationTime);
            }

            // The SWA group follows IsSWAEnabled of the first device view. When the array or its
            // first entry is null, the group keeps its current Enabled state.
            if (mMainForm.mDeviceView != null)
            {
                if (mMainForm.mDeviceView[0] != null)
                {
                    if (mMainForm.mDeviceView[0].IsSWAEnabled())
                    {
                        this.ReactToSWAGroupBox.Enabled = true;
                    }
                    else
                    {
                        this.ReactToSWAGroupBox.Enabled = false;
                    }
                }
            }

        }

        /// <summary>
        /// Fills all sixteen DWA rows, picking boxes by name. Enable boxes get the DWA enable list
        /// at index 1 and disable boxes the DWA disable list at index 2. The default trigger byte
        /// is therefore (1 &lt;&lt; 2) | 2 = 0x06.
        /// </summary>
        private void InitializeDWAComboBoxes()
        {
            for (int lCount = 0; lCount < this.DWAGroupBox.Controls.Count; lCount++)
            {
                System.Windows.Forms.Control lControl = this.DWAGroupBox.Controls[lCount];
                System.Windows.Forms.ComboBox lcb = lControl as System.Windows.Forms.ComboBox;
                if (lcb != null)
                {
                    // "DWAEnableTriggerType" and "DWADisableTriggerType" differ in the
                    // Enable/Disable part, so neither name matches the other test.
                    if (lcb.Name.Contains("DWAEnableTriggerType"))
                    {
                        lcb.Items.AddRange(InputEventTriggerType.EnableTriggerTypesDWA);
                        lcb.SelectedIndex = 1;
                    }
                    else if (lcb.Name.Contains("DWADisableTriggerType"))
                    {
                        lcb.Items.AddRange(InputEventTriggerType.DisableTriggerTypesDWA);
                        lcb.SelectedIndex = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Binds one event source combo box to the device tree nodes through its own BindingSource
        /// chained on mDevicesComboBoxBindSource, with a new BindingContext so its selection is
        /// independent. DisplayMember "Text" shows each node's label. A null box is ignored.
        /// </summary>
        private void InitEventSourceComboBox(System.Windows.Forms.ComboBox pEventSourceComboBox)
        {
            System.Windows.Forms.BindingSource lBindSource;

            if (pEventSourceComboBox != null)
            {
                lBindSource = new System.Windows.Forms.BindingSource();
                lBindSource.DataSource = this.mDevicesComboBoxBindSource;
                pEventSourceComboBox.BindingContext = new System.Windows.Forms.BindingContext();

                // DisplayMember and DataSource are cleared before being set again, so a box
                // already bound by an earlier call (RefreshBindings, InitializeAndLoad) is reset
                // from scratch.
                pEventSourceComboBox.DisplayMember = "";
                pEventSourceComboBox.DataSource = null;
                pEventSourceComboBox.DisplayMember = "Text";
                pEventSourceComboBox.DataSource = lBindSource;
            }

        }

        /// <summary>
        /// Binds an input combo box to the inputs of the device selected in its paired source box,
        /// showing FullInputDesc. It then tries to select the input number stored for that row. If
        /// the source name yields no row index the attempt is logged; if the input cannot be
        /// selected, the binding's default stays.
        /// </summary>
        private void InitEventInputComboBox(System.Windows.Forms.ComboBox pEventSourceComboBox, System.Windows.Forms.ComboBox pEventInputComboBox)
        {
            if (pEventInputComboBox != null)
            {
                // The source box must already have a device node selected; the device view is used
                // without a null check.
                DeviceView lDevView = this.mMainForm.GetDeviceFromNode((System.Windows.Forms.TreeNode)pEventSourceComboBox.SelectedItem);

                System.Windows.Forms.BindingSource lInBindSource;

                lInBindSource = new System.Windows.Forms.BindingSource();
                lInBindSource.DataSource = null;
                // The data source is the device view's own input list, so inputs added to or
                // removed from that device show up after a rebind.
                lInBindSource.DataSource = lDevView.mInputsViewList;

                // A fresh BindingContext keeps this box's current item apart from the other rows
                // that may show the same device's input list.
                pEventInputComboBox.BindingContext = new System.Windows.Forms.BindingContext();
                pEventInputComboBox.DisplayMember = "FullInputDesc";
                pEventInputComboBox.DataSource = lInBindSource;


                // The row index comes from the source box's name, so the stored number is read
                // from the matching slot of mEventReactionInputNo.
                int lIndexFromControlName = GetIndexFromControlName(pEventSourceComboBox);

                if ((lIndexFromControlName >= 0) && (lIndexFromControlName < mOutput.mEventReactionInputNo.Length))
                {
                    // Looks up the stored input number on the device selected in the source box;
                    // null when that device has no such input.
                    InputView lInput = this.FindInputViewFromInputNumber(mOutput.mEventReactionInputNo[lIndexFromControlName], (System.Windows.Forms.TreeNode)pEventSourceComboBox.SelectedItem);
                    if (lInput != null)
                    {
                        // A selection that throws is logged and the box keeps the binding's
                        // default item.
                        try
                        {
                            pEventInputComboBox.SelectedItem = lInput;
                        }
                        catch
                        {
                            Log.AddToDebugLog("InitEventInputComboBox: Cannot set valid selected item for input number");
                        }
                    }
                }
                else
                {
                    Log.AddToDebugLog("Error in InitEventInputComboBox");
                }

            }
        }

        /// <summary>
        /// Maps a control to its event row by checking its name for "First", "Second", "Third" and
        /// "Fourth" in that order: "ThirdEventInputComboBox" gives 2. It returns -1 for a null
        /// control or a name containing none of them, for example any DWA control.
        /// </summary>
        private int GetIndexFromControlName(System.Windows.Forms.Control pControl)
        {
            string lControlName;

            if (pControl != null)
            {
                lControlName = pControl.Name;
                if (lControlName.Contains("First"))
                {
                    return 0;
                }
                else if (lControlName.Contains("Second"))
                {
                    return 1;
                }
                else if (lControlName.Contains("Third"))
                {
                    return 2;
                }
                else if (lControlName.Contains("Fourth"))
                {
                    return 3;
                }
            }

            return -1;
        }

        /// <summary>
        /// Sets the activation-mode combo box and its dependent controls from a time in tenths of a
        /// second. 0 means permanent: index 0, duration hidden and zeroed, deactivation delay
        /// shown. Any other value means timed: index 1, duration shown, deactivation delay hidden
        /// and zeroed. For example, 50 (5 s) selects timed mode.
        /// </summary>
        private void InitActivationTimeTypeCB(uint pActivationTime)
        {
            if (pActivationTime == 0)
            {
                this.OutputActivationTimeTypeCB.SelectedIndex = 0;
                // Setting the numeric value runs DelaysChanged when events are live; a value of 0
                // there calls this method again through the commit handler.
                this.OutputActivationTimeNumeric.Value = 0;
                this.OutputActivationTimeNumeric.Visible = false;
                this.ActivationTimeInSecLabel.Visible = false;
                ShowOutputDeactivationDelayInfo(true);
            }
            else
            {
                this.OutputActivationTimeTypeCB.SelectedIndex = 1;
                this.OutputActivationTimeNumeric.Visible = true;
                this.ActivationTimeInSecLabel.Visible = true;
                ShowOutputDeactivationDelayInfo(false);
            }
        }

        /// <summary>
        /// Keeps the deactivation delay in step with the mode. Showing restores the saved delay
        /// into mOutput and the numeric box; hiding saves the current delay and sets both to 0. For
        /// example, delay 30 and a switch to timed mode saves 30 and stores 0; switching back
        /// restores 30.
        /// </summary>
        private void ShowOutputDeactivationDelayInfo(bool pShow)
        {
            if (pShow)
            {
                // Restores from the saved value, not from the numeric box, which was zeroed while
                // hidden.
                this.mOutput.mDeactivationDelay = mPreviousDeactivationDelayTime;
                this.OutputDeactivationDelayLabel.Visible = true;
                this.OutputDeactivationDelayNumeric.Visible = true;
                this.DeactivationDelayInSecLabel.Visible = true;
                // Written after the model; with events live this also passes through
                // DelaysChanged, which writes the same value again.
                this.OutputDeactivationDelayNumeric.Value = this.mOutput.mDeactivationDelay;
            }
            else
            {
                // Saved before zeroing; the saved value is what a later show restores.
                this.mPreviousDeactivationDelayTime = this.mOutput.mDeactivationDelay;
                this.OutputDeactivationDelayLabel.Visible = false;
                this.OutputDeactivationDelayNumeric.Visible = false;
                this.DeactivationDelayInSecLabel.Visible = false;
                this.mOutput.mDeactivationDelay = 0;
                this.OutputDeactivationDelayNumeric.Value = 0;
            }
        }

        /// <summary>
        /// Runs when the user commits a choice, and directly from DelaysChanged when the duration
        /// reaches 0. Permanent mode saves any nonzero duration and zeroes it. Timed mode restores
        /// the saved duration into the model and the numeric box. Both paths end in
        /// InitActivationTimeTypeCB, which sets visibility and the deactivation delay from the
        /// resulting time.
        /// </summary>
        private void OutputActivationTimeTypeCB_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (this.OutputActivationTimeTypeCB.SelectedIndex == 0)
            {
                // Only a nonzero time is saved, so choosing permanent twice, or arriving here
                // after the duration was already 0, keeps the last real duration.
                if (this.mOutput.mActivationTime != 0)
                {
                    this.mPreviousActivationTime = this.mOutput.mActivationTime;
                }
                this.mOutput.mActivationTime = 0;
                this.OutputActivationTimeNumeric.Value = 0;
                this.OutputActivationTimeNumeric.Visible = false;
                this.ActivationTimeInSecLabel.Visible = false;
            }
            else
            {
                // The saved duration must lie within the numeric box's Minimum and Maximum set in
                // SetDefaultFormValues.
                this.OutputActivationTimeNumeric.Value = this.mPreviousActivationTime;
                this.mOutput.mActivationTime = this.mPreviousActivationTime;
                this.OutputActivationTimeNumeric.Visible = true;
                this.ActivationTimeInSecLabel.Visible = true;
            }
            // With the time just set, this selects the matching index and shows or hides the
            // deactivation delay.
            InitActivationTimeTypeCB(this.mOutput.mActivationTime);
        }


        /// <summary>
        /// Reports whether any of the four events is switched on and has the given input node
        /// selected. Nodes are compared by reference, and an event whose checkbox is off never
        /// counts, even with that input selected.
        /// </summary>
        public bool CheckIfInputIsInUse(System.Windows.Forms.TreeNode pNode)
        {
            InputView lInput = this.FirstEventInputComboBox.SelectedItem as InputView;
            InputView lInput2 = this.SecondEventInputComboBox.SelectedItem as InputView;
            InputView lInput3 = this.ThirdEventInputComboBox.SelectedItem as InputView;
            InputView lInput4 = this.FourthEventInputComboBox.SelectedItem as InputView;


            if (lInput != null && lInput.mNode == pNode && this.FirstEvCheckBox.Checked == true)
            {
                return true;
            }

            if (lInput2 != null && lInput2.mNode == pNode && this.SecondEvCheckBox.Checked == true)
            {
                return true;
            }

            if (lInput3 != null && lInput3.mNode == pNode && this.ThirdEvCheckBox.Checked == true)
            {
                return true;
            }

            if (lInput4 != null && lInput4.mNode == pNode && this.FourthEvCheckBox.Checked == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unchecks every event row whose selected input is the given node, whether or not it was
        /// on. When events are live, each uncheck runs EventsChanged, which clears the row's active
        /// flag and disables its controls.
        /// </summary>
        public void DisableEventThatUsesInput(System.Windows.Forms.TreeNode pNode)
        {
            InputView lInput = this.FirstEventInputComboBox.SelectedItem as InputView;
            InputView lInput2 = this.SecondEventInputComboBox.SelectedItem as InputView;
            InputView lInput3 = this.ThirdEventInputComboBox.SelectedItem as InputView;
            InputView lInput4 = this.FourthEventInputComboBox.SelectedItem as InputView;

            if (lInput != null && lInput.mNode == pNode)
            {
                this.FirstEvCheckBox.Checked = false;
            }

            if (lInput2 != null && lInput2.mNode == pNode)
            {
                this.SecondEvCheckBox.Checked = false;
            }

            if (lInput3 != null && lInput3.mNode == pNode)
            {
                this.ThirdEvCheckBox.Checked = false;
            }

            if (lInput4 != null && lInput4.mNode == pNode)
            {
                this.FourthEvCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// The flag is read first by every data handler except OnLoadIndexChanged and
        /// AlarmEnabled_CheckedChanged, which therefore also run while suspended.
        /// </summary>
        private void SuspendEvents()
        {
            this.mSuspendEvents = true;
        }

        private void UnsuspendEvents()
        {
            this.mSuspendEvents = false;
        }

        /// <summary>
        /// Applies numeric limits from OutputDefaults and then default values. The limits come
        /// first because NumericUpDown throws when Value falls outside Minimum and Maximum. Both
        /// timer-reset checkboxes default to checked.
        /// </summary>
        private void SetDefaultFormValues()
        {

            this.OutputActivationDelayNumeric.Minimum = OutputDefaults.MIN_REACTION_TIME;
            this.OutputActivationDelayNumeric.Maximum = OutputDefaults.MAX_REACTION_TIME;
            this.OutputActivationTimeNumeric.Minimum = OutputDefaults.MIN_ACTIVATION_TIME;
            this.OutputActivationTimeNumeric.Maximum = OutputDefaults.MAX_ACTIVATION_TIME;
            this.OutputDeactivationDelayNumeric.Minimum = OutputDefaults.MIN_DEACTIVATION_DELAY_TIME;
            this.OutputDeactivationDelayNumeric.Maximum = OutputDefaults.MAX_DEACTIVATION_DELAY_TIME;
            this.OutputActivationDelayNumeric.Value = OutputDefaults.REACTION_TIME;
            this.OutputActivationTimeNumeric.Value = OutputDefaults.ACTIVATION_TIME;
            this.DWATimerResetCheckBox.Checked = true;
            this.OutputDeactivationDelayNumeric.Value = OutputDefaults.DEACTIVATION_DELAY_TIME;
            this.InputEvTimerResetCheckBox.Checked = true;
        }

        /// <summary>
        /// Scans the main form's device views in order and returns the node of the first device
        /// with the given Modbus address. It returns null when the array is null or no device
        /// matches; with duplicate addresses the lowest array index wins.
        /// </summary>
        private System.Windows.Forms.TreeNode FindNodeFromAddr(byte pAddr)
        {
            if (this.mMainForm.mDeviceView != null)
            {
                for (int i = 0; i < this.mMainForm.mDeviceView.Length; i++)
                {
                    if (this.mMainForm.mDeviceView[i] != null)
                    {
                        if ((this.mMainForm.mDeviceView[i].mDevice != null) && (this.mMainForm.mDeviceView[i].mDevice.mDevAddr == pAddr))
                        {
                            return this.mMainForm.mDeviceView[i].mNode;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the input view with the given input number on the device behind pDeviceNode by
        /// scanning that device's mInputsView array. Null slots are skipped; null is returned when
        /// the device or input is not found.
        /// </summary>
        private InputView FindInputViewFromInputNumber(byte pNumber, System.Windows.Forms.TreeNode pDeviceNode)
        {
            if (this.mMainForm.mDeviceView != null)
            {
                DeviceView lDevView = this.mMainForm.GetDeviceFromNode(pDeviceNode);
                if (lDevView != null)
                {
                    if (lDevView.mDevice.mInputsView != null)
                    {
                        for (int i = 0; i < lDevView.mDevice.mInputsView.Length; i++)
                        {
                            if ((lDevView.mDevice.mInputsView[i] != null) && lDevView.mDevice.mInputsView[i].mInput.mInputNumber == pNumber)
                            {
                                return (lDevView.mDevice.mInputsView[i]);

                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Copies every stored setting from mOutput into the controls while events are suspended,
        /// then unsuspends them. Handlers do not run here, so the row-enable states that handlers
        /// would set are applied by direct calls. Called only from InitializeAndLoad.
        /// </summary>
        private void SetLoadedFormValues()
        {

            this.OutputActivationDelayNumeric.Value = this.mOutput.mActivationDelay;
            // With permanent activation (time 0) the box shows the default duration;
            // InitActivationTimeTypeCB at the end hides it and sets it to 0.
            if (this.mOutput.mActivationTime == 0)
            {
                this.OutputActivationTimeNumeric.Value = OutputDefaults.ACTIVATION_TIME;
            }
            else
            {
                this.OutputActivationTimeNumeric.Value = this.mOutput.mActivationTime;

            }
            // Seeds the saved delay from the project so a later switch to permanent mode restores
            // the loaded value.
            mPreviousDeactivationDelayTime = this.mOutput.mDeactivationDelay;
            this.OutputDeactivationDelayNumeric.Value = this.mOutput.mDeactivationDelay;
            // Each DWA control is matched to its call number through the digits after its name
            // prefix: "DWACheckBox12" gives 12 and model index 11. Numbers outside 1 to 16 are
            // ignored.
            for (int i = 0; i < this.DWAGroupBox.Controls.Count; i++)
            {
                if (this.DWAGroupBox.Controls[i].Name.Contains("DWACheckBox"))
                {
                    System.Windows.Forms.CheckBox lcb = this.DWAGroupBox.Controls[i] as System.Windows.Forms.CheckBox;
                    if (lcb != null)
                    {
                        string lName = lcb.Name.Remove(0, "DWACheckBox".Length);
                        int lNumber = System.Convert.ToInt32(lName);

                        if ((lNumber >= 1) && (lNumber <= 16))
                        {
                            lcb.Checked = this.mOutput.mReactToDWANumber[lNumber - 1];
                            // Events are suspended, so the checkbox change does not enable the
                            // row's combo boxes by itself; this call does it.
                            SwitchDWAComboBoxesState(lcb);
                        }

                    }
                }
                // Trigger boxes carry both "DWA" and "TriggerType" in their names; the enable and
                // disable prefixes are then told apart.
                if (this.DWAGroupBox.Controls[i].Name.Contains("DWA") && this.DWAGroupBox.Controls[i].Name.Contains("TriggerType"))
                {
                    System.Windows.Forms.ComboBox lcb = this.DWAGroupBox.Controls[i] as System.Windows.Forms.ComboBox;
                    if (lcb != null)
                    {
                        if (lcb.Name.Contains("DWAEnableTriggerType"))
                        {
                            string lName = lcb.Name.Remove(0, "DWAEnableTriggerType".Length);
                            int lNumber = System.Convert.ToInt32(lName);
                            if ((lNumber >= 1) && (lNumber <= 16))
                            {
                                // The row's trigger byte keeps the enable index in bits 2–3: 0x06
                                // gives (0x06 & 0x0C) >> 2 = 1.
                                lcb.SelectedIndex = ((this.mOutput.mDWATriggerType[lNumber - 1] & 0X0C) >> 2);
                            }
                        }
                        else if (lcb.Name.Contains("DWADisableTriggerType"))
                        {
                            string lName = lcb.Name.Remove(0, "DWADisableTriggerType".Length);
                            int lNumber = System.Convert.ToInt32(lName);
                            if ((lNumber >= 1) && (lNumber <= 16))
                            {
                                // The disable index is in bits 0–1: 0x06 gives 0x06 & 0x03 = 2.
                                lcb.SelectedIndex = ((this.mOutput.mDWATriggerType[lNumber - 1] & 0X03) >> 0);
                            }
                        }
                    }

                }

            }

            this.DWATimerResetCheckBox.Checked = this.mOutput.mResetTimerOnDWA;
            this.InputEvTimerResetCheckBox.Checked = this.mOutput.mResetTimerOnInput;
            // mReactToSWA holds 36 flags: indexes 0–17 enable alarms 0–17, and indexes 18–35 hold
            // each alarm's reaction in the same order.
            this.Alarm0Enabled.Checked = this.mOutput.mReactToSWA[0];
            this.Alarm1Enabled.Checked = this.mOutput.mReactToSWA[1];
            this.Alarm2Enabled.Checked = this.mOutput.mReactToSWA[2];
            this.Alarm3Enabled.Checked = this.mOutput.mReactToSWA[3];
            this.Alarm4Enabled.Checked = this.mOutput.mReactToSWA[4];
            this.Alarm5Enabled.Checked = this.mOutput.mReactToSWA[5];
            this.Alarm6Enabled.Checked = this.mOutput.mReactToSWA[6];
            this.Alarm7Enabled.Checked = this.mOutput.mReactToSWA[7];
            this.Alarm8Enabled.Checked = this.mOutput.mReactToSWA[8];
            this.Alarm9Enabled.Checked = this.mOutput.mReactToSWA[9];
            this.Alarm10Enabled.Checked = this.mOutput.mReactToSWA[10];
            this.Alarm11Enabled.Checked = this.mOutput.mReactToSWA[11];
            this.Alarm12Enabled.Checked = this.mOutput.mReactToSWA[12];
            this.Alarm13Enabled.Checked = this.mOutput.mReactToSWA[13];
            this.Alarm14Enabled.Checked = this.mOutput.mReactToSWA[14];
            this.Alarm15Enabled.Checked = this.mOutput.mReactToSWA[15];
            this.Alarm16Enabled.Checked = this.mOutput.mReactToSWA[16];
            this.Alarm17Enabled.Checked = this.mOutput.mReactToSWA[17];
            // If the loaded output reacts to any SWA alarm, SWA is switched on for the first
            // device view, so the loaded reactions are not left in a disabled group.
            if (this.mOutput.mReactToSWA[0] || this.mOutput.mReactToSWA[1] || this.mOutput.mReactToSWA[2] ||
                this.mOutput.mReactToSWA[3] || this.mOutput.mReactToSWA[4] || this.mOutput.mReactToSWA[5] ||
                this.mOutput.mReactToSWA[6] || this.mOutput.mReactToSWA[7] || this.mOutput.mReactToSWA[8] ||
                this.mOutput.mReactToSWA[9] || this.mOutput.mReactToSWA[10] || this.mOutput.mReactToSWA[11] ||
                this.mOutput.mReactToSWA[12] || this.mOutput.mReactToSWA[13] || this.mOutput.mReactToSWA[14] ||
                this.mOutput.mReactToSWA[15] || this.mOutput.mReactToSWA[16] || this.mOutput.mReactToSWA[17])
            {
                if (mMainForm.mDeviceView != null && mMainForm.mDeviceView[0] != null)
                {
                    this.mMainForm.mDeviceView[0].EnableSWA();
                }
            }

            // A bool converts to 0 or 1, so a loaded reaction can only select the first or second
            // entry of the reaction list.
            this.Alarm0Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[18]);
            this.Alarm1Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[19]);
            this.Alarm2Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[20]);
            this.Alarm3Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[21]);
            this.Alarm4Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[22]);
            this.Alarm5Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[23]);
            this.Alarm6Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[24]);
            this.Alarm7Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[25]);
            this.Alarm8Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[26]);
            this.Alarm9Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[27]);
            this.Alarm10Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[28]);
            this.Alarm11Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[29]);
            this.Alarm12Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[30]);
            this.Alarm13Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[31]);
            this.Alarm14Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[32]);
            this.Alarm15Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[33]);
            this.Alarm16Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[34]);
            this.Alarm17Reaction.SelectedIndex = System.Convert.ToInt32(this.mOutput.mReactToSWA[35]);

            // Applies the four input-event rows one by one: checkbox, control enable state, source
            // device by address, input by number, then both trigger indexes from the packed byte.
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        this.FirstEvCheckBox.Checked = this.mOutput.mEventActive[i];
                        // Events are suspended, so the checkbox change above does not enable or
                        // disable the row; this call applies the loaded state.
                        DisableOrEnableEventControls(i, this.mOutput.mEventActive[i]);
                        // Declared in case 0 and reused by the later cases, which share the
                        // switch's scope.
                        System.Windows.Forms.TreeNode lTreeNode = FindNodeFromAddr(this.mOutput.mEventReactionDevAddr[i]);
                        if (lTreeNode != null)
                        {
                            // A source that cannot be selected is ignored, leaving the box on its
                            // current item.
                            try
                            {
                                this.FirstEventSourceComboBox.SelectedItem = lTreeNode;
                            }
                            catch { }
                        }
                        // The input is looked up on whatever device the source box shows now,
                        // which may be the previous selection if the stored address was not found.
                        InputView lInputView = FindInputViewFromInputNumber(this.mOutput.mEventReactionInputNo[i], (System.Windows.Forms.TreeNode)this.FirstEventSourceComboBox.SelectedItem);
                        if (lInputView != null)
                        {
                            try
                            {
                                this.FirstEventInputComboBox.SelectedItem = lInputView;
                            }
                            catch { }

                        }

                        // Unpacks the trigger byte: 0x05 gives enable index 1 and disable index 1.
                        this.FirstEventEnableTriggerComboBox.SelectedIndex = ((this.mOutput.mTriggerType[i] & 0x0C) >> 2);
                        this.FirstEventDisableTriggerComboBox.SelectedIndex = (this.mOutput.mTriggerType[i] & 0x03);
                        break;
                    case 1:
                        this.SecondEvCheckBox.Checked = this.mOutput.mEventActive[i];
                        DisableOrEnableEventControls(i, this.mOutput.mEventActive[i]);
                        lTreeNode = FindNodeFromAddr(this.mOutput.mEventReactionDevAddr[i]);
                        if (lTreeNode != null)
                        {
                            try
                            {
                                this.SecondEventSourceComboBox.SelectedItem = lTreeNode;
                            }
                            catch { }
                        }
                        lInputView = FindInputViewFromInputNumber(this.mOutput.mEventReactionInputNo[i], (System.Windows.Forms.TreeNode)this.SecondEventSourceComboBox.SelectedItem);
                        if (lInputView != null)
                        {
                            try
                            {
                                this.SecondEventInputComboBox.SelectedItem = lInputView;
                            }
                            catch { }
                        }
                        this.SecondEventEnableTriggerComboBox.SelectedIndex = ((this.mOutput.mTriggerType[i] & 0x0C) >> 2);
                        this.SecondEventDisableTriggerComboBox.SelectedIndex = (this.mOutput.mTriggerType[i] & 0x03);
                        break;
                    case 2:
                        this.ThirdEvCheckBox.Checked = this.mOutput.mEventActive[i];
                        DisableOrEnableEventControls(i, this.mOutput.mEventActive[i]);
                        lTreeNode = FindNodeFromAddr(this.mOutput.mEventReactionDevAddr[i]);
                        if (lTreeNode != null)
                        {
                            try
                            {
                                this.ThirdEventSourceComboBox.SelectedItem = lTreeNode;
                            }
                            catch { }
                        }
                        lInputView = FindInputViewFromInputNumber(this.mOutput.mEventReactionInputNo[i], (System.Windows.Forms.TreeNode)this.ThirdEventSourceComboBox.SelectedItem);
                        if (lInputView != null)
                        {
                            try
                            {
                                this.ThirdEventInputComboBox.SelectedItem = lInputView;
                            }
                            catch { }
                        }
                        this.ThirdEventEnableTriggerComboBox.SelectedIndex = ((this.mOutput.mTriggerType[i] & 0x0C) >> 2);
                        this.ThirdEventDisableTriggerComboBox.SelectedIndex = (this.mOutput.mTriggerType[i] & 0x03);
                        break;
                    case 3:
                        this.FourthEvCheckBox.Checked = this.mOutput.mEventActive[i];
                        DisableOrEnableEventControls(i, this.mOutput.mEventActive[i]);
                        lTreeNode = FindNodeFromAddr(this.mOutput.mEventReactionDevAddr[i]);
                        if (lTreeNode != null)
                        {
                            try
                            {
                                this.FourthEventSourceComboBox.SelectedItem = lTreeNode;
                            }
                            catch { }
                        }
                        lInputView = FindInputViewFromInputNumber(this.mOutput.mEventReactionInputNo[i], (System.Windows.Forms.TreeNode)this.FourthEventSourceComboBox.SelectedItem);
                        if (lInputView != null)
                        {
                            try
                            {
                                this.FourthEventInputComboBox.SelectedItem = lInputView;
                            }
                            catch { }
                        }
                        this.FourthEventEnableTriggerComboBox.SelectedIndex = ((this.mOutput.mTriggerType[i] & 0x0C) >> 2);
                        this.FourthEventDisableTriggerComboBox.SelectedIndex = (this.mOutput.mTriggerType[i] & 0x03);
                        break;
                }
            }
            // The stored number must lie within the list filled by Initialize, or the assignment
            // throws.
            this.OutputNumberComboBox.SelectedIndex = this.mOutput.mOutputNumber;
            this.OutputDescTextBox.Text = this.mOutput.mOutputDesc;
            // Hides or shows the duration and deactivation delay for the loaded activation time.
            InitActivationTimeTypeCB(this.mOutput.mActivationTime);
            UnsuspendEvents();
        }

        #endregion

        #region Delete form

        /// <summary>
        /// Removes this output from the program. It disposes the panel's child controls, then the
        /// panel, clears the parent device's model slot and this view's model reference, and
        /// removes the tree node. The first part is skipped when mOutputPanel is already null, but
        /// the node removal still runs.
        /// </summary>
        public void Delete()
        {
            if (this.mOutputPanel != null)
            {
                if (this.mOutputPanel.Controls.Count > 0)
                {
                    int lControlsNo = this.mOutputPanel.Controls.Count;
                    // Walks from the end, because disposing a control removes it from the Controls
                    // collection, and a forward index would then skip every other child.
                    for (int i = lControlsNo - 1; i >= 0; i--)
                    {
                        this.mOutputPanel.Controls[i].Dispose();
                    }
                }

                this.mOutputPanel.Dispose();
                this.mOutputPanel = null;
                // The slot index is read from mOutput, so this must happen before mOutput is set
                // to null.
                this.mParent.mDevice.mOutputs[this.mOutput.mOutputNumber] = null;
                this.mOutput = null;
            }
            if (this.mNode != null)
            {
                this.mNode.Remove();
            }
        }

        #endregion

        /// <summary>
        /// Returns the panel field directly, so it still returns the disposed panel after Delete
        /// has nulled mOutputPanel.
        /// </summary>
        public System.Windows.Forms.Panel GetPanel()
        {
            return this.mPanel;
        }

        /// <summary>
        /// Shows a balloon tooltip on mPanel 120 pixels above the mouse pointer, for pDuration
        /// milliseconds. The pointer is converted to panel coordinates, so a pointer at (300, 400)
        /// inside the panel puts the balloon at (300, 280).
        /// </summary>
        public void ShowNotificationToolTip(string pTitle, string pText, int pDuration, System.Windows.Forms.ToolTipIcon pIcon)
        {
            this.mNotificationToolTip.InitialDelay = 100;
            this.mNotificationToolTip.IsBalloon = true;
            this.mNotificationToolTip.ToolTipIcon = pIcon;
            this.mNotificationToolTip.ToolTipTitle = pTitle;
            this.mNotificationToolTip.UseAnimation = true;
            this.mNotificationToolTip.UseFading = true;
            System.Drawing.Point lCurPoint = this.mPanel.PointToClient(System.Windows.Forms.Cursor.Position);
            System.Drawing.Point lDispPoint = new System.Drawing.Point(lCurPoint.X, lCurPoint.Y - 120);
            this.mNotificationToolTip.Show(pText, this.mPanel, lDispPoint, pDuration);

        }

        /// <summary>
        /// Hides the balloon on mPanel; ShowNotificationToolTip and the trigger-conflict checks
        /// both rely on this before a new warning appears.
        /// </summary>
        public void HideNotificationToolTip()
        {
            this.mNotificationToolTip.Hide(this.mPanel);
        }

        #region Event handlers

        /// <summary>
        /// Moves this output to the number chosen in the list. The parent device's mOutputsView and
        /// mOutputs arrays are indexed by output number. If the chosen slot is taken by another
        /// view, the change is refused and undone. If it is free, both references move to the new
        /// slot and the old slot is cleared. PropertyChanged is raised before this check, so a
        /// refused change still reports one.
        /// </summary>
        private void OutputNumberChanged(System.Object sender, System.EventArgs e)
        {
            int lLocalSelectedItem;

            if (mSuspendEvents)
            {
                return;
            }

            if (this.mNotifyOnChanges)
            {
                RaiseValueChanged("Output number changed");
            }

            System.Windows.Forms.ComboBox lCB = sender as System.Windows.Forms.ComboBox;
            // Only the output-number list is handled; other senders reach this point only if wired
            // here by mistake, and are ignored.
            if ((lCB != null) && (lCB.Name == "OutputNumberComboBox"))
            {

                // A non-null slot at the chosen index means some output view already owns that
                // number.
                if (this.mParent.mDevice.mOutputsView[lCB.SelectedIndex] != null)
                {
                    // The slot is this view's own: either nothing changed, or this is the re-entry
                    // caused by the undo below.
                    if (lCB.SelectedIndex == this.mPreviouslySelectedOutputNumber)
                    {
                        return;
                    }
                    System.Windows.Forms.MessageBox.Show("Wyjście o numerze " + (lCB.SelectedIndex + 1).ToString() + " jest już zajęte.", "Błąd zmiany numeru wyjścia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    // Undoing the selection raises SelectedIndexChanged again. The handler
                    // re-enters, finds the old slot occupied and equal to the previous number, and
                    // returns early. The outer call then records the restored index as the
                    // previous one.
                    lCB.SelectedIndex = this.mPreviouslySelectedOutputNumber;
                }
                else
                {
                    lLocalSelectedItem = -1;
                    // Finds this view's current slot by scanning, because mOutput.mOutputNumber
                    // alone is not used to locate it. If this view is in no slot, nothing moves
                    // and the failure is logged.
                    for (int i = 0; i < this.mParent.mDevice.mOutputsView.Length; i++)
                    {
                        if (this.Equals(this.mParent.mDevice.mOutputsView[i]))
                        {
                            lLocalSelectedItem = i;
                        }

                    }
                    if (lLocalSelectedItem >= 0)
                    {
                        this.mParent.mDevice.mOutputsView[lCB.SelectedIndex] = this;
                        this.mParent.mDevice.mOutputs[lCB.SelectedIndex] = this.mOutput;
                        this.mParent.mDevice.mOutputs[lLocalSelectedItem] = null;
                        this.mParent.mDevice.mOutputsView[lLocalSelectedItem] = null;
                        // The model number is set after the arrays move, so the model and the list
                        // agree.
                        this.mOutput.mOutputNumber = (byte)this.OutputNumberComboBox.SelectedIndex;
                    }
                    else
                    {
                        Log.AddToDebugLog("OutputView: Cannot change output number: " + lLocalSelectedItem.ToString() + ", " + this.mParent.mDevice.mOutputsView.Length.ToString());
                    }
                    // Called directly with the text box as sender, so the tree label picks up the
                    // new "#n" suffix.
                    DescriptionChanged(this.OutputDescTextBox, null);
                }

                // Runs on both the accepted and the undone path, so it always holds the index now
                // shown.
                this.mPreviouslySelectedOutputNumber = lCB.SelectedIndex;
            }

        }

        /// <summary>
        /// Copies the text box into the model description and rebuilds the tree label: "Lamp" with
        /// SelectedIndex 0 becomes "Lamp #1". With no output selected the suffix would read "#0".
        /// </summary>
        private void DescriptionChanged(System.Object sender, System.EventArgs e)
        {
            if (mSuspendEvents)
            {
                return;
            }

            if (this.mNotifyOnChanges)
            {
                RaiseValueChanged("Description changed");
            }
            System.Windows.Forms.TextBox lTB = sender as System.Windows.Forms.TextBox;
            if (lTB != null)
            {
                this.mOutput.mOutputDesc = lTB.Text;
                mOutputDescAndNumber = lTB.Text + " #" + (this.OutputNumberComboBox.SelectedIndex + 1).ToString();
                this.mNode.Text = this.mOutputDescAndNumber;
            }
        }

        /// <summary>
        /// Records whether the output reacts to one DWA call and enables or disables that call's
        /// two trigger boxes. The call number comes from the checkbox name: "DWACheckBox16" (the
        /// Buzzer box) gives 16 and model index 15.
        /// </summary>
        private void DWACheckBoxesChanged(object sender, System.EventArgs e)
        {
            if (mSuspendEvents)
            {
                return;
            }

            if (this.mNotifyOnChanges)
            {
                RaiseValueChanged("DWA CheckBoxes changed");
            }
            System.Windows.Forms.CheckBox lCB = sender as System.Windows.Forms.CheckBox;
            if (lCB != null)
            {
                if (lCB.Name.Contains("DWACheckBox"))
                {
                    string lNo = lCB.Name.Replace("DWACheckBox", "");
                    // Parsing the digits after the prefix converts the 1-based name number to the
                    // 0-based model index.
                    byte lCBNO = (byte)(System.Convert.ToByte(lNo) - 1);
                    if ((lCBNO >= 0) && (lCBNO <= 15))
                    {
                        this.mOutput.mReactToDWANumber[lCBNO] = lCB.Checked;
                    }
                    // Runs even when the index check fails, so the row's boxes always follow the
                    // checkbox.
                    SwitchDWAComboBoxesState(lCB);
                }
                else
                {
                    Log.AddToDebugLog("OutputView: Unsupported DWA checkbox event: " + lCB.Name);
                }
            }
        }

        /// <summary>
        /// Enables or disables the two trigger boxes of the DWA row that belongs to a checkbox,
        /// finding them by name: "DWACheckBox7" pairs with "DWAEnableTriggerType7" and
        /// "DWADisableTriggerType7". Boxes that are missing or are not combo boxes are skipped.
        /// </summary>
        private void SwitchDWAComboBoxesState(System.Windows.Forms.CheckBox pCheckBox)
        {
            if (pCheckBox != null)
            {
                if (pCheckBox.Name.Contains("DWACheckBox"))
                {
                    string lCbNumber = pCheckBox.Name.Replace("DWACheckBox", "");
                    string lEnableTriggerComboBoxName = "DWAEnableTriggerType";
                    string lDisableTriggerComboBoxName = "DWADisableTriggerType";
                    // Find searches nested controls too and matches the exact name, so
                    // "DWAEnableTriggerType1" does not also match row 10 to 16.
                    System.Windows.Forms.Control[] lEnableCC = this.DWAGroupBox.Controls.Find(lEnableTriggerComboBoxName + lCbNumber, true);
                    System.Windows.Forms.ComboBox lEnableCB;
                    System.Windows.Forms.Control[] lDisableCC = this.DWAGroupBox.Controls.Find(lDisableTriggerComboBoxName + lCbNumber, true);
                    System.Windows.Forms.ComboBox lDisableCB;
                    if (lEnableCC.Length > 0)
                    {
                        lEnableCB = lEnableCC[0] as System.Windows.Forms.ComboBox;
                        if (lEnableCB != null)
                        {
                            lEnableCB.Enabled = pCheckBox.Checked;
                        }
                    }
                    if (lDisableCC.Length > 0)
                    {
                        lDisableCB = lDisableCC[0] as System.Windows.Forms.ComboBox;
                        if (lDisableCB != null)
                        {
                            lDisableCB.Enabled = pCheckBox.Checked;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a DWA row's whole trigger byte from both of its boxes whenever either changes.
        /// The row number comes from the sender's name, and the partner box comes from swapping
        /// Enable and Disable in the prefix. For example, enable index 2 and disable index 1 give
        /// (2 &lt;&lt; 2) | 1 = 0x09. It then warns when the two indexes are equal.
        /// </summary>
        private void DWATriggerTypesChanged(object sender, System.EventArgs e)
        {
            if (mSuspendEvents)
            {
                return;
            }

            if (this.mNotifyOnChanges)
            {
                RaiseValueChanged("DWATrigger types changed");
            }
            System.Windows.Forms.ComboBox lCB = sender as System.Windows.Forms.ComboBox;
            if (lCB != null)
            {
                string lNo = "";
                byte lCbNo = 0;
                if (lCB.Name.Contains("DWAEnableTriggerType"))
                {
                    lNo = lCB.Name.Replace("DWAEnableTriggerType", "");
                    lCbNo = (byte)(System.Convert.ToByte(lNo) - 1);

                }
                else if (lCB.Name.Contains("DWADisableTriggerType"))
                {
                    lNo = lCB.Name.Replace("DWADisableTriggerType", "");
                    lCbNo = (byte)(System.Convert.ToByte(lNo) - 1);
                }
                else
                {
                    Log.AddToDebugLog("OutputView: Unsupported DWA combobox event: " + lCB.Name);
                    return;
                }
                // The index is a byte, so a name number of 1 to 16 gives 0 to 15; anything else is
                // rejected here.
                if ((lCbNo >= 0) && (lCbNo <= 15))
                {
                    string lCbName = "";
                    if (lCB.Name.Contains("DWAEnableTriggerType"))
                    {
                        // The partner of an enable box is the disable box with the same number,
                        // and the other way round.
                        lCbName = "DWADisableTriggerType";
                    }
                    else if (lCB.Name.Contains("DWADisableTriggerType"))
                    {
                        lCbName = "DWAEnableTriggerType";
                    }
                    // The partner's name is built from the original number text, so for example
                    // row 9 looks up "DWADisableTriggerType9".
                    System.Windows.Forms.Control[] lCC = this.DWAGroupBox.Controls.Find(lCbName + lNo, true);
                    System.Windows.Forms.ComboBox lExcCB = lCC[0] as System.Windows.Forms.ComboBox;
                    if (lExcCB != null)
                    {
                        if (lCB.Name.Contains("DWAEnableTriggerType"))
                        {
                            // The sender supplies bits 2–3 and the partner bits 0–1.
                            this.mOutput.mDWATriggerType[lCbNo] = (byte)((lCB.SelectedIndex << 2) | lExcCB.SelectedIndex);
                        }
                        else if (lCB.Name.Contains("DWADisableTriggerType"))
                        {
                            // The roles are swapped compared with the line above: the partner is
                            // the enable box here.
                            this.mOutput.mDWATriggerType[lCbNo] = (byte)((lExcCB.SelectedIndex << 2) | lCB.SelectedIndex);
                        }
                        // Only warns; neither selection nor the stored byte is changed.
                        ExcludeConfusingDWATriggerModes(lCB, lExcCB);
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the source, input and both trigger boxes of event row 0 to 3. The
        /// row's checkbox itself is never touched, so the user can switch the row back on. Any
        /// other row number is logged.
        /// </summary>
        private void DisableOrEnableEventControls(int pEventNum, bool pState)
        {
            switch (pEventNum)
            {
                case 0:
                    this.FirstEventInputComboBox.Enabled = pState;
                    this.FirstEventSourceComboBox.Enabled = pState;
                    this.FirstEventEnableTriggerComboBox.Enabled = pState;
                    this.FirstEventDisableTriggerComboBox.Enabled = pState;
                    break;
                case 1:
                    this.SecondEventInputComboBox.Enabled = pState;
                    this.SecondEventSourceComboBox.Enabled = pState;
                    this.SecondEventEnableTriggerComboBox.Enabled = pState;
                    this.SecondEventDisableTriggerComboBox.Enabled = pState;
                    break;
                case 2:
                    this.ThirdEventInputComboBox.Enabled = pState;
                    this.ThirdEventSourceComboBox.Enabled = pState;
                    this.ThirdEventEnableTriggerComboBox.Enabled = pState;
                    this.ThirdEventDisableTriggerComboBox.Enabled = pState;
                    break;
                case 3:
                    this.FourthEventInputComboBox.Enabled = pState;
                    this.FourthEventSourceComboBox.Enabled = pState;
                    this.FourthEventEnableTriggerComboBox.Enabled = pState;
                    this.FourthEventDisableTriggerComboBox.Enabled = pState;
                    break;
                default:
                    Log.AddToDebugLog("OutputView: Cannot set controls to " + pState.ToString() + " in event number " + pEventNum.ToString());
                    break;
            }
        }

        /// <summary>
        /// Warns when the enable and disable boxes of an input event have the same selected
        /// position. It shows an error balloon for 10 seconds naming the event in Polish, and hides
        /// any balloon otherwise. The two boxes hold different item lists, so only positions are
        /// compared; nothing is changed or blocked.
        /// </summary>
        private void ExcludeConfusingTriggerModes(System.Windows.Forms.ComboBox pComboBox, System.Windows.Forms.ComboBox pExcComboBox)
        {
            if (pComboBox.SelectedIndex == pExcComboBox.SelectedIndex)
            {
                // The row comes from the sender's name; for a name without First to Fourth the
                // ordinal stays empty.
                int lEventIndex = GetIndexFromControlName(pComboBox);

                // The old balloon is hidden first, so the new one always appears.
                HideNotificationToolTip();

                string lEventNumber = "";

                if (lEventIndex == 0)
                {
                    lEventNumber = "pierwszego";
                }
                else if (lEventIndex == 1)
                {
                    lEventNumber = "drugiego";
                }
                else if (lEventIndex == 2)
                {
                    lEventNumber = "trzeciego";
                }
                else if (lEventIndex == 3)
                {
                    lEventNumber = "czwartego";
                }

                this.ShowNotificationToolTip("Niezgodność w konfiguracji zdarzenia " + lEventNumber, "Kombinacja zdarzeń dla ustawiania i kasowania wyjścia jest niepoprawna", 10000, System.Windows.Forms.ToolTipIcon.Error);
            }
            else
            {
                HideNotificationToolTip();
            }
        }


        /// <summary>
        /// Same warning for a DWA row: the number after the name prefix (1 to 16) picks a Polish
        /// ordinal for the balloon title. Only DWATriggerTypesChanged calls it, and it passes only
        /// DWA trigger boxes. A name without either prefix would leave an empty string, which
        /// Convert.ToInt32 rejects with an exception.
        /// </summary>
        private void ExcludeConfusingDWATriggerModes(System.Windows.Forms.ComboBox pComboBox, System.Windows.Forms.ComboBox pExcComboBox)
        {
            string lEventNumber = "";

            if (pComboBox.Name.Contains("DWAEnableTriggerType"))
            {
                lEventNumber = pComboBox.Name.Replace("DWAEnableTriggerType", "");

            }
            else if (pComboBox.Name.Contains("DWADisableTriggerType"))
            {

                lEventNumber = pComboBox.Name.Replace("DWADisableTriggerType", "");
            }
            else
            {
                Log.AddToDebugLog("Error in ExcludeConfusingDWATriggerModes");

            }

            // Names carry 1-based numbers, so DWA call 1 maps to "pierwszego".
            int lEventIndex = System.Convert.ToInt32(lEventNumber);
            string lDesc = "";

            switch (lEventIndex)
            {
                case 1:
                    lDesc = "pierwszego";
                    break;
                case 2:
                    lDesc = "drugiego";
                    break;
                case 3:
                    lDesc = "trzeciego";
                    break;
                case 4:
                    lDesc = "czwartego";
                    break;
                case 5:
                    lDesc = "piątego";
                    break;
                case 6:
                    lDesc = "szóstego";
                    break;
                case 7:
                    lDesc = "siódmego";
                    break;
                case 8:
                    lDesc = "ósmego";
                    break;
                case 9:
                    lDesc = "dziewiątego";
                    break;
                case 10:
                    lDesc = "dziesiątego";
                    break;
                case 11:
                    lDesc = "jedenastego";
                    break;
                case 12:
                    lDesc = "dwunastego";
                    break;
                case 13:
                    lDesc = "trzynastego";
                    break;
                case 14:
                    lDesc = "czternastego";
                    break;
                case 15:
                    lDesc = "piętnastego";
                    break;
                case 16:
                    lDesc = "szesnastego";
                    break;

            }

            // Compares the positions of the two selections, as the input-event version does.
            if (pComboBox.SelectedIndex == pExcComboBox.SelectedIndex)
            {
                HideNotificationToolTip();

                this.ShowNotificationToolTip("Niezgodność w konfiguracji zdarzenia " + lDesc + " DWA", "Kombinacja zdarzeń dla ustawiania i kasowania wyjścia jest niepoprawna", 10000, System.Windows.Forms.ToolTipIcon.Error);
            }
            else
            {
                HideNotificationToolTip();
            }

        }


        /// <summary>
        /// Single handler for every control of the input-event rows. It dispatches on sender type
        /// and name: checkbox, source device, input, or enable/disable trigger. Each branch stores
        /// its part of the row in mOutput and returns. Source and input changes skip storing input
        /// numbers while mLoadingProject is true.
        /// </summary>
        private void EventsChanged(object sender, System.EventArgs e)
        {
            if (mSuspendEvents)
            {
                return;
            }

            if (this.mNotifyOnChanges)
            {
                RaiseValueChanged("Events changed");
            }
            System.Windows.Forms.CheckBox lEventCheckBox  = sender as System.Windows.Forms.CheckBox;

            // Checkbox branch: the row comes from First to Fourth in the name, and the flag and
            // row enable state follow Checked.
            if(lEventCheckBox != null)
            {
                // Event checkbox clicked  
                if (lEventCheckBox.Name.Contains("First"))
                {
                    this.mOutput.mEventActive[0] = lEventCheckBox.Checked;
                    DisableOrEnableEventControls(0, lEventCheckBox.Checked);
                }
                else if (lEventCheckBox.Name.Contains("Second"))
                {
                    this.mOutput.mEventActive[1] = lEventCheckBox.Checked;
                    DisableOrEnableEventControls(1, lEventCheckBox.Checked);
                }
                else if (lEventCheckBox.Name.Contains("Third"))
                {
                    this.mOutput.mEventActive[2] = lEventCheckBox.Checked;
                    DisableOrEnableEventControls(2, lEventCheckBox.Checked);
                }
                else if (lEventCheckBox.Name.Contains("Fourth"))
                {
                    this.mOutput.mEventActive[3] = lEventCheckBox.Checked;
                    DisableOrEnableEventControls(3, lEventCheckBox.Checked);
                }
                else
                {
                    Log.AddToDebugLog("OutputView: Unknown event checkbox: " + lEventCheckBox.Name);
                }
                return;
            }

            System.Windows.Forms.ComboBox lCB = sender as System.Windows.Forms.ComboBox;
            System.Windows.Forms.TreeNode lTreeNode;
            System.Windows.Forms.ComboBox lComboBox;
            // Source branch: names such as "SecondEventSourceComboBox" contain "EventSource"; the
            // input and trigger boxes do not.
            if ((lCB != null) && (lCB.Name.Contains("EventSource")))
            {
                // Event source changed   
                lTreeNode = lCB.SelectedItem as System.Windows.Forms.TreeNode;
                // A selection that is not a tree node, or a node with no device behind it, leaves
                // the model and the input box unchanged.
                if (lTreeNode != null)
                {
                    DeviceView lDevView = this.mMainForm.GetDeviceFromNode(lTreeNode);
                    if (lDevView != null)
                    {
                        lComboBox = null;

                        int lEventIndex = 0;
                        if (lCB.Name.Contains("First"))
                        {
                            lComboBox = this.FirstEventInputComboBox;
                            lEventIndex = 0;
                        }
                        else if (lCB.Name.Contains("Second"))
                        {
                            lComboBox = this.SecondEventInputComboBox;
                            lEventIndex = 1;
                        }
                        else if (lCB.Name.Contains("Third"))
                        {
                            lComboBox = this.ThirdEventInputComboBox;
                            lEventIndex = 2;
                        }
                        else if (lCB.Name.Contains("Fourth"))
                        {
                            lComboBox = this.FourthEventInputComboBox;
                            lEventIndex = 3;
                        }
                        else
                        {
                            lEventIndex = 0;
                            Log.AddToDebugLog("OutputView: Unknown destination input number ComboBox");
                            return;
                        }
                        // The new device address is stored before the input list is rebound, so
                        // the row's address and inputs match.
                        this.mOutput.mEventReactionDevAddr[lEventIndex] = lDevView.mDevice.mDevAddr;
                        if (lComboBox != null)
                        {
                            System.Windows.Forms.BindingSource lInBindSource;

                            // A new BindingSource for each change switches the input box to the
                            // new device's inputs. The box keeps the BindingContext it got in
                            // InitEventInputComboBox.
                            lInBindSource = new System.Windows.Forms.BindingSource();
                            lInBindSource.DataSource = null;
                            lInBindSource.DataSource = lDevView.mInputsViewList;

                            lComboBox.DisplayMember = "FullInputDesc";
                            lComboBox.DataSource = lInBindSource;

                            // Takes the number of the input now selected by indexing the device's
                            // input list with the box's index. This works because the box is bound
                            // to that same list in that order. Skipped while loading, so rebinding
                            // does not replace the numbers read from the project.
                            if ((!this.mLoadingProject) && lComboBox.Items.Count > 0)
                            {
                                this.mOutput.mEventReactionInputNo[lEventIndex] = lDevView.mInputsViewList[lComboBox.SelectedIndex].mInput.mInputNumber;
                            }
                        }
                    }
                }
                return;
            }

            // Input branch: only names containing "EventInput" are handled; trigger boxes fall
            // through to the next branch.
            System.Windows.Forms.ComboBox lInCB = sender as System.Windows.Forms.ComboBox;
            // Event DestinationInput changed   
            if (lInCB != null)
            {
                int lEventIndex = 0;
                if (lInCB.Name.Contains("EventInput"))
                {
                    if (lInCB.Name.Contains("First"))
                    {
                        lEventIndex = 0;
                    }
                    else if (lInCB.Name.Contains("Second"))
                    {
                        lEventIndex = 1;
                    }
                    else if (lInCB.Name.Contains("Third"))
                    {
                        lEventIndex = 2;
                    }
                    else if (lInCB.Name.Contains("Fourth"))
                    {
                        lEventIndex = 3;
                    }
                    else
                    {
                        Log.AddToDebugLog("OutputView: Unknown Event Input ComboBox: " + lInCB.Name);
                        return;
                    }
                    if (this.mOutput != null)
                    {
                        InputView lInView = lInCB.SelectedItem as InputView;
                        // Ignored during loading and when nothing is selected, so a transient
                        // empty selection does not clear the stored input number.
                        if ((!this.mLoadingProject) && (lInView != null))
                        {
                            this.mOutput.mEventReactionInputNo[lEventIndex] = lInView.mInput.mInputNumber;
                        }
                    }
                    return;
                }
            }

            // Trigger branch: names contain "EventEnableTrigger" or "EventDisableTrigger". Any
            // other combo box reaching here is ignored.
            System.Windows.Forms.ComboBox lTrigCB = sender as System.Windows.Forms.ComboBox;
            if (lTrigCB != null)
            {
                int lEventIndex = 0;
                // Event TriggerType changed   
                if (lTrigCB.Name.Contains("EventEnableTrigger") || lTrigCB.Name.Contains("EventDisableTrigger"))
                {
                    if (lTrigCB.Name.Contains("First"))
                    {
                        lEventIndex = 0;
                    }
                    else if (lTrigCB.Name.Contains("Second"))
                    {
                        lEventIndex = 1;
                    }
                    else if (lTrigCB.Name.Contains("Third"))
                    {
                        lEventIndex = 2;
                    }
                    else if (lTrigCB.Name.Contains("Fourth"))
                    {
                        lEventIndex = 3;
                    }
                    else
                    {
                        Log.AddToDebugLog("OutputView: Unknown Event Trigger Type ComboBox: " + lTrigCB.Name);
                        return;
                    }
                    if (this.mOutput != null)
                    {
                        string lCbName = "";
                        if (lTrigCB.Name.Contains("Enable"))
                        {
                            // Replaces only bits 2–3: byte 0x06 with enable index 3 gives (0x06 &
                            // ~0x0C) | 0x0C = 0x0E. The disable bits are kept.
                            this.mOutput.mTriggerType[lEventIndex] = (byte)((this.mOutput.mTriggerType[lEventIndex] & ~0x0C) |
                                ((lTrigCB.SelectedIndex << 2) & 0x0C));
                            // The partner box is found by swapping Enable for Disable in the
                            // sender's name, for example "FirstEventDisableTriggerComboBox".
                            lCbName = lTrigCB.Name.Replace("Enable", "Disable");

                        }
                        else if (lTrigCB.Name.Contains("Disable"))
                        {
                            // Replaces only bits 0–1: byte 0x06 with disable index 1 gives (0x06 &
                            // ~0x03) | 0x01 = 0x05.
                            this.mOutput.mTriggerType[lEventIndex] = (byte)((this.mOutput.mTriggerType[lEventIndex] & ~0x03) |
                                ((lTrigCB.SelectedIndex) & 0x03));
                            lCbName = lTrigCB.Name.Replace("Disable", "Enable");
                        }

                        // Searches only the input-events group, so DWA boxes with similar words
                        // are never taken as partners.
                        System.Windows.Forms.Control[] lCC = this.InputEventsGroupBox.Controls.Find(lCbName, true);
                        if (lCC.Length > 0)
                        {
                            System.Windows.Forms.ComboBox lExcCB = lCC[0] as System.Windows.Forms.ComboBox;
                            if (lExcCB != null)
                            {
                                ExcludeConfusingTriggerModes(lTrigCB, lExcCB);
                            }
                        }
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Picks a composite format by size, using placeholders 0 = days, 1 = hours, 2 = minutes, 3
        /// = seconds, 4 = tenths, with a comma before the tenths. For example, 75 s is at least 60
        /// and below 3600, so it gets "{2:D1}m {3:D1},{4:D1}s" and shows as "1m 15,0s".
        /// </summary>
        private string GetTimeFormat(long pTotalSeconds)
        {
            if (pTotalSeconds < 60)
            {
                return "{3:D1},{4:D1}s";
            }
            else if (pTotalSeconds >= 60 && pTotalSeconds < 60 * 60)
            {
                return "{2:D1}m {3:D1},{4:D1}s";
            }
            else if (pTotalSeconds >= 60 * 60 && pTotalSeconds < 60 * 60 * 24)
            {
                return "{1:D1}h {2:D1}m {3:D1},{4:D1}s";
            }
            else
            {
                return "{0:D1}d {1:D1}h {2:D1}m {3:D1},{4:D1}s";
            }

        }
        /// <summary>
        /// Fills the format with the parts of the time span; tenths are Milliseconds / 100, so 12.5
        /// s gives 5 tenths. From one day up, the hours come from TotalHours modulo 24, with whole
        /// days in placeholder 0.
        /// </summary>
        private string GetTime(string pFormat, System.TimeSpan pTimeSpan)
        {
            string lTime = "";
            if (pTimeSpan.TotalSeconds >= 86400.0)
            {
                lTime = string.Format(pFormat, (int)pTimeSpan.TotalDays, (int)(pTimeSpan.TotalHours % 24), pTimeSpan.Minutes, pTimeSpan.Seconds, pTimeSpan.Milliseconds / 100);
            }
            else
            {
                lTime = string.Format(pFormat, (int)pTimeSpan.TotalDays, pTimeSpan.Hours, pTimeSpan.Minutes, pTimeSpan.Seconds, pTimeSpan.Milliseconds / 100);
            }
            return lTime;
        }

        /// <summary>
        /// Refreshes the three "seconds" labels from the numeric boxes, whose values count tenths
        /// of a second. Each value is divided by 10, turned into a TimeSpan and formatted by size.
        /// For example, 125 becomes 12.5 s and "12,5s", and 36000 becomes 3600 s and "1h 0m 0,0s".
        /// Hidden boxes are formatted too.
        /// </summary>
        private void CalculateTimeFromSeconds()
        {
            double lActDelaySec;
            double lActTimeSec;
            double lOutDeactTimeSec;

            lActDelaySec = System.Convert.ToDouble(this.OutputActivationDelayNumeric.Value);
            // Division by 10.0 keeps the tenths: 125 / 10.0 = 12.5, where integer division would
            // give 12.
            double lCalculatedSeconds = lActDelaySec / 10.0;
            System.TimeSpan lActDelayTime = System.TimeSpan.FromSeconds(lCalculatedSeconds);
            // The whole seconds before truncation decide the format, so 59.9 s still uses the
            // seconds-only form.
            string lFormat = GetTimeFormat((long)lActDelayTime.TotalSeconds);
            string lActDelayInSec = GetTime(lFormat, lActDelayTime);

            lActTimeSec = System.Convert.ToDouble(this.OutputActivationTimeNumeric.Value);
            lCalculatedSeconds = lActTimeSec / 10.0;
            System.TimeSpan lActTime = System.TimeSpan.FromSeconds(lCalculatedSeconds);
            lFormat = GetTimeFormat((long)lActTime.TotalSeconds);
            string lActTimeInSec = GetTime(lFormat, lActTime);

            lOutDeactTimeSec = System.Convert.ToDouble(this.OutputDeactivationDelayNumeric.Value);
            lCalculatedSeconds = lOutDeactTimeSec / 10.0;
            System.TimeSpan lOutDeactTime = System.TimeSpan.FromSeconds(lCalculatedSeconds);
            lFormat = GetTimeFormat((long)lOutDeactTime.TotalSeconds);
            string lOutDeactTimeInSec = GetTime(lFormat, lOutDeactTime);


            this.ActivationDelayInSecLabel.Text = lActDelayInSec;
            this.ActivationTimeInSecLabel.Text = lActTimeInSec;
            this.DeactivationDelayInSecLabel.Text = lOutDeactTimeInSec;
        }

        /// <summary>
        /// Copies the changed numeric box into its model field, then refreshes the seconds labels.
        /// An activation time brought down to 0 switches the mode to permanent.
        /// </summary>
        private void DelaysChanged(object sender, System.EventArgs e)
        {
            if (mSuspendEvents)
            {
                return;
            }

            if (this.mNotifyOnChanges)
            {
                RaiseValueChanged("Delays changed");
            }
            System.Windows.Forms.NumericUpDown lNumeric = sender as System.Windows.Forms.NumericUpDown;
            if (lNumeric != null)
            {
                switch (lNumeric.Name)
                {
                    case "OutputActivationDelayNumeric":
                        if (this.mOutput != null)
                        {
                            // NumericUpDown values are decimal; the cast to uint drops any
                            // fraction, and the boxes use no decimal places.
                            this.mOutput.mActivationDelay = (uint)this.OutputActivationDelayNumeric.Value;
                        }
                        break;
                    case "OutputActivationTimeNumeric":
                        if (this.mOutput != null)
                        {
                            this.mOutput.mActivationTime = (uint)this.OutputActivationTimeNumeric.Value;
                            // A duration of 0 means permanent activation, so the mode list is set
                            // to index 0. Setting SelectedIndex in code does not raise
                            // SelectionChangeCommitted, so the commit handler is called directly
                            // to save and hide the duration.
                            if (this.OutputActivationTimeNumeric.Value == 0)
                            {
                                this.OutputActivationTimeTypeCB.SelectedIndex = 0;
                                this.OutputActivationTimeTypeCB_SelectionChangeCommitted(this.OutputActivationTimeTypeCB, null);
                            }
                        }
                        break;
                    case "OutputDeactivationDelayNumeric":
                        if (this.mOutput != null)
                        {
                            this.mOutput.mDeactivationDelay = (uint)this.OutputDeactivationDelayNumeric.Value;
                        }
                        break;
                    default:
                        Log.AddToDebugLog("OutputView: Unsupported delay event from: " + lNumeric.Name);
                        break;
                }

                // Runs for every handled numeric box, including the unsupported-name case, so the
                // labels always match the boxes.
                CalculateTimeFromSeconds();
            }
        }

        /// <summary>
        /// Copies the two timer-reset checkboxes into mResetTimerOnDWA and mResetTimerOnInput,
        /// matching the exact control names; any other checkbox is logged.
        /// </summary>
        private void AdditionalConfigChanged(object sender, System.EventArgs e)
        {
            if (mSuspendEvents)
            {
                return;
            }

            if (this.mNotifyOnChanges)
            {
                RaiseValueChanged("Additional config");
            }
            System.Windows.Forms.CheckBox lCB = sender as System.Windows.Forms.CheckBox;
            if (lCB != null)
            {
                if (this.mOutput != null)
                {
                    if (lCB.Name == "DWATimerResetCheckBox")
                    {
                        this.mOutput.mResetTimerOnDWA = lCB.Checked;
                    }
                    else if (lCB.Name == "InputEvTimerResetCheckBox")
                    {
                        this.mOutput.mResetTimerOnInput = lCB.Checked;
                    }
                    else
                    {
                        Log.AddToDebugLog("OutputView: Unsupported additional cfg event from: " + lCB.Name);
                    }
                }
            }
        }


        /// <summary>
        /// Runs once per event source combo box on the first SelectedIndexChanged after binding, in
        /// new-output mode only. It selects the parent device's own node when that device has
        /// inputs, otherwise the first list entry. The finally block detaches the handler even when
        /// the selection throws.
        /// </summary>
        private void OnLoadIndexChanged(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.ComboBox lCB = sender as System.Windows.Forms.ComboBox;
            if (lCB != null)
            {
                if ((lCB.Name.Contains("FirstEventSource") || lCB.Name.Contains("SecondEventSource"))
                    || (lCB.Name.Contains("ThirdEventSource") || lCB.Name.Contains("FourthEventSource")))
                {
                    try
                    {
                        if (this.mParent.mDevice.mNumberOfInputs > 0)
                        {
                            // Selecting the parent's node raises SelectedIndexChanged again while
                            // this handler is still attached. The re-entry selects the same node,
                            // which causes no further change.
                            lCB.SelectedItem = this.mParent.mNode;
                        }
                        else
                        {
                            // A device without inputs has nothing to offer as a source, so the
                            // first node in the list is used.
                            lCB.SelectedIndex = 0;
                        }
                    }
                    catch
                    {
                        Log.AddToDebugLog("OutputView: OnLoadIndexChanged - cannot select proper initial EventSource");
                    }
                    finally
                    {
                        // A new delegate with the same target and method equals the attached one,
                        // so this removes the handler. The extra removal during re-entry is a
                        // no-op.
                        lCB.SelectedIndexChanged -= new System.EventHandler(OnLoadIndexChanged);
                    }
                }
                else
                {
                    Log.AddToDebugLog("OutputView: OnLoadIndexChanged - unsupported ComboBox");
                }
            }
        }
        #endregion

        #region GetConfigStruct

        /// <summary>
        /// Copies the entire form into mOutput in one pass, independent of what the handlers
        /// already stored. The body runs through mMainForm.Invoke so the controls are read on the
        /// thread that owns them, even when called from elsewhere. Events whose source device or
        /// input can no longer be resolved are switched off in the model and on their checkbox.
        /// </summary>
        public void StoreFormDataInStruct()
        {
            this.mMainForm.Invoke(new System.Action(() =>
            {
                this.mOutput.mActivationDelay = (uint)this.OutputActivationDelayNumeric.Value;
                this.mOutput.mActivationTime = (uint)this.OutputActivationTimeNumeric.Value;
                this.mOutput.mDeactivationDelay = (uint)this.OutputDeactivationDelayNumeric.Value;
                // Every output saved through this form is marked active.
                this.mOutput.mActive = true;
                this.mOutput.mResetTimerOnDWA = this.DWATimerResetCheckBox.Checked;
                this.mOutput.mResetTimerOnInput = this.InputEvTimerResetCheckBox.Checked;


                // Walks the DWA group's controls and parses the number from each name, as
                // SetLoadedFormValues does: "DWADisableTriggerType4" gives 4 and model index 3.
                for (int i = 0; i < this.DWAGroupBox.Controls.Count; i++)
                {
                    string lControlName = this.DWAGroupBox.Controls[i].Name;
                    if (lControlName.Contains("DWA") && lControlName.Contains("TriggerType"))
                    {
                        if (lControlName.Contains("Enable"))
                        {
                            lControlName = lControlName.Replace("DWAEnableTriggerType", "");
                            byte lControlNumber = System.Convert.ToByte(lControlName);
                            System.Windows.Forms.ComboBox lcb = this.DWAGroupBox.Controls[i] as System.Windows.Forms.ComboBox;
                            if (lcb != null)
                            {
                                this.mOutput.mDWATriggerType[(lControlNumber - 1)] = (byte)((this.mOutput.mDWATriggerType[(lControlNumber - 1)] & ~0xC0) |
                                    ((lcb.SelectedIndex << 2)));
                            }
                        }
                        else if (lControlName.Contains("Disable"))
                        {
                            lControlName = lControlName.Replace("DWADisableTriggerType", "");
                            byte lControlNumber = System.Convert.ToByte(lControlName);
                            System.Windows.Forms.ComboBox lcb = this.DWAGroupBox.Controls[i] as System.Windows.Forms.ComboBox;
                            if (lcb != null)
                            {
                                // Only bits 0–1 of the row's byte are replaced by the disable
                                // index, keeping the bits already stored above them.
                                this.mOutput.mDWATriggerType[(lControlNumber - 1)] = (byte)((this.mOutput.mDWATriggerType[(lControlNumber - 1)] & ~0x03) |
                                    ((lcb.SelectedIndex) & 0x03));
                            }
                        }
                    }
                    // For trigger boxes, lControlName was already reduced to its digits above, so
                    // only checkbox names still contain "DWACheckBox" here.
                    if (lControlName.Contains("DWACheckBox"))
                    {
                        lControlName = lControlName.Replace("DWACheckBox", "");
                        byte lControlNumber = System.Convert.ToByte(lControlName);
                        System.Windows.Forms.CheckBox lCB = this.DWAGroupBox.Controls[i] as System.Windows.Forms.CheckBox;
                        if (lCB != null)
                        {
                            this.mOutput.mReactToDWANumber[lControlNumber - 1] = lCB.Checked;
                        }

                    }
                }

                // Indexes 0–17 are the alarm enable checkboxes in alarm order.
                this.mOutput.mReactToSWA[0] = this.Alarm0Enabled.Checked;
                this.mOutput.mReactToSWA[1] = this.Alarm1Enabled.Checked;
                this.mOutput.mReactToSWA[2] = this.Alarm2Enabled.Checked;
                this.mOutput.mReactToSWA[3] = this.Alarm3Enabled.Checked;
                this.mOutput.mReactToSWA[4] = this.Alarm4Enabled.Checked;
                this.mOutput.mReactToSWA[5] = this.Alarm5Enabled.Checked;
                this.mOutput.mReactToSWA[6] = this.Alarm6Enabled.Checked;
                this.mOutput.mReactToSWA[7] = this.Alarm7Enabled.Checked;
                this.mOutput.mReactToSWA[8] = this.Alarm8Enabled.Checked;
                this.mOutput.mReactToSWA[9] = this.Alarm9Enabled.Checked;
                this.mOutput.mReactToSWA[10] = this.Alarm10Enabled.Checked;
                this.mOutput.mReactToSWA[11] = this.Alarm11Enabled.Checked;
                this.mOutput.mReactToSWA[12] = this.Alarm12Enabled.Checked;
                this.mOutput.mReactToSWA[13] = this.Alarm13Enabled.Checked;
                this.mOutput.mReactToSWA[14] = this.Alarm14Enabled.Checked;
                this.mOutput.mReactToSWA[15] = this.Alarm15Enabled.Checked;
                this.mOutput.mReactToSWA[16] = this.Alarm16Enabled.Checked;
                this.mOutput.mReactToSWA[17] = this.Alarm17Enabled.Checked;
                // Indexes 18–35 store each alarm's reaction as a bool: index 0 gives false and any
                // other index gives true.
                this.mOutput.mReactToSWA[18] = System.Convert.ToBoolean(this.Alarm0Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[19] = System.Convert.ToBoolean(this.Alarm1Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[20] = System.Convert.ToBoolean(this.Alarm2Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[21] = System.Convert.ToBoolean(this.Alarm3Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[22] = System.Convert.ToBoolean(this.Alarm4Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[23] = System.Convert.ToBoolean(this.Alarm5Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[24] = System.Convert.ToBoolean(this.Alarm6Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[25] = System.Convert.ToBoolean(this.Alarm7Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[26] = System.Convert.ToBoolean(this.Alarm8Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[27] = System.Convert.ToBoolean(this.Alarm9Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[28] = System.Convert.ToBoolean(this.Alarm10Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[29] = System.Convert.ToBoolean(this.Alarm11Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[30] = System.Convert.ToBoolean(this.Alarm12Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[31] = System.Convert.ToBoolean(this.Alarm13Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[32] = System.Convert.ToBoolean(this.Alarm14Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[33] = System.Convert.ToBoolean(this.Alarm15Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[34] = System.Convert.ToBoolean(this.Alarm16Reaction.SelectedIndex);
                this.mOutput.mReactToSWA[35] = System.Convert.ToBoolean(this.Alarm17Reaction.SelectedIndex);

                // Active flags are taken from the checkboxes first; the checks below may then turn
                // a row off.
                this.mOutput.mEventActive[0] = this.FirstEvCheckBox.Checked;
                this.mOutput.mEventActive[1] = this.SecondEvCheckBox.Checked;
                this.mOutput.mEventActive[2] = this.ThirdEvCheckBox.Checked;
                this.mOutput.mEventActive[3] = this.FourthEvCheckBox.Checked;

                // A selected node with no device behind it disables the row. With no selection at
                // all, the address and flag stay as they were.
                System.Windows.Forms.TreeNode lDevEvent = this.FirstEventSourceComboBox.SelectedItem as System.Windows.Forms.TreeNode;
                if (lDevEvent != null)
                {
                    DeviceView lDVEvent = this.mMainForm.GetDeviceFromNode(lDevEvent);
                    if (lDVEvent != null)
                    {
                        this.mOutput.mEventReactionDevAddr[0] = lDVEvent.mDevice.mDevAddr;
                    }
                    else
                    {
                        this.mOutput.mEventActive[0] = false;
                        this.FirstEvCheckBox.Checked = false;
                    }
                }

                lDevEvent = this.SecondEventSourceComboBox.SelectedItem as System.Windows.Forms.TreeNode;
                if (lDevEvent != null)
                {
                    DeviceView lDVEvent = this.mMainForm.GetDeviceFromNode(lDevEvent);
                    if (lDVEvent != null)
                    {
                        this.mOutput.mEventReactionDevAddr[1] = lDVEvent.mDevice.mDevAddr;
                    }
                    else
                    {
                        this.mOutput.mEventActive[1] = false;
                        this.SecondEvCheckBox.Checked = false;
                    }
                }

                lDevEvent = this.ThirdEventSourceComboBox.SelectedItem as System.Windows.Forms.TreeNode;
                if (lDevEvent != null)
                {
                    DeviceView lDVEvent = this.mMainForm.GetDeviceFromNode(lDevEvent);
                    if (lDVEvent != null)
                    {
                        this.mOutput.mEventReactionDevAddr[2] = lDVEvent.mDevice.mDevAddr;
                    }
                    else
                    {
                        this.mOutput.mEventActive[2] = false;
                        this.ThirdEvCheckBox.Checked = false;
                    }
                }

                lDevEvent = this.FourthEventSourceComboBox.SelectedItem as System.Windows.Forms.TreeNode;
                if (lDevEvent != null)
                {
                    DeviceView lDVEvent = this.mMainForm.GetDeviceFromNode(lDevEvent);
                    if (lDVEvent != null)
                    {
                        this.mOutput.mEventReactionDevAddr[3] = lDVEvent.mDevice.mDevAddr;
                    }
                    else
                    {
                        this.mOutput.mEventActive[3] = false;
                        this.FourthEvCheckBox.Checked = false;
                    }
                }

                // An event without a usable input is switched off, both when nothing is selected
                // and when the selected view has no input model.
                InputView lDestEvent = this.FirstEventInputComboBox.SelectedItem as InputView;
                if (lDestEvent != null)
                {
                    if (lDestEvent.mInput != null)
                    {
                        this.mOutput.mEventReactionInputNo[0] = lDestEvent.mInput.mInputNumber;
                    }
                    else
                    {
                        this.mOutput.mEventActive[0] = false;
                        this.FirstEvCheckBox.Checked = false;
                    }
                }
                else
                {
                    this.mOutput.mEventActive[0] = false;
                    this.FirstEvCheckBox.Checked = false;
                }

                lDestEvent = this.SecondEventInputComboBox.SelectedItem as InputView;
                if (lDestEvent != null)
                {
                    if (lDestEvent.mInput != null)
                    {
                        this.mOutput.mEventReactionInputNo[1] = lDestEvent.mInput.mInputNumber;
                    }
                    else
                    {
                        this.mOutput.mEventActive[1] = false;
                        this.SecondEvCheckBox.Checked = false;
                    }
                }
                else
                {
                    this.mOutput.mEventActive[1] = false;
                    this.SecondEvCheckBox.Checked = false;
                }

                lDestEvent = this.ThirdEventInputComboBox.SelectedItem as InputView;
                if (lDestEvent != null)
                {
                    if (lDestEvent.mInput != null)
                    {
                        this.mOutput.mEventReactionInputNo[2] = lDestEvent.mInput.mInputNumber;
                    }
                    else
                    {
                        this.mOutput.mEventActive[2] = false;
                        this.ThirdEvCheckBox.Checked = false;
                    }
                }
                else
                {
                    this.mOutput.mEventActive[2] = false;
                    this.ThirdEvCheckBox.Checked = false;
                }

                lDestEvent = this.FourthEventInputComboBox.SelectedItem as InputView;
                if (lDestEvent != null)
                {
                    if (lDestEvent.mInput != null)
                    {
                        this.mOutput.mEventReactionInputNo[3] = lDestEvent.mInput.mInputNumber;
                    }
                    else
                    {
                        this.mOutput.mEventActive[3] = false;
                        this.FourthEvCheckBox.Checked = false;
                    }
                }
                else
                {
                    this.mOutput.mEventActive[3] = false;
                    this.FourthEvCheckBox.Checked = false;
                }

                this.mOutput.mOutputDesc = this.OutputDescTextBox.Text;
                // The output number is the list index, so it is 0-based like the slots in the
                // parent device's arrays.
                this.mOutput.mOutputNumber = (byte)this.OutputNumberComboBox.SelectedIndex;

                // All four trigger bytes are rebuilt from the current selections, replacing what
                // the handlers stored. For example, enable 2 and disable 1 give 0x09. Each index
                // is masked to its two bits.
                this.mOutput.mTriggerType[0] = (byte)(((FirstEventEnableTriggerComboBox.SelectedIndex << 2) & 0x0C) |
                    ((FirstEventDisableTriggerComboBox.SelectedIndex) & 0x03));
                this.mOutput.mTriggerType[1] = (byte)(((SecondEventEnableTriggerComboBox.SelectedIndex << 2) & 0x0C) |
                    ((SecondEventDisableTriggerComboBox.SelectedIndex) & 0x03));
                this.mOutput.mTriggerType[2] = (byte)(((ThirdEventEnableTriggerComboBox.SelectedIndex << 2) & 0x0C) |
                    ((ThirdEventDisableTriggerComboBox.SelectedIndex) & 0x03));
                this.mOutput.mTriggerType[3] = (byte)(((FourthEventEnableTriggerComboBox.SelectedIndex << 2) & 0x0C) |
                    ((FourthEventDisableTriggerComboBox.SelectedIndex) & 0x03));
            }));
        }

        /// <summary>
        /// Builds the device-ready configuration for this output. StoreFormDataInStruct runs first
        /// so mOutput reflects the form, then the timings, DWA, SWA, output number, timer-reset
        /// flags and event settings are copied in. The helper methods fill the nested structures
        /// through out parameters.
        /// </summary>
        public void GetConfigStruct(out Structures.OutputConfig pOutputConfig)
        {
            var lOutputCfg = new Structures.OutputConfig();
            StoreFormDataInStruct();
            lOutputCfg.mActivationDelay.mActivationDelay = this.mOutput.mActivationDelay;
            lOutputCfg.mActivationTime.mActivationTime = this.mOutput.mActivationTime;
            lOutputCfg.mDeactivationDelay.mDeactivationDelay = this.mOutput.mDeactivationDelay;

            GetDWASettings(out lOutputCfg.mReactToDWA, out lOutputCfg.mDWATriggers);
            GetSWASettings(out lOutputCfg.mReactToSWA);
            lOutputCfg.mOutNumDwaCancelDwaResRez.mOutputNumber = this.mOutput.mOutputNumber;
            // The bool flags go into the structure as byte 0 or 1.
            lOutputCfg.mOutNumDwaCancelDwaResRez.mResetTimerOnDWA = System.Convert.ToByte(this.mOutput.mResetTimerOnDWA);
            lOutputCfg.mOutNumDwaCancelDwaResRez.mResetTimerOnInput = System.Convert.ToByte(this.mOutput.mResetTimerOnInput);
            GetEventsSettings(out lOutputCfg.mEventActivityAndRez, out lOutputCfg.mEventInputsAndTriggers, out lOutputCfg.mEventReactionDevAddr);
            pOutputConfig = lOutputCfg;
        }
        /// <summary>
        /// Converts the sixteen DWA reaction flags to bytes; index 15, the checkbox labelled
        /// Buzzer, goes to mBuzzer. The sixteen trigger bytes are then packed in pairs into eight
        /// entries: entry i takes model indexes 2i and 2i+1. Entry 0 therefore holds DWA calls 1
        /// and 2.
        /// </summary>
        public void GetDWASettings(out Structures.ReactToDwa pReactToDwa, out Structures.DWATriggers pDwaTriggers)
        {
            Structures.ReactToDwa lReact = new Structures.ReactToDwa();
            Structures.DWATriggers lTriggers = new Structures.DWATriggers();

            lReact.mDWA1 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[0]);
            lReact.mDWA2 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[1]);
            lReact.mDWA3 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[2]);
            lReact.mDWA4 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[3]);
            lReact.mDWA5 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[4]);
            lReact.mDWA6 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[5]);
            lReact.mDWA7 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[6]);
            lReact.mDWA8 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[7]);
            lReact.mDWA9 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[8]);
            lReact.mDWA10 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[9]);
            lReact.mDWA11 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[10]);
            lReact.mDWA12 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[11]);
            lReact.mDWA13 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[12]);
            lReact.mDWA14 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[13]);
            lReact.mDWA15 = System.Convert.ToByte(this.mOutput.mReactToDWANumber[14]);
            lReact.mBuzzer = System.Convert.ToByte(this.mOutput.mReactToDWANumber[15]);

            pReactToDwa = lReact;

            // Exactly eight pairs cover the sixteen trigger bytes; the array is created here, so
            // it is never null in the result.
            lTriggers.mDWATriggers = new Structures.DWATrigger[8];

            for (int i = 0; i < lTriggers.mDWATriggers.Length; i++)
            {
                lTriggers.mDWATriggers[i].mEvenDWATrigger = this.mOutput.mDWATriggerType[i * 2];
                lTriggers.mDWATriggers[i].mOddDWATrigger = this.mOutput.mDWATriggerType[i * 2 + 1];
            }
            pDwaTriggers = lTriggers;
        }

        /// <summary>
        /// Converts the 36 SWA flags to 0 or 1 in the structure's fields: enable flags for alarms
        /// 0–17 from indexes 0–17, and reactions for alarms 0–17 from indexes 18–35.
        /// </summary>
        public void GetSWASettings(out Structures.ReactToSWA pReactToSwa)
        {
            Structures.ReactToSWA lReact = new Structures.ReactToSWA();

            lReact.mEnableAlarm0 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[0]);
            lReact.mEnableAlarm1 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[1]);
            lReact.mEnableAlarm2 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[2]);
            lReact.mEnableAlarm3 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[3]);
            lReact.mEnableAlarm4 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[4]);
            lReact.mEnableAlarm5 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[5]);
            lReact.mEnableAlarm6 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[6]);
            lReact.mEnableAlarm7 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[7]);
            lReact.mEnableAlarm8 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[8]);
            lReact.mEnableAlarm9 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[9]);
            lReact.mEnableAlarm10 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[10]);
            lReact.mEnableAlarm11 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[11]);
            lReact.mEnableAlarm12 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[12]);
            lReact.mEnableAlarm13 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[13]);
            lReact.mEnableAlarm14 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[14]);
            lReact.mEnableAlarm15 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[15]);
            lReact.mEnableAlarm16 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[16]);
            lReact.mEnableAlarm17 = System.Convert.ToUInt64(this.mOutput.mReactToSWA[17]);
            lReact.mAlarm0Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[18]);
            lReact.mAlarm1Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[19]);
            lReact.mAlarm2Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[20]);
            lReact.mAlarm3Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[21]);
            lReact.mAlarm4Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[22]);
            lReact.mAlarm5Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[23]);
            lReact.mAlarm6Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[24]);
            lReact.mAlarm7Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[25]);
            lReact.mAlarm8Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[26]);
            lReact.mAlarm9Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[27]);
            lReact.mAlarm10Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[28]);
            lReact.mAlarm11Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[29]);
            lReact.mAlarm12Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[30]);
            lReact.mAlarm13Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[31]);
            lReact.mAlarm14Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[32]);
            lReact.mAlarm15Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[33]);
            lReact.mAlarm16Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[34]);
            lReact.mAlarm17Reaction = System.Convert.ToUInt64(this.mOutput.mReactToSWA[35]);
            pReactToSwa = lReact;
        }


        /// <summary>
        /// Packs the event settings for the device. The active flags become a bit mask with event i
        /// in bit i, so [true, false, true, false] gives 0b0101 = 5. Each event's input number and
        /// trigger byte go into a four-entry array, and the four source device addresses into their
        /// own array.
        /// </summary>
        public void GetEventsSettings(out Structures.EventActivityAndRez pActivityAndRez, out Structures.EventInputsAndTriggers pInputAndTrigger,
            out Structures.EventReactionDevAddr pReactionDevAddr)
        {
            Structures.EventActivityAndRez lActivityAndRez = new Structures.EventActivityAndRez();
            Structures.EventInputsAndTriggers lInAndTrigger = new Structures.EventInputsAndTriggers();
            Structures.EventReactionDevAddr lReactDevAddr = new Structures.EventReactionDevAddr();

            byte lActivity = 0;
            for (int i = 0; i < this.mOutput.mEventActive.Length; i++)
            {
                // Clears bit i and then sets it from the flag; the second mask keeps the shifted
                // flag to that one bit.
                lActivity = (byte)((lActivity & ~(1 << i)) |
                    ((System.Convert.ToByte(this.mOutput.mEventActive[i]) << i) & (0x01 << i)));
            }
            lActivityAndRez.mActive = lActivity;

            pActivityAndRez = lActivityAndRez;

            lInAndTrigger.mEventInputAndTrigger = new Structures.EventInputAndTrigger[4];

            // Fixed at four entries, matching the four event rows of the form.
            for (int i = 0; i < lInAndTrigger.mEventInputAndTrigger.Length; i++)
            {
                lInAndTrigger.mEventInputAndTrigger[i].mEventInput = this.mOutput.mEventReactionInputNo[i];
                lInAndTrigger.mEventInputAndTrigger[i].mTrigger = this.mOutput.mTriggerType[i];
            }

            pInputAndTrigger = lInAndTrigger;
            lReactDevAddr.mEventReactionDevAddr = new byte[4];

            for (int i = 0; i < lReactDevAddr.mEventReactionDevAddr.Length; i++)
            {
                lReactDevAddr.mEventReactionDevAddr[i] = this.mOutput.mEventReactionDevAddr[i];
            }
            pReactionDevAddr = lReactDevAddr;
        }
        #endregion

        /// <summary>
        /// Records the visible tab in the main form's mOutputPageIndex whenever the user switches
        /// tabs; SetPageIndex applies such an index back.
        /// </summary>
        private void VisiblePageChanged(object sender, System.EventArgs e)
        {
            this.mMainForm.mOutputPageIndex = this.mTabControl.SelectedIndex;
        }

        /// <summary>
        /// Selects a tab by index. An index that makes the TabControl throw is caught and logged,
        /// leaving the current tab.
        /// </summary>
        public void SetPageIndex(int pIndex)
        {
            try
            {
                this.mTabControl.SelectedIndex = pIndex;
            }
            catch
            {
                Log.AddToDebugLog("OutputView: setting mTabControl index failed");
            }
        }

        /// <summary>
        /// Enables an alarm's reaction box only while the alarm is checked, matching them by name:
        /// "Alarm12Enabled" gives 12 and then "Alarm12Reaction". It does not check mSuspendEvents,
        /// so it also runs while loading. It does not write mOutput; SWA settings reach the model
        /// only in StoreFormDataInStruct.
        /// </summary>
        private void AlarmEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.CheckBox lCB = sender as System.Windows.Forms.CheckBox;
            if (lCB != null)
            {
                string lCheckBoxName = lCB.Name;
                string lSWANumberString;
                lSWANumberString = lCheckBoxName.Replace("Alarm", "");
                lSWANumberString = lSWANumberString.Replace("Enabled", "");
                try
                {
                    // Text left after removing "Alarm" and "Enabled" that is not a number throws
                    // here, and the catch logs it.
                    int lSWANumber = System.Convert.ToInt32(lSWANumberString);
                    string lComboBoxName = "Alarm" + lSWANumber.ToString() + "Reaction";

                    System.Windows.Forms.Control[] lCC = this.ReactToSWAGroupBox.Controls.Find(lComboBoxName, true);
                    if (lCC.Length > 0)
                    {
                        lCC[0].Enabled = lCB.Checked;
                    }

                }
                catch
                {
                    Log.AddToDebugLog("OutputVIew: error during retrieving SWA number");
                }

            }
        }

        /// <summary>
        /// Enables or disables the whole SWA group. Disabling also unchecks all eighteen alarm
        /// checkboxes, and through AlarmEnabled_CheckedChanged that disables their reaction boxes.
        /// mReactToSWA changes only at the next StoreFormDataInStruct.
        /// </summary>
        public void SetSWAEnabled(bool pEnabled)
        {
            this.ReactToSWAGroupBox.Enabled = pEnabled;
            if (!pEnabled)
            {
                this.Alarm0Enabled.Checked = false;
                this.Alarm1Enabled.Checked = false;
                this.Alarm2Enabled.Checked = false;
                this.Alarm3Enabled.Checked = false;
                this.Alarm4Enabled.Checked = false;
                this.Alarm5Enabled.Checked = false;
                this.Alarm6Enabled.Checked = false;
                this.Alarm7Enabled.Checked = false;
                this.Alarm8Enabled.Checked = false;
                this.Alarm9Enabled.Checked = false;
                this.Alarm10Enabled.Checked = false;
                this.Alarm11Enabled.Checked = false;
                this.Alarm12Enabled.Checked = false;
                this.Alarm13Enabled.Checked = false;
                this.Alarm14Enabled.Checked = false;
                this.Alarm15Enabled.Checked = false;
                this.Alarm16Enabled.Checked = false;
                this.Alarm17Enabled.Checked = false;
            }
        }

        #region forms components
        /// <summary>
        /// Designer-created controls. Several methods find them by name fragments: First to Fourth
        /// for event rows, the numbers after DWACheckBox, DWAEnableTriggerType and
        /// DWADisableTriggerType, and the number between Alarm and Enabled or Reaction. Renaming
        /// any of them changes which model slot it reads or writes.
        /// </summary>
        private TabPage OutputSettingsPage;
        private GroupBox BasicSettingsGroupBox;
        private TabPage EventsTabPage;
        private GroupBox TimeConfigGroupBox;
        private NumericUpDown OutputActivationTimeNumeric;
        private NumericUpDown OutputActivationDelayNumeric;
        private Label OutputActivationTime;
        private Label OutputActivationDelayLabel;
        private TextBox OutputDescTextBox;
        private ComboBox OutputNumberComboBox;
        private Label OutputDescLabel;
        private Label OutputNumberLabel;
        private GroupBox OtherGroupBox;
        private CheckBox DWATimerResetCheckBox;
        private Label DWAOutputTimerResetLabel;
        private GroupBox DWAGroupBox;
        /// <summary>
        /// The digits after "DWACheckBox" are parsed as the DWA call number (1 to 16) in several
        /// handlers.
        /// </summary>
        private CheckBox DWACheckBox15;
        private CheckBox DWACheckBox14;
        private CheckBox DWACheckBox13;
        private CheckBox DWACheckBox12;
        private CheckBox DWACheckBox11;
        private CheckBox DWACheckBox10;
        private CheckBox DWACheckBox9;
        private CheckBox DWACheckBox8;
        private CheckBox DWACheckBox7;
        private CheckBox DWACheckBox6;
        private CheckBox DWACheckBox5;
        private CheckBox DWACheckBox4;
        private CheckBox DWACheckBox3;
        private CheckBox DWACheckBox2;
        private CheckBox DWACheckBox1;
        private GroupBox InputEventsGroupBox;
        private ComboBox FourthEventEnableTriggerComboBox;
        private ComboBox FourthEventInputComboBox;
        private ComboBox FourthEventSourceComboBox;
        private CheckBox FourthEvCheckBox;
        private ComboBox ThirdEventEnableTriggerComboBox;
        private ComboBox ThirdEventInputComboBox;
        private ComboBox ThirdEventSourceComboBox;
        private CheckBox ThirdEvCheckBox;
        private ComboBox SecondEventEnableTriggerComboBox;
        private ComboBox SecondEventInputComboBox;
        private ComboBox SecondEventSourceComboBox;
        private CheckBox SecondEvCheckBox;
        private ComboBox FirstEventEnableTriggerComboBox;
        private ComboBox FirstEventInputComboBox;
        private ComboBox FirstEventSourceComboBox;
        private CheckBox FirstEvCheckBox;
        private Label EnableTriggerTypeLabel;
        private Label InputNumberLabel;
        private Label EventSourceLabel;
        private Label EventActiveLabel;
        /// <summary>
        /// The digits after "DWAEnableTriggerType" give the row; the enable choice goes into bits
        /// 2–3 of that row's trigger byte.
        /// </summary>
        private ComboBox DWAEnableTriggerType16;
        private ComboBox DWAEnableTriggerType15;
        private ComboBox DWAEnableTriggerType14;
        private ComboBox DWAEnableTriggerType13;
        private ComboBox DWAEnableTriggerType12;
        private ComboBox DWAEnableTriggerType11;
        private ComboBox DWAEnableTriggerType10;
        private ComboBox DWAEnableTriggerType9;
        /// <summary>
        /// Row 16, shown as Buzzer, is model index 15 and ends up in the mBuzzer field of
        /// Structures.ReactToDwa.
        /// </summary>
        private CheckBox DWACheckBox16;
        private ComboBox DWAEnableTriggerType8;
        private ComboBox DWAEnableTriggerType7;
        private ComboBox DWAEnableTriggerType6;
        private ComboBox DWAEnableTriggerType5;
        private ComboBox DWAEnableTriggerType4;
        private ComboBox DWAEnableTriggerType3;
        private ComboBox DWAEnableTriggerType2;
        private ComboBox DWAEnableTriggerType1;
        private Label ActivationTimeInSecLabel;
        private Label ActivationDelayInSecLabel;
        private ComboBox OutputActivationTimeTypeCB;
        private CheckBox InputEvTimerResetCheckBox;
        private Label InputEvTimerResetLabel;
        private ComboBox FourthEventDisableTriggerComboBox;
        private ComboBox ThirdEventDisableTriggerComboBox;
        private ComboBox SecondEventDisableTriggerComboBox;
        private ComboBox FirstEventDisableTriggerComboBox;
        private Label DisableTriggerTypeLabel;
        private Label EnableTriggerTypeLabel3;
        private Label DisableTriggerTypeLabel3;
        private Label DisableTriggerTypeLabel2;
        private Label EnableTriggerTypeLabel2;
        /// <summary>
        /// The digits after "DWADisableTriggerType" give the row; the disable choice goes into bits
        /// 0–1 of that row's trigger byte.
        /// </summary>
        private ComboBox DWADisableTriggerType8;
        private ComboBox DWADisableTriggerType7;
        private ComboBox DWADisableTriggerType6;
        private ComboBox DWADisableTriggerType5;
        private ComboBox DWADisableTriggerType4;
        private ComboBox DWADisableTriggerType3;
        private ComboBox DWADisableTriggerType2;
        private ComboBox DWADisableTriggerType1;
        private ComboBox DWADisableTriggerType16;
        private ComboBox DWADisableTriggerType15;
        private ComboBox DWADisableTriggerType14;
        private ComboBox DWADisableTriggerType13;
        private ComboBox DWADisableTriggerType12;
        private ComboBox DWADisableTriggerType11;
        private ComboBox DWADisableTriggerType10;
        private ComboBox DWADisableTriggerType9;
        private Label DeactivationDelayInSecLabel;
        private NumericUpDown OutputDeactivationDelayNumeric;
        private Label OutputDeactivationDelayLabel;
        private GroupBox ReactToSWAGroupBox;
        /// <summary>
        /// One reaction box per SWA alarm; its index is saved as a bool in mReactToSWA[18 + alarm].
        /// </summary>
        private ComboBox Alarm17Reaction;
        private ComboBox Alarm16Reaction;
        private ComboBox Alarm15Reaction;
        private ComboBox Alarm14Reaction;
        private ComboBox Alarm13Reaction;
        private ComboBox Alarm12Reaction;
        private ComboBox Alarm11Reaction;
        private ComboBox Alarm10Reaction;
        private ComboBox Alarm9Reaction;
        private ComboBox Alarm8Reaction;
        private ComboBox Alarm7Reaction;
        private ComboBox Alarm6Reaction;
        private ComboBox Alarm5Reaction;
        private ComboBox Alarm4Reaction;
        private ComboBox Alarm3Reaction;
        private ComboBox Alarm2Reaction;
        private ComboBox Alarm1Reaction;
        private ComboBox Alarm0Reaction;
        /// <summary>
        /// One enable checkbox per SWA alarm; its state is saved in mReactToSWA[alarm] and it
        /// enables the matching reaction box.
        /// </summary>
        private CheckBox Alarm17Enabled;
        private CheckBox Alarm16Enabled;
        private CheckBox Alarm15Enabled;
        private CheckBox Alarm14Enabled;
        private CheckBox Alarm13Enabled;
        private CheckBox Alarm12Enabled;
        private CheckBox Alarm11Enabled;
        private CheckBox Alarm10Enabled;
        private CheckBox Alarm9Enabled;
        private CheckBox Alarm8Enabled;
        private CheckBox Alarm7Enabled;
        private CheckBox Alarm6Enabled;
        private CheckBox Alarm5Enabled;
        private CheckBox Alarm4Enabled;
        private CheckBox Alarm3Enabled;
        private CheckBox Alarm2Enabled;
        private CheckBox Alarm1Enabled;
        private CheckBox Alarm0Enabled;
        private Label ReactionLabel1;
        private Label AlarmNoLabel1;
        #endregion

        #region Variable area

        /// <summary>
        /// Main form used to find device views by node or address, to run StoreFormDataInStruct
        /// through Invoke, and to remember the visible tab.
        /// </summary>
        private ModbusConfigurator mMainForm;

        /// <summary>
        /// Tab control holding the settings page and the events page; its index is mirrored into
        /// the main form by VisiblePageChanged.
        /// </summary>
        private TabControl mTabControl;
        /// <summary>
        /// Device view that owns this output. Its mDevice.mOutputs and mOutputsView arrays are
        /// indexed by output number, and its input list feeds the input bindings.
        /// </summary>
        private DeviceView mParent;
        /// <summary>
        /// Last accepted output index, restored when the user picks a number another output already
        /// uses.
        /// </summary>
        private int mPreviouslySelectedOutputNumber;
        /// <summary>
        /// While true, the data handlers return at once, so controls can be filled without writing
        /// into mOutput.
        /// </summary>
        private bool mSuspendEvents;
        /// <summary>
        /// False during construction and loading; once true, handled edits raise PropertyChanged.
        /// </summary>
        private bool mNotifyOnChanges;
        /// <summary>
        /// True from the project-loading constructor until InitializeAndLoad. While set, binding
        /// changes in the event rows do not replace stored input numbers.
        /// </summary>
        private bool mLoadingProject;

        /// <summary>
        /// Tree nodes that event source devices are chosen from; kept so RefreshBindings and
        /// InitializeAndLoad can rebind later.
        /// </summary>
        private System.Windows.Forms.TreeNodeCollection mNodes;
        /// <summary>
        /// Base binding source over mNodes that each source combo box's own BindingSource chains
        /// on.
        /// </summary>
        private System.Windows.Forms.BindingSource mDevicesComboBoxBindSource;
        private System.Windows.Forms.BindingSource mAvailableInputsBindSource;
        #endregion
    }
}
