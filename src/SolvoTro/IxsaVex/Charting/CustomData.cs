/*
 * Holds per-point numeric values and x-axis label texts for a chart, as ArrayList subclasses the
 * ASP.NET designer can persist. CustomData keeps two stores: the base list, which receives every
 * Add, and CustomValues, which receives an Add only when a Chart is attached and which backs
 * Count, Capacity and the other overridden list properties. CustomDataList groups CustomData
 * objects and writes them either as a counted run of numbered elements through XmlTextWriter or as
 * customData child nodes of an XmlDocument. CustomXLabelDataList stores CustomXLabelData entries
 * and round-trips their Text through customXLabelData elements.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Xml;

namespace SolvoTro.IxsaVex.Charting
{
	[ 
		CLSCompliant(true),
		ParseChildren(false),
		Browsable(false),
		TypeConverter(typeof(CustomDataConverter))
	] 
	public class CustomData : ArrayList
	{
		/// <summary>
		/// Set only by the Chart constructor; while it is null, Add stores values in the base list
		/// alone.
		/// </summary>
		private Chart chart;

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		] 
			public ArrayList CustomValues
		{
			get{ 
				return customValues;
			}
		}
		
		
		private ArrayList   customValues = new ArrayList();

		// CustomData has read-only access to CustomValues.Count for NOW:
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		] 
			public override int Count
		{
			// Count reports CustomValues, not the base list. A CustomData filled without a Chart
			// therefore reports 0 even though base.Add stored its items, and GetCustomData then
			// treats every index as out of range.
			get{ return CustomValues.Count; }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		] 
			public override int Capacity
		{
			get{ return CustomValues.Capacity; }
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		] 
			public override bool IsFixedSize
		{
			get{ return CustomValues.IsFixedSize;}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		] 
			public override bool IsReadOnly
		{
			get{ return CustomValues.IsReadOnly; }
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		] 
			public override bool IsSynchronized
		{
			get{ return CustomValues.IsSynchronized; }
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		] 
			public override object SyncRoot
		{
			get{ return CustomValues.SyncRoot; }
		}


		public CustomData()
		{
		}
		public CustomData(Chart c)
		{
			chart = c;
		}


		// -------------------------------------------------------------------

			public override int Add(object value)
		{
			// At design-time, chart is not set, hence the check here.
			if(chart!=null)
				CustomValues.Add(value);
			// The value always goes into the base list, and the returned index is its base-list
			// index. Only with a Chart attached was it also added to CustomValues, so the two
			// lists match only in that case.
			return   base.Add(value);
		}

			public override void Remove(object value)
		{
			// A null is ignored. Otherwise the first matching entry is removed from each list, and
			// ArrayList.Remove does nothing for a value a list does not hold.
			if(value==null) return;
			CustomValues.Remove(value);
			base.Remove(value);
		}

		// helper methods
		public double GetCustomData(int index)
		{
			// The range check uses Count, which is CustomValues, and each entry there must be a
			// CustomDataValue or the cast throws. Index 5 in a list of 3 returns -1.
			if(index>=0 && index<Count)
			{
				CustomDataValue customData = (CustomDataValue)CustomValues[index];
				return customData.Value;
			}
			else
			{
				return -1;
			}
		}


		public void ReadProperties(XmlNode node,TemplateFlags flags)
		{
			if(node!=null)
				ReadFromXmlNode(node,flags);
		}
		/// <summary>
		/// Returns null rather than an empty element when WriteToXmlNode added nothing, as the
		/// empty base implementation does, so callers can skip the node.
		/// </summary>
		public XmlElement WriteProperties(XmlDocument doc,TemplateFlags flags,string nodeName)
		{
			XmlElement itemHolder = doc.CreateElement(nodeName);
			// write self
			WriteToXmlNode(doc,flags,itemHolder);
			if(itemHolder.HasChildNodes == false)
				itemHolder = null;
			return itemHolder;
		}


		protected virtual void ReadFromXmlNode(XmlNode node,TemplateFlags flags)
		{
		}
		protected virtual void WriteToXmlNode(XmlDocument doc,TemplateFlags flags,XmlElement element)
		{
		}



		/// <summary>
		/// Wraps SerializeToElement in an element named elementName; the base SerializeToElement
		/// writes nothing, leaving that element empty.
		/// </summary>
		public void SerializeToTemplate(XmlTextWriter writer, TemplateFlags flags, string elementName)
		{
			writer.WriteStartElement(elementName);

			SerializeToElement(writer,flags);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The reader must be on the elementName start element, or ReadStartElement and
		/// ReadEndElement throw XmlException, which nothing here catches.
		/// </summary>
		public void SerializeFromTemplate(XmlTextReader reader, TemplateFlags flags, string elementName)
		{
			reader.ReadStartElement(elementName);

			SerializeFromElement(reader,flags);

			reader.ReadEndElement();
		}

		protected virtual void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
		{
		}
		protected virtual void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
		{
		}
	}


	[ 
		CLSCompliant(true)
	] 
	public class CustomDataList : ArrayList
	{
		private Chart chart;
		public CustomDataList()
		{
		}
		public CustomDataList(Chart c)
		{
			chart = c;
		}

		// -------------------------------------------------------------------

			public override int Add(object value)
		{
			return base.Add(value);
		}

			public override void Remove(object value)
		{
			base.Remove(value);
		}

		// helper methods
		public CustomData GetCustomDataList(int index)
		{
			if(index>=0 && index<Count)
			{
				return (CustomData)this[index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Writes a count element followed by customdata0, customdata1 and so on, the layout
		/// SerializeFromTemplate reads back. Any exception is swallowed.
		/// </summary>
		public void SerializeToTemplate(XmlTextWriter writer, TemplateFlags flags, string elementName)
		{
			try{
				writer.WriteStartElement(elementName);

				writer.WriteElementString("count",Count.ToString());
				int j=0;
				string customDataElementName;
				foreach(CustomData customData in this)
				{	
					customDataElementName = "customdata" + j.ToString();
					customData.SerializeToTemplate(writer,flags,customDataElementName);
					j++;
				}
				
				writer.WriteEndElement();
			}
			catch(Exception)
			{
			}
		}



		public void SerializeFromTemplate(XmlTextReader reader, TemplateFlags flags, string elementName)
		{
			try{
				reader.ReadStartElement(elementName);

				// The count element sets how many numbered elements are read, so a count of 2
				// reads customdata0 and customdata1. A missing or non-numeric count throws, and
				// the catch ends reading before anything is added.
				int numList = Convert.ToInt32(reader.ReadElementString("count"));
				for(int i=0; i<numList; i++)
				{
                    // the custom data list is always created anew
                    string customDataElementName = "customdata" + i.ToString();
                    // Each entry is a plain CustomData created without a Chart, so its
                    // CustomValues stays empty and its Count reports 0.
                    CustomData customDataList = new CustomData();
                    customDataList.SerializeFromTemplate(reader, flags, customDataElementName);
                    Add(customDataList);
				}
				
				reader.ReadEndElement();
			}
			catch(Exception)
			{
			}
		}
		public XmlElement WriteProperties(XmlDocument doc,TemplateFlags flags, string nodeName)
		{

			// The IgnoreSeriesDrawingProperties flag suppresses writing entirely, and
			// ReadProperties skips reading under the same flag.
			if (flags.IgnoreSeriesDrawingProperties == true)
				return null;

			XmlElement os = doc.CreateElement(nodeName);

			try{

				for (int i = 0; i < this.Count; i++)
				{
					if (i < this.Count)
					{
						CustomData customData = GetCustomDataList(i);
						// Entries whose WriteProperties returns null are left out; if none adds a
						// child, the whole element is returned as null.
						XmlNode n = customData.WriteProperties(doc,flags,"customData");
						if (n != null)
							os.AppendChild(n);
					}
				}
			}
			catch(Exception)
			{
			}

			if (os.HasChildNodes == false)
				os = null;
			return os;
		}
		
		public void ReadProperties(XmlNode node,TemplateFlags flags)
		{
			if (flags.IgnoreSeriesDrawingProperties == true)
				return;

			try{
				// Nodes are matched to existing entries by position and no entries are created.
				// With 3 customData nodes and 2 entries the third node is ignored, and entries
				// beyond the node count stay unchanged.
				XmlNodeList osl = node.SelectNodes("customData");
				if (osl.Count == 0)
					return;

				for (int i = 0; i < osl.Count; i++)
				{
					if (i < this.Count)
					{
						CustomData customData = GetCustomDataList(i);
						customData.ReadProperties(osl[i],flags);
					}
				}
			}
			catch(Exception)
			{
			}
		}
	}



	[ 
		CLSCompliant(true),
		Browsable(false),
		TypeConverter(typeof(CustomDataValueConverter))
	] 
	public class CustomDataValue 
	{
		private double _value=0;

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		DefaultValue(0)
		] 
			public double Value
		{
			get{ 
                return _value; 
            }
			set{ 
				_value = value; 
			}
		}

		// -------------------------------------------------------------------
		public CustomDataValue()
		{
		 }
	}


	[ 
		CLSCompliant(true),
		Browsable(false),
		TypeConverter(typeof(CustomXLabelDataConverter))
	] 
	public class CustomXLabelData : PropertyObject
	{
		
		private string _text=string.Empty;
		
		public CustomXLabelData()
		{
		 }

		

		// -------------------------------------------------------------------

		

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
		DefaultValue("")
		] 
			public string Text
		{
			get{ 
				return _text; 
			}
			set{ 
				_text = value; 
			}
		}
	}
	[ 
		CLSCompliant(true)
	] 
	public class CustomXLabelDataList : ArrayList
	{
		private Chart chart;

		public CustomXLabelDataList()
		{
		}
		public CustomXLabelDataList(Chart c)
		{
			chart = c;
		}

		// -------------------------------------------------------------------

		public CustomXLabelDataList(ICollection c) : base(c)
		{
		}	

			public override int Add(object value)
		{
			return base.Add(value);
		}

			public override void Remove(object value) 
		{
			if(value==null) return;
			base.Remove(value);
		}

		public string GetCustomData(int index)
		{
			// An out-of-range index gives string.Empty instead of throwing; an in-range entry must
			// be a CustomXLabelData or the cast throws.
			if(index>=0 && index<Count)
			{
				CustomXLabelData customData = (CustomXLabelData)this[index];
				return customData.Text;
			}
			else
			{
				return string.Empty;  // what to return?
			}
		}

		public XmlElement WriteProperties(XmlDocument doc,TemplateFlags flags,string nodeName)
		{
			// Unlike the other WriteProperties methods, this returns the element even when the
			// list is empty. Each entry becomes a customXLabelData element, and a failure on one
			// entry skips only that entry.
			XmlElement ititem = doc.CreateElement(nodeName);
			try
			{
				for (int i=0; i < this.Count; i++)
				{
					try
					{
						XmlHelper.WriteElementString(doc,ititem,"customXLabelData",GetCustomData(i));
					}
					catch
					{}
				}
			}
			catch(Exception)
			{
			}
			return ititem;
		}

		public void ReadProperties(XmlNode node,TemplateFlags flags)
		{

			try{
				XmlNodeList itemList = node.SelectNodes("customXLabelData");
				// When there are no customXLabelData nodes the current labels are kept. Otherwise
				// the list is cleared and rebuilt from the nodes' inner text in document order.
				if (itemList.Count == 0)
					return;
				RemoveRange(0,Count);
				foreach(XmlNode n in itemList)
				{
					CustomXLabelData labelData = new CustomXLabelData();
					labelData.Text = n.InnerText;
					Add(labelData);
				}
			}
			catch(Exception)
			{
			}
		}
	}
}
