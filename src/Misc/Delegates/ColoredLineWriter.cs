/*
 * Delegate that takes a line of text and the color to write it in.
 */
using System.Drawing;

namespace Misc.Delegates {
	#region delegate void ColoredLineWriter
	public delegate void ColoredLineWriter(string s, Color color);
	#endregion
}
