using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// A popup list of check boxes shown beside a rectangle of its owner (Settings.RectangleToDockTo,
	/// in screen coordinates): to its right, or to its left when there is no room.
	/// </summary>
	public class FormCheckedList : PShadowForm
	{
		public class Settings
		{
			/// <summary>The screen rectangle the list is shown beside.</summary>
			public Rectangle RectangleToDockTo;
			public string Title;
		}

		private readonly PTransLabel m_lblTitle = new PTransLabel();
		private readonly CheckedListBox m_list = new CheckedListBox();

		public FormCheckedList()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(300, 400);
			m_lblTitle.Dock = DockStyle.Top;
			m_lblTitle.Height = 40;
			m_list.Dock = DockStyle.Fill;
			m_list.CheckOnClick = true;
			Controls.Add(m_list);
			Controls.Add(m_lblTitle);
		}

		public CheckedListBox _List
		{
			get { return m_list; }
		}

		/// <summary>Places the list beside the rectangle of the settings.</summary>
		public void Dock(Settings settings)
		{
			m_lblTitle.Text = settings.Title ?? string.Empty;
			Rectangle r = settings.RectangleToDockTo;
			Rectangle screen = Screen.FromRectangle(r).WorkingArea;
			int x = r.Right + Width <= screen.Right ? r.Right : Math.Max(screen.Left, r.Left - Width);
			int y = Math.Max(screen.Top, Math.Min(r.Top, screen.Bottom - Height));
			Location = new Point(x, y);
		}

		/// <summary>
		/// Keeps a list of rows in a FormCheckedList docked beside its owner's button (Show(settings)),
		/// shows it again where it was last docked (Show()), and tells of each row checked.
		/// </summary>
		public class Manager : CheckedListManager<CheckedRow>
		{
			private Settings m_lastSettings;

			public Manager(IWin32Window owner, Control dockTo)
				: base(owner)
			{
			}

			/// <summary>The rows shown (their Checked and ItemA properties are the check and the text).</summary>
			public void ChangeList<T>(System.Collections.Generic.List<T> rows, string checkedProperty, string specialProperty, string textProperty) where T : CheckedRow
			{
				ChangeList(rows.ConvertAll(row => (CheckedRow)row));
			}

			public new void Show(Settings settings)
			{
				m_lastSettings = settings;
				base.Show(settings);
			}

			public void Show()
			{
				if (m_lastSettings != null) base.Show(m_lastSettings);
			}

			public void Refresh()
			{
				NotifyDataValuesChanged();
			}

			public void EnableDisplayedList(bool enable)
			{
				if (GetControl() != null && !GetControl().IsDisposed) GetControl()._List.Enabled = enable;
			}
		}
	}
}
