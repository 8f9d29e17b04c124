using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUIElementsLib;

namespace PopupDialogLib
{
	/// <summary>
	/// The themed context menu: a ContextMenuStrip drawn by SelmerixLookRenderer. It can be built
	/// from a dictionary of item texts; each item carries its key in Tag.
	/// </summary>
	public class PPopupMenu : ContextMenuStrip
	{
		public enum Mode
		{
			Blue,
			FormContextMenu,
			IsDropDown,
			Normal,
			OuterItemSize,
			RTExternalOption,
			Scalar,
			classic,
			cursorCentric
		}

		private Mode m_mode;
		private readonly SelmerixLookRenderer m_renderer = new SelmerixLookRenderer();

		public PPopupMenu()
		{
			Renderer = m_renderer;
			Font = ProjectFonts.MenuItemFont;
		}

		public PPopupMenu(IContainer container)
			: this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>
		/// A menu of the texts of items, in key order; the item of checkedKey is checked, and the
		/// font has fontSize points (0 keeps the menu font).
		/// </summary>
		public PPopupMenu(Dictionary<int, string> items, Image image, int checkedKey, float fontSize)
			: this()
		{
			if (fontSize > 0)
				Font = new Font(Font.FontFamily, fontSize, Font.Style);
			List<int> keys = new List<int>(items.Keys);
			keys.Sort();
			foreach (int key in keys)
			{
				PToolStripMenuItem item = new PToolStripMenuItem();
				item.Text = items[key];
				item.Tag = key;
				item.Image = image;
				item.Checked = key == checkedKey;
				Items.Add(item);
			}
		}

		public Mode _Mode
		{
			get { return m_mode; }
			set
			{
				m_mode = value;
				m_renderer._Mode = value == Mode.IsDropDown
					? SelmerixLookRenderer.Mode.PopupMenuAsComboBoxDropDown
					: SelmerixLookRenderer.Mode.Default;
				Invalidate();
			}
		}
	}
}
