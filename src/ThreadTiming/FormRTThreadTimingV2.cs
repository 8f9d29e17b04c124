/*
 * Shows recorded timing data as a horizontal time chart. Each timed thread gets a row of crosses
 * and events get their own top row. A strip above the chart carries the fixed-point pin, the
 * manual reference line and per-sensor detect and reject estimates. Data comes from the
 * connectable live exchange instance or a saved .ttd file; GetData fills m_timingTable, resets the
 * selection and calls UpdateTimingGraphData, which rebuilds the column layout, vertical layout,
 * TimingScale mapping and the ThreadGraph and EventGraph visuals that the Paint handler only
 * reads. Clicks and Prev/Next change the selection, then recompute part, sensor and frame IDs, the
 * marker estimates, the buttons and the info text before a repaint.
 */
using Misc.Exceptions;
using PopupDialogLib;
using Selmerix.Localization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ThreadTiming.Resources;
using Screens;

#pragma warning disable IDE1006 // Naming Styles
namespace ThreadTiming
{
	public partial class FormRTThreadTimingV2 : PopupDialogLib.PShadowForm
	{
		/// <summary>
		/// Thread-index value meaning the events row. GetThreadIndexFromLocation returns it for
		/// clicks in the row just above TimingTop_pix. The selection, navigation and paint code
		/// compare m_ndxSelectedThread against it instead of using it as an index into
		/// TimedThreads.
		/// </summary>
		const int NDX_THREAD_EVENTS_SELECTED = -2;

		#region Data Source

		/// <summary>
		/// Backing field read by UpdateDataSourceLabel. It starts at eNone, which is why the
		/// constructor calls OnDataSourceChanged directly to show "No Data".
		/// </summary>
		private DataSource m_dataSource;

		enum DataSource
		{
			eNone,
			eFile,
			eLiveRT,
		}

		/// <summary>
		/// Assigning through this property, not the field, is what refreshes lblDataSource, because
		/// the setter calls OnDataSourceChanged after storing the value.
		/// </summary>
		private DataSource _DataSource
		{
			get { return m_dataSource; }
			set { m_dataSource = value; OnDataSourceChanged(); }
		}
		#endregion Data Source

		#region Exchange Instance
		/// <summary>
		/// Source of the table: the connectable live instance from GetLiveData or a file-backed
		/// instance from LoadSavedData. GetData does nothing while it is null.
		/// </summary>
		private RTThreadTiming.ThreadTimingV2DataExchange m_exchangeInstance;

		private RTThreadTiming.ThreadTimingV2DataExchange _ExchangeInstance
		{
			get { return m_exchangeInstance; }
			set
			{
				m_exchangeInstance = value;
			}
		}

		#endregion Exchange Instance

		#region Members

		/// <summary>
		/// Text lookup used by GetText; SetText clears it before the captions are reassigned.
		/// </summary>
		private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

		/// <summary>
		/// Passed to the exchange instance's GetTimingTable in GetData. Every layout, selection and
		/// paint routine reads thread, event, sensor and rejector data from it, and the field is
		/// created here so it is never null.
		/// </summary>
		private RTThreadTiming.TimingTable m_timingTable = new RTThreadTiming.TimingTable();

		/// <summary>
		/// One ThreadGraph per timed thread, index-aligned with m_timingTable.TimedThreads.
		/// UpdateTimingGraphData recreates the array when the thread count changes, and
		/// UpdatePartInfo and Paint use one index for both arrays.
		/// </summary>
		private ThreadGraph[] m_threadGraphs = new ThreadGraph[0];
		/// <summary>
		/// Per-thread visibility flags, index-aligned with TimedThreads. GetData sets all to true
		/// and the Filter/View dialog replaces the whole array; rows are mapped through
		/// GetThreadIndexFromVisibleRowIndex so hidden threads take no row.
		/// </summary>
		private bool[] m_isThreadVisible = new bool[0];

		/// <summary>
		/// Event row visuals, rebuilt by UpdateTimingGraphData with one EventVisual per event in
		/// the table.
		/// </summary>
		private EventGraph m_eventGraph = new EventGraph();
		/// <summary>
		/// Selected thread index: -1 for none or a border click, NDX_THREAD_EVENTS_SELECTED for the
		/// events row, otherwise a TimedThreads index.
		/// </summary>
		private int m_ndxSelectedThread = -1;
		/// <summary>
		/// Element index within the selected thread, -1 for none.
		/// </summary>
		private int m_ndxSelectedElement = -1;
		/// <summary>
		/// Event index into m_timingTable.EventList. A left click sets it from the cursor x even
		/// when a thread row was hit, but it only counts as the selection when m_ndxSelectedThread
		/// is NDX_THREAD_EVENTS_SELECTED.
		/// </summary>
		private int m_ndxSelectedEvent = -1;

		/// <summary>
		/// Part ID of the selection from GetUniquePartID; 0 means no part, which skips
		/// UpdatePartInfo's extrapolation and the encoder frequency readout.
		/// </summary>
		private int m_idSelectedPart;
		/// <summary>
		/// Base-one sensor ID from FindSelectedSensorID, 0 for none. Paint's second pass highlights
		/// crosses whose sensor matches it.
		/// </summary>
		private int m_idSelectedSensor;
		/// <summary>
		/// Frame number from FindSelectedFrame, -1 for none. Crosses with this frame on the
		/// selected sensor get a circle in Paint.
		/// </summary>
		private long m_idSelectedFrame = -1;
		/// <summary>
		/// Last thread in table order with HasPartAtSensor, set by GetData.
		/// </summary>
		private int m_ndxPartInputThread = -1;

		/// <summary>
		/// Part that the cached encoder frequency and burst rate were taken for; UpdateInfoText
		/// shows them only while these equal m_idSelectedPart.
		/// </summary>
		private int m_idEncoderFrequencyPart = -1;
		private int m_idBurstRatePart = -1;

		/// <summary>
		/// Sensor whose extrapolated detect tick is earliest, set by UpdatePartInfo; -1 when no
		/// sensor has a detect tick.
		/// </summary>
		private int m_ndxFirstSensor = -1;

		/// <summary>
		/// Computed as 1,000,000 divided by the encoder period in UpdateEncoderFrequency; 0 hides
		/// the readout.
		/// </summary>
		private long m_encoderFrequency_Hz;
		/// <summary>
		/// Burst rate read from the selected element's extension; 0 hides the PT rate.
		/// </summary>
		private int m_burstRatePT_ppm;
		/// <summary>
		/// Indexed by sensor; 0 marks "no estimate". UpdatePartInfo fills the first array for the
		/// selected part and the second for the part with ID one lower, and their difference gives
		/// m_machinePartFrequency_ppm.
		/// </summary>
		private long[]
			m_partAtDetectBySensor_ticks, // extrapolated part at detection
			m_prevPartAtDetectBySensor_ticks; // the extrapolated detect previous part,
		// suitable for calculating part rates.

		private long[,] m_partAtRejectBySensor_ticks; // extrapolated part at reject
		/// <summary>
		/// Each entry is 60 × HighResFrequency / tick gap, so a 5,000,000-tick gap at 10,000,000
		/// ticks per second gives 120.
		/// </summary>
		private decimal[] m_machinePartFrequency_ppm; // calculated machine part rate for each sensor.

		/// <summary>
		/// Measures label widths and so decides where the timing area starts and ends horizontally.
		/// </summary>
		private TextColumnArea m_textColumnArea = new TextColumnArea(); // left side labels
		/// <summary>
		/// Gives the fixed row height and the top of the first thread row, which hit tests and
		/// Paint share.
		/// </summary>
		private VerticalLayout m_verticalLayout = new VerticalLayout(); // vertical layout
		/// <summary>
		/// Maps ticks to pixels and back; refreshed only by UpdateTimingGraphData and read by the
		/// mouse handlers and Paint between updates.
		/// </summary>
		private TimingScale m_timingScale = new TimingScale(); // horizontal layout

		/// <summary>
		/// Paired with m_fixedPoint_pixel: TimingScale.Update sets xLeft_ticks so this tick lands
		/// on that pixel when the offset slider is 0.
		/// </summary>
		private long m_fixedPoint_ticks; // keep this point at the same pixel when the scale is modified.
		/// <summary>
		/// Changed by UpdateScale to absorb the offset slider, by a click in the strip above the
		/// chart and by the Center button.
		/// </summary>
		private int m_fixedPoint_pixel; // pixels (local screen coordinates)
		/// <summary>
		/// Origin of the "ms" readouts. GetData sets it to the newest tick; a right click or the
		/// reference-time button moves it, and Paint draws it as a blue line.
		/// </summary>
		private long m_manualRefTime_ticks;

		/// <summary>
		/// Label of the events row; its measured width sets the smallest event column width.
		/// </summary>
		private string m_eventsName = "Events";
		/// <summary>
		/// Sensor indexes seen in thread or element data during the last UpdateTimingGraphData, in
		/// ascending order; each gets a lane in the marker strip.
		/// </summary>
		private readonly List<int> m_sensorsFound = new List<int>();
		/// <summary>
		/// Indexes of rejectors with RejectorEnabled != 0, passed to the Info dialog.
		/// </summary>
		private readonly List<int> m_rejectorsFound = new List<int>();
		/// <summary>
		/// Kept between -(thread count - visible rows) - 2 and 0 by Up and Down. Visible row i is
		/// drawn at TimingTop_pix + (i + m_rowOffset) × row height, and rows with i + m_rowOffset
		/// &lt; 0 are skipped.
		/// </summary>
		private int m_rowOffset; // tweak to skip thread graphs that are not interesting; shift to get thread graphs off the screen.
		/// <summary>
		/// Pens for the layered cross passes in Paint: crosses of the selected part and their
		/// joining lines, the selected element's cross, and crosses on the selected sensor.
		/// </summary>
		private Pen m_penSelectedPart = Pens.MediumSpringGreen;
		private Pen m_penSelectedCross = Pens.CornflowerBlue;
		private Pen m_penSelectedSensor = Pens.Fuchsia;
		/// <summary>
		/// Fill for chart areas without data: left of a row's first segment and right of the
		/// readout tick.
		/// </summary>
		private Color m_colorBeyondData = Color.FromArgb(235, 235, 235);
		/// <summary>
		/// Non-modal test window. Event_FormTests_FormClosed disposes it and clears this field, so
		/// null or disposed means a new one must be created.
		/// </summary>
		private FormTests m_formTests;
		// debug controls
		private readonly bool m_isStandalone;
		#endregion Members

		/// <summary>
		/// Runs the non-standalone setup: the Test button is shown and loading offers the
		/// live/load/save choice.
		/// </summary>
		public FormRTThreadTimingV2() : this(false)
		{
		}

		/// <summary>
		/// Standalone mode hides the Test button and makes the data button open the file picker
		/// directly.
		/// </summary>
		internal FormRTThreadTimingV2(bool isStandalone)
		{
			m_isStandalone = isStandalone;

			InitializeComponent();

			btnTest.Visible = !isStandalone;

			SetText();
			// Must run before any graph update, because UpdateTimingGraphData casts
			// cmbTimeUnits.SelectedItem to TimeUnit to read the multiplier.
			PopulateComboBoxes();

			// Shows the initial "No Data" label, since m_dataSource starts at eNone without
			// passing through the property setter.
			OnDataSourceChanged();

			new Misc.GUI.MoveHandle(lblTitle, Color.Red);
		}


		#region Form events

		/// <summary>
		/// The data choice runs before base.OnLoad raises Load and before DoLayout positions the
		/// form, so any chosen data is loaded first.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Event_btnData_Click(btnData, EventArgs.Empty);

			base.OnLoad(e);

			DoLayout();
		}

		protected override void OnClosed(EventArgs e)
		{
			// Asks the factory for the connectable instance and disconnects it on every close,
			// whether the shown data came live or from a file.
			RTThreadTiming.ThreadTimingV2DataExchange.Factory.RTConnectableInstance().Disconnect();

			base.OnClosed(e);
		}

		#endregion Form events

		private void DoLayout()
		{

			// Places the form with its current width and the height of the system screen's bounds,
			// then lays out the title label.
			Size supposed = Size;

			int tallerScreen = SystemScreen.GetSystemScreen().Bounds.Height;

			Misc.GUI.LayoutHelper.PlaceOnScreen(this, supposed.Width, tallerScreen);

			lblTitle.PerformLayoutAsTitleLabel();
		}


		#region text

		private void SetText()
		{
			// Clears the text lookup before ReSetText reassigns every caption.
			m_text.Clear();

			ReSetText();
		}

		/// <summary>
		/// replace text after a language change.
		/// </summary>
		private void ReSetText()
		{
			this.Text =
			lblTitle.Text = "Thread Timing";
			btnUp.Text = char.ConvertFromUtf32(0x2191);
			btnDown.Text = char.ConvertFromUtf32(0x2193);
			btnData.Text = "Get/Save Data";
			btnView.Text = "Filter/View";
			lblCaptOffset.Text = "Offset:";
			lblCaptTimeScale.Text = "Time Scale:";
			btnTest.Text = "Test";
			btnInfo.Text = "Info";

		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			// Passes the key format and arguments to the text lookup unchanged.
			return m_text.GetText(sKeyFormat, args);
		}

		#endregion text

		#region Standard Dialog Logic

		/// <summary>
		/// Virtual so a derived form can change the strip's Cancel, OK and Help behavior. Cancel
		/// and OK set DialogResult before Close so a ShowDialog caller sees the result.
		/// </summary>
		protected virtual void OnCancel()
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		protected virtual void OnOK()
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		protected virtual void OnHelp()
		{
			// Shows the help bitmap in a modal image viewer at 95% of its size; a 1000×800 bitmap
			// is displayed at 950×760, stretched to fit.
			FormViewImage.Settings settings = new FormViewImage.Settings();
			settings.Caption = "Thread Timing Help";
			Bitmap bitmap = ThreadTimingResources.ThreadTimingDialogHelp;
			settings.Image = bitmap;
			settings.SizeMode = PictureBoxSizeMode.StretchImage;
			settings.ShowTitle = false;
			const double bitmapScale = 0.95; // 95%
			settings.DisplaySize = new Size(
				(int)(bitmap.Width * bitmapScale),
				(int)(bitmap.Height * bitmapScale));
			// The using block disposes the viewer after the modal dialog returns.
			using (FormViewImage formView = new FormViewImage(settings))
			{
				formView.ShowDialog(this);
			}
		}

		#endregion Standard Dialog Logic

		#region Standard Button Events

		/// <summary>
		/// Routes control strip clicks. The designer shows only OK and Help; Save, Print, Reset and
		/// Custom fall through to the default that throws.
		/// </summary>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try
			{
				switch (e.ButtonClicked)
				{
					case ControlButton.Cancel:
						OnCancel();
						break;
					case ControlButton.OK:
						OnOK();
						break;
					case ControlButton.Help:
						OnHelp();
						break;

					case ControlButton.Save:
					case ControlButton.Print:
					case ControlButton.Reset:
					case ControlButton.Custom:

					default:
						// The thrown IllegalDefaultCase reaches the catch below. As in every
						// handler here, DefaultExceptionHandler.Handle decides whether it is
						// rethrown.
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		#endregion Standard Button Events

		#region get/load/save

		/// <summary>
		/// Pulls a fresh table from the exchange instance and resets everything that referred to
		/// the old one: selection, fixed point, reference time and visibility.
		/// </summary>
		private void GetData()
		{
			if (m_exchangeInstance == null) return;

			m_exchangeInstance.GetTimingTable(m_timingTable);

			// a new table invalidates the previous selection.
			m_ndxSelectedThread = -1;
			m_ndxSelectedElement = -1;
			m_ndxSelectedEvent = -1;
			m_idSelectedPart = 0;
			m_idSelectedSensor = 0;
			m_idSelectedFrame = -1;

			// fixed point = true beginning
			m_fixedPoint_ticks = m_timingTable.NewestTime_ticks;
			// Pins the newest tick to the right edge of the timing area, using the column layout
			// from the previous UpdateTimingGraphData, so a new load shows the chart ending at its
			// newest data.
			m_fixedPoint_pixel = GetTimingDisplayRectangle().Right;
			// The reference starts equal to the fixed point, so "ms" readouts count from the
			// newest tick and are negative to its left.
			m_manualRefTime_ticks = m_fixedPoint_ticks;

			// Sized to the new thread count so row mapping never indexes past it; every thread
			// starts visible.
			m_isThreadVisible = new bool[m_timingTable.TimedThreads.Length];
			for (int queueIndex = 0; queueIndex < m_timingTable.TimedThreads.Length; queueIndex++)
			{
				if (m_timingTable.TimedThreads[queueIndex].IsValid)
				{
					TraceLine("Thread: {0} Sensor: {1} ",
						m_timingTable.TimedThreads[queueIndex].Name,
						m_timingTable.TimedThreads[queueIndex].SensorIndex);
				}
				m_isThreadVisible[queueIndex] = true;
				// Later threads overwrite earlier ones, so this ends as the last thread with
				// HasPartAtSensor, or keeps its old value when none has it.
				if (m_timingTable.TimedThreads[queueIndex].HasPartAtSensor)
				{
					m_ndxPartInputThread = queueIndex;
				}
			}
			UpdateDataSourceLabel();
			// UpdateTimingGraphData rebuilds the scale, layout and visuals that the repaint after
			// GetData reads.
			UpdateTimingGraphData();
			UpdateInfoText();
			UpdateElementNavigationButtons();
		}

		private void GetLiveData()
		{
			// Reuses or creates the connectable live instance and connects only if it is not yet
			// connected.
			m_exchangeInstance = RTThreadTiming.ThreadTimingV2DataExchange.Factory.RTConnectableInstance();
			if (!m_exchangeInstance._IsConnected)
			{
				if (!m_exchangeInstance.Connect())
				{
					// On a failed connect the status label is shown and the data source and table
					// stay unchanged.
					lblStatus.Text = "Unable to connect to RT";
					lblStatus.Visible = true;
				}
			}

			if (m_exchangeInstance._IsConnected)
			{
				// Setting the source first makes the label show live; GetData then calls
				// UpdateDataSourceLabel again with the new readout time.
				_DataSource = DataSource.eLiveRT;
				GetData();
				panelGraph.Refresh();
			}
		}

		private void LoadSavedData()
		{
			// Offers .ttd dumps starting in the Timing folder under the system log directory, with
			// folder creation, renaming and file changes disabled.
			FormFolderAndFileSelector.Settings settings =
				new FormFolderAndFileSelector.Settings(@"ThreadTiming")
				{
					_AllowCreateFolders = false,
					_AllowRenameFolders = false,
					_AllowSelectFolder = true,
					_AutoSwitchToUSB = true,
					_DefaultDirectory = GUIElementsLib.ProjectFileLocations.SystemLogDirectory + @"\Timing",
					_FilterPatterns = new string[] { "*.ttd" },
					_FolderType = PopupDialogLib.FolderType.Timing,
					_HideExtensions = false,
					_MinimumSize = new Size(800, 1000),
					_ShowFilter = false,
					_ShowOKButton = true,
					_Title = "Load Thread Timing Dump"
				};
			settings.SetAllowedFileModifications(PopupDialogLib.FileModifications.None, null);
			using (FormFolderAndFileSelector formFileSelect = new FormFolderAndFileSelector(settings))
			{
				DialogResult choice = formFileSelect.ShowDialog(this);
				// Both OK and Yes count as acceptance, as in the other dialogs of this form.
				if (choice == DialogResult.OK || choice == DialogResult.Yes)
				{
					string path = formFileSelect._SelectedFileFullPath;
					// The file name shown here is replaced by UpdateDataSourceLabel whenever the
					// new instance reports a non-null _FileName.
					lblDataSource.Text = Path.GetFileName(path);
					// A file-backed instance replaces any live instance held in the field; Load
					// must run before GetData reads its table.
					m_exchangeInstance = RTThreadTiming.ThreadTimingV2DataExchange.Factory.Create(path);

					m_exchangeInstance.Load();

					_DataSource = DataSource.eFile;

					GetData();
					panelGraph.Refresh();
				}
			}
		}

		private void SaveLiveData()
		{
			// Only requests a dump from the live side; nothing here waits for the result or loads
			// it.
			Lane_GUI_RTThreadTiming.Instance().RequestRTTimingDump();
		}

		#endregion get/load/save

		#region UI

		/// <summary>
		/// -1 if a border, -2 if thread events, graph index otherwise.
		/// </summary>
		private int GetThreadIndexFromLocation(Point pt)
		{
			// Rows start at TimingTop_pix, RowHeight_pix apart: with 30-pixel rows and
			// TimingTop_pix 80, y = 125 gives 45 and row 1. Negative distances become -1 instead
			// of integer division rounding them toward 0.
			int yFromTop = pt.Y - m_verticalLayout.TimingTop_pix;
			int rowIndex = yFromTop >= 0 ? yFromTop / m_verticalLayout.RowHeight_pix : -1;

			if (rowIndex >= 0 && rowIndex < m_timingTable.TimedThreads.Length)
			{
				// calculate max visible row index
				int maxVisibleRow = 0;
				for (int i = 0; i < m_isThreadVisible.Length; i++)
				{
					maxVisibleRow++;
				}
				// Screen rows are shifted by m_rowOffset (0 or negative): with offset -2, screen
				// row 1 is visible row 3, then mapped to a thread index that skips hidden threads.
				int visibleRowIndex = rowIndex - m_rowOffset;
				if (visibleRowIndex < 0 || visibleRowIndex >= maxVisibleRow)
				{
					return -1;
				}
				return GetThreadIndexFromVisibleRowIndex(visibleRowIndex);
			}
			// The band one row tall directly above the thread rows is the events row; both of its
			// edges count.
			if (pt.Y >= m_verticalLayout.TimingTop_pix - m_verticalLayout.RowHeight_pix &&
				 pt.Y <= m_verticalLayout.TimingTop_pix)
			{
				return NDX_THREAD_EVENTS_SELECTED;
			}
			return -1;

		}

		/// <summary>
		/// Select the first event at or after the mouse cursor horizontally
		/// </summary>
		/// <param name="xPixel"></param>
		private int GetEventFromLocation(int xPixel)
		{
			// Walks from the last event to the first and overwrites the result on each match, so
			// it ends with the smallest index whose tick is at or after the cursor tick; -1 when
			// every event lies before the cursor.
			long ticksAtPixel = m_timingScale.PixelToTicks(xPixel);
			RTThreadTiming.TimedEventList eventList = m_timingTable.EventList;
			int ndxElementAtPixel = -1;
			for (int ndxEvent = eventList.ElementCount - 1; ndxEvent >= 0; ndxEvent--)
			{
				long ticks = eventList.Elements[ndxEvent].HighResTicks;

				if (ticks >= ticksAtPixel)
				{
					ndxElementAtPixel = ndxEvent;
				}
			}
			return ndxElementAtPixel;
		}

		/// <summary>
		/// Select the first element at or after the mouse cursor horizontally
		/// </summary>
		/// <param name="queueIndex"></param>
		/// <param name="xPixel"></param>
		private int GetElementFromLocation(int queueIndex, int xPixel)
		{
			int ndxElementAtPixel = -1;

			long ticksAtPixel = m_timingScale.PixelToTicks(xPixel);

			RTThreadTiming.TimedThread thread = null;
			// Border (-1) and events row (-2) indexes give no element.
			if (queueIndex >= 0)
			{
				thread = m_timingTable.TimedThreads[queueIndex];

				int xResult = -1; // index of first element at or after ticksAtPixel

				// Same backward scan as for events: the result is the smallest element index at or
				// after the cursor tick.
				for (int ndxElement = thread.ElementCount - 1; ndxElement >= 0; ndxElement--)
				{
					long ticks = thread.Elements[ndxElement].HighResTicks;

					if (ticks >= ticksAtPixel)
					{
						xResult = ndxElement;
					}
				}

				// When no element is at or after the cursor, the last element is chosen; for an
				// empty thread that is ElementCount - 1 = -1.
				if (xResult < 0)
				{
					// off to the right
					xResult = thread.ElementCount - 1;
				}
				ndxElementAtPixel = xResult;
			}
			return ndxElementAtPixel;
		}


		#endregion UI

		#region data and graph

		private void PopulateComboBoxes()
		{
			string multiplySign = char.ConvertFromUtf32(0xD7); // multiplication sign

			// Multipliers are milliseconds per slider unit: UpdateTimingGraphData multiplies both
			// sliders by them, so ×0.1s (100) with a scale value of 0.4 spans 40 ms.
			var timeUnit100us = new TimeUnit
			{
				_Label = multiplySign + "100 us",
				_Multiplier = 0.1
			};
			var timeUnit1ms = new TimeUnit
			{
				_Label = multiplySign + "1.0 ms",
				_Multiplier = 1
			};
			var timeUnit100ms = new TimeUnit
			{
				_Label = multiplySign + "0.1s",
				_Multiplier = 100
			};
			var timeUnit1s = new TimeUnit
			{
				_Label = multiplySign + "1.0s",
				_Multiplier = 1000
			};
			var timeUnit10s = new TimeUnit
			{
				_Label = multiplySign + "10s",
				_Multiplier = 10000
			};
			var timeUnit1min = new TimeUnit
			{
				_Label = multiplySign + "1 min",
				_Multiplier = 60000
			};
			var timeUnit10min = new TimeUnit
			{
				_Label = multiplySign + "10 min",
				_Multiplier = 600000
			};
			var timeUnit1h = new TimeUnit
			{
				_Label = multiplySign + "1 h",
				_Multiplier = 3600000
			};
			var timeUnit1day = new TimeUnit
			{
				_Label = multiplySign + "1 day",
				_Multiplier = 86400000
			};

			// Item order fixes the indexes; index 3 selected below is ×1.0s, so the default window
			// is 1000 × the scale slider value, 400 ms for 0.4.
			cmbTimeUnits.Items.Add(timeUnit100us);
			cmbTimeUnits.Items.Add(timeUnit1ms);
			cmbTimeUnits.Items.Add(timeUnit100ms);
			cmbTimeUnits.Items.Add(timeUnit1s);
			cmbTimeUnits.Items.Add(timeUnit10s);
			cmbTimeUnits.Items.Add(timeUnit1min);
			cmbTimeUnits.Items.Add(timeUnit10min);
			cmbTimeUnits.Items.Add(timeUnit1h);
			cmbTimeUnits.Items.Add(timeUnit1day);

			cmbTimeUnits.SelectedIndex = 3;
		}

		/// <summary>
		/// The chart area: horizontally the timing span from TextColumnArea, vertically everything
		/// below the 50-pixel strip, which is 273 pixels for a 323-pixel panel. VerticalLayout uses
		/// its first row for events.
		/// </summary>
		private Rectangle GetTimingDisplayRectangle()
		{
			int ySlider = 50; // pixels: height of the space at the top for the fixed point slider.
			int heightSlider = panelGraph.Height - ySlider;

			var rectSliderSpace = new Rectangle(
				m_textColumnArea.xTimingLeft_pix,
				ySlider,
				m_textColumnArea.xTimingRight_pix - m_textColumnArea.xTimingLeft_pix,
				heightSlider
			);
			return rectSliderSpace;
		}

		/// <summary>
		/// The strip above the chart, full panel width from 0 down to the chart top; clicks here
		/// move the fixed point and Paint draws the pin and markers in it.
		/// </summary>
		private Rectangle GetFixedPointSliderRectangle()
		{
			Rectangle rectTiming = GetTimingDisplayRectangle();
			return new Rectangle(0, 0, panelGraph.Width, rectTiming.Top);
		}

		private RTThreadTiming.TimedThread GetThread(int ndxThread)
		{
			// Bounds-checked lookup; negative indexes such as NDX_THREAD_EVENTS_SELECTED give
			// null.
			if (ndxThread < 0 || ndxThread >= m_timingTable.TimedThreads.Length) return null;
			return m_timingTable.TimedThreads[ndxThread];
		}

		private bool GetThreadElement(RTThreadTiming.TimedThread thread, int ndxElement, out RTThreadTiming.ThreadTimingElementV2 ttElement)
		{
			// A null thread or an index outside 0..ElementCount-1 gives false and a default
			// element, so callers can pass -1 selections straight in.
			if (thread == null || ndxElement < 0 || ndxElement >= thread.ElementCount)
			{
				ttElement = default(RTThreadTiming.ThreadTimingElementV2);
				return false;
			}
			ttElement = thread.Elements[ndxElement];
			return true;
		}

		private void GetElementInfo(
			int ndxThread, int ndxElement,
			out int partID,
			out int sensorID,
			out long frameID)
		{
			// Outputs start at the "none" values 0, 0 and -1, which stay when the thread index is
			// out of range.
			partID = 0;
			sensorID = 0;
			frameID = -1;
			RTThreadTiming.TimedThread thread = GetThread(ndxThread);
			if (thread == null) return;

			sensorID = thread.SensorIndex + 1; // base 1
			if (GetThreadElement(thread, ndxElement, out var ttElement))
			{
				// The element's sensor is used only when the thread has none, since SensorIndex -1
				// gives 0 above.
				if (sensorID == 0) sensorID = ttElement.GetSensorIndex() + 1;
				if (ttElement.HasPartID()) partID = ttElement.GetPartID();
				if (ttElement.ExtractFrameNumber(thread, out long fr))
				{
					frameID = fr;
				}
			}
		}

		private bool GetSelectedThreadElement(out RTThreadTiming.ThreadTimingElementV2 ttElement)
		{
			// Resolves the current thread selection to an element; false for the events row or no
			// selection.
			RTThreadTiming.TimedThread thread = GetThread(m_ndxSelectedThread);
			return GetThreadElement(thread, m_ndxSelectedElement, out ttElement);
		}
		private bool GetSelectedEventElement(out RTThreadTiming.EventTimingElement etElement)
		{
			// An event counts only when the events row is the selected thread and the index lies
			// inside the event array.
			if (m_ndxSelectedThread == NDX_THREAD_EVENTS_SELECTED &&
				 m_ndxSelectedEvent >= 0 &&
				 m_ndxSelectedEvent < m_timingTable.EventList.Elements.Length)
			{
				etElement = m_timingTable.EventList.Elements[m_ndxSelectedEvent];
				return true;
			}
			etElement = default(RTThreadTiming.EventTimingElement);
			return false;
		}
		private void UpdateElementNavigationButtons()
		{
			bool isFirst = false;
			bool isLast = false;
			bool isAnySelected = false;

			// A thread selection is checked first; the events case applies only when the events
			// row is the selected thread.
			if (m_ndxSelectedThread >= 0 && m_ndxSelectedElement >= 0)
			{
				RTThreadTiming.TimedThread thread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				isFirst = m_ndxSelectedElement == 0;
				isLast = m_ndxSelectedElement == thread.ElementCount - 1;
				isAnySelected = true;
			}
			if (m_ndxSelectedThread == NDX_THREAD_EVENTS_SELECTED && m_ndxSelectedEvent >= 0)
			{
				isFirst = m_ndxSelectedEvent == 0;
				isLast = m_ndxSelectedEvent == m_timingTable.EventList.ElementCount - 1;
				isAnySelected = true;
			}

			// Prev is disabled on the first item and Next on the last, both with no selection; the
			// fixed-point and reference-time buttons only need a selection.
			btnPrev.Enabled = isAnySelected && !isFirst;
			btnNext.Enabled = isAnySelected && !isLast;
			btnFixedPoint.Enabled = isAnySelected;
			btnCodeAsRefTime.Enabled = isAnySelected;
		}

		private void UpdateInfoText()
		{
			// With neither an element nor an event selected the label is emptied. Values that are
			// not known stay null and their parts are dropped from the text.
			string info = "";
			RTThreadTiming.TimedThread thread;
			RTThreadTiming.ThreadTimingElementV2 element;
			string partIDString, frameString;
			long frameNum;
			int cpVal, sensorIndex;
			string command, encoderFrequency, partFrequency;
			RTThreadTiming.ThreadTimingElementExtension ext;
			RTThreadTiming.TTElementExtensionType type;

			// internal indexing via sensor IDs is offset by one so that 0 means none.
			if (m_ndxSelectedElement >= 0 && m_ndxSelectedThread >= 0)
			{
				thread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				element = thread.Elements[m_ndxSelectedElement];

				partIDString = element.HasPartID() ? element.GetPartID().ToString() : null;
				frameString = null;

				// frames are also attached to code points, so full frame may not be 
				// available.
				if (element.ExtractFrameNumber(thread, out frameNum))
				{
					// Frame numbers are shown as eight hex digits: 300 becomes 0x0000012C.
					frameString = "0x" + frameNum.ToString("X8");
				}

				cpVal = element.GetCodePointValue();
				command = null;

				// The thread's sensor wins; the element's sensor is used only for threads without
				// one.
				sensorIndex = thread.SensorIndex >= 0 ? thread.SensorIndex : element.GetSensorIndex();

				encoderFrequency = null;
				// Shown only when nonzero and computed for the part that is selected now.
				if (m_encoderFrequency_Hz != 0 && m_idEncoderFrequencyPart == m_idSelectedPart)
				{
					encoderFrequency = m_encoderFrequency_Hz + " Hz";
				}

				partFrequency = null;

				// The estimated rate comes from UpdatePartInfo for this sensor.
				decimal ppmEst = sensorIndex >= 0 && m_machinePartFrequency_ppm[sensorIndex] != 0
					? m_machinePartFrequency_ppm[sensorIndex]
					: 0;

				string estRate = ppmEst != 0 ? ppmEst.ToString("0.0") + " PPM(EST)" : null;

				string ptRate = m_burstRatePT_ppm != 0 && m_idBurstRatePart == m_idSelectedPart
					? m_burstRatePT_ppm + " PPM(PT)"
					: null;

				if (estRate != null || ptRate != null)
				{
					// With both rates known the text is e.g. "12.0 PPM(EST); 15 PPM(PT)"; either
					// alone has no separator.
					string sep = estRate != null && ptRate != null ? "; " : "";
					partFrequency = (estRate ?? "") + sep + (ptRate ?? "");
				}

				ext = element.Extension;
				type = ext.GetExtensionType();

				// A command extension sets the command text; a code point extension replaces the
				// cpVal read above.
				switch (type)
				{
					case RTThreadTiming.TTElementExtensionType.eTTEXT_Command:
						int cmdVal = ext.GetCommand();
						// An unknown command ID leaves command null, and any argument suffix is
						// then appended to an empty name.
						if (thread.CommandNameByID.ContainsKey(cmdVal))
						{
							command = thread.CommandNameByID[cmdVal];
						}
						if (ext.HasCommandArgument())
						{
							string suffix;
							// pair tells whether this element is the first or second of a
							// two-element argument, or has a missing partner, and argVal is the
							// combined value.
							RTThreadTiming.PairInfo pair = RTThreadTiming.ThreadTimingElementV2.GetExtendedCommandArgument(
								thread.Elements, m_ndxSelectedElement,
								out int argVal);
							// extends command arg.
							switch (pair)
							{
								case RTThreadTiming.PairInfo.NotOfPair:
								case RTThreadTiming.PairInfo.IsFirst:
									suffix = "";
									break;
								case RTThreadTiming.PairInfo.IsSecond:
									suffix = "(cont)";
									break;
								case RTThreadTiming.PairInfo.IsFirst_SecondMissing:
									suffix = "(2nd missing)";
									break;
								case RTThreadTiming.PairInfo.IsSecond_FirstMissing:
									suffix = "(1st missing)";
									break;
								case RTThreadTiming.PairInfo.OutOfRange:
								default:
									suffix = "(" + pair + ")";
									break;
							}
							// Argument 26 on a second element gives "Name (Arg:26[0x1A](cont))".
							command = command + " (Arg:" + argVal + "[0x" + argVal.ToString("X") + "]" + suffix + ")";
						}
						break;
					case RTThreadTiming.TTElementExtensionType.eTTEXT_CodePoint:
						cpVal = ext.GetCodePoint();
						break;
				}
				string sensorName = (sensorIndex >= 0 && sensorIndex < m_timingTable.SensorNames.Count)
					? m_timingTable.SensorNames[sensorIndex]
					: null;

				string ticksReadOut_Header = m_timingScale.FormatTimeAtTicks(element.HighResTicks);
				string timeFromManualStart = m_timingScale.FormatFromManualRefTimeAtTicks(element.HighResTicks);
				// Layout: wall time with raw ticks and ms from the reference, then CP, sensor,
				// command and frame, then optional PID, encoder and rate lines.
				info = ticksReadOut_Header + " ;" + timeFromManualStart +
					"\nCP:" + cpVal +
					((sensorName != null) ? ",S:" + sensorName : "") + " " +
					((command != null) ? command : "") + " " +
					((frameString != null) ? "Frame " + frameString : "") +
					((partIDString != null) ? "\nPID:" + partIDString : "") +
					((encoderFrequency != null) ? "\nEncoder Frequency: " + encoderFrequency : "") +
					((partFrequency != null) ? "\nPart Rate: " + partFrequency : "")
					;
			}
			else if (m_ndxSelectedThread == NDX_THREAD_EVENTS_SELECTED && m_ndxSelectedEvent >= 0)
			{
				// The name is looked up even when the index is past Elements; only the name is
				// shown then.
				string eventName = m_timingTable.EventList.GetEventName(m_ndxSelectedEvent);
				if (m_ndxSelectedEvent < m_timingTable.EventList.Elements.Length)
				{
					RTThreadTiming.EventTimingElement evtElement = m_timingTable.EventList.Elements[m_ndxSelectedEvent];

					string partID = evtElement.HasPartID() ? evtElement.GetPartID().ToString() : null;

					int sensor = evtElement.HasSensor() ? evtElement.GetSensorIndex() : -1;

					string sensorName = (sensor >= 0 && sensor < m_timingTable.SensorNames.Count)
						? m_timingTable.SensorNames[sensor]
						: null;

					string header = ",S:";
					if (m_timingTable.Version >= 2)
					{
						// back compatible issue where reject is marked as sensor.
						if (eventName == "Forced Reject" ||
							 eventName == "Missed Results")
						{
							header = ",R:";
							// For these two event names in version 2 tables the sensor field holds
							// a rejector index, shown base one: index 0 appears as "R:1".
							sensorName = (sensor + 1).ToString(); // display base-one
						}
					}

					string ticksReadOut_Header = m_timingScale.FormatTimeAtTicks(evtElement.HighResTicks);
					info = ticksReadOut_Header +
						"\nEVENT:" +
							eventName +
						((sensorName != null) ? header + sensorName : "") +
						((partID != null) ? "\nPID:" + partID : "")
						;
				}
				else
				{
					info = "EVENT:" + eventName;
				}
			}
			lblInfo.Text = info;
		}

		private void UpdateScale()
		{
			// move tick offset to keep real time measurements.
			double fixedPointFromMovedRight = m_timingScale.Offset_milliseconds / m_timingScale.MillisecondsPerPixel;

			// The cast drops the fractional pixel.
			m_fixedPoint_pixel -= (int)fixedPointFromMovedRight;
			UpdateFixedPoint();
		}

		private void UpdateFixedPoint()
		{
			// old position of the offset goes back to where it was before the
			// view transformed - keep the real timing pixel at the same pixel 
			// (and thus same time value) before the transformation.

			sliderTimeOffset.ValueChanged -= Event_sliderTimeOffset_ValueChanged;
			// The handler is detached so the reset does not start its own update and repaint; the
			// single update below runs with offset 0.
			sliderTimeOffset.ExternalValue = 0;
			sliderTimeOffset.ValueChanged += Event_sliderTimeOffset_ValueChanged;

			UpdateTimingGraphData();
			panelGraph.Refresh();
		}

		private void UpdateManualRefTime()
		{
			// The scale is refreshed before the info text because the ms readout reads
			// ManualRefTime_ticks from m_timingScale.
			UpdateTimingGraphData();
			UpdateInfoText();
			panelGraph.Refresh();
		}

		private void UpdatePartInfo()
		{
			// Every per-sensor detect, previous-detect and reject tick is zeroed first, so sensors
			// without a matching element show no marker. The arrays must already be sized by
			// UpdateTimingGraphData for the current sensor and rejector counts.
			for (int i = 0; i < m_partAtDetectBySensor_ticks.Length; i++)
			{
				m_partAtDetectBySensor_ticks[i] = 0;
				m_prevPartAtDetectBySensor_ticks[i] = 0;
				for (int j = 0; j < m_partAtRejectBySensor_ticks.GetLength(1); j++)
				{
					m_partAtRejectBySensor_ticks[i, j] = 0;
				}
			}
			// extrapolate detect and reject times of the selected and the previous part
			if (m_idSelectedPart != 0)
			{
				for (int ndxGraph = 0; ndxGraph < m_threadGraphs.Length; ndxGraph++)
				{
					// m_threadGraphs and TimedThreads share length after UpdateTimingGraphData, so
					// the graph index serves as thread index.
					RTThreadTiming.TimedThread thread = m_timingTable.TimedThreads[ndxGraph];

					if (thread.HasPartAtSensor)
					{
						for (int ndxElement = 0; ndxElement < thread.ElementCount; ndxElement++)
						{
							var element = thread.Elements[ndxElement];
							int sensorIndex = element.GetSensorIndex();

							// Only elements of the selected part with a sensor and an
							// encoder-period-and-burst-rate extension give estimates.
							if (element.GetPartID() == m_idSelectedPart &&
								 sensorIndex >= 0 &&
								 element.Extension.GetExtensionType() == RTThreadTiming.TTElementExtensionType.eTTEXT_EPAndBurstRate)
							{
								// Encoder period × delay in encoder ticks is divided by 1,000,000
								// and multiplied by HighResFrequency: period 200 and delay 50 give
								// 0.01, which at 10,000,000 ticks per second puts detection
								// 100,000 ticks before the element's tick.
								int period = element.Extension.GetEncoderPeriod();
								int delay = m_timingTable.SensorConfigs[sensorIndex].PartPresentDelay_ecticks;
								decimal timeDelay_est = period * delay;
								decimal timeDelay_us = timeDelay_est / 1000000;
								decimal scale = m_timingTable.HighResFrequency;
								decimal tickOfExact = element.HighResTicks;
								decimal ticksRelativeDetected = tickOfExact - scale * timeDelay_us;
								m_partAtDetectBySensor_ticks[sensorIndex] = (long)ticksRelativeDetected;

								// rejector detection estimations
								for (int i = 0; i < m_timingTable.RejectorConfigs.Count; i++)
								{
									if (m_timingTable.RejectorConfigs[i].RejectorEnabled != 0)
									{
										// Each enabled rejector adds its own delay, computed the
										// same way, to the detect estimate; disabled ones stay 0
										// and are not drawn.
										decimal rejectDelay = m_timingTable.RejectorConfigs[i].RejectDelay_ecticks;
										decimal rejectDelay_est = period * rejectDelay;
										decimal rejectDelay_us = rejectDelay_est / 1000000;
										decimal estticks = ticksRelativeDetected + scale * rejectDelay_us;
										m_partAtRejectBySensor_ticks[sensorIndex, i] = (long)estticks;
									}
								}
							}

							// Same computation for the part with ID one lower, kept apart as the
							// previous detection used for the rate.
							if (element.GetPartID() == m_idSelectedPart - 1 &&
								sensorIndex >= 0 &&
								element.Extension.GetExtensionType() == RTThreadTiming.TTElementExtensionType.eTTEXT_EPAndBurstRate
							)
							{
								int period = element.Extension.GetEncoderPeriod();
								int delay = m_timingTable.SensorConfigs[sensorIndex].PartPresentDelay_ecticks;
								decimal timeDelay_est = period * delay;
								decimal timeDelay_us = timeDelay_est / 1000000;
								decimal scale = m_timingTable.HighResFrequency;
								decimal tickOfExact = element.HighResTicks;
								decimal ticksRelativeDetected = tickOfExact - scale * timeDelay_us;
								m_prevPartAtDetectBySensor_ticks[sensorIndex] = (long)ticksRelativeDetected;
							}
						}
					}
				}
			}

			// Calculate machine speeds to show estimated PPM (parts per minute) for 
			// manual calcuation for comparison sanity checks.
			m_ndxFirstSensor = -1;
			// The earliest nonzero detect tick picks m_ndxFirstSensor; the first nonzero sensor is
			// taken at once and replaced by any earlier one.
			long firstSensorPresentTicks = long.MaxValue;
			for (int sensorIndex = 0; sensorIndex < m_partAtDetectBySensor_ticks.Length; sensorIndex++)
			{
				long ticksPrev_s = m_prevPartAtDetectBySensor_ticks[sensorIndex];
				long ticks_s = m_partAtDetectBySensor_ticks[sensorIndex];
				if (ticks_s != 0)
				{
					if (m_ndxFirstSensor < 0) m_ndxFirstSensor = sensorIndex;

					if (ticks_s < firstSensorPresentTicks)
					{
						firstSensorPresentTicks = ticks_s;
						m_ndxFirstSensor = sensorIndex;

					}
				}
				if (ticksPrev_s != 0 && ticks_s != 0)
				{
					decimal scale = m_timingTable.HighResFrequency;
					long deltaTicks = ticks_s - ticksPrev_s;
					// A gap of 5,000,000 ticks at 10,000,000 ticks per second gives 60 ×
					// 10,000,000 / 5,000,000 = 120.
					m_machinePartFrequency_ppm[sensorIndex] = 60 * scale / deltaTicks;
				}
			}
		}

		/// <summary>
		/// Calculate vertical layout of graphs and threads.
		/// </summary>
		private void UpdateTimingGraphData()
		{
			// Arrays are recreated only when counts change, keeping index alignment with the
			// table; a new table with the same counts reuses them.
			if (m_threadGraphs == null || m_threadGraphs.Length != m_timingTable.TimedThreads.Length)
			{
				m_threadGraphs = new ThreadGraph[m_timingTable.TimedThreads.Length];
				for (int i = 0; i < m_threadGraphs.Length; i++)
				{
					m_threadGraphs[i] = new ThreadGraph();
				}
			}

			if (m_partAtDetectBySensor_ticks == null ||
				 m_partAtDetectBySensor_ticks.Length != m_timingTable.SensorConfigs.Count)
			{
				m_partAtDetectBySensor_ticks = new long[m_timingTable.SensorConfigs.Count];
				m_prevPartAtDetectBySensor_ticks = new long[m_timingTable.SensorConfigs.Count];
				m_machinePartFrequency_ppm = new decimal[m_timingTable.SensorConfigs.Count];
			}

			if (m_partAtRejectBySensor_ticks == null ||
				 m_partAtRejectBySensor_ticks.GetLength(0) != m_timingTable.SensorConfigs.Count ||
				 m_partAtRejectBySensor_ticks.GetLength(1) != m_timingTable.RejectorConfigs.Count)
			{
				m_partAtRejectBySensor_ticks = new long[m_timingTable.SensorConfigs.Count, m_timingTable.RejectorConfigs.Count];
			}

			bool[] isSensorFound = new bool[m_timingTable.SensorConfigs.Count];

			// CreateGraphics needs a window handle, and this can run before the form is shown,
			// from the constructor or OnLoad.
			if (!panelGraph.Created)
			{
				panelGraph.CreateControl();
			}
			using (Graphics g = panelGraph.CreateGraphics())
			{
				// Label measurement comes first: it sets xTimingLeft_pix and xTimingRight_pix,
				// which the chart rectangle and the timing scale below read.
				m_textColumnArea.Update(g, m_timingTable, m_threadGraphs, panelGraph.Size, m_eventsName);
			}

			m_verticalLayout.Update(GetTimingDisplayRectangle());

			// Both sliders are in the chosen unit: with ×1.0s (1000) a scale of 0.4 gives a 400 ms
			// window and an offset of 0.005 shifts it by 5 ms.
			double multiplier = ((TimeUnit)cmbTimeUnits.SelectedItem)._Multiplier;
			double scale_ms = multiplier * (double)sliderScale.ExternalValue;
			double offset_ms = multiplier * (double)sliderTimeOffset.ExternalValue;

			// A 400 ms window at 10,000,000 ticks per second over 1000 pixels gives 4000 ticks per
			// pixel.
			m_timingScale.Update(
				m_timingTable,
				m_fixedPoint_ticks,
				m_fixedPoint_pixel,
				m_manualRefTime_ticks,
				scale_ms,
				offset_ms,
				m_textColumnArea.xTimingLeft_pix,
				m_textColumnArea.xTimingRight_pix
				);


			for (int queueIndex = 0; queueIndex < m_timingTable.TimedThreads.Length; queueIndex++)
			{
				RTThreadTiming.TimedThread thread =
					 m_timingTable.TimedThreads[queueIndex];
				ThreadGraph graph = m_threadGraphs[queueIndex];

				// Sensors are recorded from the thread and, below, from each element, so sensors
				// seen only in element data still get a lane in the marker strip.
				if (thread.SensorIndex >= 0 && thread.SensorIndex < isSensorFound.Length)
				{
					isSensorFound[thread.SensorIndex] = true;
				}

				// Segments are rebuilt from scratch on every update because their pixels depend on
				// the current scale.
				graph.ClearElements();

				// A thread without elements keeps no segments, and Paint fills its whole row as
				// beyond-data.
				if (thread.ElementCount <= 0) continue;

				// segregate points into lines
				ElementVisual visual = graph.GetFirstElement();
				// ElementVisual is a struct: changes go to this local copy and reach the graph
				// only through PutCurrentElement, while its two lists are shared references.
				visual.X0 = 0;
				visual.X1 = 0;
				visual._Crosses.Clear();
				visual._MPFirst.Clear();

				int prevCPValue = -1;
				bool isPrecedingExcluded = false;
				for (int ndxElement = 0; ndxElement < thread.ElementCount; ndxElement++)
				{
					RTThreadTiming.ThreadTimingElementV2
						tElement = thread.Elements[ndxElement];
					int sensor = tElement.GetSensorIndex();

					if (sensor >= 0 && sensor < isSensorFound.Length)
					{
						isSensorFound[sensor] = true;
					}
					double xPixel = m_timingScale.TicksToPixel(tElement.HighResTicks);

					if (ndxElement == 0)
					{
						// The search for a leading code point runs once per thread; its result is
						// cached in HasPreceedingCodePoint0_ and later updates skip it.
						if (thread.HasPreceedingCodePoint0_ == null)
						{
							// local search: find the first code point in the list
							bool hasPreceedingData = false;
							for (int localNdx = 0; localNdx < thread.ElementCount; localNdx++)
							{
								RTThreadTiming.ThreadTimingElementV2 tElement2 = thread.Elements[localNdx];
								RTThreadTiming.ThreadTimingElementExtension
									ext = tElement2.Extension;
								RTThreadTiming.TTElementExtensionType type = ext.GetExtensionType();
								int cp;
								switch (type)
								{
									// A code point extension gives the value directly, an element
									// without extension carries it itself, and any other extension
									// counts as no code point (-1).
									case RTThreadTiming.TTElementExtensionType.eTTEXT_CodePoint:
										cp = ext.GetCodePoint();
										break;
									case RTThreadTiming.TTElementExtensionType.eTTEXT_None:
										cp = tElement2.GetCodePointValue();
										break;
									default:
										cp = -1;
										break;
								}
								if (cp != -1)
								{
									hasPreceedingData = true;
									prevCPValue = type == RTThreadTiming.TTElementExtensionType.eTTEXT_CodePoint
										? ext.GetCodePoint()
										: tElement2.GetCodePointValue();
									break;
								}
							}
							thread.HasPreceedingCodePoint0_ = hasPreceedingData;
						}
						// With a code point present, element 0 opens the first segment with its
						// own cross; otherwise it gets no cross and the first stored segment stays
						// at X0 = X1 = 0.
						if (thread.HasPreceedingCodePoint0_ == true)
						{
							visual.X0 = xPixel;
							visual.X1 = xPixel;
							visual.IndexFirstElement = 0;
							visual.IndexLastElement = 0;
							visual._Crosses.Add(xPixel);
							isPrecedingExcluded = true;
						}
					}
					else
					{
						RTThreadTiming.ThreadTimingElementV2
							ttElement = thread.Elements[ndxElement];
						int cp;
						// Without a leading code point cp is forced to 0, so every element after
						// the first starts its own segment.
						if (isPrecedingExcluded)
						{
							RTThreadTiming.ThreadTimingElementExtension ext =
								ttElement.Extension;
							RTThreadTiming.TTElementExtensionType type =
								ext.GetExtensionType();

							switch (type)
							{
								case RTThreadTiming.TTElementExtensionType.eTTEXT_CodePoint:
									cp = ext.GetCodePoint();
									break;
								case RTThreadTiming.TTElementExtensionType.eTTEXT_None:
									cp = ttElement.GetCodePointValue();
									break;
								default:
									cp = -1;
									break;
							}
						}
						else
						{
							cp = 0; // exclude preceeding.
						}

						// Code point 0 opens a segment, and so does any element after code point
						// 7: following elements with code points 3, 5, 7, 2, 0, 4 split as …3, 5,
						// 7 | 2 | 0, 4.
						bool startNewElement = cp == 0 || prevCPValue == 7;

						if (startNewElement)
						{
							// The finished segment is written back before the cursor moves to a
							// new slot.
							graph.PutCurrentElement(visual);
							visual = graph.GetNextElement();
							visual.X0 = xPixel;
							visual.IndexFirstElement = ndxElement;
							visual._Crosses.Clear();
						}

						visual.X1 = xPixel;
						visual.IndexLastElement = ndxElement;

						visual._Crosses.Add(xPixel);

						prevCPValue = cp;
					}
				}
				// Writes back the last open segment, which the loop never closes.
				graph.PutCurrentElement(visual);
			}

			m_eventGraph.ClearList();
			if (m_timingTable.EventList.ElementCount > 0)
			{
				EventVisual visual = m_eventGraph.GetFirstEvent();

				// A new slot is fetched after every event but the last, so the list ends with one
				// visual per event: 3 events fill slots 0, 1 and 2.
				int prevEvent = m_timingTable.EventList.ElementCount - 1;

				for (int ndxEvent = 0; ndxEvent < m_timingTable.EventList.ElementCount; ndxEvent++)
				{
					RTThreadTiming.EventTimingElement eElement = m_timingTable.EventList.Elements[ndxEvent];

					double xPixel = m_timingScale.TicksToPixel(eElement.HighResTicks);
					visual.X = xPixel;
					visual.IndexEvent = ndxEvent;

					m_eventGraph.PutCurrentEvent(visual);

					if (ndxEvent < prevEvent)
					{
						visual = m_eventGraph.GetNextEvent();
					}
				}
			}

			// Rebuilt in ascending index order from the flags gathered above.
			m_sensorsFound.Clear();
			for (int i = 0; i < isSensorFound.Length; i++)
			{
				if (isSensorFound[i])
				{
					m_sensorsFound.Add(i);
				}
			}

			m_rejectorsFound.Clear();
			for (int i = 0; i < m_timingTable.RejectorConfigs.Count; i++)
			{
				if (m_timingTable.RejectorConfigs[i].RejectorEnabled != 0)
				{
					m_rejectorsFound.Add(i);
				}
			}
		}

		/// <summary>
		/// Clamp x to the clip bounds; false if it had to be clamped.
		/// </summary>
		private bool GetGraphicsX(Graphics g, double x, out int iX)
		{
			// With clip bounds 0..500, x = -3.2 becomes 0 and returns false, while x = 12.5 rounds
			// to 13 and returns true. Paint skips crosses on false but draws segment and event
			// lines at the clamped value.
			bool isClipped = false;
			if (x < g.ClipBounds.Left)
			{
				x = g.ClipBounds.Left;
				isClipped = true;
			}
			if (x > g.ClipBounds.Right)
			{
				x = g.ClipBounds.Right;
				isClipped = true;
			}
			iX = (int)Math.Round(x, MidpointRounding.AwayFromZero);
			return isClipped == false;
		}

		#region encoder freq

		private void UpdateEncoderFrequency()
		{
			// The frequency is reset on each call, while the part tags below are set for any
			// selection with a part, even when nothing is recomputed.
			m_encoderFrequency_Hz = 0;

			if (m_idSelectedPart != 0 &&
				 m_ndxSelectedThread >= 0 &&
				 m_ndxSelectedElement >= 0)
			{
				RTThreadTiming.TimedThread thread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				RTThreadTiming.ThreadTimingElementV2 element =
					thread.Elements[m_ndxSelectedElement];
				m_idEncoderFrequencyPart = m_idSelectedPart;
				m_idBurstRatePart = m_idSelectedPart;
				if (element.Extension.GetExtensionType() == RTThreadTiming.TTElementExtensionType.eTTEXT_EPAndBurstRate)
				{
					// Values are read only when the thread type lacks the
					// eTTT_HasPartIDFrameNumberMatch flag.
					bool hasPartID = (thread.ThreadType & RTThreadTiming.TimedThreadType.eTTT_HasPartIDFrameNumberMatch) == 0;
					if (hasPartID)
					{
						long period_us = element.Extension.GetEncoderPeriod();
						if (period_us != 0)
						{
							// Integer division: a period of 250 gives 4000 Hz and 300 gives 3333.
							m_encoderFrequency_Hz = 1000000 / period_us;
						}
						m_burstRatePT_ppm = element.Extension.GetBurstRate();
					}
				}
			}
		}

		#endregion encoder freq

		private int FindSelectedSensorID()
		{
			// Base one: the thread's sensor, or the selected element's when the thread has none,
			// and 0 when neither exists since -1 + 1 = 0.
			int sensorID = -1;
			if (m_ndxSelectedThread >= 0 && m_ndxSelectedThread < m_timingTable.TimedThreads.Length)
			{
				RTThreadTiming.TimedThread thread = m_timingTable.TimedThreads[m_ndxSelectedThread];
				sensorID = thread.SensorIndex;

				if (sensorID < 0 && m_ndxSelectedElement >= 0 && m_ndxSelectedElement < thread.ElementCount)
				{
					sensorID = thread.Elements[m_ndxSelectedElement].GetSensorIndex();
				}
			}
			return sensorID + 1; // base one;
		}

		private long FindSelectedFrame()
		{
			// Prefers the selected element's own frame. Otherwise the selected thread is searched
			// first, then every other thread in table order, for an element of the selected part
			// on the selected sensor with a frame; a thread or element without a sensor is not
			// excluded by the sensor tests. -1 when nothing matches.
			RTThreadTiming.TimedThread selectedThread = GetThread(m_ndxSelectedThread);
			if (selectedThread == null) return -1; // no frame info.

			if (GetThreadElement(selectedThread, m_ndxSelectedElement, out var ttElement) &&
					ttElement.ExtractFrameNumber(selectedThread, out long frame))
			{
				return frame;
			}

			List<RTThreadTiming.TimedThread> threads =
				new List<RTThreadTiming.TimedThread>(m_timingTable.TimedThreads.Length);
			threads.Add(selectedThread);
			for (int i = 0; i < m_timingTable.TimedThreads.Length; i++)
			{
				RTThreadTiming.TimedThread thread = m_timingTable.TimedThreads[i];
				if (ReferenceEquals(selectedThread, thread)) continue;
				threads.Add(thread);
			}

			foreach (RTThreadTiming.TimedThread thread in threads)
			{
				int baseONeSensorID = thread.SensorIndex + 1;
				for (int ndxElement = 0; ndxElement < thread.ElementCount; ndxElement++)
				{
					if (baseONeSensorID != 0 && baseONeSensorID != m_idSelectedSensor)
						continue;

					int elementSensorID = thread.Elements[ndxElement].GetSensorIndex() + 1;
					if (elementSensorID != 0 && elementSensorID != m_idSelectedSensor)
						continue;

					if (thread.Elements[ndxElement].HasPartID() &&
						 thread.Elements[ndxElement].GetPartID() == m_idSelectedPart &&
						 thread.Elements[ndxElement].ExtractFrameNumber(thread, out long fr2))
					{
						return fr2;
					}
				}
			}
			return -1;
		}

		private void Event_panelGraph_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				// Left clicks in the chart select, right clicks move the manual reference, and
				// clicks in the strip above set the fixed point.
				if (GetTimingDisplayRectangle().Contains(e.Location))
				{
					if (e.Button == MouseButtons.Left)
					{
						// A thread row click also sets an event index from the same x; all three
						// indexes feed GetUniquePartID.
						m_ndxSelectedThread = GetThreadIndexFromLocation(e.Location);
						m_ndxSelectedElement = GetElementFromLocation(m_ndxSelectedThread, e.X);
						m_ndxSelectedEvent = GetEventFromLocation(e.X);

						m_idSelectedPart = m_timingTable.GetUniquePartID(m_ndxSelectedThread, m_ndxSelectedElement, m_ndxSelectedEvent);
						m_idSelectedSensor = FindSelectedSensorID();
						m_idSelectedFrame = FindSelectedFrame();

						// Must precede UpdatePartInfo, which fills per-sensor arrays this call
						// sizes.
						UpdateTimingGraphData();
						UpdatePartInfo();

						UpdateEncoderFrequency();

						UpdateElementNavigationButtons();

						UpdateInfoText();

						panelGraph.Refresh();
					}
					else if (e.Button == MouseButtons.Right)
					{
						// The reference becomes the tick under the cursor; the info text is
						// rebuilt because its ms readout is relative to it.
						m_manualRefTime_ticks = m_timingScale.PixelToTicks(e.X);
						UpdateTimingGraphData();
						UpdateInfoText();
						panelGraph.Refresh();
					}
				}
				else if (GetFixedPointSliderRectangle().Contains(e.Location))
				{
					// Stores the tick now under the cursor with the clicked pixel, so the pin is
					// drawn where clicked; the window is only recomputed by the next
					// UpdateTimingGraphData.
					m_fixedPoint_ticks = m_timingScale.PixelToTicks(e.X);
					m_fixedPoint_pixel = e.X;
					panelGraph.Refresh();
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_panelGraph_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// Readouts follow the cursor using the scale from the last update: wall time with
				// raw ticks and pixel, and ms from the manual reference.
				lblMouseTime.Text = m_timingScale.FormatTimeAtPixel(e.X);
				lblFromManualRefTime.Text = m_timingScale.FormatFromManualRefTimeAtPixel(e.X);
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}


		private void Event_panelGraph_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				lblMouseTime.Visible = true;
				lblFromManualRefTime.Visible = true;
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_panelGraph_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				lblMouseTime.Visible = false;
				lblFromManualRefTime.Visible = false;
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void ConfigureGraphics(Graphics g)
		{
			// Lines and crosses are drawn aliased and without pixel offset.
			g.SmoothingMode = SmoothingMode.None;
			g.PixelOffsetMode = PixelOffsetMode.None;
		}

		/// <summary>
		/// -1 if the thread isn't visible
		/// </summary>
		private int GetVisibleRowIndex(int rowIndex)
		{
			// With visibility [true, false, true, true], row 3 gives 2 and row 1 gives -1.
			if (rowIndex < 0 || rowIndex >= m_isThreadVisible.Length) return -1;
			if (!m_isThreadVisible[rowIndex]) return -1;

			int visibleRowIndex = -1;
			for (int i = 0; i <= rowIndex; i++)
			{
				if (m_isThreadVisible[i]) visibleRowIndex++;
			}
			return visibleRowIndex;
		}

		private int GetThreadIndexFromVisibleRowIndex(int visibleRowIndex)
		{
			// Inverse of GetVisibleRowIndex: in the same example visible row 2 gives thread 3, and
			// a row past the last visible thread gives -1.
			int visibleCount = -1;
			int result = -1;
			for (int i = 0; i < m_isThreadVisible.Length; i++)
			{
				if (m_isThreadVisible[i])
				{
					visibleCount++;
					if (visibleCount == visibleRowIndex)
					{
						result = i;
						break;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Paint custom graphics.
		/// </summary>
		private void Event_panelGraph_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Drawn in layers, later ones over earlier: background, beyond-data fills, marker
				// strip, row labels and frames, chart border, event lines, three cross passes,
				// then the selection mark.
				ConfigureGraphics(e.Graphics);

				e.Graphics.Clear(Color.White);

				Rectangle rectGraph = GetTimingDisplayRectangle();

				int row = m_verticalLayout.RowHeight_pix;
				int top = m_verticalLayout.TimingTop_pix;

				using (System.Drawing.Brush brush = new SolidBrush(m_colorBeyondData))
				{
					// The fill is clipped one pixel inside the chart so the border drawn later
					// stays visible.
					Rectangle rectClip = new Rectangle(
						 rectGraph.Left + 1,
						 rectGraph.Top + 1,
						 rectGraph.Width - 2,
						 rectGraph.Height - 2);
					// The container keeps this clip local; EndContainer restores the earlier clip
					// for the strip drawing that follows.
					GraphicsContainer marker = e.Graphics.BeginContainer();
					e.Graphics.SetClip(rectClip);

					for (int rowIndex = 0; rowIndex < m_threadGraphs.Length; rowIndex++)
					{
						if (rowIndex + m_rowOffset >= 0)
						{
							// translate visible row number into visible thread number
							int i = GetThreadIndexFromVisibleRowIndex(rowIndex);
							if (i >= 0)
							{
								int yUpper = top + (rowIndex + m_rowOffset) * row;
								int yLower = top + (rowIndex + 1 + m_rowOffset) * row;

								int xLeft_pixel = rectGraph.Left - 1; // start of graph.

								// find the bounds of the leftmost thread
								int xLeftData_pixel = xLeft_pixel - 1;

								int xRight_pixel = rectGraph.Right + 1; // end of graph.

								ThreadGraph graph = m_threadGraphs[i];
								// A row with no segments is filled across the chart; otherwise the
								// fill ends just left of its first segment's X0.
								if (graph.GetElementCount() == 0)
								{
									xLeftData_pixel = xRight_pixel;
								}
								else if (GetGraphicsX(e.Graphics, Math.Floor(graph.GetElement(0).X0), out xLeftData_pixel)) xLeftData_pixel--;

								if (xLeftData_pixel - xLeft_pixel > 0)
								{
									Rectangle rectClipBeyond = new Rectangle(
										xLeft_pixel,
										yUpper,
										xLeftData_pixel - xLeft_pixel,
										yLower - yUpper);
									e.Graphics.FillRectangle(brush, rectClipBeyond);
								}
							}
						}
					}
					e.Graphics.EndContainer(marker);

					int xRight = rectGraph.Right + 1; // end of graph.
					// The part right of the readout tick has no data yet and is filled as well.
					int xReadOut = (int)m_timingScale.TicksToPixel(m_timingScale.ReadoutTime_ticks);
					if (xRight - xReadOut > 0)
					{
						Rectangle rectClipBeyond = new Rectangle(
							xReadOut,
							rectGraph.Top,
							xRight - xReadOut,
							rectGraph.Height);
						e.Graphics.FillRectangle(brush, rectClipBeyond);
					}
				}

				Rectangle rectSlider = GetFixedPointSliderRectangle();

				GraphicsContainer housing = e.Graphics.BeginContainer();
				// Strip drawing is clipped to the strip.
				e.Graphics.SetClip(rectSlider);

				// draw the pin of the fixed point
				float pixelXOfOldFixedPoint = (float)m_timingScale.TicksToPixel(
					 m_fixedPoint_ticks);
				// Markers are drawn only when their pixel lies between -1000 and 10000.
				if (pixelXOfOldFixedPoint >= -1000 && pixelXOfOldFixedPoint < 10000)
				{
					// The pin is a V from 5 pixels either side at the strip top down to the strip
					// bottom at the fixed tick.
					PointF f0 = new PointF(pixelXOfOldFixedPoint - 5, 0);
					PointF f1 = new PointF(pixelXOfOldFixedPoint, rectSlider.Bottom);
					PointF f2 = new PointF(pixelXOfOldFixedPoint + 5, 0);
					e.Graphics.DrawLines(Pens.Black, new PointF[] { f0, f1, f2 });
				}

				// blue line manual reference time

				float pixelX = (float)m_timingScale.TicksToPixel(m_manualRefTime_ticks);

				if (pixelX >= -1000 && pixelX < 10000)
				{
					e.Graphics.DrawLine(Pens.Blue, new PointF(pixelX, rectSlider.Top), new PointF(pixelX, rectSlider.Bottom));
				}

				if (m_sensorsFound.Count > 0)
				{
					for (int list_i = 0; list_i < m_sensorsFound.Count; list_i++)
					{
						int sensorID = m_sensorsFound[list_i];

						if (m_partAtDetectBySensor_ticks[sensorID] != 0)
						{
							// Part at detect
							float pixelX1 = (float)m_timingScale.TicksToPixel(
								m_partAtDetectBySensor_ticks[sensorID]);
							if (pixelX1 >= -1000 && pixelX1 < 10000)
							{
								// Each found sensor gets a lane of equal height: a 50-pixel strip
								// with 3 sensors gives 16-pixel lanes, arrows 14 tall, the second
								// sensor's starting at y = 17.
								int visSens = rectSlider.Height / m_sensorsFound.Count;
								int mar = 1;
								int h = visSens - 2;
								e.Graphics.DrawLine(Pens.Orange, pixelX1, 0, pixelX1, rectSlider.Bottom);

								int yBase = mar + list_i * visSens;
								PointF f0 = new PointF(pixelX1 - 8, yBase);
								PointF f1 = new PointF(pixelX1 - 1, yBase + h / 2);
								PointF f2 = new PointF(pixelX1 - 8, yBase + h);
								e.Graphics.DrawLines(Pens.Orange, new PointF[] { f0, f1, f2 });

								using (Font font = new Font(FontFamily.GenericMonospace, 10))
								{
									// The label is the zero-based sensor index, unlike the
									// base-one IDs used for selection.
									e.Graphics.DrawString(sensorID.ToString(),
										 font, Brushes.Orange, pixelX1 - 12, yBase + 5);
								}
							}
						}
						// Rejectors: vertical lines at the estimated reject time
						for (int j = 0; j < m_partAtRejectBySensor_ticks.GetLength(1); j++)
						{
							// Indexed [sensor, rejector]; 0 means no estimate.
							long ticksRelativeReject = m_partAtRejectBySensor_ticks[sensorID, j];
							if (ticksRelativeReject != 0)
							{
								float pixelX1 = (float)m_timingScale.TicksToPixel(ticksRelativeReject);
								if (pixelX1 >= -1000 && pixelX1 < 10000)
								{
									PointF f0 = new PointF(pixelX1, 0);
									PointF f1 = new PointF(pixelX1, rectSlider.Bottom);
									e.Graphics.DrawLines(Pens.MediumVioletRed, new PointF[] { f0, f1 });
								}
							}
						}

					}
				}
				e.Graphics.EndContainer(housing);

				using (Font font = new Font(FontFamily.GenericMonospace, 10))
				{
					// Two label columns per row, thread name and sensor name, as filled by
					// TextColumnArea.Update.
					int columnsPerRows = 2;
					float eventMarginH = 3;
					float eventLeft = m_textColumnArea.EventTextColumnLayout.TextLeft;
					float eventWidth = m_textColumnArea.EventTextColumnLayout.TextWidth;
					float eventRectLeft = m_textColumnArea.EventTextColumnLayout.Left;
					float eventRectWidth = m_textColumnArea.EventTextColumnLayout.Width;
					float eventTop = rectGraph.Top;
					float eventYOffset = eventTop + eventMarginH;
					RectangleF eventRectText = new RectangleF(
						 eventLeft,
						 eventYOffset,
						 eventWidth,
						 row - eventMarginH);

					// The events label turns red while the events row is selected.
					bool eventsSelected = m_ndxSelectedThread == NDX_THREAD_EVENTS_SELECTED;

					e.Graphics.DrawString(m_eventsName, font,
						eventsSelected ? Brushes.Red : Brushes.Black,

						eventRectText);

					e.Graphics.DrawRectangle(Pens.Black, eventRectLeft, eventTop, eventRectWidth, row);
					e.Graphics.DrawLine(Pens.Black,
						 eventRectLeft,
						 eventTop + row + 1,
						 eventRectLeft + eventRectWidth,
						 eventTop + row + 1
						 );

					// Labels use the same row mapping as the fills; rows shifted above the chart
					// by m_rowOffset are skipped.
					for (int i = 0; i < m_threadGraphs.Length; i++)
					{
						if (i + m_rowOffset >= 0)
						{
							int ndxThread = GetThreadIndexFromVisibleRowIndex(i);
							ThreadGraph graph = ndxThread >= 0 ? m_threadGraphs[ndxThread] : null;

							bool isSelectedThread = ndxThread == m_ndxSelectedThread;

							float yOffset = 3;

							for (int j = 0; j < columnsPerRows; j++)
							{
								float textLeft = m_textColumnArea.TextColumnLayout[j].TextLeft;
								float textWidth = m_textColumnArea.TextColumnLayout[j].TextWidth;
								float rectLeft = m_textColumnArea.TextColumnLayout[j].Left;
								float rectWidth = m_textColumnArea.TextColumnLayout[j].Width;
								float rectTop = top + (i + m_rowOffset) * row;
								float yOffset2 = rectTop + yOffset;

								RectangleF rectText = new RectangleF(
									 textLeft,
									 yOffset2,
									 textWidth,
									 row - yOffset);

								if (graph != null)
								{
									e.Graphics.DrawString(graph._Labels[j], font,
										 isSelectedThread ? Brushes.Red : Brushes.Black,
										 rectText);
								}

								e.Graphics.DrawRectangle(Pens.Black, rectLeft, rectTop, rectWidth, row);
							}
						}
					}
					// Red frame around the area used for hit tests and the scale.
					e.Graphics.DrawRectangle(Pens.Red, rectGraph.X, rectGraph.Y, rectGraph.Width, rectGraph.Height);

					RectangleF rectClip = GetTimingDisplayRectangle();

					rectClip.X -= 1; // make sure the 1 pixel border round the graph isn't clipped.
					rectClip.Width += 2;
					rectClip.Y -= 1;
					rectClip.Height += 2;


					// Everything after this is clipped to the chart plus its border, so event
					// lines and crosses stop at its edges.
					e.Graphics.SetClip(rectClip);

					// The event label is redrawn inside the new clip with the same layout values.
					eventMarginH = 3;
					eventLeft = m_textColumnArea.EventTextColumnLayout.TextLeft;
					eventWidth = m_textColumnArea.EventTextColumnLayout.TextWidth;
					eventRectLeft = m_textColumnArea.EventTextColumnLayout.Left;
					eventRectWidth = m_textColumnArea.EventTextColumnLayout.Width;
					eventTop = rectGraph.Top;
					eventYOffset = eventTop + eventMarginH;
					eventRectText = new RectangleF(
						 eventLeft,
						 eventYOffset,
						 eventWidth,
						 row - eventMarginH);

					e.Graphics.DrawString(m_eventsName, font, Brushes.Black, eventRectText);

					e.Graphics.DrawRectangle(Pens.Black, eventRectLeft, eventTop, eventRectWidth, row);

					// Event lines run from the panel top down to the chart height, cut by the
					// clip; the selected event is orange-red.
					for (int i = 0; i < m_eventGraph.GetEventCount(); i++)
					{
						EventVisual visual = m_eventGraph.GetEvent(i);
						bool isEventSelected = m_ndxSelectedThread == NDX_THREAD_EVENTS_SELECTED &&
														   m_ndxSelectedEvent >= 0 &&
														   visual.IndexEvent == m_ndxSelectedEvent;
						GetGraphicsX(e.Graphics, visual.X, out int xCrossTicks);
						e.Graphics.DrawLine(
							 isEventSelected ? Pens.OrangeRed : Pens.Orange,
							 xCrossTicks, 0, xCrossTicks,
							 rectGraph.Height);
					}

					Point selectedStart = default(Point), selectedEnd = default(Point);

					// Three passes over all visible rows so highlights sit on top: pass 0 draws
					// segment lines, red _MPFirst bars and black crosses, pass 1 redraws crosses
					// on the selected sensor, pass 2 draws the selected cross and the selected
					// part.
					for (int lo = 0; lo < 3; lo++)
					{
						for (int i = 0; i < m_threadGraphs.Length; i++)
						{
							if (i + m_rowOffset >= 0)
							{
								int ndxThread = GetThreadIndexFromVisibleRowIndex(i);
								ThreadGraph graph = ndxThread >= 0 ? m_threadGraphs[ndxThread] : null;

								if (graph != null)
								{
									int yUpper = top + (i + m_rowOffset) * row;
									int yLower = top + (i + 1 + m_rowOffset) * row;
									int yCenter = (yUpper + yLower) / 2;



									bool isSelectedThread = ndxThread == m_ndxSelectedThread;
									for (int j = 0; j < graph.GetElementCount(); j++)
									{
										ElementVisual visual = graph.GetElement(j);
										// An element is selected when its index lies within this
										// segment's first..last range; its cross number is the
										// index difference.
										bool isSelectedElement = isSelectedThread &&
																	  m_ndxSelectedElement >= 0 &&
																	  visual.IndexFirstElement <= m_ndxSelectedElement &&
																	  !(m_ndxSelectedElement > visual.IndexLastElement);
										int ndxSelectedCross = -1;
										if (isSelectedElement)
										{
											ndxSelectedCross = m_ndxSelectedElement - visual.IndexFirstElement;
										}

										if (lo == 0)
										{
											GetGraphicsX(e.Graphics, visual.X0, out int x0);
											GetGraphicsX(e.Graphics, visual.X1, out int x1);
											e.Graphics.DrawLine(Pens.Black, x0, yCenter, x1, yCenter);

											foreach (double mp_i in visual._MPFirst)
											{
												double xMPPixel = mp_i;
												GetGraphicsX(e.Graphics, xMPPixel, out int iX);

												using (Pen openPen = new Pen(Color.Red, 2))
												{
													e.Graphics.DrawLine(openPen, iX, yUpper, iX, yLower);
												}
											}
										}

										int crossPixelPrev = -1;
										bool crossIsSelectedPartPrev = false;
										for (int k = 0; k < visual._Crosses.Count; k++)
										{
											double x = visual._Crosses[k];

											bool isSelectedCross = ndxSelectedCross == k;

											// Cross k belongs to element IndexFirstElement + k,
											// since the builder adds one cross per element of a
											// segment.
											int crossElementIndex = visual.IndexFirstElement + k;
											GetElementInfo(ndxThread, crossElementIndex, out int partID, out int sensID, out long frameID);

											bool isSelectedPart = partID != 0 && partID == m_idSelectedPart;
											bool isSelectedSesnor = sensID != 0 && sensID == m_idSelectedSensor;
											bool isSelectedFrame = frameID != -1 && isSelectedSesnor && frameID == m_idSelectedFrame;

											// Crosses clamped to the clip edge are skipped in
											// every pass but still update the previous-cross
											// position below.
											if (GetGraphicsX(e.Graphics, x, out int xCrossTicks))
											{

												{
													Pen pen = Pens.Black;
													bool drawFilledCross = false;
													if (lo < 2)
													{
														// layered passes - all crosses first, then sensor, then selections
														const int pass_any = 0, pass_sensor = 1;
														if (lo == pass_any)
														{
															drawFilledCross = true;
															pen = Pens.Black;
														}
														if (lo == pass_sensor)
														{
															drawFilledCross = isSelectedSesnor;
															pen = m_penSelectedSensor;
														}
													}
													else
													{
														// draw cross and fill in too as needed.
														if (isSelectedCross || isSelectedPart)
														{
															drawFilledCross = true;
															pen = isSelectedCross ? m_penSelectedCross : m_penSelectedPart;
															if (isSelectedCross)
															{
																selectedStart = new Point(xCrossTicks, yUpper + 3);
																selectedEnd = new Point(xCrossTicks, yLower - 3);
															}
														}

														if (isSelectedPart)
														{
															// Consecutive crosses of the selected part in one
															// segment are joined by a line at the row center.
															if (crossIsSelectedPartPrev)
															{
																e.Graphics.DrawLine(m_penSelectedPart,
																	crossPixelPrev, yCenter, xCrossTicks, yCenter);
															}
														}
													}
													if (drawFilledCross)
													{
														e.Graphics.DrawLine(pen, xCrossTicks, yUpper + 3,
															xCrossTicks, yLower - 3);
														// A matching frame adds a circle half the cross
														// height: with 30-pixel rows the cross is 24 pixels
														// tall and the circle 12 wide.
														if (isSelectedFrame)
														{
															int oWid = (int)((yLower - 3 - (yUpper + 3)) * 0.50);
															Rectangle rect = new Rectangle(xCrossTicks - oWid / 2,
																yUpper + 3, // top
																oWid, oWid);
															e.Graphics.DrawArc(pen, rect, 0, 360);
														}
													}
												}
											}
											crossPixelPrev = xCrossTicks;
											crossIsSelectedPartPrev = isSelectedPart;

										}
									}
								}
							}
						}
					}

					// show selected thread-events timing boundary.
					if (selectedStart != Point.Empty)
					{
						e.Graphics.DrawLine(m_penSelectedCross, selectedStart, selectedEnd);
						// With 30-pixel rows the cross spans 24 pixels, so the mark is an X of
						// half-width 24 / 4 = 6 centered 6 pixels below the cross top.
						int boundaryHeight = selectedEnd.Y - selectedStart.Y;
						int boundaryEdge = (int)((selectedEnd.Y - selectedStart.Y) * 0.50);

						int centerX = selectedStart.X;
						int centerY = selectedStart.Y + boundaryEdge / 2;
						boundaryHeight /= 4;// NARROW

						int x0 = centerX - boundaryHeight;
						int x1 = centerX + boundaryHeight;
						int y0 = centerY - boundaryHeight;
						int y1 = centerY + boundaryHeight;
						e.Graphics.DrawLine(m_penSelectedCross, x0, y0, x1, y1);
						e.Graphics.DrawLine(m_penSelectedCross, x0, y1, x1, y0);
					}
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_sliderTimeOffset_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Offset changes go straight into the scale; the fixed pixel stays, so the chart
				// slides by the offset.
				UpdateTimingGraphData();
				panelGraph.Refresh();
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}
		private void Event_sliderScale_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Scale changes go through UpdateScale, which first folds the current offset into
				// the fixed pixel.
				UpdateScale();
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}
		private void Event_cmbTimeUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// A unit change rescales both sliders' values, so it takes the same path as a
				// scale change.
				UpdateScale();
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}
		private static void TraceLine(string fmt, params object[] args)
		{
			// Output only when the global trace flag is on, tagged "TT2".
			if (RTThreadTiming.Globals.ShowTrace)
			{
				Misc.Intellispec.DebugOut.TraceLine("TT2", fmt, args);
			}
		}

		private void Up()
		{
			int rowOffset = m_rowOffset;

			Rectangle rectTiming = GetTimingDisplayRectangle();
			// A 273-pixel chart holds 9 rows of 30, so with 15 threads maxGraph is 6 and Up stops
			// at -8; with no rows hidden nothing scrolls.
			int rowsVisible = (int)Math.Floor(rectTiming.Height / (double)m_verticalLayout.RowHeight_pix);
			int maxGraph = m_timingTable.TimedThreads.Length - rowsVisible;
			if (maxGraph > 0)
			{
				m_rowOffset--;
				if (m_rowOffset < -maxGraph - 2)
				{
					m_rowOffset = -maxGraph - 2;
				}
			}

			if (rowOffset != m_rowOffset)
			{
				// The whole form is repainted only when the offset changed.
				Refresh();
			}
		}

		private void Down()
		{
			int rowOffset = m_rowOffset;

			Rectangle rectTiming = GetTimingDisplayRectangle();
			int rowsVisible = (int)Math.Floor(rectTiming.Height / (double)m_verticalLayout.RowHeight_pix);
			int maxGraph = m_timingTable.TimedThreads.Length - rowsVisible;

			if (maxGraph > 0)
			{
				// Down raises the offset back toward 0 and never above it.
				m_rowOffset++;
				if (m_rowOffset > 0)
				{
					m_rowOffset = 0;
				}
			}

			if (rowOffset != m_rowOffset)
			{
				Refresh();
			}
		}

		private void SelectPrevious()
		{
			// Moves within the selected thread or, failing that, within the events; at the first
			// item nothing moves, yet IDs and readouts are recomputed.
			if (m_ndxSelectedThread >= 0)
			{
				if (m_ndxSelectedElement > 0)
				{
					m_ndxSelectedElement--;
				}
			}
			else if (m_ndxSelectedEvent >= 0)
			{
				if (m_ndxSelectedEvent > 0)
				{
					m_ndxSelectedEvent--;
				}
			}

			m_idSelectedPart = m_timingTable.GetUniquePartID(m_ndxSelectedThread, m_ndxSelectedElement, m_ndxSelectedEvent);
			m_idSelectedSensor = FindSelectedSensorID();
			m_idSelectedFrame = FindSelectedFrame();

			// Unlike a click, no UpdateTimingGraphData runs first; the arrays sized by the last
			// update are reused.
			UpdatePartInfo();
			UpdateEncoderFrequency();
			UpdateElementNavigationButtons();
			UpdateInfoText();
			panelGraph.Refresh();
		}

		private void SelectNext()
		{
			// Steps within the selected thread or, failing that, the events; at the last item
			// nothing moves.
			if (m_ndxSelectedThread >= 0 && m_ndxSelectedThread < m_timingTable.TimedThreads.Length)
			{
				if (m_ndxSelectedElement >= 0 &&
					 m_ndxSelectedElement < m_timingTable.TimedThreads[m_ndxSelectedThread].ElementCount - 1)
				{
					m_ndxSelectedElement++;
				}
			}
			else if (m_ndxSelectedEvent >= 0 &&
						m_ndxSelectedEvent < m_timingTable.EventList.ElementCount - 1)
			{
				m_ndxSelectedEvent++;
			}
			m_idSelectedPart = m_timingTable.GetUniquePartID(m_ndxSelectedThread, m_ndxSelectedElement, m_ndxSelectedEvent);
			m_idSelectedSensor = FindSelectedSensorID();
			m_idSelectedFrame = FindSelectedFrame();
			UpdatePartInfo();
			UpdateEncoderFrequency();

			UpdateElementNavigationButtons();
			UpdateInfoText();

			panelGraph.Refresh();
		}
		private void Event_btnPrevNext_Click(object sender, EventArgs e)
		{
			try
			{
				// Both buttons share this handler; the sender decides the direction.
				if (ReferenceEquals(sender, btnPrev))
				{
					SelectPrevious();
				}
				else
				{
					SelectNext();
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}
		private void Event_btnUpDown_Click(object sender, EventArgs e)
		{
			try
			{
				if (ReferenceEquals(sender, btnUp))
				{
					Up();
				}
				else
				{
					Down();
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_btnData_Click(object sender, EventArgs e)
		{
			try
			{
				// Standalone goes straight to the file picker; otherwise choice 0 loads live data,
				// 1 a saved file and 2 requests a dump, and other results do nothing.
				if (m_isStandalone)
				{
					LoadSavedData();
					return;
				}

				using (FormSelectionDialog formSelect = new FormSelectionDialog(
					 "Get or Save Data",
					 "",
					 "Get Live Data",
					 "Load Saved Data",
					 "Save Live Data"))
				{
					DialogResult choice = formSelect.ShowDialog(this);

					if (choice == DialogResult.Yes || choice == DialogResult.OK)
					{
						switch (formSelect._SelectedIndex)
						{
							case 0:
								GetLiveData();
								break;
							case 1:
								LoadSavedData();
								break;
							case 2:
								SaveLiveData();
								break;
						}
					}
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_btnView_Click(object sender, EventArgs e)
		{
			try
			{
				// set thread visibility
				using (FormFilterAndView formFilterView = new FormFilterAndView(m_timingTable))
				{
					DialogResult choice = formFilterView.ShowDialog(this);

					if (choice == DialogResult.OK || choice == DialogResult.Yes)
					{
						// The dialog's IsSelected array becomes the visibility flags; only a
						// repaint follows, since row mapping reads the flags at paint and click
						// time.
						m_isThreadVisible = formFilterView.IsSelected;
						Refresh();
					}
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_btnInfo_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog gets the sensor and rejector lists from the last
				// UpdateTimingGraphData together with the table.
				FormInfo.Settings formInfo_Settings = new FormInfo.Settings
				{
					AvailableRejectors = m_rejectorsFound,
					AvailableSensors = m_sensorsFound,
					Data = m_timingTable
				};
				using (FormInfo formInfo = new FormInfo(formInfo_Settings))
				{
					formInfo.ShowDialog(this);
				}

			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_btnCenter_Click(object sender, EventArgs e)
		{
			try
			{
				Rectangle rectGraph = GetTimingDisplayRectangle();
				// The fixed tick stays and its pixel moves to the chart middle: with columns from
				// 203 to 1285 the pixel becomes 744, and the view re-centers on that tick.
				m_fixedPoint_pixel = (rectGraph.Left + rectGraph.Right) / 2;
				UpdateFixedPoint();
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_btnCodeAsRefTime_Click(object sender, EventArgs e)
		{
			try
			{
				// A thread element is checked first, then an event; with neither selected nothing
				// changes.
				bool set = false;
				if (GetSelectedThreadElement(out RTThreadTiming.ThreadTimingElementV2 ttElement))
				{
					m_manualRefTime_ticks = ttElement.HighResTicks;
					set = true;
				}
				else if (GetSelectedEventElement(out RTThreadTiming.EventTimingElement evtElement))
				{
					m_manualRefTime_ticks = evtElement.HighResTicks;
					set = true;
				}

				if (set)
				{
					UpdateManualRefTime();
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_btnFixedPoint_Click(object sender, EventArgs e)
		{
			try
			{
				// The selected tick becomes the fixed tick at the current fixed pixel, so the view
				// shifts to put that element there.
				bool set = false;
				if (GetSelectedThreadElement(out RTThreadTiming.ThreadTimingElementV2 ttElement))
				{
					m_fixedPoint_ticks = ttElement.HighResTicks;
					set = true;
				}
				else if (GetSelectedEventElement(out RTThreadTiming.EventTimingElement evtElement))
				{
					m_fixedPoint_ticks = evtElement.HighResTicks;
					set = true;
				}

				if (set)
				{
					UpdateFixedPoint();
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_btnTest_Click(object sender, EventArgs e)
		{
			try
			{
				// Keeps one test window: an open one is shown again, otherwise a new one is
				// created and its close tracked.
				if (m_formTests != null && !m_formTests.IsDisposed)
				{
					m_formTests.Show(this);
				}
				else
				{
					m_formTests = new FormTests();
					m_formTests.FormClosed += Event_FormTests_FormClosed;
					m_formTests.Show(this);
				}
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		private void Event_FormTests_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Unhooks, disposes and forgets the window so the next click creates a new one.
				Form form = (Form)sender;
				form.FormClosed -= Event_FormTests_FormClosed;
				form.Dispose();
				m_formTests = null;
			}
			catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
		}

		protected virtual void OnDataSourceChanged()
		{
			// Virtual hook run by the _DataSource setter and by the constructor.
			UpdateDataSourceLabel();
		}

		private void UpdateDataSourceLabel()
		{
			switch (_DataSource)
			{
				case DataSource.eNone:
					lblDataSource.Text = "No Data";
					break;
				case DataSource.eFile:
					if (_ExchangeInstance != null && _ExchangeInstance._FileName != null)
					{
						lblDataSource.Text = _ExchangeInstance._FileName;
					}
					else
					{
						lblDataSource.Text = "No Data";
					}
					break;

				case DataSource.eLiveRT:
					// Live data shows the table's readout time in the long time pattern.
					lblDataSource.Text = "RT: " + m_timingTable.ReadOutTime_dt.ToString("T");
					break;

				default:
					lblDataSource.Text = "?";
					break;
			}
		}

		#endregion data and graph

		/// <summary>
		/// Holds the linear tick-to-pixel mapping of the current view and matching wall-clock
		/// times. Update places xLeft_ticks so the fixed tick lands on the fixed pixel shifted by
		/// the offset, and derives DateTime values from the readout wall time by converting
		/// counter-tick distances at TicksPerSecond into 100-ns DateTime ticks.
		/// </summary>
		private class TimingScale
		{
			public DateTime ReadoutTime_dt;
			/// <summary>
			/// Counter tick at which ReadoutTime_dt was taken; it ties counter ticks to wall-clock
			/// time.
			/// </summary>
			public long ReadoutTime_ticks;

			public DateTime NewestTime_dt;
			public long NewestTime_ticks;

			public DateTime OldestTime_dt;
			public long OldestTime_ticks;

			public DateTime FixedPointTime_dt;
			public long FixedPointTime_ticks;

			public DateTime ManualRefTime_dt;
			public long ManualRefTime_ticks;

			public long TicksPerSecond;

			public double Scale_milliseconds;
			public double Scale_ticks;
			public double MillisecondsPerPixel;
			public double Offset_milliseconds;
			public double xLeft_pixel;
			public double xRight_pixel;
			public double xLeft_ticks;
			public double xRight_ticks;
			public DateTime xRight_dt;
			public DateTime xLeft_dt;

			public double TicksToPixel(long ticks)
			{
				// With xLeft_ticks 1,000,000 and 4000 ticks per pixel, tick 1,400,000 lands 100
				// pixels right of xLeft_pixel; ticks outside the view map outside the pixel range.
				double width_pix = xRight_pixel - xLeft_pixel;
				double width_ticks = xRight_ticks - xLeft_ticks;
				double scale = width_pix / width_ticks;
				return xLeft_pixel + scale * (ticks - xLeft_ticks);
			}

			public long PixelToTicks(double xPixel)
			{
				double width_pixels = xRight_pixel - xLeft_pixel;
				double width_ticks = xRight_ticks - xLeft_ticks;

				// Inverse of TicksToPixel, rounded away from zero to a whole tick.
				double scale = width_ticks / width_pixels; // may be small or big.
				double ticks = xLeft_ticks + scale * (xPixel - xLeft_pixel);
				return (long)Math.Round(ticks, MidpointRounding.AwayFromZero);
			}

			public DateTime PixelToTime(double xPixel)
			{
				long ticks = PixelToTicks(xPixel);
				// Converts counter ticks to DateTime ticks: at 10,000,000 counter ticks per second
				// the factor is 1, at 3,000,000 about 3.33.
				decimal scaleTicksSeconds = TicksPerSecond / (decimal)TimeSpan.TicksPerSecond;
				decimal scaleDT = 1 / scaleTicksSeconds;


				long ticksDiff = ticks - (long)xLeft_ticks;
				long adjusted = (long)(ticksDiff * scaleDT);
				return xLeft_dt.AddTicks(adjusted);
			}
			public string FormatTimeAtPixel(double xPixel)
			{
				long ticks = PixelToTicks(xPixel);

				DateTime dt = PixelToTime(xPixel);
				DateTime dt2 = new DateTime(dt.Ticks, DateTimeKind.Unspecified);
				// Round-trip "o" format with the T replaced by a space; Unspecified kind keeps the
				// zone suffix off, and the raw tick and pixel follow.
				string text = dt2.ToString("o").Replace('T', ' ');
				text += " [" + ticks + "] " +
					"(" + xPixel + ")";
				return text;
			}

			public string FormatTimeAtTicks(long ticks)
			{
				decimal scaleTicksSeconds = TicksPerSecond / (decimal)TimeSpan.TicksPerSecond;
				decimal scaleDT = 1 / scaleTicksSeconds;

				// Measured back from the fixed point's wall time rather than from xLeft_dt.
				long ticksFromFixedPoint_ticks = FixedPointTime_ticks - ticks;

				decimal ticksFromFixedPoint = ticksFromFixedPoint_ticks * scaleDT;

				DateTime dtFixedPoint = new DateTime(FixedPointTime_dt.Ticks, DateTimeKind.Unspecified);
				DateTime dtBefore = dtFixedPoint.AddTicks(-(long)ticksFromFixedPoint);
				string text = dtBefore.ToString("o").Replace('T', ' ');
				text += " [" + ticks + "]";

				return text;
			}

			public double SecondsFromManualRefTimeAtPixel(double xPixel)
			{
				long ticksAtPixel = PixelToTicks(xPixel);
				long ticksDiff = ticksAtPixel - ManualRefTime_ticks;
				// Signed seconds: ticks left of the reference give negative values.
				return ticksDiff / (double)TicksPerSecond;
			}

			public string FormatFromManualRefTimeAtPixel(double xPixel)
			{
				double ms = SecondsFromManualRefTimeAtPixel(xPixel) * 1000;
				return ms + " ms";
			}

			public string FormatFromManualRefTimeAtTicks(long ticks)
			{
				long ticksDiff = ticks - ManualRefTime_ticks;
				// 25,000 ticks after the reference at 10,000,000 per second gives "2.5 ms".
				double ms = 1000.0 * ticksDiff / TicksPerSecond;
				return ms + " ms";
			}

			private void UpdateEmpty(
				double scale_ms,
				double xLeft_pixel,
				double xRight_pixel)
			{
				// Used when the table has no frequency: the Stopwatch frequency, the current time
				// and fixed tick constants keep the mapping defined, with the fixed pixel at the
				// right edge.
				Update(
					Stopwatch.Frequency,
					DateTime.Now,
					100000,
					10000,
					100000,
					100000,
					xRight_pixel,
					100000,
					scale_ms,
					0,
					xLeft_pixel,
					xRight_pixel);
			}

			public void Update(
				RTThreadTiming.TimingTable timingTable,
				long fixedPointTime_ticks,
				double xFixedPointTime_pixels,
				long manualRefTime_ticks,
				double scale_ms,
				double offset_ms,
				double xLeft_pixel,
				double xRight_pixel
				)
			{
				// A zero frequency would make the decimal divisions in the full overload divide by
				// zero, so defaults are used.
				if (timingTable == null || timingTable.HighResFrequency == 0)
				{
					// no good data yet: use defaults.
					UpdateEmpty(scale_ms, xLeft_pixel, xRight_pixel);
					return;
				}

				Update(
					 timingTable.HighResFrequency,
					 timingTable.ReadOutTime_dt,
					 timingTable.ReadOutTime_ticks,
					 timingTable.OldestTime_ticks,
					 timingTable.NewestTime_ticks,
					 fixedPointTime_ticks,
					 xFixedPointTime_pixels,
					 manualRefTime_ticks,
					 scale_ms,
					 offset_ms,
					 xLeft_pixel,
					 xRight_pixel);
			}

			public void Update(
				long ticksPerSecond,
				DateTime readOutTime_dt,
				long readOutTime_ticks,
				long oldestTime_ticks,
				long newestTime_ticks,
				long fixedPointTime_ticks,
				double fixedPoint_pixels,
				long manualRefTime_ticks,
				double scale_ms,
				double offset_ms,
				double xLeft_pixel,
				double xRight_pixel)
			{
				// At least one pixel of width and 1e-7 ms of scale keep ticksPerPixel and
				// MillisecondsPerPixel finite and nonzero.
				if (xLeft_pixel + 1 > xRight_pixel)
				{
					xRight_pixel = xLeft_pixel + 1;
				}
				if (scale_ms <= 1e-7)
				{
					scale_ms = 1e-7;
				}
				TicksPerSecond = ticksPerSecond;
				ReadoutTime_dt = readOutTime_dt;
				ReadoutTime_ticks = readOutTime_ticks;
				NewestTime_ticks = newestTime_ticks;
				OldestTime_ticks = oldestTime_ticks;
				FixedPointTime_ticks = fixedPointTime_ticks;
				ManualRefTime_ticks = manualRefTime_ticks;

				Scale_milliseconds = scale_ms;
				Offset_milliseconds = offset_ms;
				this.xLeft_pixel = xLeft_pixel;
				this.xRight_pixel = xRight_pixel;

				decimal scaleTicksSeconds = TicksPerSecond / (decimal)TimeSpan.TicksPerSecond;
				decimal scaleDT = 1 / scaleTicksSeconds;
				// 400 ms at 10,000,000 ticks per second is 4,000,000 ticks.
				Scale_ticks = (Scale_milliseconds / 1000.0) * TicksPerSecond;

				// 5 ms at 10,000,000 ticks per second is 50,000 ticks.
				long ticks_off = (long)(Offset_milliseconds * TicksPerSecond) / 1000;

				long tickDisplacement = readOutTime_ticks - newestTime_ticks;
				decimal tmDisplacement = tickDisplacement / scaleTicksSeconds;

				// FixedPointTime_dt is the readout wall time moved back by the fixed point's
				// distance from the readout tick, converted into DateTime ticks.
				long fixedPointDisplace_ticks = readOutTime_ticks - fixedPointTime_ticks;
				decimal fixedPointDisplace_dt = fixedPointDisplace_ticks / scaleTicksSeconds;
				FixedPointTime_dt = readOutTime_dt.AddTicks(-(long)fixedPointDisplace_dt);

				// The reference's wall time is the readout wall time moved back by the distance
				// from the reference to the newest tick.
				long ticksDisplacement = newestTime_ticks - manualRefTime_ticks;
				decimal dtDisplacement = ticksDisplacement / scaleTicksSeconds;
				ManualRefTime_dt = readOutTime_dt.AddTicks(-(long)dtDisplacement);

				// Newest is the readout wall time less the readout-to-newest distance; oldest is
				// newest less the whole table span.
				NewestTime_dt = readOutTime_dt.AddTicks(-(long)tmDisplacement);
				decimal log = (decimal)(NewestTime_ticks - OldestTime_ticks) * scaleDT;
				OldestTime_dt = NewestTime_dt.AddTicks(-(long)log);


				decimal pixelDistanceToFixedPoint = (decimal)(fixedPoint_pixels - xLeft_pixel);
				double pixelWidth = xRight_pixel - xLeft_pixel;
				// Equals Scale_ticks: scale_ms × 10,000 × TicksPerSecond / 10,000,000 = scale_ms ×
				// TicksPerSecond / 1000.
				double ticksInScreen = scale_ms * (double)(10000 * scaleTicksSeconds);
				double ticksPerPixel = ticksInScreen / pixelWidth;

				// 4,000,000 ticks over 1000 pixels is 4000 per pixel, so a fixed pixel 500 right
				// of xLeft_pixel puts xLeft_ticks 2,000,000 before the fixed tick; the offset
				// ticks then move the fixed tick left by offset / MillisecondsPerPixel pixels.
				xLeft_ticks = fixedPointTime_ticks -
					 (double)pixelDistanceToFixedPoint * ticksPerPixel +
					 ticks_off;

				xRight_ticks = xLeft_ticks + ticksInScreen;

				long fixedPointDisplace2_ticks = FixedPointTime_ticks - (long)xLeft_ticks;
				decimal fixedPointDisplace2_dt = fixedPointDisplace2_ticks * scaleDT;
				// xLeft_dt is measured back from the fixed point's wall time, and xRight_dt adds
				// the window length to it.
				xLeft_dt = FixedPointTime_dt.AddTicks(-(long)fixedPointDisplace2_dt);

				xRight_dt = xLeft_dt.AddMilliseconds(scale_ms);

				// UpdateScale reads this to turn the offset into pixels.
				MillisecondsPerPixel = scale_ms / pixelWidth;
			}

		}

		/// <summary>
		/// Horizontal layout of one label column: the frame spans Left..Right, the text starts at
		/// TextLeft and is TextWidth wide.
		/// </summary>
		private struct TextColumn
		{
			public int Width;
			public int Left;
			public int Right { get { return Left + Width; } }

			public int TextLeft;
			public int TextWidth;
		}

		/// <summary>
		/// Fills each ThreadGraph's two labels, measures them to size two label columns side by
		/// side, widens the event column to at least their combined width, and places the timing
		/// span to the right of the last column.
		/// </summary>
		private class TextColumnArea
		{
			public TextColumn EventTextColumnLayout;
			public TextColumn[] TextColumnLayout;

			public int xTimingLeft_pix;
			public int xTimingRight_pix;

			// return the rectangle needed to the right of the textColumns.
			private static RectangleF GetTimingRect_pix(
				int width,
				int height,
				TextColumn[] textColumns)
			{
				RectangleF timingRect = new RectangleF();
				// A last column ending at 200 on a 1287-pixel panel gives a timing span starting
				// at 203, 1082 wide, ending at 1285.
				float textColl = textColumns[textColumns.Length - 1].Right + 3;
				timingRect.X = textColl;
				timingRect.Width = width - timingRect.X - 2;
				timingRect.Y = 0;
				timingRect.Height = height;
				return timingRect;
			}

			private static TextColumn MeasureEventTextColumn(Graphics g, Font font,
				string eventsName)
			{
				// Width is a 3-pixel margin, the measured text plus 5, and another 3: "Events"
				// measuring 40 gives TextWidth 45 and Width 51.
				const float intraMarginH = 3;
				const float textMiddleMarginH = 3;

				float left = 0;
				TextColumn column = new TextColumn();
				column.Left = (int)left;
				left += intraMarginH;
				column.TextLeft = (int)left;

				float textWidth = g.MeasureString(eventsName, font).Width;
				textWidth += 5;

				left += textWidth + textMiddleMarginH;
				column.TextWidth = (int)textWidth;

				column.Width = ((int)(left - column.Left));

				return column;
			}

			private static TextColumn[] MeasureTextColumns(
				Graphics g,
				Font font,
				ThreadGraph[] graphLines)
			{
				const int columnsPerRow = 2;
				TextColumn[] outArea = new TextColumn[columnsPerRow];

				const float intraMarginH = 3;
				const float textMiddleMarginH = 3;

				float rectIterator = 0;

				// Each column is as wide as its widest label over all threads, hidden ones
				// included, and starts where the previous one ends: a widest measure of 100 gives
				// TextWidth 105 and Width 111.
				for (int j = 0; j < columnsPerRow; j++)
				{
					float maxTextWidth = 0;
					for (int i = 0; i < graphLines.Length; i++)
					{
						ThreadGraph graph = graphLines[i];
						float textWidth = g.MeasureString(graph._Labels[j], font).Width;
						textWidth += 5; // pad

						if (textWidth > maxTextWidth)
						{
							maxTextWidth = textWidth;
						}
					}

					TextColumn column = new TextColumn();
					column.Left = (int)rectIterator;
					rectIterator += intraMarginH;
					column.TextLeft = (int)rectIterator;
					rectIterator += maxTextWidth + textMiddleMarginH;
					column.TextWidth = (int)maxTextWidth;
					column.Width = ((int)(rectIterator - column.Left));
					outArea[j] = column;
				}

				return outArea;
			}

			public void Update(Graphics g, RTThreadTiming.TimingTable timingTable, ThreadGraph[] threadGraphs, Size sizePanel,
				 string eventsName)
			{
				for (int i = 0; i < threadGraphs.Length; i++)
				{
					RTThreadTiming.TimedThread thread = timingTable.TimedThreads[i];

					string threadName = thread.Name;
					string sensorName;
					int sensorIndex = thread.SensorIndex;

					if (sensorIndex >= 0 && sensorIndex < timingTable.SensorNames.Count)
					{
						// A null name for a valid sensor shows "NO NAME"; threads without a sensor
						// get an empty label.
						sensorName = timingTable.SensorNames[sensorIndex] ?? "NO NAME";
					}
					else
					{
						sensorName = "";
					}

					ThreadGraph graphLine = threadGraphs[i];
					graphLine._Labels[0] = threadName;
					graphLine._Labels[1] = sensorName;
				}

				using (var font = new Font(FontFamily.GenericMonospace, 10))
				{
					TextColumnLayout = MeasureTextColumns(g, font, threadGraphs);
					EventTextColumnLayout = MeasureEventTextColumn(g, font, eventsName);

					int textColumnsXWidth = 0;
					for (int i = 0; i < TextColumnLayout.Length; i++)
					{
						textColumnsXWidth += TextColumnLayout[i].Width;
					}

					// The event column spans at least both label columns so the events row lines
					// up with the thread rows.
					if (textColumnsXWidth > EventTextColumnLayout.Width)
					{
						EventTextColumnLayout.Width = textColumnsXWidth;
					}
				}

				RectangleF rect = GetTimingRect_pix(sizePanel.Width, sizePanel.Height, TextColumnLayout);

				xTimingLeft_pix = (int)rect.Left;
				xTimingRight_pix = (int)rect.Right;
			}
		}

		private class VerticalLayout
		{
			public int RowHeight_pix;
			public int TimingTop_pix;
			public int TimingBottom_pix;

			public void Update(Rectangle timingRect)
			{
				// Fixed 30-pixel rows; the chart's first row is the events row, so thread rows
				// start one row lower.
				const int fixedHeightForThreadNamesAndSensors = 30;
				RowHeight_pix = fixedHeightForThreadNamesAndSensors;

				TimingTop_pix = timingRect.Top + RowHeight_pix;
				TimingBottom_pix = timingRect.Bottom;
			}
		}

		/// <summary>
		/// Lists of elements so we don't need to recalc
		/// sub-graph dimentionality after drawing initiated.
		/// (always starts and equal X0, ends equal X1)
		/// </summary>
		private struct ElementVisual
		{
			/// <summary>
			/// Range of thread element indexes covered by the segment, both inclusive.
			/// </summary>
			public int IndexFirstElement;
			public int IndexLastElement;
			/// <summary>
			/// Pixel positions of the first and last element, used for the segment line.
			/// </summary>
			public double X0;
			public double X1;
			/// <summary>
			/// One x per element of the segment in element order; Paint maps cross k to element
			/// IndexFirstElement + k.
			/// </summary>
			public List<double> _Crosses;
			/// <summary>
			/// Drawn as red bars in Paint's first pass; UpdateTimingGraphData clears it and adds
			/// none.
			/// </summary>
			public List<double> _MPFirst;
		}

		private struct EventVisual
		{
			/// <summary>
			/// Index into the table's event list, used to match the selected event.
			/// </summary>
			public int IndexEvent;
			public double X;
		}
		/// <summary>
		/// Cursor list of event visuals: GetFirstEvent and GetNextEvent hand out copies of slots,
		/// adding slots when needed, and PutCurrentEvent writes a copy back at the cursor.
		/// ClearList empties it, so each rebuild adds fresh slots.
		/// </summary>
		private class EventGraph
		{
			/// <summary>
			/// Starting capacity only; the list grows past 1000.
			/// </summary>
			private readonly List<EventVisual> m_events = new List<EventVisual>(1000);
			private int m_ndxCurrent = -1;

			public EventGraph()
			{

			}
			public EventVisual GetFirstEvent()
			{
				m_ndxCurrent = 0;
				if (m_ndxCurrent >= m_events.Count)
				{
					m_events.Add(default(EventVisual));
				}
				return m_events[m_ndxCurrent];
			}

			public EventVisual GetNextEvent()
			{
				m_ndxCurrent++;
				if (m_ndxCurrent >= m_events.Count)
				{
					m_events.Add(default(EventVisual));
				}
				return m_events[m_ndxCurrent];
			}

			public void PutCurrentEvent(EventVisual event_)
			{
				// Ignored when no slot has been fetched, since the cursor is then out of range.
				if (m_ndxCurrent >= 0 && m_ndxCurrent < m_events.Count)
				{
					m_events[m_ndxCurrent] = event_;
				}
			}

			public int GetEventCount()
			{
				return m_events.Count;
			}

			public EventVisual GetEvent(int ndxEvent)
			{
				return m_events[ndxEvent];
			}

			public void ClearList()
			{
				m_events.Clear();
			}
		}

		/// <summary>
		/// Same cursor pattern for one thread's segments; _Labels holds the thread name and sensor
		/// label measured by TextColumnArea.
		/// </summary>
		private class ThreadGraph
		{
			public readonly string[] _Labels = new string[2];
			private readonly List<ElementVisual> m_elements = new List<ElementVisual>(800);
			private int m_ndxCurrent = -1;

			public ThreadGraph()
			{
				_Labels[0] = "(unassinged)";
				_Labels[1] = "(unassigned)";
			}

			public ElementVisual GetFirstElement()
			{
				m_ndxCurrent = 0;
				if (m_ndxCurrent >= m_elements.Count)
				{
					// New slots get their own lists, since a default ElementVisual would leave
					// them null.
					m_elements.Add(new ElementVisual
					{
						_Crosses = new List<double>(),
						_MPFirst = new List<double>(),
					});
				}
				return m_elements[m_ndxCurrent];
			}

			public ElementVisual GetNextElement()
			{
				m_ndxCurrent++;
				if (m_ndxCurrent >= m_elements.Count)
				{
					m_elements.Add(new ElementVisual
					{
						_Crosses = new List<double>(),
						_MPFirst = new List<double>(),
					});
				}
				return m_elements[m_ndxCurrent];
			}

			public void PutCurrentElement(ElementVisual element)
			{
				// Ignored when the cursor is out of range; a segment copy not written back here is
				// lost.
				if (m_ndxCurrent >= 0 && m_ndxCurrent < m_elements.Count)
				{
					m_elements[m_ndxCurrent] = element;
				}
			}

			public int GetElementCount()
			{
				return m_elements.Count;
			}
			public ElementVisual GetElement(int ndxElement)
			{
				return m_elements[ndxElement];
			}
			/// <summary>
			/// Clears the segments without resetting the cursor; GetFirstElement sets it back to 0.
			/// </summary>
			public void ClearElements()
			{
				m_elements.Clear();
			}
		}
	}

}
