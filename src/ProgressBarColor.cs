/*
 * Adds a SetState extension method to ProgressBar that sends the given state value to the bar's
 * native window through SendMessage from user32; ProgressColor holds the state values that callers
 * pass in.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ModbusConfigurator
{
    public static class ProgressColor
    {
        public static int GREEN = 0x01, RED = 0x02, YELLOW = 0x03;
    }

    // Proper class for ProgressBar
    public static class ProgressBarColor
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint Msg, System.IntPtr w, System.IntPtr l);
        public static void SetState(this ProgressBar pBar, int state)
        {
            SendMessage(pBar.Handle, 1040, (System.IntPtr)state, System.IntPtr.Zero);
        }
    }
}
