/*
 * Builds a dialog that gathers OPC test settings, sends them to the remote side as a native
 * argument block, and remembers the choices between sessions. The constructor sets the label and
 * checkbox texts first, because LoadSettings uses those texts as keys for the saved values. Run
 * packs the checkbox and slider values into OPCTestArgs and passes its address and marshaled size
 * to RemoteCommands.OPCRunTests. The form's own Cancel button makes the same call with StopTests
 * set. In the control strip, OK saves the values and closes with DialogResult.OK, while Cancel
 * closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Selmerix;
using Selmerix.Localization;
using Misc;
using Misc.File;
using Misc.GUI;
using Misc.Exceptions;
using Proj = GUIElementsLib.ProjectFileLocations;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
    public partial class FormOPCTests : PShadowForm
    {
        /// <summary>
        /// Argument block passed by address to the remote test call. Field order and the
        /// single-byte marshaling of the bools define what the receiving side reads, so reordering
        /// or retyping fields changes the data it sees.
        /// </summary>
        struct OPCTestArgs 
        {
            [MarshalAs(UnmanagedType.U1)]
            public bool StopTests;

            [MarshalAs(UnmanagedType.U1)]
            public bool EnableQDA;

            [MarshalAs(UnmanagedType.U1)]
            public bool AllowPreEmptTestInProgress;
            
            public Int32 NumberOfThreads;
            public Int32 StepPerProfileRun;
            public Int32 NumberOfProfileRuns;
        }

        readonly StrDict m_text = new StrDict();

        string sSettingsFile = System.IO.Path.Combine(Proj.BuildLastSettingPath(), "OPCTests.last-setting");

        public FormOPCTests()
        {
            InitializeComponent();
            // LoadSettings must run after SetText because it looks values up by the texts set
            // there. Rewording any of those strings in ReSetText means previously saved values no
            // longer match their keys.
            SetText();
            LoadSettings();
            new MoveHandle(lblTitle, Color.Red);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        void DoLayout()
        {
            int width = Width, height = Height;
            LayoutHelper.PlaceOnScreen(this, width, height);
            lblTitle.PerformLayoutAsTitleLabel();
        }

        void SetText()
        {
            m_text.Clear();
            ReSetText();
        }

        void ReSetText()
        {
            lblProfileRuns.Text = "Number of Profile Runs (set to zero for continous repeat)";
            lblStepsPerProfileRun.Text = "Steps per Profile Run";
            lblThreadCount.Text = "Number of Threads";
            lblTitle.Text = "OPC Tests";
            btnRun.Text = "Run";
            chkUseQueuedRequests.Text = "Use Queued Requests";
            chkPreEmptTestInProgress.Text = "Allow pre-empt test in progress.";
        }

        void LoadSettings()
        {
            // Values left here after the read overwrite the designer's initial slider values. For
            // example, the designer's 100 threads becomes 1 when the default is kept.
            Dictionary<string, object> defaults = new Dictionary<string, object>();
            defaults.Add(chkUseQueuedRequests.Text, true);
            defaults.Add(chkPreEmptTestInProgress.Text, true);
            defaults.Add(lblThreadCount.Text, 1);
            defaults.Add(lblStepsPerProfileRun.Text, 10000);

            defaults.Add(lblProfileRuns.Text, 2);

            Misc.File.Settings.ReadValuesOrDefault(sSettingsFile, defaults);

            chkUseQueuedRequests.Checked = (bool)defaults[chkUseQueuedRequests.Text];
            chkPreEmptTestInProgress.Checked = (bool)defaults[chkPreEmptTestInProgress.Text];
            sliderStepsPerProfileRun.Value = (int)defaults[lblStepsPerProfileRun.Text];
            sliderThreadCount.Value = (int)defaults[lblThreadCount.Text];
            sliderProfileRuns.Value = (int)defaults[lblProfileRuns.Text];
        }

        void SaveSettings()
        {
            // Keys mirror LoadSettings. Slider values are decimals and are stored as int so that
            // the (int) unboxing casts in LoadSettings succeed on reload.
            Dictionary<string, object> defaults = new Dictionary<string, object>();
            defaults.Add(chkUseQueuedRequests.Text, chkUseQueuedRequests.Checked);
            defaults.Add(chkPreEmptTestInProgress.Text, chkPreEmptTestInProgress.Checked);
            defaults.Add(lblThreadCount.Text, (int)sliderThreadCount.Value);
            defaults.Add(lblStepsPerProfileRun.Text, (int)sliderStepsPerProfileRun.Value);
            defaults.Add(lblProfileRuns.Text, (int)sliderProfileRuns.Value);
            

            Misc.File.Settings.WriteValues(sSettingsFile, defaults);
        }

        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        private void Event_btnRun_Click(object sender, EventArgs e)
        {
            try
            {
                OPCTestArgs args = new OPCTestArgs();

                args.AllowPreEmptTestInProgress = chkPreEmptTestInProgress.Checked;
                args.EnableQDA = chkUseQueuedRequests.Checked;
                // The slider allows 0 to 10, and the label text says 0 means continuous repeat.
                args.NumberOfProfileRuns = (int)sliderProfileRuns.Value;
                args.NumberOfThreads = (int)sliderThreadCount.Value;
                args.StepPerProfileRun = (int) sliderStepsPerProfileRun.Value;
                args.StopTests = false;

                // &args takes the address of a stack local, so no pinning is needed. The pointer
                // is valid only until this method returns, so OPCRunTests must finish reading it
                // during the call.
                unsafe
                {
                    IntPtr pArgs = new IntPtr(&args);
                    Int32 nSize = Marshal.SizeOf(args);
                    RemoteClassLib.RemoteCommands.Instance().OPCRunTests(pArgs, nSize);
                }
            }
            catch (Exception ex)
            {
                // Handle decides whether the exception propagates. When it returns true, the bare
                // throw rethrows the exception with its original stack.
                if (DefaultExceptionHandler.Handle((ex)))
                    throw;
            }
        }

        private void Event_btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The default-initialized struct leaves the three counts at zero and EnableQDA
                // false. Only StopTests and AllowPreEmptTestInProgress are set for this call.
                OPCTestArgs args = new OPCTestArgs();

                args.AllowPreEmptTestInProgress = true;
                args.StopTests = true;

                unsafe
                {
                    IntPtr pArgs = new IntPtr(&args);
                    Int32 nSize = Marshal.SizeOf(args);
                    RemoteClassLib.RemoteCommands.Instance().OPCRunTests(pArgs, nSize);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle((ex)))
                    throw;
            }
        }

        /// <summary>
        /// Closing through Cancel skips SaveSettings, so slider and checkbox changes made since
        /// opening are not persisted.
        /// </summary>
        protected virtual void OnCancel()
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected virtual void OnOK()
        {
            // Settings are written before Close so the file reflects the values the user accepted.
            SaveSettings();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            try
            {
                switch (e.ButtonClicked)
                {
                    case ControlButton.Cancel: OnCancel(); break;
                    case ControlButton.OK: OnOK(); break;
                    // Any other button throws IllegalDefaultCase, which the catch below hands to
                    // the default exception handler like any other failure.
                    default: throw new IllegalDefaultCase(e.ButtonClicked);
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle((ex)))
                    throw;
            }
        }
    }
}
