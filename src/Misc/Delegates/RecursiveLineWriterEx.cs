/*
 * Delegate taking an Indent, a string and any number of params object arguments.
 */
using Misc.Text;

namespace Misc.Delegates {
	public delegate void RecursiveLineWriterEx(Indent indent, string s, params object[] args);
}
