using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// A stack of panels of which one is shown at a time (the steps of a wizard): _Panels are its
	/// child controls in order, _SelectedPanel the index of the one shown.
	/// </summary>
	[Designer(typeof(DesignUcMultiPanel))]
	public class ucTransMultiPanel : UserControl, IBackground
	{
		private int m_selectedPanel = -1;
		private BackgroundMode m_backgroundMode = BackgroundMode.Transparent;

		public event EventHandler SelectedPanelChanged;

		public ucTransMultiPanel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
			m_painter = new BackgroundPainter(this);
		}

		private readonly BackgroundPainter m_painter;

		/// <summary>
		/// See-through over an IBackground parent, the control copies its background and hands it on
		/// to its panels (IBackground), as ucTransTabControl does.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		IntPtr IBackground.GetBackgroundBitmap()
		{
			return m_painter.GetHBackgroundBitmap();
		}

		[Browsable(false)]
		public Control.ControlCollection _Panels
		{
			get { return Controls; }
		}

		public int _SelectedPanel
		{
			get { return m_selectedPanel; }
			set
			{
				// A designer sets the index before it adds the panels; the one added at it shows then.
				if (value < -1)
					throw new ArgumentOutOfRangeException("value");
				bool changed = m_selectedPanel != value;
				m_selectedPanel = value;
				ShowSelected();
				if (changed && SelectedPanelChanged != null)
					SelectedPanelChanged(this, EventArgs.Empty);
			}
		}

		public Color _DefaultPanelColor { get; set; } = Color.Transparent;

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

		public TextRenderingHint _TextRenderingHint { get; set; }

		public bool _UserPaint { get; set; }

		public Panel GetSelectedPanel()
		{
			return m_selectedPanel >= 0 && m_selectedPanel < Controls.Count ? Controls[m_selectedPanel] as Panel : null;
		}

		public void SelectPanel(Control panel)
		{
			_SelectedPanel = Controls.IndexOf(panel);
		}

		/// <summary>Shows the panel of that name.</summary>
		public void SelectPanel(string name)
		{
			_SelectedPanel = Controls.IndexOfKey(name);
		}

		/// <summary>Shows the next panel, if there is one.</summary>
		public void SelectNextPanel()
		{
			if (m_selectedPanel + 1 < Controls.Count)
				_SelectedPanel = m_selectedPanel + 1;
		}

		private void ShowSelected()
		{
			for (int i = 0; i < Controls.Count; i++)
				Controls[i].Visible = i == m_selectedPanel;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (m_selectedPanel < 0)
				m_selectedPanel = 0;
			ShowSelected();
		}
	}
}
