/*
 * Classifies System.Drawing.ContentAlignment values by row and column, and converts them to and
 * from TextFormatFlags for drawing text. Each ContentAlignment member is a single bit, so every
 * predicate masks out one bit and checks it. For a single named value that is an exact match, and
 * for an OR-combined value it is true when any listed bit is present. IsCenter and IsFullyCentered
 * lack the this modifier and must be called as static methods.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Misc.GUI {
    public static class ContentAlignmentHelper {
        /// <summary>
        /// True for TopLeft, MiddleLeft and BottomLeft; a mixed value such as TopLeft | TopRight
        /// counts as both left and right.
        /// </summary>
        public static bool IsLeft(this ContentAlignment alignment) {
            return (alignment & ContentAlignment.TopLeft) == ContentAlignment.TopLeft
                || (alignment & ContentAlignment.MiddleLeft) == ContentAlignment.MiddleLeft
                || (alignment & ContentAlignment.BottomLeft) == ContentAlignment.BottomLeft;
        }
        public static bool IsRight(this ContentAlignment alignment) {
            return (alignment & ContentAlignment.TopRight) == ContentAlignment.TopRight
                || (alignment & ContentAlignment.MiddleRight) == ContentAlignment.MiddleRight
                || (alignment & ContentAlignment.BottomRight) == ContentAlignment.BottomRight;
        }
        public static bool IsHCenter(this ContentAlignment alignment) {
            return (alignment & ContentAlignment.TopCenter) == ContentAlignment.TopCenter
                || (alignment & ContentAlignment.MiddleCenter) == ContentAlignment.MiddleCenter
                || (alignment & ContentAlignment.BottomCenter) == ContentAlignment.BottomCenter;
        }
        public static bool IsTop(this ContentAlignment alignment) {
            return (alignment & ContentAlignment.TopLeft) == ContentAlignment.TopLeft
                || (alignment & ContentAlignment.TopCenter) == ContentAlignment.TopCenter
                || (alignment & ContentAlignment.TopRight) == ContentAlignment.TopRight;
        }
        public static bool IsVCenter(this ContentAlignment alignment) {
            return (alignment & ContentAlignment.MiddleLeft) == ContentAlignment.MiddleLeft
                || (alignment & ContentAlignment.MiddleCenter) == ContentAlignment.MiddleCenter
                || (alignment & ContentAlignment.MiddleRight) == ContentAlignment.MiddleRight;
        }
        /// <summary>
        /// True when the value is centered on at least one axis: the middle row's edges, the center
        /// column's top and bottom, or MiddleCenter. Only TopLeft, TopRight, BottomLeft and
        /// BottomRight give false.
        /// </summary>
        public static bool IsCenter(ContentAlignment alignment) {
            return (alignment & ContentAlignment.MiddleLeft) == ContentAlignment.MiddleLeft
                || (alignment & ContentAlignment.MiddleRight) == ContentAlignment.MiddleRight
                || (alignment & ContentAlignment.TopCenter) == ContentAlignment.TopCenter
                || (alignment & ContentAlignment.BottomCenter) == ContentAlignment.BottomCenter
                || (alignment & ContentAlignment.MiddleCenter) == ContentAlignment.MiddleCenter;
        }
        /// <summary>
        /// Unlike IsCenter, only MiddleCenter counts here.
        /// </summary>
        public static bool IsFullyCentered(ContentAlignment alignment) {
            return (alignment & ContentAlignment.MiddleCenter) == ContentAlignment.MiddleCenter;
        }
        /// <summary>
        /// True for any of the three bottom-row values; like IsTop and IsVCenter, it checks one row
        /// whatever the column.
        /// </summary>
        public static bool IsBottom(this ContentAlignment alignment) {
            return (alignment & ContentAlignment.BottomLeft) == ContentAlignment.BottomLeft
                || (alignment & ContentAlignment.BottomCenter) == ContentAlignment.BottomCenter
                || (alignment & ContentAlignment.BottomRight) == ContentAlignment.BottomRight;
        }
        /// <summary>
        /// Switches on the exact value, so combined or undefined values fall to default and draw
        /// like TopLeft. Left and Top are zero in TextFormatFlags, so only Bottom, Right and the
        /// center flags ever need setting; for example, MiddleRight becomes Right | VerticalCenter.
        /// </summary>
        public static TextFormatFlags ToTextFormatFlags(ContentAlignment alignment) {
            TextFormatFlags flags = TextFormatFlags.Default;
            switch(alignment) {
                case ContentAlignment.BottomCenter:
                    flags = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                    flags = TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    flags = TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleCenter:
                    flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    flags = TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    flags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopCenter:
                    flags = TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopLeft:
                    flags = TextFormatFlags.Default; // No special properties needed
                    break;
                case ContentAlignment.TopRight:
                    flags = TextFormatFlags.Right;
                    break;
                default:
                    flags = TextFormatFlags.Default;
                    break;
            }
            return flags;
        }
        /// <summary>
        /// Reads only the VerticalCenter flag and ignores HorizontalCenter, Right and Bottom, so
        /// MiddleRight maps back to MiddleLeft and BottomRight maps to TopLeft.
        /// </summary>
        public static ContentAlignment ToContentAlignment(TextFormatFlags flags) {
            if ((flags & TextFormatFlags.VerticalCenter) == TextFormatFlags.VerticalCenter) {
                return ContentAlignment.MiddleLeft;
            }
            return ContentAlignment.TopLeft;
        }
    }

}
