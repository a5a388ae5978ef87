/*
 * Runs one read or write of a configuration as a step-by-step exchange driven by a Configurator.
 * Constructing it starts the first step, and the reply handlers called afterwards advance to the
 * next step, retry the current one or finish. The state byte holds a ConfigTransmissionState
 * value, and each handler that would start another transfer first checks for IN_PROGRESS, so calls
 * arriving after Complete, EndWithError or ReplyFinish start nothing. A retry counter is cleared
 * on each successful reply and bounded by the configured retry count.
 */
using System.Windows.Forms;

namespace ModbusConfigurator
{
    class ConfigProcessManager
    {
        /// <summary>
        /// Read from ComSettings when each instance is built, so SettingsManager.LoadSettings must
        /// run first, and later changes affect only new managers.
        /// </summary>
        private byte NUMBER_OF_RETRYS = (byte)ComSettings.mNumberOfRetrys;
        private Configurator mConfigurator;
        private byte mRetryCounter;
        byte mConfigState = (byte)ConfigTransmissionState.COMPLETED;
        
        public ConfigAction mAction;

        public ConfigProcessManager(Configurator pConfigurator, ConfigAction pAction)
        {
            mConfigurator = pConfigurator;
            mRetryCounter = 0;
            mAction = pAction;
            // Set before the first send so that the handlers accept the replies it triggers.
            mConfigState = (byte)ConfigTransmissionState.IN_PROGRESS;

            if (pAction == ConfigAction.WRITE)
            {
                mConfigurator.SendActual();
            }
            else if (pAction == ConfigAction.READ)
            {
                mConfigurator.ReadFirst();
            }
        }
        public byte GetCurrentState()
        {
            return mConfigState;
        }
        public void Complete()
        {
            mRetryCounter = 0;
            mConfigState = (byte)ConfigTransmissionState.COMPLETED;
            mConfigurator.ConfigComplete();
        }

        public void EndWithError()
        {
            mRetryCounter = 0;
            mConfigState = (byte)ConfigTransmissionState.ERROR;
            mConfigurator.ConfigError();
        }

        /// <summary>
        /// Moves on through SendNext whatever the action is, without advancing the module counter.
        /// </summary>
        public void DeviceNull()
        {
            mRetryCounter = 0;
            Log.AddToDebugLog("Device is null, sending next");
            if (mConfigState == (byte)ConfigTransmissionState.IN_PROGRESS)
            {
                mConfigurator.SendNext();
            }
        }

        public void ReplyOK()
        {
            mRetryCounter = 0;
            if(mAction == ConfigAction.WRITE)
            {
                // The module counter advances only on an acknowledged write; a retry resends the
                // same module through SendActual.
                mConfigurator.mModuleCounter++;
                if (mConfigState == (byte)ConfigTransmissionState.IN_PROGRESS)
                {
                    mConfigurator.SendNext();
                }
            }
            else if(mAction == ConfigAction.READ)
            {
                if (mConfigState == (byte)ConfigTransmissionState.IN_PROGRESS)
                {
                    mConfigurator.ReadNext();
                }
            }
        }

        public void ReplyFinish()
        {
            mRetryCounter = 0;
            if (mAction == ConfigAction.READ)
            {
                if (mConfigState == (byte)ConfigTransmissionState.IN_PROGRESS)
                {
                    mConfigurator.ReadOK();
                }
            }
            // Set for either action, but only a READ makes a Configurator callback here.
            mConfigState = (byte)ConfigTransmissionState.COMPLETED;
        }


        public bool WillDoRetry()
        {
            // True while fewer retries than the limit have been made; with a limit of 3 it is true
            // at counts 0, 1 and 2.
            if(mRetryCounter < NUMBER_OF_RETRYS)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ReplyFailed()
        {
            // With a limit of 3, failures one to three each resend and raise the counter to 3. The
            // fourth failure finds 3 and ends with ERROR, and the following Retry does nothing
            // because the state is no longer IN_PROGRESS.
            if(mRetryCounter == NUMBER_OF_RETRYS)
            {
                mRetryCounter = 0;
                EndWithError();
            }
            Retry();
        }

        public void Retry()
        {
            if(mAction == ConfigAction.WRITE)
            {
                if (mConfigState == (byte)ConfigTransmissionState.IN_PROGRESS)
                {
                    mRetryCounter++;
                    mConfigurator.SendActual();
                }
            }
            else if(mAction == ConfigAction.READ)
            {
                if (mConfigState == (byte)ConfigTransmissionState.IN_PROGRESS)
                {
                    mRetryCounter++;
                    mConfigurator.ReadActual();
                }
            }    
        }

    }
}
