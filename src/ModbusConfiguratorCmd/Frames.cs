using System;
using System.Runtime.InteropServices;

namespace ModbusConfigurator
{
    public static class Frames
    {
     

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CommunicationFrame
        {
            public Byte mCmd;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DeviceStructSerialFrame
        {
            public Byte mCmd;
            public Byte mCurrentDeviceNo;
            public Byte mNumberOfDevices;
            public Structures.DeviceConfig mDeviceConfig;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PingFrame
        {
            public Byte mCmd;
            public Structures.Ping mPing;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SetBaudrateFrame
        {
            public Byte mCmd;
            public Int32 mBaudRate;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HashFrame
        {
            public Byte mCmd;
            public UInt16 mHash;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ModbusParamsFrame
        {
            public Byte mCmd;
            public Structures.ModbusParams mModbusParams;
        }


    }
}
