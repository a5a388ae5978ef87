/*
 * Device holds one configured module: name, description, bus address, input and output counts, and
 * Input and Output settings. The view arrays are NonSerialized, so only the data is serialized.
 */
using System;

namespace ModbusConfigurator
{
    [Serializable()]
    public class Device
    {
        public string mDevName;
        public string mDevDesc;
        public byte mDevAddr;
        public byte mNumberOfInputs;
        public byte mNumberOfOutputs;
        //widok outputów
        [NonSerialized()]
        public OutputView[] mOutputsView;
        //widok inputów
        [NonSerialized()]
        public InputView[] mInputsView;
        public Output[] mOutputs;
        public Input[] mInputs;

        /// <summary>
        /// Sets only name, description and address. Counts and arrays keep their defaults of zero
        /// and null until the caller fills them.
        /// </summary>
        public Device(string pDevName, string pDevDesc, byte pDevAddr)
        {
            mDevName = pDevName;
            mDevDesc = pDevDesc;
            mDevAddr = pDevAddr;
        }



    }
}
