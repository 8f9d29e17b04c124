using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// A grid whose columns come in groups of _ColumnGroupSize (with a separator column between
	/// groups when _UseColumnGroupSeparatorColumn is set); a click selects the group of the cell.
	/// The texts and colours of the cells are asked for through CellTextNeeded and ForeColorNeeded.
	/// </summary>
	public class PTransDataGridView : DataGridView
	{
		public class CellTextRequestArgs : EventArgs
		{
			public CellTextRequestArgs(DataGridViewCell cell) { Cell = cell; }
			public DataGridViewCell Cell { get; private set; }
			public string Text;
			public TextFormatFlags FormatFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
		}

		public class CellColorRequestArgs : EventArgs
		{
			public CellColorRequestArgs(DataGridViewCell cell) { Cell = cell; }
			public DataGridViewCell Cell { get; private set; }
			public Color Color_ = Color.Empty;
		}

		private int m_columnGroupSize = 1;
		private int m_selectedColumnGroup = -1;
		private int m_scrollUpdateLevel;
		private int m_savedFirstRow;

		public event EventHandler<CellTextRequestArgs> CellTextNeeded;
		public event EventHandler<CellColorRequestArgs> ForeColorNeeded;
		public event EventHandler ColumnGroupSelectionChanged;
		/// <summary>A cell is pressed, before the grid handles it.</summary>
		public event DataGridViewCellMouseEventHandler PreCellMouseDown;
		private int m_rangeSelectAnchorRow = -1;

		public PTransDataGridView()
		{
			DoubleBuffered = true;
		}

		public int _ColumnGroupSize
		{
			get { return m_columnGroupSize; }
			set { m_columnGroupSize = Math.Max(1, value); Invalidate(); }
		}

		/// <summary>Columns per group, the separator column included.</summary>
		public int _AdjustedColumnGroupSize
		{
			get { return m_columnGroupSize + (_UseColumnGroupSeparatorColumn ? 1 : 0); }
		}

		public int _SelectedColumnGroup
		{
			get { return m_selectedColumnGroup; }
			set
			{
				if (m_selectedColumnGroup == value)
					return;
				m_selectedColumnGroup = value;
				Invalidate();
				if (ColumnGroupSelectionChanged != null)
					ColumnGroupSelectionChanged(this, EventArgs.Empty);
			}
		}

		public bool _HighlighColumnHeaders { get; set; }
		public bool _ShowTestData { get; set; }
		public ShowMode _ShowBorder { get; set; }

		/// <summary>The next left click selects the rows from the current row to the clicked one.</summary>
		public void LeftClickOnly_BeginRowRangeSelect()
		{
			m_rangeSelectAnchorRow = CurrentCell != null ? CurrentCell.RowIndex : -1;
		}

		public void LeftClickOnly_ResetRowRangeSelect()
		{
			m_rangeSelectAnchorRow = -1;
		}

		protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
		{
			int anchor = m_rangeSelectAnchorRow;
			if (PreCellMouseDown != null)
				PreCellMouseDown(this, e);
			base.OnCellMouseDown(e);
			if (anchor < 0 || e.RowIndex < 0 || e.Button != MouseButtons.Left)
				return;
			for (int i = Math.Min(anchor, e.RowIndex); i <= Math.Max(anchor, e.RowIndex); i++)
				Rows[i].Selected = true;
			m_rangeSelectAnchorRow = -1;
		}
		public bool _UseColumnGroupSeparatorColumn { get; set; }

		/// <summary>Keeps the first shown row while rows are rebuilt, until ResumeUpdateScroll.</summary>
		public void SuspendUpdateScroll()
		{
			if (m_scrollUpdateLevel++ == 0)
				m_savedFirstRow = FirstDisplayedScrollingRowIndex;
		}

		public void ResumeUpdateScroll()
		{
			if (m_scrollUpdateLevel > 0 && --m_scrollUpdateLevel == 0 &&
				m_savedFirstRow >= 0 && m_savedFirstRow < RowCount)
			{
				FirstDisplayedScrollingRowIndex = m_savedFirstRow;
			}
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (CellTextNeeded != null)
			{
				CellTextRequestArgs args = new CellTextRequestArgs(cell);
				CellTextNeeded(this, args);
				if (args.Text != null)
				{
					e.Value = args.Text;
					e.FormattingApplied = true;
				}
			}
			if (ForeColorNeeded != null)
			{
				CellColorRequestArgs args = new CellColorRequestArgs(cell);
				ForeColorNeeded(this, args);
				if (!args.Color_.IsEmpty)
					e.CellStyle.ForeColor = args.Color_;
			}
		}

		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			if (e.ColumnIndex >= 0)
				_SelectedColumnGroup = e.ColumnIndex / _AdjustedColumnGroupSize;
		}
	}
}
