/*
 * Builds the menus and fills the graph for a lane's statistical process control view. The source
 * menu lists one sensor's SPC measurements. The type menu picks X bar, range, sigma, trend,
 * distribution or a machine-part correlation chart, and the series and machine-part menus narrow
 * that choice. RebuildSPCMenus refills the source and type menus and then cascades into
 * RebuildSPCSeriesMenu and RebuildSPCMachinePartMenu, so the dependent menus match the current
 * type selection. UpdateSPCChart reads all four menu selections, pushes reject limits to the
 * statistics service, fetches the matching data set and copies it into the graph control. The
 * measurement list filled by RebuildSPCMenus is indexed by the source-menu selection, and the
 * correlation point count and the per-sensor sort method are kept between calls.
 */
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using OverviewControlsLib;
using Selmerix.Localization;
using RemoteClassLib;
using static RemoteClassLib.StatisticsCommands;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SensorType = Misc.Intellispec.SensorTypes;

namespace Lane_GUI
{
    internal partial class Lane_GUI_SPC
    {
        #region Members

        /// <summary>
        /// Type-menu positions. RebuildSPCMenus adds X Bar, Range, Sigma, Trend and Distribution in
        /// this order and then machine-part names from position 5, so these values must follow that
        /// order.
        /// </summary>
        private const int SPC_XBar = 0;
        private const int SPC_R = 1;
        private const int SPC_S = 2;
        private const int SPC_Trend = 3;
        private const int SPC_Distribution = 4;
        private const int SPC_Correlation_MP1 = 5;
        private const int SPC_Correlation_MP2 = 6;
        private const int SPC_Correlation_MP3 = 7;
        private const int SPC_Correlation_MP4 = 8;
        /// <summary>
        /// Largest number of correlation points drawn at once. Longer correlation data sets are
        /// shown as a window that the scroll control moves.
        /// </summary>
        private const int _MaxCorrelationPlotPoints = 20;
        /// <summary>
        /// Maps the "@" keys used by GetText to localized strings; SetText fills it in the
        /// constructor.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Number of points shown in correlation charts. It is kept between UpdateSPCChart calls,
        /// so the last data size and clamping decide the starting value of the next call.
        /// </summary>
        private int _NumberOfSPCPoints = 20;

        /// <summary>
        /// Control limits from the last X bar chart that had data; only that case writes these
        /// fields.
        /// </summary>
        private double _UpperControlLimit = 1;
        private double _LowerControlLimit = 0;

        /// <summary>
        /// Measurements for the sensor last passed to RebuildSPCMenus, in the same order as the
        /// source-menu items, so a source-menu index is also an index into this list.
        /// </summary>
        private List<SPCMeasurement> m_SPCMeasurements = new List<SPCMeasurement>();

        /// <summary>
        /// Correlation sort method per sensor index, set by ChangeCorrelationSort and passed with
        /// every graph request. It has eight entries, all starting as sort by correlation index.
        /// </summary>
        private CorrelationSortMethod[] _SortMethod = new CorrelationSortMethod[]
        {
            CorrelationSortMethod.ByCorrelationIndex,
            CorrelationSortMethod.ByCorrelationIndex,
            CorrelationSortMethod.ByCorrelationIndex,
            CorrelationSortMethod.ByCorrelationIndex,
            CorrelationSortMethod.ByCorrelationIndex,
            CorrelationSortMethod.ByCorrelationIndex,
            CorrelationSortMethod.ByCorrelationIndex,
            CorrelationSortMethod.ByCorrelationIndex
        };

        #endregion Members

        #region Constructors

        public Lane_GUI_SPC()
        {
            // Texts must be loaded before any menu is rebuilt, because every menu caption comes
            // from GetText.
            SetText();
        }

        #endregion Constructors

        #region Methods

        private void SetText()
        {
            // Clearing first means a repeated call starts from an empty dictionary rather than
            // adding to old entries.
            m_text.Clear();

            m_text.Add("@Correlation", Str.Correlation.MachinePart);
            m_text.Add("@Count", Str.Count.DataSet);
            m_text.Add("@Defects", Str.Defects.Dflt);
            m_text.Add("@Distribution", Term.Distribution.Statistics);
            m_text.Add("@R", Str.SYMBOL_SPC_R_.Dflt);
            m_text.Add("@Range", Str.Range.Measurement);
            m_text.Add("@S", Str.SYMBOL_SPC_S_.Dflt);
            m_text.Add("@Sensor", Term.Sensor.Dflt);
            m_text.Add("@Series", Str.Series.Dflt);
            m_text.Add("@Show", Str.Show.ListCaption);
            m_text.Add("@Sigma", Str.Sigma.Dflt);
            m_text.Add("@Trend", Str.Trend.Dflt);
            m_text.Add("@Value", Str.Value.Dflt);
            m_text.Add("@X Bar", Str.X_Bar.Dflt);

            ReSetText();
        }

        private void ReSetText()
        {
        }

        /// <summary>
        /// Resolves a key through m_text, formatted with the optional arguments.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Reloads the sensor's measurements and refills the source and type menus. It keeps the
        /// previously selected measurement when that ID is still present. It returns true when the
        /// ID is not present, and then selects the first item instead. For example, a prior ID that
        /// now sits third keeps item 2 selected and the method returns false. It ends by rebuilding
        /// the series and machine-part menus for the current type.
        /// </summary>
        public bool RebuildSPCMenus
            (
                ChartMenu SourceMenu,
                ChartMenu TypeMenu,
                ChartMenu SeriesMenu,
                TransLabel SeriesLabel,
                ChartMenu MachinePartMenu,
                int SensorIndex
            )
        {
            // Cleared and refilled so that list positions stay equal to source-menu positions.
            m_SPCMeasurements.Clear();

            m_SPCMeasurements.AddRange
                (
                    InspectionManager.Instance().GetSPCMeasurements
                        (
                            false,
                            LanguageTarget.User,
                            SensorID.FromIndex(SensorIndex)
                        )
                );

            var defaultFound = false;

            // Read before the menu is cleared. If the selected tag is not an SPCMeasurementID the
            // result is null and no prior item is matched.
            var priorMeasurementID = SourceMenu.SelectedItemTag as SPCMeasurementID?;
            var iPriorItem = -1;

            SourceMenu.ClearMenuItems();
            foreach (var measurement in m_SPCMeasurements)
            {
                if (priorMeasurementID.HasValue && priorMeasurementID.Value == measurement.MeasurementID)
                {
                    // Items.Count before the add is the index the matching item is about to
                    // receive.
                    iPriorItem = SourceMenu.Items.Count;
                }

                SourceMenu.AddMenuItem(measurement.FullDisplayName, measurement.MeasurementID);
            }

            // A negative index means there was no prior measurement or it was not found, so the
            // caller is told that a default is being used.
            defaultFound = iPriorItem < 0;

            if (defaultFound)
            {
                iPriorItem = 0;
            }

            if (iPriorItem >= 0)
            {
                SourceMenu.SelectedMenuItem = iPriorItem;
            }

            TypeMenu.ClearMenuItems();
            // The order here must match the constants SPC_XBar to SPC_Distribution, which
            // UpdateSPCChart and the series menus test.
            TypeMenu.AddMenuItem(GetText("@X Bar"));
            TypeMenu.AddMenuItem(GetText("@Range"));
            TypeMenu.AddMenuItem(GetText("@Sigma"));
            TypeMenu.AddMenuItem(GetText("@Trend"));
            TypeMenu.AddMenuItem(GetText("@Distribution"));

            // Correlation entries follow Distribution, so the first machine part lands on
            // SPC_Correlation_MP1, position 5.
            if (LaneConfiguration.Instance().EnableCorrelation)
            {
                for (MPJoseIndex MPIndex = MPJoseIndex.FirstIndex; MPIndex < MPJoseIndex.EndIndex; MPIndex++)
                {
                    TypeMenu.AddMenuItem(LaneConfiguration.Instance().GetMachinePartName(MPIndex));
                }
            }
            RebuildSPCSeriesMenu(TypeMenu, SeriesMenu, SeriesLabel, MachinePartMenu);

            return defaultFound;
        }

        /// <summary>
        /// Refills the series menu to suit the selected type. Correlation types get Value, Sigma
        /// and Defects, whose positions 0, 1 and 2 UpdateSPCChart maps to a CorrelationType. Other
        /// types get Sensor at position 0 followed by the machine parts, so item n means machine
        /// part n-1. The machine-part menu is rebuilt afterwards because it depends on the series
        /// choice.
        /// </summary>
        public void RebuildSPCSeriesMenu
            (
                ChartMenu TypeMenu,
                ChartMenu SeriesMenu,
                TransLabel SeriesLabel,
                ChartMenu MachinePartMenu
            )
        {
            SeriesMenu.ClearMenuItems();
            if (TypeMenu.SelectedMenuItem == SPC_Correlation_MP1 ||
                TypeMenu.SelectedMenuItem == SPC_Correlation_MP2 ||
                TypeMenu.SelectedMenuItem == SPC_Correlation_MP3 ||
                TypeMenu.SelectedMenuItem == SPC_Correlation_MP4)
            {
                SeriesMenu.AddMenuItem(GetText("@Value"));
                SeriesMenu.AddMenuItem(GetText("@Sigma"));
                SeriesMenu.AddMenuItem(GetText("@Defects"));
                SeriesLabel.Text = GetText("@Show").AppendColon();
                // With only three items, a selection kept from the longer non-correlation list
                // could point past the end, so it is reset to Value.
                if (SeriesMenu.SelectedMenuItem > 2)
                {
                    SeriesMenu.SelectedMenuItem = 0;
                }
            }
            else
            {
                SeriesMenu.AddMenuItem(GetText("@Sensor"));
                // Machine parts are listed only when correlation is enabled and at least one part
                // is configured; otherwise Sensor is the only entry.
                if (LaneConfiguration.Instance().EnableCorrelation && (LaneConfiguration.Instance().NumberOfMachineParts > 0))
                {
                    for (MPJoseIndex MPIndex = MPJoseIndex.FirstIndex; MPIndex < MPJoseIndex.EndIndex; MPIndex++)
                    {
                        SeriesMenu.AddMenuItem(LaneConfiguration.Instance().GetMachinePartName(MPIndex));
                    }
                }
                SeriesLabel.Text = GetText("@Series").AppendColon();
            }
            // Must follow the series rebuild, since the machine-part menu reads the series
            // selection.
            RebuildSPCMachinePartMenu(TypeMenu, SeriesMenu, MachinePartMenu);
            SeriesMenu.Refresh();
        }

        /// <summary>
        /// Lists the correlation positions of the machine part chosen in the series menu, so that
        /// one position can be plotted. The menu is hidden for correlation chart types and when the
        /// series is Sensor. When correlation is off, the series selection is forced back to
        /// Sensor. UpdateSPCChart passes the selected item here as the correlation index.
        /// </summary>
        public void RebuildSPCMachinePartMenu(ChartMenu TypeMenu, ChartMenu SeriesMenu, ChartMenu MachinePartMenu)
        {
            MachinePartMenu.ClearMenuItems();
            if (TypeMenu.SelectedMenuItem == SPC_Correlation_MP1 || TypeMenu.SelectedMenuItem == SPC_Correlation_MP2 || TypeMenu.SelectedMenuItem == SPC_Correlation_MP3 || TypeMenu.SelectedMenuItem == SPC_Correlation_MP4)
            {
                MachinePartMenu.Visible = false;
            }
            else
            {
                LaneConfiguration LN = LaneConfiguration.Instance();
                if (LN.EnableCorrelation && LN.NumberOfMachineParts > 0)
                {                    
                    if (SeriesMenu.SelectedMenuItem > 0)
                    {
                        // Follows the series menu's visibility so that the two menus appear
                        // together.
                        MachinePartMenu.Visible = SeriesMenu.Visible;
                        // Series item 0 is Sensor, so item 2 means normal machine-part index 1,
                        // which is then converted to its Jose index.
                        MPNormalIndex _MPNormalIndex = (MPNormalIndex)(SeriesMenu.SelectedMenuItem - 1);                        
                        MPJoseIndex _MPJoseIndex = LN.MPJoseIndex(_MPNormalIndex);
                        int numElements = LN.GetCorrelationCount(_MPJoseIndex);
                        bool foundName = false;
                        int numFirstElements = 0;

                        // When the outfeed transfer is sequential, outfeed positions are numbered
                        // after the infeed positions. For example, 6 infeed and 4 outfeed
                        // positions give outfeed labels 7 to 10.
                        if (_MPJoseIndex == MPJoseIndex.BoltPostOutfeed && LN.OutfeedTransferSequential)
                        {
                            numFirstElements = LN.GetCorrelationCount(MPJoseIndex.BoltPostInfeed);
                        }

                        // Configured names for correlation indices are used in place of plain
                        // numbers when a mapping lists any.
                        var mapping = LN.GetMPCorrelationMappingForIndex((int)_MPJoseIndex);
                        List<int> actualIndexList = new List<int>();
                        if (mapping != null)
                        {
                            actualIndexList = mapping.GetMappedCorrelationIndices();
                            if (actualIndexList.Count > 0)
                            {
                                foundName = true;
                                foreach (var mappedIndex in actualIndexList)
                                {                                  
                                    string indexName = mapping.GetNameForIndex(mappedIndex);
                                    MachinePartMenu.AddMenuItem(indexName);                                    
                                }
                            }
                        }

                        // Without a mapping or mapped indices, positions are numbered from 1,
                        // offset by the infeed count when one applies.
                        if (!foundName)
                        {
                            for (int i = 1; i <= numElements; i++)
                            {
                                int displayIndex = i + numFirstElements;
                                MachinePartMenu.AddMenuItem(displayIndex.ToString());
                            }
                        }
                        // The selection returns to the first position after every rebuild.
                        MachinePartMenu.SelectedMenuItem = 0;
                    }
                    else
                    {
                        MachinePartMenu.Visible = false;
                    }
                }
                else
                {
                    // With correlation off there are no machine-part series, so the selection goes
                    // back to Sensor.
                    SeriesMenu.SelectedMenuItem = 0;
                    MachinePartMenu.Visible = false;
                }
            }
            SeriesMenu.Refresh();
            MachinePartMenu.Refresh();
        }

        /// <summary>
        /// Returns true only for a sensor index inside the configured range whose type is scalar
        /// and is not a vision inspection; any other index gives false. UpdateSPCChart uses it to
        /// choose the default machine part for distribution data.
        /// </summary>
        private static bool IsScalar(int SensorIndex)
        {
            var cfg = LaneConfiguration.Instance();

            if (SensorIndex >= 0 && SensorIndex < cfg.NumberOfSensors)
            {
                var sensorCofiguration = cfg.SensorConfiguration[SensorIndex];

                return SensorTypeUtils.IsScalar(sensorCofiguration.SensorType)
                    && sensorCofiguration.SensorType != SensorType.VisionInspection;
            }

            return false;
        }

        /// <summary>
        /// Copies the measurement's reject and warning limits, in retro units, onto the graph. An
        /// undefined measurement leaves the graph's current limits unchanged.
        /// </summary>
        private void ApplyInspectionLimitsToSensorGraph
            (
                GraphControl SensorGraph,
                SPCMeasurement MeasurementToPlot
            )
        {
            if (!MeasurementToPlot.IsDefined)
            {
                return;
            }

            var GraphLimits = MeasurementToPlot.GetRetroSpecLimitsF();

            SensorGraph.LowerRejectLimit = GraphLimits.LowerError;
            SensorGraph.LowerWarningLimit = GraphLimits.LowerWarning;
            SensorGraph.UpperWarningLimit = GraphLimits.UpperWarning;
            SensorGraph.UpperRejectLimit = GraphLimits.UpperError;
        }

        /// <summary>
        /// Converts the four limits already on the graph from retro values to display-scale values.
        /// It must run after ApplyInspectionLimitsToSensorGraph, and only once per apply, because
        /// each call converts whatever value is currently stored.
        /// </summary>
        private void ScaleLimitsOfSensorGraph
            (
                GraphControl SensorGraph,
                SPCMeasurement Measurement
            )
        {
            if (!Measurement.IsDefined)
            {
                return;
            }

            SensorGraph.LowerRejectLimit = (float)Measurement.ConvertRetroValueToScaleValueF(SensorGraph.LowerRejectLimit);
            SensorGraph.LowerWarningLimit = (float)Measurement.ConvertRetroValueToScaleValueF(SensorGraph.LowerWarningLimit);
            SensorGraph.UpperWarningLimit = (float)Measurement.ConvertRetroValueToScaleValueF(SensorGraph.UpperWarningLimit);
            SensorGraph.UpperRejectLimit = (float)Measurement.ConvertRetroValueToScaleValueF(SensorGraph.UpperRejectLimit);
        }

        /// <summary>
        /// Stores the sort method used in later requests for that sensor. Indices outside the
        /// configured sensor count are ignored.
        /// </summary>
        public void ChangeCorrelationSort(int SensorIndex, CorrelationSortMethod SortMethod)
        {
           if ((SensorIndex >= 0) && (SensorIndex < LaneConfiguration.Instance().NumberOfSensors))
           {
              _SortMethod[SensorIndex] = SortMethod;
           }
        }

        /// <summary>
        /// Toggles the scroll control. Closing shrinks it to a 54 by 36 button at ClosedX. Opening
        /// stretches it across the graph at OpenX with a range of 0 to DataElements and moves it to
        /// position 0. It is hidden while its size and position change and shown again at the end.
        /// </summary>
        public void ScrollButtonPressed(GraphControl SensorGraph, GraphScrollControl ScrollControl, int DataElements, int OpenX, int ClosedX)
        {
            ScrollControl.Visible = false;
            if (ScrollControl.IsActive)
            {
                ScrollControl.Left = ClosedX;
                ScrollControl.Size = new Size(54, 36);
                ScrollControl.CloseScroll();
            }
            else
            {
                ScrollControl.Left = OpenX;
                ScrollControl.Size = new Size(SensorGraph.Width, 45);
                ScrollControl.Minimum = 0;
                ScrollControl.Maximum = DataElements;
                ScrollControl.BringToFront();
                ScrollControl.OpenScroll();
                ScrollControl.Position = 0;
            }
            ScrollControl.Visible = true;
        }

        /// <summary>
        /// Turns the series-menu selection into the machine-part index sent with graph settings.
        /// Item 0 (Sensor), or no selection, gives -1. Item n gives normal index n-1, converted to
        /// its Jose index; for example, item 1 gives the Jose index of normal machine part 0.
        /// </summary>
        private int GetJoseAdjustedMachinePartSelection(ChartMenu seriesMenu)
        {
            var mutatedMachinePartIndex = seriesMenu.SelectedMenuItem - 1;

            if (mutatedMachinePartIndex >= 0)
            {
                MPNormalIndex mpNormalIndex = new MPNormalIndex(mutatedMachinePartIndex);

                MPJoseIndex mpJoseIndex = mpNormalIndex.JoseIndex;

                return (int)(MPIndex)mpJoseIndex.JoseIndex;
            }
            else
                return -1;
        }

        /// <summary>
        /// When display names carry an ID and the name contains a space, drops everything from the
        /// last space on, so "Width 12" becomes "Width". Otherwise the name is returned unchanged.
        /// </summary>
        private string RemoveID(string inspectionName)
        {
            if (inspectionName.Contains(" ") && Environment.SeriesV.Inspections.DisplayNameWithID.On)
            {
                string shortName = inspectionName;
                shortName = inspectionName.Substring(0, inspectionName.LastIndexOfAny(new char[] { ' ' }));
                return shortName;
            }
            else
            {
                return inspectionName;
            }
        }

        /// <summary>
        /// Forwards the settings to the statistics service and returns the X bar, R or S data that
        /// it produces.
        /// </summary>
        private static void GetSensorSPCData
            (
                out SPCGraphData GraphData,
                SPCGraphSettings GraphSettings
            )
        {
            StatisticsCommands.Instance().GetSensorSPCData
                (
                    out GraphData,
                    GraphSettings
                );
        }

        /// <summary>
        /// Redraws the SPC graph for the current menu selections. It resolves the source
        /// measurement and tells the statistics service which sensor and source are selected. It
        /// then sets the point count, resets all statistics on the graph and pushes the reject and
        /// warning limits. Finally it fetches and plots data for the chosen chart type.
        /// DataElements receives the number of data items so the caller can size the scroll
        /// control; it stays 0 when SensorIndex is negative.
        /// </summary>
        public unsafe void UpdateSPCChart
            (
            GraphControl SensorGraph,
            ChartMenu SourceMenu,
            ChartMenu TypeMenu,
            ChartMenu SeriesMenu,
            ChartMenu MachinePartMenu,
            GraphScrollControl ScrollControl,
            out int DataElements,
            int SensorIndex,
            bool Reformat
            )
        {
            DataElements = 0;
            LaneConfiguration _Cfg = LaneConfiguration.Instance();
            InspectionManager _InspectionManager = InspectionManager.Instance();
            if (SensorIndex < 0)
                return;

            // Clamped to 0 so the statistics service gets a non-negative source position even when
            // nothing is selected.
            var selectedIndex = SourceMenu.SelectedMenuItem;
            if (selectedIndex < 0)
            {
                selectedIndex = 0;
            }

            var selectedSPCMeasurementIndex = SourceMenu.SelectedMenuItem;
            var selectedSPCMeasurement = SPCMeasurement.Undefined;

            if (selectedSPCMeasurementIndex >= 0)
            {
                // Relies on m_SPCMeasurements having the same order as the source menu, as built
                // by RebuildSPCMenus.
                selectedSPCMeasurement = m_SPCMeasurements[selectedSPCMeasurementIndex];

                // A measurement that the inspection manager rejects is treated as undefined, so
                // the limit helpers below leave the graph's limits alone.
                if (!_InspectionManager.IsValidMeasurement(selectedSPCMeasurement))
                {
                    selectedSPCMeasurement = SPCMeasurement.Undefined;
                }
            }

            StatisticsCommands.Instance().SelectSPCSensorAndSource
                (
                    SensorIndex,
                    selectedIndex
                );

            if (TypeMenu.SelectedMenuItem == SPC_Correlation_MP1 ||
                TypeMenu.SelectedMenuItem == SPC_Correlation_MP2 ||
                TypeMenu.SelectedMenuItem == SPC_Correlation_MP3 ||
                TypeMenu.SelectedMenuItem == SPC_Correlation_MP4)
            {
                // Type item 5 is normal machine part 0, item 6 is machine part 1, and so on.
                MPNormalIndex _MPIndex = (MPNormalIndex)(TypeMenu.SelectedMenuItem - SPC_Correlation_MP1);
                MPJoseIndex _CorrelationMPIndex = LaneConfiguration.Instance().MPJoseIndex(_MPIndex);
                int _CorrelationCount = _Cfg.GetCorrelationCount(_CorrelationMPIndex);
                // Moves the stored point count toward the correlation count, within the cap of 20.
                // With 12 positions, a count of 20 drops to 12 while a count of 8 stays 8. With 30
                // positions, a count of 15 rises to 20 while a count of 25 stays 25.
                if (_NumberOfSPCPoints != _CorrelationCount)
                {
                    if (_CorrelationCount < _MaxCorrelationPlotPoints)
                    {
                        if (_NumberOfSPCPoints > _CorrelationCount)
                        {
                            _NumberOfSPCPoints = _CorrelationCount;
                        }
                    }
                    else
                    {
                        if (_NumberOfSPCPoints < _MaxCorrelationPlotPoints)
                        {
                            _NumberOfSPCPoints = _MaxCorrelationPlotPoints;
                        }
                    }
                }
                SensorGraph.PointCount = _NumberOfSPCPoints;
            }
            else
            {
                // Non-correlation charts use the lane-wide chart point count.
                SensorGraph.PointCount = LaneConfiguration.Instance().NumberOfChartPoints;
            }

            // Every statistic is zeroed so that a chart type or an empty data set does not show
            // values left from the previous chart.
            SensorGraph.ClearData();
            SensorGraph.LowerControlLimit = 0;
            SensorGraph.UpperControlLimit = 0;
            SensorGraph.XDoubleBar = 0;
            SensorGraph.Sigma = 0;
            SensorGraph.Minimum = 0;
            SensorGraph.Maximum = 0;
            SensorGraph.CP = 0;
            SensorGraph.CPK = 0;

            SensorGraph.GraphDisplay = GraphControl.GraphDisplayed.SensorStatisticalProcessControl;

            // Limits must be on the graph before the block below copies them into the request.
            ApplyInspectionLimitsToSensorGraph(SensorGraph, selectedSPCMeasurement);

            {
                // Sends the displayed limits for the selected inspection and retro spec to the
                // statistics service before any data is requested.
                SensorRejectLimits GraphLimits;
                GraphLimits.InspectionID = selectedSPCMeasurement.InspectionID.ID;
                GraphLimits.RetroSpecID = selectedSPCMeasurement.RetroSpecID;
                GraphLimits.LowerRejectLimit = SensorGraph.LowerRejectLimit;
                GraphLimits.UpperRejectLimit = SensorGraph.UpperRejectLimit;
                GraphLimits.LowerWarningLimit = SensorGraph.LowerWarningLimit;
                GraphLimits.UpperWarningLimit = SensorGraph.UpperWarningLimit;

                StatisticsCommands.Instance().SetSensorRejectLimits
                    (
                        SensorIndex,
                        GraphLimits
                    );
            }

            switch (TypeMenu.SelectedMenuItem)
            {
                case SPC_XBar: //XBar Chart
                    SensorGraph.GraphType = GraphControl.GraphTypes.XBar;
                    SensorGraph.VerticalAxisLabel = GetText("@X Bar");

                    SPCGraphData SensorSPCData;

                    SPCGraphSettings settingsSPCXBar;

                    settingsSPCXBar.SensorIndex = SensorIndex;
                    settingsSPCXBar.InspectionIDToPlot = selectedSPCMeasurement.InspectionID.ID;
                    settingsSPCXBar.RetroSpecIDToPlot = selectedSPCMeasurement.RetroSpecID;

                    settingsSPCXBar.SPCGraph = SPCGraphType.XBar;
                    settingsSPCXBar.CorrelationGraph = CorrelationType.Defects;
                    // Gives -1 when Sensor is selected in the series menu, otherwise the chosen
                    // machine part's Jose index.
                    settingsSPCXBar.MachinePartIndex = GetJoseAdjustedMachinePartSelection(SeriesMenu);
                    settingsSPCXBar.CorrelationIndex = MachinePartMenu.SelectedMenuItem;
                    settingsSPCXBar.SortMethod = _SortMethod[SensorIndex];

                    GetSensorSPCData
                        (
                            out SensorSPCData,
                            settingsSPCXBar
                        );

                    // Empty data sets and those larger than 500 are not plotted. DataSize is set
                    // to 0 so that DataElements reports nothing to scroll.
                    if (SensorSPCData.Data.DataSize > 0 && SensorSPCData.Data.DataSize <= 500)
                    {
                        // Scaled before plotting so that values match the graph's scale; series 7
                        // holds the SPC values.
                        ScaleGraphData(ref SensorSPCData, SensorIndex, selectedSPCMeasurement);
                        UpdateGraphSeries(SensorGraph, 7, SensorSPCData.Data);
                        SensorGraph.LowerControlLimit = SensorSPCData.LowerControlLimit;
                        SensorGraph.UpperControlLimit = SensorSPCData.UpperControlLimit;
                        _LowerControlLimit = SensorSPCData.LowerControlLimit;
                        _UpperControlLimit = SensorSPCData.UpperControlLimit;
                        SensorGraph.XDoubleBar = SensorSPCData.XDoubleBar;
                        SensorGraph.Sigma = SensorSPCData.Sigma;
                        SensorGraph.Minimum = SensorSPCData.Minimum;
                        // A negative minimum is shown as 0.
                        if (SensorSPCData.Minimum < 0)
                            SensorGraph.Minimum = 0;
                        SensorGraph.Maximum = SensorSPCData.Maximum;
                        SensorGraph.CP = SensorSPCData.CP;
                        SensorGraph.CPK = SensorSPCData.CPK;
                    }
                    else
                    {
                        SensorSPCData.Data.DataSize = 0;
                    }

                    DataElements = SensorSPCData.Data.DataSize;

                    break;
                case SPC_R: //R Chart
                    SensorGraph.GraphType = GraphControl.GraphTypes.RBar;
                    SensorGraph.VerticalAxisLabel = GetText("@R");

                    SPCGraphData _RSensorData;
                    SPCGraphSettings _ReSensorSettings;
                    _ReSensorSettings.SensorIndex = SensorIndex;
                    _ReSensorSettings.InspectionIDToPlot = selectedSPCMeasurement.InspectionID.ID;
                    _ReSensorSettings.RetroSpecIDToPlot = selectedSPCMeasurement.RetroSpecID;
                    _ReSensorSettings.SPCGraph = SPCGraphType.RBar;
                    _ReSensorSettings.CorrelationGraph = CorrelationType.Defects;
                    _ReSensorSettings.MachinePartIndex = GetJoseAdjustedMachinePartSelection(SeriesMenu);
                    _ReSensorSettings.CorrelationIndex = MachinePartMenu.SelectedMenuItem;
                    _ReSensorSettings.SortMethod = _SortMethod[SensorIndex];

                    GetSensorSPCData
                        (
                            out _RSensorData,
                            _ReSensorSettings
                        );

                    if (_RSensorData.Data.DataSize > 0 && _RSensorData.Data.DataSize <= 500)
                    {
                        ScaleGraphData(ref _RSensorData, SensorIndex, selectedSPCMeasurement);
                        UpdateGraphSeries(SensorGraph, 7, _RSensorData.Data);
                        SensorGraph.LowerControlLimit = _RSensorData.LowerControlLimit;
                        SensorGraph.UpperControlLimit = _RSensorData.UpperControlLimit;
                    }
                    else
                    {
                        _RSensorData.Data.DataSize = 0;
                    }

                    DataElements = _RSensorData.Data.DataSize;

                    break;
                case SPC_S: //S Chart
                    SensorGraph.GraphType = GraphControl.GraphTypes.SBar;
                    SensorGraph.VerticalAxisLabel = GetText("@S");

                    SPCGraphSettings _SSensorSettings;
                    _SSensorSettings.SensorIndex = SensorIndex;
                    _SSensorSettings.InspectionIDToPlot = selectedSPCMeasurement.InspectionID.ID;
                    _SSensorSettings.RetroSpecIDToPlot = selectedSPCMeasurement.RetroSpecID;
                    _SSensorSettings.SPCGraph = SPCGraphType.SBar;
                    _SSensorSettings.CorrelationGraph = CorrelationType.Defects;
                    _SSensorSettings.MachinePartIndex = GetJoseAdjustedMachinePartSelection(SeriesMenu);
                    _SSensorSettings.CorrelationIndex = MachinePartMenu.SelectedMenuItem;
                    _SSensorSettings.SortMethod = _SortMethod[SensorIndex];

                    SPCGraphData _SSensorData;

                    GetSensorSPCData
                        (
                            out _SSensorData,
                            _SSensorSettings
                        );

                    if (_SSensorData.Data.DataSize > 0 && _SSensorData.Data.DataSize <= 500)
                    {
                        ScaleGraphData(ref _SSensorData, SensorIndex, selectedSPCMeasurement);
                        UpdateGraphSeries(SensorGraph, 7, _SSensorData.Data);
                        SensorGraph.LowerControlLimit = _SSensorData.LowerControlLimit;
                        SensorGraph.UpperControlLimit = _SSensorData.UpperControlLimit;
                    }
                    else
                    {
                        _SSensorData.Data.DataSize = 0;
                    }

                    DataElements = _SSensorData.Data.DataSize;

                    break;
                case SPC_Trend: //Trend Chart
                    SensorGraph.GraphType = GraphControl.GraphTypes.Trends;
                    SensorGraph.VerticalAxisLabel = GetText("@Value");

                    SPCTrendGraphData _TrendSensorData;

                    SPCGraphSettings _TrendSettings;
                    _TrendSettings.SensorIndex = SensorIndex;
                    _TrendSettings.InspectionIDToPlot = selectedSPCMeasurement.InspectionID.ID;
                    _TrendSettings.RetroSpecIDToPlot = selectedSPCMeasurement.RetroSpecID;
                    // Trend data is requested with the X bar graph type; the slope and intercept
                    // come back from the separate trend call.
                    _TrendSettings.SPCGraph = SPCGraphType.XBar;
                    _TrendSettings.CorrelationGraph = CorrelationType.Defects;
                    _TrendSettings.MachinePartIndex = GetJoseAdjustedMachinePartSelection(SeriesMenu);
                    _TrendSettings.CorrelationIndex = MachinePartMenu.SelectedMenuItem;
                    _TrendSettings.SortMethod = _SortMethod[SensorIndex];

                    StatisticsCommands.Instance().GetSensorSPCTrendData
                        (
                            out _TrendSensorData,
                            _TrendSettings
                        );

                    // Limits are read again from the measurement and converted to display scale,
                    // so the trend values and the limits share one scale.
                    ApplyInspectionLimitsToSensorGraph
                        (
                            SensorGraph,
                            selectedSPCMeasurement
                        );

                    ScaleLimitsOfSensorGraph(SensorGraph, selectedSPCMeasurement);

                    if (_TrendSensorData.Data.DataSize > 0 && _TrendSensorData.Data.DataSize <= 500)
                    {
                        ScaleGraphData(ref _TrendSensorData, SensorIndex, selectedSPCMeasurement);
                        UpdateGraphSeries(SensorGraph, 7, _TrendSensorData.Data);
                        SensorGraph.TrendSlope = _TrendSensorData.Slope;
                        SensorGraph.TrendIntercept = _TrendSensorData.Intercept;
                        SensorGraph.TrendSlopeDisplay = true;
                    }
                    else
                    {
                        _TrendSensorData.Data.DataSize = 0;
                        // With no data, slope 1 and intercept 0 are stored and the trend line is
                        // hidden.
                        SensorGraph.TrendSlope = 1;
                        SensorGraph.TrendIntercept = 0;
                        SensorGraph.TrendSlopeDisplay = false;
                    }

                    DataElements = _TrendSensorData.Data.DataSize;

                    break;
                case SPC_Distribution: //Distribution Chart
                    SensorGraph.GraphType = GraphControl.GraphTypes.Distribution;

                    // Starts from default values, then every field used by the request is set
                    // below.
                    SPCGraphSettings GraphSettings = default(SPCGraphSettings);
                    
                    GraphSettings.SensorIndex = SensorIndex;
                    GraphSettings.InspectionIDToPlot = selectedSPCMeasurement.InspectionID.ID;
                    GraphSettings.RetroSpecIDToPlot = selectedSPCMeasurement.RetroSpecID;
                    GraphSettings.SPCGraph = SPCGraphType.XBar;
                    GraphSettings.CorrelationGraph = CorrelationType.Defects;
                    GraphSettings.MachinePartIndex = GetJoseAdjustedMachinePartSelection(SeriesMenu);
                    GraphSettings.CorrelationIndex = MachinePartMenu.SelectedMenuItem;
                    GraphSettings.SortMethod = _SortMethod[SensorIndex];

                    // For a scalar sensor with Sensor selected in the series menu (index -1),
                    // machine part 0 is requested instead.
                    if (IsScalar(SensorIndex))
                    {
                        // Special case
                        if (GraphSettings.MachinePartIndex < 0)
                        {
                            GraphSettings.MachinePartIndex = 0;
                        }
                    }

                    DistributionGraphData DistributionSensorData;

                    StatisticsCommands.Instance().GetSensorDistributionData(out DistributionSensorData, GraphSettings);

                    // The distribution always has 22 bins. Scaling converts the bin values to the
                    // measurement's display scale.
                    ScaleGraphData(ref DistributionSensorData, 22, SensorIndex, selectedSPCMeasurement);

                    SensorGraph.XDoubleBar = DistributionSensorData.XDoubleBar;
                    SensorGraph.Sigma = DistributionSensorData.Sigma;
                    SensorGraph.PointCount = 22;
                    SensorGraph.Minimum = DistributionSensorData.Minimum;
                    // When the first bin's value is negative, the minimum is shown as 0.
                    if (DistributionSensorData.BinValue[0] < 0)
                        SensorGraph.Minimum = 0;
                    SensorGraph.Maximum = DistributionSensorData.Maximum;
                    SensorGraph.CP = DistributionSensorData.CP;
                    SensorGraph.CPK = DistributionSensorData.CPK;
                    SensorGraph.VerticalAxisLabel = GetText("@Count");
                    SensorGraph.HorizontalAxisLabel = GetText("@Value");
                    SensorGraph.SetSeriesDataSize(0, 22);

                    // Each bin becomes one point: its count on the vertical axis and its bin value
                    // on the horizontal axis.
                    for (int i = 0; i < 22; i++)
                    {
                        SensorGraph.SetSeriesDataValue
                            (
                                0,
                                i,
                                DistributionSensorData.BinCount[i],
                                DistributionSensorData.BinValue[i]
                            );
                    }
                    DataElements = 22;
                    break;
                case SPC_Correlation_MP1: //Machine Part 1
                case SPC_Correlation_MP2: //Machine Part 2
                case SPC_Correlation_MP3: //Machine Part 3
                case SPC_Correlation_MP4: //Machine Part 4
                    // Uses the same type-to-machine-part mapping as above. The request passes
                    // CorrelationIndex -1 so that data comes for the whole machine part rather
                    // than one selected position.
                    MPNormalIndex _MP = (MPNormalIndex)(TypeMenu.SelectedMenuItem - SPC_Correlation_MP1);
                    MPJoseIndex _CorrelationMP = LaneConfiguration.Instance().MPJoseIndex(_MP);
                    CorrelationType _Correlation = CorrelationType.Value;
                    SensorGraph.VerticalAxisLabel = GetText("@Value");
                    // Series 0 is Value, 1 is Sigma and 2 is Defects, matching the items that
                    // RebuildSPCSeriesMenu adds for correlation types.
                    if (SeriesMenu.SelectedMenuItem == 1)
                    {
                        _Correlation = CorrelationType.Sigma;
                        SensorGraph.VerticalAxisLabel = GetText("@Sigma");
                    }
                    else if (SeriesMenu.SelectedMenuItem == 2)
                    {
                        _Correlation = CorrelationType.Defects;
                        SensorGraph.VerticalAxisLabel = GetText("@Defects");
                    }

                    SPCGraphSettings settings;

                    settings.SensorIndex = SensorIndex;
                    settings.InspectionIDToPlot = selectedSPCMeasurement.InspectionID.ID;
                    settings.RetroSpecIDToPlot = selectedSPCMeasurement.RetroSpecID;
                    settings.SPCGraph = SPCGraphType.XBar;
                    settings.CorrelationGraph = _Correlation;
                    settings.MachinePartIndex = (int)_CorrelationMP;
                    settings.CorrelationIndex = -1;
                    settings.SortMethod = _SortMethod[SensorIndex];

                    CorrelationGraphData _CorrelationSensorData;

                    StatisticsCommands.Instance().GetSPCSensorCorrelationData
                        (
                            out _CorrelationSensorData,
                            settings
                        );

                    if (_CorrelationSensorData.Data.DataSize > 0 && _CorrelationSensorData.Data.DataSize <= 500)
                    {
                        // Defect data is left unscaled; value and sigma data are converted to the
                        // measurement's scale.
                        if (_Correlation != CorrelationType.Defects)
                            ScaleGraphData(ref _CorrelationSensorData, selectedSPCMeasurement);
                    }
                    else
                    {
                        _CorrelationSensorData.Data.DataSize = 0;
                    }

                    // Provisional point count; the plotting branches below replace it with the
                    // windowed count when data exists.
                    SensorGraph.PointCount = _CorrelationSensorData.Data.DataSize;
                    ScaleLimitsOfSensorGraph(SensorGraph, selectedSPCMeasurement);
                    SensorGraph.HorizontalAxisLabel = LaneConfiguration.Instance().GetMachinePartName(_CorrelationMP);
                    DataElements = _CorrelationSensorData.Data.DataSize;

                    // The Value series draws a plot chart in series 1; Sigma and Defects draw bar
                    // charts in series 0.
                    if (SeriesMenu.SelectedMenuItem == 0)
                    {
                        SensorGraph.GraphType = GraphControl.GraphTypes.PlotChart;
                        if (_CorrelationSensorData.Data.DataSize > 0)
                        {
                            int StartIndex = 0;
                            int j = 0;
                            bool Scrolling = false;
                            int scrollPosition = ScrollControl.Position;
                            // Example of the window: with 35 positions, 20 are shown, and a scroll
                            // position above 15 is pulled back to 15 so the window never runs past
                            // the end. The window starts at the scroll position only while the
                            // scroll control is open; otherwise it starts at 0.
                            if (_CorrelationSensorData.Data.DataSize > _MaxCorrelationPlotPoints
                                || _CorrelationSensorData.Data.DataSize > _NumberOfSPCPoints)
                            {
                                if (ScrollControl.IsActive)
                                {
                                    Scrolling = true;
                                }
                                _NumberOfSPCPoints = System.Math.Min(_MaxCorrelationPlotPoints, _CorrelationSensorData.Data.DataSize);
                                if (scrollPosition > _CorrelationSensorData.Data.DataSize - _NumberOfSPCPoints)
                                {
                                    scrollPosition = _CorrelationSensorData.Data.DataSize - _NumberOfSPCPoints;
                                }
                                ScrollControl.Visible = true;
                            }
                            else
                            {
                                // All positions fit on the graph, so every one is shown and the
                                // scroll control is hidden.
                                _NumberOfSPCPoints = _CorrelationSensorData.Data.DataSize;
                                ScrollControl.Visible = false;
                            }
                            SensorGraph.SetSeriesDataSize(1, _NumberOfSPCPoints);
                            if (Scrolling)
                                StartIndex = scrollPosition;
                            while (j < _NumberOfSPCPoints)
                            {
                                SensorGraph.SetSeriesDataValue
                                    (
                                        1,
                                        j,
                                        (float)_CorrelationSensorData.Data.DataValue[StartIndex],
                                        (float)_CorrelationSensorData.Data.AxisValue[StartIndex]
                                    );

                                // The axis value is a zero-based correlation index; adding 1 gives
                                // the one-based index used to look up its label.
                                int labelIndex = (int)_CorrelationSensorData.Data.AxisValue[StartIndex] + 1;
                                SensorGraph.SetBarLabel(j, CorrelationLabels.Instance().GetLabelForCorrelationIndex(_CorrelationMP, labelIndex));
                                StartIndex++;
                                j++;
                            }
                            SensorGraph.PointCount = _NumberOfSPCPoints;
                        }
                    }
                    else
                    {
                        SensorGraph.GraphType = GraphControl.GraphTypes.BarChart;
                        if (_CorrelationSensorData.Data.DataSize > 0)
                        {
                            int j = 0;
                            bool Scrolling = false;
                            int startIndex = 0;
                            int scrollPosition = ScrollControl.Position;
                            if (_CorrelationSensorData.Data.DataSize > _MaxCorrelationPlotPoints
                                || _CorrelationSensorData.Data.DataSize > _NumberOfSPCPoints)
                            {
                                if (ScrollControl.IsActive)
                                {
                                    Scrolling = true;
                                }
                                _NumberOfSPCPoints = System.Math.Min(_MaxCorrelationPlotPoints, _CorrelationSensorData.Data.DataSize);
                                if (scrollPosition > _CorrelationSensorData.Data.DataSize - _NumberOfSPCPoints)
                                {
                                    scrollPosition = _CorrelationSensorData.Data.DataSize - _NumberOfSPCPoints;
                                }
                                ScrollControl.Visible = true;
                            }
                            else
                            {
                                _NumberOfSPCPoints = _CorrelationSensorData.Data.DataSize;
                                ScrollControl.Visible = false;
                            }
                            // Only a window is shown when there are more positions than points.
                            // Otherwise the whole data set is sized into the series and drawing
                            // starts at 0.
                            if (_CorrelationSensorData.Data.DataSize > _NumberOfSPCPoints)
                            {
                                if (!Scrolling)
                                {
                                    startIndex = 0;
                                }
                                else
                                {
                                    startIndex = scrollPosition;
                                }

                                SensorGraph.SetSeriesDataSize(0, _NumberOfSPCPoints);
                            }
                            else
                            {
                                startIndex = 0;
                                SensorGraph.SetSeriesDataSize(0, _CorrelationSensorData.Data.DataSize);
                            }
                            SensorGraph.PointCount = _NumberOfSPCPoints;

                            for (; j < _NumberOfSPCPoints; j++)
                            {
                                SensorGraph.SetSeriesDataValue
                                    (
                                        0,
                                        j,
                                        (float)_CorrelationSensorData.Data.DataValue[startIndex],
                                        (float)_CorrelationSensorData.Data.AxisValue[startIndex]
                                    );
                                int barLabelIndex = (int)_CorrelationSensorData.Data.AxisValue[startIndex] + 1;
                                SensorGraph.SetBarLabel(j, CorrelationLabels.Instance().GetLabelForCorrelationIndex(_CorrelationMP, barLabelIndex));
                                startIndex++;
                            }
                        }
                    }
                    // Correlation charts are reformatted here with 8, so the final block below
                    // only refreshes their content.
                    if (Reformat)
                    {
                        SensorGraph.UpdateFormat(8);
                    }

                    break;
            }
            SensorGraph.ShowLegend = false;
            SensorGraph.ShowAlarmLevel = false;
            // For non-correlation charts, Reformat rebuilds the layout; without Reformat, only the
            // content is redrawn for every chart type.
            if (Reformat)
            {
                if (TypeMenu.SelectedMenuItem == SPC_Correlation_MP1 || TypeMenu.SelectedMenuItem == SPC_Correlation_MP2 || TypeMenu.SelectedMenuItem == SPC_Correlation_MP3 || TypeMenu.SelectedMenuItem == SPC_Correlation_MP4)
                {
                    SensorGraph.UpdateContent();
                }
                else
                {
                    SensorGraph.UpdateFormat(8);
                }
            }
            else
            {
                SensorGraph.UpdateContent();
            }
        }

        /// <summary>
        /// Copies at most PointCount values into the given series, taking the newest values from
        /// the end of the data. For example, with PointCount 50 and 80 values, values 30 to 79 go
        /// into points 0 to 49. Axis values are read from the start of the axis array and shifted
        /// up by 1.
        /// </summary>
        private unsafe void UpdateGraphSeries
            (
                GraphControl Control,
                int SeriesIndex,
                SPCGraphSeriesData SeriesData
            )
        {
            int _PointsOfData;

            // The number of points is the smaller of the graph's capacity and the data size.
            if (Control.PointCount < SeriesData.DataSize)
            {
                _PointsOfData = Control.PointCount;
            }
            else
            {
                _PointsOfData = SeriesData.DataSize;
            }

            Control.SetSeriesDataSize(SeriesIndex, _PointsOfData);

            // The series is still resized when there is no data, which clears it to zero points.
            if (SeriesData.DataSize > 0)
            {
                for (int loop = 0; loop < _PointsOfData; loop++)
                {
                    int seriesIndex = SeriesData.DataSize - _PointsOfData + loop;

                    Control.SetSeriesDataValue
                        (
                            SeriesIndex,
                            loop,
                            SeriesData.DataValue[seriesIndex],
                            SeriesData.AxisValue[loop] + 1.0f
                        );
                }
            }
        }

        #endregion Methods
    }
}
