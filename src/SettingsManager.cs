/*
 * Loads and saves the serial and module settings through IniFile. LoadSettings must run first: it
 * builds the paths of config.ini and io_descriptions.ini in the folder holding the running
 * assembly, hands them to IniFile, and then fills ComSettings and ModulesSettings. SaveSettings
 * writes the current static values back through the same IniFile path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ModbusConfigurator
{
    public static class SettingsManager
    {
        private static String mIniFile = "config.ini";
        private static String mIoDescriptionsFile = "io_descriptions.ini";
        public static String mProgramStartupPath;
        public static void LoadSettings()
        {
            // Using the assembly's location rather than the working directory finds the files
            // beside the program even when it is started from another folder.
            string fullFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            fullFilePath = System.IO.Path.GetDirectoryName(fullFilePath);
            mProgramStartupPath = fullFilePath;
            IniFile.mPath = System.IO.Path.Combine(fullFilePath, mIniFile);
            IniFile.mIoDescriptionsPath = System.IO.Path.Combine(fullFilePath, mIoDescriptionsFile);
            // Load runs only after both IniFile paths are set.
            Load();
        }

        public static void SaveSettings()
        {
            Save();
        }

        private static void Load()
        {
            LoadComSettings();
            LoadModulesSettings();
        }

        private static void Save()
        {
            SaveComSettings();
            SaveModulesSettings();
        }

        private static void LoadComSettings()
        {
            // Each key is read with its DefaultComSettings value as the default string.
            // Convert.ToInt32 throws FormatException if the stored text is not an integer, such as
            // "fast" under BAUDRATE, and that exception leaves the later keys unread.
            ComSettings.mBaudrate = Convert.ToInt32(IniFile.IniReadValue("SERIAL", "BAUDRATE", (DefaultComSettings.mBaudrate).ToString()));
            ComSettings.mBootloaderBaudrate = Convert.ToInt32(IniFile.IniReadValue("SERIAL", "BOOTLOADER_BAUDRATE", (DefaultComSettings.mBootloaderBaudrate).ToString()));
            ComSettings.mDataBits = Convert.ToInt32(IniFile.IniReadValue("SERIAL", "DATABITS", (DefaultComSettings.mDataBits).ToString()));
            ComSettings.mStopBits = Convert.ToInt32(IniFile.IniReadValue("SERIAL", "STOPBITS", (DefaultComSettings.mStopBits).ToString()));
            ComSettings.mParity = Convert.ToInt32(IniFile.IniReadValue("SERIAL", "PARITY", (DefaultComSettings.mParity).ToString()));
            ComSettings.mReplyTimeout = Convert.ToInt32(IniFile.IniReadValue("SERIAL", "REPLY_TIMEOUT", (DefaultComSettings.mReplyTimeout).ToString()));
            ComSettings.mNumberOfRetrys = Convert.ToInt32(IniFile.IniReadValue("SERIAL", "NUMBER_OF_RETRYS", (DefaultComSettings.mNumberOfRetrys).ToString()));
        }
        
        /// <summary>
        /// Uses the same section and key names as LoadComSettings.
        /// </summary>
        private static void SaveComSettings()
        {
            IniFile.IniWriteValue("SERIAL", "BAUDRATE", ComSettings.mBaudrate.ToString());
            IniFile.IniWriteValue("SERIAL", "BOOTLOADER_BAUDRATE", ComSettings.mBootloaderBaudrate.ToString());
            IniFile.IniWriteValue("SERIAL", "DATABITS", ComSettings.mDataBits.ToString());
            IniFile.IniWriteValue("SERIAL", "STOPBITS", ComSettings.mStopBits.ToString());
            IniFile.IniWriteValue("SERIAL", "PARITY", ComSettings.mParity.ToString());
            IniFile.IniWriteValue("SERIAL", "REPLY_TIMEOUT", ComSettings.mReplyTimeout.ToString());
            IniFile.IniWriteValue("SERIAL", "NUMBER_OF_RETRYS", ComSettings.mNumberOfRetrys.ToString());
        }

        private static void LoadModulesSettings()
        {
            // Falls back to 15 from DefaultModulesSettings.
            ModulesSettings.mMaxModules = Convert.ToInt32(IniFile.IniReadValue("MODULES", "MAX_MODULES", (DefaultModulesSettings.mMaxModules).ToString()));
        }

        private static void SaveModulesSettings()
        {
            IniFile.IniWriteValue("MODULES", "MAX_MODULES", ModulesSettings.mMaxModules.ToString());
        }
    }
}
