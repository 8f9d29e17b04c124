/*
 * Result codes for a request's CommandResult field, zero being undefined.
 */
namespace RTThreadTiming
{
	enum ThreadTimingV2CommandResult
	{
		eTTResult_Undefined,
		eTTResult_OK,
		eTTResult_Error
	}
}
