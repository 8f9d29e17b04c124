using System;
using System.Collections.Generic;
using System.Threading;
using Selmerix;
using System.IO;
using Selmerix.Localization;

namespace WelsaRia {
  /// <summary>
  /// Keeps a line total for each file name. All access goes through the dictionary's own lock,
  /// which Lock returns.
  /// </summary>
  public class LineCountAccountant {
  	System.Collections.Generic.Dictionary<string, SubsetLines> fileLengths = new Dictionary<string, SubsetLines>();


    public object Lock { get { return this.fileLengths; } }

    private static readonly LineCountAccountant defaultInstance = new LineCountAccountant();
    public static LineCountAccountant DefaultInstance { get { return defaultInstance; } }

		public LineCountAccountant() { }

    /// <summary>
    /// Called by the write thread to count logs before and while creating the file to display.
    /// Is thread safe.
    /// </summary>
    /// <param name="rdr">The reader for the file</param>
    /// <param name="fname">the name of the file</param>
    public int CountLines(StreamReader rdr, string fname, SubsetLines subsetLines) {
      // The subsetLines passed in is stored for the file only when the file has no entry yet.
      // Otherwise the stored entry is updated.
      subsetLines.sCurrentFileName = fname;
      subsetLines.nLineInFile = 0;
      int lines = LineCounter.CountLines(rdr, subsetLines);
      // This locks the dictionary, which is also Lock. Methods that use Lock, such as add and clear,
      // therefore exclude these methods.
      lock (this.fileLengths) {
        if (!this.fileLengths.ContainsKey(fname)) {
          this.fileLengths.Add(fname, subsetLines);
        }
        this.fileLengths[fname].SetFileTotal(fname, lines);
      }
      return lines;
    }

    public int CountIfNeeded(StreamReader rdr, string fname, SubsetLines subsetLines) {
      int lines;
      // Holding the lock from the check until the count stops two threads from both counting the
      // same file.
      lock (fileLengths) {
        if (this.isCounted(fname)) {
          lines = this.getLineCount(fname);
        } else {
          lines = this.CountLines(rdr, fname, subsetLines);
        }
      }
      return lines;
    }

    public FileWaiter.WaitState CountIfNeeded(string fname, FileWaiter.WaitOpenArgs args, out int lines, ref SubsetLines subsetLines) {
      lines = -1;
      subsetLines.sCurrentFileName = fname;
      lock (fileLengths) {
        if (this.isCounted(fname)) {
          lines = getLineCount(fname);
          subsetLines = this.fileLengths[fname];
          return FileWaiter.WaitState.Success;
        } else if (!System.IO.File.Exists(fname)) {
          // There's no file on the disk, so we can say it has 0 lines, without opening it.
          if (!fileLengths.ContainsKey(fname)) {
            fileLengths.Add(fname, subsetLines);
          }
          // A file that does not exist is recorded as 0 lines without being opened.
          fileLengths[fname].SetFileTotal(fname, 0);
          lines = 0;

          return FileWaiter.WaitState.Success;
        } else {

          FileWaiter.WaitOpenFileResult waitResult = FileWaiter.waitOpenStream(  fname, args, FileMode.Open, FileAccess.Read, FileShare.Read, 1024, FileOptions.SequentialScan);
          // A failed wait is returned as it is, and lines stays -1.
          if (FileWaiter.WaitState.Success != waitResult.WaitState) {
                return waitResult.WaitState;
          }

          using (StreamReader rdr = new StreamReader(waitResult.Stream)) {
            subsetLines.nLineInFile = 0;
            lines = this.CountLines(rdr, fname, subsetLines);
            return FileWaiter.WaitState.Success;
          }
        }
      }
    }

    /// <summary>
    /// Check whether a file has been counted.
    /// Is thread safe.
    /// </summary>
    public bool isCounted(string fname) {
      bool result;
      lock (this.fileLengths) {
        // An entry can exist without a total, so both checks are needed.
        result = this.fileLengths.ContainsKey(fname) && this.fileLengths[fname].HasFileTotal(fname);
      }
      return result;
    }

    /// <summary>
    /// Use this *only* if you know that the file has been counted already.
    /// Thread safe.
    /// </summary>
    public int getLineCount(string fname) {
      int result;
      lock (this.Lock) {
        if (!this.fileLengths.ContainsKey(fname)) {
          // The file must already have an entry, through counting or clear, before this is called.
          throw new InvalidOperationException("File has not been counted yet (use update or recount)");
        }
        result = this.fileLengths[fname].GetFileTotal(fname);
      }
      return result;
    }

    public SubsetLines GetSubsetLines(string fname) {
      SubsetLines result;
      lock (this.Lock) {
        if (!this.fileLengths.ContainsKey(fname)) {
          throw new InvalidOperationException("File has not been counted yet (use update or recount)");
        }
        result = this.fileLengths[fname];
      }
      return result;
    }

    public int increment(string fname) {
      return add(fname, 1);
    }

    public void clear(string fname) {
      lock (this.Lock) {
        if (!this.fileLengths.ContainsKey(fname)) {
          // 1000 is the capacity passed to a new SubsetLines.
          this.fileLengths.Add(fname, new SubsetLines(1000));
        }
        this.fileLengths[fname].SetFileTotal(fname, 0);
      }
    }

    public int add(string fname, int n) {
      int result;
      lock (this.Lock) {
        if (!this.fileLengths.ContainsKey(fname)) {
          throw new InvalidOperationException("File has not been counted yet (use update or recount)");
        }
        // Reads and writes the total under the same lock, so concurrent increments are not lost.
        result = this.fileLengths[fname].GetFileTotal(fname);
        result += n;
        this.fileLengths[fname].SetFileTotal(fname, result);
      }
      return result;
    }
  }
}
