/*
 * A debug log window that accepts text from any thread. AddToLog only puts text into a
 * synchronized queue, and a background thread started in the constructor takes each entry out,
 * stamps it with the time and hands it to the UI thread through BeginInvoke. The text box keeps a
 * bounded number of lines and scrolls to the newest one. Closing the window only hides it, until
 * Stop allows quitting and ends the background thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace ModbusConfigurator
{
    public partial class DebugForm : Form
    {
        public bool mAllowQuit = false;

        private Thread mDebugUpdater;
        private Queue mDebugInfoQueue;
        private ModbusConfigurator mMainForm;
        private bool mDoLogging = false;

        private DateTime mCurrentDate;

        

        public DebugForm(ModbusConfigurator pMainForm)
        {
            InitializeComponent();

            mMainForm = pMainForm;
            // Queue.Synchronized lets callers enqueue while the worker thread dequeues; 80 is only
            // the starting capacity.
            mDebugInfoQueue = Queue.Synchronized(new Queue(80));
            mDoLogging = true;

            mDebugUpdater = new Thread(UpdateDebugInfo);
            mDebugUpdater.Start();
        }

        public void InitializeDebugForm()
        {
            int localHeight, localWidth;
            localHeight = this.Height;
            localWidth = this.Width;

            // Showing and hiding at zero size creates the window handle that BeginInvoke needs,
            // without the form appearing at its real size; the size is restored afterwards.
            this.Height = 0;
            this.Width = 0;
            Show();
            Hide();
            this.Height = localHeight;
            this.Width = localWidth;

            Point debugFormPosition = new Point();
            // Places the window 10 pixels to the right of the main form, aligned with its top
            // edge.
            debugFormPosition.X = mMainForm.Location.X + mMainForm.Width + 10;
            debugFormPosition.Y = mMainForm.Location.Y;
            Location = debugFormPosition;

        }

        private void UpdateDebugInfo()
        {
            string textToAdd;
            // Polls the queue, sleeping 5 ms whenever it is empty, until Stop clears mDoLogging.
            while(mDoLogging)
            {
                if (mDebugInfoQueue.Count > 0)
                {
                    textToAdd = (string)mDebugInfoQueue.Dequeue();
                    mCurrentDate = DateTime.Now;
                    // The time fields are not zero-padded, so 9:05:03 prints as "[9:5:3] ".
                    AddTextToLog("[" + mCurrentDate.Hour + ":" + mCurrentDate.Minute + ":" + mCurrentDate.Second + "] " + textToAdd);
                    
                }
                else
                {
                    Thread.Sleep(5);
                }

            }
        }

        public void AddToLog(string pText)
        {
            if(mDebugInfoQueue != null)
            {
               mDebugInfoQueue.Enqueue(pText); 
            }
            
        }

        public void AddTextToLog(string pText)
        {
             this.BeginInvoke(new Action(() =>
             {
                DebugTextBox.AppendText(pText + "\r\n");
                DebugTextBox.SelectionStart = DebugTextBox.TextLength;
                // Once the box holds more than 200 lines the oldest 50 are dropped, so 201 lines
                // become 151.
                if (DebugTextBox.Lines.Length > 200)
                {
                    DebugTextBox.Lines = DebugTextBox.Lines.Skip(50).ToArray();
                }
                DebugTextBox.ScrollToCaret();
             }));
        }

        private void FormClosingEvent(object sender, FormClosingEventArgs e)
        {
            if(!mAllowQuit)
            {
                // Cancelling the close keeps the form and its handle alive for further log writes.
                e.Cancel = true;
                this.Hide();
            }
        }

        public void ResetLogText()
        {
            this.BeginInvoke(new Action(() =>
            {
                DebugTextBox.ResetText();
            }));
        }

        public void Stop()
        {
            mAllowQuit = true;
            mDoLogging = false;
            if(mDebugUpdater != null)
            {
                // Join returns once the loop sees mDoLogging false, after its current entry or 5
                // ms sleep.
                mDebugUpdater.Join(); 
            }
            
        }

        private void KeyDownEv(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.F5)
            {
                ResetLogText();
            }
            // Every key is marked handled, not only F5.
            e.Handled = true;
        }
    }

}
