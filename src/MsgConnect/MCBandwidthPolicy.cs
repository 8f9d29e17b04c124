namespace MsgConnect
{
	/// <summary>
	/// MCBandwidthPolicy describes the various policy that a MCTransport object can take on when 
	/// the speed limit can not be meet.
	/// </summary>
	public enum MCBandwidthPolicy
	{
		/// <summary>
		/// The transport tries its best effort to set a highest speed limit for each communication line.
		/// </summary>
		bpFlexible,

		/// <summary>
		/// The transport sets a rigid speed limit for each communication line.
		/// </summary>
		bpStrict
	}
}
