using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public class PTransDataGridView : DataGridView
	{
		public event System.EventHandler<PopupDialogLib.PTransDataGridView.CellTextRequestArgs> CellTextNeeded;
		public event System.EventHandler ColumnGroupSelectionChanged;
		public void ResumeUpdateScroll() { } // TODO )
		public void SuspendUpdateScroll() { } // TODO )
		public object _ColumnGroupSize { get; set; }
		public bool _HighlighColumnHeaders { get; set; }
		public int _SelectedColumnGroup { get; set; }
		public bool _ShowTestData { get; set; }
		public bool _UseColumnGroupSeparatorColumn { get; set; }
	}
}
