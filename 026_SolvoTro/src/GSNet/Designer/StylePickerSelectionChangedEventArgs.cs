using System;
using System.ComponentModel;

namespace SolvoTro.GSNet.Designer
{
	/// <summary>
	/// Carries the style object chosen in a StylePicker.
	/// </summary>
	public class StylePickerSelectionChangedEventArgs : EventArgs
	{
		private SolvoTro.GSNet.Charting.PropertyObject selectedObject;

		public SolvoTro.GSNet.Charting.PropertyObject SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}
	}
}
