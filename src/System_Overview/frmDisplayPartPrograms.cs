/*
 * Shows each lane's part programs with their IDs in an owner-drawn list, grouped under lane header
 * rows that collapse and expand on click, and offers a checkbox for network part program
 * switching. The constructor reads lanes, descriptors and the current selection from the main form
 * into m_allListItems. RePopulate copies the visible subset of that list into the list box. OnLoad
 * runs DoLayout, whose MeasureColumns call fills the shared width and position fields that the
 * draw handler later uses to place text. When there is more than one lane and the laid-out form is
 * too tall for the screen, every lane is collapsed. Done writes the checkbox state back to
 * SystemConfiguration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using GUIElementsLib;
using static Environment.SeriesV.Debugging;
using Logging;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Misc.Text;
using PopupDialogLib;
using Selmerix.Localization;
using Screens;

namespace System_Overview
{
	/// <summary>	
	/// Summary description for frmDisplayPartPrograms.
	/// </summary>
	public class frmDisplayPartPrograms : PShadowForm
	{
		private IContainer components;
		private PopupDialogLib.PTransLabelV2 lblPP;
		private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;
		private PopupDialogLib.PTransLabelV2 lblTitle;
		private PopupDialogLib.PSeparator pSeparator1;
		private PopupDialogLib.PTransCheckBoxV2 chkEnableRemote;
		private PopupDialogLib.DoubleBufferedListBox lbPartPrograms;
		private PopupDialogLib.PTransVScrollbar vscroll;
		private PopupDialogLib.PTransTableLayoutPanel tlMain;
		private PopupDialogLib.PTransTableLayoutPanel tlCaptions;
		private PopupDialogLib.PTransLabelV2 lblID;

		/// <summary>
		/// Source of lane count, lane names, descriptors, access status and current selection; it
		/// must be set before Populate runs.
		/// </summary>
		private readonly FormSystemOverview m_owner;

		/// <summary>
		/// Column geometry written by MeasureColumns and read by the draw and measure handlers; it
		/// is all zero until DoLayout has run.
		/// </summary>
		private float m_idWidth;
		private float m_nameWidth;
		private float m_idPos;
		private float m_namePos;
		/// <summary>
		/// Reset to 0 in MeasureColumns and not set anywhere else, so lane captions start at the
		/// left edge of the row.
		/// </summary>
		private float m_lanePos;
		private float m_laneWidth;
		private float m_overallWidth;
		/// <summary>
		/// Width of the current-program glyph in the 14pt font; the glyph is drawn this far to the
		/// left of the name column.
		/// </summary>
		private float m_offsetToIndicatorIconForCurrentPP;

		private readonly StrDict m_text = new StrDict();

		/// <summary>
		/// Left margin before the ID column and gap between the ID and name columns, in pixels.
		/// </summary>
		private float m_idOffset = 20f;
		private float m_nameOffset = 20f;
		private string m_sIndicatorCurrentForCurrentPP = char.ConvertFromUtf32(0x2666);
		/// <summary>
		/// Every row in display order: each lane item followed by its part program items, whether
		/// or not the lane is expanded. The list box only holds the visible subset.
		/// </summary>
		private readonly List<ListItem> m_allListItems = new List<ListItem>();

		/// <summary>
		/// Extra margin used in OnLoad when testing whether the form fits the screen height.
		/// </summary>
		private const int TOP_PADDING = 20;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayPartPrograms));
			this.lblPP = new PopupDialogLib.PTransLabelV2();
			this.pSeparator1 = new PopupDialogLib.PSeparator();
			this.chkEnableRemote = new PopupDialogLib.PTransCheckBoxV2();
			this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			this.lbPartPrograms = new PopupDialogLib.DoubleBufferedListBox();
			this.vscroll = new PopupDialogLib.PTransVScrollbar();
			this.tlMain = new PopupDialogLib.PTransTableLayoutPanel();
			this.tlCaptions = new PopupDialogLib.PTransTableLayoutPanel();
			this.lblID = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.lblPP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vscroll)).BeginInit();
			this.tlMain.SuspendLayout();
			this.tlCaptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblID)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPP
			// 
			this.lblPP._AutoAdjustFontSize = false;
			this.lblPP._BackgroundMode = PopupDialogLib.BackgroundMode.Panel;
			this.lblPP._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblPP._LineSkip_em = 0.1F;
			this.lblPP._MinFontSize_points = 8F;
			this.lblPP._PinTextLayout = false;
			this.lblPP._ShowBorderOutline = PopupDialogLib.ShowMode.False;
			this.lblPP._ShowText = PopupDialogLib.ShowMode.Auto;
			this.lblPP._ShowTextOutline = PopupDialogLib.ShowMode.False;
			this.lblPP._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblPP._UseEqualVerticalSpacing = false;
			this.lblPP.AutoSize = true;
			this.lblPP.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPP.Location = new System.Drawing.Point(117, 0);
			this.lblPP.Margin = new System.Windows.Forms.Padding(30, 0, 0, 0);
			this.lblPP.MaximumSize = new System.Drawing.Size(750, 0);
			this.lblPP.Name = "lblPP";
			this.lblPP.Size = new System.Drawing.Size(54, 15);
			this.lblPP.TabIndex = 12;
			this.lblPP.TabStop = false;
			this.lblPP.Text = "lblPP";
			this.lblPP.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// pSeparator1
			// 
			this.pSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tlMain.SetColumnSpan(this.pSeparator1, 2);
			this.pSeparator1.Location = new System.Drawing.Point(3, 425);
			this.pSeparator1.Margin = new System.Windows.Forms.Padding(3, 16, 3, 0);
			this.pSeparator1.Name = "pSeparator1";
			this.pSeparator1.Size = new System.Drawing.Size(200, 2);
			this.pSeparator1.TabIndex = 25;
			// 
			// chkEnableRemote
			// 
			this.chkEnableRemote._AutoAdjustFontSize = false;
			this.chkEnableRemote._BoxToTextGap = 10;
			this.chkEnableRemote._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
			this.chkEnableRemote._CheckboxSize = 41;
			this.chkEnableRemote._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
			this.chkEnableRemote._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
			this.chkEnableRemote._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.chkEnableRemote._ImageCheckedDisabled = IntellispecResources.PoolIcon.cb_checked_disabled;
			this.chkEnableRemote._ImageCheckedEnabled = IntellispecResources.PoolIcon.cb_checked_enabled;
			this.chkEnableRemote._ImageUncheckedDisabled = IntellispecResources.PoolIcon.cb_unchecked_disabled;
			this.chkEnableRemote._ImageUncheckedEnabled = IntellispecResources.PoolIcon.cb_unchecked_enabled;
			this.chkEnableRemote._LineSkip_em = 0.1F;
			this.chkEnableRemote._MinFontSize_points = 8F;
			this.chkEnableRemote.AutoSize = true;
			this.chkEnableRemote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.chkEnableRemote.Checked = false;
			this.chkEnableRemote.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkEnableRemote.Location = new System.Drawing.Point(0, 435);
			this.chkEnableRemote.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.chkEnableRemote.Name = "chkEnableRemote";
			this.chkEnableRemote.Padding = new System.Windows.Forms.Padding(1, 1, 20, 1);
			this.chkEnableRemote.Size = new System.Drawing.Size(220, 47);
			this.chkEnableRemote.TabIndex = 24;
			this.chkEnableRemote.Text = "chkEnableRemote";
			// 
			// ucControlButtons
			// 
			this.ucControlButtons._ButtonGap = 10;
			this.ucControlButtons._ButtonSize = 85;
			this.ucControlButtons._EnableButtons = (PopupDialogLib.ControlButtons.Cancel 
            | PopupDialogLib.ControlButtons.Done 
            | PopupDialogLib.ControlButtons.Help 
            | PopupDialogLib.ControlButtons.Up 
            | PopupDialogLib.ControlButtons.Down 
            | PopupDialogLib.ControlButtons.Enter);
			this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Done;
			this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ucControlButtons.AutoSize = true;
			this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
			this.ucControlButtons.Location = new System.Drawing.Point(404, 447);
			this.ucControlButtons.Margin = new System.Windows.Forms.Padding(0, 20, 0, 0);
			this.ucControlButtons.Name = "ucControlButtons";
			this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
			this.ucControlButtons.TabIndex = 22;
			this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._BackgroundMode = PopupDialogLib.BackgroundMode.Panel;
			this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblTitle._LineSkip_em = 0.1F;
			this.lblTitle._MinFontSize_points = 8F;
			this.lblTitle._PinTextLayout = false;
			this.lblTitle._ShowBorderOutline = PopupDialogLib.ShowMode.False;
			this.lblTitle._ShowText = PopupDialogLib.ShowMode.Auto;
			this.lblTitle._ShowTextOutline = PopupDialogLib.ShowMode.False;
			this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblTitle._UseEqualVerticalSpacing = false;
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(12, 17);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			this.lblTitle.Size = new System.Drawing.Size(863, 41);
			this.lblTitle.TabIndex = 23;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "lblTitle";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbPartPrograms
			// 
			this.lbPartPrograms.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbPartPrograms.FormattingEnabled = true;
			this.lbPartPrograms.ItemHeight = 37;
			this.lbPartPrograms.Location = new System.Drawing.Point(0, 35);
			this.lbPartPrograms.Margin = new System.Windows.Forms.Padding(0);
			this.lbPartPrograms.Name = "lbPartPrograms";
			this.lbPartPrograms.Size = new System.Drawing.Size(404, 374);
			this.lbPartPrograms.TabIndex = 27;
			this.lbPartPrograms.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Event_lbPartProgram_DrawItem);
			this.lbPartPrograms.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Event_lbPartPrograms_MouseClick);
			this.lbPartPrograms.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.Event_lbPartPrograms_MeasureItem);
			// 
			// vscroll
			// 
			this.vscroll._PreviewStyleTemplate.Location = new System.Drawing.Point(0, 0);
			this.vscroll._PreviewStyleTemplate.Name = "";
			this.vscroll._PreviewStyleTemplate.TabIndex = 0;
			this.vscroll.Location = new System.Drawing.Point(419, 35);
			this.vscroll.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
			this.vscroll.Name = "vscroll";
			this.vscroll.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
			this.vscroll.Size = new System.Drawing.Size(52, 374);
			this.vscroll.TabIndex = 28;
			// 
			// tlMain
			// 
			this.tlMain._BackgroundMode = PopupDialogLib.BackgroundMode.Panel;
			this.tlMain._ShowBorder = PopupDialogLib.ShowMode.False;
			this.tlMain.AutoSize = true;
			this.tlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlMain.ColumnCount = 2;
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlMain.Controls.Add(this.tlCaptions, 0, 0);
			this.tlMain.Controls.Add(this.ucControlButtons, 1, 3);
			this.tlMain.Controls.Add(this.pSeparator1, 0, 2);
			this.tlMain.Controls.Add(this.vscroll, 1, 1);
			this.tlMain.Controls.Add(this.chkEnableRemote, 0, 3);
			this.tlMain.Controls.Add(this.lbPartPrograms, 0, 1);
			this.tlMain.Location = new System.Drawing.Point(43, 75);
			this.tlMain.Margin = new System.Windows.Forms.Padding(43, 17, 12, 12);
			this.tlMain.Name = "tlMain";
			this.tlMain.RowCount = 4;
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlMain.Size = new System.Drawing.Size(498, 535);
			this.tlMain.TabIndex = 29;
			// 
			// tlCaptions
			// 
			this.tlCaptions._BackgroundMode = PopupDialogLib.BackgroundMode.Panel;
			this.tlCaptions._ShowBorder = PopupDialogLib.ShowMode.False;
			this.tlCaptions.AutoSize = true;
			this.tlCaptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlCaptions.ColumnCount = 2;
			this.tlCaptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlCaptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlCaptions.Controls.Add(this.lblID, 0, 0);
			this.tlCaptions.Controls.Add(this.lblPP, 1, 0);
			this.tlCaptions.Location = new System.Drawing.Point(0, 0);
			this.tlCaptions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
			this.tlCaptions.Name = "tlCaptions";
			this.tlCaptions.RowCount = 1;
			this.tlCaptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlCaptions.Size = new System.Drawing.Size(171, 15);
			this.tlCaptions.TabIndex = 30;
			// 
			// lblID
			// 
			this.lblID._AutoAdjustFontSize = false;
			this.lblID._BackgroundMode = PopupDialogLib.BackgroundMode.Panel;
			this.lblID._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblID._LineSkip_em = 0.1F;
			this.lblID._MinFontSize_points = 8F;
			this.lblID._PinTextLayout = false;
			this.lblID._ShowBorderOutline = PopupDialogLib.ShowMode.False;
			this.lblID._ShowText = PopupDialogLib.ShowMode.Auto;
			this.lblID._ShowTextOutline = PopupDialogLib.ShowMode.False;
			this.lblID._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblID._UseEqualVerticalSpacing = false;
			this.lblID.AutoSize = true;
			this.lblID.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblID.Location = new System.Drawing.Point(40, 0);
			this.lblID.Margin = new System.Windows.Forms.Padding(40, 0, 0, 0);
			this.lblID.MaximumSize = new System.Drawing.Size(750, 0);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(47, 15);
			this.lblID.TabIndex = 13;
			this.lblID.TabStop = false;
			this.lblID.Text = "lblID";
			this.lblID.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// frmDisplayPartPrograms
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(887, 634);
			this.Controls.Add(this.tlMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmDisplayPartPrograms";
			this.Text = "`frmManageParts";
			((System.ComponentModel.ISupportInitialize)(this.lblPP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vscroll)).EndInit();
			this.tlMain.ResumeLayout(false);
			this.tlMain.PerformLayout();
			this.tlCaptions.ResumeLayout(false);
			this.tlCaptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblID)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#region Constructor

		public frmDisplayPartPrograms()
		{
			m_owner = Program.MainForm;

			InitializeComponent();
			// Order matters: the controls must exist before texts are set, and Populate needs
			// m_owner.
			SetText();
			Populate();
			new MoveHandle(lblTitle, Color.Red);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Layout and a possible collapse happen inside one BeginUpdate/EndUpdate pair, so the
			// list repaints once.
			lbPartPrograms.BeginUpdate();

			base.OnLoad(e);
			// Layout is computed while all lanes are still expanded, so the list height is sized
			// for every row and clamped to the screen.
			DoLayout();
			lbPartPrograms.AttachScrollBar(vscroll);

			// Example: screen height 1080 and form height 1070 give 1090, which is not below 1080,
			// so the lanes collapse when there are two or more. DoLayout is not rerun afterwards.
			bool bAllLanesFit = (Height + TOP_PADDING < SystemScreen.GetSystemScreen().Bounds.Height);
		
			if (m_owner.GetLaneCount() > 1 && !bAllLanesFit)
			{
				foreach (ListItem item in m_allListItems)
				{
					LaneItem laneItem = item as LaneItem;
					if (laneItem != null)
					{
						laneItem.Expanded = false;
					}
				}
				
				RePopulate();
			}
			
			lbPartPrograms.EndUpdate();

			// Loaded from configuration on each load; OnOK compares against this same setting to
			// decide whether to save.
			chkEnableRemote.Checked = SystemConfiguration.Instance().EnableRemotePartSelect;
		}

		// measure width of columns and write them to class member variables
		private void MeasureColumns(Graphics g)
		{
			// leftmost position to start drawing
			m_idWidth = 0;
			m_nameWidth = 0;
			m_idPos = 0;
			m_namePos = 0;
			m_lanePos = 0;
			m_laneWidth = 0;
			m_overallWidth = 0;
			m_offsetToIndicatorIconForCurrentPP = 0;

			// Initialize space for lane text and id text
			Size szColumns = lblID.GetPreferredSize();
			Size szColPP = lblPP.GetPreferredSize();

			// The caption labels' preferred widths are the minimum column widths, so the headers
			// always fit.
			m_idWidth = szColumns.Width;
			m_nameWidth = szColPP.Width;

			// Initialize space for 'current' glyph.
			m_offsetToIndicatorIconForCurrentPP = g.MeasureString(m_sIndicatorCurrentForCurrentPP, ProjectFonts.SelmerixDefaultFont14).Width;

			// loop through all items and remember the highest width we need
			foreach (ListItem item in lbPartPrograms.Items)
			{
				// Lane rows are measured in the 16pt font because the draw handler renders them in
				// that font; part rows use the list box font.
				Font fnt = lbPartPrograms.Font;

				if (item is LaneItem)
				{
					fnt = ProjectFonts.SelmerixDefaultFont16;
				}				

				item.MeasuredIDString = g.MeasureString(item.IDStringToDraw, fnt);
				item.MeasuredNameString = g.MeasureString(item.NameStringToDraw, fnt);

				float widthID = item.MeasuredIDString.Width;
				float widthName = item.MeasuredNameString.Width;

				// Lane rows only widen the lane column; their ID is empty. Part rows widen the ID
				// and name columns.
				if (item is LaneItem)
				{
					if (m_laneWidth < widthName)
					{
						m_laneWidth = widthName;
					}
				}
				else
				{
					if (m_idWidth < widthID)
					{
						m_idWidth = widthID;
					}
					if (m_nameWidth < widthName)
					{
						m_nameWidth = widthName;
					}
				}
			}
			
			// calc some more positions
			m_idPos = m_idOffset;
			// Example: offset 20 plus ID width 47 plus gap 20 gives namePos 87; with a name width
			// of 200, overall width is 287.
			m_namePos = m_idPos + m_idWidth + m_nameOffset;
			m_overallWidth = m_namePos + m_nameWidth;

			// respect width of lane name if it is longer
			if (m_overallWidth < m_lanePos + m_laneWidth)
			{
				// A wider lane caption wins. With lanePos 0 and laneWidth 320, the overall width
				// becomes 320.
				m_overallWidth = m_lanePos + m_laneWidth;
			}
		}

		/// <summary>
		/// Layout the controls of this form
		/// </summary>
		private void DoLayout()
		{
			Size szTitle = lblTitle.GetPreferredSize();
			int wMax = 0;

			Size maxSizeListBox = lbPartPrograms.MaximumSize;
			// A limit of 0 means no limit. The label's maximum (750 in the designer) only narrows
			// a nonzero list box limit; it never creates one.
			wMax = maxSizeListBox.Width;

			Size maxSizeLblPP = lblPP.MaximumSize;
			if (maxSizeLblPP.Width != 0)
			{
				Size lblPPMaxSize = lblPP.MaximumSize;
				if (lblPPMaxSize.Width < wMax)
				{
					Size lblPPMaximumSize = lblPP.MaximumSize;
					wMax = lblPPMaximumSize.Width;
				}
			}
			
			// Determine maximum size of listbox
			int borderV = lbPartPrograms.Height - lbPartPrograms.ClientRectangle.Height;
			int borderH = lbPartPrograms.Width - lbPartPrograms.ClientRectangle.Width;
			int wLstMax = lbPartPrograms.Width + borderH;
			// Height that shows every current row without scrolling. Example: 3 lanes with 4 parts
			// each is 15 rows × 37 = 555, plus the border.
			int hLstMax = lbPartPrograms.ItemHeight * lbPartPrograms.Items.Count + borderV;
			
			// measure stuff
			using (Graphics g = lbPartPrograms.CreateGraphics())
			{
				g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit; // The Listbox uses this text mode, so emulate this
				MeasureColumns(g);
			}

			// Caption labels are widened to the measured columns so they line up with the drawn
			// text.
			lblID.MinimumSize = new SizeF(m_idWidth, lblID.MinimumSize.Height).ToSize();
			lblPP.MinimumSize = new SizeF(m_nameWidth, lblPP.MinimumSize.Height).ToSize();
			
			// Content width rounded up and clamped to wMax when that is nonzero. The list is only
			// ever widened to it, never narrowed.
			int wcontentMin = (int)Math.Ceiling(m_overallWidth + borderH);
			if (wMax != 0 && wcontentMin > wMax)	wcontentMin = wMax;		// don't allow too wide
			if (wcontentMin > wLstMax)		wLstMax = wcontentMin;			// never smaller than needed
			
			// Vertical space taken by everything except the list. Example: form 634 minus list 374
			// with zero margins is 260, so on a 1080 screen hMax is 820.
			int hformUsedWithoutList = (Height - (lbPartPrograms.Height + lbPartPrograms.Margin.Top + lbPartPrograms.Margin.Bottom));
			int screenHeight = SystemScreen.GetSystemScreen().Bounds.Height;
			int hMax = screenHeight - hformUsedWithoutList;
			if (hLstMax > hMax)				hLstMax = hMax;					// never larger than the screen allows

			int hLblPP = lblPP.Height;
			int wLblPP = lblPP.Width;
			if (wLstMax > wLblPP)			wLblPP = wLstMax;

			// Measure preferred layout for PP label. Use new layout, if smaller.
			Size preferredLblPP = lblPP.GetPreferredSize();
			int wPreferred = preferredLblPP.Width;
			int hPreferred = preferredLblPP.Height;

			if (wLstMax > wPreferred)		wPreferred = wLstMax;
			if (wMax != 0 && wPreferred > wMax)	wPreferred = wMax;					// may be limited by dlg width
			if (wPreferred > wLblPP)		wLblPP = wPreferred;
			hLblPP = hPreferred;

			if (wLblPP > wLstMax)			wLstMax = wLblPP;
			
			// change Size of controls
			lblPP.Size = new Size(wLblPP, hLblPP);
			lbPartPrograms.Size = new Size(wLstMax, hLstMax);
			vscroll.Height = hLstMax;

			// Adjust main panel
			tlMain.PerformLayout();

			int wmainDlg = base.Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + base.Padding.Right;
			int hmainDlg = tlMain.Bottom + tlMain.Margin.Bottom + base.Padding.Bottom;

			int wTitleDlg = base.Padding.Left + lblTitle.Margin.Left + szTitle.Width  + lblTitle.Margin.Right + Padding.Right;

			// A title wider than the main content makes the whole dialog wider.
			if (wTitleDlg > wmainDlg)
			{
				wmainDlg = wTitleDlg;
			}

			// claim all available space for title.  use PreferredSize if wider.
			// (Auto-sizing may keep the control from expanding to the full width.)
			// Resizing the label does not autosize the parent form, so do it manually.
			lblTitle.SuspendUpdateLayout();

			int wTitle = wmainDlg - base.Padding.Left - lblTitle.Margin.Left - lblTitle.Margin.Right - Padding.Right;
			if (wTitle < 10)	wTitle = 10; // Label can not be more narrow than ~6. Otherwise, Width=6 enlarges the label to larger Width. Clamp it to 10.
			lblTitle.Size = new Size(wTitle, szTitle.Height);

			// manually arrange location to avoid layout to adjust label to better fit
			lblTitle.ResumeUpdateLayout(true);

			lblTitle.Left = base.Padding.Left + lblTitle.Margin.Left;
			lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left;	// Don't allow resizing too wide

			tlMain.Left = base.Padding.Left + tlMain.Margin.Left;

			// The separator spans both table columns, so it is stretched to the full table width.
			pSeparator1.Width = tlMain.Width;

			// set Size for whole dialog, center in screen
			LayoutHelper.PlaceOnScreen(this, wmainDlg, hmainDlg);
		}
		#endregion //Constructor

		private void SetText()
		{
			m_text.Clear();
			// Keys map to localized strings; ReSetText must use exactly these keys when calling
			// GetText.
			m_text.Add("@Part Program"				   , Str.Part_Program.ColumnCaption);
			m_text.Add("@Part Programs and IDs"			   , Str.Part_Programs_and_IDs.Dflt);
			m_text.Add("@ID"						   , Str.ID.Identifier);
			m_text.Add("@Enable Network Part Program Switching"				   , Str.Enable_Network_Part_Program_Switching.Option);
			
			ReSetText();
		}

		private void ReSetText()
		{
			// The title label and the form caption share one string.
			lblTitle.Text = this.Text = GetText(						"@Part Programs and IDs");				// '&' can not be used, since it is used as mnemonic.
			lblPP.Text = GetText(										"@Part Program");
			lblID.Text = GetText(										"@ID");
			chkEnableRemote.Text = GetText(								"@Enable Network Part Program Switching");
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		private void RePopulate()
		{
			// Rebuilds the visible rows from m_allListItems in their stored order. Lane rows are
			// always added; part rows only when their lane is expanded. Example: a collapsed lane
			// with 3 parts shows only its header row.
			lbPartPrograms.BeginUpdate();

			lbPartPrograms.Items.Clear();

			// Add only the parts that belong to expanded lanes
			foreach (ListItem item in m_allListItems)
			{
				bool fAdd = true;

				PartProgramItem ppItem = item as PartProgramItem;

				if (ppItem != null)
				{
					fAdd = ppItem.LaneItem.Expanded;
				}

				if (fAdd)
				{
					lbPartPrograms.Items.Add(item);
				}
			}

			lbPartPrograms.EndUpdate();
		}
		/// <summary>
		/// Adjust the list of part program descriptors we show to the user
		/// so include items corresponding to the sub-lanes
		/// </summary>
		private void Populate()
		{
			// For each lane, adds one expanded LaneItem followed by one PartProgramItem per
			// descriptor.
			int cLanes = m_owner.GetLaneCount();

			m_allListItems.Clear();

			for (int ndxLane = 0; ndxLane < cLanes; ndxLane++)
			{
				FormSystemOverview.LaneAccessStatus status;
				// The access status comes back with the descriptors and later sets the lane
				// caption suffix and its colour.
				List<PartProgramDescriptor> ppds = m_owner.GetPartPartProgramDescriptors(ndxLane, out status);

				LaneItem laneItem = new LaneItem(ndxLane, m_owner.GetLaneName(ndxLane), status);
				laneItem.Expanded = true;
				m_allListItems.Add(laneItem);

				// Use null to represent the case when the first item should be selected because one 
				// of the items isn't in the list.  We don't want to show "change to part program null"
				// as an option.
				PartProgramDescriptor thisPartsCurrentPP = null;

				// Get the currently selected descriptor, too
				// Re-query the selected index in case the user changed it on another computer
				if (ppds.Count > 0)
				{
					int ndxCurrentPP = m_owner.GetPartProgramSelection(ndxLane);
					// An index of -1 or one past the end (for example a stale index) leaves the
					// reference null, so no row is marked current.
					if (ndxCurrentPP >= 0 && ndxCurrentPP < ppds.Count)
					{
						thisPartsCurrentPP = ppds[ndxCurrentPP];
					}
				}

				foreach (PartProgramDescriptor ppd in ppds)
				{
					PartProgramItem programItem = new PartProgramItem(laneItem, ppd);
					// Matching is by reference, so only the one descriptor instance at the
					// selected index is marked current, even if others share its name.
					programItem.IsCurrent = object.ReferenceEquals(thisPartsCurrentPP, ppd);
					m_allListItems.Add(programItem);
				}
			}
			
			RePopulate();
		}

		#region Event Handlers
		/// <summary>
		/// Base for list rows. The draw handler renders the two strings, and MeasureColumns stores
		/// their measured sizes on the item.
		/// </summary>
		private abstract class ListItem
		{
			public SizeF MeasuredIDString;
			public SizeF MeasuredNameString;

			public abstract string IDStringToDraw
			{
				get;
			}

			public abstract string NameStringToDraw
			{
				get;
			}
		}

		private void FindItemColors(ListItem item, DrawItemEventArgs e, out Color backColor, out Color foreColor)
		{
			// The list box colours are the defaults. Lane headers are sky blue, or orange when
			// access did not succeed; the current part program gets slate blue text.
			backColor = lbPartPrograms.BackColor;
			foreColor = lbPartPrograms.ForeColor;

			if (item is LaneItem)
			{
				backColor = Color.LightSkyBlue;

				if (((LaneItem) item).AccessStatus != FormSystemOverview.LaneAccessStatus.Success)
				{
					backColor = Color.Orange;
				}
			}
			else if (item is PartProgramItem)
			{
				PartProgramItem ppItem = (PartProgramItem) item;

				if (ppItem.IsCurrent)
				{
					foreColor = Color.MediumSlateBlue;
				}
			}
		}

		// listbox is giving us width of available space
		private void Event_lbPartPrograms_MeasureItem(System.Object sender, MeasureItemEventArgs e)
		{
			try
			{
				// Reports the overall width from the last MeasureColumns call; the cast drops the
				// fraction. Exceptions are rethrown only when the handler returns true.
				e.ItemWidth = (int) m_overallWidth;
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc))
				{
					throw;
				}
			}
		}

		private void Event_lbPartPrograms_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				// IndexFromPoint returns -1 below the last row, and the range check ignores that.
				// Only lane rows react to a click: they toggle and the list is rebuilt.
				int ndxClicked = lbPartPrograms.IndexFromPoint(e.Location);

				if (ndxClicked >= 0 && ndxClicked < lbPartPrograms.Items.Count)
				{
					LaneItem laneItem = lbPartPrograms.Items[ndxClicked] as LaneItem;

					if (laneItem != null)
					{
						laneItem.Expanded = !laneItem.Expanded;

						RePopulate();
					}
				}
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc))
				{
					throw;
				}
			}
		}

		// What to draw and where
		private void Event_lbPartProgram_DrawItem(System.Object sender, DrawItemEventArgs e)
		{
			try
			{
				// A negative index is passed, for example, when the list is empty; only the
				// background is painted.
				if (e.Index < 0)
				{
					// draw nothing
					e.DrawBackground();
				}
				else
				{
					e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;  //Use same mode as listbox.

					try
					{
						ListItem item = (ListItem)lbPartPrograms.Items[e.Index];

						RectangleF LineRect = new RectangleF(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
						RectangleF rect = LineRect;
						float fontHeight = e.Font.GetHeight(e.Graphics);
                    
						// Centers one text line in the row. Example: a row height of 37 with a
						// font height of 19 gives a top offset of 9.
						rect.Y = rect.Top + (rect.Height - fontHeight) / 2;
						rect.Height = fontHeight;

						Color foreColor = e.ForeColor;
						Color backColor = e.BackColor;

						// Both colours are overwritten here, so the selection colours carried in e
						// do not affect how a row is painted.
						FindItemColors(item, e, out backColor, out foreColor);
						
						using (SolidBrush brushBackground = new SolidBrush(backColor))
						using (SolidBrush solidBrush = new SolidBrush(foreColor))
						{
							e.Graphics.FillRectangle(brushBackground, LineRect);

							if (item is LaneItem)
							{
								Font fontToUse = ProjectFonts.SelmerixDefaultFont16;
								fontHeight = fontToUse.GetHeight(e.Graphics);
                    
								rect.Y = rect.Top + (rect.Height - fontHeight) / 2;
								rect.Height = fontHeight;
								rect.X = m_lanePos;
								rect.Width = m_laneWidth;
								
								e.Graphics.DrawString(item.NameStringToDraw, fontToUse, solidBrush, rect);
							}
							else
							{
								// Draw ID
								rect.X = m_idPos;
								rect.Width = m_idWidth;

								// The ID is right-aligned inside its column without wrapping, so
								// numbers line up on their right edge.
								using (StringFormat sfRight = new StringFormat(StringFormatFlags.NoWrap))
								{
									sfRight.Alignment = StringAlignment.Far;
									e.Graphics.DrawString(item.IDStringToDraw, e.Font, solidBrush, rect, sfRight);
								}

								// If this is the current PP, draw an indicator on the left
								PartProgramItem ppItem = item as PartProgramItem;

								if (ppItem != null && ppItem.IsCurrent)
								{
									// Places the glyph immediately left of the name column, in the
									// gap after the ID.
									rect.X = m_namePos - m_offsetToIndicatorIconForCurrentPP;
									e.Graphics.DrawString(m_sIndicatorCurrentForCurrentPP, ProjectFonts.SelmerixDefaultFont14, solidBrush, rect);
								}

								// Draw name
								rect.X = m_namePos;
								rect.Width = m_nameWidth;
								e.Graphics.DrawString(item.NameStringToDraw, e.Font, solidBrush, rect);
							}
						}					    
					}
					catch (Exception exc)
					{
						// Painting errors go to the paint handler first. If it does not rethrow,
						// the error is traced and the row stays partly drawn.
						if (DefaultExceptionHandler.HandlePaintException(exc, PaintDebugging.On))
						{
							throw;
						}

						TraceLine("Event_lbPartProgram_DrawItem: " + exc.Message);
					}
				}
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc))
				{
					throw;
				}
			}
		}

		private class LaneItem : ListItem
		{
			public readonly string Name;
			public readonly int LaneIndex;
			public FormSystemOverview.LaneAccessStatus AccessStatus;

			private bool m_expanded;
			/// <summary>
			/// OnExpandedChanged runs only when the value really changes, and it rebuilds the arrow
			/// prefix.
			/// </summary>
			public bool Expanded
			{
				get
				{
					return m_expanded;
				}

				set
				{
					bool changed = (value != Expanded);
					m_expanded = value;

					if (changed)
					{
						OnExpandedChanged();
					}
				}
			}

			public override string IDStringToDraw
			{
				get
				{
					// Lane rows have no ID; the empty string measures to zero width.
					return "";
				}
			}

			// Cached so we don't have to rebuild it every time it is measured and drawn
			string m_sStringToDraw;
			public override string NameStringToDraw
			{
				get
				{
					return m_sStringToDraw;
				}
			}

			string m_sBaseStringToDraw;

			public LaneItem(int ndxLane, string sName, FormSystemOverview.LaneAccessStatus accessStatus)
			{
				LaneIndex = ndxLane;
				Name = sName;
				AccessStatus = accessStatus;

				// Caption is the translated lane word with a colon, two spaces, then the name. A
				// status in parentheses is appended when access did not succeed.
				m_sStringToDraw = Selmerix.Localization.TextHelper.AppendColon(((Msg)(Msg.F(Term.Lane.Dflt))).ToTranslatedString()) + Selmerix.Localization.TextHelper.Spaces(2) + Name;
				
				string sStatus = "";

				switch (accessStatus)
				{
					case FormSystemOverview.LaneAccessStatus.Success:
						break;
					case FormSystemOverview.LaneAccessStatus.LaneBusy:
						sStatus = ((Msg)(Msg.F(Str.Busy.Lane))).ToTranslatedString();
						
						break;
					case FormSystemOverview.LaneAccessStatus.LaneNotRunning:
						sStatus = ((Msg)(Msg.F(Str.Not_Running.Lane))).ToTranslatedString();
						
						break;
					case FormSystemOverview.LaneAccessStatus.Error:
					// Error and any unlisted status both show the generic error text.
					default:
						sStatus = ((Msg)(Msg.F(Str.Error.Dflt))).ToTranslatedString();
						
						break;
				}

				if (sStatus != "")
				{
					m_sStringToDraw = m_sStringToDraw + Selmerix.Localization.TextHelper.Spaces(2) + Selmerix.Localization.TextHelper.SurroundWith_Parens(sStatus);
				}

				// make the base string one char longer so we can fit the arrow in the beginning
				m_sBaseStringToDraw = " " + m_sStringToDraw;
				// Called directly because m_expanded starts false; assigning Expanded = true later
				// triggers the method again with the new value.
				OnExpandedChanged();
			}

			// Prepend an arrow in Unicode
			private void OnExpandedChanged()
			{
				// For Unicode font use lighter arrows
				const int right = 0x25BA;
				const int down  = 0x25BC;

				// Expanded rows use the constant named right (0x25BA); collapsed rows use the one
				// named down (0x25BC).
				int arrow = Expanded ? right : down;

				m_sStringToDraw = char.ConvertFromUtf32(arrow) + m_sBaseStringToDraw;
			}
		}

		private class PartProgramItem : ListItem
		{
			public readonly PartProgramDescriptor Descriptor;
			public readonly LaneItem LaneItem;

			public bool IsCurrent;

			private string m_sIDString;
			public override string IDStringToDraw
			{
				get
				{
					return m_sIDString;
				}
			}

			public override string NameStringToDraw
			{
				get
				{
					return Descriptor._Name;
				}
			}

			public PartProgramItem(LaneItem laneItem, PartProgramDescriptor ppd)
			{
				Descriptor = ppd;
				LaneItem = laneItem;

				// The ID string is formatted once here, while the name is read from the descriptor
				// each time it is drawn.
				m_sIDString = Number.Format(ppd._ID);
			}
		}
	#endregion			// Event Handlers

	#region Other Methods
		private static void TraceLine(string fmt, params object[] args)
		{
			// Output appears only when the PartPrograms tracing flag is set.
			TraceLine(TracingFlags.PartPrograms, fmt, args);
		}

		private static void TraceLine_Forced(string fmt, params object[] args)
		{
			TraceLine(TracingFlags.All, fmt, args);
		}

		private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
		{
			// TracingFlags.All skips the flag check, so forced traces always print.
			if (Tracing.FlagsSet(flags) || flags == TracingFlags.All)
			{
				DebugOut.TraceLine("DisplayPPs", fmt, args);
			}
		}
		#endregion

		#region Event Handlers
		protected virtual void OnOK(EventArgs e)
		{
			// Save off new values
			SystemConfiguration sysConfig = SystemConfiguration.Instance();
			// The setting is written and saved only when the checkbox differs from it, and each
			// change is logged as a diagnostic.
			bool oldValue = sysConfig.EnableRemotePartSelect;

			if (chkEnableRemote.Checked != oldValue)
			{
				Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Remote part program select changed to {0}",
					chkEnableRemote.Checked ? "enabled" : "disabled"));

				SystemConfiguration.Instance().EnableRemotePartSelect = chkEnableRemote.Checked;
				SystemConfiguration.Instance().Save();
			}

			// Setting DialogResult closes the form when it is shown modally.
			DialogResult = DialogResult.OK;
		}

		protected virtual void OnCancel(EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try
			{
				// Only Done is shown, but Cancel is handled too. Any other button, such as Help,
				// Up, Down or Enter, which are enabled in the designer, throws IllegalDefaultCase
				// into the handler below.
				switch (e.ButtonClicked)
				{
					case ControlButton.Cancel:
						OnCancel(EventArgs.Empty);
						break;
					case ControlButton.Done:
						OnOK(EventArgs.Empty);
						break;
					default:
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
			catch (Exception exc)
			{
				if (DefaultExceptionHandler.Handle(exc))
				{
					throw;
				}
			}
		}
		#endregion Event Handlers
	}
}
