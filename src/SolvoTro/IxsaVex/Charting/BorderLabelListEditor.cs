/*
 * Designer collection editor for BorderLabelList that creates plain BorderLabel items, one
 * selection at a time. When the dialog commits, SetItems empties the list and adds the edited
 * items back through Add, so they are rewired to the chart object. It then sends that object one
 * change notice and reports the component change to the designer.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel.Design;

namespace SolvoTro.IxsaVex.Charting
{
	public class BorderLabelListEditor: CollectionEditor
	{
		public BorderLabelListEditor(Type pType):base(pType)
		{
		}
		protected override Type CreateCollectionItemType()
		{
			return typeof(BorderLabel);
		}
	

		protected override object CreateInstance(Type itemType)
		{
			if (itemType == typeof(BorderLabel))
			{
				return new BorderLabel();
			}
			// Any other item type yields null.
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
		/// <summary>
		/// Clearing goes through the Remove override, so old labels are unsubscribed from
		/// the change proxy.
		/// </summary>
		protected override object SetItems(object editValue, object[] value)
		{
			BorderLabelList list = (BorderLabelList)editValue;
			while (list.Count > 0)
				list.Remove(list[list.Count - 1]);
			for(int i=0; i < value.Length; i++)
			{
				BorderLabel borderLabel = (BorderLabel)value[i];
				list.Add(borderLabel);
			}
			PropertyEventArgs e = new PropertyEventArgs();
            // This needs the list's back pointer; without one, this line throws
            // NullReferenceException.
            list.visualChartObject.PropertyChangedHandlerProxy(null, e);
            
            this.Context.OnComponentChanged(); 
		
			return editValue;
		}

		protected override object[] GetItems(object editValue)
		{
			return ((ArrayList)editValue).ToArray();
		}
	}
}
