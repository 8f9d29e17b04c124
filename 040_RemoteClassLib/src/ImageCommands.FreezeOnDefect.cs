// Added: the freeze-on-defect commands that the lane GUI's main window sends (start the lane's or a sensor's
// freeze, change its settings, tell where its image windows now are), and the last setup each sensor's freeze
// was started or changed with, which the window selects its inspection by.
using System;
using System.Collections.Generic;

namespace RemoteClassLib
{
	public partial class ImageCommands
	{
		private readonly Dictionary<int, FreezeOnDefectSetup> m_lastSensorFreezeOnDefectSetup = new Dictionary<int, FreezeOnDefectSetup>();

		private unsafe int SendFreezeOnDefectSetup(Commands command, FreezeOnDefectSetup setup)
		{
			if (setup.LaneOrSensor != FOD_LaneOrSensor.kLane)
				lock (m_lastSensorFreezeOnDefectSetup) m_lastSensorFreezeOnDefectSetup[setup.SensorIndex] = setup;
			return SendMessage(_objectID, (int) command, (IntPtr) (&setup), typeof (FreezeOnDefectSetup));
		}

		public int StartLaneFreezeOnDefect(FreezeOnDefectSetup setup) { return SendFreezeOnDefectSetup(Commands.StartLaneFreezeOnDefect, setup); }

		public int StartSensorFreezeOnDefect(FreezeOnDefectSetup setup) { return SendFreezeOnDefectSetup(Commands.StartSensorFreezeOnDefect, setup); }

		public int UpdateFreezeOnDefect(FreezeOnDefectSetup setup) { return SendFreezeOnDefectSetup(Commands.UpdateFreezeOnDefect, setup); }

		public int FreezeOnDefect_ImageWindowsRelocated(FreezeOnDefectSetup setup) { return SendFreezeOnDefectSetup(Commands.FreezeOnDefectImageWindowsRelocated, setup); }

		/// <summary>The setup the sensor's freeze was last started or changed with; any inspection (-1) before that.</summary>
		public FreezeOnDefectSetup GetLastSensorFreezeOnDefectSetup(int sensorIndex)
		{
			FreezeOnDefectSetup setup;
			lock (m_lastSensorFreezeOnDefectSetup)
				if (m_lastSensorFreezeOnDefectSetup.TryGetValue(sensorIndex, out setup)) return setup;
			setup = new FreezeOnDefectSetup();
			setup.LaneOrSensor = FOD_LaneOrSensor.kSensor;
			setup.SensorIndex = sensorIndex;
			setup.InspectionID = -1;
			return setup;
		}
	}
}
