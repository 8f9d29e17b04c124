/*
 * Records a time-stamped list of SequenceItem records and serializes it to and from a binary
 * stream. Start stores the high-resolution time reference and appends a start item; Add appends
 * items the caller has already built with their own index and ticks. Write emits a header (magic,
 * version, a 10-byte custom block, frequency, start ticks, start time, item count) followed by
 * each item's record, and Read parses the same layout, rejecting a wrong magic, version or
 * negative count. DumpTrace renders chosen items as text relative to the start time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using Misc.Timing;

namespace Misc.Diagnostics.BinarySequenceRecorder
{
    public class Sequence
    {
        public const int MAGIC = 0x6BF3A23D; // 1811128893
        public const int VERSION = 1;

        public long Frequency { get { return m_frequency; } }
        public long StartTicks { get { return m_startTime.RefHighResTicks; } }
        public DateTime StartTime { get { return m_startTime.RefTime; } }
        public HighResTimeRef StartTimeRef { get { return m_startTime; } }

        /// <summary>
        /// Defaults to the current Stopwatch frequency; Read replaces it with the value stored in
        /// the stream.
        /// </summary>
        long m_frequency = Stopwatch.Frequency;
        List<SequenceItem> m_sequenceItems = new List<SequenceItem>();
        /// <summary>
        /// Stays at its default until Start or Read sets it, so dumps before either have no real
        /// reference time.
        /// </summary>
        HighResTimeRef m_startTime;

        public Sequence()
        {
        }

        /// <summary>
        /// Used only by Read to rebuild a sequence from stored values.
        /// </summary>
        private Sequence(long frequency, HighResTimeRef startTime, List<SequenceItem> items)
        {
            m_frequency = frequency;
            m_startTime = startTime;
            m_sequenceItems = items;
        }

        /// <summary>
        /// Removes items only; the start time and frequency are kept.
        /// </summary>
        public void Clear()
        {
            this.m_sequenceItems.Clear();
        }

        public void Start(int itemType_start, HighResTimeRef startTime)
        {
            m_startTime = startTime;
            // The start item's index is the current item count, so after Clear it is 0, and its
            // payload is empty.
            m_sequenceItems.Add(new SequenceItem(itemType_start, m_sequenceItems.Count, m_startTime.RefHighResTicks, new byte[0]));
        }

        public void Add(SequenceItem item)
        {
            this.m_sequenceItems.Add(item);
        }

        public int Count { get { return m_sequenceItems.Count; } }

        public void Write(BinaryWriter wr, params byte[] custom)
        {
            wr.Write(MAGIC);
            wr.Write(VERSION);
            // The block is zero-padded to exactly 10 bytes; custom must hold at most 10 bytes or
            // the copy runs past the array.
            byte[] custom_10 = new byte[10]; // 10 is a fixed number
            {
                for (int i = 0; i < custom.Length; i++)
                    custom_10[i] = custom[i];
            }
            wr.Write(custom_10);
            wr.Write(Frequency);
            wr.Write(StartTicks);
            wr.Write(StartTime.ToBinary());
            wr.Write(m_sequenceItems.Count);
            foreach (var item in m_sequenceItems)
            {
                item.Write(wr);
            }
        }

        public static Sequence Read(BinaryReader rd, out byte[] custom)
        {
            Sequence ret = null;

            var magic = rd.ReadInt32();
            if (magic != MAGIC)
                throw new Exceptions.ContentError("Not a Sequence - wrong MAGIC");

            var version = rd.ReadInt32();
            if (version != VERSION)
                throw new Exceptions.ContentError("Unhandled version: " + version);

            // Always 10 bytes unless the stream ends early, whatever length was passed to Write.
            custom = rd.ReadBytes(10);

            var frequency = rd.ReadInt64();
            var ticks = rd.ReadInt64();
            DateTime st = DateTime.FromBinary(rd.ReadInt64());
            var count = rd.ReadInt32();
            if (count < 0)
                throw new Exceptions.ContentError("Invalid item count: " + count);
            var items = new List<SequenceItem>(InitialCapacity(rd, count));
            for (int i = 0; i < count; i++)
            {
                var item = SequenceItem.Read(rd);
                // A failed item read is replaced by an error item so the list still holds count
                // entries.
                if (item == null)
                    item = SequenceItem.ErrorItem(1);
                items.Add(item);
            }

            HighResTimeRef htr;
            htr.RefHighResTicks = ticks;
            htr.RefTime = st;
            htr.Frequency_Hz = frequency;

            ret = new Sequence(frequency, htr, items);
            return ret;
        }

        private static int InitialCapacity(BinaryReader rd, int count)
        {
            // Smallest item record: magic, index, ticks, type and length, 24 bytes with an empty
            // payload.
            const int minItemSize = 4 + 4 + 8 + 4 + 4;
            // Without a known length no bound can be computed, so the list starts empty and grows.
            if (!rd.BaseStream.CanSeek)
                return 0;
            long remaining = System.Math.Max(0L, rd.BaseStream.Length - rd.BaseStream.Position);
            // Caps capacity by what the stream could hold: 240 bytes left and count 1000 gives 10.
            return (int)System.Math.Min((long)count, remaining / minItemSize);
        }

        public void DumpTrace(StringBuilder sb, Func<SequenceItem, bool> dumpItemCallBack)
        {
            foreach (var item in m_sequenceItems)
            {
                if (dumpItemCallBack(item))
                    item.DumpTrace(this.m_startTime, sb);
                // A blank line is appended for every item, including those the callback skips.
                sb.AppendLine();
            }
        }
    }
}
