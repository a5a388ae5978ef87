using System.Windows.Forms;

namespace ModbusConfigurator.Controls
{
    /// <summary>
    /// DataGridView z podwójnym buforowaniem (bez migotania przy odświeżaniu tabel)
    /// </summary>
    public class DataGridViewDB : DataGridView
    {
        public DataGridViewDB()
        {
            // Set in the constructor so buffering is already on for the first paint.
            DoubleBuffered = true;
        }
    }
}
