using System.Runtime.Remoting;
using ModelViewLib;
using Misc;
namespace RemoteClassLib
{
    // Once you check in these changes to source control
    // you then have to edit and add these changes to the files available in UpdateLib 
    public enum PDX_SelectPartDetect : ushort
    {
        /// <summary>
        /// Values are sent as ushort; 0 disables part detect and 3 selects part detect 0, so other
        /// numbers have no named meaning here.
        /// </summary>
        ePDXPartDetect_Disabled = 0,
        ePDXPartDetect0_Enabled = 3
    };

    public enum PDX_PocketDelaySource : ushort
    {
        PartTrackerCalculated = 0,
        PocketDelaysArray = 1,
        // names the PDX pocket delays screen uses: the tracker's own delays, or corrected by the array
        Direct = PartTrackerCalculated, TipOffsets = PocketDelaysArray
    };
}
