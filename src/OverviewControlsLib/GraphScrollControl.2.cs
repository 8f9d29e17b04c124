/*
 * Draws a chart scroll control that is either a single push button or, after OpenScroll, a
 * horizontal scroll bar with left and right step buttons, a draggable thumb and a cancel button at
 * the right edge. Both states copy their backdrop from the shared background bitmap at the
 * control's Location plus the offset from SetOffset, so the control matches the surface behind it.
 * The mouse handlers set pressed and tracking flags and move the position through ChangePosition,
 * which clamps it, redraws the thumb at once and raises ScrollChart. Releasing the push button, or
 * the cancel button in scroll mode, raises ButtonPressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Exceptions;
using WelsaRia;
using GUIElementsLib;

namespace OverviewControlsLib
{
	public class GraphScrollControl : Control
	{
		/// <summary>
		/// Width and height in pixels of the step and cancel buttons; the left step button starts
		/// 50 pixels in, so the bar begins at x 50 + 36 = 86.
		/// </summary>
		private const int _ButtonSize = 36;

		/// <summary>
		/// The offset is added to Location in OnPaint to pick the part of the shared background to
		/// copy. Invalidate is skipped until the first OnPaint has run.
		/// </summary>
		public void SetOffset(int x, int y)
		{
			_OffsetX = x;
			_OffsetY = y;

			if (_IsPainted)
			{
				this.Invalidate();
			}
		}

		private EventHandler _ButtonPressed = null;
		private EventHandler _ScrollChart = null;

		private int _OffsetX;
		private int _OffsetY;
		/// <summary>
		/// _IsPressed marks the push button, or the cancel button in scroll mode, as held down;
		/// _MouseIsDown records that the press started with a left mouse down.
		/// </summary>
		private bool _IsPressed;
		private bool _MouseIsDown;
		private bool _IsPainted;

		/// <summary>
		/// _Value is the position of the thumb's left edge within Minimum..Maximum, and
		/// _NumberOfPoints is the span the thumb covers.
		/// </summary>
		private bool _IsActive;
		private int _Minimum;
		private int _Maximum;
		private int _NumberOfPoints;
		private int _Value;

		/// <summary>
		/// Pixel sizes that OpenScroll recomputes from the control width; these starting values
		/// apply only before then.
		/// </summary>
		private int _SliderWidth = 50;
		private int _BarWidth = 1000;

		/// <summary>
		/// Flags for a held step button and for a thumb drag; _StartX and _StartValue hold the
		/// mouse X and the position when the drag began, and _Increment is the step size.
		/// </summary>
		private bool _IsLeftButton;
		private bool _IsRightButton;
		private bool _IsTracking;
		private int _StartX;
		private int _StartValue;
		private int _Increment;

		private object lockThis = new object();

		private IntPtr _hBackgroundBitmap;
		/// <summary>
		/// Copy of the backdrop plus slider bar, rebuilt on each scroll-mode paint;
		/// PaintSliderButton copies from it to erase where the thumb was.
		/// </summary>
		private Bitmap _BackgroundBitmap;

		public GraphScrollControl()
		{
			// OnPaint covers the whole area itself, so Opaque and the empty OnPaintBackground keep
			// the system from filling it first.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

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

			_hBackgroundBitmap = IntPtr.Zero;
			_BackgroundBitmap = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (_hBackgroundBitmap != IntPtr.Zero)
			{
				GDI.DeleteObject(_hBackgroundBitmap);
				_hBackgroundBitmap = IntPtr.Zero;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The getter always returns the clickable cursor, whatever was assigned.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				return PCursors.Clickable();
			}
		}

		public bool IsActive
		{
			get
			{
				return _IsActive;
			}
		}

		/// <summary>
		/// Minimum, Maximum and NumberOfPoints are only stored; bar and thumb sizes use them when
		/// OpenScroll runs, so set them before calling it.
		/// </summary>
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

		public int Position
		{
			get
			{
				return _Value;
			}
		}

		/// <summary>
		/// Places the thumb at the highest position. With Width 572, Minimum 0, Maximum 100 and 13
		/// points: bar width 572 - 172 = 400, thumb width 400 * 13 / 100 = 52, position 87, thumb
		/// at 86 + 400 * 87 / 100 = 434, ending at the bar's right end 486.
		/// </summary>
		public void OpenScroll()
		{
			_IsActive = true;

			_BarWidth = Width - (100 + _ButtonSize * 2);
			_SliderWidth = _BarWidth * _NumberOfPoints / (_Maximum - _Minimum);
			_Value = _Maximum - _NumberOfPoints;

			this.Invalidate();
		}

		/// <summary>
		/// Returns to the push-button look; the position is kept.
		/// </summary>
		public void CloseScroll()
		{
			_IsActive = false;
			this.Invalidate();
		}

		public event EventHandler ButtonPressed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_ButtonPressed += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_ButtonPressed -= value;
			}
		}

		public event EventHandler ScrollChart
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_ScrollChart += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_ScrollChart -= value;
			}
		}

		/// <summary>
		/// In scroll mode hits are tested in this order: cancel button (x beyond Width - 45), the
		/// area left of the bar where only x 50 to 85 is the left step button, the right step
		/// button, then the bar.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				if (_IsActive)
				{
					if (e.Button == MouseButtons.Left)
					{
						// Cancel button
						if (e.X > this.Width - (_ButtonSize + 9))
						{
							_IsPressed = true;
							this.Invalidate();
							_MouseIsDown = true;
						}
							// Left button
						else if (e.X < 50 + _ButtonSize)
						{
							if (e.X >= 50)
							{
								_IsRightButton = false;
								_IsLeftButton = true;
								_IsTracking = false;
								this.RepaintButtons();

								ChangePosition(_Value - _Increment);
							}
							else
							{
								_IsRightButton = false;
								_IsLeftButton = false;
								_IsTracking = false;
							}
						}
							// Right button
						else if (e.X > this.Width - (50 + _ButtonSize))
						{
							_IsRightButton = true;
							_IsLeftButton = false;
							_IsTracking = false;
							this.RepaintButtons();

							ChangePosition(_Value + _Increment);
						}
						else
						{
							_IsRightButton = false;
							_IsLeftButton = false;

							// Converts the click X to a position and finds the thumb's left edge;
							// a click beside the thumb jumps straight to the clicked position.
							// With Minimum 0, Maximum 100 and a 400-pixel bar, a click at x 286
							// gives 100 * 200 / 400 = 50.
							int Value = _Minimum + (_Maximum - _Minimum) * (e.X - (50 + _ButtonSize)) / _BarWidth;
							int SliderPos = 50 + _ButtonSize + _BarWidth * (_Value - _Minimum) / (_Maximum - _Minimum);

							// Left of slider
							if (e.X < SliderPos)
							{
								_IsTracking = false;
								ChangePosition(Value);
							}
								// Right of slider
							else if (e.X > SliderPos + _SliderWidth)
							{
								_IsTracking = false;
								ChangePosition(Value);
							}
								// On slider
							else
							{
								// A press on the thumb starts a drag that OnMouseMove follows
								// until release or leave.
								_IsTracking = true;
								_StartX = e.X;
								_StartValue = _Value;
							}
						}
					}
				}
				else
				{
					// In push-button mode a press only shows the pressed image; ButtonPressed
					// fires on release.
					if (e.Button == MouseButtons.Left)
					{
						_IsPressed = true;
						this.Invalidate();
						_MouseIsDown = true;
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is rethrown only when DefaultExceptionHandler.Handle returns true.
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					if (_IsActive)
					{
						// Releasing after a cancel press raises ButtonPressed; any release ends
						// stepping and dragging and redraws the step buttons unpressed.
						if (_IsPressed)
						{
							if (_ButtonPressed != null)
								_ButtonPressed(this, new EventArgs());
						}

						_IsRightButton = false;
						_IsLeftButton = false;
						_IsPressed = false;
						_IsTracking = false;

						this.RepaintButtons();
					}
					else
					{
						if (_IsPressed)
						{
							_IsPressed = false;
							this.Invalidate();
							if (_ButtonPressed != null)
								_ButtonPressed(this, new EventArgs());
							_MouseIsDown = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			try
			{
				if (_IsActive)
				{
					_IsRightButton = false;
					_IsLeftButton = false;
					_IsTracking = false;
					this.RepaintButtons();
				}
				else
				{
					// Leaving the control while the push button is held counts as a release and
					// raises ButtonPressed.
					if (_IsPressed && _MouseIsDown)
					{
						_IsPressed = false;
						this.Invalidate();
						if (_ButtonPressed != null)
							_ButtonPressed(this, new EventArgs());
						_MouseIsDown = false;
					}
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			try
			{
				base.OnMouseMove(e);

				if (_IsTracking)
				{
					lock (lockThis)
					{
						// Drags are measured from where they began: the start position's pixel
						// edge plus the mouse travel is converted back to a position. From
						// position 50 (x 286) a 40-pixel drag gives x 326 and position 100 * 240 /
						// 400 = 60.
						int oldSliderPosition = 50 + _ButtonSize + _BarWidth * (_StartValue - _Minimum) / (_Maximum - _Minimum);
						int dx = e.X - _StartX;
						int newSliderPosition = oldSliderPosition + dx;
						ChangePosition(_Minimum + (_Maximum - _Minimum) * (newSliderPosition - (50 + _ButtonSize)) / _BarWidth);
					}
				}
			}

			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The backdrop is copied with GDI through device contexts; all HDCs are released
			// before DrawImage, as a Graphics cannot draw while its HDC is held.
			IntPtr tempDC = e.Graphics.GetHdc();
			IntPtr hMemDC = GDI.CreateCompatibleDC(tempDC);

			if (_IsActive)
			{
				if (_BackgroundBitmap != null)
					_BackgroundBitmap.Dispose();

				// The backdrop goes both into the cache and onto the screen, and the slider bar is
				// drawn into both, so the cache holds exactly what lies under the thumb.
				_BackgroundBitmap = new Bitmap(this.Width, this.Height);
				Graphics bkgGraphics = Graphics.FromImage(_BackgroundBitmap);
				IntPtr bkgDC = bkgGraphics.GetHdc();

				IntPtr hBackgroundBitmap = ImageLib.Bitmaps.hUniversal_Background;
				IntPtr hOldBackgroundBitmap = GDI.SelectObject(hMemDC, hBackgroundBitmap);
				GDI.BitBlt(bkgDC, 0, 0, this.Width, this.Height, hMemDC, 
					this.Location.X + _OffsetX, this.Location.Y + _OffsetY, 
					GDI.TernaryRasterOperations.SRCCOPY);
				GDI.BitBlt(tempDC, 0, 0, this.Width, this.Height, hMemDC, 
					this.Location.X + _OffsetX, this.Location.Y + _OffsetY, 
					GDI.TernaryRasterOperations.SRCCOPY);

				GDI.SelectObject(hMemDC, hOldBackgroundBitmap);
				GDI.DeleteDC(hMemDC);

				bkgGraphics.ReleaseHdc();
				e.Graphics.ReleaseHdc();

				bkgGraphics.DrawImage(Properties.Resources.SliderBar, new Rectangle(50 + _ButtonSize, 12, _BarWidth, 11));
				bkgGraphics.Dispose();
				e.Graphics.DrawImage(Properties.Resources.SliderBar, new Rectangle(50 + _ButtonSize, 12, _BarWidth, 11));

				if (_IsPressed)
					e.Graphics.DrawImage(Properties.Resources.CancelPressed, new Rectangle(this.Width - (_ButtonSize + 9), 0, _ButtonSize, _ButtonSize));
				else
					e.Graphics.DrawImage(Properties.Resources.Cancel, new Rectangle(this.Width - (_ButtonSize + 9), 0, _ButtonSize, _ButtonSize));

				// The thumb is drawn last; passing _Value leaves the position unchanged, so
				// nothing is erased.
				PaintButtons(e.Graphics);
				PaintSliderButton(e.Graphics, _Value);
			}
			else
			{
				IntPtr hOldBackgroundBitmap = GDI.SelectObject(hMemDC, ImageLib.Bitmaps.hUniversal_Background);
				GDI.BitBlt(tempDC, 0, 0, this.Width, this.Height, hMemDC, 
					this.Location.X + _OffsetX, this.Location.Y + _OffsetY, 
					GDI.TernaryRasterOperations.SRCCOPY);
				GDI.SelectObject(hMemDC, hOldBackgroundBitmap);
				GDI.DeleteDC(hMemDC);
				e.Graphics.ReleaseHdc();

				if (_IsPressed)
					e.Graphics.DrawImage(Properties.Resources.GraphScrollButton_pressed, 0, 0);
				else
					e.Graphics.DrawImage(Properties.Resources.GraphScrollButton, 0, 0);
			}

			_IsPainted = true;
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Don't paint the background
		}

		/// <summary>
		/// Commits NewValue as the position, which ChangePosition relies on, and redraws the thumb,
		/// restoring only the uncovered strip from the cache. A move wider than the thumb restores
		/// the whole old thumb; moving right from x 286 to 296 restores x 286 with width 11; moving
		/// left restores from the new thumb's right edge.
		/// </summary>
		private void PaintSliderButton(Graphics graphics, int NewValue)
		{
			int OldSliderPosition = 50 + _ButtonSize + _BarWidth * (_Value - _Minimum) / (_Maximum - _Minimum);

			_Value = NewValue;

			int NewSliderPosition = 50 + _ButtonSize + _BarWidth * (_Value - _Minimum) / (_Maximum - _Minimum);

			if (NewSliderPosition != OldSliderPosition)
			{
				Rectangle r;

				if ((NewSliderPosition < OldSliderPosition - _SliderWidth) || (NewSliderPosition > OldSliderPosition + _SliderWidth))
					r = new Rectangle((int)OldSliderPosition, 3, _SliderWidth, 30);
				else
				{
					if (NewSliderPosition > OldSliderPosition)
						r = new Rectangle(OldSliderPosition, 3, NewSliderPosition - OldSliderPosition + 1, 30);
					else
						r = new Rectangle(NewSliderPosition + _SliderWidth, 3, OldSliderPosition - NewSliderPosition + 1, 30);
				}

				if (_BackgroundBitmap != null)
					graphics.DrawImage(_BackgroundBitmap, r, r, GraphicsUnit.Pixel);
			}

			graphics.DrawImage(Properties.Resources.SliderButton, 
				new Rectangle(NewSliderPosition, 3, _SliderWidth, 30));
		}

		private void PaintButtons(Graphics graphics)
		{
			if (_IsLeftButton)
				graphics.DrawImage(Properties.Resources.SliderLeftButton_pressed, 50, 0, _ButtonSize, _ButtonSize);
			else if (Enabled)
				graphics.DrawImage(Properties.Resources.SliderLeftButton, 50, 0, _ButtonSize, _ButtonSize);
			else
				graphics.DrawImage(Properties.Resources.SliderLeftButton_gray, 50, 0, _ButtonSize, _ButtonSize);

			if (_IsRightButton)
				graphics.DrawImage(Properties.Resources.SliderRightButton_pressed, this.Width - (50 + _ButtonSize), 0, _ButtonSize, _ButtonSize);
			else if (Enabled)
				graphics.DrawImage(Properties.Resources.SliderRightButton, this.Width - (50 + _ButtonSize), 0, _ButtonSize, _ButtonSize);
			else
				graphics.DrawImage(Properties.Resources.SliderRightButton_gray, this.Width - (50 + _ButtonSize), 0, _ButtonSize, _ButtonSize);
		}

		/// <summary>
		/// Clamps to Minimum..Maximum - NumberOfPoints (with 0, 100 and 13, a request of 95 becomes
		/// 87), paints at once and raises ScrollChart. The early exit compares the unclamped value,
		/// so stepping past either end still raises ScrollChart with the position unchanged.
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

				Graphics graphics = this.CreateGraphics();
				PaintSliderButton(graphics, newValue);
				graphics.Dispose();

				if (_ScrollChart != null)
					_ScrollChart(this, new EventArgs());
			}
		}

		/// <summary>
		/// Draws the step buttons outside the paint cycle so a press or release shows at once.
		/// </summary>
		private void RepaintButtons()
		{
			Graphics graphics = this.CreateGraphics();
			PaintButtons(graphics);
			graphics.Dispose();
		}
	}
}
