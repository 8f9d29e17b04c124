using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>A page of ucTransTabControl; its Text is the caption of its tab button.</summary>
	[Designer(typeof(DesignUcTransTabPage))]
	public class ucTransTabPage : Panel, IBackground
	{
		private BackgroundMode m_backgroundMode = BackgroundMode.Transparent;

		public ucTransTabPage()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			m_painter = new BackgroundPainter(this);
		}

		private readonly BackgroundPainter m_painter;

		/// <summary>
		/// Transparent, over an IBackground parent the page is a copy of its background whatever its
		/// BackColor (the designers colour the pages only to tell them apart), and hands it on to the
		/// controls on it (IBackground).
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if ((m_backgroundMode == BackgroundMode.Transparent || m_backgroundMode == BackgroundMode.UseParentImage) && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		System.IntPtr IBackground.GetBackgroundBitmap()
		{
			return m_painter.GetHBackgroundBitmap();
		}

		/// <summary>The position of the page among the tabs.</summary>
		public int InternalPageIndex { get; set; }
		public bool UserPaint { get; set; }

		public BackgroundMode _BackgroundMode
		{
			get { return m_backgroundMode; }
			set
			{
				m_backgroundMode = value;
				if (value == BackgroundMode.Transparent || value == BackgroundMode.UseParentImage)
					BackColor = Color.Transparent;
			}
		}

		[Browsable(true)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				ucTransTabControl owner = Parent as ucTransTabControl;
				if (owner != null)
					owner.UpdateTabs();
			}
		}
	}
}
