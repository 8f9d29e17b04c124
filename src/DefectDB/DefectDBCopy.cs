/*
 * Makes a read-only copy of a lane's defect database for a viewer and reports how it went as a
 * Result. CreateCopyForViewer first checks that the source exists and deletes the old copy log. It
 * then signals a copy request through named system events. If the dispatcher process signals that
 * it is running, the method waits for its "copy ready" event and reads the log the dispatcher
 * wrote. Otherwise it copies the file itself and writes the log in the same layout. The public
 * overload repeats this while the dispatcher times out or reports a failure.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

using Misc.Attributes;
using Misc.Exceptions;
using Misc.Intellispec;

namespace DefectDB
{
  /// <summary>
  /// Creates a snapshot of the current DefectDatabase, which clients are free to read from but don't
  /// modify.
  /// </summary>
  public class DefectDBCopy
  {
    /// <summary>
    /// Outcome codes carried in Result; three of the log-related members carry display-name
    /// attributes that point at resource text.
    /// </summary>
    public enum Status
    {
      _undefined,

      CopyComplete,

      SourceDoesNotExist,

      [EnumItemDisplayName(4398, EnumResourceKey.DefectData, "@Log file could not be deleted.")]
      LogCantBeDeleted,

      [EnumItemDisplayName(4396, EnumResourceKey.DefectData, "@Log file could not be opened.")]
      DispatcherLogCantBeOpened,

      [EnumItemDisplayName(4397, EnumResourceKey.DefectData, "@Log file is corrupted.")]
      DispatcherLogContentError,


      ManualCopyFailed,

      DispatcherCopyTimeout,

      DispatcherCopyFailed,
    };

    /// <summary>
    /// Immutable outcome of one copy attempt: status, message and the time the snapshot was taken.
    /// </summary>
    public class Result
    {
      public readonly Status _Status;
      public readonly string _Message;
      public readonly DateTime _SnapShotTime;

      /// <summary>
      /// Shared default, returned unchanged by the retrying overload when retryCount is zero or
      /// less.
      /// </summary>
      public static readonly Result Undefined = new Result( Status._undefined, "", DateTime.MinValue );

      public Result( Status status, string message, DateTime dtSnapShot )
      {
        _Status     = status;
        _Message    = message;
        _SnapShotTime = dtSnapShot;
      }
    }

    /// <summary>
    /// Copies the source over any existing copy, then writes a log in the layout
    /// CheckDispatcherCopy reads, so both copy paths leave a log with the same form. The snapshot
    /// time is taken after the copy attempt, even when the copy failed.
    /// </summary>
    private static Result PerformManualCopy( string sSourcePath, string sCopyPath, string sLogPath )
    {
      Status    status      = Status._undefined;
      string    errmsg      = null;
      try
      {
        File.Copy( sSourcePath, sCopyPath, true );
        status        = Status.CopyComplete;
      }
      catch (Exception ex)
      {
        errmsg      = ex.Message;
        status        = Status.ManualCopyFailed;
      }
      DateTime dtSnapShot   = DateTime.Now;

      // The log is overwritten, not appended, and is written whether or not the copy succeeded; an
      // exception while writing it is not caught here and leaves this method.
      using (StreamWriter wr = new StreamWriter( sLogPath, false, Encoding.ASCII ))
      {
        wr.WriteLine( ( ( errmsg == null ) ? "Copy Succeeded." : "Copy Failed." ) );
        // The "s" format is the sortable ISO 8601 pattern, the same format CheckDispatcherCopy
        // parses; both time lines get the same value.
        string sSnapshotTime = dtSnapShot.ToString("s");
        wr.WriteLine( "Snapshot Time = " + sSnapshotTime );
        wr.WriteLine( "Copy Time     = " + sSnapshotTime );
        wr.WriteLine( "Copy From     = " + (sSourcePath ?? "(null)") );
        wr.WriteLine( "Copy To       = " + (sCopyPath ?? "(null)") );
        wr.WriteLine( "Message       = " + (errmsg ?? "Succeeded") );
      }
      return new Result( status, errmsg ?? "Success", dtSnapShot );
    }

    /// <summary>
    /// Reads a copy log: the first line gives the status, and later lines are split at '=' so that
    /// only the "Message" and "Snapshot Time" keys are picked up. If either key is missing, the
    /// message falls back to "" and the snapshot to DateTime.MinValue.
    /// </summary>
    private static Result CheckDispatcherCopy( string sLogPath )
    {
      Status      status    = Status._undefined;
      string      message   = null;
      DateTime    snapshot  = DateTime.MinValue;

      if (!File.Exists( sLogPath ))
      {
        return new Result( Status.DispatcherLogCantBeOpened, "Log can't be opened: '" + (sLogPath ?? "(null)") + "'", DateTime.Now );
      }
      using (StreamReader rd = new StreamReader( sLogPath, Encoding.ASCII ))
      {
        // Matches exactly after trimming; any other first line gives DispatcherLogContentError,
        // but the remaining lines are still read for the message and time.
        string sCopyStatus  = rd.ReadLine().Trim();
        if (sCopyStatus == "Copy Succeeded.")
        {
          status      = Status.CopyComplete;
        }
        else if (sCopyStatus == "Copy Failed.")
        {
          status      = Status.DispatcherCopyFailed;
        }
        else
        {
          status      = Status.DispatcherLogContentError;
        }

        while (!rd.EndOfStream)
        {
          string sLine    = rd.ReadLine();
          // For example, "Snapshot Time = T" splits into "Snapshot Time " and " T", and both parts
          // are trimmed before use; a value is only the text between the first and second '='.
          string[] tokens = sLine.Split( new char[]{'='} );
          if (tokens.Length > 0)
          {
            switch (tokens[0].Trim())
            {
              case "Message":
              {
                if (tokens.Length > 1)
                {
                  message   = tokens[1].Trim();
                }
                break;
              }
              case "Snapshot Time":
              {
                if (tokens.Length > 1)
                {
                  string      timestamp   = tokens[1].Trim();
                  DateTime    tryTime;
                  // AssumeLocal reads a timestamp without an offset as local time, which matches
                  // the DateTime.Now value that PerformManualCopy writes.
                  if (DateTime.TryParseExact( timestamp, "s", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out tryTime ))
                  {
                    snapshot      = tryTime;
                  }
                }
                break;
              }
            }
          }
        }
      }
      return new Result( status, message ?? "", snapshot );

    }

    /// <summary>
    /// Try to ask the RT Defect Dispatcher process to create a copy of the Defect Data File. If that process
    /// is not running, then try to create a copy ourselves. Retries while the dispatcher copy times out
    /// or fails, up to retryCount times.
    /// </summary>
    public Result CreateCopyForViewer( int laneID, int timeout_ms, int retryCount )
    {
      Result    retn        = Result.Undefined;
      bool      keepTrying  = true;
      // Only a timeout or a dispatcher failure leads to another try. For example, with retryCount
      // 3, a timeout followed by CopyComplete ends after two calls and returns the second result.
      for (int i = 0; (keepTrying) && (i < retryCount); i++)
      {
        retn              = CreateCopyForViewer( laneID, timeout_ms );
        keepTrying        = ( ( retn._Status == Status.DispatcherCopyTimeout ) || ( retn._Status == Status.DispatcherCopyFailed ) );

        TraceLine( "Status = {0}, try #{1}", retn._Status, i + 1 );
      }
      return retn;
    }

    private static void TraceLine( string fmt, params object[] args )
    {
      DebugOut.TraceLine( "DefectDBCopy", fmt, args );
    }

    /// <summary>
    /// Runs one attempt. Each early return gives its own status, and the dispatcher path returns
    /// whatever the log check finds.
    /// </summary>
    private Result CreateCopyForViewer( int laneID, int timeout_ms )
    {
      string      sDefectDBPath   = DefectDBAccess.GetDefectDBPath( laneID );
      if ((sDefectDBPath == null) || !File.Exists( sDefectDBPath ))
      {
        return new Result( Status.SourceDoesNotExist, "Source does not exist: '" + (sDefectDBPath ?? "(null)") + "'", DateTime.Now );
      }


      string      sCopyLogPath    = null;
      try
      {
        // The log is removed before the request so that a log left by an earlier copy cannot be
        // read as this attempt's result; File.Delete does not throw when the file is absent.
        sCopyLogPath              = DefectDBAccess.GetDefectDBViewerCopyLogPath( laneID );
        File.Delete( sCopyLogPath );
      }
      catch (Exception ex)
      {
        DefaultExceptionHandler.Handle(ex);
        return new Result( Status.LogCantBeDeleted, "Log can't be deleted: '" + (sCopyLogPath ?? "(null)") + "'" + "; " + (ex.Message ?? ""), DateTime.Now );
      }


      string sNameDispatcherRunning = "ISpecDDBRTDefectDispatchRunnng" + laneID;

      string sNamePleaseCopy        = "ISpecDDBCopyRequested" + laneID;

      string sNameCopyReady         = "IspecDDBCopyReady" + laneID;

      // The events are named per lane, so they are shared between processes; each constructor
      // opens an existing event or creates one that starts unsignaled.
      using (EventWaitHandle ewhDispatcherRunning = new EventWaitHandle( false, EventResetMode.AutoReset, sNameDispatcherRunning ))
      using (EventWaitHandle ewhPleaseCopy        = new EventWaitHandle( false, EventResetMode.AutoReset, sNamePleaseCopy ))
      {
        // The copy request is signaled before checking whether the dispatcher is running, and it
        // is signaled in both branches.
        ewhPleaseCopy.Set();

        // A zero timeout only polls. Because the event is auto-reset, a successful poll also
        // clears it again.
        bool dispatcherRunning      = ewhDispatcherRunning.WaitOne( 0 );
        if (dispatcherRunning)
        {
          using (EventWaitHandle ewhCopyReady     = new EventWaitHandle( false, EventResetMode.AutoReset, sNameCopyReady ))
          {
            // Waits at most timeout_ms; if nothing arrives, the result is DispatcherCopyTimeout,
            // which the retrying overload tries again.
            bool copyReady              = ewhCopyReady.WaitOne( timeout_ms, false );
            if (copyReady)
            {
              return CheckDispatcherCopy( sCopyLogPath );
            }
            else
            {
              return new Result( Status.DispatcherCopyTimeout, "", DateTime.Now );
            }
          }
        }
        else
        {
          // No running dispatcher was seen, so this process writes the copy and the log itself.
          string sCopyPath = DefectDBAccess.GetDefectDBViewerCopyPath( laneID );
          return PerformManualCopy( sDefectDBPath, sCopyPath, sCopyLogPath );
        }
      }
    }
  }
}
