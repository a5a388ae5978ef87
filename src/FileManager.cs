using System;
using System.IO;

namespace ModbusConfigurator
{
    /// <summary>
    /// Operacje na plikach: ścieżka bieżącego projektu, odczyt plików firmware'u.
    /// </summary>
    public static class FileManager
    {
        //ścieżka ostatnio zapisanego lub wczytanego pliku projektu
        public static string mCurrentConfigFilePath = "";

        /// <summary>
        /// Wczytuje cały plik.
        /// </summary>
        /// <param name="pPath">Ścieżka pliku</param>
        /// <param name="pResult">0 - sukces, -1 - nie można odczytać pliku</param>
        /// <returns>Zawartość pliku lub null</returns>
        public static byte[] ReadFile(string pPath, out int pResult)
        {
            try
            {
                // Any exception, such as a missing file or denied access, is logged and gives
                // pResult -1 with a null array, so callers must check pResult before using the
                // buffer.
                byte[] lBuffer = File.ReadAllBytes(pPath);
                pResult = 0;
                return lBuffer;
            }
            catch (Exception ex)
            {
                Log.AddToDebugLog("FileManager: cannot read file " + pPath + ": " + ex.Message);
                pResult = -1;
                return null;
            }
        }
    }
}
