/*
 * Produces the axes that a collection editor adds to the Y-prime list, copying the grid's main
 * Y-prime axis. CreateInstance fetches that template through this.chart.Grid and copies its scale,
 * range, tick, label, grid-line and origin-line settings onto a new AxisYPrime. The new axis
 * therefore matches the main one, including its position, instead of keeping the constructor's
 * right-side default.
 */
using System;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
  public class AxisYPrimeListEditor : AxisTypeListEditorBase
  {
    public AxisYPrimeListEditor(Type type)
      : base(type)
    {
      // Assigns the base editor's types array a single entry, AxisTypeListBase.
      this.types = new Type[1]
      {
        typeof (AxisTypeListBase)
      };
    }

    /// <summary>
    /// The requested itemType plays no part, so every call builds an AxisYPrime.
    /// </summary>
    protected override object CreateInstance(Type itemType)
    {
      AxisYPrime axisYprime = new AxisYPrime();
      // Failures such as a missing chart, grid or template are caught and ignored. The values
      // copied before the failure remain, the rest keep the AxisYPrime constructor defaults, and
      // the axis is still returned.
      try
      {
        AxisYPrime template = this.chart.Grid.AxisYPrime;
        axisYprime.AxisLabelGenerator = template.AxisLabelGenerator;
        axisYprime.AxisMode = template.AxisMode;
        axisYprime.AxisPosition = template.AxisPosition;
        axisYprime.AxisScale = template.AxisScale;
        axisYprime.Color = template.Color;
        axisYprime.DateMaxAxisValueUser = template.DateMaxAxisValueUser;
        axisYprime.DateMinAxisValueUser = template.DateMinAxisValueUser;
        axisYprime.DisplayOriginLine = template.DisplayOriginLine;
        // Grid-line members are copied singly onto the new axis's own GridLineProperties rather
        // than assigning the template's object. The label and origin-line groups below are copied
        // the same way.
        axisYprime.GridLineProperties.Color = template.GridLineProperties.Color;
        axisYprime.GridLineProperties.DashPattern = template.GridLineProperties.DashPattern;
        axisYprime.GridLineProperties.DashStyle = template.GridLineProperties.DashStyle;
        axisYprime.GridLineProperties.Thickness = template.GridLineProperties.Thickness;
        axisYprime.GridLineProperties.Transparency = template.GridLineProperties.Transparency;
        axisYprime.GridLinesOn = template.GridLinesOn;
        axisYprime.IsActive = template.IsActive;
        axisYprime.IsGapAligned = template.IsGapAligned;
        axisYprime.LabelFormatMask = template.LabelFormatMask;
        axisYprime.LabelOffset = template.LabelOffset;
        axisYprime.LabelProperties.Color = template.LabelProperties.Color;
        axisYprime.LabelProperties.DrawShadow = template.LabelProperties.DrawShadow;
        using (Font font = template.LabelProperties.Font)
        using (Font clone = font.Clone() as Font)
          axisYprime.LabelProperties.Font = clone;
        axisYprime.LabelProperties.HorizontalAlignment = template.LabelProperties.HorizontalAlignment;
        axisYprime.LabelProperties.RotateAngle = template.LabelProperties.RotateAngle;
        axisYprime.LabelProperties.TextRenderingMode = template.LabelProperties.TextRenderingMode;
        axisYprime.LabelProperties.TextTransparency = template.LabelProperties.TextTransparency;
        axisYprime.LabelProperties.TextTrimmingMode = template.LabelProperties.TextTrimmingMode;
        axisYprime.LabelProperties.VerticalAlignment = template.LabelProperties.VerticalAlignment;
        axisYprime.LabelSeries = template.LabelSeries;
        axisYprime.LineWidth = template.LineWidth;
        axisYprime.MajorTickCount = template.MajorTickCount;
        axisYprime.MajorTickGenerator = template.MajorTickGenerator;
        axisYprime.MajorTickInterval = template.MajorTickInterval;
        axisYprime.MaxAxisValueUser = template.MaxAxisValueUser;
        axisYprime.MaxDisplayedLabelChars = template.MaxDisplayedLabelChars;
        axisYprime.MinAxisValueUser = template.MinAxisValueUser;
        axisYprime.MinorTicks = template.minorTicks;
        // Offset matches the template until the list's ArrangeEvenly recomputes all offsets.
        axisYprime.Offset = template.Offset;
        axisYprime.OriginLine.Color = template.OriginLine.Color;
        axisYprime.OriginLine.DashPattern = template.OriginLine.DashPattern;
        axisYprime.OriginLine.DashStyle = template.OriginLine.DashStyle;
        axisYprime.OriginLine.Thickness = template.OriginLine.Thickness;
        axisYprime.OriginLine.Transparency = template.OriginLine.Transparency;
        axisYprime.ReverseValueDirection = template.ReverseValueDirection;
        axisYprime.TickDrawStyle = template.TickDrawStyle;
        axisYprime.TickMode = template.TickMode;
        axisYprime.TickSize = template.TickSize;
      }
      catch (Exception )
      {
      }
      // The axis is returned even when copying stopped part way.
      return axisYprime;
    }
  }
}
