/*
 * Hosts a border panel and a picture box whose window handles are handed out so other code can
 * draw the thumbnail, and with more than one sensor draws a row of sensor tabs below it and a
 * cycle tab above it. ControlSize lays out both children for one of three sizes; the Small size
 * draws and hit-tests no tabs. A left press marks a tab as pressed and draws it at once; the
 * release, on mouse up or on leaving the control, makes it the active tab and raises
 * DisplaySelectionChange. While the cycle tab is active, ShowCycledSensorTab picks which sensor
 * tab is lit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.GUI;
using Misc.Exceptions;
using WelsaRia;

namespace OverviewControlsLib
{
	/// <summary>
	/// A control which displays a thumbnail image of whatever is
	/// put into its handle (as retrieved by ThumbnailImageHandle).
	/// Also paints "tabs" which the user can press to select
	/// and switch between thumbnails.
	/// </summary>
	public class SystemImageControl : TransPanel
	{
		public enum ControlSizes
		{
			Small,
			Medium,
			Large
		}

		private int _NumberOfSensors;
		private PaintlessPanel _ThumbnailBorder;
		private PaintlessPictureBox _ThumbnailImage;
		private ControlSizes _ControlSize;
		/// <summary>
		/// _ActiveTab is the selected sensor index or CycleMode, _PressedTab the tab held down or
		/// -1 for none, and _ActiveCycleTab the sensor lit while cycling.
		/// </summary>
		private int _ActiveTab;
		private int _PressedTab;
		private int _ActiveCycleTab;

		/// <summary>
		/// Tab number of the cycle tab; it cannot clash with a sensor index while there are fewer
		/// than 100 sensors.
		/// </summary>
		public const int CycleMode = 99;

		private EventHandler _DisplaySelectionChange = null;

		public ControlSizes ControlSize
		{
			get
			{
				return _ControlSize;
			}
			// The border's bottom edge (27 + 237 = 264 for Large, 14 + 121 = 135 for Medium) is
			// where the sensor tab row begins in hit tests and painting. Values outside the enum
			// get the Medium layout.
			set
			{
				_ControlSize = value;
				switch (value)
				{
					case ControlSizes.Large:
						this.Size = new Size(315, 292);
						_ThumbnailBorder.BackgroundImage = OverviewBitmaps.ImageBackdrop_LG;
						_ThumbnailBorder.Location = new Point(0, 27);
						_ThumbnailBorder.Size = new Size(315, 237);
						_ThumbnailImage.Location = new Point(7, 6);
						_ThumbnailImage.Size = new Size(300, 225);
						break;

					default:
					case ControlSizes.Medium:
						this.Size = new Size(158, 149);
						_ThumbnailBorder.BackgroundImage = OverviewBitmaps.ImageBackdrop_MD;
						_ThumbnailBorder.Location = new Point(0, 14);
						_ThumbnailBorder.Size = new Size(158, 121);
						_ThumbnailImage.Location = new Point(5, 5);
						_ThumbnailImage.Size = new Size(148, 111);
						break;

					case ControlSizes.Small:
						this.Size = new Size(146, 112);
						_ThumbnailBorder.BackgroundImage = OverviewBitmaps.ImageBackdrop_SM;
						_ThumbnailBorder.Location = new Point(0, 0);
						_ThumbnailBorder.Size = new Size(146, 112);
						_ThumbnailImage.Location = new Point(5, 5);
						_ThumbnailImage.Size = new Size(136, 102);
						break;
				}
			}
		}

		/// <summary>
		/// The child panels must exist before ControlSize is set, since its setter positions them.
		/// </summary>
		public SystemImageControl()
		{
			_NumberOfSensors = 1;
			_ActiveTab = 0;
			_PressedTab = -1;

			_ThumbnailBorder = new PaintlessPanel();
			_ThumbnailBorder.Visible = true;
			this.Controls.Add(_ThumbnailBorder);

			_ThumbnailImage = new PaintlessPictureBox();
			_ThumbnailImage.Visible = true;
			_ThumbnailBorder.Controls.Add(_ThumbnailImage);

			this.ControlSize = ControlSizes.Large;
		}

		public int NumberOfSensors
		{
			get
			{
				return _NumberOfSensors;
			}
			set
			{
				_NumberOfSensors = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Setting the selection neither repaints nor raises DisplaySelectionChange; the tabs show
		/// it at the next paint.
		/// </summary>
		public int DisplaySelection
		{
			get
			{
				return _ActiveTab;
			}
			set
			{
				_ActiveTab = value;
			}
		}

		/// <summary>
		/// The lit tab shows only while _ActiveTab is CycleMode; the tabs are redrawn immediately.
		/// </summary>
		public void ShowCycledSensorTab(int SensorIndex)
		{
			_ActiveCycleTab = SensorIndex;
			Graphics g = this.CreateGraphics();
			PaintSensorTabs(g);
			g.Dispose();
		}

		/// <summary>
		/// The window handle of the control
		/// that shows the thumbnail image
		/// </summary>
		public IntPtr ThumbnailImageHandle
		{
			get
			{
				return this._ThumbnailImage.Handle;
			}
		}

		public IntPtr ThumbnailBorderHandle
		{
			get
			{
				return this._ThumbnailBorder.Handle;
			}
		}
		/// <summary>
		/// Occurs when user switches displayed result.
		/// </summary>
		public event EventHandler DisplaySelectionChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_DisplaySelectionChange += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_DisplaySelectionChange -= value;
			}
		}

		/// <summary>
		/// Medium sensor tabs are 45 pixels apart from x 5, or 23 with four or more sensors, so
		/// with three sensors x 100 gives (100 - 5) / 45 = 2; Large uses 91 or 45 from x 10. An
		/// index at or past NumberOfSensors is ignored. A Medium cycle press also resets the cycled
		/// tab to 0; Large does not.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (_NumberOfSensors > 1)
				{
					switch (_ControlSize)
					{
						case ControlSizes.Small:
							break;

						case ControlSizes.Medium:
							if ((e.Y < 14) && (e.X > 118) && (e.X < 153))
							{
								_PressedTab = CycleMode;
								_ActiveCycleTab = 0;
								PaintCycleTab(this.CreateGraphics());
							}
							else if ((e.Y > 135) && (e.X > 5))
							{
								int tab;

								if (_NumberOfSensors < 4)
									tab = (e.X - 5) / 45;
								else
									tab = (e.X - 5) / 23;

								if (tab < _NumberOfSensors)
								{
									_PressedTab = tab;
									PaintSensorTabs(this.CreateGraphics());
								}
							}
							break;

						case ControlSizes.Large:
						default:
							if ((e.Y < 28) && (e.X > 236) && (e.X < 305))
							{
								_PressedTab = CycleMode;
								PaintCycleTab(this.CreateGraphics());
							}
							else if ((e.Y > 264) && (e.X > 10))
							{
								int tab;

								if (_NumberOfSensors < 4)
									tab = (e.X - 10) / 91;
								else
									tab = (e.X - 10) / 45;

								if (tab < _NumberOfSensors)
								{
									_PressedTab = tab;
									PaintSensorTabs(this.CreateGraphics());
								}
							}
							break;
					}
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					ReleaseTab();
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
				ReleaseTab();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex))
					throw;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			// PointInTab repeats the OnMouseDown hit test, so the two must change together for the
			// cursor to match what reacts to a press.
			if (this.PointInTab(e.Location))
				this.Cursor = PCursors.Clickable();
			else
				this.Cursor = PCursors.Default();
		}

		/// <summary>
		/// With a single sensor no tabs are drawn.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (_NumberOfSensors > 1)
			{
				Graphics g = e.Graphics;
				
				PaintCycleTab(g);
				PaintSensorTabs(g);
			}
		}

		/// <summary>
		/// The pressed image takes priority over the lit one, which takes priority over the normal
		/// one.
		/// </summary>
		private void PaintCycleTab(Graphics graphics)
		{
			switch (_ControlSize)
			{
				case ControlSizes.Medium:
					if (_PressedTab == CycleMode)
						graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_pressed, 118, 0);
					else if (_ActiveTab == CycleMode)
						graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD_lit, 118, 0);
					else
						graphics.DrawImage(OverviewBitmaps.ImageCycleTab_MD, 118, 0);
					break;

				case ControlSizes.Large:
				default:
					if (_PressedTab == CycleMode)
						graphics.DrawImage(OverviewBitmaps.ImageCycleTab_LG_pressed, 236, 0);
					else if (_ActiveTab == CycleMode)
						graphics.DrawImage(OverviewBitmaps.ImageCycleTab_LG_lit, 236, 0);
					else
						graphics.DrawImage(OverviewBitmaps.ImageCycleTab_LG, 236, 0);
					break;

				case ControlSizes.Small:
					break;
			}
		}

		/// <summary>
		/// Switches to narrower images and spacing at four or more sensors; a tab is lit when it is
		/// active or, in cycle mode, the cycled one.
		/// </summary>
		private void PaintSensorTabs(Graphics graphics)
		{
			switch (_ControlSize)
			{
				case ControlSizes.Medium:
					for (int i = 0; i < _NumberOfSensors; i++)
					{
						if (_NumberOfSensors < 4)
						{
							if (i == _PressedTab)
								graphics.DrawImage(OverviewBitmaps.ImageTab_MD_pressed, 5 + i * 45, 135);
							else if (i == _ActiveTab || (_ActiveTab == CycleMode && i == _ActiveCycleTab))
								graphics.DrawImage(OverviewBitmaps.ImageTab_MD_lit, 5 + i * 45, 135);
							else
								graphics.DrawImage(OverviewBitmaps.ImageTab_MD, 5 + i * 45, 135);
						}
						else
						{
							if (i == _PressedTab)
								graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_pressed, 5 + i * 23, 135);
							else if (i == _ActiveTab || (_ActiveTab == CycleMode && i == _ActiveCycleTab))
								graphics.DrawImage(OverviewBitmaps.ImageTab_MD2_lit, 5 + i * 23, 135);
							else
								graphics.DrawImage(OverviewBitmaps.ImageTab_MD2, 5 + i * 23, 135);
						}
					}
					break;

				case ControlSizes.Large:
				default:
					for (int i = 0; i < _NumberOfSensors; i++)
					{
						if (_NumberOfSensors < 4)
						{
							if (i == _PressedTab)
								graphics.DrawImage(OverviewBitmaps.ImageTab_LG_pressed, 10 + i * 91, 264);
							else if (i == _ActiveTab || (_ActiveTab == CycleMode && i == _ActiveCycleTab))
								graphics.DrawImage(OverviewBitmaps.ImageTab_LG_lit, 10 + i * 91, 264);
							else
								graphics.DrawImage(OverviewBitmaps.ImageTab_LG, 10 + i * 91, 264);
						}
						else
						{
							if (i == _PressedTab)
								graphics.DrawImage(OverviewBitmaps.ImageTab_LG2_pressed, 10 + i * 45, 264);
							else if (i == _ActiveTab || (_ActiveTab == CycleMode && i == _ActiveCycleTab))
								graphics.DrawImage(OverviewBitmaps.ImageTab_LG2_lit, 10 + i * 45, 264);
							else
								graphics.DrawImage(OverviewBitmaps.ImageTab_LG2, 10 + i * 45, 264);
						}
					}
					break;

				case ControlSizes.Small:
					break;
			}
		}

		/// <summary>
		/// The pressed tab becomes active only if DisplaySelectionChange has a handler and it
		/// differs from the active tab; otherwise the selection stays. Either way the pressed state
		/// is cleared and the tabs redrawn.
		/// </summary>
		private void ReleaseTab()
		{
			if (_PressedTab != -1)
			{
				if (_ActiveTab != _PressedTab)
				{
					if (_DisplaySelectionChange != null)
					{
						_ActiveTab = _PressedTab;
						_DisplaySelectionChange(this, new EventArgs());
					}
				}

				_PressedTab = -1;
				Graphics g = this.CreateGraphics();
				PaintCycleTab(g);
				PaintSensorTabs(g);
			}
		}

		/// <summary>
		/// Returns false with one sensor or at Small size.
		/// </summary>
		private bool PointInTab(Point pt)
		{
			if (_NumberOfSensors > 1)
			{
				switch (_ControlSize)
				{
					case ControlSizes.Small:
						break;
					case ControlSizes.Medium:
						if ((pt.Y < 14) && (pt.X > 118) && (pt.X < 153))
						{
							return true;
						}
						else if ((pt.Y > 135) && (pt.X > 5))
						{
							int tab;

							if (_NumberOfSensors < 4)
								tab = (pt.X - 5) / 45;
							else
								tab = (pt.X - 5) / 23;

							if (tab < _NumberOfSensors)
							{
								return true;
							}
						}
						break;
					case ControlSizes.Large:
					default:
						if ((pt.Y < 28) && (pt.X > 236) && (pt.X < 305))
						{
							return true;
						}
						else if ((pt.Y > 264) && (pt.X > 10))
						{
							int tab;

							if (_NumberOfSensors < 4)
								tab = (pt.X - 10) / 91;
							else
								tab = (pt.X - 10) / 45;

							if (tab < _NumberOfSensors)
							{
								return true;
							}
						}
						break;
				}
			}

			return false;
		}
	}
}
