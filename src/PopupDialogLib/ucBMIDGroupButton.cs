using System;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// A group button of the image sorter: a text button that also shows how many images the group
	/// holds. With _InteractiveDisabled it looks enabled but ignores presses.
	/// </summary>
	public class ucBMIDGroupButton : PTransTextButtonV2
	{
		private int m_imageCount;

		public bool _InteractiveDisabled { get; set; }

		public int _ImageCount
		{
			get { return m_imageCount; }
			set { m_imageCount = value; Invalidate(); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!_InteractiveDisabled)
				base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!_InteractiveDisabled)
				base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The count sits in the bottom right corner.
			TextRenderer.DrawText(e.Graphics, m_imageCount.ToString(), Font, ClientRectangle, ForeColor,
				TextFormatFlags.Right | TextFormatFlags.Bottom);
		}
	}
}
