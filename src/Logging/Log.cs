/*
 * Writes timestamped, single-line log records for one subsystem into a lane-specific log file,
 * both in a token form and, when someone listens, as an English echo. Each public static writer
 * picks the given Log or the process-wide default and locks that instance's writeLock. It then
 * advances the two-digit message number with initNextMsg and builds a header plus body in the
 * LineBuffer sb. It finishes with commit, which feeds the echo subscribers and then the buffer's
 * own commit. State changes from IStateParam values and active markups live in static collections
 * shared by every instance, and are replayed both as synchronization blocks and as file header
 * lines through HeaderProvider. Nested types carry single entries, lists of entries and exception
 * lines, and can parse exception lines back from their XML form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;

using WelsaRia;
using WelsaRia.SingleLineXml;

using TR = Selmerix.Localization.ResStr;

namespace Logging
{
	// A general interface for saving state changes. The assumption is that
	// The save file holds the current value of each parameter and updates them
	// as instructed. This supports, for example, knowing the current setting
	// of exposure for all cameras, even if they have not changed since last
	// reported.
   public class Log : IDisposable
   {
	   // A managed interface for all parameters which changes are logged
	   // using class log.
	   public interface IStateParam
	   {
		   // Writes element and attribute definitions that represent the current value of
		   // this parameters
		   // <name attr_name_1=attr_value_1 attr_name_2=attr_value_2 ...>
		   //  name_of_subobject
		   // </name>
		   // Note that the name of the parameter must be also specified outside of the
		   // XML structure this is written to (so that log types other than XML will
		   // still know it).
		   // Also note that this is one root element - whiple any number of attributes
		   // and inner elements are possible. The name of the root element should define the
		   // type of the value being specified (for example <zoom amount="2.31"/> or
		   // <image><source type="camera" id="1" view="scene"/></image>).
		   void writeChangeXml(StringBuilder sb);

		   // The name of the parameter used for reporting it to the user
		   // (no need to add a colon ':' at the end).
		   String Name { get; }

		   // A list of sub-names - hierarchycal part of the name tying areas that belong
		   // together (for example <lighting><camera><1> etc.)
		   IList<String> SubName { get; }

		   // Return a message appropriate for the Log.writeInfo() method, as a summary
		   // of the change in this instance (does not need to include the Name and
		   // SubName).
		   Selmerix.Localization.MsgS getUserMessage();

		   // Returns an appropriate message (which does not need to contain the parameter
		   // name and subname which the caller is assumed to know.
		   Selmerix.Localization.MsgS getUndefinedMessage();
	   }

      /// <summary>
      /// Kinds of log record; each value's number indexes LogTypeToken and the captions table, so a
      /// new value needs a token at that index and a case in makeCaptions, or the static
      /// constructor throws. The three names at the end are aliases that share the number, token
      /// and caption of the value they equal.
      /// </summary>
      public enum LogType
      {
         /// <summary>
         /// parseLogType returns this for the token '?' and for any character that matches no
         /// token.
         /// </summary>
         _Undefined =      0,
         Info =            1,
         Warning =         2,
         Error =           3,
         Change =          4,
         InternalError =   5,
         InternalWarning = 6,
         Diagnostics =     7,
         /// <summary>
         /// Exception records are written by writeException_ as one line per header entry, message
         /// line, type and stack-trace line.
         /// </summary>
         Exception =       8,
         ChangeState =     9,
         SyncPoint =       10,
         Markup =          11,
         MarkSystemStart = 12,
         MarkLaneStart =   13,
         // Messages of an analysis (of a loaded part program) are diagnostics.
         Analysis =        Diagnostics,
         // What the user interface reports about itself (Lane_GUI: the build, the environment read) is information.
         UI =              Info,
         // The results of the start-up self tests (Lane_GUI's Tests) are written as errors.
         START_ERROR =     Error
      }

      /// <summary>
      /// Holds a log path that must be non-null and non-empty; only the protected parameterless
      /// constructor, used for NoFile, yields an empty base.
      /// </summary>
      public class LogFileBaseName
      {
         private readonly String fnameBase;

         /// <summary>
         /// Copies by re-running the validating constructor on the source's Base, so copying the
         /// empty NoFile instance throws ArgumentException.
         /// </summary>
         protected LogFileBaseName(LogFileBaseName src) : this(src.Base) { }

         protected LogFileBaseName(String fnameBase)
         {
            if (fnameBase == null) throw new ArgumentNullException();
            if ("" == fnameBase) throw new ArgumentException("Empty string");

            String dir = Path.GetDirectoryName(fnameBase);
            String name = Path.GetFileNameWithoutExtension(fnameBase);
            String ext = Path.GetExtension(fnameBase);

            this.fnameBase = fnameBase;
         }

         protected LogFileBaseName()
         {
            fnameBase = "";
         }

         public String Base { get { return fnameBase; } }

         /// <summary>
         /// Shared empty-base instance; since the parameterless constructor is protected, this is
         /// how code outside derived types gets a name that stands for no file.
         /// </summary>
         private static readonly LogFileBaseName noFile = new LogFileBaseName();
         public static LogFileBaseName NoFile { get { return noFile; } }

      }

      /// <summary>
      /// Adds a lane number to a base path; the lane path keeps the folder and extension and
      /// inserts '.lane' plus the number just before the extension.
      /// </summary>
      public class LogFileName : LogFileBaseName
      {
         private readonly String fnameLaneBase;
         private readonly int lane;

         public String LaneBase { get { return fnameLaneBase; } }

         public LogFileName(LogFileBaseName baseName, int lane) : this(baseName.Base, lane) { }

         public LogFileName(String fnameBase, int lane) : base(fnameBase)
         {
            this.lane = lane;
            String dir = Path.GetDirectoryName(Base);
            String name = Path.GetFileNameWithoutExtension(Base);
            String ext = Path.GetExtension(Base);

            // Example: base C:\logs\run.log with lane 2 gives C:\logs\run.lane2.log; a bare name
            // run with lane 0 has an empty folder and no extension, giving run.lane0.
            this.fnameLaneBase = Path.Combine(dir, String.Format("{0}{1}{2}{3}", name, ".lane", lane, ext));

         }

         /// <summary>
         /// Used only for NoFile: base and lane path both empty, lane 0.
         /// </summary>
         protected LogFileName() : base()
         {
            this.fnameLaneBase = "";
            this.lane = 0;
         }


         private static readonly LogFileName noFile = new LogFileName();
         public static LogFileName NoFile { get { return noFile; } }
      }

      private const int INDENT_SIZE = 4;

      /// <summary>
      /// Supplies the lines that open a log file (temporary-id line, sync line, state lines) to the
      /// file buffer; it stays null for the default logger built by the private constructor.
      /// </summary>
      private readonly HeaderProvider headerProvider;

      public delegate void Echo(String s);
      /// <summary>
      /// Both events add and remove handlers under MethodImplOptions.Synchronized, which locks on
      /// this instance; commit reads the delegate fields directly.
      /// </summary>
      public event Echo EnglishEcho
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { englishEcho += value; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { englishEcho -= value; }
      }
      public event Echo TokenEcho
      {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { tokenEcho += value; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { tokenEcho -= value; }
      }

      /// <summary>
      /// englishEcho gets the English mirror of each record, and writers build that mirror only
      /// when it has subscribers; tokenEcho gets the token form exactly as it goes to the file
      /// buffer.
      /// </summary>
      private Echo englishEcho;
      private Echo tokenEcho;

      /// <summary>
      /// sb holds the token form of the record being built and is bound to the lane file; sbEnglish
      /// holds the English mirror and has no file behind it.
      /// </summary>
      private readonly LineBuffer sb;
      private readonly LineBuffer sbEnglish;

      private String subsystem;
      private LogFileName logFileName;
      private bool noOutput;
      /// <summary>
      /// Companion log with subsystem "Log" on the same file, created by the public constructor for
      /// every other subsystem and disposed together with this instance.
      /// </summary>
      private Log thislog;
      /// <summary>
      /// exceptionID numbers the exceptions of this instance starting at 0; every line of one
      /// exception carries the same number in its E element.
      /// </summary>
      private int exceptionID;
      /// <summary>
      /// msgID is the two-digit number in each header; initNextMsg cycles it 1, 2, … 99, 0, 1.
      /// </summary>
      private int msgID;
      private bool disposed;

      private LinkedList<Echo> echoTargets = new LinkedList<Echo>();
      /// <summary>
      /// Per-instance lock taken by every public static writer, so the records of one Log are built
      /// and committed one at a time.
      /// </summary>
      private Object writeLock = new Object();

      /// <summary>
      /// Exposes the file buffer's interrupt handle to callers.
      /// </summary>
      public WaitHandle InterruptHandler { get { return sb.InterruptHandle; } }

      /// <summary>
      /// Attached to the default logger in the static constructor, so its English mirror lines end
      /// up in the dump file.
      /// </summary>
      private static void defaultEcho(String s) { dumpEnglish(s); }

      private static bool dumpEnglishFailedOnce = false;
		/// <summary>
		/// Appends one line of English text, UTF-8, to dumplog.log in the Logs folder under the
		/// base folder. It creates the folder if needed and resets the file's attributes to Normal
		/// so a read-only flag does not block the append. Any exception is caught and the line is
		/// dropped, so echoing never throws back into the writer.
		/// </summary>
		private static void dumpEnglish(string s)
		{
			if (dumpEnglishFailedOnce) return;
			String file = "(null)";
			try
			{
				string father = ISpecLog.BaseFolder + @"\Logs\";
				file = Path.Combine(father, "dumplog.log");

				if (!Directory.Exists(father)) Directory.CreateDirectory(father);
				if (File.Exists(file)) File.SetAttributes(file, FileAttributes.Normal);

				using (StreamWriter w = new StreamWriter(file, true, Encoding.UTF8))
				{
					w.WriteLine(s);
				}
			}
			catch (Exception e)
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat("Failed to write to dump file '{0}'.", file);
				sb.AppendLine();
				sb.AppendLine(ExceptionsTracker.getFullInfo(e));
			}
		}

		/// <summary>
		/// The fallback file is default-log.log in the folder of the assembly that holds Log, with
		/// lane 0, so its lane path is default-log.lane0.log.
		/// </summary>
		private static LogFileName getDefaultLogFile()
		{
         Type t = typeof(Log);
         return new LogFileName(Path.Combine(Path.GetDirectoryName(t.Assembly.Location), "default-log.log"), 0);
		}

      /// <summary>
      /// Process-wide target of every static writer called with a null log. It starts as a
      /// file-less instance whose English echo goes to dumpEnglish, and setDefaultLog replaces it.
      /// </summary>
      private static Log defaultLogger = new Log();
		/// <summary>
		/// A null argument is ignored and the current default stays in place.
		/// </summary>
		public static void setDefaultLog(Log defaultLog)
		{
         if(defaultLog != null) defaultLogger = defaultLog;

		}

		private static bool stateParamsInitialized = false;
		/// <summary>
		/// Sets the static flag that checkStateParameterInitialized requires before it lets a
		/// caller through.
		/// </summary>
		public static void notifyStateParmetersInitialized() {
			stateParamsInitialized = true;
		}
		private static void checkStateParameterInitialized()
		{
			if (!stateParamsInitialized)
				throw new InvalidOperationException("Before using the Log class the StateParameter class must be initialized (use Logging.StateParam.Tracker.SystemTracker.init(int)).");
		}

		/// <summary>
		/// Both are keyed by a file's base path and shared by all instances: initalizersWritten
		/// marks files whose initial states were recorded, and startupInfoWritten marks files that
		/// got their startup sync block. Only the keys matter; the values are null.
		/// </summary>
		private static Dictionary<String, Object> initalizersWritten = new Dictionary<string, Object>();
		private static Dictionary<String, Object> startupInfoWritten = new Dictionary<string, Object>();

      /// <summary>
      /// One token per LogType value, indexed by its number; it starts each header and appears
      /// again after the subsystem. parseLogType matches on the first character, so tokens are
      /// case-sensitive: 'E' is Error, 'e' InternalError.
      /// </summary>
      private static String[] LogTypeToken = new String[] { "?", "I", "W", "E", "C", "e", "w", "d", "x", "c", "y", "m", "s", "l" };
      private static String tokensArray;
      private static Selmerix.Localization.Msg[] logTypeCaptions;
      /// <summary>
      /// Latest &lt;chg&gt; element per parameter, keyed by its &lt;what&gt; fragment. It is
      /// static, so every Log instance shares one picture of the current state, and it is guarded
      /// by locking the dictionary itself.
      /// </summary>
      private static Dictionary<String, String> stateChanges = new Dictionary<String, String>();
      /// <summary>
      /// Markups begun but not yet ended, shared by all instances and locked on the set itself;
      /// writeSyncPoint repeats a begin_markup line for each of them.
      /// </summary>
      private static HashSet<LogMarkup> m_activeMarkups = new HashSet<LogMarkup>();

      /// <summary>
      /// Static field initializers, defaultLogger among them, run before this body, so the default
      /// logger exists when the echo is attached. makeCaptions throws if any LogType lacks a
      /// caption, and that leaves the whole type unusable.
      /// </summary>
      static Log()
      {
         tokensArray = makeTokensArray();
         logTypeCaptions = makeCaptions();
         defaultLogger.englishEcho += new Echo(defaultEcho);
      }

		/// <summary>
		/// Records each parameter's initial state without writing a line (initOnly), at most once
		/// per file base across all instances until startNewFile clears the mark. The first time a
		/// base is seen, a sync block is also committed, but only when the buffer reports a
		/// non-empty file. The method itself takes no lock; each parameter is recorded under this
		/// instance's writeLock.
		/// </summary>
		public void writeInitializers(Log.IStateParam[] initializers)
		{
			if (initalizersWritten.ContainsKey(logFileName.Base)) return;
			foreach (Log.IStateParam initializer in initializers) writeSystemChange_(this, initializer, false, true);
			initalizersWritten.Add(logFileName.Base, null);

			if (!startupInfoWritten.ContainsKey(logFileName.Base))
			{
				// if there were preceeding readings, don't start with a sync point
				if (!sb.checkIsEmptyFile()) writeSyncPoint();
				startupInfoWritten.Add(logFileName.Base, null);
			}
		}

		/// <summary>
		/// First hands any pending record straight to the buffer, then writes one block: the sync
		/// line, one ChangeState line per recorded parameter, and one begin_markup line per active
		/// markup. It calls sb.commit directly, so neither the echoes nor NoOutput apply here.
		/// </summary>
		private void writeSyncPoint()
		{
			sb.commit();
			sb.clear();
			String[] stcs = getStateChanges(true);
			for (int i = 0; i < stcs.Length; i++) sb.AppendLine(stcs[i]);
			lock (m_activeMarkups)
			foreach(LogMarkup markup in m_activeMarkups)
			{
				addHeader(LogType.Markup);
				sb.AppendFormat("<begin_markup>" + markup + "</begin_markup>");
			}
			sb.commit();
		}


		/// <summary>
		/// Forgets which files had initializers recorded, so the next writeInitializers for any
		/// base records them again; startupInfoWritten is not touched.
		/// </summary>
		private void startNewFile()
		{
			initalizersWritten.Clear();
		}
		/// <summary>
		/// Returns the number of state lines appended to the builder.
		/// </summary>
		private int writeFileHeader(StringBuilder sb)
		{
			return getStateChanges(sb);
		}

      /// <summary>
      /// The user-facing types are exactly Info, Warning, Error and Change; everything else counts
      /// as internal, including ChangeState, SyncPoint, the markup types and _Undefined.
      /// </summary>
      public static bool isForUser(LogType lt)
      {
         return lt == LogType.Info || lt == LogType.Warning || lt == LogType.Error || lt == LogType.Change;
      }
      public static bool isInternal(LogType lt)
      {
         return !isForUser(lt);
      }
      /// <summary>
      /// Exception counts as an internal error alongside InternalError; isError below adds the user
      /// Error but no warning type.
      /// </summary>
      public static bool isInternalError(LogType lt)
      {
         return lt == LogType.InternalError || lt == LogType.Exception;
      }
      public static bool isError(LogType lt)
      {
         return lt == LogType.InternalError || lt == LogType.Exception || lt == LogType.Error;
      }
      public static bool isWarning(LogType lt)
      {
         return lt == LogType.Warning || lt == LogType.InternalWarning;
      }

      public static String TokensArray { get { return tokensArray; } }

      /// <summary>
      /// Produces the token list for display, for example (?, I, W, E, C, e, w, d, x, c, y, m, s,
      /// l).
      /// </summary>
      private static String makeTokensArray()
      {
         StringBuilder sb = new StringBuilder();
         sb.Append('(');
         int last = LogTypeToken.Length - 1;
         for (int i = 0; i < LogTypeToken.Length; i++)
         {
            sb.Append(LogTypeToken[i]);
            if (i != last) sb.Append(", ");
         }
         sb.Append(')');
         return sb.ToString();
      }

      /// <summary>
      /// Builds the caption table indexed by LogType number. Alias names share a number with
      /// another name, so they land on the same case and the same slot. A value with no case throws
      /// inside the loop, and the second pass guards against a slot left null.
      /// </summary>
      private static Selmerix.Localization.Msg[] makeCaptions()
      {
         Selmerix.Localization.Msg[] captions = new Selmerix.Localization.Msg[Enum.GetValues(typeof(LogType)).Length];
         foreach (LogType lt in Enum.GetValues(typeof(LogType)))
         {
            Selmerix.Localization.Msg caption = null;
            switch (lt)
            {
               case LogType._Undefined:
                  caption = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Undefined.LogType);
                  break;
               case LogType.Change:
                  caption = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Change.Log);
                  break;
               case LogType.ChangeState:
                  caption = Selmerix.Localization.Msg.L("@State Change");
                  break;
               case LogType.Diagnostics:
                  caption = Selmerix.Localization.Msg.L("@Diagnostics");
                  break;
               case LogType.Error:
                  caption = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Error.Dflt);
                  break;
               case LogType.Exception:
                  caption = Selmerix.Localization.Msg.L("@Exception");
                  break;
               case LogType.Info:
                  caption = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Info.Dflt);
                  break;
               case LogType.InternalError:
                  caption = Selmerix.Localization.Msg.L("@Internal Error");
                  break;
               case LogType.InternalWarning:
                  caption = Selmerix.Localization.Msg.L("@Internal Warning");
                  break;
               case LogType.Warning:
                  caption = Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Warning.Dflt);
                  break;
               case LogType.SyncPoint:
                  caption = Selmerix.Localization.Msg.L("@Synchronization Point");
                  break;
               case LogType.Markup:
                  caption = Selmerix.Localization.Msg.L("@Markup");
                  break;
               case LogType.MarkSystemStart:
                  caption = Selmerix.Localization.Msg.L("@System Start");
                  break;
               case LogType.MarkLaneStart:
                  caption = Selmerix.Localization.Msg.L("@Lane Start");
                  break;
               default:
                  throw new Exception(String.Format("Unhandled type {0}", Enum.GetName(typeof(LogType), lt)));
            }
            captions[(int)lt] = caption;
         }
         foreach (LogType lt in Enum.GetValues(typeof(LogType)))
         {
            if (captions[(int)lt] == null) throw new Exception("Not all types assigned");
         }
         return captions;
      }

      /// <summary>
      /// Indexes by the numeric value; a number outside the table throws IndexOutOfRangeException.
      /// </summary>
      public static Selmerix.Localization.Msg getCaption(LogType type)
      {
         return logTypeCaptions[(int)type];
      }

      /// <summary>
      /// Scans the tokens in order and returns the first whose first character equals c; an unknown
      /// character falls through to _Undefined.
      /// </summary>
      public static LogType parseLogType(char c)
      {
         for (int i = 0; i < LogTypeToken.Length; i++)
         {
            if (LogTypeToken[i][0] == c) return (LogType)i;
         }
         return LogType._Undefined;
      }

      /// <summary>
      /// Used only for defaultLogger: subsystem "?", the NoFile name, no header provider, and a
      /// file buffer created without a path.
      /// </summary>
      private Log()
      {
         subsystem = "?";
         logFileName = LogFileName.NoFile;
         sb = new LineBuffer();
         sbEnglish = new LineBuffer();
      }

      /// <summary>
      /// Returns the TemporaryIDs line for the start of a file, or null when start is false;
      /// readAdditionalHeader checks such a line under the same condition.
      /// </summary>
      private static String writeAdditionalHeader(bool start)
      {
         if (!start) return null;
         return String.Format("TemporaryIDs={0}", TR.TheInstance.TemporaryIDs_FileID);
      }
      private static Selmerix.Localization.Msg readAdditionalHeader(String line, bool start)
      {
         if (!start) return null;
         return checkTemporaryIDsLine(line);
      }
      public static String writeTemporaryIDsLine(bool start)
      {
         return writeAdditionalHeader(start);
      }
      /// <summary>
      /// Accepts only a line that starts with "TemporaryIDs=" and whose remainder, trimmed and
      /// lower-cased, equals the current file id. It returns null on success and a message
      /// otherwise; for example "TemporaryIDs= AbC " is compared as "abc".
      /// </summary>
      public static Selmerix.Localization.Msg checkTemporaryIDsLine(String line)
      {
         String prefix = "TemporaryIDs=";
         if (!line.StartsWith(prefix)) return Selmerix.Localization.Msg.L("@The line '{0}' does not start with '{1}'", line, prefix);
         String id = line.Substring(prefix.Length).Trim().ToLowerInvariant();
         if (id != TR.TheInstance.TemporaryIDs_FileID) return Selmerix.Localization.Msg.L("@The id field '{0}' does not match the id of the temporary ids file.", id, TR.TheInstance.TemporaryIDs_FileID);
         return null;
      }

      /// <summary>
      /// Builds the header provider and the file buffer for the lane path first. For any subsystem
      /// other than "Log" it then builds a companion "Log" instance on the same file; that inner
      /// call passes subsystem "Log", so the nesting stops after one level.
      /// </summary>
      public Log(String subsystem, LogFileName logFileName, bool clearLogFile, Action<Log> initializersWriter)
      {
         if (logFileName == null) throw new ArgumentNullException("File name is null");
         if (initializersWriter == null) throw new ArgumentNullException("initializerWriter delegate must not be null.");

         headerProvider = new HeaderProvider(this);
         sb = new LineBuffer(logFileName.LaneBase, true, headerProvider);
         sbEnglish = new LineBuffer();

         bool createdSelfLog = false;
         if (subsystem != "Log")
         {
            thislog = new Log("Log", logFileName, clearLogFile, initializersWriter);
            createdSelfLog = true;
         }
         // The subsystem sits inside the [subsystem,token] part of every header, so a ']' in it
         // would end that field early.
         if (subsystem.IndexOf(']') >= 0) throw new ArgumentException("subsystem may not contain ']' character");

         this.logFileName = logFileName;
         LogEntryList checkMsgs;
         // When the buffer check fails, the user sees a message box. If the check produced
         // messages, they also go to the default log and the constructor throws ArgumentException;
         // otherwise construction continues with the given file name.
         if (!checkStream(out checkMsgs))
         {
            getDefaultLogFile();
            Selmerix.Localization.Msg.MsgList msgs = new Selmerix.Localization.Msg.MsgList();
            if (subsystem == "Log")
            {
               msgs.add(0, Selmerix.Localization.Msg.S(Selmerix.Localization.Str.System_cannot_access_default_log_file_logging_will_not_be_available_.Dflt));
               msgs.add(0, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Reason_.FileAccess));
               foreach (LogEntry entry in checkMsgs.Entries)
               {
                  if (entry.Msg != null) msgs.add(2, entry.Msg);
                  else if (entry.NLMsg != null) msgs.add(2, entry.NLMsg);
               }
            }
            else
            {
               msgs.add(0, Selmerix.Localization.Msg.S(Selmerix.Localization.Str.System_cannot_access_log_file_using_default_log_file_instead_.Dflt));
               msgs.add(1, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Failed_to_access_R0_.File, (Selmerix.Localization.Name)logFileName.LaneBase));
               msgs.add(1, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Reason_.FileAccess));
               foreach (LogEntry entry in checkMsgs.Entries)
               {
                  if (entry.Msg != null) msgs.add(2, entry.Msg);
                  else if (entry.NLMsg != null) msgs.add(2, entry.NLMsg);
               }
               msgs.add(1, Selmerix.Localization.Msg.F(Selmerix.Localization.Str.Using_instead_R0_.File, (Selmerix.Localization.Name)getDefaultLogFile().LaneBase));
            }
            Selmerix.Localization.Localized.MessageBox.Show(msgs);

            if (checkMsgs != null)
            {
               writeError(defaultLogger, checkMsgs.Entries);
               List<LogEntry> entries = new List<LogEntry>();
               entries.Add(new LogEntry(LogType.Error, 0, (Selmerix.Localization.LocalizableMsg)Selmerix.Localization.Msg.S(Selmerix.Localization.Str.Logging_for_the_subsystem_R0_will_be_written_to_the_default_log_file_.Dflt, (Selmerix.Localization.Name)subsystem)));
               entries.Add(new LogEntry(LogType.Error, 1, Selmerix.Localization.Msg.L("@" + defaultLogger.logFileName)));
               writeError(defaultLogger, entries);
               sb.clear();
               LogEntry.makeHumanReadable(sb, entries, Selmerix.Localization.Msg.Mode.English);
               this.logFileName = null;
               throw new ArgumentException();
            }
         }

         this.logFileName = logFileName;
         this.subsystem = subsystem;
         // Only an instance that did not create a companion clears the file. For a normal
         // subsystem that is its inner "Log" instance, so the file is cleared once, before the
         // outer instance finishes.
         if (!createdSelfLog && clearLogFile) clear();
      }

      /// <summary>
      /// Empty default for constructors that take no initializer writer.
      /// </summary>
      public static void WriteDefaultInitializers(Log log)
      {
      }

      /// <summary>
      /// The shorter constructors default to not clearing the file, and the one-argument form also
      /// uses the default log file.
      /// </summary>
      public Log(String subsystem, LogFileName logFileName) : this(subsystem, logFileName, new Action<Log>(WriteDefaultInitializers)) { }

      public Log(String subsystem, LogFileName logFileName, Action<Log> initializersWriter) : this(subsystem, logFileName, false, initializersWriter) { }

      public Log(String subsystem) : this(subsystem, getDefaultLogFile(), false, new Action<Log>(WriteDefaultInitializers)) { }

      private bool checkStream(out LogEntryList msgs)
      {
         return sb.check(out msgs);
      }

      /// <summary>
      /// Deletes the file contents through the buffer and turns every outcome except Success into
      /// an exception. Timeout and Aborted mean another process held the file, and Error carries
      /// the buffer's messages in English.
      /// </summary>
      private void clear()
      {
         LogEntryList msgs;
         FileWaiter.WaitState state = sb.delete(out msgs);
         switch (state)
         {
            case FileWaiter.WaitState.Success:
               return;
            case FileWaiter.WaitState.Timeout:
            case FileWaiter.WaitState.Aborted:
               throw new Exception(String.Format("Unable to clear log because it was locked by a different process"));
            case FileWaiter.WaitState.Error:
               String reason = msgs.getHumanReadableString(Selmerix.Localization.Msg.Mode.English);
               throw new Exception(String.Format("Unable to clear log. Reason: {0}", reason));
            default:
               throw new Exception(String.Format("Unexpected state '{0}' in enumeration {1}", Enum.GetName(typeof(FileWaiter.WaitState), state), typeof(FileWaiter.WaitState).FullName));
         }
      }

      /// <summary>
      /// When true, commit drops each finished record instead of echoing it or passing it to the
      /// file buffer.
      /// </summary>
      public bool NoOutput
      {
         set { noOutput = value; }
      }

      /// <summary>
      /// Writes the local time in brackets; the layout comes from StandardDateTimeFormat.
      /// </summary>
      private static void addTimeStamp(StringBuilder sb)
      {
         sb.Append('[');
         StandardDateTimeFormat.write(DateTime.Now, sb);
         sb.Append(']');
      }

      /// <summary>
      /// Header layout: token, [time], [two-digit msgID], [subsystem,token], [indent], then a space
      /// and the body. Example: Warning, msgID 7, subsystem Cam, indent 1 gives
      /// W[time][07][Cam,W][1] followed by the body.
      /// </summary>
      private void addHeader(StringBuilder sb, LogType lt, int indentLevel, String subsystem)
      {
         sb.Append(LogTypeToken[(int)lt]);
         addTimeStamp(sb);
         sb.Append(String.Format("[{0:D2}][", msgID));
         sb.Append(subsystem);
         sb.Append(",");
         sb.Append(LogTypeToken[(int)lt]);
         sb.Append("][");
         sb.Append(indentLevel.ToString());
         sb.Append("] ");
      }
      /// <summary>
      /// These overloads fill in this instance's subsystem, the sb buffer and indent 0 where not
      /// given.
      /// </summary>
      private void addHeader(LineBuffer sb, LogType lt, int indentLevel)
      {
         addHeader(sb.SB, lt, indentLevel, subsystem);
      }
      private void addHeader(LineBuffer sb, LogType lt)
      {
         addHeader(sb, lt, 0);
      }
      private void addHeader(LogType lt, int indentLevel)
      {
         addHeader(sb, lt, indentLevel);
      }
      private void addHeader(LogType lt)
      {
         addHeader(sb, lt, 0);
      }
      /// <summary>
      /// The line index does not change the header, so every line of a multi-line record carries
      /// the same msgID.
      /// </summary>
      private void addMultilineHeader(LogType lt, int line, int indentLevel)
      {
         addHeader(lt, indentLevel);
      }

      /// <summary>
      /// Ends a record. With NoOutput set, the token line is dropped and nothing is echoed.
      /// Otherwise the English mirror goes to englishEcho only if it has content, then the token
      /// line goes to tokenEcho and to the file buffer's commit. sbEnglish is cleared here, while
      /// sb is cleared by the next writer.
      /// </summary>
      private void commit()
      {
         if (noOutput)
         {
            sb.clear();
            return;
         }
         if (englishEcho != null && sbEnglish.HasContent) englishEcho(sbEnglish.getAll());
         if (tokenEcho != null) tokenEcho(sb.getAll());
         sb.commit();
         sbEnglish.clear();
      }

      /// <summary>
      /// For a localizable message the body is the message's token string; the English mirror wraps
      /// the rendered English text in &lt;Msg&gt;.
      /// </summary>
      private void writeMsg(LogType lt, Selmerix.Localization.LocalizableMsg msg)
      {
         sb.clear();
         addHeader(lt);
         msg.makeTokenString(sb.SB, Selmerix.Localization.Msg.SBMode.append);
         if (englishEcho != null)
         {
            sbEnglish.clear();
            addHeader(sbEnglish, lt);
            sbEnglish.Append("<Msg>" + msg.makeHumanReadableString(Selmerix.Localization.Msg.Mode.English) + "</Msg>");
         }
         commit();
      }
      /// <summary>
      /// For a non-localizable message the English text is XML-escaped inside &lt;Msg&gt;, and the
      /// English mirror is a copy of that same line. noCommit leaves the record in sb for the
      /// caller to finish.
      /// </summary>
      private void writeMsg(LogType lt, Selmerix.Localization.NonLocalizableMsg msg, bool noCommit)
      {
         sb.clear();
         addHeader(lt);
         sb.Append("<Msg>");
         Xml.stringToXmlContent(msg.makeHumanReadableString(Selmerix.Localization.Msg.Mode.English), sb.SB);
         sb.Append("</Msg>");
         if (englishEcho != null)
         {
            sbEnglish.clear();
            sbEnglish.Append(sb.SB.ToString());
         }
         if (!noCommit) commit();
      }
      private void writeMsg(LogType lt, Selmerix.Localization.NonLocalizableMsg msg)
      {
         writeMsg(lt, msg, false);
      }

      /// <summary>
      /// Inserts or overwrites, so each parameter keeps only its latest value.
      /// </summary>
      private void saveStateChange(String what, String logline)
      {
         lock (stateChanges)
         {
            if (!stateChanges.ContainsKey(what))
            {
               stateChanges.Add(what, logline);
               return;
            }
            stateChanges[what] = logline;
         }
      }

      /// <summary>
      /// Appends one ChangeState line per recorded state under subsystem "Log", with line breaks
      /// between them and none after the last, and returns how many were written. With no state
      /// recorded it appends nothing and returns 0.
      /// </summary>
      private int getStateChanges(StringBuilder sb)
      {
         lock (stateChanges)
         {
            int count = 0;
            int last = stateChanges.Count - 1;
            foreach (String line in stateChanges.Values)
            {
               addHeader(sb, LogType.ChangeState, 0, "Log");
               if (count != last) sb.AppendLine(line);
               else sb.Append(line);
               count++;
            }
            return count;
         }
      }

      /// <summary>
      /// Returns the sync line followed by one ChangeState line per recorded state, each with its
      /// header and without a line break; three recorded states give four lines.
      /// </summary>
      private String[] getStateChanges(bool withSyncLine)
      {
         lock (stateChanges)
         {
            StringBuilder line = new StringBuilder();
            int count = stateChanges.Count;
            if (withSyncLine) count++;
            String[] rtrn = new String[count];
            int i = 0;
            addHeader(line, LogType.SyncPoint, 0, "Log");
            line.Append("<Msg>\"Synchronization Point\"</Msg>");
            rtrn[i++] = line.ToString();
            line.Length = 0;
            foreach (String change in stateChanges.Values)
            {
               addHeader(line, LogType.ChangeState, 0, "Log");
               line.Append(change);
               rtrn[i++] = line.ToString();
               line.Length = 0;
            }
            return rtrn;
         }
      }

      /// <summary>
      /// Adds the markup to the shared active set, where a second begin of the same markup still
      /// leaves one entry. It then writes a Markup line with the markup's text inside begin_markup.
      /// </summary>
      private void BeginMarkup_(LogMarkup markup)
      {
         lock (m_activeMarkups) if (!m_activeMarkups.Contains(markup)) m_activeMarkups.Add(markup);
         sb.clear();
         addHeader(LogType.Markup);
         sb.Append("<begin_markup>" + markup.ToString() + "</begin_markup>");
         commit();
      }
      /// <summary>
      /// A null log means the default logger; the lock and the message number belong to the chosen
      /// instance.
      /// </summary>
      public static void BeginMarkup(Log log, LogMarkup markup)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.BeginMarkup_(markup);
         }
      }
      public static void BeginMarkup(LogMarkup markup)
      {
         BeginMarkup(null, markup);
      }

      /// <summary>
      /// Writes an empty-message MarkSystemStart line to the default logger; MarkLaneStart does the
      /// same with its own type.
      /// </summary>
      public static void MarkSystemStart()
      {
         Log l = defaultLogger;
         l.WriteSingleMark_(LogType.MarkSystemStart);
      }
      public static void MarkLaneStart()
      {
         Log l = defaultLogger;
         l.WriteSingleMark_(LogType.MarkLaneStart);
      }
      /// <summary>
      /// Both mark methods call this on defaultLogger, so the lock and message number taken from
      /// defaultLogger belong to this same instance.
      /// </summary>
      private void WriteSingleMark_(LogType singleMark)
      {
         Log l = defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            sb.clear();
            addHeader(singleMark);
            sb.AppendFormat("<Msg></Msg>");
            commit();
         }
      }

      /// <summary>
      /// Removes the markup from the active set, so later sync blocks stop repeating it, and writes
      /// an end_markup line; ending a markup that was never begun still writes the line.
      /// </summary>
      private void EndMarkup_(LogMarkup markup)
      {
         lock (m_activeMarkups) if (m_activeMarkups.Contains(markup)) m_activeMarkups.Remove(markup);
         sb.clear();
         addHeader(LogType.Markup);
         sb.AppendFormat("<end_markup>" + markup.ToString() + "</end_markup>");
         commit();
      }
      public static void EndMarkup(Log log, LogMarkup markup)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.EndMarkup_(markup);
         }
      }
      public static void EndMarkup(LogMarkup markup)
      {
         EndMarkup(null, markup);
      }

      /// <summary>
      /// After a ChangeState header, builds
      /// &lt;chg&gt;&lt;what&gt;&lt;n&gt;Name&lt;/n&gt;&lt;n&gt;sub…&lt;/n&gt;&lt;/what&gt;&lt;val&gt;…&lt;/val&gt;&lt;/chg&gt;
      /// and records it keyed by its &lt;what&gt; fragment. Unless initOnly, it commits the line
      /// and adds an Info line with the parameter's user message when asked, or whenever English
      /// echo is on. Example: Name exposure with SubName camera, 1 gives the key
      /// &lt;what&gt;&lt;n&gt;exposure&lt;/n&gt;&lt;n&gt;camera&lt;/n&gt;&lt;n&gt;1&lt;/n&gt;&lt;/what&gt;.
      /// With initOnly the line is never committed, and the state shows up only in later sync
      /// blocks and headers.
      /// </summary>
      private void writeChange_(Log.IStateParam parameter, bool addUserInfo, bool initOnly)
      {
         sb.clear();
         addHeader(LogType.ChangeState);
         int chgStart = sb.Length;
         sb.AppendFormat("<chg>");
         int whatStart = sb.Length;
         sb.AppendFormat("<what><n>{0}</n>", parameter.Name);
         if (parameter.SubName != null)
         {
            for (int i = 0; i < parameter.SubName.Count; i++) sb.AppendFormat("<n>{0}</n>", parameter.SubName[i]);
         }
         sb.Append("</what>");
         int whatEnd = sb.Length;
         sb.Append("<val>");
         parameter.writeChangeXml(sb.SB);
         sb.Append("</val></chg>");
         saveStateChange(sb.SB.ToString(whatStart, whatEnd - whatStart), sb.SB.ToString(chgStart, sb.Length - chgStart));
         if (!initOnly)
         {
            commit();
            if (addUserInfo || englishEcho != null) writeMsg(LogType.Info, (Selmerix.Localization.LocalizableMsg)parameter.getUserMessage());
         }
      }
      /// <summary>
      /// Part changes are plain Change lines with a localizable message and are not kept as state.
      /// </summary>
      private void writeChange_(Selmerix.Localization.LocalizableMsg msg)
      {
         writeMsg(LogType.Change, msg);
      }

      /// <summary>
      /// Always adds the Info line. The private writer locks the same writeLock again, which C#
      /// lock allows on the same thread.
      /// </summary>
      public static void writeSystemChange(Log log, Log.IStateParam parameter)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            writeSystemChange_(log, parameter, true, false);
         }
      }
      public static void writeSystemChange(Log.IStateParam parameter)
      {
         writeSystemChange(null, parameter);
      }
      /// <summary>
      /// initNextMsg runs once here, so the ChangeState line and its Info line share one msgID.
      /// </summary>
      private static void writeSystemChange_(Log log, Log.IStateParam parameter, bool addUserInfo, bool initOnly)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeChange_(parameter, addUserInfo, initOnly);
         }
      }

      public static void writePartChange(Log log, Selmerix.Localization.LocalizableMsg msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeChange_(msg);
         }
      }
      public static void writePartChange(Selmerix.Localization.LocalizableMsg msg)
      {
         writePartChange(null, msg);
      }

      /// <summary>
      /// Same pattern as every static writer below: resolve null to the default logger, lock, take
      /// the next msgID, then write and commit one record.
      /// </summary>
      public static void writeInfo(Log log, Selmerix.Localization.LocalizableMsg msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeInfo_(msg);
         }
      }
      public static void writeInfo(Selmerix.Localization.LocalizableMsg msg)
      {
         writeInfo(null, msg);
      }
      /// <summary>
      /// A list of entries becomes one record of Info lines, one per entry, each with the entry's
      /// own indent.
      /// </summary>
      public static void writeInfo(Log log, List<LogEntry> entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeMultilineMsg(LogType.Info, entries);
         }
      }
      public static void writeInfo(List<LogEntry> entries)
      {
         writeInfo(null, entries);
      }
      private void writeInfo_(Selmerix.Localization.LocalizableMsg msg)
      {
         writeMsg(LogType.Info, msg);
      }

      public static void writeError(Log log, Selmerix.Localization.LocalizableMsg msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeError_(msg);
         }
      }
      public static void writeError(Selmerix.Localization.LocalizableMsg msg)
      {
         writeError((Log)null, msg);
      }
      public static void writeError(Log log, List<LogEntry> entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeMultilineMsg(LogType.Error, entries);
         }
      }
      public static void writeError(List<LogEntry> entries)
      {
         writeError((Log)null, entries);
      }
      public static void writeError(Log log, Selmerix.Localization.MsgS msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeError_(msg);
         }
      }
      public static void writeError(Selmerix.Localization.MsgS msg)
      {
         writeError((Log)null, msg);
      }
      private void writeError_(Selmerix.Localization.LocalizableMsg msg)
      {
         writeMsg(LogType.Error, msg);
      }
      private void writeError_(Selmerix.Localization.MsgS msg)
      {
         writeMsg(LogType.Error, (Selmerix.Localization.LocalizableMsg)msg);
      }

      public static void writeIntErr(Log log, Selmerix.Localization.NonLocalizableMsg msg, Exception e)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.writeIntErr_(msg, e);
         }
      }
      public static void writeIntErr(Selmerix.Localization.NonLocalizableMsg msg, Exception e)
      {
         writeIntErr(null, msg, e);
      }
      public static void writeIntErr(Log log, Selmerix.Localization.NonLocalizableMsg msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeIntErr_(msg, null);
         }
      }
      public static void writeIntErr(Selmerix.Localization.NonLocalizableMsg msg)
      {
         writeIntErr((Log)null, msg);
      }

      /// <summary>
      /// All messages share one msgID, but each is its own committed line: localizable ones become
      /// Error lines, non-localizable ones InternalError lines, and any other message kind is
      /// skipped.
      /// </summary>
      public static void writeErrors(Log log, Selmerix.Localization.Msg.MsgList msgs)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            for (int i = 0; i < msgs.Entries.Count; i++)
            {
               Selmerix.Localization.Msg msg = msgs.Entries[i].getMsg();
               if (msg is Selmerix.Localization.LocalizableMsg) l.writeError_((Selmerix.Localization.LocalizableMsg)msg);
               else if (msg is Selmerix.Localization.NonLocalizableMsg) l.writeIntErr_((Selmerix.Localization.NonLocalizableMsg)msg, null);
            }
         }
      }
      public static void writeErrors(Selmerix.Localization.Msg.MsgList msgs)
      {
         writeErrors(null, msgs);
      }

      public static void writeIntErr(Log log, List<LogEntry> entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeMultilineMsg(LogType.InternalError, entries);
         }
      }
      public static void writeIntErr(List<LogEntry> entries)
      {
         writeIntErr((Log)null, entries);
      }
      /// <summary>
      /// The exception, if any, is written as a separate committed block after the InternalError
      /// line, with the same msgID.
      /// </summary>
      private void writeIntErr_(Selmerix.Localization.NonLocalizableMsg msg, Exception e)
      {
         writeMsg(LogType.InternalError, msg);
         if (e != null) writeException_(e);
      }

      public static void writeDiagnostic(Log log, Selmerix.Localization.NonLocalizableMsg msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeDiagnostic_(msg);
         }
      }
      public static void writeDiagnostic(Selmerix.Localization.NonLocalizableMsg msg)
      {
         writeDiagnostic((Log)null, msg);
      }
      public static void writeDiagnostic(Log log, List<LogEntry> entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeMultilineMsg(LogType.Diagnostics, entries);
         }
      }
      public static void writeDiagnostic(List<LogEntry> entries)
      {
         writeDiagnostic((Log)null, entries);
      }
      private void writeDiagnostic_(Selmerix.Localization.NonLocalizableMsg msg)
      {
         writeMsg(LogType.Diagnostics, msg);
      }

      public static void writeWarning(Log log, Selmerix.Localization.LocalizableMsg msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeWarning_(msg);
         }
      }
      public static void writeWarning(Selmerix.Localization.LocalizableMsg msg)
      {
         writeWarning((Log)null, msg);
      }
      public static void writeWarning(Log log, List<LogEntry> entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeMultilineMsg(LogType.Warning, entries);
         }
      }
      public static void writeWarning(List<LogEntry> entries)
      {
         writeWarning((Log)null, entries);
      }
      public static void writeWarning(Log log, Selmerix.Localization.MsgS msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeWarning_(msg);
         }
      }
      public static void writeWarning(Selmerix.Localization.MsgS msg)
      {
         writeWarning((Log)null, msg);
      }
      private void writeWarning_(Selmerix.Localization.LocalizableMsg msg)
      {
         writeMsg(LogType.Warning, msg);
      }
      private void writeWarning_(Selmerix.Localization.MsgS msg)
      {
         writeMsg(LogType.Warning, (Selmerix.Localization.LocalizableMsg)msg);
      }

      public static void writeIntWrn(Log log, Selmerix.Localization.NonLocalizableMsg msg)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeIntWrn_(msg);
         }
      }
      public static void writeIntWrn(Selmerix.Localization.NonLocalizableMsg msg)
      {
         writeIntWrn((Log)null, msg);
      }
      public static void writeIntWrn(Log log, List<LogEntry> entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeMultilineMsg(LogType.InternalWarning, entries);
         }
      }
      public static void writeIntWrn(List<LogEntry> entries)
      {
         writeIntWrn((Log)null, entries);
      }
      private void writeIntWrn_(Selmerix.Localization.NonLocalizableMsg msg)
      {
         writeMsg(LogType.InternalWarning, msg);
      }

      private void writeException_(Exception e)
      {
         writeException_(e, 0, false, null);
      }
      private void writeException_(Exception e, int level, bool isInner)
      {
         writeException_(e, level, isInner, null);
      }
      private void writeException_(Exception e, List<LogEntry> header)
      {
         writeException_(e, 0, false);
      }
      /// <summary>
      /// Takes the next exception id (the first is 0) and expands the exception into header,
      /// message, type and stack lines. Each line is written behind an Exception header indented by
      /// level, and all are committed as one record. A null exception writes nothing and uses up no
      /// id.
      /// </summary>
      private void writeException_(Exception e, int level, bool isInner, List<LogEntry> header)
      {
         if (e == null) return;
         int id = exceptionID++;
         ExceptionLineInfo[] lines = ExceptionLineInfo.GetLinesForException(id, header, e);
         for (int i = 0; i < lines.Length; i++)
         {
            addMultilineHeader(LogType.Exception, i, level);
            lines[i].writeXml(sb, sbEnglish);
         }
         commit();
      }

      public static void writeException(Log log, Exception e)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeException_(e);
         }
      }
      public static void writeException(Exception e)
      {
         writeException((Log)null, e);
      }
      /// <summary>
      /// With a header list, the exception lines are indented at level 1.
      /// </summary>
      public static void writeException(Log log, List<LogEntry> header, Exception e)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.writeException_(e, 1, false, header);
         }
      }
      public static void writeException(List<LogEntry> header, Exception e)
      {
         writeException((Log)null, header, e);
      }
      /// <summary>
      /// Unwraps the list's entries; a null header list throws NullReferenceException.
      /// </summary>
      public static void writeException(Log log, LogEntryList header, Exception e)
      {
         writeException(log, header.Entries, e);
      }
      public static void writeException(LogEntryList header, Exception e)
      {
         writeException((Log)null, header, e);
      }

      /// <summary>
      /// Writes all entries as one record sharing one msgID. Entries that carry an exception go
      /// through writeException_; the others get a header of type lt at their own indent, with
      /// non-localizable bodies wrapped in &lt;Msg&gt;. Lines are separated by line breaks with
      /// none after the last, and the English mirror puts non-localizable text in quotes.
      /// </summary>
      private void writeMultilineMsg(LogType lt, List<LogEntry> entries)
      {
         sb.clear();
         int last = entries.Count - 1;
         for (int i = 0; i < entries.Count; i++)
         {
            if (entries[i].Except != null)
            {
               writeException_(entries[i].Except, entries[i].IndentLevel, false, entries[i].ExceptionHeader);
            }
            else
            {
               addMultilineHeader(lt, i, entries[i].IndentLevel);
               int headerEnd = sb.Length;
               bool isNonLocalizable = null != entries[i].NLMsg;
               if (isNonLocalizable) sb.Append("<Msg>");
               entries[i].getEntry(sb.SB);
               if (isNonLocalizable) sb.Append("</Msg>");
               if (englishEcho != null)
               {
                  sbEnglish.Append(sb.SB.ToString(0, headerEnd));
                  sbEnglish.Append("<Msg>");
                  if (isNonLocalizable) sbEnglish.Append('"');
                  entries[i].getHumanReadableEntry(sbEnglish, Selmerix.Localization.Msg.Mode.English);
                  if (isNonLocalizable) sbEnglish.Append('"');
                  sbEnglish.Append("</Msg>");
                  if (i != last) sbEnglish.AppendLine();
               }
               if (i != last) sb.AppendLine();
            }
         }
         commit();
      }

      /// <summary>
      /// Like writeMultilineMsg, except that each line takes its type from its entry, every line
      /// ends with a line break, and exceptions are not expanded: getEntry throws for an
      /// exception-only entry. An empty list still writes a bare Diagnostics header, so the call
      /// always leaves a line.
      /// </summary>
      private void write_(List<LogEntry> entries)
      {
         sb.clear();
         sbEnglish.clear();
         for (int i = 0; i < entries.Count; i++)
         {
            LogEntry entry = entries[i];
            addMultilineHeader(entry.LT, i, entry.IndentLevel);
            int headerEnd = sb.Length;
            bool isNonLocalizable = null != entry.NLMsg;
            if (isNonLocalizable) sb.Append("<Msg>");
            entry.getEntry(sb.SB);
            if (isNonLocalizable) sb.Append("</Msg>");
            if (englishEcho != null)
            {
               sbEnglish.Append(sb.SB.ToString(0, headerEnd));
               sbEnglish.Append("<Msg>");
               if (isNonLocalizable) sbEnglish.Append('"');
               entry.getHumanReadableEntry(sbEnglish, Selmerix.Localization.Msg.Mode.English);
               if (isNonLocalizable) sbEnglish.Append('"');
               sbEnglish.AppendLine("</Msg>");
            }
            sb.AppendLine();
         }
         if (entries.Count == 0)
         {
            addMultilineHeader(LogType.Diagnostics, 0, 0);
            sb.AppendLine();
         }
         commit();
      }

      public static void write(Log log, List<LogEntry> entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.write_(entries);
         }
      }
      public static void write(List<LogEntry> entries)
      {
         write((Log)null, entries);
      }
      public static void write(Log log, LogEntryList entries)
      {
         Log l = log != null ? log : defaultLogger;
         lock (l.writeLock)
         {
            l.initNextMsg();
            l.write_(entries.Entries);
         }
      }
      public static void write(LogEntryList entries)
      {
         write((Log)null, entries);
      }

      public LogFileName LogPath { get { return logFileName; } }

      /// <summary>
      /// Advances msgID and wraps after 99 to 0, so headers always show two digits: 98, 99, 00, 01.
      /// It also trims sb's capacity back to 16384 characters after an unusually large record.
      /// </summary>
      private void initNextMsg()
      {
         msgID++;
         if (msgID > 99) msgID = 0;
         if (sb.Capacity > 16384) sb.Capacity = 16384;
      }

      /// <summary>
      /// The buffers and the companion log are disposed only on an explicit Dispose; the finalizer
      /// path just marks the instance disposed.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (!disposed)
         {
            if (disposing)
            {
               if (sb != null) sb.Dispose();
               if (sbEnglish != null) sbEnglish.Dispose();
               if (thislog != null) thislog.Dispose();
            }
            disposed = true;
         }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      ~Log()
      {
         Dispose(false);
      }

      /// <summary>
      /// One line to write: a localizable message, a non-localizable message, or an exception with
      /// optional header entries, together with a type and an indent level; the accessors show
      /// which of the three is set.
      /// </summary>
      public class LogEntry
      {
         private const int indentSize = 4;

         private Selmerix.Localization.LocalizableMsg msg = null;
         private Selmerix.Localization.NonLocalizableMsg nlmsg = null;
         private LogType lt;
         private Exception exception = null;
         private List<LogEntry> exceptionHeader = null;
         private int indentLevel;
         

         public Selmerix.Localization.LocalizableMsg Msg { get { return (msg); } }
         public Selmerix.Localization.NonLocalizableMsg NLMsg { get { return (nlmsg); } }
         public LogType LT { get { return lt; } }
         public Exception Except { get { return exception; } }
         public List<LogEntry> ExceptionHeader { get { return exceptionHeader; } }

         /// <summary>
         /// Copies with a new indent; the message, exception and header objects are shared by
         /// reference.
         /// </summary>
         public LogEntry(int indent, LogEntry src)
         {
            this.msg = src.msg;
            this.nlmsg = src.nlmsg;
            this.lt = src.lt;
            this.exception = src.exception;
            this.exceptionHeader = src.exceptionHeader;
            this.indentLevel = indent;
         }

		   /// <summary>
		   /// Writes the token form: a localizable message as its token string, a non-localizable
		   /// one as escaped English text, to which the caller adds &lt;Msg&gt;. An exception-only
		   /// entry throws.
		   /// </summary>
		   public void getEntry(StringBuilder sb)
		   {
			   if (Msg != null) Msg.makeTokenString(sb);
			   else if (NLMsg != null)
			   {
				   Xml.stringToXmlContent(NLMsg.makeHumanReadableString(Selmerix.Localization.Msg.Mode.English), sb);
			   }
			   else throw new InvalidOperationException("This method must not be used if if the instance is for an exception.");
		   }

		   /// <summary>
		   /// Returns whichever message is set, preferring the localizable one; an exception-only
		   /// entry returns null.
		   /// </summary>
		   public Selmerix.Localization.Msg getMsgEntry()
		   {
			   if (Msg == null) return NLMsg;
			   else return Msg;
		   }

		   /// <summary>
		   /// Text in the given mode; an exception becomes the plain-text dump at indent 0, and an
		   /// entry with nothing set writes nothing.
		   /// </summary>
		   public void getHumanReadableEntry(LineBuffer sb, Selmerix.Localization.Msg.Mode mode)
		   {
			   if (Msg != null) sb.Append(Msg.makeHumanReadableString(mode));
			   else if (NLMsg != null) sb.Append(NLMsg.makeHumanReadableString(mode));
			   else if (Except != null) ExceptionWriter.write(sb, 0, indentSize, Except);
		   }

		   public int IndentLevel {
			   get { return indentLevel; }
			   private set { this.indentLevel = value; }
		   }
		   public LogEntry(LogType lt, int indentLevel, Selmerix.Localization.NonLocalizableMsg msg)
		   {
			   this.IndentLevel = indentLevel;
			   this.nlmsg = msg;
			   this.lt = lt;
		   }
		   public LogEntry(LogType lt, int indentLevel, Selmerix.Localization.LocalizableMsg msg)
		   {
			   this.IndentLevel = indentLevel;
			   this.msg = msg;
			   this.lt = lt;
		   }
		   /// <summary>
		   /// Sorts a general message into the localizable or the non-localizable slot. Any other
		   /// subtype is replaced by an error text and the type is forced to Error, and a null msg
		   /// throws NullReferenceException.
		   /// </summary>
		   public LogEntry(LogType lt, int indentLevel, Selmerix.Localization.Msg msg)
		   {
			   this.IndentLevel = indentLevel;
			   this.lt = lt;
			   if (msg is Selmerix.Localization.LocalizableMsg) this.msg = (Selmerix.Localization.LocalizableMsg)msg;
			   else if (msg is Selmerix.Localization.NonLocalizableMsg) this.nlmsg = (Selmerix.Localization.NonLocalizableMsg)msg;
			   else
			   {
				   nlmsg = Selmerix.Localization.Msg.L("@Unable to cast parameter msg, unexpected type: {0}", msg.GetType().FullName);
				   this.lt = Log.LogType.Error;
			   }
		   }
		   /// <summary>
		   /// Keeps the list entry's own indent; a message of neither subtype leaves both slots
		   /// null.
		   /// </summary>
		   public LogEntry(LogType lt, Selmerix.Localization.Msg.ListEntry entry)
		   {
			   this.IndentLevel = entry.IndentLevel;
			   this.msg = entry.getMsg() as Selmerix.Localization.LocalizableMsg;
			   this.nlmsg = entry.getMsg() as Selmerix.Localization.NonLocalizableMsg;
			   this.lt = lt;
		   }

		   /// <summary>
		   /// Exception entries always get type Exception, whatever list they are added to.
		   /// </summary>
		   public LogEntry(int indentLevel, Exception e, List<LogEntry> header)
		   {
			   this.IndentLevel = indentLevel;
			   this.lt = LogType.Exception;
			   this.exception = e;
			   this.exceptionHeader = header;
		   }

		   /// <summary>
		   /// Indents each entry by 4 spaces per level. In userFriendly mode an exception entry of
		   /// internal type, which every Exception entry is, shows only the exception's message.
		   /// </summary>
		   public static void makeHumanReadable(LineBuffer sb, IList<LogEntry> entries, Selmerix.Localization.Msg.Mode mode, bool userFriendly)
		   {
			   foreach (LogEntry entry in entries)
			   {
				   sb.Append(' ', entry.IndentLevel * LogEntry.indentSize);
				   if (userFriendly && isInternal(entry.LT) && entry.Except != null) sb.AppendLine(entry.Except.Message);
				   else entry.getHumanReadableEntry(sb, mode);
			   }
		   }
		   public static void makeHumanReadable(LineBuffer sb, IList<LogEntry> entries, Selmerix.Localization.Msg.Mode mode)
		   {
			   makeHumanReadable(sb, entries, mode, false);
		   }
		   public static string getHumanReadableString(IList<LogEntry> entries, Selmerix.Localization.Msg.Mode mode)
		   {
			   LineBuffer sb = new LineBuffer();
			   LogEntry.makeHumanReadable(sb, entries, mode);
			   return sb.SB.ToString();
		   }
      }

      /// <summary>
      /// Feeds the lines that open a log file: first the TemporaryIDs line, then, when bound to a
      /// Log, the sync line and current state lines, and after those whatever the inner provider
      /// supplies. It also registers parseTemporaryIDs so that line is checked when a file is read.
      /// </summary>
      public class HeaderProvider : ClientHeaderProvider
      {
         private Log outer;
         public HeaderProvider(Log outer)
         {
            if (outer == null) throw new ArgumentNullException();
            this.outer = outer;
            setParseLineCalls(new LineParser[] { parseTemporaryIDs });
         }
         public HeaderProvider()
         {
            this.outer = null;
            setParseLineCalls(new LineParser[] { parseTemporaryIDs });
         }

         private String[] lines = null;

         /// <summary>
         /// Takes a snapshot of the lines at start, so state recorded later is not in this header;
         /// it throws if no file id is set.
         /// </summary>
         public override void start()
         {
            base.start();
            List<string> lines = new List<string>();
            String fileID = TR.TheInstance.TemporaryIDs_FileID;
            if (fileID == null) throw new InvalidOperationException("fileID not set");
            lines.Add(String.Format("TemporaryIDs={0}", fileID));
            if (this.outer != null) lines.AddRange(this.outer.getStateChanges(true));
            this.lines = lines.ToArray();

            if (this.InnerProvider != null) this.InnerProvider.start();
         }
         /// <summary>
         /// Same rule as checkTemporaryIDsLine: null when the prefix is present and the trimmed,
         /// lower-cased id matches, a message otherwise.
         /// </summary>
         private Selmerix.Localization.Msg parseTemporaryIDs(String line)
         {
            String prefix = "TemporaryIDs=";
            if (!line.StartsWith(prefix)) return Selmerix.Localization.Msg.L("@The line '{0}' does not start with '{1}'", line, prefix);
            String id = line.Substring(prefix.Length).Trim().ToLowerInvariant();
            if (id != TR.TheInstance.TemporaryIDs_FileID) return Selmerix.Localization.Msg.L("@The id field '{0}' does not match the id of the temporary ids file.", id, TR.TheInstance.TemporaryIDs_FileID);
            return null;
         }
         /// <summary>
         /// LineCtr counts this provider's own lines; once they are used up, it defers to the inner
         /// provider if there is one.
         /// </summary>
         public override bool willProvideLine()
         {
            if (this.LineCtr < lines.Length) return true;
            else if (this.InnerProvider != null) return (this.InnerProvider.willProvideLine());
            else return false;
         }
         /// <summary>
         /// Returns its own lines in order and advances LineCtr only for those; after that every
         /// call goes to InnerProvider, and without an inner provider that delegation throws
         /// NullReferenceException.
         /// </summary>
         public override string provideLine()
         {
            if (this.LineCtr >= lines.Length) return (InnerProvider.provideLine());
            else return lines[this.LineCtr++];
         }
      }

      /// <summary>
      /// Plain-text exception dump: the message, the type name, an EXCEPTION or INNER EXCEPTION
      /// marker, the stack lines, then each inner exception one indent level deeper. Only the
      /// message and marker lines are indented.
      /// </summary>
      public class ExceptionWriter { 
         private static void write(LineBuffer sb, int indentLevel, int indentSize, Exception e, bool isInner)
         {
            sb.Append(' ', indentLevel * indentSize);
				sb.AppendLine(e.Message);
				sb.AppendLine(String.Format("Type: {0}", e.GetType().FullName));
				// Stack traces are split on CRLF only and empty parts are dropped; a missing stack
				// trace gives no lines.
				String[] lines = e.StackTrace == null ? new String[0] : e.StackTrace.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				sb.Append(' ', indentLevel * indentSize);
				sb.AppendLine(isInner ? "INNER EXCEPTION" : "EXCEPTION");

				foreach (String line in lines) sb.AppendLine(line);

				if (e.InnerException != null) write(sb, indentLevel + 1, indentSize, e.InnerException, true);
			}
			public static void write(LineBuffer sb, int indentLevel, int indentSize, Exception e)
			{
				write(sb, indentLevel, indentSize, e, false);
			}
		}

		#region Logging with methods

      /// <summary>
      /// The numbers index the two name arrays below, so the element and content names must stay in
      /// this order.
      /// </summary>
      public enum ExceptionLineType
      {
         Header =     0,
         Message =    1,
         Type =       2,
         StackTrace = 3
      }

      /// <summary>
      /// Example for a message line of exception 3 at inner level 1:
      /// &lt;ExcM&gt;&lt;E&gt;3&lt;/E&gt;&lt;Level&gt;1&lt;/Level&gt;&lt;M&gt;text&lt;/M&gt;&lt;/ExcM&gt;.
      /// </summary>
      private static readonly String[] m_exceptionLineElementNames = new String[] { "ExcH", "ExcM", "ExcT", "ExcS" };
      private static readonly String[] m_exceptionLineContentNames = new String[] { "H", "M", "T", "S" };

      /// <summary>
      /// One line of a logged exception: its kind, the exception id that ties its lines together,
      /// and how deep in the inner-exception chain it sits. Subclasses supply the content element,
      /// and parsing fills the same fields back in from the XML.
      /// </summary>
      public abstract class ExceptionLineInfo
      {
			#region Parsing support
			/// <summary>
			/// One template per line kind, indexed by ExceptionLineType and built once by the
			/// static constructor.
			/// </summary>
			private static WelsaRia.SingleLineXml.Xml.Element[] templateExc;
			#endregion

			private readonly ExceptionLineType m_exceptionLineType;

			private int m_innerExceptionLevel;
			private int m_exceptionID;

			protected abstract void writeContent(LineBuffer sb);
			public abstract Selmerix.Localization.Msg Message { get; }

			public ExceptionLineType _ExceptionLineType { get { return m_exceptionLineType; } }
			public int _InnnerExceptionLevel { get { return m_innerExceptionLevel; } }
			public int _ExceptionID { get { return m_exceptionID; } }

			/// <summary>
			/// Used by parseXml, which fills in the id and level afterwards.
			/// </summary>
			protected ExceptionLineInfo(ExceptionLineType elt)
			{
				m_exceptionLineType = elt;
			}

			protected ExceptionLineInfo(int exceptionID, ExceptionLineType elt, int innerExceptionLevel)
			{
				m_exceptionID = exceptionID;
				m_exceptionLineType = elt;
				m_innerExceptionLevel = innerExceptionLevel;
			}

			protected ExceptionLineInfo(ExceptionLineType elt, int innerExceptionLevel, int id)
			{
				m_exceptionLineType = elt;
				m_innerExceptionLevel = innerExceptionLevel;
				m_exceptionID = id;
			}

			/// <summary>
			/// Appends one element with the id, the level and the content. When sbEcho is given, it
			/// copies the buffer's current text into it, then ends the line in sb.
			/// </summary>
			public void writeXml(LineBuffer sb, LineBuffer sbEcho)
			{
				sb.AppendFormat("<{0}><E>{1}</E><Level>{2}</Level><{3}>",
				   m_exceptionLineElementNames[(int)this._ExceptionLineType],
				   this._ExceptionID,
				   this._InnnerExceptionLevel,
					m_exceptionLineContentNames[(int)this._ExceptionLineType]
				   );
				writeContent(sb);
				sb.AppendFormat("</{0}></{1}>",
					m_exceptionLineContentNames[(int)this._ExceptionLineType],
					m_exceptionLineElementNames[(int)this._ExceptionLineType]
					);
				if (sbEcho != null) sbEcho.AppendLine(sb.SB.ToString());
				sb.AppendLine();
			}

			/// <summary>
			/// Header entries come first, all at level 0. Then, for each exception in the inner
			/// chain, come its message lines, its type and its stack lines, with the level counting
			/// up from 0. Message and stack are split on CR and LF with empty parts dropped, and a
			/// blank message becomes "(Empty Message)". Example: an exception with a two-line
			/// message whose inner exception has no stack trace gives M, M, T, S… at level 0, then
			/// M, T at level 1.
			/// </summary>
			public static ExceptionLineInfo[] GetLinesForException(int id, List<LogEntry> headerLines, Exception e)
			{
				List<ExceptionLineInfo> lines = new List<ExceptionLineInfo>();
				char[] separators = new char[] { '\r', '\n' };
				if (headerLines != null)
				{
					for (int i = 0; i < headerLines.Count; i++) lines.Add(new Header(id, headerLines[i].getMsgEntry()));
				}
				int level = 0;
				Exception current = e;
				while (current != null)
				{
					String[] msgLines = current.Message != null && current.Message.Trim().Length > 0
						? current.Message.Split(separators, StringSplitOptions.RemoveEmptyEntries)
						: new String[] { "(Empty Message)" };
					for (int i = 0; i < msgLines.Length; i++) lines.Add(new Content(ExceptionLineType.Message, level, id, msgLines[i]));
					lines.Add(new Content(ExceptionLineType.Type, level, id, current.GetType().FullName));
					String stackTrace = current.StackTrace;
					if (stackTrace != null)
					{
						String[] stackLines = stackTrace.Split(separators, StringSplitOptions.RemoveEmptyEntries);
						for (int i = 0; i < stackLines.Length; i++) lines.Add(new Content(ExceptionLineType.StackTrace, level, id, stackLines[i]));
					}
					current = current.InnerException;
					level++;
				}
				return lines.ToArray();
			}

			#region Parsing support
			/// <summary>
			/// Template callbacks return null on success or an error text; the owner is the
			/// instance being filled.
			/// </summary>
			private static String setExceptionID(String content, Object owner)
			{
				ExceptionLineInfo eli = (ExceptionLineInfo)owner;
				int id;
				if (!Int32.TryParse(content, out id)) return String.Format("Unable to parse {0} as an integer (expection id).", content);
				eli.m_exceptionID = id;
				return null;
			}
			private static String setExceptionLevel(String content, Object owner)
			{
				ExceptionLineInfo eli = (ExceptionLineInfo)owner;
				int level;
				if (!Int32.TryParse(content, out level)) return String.Format("Unable to parse {0} as an integer (inner exception level).", content);
				eli.m_innerExceptionLevel = level;
				return null;
			}
			/// <summary>
			/// Each template expects E and Level leaves plus the content leaf named for its kind;
			/// the Message, Type and StackTrace templates all store into the same content field.
			/// </summary>
			private static void initTemplates()
			{
				templateExc = new WelsaRia.SingleLineXml.Xml.Element[System.Enum.GetNames(typeof(ExceptionLineType)).Length];

				List<WelsaRia.SingleLineXml.Xml.Element> subElements = new List<WelsaRia.SingleLineXml.Xml.Element>();
				subElements.Add(new Xml.Element.LeafParser("E", setExceptionID));
				subElements.Add(new Xml.Element.LeafParser("Level", setExceptionLevel));
				subElements.Add(new Xml.Element.LeafParser("H", Header.setExceptionHeader));
				WelsaRia.SingleLineXml.Xml.Element se = new Xml.Element.Node(m_exceptionLineElementNames[(int)ExceptionLineType.Header], subElements);
				templateExc[(int)ExceptionLineType.Header] = se;

				subElements = new List<WelsaRia.SingleLineXml.Xml.Element>();
				subElements.Add(new Xml.Element.LeafParser("E", setExceptionID));
				subElements.Add(new Xml.Element.LeafParser("Level", setExceptionLevel));
				subElements.Add(new Xml.Element.LeafParser("M", Content.setExceptionMessage));
				WelsaRia.SingleLineXml.Xml.Element sem = new Xml.Element.Node(m_exceptionLineElementNames[(int)ExceptionLineType.Message], subElements);
				templateExc[(int)ExceptionLineType.Message] = sem;


				subElements = new List<WelsaRia.SingleLineXml.Xml.Element>();
				subElements.Add(new Xml.Element.LeafParser("E", setExceptionID));
				subElements.Add(new Xml.Element.LeafParser("Level", setExceptionLevel));
				subElements.Add(new Xml.Element.LeafParser("T", Content.setExceptionMessage));
				WelsaRia.SingleLineXml.Xml.Element st = new Xml.Element.Node(m_exceptionLineElementNames[(int)ExceptionLineType.Type], subElements);
				templateExc[(int)ExceptionLineType.Type] = st;

				subElements = new List<WelsaRia.SingleLineXml.Xml.Element>();
				subElements.Add(new Xml.Element.LeafParser("E", setExceptionID));
				subElements.Add(new Xml.Element.LeafParser("Level", setExceptionLevel));
				subElements.Add(new Xml.Element.LeafParser("S", Content.setExceptionMessage));
				WelsaRia.SingleLineXml.Xml.Element ss = new Xml.Element.Node(m_exceptionLineElementNames[(int)ExceptionLineType.StackTrace], subElements);
				templateExc[(int)ExceptionLineType.StackTrace] = ss;
			}
			static ExceptionLineInfo()
			{
				initTemplates();
			}

			/// <summary>
			/// Parses one element, picks the line kind from the root name, creates an empty
			/// instance and lets the matching template fill it. On any failure it returns null and
			/// sets err; on success err stays null.
			/// </summary>
			public static ExceptionLineInfo parseXml(String xml, out Selmerix.Localization.Msg err)
			{
				err = null;
				String leafErr;
				Xml.Element root = Xml.Element.fromString(xml, out leafErr);
				if (leafErr != null)
				{
					err = Selmerix.Localization.Msg.L("@Unable to parse the exception from content '{0}'. Reason: {1}.", xml, leafErr);
					return null;
				}

				Xml.Element.Node node = (Xml.Element.Node)root;
				ExceptionLineType elt;
				if (node.Name == m_exceptionLineElementNames[(int)ExceptionLineType.Header]) elt = ExceptionLineType.Header;
				else if (node.Name == m_exceptionLineElementNames[(int)ExceptionLineType.Type]) elt = ExceptionLineType.Type;
				else if (node.Name == m_exceptionLineElementNames[(int)ExceptionLineType.Message]) elt = ExceptionLineType.Message;
				else if (node.Name == m_exceptionLineElementNames[(int)ExceptionLineType.StackTrace]) elt = ExceptionLineType.StackTrace;
				else
				{
					err = Selmerix.Localization.Msg.L("@Unexpected root name '{0}' for exception content '{1}'", node.Name, xml);
					return null;
				}

				ExceptionLineInfo rtrn = null;

				switch(elt)
				{
					case ExceptionLineType.Header:
						rtrn = new Header();
						break;
					case ExceptionLineType.Message:
					case ExceptionLineType.Type:
					case ExceptionLineType.StackTrace:
						rtrn = new Content(elt);
						break;
					default: throw new InvalidOperationException(string.Format("Unhandled case {0}", rtrn));
				}
				String assignRslt = Xml.assignElements(rtrn, templateExc[(int)elt], root);
				if (assignRslt != null)
				{
					err = Selmerix.Localization.Msg.L("@Unable to assign elements from content '{0}'. Reason: {1}", xml, assignRslt);
					return null;
				}
				return rtrn;
			}
			#endregion

			/// <summary>
			/// A text line (message, type name or stack line), stored as given and written trimmed
			/// and XML-escaped.
			/// </summary>
			private class Content : ExceptionLineInfo
			{
				private String m_lineContent;

				public String _LineContent { get { return m_lineContent; } }
				public override Selmerix.Localization.Msg Message { get { return Selmerix.Localization.Msg.L("@" + _LineContent); } } // The '@' indicates we've been here

				internal Content(Log.ExceptionLineType elt) : base(elt) { }
				public Content( ExceptionLineType elt, int innerExceptionLevel, int id, String lineContent) : base(id, elt, innerExceptionLevel)
	         {
					m_lineContent = lineContent;
				}

				protected override void writeContent(LineBuffer sb)
				{
					Xml.stringToXmlContent(this._LineContent.Trim(), sb.SB);
				}
				#region Parsing
				internal static String setExceptionMessage(String content, Object owner)
				{
					ExceptionLineInfo.Content elif = (ExceptionLineInfo.Content) owner;
					elif.m_lineContent = content;
					return null;
				}
				#endregion
			}
			/// <summary>
			/// A header line that holds a message: localizable ones are written as token strings,
			/// others as escaped English inside &lt;Msg&gt;, and parsing reads them back with
			/// Msg.fromXmlString.
			/// </summary>
			private class Header : ExceptionLineInfo
			{
				private  Selmerix.Localization.Msg m_headerLineContent;

				private Selmerix.Localization.Msg _HeaderLineContent { get { return m_headerLineContent; } }

				public Header() : base(ExceptionLineType.Header) { }

				public Header(int id, Selmerix.Localization.Msg headerLineContent ) : base(id, ExceptionLineType.Header, 0)
		      {
					m_headerLineContent = headerLineContent;
				}

				public override Selmerix.Localization.Msg Message { get { return this._HeaderLineContent; } }

				protected override void writeContent(LineBuffer sb)
				{
					if (_HeaderLineContent is Selmerix.Localization.LocalizableMsg)
					{
						((Selmerix.Localization.LocalizableMsg)_HeaderLineContent).makeTokenString(sb.SB);
					}
					else
					{
						sb.Append("<Msg>");
						Xml.stringToXmlContent(_HeaderLineContent.makeHumanReadableString(Selmerix.Localization.Msg.Mode.English), sb.SB);
						sb.Append("</Msg>");
					}
				}
				#region Parsing
				internal static String setExceptionHeader(String content, Object owner)
				{
					ExceptionLineInfo.Header elif = (ExceptionLineInfo.Header)owner;
					String err;
					Selmerix.Localization.Msg msg = Selmerix.Localization.Msg.fromXmlString(content, out err);
					if (err != null) return err;
					elif.m_headerLineContent = msg;
					return null;
				}
				#endregion
			}
		}

		/// <summary>
		/// Builds entry lists: messages added directly take the list's type, while entries copied
		/// from other lists keep their own type and get the given indent added.
		/// </summary>
		public class LogEntryList
		{
			private LogType lt;
			private List<LogEntry> entries = new List<LogEntry>();
			public List<LogEntry> Entries { get { return entries; } }
			public LogEntryList(LogType lt)
			{
				this.lt = lt;
			}

			/// <summary>
			/// A null message throws ArgumentNullException.
			/// </summary>
			public void add( int indentLevel, Selmerix.Localization.Msg msg)
			{
				if (msg == null) throw new ArgumentNullException();
				entries.Add(new LogEntry(lt, indentLevel, msg));
			}
			public void add(int indentLevel, LogEntryList msgs)
			{
				if (msgs == null) throw new ArgumentNullException();
				add(indentLevel, msgs.Entries);
			}

			/// <summary>
			/// Adds indentLevel to each list entry's own indent; for example 2 plus 1 gives 3.
			/// </summary>
			public void add(int indentLevel, Selmerix.Localization.Msg.MsgList msgs)
			{
				for (int i = 0; i < msgs.Entries.Count; i++)
				{
					Selmerix.Localization.Msg.ListEntry entry = msgs.Entries[i];
					add(indentLevel + entry.IndentLevel, entry.getMsg());
				}
			}
			public void add(int indentLevel, List<LogEntry> msgs)
			{
				if (msgs == null) throw new ArgumentNullException();
				for (int i = 0; i < msgs.Count; i++)
				{
					Entries.Add(new LogEntry(indentLevel + msgs[i].IndentLevel, msgs[i]));
				}
			}

			/// <summary>
			/// The header message becomes one Exception entry at indentLevel, and the exception
			/// itself is placed one level deeper.
			/// </summary>
			public void addException( int indentLevel, Exception e, Selmerix.Localization.Msg header)
			{
				if (e == null) throw new ArgumentNullException();
				if (header == null) throw new ArgumentNullException();
				List<LogEntry> headerList = new List<LogEntry>();
				headerList.Add(new LogEntry(LogType.Exception, indentLevel, header));
				addException(indentLevel + 1, e, headerList);
			}
			public void addException(int indentLevel, Exception e, List<LogEntry> header)
			{
				if (e == null) throw new ArgumentNullException();
				if (header == null) throw new ArgumentNullException();
				entries.Add(new LogEntry(indentLevel, e, header));
			}
			public void makeHumanReadable( LineBuffer sb, Selmerix.Localization.Msg.Mode mode)
			{
				LogEntry.makeHumanReadable(sb, entries, mode);
			}
			/// <summary>
			/// Renders all entries into a fresh LineBuffer and returns its text.
			/// </summary>
			public String getHumanReadableString(Selmerix.Localization.Msg.Mode mode)
		   {
			   LineBuffer sb = new LineBuffer();
			   this.makeHumanReadable(sb, mode);
			   return sb.getAll();
			}
		}



		/// <summary>
		/// Keeps a camera count so that its WriteInitializers method, which fits Action&lt;Log&gt;,
		/// can be passed as a constructor's initializersWriter and record the initial states for
		/// that many cameras.
		/// </summary>
		public class ISpecInitializerWriter
		{
			private int m_nCameras;

			public ISpecInitializerWriter(int nCameras)
			{
				m_nCameras = nCameras;
			}

			public void WriteInitializers(Log log)
			{
				log.writeInitializers(StateParam.ISpecVTracker.GetInitialStates(m_nCameras) );
			}
		}
      #endregion
   }

}
