/*
 * Table layout panel that starts transparent. When its BackColor is not fully opaque and its
 * parent implements IBackground, a BackgroundPainter paints the parent's background into it.
 * Otherwise the standard background is drawn. Through IBackground it hands its own background
 * bitmap on to the controls it holds. After the cells paint, it draws an optional border whose
 * visibility depends on ShowMode and on whether it is in design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Misc.GUI;

namespace PopupDialogLib
{
	/// <summary>
	/// A table layout that lets its parent show through (Transparent) or fills with its BackColor
	/// (Opaque), with an optional border. Over an IBackground parent it copies that background and
	/// hands it on to its cells (IBackground), as the first commit's PTransPanel does.
	/// </summary>
	public class PTransTableLayoutPanel : TableLayoutPanel, IBackground
	{
		private BackgroundMode m_backgroundMode = BackgroundMode.Transparent;
		private ShowMode m_showBorder = ShowMode.DontShow;
		private Color m_borderColor = Color.Empty;
		private float m_borderThickness = 1F;
		private readonly BackgroundPainter m_painter;

		public PTransTableLayoutPanel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
			m_painter = new BackgroundPainter(this);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Only an alpha below 255 together with an IBackground parent uses the painter; every
			// other case paints the standard background.
			if (BackColor.A < 255 && Parent is IBackground)
				m_painter.Paint(e.Graphics, null);
			else
				base.OnPaintBackground(e);
		}

		IntPtr IBackground.GetBackgroundBitmap()
		{
			return m_painter.GetHBackgroundBitmap();
		}

		[DefaultValue(BackgroundMode.Transparent)]
		public BackgroundMode _BackgroundMode
		{
			get { return m_backgroundMode; }
			set
			{
				m_backgroundMode = value;
				// Transparent and UseParentImage force a Transparent BackColor. Other modes
				// replace a Transparent colour with the parent's BackColor, or with
				// SystemColors.Control when there is no parent, and keep any other colour.
				if (value == BackgroundMode.Transparent || value == BackgroundMode.UseParentImage)
					BackColor = Color.Transparent;
				else if (BackColor == Color.Transparent)
					BackColor = Parent != null ? Parent.BackColor : SystemColors.Control;
				Invalidate();
			}
		}

		[DefaultValue(ShowMode.DontShow)]
		public ShowMode _ShowBorder
		{
			get { return m_showBorder; }
			set { m_showBorder = value; Invalidate(); }
		}

		public Color _BorderColor
		{
			get { return m_borderColor; }
			set { m_borderColor = value; Invalidate(); }
		}

		[DefaultValue(1F)]
		public float _BorderThickness
		{
			get { return m_borderThickness; }
			set { m_borderThickness = value; Invalidate(); }
		}

		private bool IsBorderShown
		{
			get
			{
				switch (m_showBorder)
				{
					case ShowMode.DontShow: return false;
					case ShowMode.DesignerOnly: return DesignMode;
					case ShowMode.RuntimeOnly: return !DesignMode;
					// Any other ShowMode value shows the border.
					default: return true;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (IsBorderShown)
			{
				// An empty border colour falls back to ForeColor.
				Color color = m_borderColor.IsEmpty ? ForeColor : m_borderColor;
				using (Pen pen = new Pen(color, m_borderThickness))
				{
					// The pen is centred on the path, so a half-thickness inset keeps the whole
					// stroke inside. Thickness 4 gives inset 2 and a rectangle Width - 4 wide.
					float inset = m_borderThickness / 2;
					e.Graphics.DrawRectangle(pen, inset, inset, Width - m_borderThickness, Height - m_borderThickness);
				}
			}
		}
	}
}
