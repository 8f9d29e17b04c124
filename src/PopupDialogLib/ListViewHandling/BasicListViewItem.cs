/*
 * Concrete list item that maps its Bold, Enabled and ClickableDisabled state onto the item's font
 * and its per-state text and back colours, all read from a shared text appearance object. The
 * constructor is protected, so outside code creates items through the nested Factory, which hands
 * each item the factory's appearance. The nested Sorter orders items by text.
 */
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Style;
using Misc.Diagnostics;
using WelsaRia;

namespace PopupDialogLib.ListViewHandling
	{
	public class BasicListViewItem : ListViewItemBase
		{
		protected BasicListViewItem(string text, ListViewItemTextAppearanceBase lviTextAppearance)
			: base(text, lviTextAppearance)
			{
			}

		public override void UpdateAppearance()
			{
			// Fonts are read from the appearance on each call, so a font change on the owning
			// control takes effect at the next UpdateAppearance.
			if(this.Bold)
				{
				this.FormatStyle.Font = this._TextAppearance._FontBold;
				}
			else
				{
				this.FormatStyle.Font = this._TextAppearance._FontNormal;
				}

			// The clickable-disabled palette applies only when the item is both enabled and
			// flagged; a disabled item uses the normal palette even if flagged.
			bool clickDisabled = this.Enabled && this.ClickableDisabled;
			if(clickDisabled)
				{
				this.NormalStyle.TextColor = this._TextAppearance._TextColor_ClickableDisabled_Normal;
				this.SelectedStyle.TextColor = this._TextAppearance._TextColor_ClickableDisabled_Selected;
				this.DisabledStyle.TextColor = this._TextAppearance._TextColor_ClickableDisabled_Disabled;
				this.HoverStyle.TextColor = this._TextAppearance._TextColor_ClickableDisabled_Hover;
				this.FocusedStyle.TextColor = this._TextAppearance._TextColor_ClickableDisabled_Focused;

				this.NormalStyle.BackColor = this._TextAppearance._BackColor_ClickableDisabled_Normal;
				this.SelectedStyle.BackColor = this._TextAppearance._BackColor_ClickableDisabled_Selected;
				this.DisabledStyle.BackColor = this._TextAppearance._BackColor_ClickableDisabled_Disabled;
				this.HoverStyle.BackColor = this._TextAppearance._BackColor_ClickableDisabled_Hover;
				this.FocusedStyle.BackColor = this._TextAppearance._BackColor_ClickableDisabled_Focused;
				}
			else
				{
				// Both branches set all five states, so no colour from the other palette is left
				// behind when the flags change.
				this.NormalStyle.TextColor = this._TextAppearance._TextColor_Normal;
				this.SelectedStyle.TextColor = this._TextAppearance._TextColor_Selected;
				this.DisabledStyle.TextColor = this._TextAppearance._TextColor_Disabled;
				this.HoverStyle.TextColor = this._TextAppearance._TextColor_Hover;
				this.FocusedStyle.TextColor = this._TextAppearance._TextColor_Focused;

				this.NormalStyle.BackColor = this._TextAppearance._BackColor_Normal;
				this.SelectedStyle.BackColor = this._TextAppearance._BackColor_Selected;
				this.DisabledStyle.BackColor = this._TextAppearance._BackColor_Disabled;
				this.HoverStyle.BackColor = this._TextAppearance._BackColor_Hover;
				this.FocusedStyle.BackColor = this._TextAppearance._BackColor_Focused;
				}
			}

		public override string ToString()
			{
			return Text;
			}

		public class Factory : ListViewItemFactory
			{
			/// <summary>
			/// Every item from one factory shares the same appearance object, which the factory
			/// owns and disposes.
			/// </summary>
			public override ListViewItemBase NewItem(string text)
				{
				return new BasicListViewItem(text, this._TextAppearance);
				}

			public Factory(Control outer)
				: base(outer)
				{
				}
			}

		/// <summary>
		/// Inherits the text comparison from the generic sorter base.
		/// </summary>
		public class Sorter : ListViewItemSorterBase<BasicListViewItem>
			{
			}
		}
	}
