/*
 * MeterNeedleList holds the needles of an angular scale device. Once its back pointer is set, it
 * ties each needle's property-change event to that device, so edits to a needle reach the device.
 * Add, SetNeedleAt, Remove and RemoveNeedle subscribe or unsubscribe that handler as needles enter
 * or leave. SetDeviceBackPointer has to come before adding for needles to be wired. The list also
 * writes and reads its needles as XML child elements named needle and emits image map data for
 * visible needles. MeterNeedleConverter lets designers show a needle by name and rebuild it from
 * its parameterless constructor, and MeterNeedleListEditor edits the list in a collection dialog.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Web.UI;
using System.Xml;
using SolvoTro.IxsaVex.Charting;
using SolvoTro.GSNet.Widgets;

namespace SolvoTro.IxsaVex.Widgets
{
	#region MeterNeedle


	internal class MeterNeedleConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			
			// Claims conversion to MeterNeedle and to InstanceDescriptor. The latter lets designer
			// serialization emit code that constructs a needle.
			if ( destinationType == typeof( MeterNeedle ) )
				return true;
			
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo (context, destinationType);
		}
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if ( sourceType == typeof(string))
				return true;
			return base.CanConvertFrom (context, sourceType);
		}
		public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) && value is MeterNeedle )
			{
				MeterNeedle needle = (MeterNeedle) value;
				// A needle is shown in property grids and collection editors under its NeedleName.
				return needle.NeedleName;
			}
			if ( destinationType == typeof( InstanceDescriptor ) && value is MeterNeedle )
			{
				System.Reflection.ConstructorInfo ci = null;
				ci = typeof( MeterNeedle ).GetConstructor( new Type[] { });
				// Passing false marks the descriptor incomplete, so the serializer also writes the
				// needle's properties after calling the empty constructor.
				return new InstanceDescriptor( ci, new object[] {}, false );
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
	#endregion

	[ CLSCompliant(true) ]
	public class MeterNeedleList : ArrayList
	{
		/// <summary>
		/// Back pointer to the owning device. While it is null, needles are stored without event
		/// wiring or device assignment.
		/// </summary>
		internal AngularScaleDevice angularScaleDevice = null;
		public MeterNeedleList()
		{}

		public MeterNeedleList ( ICollection c ) : base(c)
	    { }   

		/// <summary>
		/// Affects only needles added afterwards, since needles already in the list are not rewired
		/// here.
		/// </summary>
		internal void SetDeviceBackPointer ( AngularScaleDevice device )
	    {
			angularScaleDevice = device;
		}

		/// <summary>
		/// When the device is set, a value that is not a MeterNeedle throws an InvalidCastException
		/// at the cast before anything is stored.
		/// </summary>
		public override int Add(object value)
		{
			if (angularScaleDevice != null)
			{
				((MeterNeedle)value).PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(angularScaleDevice.PropertyChangedHandlerProxy);
				((MeterNeedle)value).AngularScaleDevice = angularScaleDevice;
			}
			return base.Add (value);
		}

		public override void Remove(object value)
		{
			// A null value is ignored instead of reaching the cast below.
			if(value == null)
			{
				return;
			}
			if (angularScaleDevice != null)
			{
				((MeterNeedle)value).PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(angularScaleDevice.PropertyChangedHandlerProxy);
			}
			base.Remove(value);
		}

		/// <summary>
		/// Replaces the needle at index and moves the event subscription from the old needle to the
		/// new one. An index outside 0..Count-1 appends instead, so with 3 needles SetNeedleAt(5,
		/// n) adds n at position 3 and returns 3.
		/// </summary>
		public int SetNeedleAt(int index, MeterNeedle needle)
		{
			int retVal = index;
			MeterNeedle currNeedle = GetNeedle(index);
			if(currNeedle != null)
			{
			
				this[index] = needle;
				if (angularScaleDevice != null)
				{
					currNeedle.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(angularScaleDevice.PropertyChangedHandlerProxy);
					needle.PropertyChangedEvent += new PropertyObject.PropertyChangedEventHandler(angularScaleDevice.PropertyChangedHandlerProxy);
					needle.AngularScaleDevice = angularScaleDevice;
				}
			}
			else
			{
				retVal = Add(needle);
			}
			return retVal;
		}

		public MeterNeedle GetNeedle(int index)
		{
			if (index >= 0 && index < Count)
			{
				return (MeterNeedle)this[index];
			}
			return null;
		}

		public MeterNeedle GetNeedle(string name)
		{
			MeterNeedle retVal = null;
			// The first needle with a matching name wins, and the result is null when no needle
			// has that name.
			foreach (MeterNeedle needle in this)
			{
				if (needle.NeedleName == name)
				{
					retVal = needle;
					break;
				}
			}
			return retVal;
		}

		public void RemoveNeedle(int index)
		{
			// Out-of-range indexes are ignored, because GetNeedle returns null for them.
			MeterNeedle currNeedle = GetNeedle(index);
			if(currNeedle != null)
			{
				if (angularScaleDevice != null)
				{
					currNeedle.PropertyChangedEvent -= new PropertyObject.PropertyChangedEventHandler(angularScaleDevice.PropertyChangedHandlerProxy);
				}
				this.RemoveAt(index);
			}
		}

		public XmlElement WriteProperties(XmlDocument doc, TemplateFlags flags, string nodeName)
		{
			//automatically assigns nodeName
			XmlElement parentElem = doc.CreateElement(nodeName);

			try
			{
				// An exception ends the loop and is dropped, and needles already appended stay in
				// the element.
				foreach ( MeterNeedle needle in this )
				{
					XmlNode needleNode = needle.WriteProperties ( doc, flags, "needle" );
					if ( needleNode != null )
						parentElem.AppendChild ( needleNode );
				}
			}
			catch ( Exception )
			{
			}

			// don't create for no reason
			if ( ! parentElem.HasChildNodes )
				parentElem = null;

			// Null for an empty list, so callers can skip appending an empty element.
			return parentElem;

		}

		public void ReadProperties ( XmlNode node, TemplateFlags flags )
		{
			try
			{
				XmlNodeList list = node.SelectNodes ( "needle" );

				if ( list.Count == 0 )
					return;
		

				// Appends to the current contents rather than replacing them. Each needle goes
				// through Add, so it is wired to the device if the back pointer is set.
				for ( int i=0; i<list.Count; i++ )
				{
					MeterNeedle needle = new MeterNeedle();
					needle.ReadProperties ( list[i], flags );
					Add ( needle );
				}
			}
			catch ( Exception )
			{
			}
		}


		/// <summary>
		/// Generate image map coordinates for all child needles.
		/// </summary>
		/// <param name="output">output client script</param>
		public void WriteImageMapInfo ( HtmlTextWriter output, System.Drawing.Point deviceOffset )
		{
			try
			{
				// Walks from last to first, so image map areas come out in reverse list order, and
				// hidden needles are skipped.
				for ( int i=this.Count-1; i >=0; i-- )
				{
					NeedleBase needle = GetNeedle ( i );
					if ( needle.IsVisible )
					{
						needle.WriteImageMapInfo ( output, deviceOffset );
					}
				}
			}
			catch ( Exception )
			{
			}
		}


	}// end class MeterNeedleList

	#region MeterNeedleListEditor
	public class MeterNeedleListEditor : CollectionEditor
	{
		
		public MeterNeedleListEditor ( Type pType ) : base ( pType ) { }

		// Get the data type of each member in the list
		protected override Type CreateCollectionItemType()
		{
			return typeof ( MeterNeedle );
		}

		// Create an instance of the item type
		protected override object CreateInstance ( Type itemType )
		{
			// Any other item type yields null.
			if ( itemType == typeof ( MeterNeedle ) )
				return new MeterNeedle ();
			return null;
		}

		protected override bool CanRemoveInstance(object value)
		{
			return true;
		}

		protected override bool CanSelectMultipleInstances()
		{
			// The dialog edits one needle at a time.
			return false;
		}

		// Save the changes
		protected override object SetItems ( object editValue, object[] value )
		{
			// Clears the list and re-adds each edited item, so every needle goes through Add and
			// is re-subscribed. RemoveNeedle unsubscribes each needle before it is taken out.
			MeterNeedleList nlist = (MeterNeedleList) editValue;

			// Removes from the end, so the indexes still to visit stay valid.
			for ( int i=nlist.Count-1; i>=0; i-- )
				nlist.RemoveNeedle( i );

			for ( int i=0; i<value.Length; i++ )
			{
				MeterNeedle needle = (MeterNeedle) value[i];
				nlist.Add( needle );
			}
			PropertyEventArgs eventArgs = new PropertyEventArgs();
			// Sends one change notification to the device after the whole batch, with a null
			// sender.
			nlist.angularScaleDevice.PropertyChangedHandlerProxy(null, eventArgs);
				
			// Tells the designer that the component changed, so it records the edit.
			base.Context.OnComponentChanged();

			// The changes that are being made may have changed
			// the number of items, so return the new collection.
			return editValue;
		}

		// Retrieves the existing list of items
		protected override object[] GetItems ( object editValue )
		{
			// ToArray gives the dialog a separate array, so the list itself changes only in
			// SetItems.
			ArrayList nlist = (ArrayList) editValue;
			
			return nlist.ToArray();

		}
	}
	#endregion


}
