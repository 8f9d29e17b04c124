using System;
using System.Windows.Forms;

namespace Misc.GUI {
	#region class HourGlass
	/// <summary>
	/// Shows the wait cursor from creation until Dispose, which brings back the cursor shown before.
	/// </summary>
	public class HourGlass : IDisposable {
		private readonly Cursor m_previous;

		public HourGlass() {
			m_previous = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose() {
			Cursor.Current = m_previous;
		}
	}
	#endregion
}
