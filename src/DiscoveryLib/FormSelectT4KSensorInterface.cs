/*
 * Lets the operator choose which discovered T4000 controller serves one sensor slot, named by
 * lane, inspection module and sensor index. The constructor reads the shared DiscoveredDevices
 * registry and DiscoveryConfiguration, fills up to eight buttons with controllers that no other
 * slot uses, and records which registry entry each button shows. A click, or the case of exactly
 * one free controller at construction, swaps the slot's configured MAC: the old address goes back
 * to the unassigned pool, the chosen one leaves it, and the chosen address is copied into the
 * slot's MACAddress with Copy. A click then closes the dialog through OnOK. Both stores are static
 * and shared with the rest of the program, so the edits take effect at once, not when the dialog
 * returns.
 */
using System;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.GUI;
using PopupDialogLib;
using Selmerix.Localization;
using System.Drawing;
using Misc;

namespace DiscoveryLib
{
    /// <summary>
    /// The OK, Cancel and Undo buttons come from PopupDialogBase; InitializeComponent here only
    /// moves them.
    /// </summary>
    public class FormSelectT4KSensorInterface : PopupDialogBase
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds the localized text lookups used by GetText; SetText clears it before ReSetText
        /// fills the captions.
        /// </summary>
        StrDict m_text = new StrDict();

        /// <summary>
        /// These three are zero-based indices into DiscoveryConfiguration.LaneConfiguration, its
        /// InspectionModuleConfiguration and that module's SensorConfiguration. Together they name
        /// the one sensor slot this dialog edits.
        /// </summary>
        int m_LaneNumber;
        int m_InspectNumber;
        int m_SensorNumber;
        PTransDevice[] m_pTransDeviceT4KSensorInterfaceDevice;
       
        int[] m_T4KSensorInterfaceIndex;
        /// <summary>
        /// Number of buttons filled with a free controller, from 0 to 8. Buttons at positions below
        /// it are the visible ones, and only their entries in m_T4KSensorInterfaceIndex are set.
        /// </summary>
        int m_T4KSensorInterfaceDeviceCount;

        private PTransHelpBox pTransHelpBoxSelectT4KSensorInterfacerDevice1;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice8;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice7;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice6;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice5;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice4;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice3;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice2;
        private PTransDevice pTransDeviceT4KSensorInterfaceDevice1;

        /// <summary>
        /// Lane, Inspect and Sensor must be valid indices in DiscoveryConfiguration, since SetText
        /// and the pressed-state test below index the configuration with them.
        /// </summary>
        public FormSelectT4KSensorInterface(int Lane, int Inspect, int Sensor)
            : base()
        {
            m_LaneNumber = Lane;
            m_InspectNumber = Inspect;
            m_SensorNumber = Sensor;

            //Initialize GUI components
            InitializeComponent();
            // m_LaneNumber, m_InspectNumber and m_SensorNumber must be set before this call,
            // because the text reads the sensor's name from the configuration at those indices.
            SetText();

            // The array order sets the button positions: button N is entry N-1. The handlers below
            // pass the same zero-based index.
            m_pTransDeviceT4KSensorInterfaceDevice = new PTransDevice[8] { pTransDeviceT4KSensorInterfaceDevice1, pTransDeviceT4KSensorInterfaceDevice2, pTransDeviceT4KSensorInterfaceDevice3, pTransDeviceT4KSensorInterfaceDevice4, pTransDeviceT4KSensorInterfaceDevice5, pTransDeviceT4KSensorInterfaceDevice6, pTransDeviceT4KSensorInterfaceDevice7, pTransDeviceT4KSensorInterfaceDevice8 };

            // The font is set on all eight buttons, including those hidden later.
            for (int i = 0; i < m_pTransDeviceT4KSensorInterfaceDevice.Length; i++)
            {
                m_pTransDeviceT4KSensorInterfaceDevice[i].Font = ProjectFonts.SelmerixDefaultFont14;
            }


            // Maps each button's position to its index in DiscoveredDevices.Devices, so a click
            // can find the device it shows. Only the first m_T4KSensorInterfaceDeviceCount entries
            // are filled.
            m_T4KSensorInterfaceIndex = new int[8];
            

            m_T4KSensorInterfaceDeviceCount = 0;

            // Buttons fill in discovery order. Only T4000 controllers that no other sensor slot
            // uses get a button.
            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                // Devices of any other type are skipped and use no button position.
                if (IsT4KSensorInterfaceController(DiscoveredDevices.Devices[i].DeviceType))
                {
                    // Reset for each controller, then set when any slot other than the edited one
                    // holds this controller's address. A match on the edited slot does not count,
                    // so the current assignment stays selectable.
                    bool bInUse = false;
                    //Don't permit the Sensor Interface device if it is already assigned to an item, otherwise permit it.
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        // Every lane, module and sensor is scanned; the loop does not stop at the
                        // first match.
                        for (int ln = 0; ln < DiscoveryConfiguration.NumberOfLanes; ln++)
                        {
                            if (DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules > 0)
                            {
                                for (int im = 0; im < DiscoveryConfiguration.LaneConfiguration[ln].NumberOfInspectionModules; im++)
                                {
                                    InspectionModuleDiscoveryConfiguration im_cfg = DiscoveryConfiguration.LaneConfiguration[ln].InspectionModuleConfiguration[im];
                                    if (im_cfg.NumberOfSensors > 0)
                                    {
                                        for (int s = 0; s < im_cfg.NumberOfSensors; s++)
                                        {
                                            // Only the device's primary MACAddress is compared
                                            // here. MACAddress2 is not checked, unlike in
                                            // DiscoveredDevices.DeviceIsPresent.
                                            if (DiscoveredDevices.Devices[i].MACAddress.Compare(im_cfg.SensorConfiguration[s].MACAddress))
                                            {
                                                //If the member of an array does not correspond the one currently assigned for this T4K sensor, 
                                                //then we should disable it for assignment.
                                                if (ln != m_LaneNumber || im != m_InspectNumber || s != m_SensorNumber)
                                                {
                                                    bInUse = true;
                                                }

                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // Free controllers beyond the eighth are dropped without notice. For example,
                    // with ten free T4000 units, only the first eight in discovery order get
                    // buttons.
                    if (!bInUse && m_T4KSensorInterfaceDeviceCount < m_pTransDeviceT4KSensorInterfaceDevice.Length)
                    {
                        // The button shows the primary MAC as text, along with the device's name.
                        m_pTransDeviceT4KSensorInterfaceDevice[m_T4KSensorInterfaceDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDeviceT4KSensorInterfaceDevice[m_T4KSensorInterfaceDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                        m_pTransDeviceT4KSensorInterfaceDevice[m_T4KSensorInterfaceDeviceCount].Visible = true;
                        // Keeps the registry index, so a click on this position can find the
                        // device again.
                        m_T4KSensorInterfaceIndex[m_T4KSensorInterfaceDeviceCount] = i;
                        // The controller already assigned to this sensor starts out pressed.
                        m_pTransDeviceT4KSensorInterfaceDevice[m_T4KSensorInterfaceDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
                        m_T4KSensorInterfaceDeviceCount++;
                    }


                    
                }
            }

            // Buttons past the last filled one are hidden. If no controller is free, all eight are
            // hidden.
            if (m_T4KSensorInterfaceDeviceCount < 8)
            {
                // For example, with a count of 3, positions 3 to 7 (buttons 4 to 8) are hidden.
                for (int i = m_T4KSensorInterfaceDeviceCount; i < 8; i++)
                {
                    m_pTransDeviceT4KSensorInterfaceDevice[i].Visible = false;
                }
            }

            // With no free controller, nothing is assigned. With two or more, the slot keeps its
            // address until the operator clicks one.
            if (m_T4KSensorInterfaceDeviceCount == 1)
            {
                // When exactly one controller is free, it is written into this sensor's
                // configuration right away and shown as pressed, before the operator clicks
                // anything.
                if (!DiscoveredDevices.Devices[m_T4KSensorInterfaceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress))
                {
                    // This follows the same order as the click handler: the old address is
                    // returned to the pool before Copy overwrites it, and then the chosen device
                    // is removed from the pool.
                    DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
                    DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_T4KSensorInterfaceIndex[0]].MACAddress);
                }
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_T4KSensorInterfaceIndex[0]].MACAddress);
                // Set even if the loop already pressed it, since after the copy this button always
                // matches the slot.
                m_pTransDeviceT4KSensorInterfaceDevice[0].IsPressed = true;
            }

            // This runs after the visibility is set, so the layout only sees the buttons that stay
            // shown.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceT4KSensorInterfaceDevice);

        }


        /// <summary>
        /// Disposes components only when disposing is true; the base dialog's Dispose runs in both
        /// cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
         

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1 = new PopupDialogLib.PTransHelpBox();
            this.pTransDeviceT4KSensorInterfaceDevice8 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceT4KSensorInterfaceDevice7 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceT4KSensorInterfaceDevice6 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceT4KSensorInterfaceDevice5 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceT4KSensorInterfaceDevice4 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceT4KSensorInterfaceDevice3 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceT4KSensorInterfaceDevice2 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceT4KSensorInterfaceDevice1 = new PopupDialogLib.PTransDevice();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(417, 562);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(517, 562);
            // 
            // buttonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(317, 562);
            // 
            // pTransHelpBoxSelectT4KSensorInterfacerDevice1
            // 
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.Location = new System.Drawing.Point(114, 75);
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.Name = "pTransHelpBoxSelectT4KSensorInterfacerDevice1";
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.TabIndex = 68;
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.Text = "`Click on the device below  that corresponds to this Sensor Interface.";
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceT4KSensorInterfaceDevice8
            // 
            this.pTransDeviceT4KSensorInterfaceDevice8.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice8.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice8.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice8.Location = new System.Drawing.Point(325, 460);
            this.pTransDeviceT4KSensorInterfaceDevice8.Name = "pTransDeviceT4KSensorInterfaceDevice8";
            this.pTransDeviceT4KSensorInterfaceDevice8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice8.TabIndex = 67;
            this.pTransDeviceT4KSensorInterfaceDevice8.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice8_ButtonPressed);
            // 
            // pTransDeviceT4KSensorInterfaceDevice7
            // 
            this.pTransDeviceT4KSensorInterfaceDevice7.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice7.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice7.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice7.Location = new System.Drawing.Point(325, 372);
            this.pTransDeviceT4KSensorInterfaceDevice7.Name = "pTransDeviceT4KSensorInterfaceDevice7";
            this.pTransDeviceT4KSensorInterfaceDevice7.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice7.TabIndex = 66;
            this.pTransDeviceT4KSensorInterfaceDevice7.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice7_ButtonPressed);
            // 
            // pTransDeviceT4KSensorInterfaceDevice6
            // 
            this.pTransDeviceT4KSensorInterfaceDevice6.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice6.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice6.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice6.Location = new System.Drawing.Point(325, 284);
            this.pTransDeviceT4KSensorInterfaceDevice6.Name = "pTransDeviceT4KSensorInterfaceDevice6";
            this.pTransDeviceT4KSensorInterfaceDevice6.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice6.TabIndex = 65;
            this.pTransDeviceT4KSensorInterfaceDevice6.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice6_ButtonPressed);
            // 
            // pTransDeviceT4KSensorInterfaceDevice5
            // 
            this.pTransDeviceT4KSensorInterfaceDevice5.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice5.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice5.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice5.Location = new System.Drawing.Point(325, 196);
            this.pTransDeviceT4KSensorInterfaceDevice5.Name = "pTransDeviceT4KSensorInterfaceDevice5";
            this.pTransDeviceT4KSensorInterfaceDevice5.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice5.TabIndex = 64;
            this.pTransDeviceT4KSensorInterfaceDevice5.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice5_ButtonPressed);
            // 
            // pTransDeviceT4KSensorInterfaceDevice4
            // 
            this.pTransDeviceT4KSensorInterfaceDevice4.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice4.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice4.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice4.Location = new System.Drawing.Point(33, 460);
            this.pTransDeviceT4KSensorInterfaceDevice4.Name = "pTransDeviceT4KSensorInterfaceDevice4";
            this.pTransDeviceT4KSensorInterfaceDevice4.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice4.TabIndex = 63;
            this.pTransDeviceT4KSensorInterfaceDevice4.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice4_ButtonPressed);
            // 
            // pTransDeviceT4KSensorInterfaceDevice3
            // 
            this.pTransDeviceT4KSensorInterfaceDevice3.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice3.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice3.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice3.Location = new System.Drawing.Point(33, 372);
            this.pTransDeviceT4KSensorInterfaceDevice3.Name = "pTransDeviceT4KSensorInterfaceDevice3";
            this.pTransDeviceT4KSensorInterfaceDevice3.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice3.TabIndex = 62;
            this.pTransDeviceT4KSensorInterfaceDevice3.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice3_ButtonPressed);
            // 
            // pTransDeviceT4KSensorInterfaceDevice2
            // 
            this.pTransDeviceT4KSensorInterfaceDevice2.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice2.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice2.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice2.Location = new System.Drawing.Point(33, 284);
            this.pTransDeviceT4KSensorInterfaceDevice2.Name = "pTransDeviceT4KSensorInterfaceDevice2";
            this.pTransDeviceT4KSensorInterfaceDevice2.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice2.TabIndex = 61;
            this.pTransDeviceT4KSensorInterfaceDevice2.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice2_ButtonPressed);
            // 
            // pTransDeviceT4KSensorInterfaceDevice1
            // 
            this.pTransDeviceT4KSensorInterfaceDevice1.Address = "";
            this.pTransDeviceT4KSensorInterfaceDevice1.DeviceName = null;
            this.pTransDeviceT4KSensorInterfaceDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Sensor;
            this.pTransDeviceT4KSensorInterfaceDevice1.IsPressed = false;
            this.pTransDeviceT4KSensorInterfaceDevice1.Location = new System.Drawing.Point(33, 196);
            this.pTransDeviceT4KSensorInterfaceDevice1.Name = "pTransDeviceT4KSensorInterfaceDevice1";
            this.pTransDeviceT4KSensorInterfaceDevice1.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceT4KSensorInterfaceDevice1.TabIndex = 60;
            this.pTransDeviceT4KSensorInterfaceDevice1.ButtonPressed += new EventHandler(pTransDeviceT4KSensorInterfaceDevice1_ButtonPressed);
            // 
            // FormSelectT4KSensorInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(617, 662);
            this.Controls.Add(this.pTransHelpBoxSelectT4KSensorInterfacerDevice1);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice8);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice7);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice6);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice5);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice4);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice3);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice2);
            this.Controls.Add(this.pTransDeviceT4KSensorInterfaceDevice1);
            this.EnableUndo = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Name = "FormSelectT4KSensorInterface";
            this.Text = "`FormSelectT4KSensorInterface";
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice1, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice2, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice3, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice4, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice5, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice6, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice7, 0);
            this.Controls.SetChildIndex(this.pTransDeviceT4KSensorInterfaceDevice8, 0);
            this.Controls.SetChildIndex(this.pTransHelpBoxSelectT4KSensorInterfacerDevice1, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Placement waits until load, after InitializeComponent has set the client size to 617 by
        /// 662.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }
        private void DoLayout()
        {
            // Passes the form's current Width and Height to LayoutHelper.PlaceOnScreen.
            LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        #region Text

        void SetText()
        {
            m_text.Clear();
            ReSetText();
        }

        /// <summary>
        /// Builds the help text and the title from the sensor's configured name, cast to Name and
        /// then to string.
        /// </summary>
        void ReSetText()
        {
            // The lane, module and sensor indices must be valid in DiscoveryConfiguration, or this
            // lookup throws.
            Selmerix.Localization.Name SensorName = (Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Name;


            // The result is the localized text for the key, followed by the sensor name in
            // parentheses.
            this.pTransHelpBoxSelectT4KSensorInterfacerDevice1.Text = GetText("@Select the device to use as this Sensor Interface.") + " (" + (string)SensorName + ")";
            // The same string becomes both the base dialog's Title and the form's Text.
            base.Title = this.Text = GetText("@Assign Sensor Interface") + " (" + (string)SensorName + ")";
        }

        /// <summary>
        /// Forwards the key and any arguments to m_text.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        #endregion Text


        /// <summary>
        /// Button 1 maps to index 0. Buttons 2 to 8 follow in order, matching the array built in
        /// the constructor.
        /// </summary>
        private void pTransDeviceT4KSensorInterfaceDevice1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(0);
        }

        private void pTransDeviceT4KSensorInterfaceDevice2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(1);
        }

        private void pTransDeviceT4KSensorInterfaceDevice3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(2);
        }

        private void pTransDeviceT4KSensorInterfaceDevice4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(3);
        }

        private void pTransDeviceT4KSensorInterfaceDevice5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(4);
        }

        private void pTransDeviceT4KSensorInterfaceDevice6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(5);
        }

        private void pTransDeviceT4KSensorInterfaceDevice7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(6);
        }

        private void pTransDeviceT4KSensorInterfaceDevice8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(7);
        }

        /// <summary>
        /// Index is a button position. It is valid only below m_T4KSensorInterfaceDeviceCount,
        /// which covers exactly the visible buttons.
        /// </summary>
        private void pTransDeviceT4KSensorInterfaceDevice_ButtonPressed(int Index)
        {
            //Device not already selected, select it.
            if (!DiscoveredDevices.Devices[m_T4KSensorInterfaceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress))
            {
                // The sensor's old address goes back to the unassigned pool. This has to read it
                // before the Copy two lines down replaces it with the chosen device's address.
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
                // The chosen controller leaves the unassigned pool, since it now belongs to this
                // sensor.
                DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_T4KSensorInterfaceIndex[Index]].MACAddress);
                // After this copy, the Compare above matches this device, so clicking it again
                // only closes the dialog.
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_T4KSensorInterfaceIndex[Index]].MACAddress);
            }

            

            // The dialog closes with OK even when the operator clicks the controller already
            // assigned. In that case the configuration is left unchanged.
            OnOK(this, new EventArgs());
        }

        /// <summary>
        /// This is the same test as DeviceTypesHelper.IsT4kInterface: only T4000 counts as a sensor
        /// interface controller.
        /// </summary>
        private bool IsT4KSensorInterfaceController(DeviceTypes DeviceType)
        {
            // No other DeviceTypes value is accepted, including the sensor kinds listed in
            // DeviceTypesHelper.IsT4KSensor.
            if(DeviceType == DeviceTypes.T4000)
            {
                return true;
            }
            else return false;

        }


    }
}
