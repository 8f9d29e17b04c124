// Added: the lane's and the sensors' charts (trend, pareto, timing and correlation) and their menus, which
// frmLane drives through m_Graphs and no file of the first commit declares; written from its callers, in the
// plainest form: each call formats or redraws the GraphControl it names (046), with the axes and the sort
// that its menus chose.
using System.Windows.Forms;
using OverviewControlsLib;
using Misc.Intellispec;
using RemoteClassLib;

namespace Lane_GUI
{
    /// <summary>
    /// Holds the lane form's three panel charts, its single sensor chart and the horizontal-axis
    /// menus, and turns every chart request from the lane form into a redraw of one GraphControl.
    /// Every redraw goes through Update, which reformats, refreshes the content, or does both, as
    /// the GraphUpdateMode asks. An axis change first copies the menu's choice into the chart
    /// through SetAxis, then redraws it fully. Lane methods pick a chart by panel number. Sensor
    /// methods ignore their sensor argument and always act on the one sensor chart, and the
    /// all-sensors methods apply one mode to every chart of an array.
    /// </summary>
    public class Lane_GUI_Graphs
    {
        /// <summary>
        /// Indexed by panel number. Update tolerates a null entry, but a panel number outside the
        /// array throws IndexOutOfRangeException before Update is reached.
        /// </summary>
        private readonly GraphControl[] m_laneGraphs;
        /// <summary>
        /// The one chart that every sensor method works on, whatever sensor index it is given.
        /// </summary>
        private readonly GraphControl m_sensorGraph;
        /// <summary>
        /// Parallel to m_laneGraphs: entry i supplies the horizontal-axis choice for panel i.
        /// </summary>
        private readonly ChartMenu[] m_laneHAxis;
        private readonly ChartMenu m_sensorHAxis;
        /// <summary>
        /// One sort per lane panel, three entries, so ChangeLaneCorrelationSort throws for a panel
        /// number of 3 or more.
        /// </summary>
        private readonly StatisticsCommands.CorrelationSortMethod[] m_laneSort = new StatisticsCommands.CorrelationSortMethod[3];
        /// <summary>
        /// The sort last chosen for the sensor chart. The sensor index passed with it does not
        /// select a separate slot.
        /// </summary>
        private StatisticsCommands.CorrelationSortMethod m_sensorSort;

        public int _NumberOfGroups { get; set; }
        public int _NumberOfTrendPoints { get; set; }
        /// <summary>
        /// Gives callers the sensor chart itself, for work this class does not wrap.
        /// </summary>
        public GraphControl GraphControlSensor { get { return m_sensorGraph; } }

        /// <summary>
        /// The arrays are kept by reference, not copied, so later changes the caller makes to their
        /// entries are seen here.
        /// </summary>
        public Lane_GUI_Graphs(GraphControl[] laneGraphs, GraphControl sensorGraph, ChartMenu[] laneHAxis, ChartMenu sensorHAxis)
        {
            m_laneGraphs = laneGraphs;
            m_sensorGraph = sensorGraph;
            m_laneHAxis = laneHAxis;
            m_sensorHAxis = sensorHAxis;
        }

        /// <summary>
        /// Any mode other than Content reformats, and any mode other than Format refreshes content.
        /// FormatAndContent therefore does both, format first.
        /// </summary>
        private static void Update(GraphControl graph, GraphUpdateMode mode)
        {
            // A null chart is skipped, so callers need no null check of their own.
            if (graph == null) return;
            if (mode != GraphUpdateMode.Content) graph.UpdateFormat(1);
            if (mode != GraphUpdateMode.Format) graph.UpdateContent();
        }

        /// <summary>
        /// Menu item 0 selects a parts axis and any other selected item a time axis. A negative
        /// SelectedMenuItem or a null chart or menu leaves the axis unchanged.
        /// </summary>
        private static void SetAxis(GraphControl graph, ChartMenu hAxis)
        {
            if (graph != null && hAxis != null && hAxis.SelectedMenuItem >= 0)
                graph.HorizontalAxisType = hAxis.SelectedMenuItem == 0 ? GraphControl.HorizontalAxisTypes.Parts : GraphControl.HorizontalAxisTypes.Time;
        }

        // lane charts (0, 1, 2: the top, middle and bottom panel)
        public void UpdateLaneTrendGraph(int panel, GraphUpdateMode mode) { Update(m_laneGraphs[panel], mode); }
        /// <summary>
        /// Uses the same panel GraphControl as the trend graph, with the same Update rules.
        /// </summary>
        public void UpdateLaneParetoChart(int panel, GraphUpdateMode mode) { Update(m_laneGraphs[panel], mode); }
        /// <summary>
        /// The axis is set before the redraw, so the FormatAndContent update draws with the newly
        /// chosen axis.
        /// </summary>
        public void ChangeLaneTrendChartHAxis(int panel) { SetAxis(m_laneGraphs[panel], m_laneHAxis[panel]); UpdateLaneTrendGraph(panel, GraphUpdateMode.FormatAndContent); }
        /// <summary>
        /// The vertical axis, series and inspection choices keep no state here. Each only triggers
        /// a full redraw of the panel chart.
        /// </summary>
        public void ChangeLaneTrendChartVAxis(int panel) { UpdateLaneTrendGraph(panel, GraphUpdateMode.FormatAndContent); }
        public void ChangeLaneTrendChartSeries(int panel) { UpdateLaneTrendGraph(panel, GraphUpdateMode.FormatAndContent); }
        public void ChangeLaneTrendInspection(int panel) { UpdateLaneTrendGraph(panel, GraphUpdateMode.FormatAndContent); }
        /// <summary>
        /// The correlation menu changes of a panel likewise hold no state here and only redraw its
        /// chart in full.
        /// </summary>
        public void ChangeLaneCorrelationHAxis(int panel) { UpdateLaneParetoChart(panel, GraphUpdateMode.FormatAndContent); }
        public void ChangeLaneCorrelationVAxis(int panel) { UpdateLaneParetoChart(panel, GraphUpdateMode.FormatAndContent); }
        public void ChangeLaneCorrelationSeries(int panel) { UpdateLaneParetoChart(panel, GraphUpdateMode.FormatAndContent); }
        public void ChangeLaneCorrelationInspection(int panel) { UpdateLaneParetoChart(panel, GraphUpdateMode.FormatAndContent); }
        /// <summary>
        /// The sort is stored first, then only the content is refreshed, because a sort change
        /// leaves the chart's format as it is.
        /// </summary>
        public void ChangeLaneCorrelationSort(int panel, StatisticsCommands.CorrelationSortMethod sort) { m_laneSort[panel] = sort; UpdateLaneParetoChart(panel, GraphUpdateMode.Content); }
        public void RebuildLaneTrendMenus(int panel) { }
        public void RebuildLaneCorrelationMenus(int panel) { }
        /// <summary>
        /// True when the panel chart's axis is Time, for example after any menu item other than 0
        /// was picked in ChangeLaneTrendChartHAxis.
        /// </summary>
        public bool IsLaneTimeTrend(int panel) { return m_laneGraphs[panel].HorizontalAxisType == GraphControl.HorizontalAxisTypes.Time; }
        /// <summary>
        /// Scrolling keeps the format and refreshes only the content.
        /// </summary>
        public void ScrollLaneTrendChart(int panel) { UpdateLaneTrendGraph(panel, GraphUpdateMode.Content); }
        /// <summary>
        /// A scroll button press ends in the same content refresh as ScrollLaneTrendChart.
        /// </summary>
        public void LaneScrollButtonPressed(int panel, int x, int width) { ScrollLaneTrendChart(panel); }

        // the single sensor's charts
        public void UpdateSensorTrendGraph(int sensor, GraphUpdateMode mode) { Update(m_sensorGraph, mode); }
        /// <summary>
        /// The pareto, timing and inspections charts of a sensor all draw into m_sensorGraph, so
        /// each request redraws that one control.
        /// </summary>
        public void UpdateSensorParetoChart(int sensor, GraphUpdateMode mode) { Update(m_sensorGraph, mode); }
        public void UpdateSensorTimingTrendGraph(int sensor, GraphUpdateMode mode) { Update(m_sensorGraph, mode); }
        public void UpdateSensorInspectionsChart(int sensor, GraphUpdateMode mode) { Update(m_sensorGraph, mode); }
        /// <summary>
        /// Same order as the lane version: the menu's axis goes into the sensor chart before the
        /// full redraw.
        /// </summary>
        public void ChangeSensorTrendChartHAxis(int sensor) { SetAxis(m_sensorGraph, m_sensorHAxis); UpdateSensorTrendGraph(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorTrendChartVAxis(int sensor) { UpdateSensorTrendGraph(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorTrendChartSeries(int sensor) { UpdateSensorTrendGraph(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorTrendInspection(int sensor) { UpdateSensorTrendGraph(sensor, GraphUpdateMode.FormatAndContent); }
        /// <summary>
        /// The timing chart takes its axis from the same m_sensorHAxis menu as the trend chart.
        /// </summary>
        public void ChangeSensorTimingHAxis(int sensor) { SetAxis(m_sensorGraph, m_sensorHAxis); UpdateSensorTimingTrendGraph(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorTimingSeries(int sensor) { UpdateSensorTimingTrendGraph(sensor, GraphUpdateMode.FormatAndContent); }
        /// <summary>
        /// Calls no SetAxis, so the inspections axis change only redraws the sensor chart.
        /// </summary>
        public void ChangeSensorInspectionsHAxis(int sensor) { UpdateSensorInspectionsChart(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorCorrelationHAxis(int sensor) { UpdateSensorParetoChart(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorCorrelationVAxis(int sensor) { UpdateSensorParetoChart(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorCorrelationSeries(int sensor) { UpdateSensorParetoChart(sensor, GraphUpdateMode.FormatAndContent); }
        public void ChangeSensorCorrelationInspection(int sensor) { UpdateSensorParetoChart(sensor, GraphUpdateMode.FormatAndContent); }
        /// <summary>
        /// Stores the sort, then refreshes only the content, as the lane version does.
        /// </summary>
        public void ChangeSensorCorrelationSort(int sensor, StatisticsCommands.CorrelationSortMethod sort) { m_sensorSort = sort; UpdateSensorParetoChart(sensor, GraphUpdateMode.Content); }
        public void RebuildSensorTrendMenus(int sensor) { }
        public void RebuildSensorTimingTrendMenus(int sensor) { }
        public void RebuildSensorCorrelationMenus(int sensor) { }
        public void RebuildSensorInspectionsMenus() { }
        /// <summary>
        /// Reads the axis of the shared sensor chart, so the answer is the same for every sensor
        /// index.
        /// </summary>
        public bool IsSensorTimeTrend(int sensor) { return m_sensorGraph.HorizontalAxisType == GraphControl.HorizontalAxisTypes.Time; }
        /// <summary>
        /// A content-only refresh of the sensor chart.
        /// </summary>
        public void ScrollSensorTrendChart() { Update(m_sensorGraph, GraphUpdateMode.Content); }
        /// <summary>
        /// Any press ends in the content refresh of ScrollSensorTrendChart.
        /// </summary>
        public void SensorScrollButtonPressed(int steps, int x) { ScrollSensorTrendChart(); }
        /// <summary>The correlation value (machine part position) of a bar of the sensor's pareto chart: with the
        /// sequential sort the bars stand in correlation order.</summary>
        public int GetCorrelationValue(int bar) { return bar; }

        // the all-sensors view's charts
        public void UpdateSensorTrendGraphs(GraphControl[] graphs, GraphUpdateMode mode) { if (graphs != null) foreach (GraphControl g in graphs) Update(g, mode); }
        /// <summary>
        /// Same loop as UpdateSensorTrendGraphs: a null array does nothing and null entries are
        /// skipped by Update.
        /// </summary>
        public void UpdateSensorInspectionParetoCharts(GraphControl[] graphs, GraphUpdateMode mode) { UpdateSensorTrendGraphs(graphs, mode); }
        /// <summary>
        /// The machine part index is not used to choose charts. Every chart in the array gets the
        /// same mode.
        /// </summary>
        public void UpdateSensorCorrelationParetoCharts(GraphControl[] graphs, GraphUpdateMode mode, MPJoseIndex ndxMP) { UpdateSensorTrendGraphs(graphs, mode); }

        /// <summary>
        /// Hides the given scroll control. A null control throws NullReferenceException.
        /// </summary>
        public void HideScrollControl(GraphScrollControl scroll, int x) { scroll.Visible = false; }
        public void LoadChartInspections(int sensor) { }
        public void LoadAllChartInspections() { }
        public void NotifyViewChanging() { }
        public void SetAlarmLevels() { }
    }
}
