using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.IxsaVex.Widgets {
	/// <summary>
	/// Designer collection editor for a <code>MeterZoneList</code>.
	/// </summary>
	public class MeterZoneListEditor : CollectionEditor {
		/// <summary>
		/// Constructs a new <code>MeterZoneListEditor</code>.
		/// </summary>
		/// <param name="pType">the type of the collection to edit</param>
		public MeterZoneListEditor(Type pType) : base(pType) {
		}

		/// <summary>
		/// Overrides the CreateCollectionItemType to create a <code>MeterZone</code>
		/// item type.
		/// </summary>
		/// <returns>the new object type for the collection</returns>
		protected override Type CreateCollectionItemType() {
			return typeof(MeterZone);
		}

		/// <summary>
		/// Overrides the CreateInstance method to create a new instance of a 
		/// <code>MeterZone</code>.
		/// </summary>
		/// <param name="itemType">the item type to create</param>
		/// <returns>the created instance</returns>
		protected override object CreateInstance(Type itemType) {
			if (itemType == typeof(MeterZone)) {
				return new MeterZone();
			}

			return null;
		}

		/// <summary>
		/// Overrides the CanRemoveInstance to indicate that a instance can
		/// be removed from the collection.
		/// </summary>
		/// <param name="value">the object we are removing</param>
		/// <returns>true to indicate the object can be removed, false otherwise</returns>
		protected override bool CanRemoveInstance(object value) {
			return true;
		}
		/// <summary>
		/// Overrides the CanSelectMultipleInstances to indicate that multiple instances
		/// can not be selected from the collection.
		/// </summary>
		/// <returns>true to indicate mutiple selection is allowed, false otherwise</returns>
		protected override bool CanSelectMultipleInstances() {
			return false;
		}

		/// <summary>
		/// Overrides the SetItems to actually set and effect the meter zone collection when items
		/// are added and deleted from it.
		/// </summary>
		/// <param name="editValue">the collection as an object</param>
		/// <param name="value">the items to set</param>
		/// <returns>the resulting collection as an object</returns>
		protected override object SetItems(object editValue, object[] value) {
			MeterZoneList collection = (MeterZoneList)editValue;

			// Remove all elements, through Remove, which unhooks each zone from the meter
			while (collection.Count > 0)
				collection.Remove(collection[collection.Count - 1]);

			//	Now iterate through the incoming array of items, 
			//	and adding them to the collection one at a time
			for (int i=0; i < value.Length; i++) {
				MeterZone chartItem = (MeterZone)value[i];
				// Add hooks each zone up to the meter when one is set.
				collection.Add(chartItem);
			}

			// Create a new event args
			PropertyEventArgs e = new PropertyEventArgs();

			// call this anyway.
			collection.meter.PropertyChangedHandlerProxy(null, e);

			// Indicate that the collection has been changed.
			this.Context.OnComponentChanged();

			return editValue;
		}

		/// <summary>
		/// Overrides the GetItems to retrieve an array from the collection.
		/// </summary>
		/// <param name="editValue">the collection as an object</param>
		/// <returns>the contents of the collection as an array</returns>
		protected override object[] GetItems(object editValue) {
			// Hands the editor a copy of the items, so edits reach the list only through SetItems.
			return ((ArrayList)editValue).ToArray();
		}
	}
}
