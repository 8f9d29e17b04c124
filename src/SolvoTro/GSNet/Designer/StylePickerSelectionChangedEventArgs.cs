/*
 * Carries the property object picked in a style picker, which stays null until it is set after
 * construction.
 */
using System;
using System.ComponentModel;

namespace SolvoTro.GSNet.Designer
{
	public class StylePickerSelectionChangedEventArgs : EventArgs
	{
		private SolvoTro.IxsaVex.Charting.PropertyObject selectedObject;

		public SolvoTro.IxsaVex.Charting.PropertyObject SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}
	}
}
