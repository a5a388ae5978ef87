using System;
using System.Runtime.InteropServices;

namespace ModbusConfigurator
{
    /// <summary>
    /// Zapewnia metode konwersji bajtow do struktury (uzywane przy wysylaniu obiektu za pomoca RS232)
    /// </summary>
    public static class Deserializer
    {
        /// <summary>
        /// Konwertuje bajty do dowolnego typu plain old data.
        /// </summary>
        /// <typeparam name="T">Typ z ktorego byty beda konwertowane</typeparam>
        /// <param name="pBuffer">tablica bajtow z ktorej ma byc wykonana konwersja</param>
        /// <returns>skonwertowane dane wrzucone w obiekt typu object ktory nalezy zrectowac do wlasciwego typu za pomoca boxingu</returns>
        public static Object GetStruct<T>(byte[] pBuffer)
        {

            Type lType = typeof(T);

            // Activator.CreateInstance needs a parameterless constructor. Value types always have
            // one.
            T lStruct = (T)Activator.CreateInstance(lType);

            int lSize = Marshal.SizeOf(lStruct);

            IntPtr ptr = Marshal.AllocHGlobal(lSize);

            //marshal copy!!! kopiuje do lokacji na #COUNT# bajtów
            try
            {
                // Copies exactly lSize bytes, so extra bytes in a longer buffer are ignored. A
                // shorter buffer throws ArgumentOutOfRangeException.
                Marshal.Copy(pBuffer, 0, ptr, lSize);
            }
            catch (ArgumentOutOfRangeException)
            {
                Log.AddToDebugLog("Deserializer: Argument out of range exception during Marshal.Copy");
                //krótszy bufor: odebrane bajty, reszta struktury wyzerowana
                Marshal.Copy(new byte[lSize], 0, ptr, lSize);
                Marshal.Copy(pBuffer, 0, ptr, pBuffer.Length);
            }

            lStruct = (T)Marshal.PtrToStructure(ptr, lStruct.GetType());

            Marshal.FreeHGlobal(ptr);

            // The caller unboxes the result with a (T) cast.
            return lStruct; //boxing
        }

    }
}
