/*
 * Runs the panels of a support-package wizard: contact details, a free-text issue description, the
 * packing configuration, a background packing run, and copying the finished zip files to a chosen
 * folder. StartPack writes the configuration and description logs, then starts PackThread, which
 * prepares, packs, verifies and reports. It also starts WaitDonePackingThread, which joins the
 * pack thread and restores the pack button and cancel flags. Three cancel flags are shared by the
 * UI, packing and waiter threads: the manual-reset event, ZipPackager._Cancelled and
 * m_files._Cancel. Worker threads reach controls only through the BeginInvoke helpers.
 * Config-panel refreshes go through a suspender so that events raised during a refresh do not
 * re-enter it, and Copy uses the zip name that the last pack built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using GUIElementsLib;
using Ionic.Zip;
using Misc;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Threads;
using Selmerix.Controls;
using Selmerix.Localization;
using PopupDialogLib;
using Misc.Intellispec;

namespace SupportPackaging {
    /// <summary>
    /// Hosts the wizard's step panels, which sit inside the ucTMP_SupportWizard template control,
    /// and owns the packing threads and their shared cancel state.
    /// </summary>
    public class ucSupportWizardPanels : ucTransControlBase {
        /// <summary>
        /// Filled by SetText; every GetText call in this control looks its key up in this table.
        /// </summary>
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        /// <summary>
        /// Created unsignalled, so no cancel is pending until CancelPacking sets it;
        /// WaitDonePackingThread resets it after each run.
        /// </summary>
        EventWaitHandle m_whCancel = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Replaced on each StartPack and kept after the thread exits, so _IsPacking has to check
        /// IsAlive and not just null.
        /// </summary>
        Thread m_threadPack;
        /// <summary>
        /// StartPack and CancelPacking each assign a new waiter here, so only the latest one is
        /// tracked by _IsWaitPackingDone and ShutDownThreads.
        /// </summary>
        Thread m_threadWaitDonePacking;
        /// <summary>
        /// Starts true, matching the default configuration, which UpdateConfigPanel always treats
        /// as valid.
        /// </summary>
        bool m_configurationValid = true;

        /// <summary>
        /// Set once by ShutDownThreads and never cleared; queued progress updates and the waiter
        /// thread check it before touching controls.
        /// </summary>
        bool _ShuttingDown;
        /// <summary>
        /// False before the first pack and again once the pack thread has ended.
        /// </summary>
        bool _IsPacking { get { return m_threadPack != null && m_threadPack.IsAlive; } }
        /// <summary>
        /// True when no waiter thread was ever started or it has already exited. While it is false,
        /// a pack run or its cleanup is still in progress.
        /// </summary>
        bool _IsWaitPackingDone { get { return m_threadWaitDonePacking == null || !m_threadWaitDonePacking.IsAlive; } }
        /// <summary>
        /// Backed by a manual-reset event, so once set the request stays visible to every reader
        /// until it is explicitly reset. The same handle is passed to ThreadHelper.ShutDownThread
        /// on shutdown.
        /// </summary>
        bool _CancelRequested {
            // A zero timeout polls the event without blocking and returns true while it is set.
            get { return m_whCancel.WaitOne(0); }
            set {
                if (value)
                    m_whCancel.Set();
                else
                    m_whCancel.Reset();
            }
        }

        /// <summary>
        /// Written only by the constructor and UpdateConfigPanel.
        /// </summary>
        public bool _ConfigurationValid {
            get { return m_configurationValid; }
            set {
                // Compare before assigning so ConfigurationValidChanged fires only on a real
                // transition, not on every set.
                bool changed = _ConfigurationValid != value;
                m_configurationValid = value;
                if (changed)
                    OnConfigurationValidChanged();
            }
        }

        /// <summary>
        /// First segment of every generated zip name; ResetZipFileName appends the serial, spec and
        /// timestamp segments.
        /// </summary>
        readonly string _ZipFileBaseName = "Support";
        /// <summary>
        /// This is the directory that the constructor creates and that holds the packages.
        /// </summary>
        readonly string _ZipFileDirectory = ProjectFileLocations.SupportDirectory + "\\";

        /// <summary>
        /// Only meaningful once a pack has called ResetZipFileName, because _ZipFileName starts
        /// unset.
        /// </summary>
        string _ZipFileFullPath {
            get { return Path.Combine(_ZipFileDirectory, _ZipFileName); }
        }

        /// <summary>
        /// Set only by ResetZipFileName on the packing thread, and read on the UI thread by Copy
        /// and RaisePackingStateChanged.
        /// </summary>
        string _ZipFileName { get; set; }

        /// <summary>
        /// This control raises Started, Cancelled, Failed and PackedOk, always on the UI thread,
        /// because RaisePackingStateChanged marshals before invoking.
        /// </summary>
        public event Action<PackingState> PackingStateChanged;
        /// <summary>
        /// Raised only when _ConfigurationValid actually changes value.
        /// </summary>
        public event EventHandler ConfigurationValidChanged;
        /// <summary>
        /// Raised at most once per instance, from the first Copy click.
        /// </summary>
        public event Action CopiedOnce;
        /// <summary>
        /// Latch for CopiedOnce; nothing resets it.
        /// </summary>
        bool m_copiedOnce;

        /// <summary>
        /// Does the real work: it reads specs, finds files, writes and verifies the zips, and holds
        /// the cancel flag and the optional file sets that PackThread and Copy use.
        /// </summary>
        readonly SupportPackagingFiles m_files = new SupportPackagingFiles();

        /// <summary>
        /// Created first in the constructor, before InitializeComponent wires the events whose
        /// handlers use it.
        /// </summary>
        readonly Misc.UtilityClasses.Suspender m_suspendUpdateConfigPanel;

        /// <summary>
        /// While the constructor is still building m_panels, lookups go to the template control.
        /// Afterwards they match on the step stored in each panel's Tag.
        /// </summary>
        public PTransPanel GetPanel(SupportWizardStep step) {
            // m_panels is null only during construction. Find returns null when no panel carries
            // the requested step.
            if( m_panels != null )
                return (PTransPanel)m_panels.Find(panel_ => (SupportWizardStep)panel_.Tag == step);
            else
                return ucTMP_SupportWizard.GetPanel(step);
        }

        /// <summary>
        /// Holds the panel for each wizard step in enum order; steps that have no panel are left
        /// out.
        /// </summary>
        List<Panel> m_panels;

        bool m_hidePanelLabels;
        /// <summary>
        /// Shows or hides the five caption labels on the step panels together.
        /// </summary>
        public bool HidePanelLabels {
            get { return m_hidePanelLabels; }
            set {
                m_hidePanelLabels = value;
                lblPanelContactInfo.Visible = !value;
                lblPanelUserEntersInfo.Visible = !value;
                lblPanelConfigure.Visible = !value;
                lblPanelPack.Visible = !value;
                lblPanelExport.Visible = !value;
            }
        }

        /// <summary>
        /// Builds the controls and applies defaults. At runtime it also creates both folder
        /// selectors, tags the step panels, ensures the support directory exists and hooks progress
        /// reporting.
        /// </summary>
        public ucSupportWizardPanels() {

            // Every config-panel refresh goes through this suspender. UpdateConfigPanel checks it,
            // so a refresh triggered while suspended is recorded as a hit instead of running.
            m_suspendUpdateConfigPanel = new Misc.UtilityClasses.Suspender(UpdateConfigPanel);

            // Wires the designer events, including the CheckedChanged handlers that go through the
            // suspender, so m_suspendUpdateConfigPanel must already exist.
            InitializeComponent();

            // These defaults are applied before the design-time return, so the designer shows the
            // same initial state as runtime.
            chkAddImagesOrTemplates.Checked = false;
            // Kept equal to the checkbox state set just above.
            _AddImageFiles = false;
            chkLoadCustomConfiguration.Checked = false;
            // The field already starts true, so this assignment raises no
            // ConfigurationValidChanged, because the setter fires only on a change.
            _ConfigurationValid = true;

            // In the designer, stop here: no folder selectors, no panel tagging, no directory
            // creation and no event wiring happen at design time.
            if (Misc.Diagnostics.RuntimeUtils.IsDesignTime())
                return;

            // Stays hidden until UpdateConfigPanel finds parse errors in a custom file.
            lblConfigStatus.Visible = false;
            lblConfigFileSelected.Text = "";

            // Fills the text table and applies the texts; later GetText calls rely on this having
            // run.
            SetText();

            // Target choices for packaged file

            ucFolderSelector.SelectedFolderChanged += Event_SelectedFolderChanged;
            // The export selector's availability event drives the Copy button's enabled state and
            // the Copy To label text and color.
            ucFolderSelector.SelectedFolderAvailableChanged += Event_SelectedFolderAvailableChanged;
            // Handlers are attached before Create, so changes the selector raises from this point
            // on reach them.
            ucFolderSelector.Create(
               "Intellispec",
               "SupportPackaging",
               ProjectFileLocations.BuildDataExportPath(),
               FolderType.Auto,
               true
            );
            // Every config folder or availability change re-runs UpdateConfigPanel inside a
            // Suspend and Resume pair.
            ucConfigFolderSelector.SelectedFolderChanged += Event_ConfigSelectedFolderChanged;
            ucConfigFolderSelector.SelectedFolderAvailableChanged += Event_ConfigSelectedFolderAvailableChanged;
            // Starts at the support directory; UpdateConfigPanel copies its current directory into
            // the file selector.
            ucConfigFolderSelector.Create(
               "Intellispec",
               "SupportPackagingConfig",
               ProjectFileLocations.SupportDirectory,
               FolderType.Auto,
               true
            );
            // Reloads the designer's keyboard image from resources and passes it to ThemesHelper
            // with the name Keyboard; the image that comes back replaces the one set by
            // InitializeComponent.
            var res = new ComponentResourceManager(typeof(ucSupportWizardPanels));
            btnDescriptionKeyboard.BackgroundImage = ThemesHelper.GetSixiImage("Keyboard", (Bitmap)res.GetObject("btnDescriptionKeyboard.BackgroundImage"));
            {
                // Tag must be set here because GetPanel finds panels by it. m_panels is assigned
                // only after the loop, so GetPanel keeps using the template while the loop runs.
                var panels = new List<Panel>();
                // Every enum value is tried, including any that has no panel in the template;
                // those come back null and are skipped.
                foreach (SupportWizardStep step in Enum.GetValues(typeof(SupportWizardStep))) {
                    var panel = GetPanel(step);
                    if (panel != null) {
                        panels.Add(panel);
                        panel.Tag = step;
                    }
                }
                m_panels = panels;
            }

            // The zip packages and the ConfigurationUsed and IssueDescription text files are
            // written into this directory, so it must exist before any pack.
            if (!Directory.Exists(_ZipFileDirectory))
                Directory.CreateDirectory(_ZipFileDirectory);

            // Subscribed last, after every control this handler updates exists.
            m_files.SecondaryProgressReport += Event_SecondaryProgressReport;
        }

        /// <summary>
        /// Shows "n of m" under the progress bar. For example, (3, 0) hides the label but still
        /// sets its text.
        /// </summary>
        void Event_SecondaryProgressReport(int ndxCurrentStep, int nExpectedSteps) {

            // Progress is reported from the packing thread. BeginInvoke queues the call on the UI
            // thread without blocking the packer.
            if( InvokeRequired ) {
                BeginInvoke(new Action<int, int>(Event_SecondaryProgressReport), ndxCurrentStep, nExpectedSteps);
                return;
            }

            // A report queued before shutdown can arrive after the controls are being torn down.
            if (_ShuttingDown)
                return;

            lblSecondaryProgress.Visible = nExpectedSteps > 0;
            lblSecondaryProgress.Text = GetText("@{0} of {1}", ndxCurrentStep, nExpectedSteps);
            
        }


        /// <summary>
        /// Builds "Support.&lt;serial&gt;.&lt;spec&gt;.&lt;timestamp&gt;.zip". The sortable "s"
        /// timestamp has the form yyyy-MM-ddTHH:mm:ss, and its colons become dashes because Windows
        /// file names cannot contain ':'.
        /// </summary>
        void ResetZipFileName() {

            // Local time is used, so names follow the machine clock.
            DateTime now = DateTime.Now;
            string dt = now.ToString("s");
            dt = dt.Replace(':', '-');

            // The effective version string becomes the third dot-separated segment of the name.
            var spec = m_files.GetEffectiveVersionString();

            var serialNo = GlobalSettings._SerialNumber;
            // With no serial number the machine name is used as is, without the nominal tag
            // prefix.
            if (serialNo == "")
                serialNo = System.Environment.MachineName;
            else
                serialNo = ProjectFileLocations.nominalTag + "-" + serialNo;

            // Only the timestamp's colons are replaced; the serial and spec segments go into the
            // file name exactly as they are.
            _ZipFileName = _ZipFileBaseName + "." + serialNo + "." + spec + "." + dt + ".zip";
            // May be called from the packing thread, so the label is set through the marshalling
            // helper.
            SetText(lblZipFile, _ZipFileName, update: true);

            // The packer writes to this path, and the separate optional zips derive their names
            // from it.
            m_files._OutputZipFile = _ZipFileFullPath;

        }

        /// <summary>
        /// Keeps the Copy button and its label in step with the export folder; only Ok enables Copy
        /// here.
        /// </summary>
        void Event_SelectedFolderAvailableChanged(ucFolderSelector obj) {

            // Only the Missing and Ok cases set the color. None keeps whatever color was last
            // applied.
            switch (obj._SelectedFolderAvailability) {

                case FolderAvailability.None:
                    lblCopyTo.Text = GetText("@No folder selected");
                    btnExport.Enabled = false;
                    return;

                case FolderAvailability.Missing:
                    lblCopyTo.Text = GetText("@Copy To: (folder not found)");
                    lblCopyTo.ForeColor = Color.Red;
                    btnExport.Enabled = false;
                    return;

                case FolderAvailability.Ok:
                    lblCopyTo.Text = GetText("@Copy To:");
                    lblCopyTo.ForeColor = Color.Black;
                    btnExport.Enabled = true;
                    return;

                default:
                    // Any other availability value throws, so a new enum member needs its own
                    // case.
                    throw new IllegalDefaultCase(obj._SelectedFolderAvailability);
            }
        }

        /// <summary>
        /// Shows the selected export path unchanged; DoLayout limits how wide it wraps.
        /// </summary>
        void Event_SelectedFolderChanged(ucFolderSelector folderSelector, string selection) { lblDirectory.Text = selection; }

        /// <summary>
        /// Called on each step change; a null step matches neither Export nor Configure, so it
        /// stops USB polling and skips the config refresh.
        /// </summary>
        internal void Notify_StepChanged(FormSupportWizard.WizardStep? step) {

            // The popup keyboard is closed on every step change, whatever the new step is.
            ShowDescriptionKeyboard(false);

            // The USB stick is polled every 1000 ms, but only while the Export step is shown;
            // polling stops on any other step.
            if (step == FormSupportWizard.WizardStep.Export) {
                ucFolderSelector.StartWatchingForUSBStick(1000);
            }
            else {
                ucFolderSelector.StopWatchingForUSBStick();
            }

            if (step == FormSupportWizard.WizardStep.Configure) {
                // Suspending around the refresh stops the selector and checkbox events it triggers
                // from re-entering UpdateConfigPanel.
                SuspendUpdateConfigPanel();
                UpdateConfigPanel();
                ResumeUpdateConfigPanel();
            }
        }

        void SetText() {
            // Every key used with GetText must be registered here, and ReSetText then applies the
            // texts to the controls.
            m_text.Clear();
            // The key strings here must match the ones passed to GetText character for character,
            // because they are the lookup keys.
            m_text.Add("@{0} of {1}", Str.R0_of_R1.Steps);
            m_text.Add("@Add images and learned data to package.", Str.Add_images_and_learned_data_to_package_.SupportPackage);
            m_text.Add("@Phone: (USA) (555) 010 0100", Str.Phone_USA_440_498_2600.Dflt);
            m_text.Add("@Fax:   (USA) (555) 010 0199", Str.Fax_USA_440_498_9679.Dflt);
            m_text.Add("@e-mail: {0}", Str.e_mail_R0.Dflt);
            m_text.Add("@Gather System Information", Str.Gather_System_Information.Dflt);
            m_text.Add("@Please use this field to give additional information on your problem.", Str.Please_use_this_field_to_give_additional_information_on_your_problem_.Dflt);
            m_text.Add("@Package stored in:", Str.Package_stored_in_.Dflt);
            m_text.Add("@Copy To:", Str.Copy_To_.File);
            m_text.Add("@Cancel", Str.Cancel.Dflt);
            m_text.Add("@Cancelling...", Str.Cancelling_.Dflt);
            m_text.Add("@Cancelled", Str.Cancelled.Dflt);
            m_text.Add("@Copy", Str.Copy.Dflt);
            m_text.Add("@Done (OK)", Str.Done_OK_.Dflt);
            m_text.Add("@Error accessing file.", Str.Error_accessing_file_.Dflt);
            m_text.Add("@Failed", Str.Failed.Operation);
            m_text.Add("@File content is not valid.", Str.File_content_is_not_valid_.Dflt);
            m_text.Add("@Load custom configuration.", Str.Load_custom_configuration_.Dflt);
            m_text.Add("@Preparing...", Str.Preparing_.Dflt);
            m_text.Add("@Packing...", Str.Packing_.SupportPackage);
            m_text.Add("@USA", Str.USA.Dflt);
            m_text.Add("@Package file was not created.", Str.Package_file_was_not_created_.Dflt);
            m_text.Add("@Packaging failed and information may be missing.", Str.Packaging_failed_and_information_may_be_missing_.Dflt);
            m_text.Add("@Copy To: (folder not found)", Str.Copy_To_folder_not_found_.Dflt);
            m_text.Add("@No folder selected", Str.No_folder_selected.Dflt);
            // Texts are applied only after the whole table has been rebuilt.
            ReSetText();
        }

        /// <summary>
        /// Internal, so code outside this control can re-apply every static text from the table.
        /// </summary>
        internal void ReSetText() {

            // Builds the multi-line contact block. Only the country, phone, fax and e-mail lines
            // come from the text table; the three lines before them are fixed.
            var sb = new StringBuilder();
            sb.AppendLine("Example Vision Systems");
            sb.AppendLine("100 Sample Road");
            sb.AppendLine("Springfield ZZ 00000-0000");
            sb.AppendLine( GetText("@USA") );
            sb.AppendLine();
            sb.AppendLine(GetText("@Phone: (USA) (555) 010 0100"));
            sb.AppendLine(GetText("@Fax:   (USA) (555) 010 0199"));
            sb.AppendLine(GetText("@e-mail: {0}", (Literal)"service@vendor.example"));
            lblContactInfo.Text = sb.ToString();
            btnPack.Text = GetText("@Gather System Information");
            // Passes along the Cancel and Cancelling captions that PackThread and CancelPacking
            // later put on this button.
            btnPack.JoinLayoutText(GetText("@Cancel"), GetText("@Cancelling..."));
            btnExport.Text = GetText("@Copy");
            lblDescription.Text = GetText("@Please use this field to give additional information on your problem.");
            // Any description the operator typed is cleared whenever the texts are re-applied.
            txtUserInfo.Text = "";
            lblProgressInfo.Text = "";
            // Passes along the other captions that this label shows during a run.
            lblProgressInfo.SetLayoutTexts(GetText("@Cancelled"), GetText("@Preparing..."), GetText("@Packing..."));
            lblPackageStoredIn.Text = GetText("@Package stored in:");
            lblCopyTo.Text = GetText("@Copy To:");
            chkLoadCustomConfiguration.Text = GetText("@Load custom configuration.");
            chkAddImagesOrTemplates.Text = GetText("@Add images and learned data to package.");
        }

        /// <summary>
        /// Arguments fill the key's placeholders; for example, "@{0} of {1}" with 3 and 10 fills
        /// {0} and {1} with those numbers.
        /// </summary>
        private string GetText(string sKeyFormat, params ArgBase[] args) {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Places the controls on each step panel by hand from their current sizes, so it must run
        /// after the panels are sized, because every result depends on panel Width and Height.
        /// </summary>
        public void DoLayout() {

            // -- Panel contents

            {
                // Centers the contact block inside its panel. Odd pixel remainders are dropped by
                // integer division.
                int left=(panelContactInfo.Width-lblContactInfo.Width)/2;
                int top=(panelContactInfo.Height-lblContactInfo.Height)/2;
                // With the designer sizes, a 573 x 369 panel and a 142 x 22 label, this puts the
                // label at (215, 173).
                lblContactInfo.Location=new Point(left,top);
            }
            {
                // Same centering for the text box: with the designer widths of 573 and 567, left
                // comes out as 3.
                int left=(panelUserEntersInfo.Width-txtUserInfo.Width)/2;
                int top=(panelUserEntersInfo.Height-txtUserInfo.Height)/2;
                txtUserInfo.Location=new Point(left,top);

                left=txtUserInfo.Left;
                // Places the description label directly above the text box, keeping both controls'
                // margins between them.
                top=txtUserInfo.Top-lblDescription.Height-txtUserInfo.Margin.Top-lblDescription.Margin.Bottom;
                lblDescription.Location=new Point(left,top);
                // The label may run from the text box's left edge to the panel's right edge.
                int maxWidth=panelUserEntersInfo.Width-txtUserInfo.Left;
                int maxHeight=0;
                // A height of 0 in MaximumSize means no height limit, so the label wraps to the
                // available width and grows downward.
                lblDescription.MaximumSize=new Size(width: maxWidth, height: maxHeight );

                // The button starts to the right of the text box, separated by the text box's
                // right margin plus the button's left margin, which the designer sets to 12.
                left=txtUserInfo.Right + txtUserInfo.Margin.Right + btnDescriptionKeyboard.Margin.Left;
                int bt=txtUserInfo.Bottom;
                // Bottom-aligns the keyboard button with the text box, to the right of it.
                top = bt - btnDescriptionKeyboard.Height;
                btnDescriptionKeyboard.Location = new Point(left,top);
            }
            {
                // The table is auto-sized, so a layout pass must run before its Width and Height
                // can be used for centering.
                tlPanelConfigure.PerformLayout();
                // Centering uses the size measured by the layout pass that just ran.
                int left= (panelConfigure.Width - tlPanelConfigure.Width)/2;
                int top= (panelConfigure.Height - tlPanelConfigure.Height )/2;
                tlPanelConfigure.Location = new Point(left,top);
            }
            {
                // The auto-sized button needs a handle and a layout pass before its width is
                // final.
                btnPack.CreateControl();
                // Only the panel width is needed for the horizontal placement below.
                int W = panelPack.Width;
                btnPack.PerformLayout();

                btnPack.Left = (W - btnPack.Width)/2;

                // The progress text is left-aligned with the button, not centered.
                lblProgressInfo.Left = btnPack.Left;
                // The bar is centered under the button. With the designer widths, a 100 px button
                // and a 125 px bar give an offset of -12, so the bar hangs 12 px past the button
                // on the left.
                panelProgressBar.Left = btnPack.Left + (btnPack.Width - panelProgressBar.Width)/2;
                // The step counter sits 25 px below the progress bar and is left-aligned with it.
                lblSecondaryProgress.Location = new Point(panelProgressBar.Left, panelProgressBar.Bottom + 25);
            }
            {
                // Limits directory text wrapping to the selector plus button width plus 100 px.
                // Height 0 means unlimited.
                int w = ucFolderSelector.Width + btnExport.Width + 100;
                int h = 0;
                // With the designer widths of 432 and 151, this caps the directory label at 683
                // px.
                lblDirectory.MaximumSize = new Size(width: w, height: h);

                // Runs after the MaximumSize change, so the table's auto size reflects the new
                // wrapping.
                tlPanelExport.PerformLayout();

                int left= (panelExport.Width - tlPanelExport.Width)/2;
                int top= (panelExport.Height - tlPanelExport.Height )/2;
                tlPanelExport.Location = new Point(left,top);
            }
        }

        /// <summary>
        /// Must run on the UI thread because it touches btnPack directly. A second request is
        /// ignored until the waiter thread clears the flag.
        /// </summary>
        void CancelPacking() {

            // Returns early while a cancel is pending, so repeated clicks start no extra waiter
            // threads.
            if (_CancelRequested)
                return;

            btnPack.Text = GetText("@Cancelling...");
            // Forces a repaint now, so "Cancelling..." shows before the button is disabled.
            btnPack.Update();
            // Stays disabled until the waiter re-enables it after the pack thread has stopped.
            btnPack.Enabled = false;
            // All three cancel flags are set together, and WaitDonePackingThread clears all three
            // together once the pack thread has exited.
            _CancelRequested = true;
            ZipPackager._Cancelled = true;
            m_files._Cancel = true;

            // A fresh waiter thread restores the button after the pack thread stops, independent
            // of the waiter started by StartPack.
            m_threadWaitDonePacking = new Thread(WaitDonePackingThread);
            m_threadWaitDonePacking.Name = "WaitDonePacking";
            m_threadWaitDonePacking.Start();
            // Raised directly on the UI thread, so listeners see Cancelled before the pack thread
            // has actually stopped.
            RaisePackingStateChanged(PackingState.Cancelled);
            return;
        }

        /// <summary>
        /// Safe to call from any thread. Off the UI thread the call is queued and returns
        /// immediately.
        /// </summary>
        void SetText(Control ctrl, string text, bool update) {
            if (InvokeRequired) {
                BeginInvoke(new Action<Control, string, bool>(SetText), ctrl, text, update);
                return;
            }
            ctrl.Text = text;
            if (update)
                ctrl.Update();
        }

        void SetForeColor(Control ctrl, Color foreColor, bool update) {
            if (InvokeRequired) {
                BeginInvoke(new Action<Control, Color, bool>(SetForeColor), ctrl, foreColor, update);
                return;
            }
            ctrl.ForeColor = foreColor;
            if (update)
                ctrl.Update();
        }

        /// <summary>
        /// Queued like SetText when called from a worker thread; the waiter uses it to re-enable
        /// the pack button.
        /// </summary>
        void Enable(Control ctrl, bool enable) {
            if (InvokeRequired) {
                BeginInvoke(new Action<Control, bool>(Enable), ctrl, enable);
                return;
            }
            ctrl.Enabled = enable;

        }

        /// <summary>
        /// Runs off the UI thread. Join blocks until packing ends; only then are the button and
        /// cancel flags reset, so a new pack cannot start on stale flags.
        /// </summary>
        void WaitDonePackingThread() {

            // Any exception is logged and not rethrown, so a failure here ends only this thread.
            try {
                TraceLine("Waiting for pack thread...");
                // Join has no timeout, so this thread lives exactly as long as the pack thread.
                m_threadPack.Join();
                TraceLine("Pack thread exited.");

                // During shutdown the controls are left alone and the flags are not reset.
                if (!_ShuttingDown) {
                    // Only a cancelled run changes the progress text here; a run that finished
                    // keeps the last text PackThread queued.
                    if (_CancelRequested)
                        SetText(lblProgressInfo, GetText("@Cancelled"), update: false);

                    SetText(btnPack, GetText("@Gather System Information"), update: false);
                    Enable(btnPack, enable: true);
                    // Resetting the event also lets CancelPacking act on the next run, because it
                    // returns early while the flag is set.
                    _CancelRequested = false;
                    m_files._Cancel = false;
                    ZipPackager._Cancelled = false;
                }

                TraceLine("WaitDonePackingThread exits.");
            }
            catch (Exception ex) {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Runs on its own thread. A cancel makes it return early without raising a final state;
        /// the waiter thread restores the button.
        /// </summary>
        void PackThread() {

            // Every exception is caught and logged; after an exception no final PackingState is
            // raised.
            try {

                // Queued to the UI thread; from now on a click on this button cancels, because
                // _IsPacking is true.
                SetText(btnPack, text: GetText("@Cancel"), update: true);
                // Starts false; verification or collected errors can set it.
                bool failed = false;

                // Fixed to true, so verification runs and expectedSteps is doubled.
                bool checkForCopyErrors = true;

                // Shared error list passed to every m_files stage; any entry forces a Failed
                // result at the end.
                var errors = new List<string>();
                SetText(lblProgressInfo, GetText("@Preparing..."), update: true);

                // Cancel is checked between stages; each early return leaves the button and
                // progress text to the waiter thread.
                if (_CancelRequested)
                    return;

                // Filled inside the first progress session and used after it closes.
                List<FilePackageInfo> fileInfoList = null;
                List<FilePackageInfo> deviceInfoList = null;

                // The preparation phase reports against a fixed count of 22 steps.
                using (ProgressBarManager.OpenThreadedSession(panelProgressBar, ProgressBarDisplayMode.Continuous, ProgressBarCaller.GUI_Response_Generic, 22)) {

                    if (_CancelRequested)
                        return;

                    // Runs before file discovery; its errors also count toward the final result.
                    m_files.PreparePackage(errors);

                    if (_CancelRequested)
                        return;

                    // Also returns, through out, the device information list that VerifyFiles uses
                    // later.
                    fileInfoList = m_files.FindAllFilteredFiles(out deviceInfoList, errors);

                    if (_CancelRequested)
                        return;
                }

                SetText(lblProgressInfo, GetText("@Packing..."), update: true);
                // When copy errors are checked, the verify pass walks the files a second time. For
                // example, 150 files give 300 progress steps.
                int expectedSteps = fileInfoList.Count;
                if (checkForCopyErrors)
                    expectedSteps *= 2;

                // A new name, and so a new timestamp, is built for every pack, so earlier packages
                // are not overwritten.
                ResetZipFileName();

                List<FilePackageInfo> skippedFiles = new List<FilePackageInfo>(0);

                // The using block disposes this session on every exit, including the early returns
                // on cancel.
                using (var progressSession = ProgressBarManager.OpenThreadedSession(panelProgressBar, ProgressBarDisplayMode.Continuous, ProgressBarCaller.GUI_Response_CompleteMachUIShutdown, expectedSteps)) {

                    // The lambda is polled by the packer, so a cancel takes effect while files are
                    // being added.
                    m_files.PackageFiles(fileInfoList, () => _CancelRequested, errors, m_files._OutputZipFile);
                    // Checked after the main zip so that no optional zip is started once a cancel
                    // is requested.
                    if (_CancelRequested)
                        return;

                    // Package any optional files as separate files.

                    foreach (OptionalFiles.FileSet fs in Enum.GetValues(typeof(OptionalFiles.FileSet))) {

                        // A set with no files produces no zip.
                        var optionalFileList = m_files.OptionalFiles.GetOptionalFiles(fs);

                        if (optionalFileList.Count > 0) {

                            // Each optional set that has files goes into its own zip, named from
                            // the main zip plus the set's tag.
                            var zipName = ZipFileNames.CreateOutputZipName(m_files._OutputZipFile, OptionalFiles.GetSeparateFileTag(fs));
                            m_files.PackageFiles(optionalFileList, () => _CancelRequested, errors, zipName);

                        }
                        // Checked after every set, including sets that had no files.
                        if (_CancelRequested)
                            return;


                    }

                    // Copied into a new list before fileInfoList is modified below, because
                    // GetSkippedFiles is given that same list.
                    skippedFiles = new List<FilePackageInfo>(m_files.GetSkippedFiles(fileInfoList));

                    // Skipped files are dropped so verification checks only files that were meant
                    // to be in the zip.
                    fileInfoList.RemoveAll(fpi_ => skippedFiles.Contains(fpi_));

                    if (checkForCopyErrors) {
                        // The verify result decides the outcome unless errors were collected,
                        // which force a failure below.
                        failed = !m_files.VerifyFiles(fileInfoList, deviceInfoList, () => _CancelRequested, errors);
                    }
                    else {
                        failed = false;
                    }
                }

                // This file is opened without append, so it holds only the most recent run's
                // skipped files.
                using (var sw = new StreamWriter( Path.Combine(ProjectFileLocations.SupportDirectory, "skipped-files.log") )) {
                    // The header uses DateTime's default string form, so its format follows the
                    // current culture.
                    sw.WriteLine("Files skipped in package written at: " + DateTime.Now);
                    // Counts the entries so that an empty list writes the single "No files were
                    // skipped." line.
                    int n = 0;
                    foreach(var file in skippedFiles) {
                        // Each skipped file gives four lines: relative path, exception message,
                        // stack trace and a blank separator.
                        sw.WriteLine( file._FailInfo._RelativePath );
                        sw.WriteLine( file._FailInfo._ExceptionMessage );
                        sw.WriteLine( file._FailInfo._ExceptionStackTrace );
                        sw.WriteLine();
                        ++n;
                    }
                    if (n == 0)
                        sw.WriteLine("No files were skipped.");

                }

                // Any error collected during preparation, packing or verification marks the run as
                // failed, even if verification passed.
                if (errors.Count > 0) {
                    // All errors go into one log block, closed by an empty entry.
                    using (var sw = Log.Open()) {
                        foreach (var error in errors)
                            Log.Write(sw, error);
                        Log.Write(sw, "");
                    }
                    failed = true;
                }

                // Marshalled to the UI thread, where the Failed case also updates the Export panel
                // status.
                RaisePackingStateChanged( failed ? PackingState.Failed : PackingState.PackedOk);
                SetText(lblProgressInfo, GetText("@Done (OK)"), update: false);

            }
            catch (Exception ex) {
                Log.Write(ex);
            }
        }

        /// <summary>
        /// Marshals to the UI thread first, so listeners and the status label are updated there.
        /// </summary>
        void RaisePackingStateChanged(PackingState state) {

            if (InvokeRequired) {
                BeginInvoke(new Action<PackingState>(RaisePackingStateChanged), state);
                return;
            }

            // Listeners run before the status label is updated.
            if (PackingStateChanged != null)
                PackingStateChanged(state);

            // If no zip exists there is nothing to copy, so Copy is disabled. If a zip exists it
            // is kept, with a warning that it may be incomplete.
            if (state == PackingState.Failed) {
                // Checks only the main zip; the optional zips are not looked at here.
                if (!File.Exists(_ZipFileFullPath)) {
                    lblStatusFinal.Text = GetText("@Package file was not created.");
                    btnExport.Enabled = false;
                }
                else
                    lblStatusFinal.Text = GetText("@Packaging failed and information may be missing.");
                lblStatusFinal.Visible = true;

            }
            else {
                // Started, Cancelled and PackedOk all hide the failure message.
                lblStatusFinal.Visible = false;
            }

        }

        /// <summary>
        /// Called only from the _ConfigurationValid setter, on a real change.
        /// </summary>
        void OnConfigurationValidChanged() {
            if (ConfigurationValidChanged != null)
                ConfigurationValidChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Must be called on the UI thread. Re-entry while the pack thread is alive is ignored.
        /// </summary>
        public void StartPack() {

            // Checks only the pack thread; Event_btnPack_Click also checks the waiter before
            // calling here.
            if (_IsPacking)
                return;

            lblProgressInfo.ForeColor = Color.Black;
            lblStatusFinal.Visible = false;
            // Copy is re-enabled at each start, undoing a disable left by an earlier failed run.
            btnExport.Enabled = true;

            // Unless a custom file is chosen, the default specs are re-read on every pack. A
            // custom file was already parsed by UpdateConfigPanel.
            if (!chkLoadCustomConfiguration.Checked) {
                var errors = new List<string>();

                // Order is assembly versions, then the default specs, then AddSpecialSpecs.
                m_files.FindAssemblyVersions();
                m_files.ParseDefaultSpecs(errors);

                m_files.AddSpecialSpecs();

                // Read errors in the default configuration are reported, but packing still
                // proceeds.
                if (errors.Count > 0) {
                    Log.Write(errors);
                    var sb = new StringBuilder();
                    sb.AppendLine("Some content of the default configuration file could not be read:");
                    for (int i = 0; i < errors.Count; ++i)
                        sb.AppendLine(errors[i]);
                    // Blocks the UI thread until dismissed; the threads start only afterwards.
                    MessageBox.Show(sb.ToString());
                }
            }

            // Raised synchronously, since StartPack runs on the UI thread.
            RaisePackingStateChanged(PackingState.Started);

            // Opened in append mode, so each pack adds a dated block to the history kept in this
            // file.
            using (var sw = new StreamWriter(Path.Combine(ProjectFileLocations.SupportDirectory, "ConfigurationUsed.txt"), true)) {
                // The timestamp is the "s" format with T replaced by a space, then a colon and the
                // milliseconds padded to three digits.
                var now = DateTime.Now;
                sw.WriteLine("BEGIN CONFIGURATION USED");
                sw.WriteLine("TimeStamp = " + DateTime.Now.ToString("s").Replace('T', ' ') + ":" + string.Format("{0:000}", now.Millisecond));
                // A default run records only the word default; a custom run records its path and
                // then the parsed specs.
                if (!chkLoadCustomConfiguration.Checked)
                    sw.WriteLine("default");
                else {

                    sw.WriteLine("custom:" + ucConfigFileSelector._SelectedFileFullPath ?? "(null)");
                    // Dumps the specs that the last UpdateConfigPanel parsed from the custom file.
                    m_files.DumpSpecs(sw);
                }
                sw.WriteLine();
                sw.WriteLine("END CONFIGURATION USED");
            }


            // The trimmed description is appended. If it is empty, a placeholder line is written
            // instead.
            using (var sw = new StreamWriter(Path.Combine(ProjectFileLocations.SupportDirectory, "IssueDescription.txt"), true)) {
                var now = DateTime.Now;
                sw.WriteLine("TimeStamp = " + DateTime.Now.ToString("s").Replace('T', ' ') + ":" + string.Format("{0:000}", now.Millisecond));
                // Trimmed, so whitespace-only input counts as empty.
                string description = txtUserInfo.Text.Trim();
                if (description.Length > 0)
                    sw.Write(description);
                else
                    sw.Write("(no comment given)");
                // Two line ends: the first ends the description, the second leaves a blank line
                // between entries.
                sw.WriteLine();
                sw.WriteLine();
            }

            // The threads post back through this control (its panels show in the wizard): it needs
            // a window of its own for InvokeRequired to tell them apart under Mono.
            if (!IsHandleCreated)
                CreateHandle();
            // The pack thread and its waiter are started together. The waiter restores the button
            // once packing ends, whether it finished or was cancelled.
            m_threadPack = new Thread(PackThread);
            m_threadPack.Name = "Packing";
            m_threadPack.Start();
            // Started at once; it blocks in Join until the pack thread exits.
            m_threadWaitDonePacking = new Thread(WaitDonePackingThread);
            m_threadWaitDonePacking.Name = "WaitDonePacking";
            m_threadWaitDonePacking.Start();
        }

        void Event_btnPack_Click(object sender, EventArgs e) {
            // While a run or its cleanup is active, a click either cancels or is ignored, so two
            // packs cannot overlap.
            if (!_IsWaitPackingDone) {
                if( _IsPacking )
                    CancelPacking();
                return;
            }
            // Reached only when no waiter thread is running.
            StartPack();
        }

        /// <summary>
        /// Copies the main zip, plus each optional set selected for a separate zip, into the export
        /// folder and reports the outcome in a table dialog.
        /// </summary>
        void Event_btnCopy_Click(object sender, EventArgs e) {

            // Checks only the main zip; a missing optional zip shows up when its copy fails.
            if( !File.Exists(_ZipFileFullPath)) {
                PMessageBox.Show(Msg.S(Str.Can_t_copy_Source_file_does_not_exist_You_must_perform_the_pack_step_first_.Dflt),
                    caption: Msg.F_Caps(Str.Error.Dflt), icon: MessageBoxIcon.Hand);
                return;
            }

            // If no folder has been chosen, the selector's default directory is used.
            var toDirectory = ucFolderSelector._CurrentDirectory ?? ucFolderSelector._DefaultDirectory;

            // Checked here again because the folder can disappear after it was selected, for
            // example a removed USB stick.
            if (!Directory.Exists(toDirectory)) {
                PMessageBox.Show(Msg.S(Str.Can_t_copy_Directory_does_not_exist_.Dflt),
                    caption: Msg.F_Caps(Str.Error.Dflt), icon: MessageBoxIcon.Hand);
                return;
            }

            // A capacity of 5 is only an initial size; the lists grow if more optional sets are
            // selected.
            var toFilesFullPath = new List<string>(5);
            var fromFilesFullPath = new List<string>(5);
            var fileNamesModified = new List<string>(5);

            // Optional zips are looked for in the same directory as the main zip.
            var fromDirectory = Path.GetDirectoryName(_ZipFileFullPath);
            // These three lists stay index-parallel: entry i of each describes the same file.
            fileNamesModified.Add(_ZipFileName);
            toFilesFullPath.Add( Path.Combine(toDirectory, _ZipFileName) );
            fromFilesFullPath.Add(Path.Combine(fromDirectory, _ZipFileName));

            var opt = m_files.OptionalFiles;
            foreach (OptionalFiles.FileSet fs in Enum.GetValues(typeof(OptionalFiles.FileSet))) {
                // Uses the optional selection currently held by m_files.
                if( opt.IsSelected_WithSeparateZip(fs) ) {

                    // Optional zip names are derived the same way as in PackThread, but from the
                    // bare file name.
                    var zipName = ZipFileNames.CreateOutputZipName(_ZipFileName, OptionalFiles.GetSeparateFileTag(fs));

                    fileNamesModified.Add( zipName );
                    toFilesFullPath.Add( Path.Combine(toDirectory, zipName) );
                    fromFilesFullPath.Add(Path.Combine(fromDirectory, zipName));

                }

            }


            var fileNamesWithCopyErrorsIfAny = new List<string>(fileNamesModified.Count);
            {
                var copyErrStr = new List<string>(fileNamesModified.Count);

                // The HourGlass scope covers only the copy loop and ends before the result dialog
                // is shown.
                using (new HourGlass()) {

                    for (int i = 0; i < fromFilesFullPath.Count; ++i) {

                        // A null placeholder keeps copyErrStr aligned with index i; it is replaced
                        // only if this copy fails.
                        copyErrStr.Add(null);

                        try {

                            // Overwrites any file with the same name in the target folder.
                            File.Copy(fromFilesFullPath[i], toFilesFullPath[i], overwrite: true);
                            // Despite its name, this list receives only the names that copied
                            // successfully.
                            fileNamesWithCopyErrorsIfAny.Add(fileNamesModified[i]);
                            
                        }
                        catch (Exception err) {
                            // The inner try keeps a logging failure from stopping the remaining
                            // copies.
                            try {
                                copyErrStr[i] = err.Message;
                                Log.Write("Failed to copy");
                                Log.Write("  From: " + fromFilesFullPath[i]);
                                Log.Write("  To:   " + toFilesFullPath[i]);
                                Log.Write("  Message: " + err.Message);
                            }
                            catch (Exception) {
                            }
                        }
                    }
                }

                // Set only when at least one copy failed; it picks the dialog caption and icon.
                bool fail = false;
                var tbl = new TableMsg();
                // With a single file, the table shows either a success line or the error, folder
                // and file name.
                if (fileNamesModified.Count == 1) {
                    if (fileNamesWithCopyErrorsIfAny.Count == 1)
                        tbl.AddRemainingRow(Msg.S(Str.File_R0_was_successfully_copied_to_folder_R1_.Dflt, (Selmerix.Localization.Name)_ZipFileName, (Selmerix.Localization.Name)toDirectory));

                    else {
                        fail = true;
                        // copyErrStr[0] holds the message of the only copy, which failed in this
                        // branch.
                        tbl.AddRemainingRow( Msg.S(Str.Failed_to_copy_Message_R0_.File, (Literal)copyErrStr[0]) );
                        tbl.Add( Msg.F(Str.R0_.Colon, (StrID)Str.Folder.File) );
                        tbl.AddColumnSpacer(1f);
                        tbl.AddRemainingRow( Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)toDirectory) );
                        tbl.Add( Msg.F(Str.R0.Dflt, (StrID)Str.File.Storage) );
                        tbl.Skip();
                        tbl.AddRemainingRow(Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)_ZipFileName));

                    }
                }
                else {

                    // With several files, the files that were copied are listed first, then the
                    // ones that failed, each with its message or "---".
                    if(fileNamesWithCopyErrorsIfAny.Count > 0 ) {
                        tbl.AddRemainingRow( Msg.S(Str.The_following_files_were_copied_.Dflt) );
                        tbl.AddColumnSpacer(2f);
                        for(int i  = 0; i < fileNamesWithCopyErrorsIfAny.Count; ++i ) {
                            if (i > 0) tbl.Skip();
                            tbl.AddRemainingRow( Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)fileNamesWithCopyErrorsIfAny[i]) );
                        }
                    }

                    // Fewer successes than files means at least one failure; for example, 3 files
                    // with 2 copied list one failure.
                    if (fileNamesWithCopyErrorsIfAny.Count < fileNamesModified.Count) {
                        fail = true;
                        var colorRedLeft = new MsgAppearance { Color = Color.Red };
                        tbl.AddRowSpacer(2f);
                        tbl.AddRemainingRow(Msg.F("`Failed to copy files:"), 0, colorRedLeft);
                        tbl.AddColumnSpacer(2f);
                        for(int i = 0; i < fileNamesModified.Count; ++i ) {
                            string nm = fileNamesModified[i];
                            // Failures are found by name, which relies on each zip name being
                            // distinct; the tags make them differ.
                            if(!fileNamesWithCopyErrorsIfAny.Contains(nm)) {
                                if (i > 0) tbl.Skip();

                                tbl.Add( Msg.F(Str.R0_.Colon, (StrID)Str.File.Storage) );
                                tbl.AddColumnSpacer(1f);
                                tbl.AddRemainingRow( Msg.F(Str.R0.Dflt, (Selmerix.Localization.Name)nm) );
                                tbl.Skip();
                                // "---" appears when no message was stored at that index.
                                tbl.AddRemainingRow( Msg.F(Str.Message_R0_.Dflt, (Literal)(copyErrStr[i] ?? "---")) );
                                tbl.AddRowSpacer(1f);
                            }
                        }
                    }
                }

                // A failure uses the failure caption and Hand icon; otherwise the success caption
                // and Asterisk icon are used.
                if (fail) {
                    PMessageBoxV2.Show(tbl,
                            Msg.F( Str.Copy_Failed.File),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand
                        );
                }
                else {
                    PMessageBoxV2.Show(tbl,
                            Msg.F(Str.Copy_Succeeded.File),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );
                }

                // Raised only on the first Copy click in the lifetime of this control, whether or
                // not the copy succeeded.
                if (!m_copiedOnce) {
                    m_copiedOnce = true;
                    if (CopiedOnce != null)
                        CopiedOnce();
                }
            }
        }

        /// <summary>
        /// Sets the shutdown flag, cancels a running pack, then hands both threads to ThreadHelper
        /// with the cancel handle and the values 5000 and 2000.
        /// </summary>
        void ShutDownThreads() {

            // Set before cancelling so callbacks still queued on the UI thread and the waiter
            // thread skip their UI updates.
            _ShuttingDown = true;
            if (m_threadPack != null && m_threadPack.IsAlive) {
                CancelPacking();
            }
            // Called even if the pack thread has already exited; the waiter is handled second.
            if (m_threadPack != null) ThreadHelper.ShutDownThread(m_threadPack, m_whCancel, 5000, 2000, debugTrace: true);
            if (m_threadWaitDonePacking != null) ThreadHelper.ShutDownThread(m_threadWaitDonePacking, m_whCancel, 5000, 2000, debugTrace: true);
        }

        /// <summary>
        /// Lets Dispose run its cleanup only once, even if it is called again.
        /// </summary>
        bool disposed;

        /// <summary>
        /// On-screen keyboard for the description box, or null when none is open.
        /// </summary>
        KeyboardPopup m_keyboard;

        protected override void Dispose(bool disposing) {

            // Guards against a second Dispose. The keyboard popup is closed even when disposing is
            // false.
            if (!disposed) {

                if (m_keyboard != null) {
                    m_keyboard.FormClosed -= Event_KeyboardPopup_FormClosed;
                    if (m_keyboard.Visible)
                        m_keyboard.Close();
                    m_keyboard.Dispose();
                    m_keyboard = null;
                }

                if (disposing) {

                    if (components != null) {
                        components.Dispose();
                    }

                    // Threads are shut down after the designer components are disposed, and only
                    // when disposing is true.
                    ShutDownThreads();
                }



                disposed = true;
            }

            // Base disposal runs on every call, including repeat calls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Suspender received UpdateConfigPanel as its callback in the constructor; a direct
        /// call while suspended is only recorded as a hit.
        /// </summary>
        void SuspendUpdateConfigPanel() { m_suspendUpdateConfigPanel.Suspend(); }
        void ResumeUpdateConfigPanel() { m_suspendUpdateConfigPanel.Resume(); }
        /// <summary>
        /// When suspended, only records the hit and returns. Otherwise it re-validates the custom
        /// configuration and refreshes the panel.
        /// </summary>
        void UpdateConfigPanel() {
            if (m_suspendUpdateConfigPanel.Suspended) {
                m_suspendUpdateConfigPanel.MarkHit();
                return;
            }
            // The file selector follows the config folder, so a folder change also changes which
            // files can be chosen.
            ucConfigFileSelector._Folder = ucConfigFolderSelector._CurrentDirectory;
            // Null when no file is selected.
            string f = ucConfigFileSelector._SelectedFileFullPath;
            // With no file selected, the label shows the file patterns the selector accepts
            // instead.
            if (f == null)
                lblConfigFileSelected.Text = ShowFilterPatterns();
            else
                lblConfigFileSelected.Text = Path.GetFileName(f);

            // Decides whether lblConfigStatus is shown below.
            bool bad = false;
            // Copies the checkbox into the stored flag on every refresh.
            _AddImageFiles = chkAddImagesOrTemplates.Checked;
            // With the default configuration, the panel is always valid.
            if (!chkLoadCustomConfiguration.Checked)
                _ConfigurationValid = true;
            else {

                string fileToTest = ucConfigFileSelector._SelectedFileFullPath;
                // With no file selected, the custom configuration is invalid and lblConfigStatus
                // text is left as it was.
                bool configOk = fileToTest != null;
                if (configOk) {

                    try {
                        // Reading to the end first turns locked or unreadable files into an access
                        // error before parsing. Only IOException is caught here.
                        using (var sr = new StreamReader(fileToTest)) {
                            while (!sr.EndOfStream)
                                sr.ReadLine();
                        }
                    }
                    catch (IOException) {
                        lblConfigStatus.Text = GetText("@Error accessing file.");
                        configOk = false;
                    }

                    if (configOk) {
                        var errors = new List<string>();
                        // Parses into m_files; StartPack skips the default parse while this box is
                        // checked, so these are the specs that get packed.
                        m_files.ParseSpecs(fileToTest, errors);
                        // Same follow-up as after the default specs in StartPack.
                        m_files.AddSpecialSpecs();

                        if (errors.Count > 0) {
                            lblConfigStatus.Text = GetText("@File content is not valid.");
                            bad = true;
                            configOk = false;
                            Log.Write(errors);
                        }
                    }

                }
                // Valid only when a file is selected, readable and parsed with no errors.
                _ConfigurationValid = configOk;
            }
            lblConfigStatus.Visible = bad;

            {
                // The custom-file controls are active only while the custom configuration is
                // checked.
                bool enabled = chkLoadCustomConfiguration.Checked;
                ucConfigFolderSelector.Enabled = enabled;
                ucConfigFileSelector.Enabled = enabled;
                lblConfigStatus.Enabled = enabled;
                lblConfigFileSelected.Enabled = enabled;
            }
        }

        /// <summary>
        /// Joins the patterns with ';': {"*.pcf","*.txt"} gives "*.pcf;*.txt". A null pattern array
        /// gives "*.*".
        /// </summary>
        private string ShowFilterPatterns() {
            // Starts empty, so an empty pattern array gives an empty string, not "*.*".
            var str = "";
            var filterPatterns = ucConfigFileSelector._FilterPatterns;
            if (filterPatterns != null) {
                for (int i = 0; i < filterPatterns.Length; ++i) {
                    str += filterPatterns[i];
                    if (i < filterPatterns.Length - 1)
                        str += ";";
                }
            }
            else
                str = "*.*";
            return str;
        }

        private void UpdateSelectedConfigFolder() {
            ucConfigFileSelector._Folder = ucConfigFolderSelector._CurrentDirectory;
        }

        /// <summary>
        /// Picking a different file re-validates the custom configuration through the bracketed
        /// refresh.
        /// </summary>
        private void Event_ucConfigFileSelector_SelectedFileChanged(object sender, EventArgs e) {

            SuspendUpdateConfigPanel();
            UpdateConfigPanel();
            ResumeUpdateConfigPanel();
        }

        /// <summary>
        /// Wired in InitializeComponent; the constructor also attaches
        /// Event_ConfigSelectedFolderChanged to the same event, and both refresh the panel.
        /// </summary>
        private void Event_ucConfigFolderSelector_SelectedFolderChanged(ucFolderSelector folderSelector, string selection) {

            SuspendUpdateConfigPanel();
            UpdateConfigPanel();
            ResumeUpdateConfigPanel();
        }

        /// <summary>
        /// Mirrors chkAddImagesOrTemplates; written in the constructor and in UpdateConfigPanel.
        /// </summary>
        bool _AddImageFiles;

        /// <summary>
        /// Set to true when the image dialog closes with OK or Yes; nothing in this control resets
        /// it.
        /// </summary>
        internal bool OptionalSetHasChanged;

        /// <summary>
        /// Refreshes the panel first, then, if the box is checked, opens the image selection dialog
        /// modally.
        /// </summary>
        private void Event_chkAddImages_CheckedChanged(object sender, EventArgs e) {

            SuspendUpdateConfigPanel();
            UpdateConfigPanel();
            ResumeUpdateConfigPanel();

            if (chkAddImagesOrTemplates.Checked) {

                // The cached infos are handed to the dialog as its input.
                var FileInfos = m_files.OptionalFiles.GetCachedInfos();

                // The dialog is disposed at the end of the using block, after its selection is
                // copied back.
                using (var selector = new frmImageFileConfig(FileInfos)) {
                    var result = selector.ShowDialog();
                    // The dialog's selection is written back however the dialog was closed. Only
                    // OK or Yes marks the optional set as changed.
                    selector.UpdateTo(m_files.OptionalFiles);
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                        OptionalSetHasChanged = true;
                }
            }
            else {
                // Unchecking clears every optional set, so no images are packed.
                m_files.OptionalFiles.UpdateSelection(OptionalFiles.FileSets.None, OptionalFiles.FileSets.None, null);
            }
        }

        /// <summary>
        /// Checking or unchecking re-evaluates validity: unchecked is valid at once, checked
        /// depends on the selected file.
        /// </summary>
        private void Event_chkLoadCustomConfiguration_CheckedChanged(object sender, EventArgs e) {
            SuspendUpdateConfigPanel();
            UpdateConfigPanel();

            ResumeUpdateConfigPanel();

        }

        /// <summary>
        /// Availability changes of the config folder also re-run the refresh.
        /// </summary>
        private void Event_ConfigSelectedFolderAvailableChanged(ucFolderSelector folderSelector) {

            SuspendUpdateConfigPanel();
            UpdateConfigPanel();
            ResumeUpdateConfigPanel();
        }

        private void Event_ConfigSelectedFolderChanged(ucFolderSelector folderSelector, string selection) {

            SuspendUpdateConfigPanel();
            UpdateConfigPanel();
            ResumeUpdateConfigPanel();
        }

        /// <summary>
        /// Opens, raises or closes the on-screen keyboard for txtUserInfo; show=false with no popup
        /// does nothing.
        /// </summary>
        void ShowDescriptionKeyboard(bool show) {

            if (show) {

                if (m_keyboard == null) {

                    // Created on the first request and bound to the description text box.
                    m_keyboard = new KeyboardPopup();
                    m_keyboard.TargetControl = txtUserInfo;
                    m_keyboard._DisabledCharacters = "";

                    m_keyboard.FormClosed += Event_KeyboardPopup_FormClosed;
                    // Show is modeless, so this call returns at once and the popup stays open
                    // alongside the wizard.
                    m_keyboard.Show(this);

                }
                else {
                    // A popup that is already open is only brought forward, not recreated.
                    m_keyboard.BringToFront();
                }

                // Puts the caret at the end of the text so typed keys append; skipped while the
                // text box is hidden.
                if (txtUserInfo.Visible) {
                    txtUserInfo.SelectionStart = txtUserInfo.Text.Length;
                    txtUserInfo.SelectionLength = 0;
                    txtUserInfo.Focus();
                }

            }
            else {
                if (m_keyboard != null) {

                    // Unsubscribe before Close so the FormClosed handler does not dispose the
                    // popup a second time.
                    if (!m_keyboard.IsDisposed) {
                        m_keyboard.FormClosed -= Event_KeyboardPopup_FormClosed;
                        m_keyboard.Close();
                        m_keyboard.Dispose();
                    }
                    // Cleared even if the popup was already disposed, so the next show creates a
                    // new one.
                    m_keyboard = null;
                }
            }


        }

        /// <summary>
        /// Handles the operator closing the popup directly. Clearing m_keyboard lets the next
        /// request create a new popup.
        /// </summary>
        private void Event_KeyboardPopup_FormClosed(object sender, FormClosedEventArgs e) {

            // m_keyboard still refers to the closing popup here, because the other close paths
            // unhook this handler before closing.
            try {
                m_keyboard.FormClosed -= Event_KeyboardPopup_FormClosed;
                m_keyboard.Dispose();
                m_keyboard = null;
            }
            catch (Exception ex_) {
                // The default handler decides whether the exception is rethrown; otherwise it ends
                // here.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex_)) {
                    throw;
                }
            }

        }

        private void Event_btnDescriptionKeyboard_Click(object sender, EventArgs e) {
            try {
                // Toggles the keyboard: opens it if none is shown, closes it otherwise.
                ShowDescriptionKeyboard(m_keyboard == null);
            }
            catch (Exception ex_) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex_)) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Any click in the description box opens the keyboard or brings an open one forward.
        /// </summary>
        private void Event_txtUserInfo_MouseClick(object sender, MouseEventArgs e) {

            try {
                ShowDescriptionKeyboard(true);
            }
            catch (Exception ex_) {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex_)) {
                    throw;
                }
            }

        }

        /// <summary>
        /// Prefixes every trace line with the "[Support Package]" tag.
        /// </summary>
        private static void TraceLine(string fmt, params object[] args) {
            Misc.Intellispec.DebugOut.TraceLine("[Support Package]", fmt, args);
        }

        /// <summary>
        /// Designer container; disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Template control holding the five step panels; GetPanel reads from it until m_panels is
        /// built.
        /// </summary>
        private ucTMP_SupportWizard ucTMP_SupportWizard;
        private PTransPanel panelContactInfo;
        private PTransLabelV2 lblPanelContactInfo;
        private PTransPanel panelUserEntersInfo;
        private PTransLabelV2 lblPanelUserEntersInfo;
        private PTransPanel panelPack;
        private PTransLabelV2 lblPanelPack;
        private PTransPanel panelExport;
        /// <summary>
        /// Export target selector; its folder and availability events are wired in the constructor,
        /// not in InitializeComponent.
        /// </summary>
        private ucFolderSelector ucFolderSelector;
        private PTransLabelV2 lblPanelExport;
        private PTransLabelV2 lblContactInfo;
        /// <summary>
        /// Switches between the gather caption and Cancel during a run.
        /// </summary>
        private PTransTextButtonV2 btnPack;
        private PTransLabelV2 lblProgressInfo;
        /// <summary>
        /// Host that the ProgressBarManager sessions use during packing.
        /// </summary>
        private PTransPanel panelProgressBar;
        /// <summary>
        /// Its trimmed text becomes the IssueDescription entry on each pack.
        /// </summary>
        private PTextBox txtUserInfo;
        private PTransLabelV2 lblDescription;
        /// <summary>
        /// Shows the latest package name, set from the packing thread.
        /// </summary>
        private PTransLabelV2 lblZipFile;
        private PTransTextButtonV2 btnExport;
        private PTransLabelV2 lblPackageStoredIn;
        private PTransLabelV2 lblCopyTo;
        private PTransLabelV2 lblDirectory;
        private PTransLabelV2 lblStatusFinal;
        private PTransPanel panelConfigure;
        private PTransLabelV2 lblPanelConfigure;
        private PTransCheckBoxV2 chkLoadCustomConfiguration;
        private PTransCheckBoxV2 chkAddImagesOrTemplates;
        private ucFolderSelector ucConfigFolderSelector;
        private ucFileSelector ucConfigFileSelector;
        private PTransLabelV2 lblConfigStatus;
        private PTransLabelV2 lblConfigFileSelected;
        private PTransTableLayoutPanel tlPanelConfigure;
        private PTransTableLayoutPanel tlPanelExport;
        /// <summary>
        /// Shows the "n of m" secondary progress; hidden when no steps are expected.
        /// </summary>
        private PTransLabelV2 lblSecondaryProgress;
        private PopupDialogLib.PCommonControls.PButton btnDescriptionKeyboard;

        /// <summary>
        /// Designer code: creates the controls, places the five step panels inside the template,
        /// and wires the click, CheckedChanged and selection events handled above.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSupportWizardPanels));
            this.ucTMP_SupportWizard = new ucTMP_SupportWizard();
            this.panelContactInfo = new PTransPanel();
            this.lblContactInfo = new PTransLabelV2();
            this.lblPanelContactInfo = new PTransLabelV2();
            this.panelUserEntersInfo = new PTransPanel();
            this.btnDescriptionKeyboard = new PopupDialogLib.PCommonControls.PButton();
            this.lblDescription = new PTransLabelV2();
            this.txtUserInfo = new PTextBox();
            this.lblPanelUserEntersInfo = new PTransLabelV2();
            this.panelConfigure = new PTransPanel();
            this.tlPanelConfigure = new PTransTableLayoutPanel();
            this.chkLoadCustomConfiguration = new PTransCheckBoxV2();
            this.chkAddImagesOrTemplates = new PTransCheckBoxV2();
            this.lblConfigStatus = new PTransLabelV2();
            this.ucConfigFolderSelector = new ucFolderSelector();
            this.lblConfigFileSelected = new PTransLabelV2();
            this.ucConfigFileSelector = new ucFileSelector();
            this.lblPanelConfigure = new PTransLabelV2();
            this.panelPack = new PTransPanel();
            this.lblSecondaryProgress = new PTransLabelV2();
            this.panelProgressBar = new PTransPanel();
            this.lblProgressInfo = new PTransLabelV2();
            this.btnPack = new PTransTextButtonV2();
            this.lblPanelPack = new PTransLabelV2();
            this.panelExport = new PTransPanel();
            this.lblPanelExport = new PTransLabelV2();
            this.tlPanelExport = new PTransTableLayoutPanel();
            this.lblPackageStoredIn = new PTransLabelV2();
            this.lblStatusFinal = new PTransLabelV2();
            this.ucFolderSelector = new ucFolderSelector();
            this.lblZipFile = new PTransLabelV2();
            this.lblCopyTo = new PTransLabelV2();
            this.lblDirectory = new PTransLabelV2();
            this.btnExport = new PTransTextButtonV2();
            this.ucTMP_SupportWizard.SuspendLayout();
            this.panelContactInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblContactInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelContactInfo)).BeginInit();
            this.panelUserEntersInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelUserEntersInfo)).BeginInit();
            this.panelConfigure.SuspendLayout();
            this.tlPanelConfigure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfigStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfigFileSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelConfigure)).BeginInit();
            this.panelPack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSecondaryProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgressInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelPack)).BeginInit();
            this.panelExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelExport)).BeginInit();
            this.tlPanelExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPackageStoredIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusFinal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZipFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCopyTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirectory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).BeginInit();
            this.SuspendLayout();
            // 
            // ucTMP_SupportWizard
            // 
            this.ucTMP_SupportWizard._DefaultPanelColor = System.Drawing.Color.Empty;
            this.ucTMP_SupportWizard._SelectedPanel = SupportWizardStep.NotSelected;
            this.ucTMP_SupportWizard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucTMP_SupportWizard.Controls.Add(this.panelContactInfo);
            this.ucTMP_SupportWizard.Controls.Add(this.panelUserEntersInfo);
            this.ucTMP_SupportWizard.Controls.Add(this.panelConfigure);
            this.ucTMP_SupportWizard.Controls.Add(this.panelPack);
            this.ucTMP_SupportWizard.Controls.Add(this.panelExport);
            this.ucTMP_SupportWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTMP_SupportWizard.Location = new System.Drawing.Point(1, 1);
            this.ucTMP_SupportWizard.Name = "ucTMP_SupportWizard";
            this.ucTMP_SupportWizard.Padding = new System.Windows.Forms.Padding(10);
            this.ucTMP_SupportWizard.Size = new System.Drawing.Size(595, 391);
            this.ucTMP_SupportWizard.TabIndex = 0;
            // 
            // panelContactInfo
            // 
            this.panelContactInfo._BackgroundMode = BackgroundMode.Transparent;
            this.panelContactInfo.Controls.Add(this.lblContactInfo);
            this.panelContactInfo.Controls.Add(this.lblPanelContactInfo);
            this.panelContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContactInfo.Location = new System.Drawing.Point(10, 10);
            this.panelContactInfo.Name = "panelContactInfo";
            this.panelContactInfo.Size = new System.Drawing.Size(573, 369);
            this.panelContactInfo.TabIndex = 0;
            // 
            // lblContactInfo
            // 
            this.lblContactInfo._AutoAdjustFontSize = false;
            this.lblContactInfo._LineSkip_em = 0.1F;
            this.lblContactInfo._UseEqualVerticalSpacing = true;
            this.lblContactInfo.AutoSize = true;
            this.lblContactInfo.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactInfo.Location = new System.Drawing.Point(82, 84);
            this.lblContactInfo.Name = "lblContactInfo";
            this.lblContactInfo.Size = new System.Drawing.Size(142, 22);
            this.lblContactInfo.TabIndex = 1;
            this.lblContactInfo.TabStop = false;
            this.lblContactInfo.Text = "lblContactInfo";
            this.lblContactInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPanelContactInfo
            // 
            this.lblPanelContactInfo._AutoAdjustFontSize = false;
            this.lblPanelContactInfo._LineSkip_em = 0.1F;
            this.lblPanelContactInfo.AutoSize = true;
            this.lblPanelContactInfo.Location = new System.Drawing.Point(0, 0);
            this.lblPanelContactInfo.Name = "lblPanelContactInfo";
            this.lblPanelContactInfo.Size = new System.Drawing.Size(83, 11);
            this.lblPanelContactInfo.TabIndex = 0;
            this.lblPanelContactInfo.TabStop = false;
            this.lblPanelContactInfo.Text = "panelContactInfo";
            this.lblPanelContactInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelUserEntersInfo
            // 
            this.panelUserEntersInfo._BackgroundMode = BackgroundMode.Transparent;
            this.panelUserEntersInfo.Controls.Add(this.btnDescriptionKeyboard);
            this.panelUserEntersInfo.Controls.Add(this.lblDescription);
            this.panelUserEntersInfo.Controls.Add(this.txtUserInfo);
            this.panelUserEntersInfo.Controls.Add(this.lblPanelUserEntersInfo);
            this.panelUserEntersInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUserEntersInfo.Location = new System.Drawing.Point(10, 10);
            this.panelUserEntersInfo.Name = "panelUserEntersInfo";
            this.panelUserEntersInfo.Size = new System.Drawing.Size(573, 369);
            this.panelUserEntersInfo.TabIndex = 1;
            // 
            // btnDescriptionKeyboard
            // 
            this.btnDescriptionKeyboard._BackgroundImage_Disabled = IntellispecResources.PoolIcon.Keyboard_Disabled;
            this.btnDescriptionKeyboard._BackgroundImage_Pressed = IntellispecResources.PoolIcon.Keyboard_Pressed;
            this.btnDescriptionKeyboard._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.Keyboard_Unpressed;
            this.btnDescriptionKeyboard._BackgroundMode = BackgroundMode.Transparent;
            this.btnDescriptionKeyboard._ButtonState = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            this.btnDescriptionKeyboard._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
            this.btnDescriptionKeyboard._OperationMode = PopupDialogLib.PCommonControls.PButton.OperationMode.Normal;
            this.btnDescriptionKeyboard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDescriptionKeyboard.BackgroundImage")));
            this.btnDescriptionKeyboard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDescriptionKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDescriptionKeyboard.Location = new System.Drawing.Point(506, 272);
            this.btnDescriptionKeyboard.Margin = new System.Windows.Forms.Padding(12, 6, 3, 3);
            this.btnDescriptionKeyboard.Name = "btnDescriptionKeyboard";
            this.btnDescriptionKeyboard.Size = new System.Drawing.Size(64, 64);
            this.btnDescriptionKeyboard.TabIndex = 3;
            this.btnDescriptionKeyboard.Click += new System.EventHandler(this.Event_btnDescriptionKeyboard_Click);
            // 
            // lblDescription
            // 
            this.lblDescription._AutoAdjustFontSize = false;
            this.lblDescription._LineSkip_em = 0.1F;
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(5, 102);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(107, 14);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.TabStop = false;
            this.lblDescription.Text = "lblDescription";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtUserInfo
            // 
            this.txtUserInfo.BackGroundColor = PTextBox.BackColors.Normal;
            this.txtUserInfo.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserInfo.Location = new System.Drawing.Point(3, 125);
            this.txtUserInfo.Multiline = true;
            this.txtUserInfo.Name = "txtUserInfo";
            this.txtUserInfo.Size = new System.Drawing.Size(567, 138);
            this.txtUserInfo.TabIndex = 1;
            this.txtUserInfo.Text = "txtUserInfo";
            this.txtUserInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Event_txtUserInfo_MouseClick);
            // 
            // lblPanelUserEntersInfo
            // 
            this.lblPanelUserEntersInfo._AutoAdjustFontSize = false;
            this.lblPanelUserEntersInfo._LineSkip_em = 0.1F;
            this.lblPanelUserEntersInfo.AutoSize = true;
            this.lblPanelUserEntersInfo.Location = new System.Drawing.Point(0, 0);
            this.lblPanelUserEntersInfo.Name = "lblPanelUserEntersInfo";
            this.lblPanelUserEntersInfo.Size = new System.Drawing.Size(101, 11);
            this.lblPanelUserEntersInfo.TabIndex = 0;
            this.lblPanelUserEntersInfo.TabStop = false;
            this.lblPanelUserEntersInfo.Text = "panelUserEntersInfo";
            this.lblPanelUserEntersInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelConfigure
            // 
            this.panelConfigure._BackgroundMode = BackgroundMode.Transparent;
            this.panelConfigure.Controls.Add(this.tlPanelConfigure);
            this.panelConfigure.Controls.Add(this.lblPanelConfigure);
            this.panelConfigure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfigure.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelConfigure.Location = new System.Drawing.Point(10, 10);
            this.panelConfigure.Name = "panelConfigure";
            this.panelConfigure.Size = new System.Drawing.Size(573, 369);
            this.panelConfigure.TabIndex = 4;
            // 
            // tlPanelConfigure
            // 
            this.tlPanelConfigure._BackgroundMode = BackgroundMode.Transparent;
            this.tlPanelConfigure._BorderColor = System.Drawing.Color.Empty;
            this.tlPanelConfigure.AutoSize = true;
            this.tlPanelConfigure.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlPanelConfigure.ColumnCount = 1;
            this.tlPanelConfigure.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlPanelConfigure.Controls.Add(this.chkLoadCustomConfiguration, 0, 0);
            this.tlPanelConfigure.Controls.Add(this.chkAddImagesOrTemplates, 0, 1);
            this.tlPanelConfigure.Controls.Add(this.lblConfigStatus, 0, 5);
            this.tlPanelConfigure.Controls.Add(this.ucConfigFolderSelector, 0, 2);
            this.tlPanelConfigure.Controls.Add(this.lblConfigFileSelected, 0, 4);
            this.tlPanelConfigure.Controls.Add(this.ucConfigFileSelector, 0, 3);
            this.tlPanelConfigure.Location = new System.Drawing.Point(97, 14);
            this.tlPanelConfigure.Name = "tlPanelConfigure";
            this.tlPanelConfigure.RowCount = 6;
            this.tlPanelConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tlPanelConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelConfigure.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelConfigure.Size = new System.Drawing.Size(404, 318);
            this.tlPanelConfigure.TabIndex = 30;
            // 
            // chkLoadCustomConfiguration
            // 
            this.chkLoadCustomConfiguration._AutoAdjustFontSize = false;
            this.chkLoadCustomConfiguration._BoxToTextGap = 5;
            this.chkLoadCustomConfiguration._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkLoadCustomConfiguration._CheckboxSize = 41;
            this.chkLoadCustomConfiguration._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.chkLoadCustomConfiguration._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkLoadCustomConfiguration._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkLoadCustomConfiguration._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Checked_Disabled;
            this.chkLoadCustomConfiguration._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Checked_Enabled;
            this.chkLoadCustomConfiguration._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Unchecked_Disabled;
            this.chkLoadCustomConfiguration._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Unchecked_Enabled;
            this.chkLoadCustomConfiguration._LineSkip_em = 0.1F;
            this.chkLoadCustomConfiguration._MinFontSize_points = 8F;
            this.chkLoadCustomConfiguration.AutoSize = true;
            this.chkLoadCustomConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkLoadCustomConfiguration.Checked = false;
            this.chkLoadCustomConfiguration.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLoadCustomConfiguration.Location = new System.Drawing.Point(3, 3);
            this.chkLoadCustomConfiguration.Name = "chkLoadCustomConfiguration";
            this.chkLoadCustomConfiguration.Padding = new System.Windows.Forms.Padding(1);
            this.chkLoadCustomConfiguration.Size = new System.Drawing.Size(283, 47);
            this.chkLoadCustomConfiguration.TabIndex = 23;
            this.chkLoadCustomConfiguration.Text = "chkLoadCustomConfiguration";
            this.chkLoadCustomConfiguration.CheckedChanged += new System.EventHandler(this.Event_chkLoadCustomConfiguration_CheckedChanged);
            // 
            // chkAddImagesOrTemplates
            // 
            this.chkAddImagesOrTemplates._AutoAdjustFontSize = false;
            this.chkAddImagesOrTemplates._BoxToTextGap = 5;
            this.chkAddImagesOrTemplates._CheckBoxMode = Misc.GUI.CheckBoxMode.CheckBox;
            this.chkAddImagesOrTemplates._CheckboxSize = 41;
            this.chkAddImagesOrTemplates._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.chkAddImagesOrTemplates._DesignDisplayState = PopupDialogLib.PCommonControls.PCheckBox.State.Unchecked;
            this.chkAddImagesOrTemplates._FontSizeAtWhichToUseRegularStyle_points = 8F;
            this.chkAddImagesOrTemplates._ImageCheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Checked_Disabled;
            this.chkAddImagesOrTemplates._ImageCheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Checked_Enabled;
            this.chkAddImagesOrTemplates._ImageUncheckedDisabled = IntellispecResources.PoolIcon.CheckBox_Unchecked_Disabled;
            this.chkAddImagesOrTemplates._ImageUncheckedEnabled = IntellispecResources.PoolIcon.CheckBox_Unchecked_Enabled;
            this.chkAddImagesOrTemplates._LineSkip_em = 0.1F;
            this.chkAddImagesOrTemplates._MinFontSize_points = 8F;
            this.chkAddImagesOrTemplates.AutoSize = true;
            this.chkAddImagesOrTemplates.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chkAddImagesOrTemplates.Checked = false;
            this.chkAddImagesOrTemplates.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAddImagesOrTemplates.Location = new System.Drawing.Point(3, 56);
            this.chkAddImagesOrTemplates.Name = "chkAddImagesOrTemplates";
            this.chkAddImagesOrTemplates.Padding = new System.Windows.Forms.Padding(1);
            this.chkAddImagesOrTemplates.Size = new System.Drawing.Size(269, 47);
            this.chkAddImagesOrTemplates.TabIndex = 23;
            this.chkAddImagesOrTemplates.Text = "chkAddImagesOrTemplates";
            this.chkAddImagesOrTemplates.CheckedChanged += new System.EventHandler(this.Event_chkAddImages_CheckedChanged);
            // 
            // lblConfigStatus
            // 
            this.lblConfigStatus._AutoAdjustFontSize = true;
            this.lblConfigStatus._LineSkip_em = 0.1F;
            this.lblConfigStatus.AutoSize = true;
            this.lblConfigStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblConfigStatus.Location = new System.Drawing.Point(3, 301);
            this.lblConfigStatus.MaximumSize = new System.Drawing.Size(490, 30);
            this.lblConfigStatus.Name = "lblConfigStatus";
            this.lblConfigStatus.Size = new System.Drawing.Size(119, 14);
            this.lblConfigStatus.TabIndex = 29;
            this.lblConfigStatus.TabStop = false;
            this.lblConfigStatus.Text = "lblConfigStatus";
            this.lblConfigStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ucConfigFolderSelector
            // 
            this.ucConfigFolderSelector._SensorIndex = -1;
            this.ucConfigFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.ucConfigFolderSelector.Location = new System.Drawing.Point(3, 113);
            this.ucConfigFolderSelector.Name = "ucConfigFolderSelector";
            this.ucConfigFolderSelector.Size = new System.Drawing.Size(398, 57);
            this.ucConfigFolderSelector.TabIndex = 25;
            this.ucConfigFolderSelector.SelectedFolderChanged += new System.Action<ucFolderSelector, string>(this.Event_ucConfigFolderSelector_SelectedFolderChanged);
            // 
            // lblConfigFileSelected
            // 
            this.lblConfigFileSelected._AutoAdjustFontSize = false;
            this.lblConfigFileSelected._LineSkip_em = 0.1F;
            this.lblConfigFileSelected.AutoSize = true;
            this.lblConfigFileSelected.Location = new System.Drawing.Point(3, 281);
            this.lblConfigFileSelected.MaximumSize = new System.Drawing.Size(490, 0);
            this.lblConfigFileSelected.Name = "lblConfigFileSelected";
            this.lblConfigFileSelected.Size = new System.Drawing.Size(165, 14);
            this.lblConfigFileSelected.TabIndex = 28;
            this.lblConfigFileSelected.TabStop = false;
            this.lblConfigFileSelected.Text = "lblConfigFileSelected";
            this.lblConfigFileSelected.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ucConfigFileSelector
            // 
            this.ucConfigFileSelector._DisplayNameProvider = null;
            this.ucConfigFileSelector._Filter = null;
            this.ucConfigFileSelector._FilterPatterns = new string[] {
        "*.pcf"};
            this.ucConfigFileSelector._Folder = "C:\\\\Selmerix\\\\Support";
            this.ucConfigFileSelector._HideExtension = false;
            this.ucConfigFileSelector.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucConfigFileSelector.Location = new System.Drawing.Point(3, 176);
            this.ucConfigFileSelector.Name = "ucConfigFileSelector";
            this.ucConfigFileSelector.Padding = new System.Windows.Forms.Padding(3);
            this.ucConfigFileSelector.Size = new System.Drawing.Size(398, 99);
            this.ucConfigFileSelector.TabIndex = 27;
            this.ucConfigFileSelector.SelectedFileChanged += new System.EventHandler(this.Event_ucConfigFileSelector_SelectedFileChanged);
            // 
            // lblPanelConfigure
            // 
            this.lblPanelConfigure._AutoAdjustFontSize = false;
            this.lblPanelConfigure._LineSkip_em = 0.1F;
            this.lblPanelConfigure.AutoSize = true;
            this.lblPanelConfigure.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanelConfigure.Location = new System.Drawing.Point(0, 0);
            this.lblPanelConfigure.Name = "lblPanelConfigure";
            this.lblPanelConfigure.Size = new System.Drawing.Size(59, 13);
            this.lblPanelConfigure.TabIndex = 0;
            this.lblPanelConfigure.TabStop = false;
            this.lblPanelConfigure.Text = "`Configure";
            this.lblPanelConfigure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelPack
            // 
            this.panelPack._BackgroundMode = BackgroundMode.Transparent;
            this.panelPack.Controls.Add(this.lblSecondaryProgress);
            this.panelPack.Controls.Add(this.panelProgressBar);
            this.panelPack.Controls.Add(this.lblProgressInfo);
            this.panelPack.Controls.Add(this.btnPack);
            this.panelPack.Controls.Add(this.lblPanelPack);
            this.panelPack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPack.Location = new System.Drawing.Point(10, 10);
            this.panelPack.Name = "panelPack";
            this.panelPack.Size = new System.Drawing.Size(573, 369);
            this.panelPack.TabIndex = 2;
            // 
            // lblSecondaryProgress
            // 
            this.lblSecondaryProgress._AutoAdjustFontSize = false;
            this.lblSecondaryProgress._LineSkip_em = 0.1F;
            this.lblSecondaryProgress.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondaryProgress.Location = new System.Drawing.Point(210, 247);
            this.lblSecondaryProgress.Name = "lblSecondaryProgress";
            this.lblSecondaryProgress.Size = new System.Drawing.Size(225, 25);
            this.lblSecondaryProgress.TabIndex = 4;
            this.lblSecondaryProgress.TabStop = false;
            this.lblSecondaryProgress.Text = "lblSecondaryProgress";
            this.lblSecondaryProgress.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblSecondaryProgress.Visible = false;
            // 
            // panelProgressBar
            // 
            this.panelProgressBar._BackgroundMode = BackgroundMode.Transparent;
            this.panelProgressBar.Location = new System.Drawing.Point(210, 216);
            this.panelProgressBar.Name = "panelProgressBar";
            this.panelProgressBar.Size = new System.Drawing.Size(125, 25);
            this.panelProgressBar.TabIndex = 3;
            // 
            // lblProgressInfo
            // 
            this.lblProgressInfo._AutoAdjustFontSize = false;
            this.lblProgressInfo._LineSkip_em = 0.1F;
            this.lblProgressInfo.AutoSize = true;
            this.lblProgressInfo.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressInfo.Location = new System.Drawing.Point(210, 160);
            this.lblProgressInfo.Name = "lblProgressInfo";
            this.lblProgressInfo.Size = new System.Drawing.Size(143, 19);
            this.lblProgressInfo.TabIndex = 2;
            this.lblProgressInfo.TabStop = false;
            this.lblProgressInfo.Text = "lblProgressInfo";
            this.lblProgressInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPack
            // 
            this.btnPack._Behavior = ButtonBehavior.Click;
            this.btnPack._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnPack._IsPressed = false;
            this.btnPack._ShowButton = ShowMode.Always;
            this.btnPack._UnpressedText = "`Pack";
            this.btnPack.AutoSize = true;
            this.btnPack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPack.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPack.Location = new System.Drawing.Point(208, 108);
            this.btnPack.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnPack.MinimumSize = new System.Drawing.Size(100, 30);
            this.btnPack.Name = "btnPack";
            this.btnPack.Padding = new System.Windows.Forms.Padding(14);
            this.btnPack.Size = new System.Drawing.Size(100, 43);
            this.btnPack.TabIndex = 1;
            this.btnPack.Click += new System.EventHandler(this.Event_btnPack_Click);
            // 
            // lblPanelPack
            // 
            this.lblPanelPack._AutoAdjustFontSize = false;
            this.lblPanelPack._LineSkip_em = 0.1F;
            this.lblPanelPack.AutoSize = true;
            this.lblPanelPack.Location = new System.Drawing.Point(0, 0);
            this.lblPanelPack.Name = "lblPanelPack";
            this.lblPanelPack.Size = new System.Drawing.Size(52, 11);
            this.lblPanelPack.TabIndex = 0;
            this.lblPanelPack.TabStop = false;
            this.lblPanelPack.Text = "panelPack";
            this.lblPanelPack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelExport
            // 
            this.panelExport._BackgroundMode = BackgroundMode.Transparent;
            this.panelExport.Controls.Add(this.lblPanelExport);
            this.panelExport.Controls.Add(this.tlPanelExport);
            this.panelExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExport.Location = new System.Drawing.Point(10, 10);
            this.panelExport.Name = "panelExport";
            this.panelExport.Size = new System.Drawing.Size(573, 369);
            this.panelExport.TabIndex = 3;
            // 
            // lblPanelExport
            // 
            this.lblPanelExport._AutoAdjustFontSize = false;
            this.lblPanelExport._LineSkip_em = 0.1F;
            this.lblPanelExport.AutoSize = true;
            this.lblPanelExport.Location = new System.Drawing.Point(0, 0);
            this.lblPanelExport.Name = "lblPanelExport";
            this.lblPanelExport.Size = new System.Drawing.Size(60, 11);
            this.lblPanelExport.TabIndex = 0;
            this.lblPanelExport.TabStop = false;
            this.lblPanelExport.Text = "panelExport";
            this.lblPanelExport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlPanelExport
            // 
            this.tlPanelExport._BackgroundMode = BackgroundMode.Transparent;
            this.tlPanelExport._BorderColor = System.Drawing.Color.Empty;
            this.tlPanelExport.AutoSize = true;
            this.tlPanelExport.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlPanelExport.ColumnCount = 2;
            this.tlPanelExport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlPanelExport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlPanelExport.Controls.Add(this.lblPackageStoredIn, 0, 0);
            this.tlPanelExport.Controls.Add(this.lblStatusFinal, 0, 7);
            this.tlPanelExport.Controls.Add(this.ucFolderSelector, 0, 6);
            this.tlPanelExport.Controls.Add(this.lblZipFile, 0, 1);
            this.tlPanelExport.Controls.Add(this.lblCopyTo, 0, 3);
            this.tlPanelExport.Controls.Add(this.lblDirectory, 0, 4);
            this.tlPanelExport.Controls.Add(this.btnExport, 0, 5);
            this.tlPanelExport.Location = new System.Drawing.Point(10, 57);
            this.tlPanelExport.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tlPanelExport.Name = "tlPanelExport";
            this.tlPanelExport.RowCount = 8;
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelExport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlPanelExport.Size = new System.Drawing.Size(438, 228);
            this.tlPanelExport.TabIndex = 9;
            // 
            // lblPackageStoredIn
            // 
            this.lblPackageStoredIn._AutoAdjustFontSize = false;
            this.lblPackageStoredIn._LineSkip_em = 0.1F;
            this.lblPackageStoredIn.AutoSize = true;
            this.tlPanelExport.SetColumnSpan(this.lblPackageStoredIn, 2);
            this.lblPackageStoredIn.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPackageStoredIn.Location = new System.Drawing.Point(3, 3);
            this.lblPackageStoredIn.Name = "lblPackageStoredIn";
            this.lblPackageStoredIn.Size = new System.Drawing.Size(153, 14);
            this.lblPackageStoredIn.TabIndex = 4;
            this.lblPackageStoredIn.TabStop = false;
            this.lblPackageStoredIn.Text = "lblPackageStoredIn";
            this.lblPackageStoredIn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatusFinal
            // 
            this.lblStatusFinal._AutoAdjustFontSize = false;
            this.lblStatusFinal._LineSkip_em = 0.1F;
            this.lblStatusFinal.AutoSize = true;
            this.lblStatusFinal.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusFinal.ForeColor = System.Drawing.Color.Red;
            this.lblStatusFinal.Location = new System.Drawing.Point(3, 214);
            this.lblStatusFinal.Name = "lblStatusFinal";
            this.lblStatusFinal.Size = new System.Drawing.Size(106, 11);
            this.lblStatusFinal.TabIndex = 8;
            this.lblStatusFinal.TabStop = false;
            this.lblStatusFinal.Text = "lblStatusFinal";
            this.lblStatusFinal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStatusFinal.Visible = false;
            // 
            // ucFolderSelector
            // 
            this.ucFolderSelector._SensorIndex = -1;
            this.ucFolderSelector.BackColor = System.Drawing.Color.Transparent;
            this.ucFolderSelector.Location = new System.Drawing.Point(3, 156);
            this.ucFolderSelector.Name = "ucFolderSelector";
            this.ucFolderSelector.Size = new System.Drawing.Size(432, 52);
            this.ucFolderSelector.TabIndex = 1;
            // 
            // lblZipFile
            // 
            this.lblZipFile._AutoAdjustFontSize = false;
            this.lblZipFile._LineSkip_em = 0.1F;
            this.lblZipFile.AutoSize = true;
            this.tlPanelExport.SetColumnSpan(this.lblZipFile, 2);
            this.lblZipFile.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZipFile.Location = new System.Drawing.Point(3, 23);
            this.lblZipFile.Name = "lblZipFile";
            this.lblZipFile.Size = new System.Drawing.Size(72, 14);
            this.lblZipFile.TabIndex = 2;
            this.lblZipFile.TabStop = false;
            this.lblZipFile.Text = "lblZipFile";
            this.lblZipFile.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCopyTo
            // 
            this.lblCopyTo._AutoAdjustFontSize = false;
            this.lblCopyTo._LineSkip_em = 0.1F;
            this.lblCopyTo.AutoSize = true;
            this.tlPanelExport.SetColumnSpan(this.lblCopyTo, 2);
            this.lblCopyTo.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyTo.Location = new System.Drawing.Point(3, 63);
            this.lblCopyTo.Name = "lblCopyTo";
            this.lblCopyTo.Size = new System.Drawing.Size(80, 14);
            this.lblCopyTo.TabIndex = 5;
            this.lblCopyTo.TabStop = false;
            this.lblCopyTo.Text = "lblCopyTo";
            this.lblCopyTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDirectory
            // 
            this.lblDirectory._AutoAdjustFontSize = false;
            this.lblDirectory._LineSkip_em = 0.1F;
            this.lblDirectory.AutoSize = true;
            this.tlPanelExport.SetColumnSpan(this.lblDirectory, 2);
            this.lblDirectory.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirectory.Location = new System.Drawing.Point(3, 83);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(90, 14);
            this.lblDirectory.TabIndex = 7;
            this.lblDirectory.TabStop = false;
            this.lblDirectory.Text = "lblDirectory";
            this.lblDirectory.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnExport
            // 
            this.btnExport._Behavior = ButtonBehavior.Click;
            this.btnExport._CreateSuspended = Misc.GUI.SuspendedCreationMode.AutoResume;
            this.btnExport._IsPressed = false;
            this.btnExport._ShowButton = ShowMode.Always;
            this.btnExport._UnpressedText = "btnExport";
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.AutoSize = true;
            this.btnExport.Font = new System.Drawing.Font("Arial Unicode MS", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(284, 103);
            this.btnExport.MaximumSize = new System.Drawing.Size(0, 47);
            this.btnExport.MinimumSize = new System.Drawing.Size(120, 36);
            this.btnExport.Name = "btnExport";
            this.btnExport.Padding = new System.Windows.Forms.Padding(14);
            this.btnExport.Size = new System.Drawing.Size(151, 47);
            this.btnExport.TabIndex = 3;
            this.btnExport.Click += new System.EventHandler(this.Event_btnCopy_Click);
            // 
            // ucSupportWizardPanels
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucTMP_SupportWizard);
            this.Name = "ucSupportWizardPanels";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(597, 393);
            this.ucTMP_SupportWizard.ResumeLayout(false);
            this.panelContactInfo.ResumeLayout(false);
            this.panelContactInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblContactInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelContactInfo)).EndInit();
            this.panelUserEntersInfo.ResumeLayout(false);
            this.panelUserEntersInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelUserEntersInfo)).EndInit();
            this.panelConfigure.ResumeLayout(false);
            this.panelConfigure.PerformLayout();
            this.tlPanelConfigure.ResumeLayout(false);
            this.tlPanelConfigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfigStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConfigFileSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelConfigure)).EndInit();
            this.panelPack.ResumeLayout(false);
            this.panelPack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSecondaryProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProgressInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelPack)).EndInit();
            this.panelExport.ResumeLayout(false);
            this.panelExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPanelExport)).EndInit();
            this.tlPanelExport.ResumeLayout(false);
            this.tlPanelExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPackageStoredIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusFinal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZipFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCopyTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirectory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
