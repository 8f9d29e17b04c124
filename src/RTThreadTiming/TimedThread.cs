// Added: the thread, element and list types of the timing data, which no file of the first commit
// holds; written from their callers in TimingTable, ThreadTimingV2DataExchange and the ThreadTiming forms.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace RTThreadTiming
{
    public static class Globals
    {
        public static bool ShowTrace = false;
    }

    /// <summary>
    /// Header of one thread queue; MaxItemsPerQueue ThreadTimingElementV2 slots follow it.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct ThreadTimingQueueHeader
    {
        public const UInt32 MAGIC = 0xFBC06732;
        public const int NAME_LENGTH = 32;
        public UInt32 Magic;
        public Byte Version;
        public int Capacity;                    // capacity of the queue
        public int FirstElement;                // index of the first element (where next inserted element will go)
        public int ElementCount;                // count of valid elements in the queue
        public TimedThreadType ThreadType;
        public int SensorIndex;                 // -1: not bound to a sensor
        public fixed byte Name[NAME_LENGTH];    // ASCII, null terminated
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct ThreadTimingElementExtension
    {
        public TTElementExtensionType Type;
        public Int32 Value1;    // command, code point, encoder period or frame number (low)
        public Int32 Value2;    // command argument, burst rate or frame number (high)
        public Int32 Flags;     // 1: Value2 holds a command argument

        public TTElementExtensionType GetExtensionType() { return Type; }
        public int GetCommand() { return Value1; }
        public bool HasCommandArgument() { return (Flags & 1) != 0; }
        public int GetCodePoint() { return Value1; }
        public int GetEncoderPeriod() { return Value1; }
        public int GetBurstRate() { return Value2; }
    }

    /// <summary>
    /// What thread and event elements share: the time they were taken at.
    /// </summary>
    public interface TimedElement
    {
        long HighResTicks { get; }
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct ThreadTimingElementV2 : TimedElement
    {
        Int64 m_highResTicks;
        public long HighResTicks { get { return m_highResTicks; } set { m_highResTicks = value; } }
        public Int32 CodePoint;
        public Int32 PartID;        // 0: no part
        public Int32 SensorIndex;   // -1: no sensor
        public ThreadTimingElementExtension Extension;

        public bool HasPartID() { return PartID != 0; }
        public int GetPartID() { return PartID; }
        public int GetSensorIndex() { return SensorIndex; }
        public int GetCodePointValue() { return CodePoint; }

        /// <summary>
        /// The frame number is carried by threads flagged eTTT_HasPartIDFrameNumberMatch, in an
        /// eTTEXT_PartIDFrameNumberMatch extension.
        /// </summary>
        public bool ExtractFrameNumber(TimedThread thread, out long frameNum)
        {
            frameNum = 0;
            if ((thread.ThreadType & TimedThreadType.eTTT_HasPartIDFrameNumberMatch) == 0 ||
                Extension.GetExtensionType() != TTElementExtensionType.eTTEXT_PartIDFrameNumberMatch) {
                return false;
            }
            frameNum = (uint)Extension.Value1 | ((long)Extension.Value2 << 32);
            return true;
        }

        /// <summary>
        /// The argument of a command element; a command with an argument spans two elements of the
        /// same command, the first carrying the argument.
        /// </summary>
        public static PairInfo GetExtendedCommandArgument(ThreadTimingElementV2[] elements, int ndx, out int arg)
        {
            arg = 0;
            if (elements == null || ndx < 0 || ndx >= elements.Length) {
                return PairInfo.OutOfRange;
            }
            ThreadTimingElementExtension ext = elements[ndx].Extension;
            if (ext.GetExtensionType() != TTElementExtensionType.eTTEXT_Command || !ext.HasCommandArgument()) {
                return PairInfo.WrongType;
            }
            arg = ext.Value2;
            bool prevSame = ndx > 0 && IsSameCommand(elements[ndx - 1], ext);
            bool nextSame = ndx + 1 < elements.Length && IsSameCommand(elements[ndx + 1], ext);
            if (prevSame) {
                arg = elements[ndx - 1].Extension.Value2;
                return PairInfo.IsSecond;
            }
            return nextSame ? PairInfo.IsFirst : PairInfo.NotOfPair;
        }

        static bool IsSameCommand(ThreadTimingElementV2 element, ThreadTimingElementExtension ext)
        {
            return element.Extension.GetExtensionType() == TTElementExtensionType.eTTEXT_Command &&
                element.Extension.HasCommandArgument() && element.Extension.Value1 == ext.Value1;
        }
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct EventTimingElement : TimedElement
    {
        Int64 m_highResTicks;
        public long HighResTicks { get { return m_highResTicks; } set { m_highResTicks = value; } }
        public Int32 EventID;
        public Int32 PartID;        // 0: no part
        public Int32 SensorIndex;   // -1: no sensor

        public bool HasPartID() { return PartID != 0; }
        public int GetPartID() { return PartID; }
        public bool HasSensor() { return SensorIndex >= 0; }
        public int GetSensorIndex() { return SensorIndex; }
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct RejectorConfigData
    {
        public const UInt32 LIST_MAGIC = 0x52A25531;
        public const UInt32 ITEM_MAGIC = 0x52A2CB02;
        public const UInt32 LAST_ITEM_MAGIC = 0x52A2C003;
        public Int32 RejectDelay_ecticks;
        public Int32 RejectConfirmDelay_ecticks;
        public Int32 AdaptiveRejectTurnOnTime;
        public Int32 RejectorEnabled;   // 0: off
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    public struct AdaptiveRejectConfigData
    {
        public Int32 Enabled;
        public Int32 TurnOnTime;
    }

    public class TimedThread
    {
        public string Name;
        public bool IsValid;
        public TimedThreadType ThreadType;
        public int SensorIndex = -1;
        public ThreadTimingElementV2[] Elements = new ThreadTimingElementV2[0];
        public int ElementCount;
        public Dictionary<int, string> CommandNameByID = new Dictionary<int, string>();

        /// <summary>
        /// Whether a code point precedes the first element; null until the graph first works it out.
        /// </summary>
        public bool? HasPreceedingCodePoint0_;

        /// <summary>
        /// An acquisition thread bound to a sensor sees the parts arrive.
        /// </summary>
        public bool HasPartAtSensor
        {
            get { return IsValid && SensorIndex >= 0 && ((int)ThreadType & 0xFFFF) == (int)TimedThreadType.eTTT_Acquisition; }
        }

        public override string ToString()
        {
            return Name;
        }

        public void SetElementCount(int n, int capacity)
        {
            Elements = new ThreadTimingElementV2[Math.Max(n, capacity)];
            ElementCount = n;
        }
    }

    public class TimedEventList
    {
        public EventTimingElement[] Elements = new EventTimingElement[0];
        public int ElementCount { get { return Elements.Length; } }
        public Dictionary<int, string> EventNameByID = new Dictionary<int, string>();

        public string GetEventName(int ndxElement)
        {
            if (ndxElement < 0 || ndxElement >= Elements.Length) {
                return null;
            }
            string name;
            int id = Elements[ndxElement].EventID;
            return EventNameByID.TryGetValue(id, out name) ? name : "Event " + id;
        }
    }

    /// <summary>
    /// The request block handed to the RT side by RemoteCommands.SendThreadTimingV2Command.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    struct ThreadTimingV2RequestData
    {
        public const UInt32 END_GUARD = 0xADF803B4;
        public ThreadTimingV2RequestBaseData Base;
        public Int32 OptionalInt1;
        public Int32 OptionalInt2;
        public Int32 OptionalInt3;
        public Int64 OptionalLong1;
        public Int64 OptionalLong2;
        public Int64 OptionalLong3;
        public Int64 OptionalLong4;
        public Int64 OptionalLong5;
        public UInt32 EndGuard;

        public void Initialize(ThreadTimingV2Command command)
        {
            this = new ThreadTimingV2RequestData();
            Base.Command = command;
            Base.CommandResult = ThreadTimingV2CommandResult.eTTResult_Undefined;
            EndGuard = END_GUARD;
        }
    }
}
