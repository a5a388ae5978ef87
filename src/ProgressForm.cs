/*
 * A small window with a progress bar and an abort button whose setters can be called from any
 * thread. Each setter posts its change to the UI thread with BeginInvoke and returns without
 * waiting. The constructor hooks up the caller's abort and closing handlers. Calls made before the
 * window handle exists, that is before ShowForm, are silently dropped.
 */
using System;
using System.Windows.Forms;

namespace ModbusConfigurator
{
    public partial class ProgressForm : Form
    {
        /// <summary>
        /// Base caption. The progress setters append " (value z max)" to it, so calling SetFormText
        /// first gives the counter a title to follow.
        /// </summary>
        string mTitle = "";

        #region constuctors
        public ProgressForm(EventHandler pAbortClickEventHandler, FormClosingEventHandler pCloseClickEventHandler)
        {
            InitializeComponent();
            AbortProcessButton.Click += pAbortClickEventHandler;
            this.FormClosing += pCloseClickEventHandler;
        }
        #endregion

        #region public methods
        /// <summary>
        /// If the new Maximum is below the current Value, the ProgressBar pulls Value down to
        /// Maximum. Value 100 with Maximum 50 shows "(50 z 50)".
        /// </summary>
        public void SetFormMaxProgressVal(int pVal)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(
                                    new Action(() =>
                                    {
                                        ProgressBar.Maximum = pVal;
                                        this.Text = mTitle + " (" + ProgressBar.Value.ToString() + " z " + ProgressBar.Maximum.ToString() + ")";
                                    })
                                 );
            }
        }

        public void SetFormText(string pText)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(
                                    new Action(() =>
                                    {
                                        mTitle = pText;
                                        this.Text = pText;
                                    })
                                 );
            }
        }
        /// <summary>
        /// pProgressVal must lie within Minimum..Maximum, 255 until changed. Otherwise the
        /// ProgressBar throws ArgumentException on the UI thread, inside the posted action, not in
        /// the caller.
        /// </summary>
        public void SetFormProgress(int pProgressVal)
        {

            if (this.IsHandleCreated)
            {
                this.BeginInvoke(
                                    new Action(() =>
                                    {
                                        ProgressBar.Value = pProgressVal;
                                        this.Text = mTitle + " (" + ProgressBar.Value.ToString() + " z " + ProgressBar.Maximum.ToString() + ")";
                                    })
                                 );
            }
        }

        public void SetProgressBarColor(int pColor)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(
                                    new Action(() =>
                                    {
                                        ProgressBarColor.SetState(ProgressBar, pColor);
                                    })
                                 );
            }
        }

        /// <summary>
        /// Show runs directly, so this must be called on the UI thread. It creates the handle that
        /// every other method checks for.
        /// </summary>
        public void ShowForm()
        {
            Show();
        }

        public void HideForm()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() => {
                                                    this.Hide();
                }));
            }
        }
        #endregion


        /// <summary>
        /// Close raises FormClosing, so the closing handler given to the constructor runs here too.
        /// </summary>
        public void CloseForm()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() =>
                {
                    Close();
                }));
            }
        }
    }
}
