using System;
using System.Drawing;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>Event that can be raised when the size of an object changes and it needs to move other objects</summary>
	public class CoupleToEventArgs : EventArgs
	{
		// find what to couple to because they are related to rect
		private CoupleToObject propCoupleToObject = CoupleToObject.None;
		/// <summary>Gets or sets the object to couple to. This is a helper property when passing info.</summary>
		public CoupleToObject CoupleToObject
		{
			get { return propCoupleToObject;}
			set { propCoupleToObject = value;}
		}

		private string propCoupleToObjectName = "";
		/// <summary>Gets or sets the object name used to couple. This is a helper property when passing info.</summary>
		public string CoupleToObjectName
		{
			get { return propCoupleToObjectName;}
			set { propCoupleToObjectName = value;}
		}
		private Rectangle propOldRect;
		/// <summary>Gets or sets the old rectangle. This is a helper property when passing info.</summary>
		public Rectangle OldRect
		{
			get { return propOldRect;}
			set { propOldRect = value;}
		}

		private Rectangle propNewRect;
		/// <summary>Gets or sets the new rectangle. This is a helper property when passing info.</summary>
		public Rectangle NewRect
		{
			get { return propNewRect;}
			set { propNewRect = value;}
		}

		/// <summary>Constructor</summary>
		public CoupleToEventArgs() : base()
		{
		}

		/// <summary>Constructor passing a CoupleToObject value</summary>
		/// <param name="coupleToObject">the object couple to</param>
		/// <param name="oldRect">the old rectabgle</param>
		/// <param name="newRect">the new rectangle</param>
		/// <param name="name">non object name used to couple.</param>
		public CoupleToEventArgs(CoupleToObject coupleToObject, Rectangle oldRect, Rectangle newRect, string name) : base()
		{
			propCoupleToObject = coupleToObject;
			propNewRect = newRect;
			propOldRect = oldRect;
			// The name goes through the property setter while the other fields are assigned
			// directly; the setter only stores it, so the effect is the same.
			this.CoupleToObjectName = name;
		}
	}

	public class XmlHelper
	{
		private XmlHelper(){}

		public static bool DoesElementExist(System.Xml.XmlNode nodeParent, string elementTag)
		{
			// SelectSingleNode treats elementTag as an XPath expression, so a tag with XPath
			// syntax matches by that expression rather than by literal name.
			System.Xml.XmlNode node = nodeParent.SelectSingleNode(elementTag);
			if (node != null) return true;
			return false;
		}

		/// <summary>Gets the child node with the given name</summary>
		public static System.Xml.XmlNode GetChildNode(System.Xml.XmlNode nodeParent, string nodeName)
		{
			return nodeParent.SelectSingleNode(nodeName);
		}

		/// <summary>Read the Xml element of type String</summary>
		public static string ReadElementString(System.Xml.XmlNode nodeParent, string elementTag)
		{
			System.Xml.XmlNode node = nodeParent.SelectSingleNode(elementTag);
			if (node != null)
				return node.InnerText;

			return "";
		}

		/// <summary>Read the Xml element of type Int</summary>
		public static int ReadElementInt(System.Xml.XmlNode nodeParent, string elementTag)
		{
			System.Xml.XmlNode node = nodeParent.SelectSingleNode(elementTag);
			if (node != null)
				return Convert.ToInt32(node.InnerText);

			// A missing element reads as 1, not 0, so callers cannot tell an absent tag from a
			// stored 1.
			return 1;
		}

		/// <summary>Read the Xml element of type Single</summary>
		public static float ReadElementSingle(System.Xml.XmlNode nodeParent, string elementTag)
		{
			System.Xml.XmlNode node = nodeParent.SelectSingleNode(elementTag);
			if (node != null)
				return Convert.ToSingle(node.InnerText);

			// As with the int reader, a missing element yields 1.
			return 1;
		}

		/// <summary>Read the Xml element of type Double</summary>
		public static double ReadElementDouble(System.Xml.XmlNode nodeParent, string elementTag)
		{
			System.Xml.XmlNode node = nodeParent.SelectSingleNode(elementTag);
			if (node != null)
				return Convert.ToDouble(node.InnerText);

			// As with the int reader, a missing element yields 1.
			return 1;
		}

		/// <summary>Read the Xml element of type Boolean</summary>
		public static bool ReadElementBoolean(System.Xml.XmlNode nodeParent, string elementTag)
		{
			System.Xml.XmlNode node = nodeParent.SelectSingleNode(elementTag);
			if (node != null)
				return Convert.ToBoolean(node.InnerText);

			return false;
		}

		/// <summary>Read the Xml element of type Color</summary>
		public static Color ReadElementColor(System.Xml.XmlNode nodeParent, string elementTag)
		{
			System.Xml.XmlNode node = nodeParent.SelectSingleNode(elementTag);
			if (node != null)
			{
				// A knownColor attribute takes precedence over the ARGB text, so named colours
				// round-trip by name.
				System.Xml.XmlNode knownColor = node.Attributes.GetNamedItem("knownColor");
				if (knownColor != null) return Color.FromName(knownColor.Value);
				return Color.FromArgb(Convert.ToInt32(node.InnerText));
			}
			// A missing element yields White.
			return Color.White;
		}

		/// <summary>
		/// Unlike the overload above, this takes the colour node itself and has no fallback for a
		/// null node.
		/// </summary>
		public static Color ReadElementColor(System.Xml.XmlNode node)
		{
			System.Xml.XmlNode knownColor = node.Attributes.GetNamedItem("knownColor");
			if (knownColor != null) return Color.FromName(knownColor.Value);
			return Color.FromArgb(Convert.ToInt32(node.InnerText));
		}

		public static bool IgnoreDefaultValue(TemplateFlags flags, object parentObj, string propertyName)
		{
			// With IgnoreDefaults off every property is written, so this returns false straight
			// away.
			if (flags.IgnoreDefaults == false) return false;
			bool retVal = false;
			try
			{
				// Any failure, such as an unknown property name (the indexer gives null), lands in
				// the catch and returns false, so the value is written.
				System.ComponentModel.PropertyDescriptorCollection pColl = System.ComponentModel.TypeDescriptor.GetProperties(parentObj);
				if (pColl[propertyName].ShouldSerializeValue(parentObj) == false)
					retVal = true;
			}
			catch(Exception)
			{
			}
			return retVal;
		}
		/// <summary>Create a value node in the XmlDocument of type String</summary>
		public static void WriteElementString(System.Xml.XmlDocument doc, System.Xml.XmlNode nodeParent, string elementTag, string data)
		{
			// Errors from an invalid tag name or a wrong document are swallowed and nothing is
			// appended.
			try
			{
				System.Xml.XmlElement elem = doc.CreateElement(elementTag);
				elem.InnerText = data;
				nodeParent.AppendChild(elem);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>Write data in an XML element.</summary>
		/// <param name="doc">The XmlDocumnet to use</param>
		/// <param name="nodeParent">The parent node to write down</param>
		/// <param name="elementTag">The element name to use.</param>
		/// <param name="data">The data to write.</param>
		/// <returns>The new XmlElement created/appended.</returns>
		public static System.Xml.XmlElement WriteElement(System.Xml.XmlDocument doc, System.Xml.XmlNode nodeParent, string elementTag, string data)
		{
			// Returns null when creation or appending fails.
			System.Xml.XmlElement elem = null;
			try
			{
				elem = doc.CreateElement(elementTag);
				elem.InnerText = data;
				nodeParent.AppendChild(elem);
			}
			catch(Exception)
			{
			}
			return elem;
		}

		/// <summary>Create a value node in the XmlDocument of type Color</summary>
		/// <param name="doc">The XmlDocument to use</param>
		/// <param name="nodeParent">The parent node to write down</param>
		/// <param name="elementTag">The element name to use.</param>
		/// <param name="color">The color to write.</param>
		public static void WriteElementColor(System.Xml.XmlDocument doc, System.Xml.XmlNode nodeParent, string elementTag, System.Drawing.Color color)
		{
			try
			{
				// The ARGB integer is always written as the text, and a known colour also gets its
				// name as an attribute; ReadElementColor prefers the name.
				System.Xml.XmlElement elem = WriteElement(doc, nodeParent, elementTag, color.ToArgb().ToString());
				if (color.IsKnownColor) //Write this out to the xml
				{
					System.Xml.XmlAttribute xatt = doc.CreateAttribute("knownColor");
					xatt.Value=color.Name;
					elem.Attributes.Append(xatt);
				}
				// The element was already appended by WriteElement; appending it again to the same
				// parent moves it to the last position, so there is still one copy.
				nodeParent.AppendChild(elem);
			}
			catch(Exception)
			{
			}
		}
	}
}
