/*
 * Holds the settings and per-render state for the funnel and pie chart axes and saves or loads
 * them as XML. Property setters raise a layout-recalculation event or a changed event so the chart
 * redraws. For the funnel, ReconcileAxisToData first stores the data maximum and the point count,
 * then PrepareAxisCoordinateSystem picks the maximum used for drawing. For the pie,
 * PrepareAxisCoordinateSystem fits a square drawing area and a radius inside the given rectangle,
 * and the getters then read those results. Both axes skip their XML work when the matching
 * template flag asks them to.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Represents the funnel axis properties.
	/// </summary>
    [TypeConverter(typeof(AxisConverter)),
    Browsable(true), 
    Description("Expand to see Axis properties")]
    
    public class AxisFunnel : AxisBase
	{
		/// <summary>
		/// A value of zero or less means no override; PrepareAxisCoordinateSystem then uses the
		/// calculated maximum.
		/// </summary>
		internal double propMaxAxisValueUser = 0;
		[DefaultValue(0d), Description("Sets and gets the user override for the max axis value used to calculate segment percent fills."),
        NotifyParentProperty(true)]
		public double MaxAxisValueUser
		{
			get{return propMaxAxisValueUser;}
			set{propMaxAxisValueUser = value;FireRecalcLayoutEvent();}
		}

		/// <summary>
		/// Stored as given, with a default of 30.
		/// </summary>
		internal int propSmallEndSizePercent = 30;
		[DefaultValue(30), Description("Sets and gets a value between 0 and 100 representing the size of the small end of the funnel as a percent of the size of the large end of the funnel."),
        NotifyParentProperty(true)]
		public int SmallEndSizePercent
		{
			get{return propSmallEndSizePercent;}
			set{propSmallEndSizePercent = value;FireRecalcLayoutEvent();}
		}
		
		
		internal bool propLabelsEnabled = true;
        [DefaultValue(true), Description("Sets and gets the boolean that turns funnel bottom labels on and off."),
        NotifyParentProperty(true)]
		
		public bool LabelsEnabled
		{
			get{return propLabelsEnabled;}
			// Only a changed event is raised here, not a layout recalculation like the other
			// setters.
			set{propLabelsEnabled = value;FireChangedEvent();}
		}
		
		
		internal int propArcWidth = 70;
		[DefaultValue(70), Description("Sets and gets the value that controls the curve of the funnel."),
		NotifyParentProperty(true)]
		public int ArcWidth
		{
			get{return propArcWidth;}
			set{propArcWidth = value;FireRecalcLayoutEvent();}
		}
		
		
		
		/// <summary>
		/// There is no setter, so this instance stays in place for the axis's lifetime and the
		/// handler attached in the constructor stays attached to it.
		/// </summary>
		private Background propFunnelFill = new Background();
        [Browsable(true),
        PersistenceMode(PersistenceMode.InnerProperty), 
        NotifyParentProperty(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
        ReadOnly(true),
        Category("Background"), 
        Description("Expand to see background properties to fill the main funnel background area.")]
        
		public Background FunnelFill
		{
			get{return propFunnelFill;}
		}
		
		
		private Background propFunnelEndFill = new Background();
        [Browsable(true),
        PersistenceMode(PersistenceMode.InnerProperty), 
        NotifyParentProperty(true), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
        ReadOnly(true),
        Category("Background"),
        Description("Expand to see background properties to fill the large end of the funnel area.")]
		
		public Background FunnelEndFill
		{
			get{return propFunnelEndFill;}
		}
		
		/// <summary>
		/// The quotes make the percent sign a literal, so no multiplying by 100 takes place: 7 is
		/// formatted as "7.0%", not "700.0%".
		/// </summary>
		private string propLabelFormatMaskPercentFill = "#0.0'%'";
		[DefaultValue("#0.0'%'"), Description("Sets and Gets the mask for formatting marker labels showing the percent fill of each sement."),
		NotifyParentProperty(true)
		]
		public string LabelFormatMaskPercentFill
		{
			get{return propLabelFormatMaskPercentFill;}
			set{propLabelFormatMaskPercentFill = value; FireRecalcLayoutEvent();}
		}
		
		
		
		/// <summary>
		/// A funnel is always a category axis; assigned values are discarded, and the property is
		/// hidden from the designer and from code serialization.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AxisMode AxisMode 
		{
			get{return AxisMode.Category;}
			set{return;}
		}
		
		
		/// <summary>
		/// Funnels draw no grid, so callers get null here and must allow for it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Line GridLineProperties
		{
			get{return null;}
		}
		
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override bool GridLinesOn
		{
			get{return false;}
			set{return;}
		}

		#region Internal Properties
		
		/// <summary>
		/// maxAxisValueCalculated and totalDataPoints are filled by ReconcileAxisToData;
		/// activeMaxValue is filled by PrepareAxisCoordinateSystem.
		/// </summary>
		internal double maxAxisValueCalculated = 0;
		internal int totalDataPoints = 0;
		internal double activeMaxValue = 0;
		
		#endregion
		
		#region Constructor
		/// <summary>
		/// Both fill objects report their own property changes to the axis's handler, so edits to
		/// nested fill settings also reach the chart.
		/// </summary>
		public AxisFunnel()
		{
			//Add event handlers to detect changes in the background properties
			propFunnelFill.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propFunnelEndFill.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}
		#endregion
		
		#region Abstract Method Implementations
		
		public override SeriesComponent GetSeriesComponentType()
		{
			return SeriesComponent.Y;
		}
		
		/// <summary>
		/// Matches the fixed Category AxisMode above.
		/// </summary>
		protected override bool IsImpliedCategoryAxis()
		{
			return true;
		}

		/// <summary>
		/// The funnel adds no grid or axis drawing objects to the lists.
		/// </summary>
		public override void GenerateDrawingObjects(ArrayList visualGridObjList, ArrayList visualAxisList, Hashtable axisMap){}
		
		public override AxisTypes GetAxisType()
		{
			return AxisTypes.Funnel;
		}

		#endregion
		
		#region Public Methods
		
		public int GetTotalDataPoints()
		{
			return totalDataPoints;
		}
		
		public double GetActiveMaxValue()
		{
			return activeMaxValue;
		}
		
		public double GetCalculatedMaxValue()
		{
			return maxAxisValueCalculated;
		}
		
		
		/// <summary>
		/// Resets its results and then asks the chart type helper for the maximum and the point
		/// count over the given range. If the helper throws, the exception is swallowed and both
		/// fields stay 0, not at values from an earlier run. For example, a helper reporting a
		/// maximum of 80 over 5 points sets maxAxisValueCalculated to 80 and totalDataPoints to 5.
		/// </summary>
		public override void ReconcileAxisToData(SeriesDrawingCollection seriesDrawingList, 
			ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint)
		{
			try
			{
				maxAxisValueCalculated = 0;
				totalDataPoints = 0;
				double axisValue = 0;
				double maxValue = 0;
				int dataPointCount = 0;
				
				chartTypeHelper.GetAxisData(this,
					seriesDrawingList,
					startDataPoint,
					endDataPoint,
					out axisValue,
					out maxValue,
					out dataPointCount); 
				
				this.totalDataPoints = dataPointCount;
				this.maxAxisValueCalculated = maxValue;
				
			}
			catch(Exception){}
		}
		
		
		/// <summary>
		/// Only picks the active maximum; the rectangle is not used. With a user value of 100 and a
		/// calculated 80 the result is 100; with a user value of 0 or -5 it is 80. This reads the
		/// value that ReconcileAxisToData stored, so it must run after that call to reflect current
		/// data.
		/// </summary>
		public override void PrepareAxisCoordinateSystem(Rectangle rect)
		{
			try
			{
				if(propMaxAxisValueUser > 0)
				{
					activeMaxValue = propMaxAxisValueUser;
				}
				else
				{
					activeMaxValue = maxAxisValueCalculated;
				}
			}
			catch(Exception){}

		}
		
		#endregion

		#region Protected and Private Methods

		#region XML Serialization Methods
		
		/// <summary>
		/// Does not call the base writer; it writes the inherited label and line settings itself.
		/// Each element is written only when XmlHelper does not mark it as a default to skip. Any
		/// exception ends the write early, leaving a partly filled element.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				// The element stays empty when the template excludes the funnel axis.
				if(flags.IgnoreFunnelAxis)
				{
					return;
				}
				
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MaxDisplayedLabelChars"))
				{
					XmlHelper.WriteElementString(doc, element, "maxDisplayedLabelChars", MaxDisplayedLabelChars.ToString());
				}
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "LabelOffset"))
				{
					XmlHelper.WriteElementString(doc, element, "labelOffset", LabelOffset.ToString());
				}
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "LabelFormatMask"))
				{
					XmlHelper.WriteElementString(doc, element, "labelFormatMask", LabelFormatMask.ToString());
				}
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "Color"))
				{
					XmlHelper.WriteElementColor(doc, element, "color", Color);
				}
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "LineWidth"))
				{
					XmlHelper.WriteElementString(doc, element, "lineWidth", LineWidth.ToString());
				}
				
				// A null node means the label properties produced nothing, so nothing is appended.
				XmlNode labelNode = LabelProperties.WriteProperties(doc, flags, "labelProperties");
				if(labelNode != null)
				{
					element.AppendChild(labelNode);
				}

				//Axis values
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "MaxAxisValueUser"))
				{
					XmlHelper.WriteElementString(doc, element, "maxAxisValueUser", this.MaxAxisValueUser.ToString());
				}	
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "SmallEndSizePercent"))
				{
					XmlHelper.WriteElementString(doc, element, "smallEndSizePercent", this.SmallEndSizePercent.ToString());
				}	
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "ArcWidth"))
				{	
					XmlHelper.WriteElementString(doc, element, "arcWidth", this.ArcWidth.ToString());
				}	
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "LabelFormatMaskPercentFill"))
				{
					XmlHelper.WriteElementString(doc, element, "labelFormatMaskPercentFill", this.LabelFormatMaskPercentFill.ToString());
				}
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "LabelsEnabled"))
				{	
					XmlHelper.WriteElementString(doc, element, "labelsEnabled", this.LabelsEnabled.ToString());
				}
				
				//Background
				XmlNode fillNode = this.FunnelFill.WriteProperties(doc, flags, "funnelFill");
				if(fillNode != null)
				{
					element.AppendChild(fillNode);
				}
				
				XmlNode fillEndNode = this.FunnelEndFill.WriteProperties(doc, flags, "funnelEndFill");
				if(fillEndNode != null)
				{
					element.AppendChild(fillEndNode);
				}

			}
			catch(Exception){}
		}

		/// <summary>
		/// Inherited settings are read through the base reader, then each funnel element is applied
		/// only if it is present; absent elements keep their current values. Each assignment goes
		/// through the public setter, so every value read raises its event.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				if(flags.IgnoreFunnelAxis)
				{
					return;
				}
				
				base.ReadFromXmlNode(node, flags);

				if(XmlHelper.DoesElementExist(node, "maxAxisValueUser"))
				{
					this.MaxAxisValueUser = XmlHelper.ReadElementDouble(node, "maxAxisValueUser");
				}
				if(XmlHelper.DoesElementExist(node, "smallEndSizePercent"))
				{
					this.SmallEndSizePercent = XmlHelper.ReadElementInt(node, "smallEndSizePercent");
				}	
				if(XmlHelper.DoesElementExist(node, "arcWidth"))
				{	
					this.ArcWidth = XmlHelper.ReadElementInt(node, "arcWidth");
				}	
				if(XmlHelper.DoesElementExist(node, "labelFormatMaskPercentFill"))
				{	
					this.LabelFormatMaskPercentFill = XmlHelper.ReadElementString(node, "labelFormatMaskPercentFill");
				}	
				if(XmlHelper.DoesElementExist(node, "labelsEnabled"))
				{	
					this.LabelsEnabled = XmlHelper.ReadElementBoolean(node, "labelsEnabled");
				}	
				//Read the backgrounds
				if(XmlHelper.DoesElementExist(node, "funnelFill"))
				{	
					// The fills have no setter, so they are updated in place from their child
					// nodes.
					this.FunnelFill.ReadProperties(XmlHelper.GetChildNode(node, "funnelFill"), flags);
				}	

				if(XmlHelper.DoesElementExist(node, "funnelEndFill"))
				{	
					this.FunnelEndFill.ReadProperties(XmlHelper.GetChildNode(node, "funnelEndFill"), flags);
				}	

			}
			catch(Exception){}
		}
		
		
		/// <summary>
		/// Returns a fixed name, not any of the property values.
		/// </summary>
		public override string ToString()
		{
			return "AxisFunnel";
		}
		
		#endregion
		
		#endregion
	}

	/// <summary>
	/// Represents the pie axis properties.
	/// </summary>
    [TypeConverter(typeof(AxisConverter)),
    Browsable(true), 
    Description("Expand to see Axis properties")]
	
	public class AxisPie : AxisBase
	{
		private PolarAxisPositionType propAxisStartLocation;
		[DefaultValue(PolarAxisPositionType.Right),Browsable(true),
		Description("Defines the starting position of the first pie slice."),
        NotifyParentProperty(true)]//Set to True to invoke changes to be shown
		public PolarAxisPositionType StartPosition
		{
			get{return propAxisStartLocation;}
			set{propAxisStartLocation = value; FireRecalcLayoutEvent();}
		}

		private RotationDirection propRotationDirection;
		[DefaultValue(RotationDirection.Clockwise), Browsable(true),
		Description("Defines which direction the the pie slices will display around the pie."),
        NotifyParentProperty(true)]
		public RotationDirection Direction
		{
			get{return propRotationDirection;}
			set{propRotationDirection = value; FireRecalcLayoutEvent();}
		}

		
		/// <summary>
		/// Overridden only to give the pie its own default mask and to trigger a layout
		/// recalculation; with "#0.##", 12.5 becomes "12.5" and 3 becomes "3".
		/// </summary>
		[DefaultValue("#0.##"),
		Description("Defines the mask for formatting axis labels and marker labels."),
		NotifyParentProperty(true)]
		public override string LabelFormatMask
		{
			get{return base.LabelFormatMask;}
			set{base.LabelFormatMask = value; FireRecalcLayoutEvent();}
		}
		
		
		
		
		#region Extents
		/// <summary>
		/// Filled by SetWorldExtents and read through the internal getters below.
		/// </summary>
		internal Rectangle worldExtent;
		internal Point originWorldPoint;
		internal int maxPieRadius;
		#endregion
		
		public override SeriesComponent GetSeriesComponentType(){return SeriesComponent.Y;}
		
		/// <summary>
		/// Returns degrees for the first slice: Bottom 90, Left 180, Top 270, and 0 for Right or
		/// any other value. These fit System.Drawing's arc angles, which run clockwise from the
		/// positive x axis, where 90 points down.
		/// </summary>
		internal float GetStartAngle()
		{
			float startAngle = 0;
			switch(propAxisStartLocation)
			{
				case PolarAxisPositionType.Bottom:
					startAngle = 90;
					break;
					
				case PolarAxisPositionType.Left:
					startAngle = 180;
					break;
					
				case PolarAxisPositionType.Top:
					startAngle = 270;
					break;
			}
			return startAngle;
		}
		
		public override void GenerateDrawingObjects(ArrayList visualGridObjList, 
			ArrayList visualAxisList, Hashtable axisMap){}
		
		public override AxisTypes GetAxisType(){return AxisTypes.Pie;}
		internal Rectangle GetWorldExtent(){return worldExtent;}
		/// <summary>
		/// The integer Point converts implicitly to PointF.
		/// </summary>
		internal PointF GetCenterPoint(){return originWorldPoint;}
		/// <summary>
		/// Builds the square around the centre; with a centre of (150,100) and a radius of 80 it
		/// returns (70,20,160,160), the same square SetWorldExtents stores.
		/// </summary>
		internal Rectangle GetMaxPieRect()
		{
			Rectangle rect = new Rectangle(originWorldPoint.X - maxPieRadius, originWorldPoint.Y - maxPieRadius,
				maxPieRadius*2, maxPieRadius*2);
				
			return rect;
		}
		internal int GetMaxPieRadius(){return maxPieRadius;}
		
		public override void ReconcileAxisToData(SeriesDrawingCollection seriesDrawingList, ChartTypeBase chartTypeHelper, int startDataPoint, int endDataPoint)
		{
			//Do nothing here since the X axis handles all the semantic data
		}
		
		/// <summary>
		/// A failure while setting the extents is swallowed, which leaves the earlier extents in
		/// place.
		/// </summary>
		public override void PrepareAxisCoordinateSystem(Rectangle rect)
		{
			try
			{
				SetWorldExtents(rect);
			}
			catch(Exception){}
		}

		/// <summary>
		/// Centres a square on the rectangle, sized by its shorter side, using integer division.
		/// For example, a rectangle (10,20,300,200) gives a centre of (160,120), a radius of 100
		/// and an extent of (60,20,200,200); a width of 201 halves to 100.
		/// </summary>
		public virtual void SetWorldExtents(Rectangle rect)
		{
			//Figure out the extents of the pie area from the bounding rectangle
			originWorldPoint.X = rect.X + rect.Width/2;
			originWorldPoint.Y = rect.Y + rect.Height/2;
			
			//Handle rectangular space case
			int rectDimExtent = System.Math.Min(rect.Width, rect.Height);
			maxPieRadius = rectDimExtent/2;
			
			worldExtent.X = originWorldPoint.X - maxPieRadius;
			worldExtent.Y = originWorldPoint.Y - maxPieRadius;
			worldExtent.Width = rectDimExtent;
			worldExtent.Height = rectDimExtent;
		}

		#region XML Serialization Methods
		
		/// <summary>
		/// Writes three elements in a fixed order after the base content; SerializeFromElement
		/// reads them back in the same order.
		/// </summary>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				base.SerializeToElement(writer, flags);
				writer.WriteElementString("startPosition", StartPosition.ToString());
				writer.WriteElementString("direction", Direction.ToString());
				writer.WriteElementString("labelFormatMask", LabelFormatMask.ToString());

			}
			catch(Exception){}
		}

		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				// XmlTextReader.ReadElementString throws when the current element has another
				// name. A missing or reordered element therefore stops the reading here, and the
				// exception is swallowed, so later values stay unchanged.
				base.SerializeFromElement(reader, flags);
				// Enum names are matched without regard to case.
				this.StartPosition = (PolarAxisPositionType)Enum.Parse(typeof(PolarAxisPositionType), reader.ReadElementString("startPosition"), true);
				this.Direction = (RotationDirection)Enum.Parse(typeof(RotationDirection), reader.ReadElementString("direction"), true);
				this.LabelFormatMask = reader.ReadElementString("labelFormatMask");
			}
			catch(Exception){}
		}

		/// <summary>
		/// Unlike the funnel, this calls the base writer first and then adds the pie-specific
		/// elements.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				if(flags.IgnorePieAxis)
				{
					return;
				}
				
				base.WriteToXmlNode(doc, flags, element);

				if(!XmlHelper.IgnoreDefaultValue(flags, this, "StartPosition"))
				{
					XmlHelper.WriteElementString(doc, element, "startPosition", this.StartPosition.ToString());
				}
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "Direction"))
				{	
					XmlHelper.WriteElementString(doc, element, "direction", this.Direction.ToString());
				}	
				if(!XmlHelper.IgnoreDefaultValue(flags, this, "LabelFormatMask"))
				{	
					XmlHelper.WriteElementString(doc, element, "labelFormatMask", this.LabelFormatMask.ToString());
				}	

			}
			catch(Exception){}
		}

		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				if(flags.IgnorePieAxis)
				{
					return;
				}
				
				base.ReadFromXmlNode(node, flags);
				
				if(XmlHelper.DoesElementExist(node, "startPosition"))
				{
					this.StartPosition = (PolarAxisPositionType)Enum.Parse(typeof(PolarAxisPositionType), XmlHelper.ReadElementString(node, "startPosition"), true);
				}	
				if(XmlHelper.DoesElementExist(node, "direction"))
				{	
					this.Direction = (RotationDirection)Enum.Parse(typeof(RotationDirection), XmlHelper.ReadElementString(node, "direction"), true);
				}	
				if(XmlHelper.DoesElementExist(node, "labelFormatMask"))
				{	
					this.LabelFormatMask = XmlHelper.ReadElementString(node, "labelFormatMask");
				}	


			}
			catch(Exception){}
		}

		public override string ToString()
		{
			return "AxisPie";
		}
		
		#endregion

		/// <summary>
		/// The pie has no linear value-to-pixel mapping, so both transforms return 0 for any input.
		/// </summary>
		public override float TransformPoint(double point)
		{
			return 0;
		}

		public override double TransformToValue(System.Drawing.Point point)
		{
			return 0;
		}
	}
}
