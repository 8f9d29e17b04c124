/*
 * Status of read-out data, where a zero default is _undefined.
 */
namespace RTThreadTiming
{
	public enum DataStatus
	{
		_undefined,
		eOK,
		eModifiedDuringReadout
	}
}
