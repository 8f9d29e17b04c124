using System.Windows.Forms;

namespace Misc.GUI
{
  /// <summary>
  /// Useful utility methods for coordinate transformations.
  /// </summary>
  static public class CoordinateTransforms
  {
    /// <summary>
    /// Center a dialog box on the location of a given control.
    /// </summary>
    /// <param name="frmDialog">Dialog to center.</param>
    /// <param name="ctrl">Control.</param>
    static public void CenterDialogOnControl(Form frmDialog, Control ctrl)
    {
      // The centre of the control is converted to screen coordinates, so this assumes the dialog
      // is a top-level form placed in screen space.
      var p = ctrl.PointToScreen(new System.Drawing.Point(ctrl.Width/2, ctrl.Height/2));

      // Integer halving can shift the result by one pixel when a width or height is odd.
      frmDialog.Location = new System.Drawing.Point(p.X - frmDialog.Width/2, p.Y - frmDialog.Height/2);
    }

    /// <summary>
    /// Adjust the location of a window to place it on the screen if it is off the screen.
    /// </summary>
    /// <param name="screen">Screen.</param>
    /// <param name="ctrl">Control or window in question.</param>
    static public void EnsureDialogOnScreen(Screen screen, Control ctrl)
    {
      int left, top, width, height;
      var tl = ctrl.Location;
      left = tl.X;
      top = ctrl.Location.Y;
      width = ctrl.Width;
      height = ctrl.Height;

      // The right and bottom edges are clamped before the left and top edges. If the window is
      // larger than the screen, the left and top clamps win and the top-left corner stays visible.
      if (left + width > screen.Bounds.Right)
      {
        // Boundary is past the screen on the right side.
        left = screen.Bounds.Right - width;
      }

      if (top + height > screen.Bounds.Bottom)
      {
        // Bottom is past bottom of screen.
        top = screen.Bounds.Bottom - height;

      }

      if (left < screen.Bounds.Left)
      {
        // Window is beyond left of screen.
        left = screen.Bounds.Left;
      }

      if (top < screen.Bounds.Top)
      {
        // Window is past top of screen.
        top = screen.Bounds.Top;
      }

      ctrl.Location = new System.Drawing.Point(left, top);
    }

    static public int GetRotationAngle_deg(Misc.Enumerations.CardinalRotation rotation)
    {
      switch (rotation)
      {
      case Enumerations.CardinalRotation.None: return 0;
      case Enumerations.CardinalRotation.R90 : return 90;
      case Enumerations.CardinalRotation.R180: return 180;
      case Enumerations.CardinalRotation.R270: return 270;
      }
      // Any value outside the four listed rotations maps to 0 degrees.
      return 0;
    }
    
    /// <summary>
    /// Rotate a padding by 0, 90, 180, or 270 degrees.
    /// </summary>
    static public System.Windows.Forms.Padding RotatePadding(Enumerations.CardinalRotation rotateBy, Padding padding)
    {
      switch (rotateBy)
      {
      case Enumerations.CardinalRotation.None:
        // No-op
        return padding;
      case Enumerations.CardinalRotation.R90 :
        {
          // Each rotation moves every side into a new position. For example, at 90 degrees the old
          // Bottom becomes the new Left and the old Left becomes the new Top.
          return new Padding(
            padding.Bottom,
            padding.Left,
            padding.Top,
            padding.Right);
        }
      case Enumerations.CardinalRotation.R180:
        {
          return new Padding(
            padding.Right,
            padding.Bottom,
            padding.Left,
            padding.Top);
        }
      // A 270-degree rotation is the reverse of 90 degrees, so each side moves back one position.
      case Enumerations.CardinalRotation.R270:
        {
          return new Padding(
            padding.Top,
            padding.Right,
            padding.Bottom,
            padding.Left);
        }
      default:
        return padding;
      }
    }

    /// <summary>
    /// Rotate a size by 0, 90, 180, or 270 degrees.
    /// </summary>
    static public System.Drawing.Size RotateSize(Enumerations.CardinalRotation rotateBy, System.Drawing.Size size)
    {
      switch (rotateBy)
      {
      case Enumerations.CardinalRotation.None:
      case Enumerations.CardinalRotation.R180:
        // Height and width unchanged.
        return size;
      case Enumerations.CardinalRotation.R90:
      case Enumerations.CardinalRotation.R270:
        // Height and width reversed.
        return new System.Drawing.Size(size.Height, size.Width);
      default:
        return size;
      }
    }

    /// <summary>
    /// Rotate an alignment by 0, 90, 180, or 270 degrees.
    /// </summary>
    /// <param name="rotateBy">Rotation.</param>
    /// <param name="align">Original alignment.</param>
    /// <returns>New alignment.</returns>
    static public System.Drawing.ContentAlignment RotateAlignment(Misc.Enumerations.CardinalRotation rotateBy, System.Drawing.ContentAlignment align)
    {
      // To make this easier to compute, I am going to map each alignment
      // onto integer x (row) and y (column) where
      //  up = -1, middle = 0, and down = 1;
      //  left = -1, center = 0, and right = 1;
      //
      if (Misc.Enumerations.CardinalRotation.None == rotateBy)
      {
        // No-op
        return align;
      }

      // Unrotated coordinates
      int x = 0, y = 0;
      // ContentAlignment values that are not in this table stay at (0,0) and end up as
      // MiddleCenter.
      switch (align)
      {
      case System.Drawing.ContentAlignment.TopLeft     : x = -1; y = -1; break;
      case System.Drawing.ContentAlignment.TopCenter   : x = -1; y = 0 ; break;
      case System.Drawing.ContentAlignment.TopRight    : x = -1; y = 1 ; break;
      case System.Drawing.ContentAlignment.MiddleLeft  : x = 0 ; y = -1; break;
      case System.Drawing.ContentAlignment.MiddleCenter: x = 0 ; y = 0 ; break;
      case System.Drawing.ContentAlignment.MiddleRight : x = 0 ; y = 1 ; break;
      case System.Drawing.ContentAlignment.BottomLeft  : x = 1 ; y = -1; break;
      case System.Drawing.ContentAlignment.BottomCenter: x = 1 ; y = 0 ; break;
      case System.Drawing.ContentAlignment.BottomRight : x = 1 ; y = 1 ; break;
      }

      int X = 0, Y = 0;
      switch (rotateBy)
      {
      case Misc.Enumerations.CardinalRotation.None:
        X = x;
        Y = y;
        break;
      // This is a quarter turn on the 3x3 grid. For example, TopLeft (-1,-1) becomes (-1,1), which
      // is TopRight.
      case Misc.Enumerations.CardinalRotation.R90:
        X = y;
        Y = -x;
        break;
      case Misc.Enumerations.CardinalRotation.R180:
        X = -x;
        Y = -y;
        break;
      case Misc.Enumerations.CardinalRotation.R270:
        X = -y;
        Y = x;
        break;
      }

      switch (X)
      {
      case -1: switch (Y) {
        case -1: return System.Drawing.ContentAlignment.TopLeft;
        case 0: return System.Drawing.ContentAlignment.TopCenter;
        case 1: return System.Drawing.ContentAlignment.TopRight;
      } break;
      case 0: switch (Y) {
        case -1: return System.Drawing.ContentAlignment.MiddleLeft;
        case 0: return System.Drawing.ContentAlignment.MiddleCenter;
        case 1: return System.Drawing.ContentAlignment.MiddleRight;
        } break;
      case 1: switch (Y) {
        case -1: return System.Drawing.ContentAlignment.BottomLeft;
        case 0: return System.Drawing.ContentAlignment.BottomCenter;
        case 1: return System.Drawing.ContentAlignment.BottomRight;
        } break;
      }

      // This is reached only if X or Y is not in -1..1, which the rotations above never produce
      // from the mapped values.
      return System.Drawing.ContentAlignment.MiddleCenter; 
    }

  }
}
