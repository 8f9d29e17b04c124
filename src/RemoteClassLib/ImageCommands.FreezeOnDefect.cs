// Added: the freeze-on-defect commands that the lane GUI's main window sends (start the lane's or a sensor's
// freeze, change its settings, tell where its image windows now are), and the last setup each sensor's freeze
// was started or changed with, which the window selects its inspection by.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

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

		/// <summary>
		/// The pictures a scalar sensor's frozen image shows while idle, at a warning and at a reject (PNG; none
		/// for a state without one), one message each (param2: 0 idle, 1 warning, 2 reject).
		/// </summary>
		public int SetFODBackgroundImages(int sensorIndex, Bitmap idle, Bitmap warning, Bitmap reject)
		{
			int result = 0;
			Bitmap[] images = { idle, warning, reject };
			for (int state = 0; state < images.Length; state++)
			{
				byte[] png = new byte[0];
				if (images[state] != null)
					using (MemoryStream stream = new MemoryStream())
					{
						images[state].Save(stream, ImageFormat.Png);
						png = stream.ToArray();
					}
				result = SendMessage(_objectID, (int) Commands.SetFODBackgroundImage, png, sensorIndex, state);
			}
			return result;
		}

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
