/*
 * Translates a BackgroundMode into two ControlStyles masks: one of flags to turn on and one of
 * flags to turn off. The two methods use matching switches, so the set and unset masks for a mode
 * never overlap.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Drawing.Design;


namespace PopupDialogLib
{
    public static class ApplyBackgroundMode
    {
        public static ControlStyles GetSetStyles(BackgroundMode mode)
        {
            switch (mode)
            {
                case BackgroundMode.Transparent:
                    // Transparent mode paints without double buffering, and its unset mask clears
                    // Opaque, AllPaintingInWmPaint and OptimizedDoubleBuffer.
                    return ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor;

                case BackgroundMode.UseParentImage:
                    // Opaque makes WinForms skip painting the background, so the control's own
                    // paint code must fill it.
                    return ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer;

                case BackgroundMode.Opaque:
                // Any undefined enum value is treated as Opaque.
                default:
                    return ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer;
            }
        }

        public static ControlStyles GetUnsetStyles(BackgroundMode mode)
        {
            switch (mode)
            {
                case BackgroundMode.Transparent:
                    return ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer;

                case BackgroundMode.UseParentImage:
                    // Returns 0 so nothing is cleared, because UseParentImage sets every flag the
                    // other modes touch.
                    return 0;

                case BackgroundMode.Opaque:
                default:
                    return ControlStyles.Opaque;
            }
        }
    }
}
