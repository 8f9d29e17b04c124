/*
 * Delegate taking a string plus any number of object arguments passed as params.
 */
namespace Misc.Delegates {
	#region delegate void LineWriterEx
	public delegate void LineWriterEx(string s, params object[] args);
	#endregion
}
