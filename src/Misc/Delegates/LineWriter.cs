/*
 * Delegate that accepts a single string to write as a line.
 */
namespace Misc.Delegates {
	#region delegate void LineWriter
	public delegate void LineWriter( string s);
	#endregion
}
