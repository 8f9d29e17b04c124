// Added: the diverter interface's connection to the diverter PLC's OPC server and its state, which the form's
// parts (FormDiverterInterface.*, FormDiverterProductWizard, frmLane) use and no file of the first commit
// declares: the constructor, the OPC items (ItemHandles: the client handle of each item, whose ID is its name),
// the groups of the three tabs, the PLC's values the DataChange handler keeps, the item tables of the products,
// segments and calibration, connect and disconnect, the settings and the texts' formats.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Misc.Exceptions;
using OPCAutomation;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class FormDiverterInterface
    {
        /// <summary>The client handles of the diverter PLC's items; an item's ID is its handle's name.</summary>
        public enum ItemHandles
        {
            /// <summary>
            /// The enum's values are the items' OPC client handles, counting up by one from 1 in
            /// declaration order, so inserting or moving a member renumbers every member after it.
            /// Connect adds each member as an item whose ID is its name and picks its group from
            /// that name, so renaming a member changes both the PLC item it reads and the group it
            /// lands in. With the members listed here, the highest handle stays well below
            /// WriteOnlyHandle0.
            /// </summary>
            AirPressureOK = 1,
            AlternateAddDiverted_UI,
            AlternateAddStraight_UI,
            AlternateDivertWhenLocked,
            AlternateEnabled,
            AlternateLocked,
            AlternateNumberDiverted,
            AlternateNumberStraight,
            AutomaticMode,
            BadPartPresent,
            CalibrationCycles,
            CalibrationNeeded,
            CurrentProductDescription,
            CurrentProductNumber,
            DistanceCorrection,
            FirmwareVersion,
            GoodPartPresent,
            MaintenanceNeeded,
            ManualSegmentsActive,
            MaxCylinderCycles,
            MaxValveCycles,
            MeasuredDistance,
            MeasuredWidth,
            MeasurementStep,
            Photocell,
            ProductEditMode,
            ProductIsValid,
            PulsesPerShift,
            ReadyToCalibrate,
            SegmentDetectionMode,
            Speed_FPM,
            Speed_MPM,
            StartCalibration,
            StartMeasurement,
            /// <summary>
            /// Each product has the same run of members. Connect builds their names as "Product" +
            /// number + PII member name and parses them back with Enum.Parse, so every PII member
            /// needs a member here for each of the twelve products, or Connect fails. The
            /// Description members fall outside the Products group's name test and go to the
            /// General group.
            /// </summary>
            Product1Description,
            Product1Distance,
            Product1EarlyExtension,
            Product1EarlyRetraction,
            Product1MaxSpeed3,
            Product1MaxSpeed4,
            Product1MaxSpeed5,
            Product1MaxSpeed6,
            Product1MaxSpeed7,
            Product1MaxSpeed8,
            Product1MaxSpeed9,
            Product1Width,
            Product2Description,
            Product2Distance,
            Product2EarlyExtension,
            Product2EarlyRetraction,
            Product2MaxSpeed3,
            Product2MaxSpeed4,
            Product2MaxSpeed5,
            Product2MaxSpeed6,
            Product2MaxSpeed7,
            Product2MaxSpeed8,
            Product2MaxSpeed9,
            Product2Width,
            Product3Description,
            Product3Distance,
            Product3EarlyExtension,
            Product3EarlyRetraction,
            Product3MaxSpeed3,
            Product3MaxSpeed4,
            Product3MaxSpeed5,
            Product3MaxSpeed6,
            Product3MaxSpeed7,
            Product3MaxSpeed8,
            Product3MaxSpeed9,
            Product3Width,
            Product4Description,
            Product4Distance,
            Product4EarlyExtension,
            Product4EarlyRetraction,
            Product4MaxSpeed3,
            Product4MaxSpeed4,
            Product4MaxSpeed5,
            Product4MaxSpeed6,
            Product4MaxSpeed7,
            Product4MaxSpeed8,
            Product4MaxSpeed9,
            Product4Width,
            Product5Description,
            Product5Distance,
            Product5EarlyExtension,
            Product5EarlyRetraction,
            Product5MaxSpeed3,
            Product5MaxSpeed4,
            Product5MaxSpeed5,
            Product5MaxSpeed6,
            Product5MaxSpeed7,
            Product5MaxSpeed8,
            Product5MaxSpeed9,
            Product5Width,
            Product6Description,
            Product6Distance,
            Product6EarlyExtension,
            Product6EarlyRetraction,
            Product6MaxSpeed3,
            Product6MaxSpeed4,
            Product6MaxSpeed5,
            Product6MaxSpeed6,
            Product6MaxSpeed7,
            Product6MaxSpeed8,
            Product6MaxSpeed9,
            Product6Width,
            Product7Description,
            Product7Distance,
            Product7EarlyExtension,
            Product7EarlyRetraction,
            Product7MaxSpeed3,
            Product7MaxSpeed4,
            Product7MaxSpeed5,
            Product7MaxSpeed6,
            Product7MaxSpeed7,
            Product7MaxSpeed8,
            Product7MaxSpeed9,
            Product7Width,
            Product8Description,
            Product8Distance,
            Product8EarlyExtension,
            Product8EarlyRetraction,
            Product8MaxSpeed3,
            Product8MaxSpeed4,
            Product8MaxSpeed5,
            Product8MaxSpeed6,
            Product8MaxSpeed7,
            Product8MaxSpeed8,
            Product8MaxSpeed9,
            Product8Width,
            Product9Description,
            Product9Distance,
            Product9EarlyExtension,
            Product9EarlyRetraction,
            Product9MaxSpeed3,
            Product9MaxSpeed4,
            Product9MaxSpeed5,
            Product9MaxSpeed6,
            Product9MaxSpeed7,
            Product9MaxSpeed8,
            Product9MaxSpeed9,
            Product9Width,
            Product10Description,
            Product10Distance,
            Product10EarlyExtension,
            Product10EarlyRetraction,
            Product10MaxSpeed3,
            Product10MaxSpeed4,
            Product10MaxSpeed5,
            Product10MaxSpeed6,
            Product10MaxSpeed7,
            Product10MaxSpeed8,
            Product10MaxSpeed9,
            Product10Width,
            Product11Description,
            Product11Distance,
            Product11EarlyExtension,
            Product11EarlyRetraction,
            Product11MaxSpeed3,
            Product11MaxSpeed4,
            Product11MaxSpeed5,
            Product11MaxSpeed6,
            Product11MaxSpeed7,
            Product11MaxSpeed8,
            Product11MaxSpeed9,
            Product11Width,
            Product12Description,
            Product12Distance,
            Product12EarlyExtension,
            Product12EarlyRetraction,
            Product12MaxSpeed3,
            Product12MaxSpeed4,
            Product12MaxSpeed5,
            Product12MaxSpeed6,
            Product12MaxSpeed7,
            Product12MaxSpeed8,
            Product12MaxSpeed9,
            Product12Width,
            /// <summary>
            /// The segment members follow the same pattern, "Segment" + number + SII member name.
            /// The Timing members go to the Calibration group because their names contain "Timing";
            /// the rest go to the Segments group.
            /// </summary>
            Segment1CylinderCycles,
            Segment1Extended,
            Segment1Manual,
            Segment1TimingStartAverage,
            Segment1TimingStartMaximum,
            Segment1TimingStartMinimum,
            Segment1TimingStartPrevious,
            Segment1TimingStartReference,
            Segment1TimingTravelAverage,
            Segment1TimingTravelMaximum,
            Segment1TimingTravelMinimum,
            Segment1TimingTravelPrevious,
            Segment1TimingTravelReference,
            Segment1ValveCycles,
            Segment2CylinderCycles,
            Segment2Extended,
            Segment2Manual,
            Segment2TimingStartAverage,
            Segment2TimingStartMaximum,
            Segment2TimingStartMinimum,
            Segment2TimingStartPrevious,
            Segment2TimingStartReference,
            Segment2TimingTravelAverage,
            Segment2TimingTravelMaximum,
            Segment2TimingTravelMinimum,
            Segment2TimingTravelPrevious,
            Segment2TimingTravelReference,
            Segment2ValveCycles,
            Segment3CylinderCycles,
            Segment3Extended,
            Segment3Manual,
            Segment3TimingStartAverage,
            Segment3TimingStartMaximum,
            Segment3TimingStartMinimum,
            Segment3TimingStartPrevious,
            Segment3TimingStartReference,
            Segment3TimingTravelAverage,
            Segment3TimingTravelMaximum,
            Segment3TimingTravelMinimum,
            Segment3TimingTravelPrevious,
            Segment3TimingTravelReference,
            Segment3ValveCycles,
            Segment4CylinderCycles,
            Segment4Extended,
            Segment4Manual,
            Segment4TimingStartAverage,
            Segment4TimingStartMaximum,
            Segment4TimingStartMinimum,
            Segment4TimingStartPrevious,
            Segment4TimingStartReference,
            Segment4TimingTravelAverage,
            Segment4TimingTravelMaximum,
            Segment4TimingTravelMinimum,
            Segment4TimingTravelPrevious,
            Segment4TimingTravelReference,
            Segment4ValveCycles,
            Segment5CylinderCycles,
            Segment5Extended,
            Segment5Manual,
            Segment5TimingStartAverage,
            Segment5TimingStartMaximum,
            Segment5TimingStartMinimum,
            Segment5TimingStartPrevious,
            Segment5TimingStartReference,
            Segment5TimingTravelAverage,
            Segment5TimingTravelMaximum,
            Segment5TimingTravelMinimum,
            Segment5TimingTravelPrevious,
            Segment5TimingTravelReference,
            Segment5ValveCycles,
            Segment6CylinderCycles,
            Segment6Extended,
            Segment6Manual,
            Segment6TimingStartAverage,
            Segment6TimingStartMaximum,
            Segment6TimingStartMinimum,
            Segment6TimingStartPrevious,
            Segment6TimingStartReference,
            Segment6TimingTravelAverage,
            Segment6TimingTravelMaximum,
            Segment6TimingTravelMinimum,
            Segment6TimingTravelPrevious,
            Segment6TimingTravelReference,
            Segment6ValveCycles,
            Segment7CylinderCycles,
            Segment7Extended,
            Segment7Manual,
            Segment7TimingStartAverage,
            Segment7TimingStartMaximum,
            Segment7TimingStartMinimum,
            Segment7TimingStartPrevious,
            Segment7TimingStartReference,
            Segment7TimingTravelAverage,
            Segment7TimingTravelMaximum,
            Segment7TimingTravelMinimum,
            Segment7TimingTravelPrevious,
            Segment7TimingTravelReference,
            Segment7ValveCycles,
            Segment8CylinderCycles,
            Segment8Extended,
            Segment8Manual,
            Segment8TimingStartAverage,
            Segment8TimingStartMaximum,
            Segment8TimingStartMinimum,
            Segment8TimingStartPrevious,
            Segment8TimingStartReference,
            Segment8TimingTravelAverage,
            Segment8TimingTravelMaximum,
            Segment8TimingTravelMinimum,
            Segment8TimingTravelPrevious,
            Segment8TimingTravelReference,
            Segment8ValveCycles,
            Segment9CylinderCycles,
            Segment9Extended,
            Segment9Manual,
            Segment9TimingStartAverage,
            Segment9TimingStartMaximum,
            Segment9TimingStartMinimum,
            Segment9TimingStartPrevious,
            Segment9TimingStartReference,
            Segment9TimingTravelAverage,
            Segment9TimingTravelMaximum,
            Segment9TimingTravelMinimum,
            Segment9TimingTravelPrevious,
            Segment9TimingTravelReference,
            Segment9ValveCycles,
        }

        /// <summary>The items written only (no handle of their own), after the handles.</summary>
        const int WriteOnlyHandle0 = 1000;

        /// <summary>
        /// These three keys name the values ReadSettings fills and SaveSettings writes; both use
        /// the same constants, so a stored value is only found under the key it was saved with.
        /// </summary>
        const string SettingsServerName = "OPC Server", SettingsAutoConnect = "Auto Connect", SettingsSimulation = "Simulation";
        /// <summary>
        /// Resolved once, when the type is first used, and shared by the static
        /// SetCurrentProductNumber and by the instance's LoadSettings and SaveSettings.
        /// </summary>
        static readonly string s_settingsFile = System.IO.Path.Combine(GUIElementsLib.ProjectFileLocations.BuildLastSettingPath(), "DiverterInterface.last-setting");

        /// <summary>
        /// Connect uses this object as it finds it; Disconnect checks it for null before use.
        /// </summary>
        OPCServerClass MyOPCServer;
        /// <summary>
        /// Connect creates all four groups and subscribes each of them to MyOPCGroup_DataChange,
        /// but it activates only General itself; the other three follow the selected tab.
        /// </summary>
        OPCGroup MySegmentsGroup, MyCalibrationGroup, MyProductsGroup, MyGeneralGroup;
        OPCItem MyOPCItem;
        /// <summary>
        /// Kept apart because other code writes them directly: the Accept and Cancel calibration
        /// items are write-only items numbered from WriteOnlyHandle0, while CalibrationCycles and
        /// StartMeasurement are the ordinary items of their handles.
        /// </summary>
        OPCItem AcceptCalibrationItem, CancelCalibrationItem, StartMeasurementItem, CalibrationCyclesItem;
        /// <summary>
        /// The two Restart items are write-only items; the other two are the ordinary items of
        /// their handles.
        /// </summary>
        OPCItem AlternateDivertWhenLockedItem, AlternateLockedItem, AlternateRestartDivertItem, AlternateRestartStraightItem;
        /// <summary>The current product's items (by PII) the PLC works with.</summary>
        readonly OPCItem[] CurrentProductItems = new OPCItem[Enum.GetValues(typeof(PII)).Length];
        /// <summary>[PII, product]: the products' labels; their Tag is the item.</summary>
        PTransLabelV2[,] ProductItems;
        /// <summary>[SII, segment]: the segments' extended label, manual check box and cycle counters.</summary>
        Control[,] SegmentItems;
        /// <summary>[timing, segment]: start then travel timings' reference, previous, minimum, maximum and average.</summary>
        PTransLabelV2[,] CalibrationItems;

        /// <summary>
        /// The same default as ReadSettings uses; LoadSettings replaces it with the stored server
        /// name.
        /// </summary>
        string m_serverName = "Diverter.OPC";
        /// <summary>
        /// RefreshControlStates treats simulation as active even with no connection, and
        /// SetCurrentProductNumber skips the PLC when the stored setting says simulation.
        /// </summary>
        internal bool IsSimulation;
        /// <summary>
        /// InDataChange is set while controls are filled from the PLC's values; handlers such as
        /// the edit mode check box return while it is set, so they do not write the same value back
        /// to the PLC.
        /// </summary>
        bool IsConnected, AutoConnect = true, InDataChange, UpdatingThePLC, m_SkipOK;
        System.Windows.Forms.Timer AutoConnectTimer;
        /// <summary>
        /// Set only while the product wizard's dialog is shown, and null otherwise.
        /// </summary>
        FormDiverterProductWizard ProductWizard;

        /// <summary>
        /// These are cached copies of the PLC's values. RefreshControlStates decides which controls
        /// are enabled from these fields rather than from the items, so they must be up to date
        /// before it runs.
        /// </summary>
        bool AirPressureOK, AlternateDivertWhenLocked, AlternateEnabled, AlternateLocked, AutomaticMode, BadPartPresent, GoodPartPresent;
        bool CalibrationCompleted, CalibrationInProgress, CalibrationNeeded, MaintenanceNeeded, ReadyToCalibrate, StartCalibration;
        bool CyclingSegments, CycleSegmentsInProgress, ErrorCyclingSegments, ManualSegmentsActive, PhotocellActive, SegmentDetectionMode;
        bool MeasurementInProgress, MeasurementsAreValid, ProductEditMode, ProductIsValid;
        /// <summary>
        /// ProductBeingMeasured holds the product number StartProductMeasurement saw as current,
        /// and goes back to 0 after a cancel.
        /// </summary>
        int AlternateAddDiverted, AlternateAddStraight, PulsesPerShift, MaxCylinderCycles, MaxValveCycles, ProductBeingMeasured;
        /// <summary>
        /// CurrentProductNumber counts from 1, matching the byte SetCurrentProductNumber writes;
        /// RefreshCurrentProduct selects nothing for a value outside 1 to 12.
        /// </summary>
        byte CalibrationCycles, CurrentProductNumber, MeasurementStep;
        short DistanceCorrection, Speed_FPM, Speed_MPM, MeasuredDistance, MeasuredWidth;
        string CurrentProductDescription = "";
        /// <summary>The milliseconds between two cycles of the segments, between two segments, and all out.</summary>
        int InterCycleDwellTime = 1000, InterSegmentDwellTime = 200, AllExtendedDwellTime = 500;
        /// <summary>The column of the products table the last speed limit is in.</summary>
        readonly int EditProductHandleOffset = 13;

        /// <summary>The PLC counts a calibration's cycles down from 90.</summary>
        int CalibrationPercent { get { return Math.Max(0, Math.Min(100, (90 - CalibrationCycles) * 100 / 90)); } }

        /// <summary>
        /// Builds the lookup tables from the designer's fields, found by name through Field, so it
        /// must run after InitializeComponent has created them; a control renamed in the designer
        /// makes Field throw here. Connect later stores each item in these controls' Tag, and
        /// SetText clears the designer's sample values only once the tables exist.
        /// </summary>
        public FormDiverterInterface()
        {
            InitializeComponent();
            // Rows are PII members and columns are products 0 to 11; for product 1 and the
            // Description row, the field looked up is txtProduct1Description.
            ProductItems = new PTransLabelV2[Enum.GetValues(typeof(PII)).Length, 12];
            // The cast requires every product field to be a PTransLabelV2; otherwise the
            // constructor throws InvalidCastException.
            for (int p = 0; p < 12; p++)
                foreach (PII pii in Enum.GetValues(typeof(PII)))
                    ProductItems[(int)pii, p] = (PTransLabelV2)Field("txtProduct" + (p + 1) + pii);
            // Only four rows are filled below, but Connect sets the Tag of every SII row, so a new
            // SII member needs its control assigned here too.
            SegmentItems = new Control[Enum.GetValues(typeof(SII)).Length, 9];
            // Each segment has ten rows: rows 0 to 4 are the start timings and rows 5 to 9 the
            // travel timings, each group in the order of the timings array.
            CalibrationItems = new PTransLabelV2[10, 9];
            string[] timings = { "Reference", "Previous", "Minimum", "Maximum", "Average" };
            for (int s = 0; s < 9; s++)
            {
                SegmentItems[(int)SII.Extended, s] = Field("lblSegment" + (s + 1) + "Extended");
                SegmentItems[(int)SII.Manual, s] = Field("chkSegment" + (s + 1) + "Manual");
                SegmentItems[(int)SII.CylinderCycles, s] = Field("txtSegment" + (s + 1) + "CylinderCycles");
                SegmentItems[(int)SII.ValveCycles, s] = Field("txtSegment" + (s + 1) + "ValveCycles");
                // A t below 5 picks "Start", otherwise "Travel", and t % 5 picks the kind: for s =
                // 2 and t = 7 the field is lblSegment3TimingTravelMinimum.
                for (int t = 0; t < 10; t++)
                    CalibrationItems[t, s] = (PTransLabelV2)Field("lblSegment" + (s + 1) + "Timing" + (t < 5 ? "Start" : "Travel") + timings[t % 5]);
            }
            SetText();
            // Connect calls this same handler itself once connected, so the shown tab's group
            // becomes active without any tab change.
            tabControl1.SelectedPageChanged += Event_tabControl1_SelectedPageChanged;
        }

        /// <summary>
        /// The form's title, its designer's must-translate captions through the text tables (as frmLane's), and
        /// no value of the PLC (the designer's samples) until the PLC reports it (the PLC's settings' boxes hidden).
        /// </summary>
        void SetText()
        {
            // The form's title and the header label get the same text.
            lblTitle.Text = Text = TextHelper.Format(Str.Diverter_Interface.Dflt);
            frmLane.SetDesignerTexts(Controls);
            // These labels lose the designer's sample text until the PLC's values fill them.
            foreach (Control value in new Control[] { lblSpeedFPM, lblSpeedMPM, lblStatus, lblFirmwareValue, lblPhotocellValue, lblGoodPartPresentValue, lblBadPartPresentValue, lblAirPressureValue, lblCalRequired })
                value.Text = "";
            // The settings boxes stay hidden until the PLC reports their values.
            foreach (Control value in new Control[] { txtMaxCylinderCycles, txtMaxValveCycles, txtPulsesPerShift, txtDistanceCorrection, txtAlternateNumberDiverted, txtAlternateNumberStraight })
                value.Visible = false;
            // foreach over a two-dimensional array visits every element, so all twelve products'
            // labels and all ninety timing labels are cleared.
            foreach (Control value in ProductItems) value.Text = "";
            foreach (Control value in CalibrationItems) value.Text = "";
            // Only the counters are cleared; the Extended labels and Manual check boxes keep their
            // designer state.
            for (int s = 0; s < 9; s++)
                SegmentItems[(int)SII.CylinderCycles, s].Text = SegmentItems[(int)SII.ValveCycles, s].Text = "";
        }

        /// <summary>The designer's control of that name.</summary>
        Control Field(string name)
        {
            // Looks only for a non-public instance field of the form's runtime type; GetField
            // returns null when no field has that name, and GetValue then throws
            // NullReferenceException.
            return (Control)GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this);
        }

        public void SetPartProgramName(string name)
        {
            lblPartProgramName.Text = name;
        }

        /// <summary>Tells the diverter PLC the part program's product (a part program change), over a connection of its own.</summary>
        public static void SetCurrentProductNumber(int productNumber)
        {
            // Static, so it works without the form: it opens its own OPCServerClass with the
            // stored server name, adds a group named Product holding only the CurrentProductNumber
            // item, writes, and disconnects.
            try
            {
                Dictionary<string, object> settings = ReadSettings();
                // In simulation, nothing is written and no connection is made.
                if ((bool)settings[SettingsSimulation]) return;
                OPCServerClass server = new OPCServerClass();
                server.Connect((string)settings[SettingsServerName]);
                // The value is cast to byte, so in the default unchecked context a number above
                // 255 wraps (300 becomes 44); the form itself works with products 1 to 12.
                server.OPCGroups.Add("Product").OPCItems.AddItem(ItemHandles.CurrentProductNumber.ToString(), (int)ItemHandles.CurrentProductNumber).Write((byte)productNumber);
                server.Disconnect();
            }
            catch (Exception ex)
            {
                // Every failure goes to DefaultExceptionHandler.Handle and is rethrown only when
                // that returns true.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        static Dictionary<string, object> ReadSettings()
        {
            // The dictionary starts with the defaults and is handed to ReadValuesOrDefault
            // together with the file. Callers cast the values to string and bool, so each key must
            // keep a value of that type.
            Dictionary<string, object> settings = new Dictionary<string, object> { { SettingsServerName, "Diverter.OPC" }, { SettingsAutoConnect, true }, { SettingsSimulation, false } };
            Misc.File.Settings.ReadValuesOrDefault(s_settingsFile, settings);
            return settings;
        }

        void LoadSettings()
        {
            Dictionary<string, object> settings = ReadSettings();
            // Replaces the form's connection settings; Connect uses m_serverName, so this must run
            // before Connect for the stored server to be used.
            m_serverName = (string)settings[SettingsServerName];
            AutoConnect = (bool)settings[SettingsAutoConnect];
            IsSimulation = (bool)settings[SettingsSimulation];
        }

        void SaveSettings()
        {
            // Stores the three fields under the keys ReadSettings reads, so the static
            // SetCurrentProductNumber sees the same server and simulation choice.
            Misc.File.Settings.WriteValues(s_settingsFile, new Dictionary<string, object> { { SettingsServerName, m_serverName }, { SettingsAutoConnect, AutoConnect }, { SettingsSimulation, IsSimulation } });
        }

        /// <summary>
        /// Connects to the PLC's OPC server: a group a tab (only the shown tab's is active) and one for the
        /// items every tab shows (the products' names too: the current product's choice), an item a handle (the
        /// controls that write them keep it in their Tag) and the items only written. The values come in through
        /// MyOPCGroup_DataChange.
        /// </summary>
        bool Connect()
        {
            try
            {
                // Any exception from here to the end lands in the catch, which leaves IsConnected
                // unchanged and shows the error in the status line.
                MyOPCServer.Connect(m_serverName);
                MyGeneralGroup = MyOPCServer.OPCGroups.Add("General");
                MySegmentsGroup = MyOPCServer.OPCGroups.Add("Segments");
                MyCalibrationGroup = MyOPCServer.OPCGroups.Add("Calibration");
                MyProductsGroup = MyOPCServer.OPCGroups.Add("Products");
                // A local map from handle to item, used only to hand the items to the fields and
                // controls below.
                Dictionary<ItemHandles, OPCItem> items = new Dictionary<ItemHandles, OPCItem>();
                foreach (ItemHandles handle in Enum.GetValues(typeof(ItemHandles)))
                {
                    string name = handle.ToString();
                    // The group follows from the name, tested in order. Product values (but not
                    // ProductIsValid or the descriptions), ProductEditMode and the measuring items
                    // go to Products. Names containing Timing or Calibration, and
                    // ReadyToCalibrate, go to Calibration. Segment and Max items and
                    // ManualSegmentsActive go to Segments. Everything else, such as
                    // CurrentProductNumber, ProductIsValid and Product1Description, goes to
                    // General. For example, MeasuredWidth starts with Measure and lands in
                    // Products, and CalibrationCycles contains Calibration and lands in
                    // Calibration.
                    OPCGroup group = name.StartsWith("Product") && name != "ProductIsValid" && !name.EndsWith("Description") || name == "ProductEditMode" || name.StartsWith("Measure") || name == "StartMeasurement" ? MyProductsGroup
                        : name.Contains("Timing") || name.Contains("Calibration") || name == "ReadyToCalibrate" ? MyCalibrationGroup
                        : name.StartsWith("Segment") || name.StartsWith("Max") || name == "ManualSegmentsActive" ? MySegmentsGroup : MyGeneralGroup;
                    // The item ID is the member's name and its client handle is the member's
                    // value, so a handle reported back identifies the member.
                    items[handle] = group.OPCItems.AddItem(name, (int)handle);
                }
                // The lambda captures writeOnly and increments it on each call, so the write-only
                // items get handles from 1000 upward in call order: AcceptCalibration 1000,
                // CancelCalibration 1001, AlternateRestartDivert 1002, AlternateRestartStraight
                // 1003, then one CurrentProduct item per PII member, and MakeReference last.
                // Reordering the calls renumbers them.
                int writeOnly = WriteOnlyHandle0;
                // Every write-only item joins the General group, which Connect makes active.
                Func<string, OPCItem> writeOnlyItem = name => MyGeneralGroup.OPCItems.AddItem(name, writeOnly++);
                AcceptCalibrationItem = writeOnlyItem("AcceptCalibration");
                CancelCalibrationItem = writeOnlyItem("CancelCalibration");
                CalibrationCyclesItem = items[ItemHandles.CalibrationCycles];
                StartMeasurementItem = items[ItemHandles.StartMeasurement];
                AlternateDivertWhenLockedItem = items[ItemHandles.AlternateDivertWhenLocked];
                AlternateLockedItem = items[ItemHandles.AlternateLocked];
                AlternateRestartDivertItem = writeOnlyItem("AlternateRestartDivert");
                AlternateRestartStraightItem = writeOnlyItem("AlternateRestartStraight");
                // Gives item IDs such as CurrentProductDescription, one per PII member;
                // WriteProductItem writes through these when the edited product is the current
                // one.
                foreach (PII pii in Enum.GetValues(typeof(PII)))
                    CurrentProductItems[(int)pii] = writeOnlyItem("CurrentProduct" + pii);
                // From here on, ReadProductItem, WriteProductItem and UpdateCycles find each item
                // through its control's Tag. Before Connect the Tags are null, so those methods
                // read null or write nothing.
                for (int p = 0; p < 12; p++)
                    foreach (PII pii in Enum.GetValues(typeof(PII)))
                        ProductItems[(int)pii, p].Tag = items[(ItemHandles)Enum.Parse(typeof(ItemHandles), "Product" + (p + 1) + pii)];
                // Enum.Parse throws for any SII member with no matching Segment member, which
                // fails the whole connection.
                for (int s = 0; s < 9; s++)
                    foreach (SII sii in Enum.GetValues(typeof(SII)))
                        SegmentItems[(int)sii, s].Tag = items[(ItemHandles)Enum.Parse(typeof(ItemHandles), "Segment" + (s + 1) + sii)];
                // The handlers of these controls cast the Tag back to OPCItem to write the
                // control's value.
                chkAutomaticMode.Tag = items[ItemHandles.AutomaticMode];
                chkManualSegmentsActive.Tag = items[ItemHandles.ManualSegmentsActive];
                txtMaxCylinderCycles.Tag = items[ItemHandles.MaxCylinderCycles];
                txtMaxValveCycles.Tag = items[ItemHandles.MaxValveCycles];
                lblPhotocell.Tag = items[ItemHandles.Photocell];
                cmbCurrentProduct.Tag = items[ItemHandles.CurrentProductNumber];
                chkAlternateEnabled.Tag = items[ItemHandles.AlternateEnabled];
                // The text box and its button share the same item.
                txtAlternateAddDiverted.Tag = btnAlternateAddDiverted.Tag = items[ItemHandles.AlternateAddDiverted_UI];
                txtAlternateAddStraight.Tag = btnAlternateAddStraight.Tag = items[ItemHandles.AlternateAddStraight_UI];
                chkEnableCalibration.Tag = items[ItemHandles.ReadyToCalibrate];
                btnStartCalibration.Tag = items[ItemHandles.StartCalibration];
                chkMakeReference.Tag = writeOnlyItem("MakeReference");
                chkProductEditMode.Tag = items[ItemHandles.ProductEditMode];
                foreach (OPCGroup group in new[] { MyGeneralGroup, MySegmentsGroup, MyCalibrationGroup, MyProductsGroup })
                {
                    // Every group raises DataChange into the one handler, which tells items apart
                    // by client handle.
                    group.IsSubscribed = true;
                    group.DataChange += MyOPCGroup_DataChange;
                }
                // Only General is activated here. IsConnected is set before the tab handler is
                // called, so that handler already sees the connection.
                MyGeneralGroup.IsActive = true;
                IsConnected = true;
                Event_tabControl1_SelectedPageChanged(this, null);
                return true;
            }
            catch (Exception ex)
            {
                HandleComException(ex, "Error connecting to the diverter PLC");
                return false;
            }
        }

        void Disconnect()
        {
            try
            {
                // Disconnect is called only when the server object exists and reports a server
                // name.
                if (MyOPCServer != null && MyOPCServer.ServerName != null)
                    MyOPCServer.Disconnect();
            }
            catch (Exception ex)
            {
                HandleComException(ex, "Error disconnecting from the diverter PLC");
            }
            lblStatus.Text = "";
        }

        /// <summary>An OPC error: logged and shown in the status line.</summary>
        void HandleComException(Exception ex, string context)
        {
            // Uses the forced trace so the message always reaches the debug output.
            TraceLine_Forced(context + ": " + ex.Message);
            lblStatus.ForeColor = System.Drawing.Color.Red;
            lblStatus.Text = context + ": " + ex.Message;
        }

        /// <summary>
        /// Produces the same output as TraceLine_Forced; both go through one path.
        /// </summary>
        static void TraceLine(string fmt, params object[] args)
        {
            TraceLine_Forced(fmt, args);
        }

        /// <summary>The diverter's traces go to the debug output, with the values' text.</summary>
        static void TraceLine_Forced(string fmt, params object[] args)
        {
            // Every trace goes under the Diverter category.
            Misc.Intellispec.DebugOut.TraceLine("Diverter", fmt, args);
        }

        object ReadOPCItem(OPCItem item)
        {
            // A null item means Connect has not yet set the control's Tag, so callers get null
            // instead of an exception.
            return item == null ? null : item.Value;
        }

        /// <summary>The controls as the connection and the PLC's state allow them.</summary>
        void RefreshControlStates()
        {
            // Simulation counts as active so the tabs can be used with no PLC.
            bool active = IsConnected || IsSimulation;
            btnConnect.Text = IsConnected ? GetText("@Disconnect") : GetText("@Connect");
            tabControl1.Enabled = active;
            chkAutomaticMode.Enabled = active;
            // Manual segment control is offered only outside automatic mode, and each segment's
            // Manual check box only while manual segments are active.
            chkManualSegmentsActive.Enabled = active && !AutomaticMode;
            for (int s = 0; s < SegmentItems.GetLength(1); s++)
                SegmentItems[(int)SII.Manual, s].Enabled = active && ManualSegmentsActive;
            chkEnableCalibration.Enabled = active && !CalibrationInProgress;
            // One button has three roles, chosen by the PLC's state in this order: a completed
            // calibration makes it Accept, one in progress makes it Cancel, and otherwise it is
            // Start. With both Completed and InProgress set, it shows Accept.
            btnStartCalibration.Enabled = active && (ReadyToCalibrate || CalibrationInProgress || CalibrationCompleted);
            btnStartCalibration.Text = CalibrationCompleted ? GetText("@Accept Calibration") : CalibrationInProgress ? GetText("@Cancel Calibration") : GetText("@Start Calibration");
            // Depends only on a completed calibration, not on the connection.
            chkMakeReference.Enabled = CalibrationCompleted;
            chkProductEditMode.Enabled = active && !MeasurementInProgress;
            // Low air pressure takes over the status line only while connected; with the pressure
            // OK, the status line keeps whatever text it had.
            if (IsConnected && !AirPressureOK)
            {
                lblStatus.ForeColor = System.Drawing.Color.Red;
                lblStatus.Text = GetText("@Air pressure is low.");
            }
        }

        /// <summary>The products' choice ("NN - description") with the PLC's current product selected.</summary>
        void RefreshCurrentProduct()
        {
            // The flag is saved and restored rather than cleared afterwards, so a call from inside
            // the DataChange handler leaves InDataChange set for the rest of that handler.
            bool wasInDataChange = InDataChange;
            // Set while the list is rebuilt, so a combo box handler that checks the flag does not
            // write the selection back to the PLC.
            InDataChange = true;
            cmbCurrentProduct.Items.Clear();
            // Each entry is the two-digit number plus the description label's text; product 3
            // described as "Box" shows "03 - Box".
            for (int p = 0; p < 12; p++)
                cmbCurrentProduct.Items.Add(string.Format("{0:00} - {1}", p + 1, ProductItems[(int)PII.Description, p].Text));
            // Clearing the items also clears the selection, so a current product of 0 or above 12
            // leaves nothing selected.
            if (1 <= CurrentProductNumber && CurrentProductNumber <= 12)
                cmbCurrentProduct.SelectedIndex = CurrentProductNumber - 1;
            InDataChange = wasInDataChange;
        }

        /// <summary>A product's value (by PII) as the PLC holds it; null while there is no connection.</summary>
        public object ReadProductItem(int productNumber, PII pii)
        {
            // productNumber counts from 1, so 0 or 13 throws IndexOutOfRangeException; the result
            // is null before Connect because the Tag is not yet an item.
            return ReadOPCItem(ProductItems[(int)pii, productNumber - 1].Tag as OPCItem);
        }

        /// <summary>The description of a product as the products table shows it.</summary>
        public string GetProductDescription(int productNumber)
        {
            // Reads the label, so it returns what the PLC last reported (empty after SetText)
            // without asking the PLC.
            return ProductItems[(int)PII.Description, productNumber - 1].Text;
        }

        /// <summary>Writes a product's value (by PII) to the PLC, and to its current product's item when it is that product.</summary>
        public void WriteProductItem(int productNumber, PII pii, object value)
        {
            OPCItem item = ProductItems[(int)pii, productNumber - 1].Tag as OPCItem;
            // Before Connect, nothing is written.
            if (item == null) return;
            item.Write(value);
            // Keeps the PLC's current product copy in step when the edited product is the current
            // one: editing product 4 while CurrentProductNumber is 4 writes both the Product4 item
            // and the CurrentProduct item of that PII.
            if (productNumber == CurrentProductNumber && CurrentProductItems[(int)pii] != null)
                CurrentProductItems[(int)pii].Write(value);
        }

        /// <summary>Starts measuring the product being edited (its distance and width); false when the PLC cannot.</summary>
        public bool StartProductMeasurement()
        {
            // Requires a connection and the PLC in product edit mode, so in simulation it always
            // returns false.
            if (!IsConnected || !ProductEditMode) return false;
            // Records the current product as the one measured and marks earlier results as not
            // valid before the PLC is told to start.
            ProductBeingMeasured = CurrentProductNumber;
            MeasurementsAreValid = false;
            StartMeasurementItem.Write(true);
            return true;
        }

        public void CancelProductMeasurement()
        {
            // The PLC is told to stop only when connected and measuring; the local state is reset
            // in every case.
            if (IsConnected && MeasurementInProgress)
                StartMeasurementItem.Write(false);
            MeasurementInProgress = false;
            ProductBeingMeasured = 0;
        }

        /// <summary>Extends the first count segments (the product wizard's steps), retracts the others.</summary>
        public void SetSegmentsExtended(int count)
        {
            // Segments are numbered from 0 here: count 3 checks segments 1 to 3 and clears 4 to 9;
            // 0 or less clears all, and 9 or more checks all.
            for (int s = 0; s < SegmentItems.GetLength(1); s++)
            {
                PTransCheckBoxV2 manual = (PTransCheckBoxV2)SegmentItems[(int)SII.Manual, s];
                manual.Checked = s < count;
            }
        }

        /// <summary>Shows each segment's cycle counters against the maximum.</summary>
        void UpdateCycles()
        {
            for (int s = 0; s < SegmentItems.GetLength(1); s++)
            {
                // A counter with no item yet keeps its text, since DoCycleChange returns on null.
                DoCycleChange((PTransLabelV2)SegmentItems[(int)SII.CylinderCycles, s], ReadOPCItem(SegmentItems[(int)SII.CylinderCycles, s].Tag as OPCItem), MaxCylinderCycles);
                DoCycleChange((PTransLabelV2)SegmentItems[(int)SII.ValveCycles, s], ReadOPCItem(SegmentItems[(int)SII.ValveCycles, s].Tag as OPCItem), MaxValveCycles);
            }
        }

        /// <summary>A cycle counter's text; red once it reached its maximum (0: none).</summary>
        void DoCycleChange(PTransLabelV2 label, object value, int maxCycles)
        {
            if (value == null) return;
            // Convert.ToInt32 rounds a fractional value and throws on text that is not a number.
            int cycles = Convert.ToInt32(value);
            label.Text = Misc.Text.Number.Format((object)cycles, "N0");
            // A maximum of 0 means no limit and keeps the text black; with a maximum of 5,000, a
            // count of 5,000 or more turns red.
            label.ForeColor = maxCycles > 0 && cycles >= maxCycles ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        }

        string GetText(string sKeyFormat, params object[] args)
        {
            // Callers pass keys that start with "@", as the texts in RefreshControlStates do.
            return Msg.L(sKeyFormat, args).ToTranslatedString();
        }

        static string NumericItem(object value) { return Misc.Text.Number.Format(value); }
        /// <summary>
        /// Null gives an empty string; otherwise, surrounding spaces are trimmed.
        /// </summary>
        static string StringItem(object value) { return value == null ? "" : value.ToString().Trim(); }
        /// <summary>A value the PLC keeps in tenths.</summary>
        static string DivideBy10(object value) { return Misc.Text.Number.Format(Convert.ToDouble(value) / 10.0, "F1"); }
        /// <summary>
        /// The value is already a percentage and is not scaled: 42.5 gives 42.5%.
        /// </summary>
        static string FormatPercent(object value) { return Misc.Text.Number.Format(Convert.ToDouble(value), "F1") + "%"; }
        /// <summary>A speed limit (parts a minute).</summary>
        public string FormatMaxSpeed(object value) { return Misc.Text.Number.Format(Convert.ToInt32(value), "N0"); }

        void Event_btnProductSetupWizard_Click(object sender, EventArgs e)
        {
            // The field points to the wizard only while its modal dialog is open; using disposes
            // the wizard when the dialog closes, and the field is then cleared.
            using (ProductWizard = new FormDiverterProductWizard(this))
                ProductWizard.ShowDialog(this);
            ProductWizard = null;
        }

        void Event_chkProductEditMode_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made while the PLC's values are being shown, and changes made with
            // no connection, so only a user's click reaches the PLC.
            if (!IsConnected || InDataChange) return;
            // The cached flag is updated at once, so StartProductMeasurement sees the new mode
            // before the PLC reports it back.
            ProductEditMode = chkProductEditMode.Checked;
            ((OPCItem)chkProductEditMode.Tag).Write(ProductEditMode);
            RefreshControlStates();
        }

        /// <summary>The simulation's segments move as if the PLC drove them.</summary>
        void Event_tmrSimulation_Tick(object sender, EventArgs e)
        {
            SetSimulationTestText();
        }

        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            // Any button other than OK counts as Cancel.
            if (e.ButtonClicked == ControlButton.OK)
                OnOK();
            else
                OnCancel();
        }
    }

    /// <summary>The texts the diverter interface writes as keys of its localized texts.</summary>
    static class DiverterTextExtensions
    {
        public static string Localize(this string text) { return "@" + text; }
        public static string Dflt(this string text) { return "@" + text; }
    }
}
