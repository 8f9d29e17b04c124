// Stand-in for the USB HID link (Windows' hid.dll and setupapi.dll) to the Tripp Lite UPS, a
// device these machines lack. A test attaches a UPS with the state it sets; the device answers the
// feature reports that UPSLib.TrippLiteSmartOnline asks for from that state.
using System.Collections.Generic;
using System.Text;

namespace UsbHid
{
    public class HidDevice
    {
        private static readonly List<HidDevice> s_attached = new List<HidDevice>();

        public readonly int VendorId;
        public readonly int ProductId;
        public string Manufacturer = "", Product = "", SerialNumber = "";
        public byte OutputSource;
        public byte RemainingCapacityPercent;
        public ushort RunTimeToEmptySec;
        public byte TemperatureC;

        private HidDevice(int vendorId, int productId)
        {
            VendorId = vendorId;
            ProductId = productId;
        }

        public static HidDevice Attach(int vendorId, int productId)
        {
            lock (s_attached)
            {
                var device = new HidDevice(vendorId, productId);
                s_attached.Add(device);
                return device;
            }
        }

        public void Detach()
        {
            lock (s_attached) s_attached.Remove(this);
        }

        public bool IsAttached
        {
            get { lock (s_attached) return s_attached.Contains(this); }
        }

        public static HidDevice Find(int vendorId, int productId)
        {
            lock (s_attached) return s_attached.Find(d => d.VendorId == vendorId && d.ProductId == productId);
        }

        /// <summary>Fills buffer[1..] with the report whose id is in buffer[0]; false when detached or unknown.</summary>
        public bool GetFeature(byte[] buffer)
        {
            if (!IsAttached) return false;
            switch (buffer[0])
            {
                case 1: buffer[1] = 1; return true;   // index of the manufacturer string
                case 2: buffer[1] = 3; return true;   // index of the serial number string
                case 13: buffer[1] = 2; return true;  // index of the product name string
                case 20: buffer[1] = OutputSource; return true;
                case 21: buffer[1] = RemainingCapacityPercent; return true;
                case 22: buffer[1] = (byte)RunTimeToEmptySec; buffer[2] = (byte)(RunTimeToEmptySec >> 8); return true;
                case 23: buffer[1] = TemperatureC; return true;
            }
            return false;
        }

        public string GetIndexedString(int index)
        {
            if (!IsAttached) return null;
            switch (index)
            {
                case 1: return Manufacturer;
                case 2: return Product;
                case 3: return SerialNumber;
            }
            return null;
        }
    }
}
