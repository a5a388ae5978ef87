using System;

namespace ModbusConfigurator
{
    /// <summary>
    /// HDLC class used for framing. 
    /// </summary>
    public static class HDLC
    {
        public const byte START_SEQ = 0x02;
        public const byte END_SEQ = 0x03;
        public const byte MASK_ESCAPE = 0x7D;
        public const byte MASK_CHAR = 0x20;

        /// <summary>
        /// Encodes a frame by adding delimiters, calculates and stuffs CRC
        /// </summary>
        /// <param name="pMsg">oryginal message</param>
        /// <returns>encoded HDLC frame</returns>
        public static byte[] EncodeFrame(byte[] pMsg)
        {
            ushort      lDelta      = 0;
            // Layout is start, 2-byte length, payload, 2-byte CRC, end; e.g. a 4-byte payload
            // gives 10 bytes.
            byte[]      lDefMsg     = new byte[pMsg.Length + 6];
            Buffer.BlockCopy(pMsg, 0, lDefMsg, 3, pMsg.Length);
            byte[]      lBuffStuff  = new byte[lDefMsg.Length];
            lDefMsg.CopyTo(lBuffStuff, 0);
            // Length goes low byte first; only the low 16 bits of the payload length fit.
            lBuffStuff[1] = (byte)pMsg.Length;
            lBuffStuff[2] = (byte)(pMsg.Length >> 8);
            byte[]      lBuffCrc    = new byte[lBuffStuff.Length - 4];
            // The CRC covers the length field and the payload, not the delimiters or the CRC
            // itself.
            Buffer.BlockCopy(lBuffStuff, 1, lBuffCrc, 0, lBuffStuff.Length - 4);
            ushort      lCrc        = CRC.CountCRC16(lBuffCrc, (uint)lBuffCrc.Length);
            lBuffStuff[lBuffStuff.Length - 3] = (byte)(lCrc);
            lBuffStuff[lBuffStuff.Length - 2] = (byte)(lCrc >> 8);
            lBuffStuff.CopyTo(lDefMsg, 0);
            
            /*Data stuffing*/
            for (int i = 0; i < lDefMsg.Length; i++)
            {
                if (((lDefMsg[i]) == START_SEQ) ||
                    ((lDefMsg[i]) == END_SEQ) ||
                    ((lDefMsg[i]) == MASK_ESCAPE))
                {
                    // Each escaped byte makes the output one byte longer than the unstuffed frame.
                    byte[] lBuffPart   = new byte[lBuffStuff.Length + 1];
                    lBuffStuff.CopyTo(lBuffPart, 0);
                    lBuffPart[lDelta++]    = HDLC.MASK_ESCAPE;
                    lBuffPart[lDelta++]    = (byte)(lDefMsg[i] ^ HDLC.MASK_CHAR);
                    lBuffStuff             = lBuffPart;
                }
                else
                {
                    lBuffStuff[lDelta++] = lDefMsg[i];
                }
            }

            /*Set seqs*/
            lBuffStuff[0] = HDLC.START_SEQ;
            // Delimiters are written after stuffing so they are never escaped; positions 0 and
            // last hold zero until here.
            lBuffStuff[lBuffStuff.Length - 1] = HDLC.END_SEQ;
            return lBuffStuff;
        }

        /// <summary>
        /// Decodes a oryginal message by removing stuffing
        /// </summary>
        /// <param name="pMsg">message to decode</param>
        /// <param name="pDecodedMsg">buffer holding the decoded message</param>
        /// <returns>length of the decoded message</returns>
        public static ushort DecodeFrame(byte[] pMsg, out byte[] pDecodedMsg)
        {
            bool    lStuff  = false;
            ushort lDelta  = 0;
            // Unstuffing happens in place: the write index never passes the read index.
            byte[]  lBuff  = new byte[pMsg.Length];
            pMsg.CopyTo(lBuff, 0);

            for (int i = 0; i < lBuff.Length; i++)
            {
                if (lStuff == false) /*for shifting rest of the message*/
                {
                    if (lBuff[i] == HDLC.MASK_ESCAPE)
                    {
                        lStuff = true;
                    }
                    else
                    {
                        lBuff[lDelta++] = lBuff[i];
                    }
                }
                else
                {
                    lBuff[lDelta++] = (byte)(lBuff[i] ^ HDLC.MASK_CHAR);
                    lStuff = false;
                }
            }
            // The buffer keeps the input length; only the first returned-length bytes are valid. A
            // trailing escape byte is dropped.
            pDecodedMsg = lBuff;
            return lDelta;
        }

        /// <summary>
        /// Deletes Start and End bytes from HDLC frame
        /// </summary>
        /// <param name="pFrame">HDLC frame</param>
        /// <returns>Frame without delimiters</returns>
		public static byte[] EmptyFrame(byte[] pFrame)
		{
			try
			{
				// Input shorter than two bytes, or null, makes this throw, so null is returned;
				// exactly two bytes give an empty array.
				byte[] lFrame    = new byte[pFrame.Length - 2];
				Buffer.BlockCopy(pFrame, 1, lFrame, 0, pFrame.Length - 2);

				return lFrame;
			}
			catch
			{
				return null;
			}
		}
    }
}
