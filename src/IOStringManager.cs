using System;
using System.Collections.Generic;
using System.IO;

namespace ModbusConfigurator
{
    /*Helper struct consisting of three strings*/
    struct FullIoDesc
    {
        public string mSection;
        public string mIniString;
        public string mIODescription;
    }

    /*Separate class to overcome single file limitation of INI files
     
     Description Manager: is a class that holds information about IO descriptions 
     from project file and is giving this ability during file saving, sending to device
     and reading from device. Also, allows temporary storage of descriptions on disk.
     */
    static class IOStringManager
    {
        /// <summary>
        /// Entries are only appended, never de-duplicated. Call New() before rebuilding, or every
        /// entry is added a second time.
        /// </summary>
        static List<FullIoDesc> mIODescriptions = new List<FullIoDesc>();
        static List<string>     mDiskIoDescriptions = new List<string>();

        public static void New()
        {
            mIODescriptions.Clear();
            mDiskIoDescriptions.Clear();
        }
        /// <summary>
        /// Creates descriptions for later saving to proj file
        /// </summary>
        /// <param name="pDevList">device array</param>
        public static void AddTreeNodesToList(DeviceView[] pDevList)
        {
            // Null device lists, views, devices, inputs and outputs are skipped, so the list holds
            // only the entries that exist.
            if (pDevList != null)
            {
                for (int i = 0; i < pDevList.Length; i++)
                {
                    if (pDevList[i] != null)
                    {
                        if (pDevList[i].mDevice != null)
                        {
                            // A module entry uses IO number -1. A device at address 5 therefore
                            // gets the key "Module_-1" in section "5".
                            AddDesc(pDevList[i].mDevice.mDevDesc, pDevList[i].mDevice.mDevAddr, -1, "Module");
                            if (pDevList[i].mDevice.mInputs != null)
                            {
                                for (int j = 0; j < pDevList[i].mDevice.mInputs.Length; j++)
                                {
                                    if (pDevList[i].mDevice.mInputs[j] != null)
                                    {
                                        AddDesc(pDevList[i].mDevice.mInputs[j].mInputDesc, pDevList[i].mDevice.mDevAddr, pDevList[i].mDevice.mInputs[j].mInputNumber, "Input");
                                    }

                                }
                            }


                            if (pDevList[i].mDevice.mOutputs != null)
                            {
                                for (int j = 0; j < pDevList[i].mDevice.mOutputs.Length; j++)
                                {
                                    if (pDevList[i].mDevice.mOutputs[j] != null)
                                    {
                                        AddDesc(pDevList[i].mDevice.mOutputs[j].mOutputDesc, pDevList[i].mDevice.mDevAddr, pDevList[i].mDevice.mOutputs[j].mOutputNumber, "Output");
                                    }

                                }
                            }
                        }
                    } 
                }
            }
        }

        /// <summary>
        /// Adds description
        /// </summary>
        /// <param name="pIODesc">IO string</param>
        /// <param name="pModuleNumber">modbus id</param>
        /// <param name="pIONumber">pin number</param>
        /// <param name="pType">what is the string referring to</param>
        public static void AddDesc(string pIODesc, int pModuleNumber, int pIONumber, string pType)
        {
            FullIoDesc lFullDescription = new FullIoDesc();
            lFullDescription.mSection = pModuleNumber.ToString();
            lFullDescription.mIODescription = pIODesc;
            // For example, input number 3 becomes key "Input_3". The section is the module number
            // in decimal, so each device has its own section.
            lFullDescription.mIniString = pType + "_" + pIONumber.ToString();
            mIODescriptions.Add(lFullDescription);
        }
        /// <summary>
        /// Saves stored descriptions to file
        /// </summary>
        public static void SaveDescriptionsToDisk()
        {
            // CreateDirectory does nothing when the folder already exists, so reaching it again is
            // harmless.
            if (!Directory.Exists(IniFile.mIoDescriptionsPath))
            {
                string lFolderPath = Path.GetDirectoryName(IniFile.mIoDescriptionsPath);
                Directory.CreateDirectory(lFolderPath);
            }

            // WritePrivateProfileString only adds or updates keys, so the old file is removed
            // first to drop stale entries. If the delete fails, it is only logged and writing goes
            // ahead over the old keys.
            try
            {
                if (File.Exists(IniFile.mIoDescriptionsPath))
                {
                    File.Delete(IniFile.mIoDescriptionsPath);
                }
            }
            catch
            {
                Log.AddToDebugLog("SaveDescriptionsToDisk: Cannot delete file: " + IniFile.mIoDescriptionsPath);
            }

            // If two entries share a section and key, the later write wins.
            for (int i = 0; i < mIODescriptions.Count; i++)
            {
                IniFile.IniWriteValue(mIODescriptions[i].mSection, mIODescriptions[i].mIniString, mIODescriptions[i].mIODescription, IniFile.mIoDescriptionsPath);
            }
        }

        /// <summary>
        /// Reads data from file
        /// </summary>
        /// <returns>success of failure</returns>
        public static int ReadDescriptionsFromDisk()
        {
            // Returns -1 without touching any list when the file is missing, and 0 otherwise.
            if (!File.Exists(IniFile.mIoDescriptionsPath))
            {
                return -1;
            }

            // Only sections "0" to MAX_DEVICES - 1 are read, so keys saved under other module
            // numbers are ignored. The disk list is appended without clearing, so repeated reads
            // accumulate until New() is called.
            for (int i = 0; i < ModbusConfigurator.MAX_DEVICES; i++)
            {
                // Each item is a raw "key=value" string. An empty or missing section still yields
                // one empty string.
                List<string> lKeys = IniFile.IniReadKeys(i.ToString());
                mDiskIoDescriptions.AddRange(lKeys);
                
            }
            ParseDiskDescriptions(mDiskIoDescriptions);

            return 0;
        }

        /// <summary>
        /// Goes through descriptions read from file
        /// </summary>
        /// <param name="pDescList">descriptions read from file</param>
        private static void ParseDiskDescriptions(List<string> pDescList)
        {
            for (int i = 0; i < pDescList.Count; i++)
            {
            }    

        }
    }

}
