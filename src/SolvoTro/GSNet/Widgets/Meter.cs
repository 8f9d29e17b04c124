/*
 * Draws a meter on the angular scale that its base class lays out: the zones, the arc of the tick
 * line, the scale, the needles and then a border outline whose shape depends on whether scale
 * labels are shown. Hit tests run over needles and zones and pick which tooltip wins. The zone
 * list, needle list and border outline are written to and read from XML as child nodes after the
 * base fields. MeterConverter lets designers show a meter as its device name and rebuild it
 * through the parameterless constructor.
 */
namespace SolvoTro.GSNet.Widgets 
{
	#region using Directives
	using System;
	using System.Reflection;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Xml;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using SolvoTro.GSNet.Charting;
	using SolvoTro.IxsaVex.Widgets;
	using SolvoTro.IxsaVex.Charting;
	#endregion //Using Directives


	/// <summary>
	/// Meter device drawn on an angular scale.
	/// </summary>
	[TypeConverter(typeof(MeterConverter)),
	 CLSCompliant(true), 
	 Description("Expand to see the Meter device Options"), 
	 Browsable(true)]
	public partial class Meter : AngularScaleDevice
	{

		#region Properties
		/// <summary>
		/// Zones painted under the scale; CommonConstructor registers this meter as the list's
		/// consumer.
		/// </summary>
		internal MeterZoneList propMeterZoneList = new MeterZoneList();

		[NotifyParentProperty(true), 
		 Browsable(true),
		 PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         Category("Appearance"),
		 Description("Press the button to pop up the meter zone list dialog."),
		 Editor(typeof(MeterZoneListEditor), typeof(UITypeEditor))]
		public MeterZoneList MeterZoneList
		{
			get {return propMeterZoneList;}
		}

		/// <summary>
		/// Needles painted over the scale; CommonConstructor gives the list a back reference to
		/// this device so needles can map values to points.
		/// </summary>
		internal MeterNeedleList propNeedleList = new MeterNeedleList();

		[Browsable(true),
		 NotifyParentProperty(true),
		 PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 Category("Scale"),
		 Description("Press the button to pop up the needle list dialog."),
		 Editor(typeof(MeterNeedleListEditor), typeof(UITypeEditor))]
		public MeterNeedleList NeedleList
		{
			get {return propNeedleList;}
		}

		internal SolvoTro.IxsaVex.Charting.BorderOutline propBorderOutline = 
         new SolvoTro.IxsaVex.Charting.BorderOutline();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 Description("Surrounds the meter with an outline."),
		 NotifyParentProperty(true),
		 PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		 Browsable(true),
		 Category("Appearance")]
		public SolvoTro.IxsaVex.Charting.BorderOutline BorderOutline
		{
			get {return propBorderOutline;}
			set
			{
				// The new outline replaces the old one, and listeners are told through the changed
				// event.
				propBorderOutline = value;
				this.FireChangedEvent();
			}
		}

		#endregion

		#region Private Data Members
		
		/// <summary>
		/// Used only by CalculateStartSweepAngles. With labels on, the inner needle arc starts 3
		/// degrees earlier and sweeps 6 more. For StartAngle 180 and SweepAngle 180 that gives 177
		/// and 186, so it runs 3 degrees past each end of the scale.
		/// </summary>
		protected int startAngOffset = -3;
		protected int sweepAngOffset = 6;

		#endregion

		#region Constructors/Destructors
		public Meter(): base("Meter")
		{
            CommonConstructor();
		}

		public Meter(string deviceName) : base(deviceName)
		{
			this.CommonConstructor();
		}

		/// <summary>
		/// Detaches the change handlers that were added to the zones and the border outline.
		/// </summary>
		~Meter()
		{
			foreach (MeterZone mz in MeterZoneList)
				mz.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propBorderOutline.PropertyChangedEvent -= 
				new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Both constructors run this, so every meter is wired to its needle list, zone list and
		/// outline change events.
		/// </summary>
		private void CommonConstructor()
		{
			propNeedleList.angularScaleDevice = this;
			propMeterZoneList.SetMeterZoneListConsumer(this);
			this.propBorderOutline.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}
		#endregion //Private Methods

		public override DeviceType GetDeviceType()
		{
			return DeviceType.Meter;
		}

		/// <summary>
		/// Needles come before zones, and each list is searched from last to first. Items painted
		/// later, which lie on top, are tested first, and each search stops at its first hit.
		/// </summary>
		protected override bool IsPointInSubObject(Point p, WidgetMouseEventArgs widgetArgs)
		{
			bool pointInObject = false;

			string needleToolTip = String.Empty;
			string zoneToolTip = String.Empty;

			for (int i = this.NeedleList.Count - 1; i >= 0; i--)
			{
				NeedleBase nlb = (NeedleBase)this.NeedleList[i];
				if (nlb.IsPointInNeedle(p, widgetArgs))
				{
					pointInObject = true;
					needleToolTip = widgetArgs.ToolTipText;
					break;
				}
			}

			for (int i = this.MeterZoneList.Count - 1; i >= 0; i--)
			{
				MeterZone mz = (MeterZone)this.MeterZoneList[i];
				if(mz.IsPointInZone(p, widgetArgs))
				{
					pointInObject = true;
					zoneToolTip = widgetArgs.ToolTipText;
					break;
				}
			}

			// A zone hit overwrites the tooltip set by a needle hit. When both gave non-empty,
			// different texts, the needle's text is put back.
			if(needleToolTip != string.Empty & zoneToolTip != string.Empty & needleToolTip != zoneToolTip)
			{
				widgetArgs.ToolTipText = needleToolTip;
			}

			return pointInObject;
		}

		/// <summary>
		/// Paint order sets what overlaps what: zones, tick line, scale labels and ticks, needles,
		/// then the border on top.
		/// </summary>
		protected override void PaintAngularScaleDevice(PaintEventArgs e)
		{
			#region Guard
			try
			{
			#endregion

				foreach (MeterZone mz in this.MeterZoneList)
					mz.Paint(e, this);
				
				this.DrawTickScaleLine(e);
					
				// draw Scale
				this.PaintScale(e);

				// draw needles
				foreach(MeterNeedle needle in this.NeedleList)
					needle.Paint(e);

				#region Meter Border
				// Origin stays empty until the layout has set a center, and no border is drawn
				// before that.
				if (this.Origin != PointF.Empty)
				{
					// The new path is stored on the outline for Paint to use, then disposed in the
					// finally block once painting is done.
					GraphicsPath outlinePath = this.BorderOutline.OutlinePath = new GraphicsPath();
					try
					{
						// create the Meter Border
						this.CreateMeterPath(
							this.BorderOutline.OutlinePath,
							this.BorderOutline.Padding);
					
						// paint it
						this.BorderOutline.Paint(e, new PointF(0, 0), new SizeF(Size.Width, Size.Height));
					}
					finally
					{
						if (outlinePath != null)
							outlinePath.Dispose();
					}
				}
					#endregion
			#region Guard
			}
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
			#endregion
		}

		/// <summary>
		/// Empties the path first, so repeated paints do not add more arcs. With labels on and a
		/// non-negative label offset, the outline grows to take in the labels. Otherwise it follows
		/// the scale arc. CloseFigure joins the end of the inner arc back to the start of the outer
		/// arc.
		/// </summary>
		private void CreateMeterPath(GraphicsPath outlinePath, int padding)
		{
			outlinePath.Reset();
			#region Guard
			try
			{
			#endregion
				if (this == null || this.BorderOutline.BorderType == BorderType.NoBorder)
				{//nothing to draw
				}
				else
				{
					if (!this.ScaleLabelsOn)
						this.PathWithoutLabels(outlinePath);
					else if (this.ScaleLabelsOn && this.propScaleLabelOffset >=0)
						this.PathWithLabels(outlinePath);
					else if (this.ScaleLabelsOn && this.propScaleLabelOffset < 0)
						this.PathWithoutLabels(outlinePath);

					outlinePath.CloseFigure();
				}
			#region Guard
			}
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
			#endregion

		}
		/// <summary>
		/// Builds an outer arc on the scale rectangle and an inner arc around the needle hub, which
		/// together enclose the scale.
		/// </summary>
		private void PathWithoutLabels(GraphicsPath outlinePath)
		{
			#region Guard
			try
			{
			#endregion
				int outlinePadding = this.BorderOutline.Padding;
				// paths for outer perimeter
				RectangleF outerPerimeter = new RectangleF(this.scaleRect.X, this.scaleRect.Y, this.scaleRect.Width, this.scaleRect.Height);
				int outerStartAngle = this.propStartAngle;
				int outerSweepAngle = this.propSweepAngle;
				if (outlinePadding > 0)
				{
					float outerRadius = (float)Math.PI * 2 * this.Radius;
					// Widens the arc by the angle whose arc length equals the padding. With Radius
					// 100 and padding 10 the circumference is 628.3, giving 5.73 degrees, cut to
					// 5. So start 180 becomes 175 and sweep 180 becomes 190. A padding longer than
					// the circumference wraps because of the modulo.
					float outlinePaddingAngle = (outlinePadding % outerRadius) / outerRadius * 360;
					outerStartAngle -= (int)outlinePaddingAngle;
					outerSweepAngle += (int)(outlinePaddingAngle * 2);
					float x = outlinePadding;
					float xx = outlinePadding * 2;
					float yx = outlinePadding * 2;
					outerPerimeter = new RectangleF(this.scaleRect.X - x, this.scaleRect.Y - x, this.scaleRect.Width  + xx, this.scaleRect.Height + yx);
				}
				outlinePath.AddArc(outerPerimeter, outerStartAngle, outerSweepAngle);

				// determine greatest width from center for needle base (may have multiple needles)
				float widthAtBase = 0f;
				foreach (MeterNeedle needle in this.NeedleList)
					if (needle.WidthAtBase > widthAtBase) 
						widthAtBase = needle.WidthAtBase;
			
				// paths for inner perimeter
				float innerRadius = ((this.Radius * widthAtBase) / 100);

				if (outlinePadding > 0)
				{
					innerRadius += outlinePadding;
					float innerCircumference = (float)Math.PI * 2 * innerRadius;
					float innerPaddingAngle = (outlinePadding % innerCircumference) / innerCircumference * 360;
					outerStartAngle = this.propStartAngle - (int)innerPaddingAngle;
					outerSweepAngle = this.propSweepAngle + (int)(innerPaddingAngle * 2);
				}
				RectangleF innerPerimeter = new RectangleF(this.originWorldPoint.X - innerRadius, this.originWorldPoint.Y - innerRadius, innerRadius * 2, innerRadius * 2);

				// Starts where the outer arc ends and goes on round the rest of the circle. For
				// start 175 and sweep 190 it runs from 365 for 170 degrees and ends at 535, which
				// is 175 again, so the figure closes.
				outlinePath.AddArc(innerPerimeter, outerStartAngle + outerSweepAngle, (360 - outerSweepAngle));
			#region Guard
			} 
#pragma warning disable 1058
			catch (Exception){} 
#pragma warning restore 1058
			#endregion
		}
		private void PathWithLabels(GraphicsPath outlinePath)
		{
			#region Guard
			try
			{
			#endregion
				int outlinePadding = this.BorderOutline.Padding;

				// A small offscreen bitmap gives a Graphics used only to measure label text;
				// nothing is drawn on it.
				using (Graphics tempGraphics = Graphics.FromImage(new Bitmap(10,10)))
				{
					float incrementPerMajorStep = this.propSweepAngle * (float)(Math.PI / 180);
					// The same per-major-tick steps that PaintScale computes, so the measured
					// labels match the painted ones.
					float angleIncPerMajorInRad = incrementPerMajorStep / ((float)this.propMajorTicks - 1);
					double incrementPerMajor = (double)(this.propScaleValueMax - this.propScaleValueMin) / (this.propMajorTicks - 1);
					float curTickRad = this.propStartAngle * (float)(Math.PI / 180);
					// paths for labels only, no needles
					CreatArcPath(outlinePath, outlinePadding, tempGraphics, angleIncPerMajorInRad, incrementPerMajor, ref curTickRad);
					
					// paths for needles only, no labels
					CreateNeedleArcPath(outlinePath, outlinePadding);
				}
			#region Guard
			} 
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
			#endregion
		}
		/// <summary>
		/// The outer arc of the outline when labels are on: outside the scale by the label offset,
		/// the largest label and the padding. curTickRad is moved along every major tick.
		/// </summary>
		private void CreatArcPath(GraphicsPath outlinePath, int padding, Graphics g, float angleIncPerMajorInRad,
			double incrementPerMajor, ref float curTickRad)
		{
			float labelExtent = 0f;
			double tickValue = this.propScaleValueMin;
			for (int i = 0; i < this.propMajorTicks; i++)
			{
				SizeF size = g.MeasureString(GetScaleLabel(tickValue), this.propScaleLabelProperties.Font);
				// Takes the larger of width and height, so the extent covers a label at any angle
				// around the dial.
				labelExtent = Math.Max(labelExtent, Math.Max(size.Width, size.Height));
				tickValue += incrementPerMajor;
				curTickRad += angleIncPerMajorInRad;
			}
			// For Radius 100, label offset 5, largest label 30 and padding 10, the outer arc has
			// radius 145. A negative offset counts as 0. The arc keeps the scale's own start and
			// sweep angles, with no widening for padding.
			float outerRadius = this.Radius + Math.Max(0, this.propScaleLabelOffset) + labelExtent + padding;
			RectangleF outerPerimeter = new RectangleF(this.originWorldPoint.X - outerRadius, this.originWorldPoint.Y - outerRadius,
				outerRadius * 2, outerRadius * 2);
			outlinePath.AddArc(outerPerimeter, this.propStartAngle, this.propSweepAngle);
		}

		private void CreateNeedleArcPath(GraphicsPath outlinePath, int padding)
		{
			// determine greatest width from center for needle base (may have multiple needles)
			float widthAtBase = 0f;
			foreach (MeterNeedle needle in this.NeedleList)
				if (needle.WidthAtBase > widthAtBase) 
					widthAtBase = needle.WidthAtBase;
			
			// paths for inner perimeter
			float innerRadius = ((this.Radius * widthAtBase) / 100) + padding;
				
			// determine start and sweep angles
			float outerStartAngle, outerSweepAngle;
			this.CalculateStartSweepAngles(padding, innerRadius, out outerStartAngle, out outerSweepAngle);

			RectangleF innerPerimeter = new RectangleF(this.originWorldPoint.X - innerRadius, this.originWorldPoint.Y - innerRadius, innerRadius * 2, innerRadius * 2);
			// Closes the figure round the back of the hub, as in PathWithoutLabels.
			outlinePath.AddArc(innerPerimeter, outerStartAngle + outerSweepAngle, (360 - outerSweepAngle));
		}
		private void CalculateStartSweepAngles(int padding, float rad, out float startAng, out float sweepAng)
		{
			startAng = this.StartAngle + this.startAngOffset;
			sweepAng = this.SweepAngle + this.sweepAngOffset;
			if (padding > 0)
			{
				float outerRadius = (float)Math.PI * 2 * rad;
				// For padding 10 and radius 20, the circumference is 125.66 and the angle is 28.6,
				// cut to 28. So start 180 becomes 180-3-28=149 and sweep 180 becomes 180+6+56=242.
				float outlinePaddingAngle = (padding % outerRadius) / outerRadius * 360;
				startAng = this.StartAngle + this.startAngOffset - (int)outlinePaddingAngle;
				sweepAng = this.SweepAngle + this.sweepAngOffset + (int)(outlinePaddingAngle * 2);
			}
		}
		/// <summary>
		/// Moves the running farthest distance from the origin and the bounding box out to include
		/// the point at index curPt.
		/// </summary>
		private void DetermineMinMax(PointF[] pts, 
												ref double maxDist, 
												ref float minX,
												ref float maxX,
												ref float minY,
												ref float maxY,
												int curPt)
		{
			double curDist = GSMath.DistanceBetweenPoints(pts[curPt], this.originWorldPoint);
			if (curDist > maxDist) maxDist = curDist;
			if (pts[curPt].X < minX) minX = pts[curPt].X;
			if (pts[curPt].X > maxX) maxX = pts[curPt].X;
			if (pts[curPt].Y < minY) minY = pts[curPt].Y;
			if (pts[curPt].Y > maxY) maxY = pts[curPt].Y;
		}

		protected override void WriteDeviceToXmlNode(XmlDocument doc, TemplateWidgetFlags flags, XmlElement element)
		{
			#region guard
			try
			#endregion	// guard
			{
				base.WriteDeviceToXmlNode(doc, flags, element);

				// Each list writes its own node. A null return adds nothing, and the node names
				// here must match the ones ReadDeviceFromXmlNode looks for.
				XmlNode meterZoneListNode = this.MeterZoneList.WriteProperties(doc, flags, "meterZoneList");
				if(meterZoneListNode != null) element.AppendChild(meterZoneListNode);

				XmlNode needleListNode = this.NeedleList.WriteProperties(doc, flags, "needleList");
				if(needleListNode != null) element.AppendChild(needleListNode);
				
				XmlNode borderNode = this.BorderOutline.WriteProperties(doc, flags, "borderOutline");
				if(borderNode != null) element.AppendChild(borderNode);
				
			}
			#region guard
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
			#endregion	// guard
		}

		protected override void ReadDeviceFromXmlNode(XmlNode node, TemplateWidgetFlags flags)
		{
			#region guard
			try
			#endregion	// guard
			{
				base.ReadDeviceFromXmlNode(node, flags);

				// Each section is read only when its element exists, so a missing node leaves that
				// list or outline as it is. Any exception ends reading at that point without
				// reporting it.
				if(XmlHelper.DoesElementExist(node, "meterZoneList"))
					this.MeterZoneList.ReadProperties(XmlHelper.GetChildNode(node, "meterZoneList"), flags);

				if(XmlHelper.DoesElementExist(node, "needleList"))
					this.NeedleList.ReadProperties(XmlHelper.GetChildNode(node, "needleList"), flags);
				
				if(XmlHelper.DoesElementExist(node, "borderOutline"))
					this.BorderOutline.ReadProperties(XmlHelper.GetChildNode(node, "borderOutline"), flags);
				
			}
			#region guard
#pragma warning disable 1058
			catch (Exception){}
#pragma warning restore 1058
			#endregion	// guard
		}

		public override void WriteImageMapInfo(HtmlTextWriter output)
		{
			if(this.IsVisible == true)
			{
				// Needle areas are offset by the device location; zones and base areas are written
				// after. Nothing is written while the meter is hidden.
				this.NeedleList.WriteImageMapInfo(
					output, this.Location);
				this.MeterZoneList.WriteImageMapInfo(output);
				base.WriteImageMapInfo(output);
			}
		}
	}

	/// <summary>
	/// Type converter for the Meter device.
	/// </summary>
	internal class MeterConverter:ExpandableObjectConverter
	{
		/// <summary>
		/// Declares conversion to Meter and to InstanceDescriptor, which designer code
		/// serialization asks for.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(Meter))
			{
				return true;
			}
			
			if(destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string)) 
				return true;
			
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string) && value is Meter)
			{
				Meter meterWidget = (Meter)value;
				return meterWidget.DeviceName;
			}

			if(destinationType == typeof(InstanceDescriptor) && value is Meter)
			{
				ConstructorInfo constInfo = null;
				constInfo = typeof(Meter).GetConstructor(new Type[0]);
				// The descriptor names the parameterless constructor with no arguments. Passing
				// false for isComplete tells the serializer to write the property values as well.
				return new InstanceDescriptor(constInfo, new object[0], false);
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	} // end of MeterConverter
}
