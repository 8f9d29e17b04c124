/*
 * Checks the UPS library against an attached HID device whose readings the test sets. One test
 * reads the UPS singleton's private hidden window by reflection and expects it hidden once pending
 * window messages have run. The other attaches a device with the library's vendor id and checks
 * each reading. It then changes two readings to see them read again, and detaches the device in
 * finally so the last assertion can see the UPS gone.
 */
using UPSLib;
using UsbHid;
using Xunit;

namespace Intellispec.Tests
{
    public class UPSTests
    {
        // The hidden window that watches for device changes leaves the screen once shown (it lay over System_Overview's tool bar).
        [Fact]
        public void TheDeviceWatchWindowDoesNotStayOnTheScreen()
        {
            var window = (System.Windows.Forms.Form)typeof(TrippLiteSmartOnline3015).GetField("_hiddenWindow", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(TrippLiteSmartOnline3015.Instance());
            // Lets queued window messages run, so the visibility checked is the one after the
            // window has been shown.
            System.Windows.Forms.Application.DoEvents();
            Assert.False(window.Visible);
        }

        [Fact]
        public void TheUpsStateAndItsChangesAreReadAndARemovedUpsIsNoticed()
        {
            TrippLiteSmartOnline ups = UPSFactory.GetUPS();
            // Before any device is attached, the UPS from the factory must report no connection.
            Assert.False(ups.IsConnected());

            HidDevice device = HidDevice.Attach(TrippLiteSmartOnline.VID, 0x3015);
            device.Manufacturer = "Tripp Lite";
            device.Product = "SmartOnline 3015";
            device.OutputSource = 1;
            device.RemainingCapacityPercent = 80;
            device.RunTimeToEmptySec = 3725;
            device.TemperatureC = 30;
            try
            {
                Assert.True(ups.IsConnected());
                Assert.Equal(UPSFactory.ProductId.SMART_ONLINE_3015, ups.GetConnectedPID());
                Assert.Equal("SmartOnline 3015", ups.GetProductName());
                Assert.Equal("Tripp Lite", ups.GetManufacturer());
                Assert.Equal("Battery", ups.GetOutputSource().GetDisplayName());
                Assert.Equal(80, ups.RemainingBatteryCapacity());
                Assert.Equal(3725, ups.RunTimeToEmptySec());
                // The device reports 30 °C, which comes back as 30 × 9 / 5 + 32 = 86 °F.
                Assert.Equal(86.0, ups.GetTemperatureF());

                // The new values are asserted at once, so the UPS must not keep serving the
                // earlier readings.
                device.OutputSource = 0;
                device.RemainingCapacityPercent = 100;
                Assert.Equal("Normal", ups.GetOutputSource().GetDisplayName());
                Assert.Equal(100, ups.RemainingBatteryCapacity());
            }
            finally
            {
                device.Detach();
            }
            // Detach runs in finally; the same UPS object must then notice the removal without
            // being created again.
            Assert.False(ups.IsConnected());
        }
    }
}
