/*
 * Reason codes for a fault-queue write, with zero left undefined.
 */
namespace RTThreadTiming
{
	public enum WriteFaultQueueReason
	{
		_eWFQR_undefined,
		eWFQR_SupportPackage,
		eWFQR_ShutDown,
		eWFQR_DumpRequest,
		eWFQR_Startup
	}
}
