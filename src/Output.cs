using System;

namespace ModbusConfigurator
{
    [Serializable()]
    public class Output
    {
        //opis wyjścia
        public string mOutputDesc;
        //numer wyjścia
        public byte mOutputNumber;

        //ustawienia wyjść (jeśli coś nie będzie używane  zaznaczone, to będzie uzyte dla Enable)
        public bool mActive;
        public uint mActivationDelay;
        public uint mActivationTime = 0;
        public uint mDeactivationDelay;
        public bool mResetTimerOnDWA = true;
        public bool mResetTimerOnInput = true;

        //ustawienia reakcji wyjsc na wejścia
        public bool[] mReactToDWANumber = new bool[16];
        /// <summary>
        /// The four per-event arrays share length four; one index describes one event's active
        /// flag, source device, input and trigger.
        /// </summary>
        public bool[] mEventActive = new bool[4];
        //wejścia
        public byte[] mEventReactionDevAddr = new byte[4];
        public byte[] mEventReactionInputNo = new byte[4];
        //powoduja zapalenie/zgaszenie
        public byte[] mTriggerType = new byte[4];
        //reakcja na DWA
        public byte[] mDWATriggerType = new byte[16];
        /// <summary>
        /// DWA has 16 flags with a trigger type each; these 36 SWA flags have no trigger type
        /// array.
        /// </summary>
        public bool[] mReactToSWA = new bool[36];

        /// <summary>
        /// Only the description is set; number, timers and reactions keep their field defaults.
        /// </summary>
        public Output(string pOutputDesc)
        {
            mOutputDesc = pOutputDesc;
            for (int i = 0; i < mReactToDWANumber.Length; i++)
            {
                mReactToDWANumber[i] = false;
            }
            mResetTimerOnDWA = true;
            mResetTimerOnInput = true;
        }

    }
}
