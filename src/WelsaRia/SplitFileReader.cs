using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Selmerix.Localization;

using Logging;

namespace WelsaRia
{
    /// <summary>
    /// Presents a set of rotating log files as one ordered line stream, optionally starting near
    /// the end and replaying change-state lines before the regular lines.
    /// </summary>
    public class SplitFileReader : SplitFileStream
    {
        public interface ILineProcessor
        {
            void ProcessLine(string s);
            int _ID { get; }
        }

        private ILineProcessor lineProcessor;
        private bool end;

        private int ndxChangeState;
        private List<string> changeStateLines = new List<string>();

        public SplitFileReader(string fname_base, ILineProcessor lineProcessor, ClientHeaderProvider headerProvider)
            : base(fname_base, false, headerProvider)
        {
            this.lineProcessor = lineProcessor;
        }

        public bool End { get { return end; } }

        private FileWaiter.WaitState waitOpen(FileWaiter.WaitOpenArgs args, out Log.LogEntryList msgs)
        {
            return openAllFiles(args, FileAccess.Read, out msgs);
        }
        private void findFileToUseFirst()
        {
            firstFile();
            int ndx0 = getCurrentFile().Ndx;
            // Skips files that are already exhausted; once nextFile wraps back to the starting
            // file, every file is empty and the reader is marked at end.
            while (!end && ((StreamReaderTracker)(object)getCurrentFile().Stream).Reader.EndOfStream)
            {
                /*If end of file*/
                FileInfo thisfile = nextFile();
                if (thisfile.Ndx == ndx0)
                {
                    end = true;
                    break;
                }
            }
        }
        private void findFileToUseNext()
        {
            // The wrap check compares against the first file, not the current one, so a pass that
            // started mid-sequence stops at the first file's index.
            int ndx0 = getFirstFile().Ndx;
            while (!end && ((StreamReaderTracker)(object)getCurrentFile().Stream).Reader.EndOfStream)
            {
                /*If end of file*/
                FileInfo thisfile = nextFile();
                if (thisfile.Ndx == ndx0)
                {
                    end = true;
                    break;
                }
            }
        }
        public int FileCtr
        {
            get
            {
                int ndx_last_record = getCurrentFile().Stream.LastLineNumber;
                return ndx_last_record + 1;
            }
        }
        public void close()
        {
            closeAll();
        }
        public FileWaiter.WaitState open(FileWaiter.WaitOpenArgs args, out Log.LogEntryList msgs)
        {
            FileWaiter.WaitState open_state = openAllFiles(args, FileAccess.Read, out msgs);
            if (open_state != FileWaiter.WaitState.Success)
                return open_state;

            findFileToUseFirst();

            return open_state;
        }
        public int SkipLines(int maxRecentLines)
        {
            FileInfo[] files = getLivingFiles();
            int[] fileLineCounts = new int[(files.Length)];
            int f;
            FileInfo fileInfo;
            string fname;
            int last_known_ndx;
            for (f = 0; f < fileLineCounts.Length; f++)
            {
                fileInfo = files[f];
                fname = fileInfo.FileName;
                StreamReaderTracker fileReader = ((StreamReaderTracker)(object)fileInfo.Stream);
                // Counting lines consumes the reader, so the tracked position is saved first and
                // restored afterwards.
                last_known_ndx = fileReader.LastLineNumber + 1;
                fileLineCounts[f] = LineCounter.CountLines(fileReader.Reader);
                fileReader.seek(last_known_ndx);
            }
            int totalLines = 0;
            for (int ndx = 0; ndx < fileLineCounts.Length; ndx++)
            {
                totalLines += fileLineCounts[ndx];
            }
            // Example: 300 lines in all with maxRecentLines 1000 reports 300; with 5000 lines it
            // reports 1000.
            int linesSkipped = (totalLines > maxRecentLines) ? maxRecentLines : totalLines;
            int sum = 0;
            int maxLinesToSkip = maxRecentLines;
            int FileWithFirstLogRecordWeWant = -1;
            // Walks the files newest to oldest until they hold at least maxRecentLines;
            // maxLinesToSkip ends as the count still needed from the file found. If no file
            // reaches the count, the index stays -1 and the reader starts from the first file.
            for (int ndx = (fileLineCounts.Length) - 1; ndx >= 0; ndx--)
            {
                sum += fileLineCounts[ndx];
                if (sum >= maxRecentLines)
                {
                    FileWithFirstLogRecordWeWant = ndx;
                    break;
                }
                maxLinesToSkip -= fileLineCounts[ndx];
            }
            for (int ndx = 0; ndx < FileWithFirstLogRecordWeWant; ndx++)
            {
                nextFile();
            }
            if (FileWithFirstLogRecordWeWant < 0)
                return linesSkipped;

            // N is how many leading lines of the chosen file to pass over. Example: 400 lines with
            // 150 still needed gives N = 250, plus its header lines.
            int N = (fileLineCounts[FileWithFirstLogRecordWeWant] - maxLinesToSkip);
            StreamReaderTracker srdr = ((StreamReaderTracker)(object)files[FileWithFirstLogRecordWeWant].Stream);

            HeaderProvider hdrProvider = new HeaderProvider(InnerProvider);
            int nhdr = hdrProvider.countHeaderLines(srdr);
            N += nhdr;
            // The header count moved the reader, so it rewinds to the start; buffered text is
            // discarded so reads follow the new base position.
            srdr.Reader.BaseStream.Seek(0, SeekOrigin.Begin);
            srdr.Reader.DiscardBufferedData();
            long pos0;
            long posStop;
            long pos;
            int skipped4 = LineCounter.skipLines(srdr.Reader, N, 'y', out pos0, out posStop, out pos);
            // Fewer lines than N means the file changed between counting and skipping.
            if (skipped4 != N)
                throw new InvalidOperationException(string.Format("Postondition failed: Skipped Lines = {0}, Lines to Skip = {1}", skipped4, N));
            long pos_last_header_start = posStop + 1;
            srdr.Reader.BaseStream.Seek(pos0, SeekOrigin.Begin);
            srdr.Reader.DiscardBufferedData();
            List<long> cstop = new List<long>();
            // Collects the positions of 'c' lines in the skipped region so those change-state
            // lines can be replayed before the kept lines.
            LineCounter.findLines(srdr.Reader, pos0, pos_last_header_start, 'c', cstop, pos);
            if ((cstop.Count > 0) && (cstop[cstop.Count - 1] == posStop))
                cstop.RemoveAt(cstop.Count - 1);
            changeStateLines.Clear();
            LineCounter.getLines(srdr.Reader, cstop, changeStateLines);
            srdr.Reader.BaseStream.Seek(posStop, SeekOrigin.Begin);
            srdr.Reader.DiscardBufferedData();
            bool rules = true;
            for (int ndx = 1; ndx < cstop.Count; ndx++)
            {
                if (cstop[ndx - 1] >= cstop[ndx])
                {
                    rules = false;
                    break;
                }
                if (cstop[ndx] >= posStop)
                {
                    rules = false;
                    break;
                }
            }
            for (int ndx = 1; ndx < changeStateLines.Count; ndx++)
            {
                // Characters 1 to 24 are compared as text, so change-state lines must be at least
                // 25 characters long or Substring throws.
                string s0 = changeStateLines[ndx - 1].Substring(1, 24);
                string s1 = changeStateLines[ndx].Substring(1, 24);
                if(s0.CompareTo(s1)>0)
                {
                    rules = false;
                    break;
                }
            }
            string s = srdr.Reader.ReadLine();
            // ReadLine advanced the reader, so it is put back at posStop, the first line to be
            // processed.
            srdr.Reader.BaseStream.Seek(posStop, SeekOrigin.Begin);
            srdr.Reader.DiscardBufferedData();

            return linesSkipped;
        }

        public string debug_readLine()
        {
            StreamReaderTracker srdr = ((StreamReaderTracker)(object)getCurrentFile().Stream);
            return srdr.readLine();
        }
        private void handleLineReadFail(string line, Exception e)
        {
            Log.setDefaultLog(new Logging.Log("Log Reader", new Log.LogFileName("C:/Selmerix/Logs/LineReader.log", 0), Log.WriteDefaultInitializers));
            Log.writeIntErr(Msg.L("Failed to parse line: '{0}', line", line), e);
        }
        public void procLine(out bool skipLineProcessed)
        {
            // Replayed change-state lines are drained before any line from the files; a failure
            // there aborts with the file name, unlike ordinary lines, which are logged and
            // skipped.
            skipLineProcessed = true;
            if (ndxChangeState < changeStateLines.Count)
            {
                string s = changeStateLines[ndxChangeState++];
                try
                {
                    lineProcessor.ProcessLine(s);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Error parsing file {0}.", getCurrentFile().FileName), e);
                }

                return;
            }
            skipLineProcessed = false;
            // Callers must check End before calling; a reader at end throws instead of returning
            // nothing.
            if (End)
                throw new InvalidOperationException("Stream is at end.");

            StreamReaderTracker srdr = ((StreamReaderTracker)(object)getCurrentFile().Stream);
            if (srdr.Reader.EndOfStream)
                throw new EndOfStreamException(String.Format("Unexpected EOF at line {0} of file {1}", srdr.LastLineNumber, srdr.FileName));
            string line = srdr.readLine();
            try
            {
                lineProcessor.ProcessLine(line);
            }
            catch (Exception e)
            {
                handleLineReadFail(line, e);
            }
            // Moves on to the next file once the current one is exhausted, setting End after
            // wrapping around.
            findFileToUseNext();
        }
    }
}
