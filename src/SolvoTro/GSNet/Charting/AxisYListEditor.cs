/*
 * Supplies the axes that a collection editor adds to the Y-axis list, each seeded from the grid's
 * main Y axis. CreateInstance reads that template through this.chart.Grid and copies its range,
 * tick, label, grid-line and origin-line settings onto a new AxisY, so an added axis looks like
 * the main one until edited.
 */
using System;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
  public class AxisYListEditor : AxisTypeListEditorBase
  {
    public AxisYListEditor(Type type)
      : base(type)
    {
      // Sets the inherited types array to the single entry AxisTypeListBase.
      this.types = new Type[1]
      {
        typeof (AxisTypeListBase)
      };
    }

    /// <summary>
    /// itemType is ignored, so the result is always an AxisY.
    /// </summary>
    protected override object CreateInstance(Type itemType)
    {
      AxisY axisY = new AxisY();
      // A missing chart or grid, or any other failure, is swallowed. Values assigned before the
      // failure stay, and the rest keep the constructor defaults of far and center label
      // alignment.
      try
      {
        AxisY template = this.chart.Grid.AxisY;
        axisY.AxisLabelGenerator = template.AxisLabelGenerator;
        axisY.AxisMode = template.AxisMode;
        axisY.AxisPosition = template.AxisPosition;
        axisY.AxisScale = template.AxisScale;
        axisY.Color = template.Color;
        axisY.DateMaxAxisValueUser = template.DateMaxAxisValueUser;
        axisY.DateMinAxisValueUser = template.DateMinAxisValueUser;
        axisY.DisplayOriginLine = template.DisplayOriginLine;
        // Grid-line members are set one by one on the new axis's own GridLineProperties. The
        // template's object is never assigned, and the label and origin-line members are handled
        // the same way.
        axisY.GridLineProperties.Color = template.GridLineProperties.Color;
        axisY.GridLineProperties.DashPattern = template.GridLineProperties.DashPattern;
        axisY.GridLineProperties.DashStyle = template.GridLineProperties.DashStyle;
        axisY.GridLineProperties.Thickness = template.GridLineProperties.Thickness;
        axisY.GridLineProperties.Transparency = template.GridLineProperties.Transparency;
        axisY.GridLinesOn = template.GridLinesOn;
        axisY.IsActive = template.IsActive;
        axisY.IsGapAligned = template.IsGapAligned;
        axisY.LabelFormatMask = template.LabelFormatMask;
        axisY.LabelOffset = template.LabelOffset;
        axisY.LabelProperties.Color = template.LabelProperties.Color;
        axisY.LabelProperties.DrawShadow = template.LabelProperties.DrawShadow;
        using (Font font = template.LabelProperties.Font)
        using (Font clone = font.Clone() as Font)
          axisY.LabelProperties.Font = clone;
        axisY.LabelProperties.HorizontalAlignment = template.LabelProperties.HorizontalAlignment;
        axisY.LabelProperties.RotateAngle = template.LabelProperties.RotateAngle;
        axisY.LabelProperties.TextRenderingMode = template.LabelProperties.TextRenderingMode;
        axisY.LabelProperties.TextTransparency = template.LabelProperties.TextTransparency;
        axisY.LabelProperties.TextTrimmingMode = template.LabelProperties.TextTrimmingMode;
        axisY.LabelProperties.VerticalAlignment = template.LabelProperties.VerticalAlignment;
        axisY.LabelSeries = template.LabelSeries;
        axisY.LineWidth = template.LineWidth;
        axisY.MajorTickCount = template.MajorTickCount;
        axisY.MajorTickGenerator = template.MajorTickGenerator;
        axisY.MajorTickInterval = template.MajorTickInterval;
        axisY.MaxAxisValueUser = template.MaxAxisValueUser;
        axisY.MaxDisplayedLabelChars = template.MaxDisplayedLabelChars;
        axisY.MinAxisValueUser = template.MinAxisValueUser;
        axisY.MinorTicks = template.minorTicks;
        // Offset starts equal to the template's and only changes when the list's ArrangeEvenly
        // runs.
        axisY.Offset = template.Offset;
        axisY.OriginLine.Color = template.OriginLine.Color;
        axisY.OriginLine.DashPattern = template.OriginLine.DashPattern;
        axisY.OriginLine.DashStyle = template.OriginLine.DashStyle;
        axisY.OriginLine.Thickness = template.OriginLine.Thickness;
        axisY.OriginLine.Transparency = template.OriginLine.Transparency;
        axisY.ReverseValueDirection = template.ReverseValueDirection;
        axisY.TickDrawStyle = template.TickDrawStyle;
        axisY.TickMode = template.TickMode;
        axisY.TickSize = template.TickSize;
      }
      catch (Exception )
      {
      }
      // The axis is returned whether or not copying finished.
      return axisY;
    }
  }
}
