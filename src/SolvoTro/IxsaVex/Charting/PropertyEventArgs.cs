/*
 * Flags sent with a property change that tell listeners whether to invalidate, which rectangle to
 * invalidate, whether to invalidate the whole chart, and whether to recalculate layout.
 */
using System;
using System.Drawing;

namespace SolvoTro.IxsaVex.Charting
{

	public class PropertyEventArgs : EventArgs
	{

        internal Rectangle propInvalidateRect;
        /// <summary>
        /// This flag has no public accessor and is false unless set inside the assembly.
        /// </summary>
        internal bool alwaysForceInvalidate = false;


		/// <summary>
		/// Defaults to true, while the other flags default to false.
		/// </summary>
		internal bool propInvalidate = true;
		public bool Invalidate { get { return propInvalidate; } set { propInvalidate = value; } }

        internal bool propInvalidateChart = false;
        public bool InvalidateChart { get { return propInvalidateChart; } set { propInvalidateChart = value; } }

		public Rectangle InvalidateRect { get { return propInvalidateRect; } set { propInvalidateRect = value; } }

		internal bool propRecalcLayout = false;
		public bool RecalcLayout { get { return propRecalcLayout; } set { propRecalcLayout = value; } }


	}
}
