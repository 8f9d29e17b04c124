/*
 * Keeps a list of flat buttons stacked top to bottom, each one row high and as wide as the client
 * area inside the padding. ArrangeButtons lays them out and colors the selected one whenever the
 * count, the selection or the size changes, unless a BeginUpdate is open. A click selects its
 * button and raises SelectionChanged according to NotifyMode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class ucVerticalPunchPanel : UserControl
	{
		public enum NotifyModeT
		{
			NotifyOnSelectionChange,
			Release
		}

		// A column of buttons, one selected at a time; each button carries a text and a tag.
		private readonly System.Collections.Generic.List<Button> m_buttons = new System.Collections.Generic.List<Button>();
		private int m_selectedIndex = -1;
		private int m_updates;

		public NotifyModeT NotifyMode { get; set; }
		public GroupSizing _GroupSizing { get; set; }
		public Size _MinButtonSize { get; set; }
		public Size _MaxButtonSize { get; set; }
		public string DesignTestText { get; set; }
		public bool _UserPaint { get; set; }
		/// <summary>Raised when the user picks a button: on a new selection only, or (Release) on every pick.</summary>
		public event EventHandler SelectionChanged;

		public int NumberOfSelections
		{
			get { return m_buttons.Count; }
			set
			{
				// Growing adds buttons at the end, and shrinking disposes the last ones.
				// SelectedIndex is left as it was, and SelectedTag returns null while it points
				// past the end.
				while (m_buttons.Count < value)
				{
					Button button = new Button();
					button.FlatStyle = FlatStyle.Flat;
					button.Click += Event_Button_Click;
					m_buttons.Add(button);
					Controls.Add(button);
				}
				while (m_buttons.Count > value)
				{
					Button button = m_buttons[m_buttons.Count - 1];
					m_buttons.RemoveAt(m_buttons.Count - 1);
					Controls.Remove(button);
					button.Dispose();
				}
				ArrangeButtons();
			}
		}

		public int SelectedIndex
		{
			get { return m_selectedIndex; }
			set { m_selectedIndex = value; ArrangeButtons(); }
		}

		public object SelectedTag
		{
			get { return ((m_selectedIndex >= 0) && (m_selectedIndex < m_buttons.Count)) ? m_buttons[m_selectedIndex].Tag : null; }
		}

		public void UpdateButton(int index, string text, object tag)
		{
			// Sets text and tag only, without touching layout or colors; index must name an
			// existing button.
			m_buttons[index].Text = text;
			m_buttons[index].Tag = tag;
		}

		/// <summary>The index of the button whose tag equals tag, or -1.</summary>
		public int FindIndexWithTag(object tag)
		{
			return m_buttons.FindIndex(button => Equals(button.Tag, tag));
		}

		public void BeginUpdate()
		{
			// Calls nest: layout resumes only once every BeginUpdate has its EndUpdate.
			m_updates++;
			SuspendLayout();
		}

		public void EndUpdate()
		{
			m_updates--;
			ResumeLayout();
			ArrangeButtons();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ArrangeButtons();
		}

		private void ArrangeButtons()
		{
			if (m_updates > 0) return;
			// Rows are _MinButtonSize.Height high, or 47 when that is unset. For example, with a
			// top padding of 5 the third button starts at 5 + 2 * 47 = 99.
			int height = (_MinButtonSize.Height > 0) ? _MinButtonSize.Height : 47;
			for (int i = 0; i < m_buttons.Count; i++)
			{
				m_buttons[i].Bounds = new Rectangle(Padding.Left, Padding.Top + i * height, ClientSize.Width - Padding.Horizontal, height);
				m_buttons[i].BackColor = (i == m_selectedIndex) ? SystemColors.Highlight : SystemColors.Control;
				m_buttons[i].ForeColor = (i == m_selectedIndex) ? SystemColors.HighlightText : SystemColors.ControlText;
			}
		}

		private void Event_Button_Click(object sender, EventArgs e)
		{
			int index = m_buttons.IndexOf((Button)sender);
			// Computed before SelectedIndex is set, since setting it overwrites m_selectedIndex.
			bool changed = (index != m_selectedIndex);
			SelectedIndex = index;
			if ((changed || (NotifyMode == NotifyModeT.Release)) && (SelectionChanged != null))
				SelectionChanged(this, EventArgs.Empty);
		}
	}
}
