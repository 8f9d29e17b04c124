/*
 * Command codes carried in a request's Command field; zero is _eTTC_undefined.
 */
namespace RTThreadTiming
{
	enum ThreadTimingV2Command
	{
		_eTTC_undefined,
		eTTC_GetSizes,
		eTTC_ConnectDataExchange,
		eTTC_ReadOut,
		eTTC_DisconnectDataExchange,
		eTTC_RequestDump,
		eTTC_WriteFaultQueue,
		eTTC_SimulateFault,
		eTTC_EnableThreadTiming
	}
}
