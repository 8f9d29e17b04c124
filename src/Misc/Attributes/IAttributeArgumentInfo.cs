namespace Misc.Attributes {
	#region interface IAttributeArgumentInfo
	/// <summary>
	/// Must be implemented along side the IAttributeInfo interface if the attribute has arguments, so the attribute's arguments can be copied.
	/// </summary>
	public interface IAttributeArgumentInfo {
		/// <summary>
		/// Gives the attribute's arguments so that the attribute can be copied.
		/// </summary>
		string[] Arguments { get; }
	}
	#endregion
}
