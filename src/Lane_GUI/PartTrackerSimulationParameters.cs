/*
 * Gathers the part tracker's hardware, PDX and software simulation settings, together with the
 * lane's image source, in one struct. Mode reduces them to a single simulation kind by a fixed
 * priority.
 */
using static RemoteClassLib.PartTrackerCommands;
using LaneConfigurationLib;

namespace Lane_GUI
{
	/// <summary>
	/// NotSimulated is the result when no simulation source applies.
	/// </summary>
	public enum PartTrackerSimulationMode { NotSimulated, Hardware, PDX, Software }

	public struct PartTrackerSimulationParameters
	{
		/// <summary>
		/// Its SimulationType decides both Mode and HardwareSimulationEnabled. Any value other than
		/// None means hardware simulation.
		/// </summary>
		public PartTrackerHWSimulation HardwareSimulation;
		public bool PDXEnabled;
		public PDX2Parameters PDX2Simulation;
		public PartTrackerSoftwareSimulation SoftwareSimulation;
		public bool PDXGeneratedPocketEnabled;
		public LaneConfiguration.ImageSource ImageSource;

		/// <summary>
		/// Order decides the mode: hardware simulation wins, then PDX, then software from an
		/// unknown pick-data image source.
		/// </summary>
		public PartTrackerSimulationMode Mode
		{
			get
			{
				// For example, a hardware simulation type together with PDXEnabled true still
				// gives Hardware.
				if ( HardwareSimulation.SimulationType != PartTrackerHWSimulationTypes.None )
					return PartTrackerSimulationMode.Hardware;
				else if ( PDXEnabled )
					return PartTrackerSimulationMode.PDX;
				else if ( ImageSource == LaneConfiguration.ImageSource.UnknownSupportPickData )
					return PartTrackerSimulationMode.Software;
				else
					return PartTrackerSimulationMode.NotSimulated;
			}
		}

		/// <summary>
		/// The same test as Mode's first branch, so it is true exactly when Mode returns Hardware.
		/// </summary>
		public bool HardwareSimulationEnabled
		{
			get
			{
				return HardwareSimulation.SimulationType != PartTrackerHWSimulationTypes.None;
			}
		}
	}
}
