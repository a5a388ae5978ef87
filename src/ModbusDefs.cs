/*
 * Built-in defaults that SettingsManager uses as fallbacks when reading config.ini, plus the
 * numbered command set of the device protocol.
 */
namespace ModbusConfigurator
{
    public class DefaultComSettings
    {
        public const int mBaudrate = 115200;
        public const int mBootloaderBaudrate = 115200;
        public const int mDataBits = 8;
        public const int mStopBits = 1;
        public const int mParity = 0;
        public const int mRxBufSize = 2048;
        public const int mReplyTimeout = 750;
        /// <summary>
        /// With 3, a failing step is sent once and resent up to three times before
        /// ConfigProcessManager ends with an error.
        /// </summary>
        public const int mNumberOfRetrys = 3;
    }

    public class DefaultModulesSettings
    {
        public const int mMaxModules = 15;
    }

    public enum CMD
    {
        /// <summary>
        /// Members are numbered in order from 0, with PONG at 1 and GET_MODBUS_PARAMETERS_ANS at
        /// 20. Frames casts these numbers to command bytes, so inserting or reordering a member
        /// changes every later code.
        /// </summary>
        PING = 0,
        PONG,
        WRITE_MODULE_CONFIGURATION,
        WRITE_MODULE_CONFIGURATION_ANS_OK,
        WRITE_MODULE_CONFIGURATION_ANS_NOK,
        READ_MODULE_CONFIGURATION,
        READ_MODULE_CONFIGURATION_ANS,
        READ_MODULE_CONFIGURATION_ANS_OK,
        READ_MODULE_CONFIGURATION_ANS_NOK,
        RESET_CMD,
        RESET_CMD_ANS,
        SET_BAUDRATE,
        SET_BAUDRATE_ANS,
        SET_CONFIG_HASH,
        SET_CONFIG_HASH_ANS,
        GET_CONFIG_HASH,
        GET_CONFIG_HASH_ANS,
        SET_MODBUS_PARAMETERS,
        SET_MODBUS_PARAMETERS_ANS,
        GET_MODBUS_PARAMETERS,
        GET_MODBUS_PARAMETERS_ANS
    }
}
