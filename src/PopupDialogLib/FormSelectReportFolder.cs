/*
 * Shows a modal dialog for choosing a folder, and optionally files in it, on one device picked
 * from a combo box. The combo box lists the data export folder first and then the drives reported
 * by WMI. The constructor copies the caller's Settings, then builds text, devices, tree styling
 * and the optional file list, and only then navigates to the starting directory, because
 * navigation needs AvailableDrives and lvFiles to exist. Every change of folder goes through the
 * SelectedPath setter, which refreshes the path label and file list and re-evaluates whether OK
 * may be pressed. The folder tree is filled lazily and kept one level ahead of what is expanded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;

using Misc.GUI;
using Misc.Computer;
using Misc.Delegates;
using Misc.Exceptions;

using GUIElementsLib;

using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;

using Selmerix.Localization;
using ImageLib;
using Logging;

using PopupDialogLib.PCommonControls;

using ListViewItem = LidorSystems.IntegralUI.Lists.ListViewItem;
using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;

// FormSelectReportFolder
// It has a number of options that allow different levels of feature.
// Directories (folders) can be created through this form as well.

namespace PopupDialogLib {
    /// <summary>
    /// Results are read through SelectedPath and SelectedFiles; OK and Cancel set DialogResult
    /// through the overridable OnOK and OnCancel hooks.
    /// </summary>
    public class FormSelectReportFolder : PShadowForm {
        /// <summary>
        /// Option bag whose defaults are computed each time an instance is created, because the
        /// field initializers call the localization, path and lane helpers.
        /// </summary>
        public class Settings {
        	public string _Title = Msg.F(Str.Select_Folder.Dflt).ToTranslatedString();
            public FolderType _FolderType = FolderType.FT_Generic;
            public string _StartingDirectory = ProjectFileLocations.BuildDataExportPath();
            public FileSelectionMode _FileSelectionMode = FileSelectionMode.FSM_SelectOne;
            /// <summary>
            /// LaneID is converted to a zero-based index, so a LaneID of 1 gives 0.
            /// </summary>
            public int _LaneIndex = (int)(Misc.Intellispec.GlobalSettings.LaneID)-1;
            /// <summary>
            /// When true, CheckPathValidity keeps OK disabled until at least one file in the
            /// selected folder is selected.
            /// </summary>
            public bool _MustSelectFile = false;
            public int _SensorIndex = 0;
            public bool _AllowCreateFolders = true;
            public bool _AllowRenameFolders = false;
            /// <summary>
            /// The setter copies the array element by element, so later edits to the caller's array
            /// do not reach these settings; null is stored as null, and UpdateFileList then falls
            /// back to "*.*". The getter hands out the stored array itself.
            /// </summary>
            public string[] _GenericFilterPatterns {
                get {
                    return m_genericFilterPatterns;
                }
                set {
                    if (value != null) {
                        m_genericFilterPatterns = new string[value.Length];
                        for (int i = 0; i < m_genericFilterPatterns.Length; i++) {
                            m_genericFilterPatterns[i] = value[i];
                        }
                    } else {
                        m_genericFilterPatterns = null;
                    }
                }
            }
            private string[] m_genericFilterPatterns = new string[] { "*.*" };
            public bool _HideExtensions = false;
            public GetDisplayNameForFile _DisplayNameProvider;
            public Settings() {}
            /// <summary>
            /// Copy constructor used by the form so that it holds its own snapshot; the patterns
            /// pass through the setter and so get a fresh array, while strings and the delegate are
            /// shared.
            /// </summary>
            public Settings(Settings src) {
                _Title = src._Title;
                _FolderType = src._FolderType;
                _StartingDirectory = src._StartingDirectory;
                _MustSelectFile = src._MustSelectFile;
                _FileSelectionMode = src._FileSelectionMode;
                _LaneIndex = src._LaneIndex;
                _SensorIndex = src._SensorIndex;
                _AllowCreateFolders = src._AllowCreateFolders;
                _AllowRenameFolders = src._AllowRenameFolders;
                _GenericFilterPatterns = src._GenericFilterPatterns;
                _HideExtensions = src._HideExtensions;
                _DisplayNameProvider = src._DisplayNameProvider;
            }
        }
        /// <summary>
        /// Central point for changing folders: setting it moves and fills the path label, refills
        /// the file list when one exists, and recomputes the OK state.
        /// </summary>
        public string SelectedPath {
            get {
                return m_selectedPath;
            }
            set {
                m_selectedPath = value;
                // Places the path label 10 pixels to the right of its caption label and keeps its
                // Y; a caption at X 3 with width 183 puts it at X 196.
                lblReportFolder.Location = new Point(lblSelectedReportFolder.Location.X + lblSelectedReportFolder.Size.Width + 10 , lblReportFolder.Location.Y );
                lblReportFolder.Text = SelectedPath;
                // lvFiles is null in the directory-only and no-selection modes, so the file list
                // is refreshed only when files can be chosen.
                if (lvFiles != null) {
                    UpdateFileList();
                }
                CheckPathValidity();
            }
        }

        bool _HasPreview        { get { return _FolderType == FolderType.FT_ImageFiles; } }

        /// <summary>
        /// Full paths of the chosen files. UpdateFileList drops any entry outside SelectedPath, and
        /// the list's selection handler rebuilds it from the selected rows.
        /// </summary>
        public List<string> SelectedFiles {
            get {
                return m_selectedFiles;
            }
            set {
                m_selectedFiles = value;
            }
        }
        /// <summary>
        /// A non-empty value is created on disk at once by EnsureSensorPath, so DefineDevices
        /// assigning the export path can create that folder.
        /// </summary>
        public string _SensorPath {
            get {
                return m_sensorPath;
            }
            set {
                m_sensorPath = value;
                if(!string.IsNullOrEmpty(_SensorPath)) {
                    EnsureSensorPath();
                }
            }
        }
        /// <summary>
        /// Read-only view of the filter patterns in the form's own settings copy.
        /// </summary>
        public string[] _GenericFilterPatterns {
            get {
                return m_settings._GenericFilterPatterns;
            }
        }

        public int _LaneIndex {
            get {
                return m_laneIndex;
            }
            set {
                m_laneIndex = value;
            }
        }
        public int _SensorIndex {
            get {
                return m_sensorIndex;
            }
            set {
                m_sensorIndex = value;
            }
        }
        /// <summary>
        /// Both read from m_settings, so they reflect the snapshot taken in the constructor and not
        /// later changes to the caller's object.
        /// </summary>
        FolderType _FolderType  {   get { return m_settings._FolderType; } }
        bool _MustSelectFile    { get { return m_settings._MustSelectFile; } }

        private IContainer components;
        private bool disposed;
        private ucTransControlButtonStrip tcbs_ControlButtons;
        private PTransLabelV2 lblTitle;
        private PTransLabelV2 lblDevice;
        private PTransComboBox cmbDeviceSelection;
        private PTransTextButtonV2 btnCreateDirectory;
        private PTreeView tvFolders;
        private PTransLabelV2 lblSelectedReportFolder;
        private PTransLabelV2 lblReportFolder;
        private PTransTableLayoutPanel tlFolders;
        private PCommonControls.PButton btnGotoParentFolder;
        private PTransTableLayoutPanel tlFolderSelect;
        private PTransTableLayoutPanel tlDeviceSelect;
        private PListView lvFiles;

        /// <summary>
        /// The list object is reused; UpdateFileList and the selection handler modify it in place.
        /// </summary>
        private List<string> m_selectedFiles = new List<string>();
        /// <summary>
        /// Starting directory from the settings; SelectPreviousDirectory navigates to it after the
        /// devices and the tree exist.
        /// </summary>
        private string m_previousDirectory = "";
        private string m_selectedPath;
        /// <summary>
        /// Number of selected files; CheckPathValidity compares it with zero when a file must be
        /// chosen.
        /// </summary>
        private int m_selectedPathImageCount;
        /// <summary>
        /// Index of the device currently shown in the tree, valid both for AvailableDrives and for
        /// the combo items; -1 until the device handler accepts a device.
        /// </summary>
        private int SelectedDevice = -1;
        /// <summary>
        /// Maps "@" keys to localized strings; filled in SetText and read through GetText.
        /// </summary>
        private readonly StrDict m_text = new StrDict();
        private FileSelectionMode m_AllowFileSelection;

        /// <summary>
        /// Shared colour styles for highlighted file rows; the form owns them and disposes them in
        /// Dispose.
        /// </summary>
        ListViewItemStyles  m_highlightStyles   = new ListViewItemStyles();
        private string m_sensorPath;
        private int m_laneIndex;
        private int m_sensorIndex;
        /// <summary>
        /// After DefineDevices, index 0 holds the export path and the WMI drives follow in combo
        /// order, so a combo index addresses this list directly. DriveDisplayNames receives the
        /// same insertion to stay aligned.
        /// </summary>
        private List<string> AvailableDrives;
		private List<string> DriveDisplayNames;

        /// <summary>
        /// Private copy made in the constructor; null only when the parameterless constructor was
        /// used.
        /// </summary>
        readonly Settings m_settings;

        /// <summary>
        /// The disposed flag makes repeated calls harmless; the designer components and the
        /// highlight styles are released only on an explicit dispose, and the base class is called
        /// every time.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) {
                    if (components != null) {
                        components.Dispose();
                    }
                    if (m_highlightStyles != null) {
                        m_highlightStyles.Dispose();
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout of the title, device picker, tree, path labels and button strip.
        /// The OK/Cancel strip starts with only Cancel enabled, so OK waits for CheckPathValidity,
        /// and the parent-folder button starts hidden.
        /// </summary>
        private void InitializeComponent() {
            WatermarkImage watermarkImage1 = new WatermarkImage();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSelectReportFolder));
            tcbs_ControlButtons = new ucTransControlButtonStrip();
            lblTitle = new PTransLabelV2();
            lblDevice = new PTransLabelV2();
            cmbDeviceSelection = new PTransComboBox();
            btnCreateDirectory = new PTransTextButtonV2();
            tvFolders = new PTreeView();
            lblSelectedReportFolder = new PTransLabelV2();
            lblReportFolder = new PTransLabelV2();
            tlFolders = new PTransTableLayoutPanel();
            tlFolderSelect = new PTransTableLayoutPanel();
            tlDeviceSelect = new PTransTableLayoutPanel();
            btnGotoParentFolder = new PCommonControls.PButton();
            ((System.ComponentModel.ISupportInitialize)(lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnCreateDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tvFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblSelectedReportFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblReportFolder)).BeginInit();
            tlFolders.SuspendLayout();
            tlFolderSelect.SuspendLayout();
            tlDeviceSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcbs_ControlButtons
            // 
            tcbs_ControlButtons._BackgroundMode = BackgroundMode.UseParentImage;
            tcbs_ControlButtons._ButtonGap = 10;
            tcbs_ControlButtons._ButtonSize = 85;
            tcbs_ControlButtons._EnableButtons = ControlButtons.Cancel;
            tcbs_ControlButtons._ShowButtons = ControlButtons.OKCancel;
            tcbs_ControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            tcbs_ControlButtons._UserPaint = false;
            tcbs_ControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            tcbs_ControlButtons.AutoSize = true;
            tcbs_ControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tcbs_ControlButtons.BackColor = System.Drawing.Color.Transparent;
            tcbs_ControlButtons.Location = new System.Drawing.Point(440, 758);
            tcbs_ControlButtons.Margin = new System.Windows.Forms.Padding(5);
            tcbs_ControlButtons.Name = "tcbs_ControlButtons";
            tcbs_ControlButtons.Size = new System.Drawing.Size(194, 88);
            tcbs_ControlButtons.TabIndex = 21;
            tcbs_ControlButtons.ButtonClicked += new System.EventHandler<ControlButtonClickedEventArgs>(Event_ucControlButtons_ButtonClicked);
            // 
            // lblTitle
            // 
            lblTitle._AutoAdjustFontSize = true;
            lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
            lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblTitle._LineSkip_em = 0.1F;
            lblTitle._MinFontSize_points = 8F;
            lblTitle._PinTextLayout = false;
            lblTitle._ShowBorderOutline = ShowMode.DontShow;
            lblTitle._ShowText = ShowMode.DesignerAndRuntime;
            lblTitle._ShowTextOutline = ShowMode.DontShow;
            lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblTitle._UseEqualVerticalSpacing = false;
            lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTitle.Location = new System.Drawing.Point(12, 12);
            lblTitle.MinimumSize = new System.Drawing.Size(200, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(624, 31);
            lblTitle.TabIndex = 22;
            lblTitle.TabStop = false;
            lblTitle.Text = "lblTitle";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDevice
            // 
            lblDevice._AutoAdjustFontSize = false;
            lblDevice._BackgroundMode = BackgroundMode.UseParentImage;
            lblDevice._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblDevice._LineSkip_em = 0.1F;
            lblDevice._MinFontSize_points = 8F;
            lblDevice._PinTextLayout = false;
            lblDevice._ShowBorderOutline = ShowMode.DontShow;
            lblDevice._ShowText = ShowMode.DesignerAndRuntime;
            lblDevice._ShowTextOutline = ShowMode.DontShow;
            lblDevice._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblDevice._UseEqualVerticalSpacing = false;
            lblDevice.AutoSize = true;
            lblDevice.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDevice.Location = new System.Drawing.Point(3, 3);
            lblDevice.MaximumSize = new System.Drawing.Size(577, 0);
            lblDevice.Name = "lblDevice";
            lblDevice.Size = new System.Drawing.Size(73, 11);
            lblDevice.TabIndex = 23;
            lblDevice.TabStop = false;
            lblDevice.Text = "lblDevice";
            lblDevice.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cmbDeviceSelection
            // 
            cmbDeviceSelection._AutoSizeMode = ComboBoxSizeMode.AllItems;
            cmbDeviceSelection._BackgroundMode = BackgroundMode.UseParentImage;
            cmbDeviceSelection._ShowText = ShowMode.DesignerOnly;
            cmbDeviceSelection.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmbDeviceSelection.Location = new System.Drawing.Point(0, 19);
            cmbDeviceSelection.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            cmbDeviceSelection.MaximumSize = new System.Drawing.Size(577, 50);
            cmbDeviceSelection.MinimumSize = new System.Drawing.Size(120, 35);
            cmbDeviceSelection.Name = "cmbDeviceSelection";
            cmbDeviceSelection.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            cmbDeviceSelection.SelectedIndex = -1;
            cmbDeviceSelection.SelectedItem = null;
            cmbDeviceSelection.Size = new System.Drawing.Size(221, 39);
            cmbDeviceSelection.TabIndex = 24;
            cmbDeviceSelection.Text = "cmbDeviceSelection";
            cmbDeviceSelection.SelectedIndexChanged += new System.EventHandler(Event_cmbDeviceSelection_SelectedIndexChanged);
            // 
            // btnCreateDirectory
            // 
            btnCreateDirectory._BackgroundMode = BackgroundMode.UseParentImage;
            btnCreateDirectory._Behavior = ButtonBehavior.Click;
            btnCreateDirectory._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            btnCreateDirectory._IsPressed = false;
            btnCreateDirectory._ShowButton = ShowMode.DesignerAndRuntime;
            btnCreateDirectory._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            btnCreateDirectory._UnpressedText = "btnCreateDirectory";
            btnCreateDirectory._UserPaint = false;
            btnCreateDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            btnCreateDirectory.AutoSize = true;
            btnCreateDirectory.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCreateDirectory.ForeColor = System.Drawing.Color.White;
            btnCreateDirectory.Location = new System.Drawing.Point(38, 711);
            btnCreateDirectory.Margin = new System.Windows.Forms.Padding(41, 3, 0, 0);
            btnCreateDirectory.MaximumSize = new System.Drawing.Size(0, 47);
            btnCreateDirectory.MinimumSize = new System.Drawing.Size(0, 47);
            btnCreateDirectory.Name = "btnCreateDirectory";
            btnCreateDirectory.Padding = new System.Windows.Forms.Padding(14);
            btnCreateDirectory.Size = new System.Drawing.Size(223, 47);
            btnCreateDirectory.TabIndex = 25;
            btnCreateDirectory.Click += new System.EventHandler(Event_btnCreateDirectory_Click);
            // 
            // tvFolders
            // 
            tvFolders.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            tvFolders.ContentPanel.Location = new System.Drawing.Point(3, 3);
            tvFolders.ContentPanel.Name = "";
            tvFolders.ContentPanel.Size = new System.Drawing.Size(565, 521);
            tvFolders.ContentPanel.TabIndex = 3;
            tvFolders.ContentPanel.TabStop = false;
            tvFolders.Cursor = System.Windows.Forms.Cursors.Default;
            tvFolders.Location = new System.Drawing.Point(3, 72);
            tvFolders.Name = "tvFolders";
            tvFolders.Size = new System.Drawing.Size(571, 527);
            tvFolders.TabIndex = 26;
            tvFolders.Text = "ptv_Folders";
            tvFolders.VisualStyle = VisualStyle.Custom;
            tvFolders.WatermarkImage = watermarkImage1;
            tvFolders.BeforeExpand += new ObjectCancelEventHandler(Event_tvFolders_BeforeExpand);
            tvFolders.DoubleClick += new System.EventHandler(Event_tvFolders_DoubleClick);
            tvFolders.AfterExpand += new ObjectEventHandler(Event_tvFolders_AfterExpand);
            tvFolders.Click += new System.EventHandler(Event_tvFolders_Click);
            // 
            // lblSelectedReportFolder
            // 
            lblSelectedReportFolder._AutoAdjustFontSize = false;
            lblSelectedReportFolder._BackgroundMode = BackgroundMode.UseParentImage;
            lblSelectedReportFolder._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblSelectedReportFolder._LineSkip_em = 0.1F;
            lblSelectedReportFolder._MinFontSize_points = 8F;
            lblSelectedReportFolder._PinTextLayout = false;
            lblSelectedReportFolder._ShowBorderOutline = ShowMode.DontShow;
            lblSelectedReportFolder._ShowText = ShowMode.DesignerAndRuntime;
            lblSelectedReportFolder._ShowTextOutline = ShowMode.DontShow;
            lblSelectedReportFolder._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblSelectedReportFolder._UseEqualVerticalSpacing = false;
            lblSelectedReportFolder.AutoSize = true;
            tlFolders.SetColumnSpan(lblSelectedReportFolder, 2);
            lblSelectedReportFolder.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSelectedReportFolder.Location = new System.Drawing.Point(3, 605);
            lblSelectedReportFolder.MaximumSize = new System.Drawing.Size(577, 0);
            lblSelectedReportFolder.Name = "lblSelectedReportFolder";
            lblSelectedReportFolder.Size = new System.Drawing.Size(183, 14);
            lblSelectedReportFolder.TabIndex = 27;
            lblSelectedReportFolder.TabStop = false;
            lblSelectedReportFolder.Text = "lblSelectedImageFolder";
            lblSelectedReportFolder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblReportFolder
            // 
            lblReportFolder._AutoAdjustFontSize = true;
            lblReportFolder._BackgroundMode = BackgroundMode.UseParentImage;
            lblReportFolder._FontSizeAtWhichToUseRegularStyle_points = 8F;
            lblReportFolder._LineSkip_em = 0.1F;
            lblReportFolder._MinFontSize_points = 8F;
            lblReportFolder._PinTextLayout = false;
            lblReportFolder._ShowBorderOutline = ShowMode.DontShow;
            lblReportFolder._ShowText = ShowMode.DesignerAndRuntime;
            lblReportFolder._ShowTextOutline = ShowMode.DontShow;
            lblReportFolder._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            lblReportFolder._UseEqualVerticalSpacing = false;
            lblReportFolder.AutoSize = true;
            lblReportFolder.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblReportFolder.ForeColor = System.Drawing.Color.Blue;
            lblReportFolder.Location = new System.Drawing.Point(3, 625);
            lblReportFolder.MaximumSize = new System.Drawing.Size(577, 36);
            lblReportFolder.Name = "lblReportFolder";
            lblReportFolder.Size = new System.Drawing.Size(116, 14);
            lblReportFolder.TabIndex = 28;
            lblReportFolder.TabStop = false;
            lblReportFolder.Text = "lblImageFolder";
            lblReportFolder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tlFolders
            // 
            tlFolders._BackgroundMode = BackgroundMode.UseParentImage;
            tlFolders._ShowBorder = ShowMode.DontShow;
            tlFolders.AutoSize = true;
            tlFolders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tlFolders.ColumnCount = 1;
            tlFolders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlFolders.Controls.Add(this.tlFolderSelect, 0, 0);
            tlFolders.Controls.Add(this.tvFolders, 0, 1);
            tlFolders.Controls.Add(this.lblSelectedReportFolder, 0, 2);
            tlFolders.Controls.Add(this.lblReportFolder, 0, 3);
            tlFolders.Location = new System.Drawing.Point(38, 55);
            tlFolders.MaximumSize = new System.Drawing.Size(577, 0);
            tlFolders.Name = "tlFolders";
            tlFolders.RowCount = 4;
            tlFolders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlFolders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlFolders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlFolders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlFolders.Size = new System.Drawing.Size(577, 642);
            tlFolders.TabIndex = 40;
            // 
            // tlFolderSelect
            // 
            tlFolderSelect._BackgroundMode = BackgroundMode.UseParentImage;
            tlFolderSelect._ShowBorder = ShowMode.DontShow;
            tlFolderSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            tlFolderSelect.ColumnCount = 2;
            tlFolderSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlFolderSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlFolderSelect.Controls.Add(this.tlDeviceSelect, 0, 0);
            tlFolderSelect.Controls.Add(this.btnGotoParentFolder, 1, 0);
            tlFolderSelect.Location = new System.Drawing.Point(3, 3);
            tlFolderSelect.Name = "tlFolderSelect";
            tlFolderSelect.RowCount = 1;
            tlFolderSelect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlFolderSelect.Size = new System.Drawing.Size(571, 63);
            tlFolderSelect.TabIndex = 63;
            // 
            // tlDeviceSelect
            // 
            tlDeviceSelect._BackgroundMode = BackgroundMode.UseParentImage;
            tlDeviceSelect._ShowBorder = ShowMode.DontShow;
            tlDeviceSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            tlDeviceSelect.AutoSize = true;
            tlDeviceSelect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tlDeviceSelect.ColumnCount = 1;
            tlDeviceSelect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlDeviceSelect.Controls.Add(this.lblDevice, 0, 0);
            tlDeviceSelect.Controls.Add(this.cmbDeviceSelection, 0, 1);
            tlDeviceSelect.Location = new System.Drawing.Point(0, 5);
            tlDeviceSelect.Margin = new System.Windows.Forms.Padding(0);
            tlDeviceSelect.Name = "tlDeviceSelect";
            tlDeviceSelect.RowCount = 2;
            tlDeviceSelect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlDeviceSelect.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlDeviceSelect.Size = new System.Drawing.Size(221, 58);
            tlDeviceSelect.TabIndex = 44;
            // 
            // btnGotoParentFolder
            // 
            btnGotoParentFolder._BackgroundImage_Disabled = IntellispecResources.PoolIcon.GotoParentFolder_Disabled;
            btnGotoParentFolder._BackgroundImage_Pressed = IntellispecResources.PoolIcon.GotoParentFolder_Pressed;
            btnGotoParentFolder._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.GotoParentFolder_Unpressed;
            btnGotoParentFolder._BackgroundMode = BackgroundMode.UseParentImage;
            btnGotoParentFolder._ButtonState = PCommonControls.PButton.ButtonState.Unpressed;
            btnGotoParentFolder._DesignDisplay = PCommonControls.PButton.ButtonState.Unpressed;
            btnGotoParentFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnGotoParentFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGotoParentFolder.BackgroundImage")));
            btnGotoParentFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnGotoParentFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            btnGotoParentFolder.Location = new System.Drawing.Point(509, 8);
            btnGotoParentFolder.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            btnGotoParentFolder.Name = "btnGotoParentFolder";
            btnGotoParentFolder.Size = new System.Drawing.Size(62, 55);
            btnGotoParentFolder.TabIndex = 62;
            btnGotoParentFolder.Visible = false;
            btnGotoParentFolder.Click += new System.EventHandler(Event_btnGotoParentFolder_Click);
            // 
            // FormSelectReportFolder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(648, 860);
            this.Controls.Add(this.btnCreateDirectory);
            this.Controls.Add(this.tlFolders);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tcbs_ControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormSelectReportFolder";
            this.Text = "`TitleOfForm";
            ((System.ComponentModel.ISupportInitialize)(lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnCreateDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tvFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblSelectedReportFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblReportFolder)).EndInit();
            tlFolders.ResumeLayout(false);
            tlFolders.PerformLayout();
            tlFolderSelect.ResumeLayout(false);
            tlFolderSelect.PerformLayout();
            tlDeviceSelect.ResumeLayout(false);
            tlDeviceSelect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// One set of four colour styles applied to every highlighted row, so all highlighted rows
        /// share the same style objects.
        /// </summary>
        class ListViewItemStyles : IDisposable {
            public readonly ListItemColorStyle NormalStyle = new ListItemColorStyle();
            public readonly ListItemColorStyle SelectedStyle = new ListItemColorStyle();
            public readonly ListItemColorStyle FocusedStyle = new ListItemColorStyle();
            public readonly ListItemColorStyle HoverStyle = new ListItemColorStyle();
            private bool disposed;

            /// <summary>
            /// Assigns the shared styles to an item, including the focused style that
            /// UpdateAppearance reuses for a selected highlighted row.
            /// </summary>
            public void ApplyTo(ListViewItem lvi) {
                lvi.NormalStyle = NormalStyle;
                lvi.SelectedStyle = SelectedStyle;
                lvi.FocusedStyle = FocusedStyle;
                lvi.HoverStyle = HoverStyle;
            }

            /// <summary>
            /// Sub-items receive normal, selected and hover styles only; no focused style is
            /// assigned to them here.
            /// </summary>
            public void ApplyTo(ListViewSubItem lvi) {
                lvi.NormalStyle = NormalStyle;
                lvi.SelectedStyle = SelectedStyle;
                lvi.HoverStyle = HoverStyle;
            }

            /// <summary>
            /// The styles are released only when called with true; the finalizer passes false and
            /// leaves them alone.
            /// </summary>
            protected virtual void Dispose(bool disposing) {
                if (!disposed) {
                    if (disposing) {
                        NormalStyle.Dispose();
                        SelectedStyle.Dispose();
                        FocusedStyle.Dispose();
                        HoverStyle.Dispose();
                    }
                    disposed = true;
                }
            }
            public void Dispose() {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            ~ListViewItemStyles() {
                Dispose(false);
            }
        }
        /// <summary>
        /// One row of the file list for one file path, holding a reference to the owning form so it
        /// can read the selection mode, the extension setting and the shared highlight styles.
        /// </summary>
        class ImageListViewItem : ListViewItem {
            public string _ImageFile {
                get {
                    return m_imageFile;
                }
                set {
                    m_imageFile = value;
                }
            }
            public string _ImageFullPath {
                get {
                    return m_imageFullPath;
                }
                set {
                    m_imageFullPath = value;
                }
            }
            /// <summary>
            /// UpdateAppearance runs only when the value really changes; setting the same value
            /// again does nothing.
            /// </summary>
            public bool _Highlighted {
                get {
                    return m_highlighted;
                }
                set {
                    bool isChanged = value != _Highlighted;

                    m_highlighted = value;

                    if (isChanged) {
                        OnHightlightedChanged();
                    }
                }
            }
            /// <summary>
            /// In the directory-only mode an item always reports itself disabled and ignores
            /// attempts to enable it.
            /// </summary>
            public override bool Enabled {
                get {
                    if (m_outer.m_AllowFileSelection == FileSelectionMode.FSM_OnlyAllowDirectories) {
                        return false;
                    }
                    return base.Enabled;
                }
                set {
                    if (m_outer.m_AllowFileSelection != FileSelectionMode.FSM_OnlyAllowDirectories) {
                        base.Enabled = value;
                    }
                }
            }

            private string      m_imageFile;
            private string      m_imageFullPath;
            private bool        m_highlighted = false;
            private readonly FormSelectReportFolder m_outer;

            /// <summary>
            /// Fills the row from the path: a display name (with the extension removed when
            /// HideExtensions is set, so "scan01.bmp" shows as "scan01") and the file's creation
            /// time formatted as text.
            /// </summary>
            public ImageListViewItem(FormSelectReportFolder outer, string ImagePath)
                : base() 
            {
                m_outer = outer;
                _ImageFile = System.IO.Path.GetFileName(ImagePath);
                _ImageFullPath = ImagePath;

                // Uses the creation time, not the last write time, as the row's time stamp.
                string DateString = Misc.Text.TimeAndDate.Format(File.GetCreationTime(ImagePath));

                ListViewSubItem lvsi;

                string name = _ImageFile;
                if (m_outer.m_settings._HideExtensions) {
                    name = Path.GetFileNameWithoutExtension(name);
                }
                // The item text and the first added sub-item both carry the display name; the
                // second added sub-item carries the time stamp, matching the two columns built in
                // ConfigureControls.
                Text = name;
                 
                lvsi = new ListViewSubItem(name);
                SubItems.Add(lvsi);

                lvsi = new ListViewSubItem(DateString);
                SubItems.Add(lvsi);
            }

            private void OnHightlightedChanged() {
                UpdateAppearance();
            }

            /// <summary>
            /// Re-applies the highlight state once the row belongs to a list, since style
            /// inheritance depends on the parent list.
            /// </summary>
            public virtual void NotifyAddedToListView() {
                UpdateAppearance();
            }

            /// <summary>
            /// A highlighted row takes the shared styles and stops inheriting; if it is selected,
            /// its selected style becomes the focused style. An unhighlighted row returns to
            /// inheriting, leaving the assigned styles in place but unused.
            /// </summary>
            public void UpdateAppearance() {
                if (_Highlighted) {
                    m_outer.m_highlightStyles.ApplyTo(this);
                    if (Selected) {
                        SelectedStyle = FocusedStyle;
                    }
                    StyleFromParent = false;
                } else {
                    StyleFromParent = true;
                }
            }

            /// <summary>
            /// Produces text such as "[3] scan01", or "[3] ImageListViewItem(null)" when the text
            /// is null or blank.
            /// </summary>
            public override string ToString() {
                string text = (Text ?? "").Trim();
                if (string.IsNullOrEmpty(text)) {
                    text = "ImageListViewItem(null)";
                }
                string index = Index.ToString();
                return "[" + index + "] " + text;
            }
        }
        /// <summary>
        /// Tree node whose Text and Name hold the displayed folder name and whose _FullPath holds
        /// the path used for file system calls and navigation.
        /// </summary>
        class FolderTreeNode : TreeNode {
            public FolderTreeNode(string DisplayName, string FullPath)
                : base() {
                Name = DisplayName;
                Text = DisplayName;
                _FullPath = FullPath;
            }

            /// <summary>
            /// A device root uses the device path for both the display name and the full path.
            /// </summary>
            public static FolderTreeNode CreateRoot(string DeviceName) {
                return new FolderTreeNode(DeviceName, DeviceName);
            }
            public string _FullPath {
                get {
                    return m_fullPath;
                }
                set {
                    m_fullPath = value;
                }
            }

            public override string ToString() {
                return Text.ToString();
            }

            private string m_fullPath;
        }
        /// <summary>
        /// Orders folder nodes by display text, ignoring case; both arguments are cast to
        /// FolderTreeNode, so any other node type makes the cast throw.
        /// </summary>
        class DirectoryNameSortComparer : IComparer {
            public int Compare(object left, object right) {
                FormSelectReportFolder.FolderTreeNode l = (FormSelectReportFolder.FolderTreeNode)left;
                FormSelectReportFolder.FolderTreeNode r = (FormSelectReportFolder.FolderTreeNode)right;

                return string.Compare(l.Text, r.Text, true);
            }
        }
        /// <summary>
        /// Names given to the two file-list columns.
        /// </summary>
        private const string Key_ImageFile = "ImageFile";
        private const string Key_Timestamp = "Timestamp";

        /// <summary>
        /// Creates no controls and leaves m_settings null; every other member assumes the Settings
        /// constructor has run.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FormSelectReportFolder() {
        }

        /// <summary>
        /// Maps positional arguments onto Settings; OnlyFolderSelect true becomes MustSelectFile
        /// false, and the remaining options keep their defaults.
        /// </summary>
        public FormSelectReportFolder(string FormTitle, int LaneIndex, int SensorIndex, FolderType TypeUsed, string CurrentDirectory, bool OnlyFolderSelect, FileSelectionMode AllowFileSelection)
            : this(new Settings() {
                _Title = FormTitle,
                _FolderType = TypeUsed,
                _StartingDirectory = CurrentDirectory,
                _FileSelectionMode = AllowFileSelection,
                _LaneIndex = LaneIndex,
                _MustSelectFile = !OnlyFolderSelect,
                _SensorIndex = SensorIndex,
            })
        {}
        /// <summary>
        /// Order matters: DefineDevices fills AvailableDrives and the combo box, ConfigureControls
        /// may create lvFiles, and SelectPreviousDirectory uses both. An exception is passed to
        /// DefaultExceptionHandler and rethrown only when it returns true; otherwise the form is
        /// left partly set up.
        /// </summary>
        public FormSelectReportFolder(Settings settings) {
            m_settings = new Settings(settings);
            LidorSystems.IntegralUI.Lists.TreeView.License("YOUR-INTEGRALUI-LICENSE-KEY");
            // Read from the caller's object, which holds the same value as the copy just made.
            m_AllowFileSelection = settings._FileSelectionMode;

            try {
                InitializeComponent();

                m_laneIndex     = settings._LaneIndex;
                m_sensorIndex   = settings._SensorIndex;                

                SelectedFiles.Clear();
                SetText(settings._Title);
                // Only remembered here; navigation waits until the devices, the tree styling and
                // the file list exist.
                m_previousDirectory = settings._StartingDirectory;

                DefineDevices();
                ConfigureTreeView();
                ConfigureControls();
                SelectPreviousDirectory(m_previousDirectory);

                new MoveHandle(lblTitle, Color.Red);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }

        /// <summary>
        /// Layout runs here rather than in the constructor so that it measures the controls as they
        /// are when the form is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            DoLayout();
            // The files the caller selected after the constructor (AddSelectedFile) show selected.
            if (lvFiles != null) {
                UpdateFileList();
                CheckPathValidity();
            }
        }


        static void EqualizeControlWidths(params Control[] controls) {
            int maxWidth = 0;
            foreach (Control control in controls) {
                if (control.Width > maxWidth)
                    maxWidth = control.Width;
            }
            foreach (Control control in controls) {
                Size maxSize, minSize;
                maxSize = control.MaximumSize;
                minSize = control.MinimumSize;
                maxSize.Width = minSize.Width = maxWidth;
                control.MinimumSize = minSize;
                control.MaximumSize = maxSize;
            }
        }


        /// <summary>
        /// The minimum width is the form's left and right padding plus the right edge and right
        /// margin of the create button; with zero padding, Left 38, Width 223 and margin 0 that
        /// gives 261, so the designed width of 648 is kept.
        /// </summary>
        void DoLayout() {
            lblTitle.PerformLayoutAsTitleLabel();
            btnCreateDirectory.PerformLayout();

            int minWidth, realWidth;

            minWidth = Padding.Left
                + btnCreateDirectory.Left + btnCreateDirectory.Width + btnCreateDirectory.Margin.Right
                + Padding.Right
                ;

            realWidth = Width;
            if (realWidth < minWidth)
                realWidth = minWidth;

            // The current height is passed unchanged; only the width can grow.
            LayoutHelper.PlaceOnScreen(this, realWidth, Height);
        }

        /// <summary>
        /// Sets both the window caption and the title label to the title, then rebuilds the key
        /// table that ReSetText, GetText and ConfigureControls read.
        /// </summary>
        private void SetText(string title) {
            try {
                Text = lblTitle.Text = title;

                m_text.Clear();
                m_text.Add("@Browse Location",  Str.Browse_Location.FileDirectory);
                m_text.Add("@Create Directory", Str.Create_Directory.Command);
                m_text.Add("@Directory Name",   Str.Directory_Name.FileSystem);
                m_text.Add("@Selected Folder",  Str.Selected_Folder.Dflt);
                m_text.Add("@Image File",       Str.Image_File.Dflt);
                m_text.Add("@Time Stamp",       Str.Time_Stamp.Dflt);
                ReSetText();
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }

        /// <summary>
        /// At construction time SelectedPath is still null, so the path label is emptied until a
        /// folder is chosen.
        /// </summary>
        void ReSetText() {
            try {
                lblDevice.Text = GetText("@Browse Location");
                btnCreateDirectory.Text = GetText("@Create Directory");
                lblSelectedReportFolder.Text = GetText("@Selected Folder");
                lblReportFolder.Text = SelectedPath;
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }

        /// <summary>
        /// Looks up a key from m_text, formatting it with any arguments.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args) {

            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// The export path becomes the first combo item, and assigning _SensorPath creates that
        /// folder if it is missing.
        /// </summary>
        private void DefineDevices() {
            try {
                cmbDeviceSelection.Items.Clear();

                _SensorPath = ProjectFileLocations.BuildDataExportPath();
                cmbDeviceSelection.Items.Add(_SensorPath);

                // Fills the two out lists with drive paths and their display names; the combo box
                // shows the paths.
                WMI.GetAvailableDrives(out AvailableDrives, out DriveDisplayNames, true, true, true);

                foreach (string drive in AvailableDrives) {
                    cmbDeviceSelection.Items.Add(drive);
                }
                // Inserted only after the combo box has been filled, so list index i and combo
                // item i name the same device.
                AvailableDrives.Insert(0, _SensorPath);
                DriveDisplayNames.Insert(0, _SensorPath);

                // ValidateDevice moves the combo selection with the change handler detached, so
                // the loop stops at the first device whose path exists. If none exists, the combo
                // box is left on the last item tried.
                for (int i = 0; i < cmbDeviceSelection.Items.Count; i++) {
                    if (ValidateDevice(i)) {
                        cmbDeviceSelection.SelectedIndex = i;
                        break;
                    }
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }
        /// <summary>
        /// Picks the first device whose path occurs in the starting directory, ignoring case.
        /// Because the export path is checked first, a directory under it chooses index 0 even
        /// though its drive is also listed. For "D:\Reports\Lane1" with "D:\" at index 2, index 2
        /// is chosen. With no match, nothing is selected and SelectedPath stays null.
        /// </summary>
        private void SelectPreviousDirectory(string DirectoryPath) {
            int DeviceIndex = -1;
            int Index = 0;
            string PathLower = DirectoryPath.ToLower();

            foreach (string drive in AvailableDrives) {
                if (PathLower.Contains(drive.ToLower())) {
                    DeviceIndex = Index;
                    break;
                }
                Index++;
            }
            // If the matched device is missing, the first existing device is used instead and
            // navigation starts at its root.
            if (DeviceIndex != -1) {
                if (ValidateDevice(DeviceIndex)) {
                    cmbDeviceSelection.SelectedIndex = DeviceIndex;
                } else {
                    for (int i = 0; i < cmbDeviceSelection.Items.Count; i++) {
                        if (ValidateDevice(i)) {
                            cmbDeviceSelection.SelectedIndex = i;
                            DirectoryPath = cmbDeviceSelection.SelectedItem.ToString();
                            break;
                        }
                    }
                }
                // The handler is called directly so that SelectedPath, SelectedDevice and the tree
                // are set even when the index assignment raised no event.
                Event_cmbDeviceSelection_SelectedIndexChanged(null, new EventArgs());
                NavigateToFolder(DirectoryPath);
            }
        }
        /// <summary>
        /// Styles the folder tree; only appearance is set here.
        /// </summary>
        private void ConfigureTreeView() {
            try {
                tvFolders.ColorStyle.LineColor                  = Color.DarkGray;
                tvFolders.NodeFormatStyle.Font                  = ProjectFonts.SelmerixDefaultFont12;
                tvFolders.ScrollBarStyle.ButtonColor            = ProjectColors.DarkGreenBackColor;
                tvFolders.ScrollBarStyle.ButtonFadeColor        = ProjectColors.DarkGreenBackFadeColor;
                tvFolders.ScrollBarStyle.ButtonFillStyle        = FillStyle.Darker;
                tvFolders.ScrollBarStyle.ArrowColor             = Color.White;
                tvFolders.SelectedNodeStyle.BackColor           = ProjectColors.SelectedBackColor;
                tvFolders.SelectedNodeStyle.BackFadeColor       = ProjectColors.SelectedBackFadeColor;
                tvFolders.SelectedNodeStyle.FillStyle           = FillStyle.Darker;
                tvFolders.FocusedNodeStyle.BackColor            = ProjectColors.SelectedBackColor;
                tvFolders.FocusedNodeStyle.BackFadeColor        = ProjectColors.SelectedBackFadeColor;
                tvFolders.FocusedNodeStyle.FillStyle            = FillStyle.Darker;
                tvFolders.BackColor                             = Color.Transparent;
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }
        /// <summary>
        /// The create button follows AllowCreateFolders. In file-selecting modes a list with name
        /// and time columns is added, and multi-selection is allowed for the multiple and
        /// files-and-folders modes.
        /// </summary>
        private void ConfigureControls() {
            btnCreateDirectory.Visible = m_settings._AllowCreateFolders;
            // Where files are chosen, the selected folder's files are listed below the folders.
            if (m_AllowFileSelection == FileSelectionMode.FSM_OnlyAllowDirectories || m_AllowFileSelection == FileSelectionMode.FSM_NoSelection) {
                return;
            }
            lvFiles = new PListView() {
                Name = "lvFiles",
                Size = new Size(tvFolders.Width, 200),
                Font = ProjectFonts.SelmerixDefaultFont12,
                MultiSelect = m_AllowFileSelection == FileSelectionMode.FSM_SelectMultiple || m_AllowFileSelection == FileSelectionMode.FilesAndFolders,
                HideSelection = false,
            };
            lvFiles.SubItemFormatStyle.Font = lvFiles.Font;
            lvFiles.Columns.Add(new ListViewColumn(GetText("@Image File")) { Name = Key_ImageFile, FormatStyle = { HeaderFont = lvFiles.Font } });
            lvFiles.Columns.Add(new ListViewColumn(GetText("@Time Stamp")) { Name = Key_Timestamp, FormatStyle = { HeaderFont = lvFiles.Font } });
            lvFiles.SelectedIndexChanged += Event_lvFiles_SelectedIndexChanged;
            // The tree shrinks by the list height plus a 6-pixel gap, so 527 becomes 321 for a
            // 200-pixel list, and the list goes into the row below the path label.
            tvFolders.Height -= lvFiles.Height + 6;
            tlFolders.Controls.Add(lvFiles, 0, 4);
        }

        /// <summary>
        /// The selected folder's files (of the filter patterns); the selected files outside it are no longer
        /// selected, those in it show selected.
        /// </summary>
        private void UpdateFileList() {
            // The handler is detached so that restoring selections while filling does not rebuild
            // SelectedFiles halfway through.
            lvFiles.SelectedIndexChanged -= Event_lvFiles_SelectedIndexChanged;
            lvFiles.SuspendUpdate();
            lvFiles.Items.Clear();
            // Keeps only files whose directory equals SelectedPath, ignoring case; "D:\A\x.bmp"
            // survives a change to "d:\a" but not a change to "D:\A\Sub".
            SelectedFiles.RemoveAll(file => !string.Equals(Path.GetDirectoryName(file), SelectedPath, StringComparison.OrdinalIgnoreCase));
            if (Directory.Exists(SelectedPath)) {
                // A null pattern array falls back to all files. Each pattern is listed separately,
                // so a file matching two patterns gets two rows.
                foreach (string pattern in _GenericFilterPatterns ?? new string[] { "*.*" }) {
                    foreach (string file in Directory.GetFiles(SelectedPath, pattern)) {
                        ImageListViewItem item = new ImageListViewItem(this, file);
                        lvFiles.Items.Add(item);
                        // Selection is restored by exact, case-sensitive comparison with the kept
                        // full paths.
                        item.Selected = SelectedFiles.Contains(file);
                    }
                }
            }
            lvFiles.ResumeUpdate();
            AutoSizeColumns(lvFiles);
            // Counts the kept selections, which CheckPathValidity compares with zero when a file
            // must be chosen.
            m_selectedPathImageCount = SelectedFiles.Count;
            lvFiles.SelectedIndexChanged += Event_lvFiles_SelectedIndexChanged;
        }

        /// <summary>
        /// Rebuilds SelectedFiles in list order from the selected rows, then updates the OK state
        /// from the new count.
        /// </summary>
        private void Event_lvFiles_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedFiles.Clear();
            foreach (ImageListViewItem item in lvFiles.Items) {
                if (item.Selected) {
                    SelectedFiles.Add(item._ImageFullPath);
                }
            }
            m_selectedPathImageCount = SelectedFiles.Count;
            CheckPathValidity();
        }
        /// <summary>
        /// Rebuilds the tree from the selected device, not from SelectedPath. Nothing is added
        /// until both a path and a device index within AvailableDrives exist.
        /// </summary>
        private void UpdateFolderTree() {
            try {
                tvFolders.Nodes.Clear();
                if ((null != SelectedPath) && (-1 != SelectedDevice) && (SelectedDevice < AvailableDrives.Count)) {
                    FolderTreeNode RootNode = FolderTreeNode.CreateRoot(AvailableDrives[SelectedDevice]);
                    tvFolders.Nodes.Add(RootNode);
                    // Passing true adds the device's folders and their children, keeping the tree
                    // one level ahead of what is shown.
                    AddFolders(RootNode, AvailableDrives[SelectedDevice], true);
                    tvFolders.SelectedNode = RootNode;
                    RootNode.Expand();
                    // Collapsing and re-expanding the first root, followed by Refresh, redraws the
                    // tree after the bulk change.
                    if (tvFolders.Nodes.Count > 0) {
                        tvFolders.Nodes[0].Collapse();
                        tvFolders.Nodes[0].Expand();
                        tvFolders.Refresh();
                    }
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }
        /// <summary>
        /// Walks the tree along the part of the path below the device, one segment at a time,
        /// starting from the node selected by UpdateFolderTree. With device "D:\Data" and path
        /// "D:\Data\Reports\Lane1", Reports and then Lane1 are expanded and selected, and
        /// SelectedPath ends as Lane1's full path.
        /// </summary>
        private void NavigateToFolder(string DirectoryPath) {
            string GivenPath        = DirectoryPath;

            if(null==cmbDeviceSelection.SelectedItem) {
                return;
            }

            string DevicePath       = cmbDeviceSelection.SelectedItem.ToString();
            string SubDirectoryName = "";
            int PartLength;

            // The device prefix is removed only when the path is longer than the device path, and
            // its text is not compared; a shorter or equal path is split whole.
            PartLength = DevicePath.Length;
            if (GivenPath.Length > PartLength) {
                GivenPath = GivenPath.Remove(0, PartLength);
                while (!string.IsNullOrEmpty(GivenPath) && (GivenPath[0] == '\\' || GivenPath[0] == '/'))
                    GivenPath = GivenPath.Remove(0, 1);
            }

            while (GivenPath.Length > 0) {
                int BackslashIndex = GivenPath.IndexOfAny(new char[] { '\\', '/' });
                if (BackslashIndex > 0) {
                    SubDirectoryName = GivenPath.Substring(0, BackslashIndex);
                } else {
                    SubDirectoryName = GivenPath;
                }
                PartLength = SubDirectoryName.Length;
                // An empty segment, for example between two separators, ends navigation.
                if (PartLength <= 0) {
                    return;
                }
                GivenPath = GivenPath.Remove(0, PartLength);

                while (!string.IsNullOrEmpty(GivenPath) && (GivenPath[0] == '\\' || GivenPath[0] == '/')) {
                    GivenPath = GivenPath.Remove(0, 1);
                }

                // Each segment is looked up under the node chosen for the previous one.
                FolderTreeNode CurrentNode = (tvFolders.SelectedNode) as FolderTreeNode;
                if (null==CurrentNode) {
                    return;
                }
                // Names are compared exactly, including case. A segment with no matching child
                // moves nothing, and the next segment is searched under the same node.
                foreach (FolderTreeNode ChildNode in CurrentNode.Nodes) {
                    if (ChildNode.Text == SubDirectoryName) {
                        ExpandFoldersOneLevel(ChildNode);
                        ChildNode.Expand();
                        tvFolders.SelectedNode = ChildNode;
                        SelectedPath = ChildNode._FullPath;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Case-insensitive substring test, not a prefix test: "D:\Data\Users" contains "d:\". A
        /// null on either side gives false.
        /// </summary>
        private static bool ContainsPath(string CurrentDirectory, string GivenPath) {
            bool Result = false;
            if ((null != CurrentDirectory) && (null != GivenPath)) {
                string CurrentDirectoryLower = CurrentDirectory.ToLower();
                string GivenPathLower = GivenPath.ToLower();
                Result = CurrentDirectoryLower.Contains(GivenPathLower);
            }
            return Result;
        }
        /// <summary>
        /// Hidden and system folders are rejected. Because ContainsPath is a substring test, the
        /// list of reserved names applies at any depth under the selected device, so
        /// "E:\Backup\Windows" is rejected as well. A folder named "users" under the base path is
        /// also rejected. Any exception goes to the handler and yields false unless rethrown.
        /// </summary>
        bool IsDirectoryUsable(string CurrentDirectory) {
            try {
                string Name = System.IO.Path.GetFileName(CurrentDirectory);
                bool Result = true;
                bool IsDriveRoot = false;
                bool IsTopRecoveryPath = false;

                if ((-1 != SelectedDevice) && (SelectedDevice < AvailableDrives.Count)) {
                    IsDriveRoot = ContainsPath(CurrentDirectory, AvailableDrives[SelectedDevice]);
                }
                IsTopRecoveryPath = ContainsPath(CurrentDirectory, ProjectFileLocations.BuildBasePath());

                System.IO.FileAttributes Attributes = System.IO.File.GetAttributes(CurrentDirectory);

                if ((Attributes & System.IO.FileAttributes.Hidden) == System.IO.FileAttributes.Hidden) {
                    Result = false;
                }
                if ((Attributes & System.IO.FileAttributes.System) == System.IO.FileAttributes.System) {
                    Result = false;
                }

                if (IsDriveRoot) {
                    if (Name.ToLower() == "program files") {
                        Result = false;
                    }
                    if (Name.ToLower() == "documents and settings") {
                        Result = false;
                    }
                    if (Name.ToLower() == "windows") {
                        Result = false;
                    }
                    if (Name.ToLower() == "users") {
                        Result = false;
                    }
                    if (Name.ToLower() == "recovery") {
                        Result = false;
                    }
                    if (Name.ToLower() == "system volume information") {
                        Result = false;
                    }
                    if (Name.ToLower() == "recycler") {
                        Result = false;
                    }
                    if (Name.ToLower() == "$recycle.bin") {
                        Result = false;
                    }
                    if (Name.ToLower() == "boot") {
                        Result = false;
                    }
                }
                if (IsTopRecoveryPath && (Name.ToLower() == "users")) {
                    Result = false;
                }
                return Result;
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
            return false;
        }
        /// <summary>
        /// Adds one node for each usable subfolder of FolderPath; with IncludeSubdirectories each
        /// new node also receives its own subfolders, but the recursion passes false, so no more
        /// than two levels are added per call.
        /// </summary>
        private void AddFolders(FolderTreeNode CurrentNode, string FolderPath, bool IncludeSubdirectories) {
            tvFolders.SuspendUpdate();
            try {
                // Paths of 260 characters or more are logged and skipped, leaving the node without
                // children.
                if (FolderPath.Length >= 260) {
                    Trace.WriteLine(String.Format("AddFolders(): Given path is too long: <{0}> with length = {1}", FolderPath, FolderPath.Length));
                    return;
                }

                // Access errors from listing are passed to the handler; nodes added before the
                // error stay in the tree.
                string[] Folders = System.IO.Directory.GetDirectories(FolderPath);
                foreach (string SubDirectory in Folders) {
                    bool IsUsableDir = IsDirectoryUsable(SubDirectory);
                    string Name = System.IO.Path.GetFileName(SubDirectory);
                    if (IsUsableDir) {
                        FolderTreeNode NewNode = new FolderTreeNode(Name, SubDirectory);
                        CurrentNode.Nodes.Add(NewNode);
                        if (IncludeSubdirectories) {
                            AddFolders(NewNode, SubDirectory, false);
                        }
                    }
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
            tvFolders.ResumeUpdate();
        }
        /// <summary>
        /// A node with no children is filled two levels deep; each child with no children then
        /// receives its own folders. A folder without usable subfolders keeps a count of zero and
        /// is rescanned on every expansion.
        /// </summary>
        private void ExpandFoldersOneLevel(FolderTreeNode FTN) {
            try {
                if (FTN.Nodes.Count == 0) {
                    AddFolders(FTN, FTN._FullPath, true);
                }

                foreach (FolderTreeNode ChildNode in FTN.Nodes) {
                    if (ChildNode.Nodes.Count == 0) {
                        AddFolders(ChildNode, ChildNode._FullPath, false);
                    }
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
            // Collapsing and re-expanding the first root redraws the tree after nodes have been
            // added.
            if (tvFolders.Nodes.Count > 0) {
                tvFolders.Nodes[0].Collapse();
                tvFolders.Nodes[0].Expand();
                tvFolders.Refresh();
            }
        }

        /// <summary>
        /// OK is enabled when a path is set and, if a file must be chosen, at least one file is
        /// selected: a path with 0 files disables OK, and a path with 2 files enables it. Without
        /// the file rule, any non-empty path enables OK.
        /// </summary>
        void CheckPathValidity() {
            try
            {
                bool okay = false;
                if (!string.IsNullOrEmpty(SelectedPath))
                {
                    if (_MustSelectFile)
                    {
                        okay = (m_selectedPathImageCount > 0);
                    }
                    else
                    {
                        okay = true;
                    }
                }

                tcbs_ControlButtons.EnableButton(ControlButton.OK, okay);
            }
            catch (Exception exc)
            {
                if (DefaultExceptionHandler.Handle(exc))
                {
                    throw;
                }
                return;
            }
        }

        /// <summary>
        /// Resolves the style a sub-item is drawn with: its own style, else its row's style, else
        /// the list's sub-item style when the row also inherits.
        /// </summary>
        static ControlFormatStyle GetEffectiveStyle(ListViewSubItem lvsi) {
            if (lvsi.StyleFromParent) {
                if (null != lvsi.Parent) {
                    if (lvsi.Parent.StyleFromParent && (null != lvsi.Parent.ListView)) {
                        return lvsi.Parent.ListView.SubItemFormatStyle;
                    }
                    return lvsi.Parent.FormatStyle;
                }
            }
            return lvsi.FormatStyle;
        }
        /// <summary>
        /// Each column is sized to its widest text among the rows and the header, plus 10 pixels,
        /// rounded up; a widest text of 87.3 gives 97.3 and then 98. Each row must have at least as
        /// many sub-items as there are columns.
        /// </summary>
        static void AutoSizeColumns(PListView lv) {
            int columnsCount = lv.Columns.Count;
            float[] columnWidths = new float[columnsCount];

            using (Graphics g = lv.CreateGraphics()) {
                int itemCount = lv.Items.Count;

                for (int ci = 0; ci < columnsCount; ci++) {
                    float width = 0;

                    for (int ii = 0; ii < itemCount; ii++) {
                        ListViewSubItem item = lv.Items[ii].SubItems[ci];
                        Font font = GetEffectiveStyle(item).Font;
                        SizeF s = g.MeasureString(item.Text, font);

                        if (width < s.Width) {
                            width = s.Width;
                        }
                    }


                    {
                        SizeF s = g.MeasureString(lv.Columns[ci].HeaderText, lv.Columns[ci].FormatStyle.HeaderFont);

                        if (width < s.Width) {
                            width = s.Width;
                        }
                    }

                    width += 10; // because of grid

                    columnWidths[ci] = width;
                }
            }

            lv.SuspendUpdate();
            for (int i = 0; i < columnsCount; i++) {
                lv.Columns[i].Width = (int)Math.Ceiling(columnWidths[i]);
            }
            lv.ResumeUpdate();
        }

        private void Event_ListView_ItemAdded(object sender, ObjectEventArgs e) {
            try {
                ListViewItem item = (ListViewItem)e.Object;
                ImageListViewItem il_item = item as ImageListViewItem;
                if (null != il_item) {
                    il_item.NotifyAddedToListView();
                }

            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }

        /// <summary>
        /// Creates the sensor folder, including any missing parents, when it does not exist.
        /// </summary>
        void EnsureSensorPath() {
            if(!Directory.Exists(_SensorPath)) {
            	Directory.CreateDirectory(_SensorPath);
            }
        }

        /// <summary>
        /// Setting DialogResult on a form shown modally closes it; a subclass can override these
        /// hooks to act first.
        /// </summary>
        protected virtual void OnCancel() {
            DialogResult = DialogResult.Cancel;
        }
        protected virtual void OnOK() {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only OK and Cancel are handled; any other button throws IllegalDefaultCase, which
        /// reaches DefaultExceptionHandler through the catch.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e) {
            try {
                switch (e.ButtonClicked) {
                    case ControlButton.Cancel: {
                            OnCancel();
                            break;
                        }
                    case ControlButton.OK: {
                            OnOK();
                            break;
                        }
                    case ControlButton.Help:
                    case ControlButton.Legend:
                    case ControlButton.Apply:
                    case ControlButton.Redo:
                    case ControlButton.World:
                    default:
                        throw new IllegalDefaultCase(e.ButtonClicked);
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }

        /// <summary>
        /// Checks that the name is a valid, unused folder name inside the selected folder. With no
        /// folder node selected, reading _FullPath throws, and Error is returned unless the handler
        /// rethrows.
        /// </summary>
        public ValidationResult ValidateDirectoryName(string name) {
            try {
                FolderTreeNode node = tvFolders.SelectedNode as FolderTreeNode;

                DirectoryNameValidator validator = new DirectoryNameValidator(node._FullPath);

                return validator.ValidateAsUniqueFileName(name);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
            return ValidationResult.Error;
        }
        /// <summary>
        /// Asks for a name, validated live by ValidateDirectoryName, and on OK creates that folder
        /// under the selected node.
        /// </summary>
        private void Event_btnCreateDirectory_Click(object sender, EventArgs e) {
            try {
                string title = GetText("@Directory Name");

                string text = "";
                TextValidator validator = new TextValidator((string name) => {
                    return ValidateDirectoryName(name);
                });

                using (FormEditNameV2 EnterDirectoryName = new FormEditNameV2(title, text, validator)) {
                    DialogResult Result = EnterDirectoryName.ShowDialog(this);
                    if (Result == DialogResult.OK) {
                        string DirectoryName = EnterDirectoryName._Text.Trim();
                        FolderTreeNode CurrentNode = tvFolders.SelectedNode as FolderTreeNode;
                        // Joins with a backslash: "D:\Reports" and "Lane2" give
                        // "D:\Reports\Lane2".
                        string DirectoryPath = CurrentNode._FullPath + @"\"+DirectoryName;
                        if (!Directory.Exists(DirectoryPath)) {
                            bool safeToRewriteRootNode = true;
                            // A permission error is logged and shown to the user and leaves the
                            // tree untouched; other exceptions reach the outer handler.
                            try {
                                Directory.CreateDirectory(DirectoryPath);
                            } catch (UnauthorizedAccessException exc) {
                                safeToRewriteRootNode = false;

                                Log.LogEntryList log = new Log.LogEntryList(Log.LogType.Error);

                                log.add(0, Msg.L("@Creating folder failed: '" + DirectoryPath + "'"));
                                log.add(1, Msg.L("@Message: " + exc.Message));

                                Log.write(log);

                                PMessageBox.Show(
                                    Msg.S(Str.You_don_t_have_permission_to_do_this_.Dflt),
                                    Msg.F_Caps(Str.Error.Dflt),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error
                                    );
                            }
                            if (safeToRewriteRootNode) {
                                FolderTreeNode NewNode = new FolderTreeNode(DirectoryName, DirectoryPath);
                                CurrentNode.Nodes.Add(NewNode);
                                // The new node is added last and then sorted in among its siblings
                                // by case-insensitive name.
                                CurrentNode.Nodes.Sort(new DirectoryNameSortComparer());
                                CurrentNode.CollapseAll();
                                CurrentNode.ExpandAll();
                                if (tvFolders.Nodes.Count > 0) {
                                    tvFolders.Nodes[0].Collapse();
                                    tvFolders.Nodes[0].Expand();
                                    tvFolders.Refresh();
                                }

                                tvFolders.SelectedNode = NewNode;
                                // Selecting the new folder through SelectedPath refreshes the file
                                // list and the OK state.
                                SelectedPath = NewNode._FullPath;
                            }
                        }
                    }
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }
        /// <summary>
        /// Moves the combo box to DeviceIndex with the change handler detached, so no tree rebuild
        /// happens, and reports whether that item's path exists. The combo box is left on that
        /// index, which callers rely on.
        /// </summary>
        bool ValidateDevice(int DeviceIndex) {
            try {
                bool Result = false;
                cmbDeviceSelection.SelectedIndexChanged -= new System.EventHandler(Event_cmbDeviceSelection_SelectedIndexChanged);
                cmbDeviceSelection.SelectedIndex = DeviceIndex;
                string DirectoryPath = cmbDeviceSelection.SelectedItem != null ? cmbDeviceSelection.SelectedItem.ToString() : null;
                if (null == DirectoryPath) {
                    Result = false;
                }
                else {
                    Result = Directory.Exists(DirectoryPath);
                }
                cmbDeviceSelection.SelectedIndexChanged += new System.EventHandler(Event_cmbDeviceSelection_SelectedIndexChanged);
                return Result;
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
            return false;
        }
        private void Event_cmbDeviceSelection_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // Indexes outside AvailableDrives are ignored.
                if ((0 <= cmbDeviceSelection.SelectedIndex) && (cmbDeviceSelection.SelectedIndex < AvailableDrives.Count)) {
                    if (ValidateDevice(cmbDeviceSelection.SelectedIndex))
                    {
                        // SelectedPath is set before SelectedDevice, so the file list and OK state
                        // refresh for the device root first.
                        SelectedPath = cmbDeviceSelection.SelectedItem.ToString();
                        SelectedDevice = cmbDeviceSelection.SelectedIndex;
                    }
                    else
                    {
                        string drive = cmbDeviceSelection.SelectedItem.ToString();

                        PMessageBox.Show(
                            Msg.S(Str.Drive_R0_is_not_ready_If_this_is_a_thumb_drive_then_please_ensure_it_is_properly_plugged_into_the_system_.Dflt, (Literal)drive),
                            Msg.F(Str.Drive_Not_Ready.Dflt),
                            MessageBoxButtons.OK, MessageBoxIcon.Error
                            );
                        // Returns the combo box to the previously accepted device after the
                        // not-ready message.
                        cmbDeviceSelection.SelectedIndex = SelectedDevice;
                    }
                    
                    // Runs in both branches, so a refused device rebuilds the tree for the device
                    // restored above.
                    UpdateFolderTree();
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }
        /// <summary>
        /// A single click adopts the clicked folder only if the current device still exists, as
        /// with a thumb drive that has been removed.
        /// </summary>
        private void Event_tvFolders_Click(object sender, EventArgs e) {
            try {
                FolderTreeNode SelectedNode = tvFolders.SelectedNode as FolderTreeNode;
                if (null == SelectedNode) {
                    return;
                }
                var okay = ValidateDevice(SelectedDevice);
                if (okay) {
                    SelectedPath = SelectedNode._FullPath;
                } else {
                    // Reports the drive root of the device path, such as "E:\" for "E:\Images".
                    string drive = System.IO.Path.GetPathRoot(cmbDeviceSelection.SelectedItem.ToString());
                    PMessageBox.Show(
                        Msg.S(Str.Drive_R0_is_not_ready_If_this_is_a_thumb_drive_then_please_ensure_it_is_properly_plugged_into_the_system_.Dflt, (Literal)drive),
                        Msg.F(Str.Drive_Not_Ready.Dflt),
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                        );
                }
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
        }
        /// <summary>
        /// A double click collapses an expanded node; otherwise it fills the node one level ahead
        /// and expands it while keeping the scroll position.
        /// </summary>
        private void Event_tvFolders_DoubleClick(object sender, EventArgs e) {
            try {
                FolderTreeNode SelectedNode = tvFolders.SelectedNode as FolderTreeNode;
                if (null == SelectedNode) {
                    return;
                }
                if (SelectedNode.IsExpanded) {
                    SelectedNode.Collapse();
                    return;
                }
                // The handlers are detached so that the programmatic collapse and expand below do
                // not re-enter them.
                tvFolders.DoubleClick -= new EventHandler(Event_tvFolders_DoubleClick);
                tvFolders.BeforeExpand -= new ObjectCancelEventHandler(Event_tvFolders_BeforeExpand);
                tvFolders.AfterExpand -= new ObjectEventHandler(Event_tvFolders_AfterExpand);
                System.Drawing.Point ScrollPos = tvFolders.GetScrollPos();
                ExpandFoldersOneLevel(SelectedNode);
                tvFolders.SelectedNode = SelectedNode;
                SelectedNode.Collapse();
                SelectedNode.Expand();
                tvFolders.SetScrollPos(ScrollPos);
                // AfterExpand is reattached before the final Expand, while DoubleClick and
                // BeforeExpand stay detached until after it.
                tvFolders.AfterExpand += new ObjectEventHandler(Event_tvFolders_AfterExpand);
                SelectedNode.Expand();
                tvFolders.DoubleClick += new EventHandler(Event_tvFolders_DoubleClick);
                tvFolders.BeforeExpand += new ObjectCancelEventHandler(Event_tvFolders_BeforeExpand);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
                return;
            }
        }
        /// <summary>
        /// Uses the node being expanded, not the current selection, selects it and fills its next
        /// level before it opens.
        /// </summary>
        private void Event_tvFolders_BeforeExpand(object sender, ObjectCancelEventArgs e) {
            try {
                FolderTreeNode SelectedNode = e.Object as FolderTreeNode;
                if (null == SelectedNode) {
                    return;
                }
                // Detached so that the Expand call inside does not run this handler again.
                tvFolders.BeforeExpand -= new ObjectCancelEventHandler(Event_tvFolders_BeforeExpand);
                tvFolders.SelectedNode = SelectedNode;
                tvFolders.SuspendUpdate();
                ExpandFoldersOneLevel(SelectedNode);
                SelectedNode.Expand();
                tvFolders.SelectedNode = SelectedNode;
                tvFolders.ResumeUpdate();
                tvFolders.BeforeExpand += new ObjectCancelEventHandler(Event_tvFolders_BeforeExpand);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
        }
        /// <summary>
        /// Redraws by collapsing and re-expanding the first root, restoring the selection and the
        /// scroll position afterwards.
        /// </summary>
        private void Event_tvFolders_AfterExpand(object sender, ObjectEventArgs e) {
            try {
                FolderTreeNode SelectedNode = tvFolders.SelectedNode as FolderTreeNode;
                if (null == SelectedNode) {
                    return;
                }
                // Detached because re-expanding the root would raise this event again.
                tvFolders.AfterExpand -= new ObjectEventHandler(Event_tvFolders_AfterExpand);
                tvFolders.SuspendUpdate();
                if (tvFolders.Nodes.Count > 0) {
                    System.Drawing.Point ScrollPos = tvFolders.GetScrollPos();

                    tvFolders.Nodes[0].Collapse();
                    tvFolders.Nodes[0].Expand();
                    tvFolders.SelectedNode = SelectedNode;
                    tvFolders.SetScrollPos(ScrollPos);
                    tvFolders.Invalidate();
                    tvFolders.Refresh();
                }
                tvFolders.ResumeUpdate();
                tvFolders.AfterExpand += new ObjectEventHandler(Event_tvFolders_AfterExpand);
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Moves to the parent of the device path: "D:\Reports\Export" gives "D:\Reports", while a
        /// drive root has no parent and nothing changes. The tree is then rebuilt, still rooted at
        /// the device in AvailableDrives.
        /// </summary>
        private void Event_btnGotoParentFolder_Click(object sender, EventArgs e) {
            try {
                int index = cmbDeviceSelection.SelectedIndex;
                if (index < 0) return;
                string path = (string)cmbDeviceSelection.Items[index];
                if (path == null) return;
                string parent = System.IO.Path.GetDirectoryName(path);
                if (parent == null) return;
                SelectedPath = parent;
                UpdateFolderTree();
            } catch (Exception exc) {
                if (DefaultExceptionHandler.Handle(exc)) {
                    throw;
                }
            }
        }
    }
}
