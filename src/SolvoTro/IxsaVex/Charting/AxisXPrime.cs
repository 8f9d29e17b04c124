using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

using SolvoTro;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This is the class that maps onto the graph as the X Axis.  This axis is the dependent axis in relation to the
	/// Y Axis as the machine axis.
	/// </summary>
	[TypeConverter(typeof(AxisXPrimeConverter)),
	Description("Expand to see Axis properties"),
	Browsable(true)
	]
	public class AxisXPrime : AxisX
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AxisXPrime() : base()
		{
			base.LabelProperties.HorizontalAlignment = StringAlignment.Center;
			base.LabelProperties.VerticalAlignment = StringAlignment.Far;
			// A new X prime axis starts at the top, which matches the DefaultValue on AxisPosition
			// below.
			base.AxisPosition = AxisPositionType.Top;
		}
		
		#region Implementation overrides

		/// <summary>
		/// This method, for each series component, will determine if it belongs as a
		/// X prime on this axis.
		/// </summary>
		/// <param name="seriesDrawing">can map to multiple AxisY, X, YP, XP via
		/// MapToYList, MapToYPrimeList, and MapToXList, MapToXPrimeList properties.</param>
		/// <returns>true if the series does belong to this axis (AxisXPrime type)</returns>
		public override bool DoesSeriesBelongToAxis(SeriesDrawing seriesDrawing)
		{
			bool boolRet = false;
			// This is the mirror of AxisX: a series belongs here only when it asks for X prime, so
			// the same series is never claimed by both kinds of axis.
			if(seriesDrawing.MapToXPrimeList == this.indexWithinList && seriesDrawing.MapToXPrime == true)
				boolRet = true;
			return boolRet;
		}

		/// <summary>
		/// Determines whether this axis is associated to a series data component which should be
		/// a X on this axis.
		/// </summary>
		/// <returns>The X series component.</returns>
		public override SeriesData.SeriesComponent GetSeriesComponentType()
		{
			return  SeriesData.SeriesComponent.X;
		}
		
		/// <summary>
		/// This method will return the real axis type of this axis
		/// </summary>
		/// <returns>the real axis type</returns>
		public override AxisTypes GetAxisType()
		{
			return AxisTypes.XPrime;
		}

		/// <summary>
		/// Returns the name of this axis type.
		/// </summary>
		public override string ToString()
		{
			return "AxisXPrime";
		}
		#endregion

		#region Overridden property serialization methods
		/// <summary>
		/// Our own version of serializing to xml
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				// The X prime flag is checked first; the inherited AxisX write still checks
				// IgnoreXAxis, so that flag also suppresses X prime axes.
				if (flags.IgnoreXPrimeAxis)
					return;

				base.WriteToXmlNode(doc, flags, element);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisXPrime::WriteToXmlNode");
			}
		}

		/// <summary>
		/// Our own version of serializing from xml
		/// </summary>
		/// <param name="node">The node to read from.</param>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				// Reading honours both IgnoreXPrimeAxis here and IgnoreXAxis in the base class,
				// the same as writing.
				if (flags.IgnoreXPrimeAxis)
					return;

				base.ReadFromXmlNode(node, flags);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisXPrime::ReadFromXmlNode");
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Determines where and how the axis will display on the chart, relative to the display graph
		/// </summary>
		[DefaultValue(AxisPositionType.Top), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Determines where and how the axis will display on the chart.")]
		public override AxisPositionType AxisPosition
		{
			set
			{
				base.AxisPosition = value;
			}
			get
			{
				return base.AxisPosition;
			}
		}
		#endregion
	}
}
