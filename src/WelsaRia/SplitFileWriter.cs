/*
 * Writes lines into the rotating file set and moves on once the current file's counted lines reach
 * maxLines in the shared LineCountAccountant. waitOpen opens every slot for writing, makes sure
 * each file is counted, then advances to the first file under the limit, recycling the first slot
 * when all are full. writeLine applies the same limit rule, writes a header into an empty file,
 * and counts each line it writes. Both hold the accountant's lock while they check and update
 * counts.
 */
using System;
using System.Text;
using System.IO;
using Logging;
using System.Threading;
using Selmerix;

namespace WelsaRia
{
    class SplitFileWriter : SplitFileStream {
        public delegate Boolean LineProcessor(StringBuilder sb);
        private LineProcessor processLine ;
        private readonly int maxLines ;
        private static LineCountAccountant lineCounter = LineCountAccountant.DefaultInstance;
        private Boolean hasMaxLines(string fname){
            var lc = lineCounter.getLineCount(fname);
            return lc >= maxLines ;
        }

        private StringBuilder sb = new StringBuilder();
        FileWaiter.WaitOpenArgs defaultOpenArgs = new FileWaiter.WaitOpenArgs( System.Text.Encoding.UTF8, null, null, -1, 200);
        public SplitFileWriter(string fname_base, LineProcessor processLine, int maxLines, Boolean purgeOldFiles, ClientHeaderProvider headerProvider) : base(fname_base,purgeOldFiles,headerProvider) {
            this.processLine = processLine;
            this.maxLines = maxLines;
        }

        public FileWaiter.WaitState waitOpen(FileWaiter.WaitOpenArgs args, out Log.LogEntryList msgs) {
            var state = this.openAllFiles(args,FileAccess.Write, out msgs);
            if( state != FileWaiter.WaitState.Success ) {
                return state;
            }
            EnsureAllFilesCounted(lineCounter, new SubsetLines(1000));
            var file = this.firstFile();

            lock(lineCounter.Lock) {
                // Stops at the first file under the limit or at the last slot; with maxLines 1000
                // and counts 1000 and 400, it stops on the second file.
                for( ; !isLastFile() && hasMaxLines(file.FileName); file = nextFile() ) {
                }
                // When every file is full, the first slot after sorting (the oldest) is recycled
                // and its count is reset.
                if( isLastFile() && hasMaxLines(file.FileName) ){
                    // recycle the files.
                    firstFile();
                    recycle();
                    file = firstFile();
                    string fname = file.FileName;
                    lineCounter.clear(fname);
                }
            }
            return state;
        }
        public FileWaiter.WaitState waitOpen(out Log.LogEntryList msgs) {
            return this.waitOpen(defaultOpenArgs,out msgs);
        }
        
        public void close(){
            this.closeAll();
        }

        public void writeLine( StringBuilder sb ){
            FileInfo fileInfo = getCurrentFile();
            string fname = fileInfo.FileName ;
            var fs = (FileStream)fileInfo.Stream.Stream ;
            var lineCounter = SplitFileWriter.lineCounter ;
            lock(lineCounter.Lock){
                // A full file causes the next slot to be recycled into a fresh file, whose count
                // is then cleared.
                if( hasMaxLines(fname) ) {
                    fileInfo = nextFile();
                    recycle();
                    fname = fileInfo.FileName;
                    lineCounter.clear(fname);
                }
                StreamWriterTracker wrTrkr = getCurrentFile().Stream as StreamWriterTracker ;
                // A header is written only when the tracker reports an empty file, and the flag is
                // then cleared so it is written once.
                if( wrTrkr.IsEmptyFile ) {
                    HeaderProvider hp = new HeaderProvider( DateTime.Now, InnerProvider );
                    hp.write(wrTrkr);
                    wrTrkr.IsEmptyFile = false ;
                }
                wrTrkr.writeLine(sb);
                lineCounter.increment(fname);
            }
        }
    }
}
