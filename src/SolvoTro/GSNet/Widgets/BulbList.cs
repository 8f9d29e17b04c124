using System;
using System.Collections;
using System.Web.UI;
using System.Drawing;
using System.Xml;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Widgets
{
	//
	//	BulbList Class
	//

	[CLSCompliant(true)]
	public class BulbList : ArrayList
	{
		internal StopLight stopLight = null;

		public BulbList() : base()
		{}

		public BulbList(ICollection c) : base(c)
		{}

		internal void SetDeviceBackPointer(StopLight device)
		{
			stopLight = device;
		}
	
		/// <summary>
		/// Only bulbs added after SetDeviceBackPointer are wired to the gauge; earlier ones stay
		/// unhooked. Any non-Bulb value throws on the cast when a gauge is set.
		/// </summary>
		public override int Add(object value)
		{
			// Hook property change events to control objects
			if (stopLight != null)
			{
				((Bulb)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(stopLight.PropertyChangedHandlerProxy);
				((Bulb)value).StopLight = stopLight;
			}

			return base.Add(value);
		}

		public override void Remove(object value)
		{
			if (value == null)
				return;

			// Un-Hook property change events to control objects
			if (stopLight != null)
			{
				((Bulb)value).PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(stopLight.PropertyChangedHandlerProxy);
			}

			base.Remove(value);
		}

		/// <summary>
		/// Replaces the bulb at index, or appends when index is out of range; the return is the
		/// index actually used.
		/// </summary>
		public int SetBulbAt(int index, Bulb bulb)
		{
			int ret = index;
			Bulb oldBulb = GetBulb(index);

			if (oldBulb != null)
			{
				// Store the new point val and overwrite the existing point
				this[index] = bulb;

				// Un-Hook property change events to control objects
				if (stopLight != null)
				{
					oldBulb.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(stopLight.PropertyChangedHandlerProxy);

					// Hook property change events to control objects
					bulb.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(stopLight.PropertyChangedHandlerProxy);
					bulb.StopLight = stopLight;
				}
			}
			else
				ret = Add(bulb);

			return ret;
		}

		public Bulb GetBulb(int index)
		{
			Bulb ret = null;

			// if index not in range, return null
			if (index < 0 || index >= this.Count)
				return ret;

			ret = (Bulb)this[index];

			return ret;
		}

		/// <summary>
		/// Returns the first bulb with that name; names are not kept unique.
		/// </summary>
		public Bulb GetBulb(string name)
		{
			Bulb ret = null;

			foreach (Bulb bulb in this)
			{
				if (bulb.BulbName == name)
				{
					ret = bulb;
					break;
				}
			}

			return ret;
		}

		public void RemoveBulb(int index)
		{
			Bulb bulb = GetBulb(index);
			if (bulb != null)
			{
				// Un-Hook property change events to control objects
				if (stopLight != null)
					bulb.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(stopLight.PropertyChangedHandlerProxy);
	
				RemoveAt(index);
			}
		}

		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			XmlElement element = doc.CreateElement(nodeName);

			try
			{
				foreach (Bulb bulb in this)
				{
					XmlNode child = bulb.WriteProperties(doc, flags, "bulb");
					if (child != null)
						element.AppendChild(child);
				}
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}

			// An empty list writes no element at all, returning null so callers can skip it.
			if (!element.HasChildNodes)
				element = null;

			return element;
		}

		/// <summary>
		/// Loaded bulbs are appended, not substituted, so reading into a populated list keeps the
		/// existing bulbs.
		/// </summary>
		public void ReadProperties(XmlNode node, TemplateFlags flags)
		{
			try
			{
				XmlNodeList children = node.SelectNodes("bulb");

				if (children.Count == 0)
					return;

				for (int i = 0; i < children.Count; i++)
				{
					Bulb bulb = new Bulb();
					bulb.ReadProperties(children[i], flags);
					this.Add(bulb);
				}
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}

		public void WriteImageMapInfo(HtmlTextWriter output, Point deviceOffset)
		{
			try
			{
				// Enumerate through the bulbs
				for (int i = this.Count - 1; i >= 0; i--)
				{
					Bulb bulb = GetBulb(i);
					if (bulb.IsVisible)
						bulb.WriteImageMapInfo(output, deviceOffset);
				}
			}
			catch (Exception)
			{
				// Do Nothing... This is to be more sure the web apps don't crash...
			}
		}
	}
}
