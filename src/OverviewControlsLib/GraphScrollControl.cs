/*
 * Draws a chart-scrolling control with two modes. While inactive it is a single pressable button
 * that raises ButtonPressed when clicked. After OpenScroll it becomes a horizontal bar with left
 * and right step buttons, a draggable slider and a cancel button at the right edge. Mouse handlers
 * turn clicks and drags into a new position, which ChangePosition clamps, draws at once and
 * announces with ScrollChart. Painting copies the control's area out of a shared background
 * bitmap, shifted by SetOffset, so the control blends with what lies behind it. Minimum, Maximum
 * and NumberOfPoints should be set before OpenScroll, which sizes the slider from them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OverviewControlsLib
{
	public class GraphScrollControl: Control
	{
		/// <summary>
		/// Side length in pixels of the arrow and cancel buttons. In the active layout the left
		/// arrow starts at x=50, the bar runs from x=50+36=86 for _BarWidth pixels, the right arrow
		/// ends 50 pixels from the right edge, and the cancel button starts 45 pixels from it.
		/// </summary>
		private const int _ButtonSize = 36;

		public event System.EventHandler ButtonPressed;
		public event System.EventHandler ScrollChart;

		private int _OffsetX;
		private int _OffsetY;
		/// <summary>
		/// Chooses where this control's area is read from in the shared background bitmap: its
		/// Location plus this offset. Nothing is repainted until the control has been painted once.
		/// </summary>
		public void SetOffset(int x, int y)
		{
			_OffsetX = x;
			_OffsetY = y;
			if (_IsPainted)
				Invalidate();
		}

		private bool _IsPressed;
		private bool _MouseIsDown;
		private bool _IsPainted;
		private bool _IsActive;
		private int _SliderWidth = 50;
		private int _BarWidth = 1000;

		private int _Minimum;
		private int _Maximum;
		private int _NumberOfPoints;
		private int _Value;
		private bool _IsLeftButton;
		private bool _IsRightButton;
		private bool _IsTracking;
		private int _StartX;
		private int _StartValue;
		private int _Increment;
		private IntPtr _hBackgroundBitmap = IntPtr.Zero;
		/// <summary>
		/// Holds the background plus the empty slider bar, rebuilt on each active paint;
		/// PaintSliderButton copies from it to erase the slider's old position.
		/// </summary>
		private System.Drawing.Bitmap _BackgroundBitmap = null;

		public GraphScrollControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Opaque, true);
			_OffsetX = 0;
			_OffsetY = 0;
			_IsPressed = false;
			_MouseIsDown = false;
			Width = 64;
			Height = 64;
			_IsPainted = false;
			
			_IsActive = false;
			_Minimum = 0;
			_Maximum = 100;
			_NumberOfPoints = 13;
			_Value = 0;
			_IsLeftButton = false;
			_IsRightButton = false;
			_IsTracking = false;
			_StartX = 0;
			_StartValue = 0;
			_Increment = 1;
		}
		/// <summary>
		/// The managed bitmap is released only when disposing is true, while the GDI handle is
		/// deleted on both paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (_BackgroundBitmap != null)
				{
					_BackgroundBitmap.Dispose();
					_BackgroundBitmap = null;
				}
			if (_hBackgroundBitmap != IntPtr.Zero)
			{
				Misc.GUI.GDI.DeleteObject(_hBackgroundBitmap);
				_hBackgroundBitmap = IntPtr.Zero;
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// The getter ignores any assigned cursor and returns the clickable cursor in both modes.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return Misc.GUI.PCursors.Clickable();
			}
		}

		public bool IsActive
		{
			get
			{
				return _IsActive;
			}
		}
		public int Minimum
		{
			set
			{
				_Minimum = value;
			}
		}
		public int Maximum
		{
			set
			{
				_Maximum = value;
			}
		}
		public int NumberOfPoints
		{
			set
			{
				_NumberOfPoints = value;
			}
		}
		/// <summary>
		/// Setting Position only stores the value, with no clamping, painting or ScrollChart event;
		/// OpenScroll overwrites it.
		/// </summary>
		public int Position
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}
		/// <summary>
		/// Lays out the bar for the current Width and puts the slider at its right end. With Width
		/// 1000, Minimum 0, Maximum 100 and NumberOfPoints 13, the bar is 1000-100-72 = 828 pixels,
		/// the slider 828*13/100 = 107 pixels after integer division, and the position 87. A zero
		/// range divides by 30 instead, avoiding division by zero.
		/// </summary>
		public void OpenScroll()
		{
			int xMax = _Maximum - _Minimum;
			if (xMax == 0)
				xMax = 30;
			_IsActive = true;
			_BarWidth = this.Width - 100 - _ButtonSize * 2;
			_SliderWidth = _BarWidth * _NumberOfPoints / xMax;
			_Value = _Maximum - _NumberOfPoints;
			this.Invalidate();
		}

		public void CloseScroll()
		{
			_IsActive = false;
			this.Invalidate();
		}
		/// <summary>
		/// Hit-tests a left click against the active layout. The cancel zone is tested first
		/// because any x in it also passes the right-arrow test. A click left of x=50 only clears
		/// the arrow and drag flags.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				if (_IsActive)
				{
					if (e.Button == MouseButtons.Left)
					{
						if (e.X > this.Width - 45)
						{
							_IsPressed = true;
							this.Invalidate();
							_MouseIsDown = true;
						}
						else if (e.X < 50 + _ButtonSize)
						{
							if (e.X >= 50)
							{
								_IsRightButton = false;
								_IsLeftButton = true;
								_IsTracking = false;
								RepaintButtons();
								ChangePosition(_Value - _Increment);
							}
							else
							{
								_IsRightButton = false;
								_IsLeftButton = false;
								_IsTracking = false;
							}
						}
						else if (e.X > this.Width - 50 - _ButtonSize)
						{
							_IsRightButton = true;
							_IsLeftButton = false;
							_IsTracking = false;
							RepaintButtons();
							ChangePosition(_Value + _Increment);
						}
						else
						{
							
							_IsRightButton = false;
							_IsLeftButton = false;

							// A bar click outside the slider jumps straight to the clicked value;
							// with the 828-pixel bar and range 100, x=500 gives 100*(500-86)/828 =
							// 50. A click on the slider, whose left pixel is xCur, starts a drag
							// from the stored start point instead.
							int xMax = _Maximum - _Minimum;
							int xVal = _Minimum + (_Maximum - _Minimum) * (e.X - 50 - _ButtonSize) / _BarWidth;
							int xCur = 50 + _ButtonSize + (xMax == 0 ? 0 : _BarWidth * (_Value - _Minimum) / xMax);
							if (e.X < xCur)
							{
								_IsTracking = false;
								ChangePosition(xVal);
							}
							else if (e.X > xCur + _SliderWidth)
							{
								_IsTracking = false;
								ChangePosition(xVal);
							}
							else
							{
								_IsTracking = true;
								_StartX = e.X;
								_StartValue = _Value;
							}
						}
					}
				}
				else
				{
					if (e.Button == MouseButtons.Left)
					{
						// _MouseIsDown records that the press began on this control, which
						// OnMouseLeave checks before treating a leave as a click.
						_IsPressed = true;
						this.Invalidate();
						_MouseIsDown = true;
					}
				}
			}
			catch (Exception ex)
			{
				// The handler's result decides whether the exception is rethrown.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}
		/// <summary>
		/// In active mode a release raises ButtonPressed only if the cancel zone was pressed, and
		/// it ends any arrow press or drag. In inactive mode it completes the button click.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					if (_IsActive)
					{
						if (_IsPressed)
						{
							if (!(ButtonPressed == null))
								ButtonPressed(this, new EventArgs());
						}
						_IsRightButton = false;
						_IsLeftButton = false;
						_IsPressed = false;
						_IsTracking = false;
						RepaintButtons();
					}
					else if (_IsPressed)
					{
						_IsPressed = false;
						this.Invalidate();
						if (!(ButtonPressed == null))
							ButtonPressed(this, new EventArgs());
						_MouseIsDown = false;
					}
				}
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		/// <summary>
		/// Leaving the control while the inactive button is still held counts as a click and raises
		/// ButtonPressed.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			try
			{
				if (_IsActive)
				{
					_IsRightButton = false;
					_IsLeftButton = false;
					_IsTracking = false;
					RepaintButtons();
				}
				else
				{
					if (_IsPressed && _MouseIsDown)
					{
						_IsPressed = false;
						this.Invalidate();

						if (!(ButtonPressed == null))
							ButtonPressed(this, new EventArgs());
						_MouseIsDown = false;
					}
				}
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}
		private object lockThis = new object();
		/// <summary>
		/// While dragging, the slider's pixel at drag start plus the pointer's movement since then
		/// is converted back to a value. This keeps the slider under the pointer without adding up
		/// rounding from earlier moves.
		/// </summary>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				base.OnMouseMove(e);
				if (_IsTracking)
				{
					lock (lockThis)
					{
						int xMax = _Maximum - _Minimum;
						int xCur = 50 + _ButtonSize + (xMax == 0 ? 0 : _BarWidth * (_StartValue - _Minimum) / xMax);
						int delta = e.X - _StartX;
						int x = xCur + delta;
						
						ChangePosition(_Minimum + (_Maximum - _Minimum) * (x - 50 - _ButtonSize) / _BarWidth);
					}
				}
			}
			catch (Exception ex)
			{
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}
		/// <summary>
		/// Both branches copy the control's rectangle from the shared background bitmap so it looks
		/// transparent. Active mode also copies it into _BackgroundBitmap and draws the bar on both
		/// targets, but only after releasing the device contexts, since GDI+ drawing is blocked
		/// while an HDC is held. The slider is drawn at its current value, so PaintSliderButton
		/// erases nothing here.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			IntPtr hDC = e.Graphics.GetHdc();
			IntPtr hMemDC = Misc.GUI.GDI.CreateCompatibleDC(hDC);

			if (_IsActive)
			{

				if (_BackgroundBitmap != null)
					_BackgroundBitmap.Dispose();
				_BackgroundBitmap = new Bitmap(Width, Height);
				Graphics storingGraphics = Graphics.FromImage(_BackgroundBitmap);

				IntPtr mDC = storingGraphics.GetHdc();
				IntPtr hBmOld = ImageLib.Bitmaps.hUniversal_Background;
				IntPtr hPrevious = Misc.GUI.GDI.SelectObject(hMemDC, hBmOld);
				Misc.GUI.GDI.BitBlt(mDC, 0, 0, Width, Height, hMemDC, this.Location.X + _OffsetX, this.Location.Y + _OffsetY, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY);

				Misc.GUI.GDI.BitBlt(hDC, 0, 0, Width, Height, hMemDC, this.Location.X + _OffsetX, this.Location.Y + _OffsetY, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY);

				Misc.GUI.GDI.SelectObject(hMemDC, hPrevious);
				Misc.GUI.GDI.DeleteDC(hMemDC);

				storingGraphics.ReleaseHdc();
				e.Graphics.ReleaseHdc();
				storingGraphics.DrawImage(OverviewControlsLib.Properties.Resources.SliderBar, new Rectangle(50 + _ButtonSize, 12, _BarWidth, 11));
				storingGraphics.Dispose();
				e.Graphics.DrawImage(OverviewControlsLib.Properties.Resources.SliderBar, new Rectangle(50 + _ButtonSize, 12, _BarWidth, 11));

				if (_IsPressed)
					e.Graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("CancelPressed", OverviewControlsLib.Properties.Resources.CancelPressed), new Rectangle(this.Width - 45, 0, _ButtonSize, _ButtonSize));
				else
					e.Graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("Cancel", OverviewControlsLib.Properties.Resources.Cancel), new Rectangle(this.Width - 45, 0, _ButtonSize, _ButtonSize));

				PaintButtons(e.Graphics);
				PaintSliderButton(e.Graphics, _Value);
			}
			else
			{
				IntPtr hPrevious = Misc.GUI.GDI.SelectObject(hMemDC, ImageLib.Bitmaps.hUniversal_Background);
				Misc.GUI.GDI.BitBlt(hDC, 0, 0, Width, Height, hMemDC, this.Location.X + _OffsetX, this.Location.Y + _OffsetY, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY);
				Misc.GUI.GDI.SelectObject(hMemDC, hPrevious);
				Misc.GUI.GDI.DeleteDC(hMemDC);
				e.Graphics.ReleaseHdc();
				System.Drawing.Image im;
				if (_IsPressed)
					im = Misc.GUI.ThemesHelper.GetSixiImage("GraphScrollButton_pressed", OverviewControlsLib.Properties.Resources.GraphScrollButton_pressed);
				else
					im = Misc.GUI.ThemesHelper.GetSixiImage("GraphScrollButton", OverviewControlsLib.Properties.Resources.GraphScrollButton);
				// Under the Is6i theme the button image is stretched to the control's size;
				// otherwise it is drawn at its own size.
				if (Misc.GUI.ThemesHelper.Is6i)
				{
					using (Bitmap scaledIm = new Bitmap(im, new Size(Width, Height)))
						e.Graphics.DrawImage(scaledIm, 0, 0);
				}
				else
					e.Graphics.DrawImage(im, 0, 0);
			}
			// Lets SetOffset trigger repaints from now on.
			_IsPainted = true;
		}

		/// <summary>
		/// Left empty because OnPaint covers the whole client area from the background bitmap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		/// <summary>
		/// Moves the slider from _Value to NewValue and stores NewValue. If it moved farther than
		/// its own width, its whole old rectangle is restored from _BackgroundBitmap. Otherwise
		/// only the uncovered strip is restored: from x=200 to x=210 with width 107, that is 11
		/// pixels starting at x=200.
		/// </summary>
		private void PaintSliderButton(Graphics graphics, int NewValue)
		{
			int xMax = _Maximum - _Minimum;
			int xCur = 50 + _ButtonSize + (xMax == 0 ? 0 : _BarWidth * (_Value - _Minimum) / xMax);
			_Value = NewValue;
			int xNew = 50 + _ButtonSize + (xMax == 0 ? 0 : _BarWidth * (_Value - _Minimum) / xMax);
			if (xNew != xCur)
			{
				Rectangle r;
				if ((xNew < xCur - _SliderWidth) || ((xNew > xCur + _SliderWidth)))
					r = new Rectangle(xCur, 3, _SliderWidth, 30);
				else
				{
					if (xNew > xCur)
						r = new Rectangle(xCur, 3, xNew - xCur + 1, 30);
					else
						r = new Rectangle(xNew + _SliderWidth, 3, xCur - xNew + 1, 30);
				}
				if (_BackgroundBitmap != null)
					graphics.DrawImage(_BackgroundBitmap,
						r,
						r,
						GraphicsUnit.Pixel);
			}
			graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("SliderButton", OverviewControlsLib.Properties.Resources.SliderButton), new Rectangle(xNew, 3, _SliderWidth, 30));
		}

		/// <summary>
		/// Each arrow is drawn pressed while its flag is set, otherwise normal or gray depending on
		/// Enabled.
		/// </summary>
		private void PaintButtons(Graphics graphics)
		{

			if (_IsLeftButton)
				graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("SliderLeftButton_pressed", OverviewControlsLib.Properties.Resources.SliderLeftButton_pressed), new Rectangle(50, 0, _ButtonSize, _ButtonSize));
			else
				if (Enabled)
				graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("SliderLeftButton", OverviewControlsLib.Properties.Resources.SliderLeftButton), new Rectangle(50, 0, _ButtonSize, _ButtonSize));
			else
				graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("SliderLeftButton_gray", OverviewControlsLib.Properties.Resources.SliderLeftButton_gray), new Rectangle(50, 0, _ButtonSize, _ButtonSize));

			if (_IsRightButton)
				graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("SliderRightButton_pressed", OverviewControlsLib.Properties.Resources.SliderRightButton_pressed), new Rectangle(this.Width - 50 - _ButtonSize, 0, _ButtonSize, _ButtonSize));
			else
				if (Enabled)
				graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("SliderRightButton", OverviewControlsLib.Properties.Resources.SliderRightButton), new Rectangle(this.Width - 50 - _ButtonSize, 0, _ButtonSize, _ButtonSize));
			else
				graphics.DrawImage(Misc.GUI.ThemesHelper.GetSixiImage("SliderRightButton_gray", OverviewControlsLib.Properties.Resources.SliderRightButton_gray), new Rectangle(this.Width - 50 - _ButtonSize, 0, _ButtonSize, _ButtonSize));
		}

		/// <summary>
		/// Clamps the request to Minimum..Maximum-NumberOfPoints so the slider's window of points
		/// stays inside the range. It then paints the slider at once without waiting for a paint
		/// message and raises ScrollChart. A request equal to the current value does nothing.
		/// </summary>
		private void ChangePosition(int value)
		{
			if (value != _Value)
			{
				int newValue;
				if (value < _Minimum)
					newValue = _Minimum;
				else if (value > _Maximum - _NumberOfPoints)
					newValue = _Maximum - _NumberOfPoints;
				else
					newValue = value;
				using (Graphics graphics = CreateGraphics())
				{
					PaintSliderButton(graphics, newValue);
				}
				if (!(ScrollChart == null))
					ScrollChart(this, new EventArgs());
			}
		}
		/// <summary>
		/// Redraws only the arrow buttons immediately, after their pressed state changes.
		/// </summary>
		private void RepaintButtons()
		{
			using (Graphics graphics = CreateGraphics())
			{
				PaintButtons(graphics);
			}

		}
	}
}
