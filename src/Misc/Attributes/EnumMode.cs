using System.Windows.Forms;


namespace Misc.Attributes {
	#region enum EnumMode
	/// <summary>
	/// 'Exclusive' add-in means that the control is expected to be able to parse values that contain any character other than [a-zA-Z0-9_]
	/// 'Default' add-in means that the control is not required to have the ability to parse the xml tags, so only names following identifier rules will be inserted in the xml.
	/// </summary>
	public enum EnumMode {
		/// <summary>
		/// Exclusive controls must parse values with characters outside [a-zA-Z0-9_]. Under
		/// Default, only identifier-style names are written to the xml.
		/// </summary>
		Exclusive,
		Default,
		// The names the property grid reads the modes by
		All = Default, Built = Exclusive,
		// The name 033's auto-learn modes give the selection of listed values
		Explicit = Exclusive
	}
	#endregion
}
