/*
 * A needle marker drawn against a linear scale device. It converts its Value to a screen point
 * through the attached scale and moves that point by NeedleOffset to one side of the scale line.
 * It then builds an arrow, bar or notch shape at that point. GenerateNeedlePath is the step shared
 * by painting, hit testing and image-map output. It also stores the chosen side in needleLocation,
 * which PaintLabel reads to align its text. Every property setter raises the change event. The
 * four appearance properties are written to and read from XML elements.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Widgets {
	[TypeConverter(typeof(SolvoTro.IxsaVex.Widgets.LinearNeedleConverter))]
	[CLSCompliant(true), DescriptionAttribute("Expand to see the Needle Options")]
	[Browsable(true)]
	public partial class LinearNeedle:NeedleBase {

		/// <summary>
		/// Combined with the scale's ScalePosition in DetermineNeedleLocation. Inside keeps the
		/// needle on the scale's side and Outside puts it on the opposite side.
		/// </summary>
		private NeedlePosition propNeedlePosition;
		private NeedleType propNeedleType;		
		private int propWidth;
		private int propHeight;
		/// <summary>
		/// The scale this needle is drawn against. NeedleList.Add and the Slider constructor assign
		/// it. PaintNeedle and PaintLabel draw nothing while it is null. IsPointInNeedle and
		/// WriteImageMapInfo expect it to be set.
		/// </summary>
		protected LinearScaleDevice propLinearScaleDevice;

		private PointF labelPoint;
        /// <summary>
        /// The side chosen by the most recent GenerateNeedlePath call, so label alignment follows
        /// whichever path was built last.
        /// </summary>
        private NeedleLocation needleLocation;
		

		[Category("Appearance"), DescriptionAttribute("Gets and sets the needle position."), Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(NeedlePosition.Inside)]
        public NeedlePosition NeedlePosition {
			get { return propNeedlePosition; }
			// Each setter raises the change event, so a device subscribed to this needle hears
			// about every edit, including assignments made while reading XML.
			set { propNeedlePosition = value; FireChangedEvent(); }
		}

		[Category("Appearance"), DescriptionAttribute("Gets and sets the needle type."), Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(NeedleType.Arrow)]
		public NeedleType NeedleType {
			get { return propNeedleType; }
			set { propNeedleType = value; FireChangedEvent(); }
		}

		[Category("Appearance"), DescriptionAttribute("Gets and sets needle width."), Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(30)]
		public int Width {
			get { return propWidth; }
			set { propWidth = value; FireChangedEvent(); }
		}

		[Category("Appearance"), DescriptionAttribute("Gets and sets needle height."), Browsable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(15)]
		public int Height {
			get { return propHeight; }
			set { propHeight = value; FireChangedEvent(); }
		}
		

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LinearScaleDevice LinearScaleDevice {
			get { return propLinearScaleDevice; }
			// Hidden from designer serialization because the owning device or list assigns it at
			// run time. Assigning it also raises the change event.
			set { propLinearScaleDevice = value; FireChangedEvent(); }
		}

		/// <summary>
		/// Rebuilds the needle path from the current Value and tests the point against it. On a hit
		/// it fills the event args with this needle, its runtime type and tooltip text.
		/// </summary>
		public override bool IsPointInNeedle(Point p, WidgetMouseEventArgs widgetArgs) {

			bool pointInNeedle = false;
			
			using (GraphicsPath needlePath = new GraphicsPath()) {
				GenerateNeedlePath(needlePath);
				// A hidden needle never reports a hit, even when the point lies inside its shape.
				if (needlePath != null && IsVisible && needlePath.IsVisible(p))
				{
					pointInNeedle = true;
					widgetArgs.Needle = this;
					widgetArgs.NeedleType = this.GetType();
				}
			}
			
			if (pointInNeedle) {
				// The tooltip always uses the scale's label for Value and ignores LabelFormatMask,
				// so it can differ from the painted label.
				widgetArgs.ToolTipText = propLinearScaleDevice.GetScaleLabel(Value);
			}			

			return pointInNeedle;
		}
		
		protected override void PaintNeedle(PaintEventArgs e)
		{	
			try {
				// Ensure that the user has wired in a scale.
				if (propLinearScaleDevice != null)
				{			
					using (GraphicsPath needlePath = new GraphicsPath()) {
						GenerateNeedlePath(needlePath);

						// Each background special effect is clipped to the needle shape. The
						// effects hold a reference to this path, which is disposed when the using
						// block ends, so the clip is only meaningful during this paint call.
						foreach(SolvoTro.IxsaVex.Charting.SpecialEffectBase effect in this.Background.SpecialEffectList) {
							effect.propClipShape = SolvoTro.IxsaVex.Charting.ClipShape.Path;
							effect.propClipPath = needlePath;
						}
					
						// Fill comes before outline so the outline is drawn on top of the fill.
						Background.FillPath(e, needlePath);

						if (OutlineEnabled) {
							Outline.PaintPath(e, needlePath);
						}
					}
				}
			}
			catch(Exception ) {}
			return;	
		}

		protected override void PaintLabel(PaintEventArgs e) {		
			try {
				if (propLinearScaleDevice != null) {				
					// Alignment depends on needleLocation, so it reflects the side picked when the
					// path was last generated.
					switch(needleLocation) { 
                        case NeedleLocation.Left:
							// Set the proper label alignment for the text
							LabelProperties.AutoSetAlignment(SolvoTro.GSNet.Charting.TextPainter.LabelPosition.Left);
							break;
						case NeedleLocation.Right:
							LabelProperties.AutoSetAlignment(SolvoTro.GSNet.Charting.TextPainter.LabelPosition.Right);
							break;
						case NeedleLocation.Top:
							LabelProperties.AutoSetAlignment(SolvoTro.GSNet.Charting.TextPainter.LabelPosition.Top);
							break;
						case NeedleLocation.Bottom:
							LabelProperties.AutoSetAlignment(SolvoTro.GSNet.Charting.TextPainter.LabelPosition.Bottom);
							break;
					}
				
					// Example: with mask "0" and Value 42, LabelOn gives "42". With NeedleNameOn
					// as well and the name "needle", the result is "42 needle". With both flags
					// off, an empty string is still passed to DrawString.
					string label="";
					if (LabelOn) {
						if (this.LabelFormatMask != null && this.LabelFormatMask.Length > 0) {
							label = Value.ToString(this.LabelFormatMask);
						}
						else {
							label = propLinearScaleDevice.GetScaleLabel(Value);

						}
					}
					if (NeedleNameOn) {
						if (LabelOn) {
							// The space separator is added only when both the value and the name
							// are shown.
							label += " ";
						}
						label += NeedleName;
					}

					LabelProperties.DrawString(e, label, labelPoint);
				}
			}
			catch(Exception ) {}
			return;	
		}

        /// <summary>
        /// The path is reset first so a reused path does not collect old figures. If NeedleType
        /// matches none of the cases, the path stays empty. Any exception is caught, which leaves
        /// the path with whatever was added before it.
        /// </summary>
        private void GenerateNeedlePath(GraphicsPath needlePath)
        {
            try {
                needlePath.Reset();
                // Stored in the field as a side effect that PaintLabel relies on.
                needleLocation = this.DetermineNeedleLocation();
                PointF point = this.DetermineNeedlePoint(needleLocation);
                switch (this.NeedleType)
                {
                    case NeedleType.Arrow: this.CreateArrowPath(needlePath, point, needleLocation);
                        break;
                    case NeedleType.Bar: this.CreateBarPath(needlePath, point, needleLocation);
                        break;
                    case NeedleType.Notch: this.CreateNotchPath(needlePath, point, needleLocation);
                        break;
                }
            }
			catch(Exception ) {}
		}

        /// <summary>
        /// Moves the scale point for Value away from the line by NeedleOffset toward the given
        /// side. Example: a scale point (100,50) with offset 5 gives (95,50) for Left and (100,45)
        /// for Top. If the scale is unset or the transform throws, (0,0) is returned.
        /// </summary>
        public PointF DetermineNeedlePoint(NeedleLocation needleLoc)
        {			
			PointF point = new PointF(0,0);

			try {
                PointF pointOnLine = this.LinearScaleDevice.TransformValueToScreenPoint(this.Value);

                NeedleLocation needleDirection = needleLoc;

                switch (needleDirection)
                {
                    case NeedleLocation.Left:
                        // Left of Line
                        point = new PointF(pointOnLine.X - this.NeedleOffset, pointOnLine.Y);
                        break;

                    case NeedleLocation.Right:
                        // Right of Line
                        point = new PointF(pointOnLine.X + this.NeedleOffset, pointOnLine.Y);
                        break;

                    case NeedleLocation.Top:
                        // Top of Line
                        point = new PointF(pointOnLine.X, pointOnLine.Y - this.NeedleOffset);
                        break;

                    case NeedleLocation.Bottom:
                        // Bottom of Line
                        point = new PointF(pointOnLine.X, pointOnLine.Y + this.NeedleOffset);
                        break;
                }
            }
			catch(Exception ) {}
			return point;
        }

        /// <summary>
        /// Inside puts the needle on the same side as the scale and Outside on the opposite side.
        /// Example: a scale at Top with Outside gives Bottom. An unmatched ScalePosition leaves the
        /// default Left. There is no catch here, so a null scale throws to the caller.
        /// </summary>
        public NeedleLocation DetermineNeedleLocation()
        {
            NeedleLocation needleDirection = NeedleLocation.Left;

            if (this.NeedlePosition == NeedlePosition.Outside)
            {
                switch (this.LinearScaleDevice.ScalePosition)
                {
                    case ScalePosition.Left:
                        // put the needle on the right side of the scale
                        needleDirection = NeedleLocation.Right;
                        break;
                    case ScalePosition.Right:
                        // put the needle on the left side of the scale
                        needleDirection = NeedleLocation.Left;
                        break;
                    case ScalePosition.Top:
                        // put the needle on the botton of the scale
                        needleDirection = NeedleLocation.Bottom;
                        break;
                    case ScalePosition.Bottom:
                        // put the needle on the top of the scale
                        needleDirection = NeedleLocation.Top;
                        break;
                }
            }
            else
            {
                switch (this.LinearScaleDevice.ScalePosition)
                {
                    case ScalePosition.Left:
                        // put the needle on the lef side of the scale
                        needleDirection = NeedleLocation.Left;
                        break;
                    case ScalePosition.Right:
                        // put the needle on the rightside of the scale
                        needleDirection = NeedleLocation.Right;
                        break;
                    case ScalePosition.Top:
                        // put the needle on the top of the scale
                        needleDirection = NeedleLocation.Top;
                        break;
                    case ScalePosition.Bottom:
                        // put the needle on the bottom of the scale
                        needleDirection = NeedleLocation.Bottom;
                        break;
                }
            }

            return needleDirection;
        }

		/// <summary>
		/// The base properties are written first. Each of the four values is then skipped when
		/// IgnoreDefaultValue reports it can be omitted for these flags. Enums are written by name.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, SolvoTro.IxsaVex.Charting.TemplateFlags flags, XmlElement element) {
			try
			{
				base.WriteToXmlNode(doc, flags, element);

				if (!(SolvoTro.IxsaVex.Charting.XmlHelper.IgnoreDefaultValue(flags, this, "NeedleType"))) {
					SolvoTro.IxsaVex.Charting.XmlHelper.WriteElementString(doc, element, "needleType", this.NeedleType.ToString());
				}
				
				if (!(SolvoTro.IxsaVex.Charting.XmlHelper.IgnoreDefaultValue(flags, this, "NeedlePosition"))) {
					SolvoTro.IxsaVex.Charting.XmlHelper.WriteElementString(doc, element, "needlePosition", this.NeedlePosition.ToString());
				}
				
				if (!(SolvoTro.IxsaVex.Charting.XmlHelper.IgnoreDefaultValue(flags, this, "Width"))) {
					SolvoTro.IxsaVex.Charting.XmlHelper.WriteElementString(doc, element, "width", Width.ToString());
				}
				
				if (!(SolvoTro.IxsaVex.Charting.XmlHelper.IgnoreDefaultValue(flags, this, "Height"))) {
					SolvoTro.IxsaVex.Charting.XmlHelper.WriteElementString(doc, element, "height", Height.ToString());
				}
			}
			catch(Exception ) {}
		}
		
		/// <summary>
		/// Only elements that are present are applied, and enum names match case-insensitively. An
		/// exception, such as an unknown enum name, stops the remaining elements from being read
		/// but keeps those already applied.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, SolvoTro.IxsaVex.Charting.TemplateFlags flags) {
			try
			{
				base.ReadFromXmlNode(node, flags);

				if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "needleType")) {
					NeedleType = ((NeedleType) Enum.Parse(typeof(NeedleType), SolvoTro.IxsaVex.Charting.XmlHelper.ReadElementString(node, "needleType"),true));
				}
				
				if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "needlePosition")) {
                    NeedlePosition = ((NeedlePosition)Enum.Parse(typeof(NeedlePosition), SolvoTro.IxsaVex.Charting.XmlHelper.ReadElementString(node, "needlePosition"), true));
				}
				
				if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "width")) {
					Width = SolvoTro.IxsaVex.Charting.XmlHelper.ReadElementInt(node, "width");
				}
				
				if (SolvoTro.IxsaVex.Charting.XmlHelper.DoesElementExist(node, "height")) {
					Height = SolvoTro.IxsaVex.Charting.XmlHelper.ReadElementInt(node, "height");
				}
			}
			catch(Exception ) {}
		}

		/// <summary>
		/// Uses the same path as painting, so the image-map area matches the drawn shape, with the
		/// scale label as its text.
		/// </summary>
		public override void WriteImageMapInfo(HtmlTextWriter output, Point deviceOffset) {
			using (GraphicsPath path = new GraphicsPath()) { 
				GenerateNeedlePath(path);
				WriteImageMapInfoHelper(output, deviceOffset, path, propLinearScaleDevice.GetScaleLabel(Value));		
			}
		}
	}

    /// <summary>
    /// Lets property grids expand a needle and show it by NeedleName. Designer code is described
    /// through the parameterless constructor. The InstanceDescriptor is marked incomplete, so the
    /// designer must still serialize the needle's properties separately.
    /// </summary>
    internal class LinearNeedleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // The string destination is not listed here because the base TypeConverter already
            // accepts it.
            if (destinationType == typeof(LinearNeedle))
                return true;

            if (destinationType == typeof(InstanceDescriptor))
                return true;
					
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);

        }

        public override object ConvertTo(ITypeDescriptorContext context, 
            System.Globalization.CultureInfo culture, 
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is LinearNeedle) {
                LinearNeedle needle = (LinearNeedle)value;
				return needle.NeedleName ;
			}
            if (destinationType == typeof(InstanceDescriptor) && value is LinearNeedle) {
                ConstructorInfo constructorInfo = null;			
					// The empty argument array matches the parameterless constructor looked up
					// just above.
					constructorInfo = typeof(LinearNeedle).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(constructorInfo, new Object[]{}, false);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

}
