/*
 * Holds BorderLabel objects and, once SetVisualChartObjectBackPointer has supplied the owning
 * chart object, wires each added label to it: the label's PropertyChangedEvent is hooked to
 * PropertyChangedHandlerProxy and its VisualChartObject is set. Remove, SetLabelAt and both
 * RemoveBorderLabel overloads unhook the labels they take out. Labels added before the back
 * pointer is set stay unwired. The list also writes and reads its labels as borderLabel child
 * elements.
 */
using System;
using System.Collections;
using System.Xml;
namespace SolvoTro.IxsaVex.Charting
{
	[CLSCompliant(true)]
	public class BorderLabelList:System.Collections.ArrayList
	{
		internal VisualChartObject visualChartObject=null;

		public BorderLabelList()
		{
		}
		public BorderLabelList(ICollection  c):base(c)
		{
		}
		public void SetVisualChartObjectBackPointer(VisualChartObject obj)
		{
			this.visualChartObject = obj;
		}
		/// <summary>
		/// With a back pointer set, the value is cast to BorderLabel, so an item of any other type
		/// throws InvalidCastException.
		/// </summary>
		public override int Add(object value) 
		{
			if(this.visualChartObject != null)
			{
				((BorderLabel)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.visualChartObject.PropertyChangedHandlerProxy);
				((BorderLabel)value).VisualChartObject = this.visualChartObject;
			}
			return base.Add (value);

		}
		/// <summary>
		/// Unhooks the label even when it is not in the list; ArrayList.Remove then does nothing
		/// for a missing item.
		/// </summary>
		public override void Remove(object value) 
		{
			if(value == null)
				return;

			if(this.visualChartObject != null)
			{
				((BorderLabel)value).PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.visualChartObject.PropertyChangedHandlerProxy);
			}
			base.Remove (value);
		}

		/// <summary>
		/// Replaces the label at an in-range index and returns that index. Any other index appends
		/// the label instead and returns Add's index: SetLabelAt(7, x) on a two-item list returns
		/// 2.
		/// </summary>
		public int SetLabelAt(int index, BorderLabel borderLabel)
		{
			int retIndex = index;
			BorderLabel oldBorderLabel = GetBorderLabel(index);
			if(oldBorderLabel != null)
			{
				base[index] = borderLabel;
				if(this.visualChartObject != null)
				{
					oldBorderLabel.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.visualChartObject.PropertyChangedHandlerProxy);
					borderLabel.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(this.visualChartObject.PropertyChangedHandlerProxy);
					borderLabel.VisualChartObject = this.visualChartObject;
				}
			}
			else
			{
				retIndex = Add(borderLabel);
			}
			return retIndex;
		}
		public BorderLabel GetBorderLabel(int index)
		{
			if(index >=0 && index < this.Count)
				return (BorderLabel)base[index];
			return null;
		}
		/// <summary>
		/// Returns the first label whose Name matches exactly, with case counting, or null when
		/// none does.
		/// </summary>
		public BorderLabel GetBorderLabel(string name)
		{
			BorderLabel borderLabel = null;
			foreach(BorderLabel label in this)
			{
				if(label.Name == name)
				{
					borderLabel = label;
					break;
				}
			}
			return borderLabel;
		}
		public bool RemoveBorderLabel(int index)
		{
			bool retval = false;
			BorderLabel borderLabel = GetBorderLabel(index);
			if(borderLabel != null)
			{
				if(this.visualChartObject != null)
				{
					borderLabel.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(this.visualChartObject.PropertyChangedHandlerProxy);
				}
				RemoveAt(index);
				retval = true;
			}
			return retval;
		}
		/// <summary>
		/// Removes only the first label with a matching name.
		/// </summary>
		public bool RemoveBorderLabel(string name)
		{
			bool retval = false;
			int i;
			for(i=0; i < Count; i++)
			{
				BorderLabel borderLabel = (BorderLabel)this[i];
				if(borderLabel.Name == name)
				{
					retval = RemoveBorderLabel(i);
					break;
				}
			}
			return retval;
		}
		#region  Xml Serialization/Deserialization
		/// <summary>
		/// Returns null rather than an empty element when no label wrote anything, so the caller
		/// can leave the element out.
		/// </summary>
		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			XmlElement node = doc.CreateElement(nodeName);
			try
			{
				foreach(BorderLabel borderLabel in this)
				{
					XmlNode childNode = borderLabel.WriteProperties(doc, flags, "borderLabel");
					if(childNode != null)
					{
						node.AppendChild(childNode);
					}
				}
			}
			catch(Exception exp)
			{
			}
			if(! node.HasChildNodes)
				node = null;
			return node;
		}
		/// <summary>
		/// Appends to any labels already held. Each label reads its properties before Add, so the
		/// proxy is not yet subscribed while it reads. An exception stops the loop but keeps the
		/// labels already added.
		/// </summary>
		public void ReadProperties(XmlNode node, TemplateFlags flags)
		{
			try
			{
				XmlNodeList nodeList = node.SelectNodes("borderLabel");
				if(nodeList.Count == 0)
					return;
				for(int i=0;i < nodeList.Count;i++)
				{
					BorderLabel label = CreateNewBorderLabel();
					label.ReadProperties(nodeList[i], flags);
					Add(label);
				}
			}
			catch(Exception exp)
			{
			}
		}
		#endregion
		/// <summary>
		/// Override this to make ReadProperties build a type derived from BorderLabel.
		/// </summary>
		protected virtual BorderLabel CreateNewBorderLabel()
		{
			return new BorderLabel();
		}
	}
}
