using System;
using System.Threading;

namespace ModbusConfigurator
{
    /// <summary>
    /// Timer odmierzający czas oczekiwania na odpowiedź: po pInterval ms wywołuje funkcję zwrotną na wątku puli.
    /// </summary>
    public class MMTimer
    {
        private int mInterval;
        private Action mCallback;
        private Timer mTimer;

        public MMTimer(int pInterval, Action pCallback)
        {
            mInterval = pInterval;
            mCallback = pCallback;
        }

        public void Start()
        {
            // One-shot timer: a period of Timeout.Infinite fires the callback once, mInterval ms
            // after Start, on a thread-pool thread.
            mTimer = new Timer(lState => mCallback(), null, mInterval, Timeout.Infinite);
        }

        public void Stop()
        {
            // Read the field once so the null check and Dispose act on the same timer.
            Timer lTimer = mTimer;
            if (lTimer != null)
            {
                lTimer.Dispose();
            }
        }
    }
}
