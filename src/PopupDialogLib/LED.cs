/*
 * Owner-drawn lamp control that paints a themed on or off image chosen by its colour, and can add
 * a selection ring. Setting IsOn or LedColor always repaints, while IsSelected and
 * LayoutVisibility repaint only when the value actually changes. A lamp counts as lit only when it
 * is both on and enabled, so disabling it shows the off image. In PlaceHolder layout only the
 * painted background is drawn, which leaves an empty slot.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using IntellispecResources;

using PopupDialogLib.Properties;

using IntellispecResources.Themes;

namespace PopupDialogLib
	{
	public class LED : Control
		{
		/// <summary>
		/// Red, Green and Yellow have fixed values, and the later members take 3, 4 and 5 in order.
		/// </summary>
		public enum LEDColor
			{
			Red = 0,
			Green = 1,
			Yellow = 2,
			    // Names the callers use.
			    Blinking,
			    LowIsOnLED,
			    Orange,

			}

		private LayoutVisibility m_layoutVisibility = LayoutVisibility.Normal;

		private readonly BackgroundPainter m_painter;

		private bool _IsOn;
		public bool IsOn
			{
			get { return _IsOn; }
			set
				{
				_IsOn = value;
				Invalidate();
				}
			}

		private bool _IsSelected;
		public bool IsSelected
			{
			get { return _IsSelected; }
			set
				{
				var revalidate = this.IsSelected != value;
				this._IsSelected = value;
				if(revalidate)
					{
					Invalidate();
					}
				}
			}

		private LEDColor _LedColor;
		public LEDColor LedColor
			{
			get { return _LedColor; }
			set
				{
				_LedColor = value;
				Invalidate();
				}
			}

		[DefaultValue(LayoutVisibility.Normal)]
		public LayoutVisibility LayoutVisibility
			{
			get { return this.m_layoutVisibility; }
			set
				{
				bool revalidate = this.LayoutVisibility != value;
				this.m_layoutVisibility = value;

				if(revalidate)
					{
					this.OnLayoutVisibilityChanged();
					}
				}
			}

		private bool disposed = false;

		public LED()
			{
			m_painter = new BackgroundPainter(this);

			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			_LedColor = LEDColor.Green;

			Width = 65;
			Height = 65;
			}

		private PoolIcon GetIcon()
			{
			// Being lit needs both IsOn and Enabled; for example, IsOn true on a disabled Green
			// lamp gives GreenOff.
			bool on = _IsOn && Enabled;

			switch(_LedColor)
				{
				case LEDColor.Green:
					return on ? PoolIcon.GreenOn : PoolIcon.GreenOff;
				case LEDColor.Yellow:
				case LEDColor.Orange:  // a raised alarm (the lamps have no orange of their own)
					return on ? PoolIcon.YellowOn : PoolIcon.YellowOff;
				case LEDColor.Red:
					return on ? PoolIcon.RedOn : PoolIcon.RedOff;
				// Blinking and LowIsOnLED both land here and get the unknown icon.
				default:
					return PoolIcon._unknownIcon;
				}
			}

		protected override void OnPaint(PaintEventArgs e)
			{
			// The background is painted here because OnPaintBackground does nothing. It runs
			// before the PlaceHolder check so that a placeholder still shows its background.
			this.m_painter.Paint(e.Graphics, null);

			if(this.LayoutVisibility == LayoutVisibility.PlaceHolder)
				{
				return;
				}

			Image image = ThemesManagerV2.Instance().GetImage(this.GetIcon());
			e.Graphics.DrawImage(image, this.LampBounds);

			if(this.IsSelected)
				{
				using(Pen blackPen = new Pen(Color.Black, 2))
				using(Pen whitePen = new Pen(Color.White, 2))
					{
					// The ring is sized from the red_on_64 resource image, not from the control.
					// It is a black circle with a white circle inset 2 pixels on each side.
					var size = Properties.Resources.red_on_64.Size;
					e.Graphics.DrawArc(blackPen, 0, 0, size.Width, size.Height, 0, 360);
					e.Graphics.DrawArc(whitePen, 2, 2, size.Width - 4, size.Height - 4, 0, 360);
					}
				}
			}

		/// <summary>Where the lamp is drawn: the whole control (LEDV2 writes its text beside it).</summary>
		protected virtual Rectangle LampBounds
			{
			get { return new Rectangle(Point.Empty, this.Size); }
			}

		private void OnLayoutVisibilityChanged()
			{
			// Invalidate queues the repaint and Update forces it at once, after Enabled has been
			// adjusted, so the new look reflects the new enabled state.
			this.Invalidate();

			// Normal leaves Enabled as it is. Any other mode sets Enabled true only for
			// NormalEnabled, so PlaceHolder disables the lamp.
			if(this.LayoutVisibility != LayoutVisibility.Normal)
				{
				this.Enabled = this.LayoutVisibility == LayoutVisibility.NormalEnabled;
				}
			this.Update();
			}

		protected override void OnPaintBackground(PaintEventArgs pevent)
			{
			// don't draw the background (helps reduce flicker)
			return;
			}

		protected override void Dispose(bool disposing)
			{
			// The flag ensures that repeated Dispose calls release the painter only once.
			if(!this.disposed)
				{
				if(disposing)
					{
					if(this.m_painter != null)
						{
						this.m_painter.Dispose();
						}
					}
				this.disposed = true;
				}
			base.Dispose(disposing);
			}
		}
	}
