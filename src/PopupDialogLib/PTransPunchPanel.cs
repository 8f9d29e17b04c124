/*
 * Panel that makes PTransTextButtonV2 buttons on demand, as soon as an index is used. Each button
 * is docked to the top at 60 px high. Buttons can be enabled and captioned by index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	public class PTransPunchPanel : Panel
	{
		public bool LayoutVertical { get; set; }
		public int NumberOfSelections { get; set; }
		public int SelectedIndex { get; set; }
		public event EventHandler SelectionChanged;
		private readonly System.Collections.Generic.List<PTransTextButtonV2> m_buttons = new System.Collections.Generic.List<PTransTextButtonV2>();

		private PTransTextButtonV2 GetButton(int index)
		{
			// Creates every missing button up to the index; asking for index 3 on an empty list
			// makes four. A negative index creates none and makes the list lookup throw.
			while (m_buttons.Count <= index)
			{
				PTransTextButtonV2 btn = new PTransTextButtonV2();
				btn.AutoSize = false;
				btn.Dock = DockStyle.Top;
				btn.Height = 60;
				m_buttons.Add(btn);
				Controls.Add(btn);
				// Moving the button to the front makes it dock after the earlier buttons, so each
				// new button sits below the previous ones.
				btn.BringToFront();
			}
			return m_buttons[index];
		}

		public void SetButtonEnabled(int index, bool enabled)
		{
			GetButton(index).Enabled = enabled;
		}
		public void SetButtonText(int index, string text)
		{
			GetButton(index).Text = text;
		}
	}
}
