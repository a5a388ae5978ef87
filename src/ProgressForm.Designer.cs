namespace ModbusConfigurator
{
    partial class ProgressForm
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
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.AbortProcessButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(3, 2);
            this.ProgressBar.Maximum = 255;
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(360, 37);
            this.ProgressBar.TabIndex = 0;
            // 
            // AbortProcessButton
            // 
            this.AbortProcessButton.Location = new System.Drawing.Point(95, 45);
            this.AbortProcessButton.Name = "AbortProcessButton";
            this.AbortProcessButton.Size = new System.Drawing.Size(175, 23);
            this.AbortProcessButton.TabIndex = 1;
            this.AbortProcessButton.Text = "Przerwij wysyłanie";
            this.AbortProcessButton.UseVisualStyleBackColor = true;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 72);
            this.Controls.Add(this.AbortProcessButton);
            this.Controls.Add(this.ProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowIcon = false;
            this.Text = "ProgressForm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.Button AbortProcessButton;
    }
}
