namespace MsgConnect
{
	/// <summary>
	/// MCBinDataType
	/// </summary>
	public enum MCBinDataType
	{		
		/// <summary>
		/// This enumeration is for a constant string stored in BinData
		/// </summary>
		bdtConst,

		/// <summary>
		/// This enumeration is for a string variable stored in BinData that the variable is preceded by its length.
		/// </summary>
		bdtVar,

		/// <summary>
		/// A structure or class in its binary form; the reply brings it back changed.
		/// </summary>
		MCDT_STRUCT_CLASS,

		/// <summary>
		/// An array in its binary form; the reply brings it back changed.
		/// </summary>
		MCDT_ARRAY
	}
}
