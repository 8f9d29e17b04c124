using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using SolvoTro;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Determines the properties that are specific to the X axis.
	/// </summary>
	[TypeConverter(typeof(AxisXConverter)),
	Description("Expand to see Axis properties"),
	Browsable(true)
	]
	public class AxisX : Axis2DLinear
	{
		#region SPECIAL

		// gap and overlap properties for barcharts
		int barGap = 20;
		/// <summary>
		/// barGap and barOverlap are percentages, with documented ranges of 0 to 100, but the
		/// setters do not enforce the range.
		/// </summary>
		int barOverlap = 0;
		bool isOverlappedFirstOnTop = false;

		// Special property to control sorting data based on the first Y series
		internal bool propIsPareto = false;
		/// <summary>
		/// Entry k holds the sorted position for data point startDataPoint + k, so the array only
		/// covers the window it was built for.
		/// </summary>
		int[]	sortedDataPoints = null;	// if defined, this is what holds the sorted index of the first Y series
		int		startDataPoint = 0;			// data point offset which the sortedDataPoints is based from.

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public AxisX() : base()
		{
			// New X axes start in Category mode, which MappingToXList checks before it will place
			// bar series.
			AxisMode = AxisMode.Category;
			base.LabelProperties.HorizontalAlignment = StringAlignment.Center;
			base.LabelProperties.VerticalAlignment = StringAlignment.Near;
			isHorizontal = true;
		}

		#region Sorting related routines
		/// <summary>
		/// Routine to save off the sorted array and the starting offset which it starts from
		/// </summary>
		/// <param name="array">Pareto sorted integer array</param>
		/// <param name="start">Starting index defines to first element</param>
		internal void SetSortedDataPoints(int[] array, int start)
		{
			sortedDataPoints = array;
			startDataPoint = start;
		}

		/// <summary>
		/// Clears the sorted array and nulls out the offset.
		/// </summary>
		internal void ClearSortedDataPoints()
		{
			sortedDataPoints = null;
			startDataPoint = 0;
		}

		/// <summary>
		/// routine to determine if the sorted array is initialized.
		/// </summary>
		/// <returns>true if the sorted array is null.</returns>
		internal bool IsSortedDataArrayNull()
		{
			if (sortedDataPoints == null)
				return true;
			return false;
		}

		/// <summary>
		/// Accessor routine to get the soterd data point if the array is initialized/
		/// Routine will return unsorted list in the event the array is null or the data
		/// point is out of bounds from the array.
		/// </summary>
		/// <param name="dataPoint">data point index</param>
		/// <returns>Will return the sorted data point if iti s valid</returns>
		internal int GetSortedDataPoint(int dataPoint)
		{
			if (sortedDataPoints == null)
				return dataPoint;

			// For example, with startDataPoint 5 and an array of length 3, points 5 to 7 are
			// remapped and points 4 or 8 come back unchanged.
			int index = dataPoint - startDataPoint;
			if (index >= 0 && index < sortedDataPoints.Length)
				return sortedDataPoints[index];

			return dataPoint;
		}
		#endregion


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
		/// This method, for each series component, will determine if it belongs as a
		/// primary X on this axis.
		/// </summary>
		/// <param name="seriesDrawing">can map to multiple AxisY, X, YP, XP via
		/// MapToYList, MapToYPrimeList, and MapToXList, MapToXPrimeList properties.</param>
		/// <returns>true if the series does belong to this axis (AxisX type)</returns>
		public override bool DoesSeriesBelongToAxis(SeriesDrawing seriesDrawing)
		{
			bool boolRet = false;
			// A series that asks for X prime is never claimed by a plain X axis, even when its
			// MapToXList index matches this one.
			if(seriesDrawing.MapToXList == this.indexWithinList && seriesDrawing.MapToXPrime == false)
				boolRet = true;
			return boolRet;
		}

		/// <summary>
		/// For each machine and dependant axes, call a method to generate a list of drawing objects.
		/// </summary>
		/// <param name="axisMap">Pair of machine and dependant axes that define a coordinate system.</param>
		public override void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, 
			Hashtable axisMap)
		{
			try
			{
				// The partner Y axis is looked up in the map under the AxisTypes.Y key; if there
				// is none, nothing is drawn and no error is raised.
				Axis2DLinear axisY = (Axis2DLinear)axisMap[AxisTypes.Y];

				if (axisY != null)
				{
					GenerateDependantAxisDrawingObject(axisY, visualGridObjList, visualAxisList);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX2D::GenerateDrawingObjects");
			}
		}

		/// <summary>
		/// For each machine and dependant axes, call a method to generate a list of drawing objects.
		/// </summary>
		/// <param name="axisMap">Pair of machine and dependant axes that define a coordinate system.</param>
		/// <param name="axisY">The dependant axis paired with this axis.</param>
		public void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, 
			Hashtable axisMap, Axis2DLinear axisY)
		{
			try
			{
				if (axisY != null)
				{
					GenerateDependantAxisDrawingObject(axisY, visualGridObjList, visualAxisList);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX2D::GenerateDrawingObjects");
			}
		}

		/// <summary>
		/// To tell what the real axis type is.
		/// </summary>
		/// <returns>The real axis type</returns>
		public override AxisTypes GetAxisType()
		{
			return AxisTypes.X;
		}

		#region Property Serialization
		/// <summary>
		/// Property serializer
		/// </summary>
		/// <param name="writer">Where to write to.</param>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				// The element order is fixed: the base elements come first, then these four.
				// SerializeFromElement must read them in the same order, because ReadElementString
				// expects the next element by name.
				base.SerializeToElement(writer, flags);

				writer.WriteElementString("barGap", BarGap.ToString());
				writer.WriteElementString("barOverlap", BarOverlap.ToString());
				writer.WriteElementString("isOverlappedFirstOnTop", IsOverlappedFirstOnTop.ToString());
				writer.WriteElementString("isPareto", IsPareto.ToString());
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX::SerializeToElement");
			}
		}

		/// <summary>
		/// Property deserialier
		/// </summary>
		/// <param name="reader">Where to read from.</param>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				base.SerializeFromElement(reader, flags);

				// The text is parsed with the current culture, and any bad value throws into the
				// catch, which leaves the remaining fields at their earlier values.
				BarGap = Convert.ToInt32(reader.ReadElementString("barGap"));
				BarOverlap = Convert.ToInt32(reader.ReadElementString("barOverlap"));
				IsOverlappedFirstOnTop = Convert.ToBoolean(reader.ReadElementString("isOverlappedFirstOnTop"));
				IsPareto = Convert.ToBoolean(reader.ReadElementString("isPareto"));
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX::DeserializeToElement");
			}
		}

		/// <summary>
		/// Our own version of serilaizing to xml
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				// When X axes are ignored, nothing is written, not even the base properties;
				// ReadFromXmlNode skips in the same way so the two stay symmetric.
				if (flags.IgnoreXAxis)
					return;

				base.WriteToXmlNode(doc, flags, element);

				// Values equal to their DefaultValue may be left out, so the reader must leave a
				// property untouched when its element is missing.
				if ( ! XmlHelper.IgnoreDefaultValue(flags, this, "BarGap") )
					XmlHelper.WriteElementString(doc, element, "barGap", BarGap.ToString());
				if ( ! XmlHelper.IgnoreDefaultValue(flags, this, "BarOverlap") )
					XmlHelper.WriteElementString(doc, element, "barOverlap", BarOverlap.ToString());
				if ( ! XmlHelper.IgnoreDefaultValue(flags, this, "IsOverlappedFirstOnTop") )
					XmlHelper.WriteElementString(doc, element, "isOverlappedFirstOnTop", IsOverlappedFirstOnTop.ToString());
				if ( ! XmlHelper.IgnoreDefaultValue(flags, this, "IsPareto") )
					XmlHelper.WriteElementString(doc, element, "isPareto", IsPareto.ToString());
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX::WriteToXmlNode");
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
				if (flags.IgnoreXAxis)
					return;

				base.ReadFromXmlNode(node, flags);

				// Each element is optional, so an older or trimmed node keeps the constructor
				// defaults, for example BarGap stays at 20.
				if (XmlHelper.DoesElementExist(node, "barGap"))
					BarGap = XmlHelper.ReadElementInt(node, "barGap");
				if (XmlHelper.DoesElementExist(node, "barOverlap"))
					BarOverlap = XmlHelper.ReadElementInt(node, "barOverlap");
				if (XmlHelper.DoesElementExist(node, "isOverlappedFirstOnTop"))
					IsOverlappedFirstOnTop = XmlHelper.ReadElementBoolean(node, "isOverlappedFirstOnTop");
				if (XmlHelper.DoesElementExist(node, "isPareto"))
					IsPareto = XmlHelper.ReadElementBoolean(node, "isPareto");
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString(), "AxisX::ReadFromXmlNode");
			}
		}
		#endregion

		/// <summary>
		/// Returns the name of this axis type.
		/// </summary>
		public override string ToString()
		{
			return "AxisX";
		}

		#region Properties

		/// <summary>
		/// Determines the sort order for the dependent values.
		/// </summary>
		[DefaultValue(false), Description("Sorts chart data point values in the first series if set to true."), NotifyParentProperty(true)]
		public bool IsPareto
		{
			get
			{
				return propIsPareto;
			}
			set
			{
				// Changing the setting throws away any cached sort, because the old order no
				// longer applies.
				propIsPareto = value;
				ClearSortedDataPoints();
				this.FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Determines the size of the gap between the sets of bars.  The valid values are 0 to 100.
		/// </summary>
		[DefaultValue(20), Description("Determines the size of the gap between the sets of bars (0 to 100)."), NotifyParentProperty(true)]
		public int BarGap
		{
			get
			{
				return barGap;
			}
			set
			{
				barGap = value;
				this.FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Determines amount of bar overlap.  Valid values are 0 to 100.
		/// </summary>
		[DefaultValue(0), Description("Determines amount of bar overlap (0 to 100)."), NotifyParentProperty(true)]
		public int BarOverlap
		{
			get
			{
				return barOverlap;
			}
			set
			{
				barOverlap = value;
				this.FireRecalcLayoutEvent();
			}
		}

		/// <summary>
		/// Determines the direction bar will overlap.
		/// </summary>
		[DefaultValue(false), Description("Determines the direction bar will overlap."), NotifyParentProperty(true)]
		public bool IsOverlappedFirstOnTop
		{
			get
			{
				return isOverlappedFirstOnTop;
			}
			set
			{
				isOverlappedFirstOnTop = value;
				this.FireRecalcLayoutEvent();
			}
		}
		#endregion
	}
}
