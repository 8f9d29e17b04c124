/*
 * Data type codes for a request's DataType field; zero is undefined.
 */
namespace RTThreadTiming
{
	enum ThreadTimingV2RequestDataType
	{
		eBPRType_Undefined,
		eBPRType_Basic
	}

}
