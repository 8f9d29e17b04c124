/*
 * Describes a secondary Y axis that reuses AxisY's drawing and XML handling. It defaults to the
 * right side with near-aligned labels. It claims the series that are flagged for the Y-prime side,
 * matching them through their Y-prime list index.
 */
using SolvoTro.IxsaVex.SeriesData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
  [TypeConverter(typeof (AxisYPrimeConverter))]
  [Description("Expand to see Axis properties")]
  [Browsable(true)]
  public class AxisYPrime : AxisY
  {
    /// <summary>
    /// The override only changes attributes, giving a default of Right and hiding the property from
    /// designer serialization. Get and set go straight to the base.
    /// </summary>
    [Description("Determines where and how the axis will display on the chart.")]
    [DefaultValue(AxisPositionType.Right)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override AxisPositionType AxisPosition
    {
      get
      {
        return base.AxisPosition;
      }
      set
      {
        base.AxisPosition = value;
      }
    }

    /// <summary>
    /// AxisY's constructor runs first and sets far alignment and the vertical flag. This
    /// constructor then switches the labels to near alignment and places the axis on the right.
    /// </summary>
    public AxisYPrime()
    {
      this.LabelProperties.HorizontalAlignment = StringAlignment.Near;
      this.LabelProperties.VerticalAlignment = StringAlignment.Center;
      this.AxisPosition = AxisPositionType.Right;
    }

    public override bool DoesSeriesBelongToAxis(SeriesDrawing seriesDrawing)
    {
      bool belongs = false;
      // Mirrors AxisY's test: the Y-prime list index must match and MapToYPrime must be true.
      if (seriesDrawing.MapToYPrimeList == this.indexWithinList && seriesDrawing.MapToYPrime)
        belongs = true;
      return belongs;
    }

    public override SeriesComponent GetSeriesComponentType()
    {
      return SeriesComponent.Y;
    }

    public override AxisTypes GetAxisType()
    {
      return AxisTypes.YPrime;
    }

    public override string ToString()
    {
      return "AxisYPrime";
    }

    protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
    {
      try
      {
        // base here is AxisY's override, which also returns early on IgnoreYAxis. This axis is
        // therefore skipped when either flag is set, for writing and for reading alike.
        if (flags.IgnoreYPrimeAxis)
          return;
        base.WriteToXmlNode(doc, flags, element);
      }
      catch (Exception )
      {
      }
    }

    protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
    {
      try
      {
        if (flags.IgnoreYPrimeAxis)
          return;
        base.ReadFromXmlNode(node, flags);
      }
      catch (Exception )
      {
      }
    }
  }
}
