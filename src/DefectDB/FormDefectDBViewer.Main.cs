/*
 * Opens one lane's defect database and serves three tasks from it: quick reports, searches shown
 * in the grid, and export of the last search to a text file. The constructor resolves the lane and
 * calls StartUp, which picks the database file and reads its content. Only after a successful read
 * does it fill the selection lists, set the texts and load the saved dialog settings. The single
 * SQLite connection, the read results in _DBContent and the search object _DBSearch are shared by
 * the report, search and export paths. m_progressType records which operation is running so that
 * progress text lands on the right label. ShutDown signals the exit handle and closes the
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Text;
using Misc.GUI;
using Misc.Intellispec;
using PopupDialogLib;
using Selmerix.Localization;
using DefectDBReports;

namespace DefectDB
{
    /// <summary>
    /// The viewer's start (the lane's database copy, its content, the selection lists), the
    /// Search, Export and View Report buttons and the fields of the form.
    /// </summary>
    public partial class FormDefectDBViewer : PShadowForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Always at least 1 after construction: a lane below 1 falls back to
        /// GlobalSettings.LaneID, and that is also raised to at least 1.
        /// </summary>
        private readonly int m_laneID;
        private readonly bool m_isStandalone;
        private readonly bool m_isSupport;
        /// <summary>
        /// A per-lane settings file, for example "DefectDBViewer-Lane3.last-setting" for lane 3.
        /// </summary>
        private readonly string m_sLastDialogSettingsFilePath;
        private readonly StrDict m_text = new StrDict();

        /// <summary>
        /// Opened in StartUp and used by the report preparer, the search and the export alike. It
        /// is closed when the content cannot be read, or in ShutDown.
        /// </summary>
        private SQLiteConnection m_dbConnection;
        private DefectDBContent _DBContent;
        private DefectDBSearch _DBSearch;
        /// <summary>
        /// DateTime.Now when the lane database is read directly, or the copy's own snapshot time
        /// when a viewer copy is used. It keeps its default value when an explicit path is given.
        /// It is shown on the form and handed to the report viewer.
        /// </summary>
        private DateTime m_snapshotTime;

        /// <summary>
        /// Manual reset: once ShutDown sets it, it stays signalled, so every later wait on it
        /// returns at once.
        /// </summary>
        private readonly EventWaitHandle m_whExit = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Auto reset: each Set releases a single waiter and then the handle resets itself.
        /// </summary>
        private readonly EventWaitHandle m_whRedisplayDialog = new EventWaitHandle(false, EventResetMode.AutoReset);
        private Thread m_threadDataReadyWatcher;
        private FormStatusMessage m_formDataReadyDialog;
        private DataReadyWatcherState m_dataReadyWatcherState = DataReadyWatcherState.NotStarted;

        /// <summary>
        /// One entry per machine part index, from 0 to _MachinePartMaxIndex, built in
        /// FillSelectionLists. Index i matches m_cmbsMPFilterSearch[i], m_lblsMPFilterSearch[i] and
        /// slot i of a search filter's MPFilter. The empty arrays make loops over them do nothing
        /// before the lists are filled.
        /// </summary>
        private MPFilterInfo[] m_prevMPFilterInfo = new MPFilterInfo[0];
        private PTransLabelV2[] m_lblsMPFilterSearch = new PTransLabelV2[0];
        private PTransComboBox[] m_cmbsMPFilterSearch = new PTransComboBox[0];

        /// <summary>
        /// -1 until a search binds a result containing that column. All four are re-read after
        /// every search.
        /// </summary>
        private int m_columnIndexTimeStamp = -1;
        private int m_columnIndexPartProgramName = -1;
        private int m_columnIndexSensorName = -1;
        private int m_columnIndexInspectionName = -1;
        /// <summary>
        /// Localized once in the constructor. The size field starts as SizeF.Empty.
        /// </summary>
        private string m_sSpillText;
        private SizeF m_szSpillText = SizeF.Empty;

        /// <summary>
        /// Tells SearchProgressUpdate which label to write to. Every operation sets it back to
        /// None, on success and in its catch block.
        /// </summary>
        private ProgressType m_progressType = ProgressType.None;
        /// <summary>
        /// The last computed percentage, 0 to 100. The queued label update reads it when it runs.
        /// </summary>
        private int m_currentProgress;

        /// <summary>
        /// False when the database could not be read; the form is then not shown.
        /// </summary>
        public bool _StartupOK { get; private set; }

        /// <summary>
        /// Set by a host (DDBViewer) that closes the viewer.
        /// </summary>
        public bool _IsExternalCancelRequested { get; set; }

        /// <summary>
        /// Reads the lane's own database through the viewer copy.
        /// </summary>
        public FormDefectDBViewer(int laneID_, bool isStandalone_, bool isSupport_)
            : this(laneID_, isStandalone_, isSupport_, null, true)
        {
        }

        /// <summary>
        /// sDefectDBPath_ null reads the lane's database; createViewerCopy_ reads it through the
        /// viewer's copy (DefectDB-Viewer.db), which the recording process may not hold open.
        /// </summary>
        public FormDefectDBViewer(int laneID_, bool isStandalone_, bool isSupport_, string sDefectDBPath_, bool createViewerCopy_)
        {
            // For example, laneID_ 0 with GlobalSettings.LaneID 0 gives lane 1, while laneID_ 3
            // stays 3.
            m_laneID = laneID_ < 1 ? Math.Max(1, GlobalSettings.LaneID) : laneID_;
            m_isStandalone = isStandalone_;
            m_isSupport = isSupport_;
            m_sLastDialogSettingsFilePath = Path.Combine(ProjectFileLocations.BuildLastSettingPath(),
                "DefectDBViewer-Lane" + m_laneID + ".last-setting");

            // Must run before StartUp, because FillSelectionLists fills the designer's combo
            // boxes.
            InitializeComponent();
            new MoveHandle(lblTitle, Color.Red);
            m_sSpillText = GetText("@Spill");

            // SetText reads _DBContent, which is left null or unusable after a failed start. For
            // that reason SetText and LoadDialogSettings run only on success.
            _StartupOK = StartUp(sDefectDBPath_, createViewerCopy_);
            if (_StartupOK)
            {
                SetText();
                LoadDialogSettings();
            }
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Returns false, after showing an error box, when the copy fails, the given file is
        /// missing or the content cannot be read. On true, the connection is open, _DBContent and
        /// _DBSearch are set, and the selection lists are filled.
        /// </summary>
        private bool StartUp(string sDefectDBPath, bool createViewerCopy)
        {
            string sPath = sDefectDBPath;
            if (sPath == null)
            {
                // Taken before the copy is attempted. A successful copy replaces it with the
                // copy's own snapshot time.
                m_snapshotTime = DateTime.Now;
                sPath = DefectDBAccess.GetDefectDBPath(m_laneID);
                if (createViewerCopy)
                {
                    // Any status other than CopyComplete aborts startup, and the copy's message
                    // becomes the error detail.
                    DefectDBCopy.Result copy = new DefectDBCopy().CreateCopyForViewer(m_laneID, 10000, 3);
                    if (copy._Status != DefectDBCopy.Status.CopyComplete)
                    {
                        TraceLine("Copy failed: " + copy._Status + ", " + copy._Message);
                        ShowStartupError(Msg.S("`The defect database of lane {0} cannot be opened.", m_laneID), copy._Message);
                        return false;
                    }
                    m_snapshotTime = copy._SnapShotTime;
                    // From here on the viewer reads the copy, not the lane database itself.
                    sPath = DefectDBAccess.GetDefectDBViewerCopyPath(m_laneID);
                }
            }
            else if (!File.Exists(sPath))
            {
                ShowStartupError(Msg.S("`The defect database of lane {0} cannot be opened.", m_laneID), "Source does not exist: '" + sPath + "'");
                return false;
            }

            // Open is not guarded here, so an exception from it propagates out of the constructor.
            m_dbConnection = new SQLiteConnection("Data Source=" + sPath);
            m_dbConnection.Open();
            _DBContent = DefectDBContent.ReadContent(m_dbConnection);
            // A null result aborts startup. The error box is skipped when the startup progress
            // reports a cancellation, but the connection is closed in either case.
            if (_DBContent == null)
            {
                if (!Startup.Instance().Progress._IsCancelled)
                    ShowStartupError(Msg.S("`The defect database of lane {0} cannot be read.", m_laneID), sPath);
                m_dbConnection.Close();
                return false;
            }
            // Copies the snapshot time into the read results before they are handed to
            // DefectDBSearch on the next line.
            _DBContent._AccumulatedReadResults._SnapshotTime = m_snapshotTime;
            _DBSearch = new DefectDBSearch(_DBContent._AccumulatedReadResults, m_dbConnection);

            // Runs last because it reads _DBContent, which is only valid at this point.
            FillSelectionLists();
            return true;
        }

        private void ShowStartupError(Msg msg, string sDetail)
        {
            // The box shows the message, two line breaks, and then the detail passed as a Literal
            // argument.
            RecursiveMsgList msgList = new RecursiveMsgList();
            msgList.Add(msg);
            msgList.Add(SpacingMsg.NewLine);
            msgList.Add(SpacingMsg.NewLine);
            msgList.Add(Msg.S("`{0}", (Literal)sDetail));
            PMessageBox.Show(msgList, Msg.F_Caps("`Defect Database"), MessageBoxIcon.Error);
        }

        /// <summary>
        /// Each filter list starts with an "all" entry at index 0, followed by the values from the
        /// read results. That first entry is selected below.
        /// </summary>
        private void FillSelectionLists()
        {
            AccumulatedReadResults acc = _DBContent._AccumulatedReadResults;

            // Separate item objects are created for the report combo and the search combo, so each
            // combo holds its own.
            cmbPPReports.Items.Add(new PartProgramItem(new PartProgramInfo { ID = IDSpecialValues.IDAll }));
            cmbPPSearch.Items.Add(new PartProgramItem(new PartProgramInfo { ID = IDSpecialValues.IDAll }));
            foreach (PartProgramInfo info in acc._PartPrograms)
            {
                cmbPPReports.Items.Add(new PartProgramItem(info));
                cmbPPSearch.Items.Add(new PartProgramItem(info));
            }
            cmbSensorSearch.Items.Add(new SensorItem(new SensorInfo { ID = IDSpecialValues.IDAll }));
            foreach (SensorInfo info in acc._Sensors)
                cmbSensorSearch.Items.Add(new SensorItem(info));
            cmbInspectionSearch.Items.Add(new InspectionItem(new InspectionInfo { ID = IDSpecialValues.IDAll }));
            foreach (InspectionInfo info in acc._Inspections)
                cmbInspectionSearch.Items.Add(new InspectionItem(info));
            cmbInspectionTypeSearch.Items.Add(InspectionTypeItem.AllSelector);
            foreach (InspectionTypeInfo info in acc._InspectionTypes)
                cmbInspectionTypeSearch.Items.Add(new InspectionTypeItem(info));
            // The combo is filled in enum order, so index 0 is the first TimeStep value.
            foreach (ReportPreparer.TimeStep step in Enum.GetValues(typeof(ReportPreparer.TimeStep)))
                cmbTimeStepReports.Items.Add(new TimeStepItem(step));
            foreach (TimeSpanQuickSelection q in Enum.GetValues(typeof(TimeSpanQuickSelection)))
            {
                cmbTimeSpanQuickSelectReports.Items.Add(new TimeSpanQuickSelectionItem(q));
                cmbTimeSpanQuickSelectSearch.Items.Add(new TimeSpanQuickSelectionItem(q));
            }

            cmbPPReports.SelectedIndex = 0;
            cmbPPSearch.SelectedIndex = 0;
            cmbSensorSearch.SelectedIndex = 0;
            cmbInspectionSearch.SelectedIndex = 0;
            cmbInspectionTypeSearch.SelectedIndex = 0;
            // Using the enum value as an index matches the right item only while TimeStep values
            // run 0, 1, 2 and so on in declaration order.
            cmbTimeStepReports.SelectedIndex = (int)ReportPreparer.TimeStep.Hour;

            // Applied by their handlers.
            cmbTimeSpanQuickSelectReports.SelectedIndex = (int)TimeSpanQuickSelection.AllAvailable;
            // Setting SelectedIndex raises SelectedIndexChanged, so both time-span controls start
            // out spanning the whole database.
            cmbTimeSpanQuickSelectSearch.SelectedIndex = (int)TimeSpanQuickSelection.AllAvailable;

            // One row of machine part filters per machine part that has values.
            int nMP = acc._MachinePartMaxIndex + 1;
            // nMP is _MachinePartMaxIndex + 1. For example, a maximum index of 2 gives three rows,
            // and -1 gives none.
            m_prevMPFilterInfo = new MPFilterInfo[nMP];
            for (int i = 0; i < nMP; i++)
                m_prevMPFilterInfo[i] = new MPFilterInfo(acc._MachineParts[i] ?? new MachinePartInfo(0, 0, new List<NamedItemInfo>()));
            if (nMP > 0)
            {
                // Each row of the returned grid holds the caption label in column 0, the combo in
                // column 1 and the filter-text label in column 2.
                Control[,] controls = InitializeMPSearchTable();
                m_cmbsMPFilterSearch = new PTransComboBox[nMP];
                m_lblsMPFilterSearch = new PTransLabelV2[nMP];
                for (int i = 0; i < nMP; i++)
                {
                    ((PTransLabelV2)controls[i, 0]).Text = m_prevMPFilterInfo[i].MPInfo.DisplayName;
                    m_cmbsMPFilterSearch[i] = (PTransComboBox)controls[i, 1];
                    m_lblsMPFilterSearch[i] = (PTransLabelV2)controls[i, 2];
                    m_cmbsMPFilterSearch[i].Items.Clear();
                    m_cmbsMPFilterSearch[i].Items.Add(MPFilterSelection.All);
                    m_cmbsMPFilterSearch[i].Items.Add(MPFilterSelection.EditFilter);
                    // All is selected before the handler is attached, so this initial choice does
                    // not reach Event_cmbMPFilterSearch_SelectedIndexChanged.
                    m_cmbsMPFilterSearch[i].SelectedItem = MPFilterSelection.All;
                    m_cmbsMPFilterSearch[i].SelectedIndexChanged += Event_cmbMPFilterSearch_SelectedIndexChanged;
                    m_lblsMPFilterSearch[i].Visible = false;
                }
            }
            // The machine part checkbox appears only when at least one machine part exists. The
            // table itself starts hidden.
            chkMPFilterSearch.Visible = nMP > 0;
            tlMPSearchFilter.Visible = false;
        }

        private void SetText()
        {
            AccumulatedReadResults acc = _DBContent._AccumulatedReadResults;
            Text = lblTitle.Text = GetText("@Defect Database");
            tabReports.Text = GetText("@Quick Reports");
            tabSearch.Text = GetText("@Search");
            tabSearchResults.Text = GetText("@Search Results");
            btnViewReport.Text = GetText("@View Report");
            btnSearch.Text = GetText("@Search");
            btnDetails.Text = GetText("@Details");
            btnExport.Text = GetText("@Export");
            chkWholeDayReports.Text = chkWholeDaySearch.Text = GetText("@Whole Day");
            chkMPFilterSearch.Text = GetText("@Machine Parts");
            lblCaptPPReports.Text = lblCaptPPSearch.Text = GetText("@Part Program");
            lblCaptTimeStepReports.Text = GetText("@Time Step");
            lblCaptSensorSearch.Text = GetText("@Sensor");
            lblCaptInspectionSearch.Text = GetText("@Inspection");
            lblCaptInspectionTypeSearch.Text = GetText("@Inspection Type");
            lblNoData.Text = GetText("@No Data");
            lblLane.Text = acc._LaneInfo.DisplayName;
            // Shows the default DateTime when an explicit database path was given.
            lblSnapshotTime.Text = TimeAndDate.Format(m_snapshotTime);
            // The progress and timing labels start empty.
            lblReportProgress.Text = lblSearchProgress.Text = lblExportProgress.Text = lblTiming.Text = "";
        }

        /// <summary>
        /// Today runs from midnight to now. Last24 runs from 24 hours ago to now, so at 10:30 it
        /// starts at 10:30 the day before. AllAvailable, and any other value, uses the database's
        /// first and last record times.
        /// </summary>
        private void ApplyQuickSelection(ucTimeSpan timeSpan, TimeSpanQuickSelection selection)
        {
            AccumulatedReadResults acc = _DBContent._AccumulatedReadResults;
            DateTime now = DateTime.Now;
            switch (selection)
            {
                case TimeSpanQuickSelection.Today:
                    timeSpan._EditedDateAndTimeFrom = now.Date;
                    timeSpan._EditedDateAndTimeTo = now;
                    break;
                case TimeSpanQuickSelection.Last24:
                    timeSpan._EditedDateAndTimeFrom = now.AddHours(-24);
                    timeSpan._EditedDateAndTimeTo = now;
                    break;
                default:
                    // The whole seconds of the first and last record.
                    timeSpan._EditedDateAndTimeFrom = acc._FirstTime;
                    // For example, a last record at 14:03:07 gives an end of 14:03:08.
                    timeSpan._EditedDateAndTimeTo = acc._LastTime.AddSeconds(1);
                    break;
            }
        }

        /// <summary>
        /// Unchecking changes nothing; the times stay as they are. Checking widens the span to
        /// whole days. For example, 10:15 to 16:40 on one day becomes midnight of that day to
        /// midnight of the next. An end already at midnight still moves one day further.
        /// </summary>
        private static void ApplyWholeDay(ucTimeSpan timeSpan, bool wholeDay)
        {
            if (!wholeDay)
                return;
            timeSpan._EditedDateAndTimeFrom = timeSpan._EditedDateAndTimeFrom.Date;
            timeSpan._EditedDateAndTimeTo = timeSpan._EditedDateAndTimeTo.Date.AddDays(1);
        }

        private void Event_chkWholeDayReports_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyWholeDay(ucTimeSpanReports, chkWholeDayReports.Checked);
            }
            catch (Exception x)
            {
                // DefaultExceptionHandler decides the outcome. A true result rethrows, and false
                // swallows the exception and keeps the form running.
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        private void Event_chkWholeDaySearch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ApplyWholeDay(ucTimeSpanSearch, chkWholeDaySearch.Checked);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        private void Event_cmbTimeSpanQuickSelectReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when no item is selected, and then the time span is left
                // alone.
                if (cmbTimeSpanQuickSelectReports.SelectedItem != null)
                    ApplyQuickSelection(ucTimeSpanReports, ((TimeSpanQuickSelectionItem)cmbTimeSpanQuickSelectReports.SelectedItem).Selection);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        private void Event_cmbTimeSpanQuickSelectSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTimeSpanQuickSelectSearch.SelectedItem != null)
                    ApplyQuickSelection(ucTimeSpanSearch, ((TimeSpanQuickSelectionItem)cmbTimeSpanQuickSelectSearch.SelectedItem).Selection);
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        #region Reports

        /// <summary>
        /// Creates a new ReportPreparer on the shared connection for each report. The "all" part
        /// program entry maps to a null name ID, and a missing time-step selection falls back to
        /// Hour.
        /// </summary>
        private PrepareReportSettings GetPrepareReportSettings()
        {
            PartProgramItem pp = (PartProgramItem)cmbPPReports.SelectedItem;
            TimeStepItem step = (TimeStepItem)cmbTimeStepReports.SelectedItem;
            return new PrepareReportSettings
            {
                Preparer = new ReportPreparer(m_dbConnection, _DBContent._AccumulatedReadResults),
                PartProgramNameID_ = pp.Info.IsAllFilter() ? (int?)null : (int)pp.Info.NameID,
                FromDate = ucTimeSpanReports._EditedDateAndTimeFrom,
                ToDate = ucTimeSpanReports._EditedDateAndTimeTo,
                TimeStep = step != null ? step.TimeStep : ReportPreparer.TimeStep.Hour,
            };
        }

        private PrepareReportResults PrepareReport(PrepareReportSettings settings)
        {
            var results = new PrepareReportResults { Settings = settings, DataSet = new DataSetReports() };
            // LabelStep comes back through the out parameter and is stored with the data set for
            // the viewer.
            settings.Preparer.Prepare(settings.PartProgramNameID_, settings.FromDate, settings.ToDate, settings.TimeStep,
                                      results.DataSet, out results.LabelStep);
            return results;
        }

        private FormReportViewer CreateReportViewer(PrepareReportResults results)
        {
            AccumulatedReadResults acc = _DBContent._AccumulatedReadResults;
            PrepareReportSettings s = results.Settings;
            // A part program ID means one part program, whose name is looked up in the name table.
            // Otherwise the translated "all" text is used.
            bool isSinglePartProgram = s.PartProgramNameID_.HasValue;
            string sPartProgramName = isSinglePartProgram
                ? acc._NameTable.GetName(s.PartProgramNameID_.Value)
                : Msg.F(Str.All.Groups).ToTranslatedString();
            var viewerSettings = new FormReportViewer.Settings(results.DataSet, acc._NameTable, s.TimeStep,
                acc._LaneInfo.DisplayName, sPartProgramName, isSinglePartProgram, results.LabelStep);
            viewerSettings._StartTime = s.FromDate;
            viewerSettings._EndTime = s.ToDate;
            viewerSettings._SnapshotTime = m_snapshotTime;
            // The language button is offered only when the viewer runs standalone.
            viewerSettings._ShowLanguageButton = m_isStandalone;
            return new FormReportViewer(viewerSettings);
        }

        private void Event_btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Preparing the report blocks the UI thread. Refresh paints the progress text
                // before the work starts.
                m_progressType = ProgressType.Report;
                lblReportProgress.Text = GetText("@Preparing report...");
                lblReportProgress.Refresh();
                PrepareReportResults results = PrepareReport(GetPrepareReportSettings());
                lblReportProgress.Text = "";
                m_progressType = ProgressType.None;
                // The viewer inherits TopMost so it is not hidden behind this form. The using
                // block disposes it once the modal dialog closes.
                using (FormReportViewer viewer = CreateReportViewer(results))
                {
                    viewer.TopMost = TopMost;
                    viewer.ShowDialog(this);
                }
            }
            catch (Exception x)
            {
                // Clears the progress state whether preparing or showing the report failed.
                lblReportProgress.Text = "";
                m_progressType = ProgressType.None;
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        #endregion Reports

        #region Search

        /// <summary>
        /// Reads the current controls. MPFilter is assigned only when the machine part checkbox is
        /// checked. In that case slot i is null for a row left on All and holds the compact filter
        /// of m_prevMPFilterInfo[i] otherwise.
        /// </summary>
        private SearchSettings GetSearchSettings()
        {
            var settings = new SearchSettings();
            settings._Filter.PartProgramFilter = ((PartProgramItem)cmbPPSearch.SelectedItem).Info;
            settings._Filter.SensorFilter = ((SensorItem)cmbSensorSearch.SelectedItem).Info;
            settings._Filter.InspectionFilter = ((InspectionItem)cmbInspectionSearch.SelectedItem).Info;
            settings._Filter.InspectionTypeFilter = ((InspectionTypeItem)cmbInspectionTypeSearch.SelectedItem).Info;
            settings._Filter.StartDateFilter = ucTimeSpanSearch._EditedDateAndTimeFrom;
            settings._Filter.EndDateFilter = ucTimeSpanSearch._EditedDateAndTimeTo;
            if (chkMPFilterSearch.Checked)
            {
                settings._Filter.MPFilter = new MachinePartFilter[m_prevMPFilterInfo.Length];
                for (int i = 0; i < m_prevMPFilterInfo.Length; i++)
                {
                    bool useFilter = (MPFilterSelection)m_cmbsMPFilterSearch[i].SelectedItem != MPFilterSelection.All;
                    settings._Filter.MPFilter[i] = useFilter ? m_prevMPFilterInfo[i].GetCompactFilter() : null;
                }
            }
            return settings;
        }

        private void PerformSearch(SearchSettings settings)
        {
            // Unbinds the old results before DoSearch replaces them.
            dgv.DataSource = null;
            _DBSearch.DoSearch(settings._Filter, new SearchProgressManager(this));
            dgv.DataSource = _DBSearch._SearchResults._Records;
            // Binding rebuilds the columns, so the indexes are looked up again. A column missing
            // from the result gives -1.
            m_columnIndexTimeStamp = ColumnIndex("TimeStamp");
            m_columnIndexPartProgramName = ColumnIndex("PartProgramName");
            m_columnIndexSensorName = ColumnIndex("SensorName");
            m_columnIndexInspectionName = ColumnIndex("InspectionName");
            lblNoData.Visible = (dgv.RowCount == 0);
            // For example, 50 rows give a maximum of 49, and no rows give 0.
            sbverticaL_dgv.Maximum = Math.Max(0, dgv.RowCount - 1);
            lblSearchProgress.Text = GetText("@{0} records found.", dgv.RowCount);
        }

        private int ColumnIndex(string sName)
        {
            DataGridViewColumn column = dgv.Columns[sName];
            // Looking up a column by name returns null when it is absent, and that becomes -1.
            return column != null ? column.Index : -1;
        }

        private void Event_btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                m_progressType = ProgressType.Search;
                PerformSearch(GetSearchSettings());
                m_progressType = ProgressType.None;
                // The results tab is shown only after the search finishes without an exception.
                tabControl.SelectedTab = tabSearchResults;
            }
            catch (Exception x)
            {
                m_progressType = ProgressType.None;
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        private void SearchProgressUpdate(int ctr, int countExpected)
        {
            // The multiplication is done in long so large counts cannot overflow. For example, ctr
            // 30,000,000 makes 100 × ctr exceed int, yet with 60,000,000 expected the result is
            // 50. An expected count of 0 gives 0.
            m_currentProgress = countExpected > 0 ? (int)(100L * ctr / countExpected) : 0;
            // During an export the percentage goes to the export label; in every other state it
            // goes to the search label.
            Control label = m_progressType == ProgressType.Export ? lblExportProgress : lblSearchProgress;
            if (InvokeRequired)
                BeginInvoke(new Action(() => label.Text = GetText("@{0}%", m_currentProgress)));
            else
            {
                label.Text = GetText("@{0}%", m_currentProgress);
                // On the UI thread, which is busy with the work, Refresh is needed for the label
                // to repaint now.
                label.Refresh();
            }
        }

        private void SearchStateUpdate(SearchProgressManagerBase.SearchState prevState, SearchProgressManagerBase.SearchState newState, int progress)
        {
            TraceLine("{0}: {1} -> {2} at {3}%", m_progressType, prevState, newState, progress);
        }

        private bool CanEnableDetailsButton()
        {
            // Requires both a selected row and loaded content.
            return dgv.SelectedRows.Count > 0 && _DBContent != null;
        }

        #endregion Search

        #region Export

        /// <summary>
        /// Built from the filter of the last search, not from the current controls, so the file
        /// header describes the rows that search produced. The record count comes from those same
        /// results.
        /// </summary>
        private PerformExportSettings GetExportSettings()
        {
            AccumulatedReadResults acc = _DBContent._AccumulatedReadResults;
            SearchFilter filter = _DBSearch._LastSearchFilter;
            var writerSettings = new DefectDBSearchExportWriter.Settings
            {
                Language = LanguageHelper.GetSelectedLanguage(),
                dtFrom = filter.StartDateFilter,
                dtTo = filter.EndDateFilter,
                RecordCount = _DBSearch._SearchResults._Records.Count,
                LaneName = acc._LaneInfo.DisplayName,
                PartProgramName = new PartProgramItem(filter.PartProgramFilter).ToString(),
                SensorName = new SensorItem(filter.SensorFilter).ToString(),
                InspectionName = new InspectionItem(filter.InspectionFilter).ToString(),
                InspectionTypeName = new InspectionTypeItem(filter.InspectionTypeFilter).ToString(),
                TextDisplayMode = Msg.Mode.Extended,
            };
            // Slot i of the filter is paired with the machine part name at index i of
            // m_prevMPFilterInfo. A null slot is written as the translated "all" text.
            if (filter.MPFilter != null)
            {
                writerSettings.MachinePartFilter = new DefectDBSearchExportWriter.MachinePartFilterParam[filter.MPFilter.Length];
                for (int i = 0; i < filter.MPFilter.Length; i++)
                {
                    writerSettings.MachinePartFilter[i] = new DefectDBSearchExportWriter.MachinePartFilterParam(
                        m_prevMPFilterInfo[i].MPInfo.DisplayName,
                        filter.MPFilter[i] == null ? Msg.F(Str.All.Groups).ToTranslatedString() : m_prevMPFilterInfo[i].FormatFilter(this));
                }
            }
            // ToString("s") gives the sortable pattern yyyy-MM-ddTHH:mm:ss. Its colons become
            // dashes, and any other reserved characters in the name become '_'.
            string sFileName = Misc.File.FileName.Condition_ReplaceReservedChars(
                "DefectDB-" + acc._LaneInfo.DisplayName + "-" + DateTime.Now.ToString("s").Replace(':', '-') + ".txt", '_');
            return new PerformExportSettings
            {
                WriterSettings = writerSettings,
                ExportFullPath = Path.Combine(ProjectFileLocations.BuildDataExportPath(), sFileName),
                Filter = filter,
            };
        }

        private void PerformExport(PerformExportSettings settings)
        {
            // Creates the export folder if it does not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(settings.ExportFullPath));
            var context = new DefectDBSQLDataContext { dbConnection = m_dbConnection };
            var writer = new DefectDBSearchExportWriter(context, _DBContent._AccumulatedReadResults,
                DefectDBSchema.SchemaDecl.ForReading(), settings.WriterSettings);
            // The SQL conditions are rebuilt from the stored filter with
            // DefectDBSearch.ConstructSearchConditions, the same builder the search class
            // provides. The export then runs over the shared connection.
            var sqlFilter = new SQLFilter(DefectDBSearch.ConstructSearchConditions(_DBContent._AccumulatedReadResults, settings.Filter));
            writer.Export(sqlFilter, settings.ExportFullPath, new SearchProgressManager(this));
        }

        private void Event_btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Export does nothing until a search has run at least once.
                if (_DBSearch._LastSearchFilter == null)
                    return;
                m_progressType = ProgressType.Export;
                PerformExportSettings settings = GetExportSettings();
                PerformExport(settings);
                m_progressType = ProgressType.None;
                lblExportProgress.Text = "";
                // The confirmation appears only after the write has returned without an exception.
                PMessageBox.Show(Msg.S("`The search results were saved to {0}.", (Literal)settings.ExportFullPath),
                                 Msg.F_Caps("`Export"), MessageBoxIcon.Information);
            }
            catch (Exception x)
            {
                m_progressType = ProgressType.None;
                if (DefaultExceptionHandler.Handle(x))
                    throw;
            }
        }

        #endregion Export

        /// <summary>
        /// Stops the watcher thread and closes the database before the form closes.
        /// </summary>
        private void ShutDown()
        {
            m_whExit.Set();
            // The connection is null when StartUp failed before creating it, because the copy
            // failed or the given file was missing.
            if (m_dbConnection != null)
                m_dbConnection.Close();
        }

        #region Designer fields

        private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
        private PopupDialogLib.PTransLabelV2 lblTitle;
        private PopupDialogLib.ucTransTabControl tabControl;
        private PopupDialogLib.ucTransTabPage tabReports;
        private PopupDialogLib.PTransTableLayoutPanel tlSubselectTimeSpanReports;
        private PopupDialogLib.PTransCheckBoxV2 chkWholeDayReports;
        private PopupDialogLib.PTransComboBox cmbTimeSpanQuickSelectReports;
        private PopupDialogLib.PTransLabelV2 lblReportProgress;
        private PopupDialogLib.PTransTableLayoutPanel tlReportFilter;
        private PopupDialogLib.PTransLabelV2 lblCaptTimeStepReports;
        private PopupDialogLib.PTransComboBox cmbTimeStepReports;
        private PopupDialogLib.PTransLabelV2 lblCaptPPReports;
        private PopupDialogLib.PTransComboBox cmbPPReports;
        private PopupDialogLib.PTransTextButtonV2 btnViewReport;
        private PopupDialogLib.ucTimeSpan ucTimeSpanReports;
        private PopupDialogLib.ucTransTabPage tabSearch;
        private PopupDialogLib.PTransTableLayoutPanel tlSubselectTimeSpanSearch;
        private PopupDialogLib.PTransCheckBoxV2 chkWholeDaySearch;
        private PopupDialogLib.PTransComboBox cmbTimeSpanQuickSelectSearch;
        private PopupDialogLib.PTransTableLayoutPanel tlMPSearchFilter;
        private PopupDialogLib.PTransComboBox cmbFilterSearch0;
        private PopupDialogLib.PTransLabelV2 lblCaptMPSearch0;
        private PopupDialogLib.PTransLabelV2 lblMPFilterSearch0;
        private PopupDialogLib.PTransLabelV2 lblSearchProgress;
        private PopupDialogLib.PTransCheckBoxV2 chkMPFilterSearch;
        private PopupDialogLib.PTransTextButtonV2 btnSearch;
        private PopupDialogLib.ucTimeSpan ucTimeSpanSearch;
        private PopupDialogLib.PTransTableLayoutPanel tlSearchFilter;
        private PopupDialogLib.PTransLabelV2 lblCaptInspectionTypeSearch;
        private PopupDialogLib.PTransComboBox cmbInspectionSearch;
        private PopupDialogLib.PTransLabelV2 lblCaptInspectionSearch;
        private PopupDialogLib.PTransComboBox cmbSensorSearch;
        private PopupDialogLib.PTransLabelV2 lblCaptSensorSearch;
        private PopupDialogLib.PTransComboBox cmbPPSearch;
        private PopupDialogLib.PTransLabelV2 lblCaptPPSearch;
        private PopupDialogLib.PTransComboBox cmbInspectionTypeSearch;
        private PopupDialogLib.ucTransTabPage tabSearchResults;
        private PopupDialogLib.PTransVScaleBar scaleBarDataZoom;
        /// <summary>
        /// Its maximum is set by PerformSearch from the row count.
        /// </summary>
        private PopupDialogLib.PTransVScrollbar sbverticaL_dgv;
        private PopupDialogLib.PTransHScrollbar sbhorizontal_dgv;
        private PopupDialogLib.PTransLabelV2 lblNoData;
        private PopupDialogLib.DoubleBufferedGridView dgv;
        private PopupDialogLib.PTransTextButtonV2 btnMPFilterSearch0;
        private PopupDialogLib.PTransLabelV2 lblExportProgress;
        private PopupDialogLib.PTransTextButtonV2 btnDetails;
        private PopupDialogLib.PTransLabelV2 lblSnapshotTime;
        private PopupDialogLib.PTransLabelV2 lblLane;
        private PopupDialogLib.PTransTextButtonV2 btnExport;
        private PopupDialogLib.PTransTableLayoutPanel tlSearchResultsButtons;
        private PopupDialogLib.PTransLabelV2 lblTiming;

        #endregion Designer fields
    }
}
