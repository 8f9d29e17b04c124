/*
 * Builds a popup that offers up to eight discovered cameras for one sensor slot and writes the
 * chosen one into DiscoveryConfiguration. The constructor scans DiscoveredDevices and skips
 * devices that are not cameras or that another slot holds. It fills the button array in discovery
 * order and records in m_CameraDeviceIndex which device each button stands for. A single candidate
 * is assigned at once. Otherwise a button press runs the shared handler, which swaps the old and
 * new addresses in the unassigned-device list, copies the device's address, type and size into the
 * slot, and closes through OnOK. DiscoveryLayoutHelpers sizes the button group, and LayoutHelper
 * places the form when it loads.
 */
using System;
using System.Windows.Forms;
using GUIElementsLib;
using Misc.GUI;
using Selmerix.Localization;

namespace DiscoveryLib
{
    /// <summary>
    /// Lists up to eight discovered cameras that no other sensor slot holds. Writes the chosen one
    /// into the sensor slot given by Lane, Inspect and Sensor in DiscoveryConfiguration.
    /// </summary>
    public class FormSelectCamera : PopupDialogLib.PopupDialogBase
    {
        /// <summary>
        /// Holds the two localised strings, keyed by their "@" text. SetText fills it and GetText
        /// reads from it.
        /// </summary>
        readonly StrDict m_text = new StrDict();

        /// <summary>
        /// The eight device buttons in designer order, so position 0 is pTransDeviceCameraDevice1
        /// and position 7 is pTransDeviceCameraDevice8.
        /// </summary>
        private PopupDialogLib.PTransDevice[] m_pTransDeviceCameraDevice;
        /// <summary>
        /// Button position to device index. With m_CameraDeviceCount it is the only link the press
        /// handler has back to a discovered device.
        /// </summary>
        private int[] m_CameraDeviceIndex;
        private int m_CameraDeviceCount;

        /// <summary>
        /// The three slot numbers index LaneConfiguration, InspectionModuleConfiguration and
        /// SensorConfiguration directly, with no range check, so they must name an existing slot.
        /// </summary>
        private int m_LaneNumber;
        private int m_InspectNumber;
        private int m_SensorNumber;

        private System.ComponentModel.IContainer components = null;
        private PopupDialogLib.PTransHelpBox pTransHelpBoxSelectCameraDevice1;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice8;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice7;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice6;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice5;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice4;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice3;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice2;
        private PopupDialogLib.PTransDevice pTransDeviceCameraDevice1;

        public FormSelectCamera(int Lane, int Inspect, int Sensor)
        {
            // Must come first: the buttons and help box are created here, and both the array below
            // and SetText use them.
            InitializeComponent();

            // These must be set before SetText, because ReSetText reads the slot's name through
            // them.
            m_LaneNumber = Lane;
            m_InspectNumber = Inspect;
            m_SensorNumber = Sensor;
            SetText();

            // The array exists only after InitializeComponent. Built any earlier, it would hold
            // nulls.
            m_pTransDeviceCameraDevice = new PopupDialogLib.PTransDevice[] {pTransDeviceCameraDevice1, 
                                          pTransDeviceCameraDevice2, pTransDeviceCameraDevice3, 
                                          pTransDeviceCameraDevice4, pTransDeviceCameraDevice5, 
                                          pTransDeviceCameraDevice6, pTransDeviceCameraDevice7, 
                                          pTransDeviceCameraDevice8};

            // Layout later measures text in the same font (see DiscoveryLayoutHelpers.DoLayout).
            for (int i = 0; i < m_pTransDeviceCameraDevice.Length; i++)
            {
                m_pTransDeviceCameraDevice[i].Font = ProjectFonts.SelmerixDefaultFont14;
            }

            // Maps each button position to its index in DiscoveredDevices.Devices. Only the first
            // m_CameraDeviceCount entries are meaningful.
            m_CameraDeviceIndex = new int[8];
            // Example: the dialog is for slot (0,0,0). Device 0 is a camera in slot (0,1,0),
            // device 1 is not a camera, device 2 is the camera already in this slot, and device 3
            // is an unassigned camera. This gives button 0 for device 2 (pressed), button 1 for
            // device 3, a count of 2, and indices {2,3}.
            m_CameraDeviceCount = 0;

            // Configure buttons to point to the Camera.
            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                // Only monochrome and colour cameras are offered.
                if (IsCamera(DiscoveredDevices.Devices[i].DeviceType))
                {
                    // For "this" lane and inspect module location, check that we don't assign the camera twice.
                    bool already_used = false;
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        // Every configured slot in every lane is scanned. The loop does not stop
                        // early once a match sets already_used.
                        for (int lane = 0; lane < DiscoveryConfiguration.NumberOfLanes; lane++)
                        {
                            if (DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules > 0)
                            {
                                for (int inspect = 0; inspect < DiscoveryConfiguration.LaneConfiguration[lane].NumberOfInspectionModules; inspect++)
                                {
                                    // Each inspection module is read once per pass, and its
                                    // sensors are then compared by MAC address.
                                    InspectionModuleDiscoveryConfiguration identInspectConfig = DiscoveryConfiguration.LaneConfiguration[lane].InspectionModuleConfiguration[inspect];
                                    if (identInspectConfig.NumberOfSensors > 0)
                                    {
                                        for (int sensor = 0; sensor < identInspectConfig.NumberOfSensors; sensor++)
                                        {
                                            // A camera is hidden if any other slot in any lane
                                            // holds its MAC address. A match in this dialog's own
                                            // slot keeps it listed, so the current choice can be
                                            // shown.
                                            if (DiscoveredDevices.Devices[i].MACAddress.Compare(identInspectConfig.SensorConfiguration[sensor].MACAddress))
                                            {
                                                if (lane != m_LaneNumber || inspect != m_InspectNumber || sensor != m_SensorNumber)
                                                {
                                                    already_used = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A ninth or later usable camera gets no button, because the count is capped
                    // at the array length.
                    if (!already_used && m_CameraDeviceCount < m_pTransDeviceCameraDevice.Length)
                    {
                        // Buttons are filled in discovery order, with no gaps.
                        m_pTransDeviceCameraDevice[m_CameraDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDeviceCameraDevice[m_CameraDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                        m_pTransDeviceCameraDevice[m_CameraDeviceCount].Visible = true;
                        // Records which discovered device this position stands for, for use by the
                        // press handler.
                        m_CameraDeviceIndex[m_CameraDeviceCount] = i;
                        // The button for the camera already in this slot starts pressed.
                        m_pTransDeviceCameraDevice[m_CameraDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(
                            DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
                        // The count is both the next free position and, at the end, the number of
                        // visible buttons.
                        m_CameraDeviceCount++;
                    }
                }
            }

            // Make Unused Buttons Not Visible
            if (m_CameraDeviceCount < 8)
            {
                // With no usable camera all eight buttons are hidden. With eight or more, none are
                // hidden here.
                for (int i = m_CameraDeviceCount; i < 8; i++)
                {
                    // Hidden buttons are positions at or above m_CameraDeviceCount, whose
                    // m_CameraDeviceIndex entries were never set.
                    m_pTransDeviceCameraDevice[i].Visible = false;
                }
            }

            // A lone candidate other than the slot's camera is written to the slot at once, with
            // exposure 250, depth 1 and the device's own sensor size. As in the button handler, the
            // old and new addresses change places in the unassigned-device list.
            if (m_CameraDeviceCount == 1)  // If there is only one camera, just set it automatically.
            {
                // Compare finds a match when the lone candidate is already this slot's camera. In
                // that case nothing is written and only the button is pressed.
                if (!DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress))
                {
                    // The same five-field write as the press handler, done here in the constructor
                    // before OnLoad runs. The dialog is not closed.
                    DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
                    DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress);
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress);
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Exposure = 250;
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Depth = 1;
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].SensorType = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].DeviceType;
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].SensorWidth;
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].SensorHeight;
                }
                // Button 0 is pressed in both branches, since it is the only visible button.
                m_pTransDeviceCameraDevice[0].IsPressed = true;
            }

            // Runs after visibility is set, so the layout reflects the visible buttons.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceCameraDevice);
        }

        /// <summary>
        /// The base OnLoad runs first. Then the form is placed using its size at load time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();

        }

        /// <summary>
        /// Passes the form's current Width and Height to LayoutHelper.PlaceOnScreen.
        /// </summary>
        void DoLayout()
        {
            LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        void SetText()
        {
            // Cleared first, so repeated calls do not add duplicate keys. Each key is paired with
            // its Dflt text from Str.
            m_text.Clear();
            m_text.Add("@Assign Camera", Str.Assign_Camera.Dflt);
            m_text.Add("@Select the device to use as this camera.", Str.Select_the_device_to_use_as_this_camera_.Dflt);
            ReSetText();
        }

        void ReSetText()
        {
            // The sensor slot's name is added to both the title and the help text.
            Name inspectName= 
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Name;
            // The chained assignment gives Title and Text the same string, e.g. the assign text
            // followed by " (" plus the slot's name and ")". This replaces the designer's
            // placeholder text.
            Title = Text = GetText("@Assign Camera") + " (" + inspectName + ")";

            // Replaces the designer's placeholder help text with the localised prompt and the same
            // slot-name suffix.
            pTransHelpBoxSelectCameraDevice1.Text = GetText("@Select the device to use as this camera.") + " (" + inspectName + ")";
        }

        /// <summary>
        /// Passes args through to StrDict.GetText unchanged. Here it is only called with a key and
        /// no args.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Each of the eight handlers passes its button's zero-based position, so handler k passes
        /// k − 1.
        /// </summary>
        private void pTransDeviceCameraDevice1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(0);
        }

        private void pTransDeviceCameraDevice2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(1);
        }

        private void pTransDeviceCameraDevice3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(2);
        }

        private void pTransDeviceCameraDevice4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(3);
        }

        private void pTransDeviceCameraDevice5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(4);
        }

        private void pTransDeviceCameraDevice6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(5);
        }

        private void pTransDeviceCameraDevice7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(6);
        }

        private void pTransDeviceCameraDevice8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(7);
        }

        /// <summary>
        /// Index is a button position, which m_CameraDeviceIndex turns into a device. Choosing the
        /// camera already in the slot leaves everything unchanged. Either way the dialog then
        /// closes through OnOK.
        /// </summary>
        private void pTransDeviceCameraDevice_ButtonPressed(int Index)
        {
            // Index is only meaningful below m_CameraDeviceCount. Those positions are exactly the
            // visible buttons.
            if (!DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress))
            {
                // The old address must go back to the unassigned list before Copy overwrites it.
                // The new device then leaves that list.
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress);
                // Removing the new device after adding the old one keeps a re-chosen device off
                // the list.
                DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress);
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress);
                // Each new assignment resets exposure to 250 and depth to 1. Width and height come
                // from the chosen device.
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Exposure = 250;
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Depth = 1;
                // The slot's sensor type comes from the device, so a monochrome or colour camera
                // sets it to match.
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].SensorType = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].DeviceType;
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].SensorWidth;
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].InspectionModuleConfiguration[m_InspectNumber].SensorConfiguration[m_SensorNumber].Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].SensorHeight;
            }
            // OnOK is reached even when the choice is unchanged, so any press ends the dialog.
            OnOK(this, new EventArgs());
        }

        /// <summary>
        /// Only these two DeviceTypes values count as cameras. Every other discovered device is
        /// left out of the list.
        /// </summary>
        private bool IsCamera( DeviceTypes DeviceType )
        {
            return (DeviceType == DeviceTypes.MonochromeCamera || DeviceType == DeviceTypes.ColorCamera);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, and only if one was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: two columns of four 250 x 70 buttons at x 33 and 325, with rows 88
        /// pixels apart from y 196. Each button's ButtonPressed event is wired to its own handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.pTransHelpBoxSelectCameraDevice1 = new PopupDialogLib.PTransHelpBox();
            this.pTransDeviceCameraDevice8 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceCameraDevice7 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceCameraDevice6 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceCameraDevice5 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceCameraDevice4 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceCameraDevice3 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceCameraDevice2 = new PopupDialogLib.PTransDevice();
            this.pTransDeviceCameraDevice1 = new PopupDialogLib.PTransDevice();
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
            // pTransHelpBoxSelectCameraDevice1
            // 
            this.pTransHelpBoxSelectCameraDevice1.BackColor = System.Drawing.Color.White;
            this.pTransHelpBoxSelectCameraDevice1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTransHelpBoxSelectCameraDevice1.Location = new System.Drawing.Point(114, 75);
            this.pTransHelpBoxSelectCameraDevice1.Name = "pTransHelpBoxSelectCameraDevice1";
            this.pTransHelpBoxSelectCameraDevice1.Size = new System.Drawing.Size(378, 88);
            this.pTransHelpBoxSelectCameraDevice1.TabIndex = 68;
            this.pTransHelpBoxSelectCameraDevice1.Text = "`Click on the device below  that corresponds to this Camera.";
            this.pTransHelpBoxSelectCameraDevice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pTransDeviceCameraDevice8
            // 
            this.pTransDeviceCameraDevice8.Address = "";
            this.pTransDeviceCameraDevice8.DeviceName = null;
            this.pTransDeviceCameraDevice8.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice8.IsPressed = false;
            this.pTransDeviceCameraDevice8.Location = new System.Drawing.Point(325, 460);
            this.pTransDeviceCameraDevice8.Name = "pTransDeviceCameraDevice8";
            this.pTransDeviceCameraDevice8.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice8.TabIndex = 67;
            this.pTransDeviceCameraDevice8.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice8_ButtonPressed);
            // 
            // pTransDeviceCameraDevice7
            // 
            this.pTransDeviceCameraDevice7.Address = "";
            this.pTransDeviceCameraDevice7.DeviceName = null;
            this.pTransDeviceCameraDevice7.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice7.IsPressed = false;
            this.pTransDeviceCameraDevice7.Location = new System.Drawing.Point(325, 372);
            this.pTransDeviceCameraDevice7.Name = "pTransDeviceCameraDevice7";
            this.pTransDeviceCameraDevice7.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice7.TabIndex = 66;
            this.pTransDeviceCameraDevice7.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice7_ButtonPressed);
            // 
            // pTransDeviceCameraDevice6
            // 
            this.pTransDeviceCameraDevice6.Address = "";
            this.pTransDeviceCameraDevice6.DeviceName = null;
            this.pTransDeviceCameraDevice6.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice6.IsPressed = false;
            this.pTransDeviceCameraDevice6.Location = new System.Drawing.Point(325, 284);
            this.pTransDeviceCameraDevice6.Name = "pTransDeviceCameraDevice6";
            this.pTransDeviceCameraDevice6.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice6.TabIndex = 65;
            this.pTransDeviceCameraDevice6.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice6_ButtonPressed);
            // 
            // pTransDeviceCameraDevice5
            // 
            this.pTransDeviceCameraDevice5.Address = "";
            this.pTransDeviceCameraDevice5.DeviceName = null;
            this.pTransDeviceCameraDevice5.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice5.IsPressed = false;
            this.pTransDeviceCameraDevice5.Location = new System.Drawing.Point(325, 196);
            this.pTransDeviceCameraDevice5.Name = "pTransDeviceCameraDevice5";
            this.pTransDeviceCameraDevice5.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice5.TabIndex = 64;
            this.pTransDeviceCameraDevice5.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice5_ButtonPressed);
            // 
            // pTransDeviceCameraDevice4
            // 
            this.pTransDeviceCameraDevice4.Address = "";
            this.pTransDeviceCameraDevice4.DeviceName = null;
            this.pTransDeviceCameraDevice4.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice4.IsPressed = false;
            this.pTransDeviceCameraDevice4.Location = new System.Drawing.Point(33, 460);
            this.pTransDeviceCameraDevice4.Name = "pTransDeviceCameraDevice4";
            this.pTransDeviceCameraDevice4.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice4.TabIndex = 63;
            this.pTransDeviceCameraDevice4.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice4_ButtonPressed);
            // 
            // pTransDeviceCameraDevice3
            // 
            this.pTransDeviceCameraDevice3.Address = "";
            this.pTransDeviceCameraDevice3.DeviceName = null;
            this.pTransDeviceCameraDevice3.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice3.IsPressed = false;
            this.pTransDeviceCameraDevice3.Location = new System.Drawing.Point(33, 372);
            this.pTransDeviceCameraDevice3.Name = "pTransDeviceCameraDevice3";
            this.pTransDeviceCameraDevice3.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice3.TabIndex = 62;
            this.pTransDeviceCameraDevice3.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice3_ButtonPressed);
            // 
            // pTransDeviceCameraDevice2
            // 
            this.pTransDeviceCameraDevice2.Address = "";
            this.pTransDeviceCameraDevice2.DeviceName = null;
            this.pTransDeviceCameraDevice2.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice2.IsPressed = false;
            this.pTransDeviceCameraDevice2.Location = new System.Drawing.Point(33, 284);
            this.pTransDeviceCameraDevice2.Name = "pTransDeviceCameraDevice2";
            this.pTransDeviceCameraDevice2.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice2.TabIndex = 61;
            this.pTransDeviceCameraDevice2.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice2_ButtonPressed);
            // 
            // pTransDeviceCameraDevice1
            // 
            this.pTransDeviceCameraDevice1.Address = "";
            this.pTransDeviceCameraDevice1.DeviceName = null;
            this.pTransDeviceCameraDevice1.DeviceType = default(PopupDialogLib.PTransDevice.DeviceTypes);
            this.pTransDeviceCameraDevice1.IsPressed = false;
            this.pTransDeviceCameraDevice1.Location = new System.Drawing.Point(33, 196);
            this.pTransDeviceCameraDevice1.Name = "pTransDeviceCameraDevice1";
            this.pTransDeviceCameraDevice1.Size = new System.Drawing.Size(250, 70);
            this.pTransDeviceCameraDevice1.TabIndex = 60;
            this.pTransDeviceCameraDevice1.ButtonPressed += new System.EventHandler(this.pTransDeviceCameraDevice1_ButtonPressed);
            // 
            // FormSelectCamera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 662);
            this.Controls.Add(this.pTransHelpBoxSelectCameraDevice1);
            this.Controls.Add(this.pTransDeviceCameraDevice8);
            this.Controls.Add(this.pTransDeviceCameraDevice7);
            this.Controls.Add(this.pTransDeviceCameraDevice6);
            this.Controls.Add(this.pTransDeviceCameraDevice5);
            this.Controls.Add(this.pTransDeviceCameraDevice4);
            this.Controls.Add(this.pTransDeviceCameraDevice3);
            this.Controls.Add(this.pTransDeviceCameraDevice2);
            this.Controls.Add(this.pTransDeviceCameraDevice1);
            this.EnableUndo = true;
            this.Name = "FormSelectCamera";
            this.Text = "`FormSelectCamera";
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice1, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice2, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice3, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice4, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice5, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice6, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice7, 0);
            this.Controls.SetChildIndex(this.pTransDeviceCameraDevice8, 0);
            this.Controls.SetChildIndex(this.pTransHelpBoxSelectCameraDevice1, 0);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Shared sizing for groups of device buttons.
    /// </summary>
    internal static class DiscoveryLayoutHelpers
    {
        /// <summary>
        /// Takes the whole button array, hidden buttons included, and lets
        /// LayoutHelper.LayoutVerticalGroup size it with the settings below.
        /// </summary>
        public static void DoLayout(PopupDialogLib.PTransDevice[] whichGroup)
        {
            TextLayoutInfo BtnLayoutInfo = new TextLayoutInfo();
            // Each button gets 90 x 10 pixels (260 - 170, 80 - 70) added to its text size. MinSize
            // below keeps it at least 250 x 70, the designer size.
            int Width = 260 - 170;
            int Height = 80 - 70;
            BtnLayoutInfo.ExtraSpace = new System.Drawing.Size(Width, Height);
            BtnLayoutInfo.MinSize = new System.Drawing.Size(250, 70);
            // Uses the same 14-point font the constructor sets on the buttons, so the measured
            // text matches what is drawn.
            BtnLayoutInfo.LayoutFont = ProjectFonts.SelmerixDefaultFont14;

            // The visibility set in the constructor is already in place when this runs.
            LayoutHelper.LayoutVerticalGroup(whichGroup, BtnLayoutInfo);
        }
    }
}
