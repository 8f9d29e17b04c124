/*
 * Writes byte arrays as hex dump text. Each line holds a set number of bytes as two-digit hex,
 * split into groups by an extra space, optionally preceded by an address and followed by a '|'
 * column of printable characters. The public fields set the layout. Dump writes one whole array in
 * a single pass, while Dump2 keeps its position in a State object, so a stream can be dumped
 * across several calls with continuous addresses and line breaks. The static helpers build a
 * dumper, narrow its line width for short input and go through Dump2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using Misc.Text;

namespace Misc.Diagnostics
{
    public class BinaryDumper
    {
        public bool _PrependAddressOffset;

        public bool _AppendCharsPerLine = true;

        public bool _WriteHeader;

        /// <summary>
        /// Bytes per output line; Dump2 clamps it to 1..32768 on the first call of a dump.
        /// </summary>
        public int _BytesPerLine = 32;

        /// <summary>
        /// An extra space follows every this many bytes of a line; a value larger than the line
        /// width means no gaps.
        /// </summary>
        public int _BytesPerSpace = 8;

        private void DumpChars(byte[] bytesToDump, int pFirst, int length, TextWriter wr)
        {
            // An empty array writes nothing, not even the separator. The range is clamped into the
            // array, so an overlong length stops at its end.
            if (bytesToDump.Length == 0)
                return;
            int pLastPlus = pFirst + length;

            if (pFirst < 0)
                pFirst = 0;
            if (pFirst > bytesToDump.Length - 1)
                pFirst = bytesToDump.Length - 1;
            if (pLastPlus > bytesToDump.Length)
                pLastPlus = bytesToDump.Length;

            wr.Write('|');
            for (int ip = pFirst; ip < pLastPlus; ip++)
            {
                byte b = bytesToDump[ip];
                // Only bytes 33 to 127 print as themselves, so space and control bytes show as
                // '.'. For example, 0x41 prints 'A' and 0x20 prints '.'.
                bool printable = b > 32 && b < 128;

                if (printable)
                    wr.Write((char)b);
                else
                    wr.Write('.');
            }
        }

        public static void Dump(byte[] bytesToDump, StringBuilder sb)
        {
            using (StringWriter wr = new StringWriter(sb))
            {
                BinaryDumper dumper = new BinaryDumper();
                dumper._PrependAddressOffset = true;
                dumper._AppendCharsPerLine = false;
                // Narrowing the line width to the input length keeps a short array on one line. An
                // empty array gives width 0, which Dump2 raises to 1, and nothing is written.
                if (bytesToDump.Length < dumper._BytesPerLine)
                    dumper._BytesPerLine = bytesToDump.Length;

                dumper.Dump2(bytesToDump, bytesToDump.Length, wr, Indent.Empty, new State());
            }
        }

        public static string DumpCommandString(string sCmd)
        {
            StringBuilder sb = new StringBuilder();
            DumpCommandString(sCmd, sb);
            return sb.ToString();
        }

        private static void RemoveTrailingNewLine(StringBuilder sb)
        {
            if (sb.Length > 2)
            {
                char[] check = new char[2];
                sb.CopyTo(sb.Length - 2, check, 0, check.Length);
                if (check[0] == '\r' && check[1] == '\n')
                    sb.Remove(sb.Length - 2, 2);
            }

        }

        public static void DumpCommandString(string sCmd, StringBuilder sb)
        {
            byte[] buffer = new byte[sCmd.Length];
            for (int ic = 0; ic < sCmd.Length; ic++)
            {
                char c = sCmd[ic];
                // Every char above 0xFF is replaced by the same marker char before the byte cast,
                // so all such chars share one dump value and the buffer keeps one byte per char.
                if ((c & 0xff) != c)
                    c = 'Ƒ';
                buffer[ic] = (byte)c;
            }

            using (StringWriter wr = new StringWriter(sb))
            {
                BinaryDumper dumper = new BinaryDumper();
                dumper._PrependAddressOffset = false;
                dumper._AppendCharsPerLine = true;
                if (buffer.Length < dumper._BytesPerLine)
                    dumper._BytesPerLine = buffer.Length;
                // A group size one past the line width suppresses the group gaps, because the gap
                // rule never fires inside a line.
                dumper._BytesPerSpace = dumper._BytesPerLine + 1;

                dumper.Dump2(buffer, buffer.Length, wr, Indent.Empty, new State());
            }
            // A string no longer than the line width fills exactly one line, so Dump2 ends it with
            // a line break. Only a trailing "\r\n" is stripped, and only when the builder holds
            // more than two characters.
            RemoveTrailingNewLine(sb);
        }

        public static void TraceDump(byte[] bytesToDump)
        {
            StringBuilder sb = new StringBuilder();
            Dump(bytesToDump, sb);
            Trace.WriteLine(sb.ToString());
        }

        public void Dump(byte[] bytesToDump, TextWriter wr, Indent indent)
        {
            if (bytesToDump == null)
            {
                wr.WriteLine(indent + "(null)");
                return;
            }

            int pFirst = 0;
            int bytesInLineSoFar = 0;
            int bytesInSpaceSoFar = 0;
            for (int ip = 0; ip < bytesToDump.Length; ip++)
            {
                // A full line is closed before the next byte is written. That is why the full-line
                // check comes before the group-gap check and resets both counters.
                if (bytesInLineSoFar == 0)
                {
                    wr.Write(indent);
                    if (_PrependAddressOffset)
                    {
                        int offset = ip & 0xffff;
                        int segment = ip & unchecked((int)0x80008000);
                        wr.Write(string.Format("{0:x4}:{1:x4} ", segment, offset));
                    }
                }
                else if (bytesInLineSoFar == _BytesPerLine)
                {
                    if (_AppendCharsPerLine)
                        DumpChars(bytesToDump, pFirst, bytesInLineSoFar, wr);

                    pFirst = ip;
                    bytesInLineSoFar = 0;
                    bytesInSpaceSoFar = 0;

                    wr.WriteLine();
                }
                else if (bytesInSpaceSoFar == _BytesPerSpace)
                {
                    bytesInSpaceSoFar = 0;
                    wr.Write(' ');
                }

                wr.Write(string.Format("{0:x2} ", bytesToDump[ip]));

                bytesInSpaceSoFar++;
                bytesInLineSoFar++;
            }

            // The last line has not been closed inside the loop, so its char column and line break
            // are written here.
            if (bytesInLineSoFar > 0)
            {
                if (_AppendCharsPerLine)
                    DumpChars(bytesToDump, pFirst, bytesInLineSoFar, wr);
                wr.WriteLine();
            }
        }

        /// <summary>
        /// Holds the position of a running dump and is passed back into each Dump2 call. Address
        /// counts all bytes dumped so far, IndexCurrentLineByte and IndexStartOfLine locate the
        /// open line, Line counts finished lines, and IsStartOfDump limits setup to the first call.
        /// A fresh instance starts a new dump.
        /// </summary>
        public class State
        {
            public int Address;
            public int Line;
            public int IndexCurrentLineByte;
            public int IndexStartOfLine;
            public bool IsStartOfLine = true;
            public bool IsStartOfDump = true;
        }

        public void Dump2(byte[] buffer, int lgth, TextWriter wr, Indent indent, State state)
        {
            if (buffer == null)
            {
                wr.WriteLine(indent + "(null)");
                return;
            }

            if (lgth > buffer.Length)
                lgth = buffer.Length;

            if (state.IsStartOfDump)
            {
                // Settings are clamped only on the first call, so later chunks keep the same line
                // geometry. A group size wider than the line becomes line width plus one, which
                // disables the gaps.
                if (_BytesPerLine < 1)
                    _BytesPerLine = 1;
                if (_BytesPerLine > 32 * 1024)
                    _BytesPerLine = 32 * 1024;

                if (_BytesPerSpace < 2)
                    _BytesPerSpace = 2;
                if (_BytesPerSpace > _BytesPerLine)
                    _BytesPerSpace = _BytesPerLine + 1;

                if (_WriteHeader)
                {
                    // Eleven spaces match the width of the "xxxx:xxxx  " address column, and the
                    // gap rule matches the byte lines, so each column number sits above its bytes.
                    wr.Write("           ");
                    for (int i = 0; i < _BytesPerLine; i++)
                    {
                        wr.Write(string.Format("{0:x2} ", i));
                        if (i > 0 && ((i + 1) % _BytesPerSpace == 0))
                            wr.Write(" ");
                    }

                    wr.WriteLine();
                    wr.WriteLine();
                }
            }

            for (int i = 0; i < lgth; i++)
            {
                if (state.IsStartOfLine)
                {
                    wr.Write(indent);
                    if (_PrependAddressOffset)
                    {
                        int offset = state.Address & 0xffff;
                        int segment = state.Address & unchecked((int)0x80008000);
                        wr.Write(string.Format("{0:x4}:{1:x4}  ", segment, offset));
                    }
                }
                wr.Write(string.Format("{0:x2} ", buffer[i]));


                // At the last byte of a line, the char column is written and the line is closed.
                // Otherwise a gap follows every _BytesPerSpace-th byte; with a group size of 8,
                // gaps follow line positions 7, 15 and 23.
                if (state.IndexCurrentLineByte == _BytesPerLine - 1)
                {
                    if (_AppendCharsPerLine)
                        DumpChars(buffer, state.IndexStartOfLine, _BytesPerLine, wr);
                    wr.WriteLine();

                    state.IsStartOfLine = true;
                    // The start index wraps to 0 when a line ends on the last buffer byte, so the
                    // next call's line begins at the start of its own buffer.
                    state.IndexStartOfLine = (i + 1) % buffer.Length;
                    state.Line++;
                    state.IndexCurrentLineByte = 0;
                }
                else
                {
                    if (state.IndexCurrentLineByte > 0 && ((state.IndexCurrentLineByte + 1) % _BytesPerSpace == 0))
                        wr.Write(" ");
                    state.IsStartOfLine = false;
                    state.IndexCurrentLineByte++;
                }
                state.IsStartOfDump = false;

                state.Address++;
            }

            // A partial line gets its char column here. When more than one line's worth was
            // dumped, each missing byte slot is padded with three spaces plus group gaps, so the
            // '|' lines up with the full lines above.
            if (state.IndexCurrentLineByte < _BytesPerLine && state.IndexCurrentLineByte != 0 && _AppendCharsPerLine)
            {
                bool printTrailingSpaces = lgth > _BytesPerLine;

                if (printTrailingSpaces)
                {
                    for (int i = state.IndexCurrentLineByte; i < _BytesPerLine; i++)
                    {
                        wr.Write("   ");
                        if ((i + 1) % _BytesPerSpace == 0 && i < _BytesPerLine - 1)
                            wr.Write(' ');
                    }
                }
                DumpChars(buffer, state.IndexStartOfLine, state.IndexCurrentLineByte, wr);
            }
        }
    }
}
