using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Selmerix;

namespace WelsaRia
{
    /// <summary>
    /// Enumerates new lines ('\r' character).
    /// </summary>
    public static class LineCounter
    {
        #region System.Text friendly routines

        /// <summary>
        /// Per-encoding cache for getNormalByteCount, so each encoding is probed only once.
        /// </summary>
        private static Dictionary<Encoding, int> normalCounts = new Dictionary<Encoding, int>();

        /// <summary>
        /// Get the byte count of a single normal character (for ASCII 0..127).
        /// Verify that this is correct, otherwise throw exception.
        /// This routine is very slow and the result should be cached in some external variable.
        /// </summary>
        private static int getNormalByteCount(Encoding enc)
        {
            // Example: UTF-8 gives 1 and UTF-16 gives 2 for every char 0..127; throws
            // InvalidOperationException when the counts differ. The per-char shortcut in the
            // offset routines relies on this being the same for all those chars.
            if (!normalCounts.ContainsKey(enc))
            {
                char[] buf = { '\0' };
                int single = enc.GetByteCount(buf);
                for (int i = 1; i < 128; i++)
                {
                    buf[0] = (char)i;
                    if (enc.GetByteCount(buf) != single)
                        throw new InvalidOperationException(
                            String.Format("The encoding {0} does not have the same character count for values 0..127.", (object)enc.EncodingName));
                }
                normalCounts.Add(enc, single);

            }
            return normalCounts[enc];
        }
        #endregion

        #region StreamReader friendly


        /// <summary>
        /// Counts '\r' only, so "a\r\nb\r\n" gives 2 and a file with bare '\n' line ends gives 0.
        /// buf must not be empty, since &amp;buf[0] is taken.
        /// </summary>
        unsafe static int countBuf(char[] buf, int len)
        {
            fixed (char* pFirstElem = &buf[0])
            {
                char* p1 = pFirstElem; // beginning read pointer
                char* pEnd = pFirstElem + len;
                int rc = 0;

                while (p1 < pEnd)
                {
                    char c = *p1++;

                    if (c == '\r')
                        rc++;
                }

                return rc;
            }
        }

        /// <summary>
        /// p2 points at the last char. Trailing '\r', '\n' and '\0' are skipped backwards, then the
        /// scan goes back to the previous separator. Example: "x\r\nlast\r\n" gives "last".
        /// </summary>
        unsafe static string ExtractLastLine(char* pFirst, char* p2)
        {
            char c = *p2;   // current character

            while (c == '\0' || c == '\r' || c == '\n')
                c = *--p2;

            char* pRigth = p2 + 1;

            while (p2 >= pFirst)
            {
                c = *p2--;
                if (c == '\r' || c == '\n' || c == '\0') break;
            }
            c = *p2;

            while (c == '\r' || c == '\n' || c == '\0')
            {
                c = *++p2;
            }

            int lenBytes2 = (int)(pRigth - p2);
            if (lenBytes2 <= 0) return String.Empty;
            else
                return new String(p2, 0, lenBytes2);
        }

        /// <summary>
        /// This method expects a pointer to a new line, expecting that *p is a character 
        /// other than '\r' or '\n', perhaps the next character after '\r'.
        /// After '\r' and '\n', trailing 0 characters are ignored.
        /// 
        /// This is expected because line counting only determines the position of a '\r' character,
        /// then moves on to the next line. This method will then extract the following line(s) from this position,
        /// ignoring any trailing '\r' and '\n' characters.
        /// </summary>
        unsafe static string ExtractLine(char* p, char* pEnd, out bool endOfLineFound)
        {
            // Example: from "\nabc\r\ndef" the leading '\n' is skipped, "abc" is returned and
            // endOfLineFound is true. It stays false when pEnd is reached first, i.e. the line
            // continues in the next block.
            endOfLineFound = false;

            if (*p == '\n' || *p == '\0')
                p += 1;

            char* p1 = p;
            char c;
            while (p < pEnd)
            {
                c = *p++;
                if (c == '\r' || c == '\n' || c == '\0')
                {
                    endOfLineFound = true;
                    break;
                }
            }
            
            // Back up over the separators just passed so they are not part of the result.
            c = *p;
            while (c == '\r' || c == '\n' || c == '\0')
                c = *--p;

            if (p == pEnd)
                p -= 1; //because we already incremented at while loop

            var strLen = (int)(p + 1 - p1);
            if (strLen <= 0) return String.Empty;

            return new string(p1, 0, strLen);
        }

        unsafe static int CountBuf(char[] buf, int len, SubsetLines subsetLines)
        {
            // EndOfLinePending describes only this block; CountLines has already completed any
            // line left open by the previous one.
            subsetLines.EndOfLinePending = false;

            fixed (char* pFirstElem = &buf[0])
            {
                char* p1 = pFirstElem;  // beginning read pointer
                char* pEnd = pFirstElem + len;  // pointer to first cell read from stream that doesn't contain line data
                int rc = 0;

                while (p1 < pEnd)
                {
                    char c = *p1++;     // current character

                    if (c == '\r')
                    {
                        rc++;
                        subsetLines.nTotal++;
                        subsetLines.nLineInFile++;
                        // Every nLinesPerEntry-th '\r' samples the line that follows it, so
                        // nLinesPerEntry must not be 0. Example: with 100000, the lines after the
                        // 100000th and 200000th '\r' are sampled.
                        if (subsetLines.nTotal % subsetLines.nLinesPerEntry == 0)
                        {
                            bool endOfLineFound;
                            subsetLines.AddLine(ExtractLine(p1, pEnd, out endOfLineFound));
                            if (!endOfLineFound)
                            {
                                // The sampled line runs past this block; CountLines appends its
                                // rest from the start of the next block.
                                subsetLines.EndOfLinePending = true;
                            }
                        }
                    }
                }
                return rc;
            }
        }

        /// <summary>
        /// Determine number of lines in text file.
        /// </summary>
        /// <returns></returns>
        public static int CountLines(StreamReader rdr)
        {
            return CountLines(rdr, new SubsetLines(100000));
        }

        /// <summary>
        /// Determine number of lines in text file and writes a subset of lines to the subsetLines parameter.
        /// </summary>
        /// <returns></returns>
        public static unsafe int CountLines(StreamReader rdr, SubsetLines subsetLines)
        {
            // Do not change this number (length of character array).
            int nChars = 16384;
            char[] buf = new char[nChars];
            int l = 0;

            // ReadBlock returns fewer than nChars only at end of stream, so a short block is the
            // last one.
            int n = rdr.ReadBlock(buf, 0, buf.Length);
            while (n > 0)
            {
                int t = CountBuf(buf, n, subsetLines);
                if (t < 0)
                    return -l;
                l += t;

                if (n < nChars)
                {
                    // The first block is already the last one.
                    string strTail;
                    fixed (char* pFirst = &buf[0])
                    {
                        strTail = ExtractLastLine(pFirst, pFirst + n - 1);
                    }
                    subsetLines.AddLastLine(strTail);
                    break;
                }

                n = rdr.ReadBlock(buf, 0, buf.Length);

                if (n < nChars && n > 0)
                {
                    //handle the last line of the file.
                    t = CountBuf(buf, n, subsetLines);
                    l += t;

                    // -1 to omit the trailing '\r' character.
                    string strTailRead; 
                    fixed (char* pFirst = &buf[0])
                    {
                        char* p2 = pFirst + n - 1;
                        strTailRead = ExtractLastLine(pFirst, p2);
                    }
                    subsetLines.AddLastLine(strTailRead);
                    break;
                }
                else if (subsetLines.EndOfLinePending)
                {
                    // The pending line is finished from the start of the newly read block. That
                    // block is counted on the next pass.
                    fixed (char* pFirst = buf)
                    {
                        bool endOfLineFound;
                        char* pEnd = pFirst + n;
                        string completeNextLine = ExtractLine(pFirst, pEnd, out endOfLineFound);
                        subsetLines.AppendEndOfLine(completeNextLine);
                        subsetLines.EndOfLinePending = false;
                    }
                }
            }
            // Total number of '\r' chars read.
            return l;
        }

        unsafe static int findSkipLinesOffset(char[] buf, int len, ref long ofs_bytes, ref long ofs_chars, 
            int n, char trackChar, out long trackCharOffs_bytes, out long trackCharOffs_chars, 
            ref char lastChar, Encoding enc, out long rCharCount)
        {
            // Counts up to n '\r' chars, turning chars into a byte offset as it goes. A line that
            // starts with trackChar after "\r\n" is recorded; the "+ 1" and "+ singleByte" step
            // over the '\n'. Example in UTF-8: in "ab\r\nX" with trackChar 'X', totalBytes is 3
            // after the '\r', so X is recorded at byte 4.
            trackCharOffs_bytes = -1;
            trackCharOffs_chars = -1;

            char c = lastChar;
            long totalBytes = ofs_bytes;
            long totalChars = ofs_chars;
            int singleByte = getNormalByteCount(enc);

            fixed (char* pStart = &buf[0])           
            {
                char* p = pStart + totalChars;
                char* pEnd = pStart + len;

                // lastChar is the final char of the previous block, so a '\r' at its end followed
                // by "\nX" at the start of this one is still recognised.
                if (c == '\r' && p + 1 < pEnd && *p == '\n' && *(p + 1) == trackChar)
                {
                    trackCharOffs_chars = totalChars + 1;
                    trackCharOffs_bytes = totalBytes + singleByte;
                }

                int count = 0;
                while (p < pEnd)
                {
                    c = *p;
                    // ASCII uses the cached per-char size; other chars ask the encoding.
                    if (c <= 127)
                        totalBytes += singleByte;
                    else
                        totalBytes += enc.GetByteCount(p, 1);

                    totalChars += 1;

                    p += 1;

                    if (c == '\r')
                    {
                        count++;
                        if (count >= n)
                            break;
                        if (p + 1 < pEnd)
                            if (*(p + 1) == trackChar)
                            {
                                trackCharOffs_bytes = totalBytes + singleByte;
                                trackCharOffs_chars = totalChars + 1;
                            }
                    }
                }

                // Chars since the last tracked line start, or all chars scanned if none was found
                // in this block.
                rCharCount = totalChars - (trackCharOffs_chars >= 0 ? trackCharOffs_chars : 0);
                // if we found the complete line,
                // then do not include the '\r' in the characters skipped
                if (count >= n)
                {
                    totalChars -= 1;
                    totalBytes -= singleByte;
                }

                ofs_bytes = totalBytes;
                ofs_chars = totalChars;
                lastChar = c;
                return count;
            }
        }

        /// <summary>
        /// Last line does not cause return offset to be set.
        /// </summary>
        unsafe static long enumerateTrackedLines(char[] buf, int len, char trackChar, long totalOffset_bytes,
            List<long> offsets_bytes, ref char lastChar, Encoding enc, out long charCtr)
        {
            // Returns the bytes the block occupies, which the caller adds to its seek. Offsets of
            // lines starting with trackChar are appended to offsets_bytes, never cleared. "\r\n"
            // line ends are assumed.
            char c = lastChar;
            long bytesCtr = 0;
            long singleByte = getNormalByteCount(enc);

            fixed (char *pStart = &buf[0])
            {
                char *p = pStart;
                char *pEnd = pStart + len;

                if (c == '\r' && p + 1 < pEnd && *p == '\n' && *(p + 1) == trackChar)
                    offsets_bytes.Add(totalOffset_bytes + bytesCtr + singleByte);

                while (p < pEnd)
                {
                    c = *p;
                    if (c <= 127)
                        bytesCtr += singleByte;
                    else
                        bytesCtr += enc.GetByteCount(p, 1);

                    p += 1;

                    // *(p + 1) may read one cell past len; callers read at most nChars - 2 chars,
                    // so it stays inside buf.
                    if (c == '\r' && *(p + 1) == trackChar)
                        offsets_bytes.Add(totalOffset_bytes + bytesCtr + singleByte);
                }

                lastChar = c;
                charCtr = (p - pStart);
                return bytesCtr;
            }
        }

        /// <returns>Number of lines found</returns>
        public static int findLines(StreamReader rdr, long first, long end, char trackChar, List<long> offsets, long totalChars)
        {
            // Appends to offsets and returns only how many were added; end <= first adds none.
            if (rdr == null) throw new ArgumentNullException();
            if (offsets == null) throw new ArgumentNullException();

            int currLines = offsets.Count;

            if (end <= first)
                return offsets.Count - currLines;

            // cache offsets in a List<long>. For a 4 MB file with 100000 lines this takes ~10ms
            if (offsets.Capacity < 1000)
                offsets.Capacity = 1000;

            // Do not change this number (length of character array).
            const int nChars = 16384;
            char[] buf = new char[nChars];
            long toRead = end - first; // we have to stop at end
            int lenToRead = nChars - 2; // we need two characters

            long seek = first;

            lenToRead = (int)Math.Min(lenToRead, toRead);

            // Seek and DiscardBufferedData go together; otherwise ReadBlock would return chars
            // still buffered from the old position.
            rdr.BaseStream.Seek(seek, SeekOrigin.Begin);
            rdr.DiscardBufferedData();
            lenToRead = rdr.ReadBlock(buf, 0, lenToRead);

            long charCtr = 0;
            char lastChar = '\0'; //a wrong value after the first buffer
            while (lenToRead > 0)
            {
                long charCtrb;
                long bytes = enumerateTrackedLines(buf, lenToRead, trackChar, seek, offsets, ref lastChar, rdr.CurrentEncoding, out charCtrb);
                charCtr += charCtrb;

                // The seek value is calculated internally, but produces the exact same result as simply
                // reading from rdr.BaseStream.Position.
                // This more accurate approach is needed, when the ReadBlock method is used inside of the loop.
                seek += bytes;

                // Math.Min with the previous count means the read size never grows after a short
                // read; totalChars caps the chars read overall.
                lenToRead = (int)Math.Min(lenToRead, totalChars - charCtr);

                lenToRead = rdr.ReadBlock(buf, 0, lenToRead);
            }

            return offsets.Count - currLines;
        }

        /// <summary>
        /// Offsets are byte positions. One line is read at each, in order, and appended to lines.
        /// ReadLine gives null at end of stream, and that null is added too.
        /// </summary>
        public static void getLines(StreamReader rdr, List<long> offsets, List<string> lines)
        {
            for (int i = 0; i < offsets.Count; i++)
            {
                rdr.BaseStream.Seek(offsets[i], SeekOrigin.Begin);
                rdr.DiscardBufferedData();

                string line = rdr.ReadLine();
    
                lines.Add(line);
            }
        }

        /// <returns>Lines skipped, negative in case of error</returns>
        public static int skipLines(StreamReader rdr, int n, char trackChar, 
            out long totalTrackCharOffset_bytes, out long totalSeek_bytes, out long totalChars)
        {
            // For n == 0 the outputs stay 0, 0 and -1 and nothing is read.
            totalTrackCharOffset_bytes = -1;
            totalSeek_bytes = 0;
            totalChars = 0;

            if (n == 0)
                return 0;
            
            const int nChars = 16384;
            char[] buf = new char[nChars];
            int lc = 0;
            long totalOffset = 0;

            rdr.BaseStream.Seek(0, SeekOrigin.Begin);
            rdr.DiscardBufferedData();

            // Peek makes StreamReader detect the encoding from any byte order mark, so
            // CurrentEncoding is valid below. No char is consumed.
            rdr.Peek();

            int len = rdr.ReadBlock(buf, 0, buf.Length - 2);
            char lastChar = '\0'; //a wrong value after the first buffer
            while (len > 0)
            {
                long seek = 0;
                long charCount = 0;
                long trackOffs_bytes;
                long trackOffs_chars;
                long charCtr;
                int lines = findSkipLinesOffset(buf, len, ref seek, ref charCount, n - lc, trackChar, 
                                                out trackOffs_bytes, out trackOffs_chars, ref lastChar, rdr.CurrentEncoding, out charCtr);

                // A tracked line in this block restarts totalChars from that line.
                if (trackOffs_bytes >= 0)
                {
                    totalTrackCharOffset_bytes = totalOffset + trackOffs_bytes;
                    totalChars = 0;
                }
                totalChars += charCtr;
                
                totalOffset += seek;
                if (lines < 0)
                    return -lc;

                // Only a block that held a counted '\r' moves totalSeek_bytes.
                if (lines > 0)
                    totalSeek_bytes = totalOffset;

                lc += lines;

                if (lc >= n)
                    break;

                len = rdr.ReadBlock(buf, 0, buf.Length - 2);
            }
            // Offsets come from decoded chars, which exclude the byte order mark, so its length is
            // added back.
            totalSeek_bytes += rdr.CurrentEncoding.GetPreamble().Length;
            if (totalTrackCharOffset_bytes >= 0)
                totalTrackCharOffset_bytes += rdr.CurrentEncoding.GetPreamble().Length;

            // seek to position and discard buffer because of CountCharByEncoding
            rdr.BaseStream.Seek(totalSeek_bytes, SeekOrigin.Begin);
            rdr.DiscardBufferedData();

            if (!rdr.EndOfStream)
            {
                // The char at totalSeek_bytes is consumed. If a '\n' follows, it is consumed too,
                // so a "\r\n" pair is stepped over as one line end.
                char nextChar = (char)rdr.Read();

               
                totalSeek_bytes += rdr.CurrentEncoding.GetByteCount(new char[] { nextChar });
                totalChars += 1;

                // handle missing '\n' for last line of the text
                if (!rdr.EndOfStream)
                {
                    char peekNextNextChar = (char)rdr.Peek();
                    if (peekNextNextChar == '\n')
                    {
                        rdr.Read();
                        totalSeek_bytes += rdr.CurrentEncoding.GetByteCount(new char[] { '\r' });
                        totalChars += 1;
                    }
                }
            }

            return lc;
        }
        #endregion
    }
}
