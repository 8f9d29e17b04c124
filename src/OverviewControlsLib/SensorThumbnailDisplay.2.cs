/*
 * Shows a strip of eight 160-pixel thumbnail slots, each framed in red with a time label, and an
 * optional gauge per slot in mass mode, plus a scroll bar with arrow buttons when there are more
 * images than slots. The mouse handlers turn clicks and drags into a clamped window position
 * through ChangePosition, which redraws only the slider and raises PositionChanged, while clicks
 * on a slot record its part ID and timestamp and raise ImageClick. Painting first copies a shared
 * background image at this control's location plus SetOffset into a cached bitmap and onto the
 * screen, then draws the bar, buttons, slider and slot frames on top. The cached bitmap is what
 * later erases slider trails and empty slots, so a full Repaint must happen before partial redraws
 * look right. A localized context menu opens a save dialog and passes the chosen path to
 * SaveDefectiveImages subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageLib;
using Screens;
using OverviewControlsLib.Properties;
using GUIElementsLib;
using Selmerix.Localization;
using Misc.GUI;
using Misc.Exceptions;
using PopupDialogLib;
using Misc.Text;
using Misc.Intellispec;
using System.Runtime.InteropServices;
using Misc.Diagnostics;
using PermissionsLib;
using Environment;



namespace OverviewControlsLib
{
	/// <summary>
	/// Summary description for SensorThumbnailDisplay.
	/// </summary>
	public class SensorThumbnailDisplay : Control
	{
		// Constants
		//
		public const int             MaxImages = 8;
		/// <summary>
		/// Both arrow buttons are this many pixels square; the bar starts at x = 36 and its width
		/// is Width - 72, leaving room for one button at each end.
		/// </summary>
		private const int            _ButtonSize = 36;

        /// <summary>
        /// Mirrors the C runtime struct tm, nine ints in order, so the pointer returned by
        /// _localtime64 can be read field by field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TM
        {
          public int tm_sec;
          public int tm_min;
          public int tm_hour;
          public int tm_mday;
          public int tm_mon;
          public int tm_year;
          public int tm_wday;
          public int tm_yday;
          public int tm_isdst;
        }


		// Delegates that must match members in associated parent window
		//
		public delegate void NotifySaveImages(int SensorID, string ImagePath, string RootFilename);
		/// <summary>
		/// Backing delegate for the SaveDefectiveImages event; it stays null until a parent
		/// subscribes, so callers check for null first.
		/// </summary>
		private NotifySaveImages            m_saveDefectiveImages;

		// Private Data
		//
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the localization keys and default texts added in SetText; the text updater reads
        /// from it.
        /// </summary>
        private readonly StrDict                m_text = new StrDict();
        private readonly StringToControlMapping m_stringToControls =
            new StringToControlMapping();
        private readonly LanguageListener       m_languageListener = new LanguageListener();
        /// <summary>
        /// Created in the constructor before SetText runs, because SetText registers its controls
        /// through this updater.
        /// </summary>
        private readonly DynamicControlTextUpdater m_dynamicControlTextUpdater;

		private PopupDialogLib.PPopupMenu	        m_cmsOptions;
        private ToolStripLabel                      m_cmOptionsTitle = new ToolStripLabel();

        private ToolStripSeparator                  m_cmOptionsSeparator = new ToolStripSeparator();
        private ToolStripMenuItem                   m_cmOptionsSaveImages = new ToolStripMenuItem();

		private int					_OffsetX;
		private int					_OffsetY;

		/// <summary>
		/// Index of the first image in the visible window of MaxImages; ChangePosition keeps it
		/// within 0 to _NumberOfImages - MaxImages, but the Position setter stores any value
		/// unchecked.
		/// </summary>
		private int					_Position;
		private bool				_IsLeftButton;
		private bool				_IsRightButton;
		/// <summary>
		/// True while the slider is being dragged; OnMouseMove moves the window only in this state.
		/// </summary>
		private bool				_IsTracking;
		/// <summary>
		/// Mouse X and window position captured when a drag starts, so every move is measured from
		/// the same anchor and rounding does not accumulate.
		/// </summary>
		private int					_StartX;
		private int					_StartPosition;
		private int					_NumberOfImages;
		private int					_BarWidth;
		/// <summary>
		/// Slider length proportional to the visible share: _BarWidth * MaxImages /
		/// _NumberOfImages, e.g. 1208 * 8 / 16 = 604 pixels for 16 images.
		/// </summary>
		private int					_SliderWidth=100;
		private int					_SelectedIndex;
		private int					_SelectedPartID;
		private long				_SelectedTimestamp;
		private int					m_SelectedSensor;
		private int[]				_ImagePartID;
		/// <summary>
		/// Per-slot timestamps; -1 marks a slot as empty, and PaintImageBackground frames only
		/// slots holding other values.
		/// </summary>
		private long[]				_ImageTimeStamp;
		private IntPtr				_hBackgroundBitmap;
		/// <summary>
		/// Whether the scroll bar was drawn by the last full paint; Repaint compares it with the
		/// current image count to force a full redraw when the bar must appear or vanish.
		/// </summary>
		private bool				_ScrollDisplayed;
		/// <summary>
		/// Cached copy of the background under this control, filled by Repaint and used to paint
		/// over old slider positions and empty slots.
		/// </summary>
		private Bitmap				_BackgroundBitmap;
		private bool				_IsPainted;

		private EventHandler		m_positionChanged;
		private EventHandler		m_imageClick;
		private EventHandler		m_imageRepaint;

		private MassPictureBox[]	massPics;
		private bool				_IsMass;

        /// <summary>
        /// C runtime conversion of a 64-bit time value into local calendar fields; it returns a
        /// pointer into runtime-owned storage, or null when the value cannot be converted.
        /// </summary>
        [DllImport("msvcrt.dll")]
        private static extern IntPtr _localtime64(IntPtr timer); 


		object lockThis = new object();


		// Constructor
		//
		public SensorThumbnailDisplay()
		{
			// The control paints everything itself without a background erase, which together with
			// the empty OnPaintBackground keeps the copied background from flickering.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

			_OffsetX = 0;
			_OffsetY = 0;
			_Position = 0;
			_IsLeftButton = false;
			_IsRightButton = false;
			_IsTracking = false;
			_StartX = 0;
			_StartPosition = 0;
			_NumberOfImages = 0;
			_SelectedIndex = 0;
			_SelectedTimestamp = -1;
			_SelectedPartID = -1;
			_hBackgroundBitmap = IntPtr.Zero;
			_IsPainted = false;
			_ScrollDisplayed = false;

			// Both slot arrays are fixed at MaxImages entries; the setters index them directly.
			_ImageTimeStamp = new long[MaxImages];
			_ImagePartID = new int[MaxImages];
			
			// Width 1280 fits exactly eight 160-pixel slots; the height is 164 on a 1080p monitor
			// and 166 otherwise.
			Size = new Size(1280, WindowSizes.Is1080pMonitor() ? 164 : 166);

			// Same formula as in UpdateContent and RepaintSlider: 1280 - 72 = 1208 pixels between
			// the two buttons.
			_BarWidth = Width - 72;

			Font = ProjectFonts.SelmerixDefaultFont10;

			_BackgroundBitmap = null;
			
			InitializeMassControls();

            CreateContextMenu();
            ContextMenuStrip = m_cmsOptions;

            m_dynamicControlTextUpdater = new DynamicControlTextUpdater(m_text, m_stringToControls);

            SetText();
            // The language listener calls ReSetText, which re-applies every registered text in the
            // newly selected language.
            m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
        }

        private void SetText()
        {
            // Clearing first allows this method to be called again without adding duplicate keys.
            m_text.Clear();

            m_text.Add("@Defect Image Options", "`Defect Image Options");
            m_text.Add("@Save Defect Images", "`Save Defect Images");

            RegisterControl("@Defect Image Options", m_cmOptionsTitle);
            RegisterControl("@Save Defect Images", m_cmOptionsSaveImages);

            ReSetText();
        }

        private void ReSetText()
        {
            // Controls must be updated on their owning thread, so a call from another thread
            // re-queues itself through BeginInvoke and returns.
            if (InvokeRequired)
            {
                BeginInvoke((Action)ReSetText);
                return;
            }

            m_dynamicControlTextUpdater.UpdateText();
            Invalidate();
        }

        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            ReSetText();
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return (m_text.GetText(sKeyFormat, args));
        }

        private void RegisterControl(string key, Control control, params Selmerix.Localization.ArgBase[] args)
        {
            m_dynamicControlTextUpdater.RegisterControl(key, control, args);
        }

        private void RegisterControl(string key, ToolStripItem control, params Selmerix.Localization.ArgBase[] args)
        {
            m_dynamicControlTextUpdater.RegisterControl(key, control, args);
        }

        private void CreateContextMenu()
        {
            // The container owns the popup menu, so disposing it in Dispose also releases the
            // menu.
            components = new System.ComponentModel.Container();

            m_cmsOptions = new PPopupMenu(components);
            ((PPopupMenu)m_cmsOptions)._Mode = PPopupMenu.Mode.RTExternalOption;

            ((ToolStrip)m_cmsOptions).Font =
                new System.Drawing.Font("Arial Unicode MS", 15.75F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));

            ((ToolStrip)m_cmsOptions).Name = "m_cmsOptions";
            ((ToolStripDropDownMenu)m_cmsOptions).ShowImageMargin = false;
            ((PPopupMenu)m_cmsOptions).Size = new Size(_ButtonSize, 4);

            m_cmOptionsTitle.Font = ProjectFonts.MenuTitleFont;
           
            m_cmOptionsSeparator.Name = "tsmSeparator";
            m_cmOptionsSeparator.Size = new System.Drawing.Size(198, 5);

            // Selecting this item opens the save dialog in Event_SaveImages; the IsMass setter
            // disables it in mass mode.
            m_cmOptionsSaveImages.Click += Event_SaveImages;

            ((ToolStripDropDownMenu)m_cmsOptions).ShowCheckMargin = false;
            ((ToolStrip)m_cmsOptions).Items.AddRange(new ToolStripItem[] {
				m_cmOptionsTitle,													
				m_cmOptionsSeparator,									
                m_cmOptionsSaveImages,
			});
        }


		// Event - Save Images
		//
		private void Event_SaveImages(object sender, System.EventArgs e)
		{
            try
            {
                string FilnameName = "";
                using (FormImageSave fMessage = new FormImageSave(
                    GetText("@Save Defect Images"), SelectedSensor, FilnameName, true))
                {

                    fMessage._SaveImage = true;
                    fMessage._SaveGraphics = false;

                    // The parent is notified only when the dialog ends with OK and someone has
                    // subscribed; cancelling does nothing.
                    if (fMessage.ShowDialog(this) == DialogResult.OK)
                    {
                        if (m_saveDefectiveImages != null)
                        {
                           m_saveDefectiveImages(SelectedSensor, fMessage._SavePath, fMessage._Filename);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions go to the shared handler, and they are rethrown only when it returns
                // true.
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
		}




		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				// A GDI handle is not freed by the garbage collector, so it is deleted explicitly
				// and reset to zero so it cannot be deleted twice.
				if (_hBackgroundBitmap != IntPtr.Zero)
				{
					GDI.DeleteObject(_hBackgroundBitmap);
					_hBackgroundBitmap = IntPtr.Zero;
				}
			}
			base.Dispose( disposing );
		}




		protected override void OnMouseDown(MouseEventArgs e)
		{
            try
            {
                base.OnMouseDown(e);

                if (e.Button == MouseButtons.Left)
                {
                    // Below y = 130 is the scroll bar row, where the buttons are drawn at y 130
                    // and the slider at y 133; above it are the thumbnail slots.
                    if (e.Y > 130)
                    {
                        // The bar exists only when there are more images than slots, so clicks in
                        // that row are ignored otherwise.
                        if (_NumberOfImages > MaxImages)
                        {
                            if (e.X < _ButtonSize)
                            {
                                _IsRightButton = false;
                                _IsLeftButton = true;
                                _IsTracking = false;

                                RepaintButtons();

                                ChangePosition(_Position - 1);
                            }
                            else if (e.X > (Width - _ButtonSize))
                            {
                                _IsRightButton = true;
                                _IsLeftButton = false;
                                _IsTracking = false;

                                RepaintButtons();

                                ChangePosition(_Position + 1);
                            }
                            else
                            {
                                _IsRightButton = false;
                                _IsLeftButton = false;

                                int Value;
                                int Start;

                                // Value maps the click to an image index along the bar; Start is
                                // the slider's left edge in pixels. With 16 images, a bar of 1208
                                // and Position 4, Start = 36 + 1208 * 4 / 16 = 338, and a click at
                                // X 100 gives Value = 64 * 16 / 1208 = 0.
                                Value = (e.X - _ButtonSize) * _NumberOfImages / _BarWidth;
                                Start = _ButtonSize + _BarWidth * _Position / _NumberOfImages;

                                // A click on the bar outside the slider jumps straight to that
                                // index, while a click on the slider starts a drag.
                                if (e.X < Start)
                                {
                                    _IsTracking = false;
                                    ChangePosition(Value);
                                }
                                else if (e.X > (Start + _SliderWidth))
                                {
                                    _IsTracking = false;
                                    ChangePosition(Value);
                                }
                                else
                                {
                                    _IsTracking = true;
                                    _StartX = e.X;
                                    _StartPosition = _Position;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Each slot is 160 pixels wide, so X 0-159 selects slot 0 and X 1120-1279
                        // selects slot 7.
                        _SelectedIndex = e.X / 160;

                        // Out-of-range slots report -1 for both part ID and timestamp, but
                        // ImageClick is raised either way.
                        if ((_SelectedIndex >= 0) && (_SelectedIndex < MaxImages))
                        {
                            _SelectedPartID = _ImagePartID[_SelectedIndex];
                            _SelectedTimestamp = _ImageTimeStamp[_SelectedIndex];
                        }
                        else
                        {
                            _SelectedPartID = -1;
                            _SelectedTimestamp = -1;
                        }

                        if (m_imageClick != null)
                        {
                            m_imageClick(this, new EventArgs());
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }




		protected override void OnMouseUp(MouseEventArgs e)
		{
            try
            {
                // Only a left button release ends a press or drag; the buttons are redrawn
                // unpressed.
                if (e.Button == MouseButtons.Left)
                {
                    _IsRightButton = false;
                    _IsLeftButton = false;
                    _IsTracking = false;

                    RepaintButtons();
                }
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }




		protected override void OnMouseLeave(EventArgs e)
		{
            try
            {
                // Leaving the control cancels any press or drag, so a release outside it cannot
                // leave a button stuck pressed.
                _IsRightButton = false;
                _IsLeftButton = false;
                _IsTracking = false;

                RepaintButtons();
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }




		protected override void OnMouseMove(MouseEventArgs e)
		{
            try
            {
                base.OnMouseMove(e);

                // The guards prevent division by zero in the position formulas below.
                if (_IsTracking && _NumberOfImages > 0 && _BarWidth > 0)
                {
                    int X;
                    int Start;
                    int Value;
                    lock (lockThis)
                    {
                        // Pixel start of the slider at drag start plus the mouse offset, mapped
                        // back to an index. For example, from Position 4 with 16 images, Start is
                        // 338; dragging 151 pixels gives 489, and 16 * 453 / 1208 = 6.
                        Start = _ButtonSize + _BarWidth * _StartPosition / _NumberOfImages;
                        X = e.X - _StartX;
                        Value = Start + X;

                        ChangePosition(_NumberOfImages * (Value - _ButtonSize) / _BarWidth);
                    }
                }
            }
            catch (Exception exception)
            {
                if (DefaultExceptionHandler.Handle(exception))
                {
                    throw;
                }
            }
        }




		protected override void OnPaint(PaintEventArgs e)
		{
			// Always a full repaint, so the background is copied again at the current location and
			// offset.
			Repaint(e.Graphics, true);

			// Raised after the strip is drawn so subscribers can draw on top of it.
			if (m_imageRepaint != null)
			{
				m_imageRepaint(this, new EventArgs());
			}

			_IsPainted = true;
		}




		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}




		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged (e);
			// The copied background depends on Location, so moving the control needs a full
			// repaint.
			Invalidate();
		}




		protected override void OnResize(EventArgs e)
		{
			// The cached bitmap is replaced at the new size only if one exists; otherwise Repaint
			// creates it on first use.
			if (_BackgroundBitmap != null)
			{
				_BackgroundBitmap.Dispose();
				_BackgroundBitmap = new Bitmap(Width, Height);
			}

			base.OnResize(e);
		}




		public void SetOffset(int x, int y)
		{
			_OffsetX = x;
			_OffsetY = y;

			// Before the first paint there is nothing to correct, and OnPaint will use the new
			// offset anyway.
			if (_IsPainted)
			{
				Invalidate();
			}
		}




		#region Properties

		public int Position
		{
			get
			{
				return _Position;
			}

			set
			{
				_Position = value;
			}
		}

		
		public bool IsMass
		{
			get
			{
                return _IsMass;
			}

			set
			{
                _IsMass = value;

                // Saving defect images is unavailable while the strip shows mass gauges.
                m_cmOptionsSaveImages.Enabled = !value;
			}
		}

		
		public int SelectedIndex
		{
			get
			{
				return _SelectedIndex;
			}
		}




		public int SelectedPartID
		{
			get
			{
				return _SelectedPartID;
			}
		}




		public long SelectedTimestamp
		{
			get
			{
				return _SelectedTimestamp;
			}
		}




		public int SelectedSensor
		{
			get
			{
				return m_SelectedSensor;
			}

			set
			{
				m_SelectedSensor = value;
			}
		}




		public int NumberOfImages
		{
			get
			{
				return _NumberOfImages;
			}
		}

		#endregion




		// Events that parent can consume
		//
		public event NotifySaveImages SaveDefectiveImages
		{
			add
			{
				m_saveDefectiveImages += value;
			}

			remove
			{
				m_saveDefectiveImages -= value;
			}
		}




		public event EventHandler PositionChanged
		{
			add
			{
				m_positionChanged += value;
			}

			remove
			{
				m_positionChanged -= value;
			}
		}




		public event EventHandler ImageClick
		{
			add
			{
				m_imageClick += value;
			}

			remove
			{
				m_imageClick -= value;
			}
		}




		public event EventHandler ImageRepaint
		{
			add
			{
				m_imageRepaint += value;
			}

			remove
			{
				m_imageRepaint -= value;
			}
		}




		public void ClearTimestamps()
		{
			// Marks every slot empty so that the next paint restores the background there and
			// hides its gauge.
			for (int Index = 0; Index < MaxImages; Index++)
			{
				_ImageTimeStamp[Index] = -1;
			}
		}




		/// <summary>
		/// Index must be 0 to MaxImages - 1; any other value throws IndexOutOfRangeException.
		/// </summary>
		public void SetImageTime(int Index, long Time)
		{
			_ImageTimeStamp[Index] = Time;
		}




		public void SetMassImageData(int Index, double uReject, double lReject, double uWarning, double lWarning, 
									 double massValue, Msg units,
									 MassPictureBox.dataFormat displayFormat)
		{
			// Unlike the other slot setters, an out-of-range index is ignored here.
			if ((Index >= 0) && (Index < MaxImages))
			{
				massPics[Index].warningLimitHigh = uWarning;
				massPics[Index].warningLimitLow = lWarning;
				massPics[Index].failLimitHigh = uReject;
				massPics[Index].failLimitLow = lReject;

				massPics[Index].value = massValue;
				massPics[Index].showWarning = WarningsOption._Enabled;

				massPics[Index].ArrowState = MassPictureBox.arrowState.linear;
				massPics[Index].units = units;
				massPics[Index].DataFormat = displayFormat;
				massPics[Index].Refresh();
			}
		}




		public void SetImagePartID(int Index, int ID)
		{
			_ImagePartID[Index] = ID;
		}




		/// <summary>
		/// Records a new image count, clamps the window and redraws; a full repaint is forced only
		/// when the count changes to more than MaxImages, which is also the only case where the bar
		/// and slider widths are recomputed.
		/// </summary>
		public void UpdateContent(int NumberOfImages)
		{
			bool NeedsRepaint = false;

			if (NumberOfImages != _NumberOfImages)
			{
				if (NumberOfImages > MaxImages)
				{
					_BarWidth = Width - 72;
					_SliderWidth = _BarWidth * MaxImages / NumberOfImages;
					NeedsRepaint = true;
				}
			}
			_NumberOfImages = NumberOfImages;

			// Keeps the window inside the image list: with 10 images and Position 5, Position
			// becomes max(0, 2) = 2; with 3 images it becomes 0.
			if (_Position > _NumberOfImages - MaxImages)
			{
				_Position = Math.Max(0, _NumberOfImages - MaxImages);
			}

			Graphics graphics = CreateGraphics();
			Repaint(graphics, NeedsRepaint);
			graphics.Dispose();
		}




		/// <summary>
		/// Redraws only the bar, slider and buttons for a new image count, without repainting the
		/// slots.
		/// </summary>
		public void UpdateSlider(int NumberOfImages)
		{
			Graphics graphics = CreateGraphics();
			RepaintSlider(graphics, NumberOfImages);
			graphics.Dispose();
		}




		private void PaintButtons(Graphics graphics)
		{
			// No buttons are drawn when all images fit, matching the mouse handling, which ignores
			// the bar row then.
			if (_NumberOfImages > MaxImages)
			{
				if (_IsLeftButton == true)
				{
					graphics.DrawImage(Resources.SliderLeftButton_pressed,
							           new System.Drawing.Rectangle(0, 130, _ButtonSize, _ButtonSize));
				}
				else
				{
					if (Enabled == true)
					{
						graphics.DrawImage(Resources.SliderLeftButton,
							               new System.Drawing.Rectangle(0, 130, _ButtonSize, _ButtonSize));
					}
					else
					{
						graphics.DrawImage(Resources.SliderLeftButton_gray,
							               new System.Drawing.Rectangle(0, 130, _ButtonSize, _ButtonSize));
					}
				}

				if (_IsRightButton == true)
				{
					graphics.DrawImage(Resources.SliderRightButton_pressed,
								       new System.Drawing.Rectangle(Width - _ButtonSize, 130, _ButtonSize, _ButtonSize));
				}
				else
				{
					if (Enabled == true)
					{
						graphics.DrawImage(Resources.SliderRightButton,
								           new System.Drawing.Rectangle(Width - _ButtonSize, 130, _ButtonSize, _ButtonSize));
					}
					else
					{
						graphics.DrawImage(Resources.SliderRightButton_gray,
								           new System.Drawing.Rectangle(Width - _ButtonSize, 130, _ButtonSize, _ButtonSize));
					}
				}
			}
		}




		private void RepaintButtons()
		{
			// Draws straight onto the screen outside OnPaint, so a pressed or released button
			// shows immediately.
			Graphics graphics = CreateGraphics();

			PaintButtons(graphics);
			graphics.Dispose();
		}




		private void ChangePosition(int value)
		{
			// Nothing happens, and no event is raised, when the requested position equals the
			// current one.
			if (value != _Position)
			{
				int NewValue;
				// Clamps to 0 at the low end and to _NumberOfImages - MaxImages at the high end,
				// so the window of eight always ends at the last image.
				if (value < 0)
				{
					NewValue = 0;
				}
				else if (value > (_NumberOfImages - MaxImages))
				{
					NewValue = _NumberOfImages - MaxImages;
				}
				else
				{
					NewValue = value;
				}

				// PaintSliderButton both stores the new position and moves the slider, so
				// _Position changes here.
				Graphics graphics = CreateGraphics();
				PaintSliderButton(graphics, NewValue);
				graphics.Dispose();

				if (m_positionChanged != null)
				{
					m_positionChanged(this, new EventArgs());
				}
			}
		}




        private void InitializeMassControls()
        {
            // One gauge per slot, hidden until a mass-mode paint places it over a filled slot.
            massPics = new MassPictureBox[8];

            for (int i = 0; i < 8; i++)
            {
                massPics[i] = new MassPictureBox();
                massPics[i].Visible = false;
                this.Controls.Add(massPics[i]);

                massPics[i].MouseDown += this.OnMassMouseDown;
                massPics[i].MouseUp += this.OnMassMouseUp;
            }
        }




        private void OnMassMouseDown(object sender, MouseEventArgs e)
        {
            Control gauge = sender as Control;
            if (gauge != null)
            {
                // Gauge coordinates are relative to the gauge, so they are shifted by its Left and
                // Top to select the slot under it.
                e = new MouseEventArgs(e.Button, e.Clicks, e.X + gauge.Left, e.Y + gauge.Top, e.Delta);
            }
            this.OnMouseDown(e);
        }




        private void OnMassMouseUp(object sender, MouseEventArgs e)
        {
            // OnMouseUp reads only the button, so the coordinates need no shifting.
            this.OnMouseUp(e);
        }




        private unsafe string ConvertTimeStamp(long TimeStamp)
        {
            unsafe
            {
                // The timestamp's address is passed as the C runtime expects a pointer to the time
                // value, and the result points to a TM.
                TM* pTime = (TM*)_localtime64((IntPtr)(&TimeStamp));
                if (pTime != null)
                {
                    // Only hour, minute and second are kept; the date is fixed because the format
                    // prints only HH:mm:ss.
                    DateTime Time = new DateTime(2000, 1, 1, pTime->tm_hour, pTime->tm_min, pTime->tm_sec);

                    return (TimeAndDate.Format(Time, "{0:HH:mm:ss}"));
                }
            }

            // An unconvertible timestamp yields an empty label instead of an exception.
            return ("");
        }


		private void Repaint(Graphics graphics, bool RepaintAll)
		{
			bool Repaint = RepaintAll;

			// A full redraw is also forced on the first paint and whenever the bar's visibility no
			// longer matches the image count.
			if (_IsPainted == false || 
				(_ScrollDisplayed == true) && (_NumberOfImages <= MaxImages) ||
				(_ScrollDisplayed == false) && (_NumberOfImages > MaxImages))
			{
				Repaint = true;
			}

			if (Repaint == true)
			{
				// The background copy works on raw device contexts, so the screen's HDC is
				// obtained here.
				IntPtr hScreenDC = graphics.GetHdc();

				if (_BackgroundBitmap == null)
				{
					_BackgroundBitmap = new Bitmap(Width, Height);
				}

				// Drawing through a second HDC on the cached bitmap lets one source feed both the
				// cache and the screen.
				Graphics newGraphics = Graphics.FromImage(_BackgroundBitmap);
				IntPtr hBackgroundDC = newGraphics.GetHdc();

				IntPtr hMemoryDC = GDI.CreateCompatibleDC(hScreenDC);
				IntPtr hBackgroundPictureSrc = Bitmaps.hUniversal_Background;
				// The old object is saved so it can be selected back before the memory DC is
				// deleted, as GDI requires.
				IntPtr hSavedObject = GDI.SelectObject(hMemoryDC, hBackgroundPictureSrc);

				// The source point is this control's location plus the offset, so the control
				// shows the part of the shared background that lies behind it.
				GDI.BitBlt(hBackgroundDC, 0, 0, Width, Height, hMemoryDC, 
                    this.Location.X + _OffsetX, this.Location.Y + _OffsetY, 
					GDI.TernaryRasterOperations.SRCCOPY);

				GDI.BitBlt(hScreenDC, 0, 0, Width, Height, hMemoryDC, 
					this.Location.X + _OffsetX, this.Location.Y + _OffsetY, 
					GDI.TernaryRasterOperations.SRCCOPY);

				GDI.SelectObject(hMemoryDC, hSavedObject);
				GDI.DeleteDC(hMemoryDC);

				// Both HDCs must be released before the Graphics objects can draw again.
				newGraphics.ReleaseHdc();
				graphics.ReleaseHdc();

				// The bar goes into the cache too, so later slider erasures restore the bar
				// beneath it.
				if (_NumberOfImages > MaxImages)
				{
					newGraphics.DrawImage(Resources.SliderBar,
							              new System.Drawing.Rectangle(_ButtonSize, 142, _BarWidth, 11));

					graphics.DrawImage(Resources.SliderBar,
							           new System.Drawing.Rectangle(_ButtonSize, 142, _BarWidth, 11));

					_ScrollDisplayed = true;
				}
				else
				{
					_ScrollDisplayed = false;
				}

				newGraphics.Dispose();
			}

			// Buttons and slider are not in the cache and are drawn on every paint, full or not.
			if (_NumberOfImages > MaxImages)
			{
				PaintButtons(graphics);
				PaintSliderButton(graphics, _Position);
			}

			// Slot frames and labels are drawn last so they sit on top of the background.
			PaintImageBackground(graphics);
			_IsPainted = true;
		}




		private void RepaintSlider(Graphics graphics, int NumberOfImages)
		{
			int SliderWidth = _SliderWidth;
			// The old count and slider width are kept so the old slider can be erased at its old
			// place and size.
			int OldSize = _NumberOfImages;

			_NumberOfImages = NumberOfImages;
			_BarWidth = Width - 72;
			// The zero check keeps the division from failing when the list is empty.
			if (_NumberOfImages > 0)
			{
				_SliderWidth = _BarWidth * MaxImages / _NumberOfImages;
			}

			if (_NumberOfImages > MaxImages)
			{
				// With no previous images there was no slider on screen to erase.
				if (OldSize != 0)
				{
					int Start = _ButtonSize + _BarWidth * _Position / OldSize;
					Rectangle sourceRect = new System.Drawing.Rectangle(Start, 133, SliderWidth, 30);

					if (_BackgroundBitmap != null)
					{
						graphics.DrawImage(_BackgroundBitmap, sourceRect, sourceRect, GraphicsUnit.Pixel);
					}
				}

				graphics.DrawImage(Resources.SliderBar,
						           new System.Drawing.Rectangle(_ButtonSize, 142, _BarWidth, 11));

				_ScrollDisplayed = true;
			}
			else
			{
				_ScrollDisplayed = false;
			}

			if (_NumberOfImages > MaxImages)
			{
				PaintButtons(graphics);
				PaintSliderButton(graphics, _Position);
			}
		}




		private void PaintImageBackground(Graphics graphics)
		{
			// Drawing objects are created per call and disposed at the end.
			SolidBrush drawBrush = new SolidBrush(Color.Black);
			SolidBrush labelBrush = new SolidBrush(Color.White);
			Pen thumbnailPen = new Pen(Color.FromArgb(255, 0, 0));
			thumbnailPen.Width = 4;

			for (int Index = 0; Index < MaxImages; Index++)
			{
				// Filled slot: 4-pixel red frame, white label strip and centered time text.
				if (_ImageTimeStamp[Index] != -1)
				{
					// Frame area
					//
					Rectangle thumbnailRectangle = new Rectangle((Index * 160) + 1, 2, 160 - 16, 128 - 4);
					// The frame rectangle is x = Index * 160 + 1, y 2, 144 wide and 124 high,
					// leaving a gap between slots.
					graphics.DrawRectangle(thumbnailPen, thumbnailRectangle);

					// Paint text area
					//
					Rectangle textArea = new Rectangle(Index * 160 + 3, 108, 160 - 4 - 16, 15);
					graphics.FillRectangle(labelBrush, textArea);

					string Timestamp;
					// Timestamps are shown as local time of day.
					Timestamp = ConvertTimeStamp(_ImageTimeStamp[Index]);

					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = System.Drawing.StringAlignment.Center;
					stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
					graphics.DrawString(Timestamp,
                         this.Font,
						 drawBrush,
						 new Rectangle(Index * 160 + 3, 108, 160 - 4 - 16 + 3, 15),
						 stringFormat);

					// Mass data
					//
					if (_IsMass == true && Index < MaxImages)
					{
						// The gauge fills the frame above the label: 144 - 4 = 140 wide and 124 -
						// 15 - 2 = 107 high.
						massPics[Index].Size = new Size(thumbnailRectangle.Width - 4, 
													    thumbnailRectangle.Height - textArea.Height - 2);
						massPics[Index].Location = new Point(thumbnailRectangle.Left + 2, thumbnailRectangle.Top + 1);
						massPics[Index].drawBackground = true;
						massPics[Index].Visible = true;
					}
				}
				else
				{
					// Empty slot: restoring the 160 by 128 area from the cache erases any earlier
					// frame or label.
					if (_BackgroundBitmap != null)
					{
						graphics.DrawImage(_BackgroundBitmap,
						           	       new System.Drawing.Rectangle(Index * 160, 0, 160, 128));
					}

					// Mass data
					//
					if (_IsMass == true && Index < MaxImages)
					{
						// Gauges are hidden for empty slots only in mass mode.
						massPics[Index].Visible = false;
					}
				}
			}

			drawBrush.Dispose();
			labelBrush.Dispose();
			thumbnailPen.Dispose();
		}




		private void PaintSliderButton(Graphics graphics, int NewValue)
		{
			int Start;
			int NewStart;

			// Old and new slider left edges in pixels; both divide by _NumberOfImages, so this
			// must be called only with a nonzero count.
			Start = _ButtonSize + _BarWidth * _Position / _NumberOfImages;
			_Position = NewValue;
			NewStart = _ButtonSize + _BarWidth * _Position / _NumberOfImages;

			if (NewStart != Start)
			{
				Rectangle sourceRect;
				// Only the part of the old slider that the new one will not cover is erased: the
				// whole old slider if they do not overlap, otherwise a strip behind or ahead of
				// the move.
				if ((NewStart < (Start - _SliderWidth)) || (NewStart > (Start + _SliderWidth)))
				{
					sourceRect = new System.Drawing.Rectangle(Start, 133, _SliderWidth, 30);
				}
				else if (NewStart > Start)
				{
					// Moving right uncovers the left strip: from Start 338 to 413 the erased area
					// is x 338, width 76.
					sourceRect = new System.Drawing.Rectangle(Start, 133, NewStart - Start + 1, 30);
				}
				else
				{
					// Moving left uncovers the strip past the new slider's right end.
					sourceRect = new System.Drawing.Rectangle(NewStart + _SliderWidth, 133, Start - NewStart + 1, 30);
				}

				// Without a cached bitmap nothing is erased, and the new slider is still drawn.
				if (_BackgroundBitmap != null)
				{
					graphics.DrawImage(_BackgroundBitmap, sourceRect, sourceRect, GraphicsUnit.Pixel);
				}
			}

			// The slider is redrawn even when its pixel position is unchanged.
			graphics.DrawImage(Resources.SliderButton,
							   new System.Drawing.Rectangle(NewStart, 133, _SliderWidth, 30));
		}

	}
}
