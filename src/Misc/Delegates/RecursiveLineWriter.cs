/*
 * Delegate taking an Indent together with a line of text to write.
 */
using Misc.Text;

namespace Misc.Delegates {
	public delegate void RecursiveLineWriter(Indent indent, string s);
}
