/*
 * Category axis for the depth direction of 3D charts. It holds a bar gap and the ratio of bar
 * depth to width, and setting either raises a layout recalculation. ReconcileAxisToData takes the
 * minimum, maximum and point count from the chart type helper, then in category mode derives the
 * maximum from the count. The inherited PrepareAxisCoordinateSystem later turns that range into
 * the active values. Persistence writes and reads both settings, and the node methods are gated by
 * the Z axis template flag.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	[Browsable(true)]
	public class Axis3DZ :Axis3DLinear
	{
		#region Data members
		[Description("Determines the size of the gap between the sets of bars (0 to 100).")]
		[NotifyParentProperty(true), DefaultValue(20)]
		public int BarGap
		{
			get { return propBarGap; }
			set
			{
				propBarGap = value;
				FireRecalcLayoutEvent();
			}
		}




		/// <summary>
		/// Stored unchecked; zero or negative ratios pass through to the layout.
		/// </summary>
		[Description("Determines how large bars will be in the z direction (e.g. 0.25, 1, 8, etc.)")]
		[NotifyParentProperty(true), DefaultValue(1.0f)]
		public float BarDepthToWidthRatio
		{
			get { return propBarDepthToWidthRatio; }
			set
			{
				propBarDepthToWidthRatio = value;
				FireRecalcLayoutEvent();
			}
		}



		/// <summary>
		/// Backing fields are internal, so code in the same assembly can change them without firing
		/// a recalculation.
		/// </summary>
		internal int		propBarGap				= 20;
		internal float		propBarDepthToWidthRatio= 1.0f;
		#endregion



		public Axis3DZ() 
		{
			AxisMode		= AxisMode.Category;
		}


		#region AxisBase Overrides

		public override SeriesComponent GetSeriesComponentType()
		{
			return SeriesComponent.Z;
		}



		public override AxisTypes GetAxisType()
		{ 
			return AxisTypes.Z3D; 
		}







		/// <summary>
		/// This is the calculation for the special case where each series in the drawing list has its own data
		/// array(s). Hence the axis range is the max and min valus across each series data.
		/// If the axis is in category mode, then this generally happens if the SeriesByRowOrColumn flag in
		/// ChartDataDrawing is set to false.
		/// </summary>
		/// <param name="seriesDrawingList">The drawing list representing the chart.</param>
		public override void ReconcileAxisToData(SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint)
		{
			try
			{
				// Reset first, so if GetAxisData throws, the swallowed exception leaves a 0..0
				// range with no points rather than stale values.
				minAxisValueCalculated	= 0;
				maxAxisValueCalculated	= 0;
				totalDataPoints			= 0 ;

				double min, max;
				int totalPoints;

				chartTypeHelper.GetAxisData(this, seriesDrawingList, startDataPoint, endDataPoint, out min, out max, out totalPoints);
				minAxisValueCalculated		= min;
				maxAxisValueCalculated		= max;
				totalDataPoints				= totalPoints;

				if(AxisMode == AxisMode.Category)
				{
					// Category positions are point indexes. For example, 5 points give a maximum
					// of 4, while the minimum stays as the helper returned it.
					maxAxisValueCalculated = totalPoints - 1;

					// Gap alignment adds one more slot, so 5 points give a maximum of 5.
					if(IsGapAligned && AxisMode == AxisMode.Category) 
						maxAxisValueCalculated += 1;
				}
				// With no points, a 10-point, maximum-10 range replaces even the category value of
				// -1, whatever the mode.
				if(totalPoints == 0)
				{
					totalDataPoints			= 10;
					maxAxisValueCalculated	= 10;
				}
			
			}
			catch(Exception)	{}
		}


		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				// Element order must match SerializeFromElement, which reads each named element in
				// sequence.
				writer.WriteElementString("barGap", BarGap.ToString());
				writer.WriteElementString("barDepthToWidthRatio", BarDepthToWidthRatio.ToString());
			}
			catch(Exception) {}
		}



		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				BarGap = Convert.ToInt32(reader.ReadElementString("barGap"));
				// The float is written with ToString and parsed here, both using the current
				// culture's number format.
				BarDepthToWidthRatio = Convert.ToSingle(reader.ReadElementString("barDepthToWidthRatio"));
			}
			catch(Exception) {}
		}


		protected override void WriteToXmlNode(XmlDocument doc, SolvoTro.IxsaVex.Charting.TemplateFlags flags, XmlElement element)
		{
			try
			{
				// With this flag set, neither base class nodes nor bar settings are written.
				if(flags.Ignore3DZAxis)
					return;

				base.WriteToXmlNode(doc, flags, element);  // Write the base class nodes

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "BarGap"))
					XmlHelper.WriteElementString(doc, element, "barGap",				BarGap.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "BarDepthToWidthRatio"))
					XmlHelper.WriteElementString(doc, element, "barDepthToWidthRatio",	BarDepthToWidthRatio.ToString());
			}
			catch(Exception) {}
		}



		protected override void ReadFromXmlNode(XmlNode node, SolvoTro.IxsaVex.Charting.TemplateFlags flags)
		{
			try
			{
				if(flags.Ignore3DZAxis)
					return;

				// Elements that are absent leave the current settings as they are; present ones go
				// through the properties and trigger recalculation.
				base.ReadFromXmlNode(node, flags);  // Read the base class nodes

				if(XmlHelper.DoesElementExist(node, "barGap"))					BarGap						= XmlHelper.ReadElementInt(node,			"barGap");
				if(XmlHelper.DoesElementExist(node, "barDepthToWidthRatio"))	BarDepthToWidthRatio		= XmlHelper.ReadElementSingle(node,			"barDepthToWidthRatio");
			}
			catch(Exception) {}
		}



		public override string ToString()
		{
			return "Axis3DZ";
		}

		#endregion
	}
}
