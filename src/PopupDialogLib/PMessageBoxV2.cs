/*
 * Shows a message box with an optional sub caption and size limits, configured through Settings.
 * The static Show(Settings) builds a dialog, shows it through the base class and disposes it after
 * a modal run. The instance Show methods force non-modal display, so that dialog stays with the
 * caller. The other static overloads hand the call straight to PMessageBox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;
using Selmerix.Localization;

namespace PopupDialogLib
{
	/// <summary>
	/// The message box with a sub caption and size limits; shown modal through the static Show, or
	/// non-modal through an instance that the caller keeps and closes.
	/// </summary>
	public class PMessageBoxV2 : PMessageBoxDlg
	{
		public new class Settings : PMessageBox.Settings
		{
			public string _SubCaption;
			public int _MaximumWidth;
			public int _MaximumHeight;
			public Size _MinimumSize;

			/// <summary>
			/// This constructor leaves _SubCaption null and the text unchanged.
			/// </summary>
			public Settings(IMsg text, MsgF caption)
				: base(text, caption)
			{
			}

			public Settings(IMsg text, IMsg caption, IMsg subCaption)
				: base(text, caption)
			{
				if (subCaption != null)
				{
					_SubCaption = subCaption.MakeHumanReadableString(Msg.Mode.Translated);
					// The sub caption heads the message.
					_Text = _SubCaption + System.Environment.NewLine + System.Environment.NewLine + _Text;
				}
			}
		}

		private readonly Settings m_settings;

		public PMessageBoxV2(Settings settings)
		{
			m_settings = settings;
			// Zero limits keep the form's default sizes; a limit of zero in one dimension of
			// MaximumSize leaves that dimension unbounded.
			if (settings._MinimumSize != Size.Empty)
				MinimumSize = settings._MinimumSize;
			if (settings._MaximumWidth > 0 || settings._MaximumHeight > 0)
				MaximumSize = new Size(settings._MaximumWidth, settings._MaximumHeight);
		}

		/// <summary>Shows the box non-modal over the owner.</summary>
		public new void Show(IWin32Window owner)
		{
			// The shared settings object is changed here, so later uses of the same Settings are
			// non-modal too.
			m_settings._IsModal = false;
			m_settings._Owner = owner;
			base.Show(m_settings);
		}

		public new void Show()
		{
			m_settings._IsModal = false;
			base.Show(m_settings);
		}

		public static DialogResult Show(Settings settings)
		{
			PMessageBoxV2 dlg = new PMessageBoxV2(settings);
			DialogResult result = ((PMessageBoxDlg)dlg).Show((PMessageBox.Settings)settings);
			// A modal dialog is finished when Show returns and is disposed; a non-modal one is
			// still on screen, so it is left open.
			if (settings._IsModal)
				dlg.Dispose();
			return result;
		}

		public static DialogResult Show(IMsg text)
		{
			// These overloads go to PMessageBox and do not use the sub caption or size limits.
			return PMessageBox.Show(text);
		}

		public static DialogResult Show(IMsg text, MessageBoxIcon icon)
		{
			return PMessageBox.Show(text, icon);
		}

		public static DialogResult Show(IMsg text, MsgF caption)
		{
			return PMessageBox.Show(text, caption);
		}

		public static DialogResult Show(IMsg text, MsgF caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return PMessageBox.Show(text, caption, buttons, icon);
		}
	}
}
