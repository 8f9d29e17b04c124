/*
 * Reads a Tripp Lite SmartOnline UPS over USB HID. Each reading takes m_Lock, finds the device by
 * vendor and product ID, fetches a feature report into one shared 8-byte buffer, and decodes bytes
 * 1 and 2 as a 16-bit value. The manufacturer and serial number are report values used as USB
 * string indexes. A derived class sets PID and the product name. DeviceAddedOrRemovedCB clears the
 * cached device, so the next request searches for it again.
 */
using System;
using UsbHid;

namespace UPSLib
{
    /// <summary>
    /// Where the UPS output comes from.
    /// </summary>
    public class OutputSource
    {
        public enum Source { Normal = 0, Battery = 1, Bypass = 2 }

        public readonly Source Value;

        public OutputSource(Source value)
        {
            Value = value;
        }

        public string GetDisplayName()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// A Tripp Lite SmartOnline UPS on USB, read through its HID feature reports. A derived class
    /// sets the product ID of its model.
    /// </summary>
    public abstract class TrippLiteSmartOnline : IUPS
    {
        public const int VID = 0x09AE;

        // Feature report ids of the SmartOnline HID interface.
        private const int REPORT_MANUFACTURER = 1, REPORT_SERIAL_NUMBER = 2, REPORT_OUTPUT_SOURCE = 20,
            REPORT_REMAINING_CAPACITY = 21, REPORT_RUN_TIME_TO_EMPTY = 22, REPORT_TEMPERATURE = 23;

        protected int PID;
        protected readonly object m_Lock = new object();
        protected readonly byte[] _featureReportBuffer = new byte[8];
        private HidDevice m_device;

        /// <summary>
        /// A device came or went: the device is looked up again on the next request.
        /// </summary>
        protected void DeviceAddedOrRemovedCB()
        {
            lock (m_Lock) m_device = null;
        }

        private HidDevice Device
        {
            get
            {
                // The cached device is kept only while it is still attached. Otherwise it is
                // searched for again, and null means none was found. This getter does not lock, so
                // callers hold m_Lock.
                if (m_device == null || !m_device.IsAttached) m_device = HidDevice.Find(VID, PID);
                return m_device;
            }
        }

        public bool IsConnected()
        {
            lock (m_Lock) return Device != null;
        }

        public bool IsTrippLiteUps()
        {
            return true;
        }

        public UPSFactory.ProductId GetConnectedPID()
        {
            return (UPSFactory.ProductId)PID;
        }

        /// <summary>
        /// Reads a feature report into _featureReportBuffer; the caller holds m_Lock.
        /// </summary>
        protected void GetFeature(int reportId)
        {
            // Clearing stops bytes from an earlier report from showing up in this one. Byte 0
            // names the report being requested.
            Array.Clear(_featureReportBuffer, 0, _featureReportBuffer.Length);
            _featureReportBuffer[0] = (byte)reportId;
            HidDevice device = Device;
            // A missing device or a failed read throws, so no reader returns an old buffer value.
            if (device == null || !device.GetFeature(_featureReportBuffer))
                throw new InvalidOperationException("UPS feature report " + reportId + " could not be read");
        }

        protected string GetIndexedString(int stringIndex)
        {
            HidDevice device = Device;
            return device == null ? null : device.GetIndexedString(stringIndex);
        }

        private int ReadReport(int reportId)
        {
            lock (m_Lock)
            {
                GetFeature(reportId);
                // Byte 1 is the low byte. For example, bytes 0x2C and 0x01 give 0x012C, which is
                // 300.
                return _featureReportBuffer[1] | (_featureReportBuffer[2] << 8);
            }
        }

        public abstract string GetProductName();

        public string GetManufacturer()
        {
            // The lock can be taken again on the same thread, so ReadReport's lock nests inside
            // this one. Holding it across both steps keeps the device from being cleared between
            // the report read and the string lookup.
            lock (m_Lock) return GetIndexedString(ReadReport(REPORT_MANUFACTURER));
        }

        public string GetSerialNumberString()
        {
            lock (m_Lock) return GetIndexedString(ReadReport(REPORT_SERIAL_NUMBER));
        }

        public OutputSource GetOutputSource()
        {
            // The raw value is cast without a range check. A value outside 0 to 2 has no enum
            // name, so GetDisplayName shows the number.
            return new OutputSource((OutputSource.Source)ReadReport(REPORT_OUTPUT_SOURCE));
        }

        public int RemainingBatteryCapacity()
        {
            return ReadReport(REPORT_REMAINING_CAPACITY);
        }

        public int RunTimeToEmptySec()
        {
            return ReadReport(REPORT_RUN_TIME_TO_EMPTY);
        }

        public double GetTemperatureC()
        {
            return ReadReport(REPORT_TEMPERATURE);
        }

        public double GetTemperatureF()
        {
            // For example, 25 °C becomes 25 × 9 / 5 + 32 = 77 °F.
            return GetTemperatureC() * 9.0 / 5.0 + 32.0;
        }
    }
}
