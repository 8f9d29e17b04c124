/*
 * A chart element that paints its own background and border, moves or resizes itself when the
 * chart around it changes size according to its anchor, fits font sizes to rectangles, and saves
 * and loads its state as XML. The constructor creates a Background and a Border and routes their
 * change events through PropertyChangedHandler. That handler fills in an empty repaint rectangle
 * before raising the event onward. Paint first gives subclasses the chance to draw through
 * PaintBackgroundAndBorder and only falls back to the shared Background and Border when that
 * returns false. Each serialization method lets the base class handle its part first and then
 * handles this class's own elements in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.Drawing.Design;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Subclasses inherit anchoring, default painting, cursor lookup, the resize and drag hooks and
	/// XML persistence, and override the hooks for their own sizing and dragging.
	/// </summary>
	[CLSCompliant(true)]
	[Browsable(true)]
	public class VisualChartObject : VisualObject
	{


		// locals

		GSAnchorStyles propAnchor = GSAnchorStyles.TopLeft;

		/// <summary>
		/// Created once in the constructor and exposed only through a getter, so the same instance
		/// lives as long as this object and its change event stays wired to PropertyChangedHandler.
		/// </summary>
		private Background propBackground;
		private Border propBorder;

		#region define properties


		/// <summary>
		///		Anchor
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true),
		DefaultValue(GSAnchorStyles.TopLeft),
		Category("Layout"),
		Description("Anchors define to which edge of the chart a chart object is bound. This is the standard .Net Anchor concept."),
		Editor(typeof(GSAnchorEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true)
		]
		public GSAnchorStyles Anchor
		{
			get
			{
				return propAnchor;
			}
			set
			{
				propAnchor = value;
			}
		}

		/// <summary>
		///		Background
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		Browsable(true),
		ReadOnly(true),
		Category("Appearance"),
		Description("Expand to see background properties."),
		NotifyParentProperty(true),
		MergableProperty(false)
		]
		public Background Background
		{
			get
			{
				return propBackground;
			}
		}

		/// <summary>
		///		Border
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		Browsable(true),
		ReadOnly(true),
		Category("Appearance"),
		Description("Expand to see border properties."),
		NotifyParentProperty(true)
		]
		public Border Border
		{
			get
			{
				return propBorder;
			}
		}


		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true),
		Category("Appearance"),
		Description("Specifies whether the object is visible or not."),
		NotifyParentProperty(true)
		]
		public override bool IsVisible
		{
			get
			{
				return base.IsVisible;
			}
			set
			{
				base.IsVisible = value;
				FireChangedEvent();
			}
		}

		/// <summary>
		/// Returns true only when IsVisible is false, so the designer persists the property only
		/// when it differs from visible.
		/// </summary>
		private bool ShouldSerializeIsVisible()
		{
			bool SHOULD = true;
			return (base.IsVisible != SHOULD);
		}

		#endregion
		/// <summary>
		/// Subscribing here makes any change to the background or border surface as a
		/// property-changed event of this chart object.
		/// </summary>
		public VisualChartObject()
		{
			propBackground = new Background();
			propBorder = new Border();
			propBackground.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propBorder.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}

		/// <summary>
		/// Removing a freshly built delegate still detaches the handler added in the constructor,
		/// because delegates compare equal when their target and method match.
		/// </summary>
		~VisualChartObject()
		{
			propBackground.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
			propBorder.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(PropertyChangedHandler);
		}


		/// <summary>
		/// Shifts and stretches the object by the change in container size. For example, growing
		/// from 400x300 to 500x340 gives deltas of 100 and 40: None moves it by (50, 20) to keep it
		/// centred, Right moves it by (100, 20), and LeftRight moves y by 20 and widens it by 100.
		/// Halves are truncated toward zero, so a delta of -3 becomes -1. TopLeft and any unlisted
		/// anchor leave position and size unchanged, but Location and Size are still reassigned.
		/// </summary>
		public void ProcessAnchor(Size oldSize, Size newSize)
		{
			if (!IsResizeAndRepositionEnabled())
				return;
			try
			{
				double deltaWidth = (double)newSize.Width - (double)oldSize.Width;
				double deltaHeight = (double)newSize.Height - (double)oldSize.Height;

				// down cast back to int and don't provide extra space for scrollbars, thereby,
				// preventing oscillation
				int x = this.Location.X;
				int y = this.Location.Y;
				int width = this.internalSize.Width;
				int height = this.internalSize.Height;
				switch (this.Anchor)
				{
					case GSAnchorStyles.None:
						x += (int)(0.5 * deltaWidth);
						y += (int)(0.5 * deltaHeight);
						break;
					case GSAnchorStyles.Left:
						y += (int)(0.5 * deltaHeight);
						break;
					case GSAnchorStyles.Top:
						x += (int)(0.5 * deltaWidth);
						break;
					case GSAnchorStyles.Bottom:
						x += (int)(0.5 * deltaWidth);
						y += (int)(deltaHeight);
						break;
					case GSAnchorStyles.Right:
						x += (int)deltaWidth;
						y += (int)(0.5 * deltaHeight);
						break;
					case GSAnchorStyles.TopBottom:
						x += (int)(0.5 * deltaWidth);
						height += (int)(deltaHeight);
						break;
					case GSAnchorStyles.LeftRight:
						y += (int)(0.5 * deltaHeight);
						width += (int)(deltaWidth);
						break;
					case GSAnchorStyles.BottomRight:
						x += (int)deltaWidth;
						y += (int)deltaHeight;
						break;
					case GSAnchorStyles.TopRight:
						x += (int)deltaWidth;
						break;
					case GSAnchorStyles.BottomLeft:
						y += (int)deltaHeight;
						break;
					case GSAnchorStyles.BottomLeftTop:
						height += (int)deltaHeight;
						break;
					case GSAnchorStyles.LeftTopRight:
						width += (int)deltaWidth;
						break;
					case GSAnchorStyles.BottomTopRight:
						x += (int)deltaWidth;
						height += (int)deltaHeight;
						break;
					case GSAnchorStyles.BottomLeftRight:
						y += (int)deltaHeight;
						width += (int)deltaWidth;
						break;
					case GSAnchorStyles.BottomLeftTopRight:
						height += (int)deltaHeight;
						width += (int)deltaWidth;
						break;
				}
				this.Location = new Point(x, y);
				this.Size = new Size(width, height);
			}
			catch (Exception)
			{
				// Any failure while moving or resizing is logged to the debug output and the
				// object keeps whatever location and size it had reached.
				System.Diagnostics.Debug.WriteLine("VisualChartObject: process anchor");
			}
		}

		/// <summary>
		/// A public entry point to the protected handler, so other objects can forward change
		/// events and have them processed as this object's own.
		/// </summary>
		public void PropertyChangedHandlerProxy(object sender, PropertyEventArgs e)
		{
			PropertyChangedHandler(sender, e);
		}

		protected override void PropertyChangedHandler(object sender, PropertyEventArgs e)
		{
			// An all-zero InvalidateRect counts as unspecified. It is replaced with the object's
			// rectangle grown by the border extent, so strokes drawn outside the rectangle get
			// repainted. For example, (10,10,100,50) with extent 2 becomes (8,8,104,54).
			if ((e.InvalidateRect.X == 0) && (e.InvalidateRect.Y == 0) &&
				(e.InvalidateRect.Width == 0) && (e.InvalidateRect.Height == 0))
			{
				Rectangle r = this.Rectangle;

				if (this.propBorder != null)
				{
					int extent = 0;
					extent = this.propBorder.GetBorderExtent();

					// inflate the widget by the border extent
					r.Inflate(extent, extent);
				}
				e.InvalidateRect = r;
			}
			FirePropertyChangedEvent(e);
		}


		/// <summary>
		/// Uses the same border inflation as PropertyChangedHandler. While the object is selected
		/// it adds 5 more pixels on each side, so (10,10,100,50) with extent 2 becomes
		/// (3,3,114,64).
		/// </summary>
		protected override void FireChangedEventWithRect()
		{
			Rectangle r = this.Rectangle;
			if (this.propBorder != null)
			{
				int extent = 0;
				extent = this.propBorder.GetBorderExtent();

				// inflate the widget by the border extent
				r.Inflate(extent, extent);
			}
			if (IsSelected)
			{
				r.Inflate(5, 5);
				FireChangedEvent(r);
			}
			else
			{
				FireChangedEvent(r);
			}
		}

		/// <summary>
		/// A hook for subclasses. Returning true means the subclass has drawn its own background
		/// and border, and Paint then skips the shared ones.
		/// </summary>
		public virtual bool PaintBackgroundAndBorder(PaintEventArgs e)
		{
			return false; // no background and no border
		}

		/// <summary>
		/// Background and border are drawn with smoothing turned off, and the caller's smoothing
		/// mode is restored afterwards. If an exception is thrown between the save and the restore,
		/// it is only logged and the restore line is not reached.
		/// </summary>
		public override void Paint(PaintEventArgs e)
		{
			try
			{
				if (IsVisible)
				{
					SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
					e.Graphics.SmoothingMode = SmoothingMode.None;

					if (!PaintBackgroundAndBorder(e))
					{
						// fill the background
						this.Background.FillRect(e, this.Location, this.Size);
						this.Border.Paint(e, this.Location, this.Size);

					}
					e.Graphics.SmoothingMode = smoothingMode;
				}
			}
			catch (Exception)
			{
				System.Diagnostics.Debug.WriteLine("VisualChartObject: drawing failure");
			}
		}

		// The assumption here is that extended chart objects will do their own sizing and dragging

		public Cursor GetCursor(Point p)
		{
			// Returns null unless the object is selected and the point lies inside its bounds.
			// Inside, a size-handle cursor takes priority, and the hand cursor is used only when
			// no handle is hit and the object is movable.
			Cursor c = null;
			if (IsSelected)
			{
				Rectangle rect = new Rectangle(Location, Size);
				if (rect.Contains(p))
				{
					c = sizeHandles.GetCursor(p);
					if ((c == null) && (IsMovable))
					{
						c = Cursors.Hand;
					}
				}
			}
			return c;
		}

		/// <summary>
		/// The resize and drag methods are empty here. Subclasses that support interactive sizing
		/// or moving override them.
		/// </summary>
		public virtual void ResizeBegin(SizeHandle s)
		{
		}
		
		public virtual void Resize(Point p)
		{
		}
		public virtual void ResizeEnd(Point p)
		{
			// Fire an artificial event to tell GalriRex that there has been a change.
			// It will requery this object for it's latest size. This solves the problem
			// where the graph edit line is not accurately placed with the object after the user
			// typed in values from the keyboard to change the size or position
			FireDesignTimeEvent(TypeDescriptor.GetProperties(this)["Location"], new Point(-1, -1), this.Location);
			// Raises the Size notification as well as Location, while DragEnd raises only
			// Location.
			FireDesignTimeEvent(TypeDescriptor.GetProperties(this)["Size"], new Size(-1, -1), this.Size);
		}

		public virtual void DragBegin(Point p)
		{
		}

		public virtual void Drag(Point p)
		{
		}
		public virtual void DragEnd(Point p)
		{
			// Fire an artificial event to tell GalriRex that there has been a change.
			// It will requery this object for it's latest size. This solves the problem
			// where the graph edit line is not accurately placed with the object after the user
			// typed in values from the keyboard to change the size or position
			FireDesignTimeEvent(TypeDescriptor.GetProperties(this)["Location"], new Point(-1, -1), this.Location);
		}

		/// <summary>
		/// Reduces the angle to the range [0, 360). The % operator keeps the sign, so -90 becomes
		/// 270 and swaps, and 450 becomes 90 and swaps. The bounds are strict, so exactly 45, 135,
		/// 225 or 315 degrees do not swap.
		/// </summary>
		public bool ShouldSwapWidthHeight(float fRotation)
		{
			bool bSwap = false;
			// change to represent +- 360
			fRotation = fRotation % (float)360.0;
			if (0 > fRotation)
			{
				fRotation = (float)360.0 + fRotation;
			}

			if (((45 < fRotation) && (135 > fRotation)) ||
				((225 < fRotation) && (315 > fRotation)))
			{
				bSwap = true;
			}
			return bSwap;
		}

		/// <summary>
		/// Starts from the font's size, raised to at least 2, and steps one point at a time against
		/// the widest text line and a per-line height budget of rect.Height / iLines. That is
		/// integer division and never divides by zero, because GetLineCount returns at least 1. On
		/// an exception, the size reached so far is returned, without the final minimum-2 clamp.
		/// </summary>
		public float GenerateFontSizeForRect(Graphics g, Rectangle rect, Font font, String text)
		{
			// generates a font size for the given rectangle, such that the text fills the rectangle
			int iMinFontSize = 2;

			float fSize = font.Size;
			try
			{
				if (fSize < iMinFontSize)
				{
					fSize = (float)iMinFontSize;
				}
				Font testFont = new Font(font.FontFamily, fSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);

				// get the size of a text line with this font
				SizeF sizeFont = FindLargestTextLine(g, text, testFont);

				int iLines = GetLineCount(text);

				// if this text line is smaller than our drawing rectangle, try to scale it up
				if ((sizeFont.Width < rect.Width) && (sizeFont.Height < (rect.Height / iLines)))
				{
					// scale the text up by one point until it is too large
					while ((sizeFont.Width < rect.Width) && (sizeFont.Height < (rect.Height / iLines)))
					{
						fSize += 1;
						testFont.Dispose();
						testFont = new Font(font.FontFamily, fSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
						sizeFont = FindLargestTextLine(g, text, testFont);
					}
					fSize -= 1;
				}
				// if this text line is too large try to scale it down
				else
				{
					// Shrinks while above 2pt and one measured dimension exceeds its limit and the
					// other does not exactly equal its limit. The loop stops once both fit, when
					// either dimension lands exactly on its limit, or at 2pt.
					while ((sizeFont.Width > rect.Width && fSize > iMinFontSize && sizeFont.Height > (rect.Height / iLines)) ||
						(sizeFont.Width < rect.Width && fSize > iMinFontSize && sizeFont.Height > (rect.Height / iLines)) ||
						(sizeFont.Width > rect.Width && fSize > iMinFontSize && sizeFont.Height < (rect.Height / iLines)))
					{
						fSize -= 1;
						testFont.Dispose();
						testFont = new Font(font.FontFamily, fSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
						sizeFont = FindLargestTextLine(g, text, testFont);
					}
				}
				// dispose of the test font
				testFont.Dispose();

				if (fSize < iMinFontSize)
				{
					fSize = (float)iMinFontSize;
				}
			}
			catch (Exception)
			{
				Debug.WriteLine("generate font size for rect");
			}
			return fSize;
		}

		/// <summary>
		/// Records where each line ends, using the platform NewLine, and then measures every line.
		/// It returns the width and height of the widest one. For "ab" + NewLine + "cd" with a
		/// two-character NewLine, the ends are 2 and 6, the lines are "ab" and "cd", and the second
		/// line starts at 2 + 2 = 4.
		/// </summary>
		private SizeF FindLargestTextLine(Graphics g, String text, Font testFont)
		{
			SizeF largestSize = new SizeF(0, 0);
			SizeF size = new SizeF(0, 0);

			try
			{
				int foundPos = 0;
				int prevPos = 0;
				int[] arrPos = new int[GetLineCount(text)];

				foundPos = 0;
				prevPos = 0;
				while (prevPos >= 0)
				{
					if (text.Length >= prevPos + 1)
					{
						// The search starts one past the previous position, so a NewLine at index
						// 0 is never recorded as a line end.
						prevPos = text.IndexOf(System.Environment.NewLine, prevPos + 1);
						if (prevPos > 0)
						{
							arrPos[foundPos] = prevPos;
							foundPos += 1;
						}
					}
					else
					{
						break;
					}
				}
				// end of the last text line
				arrPos[arrPos.Length - 1] = text.Length;


				int textIndex = 0;
				foreach (int pos in arrPos)
				{
					String subString = text.Substring(textIndex, pos - textIndex);
					size = g.MeasureString(subString, testFont);
					if (size.Width > largestSize.Width)
					{
						largestSize.Width = size.Width;
						largestSize.Height = size.Height;
					}
					// start at the next index
					textIndex = pos + System.Environment.NewLine.Length;

				}
			}
			catch (Exception)
			{
			}
			return largestSize;
		}

		/// <summary>
		/// Counts NewLine occurrences plus one. The first search starts at index 1, so a leading
		/// NewLine is not counted, and each later search starts past the previous match. An empty
		/// string gives 1, and so does null, because the exception is caught.
		/// </summary>
		private int GetLineCount(String text)
		{
			int linecount = 1; // at least one due to default text box

			try
			{
				int foundPos = 0;
				while (foundPos >= 0)
				{
					if (foundPos == 0)
					{
						foundPos = text.IndexOf(System.Environment.NewLine, Math.Min(1, text.Length));
						if (foundPos > 0)
						{
							linecount += 1;
						}
					}
					else
					{
						if (text.Length >= (foundPos + System.Environment.NewLine.Length))
						{
							foundPos = text.IndexOf(System.Environment.NewLine, foundPos + System.Environment.NewLine.Length);
							if (foundPos > 0)
							{
								linecount += 1;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return linecount;

		}


		/// <summary>
		/// Writes the base data, then isVisible, background, border and imageMapUrl in that order.
		/// Anchor is not part of this format.
		/// </summary>
		protected override void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
			try
			{
				base.SerializeToElement(writer, flags);
				writer.WriteElementString("isVisible", IsVisible.ToString());
				this.Background.SerializeToTemplate(writer, flags, "background");
				this.Border.SerializeToTemplate(writer, flags, "border");
				writer.WriteElementString("imageMapUrl", this.ImageMapUrl);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// ReadElementString expects the elements in the same order SerializeToElement writes them.
		/// The first mismatch or exception ends reading, and the remaining properties keep their
		/// current values.
		/// </summary>
		protected override void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				base.SerializeFromElement(reader, flags);
				IsVisible = System.Convert.ToBoolean(reader.ReadElementString("isVisible"));
				this.Background.SerializeFromTemplate(reader, flags, "background");
				this.Border.SerializeFromTemplate(reader, flags, "border");
				ImageMapUrl = reader.ReadElementString("imageMapUrl");
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// These overloads are overridden with empty bodies, so this class reads and writes nothing
		/// through them. Its XML node persistence happens in the WithIgnore variants below.
		/// </summary>
		protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
		}

		protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
		}

		// extended version, useful when working within a combo box legend
		protected override void WriteToXmlNodeWithIgnore(XmlDocument doc, TemplateFlags flags, XmlElement element,
			bool ignoreSize, bool ignoreLocation)
		{
			// Each scalar is written only when XmlHelper.IgnoreDefaultValue does not rule it out
			// for the given flags. Background and border child nodes are appended only when their
			// WriteProperties call returns a node.
			try
			{
				base.WriteToXmlNodeWithIgnore(doc, flags, element, ignoreSize, ignoreLocation);
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "IsVisible"))
				{
					XmlHelper.WriteElementString(doc, element, "isVisible", IsVisible.ToString());
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "ImageMapUrl"))
				{
					XmlHelper.WriteElementString(doc, element, "imageMapUrl", ImageMapUrl);
				}
				if (!XmlHelper.IgnoreDefaultValue(flags, this, "Anchor"))
				{
					XmlHelper.WriteElementString(doc, element, "anchor", Anchor.ToString());
				}
				XmlNode childNode;
				childNode = this.Background.WriteProperties(doc, flags, "background");
				if (childNode != null)
				{
					element.AppendChild(childNode);
				}
				childNode = this.Border.WriteProperties(doc, flags, "border");
				if (childNode != null)
				{
					element.AppendChild(childNode);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Every element is optional, and a missing one leaves its property unchanged. The anchor
		/// name is parsed case-insensitively. An unknown name throws, and the catch then leaves the
		/// background and border unread.
		/// </summary>
		protected override void ReadFromXmlNodeWithIgnore(XmlNode node, TemplateFlags flags, bool ignoreSize, bool ignoreLocation)
		{
			try
			{
				base.ReadFromXmlNodeWithIgnore(node, flags, ignoreSize, ignoreLocation);
				if (XmlHelper.DoesElementExist(node, "isVisible"))
				{
					IsVisible = XmlHelper.ReadElementBoolean(node, "isVisible");
				}
				if (XmlHelper.DoesElementExist(node, "imageMapUrl"))
				{
					ImageMapUrl = XmlHelper.ReadElementString(node, "imageMapUrl");
				}
				if (XmlHelper.DoesElementExist(node, "anchor"))
				{
					Anchor = (GSAnchorStyles)Enum.Parse(typeof(GSAnchorStyles), XmlHelper.ReadElementString(node, "anchor"), true);
				}
				if (XmlHelper.DoesElementExist(node, "background"))
				{
					this.Background.ReadProperties(XmlHelper.GetChildNode(node, "background"), flags);
				}
				if (XmlHelper.DoesElementExist(node, "border"))
				{
					this.Border.ReadProperties(XmlHelper.GetChildNode(node, "border"), flags);
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Builds a one-line text dump of the state with the base class's output first, for example
		/// for debug output.
		/// </summary>
		public override string ToString()
		{
			String state = "<VisualChartObject> <";
			state += base.ToString();
			state += "IsVisible=\"" + IsVisible.ToString() + "\" ";
			state += this.Background.ToString();
			state += this.Border.ToString();
			state += "ImageMapUrl=\"" + this.ImageMapUrl + "\" ";
			state +=  "/> </VisualChartObject>";
			return state;
		}
	}
}
