/*
 * Runs the command and reply exchange with a device over a serial port on two background threads
 * started by the constructor. The sender thread takes command bytes queued by AddToQueue and
 * passes them to SendMsg, but only while mAllowNext is true. SendMsg builds and sends a frame,
 * starts a reply timer and sets mRequestPending. The receiver thread decodes each frame that
 * arrives in the receive queue in GetMessage, or the timer fires Timeout or TimeoutNoNotify;
 * either path clears the pending flag and reopens mAllowNext, so commands go out one at a time.
 * Multi-module reads and writes are steered by a ConfigProcessManager, which queues the next step
 * through SendNext, ReadNext and the like and learns results through ReplyOK, ReplyFailed,
 * Complete and EndWithError. Stop ends both threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Text;

namespace ModbusConfigurator
{
    /// <summary>
    /// Class that: 
    /// Serializes and deserializes data, 
    /// Contains functions to send and read 
    /// </summary>
    public class Configurator
    {
        /// <summary>
        /// Reply command byte for a ping. It is a const so it can serve as a case label in
        /// GetMessage's switch.
        /// </summary>
        private const byte PING_ANS = (byte)CMD.PONG;

        /// <summary>
        /// Replaced by a new MMTimer for every request that awaits a reply, and stopped by a reply,
        /// by a timeout callback or by ConfigComplete.
        /// </summary>
        private MMTimer TimeoutTimer;
        private ModbusConfigurator mMainForm;
        private Serial mSerial;

        /// <summary>
        /// Set when a normal reply is decoded. The timeout callbacks read and clear it, and Timeout
        /// shows a failure only when it is false.
        /// </summary>
        private bool mAnswerReceived = false;
        /// <summary>
        /// True from the start of a reply timer until a reply or timeout arrives. SendMsg refuses
        /// to send while it is set.
        /// </summary>
        private bool mRequestPending = false;

        /// <summary>
        /// Loop flags for the receiver and sender threads. Both are set before their thread starts
        /// and cleared by Stop.
        /// </summary>
        bool DoChecking;
        bool DoSending;

        /// <summary>
        /// Measures how long a reply or timeout took, for the debug log.
        /// </summary>
        Stopwatch mStopWatch = new Stopwatch();

        /// <summary>
        /// Reusable outgoing frame objects whose fields are overwritten before each send.
        /// mPingFrame and mHashFrame are also replaced by decoded replies.
        /// </summary>
        Frames.CommunicationFrame mCommFrame = new Frames.CommunicationFrame();
        Frames.PingFrame mPingFrame = new Frames.PingFrame();
        Frames.DeviceStructSerialFrame mDeviceStructSerialFrame = new Frames.DeviceStructSerialFrame();
        Frames.SetBaudrateFrame mSetBaudrateFrame = new Frames.SetBaudrateFrame();
        Frames.HashFrame mHashFrame = new Frames.HashFrame();

        /// <summary>
        /// Both queues are wrapped with Queue.Synchronized because they are used from the caller's
        /// thread, the two worker threads and the serial object.
        /// </summary>
        private Queue mRecvMsgQueue;
        private Queue mSendMsgQueue;

        /// <summary>
        /// Gate for the sender thread. SendMsg closes it, and it reopens when no reply is awaited,
        /// when a reply arrives, on timeout, or when a process completes.
        /// </summary>
        private bool mAllowNext = true;

        /// <summary>
        /// Result of the last Serial construction. Nonzero makes SendMsg fail, and -2 additionally
        /// shows the port-busy message.
        /// </summary>
        public int mSerialInitializationResult = 0;

        private Thread mMessageReceiver;
        private Thread mMessageSender;

        private ConfigProcessManager mConfigProcessMgr;

        /// <summary>
        /// Index into the main form's device views for writes. It starts at 0 and is raised by
        /// SendNext and ReadNext. During a read, a value of 0 marks the first reply.
        /// </summary>
        public byte mCurrentModuleNo = 0;
        /// <summary>
        /// Zero-based counter: an outgoing write frame carries it plus one as the device number,
        /// and a write acknowledgement compares it plus one with mNumberOfActiveDevices.
        /// </summary>
        public byte mModuleCounter = 0;
        public byte mNumberOfActiveDevices = 0;

        private ushort mEEPROMSize;      

        //firmware
        private string mFirmwareVer = "niedostępne";
        private string mHardwareVer = "niedostępne";
        
        /// <summary>
        /// Cleared when RESET_CMD is sent and set when RESET_CMD_ANS arrives. mReceivedFirmwareVer
        /// does the same for PING and PONG.
        /// </summary>
        public bool mResetAckReceived = false;
        public bool mReceivedFirmwareVer = false;

        /// <summary>
        /// Baud rate sent by SET_BAUDRATE, stored into ComSettings after sending, and compared with
        /// the rate echoed in the reply.
        /// </summary>
        public int mBaudrateToSet;

        /// <summary>
        /// Filled by the caller before SET_MODBUS_PARAMETERS is queued, and overwritten by either
        /// Modbus parameter reply before being passed to the form.
        /// </summary>
        public Frames.ModbusParamsFrame mModbusParamsFrame = new Frames.ModbusParamsFrame();

        /// <summary>
        /// mHash is sent by SET_CONFIG_HASH, mRecvHash holds the value from GET_CONFIG_HASH_ANS,
        /// and mReceivedHash is cleared on each hash send and set on its reply.
        /// </summary>
        public ushort mHash;
        public ushort mRecvHash=0;
        public bool mReceivedHash = false;

        /// <summary>
        /// Per-device bookkeeping for a configuration read. Both arrays are sized from the device
        /// count in the first reply and indexed by device number minus one.
        /// </summary>
        bool[]                           mReceivedConfigPart;
        Frames.DeviceStructSerialFrame[] mConfigParts;

        /// <summary>
        /// Sets up the queues before the threads start, because both threads read the queues
        /// immediately.
        /// </summary>
        public Configurator(ModbusConfigurator pMainForm)
        {
            DoChecking = true;

            // The baud rate to set starts as the current port rate, so a SET_BAUDRATE without a
            // new value keeps the rate unchanged.
            mBaudrateToSet = ComSettings.mBaudrate;
            mMainForm = pMainForm;

            mRecvMsgQueue = Queue.Synchronized(new Queue());
            Log.AddToDebugLog("mRecvMsgQueue created");
            
            mSendMsgQueue = Queue.Synchronized(new Queue());
            Log.AddToDebugLog("mSendMsgQueue created");

            // The receiver thread polls mRecvMsgQueue and runs GetMessage for each frame it finds.
            mMessageReceiver = new Thread(CheckForMessages);
            mMessageReceiver.Start();
            Log.AddToDebugLog("mMessageReceiver created and started");

            DoSending = true;
            // The sender thread polls mSendMsgQueue and calls SendMsg for each command while
            // mAllowNext is true.
            mMessageSender = new Thread(SendQueuedMessages);
            mMessageSender.Start();
            Log.AddToDebugLog("mMessageSender created and started");
        }

        /// <summary>
        /// Starts process of sending configuration
        /// </summary>
        public void SendConfiguration()
        {

            // A second call while a process is running is ignored. The field is cleared by
            // ConfigComplete, ConfigError and some failure paths.
            if (mConfigProcessMgr == null)
            {
                // Resets the exchange flags and module counters so that a new process starts at
                // module 0 with the gate open.
                mRequestPending = false;
                mAllowNext = true;
                mAnswerReceived = false;
                mCurrentModuleNo = 0;
                mModuleCounter = 0;
                // The manager records WRITE, which ConfigComplete, ConfigError, SendMsg and
                // Timeout read to choose between transmit and receive messages.
                mConfigProcessMgr = new ConfigProcessManager(this, ConfigAction.WRITE);
                mMainForm.SetStatusBar("Zapis konfiguracji w toku", StatusDisplayImg.WORKING_NO_SHADOW, true);
            }
        }
        /// <summary>
        /// Starts process of reading configuration
        /// </summary>
        public void ReadConfiguration()
        {
            if (mConfigProcessMgr == null)
            {
                mRequestPending = false;
                mAllowNext = true;
                mAnswerReceived = false;
                mCurrentModuleNo = 0;
                mModuleCounter = 0;
                mConfigProcessMgr = new ConfigProcessManager(this, ConfigAction.READ);
                mMainForm.SetStatusBar("Odczyt konfiguracji w toku", StatusDisplayImg.WORKING_NO_SHADOW, true);
            }
        }

        /// <summary>
        /// Add command to send next module config to queue
        /// </summary>
        public void SendNext()
        {
            // The index is raised before queueing, so SendMsg reads the next device view.
            // mModuleCounter is not changed here.
            mCurrentModuleNo++;
            AddToQueue(Frames.WRITE_MODULE_CONFIGURATION);
        }

        /// <summary>
        /// Add command to send actual module config to queue
        /// </summary>
        public void SendActual()
        {
            AddToQueue(Frames.WRITE_MODULE_CONFIGURATION);
        }
        
        /// <summary>
        /// Add command to read next module config to queue
        /// </summary>
        public void ReadNext()
        {
            mCurrentModuleNo++;
            // Module numbers above MAX_DEVICES end the process with an error. The command is still
            // queued, but the read cases in SendMsg send nothing when the manager is null, so the
            // gate simply reopens.
            if (mCurrentModuleNo > ModbusConfigurator.MAX_DEVICES)
            {
                Log.AddToDebugLog("ConfigReader: tried to read more devices than supported: "+ mCurrentModuleNo+"/"+ModbusConfigurator.MAX_DEVICES);
                mConfigProcessMgr.EndWithError();
                mConfigProcessMgr = null;
            }
            // An ANS_OK acknowledges the part just received and asks the device for the next one.
            AddToQueue(Frames.READ_MODULE_CONFIGURATION_ANS_OK);
        }

        /// <summary>
        /// Add command to read first module config to queue
        /// </summary>
        public void ReadFirst()
        {
            AddToQueue(Frames.READ_MODULE_CONFIGURATION);
        }

        /// <summary>
        /// Add command to read actual module config to queue
        /// </summary>
        public void ReadActual()
        {
            // Queues the negative acknowledgement, which SendMsg logs as a request of the last
            // module config.
            AddToQueue(Frames.READ_MODULE_CONFIGURATION_ANS_NOK);           
        }

        /// <summary>
        /// Add command to read next module config to queue (ack was sent)
        /// </summary>
        public void ReadOK()
        {
            AddToQueue(Frames.READ_MODULE_CONFIGURATION_ANS_OK);
        }

        /// <summary>
        /// Add command to end config process
        /// </summary>
        public void ConfigComplete()
        {
            // Reopens the gate and stops the reply timer so that queued commands can go and no
            // late timeout reports a failure.
            Log.AddToDebugLog("Stopping TimeoutTimer");
            mAllowNext = true;
            mRequestPending = false;
            TimeoutTimer.Stop();

            // Picks the success message from the action the manager was created with.
            if (mConfigProcessMgr.mAction == ConfigAction.WRITE)
            {
                    mMainForm.ShowTransmitOk();
            }

            else if (mConfigProcessMgr.mAction == ConfigAction.READ)
            {
                    mMainForm.ShowReceiveOk();
            }
            // Clearing the manager lets SendConfiguration or ReadConfiguration start a new
            // process.
            mConfigProcessMgr = null;
        }
        /// <summary>
        /// Add command to terminate config process
        /// </summary>
        public void ConfigError()
        {
            // Drops pending commands and unprocessed replies so that nothing from the failed
            // process is sent or decoded afterwards.
            mSendMsgQueue.Clear();
            mRecvMsgQueue.Clear();

            if (mConfigProcessMgr.mAction == ConfigAction.WRITE)
            {
                mMainForm.ShowTransmitFailure();
            }
            else if (mConfigProcessMgr.mAction == ConfigAction.READ)
            {
                mMainForm.ShowReceiveFailure();
            }
            mConfigProcessMgr = null;
        }

        /// <summary>
        /// stops serial communication and kills threads
        /// </summary>
        public void Stop()
		{
            // The receiver flag is cleared and the port stopped before joining, so the receiver
            // loop can observe the flag and exit. The sender is stopped second.
            DoChecking = false; 
            if (mSerial!=null)
                mSerial.Stop();

            if (mMessageReceiver != null)
                mMessageReceiver.Join();

            DoSending = false;
            if (mMessageSender != null)
                mMessageSender.Join();
				
		}

        /// <summary>
        /// Opens serial port, creates appropriate msg basing on cmd and sends it
        /// </summary>
        /// <param name="pCmd">command to send</param>
        public int SendMsg(byte pCmd)
        {
            // Closes the gate first so the sender thread does not dequeue another command while
            // this one is being handled.
            mAllowNext = false;
            int sendMsgResult=0;

            // Returns -1 without sending while a reply is awaited. SendQueuedMessages treats any
            // nonzero result as a failure of the running process.
            if (mRequestPending == true)
            {
                return -1;
            }            

            // Reuses an open port or builds a new Serial, and records its result in
            // mSerialInitializationResult, which is checked next.
            OpenSerialPort();

            // Port failure: shows a receive or transmit failure depending on the action, or a
            // transmit failure when no process runs.
            if (mSerialInitializationResult !=0)
            {
                if(mConfigProcessMgr!=null)
                {
                    if(mConfigProcessMgr.mAction==ConfigAction.READ)
                    {
                        mMainForm.ShowReceiveFailure();
                    }
                    else if (mConfigProcessMgr.mAction==ConfigAction.WRITE)
                    {
                        mMainForm.ShowTransmitFailure();
                    }
                }
                else
                {
                     mMainForm.ShowTransmitFailure();
                }

                if (mSerialInitializationResult==-2)
                {
                    // Invoke runs the message box on the form's UI thread, because this code runs
                    // on the sender thread.
                    mMainForm.Invoke(new Action(() => MessageBox.Show("Port COM zajęty lub nie istnieje", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                }
                Log.AddToDebugLog("Serial port init error");
                mAllowNext = true;
                // Empties the send queue so commands do not retry one after another on a broken
                // port, then reports -2 to the sender loop.
                mSendMsgQueue.Clear();
                return -2;
            }

            // Defaults used when a case sends nothing: the log then shows UNKNOWN_MSG and
            // sendMsgResult stays 0.
            String      lConfigMsg = "UNKNOWN_MSG";
            byte[]      lSendMsg = new byte[1];
            switch (pCmd)
            {
                // Ping, reset, baud rate and hash commands use the timer variant that shows no
                // failure message on timeout.
                case Frames.PING: //ping request
                    mPingFrame.mCmd = Frames.PING;
                    mReceivedFirmwareVer = false;
                    lSendMsg = GenerateHdlcFrame(mPingFrame);
                    sendMsgResult = mSerial.SendPacket(lSendMsg);
                    lConfigMsg = "PING";
                    StartResponseTimerNoNotify();
                    break;

                // A write needs a running process and the device views. The frame carries the
                // current module's config, its one-based number and the active device count; for
                // example, mModuleCounter 0 and 3 devices send device 1 of 3.
                case Frames.WRITE_MODULE_CONFIGURATION: //write module config
                    if (mConfigProcessMgr != null && mMainForm.mDeviceView != null)
                    {
                        mNumberOfActiveDevices = mMainForm.GetNumberOfDevices();
                        // With zero devices nothing is sent and no timer starts, so the check
                        // after the switch reopens the gate.
                        if (mNumberOfActiveDevices > 0)
                        {
                            if (mMainForm.mDeviceView[mCurrentModuleNo] != null)
                            {
                                mMainForm.mDeviceView[mCurrentModuleNo].GetConfigStruct(out mDeviceStructSerialFrame.mDeviceConfig);
                                
                                mDeviceStructSerialFrame.mCmd = Frames.WRITE_MODULE_CONFIGURATION;
                                mDeviceStructSerialFrame.mCurrentDeviceNo = (byte)(mModuleCounter + 1);
                                mDeviceStructSerialFrame.mNumberOfDevices = mNumberOfActiveDevices;

                                lSendMsg = GenerateHdlcFrame(mDeviceStructSerialFrame);
                                sendMsgResult = mSerial.SendPacket(lSendMsg);
                                StartResponseTimer();
                                Log.AddToDebugLog("Configurator: sent " + (mModuleCounter + 1) + " module config");
                            }
                            else
                            {
                                // A missing device view reopens the gate and lets the manager
                                // decide how to go on.
                                mAllowNext = true;
                                mConfigProcessMgr.DeviceNull();
                            }
                        }
                        else
                        {
                            Log.AddToDebugLog("Configurator: Cannot send config: number of devices is 0");
                        }
                    }

                    lConfigMsg = "WRITE_MODULE_CONFIGURATION";
                    break;

                // First read request. The three read cases send only the command byte and do
                // nothing without a running process.
                case Frames.READ_MODULE_CONFIGURATION: // read first module
                    if (mConfigProcessMgr != null)
                    {
                        mCommFrame.mCmd =  Frames.READ_MODULE_CONFIGURATION;
                        lSendMsg = GenerateHdlcFrame(mCommFrame);
                        sendMsgResult = mSerial.SendPacket(lSendMsg);
                        Log.AddToDebugLog("Configurator: request of first module config sent");
                        lConfigMsg = "READ_MODULE_CONFIGURATION";
                        StartResponseTimer();
                    }
                    break;

                case Frames.READ_MODULE_CONFIGURATION_ANS_OK: //request od ack (not finished yet
                    if (mConfigProcessMgr != null)
                    {
                        mCommFrame.mCmd  = Frames.READ_MODULE_CONFIGURATION_ANS_OK;
                        lSendMsg = GenerateHdlcFrame(mCommFrame);
                        sendMsgResult = mSerial.SendPacket(lSendMsg);
                        Log.AddToDebugLog("Configurator: request of next module config sent");
                        lConfigMsg = "READ_MODULE_CONFIGURATION_ANS_OK";
                        StartResponseTimer();
                    }
                    break;

                case Frames.READ_MODULE_CONFIGURATION_ANS_NOK: //request od nack (not finished yet
                    if( mConfigProcessMgr != null )
                    {
                        mCommFrame.mCmd = Frames.READ_MODULE_CONFIGURATION_ANS_NOK;
                        lSendMsg = GenerateHdlcFrame(mCommFrame);
                        sendMsgResult = mSerial.SendPacket(lSendMsg);
                        Log.AddToDebugLog("Configurator: request of last module config sent");
                        lConfigMsg = "READ_MODULE_CONFIGURATION_ANS_NOK";
                        StartResponseTimer();
                    }
                    break;

                case Frames.RESET_CMD: //send reset command
                    mCommFrame.mCmd = Frames.RESET_CMD;
                    lSendMsg = GenerateHdlcFrame(mCommFrame);
                    sendMsgResult = mSerial.SendPacket(lSendMsg);
                    lConfigMsg = "RESET_CMD";
                    mResetAckReceived = false;
                    StartResponseTimerNoNotify();
                    break;

                // The frame is sent at the old rate. After 30 ms the new rate is stored in
                // ComSettings and the port is closed and reopened, so the reply is read at the new
                // rate.
                case Frames.SET_BAUDRATE: //send baudrate command
                    mSetBaudrateFrame.mCmd = Frames.SET_BAUDRATE;
                    mSetBaudrateFrame.mBaudRate = mBaudrateToSet;
                    lSendMsg = GenerateHdlcFrame(mSetBaudrateFrame);
                    sendMsgResult = mSerial.SendPacket(lSendMsg);
                    lConfigMsg = "SET_BAUDRATE";
                    StartResponseTimerNoNotify();
                    System.Threading.Thread.Sleep(30);
                    ComSettings.mBaudrate = mBaudrateToSet;
                    CloseSerialPort();
                    OpenSerialPort();
                    break;

                    case Frames.SET_CONFIG_HASH: //send config hash
                    mHashFrame.mCmd = Frames.SET_CONFIG_HASH;
                    // Sends the hash the caller put in mHash. GET_CONFIG_HASH below sends a zero
                    // hash and waits for the device's value.
                    mHashFrame.mHash = mHash;

                    lSendMsg = GenerateHdlcFrame(mHashFrame);
                    sendMsgResult = mSerial.SendPacket(lSendMsg);
                    lConfigMsg = "SET_CONFIG_HASH";
                    StartResponseTimerNoNotify();
                    mReceivedHash = false;
                    break;

                case Frames.GET_CONFIG_HASH: //request config hash
                    mHashFrame.mCmd = Frames.GET_CONFIG_HASH;
                    mHashFrame.mHash = 0;

                    lSendMsg = GenerateHdlcFrame(mHashFrame);
                    sendMsgResult = mSerial.SendPacket(lSendMsg);
                    lConfigMsg = "GET_CONFIG_HASH";
                    StartResponseTimerNoNotify();
                    mReceivedHash = false;
                    break;

                // Sends mModbusParamsFrame as the caller left it. The reply comes back through
                // GetMessage to the form.
                case Frames.SET_MODBUS_PARAMETERS:
                    mModbusParamsFrame.mCmd = Frames.SET_MODBUS_PARAMETERS;
                    lSendMsg = GenerateHdlcFrame(mModbusParamsFrame);
                    sendMsgResult = mSerial.SendPacket(lSendMsg);
                    lConfigMsg = "SET_MODBUS_PARAMETERS";
                    StartResponseTimer();
                    break;

                case Frames.GET_MODBUS_PARAMETERS:
                    mCommFrame.mCmd = Frames.GET_MODBUS_PARAMETERS; ;
                    lSendMsg = GenerateHdlcFrame(mCommFrame);
                    sendMsgResult = mSerial.SendPacket(lSendMsg);
                    lConfigMsg = "GET_MODBUS_PARAMETERS";
                    StartResponseTimer();
                    break;

                default:
                    // Unknown commands send nothing, so no timer starts and the gate reopens
                    // below.
                    Log.AddToDebugLog("Can't send: undefined cmd");
                    break;
            }

            //nothing sent and no reply awaited: let the next queued command go
            if (!mRequestPending)
            {
                // Each case that started a timer set mRequestPending. Any other path must reopen
                // the gate here, or the sender thread would stall.
                mAllowNext = true;
            }

            // A negative send result ends the process with an error. The method still returns 0,
            // so the sender loop does not end the process a second time.
            if(sendMsgResult<0 && mConfigProcessMgr!=null)
            {
                mConfigProcessMgr.EndWithError();
            }
            Log.AddToDebugLog("Sent msg from queue: "+ lConfigMsg);
            return 0;
        }

        /// <summary>
        /// Adds command to queue
        /// </summary>
        /// <param name="pCmd">command to send</param>
		public void AddToQueue(byte pCmd)
		{
			// Commands are boxed bytes sent in FIFO order by the sender thread, one at a time as
			// the gate allows.
			mSendMsgQueue.Enqueue(pCmd);
		}

        /// <summary>
        /// Returns serial class reference
        /// </summary>
		public Serial GetSerial()
		{
			return mSerial;
		}
        /// <summary>
        /// Starts timeout timer, starts watch, sets flag that request is pending
        /// </summary>		
        private void StartResponseTimer()
        {
            // A new timer per request: after ComSettings.mReplyTimeout it calls Timeout, which may
            // show a failure message. The stopwatch restarts for the latency log.
            TimeoutTimer = new MMTimer(ComSettings.mReplyTimeout, Timeout);
            TimeoutTimer.Start();
            mStopWatch.Reset();
            mStopWatch.Start();
            mRequestPending = true;
        }
        /// <summary>
        /// Starts timeout timer, starts watch, sets flag that request is pending, does not show msgbox
        /// </summary>		
        private void StartResponseTimerNoNotify()
        {
            // Same as StartResponseTimer, but the timer calls TimeoutNoNotify, which shows no
            // message.
            TimeoutTimer = new MMTimer(ComSettings.mReplyTimeout, TimeoutNoNotify);
            TimeoutTimer.Start();
            mStopWatch.Reset();
            mStopWatch.Start();
            mRequestPending = true;
        }

        /// <summary>
        /// Opens serial port
        /// </summary>
		private int OpenSerialPort()
		{
			// Builds a Serial when none exists, or when its port exists but is closed. The new
			// Serial gets the same receive queue that CheckForMessages drains.
			if(mSerial == null)
			{
				mSerial = new Serial(mMainForm.GetCurrentPortNumber(), ComSettings.mBaudrate, ComSettings.mDataBits, out mSerialInitializationResult, mRecvMsgQueue, mMainForm);
                return mSerialInitializationResult;
			}
			else
			{
				if (mSerial.CommPort != null && !mSerial.CommPort.IsOpen)
				{
					mSerial = new Serial(mMainForm.GetCurrentPortNumber(), ComSettings.mBaudrate, ComSettings.mDataBits, out mSerialInitializationResult, mRecvMsgQueue, mMainForm);
                    return mSerialInitializationResult;
				}
			}
            // An already open port returns 0 and leaves mSerialInitializationResult as the last
            // construction set it.
            return 0;
		}
        /// <summary>
        /// Closes serial port
        /// </summary>
        private void CloseSerialPort()
        {
            // Used after replies, on timeouts and around a baud change. The next SendMsg reopens
            // the port through OpenSerialPort.
            mSerial.Stop();
        }

        /// <summary>
        /// Returns ping info
        /// </summary>
        public Structures.Ping GetPingInfo()
        {
            // Holds the device info from the last PONG, because GetMessage replaces mPingFrame
            // with the decoded reply.
            return mPingFrame.mPing;
        }

        /// <summary>
        /// Encodes HDLC frame: optionally fills the start part and end byte, calculates and appends CRC, makes byte stuffing
        /// </summary>
        /// <param name="pObject">object to serialize and encode in frame</param>
        /// <returns>valid looking HDLC frame</returns>
        private byte[] GenerateHdlcFrame(object pObject)
        {
            // Serializes the frame object to bytes, then wraps them with delimiters, length, CRC
            // and escaping through HDLC.EncodeFrame.
            return HDLC.EncodeFrame(Serializer.GetBytes(pObject));
        }

        /// <summary>
        /// gets message from DAM and decodes it
        /// </summary>
        /// <param name="pMessage">message to decode</param>   
        private void GetMessage(byte[] pMessage)
        {
            #region 8xCmd
            // Eight START_SEQ bytes are handled as an abort from the device. The request ends and
            // any process fails, and mAnswerReceived stays false.
            if(pMessage.Length==8)
            {
                if ( (pMessage[0]==HDLC.START_SEQ)&&
                     (pMessage[1]==HDLC.START_SEQ)&&
                     (pMessage[2]==HDLC.START_SEQ)&&
                     (pMessage[3]==HDLC.START_SEQ)&&
                     (pMessage[4]==HDLC.START_SEQ)&&
                     (pMessage[5]==HDLC.START_SEQ)&&
                     (pMessage[6]==HDLC.START_SEQ)&&
                     (pMessage[7]==HDLC.START_SEQ) )
                {
                    mRequestPending = false;
                    mAnswerReceived = false;
                    mAllowNext = true;
                    TimeoutTimer.Stop();
                    if (mConfigProcessMgr != null)
                    {
                        mConfigProcessMgr.EndWithError();
                    }
                    return;
                }
            }
            #endregion 8xCmd
            // Any other frame counts as the reply to the pending request: the timer stops, the
            // port is stopped, and the gate reopens before the content is checked.
            mRequestPending = false;
            mAnswerReceived = true;
            mStopWatch.Stop();
            Log.AddToDebugLog("Reply received after: " + mStopWatch.ElapsedMilliseconds + " ms");
            TimeoutTimer.Stop();
            mSerial.Stop();
            mAllowNext = true;

            // Six bytes are needed for the two delimiters, the two-byte length and the two-byte
            // CRC, even with an empty payload.
            if (pMessage.Length < 6)
            {
                Log.AddToDebugLog("Received answer but message is too short: " + pMessage.Length);
                if(mConfigProcessMgr != null)
                    mConfigProcessMgr.ReplyFailed();
                else
                    mMainForm.ShowTransmitFailure();
            }
            else
            {
                /*first empty frame: remove start and end bytes*/
                byte[] emptyFrame = HDLC.EmptyFrame(pMessage);

                /*second decode frame - CRC x00 x7E x7D workaround */
                byte[] frameOut;
                // EmptyFrame strips the delimiters and DecodeFrame removes escaping. Only the
                // first validFrameLen decoded bytes are copied on.
                ushort validFrameLen = HDLC.DecodeFrame(emptyFrame, out frameOut);
                byte[] validFrame = new byte[validFrameLen];
                System.Buffer.BlockCopy(frameOut, 0, validFrame, 0, validFrameLen);


                // Unescaped layout: a little-endian length, the payload, then a little-endian
                // CRC16 over everything before it. For example, a 3-byte payload gives 7 bytes,
                // length 3, 7 - 4 = 3 matches, and the CRC sits at indexes 5 and 6.
                ushort lLen = (ushort)(validFrame[0] | (validFrame[1] << 8));
                ushort lFrameCRC = CRC.CountCRC16(validFrame, (uint)(validFrame.Length - 2));
                
                if ((validFrame.Length - 4) != lLen)
                {
                    Log.AddToDebugLog("Received answer but len in msg = " + lLen + ", and len of received frame = " + pMessage.Length);
                    if(mConfigProcessMgr!=null)
                        mConfigProcessMgr.ReplyFailed();
                    return;
                }
                else
                {
                    ushort lRecvCRC;

                    ushort lRecvCRCLow = validFrame[lLen + 2];
                    ushort lRecvCRCHigh = validFrame[lLen + 3];
                    
                    // Rebuilds the received CRC as low byte plus high byte shifted left by 8, the
                    // same order EncodeFrame writes.
                    lRecvCRCHigh = (ushort)((lRecvCRCHigh << 8) & 0xff00);
                    lRecvCRC = (ushort)(lRecvCRCHigh + lRecvCRCLow);
                    
                    if (lFrameCRC != lRecvCRC)
                    {
                        // The CRC error box is shown through Invoke on the UI thread, and the
                        // running process is told the reply failed.
                        mMainForm.Invoke(new Action(() => MessageBox.Show("Błąd CRC", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error)));
                        if(mConfigProcessMgr!=null)
                            mConfigProcessMgr.ReplyFailed();
                        return;
                    }

                    // The payload without the length and CRC. Its first byte is the reply command
                    // that selects the case below.
                    byte[] correctMsg = new byte[lLen];
                    System.Buffer.BlockCopy(validFrame, 2, correctMsg, 0, lLen);

                    string replyName = "";
                    if (correctMsg.Length > 0)
                    {
                        switch (correctMsg[0])
                        {
                            case PING_ANS:
                                mReceivedFirmwareVer = true;
                                // Keeps the whole decoded pong for GetPingInfo. The version
                                // strings have their NUL padding removed before being shown.
                                Frames.PingFrame pingFrame = (Frames.PingFrame)Deserializer.GetStruct<Frames.PingFrame>(correctMsg);
                                mPingFrame = pingFrame;
                                mFirmwareVer = Encoding.ASCII.GetString(pingFrame.mPing.mFirmwareVersion);
                                mHardwareVer = Encoding.ASCII.GetString(pingFrame.mPing.mHardwareVersion);
                                mEEPROMSize  = pingFrame.mPing.mEEPROMSize;
                                String firmwareVer = mFirmwareVer.Replace("\0", "");
                                String hardwareVer = mHardwareVer.Replace("\0", "");
                                mMainForm.ShowDeviceInfo(firmwareVer, hardwareVer, mEEPROMSize);
                                replyName = "PONG";
                                break;

                            case Frames.WRITE_MODULE_CONFIGURATION_ANS_OK:
                                if (mConfigProcessMgr != null)
                                {
                                    // The last acknowledgement completes the write; otherwise the
                                    // manager goes on. For example, with 3 devices, mModuleCounter
                                    // 2 gives 3 and completes.
                                    if ((mModuleCounter + 1) == mNumberOfActiveDevices)
                                    {
                                        mConfigProcessMgr.Complete();
                                    }
                                    else
                                    {
                                        mConfigProcessMgr.ReplyOK();
                                    }
                                }
                                replyName = "WRITE_MODULE_CONFIGURATION_ANS_OK";
                                break;

                            case Frames.WRITE_MODULE_CONFIGURATION_ANS_NOK:
                                if (mConfigProcessMgr != null)
                                {
                                    mConfigProcessMgr.ReplyFailed();
                                }
                                replyName = "WRITE_MODULE_CONFIGURATION_ANS_NOK";
                                break;

                            case Frames.READ_MODULE_CONFIGURATION_ANS:
                                replyName = "READ_MODULE_CONFIGURATION_ANS";
                                if (mConfigProcessMgr != null)
                                {
                                    Frames.DeviceStructSerialFrame receivedConfig = (Frames.DeviceStructSerialFrame)Deserializer.GetStruct<Frames.DeviceStructSerialFrame>(correctMsg);

                                    // On the first reply, the arrays are sized from the device
                                    // count the device reports. A count above MAX_DEVICES is only
                                    // logged, not refused.
                                    if(mCurrentModuleNo==0) //for the first message
                                    {
                                        if (receivedConfig.mNumberOfDevices > ModbusConfigurator.MAX_DEVICES)
                                        {
                                            Log.AddToDebugLog("DAM has more devices than ModbusConfigurator can support. Received NumOfDevs = " + receivedConfig.mNumberOfDevices + ", MAX_DEVICES = " + ModbusConfigurator.MAX_DEVICES);
                                        }
                                        mReceivedConfigPart     = new bool[receivedConfig.mNumberOfDevices];
                                        mConfigParts            = new Frames.DeviceStructSerialFrame[receivedConfig.mNumberOfDevices];
                                        if (receivedConfig.mCurrentDeviceNo != 1)
                                        {
                                            Log.AddToDebugLog("Received first part of config, but device no != 1" );
                                        }
                                    }

                                    // The reported one-based device number indexes the arrays. A
                                    // number of 0 or above the count throws, and the catch fails
                                    // the reply instead of crashing the receiver thread.
                                    try
                                    {
                                        mReceivedConfigPart[receivedConfig.mCurrentDeviceNo - 1] = true;
                                        mConfigParts[receivedConfig.mCurrentDeviceNo - 1] = receivedConfig;
                                    }
                                    catch
                                    {
                                        Log.AddToDebugLog("mCurrentDeviceNo out of range!");
                                        mConfigProcessMgr.ReplyFailed();
                                        break;
                                    }

                                    // The part whose number equals the count ends the read, but
                                    // only if every earlier part arrived; otherwise the process
                                    // ends with an error.
                                    if (receivedConfig.mCurrentDeviceNo == receivedConfig.mNumberOfDevices )
                                    {
                                        if (CheckIfReceivedAll() == true)
                                        {
                                            Log.AddToDebugLog("Received answer: " + replyName + " , config complete");
                                            // After the final acknowledgement, a 500 ms pause
                                            // precedes completion. The project is then built from
                                            // the parts, and the early return skips the common log
                                            // line.
                                            mConfigProcessMgr.ReplyFinish();
                                            System.Threading.Thread.Sleep(500);
                                            mConfigProcessMgr.Complete();
                                            ProjectManager.CreateProject(mConfigParts);
                                            return;
                                        }
                                        else
                                        {
                                            Log.AddToDebugLog("Received last part but at least one part of config is missing");
                                            mConfigProcessMgr.EndWithError();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        mConfigProcessMgr.ReplyOK();
                                    }
                                }
                                break;

                            case Frames.RESET_CMD_ANS:
                                replyName = "RESET_CMD_ANS";
                                mResetAckReceived = true;
                                break;

                            case Frames.SET_BAUDRATE_ANS:
                                {
                                    Frames.SetBaudrateFrame rcvdFrame = (Frames.SetBaudrateFrame)Deserializer.GetStruct<Frames.SetBaudrateFrame>(correctMsg);
                                    // The device echoes the rate it accepted. Any difference from
                                    // the requested rate is reported as a failure in the status
                                    // bar.
                                    if (mBaudrateToSet == rcvdFrame.mBaudRate)
                                    {
                                        mMainForm.SetStatusBar("Ustawienie prędkości transmisji zakończone powodzeniem", StatusDisplayImg.INFO, false);
                                    }
                                    else
                                    {
                                        mMainForm.SetStatusBar("Ustawianie prędkości zakończone niepowodzeniem", StatusDisplayImg.FAILURE, false); 
                                    }
                                    replyName = "SET_BAUDRATE_ANS";                            
                                }
                                break;

                            case Frames.SET_CONFIG_HASH_ANS:
                                Log.AddToDebugLog("Hash stored succesfully in device");
                                replyName = "SET_CONFIG_HASH_ANS";
                                mReceivedHash = true;
                                break;

                            case Frames.GET_CONFIG_HASH_ANS:
                                // The reply replaces mHashFrame, so the next hash send overwrites
                                // its fields again before use.
                                mHashFrame = (Frames.HashFrame)Deserializer.GetStruct<Frames.HashFrame>(correctMsg);
                                mRecvHash = mHashFrame.mHash;
                                Log.AddToDebugLog("Retrieved hash from device: " + mRecvHash);
                                replyName = "GET_CONFIG_HASH_ANS";
                                mReceivedHash = true;
                                break;

                            case Frames.SET_MODBUS_PARAMETERS_ANS:
                                mModbusParamsFrame = (Frames.ModbusParamsFrame)Deserializer.GetStruct<Frames.ModbusParamsFrame>(correctMsg);
                                replyName = "SET_MODBUS_PARAMETERS_ANS";
                                mMainForm.PassSetReplyToConfigForm(mModbusParamsFrame);
                                break;

                            case Frames.GET_MODBUS_PARAMETERS_ANS:
                                mModbusParamsFrame = (Frames.ModbusParamsFrame)Deserializer.GetStruct<Frames.ModbusParamsFrame>(correctMsg);
                                replyName = "GET_MODBUS_PARAMETERS_ANS";
                                mMainForm.PassGetReplyToConfigForm(mModbusParamsFrame);                           
                                break;

                            default:
                                // An unknown reply command fails the running process, if any.
                                if(mConfigProcessMgr!=null)
                                    mConfigProcessMgr.ReplyFailed();
                                replyName = "UNKNOWN CMD";
                                break;
                        }
                        Log.AddToDebugLog("Received answer: " + replyName);                 
                    }
                    else
                    {
                        Log.AddToDebugLog("Received answer but length is 0");
                    }
                }
            }
        }
        /// <summary>
        /// True when every part slot is set. It is also true when no read has allocated the array
        /// yet or when the device reported zero devices.
        /// </summary>
        bool CheckIfReceivedAll()
        {
            if (mReceivedConfigPart!=null)
            {
                for (int i = 0; i < mReceivedConfigPart.Length; i++)
                {
                    if (mReceivedConfigPart[i] == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Checks for incoming messages and sends them to interpretation, thread
        /// </summary>
        private void CheckForMessages()
        {
            // The receiver polls every 20 ms when idle. GetMessage runs on this thread, so every
            // reply handler and form call starts here.
            while (DoChecking)
            {
                if (mRecvMsgQueue.Count > 0)
                {
                    /*n-th message coming*/
                    byte[] message = (byte[])mRecvMsgQueue.Dequeue();

                    GetMessage(message);
                }
                else
                {
                    Thread.Sleep(20);                
                }
            }
        }
        /// <summary>
        /// Checks if commands should be sent and sends them, thread
        /// </summary>        
        private void SendQueuedMessages()
        {
            while (DoSending)
            {
                // Commands wait in the queue until the gate opens. The 10 ms sleep keeps the loop
                // from spinning.
                if (mSendMsgQueue.Count > 0 && mAllowNext)
                {
                    byte cmd = (byte)mSendMsgQueue.Dequeue();

                    // Nonzero means a pending request (-1) or a port failure (-2). Either ends any
                    // running process and clears the manager.
                    if (SendMsg(cmd) != 0)
                    {
                        if (mConfigProcessMgr != null)
                        {
                            mConfigProcessMgr.EndWithError();
                            mConfigProcessMgr = null;
                        }
                    }
                }
                else
                {
                    Thread.Sleep(10);                
                }
            }
        }

        /// <summary>
        /// Callback function for timeout
        /// </summary>
        void Timeout()
        {
            // Timer callback: records the latency, stops the timer, stops the port and clears the
            // pending request. A process still in progress is told the reply failed.
            mStopWatch.Stop();
            Log.AddToDebugLog("Timeout after: " + mStopWatch.ElapsedMilliseconds + " ms");
            TimeoutTimer.Stop();
            CloseSerialPort();
            mRequestPending = false;
            if(mConfigProcessMgr!=null && mConfigProcessMgr.GetCurrentState()==(byte)ConfigTransmissionState.IN_PROGRESS)
            {
                mConfigProcessMgr.ReplyFailed();
            }

            // A reply already processed means this was a late timeout, so only the flag is
            // cleared. Otherwise a failure message matching the action, or a general communication
            // failure, is shown.
            if(mAnswerReceived)
            {
                mAnswerReceived = false;
            }
            else
            {
                if(mConfigProcessMgr!=null)
                {
                    if(mConfigProcessMgr.mAction==ConfigAction.READ)
                    {
                        mMainForm.ShowReceiveFailure();
                    }
                    else
                    {
                        mMainForm.ShowTransmitFailure();
                    }
                }
                else
                {
                    mMainForm.ShowCommunicationFailure();
                }
            }
            
            // Reopens the gate so the next queued command can be sent after the timeout.
            mAllowNext = true;
            Log.AddToDebugLog("Got timeout");
        }

        /// <summary>
        /// Callback function for timeout, but doesnt show msg
        /// </summary>
        void TimeoutNoNotify()
        {
            // Same steps as Timeout, except that it never shows a failure message.
            mStopWatch.Stop();
            Log.AddToDebugLog("Timeout after: " + mStopWatch.ElapsedMilliseconds + " ms");
            TimeoutTimer.Stop();
            CloseSerialPort();
            mRequestPending = false;
            if (mConfigProcessMgr != null && mConfigProcessMgr.GetCurrentState() == (byte)ConfigTransmissionState.IN_PROGRESS)
            {
                mConfigProcessMgr.ReplyFailed();
            }

            if (mAnswerReceived)
            {
                mAnswerReceived = false;
            }

            mAllowNext = true;
            Log.AddToDebugLog("Got timeout");
        }
	}
}
