namespace MsgConnect
{
	/// <summary>
	/// Summary description for IMCThreadRef.
	/// </summary>
	public interface IMCThreadRef
	{
		/// <summary>
		/// Worker loops poll this value to learn when to stop.
		/// </summary>
		bool getTerminated();
	}
}
