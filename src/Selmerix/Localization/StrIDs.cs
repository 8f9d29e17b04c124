/*
 * Keeps a two-way map between temporary text keys and the StrIDs made for them, and shares it
 * through a file listing each ID name with its encoded text under a two-line header. getTemporary
 * returns a cached ID or, on a miss, opens the file with other writers blocked, merges its entries
 * into memory, adds the new text with the next free number and writes the whole map back, which
 * closes the handle. merge raises NewTemporariesAdded for entries that first appear in the file,
 * and load runs the same read-merge-write cycle without adding text. ListDisplayStyle and
 * NameValuePair are plain field holders.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using WelsaRia;
using Guid = System.Guid;

namespace Selmerix.Localization
{
    public class TemporaryIDs
    {
        /// <summary>
        /// Receives only the entries a merge newly added, keyed by their marked text.
        /// </summary>
        public delegate void IDsNotify(Dictionary<string,StrID> newIDs);

        /// <summary>
        /// The two maps are kept as inverses: every add writes both, so text and StrID can each be
        /// found from the other.
        /// </summary>
        private Dictionary<string,StrID> temporaryStrings = new Dictionary<string, StrID>();
        private Dictionary<StrID,string> temporaryStringsRef = new Dictionary<StrID,string>();

        public bool containsTemporary(string temp)
        {
            return temporaryStrings.ContainsKey(temp);
        }
        public StrID getStr(string temp)
        {
            // The Dictionary indexer throws KeyNotFoundException for unknown text, so check
            // containsTemporary first.
            return temporaryStrings[temp];
        }
        public bool containsStr(StrID str)
        {
            return temporaryStringsRef.ContainsKey(str);
        }
        public string getTemporary(StrID str)
        {
            return temporaryStringsRef[str];
        }
        
        public string FileName
        {
            get { return Path.Combine(Settings.TemporaryIDsDir, Settings.TemporaryIDsName); }
        }
        /// <summary>
        /// Number for the next new temporary ID; merge lifts it past the highest ID seen in memory
        /// or in the file.
        /// </summary>
        private int nextAvailableID = 0;
        /// <summary>
        /// 32 lowercase hex digits taken from the file's second line, or generated by writeHeader
        /// when no file has set it yet.
        /// </summary>
        private string fileID;
        public string FileID
        {
            get
            {
                return fileID;
            }
        }
        private IDsNotify ae = null;
        /// <summary>
        /// Requires the file to hold every in-memory entry and adopts the ones it lacks; e.g.
        /// in-memory IDs 3 and 7 with file IDs 5 and 9 give maxId 9 and nextAvailableID 10.
        /// </summary>
        private void merge(List<LineInfo> lines)
        {
            int maxId = 0;
            foreach (var nid in temporaryStringsRef.Keys)
            {
                if (nid.ID > maxId)
                {
                    maxId = nid.ID;
                }
            }
            for (var i = 0; i < lines.Count; i++)
            {
                var ln = lines[i];
                var idn = ln.ID;
                if (idn > maxId)
                {
                    maxId = idn;
                }
            }

            // Starts with all in-memory text; each text met in the file is removed, so whatever
            // remains is known here but absent from the file, and that throws.
            var temporaryStringsLeftovers = new Dictionary<string, StrID>(temporaryStrings);

            var stillBeingAddedW = new Dictionary<string, StrID>();

            for (var i = 0; i < lines.Count; i++)
            {
                var ln = lines[i];
                var tempString = ResStr.markTemporary(ln.TempString);
                if (temporaryStrings.ContainsKey(tempString))
                {
                    temporaryStringsLeftovers.Remove(tempString);
                }
                else
                {
                    int id = lines[i].ID;
                    // File entries not yet in memory get a StrID built from the file's number and
                    // parameter count.
                    stillBeingAddedW.Add(tempString, StrID._createTemporary(id, lines[i].ParamCount));
                    temporaryStringsLeftovers.Remove(tempString);
                }
            }
            if (temporaryStringsLeftovers.Count > 0)
            {
                //Postcondition
                throw new System.InvalidOperationException("Postcondition failed");
            }
            // When the file brought nothing new, the method returns before notifying or moving
            // nextAvailableID.
            if (stillBeingAddedW.Count == 0)
            {
                return;
            }
            foreach (var kvp in stillBeingAddedW)
            {
                temporaryStrings.Add(kvp.Key, kvp.Value);
                temporaryStringsRef.Add(kvp.Value,kvp.Key);
            }
            if (ae != null)
            {
                // Handlers run after both maps are updated, so they can already look the new IDs
                // up.
                ae(stillBeingAddedW);
            }
            nextAvailableID = maxId + 1;
        }
        public event IDsNotify NewTemporariesAdded
        {
            // Synchronized accessors lock on the instance while the handler list changes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ae += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ae -= value;
            }
        }

        /// <summary>
        /// The lookup key is wrapped as ?*text*? when markers are on, e.g. "Open" becomes
        /// "?*Open*?", the same form GetMsg gives marked literals.
        /// </summary>
        public StrID getTemporary(string text, int paramCount)
        {
            var original = text;
            string key;
            if (Environment.SeriesV.Localization.MarkUntranslated.On)
            {
                key = "?*" + text + "*?";
            }
            else
            {
                key = text;
            }
            if (temporaryStrings.ContainsKey(key))
            {
                return temporaryStrings[key];
            }
            // Reentered during a file cycle, for instance from a handler raised in merge, this
            // hands out a fresh number without storing it or touching the file.
            if (isGetting)
            {
                return StrID._createTemporary(nextAvailableID++, paramCount);
            }
            isGetting = true;
            try
            {
            bool errorsInData;
            List<LineInfo> lines;
            

            // read returns with the file still open and closed to other writers; write reuses that
            // handle and releases it.
            var result = read(out lines, out errorsInData);
            //re-reading queues us up, nobody else can do anything until we write the entries back out to the file
            if (result.WaitState != FileWaiter.WaitState.Success)
            {
                //shouldn't happen
                throw new System.InvalidOperationException(string.Format("Unexpected wait state: {0}", System.Enum.GetName(typeof(FileWaiter.WaitState), result.WaitState)));
            }

            merge(lines);
            
            // If the file did not already bring this text, it is stored under nextAvailableID and
            // both maps are updated.
            if (!temporaryStrings.ContainsKey(key))
            {
                var str = StrID._createTemporary(nextAvailableID++, paramCount);
                temporaryStrings.Add(key, str);
                temporaryStringsRef.Add(str,key);
            }
            if (errorsInData)
            {
                if (result.Stream != null)
                {
                    // Shortens the stream before the rewrite so that old content, including lines
                    // read rejected and write leaves out, does not linger past the new end.
                    result.Stream.SetLength(2); //get rid of errors
                }
            }
            write(result);
            }
            finally
            {
                isGetting = false;
            }
            // The recursive call now finds key in temporaryStrings and returns the stored ID;
            // passing the original text means the marker is applied only once.
            return getTemporary(original,paramCount);
        }
        

        /// <summary>
        /// Blocks reentry during a file cycle; it is reset in finally, so a failed read or write
        /// does not block later calls.
        /// </summary>
        private bool isGetting;

        /// <summary>
        /// One parsed file line: either an entry with name, number, text and parameter count, or
        /// only a list of error messages, with ID and ParamCount then -1.
        /// </summary>
        private struct LineInfo
        {
            private LineInfo(string idName, int id, string tempString, int paramCount)
            {
                this.idName = idName;
                this.id = id;
                this.tempString = tempString;
                this.paramCount = paramCount;
                errors = null;
            }
            private LineInfo(List<string> errors)
            {
                idName = null;
                id = -1;
                tempString = null;
                paramCount = -1;
                this.errors = errors;
            }
            private readonly int id;
            private readonly string idName;
            private readonly string tempString;
            private readonly int paramCount;
            private readonly List<string> errors;
         
            public int ID
            {
                get
                {
                    return id;
                }
            }
            public string IDName
            {
                get
                {
                    return idName;
                }
            }
            public string TempString
            {
                get
                {
                    return tempString;
                }
            }
            public int ParamCount
            {
                get
                {
                    return paramCount;
                }
            }
            public List<string> Errors
            {
                get
                {
                    return errors;
                }
            }
            /// <summary>
            /// Escapes &amp; first, so text already containing &amp;#10; survives a round trip:
            /// "a&amp;#10;b" is written as "a&amp;amp;#10;b", while a real line break becomes
            /// &amp;#10;.
            /// </summary>
            internal static string encode(string fromCode)
            {
                var after = fromCode;
                after = after.Replace("&", "&amp;");
                after = after.Replace("\n", "&#10;");
                after = after.Replace("\r", "&#13;");
                return after;
            }
            /// <summary>
            /// Replaces &amp;amp; last; doing it first would turn an escaped "&amp;amp;#10;" into a
            /// line break.
            /// </summary>
            private static string decode(string fromFile)
            {
                var after = fromFile;
                after = after.Replace("&#10;", "\n");
                after = after.Replace("&#13;", "\r");
                after = after.Replace("&amp;", "&");
                return after;
            }
            /// <summary>
            /// Splits at the first '=': the trimmed left part is the ID name and the untrimmed,
            /// decoded rest is the text, so later '=' signs stay in the text. Each failure returns
            /// an error-only LineInfo whose messages start with @, which ToString strips.
            /// </summary>
            public static LineInfo fromString(string line, int lineNumber, string fname)
            {
                var eqIdx = line.IndexOf("=");
                if (eqIdx < 0)
                {
                    //A short circuit return
                    var errors = new List<string>{
                       string.Format("@Did not find '=' at line {0} in file '{1}':", lineNumber, fname),
                       string.Format("@'{0}'", line)
                    };
                    return new LineInfo(errors);
                }


                var idName = line.Substring(0, eqIdx).Trim();

                var tempString = line.Substring(eqIdx + 1);
                tempString = decode(tempString);
                var paramNames = new List<string>();
                var error = Strings.ExtractFormatParams(tempString, paramNames);
                if (error != null)
                {
                    //A short circuit return
                    var errors = new List<string>{
                       string.Format("@Malformed value at line {0} in file '{1}' (not a proper format string):", lineNumber, fname),
                       string.Format("@'{0}'", line),
                       "@String = '" + error + "'"
                    };
                    return new LineInfo(errors);
                }

                var paramCount = Strings.CountUniqueFormatParams(paramNames);
                int id;
                // The numeric ID must be derivable from the name; a name that yields none makes an
                // error line.
                if (!StrID._tryGetPrimaryID(idName, out id))
                {
                    //A short circuit return
                    var errors = new List<string>{
                       string.Format("@Cannot extract id at line {0} in file '{1}' from string '{2}':", lineNumber, fname, idName),
                       string.Format("@'{0}'", line)
                    };
                    return new LineInfo(errors);
                }

                return new LineInfo(idName, id, tempString, paramCount);
            }
            public override string ToString()
            {
                if (errors != null)
                {
                    string s = "Error: ";
                    for (int i = 0; i < errors.Count; i++)
                    {
                        s += errors[i].Substring(1) + "\r\n";
                    }
                    return s;
                }
                // Produces the same name=text form that fromString parses back.
                return string.Format("{0}={1}", IDName, encode(tempString));
            }
        }

        public TemporaryIDs(global::Logging.Log log)
        {
            this.log = log;
        }

        private global::Logging.Log log;

        private bool setIDFromLine_(string line)
        {
            // Needs the exact prefix ID= and then, after trimming and lowercasing, exactly 32 hex
            // digits; fileID is set only when every check passes.
            if (line == null || line.Length < 3)
            {
                return false;
            }
            var lineSub = line.Substring(0,3);
            if (lineSub != "ID=")
            {
                return false;
            }
            var g = line.Substring(3).Trim().ToLowerInvariant();
            if (g.Length != 32)
            {
                return false;
            }
            for (var i = 0; i < g.Length; i++)
            {
                char c = g[i];
                bool isValid = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f');
                if (!isValid)
                {
                    return false;
                }
            }
            fileID = g;
            return true;
        }

        private string setIDFromLine(string fname, string line)
        {
            if (!setIDFromLine_(line))
            {
                return string.Format("Second line of '{0}' ('{1}') is not of the format '{2}'.", fname, line, "ID=" + new string('x', 32));
            }
            return null;
        }
        private void writeHeader(TextWriter wr)
        {
            if (fileID == null)
            {
                // A Guid in N format is 32 hex digits, so a generated ID passes setIDFromLine_ on
                // the next read.
                fileID = Guid.NewGuid().ToString("N");
            }
            wr.WriteLine("Selmerix Temporary IDs file 1.0");
            wr.WriteLine("ID={0}", fileID);
        }
        /// <summary>
        /// Parses the file and returns with its stream still open for write. A missing file is
        /// created, along with its directory, opened with no sharing and given only the header, so
        /// entries is empty. An existing file is opened read-write while others may only read; an
        /// empty file or a bad header throws FormatException.
        /// </summary>
        private FileWaiter.WaitOpenFileResult read(
            out List<LineInfo> entries,
            out bool errorsInData)
        {
            entries = null;
            errorsInData = false;
            var fname = Path.Combine(Settings.TemporaryIDsDir, Settings.TemporaryIDsName);
            var args = new FileWaiter.WaitOpenArgs(Encoding.UTF8, null, null, -1, 200);
            if (!File.Exists(fname))
            {
                if (!Directory.Exists(Path.GetDirectoryName(fname)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fname));
                }
                var res1 = FileWaiter.waitOpenStream(
                    fname,
                    args,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None,
                    4096, FileOptions.None
                    );
				if (res1.WaitState != FileWaiter.WaitState.Success) 
				{
					var failWithDetail = res1.getFullFailMessage(fname, args);
					var error = failWithDetail.getHumanReadableString(Msg.Mode.English);
					throw new System.InvalidOperationException(error);
				}
                var sw = new StreamWriter(res1.Stream, Encoding.UTF8);
                writeHeader(sw);
                sw.Flush();
                entries = new List<LineInfo>();
						
                return res1;
            }
            var res = FileWaiter.waitOpenStream(
                fname,
                args,
                FileMode.Open,
                FileAccess.ReadWrite,
                FileShare.Read,
                4096, FileOptions.None
                );

			if (res.WaitState != FileWaiter.WaitState.Success) 
			{
				var failWithDetail = res.getFullFailMessage(fname, args);
				var error = failWithDetail.getHumanReadableString(Msg.Mode.English);
				throw new System.InvalidOperationException(error);
			}

			var lines = new List<string>();
            var sr = new StreamReader(res.Stream, Encoding.UTF8);

            res.Stream.Seek(0, SeekOrigin.Begin);

            var lineCount = -1;

            if (sr.EndOfStream)
            {
                throw new System.FormatException(string.Format("Unexpected empty file: {0}", fname));
            }
            

            var line = sr.ReadLine();
            lineCount++;
            if (line !=  "Selmerix Temporary IDs file 1.0" )
            {
                throw new System.FormatException(string.Format("Invalid file type for {0}", fname));
            }

            line = sr.ReadLine();
            lineCount++;
            string iderr;
            if ((iderr = setIDFromLine(fname, line)) != null)
            {
                throw new System.FormatException(iderr);
            }

            entries = new List<LineInfo>();
            var todo = new Dictionary<string, object>();
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
                lineCount++;
                var trimLine = line.Trim();
                if (trimLine == "")
                {
                    continue;
                }
                var entry = LineInfo.fromString(line, lineCount, fname);

                if (entry.Errors != null)
                {
                    lines.AddRange(entry.Errors);
                    continue;
                }
                // A repeated ID name is reported and skipped; the first line with that name is the
                // one kept.
                if (todo.ContainsKey(entry.IDName))
                {
                    lines.Add(string.Format("@Duplicate key {0} at line {1} in file '{2}'", entry.IDName, lineCount, fname));
                    lines.Add(string.Format("@Line: '{0}'.", line));
                }
                else
                {
                    todo.Add(entry.IDName, null);
                    entries.Add(entry);
                }
            }

            // Bad lines are logged and the file is copied to the first free backup name before any
            // rewrite; a failed backup is logged, not thrown.
            if (lines.Count > 0)
            {
                errorsInData = true;
                global::Logging.Log.writeIntErr(log, Msg.L("@Errors occured processing file {0}:", Arg.UserString(fname)));
                for (int i = 0; i < lines.Count; i++)
                {
                    global::Logging.Log.writeIntErr(log, Msg.L(lines[i]));
                }

                try
                {
                    //make backup!
                    string fn = null;
                    for (int i = 0; i < 100; i++)
                    {
                        var fno = Path.ChangeExtension(fname,null) + i.ToString().PadLeft(3,'0') + ".bak";
                        if (!File.Exists(fno))
                        {
                            fn = fno;
                            break;
                        }                            
                    }
                    if (fn != null)
                    {
                        File.Copy(fname, fn);
                    }
                }
                catch (System.Exception ex)
                {
                    global::Logging.Log.writeIntErr(log, Msg.L("@Unable to create error backup"));
                    global::Logging.Log.writeException(ex);
                }
            }
            return res;
        }
        /// <summary>
        /// Rewrites from the start with the header and every in-memory entry sorted by ID name;
        /// disposing the writer closes the stream and so releases the file read opened.
        /// </summary>
        private void write(FileWaiter.WaitOpenFileResult openResult)
        {
            using (var sr = new StreamWriter(openResult.Stream, Encoding.UTF8))
            {
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sr.Write(Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble())); //ensure we dont lose the BOM

                writeHeader(sr);

                var dict = new SortedDictionary<string,string>(); // name, content
                foreach (var kv in temporaryStrings)
                {
                    // Keys carry their temporary marking in memory; ResStr.unmarkIfTemporary is
                    // applied before encoding, the counterpart of markTemporary in merge.
                    var unmarked = ResStr.unmarkIfTemporary(kv.Key);
                    dict.Add(kv.Value.IDName, LineInfo.encode(unmarked));
                }
                
                foreach (var kv in dict)
                {
                    sr.WriteLine(string.Format("{0}={1}",kv.Key, kv.Value));            
                }
            }
        }

        /// <summary>
        /// Runs the read-merge-write cycle without adding text, bringing memory in step with the
        /// file and creating the file if it is missing.
        /// </summary>
        public void load()
        {
            bool errorsInData;
            List<LineInfo> lines;
            FileWaiter.WaitOpenFileResult result = read(out lines, out errorsInData);
            if (result.WaitState != FileWaiter.WaitState.Success)
            {
                throw new System.InvalidOperationException(string.Format("Unexpected wait state: {0}", 
                    System.Enum.GetName(typeof(FileWaiter.WaitState), result.WaitState)));
            }
            merge(lines);
            if (errorsInData)
            {
                if (result.Stream != null)
                {
                    result.Stream.SetLength(2); //get rid of errors
                }
            }
            write(result);
        }
    }

    public class ListDisplayStyle
    {
        public Quotes Quotes;
        public string NumberFormat;
        public ListItemSeparator Separator;
        public int nSpacesAfterSeparator;
    }

    public class NameValuePair
    {
        /// <summary>
        /// Takes the minimum before the maximum, the reverse of the field order below.
        /// </summary>
        public NameValuePair( ArgBase name, ArgBase value, ArgBase minValueNotReached, ArgBase maxValueExceeded )
        {
            _Name = name;
            _Value = value;
            _MinValueNotReached = minValueNotReached;
            _MaxValueExceeded = maxValueExceeded;
        }
        public ArgBase _Name;
        public ArgBase _Value;
        public ArgBase _MaxValueExceeded;
        public ArgBase _MinValueNotReached;
    }
}
