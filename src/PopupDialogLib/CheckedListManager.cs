using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>A row of a checked list: its text (ItemA), whether it is checked and may be changed.</summary>
	public class CheckedRow
	{
		public string ItemA = string.Empty;
		public bool Checked;
		public bool Enabled = true;

		/// <summary>The colour a column (property) of the row is drawn in; null: the list's own.</summary>
		public virtual System.Drawing.Color? ForeColorNeeded_(TextAppearanceState state, string propertyName)
		{
			return null;
		}

		public override string ToString()
		{
			return ItemA;
		}
	}

	public class CheckedRowEventArgs : EventArgs
	{
		public readonly CheckedRow Row;

		public CheckedRowEventArgs(CheckedRow row)
		{
			Row = row;
		}

		public CheckedRow AffectedRow { get { return Row; } }
	}

	/// <summary>
	/// Shows a list of rows in a FormCheckedList beside its owner and keeps each row's Checked as
	/// the user checks it (a disabled row keeps its state); RowCheckedChanged tells of each change.
	/// </summary>
	public class CheckedListManager<T> where T : CheckedRow
	{
		private readonly IWin32Window m_owner;
		private FormCheckedList m_form;
		private List<T> m_rows = new List<T>();
		private bool m_filling;

		public event EventHandler<CheckedRowEventArgs> RowCheckedChanged;

		public CheckedListManager(IWin32Window owner)
		{
			m_owner = owner;
		}

		public FormCheckedList GetControl()
		{
			return m_form;
		}

		public void ChangeList(List<T> rows)
		{
			m_rows = rows ?? new List<T>();
			Fill();
		}

		/// <summary>The rows' texts or states changed: the list shows them again.</summary>
		public void NotifyDataValuesChanged()
		{
			Fill();
		}

		public void Show(FormCheckedList.Settings settings)
		{
			if (m_form == null || m_form.IsDisposed)
			{
				m_form = new FormCheckedList();
				m_form._List.ItemCheck += Event_List_ItemCheck;
				Fill();
			}
			m_form.Dock(settings);
			if (!m_form.Visible) m_form.Show(m_owner);
		}

		public void Hide()
		{
			if (m_form != null && !m_form.IsDisposed) m_form.Hide();
		}

		private void Fill()
		{
			if (m_form == null || m_form.IsDisposed) return;
			m_filling = true;
			CheckedListBox list = m_form._List;
			list.BeginUpdate();
			list.Items.Clear();
			foreach (T row in m_rows) list.Items.Add(row, row.Checked);
			list.EndUpdate();
			m_filling = false;
		}

		private void Event_List_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (m_filling) return;
			T row = m_rows[e.Index];
			if (!row.Enabled)
			{
				e.NewValue = e.CurrentValue;
				return;
			}
			row.Checked = e.NewValue == CheckState.Checked;
			if (RowCheckedChanged != null) RowCheckedChanged(this, new CheckedRowEventArgs(row));
		}
	}
}
