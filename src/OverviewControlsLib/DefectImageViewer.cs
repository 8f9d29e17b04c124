/*
 * Shows a strip of up to 16 thumbnail cells in two rows of RowSize columns, with a key column at
 * the right edge for paging. Each cell's time stamp, part ID and sensor, and for mass sensors a
 * MassPictureBox, are supplied by the owner through the Set methods. OnPaint builds a gradient
 * background bitmap once per size, blits it, and then raises ImageRepaint so subscribers can draw
 * on top of it. FinishRepainting paints captions, selection highlights and keys over that
 * background, so it is meant to be called after the cell data or the selection changes. Clicks on
 * a cell update the selection and raise ImageClick. Clicks on the key column only mark a key;
 * ReleaseKey performs the action on release and reports it through PositionChanged, OpenScrolling
 * or CloseScrolling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static Environment.SeriesV;
using GUIElementsLib;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using PopupDialogLib;
using Selmerix.Localization;
using OverviewControlsLib.Properties;

namespace OverviewControlsLib
{
    /// <summary>
    /// Draws everything itself from a cached GDI bitmap plus direct CreateGraphics calls, rather
    /// than through child controls, except for the mass boxes, which are real child controls laid
    /// over the cells.
    /// </summary>
    public class DefectImageViewer : Control
    {
        #region Constants

        /// <summary>
        /// Size of every per-cell array and of the mass box array; the cell setters ignore indices
        /// outside 0..15, and two rows of 8 columns fill it exactly.
        /// </summary>
        public const int MaxImages = 16;

        #endregion

        #region Enums

        /// <summary>
        /// Chooses the gradient of the selected cell's caption strip; red also switches the caption
        /// text to the white brush, the others keep black text.
        /// </summary>
        public enum HighlightColor
        {
            HighlightGreen,
            HighlightYellow,
            HighlightRed
        }

        /// <summary>
        /// Key held between mouse down and release; OnMouseDown sets it from the click position,
        /// and ReleaseKey acts on it and puts it back to None.
        /// </summary>
        private enum PressedKey
        {
            First,
            PageUp,
            PageDown,
            Last,
            OpenScroll,
            CloseScroll,
            None
        }

        #endregion

        #region Delegates

        //Callback function declarations
        public delegate void NotifySaveImages(int SensorID, string ImagePath, string RootFilename);

        #endregion

        #region Events

        //Event declarations
        public event NotifySaveImages SaveDefectiveImages
        {
            // Synchronized accessors lock the control instance while combining delegates, so
            // handlers added from several threads are not lost; the same pattern repeats for every
            // event below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_saveDefectiveImages += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_saveDefectiveImages -= value; }
        }

        /// <summary>
        /// Raised by ReleaseKey after First, PageUp, PageDown or Last, even when Position ended
        /// unchanged, for example PageUp at Position 0.
        /// </summary>
        public event EventHandler PositionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_positionChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_positionChanged -= value; }
        }

        /// <summary>
        /// Raised after a left click on a cell has updated the selection and FinishRepainting has
        /// run, so handlers can read SelectedTimeStamp, SelectedPartID and SelectedIndex.
        /// </summary>
        public event EventHandler ImageClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_imageClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_imageClick -= value; }
        }

        public event EventHandler ResetDisplayMenuSelected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_resetDisplayMenuSelected += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_resetDisplayMenuSelected -= value; }
        }

        /// <summary>
        /// Raised at the end of every OnPaint, after the background has been blitted, so anything
        /// subscribers draw lands on top of it.
        /// </summary>
        public event EventHandler ImageRepaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_imageRepaint += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_imageRepaint -= value; }
        }

        /// <summary>
        /// Raised when the close key is released and scrolling mode has just been switched off.
        /// </summary>
        public event EventHandler CloseScrolling
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_closeScrolling += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_closeScrolling -= value; }
        }

        public event EventHandler OpenScrolling
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_openScrolling += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_openScrolling -= value; }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Invoked with the sensor, folder and file name chosen in the save dialog; the control
        /// itself writes no files.
        /// </summary>
        private NotifySaveImages m_saveDefectiveImages;
        private IContainer components;
        private readonly Misc.GUI.DynamicControlTextUpdater m_dynamicControlTextUpdater;
        private PPopupMenu m_cmsOptions;
        private EventHandler m_positionChanged;
        private EventHandler m_imageClick;
        private EventHandler m_resetDisplayMenuSelected;
        private EventHandler m_imageRepaint;
        private EventHandler m_closeScrolling;
        private EventHandler m_openScrolling;
        /// <summary>
        /// Row offset of the first shown row within the owner's longer list; the paging keys keep
        /// it between 0 and m_LastRow - 1, and SelectedIndex adds it in.
        /// </summary>
        private int m_Position;
        /// <summary>
        /// Per-cell sensor, time stamp and part ID arrays, each indexed by row * m_RowSize +
        /// column.
        /// </summary>
        private int[] m_ImageSensor;
        private long[] m_ImageTimeStamp;
        private int[] m_ImagePartID;
        /// <summary>
        /// Display names indexed by sensor number, read by the save dialog; it holds eight entries.
        /// </summary>
        private string[] m_SensorName;
        /// <summary>
        /// Selected cell within the two visible rows; the row stays 0 or 1 and the column stays
        /// below m_RowSize.
        /// </summary>
        private int m_SelectedRow;
        private int m_SelectedColumn;
        /// <summary>
        /// Index of the last row in the owner's list; values above 1 make the paging keys appear,
        /// and it bounds Last and PageDown.
        /// </summary>
        private int m_LastRow;
        private DefectImageViewer.PressedKey m_PressedKey;
        /// <summary>
        /// X pixel where the key column begins; clicks right of it go to the keys, clicks left of
        /// it select a cell.
        /// </summary>
        private int m_KeyStartX = 1190;
        private int m_RowSize;
        private int m_NumberOfImages;
        /// <summary>
        /// Together with m_SelectedPartID this identifies the selected image; both being 0 means
        /// there is no selection.
        /// </summary>
        private long m_SelectedTimeStamp;
        private int m_SelectedPartID;
        private bool m_EnableSelectionHighlight;
        /// <summary>
        /// Can be overwritten during FinishRepainting from a mass box's pass state, and the new
        /// value then stays for later repaints.
        /// </summary>
        private DefectImageViewer.HighlightColor m_HighlightColor;
        private bool m_ShowScrollingControls;
        /// <summary>
        /// Set by SetImageTime and cleared by ClearTimestamps; the close key is drawn only while
        /// this is true.
        /// </summary>
        private bool m_ImagesPresent;
        /// <summary>
        /// GDI handle of the cached background with its raised edge; zero means OnPaint rebuilds
        /// it, and OnResize and Dispose delete it.
        /// </summary>
        private IntPtr _hBackgroundBitmap;
        /// <summary>
        /// Upper bound on SelectedIndex for a click to select a cell; it defaults to 100.
        /// </summary>
        private int m_MaxIndex;
        /// <summary>
        /// Selects the entries in m_sensorIsMass and m_SensorName; FinishRepainting treats negative
        /// values as 0, and the save dialog gets an empty name for them.
        /// </summary>
        private int m_SelectedSensor;
        /// <summary>
        /// Mass flags indexed by sensor number; FinishRepainting reads the flag of m_SelectedSensor
        /// to decide between mass boxes and plain captions.
        /// </summary>
        private bool[] m_sensorIsMass;

        private readonly StrDict m_text = new StrDict();
        private readonly StringToControlMapping m_stringToControls = new StringToControlMapping();
        private readonly LanguageListener m_languageListener = new LanguageListener();
        /// <summary>
        /// One box per cell, created hidden; FinishRepainting shows and places them only when the
        /// selected sensor is a mass sensor.
        /// </summary>
        private MassPictureBox[] massPics;

        // Context menu
        private ToolStripLabel m_cmOptionsTitle = new ToolStripLabel();
        /// <summary>
        /// Context menu entries; only the title and the save entry are registered for language
        /// updates.
        /// </summary>
        private ToolStripSeparator m_cmOptionsSeparator = new ToolStripSeparator();
        private ToolStripMenuItem m_cmOptionsSaveImages = new ToolStripMenuItem();
        private ToolStripMenuItem m_cmResetDisplay = new ToolStripMenuItem();

        #endregion

        #region Properties

        /// <summary>
        /// When set and the diagnostics colour switch is on, OnPaintBackground and the background
        /// build fill the whole control with this colour.
        /// </summary>
        public System.Nullable<Color> _DebugBackColor { get; set; }

        /// <summary>
        /// Always twice RowSize, because the RowSize setter keeps it in step.
        /// </summary>
        public int NumberOfImages
        {
            get { return m_NumberOfImages; }
        }
        public int SelectedSensor
        {
            get { return m_SelectedSensor; }
            set { m_SelectedSensor = value; }
        }

        /// <summary>
        /// When false, FinishRepainting draws every caption on plain white, even for the selected
        /// cell.
        /// </summary>
        public bool EnableSelectionHighlight
        {
            get
            {
                return m_EnableSelectionHighlight;
            }
            set
            {
                m_EnableSelectionHighlight = value;
            }
        }

        /// <summary>
        /// Setting it also fixes the image count and the key column position. For example, 8 gives
        /// 16 images with the keys at x 1190, while 7 gives 14 images with the keys at x 1045; any
        /// value other than 8 uses 1045.
        /// </summary>
        public int RowSize
        {
            get { return m_RowSize; }
            set
            {
                m_RowSize = value;

                m_NumberOfImages = m_RowSize * 2;

                if (m_RowSize == 8)
                {
                    m_KeyStartX = 1190;
                }
                else
                {
                    m_KeyStartX = 1045;
                }
            }
        }

        /// <summary>The user holds the selected thumbnail: new images don't move the selection (Lane_GUI's sensor view releases it).</summary>
        public bool IsThumbnailHeld { get; set; }

        /// <summary>
        /// Writing it redraws the keys at once, so switching between the open key and the paging
        /// keys shows immediately.
        /// </summary>
        public bool InScrollingMode
        {
            get { return m_ShowScrollingControls; }
            set
            {
                m_ShowScrollingControls = value;
                RepaintKeys();
            }
        }

        /// <summary>
        /// Write-only; read by OnMouseDown to refuse clicks whose SelectedIndex reaches it.
        /// </summary>
        public int MaxIndex
        {
            set { m_MaxIndex = value; }
        }

        /// <summary>
        /// Changes if the sensor is MASS
        /// </summary>
        /// <param name="index">sensorindex</param>
        public void SetSensorIsMass(int index, bool isMass)
        {
            // No range check is made here, so an index outside 0..15 throws. The single save menu
            // item follows the last sensor set, so marking any sensor as mass disables saving.
            m_sensorIsMass[index] = isMass;
            m_cmOptionsSaveImages.Enabled = !isMass;
            Refresh();
        }

        /// <summary>
        /// Out-of-range indices are ignored silently, as in the other cell setters.
        /// </summary>
        public void SetImageSensor(int Index, int SensorIndex)
        {
            if (Index >= 0 && Index < MaxImages)
            {
                m_ImageSensor[Index] = SensorIndex;
            }
        }

        /// <summary>
        /// Any stored time, even -1, marks images as present; -1 itself is what FinishRepainting
        /// treats as an empty cell.
        /// </summary>
        public void SetImageTime(int Index, long Time)
        {
            if (Index >= 0 && Index < MaxImages)
            {
                m_ImageTimeStamp[Index] = Time;
                m_ImagesPresent = true;
            }
        }

        /// <summary>
        /// Sets information for a mass image cell
        /// </summary>
        /// <param name="uReject">Upper Fail Limit</param>
        /// <param name="lReject">Lower Fail Limit</param>
        /// <param name="uWarning">Upper Warning Limit</param>
        /// <param name="lWarning">Lower Warning Limit</param>
        /// <param name="massValue">Value</param>
        /// <param name="units">Units</param>
        public void SetMassImageData(int Index, double uReject, double lReject, double uWarning, double lWarning, double massValue, Msg units, MassPictureBox.dataFormat format)
        {
            // Copies the limits and value into the cell's box, forces the linear arrow and
            // refreshes it; the box becomes visible only when FinishRepainting finds a time stamp
            // in that cell.
            if (Index >= 0 && Index < MaxImages)
            {
                massPics[Index].warningLimitHigh = uWarning;
                massPics[Index].warningLimitLow = lWarning;
                massPics[Index].failLimitHigh = uReject;
                massPics[Index].failLimitLow = lReject;
                massPics[Index].value = massValue;
                massPics[Index].ArrowState = MassPictureBox.arrowState.linear;
                massPics[Index].units = units;
                massPics[Index].DataFormat = format;
                massPics[Index].Refresh();
            }
        }

        public void SetImagePartID(int Index, int ID)
        {
            if (Index >= 0 && Index < MaxImages)
            {
                m_ImagePartID[Index] = ID;
            }
        }

        /// <summary>
        /// Has no range check; sensor numbers must stay within the eight entries.
        /// </summary>
        public void SetSensorName(int SensorIndex, string Name)
        {
            m_SensorName[SensorIndex] = Name;
        }

        /// <summary>
        /// Finds the cell by part ID only. The break leaves just the inner loop, so with a
        /// duplicate ID the match in the later row wins: with RowSize 8 and the ID at cells 2 and
        /// 10, row 1, column 2 is chosen. When the ID is found, SetSelectionAndUpdate searches
        /// again, sets the time stamp and repaints; when it is not found, nothing is repainted and
        /// the row and column stay as they were.
        /// </summary>
        public void SetSelectionByPartID(int PartID, long TimeStamp, HighlightColor Color)
        {
            m_SelectedPartID = PartID;
            m_HighlightColor = Color;
            
            int RowFound = -1;
            int ColumnFound = -1;
            // Scans up to m_LastRow even though only two rows are visible; the Length check keeps
            // the index inside the 16-entry array.
            for (int Row = 0; Row <= m_LastRow; Row++)
            {
                for (int Column = 0; Column < m_RowSize; Column++)
                {
                    int Index = Row * m_RowSize + Column;
                    if (Index < m_ImagePartID.Length)
                    {
                        if (m_ImagePartID[Index] == PartID)
                        {
                            // found it
                            RowFound = Row;
                            ColumnFound = Column;
                            break;
                        }
                    }
                }
            }

            if (RowFound >= 0)
            {
                m_SelectedRow = RowFound;
                m_SelectedColumn = ColumnFound;

                SetSelectionAndUpdate(TimeStamp, PartID, Color);
            }
            else
            {
                // Remove any current selection
                m_SelectedTimeStamp = 0;
                m_SelectedPartID = 0;
            }
        }

        /// <summary>
        /// Stores the selection and locates its cell by part ID, ignoring the time stamp, but does
        /// not repaint. When the ID is absent, the stored time stamp and part ID are cleared, so
        /// later highlight comparisons match no cell.
        /// </summary>
        public void SetSelection(long TimeStamp, int PartID, HighlightColor Color)
        {
            m_SelectedTimeStamp = TimeStamp;
            m_SelectedPartID = PartID;
            m_HighlightColor = Color;
            
            int RowFound = -1;
            int ColumnFound = -1;
            for (int Row = 0; Row <= m_LastRow; Row++)
            {
                for (int Column = 0; Column < m_RowSize; Column++)
                {
                    int Index = Row * m_RowSize + Column;
                    if (Index < m_ImagePartID.Length)
                    {
                        if (m_ImagePartID[Index] == PartID)
                        {
                            // found it
                            RowFound = Row;
                            ColumnFound = Column;
                            break;
                        }
                    }
                }
            }

            if (RowFound >= 0)
            {
                m_SelectedRow = RowFound;
                m_SelectedColumn = ColumnFound;
            }
            else
            {
                // Remove any current selection
                m_SelectedTimeStamp = 0;
                m_SelectedPartID = 0;
            }
        }
        
        /// <summary>
        /// Same as SetSelection, followed by an immediate redraw of captions and keys.
        /// </summary>
        public void SetSelectionAndUpdate(long TimeStamp, int PartID, HighlightColor Color)
        {
            SetSelection(TimeStamp, PartID, Color);
            FinishRepainting();
        }
        
        /// <summary>
        /// Additionally switches to scrolling mode before the repaint, so the paging and close keys
        /// replace the open key.
        /// </summary>
        public void SetSelectionAndLock(long TimeStamp, int PartID, HighlightColor Color)
        {
            SetSelection(TimeStamp, PartID, Color);
            m_ShowScrollingControls = true;
            FinishRepainting();
        }

        public int LastRow
        {
            set { m_LastRow = value; }
        }

        /// <summary>
        /// Plain storage; setting it raises no PositionChanged and triggers no repaint.
        /// </summary>
        public int Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        /// <summary>
        /// Position of the selected image in the owner's full list. For example, Position 3, row 1,
        /// column 2 and RowSize 8 give (3 + 1) * 8 + 2 = 34.
        /// </summary>
        public int SelectedIndex
        {
            get { return (m_Position + m_SelectedRow) * m_RowSize + m_SelectedColumn; }
        }

        /// <summary>
        /// The selected thumbnail's part, time stamp and sensor (Lane_GUI's main window asks for them); false,
        /// with -1 and the invalid stamp, when no thumbnail is selected.
        /// </summary>
        public bool GetSelectedThumbnail(out int partID, out Misc.Timing.TimeStampEx timeStamp, out int sensorIndex)
        {
            // Uses the visible cell index without Position, because the per-cell arrays hold only
            // the shown rows.
            int cell = m_SelectedRow * m_RowSize + m_SelectedColumn;
            if (((m_SelectedPartID == 0) && (m_SelectedTimeStamp == 0)) || (m_ImageSensor == null) || (cell < 0) || (cell >= m_ImageSensor.Length))
            {
                partID = -1;
                timeStamp = Misc.Timing.TimeStampEx.InvalidTimeStamp;
                sensorIndex = -1;
                return false;
            }
            partID = m_SelectedPartID;
            // The stored stamp becomes the first argument, with 0 as the second.
            timeStamp = new Misc.Timing.TimeStampEx(m_SelectedTimeStamp, 0);
            sensorIndex = m_ImageSensor[cell];
            return true;
        }

        #endregion

        #region Constructor

        public DefectImageViewer()
        {
            // All drawing happens in OnPaint and the drawing helpers; Opaque together with the
            // empty base-less OnPaintBackground stops Windows from erasing the control first.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            m_Position = 0;
            // New arrays hold 0, so every cell counts as filled with time stamp 0 until
            // ClearTimestamps writes -1.
            m_ImageSensor = new int[MaxImages];
            m_ImageTimeStamp = new long[MaxImages];
            m_ImagePartID = new int[MaxImages];
            m_SensorName = new string[8];
            m_SelectedRow = 0;
            m_SelectedColumn = 0;
            m_HighlightColor = HighlightColor.HighlightRed;
            m_LastRow = 0;
            // Set through the property so NumberOfImages and m_KeyStartX are set as well.
            RowSize = 8;
            m_EnableSelectionHighlight = false;
            m_ShowScrollingControls = false;
            m_ImagesPresent = false;
            m_MaxIndex = 100;
            _hBackgroundBitmap = IntPtr.Zero;
            m_sensorIsMass = new bool[MaxImages];
            m_SelectedSensor = 0;

            //GUIMassPicBoxes
            InitializeMassControls();

            CreateContextMenu();
            ContextMenuStrip = m_cmsOptions;

            // The updater must exist before SetText, which registers the menu items with it.
            m_dynamicControlTextUpdater = new DynamicControlTextUpdater(m_text, m_stringToControls);
            SetText();
            // Language changes call ReSetText, which can run on any thread and switches to the UI
            // thread itself.
            m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
        }

        #endregion

        #region Text Methods

        /// <summary>
        /// Rebuilds the key table and registers the title and the save item, so they pick up
        /// translated text on every language change.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@Defect Image Options", "`Defect Image Options");
            m_text.Add("@Save Defect Images", "`Save Defect Images");

            m_cmResetDisplay.Text = "Reset Display";  //These build in the english language/language file is not yet setup

            RegisterControl("@Defect Image Options", m_cmOptionsTitle);
            RegisterControl("@Save Defect Images", m_cmOptionsSaveImages);

            ReSetText();
        }

        /// <summary>
        /// Language events may arrive off the UI thread, so the call is re-posted with BeginInvoke;
        /// UpdateText then rewrites the registered items, and Invalidate repaints.
        /// </summary>
        private void ReSetText()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReSetText));
                return;
            }

            m_dynamicControlTextUpdater.UpdateText();
            this.Invalidate(); 
        }

        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            ReSetText();
        }

        /// <summary>
        /// Looks the key up in the current text table, with optional formatting arguments.
        /// </summary>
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

        #region Context Menu

        /// <summary>
        /// The menu is owned by the components container, which Dispose releases. The items appear
        /// as title, separator, save and reset, in that order.
        /// </summary>
        private void CreateContextMenu()
        {
            components = new System.ComponentModel.Container();
            this.m_cmsOptions = new PopupDialogLib.PPopupMenu(components);
            this.m_cmsOptions._Mode = PopupDialogLib.PPopupMenu.Mode.FormContextMenu;
            this.m_cmsOptions.Font = new System.Drawing.Font("Arial Unicode MS", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmsOptions.Name = "m_cmsOptions";
            this.m_cmsOptions.ShowImageMargin = false;
            this.m_cmsOptions.Size = new System.Drawing.Size(36, 4);

            this.m_cmOptionsTitle.Font = GUIElementsLib.ProjectFonts.MenuTitleFont;

            this.m_cmOptionsSeparator.Name = "tsmSeparator";
            this.m_cmOptionsSeparator.Size = new System.Drawing.Size(198, 5);

            this.m_cmOptionsSaveImages.Click += Event_SaveImages;

            this.m_cmResetDisplay.Click += Event_ResetDisplay;

            this.m_cmsOptions.ShowCheckMargin = false;
            this.m_cmsOptions.Items.AddRange(new ToolStripItem[]
            {
                this.m_cmOptionsTitle,
                this.m_cmOptionsSeparator,
                this.m_cmOptionsSaveImages,
                this.m_cmResetDisplay
            });
        }

        /// <summary>
        /// The control only forwards the menu choice; subscribers decide what resetting means.
        /// </summary>
        private void Event_ResetDisplay(object sender, EventArgs e)
        {
            if (m_resetDisplayMenuSelected != null)
            {
                m_resetDisplayMenuSelected(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only a dialog result of OK raises SaveDefectiveImages, passing the chosen path and file
        /// name. A sensor number above the name table throws, and the exception goes to the default
        /// handler.
        /// </summary>
        private void Event_SaveImages(object sender, EventArgs e)
        {
            try
            {
                string sSensorName = "";

                // A negative sensor number leaves the dialog with an empty sensor name instead of
                // indexing the table.
                if (SelectedSensor >= 0)
                {
                    sSensorName = m_SensorName[SelectedSensor];
                }

                using (FormImageSave frmSaveImage = new FormImageSave(GetText("@Save Defect Images"), SelectedSensor, sSensorName, true))
                {
                    frmSaveImage._SaveImage = true;
                    frmSaveImage._SaveGraphics = false;

                    if (frmSaveImage.ShowDialog(this) == DialogResult.OK)
                    {
                        if (m_saveDefectiveImages != null)
                        {
                            m_saveDefectiveImages(SelectedSensor, frmSaveImage._SavePath, frmSaveImage._Filename);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler's result decides whether the exception is rethrown or swallowed.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #endregion

        #region Mass image methods

        /// <summary>
        /// Create mass image boxes
        /// </summary>
        private void InitializeMassControls()
        {
            // Creates one hidden child box per cell and routes its mouse events back into this
            // control's click logic.
            massPics = new MassPictureBox[MaxImages];
            for (int i = 0; i < MaxImages; ++i)
            {
                massPics[i] = new MassPictureBox();
                this.massPics[i].Visible = false;
                Controls.Add(this.massPics[i]);

                massPics[i].MouseDown += OnMassMouseDown;
                massPics[i].MouseUp += OnMassMouseUp;
            }
        }

        /// <summary>
        /// MouseDown for mass image boxes
        /// Moves the object so the mouse coordinates are relative to the overview box
        /// Raises the mouse event
        /// </summary>
        private void OnMassMouseDown(object sender, MouseEventArgs e)
        {
            // Adds the box location to turn box coordinates into viewer coordinates. For example,
            // a click at (10, 20) in a box at (310, 4) becomes (320, 24), which is column 2, row
            // 0.
            MassPictureBox senderGraph = (MassPictureBox)sender;
            MouseEventArgs eArgs = new MouseEventArgs(e.Button, e.Clicks, e.X + senderGraph.Location.X, e.Y + senderGraph.Location.Y, e.Delta);
            OnMouseDown(eArgs);
        }

        /// <summary>
        /// Sends a MouseDown and MouseUp event because Mass GUI control doesn't support clicking
        /// MouseDown and MouseUp is more robust than raise click event
        /// Relative coordinates are supported in conversion
        /// </summary>
        private void OnMassMouseUp(object sender, MouseEventArgs e)
        {
            // Runs OnMouseDown as well as OnMouseUp with the translated point, so a press and
            // release on a mass box runs the selection logic twice, once on each event.
            MassPictureBox senderGraph = (MassPictureBox)sender;
            MouseEventArgs eArgs = new MouseEventArgs(e.Button, e.Clicks, e.X + senderGraph.Location.X, e.Y + senderGraph.Location.Y, e.Delta);
            OnMouseDown(eArgs);
            OnMouseUp(eArgs);
        } 

        #endregion

        #region Overrides and Event Handlers
        /// <summary>
        /// The background handle is unmanaged, so it is deleted whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            if (_hBackgroundBitmap != IntPtr.Zero)
            {
                GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Drops the cached background so the next OnPaint rebuilds it at the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (_hBackgroundBitmap != IntPtr.Zero)
            {
                GDI.DeleteObject(_hBackgroundBitmap);
                _hBackgroundBitmap = IntPtr.Zero;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// Binds the C runtime localtime, which reads the seconds value behind the pointer and
        /// returns a pointer to a runtime-owned broken-down time, or null on failure.
        /// </summary>
        [DllImport("msvcrt.dll", EntryPoint="localtime")]
        private static extern IntPtr _localtime64(IntPtr timer);

        /// <summary>
        /// Field order mirrors the C runtime's time structure so the returned pointer can be read
        /// directly; ConvertTimeStamp uses only the hour, minute and second.
        /// </summary>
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
        
        /// <summary>
        /// When no cached bitmap exists, builds the gradient, converts it to a GDI bitmap and draws
        /// the raised edge into its pixels. On every call, it then copies the cached bitmap to the
        /// screen. OnPaint itself draws neither captions nor keys.
        /// </summary>
        protected override unsafe void OnPaint(PaintEventArgs e)
        {
            if (_hBackgroundBitmap == IntPtr.Zero)
            {
                Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppPArgb);
                Graphics graphics = Graphics.FromImage(bitmap);
                using (LinearGradientBrush PatternBrush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), ProjectColors.LightBlueBackFadeColor, ProjectColors.LightBlueBackColor, LinearGradientMode.Vertical))
                {
                    graphics.FillRectangle(PatternBrush, new Rectangle(0, 0, Width, Height));
                }

                IntPtr hGraphicsDC = graphics.GetHdc();

                //Cannot be put into using off ReleaseDC has been called
                GDI.BITMAP BackBMP = new GDI.BITMAP();
                {
                    // GetObject fills BackBMP with the bitmap's details, and its bmBits pointer
                    // lets RaisedEdge draw the edge directly into the cached pixels.
                    _hBackgroundBitmap = bitmap.GetHbitmap();
                    GDI.GetObject(_hBackgroundBitmap, GDI.BITMAP._SizeOf, ref BackBMP);
                    RaisedEdge.Instance().AddEdge(BackBMP.bmBits, Width, Height, false);

                    if (_DebugBackColor != null && Environment.SeriesV.ControlDesign.ShowDiagnosticsColors.On)
                    {
                        using (Brush brush = new SolidBrush(_DebugBackColor.Value))
                        {
                            graphics.FillRectangle(brush, new Rectangle(0, 0, Width, Height));
                        }
                    }
                }

                graphics.ReleaseHdc();
                graphics.Dispose();
            }

            // Blits through a temporary memory DC. The previous object is selected back before
            // DeleteDC so the cached bitmap stays valid and is no longer selected into a DC.
            IntPtr hOtherDC = e.Graphics.GetHdc();
            IntPtr HdcBitmap = GDI.CreateCompatibleDC(hOtherDC);
            IntPtr HPreviousObject = GDI.SelectObject(HdcBitmap, _hBackgroundBitmap);

            GDI.BitBlt(hOtherDC, 0, 0, Width, Height, HdcBitmap, 0, 0, GDI.TernaryRasterOperations.SRCCOPY);

            GDI.SelectObject(HdcBitmap, HPreviousObject);

            GDI.DeleteDC(HdcBitmap);

            e.Graphics.ReleaseHdc();

            if (m_imageRepaint != null)
            {
                m_imageRepaint(this, new EventArgs());
            }
        }

        /// <summary>
        /// Base is not called, so nothing is erased unless the diagnostics colour is on.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (_DebugBackColor != null && Environment.SeriesV.ControlDesign.ShowDiagnosticsColors.On)
            {
                using (Brush brush = new SolidBrush(_DebugBackColor.Value))
                {
                    pevent.Graphics.FillRectangle(brush, Bounds);
                }
            }
        }

        /// <summary>
        /// Clips the control to the rounded outline built from the client rectangle, so the corners
        /// show the parent.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            GraphicsPath Borders = RoundedRectangles.CreateBorder(ClientRectangle, 20);

            Region = new Region(Borders);

            base.OnSizeChanged(e);
        }
        
        /// <summary>
        /// Base runs first so MouseDown subscribers are notified. For the key column with scrolling
        /// shown and m_LastRow above 1, y below 50 marks First, below 90 PageUp, 131 to 169
        /// PageDown and 170 to 209 Last. The band from 210 to 249 marks CloseScroll even with one
        /// row. With scrolling hidden, y below 70 marks OpenScroll. The action happens on release.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);

                if (e.Button == MouseButtons.Left)
                {
                    m_PressedKey = PressedKey.None;
                    if (e.X > m_KeyStartX)
                    {
                        // key pressed
                        if (m_ShowScrollingControls)
                        {
                            if (m_LastRow > 1)
                            {
                                if (e.Y < 50)
                                {
                                    m_PressedKey = PressedKey.First;
                                }
                                else if (e.Y < 90)
                                {
                                    m_PressedKey = PressedKey.PageUp;
                                }
                                else if (e.Y > 130)
                                {
                                    if (e.Y < 170)
                                    {
                                        m_PressedKey = PressedKey.PageDown;
                                    }
                                    else if (e.Y < 210)
                                    {
                                        m_PressedKey = PressedKey.Last;
                                    }
                                }
                            }
                            if ((e.Y >= 210) && (e.Y < 250))
                            {
                                m_PressedKey = PressedKey.CloseScroll;
                            }
                        }
                        else
                        {
                            if (e.Y < 70)
                            {
                                m_PressedKey = PressedKey.OpenScroll;
                            }
                        }
                        RepaintKeys();
                    }
                    else
                    {
                        // Maps the click to a cell, clamped to the two rows and the row width. For
                        // example, (300, 180) gives row 1, column 2.
                        m_SelectedRow = e.Y / 125;
                        if (m_SelectedRow < 0)
                        {
                            m_SelectedRow = 0;
                        }
                        if (m_SelectedRow > 1)
                        {
                            m_SelectedRow = 1;
                        }

                        m_SelectedColumn = e.X / 145;
                        if (m_SelectedColumn < 0)
                        {
                            m_SelectedColumn = 0;
                        }

                        if (m_SelectedColumn >= m_RowSize)
                        {
                            m_SelectedColumn = m_RowSize - 1;
                        }

                        int Index = m_SelectedRow * m_RowSize + m_SelectedColumn;
                        // Both the visible index and the full-list index must be in range. For
                        // example, Position 6, row 1, column 3 and RowSize 8 give SelectedIndex
                        // 59, below the default 100.
                        if ((Index >= 0) && (Index < MaxImages) && (SelectedIndex < m_MaxIndex))
                        {
                            // Copies the clicked cell's stamp and part, enters scrolling mode,
                            // repaints, and only then tells ImageClick subscribers.
                            m_SelectedTimeStamp = m_ImageTimeStamp[Index];
                            m_SelectedPartID = m_ImagePartID[Index];
                            m_ShowScrollingControls = true;
                            FinishRepainting();
                            if (m_imageClick != null)
                            {
                                m_imageClick(this, new EventArgs());
                            }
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

        /// <summary>
        /// Base is not called, so MouseUp subscribers of this control are not raised here; a left
        /// release performs the pressed key.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseKey();
            }
        }

        /// <summary>
        /// Leaving the control also releases, so a key pressed and then dragged off still performs
        /// its action.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            ReleaseKey();
        }
        #endregion

        #region Methods

        public long SelectedTimeStamp
        {
            get { return m_SelectedTimeStamp; }
        }

        public int SelectedPartID
        {
            get { return m_SelectedPartID; }
        }

        /// <summary>
        /// Passes the parameter's address to localtime. The result is placed on a fixed date so
        /// that only the time of day is formatted as HH:mm:ss. A null result gives an empty
        /// caption.
        /// </summary>
        private string ConvertTimeStamp(long TimeStamp)
        {
            unsafe
            {
                TM* t = (TM*)(void*)_localtime64((IntPtr)(&TimeStamp));

                if ((IntPtr)t != IntPtr.Zero)
                {
                    DateTime dt = new DateTime(2000, 1, 1, t->tm_hour, t->tm_min, t->tm_sec);
                    return TimeAndDate.Format(dt, "{0:HH:mm:ss}");
                }
            }
            return "";
        }

        /// <summary>
        /// Position stays between 0 and m_LastRow - 1, since two rows are shown. PageUp steps back
        /// 2, or 1 when Position is 1. With m_LastRow 10, PageDown moves 6 to 8, then 8 to 9, then
        /// stays at 9, and Last jumps to 9. Each case ends with the key released and the keys
        /// redrawn.
        /// </summary>
        private void ReleaseKey()
        {
            switch (m_PressedKey)
            {
                case PressedKey.First:
                    m_Position = 0;

                    if (m_positionChanged != null)
                    {
                        m_positionChanged(this, new EventArgs());
                    }
                    break;
                case PressedKey.PageUp:
                    if (m_Position > 1)
                    {
                        m_Position -= 2;
                    }
                    else
                        if (m_Position > 0)
                        {
                            m_Position--;
                        }
                    if (m_positionChanged != null)
                    {
                        m_positionChanged(this, new EventArgs());
                    }
                    break;
                case PressedKey.PageDown:
                    if (m_Position < m_LastRow - 3)
                    {
                        m_Position += 2;
                    }
                    else
                        if (m_Position < m_LastRow - 1)
                        {
                            m_Position++;
                        }
                    if (m_positionChanged != null)
                    {
                        m_positionChanged(this, new EventArgs());
                    }
                    break;
                case PressedKey.Last:
                    m_Position = m_LastRow - 1;

                    if (m_positionChanged != null)
                    {
                        m_positionChanged(this, new EventArgs());
                    }
                    break;
                case PressedKey.OpenScroll:
                    m_ShowScrollingControls = true;
                    if (m_openScrolling != null)
                    {
                        m_openScrolling(this, new EventArgs());
                    }
                    break;
                case PressedKey.CloseScroll:
                    m_ShowScrollingControls = false;
                    if (m_closeScrolling != null)
                    {
                        m_closeScrolling(this, new EventArgs());
                    }
                    break;
            }
            m_PressedKey = PressedKey.None;
            RepaintKeys();
        }

        /// <summary>
        /// First copies a 50 by 240 block of the background over the key column to erase the
        /// previous key images. The HDC is released before DrawImage, because GDI+ drawing on a
        /// Graphics fails while its HDC is held.
        /// </summary>
        private void PaintKeys(Graphics graphics)
        {
            IntPtr HGraphicsDC = graphics.GetHdc();
            IntPtr HdcBitmap = GDI.CreateCompatibleDC(HGraphicsDC);
            IntPtr HPreviousObject = GDI.SelectObject(HdcBitmap, _hBackgroundBitmap);

            GDI.BitBlt(HGraphicsDC, m_KeyStartX, 10, 50, 240, HdcBitmap, m_KeyStartX, 10,
                       GDI.TernaryRasterOperations.SRCCOPY);

            GDI.SelectObject(HdcBitmap, HPreviousObject);

            GDI.DeleteDC(HdcBitmap);
            graphics.ReleaseHdc();
            if (m_ShowScrollingControls)
            {
                if (m_LastRow > 1)
                {
                    if (m_PressedKey == PressedKey.First)
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallFirstKey_pressed, m_KeyStartX, 3);
                    }
                    else
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallFirstKey, m_KeyStartX, 3);
                    }

                    if (m_PressedKey == PressedKey.PageUp)
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallPageUpKey_pressed, m_KeyStartX, 43);
                    }
                    else
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallPageUpKey, m_KeyStartX, 43);
                    }

                    if (m_PressedKey == PressedKey.PageDown)
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallPageDownKey_pressed, m_KeyStartX, 123);
                    }
                    else
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallPageDownKey, m_KeyStartX, 123);
                    }

                    if (m_PressedKey == PressedKey.Last)
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallLastKey_pressed, m_KeyStartX, 163);
                    }
                    else
                    {
                        graphics.DrawImage(OverviewBitmaps.SmallLastKey, m_KeyStartX, 163);
                    }
                }

                // The close key is shown only while images are present; its click band is checked
                // without this condition.
                if (m_ImagesPresent)
                {
                    if (m_PressedKey == PressedKey.CloseScroll)
                    {
                        graphics.DrawImage(Resources.CancelPressed, new Rectangle(m_KeyStartX, 203, 40, 40));
                    }
                    else
                    {
                        graphics.DrawImage(Resources.Cancel, new Rectangle(m_KeyStartX, 203, 40, 40));
                    }
                }
            }
            else
            {
                if (m_LastRow > 1)
                {
                    if (m_PressedKey == PressedKey.OpenScroll)
                    {
                        graphics.DrawImage(Resources.DefectScrollButton_pressed, m_KeyStartX, 3);
                    }
                    else
                    {
                        graphics.DrawImage(Resources.DefectScrollButton, m_KeyStartX, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the keys at once outside the paint cycle on a temporary Graphics that is disposed
        /// afterwards.
        /// </summary>
        private void RepaintKeys()
        {
            Graphics graphics = CreateGraphics();

            PaintKeys(graphics);

            graphics.Dispose();
        }

        /// <summary>
        /// Writes -1 to every time stamp, which FinishRepainting treats as an empty cell; part IDs
        /// and sensors stay as they were.
        /// </summary>
        public void ClearTimestamps()
        {
            for (int i = 0; i < MaxImages; i++)
            {
                m_ImageTimeStamp[i] = -1;
            }
            m_ImagesPresent = false;
        }

        /// <summary>
        /// Restores the background behind empty cells, redraws the keys, hides or places the mass
        /// boxes, and draws each filled cell's caption strip. For column 2, row 1, the blank area
        /// starts at (310, 132) and the caption strip at (310, 237), 140 by 15 pixels.
        /// </summary>
        public void FinishRepainting()
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            Graphics otherDC = CreateGraphics();

            IntPtr hOtherDC = otherDC.GetHdc();
            IntPtr HdcBitmap = GDI.CreateCompatibleDC(hOtherDC);
            IntPtr HPreviousObject = GDI.SelectObject(HdcBitmap, _hBackgroundBitmap);

            // Any exception inside is swallowed by the empty catch, so a drawing failure ends the
            // repaint without notice.
            try
            {
                // Covers two rows of m_RowSize cells, which is at most 16 entries when RowSize is
                // 8.
                for (int rows = 0; rows < 2; rows++) // Make blank cells to the background goes through
                {
                    for (int columns = 0; columns < m_RowSize; columns++)
                    {
                        if (m_ImageTimeStamp[rows * m_RowSize + columns] == -1)
                        {
                            GDI.BitBlt(hOtherDC, 20 + columns * 145, 7 + rows * 125, 140, 122, HdcBitmap,
                                           20 + columns * 145, 7 + rows * 125, GDI.TernaryRasterOperations.SRCCOPY);
                        }
                    }
                }
                GDI.SelectObject(HdcBitmap, HPreviousObject);

                GDI.DeleteDC(HdcBitmap);


                // The HDC must be released before PaintKeys takes its own HDC from the same
                // Graphics.
                otherDC.ReleaseHdc();

                PaintKeys(otherDC);

                Font DefaultFont = ProjectFonts.SelmerixDefaultFont10;
                SolidBrush WhiteBrush = new SolidBrush(Color.White);
                SolidBrush BlackBrush = new SolidBrush(Color.Black);
                SolidBrush InverseBrush = new SolidBrush(Color.White);
                bool WhiteBack = true;

                // The flag of the selected sensor decides for all cells whether mass boxes or
                // plain cells are shown.
                int sensorIndex = m_SelectedSensor;
                if (sensorIndex < 0)
                    sensorIndex = 0;

                bool isMass = false;

                if (m_sensorIsMass[sensorIndex])
                    isMass = true;

                if(!isMass)
                {
                    for(int i = 0; i < MaxImages; i++)
                        massPics[i].Visible = false;
                }
                  

                for(int rows = 0; rows < 2; rows++)
                {
                    for(int columns = 0; columns < m_RowSize; columns++)
                    {
                        int index = rows * m_RowSize + columns;
                        
                        if(m_ImageTimeStamp[index] != -1)
                        {
                            if(isMass)
                            {
                                // A box is placed only when it is hidden, at 104 pixels high, so
                                // the caption strip at y 112 below it stays visible.
                                if(index < MaxImages && massPics[index].Visible == false)
                                {
                                    massPics[index].Visible = true;
                                    massPics[index].Location = new Point(20 + columns * 145, 4 + rows * 125);
                                    massPics[index].Size = new Size(140, 104);
                                    massPics[index].Refresh();
                                    massPics[index].drawBackground = true;
                                    massPics[index].ArrowState = MassPictureBox.arrowState.linear;
                                }
                            }
                            else
                            {
                                if (index < MaxImages)
                                    massPics[index].Visible = false;
                            }

                            // Highlighting needs the switch enabled and both the stamp and the
                            // part of the cell to match the stored selection.
                            if (m_EnableSelectionHighlight && (m_SelectedTimeStamp == m_ImageTimeStamp[rows * m_RowSize + columns]) && (m_SelectedPartID == m_ImagePartID[rows * m_RowSize + columns]))
                            {
                                //If massbox pass state highlightcolor = passstate
                                if(isMass)
                                {
                                    // For mass cells the highlight follows the box's pass state:
                                    // fail gives red, warning gives yellow, anything else gives
                                    // green.
                                    if(massPics[index].GetPassState(WarningsOption._Enabled) == MassPictureBox.passState.fail)
                                    {
                                        m_HighlightColor = HighlightColor.HighlightRed; 
                                    }
                                    else if(massPics[index].GetPassState(WarningsOption._Enabled) == MassPictureBox.passState.warning)
                                    {
                                        m_HighlightColor = HighlightColor.HighlightYellow; 
                                    }
                                    else
                                    {
                                        m_HighlightColor = HighlightColor.HighlightGreen; 
                                    }
                                }

                                LinearGradientBrush PatternBrush;
                                // Red sets WhiteBack to false, so the caption uses the white
                                // inverse brush; yellow and green keep black text.
                                switch (m_HighlightColor)
                                {
                                    case HighlightColor.HighlightRed:
                                        PatternBrush = new LinearGradientBrush(new Rectangle(20 + columns * 145, 112 + rows * 125, 140, 15), ProjectColors.ErrorBackColor, ProjectColors.ErrorBackFadeColor, 90.0f);
                                        WhiteBack = false;
                                        break;
                                    case HighlightColor.HighlightYellow:
                                        PatternBrush = new LinearGradientBrush(new Rectangle(20 + columns * 145, 112 + rows * 125, 140, 15), ProjectColors.WarningBackColor, ProjectColors.WarningBackFadeColor, 90.0f);
                                        WhiteBack = true;
                                        break;
                                    case HighlightColor.HighlightGreen:
                                    default:
                                        PatternBrush = new LinearGradientBrush(new Rectangle(20 + columns * 145, 112 + rows * 125, 140, 15), ProjectColors.SelectedBackColor, ProjectColors.SelectedBackFadeColor, 90.0f);
                                        WhiteBack = true;
                                        break;
                                }

                                otherDC.FillRectangle(PatternBrush, new Rectangle(20 + columns * 145, 112 + rows * 125, 140, 15));
                                
                                PatternBrush.Dispose();
                            }
                            else
                            {
                                otherDC.FillRectangle(WhiteBrush, new Rectangle(20 + columns * 145, 112 + rows * 125, 140, 15));
                                WhiteBack = true;
                            }
                            // The text rectangle is 143 wide against the 140-wide strip, and it is
                            // centred both ways by format.
                            otherDC.DrawString(ConvertTimeStamp(m_ImageTimeStamp[rows * m_RowSize + columns]), DefaultFont, WhiteBack ? BlackBrush : InverseBrush, new Rectangle(20 + columns * 145, 112 + rows * 125, 143, 15), format);   
                        }
                        else
                        {
                            // Empty cells always hide their mass box, even for mass sensors.
                            massPics[index].Visible = false;
                        }
                    }
                }

                WhiteBrush.Dispose();
                BlackBrush.Dispose();
                InverseBrush.Dispose();
                otherDC.Dispose();
            }
            catch
            {
            }
        }

        #endregion
    }
}
