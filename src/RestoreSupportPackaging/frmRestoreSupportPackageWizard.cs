/*
 * The five-step wizard form that restores a support package: create a backup support file, select
 * a file, stop running application processes, unpack the file and start the system overview again.
 * It maps its WizardStep values to the base class's step indices through _StepsAvailable and keeps
 * its own enabled flags in m_stepsEnabled. It reacts to events from the panel control for file
 * selection, application stop, unzip start and end, and restart. Each Next, Back or step click
 * calls SetupAccess, which decides which steps and the Next button are enabled from the panels'
 * state and whether matching processes are still running. While unpacking runs, navigation and
 * closing are locked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Misc;
using Misc.CommandLine;
using Misc.Computer;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;

using Screens;

using Selmerix.Localization;

using PopupDialogLib;

using SupportPackaging;
using RestoreSupportPackage;
using SupportWizardStep = RestoreSupportPackage.SupportWizardStep;

namespace RestoreSupportPackaging
{
    public partial class frmRestoreSupportPackageWizard : ResizableWizardBase
    {
        /// <summary>
        /// STEP_COUNT sizes m_stepsEnabled. Because every step is added in enum order, each enum
        /// value also equals its base-class index.
        /// </summary>
        internal enum WizardStep { BackupSystem, SelectSupportFile, StopApplication, UnpackFile, RestartSystem, STEP_COUNT };
        private readonly StrDict m_text = new StrDict();
        private readonly List<WizardStep> _StepsAvailable = new List<WizardStep>();
        /// <summary>
        /// Indexed by enum value, and checked in OnStepSelected before the base class is allowed to
        /// switch steps.
        /// </summary>
        private bool[] m_stepsEnabled = new bool[(int)WizardStep.STEP_COUNT];
        private List<PTransPanel> panels = new List<PTransPanel>();

        private bool m_copiedOnce;
        private UnpackingState m_packingState;
        private bool disposed;

        private readonly Computer.PrintScreenRequestListener m_printScreenRequestListener = new Computer.PrintScreenRequestListener();

        public frmRestoreSupportPackageWizard()
            : this(false)
        {
        }

        internal frmRestoreSupportPackageWizard(bool isStandalone)
            : base(DisplayMode.StepsAccessed, PanelMode.Modeless_Child, NavigationMode.Unlocked)
        {
            SetFunctionalAreaVisibility(false);

            _HasKeyboard = WMI.Keyboard.IsPresent();
            InitializeComponent();
            SetText();

            ucRestoreSupportPackagePanels.HidePanelLabels = true;
            var panelCaptions = new Dictionary<PTransPanel, string>();

            // Each panel is paired with its caption and step in the same order; the RestartSystem
            // step is labelled "Start Discovery".
            PTransPanel panelWarningAndSave = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelWarningAndSave);
            panelCaptions.Add(panelWarningAndSave, "Create Support File");
            _StepsAvailable.Add(WizardStep.BackupSystem);

            PTransPanel panelSelectSupportFile = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelSelectSupportFile);
            panelCaptions.Add(panelSelectSupportFile, "Select Support File");
            _StepsAvailable.Add(WizardStep.SelectSupportFile);

            PTransPanel panelStopApplication = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelStopApplication);
            panelCaptions.Add(panelStopApplication, "Stop Application");
            _StepsAvailable.Add(WizardStep.StopApplication);

            PTransPanel panelUnpackFiles = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.paneUnpack);
            panelCaptions.Add(panelUnpackFiles, "Unpack File");
            _StepsAvailable.Add(WizardStep.UnpackFile);

            PTransPanel panelRestartSystem = ucRestoreSupportPackagePanels.GetPanel(SupportWizardStep.panelRestartSystem);
            panelCaptions.Add(panelRestartSystem, "Start Discovery");
            _StepsAvailable.Add(WizardStep.RestartSystem);

            // The list order is the order AddStep runs, and it must match _StepsAvailable so that
            // step indices line up.
            panels.AddRange(new PTransPanel[] { panelWarningAndSave, panelSelectSupportFile, panelStopApplication, panelUnpackFiles, panelRestartSystem });

            this.Text = "Restore Support Package";

            foreach( PTransPanel panel in panels)
            {
                // Docking and anchoring are cleared so that DoLayout alone sets each panel's size
                // and place.
                panel.Dock = DockStyle.None;
                panel.Anchor = AnchorStyles.None;
                AddStep(panel, panelCaptions[panel]);
            }
            // These settings are overwritten by the EnableSteps call at the end of the
            // constructor.
            EnableStep(WizardStep.SelectSupportFile, true);
            EnableStep(WizardStep.UnpackFile, false);
            EnableStep(WizardStep.RestartSystem, false);
            EnableStep(WizardStep.StopApplication, false);

            _EchoCurrentStepInNavigationBar = false;
            _CurrentStep = WizardStep.BackupSystem;


            ucRestoreSupportPackagePanels.CreateSupportPackageSelected += new EventHandler(Event_CreateSupportPackageSelected);
            ucRestoreSupportPackagePanels.Restart += Event_Restart;
            ucRestoreSupportPackagePanels.FileSelected += new EventHandler(Event_FileSelected);
            ucRestoreSupportPackagePanels.UnzipStarted += new EventHandler(Event_UnzipStarted);
            ucRestoreSupportPackagePanels.UnzipComplete += new EventHandler(Event_UnzipComplete);
            ucRestoreSupportPackagePanels.ApplicationStopped += new EventHandler(Event_ApplicationWasStopped);

            SetCloseButtonsEnable();

            if (WindowSizes.Is1080pMonitor())
            {
                Size = new System.Drawing.Size(1490, 775);
                _pTransGroupBox1.Size = new Size(1065, 645);
                _pTransNavigationBar.Location = new Point(_pTransGroupBox1.Width - _pTransNavigationBar.Width - 20, _pTransGroupBox1.Height - _pTransNavigationBar.Height);
                // Its place is reckoned in the steps' box: the bar stands there, over the step (beside the form it lay under the box).
                _pTransGroupBox1.Controls.Add(_pTransNavigationBar);
                _pTransNavigationBar.BringToFront();
                _StepPanelSize = new Size(1045, 485);
                // OK and Cancel sit 200 and 100 pixels in from the right edge and 100 up from the
                // bottom, so a width of 1490 puts them at x = 1290 and x = 1390.
                transButtonOK.Location = new System.Drawing.Point(Width - 200, Height - 100);
                transButtonCancel.Location = new System.Drawing.Point(Width - 100, Height - 100);
            }

            if(isStandalone)
            {
                m_printScreenRequestListener.PrintScreenRequest += new EventHandler(Event_PrintScreenRequest);
                LayoutHelper.PlaceOnScreen(this, Width, Height);
            }

            EnableNext(true);

            new MoveHandle(GetWizardName(), Color.Red);

            // Starting state: the backup and select steps and Next are enabled; stop, unpack and
            // restart are disabled.
            EnableSteps(true, true, false, false, false, true);
        }

        private void Event_PrintScreenRequest(object sender, EventArgs e)
        {
            PopupDialogLib.ScreenCapture.CaptureScreen(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Each panel fills its parent's width minus margins and padding, and its height minus
        /// those and 100 pixels above and below, with both values at least 1 and at least
        /// MinimumSize. For example, a parent of 1045 x 485 with no padding and margins of 3 gives
        /// 1039 x 279 at (3, 100).
        /// </summary>
        private void DoLayout()
        {
            foreach (Panel panel in panels)
            {
                if (panel != null)
                {
                    panel.SuspendLayout();
                    int iWidth = panel.Parent.Width - panel.Margin.Left - panel.Margin.Right - panel.Parent.Padding.Left - panel.Parent.Padding.Right;
                    if (iWidth < 1) iWidth = 1;
                    if (iWidth < panel.MinimumSize.Width)
                    {
                        System.Drawing.Size size = panel.MinimumSize;
                        iWidth = size.Width;
                    }

                    int y = 100;
                    int iBottomMargin = 100;

                    int iHeight = panel.Parent.Height - panel.Margin.Top - panel.Margin.Bottom - panel.Parent.Padding.Top - panel.Parent.Padding.Bottom - y - iBottomMargin;
                    if (iHeight < 1) iHeight = 1;
                    if (iHeight < panel.MinimumSize.Height) iHeight = panel.MinimumSize.Height;

                    panel.Size = new Size(iWidth, iHeight);

                    Padding padding = panel.Parent.Padding;
                    int x = padding.Left + panel.Margin.Left;

                    panel.Location = new Point(x, y);
                    panel.ResumeLayout();
                }
            }
            ucRestoreSupportPackagePanels.DoLayout();
        }

        private void SetCloseButtonsEnable()
        {
            // Closing is allowed at any time except while an unpack is in progress.
            AllowClose((m_packingState != UnpackingState.Started), m_copiedOnce);
        }

        private void SetText()
        {
            m_text.Clear();

            // GetText finds the wizard title by this key, and ReSetText then applies it.
            m_text.Add("@Restore Support Package", "`Restore Support Package");

            ReSetText();
        }

        private void ReSetText()
        {
            SetWizardName(GetText("@Restore Support Package"));
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        private WizardStep? _CurrentStep
        {
            // Maps the base-class index back to a step, giving null when the index is out of
            // range.
            get { return IndexToStep(CurrentStep); }
            set
            {
                // Setting null, or a step missing from the list, leaves the current step
                // unchanged.
                int iStep = value.HasValue ? StepToIndex(value.Value) : -1;
                if (iStep >= 0) CurrentStep = StepToIndex(value.Value);
            }
        }

        private int StepToIndex(WizardStep step)
        {
            return _StepsAvailable.IndexOf(step);
        }

        private WizardStep? IndexToStep(int ndx)
        {
            if (ndx < 0 || ndx >= _StepsAvailable.Count)
                return null;
            else
                return _StepsAvailable[ndx];
        }



        private bool HasStep(WizardStep step)
        {
            return _StepsAvailable.Contains(step);
        }


        private bool _HasKeyboard { get; set; }

        /// <summary>
        /// The flag is stored by enum value even for a step that is not in the list; the base class
        /// is told only when the step exists.
        /// </summary>
        private void EnableStep(WizardStep step, bool enable)
        {
            m_stepsEnabled[(int)step] = enable;

            int ndxStep = StepToIndex(step);
            if (ndxStep < 0) return;

            if (enable)
                base.EnableStep(ndxStep);
            else
                base.DisableStep(ndxStep);
            TraceLine("Enable Step {0}, ndx={1}", enable.ToString(), ndxStep);
        }

        private void OnStepChanged()
        {
            Trace.WriteLine(string.Format("=====  OnStepChanged() _CurrentStep = {0}", _CurrentStep));
            // Converts through int? to the panel library's WizardStep, which relies on both enums
            // numbering their steps the same way.
            ucRestoreSupportPackagePanels.Notify_StepChanged((RestoreSupportPackage.WizardStep?)(int?)_CurrentStep);
            SetupAccess();

        }

        /// <summary>
        /// Recomputes the enabled steps for the select, stop and unpack steps; on the backup or
        /// restart step it changes nothing.
        /// </summary>
        private void SetupAccess()
        {
            Process[] aProcesses = null;
            bool bAnyRunning = ucRestoreSupportPackagePanels.AnySeries5ProcessesAreRunning(out aProcesses);
            bool wasUnpacked = ucRestoreSupportPackagePanels._FileHasBeenUnpacked;

            if (_CurrentStep == WizardStep.SelectSupportFile)
            {
                // Stopping is offered only once a file is selected and no processes are running.
                // Unpack and restart are offered only after a file has been unpacked, and Next
                // needs a selected file.
                EnableSteps(true, true, ucRestoreSupportPackagePanels._FileHasBeenSelected && !bAnyRunning, wasUnpacked, wasUnpacked, ucRestoreSupportPackagePanels._FileHasBeenSelected);
            }

            else if (_CurrentStep == WizardStep.StopApplication)
            {
                ucRestoreSupportPackagePanels.ShowIntellspecStillRunningText();
                // With nothing running, the stop step is skipped: OnNext moves on to unpacking and
                // runs SetupAccess again for that step.
                EnableSteps(true, true, false, !bAnyRunning, false, !bAnyRunning);
                if (!bAnyRunning) OnNext();
            }

            else if (_CurrentStep == WizardStep.UnpackFile)
            {
                // On the unpack step, going back to stop is offered only while processes are still
                // running.
                EnableSteps(true, true, bAnyRunning, true, wasUnpacked, wasUnpacked);
                EnableBack(true);

            }
        }

        protected override void OnStepSelected(int iStep)
        {
            // Clicks on steps this class has disabled are ignored before the base class can switch
            // to them.
            if (!m_stepsEnabled[iStep]) return;

            base.OnStepSelected(iStep);
            Trace.WriteLine(string.Format("=====  OnStepSelected() _CurrentStep = {0}", _CurrentStep));

            // Old progress text is cleared before the panels learn about the new step.
            ucRestoreSupportPackagePanels.ClearProgressText();
            OnStepChanged();
        }

        protected override void OnNext()
        {
            base.OnNext();
            SetupAccess();
            // Repaints the new enabled states before the panels are notified.
            Refresh();
            OnStepChanged();
        }

        private static void TraceLine(string fmt, params object[] args)
        {
            Misc.Intellispec.DebugOut.TraceLine("[Restore Support Package] " + DateTime.Now.ToString(), fmt, args);
        }
        /// <summary>
        /// Going back from unpacking lands on the stop step; if nothing is running there, it skips
        /// straight to file selection.
        /// </summary>
        protected override void OnBack()
        {
            base.OnBack();
            Process[] aProcesses;
            if(_CurrentStep == WizardStep.SelectSupportFile)
            {
                EnableSteps(true, true, false, false, false, ucRestoreSupportPackagePanels._FileHasBeenSelected);
            }

            if (_CurrentStep == WizardStep.StopApplication)
            {
                bool bAnyRunning = ucRestoreSupportPackagePanels.AnySeries5ProcessesAreRunning(out aProcesses);

                if (!bAnyRunning)
                {
                    _CurrentStep = WizardStep.SelectSupportFile;
                }
            }
            OnStepChanged();
        }
        private void Event_ApplicationWasStopped(object sender, EventArgs e)
        {
            // Once the panels report the application stopped, unpacking is enabled and shown.
            EnableStep(WizardStep.UnpackFile, true);
            _CurrentStep = WizardStep.UnpackFile;
            OnStepChanged();
        }
        private void Event_CreateSupportPackageSelected(object sender, EventArgs e)
        {
            // Opens the create-support-package wizard as a modal dialog and disposes of it when it
            // closes.
            using (FormSupportWizard wizard = new FormSupportWizard())
            {
                wizard.ShowDialog();
            }
        }
        private void Event_UnzipStarted(object sender, EventArgs e)
        {
  
            // Locks every step and both Back and Next, and the Started state also blocks closing
            // until the unzip completes.
            EnableSteps(false, false, false, false, false, false);
            EnableBack(false);
            m_packingState = UnpackingState.Started;
            SetCloseButtonsEnable();
        }
        private void Event_UnzipComplete(object sender, EventArgs e)
        {
            EnableSteps(true, true, true, true, true, true);
            EnableBack(true);
            ucRestoreSupportPackagePanels._FileHasBeenUnpacked = true;
            // Leaving the Started state lets SetCloseButtonsEnable allow closing again.
            m_packingState = default(UnpackingState);
            SetCloseButtonsEnable();
        }
        private void Event_FileSelected(object sender, EventArgs e)
        {
            Process[] aProcesses;
            bool wasUnpacked = ucRestoreSupportPackagePanels._FileHasBeenUnpacked;
            bool bAnyRunning = ucRestoreSupportPackagePanels.AnySeries5ProcessesAreRunning(out aProcesses);
            // Uses the unpack flag read before it is cleared; SetupAccess then recomputes the
            // states for the current step.
            EnableSteps(true, true, true, !bAnyRunning, wasUnpacked, true);
            ucRestoreSupportPackagePanels._FileHasBeenUnpacked = false;
            SetupAccess();
        }


        /// <summary>
        /// Starts the system overview program with argument "0" if it exists, then closes the
        /// wizard in either case.
        /// </summary>
        private void Event_Restart(object sender, EventArgs e)
        {
            string strSysOvExe = GUIElementsLib.ProjectFileLocations.SystemOverviewApp;
            if (System.IO.File.Exists(strSysOvExe))
            {
                // By the path with this system's separators: a program started by another path finds no assemblies beside it.
                ProcessStartInfo psi = new ProcessStartInfo(strSysOvExe.Replace('\\', System.IO.Path.DirectorySeparatorChar), "0");
                Process.Start(psi);
            }
            Close();

            
        }

        /// <summary>
        /// The arguments follow the enum order; the last one only sets the Next button.
        /// </summary>
        private void EnableSteps(bool backupSystem, bool selectFile, bool stopApplication, bool unzipFiles, bool restartSystem, bool next)
        {
            EnableStep(WizardStep.BackupSystem, backupSystem);
            EnableStep(WizardStep.SelectSupportFile, selectFile);
            EnableStep(WizardStep.StopApplication, stopApplication);
            EnableStep(WizardStep.UnpackFile, unzipFiles);
            EnableStep(WizardStep.RestartSystem, restartSystem);

            TraceLine("EnableSteps:  BackupSystem {0}, SelectSupportFile {1}, StopApplication {2}, UnpackFile {3}, RestartSystem {4}, next {5}",
                backupSystem, selectFile, stopApplication, unzipFiles, restartSystem, next);
            EnableNext(next);
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            base.OnOK(sender, e);
            Close();
        }
        protected override void OnCancel(object sender, EventArgs e)
        {
            base.OnCancel(sender, e);
            this.Close();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Every window message is handled by the base class first and then passed on to
            // Computer.NotifyOnFormWndProc.
            base.WndProc(ref m);
            Computer.NotifyOnFormWndProc(this, m);
        }


        #region Dispose
        /// <summary>
        /// The disposed flag stops the child controls from being disposed twice, and base.Dispose
        /// runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (ucRestoreSupportPackagePanels != null)
                    {
                        ucRestoreSupportPackagePanels.Dispose();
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

        #region Windows Code
        private IContainer components;
        private ucRestoreSupportPackagePanels ucRestoreSupportPackagePanels;

        /// <summary>
        /// The panel control starts hidden. Each SetChildIndex(…, 0) call moves a control to the
        /// front, so the last one, the panel control, ends up above Cancel and OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucRestoreSupportPackagePanels = new ucRestoreSupportPackagePanels();
            this.SuspendLayout();
            // 
            // ucRestoreSupportPackagePanels
            // 
            this.ucRestoreSupportPackagePanels._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
            this.ucRestoreSupportPackagePanels.BackColor = System.Drawing.Color.Transparent;
            this.ucRestoreSupportPackagePanels.Location = new System.Drawing.Point(393, 305);
            this.ucRestoreSupportPackagePanels.Name = "ucRestoreSupportPackagePanels";
            this.ucRestoreSupportPackagePanels.Padding = new System.Windows.Forms.Padding(1);
            this.ucRestoreSupportPackagePanels.Size = new System.Drawing.Size(589, 440);
            this.ucRestoreSupportPackagePanels.TabIndex = 6;
            this.ucRestoreSupportPackagePanels.Visible = false;
            // 
            // frmRestoreSupportPackageWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1843, 1047);
            this.Controls.Add(this.ucRestoreSupportPackagePanels);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmRestoreSupportPackageWizard";
            this.Text = "frmRestoreSupportPackageWizard";
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.Controls.SetChildIndex(this.ucRestoreSupportPackagePanels, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
