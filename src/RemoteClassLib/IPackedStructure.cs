namespace RemoteClassLib
{
	/// <summary>
	/// A structure that crosses to the real-time process as its packed bytes.
	/// </summary>
	public interface IPackedStructure
	{
	}
}
