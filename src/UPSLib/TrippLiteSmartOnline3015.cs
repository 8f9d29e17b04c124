using System;
using System.Drawing;
using System.Windows.Forms;

namespace UPSLib
{
    public class TrippLiteSmartOnline3015 : TrippLiteSmartOnline
    {
        private HiddenWindow3015 _hiddenWindow = null;

        //
        // Single instance, held in a static.
        private static TrippLiteSmartOnline3015 s_instance = null;
        public static TrippLiteSmartOnline3015 Instance()
        {
            // Not thread-safe: two threads arriving together could each build an instance, and
            // each would create its own hidden window.
            if (s_instance == null)
            {
                s_instance = new TrippLiteSmartOnline3015();
            }
            return s_instance;
        }
        //
        // Note that this ctor is private.
        private TrippLiteSmartOnline3015()
        {
            // Product ID this class uses to pick out the 3015 among USB devices.
            this.PID = (int)UPSFactory.ProductId.SMART_ONLINE_3015;

            // Start a hidden window to look for device changes.
            _hiddenWindow = new HiddenWindow3015();
            // The callback runs on the window's UI thread, from inside WndProc.
            _hiddenWindow.AddDeviceAddedOrRemovedCB(DeviceAddedOrRemovedCB);

            // Note that this has to be visible for the device to respond to its messages.
            _hiddenWindow.Show();
        }

        public override string GetProductName()
        {

            // Holds the shared lock so no other request can overwrite the feature report buffer
            // between the read and the string lookup.
            lock (m_Lock)
            {
                // Get the product name.
                GetFeature(13);

                // Get the string index.
                int stringIndex = _featureReportBuffer[1];

                // Get the string.  GetIndexedString will return null on errors.
                return GetIndexedString(stringIndex);
            }
        }
    }

    internal class HiddenWindow3015 : Form
    {
        public const Int32 WM_DEVICECHANGE = 0x0219;
        public const Int32 DBT_DEVNODES_CHANGED = 0x0007;
        private const Int32 WS_EX_NOACTIVATE = 0x08000000;

        /// <summary>
        /// The callbacks that receive device added or removed messages.
        /// </summary>
        private DeviceAddedOrRemoved3015 _deviceAddedOrRemoved;

        /// <summary>
        /// Constructor, sets a few things.
        /// </summary>
        public HiddenWindow3015()
        {
            // With zero size and no border, the window stays visible to Windows but takes no space
            // on screen.
            this.Size = new Size(0, 0);

            // Hide the title bar and borders.
            this.FormBorderStyle = FormBorderStyle.None;

            // This doesn't need to be listed in the task bar.
            this.ShowInTaskbar = false;

            // Add the handler to the Activated event, to hide the window as soon as it appears.
            // This is needed because the window has to be visible for device messages to work normally.
            this.Activated += new EventHandler(HiddenWindow_Activated);
            // Under Mono a window that takes no activation is never activated: hidden once shown as well (it lay over
            // System_Overview's tool bar).
            this.Shown += new EventHandler(HiddenWindow_Activated);
        }

        /// <summary>
        /// Override CreateParams to set flags that won't show the window or make it active.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createparams = base.CreateParams;
                // Keeps the window from taking focus when shown, so it never steals input from the
                // user's active window.
                createparams.ExStyle |= WS_EX_NOACTIVATE;
                return createparams;
            }
        }

        /// <summary>
        /// Add a DeviceAddedOrRemoved delegate that will be called when the window receives device messages.
        /// </summary>
        /// <param name="callback">The callback to add.</param>
        public void AddDeviceAddedOrRemovedCB(DeviceAddedOrRemoved3015 callback)
        {
            // Callbacks form a multicast delegate; adding the same one twice makes it run twice
            // per change.
            _deviceAddedOrRemoved += callback;
        }

        /// <summary>
        /// Remove a DeviceAddedOrRemoved delegate, so it will no longer be called.
        /// </summary>
        /// <param name="callback">The callback to remove.</param>
        public void RemoveDeviceAddedOrRemovedCB(DeviceAddedOrRemoved3015 callback)
        {
            _deviceAddedOrRemoved -= callback;
        }

        /// <summary>
        /// WndProc traps the window messages.  It's how we find out about device changes.
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref Message m)
        {
            // Trap window messages indicating device changes.
            // DBT_DEVNODES_CHANGED is sent when a device is added to or removed from the system.
            if (m.Msg == WM_DEVICECHANGE)
            {
                // Only whole-tree node changes are passed on; other device-change events such as
                // arrival or removal notices are ignored.
                if (m.WParam.ToInt32() == DBT_DEVNODES_CHANGED)
                {
                    // No subscriber is a valid state; the message still goes to the base handler.
                    if (_deviceAddedOrRemoved != null)
                    {
                        _deviceAddedOrRemoved();
                    }
                }
            }

            // Return to the base class for default message handling.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Handler for Activated event.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event args</param>
        private void HiddenWindow_Activated(Object sender, EventArgs e)
        {
            // Hide the window again.
            this.Visible = false;
        }
    }
}
