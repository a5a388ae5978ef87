/*
 * Uploads a firmware file to a device bootloader over a serial port. The constructor opens the
 * port, reads the file, strips its 32-byte header and checks the header's hardware version against
 * the last ping. StartUpgrade then runs DoUpgrade on a worker thread, which sends an
 * enter-programming frame, the image in full pages, any final partial page and an end frame.
 * ReceiveSerial, called by the port, assembles reply frames and clears mWaitingForAck, which the
 * sending methods poll. mAbort is shared by the worker, the progress form's handlers and Stop, and
 * the result reaches the main form through FirmwareUpgradeFinished.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;


namespace ModbusConfigurator
{
    public class FirmwareManager
    {
        private ModbusConfigurator mMainForm;
        private string mFilePath = "";
        /// <summary>
        /// Flash address of the next page. It starts at FLASH_ADDRESS_START and moves on by one
        /// page only after that page is acknowledged.
        /// </summary>
        private int mCurrentAddress;
        private byte[] mFirmwareBuffer;
        /// <summary>
        /// Offset into mFirmwareBuffer of the next data to send.
        /// </summary>
        private int mFirmwareBufferPos;
        /// <summary>
        /// Frame being built and sent; the largest frame built here is 138 bytes, for a full page.
        /// </summary>
        private byte[] mTxBuff = new byte[256];
        /// <summary>
        /// Receive buffer. Positions wrap at 30, and only frames of 5 to 30 bytes are parsed.
        /// </summary>
        private byte[] mRxBuff = new byte[30];
        /// <summary>
        /// Bytes left after the last full page; a rest frame is sent only when this is above zero.
        /// </summary>
        private int mRest;
        private int mFirmwareSize;
        /// <summary>
        /// Set on abort, failure and completion. DoUpgrade and the retry loops return once it is
        /// true, and ProgressFormClose uses it to tell a user close from a close after the result
        /// was reported.
        /// </summary>
        private bool mAbort;
        private ProgressForm mProgressForm;
        /// <summary>
        /// Set before each send and cleared by ParseMsg when an acknowledgement arrives; WaitForAck
        /// and WaitForBootloaderAck poll it.
        /// </summary>
        private bool mWaitingForAck=false;
        private Serial mSerial;

        //serial communication
        private bool mRecStart = false;
        /// <summary>
        /// Receive state kept between DataReceived calls. mByteCount counts the stored bytes of the
        /// open frame, and mByteToRec is its total length, known once the length byte arrives.
        /// </summary>
        private ushort mByteCount = 0;
        private ushort mByteToRec = 0;

        //umożliwia operację asynchroniczna (na wątkach)
        private MethodInvoker UpgradeDelegate;
        private IAsyncResult mAsyncResult;

        /// <summary>
        /// 0 after an acknowledged end frame, -1 after failure or abort; passed to
        /// FirmwareUpgradeFinished.
        /// </summary>
        public int mUpgradeResult;
        /// <summary>
        /// mAcceptProgress is true only while the enter-programming frame awaits its answer, so
        /// erase-progress replies are ignored at other times. mReceivedProgress carries one such
        /// reply from the receive thread to the retry loop.
        /// </summary>
        private bool mAcceptProgress;
        private bool mReceivedProgress;




        /// <summary>
        /// Stops the passed serial object and opens its own port with ReceiveSerial as data
        /// handler. pInitializationResult is 0 on success, the Serial constructor's nonzero result
        /// if the port fails, -1 if the file cannot be read or is shorter than its header, and -3
        /// if the hardware differs and the upgrade is refused.
        /// </summary>
        public FirmwareManager(ModbusConfigurator pMainForm, string pFilePath, Serial pSerial, string pComPortNumber, out int pInitializationResult, bool pReceivedFirmwareVer)
        {
            mMainForm = pMainForm;
            UpgradeDelegate = DoUpgrade;

            mSerial = pSerial;
            if (mSerial != null)
                mSerial.Stop();

            //obsługa portu szeregowego
            int lResult = 0;
            mSerial = new Serial(pComPortNumber, out lResult, ReceiveSerial);
            if (lResult == 0)
            {
                mFilePath = pFilePath;
                int lReadResult=0;
                //wczytanie danych z pliku
                Byte[] lBuffer = FileManager.ReadFile(mFilePath, out lReadResult);
                //plik krótszy niż nagłówek (32 B) to także błąd pliku
                if ((lReadResult < 0) || (lBuffer.Length < 32))
                {
                    MessageBox.Show("Błąd podczas odczytu pliku", "Błąd odczytu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lResult = -1;
                }
                else
                {
                    //rozdzielenie danych
                    byte[] lVersion = new byte[16];
                    byte[] lHardwareVersion = new byte[16];
                    // Header layout: bytes 0 to 15 hold the firmware version, which is not
                    // compared, and bytes 16 to 31 hold the hardware version.
                    Buffer.BlockCopy(lBuffer, 0, lVersion, 0, lVersion.Length);
                    Buffer.BlockCopy(lBuffer, 16, lHardwareVersion, 0, lHardwareVersion.Length);

                    //kopiowanie danych do bufora bez nagłówka
                    mFirmwareBuffer = new byte[lBuffer.Length - 32];
                    // Everything after the header is the image. A file of exactly 32 bytes gives
                    // an empty buffer, which StartUpgrade rejects as not larger than one page.
                    Buffer.BlockCopy(lBuffer, 32, mFirmwareBuffer, 0, mFirmwareBuffer.Length);
                    mFirmwareSize = mFirmwareBuffer.Length;

                    //porównanie wersji sprzętowej przed rozpoczęciem aktualizacji
                    int lCheckVersionResult = CheckIfShouldProceedWithUpgrade(lVersion, lHardwareVersion);
                    if (lCheckVersionResult == -1)
                    {
                        // A hardware mismatch blocks the upgrade only when pReceivedFirmwareVer is
                        // true; otherwise lResult stays 0.
                        if (pReceivedFirmwareVer)
                        {
                            // Service mode is detected from the main window title, and only there
                            // can a mismatched file be forced.
                            if (mMainForm.Text.Contains("TRYB SERWISOWY"))
                            {
                                DialogResult lResultDialog = MessageBox.Show("Wybrany plik firmware jest przeznaczony do innej wersji sprzętowej urządzenia. Kontynuować?",
                                                                      "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (lResultDialog == DialogResult.Yes)
                                    lResult = 0;
                                else
                                    lResult = -3;
                            }
                            else
                            {
                                MessageBox.Show("Wybrany plik firmware jest przeznaczony do innego urządzenia.",
                                                                      "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                lResult = -3;
                            }
                        }
                    }
                }
            }
            else
            {
                // When the port fails the file is not read and mFirmwareBuffer stays null, so a
                // later StartUpgrade returns 0 without sending.
                mMainForm.ShowTransmitFailure();
            }
            pInitializationResult = lResult;
        }

        /// <summary>
        /// Sets mAbort first so the form's closing handler sees it and does not report a result.
        /// The worker thread returns at its next check.
        /// </summary>
        public void Stop()
        {
            mAbort = true;
            if (mProgressForm != null)
                mProgressForm.CloseForm();
            if (mSerial != null)
                mSerial.Stop();
        }

        /// <summary>
        /// Returns 0 when the pinged hardware version matches the file's byte for byte over the
        /// ping array's length. Returns -1 when any byte differs or no hardware version was
        /// received.
        /// </summary>
        public int CheckIfShouldProceedWithUpgrade(byte[] pFirmwareVersion, byte[] pHardwareVersion)
        {
            //ignorujemy wersję softu
            Boolean lResult = true;
            //sprawdzanie wersji sprzętowej
            Structures.Ping lInfo = mMainForm.GetConfigurator().GetPingInfo();
            if (lInfo.mHardwareVersion != null)
                for (int i = 0; i < lInfo.mHardwareVersion.Length; i++)
                {
                    if (lInfo.mHardwareVersion[i] != pHardwareVersion[i])
                        lResult = false;
                }
            else
                lResult = false;

            //znaleziony plik do aktualizacji firmware
            if (lResult)
                return 0;
            //błąd - plik aktualizacji nie pasuje
            else
                return -1;
        }

        /// <summary>
        /// Resets the transfer state and starts DoUpgrade on a thread-pool thread through the
        /// delegate's BeginInvoke, returning 0 at once. An image of one page or less returns -1,
        /// and a null buffer returns 0.
        /// </summary>
        public int StartUpgrade()
        {
            //ustawienie adresu bootloadera 
            mCurrentAddress = SerialProt.FLASH_ADDRESS_START;
            if (mFirmwareBuffer != null)
            {
                ZeroTxBuff();
                mAbort = false;
                mRecStart = false;
                mRest = 0;
                mWaitingForAck = false;
                mFirmwareBufferPos = 0;
                mByteToRec = 0;
                mByteCount = 0;

                // Requiring more than one page means a full page is always sent first, so the rest
                // frame can reuse the header bytes that SetBufferHeader wrote.
                if (mFirmwareSize > SerialProt.PAGE_WRITE_SIZE)
                {
                    // AbortUpgrade and ProgressFormClose are passed in as the form's abort and
                    // closing handlers.
                    mProgressForm = new ProgressForm(AbortUpgrade, ProgressFormClose);
                    if (mProgressForm != null)
                        mProgressForm.ShowForm();
                    
                    //wyświetlenie paska postępu w tym samym miejscu co głowne okno
                    if (mProgressForm != null)
                        mProgressForm.Location = new Point(mMainForm.Location.X + 60, mMainForm.Location.Y + 100);

                    mAsyncResult = UpgradeDelegate.BeginInvoke(null, null);

                    if (mProgressForm != null)
                        mProgressForm.TopMost = true;
                    return 0;
                }
                return -1;
            }

            //nie ma nic do wgrania, zwracamy sukces
            return 0;
        }        

        //działanie na wątkach - bez opóźnień
        private void DoUpgrade()
        {
            //kasowanie pamięci
            if (mAbort)
                return;
            if (mProgressForm != null)
                mProgressForm.SetFormText("Kasowanie pamięci flash");
            // Erases flash and enters programming mode. On timeout, Failure sets mAbort, so the
            // next check returns.
            SendEnterProgrammingMode();
            //progress bar
            if (mAbort)
                return;
            // For example, with 1000 bytes and 128-byte pages, the loop sends 7 full pages (896
            // bytes) with the bar running to 7, and the remaining 104 bytes go in one rest frame.
            mRest = mFirmwareSize % SerialProt.PAGE_WRITE_SIZE;
            if (mProgressForm != null)
                mProgressForm.SetFormText("Postęp wymiany firmware'u");
            if (mProgressForm != null)
                mProgressForm.SetFormProgress(0);
            if (mProgressForm != null)
                mProgressForm.SetFormMaxProgressVal((ushort)(mFirmwareSize / SerialProt.PAGE_WRITE_SIZE));

            //wysyłanie 128 B firmwaru (niepodzielnych) oraz obsługa paska postępu
            if (mAbort)
                return;
            // i starts at 1, so the progress value after each page equals the number of pages
            // sent.
            for (int i = 1; i <= mFirmwareSize / SerialProt.PAGE_WRITE_SIZE; i++)
            {
                if (mAbort)
                    return;
                SendPartOfFirmware();
                if (mProgressForm != null)
                    mProgressForm.SetFormProgress(i);

            }

            //rest part of firmware
            if (mAbort)
                return;
            if (mRest>0)
            {
                if (mAbort)
                    return;
                SendRestOfFirmware();
            }

            //upgrade end
            if (mAbort)
                return;
            SendUpgradeEnd();
            //brak potwierdzenia końca wymiany: niepowodzenie zostało już zgłoszone
            if (mWaitingForAck)
                return;
            // Reached only when the end frame was acknowledged. SendUpgradeEnd has already set
            // mAbort and closed the form, so the close handler did not report a failure first.
            mUpgradeResult = 0;
            Finish();
        }

        //kasowanie pamięci
        private void SendEnterProgrammingMode()
        {
            // Progress replies are accepted from here until the ack or a failure, and each one
            // restarts the retry count below.
            mAcceptProgress = true;
            //mTxBuff uzupełnione na sztywno, pakiet zawsze taki sam, z wyjątkiem adresu
            mTxBuff[0] = SerialProt.PROTO_COMMAND;
            mTxBuff[1] = SerialProt.PROTO_PROGRAMMING_START;
            // Byte 2 counts the bytes between it and the CRC, here the 4 address bytes;
            // ReceiveSerial reads replies with the same rule. The address goes at 3 to 6 and the
            // CRC16 of bytes 0 to 6 at 7 and 8, 9 bytes in all.
            mTxBuff[2] = 0x04;
            byte[] lConvertedAdr = BitConverter.GetBytes(mCurrentAddress);
            Buffer.BlockCopy(lConvertedAdr, 0, mTxBuff, 3, lConvertedAdr.Length);

            //CRC
            ushort lCrc16 = CRC.CountCRC16(mTxBuff, 7);
            Byte[] lBytes = BitConverter.GetBytes(lCrc16);
            // The CRC goes in BitConverter byte order, low byte first on a little-endian machine.
            mTxBuff[7] = lBytes[0];
            mTxBuff[8] = lBytes[1];

            //nadajemy aż dostaniemy ACK
            mWaitingForAck = true;
            if (mAbort)
                return;
            // Each pass sends the frame and waits about 0.3 s. Without any erase-progress reply,
            // the pass where i reaches WAIT_FOR_BOOTLOADER_RETRY_NUM fails the upgrade instead of
            // sending.
            for (int i = 0; i <= SerialProt.WAIT_FOR_BOOTLOADER_RETRY_NUM; i++)
            {
                if (mAbort)
                    return;
                bool lReceivedProgress = CheckIfReceivedProgress();
                if (lReceivedProgress)
                {
                    // After this, the loop's i++ leaves i at 1, so each progress reply gives a
                    // fresh set of retries while the erase outlasts a single wait.
                    i = 0;
                    //podczas kasowania pamięci reset timera
                }

                if (i == SerialProt.WAIT_FOR_BOOTLOADER_RETRY_NUM)
                {
                    mAcceptProgress = false;
                    mWaitingForAck = false;
                    Failure();
                    return;
                }
                mSerial.SendPacket(mTxBuff, 9);
                //max 0,3 s -> fail (jak się wykasuje pamięc w 10 sekund to max ms na nowo każde potwierdzenie)
                int lResult = WaitForBootloaderAck();
                if (lResult == 0)
                {
                    mAcceptProgress = false;
                    return;
                }
                Log.AddToDebugLog("Enter programming mode failed: TIMEOUT");
                if (mAbort)
                    return;

            }
        }

        //wysłanie firmware'u dokładnie w ilości 128 B na raz
        private void SendPartOfFirmware()
        {
            // Full-page header: byte 2 is 0x85, 133 = 1 + 4 address bytes + 128 data bytes, and
            // byte 3 is 0x40, half of 128.
            SetBufferHeader();
            //dodanie adresu
            Byte[] lConvertedAdr = BitConverter.GetBytes(mCurrentAddress);
            Buffer.BlockCopy(lConvertedAdr, 0, mTxBuff, 4, lConvertedAdr.Length);

            //dodanie firmwaru z bufora źródłowego - przez 128 B 
            Buffer.BlockCopy(mFirmwareBuffer, mFirmwareBufferPos, mTxBuff, 8, SerialProt.PAGE_WRITE_SIZE);
            // The position advances before sending, so retries resend the same frame and never
            // take the next page early.
            mFirmwareBufferPos += SerialProt.PAGE_WRITE_SIZE;

            //obliczenie CRC
            ushort lCrc16 = CRC.CountCRC16(mTxBuff, 136);
            Byte[] lBytes = BitConverter.GetBytes(lCrc16);
            mTxBuff[136] = lBytes[0];
            mTxBuff[137] = lBytes[1];

            //nadajemy aż dostaniemy ACK
            mWaitingForAck = true;
            if (mAbort)
                return;
            // Up to WAIT_FOR_TIMEOUT_NB sends, each waiting about 0.75 s. The pass where i equals
            // the limit fails the upgrade and returns instead of sending.
            for (int i = 0; i <= SerialProt.WAIT_FOR_TIMEOUT_NB; i++)
            {
                if (mAbort)
                    return;
                if (i == SerialProt.WAIT_FOR_TIMEOUT_NB)
                {
                    mAbort = true;
                    mWaitingForAck = false;
                    Failure();
                    return;
                }
                mSerial.SendPacket(mTxBuff, 138);
                int lResult = WaitForAck();
                // Only an acknowledged page breaks out to the address step after the loop, which
                // moves the flash address on by one page.
                if (lResult == 0)
                    break;
                Log.AddToDebugLog("Send part of config failed: TIMEOUT at " + mCurrentAddress.ToString("X"));
            
                if (mAbort)
                    return;
            }
            //zlicznie adresów dla kolejnego pakietu
            mCurrentAddress += SerialProt.PAGE_WRITE_SIZE;
        }

        //wysłanie firmwaru niepodzielnego na ilość 128 B
        private void SendRestOfFirmware()
        {
            //ustawienia rest of firmware
            mTxBuff[2] = (Byte)(mRest + 5);
            // Bytes 0 and 1 keep COMMAND and PROGRAM_WORD from the last full page. Byte 2 is mRest
            // + 5 and byte 3 is half of mRest, rounded down. For mRest 104 these are 109 and 52,
            // with data at 8 to 111, CRC at 112 and 113, and 114 bytes sent.
            mTxBuff[3] = (Byte)(mRest / 2);
            Byte[] lConvertedAdr = BitConverter.GetBytes(mCurrentAddress);
            Buffer.BlockCopy(lConvertedAdr, 0, mTxBuff, 4, lConvertedAdr.Length);
            //wgranie tego co zostało
            Buffer.BlockCopy(mFirmwareBuffer, mFirmwareBufferPos, mTxBuff, 8, mRest);
            //crc16
            ushort lCrc16 = CRC.CountCRC16(mTxBuff, (uint)(mRest + 8));
            Byte[] lBytes = BitConverter.GetBytes(lCrc16);
            mTxBuff[mRest + 8] = lBytes[0];
            mTxBuff[mRest + 9] = lBytes[1];
            //nadajemy aż dostaniemy ACK
            mWaitingForAck = true;
            if (mAbort)
                return;
            for (int i = 0; i <= SerialProt.WAIT_FOR_TIMEOUT_NB; i++)
            {
                if (mAbort)
                    return;
                // On the last pass Failure runs and sets mAbort, and the check right after ends
                // the loop without sending.
                if (i == SerialProt.WAIT_FOR_TIMEOUT_NB)
                {
                    mAbort = true;
                    mWaitingForAck = false;
                    Failure();
                }
                if (mAbort)
                    return;
            
                Log.AddToDebugLog("Sending rest of firmware");
                mSerial.SendPacket(mTxBuff, mRest + 10);
                if (WaitForAck() == 0)
                    return;
                Log.AddToDebugLog("Sending rest of firmware failed: TIMEOUT");
            
            }
        }

        //wysłanie pakietu końca aktualizacji i obsługa progress baru
        private void SendUpgradeEnd()
        {
            mTxBuff[0] = SerialProt.PROTO_COMMAND;
            mTxBuff[1] = SerialProt.PROTO_PROGRAMMING_END;
            // Byte 2 is 0 because the end frame has no payload, only the CRC over bytes 0 to 2.
            mTxBuff[2] = 0x00;
            //crc16
            ushort lCrc16 = CRC.CountCRC16(mTxBuff, 3);
            Byte[] lBytes = BitConverter.GetBytes(lCrc16);
            mTxBuff[3] = lBytes[0];
            mTxBuff[4] = lBytes[1];
            mWaitingForAck = true;
            // Sent once without retries, so a single WaitForAck decides the result.
            mSerial.SendPacket(mTxBuff, 5);
            Log.AddToDebugLog("Sent upgrade end command");
            if (WaitForAck() == 0)
            {
                if(mProgressForm != null)
                     mProgressForm.SetFormText("Programowanie zakończone");
            }
            else
            {
                if(mProgressForm != null)
                    mProgressForm.SetFormText("Brak potwierdzenia zakończenia wymiany");
                if(mProgressForm != null)
                    mProgressForm.SetProgressBarColor(ProgressColor.YELLOW);
                Failure();
                return;
            }
            // Keeps the completion text visible for 2 seconds before the form closes.
            System.Threading.Thread.Sleep(2000);
            //wymiana zakończona: zamknięcie okna postępu nie jest już przerwaniem
            mAbort = true;
            if(mProgressForm != null)
                mProgressForm.CloseForm();
            mSerial.Stop();
        }

        //obsługa RX portu szeregowego
        //odbierz z portu szeregowego
        public void ReceiveSerial(object sender, SerialDataReceivedEventArgs e)
        {

            // Runs on the port's event thread, alongside DoUpgrade. It reads the bytes counted at
            // entry one at a time, and a frame may span several calls.
            SerialPort lSerialPort = sender as SerialPort;
            if ((lSerialPort != null) && (lSerialPort.BytesToRead > 0))
            {
                Int32 lBytesToRead = lSerialPort.BytesToRead;
                for (int i = 0; i < lBytesToRead; i++)
                {
                    byte lByte = 0;

                    try
                    {
                        lByte = (byte)lSerialPort.ReadByte();
                    }
                    catch (Exception ex)
                    {
                        Log.AddToDebugLog("FirmwareUpdate: SerialPort read exception: " + ex);
                        break;
                    }

                    // A frame starts only at a COMMAND or ACK byte while no frame is open; other
                    // bytes outside a frame are dropped.
                    if (((lByte == SerialProt.PROTO_COMMAND) || (lByte == SerialProt.PROTO_ACK))
                    && (!mRecStart))
                    {
                        //zaczęliśmy odbierać ramkę
                        mRecStart = true;
                        mByteCount = 1;
                        mRxBuff[0] = lByte;
                        continue;
                    }

                    //gdy odczyt wystartował należy zapisywać kolejne znaki
                    if (mRecStart)
                    {
                        //toczenie bufforem
                        mRxBuff[mByteCount % mRxBuff.Length] = lByte;
                        // Positions wrap modulo 30, so bytes past the 30th overwrite the start of
                        // mRxBuff. Such frames fail the length check once complete.
                        if (mByteCount > (mRxBuff.Length - 1))
                            Log.AddToDebugLog("Firmware update: RX buffer overrun by " + (mByteCount % mRxBuff.Length).ToString() + " bytes");
                        mByteCount++;

                        // The third byte is the length byte at index 2, and the total is 3 header
                        // bytes + length + 2 CRC bytes, so a length of 2 gives 7.
                        if (mByteCount == 3)
                            mByteToRec = (ushort)(mByteCount + lByte + 2);

                        // mByteToRec still holds the previous frame's length until the third byte
                        // arrives; needing more than 3 bytes ensures it has been updated.
                        if ((mByteCount >= mByteToRec) && (mByteCount > 3))
                        {
                            //wyczyszczenie
                            mRecStart = false;
                            // After a complete frame the port's input buffer is discarded, so
                            // bytes that followed it in the same burst are lost.
                            mByteCount = 0;

                            //wyrzucenie tego co z jakiegos powodu jeszcze zostalo (bez sensu, ale na sto procentow w buforze nie ma wiecej niz jedna ramka - lepiej sie upewnic)
                            lSerialPort.DiscardInBuffer();

                            //sprawdzamy crc ramki
                            if ((mByteToRec < 5) || (mByteToRec > 30))
                            {
                                Log.AddToDebugLog("Firmware update: RX frame len incorrect");
                            }
                            else
                                CheckMsg(mRxBuff);


                            //czyszczenie buffora
                            for (int j = 0; j < mRxBuff.Length; j++)
                            {
                                // Zeroing keeps old bytes from showing through in a shorter next
                                // frame.
                                mRxBuff[j] = 0; // czyzcimy cala ramke z danych
                            }
                            //bajty policzone w lBytesToRead zostały wyrzucone razem z buforem portu
                            break;

                        }
                    }
                }
            }
        }

        //sprawdzenie CRC i długości odebranej klatki
        private void CheckMsg(byte[] pMsg)
        {
            // The last two bytes hold the CRC in BitConverter byte order. For a 7-byte frame it is
            // read from 5 and 6 and checked against the CRC of bytes 0 to 4. A bad CRC is only
            // logged, so the sender times out and retries.
            ushort lRecCrc = BitConverter.ToUInt16(pMsg, mByteToRec - 2);
            if (lRecCrc != CRC.CountCRC16(pMsg, (uint)(mByteToRec - 2)))
            {
                Log.AddToDebugLog("Firmware serial: wrong reply CRC");
                return;
            }

            ParseMsg(pMsg);
        }
        //sprawdzenie czy zleciał progress
        private bool CheckIfReceivedProgress()
        {
            // Read-and-clear, so each progress reply resets the retry loop once.
            if (mReceivedProgress)
            {
                mReceivedProgress = false;
                return true;
            }
            else
            {
                return false;
            }
        }
        //sprawdzenie czy dostaliśmy spodziewane potwierdzenie progresu w trakcie kasowania
        private void ParseMsg(byte[] pMsg)
        {
            // Byte 0 is the frame type and, for ACK, byte 1 is the acknowledged command. Any of
            // the three programming acks clears mWaitingForAck whatever command is pending.
            byte cmd = pMsg[0];
            switch (cmd)
            {
                //to nas na razie nie interesuje
                case SerialProt.PROTO_COMMAND:
                    Log.AddToDebugLog("Firmware upgrade: Received unwanted CMD: PROTO_COMMAND");
                    break;

                case SerialProt.PROTO_ACK:
                    {
                        switch (pMsg[1])
                        {
                            case SerialProt.PROTO_PROGRAMMING_START:
                                Log.AddToDebugLog("Firmware upgrade: Received ACK PROTO_PROGRAMMING_START");
                                mWaitingForAck = false;
                                break;

                            case SerialProt.PROTO_PROGRAM_WORD:
                                Log.AddToDebugLog("Firmware upgrade: Received ACK PROTO_PROGRAM_WORD at addr " + mCurrentAddress.ToString("X"));
                                mWaitingForAck = false;
                                break;

                            case SerialProt.PROTO_PROGRAMMING_END:
                                Log.AddToDebugLog("Firmware upgrade: Received ACK PROTO_PROGRAMMING_END");
                                mWaitingForAck = false;
                                break;

                            case SerialProt.PROTO_FLASH_ERASE_PROGRESS:
                                Log.AddToDebugLog("Firmware upgrade: Received ACK PROTO_FLASH_ERASE_PROGRESS");
                                // Byte 3 sets the bar's maximum, and byte 4 is shown plus 1 as the
                                // current step.
                                if (mAcceptProgress)
                                {
                                    mReceivedProgress = true;
                                    if(mProgressForm != null)
                                         mProgressForm.SetFormMaxProgressVal(pMsg[3]);
                                    if(mProgressForm != null)
                                         mProgressForm.SetFormProgress(pMsg[4] + 1);
                                }
                                break;

                            default:
                                Log.AddToDebugLog("Firmware upgrade: Received UNKNOWN ACK");
                                break;
                        }
                        break;
                    }

                default:
                    Log.AddToDebugLog("Firmware upgrade: Received UNKNOWN CMD");
                    break;
            }
        }

        //przeszukanie ramki - wysłanie po kasowaniu pamięci
        private int WaitForBootloaderAck()
        {
            // Polls every 10 ms for 30 passes, about 0.3 s. Returns 0 as soon as ParseMsg clears
            // mWaitingForAck, and -1 on timeout.
            for (int i = 0; i < 30; i++)
            {
                //czekamy aż nam backup zdejmie mWaitingForAck
                if (!mWaitingForAck)
                    return 0;
                System.Threading.Thread.Sleep(10);
            }
            return -1;
        }
        //przeszukanie ramki 
        private int WaitForAck()
        {
            // Same polling with 75 passes, about 0.75 s.
            for (int i = 0; i < 30 + 45; i++)
            {
                //czekamy aż nam backup zdejmie mWaitingForAck
                if (!mWaitingForAck)
                    return 0;
                System.Threading.Thread.Sleep(10);
            }
            return -1;
        }

        private void SetBufferHeader()
        {
            mTxBuff[0] = SerialProt.PROTO_COMMAND;
            mTxBuff[1] = SerialProt.PROTO_PROGRAM_WORD;
            mTxBuff[2] = 0x85;
            mTxBuff[3] = 0x40;
        }

        //niepowodzenie
        private void Failure()
        {
            // Called from the sending methods on the worker thread. StopFirmwareUpgrade then shows
            // the failure text for 2 seconds, closes the form and reports -1 through Finish.
            if(mProgressForm != null)
                mProgressForm.SetProgressBarColor(ProgressColor.RED);
            mUpgradeResult = -1;
            mAbort = true;
            StopFirmwareUpgrade();
        }

        private void Finish()
        {
            // Sets mAbort so the worker stops and the form's close handler stays silent, then
            // passes mUpgradeResult to the main form on the calling thread.
            mAbort = true;
            mMainForm.FirmwareUpgradeFinished(mUpgradeResult);
        }

        private void AbortUpgrade(object sender, EventArgs e)
        {
            // Reports -1 at once, and the worker sees mAbort at its next check.
            mUpgradeResult = -1;
            Finish();
        }
        private void ProgressFormClose(object sender, FormClosingEventArgs e)
        {
            //zamknięcie po zakończeniu lub przerwaniu: wynik został już zgłoszony
            if (mAbort)
                return;
            // Closing the form while the upgrade is still running counts as an abort and reports
            // -1.
            mUpgradeResult = -1;
            Finish();
        }

        //zatrzymanie aktualizacji
        private void StopFirmwareUpgrade()
        {
            if(mProgressForm != null)
                mProgressForm.SetFormText("Programowanie zakończone niepowodzeniem");
            System.Threading.Thread.Sleep(2000);
            if(mProgressForm != null)
                mProgressForm.CloseForm();
            Finish();
        }

        /// <summary>
        /// Clears the whole 256-byte frame buffer at the start of each run.
        /// </summary>
        private void ZeroTxBuff()
        {
            for (int i = 0; i < mTxBuff.Length; i++)
            {
                mTxBuff[i] = 0;
            }
        }
    }
}
