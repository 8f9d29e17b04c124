/*
 * Runs the restore-from-support-package wizard through five steps: backup, select the package,
 * stop the running application, unpack and restart. Each step's panel is owned by the embedded
 * panel control. The constructor registers the panels in step order, enables only the first two
 * steps and subscribes to the panel control's events. Those events, and Next and Back, lead into
 * OnStepChanged and UpdateNavigation, which recompute the reachable steps from the selected file,
 * the consistency status and whether product processes are running. The restart handler launches
 * the overview application and closes the form, and Dispose clears the temp extraction folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Misc.Exceptions;
using Microsoft.Win32;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Security.Policy;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using PopupDialogLib;
using System.Drawing.Imaging;
using Misc;
using Misc.GUI;
using Misc.Computer;
using Misc.File;
using Misc.Intellispec;
using GUIElementsLib;
using Selmerix.Localization;
using SupportPackaging;

using Str = Selmerix.Localization.Str;

using Ionic.Zip;


namespace RestoreSupportPackage
{
    #region main windows form + UI 

    /// <summary>
    /// The base class supplies the step UI, Next and Back handling and the integer CurrentStep,
    /// which this class maps to WizardStep values.
    /// </summary>
    internal class frmRestoreSupportPackageWizard : ResizableWizardBase
    {
    #region steps

        /// <summary>
        /// Step as an enum value, mapped through _StepsAvailable. Reading gives null when the index
        /// is out of range, and setting null or a step not in the list leaves the current step
        /// unchanged.
        /// </summary>
        private WizardStep? _CurrentStep
        {
            get => IndexToStep(CurrentStep);
            set
            {
                // IndexOf returns -1 for a step missing from the list, so such a value is ignored
                // rather than passed to the base.
                var ndx = value == null ? -1 : StepToIndex(((WizardStep)value));
                if (ndx >= 0)
                {
                    CurrentStep = StepToIndex(((WizardStep)value));
                }
            }
        }

        /// <summary>
        /// The index is the step's position in _StepsAvailable, which follows the order the panels
        /// were registered.
        /// </summary>
        private int StepToIndex(WizardStep step)    {  return _StepsAvailable.IndexOf(step);    }
        private WizardStep? IndexToStep(int ndx)
        {
            if( ndx < 0 || ndx >= _StepsAvailable.Count)     return null;
            else                                            return _StepsAvailable[ndx];
        }
        private bool HasStep(WizardStep step) { return _StepsAvailable.Contains(step); }

        #endregion steps

        /// <summary>
        /// Standard constructor
        /// </summary>
        public frmRestoreSupportPackageWizard() : this(false) { }

        #region Class Level Fields and props

        /// <summary>
        /// Localized strings keyed by the "@" keys, filled by SetText and read through GetText.
        /// </summary>
        private readonly StrDict m_text = new StrDict();

        // This is a list of all the steps. The order of the items determines the order
        // that they are called to execute.
        private readonly List<WizardStep> _StepsAvailable = new List<WizardStep>();


        /// <summary>
        /// Step panels in the same order as _StepsAvailable; DoLayout sizes each of them.
        /// </summary>
        List<PTransPanel> panels = new List<PTransPanel>();
        /// <summary>
        /// Cached result of the running-process check. Null means not checked yet; the stop step
        /// resets it to null so the next pass scans again.
        /// </summary>
        bool? _IsSeriesVProcessRunning_ = null;
        /// <summary>
        /// An unchecked state counts as not running.
        /// </summary>
        bool _IsSeriesVProcessRunning => _IsSeriesVProcessRunning_ == true;

        private readonly Computer.PrintScreenRequestListener m_printScreenRequestListener = new Computer.PrintScreenRequestListener();

        #endregion

        /// <summary>
        /// isStandalone only decides whether the language button is shown.
        /// </summary>
        internal frmRestoreSupportPackageWizard(bool isStandalone)
            : base(ResizableWizardBase.DisplayMode.FunctionalAreaUnavailableAndNavigationDisplayed, ResizableWizardBase.PanelMode.FrontPanelVisible, ResizableWizardBase.NavigationMode.WizardManagesStepSelection)
        {
            SetFunctionalAreaVisibility(false);

            InitializeComponent();
            // Clears leftovers of an earlier run before any unpack can write into the shared temp
            // folder.
            FileLocations.DeleteTempFiles();

            SetText();
            ReSetDisplayParameters();
            ucRestoreSupportPackagePanels.HidePanelLabels = true; // labeling these steps shows only the main header from the wizard

            #region create steps
            //------------------------------------------
            // 2.  SETUP STEPS
            //------------------------------------------
            Dictionary<PTransPanel, string> panelDescriptions = new Dictionary<PTransPanel, string>();


            // Each panel gets its localized label, and its step is appended to _StepsAvailable in
            // the same order, so list index and panel position line up.
            PTransPanel pnlKeyDates = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelWarningAndSave);
            panelDescriptions.Add(pnlKeyDates, GetText("@Backup"));
            _StepsAvailable.Add(WizardStep.BackupSystem);


            PTransPanel pnlCalibrations = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelSelectSupportFile);
            panelDescriptions.Add(pnlCalibrations, GetText("@Select Support Package"));
            _StepsAvailable.Add(WizardStep.SelectSupportFile);

            PTransPanel pnlBarcode = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelStopApplication);
            panelDescriptions.Add(pnlBarcode, GetText("@Stop INTELLISPEC"));
            _StepsAvailable.Add(WizardStep.StopApplication);

            PTransPanel pnlUnpack = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.paneUnpack);
            panelDescriptions.Add(pnlUnpack, GetText("@Unpack Files"));
            _StepsAvailable.Add(WizardStep.UnpackFile);

            PTransPanel pnlRestart = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelRestartSystem);
            panelDescriptions.Add(pnlRestart, GetText("@Restart"));
            _StepsAvailable.Add(WizardStep.RestartSystem);

            // This order must match the order of the _StepsAvailable entries, because AddStep
            // below registers the panels in this sequence.
            panels.AddRange(new []{ pnlKeyDates, pnlCalibrations, pnlBarcode, pnlUnpack, pnlRestart } );

            //------------------------------------------
            // 3.  CONFIGURE WIZARD
            //------------------------------------------

            Text = GetText("@Restore from Support Package");
            foreach ( PTransPanel pnl in panels)
            {
                pnl.Dock = DockStyle.None;
                pnl.Anchor = AnchorStyles.None;

                // AddStep registers the panel with the base under the label stored for it above.
                AddStep(pnl, panelDescriptions[pnl]);
            }

            #endregion steps

            // Shut off all wizard steps
            bool?[] steps = new bool?[Enum.GetValues(typeof(WizardStep)).Length];
            // One entry per WizardStep value, all disabled first.
            for (int indx = 0; indx < steps.Length; indx++) { steps[indx] = false; }

            // Enable backup and file selection, but nothing else.
            steps[0] = true;
           
            // Positions follow _StepsAvailable: 0 is backup and 1 is file selection.
            steps[1] = true;
           
            
            ChangeStepsEnabled(steps);


            // Start out on the correct step
            _EchoCurrentStepInNavigationBar = false;
            // The setter maps this to index 0, the first registered step.
            _CurrentStep = WizardStep.BackupSystem;

            #region set event handlers

           

            // The panel control raises these events as the user acts; most handlers end by
            // recomputing navigation.
            ucRestoreSupportPackagePanels.CreateSupportPackageSelected += Event_CreateSupportPackageSelected;
           
             ucRestoreSupportPackagePanels.Restart += Event_Restart;
             ucRestoreSupportPackagePanels.FileSelected += Event_FileSelected;
             ucRestoreSupportPackagePanels.FileUnselected += Event_FileUnselected;
            ucRestoreSupportPackagePanels.UnzipStarted += Event_UnzipStarted;
             ucRestoreSupportPackagePanels.UnzipComplete += Event_UnzipComplete;
             ucRestoreSupportPackagePanels.ApplicationStopped += Event_ApplicationWasStopped;
       

            // On a 1080p screen the form shrinks to fixed sizes and the navigation bar moves into
            // the step box.
            if( Screens.WindowSizes.Is1080pMonitor() == true)
            {
                // Updated to allow visibility of all controls
                Size = new System.Drawing.Size(1490, 775);
                _pTransGroupBox1.Size = new Size(1065, 645);
                // Bottom right inside the box, 20 pixels from its right edge. With the box 1065
                // wide and a bar w wide, x is 1045 - w, and y puts the bar's bottom on the box's
                // bottom edge.
                _pTransNavigationBar.Location = new Point((_pTransGroupBox1.Width - _pTransNavigationBar.Width) - 20, (_pTransGroupBox1.Height - _pTransNavigationBar.Height));
                // Its place is reckoned in the steps' box: the bar stands there, over the step (beside the form it lay under the box).
                _pTransGroupBox1.Controls.Add(_pTransNavigationBar);
                // Keeps the bar above the step panels it now shares the box with.
                _pTransNavigationBar.BringToFront();

                _StepPanelSize = new Size(1045, 485);
                // With the form 1490 by 775, OK lands at (1290, 675) and Cancel at (1390, 675).
                transButtonOK.Location = new Point(this.Width - 200, this.Height - 100);
                transButtonCancel.Location = new Point(this.Width - 100, this.Height - 100);
            }
            
            m_printScreenRequestListener.PrintScreenRequest += Event_PrintScreenRequest;
            if(isStandalone == true)
            {
                btnWorld.Visible = true;
            }
            EnableNext(true);
            MoveHandle moveHandle = new MoveHandle(GetWizardName(), Color.Red);

            // Same enables as set above, backup and file selection only; Back is off because this
            // is the first step.
            EnableSteps(true, true, false, false, false);
            EnableNext(true);
            EnableBack(false);

            #endregion
        }

        private void Event_PrintScreenRequest(object sender, EventArgs e)
        {
            PopupDialogLib.ScreenCapture.CaptureScreen(this);
        }

        protected override void OnLoad(EventArgs e )
        {
            base.OnLoad(e);
            // The panels must exist before DoLayout reads their parents' sizes.
            ucRestoreSupportPackagePanels.ForcePanelCreation();
            DoLayout();
        }

        /// <summary>
        /// Sizes each step panel to its parent's inner width, and to its inner height minus a
        /// 100-pixel band above and below. Neither size goes below 1 pixel or the panel's minimum
        /// size. Each panel is placed 100 pixels from the top. The method then lays out the panel
        /// control, puts the language button beside OK and fits the form on screen.
        /// </summary>
        private void DoLayout()
        {
            int left, top, totalMore;


            foreach (var pnl in panels)
            {
                if (pnl == null) continue;

                pnl.SuspendLayout();

                // Width
                left = pnl.Parent.Width - pnl.Margin.Left - pnl.Margin.Right - pnl.Parent.Padding.Left - pnl.Parent.Padding.Right;
                if (left < 1)
                    left = 1;
                if (left < pnl.MinimumSize.Width)
                    left = pnl.MinimumSize.Width;

                // Height
                top = 100;
                totalMore = 100;
                // Example: a parent 485 high with margins of 3 and padding of 1 gives 485 - 6 - 2
                // - 200 = 277.
                var tileCenterHeight = pnl.Parent.Height - pnl.Margin.Top - pnl.Margin.Bottom - pnl.Parent.Padding.Top - pnl.Parent.Padding.Bottom - top - totalMore;

                if (tileCenterHeight < 1)
                    tileCenterHeight = 1;
                if (tileCenterHeight < pnl.MinimumSize.Height)
                    tileCenterHeight = pnl.MinimumSize.Height;
                pnl.Size = new Size(left, tileCenterHeight);

                // Location
                left = pnl.Parent.Padding.Left + pnl.Margin.Left;
                top = top;
                pnl.Location = new Point(left, top);

                pnl.ResumeLayout();
            }

            ucRestoreSupportPackagePanels.DoLayout();

            // 10 pixels left of OK, on the same top edge.
            btnWorld.Left = transButtonOK.Left - btnWorld.Width - 10;
            btnWorld.Top = transButtonOK.Top;
            btnWorld.BringToFront();

            // Runs last, so the form's final size is known when it is placed on screen.
            LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
        }

        private void SetText()
        {
            // The table is rebuilt from scratch on each call.
            m_text.Clear();
            

            m_text.Add("@Backup", Str.Backup.WizardStep);
            m_text.Add("@Restore from Support Package", Str.Restore_from_Support_Package.Dflt);
            m_text.Add("@Select Support Package", Str.Select_Support_Package.WizardStep);
            m_text.Add("@Restart", Str.Restart.WizardStep);
            m_text.Add("@Stop INTELLISPEC", Str.Stop_INTELLISPEC.WizardStep);
            m_text.Add("@Unpack Files", Str.Unpack_Files.WizardStep);

            ReSetText();
        }

        /// <summary>
        /// Pushes the current strings to the form title, the step names, the base and the panel
        /// control; the language dialog calls it again after a change. SetStepName takes the enum's
        /// integer value, which matches the list index only while the enum order matches
        /// _StepsAvailable.
        /// </summary>
        private void ReSetText()
        {
            SetWizardName2(GetText("@Restore from Support Package"));
            Text = GetText("@Restore from Support Package");

            SetStepName((int)WizardStep.BackupSystem, GetText("@Backup"));          
            SetStepName((int)WizardStep.SelectSupportFile, GetText("@Select Support Package"));

            SetStepName((int)WizardStep.StopApplication, GetText("@Stop INTELLISPEC"));
            SetStepName((int)WizardStep.UnpackFile, GetText("@Unpack Files"));
            SetStepName((int)WizardStep.RestartSystem, GetText("@Restart"));

            BaseReSetText();
            ucRestoreSupportPackagePanels.ReSetText();

        }

        private string GetText(string sKeyFormat, params ArgBase[] args) { return m_text.GetText(sKeyFormat, args); }


        #endregion


        #region Change display Events

        // ============================================================================================
        /// <summary>
        /// General Form Applications
        /// </summary>
        private void OnStepChanged()
        {
            // The panel control learns the new step first, then the step enables are recomputed
            // and the form repainted.
            ucRestoreSupportPackagePanels.Notify_StepChanged(_CurrentStep);
            UpdateNavigation();
            Update();
        }

        /// <summary>
        /// Enables the steps allowed for the current step, the file selection and the running processes.
        /// </summary>
        private void UpdateNavigation()
        {
            // Determine our environment
            if (!_IsSeriesVProcessRunning_.HasValue )
            {
                Process[] runningProcesses;
                // Scanned only when nothing is cached, so the process list is read once per reset.
                _IsSeriesVProcessRunning_ = ucRestoreSupportPackagePanels.AnySeries5ProcessesAreRunning(out runningProcesses);
            }


            bool selectedFileIsReady = ucRestoreSupportPackagePanels._FileHasBeenSelected;
            bool noIssues = ucRestoreSupportPackagePanels.ConsistencyStatus == SystemConsistencyStatus.NoAction;

            // Gates the unpack step: a file is chosen and nothing is running.
            bool barcodeAllowed =    selectedFileIsReady && !_IsSeriesVProcessRunning;
            // Gates the restart step: a consistency issue exists and nothing is running.
            bool clearAllowed =     (ucRestoreSupportPackagePanels.ConsistencyStatus != SystemConsistencyStatus.NoAction) && !_IsSeriesVProcessRunning;


            var step = _CurrentStep;
            if (step == WizardStep.SelectSupportFile)
            {
                // Stop is offered only when a file is chosen and the product still runs. For
                // example, with a file selected and the product running, stop is on while unpack
                // and restart are off.
                EnableSteps(noIssues, true, selectedFileIsReady && _IsSeriesVProcessRunning , barcodeAllowed, clearAllowed);
            }
            else if (step == WizardStep.StopApplication)
            {
               ucRestoreSupportPackagePanels.ShowIntellspecStillRunningText();
                EnableSteps(noIssues, true, false, barcodeAllowed, false);
                // With nothing running there is nothing to stop, so the wizard moves straight to
                // unpack; OnNext re-enters this method for the new step while the cached value is
                // still false.
                if (_IsSeriesVProcessRunning_ != true)
                    OnNext();
                // Cleared afterwards, so the next pass rescans the running processes.
                _IsSeriesVProcessRunning_ = null;
            }
            else if(step == WizardStep.UnpackFile)
            {
                // Unpack stays enabled while it is the current step.
                EnableSteps(noIssues, true, _IsSeriesVProcessRunning, true, clearAllowed);
            }
            else if(step == WizardStep.RestartSystem)
            {
                EnableSteps(noIssues, true, _IsSeriesVProcessRunning, selectedFileIsReady, clearAllowed);
            }
        }

        #endregion

        #region Wizard Step
        // ============================================================================================
        protected override void OnStepSelected(int iStep)
        {
            base.OnStepSelected(iStep);

            // Removes progress text left by the previous step before the new step is announced.
            ucRestoreSupportPackagePanels.ClearProgressText();
            OnStepChanged();

        }

        // ============================================================================================
        /// <summary>
        /// This declaration is not needed if the main App handles the Next and Back buttons.
        /// </summary>
        protected override void OnNext()
        {
            // Based on my observations it appears that the best way to handle any BarcodeStepChanges
            // is if they occur after the new Panel is visible. In there other tests I've made,
            // calling Notify_StepChanged prior to calling base.OnNext() causes delays between panels.

            base.OnNext();
            OnStepChanged();
        }
        // ============================================================================================
        /// <summary>
        /// This declaration is not needed if the main App handles the Next and Back buttons.
        /// </summary>
        protected override void OnBack()
        {
            // Based on my observations it appears that the best way to handle any BarcodeStepChanges
            // is if they occur after the new Panel is visible. In there other tests I've made,
            // calling Notify_StepChanged prior to calling base.OnBack() causes delays between panels.

            base.OnBack();
            OnStepChanged();
        }


        private void Event_ApplicationWasStopped(object sender, EventArgs e)
        {
            try
            {
                // Unpack is enabled and selected directly, because stopping the application
                // finishes the stop step.
                EnableStep((int)WizardStep.UnpackFile, true);
                _CurrentStep = WizardStep.UnpackFile;
                OnStepChanged();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_CreateSupportPackageSelected(object sender, EventArgs e)
        {
            try
            {
                // The package-creation wizard is shown modally over this one and disposed when it
                // closes.
                using (var dlg = new FormSupportWizard())
                {
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_UnzipStarted(object sender, EventArgs e)
        {
            try
            {
                // Every step and both buttons are locked during extraction. UnzipComplete
                // recomputes the step enables through UpdateNavigation.
                EnableSteps(false, false,false, false, false);
                EnableNext(false);
                EnableBack(false);
                // Repaints at once so the locked state shows before extraction work begins.
                this.Update();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_UnzipComplete(object sender, EventArgs e)
        {
            try
            {
      
                UpdateNavigation();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_FileSelected(object sender, EventArgs e)
        {
            try
            {
               
                UpdateNavigation();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_FileUnselected(object sender, EventArgs e)
        {
            try
            {
                UpdateNavigation();
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        private void Event_Restart(object sender, RestartEventArgs e)
        {
            try
            {
                string exe = ProjectFileLocations.SystemOverviewApp;
                string args = "";
                // Only a Discovery target adds the argument; any other target starts the
                // application with no arguments.
                if (e.Target == RestartTarget.Discovery)
                {
                    args = "--discovery";
                }
                // If the executable is absent, an error box is shown and the wizard stays open.
                if (File.Exists(exe))
                {
                    // By the path with this system's separators: a program started by another path finds no assemblies beside it.
                    ProcessStartInfo psi = new ProcessStartInfo(exe.Replace('\\', System.IO.Path.DirectorySeparatorChar), args);
                    Process.Start(psi);
                    // The wizard closes only after the application has been started.
                    Close();
                }
                else
                    PMessageBox.Show(Msg.S(
                        Str.Unable_to_restart_system_INTELLISPEC_is_not_installed_.Dflt),
                        Msg.F_Caps(Str.Unable_to_Continue.Caption), 
                        System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }


        private void Event_btnWorld_Click(object sender, EventArgs e)
        {
            try
            {
                LanguageSettings settings = CurrentLanguageSettings._LanguageSettings;
                using (PopupDialogLib.FormLanguageSettings dlg = new PopupDialogLib.FormLanguageSettings(settings, null, false, false))
                {
                    DialogResult dlgResult = dlg.ShowDialog(this);
                    if (dlgResult == DialogResult.OK)
                    {
                        // The new settings become the current ones, and then every visible string
                        // is refreshed.
                        CurrentLanguageSettings._LanguageSettings = dlg._Settings;
                        ReSetText();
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
        /// Array positions follow _StepsAvailable order. ChangeStepsEnabled reports whether
        /// anything changed, and a repaint is forced only then.
        /// </summary>
        private void EnableSteps(bool backupSystem, bool selectFile, bool stopApplication, bool unzipFiles, bool restartSystem)
        {
            bool?[] steps = new bool?[Enum.GetValues(typeof(WizardStep)).Length];

            steps[0]=(backupSystem);
            steps[1] = (selectFile);
            steps[2] = (stopApplication);
            steps[3] = (unzipFiles);
            steps[4] = (restartSystem);

            var changed = ChangeStepsEnabled(steps);
            if (changed) this.Update();
        }



        #endregion

        #region Misc

        protected override void OnOK(object sender, EventArgs e)
        {
            // Only a true result lets the form close; otherwise the wizard stays open.
            if ( ucRestoreSupportPackagePanels.ConfirmBeforeExitIfConsistencyProblem(ConsistenyCaller.OK))
            {
                base.OnOK(sender, e);
                this.Close();
            }

        }

        protected override void OnCancel(object sender, EventArgs e)
        {
            if (ucRestoreSupportPackagePanels.ConfirmBeforeExitIfConsistencyProblem(ConsistenyCaller.Cancel))
            {
                base.OnCancel(sender, e);
                this.Close();
            }
            
        }
        #endregion

        #region Form & Object Events


        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        [SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The shared computer helper sees each window message after the base has handled it.
            Computer.NotifyOnFormWndProc(this, m);
        }

        #endregion Form Events

        #region Dispose

        private bool disposed = false;
        private System.ComponentModel.IContainer components;
        private ucRestoreSupportPackagePanels ucRestoreSupportPackagePanels;
        private PopupDialogLib.PCommonControls.PButton btnWorld;



        protected override void Dispose(bool disposing)
        {
            // Runs on every call, before the disposed guard, so even a repeated Dispose deletes
            // the temp folder.
            FileLocations.DeleteTempFiles();
            if (!disposed)
            {
                if (disposing)
                {

                    if (this.ucRestoreSupportPackagePanels != null)
                    {
                        this.ucRestoreSupportPackagePanels.Dispose();


                    }
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// The panel control starts hidden, and the language button stays hidden unless the
        /// constructor shows it for standalone use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRestoreSupportPackageWizard));
            this.ucRestoreSupportPackagePanels = new ucRestoreSupportPackagePanels();
            this.btnWorld = new PopupDialogLib.PCommonControls.PButton();
            this.SuspendLayout();
            // 
            // ucRestoreSupportPackagePanels
            // 
            this.ucRestoreSupportPackagePanels.BackColor = System.Drawing.Color.Transparent;
            this.ucRestoreSupportPackagePanels.HidePanelLabels = false;
            this.ucRestoreSupportPackagePanels.Location = new System.Drawing.Point(393, 305);
            this.ucRestoreSupportPackagePanels.Name = "ucRestoreSupportPackagePanels";
            this.ucRestoreSupportPackagePanels.Padding = new System.Windows.Forms.Padding(1);
            this.ucRestoreSupportPackagePanels.Size = new System.Drawing.Size(589, 440);
            this.ucRestoreSupportPackagePanels.TabIndex = 6;
            this.ucRestoreSupportPackagePanels.Visible = false;
            // 
            // btnWorld
            // 
            this.btnWorld._BackgroundImage_Disabled = IntellispecResources.PoolIcon.world_disabled;
            this.btnWorld._BackgroundImage_Pressed = IntellispecResources.PoolIcon.world_pressed;
            this.btnWorld._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.world;
            this.btnWorld._BackgroundMode = PopupDialogLib.BackgroundMode.ImageStretched;
            this.btnWorld._ButtonState = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            this.btnWorld._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            this.btnWorld._OperationMode = PopupDialogLib.PCommonControls.PButton.OperationMode.Immediate;
            this.btnWorld.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnWorld.BackgroundImage")));
            this.btnWorld.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWorld.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWorld.Location = new System.Drawing.Point(1544, 946);
            this.btnWorld.Name = "btnWorld";
            this.btnWorld.Size = new System.Drawing.Size(89, 89);
            this.btnWorld.TabIndex = 7;
            this.btnWorld.Visible = false;
            this.btnWorld.Click += new System.EventHandler(this.Event_btnWorld_Click);
            // 
            // frmRestoreSupportPackageWizard
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1843, 1047);
            this.Controls.Add(this.btnWorld);
            this.Controls.Add(this.ucRestoreSupportPackagePanels);
            this.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmRestoreSupportPackageWizard";
            this.Text = "frmRestoreSupportPackageWizard";
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.Controls.SetChildIndex(this.ucRestoreSupportPackagePanels, 0);
            this.Controls.SetChildIndex(this.btnWorld, 0);
            this.ResumeLayout(false);

        }


    }

    /// <summary>
    /// Event args carrying the target that is to be restarted.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812", Justification="Instantiated in another assembly")]
    class RestartEventArgs : EventArgs
    {
        /// <summary>
        /// Which target the restart handler launches; only Discovery changes the launch arguments.
        /// </summary>
        public readonly RestartTarget Target;
        public RestartEventArgs(RestartTarget target)
        {
            Target = target;
        }
    }


}
