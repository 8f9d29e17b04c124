/*
 * Value axis for the Y direction of 3D charts. It adds only its series component, its axis type
 * and a display name to the linear 3D axis. XML node reading and writing defer wholly to the base
 * class unless the template flags ask to skip the Y 3D axis.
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
	public class Axis3DY : Axis3DLinear
	{


		public Axis3DY() : base() { }



		#region AxisBase Overrides

		public override SeriesComponent GetSeriesComponentType()
		{
			return SeriesComponent.Y;
		}


		public override AxisTypes GetAxisType()
		{ 
			return AxisTypes.Y3D; 
		}




		protected override void WriteToXmlNode(XmlDocument doc, SolvoTro.IxsaVex.Charting.TemplateFlags flags, XmlElement element)
		{
			try
			{
				// When set, the element is left exactly as passed in.
				if(flags.Ignore3DYAxis)
					return;

				base.WriteToXmlNode(doc, flags, element);   // Write the base class nodes
			}
			catch(Exception) {}
		}



		protected override void ReadFromXmlNode(XmlNode node, SolvoTro.IxsaVex.Charting.TemplateFlags flags)
		{
			try
			{
				if(flags.Ignore3DYAxis)
					return;

				base.ReadFromXmlNode(node, flags);  // Read the base class nodes
			}
			catch(Exception) {}
		}



		public override string ToString()
		{
			return "Axis3DY";
		}


		#endregion



	}
}
