using System;
using System.Globalization;
using System.Windows.Forms;

using System.Xml;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Internal class to control flexible chart object sizing.
	/// </summary>
	internal class Layout
	{
		/// <summary>
		/// Used to signify that we are not going to use this property for layout calc. 
		/// </summary>
		internal const float INVALID_LAYOUT_LOCATION = -100f;
		/// <summary>
		/// All four values start at INVALID_LAYOUT_LOCATION, so a value the caller never set stays
		/// marked as unused for layout.
		/// </summary>
		internal float propWidth = INVALID_LAYOUT_LOCATION;
		internal float propHeight = INVALID_LAYOUT_LOCATION;
		internal float propX = INVALID_LAYOUT_LOCATION;
		internal float propY = INVALID_LAYOUT_LOCATION;
		public float Width
		{
			get
			{
				return propWidth;
			}
			set
			{
				propWidth = value;
			}
		}
		public float Height
		{
			get
			{
				return propHeight;
			}
			set
			{
				propHeight = value;
			}
		}
		public float X
		{
			get
			{
				return propX;
			}
			set
			{
				propX = value;
			}
		}
		public float Y
		{
			get
			{
				return propY;
			}
			set
			{
				propY = value;
			}
		}
		#region  Serialization/Deserialization
		/// <summary>
		/// Writes each value with ToString under the invariant culture.
		/// </summary>
		public XmlElement WriteProperties(XmlDocument doc, string nodeName)
		{
			XmlElement node = doc.CreateElement(nodeName);
			// Any failure while writing is swallowed, and the node comes back with whichever
			// children were written before the failure.
			try
			{
				XmlHelper.WriteElementString(doc, node, "width", Width.ToString(CultureInfo.InvariantCulture));
				XmlHelper.WriteElementString(doc, node, "height", Height.ToString(CultureInfo.InvariantCulture));
				XmlHelper.WriteElementString(doc, node, "x", X.ToString(CultureInfo.InvariantCulture));
				XmlHelper.WriteElementString(doc, node, "y", Y.ToString(CultureInfo.InvariantCulture));
			}
			catch(Exception exp)
			{
			}

			return node;
		}
		/// <summary>
		/// Only elements that are present overwrite a value, so missing ones keep their current or
		/// invalid marker. A null node, or one that fails to parse, leaves the remaining values
		/// unchanged.
		/// </summary>
		public void ReadProperties(XmlNode node)
		{
			if (node != null)
			{
				try
				{
					// Values are read under the invariant culture, as written; a template written under
					// the current culture before that falls back to it.
					float v;
					if (XmlHelper.DoesElementExist(node, "width"))
					{
						Width = float.TryParse(XmlHelper.ReadElementString(node, "width"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : XmlHelper.ReadElementSingle(node, "width");
					}
					if (XmlHelper.DoesElementExist(node, "height"))
					{
						Height = float.TryParse(XmlHelper.ReadElementString(node, "height"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : XmlHelper.ReadElementSingle(node, "height");
					}
					if (XmlHelper.DoesElementExist(node, "x"))
					{
						X = float.TryParse(XmlHelper.ReadElementString(node, "x"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : XmlHelper.ReadElementSingle(node, "x");
					}
					if (XmlHelper.DoesElementExist(node, "y"))
					{
						Y = float.TryParse(XmlHelper.ReadElementString(node, "y"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : XmlHelper.ReadElementSingle(node, "y");
					}
				}
				catch(Exception exp)
				{
				}

			}
		}
		#endregion  Serialization/Deserialization


	}
}
