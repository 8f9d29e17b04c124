/*
 * Draws one row of up to eight thumbnail frames, each with a timestamp strip, and adds a scroll
 * bar with arrow buttons and a draggable thumb once there are more than eight images. Callers fill
 * the per-slot timestamps, part IDs and optional mass readings, then call UpdateContent or
 * UpdateSlider. Painting copies a cached background bitmap, taken from a shared background at the
 * control's position, then draws the buttons, the thumb and the slot borders. Mouse input either
 * scrolls through ChangePosition, which raises PositionChanged, or selects a slot and raises
 * ImageClick. A localized context menu asks for a save path and raises SaveDefectiveImages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ImageLib;
using Selmerix.Localization;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using Misc.GUI;
using Misc;
using Enumerations = Misc.Enumerations;
using Misc.Drawing;
using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Timing;
using Misc.Intellispec;

namespace OverviewControlsLib
{
	public class SensorThumbnailDisplay : System.Windows.Forms.Control
	{
        /// <summary>
        /// SaveColor is false when raised from the plain save item and true when raised from the
        /// color save item.
        /// </summary>
        public delegate void NotifySaveImages(int SensorID, String ImagePath, String RootFilename, bool SaveColor);
        /// <summary>
        /// Raised only after the save dialog closes with OK and at least one handler is attached.
        /// </summary>
        public event NotifySaveImages SaveDefectiveImages;


		/// <summary>
		/// The offsets are added to Location when the shared background is copied in
		/// EnsureBackgroundImage. The cached bitmap is not discarded here, so a new offset shows
		/// only once the cache is rebuilt after a resize or a move. Before the first paint there is
		/// nothing to invalidate.
		/// </summary>
		public void SetOffset( int x, int y )
		{
			_OffsetX = x;
			_OffsetY = y;
			if ( _IsPainted == true )
			{
				Invalidate();
			}
		}


		#region ----  Constants  ----

		/// <summary>
		/// Sets the size of the per-slot arrays and the mass boxes, and the width of the visible
		/// window that ConditionPosition clamps against.
		/// </summary>
		public const	int		MaxImages		=	8;			// maximum nuber of images = 8 per row

		/// <summary>
		/// Width and height of each arrow button, and the strip at each end that is excluded from
		/// _BarWidth.
		/// </summary>
		private const	int		_ButtonSize		=  36;

		private const	int		THUMBNAIL_WIDTH	= 140;	// HiRes images are 840 x 630  ThumbNail is 140 x 105 (630 / 6 = 105  840 /6 140)
		private const	int		THUMBNAIL_HEIGHT= 105;
		/// <summary>
		/// Height of the white strip under each thumbnail that holds the timestamp text.
		/// </summary>
		private const	int		TIME_STAMP_HEIGHT=	15;

		private	const	int		X0				=	 4;			// starting X location of top-left image
		private const	int		Y0				=	 4;			// starting Y location of top-left image
		/// <summary>
		/// OnMouseDown divides X by this value to find the clicked slot, so X=500 gives slot 3. The
		/// constructor also uses it to size the control: 8 * 160 = 1280 pixels wide.
		/// </summary>
		private	const	int		PIXELS_PER_COLUMN=	160;		// WindowWidth / Number of Columns				
		/// <summary>
		/// With only one row, PaintImageBorder always passes row 0, so this adds nothing to Y
		/// there.
		/// </summary>
		private const	int		ROW_HEIGHT		=	125;

		/// <summary>
		/// Read only by GetLayout.
		/// </summary>
		private const	int		NUMBER_OF_ROWS	= 		 1;
		private const	int		NUMBER_OF_COLUMNS	=	 8;

		/// <summary>
		/// Left clicks with Y above this value go to the scroll logic. The bar image is drawn at
		/// Y+12 and the thumb at Y+3.
		/// </summary>
		private const	int		SLIDER_TOP		=	130;		// top of the scroll bar area

		#endregion ----  Constants  ----

        #region ---- Localization ----

        /// <summary>
        /// Maps localization keys to display text. m_dynamicControlTextUpdater reads it when it
        /// refreshes registered menu items.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        private readonly StringToControlMapping m_stringToControls = new StringToControlMapping();
        private readonly LanguageListener m_languageListener = new LanguageListener();
        /// <summary>
        /// Created in the constructor from m_text and m_stringToControls, before SetText runs,
        /// because SetText registers items with it.
        /// </summary>
        private readonly DynamicControlTextUpdater m_dynamicControlTextUpdater;
        /// <summary>
        /// Built in CreateContextMenu and assigned as the control's ContextMenuStrip.
        /// </summary>
        private PopupDialogLib.PPopupMenu m_cmsOptions;
        private ToolStripLabel m_cmOptionsTitle = new ToolStripLabel();
        private ToolStripSeparator m_cmOptionsSeparator = new ToolStripSeparator();
        private ToolStripMenuItem m_cmOptionsSaveImages = new ToolStripMenuItem();
        private ToolStripMenuItem m_cmOptionsSaveColorImages = new ToolStripMenuItem();
        /// <summary>
        /// Owns the popup menu and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        #endregion

        #region Private event handler methods

        /// <summary>
        /// Raised by ChangePosition whenever the scroll position is moved by the arrows, a bar
        /// click or a thumb drag.
        /// </summary>
        public event EventHandler PositionChanged;
        /// <summary>
        /// Raised on every left click above the slider area, even when the click falls outside the
        /// eight slots.
        /// </summary>
        public event EventHandler ImageClick;
        /// <summary>
        /// Raised after each OnPaint, once the background, the slider and the borders have been
        /// drawn.
        /// </summary>
        public event EventHandler ImageRepaint;

        #endregion

        #region Private data members

        /// <summary>
        /// Index of the image shown in slot 0. Setting the image count clamps it through
        /// ConditionPosition, but PaintSliderButton assigns whatever value it is given.
        /// </summary>
        private int m_position					=	0;				// Start at image 0.
		private int m_numberOfImages			=	0;
		/// <summary>
		/// Changed only through SetScrollDisplayed, so the cached background always matches whether
		/// the bar is shown.
		/// </summary>
		private bool m_scrollDisplayed			=	false;				// Display scroll bar only if Images > 8
		private bool disposed					=	false;

		private int _OffsetX;
		private int _OffsetY;

		/// <summary>
		/// The pressed flags choose which button image PaintButtons draws. _IsTracking is true
		/// while the thumb is being dragged.
		/// </summary>
		private bool _IsLeftButton				=	false;
		private bool _IsRightButton				=	false;
		private bool _IsTracking				=	false;
		/// <summary>
		/// Captured when a drag starts, so OnMouseMove measures from the drag origin rather than
		/// step by step.
		/// </summary>
		private int  _StartX					=	0;
		private int  _StartPosition				=	0;

		/// <summary>
		/// Pixel width between the two arrow buttons, Width - 2 * _ButtonSize. It is recomputed on
		/// resize and in RepaintSlider.
		/// </summary>
		private int  _BarWidth;

		/// <summary>
		/// Slot 0..7 of the last click, counted on screen rather than in the full image list.
		/// </summary>
		private int  _SelectedIndex				=	0;
		/// <summary>
		/// Stays -1 when a click lands outside the eight slots.
		/// </summary>
		private int	 _SelectedPartID			=	-1;
		private TimeStampEx _SelectedTimestamp	=	TimeStampEx.InvalidTimeStamp;
        private int m_SelectedSensor = 0;

		/// <summary>
		/// Both arrays are indexed by on-screen column. A timestamp that converts to -1 marks an
		/// empty slot in PaintImageBorder.
		/// </summary>
		private int[] _ImagePartID;
		private TimeStampEx[] _ImageTimeStamp;


		// BEGIN OF BUFFERING

		private IntPtr	   hBackgroundBitmap		=	IntPtr.Zero;

		/// <summary>
		/// Cached copy of the shared background under the control, with the slider bar drawn in
		/// while scrolling is shown. Used both to paint and to erase borders and thumbs.
		/// </summary>
		private Bitmap	   _BackgroundBitmap		= 	null;
		/// <summary>
		/// Copy of the slider strip taken before the bar is drawn into the cache. Drawing it back
		/// removes the bar.
		/// </summary>
		private Bitmap	   _BackgroundBitmap2		= 	null;
		/// <summary>
		/// Stays false until the first paint. Until then Repaint forces a full repaint and
		/// SetOffset skips Invalidate.
		/// </summary>
		private bool	   _IsPainted				=	false;


        // mass displays
        private MassPictureBox[] massPics;

		// END OF BUFFERING
		#endregion


        #region New Mass Public Properties

        private bool _IsMass = false;
        /// <summary>
        /// When set, the options menu hides the color save item as it opens. The item is made
        /// visible again when the menu closes, unless mass mode is on.
        /// </summary>
        private bool _IsGrayScale = false;
        /// <summary>
        /// When set, the options menu enables both save items as it opens.
        /// </summary>
        private bool _IsColor = false;

        /// <summary>
        /// When true, PaintImageBorder places and shows a mass box over each timestamped slot. The
        /// options menu also empties itself on opening and refills itself on closing.
        /// </summary>
        public bool IsMass
        {
            get
            {
                return _IsMass;
            }
            set
            {
                _IsMass = value;
            }
        }

        public bool IsGrayScale
        {
            get
            {
                return _IsGrayScale;
            }
            set
            {
                _IsGrayScale = value;
            }
        }

        public bool IsColor
        {
            get
            {
                return _IsColor;
            }
            set
            {
                _IsColor = value;
            }
        }
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Slot of the last click, from 0 to 7, or larger when the control is wider than eight
        /// columns.
        /// </summary>
        public ThumbnailIndex SelectedThumbnailIndex
		{
			get
			{
				return (ThumbnailIndex)_SelectedIndex;
			}
		}
		/// <summary>
		/// Position in the full image list: the scroll position plus the slot. For example,
		/// position 5 with slot 2 clicked gives 7.
		/// </summary>
		public DefectBufferIndex SelectedDefectBufferIndex
		{
			get
			{
				return (DefectBufferIndex)(_Position + _SelectedIndex);
			}
		}

		/// <summary>
		/// Copied from _ImagePartID when the click happens, so later SetImagePartID calls do not
		/// change it.
		/// </summary>
		public int SelectedPartID
		{
			get
			{
				return _SelectedPartID;
			}
		}

		public TimeStampEx SelectedTimestamp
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

		#endregion

		#region Public Methods

		/// <summary>
		/// Moves back to the first image without repainting and without raising PositionChanged.
		/// The thumb moves on the next repaint.
		/// </summary>
		public void ResetScroll()
		{
			m_position = 0;
		}

		#endregion

		#region Private Methods and properties
		
		/// <summary>
		/// Public to read, private to set. The setter does no clamping.
		/// </summary>
		public int _Position
		{
			get
			{
				return m_position;
			}
			private set
			{
				m_position = value;
			}
		}

		/// <summary>
		/// Clamps a position into 0..(count - 8). With 20 images, a request of 15 becomes 12. With
		/// 5 images, the upper bound is -3, and the second check then lifts the result to 0.
		/// </summary>
		private int ConditionPosition( int position )
		{
			if ( position > _NumberOfImages - MaxImages )
			{
				position = _NumberOfImages - MaxImages;
			}
			if ( position < 0 )
			{
				position = 0;
			}
			return position;
		}

		/// <summary>
		/// The setter clamps the current position again, so a shrinking list cannot leave the
		/// window past its end.
		/// </summary>
		private int _NumberOfImages
		{
			get
			{
				return m_numberOfImages;
			}
			set
			{
				m_numberOfImages = value;
				_Position = ConditionPosition( _Position );
			}
		}

		private bool _ScrollDisplayed
		{
			get
			{
				return m_scrollDisplayed;
			}
		}

		/// <summary>
		/// Returns true only when the shown/hidden state changes. In that case the bar is added to
		/// or removed from the cached background, and the slider strip is copied to the screen.
		/// </summary>
		private bool SetScrollDisplayed( bool displayed, Graphics g )
		{
			bool ret = ( _ScrollDisplayed != displayed );
			m_scrollDisplayed = displayed;
			if ( ret )
			{
				// remove/add the slider area from/to the background
				PaintSliderAreaIntoBackgroundImage( g, m_scrollDisplayed ? Enumerations.AddOrRemove.Add : Enumerations.AddOrRemove.Remove );
				// out with the old, in with the new!
				PaintSliderArea( g );
				// reset the previous thumb location so that we don't undo this
				m_rectPrevSliderThumb = Rectangle.Empty;
			}
			return ret;
		}

		#endregion
		#region New Public Methods

        /// <summary>
        /// Marks all slots empty. The borders go away only on the next repaint.
        /// </summary>
        public void ClearTimestamps()
        {
            for (int index = 0; index < MaxImages; index++)
            {
                _ImageTimeStamp[index] = TimeStampEx.InvalidTimeStamp;
            }
        }

		/// <summary>
		/// Index is not range-checked here. A value outside 0..MaxImages-1 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void SetImageTime( int Index, TimeStampEx Time )
		{
			_ImageTimeStamp[ Index ] = Time;
		}

        /// <summary>
        /// Out-of-range indexes are ignored. The box is refreshed with the new limits and value,
        /// but whether it is shown is decided later in PaintImageBorder from the slot's timestamp.
        /// </summary>
        public void SetMassImageData(int Index, double uReject, double lReject, double uWarning, double lWarning, double massValue, Selmerix.Localization.Msg units, MassPictureBox.dataFormat displayFormat)
        {
            if ((Index >= 0) && (Index < MaxImages))
            {
                massPics[Index].warningLimitHigh = uWarning;
                massPics[Index].warningLimitLow = lWarning;
                massPics[Index].failLimitHigh = uReject;
                massPics[Index].failLimitLow = lReject;
                massPics[Index].value = massValue;
                massPics[Index].ArrowState = MassPictureBox.arrowState.linear;
                massPics[Index].units = units;
                massPics[Index].DataFormat = displayFormat;
                massPics[Index].Refresh();
            }
        }

		/// <summary>
		/// No range check; the array throws for an index outside 0..MaxImages-1.
		/// </summary>
		public void SetImagePartID( int Index, int ID )
		{
			_ImagePartID[ Index ] = ID;
		}

		/// <summary>
		/// Recomputes the thumb width only when the count changes and exceeds eight. With the
		/// default 1208-pixel bar and 16 images it becomes 1208 * 8 / 16 = 604. Repaint gets false,
		/// so the background is redrawn only before the first paint, and the return value reports
		/// whether it was.
		/// </summary>
		public bool UpdateContent( int NumberOfImages )
		{
			bool ret						=	false;
			if ( NumberOfImages != _NumberOfImages )		// Change of ScrollBar Width is deferred till all images Updated
			{
				if ( NumberOfImages > MaxImages )
				{
					_SliderWidth			=	( _BarWidth * MaxImages ) / NumberOfImages;
				}
			}
			_NumberOfImages					=	NumberOfImages;
			using ( Graphics graphics = CreateGraphics() )
			{
				ret = Repaint( graphics, ret );
			}
			return ret;
		}

		/// <summary>
		/// Unlike UpdateContent, this always recomputes the thumb width and erases the old thumb
		/// first, through RepaintSlider.
		/// </summary>
		public void UpdateSlider( int NumberOfImages )
		{
			using ( Graphics graphics = CreateGraphics() )
			{
				RepaintSlider( graphics, NumberOfImages );
			}
		}

		#endregion

        #region Context Menu Methods

        /// <summary>
        /// Builds the options popup with title, separator, save and color save items, in that
        /// order. Their texts are filled in later by SetText. The Opening and Closing handlers
        /// adjust the items for each use.
        /// </summary>
        private void CreateContextMenu()
        {
            this.components = new System.ComponentModel.Container();
            this.m_cmsOptions = new PopupDialogLib.PPopupMenu(this.components);
            // 
            // this.m_cmsOptions
            // 
            this.m_cmsOptions._Mode = PopupDialogLib.PPopupMenu.Mode.OuterItemSize;
            this.m_cmsOptions.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmsOptions.Name = "m_cmsOptions";
            this.m_cmsOptions.ShowImageMargin = false;
            this.m_cmsOptions.Size = new System.Drawing.Size(36, 4);
            // 
            // this.m_cmOptionsTitle
            // 
            this.m_cmOptionsTitle.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;
            // 
            // this.m_cmOptionsSeparator
            // 
            this.m_cmOptionsSeparator.Name = "tsmSeparator";
            this.m_cmOptionsSeparator.Size = new System.Drawing.Size(198, 5);
            // 
            // this.m_cmOptionsSaveImages
            // 
            this.m_cmOptionsSaveImages.Click += new System.EventHandler(this.Event_SaveImages);
            // 
            // this.m_cmOptionsSaveColorImages
            // 
            this.m_cmOptionsSaveColorImages.Click += new System.EventHandler(this.Event_SaveImagesColor);
            // 
            // Options Menu
            // 
            this.m_cmsOptions.ShowCheckMargin = false;
            this.m_cmsOptions.Items.AddRange(new ToolStripItem[] { this.m_cmOptionsTitle, this.m_cmOptionsSeparator, this.m_cmOptionsSaveImages, this.m_cmOptionsSaveColorImages });
            this.m_cmsOptions.Opening += new System.ComponentModel.CancelEventHandler(this.Event_cmsOptions_DropDownOpening);
            this.m_cmsOptions.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.Event_ResetDropDown);
            // The alternate theme recolors the title and both save items.
            if (ThemesHelper.Is6i)
            {
                this.m_cmOptionsTitle.ForeColor = ThemesHelper.PelbezoBlueText;
                this.m_cmOptionsSaveImages.ForeColor = ThemesHelper.PelbezoBlueText;
                this.m_cmOptionsSaveColorImages.ForeColor = ThemesHelper.PelbezoBlueText;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The flags are checked one after another, so more than one can apply. Mass mode hides and
        /// removes every item, gray scale hides the color item, and color enables both save items.
        /// As in every handler here, an exception goes to DefaultExceptionHandler and is rethrown
        /// only when it returns true.
        /// </summary>
        private void Event_cmsOptions_DropDownOpening(object sender, CancelEventArgs e)
        {
            try
            {
                if (this.IsMass)
                {
                    this.m_cmOptionsTitle.Visible = false;
                    this.m_cmOptionsSeparator.Visible = false;
                    this.m_cmOptionsSaveImages.Visible = false;
                    this.m_cmOptionsSaveColorImages.Visible = false;
                    this.m_cmsOptions.Items.Clear();
                }
                if (this.IsGrayScale)
                {
                    this.m_cmOptionsSaveColorImages.Visible = false;
                }
                if (this.IsColor)
                {
                    this.m_cmOptionsSaveColorImages.Enabled = true;
                    this.m_cmOptionsSaveImages.Enabled = true;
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

        /// <summary>
        /// Undoes the Opening handler. In mass mode it puts the four removed items back; otherwise
        /// it makes all four visible and enabled again.
        /// </summary>
        private void Event_ResetDropDown(object sender, ToolStripDropDownClosingEventArgs e)
        {
            try
            {
                if (this.IsMass)
                {
                    this.m_cmsOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.m_cmOptionsTitle, this.m_cmOptionsSeparator, this.m_cmOptionsSaveImages, this.m_cmOptionsSaveColorImages });
                    this.m_cmOptionsSaveImages.Click += new System.EventHandler(this.Event_SaveImages);
                    this.m_cmOptionsSaveColorImages.Click += new System.EventHandler(this.Event_SaveImagesColor);
                }
                else
                {
                    this.m_cmOptionsTitle.Visible = true;
                    this.m_cmOptionsSeparator.Visible = true;
                    this.m_cmOptionsSaveImages.Visible = true;
                    this.m_cmOptionsSaveColorImages.Visible = true;
                    this.m_cmOptionsTitle.Enabled = true;
                    this.m_cmOptionsSeparator.Enabled = true;
                    this.m_cmOptionsSaveImages.Enabled = true;
                    this.m_cmOptionsSaveColorImages.Enabled = true;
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

        /// <summary>
        /// Opens the save dialog with an empty initial path and flags it for images rather than
        /// graphics. On OK it raises SaveDefectiveImages with the chosen path and file name and
        /// SaveColor false.
        /// </summary>
        private void Event_SaveImages(object sender, EventArgs e)
        {
            try
            {
                string initialPath = "";
                using (PopupDialogLib.FormImageSave frm = new PopupDialogLib.FormImageSave( GetText("@Save Defect Images"),SelectedSensor, initialPath, true))
                {
                    frm._SaveImage = true;
                    frm._SaveGraphics = false;
                    if ((frm).ShowDialog(this) == DialogResult.OK)
                    {
                        if (this.SaveDefectiveImages != null)
                        {
                            SaveDefectiveImages(SelectedSensor, frm._SavePath, frm._Filename, false);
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

        /// <summary>
        /// Same flow as Event_SaveImages, but the dialog flags are swapped and SaveColor is true.
        /// </summary>
        private void Event_SaveImagesColor(object sender, EventArgs e)
        {
            try
            {
                string initialPath = "";
                using (PopupDialogLib.FormImageSave frm = new PopupDialogLib.FormImageSave(GetText("@Save Defect Images"), SelectedSensor, initialPath, true))
                {
                    frm._SaveImage = false;
                    frm._SaveGraphics = true;
                    if ((frm).ShowDialog(this) == DialogResult.OK)
                    {
                        if (this.SaveDefectiveImages != null)
                        {
                            SaveDefectiveImages(SelectedSensor, frm._SavePath, frm._Filename, true);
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
        #endregion

        #region Public properties and methods

        void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            ReSetText();
        }

        /// <summary>
        /// The language event can arrive on another thread, so the call is re-posted to the UI
        /// thread with BeginInvoke before any text is touched.
        /// </summary>
        private void ReSetText()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ReSetText));
                return;
            }
            m_dynamicControlTextUpdater.UpdateText();
            Invalidate();
        }

        /// <summary>
        /// Fills the dictionary and registers the title and save items so later language changes
        /// update them. The color item's text is assigned directly instead of being registered. It
        /// must run after m_dynamicControlTextUpdater exists.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@Defect Image Options",Selmerix.Localization.Str.Defect_Image_Options.Dflt);
            m_text.Add("@Save Defect Images",Selmerix.Localization.Str.Save_Defect_Images.Command);
            this.RegisterControl("@Defect Image Options", m_cmOptionsTitle);
            this.RegisterControl("@Save Defect Images", m_cmOptionsSaveImages);
            m_cmOptionsSaveColorImages.Text = GetText("@Save Color Images (RGB)");
            ReSetText();
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        private void RegisterControl(string key, Control control, params ArgBase[] args)
        {
            m_dynamicControlTextUpdater.RegisterControl(key, control, args);
        }

        private void RegisterControl(string key, ToolStripItem control, params ArgBase[] args)
        {
            m_dynamicControlTextUpdater.RegisterControl(key, control, args);
        }
        #endregion
		
		#region Protected methods, properties, and event handlers -- overrides and other stuff


        /// <summary>
        /// The disposed flag keeps a second call from releasing resources again. The menu container
        /// and both cached bitmaps are released only when disposing is true.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if ( !disposed )
			{
				if ( disposing )
				{
                    if (components != null)
                    {
                        components.Dispose();
                    }
					if ( hBackgroundBitmap != IntPtr.Zero )
					{
						GDI.DeleteObject( hBackgroundBitmap );
						hBackgroundBitmap			=	IntPtr.Zero;
					}
					if ( _BackgroundBitmap != null )
					{
						_BackgroundBitmap.Dispose();
						_BackgroundBitmap = null;
					}
					if ( _BackgroundBitmap2 != null )
					{
						_BackgroundBitmap2.Dispose();
						_BackgroundBitmap2 = null;
					}
				}
				disposed = true;
			}
			base.Dispose( disposing );
        }

		/// <summary>
		/// Handles only the left button. Below SLIDER_TOP, and only with more than eight images,
		/// the end strips step by one and a click on the bar jumps to the index under the cursor.
		/// Example: a 1208-pixel bar, 16 images, position 0 and X=700 gives (664 * 16) / 1208 = 8,
		/// which lies past the thumb's right edge at 640. A click on the thumb starts a drag
		/// instead. Above SLIDER_TOP the click selects a slot.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				base.OnMouseDown( e );
				if ( e.Button == MouseButtons.Left )
				{
					if ( e.Y > SLIDER_TOP )
					{
						if ( _NumberOfImages > MaxImages )
						{
							if ( e.X < _ButtonSize )
							{
								_IsRightButton	=	false;
								_IsLeftButton	=	true;
								_IsTracking		=	false;
								RepaintButtons();
								ChangePosition( _Position - 1 );
							}
							else if ( e.X > Width - _ButtonSize )
							{
								_IsRightButton	=	true;
								_IsLeftButton	=	false;
								_IsTracking		=	false;
								RepaintButtons();
								ChangePosition( _Position + 1 );
							}
							else
							{
								_IsRightButton	=	false;
								_IsLeftButton	=	false;
								int pos			=	((e.X - _ButtonSize) * _NumberOfImages) / _BarWidth;
								int SliderPixel	=	_ButtonSize + (_BarWidth * _Position) / _NumberOfImages;
								if ( e.X < SliderPixel )
								{
									_IsTracking	=	false;
									ChangePosition( pos );
								}
								else if ( e.X > SliderPixel + _SliderWidth )
								{
									_IsTracking	=	false;
									ChangePosition( pos );
								}
								else
								{
									_IsTracking	=	true;
									_StartX		=	e.X;
									_StartPosition	= _Position;
								}
							}
						}
					}
					else
					{
						// X / 160 picks the column, so X=1279 gives slot 7. Mass boxes forward
						// their clicks here with shifted coordinates, so the same test applies to
						// them.
						_SelectedIndex		=	e.X / PIXELS_PER_COLUMN;
						if ( _SelectedIndex >= 0 && _SelectedIndex < MaxImages )
						{
							_SelectedPartID		=	_ImagePartID[ _SelectedIndex ];
							_SelectedTimestamp	=	_ImageTimeStamp[ _SelectedIndex ];
						}
						else
						{
							_SelectedPartID		=	-1;
							_SelectedTimestamp	=   TimeStampEx.InvalidTimeStamp;
						}
						if ( ImageClick != null )
						{
							ImageClick( this, new EventArgs() );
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

		/// <summary>
		/// Clears every pressed and drag flag and redraws the buttons unpressed.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				if ( e.Button == MouseButtons.Left )
				{
					_IsRightButton	=	false;
					_IsLeftButton	=	false;
					_IsTracking		=	false;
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

		/// <summary>
		/// Leaving the control ends a drag and releases the buttons, just as a mouse-up does.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			try
			{
				_IsRightButton	=	false;
				_IsLeftButton	=	false;
				_IsTracking		=	false;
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

		/// <summary>
		/// Works from the drag origin. The thumb's pixel at the start plus the mouse delta is
		/// turned back into an index. Example: 16 images, a 1208-pixel bar, a start position of 0
		/// and a 151-pixel drag give 16 * 151 / 1208 = 2. The guard avoids dividing by a zero count
		/// or a zero width.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			try
			{
				base.OnMouseMove( e );

				if ( _IsTracking == true && _NumberOfImages > 0 && _BarWidth > 0 )
				{
					int SliderPixel;
					int delta;
					int intendedSliderPixel;

					lock ( lockThis )
					{
						SliderPixel	=	_ButtonSize + ((_BarWidth * _StartPosition)	 / _NumberOfImages);
						delta		=	e.X - _StartX;
						intendedSliderPixel = SliderPixel + delta;
						ChangePosition( (_NumberOfImages * (intendedSliderPixel - _ButtonSize)) / _BarWidth );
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

		/// <summary>
		/// Always a full repaint, followed by ImageRepaint.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			Repaint( e.Graphics, true );
			if ( ImageRepaint != null )
			{
				ImageRepaint( this, new EventArgs() );
			}
			_IsPainted = true;
		}

		/// <summary>
		/// Left empty because the control is Opaque and Repaint draws the whole cached background
		/// itself.
		/// </summary>
		protected override void OnPaintBackground( PaintEventArgs pevent )
		{
		}	// do nothing... but don't remvoe this unless you know what your doing

		/// <summary>
		/// The cache is a copy of the shared background at the old position, so it has to be
		/// rebuilt after a move.
		/// </summary>
		protected override void OnLocationChanged( EventArgs e )
		{
			DeleteBackgroundImage();
			Invalidate();
			base.OnLocationChanged( e );
		}

		/// <summary>
		/// The cached bitmap has the old size, so it is dropped. The bar width follows the new
		/// Width, but the thumb width keeps its value until UpdateContent or UpdateSlider
		/// recomputes it.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			DeleteBackgroundImage();
			_BarWidth						=	Width - 2 * _ButtonSize;
			base.OnResize( e );
		}


		/// <summary>
		/// Drops both caches together. The next EnsureBackgroundImage rebuilds the main one, and
		/// PaintSliderAreaIntoBackgroundImage takes a fresh slider copy.
		/// </summary>
		private void DeleteBackgroundImage()
		{
			// Erase prior knowledge
			if ( _BackgroundBitmap != null )
			{
				_BackgroundBitmap.Dispose();
				_BackgroundBitmap = null;
			}
			if ( _BackgroundBitmap2 != null )
			{
				_BackgroundBitmap2.Dispose();
				_BackgroundBitmap2 = null;
			}
		}


        /// <summary>
        /// Creates one hidden mass box per slot as a child control. Their mouse down and up are
        /// forwarded to this control's handlers.
        /// </summary>
        private void InitializeMassControls()
        {
            massPics = new MassPictureBox[MaxImages];
            for (int a = 0; a < MaxImages; a++)
            {
                massPics[a] = new MassPictureBox();
                massPics[a].Visible = false;
                Controls.Add(massPics[a]);
                massPics[a].MouseDown += new MouseEventHandler(OnMassMouseDown);
                massPics[a].MouseUp += new MouseEventHandler(OnMassMouseUp);
            }
        }


        private void OnMassMouseDown(object sender, MouseEventArgs e)
        {
            // convert the mouse coordinates to the parent dialog frame of reference
            MassPictureBox old = (MassPictureBox)sender;
            // A click at (10,10) inside a box at (164,4) becomes (174,14), which selects slot 1.
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, e.X + old.Location.X, e.Y + old.Location.Y, e.Delta);
            OnMouseDown(args);
        }


        private void OnMassMouseUp(object sender, MouseEventArgs e)
        {
            // convert the mouse coordinates to the parent dialog frame of reference
            MassPictureBox old = (MassPictureBox)sender;
            MouseEventArgs args = new MouseEventArgs(e.Button, e.Clicks, e.X + old.Location.X, e.Y + old.Location.Y, e.Delta);
            OnMouseUp(args);
        }


		#endregion
		#region Protected methods, properties, and event handlers -- buffering

		/// <summary>
		/// A missing bitmap is created at the control's size and a copy is forced. The copy uses
		/// GDI BitBlt from the shared background, at the control's location plus the offsets.
		/// Handles are released in reverse order: the old bitmap is selected back before the memory
		/// DC is deleted, and both HDCs are released. The slider bar is then drawn back in if
		/// scrolling is shown.
		/// </summary>
		private void EnsureBackgroundImage(Graphics g, bool clearImage )
		{
			if ( _BackgroundBitmap == null )
			{
				_BackgroundBitmap			=	new Bitmap( Width, Height );
				clearImage		=	true;
			}
			if ( clearImage == true )
			{
				using ( Graphics newGraphics		= Graphics.FromImage( _BackgroundBitmap ) )
				{
					IntPtr myDestDC					= newGraphics.GetHdc();
					IntPtr myScreenDC				= g.GetHdc();
					IntPtr hScreenDCMem				= GDI.CreateCompatibleDC( myScreenDC );
					IntPtr hOldScreenDCBitmap		= GDI.SelectObject( hScreenDCMem, Bitmaps.hUniversal_Background );
					GDI.BitBlt( myDestDC, 0, 0, Width, Height, hScreenDCMem, Location.X + _OffsetX, Location.Y + _OffsetY, GDI.TernaryRasterOperations.SRCCOPY );
					GDI.SelectObject( hScreenDCMem, hOldScreenDCBitmap );
					GDI.DeleteDC( hScreenDCMem );
					newGraphics.ReleaseHdc();
					g.ReleaseHdc();
				}
				if ( _ScrollDisplayed == true )
				{
					PaintSliderAreaIntoBackgroundImage( g, Enumerations.AddOrRemove.Add );
				}
			}
		}

		private Rectangle _RectSliderBar
		{
			get
			{
				// Starts after the left button, 12 pixels below SLIDER_TOP, is 11 pixels high, and
				// spans _BarWidth.
				return new Rectangle( _ButtonSize, SLIDER_TOP + 12, _BarWidth, 11 );
			}
		}
		
		private Rectangle _RectSliderArea
		{
			get
			{
				// Full-width strip from SLIDER_TOP. Its height is capped by the control's bottom,
				// so a 164-pixel-high control gives 34 instead of 36.
				return new Rectangle( 0, SLIDER_TOP, Width, Math.Min( _ButtonSize, Height - SLIDER_TOP ) );
			}
		}

		/// <summary>
		/// The bar-free copy is taken before anything is drawn, so Remove can always restore the
		/// plain strip. The graphics argument is passed on only to EnsureBackgroundImage.
		/// </summary>
		private void PaintSliderAreaIntoBackgroundImage( Graphics graphics, Enumerations.AddOrRemove addOrRemoveScrollbar )
		{
			EnsureBackgroundImage( graphics, false );

			// build a copy of the slider area, if need be
			if ( _BackgroundBitmap2 == null )
			{
				_BackgroundBitmap2			=	_BackgroundBitmap.Clone( _RectSliderArea, _BackgroundBitmap.PixelFormat );
			}

			using ( Graphics newGraphics = Graphics.FromImage( _BackgroundBitmap ) )
			{
				if ( addOrRemoveScrollbar == Enumerations.AddOrRemove.Add )
				{
					newGraphics.DrawImage( Properties.Resources.SliderBar, _RectSliderBar );
				}
				else	// addOrRemoveScrollbar == AddOrRemove.Remove
				{
					newGraphics.DrawImage( _BackgroundBitmap2, _RectSliderArea );
				}
			}
		}

		private void PaintSliderArea( Graphics graphics )
		{
			// When the bar is shown, only the bar rectangle is copied. Otherwise the whole strip
			// is copied, which also wipes the buttons and the thumb from the screen.
			Rectangle rect = _ScrollDisplayed ? _RectSliderBar : _RectSliderArea;
			graphics.DrawImage( _BackgroundBitmap, rect, rect, GraphicsUnit.Pixel );
		}

		private void PaintBackground( Graphics graphics )
		{
			EnsureBackgroundImage( graphics, false );
			graphics.DrawImage( _BackgroundBitmap, Point.Empty );
		}


		/// <summary>
		/// Returns whether the full background was drawn, which is forced before the first paint.
		/// The scroll state is updated before the background is copied so the cache already holds
		/// or lacks the bar. The borders are drawn on every call.
		/// </summary>
		private bool Repaint( Graphics graphics, bool RepaintAll )
		{
			bool repaintAll			=	RepaintAll;
			bool repainted			=	false;
			if ( _IsPainted == false )
			{
				repaintAll			=	true;
			}
			SetScrollDisplayed( _NumberOfImages > MaxImages, graphics );
			if ( repaintAll == true )
			{
				repainted			=	true;
				PaintBackground( graphics );
			}
			if ( _ScrollDisplayed == true )
			{
				PaintButtons( graphics );
				PaintSliderButton( graphics, _Position );
			}
			PaintImageBorder( graphics );
			_IsPainted				=	true;
			return repainted;
		}

		/// <summary>
		/// Keeps the old thumb width and the old count so the old thumb can be erased at its old
		/// geometry. For example, going from 16 to 24 images shrinks the thumb from 604 to 402
		/// pixels. The erase is skipped when the old count was 0, which avoids a division by zero.
		/// </summary>
		private void RepaintSlider( Graphics graphics, int NumberOfImages )
		{
			int sliderWidth			=	_SliderWidth;
			int numberOfImages					=	_NumberOfImages;
			_NumberOfImages			=	NumberOfImages;
			_BarWidth				=	Width - 2 * _ButtonSize;
			if ( _NumberOfImages > 0 )
			{
				_SliderWidth		=	( _BarWidth * MaxImages ) / _NumberOfImages;
			}
			SetScrollDisplayed( _NumberOfImages > MaxImages, graphics );
			if ( _ScrollDisplayed == true && numberOfImages != 0 )
			{
				int SliderPixel		=	_ButtonSize + ((_BarWidth * _Position) / numberOfImages);
				Rectangle r			=	new Rectangle( SliderPixel, SLIDER_TOP + 3, sliderWidth, 30 );
				if ( _BackgroundBitmap != null )
				{
					graphics.DrawImage( _BackgroundBitmap, r, r, GraphicsUnit.Pixel );
				}
			}
			if ( _NumberOfImages > MaxImages )
			{
				PaintButtons( graphics );
				PaintSliderButton( graphics, _Position );
			}
		}

		/// <summary>
		/// Calculate Rectangle of an image (within a given row and column) 
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns> 
		private static Rectangle GetImageRectangle( int row, int column )
		{
			// Column 3 of row 0 gives X = 4 + 3 * 160 = 484, Y = 4 and a 140 x 105 rectangle.
			return new Rectangle( X0 + column * PIXELS_PER_COLUMN, Y0 + row * ROW_HEIGHT, THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT );
		}

        /// <summary>
        /// Hands out the grid constants so other code can place content in the same slots this
        /// control frames.
        /// </summary>
        public void GetLayout( out int x0, out int y0, out int pixels_per_column, out int row_height, out int number_of_columns, out int number_of_rows )
        {
            x0 = X0;
            y0 = Y0;
            pixels_per_column = PIXELS_PER_COLUMN;
            row_height = ROW_HEIGHT;
            number_of_columns = NUMBER_OF_COLUMNS;
            number_of_rows = NUMBER_OF_ROWS;
        }

		/// <summary>
		/// Draw Thumbnail Rectangle on preselected row and column  
		/// </summary>
		/// <param name="graphics"></param>
		private void PaintImageBorder( System.Drawing.Graphics graphics )
		{
			// The pen is as thick as X0, which is 4 pixels. Each column's rectangle is joined with
			// its timestamp strip below before the border rectangle is computed.
			float thickness = X0;

			for ( int column = 0 ; column < NUMBER_OF_COLUMNS ; column++ )
			{
				Rectangle rectangle			=	GetImageRectangle( 0, column );
				Rectangle rectangle2		=	rectangle;						// Use to draw time stamp which is below image
				rectangle2.Y				=	rectangle.Bottom;
				rectangle2.Height			=	TIME_STAMP_HEIGHT;
				Rectangle rectangleBorder	=	DrawingHelper.FindBorderRectangle( Rectangle.Union( rectangle, rectangle2 ), (int)thickness );

				// A non-empty slot gets a colored border, a white strip and a centered timestamp,
				// with the part ID appended when the diagnostic switch is on. In mass mode its box
				// is placed over the thumbnail and shown.
				if ( (long)_ImageTimeStamp[ column ] != -1L )
				{
					using ( Pen pen = new Pen( (ThemesHelper.Is6i) ? ThemesHelper.CommonOrange : Color.Red, thickness ) )
					{
						graphics.DrawRectangle( pen, rectangleBorder );
					}
					graphics.FillRectangle( Brushes.White, rectangle2 );
					string str=Misc.GUI.TimeStamps.Instance().GetFormattedTimeStamp( _ImageTimeStamp[ column ] );
                    if (Environment.SeriesV.Diagnostics.ShowThumbnailTimeStampsWithPartID.On)
					{
						str			=	str + " (" + _ImagePartID[ column ] + ")";
					}
					using ( StringFormat stringFormat = new StringFormat() )
					{
						stringFormat.Alignment		=	StringAlignment.Center;
						stringFormat.LineAlignment	=	StringAlignment.Center;
						graphics.DrawString( str, Font, Brushes.Black, rectangle2, stringFormat );
					}

                    if (IsMass && (column < MaxImages))
                    {
                        massPics[column].Bounds = rectangle;
                        massPics[column].drawBackground = true;
                        massPics[column].Visible = true;
                    }
				}
				else
				{
					// erase border by repainting it with its background
					if ( _BackgroundBitmap != null )
					{
						// The erase area grows by half the pen thickness on each side, because the
						// stroke straddles the rectangle edge.
						Rectangle rectangleBorderTemp = rectangleBorder;
						rectangleBorderTemp.X -= (int)thickness / 2;
						rectangleBorderTemp.Y -= (int)thickness / 2;
						rectangleBorderTemp.Width += (int)thickness;
						rectangleBorderTemp.Height += (int)thickness;
						Rectangle eraseRect		=	Rectangle.Union( rectangleBorderTemp, rectangle2 );
						graphics.DrawImage( _BackgroundBitmap, eraseRect, eraseRect, GraphicsUnit.Pixel );
					}

                    if (IsMass && (column < MaxImages))
                    {
                        massPics[column].Visible = false;
                    }
				}
			}
		}

		/// <summary>
		/// Repaint the Slider button at a new location in Scroll Bar  
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="NewValue"></param>
		private Rectangle m_rectPrevSliderThumb = Rectangle.Empty;
		/// <summary>
		/// Assigns the position without clamping; ChangePosition clamps before calling. The thumb's
		/// pixel is 36 + bar * position / count, so a 1208-pixel bar, 16 images and position 4 give
		/// 338. The count must be nonzero. The previous thumb is erased from the cache only when
		/// its rectangle differs from the new one.
		/// </summary>
		private void PaintSliderButton( Graphics graphics, int NewValue )
		{
			_Position				=	NewValue;
			int SliderPixel			=	_ButtonSize + (_BarWidth * _Position) / _NumberOfImages;

			Rectangle rectNewSliderThumb = new Rectangle( SliderPixel, SLIDER_TOP + 3, _SliderWidth, 30 );
			if ( rectNewSliderThumb != m_rectPrevSliderThumb )
			{
				// erase the slider
				if ( _BackgroundBitmap != null )
				{
					graphics.DrawImage( _BackgroundBitmap, m_rectPrevSliderThumb, m_rectPrevSliderThumb, GraphicsUnit.Pixel  );
				}

			}
			// draw the slider
			graphics.DrawImage( ThemesHelper.GetSixiImage( "SliderButton", Properties.Resources.SliderButton ), rectNewSliderThumb );
			m_rectPrevSliderThumb = rectNewSliderThumb;
		}

		/// <summary>
		/// Paint Forward and Backward Buttons  
		/// </summary>
		/// <param name="graphics"></param>
		private void PaintButtons( Graphics graphics )
		{
			// Draws only when there are more than eight images. Each button shows its pressed
			// image while held, its normal image when the control is enabled, and its gray image
			// otherwise.
			if ( _NumberOfImages > MaxImages )
			{
				// Draw Left Prev Arrow
				if ( _IsLeftButton == true )
				{
					graphics.DrawImage( ThemesHelper.GetSixiImage( "SliderLeftButton_pressed", OverviewControlsLib.Properties.Resources.SliderLeftButton_pressed ), new Rectangle( 0, SLIDER_TOP, _ButtonSize, _ButtonSize ) );
				}
				else if ( Enabled == true )
				{
					graphics.DrawImage( ThemesHelper.GetSixiImage( "SliderLeftButton", OverviewControlsLib.Properties.Resources.SliderLeftButton ), new Rectangle( 0, SLIDER_TOP, _ButtonSize, _ButtonSize ) );
				}
				else
				{
					graphics.DrawImage( ThemesHelper.GetSixiImage( "SliderLeftButton_gray", OverviewControlsLib.Properties.Resources.SliderLeftButton_gray ), new Rectangle( 0, SLIDER_TOP, _ButtonSize, _ButtonSize ) );
				}

				// Draw Right Next Arrow
				if ( _IsRightButton == true )
				{
					graphics.DrawImage( ThemesHelper.GetSixiImage( "SliderRightButton_pressed", OverviewControlsLib.Properties.Resources.SliderRightButton_pressed ), new Rectangle( Width - _ButtonSize, SLIDER_TOP, _ButtonSize, _ButtonSize ) );
				}
				else if ( Enabled == true )
				{
					graphics.DrawImage( ThemesHelper.GetSixiImage( "SliderRightButton", OverviewControlsLib.Properties.Resources.SliderRightButton ), new Rectangle( Width - _ButtonSize, SLIDER_TOP, _ButtonSize, _ButtonSize ) );
				}
				else
				{
					graphics.DrawImage( ThemesHelper.GetSixiImage( "SliderRightButton_gray", OverviewControlsLib.Properties.Resources.SliderRightButton_gray ), new Rectangle( Width - _ButtonSize, SLIDER_TOP, _ButtonSize, _ButtonSize ) );
				}
			}
		}

		/// <summary>
		/// Makes its own Graphics because it is called from mouse handlers, outside OnPaint.
		/// </summary>
		private void RepaintButtons()
		{
			using ( Graphics graphics = CreateGraphics() )
			{
				PaintButtons( graphics );
			}
		}
		
		/// <summary>
		/// Does nothing when the value equals the current position. Otherwise it clamps the value,
		/// moves the thumb and raises PositionChanged.
		/// </summary>
		private void ChangePosition( int value )
		{
			if ( value != _Position )
			{
				using ( Graphics graphics = CreateGraphics() )
				{
					PaintSliderButton( graphics, ConditionPosition( value ) );
				}

				if ( PositionChanged != null )
				{
					PositionChanged( this, EventArgs.Empty );
				}
			}
		}

        #endregion
        /// <summary>
        /// Thumb width in pixels. It stays 100 until UpdateContent or RepaintSlider sets it to bar
        /// * 8 / count.
        /// </summary>
        private int _SliderWidth = 100;
        /// <summary>
        /// Taken only in OnMouseMove, around the drag computation.
        /// </summary>
        private object lockThis = new object();

        /// <summary>
        /// The styles route all painting through OnPaint and Repaint. The arrays are created before
        /// anything can paint, the mass boxes before PaintImageBorder can reach them, and the text
        /// updater before SetText registers items. The control starts 8 * 160 = 1280 pixels wide.
        /// </summary>
        public SensorThumbnailDisplay()
		{
			SetStyle( ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true );

			// Initialization
			_OffsetX					=	0;
			_OffsetY					=	0;

			_IsLeftButton				=	false;
			_IsRightButton				=	false;
			_IsTracking					=	false;
			_StartX						=	0;
			_StartPosition				=	0;

			_SelectedIndex				=	0;
			_SelectedTimestamp			=	TimeStampEx.InvalidTimeStamp;
			_SelectedPartID				=	-1;

			hBackgroundBitmap			=	IntPtr.Zero;

			_IsPainted					=	false;

			_ImageTimeStamp			=	new TimeStampEx[MaxImages];
			_ImagePartID			=	new int[MaxImages];

			Size						=	new Size( NUMBER_OF_COLUMNS * PIXELS_PER_COLUMN, Screens.WindowSizes.Is1080pMonitor() ? 164 : 166 );
			_BarWidth					=	Width - 2 * _ButtonSize;

			Font						=	GUIElementsLib.ProjectFonts.SelmerixDefaultFont10;

            InitializeMassControls();

            CreateContextMenu();
            this.ContextMenuStrip = m_cmsOptions;


            m_dynamicControlTextUpdater = new DynamicControlTextUpdater(m_text, m_stringToControls);
            this.SetText();
            m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
        }

    }
}
