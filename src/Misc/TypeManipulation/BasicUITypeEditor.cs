/*
 * A UITypeEditor subclass that adds no behaviour beyond its base editor.
 */
namespace Misc.TypeManipulation
{
	public class BasicUITypeEditor : System.Drawing.Design.UITypeEditor {
		public override string ToString() {return base.ToString();}
	}
}
