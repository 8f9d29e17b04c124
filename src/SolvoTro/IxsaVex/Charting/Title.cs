/*
 * A chart title text object built on TextBase. A new title reads "Chart Title", sits at (200, 10)
 * with a size of 200 by 40, and uses Arial at em size 18. It adds a tooltip string, used for mouse
 * hit-testing and the HTML image map, and persists that string alongside the base properties.
 * Template flags can skip the whole title or only its size and location.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	[TypeConverter(typeof(SolvoTro.IxsaVex.Charting.TitleConverter))]
	[CLSCompliant(true)]
	[Browsable(true)]
	[DescriptionAttribute("Expand to see the Title Options")]
	public class Title: TextBase
	{
		internal string propTooltipText="Title";

		public Title()
		{
			CommonConstructor();
		}
		private void CommonConstructor()
		{
			// default constructor
			this.Text = "Chart Title";
			this.Location = new Point(200,10);
			this.Size = new Size(200,40);
			TextFormat.propFontFamilyName = "Arial";
			TextFormat.propFontEmSize = (float)18.0;

		}
		protected override CoupleToObject GetCoupleToObjectType()
		{
			return CoupleToObject.ChartTitle;
		}
		#region HTML Image Map
		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			if(this.IsVisible)
			{
				try {
					// An image map area is written only when the title has a URL, a tooltip or an
					// extra string; any exception leaves the title out of the map.
					if (this.ImageMapUrl.Length > 0 || TooltipText.Length > 0 || ImageMapExtraString.Length > 0)
						WriteImageMapRect(output, Rectangle, ImageMapUrl, TooltipText, ImageMapExtraString);
				}
				catch {}
			}
		}
		public override bool IsPointInObject(Point p, ChartMouseEventArgs chartArgs)
		{
			// On a hit, fills chartArgs with this title, its runtime type and its tooltip, so the
			// caller can report which object is under the point.
			bool isPointInObject = base.IsPointInObject(p);
			if(isPointInObject)
			{
				chartArgs.Sender = this;
				chartArgs.SenderType = GetType();
				chartArgs.ToolTipText = this.propTooltipText;
			}
			return isPointInObject;
		}
		#endregion HTML Image Map

		public override string ToString()
		{
			string retVal;
			retVal = "<Title> <";
			retVal += base.ToString();
			retVal += "/> </Title>";
			return retVal;
		}
		#region  Xml Serialization/Deserialization
		[DefaultValue("Title")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DescriptionAttribute("Indicates the text to display in the popup tooltip.")] 
		[Category("Data")]
		[NotifyParentProperty(true)]
		public string TooltipText  {get { return this.propTooltipText; } set { this.propTooltipText = value; } }

		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try 
			{
				// Returning here writes nothing for the title and leaves the element empty.
				if (flags.IgnoreChartTitle)
					return;
				base.WriteToXmlNodeWithIgnore(doc, flags, element, flags.IgnoreChartTitleSize, flags.IgnoreChartTitleLocation);
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "TooltipText"))
				{
					XmlHelper.WriteElementString(doc,  element, "tooltipText", this.TooltipText.ToString());
				}
			}
			catch(Exception exp)
			{
			}
		}
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try 
			{
				
				if (flags.IgnoreChartTitle)
					return;
				
				// Mirrors the write: the size and location flags apply to reading as well.
				base.ReadFromXmlNodeWithIgnore(node, flags, flags.IgnoreChartTitleSize, flags.IgnoreChartTitleLocation);

				if (XmlHelper.DoesElementExist(node, "tooltipText"))
				{
					this.TooltipText = XmlHelper.ReadElementString(node, "tooltipText");
				}
			}
			catch(Exception exp)
			{
			}

		}
		#endregion Xml Serialization/Deserialization
	}
}
