/*
 * Shows up to eight discovered part trackers that no other lane holds, as tiles, and writes the
 * chosen one into the lane's PartTracker_MACAddress in the shared DiscoveryConfiguration. The
 * constructor validates the lane, builds the tiles in discovery order and keeps a map from tile to
 * device. It also marks the lane's current tracker as pressed and, with exactly one candidate,
 * assigns it at once. Each tile handler forwards its position to one shared method. That method
 * swaps the old and new addresses through the unassigned pool and closes the dialog through OnOK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Selmerix.Localization;
namespace DiscoveryLib
{
    /// <summary>
    /// Dialog that assigns one discovered part tracker to one lane. Trackers held by other lanes
    /// are hidden, and pressing a tile immediately accepts the dialog.
    /// </summary>
    public class FormSelectPartTracker : PopupDialogLib.PopupDialogBase
    {
        /// <summary>
        /// Designer container; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;
        private PopupDialogLib.PTransDevice pTransDevicePT8;
        private PopupDialogLib.PTransDevice pTransDevicePT7;
        private PopupDialogLib.PTransDevice pTransDevicePT6;
        private PopupDialogLib.PTransDevice pTransDevicePT5;
        private PopupDialogLib.PTransDevice pTransDevicePT4;
        private PopupDialogLib.PTransDevice pTransDevicePT3;
        private PopupDialogLib.PTransDevice pTransDevicePT2;
        private PopupDialogLib.PTransDevice pTransDevicePT1;
        private PopupDialogLib.PTransHelpBox helpBoxSelectPartTracker1;
        /// <summary>
        /// The eight tiles in position order, gathered after InitializeComponent creates them.
        /// </summary>
        private PopupDialogLib.PTransDevice[] m_pTransDevicePT;
        /// <summary>
        /// Tile position to DiscoveredDevices index. Only the first m_PTDeviceCount entries are
        /// meaningful.
        /// </summary>
        private int[] m_PTDeviceIndex;
        /// <summary>
        /// Number of filled tiles, 0 to 8; entries of m_PTDeviceIndex at or above it are unused.
        /// </summary>
        private int m_PTDeviceCount;
        /// <summary>
        /// Zero-based lane, checked in the constructor to lie between 0 and 7.
        /// </summary>
        private readonly int m_LaneNumber;
        /// <summary>
        /// Releases the designer container before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: two columns of four tiles at x 39 and 326, in rows 88 pixels apart
        /// starting at y 211. Texts that start with a backtick are placeholders that ReSetText
        /// replaces.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscoveryLib.FormSelectPartTracker));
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
            this.buttonOK.Location = new System.Drawing.Point(420, 567);
            this.buttonCancel.Location = new System.Drawing.Point(520, 567);
            this.buttonUndo.Location = new System.Drawing.Point(320, 567);
            this.pTransDevicePT8.Address = "";
            this.pTransDevicePT8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT8.BackgroundImage")));
            this.pTransDevicePT8.DeviceName = null;
            this.pTransDevicePT8.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT8.IsPressed = false;
            this.pTransDevicePT8.Location = new System.Drawing.Point(326, 475);
            this.pTransDevicePT8.Name = "pTransDevicePT8";
            this.pTransDevicePT8.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT8.TabIndex = 75;
            this.pTransDevicePT8.ButtonPressed += this.pTransDevicePT8_ButtonPressed;
            this.pTransDevicePT7.Address = "";
            this.pTransDevicePT7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT7.BackgroundImage")));
            this.pTransDevicePT7.DeviceName = null;
            this.pTransDevicePT7.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT7.IsPressed = false;
            this.pTransDevicePT7.Location = new System.Drawing.Point(326, 387);
            this.pTransDevicePT7.Name = "pTransDevicePT7";
            this.pTransDevicePT7.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT7.TabIndex = 74;
            this.pTransDevicePT7.ButtonPressed += this.pTransDevicePT7_ButtonPressed;
            this.pTransDevicePT6.Address = "";
            this.pTransDevicePT6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT6.BackgroundImage")));
            this.pTransDevicePT6.DeviceName = null;
            this.pTransDevicePT6.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT6.IsPressed = false;
            this.pTransDevicePT6.Location = new System.Drawing.Point(326, 299);
            this.pTransDevicePT6.Name = "pTransDevicePT6";
            this.pTransDevicePT6.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT6.TabIndex = 73;
            this.pTransDevicePT6.ButtonPressed += this.pTransDevicePT6_ButtonPressed;
            this.pTransDevicePT5.Address = "";
            this.pTransDevicePT5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT5.BackgroundImage")));
            this.pTransDevicePT5.DeviceName = null;
            this.pTransDevicePT5.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT5.IsPressed = false;
            this.pTransDevicePT5.Location = new System.Drawing.Point(326, 211);
            this.pTransDevicePT5.Name = "pTransDevicePT5";
            this.pTransDevicePT5.Size = new System.Drawing.Size(250, 70);
            this.pTransDevicePT5.TabIndex = 72;
            this.pTransDevicePT5.ButtonPressed += this.pTransDevicePT5_ButtonPressed;
            this.pTransDevicePT4.Address = "";
            this.pTransDevicePT4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT4.BackgroundImage")));
            this.pTransDevicePT4.DeviceName = null;
            this.pTransDevicePT4.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT4.IsPressed = false;
            this.pTransDevicePT4.Location = new System.Drawing.Point(39, 475);
            this.pTransDevicePT4.Name = "pTransDevicePT4";
            this.pTransDevicePT4.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT4.TabIndex = 71;
            this.pTransDevicePT4.ButtonPressed += this.pTransDevicePT4_ButtonPressed;
            this.pTransDevicePT3.Address = "";
            this.pTransDevicePT3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT3.BackgroundImage")));
            this.pTransDevicePT3.DeviceName = null;
            this.pTransDevicePT3.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT3.IsPressed = false;
            this.pTransDevicePT3.Location = new System.Drawing.Point(39, 387);
            this.pTransDevicePT3.Name = "pTransDevicePT3";
            this.pTransDevicePT3.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT3.TabIndex = 70;
            this.pTransDevicePT3.ButtonPressed += this.pTransDevicePT3_ButtonPressed;
            this.pTransDevicePT2.Address = "";
            this.pTransDevicePT2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT2.BackgroundImage")));
            this.pTransDevicePT2.DeviceName = null;
            this.pTransDevicePT2.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT2.IsPressed = false;
            this.pTransDevicePT2.Location = new System.Drawing.Point(39, 299);
            this.pTransDevicePT2.Name = "pTransDevicePT2";
            this.pTransDevicePT2.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT2.TabIndex = 69;
            this.pTransDevicePT2.ButtonPressed += this.pTransDevicePT2_ButtonPressed;
            this.pTransDevicePT1.Address = "";
            this.pTransDevicePT1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pTransDevicePT1.BackgroundImage")));
            this.pTransDevicePT1.DeviceName = null;
            this.pTransDevicePT1.DeviceType = PopupDialogLib.PTransDevice.DeviceTypes.PartTracker;
            this.pTransDevicePT1.IsPressed = false;
            this.pTransDevicePT1.Location = new System.Drawing.Point(39, 211);
            this.pTransDevicePT1.Name = "pTransDevicePT1";
            this.pTransDevicePT1.Size = new System.Drawing.Size(253, 70);
            this.pTransDevicePT1.TabIndex = 68;
            this.pTransDevicePT1.ButtonPressed += this.pTransDevicePT1_ButtonPressed;
            this.helpBoxSelectPartTracker1.BackColor = System.Drawing.Color.White;
            this.helpBoxSelectPartTracker1.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpBoxSelectPartTracker1.Location = new System.Drawing.Point(89, 83);
            this.helpBoxSelectPartTracker1.Name = "helpBoxSelectPartTracker1";
            this.helpBoxSelectPartTracker1.Size = new System.Drawing.Size(378, 100);
            this.helpBoxSelectPartTracker1.TabIndex = 67;
            this.helpBoxSelectPartTracker1.Text = "`Click on the Part Tracker device to be used by this lane to select it.  If only" +
    " one Part Tracker is available, it is already selected.  Click next to continue" +
    ".";
            this.helpBoxSelectPartTracker1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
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
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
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

        /// <summary>
        /// Key table for localized text; SetText fills it and GetText reads it.
        /// </summary>
        readonly StrDict m_text = new StrDict();

        /// <summary>
        /// The lane check comes first, so an invalid value throws before any control is created.
        /// </summary>
        public FormSelectPartTracker(int Lane)
        {
            // Eight lanes match the eight tiles. Lane is zero-based, so a valid value is 0 to 7.
            if ((Lane < 0) || (Lane >= 8))    { throw new ArgumentException(string.Format("Argument 'Lane' must be {0} <= Lane < {1}; value is {2}.", 0, 8, Lane)); }
            m_LaneNumber = Lane;

            // Must come before the tile array and ReSetText, because both use the controls it
            // creates.
            InitializeComponent();

            // Runs after m_LaneNumber is set, because ReSetText uses it to find the lane name.
            SetText();

            // Positions follow the tile numbers, so PT1 is position 0.
            m_pTransDevicePT = new PopupDialogLib.PTransDevice[8];
            m_pTransDevicePT[0] = pTransDevicePT1;
            m_pTransDevicePT[1] = pTransDevicePT2;
            m_pTransDevicePT[2] = pTransDevicePT3;
            m_pTransDevicePT[3] = pTransDevicePT4;
            m_pTransDevicePT[4] = pTransDevicePT5;
            m_pTransDevicePT[5] = pTransDevicePT6;
            m_pTransDevicePT[6] = pTransDevicePT7;
            m_pTransDevicePT[7] = pTransDevicePT8;
            for (int i = 0; i < m_pTransDevicePT.Length; i++)
            {
                m_pTransDevicePT[i].Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
            }

            // Tile to discovered index. Example: device 0 is a sensor, device 1 a tracker of lane
            // 2, and devices 2 and 3 free trackers, with device 3 owned by this lane. That gives
            // {2, 3}, a count of 2 and tile 1 pressed.
            m_PTDeviceIndex = new int[8];
            m_PTDeviceCount = 0;
            // Only PartTracker devices are candidates; every other type is skipped.
            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                if (DiscoveredDevices.Devices[i].DeviceType == DeviceTypes.PartTracker)
                {
                    bool AlreadyAssigned = false;
                    // With no lanes configured, every part tracker counts as free.
                    if (DiscoveryConfiguration.NumberOfLanes > 0)
                    {
                        for (int j = 0; j < DiscoveryConfiguration.NumberOfLanes; j++)
                        {
                            // A tracker counts as taken only when another lane holds it. This
                            // lane's own tracker stays listed so it can be reselected.
                            if ((j != m_LaneNumber) && (DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[j].PartTracker_MACAddress)))
                            {
                                AlreadyAssigned = true;
                            }
                        }
                    }
                    // A ninth free tracker gets no tile.
                    if ((AlreadyAssigned == false) && (m_PTDeviceCount < m_pTransDevicePT.Length))
                    {
                        m_pTransDevicePT[m_PTDeviceCount].Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                        m_pTransDevicePT[m_PTDeviceCount].DeviceName = DiscoveredDevices.Devices[i].Name;
                        m_pTransDevicePT[m_PTDeviceCount].Visible = true;
                        // Remember the discovered-device index, because tiles are filled in order
                        // and tile i need not match device i.
                        m_PTDeviceIndex[m_PTDeviceCount] = i;
                        // Shows the lane's existing assignment as pressed.
                        m_pTransDevicePT[m_PTDeviceCount].IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress);
                        // Counts only listed trackers, so tiles fill from position 0 without gaps.
                        m_PTDeviceCount++;
                    }
                }
            }
            // Tiles beyond the candidates stay hidden. For example, three candidates leave tiles 3
            // to 7 invisible.
            if (m_PTDeviceCount < 8)
            {
                for (int i = m_PTDeviceCount; i < 8; i++)
                {
                    m_pTransDevicePT[i].Visible = false;
                }
            }

            if (m_PTDeviceCount == 1)
            {
                // With a single candidate the lane's configuration is written here, at
                // construction, so it is set even if the operator then cancels.
                if (!DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress))
                {
                    // The old address goes back to the pool and the new one leaves it, but only
                    // when the two differ.
                    DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress);
                    DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress);
                }
                // Copy runs even when the addresses already match.
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[0]].MACAddress);
                // The single candidate always sits in tile 0.
                m_pTransDevicePT[0].IsPressed = true;
            }

            // Runs after every tile's Visible state is final.
            DiscoveryLayoutHelpers.DoLayout(m_pTransDevicePT);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Placement uses the final Width and Height, so it waits until the base load has run.
            DoLayout();
        }

        private void DoLayout()
        {
            // Places the form on screen at its current size.
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        private void SetText()
        {
            // Keys start with "@" and map to default strings. ReSetText must run after this so
            // GetText finds them.
            m_text.Clear();
            //------------------------------------------------------------------------------------
            m_text.Add("@Assign Part Tracker", Str.Assign_Part_Tracker.Dflt);
            //23456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
            m_text.Add("@Select the device to use as this lane's part tracker.", Str.Select_the_device_to_use_as_this_lane_s_part_tracker_.Dflt);
            //------------------------------------------------------------------------------------
            ReSetText();
        }

        /// <summary>
        /// Derives the lane name from LaneConfiguration and uses it in both the title and the help
        /// text.
        /// </summary>
        private void ReSetText()
        {
            // LaneConfiguration can be shorter than the eight lanes the constructor accepts. That
            // case is logged, and the title shows the number as "?n?" instead of a lane name.
            if ((m_LaneNumber < 0) || (m_LaneNumber >= DiscoveryConfiguration.LaneConfiguration.Length))
            {
                // Only logs the problem; the dialog still opens, using the "?n?" name.
                Logging.Log.writeIntErr(Msg.L("@[FormSelectPartTracker] Unexpected lane number: {0}", m_LaneNumber));
            }
            Name LaneName = (0 <= m_LaneNumber && m_LaneNumber < DiscoveryConfiguration.LaneConfiguration.Length) ?
                (Name)DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Name : (Name)("?" + Misc.Text.Number.Format(m_LaneNumber) + "?");

            // The title and the window Text get the same string.
            base.Title = (Text = GetText("@Assign Part Tracker") + TextHelper.Space + TextHelper.SurroundWith_Parens((string) LaneName));
            //------------------------------------------------------------------------------------
            //23456789012345678901234567890123456789012345678901234567890123456789012345678901234567890
            helpBoxSelectPartTracker1.Text = GetText("@Select the device to use as this lane's part tracker.")
                + TextHelper.Space + TextHelper.SurroundWith_Parens((string)LaneName);
            //------------------------------------------------------------------------------------
        }

        /// <summary>
        /// Looks up a key registered by SetText; args fill any placeholders.
        /// </summary>
        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        /// <summary>
        /// Each tile handler passes its zero-based position, so tile N passes N-1.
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

        /// <summary>
        /// Index is a tile position, mapped through m_PTDeviceIndex to the discovered device list.
        /// Pressing the tracker the lane already has changes nothing and only closes with OK.
        /// </summary>
        private void pTransDevicePT_ButtonPressed(int Index)
        {
            // Equal addresses skip the pool exchange.
            if (!DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress))
            {
                // The lane's current tracker must go back to the unassigned pool before Copy
                // overwrites it on the next lines, or its address would be lost.
                DiscoveryConfiguration.AddUnassignedDevice(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress);
                DiscoveryConfiguration.RemoveUnassignedDevice(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);
                // Copies the chosen address into the lane's field only after the pool has been
                // updated.
                DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PartTracker_MACAddress.Copy(DiscoveredDevices.Devices[m_PTDeviceIndex[Index]].MACAddress);

            }
            // Every press closes the dialog through OK, so a single click makes the choice.
            base.OnOK(this, new EventArgs());
        }
    }
}
