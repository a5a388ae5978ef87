namespace ModbusConfigurator
{
    partial class StatusBar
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.StatusBarPanel = new System.Windows.Forms.Panel();
            this.StatusText = new System.Windows.Forms.Label();
            this.StatusImage = new System.Windows.Forms.PictureBox();
            this.StatusBarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImage)).BeginInit();
            this.SuspendLayout();
            // 
            // StatusBarPanel
            // 
            this.StatusBarPanel.Controls.Add(this.StatusText);
            this.StatusBarPanel.Controls.Add(this.StatusImage);
            this.StatusBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusBarPanel.Location = new System.Drawing.Point(0, 0);
            this.StatusBarPanel.Name = "StatusBarPanel";
            this.StatusBarPanel.Size = new System.Drawing.Size(522, 44);
            this.StatusBarPanel.TabIndex = 1;
            // 
            // StatusText
            // 
            this.StatusText.AutoSize = true;
            this.StatusText.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.StatusText.Location = new System.Drawing.Point(64, 16);
            this.StatusText.Name = "StatusText";
            this.StatusText.Size = new System.Drawing.Size(61, 13);
            this.StatusText.TabIndex = 1;
            this.StatusText.Text = "label1";
            // 
            // StatusImage
            // 
            this.StatusImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.StatusImage.Image = global::ModbusConfigurator.Properties.Resources.INFO;
            this.StatusImage.Location = new System.Drawing.Point(12, 6);
            this.StatusImage.Name = "StatusImage";
            this.StatusImage.Size = new System.Drawing.Size(32, 32);
            this.StatusImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.StatusImage.TabIndex = 0;
            this.StatusImage.TabStop = false;
            // 
            // StatusBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 44);
            this.Controls.Add(this.StatusBarPanel);
            this.Name = "StatusBar";
            this.Text = "StatusBar";
            this.StatusBarPanel.ResumeLayout(false);
            this.StatusBarPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatusImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox StatusImage;
        private System.Windows.Forms.Panel StatusBarPanel;
        private System.Windows.Forms.Label StatusText;
    }
}
