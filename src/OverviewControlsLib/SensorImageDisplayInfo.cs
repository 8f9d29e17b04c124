/*
 * Records how a sensor image was last drawn (its rotation, pixel size, sensor type and index) and
 * decides from two such records whether the background must be repainted.
 * GetImageDimensionsDrawnByRT turns a record into the size the image takes up inside an image
 * area. NeedsToRedrawBackground compares the old and new sizes when the sensor changes.
 */
using Misc.Math;
using Misc.Intellispec;
using Misc.Intellispec;
using System.Drawing;

namespace OverviewControlsLib
{
    public struct SensorImageDisplayInfo
    {
        public DisplayImageTransform Transform;
        public Size SensorImageSize_pix;
        public SensorTypes SensorType;
        public int SensorIndex;

        /// <summary>
        /// A record counts as drawn only while SensorType is set; Invalidate puts it back to
        /// Unspecified.
        /// </summary>
        public bool WasDrawnByRT { get { return (this.SensorType != SensorTypes.Unspecified); } }

        public void Invalidate()
        {
            this.Transform = DisplayImageTransform.Unity;
            this.SensorImageSize_pix = Size.Empty;
            // SensorIndex is not reset, but WasDrawnByRT is false afterwards either way.
            this.SensorType = SensorTypes.Unspecified;
        }

        public override string ToString()
        {
            if (!this.WasDrawnByRT) { return "(not drawn by RT)"; }

            // The index is shown one-based, so SensorIndex 0 prints as S1.
            return "S" + (this.SensorIndex + 1) + " " + this.SensorImageSize_pix + " " + this.Transform;
        }
    }

    public static class SensorImageDisplayHelpers
    {
        public static Size GetImageDimensionsDrawnByRT(SensorImageDisplayInfo info, Size imageSize)
        {
            Size infoSize;

            if (SensorTypeUtils.IsCamera(info.SensorType))
            {
                switch (info.Transform)
                {
                    case DisplayImageTransform.Unity:
                    case DisplayImageTransform.Rotate180:
                        infoSize = info.SensorImageSize_pix;
                        break;

                    case DisplayImageTransform.Rotate270:
                    case DisplayImageTransform.Rotate90:
                        // Quarter turns swap the axes: a 640x480 camera frame rotated 90 degrees
                        // becomes 480x640 before fitting.
                        infoSize = new Size(info.SensorImageSize_pix.Height, info.SensorImageSize_pix.Width);
                        break;

                    default: // Not implemented
                        infoSize = imageSize;
                        break;
                }
            }
            else
            {
                infoSize = imageSize;
            }
            int width = infoSize.Width;
            int height = infoSize.Height;

            // FitToRectangle may adjust width and height against the image area. When it reports
            // false, the whole area size is used instead.
            if (Geometry.FitToRectangle(ref width, ref height, imageSize.Width, imageSize.Height))
            {
                infoSize.Width = width;
                infoSize.Height = height;
            }
            else
            {
                infoSize = imageSize;
            }
            return infoSize;
        }

        public static bool NeedsToRedrawBackground(SensorImageDisplayInfo oldInfo, SensorImageDisplayInfo newInfo, Size imageSize)
        {
            // Only a sensor switch on a record that was actually drawn is checked. Example: old
            // 800x600 and new 600x600 give dx -200, so the result is true; a new size that is
            // equal or larger on both axes returns false.
            if (oldInfo.WasDrawnByRT && (oldInfo.SensorIndex != newInfo.SensorIndex))
            {
                Size oldSize = GetImageDimensionsDrawnByRT(oldInfo, imageSize);
                Size newSize = GetImageDimensionsDrawnByRT(newInfo, imageSize);

                // New size is smaller than the old size - Need to recalculate to avoid artifacts left
                int dx = newSize.Width - oldSize.Width;
                if (dx < 0)
                {
                    return true;
                }
                int dy = newSize.Height - oldSize.Height;
                if (dy < 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
