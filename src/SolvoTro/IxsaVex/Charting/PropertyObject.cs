/*
 * Base class for chart property objects. It raises change notifications to subscribers and
 * provides XML read and write entry points that subclasses fill in through protected virtual
 * hooks, which do nothing here. The public methods ReadProperties, WriteProperties,
 * SerializeToTemplate and SerializeFromTemplate handle the enclosing element and hand its content
 * to those overrides. The font helpers store family, size, style and unit as child elements and
 * read them back, falling back to a default font when reading fails. Each Fire method fills a
 * PropertyEventArgs with its own mix of invalidation flags and passes it through
 * FirePropertyChangedEvent to the handlers on PropertyChangedEvent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml;
using System.CodeDom;
using System.Globalization;
using SolvoTro.GSNet.Charting;



namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for PropertyObject.
	/// </summary>
	/// 
	[CLSCompliant(true)]
	public class PropertyObject
	{
		public delegate void PropertyChangedEventHandler(object sender, PropertyEventArgs e);
		
		public delegate void DesignTimeEventHandler(object sender, DesignTimeEventArgs e);
		
		/// <summary>
		/// Backing delegates for the two custom events. The add and remove accessors combine
		/// handlers into these fields and remove them, and the Fire methods invoke them.
		/// </summary>
		private PropertyChangedEventHandler PropertyChanged;
		private DesignTimeEventHandler DesignTimeChanged;

		[Browsable(false)]
		public event PropertyChangedEventHandler PropertyChangedEvent
		{
			// Synchronized locks the instance while the field is replaced, so two concurrent
			// subscribers can't overwrite each other's combined delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				PropertyChanged = (PropertyChangedEventHandler) System.Delegate.Combine(PropertyChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				PropertyChanged = (PropertyChangedEventHandler) System.Delegate.Remove(PropertyChanged, value);
			}
		}
		
		[Browsable(false)]
		public event DesignTimeEventHandler DesignTimeEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.DesignTimeChanged = (DesignTimeEventHandler) System.Delegate.Combine(DesignTimeChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.DesignTimeChanged = (DesignTimeEventHandler) System.Delegate.Remove(DesignTimeChanged, value);
			}
		}

		public PropertyObject()
		{
		}
		

		public void ReadProperties(XmlNode node, TemplateFlags flags)
		{
			// A null node leaves every property unchanged and never reaches the override.
			if(node != null)
				this.ReadFromXmlNode(node, flags);
		}
		
		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			XmlElement node = doc.CreateElement(nodeName);
			this.WriteToXmlNode(doc, flags, node);
			// An element with no children is dropped and the caller gets null. For example, a
			// subclass that writes nothing makes this method return null.
			if (!node.HasChildNodes)
			{
				node = null;
			}
			return node;
		}

		protected virtual void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
		{
		}

		protected virtual void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
		{
		}

		
		public void SerializeToTemplate(XmlTextWriter writer, TemplateFlags flags, string elementName)
		{
			writer.WriteStartElement(elementName);
			SerializeToElement(writer, flags);
			writer.WriteEndElement();
		}

		public void SerializeFromTemplate(XmlTextReader reader, TemplateFlags flags, string elementName)
		{
			// The reader must be positioned on elementName, or ReadStartElement throws. The
			// override must consume all inner content so that ReadEndElement finds the matching
			// end tag.
			reader.ReadStartElement(elementName);
			SerializeFromElement(reader, flags);
			reader.ReadEndElement();
		}
		
		protected virtual void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
		}
		protected virtual void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
		}

		public void SerializeFontToTemplate(XmlTextWriter writer, TemplateFlags flags, Font font)
		{
			try
			{
				// A null font writes nothing, and exceptions from the writer are discarded.
				if(font != null)
				{
					writer.WriteStartElement("font");
					writer.WriteElementString("fontFamilyName", font.FontFamily.Name);
					// Size is formatted with the invariant culture, so the decimal separator
					// does not depend on the machine.
					writer.WriteElementString("size", font.Size.ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("style", font.Style.ToString());
					writer.WriteElementString("unit", font.Unit.ToString());
					writer.WriteEndElement();
				}
			}
			catch(Exception)
			{
			}
		}

		public Font SerializeFontFromTemplate(XmlTextReader reader, TemplateFlags flags)
		{
			try
			{
				reader.ReadStartElement("font");
				string familyName = reader.ReadElementString("fontFamilyName");
				string sizeText = reader.ReadElementString("size");
				float size;
				// Invariant parsing comes first so that sizes written by SerializeFontToTemplate
				// round-trip. Otherwise Convert.ToSingle parses with the current culture, for
				// example "10,5" where a comma is the decimal separator.
				if(!float.TryParse(sizeText, NumberStyles.Float, CultureInfo.InvariantCulture, out size))
					size = Convert.ToSingle(sizeText);
				// Parsing ignores case and accepts the comma-separated text that ToString produces
				// for combined styles, such as "Bold, Italic".
				FontStyle style = (FontStyle) Enum.Parse(typeof(FontStyle), reader.ReadElementString("style"), true);
				GraphicsUnit unit = (GraphicsUnit) Enum.Parse(typeof(GraphicsUnit), reader.ReadElementString("unit"), true);
				reader.ReadEndElement();
				return new Font(familyName, size, style, unit);
			}
			catch(Exception)
			{
			}
			// Any failure above, including elements that are not in the order family, size, style,
			// unit, falls back to TextPainter's default family and em size.
			TextPainter tp = new TextPainter();
			return new Font(tp.FontFamilyName, tp.FontEmSize);
		}

		public XmlElement WriteFontProperties(XmlDocument doc, TemplateFlags flags, string nodeName, Font font)
		{
			XmlElement node = doc.CreateElement(nodeName);
			try
			{
				// A null font throws here. The exception is discarded and the node is returned
				// without the remaining children.
				XmlHelper.WriteElementString(doc, node, "fontFamilyName", font.FontFamily.Name);
				XmlHelper.WriteElementString(doc, node, "size", font.Size.ToString(CultureInfo.InvariantCulture));
				XmlHelper.WriteElementString(doc, node, "style", font.Style.ToString());
				XmlHelper.WriteElementString(doc, node, "unit", font.Unit.ToString());
			}
			catch(Exception)
			{
			}
			
			return node;
		}

		public Font ReadFontProperties(XmlNode node, TemplateFlags flags)
		{
				try
				{
					// Each missing element keeps its default, so a node holding only a size of 12
					// yields 12-point regular arial. Any parse failure instead returns arial at
					// size 10 below.
					string fontFamilyName = "arial";
					if(XmlHelper.DoesElementExist(node, "fontFamilyName"))
					{
						fontFamilyName = XmlHelper.ReadElementString(node, "fontFamilyName");
					}

					float size = (float)10;
					if(XmlHelper.DoesElementExist(node, "size"))
					{
						if(!float.TryParse(XmlHelper.ReadElementString(node, "size"), NumberStyles.Float, CultureInfo.InvariantCulture, out size))
							size = XmlHelper.ReadElementSingle(node, "size");
					}

					FontStyle style = FontStyle.Regular;
					if(XmlHelper.DoesElementExist(node, "style"))
					{
						style = (FontStyle) Enum.Parse(typeof(FontStyle), XmlHelper.ReadElementString(node, "style"), true);
					}

					GraphicsUnit unit = GraphicsUnit.Point;
					if(XmlHelper.DoesElementExist(node, "unit"))
					{
						unit = (GraphicsUnit) Enum.Parse(typeof(GraphicsUnit), XmlHelper.ReadElementString(node, "unit"), true);
					}

					return new Font(fontFamilyName, size, style, unit);
				}
				catch(Exception)
				{
				}
				return new Font("arial", 10);
		}

		public void FireChangedEvent(Rectangle rect)
		{
			// Only the given rectangle is marked for repainting; chart invalidation and layout
			// recalculation stay off.
			PropertyEventArgs eargs = new PropertyEventArgs();
			eargs.InvalidateChart = false;
			eargs.Invalidate = true;
			eargs.InvalidateRect = rect;
			eargs.RecalcLayout = false;

			FirePropertyChangedEvent(eargs);	
		}

		public void FireChangedEvent()
		{
			PropertyEventArgs eargs = new PropertyEventArgs();
			eargs.InvalidateChart = false;
			eargs.Invalidate = true;
			// Invalidate is requested with an empty 0×0 rectangle rather than a specific region.
			eargs.InvalidateRect = new Rectangle(0,0,0,0);
			eargs.RecalcLayout = false;

			FirePropertyChangedEvent(eargs);	
		}
		
		protected void FireRedrawChartEvent()
		{
			PropertyEventArgs eargs = new PropertyEventArgs();
			eargs.InvalidateChart = true;
			eargs.Invalidate = false;
			eargs.InvalidateRect = new Rectangle(0,0,0,0);
			eargs.RecalcLayout = false;

			FirePropertyChangedEvent(eargs);	
		}

		protected void FireRedrawChartEventForceInvalidate()
		{
			PropertyEventArgs eargs = new PropertyEventArgs();
			// Same flags as FireRedrawChartEvent, with alwaysForceInvalidate also set.
			eargs.alwaysForceInvalidate = true;
			eargs.InvalidateChart = true;
			eargs.Invalidate = false;
			eargs.InvalidateRect = new Rectangle(0,0,0,0);
			eargs.RecalcLayout = false;

			FirePropertyChangedEvent(eargs);	
		}


		protected void FireRecalcLayoutEvent()
		{
			PropertyEventArgs eargs = new PropertyEventArgs();
			eargs.InvalidateChart = false;
			eargs.Invalidate = true;
			eargs.InvalidateRect = new Rectangle(0,0,0,0);
			// Layout recalculation is requested together with Invalidate and an empty rectangle.
			eargs.RecalcLayout = true;

			FirePropertyChangedEvent(eargs);	
		}

		protected void FirePropertyChangedEvent(PropertyEventArgs eventArgs)
		{
			// When there are no subscribers, the prepared arguments are simply dropped.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, eventArgs);
			}
		}
		
		protected virtual void FireDesignTimeEvent(PropertyDescriptor pd, object oldValue, object newValue)
		{
			// Arguments are created only when a handler is attached. They carry the descriptor and
			// the old and new values.
			if (DesignTimeChanged != null)
			{
				DesignTimeEventArgs eventArgs = new DesignTimeEventArgs(pd, oldValue, newValue);
				DesignTimeChanged(this, eventArgs);
			}
		}
	}
}
