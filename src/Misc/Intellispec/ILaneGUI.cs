/*
 * Lets callers refresh the graphs and get the selected defect image's part, time stamp and sensor.
 */
using Misc.Timing;
using Misc.Imaging;

namespace Misc.Intellispec
{
	public interface ILaneGUI
	{
		void UpdateDisplayedGraphs();
        bool GetSelectedDefectImage(out int partID, out TimeStampEx timeStamp, out int sensorIndex);
	}
}
