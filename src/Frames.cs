/*
 * Byte constants for the configuration protocol's commands, plus the structures that carry them.
 * Each structure is laid out sequentially with Pack = 1, so its fields sit back to back with no
 * padding when marshalled to bytes. Every frame starts with a one-byte command field followed by
 * its payload.
 */
using System;
using System.Runtime.InteropServices;

namespace ModbusConfigurator
{
    public static class Frames
    {
        //kody komend protokołu - wartości CMD z ModbusDefs.cs
        public const byte PING = (byte)CMD.PING;
        /// <summary>
        /// Each constant is a CMD member cast to byte, so its value follows that enum's member
        /// order.
        /// </summary>
        public const byte WRITE_MODULE_CONFIGURATION = (byte)CMD.WRITE_MODULE_CONFIGURATION;
        public const byte WRITE_MODULE_CONFIGURATION_ANS_OK = (byte)CMD.WRITE_MODULE_CONFIGURATION_ANS_OK;
        public const byte WRITE_MODULE_CONFIGURATION_ANS_NOK = (byte)CMD.WRITE_MODULE_CONFIGURATION_ANS_NOK;
        public const byte READ_MODULE_CONFIGURATION = (byte)CMD.READ_MODULE_CONFIGURATION;
        public const byte READ_MODULE_CONFIGURATION_ANS = (byte)CMD.READ_MODULE_CONFIGURATION_ANS;
        public const byte READ_MODULE_CONFIGURATION_ANS_OK = (byte)CMD.READ_MODULE_CONFIGURATION_ANS_OK;
        public const byte READ_MODULE_CONFIGURATION_ANS_NOK = (byte)CMD.READ_MODULE_CONFIGURATION_ANS_NOK;
        public const byte RESET_CMD = (byte)CMD.RESET_CMD;
        public const byte RESET_CMD_ANS = (byte)CMD.RESET_CMD_ANS;
        public const byte SET_BAUDRATE = (byte)CMD.SET_BAUDRATE;
        public const byte SET_BAUDRATE_ANS = (byte)CMD.SET_BAUDRATE_ANS;
        public const byte SET_CONFIG_HASH = (byte)CMD.SET_CONFIG_HASH;
        public const byte SET_CONFIG_HASH_ANS = (byte)CMD.SET_CONFIG_HASH_ANS;
        public const byte GET_CONFIG_HASH = (byte)CMD.GET_CONFIG_HASH;
        public const byte GET_CONFIG_HASH_ANS = (byte)CMD.GET_CONFIG_HASH_ANS;
        public const byte SET_MODBUS_PARAMETERS = (byte)CMD.SET_MODBUS_PARAMETERS;
        public const byte SET_MODBUS_PARAMETERS_ANS = (byte)CMD.SET_MODBUS_PARAMETERS_ANS;
        public const byte GET_MODBUS_PARAMETERS = (byte)CMD.GET_MODBUS_PARAMETERS;
        public const byte GET_MODBUS_PARAMETERS_ANS = (byte)CMD.GET_MODBUS_PARAMETERS_ANS;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CommunicationFrame
        {
            /// <summary>
            /// This frame is one byte in size and holds only the command.
            /// </summary>
            public Byte mCmd;
        }

        /// <summary>
        /// Holds the command byte, two one-byte counters and a Structures.DeviceConfig, so its size
        /// is 3 bytes plus the size of that structure.
        /// </summary>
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
