using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using Selmerix.Localization;

namespace PopupDialogLib
{
	/// <summary>
	/// Shows a table message in a scrolling box, laid out and painted by the table's Formatter at
	/// the control's width. Changes between BeginUpdate and EndUpdate are shown once, at EndUpdate.
	/// </summary>
	public class ucTableText : UserControl
	{
		private IMsg m_msg;
		private TableMsg.Formatter m_formatter;   // the shown message's table; null for none
		private int m_measuredWidth = -1;          // the width the table was last measured at
		private int m_updateLevel;

		public event EventHandler<NavigationLinkEventArgs> NavigationLinkClicked;

		public ucTableText()
		{
			AutoScroll = true;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public int ThumbLength { get; set; }
		public BackgroundStyle _BackgroundStyle { get; set; }
		public SuspendedCreationMode _CreateSuspended { get; set; }
		public ShowMode _ShowBorder { get; set; }
		public ShowMode _ShowTestText { get; set; }

		public bool _CreateSuspended_EndUpdatePending
		{
			get { return m_updateLevel > 0; }
		}

		public int _HScrollPosition
		{
			get { return -AutoScrollPosition.X; }
			set { AutoScrollPosition = new Point(value, -AutoScrollPosition.Y); }
		}

		public int _VScrollPosition
		{
			get { return -AutoScrollPosition.Y; }
			set { AutoScrollPosition = new Point(-AutoScrollPosition.X, value); }
		}

		public void SetMsg(IMsg msg)
		{
			m_msg = msg;
			if (m_updateLevel == 0)
				ShowMsg();
		}

		public void BeginUpdate()
		{
			m_updateLevel++;
		}

		public void EndUpdate()
		{
			if (m_updateLevel > 0 && --m_updateLevel == 0)
				ShowMsg();
		}

		/// <summary>Where the link is shown, in client coordinates (the whole text here).</summary>
		public Rectangle GetLinkBounds(LinkToken link)
		{
			return ClientRectangle;
		}

		private void ShowMsg()
		{
			m_formatter = null;
			if (m_msg != null)
			{
				TableMsg table = m_msg as TableMsg ?? TableMsg.CreateFrom(m_msg);
				table.Complete();
				m_formatter = new TableMsg.Formatter(table);
				m_formatter.TranslateTable();
			}
			// The new table is measured at its paint; till then the scroll range stays, so a scroll
			// position set right after SetMsg holds.
			m_measuredWidth = -1;
			if (m_formatter == null)
				AutoScrollMinSize = Size.Empty;
			Invalidate();
		}

		/// <summary>The table is measured at the width it is painted at, and scrolls when larger.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_formatter == null)
				return;
			if (m_measuredWidth != ClientSize.Width)
			{
				m_measuredWidth = ClientSize.Width;
				m_formatter.MeasureTable(e.Graphics, Font, LayoutHelper.WordWrap, m_measuredWidth);
				AutoScrollMinSize = m_formatter.Size;
			}
			m_formatter.PaintTable(AutoScrollPosition, e.Graphics, Font, TableMsg.Formatter.PaintWhat.Text, ForeColor);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_measuredWidth = -1;
		}
	}
}
