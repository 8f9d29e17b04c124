using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using Selmerix.Localization;

namespace PopupDialogLib
{
	/// <summary>
	/// Shows a table message (rows of text) in a scrolling box. Changes between BeginUpdate and
	/// EndUpdate are shown once, at EndUpdate.
	/// </summary>
	public class ucTableText : UserControl
	{
		private readonly RichTextBox m_text = new RichTextBox();
		private IMsg m_msg;
		private int m_updateLevel;

		public event EventHandler<NavigationLinkEventArgs> NavigationLinkClicked;

		public ucTableText()
		{
			m_text.ReadOnly = true;
			m_text.BorderStyle = BorderStyle.None;
			m_text.Dock = DockStyle.Fill;
			m_text.TabStop = false;
			Controls.Add(m_text);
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

		public int _HScrollPosition { get; set; }

		public int _VScrollPosition
		{
			get { return m_text.GetCharIndexFromPosition(Point.Empty); }
			set { m_text.Select(Math.Max(0, Math.Min(value, m_text.TextLength)), 0); m_text.ScrollToCaret(); }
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
			return m_text.Bounds;
		}

		private void ShowMsg()
		{
			m_text.Text = m_msg == null ? string.Empty : m_msg.ToString();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_text.Font = Font;
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			m_text.ForeColor = ForeColor;
		}
	}
}
