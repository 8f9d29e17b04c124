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
		/// Clearing with RemoveRange bypasses the Remove override, so old labels stay subscribed to
		/// the change proxy.
		/// </summary>
		protected override object SetItems(object editValue, object[] value)
		{
			BorderLabelList list = (BorderLabelList)editValue;
			list.RemoveRange(0, list.Count);
			for(int i=0; i < value.Length; i++)
			{
				BorderLabel borderLabel = (BorderLabel)value[i];
				list.Add(borderLabel);
			}
			PropertyEventArgs e = new PropertyEventArgs();
            // This throws if the list has no back pointer, because visualChartObject is
            // dereferenced without a check.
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
