/*
 * Shows a defect report from a caller-supplied DataSet in an embedded local report, with its own
 * page navigation, printing and a text export. The constructor registers every DataSet table as a
 * report data source. It then builds the localized texts and report parameters, sets a default
 * export target and replaces it with the stored one. Render events and the preview toggle read the
 * page count through reflection and update the navigation buttons and the page label. The export
 * target lives only in two labels. Each change of it re-arms two FileSystemWatchers, and they,
 * device changes and target changes all end in UpdateExportFolderStatus. Export writes a .txt file
 * beside the .rpt target and then rewrites the .rpt as a pointer to it, and OK and Cancel both
 * save the target to a last-setting file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DefectDB;
using GUIElementsLib;
using IntellispecResources;
using Microsoft.Reporting.WinForms;
using Misc.GUI;
using PopupDialogLib;
using Selmerix.Localization;


namespace DefectDBReports
{
    /// <summary>
    /// Shows the report with its own page navigation, printing and text export. The export target
    /// is a .rpt file whose existence enables Export, and its folder is watched so the status label
    /// follows deletions, renames and device changes.
    /// </summary>
    public class FormReportViewer : PShadowForm
    {
        #region Locals
        /// <summary>
        /// The page count from the last RenderingComplete or preview toggle, as returned by
        /// FindTotalPages. Page Down, Bottom and the page label read this cached value rather than
        /// asking the viewer again.
        /// </summary>
        private int m_totalPages = 0;

        /// <summary>
        /// Held by reference, not copied. ReSetText and Export read its fields each time they run.
        /// </summary>
        private readonly Settings m_settings;
        /// <summary>
        /// Non-null from the start of a print until EndPrint or disposal removes it.
        /// UpdateEnabledStates treats a non-null renderer as a print in progress and disables
        /// Print.
        /// </summary>
        private ReportPrintRenderer m_printRenderer = null;
        /// <summary>
        /// True from the RenderingBegin of the first preview render until its RenderingComplete,
        /// and Print stays disabled meanwhile.
        /// </summary>
        private bool m_isRenderingPreview = false;
        /// <summary>
        /// A one-way latch that is never reset, so only one preview render in the form's lifetime
        /// can set m_isRenderingPreview.
        /// </summary>
        private bool m_isPreviewRenderedOnce = false;
        
        // Text
        private readonly StrDict m_text = new StrDict();
        
        // Listeners
        private readonly Misc.Intellispec.LanguageListener m_languageListener = new Misc.Intellispec.LanguageListener();
        #endregion // Locals

        #region SubClasses
        /// <summary>
        /// The constructor sets only some fields. _StartTime, _EndTime and _SnapshotTime stay
        /// DateTime.MinValue, and _ShowLanguageButton stays false, unless the caller sets them
        /// before the form is created. _DataSet must hold a "TimeElementsDetails" table for export.
        /// </summary>
        public class Settings
        {
            /// <summary>
            /// The constructor adds each table here as a report data source, so every table the
            /// report uses must already be in the set when the form is built.
            /// </summary>
            public DataSet _DataSet;
            /// <summary>
            /// The lane and part program names appear in the report's filter line and also become
            /// parts of the export file name. There, reserved file name characters are replaced by
            /// '_'.
            /// </summary>
            public string _sLaneName;
            public string _sPartProgramName;
            /// <summary>
            /// When true, the part program column is hidden in both the report and the text export,
            /// and for UnrunTime steps the time of day is hidden as well.
            /// </summary>
            public bool _IsSinglePartProgramFilter;
            /// <summary>
            /// Its enum display name is used as a tag in the export file name, and the value
            /// UnrunTime also affects whether time of day is shown.
            /// </summary>
            public ReportPreparer.TimeStep _TimeStep;
            /// <summary>
            /// Start and end are shown together in the DateRangeText parameter and are passed to
            /// the export writer. The start time also goes into the export file name.
            /// </summary>
            public DateTime _StartTime;
            public DateTime _EndTime;
            /// <summary>
            /// Read only by the export, which passes it to the writer settings.
            /// </summary>
            public DateTime _SnapshotTime;

            /// <summary>
            /// When true, a Language button is shown next to OK; otherwise only OK is shown.
            /// </summary>
            public bool _ShowLanguageButton;
            public DefectDBNameTable _NameTable;
            /// <summary>
            /// Passed to the report as MajorGridLineInterval, formatted with the invariant culture
            /// so it reads the same in every language.
            /// </summary>
            public int _nXLabelStep;

            public Settings(DataSet dataSet, DefectDBNameTable nameTable, ReportPreparer.TimeStep timeStep, string sLaneName, string sPartProgramName, bool isSinglePartProgramFilter, int nXLabelStep)
            {
                _DataSet = dataSet;
                _NameTable = nameTable;
                _TimeStep = timeStep;
                _sLaneName = sLaneName;
                _sPartProgramName = sPartProgramName;
                _IsSinglePartProgramFilter = isSinglePartProgramFilter;
                _nXLabelStep = nXLabelStep;
            }
        }
        #endregion // SubClasses

        #region Private Properties
        private int TotalPages
        {
            set { m_totalPages = value;}
            get { return m_totalPages; }
        }

        /// <summary>
        /// There is no backing field. The folder and file labels are the stored state, so whatever
        /// the labels show is the target that Export, the watchers and the saved settings use.
        /// </summary>
        private string _ExportTarget
        {
            get
            {
                // Path.Combine throws on characters not allowed in a path. The target then reads
                // as an empty string instead of failing.
                try
                {
                    return Path.Combine(lblExportFolder.Text, lblExportFile.Text);
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set
            {
                // The prior combined target is read first, so OnExportTargetChanged fires only
                // when the path really changes and not on every assignment of the same value.
                string sPriorTarget = _ExportTarget;
                try
                {
                    // The folder keeps a trailing backslash, e.g. "D:\Exports\Report.rpt" splits
                    // into "D:\Exports\" and "Report.rpt".
                    string sFolder = Path.GetDirectoryName(value);
                    if (!sFolder.EndsWith("\\"))
                    {
                        sFolder += "\\";
                    }
                    lblExportFolder.Text = sFolder;
                    lblExportFile.Text = Path.GetFileName(value);
                }
                catch (Exception)
                {
                    // When the split throws, e.g. for a drive root whose directory name is null or
                    // for a null value, the whole value goes to the folder label and the file
                    // label is emptied.
                    lblExportFolder.Text = value;
                    lblExportFile.Text = "";
                }
                if (sPriorTarget != _ExportTarget)
                {
                    OnExportTargetChanged();
                }
            }
        }
        #endregion // Private Properties 

        #region Constructor
        /// <summary>
        /// The order matters. The listeners are hooked up first, the controls are then created,
        /// then the report data and texts are set up, then the target is assigned and finally the
        /// stored target is applied.
        /// </summary>
        public FormReportViewer(Settings settings)
        {
            try
            {
                m_settings = settings;
                m_languageListener.LanguageSettingsChanged += Event_LanguageSettingsChanged;
                // m_deviceChangedListener is declared further down, but field initializers run
                // before the constructor body, so it already exists here.
                m_deviceChangedListener.DeviceChanged += Event_DeviceChanged;

                InitializeComponent();

                // Report expressions are evaluated in a separate sandbox AppDomain of the report
                // library rather than in the application's own domain.
                reportViewer.LocalReport.ExecuteReportInSandboxAppDomain();

                // This replaces the designer's Language|OK choice. Cancel is enabled in the
                // designer but is never shown, so the form closes through OK.
                ucControlButtons._ShowButtons = 
                    settings._ShowLanguageButton
                        ? ControlButtons.Language | ControlButtons.OK
                        : ControlButtons.OK;

                ReportDataSource reportDataSource;
                foreach (DataTable dataTable in m_settings._DataSet.Tables)
                {
                    // Each table is registered as "<DataSetName>_<TableName>", and the embedded
                    // report finds its data by these names. A table "T" in a DataSet named "D"
                    // must be declared in the report as "D_T".
                    reportDataSource = new ReportDataSource(
                        m_settings._DataSet.DataSetName + "_" + dataTable.TableName, dataTable);
                    reportViewer.LocalReport.DataSources.Add(reportDataSource);
                }

                // SetText must follow InitializeComponent, because it sets parameters on the
                // loaded report. It must also precede the default export target, because that name
                // comes from the "@Report" text.
                SetText();

                // Setting the target already arms the file watchers through OnExportTargetChanged,
                // which needs the designer components in place.
                _ExportTarget = Path.Combine(ProjectFileLocations.BuildDataExportPath(), 
                    GetText("@Report") + ".rpt");
                // This runs after the default target is set, so a stored target replaces the
                // default. The second assignment re-arms the watchers only if the path differs.
                ApplyLastSettings();

                // Only under the 6i theme are the navigation and save button images swapped. Each
                // themed image is requested by name together with the designer image from the
                // resources.
                if (ThemesHelper.Is6i)
                {
                    var resources = new ComponentResourceManager(typeof(FormReportViewer));

                    btnTop.BackgroundImage = ThemesHelper.GetSixiImage("GoTop_Lg", resources.GetObject("btnTop.BackgroundImage") as Image);
                    btnPageUp.BackgroundImage = ThemesHelper.GetSixiImage("PgUp_Lg", resources.GetObject("btnPageUp.BackgroundImage") as Image);
                    btnPageDown.BackgroundImage = ThemesHelper.GetSixiImage("PgDown_Lg", resources.GetObject("btnPageDown.BackgroundImage") as Image);
                    btnBottom.BackgroundImage = ThemesHelper.GetSixiImage("GoBottom_Lg", resources.GetObject("btnBottom.BackgroundImage") as Image);
                    btnSelectExportTarget.BackgroundImage =
                        ThemesHelper.GetSixiImage("Save", resources.GetObject("btnSelectExportTarget.BackgroundImage") as Image);
                }

                new Misc.GUI.MoveHandle(lblTitle, Color.Red);
            }
            catch (SystemException e)
            {
                // Only SystemException is caught here. It is rethrown when the default handler
                // asks for it.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(e)) throw;
            }
        }

        /// <summary>
        /// Restores the export target from the last-setting file written by SaveLastSettings. Both
        /// methods build the same path and use the same "ExportTarget" key, so the two must stay in
        /// step.
        /// </summary>
        private void ApplyLastSettings()
        {
            string filePath = Path.Combine(ProjectFileLocations.BuildLastSettingPath(), "ddbreport.last-setting");
            var defaults = new Dictionary<string, object>();
            // The current target is passed in as the default, so without a stored value it stays
            // as it is.
            defaults.Add("ExportTarget", _ExportTarget);
            // The defaults dictionary is read back after this call, so the stored value, if any,
            // is expected to arrive in it under the same key.
            Misc.File.Settings.ReadValuesOrDefault(filePath, defaults);

            _ExportTarget = (string)defaults["ExportTarget"];
            // Both updates are called explicitly because the setter calls OnExportTargetChanged
            // only when the path changes. When the stored target equals the default, nothing else
            // would refresh the status or the Export button.
            UpdateFolderStatus();
            UpdateEnabledStates();
        }

        /// <summary>
        /// Called from both OnOK and OnCancel, so the target currently shown in the labels is what
        /// the next form instance starts with.
        /// </summary>
        private void SaveLastSettings()
        {
            string filePath = Path.Combine(ProjectFileLocations.BuildLastSettingPath(), "ddbreport.last-setting");

            var values = new Dictionary<string, object>();
            values.Add("ExportTarget", _ExportTarget);

            Misc.File.Settings.WriteValues(filePath, values);
        }
        
        /// <summary>
        /// Raised by the language listener hooked up in the constructor and unhooked in Dispose.
        /// </summary>
        private void Event_LanguageSettingsChanged(object sender, EventArgs e)
        {
            // ReSetText only rebuilds the texts and report parameters, so the report must be
            // refreshed afterwards to show them.
            ReSetText();
            reportViewer.RefreshReport();
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // base.OnLoad raises Load, which starts the first report render before the form is
                // placed on screen.
                DoLayout();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Places the form using its current size, which InitializeComponent has set, and then lays
        /// out the title label.
        /// </summary>
        private void DoLayout()
        {
            int nWidth = Width;
            int nHeight = Height;

            LayoutHelper.PlaceOnScreen(this, nWidth, nHeight);

            lblTitle.PerformLayoutAsTitleLabel();
        }
        #endregion // Constructor

        #region Private Methods

        #region Text
        /// <summary>
        /// Pairs each lookup key with its resource entry. GetText finds texts only by these exact
        /// key strings, so a new text needs an entry here first. Clearing first leaves no stale
        /// entries if this runs again.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@{0}= {1}; {2}= {3}", Str.R0_eq_R1_R2_eq_R3.ParameterList);
            m_text.Add("@{0}..{1}", Str.R0_R1.Dflt);
            m_text.Add("@{0} of {1}", Str.R0_of_R1.Steps);
            m_text.Add("@{0} of {1} TL", Str.R0_of_R1.Page);
            m_text.Add("@All Pages", Str.All_Pages.Printer);
            m_text.Add("@Current Page", Str.Current_Page.Print);
            m_text.Add("@Date", Str.Date.Dflt);
            m_text.Add("@Defect %", Str.Defect_percent_.Dflt);
            m_text.Add("@Defect Report", Str.Defect_Report.Title);
            m_text.Add("@Defects", Str.Defects.Dflt);
            m_text.Add("@Drive does not exist.", Str.Drive_does_not_exist_.Dflt);
            m_text.Add("@Export", Str.Export.File);
            m_text.Add("@File does not exist.", Str.File_does_not_exist_.Dflt);
            m_text.Add("@File Name", Str.File_Name.Dflt);
            m_text.Add("@File saved.", Str.File_saved_.Feedback);
            m_text.Add("@Folder does not exist.", Str.Folder_does_not_exist_.Dflt);
            m_text.Add("@Lane", Term.Lane.Dflt);
            m_text.Add("@No Data", Str.No_Data.Dflt);
            m_text.Add("@Parts", Str.Parts.Dflt);
            m_text.Add("@Part Program", Term.Part_Program.Dflt);
            m_text.Add("@Preview", Str.Preview.Print);
            m_text.Add("@Print", Str.Print.Dflt);
            m_text.Add("@Print to {0}.", Str.Print_to_R0_.Printer);
            m_text.Add("@Printing ...", Str.Printing_.Dflt);
            m_text.Add("@Report", Str.Report.DefaultFileName);
            m_text.Add("@Saving...", Str.Saving_.Feedback);
            m_text.Add("@SYMBOL[%]", Str.SYMBOL_percent_.Dflt);
            m_text.Add("@Time", Str.Time.DateTime);
            m_text.Add("@Weekday", Str.Weekday.Dflt);

            ReSetText();
        }

        /// <summary>
        /// Rebuilds every control text and all report parameters from the currently selected
        /// language. SetText calls it once, and Event_LanguageSettingsChanged calls it again on
        /// each language change.
        /// </summary>
        private void ReSetText()
        {
            // The same title is used for the window caption and the visible title label.
            Text = lblTitle.Text = GetText("@Defect Report");

            btnPrint.Text = GetText("@Print");
            chkPreview.Text = GetText("@Preview");
            // The page label stays empty until a render reports a page count.
            lblPage.Text = "";
            lblPrintStatus.Text = GetText("@Printing ...");

            // This is a placeholder text. UpdateExportFolderStatus replaces it with the drive,
            // folder or file message when it shows the label.
            lblFolderStatus.Text = GetText("@Folder does not exist.");

            btnExport.Text = GetText("@Export");

            // Lane and program names are passed as Name arguments and the captions as Literal
            // ones. With the English pattern, lane "L1" and program "P7" give "Lane= L1; Part
            // Program= P7".
            string sLaneFilter = GetText("@{0}= {1}; {2}= {3}",
                (Literal)GetText("@Lane"),
                (Name)m_settings._sLaneName,
                (Literal)GetText("@Part Program"),
                (Name)m_settings._sPartProgramName);

            // Time of day is hidden only for UnrunTime steps with a single part program filter;
            // every other case shows it.
            var paramTimeOfDayVisible = 
                    new ReportParameter("TimeOfDayVisible",
                        m_settings._TimeStep != ReportPreparer.TimeStep.UnrunTime
                            ? "True"
                            : (m_settings._IsSinglePartProgramFilter ? "False" : "True"));

            var paramPartProgramName =
                new ReportParameter("PartProgramNameVisible", "False");
            // The part program column is shown only without a single-program filter, the same rule
            // that drives ShowPartProgramNameColumn in the text export.
            paramPartProgramName.Values[0] = m_settings._IsSinglePartProgramFilter ? "False" : "True";

            // The selected language sets the report's Language parameter and also formats the
            // start and end times in DateRangeText.
            CultureInfo selectedLanguage = LanguageHelper.GetSelectedLanguage();
            // Every report parameter is passed as a string, and visibility flags as "True" or
            // "False".
            List<ReportParameter> parameters = new List<ReportParameter>()
				{
                    new ReportParameter("PartCountName", GetText("@Parts")),
                    new ReportParameter("DateName", GetText("@Date")),
                    new ReportParameter("TimeOfDayName", GetText("@Time")),
                    new ReportParameter("WeekdayName", GetText("@Weekday")),
                    new ReportParameter("DefectCountName", GetText("@Defects")),
                    new ReportParameter("PercentDefectsName", TextHelper.ExtractSymbol(GetText("@SYMBOL[%]"))),
                    new ReportParameter("NoDataName", GetText("@No Data")),

                    new ReportParameter("PartProgramNameName", GetText("@Part Program")),

                    new ReportParameter("DateWidth", "1.03675"),
                    new ReportParameter("WeekdayWidth", "1.16615"),
                    new ReportParameter("TimeOfDayWidth", "1.27088"),
                    new ReportParameter("PartProgramNameWidth", "1.27088"),
                    new ReportParameter("PartCountWidth", "1.17565"),
                    new ReportParameter("DefectCountWidth", "1.03796"),
                    new ReportParameter("PercentDefectsWidth", "0.81263"),

                    new ReportParameter("DateVisible", "True"),
                    new ReportParameter("WeekdayVisible", "True"),
                    paramTimeOfDayVisible,
                    paramPartProgramName,

					new ReportParameter("ReportTitle", GetText("@Defect Report")),
					new ReportParameter("Filter1Display", sLaneFilter),

					new ReportParameter("Filter2Display", "@FILTER2"),

                    new ReportParameter("CountChartTitle", (string)null),
                    new ReportParameter("PercentChartTitle", (string)null),
                    new ReportParameter("MajorGridLineInterval", m_settings._nXLabelStep.ToString(CultureInfo.InvariantCulture)),
                    new ReportParameter("PercentChartMax", "2.0"),

                    new ReportParameter("Language", selectedLanguage.Name),
                    new ReportParameter("TimeOfDayFormat", LanguageHelper.GetLongTimePatternWithLeadingZeros()),
                    new ReportParameter("DateFormat", "d"),

					new ReportParameter("DateRangeText", GetText("@{0}..{1}",
                            (Literal)m_settings._StartTime.ToString(selectedLanguage),
                            (Literal)m_settings._EndTime.ToString(selectedLanguage))),
				};

            // Every name in this list has to match a parameter declared in the embedded report.
            // Setting them does not re-render, so a language change also needs RefreshReport.
            reportViewer.LocalReport.SetParameters(parameters);
        }

        /// <summary>
        /// Every text lookup in the form goes through here. The args fill the placeholders of the
        /// key's translated format.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion // Text

        /// <summary>
        /// Opens the language dialog on the global current settings. Only an accepted result writes
        /// the dialog's settings back to that global.
        /// </summary>
        private void SelectLanguage()
        {
            using (var dlg = new FormLanguageSettings(Misc.Intellispec.CurrentLanguageSettings._LanguageSettings))
            {
                DialogResult result = dlg.ShowDialog(this);
                
                // OK and Yes both accept the chosen language settings; any other result leaves
                // them unchanged.
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    Misc.Intellispec.CurrentLanguageSettings._LanguageSettings = dlg._Settings;
                }
            }
        }

        /// <summary>
        /// Reads the viewer's non-public instance property TotalPages through reflection, because
        /// the page count is not read from a public member here.
        /// </summary>
        private int FindTotalPages()
        {
            // 999 is returned when the reflection lookup fails or the property is not an int, so
            // page-down checks never block forward paging. A missing property gives a null
            // PropertyInfo, and the resulting exception is swallowed below.
            int result = 999;
            try
            {
                // Find the number of pages - I wish I didn't have to resort to using reflection.
                BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic;
                PropertyInfo propertyInfo = reportViewer.GetType().GetProperty("TotalPages", bindingFlags);
                // The type is checked first, so the cast on the next line cannot fail. Only an int
                // property replaces the fallback value.
                if (propertyInfo.PropertyType == typeof(Int32))
                {
                    result = (Int32)propertyInfo.GetValue(reportViewer, null);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Starts the first render, which raises RenderingBegin and later RenderingComplete. Those
        /// handlers set the page count and the button states.
        /// </summary>
        private void FormReportViewer_Load(object sender, EventArgs e)
        {
            reportViewer.RefreshReport();
        }
        #endregion // Private Methods

        #region Event Handlers
        #region Page Navigation
        /// <summary>
        /// Handles only PageUp and PageDown; any other button throws IllegalDefaultCase into the
        /// handler below. Unlike the separate buttons, it asks FindTotalPages each time and does
        /// not refresh the navigation state.
        /// </summary>
        private void Event_ucNavigationButtonStrip_ButtonClicked(object sender, NavigationButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case NavigationButton.PageUp:
                        if (reportViewer.CurrentPage > 1)
                        {
                            --reportViewer.CurrentPage;
                        }
                        break;
                    case NavigationButton.PageDown:
                        // When reflection fails, the 999 fallback lets PageDown keep advancing,
                        // and the viewer itself is then left to stop at the last page.
                        int nTotalPages = FindTotalPages();
                        if (reportViewer.CurrentPage < nTotalPages)
                        {
                            ++reportViewer.CurrentPage;
                        }
                        break;
                    default:
                        throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Jumps to page 1. Top and Page Up are then disabled by UpdateNavigationState.
        /// </summary>
        private void Event_btnTop_Click(object sender, EventArgs e)
        {
            try
            {
                reportViewer.CurrentPage = 1;
                UpdateNavigationState();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_btnPageUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Page numbers start at 1, so on page 1 the click changes nothing.
                int nCurrentPage = reportViewer.CurrentPage;
                if (nCurrentPage > 1)
                {
                    reportViewer.CurrentPage -= 1;
                    UpdateNavigationState();
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        private void Event_btnPageDown_Click(object sender, EventArgs e)
        {
            try
            {
                int nCurrentPage = reportViewer.CurrentPage;
                // TotalPages stays 0 until the first RenderingComplete, so Page Down does nothing
                // before the report has rendered.
                if (nCurrentPage < TotalPages)
                {
                    reportViewer.CurrentPage += 1;
                    UpdateNavigationState();
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Jumps to the cached last page, e.g. page 7 of 7, after which Bottom and Page Down turn
        /// off.
        /// </summary>
        private void Event_btnBottom_Click(object sender, EventArgs e)
        {
            try
            {
                reportViewer.CurrentPage = TotalPages;
                UpdateNavigationState();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
        #endregion // Page Navigation

        /// <summary>
        /// Does nothing when no renderer exists, so EndPrint, ReplacePrintRenderer and Dispose can
        /// each call it without checking first.
        /// </summary>
        private void RemovePrintRenderer()
        {
            if (m_printRenderer != null)
            {
                m_printRenderer.EndPrint -= Event_EndPrint;
                m_printRenderer.Dispose();
                m_printRenderer = null;
            }
        }

        private void ReplacePrintRenderer()
        {
            // The old renderer is unhooked before it is disposed, so a late EndPrint from it
            // cannot remove the renderer that replaces it.
            RemovePrintRenderer();
            m_printRenderer = new ReportPrintRenderer();
            m_printRenderer.EndPrint += Event_EndPrint;
        }

        /// <summary>
        /// The default printer is checked first, then the operator chooses the page scope. A new
        /// renderer is then created, all pages are rendered, the chosen pages are printed, and any
        /// messages are logged and shown.
        /// </summary>
        private void Event_btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The value stays -1 unless the selection dialog returns a choice. Every return
                // before that leaves the method without printing.
                int selectedIndex = -1;

                // Check default printer settings.
                using (PrintDocument printDoc = new PrintDocument())
                {
                    var printerName = (Name)printDoc.PrinterSettings.PrinterName;
                    // An invalid default printer aborts the print with an error naming that
                    // printer.
                    if (!printDoc.PrinterSettings.IsValid)
                    {
                        PMessageBox.Show(Msg.F(Str.Invalid_Printer_R0_.Dflt, printerName), Msg.F_Caps(Str.Error.Dflt), MessageBoxIcon.Error);
                        return;
                    }

                    // A default printer that writes to a file is refused with a Not Supported
                    // message.
                    if (Misc.Printing.PrintingHelpers.PrintsToFile(printDoc.PrinterSettings))
                    {
                        PMessageBox.Show(
                            Msg.S(Str.The_default_printer_prints_to_a_file_instead_of_a_printer_.Dflt),
                            Msg.F(Str.Not_Supported.Dflt));
                        return;
                    }

                    string sTitle = GetText("@Print");
                    string sPrompt = GetText("@Print to {0}.", printerName);
                    // The choices are offered in this order: "Current Page" at index 0 and "All
                    // Pages" at index 1.
                    using (var dlg = new FormSelectionDialog(sTitle, sPrompt, GetText("@Current Page"), GetText("@All Pages")))
                    {
                        dlg._AllowCancel = true;
                        DialogResult result = dlg.ShowDialog(this);
                        // No and Cancel both abort the print. Any other result takes the selected
                        // index.
                        if (result == DialogResult.No || result == DialogResult.Cancel)
                        {
                            return;
                        }
                        selectedIndex = dlg._SelectedIndex;
                    }
                }

                // selectedIndex 0 is the first choice offered, "@Current Page", and any other
                // choice prints all pages. CurrentPage counts from 1 and the renderer receives one
                // less, e.g. page 3 is passed as 2.
                const int nLastPage = 0;
                int nPage = reportViewer.CurrentPage - 1;

                // Print
                ReplacePrintRenderer();
                var messageRecorder = new Misc.Text.Message.Recorder();
                // All pages are rendered even when only the current page will be printed.
                m_printRenderer.RenderAllPages(reportViewer.LocalReport, messageRecorder);
                // The status label stays visible until EndPrint hides it.
                lblPrintStatus.Visible = true;
                if (selectedIndex == nLastPage)
                {
                    m_printRenderer.PrintPages(messageRecorder, new[] { nPage });
                }
                else
                {
                    m_printRenderer.PrintAllPages(messageRecorder);
                }

                // All recorded messages go to the log. Only those meant for the operator are also
                // shown in an error box.
                messageRecorder.writeToLog();

                if (messageRecorder.getHasUserDisplayableMessages(true))
                {
                    RecursiveMsgList messageList = new RecursiveMsgList();
                    messageRecorder.GetUserDisplayableMessages(messageList, true);
                    PMessageBox.Show(messageList, Msg.F(Str.Error.Dflt), MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Clears the renderer, so UpdateEnabledStates can re-enable Print, and hides the printing
        /// label. Refresh repaints the label at once.
        /// </summary>
        private void Event_EndPrint(object sender, EventArgs e)
        {
            RemovePrintRenderer();
            UpdateEnabledStates();

            lblPrintStatus.Visible = false;
            lblPrintStatus.Refresh();
        }

        /// <summary>
        /// Checked shows the print layout, where Print becomes available. Unchecked returns to the
        /// normal view, where Print stays disabled.
        /// </summary>
        private void Event_chkPreview_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DisplayMode displayMode =
                    chkPreview.Checked
                        ? DisplayMode.PrintLayout
                        : DisplayMode.Normal;
                reportViewer.SetDisplayMode(displayMode);
                // Print layout paginates differently from the normal view, so the page count is
                // read again after switching.
                TotalPages = FindTotalPages();
                UpdateNavigationState();
                UpdateEnabledStates();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Called after each button navigation, after each render completes and after each preview
        /// toggle, so the label and the four buttons follow the current page.
        /// </summary>
        private void UpdateNavigationState()
        {
            int nPage = reportViewer.CurrentPage;
            // Current page first, then total, e.g. "3 of 7".
            lblPage.Text = GetText("@{0} of {1}", reportViewer.CurrentPage, TotalPages);
            // The buttons are disabled at the ends. While TotalPages is still 0, Bottom and Page
            // Down are both off.
            btnTop.Enabled = nPage > 1;
            btnPageUp.Enabled = nPage > 1;
            btnBottom.Enabled = nPage < TotalPages;
            btnPageDown.Enabled = nPage < TotalPages;
        }

        /// <summary>
        /// Called after each change of the print, preview, render or export target state.
        /// </summary>
        private void UpdateEnabledStates()
        {
            // A live renderer means a print job is running. Print is offered only in print-layout
            // preview, never while printing, and not during the first preview render.
            bool isPrinting = m_printRenderer != null;
            btnPrint.Enabled = chkPreview.Checked && !isPrinting && !m_isRenderingPreview;
            // Export is possible only once the .rpt target exists on disk. The create callback of
            // the selector makes an empty one, and each successful export rewrites it.
            btnExport.Enabled = ExportFileExists();
        }

        /// <summary>
        /// A target that read as an empty string counts as missing, since File.Exists returns false
        /// for it.
        /// </summary>
        private bool ExportFileExists()
        {
            return File.Exists(_ExportTarget);
        }

        /// <summary>
        /// Only the label's visibility is changed here. Its text keeps whatever
        /// UpdateExportFolderStatus or ReSetText last set.
        /// </summary>
        private void UpdateFolderStatus()
        {
            lblFolderStatus.Visible = !ExportFileExists();
        }

        /// <summary>
        /// The page count is read only after rendering completes, and the flag for the first
        /// preview render is cleared here so Print can be enabled.
        /// </summary>
        private void Event_reportViewer_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            try
            {
                TotalPages = FindTotalPages();
                m_isRenderingPreview = false;
                UpdateNavigationState();
                UpdateEnabledStates();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Called before each render, including the one after a language change.
        /// UpdateEnabledStates runs each time, so Print reflects the current preview and printer
        /// state.
        /// </summary>
        private void Event_reportViewer_RenderingBegin(object sender, CancelEventArgs e)
        {
            try
            {
                // Only the first preview render in the form's lifetime blocks printing. Later
                // renders, e.g. after a language change, leave Print enabled.
                if (chkPreview.Checked && !m_isPreviewRenderedOnce)
                {
                    m_isRenderingPreview = true;
                    m_isPreviewRenderedOnce = true;                    
                }
                UpdateEnabledStates();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Validates the name typed in the file name dialog. Any result other than OK becomes an
        /// error result that carries the translated validation message.
        /// </summary>
        private Misc.GUI.ValidationResult ValidateFileName(string name)
        {
            ArgBase[] args;
            var resultValue = TextValidation.ValidateAsFileName(name, out args);
            if (resultValue == Misc.GUI.NameValidationValue.OK)
            {
                return Misc.GUI.ValidationResult.OK;
            }

            Msg exceptionMsg = NameValidationValueHelper.MakeMsg(resultValue, args);
            return new Misc.GUI.ValidationResult(Misc.GUI.ValidationResult.Value.Error,
                                                 exceptionMsg.ToTranslatedString(), true);
        }

        /// <summary>
        /// Called by the folder and file selector. It handles only Create and leaves sFullFilePath
        /// null unless it returns Completed.
        /// </summary>
        private FileModificationCallbackResult ExportFileModificationCallback(
            FileModification whichModification, string sSelectedFolder, out string sFullFilePath)
        {
            sFullFilePath = null;
            if (whichModification == FileModification.Create)
            {
                string sPrompt = GetText("@File Name");
                using (var dlg = new FormEditNameV2(sPrompt, GetText("@Report"), ValidateFileName))
                {
                    // A comma is accepted in the file name in addition to what the name validation
                    // already allows.
                    dlg.AddAllowedCharacters(",");
                    DialogResult result = dlg.ShowDialog(this);
                    if (result == DialogResult.Cancel || result == DialogResult.No)
                    {
                        return FileModificationCallbackResult.NotCompleted;
                    }

                    // The extension is forced to .rpt whatever the operator typed, e.g. "Daily"
                    // and "Daily.txt" both become "Daily.rpt".
                    sFullFilePath = Path.Combine(sSelectedFolder, Path.ChangeExtension(dlg._Text, ".rpt"));
                }

                // Verify that the file can be created
                try
                {
                    // Creating the empty file both proves the folder is writable and leaves the
                    // .rpt in place, which ExportFileExists later checks to enable Export. Any
                    // failure aborts the selection.
                    using (File.Create(sFullFilePath))
                    {
                    }
                }
                catch (Exception)
                {
                    return FileModificationCallbackResult.NotCompleted;
                }

                return FileModificationCallbackResult.Completed;
            }
            // Overwrite and every other modification are left to the selector's own handling.
            return FileModificationCallbackResult.NotHandled;
        }

        /// <summary>
        /// Opens the selector on the current target, limited to .rpt files, with folder creation,
        /// renaming, selection and the create callback enabled.
        /// </summary>
        private void Event_btnSelectExportTarget_Click(object sender, EventArgs e)
        {
            try
            {
                var settings = new FormFolderAndFileSelector.Settings("DDBReport");
                settings._AllowCreateFolders = true;
                settings.SetAllowedFileModifications(FileModifications.New | FileModifications.Edit,
                                                     ExportFileModificationCallback);
                settings._AllowRenameFolders = true;
                settings._AllowSelectFolder = true;
                // Lets the selector move to a USB drive automatically.
                settings._AutoSwitchToUSB = true;
                settings._ShowOKButton = true;
                settings._FilterPatterns = new[] { "*.rpt" };
                settings._DefaultSelection = new[] { _ExportTarget };
                using (var selector = new FormFolderAndFileSelector(settings))
                {
                    DialogResult result = selector.ShowDialog(this);
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                    {
                        // Assigning through the setter re-arms the watchers, but only when the
                        // selected path differs from the current one.
                        _ExportTarget = selector._SelectedFileFullPath;
                    }
                }

                // Called even when the selector was cancelled, because a file created in the
                // dialog can change whether the target exists without changing the path.
                UpdateFolderStatus();
                UpdateEnabledStates();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Writes the TimeElementsDetails table as a .txt file in the target's folder under a name
        /// built from the filters. On success, the .rpt target is rewritten to point at that file.
        /// </summary>
        private void Event_btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (_ExportTarget == null)
                {
                    PMessageBox.Show(
                        Msg.S(Str.Please_correct_any_problems_and_try_again_.Dflt),
                        Msg.F_Caps(Str.Nothing_Selected.Dflt),
                        MessageBoxIcon.Error);
                    return;
                }

                // Show the "saving..." msg
                lblFadeFeedback.Text = GetText("@Saving...");
                lblFadeFeedback.ForeColor = Color.Black;
                lblFadeFeedback.Visible = true;
                lblFadeFeedback.Refresh();

                // Write the TXT file
                CultureInfo selectedLanguage = LanguageHelper.GetSelectedLanguage();

                // The writer settings mirror the report: the same lane, program, part program
                // column rule, time range, language and time step.
                var rdrw = new ReportExportWriter.Settings();
                rdrw.LaneName = m_settings._sLaneName;
                rdrw.PartProgramName = m_settings._sPartProgramName;
                rdrw.ShowPartProgramNameColumn = !m_settings._IsSinglePartProgramFilter;
                rdrw.From = m_settings._StartTime;
                rdrw.To = m_settings._EndTime;
                rdrw.SnapshotTime = m_settings._SnapshotTime;
                rdrw.TextDisplayMode = Msg.Mode.Extended;
                rdrw.Language = selectedLanguage;
                rdrw.TimeStep = m_settings._TimeStep;

                // Build the filepath

                string sFolder = Path.GetDirectoryName(_ExportTarget);
                string sBaseName = Path.GetFileNameWithoutExtension(_ExportTarget);

                // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss form. Colons are not
                // allowed in Windows file names, so they become '-'.
                string startTime = m_settings._StartTime.ToString("s").Replace(':', '-');
                string sTimeStepTag = Misc.Enumerations.EnumGUITools.EnumGetItemDisplayName(m_settings._TimeStep);
                // The row count is that of TimeElementsDetails, the same table written below, so
                // the DataSet must contain it.
                string sRows = Misc.Text.Number.Format(m_settings._DataSet.Tables["TimeElementsDetails"].Rows.Count);


                // The name has the form "<base>-<lane>-<program>-<step>-<start>+<rows>". With base
                // "Report", lane "L1", program "P7" and 42 rows it becomes
                // "Report-L1-P7-<step>-<start>+42.txt".
                string sFileName = sBaseName +
                                   "-" + m_settings._sLaneName +
                                   "-" + m_settings._sPartProgramName +
                                   "-" + sTimeStepTag +
                                   "-" + startTime +
                                   "+" + sRows;
                // Lane or program names may contain characters reserved in file names; these
                // become '_'.
                sFileName = Misc.File.FileName.Condition_ReplaceReservedChars(sFileName, '_');

                // The .txt file lands in the same folder as the .rpt target.
                string sFilePathTimeDetails = Path.Combine(sFolder, Path.ChangeExtension(sFileName, ".txt"));

                // The folder is checked only now, so a folder removed since it was selected gets
                // its own message instead of a write failure.
                if (!Directory.Exists(sFolder))
                {
                    PMessageBox.Show(Msg.S(Str.Folder_does_not_exist_.Dflt), Msg.F_Caps(Str.Error.Dflt), MessageBoxIcon.Error);
                    return;
                }

                ReportExportWriter writer = new ReportExportWriter(rdrw);
                string sErrorMessage = null;
                try
                {
                    writer.Write(sFilePathTimeDetails, m_settings._DataSet.Tables["TimeElementsDetails"]);
                }
                catch (Exception ex)
                {
                    // The error goes to the default handler and its message is kept for the
                    // operator. Only fatal exceptions leave this method.
                    Misc.Exceptions.DefaultExceptionHandler.Handle(ex);
                    sErrorMessage = ex.Message;
                    if (Misc.Exceptions.DefaultExceptionHandler.IsFatalException(ex))
                    {
                        throw;
                    }
                }

                if (sErrorMessage == null)
                {
                    // The fade feedback shows "File saved." on the same label that showed
                    // "Saving...".
                    fadeFeedback.StartFeedback(GetText("@File saved."));
                    // The .rpt export target never holds report data. It is overwritten with a
                    // pointer to the text file just written, and its existence is what keeps
                    // Export enabled.
                    using (var streamWriter = new StreamWriter(_ExportTarget))
                    {
                        streamWriter.WriteLine("Last written:");
                        streamWriter.WriteLine(sFilePathTimeDetails);
                    }
                    // On success the fade feedback takes over the "Saving..." label, so it is not
                    // hidden here.
                    return;
                }

                // On failure, the saving label is hidden and a box shows a fixed failure line, two
                // blank lines and the exception message.
                lblFadeFeedback.Visible = false;
                RecursiveMsgList messageList = new RecursiveMsgList();
                messageList.Add(Msg.S(Str.Saving_the_file_failed_.Dflt));
                messageList.Add(SpacingMsg.NewLine);
                messageList.Add(SpacingMsg.NewLine);
                messageList.Add(Msg.F(Str.Message_R0_.Dflt, (Literal)sErrorMessage));
                PMessageBox.Show(messageList, Msg.F_Caps(Str.Failed.Operation), MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Any exception not handled above also hides the saving label before it goes to
                // the default handler.
                lblFadeFeedback.Visible = false;
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Re-aims both watchers at the new target and then recomputes the status text and the
        /// Export button.
        /// </summary>
        protected virtual void OnExportTargetChanged()
        {
            string sFolder = Path.GetDirectoryName(_ExportTarget);
            string sDriveRoot = null;
            string sFileFolder = null;
            if (Path.IsPathRooted(sFolder))
            {
                sDriveRoot = Path.GetPathRoot(sFolder);
            }

            // The folder watcher is placed on the parent of the export folder, since changes to a
            // folder are reported by a watcher on the folder that contains it. For
            // "D:\Exports\Report.rpt" the export folder is "D:\Exports" and "D:\" is watched. When
            // the export folder is itself a drive root there is no parent, and the folder watcher
            // is switched off.
            if (sDriveRoot != sFolder)
            {
                sFileFolder = Path.GetDirectoryName(sFolder);
            }

            // A watcher needs an existing folder, so a missing parent switches the folder watcher
            // off instead of aiming it at a missing path.
            if (sFileFolder != null && !Directory.Exists(sFileFolder))
            {
                sFileFolder = null;
            }

            try
            {
                if (sFileFolder != null)
                {
                    fswExportFolderExists.Path = sFileFolder;
                    fswExportFolderExists.EnableRaisingEvents = true;
                }
                else
                {
                    fswExportFolderExists.EnableRaisingEvents = false;
                }
            }
            catch (ArgumentException)
            {
                fswExportFolderExists.EnableRaisingEvents = false;
            }

            try
            {
                // The file watcher is aimed at the export folder only while that folder exists.
                if (Directory.Exists(sFolder))
                {
                    fswExportFileExists.Path = sFolder;
                    // The filter is the exact target file name, so only deleting or renaming that
                    // one file refreshes the status.
                    fswExportFileExists.Filter = Path.GetFileName(_ExportTarget);
                    fswExportFileExists.EnableRaisingEvents = true;
                }
                else
                {
                    fswExportFileExists.EnableRaisingEvents = false;
                }
            }
            catch (ArgumentException)
            {
                fswExportFileExists.EnableRaisingEvents = false;
            }

            UpdateExportFolderStatus();
        }

        /// <summary>
        /// Sets the status text and its visibility, then the Export button. It is reached from the
        /// target setter, from device changes and from the four watcher events.
        /// </summary>
        private void UpdateExportFolderStatus()
        {
            // BeginInvoke only queues the call, so a caller off the UI thread returns before the
            // status has changed.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateExportFolderStatus));
                return;
            }

            try
            {
                // Preconditions
                if (File.Exists(_ExportTarget))
                {
                    // An existing target hides the status label and leaves its text unchanged.
                    lblFolderStatus.Visible = false;
                    UpdateEnabledStates();
                    return;
                }

                // Summary:  Missing folder or filename and show status message

                string sFolder = Path.GetDirectoryName(_ExportTarget);
                bool bFolderExists = Directory.Exists(sFolder);

                bool driveExists = true;
                if (Path.IsPathRooted(sFolder))
                {
                    string sDriveRoot = Path.GetPathRoot(sFolder);
                    driveExists = Directory.Exists(sDriveRoot);
                }

                // A missing drive outranks a missing folder, which outranks a missing file, so
                // only the most basic problem is shown. Relative paths skip the drive test and
                // count as having a drive.
                if (driveExists)
                {
                    if (bFolderExists)
                    {
                        lblFolderStatus.Text = GetText("@File does not exist.");
                    }
                    else
                    {
                        lblFolderStatus.Text = GetText("@Folder does not exist.");
                    }
                }
                else
                {
                    lblFolderStatus.Text = GetText("@Drive does not exist.");
                }
                lblFolderStatus.Visible = true;

                UpdateEnabledStates();
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// A device change, such as a drive appearing or being removed, can make the target's drive
        /// exist or vanish, so the status is recomputed.
        /// </summary>
        private void Event_DeviceChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateExportFolderStatus();
            }
            catch (Exception exception)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception)) throw;
            }
        }

        /// <summary>
        /// Raised when an item in the watched parent folder is deleted, which includes the export
        /// folder itself.
        /// </summary>
        private void Event_fswExportFolderExists_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                UpdateExportFolderStatus();
            }
            catch (Exception exception)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception)) throw;
            }
        }

        /// <summary>
        /// Raised when an item in the watched parent folder is renamed, for example the export
        /// folder.
        /// </summary>
        private void Event_fswExportFolderExists_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                UpdateExportFolderStatus();
            }
            catch (Exception exception)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception)) throw;
            }
        }

        /// <summary>
        /// The file watcher's filter is the exact target name, so this fires only when that file is
        /// deleted.
        /// </summary>
        private void Event_fswExportFileExists_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                UpdateExportFolderStatus();
            }
            catch (Exception exception)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception)) throw;
            }
        }

        /// <summary>
        /// Fires when the target file is renamed, which removes it under its current name.
        /// </summary>
        private void Event_fswExportFileExists_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                UpdateExportFolderStatus();
            }
            catch (Exception exception)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(exception)) throw;
            }
        }

        /// <summary>
        /// Every window message is passed on to Computer.NotifyOnFormWndProc after the base form
        /// has handled it.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            Misc.Computer.Computer.NotifyOnFormWndProc(this, m);
        }
        #endregion // Event Handlers

        #region Disposal
        /// <summary>
        /// Lets a second Dispose call skip the cleanup block.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Hooked up in the constructor and unhooked in Dispose.
        /// </summary>
        private readonly Misc.Computer.Computer.DeviceChangedListener m_deviceChangedListener = new Misc.Computer.Computer.DeviceChangedListener();

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The listeners are unhooked first, so no language or device notification
                    // reaches the form after disposal. The disposed flag makes a second call skip
                    // this block.
                    m_deviceChangedListener.DeviceChanged -= Event_DeviceChanged;
                    m_languageListener.LanguageSettingsChanged -= Event_LanguageSettingsChanged;

                    // The components container owns fadeFeedback, so disposing the container
                    // disposes it as well.
                    if ((components != null))
                    {
                        components.Dispose();
                    }

                    // A print job still running loses its renderer and its EndPrint handler.
                    RemovePrintRenderer();
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region OK/Cancel
        /// <summary>
        /// Kept for a Cancel click, although the constructor shows only OK and optionally Language.
        /// </summary>
        protected virtual void OnCancel()
        {
            // Both OK and Cancel store the export target, so the location is remembered whichever
            // of the two closes the form.
            SaveLastSettings();

            DialogResult = DialogResult.Cancel;
        }

        protected virtual void OnOK()
        {
            SaveLastSettings();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// OK and Cancel set DialogResult after saving the target. Language opens the language
        /// dialog and leaves the form open.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.OK:
                        OnOK();
                        break;
                    case ControlButton.Cancel:
                        OnCancel();
                        break;
                    case ControlButton.Language:
                        SelectLanguage();
                        break;
                    default:
                        throw new Misc.Exceptions.IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) throw;
            }
        }
        #endregion


        #region Designer Code
        private IContainer components;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransLabelV2 lblTitle;
        private DataSetReports DataSetReports;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private PopupDialogLib.PCommonControls.PButton btnPageDown;
        private PopupDialogLib.PCommonControls.PButton btnBottom;
        private PopupDialogLib.PCommonControls.PButton btnTop;
        private PopupDialogLib.PCommonControls.PButton btnPageUp;
        private PTransTableLayoutPanel tlNavigation;
        private PTransLabelV2 lblPage;
        private PTransTextButtonV2 btnPrint;
        private PTransCheckBoxV2 chkPreview;
        private PTransLabelV2 lblPrintStatus;
        private PTransTextButtonV2 btnExport;
        private PTransLabelV2 lblExportFolder;
        private PTransLabelV2 lblFolderStatus;
        private PopupDialogLib.PCommonControls.PButton btnSelectExportTarget;
        private PTransLabelV2 lblExportFile;
        private FadeFeedback fadeFeedback;
        private PTransLabelV2 lblFadeFeedback;
        /// <summary>
        /// Watches the parent of the export folder for deletes and renames of files and folders.
        /// </summary>
        private FileSystemWatcher fswExportFolderExists;
        /// <summary>
        /// Watches the export folder for deletes and renames of the target file only.
        /// </summary>
        private FileSystemWatcher fswExportFileExists;

        /// <summary>
        /// Creates and places the controls and wires every event handler the form uses. The report
        /// comes from the embedded resource DefectDBReports.ReportDailyRejects.rdlc. Both watchers
        /// start with raising enabled and the form as synchronizing object, so their events run on
        /// the UI thread. OnExportTargetChanged later sets their paths, and replaces the file
        /// watcher's "*.rpt" filter with the exact target name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportViewer));
            DataSetReports = new DataSetReports();
            ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            lblTitle = new PopupDialogLib.PTransLabelV2();
            reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            btnPageDown = new PopupDialogLib.PCommonControls.PButton();
            btnBottom = new PopupDialogLib.PCommonControls.PButton();
            btnTop = new PopupDialogLib.PCommonControls.PButton();
            btnPageUp = new PopupDialogLib.PCommonControls.PButton();
            tlNavigation = new PopupDialogLib.PTransTableLayoutPanel();
            lblPage = new PopupDialogLib.PTransLabelV2();
            btnPrint = new PopupDialogLib.PTransTextButtonV2();
            chkPreview = new PopupDialogLib.PTransCheckBoxV2();
            lblPrintStatus = new PopupDialogLib.PTransLabelV2();
            btnExport = new PopupDialogLib.PTransTextButtonV2();
            lblExportFolder = new PopupDialogLib.PTransLabelV2();
            lblFolderStatus = new PopupDialogLib.PTransLabelV2();
            btnSelectExportTarget = new PopupDialogLib.PCommonControls.PButton();
            lblExportFile = new PopupDialogLib.PTransLabelV2();
            fadeFeedback = new PopupDialogLib.FadeFeedback(components);
            lblFadeFeedback = new PopupDialogLib.PTransLabelV2();
            fswExportFolderExists = new FileSystemWatcher();
            fswExportFileExists = new FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)DataSetReports).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblTitle).BeginInit();
            tlNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblPage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnPrint).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblPrintStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnExport).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblExportFolder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblFolderStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblExportFile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblFadeFeedback).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fswExportFolderExists).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fswExportFileExists).BeginInit();
            SuspendLayout();

            DataSetReports.DataSetName = "DataSetReports";
            DataSetReports.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            ucControlButtons._ButtonGap = 10;
            ucControlButtons._ButtonSize = 85;
            ucControlButtons._EnableButtons = (PopupDialogLib.ControlButtons)(PopupDialogLib.ControlButtons.Language | PopupDialogLib.ControlButtons.OK
                                                                              | PopupDialogLib.ControlButtons.Cancel);
            ucControlButtons._ShowButtons = (PopupDialogLib.ControlButtons)(PopupDialogLib.ControlButtons.Language | PopupDialogLib.ControlButtons.OK);
            ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            ucControlButtons._UserPaint = false;
            ucControlButtons.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            ucControlButtons.AutoSize = true;
            ucControlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ucControlButtons.BackColor = Color.Transparent;
            ucControlButtons.Location = new Point(747, 952);
            ucControlButtons.Margin = new Padding(50, 40, 12, 12);
            ucControlButtons.Name = "ucControlButtons";
            ucControlButtons.Size = new Size(194, 88);
            ucControlButtons.TabIndex = 3;
            ucControlButtons.ButtonClicked += Event_ucControlButtons_ButtonClicked;
            lblTitle._AutoAdjustFontSize = false;
            lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblTitle._LineSkip_em = 0.1F;
            lblTitle._MinFontSize_points = 8F;
            lblTitle._PinTextLayout = false;
            lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            lblTitle._ShowText = PopupDialogLib.ShowMode.Always;
            lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblTitle._UseEqualVerticalSpacing = false;
            lblTitle.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblTitle.Font = new Font("Arial Unicode MS", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblTitle.ForeColor = Color.Black;
            lblTitle.Location = new Point(12, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(927, 40);
            lblTitle.TabIndex = 4;
            lblTitle.TabStop = false;
            lblTitle.Text = "lblTitle";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            reportViewer.LocalReport.ReportEmbeddedResource = "DefectDBReports.ReportDailyRejects.rdlc";
            reportViewer.LocalReport.ReportPath = "";
            reportViewer.Location = new Point(42, 58);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowContextMenu = false;
            reportViewer.ShowCredentialPrompts = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPageNavigationControls = false;
            reportViewer.ShowParameterPrompts = false;
            reportViewer.ShowPromptAreaButton = false;
            reportViewer.ShowRefreshButton = false;
            reportViewer.ShowStopButton = false;
            reportViewer.ShowToolBar = false;
            reportViewer.ShowZoomControl = false;
            reportViewer.Size = new Size(652, 944);
            reportViewer.TabIndex = 5;
            reportViewer.RenderingComplete += Event_reportViewer_RenderingComplete;
            reportViewer.RenderingBegin += Event_reportViewer_RenderingBegin;
            btnPageDown._BackgroundImage_Disabled = (PoolIcon.ControlFloweringVine3Disabled);
            btnPageDown._BackgroundImage_Pressed = (PoolIcon.ControlFloweringVine3Pressed);
            btnPageDown._BackgroundImage_Unpressed = (PoolIcon.ControlFloweringVine3Unpressed);
            btnPageDown._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            btnPageDown._ButtonState = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnPageDown._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnPageDown.BackColor = Color.Transparent;
            btnPageDown.BackgroundImage = (Image)resources.GetObject("btnPageDown.BackgroundImage");
            btnPageDown.BackgroundImageLayout = ImageLayout.Stretch;
            btnPageDown.Cursor = Cursors.Hand;
            btnPageDown.Location = new Point(1, 169);
            btnPageDown.Margin = new Padding(1, 1, 1, 15);
            btnPageDown.Name = "btnPageDown";
            btnPageDown.Size = new Size(67, 68);
            btnPageDown.TabIndex = 14;
            btnPageDown.Click += Event_btnPageDown_Click;
            btnBottom._BackgroundImage_Disabled = (PoolIcon.ControlFloweringVine2Disabled);
            btnBottom._BackgroundImage_Pressed = (PoolIcon.ControlFloweringVine2Pressed);
            btnBottom._BackgroundImage_Unpressed = (PoolIcon.ControlFloweringVine2Unpressed);
            btnBottom._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            btnBottom._ButtonState = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnBottom._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnBottom.BackColor = Color.Transparent;
            btnBottom.BackgroundImage = (Image)resources.GetObject("btnBottom.BackgroundImage");
            btnBottom.BackgroundImageLayout = ImageLayout.Stretch;
            btnBottom.Cursor = Cursors.Hand;
            btnBottom.Location = new Point(1, 253);
            btnBottom.Margin = new Padding(1, 1, 1, 1);
            btnBottom.Name = "btnBottom";
            btnBottom.Size = new Size(67, 68);
            btnBottom.TabIndex = 13;
            btnBottom.Click += Event_btnBottom_Click;
            btnTop._BackgroundImage_Disabled = (PoolIcon.ControlFloweringVineDisabled);
            btnTop._BackgroundImage_Pressed = (PoolIcon.ControlFloweringVinePressed);
            btnTop._BackgroundImage_Unpressed = (PoolIcon.ControlFloweringVineUnpressed);
            btnTop._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            btnTop._ButtonState = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnTop._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnTop.BackColor = Color.Transparent;
            btnTop.BackgroundImage = (Image)resources.GetObject("btnTop.BackgroundImage");
            btnTop.BackgroundImageLayout = ImageLayout.Stretch;
            btnTop.Cursor = Cursors.Hand;
            btnTop.Location = new Point(1, 1);
            btnTop.Margin = new Padding(1, 1, 1, 15);
            btnTop.Name = "btnTop";
            btnTop.Size = new Size(67, 68);
            btnTop.TabIndex = 12;
            btnTop.Click += Event_btnTop_Click;
            btnPageUp._BackgroundImage_Disabled = (PoolIcon.ControlFloweringVine4Disabled);
            btnPageUp._BackgroundImage_Pressed = (PoolIcon.ControlFloweringVine4Pressed);
            btnPageUp._BackgroundImage_Unpressed = (PoolIcon.ControlFloweringVine4Unpressed);
            btnPageUp._BackgroundMode = PopupDialogLib.BackgroundMode.Parent;
            btnPageUp._ButtonState = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnPageUp._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnPageUp.BackColor = Color.Transparent;
            btnPageUp.BackgroundImage = (Image)resources.GetObject("btnPageUp.BackgroundImage");
            btnPageUp.BackgroundImageLayout = ImageLayout.Stretch;
            btnPageUp.Cursor = Cursors.Hand;
            btnPageUp.Location = new Point(1, 85);
            btnPageUp.Margin = new Padding(1, 1, 1, 15);
            btnPageUp.Name = "btnPageUp";
            btnPageUp.Size = new Size(67, 68);
            btnPageUp.TabIndex = 13;
            btnPageUp.Click += Event_btnPageUp_Click;
            tlNavigation._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            tlNavigation._ShowBorder = PopupDialogLib.ShowMode.Never;
            tlNavigation.AutoSize = true;
            tlNavigation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlNavigation.ColumnCount = 1;
            tlNavigation.ColumnStyles.Add(new ColumnStyle());
            tlNavigation.Controls.Add(btnBottom, 0, 3);
            tlNavigation.Controls.Add(btnPageDown, 0, 2);
            tlNavigation.Controls.Add(btnTop, 0, 0);
            tlNavigation.Controls.Add(btnPageUp, 0, 1);
            tlNavigation.Location = new Point(729, 58);
            tlNavigation.Name = "tlNavigation";
            tlNavigation.RowCount = 4;
            tlNavigation.RowStyles.Add(new RowStyle());
            tlNavigation.RowStyles.Add(new RowStyle());
            tlNavigation.RowStyles.Add(new RowStyle());
            tlNavigation.RowStyles.Add(new RowStyle());
            tlNavigation.Size = new Size(69, 322);
            tlNavigation.TabIndex = 14;
            lblPage._AutoAdjustFontSize = false;
            lblPage._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            lblPage._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblPage._LineSkip_em = 0.1F;
            lblPage._MinFontSize_points = 8F;
            lblPage._PinTextLayout = false;
            lblPage._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            lblPage._ShowText = PopupDialogLib.ShowMode.Always;
            lblPage._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            lblPage._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblPage._UseEqualVerticalSpacing = false;
            lblPage.AutoSize = true;
            lblPage.Location = new Point(729, 395);
            lblPage.Name = "lblPage";
            lblPage.Size = new Size(60, 14);
            lblPage.TabIndex = 15;
            lblPage.TabStop = false;
            lblPage.Text = "lblPage";
            lblPage.TextAlign = ContentAlignment.MiddleCenter;
            btnPrint._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            btnPrint._Behavior = PopupDialogLib.ButtonBehavior.OneClicked;
            btnPrint._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            btnPrint._IsPressed = false;
            btnPrint._ShowButton = PopupDialogLib.ShowMode.Always;
            btnPrint._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnPrint._UnpressedText = "btnPrint";
            btnPrint._UserPaint = false;
            btnPrint.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnPrint.Location = new Point(730, 561);
            btnPrint.MaximumSize = new Size(0, 47);
            btnPrint.MinimumSize = new Size(0, 47);
            btnPrint.Name = "btnPrint";
            btnPrint.Padding = new Padding(14);
            btnPrint.Size = new Size(186, 47);
            btnPrint.TabIndex = 16;
            btnPrint.Click += Event_btnPrint_Click;
            chkPreview._AutoAdjustFontSize = false;
            chkPreview._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            chkPreview._BoxToTextGap = 10;
            chkPreview._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            chkPreview._CheckboxSize = 41;
            chkPreview._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            chkPreview._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            chkPreview._FontSizeAtWhichToUseRegularStyle_points = 8F;
            chkPreview._ImageCheckedDisabled = (PoolIcon.ControlCheckBox1Disabled);
            chkPreview._ImageCheckedEnabled = (PoolIcon.ControlCheckBox1);
            chkPreview._ImageUncheckedDisabled = (PoolIcon.ControlCheckBox2Disabled);
            chkPreview._ImageUncheckedEnabled = (PoolIcon.ControlCheckBox2);
            chkPreview._LineSkip_em = 0.1F;
            chkPreview._MinFontSize_points = 8F;
            chkPreview._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            chkPreview._UserPaint = false;
            chkPreview.AutoSize = true;
            chkPreview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            chkPreview.Checked = false;
            chkPreview.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chkPreview.Location = new Point(727, 496);
            chkPreview.Name = "chkPreview";
            chkPreview.Padding = new Padding(1);
            chkPreview.Size = new Size(149, 47);
            chkPreview.TabIndex = 18;
            chkPreview.Text = "chkPreview";
            chkPreview.CheckedChanged += Event_chkPreview_CheckedChanged;
            lblPrintStatus._AutoAdjustFontSize = false;
            lblPrintStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            lblPrintStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblPrintStatus._LineSkip_em = 0.1F;
            lblPrintStatus._MinFontSize_points = 8F;
            lblPrintStatus._PinTextLayout = false;
            lblPrintStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            lblPrintStatus._ShowText = PopupDialogLib.ShowMode.Always;
            lblPrintStatus._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            lblPrintStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblPrintStatus._UseEqualVerticalSpacing = false;
            lblPrintStatus.AutoSize = true;
            lblPrintStatus.Location = new Point(729, 614);
            lblPrintStatus.Name = "lblPrintStatus";
            lblPrintStatus.Size = new Size(105, 11);
            lblPrintStatus.TabIndex = 19;
            lblPrintStatus.TabStop = false;
            lblPrintStatus.Text = "lblPrintStatus";
            lblPrintStatus.TextAlign = ContentAlignment.TopLeft;
            lblPrintStatus.Visible = false;
            btnExport._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            btnExport._Behavior = PopupDialogLib.ButtonBehavior.OneClicked;
            btnExport._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            btnExport._IsPressed = false;
            btnExport._ShowButton = PopupDialogLib.ShowMode.Always;
            btnExport._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnExport._UnpressedText = "btnExport";
            btnExport._UserPaint = false;
            btnExport.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnExport.Location = new Point(732, 761);
            btnExport.MaximumSize = new Size(0, 47);
            btnExport.MinimumSize = new Size(0, 47);
            btnExport.Name = "btnExport";
            btnExport.Padding = new Padding(14);
            btnExport.Size = new Size(184, 47);
            btnExport.TabIndex = 20;
            btnExport.Click += Event_btnExport_Click;
            lblExportFolder._AutoAdjustFontSize = true;
            lblExportFolder._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            lblExportFolder._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblExportFolder._LineSkip_em = 0.1F;
            lblExportFolder._MinFontSize_points = 8F;
            lblExportFolder._PinTextLayout = false;
            lblExportFolder._ShowBorderOutline = PopupDialogLib.ShowMode.Enabled;
            lblExportFolder._ShowText = PopupDialogLib.ShowMode.Always;
            lblExportFolder._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            lblExportFolder._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblExportFolder._UseEqualVerticalSpacing = false;
            lblExportFolder.Location = new Point(734, 847);
            lblExportFolder.Name = "lblExportFolder";
            lblExportFolder.Size = new Size(194, 43);
            lblExportFolder.TabIndex = 22;
            lblExportFolder.TabStop = false;
            lblExportFolder.Text = "lblExportFolder";
            lblExportFolder.TextAlign = ContentAlignment.TopLeft;
            lblFolderStatus._AutoAdjustFontSize = false;
            lblFolderStatus._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            lblFolderStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblFolderStatus._LineSkip_em = 0.1F;
            lblFolderStatus._MinFontSize_points = 8F;
            lblFolderStatus._PinTextLayout = false;
            lblFolderStatus._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            lblFolderStatus._ShowText = PopupDialogLib.ShowMode.Always;
            lblFolderStatus._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            lblFolderStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblFolderStatus._UseEqualVerticalSpacing = false;
            lblFolderStatus.AutoSize = true;
            lblFolderStatus.ForeColor = Color.DarkRed;
            lblFolderStatus.Location = new Point(734, 743);
            lblFolderStatus.Name = "lblFolderStatus";
            lblFolderStatus.Size = new Size(118, 11);
            lblFolderStatus.TabIndex = 24;
            lblFolderStatus.TabStop = false;
            lblFolderStatus.Text = "lblFolderStatus";
            lblFolderStatus.TextAlign = ContentAlignment.TopLeft;
            lblFolderStatus.Visible = false;
            btnSelectExportTarget._BackgroundImage_Disabled = (PoolIcon.IconSaveDisabled);
            btnSelectExportTarget._BackgroundImage_Pressed = (PoolIcon.IconSavePressed);
            btnSelectExportTarget._BackgroundImage_Unpressed = (PoolIcon.IconSaveUnpressed);
            btnSelectExportTarget._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            btnSelectExportTarget._ButtonState = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnSelectExportTarget._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            btnSelectExportTarget.BackgroundImage = (Image)resources.GetObject("btnSelectExportTarget.BackgroundImage");
            btnSelectExportTarget.BackgroundImageLayout = ImageLayout.Stretch;
            btnSelectExportTarget.Cursor = Cursors.Hand;
            btnSelectExportTarget.Location = new Point(731, 678);
            btnSelectExportTarget.Name = "btnSelectExportTarget";
            btnSelectExportTarget.Size = new Size(64, 58);
            btnSelectExportTarget.TabIndex = 25;
            btnSelectExportTarget.Click += Event_btnSelectExportTarget_Click;
            lblExportFile._AutoAdjustFontSize = true;
            lblExportFile._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            lblExportFile._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblExportFile._LineSkip_em = 0.1F;
            lblExportFile._MinFontSize_points = 8F;
            lblExportFile._PinTextLayout = false;
            lblExportFile._ShowBorderOutline = PopupDialogLib.ShowMode.Enabled;
            lblExportFile._ShowText = PopupDialogLib.ShowMode.Always;
            lblExportFile._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            lblExportFile._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblExportFile._UseEqualVerticalSpacing = false;
            lblExportFile.Location = new Point(734, 814);
            lblExportFile.Name = "lblExportFile";
            lblExportFile.Size = new Size(194, 26);
            lblExportFile.TabIndex = 26;
            lblExportFile.TabStop = false;
            lblExportFile.Text = "lblExportFile";
            lblExportFile.TextAlign = ContentAlignment.TopLeft;
            fadeFeedback._Target = lblFadeFeedback;
            lblFadeFeedback._AutoAdjustFontSize = false;
            lblFadeFeedback._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            lblFadeFeedback._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblFadeFeedback._LineSkip_em = 0.1F;
            lblFadeFeedback._MinFontSize_points = 8F;
            lblFadeFeedback._PinTextLayout = false;
            lblFadeFeedback._ShowBorderOutline = PopupDialogLib.ShowMode.Never;
            lblFadeFeedback._ShowText = PopupDialogLib.ShowMode.Always;
            lblFadeFeedback._ShowTextOutline = PopupDialogLib.ShowMode.Never;
            lblFadeFeedback._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblFadeFeedback._UseEqualVerticalSpacing = false;
            lblFadeFeedback.AutoSize = true;
            lblFadeFeedback.ForeColor = Color.DarkBlue;
            lblFadeFeedback.Location = new Point(723, 896);
            lblFadeFeedback.Name = "lblFadeFeedback";
            lblFadeFeedback.Size = new Size(135, 11);
            lblFadeFeedback.TabIndex = 27;
            lblFadeFeedback.TabStop = false;
            lblFadeFeedback.Text = "lblFadeFeedback";
            lblFadeFeedback.TextAlign = ContentAlignment.TopLeft;
            lblFadeFeedback.Visible = false;
            fswExportFolderExists.EnableRaisingEvents = true;
            fswExportFolderExists.NotifyFilter = (NotifyFilters.FileName | NotifyFilters.DirectoryName);
            fswExportFolderExists.SynchronizingObject = this;
            fswExportFolderExists.Renamed += Event_fswExportFolderExists_Renamed;
            fswExportFolderExists.Deleted += Event_fswExportFolderExists_Deleted;
            fswExportFileExists.EnableRaisingEvents = true;
            fswExportFileExists.Filter = "*.rpt";
            fswExportFileExists.NotifyFilter = NotifyFilters.FileName;
            fswExportFileExists.SynchronizingObject = this;
            fswExportFileExists.Renamed += Event_fswExportFileExists_Renamed;
            fswExportFileExists.Deleted += Event_fswExportFileExists_Deleted;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(951, 1050);
            Controls.Add(lblFadeFeedback);
            Controls.Add(lblExportFile);
            Controls.Add(btnSelectExportTarget);
            Controls.Add(lblFolderStatus);
            Controls.Add(lblExportFolder);
            Controls.Add(btnExport);
            Controls.Add(lblPrintStatus);
            Controls.Add(chkPreview);
            Controls.Add(btnPrint);
            Controls.Add(lblPage);
            Controls.Add(tlNavigation);
            Controls.Add(reportViewer);
            Controls.Add(lblTitle);
            Controls.Add(ucControlButtons);
            Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Name = "FormReportViewer";
            Text = "FormReportDailyRejects";
            Load += FormReportViewer_Load;
            ((System.ComponentModel.ISupportInitialize)(DataSetReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblTitle)).EndInit();
            tlNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lblPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblPrintStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblExportFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblFolderStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblExportFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblFadeFeedback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fswExportFolderExists)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fswExportFileExists)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
