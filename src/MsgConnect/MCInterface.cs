namespace MsgConnect
{
	/// <summary>
	/// GetID identifies a transformer on the wire. The value is compared with the IDs in
	/// MCInetHeader on receipt.
	/// </summary>
	public interface MCBaseTransformer
	{
		int       GetID();
	}

	/// <summary>
	/// This interface is the basic class for doing encryption.
	/// </summary>
	public interface MCBaseEncryption: MCBaseTransformer
	{
		/// <summary>
		/// Encrypt data.
		/// </summary>
		void Encrypt(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, out bool Success);

		/// <summary>
		/// Decrypt data.
		/// </summary>
		void Decrypt(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, int TransformID, out bool success);
	}

	/// <summary>
	/// This interface is the basic class for doing compression.
	/// </summary>
	public interface MCBaseCompression: MCBaseTransformer
	{
		/// <summary>
		/// Compress data.
		/// </summary>
		void Compress(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, out bool Success);

		/// <summary>
		/// Decompress data.
		/// </summary>
		void Decompress(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, int TransformID, out bool success);
	}

	/// <summary>
	/// Sealing wraps data with an integrity check. UnSeal reports a mismatch through success
	/// instead of throwing.
	/// </summary>
	public interface MCBaseSealing: MCBaseTransformer
	{
		/// <summary>
		/// Seal data on sending
		/// </summary>
		void Seal(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, out bool Success);

		/// <summary>
		/// UnSeal data on receiving
		/// </summary>
		/// <param name="Remote"></param>
		/// <param name="InData"></param>
		/// <param name="InDataSize"></param>
		/// <param name="OutData"></param>
		/// <param name="OutDataSize"></param>
		/// <param name="TransformID"></param>
		/// <param name="success"></param>
		void UnSeal(string Remote, byte[] InData, int InDataSize, out byte[] OutData, out int OutDataSize, int TransformID, out bool success);
	}
}
