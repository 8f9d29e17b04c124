using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Logging
{
	public class LogReaderLauncher
	{
		public Process LogReaderExe { get; private set; }

		public enum Mode
		{
			User,
            Support,
            // the names the lane's and the overview's log reader menus give them: a support technician's and everybody's
            PRODUCTION = Support,
            PUBLIC = User
        }

		public delegate void LogReaderReturns();

		/// <summary>
		/// Starts LogReader.exe and returns its process; readerReturns is called when that process
		/// exits, unless the shutdown event is set.
		/// </summary>
		public static Process Launch(object notifyTarget, LogReaderReturns readerReturns, Mode mode, string languageCode, string userName, int laneIndex, bool topMost)
		{
			if (notifyTarget == null) { throw new ArgumentNullException(); }
			if (readerReturns == null) { throw new ArgumentNullException(); }
			return new LogReaderLauncher(notifyTarget, readerReturns, mode, userName, laneIndex, languageCode).showLogReader(topMost);
		}

		private LogReaderLauncher(object notifyTarget, LogReaderReturns readerReturns, Mode mode, string userName, int laneIndex, string languageCode)
		{
			this.notifyTarget = notifyTarget;
			this.readerReturns = readerReturns;
			this.mode = mode;
			this.userName = userName;
			this.laneIndex = laneIndex;
			this.languageCode = languageCode;
		}

		private void notify()
		{
			try
			{
				bool anyResetEventsAreSet;
				// A named event that is already signalled means shutdown is in progress;
				// WaitOne(0) only tests it without blocking, and the callback is then skipped.
				using (var eventExists = new EventWaitHandle(false, EventResetMode.ManualReset, "Selmerix_IntellispecShutDown")) { anyResetEventsAreSet = eventExists.WaitOne(0); }

				if (!anyResetEventsAreSet && notifyTarget != null)
				{
					var ctrl = notifyTarget as Control;
					if (ctrl != null && !ctrl.IsDisposed)
					{
						// We may have been passed a control that we know to be the form on which *we* were called. We generally
						// assume that whoever called us have invoked us on his own control (their own thread) and is waiting for
						// our return value. In this case, we should be able to safely assume that it's okay to call them back via
						// something like a call to notifyTarget.Invoke.
						ctrl.Invoke(readerReturns);
					}
					else
					{
						// There are several non-general cases, such as debugging mode, that may not give us the notifyTarget control
						// that we're expecting. In general, it is okay to just attempt to call back if we receive just about anything else
						// other than a control.
						readerReturns();
					}
				}
			}
			catch (Exception)
			{
				// It's a shame that we can't give the user some more information. However, all we know about the
				// notifyTarget is that it is not a control that we can invoke on. Consequently, we can't really
				// write anything meaningful here, nor can we give this error back to the caller...since the caller's
				// call interface contract didn't specify any way to receive notification that notifyTarget wasn't usable...
			}
		}

		private Process showLogReader(bool topMost)
		{
			// LogReader.exe is expected next to the entry assembly, not next to this library.
			string sAssemblyPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			sAssemblyPath = Path.Combine(sAssemblyPath, "LogReader.exe");

			LogReaderExe = new Process();
			var startInfo = new ProcessStartInfo();
			startInfo.FileName = sAssemblyPath;

			// The log path is quoted, so its backslashes survive Mono's split of the arguments. A
			// missing language falls back to en-US; a user name is quoted so spaces survive, and
			// an empty name yields "/user:" with no value.
			startInfo.Arguments = string.Format("/in:\"{0}\" /language:{1} /user:{2} /lane-index:{3}  {4} {5} {6}", ISpecLog.LogPath,
												languageCode ?? "en-US",
												userName != null ? '"' + userName + '"' : "",
												laneIndex,
												(mode == Mode.Support) ? "--support" : "",
								                Environment.SeriesV.LogReader.WaitAllowDebuggerAttach.On ? "--wait-allow-debugger-attach" : "",
												topMost ? "--topmost" : "");

			LogReaderExe.StartInfo = startInfo;
			// Without EnableRaisingEvents the Exited handler would never run and readerReturns
			// would never be called.
			LogReaderExe.EnableRaisingEvents = true;
			LogReaderExe.Exited += LogReaderExe_Exited;
			LogReaderExe.Start();

			return LogReaderExe;
		}

		private void LogReaderExe_Exited(object sender, EventArgs e)
		{
			// Clearing the property lets callers see that the reader is no longer running.
			LogReaderExe = null;
			notify();
		}

		private readonly LogReaderReturns readerReturns;
		private readonly object notifyTarget;
		private readonly Mode mode;
		private readonly string userName;
		private readonly int laneIndex;
		private readonly string languageCode;
	}
}
