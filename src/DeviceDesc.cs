/*
 * Maps a model name to its input and output counts through a switch. The counts are out
 * parameters, so every branch assigns both.
 */
namespace ModbusConfigurator
{
    public static class DeviceDesc
    {
        //sprawdza rodzaj urządzenia i nadaje odpowiednią liczbę wyjść i wejść
        public static void GetDeviceDesc(string pName, out byte pNumberOfInputs, out byte pNumberOfOutputs)
        {
            switch (pName)
            {
                case "8I8O":
                    pNumberOfInputs = 8;
                    pNumberOfOutputs = 8;
                    break;

                case "6RO":
                    pNumberOfInputs = 0;
                    pNumberOfOutputs = 6;
                    break;

                case "16RO":
                    pNumberOfInputs = 0;
                    pNumberOfOutputs = 16;
                    break;

                // Any unknown name, including null, which a string switch sends here, gives zero
                // inputs and zero outputs.
                default:
                    pNumberOfInputs = 0;
                    pNumberOfOutputs = 0;
                    break;
            }
        }
    }
}
