namespace RTThreadTiming
{
	/// <summary>
	/// Identifies which extension item an element carries. 0 means none.
	/// </summary>
	public enum TTElementExtensionType
	{
		eTTEXT_None= 0,					// no extension
		eTTEXT_Command = 1,				// extension is a TTElement_Command item
		eTTEXT_CodePoint = 2,			// extension is a TTElement_CodePoint item
		eTTEXT_EPAndBurstRate = 3,		// extension is a TTElement_EPAndBurstRate item
		eTTEXT_PartIDFrameNumberMatch = 3, // extension is a TTElement_PartIDFrameNumberMatch item
	}
}
