/*
 * Lets the user pick which discovered part tracker a lane uses, writing its MAC address into the
 * lane's PartTracker_MACAddress. The constructor validates the lane and fills up to eight designer
 * buttons with part trackers that no other lane holds. It keeps each button's device index in
 * m_PTDeviceIndex, hides the spare buttons and auto-assigns a lone candidate before layout. A
 * button press swaps the old and new addresses in the unassigned-device list, copies the new
 * address and confirms. Unlike the camera picker, only the address is written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using GUIElementsLib;

namespace DiscoveryLib
{
    /// <summary>
    /// Pops up the Select Part Tracker page. Displays a list of available part tracker devices to be assigned to 
    /// this lane.
    /// </summary>
    public class FormSelectPartTracker : PopupDialogBase
    {
        /// <summary>
        /// Localized strings for the title and help text, keyed by "@..." tags and filled by
        /// SetText.
        /// </summary>
        private readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();
        /// <summary>
        /// Buttons in position order, with pTransDevicePT1 at position 0. The button handlers pass
        /// these positions.
        /// </summary>
        private PTransDevice[] m_pTransDevicePT;
        /// <summary>
        /// For each filled position, the index of its device in DiscoveredDevices.Devices. Only the
        /// first m_PTDeviceCount entries are set.
        /// </summary>
        private int[] m_PTDeviceIndex;
        /// <summary>
        /// Number of buttons filled, from 0 to 8.
        /// </summary>
        private int m_PTDeviceCount;

        // this Lane
        private readonly int m_LaneNumber;

        /// <summary>
        /// Constructor for the Select Part Tracker page.
        /// </summary>
        /// <param name="Lane">The lane being configured. 
        /// Used to identify which device has been selected as the part tracker.</param>
        public FormSelectPartTracker(int Lane)
        {
            // This check runs before anything else, so a lane of -1 or 8 throws ArgumentException
            // and no controls are created. It bounds the lane at 8 whatever the lane array holds;
            // ReSetText checks that array separately.
            if (Lane < 0 || Lane >= 8)
                throw new ArgumentException(string.Format("Argument 'Lane' must be {0} <= Lane < {1}; value is {2}.", 0, 8, Lane));
            m_LaneNumber = Lane;

            // The controls must exist before SetText writes the help box and before the array
            // below collects the buttons.
            InitializeComponent();
            SetText();

            m_pTransDevicePT = new PTransDevice[] {pTransDevicePT1, 
                                                   pTransDevicePT2, 
                                                   pTransDevicePT3, 
                                                   pTransDevicePT4, 
                                                   pTransDevicePT5, 
                                                   pTransDevicePT6,
                                                   pTransDevicePT7,
                                                   pTransDevicePT8 };

            for (int i = 0; i < m_pTransDevicePT.Length; i++)
            {
                m_pTransDevicePT[i].Font = ProjectFonts.SelmerixDefaultFont14;
            }

            // Eight matches the designer button count and the array length.
            m_PTDeviceIndex = new int[8];
            m_PTDeviceCount = 0;
            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.PartTracker)
                {
                    // look to see if the part tracker has already been selected by another lane
                    bool bNotDisplayed = false;
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        for (int lane = 0; lane < DiscoveryConfiguration.NumberOfLanes; lane++)
                        {
                            // If this part tracker's MAC Address has already been selected for another lane (other than this lane),
                            // don't display it in the dialog.
                            if (lane != m_LaneNumber)
                            {
                                // look to see if the Part Tracker's MAC address is the same as the part tracker selected for another lane
                                if (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[lane].PartTracker_MACAddress))
                                {
                                    // no need to display this part tracker in this lane's Part Tracker Selection page
                                    bNotDisplayed = true;
                                }
                            }
                        }
                    }

                    // Part trackers past the eighth free one get no button. A single free part
                    // tracker leaves the count at 1, which triggers auto-assignment below.
                    if (!bNotDisplayed && m_PTDeviceCount < m_pTransDevicePT.Length)
                    {
                        m_pTransDevicePT[m_PTDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDevicePT[m_PTDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                        m_pTransDevicePT[m_PTDeviceCount].Visible = true;
                        m_PTDeviceIndex[m_PTDeviceCount] = i;

                        // if this part tracker is allocated to this lane
                        m_pTransDevicePT[m_PTDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress);

                        m_PTDeviceCount++;
                    }
                }
            }

            // Spare positions are hidden. With no free part tracker, all eight buttons are hidden.
            if (m_PTDeviceCount < 8)
            {
                for (int i = m_PTDeviceCount; i < 8; i++)
                {
                    m_pTransDevicePT[i].Visible = false;
                }
            }

            // Auto-assignment happens during construction, before the dialog is shown. The lone
            // button is then pressed, and no click is needed.
            if (m_PTDeviceCount == 1)
            {
                if (!DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress))
                {
                    // add the current part tracker MAC address to the unassigned list
                    DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress);

                    // remove the new part tracker from the unassigned list
                    DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress);

                    // Copy runs after AddUnassignedDevice, so the lane's previous address reaches
                    // the unassigned list before it is overwritten.
                    DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress);
                }
                // Forced on, because the button was set from the lane's previous address when it
                // was filled.
                m_pTransDevicePT[0].IsPressed = true;
            }

            // Layout runs on all eight buttons once visibility is settled.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDevicePT);
        }

        /// <summary>
        /// Calls DoLayout after the base class has loaded.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DoLayout();
        }

        /// <summary>
        /// Calls LayoutHelper's PlaceOnScreen function - tells the function the dimensions of the popup dialog window.
        /// </summary>
        private void DoLayout()
        {
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        private void SetText()
        {
            // Clearing first means each call starts from an empty table.
            m_text.Clear();

            m_text.Add("@Assign Part Tracker", Selmerix.Localization.Str.Assign_Part_Tracker.Dflt);

            m_text.Add("@Select the device to use as this lane's part tracker.", Selmerix.Localization.Str.Select_the_device_to_use_as_this_lane_s_part_tracker_.Dflt);
            ReSetText();
        }
        private void ReSetText()
        {
            // Checked against the lane array itself, which can be shorter than the 8 the
            // constructor allows. An out-of-range lane is logged here rather than thrown.
            bool valid = (0 <= m_LaneNumber && m_LaneNumber < DiscoveryConfiguration.LaneConfiguration.Length);
            if (!valid)
            {
                Logging.Log.writeIntErr(new Selmerix.Localization.NonLocalizableMsg("@[FormSelectPartTracker] Unexpected lane number: {0}", m_LaneNumber));
            }
            // For lane 3 with only two lanes configured, the name becomes the formatted number
            // between question marks, so the title can still be built.
            Selmerix.Localization.Name sName = valid 
                ? (Selmerix.Localization.Name)DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Name
                : "?" + Misc.Text.Number.Format(m_LaneNumber) + "?";

            // Title and window Text share one string: the localized title with the lane name in
            // parentheses.
            Title = this.Text = GetText("@Assign Part Tracker") + " (" + sName + ")";
            helpBoxSelectPartTracker1.Text = GetText("@Select the device to use as this lane's part tracker.") + " (" + sName + ")";
        }
        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Index is a button position from 0 to 7, which m_PTDeviceIndex turns into a device.
        /// Choosing the lane's current part tracker changes nothing but still confirms.
        /// </summary>
        private void pTransDevicePT_ButtonPressed(int Index)
        { 
            // if not the same as the existing part tracker....
            if (!DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress))
            {
                // add the current part tracker MAC address to the unassigned list
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress);

                // remove the new part tracker from the unassigned list
                DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);

                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);
            }

            // Confirms through the base class's OnOK, whether the choice is new or unchanged.
            OnOK(this, new System.EventArgs());

        }
        /// <summary>
        /// Each designer handler passes its button's zero-based position, so pTransDevicePT1 is
        /// position 0.
        /// </summary>
        private void pTransDevicePT1_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(0);
        }

        private void pTransDevicePT2_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(1);
        }

        private void pTransDevicePT3_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(2);
        }

        private void pTransDevicePT4_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(3);
        }

        private void pTransDevicePT5_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(4);
        }

        private void pTransDevicePT6_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(5);
        }

        private void pTransDevicePT7_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(6);
        }

        private void pTransDevicePT8_ButtonPressed(object sender, EventArgs e)
        {
            pTransDevicePT_ButtonPressed(7);
        }

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: part-tracker buttons in two columns at x 39 and 326, with rows 88
        /// pixels apart starting at y 211, each with a background image from the form's resources.
        /// The texts set here are replaced by ReSetText during construction.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectPartTracker));
            this.pTransDevicePT8 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT7 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT6 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT5 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT4 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT3 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT2 = new PopupDialogLib.PTransDevice();
            this.pTransDevicePT1 = new PopupDialogLib.PTransDevice();
            this.helpBoxSelectPartTracker1 = new PopupDialogLib.PTransHelpBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(420, 567);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(520, 567);
            // 
            // ButtonUndo
            // 
            this.buttonUndo.Location = new System.Drawing.Point(320, 567);
            // 
            // pTransDevicePT8
            // 
            this.pTransDevicePT8.Address = "";
            this.pTransDevicePT8.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT8.BackgroundImage");
            this.pTransDevicePT8.DeviceName = null;
            this.pTransDevicePT8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT8.IsPressed = false;
            this.pTransDevicePT8.Location = new System.Drawing.Point(326, 475);
            this.pTransDevicePT8.Name = "pTransDevicePT8";
            this.pTransDevicePT8.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT8.TabIndex = 75;
            this.pTransDevicePT8.ButtonPressed += new System.EventHandler(this.pTransDevicePT8_ButtonPressed);
            // 
            // pTransDevicePT7
            // 
            this.pTransDevicePT7.Address = "";
            this.pTransDevicePT7.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT7.BackgroundImage");
            this.pTransDevicePT7.DeviceName = null;
            this.pTransDevicePT7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT7.IsPressed = false;
            this.pTransDevicePT7.Location = new System.Drawing.Point(326, 387);
            this.pTransDevicePT7.Name = "pTransDevicePT7";
            this.pTransDevicePT7.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT7.TabIndex = 74;
            this.pTransDevicePT7.ButtonPressed += new System.EventHandler(this.pTransDevicePT7_ButtonPressed);
            // 
            // pTransDevicePT6
            // 
            this.pTransDevicePT6.Address = "";
            this.pTransDevicePT6.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT6.BackgroundImage");
            this.pTransDevicePT6.DeviceName = null;
            this.pTransDevicePT6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT6.IsPressed = false;
            this.pTransDevicePT6.Location = new System.Drawing.Point(326, 299);
            this.pTransDevicePT6.Name = "pTransDevicePT6";
            this.pTransDevicePT6.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT6.TabIndex = 73;
            this.pTransDevicePT6.ButtonPressed += new System.EventHandler(this.pTransDevicePT6_ButtonPressed);
            // 
            // pTransDevicePT5
            // 
            this.pTransDevicePT5.Address = "";
            this.pTransDevicePT5.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT5.BackgroundImage");
            this.pTransDevicePT5.DeviceName = null;
            this.pTransDevicePT5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT5.IsPressed = false;
            this.pTransDevicePT5.Location = new System.Drawing.Point(326, 211);
            this.pTransDevicePT5.Name = "pTransDevicePT5";
            this.pTransDevicePT5.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT5.TabIndex = 72;
            this.pTransDevicePT5.ButtonPressed += new System.EventHandler(this.pTransDevicePT5_ButtonPressed);
            // 
            // pTransDevicePT4
            // 
            this.pTransDevicePT4.Address = "";
            this.pTransDevicePT4.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT4.BackgroundImage");
            this.pTransDevicePT4.DeviceName = null;
            this.pTransDevicePT4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT4.IsPressed = false;
            this.pTransDevicePT4.Location = new System.Drawing.Point(39, 475);
            this.pTransDevicePT4.Name = "pTransDevicePT4";
            this.pTransDevicePT4.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT4.TabIndex = 71;
            this.pTransDevicePT4.ButtonPressed += new System.EventHandler(this.pTransDevicePT4_ButtonPressed);
            // 
            // pTransDevicePT3
            // 
            this.pTransDevicePT3.Address = "";
            this.pTransDevicePT3.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT3.BackgroundImage");
            this.pTransDevicePT3.DeviceName = null;
            this.pTransDevicePT3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT3.IsPressed = false;
            this.pTransDevicePT3.Location = new System.Drawing.Point(39, 387);
            this.pTransDevicePT3.Name = "pTransDevicePT3";
            this.pTransDevicePT3.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT3.TabIndex = 70;
            this.pTransDevicePT3.ButtonPressed += new System.EventHandler(this.pTransDevicePT3_ButtonPressed);
            // 
            // pTransDevicePT2
            // 
            this.pTransDevicePT2.Address = "";
            this.pTransDevicePT2.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT2.BackgroundImage");
            this.pTransDevicePT2.DeviceName = null;
            this.pTransDevicePT2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT2.IsPressed = false;
            this.pTransDevicePT2.Location = new System.Drawing.Point(39, 299);
            this.pTransDevicePT2.Name = "pTransDevicePT2";
            this.pTransDevicePT2.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT2.TabIndex = 69;
            this.pTransDevicePT2.ButtonPressed += new System.EventHandler(this.pTransDevicePT2_ButtonPressed);
            // 
            // pTransDevicePT1
            // 
            this.pTransDevicePT1.Address = "";
            this.pTransDevicePT1.BackgroundImage = (System.Drawing.Image)resources.GetObject("pTransDevicePT1.BackgroundImage");
            this.pTransDevicePT1.DeviceName = null;
            this.pTransDevicePT1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT1.IsPressed = false;
            this.pTransDevicePT1.Location = new System.Drawing.Point(39, 211);
            this.pTransDevicePT1.Name = "pTransDevicePT1";
            this.pTransDevicePT1.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT1.TabIndex = 68;
            this.pTransDevicePT1.ButtonPressed += new System.EventHandler(this.pTransDevicePT1_ButtonPressed);
            // 
            // helpBoxSelectPartTracker1
            // 
            this.helpBoxSelectPartTracker1.BackColor = System.Drawing.Color.White;
            this.helpBoxSelectPartTracker1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxSelectPartTracker1.Location = new System.Drawing.Point(89, 83);
            this.helpBoxSelectPartTracker1.Name = "helpBoxSelectPartTracker1";
            this.helpBoxSelectPartTracker1.Size = new System.Drawing.Size(378, 100);
            this.helpBoxSelectPartTracker1.TabIndex = 67;
            this.helpBoxSelectPartTracker1.Text = "`Click on the Part Tracker device to be used by this lane to select it.  If only " +
                "one Part Tracker is available, it is already selected.  Click next to continue.";
            this.helpBoxSelectPartTracker1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormSelectPartTracker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 667);
            this.Controls.Add(this.pTransDevicePT8);
            this.Controls.Add(this.pTransDevicePT7);
            this.Controls.Add(this.pTransDevicePT6);
            this.Controls.Add(this.pTransDevicePT5);
            this.Controls.Add(this.pTransDevicePT4);
            this.Controls.Add(this.pTransDevicePT3);
            this.Controls.Add(this.pTransDevicePT2);
            this.Controls.Add(this.pTransDevicePT1);
            this.Controls.Add(this.helpBoxSelectPartTracker1);
            this.EnableUndo = true;
            this.Name = "FormSelectPartTracker";
            this.Text = "`FormSelectPartTracker";
            this.Controls.SetChildIndex(this.buttonUndo, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.helpBoxSelectPartTracker1, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT1, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT2, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT3, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT4, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT5, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT6, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT7, 0);
            this.Controls.SetChildIndex(this.pTransDevicePT8, 0);
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent

        /// <summary>
        /// Designer controls, created in InitializeComponent and collected into m_pTransDevicePT by
        /// the constructor.
        /// </summary>
        private IContainer components;
        private PTransDevice pTransDevicePT8;
        private PTransDevice pTransDevicePT7;
        private PTransDevice pTransDevicePT6;
        private PTransDevice pTransDevicePT5;
        private PTransDevice pTransDevicePT4;
        private PTransDevice pTransDevicePT3;
        private PTransDevice pTransDevicePT2;
        private PTransDevice pTransDevicePT1;
        private PTransHelpBox helpBoxSelectPartTracker1;
    }
}
