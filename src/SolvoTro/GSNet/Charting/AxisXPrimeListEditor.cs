/*
 * Builds the axes that a collection editor adds to the X-prime list, so each new axis starts out
 * like the grid's main X-prime axis. CreateInstance reads that template through this.chart.Grid.
 * It copies the scale, range, tick, label, grid-line and origin-line settings onto a freshly
 * constructed axis and then returns it.
 */
using System;
using System.Drawing;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
  public class AxisXPrimeListEditor : AxisTypeListEditorBase
  {
    public AxisXPrimeListEditor(Type type)
      : base(type)
    {
      // Sets the types array from the base editor to a single entry, AxisTypeListBase.
      this.types = new Type[1]
      {
        typeof (AxisTypeListBase)
      };
    }

    /// <summary>
    /// itemType is never consulted, so every call yields an AxisXPrime.
    /// </summary>
    protected override object CreateInstance(Type itemType)
    {
      AxisXPrime axisXprime = new AxisXPrime();
      // Any exception while reading the template, such as a missing chart or grid, is caught and
      // dropped. The axis is still returned, with the values copied up to that point and
      // constructor defaults for the rest, so the order of these assignments decides how much is
      // taken over.
      try
      {
        AxisXPrime template = this.chart.Grid.AxisXPrime;
        axisXprime.AxisLabelGenerator = template.AxisLabelGenerator;
        axisXprime.AxisMode = template.AxisMode;
        axisXprime.AxisPosition = template.AxisPosition;
        axisXprime.AxisScale = template.AxisScale;
        axisXprime.Color = template.Color;
        axisXprime.DateMaxAxisValueUser = template.DateMaxAxisValueUser;
        axisXprime.DateMinAxisValueUser = template.DateMinAxisValueUser;
        axisXprime.DisplayOriginLine = template.DisplayOriginLine;
        // Grid-line settings are copied member by member onto the new axis's own
        // GridLineProperties. The template's sub-object is never assigned itself, and the label
        // and origin-line settings below are handled the same way.
        axisXprime.GridLineProperties.Color = template.GridLineProperties.Color;
        axisXprime.GridLineProperties.DashPattern = template.GridLineProperties.DashPattern;
        axisXprime.GridLineProperties.DashStyle = template.GridLineProperties.DashStyle;
        axisXprime.GridLineProperties.Thickness = template.GridLineProperties.Thickness;
        axisXprime.GridLineProperties.Transparency = template.GridLineProperties.Transparency;
        axisXprime.GridLinesOn = template.GridLinesOn;
        axisXprime.IsActive = template.IsActive;
        axisXprime.IsGapAligned = template.IsGapAligned;
        axisXprime.LabelFormatMask = template.LabelFormatMask;
        axisXprime.LabelOffset = template.LabelOffset;
        axisXprime.LabelProperties.Color = template.LabelProperties.Color;
        axisXprime.LabelProperties.DrawShadow = template.LabelProperties.DrawShadow;
        using (Font font = template.LabelProperties.Font)
        using (Font clone = font.Clone() as Font)
          axisXprime.LabelProperties.Font = clone;
        axisXprime.LabelProperties.HorizontalAlignment = template.LabelProperties.HorizontalAlignment;
        axisXprime.LabelProperties.RotateAngle = template.LabelProperties.RotateAngle;
        axisXprime.LabelProperties.TextRenderingMode = template.LabelProperties.TextRenderingMode;
        axisXprime.LabelProperties.TextTransparency = template.LabelProperties.TextTransparency;
        axisXprime.LabelProperties.TextTrimmingMode = template.LabelProperties.TextTrimmingMode;
        axisXprime.LabelProperties.VerticalAlignment = template.LabelProperties.VerticalAlignment;
        axisXprime.LabelSeries = template.LabelSeries;
        axisXprime.LineWidth = template.LineWidth;
        axisXprime.MajorTickCount = template.MajorTickCount;
        axisXprime.MajorTickGenerator = template.MajorTickGenerator;
        axisXprime.MajorTickInterval = template.MajorTickInterval;
        axisXprime.MaxAxisValueUser = template.MaxAxisValueUser;
        axisXprime.MaxDisplayedLabelChars = template.MaxDisplayedLabelChars;
        axisXprime.MinAxisValueUser = template.MinAxisValueUser;
        axisXprime.MinorTicks = template.minorTicks;
        // The new axis starts at the template's offset until the list's ArrangeEvenly spreads the
        // offsets out.
        axisXprime.Offset = template.Offset;
        axisXprime.OriginLine.Color = template.OriginLine.Color;
        axisXprime.OriginLine.DashPattern = template.OriginLine.DashPattern;
        axisXprime.OriginLine.DashStyle = template.OriginLine.DashStyle;
        axisXprime.OriginLine.Thickness = template.OriginLine.Thickness;
        axisXprime.OriginLine.Transparency = template.OriginLine.Transparency;
        axisXprime.ReverseValueDirection = template.ReverseValueDirection;
        axisXprime.TickDrawStyle = template.TickDrawStyle;
        axisXprime.TickMode = template.TickMode;
        axisXprime.TickSize = template.TickSize;
      }
      catch (Exception )
      {
      }
      // The result is returned even when copying stopped early.
      return axisXprime;
    }
  }
}
