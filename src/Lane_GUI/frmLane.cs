/*
 * Maps punch panel selections and view enums to display names and view values for the lane form,
 * and exposes read-only views of its online, editing and Freeze-on-Defect state. The all-sensors
 * panel position passes through a lookup array before it is compared, while the single-sensor
 * panel index is compared directly against the view constants. The online-state properties are all
 * derived from m_onlineState. The FOD selection setters forward each change to the part tree view,
 * and the pause method sends a command only while an FOD flag is set.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using PopupDialogLib;

using ModelViewLib;

using Misc.Intellispec;
using Misc;

using Lane_GUI;

namespace Lane_GUI
{
	/// <summary>
	/// The general lane view.
	/// </summary>
	public partial class frmLane : System.Windows.Forms.Form, IView, IBackground, ISharedCaller, ILaneGUI
	{
		/// <summary>
		/// Translates a position in the all-sensors punch panel into a view index through
		/// m_allSensorsViewByPunchPanelSelectionIndex. Any position outside the array yields -1,
		/// including a negative SelectedIndex when nothing is selected.
		/// </summary>
		private int GetAllSensorsViewFromPunchPanelSelectionIndex(int allSensorsViewPunchPanelIndex)
		{
			int retVal = -1;
			if (allSensorsViewPunchPanelIndex >= 0 && allSensorsViewPunchPanelIndex < m_allSensorsViewByPunchPanelSelectionIndex.Length)
			{
				retVal = m_allSensorsViewByPunchPanelSelectionIndex[allSensorsViewPunchPanelIndex];
			}
			return retVal;
		}

		/// <summary>
		/// Resolves the panel position first, so names follow the lookup array rather than the
		/// panel order. An index matching no known view falls back to "ASV#" plus the index, so an
		/// out-of-range position gives "ASV#-1".
		/// </summary>
		private string GetAllSensorsViewName(int allSensorsViewPunchPanelIndex)
		{
			int idx = this.GetAllSensorsViewFromPunchPanelSelectionIndex(allSensorsViewPunchPanelIndex);
			if (idx == (int)AllSensorsViewItem.TrendGraphs) return "Trend Graphs";
			if (idx == (int)AllSensorsViewItem.RejectImages) return "Reject Images";
			if (idx == (int)AllSensorsViewItem.MachinePart1) return "MP1";
			if (idx == (int)AllSensorsViewItem.MachinePart2) return "MP2";
			if (idx == (int)AllSensorsViewItem.MachinePart3) return "MP3";
			if (idx == (int)AllSensorsViewItem.MachinePart4) return "MP4";
			if (idx == (int)AllSensorsViewItem.Inspections) return "Inspections";
			if (idx == (int)AllSensorsViewItem.StatisticsGrid) return "Statistics Grid";
			if (idx == (int)AllSensorsViewItem.FreezeOnDefect) return "Freeze on Defect";
			if (idx == (int)AllSensorsViewItem.WalkBy) return "Walk-By";
			return "ASV#" + idx;
		}

		/// <summary>
		/// Reads the panel's live SelectedIndex. Each known index returns its member, and any other
		/// value, such as -1, is cast unchanged, so callers can receive a value that is not a named
		/// member.
		/// </summary>
		private AllSensorsViewItem GetCurrentAllSensorsView()
		{
			int idx = this.GetAllSensorsViewFromPunchPanelSelectionIndex(this.punchPanel_AllSensorsView.SelectedIndex);
			if (idx == (int)AllSensorsViewItem.TrendGraphs) return AllSensorsViewItem.TrendGraphs;
			if (idx == (int)AllSensorsViewItem.RejectImages) return AllSensorsViewItem.RejectImages;
			if (idx == (int)AllSensorsViewItem.MachinePart1) return AllSensorsViewItem.MachinePart1;
			if (idx == (int)AllSensorsViewItem.MachinePart2) return AllSensorsViewItem.MachinePart2;
			if (idx == (int)AllSensorsViewItem.MachinePart3) return AllSensorsViewItem.MachinePart3;
			if (idx == (int)AllSensorsViewItem.MachinePart4) return AllSensorsViewItem.MachinePart4;
			if (idx == (int)AllSensorsViewItem.Inspections) return AllSensorsViewItem.Inspections;
			if (idx == (int)AllSensorsViewItem.StatisticsGrid) return AllSensorsViewItem.StatisticsGrid;
			if (idx == (int)AllSensorsViewItem.FreezeOnDefect) return AllSensorsViewItem.FreezeOnDefect;
			if (idx == (int)AllSensorsViewItem.WalkBy) return AllSensorsViewItem.WalkBy;
			return (AllSensorsViewItem)idx;
		}

		/// <summary>
		/// Takes a raw view number and compares it with the _SingleSensorView_ fields. A number
		/// matching none of them yields "SSV#" plus the number.
		/// </summary>
		private string GetSingleSensorViewName(int singleSensorView)
		{
			if (singleSensorView == _SingleSensorView_TrendGraphs) return "Trend Graphs";
			if (singleSensorView == _SingleSensorView_RejectImages) return "Reject Images";
			if (singleSensorView == _SingleSensorView_MachineParts) return "Machine Parts";
			if (singleSensorView == _SingleSensorView_SPCGraphs) return "SPC Graphs";
			if (singleSensorView == _SingleSensorView_TimingTrend) return "Timing Trend";
			if (singleSensorView == _SingleSensorView_Inspections) return "Inspections";
			if (singleSensorView == _SingleSensorView_StatisticsGrid) return "Statistics Grid";
			if (singleSensorView == _SingleSensorView_FreezeOnDefect) return "Freeze on Defect";
			return "SSV#" + singleSensorView;
		}

		private SingleSensorViewItem GetCurrentSingleSensorView()
		{
			// Unlike the all-sensors panel, the selected index is used as-is with no lookup array,
			// so the panel order must match the _SingleSensorView_ values.
			int id = this.punchPanel_SingleSensorView.SelectedIndex;

			if (id == _SingleSensorView_TrendGraphs) return SingleSensorViewItem.TrendGraphs;
			if (id == _SingleSensorView_RejectImages) return SingleSensorViewItem.RejectImages;
			if (id == _SingleSensorView_MachineParts) return SingleSensorViewItem.MachineParts;
			if (id == _SingleSensorView_SPCGraphs) return SingleSensorViewItem.SPCGraphs;
			if (id == _SingleSensorView_TimingTrend) return SingleSensorViewItem.TimingTrend;
			if (id == _SingleSensorView_Inspections) return SingleSensorViewItem.Inspections;
			if (id == _SingleSensorView_StatisticsGrid) return SingleSensorViewItem.StatisticsGrid;
			if (id == _SingleSensorView_FreezeOnDefect) return SingleSensorViewItem.FreezeOnDefect;
			// Unmatched indices, including -1, are cast straight to the enum.
			return (SingleSensorViewItem)id;
		}

		private string GetLaneDetailsViewName(LaneDetailsSegment segment, int laneDetailsView)
		{
			int idx_RejectImages = this._LaneDetailsView_LaneRejectImages;
			if (laneDetailsView == _LaneDetailsView_TrendGraphs) return "Trend Graphs";
			if (laneDetailsView == _LaneDetailsView_MachineParts) return "Machine Parts";
			if (laneDetailsView == _LaneDetailsView_LaneStatisticsGrid) return "Statistics Grid";
			// The reject-images slot is shared between segments: it reads "Reject Images" for the
			// Normal segment and "Walk-By" for any other segment. An unmatched view falls through
			// to "LDV#" plus the number.
			if (laneDetailsView == idx_RejectImages) return segment == LaneDetailsSegment.Normal ? "Reject Images" : "Walk-By";
			return "LDV#" + laneDetailsView;
		}

		private static string GetMainViewName(MainView mainView)
		{
			switch (mainView)
			{
				case MainView.LaneDetails: return "Lane Details";
				case MainView.AllSensors: return "All Sensors";
				case MainView.SingleSensor: return "Single Sensor";
				// Members without an explicit label fall back to their enum identifier.
				default: return mainView.ToString();
			}
		}

		/// <summary>
		/// Returns true if is online.
		/// </summary>
		public bool _IsOnline
		{
			// All three online-state properties read the same field, so during GoingOnline or
			// GoingOffline this returns false.
			get { return this.m_onlineState == OnlineState.Online; }
		}

		/// <summary>
		/// True while going online or going offline.
		/// </summary>
		private bool _IsOnOfflineTransition
		{
			get { return this.m_onlineState == OnlineState.GoingOffline || this.m_onlineState == OnlineState.GoingOnline; }
		}

		/// <summary>
		/// True only if the state is definitely online or definitely offline.
		/// </summary>
		private bool _IsOnOfflineDefinite
		{
			// A transition state makes this false; so does any OnlineState value other than the
			// four named here.
			get { return this.m_onlineState == OnlineState.Online || this.m_onlineState == OnlineState.Offline; }
		}

		/// <summary>
		/// True if gridstat (gridstat only) editor is open.
		/// </summary>
		internal bool _IsEditorOpen
		{
			get { return this.m_bEditing; }
		}

		/// <summary>
		/// Returns the handler for the lane statistics grid.
		/// </summary>
		public Lane_GUI_StatisticsGrid StatisticsGrid
		{
			get { return this.m_StatisticsGrid; }
		}

		/// <summary>
		/// True if FreezeOnDefect (FOD) mode is activated from the sensor ImagePanel.
		/// </summary>
		internal bool _FODSensorActive { get; private set; }

		/// <summary>
		/// True if FreezeOnDefect (FOD) mode is activated from the lane pagecontrol.
		/// </summary>
		internal bool _FODLaneActive { get; private set; }

		/// <summary>
		/// If FOD is active this method pauses it.
		/// </summary>
		internal void _FODPauseFreezeOnDefect()
		{
			// Sends the pause only when either flag is set, then clears both, so a repeat call
			// does nothing until a flag is set again. Both flags have private setters, so only
			// this class raises them.
			if (_FODSensorActive || _FODLaneActive)
			{
				RemoteClassLib.ImageCommands.Instance().PauseLaneFreezeOnDefect(true);
				_FODSensorActive = _FODLaneActive = false;
			}
		}

		public bool _FODSelectedFromLane
		{
			get
			{
				return m_FODSelectedFromLane;
			}
			set
			{
				// The part tree view is notified on every assignment, even when the value is
				// unchanged, and it receives the new value.
				m_FODSelectedFromLane = value;

				// Communicate to DefectDBViewer and other button controls that the dataset changed
				TreeViewLib.PartTreeView.Instance().Event_DataSetBSourceChanged(m_FODSelectedFromLane);
			}
		}


		public bool _FODSelectedFromSensor
		{
			get
			{
				return m_FODSelectedFromSensor;
			}
			set
			{
				// Same notification as the lane setter, carrying the sensor flag. The two setters
				// share one event, so the receiver cannot tell which source changed.
				m_FODSelectedFromSensor = value;

				// Communicate to DefectDBViewer and other button controls that the dataset changed
				TreeViewLib.PartTreeView.Instance().Event_DataSetBSourceChanged(m_FODSelectedFromSensor);
			}
		}

		/// <summary>
		/// True if we are suppressing the next FOD auto images swap
		/// </summary>
		private bool _FOD_IsLaneAutoSwapSuppressed
		{
			get
			{
				// Suppression applies only while AutoSwapImages is enabled. It then lasts 10
				// seconds from _FOD_LaneAutoSwapImageSuppressedTime on the local clock: a time
				// stamped 4 s ago gives true, and one stamped 12 s ago gives false.
				if (LaneConfigurationLib.LaneConfiguration.Instance().FreezeOnDefect_AutoSwapImages)
					return (DateTime.Now - this._FOD_LaneAutoSwapImageSuppressedTime).TotalSeconds < 10;
				return false;
			}
		}
	}
}
