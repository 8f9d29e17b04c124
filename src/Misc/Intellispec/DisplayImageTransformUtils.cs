/*
 * Maps a DisplayImageTransform to a fixed rotation angle in degrees.
 */
using Misc.Intellispec;
namespace Misc.Intellispec
{
    public static class DisplayImageTransformUtils
    {
        public static int GetAngle_deg(DisplayImageTransform tx)
        {
            switch (tx) {
                case DisplayImageTransform.Unity: return 0;
                case DisplayImageTransform.Rotate90: return 90;
                case DisplayImageTransform.Rotate180: return 180;
                case DisplayImageTransform.Rotate270: return 270;
                case DisplayImageTransform.RotateByOrientationInspection:
                // RotateByOrientationInspection and any unlisted value yield 0, the same as Unity.
                default:
                    return 0;
            }
        }
    }
}
