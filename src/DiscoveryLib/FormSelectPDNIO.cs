/*
 * Unlike the fixed-button pickers, this dialog creates its tiles at run time: one per free
 * RabbitIO device, with no cap at eight. m_deviceIndex holds each tile's device index, and each
 * tile's handler carries its own tile number, so a press maps straight back to
 * DiscoveredDevices.Devices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PopupDialogLib;
using Selmerix.Localization;

namespace DiscoveryLib
{
    /// <summary>
    /// Assigns one discovered PDN I/O board (a RabbitIO device) to a lane, as FormSelectPartTracker
    /// does for part trackers: boards held by other lanes are not offered, and pressing a tile
    /// takes it (the lane's former board goes back to the unassigned devices) and closes with OK.
    /// </summary>
    public class FormSelectPDNIO : PopupDialogBase
    {
        private readonly int m_LaneNumber;
        /// <summary>
        /// Maps tile position to index in DiscoveredDevices.Devices, appended in discovery order.
        /// </summary>
        private readonly List<int> m_deviceIndex = new List<int>();

        public FormSelectPDNIO(int LaneNumber)
        {
            m_LaneNumber = LaneNumber;
            Title = Text = Msg.L("@Assign PDN I/O").ToTranslatedString() + TextHelper.Space + TextHelper.SurroundWith_Parens(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].Name);
            // With Undo and OK hidden, a tile press is the only way to confirm.
            buttonUndo.Visible = false;
            buttonOK.Visible = false;
            ClientSize = new Size(620, 667);

            var tiles = new List<PTransDevice>();
            for (int i = 0; i < DiscoveredDevices.Count; i++)
            {
                if (DiscoveredDevices.Devices[i].DeviceType != DeviceTypes.RabbitIO)
                    continue;
                bool inUse = false;
                // A board held by this lane stays listed, so it can show as pressed.
                for (int lane = 0; lane < DiscoveryConfiguration.NumberOfLanes; lane++)
                    if (lane != m_LaneNumber && DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[lane].PDNIO_MACAddress))
                        inUse = true;
                if (inUse)
                    continue;

                // Read before the Add below, so the first tile is 0, the second 1, and so on.
                int tile = m_deviceIndex.Count;
                var device = new PTransDevice();
                device.DeviceType = PTransDevice.DeviceTypes.RabbitIO;
                device.DeviceName = DiscoveredDevices.Devices[i].Name;
                device.Address = DiscoveredDevices.Devices[i].MACAddress.MACToString();
                device.IsPressed = DiscoveredDevices.Devices[i].MACAddress.Compare(DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PDNIO_MACAddress);
                device.Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont14;
                // Starting positions are y 120 for tile 0, 208 for tile 1 and 296 for tile 2.
                // DoLayout then sizes the whole group.
                device.Location = new Point(39, 120 + 88 * tile);
                device.Size = new Size(250, 70);
                // tile is a fresh local on each pass, so each lambda keeps its own number rather
                // than the final count.
                device.ButtonPressed += (sender, e) => DeviceButtonPressed(tile);
                Controls.Add(device);
                tiles.Add(device);
                m_deviceIndex.Add(i);
            }
            DiscoveryLayoutHelpers.DoLayout(tiles.ToArray());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        private void DeviceButtonPressed(int tile)
        {
            MACAddress chosen = DiscoveredDevices.Devices[m_deviceIndex[tile]].MACAddress;
            MACAddress current = DiscoveryConfiguration.LaneConfiguration[m_LaneNumber].PDNIO_MACAddress;
            if (!chosen.Compare(current))
            {
                // Same order as the other pickers: the lane's old address goes back to the
                // unassigned list before Copy writes the new one.
                DiscoveryConfiguration.AddUnassignedDevice(current);
                DiscoveryConfiguration.RemoveUnassignedDevice(chosen);
                current.Copy(chosen);
            }
            // Setting DialogResult closes a form shown with ShowDialog, returning OK.
            DialogResult = DialogResult.OK;
        }
    }
}
