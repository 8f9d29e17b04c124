/*
 * Wraps camera sensor metadata read from a native memory buffer and derives image width and height
 * from it. Create copies the metadata struct out of unmanaged memory and builds an instance with
 * no bitmap. The constructors are protected, so instances come from Create or from derived
 * classes, and the copy constructor carries the metadata over along with the base data.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

using Misc.Intellispec;

namespace DefectDB
{
    public class CameraSensorData : SensorData
    {
        private readonly SDDCameraMetaDataV1 m_metaData;
        public SDDCameraMetaDataV1 _MetaData { get { return m_metaData; } }

        public int _Width
        {
            get { return _MetaData.PixelsPerScanLine; }
        }

        public int _Height
        {
            // Taking the absolute value keeps the height usable while collection is still running:
            // a stored value of -480 reports 480.
            get { return _MetaData.NumberOfScanLines >= 0 ? _MetaData.NumberOfScanLines : -_MetaData.NumberOfScanLines; } // NumberOfScanLines is negative number if we have not finished collecting data.
        }

        public override SensorDataType _SensorType
        {
            get { return _MetaData.Base.SensorType; }
        }

        protected CameraSensorData(SDDCameraMetaDataV1 metaData, Bitmap bmp)
            : base(bmp)
        {
            m_metaData = metaData;
        }

        protected CameraSensorData(CameraSensorData src)
            : base(src)
        {
            m_metaData = src.m_metaData;
        }

        public static CameraSensorData Create(IntPtr buffer, int nSizeBuffer_bytes)
        {
            // A buffer smaller than the struct's marshalled size returns null instead of reading
            // past the end of the buffer.
            if (nSizeBuffer_bytes < Marshal.SizeOf(typeof(SDDCameraMetaDataV1)))
                return null;

            SDDCameraMetaDataV1 metaData = (SDDCameraMetaDataV1)Marshal.PtrToStructure(buffer, typeof(SDDCameraMetaDataV1));
            // The base receives a null bitmap here, so only the metadata is populated.
            return new CameraSensorData(metaData, null);
        }
    }
}
