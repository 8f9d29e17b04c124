using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Xml;
using System.ComponentModel.Design;

namespace SolvoTro.IxsaVex.Widgets {
	/// <summary>
	/// This class stores the needle and provides the logic for it
	/// </summary>
	[CLSCompliant(true)]
	public class NeedleList: ArrayList { 

		/// <summary>
		/// This stays null until SetDeviceBackPointer is called. Needles added before then get no
		/// change subscription and no scale link.
		/// </summary>
		internal LinearScaleDevice linearScaleDevice = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public NeedleList():base() {}

		/// <summary>
		/// Copies all the elements of the specified collection to the end of the System.Collections.ArrayList.
		/// </summary>
		/// <param name="c">The System.Collections.ICollection whose elements should be added to the underlying System.Collections.ArrayList. The collection itself cannot be null, but it can contain elements that are null.</param>
		public NeedleList(ICollection c):base(c) {}

		/// <summary>
		/// This function is used to set the Device back pointer when
		/// control of the NeedleList is transfered from the App to the Device
		/// </summary>
		/// <param name="device"></param>
		internal void SetDeviceBackPointer(LinearScaleDevice device) {
			this.linearScaleDevice = device;
		}

		/// <summary>
		/// This method is used to add the needle to the collection and
		/// register for property change notification
		/// </summary>		
		public override int Add(object value) {	

			// Once a device is attached, every added item must be a LinearNeedle or the cast
			// throws. Without a device, any object is accepted unchecked.
			if (linearScaleDevice != null) {
				// register for property changed events
				((LinearNeedle)value).PropertyChangedEvent += new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(linearScaleDevice.PropertyChangedHandlerProxy);
				((LinearNeedle)value).LinearScaleDevice = linearScaleDevice;
			}
			return base.Add(value);
		}

		/// <summary>
		/// This method removes a LinearNeedle from the collection.
		/// </summary>
		public override void Remove(object value) {
			// A null value is ignored instead of being passed to the base list.
			if (value == null)
				return;

			if (linearScaleDevice != null) {
				// Remove object from event notification list
				((LinearNeedle)value).PropertyChangedEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(linearScaleDevice.PropertyChangedHandlerProxy);
			}

			// Remove object
			base.Remove(value);
		}

		/// <summary>
		/// This method is used to set the needle object in the device
		/// </summary>
		public int SetNeedleAt(int index, LinearNeedle needle) {
			// If the index is outside the list, the needle is appended and its new index is
			// returned. Otherwise the needle replaces the old one and moves the change
			// subscription from the old needle to the new one.
			int newIndex=index;
			LinearNeedle object1 = GetNeedle(index);
			if (object1 != null) {
				this[index] = needle;

				if (linearScaleDevice != null) {
					// remove old object and add new one to the event
					object1.PropertyChangedEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(linearScaleDevice.PropertyChangedHandlerProxy);
					needle.PropertyChangedEvent += new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(linearScaleDevice.PropertyChangedHandlerProxy);
					needle.LinearScaleDevice=linearScaleDevice;
				}
			}
			else {
				newIndex = this.Add(needle);
			}

			return newIndex;
		}
		
		/// <summary>	
		/// Allows retrieval of a specified LinearNeedle in the collection. 
		/// </summary>
		/// <param name="index">The requested index.</param>
		/// <returns> A <see cref="T:SolvoTro.IxsaVex.Widgets.LinearNeedle"/> from the collection or  a null value if the needle was not found.</returns>
		public LinearNeedle GetNeedle(int index) {
			// An out-of-range index, including a negative one, returns null instead of throwing.
			if ((index >= 0) && (index < this.Count)) { 
				return (LinearNeedle)this[index];
			}
			return null;
		}	

		/// <summary>	
		/// Allows retrieval of a specified LinearNeedle in the collection. 
		/// </summary>
		/// <param name="name">The name of the requestd LinearNeedle object.</param>
		/// <returns> A <see cref="T:SolvoTro.IxsaVex.Widgets.LinearNeedle"/> from the collection or  a null value if the needle was not found.</returns>
		public LinearNeedle GetNeedle(string name) {
			LinearNeedle needle = null;
			// The first needle whose name matches exactly, with case sensitivity, is returned.
			// Later duplicates are never found.
			foreach (LinearNeedle n in this) { 
				if (n.NeedleName == name) {
					needle=n;
					break;
				}
			}
			return needle;
		}
		
		/// <summary>
		/// Removes a <see cref="T:SolvoTro.IxsaVex.Widgets.LinearNeedle"/> from a needle object.
		/// </summary>
		public void RemoveNeedle(int index) {
			LinearNeedle needle = GetNeedle(index);
			if (needle != null) { 
				if (linearScaleDevice != null) { 
					needle.PropertyChangedEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.PropertyChangedEventHandler(linearScaleDevice.PropertyChangedHandlerProxy);
				}
				this.RemoveAt(index);
			}
		}

		/// <summary>
		/// This returns null when no needle wrote anything, so callers can leave the element out of
		/// the template entirely.
		/// </summary>
		public XmlElement WriteProperties(XmlDocument doc,  SolvoTro.IxsaVex.Charting.TemplateFlags flags, string nodeName) {
			XmlElement element = doc.CreateElement(nodeName);	
			try { 
				XmlNode node;
				foreach (LinearNeedle needle in this) {	
                    node = needle.WriteProperties(doc, flags, "needle");
					if (node != null)
						element.AppendChild(node);					
				}
			}
			catch(Exception ) {}
			if (!element.HasChildNodes)
				element = null;
			return element;
		}

		public void ReadProperties(XmlNode node, SolvoTro.IxsaVex.Charting.TemplateFlags flags) {
			try {
				// Only direct children named "needle" are read. They are appended, so reading into
				// a non-empty list keeps the existing needles.
				XmlNodeList nodelist = node.SelectNodes("needle");
				if (nodelist.Count == 0)
					return;

				for (int i=0; i < nodelist.Count; i++) { 
					LinearNeedle needle = new LinearNeedle();
                    needle.ReadProperties(nodelist[i], flags);	
					this.Add(needle);
				}
			}
			catch(Exception ) {}		
		}

		/// <summary>
		/// Writes out the image map properties when drawn outside of paint event
		/// </summary>
		/// <param name="writer"></param>
		public void WriteImageMapInfo(HtmlTextWriter output, Point deviceOffset) {
			try {
				// Write the image map info in backwards order so that tool 
				// tips etc don't get screwed up.
				for (int i=this.Count - 1; i >= 0; i--) {
					NeedleBase needle =(NeedleBase)this.GetNeedle(i);
					if (needle.IsVisible) {
						needle.WriteImageMapInfo(output, deviceOffset);
					}
				}
			}
			catch(Exception ) {}	
		}
	}

	public class NeedleListEditor: CollectionEditor	{
		public NeedleListEditor(Type pType): base(pType)	{}

		protected override Type CreateCollectionItemType() {
			return typeof(LinearNeedle);
		}

		protected override object CreateInstance(Type itemType) {
			if (itemType == typeof(LinearNeedle)) { 
				return new LinearNeedle();
			}
			else
				return null;
		}

		protected override bool CanRemoveInstance(object value) {
			return true;
		}

		/// <summary>
		/// Items can only be edited one at a time.
		/// </summary>
		protected override bool CanSelectMultipleInstances()	{
			return false;
		}

		/// <summary>
		/// The list is cleared and refilled through Add so each item gets the device subscription.
		/// Afterwards a change is forced so the device repaints, which requires the back pointer to
		/// be set.
		/// </summary>
		protected override object SetItems(object editValue,
			object[] value) {			
			NeedleList list = (NeedleList)editValue;
			for (int i=list.Count-1; i >= 0; i--)
				list.RemoveNeedle(i);
			for (int i=0; i < value.Length; i++) {
				LinearNeedle needle;
				needle = (LinearNeedle)value[i];
                list.Add(needle);
			}
		SolvoTro.IxsaVex.Charting.PropertyEventArgs args = new SolvoTro.IxsaVex.Charting.PropertyEventArgs();
			list.linearScaleDevice.PropertyChangedHandlerProxy(null,args);
			this.Context.OnComponentChanged();
			return editValue;
		}

		protected override object[] GetItems(object editValue) {
			return (((ArrayList)editValue).ToArray());
		}
	}

}
