namespace ModbusConfigurator
{
    partial class InputView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mPanel = new System.Windows.Forms.Panel();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.InputSettingsPage = new System.Windows.Forms.TabPage();
            this.BasicSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.InputDescTextBox = new System.Windows.Forms.TextBox();
            this.InputNumberComboBox = new System.Windows.Forms.ComboBox();
            this.InputDescLabel = new System.Windows.Forms.Label();
            this.InputNumberLabel = new System.Windows.Forms.Label();
            this.mPanel.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.InputSettingsPage.SuspendLayout();
            this.BasicSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanel
            // 
            this.mPanel.AutoSize = true;
            this.mPanel.Controls.Add(this.mTabControl);
            this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanel.Location = new System.Drawing.Point(0, 0);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(804, 597);
            this.mPanel.TabIndex = 1;
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.InputSettingsPage);
            this.mTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTabControl.Location = new System.Drawing.Point(0, 0);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(804, 597);
            this.mTabControl.TabIndex = 0;
            // 
            // InputSettingsPage
            // 
            this.InputSettingsPage.AutoScroll = true;
            this.InputSettingsPage.Controls.Add(this.BasicSettingsGroupBox);
            this.InputSettingsPage.Location = new System.Drawing.Point(4, 22);
            this.InputSettingsPage.Name = "InputSettingsPage";
            this.InputSettingsPage.Padding = new System.Windows.Forms.Padding(3);
            this.InputSettingsPage.Size = new System.Drawing.Size(796, 571);
            this.InputSettingsPage.TabIndex = 0;
            this.InputSettingsPage.Text = "Ustawienia wejścia";
            this.InputSettingsPage.UseVisualStyleBackColor = true;
            // 
            // BasicSettingsGroupBox
            // 
            this.BasicSettingsGroupBox.Controls.Add(this.InputDescTextBox);
            this.BasicSettingsGroupBox.Controls.Add(this.InputNumberComboBox);
            this.BasicSettingsGroupBox.Controls.Add(this.InputDescLabel);
            this.BasicSettingsGroupBox.Controls.Add(this.InputNumberLabel);
            this.BasicSettingsGroupBox.Location = new System.Drawing.Point(8, 6);
            this.BasicSettingsGroupBox.Name = "BasicSettingsGroupBox";
            this.BasicSettingsGroupBox.Size = new System.Drawing.Size(199, 100);
            this.BasicSettingsGroupBox.TabIndex = 0;
            this.BasicSettingsGroupBox.TabStop = false;
            this.BasicSettingsGroupBox.Text = "Ustawienia wejścia";
            // 
            // InputDescTextBox
            // 
            this.InputDescTextBox.Location = new System.Drawing.Point(90, 60);
            this.InputDescTextBox.Name = "InputDescTextBox";
            this.InputDescTextBox.Size = new System.Drawing.Size(95, 20);
            this.InputDescTextBox.TabIndex = 12;
            this.InputDescTextBox.TextChanged += new System.EventHandler(this.InputDescTextBox_TextChanged);
            // 
            // InputNumberComboBox
            // 
            this.InputNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputNumberComboBox.FormattingEnabled = true;
            this.InputNumberComboBox.Location = new System.Drawing.Point(90, 19);
            this.InputNumberComboBox.Name = "InputNumberComboBox";
            this.InputNumberComboBox.Size = new System.Drawing.Size(95, 21);
            this.InputNumberComboBox.TabIndex = 11;
            this.InputNumberComboBox.SelectedIndexChanged += new System.EventHandler(this.InputNumberComboBox_SelectedIndexChanged);
            // 
            // InputDescLabel
            // 
            this.InputDescLabel.AutoSize = true;
            this.InputDescLabel.Location = new System.Drawing.Point(6, 63);
            this.InputDescLabel.Name = "InputDescLabel";
            this.InputDescLabel.Size = new System.Drawing.Size(69, 13);
            this.InputDescLabel.TabIndex = 10;
            this.InputDescLabel.Text = "Opis wejścia:";
            // 
            // InputNumberLabel
            // 
            this.InputNumberLabel.AutoSize = true;
            this.InputNumberLabel.Location = new System.Drawing.Point(6, 25);
            this.InputNumberLabel.Name = "InputNumberLabel";
            this.InputNumberLabel.Size = new System.Drawing.Size(79, 13);
            this.InputNumberLabel.TabIndex = 9;
            this.InputNumberLabel.Text = "Numer wejścia:";
            // 
            // InputView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(804, 597);
            this.Controls.Add(this.mPanel);
            this.Name = "InputView";
            this.Text = "InputView";
            this.mPanel.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.InputSettingsPage.ResumeLayout(false);
            this.BasicSettingsGroupBox.ResumeLayout(false);
            this.BasicSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel mPanel;
        private System.Windows.Forms.TabControl mTabControl;
        private System.Windows.Forms.TabPage InputSettingsPage;
        private System.Windows.Forms.GroupBox BasicSettingsGroupBox;
        private System.Windows.Forms.TextBox InputDescTextBox;
        private System.Windows.Forms.ComboBox InputNumberComboBox;
        private System.Windows.Forms.Label InputDescLabel;
        private System.Windows.Forms.Label InputNumberLabel;
    }
}
