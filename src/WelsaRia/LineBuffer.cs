using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Logging;
using Selmerix.Localization;

namespace WelsaRia
{
	/// <summary>
	/// A thread-safe line buffer. Stores text lines and writes them to file sychronously.
	/// </summary>
	public class LineBuffer : IDisposable
	{
        /// <summary>
        /// This is set when either the commit has finished or the log file is accessible again.
        /// This functionality is used to abort the LogEntryList.waitWhile function.
        /// </summary>
        private EventWaitHandle interruptHandle;
        public EventWaitHandle InterruptHandle { get { return interruptHandle; } }

        private FileWaiter.WaitOpenArgs waitOpenArgs;
        private FileWaiter.WaitModifyArgs waitModifyArgs;

        /// <summary>
        /// Can be null if constructor for file name was not used.
        /// </summary>
        private SplitFileWriter writer;

        private SplitFileModifier modifier;

        private ClientHeaderProvider headerProvider;
		
		/// <summary>
		/// Guards sbs, pWrite, pRead and pLastCommit.
		/// </summary>
		private object lockobj = new object();
        /// <summary>
        /// Do not use [] or call methods/properties of StringBuilder instances,
        /// because these will not be synchronized/locked.
        /// </summary>
        private List<StringBuilder> sbs = new List<StringBuilder>(32);

        /// <summary>
        /// Range is [from, to)
        /// 
        /// Exception on purpose: 
        /// Only increment this variable above within locks!
        /// </summary>
		private int pWrite = 0;

        /// <summary>
        /// Range is [from, to)
        /// </summary>
		private int pRead = 0;

        /// <summary>
        /// Range is [from, to)
        /// </summary>
        private int pLastCommit = 0;

        private readonly StringBuilder sb2 = new StringBuilder();

        /// <summary>
        /// This string builder is used to add text to the buffer.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Without a file name there is no writer or modifier, so commit only empties the buffer,
        /// and check, checkIsEmptyFile and delete need the other constructor.
        /// </summary>
        public LineBuffer() : this(null, false, null)
		{
        }

        public LineBuffer(string fileName_base, bool purgeOldFiles, ClientHeaderProvider headerProvider)
        {
            // Manual reset: once set, the handle stays signalled for every wait that shares it
            // until it is reset.
            this.interruptHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
            this.waitOpenArgs = new FileWaiter.WaitOpenArgs(Encoding.UTF8, InterruptHandle, null, 1000, 200);
            this.waitModifyArgs = new FileWaiter.WaitModifyArgs(InterruptHandle, null, 100, 200);

            this.headerProvider = headerProvider;

			if (fileName_base != null)
			{
				// writeNextLine is handed to the writer as its source of queued lines.
				writer = new SplitFileWriter(fileName_base, this.writeNextLine, maxLines: 100000, purgeOldFiles: purgeOldFiles, headerProvider: headerProvider);
                modifier = new SplitFileModifier(fileName_base, purgeOldFiles: purgeOldFiles, headerProvider: headerProvider);
			}
			else
			{
				writer = null;
                modifier = null;
			}
		}

        /// <summary>
        /// Add a line of text to the queue. 
        /// This method will block when another thread holds the lock to the queue.
        /// </summary>
        private void add(StringBuilder sb)
		{
			lock (lockobj)
			{
				// Slots are only appended, never removed. Clearing resets the indices and the old
				// builders are reused, so the list keeps its largest size.
				if (pWrite >= sbs.Count)
					sbs.Add(new StringBuilder(128));

				StringBuilder s = sbs[pWrite++];

				s.Length = 0;
                // Copies the text, so the caller may reset its own builder right after.
                s.Append(sb.ToString());
			}
		}

        /// <summary>
        /// IsNewFile is read before the file is closed. False is returned whenever opening did not
        /// succeed, whatever the file state.
        /// </summary>
        public bool checkIsEmptyFile()
        {
            Logging.Log.LogEntryList msgs = null;
            FileWaiter.WaitState rc =
                writer.waitOpen(waitOpenArgs, out msgs);
            bool isNewFile = writer.IsNewFile;
            writer.close();
            if (rc != FileWaiter.WaitState.Success)
                return false;
            return isNewFile;
        }

        /// <summary>
        /// Check if the current (or first) log file 
        /// exists and can be opened.
        /// </summary>
        public bool check(out Logging.Log.LogEntryList msgs)
        {
            FileWaiter.WaitState rc =
                writer.waitOpen(waitOpenArgs, out msgs);
            if (rc == FileWaiter.WaitState.Success)
            {
                writer.close();
                return true;
            }

            // Keep the opener's messages; they are nested at level 1 under the general error,
            // after the list of file names.
            Log.LogEntryList m = msgs;
            msgs = new Log.LogEntryList(Log.LogType.Error);

            msgs.add(0, Msg.S(Str.Cannot_access_log_files_.Dflt));

            string[] allNames = writer.getNames();
            for (int i = 0; i < allNames.Length; i++)
                msgs.add(1, Msg.L("@{0}", Arg.Env(allNames[i])));

            msgs.add(1, m);

            return false;
        }

        /// <summary>
        /// Remove all lines from the internal buffer.
        /// </summary>
        public void clear()
        {
            lock (lockobj)
            {
                clear_();
            }
        }

        private void clear_()
        {
            // Indices go back to pLastCommit rather than 0. The unfinished line in sb is dropped
            // too.
            pWrite = pRead = pLastCommit;
            sb.Length = 0;
        }

        private bool writeNextLine(StringBuilder sb)
        {
            if (this.pRead >= this.pWrite)
                return false;

            sb.Append(sbs[pRead++].ToString());
            return this.pRead < pWrite;
        }

        /// <summary>
        /// Write the lines to file. Clear the buffer.
        /// </summary>
        public void commit()
        {
            // Queue any unfinished line first so it is written with the others.
            flush();

            if (writer == null)
            {
                clear();
                return;
            }

            lock (lockobj)
            {
                Log.LogEntryList msgs;
                FileWaiter.WaitState rc = writer.waitOpen(waitOpenArgs, out msgs);

                // Otherwise deadlock occurrs:
                // LogEntryList.waitWhile is waiting for event which never occurs.
                if (rc == FileWaiter.WaitState.Aborted)
                {
                    writer.close();
                    return;
                }

                if (rc == FileWaiter.WaitState.Error)
                {
                    writer.close();
                    // The indices are left untouched, so the lines stay queued after the
                    // exception.
                    string s = msgs.getHumanReadableString(Msg.Mode.English);
                    System.Windows.Forms.MessageBox.Show(s);
                    throw new Exception(s);
                }

                if (rc == FileWaiter.WaitState.Timeout)
                {
                    // Just discard the current buffer.
                    // Presumably another program, which has write access to the log file, is stuck.
                    writer.close();
                    pLastCommit = pRead = pWrite;
                    return;
                }

                // Writing always starts at slot 0.
                pLastCommit = 0;
                pRead = 0;

                StringBuilder sb = new StringBuilder();
                // writeNextLine returns whether another line follows the one it appended, so the
                // loop still writes the last line. With nothing queued it writes none.
                bool again = pRead < pWrite;
                while (again)
                {
                    sb.Length = 0;
                    again = writeNextLine(sb);
                    writer.writeLine(sb);
                }

                writer.close();

                // All lines are written, so the slots are released for reuse.
                clear_();
            }
        }

        public FileWaiter.WaitState delete(out Log.LogEntryList msgs)
        {
            // Queued lines are written to the file before it is deleted.
            if (HasContent)
                commit();

            lock (lockobj)
            {
                return modifier.delete(waitModifyArgs, out msgs);
            }
        }

        public bool HasContent
        {
            // Counts queued lines and the unfinished line.
            get { return pWrite > 0 || this.sb.Length > 0; }
        }

        public string getAll()
        {
            flush();

            lock (lockobj)
            {
            this.sb2.Length = 0;

            // Lines are joined by Environment.NewLine with none after the last: "a" and "b" give
            // "a", a newline, then "b". No lines give an empty string.
            int lastInd = pWrite - 1;
            for (int i = 0; i < this.pWrite; i++)
            {
                if (i != lastInd)
                {
                    this.sb2.AppendLine(this.sbs[i].ToString());
                }
                else
                {
                    this.sb2.Append(this.sbs[i].ToString());
                }
            }
            return this.sb2.ToString();
            }
        }

        private void flush()
        {
            if (sb.Length > 0)
            {
                add(sb);
                sb.Length = 0;
            }
        }

        public void Append(string s)
        {
            this.sb.Append(s);
        }

        public void Append(char c)
        {
            this.sb.Append(c);
        }

        public void AppendLine(string s)
        {
            lock (lockobj)
            {
                this.sb.Append(s);
                this.add(this.sb);
                sb.Length = 0;
            }
        }

        /// <summary>
        /// An empty unfinished line adds nothing, unlike AppendLine(string), which queues a line
        /// even for an empty string.
        /// </summary>
        public void AppendLine()
        {
            flush();
        }

        public int Length { get { return this.sb.Length; } }

        /// <summary>
        /// Acts only on the unfinished line; queued lines are not touched.
        /// </summary>
        public StringBuilder Replace(char oldChar, char newChar, int startIndex, int count)
        {
            return this.sb.Replace(oldChar, newChar, startIndex, count);
        }

        public StringBuilder AppendFormat(string fmt, params object[] args)
        {
            return this.sb.AppendFormat(fmt, args);
        }

        public StringBuilder Append(char c, int repeatCount)
        {
            return sb.Append(c, repeatCount);
        }

        public int Capacity { 
            get { return sb.Capacity; } 
            set { sb.Capacity = value; } 
        }

        /// <summary>
        /// Direct access to the unfinished-line builder, outside lockobj.
        /// </summary>
        public StringBuilder SB { 
            get { return sb; } 
        }

        #region IDispose Implementation

        private bool disposed = false;

		/// <summary>
		/// Only the interrupt handle is released, and only on Dispose, not from the finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
                if (disposing && interruptHandle != null)
                {
                    interruptHandle.Close();
                }

				this.disposed = true;				
			}
		}

		public void Dispose() 
        {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		~LineBuffer()      
		{
			Dispose(false);
		}

		#endregion
	}
}
