using System;
using System.Windows.Forms;

namespace ModbusConfigurator
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia programu. Argument /serwis uruchamia tryb serwisowy.
        /// </summary>
        [STAThread]
        static void Main(string[] pArgs)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ModbusConfigurator(pArgs));
        }
    }
}
