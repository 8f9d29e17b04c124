// Added: the lane's shared-memory block THREAD_TIMING_DATA_EXCHANGE, which no file of the first commit
// declares; written from its callers in RTThreadTiming.ThreadTimingV2DataExchange (Connect, GetData,
// Disconnect). The GUI creates it at the size the RT side reports (GUIRTConsts: initialized_on_GUI_side).
using Misc.MemorySharing;
using ConstantsLib;

namespace ISpecSharedMemory_GUI
{
    public static partial class SharedLaneObjects
    {
        public static readonly ThreadTimingDataExchangeObject THREAD_TIMING_DATA_EXCHANGE = new ThreadTimingDataExchangeObject();
    }

    public class ThreadTimingDataExchangeObject
    {
        Memory m_memory;

        /// <summary>
        /// The block has no fixed size (laneObj_size_THREAD_TIMING_DATA_EXCHANGE_bytes is 0), so it
        /// is made once the size is known.
        /// </summary>
        class Memory : MemoryObject
        {
            public Memory(string name, int size_bytes)
                : base(name, size_bytes, GUIRTConsts.laneObj_hasMutex_THREAD_TIMING_DATA_EXCHANGE, AccessMode.Read | AccessMode.Write)
            {
                Init();
            }
            public new void Open() { base.Open(); }
            public new void Close() { base.Close(); }
        }

        public bool _IsCreated { get { return m_memory != null; } }

        public int MaxSize_bytes { get { return m_memory == null ? 0 : m_memory.MaxSize_bytes; } }

        public void Create(int laneID, int size_bytes)
        {
            m_memory = new Memory(GUIRTConsts.laneObj_name_THREAD_TIMING_DATA_EXCHANGE + " " + laneID, size_bytes);
        }

        public void Open() { m_memory.Open(); }

        public void Close() { m_memory.Close(); }

        public unsafe void* refMemory_rd() { return m_memory.refMemory_rd(); }
    }
}
