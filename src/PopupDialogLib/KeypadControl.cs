/*
 * A touch number pad built from a static 4x4 key table, with each button's Tag holding its key. A
 * click goes through PressKey, which first turns Clear into Cancel when _ClearKeyIsCancel is set.
 * If TargetControl is set, PressKey then edits its text at the caret, and finally it raises
 * KeyPressed. SetClearOnNextKey arms a flag so that the next editing key empties the box first.
 * Cancel and Enter only reach the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// The on-screen number pad: digits, point, minus, Clear, Backspace, Cancel and Enter. A key
	/// edits the text of TargetControl at its caret (the first key after SetClearOnNextKey replaces
	/// the text) and is reported through KeyPressed.
	/// </summary>
	public class KeypadControl : UserControl
	{
		public enum KeypadLayout
		{
			integer,
			decimal1digit2,
			integerDecimalDigits5
		}

		private static readonly KeypadKey[,] s_layout = {
			{ KeypadKey.Digit7, KeypadKey.Digit8, KeypadKey.Digit9, KeypadKey.Clear },
			{ KeypadKey.Digit4, KeypadKey.Digit5, KeypadKey.Digit6, KeypadKey.Backspace },
			{ KeypadKey.Digit1, KeypadKey.Digit2, KeypadKey.Digit3, KeypadKey.Cancel },
			{ KeypadKey.Dash, KeypadKey.Digit0, KeypadKey.Point, KeypadKey.Enter } };

		private TextBox m_targetControl;
		private bool m_clearOnNextKey;

		public event EventHandler<KeypadKeyEventArgs> KeyPressed;

		public KeypadControl()
		{
			// Four 72-pixel cells per side plus a 10-pixel margin on each edge: 4*72+20 = 308
			// pixels square.
			Size = new Size(4 * 72 + 2 * 10, 4 * 72 + 2 * 10);
			for (int row = 0; row < 4; row++)
			{
				for (int col = 0; col < 4; col++)
				{
					KeypadKey key = s_layout[row, col];
					PTransTextButtonV2 btn = new PTransTextButtonV2();
					btn.AutoSize = false;
					btn.Text = KeyText(key);
					btn.Tag = key;
					// A 68-pixel button in a 72-pixel cell leaves a 4-pixel gap; row 1, column 2
					// lands at (154, 82).
					btn.Bounds = new Rectangle(10 + col * 72, 10 + row * 72, 68, 68);
					btn.Click += Event_Key_Click;
					Controls.Add(btn);
				}
			}
		}

		private static string KeyText(KeypadKey key)
		{
			switch (key)
			{
				case KeypadKey.Clear: return "C";
				case KeypadKey.Backspace: return "\u2190";
				case KeypadKey.Cancel: return "Esc";
				case KeypadKey.Enter: return "\u21B5";
				case KeypadKey.Dash: return "-";
				case KeypadKey.Point: return ".";
				// Relies on the digit keys following Digit0 in order, so Digit7 minus Digit0 gives
				// "7".
				default: return ((int)key - (int)KeypadKey.Digit0).ToString();
			}
		}

		public TextBox TargetControl
		{
			get { return m_targetControl; }
			set { m_targetControl = value; }
		}

		public PTransGroupBox.BackColors BackGroundColor { get; set; }
		public PTransGroupBox.BackColors _BackColor { get; set; }
		public KeypadLayout KeyLayout { get; set; }
		public BasicNumberStyle _NumberStyle { get; set; }
		public int _OffsetX { get; set; }
		public int _OffsetY { get; set; }

		/// <summary>Selecting the target selects all its text.</summary>
		public bool ClearSelected { get; set; }

		/// <summary>The Clear key is reported as Cancel.</summary>
		public bool _ClearKeyIsCancel { get; set; }

		/// <summary>The next key replaces the whole text.</summary>
		public void SetClearOnNextKey(bool clearOnNextKey)
		{
			m_clearOnNextKey = clearOnNextKey;
		}

		/// <summary>Presses a key as if it was touched.</summary>
		public void PressKey(KeypadKey key)
		{
			// The mapping comes before both the edit and the event, so the text is left alone and
			// listeners see Cancel.
			if (key == KeypadKey.Clear && _ClearKeyIsCancel)
				key = KeypadKey.Cancel;
			if (m_targetControl != null)
				EditText(key);
			if (KeyPressed != null)
				KeyPressed(this, new KeypadKeyEventArgs(key));
		}

		private void EditText(KeypadKey key)
		{
			TextBox box = m_targetControl;
			string insert = null;
			if (key >= KeypadKey.Digit0 && key <= KeypadKey.Digit9)
				insert = ((int)key - (int)KeypadKey.Digit0).ToString();
			else if (key == KeypadKey.Point)
				insert = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			else if (key == KeypadKey.Dash)
				insert = "-";
			// Clear ignores the selection and also disarms the clear-on-next-key flag.
			if (key == KeypadKey.Clear)
			{
				box.Text = string.Empty;
				m_clearOnNextKey = false;
				return;
			}
			// Cancel and Enter stop here without touching the text.
			if (insert == null && key != KeypadKey.Backspace)
				return;
			// Backspace honours the flag too, so right after arming it Backspace just empties the
			// box.
			if (m_clearOnNextKey)
			{
				box.Text = string.Empty;
				m_clearOnNextKey = false;
			}
			string text = box.Text;
			// Clamping keeps Substring in range. Example: "123" with the caret at 3 and Backspace
			// gives start 2 and end 3, leaving "12" with the caret at 2.
			int start = Math.Min(box.SelectionStart, text.Length);
			int end = Math.Min(start + box.SelectionLength, text.Length);
			if (insert == null)
			{
				// Backspace removes the selection, or the character before the caret.
				if (start == end && start > 0)
					start--;
				insert = string.Empty;
			}
			box.Text = text.Substring(0, start) + insert + text.Substring(end);
			box.Select(start + insert.Length, 0);
		}

		private void Event_Key_Click(object sender, EventArgs e)
		{
			PressKey((KeypadKey)((Control)sender).Tag);
		}
	}
}
