/*
 * Builds one-line debug descriptions of a control and of its direct children, showing visibility
 * (V/H), enabled state (E/D) and location, with each child prefixed by its child index.
 */
using System.Windows.Forms;

using System.Text;

namespace WelsaRia {
    public static class Controls {
        public static string show(Control ctrl) {
            return ctrl.GetType().Name + "." + ctrl.Name + " " + (ctrl.Visible ? "V" : "H") + (ctrl.Enabled ? "E" : "D") + ctrl.Location;
        }
        public static string showChildren(Control ctrl) {
            StringBuilder sb = new StringBuilder();
            foreach(Control c in ctrl.Controls) {
                sb.Append("[" + ctrl.Controls.GetChildIndex(c) + "] " + show(c));
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
