/*
 * Shows a borderless dialog where the user picks a folder and a .install file, then installs the
 * language pack from that file and reports what changed. The constructor hands the folder and file
 * controls to a FolderAndFileSelector, whose validity event turns the Install button on and off,
 * and fills the labels from the localized texts in m_text. Install asks for confirmation and calls
 * LanguageHelper.InstallLanguagePack. On errors it lists them; otherwise it reloads resources,
 * logs and shows the installed languages, and records them in m_installedLanguages, which callers
 * read as a copy through _InstalledLanguages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gui = Misc.GUI;
using Lang = Selmerix.Localization;
using Misc;
using System.Text;
using GUIElementsLib;
using Selmerix.Localization;
using Misc.GUI;
using static Misc.Text.Message;
using Misc.Exceptions;
using Misc.Text;
using Misc.ErrorReporting;

namespace PopupDialogLib
{
    public class FormInstallLanguagePack : PShadowForm
    {
        /// <summary>
        /// Languages added or updated by every successful install in this dialog, in install order.
        /// </summary>
        public List<Lang.SelectableLanguage> _InstalledLanguages
        {
            // Returns a copy, so callers cannot add to or remove from the dialog's own list.
            get { return new List<Lang.SelectableLanguage>(m_installedLanguages); }
            private  set { m_installedLanguages = value; }
        }
        /// <summary>
        /// Maps the "@" keys used by SetText and ReSetText to localized strings.
        /// </summary>
        private     readonly    Lang.StrDict        m_text                      =    new Lang.StrDict();
        private                 FolderAndFileSelector     m_folderAndFileSelector;
        /// <summary>
        /// Table size recorded by the last DoLayout. It stays 0 x 0 until the first layout.
        /// </summary>
        private                 Size                m_szOriginalSize_tlMain;
        /// <summary>
        /// Drives which of OK and Cancel is enabled. It starts false, so a new dialog offers only
        /// Cancel.
        /// </summary>
        private                 bool                m_installedOnce;
        private                 List<Lang.SelectableLanguage>   m_installedLanguages    = new List<Lang.SelectableLanguage>();
        private                 IContainer          components;
        /// <summary>
        /// Guards the dialog's own cleanup in Dispose against running twice.
        /// </summary>
        private                 bool                disposed;
        
        public FormInstallLanguagePack()
        {
            InitializeComponent();

            // Created only for its effect on lblTitle; the instance is not stored.
            new Misc.GUI.MoveHandle     ( lblTitle          ,       Color.Red       );

            // The designer size becomes the floor, so the resize handle can only enlarge the form.
            MinimumSize                                   =       Size;

            new Misc.GUI.ResizeHandle ( grabPanel  , Color.Blue, ResizeHandle.Mode.BottomRight);
            // Configured before it is handed to FolderAndFileSelector below.
            ucFolderSelector.Create
            (
                 "Intellispec"                                      , "InstallLanguagePack" 
                ,@"C:\Selmerix\DataExport\LanguagePack"              , true
                ,FolderType.LanguagePack__Path                      ,  true           ,  true 
                , extraSuggestedFolders:null
                , extraSegmentsToPathsInOriginalOrder: new List<string>( new string[] { @"\LanguagePack" } ));
            // Replaces the designer's "*" pattern, so only .install files are listed.
            ucFileSelector._FilterPatterns = new string[] { "*.install" };
            // ProcessFile is passed as the callback the selector uses for each candidate file.
            m_folderAndFileSelector   = new FolderAndFileSelector
                (
                     ucFolderSelector   , ucFileSelector
                    ,lblStatus          , lblSelectedFolder
                    ,lblFileSelection         ,  this.ProcessFile
                );
            // The Install button is enabled only while the selector reports a valid selection.
            m_folderAndFileSelector.IsValidChanged += new EventHandler(Event_folderAndFileSelector_IsValidChanged);

            // Order: texts first, then the selector's initial update, then the OK/Cancel state.
            SetText();
            m_folderAndFileSelector.Update(  initial:true  );
            UpdateControlButtonsEnable();
           

        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

        }
        /// <summary>
        /// Centers btnInstall inside its panel and sizes the form around tlMain. For example, a 357
        /// x 52 panel and a 238 x 47 button give shiftH = 59 and shiftV = 2, because 5 / 2
        /// truncates. A table 357 wide whose bottom is 465, plus a 73-pixel button strip, asks for
        /// 417 x 558.
        /// </summary>
        void DoLayout()
        {
            // Forces tlMain to auto-size now, so the width and bottom read below are current.
            tlMain.PerformLayout();
            // set the button in panel without stretching
            Int32 shiftH = (panelButtonInstall.Width - btnInstall.Width) / 2;
            Int32 shiftV = (panelButtonInstall.Height - btnInstall.Height) / 2;
            // A button larger than the panel would give a negative offset. It is pinned to the
            // panel's top-left corner instead.
            if (shiftH < 0)
            {
                shiftH = 0;
            }
            if (shiftV < 0)
            {
                shiftV = 0;
            }
            btnInstall.Location = new System.Drawing.Point(shiftH, shiftV);

            // set the size to fit the window buttons
            Int32 requiredWidth = tlMain.Width + 60;
            Int32 requiredHeight = tlMain.Bottom + ucControlButtons.Height + 20;
            // Recorded so that Event_tlMain_SizeChanged lays out again only when the table grows
            // beyond this size.
            m_szOriginalSize_tlMain = tlMain.Size;
            Gui.LayoutHelper.PlaceOnScreen(this, requiredWidth, requiredHeight);

        }
        /// <summary>
        /// Cancel stays available until the first install that adds a language. After that only OK
        /// is enabled, so an OK result means languages were installed.
        /// </summary>
        private void UpdateControlButtonsEnable()
        {
            ucControlButtons.EnableButton(ControlButton.Cancel, !m_installedOnce);
            ucControlButtons.EnableButton(ControlButton.OK, m_installedOnce);
        }
        /// <summary>
        /// Callback the selector calls for a chosen file. It writes any display text and any error
        /// messages through its out and list parameters.
        /// </summary>
        private FileCheckStatus ProcessFile(String fullPath, out String sDisplayText, List<String> errors)
        {
            sDisplayText = null;
            FileCheckStatus result = FileCheckStatus.Passed;

            return result;
        }

        void Event_folderAndFileSelector_IsValidChanged(object sender, EventArgs e)
        {
            // The cast throws if the event comes from anything other than a FolderAndFileSelector.
            FolderAndFileSelector selector = (FolderAndFileSelector)sender;
            btnInstall.Enabled = selector._IsValid;
        }

		void SetText ()
			{
            // These "@" keys are the lookup keys that ReSetText uses, so the keys here and there
            // must match exactly.
            m_text.Add("@Install Language Pack", Lang.Str.Install_Language_Pack.Title);
            m_text.Add("@Install", Lang.Str.Install.Button);
            m_text.Add("@Please indicate the location of the language pack that was given to you.", Lang.Str.Please_indicate_the_location_of_the_language_pack_that_was_given_to_you_.Dflt);

			ReSetText ();
			}
		/// <summary>
		/// Reads only keys added in SetText, so it must run after those entries exist.
		/// </summary>
		void ReSetText ()
			{
			lblTitle.Text     = GetText ("@Install Language Pack");
            lblInstructions.Text = GetText("@Please indicate the location of the language pack that was given to you.");
            btnInstall.Text = GetText("@Install");
			}
		/// <summary>
		/// Passes the key and any arguments straight through to m_text.
		/// </summary>
		String GetText(String sKeyFormat, params Selmerix.Localization.ArgBase[] args)
			{
			return m_text.GetText(sKeyFormat, args);
			}


        /// <summary>
        /// Wired to ucControlButtons in InitializeComponent. Setting DialogResult closes a modally
        /// shown form with that result.
        /// </summary>
        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            switch (e.ButtonClicked)
            {
                case ControlButton.Cancel:
                    DialogResult = DialogResult.Cancel;
                    break;
                case ControlButton.OK:
                    DialogResult = DialogResult.OK;
                    break;
                default:
                    // Only OK and Cancel are handled. Any other button reaching here throws.
                    throw new IllegalDefaultCase(e.ButtonClicked);
            }
        }

        /// <summary>
        /// Runs only while the selector reports a valid selection, because btnInstall is enabled
        /// only then. The steps are confirmation, install, then either an error report or reload
        /// plus summary, then a refresh of OK and Cancel.
        /// </summary>
        private void Event_btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                /* first warning...*/ {
                    DialogResult dialogResult = PMessageBox.Show
                        ( Msg.S (Lang.Str.This_operation_can_t_be_undone_Do_you_want_to_proceed_.Dflt) 
                        , Msg.F_Caps (Lang.Str.Proceed_.Dflt) 
                        , MessageBoxButtons.YesNo 
                        , MessageBoxIcon.Question
                        );
                    // Closing the question box without answering counts as declining, the same as
                    // No.
                    Boolean cancelInstall = dialogResult == DialogResult.No || dialogResult == DialogResult.Cancel;
                    if ( cancelInstall )
                    {
                        return; // ====>
                    }
                }

                List<String>  errorMessages       =  new List<string>();
                List<SelectableLanguage> installedLanguages  =  new List<SelectableLanguage>();

                // The file chosen in ucFileSelector is installed into the base path from
                // ProjectFileLocations.
                String sInstallFile       =  this.ucFileSelector._SelectedFileFullPath;
                String sDestinationFolder =  ProjectFileLocations.BuildBasePath();

                // Failures come back as messages in errorMessages rather than as exceptions.
                // installedLanguages receives the languages that were added or updated.
                LanguageHelper.InstallLanguagePack(  sInstallFile   ,   sDestinationFolder , errorMessages , installedLanguages  );

                // If any error message is reported, resources are not reloaded and the OK/Cancel
                // state stays as it was.
                if (errorMessages.Count > 0)
                {
                    // Writes the error messages one per line into a scrollable box, since the list
                    // can be long.
                    StringBuilder   sbBuild     =   new StringBuilder();
                    Misc.Text.Strings.ElementsToLines( errorMessages, sbBuild );
                    ScrollableMessageBox.Show(this, "Error",  sbBuild.ToString() );
                }
                else
                {
                    // Resources are reloaded only after an install with no errors.
                    ResStr.ReLoad();

                    // Collects the summary lines, which go both to the log and to the user.
                    Recorder            r       =   new Recorder();

                    Lang.StrID str_languagesHve  =   Lang.Str.Languages_have_been_added_or_updated_  .Human;
                    Lang.StrID str_NoLangsAddUpd =   Lang.Str.No_language_was_added_or_updated_      .Human;
                    Lang.StrID str_ItemFormat    =   Lang.Str.R0.Dflt;
                    // An install without errors can still add nothing. In that case only the "no
                    // language" line is recorded, and OK and Cancel keep their current state.
                    if (installedLanguages.Count > 0)
                    {
                        r.add( MsgType.Info, Msg.S  (str_languagesHve ) );
                        r.add( MsgType.Info, Msg.F (str_ItemFormat, (Lang.Name)"" ) );
                        // This is never reset. After one install that adds languages, later
                        // installs that add none still leave OK enabled.
                        m_installedOnce = true;
                        // This accumulates across repeated installs in the same dialog, so a
                        // language installed twice appears twice.
                        m_installedLanguages.AddRange( installedLanguages );
                    }
                    else
                    {
                        r.add( MsgType.Info, Msg.S (str_NoLangsAddUpd ) );
                    }

                    // Runs zero times when nothing was installed.
                    foreach ( SelectableLanguage sl in installedLanguages )
                    {
                        // For example, "German" and "Deutsch" give "German (Deutsch)".
                        String  sLanguage   =    sl._EnglishDisplayString    + TextHelper.Space  
                                              +  TextHelper.SurroundWith_Parens( sl._NativeDisplayString  );
                        // Level 1 nests each language under the heading line added above.
                        r.add( MsgType.Info , 1,  Msg.F (str_ItemFormat, (Lang.Name)sLanguage ) );
                    }

                    r.writeToLog();

                    RecursiveMsgList    rml =   new RecursiveMsgList();
                    // The true argument selects the human-readable variants of the recorded
                    // messages.
                    r.GetUserDisplayableMessages( rml, /*use human*/ true );
                    PMessageBox.Show( rml );
                }
                // Reached after both the error path and the success path, but not when the user
                // declines the warning, because that path returns early.
                UpdateControlButtonsEnable();
            }
            catch(Exception X) {
                // When the handler returns true, the exception is rethrown. Otherwise the user
                // only sees the generic internal-error message.
                if(DefaultExceptionHandler.Handle(X)) {
                    // A bare throw keeps the original stack trace.
                    throw ;
                }
                CommonErrorReports.showInternalErrorMessage();
            }
        }

        private void Event_tlMain_SizeChanged(object sender, EventArgs e)
        {
            Int32   width   =   m_szOriginalSize_tlMain.Width;
            Int32   height  =   m_szOriginalSize_tlMain.Height;
            // Shrinking never triggers a layout. Before DoLayout first runs, the stored size is 0
            // x 0, so any non-empty size triggers it.
            if (tlMain.Width > width || tlMain.Height > height)
            {
                DoLayout();
            }
        }

        /// <summary>
        /// A second call skips the cleanup of components and the selector, but base.Dispose still
        /// runs each time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The selector is disposed explicitly because it is not registered in components.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (m_folderAndFileSelector != null)
                    {
                        m_folderAndFileSelector.Dispose();
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls created and placed by InitializeComponent.
        /// </summary>
        private PTransLabelV2 lblTitle;
        private ucTransControlButtonStrip ucControlButtons;
        private PTransGrabPanel grabPanel;
        private ucFolderSelector ucFolderSelector;
        private PTransLabelV2 lblInstructions;
        private PTransTableLayoutPanel tlMain;
        private ucFileSelector ucFileSelector;
        private PTransTextButtonV2 btnInstall;
        private PTransLabelV2 lblFileSelection;
        private PTransLabelV2 lblStatus;
        private PTransPanel panelButtonInstall;
        private PTransLabelV2 lblSelectedFolder;

        /// <summary>
        /// Builds and places every control. tlMain has one auto-sized column and nine rows: rows 1
        /// and 7 hold no control and are fixed at 40 and 56 pixels as spacers. panelButtonInstall
        /// in row 8 docks to fill its cell, which is why DoLayout centers btnInstall by hand. It
        /// also wires three handlers: btnInstall.Click, ucControlButtons.ButtonClicked and
        /// tlMain.SizeChanged. Only OK and Cancel are shown in the button strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new PTransLabelV2();
            this.ucControlButtons = new ucTransControlButtonStrip();
            this.grabPanel = new PTransGrabPanel();
            this.ucFolderSelector = new ucFolderSelector();
            this.lblInstructions = new PTransLabelV2();
            this.tlMain = new PTransTableLayoutPanel();
            this.lblSelectedFolder = new PTransLabelV2();
            this.panelButtonInstall = new PTransPanel();
            this.btnInstall = new PTransTextButtonV2();
            this.lblStatus = new PTransLabelV2();
            this.ucFileSelector = new ucFileSelector();
            this.lblFileSelection = new PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).BeginInit();
            this.tlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectedFolder)).BeginInit();
            this.panelButtonInstall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle._AutoAdjustFontSize = false;
            this.lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblTitle._LineSkip_em = 0.1F;
            this.lblTitle._MinFontSize_points = 8F;
            this.lblTitle._PinTextLayout = false;
            this.lblTitle._ShowBorderOutline = ShowMode.DontShow;
            this.lblTitle._ShowText = ShowMode.DesignerAndRuntime;
            this.lblTitle._ShowTextOutline = ShowMode.DontShow;
            this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblTitle._UseEqualVerticalSpacing = false;
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.Font = new Font("Arial Unicode MS", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(438, 45);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TabStop = false;
            this.lblTitle.Text = "lblTitle";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = BackgroundMode.UseParentImage;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 70;
            this.ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelp;
            this.ucControlButtons._ShowButtons = ControlButtons.OKCancel;
            this.ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucControlButtons._UserPaint = false;
            this.ucControlButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = Color.FromArgb(216, 231, 241);
            this.ucControlButtons.Location = new Point(289, 529);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new Size(164, 73);
            this.ucControlButtons.TabIndex = 1;
            this.ucControlButtons.ButtonClicked += new EventHandler<ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // grabPanel
            // 
            this.grabPanel._BackgroundMode = BackgroundMode.UseParentImage;
            this.grabPanel._Mode = PTransGrabPanel.Mode.BottomLeft;
            this.grabPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.grabPanel.Location = new Point(12, 514);
            this.grabPanel.Name = "grabPanel";
            this.grabPanel.Size = new Size(83, 83);
            this.grabPanel.TabIndex = 2;
            // 
            // ucFolderSelector
            // 
            this.ucFolderSelector._BackgroundMode = BackgroundMode.UseParentImage;
            this.ucFolderSelector._SensorIndex = 0;
            this.ucFolderSelector._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucFolderSelector._UserPaint = false;
            this.ucFolderSelector.BackColor = Color.Transparent;
            this.ucFolderSelector.Location = new Point(3, 63);
            this.ucFolderSelector.Name = "ucFolderSelector";
            this.ucFolderSelector.Size = new Size(351, 55);
            this.ucFolderSelector.TabIndex = 25;
            // 
            // lblInstructions
            // 
            this.lblInstructions._AutoAdjustFontSize = false;
            this.lblInstructions._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblInstructions._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblInstructions._LineSkip_em = 0.5F;
            this.lblInstructions._MinFontSize_points = 8F;
            this.lblInstructions._PinTextLayout = false;
            this.lblInstructions._ShowBorderOutline = ShowMode.DontShow;
            this.lblInstructions._ShowText = ShowMode.DesignerAndRuntime;
            this.lblInstructions._ShowTextOutline = ShowMode.DontShow;
            this.lblInstructions._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblInstructions._UseEqualVerticalSpacing = false;
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Font = new Font("Arial Unicode MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblInstructions.Location = new Point(3, 3);
            this.lblInstructions.MaximumSize = new Size(350, 0);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new Size(130, 14);
            this.lblInstructions.TabIndex = 26;
            this.lblInstructions.TabStop = false;
            this.lblInstructions.Text = "lblInstructions";
            this.lblInstructions.TextAlign = ContentAlignment.TopLeft;
            // 
            // tlMain
            // 
            this.tlMain._BackgroundMode = BackgroundMode.UseParentImage;
            this.tlMain._ShowBorder = ShowMode.DontShow;
            this.tlMain.AutoSize = true;
            this.tlMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlMain.ColumnCount = 1;
            this.tlMain.ColumnStyles.Add(new ColumnStyle());
            this.tlMain.Controls.Add(this.lblSelectedFolder, 0, 3);
            this.tlMain.Controls.Add(this.panelButtonInstall, 0, 8);
            this.tlMain.Controls.Add(this.lblStatus, 0, 6);
            this.tlMain.Controls.Add(this.ucFileSelector, 0, 4);
            this.tlMain.Controls.Add(this.lblFileSelection, 0, 5);
            this.tlMain.Controls.Add(this.lblInstructions, 0, 0);
            this.tlMain.Controls.Add(this.ucFolderSelector, 0, 2);
            this.tlMain.Location = new Point(49, 88);
            this.tlMain.Name = "tlMain";
            this.tlMain.RowCount = 9;
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            this.tlMain.RowStyles.Add(new RowStyle());
            this.tlMain.Size = new Size(357, 377);
            this.tlMain.TabIndex = 27;
            this.tlMain.SizeChanged += new EventHandler(this.Event_tlMain_SizeChanged);
            // 
            // lblSelectedFolder
            // 
            this.lblSelectedFolder._AutoAdjustFontSize = false;
            this.lblSelectedFolder._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblSelectedFolder._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblSelectedFolder._LineSkip_em = 0.1F;
            this.lblSelectedFolder._MinFontSize_points = 8F;
            this.lblSelectedFolder._PinTextLayout = false;
            this.lblSelectedFolder._ShowBorderOutline = ShowMode.DontShow;
            this.lblSelectedFolder._ShowText = ShowMode.DesignerAndRuntime;
            this.lblSelectedFolder._ShowTextOutline = ShowMode.DontShow;
            this.lblSelectedFolder._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblSelectedFolder._UseEqualVerticalSpacing = false;
            this.lblSelectedFolder.AutoSize = true;
            this.lblSelectedFolder.ForeColor = SystemColors.ControlText;
            this.lblSelectedFolder.Location = new Point(3, 124);
            this.lblSelectedFolder.Margin = new Padding(3, 3, 3, 10);
            this.lblSelectedFolder.MaximumSize = new Size(357, 0);
            this.lblSelectedFolder.Name = "lblSelectedFolder";
            this.lblSelectedFolder.Size = new Size(136, 11);
            this.lblSelectedFolder.TabIndex = 31;
            this.lblSelectedFolder.TabStop = false;
            this.lblSelectedFolder.Text = "lblSelectedFolder";
            this.lblSelectedFolder.TextAlign = ContentAlignment.TopLeft;
            // 
            // panelButtonInstall
            // 
            this.panelButtonInstall._BackgroundMode = BackgroundMode.UseParentImage;
            this.panelButtonInstall.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelButtonInstall.Controls.Add(this.btnInstall);
            this.panelButtonInstall.Dock = DockStyle.Fill;
            this.panelButtonInstall.Location = new Point(0, 325);
            this.panelButtonInstall.Margin = new Padding(0);
            this.panelButtonInstall.Name = "panelButtonInstall";
            this.panelButtonInstall.Size = new Size(357, 52);
            this.panelButtonInstall.TabIndex = 30;
            // 
            // btnInstall
            // 
            this.btnInstall._BackgroundMode = BackgroundMode.UseParentImage;
            this.btnInstall._Behavior = ButtonBehavior.Click;
            this.btnInstall._CreateSuspended = default(Misc.GUI.SuspendedCreationMode);
            this.btnInstall._IsPressed = false;
            this.btnInstall._ShowButton = ShowMode.DesignerAndRuntime;
            this.btnInstall._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnInstall._UnpressedText = "btnInstall";
            this.btnInstall._UserPaint = false;
            this.btnInstall.AutoSize = true;
            this.btnInstall.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnInstall.Location = new Point(57, 3);
            this.btnInstall.Margin = new Padding(0);
            this.btnInstall.MaximumSize = new Size(0, 47);
            this.btnInstall.MinimumSize = new Size(0, 47);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Padding = new Padding(14);
            this.btnInstall.Size = new Size(238, 47);
            this.btnInstall.TabIndex = 29;
            this.btnInstall.Click += new EventHandler(this.Event_btnInstall_Click);
            // 
            // lblStatus
            // 
            this.lblStatus._AutoAdjustFontSize = false;
            this.lblStatus._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblStatus._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblStatus._LineSkip_em = 0.1F;
            this.lblStatus._MinFontSize_points = 8F;
            this.lblStatus._PinTextLayout = false;
            this.lblStatus._ShowBorderOutline = ShowMode.DontShow;
            this.lblStatus._ShowText = ShowMode.DesignerAndRuntime;
            this.lblStatus._ShowTextOutline = ShowMode.DontShow;
            this.lblStatus._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblStatus._UseEqualVerticalSpacing = false;
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = Color.DarkRed;
            this.lblStatus.Location = new Point(3, 255);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(69, 11);
            this.lblStatus.TabIndex = 29;
            this.lblStatus.TabStop = false;
            this.lblStatus.Text = "lblStatus";
            this.lblStatus.TextAlign = ContentAlignment.TopLeft;
            // 
            // ucFileSelector
            // 
            this.ucFileSelector._BackgroundMode = BackgroundMode.UseParentImage;
            this.ucFileSelector._DisplayNameProvider = null;
            this.ucFileSelector._Filter = null;
            this.ucFileSelector._FilterPatterns = new string[] { "*" };
            this.ucFileSelector._Folder = "C:\\\\Selmerix";
            this.ucFileSelector._HideExtension = false;
            this.ucFileSelector._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.ucFileSelector._UserPaint = false;
            this.ucFileSelector.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ucFileSelector.Location = new Point(3, 148);
            this.ucFileSelector.Name = "ucFileSelector";
            this.ucFileSelector.Padding = new Padding(3);
            this.ucFileSelector.Size = new Size(292, 84);
            this.ucFileSelector.TabIndex = 28;
            // 
            // lblFileSelection
            // 
            this.lblFileSelection._AutoAdjustFontSize = false;
            this.lblFileSelection._BackgroundMode = BackgroundMode.UseParentImage;
            this.lblFileSelection._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.lblFileSelection._LineSkip_em = 0.1F;
            this.lblFileSelection._MinFontSize_points = 8F;
            this.lblFileSelection._PinTextLayout = false;
            this.lblFileSelection._ShowBorderOutline = ShowMode.DontShow;
            this.lblFileSelection._ShowText = ShowMode.DesignerAndRuntime;
            this.lblFileSelection._ShowTextOutline = ShowMode.DontShow;
            this.lblFileSelection._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblFileSelection._UseEqualVerticalSpacing = false;
            this.lblFileSelection.AutoSize = true;
            this.lblFileSelection.Location = new Point(3, 238);
            this.lblFileSelection.Name = "lblFileSelection";
            this.lblFileSelection.Size = new Size(120, 11);
            this.lblFileSelection.TabIndex = 28;
            this.lblFileSelection.TabStop = false;
            this.lblFileSelection.Text = "lblFileSelection";
            this.lblFileSelection.TextAlign = ContentAlignment.TopLeft;
            // 
            // FormInstallLanguagePack
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(462, 612);
            this.Controls.Add(this.tlMain);
            this.Controls.Add(this.grabPanel);
            this.Controls.Add(this.ucControlButtons);
            this.Controls.Add(this.lblTitle);
            this.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormInstallLanguagePack";
            this.Text = "FormInstallLanguagePack";
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).EndInit();
            this.tlMain.ResumeLayout(false);
            this.tlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectedFolder)).EndInit();
            this.panelButtonInstall.ResumeLayout(false);
            this.panelButtonInstall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFileSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
