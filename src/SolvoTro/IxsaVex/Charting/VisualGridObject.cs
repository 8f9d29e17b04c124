namespace SolvoTro.IxsaVex.Charting
{

	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	
	/// <summary> 
    /// Serves as base class for all visual objects that can appear within a grid's margins.
    ///
    /// What is a grid margin?
    ///
    /// A grid's "margins" refers to the margins external to the grid's interior drawing space.
    /// The interior drawing space is defined as the total grid rectangle minus the top, left,
    /// right, and bottom margins.
    ///
    /// VisualGridObject gives ways to paint a visual object within both the grid interior
    /// and within the grid's margins.
    ///
    /// <seealso cref="ClipToGridArea"/> - determines whether the paint call gets clipped
    /// to the grid's interior drawing space.
    /// </summary>
	public class VisualGridObject : VisualObject
	{
        ///
        /// <summary>
        /// Constructor
        /// </summary>
		public VisualGridObject ()
		{
			// Grid objects start fixed in place and size, unlike the base default of true. The
			// ShouldSerialize hooks therefore treat these false values as non-default.
			IsMovable = false;
			IsResizable = false;
		}
		
        /// 
        /// <summary>
        /// Paints this visual object with the options of also specifying clipping
        /// regions for the grid context.
        ///
        /// Visual objects can be painted in two ways -- with clipping applied instead
        /// of without clipping.
        /// </summary>
        /// <param name = "e">Paint event arguments, such as the graphics surface</param>
        /// <param name = "gridClipRegion">Clipping region for the grid interior</param>
        /// <param name = "marginClipRegion">Clipping region for the grid margins</param>
        /// <param name = "originalMatrix">Transform under which the clipping regions are applied</param>
        internal void Paint(PaintEventArgs e, 
                          Region gridClipRegion,
                          Region marginClipRegion,
                          Matrix originalMatrix) {
          bool clipToGridArea;
          Matrix currentMatrix = null;

          // Should grid area get clipped?
          clipToGridArea = ClipToGridArea();
          // SetClip takes the region in the current world transform. The transform is switched to
          // originalMatrix while the clip is set and then restored, so the regions always apply in
          // that base coordinate space.
          if ( clipToGridArea ) {
            currentMatrix = e.Graphics.Transform;
            e.Graphics.Transform = originalMatrix;
            e.Graphics.SetClip(gridClipRegion, CombineMode.Replace);
            e.Graphics.Transform = currentMatrix;
          }

          // Do the actual painting (invokes base class implementation)
          Paint(e);

          // After painting, the clip becomes the margin region rather than the clip in force
          // before the call. The transform is reset to the one captured before Paint, discarding
          // any change Paint made. Without clipping, neither the clip nor the transform is
          // touched.
          if ( clipToGridArea ) {
            e.Graphics.Transform = originalMatrix;
            e.Graphics.SetClip(marginClipRegion, CombineMode.Replace);
            e.Graphics.Transform = currentMatrix;
          }
        }

        ///
        /// <summary>
        /// Determines whether the paint events of this visual object
        /// are to clip within the interior grid drawing area.
        /// </summary>
        /// <returns>Whether the paint method of this VisualGridObject should
        /// clip within the interior of the grid area or not.</returns>
        public virtual bool ClipToGridArea() {
          // Just return false, but VisualGridObject just serves as a base class...
          return false;
        }
	}
}
