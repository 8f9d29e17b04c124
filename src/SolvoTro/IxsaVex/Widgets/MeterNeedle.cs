/*
 * Draws a meter needle on an angular scale device in one of three shapes, hit-tests it, writes an
 * HTML image-map area for it, and saves and loads its settings as XML. For each shape a Generate
 * method rebuilds GraphicsPath geometry from the current Value, the device's value-to-angle
 * transform, radius and origin, and this class's percent and pixel sizes. Painting, hit testing
 * and image-map output all call the same generators, so the drawn, clickable and mapped shapes
 * come from one calculation. PaintNeedle draws only while AngularScaleDevice is set, and
 * afterwards pushes the value into a named border label. The four nested cap style objects report
 * their own edits through PropertyChangedHandler, which CommonConstructor hooks up.
 */
namespace SolvoTro.IxsaVex.Widgets
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Xml;
	using System.Globalization;
	using System.Diagnostics;
	using SolvoTro.IxsaVex.Charting;
	using System.Web.UI;
	using SolvoTro.GSNet.Charting;
	using SolvoTro.GSNet.Widgets;

	[Description("Expand to see the Needle Options")]
	[CLSCompliant(true)]
	[Browsable(true)]
	[TypeConverterAttribute(typeof(MeterNeedleConverter))]
	public class MeterNeedle : NeedleBase
	{

		#region propeties
		#region length
		/// <summary>
		/// Needle reach as a percent of the device radius; 100 puts the tip on the scale radius and
		/// larger values reach past it, since only a lower bound is enforced.
		/// </summary>
		private int propLength = 100;

		/// <summary>
		/// The setter clamps values below 1 up to 1 and has no upper limit, so a stored length of 0
		/// or less cannot occur. The clamp runs before FireChangedEvent, so the stored value is
		/// already in range when that call happens.
		/// </summary>
		[BrowsableAttribute(true), 
		NotifyParentPropertyAttribute(true),
		DefaultValueAttribute(100),
		DescriptionAttribute("Gets and sets the percent length of the needle."),
		CategoryAttribute("Appearance")]
		public int Length
		{
			get {return propLength;}
			set	
			{		
				propLength = value;
				if (propLength < 1) propLength = 1;
				FireChangedEvent();
			}

		}
		#endregion
		#region widthAtBase
		/// <summary>
		/// Used two ways depending on shape: half-width of the rounded base for the default needle,
		/// and radius of the base cap circle for the pin shapes, both as a percent of the device
		/// radius.
		/// </summary>
		private int propWidthAtBase = 5;

		/// <summary>
		/// Clamped to 0..100, so -5 is stored as 0 and 150 as 100. For the pin shapes, 0 leaves the
		/// base cap path empty, because the generators only add the cap circle when this is above
		/// zero.
		/// </summary>
		[BrowsableAttribute(true), 
		NotifyParentPropertyAttribute(true),
		DefaultValueAttribute(5),
		DescriptionAttribute("Gets and sets the base width of the needle."),
		CategoryAttribute("Appearance")]
		public int WidthAtBase
		{
			get {return propWidthAtBase;}
			set	
			{		
				propWidthAtBase = value;
				if (propWidthAtBase < 0)
					propWidthAtBase = 0;
				if (propWidthAtBase > 100)
					propWidthAtBase = 100;
				FireChangedEvent();
			}
	
		}
		#endregion
		#region widthAtEnd
		/// <summary>
		/// Radius of the end cap circle as a percent of the device radius. Only the
		/// PinWithBaseCapEndCap shape reads it.
		/// </summary>
		private int propWidthAtEnd = 5;

		/// <summary>
		/// Clamped to 0..100 like WidthAtBase. A value of 0 skips the end cap circle and leaves its
		/// path empty.
		/// </summary>
		[BrowsableAttribute(true), 
		NotifyParentPropertyAttribute(true),
		DefaultValueAttribute(5),
		DescriptionAttribute("Gets and sets the width of the needle's end cap."),
		CategoryAttribute("Appearance")]
		public int WidthAtEnd
		{
			get {return propWidthAtEnd;}
			set	
			{		
				propWidthAtEnd = value;
				if (propWidthAtEnd < 0)
					propWidthAtEnd = 0;
				if (propWidthAtEnd > 100)
					propWidthAtEnd = 100;
				FireChangedEvent();
			}

		}
		#endregion


		#region BorderLabelName

		/// <summary>
		/// Name looked up in the device's BorderLabelList each time the needle paints; an empty
		/// string turns the border label update off.
		/// </summary>
		private string propBorderLabelName = "";
		[BrowsableAttribute(true),
		NotifyParentPropertyAttribute(true),
		DefaultValueAttribute(""),
		DescriptionAttribute("The name of the BorderLabel in the device's BorderLabelList that will display the value of this needle."),		
		CategoryAttribute("Label"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string BorderLabelName
		{
			get {return propBorderLabelName;}
			set	
			{							
				propBorderLabelName = value;
				FireChangedEvent();
			}
		}

		#endregion


		#region PinWidth
		/// <summary>
		/// Width in pixels, not a percent, of the pin body; the generators halve it to get
		/// pinRadius, so the default of 3 gives 1.5.
		/// </summary>
		private int propPinWidth = 3;

		/// <summary>
		/// Only a lower bound of 0 is applied. With 0 the pin body collapses to a zero-width line,
		/// although the tip triangle and caps are still generated.
		/// </summary>
		[BrowsableAttribute(true), 
		NotifyParentPropertyAttribute(true),
		DefaultValueAttribute(3),
		DescriptionAttribute("Gets and sets the base width of the needle."),		
		CategoryAttribute("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute)]
		public int PinWidth
		{
			get {return propPinWidth;}
			set	
			{		
				propPinWidth = value;
				if (propPinWidth < 0)
					propPinWidth = 0;
				
				FireChangedEvent();
			}
	
		}
		#endregion

		#region MeterNeedleType
		/// <summary>
		/// Selects which of the three Generate and Paint paths is used. A value outside the three
		/// handled cases paints nothing, never registers a hit, and maps an empty path.
		/// </summary>
		private MeterNeedleType propMeterNeedleType = MeterNeedleType.Default;

		[BrowsableAttribute(true), 
		NotifyParentPropertyAttribute(true),
		DefaultValueAttribute(MeterNeedleType.Default),
		DescriptionAttribute("Gets and sets the needle type."),		
		CategoryAttribute("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute)]
		public MeterNeedleType MeterNeedleType
		{
			get {return propMeterNeedleType;}
			set	
			{		
				propMeterNeedleType = value;
				FireChangedEvent();
			}
	
		}
		#endregion

		#region EndCapLocation
		/// <summary>
		/// Only read by GeneratePinWithBaseCapEndCapPaths, which places the end cap centre relative
		/// to the scale radius or the needle tip.
		/// </summary>
		private EndCapLocation propEndCapLocation = EndCapLocation.OnScale;

		[BrowsableAttribute(true), 
		NotifyParentPropertyAttribute(true),
		DefaultValueAttribute(EndCapLocation.OnScale),
		DescriptionAttribute("Gets and sets where the end cap is positioned."),		
		CategoryAttribute("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		PersistenceMode(PersistenceMode.Attribute)]
		public EndCapLocation EndCapLocation
		{
			get {return propEndCapLocation;}
			set	
			{		
				propEndCapLocation = value;
				FireChangedEvent();
			}
	
		}
		#endregion

		#region BaseCapBackground
		/// <summary>
		/// Created inline and never replaced, since the property has no setter; callers edit the
		/// object's members, and those edits reach this needle through the handler
		/// CommonConstructor attaches.
		/// </summary>
		private Background propBaseCapBackground = new Background();
		
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        ReadOnly(true),
		Browsable(true),
		CategoryAttribute("Appearance"),
		MergableProperty(false),
		NotifyParentPropertyAttribute(true),
		DescriptionAttribute("Expand to see background properties.")
		]
		public virtual Background BaseCapBackground
		{
			get {return this.propBaseCapBackground;}
		}
		#endregion

		#region BaseCapOutline
		/// <summary>
		/// Like BaseCapBackground, a fixed instance whose member edits are relayed through
		/// PropertyChangedHandler.
		/// </summary>
		private Line propBaseCapOutline = new Line();
		
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        ReadOnly(true),
		Browsable(true),
		CategoryAttribute("Appearance"),
		NotifyParentPropertyAttribute(true),
		DescriptionAttribute("Expand to see outline properties.")
		]
		public virtual Line BaseCapOutline
		{
			get {return this.propBaseCapOutline;}
		}
		#endregion

		#region BaseCapOutlineEnabled

		/// <summary>
		/// When false the base cap is still filled but PaintPinWithCap skips its outline.
		/// </summary>
		private bool propBaseCapOutlineEnabled = true;
		
		[BrowsableAttribute(true),
		NotifyParentPropertyAttribute(true),
		DescriptionAttribute("Set to true to enable outlines to draw around needle's base cap."),		
		CategoryAttribute("Appearance"),
		DefaultValueAttribute(true)]
		public bool BaseCapOutlineEnabled
		{
			get {return propBaseCapOutlineEnabled;}
			set	{	propBaseCapOutlineEnabled = value; FireChangedEvent();}
		}
		#endregion

		#region EndCapBackground
		/// <summary>
		/// Fill for the end cap; it is painted last, so it lies over the pin and base cap where
		/// they overlap.
		/// </summary>
		private Background propEndCapBackground = new Background();
		
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        ReadOnly(true),
		Browsable(true),
		CategoryAttribute("Appearance"),
		MergableProperty(false),
		NotifyParentPropertyAttribute(true),
		DescriptionAttribute("Expand to see background properties.")
		]
		public virtual Background EndCapBackground
		{
			get {return this.propEndCapBackground;}
		}
		#endregion

		#region EndCapOutline
		/// <summary>
		/// Fixed instance relayed through PropertyChangedHandler, like the other cap style objects.
		/// </summary>
		private Line propEndCapOutline = new Line();
		
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty),
        ReadOnly(true),
		Browsable(true),
		CategoryAttribute("Appearance"),
		NotifyParentPropertyAttribute(true),
		DescriptionAttribute("Expand to see outline properties.")
		]
		public virtual Line EndCapOutline
		{
			get {return this.propEndCapOutline;}
		}
		#endregion

		#region EndCapOutlineEnabled

		/// <summary>
		/// When false the end cap is filled but not outlined.
		/// </summary>
		private bool propEndCapOutlineEnabled = true;
		
		[BrowsableAttribute(true),
		NotifyParentPropertyAttribute(true),
		DescriptionAttribute("Set to true to enable outlines to draw around needle's end cap."),		
		CategoryAttribute("Appearance"),
		DefaultValueAttribute(true)]
		public bool EndCapOutlineEnabled
		{
			get {return propEndCapOutlineEnabled;}
			set	{	propEndCapOutlineEnabled = value; FireChangedEvent();}
		}
		#endregion

		#region AngularScaleDevice

		/// <summary>
		/// Supplies the angle transform, radius and origin that every path generator dereferences.
		/// PaintNeedle draws nothing while it is null. GeneratePinWithCapPaths and
		/// GeneratePinWithBaseCapEndCapPaths temporarily move its Origin and then restore it.
		/// </summary>
		protected AngularScaleDevice propAngularScaleDevice = null;

		/// <summary>
		/// Hidden from the property grid and designer serialization, and not written by
		/// WriteToXmlNode, so it has to be assigned in code.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AngularScaleDevice AngularScaleDevice
		{
			get {return propAngularScaleDevice;}
			set	
			{		
				propAngularScaleDevice = value;
				FireChangedEvent();
			}
	
		}
		#endregion

		#region Obsolete properties
		/// <summary>
		/// These overrides keep the base getters but drop every assigned value and hide the
		/// property from the designer, so values set on them have no effect on this needle type.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool NeedleNameOn
		{
			get	{return base.NeedleNameOn;}
			set	{}
		}
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int NeedleOffset
		{
			get {return base.NeedleOffset;}
			set	{}
		}
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool LabelOn
		{
			get	{return base.LabelOn;}
			set	{}
		}
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override TextPainter LabelProperties
		{
			get	{return base.LabelProperties;}
		}
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int LabelOffset
		{
			get {return base.LabelOffset;}
			set	{}
		}
		#endregion

		#endregion Propeties

		#region Construction and Destruction
		/// <summary>
		/// Both constructors run CommonConstructor; the parameterless one uses the name "needle".
		/// </summary>
		public MeterNeedle():
			base("needle")
		{
			CommonConstructor();
		}
		public MeterNeedle(string needleName):
			base(needleName)
		{
			CommonConstructor();
		}
		/// <summary>
		/// Subscribes the shared PropertyChangedHandler to all four nested cap style objects, so a
		/// change to, say, EndCapOutline reaches this needle the same way a direct property change
		/// does. Any constructor added later must call this too, or cap edits will go unnoticed.
		/// </summary>
		protected void CommonConstructor()
		{
			propBaseCapBackground.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propBaseCapOutline.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propEndCapBackground.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propEndCapOutline.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
		}
		/// <summary>
		/// Removes the same four subscriptions. A new delegate built from the same target and
		/// method compares equal, so the -= finds the one that was added.
		/// </summary>
		~MeterNeedle()
		{
			propBaseCapBackground.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propBaseCapOutline.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propEndCapBackground.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
			propEndCapOutline.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
		}
		#endregion Construction and Destruction

		#region Rendering

		#region protected void PaintLabel(PaintEventArgs e)
		// do nothing since needle painting does the labeling
		protected override void PaintLabel(PaintEventArgs e){}
		#endregion PaintLabel

        #region private void SetBorderLabelValue()
        /// <summary>
        /// Runs after each successful paint. Nothing happens unless the device is set, the name is
        /// non-empty, and a label with that name exists. A non-empty LabelFormatMask formats Value
        /// directly; otherwise the device's own scale label text for Value is used.
        /// </summary>
        private void SetBorderLabelValue()
        {
            if (this.AngularScaleDevice != null && this.propBorderLabelName != null && this.propBorderLabelName.Length > 0)
            {
                BorderLabel borderLabel = this.AngularScaleDevice.BorderLabelList.GetBorderLabel(propBorderLabelName);
                if (borderLabel != null)
                {
                    if (LabelFormatMask != null && LabelFormatMask.Length > 0)
                        borderLabel.Text = Value.ToString(LabelFormatMask);
                    else
                        borderLabel.Text = this.AngularScaleDevice.GetScaleLabel(Value);
                }
            }
        }
        #endregion

        #region public bool IsPointInNeedle(Pointp)
        /// <summary>
        /// Builds fresh paths from the current Value on every call, so the hit area matches what
        /// was last painted for the same value. A hidden needle or an unhandled needle type returns
        /// false. For the pin shapes, a point inside any of the generated pieces counts as a hit.
        /// </summary>
        public override bool IsPointInNeedle(Point p, WidgetMouseEventArgs widgetArgs)
		{
			bool widgetFound = false; 
			if (this.IsVisible)
			{
				switch (this.propMeterNeedleType)
				{
					case MeterNeedleType.Default:
						using (GraphicsPath needlePath = new GraphicsPath())
						{
							GenerateDefaultNeedlePath(needlePath);
							if(needlePath != null && needlePath.IsVisible(p))
							{
								widgetFound = true;
								widgetArgs.Needle = this;
								widgetArgs.NeedleType = this.GetType();
							}
						}
						break;									
					case MeterNeedleType.PinWithCap:
						using(GraphicsPath needlePath = new GraphicsPath())
						using(GraphicsPath baseCapPath = new GraphicsPath())
						{
							GeneratePinWithCapPaths(needlePath, baseCapPath);
							if (needlePath != null && baseCapPath != null && (needlePath.IsVisible(p) || baseCapPath.IsVisible(p)))
							{
								widgetFound = true;
								widgetArgs.Needle = this;
								widgetArgs.NeedleType = this.GetType();
							}
						}
						break;
					case MeterNeedleType.PinWithBaseCapEndCap:
						using(GraphicsPath needlePath = new GraphicsPath())
						using(GraphicsPath baseCapPath = new GraphicsPath())
						using(GraphicsPath endCapPath = new GraphicsPath())
						{
							GeneratePinWithBaseCapEndCapPaths(needlePath, baseCapPath, endCapPath);
							if (needlePath != null && baseCapPath != null && endCapPath != null && (needlePath.IsVisible(p) || baseCapPath.IsVisible(p) || endCapPath.IsVisible(p)))
							{
								widgetFound = true;
								widgetArgs.Needle = this;
								widgetArgs.NeedleType = this.GetType();
							}
						}
						break;
				}
			}
			// On a hit the tooltip text is the device's scale label for Value, not the format-mask
			// text that SetBorderLabelValue may use.
			if (widgetFound)
			{
				widgetArgs.ToolTipText = this.AngularScaleDevice.GetScaleLabel(Value);
			}
			return widgetFound;
		}
		#endregion

		#region protected void PaintNeedle(PaintEventArgse)
		/// <summary>
		/// Dispatches on needle type only when a device is assigned, then updates the border label.
		/// Any exception from drawing or from the label update is caught and discarded here, and if
		/// drawing throws, SetBorderLabelValue is not reached for that paint.
		/// </summary>
		protected override void PaintNeedle(PaintEventArgs e)
		{
			try
			{
                if (this.propAngularScaleDevice != null)
				{
					switch (this.propMeterNeedleType)
					{
						case MeterNeedleType.Default:
							PaintDefaultNeedle(e);								
							break;									
						case MeterNeedleType.PinWithCap:
                            PaintPinWithCap(e);
							break;
						case MeterNeedleType.PinWithBaseCapEndCap:
                            PaintPinWithBaseCapEndCap(e);
							break;
					}
                    SetBorderLabelValue();
				}
			}
			catch{}
		}
		#endregion

		#region PaintDefaultNeedle(e)
		/// <summary>
		/// Every special effect in the needle Background is given the freshly built path as its
		/// clip before FillPath. This is redone on each paint because the path only lives for this
		/// using block.
		/// </summary>
		protected void PaintDefaultNeedle(PaintEventArgs e)
		{
			using(GraphicsPath needlePath = new GraphicsPath())
			{
				GenerateDefaultNeedlePath(needlePath);
				foreach(SpecialEffectBase specialEffect in this.Background.SpecialEffectList)
				{
					specialEffect.propClipShape = ClipShape.Path;
					specialEffect.propClipPath = needlePath;
				}
				this.Background.FillPath(e, needlePath);
				if (this.OutlineEnabled)
					this.Outline.PaintPath(e, needlePath);
			}
		}
		#endregion

		#region PaintPinWithCap(e)
		protected void PaintPinWithCap(PaintEventArgs e)
		{
			// The pin is painted first and the base cap over it, so the cap covers the
			// needle's base.
			using(GraphicsPath needlePath = new GraphicsPath())
			using(GraphicsPath baseCapPath = new GraphicsPath())
			{
				GeneratePinWithCapPaths(needlePath, baseCapPath);
				foreach (SpecialEffectBase specialEffect in this.Background.SpecialEffectList)
				{
					specialEffect.propClipShape = ClipShape.Path;
					specialEffect.propClipPath = needlePath;
				}
				this.Background.FillPath(e, needlePath);
				if (this.OutlineEnabled)
					this.Outline.PaintPath(e, needlePath);
				foreach (SpecialEffectBase specialEffect in this.BaseCapBackground.SpecialEffectList)
				{
					specialEffect.propClipShape = ClipShape.Path;
					specialEffect.propClipPath = baseCapPath;
				}
				this.BaseCapBackground.FillPath(e, baseCapPath);
				if (this.BaseCapOutlineEnabled)
					this.BaseCapOutline.PaintPath(e, baseCapPath);
			}
		}
		#endregion

		#region PaintPinWithBaseCapEndCap(e)
		/// <summary>
		/// Reuses PaintPinWithCap for the pin and base cap, then builds all three paths again and
		/// paints only the end cap from that second set, so the end cap is drawn over the other
		/// two.
		/// </summary>
		protected void PaintPinWithBaseCapEndCap(PaintEventArgs e)
		{
			this.PaintPinWithCap(e);	
			using(GraphicsPath needlePath = new GraphicsPath())
			using(GraphicsPath baseCapPath = new GraphicsPath())
			using(GraphicsPath endCapPath = new GraphicsPath())
			{
				GeneratePinWithBaseCapEndCapPaths(needlePath, baseCapPath, endCapPath);
				foreach (SpecialEffectBase specialEffect in this.EndCapBackground.SpecialEffectList)
				{
					specialEffect.propClipShape = ClipShape.Path;
					specialEffect.propClipPath = endCapPath;
				}
				this.EndCapBackground.FillPath(e, endCapPath);
				if (this.EndCapOutlineEnabled)
					this.EndCapOutline.PaintPath(e, endCapPath);
			}
		}
		#endregion
		#region GenerateDefaultNeedlePath(GraphicsPath needlePath)
		/// <summary>
		/// Builds one closed outline: a straight side from the tip to the point at angle+90 on the
		/// base circle, a 180 degree arc along the base circle starting at that angle, and a
		/// straight side back to the tip. With Radius 200, Length 100 and WidthAtBase 5, the tip is
		/// 200 from the origin and the base circle has radius 10 in a 20 by 20 rectangle centred on
		/// the origin. The path is reset first, so a path can be reused between calls.
		/// </summary>
		private void GenerateDefaultNeedlePath(System.Drawing.Drawing2D.GraphicsPath needlePath)
		{
			try
			{
				needlePath.Reset();
				float angle = this.AngularScaleDevice.TransformValueToAngle(Value);
				float radius = this.AngularScaleDevice.Radius  * ((float)(this.propLength) / 100.0f);
				PointF endMarkPoint = this.AngularScaleDevice.TransformRadialPointForAngle(angle, radius);
				float baseRadius = this.AngularScaleDevice.Radius  * ((float)(this.WidthAtBase) / 100.0f);
				RectangleF baseCapRectangle = new RectangleF(this.AngularScaleDevice.Origin.X - baseRadius, 
					this.AngularScaleDevice.Origin.Y - baseRadius, 
					baseRadius * 2.0f, baseRadius * 2.0f);
				// The two base points sit on opposite sides of the needle axis, 90 degrees either
				// side of the needle angle, which gives the needle its full base width of twice
				// baseRadius.
				float halfAngle = angle + 90.0f;
				PointF halfPoint1 = this.AngularScaleDevice.TransformRadialPointForAngle(halfAngle, baseRadius);
				PointF halfPoint2 = this.AngularScaleDevice.TransformRadialPointForAngle(halfAngle + 180, baseRadius);
				// Within one open GraphicsPath figure each added segment is joined to the previous
				// one's end, so these three calls form one continuous outline.
				needlePath.AddLine(endMarkPoint, halfPoint1);
				needlePath.AddArc(baseCapRectangle, halfAngle, 180);
				needlePath.AddLine(halfPoint2, endMarkPoint);
			}
			catch
			{
				needlePath = null;
			}
		}
		#endregion
		#region GeneratePinWithCapPaths(needlePath, baseCapPath)
		/// <summary>
		/// Produces a pin body plus an optional circular base cap. The body is a bar pinWidth wide
		/// from the origin out to nine tenths of the device radius, followed by a triangle from
		/// that bar to the tip. With Radius 200 and PinWidth 3, the bar's far edge is centred 180
		/// from the origin with points 1.5 either side, and the tip is at Length percent of 200.
		/// When Length is below 90, the tip lies nearer the origin than that far edge.
		/// </summary>
		private void GeneratePinWithCapPaths(System.Drawing.Drawing2D.GraphicsPath needlePath, 
			System.Drawing.Drawing2D.GraphicsPath baseCapPath)
		{
			try
			{
				needlePath.Reset();
				baseCapPath.Reset();
				float angle = this.AngularScaleDevice.TransformValueToAngle(Value);
				float radius = this.AngularScaleDevice.Radius  * ((float)(this.propLength) / 100.0f);
				PointF endMarkPoint = this.AngularScaleDevice.TransformRadialPointForAngle(angle, radius);
				float pinRadius = this.propPinWidth / 2.0f;
				RectangleF originPinEllipseRectangle = new RectangleF(this.AngularScaleDevice.Origin.X - pinRadius, 
					this.AngularScaleDevice.Origin.Y - pinRadius, 
					(float)propPinWidth, (float)propPinWidth);
				RectangleF endPinEllipseRectangle = new RectangleF(endMarkPoint.X - pinRadius, 
					endMarkPoint.Y - pinRadius, 
					(float)propPinWidth, (float)propPinWidth);
				// The far edge of the bar is perpendicular to the needle, so its two points are
				// taken at angle-90 and angle+90 around the point 0.9 of the radius out.
				float palletteAngle = angle - 90;
				float palletteRadius = this.AngularScaleDevice.Radius  * (float.Parse("9",CultureInfo.InvariantCulture) / float.Parse("10",CultureInfo.InvariantCulture));
				PointF palletteBarycenter = this.AngularScaleDevice.TransformRadialPointForAngle(angle, palletteRadius);
				PointF origOffset = new PointF(this.AngularScaleDevice.Origin.X, this.AngularScaleDevice.Origin.Y);
				// TransformRadialPointForAngle measures from the device Origin, so the origin is
				// moved to the far-edge centre to get points around it, then restored. The restore
				// has to come before halfPoint1, halfPoint2 and the base cap rectangle, which all
				// read Origin.
				this.AngularScaleDevice.Origin = new PointF(palletteBarycenter.X, palletteBarycenter.Y);
				PointF palletteBaseHalfPoint1 = this.AngularScaleDevice.TransformRadialPointForAngle(palletteAngle, pinRadius);
				PointF palletteBaseHalfPoint2 = this.AngularScaleDevice.TransformRadialPointForAngle(palletteAngle + 180, pinRadius);
				this.AngularScaleDevice.Origin = new PointF(origOffset.X, origOffset.Y);
				float halfAngle = angle + 90;
				PointF halfPoint1 = this.AngularScaleDevice.TransformRadialPointForAngle(halfAngle, pinRadius);
				PointF halfPoint2 = this.AngularScaleDevice.TransformRadialPointForAngle(halfAngle + 180, pinRadius);
				// Point order is near edge (angle+90 to angle-90), then far edge angle-90, tip,
				// far edge angle+90, and CloseFigure returns to the first point. This keeps the
				// outline from crossing itself.
				needlePath.AddLine(halfPoint1, halfPoint2);
				needlePath.AddLine(palletteBaseHalfPoint1, endMarkPoint);
				needlePath.AddLine(endMarkPoint, palletteBaseHalfPoint2);
				needlePath.CloseFigure();
				// The base cap is a full circle of WidthAtBase percent of the radius around the
				// origin; at 0 the path stays empty after Reset.
				if (this.WidthAtBase > 00)
				{
					float baseRadius = this.AngularScaleDevice.Radius  * ((float)(this.WidthAtBase) / 100.0f);
					RectangleF baseCapRectangle = new RectangleF(this.AngularScaleDevice.Origin.X - baseRadius, 
						this.AngularScaleDevice.Origin.Y - baseRadius, 
						baseRadius * 2.0f, baseRadius * 2.0f);
					baseCapPath.AddArc(baseCapRectangle, 0.0f, 360.0f);
					baseCapPath.CloseFigure();
				}
			}
			catch
			{
				needlePath = null;
				baseCapPath = null;
			}
		}
		#endregion
		#region GeneratePinWithBaseCapEndCapPaths(needlePath, baseCapPath, endCapPath)
		/// <summary>
		/// Builds the same pin body and base cap as GeneratePinWithCapPaths, then adds an end cap
		/// circle whose size comes from WidthAtEnd and whose centre depends on EndCapLocation.
		/// </summary>
		private void GeneratePinWithBaseCapEndCapPaths(System.Drawing.Drawing2D.GraphicsPath needlePath, 
			System.Drawing.Drawing2D.GraphicsPath baseCapPath,
			System.Drawing.Drawing2D.GraphicsPath endCapPath)
		{
			try
			{
				needlePath.Reset();
				baseCapPath.Reset();
				endCapPath.Reset();
				float angle = this.AngularScaleDevice.TransformValueToAngle(Value);
				float radius = this.AngularScaleDevice.Radius  * ((float)(this.propLength) / 100.0f);
				PointF endMarkPoint = this.AngularScaleDevice.TransformRadialPointForAngle(angle, radius);
				float pinRadius = this.propPinWidth / 2.0f;
				RectangleF originPinEllipseRectangle = new RectangleF(this.AngularScaleDevice.Origin.X - pinRadius, 
					this.AngularScaleDevice.Origin.Y - pinRadius, 
					(float)propPinWidth, (float)propPinWidth);
				RectangleF endPinEllipseRectangle = new RectangleF(endMarkPoint.X - pinRadius, 
					endMarkPoint.Y - pinRadius, 
					(float)propPinWidth, (float)propPinWidth);
				float palletteAngle = angle - 90;
				float palletteRadius = this.AngularScaleDevice.Radius  * (float.Parse("9",CultureInfo.InvariantCulture) / float.Parse("10",CultureInfo.InvariantCulture));
				PointF palletteBarycenter = this.AngularScaleDevice.TransformRadialPointForAngle(angle, palletteRadius);
				PointF origOffset = new PointF(this.AngularScaleDevice.Origin.X, this.AngularScaleDevice.Origin.Y);
				this.AngularScaleDevice.Origin = new PointF(palletteBarycenter.X, palletteBarycenter.Y);
				PointF palletteBaseHalfPoint1 = this.AngularScaleDevice.TransformRadialPointForAngle(palletteAngle, pinRadius);
				PointF palletteBaseHalfPoint2 = this.AngularScaleDevice.TransformRadialPointForAngle(palletteAngle + 180, pinRadius);
				this.AngularScaleDevice.Origin = new PointF(origOffset.X, origOffset.Y);
				float halfAngle = angle + 90;
				PointF halfPoint1 = this.AngularScaleDevice.TransformRadialPointForAngle(halfAngle, pinRadius);
				PointF halfPoint2 = this.AngularScaleDevice.TransformRadialPointForAngle(halfAngle + 180, pinRadius);
				needlePath.AddLine(halfPoint1, halfPoint2);
				needlePath.AddLine(palletteBaseHalfPoint1, endMarkPoint);
				needlePath.AddLine(endMarkPoint, palletteBaseHalfPoint2);
				needlePath.CloseFigure();
				if (this.WidthAtBase > 00)
				{
					float baseRadius = this.AngularScaleDevice.Radius  * ((float)(this.WidthAtBase) / 100.0f);
					RectangleF baseCapRectangle = new RectangleF(this.AngularScaleDevice.Origin.X - baseRadius, 
						this.AngularScaleDevice.Origin.Y - baseRadius, 
						baseRadius * 2.0f, baseRadius * 2.0f);
					baseCapPath.AddArc(baseCapRectangle, 0.0f, 360.0f);
					baseCapPath.CloseFigure();
				}
				if (this.WidthAtEnd > 0)
				{
					// With Radius 200 and WidthAtEnd 5, endRadius is 10. InsideScale centres the
					// cap at 190 so its outer edge touches the scale radius, OnScale centres it on
					// the needle tip, and OutsideScale centres it at 210 so its inner edge touches
					// the scale radius. Inside and Outside use the full device radius and ignore
					// Length.
					float endRadius = this.AngularScaleDevice.Radius  * ((float)(this.WidthAtEnd) / 100.0f);
					// If EndCapLocation matches none of the cases, the centre stays at (0,0) in
					// device coordinates.
					PointF endCapPoint = new PointF(0.0f, 0.0f);
					float tweenRadius;
					switch(this.propEndCapLocation)
					{
						case EndCapLocation.InsideScale:
							tweenRadius = this.AngularScaleDevice.Radius - endRadius;
							endCapPoint = this.AngularScaleDevice.TransformRadialPointForAngle(angle, tweenRadius);
							break;
						case EndCapLocation.OnScale:
							endCapPoint = new PointF(endMarkPoint.X, endMarkPoint.Y);
							break;
						case EndCapLocation.OutsideScale:
							tweenRadius = this.AngularScaleDevice.Radius + endRadius;
							endCapPoint = this.AngularScaleDevice.TransformRadialPointForAngle(angle, tweenRadius);
							break;
					}
					RectangleF endCapRectangle = new RectangleF(endCapPoint.X - endRadius, 
																endCapPoint.Y - endRadius, 
																endRadius * 2.0f, 
																endRadius * 2.0f);
					endCapPath.AddArc(endCapRectangle, 0.0f, 360.0f);
					endCapPath.CloseFigure();
				}
			}
			catch
			{
				needlePath = null;
				baseCapPath = null;
				endCapPath = null;
			}
		}
		#endregion
		#endregion Rendering

		#region Serialization
		#region WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		/// <summary>
		/// Writes base data first, then each scalar only when XmlHelper.IgnoreDefaultValue does not
		/// let it be skipped for these flags. The element names here must match the ones
		/// ReadFromXmlNode looks for. An exception is traced and ends the write, and elements
		/// already appended stay in the node.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				base.WriteToXmlNode(doc, flags, element);

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Length"))
					XmlHelper.WriteElementString(doc, element, "length", this.Length.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "WidthAtBase"))
					XmlHelper.WriteElementString(doc, element, "widthAtBase", this.WidthAtBase.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "BorderLabelName"))
					XmlHelper.WriteElementString(doc, element, "borderLabelName", this.BorderLabelName.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "WidthAtEnd"))
					XmlHelper.WriteElementString(doc, element, "widthAtEnd", this.WidthAtEnd.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "PinWidth"))
					XmlHelper.WriteElementString(doc, element, "pinWidth", this.PinWidth.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "MeterNeedleType"))
					XmlHelper.WriteElementString(doc, element, "meterNeedleType", this.MeterNeedleType.ToString());

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "EndCapLocation"))
					XmlHelper.WriteElementString(doc, element, "endCapLocation", this.EndCapLocation.ToString());

				// Nested style objects write their own child element and may return null; only a
				// non-null element is appended.
				XmlElement insertNode = this.BaseCapBackground.WriteProperties(doc, flags, "baseCapBackground");
				if (insertNode != null)
					element.AppendChild(insertNode);

				insertNode = this.BaseCapOutline.WriteProperties(doc, flags, "baseCapOutline");
				if (insertNode != null)
					element.AppendChild(insertNode);

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "BaseCapOutlineEnabled"))
					XmlHelper.WriteElementString(doc, element, "baseCapOutlineEnabled", this.BaseCapOutlineEnabled.ToString());

				insertNode = this.EndCapBackground.WriteProperties(doc, flags, "endCapBackground");
				if (insertNode != null)
					element.AppendChild(insertNode);

				insertNode = this.EndCapOutline.WriteProperties(doc, flags, "endCapOutline");
				if (insertNode != null)
					element.AppendChild(insertNode);

				if (!XmlHelper.IgnoreDefaultValue(flags, this, "EndCapOutlineEnabled"))
					XmlHelper.WriteElementString(doc, element, "endCapOutlineEnabled", this.EndCapOutlineEnabled.ToString());
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
		}
		#endregion
		#region ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		/// <summary>
		/// Reads base data first, then each element only if present, so missing elements keep the
		/// current values. Assignments go through the property setters, so clamping applies and
		/// changes are announced: a stored length of 0 loads as 1 and a widthAtBase of 150 loads as
		/// 100. Enum names are matched without regard to case. Any exception, such as an unknown
		/// enum name, silently stops reading, and later elements in this list keep their current
		/// values.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				base.ReadFromXmlNode(node, flags);
				if (XmlHelper.DoesElementExist(node, "length"))
					this.Length = XmlHelper.ReadElementInt(node, "length");

				if (XmlHelper.DoesElementExist(node, "widthAtBase"))
					this.WidthAtBase = XmlHelper.ReadElementInt(node, "widthAtBase");

				if (XmlHelper.DoesElementExist(node, "borderLabelName"))
					this.BorderLabelName = XmlHelper.ReadElementString(node, "borderLabelName");

				if (XmlHelper.DoesElementExist(node, "widthAtEnd"))
					this.WidthAtEnd = XmlHelper.ReadElementInt(node, "widthAtEnd");

				if (XmlHelper.DoesElementExist(node, "pinWidth"))
					this.PinWidth = XmlHelper.ReadElementInt(node, "pinWidth");

				if (XmlHelper.DoesElementExist(node, "meterNeedleType"))
					this.MeterNeedleType = (MeterNeedleType)Enum.Parse(typeof(MeterNeedleType), XmlHelper.ReadElementString(node, "meterNeedleType"), true);

				if (XmlHelper.DoesElementExist(node, "endCapLocation"))
					this.EndCapLocation = (EndCapLocation)Enum.Parse(typeof(EndCapLocation), XmlHelper.ReadElementString(node, "endCapLocation"), true);

				if (XmlHelper.DoesElementExist(node, "baseCapBackground"))
					this.BaseCapBackground.ReadProperties(XmlHelper.GetChildNode(node,"baseCapBackground"), flags);

				if (XmlHelper.DoesElementExist(node, "baseCapOutline"))
					this.BaseCapOutline.ReadProperties(XmlHelper.GetChildNode(node,"baseCapOutline"), flags);

				if (XmlHelper.DoesElementExist(node, "baseCapOutlineEnabled"))
					this.BaseCapOutlineEnabled = XmlHelper.ReadElementBoolean(node, "baseCapOutlineEnabled");

				if (XmlHelper.DoesElementExist(node, "endCapBackground"))
					this.EndCapBackground.ReadProperties(XmlHelper.GetChildNode(node,"endCapBackground"), flags);

				if (XmlHelper.DoesElementExist(node, "endCapOutline"))
					this.EndCapOutline.ReadProperties(XmlHelper.GetChildNode(node,"endCapOutline"), flags);

				if (XmlHelper.DoesElementExist(node, "endCapOutlineEnabled"))
					this.EndCapOutlineEnabled = XmlHelper.ReadElementBoolean(node, "endCapOutlineEnabled");
			}
			catch (Exception)
			{
			}
		}
		#endregion
		#endregion Serialization
		#region ImageMap

		#region WriteImageMapInfo(output, deviceOffset)
		/// <summary>
		/// Combines the pieces for the current needle type into one path for the image-map helper,
		/// with the device's scale label for Value as its text. It starts from an empty path, so an
		/// unhandled type still passes a valid, empty path.
		/// </summary>
		public override void WriteImageMapInfo(HtmlTextWriter output, Point deviceOffset)
		{
			GraphicsPath needlePath = new GraphicsPath();
			needlePath.Reset();
			switch (this.propMeterNeedleType)
			{
				case MeterNeedleType.Default:
					using(GraphicsPath baseNeedlePath = new GraphicsPath())
					{
						GenerateDefaultNeedlePath(baseNeedlePath);
						if(baseNeedlePath != null)
						{
							// The empty starting path is disposed before being replaced by a
							// clone, because the generated path is disposed when its using block
							// ends and cannot be handed on.
							needlePath.Dispose();
							needlePath = baseNeedlePath.Clone() as GraphicsPath;
						}
					}
					break;
				case MeterNeedleType.PinWithCap:
					using(GraphicsPath baseNeedlePath = new GraphicsPath())
					using(GraphicsPath baseCapPath = new GraphicsPath())
					{
						GeneratePinWithCapPaths(baseNeedlePath, baseCapPath);
						if (baseNeedlePath != null && baseCapPath != null)
						{
							needlePath.Dispose();
							needlePath = baseNeedlePath.Clone() as GraphicsPath;
							// AddPath with connect true appends the cap figures to the cloned
							// needle outline, so the map area covers the body and its caps
							// together.
							needlePath.AddPath(baseCapPath, true);
						}
					}
					break;
				case MeterNeedleType.PinWithBaseCapEndCap:
					using(GraphicsPath baseNeedlePath = new GraphicsPath())
					using(GraphicsPath baseCapPath = new GraphicsPath())
					using(GraphicsPath endCapPath = new GraphicsPath())
					{
						GeneratePinWithBaseCapEndCapPaths(baseNeedlePath, baseCapPath, endCapPath);
						if (baseNeedlePath != null && baseCapPath != null && endCapPath != null )
						{
							needlePath.Dispose();
							needlePath = baseNeedlePath.Clone() as GraphicsPath;
							needlePath.AddPath(baseCapPath, true);
							needlePath.AddPath(endCapPath, true);
						}
					}
					break;
			}
			// The combined path is only disposed after the helper has used it.
			base.WriteImageMapInfoHelper(output, deviceOffset, needlePath, this.AngularScaleDevice.GetScaleLabel(Value));
			needlePath.Dispose();
		}
		#endregion

		#endregion

	}
}
