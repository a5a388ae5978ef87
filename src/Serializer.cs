using System;
using System.Runtime.InteropServices;

namespace ModbusConfigurator
{
    /// <summary>
    /// Zapewnia metode konwersji struktury do bajtow (uzywane przy wysylaniu obiektu za pomoca RS232)
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Konwertuje dowolny typ plain old data do tablicy bajtow.
        /// </summary>
        /// <param name="pObject">struktura do konwersji</param>
        /// <returns>bajty struktury w ukladzie pamieci (Pack = 1)</returns>
        public static byte[] GetBytes(Object pObject)
        {
            // Marshal.SizeOf gives the marshaled size, with each ByValArray counted at its
            // SizeConst. A DeviceStructSerial comes to 1058 bytes.
            int lSize = Marshal.SizeOf(pObject);
            byte[] lBuffer = new byte[lSize];

            IntPtr ptr = Marshal.AllocHGlobal(lSize);
            try
            {
                //puste tablice (null) zostaja wyzerowane
                Marshal.Copy(lBuffer, 0, ptr, lSize);
                // false because the block was just allocated, so there is no earlier structure
                // whose references need freeing.
                Marshal.StructureToPtr(pObject, ptr, false);
                Marshal.Copy(ptr, lBuffer, 0, lSize);
            }
            finally
            {
                // Freed in finally so the unmanaged block is released even when StructureToPtr
                // throws.
                Marshal.FreeHGlobal(ptr);
            }

            return lBuffer;
        }
    }
}
