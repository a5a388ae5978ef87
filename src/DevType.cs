namespace ModbusConfigurator
{
    /// <summary>
    /// Each name must match a case in DeviceDesc.GetDeviceDesc, or it gets zero inputs and outputs.
    /// </summary>
    public static class DevType
    {
        //nazwy modelów urządzeń w konfiguratorze
        public static string[] mDevType = { "8I8O", "6RO", "16RO" };
    }
}
