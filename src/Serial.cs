using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace ModbusConfigurator
{
    /// <summary>
    /// Obsługa portu szeregowego. Odbiór odbywa się na osobnym wątku (Mono nie zgłasza zdarzenia DataReceived):
    /// w trybie konfiguracji całe ramki HDLC (od START_SEQ do END_SEQ) trafiają do kolejki odbiorczej,
    /// w trybie bootloadera dane przekazywane są do podanej funkcji obsługi.
    /// </summary>
    public class Serial
    {
        //liczba bajtów START_SEQ pod rząd oznaczająca przerwanie transmisji przez urządzenie
        private const int ABORT_SEQ_LENGTH = 8;

        public SerialPort CommPort;

        private Queue mRecvQueue;
        private ModbusConfigurator mMainForm;
        private SerialDataReceivedEventHandler mDataReceivedHandler;
        private Thread mReceiver;
        private volatile bool mReceiving;
        private List<byte> mFrame = new List<byte>();
        private int mStartSeqCount;

        /// <summary>
        /// Otwiera port do wymiany ramek konfiguracji.
        /// </summary>
        /// <param name="pResult">0 - sukces, -2 - port zajęty lub nie istnieje</param>
        public Serial(string pPortName, int pBaudrate, int pDataBits, out int pResult, Queue pRecvQueue, ModbusConfigurator pMainForm)
        {
            mRecvQueue = pRecvQueue;
            mMainForm = pMainForm;
            pResult = Open(pPortName, pBaudrate, pDataBits);
        }

        /// <summary>
        /// Otwiera port z prędkością bootloadera; odebrane dane przekazuje do pDataReceivedHandler.
        /// </summary>
        public Serial(string pPortName, out int pResult, SerialDataReceivedEventHandler pDataReceivedHandler)
        {
            mDataReceivedHandler = pDataReceivedHandler;
            pResult = Open(pPortName, ComSettings.mBootloaderBaudrate, ComSettings.mDataBits);
        }

        private int Open(string pPortName, int pBaudrate, int pDataBits)
        {
            CommPort = new SerialPort();
            try
            {
                CommPort.PortName = pPortName;
                CommPort.BaudRate = pBaudrate;
                CommPort.DataBits = pDataBits;
                CommPort.Parity = (Parity)ComSettings.mParity;
                CommPort.StopBits = (StopBits)ComSettings.mStopBits;
                CommPort.Open();
            }
            catch (Exception ex)
            {
                Log.AddToDebugLog("Serial: cannot open port " + pPortName + ": " + ex.Message);
                return -2;
            }

            // The receiver thread starts only after the port opened; on failure no thread runs.
            mReceiving = true;
            mReceiver = new Thread(Receive);
            mReceiver.IsBackground = true;
            mReceiver.Start();
            return 0;
        }

        public int SendPacket(byte[] pPacket)
        {
            return SendPacket(pPacket, pPacket.Length);
        }

        /// <summary>
        /// Wysyła pierwsze pLength bajtów pakietu.
        /// </summary>
        /// <returns>0 - sukces, -1 - błąd zapisu</returns>
        public int SendPacket(byte[] pPacket, int pLength)
        {
            try
            {
                CommPort.Write(pPacket, 0, pLength);
                return 0;
            }
            catch (Exception ex)
            {
                Log.AddToDebugLog("Serial: write failed: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Zatrzymuje odbiór i zamyka port.
        /// </summary>
        public void Stop()
        {
            lock (this)
            {
                mReceiving = false;
                // Join is skipped on the receiver thread, for example when Stop is called from the
                // handler, since a thread cannot wait for itself.
                if (mReceiver != null && mReceiver != Thread.CurrentThread)
                {
                    mReceiver.Join();
                }
                mReceiver = null;
                if (CommPort != null && CommPort.IsOpen)
                {
                    CommPort.Close();
                }
            }
        }

        private void Receive()
        {
            while (mReceiving)
            {
                try
                {
                    if (CommPort.BytesToRead > 0)
                    {
                        if (mDataReceivedHandler != null)
                        {
                            // The handler gets the port as sender and null args and must read the
                            // data itself; unread bytes make it be called again on the next pass.
                            mDataReceivedHandler(CommPort, null);
                        }
                        else
                        {
                            byte[] lBuffer = new byte[CommPort.BytesToRead];
                            int lCount = CommPort.Read(lBuffer, 0, lBuffer.Length);
                            for (int i = 0; i < lCount; i++)
                            {
                                ProcessByte(lBuffer[i]);
                            }
                        }
                        // Skip the sleep while data is pending; the 1 ms sleep only keeps the idle
                        // loop from spinning.
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    // Closing the port in Stop can make a pending read throw; that is not logged
                    // once receiving has stopped.
                    if (mReceiving)
                    {
                        Log.AddToDebugLog("Serial: read failed: " + ex.Message);
                    }
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Składa ramkę HDLC bajt po bajcie; kompletną ramkę lub sekwencję przerwania wstawia do kolejki.
        /// </summary>
        private void ProcessByte(byte pByte)
        {
            if (pByte == HDLC.START_SEQ)
            {
                //początek nowej ramki, chyba że trwa ciąg bajtów START_SEQ
                if (mFrame.Count != mStartSeqCount)
                {
                    mFrame.Clear();
                    mStartSeqCount = 0;
                }
                mFrame.Add(pByte);
                mStartSeqCount++;
                // Eight START_SEQ bytes in a row are queued as an abort frame of eight bytes.
                if (mStartSeqCount == ABORT_SEQ_LENGTH)
                {
                    EnqueueFrame();
                }
            }
            else if (mFrame.Count > 0)
            {
                // Collapse the leading START_SEQ run to one byte: three starts then data leaves
                // one start before the data.
                if (mStartSeqCount > 1)
                {
                    mFrame.RemoveRange(1, mStartSeqCount - 1);
                }
                mStartSeqCount = 0;
                mFrame.Add(pByte);
                if (pByte == HDLC.END_SEQ)
                {
                    EnqueueFrame();
                }
            }
        }

        private void EnqueueFrame()
        {
            // ToArray copies, so the queued array is not affected by the Clear below.
            mRecvQueue.Enqueue(mFrame.ToArray());
            mFrame.Clear();
            mStartSeqCount = 0;
        }
    }
}
