/*
 * Designer collection editor for a BulbList. It creates Bulb items one at a time, and when the
 * dialog commits it rebuilds the list so each bulb is hooked to the list's StopLight, then
 * notifies that StopLight and the designer.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Widgets
{
	//*****************************************************
	//
	// BulbListEditor Class
	//
	//*****************************************************

	public class BulbListEditor: System.ComponentModel.Design.CollectionEditor
	{
		// Public Constructor
		public BulbListEditor(Type pType):base (pType)
		{
		}

		// Protected methods
		protected override System.Type CreateCollectionItemType()
		{
			return typeof (Bulb);
		}

		protected override object CreateInstance(System.Type itemType)
		{
			if (itemType == typeof (Bulb))
				return new Bulb();

			return null;
		}

		protected override bool CanRemoveInstance(object value)
		{
			return true;
		}

		protected override bool CanSelectMultipleInstances()
		{
			return false;
		}

		protected override object SetItems(object editValue, object[] value)
		{
			// Removing from the end through BulbList.Remove unhooks each bulb, and Add hooks the
			// edited items again, so kept bulbs are not subscribed twice. The list's stopLight
			// must be set, since the proxy call below uses it directly.
			BulbList pointVals = (BulbList)editValue;
			while (pointVals.Count > 0)
				pointVals.Remove(pointVals[pointVals.Count - 1]);
			for (int i =0; i < value.Length; i++)
			{
				Bulb bulb = (Bulb)value[i];
				pointVals.Add(bulb);
			}

			// RecalcExtrema and TriggerChange
			PropertyEventArgs e = new PropertyEventArgs();
			pointVals.stopLight.PropertyChangedHandlerProxy(null, e);
			// Raises the designer's component-changed notification after the StopLight has been
			// told.
			this.Context.OnComponentChanged();
			return editValue;
		}

		protected override object[] GetItems(object editValue)
		{
			// ToArray returns a new array, so the dialog edits a copy and the list changes only in
			// SetItems.
			return ((ArrayList)editValue).ToArray();
		}
	}
}
