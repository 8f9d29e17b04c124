using System.ComponentModel;
using SolvoTro.IxsaVex.Charting;

namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// The property grid dialog of the web chart designer's type editor: its text is a format
	/// with the property name ({0}) and the value's type name ({1}). Written from its caller.
	/// </summary>
	public class PropertyGridForm : PropertyGridDialog
	{
		public ITypeDescriptorContext context;

		public PropertyGridForm() : base(null, "{0} ({1})") { }
	}
}
