/*
 * Returns the one shared 3015 UPS object through the IUPS interface.
 */
namespace UPSLib
{
    public static class UPS3015Factory
    {
        public static IUPS Get3015UPS()
        {
            // First use creates it, which also shows its hidden device-change window.
            return TrippLiteSmartOnline3015.Instance();
        }
    }
}
