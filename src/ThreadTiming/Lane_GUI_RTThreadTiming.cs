using Misc.Intellispec;
using RTThreadTiming;
using System;
using System.Windows.Forms;

namespace ThreadTiming
{
    /// <summary>
    /// Lane_GUI_RTThreadTiming represents the GUI's support to the RT thread timing,
    /// activated and triggered by the GUI and performed in the RT kernel.
    /// </summary>
    public class Lane_GUI_RTThreadTiming
    {
        #region Singleton

        private static Lane_GUI_RTThreadTiming s_instance;

        public static Lane_GUI_RTThreadTiming Instance()
        {
            if (s_instance == null) {
                s_instance = new Lane_GUI_RTThreadTiming();
            }

            return s_instance;
        }

        private Lane_GUI_RTThreadTiming()
        {

        }

        #endregion

        #region public methods

        /// <summary>
        /// Intitalize the RT Thread Timing part
        /// </summary>
        public void InitializeRTThreadTiming()
        {
            // Passes the Off value of the thread-timing Disable setting straight to Enable, so the
            // RT side starts in whatever state that value gives.
            Enable(Environment.SeriesV.ThreadTiming.Disable.Off);
        }

        /// <summary>
        /// Enable or disable thread timing
        /// </summary>
        /// <param name="enable"></param>
        public void Enable(bool enable)
        {
            // The request lives on this method's stack and only its address and type are handed
            // over, so the pointer is valid only during the call.
            unsafe {
                ThreadTimingV2RequestData reqData = new ThreadTimingV2RequestData();
                reqData.Initialize(ThreadTimingV2Command.eTTC_EnableThreadTiming);
                // The RT side receives the flag as 1 for on and 0 for off.
                reqData.OptionalInt1 = enable ? 1 : 0;
                RemoteClassLib.RemoteCommands.Instance().PostThreadTimingV2Command(
                        new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
            }
        }

        /// <summary>
        /// Tell the RT system to write the fault queues because of the shut down
        /// </summary>
        public void PrepareForShutDown()
        {
            WriteFaultQueue(WriteFaultQueueReason.eWFQR_ShutDown);
        }

        /// <summary>
        /// Tell the RT system to write the fault queues for the given reason
        /// </summary>
        public void WriteFaultQueue(WriteFaultQueueReason reason)
        {
            unsafe {
                ThreadTimingV2RequestData reqData = new ThreadTimingV2RequestData();
                reqData.Initialize(ThreadTimingV2Command.eTTC_WriteFaultQueue);
                // The reason travels as its integer enum value.
                reqData.OptionalInt1 = (int)reason;
                RemoteClassLib.RemoteCommands.Instance().PostThreadTimingV2Command(
                        new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
            }
        }

        /// <summary>
        /// Request a RT-Thread-Timing dump on the lane PC
        /// </summary>
        public void RequestRTTimingDump()
        {
            unsafe {
                ThreadTimingV2RequestData reqData = new ThreadTimingV2RequestData();
                reqData.Initialize(ThreadTimingV2Command.eTTC_RequestDump);
                RemoteClassLib.RemoteCommands.Instance().PostThreadTimingV2Command(
                        new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
            }
        }

        /// <summary>
        /// Sends synchronously and reads the reply from the same struct. The out values are taken
        /// even when the result is not OK, so check the return value before using them.
        /// </summary>
        public bool GetSizes(out int nQueues, out int nItemsPerQueue)
        {
            nQueues = 0;
            nItemsPerQueue = 0;
            bool ret = true;

            unsafe {
                ThreadTimingV2RequestData reqData = new ThreadTimingV2RequestData();
                reqData.Initialize(ThreadTimingV2Command.eTTC_GetSizes);
                // Uses Send rather than Post because the reply fields are read back from reqData
                // right after.
                RemoteClassLib.RemoteCommands.Instance().SendThreadTimingV2Command(
                        new IntPtr(&reqData), typeof(ThreadTimingV2RequestData));
                nQueues = reqData.OptionalInt1;
                nItemsPerQueue = reqData.OptionalInt2;
                ret = reqData.Base.CommandResult == ThreadTimingV2CommandResult.eTTResult_OK;
            }

            return ret;
        }

        #endregion
    }

}
