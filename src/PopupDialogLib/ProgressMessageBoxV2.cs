/*
 * Builds a fixed, topmost layout of caption, message, progress bar and button row in its
 * constructor. The static Show displays it without blocking and hands it back, so the caller can
 * feed progress through Update from any thread until a button or the caller closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;

namespace PopupDialogLib
{
	/// <summary>
	/// A non-modal message box with a progress bar. Its buttons raise ButtonClicked (the cancel
	/// button as ControlButton.Button1, OK as ControlButton.OK); the box closes unless a handler
	/// sets Handled.
	/// </summary>
	public class ProgressMessageBoxV2 : PShadowForm
	{
		private readonly PTransLabel m_lblCaption = new PTransLabel();
		private readonly PTransLabel m_lblText = new PTransLabel();
		private readonly ProgressBar m_progress = new ProgressBar();
		private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel();

		public event EventHandler<ControlButtonClickedEventArgs> ButtonClicked;

		public ProgressMessageBoxV2(IMsg text, MsgF caption, MessageBoxButtons buttons)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 200);
			TopMost = true;
			m_lblCaption.Text = caption == null ? string.Empty : caption.ToString();
			m_lblCaption.Font = new Font(Font, FontStyle.Bold);
			m_lblCaption.SetBounds(12, 10, 436, 24);
			m_lblText.Text = text == null ? string.Empty : text.ToString();
			m_lblText.SetBounds(12, 40, 436, 60);
			m_progress.SetBounds(12, 105, 436, 22);
			m_buttons.FlowDirection = FlowDirection.RightToLeft;
			m_buttons.SetBounds(12, 140, 436, 50);
			// Buttons flow right to left, so Cancel, added first, sits at the right edge and OK
			// sits to its left. Only these two kinds of button are ever added.
			if (buttons == MessageBoxButtons.OKCancel || buttons == MessageBoxButtons.RetryCancel || buttons == MessageBoxButtons.YesNoCancel)
				AddButton("Cancel", ControlButton.Button1);
			if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel)
				AddButton("OK", ControlButton.OK);
			Controls.AddRange(new Control[] { m_lblCaption, m_lblText, m_progress, m_buttons });
		}

		private void AddButton(string text, ControlButton button)
		{
			Button btn = new Button { Text = text, Size = new Size(100, 40) };
			// Each button's handler captures its own ControlButton value, and the box closes after
			// the handlers run unless one of them set Handled.
			btn.Click += delegate
			{
				ControlButtonClickedEventArgs e = new ControlButtonClickedEventArgs(button);
				if (ButtonClicked != null) ButtonClicked(this, e);
				if (!e.Handled) Close();
			};
			m_buttons.Controls.Add(btn);
		}

		public static ProgressMessageBoxV2 Show(IWin32Window owner, IMsg text, MsgF caption, MessageBoxButtons buttons)
		{
			ProgressMessageBoxV2 box = new ProgressMessageBoxV2(text, caption, buttons);
			// The call returns at once without blocking the owner, and the caller keeps the box to
			// update it and close it.
			box.Show(owner);
			return box;
		}

		/// <summary>Shows count of total done (from any thread).</summary>
		public void Update(int count, int total)
		{
			// Calls that arrive after the box was closed and disposed are dropped.
			if (IsDisposed) return;
			if (InvokeRequired)
			{
				// From another thread the call is posted to the UI thread and returns without
				// waiting.
				BeginInvoke((Action<int, int>)Update, count, total);
				return;
			}
			// Maximum is set first and kept at least 1, then Value is clamped into 0..Maximum,
			// since ProgressBar throws for a Value outside its range. For example, Update(150,
			// 100) shows 100 of 100, and Update(3, 0) shows a full bar of 1.
			m_progress.Maximum = Math.Max(total, 1);
			m_progress.Value = Math.Max(0, Math.Min(count, m_progress.Maximum));
		}
	}
}
