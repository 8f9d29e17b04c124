using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// The themed drop-down list: a list-only combo box that can size itself to its items
	/// (_AutoSizeMode) and fill itself from an enum's values.
	/// </summary>
	public class PTransComboBox : ComboBox
	{
		private ComboBoxSizeMode m_autoSizeMode = ComboBoxSizeMode.None;
		private ShowMode m_showText = ShowMode.DesignerAndRuntime;
		private LayoutVisibility m_layoutVisibility = LayoutVisibility.Show;

		public PTransComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>Raised as the list opens, before the user picks another item.</summary>
		public event EventHandler<Misc.Collections.SelectedIndexChangingEventArgs> SelectedIndexChanging;

		protected override void OnDropDown(EventArgs e)
		{
			SelectedIndexChanging?.Invoke(this, new Misc.Collections.SelectedIndexChangingEventArgs(SelectedIndex, SelectedIndex));
			base.OnDropDown(e);
		}

		[DefaultValue(ComboBoxSizeMode.None)]
		public ComboBoxSizeMode _AutoSizeMode
		{
			get { return m_autoSizeMode; }
			set { m_autoSizeMode = value; SizeToContent(value); }
		}

		public BackgroundMode _BackgroundMode { get; set; }

		public AutoSizeMode AutoSizeMode
		{
			get { return GetAutoSizeMode(); }
			set { SetAutoSizeMode(value); }
		}

		[DefaultValue(ShowMode.DesignerAndRuntime)]
		public ShowMode _ShowText
		{
			get { return m_showText; }
			set { m_showText = value; Invalidate(); }
		}

		/// <summary>Whether the control is shown; shown or hidden through Visible.</summary>
		public ShowMode _ShowControl
		{
			get { return Visible ? ShowMode.DesignerAndRuntime : ShowMode.DontShow; }
			set { Visible = value != ShowMode.DontShow; }
		}

		public LayoutVisibility _LayoutVisibility
		{
			get { return m_layoutVisibility; }
			set
			{
				m_layoutVisibility = value;
				Visible = value != LayoutVisibility.Hide && value != LayoutVisibility.Hidden &&
					value != LayoutVisibility.Invisible && value != LayoutVisibility.Collapsed;
			}
		}

		/// <summary>Fills the list with the values of the enum type and selects the first.</summary>
		public void SetFromEnum(Type enumType)
		{
			BeginUpdate();
			Items.Clear();
			foreach (object value in Enum.GetValues(enumType))
				Items.Add(value);
			EndUpdate();
			if (Items.Count > 0)
				SelectedIndex = 0;
			SizeToContent(m_autoSizeMode);
		}

		public void HideDropDown()
		{
			DroppedDown = false;
		}

		/// <summary>
		/// None leaves the width alone; SelectedItem fits the selected item; any other mode fits the
		/// widest item.
		/// </summary>
		public void SizeToContent(ComboBoxSizeMode mode)
		{
			if (mode == ComboBoxSizeMode.None || Items.Count == 0)
				return;
			int textWidth = 0;
			if (mode == ComboBoxSizeMode.SelectedItem)
			{
				if (SelectedItem != null)
					textWidth = TextRenderer.MeasureText(GetItemText(SelectedItem), Font).Width;
			}
			else
			{
				foreach (object item in Items)
					textWidth = Math.Max(textWidth, TextRenderer.MeasureText(GetItemText(item), Font).Width);
			}
			int width = textWidth + Padding.Horizontal + SystemInformation.VerticalScrollBarWidth + 8;
			if (MinimumSize.Width > 0)
				width = Math.Max(width, MinimumSize.Width);
			if (MaximumSize.Width > 0)
				width = Math.Min(width, MaximumSize.Width);
			Width = width;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (m_autoSizeMode == ComboBoxSizeMode.SelectedItem)
				SizeToContent(m_autoSizeMode);
		}
	}
}
