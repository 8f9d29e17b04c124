/*
 * Sets up the chart's type, limit lines, axes, axis captions and label generators to match the
 * current graph type, then asks the control to repaint and refresh its content. UpdateFormat
 * stores the display count and applies UpdateFormat_SetDefaults. One switch branch per graph type
 * then overwrites the settings that branch needs, reading shared fields such as _PointCount,
 * _Minimum, _Maximum, _HorizontalAxisType and several flags. Trend and sensor branches size the X
 * axis from the point count, vertical bar branches from the display count, and the distribution
 * branch uses a fixed slot count. Those fields should hold their new values before this method is
 * called, because each branch copies them into the axes and generators at that moment.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
using Selmerix.Localization;

namespace OverviewControlsLib
{
    public partial class GraphControl:TransPanel
    {
        /// <summary>
        /// Reconfigures the chart for _GraphType; GraphDisplayCount sets the X range and tick count
        /// in the vertical bar branches. Settings a branch does not touch keep whatever value they
        /// hold after UpdateFormat_SetDefaults runs.
        /// </summary>
        public void UpdateFormat(Int32 GraphDisplayCount)
        {
            // When the chart object is missing, the method returns before storing the display
            // count. m_GraphDisplayCount then keeps its old value, and neither Invalidate nor
            // UpdateContent is called.
            if (_GSChart.Chart == null) return;  // no chart without the chart control's licence
            // Stored in a field before the switch because the vertical bar branches read
            // m_GraphDisplayCount rather than the parameter.
            m_GraphDisplayCount = GraphDisplayCount;

            // Runs before the switch so every branch starts from the same base settings and only
            // overrides what it changes. A graph type with no case below gets only these base
            // settings before the repaint.
            UpdateFormat_SetDefaults();

            // Each case sets the chart type and limit line mode first, then the X axis, then the Y
            // axis; there is no default case.
            switch (_GraphType)
            {
                // Line chart of defect percent, with limit lines switched off.
                case GraphTypes.TrendDefectPercent:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;

                    // With a parts-based horizontal axis the caption is a fixed translated text;
                    // any other axis type takes its caption from the time-based helper.
                    if (_HorizontalAxisType == HorizontalAxisTypes.Parts)
                        _XAxisLabel.Text = GetText("@Part Count (x1000)");
                    else
                    {
                        _XAxisLabel.Text = GetXAxisTimeBasedText();
                    }                    

                    // One major tick per gap between neighbouring points, so 12 points give 11
                    // ticks.
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    // The trend generator gets its format, range and point count here and is then
                    // attached to the X axis. Every trend branch reuses the same
                    // _TrendXAxisLabelGenerator field and sets each of these values again.
                    _TrendXAxisLabelGenerator.Format = GetXAxisFormat();
                    // Tick size 0 here; among the trend branches only the cost and value branch
                    // uses 2.
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _TrendXAxisLabelGenerator.Maximum = _Maximum;
                    _TrendXAxisLabelGenerator.Minimum = _Minimum;
                    _TrendXAxisLabelGenerator.PointCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _TrendXAxisLabelGenerator;
                    // SetSkip is given the PointCount property, while the lines above use the
                    // _PointCount field.
                    _TrendXAxisLabelGenerator.SetSkip(PointCount);

                    // Two decimal places on the Y labels for a percentage; the count trend below
                    // uses "0" instead.
                    VerticalAxisLabel = GetText("@Defect %");
                    // Five Y major ticks, as in every trend branch.
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Same layout as the percent trend apart from the Y caption and a whole-number Y
                // format.
                case GraphTypes.TrendDefectCount:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;

                    if (_HorizontalAxisType == HorizontalAxisTypes.Parts)
                        _XAxisLabel.Text = GetText("@Part Count (x1000)");
                    else
                    {
                        _XAxisLabel.Text = GetXAxisTimeBasedText();
                    }                    

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _TrendXAxisLabelGenerator.Format = GetXAxisFormat();
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _TrendXAxisLabelGenerator.Maximum = _Maximum;
                    _TrendXAxisLabelGenerator.Minimum = _Minimum;
                    _TrendXAxisLabelGenerator.PointCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _TrendXAxisLabelGenerator;
                    _TrendXAxisLabelGenerator.SetSkip(PointCount);

                    // Caption for counts; the Y format that follows drops decimals.
                    VerticalAxisLabel = GetText("@Defects");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Differs from the percent trend branch in three ways. The X caption is time-based
                // whatever _HorizontalAxisType holds, the X axis BarGap is set to 0, and a right
                // margin of 75 is set on the grid.
                case GraphTypes.TrendDualAxis: // just like trend defect %
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;

                    _XAxisLabel.Text = GetXAxisTimeBasedText();

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _TrendXAxisLabelGenerator.Format = GetXAxisFormat();
                    _GSChart.Chart.Grid.AxisX.BarGap = 0;
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _TrendXAxisLabelGenerator.Minimum = _Minimum;
                    _TrendXAxisLabelGenerator.Maximum = _Maximum;
                    _TrendXAxisLabelGenerator.PointCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _TrendXAxisLabelGenerator;
                    _TrendXAxisLabelGenerator.SetSkip(PointCount);

                    VerticalAxisLabel = GetText("@Defect %");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;

                    // This is the only branch that sets MarginAxisRight.
                    _GSChart.Chart.Grid.MarginAxisRight = 75;
                    break;

                // Cost and value trends share one branch; inner checks on _GraphType pick the
                // parts that differ.
                case GraphTypes.TrendDefectCost:
                case GraphTypes.TrendValue:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;

                    // Only the value trend sets the X caption. For the cost trend no line in this
                    // branch writes _XAxisLabel.Text, so it keeps the text it had when the switch
                    // was entered.
                    if (_GraphType == GraphTypes.TrendValue)
                    {
                        if (_HorizontalAxisType == HorizontalAxisTypes.Parts)
                            _XAxisLabel.Text = GetText("@Part Count (x1000)");
                        else
                        {
                            _XAxisLabel.Text = GetXAxisTimeBasedText();
                        }
                    }

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _TrendXAxisLabelGenerator.Format = GetXAxisFormat();
                    // Tick size 2 here, where the other trend branches use 0.
                    _GSChart.Chart.Grid.AxisX.TickSize = 2;
                    _TrendXAxisLabelGenerator.Maximum = _Maximum;
                    _TrendXAxisLabelGenerator.Minimum = _Minimum;
                    _TrendXAxisLabelGenerator.PointCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _TrendXAxisLabelGenerator;
                    _TrendXAxisLabelGenerator.SetSkip(PointCount);

                    // The cost trend puts _CurrencyUnit in the vertical caption as it stands. The
                    // value trend and any other type leave VerticalAxisLabel unchanged here.
                    switch (_GraphType)
                    {
                        case GraphTypes.TrendDefectCost:
                            VerticalAxisLabel = _CurrencyUnit;
                            break;

                        case GraphTypes.TrendValue:
                            break;

                        default:
                            break;
                    }

                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    // Both cost and value trends use two decimal places on the Y axis.
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;                    
                    break;

                // Line chart of the inspection mean; the X axis setup matches the defect trends,
                // including the parts or time caption choice.
                case GraphTypes.TrendMean:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;

                    if (_HorizontalAxisType == HorizontalAxisTypes.Parts)
                        _XAxisLabel.Text = GetText("@Part Count (x1000)");
                    else
                    {
                        _XAxisLabel.Text = GetXAxisTimeBasedText();
                    }                    

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _TrendXAxisLabelGenerator.Format = GetXAxisFormat();
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _TrendXAxisLabelGenerator.Maximum = _Maximum;
                    _TrendXAxisLabelGenerator.Minimum = _Minimum;
                    _TrendXAxisLabelGenerator.PointCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _TrendXAxisLabelGenerator;
                    _TrendXAxisLabelGenerator.SetSkip(PointCount);

                    VerticalAxisLabel = GetText("@Inspection Mean");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;                    
                    break;                

                // Same as the mean trend except for the Y caption.
                case GraphTypes.TrendSTD:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;

                    if (_HorizontalAxisType == HorizontalAxisTypes.Parts)
                        _XAxisLabel.Text = GetText("@Part Count (x1000)");
                    else
                    {
                        _XAxisLabel.Text = GetXAxisTimeBasedText();
                    }                    

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _TrendXAxisLabelGenerator.Format = GetXAxisFormat();
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _TrendXAxisLabelGenerator.Maximum = _Maximum;
                    _TrendXAxisLabelGenerator.Minimum = _Minimum;
                    _TrendXAxisLabelGenerator.PointCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _TrendXAxisLabelGenerator;
                    _TrendXAxisLabelGenerator.SetSkip(PointCount);

                    VerticalAxisLabel = GetText("@Inspection STD");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;                                    
                    break;

                // Same as the mean trend except for the Y caption.
                case GraphTypes.TrendCPK:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;

                    if (_HorizontalAxisType == HorizontalAxisTypes.Parts)
                        _XAxisLabel.Text = GetText("@Part Count (x1000)");
                    else
                    {
                        _XAxisLabel.Text = GetXAxisTimeBasedText();
                    }

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _TrendXAxisLabelGenerator.Format = GetXAxisFormat();
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _TrendXAxisLabelGenerator.Maximum = _Maximum;
                    _TrendXAxisLabelGenerator.Minimum = _Minimum;
                    _TrendXAxisLabelGenerator.PointCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _TrendXAxisLabelGenerator;
                    _TrendXAxisLabelGenerator.SetSkip(PointCount);

                    VerticalAxisLabel = GetText("@Inspection CPK");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;                                    
                    break;

                // Horizontal bar layout is shared through UpdateFormat_HBarCommon. The caption and
                // number format go on the X axis label and generator, and they are set after the
                // shared call, so these two settings take precedence over any it makes.
                case GraphTypes.HorizontalBarPercent:
                    UpdateFormat_HBarCommon();
                    _XAxisLabel.Text = GetText("@Defect %");
                    _XAxisLabelGenerator.Format = "0.00";
                    break;

                // Whole-number labels for counts, with the same shared horizontal bar layout as
                // the percent case.
                case GraphTypes.HorizontalBarCount:
                    UpdateFormat_HBarCommon();
                    _XAxisLabelGenerator.Format = "0";
                    _XAxisLabel.Text = GetText("@Defects");
                    break;

                // Vertical bar chart with limit lines off and no X grid lines.
                case GraphTypes.VerticalBarMean:
                    _GSChart.Chart.ChartType = ChartType.Bar2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    // default(AxisMode) is the enum's zero value, whichever member that is; the
                    // trend branches use Category instead.
                    _GSChart.Chart.Grid.AxisX.AxisMode = default(AxisMode);
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    // Ticks and user range both follow m_GraphDisplayCount, so with a count of 10
                    // the X axis runs from 0 to 10 with 10 major ticks.
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 0;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.BarGap = 50;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _BarLabelGenerator;
                    // The bar generator's skip is based on the display count, not on the point
                    // count as in the trend branches.
                    _BarLabelGenerator.SetSkip(m_GraphDisplayCount);
                    
                    VerticalAxisLabel = GetText("@Inspection Mean");
                    // The mean, STD, CPK and count bars use eight Y ticks; the percent bar uses
                    // five.
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 8;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    // Only this branch can switch the Y scale to BestFit, and only when
                    // _UseBestFitOnYaxis is set; every other branch sets AutoRound.
                    _GSChart.Chart.Grid.AxisY.AxisScale = (_UseBestFitOnYaxis) ? AxisScaleType.BestFit : AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Same as the mean bar except for the Y caption and a fixed AutoRound Y scale.
                case GraphTypes.VerticalBarSTD:
                    _GSChart.Chart.ChartType = ChartType.Bar2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;                    
                    _GSChart.Chart.Grid.AxisX.AxisMode = default(AxisMode);
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 0;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.BarGap = 50;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _BarLabelGenerator;
                    _BarLabelGenerator.SetSkip(m_GraphDisplayCount);
                    
                    VerticalAxisLabel = GetText("@Inspection STD");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 8;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Same as the STD bar except for the Y caption.
                case GraphTypes.VerticalBarCPK:
                    _GSChart.Chart.ChartType = ChartType.Bar2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisMode = default(AxisMode);
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 0;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.BarGap = 50;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _BarLabelGenerator;
                    _BarLabelGenerator.SetSkip(m_GraphDisplayCount);
                    
                    VerticalAxisLabel = GetText("@Inspection CPK");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 8;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.00";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Percent and count bars also set TickMode. The mean, STD and CPK bars leave
                // TickMode as it was before the switch.
                case GraphTypes.VerticalBarPercent:
                    _GSChart.Chart.ChartType = ChartType.Bar2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisMode = default(AxisMode);
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 0;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.BarGap = 50;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _BarLabelGenerator;
                    // With _CategoryLabelsOnTopOfBar set, X ticks start at zero; otherwise X ticks
                    // are turned off.
                    _GSChart.Chart.Grid.AxisX.TickMode = (_CategoryLabelsOnTopOfBar) ? TickMode.OnStartAtZero : TickMode.Off;
                    _BarLabelGenerator.SetSkip(m_GraphDisplayCount);
                    
                    VerticalAxisLabel = GetText("@Defect %");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    // The Y format is chosen from the generator's AxisMaximum as it stands now.
                    // Nothing in this method updates AxisMaximum, so the choice is based on
                    // whatever it held when UpdateFormat was called.
                    _YAxisLabelGenerator.Format = FindVerticalBarAxisFormat(_YAxisLabelGenerator.AxisMaximum);
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Same as the percent bar apart from eight Y ticks, the caption and a whole-number
                // Y format.
                case GraphTypes.VerticalBarCount:
                    _GSChart.Chart.ChartType = ChartType.Bar2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisMode = default(AxisMode);
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 0;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = m_GraphDisplayCount;
                    _GSChart.Chart.Grid.AxisX.BarGap = 50;
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _BarLabelGenerator;
                    _GSChart.Chart.Grid.AxisX.TickMode = (_CategoryLabelsOnTopOfBar) ? TickMode.OnStartAtZero : TickMode.Off;
                    _BarLabelGenerator.SetSkip(m_GraphDisplayCount);
                    
                    VerticalAxisLabel = GetText("@Defects");
                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 8;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Line chart with LimitLineMode.Both, drawn in blue with thickness 2.
                case GraphTypes.SensorXBar:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Both;

                    _GSChart.Chart.Grid.LimitLines.LineProperties.Color = Color.Blue;
                    _GSChart.Chart.Grid.LimitLines.LineProperties.Thickness = 2;

                    _XAxisLabel.Text = GetText("@Samples");

                    // The sensor X axis runs by sample number from 1 to _PointCount, so 50 samples
                    // give a range of 1 to 50 with 49 major ticks.
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    // AxisPosition Left is set only in the sensor and distribution branches.
                    _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Left;
                    _XAxisLabelGenerator.Format = "0";
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    // Uses the plain X generator with whole-number labels instead of the trend
                    // generator; it receives only the point count, not the minimum or maximum.
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _XAxisLabelGenerator;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 1;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = _PointCount;
                    _XAxisLabelGenerator.PointCount = _PointCount;
                    _XAxisLabelGenerator.SetSkip(PointCount);

                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    // When _SingleLimit is set Y labels are whole numbers; otherwise they have
                    // three decimal places.
                    _YAxisLabelGenerator.Format = (_SingleLimit) ? "0" : "0.000";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;                    
                    break;

                // Same as the X-bar branch except that the Y format is always three decimal
                // places.
                case GraphTypes.SensorR:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Both;

                    _GSChart.Chart.Grid.LimitLines.LineProperties.Color = Color.Blue;
                    _GSChart.Chart.Grid.LimitLines.LineProperties.Thickness = 2;

                    _XAxisLabel.Text = GetText("@Samples");

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Left;
                    _XAxisLabelGenerator.Format = "0";
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _XAxisLabelGenerator;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 1;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = _PointCount;
                    _XAxisLabelGenerator.PointCount = _PointCount;
                    _XAxisLabelGenerator.SetSkip(PointCount);

                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.000";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Same X and Y setup as the range branch, but limit lines are switched off and
                // their colour and thickness are not set.
                case GraphTypes.SensorS:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _XAxisLabel.Text = GetText("@Samples");

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;                    
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Left;
                    _XAxisLabelGenerator.Format = "0";
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _XAxisLabelGenerator;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 1;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = _PointCount;
                    _XAxisLabelGenerator.PointCount = _PointCount;
                    _XAxisLabelGenerator.SetSkip(PointCount);

                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = "0.000";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Same as the X-bar branch, but the limit lines are red and the Y format again
                // depends on _SingleLimit.
                case GraphTypes.SensorTrend:
                    _GSChart.Chart.ChartType = ChartType.Line2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Both;

                    _GSChart.Chart.Grid.LimitLines.LineProperties.Color = Color.Red;
                    _GSChart.Chart.Grid.LimitLines.LineProperties.Thickness = 2;

                    _XAxisLabel.Text = GetText("@Samples");

                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount - 1;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisX.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisX.AxisScale = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Left;
                    _XAxisLabelGenerator.Format = "0";
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _XAxisLabelGenerator;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 1;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = _PointCount;
                    _XAxisLabelGenerator.PointCount = _PointCount;
                    _XAxisLabelGenerator.SetSkip(PointCount);

                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _YAxisLabelGenerator.Format = (_SingleLimit) ? "0" : "0.000";
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;

                // Bar chart whose X axis always has 22 slots, from 0 to 22, whatever _PointCount
                // holds, with a bar gap of 25.
                case GraphTypes.Distribution:
                    _GSChart.Chart.ChartType = ChartType.Bar2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
                    _GSChart.Chart.Grid.AxisX.AxisScale  = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisMode = default(AxisMode);
                    _GSChart.Chart.Grid.AxisX.AxisPosition = AxisPositionType.Left;
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = 22;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 0;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = 22;
                    _GSChart.Chart.Grid.AxisX.BarGap = 25;
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    // The X generator receives _Minimum, _Maximum and _PointCount plus a
                    // three-decimal format. The sensor branches give it only the point count and a
                    // whole-number format.
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _XAxisLabelGenerator;
                    _XAxisLabelGenerator.Maximum = _Maximum;
                    _XAxisLabelGenerator.Minimum = _Minimum;
                    _XAxisLabelGenerator.PointCount = _PointCount;
                    _XAxisLabelGenerator.SetSkip(PointCount);
                    _XAxisLabelGenerator.Format = "0.000";

                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    // The Y format is set after the generator is attached to the axis, the reverse
                    // of the order in the other branches.
                    _YAxisLabelGenerator.Format = "0";
                    break;

                // Both correlation types share a stacked bar chart with one slot per point, so a
                // _PointCount of 8 gives an X range of 0 to 8 with 8 ticks.
                case GraphTypes.SensorCorrelation:
                case GraphTypes.SensorCorrelationValue:
                    _GSChart.Chart.ChartType = ChartType.BarStacked2D;
                    _GSChart.Chart.Grid.LimitLines.LimitLineMode = LimitLineMode.Off;
                    _GSChart.Chart.Grid.AxisX.GridLinesOn = false;
                    _GSChart.Chart.Grid.AxisX.AxisScale  = AxisScaleType.AutoRound;
                    _GSChart.Chart.Grid.AxisX.AxisMode = default(AxisMode);
                    _GSChart.Chart.Grid.AxisX.MajorTickCount = _PointCount;
                    _GSChart.Chart.Grid.AxisX.MinAxisValueUser = 0;
                    _GSChart.Chart.Grid.AxisX.MaxAxisValueUser = _PointCount;
                    _GSChart.Chart.Grid.AxisX.BarGap = 25;
                    _GSChart.Chart.Grid.AxisX.TickSize = 0;
                    _GSChart.Chart.Grid.AxisX.AxisLabelGenerator = _BarLabelGenerator;
                    // Skip for the bar generator uses the PointCount property, in line with the
                    // slot count above.
                    _BarLabelGenerator.SetSkip(PointCount);

                    _GSChart.Chart.Grid.AxisY.MajorTickCount = 5;
                    _GSChart.Chart.Grid.AxisY.GridLinesOn = true;
                    _GSChart.Chart.Grid.AxisY.AxisMode = AxisMode.Category;
                    _GSChart.Chart.Grid.AxisY.AxisScale = AxisScaleType.AutoRound;
                    // No Y format and no captions are set here, so the Y generator keeps the
                    // format it already had and both axis captions keep their earlier text.
                    _GSChart.Chart.Grid.AxisY.AxisLabelGenerator = _YAxisLabelGenerator;
                    break;
            }
            // Invalidate only queues a repaint of the control, so the new settings appear on the
            // next paint.
            this.Invalidate();
            // The flag is cleared before UpdateContent runs, so that call and later ones see the
            // legend as not yet filled in.
            _LegendIsFilledIn = false;
            // Refreshes the content after the format is in place, so it is applied to the axes
            // configured above.
            UpdateContent();
        }
    }
}
