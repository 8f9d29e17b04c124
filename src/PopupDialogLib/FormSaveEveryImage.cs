/*
 * Presents a dialog for editing a set of options: an enabled flag, line and shift numbers from 1
 * to 9, an error limit from 0 to 100000, and a target folder. It also has buttons that attach a
 * labelled volume through diskpart and detach a drive through RemoveDrive.exe. The caller passes
 * the starting values to the full constructor, which builds and localizes the controls, fills the
 * combos, applies the values through the property setters and then subscribes to device-change
 * events. Each property keeps a backing field that is updated in both directions: setters push
 * values into controls, and control change handlers copy them back, with m_initializing deciding
 * when the combo handlers listen. Path changes and device events both lead to UpdateStatusMessage,
 * which shows or hides the missing-folder or missing-drive warning. Every handler sends exceptions
 * to DefaultExceptionHandler.Handle and rethrows only when it returns true.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IntellispecResources;
using Misc;
using Misc.Computer;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;
using Logging;

namespace PopupDialogLib
{
    /// <summary>
    /// The public properties serve as both input and result: the caller sets them through the
    /// constructor and reads them back after the dialog closes with OK. Each field is written by
    /// its setter and by the matching control's change handler, so the last user edit wins.
    /// </summary>
    public class FormSaveEveryImage : PShadowForm
    {
        private IContainer components;
        private PTransLabelV2 lblTitle;
        private PTransCheckBoxV2 chkEnabled;
        private PTransLabelV2 lblLine;
        private PTransComboBox cmbLine;
        private PTransLabelV2 lblShift;
        private PTransComboBox cmbShift;
        private PTransLabelV2 lblErrorLimit;
        private PNumericUpDownV2 txtErrorLimit;
        private PTransLabelV2 lblSaveWhere;
        private PTransComboBox cmbPathSelection;
        private PCommonControls.PButton btnBrowse;
        private PTransLabelV2 lblFolderNotFound;
        private PTransTextButtonV2 btnAttachDrive;
        private PTransTextButtonV2 btnDetachDrive;
        private PTransTextButtonV2 btnEraseDrive;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransTableLayoutPanel tlLineAndShift;
        private PTransTableLayoutPanel tlDriveButtons;
        private PTransTableLayoutPanel tlErrorLimit;
        private PTransTableLayoutPanel tlMain;

        /// <summary>
        /// The component container is disposed only on explicit disposal and only when it exists;
        /// the base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. tlMain is a 3-column, 6-row table holding the checkbox, the
        /// line/shift and error-limit sub-tables, the path label, combo and browse button, the
        /// warning label and the drive-button table. The title and the OK/Cancel strip sit directly
        /// on the form. Layout stays suspended until the end, so each table is measured once with
        /// all its children present. Texts starting with a backquote are overwritten by ReSetText
        /// in the full constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaveEveryImage));
            this.lblTitle = new PTransLabelV2();
            this.chkEnabled = new PTransCheckBoxV2();
            this.lblLine = new PTransLabelV2();
            this.cmbLine = new PTransComboBox();
            this.lblShift = new PTransLabelV2();
            this.cmbShift = new PTransComboBox();
            this.lblErrorLimit = new PTransLabelV2();
            this.txtErrorLimit = new PNumericUpDownV2();
            this.lblSaveWhere = new PTransLabelV2();
            this.cmbPathSelection = new PTransComboBox();
            this.btnBrowse = new PopupDialogLib.PCommonControls.PButton();
            this.lblFolderNotFound = new PTransLabelV2();
            this.btnAttachDrive = new PTransTextButtonV2();
            this.btnDetachDrive = new PTransTextButtonV2();
            this.btnEraseDrive = new PTransTextButtonV2();
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.tlLineAndShift = new PTransTableLayoutPanel();
            this.tlDriveButtons = new PTransTableLayoutPanel();
            this.tlErrorLimit = new PTransTableLayoutPanel();
            this.tlMain = new PTransTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblErrorLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtErrorLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSaveWhere)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFolderNotFound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAttachDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetachDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEraseDrive)).BeginInit();
            this.tlLineAndShift.SuspendLayout();
            this.tlDriveButtons.SuspendLayout();
            this.tlErrorLimit.SuspendLayout();
            this.tlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = true;
            this.lblTitle._LineSkip_em = 0.3F;
            this.lblTitle._ShowBorderOutline = ShowMode.DesignerOnly;
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, 15, 0);
            this.lblTitle.MaximumSize = new System.Drawing.Size(900, 50);
            this.lblTitle.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblTitle.Size = new System.Drawing.Size(876, 44);
            this.lblTitle.TabIndex = 29;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "`Save Every Image";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkEnabled
            // 
            this.chkEnabled._AutoAdjustFontSize = false;
            this.chkEnabled._BoxToTextGap = 5;
            this.chkEnabled._CheckboxSize = 40;
            this.chkEnabled.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnabled.Location = new System.Drawing.Point(0, 0);
            this.chkEnabled.Margin = new System.Windows.Forms.Padding(0);
            this.chkEnabled.MinimumSize = new System.Drawing.Size(5, 5);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(134, 42);
            this.chkEnabled.TabIndex = 0;
            this.chkEnabled.TabStop = false;
            this.chkEnabled.Text = "`Enabled";
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.Event_chkEnabled_CheckedChanged);
            // 
            // lblLine
            // 
            this.lblLine._AutoAdjustFontSize = false;
            this.lblLine._LineSkip_em = 0.1F;
            this.lblLine._ShowBorderOutline = ShowMode.DesignerOnly;
            this.lblLine._UseEqualVerticalSpacing = true;
            this.lblLine.AutoSize = true;
            this.lblLine.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblLine.Location = new System.Drawing.Point(0, 0);
            this.lblLine.Margin = new System.Windows.Forms.Padding(0);
            this.lblLine.MaximumSize = new System.Drawing.Size(0, 48);
            this.lblLine.MinimumSize = new System.Drawing.Size(0, 48);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(59, 48);
            this.lblLine.TabIndex = 0;
            this.lblLine.TabStop = false;
            this.lblLine.Text = "`Line:";
            this.lblLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbLine
            // 
            this.cmbLine._AutoSizeMode = ComboBoxSizeMode.AllItems;
            this.cmbLine._BackgroundMode = BackgroundMode.UseParentImage;
            this.cmbLine._ShowText = ShowMode.DesignerOnly;
            this.cmbLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLine.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbLine.Location = new System.Drawing.Point(79, 0);
            this.cmbLine.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.cmbLine.MinimumSize = new System.Drawing.Size(100, 0);
            this.cmbLine.Name = "cmbLine";
            this.cmbLine.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbLine.SelectedIndex = -1;
            this.cmbLine.SelectedItem = null;
            this.cmbLine.Size = new System.Drawing.Size(142, 48);
            this.cmbLine.TabIndex = 0;
            this.cmbLine.Text = "cmbLine";
            this.cmbLine.SelectedIndexChanged += new System.EventHandler(this.Event_cmbLine_SelectedIndexChanged);
            // 
            // lblShift
            // 
            this.lblShift._AutoAdjustFontSize = false;
            this.lblShift._LineSkip_em = 0.1F;
            this.lblShift._ShowBorderOutline = ShowMode.DesignerOnly;
            this.lblShift._UseEqualVerticalSpacing = true;
            this.lblShift.AutoSize = true;
            this.lblShift.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblShift.Location = new System.Drawing.Point(251, 0);
            this.lblShift.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
            this.lblShift.MinimumSize = new System.Drawing.Size(0, 48);
            this.lblShift.Name = "lblShift";
            this.lblShift.Size = new System.Drawing.Size(62, 48);
            this.lblShift.TabIndex = 0;
            this.lblShift.TabStop = false;
            this.lblShift.Text = "`Shift:";
            this.lblShift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbShift
            // 
            this.cmbShift._AutoSizeMode = ComboBoxSizeMode.AllItems;
            this.cmbShift._BackgroundMode = BackgroundMode.UseParentImage;
            this.cmbShift._ShowText = ShowMode.DesignerOnly;
            this.cmbShift.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbShift.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbShift.Location = new System.Drawing.Point(333, 3);
            this.cmbShift.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.cmbShift.MinimumSize = new System.Drawing.Size(100, 0);
            this.cmbShift.Name = "cmbShift";
            this.cmbShift.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbShift.SelectedIndex = -1;
            this.cmbShift.SelectedItem = null;
            this.cmbShift.Size = new System.Drawing.Size(145, 42);
            this.cmbShift.TabIndex = 0;
            this.cmbShift.Text = "cmbShift";
            this.cmbShift.SelectedIndexChanged += new System.EventHandler(this.Event_cmbShift_SelectedIndexChanged);
            // 
            // lblErrorLimit
            // 
            this.lblErrorLimit._AutoAdjustFontSize = false;
            this.lblErrorLimit._LineSkip_em = 0.1F;
            this.lblErrorLimit._ShowBorderOutline = ShowMode.DesignerOnly;
            this.lblErrorLimit._UseEqualVerticalSpacing = true;
            this.lblErrorLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblErrorLimit.AutoSize = true;
            this.lblErrorLimit.Location = new System.Drawing.Point(0, 0);
            this.lblErrorLimit.Margin = new System.Windows.Forms.Padding(0);
            this.lblErrorLimit.MinimumSize = new System.Drawing.Size(0, 45);
            this.lblErrorLimit.Name = "lblErrorLimit";
            this.lblErrorLimit.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.lblErrorLimit.Size = new System.Drawing.Size(122, 45);
            this.lblErrorLimit.TabIndex = 0;
            this.lblErrorLimit.TabStop = false;
            this.lblErrorLimit.Text = "`Error Limit:";
            this.lblErrorLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtErrorLimit
            // 
            this.txtErrorLimit._AllowKeypad = true;
            this.txtErrorLimit._BoundaryBehavior = AutoIncrementBoundaryBehavior.Stop;
            this.txtErrorLimit._DesignShowValidatedNumberEntry = false;
            this.txtErrorLimit._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtErrorLimit._NumberOfDecimals = 0U;
            this.txtErrorLimit._NumberStyle = Misc.GUI.BasicNumberStyle.UnsignedInteger;
            this.txtErrorLimit._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtErrorLimit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtErrorLimit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtErrorLimit.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtErrorLimit.Location = new System.Drawing.Point(142, 0);
            this.txtErrorLimit.Margin = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.txtErrorLimit.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtErrorLimit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtErrorLimit.Name = "txtErrorLimit";
            this.txtErrorLimit.Size = new System.Drawing.Size(103, 45);
            this.txtErrorLimit.TabIndex = 0;
            this.txtErrorLimit.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtErrorLimit.ValueChanged += new System.EventHandler(this.Event_txtErrorLimit_ValueChanged);
            // 
            // lblSaveWhere
            // 
            this.lblSaveWhere._AutoAdjustFontSize = false;
            this.lblSaveWhere._LineSkip_em = 0.1F;
            this.lblSaveWhere.AutoSize = true;
            this.tlMain.SetColumnSpan(this.lblSaveWhere, 3);
            this.lblSaveWhere.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblSaveWhere.Location = new System.Drawing.Point(0, 162);
            this.lblSaveWhere.Margin = new System.Windows.Forms.Padding(0, 30, 0, 10);
            this.lblSaveWhere.Name = "lblSaveWhere";
            this.lblSaveWhere.Size = new System.Drawing.Size(168, 15);
            this.lblSaveWhere.TabIndex = 0;
            this.lblSaveWhere.TabStop = false;
            this.lblSaveWhere.Text = "`Where to save?";
            this.lblSaveWhere.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cmbPathSelection
            // 
            this.cmbPathSelection._AutoSizeMode = ComboBoxSizeMode.None;
            this.cmbPathSelection._BackgroundMode = BackgroundMode.UseParentImage;
            this.cmbPathSelection._ShowText = ShowMode.DesignerOnly;
            this.tlMain.SetColumnSpan(this.cmbPathSelection, 2);
            this.cmbPathSelection.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.cmbPathSelection.Location = new System.Drawing.Point(7, 194);
            this.cmbPathSelection.Margin = new System.Windows.Forms.Padding(7, 7, 0, 0);
            this.cmbPathSelection.MinimumSize = new System.Drawing.Size(681, 0);
            this.cmbPathSelection.Name = "cmbPathSelection";
            this.cmbPathSelection.Padding = new System.Windows.Forms.Padding(0, 0, 42, 0);
            this.cmbPathSelection.SelectedIndex = -1;
            this.cmbPathSelection.SelectedItem = null;
            this.cmbPathSelection.Size = new System.Drawing.Size(681, 40);
            this.cmbPathSelection.TabIndex = 0;
            this.cmbPathSelection.Text = "cmbPathSelection";
            this.cmbPathSelection.SelectedIndexChanged += new System.EventHandler(this.Event_cmbPathSelection_SelectedIndexChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse._BackgroundImage_Disabled = IntellispecResources.PoolIcon.dirbutton_d;
            this.btnBrowse._BackgroundImage_Pressed = IntellispecResources.PoolIcon.dirbutton_p;
            this.btnBrowse._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.dirbutton_u;
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowse.BackgroundImage")));
            this.btnBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBrowse.Location = new System.Drawing.Point(698, 187);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(49, 43);
            this.btnBrowse.TabIndex = 0;
            this.btnBrowse.Click += new System.EventHandler(this.Event_btnBrowse_Click);
            this.btnBrowse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_btnBrowse_MouseDown);
            // 
            // lblFolderNotFound
            // 
            this.lblFolderNotFound._AutoAdjustFontSize = false;
            this.lblFolderNotFound._LineSkip_em = 0.1F;
            this.lblFolderNotFound._ShowText = ShowMode.DesignerOnly;
            this.lblFolderNotFound.AutoSize = true;
            this.tlMain.SetColumnSpan(this.lblFolderNotFound, 3);
            this.lblFolderNotFound.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFolderNotFound.ForeColor = System.Drawing.Color.Red;
            this.lblFolderNotFound.Location = new System.Drawing.Point(10, 239);
            this.lblFolderNotFound.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.lblFolderNotFound.Name = "lblFolderNotFound";
            this.lblFolderNotFound.Size = new System.Drawing.Size(208, 15);
            this.lblFolderNotFound.TabIndex = 0;
            this.lblFolderNotFound.TabStop = false;
            this.lblFolderNotFound.Text = "`Folder does not exist";
            this.lblFolderNotFound.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnAttachDrive
            // 
            this.btnAttachDrive._UnpressedText = "`Attach Drive";
            this.btnAttachDrive.AutoSize = true;
            this.btnAttachDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAttachDrive.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAttachDrive.Location = new System.Drawing.Point(0, 0);
            this.btnAttachDrive.Margin = new System.Windows.Forms.Padding(0);
            this.btnAttachDrive.MinimumSize = new System.Drawing.Size(150, 47);
            this.btnAttachDrive.Name = "btnAttachDrive";
            this.btnAttachDrive.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
            this.btnAttachDrive.Size = new System.Drawing.Size(157, 47);
            this.btnAttachDrive.TabIndex = 0;
            this.btnAttachDrive.Click += new System.EventHandler(this.Event_btnAttachDrive_Click);
            // 
            // btnDetachDrive
            // 
            this.btnDetachDrive._UnpressedText = "`Detach Drive";
            this.btnDetachDrive.AutoSize = true;
            this.btnDetachDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDetachDrive.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDetachDrive.Location = new System.Drawing.Point(207, 0);
            this.btnDetachDrive.Margin = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.btnDetachDrive.MinimumSize = new System.Drawing.Size(150, 47);
            this.btnDetachDrive.Name = "btnDetachDrive";
            this.btnDetachDrive.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
            this.btnDetachDrive.Size = new System.Drawing.Size(164, 47);
            this.btnDetachDrive.TabIndex = 0;
            this.btnDetachDrive.Click += new System.EventHandler(this.Event_btnDetachDrive_Click);
            // 
            // btnEraseDrive
            // 
            this.btnEraseDrive._UnpressedText = "`Erase Drive";
            this.btnEraseDrive.AutoSize = true;
            this.btnEraseDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnEraseDrive.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEraseDrive.Location = new System.Drawing.Point(421, 0);
            this.btnEraseDrive.Margin = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.btnEraseDrive.MinimumSize = new System.Drawing.Size(150, 47);
            this.btnEraseDrive.Name = "btnEraseDrive";
            this.btnEraseDrive.Padding = new System.Windows.Forms.Padding(10, 8, 10, 10);
            this.btnEraseDrive.Size = new System.Drawing.Size(151, 47);
            this.btnEraseDrive.TabIndex = 0;
            this.btnEraseDrive.Click += new System.EventHandler(this.Event_btnEraseDrive_Click);
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = PopupDialogLib.ControlButtons.OKCancel;
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.OKCancel;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
            this.ucControlButtons.Location = new System.Drawing.Point(697, 423);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(30, 18, 8, 8);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(194, 88);
            this.ucControlButtons.TabIndex = 0;
            this.ucControlButtons.TabStop = false;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // tlLineAndShift
            // 
            this.tlLineAndShift._BorderColor = System.Drawing.Color.Blue;
            this.tlLineAndShift._BorderThickness = 2F;
            this.tlLineAndShift._ShowBorder = ShowMode.DesignerOnly;
            this.tlLineAndShift.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tlLineAndShift.AutoSize = true;
            this.tlLineAndShift.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlLineAndShift.ColumnCount = 4;
            this.tlMain.SetColumnSpan(this.tlLineAndShift, 2);
            this.tlLineAndShift.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlLineAndShift.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlLineAndShift.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlLineAndShift.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlLineAndShift.Controls.Add(this.lblLine, 0, 0);
            this.tlLineAndShift.Controls.Add(this.cmbLine, 1, 0);
            this.tlLineAndShift.Controls.Add(this.lblShift, 2, 0);
            this.tlLineAndShift.Controls.Add(this.cmbShift, 3, 0);
            this.tlLineAndShift.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlLineAndShift.Location = new System.Drawing.Point(263, 3);
            this.tlLineAndShift.Margin = new System.Windows.Forms.Padding(70, 3, 3, 3);
            this.tlLineAndShift.Name = "tlLineAndShift";
            this.tlLineAndShift.RowCount = 1;
            this.tlLineAndShift.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlLineAndShift.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlLineAndShift.Size = new System.Drawing.Size(481, 48);
            this.tlLineAndShift.TabIndex = 30;
            // 
            // tlDriveButtons
            // 
            this.tlDriveButtons._BorderColor = System.Drawing.Color.ForestGreen;
            this.tlDriveButtons._BorderThickness = 2F;
            this.tlDriveButtons._ShowBorder = ShowMode.DesignerOnly;
            this.tlDriveButtons.AutoSize = true;
            this.tlDriveButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlDriveButtons.ColumnCount = 3;
            this.tlMain.SetColumnSpan(this.tlDriveButtons, 3);
            this.tlDriveButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDriveButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDriveButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlDriveButtons.Controls.Add(this.btnAttachDrive, 0, 0);
            this.tlDriveButtons.Controls.Add(this.btnDetachDrive, 1, 0);
            this.tlDriveButtons.Controls.Add(this.btnEraseDrive, 2, 0);
            this.tlDriveButtons.Location = new System.Drawing.Point(0, 284);
            this.tlDriveButtons.Margin = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.tlDriveButtons.Name = "tlDriveButtons";
            this.tlDriveButtons.RowCount = 1;
            this.tlDriveButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDriveButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlDriveButtons.Size = new System.Drawing.Size(572, 47);
            this.tlDriveButtons.TabIndex = 31;
            // 
            // tlErrorLimit
            // 
            this.tlErrorLimit._BorderColor = System.Drawing.Color.Blue;
            this.tlErrorLimit._BorderThickness = 2F;
            this.tlErrorLimit._ShowBorder = ShowMode.DesignerOnly;
            this.tlErrorLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tlErrorLimit.AutoSize = true;
            this.tlErrorLimit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlErrorLimit.ColumnCount = 2;
            this.tlMain.SetColumnSpan(this.tlErrorLimit, 2);
            this.tlErrorLimit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlErrorLimit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlErrorLimit.Controls.Add(this.txtErrorLimit, 1, 0);
            this.tlErrorLimit.Controls.Add(this.lblErrorLimit, 0, 0);
            this.tlErrorLimit.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlErrorLimit.Location = new System.Drawing.Point(499, 84);
            this.tlErrorLimit.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.tlErrorLimit.Name = "tlErrorLimit";
            this.tlErrorLimit.RowCount = 1;
            this.tlErrorLimit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlErrorLimit.Size = new System.Drawing.Size(245, 45);
            this.tlErrorLimit.TabIndex = 32;
            // 
            // tlMain
            // 
            this.tlMain._BorderColor = System.Drawing.Color.Blue;
            this.tlMain._BorderThickness = 2F;
            this.tlMain._ShowBorder = ShowMode.DesignerOnly;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 3;
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMain.Controls.Add(this.tlErrorLimit, 1, 1);
            this.tlMain.Controls.Add(this.tlDriveButtons, 0, 5);
            this.tlMain.Controls.Add(this.chkEnabled, 0, 0);
            this.tlMain.Controls.Add(this.tlLineAndShift, 1, 0);
            this.tlMain.Controls.Add(this.lblFolderNotFound, 0, 4);
            this.tlMain.Controls.Add(this.btnBrowse, 2, 3);
            this.tlMain.Controls.Add(this.cmbPathSelection, 0, 3);
            this.tlMain.Controls.Add(this.lblSaveWhere, 0, 2);
            this.tlMain.Location = new System.Drawing.Point(39, 78);
            this.tlMain.Margin = new System.Windows.Forms.Padding(39, 22, 42, 0);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 6;
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlMain.Size = new System.Drawing.Size(747, 331);
            this.tlMain.TabIndex = 33;
            // 
            // FormSaveEveryImage
            // 
            this.ClientSize = new System.Drawing.Size(900, 519);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Name = "FormSaveEveryImage";
            this.Text = "`Save Every Image";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblErrorLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtErrorLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSaveWhere)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFolderNotFound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAttachDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetachDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEraseDrive)).EndInit();
            this.tlLineAndShift.ResumeLayout(false);
            this.tlLineAndShift.PerformLayout();
            this.tlDriveButtons.ResumeLayout(false);
            this.tlDriveButtons.PerformLayout();
            this.tlErrorLimit.ResumeLayout(false);
            this.tlErrorLimit.PerformLayout();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// This hides Control.Enabled. Through a FormSaveEveryImage reference it only reflects the
        /// checkbox and does not enable or disable the form.
        /// </summary>
        public bool Enabled
        {
            get
            { return m_Enabled; }
            // The chained assignment sets the field first and then the checkbox. The checkbox's
            // CheckedChanged handler then copies the same value back, so the field and the box
            // agree whichever one changes.
            set
            { chkEnabled.Checked = m_Enabled = value; }
        }
        /// <summary>
        /// Written both by the Enabled setter and by Event_chkEnabled_CheckedChanged, which has no
        /// m_initializing guard.
        /// </summary>
        private bool m_Enabled;

        public int Line
        {
            get
            { return m_Line; }
            set
            {
                // Out-of-range values leave m_Line and the combo as they were.
                if ((1 <= value) && (value <= 9))
                {
                    m_Line = value;
                    // Changing the index raises Event_cmbLine_SelectedIndexChanged, which stores
                    // SelectedIndex + 1 (the same value) once m_initializing is false.
                    cmbLine.SelectedIndex = (m_Line - 1);
                }
            }
        }
        /// <summary>
        /// Stays 0 until a value from 1 to 9 is set, either here or by the combo handler.
        /// </summary>
        private int m_Line;

        public int Shift
        {
            get
            { return m_Shift; }
            set
            {
                // Only 1..9 is accepted. Any other value is ignored, keeping the previous one (0
                // if never set).
                if ((1 <= value) && (value <= 9))
                {
                    m_Shift = value;
                    // Same mapping as Line: shift 1 is item 0. The change handler writes the same
                    // value back.
                    cmbShift.SelectedIndex = (m_Shift - 1);
                }
            }
        }
        private int m_Shift;

        /// <summary>
        /// Folder chosen for output, as last set by the caller, the path combo, Browse or Attach.
        /// </summary>
        public string Path
        {
            get
            { return m_Path; }
            set
            {
                // The raw value is stored first. When UpdateFolderSelector adds it as a new entry,
                // the selection handler overwrites m_Path with the trimmed combo text, e.g.
                // "D:\Images\" ends up as "D:\Images". An entry already in the list is not
                // reselected, so m_Path keeps the untrimmed value.
                m_Path = value;
                UpdateFolderSelector(value);
            }
        }
        /// <summary>
        /// Read by UpdateStatusMessage for the warning, by Browse as the start folder, by Attach
        /// for its first character and by Detach for its first two.
        /// </summary>
        private string m_Path;

        /// <summary>
        /// Volume label searched for in the diskpart listing. Attach reads its Length, so it must
        /// be non-null before that button is used.
        /// </summary>
        public string Label
        {
            get
            { return m_Label; }
            set
            { m_Label = value; }
        }
        /// <summary>
        /// Compared, without trimming, against each diskpart volume row starting at column 19,
        /// which is where the Label column sits.
        /// </summary>
        private string m_Label;

        /// <summary>
        /// Error limit, edited in a spin box that allows 0 to 100000 with no decimals.
        /// </summary>
        public int Limit
        {
            get
            { return m_Limit; }
            set
            {
                m_Limit = value;
                // If the spin box raises ValueChanged, its handler copies the control's value back
                // into m_Limit, so after that the field holds whatever value the control accepted.
                txtErrorLimit.Value = m_Limit;
            }
        }
        private int m_Limit;

        // Localization
        private readonly StrDict m_text = new StrDict();

        // Control events
        private bool m_initializing = true;

        /// <summary>
        /// Raises DeviceChanged on device events. It is subscribed at the end of the full
        /// constructor and unsubscribed in Cleanup. UpdateStatusMessage posts itself to the UI
        /// thread in case the event arrives on another thread.
        /// </summary>
        private readonly Computer.DeviceChangedListener m_drivePresentListener = new Computer.DeviceChangedListener();

        #region FormSaveEveryImage()

        /// <summary>
        /// Designer-only constructor. It sets no texts, list items or device subscription, and
        /// m_initializing stays true so the combo handlers ignore changes.
        /// </summary>
        public FormSaveEveryImage()
        {
            InitializeComponent();
        }
        #endregion
        #region FormSaveEveryImage(isEnabled, strPath, strLabel; nLine, nShift, nLimit)

        /// <summary>
        /// Order matters: controls are built and localized while m_initializing is true, the combos
        /// are filled next, and only then are the properties applied, so that the setters can index
        /// the lists and the handlers record the values.
        /// </summary>
        public FormSaveEveryImage
        (
            bool enabled,
            int line,
            int shift,
            string label,
            string path,
            int limit
        )
        {
            try
            {
                m_initializing = true;
                // Layout is held while the controls are created and their localized texts are
                // applied, so sizing happens once with the final strings.
                SuspendLayout();
                InitializeComponent();
                SetText();
                // Emptied so the path list starts with only the path passed in.
                cmbPathSelection.Items.Clear();
                ResumeLayout();
                // Cleared before Line, Shift and Path are applied below, so their setters drive
                // the combo handlers. The handlers write the same values back, and for Path they
                // store the trimmed text.
                m_initializing = false;
                // Under this theme every text control gets the theme's blue. The warning label,
                // which was given blue along with the rest, is then given a forced orange.
                if (ThemesHelper.Is6i)
                {
                    ForeColor = ThemesHelper.PelbezoBlueText;
                    lblTitle.ForeColor = ThemesHelper.PelbezoBlueText;
                    chkEnabled.ForeColor = ThemesHelper.PelbezoBlueText;
                    lblLine.ForeColor = ThemesHelper.PelbezoBlueText;
                    cmbLine.ForeColor = ThemesHelper.PelbezoBlueText;
                    lblShift.ForeColor = ThemesHelper.PelbezoBlueText;
                    cmbShift.ForeColor = ThemesHelper.PelbezoBlueText;
                    lblErrorLimit.ForeColor = ThemesHelper.PelbezoBlueText;
                    txtErrorLimit.ForeColor = ThemesHelper.PelbezoBlueText;
                    lblSaveWhere.ForeColor = ThemesHelper.PelbezoBlueText;
                    cmbPathSelection.ForeColor = ThemesHelper.PelbezoBlueText;
                    btnBrowse.ForeColor = ThemesHelper.PelbezoBlueText;
                    lblFolderNotFound.ForeColor = ThemesHelper.PelbezoBlueText;
                    btnAttachDrive.ForeColor = ThemesHelper.PelbezoBlueText;
                    btnDetachDrive.ForeColor = ThemesHelper.PelbezoBlueText;
                    btnEraseDrive.ForeColor = ThemesHelper.PelbezoBlueText;
                    lblFolderNotFound.SetForcedForeColor(ThemesHelper.PelbezoAlertsOrange);
                }
                // Both combos hold "1".."9", so item index i stands for value i + 1. The Line and
                // Shift setters index into these lists, so this must run before they are called.
                cmbLine.Items.Clear();
                cmbShift.Items.Clear();
                for (int temp = 1; temp <= 9; ++temp)
                {
                    cmbLine.Items.Add(temp.ToString());
                    cmbShift.Items.Add(temp.ToString());
                }

                // Goes through the Enabled property declared here, so it sets the checkbox and not
                // Control.Enabled of the form.
                Enabled = enabled;
                // An out-of-range line falls back to 1.
                this.Line = (1 <= line) && (line <= 9) ? line : 1;
                // Shift falls back to 1 in the same way as line.
                this.Shift = (1 <= shift) && (shift <= 9) ? shift : 1;
                // The combo was just emptied, so a non-null path is always a new entry. Adding and
                // selecting it raises the path handler, which stores the trimmed text and
                // refreshes the warning.
                Path = path;
                Label = label;
                Limit = limit;

                new MoveHandle(lblTitle, Color.Red);


                // Runs the status check directly, so the warning reflects m_Path even when no
                // entry was added and selected, as with a null path that makes
                // UpdateFolderSelector throw into its handler.
                UpdateStatusMessage();

                // Subscribed last, after m_Path is set, so the first device event already checks
                // the real path.
                m_drivePresentListener.DeviceChanged += Event_DrivePresentListener_DeviceChanged;
            }
            catch (Exception e)
            {
                // When Handle returns false the exception is swallowed and the constructor returns
                // with whichever steps had already run.
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }
        #endregion

        #region Cleanup override
        /// <summary>
        /// Overrides the base form's cleanup hook; the device subscription is the one resource this
        /// class adds to it.
        /// </summary>
        protected override void Cleanup()
        {
            // Unsubscribed so device events stop reaching this form after cleanup.
            m_drivePresentListener.DeviceChanged -= Event_DrivePresentListener_DeviceChanged;
            base.Cleanup();
        }
        #endregion

        #region UpdateFolderSelector
        /// <summary>
        /// Adds the given folder to the path combo unless an identical string is already there. One
        /// trailing backslash is dropped first, e.g. "D:\Images\" becomes "D:\Images" and "E:\"
        /// becomes "E:". The comparison is exact and case-sensitive. A null argument throws and
        /// goes to the handler. An empty string is added as an empty entry.
        /// </summary>
        private void UpdateFolderSelector(string latestFolderSelection)
        {
            try
            {
                bool found = false;
                string temporary = latestFolderSelection;
                // Only one backslash is removed, e.g. "D:\\" becomes "D:\".
                if ((temporary.Length > 0) && (temporary.EndsWith(@"\")))
                    temporary = temporary.Substring(0, temporary.Length - 1);

                // Every item in this combo is a string added by this method, so the foreach cast
                // to string holds.
                foreach (string item in cmbPathSelection.Items)
                {
                    if (item == temporary)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    cmbPathSelection.Items.Add(temporary);
                    // Selecting fires the selection handler once m_initializing is false. That
                    // handler overwrites m_Path with the trimmed combo text and refreshes the
                    // status label. An entry that already exists is not reselected.
                    cmbPathSelection.SelectedIndex = (cmbPathSelection.Items.Count - 1);
                }
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// Runs the base load first, then computes the layout. The form is placed on screen again
        /// at its current Width and Height after the erase button is hidden.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                DoLayout();

                // Hidden after DoLayout has sized the window.
                btnEraseDrive.Visible = false;

                LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion
        #region DoLayout

        /// <summary>
        /// Stacks three parts vertically: the title at the top, tlMain below it and the OK/Cancel
        /// strip at the bottom. The window width is the largest of the table, title and button
        /// strip widths, each with its margins and the form padding. LayoutHelper then places the
        /// window using that width and height.
        /// </summary>
        private void DoLayout()
        {
            try
            {
                // Lets the title grow up to the table's width when the table is wider than the
                // title's current maximum of 900 px.
                if (tlMain.Width > lblTitle.MaximumSize.Width)
                {
                    if (tlMain.Width > lblTitle.MinimumSize.Width)
                        lblTitle.MaximumSize = new Size(tlMain.Width, lblTitle.MaximumSize.Height);
                }

                // Title position
                Size title_preferredSize = lblTitle.GetPreferredSize();

                int y = Padding.Top + lblTitle.Margin.Top;          // Set title
                int x = lblTitle.Margin.Left;

                lblTitle.Bounds = new Rectangle
                (
                    new Point(x, y),
                    title_preferredSize);

                // Main layout

                x = tlMain.Margin.Left;
                // The table top is the title's bottom plus the title's bottom margin and the
                // table's own top margin.
                y = lblTitle.Bottom + lblTitle.Margin.Bottom + tlMain.Margin.Top;

                // With zero form padding and the built-in sizes, this is 39 + 747 + 42 = 828.
                int prelimWidth = Padding.Left
                    + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right +
                    Padding.Right;


                // Title margins are 12 on the left and 15 on the right, so a preferred width of
                // 876 gives 903 with zero padding.
                int titleWidth = Padding.Left
                    + lblTitle.Margin.Left + title_preferredSize.Width + lblTitle.Margin.Right +
                    Padding.Right;

                int width = prelimWidth;
                if (prelimWidth < titleWidth)
                {
                    // A title wider than the table centres the table under it. titleWidth 1000 and
                    // table width 747 give x = 126.
                    x = (titleWidth - tlMain.Width) / 2;
                    width = titleWidth;
                }

                tlMain.Location = new Point(x, y);

                // Read after tlMain is moved, so Bottom reflects the new position.
                int height = tlMain.Bottom + tlMain.Margin.Bottom +
                    ucControlButtons.Margin.Top + ucControlButtons.Height + ucControlButtons.Margin.Bottom +
                    Padding.Bottom;

                // With zero padding, 30 + 194 + 8 = 232.
                int buttonsMinWidth = Padding.Left
                    + ucControlButtons.Margin.Left + ucControlButtons.Width + ucControlButtons.Margin.Right +
                    Padding.Right;

                // The window is never narrower than the OK/Cancel strip plus its margins.
                if (width < buttonsMinWidth) width = buttonsMinWidth;

                // Place on screen and make sure it's not too big to fit
                LayoutHelper.PlaceOnScreen(this, width, height);
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }
        #endregion
        #region SetText
        /// <summary>
        /// Maps each lookup key to its localized string, then applies them all through ReSetText.
        /// Clearing first means each call starts from an empty dictionary.
        /// </summary>
        private void SetText()
        {
            try
            {
                m_text.Clear();

                m_text.Add("@Attach Drive",
                    Str.Attach_Drive.HardDrive);
                m_text.Add("@Detach Drive",
                    Str.Detach_Drive.HardDrive);
                m_text.Add("@Drive does not exist.",
                    Str.Drive_does_not_exist_.Dflt);
                m_text.Add("@Enabled",
                    Str.Enabled.Dflt);
                m_text.Add("@Erase Drive",
                    Str.Erase_Drive.HardDrive);
                m_text.Add("@Error Limit",
                    Str.Error_Limit.MaxCount);
                m_text.Add("@Folder does not exist.",
                    Str.Folder_does_not_exist_.Dflt);
                m_text.Add("@Line",
                    Str.Line.Lane);
                m_text.Add("@Save Every Image",
                    Str.Save_Every_Image.Feature);
                m_text.Add("@Select Folder",
                    Str.Select_Folder.Dflt);
                m_text.Add("@Shift",
                    Str.Shift.WorkShift);
                m_text.Add("@Where to save?",
                    Str.Where_to_save_.Dflt);

                ReSetText();
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }
        #endregion
        #region ReSetText

        /// <summary>
        /// Copies the dictionary strings into the controls. Caption labels get a colon through
        /// TextHelper.AppendColon, e.g. "Line" becomes "Line:".
        /// </summary>
        private void ReSetText()
        {
            try
            {
                // The window caption and the title label share the same string.
                this.Text = lblTitle.Text =
                    GetText("@Save Every Image");
                chkEnabled.Text =
                    GetText("@Enabled");
                lblLine.Text =
                    TextHelper.AppendColon(GetText("@Line"));
                lblShift.Text =
                    TextHelper.AppendColon(GetText("@Shift"));
                lblErrorLimit.Text =
                    TextHelper.AppendColon(GetText("@Error Limit"));
                lblSaveWhere.Text =
                    GetText("@Where to save?");
                // Starts with the folder message; UpdateStatusMessage picks the final text.
                lblFolderNotFound.Text =
                    GetText("@Folder does not exist.");
                // Both messages the label can switch between are given, since UpdateStatusMessage
                // swaps them at run time.
                lblFolderNotFound.SetLayoutTexts(
                    new string[]
                    {
                        GetText("@Folder does not exist."),
                        GetText("@Drive does not exist.")
                    });
                btnAttachDrive.Text =
                    GetText("@Attach Drive");
                btnDetachDrive.Text =
                    GetText("@Detach Drive");
                btnEraseDrive.Text =
                    GetText("@Erase Drive");
            }
            catch (Exception e)
            {
                if (DefaultExceptionHandler.Handle(e))
                    throw;
            }
        }
        #endregion
        #region UpdateStatusMessage

        /// <summary>
        /// When called off the UI thread, it re-posts itself with BeginInvoke and returns, so the
        /// label is only touched on the UI thread.
        /// </summary>
        private void UpdateStatusMessage()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateStatusMessage));
                return;
            }

            // Directory.Exists returns false rather than throwing for a null or empty path.
            bool folderExists = Directory.Exists(m_Path);
            // driveExists starts false here because folderExists is false on this branch.
            if (!folderExists)
            {
                bool driveExists = folderExists;
                // A relative path leaves driveExists false, so the drive message is shown. For
                // "E:\Images" missing while E: exists, the folder message is shown instead.
                if (System.IO.Path.IsPathRooted(m_Path))
                {
                    // For "E:\Images" the root is "E:\", and checking that directory tells whether
                    // the drive itself is present.
                    string root = System.IO.Path.GetPathRoot(m_Path);
                    driveExists = Directory.Exists(root);

                }
                if (!driveExists)
                {
                    lblFolderNotFound.Text =
                        GetText("@Drive does not exist.");
                }
                else
                {
                    lblFolderNotFound.Text =
                        GetText("@Folder does not exist.");
                }
            }

            // The warning is visible only while the folder is missing.
            lblFolderNotFound._ShowText = folderExists ? ShowMode.DesignerOnly : ShowMode.Always;
        }
        #endregion

        #region GetText
        /// <summary>
        /// Looks up a key registered in SetText and passes any format arguments through.
        /// </summary>
        private string GetText(
            string sKeyFormat,
            params ArgBase[] args
        )
        {
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion

        #region OnSizeChanged override
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                // Centres the title but keeps it at least 10 px from the left edge. Width 900 and
                // title 876 give 12.
                int left = (this.Width - lblTitle.Width) / 2;

                // The 10 px floor applies when the title is wider than the window minus 20, e.g.
                // width 900 and title 890 give 5, which is raised to 10.
                if (left < 10)
                    left = 10;

                lblTitle.Left = left;

                // The base handling runs after the title has moved, and Refresh then forces an
                // immediate repaint of the form and its children.
                base.OnSizeChanged(e);
                this.Refresh();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion

        #region event DrivePresentListener_DeviceChanged

        /// <summary>
        /// Any device change rechecks m_Path, so the warning follows a drive being attached or
        /// removed while the dialog is open.
        /// </summary>
        private void Event_DrivePresentListener_DeviceChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateStatusMessage();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        #endregion event DrivePresentListener_DeviceChanged
        #region event chkEnabled_CheckedChanged
        /// <summary>
        /// Has no m_initializing guard, so checkbox changes made by the Enabled setter during
        /// construction are recorded too.
        /// </summary>
        private void Event_chkEnabled_CheckedChanged(
            object sender,
            EventArgs e
        )
        {
            try
            {
                m_Enabled = chkEnabled.Checked;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion event chkEnabled_CheckedChanged

        #region event txtErrorLimit_ValueChanged
        /// <summary>
        /// Also has no m_initializing guard. The spin box range of 0 to 100000 keeps the value
        /// within int.
        /// </summary>
        private void Event_txtErrorLimit_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Zero decimals are configured, so the cast drops no fraction.
                m_Limit = (int)txtErrorLimit.Value;
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion event txtErrorLimit_ValueChanged
        #region event cmbLine_SelectedIndexChanged

        private void Event_cmbLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Guards against the designer-time index of -1, which would store 0.
                if (!m_initializing)
                {
                    m_Line = cmbLine.SelectedIndex + 1;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion event cmbLine_SelectedIndexChanged
        #region event cmbShift_SelectedIndexChanged

        /// <summary>
        /// Same guard and +1 mapping as the line handler, e.g. index 2 gives shift 3.
        /// </summary>
        private void Event_cmbShift_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_initializing)
                {
                    m_Shift = cmbShift.SelectedIndex + 1;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion event cmbShift_SelectedIndexChanged
        #region event cmbPathSelection_SelectedIndexChanged

        /// <summary>
        /// Takes cmbPathSelection.Text as the new path and rechecks it. Selections made before
        /// m_initializing is cleared are ignored.
        /// </summary>
        private void Event_cmbPathSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_initializing)
                {
                    m_Path = cmbPathSelection.Text;
                    UpdateStatusMessage();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion event cmbPathSelection_SelectedIndexChanged
        #region Event_ucControlButtons_ButtonClicked

        private void Event_ucControlButtons_ButtonClicked(
            object sender,
            ControlButtonClickedEventArgs e
            )
        {
            try
            {
                // Any other button leaves the dialog open.
                if (e.ButtonClicked == ControlButton.OK)
                {
                    // DialogResult is set before Close, so the caller of ShowDialog sees OK and
                    // can then read the properties.
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                if (e.ButtonClicked == ControlButton.Cancel)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion Event_ucControlButtons_ButtonClicked
        #region event btnBrowse_Click

        /// <summary>
        /// Opens a folder picker that starts at m_Path. On OK the chosen folder is created if it is
        /// missing and is offered to the path list.
        /// </summary>
        private void Event_btnBrowse_Click(
            object sender,
            EventArgs e
            )
        {
            try
            {

                // Folders only: no file selection, folder creation allowed, renaming not allowed,
                // generic folder type.
                FormSelectReportFolder.Settings settings = new FormSelectReportFolder.Settings()
                {
                    _LaneIndex = 0,
                    _SensorIndex = 0,
                    _MustSelectFile = false,
                    _FileSelectionMode = FileSelectionMode.FSM_NoSelection,
                    _StartingDirectory = m_Path,
                    _FolderType = FolderType.FT_Generic,
                    _Title = GetText("@Select Folder"),
                    _AllowCreateFolders = true,
                    _AllowRenameFolders = false,
                    _GenericFilterPatterns = null,
                    _HideExtensions = false
                };

                // The using block disposes the picker once it has closed.
                using (FormSelectReportFolder dialog = new FormSelectReportFolder(settings))
                {
                    // Restore cursor for normal interaction.  (May have been
                    // made a delay cursor by clicking the Browse button.)
                    Cursor = Cursors.Default;
                    dialog.SelectedPath = m_Path;
                    DialogResult result = dialog.ShowDialog(this);
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // When the folder is new to the list, the selection in
                        // UpdateFolderSelector raises the path handler, which overwrites this
                        // value with the trimmed combo text and refreshes the warning.
                        m_Path = dialog.SelectedPath;
                        if (!Directory.Exists(m_Path))
                        {
                            // A chosen folder that does not exist yet is created, so the status
                            // check triggered below finds it. A creation failure goes to the
                            // handler.
                            Directory.CreateDirectory(m_Path);
                        }

                        UpdateFolderSelector(m_Path);
                    }
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion event btnBrowse_Click
        #region Event_btnAttachDrive_Click

        /// <summary>
        /// Searches the diskpart "list volume" table for a row whose Label column starts with
        /// m_Label, starting a fresh diskpart process for each try. A match without a drive letter
        /// is given the first letter of m_Path. The user is then told the letter and capacity, and
        /// the drive root is selected in the path list. A failed search shows an error naming the
        /// label.
        /// </summary>
        private void Event_btnAttachDrive_Click(
            object sender,
            EventArgs e
            )
        {
            try
            {
                // The wait cursor stays until the search loop ends and is reset just before the
                // message boxes.
                Cursor = Cursors.WaitCursor;

                // search for volume matching this label

                ProcessStartInfo procInfo = new ProcessStartInfo(@"C:\Windows\System32\diskpart.exe");
                // No arguments, so diskpart stays interactive and is driven through standard
                // input.
                procInfo.Arguments = "";
                // Shell execute must be off for stream redirection. Both streams are redirected so
                // the loop can answer each diskpart line with a command.
                procInfo.UseShellExecute = false;
                procInfo.CreateNoWindow = true;
                procInfo.RedirectStandardInput = true;
                procInfo.RedirectStandardOutput = true;

                // These are kept across retries; only a matching row overwrites them.
                string volumeNumber = "";
                string newDriveLetter = "";
                string oldDriveLetter = "";
                string currentLine;
                string prevCommand = "";
                bool foundVolLine = false;
                bool foundDrive = false;
                int retries = 0;
                // Up to 5 diskpart runs, with a 5000 ms pause after each failed run except the
                // last. Worst case is 4 × 5 s = 20 s of sleep plus the runs, all inside this click
                // handler.
                while (!foundDrive && retries < 5)
                {
                    // Reset per run so each fresh diskpart process starts looking for the table
                    // header again.
                    foundVolLine = false;
                    // Each try is a new diskpart process, disposed by the using block after its
                    // output closes.
                    using (var proc = Process.Start(procInfo))
                    {
                        var input = proc.StandardInput;
                        var output = proc.StandardOutput;
                        while (!output.EndOfStream)
                        {
                            currentLine = output.ReadLine();
                            // Prompt lines are logged with the last command appended, so the trace
                            // shows which command each prompt answered.
                            TraceLine_Forced
                            (
                                "AttachDrive: {0}",
                                currentLine == "DISKPART> " ? currentLine + prevCommand : currentLine
                            );
                            // Conversation order is: banner line, then "rescan", then the
                            // scan-finished line, then "list volume", then the table, then "exit"
                            // after its blank terminator. The read loop ends only when diskpart
                            // closes its output.
                            if (currentLine.Contains("On computer: "))  // see if computer has changed something and needs a rescan
                            {

                                prevCommand = "rescan";
                                input.WriteLine(prevCommand);
                            }
                            else if (currentLine.Contains("DiskPart has finished scanning your configuration."))
                            {

                                prevCommand = "list volume";
                                input.WriteLine(prevCommand);
                            }
                            else if (!foundVolLine)
                            {
                                // The header must match exactly, spacing included. The next line,
                                // the dash separator, is consumed so it is not parsed as a volume
                                // row.
                                if (currentLine == "  Volume ###  Ltr  Label        Fs     Type        Size     Status     Info")
                                {
                                    output.ReadLine(); // skip the next line
                                    foundVolLine = true;
                                }
                            }
                            else if (foundVolLine)
                            {
                                // A blank line ends the volume table.
                                if (currentLine.Length == 0)
                                {
                                    foundVolLine = false;
                                    // A single space means the Ltr column was blank, so the volume
                                    // has no letter yet. It gets the first character of m_Path,
                                    // e.g. "E:\Images" gives "E". m_Path must therefore be
                                    // non-empty here. The select and assign commands are written
                                    // before "exit" so diskpart runs them in this same session.
                                    if (newDriveLetter == " ")  // if a new drive was created make it the m_Path drive letter
                                    {
                                        newDriveLetter = m_Path.Substring(0, 1);
                                        // volumeNumber is the single character taken from the row,
                                        // e.g. "3" gives "select volume 3", and "assign letter=E"
                                        // then gives that volume the letter E.
                                        input.WriteLine("select volume " + volumeNumber);
                                        input.WriteLine("assign letter=" + newDriveLetter);
                                    }
                                    // "exit" makes diskpart close its output, which ends the read
                                    // loop for this run.
                                    prevCommand = "exit";
                                    input.WriteLine(prevCommand);
                                }
                                else if (currentLine.Length >= 67 && currentLine.Substring(2, 7) == "Volume " && currentLine.Substring(19, m_Label.Length) == m_Label)
                                {
                                    // A matching row needs at least 67 characters, "Volume " at
                                    // columns 2 to 8 and m_Label from column 19 on. In "  Volume 3
                                    // E   DATA ..." column 9 gives "3" and column 15 gives "E". A
                                    // blank letter column gives " ", which is handled at the
                                    // table's end.
                                    volumeNumber = currentLine.Substring(9, 1);
                                    newDriveLetter = currentLine.Substring(15, 1);
                                    // Chars 51..57 fall under the Size column of the header. This
                                    // text is only used below as the capacity fallback when
                                    // DriveInfo cannot read the drive.
                                    oldDriveLetter = currentLine.Substring(51, 7).Trim();
                                    // Ends the retry loop after this run; reading still continues
                                    // until diskpart closes its output.
                                    foundDrive = true;
                                }
                            }
                        }   // end while loop processing lines

                        proc.Close();
                    }
                    if (!foundDrive)
                    {
                        retries++;
                        if (retries < 5)
                        {
                            Thread.Sleep(5000);
                        }
                    }
                }
                // Reset before any message box appears.
                Cursor = Cursors.Default;
                if (foundDrive)
                {
                    // Normalised to "E:" form, which DriveInfo accepts and which matches the combo
                    // entry UpdateFolderSelector adds for a root.
                    if (!newDriveLetter.EndsWith(":"))
                    {
                        newDriveLetter += ":";
                    }
                    // The message body is the drive-assigned line, a line break, then a capacity
                    // line built as name = value.
                    RecursiveMsgList messages = new RecursiveMsgList();
                    messages.Add(Msg.S(Str.Drive_R0_is_assigned_to_volume_R1_.Dflt, (Name)newDriveLetter, (Name)m_Label));
                    messages.Add(SpacingMsg.NewLine);
                    MsgF sizeAlternateMessage;
                    try
                    {
                        DriveInfo drive = new DriveInfo(newDriveLetter);
                        long bytes = drive.TotalSize;
                        // Bytes to whole megabytes, e.g. 500107862016 / 1048576 ≈ 476,940 shown as
                        // "476,940".
                        sizeAlternateMessage = Msg.F(Str.R0_MB.Megabytes, Formatted.Number(bytes / (1024.0 * 1024.0), "N0"));
                    }
                    catch (Exception)
                    {
                        // DriveInfo or TotalSize throw when the letter is invalid or the drive is
                        // not ready. The Size text from the diskpart row is shown instead.
                        sizeAlternateMessage = Msg.F(Str.R0.Dflt, (Literal)oldDriveLetter);
                    }
                    messages.Add(Msg.F(Str.R0_eq_R1.NameValue, Msg.F(Str.Capacity.HardDrive), sizeAlternateMessage));
                    PMessageBox.Show(messages, Msg.F(Str.Drive_Has_Been_Attached.HardDriveStatus), MessageBoxIcon.Information);
                    UpdateFolderSelector(newDriveLetter);
                    // UpdateFolderSelector selects only entries it newly adds. This loop also
                    // selects the drive when it was already listed, which fires the selection
                    // handler and updates m_Path.
                    for (int idx = 0; idx < cmbPathSelection.Items.Count; idx++)
                    {
                        if (cmbPathSelection.Items[idx].ToString() == newDriveLetter)
                        {
                            cmbPathSelection.SelectedIndex = idx;
                            break;
                        }
                    }


                }
                else
                {
                    // m_Label is trimmed only for display; the search compared it untrimmed.
                    PMessageBox.Show(Msg.S(Str.A_drive_volume_with_label_R0_could_not_be_found_.Dflt, (Name)m_Label.Trim()), Msg.F(Str.Drive_does_not_exist_.Dflt), MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion Event_btnAttachDrive_Click
        #region Event_btnDetachDrive_Click

        /// <summary>
        /// Runs RemoveDrive.exe with the first two characters of m_Path and reports success or
        /// failure based on the tool's output.
        /// </summary>
        private void Event_btnDetachDrive_Click(
            object sender,
            EventArgs e
            )
        {
            try
            {
                // '?' is what the messages show when the drive letter could not be taken from
                // m_Path.
                bool removed = false;
                string driveLetter = "?";
                try
                {
                    // get the drive from the selected path
                    // use RemoveDrive.exe to release it
                    string removePath = @"C:\Windows\System32\RemoveDrive.exe";
                    // First two characters of the path, e.g. "E:\Images" gives "E:". A path
                    // shorter than two characters throws here. driveLetter then stays "?" and
                    // removed stays false.
                    driveLetter = m_Path.Substring(0, 2);
                    Cursor = Cursors.WaitCursor;
                    // When the tool is absent the only trace is a diagnostic log entry, and the
                    // user sees the "could not be removed" message.
                    if (File.Exists(removePath))
                    {
                        ProcessStartInfo procInfo = new ProcessStartInfo(removePath);
                        // The drive is passed as a single argument, e.g. "E:".
                        procInfo.Arguments = driveLetter;
                        procInfo.UseShellExecute = false;
                        procInfo.CreateNoWindow = true;
                        procInfo.RedirectStandardOutput = true;
                        string currentLine;
                        using (var proc = Process.Start(procInfo))
                        {
                            var output = proc.StandardOutput;
                            while (!output.EndOfStream)
                            {
                                currentLine = output.ReadLine();
                                // Success is judged only from a line containing both the drive
                                // letter and "success". The process exit code is not read.
                                if (currentLine.Contains(driveLetter) && currentLine.Contains("success"))
                                {
                                    removed = true;
                                }
                            }
                            proc.Close();
                        }
                    }
                    else
                    {
                        Log.writeDiagnostic(Msg.L("@Drive removal tool ({0}) is not installed.", removePath));
                    }
                }
                catch (Exception ex)
                {
                    // When Handle returns false the click continues and shows the could-not-remove
                    // message.
                    if (DefaultExceptionHandler.Handle(ex))
                        throw;
                }
                // Placed after the inner catch so the wait cursor is cleared even when starting
                // the tool failed, unless the handler rethrows.
                Cursor = Cursors.Default;
                if (removed)
                {

                    PMessageBox.Show(Msg.S(Str.Drive_R0_has_been_removed_from_the_system_.Dflt, (Name)driveLetter), Msg.F(Str.Drive_Has_Been_Detached.HardDriveStatus), MessageBoxIcon.Information);
                }
                else
                {
                    PMessageBox.Show(Msg.S(Str.Drive_R0_could_not_be_removed_from_the_system_.Dflt, (Name)driveLetter), Msg.F(Str.Drive_Not_Detached.HardDriveStatus), MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion Event_btnDetachDrive_Click
        #region Event_btnEraseDrive_Click

        /// <summary>
        /// Hidden in OnLoad. If it is clicked, it only opens FormCantDoThat modally, with no owner
        /// passed.
        /// </summary>
        private void Event_btnEraseDrive_Click(
            object sender,
            EventArgs e
            )
        {
            try
            {
                FormCantDoThat f = new FormCantDoThat();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion Event_btnEraseDrive_Click
        #region Event_btnBrowse_MouseDown

        private void Event_btnBrowse_MouseDown(object sender, MouseEventArgs e)
        {
            // Reset to the default cursor by the Click handler once the folder picker has been
            // created.
            Cursor = Cursors.WaitCursor;
            // Lets the wait cursor paint before the Click handler opens the folder dialog.
            Application.DoEvents();
        }
        #endregion

        #region Tracing Methods

        /// <summary>
        /// Traces only when tfEveryImageSave is among the enabled tracing flags.
        /// </summary>
        private static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.tfEveryImageSave, fmt, args);
        }

        /// <summary>
        /// Passes AllFlags, which the three-argument overload treats as unconditional.
        /// </summary>
        private static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.AllFlags, fmt, args);
        }

        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // AllFlags always traces, whatever tracing flags are set, so diskpart output is always
            // logged.
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.AllFlags)
            {
                // Every traced line is tagged "SEI".
                DebugOut.TraceLine("SEI", fmt, args);
            }
        }

        #endregion Tracing Methods
    }
}
