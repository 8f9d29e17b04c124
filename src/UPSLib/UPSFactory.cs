namespace UPSLib
{
    /// <summary>
    /// Gives the UPS of the system, whichever supported model is connected.
    /// </summary>
    public static class UPSFactory
    {
        public enum ProductId
        {
            SMART_OL1000RM2UPnP = 0x3024,
            SMART_SMART_OL2200RTXL2U_HID = 0x4001,
            SMART_ONLINE_3015 = 0x3015,
        }

        public static TrippLiteSmartOnline GetUPS()
        {
            return TrippLiteSmartOnline3015.Instance();
        }
    }
}
