/*
 * Runtime settings plus shared enums and constants. SettingsManager fills ComSettings and
 * ModulesSettings from config.ini, and ConfigProcessManager keeps its action and state as values
 * of the two enums. The remaining static classes collect fixed protocol timeouts and default
 * limits.
 */
using System;

namespace ModbusConfigurator
{
    public static class ModulesSettings
    {
        /// <summary>
        /// Zero until SettingsManager.LoadModulesSettings assigns it.
        /// </summary>
        public static int mMaxModules;
    }

    public enum ConfigAction
    {
        READ = 0,
        WRITE = 1
    }

    /// <summary>
    /// ConfigProcessManager stores these as a byte and compares against casts, so the numeric
    /// values matter.
    /// </summary>
    public enum ConfigTransmissionState
    {
        IN_PROGRESS = 0,
        COMPLETED = 1,
        ERROR = 2
    }

    public static class ComSettings
    {
        /// <summary>
        /// These are loaded and saved under the SERIAL section of config.ini. Code that copies a
        /// value sees only what it held at that moment, as ConfigProcessManager does with the retry
        /// count.
        /// </summary>
        public static int mBaudrate;
        public static int mBootloaderBaudrate;
        public static int mDataBits;
        public static int mStopBits;
        public static int mParity;
        public static int RxBufSize;
        public static int mReplyTimeout;
        public static int mNumberOfRetrys;
    }

    public static class SerialProt
    {
        public const UInt16 ENTER_PROGRAMMING_ANS_TIMEOUT = 2000;
        public const UInt16 PAGE_WRITE_SIZE = 128;
        public const int FLASH_ADDRESS_START = 134230016;

        /// <summary>
        /// Several byte constants share one declaration, and each keeps its own explicit value.
        /// </summary>
        public const byte PROTO_COMMAND = 16, PROTO_ACK = 17,
        PROTO_PROGRAMMING_START = 1, PROTO_PROGRAM_WORD = 2, PROTO_PROGRAMMING_END = 3, PROTO_JUMP_TO_APP = 4, PROTO_SOFT_BOOTLOADER_START = 5,
        PROTO_FLASH_ERASE_PROGRESS = 85, WAIT_FOR_TIMEOUT_NB = 6;

        public const UInt16 FRAME_ANS_TIMEOUT = 750;

        public const byte WAIT_FOR_BOOTLOADER_RETRY_NUM = 90;

        public const UInt16 BOOTLOADER_ANS_TIMEOUT = 300;

    }

    public static class OutputDefaults
    {
        //Defaultowe ustawienia czasowe dla "Wyjœcie"
        public const int REACTION_TIME = 0;
        /// <summary>
        /// Each output timing value has a default, a minimum and a maximum here. Reaction time
        /// defaults to 0, and activation time and deactivation delay default to 20.
        /// </summary>
        public const int MIN_REACTION_TIME = 0;
        public const int MAX_REACTION_TIME = 16777215;
        public const int ACTIVATION_TIME = 20;
        public const int MIN_ACTIVATION_TIME = 0;
        public const int MAX_ACTIVATION_TIME = 16777215;
        public const int DEACTIVATION_DELAY_TIME = 20;
        public const int MIN_DEACTIVATION_DELAY_TIME = 0;
        public const int MAX_DEACTIVATION_DELAY_TIME = 16777215;

        public const bool RESET_OUTPUT_ON_DWA = true;
        public const bool RESET_OUTPUT_TIMER_ON_DWA = true;
        public const bool RESET_OUTPUT_ON_INPUT = true;
        public const bool RESET_OUTPUT_TIMER_ON_INPUT = true;
    }

    public static class InputDefaults
    {
        public const byte NUMBER_OF_INPUT_EVENTS = 4;
    }

    public enum StatusDisplayImg
    {
        /// <summary>
        /// Numbered in order from 0 to 5.
        /// </summary>
        INFO = 0,
        FAILURE,
        DELETED,
        WORKING,
        WORKING_NO_SHADOW,
        CONFIG
    }
}
