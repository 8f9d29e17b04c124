/*
 * Fills statistics grids with reject counts for a lane's sensors, for its groups, or for the
 * inspections of one group, and keeps each lane view's two axis menus in step with what the grid
 * shows. Three lane views, indexed 0 to 2, each store a horizontal choice (sensors or groups) and
 * a vertical choice (all, or one group's menu position). SetLaneMenus and SetLaneStatisticsGrids
 * must run before any rebuild or update, because those methods index the arrays these two calls
 * create. Menu changes go through ChangeLaneHAxis and ChangeLaneVAxis, which store the selection,
 * rebuild the detail menu where needed and reformat the grid. Per-sensor inspection grids get all
 * their figures from one batch GetInspectionRejectRates call on an array that ends with a guard
 * entry, which is checked afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Lane_GUI
{
	public class Lane_GUI_StatisticsGrid
	{
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

		// Save menu state
		private int[] m_LaneHAxis = new int[3];
		/// <summary>
		/// Selected vertical menu item per lane view; 0 is the leading "All" item, and higher
		/// values are looked up in m_LaneVAxisGroupMap.
		/// </summary>
		private int[] m_LaneVAxis = new int[3];
		/// <summary>
		/// Slot 0 belongs to the "All" item and stays -1; slots 1 to 16 hold group indices, so at
		/// most 16 named groups fit; -1 means the menu position has no group.
		/// </summary>
		private int[] m_LaneVAxisGroupMap = new int[17];	// From menu item to group index

		// Configuration
		private const int Show_Sensors = 0;
		private const int Show_Groups = 1;
		private const int Detail_All = 0;
		/// <summary>
		/// Bounds every loop over group indices; it starts at 0, so no groups are listed or mapped
		/// until a caller sets it.
		/// </summary>
		private int m_NumberOfGroups = 0;
        public int _NumberOfGroups { get { return this.m_NumberOfGroups; } set { this.m_NumberOfGroups = value; } }
		/// <summary>
		/// Reverse lookup from a group index to its vertical menu position: on a match, Group is
		/// overwritten with the position and true is returned; otherwise Group is left as passed.
		/// Example: with map[1]=0 and map[2]=3, Group=3 becomes 2. The search skips slot 0 and
		/// stops at m_NumberOfGroups.
		/// </summary>
		public bool _ValidLaneVAxisGroupMap(ref int Group)
		{
			bool IsValid = false;

			for (int igroup = 1; igroup <= m_NumberOfGroups; igroup++)
			{
				if (m_LaneVAxisGroupMap[igroup] == Group)
				{
					IsValid = true;
					Group = igroup;
					break;
				}
			}

			return IsValid;
		}

		// Control pointers
		private OverviewControlsLib.ChartMenu[] m_ChartMenuLaneHAxis;
		private OverviewControlsLib.ChartMenu[] m_ChartMenuLaneVAxis;
		private OverviewControlsLib.StatisticsDataGrid[] m_StatisticsDataGridLane;

		// Constructor
        public Lane_GUI_StatisticsGrid()
		{
            // The texts must be registered before any menu or heading asks GetText for them.
            this.SetText();

			// Until a detail menu is built in group view, no menu position maps to a group.
			for (int LaneVAxisGroup = 0; LaneVAxisGroup < 17; LaneVAxisGroup++)
			{
				m_LaneVAxisGroupMap[LaneVAxisGroup] = -1;
			}
        }

        void SetText()
        {
            // Clearing first lets SetText run again without adding duplicate keys.
            m_text.Clear();
            m_text.Add("@All", Selmerix.Localization.Str.All.Groups);
            m_text.Add("@Group", Selmerix.Localization.Str.Group.Dflt);
            m_text.Add("@Groups", Selmerix.Localization.Str.Groups.Dflt);
            m_text.Add("@Inspection", Selmerix.Localization.Str.Inspection.Dflt);
            m_text.Add("@Sensor", Selmerix.Localization.Term.Sensor.Dflt);
            m_text.Add("@Sensors", Selmerix.Localization.Str.Sensors.Dflt);
        }
        private void ReSetText()
        {
        }
        /// <summary>
        /// Resolves one of the keys registered in SetText, passing any format arguments through to
        /// the dictionary.
        /// </summary>
        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return this.m_text.GetText(sKeyFormat, args);
        }

		// Set GUI control references
		public void SetLaneMenus(OverviewControlsLib.ChartMenu HAxis1, OverviewControlsLib.ChartMenu VAxis1,
			OverviewControlsLib.ChartMenu HAxis2, OverviewControlsLib.ChartMenu VAxis2,
			OverviewControlsLib.ChartMenu HAxis3, OverviewControlsLib.ChartMenu VAxis3)
		{
			// Array position is the lane view Index used by every other method.
			m_ChartMenuLaneHAxis = new OverviewControlsLib.ChartMenu[] { HAxis1, HAxis2, HAxis3 };
			m_ChartMenuLaneVAxis = new OverviewControlsLib.ChartMenu[] { VAxis1, VAxis2, VAxis3 };
		}
		public void SetLaneStatisticsGrids(OverviewControlsLib.StatisticsDataGrid Grid1, OverviewControlsLib.StatisticsDataGrid Grid2, OverviewControlsLib.StatisticsDataGrid Grid3)
		{
			m_StatisticsDataGridLane = new OverviewControlsLib.StatisticsDataGrid[] { Grid1, Grid2, Grid3 };
		}

		// Rebuild statistics menus
		public void RebuildLaneStatisticsMenus(int Index)
		{
			// Item order must match Show_Sensors and Show_Groups, since the stored selection is
			// restored by position on the next line.
			m_ChartMenuLaneHAxis[Index].ClearMenuItems();
            m_ChartMenuLaneHAxis[Index].AddMenuItem(this.GetText("@Sensors"));
            m_ChartMenuLaneHAxis[Index].AddMenuItem(this.GetText("@Groups"));
			m_ChartMenuLaneHAxis[Index].SelectedMenuItem = m_LaneHAxis[Index];

			RebuildLaneStatisticsDetailMenu(Index);
		}
		public void RebuildLaneStatisticsDetailMenu(int Index)
		{
			// The group map is reset only in group view; in sensor view it keeps whatever the last
			// group-view rebuild wrote.
			if (m_LaneHAxis[Index] == Show_Groups)
			{
				for (int LaneGroup = 0; LaneGroup < 17; LaneGroup++)
				{
					m_LaneVAxisGroupMap[LaneGroup] = -1;
				}
			}

			// May be null, in which case the vertical menu offers only "All".
			InspectionManagerLib.WalkByGroups WalkByGroups = (InspectionManagerLib.InspectionManager.Instance())._CurrentWalkByGroups;

			m_ChartMenuLaneVAxis[Index].ClearMenuItems();
            m_ChartMenuLaneVAxis[Index].AddMenuItem(this.GetText("@All"));
			if (m_LaneHAxis[Index] == Show_Groups)
			{
				if (WalkByGroups != null)
				{
					// Numbering starts at 1 because position 0 is "All"; unnamed groups are
					// skipped, so positions and indices can drift apart. Example: names "A", "",
					// "B" give map[1]=0 and map[2]=2.
					int GroupNumber = 1;

					for (int GroupIndex = 0; GroupIndex < m_NumberOfGroups; GroupIndex++)
					{
						string MyString = WalkByGroups.GetGroupName(GroupIndex) ?? "";
						if (MyString != "")
						{
							m_ChartMenuLaneVAxis[Index].AddMenuItem(MyString);
							m_LaneVAxisGroupMap[GroupNumber] = GroupIndex;
							GroupNumber++;
						}
					}
				}
			}

			// After ChangeLaneHAxis this is Detail_All, since that method resets the vertical
			// selection first.
			m_ChartMenuLaneVAxis[Index].SelectedMenuItem = m_LaneVAxis[Index];
		}

		// Update statistics grid
		public void UpdateLaneStatisticsGrid(int Index, bool Reformat)
		{
			// With Reformat the grid is cleared and rows are added with colour; without it, the
			// same figures are passed to UpdateItem for rows added earlier. BeginUpdate is paired
			// with EndUpdate at the end of the method.
			m_StatisticsDataGridLane[Index].BeginUpdate();
			if (Reformat)
			{
				m_StatisticsDataGridLane[Index].ClearItems();
				m_StatisticsDataGridLane[Index].UpdateFormat();
			}

			// Get some data
			InspectionManagerLib.InspectionManager InspManager = InspectionManagerLib.InspectionManager.Instance();
			LaneConfigurationLib.LaneConfiguration LaneConfiguration = LaneConfigurationLib.LaneConfiguration.Instance();
			int NumberOfSensors = LaneConfiguration.NumberOfSensors;

			// Update
			if (m_LaneHAxis[Index] == Show_Sensors)
			{
				// Sensors
				m_StatisticsDataGridLane[Index]._NameHeading = this.GetText("@Sensor");

				// Disabled sensors get no row; the row tag is the one-based sensor number,
				// SensorIndex + 1.
				for (int SensorIndex = 0; SensorIndex <= LaneConfiguration.NumberOfSensors - 1; SensorIndex++)
				{
					LaneConfigurationLib.SensorConfiguration SensorConfig = LaneConfiguration.SensorConfiguration[SensorIndex];

					// Get sensor name
					string SensorName = SensorConfig.Name;

					// Show name in label if required
					if (SensorConfig.Enabled)
					{
						RemoteClassLib.StatisticsCommands.RejectData StatisticsData;
						RemoteClassLib.StatisticsCommands.Instance().GetSensorRejectRate(SensorIndex, -1, out StatisticsData);

						if (Reformat)
						{
							m_StatisticsDataGridLane[Index].AddItem(SensorName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, SensorIndex + 1, Color.Black);
						}
						else
						{
							m_StatisticsDataGridLane[Index].UpdateItem(SensorName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, SensorIndex + 1);
						}
					}
				}
			}
			else
			{
				// Groups
                m_StatisticsDataGridLane[Index]._NameHeading = (m_LaneVAxis[Index] == Detail_All ? this.GetText("@Group") : this.GetText("@Inspection"));
				// The heading above was chosen before this null check, so a null group walk leaves
				// a headed but empty grid.
				InspectionManagerLib.WalkByGroups WalkByGroups = InspManager._CurrentWalkByGroups;

				if (WalkByGroups != null)
				{

					if (m_LaneVAxis[Index] == Detail_All)
					{
						// Group detail
						for (int GroupIndex = 0; GroupIndex < m_NumberOfGroups; GroupIndex++)
						{
							// Only named groups get rows, the same rule the detail menu uses.
							string GroupName = WalkByGroups.GetGroupName(GroupIndex) ?? "";
							if (GroupName != "")
							{
								// Get statistics data
								RemoteClassLib.StatisticsCommands.RejectData StatisticsData;
								RemoteClassLib.StatisticsCommands.Instance().GetGroupRejectRate(GroupIndex, -1, out StatisticsData);

								// Add or update item
								if (Reformat)
								{
									m_StatisticsDataGridLane[Index].AddItem(GroupName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, -1, Color.Black);
								}
								else
								{
									m_StatisticsDataGridLane[Index].UpdateItem(GroupName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, -1);
								}
							}
						}
					}
					else
					{
						// Group inspection detail
						if (m_LaneVAxisGroupMap[m_LaneVAxis[Index]] == -1)
						{
							// The stored position maps to no group, for example after the menu was
							// rebuilt with fewer named groups. The menu is moved back to "All",
							// m_LaneVAxis is left as it was, and this pass adds no rows.
							m_ChartMenuLaneVAxis[Index].SelectedMenuItem = Detail_All;
						}
						else
						{
							int GroupIndex = m_LaneVAxisGroupMap[m_LaneVAxis[Index]];

							// Groups with no inspections produce no rows.
							if (WalkByGroups.GetGroupInspectionCount(GroupIndex) > 0)
							{
								// Get current program
								InspectionManagerLib.InspectionPartProgram Program = InspManager._CurrentPartProgram;

								InspectionManagerLib.InspectionID InspectionID;

								// Rows follow the program's inspection order and keep only the
								// members of the chosen group. Figures are fetched before
								// ShowInspection filters a row out.
								foreach (InspectionManagerLib.InspectionBase Inspection in Program._InspectionList)
								{
									InspectionID = Inspection._UniqueID;
									if (WalkByGroups.ContainsID(GroupIndex, InspectionID))
									{
										// Get data
										RemoteClassLib.StatisticsCommands.RejectData StatisticsData;
										RemoteClassLib.StatisticsCommands.Instance().GetGroupRejectRate(GroupIndex, InspectionID.ID, out StatisticsData);

										if (this.ShowInspection(Inspection))
										{
											string InspectionName = Inspection._DisambiguatedDisplayName;

											if (Reformat)
											{
												m_StatisticsDataGridLane[Index].AddItem(InspectionName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, InspectionID.ID, Color.Black);
											}
											else
											{
												m_StatisticsDataGridLane[Index].UpdateItem(InspectionName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, InspectionID.ID);
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Sort and finish
			m_StatisticsDataGridLane[Index].Sort();
			// Sort runs before EndUpdate, so the grid repaints once, already ordered.
			m_StatisticsDataGridLane[Index].EndUpdate();
		}

		// Update statistics grid
		public void UpdateSensorStatisticsGrid(OverviewControlsLib.StatisticsDataGrid SensorGrid, int SensorIndex, bool Reformat)
		{
			// Start update
			SensorGrid.BeginUpdate();
			// Same Reformat rule as the lane grid: AddItem sets the colour, and UpdateItem carries
			// no colour.
			if (Reformat)
			{
				SensorGrid.ClearItems();
				SensorGrid.UpdateFormat();
			}

			// Get inspections
			List<InspectionManagerLib.InspectionBase> Inspections = InspectionManagerLib.InspectionManager.Instance().GetInspectionsOnSensor(InspectionManagerLib.SensorID.FromIndex(SensorIndex));
			int Count = Inspections.Count;

			// Get data
			// Make guard
			RemoteClassLib.StatisticsCommands.RejectData2[] StatisticsDataList = new RemoteClassLib.StatisticsCommands.RejectData2[Count + 1];
			int GuardIndex = StatisticsDataList.Length - 1;
			StatisticsDataList[GuardIndex].ID = -999;

			// Normal entries
			for (int Index = 0; Index < Inspections.Count; Index++)
			{
				// Only IDs are filled in; every other field keeps its default until the batch call
				// writes results.
				StatisticsDataList[Index].ID = Inspections[Index]._UniqueID.ID;
			}

			// Call stats
			RemoteClassLib.StatisticsCommands.Instance().GetInspectionRejectRates(StatisticsDataList);

			// Check guard
			bool CorrectEndGuard = (StatisticsDataList[GuardIndex].ID == -999) &&
				(StatisticsDataList[GuardIndex].RejectData.Total == -111) &&
				(StatisticsDataList[GuardIndex].RejectData.Rejected == -222) &&
				(StatisticsDataList[GuardIndex].RejectData.Warnings == -333) &&
				(StatisticsDataList[GuardIndex].RejectData.LastNRejected == -444);
			// The guard passes only if it still has ID -999 and its four count fields hold -111,
			// -222, -333 and -444 after the call; anything else throws before any row is added.
			if (!CorrectEndGuard)
				throw new Misc.Exceptions.PostConditionFailed("End guard has unexpected value - memory may be corrupted");

			// Display
			string InspectionName;
			RemoteClassLib.StatisticsCommands.RejectData StatisticsData;
			Color InspColor;

			for (int Index = 0; Index < Inspections.Count; Index++)
			{
				InspectionManagerLib.InspectionBase insp = Inspections[Index];

				if (ShowInspection(insp))
				{
					// The name is read directly here, whereas the multi-grid method goes through
					// GetInspectionNameDisplay.
					InspectionName = insp._FullInspectionNameDisplay;
					StatisticsData = StatisticsDataList[Index].RejectData;

					// The first matching check sets the colour: disabled gray, implied disabled
					// dark gray, rejector disabled or sampling red, empty pocket blue, otherwise
					// black. The colour reaches only AddItem, so it refreshes only on a reformat.
					InspColor = Color.Black;
					if (insp._InspectionDisabled)
					{
						InspColor = Color.Gray;
					}
					else if (insp._InspectionImpliedDisabled)
					{
						InspColor = Color.DarkGray;
					}
					else if (insp._RejectorDisabled || insp._IsSamplingInspection)
					{
						InspColor = Color.Red;
					}
					else if (insp._IsEmptyPocket)
					{
						InspColor = Color.Blue;
					}
					else
					{
						InspColor = Color.Black;
					}

					if (Reformat)
					{
						SensorGrid.AddItem(InspectionName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, insp._UniqueID.ID, InspColor);
					}
					else
					{
						SensorGrid.UpdateItem(InspectionName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, insp._UniqueID.ID);
					}
				}
			}

			// Sort and finish
			SensorGrid.Sort();
			SensorGrid.EndUpdate();
		}

		// Update all sensor statistics grids
		public void UpdateSensorStatisticsGrids(OverviewControlsLib.StatisticsDataGrid[] SensorGrid, bool Reformat)
		{
			// Start update
			foreach (OverviewControlsLib.StatisticsDataGrid statisticsDataGrid in SensorGrid)
            {
				// Null grids are skipped here and in the final EndUpdate loop, but the per-sensor
				// loops index SensorGrid directly, so it needs an entry for every configured
				// sensor.
				if (statisticsDataGrid != null)
				{
					statisticsDataGrid.BeginUpdate();
				}
            }

			// Get inspections per sensor
			int NumberOfInspections = InspectionManagerLib.InspectionManager.Instance().CountInspections();
			int NumberOfSensors = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;

			// Get data
			// Make guard
			RemoteClassLib.StatisticsCommands.RejectData2[] StatisticsDataList = new RemoteClassLib.StatisticsCommands.RejectData2[NumberOfInspections + 1];
			int GuardIndex = StatisticsDataList.Length - 1;
			StatisticsDataList[GuardIndex].ID = -999;

			// Write cursor into the flat result array; sensor lists are laid end to end in sensor
			// order.
			int Counter = 0;

			List<List<InspectionManagerLib.InspectionBase>> Inspections = new List<List<InspectionManagerLib.InspectionBase>>(NumberOfSensors);

			// Normal entries
			for (int Index = 0; Index < NumberOfSensors; Index++)
			{
				// Each sensor's list is kept so the display pass can walk the same inspections in
				// the same order.
				Inspections.Add(InspectionManagerLib.InspectionManager.Instance().GetInspectionsOnSensor(InspectionManagerLib.SensorID.FromIndex(Index)));

				foreach (InspectionManagerLib.InspectionBase insp in Inspections[Index])
				{
					StatisticsDataList[Counter++].ID = insp._UniqueID.ID;
				}

				// Setup grid titles
				if (Reformat)
				{
					// Grids are cleared inside the same loop that collects IDs, before any figures
					// arrive.
					SensorGrid[Index].ClearItems();
					SensorGrid[Index].UpdateFormat();
				}
			}

			// Call stats
			RemoteClassLib.StatisticsCommands.Instance().GetInspectionRejectRates(StatisticsDataList);

			// Check guard
			bool CorrectEndGuard = (StatisticsDataList[GuardIndex].ID == -999) &&
				(StatisticsDataList[GuardIndex].RejectData.Total == -111) &&
				(StatisticsDataList[GuardIndex].RejectData.Rejected == -222) &&
				(StatisticsDataList[GuardIndex].RejectData.Warnings == -333) &&
				(StatisticsDataList[GuardIndex].RejectData.LastNRejected == -444);
			if (!CorrectEndGuard)
				throw new Misc.Exceptions.PostConditionFailed("End guard has unexpected value - memory may be corrupted");

			// Display
			int CounterNext = 0;
			string InspectionName;
			RemoteClassLib.StatisticsCommands.RejectData StatisticsData;
			Color InspColor;

			for (int Index = 0; Index < NumberOfSensors; Index++)
			{
				foreach (InspectionManagerLib.InspectionBase insp in Inspections[Index])
				{
					// The cursor advances before ShowInspection, so hidden inspections still use
					// their slot and later reads stay aligned.
					StatisticsData = StatisticsDataList[CounterNext++].RejectData;

					if (this.ShowInspection(insp))
					{
						InspectionName = this.GetInspectionNameDisplay(insp);

						InspColor = Color.Black;

						if (insp._InspectionDisabled)
						{
							InspColor = Color.Gray;
						}
						else if (insp._InspectionImpliedDisabled)
						{
							InspColor = Color.DarkGray;
						}
						else if (insp._RejectorDisabled || insp._IsSamplingInspection)
						{
							InspColor = Color.Red;
						}
						else if (insp._IsEmptyPocket)
						{
							InspColor = Color.Blue;
						}
						else
						{
							InspColor = Color.Black;
						}

						// we don't want rejects from disabled sensors to be displayed
						// in grids.
						if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[Index].Enabled)
						{
							if (Reformat)
							{
								SensorGrid[Index].AddItem(InspectionName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, insp._UniqueID.ID, InspColor);
							}
							else
							{
								SensorGrid[Index].UpdateItem(InspectionName, StatisticsData.Total, StatisticsData.Rejected, StatisticsData.LastNRejected, insp._UniqueID.ID);
							}
						}
					}
				}

				// Sort and finish
				SensorGrid[Index].Sort();
			}

			foreach (OverviewControlsLib.StatisticsDataGrid statisticsDataGrid in SensorGrid)
			{
				if (statisticsDataGrid != null)
				{
					// Each non-null grid's EndUpdate comes after every grid has been filled and
					// sorted.
					statisticsDataGrid.EndUpdate();
				}
			}
		}
        /// <summary>
        /// This is invoked by lane statistics form's selection changed event.
        /// </summary>
		public void ChangeLaneHAxis(int Index)
		{
			// The vertical choice returns to "All" because group positions do not apply to a new
			// horizontal choice. The detail menu is rebuilt before the grid so the group map is
			// current.
			m_LaneHAxis[Index] = m_ChartMenuLaneHAxis[Index].SelectedMenuItem;
			m_LaneVAxis[Index] = Detail_All;
			RebuildLaneStatisticsDetailMenu(Index);
			UpdateLaneStatisticsGrid(Index, true);
		}

        /// <summary>
        /// This is invoked by lane statistics form's selection changed event.
        /// </summary>
		public void ChangeLaneVAxis(int Index)
		{
			// The detail menu is not rebuilt here, so the group map is used as the last rebuild
			// left it.
			m_LaneVAxis[Index] = m_ChartMenuLaneVAxis[Index].SelectedMenuItem;
			UpdateLaneStatisticsGrid(Index, true);
		}

		private string GetInspectionNameDisplay(InspectionManagerLib.InspectionBase inspection)
		{
			// Null gives the literal text "(null)" rather than an exception.
			if (inspection == null)
			{
				return "(null)";
			}

			return inspection._FullInspectionNameDisplay;
        }

        /// <summary>
        /// Returns false as soon as any enabled lane-configuration rule matches: regions hidden,
        /// enhancements hidden, empty pockets hidden, or statistics-excluded inspections not shown.
        /// Example: with HideEmptyPocketsInStatistics on, an empty-pocket inspection gets no row in
        /// any grid.
        /// </summary>
        private bool ShowInspection(InspectionManagerLib.InspectionBase insp)
		{
			LaneConfigurationLib.LaneConfiguration lc = LaneConfigurationLib.LaneConfiguration.Instance();
			if (lc.HideRegionsInGrids)
			{
				if (insp is InspectionManagerLib.Regions.RegionsBase)
					return false;
			}

			if (lc.HideEnhancementsInGrids)
			{
				if (insp is InspectionManagerLib.Enhancements.EnhancementsBase)
					return false;
			}

			if (lc.HideEmptyPocketsInStatistics)
			{
				if (insp._IsEmptyPocket)
					return false;
			}

			if (lc.ShowStatisticsExcludedInspectionsInStatistics == false)
			{
				if (insp._FailureMode == RemoteClassLib.InspectionEditCommands.FailureMode.Excluded)
					return false;
			}

			return true;
		}

	}
}
