/*
 * Category axis for the X direction of 3D charts. It adds a bar gap, a Pareto flag and an optional
 * remapping of data point indexes through a sorted array. Setting either property raises a layout
 * recalculation. Changing IsPareto also drops the sorted array, so SetSortedDataPoints must be
 * called again after the flag changes. Settings persist to XML in two ways: through sequential
 * text writer and reader calls, and through XmlNode methods that skip this axis entirely when the
 * template flags request it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.IxsaVex.Charting
{
	[Browsable(true)]
	public class Axis3DX :Axis3DLinear
	{
		#region Data members


		/// <summary>
		/// Stored as given; the 0 to 100 range in the description is not checked here.
		/// </summary>
		[Description("Determines the size of the gap between the sets of bars (0 to 100).")]
		[NotifyParentProperty(true), DefaultValue(20)]
		public int BarGap
		{
			get { return barGap; }
			set
			{
				barGap = value;
				FireRecalcLayoutEvent();
			}
		}




		[Description("Sorts chart data point values in the first series if set to true.")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool IsPareto
		{
			get { return propIsPareto; }
			set
			{
				propIsPareto = value;
				ClearSortedDataPoints();
				FireRecalcLayoutEvent();
			}
		}




      


		internal int									barGap				= 20;
		internal bool									propIsPareto		= false;
		/// <summary>
		/// Entry i gives the data point shown at position startDataPoint + i; null means no
		/// reordering.
		/// </summary>
		private	int[]									sortedDataPoints	= null;
		private int										startDataPoint		= 0;



		#endregion


		public Axis3DX()
		{
			// PrepareAxisCoordinateSystem only rewrites log and date modes, so this category mode
			// survives it.
			AxisMode = AxisMode.Category;
		}



		/// <summary>
		/// The array is kept by reference, so later changes by the caller show through here.
		/// </summary>
		internal void SetSortedDataPoints(int[] array, int start)
		{
			sortedDataPoints = array;
			startDataPoint = start;
		}



		internal void ClearSortedDataPoints()
		{
			sortedDataPoints = null;
			startDataPoint = 0;
		}


		internal bool IsSortedDataArrayNull()
		{
			if(sortedDataPoints == null)
				return true;

			return false;
		}



		/// <summary>
		/// Example: with start 3 and array {7,5,6}, point 4 gives index 1 and returns 5. Point 2
		/// gives index -1 and returns 2 unchanged, as does any point past the array's end.
		/// </summary>
		internal int GetSortedDataPoint(int dataPoint)
		{
			if(sortedDataPoints == null)
				return dataPoint;

			int index = dataPoint - startDataPoint;
			if (index >= 0 && index < sortedDataPoints.Length )
			{
				return sortedDataPoints[index];
			}

			return dataPoint;
		}






		#region AxisBase overrides


		public override SeriesComponent GetSeriesComponentType()
		{
			return SeriesComponent.X;
		}



		public override AxisTypes GetAxisType()
		{ 
			return AxisTypes.X3D; 
		}





		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				// Element order must match SerializeFromElement, because the reader expects each
				// named element in turn.
				writer.WriteElementString("barGap", BarGap.ToString());
				writer.WriteElementString("isPareto", IsPareto.ToString());
			}
			catch(Exception) {}
		}



		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				// If the first read fails, the catch skips the second, so BarGap may change while
				// IsPareto keeps its old value.
				BarGap = Convert.ToInt32(reader.ReadElementString("barGap"));
				IsPareto = Convert.ToBoolean(reader.ReadElementString("isPareto"));
			}
			catch(Exception) {}
		}



		protected override void WriteToXmlNode(XmlDocument doc, SolvoTro.IxsaVex.Charting.TemplateFlags flags, XmlElement element)
		{
			try
			{
				// With this flag set, not even the base class nodes are written.
				if(flags.Ignore3DXAxis)
					return;

				base.WriteToXmlNode(doc, flags, element);  // Write the base class nodes

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "BarGap"))
					XmlHelper.WriteElementString(doc, element, "barGap",				BarGap.ToString());

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "IsPareto"))
					XmlHelper.WriteElementString(doc, element, "isPareto",				IsPareto.ToString());
			}
			catch(Exception) {}
		}
        
	

		protected override void ReadFromXmlNode(XmlNode node, SolvoTro.IxsaVex.Charting.TemplateFlags flags)
		{
			try
			{
				if(flags.Ignore3DXAxis)
					return;

				// Elements that are absent keep their current values. Setting them goes through
				// the properties, so each raises a recalculation, and isPareto also clears the
				// sorted array.
				base.ReadFromXmlNode(node, flags);  // Read the base class nodes

				if(XmlHelper.DoesElementExist(node, "barGap"))					BarGap						= XmlHelper.ReadElementInt(node,			"barGap");
				if(XmlHelper.DoesElementExist(node, "isPareto"))				IsPareto					= XmlHelper.ReadElementBoolean(node,		"isPareto");
			}
			catch(Exception) {}
		}



		public override string ToString()
		{
			return "Axis3DX";
		}

		#endregion


	}
}
