using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;
using Selmerix.Localization;

namespace PopupDialogLib
{
	/// <summary>
	/// The message box of the screens: shows PMessageBoxDlg with a message, a caption, an icon and
	/// its buttons, and returns the button pressed.
	/// </summary>
	public static class PMessageBox
	{
		/// <summary>
		/// What PMessageBoxDlg.Show lays out: texts, buttons, icon, modality, fonts and position.
		/// </summary>
		public class Settings
		{
			public string _Text;
			public string _Caption;
			public MessageBoxButtons _Buttons = MessageBoxButtons.OK;
			public MessageBoxIcon _Icon = MessageBoxIcon.None;
			public MessageBoxDefaultButton _DefaultButton = MessageBoxDefaultButton.Button1;
			public bool _IsModal = true;
			public bool _NoButtons;
			public bool _CancelOnly;
			public IWin32Window _Owner;
			/// <summary>-1 centres the box on the screen; otherwise its top is this far down.</summary>
			public int _PreferredTopOffset = -1;
			public float _TitleFontSize = 15.75F;
			public float _MessageFontSize = 12F;

			/// <summary>A table message (TableMsg), which the box shows as a table.</summary>
			public TableMsg _Table;

			public Settings(IMsg text, IMsg caption)
				: this(text == null ? string.Empty : text.MakeHumanReadableString(Msg.Mode.Translated), caption == null ? string.Empty : caption.MakeHumanReadableString(Msg.Mode.Translated))
			{
				_Table = text as TableMsg;
			}

			public Settings(string text, string caption)
			{
				_Text = text ?? string.Empty;
				_Caption = caption ?? string.Empty;
			}
		}

		public static DialogResult Show(Settings settings)
		{
			PMessageBoxDlg dlg = new PMessageBoxDlg();
			DialogResult result = dlg.Show(settings);
			// A non-modal box stays open; its owner closes it.
			if (settings._IsModal)
				dlg.Dispose();
			return result;
		}

		public static DialogResult Show(IMsg text)
		{
			return Show(text, DefaultCaption(), MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static DialogResult Show(IMsg text, MessageBoxIcon icon)
		{
			return Show(text, DefaultCaption(), MessageBoxButtons.OK, icon);
		}

		public static DialogResult Show(IMsg text, MsgF caption)
		{
			return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static DialogResult Show(IMsg text, MsgF caption, MessageBoxIcon icon)
		{
			return Show(text, caption, MessageBoxButtons.OK, icon);
		}

		public static DialogResult Show(IMsg text, MsgF caption, MessageBoxButtons buttons)
		{
			return Show(text, caption, buttons, MessageBoxIcon.None);
		}

		public static DialogResult Show(IMsg text, MsgF caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(IMsg text, MsgF caption, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton)
		{
			Settings settings = new Settings(text, caption);
			settings._Buttons = buttons;
			settings._Icon = icon;
			settings._DefaultButton = defaultButton;
			return Show(settings);
		}

		/// <summary>Several messages, one after the other, in one box.</summary>
		public static DialogResult Show(System.Collections.Generic.List<LocalizableMsgList> texts, MsgF caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(new RecursiveMsgList().Add(texts.ToArray()), caption, buttons, icon);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			Settings settings = new Settings(text, caption);
			settings._Buttons = buttons;
			settings._Icon = icon;
			return Show(settings);
		}

		/// <summary>Asks whether the changes made are to be dropped: Yes or No.</summary>
		public static DialogResult DiscardChanges()
		{
			return Show(Msg.S("`Discard changes?"), Msg.F("`Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>Asks, on Cancel, whether the changes are to be saved: Yes, No or Cancel.</summary>
		public static DialogResult SaveChangesOnCancel()
		{
			return Show(Msg.S("`Save changes?"), Msg.F("`Confirm"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}

		/// <summary>Asks, on Undo all, whether every change is to be dropped: Yes or No.</summary>
		public static DialogResult DiscardChangesOnUndoAll()
		{
			return Show(Msg.S("`Discard all changes?"), Msg.F("`Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>Opens a box without buttons and returns it; the caller closes it.</summary>
		public static Form ShowNonModalMessage(IMsg text, MsgF caption, MessageBoxIcon icon)
		{
			return new PMessageBoxDlg().ShowNonModalMessage(text, caption, icon);
		}

		private static MsgF DefaultCaption()
		{
			return Msg.F(Str.Intellispec.Dflt);
		}
	}
}
