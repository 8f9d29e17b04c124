namespace Misc.Drawing {
	#region struct ArrowPoint
	public struct ArrowPoint {
		public float fLength;
		public float fWidth;

		/// <summary>
		/// The offsets shape each arrowhead point relative to the length axis.
		/// </summary>
		public float fLateralOffset; // increasing offset pushes point away from length axis
		public float fSideOffset; // increasing the offset pushes the point to the right, increasing the separation between the two points of the arrowhead
	}
	#endregion
}
