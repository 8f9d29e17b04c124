// Added: what a lane's statistics button shows (its defects of all parts, as a percentage) and its pressed
// state, as Lane_GUI's main window sets them up; no file of the first commit declares them.
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	public partial class ucStatisticsButton
	{
		private int m_defects;
		private int m_totalParts;
		private bool m_isPressed;

		public int _Defects { get { return m_defects; } set { m_defects = value; Invalidate(); } }
		public int _TotalParts { get { return m_totalParts; } set { m_totalParts = value; Invalidate(); } }
		public bool _IsPressed { get { return m_isPressed; } set { m_isPressed = value; Invalidate(); } }
		/// <summary>Whether the counts are written on the button.</summary>
		public bool _ShowLabels { get; set; } = true;
		/// <summary>When the button's outline is drawn.</summary>
		public ShowMode _ShowOutlines { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_isPressed || (_ShowOutlines == ShowMode.Always))
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, m_isPressed ? Border3DStyle.Sunken : Border3DStyle.Raised);
			if (!_ShowLabels) return;
			string text = (m_totalParts > 0)
				? string.Format("{0:0.0} %\n{1} / {2}", 100.0 * m_defects / m_totalParts, m_defects, m_totalParts)
				: "-";
			TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}
	}
}
