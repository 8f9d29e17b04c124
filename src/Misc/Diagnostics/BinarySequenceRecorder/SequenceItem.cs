/*
 * Holds one recorded event (type, index, high-resolution ticks and a byte payload) and reads or
 * writes it as a binary record of magic, index, ticks, type, payload length and payload. Read
 * reports failures through the default exception handler and returns null instead of throwing when
 * the handler allows it. DumpTrace prints a timestamp header and then a dump of the payload.
 */
using System;
using System.Text;
using System.IO;
using Misc.Timing;

namespace Misc.Diagnostics.BinarySequenceRecorder
{
    public class SequenceItem
    {
        public const int MAGIC = 0x45134820; // 1158891552
        public readonly int Index;
        public readonly long Ticks;
        public readonly int Type;
        public readonly byte[] Contents;
        /// <summary>
        /// Zero for normal items; only ErrorItem sets another value.
        /// </summary>
        public int ErrorType { get; private set; }

        public SequenceItem(int type, int index, long ticks, byte[] contents)
        {
            Type = type;
            Index = index;
            Ticks = ticks;
            Contents = contents;
            ErrorType = 0;
        }

        /// <summary>
        /// Placeholder with type, index and ticks all zero and an empty payload.
        /// </summary>
        public static SequenceItem ErrorItem(int errorType)
        {
            return new SequenceItem(0, 0, 0, new byte[0]) { ErrorType = errorType };
        }

        public void Write(BinaryWriter wr)
        {
            wr.Write(MAGIC);
            wr.Write(Index);
            wr.Write(Ticks);
            wr.Write(Type);
            wr.Write(Contents.Length);
            wr.Write(Contents);
        }

        public static SequenceItem Read(BinaryReader rd)
        {
            SequenceItem ret = null;
            try
            {
                var magic = rd.ReadInt32();
                if (magic != MAGIC)
                    throw new Exceptions.ContentError("Not a SequenceItem - wrong MAGIC");

                var index = rd.ReadInt32();
                var ticks = rd.ReadInt64();
                var type = rd.ReadInt32();
                var datalen = rd.ReadInt32();
                // On a seekable stream the length is clamped to the bytes left, so a large stored
                // length cannot demand more than exists; a negative length makes ReadBytes throw,
                // which the catch below handles.
                if (datalen > 0 && rd.BaseStream.CanSeek)
                    datalen = (int)System.Math.Min((long)datalen, System.Math.Max(0L, rd.BaseStream.Length - rd.BaseStream.Position));
                var data = rd.ReadBytes(datalen);
                ret = new SequenceItem(type, index, ticks, data);
            }
            catch (Exception ex)
            {
                // A true result rethrows; otherwise the method returns null.
                if (Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
            return ret;
        }

        public void DumpTrace_Header(HighResTimeRef timeRef, StringBuilder sb)
        {
            // Ticks are turned into local time using the sequence's start reference.
            var dt = HighResTimer.ToLocalTime(Ticks, timeRef);
            sb.AppendLine();
            sb.AppendLine(dt.ToString("s") + ", Index=" + Index + ", Type=" + Type);
        }

        public void DumpTrace(HighResTimeRef timeRef, StringBuilder sb)
        {
            DumpTrace_Header(timeRef, sb);

            BinaryDumper bd = new BinaryDumper();
            bd._AppendCharsPerLine = true;
            using (TextWriter tw = new StringWriter(sb))
            {
                bd.Dump2(Contents, Contents.Length, tw, new Text.Indent(4), new BinaryDumper.State());
            }
        }
    }
}
