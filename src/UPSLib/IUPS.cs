namespace UPSLib
{
    /// <summary>
    /// The state a UPS reports: where its output comes from, its battery and its identity.
    /// </summary>
    public interface IUPS
    {
        bool IsConnected();
        string GetManufacturer();
        string GetProductName();
        string GetSerialNumberString();
        OutputSource GetOutputSource();
        int RemainingBatteryCapacity();
        int RunTimeToEmptySec();
    }

    /// <summary>
    /// Called when a USB device was added to or removed from the system.
    /// </summary>
    public delegate void DeviceAddedOrRemoved3015();
}
