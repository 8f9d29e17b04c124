using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GUIElementsLib;

namespace PopupDialogLib
{
	/// <summary>
	/// A rounded panel that groups controls over a vertical gradient of its BackGroundColor.
	/// RadioButtonsUpdated is raised when a check box or radio button inside it changes.
	/// </summary>
	public class PTransGroupBox : Panel
	{
		public enum BackColors
		{
			Aqua,
			BROWN,
			Black2,
			CHALK,
			ColorB,
			Dark,
			DarkGray,
			DarkGraySub,
			Default,
			Form,
			Gray3,
			Image,
			Light,
			LightBlue,
			LightGreen,
			NavyBlue,
			None,
			Normal,
			NotSet,
			OwnerDraw,
			Solid,
			Transparent,
			WINDOWS_BACK_COLOR,
			White,
			Yellow,
			blue_2
		}

		private BackColors m_backGroundColor = BackColors.LightGreen;

		public event EventHandler RadioButtonsUpdated;

		public PTransGroupBox()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint, true);
		}

		[DefaultValue(BackColors.LightGreen)]
		public BackColors BackGroundColor
		{
			get { return m_backGroundColor; }
			set { m_backGroundColor = value; Invalidate(true); }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is PCommonControls.PCheckBox)
				((PCommonControls.PCheckBox)e.Control).CheckedChanged += Event_CheckedChanged;
			else if (e.Control is RadioButton)
				((RadioButton)e.Control).CheckedChanged += Event_CheckedChanged;
			else if (e.Control is CheckBox)
				((CheckBox)e.Control).CheckedChanged += Event_CheckedChanged;
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (e.Control is PCommonControls.PCheckBox)
				((PCommonControls.PCheckBox)e.Control).CheckedChanged -= Event_CheckedChanged;
			else if (e.Control is RadioButton)
				((RadioButton)e.Control).CheckedChanged -= Event_CheckedChanged;
			else if (e.Control is CheckBox)
				((CheckBox)e.Control).CheckedChanged -= Event_CheckedChanged;
		}

		private void Event_CheckedChanged(object sender, EventArgs e)
		{
			if (RadioButtonsUpdated != null)
				RadioButtonsUpdated(sender, e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			if (Width > 0 && Height > 0)
				Region = new Region(RoundedRectangles.CreateBorder(ClientRectangle, 20));
			base.OnSizeChanged(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (Width <= 0 || Height <= 0)
				return;
			if (BackgroundImage != null || m_backGroundColor == BackColors.Image)
			{
				base.OnPaintBackground(e);
				return;
			}
			Color top, bottom;
			if (m_backGroundColor == BackColors.LightBlue)
			{
				top = ProjectColors.LightBlueBackFadeColor;
				bottom = ProjectColors.LightBlueBackColor;
			}
			else
			{
				top = ProjectColors.LightGreenBackFadeColor;
				bottom = ProjectColors.LightGreenBackColor;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, top, bottom, LinearGradientMode.Vertical))
				e.Graphics.FillRectangle(brush, ClientRectangle);
		}
	}
}
