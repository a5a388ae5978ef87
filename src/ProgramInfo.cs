/*
 * An "about" window that shows fixed producer and author details. The constructor builds the
 * controls, puts the passed version into the title label and keeps the owner window. Closing
 * through the frame or pressing OK only hides the form, so the same instance can be shown again.
 * Clicking the web link or the logo opens the producer's site, and any failure to start it is
 * ignored.
 */
using System;
using System.Windows.Forms;

namespace ModbusConfigurator
{
    //Okno z informacjami o programie
    public class ProgramInfo : Form
    {
        #region Pola
        private System.ComponentModel.IContainer components;
        private PictureBox DorberenAboutLogo;
        private Label ProducentLabel;
        private Label ProducentDataFirstPartLabel;
        private Label ProducentDataSecondPartLabel;
        private LinkLabel RenlarexMailAddressLinkLabel;
        private LinkLabel RenlarexWebAddressLinkLabel;
        private Label AuthorLabel;
        private Label AuthorNameLabel;
        private Label AuthorPhoneNumberLabel;
        private LinkLabel AuthorEmailAddressLabel;
        private Button OKButton;
        private Panel panel1;
        private Label AppNameLabel;
        public bool mAllowQuit;
        private ModbusConfigurator MainWindow;     //Okno główne programu
        #endregion

        #region Konstruktory
        public ProgramInfo(string Version, ModbusConfigurator owner)
        {
            InitializeComponent();
            // This overwrites the designer's placeholder title, so it must run after
            // InitializeComponent.
            AppNameLabel.Text = "Program konfiguracyjny automatyki dorberen " + Version;
            MainWindow = owner;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramInfo));
            ProducentLabel = new Label();
            ProducentDataFirstPartLabel = new Label();
            ProducentDataSecondPartLabel = new Label();
            RenlarexMailAddressLinkLabel = new LinkLabel();
            RenlarexWebAddressLinkLabel = new LinkLabel();
            AuthorLabel = new Label();
            AuthorNameLabel = new Label();
            AuthorPhoneNumberLabel = new Label();
            AuthorEmailAddressLabel = new LinkLabel();
            DorberenAboutLogo = new PictureBox();
            OKButton = new Button();
            panel1 = new Panel();
            AppNameLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)DorberenAboutLogo).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // ProducentLabel
            //
            ProducentLabel.AutoSize = true;
            ProducentLabel.Location = new System.Drawing.Point(12, 146);
            ProducentLabel.Name = "ProducentLabel";
            ProducentLabel.Size = new System.Drawing.Size(59, 13);
            ProducentLabel.TabIndex = 2;
            ProducentLabel.Text = "Producent:";
            //
            // ProducentDataFirstPartLabel
            //
            ProducentDataFirstPartLabel.AutoSize = true;
            ProducentDataFirstPartLabel.Location = new System.Drawing.Point(12, 159);
            ProducentDataFirstPartLabel.Name = "ProducentDataFirstPartLabel";
            ProducentDataFirstPartLabel.Size = new System.Drawing.Size(231, 13);
            ProducentDataFirstPartLabel.TabIndex = 3;
            ProducentDataFirstPartLabel.Text = "Firma Sp. z o.o., 00-000 Miasto, ul Przykładowa 1";
            //
            // ProducentDataSecondPartLabel
            //
            ProducentDataSecondPartLabel.AutoSize = true;
            ProducentDataSecondPartLabel.Location = new System.Drawing.Point(12, 172);
            ProducentDataSecondPartLabel.Name = "ProducentDataSecondPartLabel";
            ProducentDataSecondPartLabel.Size = new System.Drawing.Size(197, 13);
            ProducentDataSecondPartLabel.TabIndex = 4;
            ProducentDataSecondPartLabel.Text = "tel. (000) 000 00 00, fax (000) 000 00 01";
            //
            // RenlarexMailAddressLinkLabel
            //
            RenlarexMailAddressLinkLabel.AutoSize = true;
            RenlarexMailAddressLinkLabel.Location = new System.Drawing.Point(12, 202);
            RenlarexMailAddressLinkLabel.Name = "RenlarexMailAddressLinkLabel";
            RenlarexMailAddressLinkLabel.Size = new System.Drawing.Size(88, 13);
            RenlarexMailAddressLinkLabel.TabIndex = 5;
            RenlarexMailAddressLinkLabel.TabStop = true;
            RenlarexMailAddressLinkLabel.Text = "kontakt@producer.example";
            //
            // RenlarexWebAddressLinkLabel
            //
            RenlarexWebAddressLinkLabel.AutoSize = true;
            RenlarexWebAddressLinkLabel.Location = new System.Drawing.Point(165, 202);
            RenlarexWebAddressLinkLabel.Name = "RenlarexWebAddressLinkLabel";
            RenlarexWebAddressLinkLabel.Size = new System.Drawing.Size(75, 13);
            RenlarexWebAddressLinkLabel.TabIndex = 6;
            RenlarexWebAddressLinkLabel.TabStop = true;
            RenlarexWebAddressLinkLabel.Text = "www.producer.example";
            RenlarexWebAddressLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(RenlarexWebAddressLinkLabel_LinkClicked);
            //
            // AuthorLabel
            //
            AuthorLabel.AutoSize = true;
            AuthorLabel.Location = new System.Drawing.Point(12, 234);
            AuthorLabel.Name = "AuthorLabel";
            AuthorLabel.Size = new System.Drawing.Size(35, 13);
            AuthorLabel.TabIndex = 7;
            AuthorLabel.Text = "Autor:";
            //
            // AuthorNameLabel
            //
            AuthorNameLabel.AutoSize = true;
            AuthorNameLabel.Location = new System.Drawing.Point(12, 247);
            AuthorNameLabel.Name = "AuthorNameLabel";
            AuthorNameLabel.Size = new System.Drawing.Size(91, 13);
            AuthorNameLabel.TabIndex = 8;
            AuthorNameLabel.Text = "Jan Nowak";
            //
            // AuthorPhoneNumberLabel
            //
            AuthorPhoneNumberLabel.AutoSize = true;
            AuthorPhoneNumberLabel.Location = new System.Drawing.Point(12, 260);
            AuthorPhoneNumberLabel.Name = "AuthorPhoneNumberLabel";
            AuthorPhoneNumberLabel.Size = new System.Drawing.Size(136, 13);
            AuthorPhoneNumberLabel.TabIndex = 9;
            AuthorPhoneNumberLabel.Text = "tel. 00 000 00 00 wew. 000";
            //
            // AuthorEmailAddressLabel
            //
            AuthorEmailAddressLabel.AutoSize = true;
            AuthorEmailAddressLabel.Location = new System.Drawing.Point(12, 283);
            AuthorEmailAddressLabel.Name = "AuthorEmailAddressLabel";
            AuthorEmailAddressLabel.Size = new System.Drawing.Size(136, 13);
            AuthorEmailAddressLabel.TabIndex = 10;
            AuthorEmailAddressLabel.TabStop = true;
            AuthorEmailAddressLabel.Text = "jan.nowak@producer.example";
            //
            // DorberenAboutLogo
            //
            DorberenAboutLogo.Cursor = Cursors.Hand;
            DorberenAboutLogo.Image = (System.Drawing.Image)resources.GetObject("DorberenAboutLogo.Image");
            DorberenAboutLogo.InitialImage = (System.Drawing.Image)resources.GetObject("DorberenAboutLogo.InitialImage");
            DorberenAboutLogo.Location = new System.Drawing.Point(35, 11);
            DorberenAboutLogo.Name = "DorberenAboutLogo";
            DorberenAboutLogo.Size = new System.Drawing.Size(161, 63);
            DorberenAboutLogo.TabIndex = 12;
            DorberenAboutLogo.TabStop = false;
            DorberenAboutLogo.Click += new EventHandler(DorberenAboutLogo_Click);
            //
            // OKButton
            //
            OKButton.Location = new System.Drawing.Point(168, 273);
            OKButton.Name = "OKButton";
            OKButton.Size = new System.Drawing.Size(75, 23);
            OKButton.TabIndex = 11;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new EventHandler(OKButton_Click);
            //
            // panel1
            //
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(DorberenAboutLogo);
            panel1.Location = new System.Drawing.Point(5, 46);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(238, 87);
            panel1.TabIndex = 14;
            //
            // AppNameLabel
            //
            AppNameLabel.AutoSize = true;
            AppNameLabel.Location = new System.Drawing.Point(6, 18);
            AppNameLabel.Margin = new Padding(0, 0, 3, 0);
            AppNameLabel.Name = "AppNameLabel";
            AppNameLabel.Size = new System.Drawing.Size(218, 13);
            AppNameLabel.TabIndex = 15;
            AppNameLabel.Text = "Program konfiguracyjny modułów automatyki";
            //
            // ProgramInfo
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 303);
            this.Controls.Add(AppNameLabel);
            this.Controls.Add(OKButton);
            this.Controls.Add(AuthorEmailAddressLabel);
            this.Controls.Add(AuthorPhoneNumberLabel);
            this.Controls.Add(AuthorNameLabel);
            this.Controls.Add(AuthorLabel);
            this.Controls.Add(RenlarexWebAddressLinkLabel);
            this.Controls.Add(RenlarexMailAddressLinkLabel);
            this.Controls.Add(ProducentDataSecondPartLabel);
            this.Controls.Add(ProducentDataFirstPartLabel);
            this.Controls.Add(ProducentLabel);
            this.Controls.Add(panel1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgramInfo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "O programie";
            this.FormClosing += new FormClosingEventHandler(ProgramInfo_FormClosing);
            ((System.ComponentModel.ISupportInitialize)DorberenAboutLogo).EndInit();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Metody
        //Zamknięcie okna - okno jest tylko ukrywane
        private void ProgramInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            // Cancelling keeps the form alive after hiding it; without this the form would close
            // and could not be shown again.
            e.Cancel = true;
        }

        //Przycisk OK ukrywa okno
        private void OKButton_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        //Otwiera stronę producenta
        private void RenlarexWebAddressLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any exception from starting the browser is swallowed, so a missing URL handler
                // leaves the window unchanged.
                System.Diagnostics.Process.Start("http://www.producer.example");
            }
            catch
            {
            }
        }

        //Kliknięcie w logo otwiera stronę producenta
        private void DorberenAboutLogo_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.producer.example");
            }
            catch
            {
            }
        }
        #endregion
    }
}
