namespace RTThreadTiming
{
	/// <summary>
	/// Values 0 to 15 name the thread type. Bits 31 and 30 are flags that can be OR'd onto it, so
	/// mask them off before comparing, e.g. Acquisition with bit 31 is 0x80000004.
	/// </summary>
	public enum TimedThreadType
	{
		eTTT_Generic = 0,                           // a simple generic thread
		eTTT_Testing = 1,                           // a test thread
		eTTT_Diagnostics = 2,                       // diagnostics thread
		eTTT_RemoteFactory = 3,                     // remote process factory thread

		eTTT_Acquisition = 4,                       // acquisition queue thread
		eTTT_PartTracker = 5,                       // part tracker filter thread
		eTTT_IODevice = 6,                          // parallel port IO thread
		eTTT_Collator = 7,                          // collator and output thread
		eTTT_Statistics = 8,                        // statistics filter thread
		eTTT_DataBufferManager = 9,                 // data buffer manager thread
        eTTT_DDB = 10,                              // data distribution backbone thread
        eTTT_DDF = 11,                              // data distribution Factory thread
		eTTT_OPC = 12,                              // OPC listener
        eTTT_ImageDisplay = 13,                     // image display thread
		eTTT_Inspection = 14,                       // inspection thread
		eTTT_InspectionEditManager = 15,            // inspection edit manager thread

		/// <summary>
		/// 0x80000000 exceeds int.MaxValue, so unchecked is needed to store it as a negative int.
		/// </summary>
		eTTT_HasPartIDFrameNumberMatch  = unchecked((int)0x80000000),       // top bit set indicates that this thread has the new (after v3.0.153) PartIDFrameNumber match element for sensor timing info — in addition to the normal eTTT_Acquisition bit pattern 
		eTTT_HasXFer           = 1 << 30 // any IPc source, sink or intermediate filter (not its own thread necessarily). 
	}
}
