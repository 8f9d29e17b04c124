/*
 * Edits one sensor's settings in place through three steps: a name typed on an on-screen keyboard,
 * a SIM device picked from up to eight tiles, and a finish page. The constructor binds the live
 * sensor configuration chosen by lane, inspection module and sensor index, snapshots its name,
 * type and address, registers the three panels as steps and opens the name step. Every move
 * between steps calls CloseStep on the current step and then OpenStep on the target, and each
 * close writes its edits into the live configuration and raises UpdateTree. OK moves the device
 * between the unassigned pool and this sensor when the address changed, while Cancel copies the
 * snapshot back.
 */
namespace DiscoveryLib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Selmerix.Localization;

    using GUIElementsLib;
    using PopupDialogLib;

    /// <summary>
    /// A three-step wizard (sensor name, device, finish) that edits the live sensor configuration
    /// in place and keeps a snapshot for cancel.
    /// </summary>
    public class FormSimWizard : ResizableWizardBase
    {
        // define resource strings
        readonly StrDict m_text = new StrDict();

        /// <summary>
        /// The step numbers must match the order of the AddStep calls in the constructor.
        /// ControllerNameStep is left at its default of 0 as the first step.
        /// </summary>
        int SelectControllerDeviceStep = 1;
        /// <summary>
        /// Also stored as m_LastStepNumber, so OnNext stops advancing once this step is current.
        /// </summary>
        int FinishStep = 2;
        /// <summary>
        /// Stays null unless a designer container is assigned; Dispose checks for that before
        /// disposing it.
        /// </summary>
        private IContainer components = null;
        private PTransPanel panelSelectControllerDevice;
        private PTransHelpBox pTransHelpBoxSelectControllerDevice1;
        /// <summary>
        /// The eight device tiles are stacked 88 pixels apart on the device panel, and
        /// InitSelectControllerDeviceStep gathers them in order 1 to 8 into
        /// m_pTransDeviceSimDevice.
        /// </summary>
        private PTransDevice pTransDeviceSimDevice8;
        private PTransDevice pTransDeviceSimDevice7;
        private PTransDevice pTransDeviceSimDevice6;
        private PTransDevice pTransDeviceSimDevice5;
        private PTransDevice pTransDeviceSimDevice4;
        private PTransDevice pTransDeviceSimDevice3;
        private PTransDevice pTransDeviceSimDevice2;
        private PTransDevice pTransDeviceSimDevice1;
        private PTransPanel panelFinish;
        private PTransLabel pTransLabelFinished;
        private PTransHelpBox helpBoxFinish1;
        private PTransPanel panelControllerName;
        /// <summary>
        /// Types into textBoxControllerName through TargetControl, and DoLayout may move it or trim
        /// its padding once the form has loaded.
        /// </summary>
        private KeyboardControlV2 keyboardControl2;
        private PTransHelpBox helpBoxControllerName1;
        private TextBox textBoxControllerName;

        /// <summary>
        /// Raised with empty arguments after the name step closes and after the device step closes,
        /// whether or not anything changed.
        /// </summary>
        public event EventHandler UpdateTree;


        /// <summary>
        /// Slot 0 holds tile 1 and slot 7 holds tile 8; its fixed length of 8 caps how many
        /// candidate devices can be shown at once.
        /// </summary>
        PTransDevice[] m_pTransDeviceSimDevice;
        /// <summary>
        /// Holds, for each tile position, the index of its device in DiscoveredDevices.
        /// </summary>
        int[] m_ControllerDeviceIndex;
        /// <summary>
        /// The number of tiles filled by the last open of the device step; tiles from this position
        /// up are hidden.
        /// </summary>
        int m_ControllerDeviceCount;
        /// <summary>
        /// Never assigned, so it keeps its default of 0; OnBack's test against 0 relies on the
        /// first step having this number.
        /// </summary>
        int ControllerNameStep;
        /// <summary>
        /// These three indices pick the live configuration in the constructor and let the device
        /// scan skip this sensor's own slot.
        /// </summary>
        int m_LaneNumber;
        int m_InspectNumber;
        int m_SensorNumber;
        /// <summary>
        /// Read by OnCancel to decide whether to ask before discarding; the constructor sets it to
        /// false once setup is done.
        /// </summary>
        bool m_ConfigurationIsModified;
        /// <summary>
        /// Shared with the rest of the discovery configuration, so changes here show wherever that
        /// sensor is read.
        /// </summary>
        SensorDiscoveryConfiguration m_ControllerConfig;
        /// <summary>
        /// Holds only the name, sensor type and MAC address, which are the fields
        /// RestoreControllerConfiguration puts back.
        /// </summary>
        SensorDiscoveryConfiguration m_SaveConfig;
        /// <summary>
        /// Compared with CurrentStep in OnNext so that Next never moves past the finish step.
        /// </summary>
        int m_LastStepNumber;


        protected override void Dispose(bool disposing)
        {
            // components is created only when designer components are added, so the null check
            // keeps this from failing on a form without them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three step panels are each 1043 by 700 and stacked on the form; most text set here
        /// is replaced at runtime by ReSetText or by the device step's open. The SetChildIndex
        /// calls bring the panels and then the base OK and Cancel buttons to the front in turn, so
        /// the Cancel button ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSimWizard));
            this.panelSelectControllerDevice = new PTransPanel();
            this.pTransHelpBoxSelectControllerDevice1 = new PTransHelpBox();
            this.pTransDeviceSimDevice8 = new PTransDevice();
            this.pTransDeviceSimDevice7 = new PTransDevice();
            this.pTransDeviceSimDevice6 = new PTransDevice();
            this.pTransDeviceSimDevice5 = new PTransDevice();
            this.pTransDeviceSimDevice4 = new PTransDevice();
            this.pTransDeviceSimDevice3 = new PTransDevice();
            this.pTransDeviceSimDevice2 = new PTransDevice();
            this.pTransDeviceSimDevice1 = new PTransDevice();
            this.panelFinish = new PTransPanel();
            this.pTransLabelFinished = new PTransLabel();
            this.helpBoxFinish1 = new PTransHelpBox();
            this.panelControllerName = new PTransPanel();
            this.keyboardControl2 = new KeyboardControlV2();
            this.helpBoxControllerName1 = new PTransHelpBox();
            this.textBoxControllerName = new TextBox();
            this.panelSelectControllerDevice.SuspendLayout();
            this.panelFinish.SuspendLayout();
            this.panelControllerName.SuspendLayout();
            this.SuspendLayout();
            //
            // panelSelectControllerDevice
            //
            this.panelSelectControllerDevice.BackColor = Color.White;
            this.panelSelectControllerDevice.Controls.Add(this.pTransHelpBoxSelectControllerDevice1);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice8);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice7);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice6);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice5);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice4);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice3);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice2);
            this.panelSelectControllerDevice.Controls.Add(this.pTransDeviceSimDevice1);
            this.panelSelectControllerDevice.Location = new Point(229, 173);
            this.panelSelectControllerDevice.Name = "panelSelectBrinoRelControllerDevice";
            this.panelSelectControllerDevice.Size = new Size(1043, 700);
            this.panelSelectControllerDevice.TabIndex = 6;
            //
            // pTransHelpBoxSelectControllerDevice1
            //
            this.pTransHelpBoxSelectControllerDevice1.BackColor = Color.White;
            this.pTransHelpBoxSelectControllerDevice1.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.pTransHelpBoxSelectControllerDevice1.Location = new Point(16, 9);
            this.pTransHelpBoxSelectControllerDevice1.Name = "pTransHelpBoxSelectBrinoRelControllerDevice1";
            this.pTransHelpBoxSelectControllerDevice1.Size = new Size(378, 88);
            this.pTransHelpBoxSelectControllerDevice1.TabIndex = 59;
            this.pTransHelpBoxSelectControllerDevice1.Text = "`Click on the device at the right that corresponds to this Mass Controller.";
            this.pTransHelpBoxSelectControllerDevice1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // pTransDeviceSimDevice8
            //
            this.pTransDeviceSimDevice8.Address = "";
            this.pTransDeviceSimDevice8.DeviceName = null;
            this.pTransDeviceSimDevice8.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice8.IsPressed = false;
            this.pTransDeviceSimDevice8.Location = new Point(567, 623);
            this.pTransDeviceSimDevice8.Name = "pTransDeviceSimDevice8";
            this.pTransDeviceSimDevice8.Size = new Size(250, 70);
            this.pTransDeviceSimDevice8.TabIndex = 58;
            this.pTransDeviceSimDevice8.DoubleClick += new EventHandler(this.pTransDeviceSimDevice8_DoubleClick);
            this.pTransDeviceSimDevice8.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice8_ButtonPressed);
            //
            // pTransDeviceSimDevice7
            //
            this.pTransDeviceSimDevice7.Address = "";
            this.pTransDeviceSimDevice7.DeviceName = null;
            this.pTransDeviceSimDevice7.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice7.IsPressed = false;
            this.pTransDeviceSimDevice7.Location = new Point(567, 535);
            this.pTransDeviceSimDevice7.Name = "pTransDeviceSimDevice7";
            this.pTransDeviceSimDevice7.Size = new Size(250, 70);
            this.pTransDeviceSimDevice7.TabIndex = 57;
            this.pTransDeviceSimDevice7.DoubleClick += new EventHandler(this.pTransDeviceSimDevice7_DoubleClick);
            this.pTransDeviceSimDevice7.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice7_ButtonPressed);
            //
            // pTransDeviceSimDevice6
            //
            this.pTransDeviceSimDevice6.Address = "";
            this.pTransDeviceSimDevice6.DeviceName = null;
            this.pTransDeviceSimDevice6.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice6.IsPressed = false;
            this.pTransDeviceSimDevice6.Location = new Point(567, 447);
            this.pTransDeviceSimDevice6.Name = "pTransDeviceSimDevice6";
            this.pTransDeviceSimDevice6.Size = new Size(250, 70);
            this.pTransDeviceSimDevice6.TabIndex = 56;
            this.pTransDeviceSimDevice6.DoubleClick += new EventHandler(this.pTransDeviceSimDevice6_DoubleClick);
            this.pTransDeviceSimDevice6.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice6_ButtonPressed);
            //
            // pTransDeviceSimDevice5
            //
            this.pTransDeviceSimDevice5.Address = "";
            this.pTransDeviceSimDevice5.DeviceName = null;
            this.pTransDeviceSimDevice5.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice5.IsPressed = false;
            this.pTransDeviceSimDevice5.Location = new Point(567, 359);
            this.pTransDeviceSimDevice5.Name = "pTransDeviceSimDevice5";
            this.pTransDeviceSimDevice5.Size = new Size(250, 70);
            this.pTransDeviceSimDevice5.TabIndex = 55;
            this.pTransDeviceSimDevice5.DoubleClick += new EventHandler(this.pTransDeviceSimDevice5_DoubleClick);
            this.pTransDeviceSimDevice5.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice5_ButtonPressed);
            //
            // pTransDeviceSimDevice4
            //
            this.pTransDeviceSimDevice4.Address = "";
            this.pTransDeviceSimDevice4.DeviceName = null;
            this.pTransDeviceSimDevice4.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice4.IsPressed = false;
            this.pTransDeviceSimDevice4.Location = new Point(567, 271);
            this.pTransDeviceSimDevice4.Name = "pTransDeviceSimDevice4";
            this.pTransDeviceSimDevice4.Size = new Size(250, 70);
            this.pTransDeviceSimDevice4.TabIndex = 54;
            this.pTransDeviceSimDevice4.DoubleClick += new EventHandler(this.pTransDeviceSimDevice4_DoubleClick);
            this.pTransDeviceSimDevice4.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice4_ButtonPressed);
            //
            // pTransDeviceSimDevice3
            //
            this.pTransDeviceSimDevice3.Address = "";
            this.pTransDeviceSimDevice3.DeviceName = null;
            this.pTransDeviceSimDevice3.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice3.IsPressed = false;
            this.pTransDeviceSimDevice3.Location = new Point(567, 183);
            this.pTransDeviceSimDevice3.Name = "pTransDeviceSimDevice3";
            this.pTransDeviceSimDevice3.Size = new Size(250, 70);
            this.pTransDeviceSimDevice3.TabIndex = 53;
            this.pTransDeviceSimDevice3.DoubleClick += new EventHandler(this.pTransDeviceSimDevice3_DoubleClick);
            this.pTransDeviceSimDevice3.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice3_ButtonPressed);
            //
            // pTransDeviceSimDevice2
            //
            this.pTransDeviceSimDevice2.Address = "";
            this.pTransDeviceSimDevice2.DeviceName = null;
            this.pTransDeviceSimDevice2.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice2.IsPressed = false;
            this.pTransDeviceSimDevice2.Location = new Point(567, 95);
            this.pTransDeviceSimDevice2.Name = "pTransDeviceSimDevice2";
            this.pTransDeviceSimDevice2.Size = new Size(250, 70);
            this.pTransDeviceSimDevice2.TabIndex = 52;
            this.pTransDeviceSimDevice2.DoubleClick += new EventHandler(this.pTransDeviceSimDevice2_DoubleClick);
            this.pTransDeviceSimDevice2.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice2_ButtonPressed);
            //
            // pTransDeviceSimDevice1
            //
            this.pTransDeviceSimDevice1.Address = "";
            this.pTransDeviceSimDevice1.DeviceName = null;
            this.pTransDeviceSimDevice1.DeviceType = PTransDevice.DeviceTypes.SIM;
            this.pTransDeviceSimDevice1.IsPressed = false;
            this.pTransDeviceSimDevice1.Location = new Point(567, 7);
            this.pTransDeviceSimDevice1.Name = "pTransDeviceSimDevice1";
            this.pTransDeviceSimDevice1.Size = new Size(250, 70);
            this.pTransDeviceSimDevice1.TabIndex = 51;
            this.pTransDeviceSimDevice1.DoubleClick += new EventHandler(this.pTransDeviceSimDevice1_DoubleClick);
            this.pTransDeviceSimDevice1.ButtonPressed += new EventHandler(this.pTransDeviceSimDevice1_ButtonPressed);
            //
            // panelFinish
            //
            this.panelFinish.BackColor = Color.White;
            this.panelFinish.Controls.Add(this.pTransLabelFinished);
            this.panelFinish.Controls.Add(this.helpBoxFinish1);
            this.panelFinish.Location = new Point(237, 181);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new Size(1043, 700);
            this.panelFinish.TabIndex = 7;
            //
            // pTransLabelFinished
            //
            this.pTransLabelFinished.AutoSize = true;
            this.pTransLabelFinished.Font = new Font("Arial Unicode MS", 36F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.pTransLabelFinished.Location = new Point(411, 314);
            this.pTransLabelFinished.Name = "pTransLabelFinished";
            this.pTransLabelFinished.Size = new Size(220, 56);
            this.pTransLabelFinished.TabIndex = 31;
            this.pTransLabelFinished.Text = "`Finished";
            //
            // helpBoxFinish1
            //
            this.helpBoxFinish1.BackColor = Color.White;
            this.helpBoxFinish1.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.helpBoxFinish1.Location = new Point(11, 21);
            this.helpBoxFinish1.Name = "helpBoxFinish1";
            this.helpBoxFinish1.Size = new Size(364, 94);
            this.helpBoxFinish1.TabIndex = 30;
            this.helpBoxFinish1.Text = "`Finish.";
            this.helpBoxFinish1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // panelControllerName
            //
            this.panelControllerName.BackColor = Color.White;
            this.panelControllerName.Controls.Add(this.keyboardControl2);
            this.panelControllerName.Controls.Add(this.helpBoxControllerName1);
            this.panelControllerName.Controls.Add(this.textBoxControllerName);
            this.panelControllerName.Location = new Point(261, 205);
            this.panelControllerName.Name = "panelBrinoRelControllerName";
            this.panelControllerName.Size = new Size(1043, 700);
            this.panelControllerName.TabIndex = 60;
            //
            // keyboardControl2
            //
            this.keyboardControl2._BackColor = PTransGroupBox.BackColors.White;
            this.keyboardControl2.Location = new Point(42, 174);
            this.keyboardControl2.Name = "keyboardControl2";
            this.keyboardControl2.Size = new Size(958, 411);
            this.keyboardControl2.TabIndex = 45;
            //
            // helpBoxControllerName1
            //
            this.helpBoxControllerName1.BackColor = Color.White;
            this.helpBoxControllerName1.Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.helpBoxControllerName1.Location = new Point(6, 14);
            this.helpBoxControllerName1.Name = "helpBoxBrinoRelControllerName1";
            this.helpBoxControllerName1.Size = new Size(369, 63);
            this.helpBoxControllerName1.TabIndex = 30;
            this.helpBoxControllerName1.Text = "`Enter or edit the camera name.";
            this.helpBoxControllerName1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // textBoxControllerName
            //
            this.textBoxControllerName.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.textBoxControllerName.Location = new Point(157, 110);
            this.textBoxControllerName.Name = "textBoxBrinoRelControllerName";
            this.textBoxControllerName.Size = new Size(728, 32);
            this.textBoxControllerName.TabIndex = 0;
            //
            // FormSimWizard
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1843, 1047);
            this.Controls.Add(this.panelSelectControllerDevice);
            this.Controls.Add(this.panelControllerName);
            this.Controls.Add(this.panelFinish);
            this.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold);
            this.Location = new Point(0, 0);
            this.Name = "FormSimWizard";
            this.Text = "`FormSimWizard";
            this.Controls.SetChildIndex(this.panelFinish, 0);
            this.Controls.SetChildIndex(this.panelControllerName, 0);
            this.Controls.SetChildIndex(this.panelSelectControllerDevice, 0);
            this.Controls.SetChildIndex(this.transButtonOK, 0);
            this.Controls.SetChildIndex(this.transButtonCancel, 0);
            this.panelSelectControllerDevice.ResumeLayout(false);
            this.panelFinish.ResumeLayout(false);
            this.panelFinish.PerformLayout();
            this.panelControllerName.ResumeLayout(false);
            this.panelControllerName.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// The steps are set up in a fixed order: controls first, then text that needs the sensor
        /// name, then the step controls, then the snapshot, and only then the step list and the
        /// first open.
        /// </summary>
        public FormSimWizard(int Lane, int Inspect, int Sensor)
            : base(DisplayMode.Resizable_Is_Modeless)
        {
            m_LaneNumber = Lane;
            m_InspectNumber = Inspect;
            m_SensorNumber = Sensor;
            // This is the live configuration object, not a copy, so every step edit takes effect
            // immediately.
            m_ControllerConfig = DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[Inspect].SensorConfiguration[Sensor];

            InitializeComponent();
            // No key is disabled and the return character is hidden, which keeps a line break out
            // of the single-line name; the left edge is moved to 10 from the designer's 42.
            this.keyboardControl2._DisabledCharacters = "";
            this.keyboardControl2._HiddenCharacters = "\r";
            this.keyboardControl2.Location = new System.Drawing.Point(10, 174);
            // Must follow the assignment of m_ControllerConfig, since the title built here
            // includes the sensor name.
            SetText();

            // These run before any step opens, so the keyboard target and the tile array are ready
            // when OpenControllerNameStep and later OpenSelectIControllerDeviceStep run.
            InitControllerNameStep();
            InitSelectControllerDeviceStep();
            InitFinishStep();

            // The snapshot is taken before any step opens, so it holds the settings as they were
            // when the wizard started.
            m_SaveConfig = new SensorDiscoveryConfiguration();
            // Copies the current name, type and address into the fresh snapshot object.
            SaveControllerConfiguration();

            SetFunctionalArea(GetText("@Discovery"));

            // This order defines step numbers 0, 1 and 2.
            AddStep(panelControllerName, GetText("@Sensor Name"));
            AddStep(panelSelectControllerDevice, GetText("@Sensor"));
            AddStep(panelFinish, GetText("@Finished"));
            // Ties the Next limit to the last step added above.
            m_LastStepNumber = FinishStep;

            m_ConfigurationIsModified = false;

            // Opened directly rather than through OnStepSelected, because no step is open yet that
            // would need closing.
            OpenControllerNameStep();
            CurrentStep = ControllerNameStep;
        }


        /// <summary>
        /// Layout waits for the load, after the base class has run, so the keyboard's parent has
        /// its final width when DoLayout reads it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        /// <summary>
        /// Moves the on-screen keyboard so it fits its panel, but only when its needed width runs
        /// past the panel's right edge from where it sits now.
        /// </summary>
        void DoLayout()
        {
            int L;
            int W;
            int Width;

            KeyboardControlV2 I = keyboardControl2;

            // _NeedsSize.Width is the width the keyboard asks for, which can differ from its
            // current Width.
            Width = I._NeedsSize.Width;
            W = I.Parent.Width;

            // Nothing moves when the keyboard already fits from its current left edge.
            if (I.Left + Width > I.Parent.Width)
            {
                // Positive W means the keyboard is wider than the whole panel, not just pushed
                // past its edge.
                W = Width - I.Parent.Width;
                if (W > 0)
                {
                    int P;
                    // Each side gives up half of the overflow, and padding never goes below zero.
                    // For example, padding 20 + 20 with an overflow of 10 gives 15 on each side.
                    P = (I.Padding.Left + I.Padding.Right - W) / 2;
                    if (P < 0)
                        P = 0;
                    I.Padding = new Padding(P, I.Padding.Top, P, I.Padding.Bottom);

                    // The overflow is measured again after the padding change. If it is still zero
                    // or more, the keyboard is pinned to the left edge.
                    W = I._NeedsSize.Width - I.Parent.Width;
                    if (W >= 0)
                    {
                        L = 0;
                    }
                    else
                    {
                        // W is negative here, so this centers the keyboard. For example, a need of
                        // 1033 in a 1043 panel gives W = -10 and Left = 5.
                        L = -(W / 2);
                    }
                }
                else
                {
                    // The keyboard fits but its Left pushed it over the edge, so it is centered
                    // instead. For example, needed 1000 in a 1043 panel gives W = -43 and Left =
                    // 21.
                    L = -(W / 2);
                }
                // Left is only ever changed inside the overflow branch.
                I.Left = L;
            }
            return;
        }


        /// <summary>
        /// Each key maps to a default string, and GetText later looks text up by key; the keys must
        /// match the ones used in ReSetText and the step code.
        /// </summary>
        void SetText()
        {
            // Build up text array for form-specific text
            m_text.Clear();
            m_text.Add("@Select the device to use as this sensor.", Str.Select_the_device_to_use_as_this_sensor_.Dflt);
            m_text.Add("@Discovery", Str.Discovery.Dflt);
            m_text.Add("@Finished", Str.Finished.Dflt);
            m_text.Add("@Sensor Configuration", "`Sensor Configuration");
            m_text.Add("@Sensor", Term.Sensor.Dflt);
            m_text.Add("@Sensor Name", Str.Sensor_Name.Dflt);
            m_text.Add("@SIM Module Wizard", "`SIM Module Wizard");
            m_text.Add("@Rename the sensor.", Str.Rename_the_sensor_.Dflt);

            // Applies the freshly built table to the title and labels.
            ReSetText();
        }

        void ReSetText()
        {
            // The title shows the sensor name in parentheses, so it is the same string
            // CloseControllerNameStep rebuilds after a rename.
            SetWizardName(GetText("@Sensor Configuration") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_ControllerConfig.Name));
            Text = GetText("@SIM Module Wizard");
            helpBoxControllerName1.Text = GetText("@Rename the sensor.");
            helpBoxFinish1.Text = GetText("@Finished");
            pTransLabelFinished.Text = GetText("@Finished");
        }

        /// <summary>
        /// Any args are passed on to the text table for formatting.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }



        /// <summary>
        /// Steps write into the live sensor configuration as they close and as tiles are pressed,
        /// so every cancel path restores the snapshot before the base class closes the wizard.
        /// </summary>
        protected override void OnCancel(object sender, EventArgs e)
        {
            // When the flag is set, the user is asked before anything is restored or closed.
            if (m_ConfigurationIsModified)
            {
                DialogResult A = PMessageBox.DiscardChanges();

                // Yes and OK both count as agreeing to discard. Any other answer leaves the wizard
                // open with its edits intact.
                if (A == DialogResult.Yes || A == DialogResult.OK)
                {
                    // need to restore controller configuration first
                    RestoreControllerConfiguration();

                    // Restoring runs before the base closes the wizard, so the live configuration
                    // already holds the old values when the wizard is gone.
                    base.OnCancel(sender, e);
                }
            }
            else
            {
                // With no flagged changes the snapshot is still copied back, so step edits made so
                // far are undone without asking.
                RestoreControllerConfiguration();
                base.OnCancel(sender, e);
            }
            return;
        }

        /// <summary>
        /// OK keeps the edits already written into the live configuration; only the unassigned pool
        /// needs updating here.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e)
        {
            // Closing the current step first commits the typed name or the device choice, so the
            // address compare below sees the final value.
            CloseStep(CurrentStep);
            // check for possible direct mac device address assignment

            if (!m_ControllerConfig.MACAddress.Compare(m_SaveConfig.MACAddress))
            {
                // The previously held device goes back to the unassigned pool and the newly chosen
                // one leaves it. This only happens when the address actually changed.
                DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.MACAddress);
                // The old address is returned to the pool before the new one is taken, so swapping
                // to a device keeps the pool consistent.
                DiscoveryConfiguration.RemoveUnassignedDevice(m_ControllerConfig.MACAddress);
            }
            // The base class closes the wizard after the pool has been updated.
            base.OnOK(sender, e);
            return;
        }

        protected override void OnNext()
        {
            // Next does nothing on the last step, and Back does nothing on step 0.
            if (CurrentStep != m_LastStepNumber)
            {
                // Closing before opening matters: the device step's help text reads the sensor
                // name, so it shows the name just committed by the name step.
                CloseStep(CurrentStep);
                OpenStep(CurrentStep + 1);
                CurrentStep++;
            }
            return;
        }

        protected override void OnBack()
        {
            if (CurrentStep != 0)
            {
                CloseStep(CurrentStep);
                OpenStep(CurrentStep - 1);
                CurrentStep--;
            }
            return;
        }

        /// <summary>
        /// Jumping to any step still closes the current one first, so its edits are committed.
        /// </summary>
        protected override void OnStepSelected(int iStep)
        {
            // Selecting the current step closes and reopens it, which for the device step rebuilds
            // the tile list from the committed address.
            CloseStep(CurrentStep);
            OpenStep(iStep);
            CurrentStep = iStep;
            return;
        }

        /// <summary>
        /// Step numbers that match no step are ignored.
        /// </summary>
        void OpenStep(int StepNumber)
        {
            // Plain ifs are used because the step numbers are fields, not constants, so they
            // cannot be switch cases.
            if (StepNumber == ControllerNameStep)
            {
                OpenControllerNameStep();
                return;
            }
            else if (StepNumber == SelectControllerDeviceStep)
            {
                OpenSelectIControllerDeviceStep();
                return;
            }
            else if (StepNumber == FinishStep)
            {
                OpenFinishStep();
                return;
            }
            return;
        }

        /// <summary>
        /// Uses the same step numbers as OpenStep, so each open has a matching close.
        /// </summary>
        void CloseStep(int StepNumber)
        {
            if (StepNumber == ControllerNameStep)
            {
                CloseControllerNameStep();
                return;
            }
            else if (StepNumber == SelectControllerDeviceStep)
            {
                CloseSelectControllerDeviceStep();
                return;
            }
            else if (StepNumber == FinishStep)
            {
                CloseFinishStep();
                return;
            }
            return;
        }


        /// <summary>
        /// The address is later changed in place through Copy and Clear, so it is copied into the
        /// snapshot's own address rather than shared.
        /// </summary>
        void SaveControllerConfiguration()
        {
            try
            {
                // Save factors for potential cancel
                m_SaveConfig.Name = m_ControllerConfig.Name;
                m_SaveConfig.SensorType = m_ControllerConfig.SensorType;

                m_SaveConfig.MACAddress.Copy(m_ControllerConfig.MACAddress);
            }
            catch (System.Exception Exc)
            {
                // The handler decides whether to rethrow. If it does not, the snapshot may be only
                // partly filled.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(Exc)) throw;
            }
        }

        /// <summary>
        /// Writes the three saved fields back into the live object rather than replacing it, so
        /// other holders of that object see the restored values.
        /// </summary>
        void RestoreControllerConfiguration()
        {
            // Restore previous settings for the cancel
            m_ControllerConfig.Name = m_SaveConfig.Name;
            m_ControllerConfig.SensorType = m_SaveConfig.SensorType;
            // Copy changes the live address in place, which also undoes any Clear done by
            // CloseSelectControllerDeviceStep.
            m_ControllerConfig.MACAddress.Copy(m_SaveConfig.MACAddress);
            return;
        }

        #region Init_and_Close_Device_Step

        void InitControllerNameStep()
        {
            // The on-screen keyboard types into the name box.
            keyboardControl2.TargetControl = textBoxControllerName;
            return;
        }

        /// <summary>
        /// The box is reloaded from the configuration on each open, so it shows the last committed
        /// or restored name.
        /// </summary>
        void OpenControllerNameStep()
        {
            this.textBoxControllerName.Text = m_ControllerConfig.Name;
            return;
        }

        void CloseControllerNameStep()
        {
            // The name is committed only when the step closes, and is taken as typed, including
            // empty. The tree is told so it can show the new name.
            m_ControllerConfig.Name = textBoxControllerName.Text;
            // The title repeats the sensor name in parentheses, so it is rebuilt whenever the name
            // changes.
            SetWizardName(GetText("@Sensor Configuration") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_ControllerConfig.Name));
            // The event is raised only when someone has subscribed.
            if (UpdateTree != null)
                UpdateTree(this, new EventArgs());
            return;
        }
        #endregion

        #region Select_Device_Step
        void InitSelectControllerDeviceStep()
        {
            // The array order fixes which designer tile a tile position refers to; the press and
            // double-click handlers pass the same 0 to 7 positions.
            m_pTransDeviceSimDevice = new PTransDevice[8];

            m_pTransDeviceSimDevice[0] = pTransDeviceSimDevice1;
            m_pTransDeviceSimDevice[1] = pTransDeviceSimDevice2;
            m_pTransDeviceSimDevice[2] = pTransDeviceSimDevice3;
            m_pTransDeviceSimDevice[3] = pTransDeviceSimDevice4;

            m_pTransDeviceSimDevice[4] = pTransDeviceSimDevice5;
            m_pTransDeviceSimDevice[5] = pTransDeviceSimDevice6;
            m_pTransDeviceSimDevice[6] = pTransDeviceSimDevice7;
            m_pTransDeviceSimDevice[7] = pTransDeviceSimDevice8;

            int BrinoRelDeviceCount;
            for (BrinoRelDeviceCount = 0; BrinoRelDeviceCount < 8; BrinoRelDeviceCount++)
            {
                m_pTransDeviceSimDevice[BrinoRelDeviceCount].Font = ProjectFonts.SelmerixDefaultFont14;
            }

            // Filled by each open of the device step; entries past m_ControllerDeviceCount keep
            // values from earlier opens but belong to hidden tiles.
            m_ControllerDeviceIndex = new int[8];
        }

        /// <summary>
        /// The tile list is rebuilt every time this step opens. It lists SIM devices that no other
        /// sensor already uses, and the tile whose address matches this sensor starts pressed.
        /// </summary>
        void OpenSelectIControllerDeviceStep()
        {
            int D;
            bool UsedBySensor;

            // Counting starts again from zero on each open, so tiles are refilled from position 0.
            m_ControllerDeviceCount = 0;
            pTransHelpBoxSelectControllerDevice1.Text = GetText("@Select the device to use as this sensor.") + TextHelper.Space + TextHelper.SurroundWith_Parens(m_ControllerConfig.Name);
            // Only SIM devices are considered; each one is checked against every sensor in every
            // lane and inspection module.
            for (D = 0; D < DiscoveredDevices.Count; D++)
            {
                if (IsSimController(DiscoveredDevices.Devices[D].DeviceType))
                {
                    //  check for a device already being used on a sensor
                    UsedBySensor = false;
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        for (int L = 0; L < DiscoveryConfiguration.NumberOfLanes; L++)
                        {
                            if (DiscoveryConfiguration.LaneConfiguration[L].NumberOfInspectionModules > 0)
                            {
                                for (int I = 0; I < DiscoveryConfiguration.LaneConfiguration[L].NumberOfInspectionModules; I++)
                                {
                                    InspectionModuleDiscoveryConfiguration IMod = DiscoveryConfiguration.LaneConfiguration[L].InspectionModuleConfiguration[I];
                                    if (IMod.NumberOfSensors > 0)
                                    {
                                        for (int S = 0; S < IMod.NumberOfSensors; S++)
                                        {
                                            if (DiscoveredDevices.Devices[D].MACAddress.Compare(IMod.SensorConfiguration[S].MACAddress))
                                            {
                                                // This sensor's own slot is skipped, so the device
                                                // it already holds stays on offer.
                                                if (L != m_LaneNumber || I != m_InspectNumber || S != m_SensorNumber)
                                                {
                                                    UsedBySensor = true;   // don't allow device be used twice
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Candidates past the eighth are not shown because the tile array is full.
                    if (!UsedBySensor && m_ControllerDeviceCount < m_pTransDeviceSimDevice.Length)
                    {
                        m_pTransDeviceSimDevice[m_ControllerDeviceCount].Address = DiscoveredDevices.Devices[D].MACAddress.MACToString();
                        m_pTransDeviceSimDevice[m_ControllerDeviceCount].DeviceName = DiscoveredDevices.Devices[D].Name;
                        m_pTransDeviceSimDevice[m_ControllerDeviceCount].Visible = true;
                        // This maps the tile position to the index in DiscoveredDevices, which the
                        // press handlers use to find the address.
                        m_ControllerDeviceIndex[m_ControllerDeviceCount] = D;
                        // The tile for the device this sensor already holds starts pressed; all
                        // others start released.
                        m_pTransDeviceSimDevice[m_ControllerDeviceCount].IsPressed = DiscoveredDevices.Devices[D].MACAddress.Compare(m_ControllerConfig.MACAddress);
                        m_ControllerDeviceCount++;
                    }
                }
            }
            // Tiles left over from an earlier, longer list are hidden.
            if (m_ControllerDeviceCount < 8)
            {
                for (int I = m_ControllerDeviceCount; I < 8; I++)
                {
                    m_pTransDeviceSimDevice[I].Visible = false;
                }
            }

            // A single candidate is selected automatically and written into the configuration
            // without a press.
            if (m_ControllerDeviceCount == 1)
            {
                // The configuration takes the address at once, so closing the step sees a pressed
                // visible tile and keeps it.
                m_ControllerConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_ControllerDeviceIndex[0]].MACAddress);
                m_pTransDeviceSimDevice[0].IsPressed = true;
            }
            // The shared layout helper gets the whole array, hidden tiles included.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceSimDevice);
        }

        /// <summary>
        /// The simulator image settings are written every time this step closes, whatever device is
        /// chosen.
        /// </summary>
        void CloseSelectControllerDeviceStep()
        {
            // These image settings are written on every close of this step, before the tiles are
            // checked.
            m_ControllerConfig.Width = 640;
            m_ControllerConfig.Height = 480;
            m_ControllerConfig.Depth = 1;
            m_ControllerConfig.Exposure = 250;

            bool DeviceChosen = false;
            // The loop stops at the first visible pressed tile; which one does not matter here,
            // since the address was already copied on press.
            for (int I = 0; I < 8; I++)
            {
                // Only a visible, pressed tile counts, so a stale IsPressed on a tile hidden by
                // the last open is ignored.
                if (m_pTransDeviceSimDevice[I].Visible && m_pTransDeviceSimDevice[I].IsPressed)
                {
                    DeviceChosen = true;
                    break;
                }
            }
            if (!DeviceChosen)
            {
                // With no tile pressed, the sensor ends up with no device address.
                m_ControllerConfig.MACAddress.Clear();
            }
            // Raised whether a device was chosen or the address was cleared.
            if (UpdateTree != null)
                UpdateTree(this, new EventArgs());
            return;
        }

        /// <summary>
        /// Each tile handler passes its position, 0 for tile 1 through 7 for tile 8, to the shared
        /// press handler.
        /// </summary>
        void pTransDeviceSimDevice1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(0);
            return;
        }

        void pTransDeviceSimDevice2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(1);
            return;
        }

        void pTransDeviceSimDevice3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(2);
            return;
        }

        void pTransDeviceSimDevice4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(3);
            return;
        }

        void pTransDeviceSimDevice5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(4);
            return;
        }

        void pTransDeviceSimDevice6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(5);
            return;
        }

        void pTransDeviceSimDevice7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(6);
            return;
        }

        void pTransDeviceSimDevice8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_ButtonPressed(7);
            return;
        }

        /// <summary>
        /// The press handlers behave like radio buttons: the chosen device's address goes into the
        /// configuration and every other tile is released.
        /// </summary>
        void pTransDeviceSimDevice_ButtonPressed(int Index)
        {
            // The position is looked up in the map built at the last open. For example, tile 3
            // gives position 2, whose entry is the DiscoveredDevices index stored there.
            m_ControllerConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_ControllerDeviceIndex[Index]].MACAddress);
            // Every tile but the pressed one is released, hidden ones included, so at most this
            // one stays pressed.
            for (int I = 0; I < 8; I++)
            {
                if (I != Index)
                {
                    m_pTransDeviceSimDevice[I].IsPressed = false;
                }
            }
            return;
        }
        #endregion


        /// <summary>
        /// Each double-click handler passes its tile position, 0 to 7, to the shared double-click
        /// handler.
        /// </summary>
        void pTransDeviceSimDevice1_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(0);
            return;
        }

        void pTransDeviceSimDevice2_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(1);
            return;
        }

        void pTransDeviceSimDevice3_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(2);
            return;
        }

        void pTransDeviceSimDevice4_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(3);
            return;
        }

        void pTransDeviceSimDevice5_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(4);
            return;
        }

        void pTransDeviceSimDevice6_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(5);
            return;
        }

        void pTransDeviceSimDevice7_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(6);
            return;
        }

        void pTransDeviceSimDevice8_DoubleClick(object sender, EventArgs e)
        {
            pTransDeviceSimDevice_DoubleClick(7);
            return;
        }

        /// <summary>
        /// A double-click both picks the device and moves on to the finish step in one gesture.
        /// </summary>
        void pTransDeviceSimDevice_DoubleClick(int Index)
        {
            m_ControllerConfig.MACAddress.Copy(DiscoveredDevices.Devices[m_ControllerDeviceIndex[Index]].MACAddress);
            // CloseSelectControllerDeviceStep clears the address unless a visible tile is pressed,
            // so the tile is marked here before OnNext closes the step.
            m_pTransDeviceSimDevice[Index].IsPressed = true;   // this is needed for a direct mac address assignment
            // OnNext closes the device step, which keeps the address because the tile is now
            // pressed, and then opens the finish step.
            OnNext();
            return;
        }

        #region Finish_Step

        /// <summary>
        /// The finish step has nothing to set up, load or commit; these three stay empty so
        /// OpenStep and CloseStep can treat all three steps alike.
        /// </summary>
        void InitFinishStep()
        {
            return;
        }

        void OpenFinishStep()
        {
            return;
        }

        void CloseFinishStep()
        {
            return;
        }
        #endregion

        /// <summary>
        /// Only SIM-type devices are offered by this wizard.
        /// </summary>
        bool IsSimController(DeviceTypes DeviceType)
        {
            // Used by the device scan so that only SIM devices become tiles.
            return (DeviceType == DeviceTypes.SIM);
        }
    }
}
