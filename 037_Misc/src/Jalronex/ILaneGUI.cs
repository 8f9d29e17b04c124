using Misc.Jalronex.InspectionData.MetricEnhanced;
using Misc.Timing;
using Misc.Jalronex.InspectionPoints;
using Misc.Imaging;

namespace Misc.Jalronex
{
	public interface ILaneGUI
	{
		void UpdateDisplayedGraphs();
        /// <summary>
        /// C# requires all three outs to be assigned on every return, including false.
        /// </summary>
        bool GetSelectedDefectImage(out int partID, out TimeStampEx timeStamp, out int sensorIndex);
	}
}
