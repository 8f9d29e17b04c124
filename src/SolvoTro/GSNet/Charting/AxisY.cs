/*
 * Describes a vertical axis that claims series by list index and draws itself against an X axis.
 * DoesSeriesBelongToAxis matches a series by its Y-list index and its Y-prime flag. Both drawing
 * methods pass the X axis and the output lists to GenerateDependantAxisDrawingObject. The XML
 * overrides skip persistence when the template flags ignore the Y axis.
 */
using SolvoTro.IxsaVex.SeriesData;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
  [TypeConverter(typeof (AxisYConverter))]
  [Browsable(true)]
  [Description("Expand to see Axis properties")]
  public class AxisY : Axis2DLinear
  {
    public AxisY()
    {
      this.LabelProperties.HorizontalAlignment = StringAlignment.Far;
      this.LabelProperties.VerticalAlignment = StringAlignment.Center;
      // Marks the axis as vertical for the inherited linear-axis code.
      this.isHorizontal = false;
    }

    public override SeriesComponent GetSeriesComponentType()
    {
      return SeriesComponent.Y;
    }

    public override bool DoesSeriesBelongToAxis(SeriesDrawing seriesDrawing)
    {
      bool belongs = false;
      // A series matches only when its Y-list index equals this axis's place in its list and it is
      // not flagged for the Y-prime side. A series is therefore claimed either by the Y family or
      // by the Y-prime family, decided by that flag.
      if (seriesDrawing.MapToYList == this.indexWithinList && !seriesDrawing.MapToYPrime)
        belongs = true;
      return belongs;
    }

    public override void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, Hashtable axisMap)
    {
      try
      {
        // The X axis is taken from axisMap under AxisTypes.X, and if it is absent nothing is
        // drawn. A value of another type throws InvalidCastException, which the empty catch
        // swallows like any other failure.
        AxisX axis = (AxisX) axisMap[AxisTypes.X];
        if (axis == null)
          return;
        this.GenerateDependantAxisDrawingObject(axis, visualGridObjList, visualAxisList);
      }
      catch (Exception )
      {
      }
    }

    /// <summary>
    /// This overload draws against the given X axis and never reads axisMap. A null axisX draws
    /// nothing.
    /// </summary>
    public void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, Hashtable axisMap, Axis2DLinear axisX)
    {
      try
      {
        if (axisX == null)
          return;
        this.GenerateDependantAxisDrawingObject(axisX, visualGridObjList, visualAxisList);
      }
      catch (Exception )
      {
      }
    }

    public override AxisTypes GetAxisType()
    {
      return AxisTypes.Y;
    }

    public override string ToString()
    {
      return "AxisY";
    }

    protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
    {
      try
      {
        // With IgnoreYAxis set nothing is written. ReadFromXmlNode makes the same check, so such
        // templates neither save nor restore this axis.
        if (flags.IgnoreYAxis)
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
        if (flags.IgnoreYAxis)
          return;
        base.ReadFromXmlNode(node, flags);
      }
      catch (Exception )
      {
      }
    }
  }
}
