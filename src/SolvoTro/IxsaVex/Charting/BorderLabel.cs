/*
 * Draws a text label at one of twelve positions around the edge of its owning VisualChartObject,
 * and saves and loads its settings as XML. Layout setters raise FireChangedEvent, and changes
 * inside the TextPainterLabel are relayed through PropertyChangedHandler, so one subscription to
 * the label sees both kinds of change. Paint asks GetLabelPoint for an anchor computed from the
 * owner's Size. That call also sets the text format's alignment and rotation, and then the text is
 * drawn, so the owner must be assigned before painting. BorderLabelConverter supplies the label's
 * property-grid text and a designer InstanceDescriptor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Reflection;
using System.Web.UI;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Every property below except Name and TextFormat raises a change event when set; Text is the
	/// ITextContainer text that Paint draws.
	/// </summary>
	[TypeConverter(typeof(SolvoTro.IxsaVex.Charting.BorderLabelConverter))]
	[CLSCompliant(true)]
	[Browsable(true)]
	[DescriptionAttribute("Expand to see the BorderLabel Options")]
	public class BorderLabel:PropertyObject, ITextContainer
	{
		/// <summary>
		/// Name takes no part in change notification: neither this field nor the Name setter raises
		/// an event.
		/// </summary>
		internal string propName="";
		private string propText="Label";
		/// <summary>
		/// Created once per label and never reassigned here (TextFormat is read-only), so the
		/// subscription made in each constructor holds for the label's whole life.
		/// </summary>
		private TextPainterLabel propTextFormat = new  TextPainterLabel();
		/// <summary>
		/// Default anchor is the middle of the top edge; with the default offsets it places the
		/// label at (Width/2, 5).
		/// </summary>
		private RelativeLocation propRelativeLocation = RelativeLocation.TopMiddle;
		/// <summary>
		/// For top and bottom locations this is the vertical inset from the edge; for left and
		/// right locations GetLabelPoint uses it as the horizontal inset instead.
		/// </summary>
		private int propOffsetTopBottom = 5;
		/// <summary>
		/// Mirror of OffsetTopBottom: the horizontal inset for top and bottom locations and the
		/// vertical inset for left and right ones.
		/// </summary>
		private int propOffsetLeftRight = 5;
		private bool propIsVisible = true; 
		private bool propFlipText = false;
		/// <summary>
		/// Owner whose Size GetLabelPoint reads; BorderLabelList.Add assigns it when that list has
		/// a back pointer.
		/// </summary>
		protected VisualChartObject propVisualChartObject = null;
		// Property Accessors
		[Browsable(true)]
		[DescriptionAttribute("Sets and gets the name of the annotation.")]
		[DefaultValue("")]
		[Category("Data")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Name{ get { return propName; } set {propName = value; }  }
		
		[DescriptionAttribute("Defines the text to display.")] 
		[Category("Text")]
		[DefaultValue("Label")]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public virtual string Text
		{
			get { return propText; } 
			set {
				// Only a different value raises the event, while the other setters below raise it
				// on every assignment, even when the value is unchanged.
				if(propText != value) { propText = value; FireChangedEvent(); }
			}
		}
		[DescriptionAttribute("Expand to see properties text painting properties.")] 
		[Category("Text")]
		[ReadOnly(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextPainter TextFormat { get { return propTextFormat;} }

		[DescriptionAttribute("Gets and sets the relative location of the label.")]
		[Category("Layout")]
		[DefaultValue(RelativeLocation.TopMiddle)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public RelativeLocation RelativeLocation
		{
			get{ return propRelativeLocation; } 
			set{
				propRelativeLocation = value;
				FireChangedEvent();
			}
		}
		[DescriptionAttribute("Gets and sets the top/bottom offset.")]
		[Category("Text")]
		[DefaultValue(5)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public int OffsetTopBottom
		{
			get{ return propOffsetTopBottom; }
			set{
				propOffsetTopBottom = value;
				FireChangedEvent();
			}
		}
		[DescriptionAttribute("Gets and sets the left/right offset.")]
		[Category("Layout")]
		[DefaultValue(5)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		public int OffsetLeftRight
		{
			get{ return propOffsetLeftRight; }
			set{
				propOffsetLeftRight = value;
				FireChangedEvent();
			}
		}
		
		[DescriptionAttribute("Specifies whether the label is visible or not.")] 
		[Category("Layout")]
		[DefaultValue(true)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool IsVisible { get { return propIsVisible;} set { propIsVisible = value; FireChangedEvent(); } }
		
		[DescriptionAttribute("Specifies whether the text should be flip 180 degrees.")] 
		[Category("Layout")]
		[DefaultValue(false)]
		[Browsable(true)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool FlipText { get { return propFlipText;} set { propFlipText = value; FireChangedEvent();} }
		
		// For internal use only.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public VisualChartObject VisualChartObject { get { return propVisualChartObject;} set { propVisualChartObject = value; FireChangedEvent(); } }

		/// <summary>
		/// Both constructors subscribe to the text format so that its change events are passed on
		/// through FirePropertyChangedEvent.
		/// </summary>
		public BorderLabel()
		{
			// default constructor
			propTextFormat.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
		}

		/// <summary>
		/// Used where labels are told apart by name, as BorderLabelList.GetBorderLabel(string) and
		/// RemoveBorderLabel(string) do.
		/// </summary>
		public BorderLabel(string labelName)
		{
			this.Name = labelName;
			propTextFormat.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.PropertyChangedHandler);
		}

		/// <summary>
		/// Passes the text format's PropertyEventArgs on as they are, without wrapping them.
		/// </summary>
		internal void PropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			FirePropertyChangedEvent(e);
		}

		#region Drawing routines
		/// <summary>
		/// Draws nothing when the label is hidden or Text is null or empty. Any exception is
		/// swallowed, including the one raised when VisualChartObject has not been assigned, so the
		/// call returns with nothing drawn.
		/// </summary>
		public virtual void Paint(PaintEventArgs e)
		{
			try {
				if(IsVisible && Text != null && Text.Length > 0)
				{
					// Must run before DrawString: besides returning the point, it sets the
					// alignment and rotation that DrawString will use.
					PointF p = GetLabelPoint();
				
					propTextFormat.DrawString(e, propText, p);
				}
			}
			catch(Exception exp)
			{
			}
		}

		/// <summary>
		/// Returns the anchor in the owner's coordinates, taken from its Size and the two offsets,
		/// and as a side effect sets propTextFormat's alignment and rotation for the location. Each
		/// location is paired with the mirrored LabelPosition, such as BottomLeft with TopRight.
		/// For a 400x300 owner with both offsets at 5, BottomRight gives (395, 295) with TopLeft;
		/// LeftMiddle gives (5, 150), rotated 270, or 90 when FlipText is set.
		/// </summary>
		private PointF GetLabelPoint()
		{
			PointF labelPoint = new PointF(0,0);
			// This is read outside the try, so a null owner throws to Paint's handler instead of
			// yielding (0,0).
			Size size = VisualChartObject.Size;
			try {
				// Middle positions halve with integer division, so a width of 401 gives x = 200.
				switch(this.propRelativeLocation)
				{
					// Top and bottom edges keep the text horizontal, turned 180 degrees when
					// FlipText is set.
					case RelativeLocation.BottomLeft:
						labelPoint = new PointF(propOffsetLeftRight, size.Height-propOffsetTopBottom);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopRight,180);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopRight);

						break;
					case RelativeLocation.BottomMiddle:
						labelPoint = new PointF(size.Width/2, size.Height-propOffsetTopBottom);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Top,180);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Top);

						break;
					case RelativeLocation.BottomRight:
						labelPoint = new PointF(size.Width-propOffsetLeftRight, size.Height-propOffsetTopBottom);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopLeft,180);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopLeft);
						
						break;
					case RelativeLocation.TopLeft:
						labelPoint = new PointF(propOffsetLeftRight, propOffsetTopBottom);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomRight,180);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomRight);
						
						break;
					case RelativeLocation.TopMiddle:
						labelPoint = new PointF(size.Width/2, propOffsetTopBottom);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Bottom,180);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Bottom);
						
						break;
					case RelativeLocation.TopRight:
						labelPoint = new PointF(size.Width-propOffsetLeftRight, propOffsetTopBottom);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomLeft,180);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomLeft);
						
						break;
					// Left-edge locations rotate the text 270 degrees, or 90 when flipped. Here
					// OffsetTopBottom is the distance from the left edge and OffsetLeftRight the
					// distance from the top or bottom.
					case RelativeLocation.LeftBottom:
						labelPoint = new PointF(propOffsetTopBottom, size.Height-propOffsetLeftRight);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopRight,90);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopRight,270);
						
						break;
					case RelativeLocation.LeftMiddle:
						labelPoint = new PointF(propOffsetTopBottom, size.Height/2);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Right,90);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Right,270);
						
						break;
					case RelativeLocation.LeftTop:
						labelPoint = new PointF(propOffsetTopBottom, propOffsetLeftRight);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomRight,90);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomRight,270);
						
						break;
					// The right edge reverses the left edge's angles: 90 normally and 270 when
					// flipped.
					case RelativeLocation.RightBottom:
						labelPoint = new PointF(size.Width-propOffsetTopBottom, size.Height-propOffsetLeftRight);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopLeft,270);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.TopLeft,90);
						
						break;
					case RelativeLocation.RightMiddle:
						labelPoint = new PointF(size.Width-propOffsetTopBottom, size.Height/2);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Left,270);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.Left,90);
						
						break;
					case RelativeLocation.RightTop:
						labelPoint = new PointF(size.Width-propOffsetTopBottom, propOffsetLeftRight);
						
						if(propFlipText)
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomLeft,270);
						else
							this.propTextFormat.AutoSetAlignment(TextPainter.LabelPosition.BottomLeft,90);
						
						break;
					// An unlisted location keeps (0,0) and leaves the previous alignment in place.
					default:
						break;
						
				}
			}
			catch(Exception exp)
			{
			}
			
			return labelPoint;
		}
		#endregion

		#region Xml Serialization/Deserialization
		/// <summary>
		/// Writes each simple property as a child element only when XmlHelper.IgnoreDefaultValue
		/// does not skip it for these flags, then adds the nested text format. Element names match
		/// those ReadFromXmlNode looks for, and RelativeLocation is written by its enum name.
		/// </summary>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try 
			{
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Name"))
				{
					XmlHelper.WriteElementString(doc, element, "name", this.Name.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Text"))
				{
					XmlHelper.WriteElementString(doc, element, "text", this.Text.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "RelativeLocation"))
				{
					XmlHelper.WriteElementString(doc, element, "relativeLocation", this.RelativeLocation.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "OffsetTopBottom"))
				{
					XmlHelper.WriteElementString(doc, element, "offsetTopBottom", this.OffsetTopBottom.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "OffsetLeftRight"))
				{
					XmlHelper.WriteElementString(doc, element, "offsetLeftRight", this.OffsetLeftRight.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "IsVisible"))
				{
					XmlHelper.WriteElementString(doc, element, "isVisible", this.IsVisible.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "FlipText"))
				{
					XmlHelper.WriteElementString(doc, element, "flipText", this.FlipText.ToString());
				}
				
				// A null result means the text format wrote nothing, so no empty textFormat
				// element is appended.
				XmlNode node = this.TextFormat.WriteProperties(doc, flags, "textFormat");
				if (node != null)
				{
					element.AppendChild(node);
				}
			}
			catch(Exception exp)
			{
			}
		}
		/// <summary>
		/// Applies only the elements that are present and leaves every other property at its
		/// current value; each assignment goes through a setter, so a read raises change events.
		/// All reads share one try, so a value that fails to parse stops every read after it.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{   
			try 
			{				
				if (XmlHelper.DoesElementExist(node, "relativeLocation"))
				{
					// Parsed ignoring case, so "bottomleft" and "BottomLeft" both give
					// RelativeLocation.BottomLeft. An unknown name throws and ends the read here,
					// before Name and Text are read.
					this.RelativeLocation = (RelativeLocation)Enum.Parse(typeof(RelativeLocation), XmlHelper.ReadElementString(node, "relativeLocation"), true);
				}
				if (XmlHelper.DoesElementExist(node, "name"))
				{
					this.Name = XmlHelper.ReadElementString(node, "name");
				}
				if (XmlHelper.DoesElementExist(node, "text"))
				{
					this.Text = XmlHelper.ReadElementString(node, "text");
				}
				if (XmlHelper.DoesElementExist(node, "offsetTopBottom"))
				{
					this.OffsetTopBottom = XmlHelper.ReadElementInt(node, "offsetTopBottom");
				}
				if (XmlHelper.DoesElementExist(node, "offsetLeftRight"))
				{
					this.OffsetLeftRight = XmlHelper.ReadElementInt(node, "offsetLeftRight");
				}

				if (XmlHelper.DoesElementExist(node, "isVisible"))
				{
					this.IsVisible = XmlHelper.ReadElementBoolean(node, "isVisible");
				}
				if (XmlHelper.DoesElementExist(node, "flipText"))
				{
					this.FlipText = XmlHelper.ReadElementBoolean(node, "flipText");
				}

				if (XmlHelper.DoesElementExist(node, "textFormat"))
				{
					// Hands the textFormat child element to the text format, which reads its own
					// settings with the same flags.
					this.TextFormat.ReadProperties(XmlHelper.GetChildNode(node, "textFormat"), flags);
				}
			}
			catch(Exception exp)
			{
			}

		}
		#endregion Xml Serialization/Deserialization

	}
	#region Class BorderLabelConverter
	/// <summary>
	/// Property-grid and designer support for BorderLabel: the collapsed row shows the label's
	/// Name, and the designer can recreate labels.
	/// </summary>
	internal class BorderLabelConverter: ExpandableObjectConverter
	{

		// Convert to string
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(BorderLabel))
				return true;
			// Declaring InstanceDescriptor support lets the designer ask ConvertTo how a label is
			// to be recreated in generated code.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
			object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is BorderLabel)
			{
				BorderLabel o = (BorderLabel)value;
				// Returns Name, which is empty for labels built with the parameterless
				// constructor.
				return o.Name;
			}
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
				value is BorderLabel)
			{
				ConstructorInfo ci = null;
				// Describes the label by its parameterless constructor with no arguments. Passing
				// false for isComplete tells the designer that this call alone does not capture
				// the label, so its properties are serialized separately.
				ci = typeof(BorderLabel).GetConstructor(System.Type.EmptyTypes);
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {}, false);
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	#endregion Class BorderLabelConverter
}
