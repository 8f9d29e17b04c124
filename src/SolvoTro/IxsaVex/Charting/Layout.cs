using System;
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
		/// Writes each value with the current culture's ToString. A template written under one
		/// culture and read under another may not parse the same way.
		/// </summary>
		public XmlElement WriteProperties(XmlDocument doc, string nodeName)
		{
			XmlElement node = doc.CreateElement(nodeName);
			// Any failure while writing is swallowed, and the node comes back with whichever
			// children were written before the failure.
			try
			{
				XmlHelper.WriteElementString(doc, node, "width", Width.ToString());
				XmlHelper.WriteElementString(doc, node, "height", Height.ToString());
				XmlHelper.WriteElementString(doc, node, "x", X.ToString());
				XmlHelper.WriteElementString(doc, node, "y", Y.ToString());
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
					if (XmlHelper.DoesElementExist(node, "width"))
					{
						Width = XmlHelper.ReadElementSingle(node, "width");
					}
					if (XmlHelper.DoesElementExist(node, "height"))
					{
						Height = XmlHelper.ReadElementSingle(node, "height");
					}
					if (XmlHelper.DoesElementExist(node, "x"))
					{
						X = XmlHelper.ReadElementSingle(node, "x");
					}
					if (XmlHelper.DoesElementExist(node, "y"))
					{
						Y = XmlHelper.ReadElementSingle(node, "y");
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
