/*
 * Manages a fixed ring of maxFiles numbered files built from one base path, so "log.txt" yields
 * "log+0.txt" and "log+1.txt" in the same folder. openAllFiles opens or creates every slot, parses
 * the existing headers (a Version line and a Time line, then any inner provider's lines), and
 * places each stream past the header for reading or at the end for writing. It then sorts the
 * slots so the oldest timestamp comes first and new files come last. Callers move through the
 * slots with firstFile and nextFile. recycle renames the current file to a unique backup name and
 * replaces it with a fresh file that carries a new header. Static helpers count data lines and
 * check for UTF-8 byte order marks across the same names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Selmerix;
using Selmerix.Localization;
using Logging;
using System.Threading;

namespace WelsaRia
{
    public class SplitFileStream {
        public string Fname_base { get { return fname_base; } }

        /// <summary>
        /// Fixes the number of slots: names run from +0 to +(maxFiles-1), and nextFile wraps modulo
        /// this value.
        /// </summary>
        private const int maxFiles = 2;
        protected static System.Text.Encoding Encoding { get { return encoding; } }
        /// <summary>
        /// StreamWriter with Encoding.UTF8 emits the EF BB BF preamble when writing at the start of
        /// a stream, and CheckForBOMs looks for that preamble.
        /// </summary>
        private static System.Text.Encoding encoding = System.Text.Encoding.UTF8;
        private readonly string fname_base;
        private readonly bool purgeOldFiles;

        private readonly string dir;
        private readonly string name_base;
        private readonly string ext;

        /// <summary>
        /// Indexes the sorted files array, so a position here need not match the +N in the file
        /// name.
        /// </summary>
        private int ndxCurrentFile;
        /// <summary>
        /// Appended to every backup name so that two backups made within the same file-time tick
        /// still get different names.
        /// </summary>
        private int bakCtr = 0;
        private SplitFileInfo[] files = null;

        /// <summary>
        /// For each existing slot file, either deletes it or renames it to a backup name, depending
        /// on purgeOldFiles. It stops at the first wait that does not succeed and returns that
        /// state with an empty error list. On success msgs stays null.
        /// </summary>
        protected FileWaiter.WaitState recycleAllFiles(FileWaiter.WaitModifyArgs args, out Log.LogEntryList msgs) {
            msgs = null;
            for (int i = 0; i < maxFiles; i++){
                string fnp = mkPath(i);
                if( File.Exists(fnp) ) { // delete or rename
                    string fnp_bak = mkBackupPath(i);
                    FileWaiter.WaitModifyResult result =
                        purgeOldFiles ? FileWaiter.waitDelete(fnp, args) :
                        FileWaiter.waitRename(fnp, fnp_bak, args) ;
                    if (result.WaitState != FileWaiter.WaitState.Success) {
                        msgs = new Log.LogEntryList(Log.LogType.Error);
                        return result.WaitState;
                    }
                }
            }

            return FileWaiter.WaitState.Success;
        }

        /// <summary>
        /// Under the accountant's lock, rewinds each open stream and counts its lines from byte
        /// zero (header included) if that name is not counted yet. It then restores the saved
        /// position so writers keep appending where they were. openAllFiles must have run first.
        /// </summary>
        protected void EnsureAllFilesCounted(LineCountAccountant lc, SubsetLines subsetLines) {
            lock (lc.Lock) {
                long pos;
                foreach (var file in this.files) {
                    pos = file.Stream.Stream.Position;
                    file.Stream.Stream.Seek(0, SeekOrigin.Begin);
                    // The reader is not disposed, since disposing a StreamReader would close the
                    // shared stream.
                    var reader = new StreamReader(file.Stream.Stream);
                    subsetLines.sCurrentFileName = file.FileName;
                    if (!lc.isCounted(file.FileName)) lc.CountLines(reader, file.FileName, subsetLines);
                    file.Stream.Stream.Seek(pos, SeekOrigin.Begin);
                }
            }
        }

        protected FileInfo getCurrentFile() { return files[ndxCurrentFile]; }
        protected FileInfo getFirstFile() { return files[0]; }
        /// <summary>
        /// Sorting puts new files last, so stopping at the first new one yields every file with
        /// content, oldest first; for [older, newer, new] this returns [older, newer].
        /// </summary>
        protected FileInfo[] getLivingFiles()
        {
            List<FileInfo> living = new List<FileInfo>();
            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].IsNew) break;
                living.Add(files[i]);
            }
            return living.ToArray();
        }
        protected FileInfo firstFile() {
            ndxCurrentFile = 0;
            return files[ndxCurrentFile];
        }
        public Boolean IsNewFile { get { return files[ndxCurrentFile].IsNew; } }
        protected FileInfo nextFile() {
            // With two slots, index 1 wraps back to 0.
            ndxCurrentFile = (ndxCurrentFile + 1) % maxFiles;
            return files[ndxCurrentFile];
        }

        protected Boolean isLastFile() {
            return ndxCurrentFile == maxFiles-1;
        }


        /// <summary>
        /// Closes the current slot, renames its file to a backup name, recreates the file empty
        /// under the same name, writes a header stamped with the current time, and stores the new
        /// entry in the same position. If either wait fails, an exception is thrown and the slot is
        /// left null.
        /// </summary>
        protected void recycle() {
            SplitFileInfo oldFile = files[ndxCurrentFile];
            // Release old files.
            //
            var oldStream = oldFile.Stream;
            var bakfile = mkBackupPath(ndxCurrentFile);
            var fpath = oldFile.FileName;
            oldStream.close();
            // With the slot cleared, a later ensureClosed skips it instead of closing the already
            // closed stream again.
            files[ndxCurrentFile] = null;
            // Rename last file to backup name.
            //
            FileWaiter.WaitModifyArgs oargs = new FileWaiter.WaitModifyArgs(null,null,-1,200);
            FileWaiter.WaitModifyResult rren = FileWaiter.waitRename(fpath, bakfile, oargs);
            if( rren.WaitState != FileWaiter.WaitState.Success ) {
                throw new Exception("Unexpected state.");
            }
            // Open the new file, write the header, and store it as the current file.
            //
            var args = new FileWaiter.WaitOpenArgs( System.Text.Encoding.UTF8, null, null, -1, 200) ;
            int streamsize = 512 ;
            // CreateNew fails if the name still exists, so the rename above must have moved the
            // old file away first.
            FileWaiter.WaitOpenFileResult rOpen = FileWaiter.waitOpenStream(fpath, args, FileMode.CreateNew,
                FileAccess.ReadWrite, FileShare.None, streamsize, FileOptions.SequentialScan);
            if( rOpen.WaitState != FileWaiter.WaitState.Success ) {
                throw new Exception("Unexpected state.");
            }
            StreamWriterTracker tracker = new StreamWriterTracker(fpath,new StreamWriter(rOpen.Stream,encoding),true);
            HeaderProvider hp = new HeaderProvider(DateTime.Now, innerProvider) ;
            hp.write(tracker);
            files[ndxCurrentFile] = new SplitFileInfo( ndxCurrentFile, fpath, hp, tracker, true);
        }

        /// <summary>
        /// Dropping the array lets openAllFiles be called again, since it refuses to run while
        /// files is set.
        /// </summary>
        protected void closeAll() {
            FileInfo.ensureClosed(files);
            files = null;
        }

        /// <summary>
        /// Opens every slot in order and builds a SplitFileInfo for each. For Write access, files
        /// are opened with OpenOrCreate, ReadWrite and no sharing; otherwise with Open, Read and
        /// ReadWrite sharing. Any failure closes the slots opened so far and returns a non-success
        /// state; msgs then holds the reason where one is known.
        /// </summary>
        protected FileWaiter.WaitState openAllFiles(FileWaiter.WaitOpenArgs args, FileAccess access, out Log.LogEntryList msgs) {
            if (files != null) throw new InvalidOperationException("Open already called.");
            files = new SplitFileInfo[maxFiles];
            msgs = new Log.LogEntryList(Log.LogType.Error);
            HeaderProvider hp_new = new HeaderProvider( DateTime.MinValue, innerProvider) ;

            FileMode mode = 
                (access == FileAccess.Write) ?
                     FileMode.OpenOrCreate :
                     FileMode.Open ;
            FileShare share = 
                (access == FileAccess.Write) ?
                     FileShare.None :
                     FileShare.ReadWrite ;
            FileAccess accessReal = 
                (access == FileAccess.Write) ?
                     FileAccess.ReadWrite :
                     FileAccess.Read ;
            int streamsize = 100000 ;
            FileOptions fileopts = FileOptions.SequentialScan;
            DateTime alignedTimeStamp = DateTime.MinValue;
            TimeSpan timeSpanBetweenFiles = new TimeSpan(0,0,0,0,1);
            StreamReaderTracker tracker_req = null;
            Boolean isNew ;
            try {
                for (int i = 0; i < maxFiles; i++){
                    FileWaiter.WaitOpenFileResult rOpen = null;
                    HeaderProvider hp = null;
                    tracker_req = null;
                    string fnp = mkPath(i);

                    // A missing file is created empty. No header is written here;
                    // SplitFileWriter.writeLine writes one when the tracker reports an empty file.
                    if( !File.Exists(fnp) ) { // New File
                        isNew = true ;
                        rOpen = FileWaiter.waitOpenStream(fnp, args,
                            FileMode.Create, FileAccess.ReadWrite, FileShare.None,
                            streamsize, fileopts);
                        if( rOpen.WaitState != FileWaiter.WaitState.Success ) {
                            msgs.add(0,rOpen.getFailMessage(fnp,args));
                            FileInfo.ensureClosed(files);
                            return rOpen.WaitState;
                        }

                        // Each new slot advances the stamp by one millisecond from
                        // DateTime.MinValue, so the first gets MinValue and the second MinValue
                        // plus 1 ms. The sort orders new files by name anyway.
                        hp_new.TimeStamp = alignedTimeStamp;
                        alignedTimeStamp += timeSpanBetweenFiles;
                        var wrsNew = new StreamWriter(rOpen.Stream,Encoding) ;
                        var wrtrNew = new StreamWriterTracker( fnp, wrsNew, isNew );
                        wrtrNew.flush();
                        hp = hp_new ;
                    }
                    else { // File exists
                        rOpen = FileWaiter.waitOpenStream(fnp, args, mode,
                            accessReal, share,
                            streamsize, fileopts);
                        if( rOpen.WaitState != FileWaiter.WaitState.Success ) {
                            FileInfo.ensureClosed(files);
                            return rOpen.WaitState;
                        }

                        // Parse header.
                        var readStream = new StreamReader(rOpen.Stream,Encoding);
                        tracker_req = new StreamReaderTracker(fnp, readStream);
                        // An existing file with no bytes is treated as new and gets a provider
                        // stamped now, without parsing.
                        isNew = tracker_req.Reader.EndOfStream ;
                        if( isNew ) {
                            hp = new HeaderProvider(InnerProvider);
                        } else {
                            isNew = tracker_req.Reader.EndOfStream;
                            if( !isNew ) {
                            // parse replaces msgs with its own list and returns null on a missing
                            // or malformed header line; that case is handled just below.
                            hp = HeaderProvider.parse(tracker_req,innerProvider,out msgs);
                            }
                        }
                        if( hp == null ){
                            FileInfo.ensureClosed(files);
                            tracker_req.close();
                            return FileWaiter.WaitState.Error;
                        }
                        tracker_req = null ; // prevent Dispose from closing this one.
                    }

                    StreamTracker tracker = null;
                    // Only Read access takes this branch. A second reader on the same stream is
                    // moved past the header so the first read returns the first data line.
                    if( access == FileAccess.Read ) { // Read-Only
                        // Get rid of the header.
                        var readStream = new StreamReader(rOpen.Stream) ;
                        var trackerRead = new StreamReaderTracker(fnp, readStream );
                        hp.IsNewFile = isNew;
                        hp.seekEndOfHeader( trackerRead );
                        tracker = trackerRead;
                    } 
                    else 
                    { // Write-Only
                        // Seek to End
                        var writeStream = new StreamWriter(rOpen.Stream);
                        var trackerWr = new StreamWriterTracker( fnp, writeStream, isNew );
                        // Writers start at the end so new lines append after the existing content.
                        trackerWr.Stream.Seek(0,SeekOrigin.End);
                        tracker = trackerWr;
                    }
                    // The setter pushes the flag down the inner provider chain.
                    hp.IsNewFile = isNew;
                    // The exists argument is true here in every case, so IsNew depends only on the
                    // header's IsNewFile flag.
                    files[i] = new SplitFileInfo(i, fnp, hp, tracker, true);
                }
            }
            catch (Exception ex) {
                // Any exception is logged as an Exception-type entry. Every opened slot is closed,
                // and so is a header reader that was still pending.
                msgs = new Log.LogEntryList(Log.LogType.Exception);
                msgs.addException(0, ex, Msg.L("@Unexpected exception:"));
                FileInfo.ensureClosed(files);
                if( tracker_req != null ) {
                    tracker_req.close();
                }
                return FileWaiter.WaitState.Error;
            }
            var fileList = new List<SplitFileInfo>(files);
            // Existing files are ordered by header timestamp, oldest first. For example, log+0
            // stamped 10:05 and log+1 stamped 09:00 sort as [log+1, log+0], so firstFile returns
            // the oldest.
            fileList.Sort( new SplitFileInfo.FileComparer());
            files = fileList.ToArray();
            return FileWaiter.WaitState.Success;
        }
        // Each header line describes the state of the current file.
        //   So, if you add lines to the header, for example,
        //   it may change the header size of the current file.
        //
        protected class HeaderProvider : ClientHeaderProvider
        {
            public string VersionString { get { return versionString; } }

            public DateTime TimeStamp { get { return timeStamp; } set { timeStamp = value; } }
            private DateTime timeStamp;
            string versionString = "1.0";

            /// <summary>
            /// Registers the parsers in order, so parsing expects a Version line, then a Time line,
            /// then whatever the inner provider expects.
            /// </summary>
            public HeaderProvider(DateTime timeStamp,ClientHeaderProvider innerProvider) : base(innerProvider) {
                this.timeStamp = timeStamp;
                var calls = new LineParser[]{ new LineParser(parseVersion), new LineParser(parseTimeStamp) };
                setParseLineCalls(calls);
            }

            public HeaderProvider(ClientHeaderProvider innerProvider):this(DateTime.Now,innerProvider){}

            public HeaderProvider() :this(DateTime.Now,null) { }

            private StringBuilder[] sbs = null ;
            /// <summary>
            /// Builds the two header lines from the current fields, such as "Version=1.0" and
            /// "Time=" plus the formatted TimeStamp. The builders are reused and cleared on later
            /// calls.
            /// </summary>
            private void initProvidedLines() {
                if( sbs == null ) {
                    sbs = new StringBuilder[2] ;
                    for( int i=0; i<sbs.Length; i++ ) {
                        sbs[i] = new StringBuilder();
                    }
                } else {
                    for( int i=0; i<sbs.Length; i++ ) {
                        sbs[i].Length = 0 ;
                    }
                }
                sbs[0].Append("Version="+VersionString);
                sbs[1].Append("Time="+StandardDateTimeFormat.write(TimeStamp));
            }

            /// <summary>
            /// Resets this level's counter, rebuilds its lines from the current TimeStamp, then
            /// resets the inner chain so a full pass can begin.
            /// </summary>
            public override void start() {
                base.start() ;
                initProvidedLines();
                if( InnerProvider != null ) {
                    InnerProvider.start();
                }
            }
            /// <summary>
            /// This provider's two lines are offered first, then the inner provider's lines until
            /// it reports none left.
            /// </summary>
            public override bool willProvideLine(){
                bool anyMore = (LineCtr < sbs.Length) || (InnerProvider != null && InnerProvider.willProvideLine());
 
                return anyMore;
            }
            public override string provideLine(){
                if( LineCtr < sbs.Length ){
                    return sbs[LineCtr++].ToString();
                } else {
                    return InnerProvider == null ? null : InnerProvider.provideLine() ;
                }
            }

            private Msg parseVersion(string line ) {
                string prefix = "Version=" ;
                if( !line.StartsWith(prefix) ) {
                    return Msg.L("@Expected line '{0}' to start with '{1}'.",line,prefix);
                }
                // Any text after the prefix is accepted as the version.
                versionString = line.Substring(prefix.Length);
                return null ;
            }
            private Msg parseTimeStamp(string line){
                string prefix = "Time=" ;
                if( !line.StartsWith(prefix) ) {
                    return Msg.L("@Expected line '{0}' to start with '{1}'.",line,prefix);
                }
                DateTime dt ;
                // The whole line is passed with an offset, so parsing begins just after "Time=".
                Msg msg = StandardDateTimeFormat.tryParse(line,prefix.Length,out dt) ;
                if( msg != null ) return msg;
                timeStamp = dt;
                return null ;
            }

            /// <summary>
            /// Writes the whole chain's header: the Version and Time lines first, then every line
            /// the inner provider supplies.
            /// </summary>
            public void write(StreamWriterTracker wr) {
                start();
                while( this.willProvideLine() ) {
                    wr.writeLine(this.provideLine());
                }
            }

            /// <summary>
            /// Rewinds and reads one line for each parser the chain expects. End of file before the
            /// header is complete returns null, with one message giving the line and file. A parser
            /// error returns null with two entries: first the location, then the parser's own
            /// message. An empty stream marks the provider new, so no lines are read and the
            /// provider is returned.
            /// </summary>
            public static HeaderProvider parse(StreamReaderTracker rdr, ClientHeaderProvider innerProvider, out Log.LogEntryList msgs){
                HeaderProvider hp = new HeaderProvider(innerProvider);
                msgs = new Log.LogEntryList(Log.LogType.Error);
                rdr.Stream.Seek(0,SeekOrigin.Begin);
                Boolean isNew = rdr.Reader.EndOfStream ;
                hp.IsNewFile = isNew;
                hp.start();
                while( hp.willParseLine() ) {
                    if( rdr.Reader.EndOfStream ) {
                        msgs = new Log.LogEntryList(Log.LogType.Error);
                        msgs.add(0,
								 Msg.L("@Unexpected end of file while parsing header at line {0} of file {1}.",rdr.LastLineNumber,rdr.FileName));
                        return null;
                    }
                    string line = rdr.readLine();

                    Selmerix.Localization.Msg msg = hp.parseLine(line) ;
                    if( msg != null ) {
                        msgs = new Log.LogEntryList( Log.LogType.Error);
                        msgs.add(0,Msg.L("@Error parsing line {0} of file {1}.",rdr.LastLineNumber,rdr.FileName));
                        msgs.add(1,msg);
                        return null ;
                    }
                }
                return hp;
            }

            /// <summary>
            /// Rewinds the stream and drops the reader's buffer so reading restarts at byte zero.
            /// New files have no header, so the count is 0. Otherwise one line is read and
            /// discarded for each line the chain expects, and the count is returned; without an
            /// inner provider that is 2.
            /// </summary>
            public int seekEndOfHeader(StreamReaderTracker rdr) {
                rdr.Reader.BaseStream.Seek(0,SeekOrigin.Begin);
                rdr.Reader.DiscardBufferedData();
                if(IsNewFile) {
                    return 0;
                }
                this.start();
                int ctr = 0 ;
                while( this.willParseLine() ){
                    ctr++;
                    rdr.readLine();
                    this.skipReadLine();
                }
				return ctr ;
            }

            public int countHeaderLines(StreamReaderTracker rdr){
                // Same as seekEndOfHeader, so the reader is left positioned after the header.
                return seekEndOfHeader(rdr); ;
            }
		}

        /// <summary>
        /// Keeps the provider typed as HeaderProvider so the sort and ToString can read its
        /// TimeStamp.
        /// </summary>
        protected class SplitFileInfo : FileInfo {
            public SplitFileInfo(int ndx, string fname, HeaderProvider innerProvider,StreamTracker strm,bool exists) 
                : base(ndx,fname,innerProvider,strm,exists) {
                    splitHeader = innerProvider ;
            }
            private HeaderProvider splitHeader;
            private HeaderProvider SplitHeader { get { return splitHeader; } }
            public override string ToString() {
                return string.Format("{0}-{1}",FileName,StandardDateTimeFormat.write(SplitHeader.TimeStamp));
            }
            public class FileComparer : IComparer<SplitFileInfo> {
                /// <summary>
                /// New files sort after existing ones and compare by name with string.Compare;
                /// existing files compare by header timestamp.
                /// </summary>
                public int Compare(SplitFileInfo x, SplitFileInfo y) {
                    if( x.IsNew && y.IsNew ) {
                        return string.Compare(x.FileName,y.FileName);
                    }
                    if( x.IsNew ) return 1 ;
                    if( y.IsNew ) return -1 ;
                    return DateTime.Compare(x.SplitHeader.TimeStamp, y.SplitHeader.TimeStamp);
                }
            }
        }

        /// <summary>
        /// For name_base "log", ext ".txt" and ndx 1 this gives "log+1.txt".
        /// </summary>
        private string mkName(int ndx) { return name_base + "+" + ndx.ToString() + ext; }
        public string[] getNames() {
            string[] names = new string[maxFiles];
            for(int i=0; i < names.Length; i++ ) { names[i] = mkName(i); }
            return names;
        }
        public string[] getFullNames() {
            string[] names = new string[maxFiles];
            for(int i=0; i < names.Length; i++ ) { names[i] = mkPath(i); }
            return names;
        }
        /// <summary>
        /// Unlike the instance getNames, this returns full paths, built from a base path alone
        /// without an instance.
        /// </summary>
        public static string[] getNames(string name_base) {
            string[] names = new string[maxFiles];
            string ext = System.IO.Path.GetExtension(name_base);
            string name_base2 = System.IO.Path.GetFileNameWithoutExtension(name_base);
            string dir = System.IO.Path.GetDirectoryName(name_base);
            string path = System.IO.Path.Combine(dir,name_base2);
            for(int i=0; i < names.Length; i++ ) { names[i] = string.Format("{0}+{1}{2}",path,i,ext); }
            return names;
        }
        /// <summary>
        /// For two slots this yields "('log+0.txt','log+1.txt')".
        /// </summary>
        protected string getAllNames() {
            string ss = "(";
            int nsep = maxFiles - 1;
            for(int i = 0; i < maxFiles; i++)
            {
                ss += "'"+mkName(i)+"'";
                if (i !=nsep) ss += ",";
            }
            ss += ")";
            return ss;
        }

        /// <summary>
        /// Counts each name through the shared accountant and returns the first state that is not
        /// success. A file with a positive count has headerLines subtracted before summing; for
        /// example, counts 12 and 0 with headerLines 2 give 10. On success, lines holds the sum.
        /// </summary>
        public static FileWaiter.WaitState GetLineCount(string name_base, FileWaiter.WaitOpenArgs args, out int lines, int headerLines, ref SubsetLines subsetLines) {
            string[] names = getNames(name_base);
            int count = 0;
            lines = 0;
            for (int i = 0; i < names.Length; i++) {
                var state = LineCountAccountant.DefaultInstance.CountIfNeeded(names[i], args, out lines, ref subsetLines);
                if (state != FileWaiter.WaitState.Success) return state;
                if (lines > 0) lines = lines - headerLines;
                count += lines;
            }
            lines = count;
            return FileWaiter.WaitState.Success;
        }

        /// <summary>
        /// Names whose first three raw bytes are not EF BB BF are added to the list; files shorter
        /// than three bytes read -1 and are listed too. Missing files are skipped. The first open
        /// that fails ends the check with its state.
        /// </summary>
        public static FileWaiter.WaitState CheckForBOMs(string name_base, FileWaiter.WaitOpenArgs args, List<string> fileNamesWithoutBOM) {
            string[] names = getNames(name_base);
            foreach (var name in names) {
                if (File.Exists(name)) {
                    var fileResult = FileWaiter.waitOpenStream(name, args, FileMode.Open, FileAccess.Read, FileShare.Read, 16, FileOptions.SequentialScan);
                    if (fileResult.WaitState != FileWaiter.WaitState.Success) return fileResult.WaitState;
                    bool hasBom;
                    // Disposing the reader also closes the stream that was opened for the check.
                    using (var reader = new StreamReader(fileResult.Stream)) {
                        reader.BaseStream.Seek(0, SeekOrigin.Begin);
                        reader.DiscardBufferedData();
                        int b1 = reader.BaseStream.ReadByte();
                        int b2 = reader.BaseStream.ReadByte();
                        int b3 = reader.BaseStream.ReadByte();
                        hasBom = (b1 == 0xef && b2 == 0xbb && b3 == 0xbf);
                    }
                    if (!hasBom) fileNamesWithoutBOM.Add(name);
                }
            }
            return FileWaiter.WaitState.Success;
        }

        private string mkPath(int ndx) { return Path.Combine(dir,mkName(ndx)); }
        /// <summary>
        /// Produces name_base, a dash, the current file time in lowercase hex of at least 8 digits,
        /// a dash, the counter, then ".bak" and the extension.
        /// </summary>
        private string mkBackupName(int ndx) { return String.Format("{0}-{1:x8}-{2}.bak{3}",name_base,DateTime.Now.ToFileTime(),bakCtr++,ext); }
        private string mkBackupPath(int ndx) { return Path.Combine(dir,mkBackupName(ndx)); }

        private readonly ClientHeaderProvider innerProvider ;
		protected ClientHeaderProvider InnerProvider { get { return innerProvider; }}
        /// <summary>
        /// Splits the base path once into folder, bare name and extension, which every name builder
        /// reuses.
        /// </summary>
        public SplitFileStream(string fname_base, bool purgeOldFiles, ClientHeaderProvider innerProvider) {
            this.fname_base = fname_base;
            this.purgeOldFiles = purgeOldFiles;
            this.dir = Path.GetDirectoryName(fname_base);
            this.name_base = Path.GetFileNameWithoutExtension(fname_base);
            this.ext = Path.GetExtension(fname_base);
            this.innerProvider = innerProvider;
        }

    }
}
