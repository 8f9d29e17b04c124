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
		/// Shows check boxes of a screen as a list beside the control it is attached to; each row
		/// checks its box and follows it. The master selector buttons are the ones that show it.
		/// </summary>
		public class Manager
		{
			private readonly Control m_attachTo;
			private readonly System.Collections.Generic.List<CheckBox> m_checkBoxes = new System.Collections.Generic.List<CheckBox>();
			private readonly System.Collections.Generic.List<Control> m_selectors = new System.Collections.Generic.List<Control>();
			private FormCheckedList m_form;
			private bool m_filling;

			public Manager(Control attachTo)
			{
				m_attachTo = attachTo;
			}

			public void AddCheckBox(CheckBox checkBox)
			{
				m_checkBoxes.Add(checkBox);
				checkBox.CheckedChanged += delegate { NotifyDataValuesChanged(); };
			}

			public void AddControlMasterSelectorButton(Control button)
			{
				m_selectors.Add(button);
			}

			public FormCheckedList GetControl()
			{
				return m_form;
			}

			public void Show()
			{
				if (m_form == null || m_form.IsDisposed)
				{
					m_form = new FormCheckedList();
					m_form._List.ItemCheck += delegate(object s, ItemCheckEventArgs e)
					{
						if (!m_filling) m_checkBoxes[e.Index].Checked = e.NewValue == CheckState.Checked;
					};
				}
				Refresh();
				m_form.Dock(new Settings { RectangleToDockTo = m_attachTo.RectangleToScreen(m_attachTo.ClientRectangle), Title = m_attachTo.Text });
				if (!m_form.Visible) m_form.Show(m_attachTo.FindForm());
			}

			public void Hide()
			{
				if (m_form != null && !m_form.IsDisposed) m_form.Hide();
			}

			public void EnableDisplayedList(bool enable)
			{
				if (m_form != null && !m_form.IsDisposed) m_form._List.Enabled = enable;
			}

			public void NotifyDataValuesChanged()
			{
				Refresh();
			}

			/// <summary>The list shows the boxes' texts and states again.</summary>
			public void Refresh()
			{
				if (m_form == null || m_form.IsDisposed) return;
				m_filling = true;
				m_form._List.Items.Clear();
				foreach (CheckBox box in m_checkBoxes) m_form._List.Items.Add(box.Text, box.Checked);
				m_filling = false;
			}
		}
	}
}
