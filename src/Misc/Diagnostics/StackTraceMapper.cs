/*
 * Turns the current call stack into an integer ID and keeps each distinct trace, with its ID, in a
 * text map file per assembly version in a logs directory. RecordStackTrace finds the version,
 * loads or creates that version's map under a shared lock, and lets the nested mapper build the
 * trace text. The nested mapper returns the known ID or assigns the next one. A new trace rewrites
 * the whole file. A "Disabled" marker file seen at construction, an explicit switch-off, or any
 * exception while recording makes calls return a negative code instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using Logging;
using Misc.File;
using Misc.Reflection;
using Misc.Version;
using Selmerix.Localization;

namespace Misc.Diagnostics
{
  /// <summary>
  /// Class to convert a stack trace to an ID number, recording the full trace in a map file.
  /// </summary>
  public class StackTraceMapper
  {
    static StackTraceMapper s_defaultInstance = null;  // Really should be Singleton pattern just for ServiceMain

    /// <summary>
    /// Default instance of the static variable.
    /// </summary>
    /// <returns>Default.</returns>
    public static StackTraceMapper DefaultInstance()
    {
      if (s_defaultInstance == null)
      {
        s_defaultInstance = new StackTraceMapper("C:\\Selmerix\\Logs", "StackTraceMap");
      }
      return s_defaultInstance;
    }

    /// <summary>
    /// File extension.
    /// </summary>
    const string m_sExtension = "trace-map";
    private readonly string m_sLogsDir;
    private readonly string m_sMapBaseFileName;


    /// <summary>
    /// Code telling why the cache is disabled.
    /// </summary>
    enum DisabledCode: int
    {
      /// <summary>
      /// RecordStackTrace returns these values as-is while mapping is off. New IDs count up from
      /// zero, so they are never negative.
      /// </summary>
      NotDisabled = 0,
      Exception = -1,
      ExplicitlyDisabled = -2,
      DisabledFileFound = -3,
      DisabledFileException = -4,
    };

    DisabledCode m_disabledCode;

    /// <summary>
    /// Flag whether the mapping is enabled.
    /// </summary>
    public bool IsMappingEnabled
    {
      get
      {
        return m_disabledCode == DisabledCode.NotDisabled;
      }
      // Setting true clears every disabled code, including one left by an exception.
      set
      {
        if (value)
        {
          m_disabledCode = DisabledCode.NotDisabled;
        }
        else
        {
          m_disabledCode = DisabledCode.ExplicitlyDisabled;
        }
      }
    }

    /// <summary>
    /// Dots in the version become underscores before the encode step. The result is "&lt;logs
    /// dir&gt;\&lt;base&gt;_&lt;version&gt;.trace-map"; ChangeExtension supplies the dot.
    /// </summary>
    private string CreateFileName(string sVersion)
    {
      string sFileName = File.FileName.Condition_WhiteSpace(sVersion);
      sFileName = sFileName.Replace('.', '_');
      sFileName = File.FileName.Condition_Encode(sFileName, '_');
      return System.IO.Path.ChangeExtension(System.IO.Path.Combine(m_sLogsDir, m_sMapBaseFileName + "_" + sFileName), m_sExtension);
    }

    Dictionary<string, StackTraceMapperForVersion> m_mapperByVersion = new Dictionary<string,StackTraceMapperForVersion>();
    /// <summary>
    /// Guards m_mapperByVersion. LoadOrCreateMap takes it again inside RecordStackTrace's lock,
    /// which works because C# locks are reentrant.
    /// </summary>
    readonly object m_lockAccess = new object();

    private void LoadOrCreateMap(string sVersion)
    {
      StackTraceMapperForVersion mapper;
      lock (m_lockAccess)
      {
        // Clearing keeps the Add at the end from throwing on a duplicate key. It also drops the
        // loaded maps for every other version.
        if (m_mapperByVersion.ContainsKey(sVersion))
        {
          m_mapperByVersion.Clear();
        }
        // With the default instance this is "StackTraceMap*.trace-map".
        string sNamePattern = System.IO.Path.ChangeExtension(m_sMapBaseFileName + "*", m_sExtension);
        string[] rgsMapFileNames = DirectoryHelper.GetDirectoryFiles(m_sLogsDir, sNamePattern);
        List<string> rgsMapFilesForVersion = new List<string>();
        foreach (string sMapFileName in rgsMapFileNames)
        {
          using (StreamReader rdrMap = new StreamReader(sMapFileName))
          {
            string sLine = "";
            if (!rdrMap.EndOfStream)
            {
              sLine = rdrMap.ReadLine();
              // A file qualifies only if its first line is this header and its second line is "#"
              // followed by the wanted version. Leaving the using block closes the reader.
              if (!sLine.StartsWith("#Intellispec Stack Trace Map File 1.0"))
              {
                // False alarm; this file is not what we thought it was
                continue;
              }
              if (!rdrMap.EndOfStream)
              {
                sLine = rdrMap.ReadLine();
                // A second line of one character or less becomes "(unknown version)", which is not
                // expected to equal a real version.
                string sFileVersion = (sLine.Length > 1) ? sLine.Substring(1) : "(unknown version)";
                if (sFileVersion.Trim() == sVersion)
                {
                  rgsMapFilesForVersion.Add(sMapFileName);
                }
              }
            }
          }
        }

        if (rgsMapFilesForVersion.Count > 0)
        {
          string sFileToLoad = rgsMapFilesForVersion[0];
          // If several files match, the newest by last-write time wins. Files whose time cannot be
          // read are skipped. If none can be read, the first match stays.
          if (rgsMapFilesForVersion.Count > 1)
          {
            // Pick the one that was most recently written
            DateTime dtMapFileWritten = DateTime.MinValue;
            string sMostRecentlyWritten = null;
            foreach (string sFile in rgsMapFilesForVersion)
            {
              try
              {
                DateTime dt = System.IO.File.GetLastWriteTime(sFile);
                if (dt > dtMapFileWritten)
                {
                  dtMapFileWritten = dt;
                  sMostRecentlyWritten = sFile;
                }
              }
              catch { }
            }
            if (sMostRecentlyWritten != null)
            {
              sFileToLoad = sMostRecentlyWritten;
            }

            // Log the chosen map file name.
            Log.LogEntryList logEntries = new Log.LogEntryList(Log.LogType.Diagnostics);
            logEntries.add(0, Msg.L("@Multiple trace mapping files found for version " + sVersion + " for file filter " + sNamePattern));
            logEntries.add(1, Msg.L("@Using newest file (" + sFileToLoad + ")"));
            Log.write(logEntries);
          }

          mapper = new StackTraceMapperForVersion(sFileToLoad, sVersion);
          mapper.LoadMap();
        }
        else
        {
          // No file is written yet; SaveMap creates it when the first new trace is recorded.
          mapper = new StackTraceMapperForVersion(CreateFileName(sVersion), sVersion);
        }
        m_mapperByVersion.Add(sVersion, mapper);
      }
    }


    private class StackTraceMapperForVersion
    {
      public StackTraceMapperForVersion(string sMapFile, string sVersion)
      {
        m_sTraceMapFile = sMapFile;
        m_sVersion = sVersion;
      }

      /// <summary>
      /// The key is the full trace text, including the thread line and trailing line breaks,
      /// exactly as built by RecordStackTrace or rebuilt by LoadMap.
      /// </summary>
      Dictionary<String, Int32> m_IDbyTrace = new Dictionary<string, int>();

      /// <summary>
      /// Used while loading. The first ID seen for a trace text is kept. The next ID moves past the
      /// largest loaded one: IDs 0 and 3 give 4. An unparsed ID of -1 leaves it unchanged.
      /// </summary>
      private void JoinTrace(StringBuilder sb, Int32 id)
      {
        string sTrace = sb.ToString();
        if (!m_IDbyTrace.ContainsKey(sTrace))
        {
          m_IDbyTrace.Add(sTrace, id);
          if (id + 1 > m_nextTraceID)
          {
            m_nextTraceID = id + 1;
          }
        }
      }

      /// <summary>
      /// A new trace takes m_nextTraceID and then bumps it. Known traces keep their ID, and no file
      /// write happens.
      /// </summary>
      private Int32 JoinTrace(StringBuilder sb, bool saveOnNewTrace)
      {
        Int32 result;
        string sTrace = sb.ToString();
        if (!m_IDbyTrace.ContainsKey(sTrace))
        {
          result = m_nextTraceID++;
          m_IDbyTrace.Add(sTrace, result);

          if (saveOnNewTrace)
          {
            SaveMap();
          }
        }
        else
        {
          result = m_IDbyTrace[sTrace];
        }
        return result;
      }

      /// <summary>
      /// Overwrites the file with the header, "#" plus the version, then for each trace "$ID=n",
      /// the trace lines, and blank lines. Because each key already ends with a line break, two
      /// blank lines follow each trace.
      /// </summary>
      private void SaveMap()
      {
        using (StreamWriter mapOut = new StreamWriter(m_sTraceMapFile))
        {
          mapOut.WriteLine("#Intellispec Stack Trace Map File 1.0");
          mapOut.WriteLine("#" + m_sVersion);
          foreach (KeyValuePair<string, Int32> kvp in m_IDbyTrace)
          {
            mapOut.WriteLine("$ID=" + kvp.Value);
            mapOut.WriteLine(kvp.Key);
            mapOut.WriteLine();
          }
        }
      }

      /// <summary>
      /// Reads each "$ID=" block up to the first blank line, re-adding line breaks with AppendLine,
      /// so the text equals the key SaveMap wrote. Other lines, such as the header and the second
      /// blank line, are skipped.
      /// </summary>
      public void LoadMap()
      {
        if (System.IO.File.Exists(m_sTraceMapFile))
        {
          StringBuilder t = new StringBuilder();

          using (StreamReader mapIn = new StreamReader(m_sTraceMapFile))
          {
            while (!mapIn.EndOfStream)
            {
              string sLine = mapIn.ReadLine();
              if (sLine.StartsWith("$ID="))
              {
                string sID = sLine.Substring("$ID=".Length);
                int nID;
                if (!int.TryParse(sID, out nID))
                {
                  // An unparsed ID is kept as -1 rather than dropping the trace.
                  nID = -1;
                }
                t.Length = 0;

                // Read until blank line
                while (!mapIn.EndOfStream)
                {
                  sLine = mapIn.ReadLine();
                  if (sLine == "")
                  {
                    break;
                  }
                  t.AppendLine(sLine);
                }

                // End of trace reached, process it.
                JoinTrace(t, nID);
              }
            }
          }
        }
      }


      public Int32 RecordStackTrace(Int32 nSkipLevels)
      {
        // After one failure this mapper returns -1 for every later call.
        if (m_loggedExceptionOnce)
        {
          // Logged already once, skip it.
          return -1;
        }

        Int32 result = -1;

        try
        {
          // The two extra frames are this method and StackTraceMapper.RecordStackTrace. With
          // nSkipLevels 0, the trace starts at the caller of the public method.
          nSkipLevels += 2;  // skip any last levels calling this, plus this method.
          StringBuilder sbTrace = new StringBuilder();
          // File info is captured so line numbers are available. Frames without a line number
          // (nLine 0) are left out entirely.
          StackTrace trace = new StackTrace(nSkipLevels, true);
          StackFrame[] fr = trace.GetFrames();
          // The thread name is part of the key, so the same call path on differently named threads
          // gets different IDs.
          string sThreadName = "Thread " + (System.Threading.Thread.CurrentThread.Name ?? "(unnamed)");
            sbTrace.AppendLine(sThreadName);
          for (int j = 0; j < fr.Length; j++)
          {


            Int32 nLine = fr[j].GetFileLineNumber();
            if (nLine > 0)
            {
              string sFileName = System.IO.Path.GetFileName(fr[j].GetFileName());

              string sMethodName;
              MethodBase mb = fr[j].GetMethod();
              // Special-name methods, such as property accessors and operators, are recorded as
              // "(unknown method)".
              if (mb != null && !mb.IsSpecialName)
              {
                sMethodName = Reflection.Reflection.MethodSignature_Short(mb, false);
                if (mb.IsStatic)
                {
                  sMethodName = "static " + sMethodName;
                }
              }
              else
              {
                sMethodName = "(unknown method)";
              }

              // Each frame becomes "line<TAB>file<TAB>method".
              string sStackLine = nLine + "\t" + sFileName + "\t" + sMethodName;

              // Exclude entry point from trace.
              bool bIsEntryPoint = sMethodName.StartsWith("static void Program.Main(String[]) in Program.cs");
              if (!bIsEntryPoint)
              {
                sbTrace.AppendLine(sStackLine);
              }
            }
          }

          // Passing true rewrites the map file whenever this trace is new.
          result = JoinTrace(sbTrace, true);
        }
        catch (Exception x)
        {
          m_loggedExceptionOnce = true;
          if (Debugger.IsAttached)
          {
            Debugger.Break();
          }
          try
          {
            Log.writeException(x);
          }
          catch (Exception) { }
        }

        return result;
      }

      /// <summary>
      /// Starts at 0 for a new map; LoadMap raises it past loaded IDs.
      /// </summary>
      private Int32 m_nextTraceID;
      string m_sTraceMapFile;
      string m_sVersion;
      /// <summary>
      /// Having some exception prevents us from using the stack-trace mapping, so just ignore everything.
      /// </summary>
      bool m_loggedExceptionOnce;
    }

    /// <summary>
    /// The marker file "&lt;logs dir&gt;\Disabled.trace-map" is checked only here. If it exists, or
    /// checking it throws, mapping starts disabled.
    /// </summary>
    public StackTraceMapper(string sLogsDir, string sMapBaseFileName)
    {
      m_sLogsDir = sLogsDir;
      m_sMapBaseFileName = sMapBaseFileName;

      m_disabledCode = DisabledCode.NotDisabled;
      try
      {
        string sDisabledFile = System.IO.Path.ChangeExtension(System.IO.Path.Combine(sLogsDir, "Disabled"), m_sExtension);
        if (System.IO.File.Exists(sDisabledFile))
        {
          m_disabledCode = DisabledCode.DisabledFileFound;
        }
      }
      catch (Exception)
      {
        m_disabledCode = DisabledCode.DisabledFileException;
      }
    }

    /// <summary>
    /// Returns a trace ID of zero or more, or a negative code. The inner mapper may also return -1.
    /// </summary>
    public int RecordStackTrace(int nSkipLevels)
    {
      if (!IsMappingEnabled)
      {
        return (int)m_disabledCode;  // return negative code
      }


      lock (m_lockAccess)
      {
        try
        {
          string sVersion = AssemblyVersionHelper.FindAssemblyVersion();
          if (!m_mapperByVersion.ContainsKey(sVersion))
          {
            LoadOrCreateMap(sVersion);
          }
          StackTraceMapperForVersion stmf = m_mapperByVersion[sVersion];
          return stmf.RecordStackTrace(nSkipLevels);
        }
        catch (Exception x)
        {
          if (Debugger.IsAttached)
          {
            Debugger.Break();
          }
          try
          {
            Log.writeException(x);
            Log.writeDiagnostic((NonLocalizableMsg)Msg.L("@Trace mapping will be disabled"));
          }
          catch (Exception) { }
        }
      }
      // Reached only after an exception, since success returns inside the try. Later calls then
      // return -1 at once until IsMappingEnabled is set true.
      m_disabledCode = DisabledCode.Exception;
      return (int)m_disabledCode;  // return negative code
    }
 
  }
}
