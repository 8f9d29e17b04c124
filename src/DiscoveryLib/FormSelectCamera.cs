/*
 * Builds a camera-picker dialog for one sensor of an inspection module and writes the operator's
 * choice straight into the shared discovery configuration. The constructor scans every discovered
 * camera and skips those whose address another sensor in any lane already holds. It fills up to
 * eight buttons in discovery order and copies the module's settings into a snapshot before
 * anything is edited. A button press, or the automatic pick when only one camera is free, copies
 * that camera's address and data into the sensor and, for a dual-snap pair, into its partner slot.
 * OK moves each address that differs from the snapshot between the unassigned pool and use, while
 * Cancel writes the snapshot back instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GUIElementsLib;
using Misc.GUI;
using Misc.Intellispec;
using PopupDialogLib;
using Misc.Exceptions;
using Str = Selmerix.Localization.Str;

namespace DiscoveryLib
{
    /// <summary>
    /// Lets the operator assign a discovered, unused camera to one sensor slot of an inspection
    /// module. It shows up to eight candidates, keeps a snapshot so cancel can restore the
    /// settings, and updates the unassigned-device pool on OK.
    /// </summary>
    public class FormSelectCamera: PopupDialogBase
    {
        /// <summary>
        /// Holds this dialog's localizable strings, keyed by the "@" phrases used in SetText.
        /// </summary>
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
        /// <summary>
        /// Lane, Inspect and Sensor index into DiscoveryConfiguration and must be in range for the
        /// configuration they name.
        /// </summary>
        public FormSelectCamera(int Lane, int Inspect,int Sensor)
        {
            // These three indexes fix which sensor is edited for the dialog's whole life. The
            // in-use scan below also reads them, so that the sensor's own current camera is not
            // counted as taken.
            m_LaneNumber = Lane;
            m_InspectNumber = Inspect;
            m_SensorNumber = Sensor;
            // Set before InitializeComponent and SetText, because ReSetText reads this sensor's
            // Name from m_InspectConfig.
            m_InspectConfig = DiscoveryConfiguration.LaneConfiguration[Lane].InspectionModuleConfiguration[Inspect]; 
            // InitializeComponent creates the help box and the eight device buttons, so it must
            // run before anything below touches them.
            InitializeComponent();
            // SetText writes to the title and to the help box, so it has to come after
            // InitializeComponent.
            SetText();
            
            // Built after InitializeComponent; before that call the button fields are still null.
            // Slot order here is the display order and matches the zero-based indexes passed by
            // the button handlers.
            m_pTransDeviceCameraDevice = new PTransDevice[] { pTransDeviceCameraDevice1, pTransDeviceCameraDevice2, pTransDeviceCameraDevice3, pTransDeviceCameraDevice4, pTransDeviceCameraDevice5, pTransDeviceCameraDevice6, pTransDeviceCameraDevice7, pTransDeviceCameraDevice8 };

            // SaveInspectConfiguration fills this object's existing fields, sensor entries and
            // address objects through assignment and Copy. It does not replace them, so this
            // object must be created before that call.
            m_SaveConfig = new InspectionModuleDiscoveryConfiguration();
            // The snapshot is taken before the single-camera auto-select below changes the
            // configuration. This lets cancel and OnOK compare against the state from before the
            // dialog opened.
            SaveInspectConfiguration();
            // Read once, from the sensor being edited, so both assignment paths use the type the
            // dialog opened with.
            m_isDualSnapCamera = (m_InspectConfig.SensorConfiguration[m_SensorNumber].DualSnapType != DualSnapTypes.Type_None);

            // The font goes on all eight buttons, including the ones hidden later, so a button
            // shows the same font whichever slot it fills.
            for (int i1 = 0; i1 < m_pTransDeviceCameraDevice.Length; i1++)
            {
                m_pTransDeviceCameraDevice[i1].Font = ProjectFonts.SelmerixDefaultFont14;
            }
            // Maps a button slot to its index in DiscoveredDevices. One entry per button, so it
            // holds at most eight.
            m_CameraDeviceIndex = new int[8];
            // After the scan this holds the number of filled slots, from 0 to 8. Slots 0 up to
            // this count minus one are valid in m_CameraDeviceIndex and visible.
            m_CameraDeviceCount = 0;
            // Each discovered device is checked in turn, and devices that IsCamera rejects are
            // skipped without taking a slot.
            for (int ndxDevice = 0; ndxDevice < DiscoveredDevices.Count; ndxDevice++)
            {
                // Skips a camera when its MAC is used as MACAddress by any other sensor in any
                // lane, or as MACAddress2 by a muxed one. Cameras that are not found in use fill
                // the buttons in discovery order.
                if (IsCamera(DiscoveredDevices.Devices[ndxDevice].DeviceType))
                {
                    // Reset for each device, so an earlier device's match has no effect on this
                    // one.
                    bool foundDevice = false;
                        // With no lanes, none of the loops run, foundDevice stays false, and every
                        // discovered camera is offered.
                        if (DiscoveryConfiguration.NumberOfLanes > 0)
                        {
                            for (int ndxLane = 0; ndxLane < DiscoveryConfiguration.NumberOfLanes; ndxLane++) //for each lane
                            {
                                if (DiscoveryConfiguration.LaneConfiguration[ndxLane].NumberOfInspectionModules > 0)
                                {
                                    for (int ndxModule = 0; ndxModule < DiscoveryConfiguration.LaneConfiguration[ndxLane].NumberOfInspectionModules; ndxModule++) //for each inspect module 
                                    {
                                        // Local alias for the module being checked in the scan,
                                        // which is not necessarily the module being edited.
                                        InspectionModuleDiscoveryConfiguration inspection = DiscoveryConfiguration.LaneConfiguration[ndxLane].InspectionModuleConfiguration[ndxModule]; 
                                        if (inspection.NumberOfSensors > 0)
                                        {
                                            for (int ndxSensor = 0; ndxSensor < inspection.NumberOfSensors; ndxSensor++) //for each inspection sensor
                                            {
                                                // The second address is checked only for muxed
                                                // sensor types.
                                                bool mux = DeviceTypesHelper.IsMuxedCameraConfig(inspection.SensorConfiguration[ndxSensor].SensorType);//is mux camera.
                                                // A match on the primary address takes precedence.
                                                // The else branch tests MACAddress2 only when the
                                                // primary address did not match.
                                                if (DiscoveredDevices.Devices[ndxDevice].MACAddress.Compare(inspection.SensorConfiguration[ndxSensor].MACAddress)) 
                                                {
                                                    // A match on the sensor being edited does not count,
                                                    // so the camera already assigned to it stays on
                                                    // offer.
                                                    if (ndxLane != m_LaneNumber || ndxModule != m_InspectNumber || ndxSensor != m_SensorNumber)
                                                    {
                                                        // Nothing clears the flag again for this device, so
                                                        // one match on any other sensor is enough to hide
                                                        // the camera.
                                                        foundDevice = true;
                                                    }
                                                }
                                                else if (mux && DiscoveredDevices.Devices[ndxDevice].MACAddress.Compare(inspection.SensorConfiguration[ndxSensor].MACAddress2))
                                                {
                                                    // The same self-exclusion applies here, so a muxed
                                                    // sensor's own second camera also stays on offer
                                                    // when that sensor is the one being edited.
                                                    if (ndxLane != m_LaneNumber || ndxModule != m_InspectNumber || ndxSensor != m_SensorNumber)
                                                    {
                                                        foundDevice = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The second test caps the list at eight. Once all buttons are filled, any
                        // further free cameras are not shown and get no entry in
                        // m_CameraDeviceIndex.
                        if (!foundDevice && m_CameraDeviceCount < m_pTransDeviceCameraDevice.Length)
                        {
                            // The button shows the address as text from MACToString, together with
                            // the device's Name.
                            m_pTransDeviceCameraDevice[m_CameraDeviceCount].Address = DiscoveredDevices.Devices[ndxDevice].MACAddress.MACToString ();
                            m_pTransDeviceCameraDevice[m_CameraDeviceCount].DeviceName = DiscoveredDevices.Devices[ndxDevice].Name;
                            m_pTransDeviceCameraDevice[m_CameraDeviceCount].Visible = true;
                            // Records which DiscoveredDevices entry this slot stands for. The
                            // button handlers and the auto-select below read it back by slot
                            // number.
                            m_CameraDeviceIndex[m_CameraDeviceCount] = ndxDevice;
                            // The button for the camera now assigned to this sensor starts
                            // pressed.
                            m_pTransDeviceCameraDevice[m_CameraDeviceCount].IsPressed = (DiscoveredDevices.Devices[ndxDevice].MACAddress.Compare(m_InspectConfig.SensorConfiguration[m_SensorNumber].MACAddress));
                            // Advancing only on a filled slot keeps the buttons packed from slot 0
                            // with no gaps, whatever the device indexes are.
                            m_CameraDeviceCount++;
                        }
                }
            }
            // Unused slots are hidden; with no free cameras all eight are hidden.
            if (m_CameraDeviceCount < 8)
            {
                // For example, with three free cameras, slots 3 through 7 are hidden and slots 0
                // through 2 stay visible.
                for (int i1 = m_CameraDeviceCount; i1 < 8; i1++)
                {
                    m_pTransDeviceCameraDevice[i1].Visible = false;
                }
            }
            // With exactly one candidate, it is assigned straight away and shown pressed. The
            // dialog stays open, and the unassigned pool is brought up to date only by OnOK's
            // comparison with the snapshot.
            if (m_CameraDeviceCount == 1)
            {
                //Only One Camera so Select It
                if (m_InspectConfig.SensorConfiguration[m_SensorNumber].MACAddress != DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress)
                {
                    // The address is written into the sensor's existing address object through
                    // Copy rather than by swapping the reference.
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress);
                    // Assigning a camera always resets ImageFlip to 0 and Depth to 1.
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].ImageFlip = 0;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].Depth = 1;
                    // The sensor type is taken from the discovered device's type. It is set even
                    // when the device reported no camera data.
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].SensorType = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].DeviceType;
                    // Model, exposure, encoding, sizes and offsets are copied only when the device
                    // reported camera data. Otherwise the sensor keeps its earlier values for
                    // these fields.
                    if (DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.HasValue)
                    {
                        // CameraModel and DualSnapCapable both come from the reported model name.
                        // DualSnapCapable is decided by DeviceTypesHelper from that name alone.
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].CameraModel = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.DeviceModelName;
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].DualSnapCapable = DeviceTypesHelper.IsDualSnapCapableCamera(DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.DeviceModelName);
                        // The default exposure depends on the sensor's own DualSnapType and the
                        // model name. An Intensity sensor gets 6000 if the model name contains
                        // "1280" and 13000 otherwise. Every other type gets 250.
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].Exposure = ((m_InspectConfig.SensorConfiguration[m_SensorNumber].DualSnapType == DualSnapTypes.Type_Intensity) ? (DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.DeviceModelName.Contains("1280") ? 6000 : 13000) : 250);
                        // Pixel encoding, the full sensor size and the field-of-view size are
                        // copied as separate values. SensorWidth and SensorHeight take the sensor
                        // dimensions, while Width and Height take the FOV dimensions.
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].PixelEncodingType = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.PixelEncodingType;
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].SensorWidth = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.SensorWidth;
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].SensorHeight = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.SensorHeight;
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVWidth;
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVHeight;
                        // The X and Y offsets place the field of view on the sensor and come from
                        // the same camera data record.
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].CameraXOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.XOffset; 
                        m_InspectConfig.SensorConfiguration[m_SensorNumber].CameraYOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.YOffset;
                    }
                    // A dual-snap pair shares one physical camera, so the partner slot gets the
                    // same address and camera data.
                    if (m_isDualSnapCamera)
                    {
                        // The partner slot of a dual-snap pair sits next to this one. A Sharpness
                        // sensor pairs with the next index and any other type with the previous
                        // one, so Sharpness sensor 2 pairs with 3 and sensor 3 pairs back with 2.
                        // The partner index must exist in SensorConfiguration.
                        int i1 = ((m_InspectConfig.SensorConfiguration[m_SensorNumber].DualSnapType == DualSnapTypes.Type_Sharpness) ? (m_SensorNumber + 1) : (m_SensorNumber - 1));
                        // The partner slot is overwritten with the same address, flip, depth and
                        // type as the edited sensor.
                        m_InspectConfig.SensorConfiguration[i1].MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].MACAddress);
                        m_InspectConfig.SensorConfiguration[i1].ImageFlip = 0;
                        m_InspectConfig.SensorConfiguration[i1].Depth = 1;
                        m_InspectConfig.SensorConfiguration[i1].SensorType = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].DeviceType;
                        // This block copies the same camera data as the main one except
                        // DualSnapCapable, which is not written for the partner here.
                        if (DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.HasValue)
                        {
                            m_InspectConfig.SensorConfiguration[i1].CameraModel = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.DeviceModelName;
                            // The exposure uses the partner's own DualSnapType, so the two slots
                            // of a pair can get different defaults. For example, if the partner is
                            // Intensity and the camera's model name contains "1280", the partner
                            // gets 6000 while a non-Intensity edited sensor gets 250.
                            m_InspectConfig.SensorConfiguration[i1].Exposure = ((m_InspectConfig.SensorConfiguration[i1].DualSnapType == DualSnapTypes.Type_Intensity) ? (DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.DeviceModelName.Contains("1280") ? 6000 : 13000) : 250);
                            m_InspectConfig.SensorConfiguration[i1].PixelEncodingType = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.PixelEncodingType;
                            m_InspectConfig.SensorConfiguration[i1].SensorWidth = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.SensorWidth;
                            m_InspectConfig.SensorConfiguration[i1].SensorHeight = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.SensorHeight;
                            m_InspectConfig.SensorConfiguration[i1].Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVWidth;
                            m_InspectConfig.SensorConfiguration[i1].Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.FOVHeight;
                            m_InspectConfig.SensorConfiguration[i1].CameraXOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.XOffset;
                            m_InspectConfig.SensorConfiguration[i1].CameraYOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[0]].CameraData_.Value.YOffset;
                        }
                    }
                }
                // The button is set pressed whether or not the assignment above ran. If the camera
                // was already assigned, the scan had already set it pressed.
                m_pTransDeviceCameraDevice[0].IsPressed = true;
            }
            // Runs once the visibility of all eight buttons is settled.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDeviceCameraDevice);
        }

        #region BetterFinalize

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose. The base class then
            // releases the rest, including the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.pTransDeviceCameraDevice8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.pTransDeviceCameraDevice1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.Camera;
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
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
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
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

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // The base handler runs first, so its load handling finishes before the form is
            // positioned.
            base.OnLoad(e);
            // Places the form using its final size, which is only known once loading has begun.
            DoLayout();
        }

        private void DoLayout()
        {
            // Passes the form's current Width and Height so LayoutHelper can place it on the
            // screen.
            LayoutHelper.PlaceOnScreen(this,this.Width,this.Height);
        }

        private void SetText()
        {
            // Keys start with "@" and map to the default localized strings. The dictionary is
            // cleared first so that calling this again does not add the same keys twice.
            m_text.Clear();
            // Each entry pairs an "@" key with its default text. GetText looks up these same keys
            // in ReSetText.
            m_text.Add("@Assign Camera", Str.Assign_Camera.Dflt);
            m_text.Add("@Select the device to use as this camera.", Str.Select_the_device_to_use_as_this_camera_.Dflt);
            // ReSetText builds the displayed strings from the dictionary just filled, so it must
            // run after the Add calls.
            ReSetText();
        }

        private void ReSetText()
        {
            // Both the title and the help text end with the sensor name in parentheses, as in
            // "Assign Camera (<sensor name>)".
            Selmerix.Localization.Name sInspectionName =  (Selmerix.Localization.Name)m_InspectConfig.SensorConfiguration[m_SensorNumber].Name;
            // The chained assignment gives Text and Title the same string.
            this.Title = this.Text = this.GetText("@Assign Camera") + " (" + sInspectionName + ")";
            pTransHelpBoxSelectCameraDevice1.Text = this.GetText("@Select the device to use as this camera.") + " (" + sInspectionName + ")";
        }

        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            // All lookups go through m_text. The args are passed on unchanged and are empty for
            // both calls in this class.
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Buttons 1 to 8 pass slot indexes 0 to 7.
        /// </summary>
        private void pTransDeviceCameraDevice1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDeviceCameraDevice_ButtonPressed(0);
        }

        private void pTransDeviceCameraDevice2_ButtonPressed(object sender, EventArgs e)
        {
            // Each handler below differs only in the fixed slot number it passes.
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
        /// Index is the zero-based button slot and is looked up through m_CameraDeviceIndex.
        /// Pressing the camera already assigned changes nothing but still confirms the dialog.
        /// </summary>
        private void pTransDeviceCameraDevice_ButtonPressed(int Index)
        {
            // When the pressed camera is already assigned to the sensor, all writes are skipped,
            // and only the OnOK call below runs.
            if (DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress != m_InspectConfig.SensorConfiguration[m_SensorNumber].MACAddress)
            {
                // The camera being replaced goes back to the unassigned pool before the chosen one
                // is taken out of it.
                DiscoveryConfiguration.AddUnassignedDevice(m_InspectConfig.SensorConfiguration[m_SensorNumber].MACAddress);
                // These two calls change the pool right away. OnOK, called at the end, then
                // compares every sensor with the snapshot and makes the same kind of Add and
                // Remove calls for any address that changed.
                DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress);
                // As in the constructor, the address is copied into the sensor's existing address
                // object.
                m_InspectConfig.SensorConfiguration[m_SensorNumber].MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress);
                m_InspectConfig.SensorConfiguration[m_SensorNumber].ImageFlip = 0;
                m_InspectConfig.SensorConfiguration[m_SensorNumber].Depth = 1;
                // From here on, this block sets the same fields with the same rules as the
                // constructor's single-camera branch, but takes them from the pressed slot's
                // device.
                m_InspectConfig.SensorConfiguration[m_SensorNumber].SensorType = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].DeviceType;
                if (DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.HasValue)
                {
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].CameraModel = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.DeviceModelName;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].DualSnapCapable = DeviceTypesHelper.IsDualSnapCapableCamera(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.DeviceModelName);
                    // The exposure depends on this sensor's DualSnapType and the model name:
                    // Intensity gets 6000 with "1280" in the name and 13000 without it, and any
                    // other type gets 250.
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].Exposure = ((m_InspectConfig.SensorConfiguration[m_SensorNumber].DualSnapType == DualSnapTypes.Type_Intensity) ? (DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.DeviceModelName.Contains("1280") ? 6000 : 13000) : 250);
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].PixelEncodingType = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].SensorWidth = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.SensorWidth;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].SensorHeight = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.SensorHeight;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.FOVWidth;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.FOVHeight;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].CameraXOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.XOffset;
                    m_InspectConfig.SensorConfiguration[m_SensorNumber].CameraYOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.YOffset;
                }
                if (m_isDualSnapCamera)
                {
                    // Same partner rule as in the constructor: Sharpness pairs with m_SensorNumber
                    // + 1, any other type with m_SensorNumber - 1.
                    int i1 = ((m_InspectConfig.SensorConfiguration[m_SensorNumber].DualSnapType == DualSnapTypes.Type_Sharpness) ? (m_SensorNumber + 1) : (m_SensorNumber - 1));
                    // The partner gets the same address, so both halves of the pair point at one
                    // camera.
                    m_InspectConfig.SensorConfiguration[i1].MACAddress.Copy(DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].MACAddress);
                    m_InspectConfig.SensorConfiguration[i1].ImageFlip = 0;
                    m_InspectConfig.SensorConfiguration[i1].Depth = 1;
                    m_InspectConfig.SensorConfiguration[i1].SensorType = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].DeviceType;
                    if (DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.HasValue)
                    {
                        m_InspectConfig.SensorConfiguration[i1].CameraModel = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.DeviceModelName;
                        // The partner's exposure follows its own DualSnapType, just as in the
                        // constructor.
                        m_InspectConfig.SensorConfiguration[i1].Exposure = ((m_InspectConfig.SensorConfiguration[i1].DualSnapType == DualSnapTypes.Type_Intensity) ? (DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.DeviceModelName.Contains("1280") ? 6000 : 13000) : 250);
                        m_InspectConfig.SensorConfiguration[i1].PixelEncodingType = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.PixelEncodingType;
                        m_InspectConfig.SensorConfiguration[i1].SensorWidth = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.SensorWidth;
                        m_InspectConfig.SensorConfiguration[i1].SensorHeight = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.SensorHeight;
                        m_InspectConfig.SensorConfiguration[i1].Width = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.FOVWidth;
                        m_InspectConfig.SensorConfiguration[i1].Height = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.FOVHeight;
                        m_InspectConfig.SensorConfiguration[i1].CameraXOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.XOffset;
                        m_InspectConfig.SensorConfiguration[i1].CameraYOffset = DiscoveredDevices.Devices[m_CameraDeviceIndex[Index]].CameraData_.Value.YOffset;
                    }
                }
            }
            // A press commits at once; the operator does not also need to click OK.
            OnOK(this, new EventArgs());
        }

        /// <summary>
        /// For every address that differs from the snapshot, the old device returns to the
        /// unassigned pool and the new one is removed from it. This runs before the base handling.
        /// </summary>
        protected override void OnOK(object sender, EventArgs e)
        {
           // With no sensors, the sensor loop is skipped and only the lighting board checks below
           // run.
           if (m_InspectConfig.NumberOfSensors > 0)
            {
                // The current sensor count bounds the loop. It is used to index m_SaveConfig too,
                // which is safe because nothing in this dialog changes NumberOfSensors.
                for (int i1 = 0; i1 < m_InspectConfig.NumberOfSensors; i1++)
                {
                    // For example, if sensor 0 held address A when the dialog opened and now holds
                    // B, A goes back to the pool and B is removed from it. An unchanged address
                    // makes no calls.
                    if (!m_InspectConfig.SensorConfiguration[i1].MACAddress.Compare(m_SaveConfig.SensorConfiguration[i1].MACAddress))
                    {
                        DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.SensorConfiguration[i1].MACAddress);
                        DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.SensorConfiguration[i1].MACAddress);
                    }
                    // This check compares MACAddress2 against the saved MACAddress, and when they
                    // differ it moves the saved and current MACAddress, not MACAddress2, between
                    // the pools.
                    if (!m_InspectConfig.SensorConfiguration[i1].MACAddress2.Compare(m_SaveConfig.SensorConfiguration[i1].MACAddress))
                    {
                        DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.SensorConfiguration[i1].MACAddress);
                        DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.SensorConfiguration[i1].MACAddress);
                    }
                    // Gateway addresses are compared only for sensors that use a gateway.
                    if (m_InspectConfig.SensorConfiguration[i1].UseGateway)
                    {
                        // The current UseGateway flag decides whether this runs. Nothing in this
                        // dialog writes UseGateway, so it matches the snapshot.
                        if (!m_InspectConfig.SensorConfiguration[i1].Gateway_MACAddress.Compare(m_SaveConfig.SensorConfiguration[i1].Gateway_MACAddress))
                        {
                            DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.SensorConfiguration[i1].Gateway_MACAddress);
                            DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.SensorConfiguration[i1].Gateway_MACAddress);
                        }
                    }
                }
            }
            // Boards are checked only up to NumberOfLightingControllerBoards; with 2 boards, only
            // LCB1 and LCB2 are compared.
            if (m_InspectConfig.NumberOfLightingControllerBoards > 0)
            {
                // Nothing in this dialog writes the board addresses, so these checks only find a
                // difference if the configuration was changed some other way.
                if (!m_InspectConfig.LCB1_MACAddress.Compare(m_SaveConfig.LCB1_MACAddress))
                {
                    DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB1_MACAddress);
                    DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB1_MACAddress);
                }
            }
            if (m_InspectConfig.NumberOfLightingControllerBoards > 1)
            {
                if (!m_InspectConfig.LCB2_MACAddress.Compare(m_SaveConfig.LCB2_MACAddress))
                {
                    DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB2_MACAddress);
                    DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB2_MACAddress);
                }
            }
            if (m_InspectConfig.NumberOfLightingControllerBoards > 2)
            {
                if (!m_InspectConfig.LCB3_MACAddress.Compare(m_SaveConfig.LCB3_MACAddress))
                {
                    DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB3_MACAddress);
                    DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB3_MACAddress);
                }
            }
            if (m_InspectConfig.NumberOfLightingControllerBoards > 3)
            {
                if (!m_InspectConfig.LCB4_MACAddress.Compare(m_SaveConfig.LCB4_MACAddress))
                {
                    DiscoveryConfiguration.AddUnassignedDevice(m_SaveConfig.LCB4_MACAddress);
                    DiscoveryConfiguration.RemoveUnassignedDevice(m_InspectConfig.LCB4_MACAddress);
                }
            }
            // The base OK handling runs only after every pool update above has been made.
            base.OnOK(sender, e);
        }

        protected override void OnCancel(object sender, EventArgs e)
        {
            // Restores first so the configuration already holds the snapshot values when the base
            // cancel handling runs.
            RestoreInspectConfiguration();
            // The unassigned pool is not touched on cancel. The handler in this class moves pool
            // entries right away, so a press followed by cancel leaves those pool moves in place.
            base.OnCancel(sender, e);
        }

        /// <summary>
        /// Only the first m_CameraDeviceCount entries are valid. The rest keep the default 0 from
        /// array creation.
        /// </summary>
        private int[] m_CameraDeviceIndex;
        /// <summary>
        /// Number of filled, visible buttons, from 0 to 8.
        /// </summary>
        private int m_CameraDeviceCount;
        /// <summary>
        /// Lane, module and sensor index of the sensor being edited. They select m_InspectConfig
        /// and exclude this sensor from the in-use scan.
        /// </summary>
        private int m_LaneNumber;
        private int m_InspectNumber;
        private int m_SensorNumber;
        /// <summary>
        /// Set once in the constructor from the edited sensor's DualSnapType. Both assignment paths
        /// read it to decide whether the partner slot is written too.
        /// </summary>
        private bool m_isDualSnapCamera;
        /// <summary>
        /// A reference into DiscoveryConfiguration, not a copy. Every edit through it changes the
        /// shared configuration at once, before OK or Cancel.
        /// </summary>
        private InspectionModuleDiscoveryConfiguration m_InspectConfig;
        /// <summary>
        /// Snapshot taken in the constructor. OnOK compares against it, and OnCancel writes it back
        /// through RestoreInspectConfiguration.
        /// </summary>
        private InspectionModuleDiscoveryConfiguration m_SaveConfig;

        /// <summary>
        /// Must copy the same fields that RestoreInspectConfiguration writes back; a field added to
        /// one needs adding to the other. Call it before anything in the dialog edits
        /// m_InspectConfig.
        /// </summary>
        private void SaveInspectConfiguration()
        {
            // Any exception in the copy is passed to DefaultExceptionHandler, which decides
            // whether to rethrow it.
            try
            {
                // Module-level values first: name, board count, sensor count and configuration
                // number.
                m_SaveConfig.Name = m_InspectConfig.Name;
                m_SaveConfig.NumberOfLightingControllerBoards = m_InspectConfig.NumberOfLightingControllerBoards;
                m_SaveConfig.NumberOfSensors = m_InspectConfig.NumberOfSensors;
                m_SaveConfig.ConfigurationNumber = m_InspectConfig.ConfigurationNumber;
                // All four board addresses are copied, whatever NumberOfLightingControllerBoards
                // says. OnOK reads only as many as that count.
                m_SaveConfig.LCB1_MACAddress.Copy(m_InspectConfig.LCB1_MACAddress);
                m_SaveConfig.LCB2_MACAddress.Copy(m_InspectConfig.LCB2_MACAddress);
                m_SaveConfig.LCB3_MACAddress.Copy(m_InspectConfig.LCB3_MACAddress);
                m_SaveConfig.LCB4_MACAddress.Copy(m_InspectConfig.LCB4_MACAddress);
                // Only the first NumberOfSensors sensor entries are copied, so entries beyond that
                // count are not in the snapshot.
                for (int i1 = 0; i1 < m_InspectConfig.NumberOfSensors; i1++)
                {
                    m_SaveConfig.SensorConfiguration[i1].Name = m_InspectConfig.SensorConfiguration[i1].Name;
                    // Addresses are copied into the snapshot's own address objects rather than by
                    // sharing references with m_InspectConfig.
                    m_SaveConfig.SensorConfiguration[i1].MACAddress.Copy(m_InspectConfig.SensorConfiguration[i1].MACAddress);
                    m_SaveConfig.SensorConfiguration[i1].MACAddress2.Copy(m_InspectConfig.SensorConfiguration[i1].MACAddress2);
                    m_SaveConfig.SensorConfiguration[i1].UseGateway = m_InspectConfig.SensorConfiguration[i1].UseGateway;
                    m_SaveConfig.SensorConfiguration[i1].Gateway_MACAddress.Copy(m_InspectConfig.SensorConfiguration[i1].Gateway_MACAddress);
                    m_SaveConfig.SensorConfiguration[i1].Width = m_InspectConfig.SensorConfiguration[i1].Width;
                    m_SaveConfig.SensorConfiguration[i1].Height = m_InspectConfig.SensorConfiguration[i1].Height;
                    m_SaveConfig.SensorConfiguration[i1].CameraXOffset = m_InspectConfig.SensorConfiguration[i1].CameraXOffset;
                    m_SaveConfig.SensorConfiguration[i1].CameraYOffset = m_InspectConfig.SensorConfiguration[i1].CameraYOffset;
                    m_SaveConfig.SensorConfiguration[i1].SensorType = m_InspectConfig.SensorConfiguration[i1].SensorType;
                    m_SaveConfig.SensorConfiguration[i1].Exposure = m_InspectConfig.SensorConfiguration[i1].Exposure;
                    m_SaveConfig.SensorConfiguration[i1].ImageFlip = m_InspectConfig.SensorConfiguration[i1].ImageFlip;
                    m_SaveConfig.SensorConfiguration[i1].Depth = m_InspectConfig.SensorConfiguration[i1].Depth;
                    m_SaveConfig.SensorConfiguration[i1].CameraModel = m_InspectConfig.SensorConfiguration[i1].CameraModel;
                    m_SaveConfig.SensorConfiguration[i1].PixelEncodingType = m_InspectConfig.SensorConfiguration[i1].PixelEncodingType;
                    m_SaveConfig.SensorConfiguration[i1].SensorWidth = m_InspectConfig.SensorConfiguration[i1].SensorWidth;
                    m_SaveConfig.SensorConfiguration[i1].SensorHeight = m_InspectConfig.SensorConfiguration[i1].SensorHeight;
                    // DualSnapType is not in the field list, so it is neither saved nor restored.
                    m_SaveConfig.SensorConfiguration[i1].DualSnapCapable = m_InspectConfig.SensorConfiguration[i1].DualSnapCapable;
                }
            }
            catch (Exception ex)
            {
                // If the handler returns false, the exception is swallowed and the snapshot may be
                // only partly filled.
                if (DefaultExceptionHandler.Handle(ex)) throw;
            }
        }

        /// <summary>
        /// Writes the snapshot back field by field into the existing objects, so other holders of
        /// m_InspectConfig see the restored values. Only the fields in the snapshot are put back.
        /// </summary>
        private void RestoreInspectConfiguration()
        {
            // This method has no exception handling, unlike SaveInspectConfiguration, so an
            // exception here propagates to OnCancel.
            m_InspectConfig.Name = m_SaveConfig.Name;
            m_InspectConfig.NumberOfLightingControllerBoards = m_SaveConfig.NumberOfLightingControllerBoards;
            // The sensor count is restored before the loop. The loop itself is bounded by the
            // snapshot's count.
            m_InspectConfig.NumberOfSensors = m_SaveConfig.NumberOfSensors;
            m_InspectConfig.ConfigurationNumber = m_SaveConfig.ConfigurationNumber;
            m_InspectConfig.LCB1_MACAddress.Copy(m_SaveConfig.LCB1_MACAddress);
            m_InspectConfig.LCB2_MACAddress.Copy(m_SaveConfig.LCB2_MACAddress);
            m_InspectConfig.LCB3_MACAddress.Copy(m_SaveConfig.LCB3_MACAddress);
            m_InspectConfig.LCB4_MACAddress.Copy(m_SaveConfig.LCB4_MACAddress);
            // Each saved sensor entry is written back field by field, with addresses copied into
            // the existing address objects.
            for (int i1 = 0; i1 < m_SaveConfig.NumberOfSensors; i1++)
            {
                m_InspectConfig.SensorConfiguration[i1].Name = m_SaveConfig.SensorConfiguration[i1].Name;
                m_InspectConfig.SensorConfiguration[i1].MACAddress.Copy(m_SaveConfig.SensorConfiguration[i1].MACAddress);
                m_InspectConfig.SensorConfiguration[i1].MACAddress2.Copy(m_SaveConfig.SensorConfiguration[i1].MACAddress2);
                m_InspectConfig.SensorConfiguration[i1].UseGateway = m_SaveConfig.SensorConfiguration[i1].UseGateway;
                m_InspectConfig.SensorConfiguration[i1].Gateway_MACAddress.Copy(m_SaveConfig.SensorConfiguration[i1].Gateway_MACAddress);
                m_InspectConfig.SensorConfiguration[i1].Width = m_SaveConfig.SensorConfiguration[i1].Width;
                m_InspectConfig.SensorConfiguration[i1].Height = m_SaveConfig.SensorConfiguration[i1].Height;
                m_InspectConfig.SensorConfiguration[i1].CameraXOffset = m_SaveConfig.SensorConfiguration[i1].CameraXOffset;
                m_InspectConfig.SensorConfiguration[i1].CameraYOffset = m_SaveConfig.SensorConfiguration[i1].CameraYOffset;
                m_InspectConfig.SensorConfiguration[i1].SensorType = m_SaveConfig.SensorConfiguration[i1].SensorType;
                m_InspectConfig.SensorConfiguration[i1].Exposure = m_SaveConfig.SensorConfiguration[i1].Exposure;
                m_InspectConfig.SensorConfiguration[i1].ImageFlip = m_SaveConfig.SensorConfiguration[i1].ImageFlip;
                m_InspectConfig.SensorConfiguration[i1].Depth = m_SaveConfig.SensorConfiguration[i1].Depth;
                m_InspectConfig.SensorConfiguration[i1].CameraModel = m_SaveConfig.SensorConfiguration[i1].CameraModel;
                m_InspectConfig.SensorConfiguration[i1].PixelEncodingType = m_SaveConfig.SensorConfiguration[i1].PixelEncodingType;
                m_InspectConfig.SensorConfiguration[i1].SensorWidth = m_SaveConfig.SensorConfiguration[i1].SensorWidth;
                m_InspectConfig.SensorConfiguration[i1].SensorHeight = m_SaveConfig.SensorConfiguration[i1].SensorHeight;
                // DualSnapCapable is the last field in both lists, which keeps the save and
                // restore field sets the same.
                m_InspectConfig.SensorConfiguration[i1].DualSnapCapable = m_SaveConfig.SensorConfiguration[i1].DualSnapCapable;
            }
        }

        private bool IsCamera(DeviceTypes DeviceType)
        {
            // Forwards to DeviceTypesHelper, which decides which device types count as cameras in
            // the scan.
            return DeviceTypesHelper.IsCamera(DeviceType);
        }

        /// <summary>
        /// Container that Dispose releases when it is set.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Help box above the buttons. ReSetText overwrites its designer text with the localized
        /// prompt and the sensor name.
        /// </summary>
        private PTransHelpBox pTransHelpBoxSelectCameraDevice1;
        private PTransDevice pTransDeviceCameraDevice8;
        private PTransDevice pTransDeviceCameraDevice7;
        private PTransDevice pTransDeviceCameraDevice6;
        private PTransDevice pTransDeviceCameraDevice5;
        private PTransDevice pTransDeviceCameraDevice4;
        private PTransDevice pTransDeviceCameraDevice3;
        private PTransDevice pTransDeviceCameraDevice2;
        private PTransDevice pTransDeviceCameraDevice1;
        /// <summary>
        /// The eight buttons in slot order, built in the constructor. Slot i here matches entry i
        /// of m_CameraDeviceIndex.
        /// </summary>
        private PTransDevice[] m_pTransDeviceCameraDevice;
    }
}
