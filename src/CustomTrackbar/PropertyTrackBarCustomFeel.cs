using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using VisualHint.SmartPropertyGrid;
using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;

namespace CustomTrackbar
{
   /// <summary>
   /// Property feel that puts a custom slider in the value cell, or a plain text box when the value
   /// is read-only.
   /// </summary>
   public class PropertyTrackBarCustomFeel : PropertyFeel
   {
      #region constants

      /// <summary>
      /// Feel names for the non-editable and editable variants, matching the two settings of the
      /// editable flag.
      /// </summary>
      public const string FeelNameNoTextBox = "FeelTrackBarCustom";
      public const string FeelNameTextBox = "FeelTrackBarCustomEdit";

      #endregion

      #region private attributes

      bool _editable;

      #endregion

      #region constructors

      public PropertyTrackBarCustomFeel(PropertyGrid grid, bool editable)
         : base(grid)
      {
         // Remember if the control within the grid should be editable or not.
         _editable = editable;
      }

      #endregion

      #region public methods

      /// <summary>
      /// Hides the in-place control only when the value is read-only and the feel is not editable;
      /// an editable feel always shows it.
      /// </summary>
      public override bool DontShowInPlaceCtrl(PropertyEnumerator propEnum)
      {
         // If the property is read-only and the feel is not editable, 
         // don't show the control.
         if (propEnum.Property.Value.IsReadOnly(propEnum) && !_editable)
            return true;

         // In this case, show the control
         return false;
      }

      /// <summary>
      /// Called when showing the control.
      /// </summary>
      /// <param name="valueRect">The value rectangle</param>
      /// <param name="propEnum">The property enumerator</param>
      public override Control ShowControl(Rectangle valueRect,
                                          PropertyEnumerator propEnum)
      {
         // A read-only value gets a text box instead of the slider, so the in-place control is
         // swapped when the value's state changes.
         if (propEnum.Property.Value.ReadOnly)
         {
            PropInPlaceTextbox tb;

            // Make sure that we really have a read-only control (based on our 
            // PropInPlaceTextbox class).
            if (mInPlaceCtrl == null || !(mInPlaceCtrl is PropInPlaceTextbox))
            {
               // Created hidden and parented to the grid's window; showing it is left to the base
               // class.
               tb = new PropInPlaceTextbox(false);
               tb.Visible = false;
               tb.Parent = mParentWnd;
               mInPlaceCtrl = tb;
            }
            else
            {
               tb = (PropInPlaceTextbox)mInPlaceCtrl;
            }

            // Called on both new and reused controls so the grid is notified every time the
            // control is bound to a property.
            NotifyInPlaceControlCreated(propEnum);

            // Set the control
            tb.OwnerPropertyEnumerator = propEnum;
            tb.Font = propEnum.Property.Value.Font;

            // Move the control into place.
            MoveControl(valueRect, propEnum);

            // Show it and return the control to the user
            return base.ShowControl(valueRect, propEnum);
         }
         else
         {
            PropInPlaceCustomTrackBar ctb;

            // Make sure that we really have CustomTrackBar.
            if (!(mInPlaceCtrl is PropInPlaceCustomTrackBar))
            {
               // The editable flag is passed on so the slider can allow or refuse typed input.
               ctb = new PropInPlaceCustomTrackBar(_editable);
               ctb.Visible = false;
               ctb.Parent = mParentWnd;
               mInPlaceCtrl = ctb;
            }
            else
            {
               ctb = (PropInPlaceCustomTrackBar)mInPlaceCtrl;
            }

            NotifyInPlaceControlCreated(propEnum);

            // Set the property enumerator
            ctb.OwnerPropertyEnumerator = propEnum;

            // Set the font
            ctb.Font = propEnum.Property.Value.Font;

            // Move the control into place.
            base.MoveControl(valueRect, propEnum);

            // Show it and return the control to the user
            Control retval = base.ShowControl(valueRect, propEnum);
            
            return retval;
         }
      }

      /// <summary>
      /// Called when moving the trackbar control.
      /// </summary>
      /// <param name="valueRect">The value rectangle</param>
      /// <param name="propEnum">The control enumerator</param>
      public override void MoveControl(Rectangle valueRect, 
                                       PropertyEnumerator propEnum)
      {
         // If there is no control, there is nothing to do here.
         if (mInPlaceCtrl == null)
            return;

         if (mInPlaceCtrl is PropInPlaceTextbox)
         {
            Graphics g = mParentWnd.CreateGraphics();

            // Change the property rectangle
            Rectangle outerRect = propEnum.Property.Value.GetStringValueRect(
               g, valueRect, Point.Empty);
            // A margin of -1 means none was set on the value, so the grid-wide text margin is
            // used.
            outerRect.X -= (propEnum.Property.Value.EditboxLeftMargin == -1) ? 
               propEnum.Property.ParentGrid.GlobalTextMargin : 
               propEnum.Property.Value.EditboxLeftMargin;
            
            // Stretches the box from its shifted left edge to the right edge of the value cell.
            outerRect.Width = valueRect.Right - outerRect.Left;
            Rectangle innerRect = outerRect;
            innerRect.Inflate(0, -1);

            // Calculate the font offset
            Win32Calls.TEXTMETRIC tm = new Win32Calls.TEXTMETRIC();
            Win32Calls.GetTextMetrics(g, mInPlaceCtrl.Font, ref tm);
            // Text metrics are read before the graphics object is released.
            g.Dispose();
            // Centres a box exactly one text line high; with a 16 pixel inner rectangle and 13
            // pixel text, the top moves down 1 and the height becomes 13.
            int yOffset = innerRect.Height - tm.tmHeight;
            innerRect.Y += yOffset / 2;
            innerRect.Height -= yOffset;

            // Update edit control's position
            if (mInPlaceCtrl.Bounds != innerRect)
            {
               // Bounds are set only when they differ, avoiding a needless relayout on every move.
               mInPlaceCtrl.Bounds = innerRect;
            }
         }
         else
         {
                // The control is not a text box, so handle the move operation
                // like it should be handled.
                base.MoveControl(valueRect, propEnum);
         }
      }
      
      #endregion

   }
}   // namespace CustomTrackbar
