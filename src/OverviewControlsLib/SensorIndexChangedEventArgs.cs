/*
 * Event data holding the sensor index selected before the change.
 */
using System;

namespace OverviewControlsLib
{
	public class SensorIndexChangedEventArgs : EventArgs
	{
		public readonly int PrevSensorIndex;

		public SensorIndexChangedEventArgs(int prevSensorIndex)
		{
			PrevSensorIndex = prevSensorIndex;
		}
	}
}
