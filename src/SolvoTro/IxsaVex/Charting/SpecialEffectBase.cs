using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

using System.Web;
using System.Web.UI;
using System.ComponentModel;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// This is a base class that defines properties of a SpecialEffect.
	/// A class FrameEffect, DecoratedFrame class derives from SpecialEffectBase.
	/// </summary>
	[DefaultProperty("Type")]
	[Browsable(true),
		Description("The base class for Special Effects."),
		TypeConverter(typeof(SolvoTro.IxsaVex.Charting.SpecialEffectBaseConverter))
	]
	[CLSCompliant(true)]
	public abstract class SpecialEffectBase : PropertyObject
	{
		#region Special Effects protected member variables.
		/// <summary>
		/// These are recomputed on every Paint call, and HandleBorder reads paintRect, so they are
		/// only meaningful during painting.
		/// </summary>
		internal RectangleF paintRect = RectangleF.Empty;
		internal RectangleF boundRect = RectangleF.Empty;
		/// <summary>
		/// A reference to any border that may be drawn around or near this special effect.
		/// </summary>
		internal Border border = null;

		#endregion

		#region Special Effects protected private variables.
		internal RectangleF propRectangle = RectangleF.Empty;
		internal string propName = string.Empty;
		internal ClipShape propClipShape = ClipShape.Rectangle;
		internal RectangleF propClipBoundingRectangle = RectangleF.Empty;
		internal GraphicsPath propClipPath = null;
		internal Region propClipRegion = null;
		#endregion

		#region Special Effects public properties.

		/// <summary>
		/// The Rectangle property is used to indicate the position of the peer axis, which will be
		/// either the vAxis, if this SE is attached to the hAxis or vice-versa.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)]
		public RectangleF Rectangle
		{
			set
			{
				propRectangle = value;
				FireChangedEvent();
			}

			get { return propRectangle; }
		}

		/// <summary>
		/// This property is used to specify a name to a Special Effect within a chart.
		/// </summary>
		[PersistenceMode(PersistenceMode.Attribute)]
		[Browsable(true),
			NotifyParentProperty(true),
			Category("Special Effect"),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			Description("Can assign a unique name to identify this Special Effect.")]
		public string Name
		{
			set { propName = value; }
			get { return propName; }
		}

		/// <summary>
		/// Specifies the ClipMode property of the special effect class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)]
		public ClipShape ClipShape
		{
			set
			{
				propClipShape = value;
				FireChangedEvent();
			}
			get { return propClipShape; }
		}

		/// <summary>
		/// Specifies a clip area for this special effect.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)]
		public RectangleF ClipBoundingRectangle
		{
			set
			{
				propClipBoundingRectangle = value;
				FireChangedEvent();
			}
			get { return propClipBoundingRectangle; }
		}

		/// <summary>
		/// A graphics path for the clip bounding rectangle.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)]
		public GraphicsPath ClipPath
		{
			set
			{
				propClipPath = value;
				FireChangedEvent();
			}
			get { return propClipPath; }
		}

		/// <summary>
		/// Region for use by the Special Effect class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)]
		public Region ClipRegion
		{
			set
			{
				propClipRegion = value;
				FireChangedEvent();
			}
			get { return propClipRegion; }
		}
		#endregion

		#region Special Effect Constructors and initializers.
		/// <summary>
		/// Empty constructor for special effects.
		/// </summary>
		public SpecialEffectBase()
		{

		}

		/// <summary>
		/// This constructor initializes the object for this SE, with the
		/// associated border settings.
		/// </summary>
		/// <param name="border"></param>
		public SpecialEffectBase(Border border)
		{
			this.border = border;
		}
		#endregion

		#region Special Effects paint handler methods.

		/// <summary>
		/// A method for painting the contiguous structure of the special effect on the 
		/// drawing canvas.
		/// </summary>
		/// <param name="gfx">Graphics canvas.</param>
		/// <param name="location">Location of topleft origin of the bounding rectangle.</param>
		/// <param name="size">Size of the bounding rectangle.</param>
		public virtual void Paint(Graphics gfx, PointF location, SizeF size)
		{
			RectangleF Rect = new RectangleF(location, size);
			Paint(gfx, Rect);
		}

		/// <summary>
		/// A method for painting the contiguous structure of the special effect on the 
		/// drawing canvas.
		/// </summary>
		/// <param name="gfx">Graphics canvas.</param>
		/// <param name="Rect">A rectangle specifying a bounding rectangle around the special effect.</param>
		public virtual void Paint(Graphics gfx, RectangleF Rect)
		{

			paintRect = Rect;
			// A non-empty Rectangle overrides the passed bounds. Likewise, a non-empty
			// ClipBoundingRectangle overrides the clip bounds, which otherwise equal the paint
			// bounds.
			if (Rectangle != RectangleF.Empty)
				paintRect = Rectangle;

			boundRect = paintRect;
			if (ClipBoundingRectangle != RectangleF.Empty)
				boundRect = ClipBoundingRectangle;

			// Anything under one pixel in either dimension paints nothing and leaves the graphics
			// state untouched.
			if ((paintRect.Width < 1) || (paintRect.Height < 1))
				return;

			// Save the state.
			Matrix oldMatrix = gfx.Transform;
			// Transform and clip are restored after painting so that clip changes made here and in
			// HandleBorder do not carry over to later drawing.
			Region oldClip = gfx.Clip;

			// Set the correct clipping rectangle.
			if ((boundRect.Width >= 1) && (boundRect.Height >= 1))
			{
				// Path and Region clipping ignore boundRect, yet they are still applied only when
				// boundRect is at least one pixel each way. Other ClipShape values leave the clip
				// as it was.
				if (ClipShape == ClipShape.Rectangle)
				{
					gfx.SetClip(boundRect);
				}
				else if (ClipShape == ClipShape.Circle)
				{
					GraphicsPath gp = new GraphicsPath();
					gp.AddArc(boundRect, 0, 360);
					gfx.SetClip(gp);
				}
				else if (ClipShape == ClipShape.Path)
				{
					gfx.SetClip(this.propClipPath);
				}
				else if (ClipShape == ClipShape.Region)
				{
					gfx.SetClip(this.propClipRegion, CombineMode.Replace);
				}
			}

			// Handle the border.
			HandleBorder(gfx);

			// Paint this part of the special effect.
			PaintEffect(gfx);

			// Restore to the original state.
			gfx.Clip = oldClip;
			gfx.Transform = oldMatrix;
		}

		/// <summary>
		/// A method to paint this special effect.
		/// </summary>
		/// <param name="gfx">Graphics canvas.</param>
		public virtual void PaintEffect(Graphics gfx)
		{
		}

		/// <summary>
		/// Method to handle border painting before drawing the special effect.
		/// </summary>
		/// <param name="gfx">The graphics canvas.</param>
		protected virtual void HandleBorder(Graphics gfx)
		{
			// BorderOutline borders are skipped. For other borders, the inner area is excluded, so
			// the effect is painted only on the border ring. With width 2 and paint bounds
			// (10,10,100,50), the area (12,12,96,46) is cut out.
			if (border != null && border.GetType() != typeof(BorderOutline))
			{
				int borderWidth = border.SimpleWidth;
				int bwInBy2 = borderWidth * 2;

				RectangleF clipRect = new RectangleF(paintRect.X + borderWidth, paintRect.Y + borderWidth,
					paintRect.Width - bwInBy2, paintRect.Height - bwInBy2);

				// Exclude combines with the clip set above. This must run before PaintEffect to
				// affect it.
				gfx.SetClip(clipRect, CombineMode.Exclude);
			}
		}
		#endregion

		#region Special Effects methods/properties.
		internal void SetBorder(Border border)
		{
			this.border = border;
		}
		#endregion

		#region Special Effects serialize and deserialize methods.
		/// <summary>
		/// Serializes GalriRexChart components using XmlNode.
		/// </summary>
		/// <param name="doc">Parent XmlDocument object.</param>
		/// <param name="flags">Template flags.</param>
		/// <param name="element">Element upon which the XmlNode object is to be appended.</param>
		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
			try
			{
				// Failures while writing are swallowed, so a missing name element does not stop
				// the rest of the serialization.
				if (XmlHelper.IgnoreDefaultValue(flags, this, "Name") == false)
					XmlHelper.WriteElementString(doc, element, "name", this.Name);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Deserializes GalriRexChart components using XmlNode.
		/// </summary>
		/// <param name="node">Chart element to be remade.</param>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
			try
			{
				// When there is no name element, the current name is kept.
				if (XmlHelper.DoesElementExist(node, "name"))
					this.Name = XmlHelper.ReadElementString(node, "name");
			}
			catch (Exception)
			{
			}
		}
		#endregion
	}
}
