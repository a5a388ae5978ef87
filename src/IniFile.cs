/*
 * Wraps the kernel32 private-profile functions so INI files can be read and written through static
 * methods. Writes and single reads use the static mPath unless a path is passed, while section
 * listing reads mIoDescriptionsPath, so each must be set before its calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;


namespace ModbusConfigurator
{
    public static class IniFile
    {
        public static String mPath;
        public static String mIoDescriptionsPath;
        // WritePrivateProfileString
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        // GetPrivateProfileString
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileSection(string pAppName, byte[] pReturnBuffer, int pSize, string pFileName);

        public static void IniWriteValue(string pSection, string pKey, string pValue)
        {
            WritePrivateProfileString(pSection, pKey, pValue, mPath);
        }

        public static void IniWriteValue(string pSection, string pKey, string pValue, String pPath)
        {
            WritePrivateProfileString(pSection, pKey, pValue, pPath);
        }

        public static string IniReadValue(string pSection, string pKey, string pDefault)
        {
            // The 255-character buffer includes the terminating null, so longer values come back
            // cut to 254 characters.
            StringBuilder lBuilder = new StringBuilder(255);
            int i = GetPrivateProfileString(pSection, pKey, pDefault, lBuilder, 255, mPath);
            return lBuilder.ToString();
        }

        public static List<String> IniReadKeys(string pSection)
        {
            //получаем буфер для имён ключей и их значений
            byte[] lBuffer = new byte[2048];
            //возвращаемое значение - сколько загрузили нам байтов
            int lBytesReturned = GetPrivateProfileSection(pSection, lBuffer, lBuffer.Length, mIoDescriptionsPath);
            //bufor za mały (zwrócony rozmiar - 2): odczyt do większego
            while (lBytesReturned == lBuffer.Length - 2)
            {
                // The API returns the buffer size minus two when the section did not fit, so the
                // buffer doubles, 2048 then 4096 and so on, and the read repeats.
                lBuffer = new byte[lBuffer.Length * 2];
                lBytesReturned = GetPrivateProfileSection(pSection, lBuffer, lBuffer.Length, mIoDescriptionsPath);
            }
            //превращаем полученный буфер в хорошую подходящую нам строку
            string lRawString = Encoding.UTF8.GetString(lBuffer, 0, lBytesReturned);
            
            // Entries arrive as null-terminated key=value strings, so each list item is a whole
            // entry, not just a key; an empty or missing section gives zero bytes and a list of
            // one empty string.
            string[] lRawTable = lRawString.Trim('\0').Split('\0');
            List<String> retList = new List<string>();
            for (int i = 0; i < lRawTable.Length; ++i)
            {
                retList.Add(lRawTable[i]);
            }
            return retList;
        }
    }
}
