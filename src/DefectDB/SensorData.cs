/*
 * Turns the bytes of one item's sensor region into a SensorData object, or into an ErrorSensorData
 * that carries a status and the region at fault instead of an image. Create checks that the given
 * size covers the metadata block, pins the buffer and copies the block out. It then passes the
 * same pointer and size to the reader for the type that block names. Subclasses share the image
 * field and override the status, region and type as they need.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Misc.Intellispec;

namespace DefectDB
{
    /// <summary>
    /// The sensor data of one defect data item: the metadata block that starts the item's sensor
    /// region tells the sensor type, and Create hands the bytes to that type's reader.
    /// </summary>
    public abstract class SensorData
    {
        public enum Status
        {
            eOK,
            eGenericError,
            eChecksum,
            eTruncated,
            eNotWritten,
            eFileposOutsideDataRegion,
            eReadWhileWritten,
            eDDISEmpty,
            Unavailable,
        }

        private readonly Image m_image;

        protected SensorData(Image image)
        {
            m_image = image;
        }

        protected SensorData(SensorData src)
        {
            // The copy takes the source's Image reference, so both objects point at one image
            // rather than two.
            m_image = src.m_image;
        }

        public virtual Image _Image
        {
            get { return m_image; }
        }

        public virtual Status _Status
        {
            get { return Status.eOK; }
        }

        public virtual DefectDataFile.ItemRegion _StatusRegion
        {
            // All means the status covers the whole item; an error names only the region it came
            // from.
            get { return DefectDataFile.ItemRegion.All; }
        }

        public abstract SensorDataType _SensorType { get; }

        public virtual string GetExtension() { return "bmp"; }

        public static unsafe SensorData Create(byte[] buffer, int nSize_bytes)
        {
            // A size below the marshalled metadata size is rejected before the buffer is read, and
            // the fault is placed in the MetaData region.
            if (nSize_bytes < Marshal.SizeOf(typeof(SDDMetaData)))
                return new ErrorSensorData(Status.eTruncated, DefectDataFile.ItemRegion.MetaData);

            // Pinning keeps the array from moving while its address is in use. Each reader is
            // called inside this block, so the pin lasts through its reading. The buffer needs at
            // least one element, and callers must give it at least nSize_bytes bytes, because the
            // readers receive only the pointer and that count.
            fixed (byte* p = &buffer[0])
            {
                IntPtr ptr = new IntPtr(p);
                SDDMetaData metaData = (SDDMetaData)Marshal.PtrToStructure(ptr, typeof(SDDMetaData));
                switch (metaData.SensorType)
                {
                    case SensorDataType.eSDNoData:
                        // No data yields the shared default instance rather than a new object.
                        return EmptySensorData.DefaultInstance;
                    case SensorDataType.eGrayscale:
                        return GrayscaleCameraSensorData.Create(ptr, nSize_bytes);
                    case SensorDataType.eColorBayer:
                        return ColorCameraSensorData.CreateFromBayer(ptr, nSize_bytes);
                    case SensorDataType.eSDMass:
                        return MassSensorData.Create(ptr, nSize_bytes);
                    case SensorDataType.eSDTallelix:
                        return TallelixSensorData.Create(ptr, nSize_bytes);
                    default:
                        // An unknown type keeps the value read from the metadata, so the error
                        // shows which type was not recognised.
                        return new ErrorSensorData(Status.eGenericError, DefectDataFile.ItemRegion.MetaData, metaData.SensorType);
                }
            }
        }
    }

    /// <summary>
    /// Stands for an item that could not be read: it carries the status and the region at fault.
    /// </summary>
    public class ErrorSensorData : SensorData
    {
        private readonly Status m_status;
        private readonly DefectDataFile.ItemRegion m_region;
        private readonly SensorDataType m_sensorType;

        public ErrorSensorData(Status status, DefectDataFile.ItemRegion region)
            : this(status, region, SensorDataType.eSDNoData)
        {
        }

        /// <summary>
        /// The cast picks the Image constructor; a bare null would match both base constructors.
        /// </summary>
        public ErrorSensorData(Status status, DefectDataFile.ItemRegion region, SensorDataType sensorType)
            : base((Image)null)
        {
            m_status = status;
            m_region = region;
            m_sensorType = sensorType;
        }

        public override Status _Status { get { return m_status; } }
        public override DefectDataFile.ItemRegion _StatusRegion { get { return m_region; } }
        public override SensorDataType _SensorType { get { return m_sensorType; } }
    }
}
