namespace GalreRo.RemoteCoreSDK
{
	/// <summary>
	/// How the server is asked to send the screen (IViewerCore.SetPreferredEncoding,
	/// SetJpegQualityLevel, SetCompressionLevel). The values are the RFB encoding numbers; the
	/// quality and compression levels are sent as the pseudo-encodings -32 + level and -256 + level.
	/// </summary>
	public enum EncodingTypes
	{
		EncodingTypeRaw = 0,
		EncodingTypeTightPng = -260,
	}

	public enum JpegQualityLevel
	{
		Level6 = 6,
	}

	/// <summary>
	/// CoreDefaultLevel sends no compression level, so the server keeps its own.
	/// </summary>
	public enum CompressionLevel
	{
		CoreDefaultLevel = -1,
	}
}
