using PShadowForm = PopupDialogLib.PShadowForm;
using PButton = PopupDialogLib.PCommonControls.PButton;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;
using Misc.Text;
using Misc.UtilityClasses;
using IntellispecResources;
using Trace=Logging.Log;
using Misc.File;
using Misc.Attributes;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Screens;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using Array = System.Array;

namespace PopupDialogLib
{
    public partial class FormBMIDImageSorter:PShadowForm
    {
        public class Settings
        {
            public readonly string BodyMakerPath;
            public bool ConvertOnly;
            public int MaxBodyMakerCount    = 45;
            public Size ImageSize           = new Size (640, 480);
            public string DialogTitle       = Msg.F(Str.Sort_Body_Maker_Images.Title).ToTranslatedString();
            public string MachinePartName   = Msg.F(Term.Body_Maker.Dflt).ToTranslatedString();
            public Dictionary<int, string> LabelByCorrelationIndex = new Dictionary<int, string>();

            public Settings(string bodyMakerPath)
            {
                BodyMakerPath = bodyMakerPath;
            }
        }

        public enum SortDialogMode
        {
            [EnumItemDisplayName(StrID.M_Sort_Images_4143)]
            SDM_SortImages,

            [EnumItemDisplayName(StrID.M_Review_Images_4144)]
            SDM_ReviewImages,
            
            [EnumItemDisplayName(StrID.M_Review_Seeds_4145)]
            SDM_ReviewSeeds
        };
        public enum ExitConditions
        {
            BMID_NoErrors,
            BMID_InvalidPath,
            BMID_NoImages
        };

        private const int MAX_IMAGE_GROUPS          = 46;
        private const int NDX_IG_UNSORTED_GROUP     = 0;
        private const int NDX_IG_FIRST_BODYMAKER    = 1;
        private const int NDX_IG_END_BODYMAKERS     = 46;
        private const int LARGE_IMAGE_SKIP          = 50;
        private const int SMALL_ANGLE_INCREMENT_deg = 1;
        private const int LARGE_ANGLE_INCREMENT_deg = 30;
        private const int AUTO_UPDATE_LARGE_ANGLE_INCREMENT_deg = 5;

        bool is1080p = Screens.WindowSizes.Is1080pMonitor();

        private System.ComponentModel.IContainer components;
        private PTransLabelV2 lblTitle;
        private PictureBox picCurrentBodyMaker;
        private PTransTextButtonV2 btnCreateNewID;
        private PTransTextButtonV2 btnDeleteImage;
        private PTransTextButtonV2 btnAssignAsSeed;
        private PTransTextButtonV2 btnDisableID;
        private PTransTextButtonV2 btnRejectID;
        private PTransTextButtonV2 btnRemoveID;
        private PTransTextButtonV2 btnDeleteAll;

        private PopupDialogLib.PCommonControls.PButton btnLeft;
        private PopupDialogLib.PCommonControls.PButton btnRight;
        private PTransLabelV2 lblCurrentImage;

        private readonly ucBMIDGroupButton[] _IDButtons = new ucBMIDGroupButton[45];

        int m_currentRotateAngle_deg = 0;
        Bitmap m_unrotatedSeedBitmap = null;

        private PTransComboBox cmbSortMode;

        private readonly string _Title;
        private bool m_allowWindowMove;
        private FormBMIDImageSorter.ExitConditions m_exitStatus;
        private FormBMIDImageSorter.SortDialogMode m_sortDialogMode;

        private readonly System.Globalization.CultureInfo _Culture;

        private List<BMID_ImageInformation>[] m_groupImageLists = new List<BMID_ImageInformation>[MAX_IMAGE_GROUPS];

        private PNumericUpDownV2 udNewID;

        private readonly Dictionary<int, string> m_groupDisplayNameByNumericID = new Dictionary<int, string>();
        private readonly HashSet<string> m_deletedLabels = new HashSet<string>();

        private int m_currentImageGroup;
        private int m_currentImageInGroup;
        private readonly int _BodyMakerCount;
        private StrDict m_text = new StrDict ();
        private List<BMID_GroupInformation> m_groupInfos = new List<BMID_GroupInformation>();
        private int m_selectedGroup = -1;
        private int m_lastSelectedGroup = -1;

        
        private string m_BodyMakerPath;
        private bool m_BodyMakerPathValid = true;
        private Size m_BodyMakerImageSize;
        private bool m_MirrorImage = false;
        private readonly int _MaxLabelLength_chars = 15; // arbitrary limit to achieve required number width at specified font

        private PTransTextButtonV2 btnUnsortImage;

        public readonly Dictionary<int, string> _LabelByCorrelationIndex = new Dictionary<int, string>();
        private readonly string _MachinePartName;
        private bool m_ModificationsMade;

        private readonly ToolTips m_toolTips = new ToolTips();

        private ucBMIDGroupButton btnID0;
        private PTransCheckBoxV2 chkMirrorImage;

        private PopupDialogLib.PCommonControls.PButton btnLeftLargeStep;
        private PopupDialogLib.PCommonControls.PButton btnRightLargeStep;
        private PTransTableLayoutPanel tlNavigate;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransTableLayoutPanel tlMain;
        private int m_autoRotateUpdateDelay_ms = 500;
        private int m_autoRotateStep_deg = SMALL_ANGLE_INCREMENT_deg;
        private PTransTableLayoutPanel tlButtons;
        private PTransTableLayoutPanel tlIDs;
        private PTransTextButtonV2 btnChangeLabel;
        private System.Windows.Forms.Timer tmrUpdate;
        private PTransTextButtonV3 btnDisableAll;
        private PTransTextButtonV3 btnEnableAll;

        private readonly Suspender m_suspendSorting;

        private bool m_isAutoRotating;
        private DateTime m_dtAutoRotateMouseDown;
        private int m_autoUpdateCtr;
        private bool disposed;
        
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources      = new ComponentResourceManager(typeof(FormBMIDImageSorter));

            this.lblTitle = new PopupDialogLib.PTransLabelV2();
            this.picCurrentBodyMaker = new System.Windows.Forms.PictureBox();
            this.btnCreateNewID = new PopupDialogLib.PTransTextButtonV2();
            this.btnDeleteImage = new PopupDialogLib.PTransTextButtonV2();
            this.btnAssignAsSeed = new PopupDialogLib.PTransTextButtonV2();
            this.btnDisableID = new PopupDialogLib.PTransTextButtonV2();
            this.btnRejectID = new PopupDialogLib.PTransTextButtonV2();
            this.btnRemoveID = new PopupDialogLib.PTransTextButtonV2();
            this.btnDeleteAll = new PopupDialogLib.PTransTextButtonV2();
            this.btnLeft = new PopupDialogLib.PCommonControls.PButton();
            this.btnRight = new PopupDialogLib.PCommonControls.PButton();
            this.lblCurrentImage = new PopupDialogLib.PTransLabelV2();
            this.cmbSortMode = new PopupDialogLib.PTransComboBox();
            this.udNewID = new PopupDialogLib.PNumericUpDownV2();
            this.btnUnsortImage = new PopupDialogLib.PTransTextButtonV2();
            this.btnID0 = new ucBMIDGroupButton();
            this.chkMirrorImage = new PopupDialogLib.PTransCheckBoxV2();
            this.btnLeftLargeStep   = new PButton();
            this.btnRightLargeStep  = new PButton();
            this.tlNavigate = new PTransTableLayoutPanel();
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.tlMain = new PTransTableLayoutPanel();
            this.tlButtons = new PTransTableLayoutPanel();
            this.btnChangeLabel = new PTransTextButtonV2();
            this.btnDisableAll = new PTransTextButtonV3();
            this.btnEnableAll = new PTransTextButtonV3();
            this.tlIDs = new PTransTableLayoutPanel();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentBodyMaker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateNewID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAssignAsSeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisableID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejectID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNewID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnsortImage)).BeginInit();
            this.tlNavigate.SuspendLayout();
            this.tlMain.SuspendLayout();
            this.tlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisableAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnableAll)).BeginInit();
            this.tlIDs.SuspendLayout();

			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblTitle.Font = new Font("Arial Unicode MS", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = Color.Black;
			this.lblTitle.Location = new Point(12, 21);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(1358, 40);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// picCurrentBodyMaker
			// 
            this.picCurrentBodyMaker.Location = new Point(3, 3);
            this.picCurrentBodyMaker.MaximumSize = new Size(1200, 1200);
            this.picCurrentBodyMaker.MinimumSize = new Size(256, 256);
			this.picCurrentBodyMaker.Name = "picCurrentBodyMaker";
			this.picCurrentBodyMaker.Size = new Size(640, 480);
			this.picCurrentBodyMaker.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picCurrentBodyMaker.TabIndex = 31;
			this.picCurrentBodyMaker.TabStop = false;
			// 
			// btnCreateNewID
			// 
			this.btnCreateNewID._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnCreateNewID._UnpressedText = "btnCreateNewID";
			this.btnCreateNewID.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnCreateNewID.AutoSize = true;
			this.btnCreateNewID.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnCreateNewID.Location = new Point(0, 47);
			this.btnCreateNewID.Margin = new Padding(0, 7, 0, 0);
			this.btnCreateNewID.MaximumSize = new Size(350, 44);
			this.btnCreateNewID.MinimumSize = new Size(0, 44);
			this.btnCreateNewID.Name = "btnCreateNewID";
			this.btnCreateNewID.Padding = new Padding(14, 2, 14, 2);
			this.btnCreateNewID.Size = new Size(198, 44);
			this.btnCreateNewID.TabIndex = 32;
			this.btnCreateNewID.Click += new EventHandler (this.Event_btnCreateNewID_Click);
			// 
			// btnDeleteImage
			// 
			this.btnDeleteImage._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnDeleteImage._UnpressedText = "btnDeleteImage";
			this.btnDeleteImage.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnDeleteImage.AutoSize = true;
			this.btnDeleteImage.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnDeleteImage.Location = new Point(0, 309);
			this.btnDeleteImage.Margin = new Padding(0, 7, 0, 0);
			this.btnDeleteImage.MaximumSize = new Size(350, 44);
			this.btnDeleteImage.MinimumSize = new Size(0, 44);
			this.btnDeleteImage.Name = "btnDeleteImage";
			this.btnDeleteImage.Padding = new Padding(14, 2, 14, 2);
			this.btnDeleteImage.Size = new Size(193, 44);
			this.btnDeleteImage.TabIndex = 34;
			this.btnDeleteImage.Click += new EventHandler (this.Event_btnDeleteImage_Click);
			// 
			// btnAssignAsSeed
			// 
			this.btnAssignAsSeed._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnAssignAsSeed._UnpressedText = "btnAssignAsSeed";
			this.btnAssignAsSeed.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnAssignAsSeed.AutoSize = true;
			this.btnAssignAsSeed.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnAssignAsSeed.Location = new Point(0, 360);
			this.btnAssignAsSeed.Margin = new Padding(0, 7, 0, 0);
			this.btnAssignAsSeed.MaximumSize = new Size(350, 44);
			this.btnAssignAsSeed.MinimumSize = new Size(0, 44);
			this.btnAssignAsSeed.Name = "btnAssignAsSeed";
			this.btnAssignAsSeed.Padding = new Padding(14, 2, 14, 2);
			this.btnAssignAsSeed.Size = new Size(211, 44);
			this.btnAssignAsSeed.TabIndex = 35;
			this.btnAssignAsSeed.Click += new EventHandler (this.Event_btnAssignAsSeed_Click);
			// 
			// btnDisableID
			// 
			this.btnDisableID._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnDisableID._UnpressedText = "btnDisableID";
			this.btnDisableID.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnDisableID.AutoSize = true;
			this.btnDisableID.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnDisableID.Location = new Point(0, 151);
			this.btnDisableID.Margin = new Padding(0, 7, 0, 0);
			this.btnDisableID.MaximumSize = new Size(350, 44);
			this.btnDisableID.MinimumSize = new Size(0, 44);
			this.btnDisableID.Name = "btnDisableID";
			this.btnDisableID.Padding = new Padding(14, 2, 14, 2);
			this.btnDisableID.Size = new Size(162, 44);
			this.btnDisableID.TabIndex = 37;
			this.btnDisableID.Click += new EventHandler (this.Event_btnDisableID_Click);
			// 
			// btnRejectID
			// 
			this.btnRejectID._Behavior = ButtonBehavior.PressAndUnpress;
			this.btnRejectID._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnRejectID._UnpressedText = "btnRejectID";
			this.btnRejectID.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnRejectID.AutoSize = true;
			this.btnRejectID.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnRejectID.Location = new Point(0, 204);
			this.btnRejectID.Margin = new Padding(0, 7, 0, 0);
			this.btnRejectID.MaximumSize = new Size(350, 44);
			this.btnRejectID.MinimumSize = new Size(0, 44);
			this.btnRejectID.Name = "btnRejectID";
			this.btnRejectID.Padding = new Padding(14, 2, 14, 2);
			this.btnRejectID.Size = new Size(150, 44);
			this.btnRejectID.TabIndex = 37;
			this.btnRejectID.Click += new EventHandler (this.Event_btnRejectID_Click);
			// 
			// btnRemoveID
			// 
			this.btnRemoveID._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnRemoveID._UnpressedText = "btnRemoveID";
			this.btnRemoveID.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnRemoveID.AutoSize = true;
			this.btnRemoveID.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnRemoveID.Location = new Point(0, 258);
			this.btnRemoveID.Margin = new Padding(0, 10, 0, 0);
			this.btnRemoveID.MaximumSize = new Size(350, 44);
			this.btnRemoveID.MinimumSize = new Size(0, 44);
			this.btnRemoveID.Name = "btnRemoveID";
			this.btnRemoveID.Padding = new Padding(14, 2, 14, 2);
			this.btnRemoveID.Size = new Size(169, 44);
			this.btnRemoveID.TabIndex = 38;
			this.btnRemoveID.Click += new EventHandler (this.Event_btnRemoveID_Click);
			// 
			// btnDeleteAll
			// 
			this.btnDeleteAll._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnDeleteAll._UnpressedText = "btnDeleteAll";
			this.btnDeleteAll.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnDeleteAll.AutoSize = true;
			this.btnDeleteAll.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnDeleteAll.Location = new Point(0, 411);
			this.btnDeleteAll.Margin = new Padding(0, 7, 0, 0);
			this.btnDeleteAll.MaximumSize = new Size(350, 44);
			this.btnDeleteAll.MinimumSize = new Size(0, 44);
			this.btnDeleteAll.Name = "btnDeleteAll";
			this.btnDeleteAll.Padding = new Padding(14, 2, 14, 2);
			this.btnDeleteAll.Size = new Size(154, 44);
			this.btnDeleteAll.TabIndex = 39;
			this.btnDeleteAll.Click += new EventHandler (this.Event_btnDeleteAll_Click);
			// 
			// btnLeft
			// 
			this.btnLeft._BackgroundImage_Disabled  = PoolIcon.IDR_NAVIGATE_LEFT_DISABLED;
			this.btnLeft._BackgroundImage_Pressed   = PoolIcon.IDR_NAVIGATE_LEFT_PRESSED;
			this.btnLeft._BackgroundImage_Unpressed = PoolIcon.IDR_NAVIGATE_LEFT_UNPRESSED;
			this.btnLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLeft.BackgroundImage")));
			this.btnLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnLeft.Location = new Point(73, 3);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new Size(64, 54);
			this.btnLeft.TabIndex = 52;
			this.btnLeft.Click += new EventHandler (this.Event_btnLeft_Click);
			this.btnLeft.MouseDown += new MouseEventHandler (this.Event_btnLeft_MouseDown);
			this.btnLeft.MouseUp += new MouseEventHandler (this.Event_btnLeft_MouseUp);
			// 
			// btnRight
			// 
			this.btnRight._BackgroundImage_Disabled	= PoolIcon.IDR_NAVIGATE_RIGHT_DISABLED;
			this.btnRight._BackgroundImage_Pressed	= PoolIcon.IDR_NAVIGATE_RIGHT_PRESSED;
			this.btnRight._BackgroundImage_Unpressed= PoolIcon.IDR_NAVIGATE_RIGHT_UNPRESSED;
			this.btnRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRight.BackgroundImage")));
			this.btnRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRight.Location = new Point(503, 3);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new Size(64, 54);
			this.btnRight.TabIndex = 51;
			this.btnRight.Click += new EventHandler (this.Event_btnRight_Click);
			this.btnRight.MouseDown += new MouseEventHandler (this.Event_btnRight_MouseDown);
			this.btnRight.MouseUp += new MouseEventHandler (this.Event_btnRight_MouseUp);
			// 
			// lblCurrentImage
			// 
			this.lblCurrentImage._AutoAdjustFontSize = true;
			this.lblCurrentImage._LineSkip_em = 0.1f;
			this.lblCurrentImage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblCurrentImage.Font = new Font("Arial Unicode MS", 14.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblCurrentImage.Location = new System.Drawing.Point(140, 5);
			this.lblCurrentImage.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.lblCurrentImage.MaximumSize = new System.Drawing.Size(500, 50);
			this.lblCurrentImage.Name = "lblCurrentImage";
			this.lblCurrentImage.Size = new System.Drawing.Size(360, 50);
			this.lblCurrentImage.TabIndex = 53;
			this.lblCurrentImage.TabStop = false;
			this.lblCurrentImage.Text = "lblCurrentImage";
			this.lblCurrentImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbSortMode
			// 
			this.cmbSortMode._AutoSizeMode    = ComboBoxSizeMode.AllItems;
			this.cmbSortMode._BackgroundMode  = BackgroundMode.UseParentImage;
			this.cmbSortMode._ShowText        = ShowMode.DesignerOnly;
			this.cmbSortMode.Anchor           = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.cmbSortMode.BackgroundImage  = ((System.Drawing.Image)(resources.GetObject("cmbSortMode.BackgroundImage")));
			this.cmbSortMode.Font             = new System.Drawing.Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.cmbSortMode.Location         = new System.Drawing.Point(261, 51);
			this.cmbSortMode.Margin           = new Padding(0);
			this.cmbSortMode.MaximumSize      = new System.Drawing.Size(350, 100);
			this.cmbSortMode.MinimumSize      = new System.Drawing.Size(200, 0);
			this.cmbSortMode.Name             = "cmbSortMode";
			this.cmbSortMode.Padding          = new Padding(0, 0, 42, 0);
			this.cmbSortMode.SelectedIndex    = -1;
			this.cmbSortMode.SelectedItem     = null;
			this.cmbSortMode.Size             = new System.Drawing.Size(204, 40);
			this.cmbSortMode.TabIndex         = 54;
			this.cmbSortMode.Text             = "cmbSortMode";
			this.cmbSortMode.SelectedIndexChanged += new EventHandler (this.Event_cmbSortMode_SelectedIndexChanged);
			//
			// udNewID
			// 
			this.udNewID._AllowKeypad = true;
			this.udNewID._BoundaryBehavior = AutoIncrementBoundaryBehavior.WrapAround;
			this.udNewID._DesignShowValidatedNumberEntry = false;
			this.udNewID._FastStep     = new System.Decimal(new int[] { 1, 0, 0, 0 });
			this.udNewID._NumberOfDecimals = 0u;
			this.udNewID._NumberStyle  = BasicNumberStyle.UnsignedInteger;
			this.udNewID._SlowStep     = new System.Decimal(new int[] { 1, 0, 0, 0 });
			this.udNewID.Anchor        = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.udNewID.AutoSizeMode  = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.udNewID.Cursor        = System.Windows.Forms.Cursors.Hand;
			this.udNewID.Font          = new System.Drawing.Font ("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
			this.udNewID.Location      = new System.Drawing.Point (156, 0);
			this.udNewID.Margin        = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.udNewID.MaxValue      = new decimal(new int[] {512, 0, 0, 0});
			this.udNewID.MinValue      = new decimal(new int[] {1, 0, 0, 0});
			this.udNewID.Name          = "udNewID";
			this.udNewID.ScaleMapping  = null;
			this.udNewID.Size          = new System.Drawing.Size(55, 36);
			this.udNewID.TabIndex      = 55;
			this.udNewID.Value         = new decimal(new int[] {55, 0, 0, 0});
			this.udNewID.ValueChanged += new EventHandler (this.Event_udNewID_ValueChanged);
			// 
			// btnUnsortImage
			// 
			this.btnUnsortImage._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnUnsortImage._UnpressedText = "btnUnsortImage";
			this.btnUnsortImage.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnUnsortImage.AutoSize = true;
			this.btnUnsortImage.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnUnsortImage.Location = new Point(261, 309);
			this.btnUnsortImage.Margin = new Padding(0, 7, 0, 0);
			this.btnUnsortImage.MaximumSize = new Size(350, 44);
			this.btnUnsortImage.MinimumSize = new Size(0, 44);
			this.btnUnsortImage.Name = "btnUnsortImage";
			this.btnUnsortImage.Padding = new Padding(14, 2, 14, 2);
			this.btnUnsortImage.Size = new Size(194, 44);
			this.btnUnsortImage.TabIndex = 57;
			this.btnUnsortImage.Click += new EventHandler (this.Event_btnUnsortImage_Click);
			// 
			// btnID0
			// 
			this.btnID0._Behavior = ButtonBehavior.Press;
			this.btnID0._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnID0._InteractiveDisabled = false;
			this.btnID0._IsPressed           = false;
			this.btnID0.AutoSize        = true;
			this.btnID0.AutoSizeMode    = AutoSizeMode.GrowAndShrink;
			this.btnID0.Font            = new Font("Arial Unicode MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnID0.Location        = new Point(0, 0);
			this.btnID0.Margin          = new Padding(0);
			this.btnID0.MinimumSize     = new Size(0, 44);
			this.btnID0.Name            = "btnID0";
			this.btnID0.Size            = new Size(80, 110);
			this.btnID0.TabIndex        = 59;
			// 
			// chkMirrorImage
			// 
			this.chkMirrorImage._AutoAdjustFontSize = false;
			this.chkMirrorImage._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.tlButtons.SetColumnSpan (this.chkMirrorImage, 3);
			this.chkMirrorImage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.chkMirrorImage.Location = new System.Drawing.Point(0, 462);
			this.chkMirrorImage.Margin = new Padding(0, 7, 0, 1);
			this.chkMirrorImage.Name = "chkMirrorImage";
			this.chkMirrorImage.Padding = new Padding(0, 1, 1, 1);
			this.chkMirrorImage.Size = new Size(177, 43);
			this.chkMirrorImage.TabIndex = 61;
			this.chkMirrorImage.Text = "chkMirrorImage";
			this.chkMirrorImage.CheckedChanged += new System.EventHandler (this.Event_chkMirrorImage_CheckedChanged);
			// 
			// btnLeftLargeStep
			// 
			this.btnLeftLargeStep._BackgroundImage_Disabled  = PoolIcon.IDR_NAVIGATE_LEFT_LARGE_STEP_DISABLED;
			this.btnLeftLargeStep._BackgroundImage_Pressed   = PoolIcon.IDR_NAVIGATE_LEFT_LARGE_STEP_PRESSED;
			this.btnLeftLargeStep._BackgroundImage_Unpressed = PoolIcon.IDR_NAVIGATE_LEFT_LARGE_STEP_UNPRESSED;
			this.btnLeftLargeStep.BackgroundImage            = ((System.Drawing.Image)(resources.GetObject("btnLeftLargeStep.BackgroundImage")));
			this.btnLeftLargeStep.Cursor                     = System.Windows.Forms.Cursors.Hand;
			this.btnLeftLargeStep.Location                   = new Point(3, 3);
			this.btnLeftLargeStep.Name                       = "btnLeftLargeStep";
			this.btnLeftLargeStep.Size                       = new Size(64, 54);
			this.btnLeftLargeStep.TabIndex                   = 53;
			this.btnLeftLargeStep.Click += new EventHandler (this.Event_btnLeftLargeStep_Click);
			// 
			// btnRightLargeStep
			// 
			this.btnRightLargeStep._BackgroundImage_Disabled  = PoolIcon.IDR_NAVIGATE_RIGHT_LARGE_STEP_DISABLED;
			this.btnRightLargeStep._BackgroundImage_Pressed   = PoolIcon.IDR_NAVIGATE_RIGHT_LARGE_STEP_PRESSED;
			this.btnRightLargeStep._BackgroundImage_Unpressed = PoolIcon.IDR_NAVIGATE_RIGHT_LARGE_STEP_UNPRESSED;
			this.btnRightLargeStep.BackgroundImage            = ((System.Drawing.Image)(resources.GetObject("btnRightLargeStep.BackgroundImage")));
			this.btnRightLargeStep.Cursor                     = System.Windows.Forms.Cursors.Hand;
			this.btnRightLargeStep.Location                   = new Point(573, 3);
			this.btnRightLargeStep.Name                       = "btnRightLargeStep";
			this.btnRightLargeStep.Size                       = new Size(64, 54);
			this.btnRightLargeStep.TabIndex                   = 62;
			this.btnRightLargeStep.Click += new EventHandler (this.Event_btnRightLargeStep_Click);
			// 
			// tlNavigate
			// 
			this.tlNavigate.Anchor               = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tlNavigate.AutoSizeMode         = AutoSizeMode.GrowAndShrink;
			this.tlNavigate.ColumnCount          = 5;
			this.tlNavigate.ColumnStyles.Add     (new System.Windows.Forms.ColumnStyle());
			this.tlNavigate.ColumnStyles.Add     (new System.Windows.Forms.ColumnStyle());
			this.tlNavigate.ColumnStyles.Add     (new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100F));
			this.tlNavigate.ColumnStyles.Add     (new System.Windows.Forms.ColumnStyle());
			this.tlNavigate.ColumnStyles.Add     (new System.Windows.Forms.ColumnStyle());
			this.tlNavigate.Controls.Add         (this.btnLeftLargeStep, 0, 0);
			this.tlNavigate.Controls.Add         (this.btnRightLargeStep, 4, 0);
			this.tlNavigate.Controls.Add         (this.btnLeft, 1, 0);
			this.tlNavigate.Controls.Add         (this.btnRight, 3, 0);
			this.tlNavigate.Controls.Add         (this.lblCurrentImage, 2, 0);
			this.tlNavigate.Location             = new Point(3, 489);
			this.tlNavigate.Name                 = "tlNavigate";
			this.tlNavigate.RowCount             = 1;
			this.tlNavigate.RowStyles.Add        (new System.Windows.Forms.RowStyle());
			this.tlNavigate.Size                 = new Size(640, 61);
			this.tlNavigate.TabIndex             = 63;
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap                = 10;
			this.ucControlButtons._ButtonSize               = 85;
			this.ucControlButtons._EnableButtons            = ControlButtons.OKCancelUndoRedoHelpWorld;
			this.ucControlButtons._ShowButtons              = ControlButtons.OK;
			this.ucControlButtons.Anchor                    = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize                  = true;
			this.ucControlButtons.AutoSizeMode              = AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor                 = Color.Transparent;
			this.ucControlButtons.Location                  = new Point(1276, 773);
			this.ucControlButtons.Margin                    = new System.Windows.Forms.Padding(50, 40, 12, 12);
			this.ucControlButtons.Name                      = "ucControlButtons";
			this.ucControlButtons.Size                      = new Size(94, 88);
			this.ucControlButtons.TabIndex                  = 64;
            this.ucControlButtons.ButtonClicked += new EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// tlMain
			// 
			this.tlMain.AutoSize           = true;
			this.tlMain.AutoSizeMode       = AutoSizeMode.GrowAndShrink;
			this.tlMain.ColumnCount        = 2;
			this.tlMain.ColumnStyles.Add   (new System.Windows.Forms.ColumnStyle());
			this.tlMain.ColumnStyles.Add   (new System.Windows.Forms.ColumnStyle());
			this.tlMain.Controls.Add       (this.tlButtons, 1, 0);
			this.tlMain.Controls.Add       (this.tlNavigate, 0, 1);
			this.tlMain.Controls.Add       (this.picCurrentBodyMaker, 0, 0);
			this.tlMain.Controls.Add       (this.tlIDs, 0, 2);
			this.tlMain.Location           = new Point(33, 67);
			this.tlMain.Margin             = new System.Windows.Forms.Padding(33, 3, 36, 36);
			this.tlMain.Name               = "tlMain";
			this.tlMain.RowCount           = 3;
			this.tlMain.RowStyles.Add      (new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add      (new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add      (new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add      (new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlMain.Size               = new Size(1134, 671);
			this.tlMain.TabIndex           = 65;
			// 
			// tlButtons
			// 
			this.tlButtons.AutoSize                  = true;
			this.tlButtons.AutoSizeMode              = AutoSizeMode.GrowAndShrink;
			this.tlButtons.ColumnCount               = 3;
			this.tlButtons.ColumnStyles.Add          (new System.Windows.Forms.ColumnStyle());
			this.tlButtons.ColumnStyles.Add          (new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tlButtons.ColumnStyles.Add          (new System.Windows.Forms.ColumnStyle());
			this.tlButtons.Controls.Add              (this.udNewID, 0, 0);
			this.tlButtons.Controls.Add              (this.btnCreateNewID, 0, 1);
			this.tlButtons.Controls.Add              (this.cmbSortMode, 2, 1);
			this.tlButtons.Controls.Add              (this.btnChangeLabel, 0, 2);
			this.tlButtons.Controls.Add              (this.btnDisableID, 0, 3);
			this.tlButtons.Controls.Add              (this.btnRejectID, 0, 4);
			this.tlButtons.Controls.Add              (this.btnRemoveID, 0, 5);
			this.tlButtons.Controls.Add              (this.btnDeleteImage, 0, 8);
			this.tlButtons.Controls.Add              (this.btnUnsortImage, 2, 8);
			this.tlButtons.Controls.Add              (this.btnAssignAsSeed, 0, 9);
			this.tlButtons.Controls.Add              (this.btnDeleteAll, 0, 10);
			this.tlButtons.Controls.Add              (this.chkMirrorImage, 0, 11);
			this.tlButtons.Controls.Add              (this.btnDisableAll, 2, 3);
			this.tlButtons.Controls.Add              (this.btnEnableAll, 2, 4);
			this.tlButtons.Location                  = new Point(666, 3);
			this.tlButtons.Margin                    = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.tlButtons.Name                      = "tlButtons";
			this.tlButtons.RowCount                  = 12;
			this.tlMain.SetRowSpan                   (this.tlButtons, 2);
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.RowStyles.Add             (new System.Windows.Forms.RowStyle());
			this.tlButtons.Size                      = new Size(465, 506);
			this.tlButtons.TabIndex                  = 67;
			// 
			// btnChangeLabel
			// 
			this.btnChangeLabel._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			this.btnChangeLabel._UnpressedText = "btnChangeLabel";
			this.btnChangeLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnChangeLabel.AutoSize = true;
			this.btnChangeLabel.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnChangeLabel.Location = new Point(0, 98);
			this.btnChangeLabel.Margin = new Padding(0, 7, 0, 0);
			this.btnChangeLabel.MaximumSize = new Size(350, 44);
			this.btnChangeLabel.MinimumSize = new Size(0, 44);
			this.btnChangeLabel.Name = "btnChangeLabel";
			this.btnChangeLabel.Padding = new Padding(14, 2, 14, 2);
			this.btnChangeLabel.Size = new Size(198, 44);
			this.btnChangeLabel.TabIndex = 66;
			this.btnChangeLabel.Click += new EventHandler (this.Event_btnChangeLabel_Click);
			// 
			// btnDisableAll
			// 
			this.btnDisableAll._UnpressedText = "btnDisableAll";
            this.btnDisableAll.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnDisableAll.Location = new Point(264, 145);
			this.btnDisableAll.Name = "btnDisableAll";
			this.btnDisableAll.Padding = new Padding(10, 10, 10, 10);
			this.btnDisableAll.Size = new Size(193, 47);
			this.btnDisableAll.TabIndex = 67;
			this.btnDisableAll.Click += new System.EventHandler (this.btnDisableAll_Click);
			// 
			// btnEnableAll
			// 
			this.btnEnableAll._UnpressedText = "btnEnableAll";
            this.btnEnableAll.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnEnableAll.Location = new Point(264, 198);
			this.btnEnableAll.Name = "btnEnableAll";
			this.btnEnableAll.Padding = new Padding(10, 10, 10, 10);
			this.btnEnableAll.Size = new Size(193, 47);
			this.btnEnableAll.TabIndex = 68;
			this.btnEnableAll.Click += new System.EventHandler (this.btnEnableAll_Click);
			// 
			// tlIDs
			// 
			this.tlIDs.AutoSize           = true;
			this.tlIDs.AutoSizeMode       = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlIDs.ColumnCount        = 1;
			this.tlMain.SetColumnSpan     (this.tlIDs, 2);
			this.tlIDs.ColumnStyles.Add   (new System.Windows.Forms.ColumnStyle());
			this.tlIDs.Controls.Add       (this.btnID0, 0, 0);
			this.tlIDs.GrowStyle          = TableLayoutPanelGrowStyle.FixedSize;
			this.tlIDs.Location           = new System.Drawing.Point(3, 558);
			this.tlIDs.Margin             = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.tlIDs.Name               = "tlIDs";
			this.tlIDs.RowCount           = 1;
			this.tlIDs.RowStyles.Add      (new System.Windows.Forms.RowStyle());
			this.tlIDs.Size               = new Size(80, 110);
			this.tlIDs.TabIndex           = 66;
			// 
			// tmrUpdate
			// 
			this.tmrUpdate.Tick += new EventHandler (this.Event_tmrUpdate_Tick);
			// 
			// FormBMIDImageSorter
			// 
			this.ClientSize = new System.Drawing.Size (1382, 871);
			this.Controls.Add (this.ucControlButtons);
			this.Controls.Add (this.tlMain);
			this.Controls.Add (this.lblTitle);
			this.Font = new System.Drawing.Font ("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormBMIDImageSorter";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "FormBMIDImageSorter";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentBodyMaker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateNewID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAssignAsSeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisableID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRejectID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNewID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnsortImage)).EndInit();
            this.tlNavigate.ResumeLayout(false);
            this.tlMain.ResumeLayout (false);
            this.tlMain.PerformLayout ();
            this.tlButtons.ResumeLayout (false);
            this.tlButtons.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDisableAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnableAll)).EndInit();
            this.tlIDs.ResumeLayout(false);
            this.tlIDs.PerformLayout ();

			this.ResumeLayout (false);
			this.PerformLayout ();
        }

        public bool _AllowWindowMove
        {
            get
            {
                return m_allowWindowMove;
            }
            set
            {
                m_allowWindowMove = value;
            }
        }

        public FormBMIDImageSorter.ExitConditions _ExitStatus
        {
            get
            {
                return m_exitStatus;
            }
            set
            {
                m_exitStatus = value;
            }
        }

        public FormBMIDImageSorter.SortDialogMode _SortDialogMode
        {
            get
            {
                return m_sortDialogMode;
            }
            set
            {
                m_sortDialogMode = value;
            }
        }

        public string _BodyMakerPath
        {
            get
            {
                return m_BodyMakerPath;
            }
            set
            {
                m_BodyMakerPath = value;
            }
        }

        public Size _BodyMakerImageSize
        {
            get
            {
                return m_BodyMakerImageSize;
            }
            set
            {
                m_BodyMakerImageSize = value;
            }
        }

        public bool _MirrorImage
        {
            get
            {
                return m_MirrorImage;
            }
            set
            {
                m_MirrorImage = value;
                chkMirrorImage.Checked = m_MirrorImage;
            }
        }

        public bool _LoadOK
        {
            get;
            private set;
        }

        public bool _ModificationsMade
        {
            get
            {
                return m_ModificationsMade;
            }
            set
            {
                m_ModificationsMade = value;
            }
        }

        private void SuspendSorting()
        {
            m_suspendSorting.Suspend();
        }

        private void ResumeSorting()
        {
            m_suspendSorting.Resume();
        }

        private int GetVisibleIDRowCount()
        {
            int count = 0;
            for (int ndxRow = 0; ndxRow < tlIDs.RowCount; ndxRow++)
            {
                for (int ndxCol = 0; ndxCol < tlIDs.ColumnCount; ndxCol++)
                {
                    Control ctrl = tlIDs.GetControlFromPosition(ndxCol, ndxRow);
                    if (ctrl != null)
                    {
                        if (ctrl.Visible)
                        {
                            count++;
                            break;
                        }
                    }
                }
            }
            return count;
        }

        protected override void OnLoad (EventArgs e)
        {
            base.OnLoad(e);

            DoLayout();
        }

        private void DoLayout()
        {
            tlMain.SuspendLayout();

            // resume all controls
            foreach (Control ctrl in ControlHelper.GetAllControls(this))
            {
                ICanCreateSuspended suspendableCtrl = ctrl as ICanCreateSuspended;
                if (suspendableCtrl != null)
                {
                    if (suspendableCtrl._CreateSuspended == SuspendedCreationMode.ExplicitResume)
                    {
                        // check we don't have a suspended parent
                        bool hasSuspendedParent = false;
                        Control parent = ctrl.Parent;
                        while (!object.ReferenceEquals(this, parent))
                        {
                            ICanCreateSuspended suspendableParent = parent as ICanCreateSuspended;
                            if (suspendableParent != null)
                            {
                                if (suspendableParent._CreateSuspended == SuspendedCreationMode.ExplicitResume)
                                {
                                    hasSuspendedParent = true;
                                    break;
                                }
                            }

                            parent = parent.Parent;
                        }

                        if (!hasSuspendedParent)
                        {
                            if (suspendableCtrl._CreateSuspended_EndUpdatePending)
                            {
                                suspendableCtrl.EndUpdate();
                            }
                        }
                    }
                }
            }

            // make all equal sizes
            {
                Size szBtnMax = new Size (0, 0);
                {
                    List<PTransTextButtonV2> btns = new List<PTransTextButtonV2>
                    {
                        btnCreateNewID,
                        btnChangeLabel,
                        btnDeleteImage,
                        btnAssignAsSeed,
                        btnDisableID,
                        btnRejectID,
                        btnRemoveID,
                        btnDeleteAll
                    };

                    Size sz;

                    // determine maximum size
                    foreach (PTransTextButtonV2 btn in btns)
                    {
                        sz = btn.GetPreferredSize();

                        if (sz.Height > szBtnMax.Height)
                        {
                            szBtnMax.Height = sz.Height;
                        }

                        if (sz.Width > szBtnMax.Width)
                        {
                            szBtnMax.Width = sz.Width;
                        }
                    }

                    // update individual buttons
                    foreach (PTransTextButtonV2 btn in btns)
                    {
                        btn.AutoSize = false;
                        btn.Size = szBtnMax;
                    }
                }

                tlMain.ResumeLayout(true);

                // determine dialog size
                int newDialogHeight = lblTitle.Bottom + lblTitle.Margin.Bottom + tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom + Padding.Bottom + ucControlButtons.Height;
                if (tlIDs.Height < btnID0.Height)
                {
                    // ID buttons are taller than the content - include their height in calculation
                    newDialogHeight += tlIDs.Margin.Top + btnID0.Margin.Top + btnID0.Height + btnID0.Margin.Bottom + tlIDs.Margin.Bottom;
                }

                int newDialogWidth = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;

                if (is1080p)
                {
                    if (newDialogHeight > 1080)
                    {
                        newDialogHeight = 1080;
                    }
                }
                else
                {
                    if (newDialogHeight > 1200)
                    {
                        newDialogHeight = 1200;
                    }
                }

                LayoutHelper.PlaceOnScreen(this, newDialogWidth, newDialogHeight);

                lblTitle.PerformLayoutAsTitleLabel();
            }
        }

        private void DisplayCurrentImage ()
        {
            if (m_currentImageInGroup == -1)
            {
                DisplayCurrentImageLabel(true, false, false, null);
                picCurrentBodyMaker.Image = null;
            }
            else
            {
                if (m_groupImageLists[m_currentImageGroup].Count > m_currentImageInGroup)
                {
                    BMID_ImageInformation imageInfo = m_groupImageLists[m_currentImageGroup][m_currentImageInGroup];

                    string FileLocation = Path.Combine (m_groupInfos[m_currentImageGroup].GroupPath, imageInfo.Filename);
                    if (System.IO.File.Exists (FileLocation))
                    {
                        Bitmap FileImage;
                        using (FileStream fStream = new System.IO.FileStream (FileLocation, FileMode.Open))
                        {
                            FileImage = new Bitmap (fStream);
                        }
                        if (chkMirrorImage.Checked)
                        {
                            FileImage.RotateFlip (RotateFlipType.RotateNoneFlipX);
                        }
                        picCurrentBodyMaker.Image = FileImage;
                        DisplayCurrentImageLabel(false, true, false, imageInfo.Filename);
                    }
                }
            }
        }

        private void DisplaySeedImage()
        {
            Bitmap FileImage = null;
            string FileName = "";
            if (m_currentImageGroup >= 1)
            {
                string strFilename = Path.ChangeExtension(m_groupInfos[m_currentImageGroup].GroupFolderName, ".bmp");
                string FileLocation = Path.Combine(_BodyMakerPath, strFilename);
                if (System.IO.File.Exists(FileLocation))
                {
                    using (FileStream fStream = new FileStream(FileLocation, FileMode.Open))
                    {
                        FileImage = new Bitmap(fStream);
                    }
                    if (chkMirrorImage.Checked)
                    {
                        FileImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }
                    FileName = strFilename;
                }
            }
            picCurrentBodyMaker.Image = FileImage;
            DisplayCurrentImageLabel(false, false, true, FileName);
        }

        private void CreateGroupLists()
        {
            for (int i = 0; i < MAX_IMAGE_GROUPS; i++)
            {
                m_groupImageLists[i] = new List<BMID_ImageInformation>();
            }
        }

        private void SwitchToImageGroup(int GroupIndex)
        {
            if (GroupIndex != -1 && GroupIndex < m_groupInfos.Count)
            {
                m_currentImageGroup = GroupIndex;
                btnRejectID._IsPressed = m_groupInfos[GroupIndex].GroupRejected;

                // switch to image, if the group has any
                if (m_groupImageLists[m_currentImageGroup].Count == 0)
                {
                    m_currentImageInGroup = -1;
                }
                else
                {
                    m_currentImageInGroup = 0;
                }
                return;
            }
            m_currentImageInGroup = -1;
        }

        private void SortGroupIDButtons()
        {
            if (m_suspendSorting.Suspended)
            {
                m_suspendSorting.MarkHit();
                return;
            }

            int[] m_mapGroupIndex = new int[m_groupInfos.Count];
            for (int i = 0; i < m_mapGroupIndex.Length; ++i)
            {
                m_mapGroupIndex[i] = i;
            }

            BMID_GroupInformation.Comparer cmpr = new BMID_GroupInformation.Comparer();

            Array.Sort(
                m_mapGroupIndex, 
                delegate(int ndxLhs, int ndxRhs)
                {
                    return cmpr.Compare(m_groupInfos[ndxLhs], m_groupInfos[ndxRhs]);
                });

            var aSortedGroupInfos = new BMID_GroupInformation[m_groupInfos.Count];
            var aSortedImageLists = new List<BMID_ImageInformation>[m_groupInfos.Count];
            for (var i=0; i < m_mapGroupIndex.Length; ++i)
            {
                aSortedGroupInfos[i]    = m_groupInfos[m_mapGroupIndex[i]];
                aSortedImageLists[i]    = m_groupImageLists[m_mapGroupIndex[i]];
            }

            for (var i = 0; i < m_groupInfos.Count; ++i)
            {
                m_groupInfos[i]     = aSortedGroupInfos[i];
                m_groupImageLists[i]= aSortedImageLists[i];
            }

            tlIDs.SuspendLayout();

            for (int ndxButton = 0; ndxButton < _IDButtons.Length; ++ndxButton)
            {
                int ndxGroupFromButton = GroupIndexFromIDControlIndex(ndxButton);
                if (0 <= ndxGroupFromButton && ndxGroupFromButton < m_groupInfos.Count)
                {
                    _IDButtons[ndxButton].Text = m_groupInfos[ndxGroupFromButton].GroupLabel;
                    _IDButtons[ndxButton]._ImageCount = m_groupImageLists[ndxGroupFromButton].Count;
                    _IDButtons[ndxButton].Visible = true;

                    UpdateSortingButtonState(ndxButton);
                }
                else
                {
                    _IDButtons[ndxButton].Text = ("?" + ndxButton + "?");
                    _IDButtons[ndxButton]._ImageCount = 0;
                    _IDButtons[ndxButton].Visible = false;
                }
            }

            tlIDs.ResumeLayout();

            // update m_selectedGroup
            for (int ndx = 0; ndx < m_mapGroupIndex.Length; ++ndx)
            {
                if (m_mapGroupIndex[ndx] == m_selectedGroup)
                {
                    m_selectedGroup = ndx;
                }
                if (m_mapGroupIndex[ndx] == m_currentImageGroup)
                {
                    m_currentImageGroup = ndx;
                }
            }

            UpdateDialogSize();
        }

        private bool IsNumericIDAvailable(int numericID)
        {
            for (int i = 0; i < m_groupInfos.Count; ++i)
            {
                if (numericID == m_groupInfos[i].GroupNumericID)
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsAnyNumericIDAvailable()
        {
            int usedCount = m_groupInfos.Count;

            // slots count for the image count only if they're linked to a correlation index 1..45...
            // In practice this means we can't currently add more IDs once we've got 45
            if (usedCount >= MAX_IMAGE_GROUPS)
            {
                return false;
            }

            return true;
        }

        private int FindNextAvailableNumericIDAfter(int lastNumericID)
        {
            int aLastNumericID  = lastNumericID;
            int minID           = (int) udNewID.MinValue;
            int maxIDinclusive  = (int) udNewID.MaxValue;
            const int invalidID = int.MinValue;

            int nextNumericID   = (minID - 1);

            for( int cand = aLastNumericID + 1; cand < maxIDinclusive + 1; ++cand)
            {
                if (IsNumericIDAvailable(cand))
                {
                    nextNumericID = cand;
                    break;
                }
            }

            if (nextNumericID < minID)
            {
                // wrap
                for (int cand = minID; cand < aLastNumericID; ++cand)
                {
                    if (IsNumericIDAvailable(cand))
                    {
                        nextNumericID = cand;
                        break;
                    }
                }
            }

            if (nextNumericID < minID)
            {
                // arguably unneccessary since the call to IsAnyNumericIDAvailable() should handle this
                return invalidID;
            }
            return nextNumericID;
        }

        private void CreateGroupIDButton(BMID_GroupInformation info)
        {
            int ndxButton = IDControlIndexFromGroupIndex(info.GroupIndex);

            if (0 <= ndxButton && ndxButton < _IDButtons.Length)
            {
                _IDButtons[ndxButton].Text          = info.GroupDisplayName;
                _IDButtons[ndxButton]._ImageCount   = 0;
                _IDButtons[ndxButton].Visible       = true;

                // determine group state
                bool isGroupEnabled     = IsGroupEnabled(info.GroupIndex);
                bool isGroupRejected    = IsGroupRejected(info.GroupIndex);

                SetGroupState(
                    info.GroupIndex, 
                    isGroupEnabled, 
                    isGroupRejected,
                    true);

                int thisNumericID   = info.GroupNumericID;
                int nextNumericID   = FindNextAvailableNumericIDAfter(thisNumericID);
                const int invalidID = int.MinValue;
                if (nextNumericID != invalidID)
                {
                    udNewID.Value = nextNumericID;
                }
                else
                {
                    UpdateNewIDButtonState();
                }
            }
        }

        public static List<BMID_GroupInformation> FindGroups(
            string sBodyMakerPath, 
            int minCorrValue,
            int maxCorrValue)
        {
            List<BMID_GroupInformation> groupInfos = new List<BMID_GroupInformation> ();

            string[] DirNames = Directory.GetDirectories (sBodyMakerPath);

            int ndxGroup = 0;

            Dictionary<string,BMID_GroupInformation> infoByPath = new Dictionary<string,BMID_GroupInformation> ();

            foreach (string FullDirName in DirNames)
            {
                ndxGroup++;

                string BaseDir = Path.GetFileName (FullDirName);
                int BaseDirNum;
                if (Int32.TryParse (BaseDir, out BaseDirNum))
                {
                    // NOTE this will skip numbers in the filename which are outside the allowed range
                    if (minCorrValue <= BaseDirNum && BaseDirNum <= maxCorrValue)
                    {
                        BMID_GroupInformation info = new BMID_GroupInformation();
                        info.GroupPath          = FullDirName;
                        info.GroupNumericID     = BaseDirNum;
                        info.GroupFolderName    = BaseDirNum.ToString(CultureInfo.InvariantCulture);
                        info.GroupLabel         = "(unassigned)";
                        info.GroupIndex         = ndxGroup;
                        groupInfos.Add(info);

                        info.GroupEnabled       = IsGroupEnabled (groupInfos, ndxGroup);
                        info.GroupRejected      = IsGroupRejected (groupInfos, ndxGroup);

                        infoByPath.Add(FullDirName, info);
                    }
                }
            }

            return groupInfos;
        }

        private void PopulateGroupLists()
        {
            if (!m_BodyMakerPathValid)
            {
                return;
            }
            SuspendSorting();

            // set up the unsorted group
            BMID_GroupInformation UnsortedImageInfo = new BMID_GroupInformation();
            UnsortedImageInfo.GroupPath = _BodyMakerPath;
            UnsortedImageInfo.GroupFolderName = "Unsorted";
            string strUnsortedLabel = Selmerix.Localization.TextHelper.ExtractSymbol (GetText("@UNKNOWN_PLACEHOLDER[?]"));
            UnsortedImageInfo.GroupLabel = strUnsortedLabel;
            UnsortedImageInfo.GroupIndex = 0;
            UnsortedImageInfo.GroupEnabled  = true;
            UnsortedImageInfo.GroupRejected = false;

            m_groupInfos.Add(UnsortedImageInfo);

            // set up the group infos
            List<BMID_GroupInformation> groupInfos = FindGroups(_BodyMakerPath, (int) udNewID.MinValue, (int) udNewID.MaxValue);
            Dictionary<string, BMID_GroupInformation> infoByPath = new Dictionary<string,BMID_GroupInformation>();

            foreach (BMID_GroupInformation info in groupInfos)
            {
                info.GroupLabel = m_groupDisplayNameByNumericID[info.GroupNumericID];
                m_groupInfos.Add(info);

                infoByPath.Add(info.GroupPath, info);

                CreateGroupIDButton(info);

                SortGroupIDButtons();
            }

            // set up the image info sets
            {
                string[] UnsortedImages = DirectoryHelper.GetDirectoryFiles (_BodyMakerPath, "*.bmp");
                foreach (string UnsortedImage in UnsortedImages)
                {
                    string strFilename  = Path.GetFileName (UnsortedImage);
                    int FileIndex       = GetFileIndex (strFilename);
                    if (FileIndex != -1)
                    {
                        BMID_ImageInformation imageInfo = new BMID_ImageInformation ();
                        imageInfo.BMIDGroupID     = NDX_IG_UNSORTED_GROUP;
                        imageInfo.Filename        = strFilename;
                        imageInfo.FileIndex       = FileIndex;
                        m_groupImageLists[NDX_IG_UNSORTED_GROUP].Add (imageInfo);
                    }
                }
            }
            for (int GroupIndex = 1; GroupIndex < m_groupInfos.Count; GroupIndex++)
            {
                string[] GroupedImages = DirectoryHelper.GetDirectoryFiles (m_groupInfos[GroupIndex].GroupPath, "*.bmp");
                foreach (string GroupedImage in GroupedImages)
                {
                    string strFilename = Path.GetFileName (GroupedImage);
                    int FileIndex = GetFileIndex (strFilename);
                    if (FileIndex != -1)
                    {
                        BMID_ImageInformation imageInfo     = new BMID_ImageInformation ();
                        imageInfo.BMIDGroupID     = GroupIndex;
                        imageInfo.Filename        = strFilename;
                        imageInfo.FileIndex       = FileIndex;
                        m_groupImageLists[GroupIndex].Add (imageInfo);
                    }
                }

                UpdateGroupState (GroupIndex);
            }

            ResumeSorting();
        }

        private static bool IsGroupEnabled(List<BMID_GroupInformation> groupInfos, int GroupIndex)
        {
            bool GroupEnabled = true;
            if (GroupIndex >= NDX_IG_FIRST_BODYMAKER && GroupIndex < groupInfos.Count)
            {
                string GroupPath = groupInfos[GroupIndex].GroupPath;
                if (Directory.Exists (GroupPath))
                {
                    FileAttributes attributes = File.GetAttributes (GroupPath);
                    GroupEnabled = !((attributes & FileAttributes.Hidden) == FileAttributes.Hidden);
                }
            }
            return GroupEnabled;
        }

        private bool IsGroupEnabled(int GroupIndex)
        {
            return IsGroupEnabled (m_groupInfos, GroupIndex);
        }

        private static bool IsGroupRejected(List<BMID_GroupInformation> groupInfos, int GroupIndex)
        {
            bool GroupRejected = false;
            if (GroupIndex >= NDX_IG_FIRST_BODYMAKER && GroupIndex < groupInfos.Count)
            {
                string GroupPath = groupInfos[GroupIndex].GroupPath;
                if (Directory.Exists (GroupPath))
                {
                    FileAttributes attributes = File.GetAttributes (GroupPath);
                    GroupRejected = ((attributes & FileAttributes.Archive) == FileAttributes.Archive);
                }
            }
            return GroupRejected;
        }

        private bool IsGroupRejected(int GroupIndex)
        {
            return IsGroupRejected (m_groupInfos, GroupIndex);
        }

        public static long GetRejectedIDs (List<BMID_GroupInformation> groupInfos, bool statusFromFolder)
        {
            long m_RejectedIDs = 0;
            for (int GroupIndex = NDX_IG_FIRST_BODYMAKER; GroupIndex < groupInfos.Count; GroupIndex++)
            {
                bool GroupRejected = statusFromFolder?IsGroupRejected (groupInfos, GroupIndex):groupInfos[GroupIndex].GroupRejected;
                if (GroupRejected)
                {
                    int GroupID = groupInfos[GroupIndex].GroupNumericID;
                    m_RejectedIDs |= (1L<<GroupID);
                }
            }
            return m_RejectedIDs;
        }

        public long _RejectedIDs
        {
            get
            {
                return GetRejectedIDs (m_groupInfos, true);
            }
        }
        
        public static long GetDisabledIDs (List<BMID_GroupInformation> groupInfos, bool statusFromFolder)
        {
            long m_DisabledIDs = 0;
            for (int GroupIndex = NDX_IG_FIRST_BODYMAKER; GroupIndex < groupInfos.Count; GroupIndex++)
            {
                bool GroupEnabled = statusFromFolder?IsGroupEnabled (groupInfos, GroupIndex):groupInfos[GroupIndex].GroupEnabled;
                if (!GroupEnabled)
                {
                    int GroupID = groupInfos[GroupIndex].GroupNumericID;
                    m_DisabledIDs |= (1L<<GroupID);
                }
            }
            return m_DisabledIDs;
        }

        public long _DisabledIDs
        {
            get
            {
                return GetDisabledIDs (m_groupInfos, true);
            }
        }

        public static void SetGroupStatesFromBitMask (List<BMID_GroupInformation> groupInfos, long rejectedIDsMask, long disabledIDsMask, bool applyToDirectories)
        {
            foreach (BMID_GroupInformation info in groupInfos)
            {
                long bitMask = 1L<<info.GroupNumericID;
                info.GroupRejected  = ((rejectedIDsMask & bitMask) != 0);
                info.GroupEnabled   = ((disabledIDsMask & bitMask) == 0);
            }
            if (applyToDirectories)
            {
                SetGroupDirectoryStates (groupInfos);
            }
        }

        public static void SetGroupDirectoryStates (List<BMID_GroupInformation> groupInfos)
        {
            foreach (BMID_GroupInformation info in groupInfos)
            {
                if (Directory.Exists (info.GroupPath))
                {
                    FileAttributes attributes = FileAttributes.Normal;
                    if (info.GroupRejected)
                    {
                        attributes |= FileAttributes.Archive;
                    }
                    if (!info.GroupEnabled)
                    {
                        attributes |= FileAttributes.Hidden;
                    }

                    File.SetAttributes (info.GroupPath, attributes);
                }
            }
        }

        private void SetGroupState(int GroupIndex, bool Enabled, bool Rejected, bool updateButtonState)
        {
            if (GroupIndex > 0)
            {
                if (GroupIndex < m_groupInfos.Count)
                {
                    string GroupPath = m_groupInfos[GroupIndex].GroupPath;
                    FileAttributes Attributes = FileAttributes.Normal;
                    BMID_GroupInformation info = m_groupInfos[GroupIndex];
                    info.GroupEnabled = Enabled;
                    info.GroupRejected = Rejected;
                    m_groupInfos[GroupIndex] = info;
                    int ndxButton = IDControlIndexFromGroupIndex(GroupIndex);

                    if (Enabled)
                    {
                        Attributes = FileAttributes.Normal;
                        if (updateButtonState)
                        {
                            UpdateSortingButtonState (ndxButton);
                        }
                    }
                    else
                    {
                        Attributes = FileAttributes.Hidden;
                        if (updateButtonState)
                        {
                            UpdateSortingButtonState (ndxButton);
                        }
                    }
                    if (Rejected)
                    {
                        Attributes |= FileAttributes.Archive;
                    }

                    if (Directory.Exists (GroupPath))
                    {
                        File.SetAttributes (GroupPath, Attributes);
                    }

                    // NOTE _ImageCount has presumabaly been set prior to calling this method,
                    //      since we can't check from here
                    UpdateSortingButtonState (ndxButton);
                }
            }
        }

        private void UpdateGroupState(int ndxGroup)
        {
            UpdateSortingButtonState(IDControlIndexFromGroupIndex(ndxGroup));
        }

        private void UpdateSortingButtonState(int ndxButton)
        {
            if (ndxButton < 0 || ndxButton >= _IDButtons.Length)
            {
                return;
            }

            int ndxGroup        = GroupIndexFromIDControlIndex(ndxButton);
            bool isGroupEnabled = (m_groupInfos != null && ndxGroup >= 0 && ndxGroup < m_groupInfos.Count && m_groupInfos[ndxGroup].GroupEnabled);
            bool isGroupRejected= (m_groupInfos != null && ndxGroup >= 0 && ndxGroup < m_groupInfos.Count && m_groupInfos[ndxGroup].GroupRejected);

            if (isGroupEnabled)
            {
                _IDButtons[ndxButton].Enabled = true;
                _IDButtons[ndxButton]._InteractiveDisabled = false;
            }
            else
            {
                // NOTE in the case of a re-export operation we leave some functionality enabled
                //      so that the user can make sure the newly exported images make sense and use the sort dialog to test them
                bool reviewImages = _SortDialogMode == SortDialogMode.SDM_ReviewImages;
                
                _IDButtons[ndxButton].Enabled              = reviewImages;
                _IDButtons[ndxButton]._InteractiveDisabled = reviewImages;
            }

            _IDButtons[ndxButton]._ImageCount = m_groupImageLists[ndxGroup].Count;
            _IDButtons[ndxButton].ForeColor = (isGroupRejected ? System.Drawing.Color.Red : System.Drawing.Color.White);
        }

        private void UpdateAllGroupStates(bool enableAll)
        {
            for (int ndxButton = 0; ndxButton < _IDButtons.Length; ndxButton++)
            {
                int ndxGroup        = GroupIndexFromIDControlIndex(ndxButton);
                bool isEnabled      = (ndxGroup >= 0 && ndxGroup < m_groupInfos.Count && m_groupInfos[ndxGroup].GroupEnabled);
                bool buttonEnabled  = (enableAll ? true : isEnabled);

                _IDButtons[ndxButton].Enabled = buttonEnabled;
                _IDButtons[ndxButton]._InteractiveDisabled = !isEnabled;
            }
        }

        private int GetFileIndex (string Filename)
        {
            int FileIndex = -1;
            int PartStart = Filename.LastIndexOf ('_');
            int PartEnd   = Filename.LastIndexOf ('.');
            if (PartStart != -1 && PartEnd != -1)
            {
                PartStart++;
                int PartLen = PartEnd - PartStart;

                if (PartLen > 0)
                {
                    string sNumber = Filename.Substring (PartStart, PartLen);
                    
                    Int32.TryParse (sNumber, out FileIndex);
                }
            }
            return FileIndex;
        }

        private void ValidateBodyMakerPath ()
        {
            if(Directory.Exists (_BodyMakerPath))
            {
                m_BodyMakerPathValid = true;
            }
            else
            {
                m_BodyMakerPathValid = false;
                m_exitStatus = ExitConditions.BMID_InvalidPath;
                PMessageBox.Show(Msg.S(Str.The_path_to_the_body_maker_images_is_not_valid_.Dflt), 
                                 Msg.F(Str.Invalid_Body_Maker_Path.Dflt), 
                                 MessageBoxIcon.Error);
            }
        }


        private void SetText()
        {
            m_text.Clear ();

            m_text.Add("@{0} ({1} of {2} for ID '{3}')",             Str.R0_R1_of_R2_for_ID_R3_.BMIDSorting);
            m_text.Add("@All available images have been sorted.",   Str.All_available_images_have_been_sorted_.Dflt);
            m_text.Add("@Assign as Seed",                           Str.Assign_as_Seed.BMID);
            m_text.Add("@Change Label",                             Str.Change_Label.BMIDCommand);
            m_text.Add("@Create New ID",                            Str.Create_New_ID.BMIDCommand);
            m_text.Add("@Delete All",                               Str.Delete_All.BMIDImages);
            m_text.Add("@Delete Image",                             Str.Delete_Image.BMID);
            m_text.Add("@Disable All IDs",                          Str.Disable_All_IDs.BMIDCommand);
            m_text.Add("@Disable ID",                               Str.Disable_ID.BMIDCommand);
            m_text.Add("@Display Mirror Image",                     Str.Display_Mirror_Image.Option);
            m_text.Add("@Enable All IDs",                           Str.Enable_All_IDs.BMIDCommand);
            m_text.Add("@Enable ID",                                Str.Enable_ID.BMIDCommand);
            m_text.Add("@New Label",                                Str.New_Label.BMIDDefault);
            m_text.Add("@Next Image",                               Str.Next_Image.HelpText);
            m_text.Add("@No sorted images for ID '{0}'.",           Str.No_sorted_images_for_ID_R0_.BMID);
            m_text.Add("@Previous Image",                           Str.Previous_Image.HelpText); 
            m_text.Add("@Reject ID",                                Str.Reject_ID.BMIDCommand);
            m_text.Add("@Remove ID",                                Str.Remove_ID.BMIDCommand);
            m_text.Add("@Rename",                                   Str.Rename.Dflt);
            m_text.Add("@Rotate Counterclockwise",                  Str.Rotate_Counterclockwise.Image);
            m_text.Add("@Rotate Clockwise",                         Str.Rotate_Clockwise.Image);
            m_text.Add("@Skip 50 Images",                           Str.Skip_50_Images.HelpText);
            m_text.Add("@The name is too long (max. {0} characters, found {1} characters).", 
                                                                    Str.The_name_is_too_long_max_R0_characters_found_R1_characters_.Dflt);
            m_text.Add("@The name already exists.",                 Str.The_name_already_exists_.Dflt);
            m_text.Add("@This name is reserved.",                   Str.This_name_is_reserved_.Dflt);
            m_text.Add("@UNKNOWN_PLACEHOLDER[?]",                   Str.UNKNOWN_PLACEHOLDER_.Text);
            m_text.Add("@Un-Sort Image",                            Str.Un_minus_Sort_Image.BMIDCommand);
            m_text.Add("@Un-Sort All",                              Str.Un_minus_Sort_All.BMIDCommand);

            ReSetText();
        }

        /// <summary>
        /// Sets text on controls which don't require resize
        /// </summary>
        private void ReSetText ()
        {
            this.Text = lblTitle.Text = _Title;

            btnCreateNewID.Text         = GetText("@Create New ID");
            btnDeleteImage.Text         = GetText("@Delete Image");
            btnAssignAsSeed.Text        = GetText("@Assign as Seed");
            btnRejectID.Text            = GetText("@Reject ID");
            btnRemoveID.Text            = GetText("@Remove ID");
            btnDeleteAll.Text           = GetText("@Delete All");
            btnUnsortImage.Text         = GetText("@Un-Sort Image");
            chkMirrorImage.Text         = GetText("@Display Mirror Image");
            lblCurrentImage.Text        = GetText("@All available images have been sorted.");

            SetNavigationRotationToolTips();

            btnDisableID.ClearLayoutTexts();
            btnDisableID.SetLayoutTexts(
                new string[]
                {
                    GetText("@Disable ID"),
                    GetText("@Enable ID")
                }
            );
            btnDisableID.Text           = GetText("@Disable ID");
            btnDisableAll.Text          = GetText("@Disable All IDs");
            btnEnableAll.Text           = GetText("@Enable All IDs");
            btnChangeLabel.Text         = GetText("@Change Label");
        }

        private string GetText (string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText (sKeyFormat, args);
        }

        private void UpdateDialogSize()
        {
            bool sizeChanged = false;

            int newDialogHeight = lblTitle.Bottom + lblTitle.Margin.Bottom + tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom + Padding.Bottom + ucControlButtons.Height;
            if (tlIDs.Height < btnID0.Height)
            {
                // ID buttons are taller than the content - include their height in calculation
                newDialogHeight += tlIDs.Margin.Top + btnID0.Margin.Top + btnID0.Height + btnID0.Margin.Bottom + tlIDs.Margin.Bottom;
            }

            // set to some reasonable synchronous height
            if (newDialogHeight != Height)
            {
                if (is1080p)
                {
                    if (newDialogHeight > 1080)
                    {
                        newDialogHeight = 1080;
                    }
                }
                else
                {
                    if (newDialogHeight > 1200)
                    {
                        newDialogHeight = 1200;
                    }
                }
                Height = newDialogHeight;
                sizeChanged = true;
            }

            {
                int newDialogWidth = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
                if (newDialogWidth != Width)
                {
                    Width = newDialogWidth;
                    sizeChanged = true;
                }

                if (sizeChanged)
                {
                    Refresh();
                    LayoutHelper.PlaceOnScreen(this, newDialogWidth, newDialogHeight);
                }
            }
        }

        private void UpdateSortMode()
        {
            // update button visibility
            btnDeleteImage._ShowButton = ShowMode.DontShow;
            btnUnsortImage._ShowButton = ShowMode.DontShow;
            switch (_SortDialogMode)
            {
            case SortDialogMode.SDM_ReviewImages:
                btnUnsortImage._ShowButton = ShowMode.DesignerAndRuntime;

                // update disable/enable
                btnDisableAll.Enabled   = true;
                btnEnableAll.Enabled    = true;
                UpdateAllGroupStates(true);
                break;

            case SortDialogMode.SDM_ReviewSeeds:
                UpdateAllGroupStates(false);
                btnDisableAll.Enabled = true;
                btnEnableAll.Enabled = true;
                break;
            
            case SortDialogMode.SDM_SortImages:
            default:
                btnDeleteImage._ShowButton = ShowMode.DesignerAndRuntime;

                // update disable/enable
                btnDisableAll.Enabled = false;
                btnEnableAll.Enabled = false;
                UpdateAllGroupStates(false);
                break;
            }

            UpdateEmptySetStates();
        }

        private void UpdateEmptySetStates()
        {
            bool hasSeeds               = (m_groupInfos != null && m_groupInfos.Count > 1);
            bool hasAssociatedImages    = (m_currentImageGroup >= 0
                                           && m_currentImageGroup < m_groupImageLists.Length
                                           && m_groupImageLists[m_currentImageGroup].Count > 0);
            bool retypingAllowed        = IsAnyNumericIDAvailable();

            switch (_SortDialogMode)
            {
            case SortDialogMode.SDM_ReviewImages:
                btnAssignAsSeed.Enabled     = hasSeeds && hasAssociatedImages;
                btnUnsortImage.Enabled      = hasSeeds && hasAssociatedImages; // remove from this group and from the list
                btnRemoveID.Enabled         = hasSeeds && (!hasAssociatedImages); 
                btnDeleteAll.Enabled        = hasSeeds && hasAssociatedImages;
                btnDisableID.Enabled        = hasSeeds;
                btnRejectID.Enabled         = hasSeeds;
                btnCreateNewID.Enabled      = retypingAllowed;
                btnChangeLabel.Enabled      = hasSeeds;
                break;

            case SortDialogMode.SDM_ReviewSeeds:
                btnAssignAsSeed.Enabled     = false;
                btnUnsortImage.Enabled      = false; // always at least one seed
                btnRemoveID.Enabled         = hasSeeds && (!hasAssociatedImages); // remove from this group and from the list
                btnDeleteAll.Enabled        = false;
                btnDisableID.Enabled        = hasSeeds;
                btnRejectID.Enabled         = false;
                btnCreateNewID.Enabled      = retypingAllowed;
                btnChangeLabel.Enabled      = hasSeeds;
                break;
            
            case SortDialogMode.SDM_SortImages:
            default:
                btnAssignAsSeed.Enabled     = false;
                btnUnsortImage.Enabled      = false;
                btnRemoveID.Enabled         = false;
                btnDeleteAll.Enabled        = false;
                btnDisableID.Enabled        = false;
                btnRejectID.Enabled         = false;
                btnCreateNewID.Enabled      = retypingAllowed;
                btnChangeLabel.Enabled      = false;
                break;
            }
        }

        private void MakeSeedImage(string SourceImage, string SeedName)
        {
            string DestinationImage = Path.Combine (_BodyMakerPath, Path.ChangeExtension(SeedName,".bmp"));
            if (File.Exists (SourceImage))
            {
                File.Copy (SourceImage, DestinationImage, true);
            }
            else
            {
                PMessageBox.Show(Msg.S (Str.The_image_is_not_available_and_cannot_be_made_into_a_seed_image_.BMID), 
                                 Msg.F(Str.Seed_Error.BMID), 
                                 MessageBoxIcon.Error);
            }
        }

        private void MoveImageToGroup (int ndxCurrentGroup, int ndxNewGroup, int ndxCurrentImageInGroup)
        {
            try
            {
                if (ndxCurrentGroup != ndxNewGroup)
                {
                    if (ndxCurrentGroup > -1 && ndxNewGroup > -1 && ndxCurrentImageInGroup > -1)
                    {
                        string FileCurrentLocation = Path.Combine (m_groupInfos[ndxCurrentGroup].GroupPath, m_groupImageLists[ndxCurrentGroup][ndxCurrentImageInGroup].Filename);
                        string FileNewLocation     = Path.Combine (m_groupInfos[ndxNewGroup].GroupPath,     m_groupImageLists[ndxCurrentGroup][ndxCurrentImageInGroup].Filename);

                        if (System.IO.File.Exists (FileCurrentLocation) && !System.IO.File.Exists (FileNewLocation))
                        {
                            BMID_ImageInformation imageInfo = m_groupImageLists[ndxCurrentGroup][ndxCurrentImageInGroup];
                            m_groupImageLists[ndxCurrentGroup].RemoveAt (ndxCurrentImageInGroup);
                            m_groupImageLists[ndxNewGroup].Add (imageInfo);

                            UpdateCurrentImageInGroup ();

                            System.IO.File.Move (FileCurrentLocation, FileNewLocation);

                            if (m_groupImageLists[ndxNewGroup].Count == 1)
                            {
                                // Copy this image to be the seed image
                                MakeSeedImage (FileNewLocation, m_groupInfos[ndxNewGroup].GroupFolderName);
                            }

                            UpdateGroupState (ndxCurrentGroup);
                            UpdateGroupState (ndxNewGroup);
                        }
                        else
                        {
                            PMessageBox.Show(Msg.S (Str.Unable_to_sort_the_specific_image_Make_sure_the_same_image_is_not_already_in_the_sorted_location_.BMID), 
                                             Msg.F(Str.Sort_Error.BMID), 
                                             MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle (e))
                {
                    throw;
                }
            }
        }

        private void DisplayCurrentImageLabel(bool Unsorted, bool Sorted, bool Seed, string Name)
        {
            if (m_currentImageGroup == -1)
            {
                return;
            }
            if (Unsorted)
            {
                if (m_currentImageGroup == 0)
                {
                    lblCurrentImage.Text = GetText("@All available images have been sorted.");
                }
                else
                {
                    lblCurrentImage.Text = GetText("@No sorted images for ID '{0}'.", (Selmerix.Localization.Name)m_groupInfos[m_currentImageGroup].GroupDisplayName);
                }
            }
            else if (Sorted)
            {
                lblCurrentImage.Text = GetText("@{0} ({1} of {2} for ID '{3}')", 
                        (Selmerix.Localization.Name)Name,
                        (m_currentImageInGroup + 1),
                        m_groupImageLists[m_currentImageGroup].Count,
                        (Selmerix.Localization.Name)m_groupInfos[m_currentImageGroup].GroupDisplayName);
            }
            else if (Seed)
            {
                lblCurrentImage.Text = Name;
            }
        }

        private void UpdateIDStates ()
        {
            for (int i = 0; i < _IDButtons.Length; i++)
            {
                _IDButtons[i]._IsPressed = false;
                if ((i + 1) < m_groupInfos.Count)
                {
                    _IDButtons[i].ForeColor = m_groupInfos[i + 1].GroupRejected ? Color.Red : Color.White;
                }
            }
            if (m_selectedGroup >= NDX_IG_FIRST_BODYMAKER && m_selectedGroup < m_groupInfos.Count)
            {
                _IDButtons[IDControlIndexFromGroupIndex(m_selectedGroup)]._IsPressed = true;
            }
        }

        private void UpdateSortingButtonsBehavior()
        {
            ButtonBehavior bhv;
            switch(_SortDialogMode)
            {
            case SortDialogMode.SDM_SortImages:
                bhv = ButtonBehavior.Click;
                break;
            case SortDialogMode.SDM_ReviewImages:
                bhv = ButtonBehavior.Press;
                break;
            case SortDialogMode.SDM_ReviewSeeds:
                bhv = ButtonBehavior.Press;
                break;
            default:
            {
                bhv = ButtonBehavior.Click;
                break;
            }
            }

            foreach (ucBMIDGroupButton bBMIDGroupButton in _IDButtons)
            {
                bBMIDGroupButton._Behavior = bhv;
            }
        }

        private void UpdateCurrentImageInGroup()
        {
            // NOTE this is only useful if you intend to continue reviewing the current group
            if (m_currentImageInGroup >= m_groupImageLists[m_currentImageGroup].Count)
            {
                m_currentImageInGroup = m_groupImageLists[m_currentImageGroup].Count - 1;
            }

            if (m_currentImageInGroup == -1 && m_groupImageLists[m_currentImageGroup].Count > 0)
            {
                m_currentImageGroup = NDX_IG_UNSORTED_GROUP;
            }
        }

        private void PrimeSeedImage(string FilePath)
        {
            if (m_unrotatedSeedBitmap != null)
            {
                m_unrotatedSeedBitmap.Dispose();
                m_unrotatedSeedBitmap = null;
            }
            if (System.IO.File.Exists(FilePath))
            {
                using (FileStream fStream = new FileStream(FilePath, FileMode.Open))
                {
                    m_unrotatedSeedBitmap = new Bitmap(fStream);
                }
            }
            else
            {
                m_unrotatedSeedBitmap = null;
            }
        }

        /// <summary>
        /// Writes the seed image, as primed by PrimeSeedImage, turned clockwise by angle_deg about
        /// its centre, to FilePath; corners turned out of the frame are dropped.
        /// </summary>
        private void RotateImage(string FilePath, int angle_deg)
        {
            if (m_unrotatedSeedBitmap == null)
            {
                return;
            }
            using (Bitmap rotated = new Bitmap(m_unrotatedSeedBitmap.Width, m_unrotatedSeedBitmap.Height))
            {
                using (Graphics g = Graphics.FromImage(rotated))
                {
                    g.TranslateTransform(rotated.Width / 2f, rotated.Height / 2f);
                    g.RotateTransform(angle_deg);
                    g.TranslateTransform(-rotated.Width / 2f, -rotated.Height / 2f);
                    g.DrawImage(m_unrotatedSeedBitmap, 0, 0, rotated.Width, rotated.Height);
                }
                rotated.Save(FilePath, ImageFormat.Bmp);
            }
        }

        private void SetIcons()
        {
            switch(_SortDialogMode)
            {
            case SortDialogMode.SDM_SortImages:
            case SortDialogMode.SDM_ReviewImages:
                btnLeft._BackgroundImage_Disabled       = PoolIcon.IDR_NAVIGATE_LEFT_DISABLED;
                btnLeft._BackgroundImage_Pressed        = PoolIcon.IDR_NAVIGATE_LEFT_PRESSED;
                btnLeft._BackgroundImage_Unpressed      = PoolIcon.IDR_NAVIGATE_LEFT_UNPRESSED;

                btnRight._BackgroundImage_Disabled      = PoolIcon.IDR_NAVIGATE_RIGHT_DISABLED;
                btnRight._BackgroundImage_Pressed       = PoolIcon.IDR_NAVIGATE_RIGHT_PRESSED;
                btnRight._BackgroundImage_Unpressed     = PoolIcon.IDR_NAVIGATE_RIGHT_UNPRESSED;

                btnLeftLargeStep._BackgroundImage_Disabled  = PoolIcon.IDR_NAVIGATE_LEFT_LARGE_STEP_DISABLED;
                btnLeftLargeStep._BackgroundImage_Pressed   = PoolIcon.IDR_NAVIGATE_LEFT_LARGE_STEP_PRESSED;
                btnLeftLargeStep._BackgroundImage_Unpressed = PoolIcon.IDR_NAVIGATE_LEFT_LARGE_STEP_UNPRESSED;

                btnRightLargeStep._BackgroundImage_Disabled     = PoolIcon.IDR_NAVIGATE_RIGHT_LARGE_STEP_DISABLED;
                btnRightLargeStep._BackgroundImage_Pressed      = PoolIcon.IDR_NAVIGATE_RIGHT_LARGE_STEP_PRESSED;
                btnRightLargeStep._BackgroundImage_Unpressed    = PoolIcon.IDR_NAVIGATE_RIGHT_LARGE_STEP_UNPRESSED;
                break;

            case SortDialogMode.SDM_ReviewSeeds:
                btnLeft._BackgroundImage_Disabled       = PoolIcon.IDR_ROTATE_LEFT_DISABLED;
                btnLeft._BackgroundImage_Pressed        = PoolIcon.IDR_ROTATE_LEFT_PRESSED;
                btnLeft._BackgroundImage_Unpressed      = PoolIcon.IDR_ROTATE_LEFT_UNPRESSED;

                btnRight._BackgroundImage_Disabled      = PoolIcon.IDR_ROTATE_RIGHT_DISABLED;
                btnRight._BackgroundImage_Pressed       = PoolIcon.IDR_ROTATE_RIGHT_PRESSED;
                btnRight._BackgroundImage_Unpressed     = PoolIcon.IDR_ROTATE_RIGHT_UNPRESSED;

                btnLeftLargeStep._BackgroundImage_Disabled  = PoolIcon.IDR_ROTATE_LEFT_LARGE_STEP_DISABLED;
                btnLeftLargeStep._BackgroundImage_Pressed   = PoolIcon.IDR_ROTATE_LEFT_LARGE_STEP_PRESSED;
                btnLeftLargeStep._BackgroundImage_Unpressed = PoolIcon.IDR_ROTATE_LEFT_LARGE_STEP_UNPRESSED;

                btnRightLargeStep._BackgroundImage_Disabled     = PoolIcon.IDR_ROTATE_RIGHT_LARGE_STEP_DISABLED;
                btnRightLargeStep._BackgroundImage_Pressed      = PoolIcon.IDR_ROTATE_RIGHT_LARGE_STEP_PRESSED;
                btnRightLargeStep._BackgroundImage_Unpressed    = PoolIcon.IDR_ROTATE_RIGHT_LARGE_STEP_UNPRESSED;
                break;
            }
        }

        #region Event Handlers

        private void Event_cmbSortMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _SortDialogMode = (SortDialogMode)cmbSortMode.SelectedItem;
                UpdateSortingButtonsBehavior();
                switch (_SortDialogMode)
                {
                    case SortDialogMode.SDM_SortImages:
                        {
                            SwitchToImageGroup(0);
                            m_selectedGroup = -1;
                            DisplayCurrentImage();
                            break;
                        }
                    case SortDialogMode.SDM_ReviewImages:
                        {
                            if (m_groupInfos.Count > NDX_IG_FIRST_BODYMAKER)
                            {
                                if (m_lastSelectedGroup == -1)
                                {
                                    // Show the first Body Maker
                                    SwitchToImageGroup(1);
                                }
                                else
                                {
                                    SwitchToImageGroup(m_lastSelectedGroup);
                                }
                                m_selectedGroup = m_currentImageGroup;
                                DisplayCurrentImage();
                            }
                            break;
                        }
                    case SortDialogMode.SDM_ReviewSeeds:
                        {
                            if (m_groupInfos.Count > NDX_IG_FIRST_BODYMAKER)
                            {
                                if (m_lastSelectedGroup == -1)
                                {
                                    // Show the first Body Maker
                                    SwitchToImageGroup(1);
                                }
                                else
                                {
                                    SwitchToImageGroup(m_lastSelectedGroup);
                                }
                                m_selectedGroup = m_currentImageGroup;
                                DisplaySeedImage();
                                string strFilename      = Path.ChangeExtension(m_groupInfos[m_currentImageGroup].GroupFolderName, ".bmp");
                                string FileLocation     = Path.Combine(_BodyMakerPath, strFilename);
                                PrimeSeedImage(FileLocation);
                                m_currentRotateAngle_deg = 0;
                            }
                            break;
                        }
                }
                SetIcons();
                UpdateSortMode();
                UpdateIDStates();
                UpdateEmptySetStates();
                SetNavigationRotationToolTips();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void SetNavigationRotationToolTips()
        {
            switch (_SortDialogMode)
            {
                case SortDialogMode.SDM_SortImages:
                case SortDialogMode.SDM_ReviewImages:
                    m_toolTips.SetToolTipText(btnLeftLargeStep,     GetText("@Skip 50 Images"));
                    m_toolTips.SetToolTipText(btnRightLargeStep,    GetText("@Skip 50 Images"));
                    m_toolTips.SetToolTipText(btnLeft,              GetText("@Previous Image"));
                    m_toolTips.SetToolTipText(btnRight,             GetText("@Next Image"));
                    break;

                case SortDialogMode.SDM_ReviewSeeds:
                    {
                        string strAngleUnits = UniversalUnitsHelper.GetUnits (Units.AngularDegrees, UnitsDisplay.Symbol);
                        m_toolTips.SetToolTipText(btnLeftLargeStep,     GetText("@Rotate Counterclockwise") + " [" + LARGE_ANGLE_INCREMENT_deg + strAngleUnits     + "]");
                        m_toolTips.SetToolTipText(btnRightLargeStep,    GetText("@Rotate Clockwise") +  " [" + LARGE_ANGLE_INCREMENT_deg + strAngleUnits            + "]");
                        m_toolTips.SetToolTipText(btnLeft,              GetText("@Rotate Counterclockwise") +  " [" + 1 + strAngleUnits                             + "]");
                        m_toolTips.SetToolTipText(btnRight,             GetText("@Rotate Clockwise") +  " [" + 1 + strAngleUnits                                    + "]");
                        break;
                    }
                default:
                    throw new IllegalDefaultCase (_SortDialogMode);
            }
        }

        private void Event_btnCreateNewID_Click(object sender, EventArgs e)
        {
            try
            {
                // determine next numeric ID (currently, it is the next ID in the sequence)
                int nextNumericID   = FindNextAvailableNumericID ();

                string strDirName   = nextNumericID.ToString (CultureInfo.InvariantCulture);
                string strDirPath   = Path.Combine (_BodyMakerPath, strDirName);

                // check it doesn't exist
                if (Directory.Exists (strDirPath))
                {
                    PMessageBox.Show (Msg.S(Str.Can_t_create_label_minus_directory_exists_R0.BMID, (Selmerix.Localization.Literal)strDirPath), MessageBoxIcon.Error);
                    return;
                }

                const int invalidID = int.MinValue;
                if (nextNumericID == invalidID)
                {
                    PMessageBox.Show(Msg.S(Str.No_more_labels_are_available_.BMID), MessageBoxIcon.Error);
                    return;
                }

                string defaultLabel             = GetText("@New Label");
                LabelTextValidator validator    = new LabelTextValidator(defaultLabel, this);

                string newLabel                 = defaultLabel;

                bool OK = false;
                using (FormEditNameV2 f = new FormEditNameV2(GetText("@Create New ID"), defaultLabel, 
                                                             new TextValidator(validator.ValidateLabelText)))
                {
                    DialogResult rslt = f.ShowDialog (this);
                    if (rslt == DialogResult.OK || rslt == DialogResult.Yes)
                    {
                        newLabel = f._Text;
                        OK = true;
                    }
                }
                if (OK)
                {
                    // add button
                    int newGroupIndex = m_groupInfos.Count;

                    BMID_GroupInformation info = new BMID_GroupInformation();
                    info.GroupPath          = strDirPath;
                    info.GroupNumericID     = nextNumericID;
                    info.GroupFolderName    = strDirName;
                    info.GroupLabel         = newLabel;
                    m_deletedLabels.Remove (info.GroupLabel);
                    info.GroupIndex         = newGroupIndex;
                    info.GroupEnabled       = true;
                    m_groupInfos.Add(info);

                    CreateGroupIDButton(info);
                    Directory.CreateDirectory(Path.Combine(strDirPath, "Results"));
                    _ModificationsMade = true;

                    ChangeLabel(newGroupIndex, newLabel);
                    UpdateEmptySetStates();
                    UpdateDialogSize();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private int SafeAngle (int Angle)
        {
            if (Angle < 0)
            {
                Angle += 360;
            }
            if (Angle > 360)
            {
                Angle -= 360;
            }
            return Angle;
        }

        private void RotateSeedImage (int step_deg)
        {
            if (m_currentImageGroup >= 0 && m_currentImageGroup < m_groupInfos.Count)
            {
                string strFilename = Path.ChangeExtension(m_groupInfos[m_currentImageGroup].GroupFolderName, ".bmp");
                string FileLocation = Path.Combine(_BodyMakerPath, strFilename);

                m_currentRotateAngle_deg = SafeAngle(m_currentRotateAngle_deg + step_deg);

                RotateImage(FileLocation, m_currentRotateAngle_deg);

                DisplaySeedImage();
            }
        }

        private void Event_btnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                switch (_SortDialogMode)
                {
                case SortDialogMode.SDM_SortImages:
                case SortDialogMode.SDM_ReviewImages:
                    if (m_groupImageLists[m_currentImageGroup].Count == 0)
                    {
                        m_currentImageInGroup = -1;
                    }
                    else
                    {
                        m_currentImageInGroup--;
                        if (m_currentImageInGroup < 0)
                        {
                            m_currentImageInGroup = m_groupImageLists[m_currentImageGroup].Count - 1;
                        }
                    }
                    DisplayCurrentImage();
                    break;

                case SortDialogMode.SDM_ReviewSeeds:
                    int autoRotationMultiplier = (chkMirrorImage.Checked ? -1 : +1);
                    RotateSeedImage(-1 * autoRotationMultiplier);
                    break;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnLeftLargeStep_Click (object sender, EventArgs e)
        {
            try
            {
                switch (_SortDialogMode)
                {
                case SortDialogMode.SDM_SortImages:
                case SortDialogMode.SDM_ReviewImages:
                    if (m_groupImageLists[m_currentImageGroup].Count == 0)
                    {
                        m_currentImageInGroup = -1;
                    }
                    else
                    {
                        m_currentImageInGroup -= LARGE_IMAGE_SKIP;
                        if (m_currentImageInGroup < 0)
                        {
                            m_currentImageInGroup = 0;
                        }
                    }
                    DisplayCurrentImage();
                    break;

                case SortDialogMode.SDM_ReviewSeeds:
                    int autoRotationMultiplier = (chkMirrorImage.Checked ? -1 : +1);
                    RotateSeedImage(-1 * LARGE_ANGLE_INCREMENT_deg * autoRotationMultiplier);
                    break;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnRight_Click(object sender, EventArgs e)
        {
            try
            {
                switch (_SortDialogMode)
                {
                case SortDialogMode.SDM_SortImages:
                case SortDialogMode.SDM_ReviewImages:
                    if (m_currentImageGroup > -1)
                    {
                        if (m_groupImageLists[m_currentImageGroup].Count == 0)
                        {
                            m_currentImageInGroup = -1;
                        }
                        else
                        {
                            m_currentImageInGroup++;
                            if(m_currentImageInGroup >= m_groupImageLists[m_currentImageGroup].Count)
                            {
                                m_currentImageInGroup = 0;
                            }
                        }
                    }
                    DisplayCurrentImage();
                    break;

                case SortDialogMode.SDM_ReviewSeeds:
                    int autoRotationMultiplier = (chkMirrorImage.Checked ? -1 : +1);
                    RotateSeedImage(autoRotationMultiplier);
                    break;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnRightLargeStep_Click(object sender, EventArgs e)
        {
            try
            {
                switch (_SortDialogMode)
                {
                case SortDialogMode.SDM_SortImages:
                case SortDialogMode.SDM_ReviewImages:
                    if (m_groupImageLists[m_currentImageGroup].Count == 0)
                        m_currentImageInGroup = -1;
                    else
                    {
                        m_currentImageInGroup += LARGE_IMAGE_SKIP;
                        if (m_currentImageInGroup >= m_groupImageLists[m_currentImageGroup].Count)
                        {
                            m_currentImageInGroup = m_groupImageLists[m_currentImageGroup].Count - 1;
                        }
                    }
                    DisplayCurrentImage();
                    break;
            
                case SortDialogMode.SDM_ReviewSeeds:
                    int autoRotationMultiplier = (chkMirrorImage.Checked ? -1 : +1);
                    RotateSeedImage(LARGE_ANGLE_INCREMENT_deg * autoRotationMultiplier);
                    break;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnDeleteImage_Click (object sender, EventArgs e)
        {
            try
            {
                if (m_currentImageGroup != -1 && m_currentImageInGroup != -1)
                {
                    string FileLocation = Path.Combine(m_groupInfos[m_currentImageGroup].GroupPath, m_groupImageLists[m_currentImageGroup][m_currentImageInGroup].Filename);
                    if (System.IO.File.Exists (FileLocation))
                    {
                        m_groupImageLists[m_currentImageGroup].RemoveAt (m_currentImageInGroup);
                        UpdateCurrentImageInGroup ();
                        DisplayCurrentImage ();
                        System.IO.File.Delete (FileLocation);
                        UpdateGroupState(m_currentImageGroup);
                    }
                    UpdateEmptySetStates();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_currentImageGroup != -1)
                {
                    for (int i = 0; i < m_groupImageLists[m_currentImageGroup].Count; i++)
                    {
                        string FileLocation = Path.Combine(m_groupInfos[m_currentImageGroup].GroupPath, m_groupImageLists[m_currentImageGroup][i].Filename);
                        if (System.IO.File.Exists(FileLocation))
                        {
                            System.IO.File.Delete(FileLocation);
                        }
                    }

                    m_groupImageLists[m_currentImageGroup].Clear();
                    m_currentImageInGroup = -1;
                    UpdateGroupState(m_currentImageGroup);
                    UpdateEmptySetStates();
                    DisplayCurrentImage();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void btnDisableAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = NDX_IG_FIRST_BODYMAKER; i < m_groupInfos.Count; i++)
                {
                    if (IsGroupEnabled (i))
                    {
                        _ModificationsMade = true;
                    }
                    bool isGroupRejected = IsGroupRejected (i);
                    SetGroupState (i, false, isGroupRejected, false);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void btnEnableAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = NDX_IG_FIRST_BODYMAKER; i < m_groupInfos.Count; i++)
                {
                    if (!IsGroupEnabled (i))
                    {
                        _ModificationsMade = true;
                    }
                    bool isGroupRejected = IsGroupRejected (i);
                    SetGroupState (i, true, isGroupRejected, false);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnUnsortImage_Click(object sender, EventArgs e)
        {
            try
            {
                MoveImageToGroup(m_currentImageGroup, NDX_IG_UNSORTED_GROUP, m_currentImageInGroup);
                DisplayCurrentImage();
                UpdateEmptySetStates();
            }
            catch (Exception err)
            {
                if (DefaultExceptionHandler.Handle (err))
                {
                    throw ;
                }
            }
        }

        private void Event_btnIDButton_Click(object sender, EventArgs e)
        {
            try
            {
                ucBMIDGroupButton btn = sender as ucBMIDGroupButton;
                if (btn != null)
                {
                    IDControlTag tag    = (IDControlTag) btn.Tag;
                    int ndxGroup        = GroupIndexFromIDControlIndex(tag._Index);

                    m_lastSelectedGroup = ndxGroup;
                    switch (_SortDialogMode)
                    {
                    case SortDialogMode.SDM_SortImages:
                        MoveImageToGroup (NDX_IG_UNSORTED_GROUP, ndxGroup, m_currentImageInGroup);
                        DisplayCurrentImage ();
                        break;

                    case SortDialogMode.SDM_ReviewImages:
                        m_selectedGroup = ndxGroup;
                        SwitchToImageGroup (ndxGroup);
                        UpdateIDStates ();
                        if (m_groupInfos[ndxGroup].GroupEnabled)
                        {
                            btnDisableID.Text = GetText("@Disable ID");
                        }
                        else
                        {
                            btnDisableID.Text = GetText("@Enable ID");
                        }
                        btnRejectID._IsPressed = m_groupInfos[ndxGroup].GroupRejected;
                        DisplayCurrentImage ();
                        break;

                    case SortDialogMode.SDM_ReviewSeeds:
                        m_currentImageGroup = ndxGroup;
                        m_selectedGroup = ndxGroup;
                        UpdateIDStates ();
                        DisplaySeedImage ();
                        string strFilename  = Path.ChangeExtension (m_groupInfos[m_currentImageGroup].GroupFolderName, ".bmp");
                        string FileLocation = Path.Combine (_BodyMakerPath, strFilename);
                        PrimeSeedImage (FileLocation);
                        m_currentRotateAngle_deg = 0;
                        break;
                    }

                    UpdateEmptySetStates ();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }


        private void Event_btnAssignAsSeed_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_currentImageGroup >= NDX_IG_FIRST_BODYMAKER && m_currentImageInGroup != -1)
                {
                    string SourceFilename = Path.Combine(m_groupInfos[m_currentImageGroup].GroupPath, m_groupImageLists[m_currentImageGroup][m_currentImageInGroup].Filename);
                    MakeSeedImage(SourceFilename, m_groupInfos[m_currentImageGroup].GroupFolderName);
                }
                _ModificationsMade = true;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnDisableID_Click(object sender, EventArgs e)
        {
            try
            {
                bool isGroupEnabled     = IsGroupEnabled (m_currentImageGroup);
                bool isGroupRejected    = IsGroupRejected (m_currentImageGroup);
                SetGroupState(m_currentImageGroup, !isGroupEnabled, isGroupRejected, false);
                if (m_groupInfos[m_currentImageGroup].GroupEnabled)
                {
                    btnDisableID.Text = GetText("@Disable ID");
                }
                else
                {
                    btnDisableID.Text = GetText("@Enable ID");
                }
                _ModificationsMade      = true;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnRejectID_Click(object sender, EventArgs e)
        {
            try
            {
                bool isGroupEnabled     = IsGroupEnabled (m_currentImageGroup);
                bool isGroupRejected    = btnRejectID._IsPressed;
                SetGroupState(m_currentImageGroup, isGroupEnabled, isGroupRejected, true);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_chkMirrorImage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_MirrorImage = chkMirrorImage.Checked;
                switch (_SortDialogMode)
                {
                case SortDialogMode.SDM_SortImages:
                case SortDialogMode.SDM_ReviewImages:
                    DisplayCurrentImage();
                    break;

                case SortDialogMode.SDM_ReviewSeeds:
                    DisplaySeedImage();
                    break;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void Event_btnRemoveID_Click (object sender, EventArgs e)
        {
            try
            {
                // compute visible rows
                int cRowsUsedBefore = GetVisibleIDRowCount();

                if (m_currentImageGroup >= NDX_IG_FIRST_BODYMAKER && m_currentImageGroup < m_groupInfos.Count)
                {
                    if (m_groupImageLists[m_currentImageGroup].Count == 0)
                    {
                        int ndxDeadGroup    = m_currentImageGroup;
                        int numericID       = m_groupInfos[ndxDeadGroup].GroupNumericID;
                        string label        = m_groupDisplayNameByNumericID[numericID];

                        // mark label for removal from _LabelByCorrelationIndex
                        m_deletedLabels.Add (label);

                        // Delete the Body Maker folder
                        string strDeleteLocation = (string) m_groupInfos[m_currentImageGroup].GroupPath;
                        if (Directory.Exists(strDeleteLocation))
                        {
                            Directory.Delete(strDeleteLocation, true);
                        }

                        // Move everything to left
                        for (int GroupIndex = m_currentImageGroup; GroupIndex < m_groupInfos.Count - 1; GroupIndex++)
                        {
                            int DestinationGroup = GroupIndex;
                            int SourceGroup = GroupIndex + 1;

                            m_groupImageLists[DestinationGroup].Clear();
                            foreach (BMID_ImageInformation srcImageInfo in m_groupImageLists[SourceGroup])
                            {
                                m_groupImageLists[DestinationGroup].Add(srcImageInfo);
                            }
                        }

                        // destroy the button
                        m_groupImageLists[m_groupInfos.Count - 1].Clear();
                        _IDButtons[m_currentImageGroup - NDX_IG_FIRST_BODYMAKER].Visible = false;
                        _IDButtons[m_currentImageGroup - NDX_IG_FIRST_BODYMAKER].Enabled = false;

                        // remove label info
                        m_groupInfos.RemoveAt(m_currentImageGroup);
                        m_currentImageGroup = -1;

                        SortGroupIDButtons();

                        // Switch to next valid group
                        if (m_groupInfos.Count > 1)
                        {
                            m_selectedGroup = (ndxDeadGroup < m_groupInfos.Count) ? ndxDeadGroup : (ndxDeadGroup - 1);

                            if (m_selectedGroup < NDX_IG_FIRST_BODYMAKER)
                            {
                                m_selectedGroup = NDX_IG_FIRST_BODYMAKER;
                            }
                        }
                        else
                        {
                            m_selectedGroup = -1;
                            udNewID.Value = udNewID.MinValue;
                        }

                        SwitchToImageGroup(m_selectedGroup);
                        UpdateIDStates();
                        if (m_selectedGroup >= 0)
                        {
                            if (m_groupInfos[m_selectedGroup].GroupEnabled)
                            {
                                btnDisableID.Text = GetText("@Disable ID");
                            }
                            else
                            {
                                btnDisableID.Text = GetText("@Enable ID");
                            }
                        }
                        DisplayCurrentImage();

                        UpdateEmptySetStates();

                        _ModificationsMade = true;

                        int cRowsUsedAfter = GetVisibleIDRowCount();
                        if (cRowsUsedAfter != cRowsUsedBefore)
                        {
                            UpdateDialogSize ();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private class Factory : ITemplateControlFactory
        {
            #region ITemplateControlFactory Members

            public Control NewControl(int row, int column, Control ctrlTemplate)
            {
                if (ctrlTemplate is ucBMIDGroupButton)
                {
                    return new ucBMIDGroupButton();
                }
                throw new IllegalDefaultCase("Type not handled: " + ctrlTemplate.GetType().Name);
            }
            #endregion
        }

        private Control[,] CreateIDTable()
        {
            TableLayoutTemplate template = new TableLayoutTemplate();
            Factory factory = new Factory();
            TableLayoutPanel tplTable = tlIDs;

            ColumnStyle colSpacer = new ColumnStyle(SizeType.Absolute, 5);
            RowStyle rowSpacer = new RowStyle(SizeType.Absolute, 5);

            // ID grid size (we will pad the grid with +2 to center the buttons)
            int cButtonRows = 3;

            // compensate for headroom
            int col_PadTop = 0;
            if (col_PadTop != 0)
            {
                ++cButtonRows;
            }

            // default to some dims which will cause the table to esimate a 'reasonable' size
            int cButtonCols = 0;
            {
                if (cButtonCols == 0)
                {
                    // smallest column count which is 'reasonable' (for our sorting to still work somewhat better on short lists)
                    // NOTE we must consume template columns 0 and 1 which would be default initialized...
                    const int minColDefault     = 15;

                    cButtonCols                 += minColDefault;
                }
            }

            Control[,] arCells;
            if (cButtonCols > 1)
            {
                arCells             = template.ExtendTableColumns(tplTable, (cButtonCols - 1), 0, factory, colSpacer);
                Control[,] arRows   = template.ExtendTableRows(tplTable, (cButtonRows - 1), 0, factory, rowSpacer);

                for (int row = 1; row < cButtonRows; ++row)
                {
                    int cRows   = row + 1;
                    arCells     = new Control [cRows, cButtonCols];
                    for (int r = 0; r < cRows; ++r)
                    {
                        for (int c = 0; c < cButtonCols; ++c)
                        {
                            arCells[r, c] = arRows[r, 2 * c];
                        }
                    }
                }
            }
            else
            {
                arCells         = new Control[1, 1];
                arCells[0, 0]   = btnID0;
            }

            return arCells;
        }

        private void RegisterEventHandlers()
        {
            foreach (ucBMIDGroupButton button in _IDButtons)
            {
                button.Click += new EventHandler(this.Event_btnIDButton_Click);
            }
        }

        #endregion

        #region Labels

        private string _GroupLabelsFullPath
        {
            get
            {
                return Path.Combine(_BodyMakerPath, "group-labels.txt");
            }
        }

        private void ExtractGroupLabels()
        {
            for(int ndx=0; ndx < m_groupInfos.Count; ++ndx)
            {
                int    numericID    = m_groupInfos[ndx].GroupNumericID;
                string groupLabel   = m_groupInfos[ndx].GroupLabel;

                if (m_groupDisplayNameByNumericID.ContainsKey(numericID))
                {
                    m_groupDisplayNameByNumericID[numericID] = groupLabel;
                }
            }

            RemoveDuplicateDisplayLabels();
        }

        private void RemoveDuplicateDisplayLabels()
        {
            // check for duplicate entries
            int minID           = (int) udNewID.MinValue;
            int maxIDinclusive  = (int) udNewID.MaxValue;

            Dictionary<string, int> DuplCounts  = new Dictionary<string,int>();  // label => duplicate count FYI cannot be 1
            int DuplSum         = 0;                                             // summed duplicates
            foreach (KeyValuePair<int,string> entry in m_groupDisplayNameByNumericID)
            {
                if (!DuplCounts.ContainsKey(entry.Value))
                {
                    DuplCounts.Add(entry.Value, 1);
                }
                else
                {
                    DuplCounts[entry.Value] = DuplCounts[entry.Value] + 1;
                    ++DuplSum;
                }
            }

            // avoid extra looping if we did not find any duplicate labels
            if (DuplSum > 0)
            {
                foreach (KeyValuePair<string, int> entry in DuplCounts)
                {
                    if (entry.Value > 1)
                    {
                        bool foundEntry = false;

                        for(int ndxIndex = minID; ndxIndex <= maxIDinclusive; ++ ndxIndex)
                        {
                            string strLabel = m_groupDisplayNameByNumericID[ndxIndex];
                            if (strLabel == entry.Key)
                            {
                                if (foundEntry)
                                {
                                    // replace the text in the file with one we know is not in use yet (hopefully)
                                    m_groupDisplayNameByNumericID[ndxIndex] = Misc.Text.Number.Format(ndxIndex);
                                }
                                else
                                {
                                    // don't replace the first label entry
                                    foundEntry = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SaveGroupLabels()
        {
            _LabelByCorrelationIndex.Clear(); // better seen to be out of date than long out-of-date
            for(int ndx=0; ndx < m_groupInfos.Count; ++ndx)
            {
                int    numericID    = m_groupInfos[ndx].GroupNumericID;
                string groupLabel   = m_groupInfos[ndx].GroupLabel;

                if (NDX_IG_FIRST_BODYMAKER <= numericID && numericID < NDX_IG_END_BODYMAKERS)
                {
                    _LabelByCorrelationIndex.Add (numericID, groupLabel);
                }
            }
        }

        // Load labels based on the labels received, the ones that already exist or create a new one.
        private bool LoadGroupLabels()
        {
            bool UnhandledExceptions = false;

            {
                int minCorr            = (int) udNewID.MinValue;
                int maxCorr            = (int) udNewID.MaxValue;

                m_groupDisplayNameByNumericID.Clear();

                for (int numericID=minCorr; numericID <= maxCorr; ++numericID)
                {
                    string defaultName = "internal-placeholder" + numericID;
                    m_groupDisplayNameByNumericID.Add(numericID, defaultName);
                }
            }

            string[] DirNames           = Directory.GetDirectories (_BodyMakerPath);

            Dictionary<int, string[]> DirectoriesToBeRenamed = new Dictionary<int, string[]> ();

            Dictionary<int, string> InvalidLabels = new Dictionary<int, string>();

            // Rename the directories with the labels
            foreach (string FullDirName in DirNames)
            {
                string BaseDir = Path.GetFileName(FullDirName);
                int BaseDirNum;
                if (Int32.TryParse(BaseDir,out BaseDirNum))
                {
                    if (!_LabelByCorrelationIndex.ContainsKey(BaseDirNum))
                    {
                        // need to rename
                        //      - this directory corresponds to a correlation index whose label was not included in the _LabelByCorrelationIndex map
                        //      => move it and its seed file to a temp directory pending renaming
                        int ndxInternalID = -1;
                        for (int ndxTest = NDX_IG_FIRST_BODYMAKER; ndxTest < NDX_IG_END_BODYMAKERS; ++ndxTest)
                        {
                            // find an unused directory pre-seeded with the defaults
                            if (!_LabelByCorrelationIndex.ContainsKey(ndxTest) && !DirectoriesToBeRenamed.ContainsKey(ndxTest))
                            {
                                string TestPath = Path.Combine(_BodyMakerPath, ndxTest.ToString(CultureInfo.InvariantCulture));
                                if (!Directory.Exists(TestPath))
                                {
                                    ndxInternalID = ndxTest;
                                    break;
                                }
                            }
                        }
                        if (ndxInternalID >= 0)
                        {
                            string FullDirName2     = FullDirName;
                            string FullIndexDirName = Path.Combine (_BodyMakerPath, ndxInternalID.ToString(CultureInfo.InvariantCulture));
                            string FullSeedName     = Path.ChangeExtension(FullDirName, "bmp");
                            string FullIndexName    = Path.Combine  (_BodyMakerPath, Path.ChangeExtension(ndxInternalID.ToString(CultureInfo.InvariantCulture), "bmp"));
                            try
                            {
                                string[] aElements =  new string[7] 
                                {
                                    FullDirName2, 
                                    FullSeedName, 
                                    FullIndexDirName, 
                                    FullIndexName,
                                    null,
                                    null, 
                                    null } ;

                                if (File.Exists(FullSeedName))
                                {
                                    aElements[6] = string.Empty;
                                }

                                DirectoriesToBeRenamed.Add(ndxInternalID, aElements);
                                InvalidLabels.Add (ndxInternalID, Misc.Text.Number.Format(BaseDirNum));
                            }
                            catch (Exception ex)
                            {
                                UnhandledExceptions = true;
                                if (DefaultExceptionHandler.Handle (ex))
                                {
                                    if (DefaultExceptionHandler.IsFatalException (ex))
                                    {
                                        throw;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (KeyValuePair<int, string[]> entry in DirectoriesToBeRenamed)
            {

                string oldDir       = DirectoriesToBeRenamed[entry.Key][0];
                string oldSeed      = DirectoriesToBeRenamed[entry.Key][1];
                int    newIDunused  = 0;
                bool   testOK       = false;
                do
                {
                    string newDir       = oldDir + "_temp" + newIDunused;
                    string newSeed      = oldSeed + "_temp" + newIDunused + ".bmp";
                    if(!Directory.Exists(newDir) && !System.IO.File.Exists(newSeed))
                    {
                        DirectoriesToBeRenamed[entry.Key][4] = newDir;
                        DirectoriesToBeRenamed[entry.Key][5] = newSeed;
                        testOK = true;
                    }
                    ++newIDunused;
                } while(!testOK);
            }

            foreach (KeyValuePair<int, string[]> entry in DirectoriesToBeRenamed)
            {
                string FullDirName1 = DirectoriesToBeRenamed[entry.Key][0];
                string FullSeedName = DirectoriesToBeRenamed[entry.Key][1];
                string FullDirName2 = DirectoriesToBeRenamed[entry.Key][4];
                string FullSeedName2= DirectoriesToBeRenamed[entry.Key][5];
                bool   DirMoveOK    = false;
                bool   SeedMoveOK   = false;
                try
                {
                    System.IO.Directory.Move (FullDirName1, FullDirName2);
                    DirMoveOK = true;
                    if (DirectoriesToBeRenamed[entry.Key][6] == string.Empty)
                    {
                        System.IO.File.Move (FullSeedName, FullSeedName2);
                        SeedMoveOK = true;
                    }
                }
                catch (Exception ex)
                {
                    UnhandledExceptions = true;
                    if (!DirMoveOK)
                    {
                        Trace.writeIntErr (Msg.L ("@Failed to move {0} to {1}, message: {2}", 
                                                          FullDirName1, FullDirName2, ex.Message));
                    }
                    if (!SeedMoveOK)
                    {
                        Trace.writeIntErr (Msg.L ("@Failed to move {0} to {1}, message: {2}", 
                                                          FullSeedName, FullSeedName2, ex.Message));
                    }
                }
            }

            foreach (KeyValuePair<int, string[]> entry in DirectoriesToBeRenamed)
            {
                string FullDirName2 = DirectoriesToBeRenamed[entry.Key][4];
                string FullSeedName2= DirectoriesToBeRenamed[entry.Key][5];
                string FullDirName3 = DirectoriesToBeRenamed[entry.Key][2];
                string FullSeedName3= DirectoriesToBeRenamed[entry.Key][3];
                bool   DirMoveOK    = false;
                bool   SeedMoveOK   = false;
                try
                {
                    System.IO.Directory.Move (FullDirName2, FullDirName3);
                    DirMoveOK = true;
                    if (DirectoriesToBeRenamed[entry.Key][6] == string.Empty)
                    {
                        System.IO.File.Move (FullSeedName2, FullSeedName3);
                        SeedMoveOK = true;
                    }

                    _LabelByCorrelationIndex.Add (entry.Key, InvalidLabels[entry.Key]);
                }
                catch (Exception ex)
                {
                    UnhandledExceptions = true;
                    if (!DirMoveOK)
                    {
                        Trace.writeIntErr (Msg.L ("@Failed to move {0} to {1}, message: {2}", 
                                                              FullDirName2, FullDirName3, ex.Message));
                    }
                    if (!SeedMoveOK)
                    {
                        Trace.writeIntErr (Msg.L ("@Failed to move {0} to {1}, message: {2}", 
                                                              FullSeedName2, FullSeedName3, ex.Message));
                    }
                }
            }

            foreach (KeyValuePair<int, string> entry in _LabelByCorrelationIndex)
            {
                //      => set their labels with the values that where already in the dictionary
                if (m_groupDisplayNameByNumericID.ContainsKey(entry.Key))
                {
                    m_groupDisplayNameByNumericID[entry.Key] = _LabelByCorrelationIndex[entry.Key];
                }
            }

            // create missing directories
            //  there won't be anything in the directory if they are missing. No need to move anything.
            foreach (int CorrelationIndex in _LabelByCorrelationIndex.Keys)
            {
                if (NDX_IG_FIRST_BODYMAKER <= CorrelationIndex && CorrelationIndex < NDX_IG_END_BODYMAKERS)
                {
                    string fullCorrDirName = Path.Combine (_BodyMakerPath, CorrelationIndex.ToString(CultureInfo.InvariantCulture));
                    if (!Directory.Exists (fullCorrDirName))
                    {
                        try
                        {
                            Directory.CreateDirectory (fullCorrDirName);
                        }
                        catch (Exception ex)
                        {
                            UnhandledExceptions = true;
                            if (DefaultExceptionHandler.Handle (ex))
                            {
                                if (DefaultExceptionHandler.IsFatalException (ex))
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }
            }

            RemoveDuplicateDisplayLabels();

            return !UnhandledExceptions;
        }

        private int IDControlIndexFromGroupIndex(int groupIndex)
        {
            return groupIndex - NDX_IG_FIRST_BODYMAKER;
        }

        private int GroupIndexFromIDControlIndex(int idControlIndex)
        {
            return idControlIndex + NDX_IG_FIRST_BODYMAKER;
        }

        private class IDControlTag
        {
            public readonly int _Index;
            public int? _ID = null;

            public IDControlTag(int index)
            {
                _Index = index;
            }
        }

        #endregion

        #region ID controls

        private int FindNextAvailableNumericID()
        {
            int lastNumericID = -1;
            for (int i = 0; i < m_groupInfos.Count; ++i)
            {
                if (m_groupInfos[i].GroupNumericID > lastNumericID)
                {
                    lastNumericID = m_groupInfos[i].GroupNumericID;
                }
            }
            int nextAvailableNumericID  = FindNextAvailableNumericIDAfter(lastNumericID);
            return nextAvailableNumericID;
        }

        private void SetInitialNewIDInputValue()
        {
            int nextNumericID   = FindNextAvailableNumericID();
            const int invalidID = int.MinValue;
            if (nextNumericID != invalidID)
            {
                udNewID.Value = nextNumericID;
            }
            else
            {
                // arguably unneccessary since the call to IsAnyNumericIDAvailable() should handle this
                udNewID.Value = udNewID.MinValue;
            }
        }

        private void UpdateNewIDButtonState()
        {
            bool IsNumericRangeAvailable    = IsAnyNumericIDAvailable();
            btnCreateNewID.Enabled          = IsNumericRangeAvailable;
        }

        private void Event_udNewID_ValueChanged (object sender, EventArgs e)
        {
            try
            {
                // enable/disable the data-input button
                UpdateNewIDButtonState();

            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private void UpdateGroupLabelText(int ndxGroup)
        {
            int ndxButton = IDControlIndexFromGroupIndex(ndxGroup);
            if (0 <= ndxButton && ndxButton < _IDButtons.Length)
            {
                bool validIndex             = (m_groupInfos != null && ndxGroup < m_groupInfos.Count);
                _IDButtons[ndxButton].Text  = validIndex ? m_groupInfos[ndxGroup].GroupDisplayName : Misc.Text.Number.Format(ndxGroup);
            }
        }

        private void UpdateGroupLabelTexts()
        {
            foreach (ucBMIDGroupButton btn in _IDButtons)
            {
                IDControlTag tag = (IDControlTag) btn.Tag;
                UpdateGroupLabelText(GroupIndexFromIDControlIndex(tag._Index));
            }
        }

        private bool ChangeLabel(int ndxGroup, string sNewLabel)
        {
            if (ndxGroup < NDX_IG_FIRST_BODYMAKER)
            {
                return false;
            }

            if (ndxGroup >= NDX_IG_END_BODYMAKERS)
            {
                return false; // out of date label dictionary
            }

            if (m_groupInfos == null)
            {
                return false;
            }

            if (ndxGroup >= m_groupInfos.Count)
            {
                return false;
            }

            int numericID               = m_groupInfos[ndxGroup].GroupNumericID;

            string sOldLabel            = m_groupDisplayNameByNumericID[numericID];

            m_groupDisplayNameByNumericID[numericID] = sNewLabel;

            m_groupInfos[ndxGroup].GroupLabel = sNewLabel;

            bool wasInUse = (sNewLabel != sOldLabel);

            // so it can be re-used
            m_deletedLabels.Remove (sNewLabel);

            // so it can't be re-used
            if (wasInUse)
            {
                m_deletedLabels.Add (sOldLabel);
            }

            // push the label down to the button too
            UpdateGroupLabelText(ndxGroup);

            // label changes can change sort order
            SortGroupIDButtons ();

            UpdateIDStates();

            return true;
        }

        // allow someone to change the label
        private void Event_btnChangeLabel_Click (object sender, EventArgs e)
        {
            try
            {
                if (m_selectedGroup < 0)
                {
                    return;
                }

                if (m_selectedGroup >= NDX_IG_END_BODYMAKERS)
                {
                    return; // out of date label dictionary
                }

                if (m_selectedGroup >= m_groupInfos.Count)
                {
                    return;
                }

                if (null == m_groupInfos[m_selectedGroup])
                {
                    return; // no label to change
                }

                int numericID           = m_groupInfos[m_selectedGroup].GroupNumericID;
                string sOldLabel        = m_groupDisplayNameByNumericID[numericID];
                bool placeholderLabel   = sOldLabel.StartsWith("internal-placeholder");
                if (placeholderLabel)
                {
                    sOldLabel = GetText("@New Label"); // for the placeholder
                }

                LabelTextValidator validator    = new LabelTextValidator (sOldLabel, this);

                string sNewLabel                = sOldLabel;

                // prompt user
                bool OK = false;
                using (FormEditNameV2 f = new FormEditNameV2(GetText("@Rename"), sOldLabel,
                                                             new TextValidator(validator.ValidateLabelText)))
                {
                    DialogResult rslt = f.ShowDialog(this);
                    if (rslt == DialogResult.OK || rslt == DialogResult.Yes)
                    {
                        sNewLabel = f._Text;
                        OK = true;
                    }
                }

                // effect change
                if (OK)
                {
                    ChangeLabel(m_selectedGroup, sNewLabel);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        // allow someone to display the default labels - so they get an idea of what they will get if they don't name everything 
        private void Event_chkShowDefaultLabels_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateGroupLabelTexts();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }

        private class LabelTextValidator
        {
            private readonly string m_sOldLabel;     // regardless of placeholder
            private readonly FormBMIDImageSorter m_outer;

            public LabelTextValidator (string sOldLabel, FormBMIDImageSorter outer)
            {
                m_outer         = outer;
                m_sOldLabel     = sOldLabel;
            }

            public ValidationResult ValidateLabelText (string sNewLabel)
            {
                sNewLabel           = sNewLabel.Trim();
                bool labelChanged   = (sNewLabel != m_sOldLabel);
                if (labelChanged)
                {
                    if (sNewLabel.Length > m_outer._MaxLabelLength_chars)
                    {
                        return new ValidationResult(ValidationResult.Value.Error, m_outer.GetText("@The name is too long (max. {0} characters, found {1} characters).", m_outer._MaxLabelLength_chars, sNewLabel.Length));
                    }

                    // check for collision with in-use names
                    if (m_outer.m_groupDisplayNameByNumericID.ContainsValue(sNewLabel) && (!m_outer.m_deletedLabels.Contains(sNewLabel)))
                    {
                        return new ValidationResult(ValidationResult.Value.Error, m_outer.GetText("@The name already exists."));
                    }

                    // check for collision with internal-placeholder's
                    if (sNewLabel.StartsWith("internal-placeholder"))
                    {
                        return new ValidationResult(ValidationResult.Value.Error, m_outer.GetText("@This name is reserved."));
                    }
                }

                return ValidationResult.OK;
            }
        }

        #endregion        

        #region Sorting ID - movement around data

        public class BMID_GroupInformation
        {
            public string GroupFolderName;
            public string GroupPath;
            public int    GroupIndex;
            public bool   GroupEnabled;
            public bool   GroupRejected;
            public int    GroupNumericID;

            public class Comparer : IComparer<BMID_GroupInformation>
            {
                private CultureInfo _Culture;
                public Comparer ()
                {
                    _Culture = CurrentLanguageSettings._LanguageSettings._Culture;
                }
                public int Compare(FormBMIDImageSorter.BMID_GroupInformation lhs, FormBMIDImageSorter.BMID_GroupInformation rhs)
                {
                    if (ReferenceEquals(lhs, rhs))
                    {
                        return 0;
                    }

                    if (ReferenceEquals(lhs, null))
                    {
                        return -1;
                    }

                    if (ReferenceEquals(null, rhs))
                    {
                        return 1;
                    }

                    if (lhs.GroupIndex == NDX_IG_UNSORTED_GROUP)
                    {
                        if (lhs.GroupIndex != rhs.GroupIndex)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }

                    if (rhs.GroupIndex == NDX_IG_UNSORTED_GROUP)
                    {
                        if (lhs.GroupIndex != rhs.GroupIndex)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }

                    if (lhs.GroupLabel == string.Empty)
                    {
                        if (lhs.GroupLabel != rhs.GroupLabel)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }

                    if (rhs.GroupLabel == string.Empty)
                    {
                        if (lhs.GroupLabel != rhs.GroupLabel)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }


                    if  (lhs.ParsedNumber_  != null
                     &&  rhs.ParsedNumber_  != null)
                    {
                        // compare both strings numerically
                        int cmpHead = String.Compare(lhs.m_parsedHead, rhs.m_parsedHead, false, _Culture);
                        if (cmpHead != 0)
                            return cmpHead;

                        int cmpNum  = lhs.ParsedNumber_.Value - rhs.ParsedNumber_.Value;
                        if (cmpNum != 0)
                            return cmpNum;

                        int cmpTail = String.Compare(lhs.m_parsedTail, rhs.m_parsedTail, false, _Culture);
                        return cmpTail;
                    }
                    else if (lhs.ParsedNumber_ != null)
                    {
                        return -1; // lhs-as-number comes before rhs-as-plain-string
                    }
                    else if (rhs.ParsedNumber_ != null)
                    {
                        return 1; // lhs-as-plain-string comes after rhs-as-number
                    }
                    else
                    {
                        // get consistent ordering if neither one parsed as a number
                        return String.Compare(lhs.GroupLabel, rhs.GroupLabel, false, _Culture);
                    }
                }
            }

            private string              m_groupLabel        = "";
            public string               GroupLabel
            {
                get
                {
                    return m_groupLabel;
                }
                set
                {
                    value = value ?? "";
                    bool LabelChanged = (GroupLabel != value);
                    m_groupLabel = value;
                    if (LabelChanged)
                        OnGroupLabelChanged();
                }
            }
            public string GroupDisplayName
            {
                get
                {
                    return GroupLabel;
                }
            }

            bool        m_triedParse        = false;
            int?        m_parsedNumber_     = null;
            string      m_parsedHead;
            string      m_parsedTail;

            public int? ParsedNumber_
            {
                get
                {
                    if (!m_triedParse)
                    {
                        string strDisplayName       = this.GroupLabel ?? "";
                        int iDigitRangeBegin, iDigitRangeLen;
                        if(Misc.Text.Strings.ExtractDigitRange(strDisplayName, 0, strDisplayName.Length, out iDigitRangeBegin, out iDigitRangeLen))
                        {
                            string substr           = strDisplayName.Substring(iDigitRangeBegin, iDigitRangeLen);
                            int parsedNumber;
                            CultureInfo cultureUsed = LanguageHelper.GetSelectedLanguage();
                            if(int.TryParse (substr, System.Globalization.NumberStyles.Integer, cultureUsed, out parsedNumber))
                            {
                                m_parsedNumber_ = parsedNumber;
                            }

                            // also record the head-in-tail for sorting
                            m_parsedHead        = strDisplayName.Substring(0, iDigitRangeBegin);
                            m_parsedTail        = strDisplayName.Substring(iDigitRangeBegin + iDigitRangeLen);
                        }
                        m_triedParse = true;
                    }
                    return m_parsedNumber_;
                }
            }

            protected virtual void OnGroupLabelChanged()
            {
                m_triedParse     = false;
                m_parsedNumber_  = null;
            }

            public override string ToString ()
            {
                return  (GroupDisplayName??"(null)") + " ["
                    +   (GroupFolderName??"(null)") 
                    +   "]";
            }
        }

        #endregion        

        private void UpdateGroupInfos()
        {
            for (int i = 0; i < m_groupInfos.Count; i++)
            {
                string GroupFolder = m_groupInfos[i].GroupPath;
                if (GroupFolder != null)
                {
                    if (GroupFolder == _BodyMakerPath)
                    {
                        m_groupImageLists[NDX_IG_UNSORTED_GROUP].Clear ();
                        string[] UnsortedImages = DirectoryHelper.GetDirectoryFiles (_BodyMakerPath, "*.bmp");
                        foreach (string UnsortedImage in UnsortedImages)
                        {
                            string FileName = Path.GetFileName (UnsortedImage);
                            int FileIndex = GetFileIndex (FileName);
                            if (FileIndex != -1)
                            {
                                BMID_ImageInformation imageInfo = new BMID_ImageInformation ();
                                imageInfo.BMIDGroupID     = NDX_IG_UNSORTED_GROUP;
                                imageInfo.Filename        = FileName;
                                imageInfo.FileIndex       = FileIndex;
                                m_groupImageLists[NDX_IG_UNSORTED_GROUP].Add (imageInfo);
                            }
                        }
                    }
                    else if (IsGroupEnabled (i))
                    {
                        m_groupImageLists[i].Clear ();
                        string[] GroupedImages = DirectoryHelper.GetDirectoryFiles (m_groupInfos[i].GroupPath, "*.bmp");
                        foreach (string GroupedImage in GroupedImages)
                        {
                            string FileName = Path.GetFileName (GroupedImage);
                            int FileIndex = GetFileIndex (FileName);
                            if (FileIndex != -1)
                            {
                                BMID_ImageInformation imageInfo = new BMID_ImageInformation ();
                                imageInfo.BMIDGroupID     = i;
                                imageInfo.Filename        = FileName;
                                imageInfo.FileIndex       = FileIndex;
                                m_groupImageLists[i].Add (imageInfo);
                            }

                        }

                        UpdateGroupState (i);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (m_unrotatedSeedBitmap != null)
                    {
                        m_unrotatedSeedBitmap.Dispose();
                        m_unrotatedSeedBitmap = null;
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        protected virtual void OnOK ()
        {
            DialogResult = DialogResult.OK;
            SaveGroupLabels();
        }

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
                    case ControlButton.Apply:
                    case ControlButton.Redo:
                    case ControlButton.Help:
                    case ControlButton.Legend:
                    case ControlButton.World:
                    default:
                        throw new IllegalDefaultCase (e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle (ex))
                {
                    throw;
                }
            }
        }
     
        private void Event_btnLeft_MouseDown(object sender, MouseEventArgs e)
        {
            m_dtAutoRotateMouseDown = DateTime.Now;
            m_isAutoRotating        = true;
            m_autoUpdateCtr         = 0;
            int autoRotationMultiplier  = (chkMirrorImage.Checked ? -1 : +1);
            m_autoRotateStep_deg    = -1 * autoRotationMultiplier;  
            tmrUpdate.Enabled       = true;
        }

        private void Event_btnRight_MouseDown(object sender, MouseEventArgs e)
        {
            m_dtAutoRotateMouseDown = DateTime.Now;
            m_isAutoRotating        = true;
            m_autoUpdateCtr         = 0;
            int autoRotationMultiplier  = (chkMirrorImage.Checked ? -1 : +1);
            m_autoRotateStep_deg    = +1 * autoRotationMultiplier;
            tmrUpdate.Enabled       = true;
        }

        private void Event_btnLeft_MouseUp(object sender, MouseEventArgs e)
        {
            m_isAutoRotating        = false;
            tmrUpdate.Enabled       = false;
        }

        private void Event_btnRight_MouseUp(object sender, MouseEventArgs e)
        {
            m_isAutoRotating        = false;
            tmrUpdate.Enabled       = false;
        }

        private void Event_tmrUpdate_Tick(object sender, EventArgs e)
        {
            if (m_isAutoRotating)
            {
                DateTime now = DateTime.Now;
                if ((now - m_dtAutoRotateMouseDown).TotalMilliseconds > m_autoRotateUpdateDelay_ms)
                {
                    m_autoUpdateCtr++;
                    if (m_autoUpdateCtr == 10)
                    {
                        // start rotating faster
                        m_autoRotateStep_deg *= AUTO_UPDATE_LARGE_ANGLE_INCREMENT_deg;
                    }
                    RotateSeedImage(m_autoRotateStep_deg);
                }
            }
        }

        public FormBMIDImageSorter(FormBMIDImageSorter.Settings settings)
        {
            _MachinePartName                    = settings.MachinePartName;
            _LabelByCorrelationIndex            = new Dictionary<int, string>(settings.LabelByCorrelationIndex);
            _Title                              = settings.DialogTitle;
            _BodyMakerImageSize                 = settings.ImageSize;
            _BodyMakerPath                      = settings.BodyMakerPath;

            // clamp the Body Maker Count
            _BodyMakerCount                     = (settings.MaxBodyMakerCount <= 45 ? settings.MaxBodyMakerCount : 45);

            _Culture                            = CurrentLanguageSettings._LanguageSettings._Culture;

            CreateGroupLists ();

            m_suspendSorting = new Suspender (SortGroupIDButtons);
            SuspendSorting();

            SuspendLayout();

            InitializeComponent ();

            udNewID.MinValue = 1;
            udNewID.MaxValue = _BodyMakerCount;
            udNewID.Value    = 1;
            udNewID.Visible  = false;
        
            // substitute between internal labels and user-defined labels, if any exist
            if (!LoadGroupLabels())
            {
                _LoadOK     = false;
                return;
            }

            // IDs built at run-time
            tlIDs.SuspendLayout();
            
            // re-use static group buttons to derive the larger zone of ID group buttons
            Control[,] aIDControls = CreateIDTable();

            int rows = aIDControls.GetLength(0);
            int cols = aIDControls.GetLength(1);

            int ndxButton = 0;
            for (int r = 0; r < rows; ++r)
            {
                for (int c = 0; c < cols; ++c)
                {
                    _IDButtons[ndxButton]        = (ucBMIDGroupButton) aIDControls[r, c];
                    _IDButtons[ndxButton].Name   = "btnID" + ndxButton;

                    // IDControlTag assigned at creation, index will never change, ID will change based on associated path as we move dirs around
                    IDControlTag Tag = new IDControlTag(ndxButton);
                    _IDButtons[ndxButton].Tag = Tag;
                    
                    _IDButtons[ndxButton].Visible = false;
                    
                    ++ndxButton;
                }
            }
            tlIDs.ResumeLayout();

            // NOTE all modifications herein are regarded as non-modifications (since the disk is always authoritative unless the app is still open)
            _ModificationsMade = false;

            // sort mode
            cmbSortMode.SetFromEnum(typeof(FormBMIDImageSorter.SortDialogMode));
            _SortDialogMode = FormBMIDImageSorter.SortDialogMode.SDM_SortImages;
            cmbSortMode.SelectedItem = _SortDialogMode;

            btnUnsortImage.Location = new Point (btnDeleteImage.Location.X, btnDeleteImage.Location.Y);
            
            SetText ();

            TopMost = true;
            _AllowWindowMove    = true;
            _ExitStatus         = FormBMIDImageSorter.ExitConditions.BMID_NoErrors;

            PopulateGroupLists ();

            SwitchToImageGroup(NDX_IG_UNSORTED_GROUP);
            DisplayCurrentImage();

            UpdateSortMode();

            // create new id
            SetInitialNewIDInputValue();
            UpdateNewIDButtonState();

            // hook up event handlers
            RegisterEventHandlers();

            new Misc.GUI.MoveHandle(lblTitle, Color.Red);

            ResumeLayout();

            ResumeSorting();

            _LoadOK             = true;

            if (settings.ConvertOnly)
            {
                SaveGroupLabels();
            }
        }
    }
}
