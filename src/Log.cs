/*
 * Static entry point for debug messages. SetDebugForm decides whether messages reach the DebugForm
 * queue, and until it is called with true, AddToDebugLog drops everything.
 */
namespace ModbusConfigurator
{
    public static class Log
    {
        private static bool mDoDebug = false;
        public static DebugForm mDebugForm;

        public static void SetDebugForm(DebugForm pDebugForm, bool pDoDebug)
        {
            mDebugForm = pDebugForm;
            mDoDebug = pDoDebug;
            
        }

        public static void AddToDebugLog(string pText)
        {
            if(mDoDebug == true)
            {
                // Requires a non-null form whenever debugging has been enabled.
                mDebugForm.AddToLog(pText);
            }
        }
    }
}
