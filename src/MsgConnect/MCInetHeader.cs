namespace MsgConnect
{
	/// <summary>
	/// MCInetHeader is the header of MsgConnectNET message lines,that indicates the length of complete message
	/// and ways how to encrypt or compress the message if cipher component and compression component is available.
	/// </summary>
	public struct MCInetHeader
	{
		public int	dwSignature; 
		public int	dwDataSize;
		public int	dwCompressID;
		public int  dwEncryptID;
		public int  dwSealID;
	}
}
