/*
 * Holds one device input's number and descriptive texts, with a default label, and the input count
 * read by the master. It is serializable so that Device, which holds an array of them, can be
 * serialized.
 */
using System;

namespace ModbusConfigurator
{
    [Serializable()]
    public class Input
    {
        //wartość odczytana z urządzenia przez Mastera
        public byte mDeviceNumberOfInputs;

        //opis wejścia
        public string mFullInputDesc = "";
        public string mInputDesc = "Wejście";
        //numer wejścia
        public byte mInputNumber;
    
        public Input(byte pDeviceNumberOfInputs, byte pInputNumber)
        {
            mDeviceNumberOfInputs = pDeviceNumberOfInputs;
            mInputNumber = pInputNumber;
        }
    
    }

}
