namespace ModbusConfigurator
{
    /// <summary>
    /// Suma kontrolna CRC16 ramek (CRC-16/MODBUS: wielomian odwrócony 0xA001, wartość początkowa 0xFFFF)
    /// </summary>
    public static class CRC
    {
        /// <summary>
        /// Liczy CRC16 z pierwszych pLength bajtów bufora.
        /// </summary>
        public static ushort CountCRC16(byte[] pData, uint pLength)
        {
            // A zero pLength returns 0xFFFF unchanged. pLength must not exceed pData.Length, or
            // the indexing throws IndexOutOfRangeException.
            ushort lCrc = 0xFFFF;
            for (uint i = 0; i < pLength; i++)
            {
                // Bits are taken least significant first, which is why the reflected polynomial is
                // used.
                lCrc ^= pData[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((lCrc & 0x0001) != 0)
                    {
                        lCrc = (ushort)((lCrc >> 1) ^ 0xA001);
                    }
                    else
                    {
                        lCrc >>= 1;
                    }
                }
            }
            return lCrc;
        }
    }
}
