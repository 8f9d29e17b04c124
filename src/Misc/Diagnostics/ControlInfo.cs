/*
 * Writes a control and then all its children, depth-first, one line per control: the indent's
 * Space, the type name from Reflection.Name.get, and the control's Name in single quotes. Each
 * child gets the indent's ChildIndent.
 */
using Misc.Delegates;
using Misc.Reflection;
using Misc.Text;
using System;
using System.Windows.Forms;
using LineWriter = Misc.Delegates.LineWriter;


namespace Misc.Diagnostics {
    public static class ControlInfo {
        private static void write(string s) { }
        public static void dump(Control ctrl) {
            dump(ctrl, new LineWriter(write), new Indent(4));
        }
        public static void dump(Control ctrl, LineWriter writeLine, Indent indent) {
            writeLine(String.Format("{0}{1} '{2}'",
                indent.Space, Misc.Reflection.Reflection.Name.get(ctrl.GetType()), ctrl.Name));
            foreach (Control child in ctrl.Controls) {
                dump(child, writeLine, indent.ChildIndent);
            }
        }
    }
}
