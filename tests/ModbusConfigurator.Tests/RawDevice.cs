/*
 * Plays the device end of a serial link inside the test process. openpty creates a master and
 * slave pair, the slave's name is published as a symbolic link under /dev for the program to open,
 * and the test reads and writes the master. ReadRequest polls the non-blocking master, buffers
 * bytes across calls and returns one decoded request at a time. Send writes raw bytes, so replies
 * built with Frame and Content can be correct or deliberately broken.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// A device played by the test itself on a pseudo-terminal: it reads the program's requests and sends back any bytes.
    /// </summary>
    public sealed class RawDevice : IDisposable
    {
        [DllImport("libc")]
        private static extern int openpty(out int pMaster, out int pSlave, IntPtr pName, IntPtr pTermios, IntPtr pWinSize);
        [DllImport("libc")]
        private static extern IntPtr ttyname(int pFd);
        [DllImport("libc")]
        private static extern int symlink(string pTarget, string pLink);
        [DllImport("libc")]
        private static extern IntPtr read(int pFd, byte[] pBuffer, IntPtr pCount);
        [DllImport("libc")]
        private static extern IntPtr write(int pFd, byte[] pBuffer, IntPtr pCount);
        [DllImport("libc")]
        private static extern int fcntl(int pFd, int pCommand, int pArgument);
        [DllImport("libc")]
        private static extern int close(int pFd);

        private const int F_SETFL = 4, O_NONBLOCK = 0x800;
        private static int sCounter;
        /// <summary>
        /// Each instance takes its own name from a process-wide counter, starting at /dev/ttyUSB81.
        /// </summary>
        public readonly string Link = "/dev/ttyUSB" + (80 + Interlocked.Increment(ref sCounter));
        private readonly int mMaster, mSlave;
        /// <summary>
        /// Holds bytes read but not yet returned in a frame; anything after a frame's end byte
        /// waits here for the next ReadRequest.
        /// </summary>
        private readonly List<byte> mReceived = new List<byte>();

        public RawDevice()
        {
            openpty(out mMaster, out mSlave, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            // A non-blocking master lets ReadRequest poll with a timeout: read returns -1 when
            // nothing is waiting, and the copy loop then adds nothing.
            fcntl(mMaster, F_SETFL, O_NONBLOCK);
            // symlink fails if the path already exists, so any link left behind is removed first.
            File.Delete(Link);
            // The link points at the slave's terminal name, so the program opening Link is
            // connected to this master.
            symlink(Marshal.PtrToStringAnsi(ttyname(mSlave)), Link);
        }

        /// <summary>Waits for the next HDLC request and returns its payload (without length and CRC).</summary>
        public byte[] ReadRequest(int pTimeoutMs = 5000)
        {
            byte[] lBuffer = new byte[4096];
            Stopwatch lWatch = Stopwatch.StartNew();
            while (lWatch.ElapsedMilliseconds < pTimeoutMs)
            {
                int lCount = (int)read(mMaster, lBuffer, (IntPtr)lBuffer.Length);
                for (int i = 0; i < lCount; i++)
                {
                    mReceived.Add(lBuffer[i]);
                }
                // Bytes before the first start byte are skipped, and the frame ends at the first
                // end byte after it.
                int lStart = mReceived.IndexOf(HDLC.START_SEQ);
                int lEnd = lStart < 0 ? -1 : mReceived.IndexOf(HDLC.END_SEQ, lStart);
                if (lEnd > 0)
                {
                    byte[] lFrame = mReceived.GetRange(lStart, lEnd - lStart + 1).ToArray();
                    // The frame and everything before it leave the buffer, while later bytes stay
                    // for the next call.
                    mReceived.RemoveRange(0, lEnd + 1);
                    byte[] lDecoded;
                    ushort lLength = HDLC.DecodeFrame(HDLC.EmptyFrame(lFrame), out lDecoded);
                    // The decoded content is two length bytes, the payload and two CRC bytes, so a
                    // 7-byte content gives a 3-byte payload copied from offset 2.
                    byte[] lPayload = new byte[lLength - 4];
                    Array.Copy(lDecoded, 2, lPayload, 0, lPayload.Length);
                    return lPayload;
                }
                // Polls every 5 ms until a whole frame has arrived or the timeout passes, then
                // throws TimeoutException.
                Thread.Sleep(5);
            }
            throw new TimeoutException("no request from the program");
        }

        public void Send(byte[] pBytes)
        {
            // Bytes go out unchanged, so tests can send broken or partial frames.
            write(mMaster, pBytes, (IntPtr)pBytes.Length);
        }

        /// <summary>A frame around pContent (length, payload and CRC as the test makes them), control bytes stuffed.</summary>
        public static byte[] Frame(params byte[] pContent)
        {
            List<byte> lFrame = new List<byte> { HDLC.START_SEQ };
            foreach (byte lByte in pContent)
            {
                // Each control byte is replaced by the escape byte followed by that byte XORed
                // with MASK_CHAR.
                if (lByte == HDLC.START_SEQ || lByte == HDLC.END_SEQ || lByte == HDLC.MASK_ESCAPE)
                {
                    lFrame.Add(HDLC.MASK_ESCAPE);
                    lFrame.Add((byte)(lByte ^ HDLC.MASK_CHAR));
                }
                else
                {
                    lFrame.Add(lByte);
                }
            }
            lFrame.Add(HDLC.END_SEQ);
            return lFrame.ToArray();
        }

        /// <summary>Length, payload and its CRC16 (low byte first).</summary>
        public static byte[] Content(params byte[] pPayload)
        {
            // The payload length is written as two bytes, low first, and the CRC is computed over
            // these length bytes and the payload.
            List<byte> lContent = new List<byte> { (byte)pPayload.Length, (byte)(pPayload.Length >> 8) };
            lContent.AddRange(pPayload);
            ushort lCrc = CRC.CountCRC16(lContent.ToArray(), (uint)lContent.Count);
            lContent.Add((byte)lCrc);
            lContent.Add((byte)(lCrc >> 8));
            return lContent.ToArray();
        }

        public void Dispose()
        {
            File.Delete(Link);
            close(mMaster);
            close(mSlave);
        }
    }
}
