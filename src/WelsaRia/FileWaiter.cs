using Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Selmerix.Localization;

namespace WelsaRia
{
    /// <summary>
    /// Retry helpers for deleting, renaming and opening files. Each loop retries only while the
    /// failure is the sharing-violation IOException. It stops with Success, Error, Timeout or
    /// Aborted as soon as one of them applies.
    /// </summary>
    public static class FileWaiter
    {
        #region waitDelete

        /// <summary>
        /// Call 'File.Delete' until either, a exception that is not known to be a file access error is
        /// encountered, a file access error other than 'The process cannot access the file' is
        /// encountered, or the delete is successful.
        /// </summary>
        /// <param name="fname">The name of the file to be deleted.</param>
        /// <param name="args">Specifies the behavior of this method and the callback that is to be
        /// called periodically.</param>
        /// <returns>Whether the delete succeeded and what messages were generated.</returns>
        public static WaitModifyResult waitDelete(string fname, WaitModifyArgs args)
        {
            // The null checks run before any file system call, so bad arguments throw instead of
            // coming back as an Error result. No parameter name is passed to the exception.
            if (fname == null)
            {
                throw new ArgumentNullException();
            }
            if (args == null)
            {
                throw new ArgumentNullException();
            }
            // Elapsed time comes from wall-clock DateTime.Now, so a system clock change during the
            // loop shortens or lengthens the effective timeout.
            DateTime start_time = DateTime.Now;

            while (true)
            {
                try
                {
                    // File.Delete does not throw when the file is already absent, so a missing
                    // file is reported as Success.
                    File.Delete(fname);
                    return new WaitModifyResult(WaitState.Success, ModifyMode.Delete, null, null);
                }

                catch (IOException e)
                {
                    // Only an IOException from a sharing violation is retried. Every other
                    // IOException ends the loop with Error, carrying the exception and no log
                    // messages.
                    if (!IsSharingViolation(e))
                    {
                        return new WaitModifyResult(WaitState.Error, ModifyMode.Delete, null, e);
                    }
                }

                catch (Exception e)
                {
                    // Other exceptions are unexpected -- report them back to the caller.
                    return new WaitModifyResult(WaitState.Error, ModifyMode.Delete, null, e);
                }

                // Without an abort event the thread sleeps for the whole interval and cannot be
                // interrupted. With one, WaitOne returns true as soon as the event is signalled,
                // which ends the loop as Aborted. It returns false once the interval has passed,
                // and the loop continues. A RetryInterval_ms of -1 waits with no limit on both
                // paths.
                if (args.AbortEvent == null)
                {
                    Thread.Sleep(args.RetryInterval_ms);
                }
                else if (args.AbortEvent.WaitOne(args.RetryInterval_ms, false))
                {
                    return new WaitModifyResult(WaitState.Aborted, ModifyMode.Delete, null, null);
                }

                DateTime now = DateTime.Now;
                TimeSpan diff = now - start_time;

                // The timeout is only checked after a failed attempt and a full wait, so the first
                // attempt always happens, even when the timeout is zero. For example, with a
                // timeout of 1000 ms and an interval of 300 ms, attempts run near 0, 300, 600 and
                // 900 ms. The check after the fourth wait sees about 1200 ms and returns Timeout,
                // so the overrun can reach one interval. A negative timeout here gives up after
                // the first wait, unlike waitOpenStream, where a negative value means no limit.
                if (diff.TotalMilliseconds > args.Timeout_ms)
                {
                    return new WaitModifyResult(WaitState.Timeout, ModifyMode.Delete, null, null);
                }

                // The callback only runs between a failed attempt and the next one. A first-try
                // success or an early exit never calls it.
                if (args.PeriodicCallback != null)
                {
                    args.PeriodicCallback.notifyPeriodically(fname);
                }
            }
        }

        #endregion waitDelete

        #region waitRename
       
        /// <summary>
        /// Call 'File.Move' until either, a exception that is not known to be a file access error is
        /// encountered, a file access error other than 'The process cannot access the file' is
        /// encountered, or the rename is successful.
        /// </summary>
        /// <param name="fnameOld">The current name of the file to be renamed.</param>
        /// <param name="fnameNew">The new name of the file.</param>
        /// <param name="args">Specifies the behavior of this method and the callback that is to be
        /// called periodically.</param>
        /// <returns>Whether the move succeeded and what messages were generated.</returns>
        public static WaitModifyResult waitRename(string fnameOld, string fnameNew, WaitModifyArgs args)
        {
            // The same argument checks as waitDelete, with one more check for the destination
            // name.
            if (fnameOld == null)
            {
                throw new ArgumentNullException();
            }
            if (fnameNew == null)
            {
                throw new ArgumentNullException();
            }
            if (args == null)
            {
                throw new ArgumentNullException();
            }
            DateTime start_time = DateTime.Now;

            while (true)
            {
                try
                {
                    // File.Move throws an IOException when the destination already exists. Its
                    // message does not begin with the retried text, so that case ends at once with
                    // Error.
                    File.Move(fnameOld, fnameNew);
                    return new WaitModifyResult(WaitState.Success, ModifyMode.Rename, null, null);
                }

                catch (IOException e)
                {
                    if (!IsSharingViolation(e))
                    {
                        return new WaitModifyResult(WaitState.Error, ModifyMode.Rename, null, e);
                    }
                }

                catch (Exception e)
                {
                    // Other exceptions are unexpected -- report them back to the caller.
                    return new WaitModifyResult(WaitState.Error, ModifyMode.Rename, null, e);
                }

                // This has the same abort and sleep behaviour as waitDelete. The event is only
                // observed between attempts, never during a File.Move call.
                if (args.AbortEvent == null)
                {
                    Thread.Sleep(args.RetryInterval_ms);
                }
                else if (args.AbortEvent.WaitOne(args.RetryInterval_ms, false))
                {
                    return new WaitModifyResult(WaitState.Aborted, ModifyMode.Rename, null, null);
                }

                DateTime now = DateTime.Now;
                TimeSpan diff = now - start_time;

                // This has the same timing rule as waitDelete: at least one attempt, a possible
                // overrun of one interval, and a negative timeout stopping after the first wait.
                if (diff.TotalMilliseconds > args.Timeout_ms)
                {
                    return new WaitModifyResult(WaitState.Timeout, ModifyMode.Rename, null, null);
                }

                if (args.PeriodicCallback != null)
                {
                    // The rename callback receives both the old and the new name.
                    args.PeriodicCallback.notifyPeriodically(fnameOld, fnameNew);
                }
            }
        }

        #endregion waitRename

        #region waitOpenStream

        /// <summary>
        /// Opens a file stream using the specified parameters and using a retry-on-access-failure
        /// loop with a specified callback method and a specified timeout.
        /// </summary>
        /// <param name="fname">The name of the file to be opened.</param>
        /// <param name="args">Provides the stream encoding (this is ignored and may be specified as null). Also
        /// specifies the abort event to be monitored during the retry loop, the callback method to be
        /// called periodically during the retry loop, and the timeout duration that must be passed,
        /// in order for the function to return "TimeOut".</param>
        /// <param name="mode">Specifies the mode that is to be used when the file is opened.</param>
        /// <param name="access">Specifies the type of access that will be allowed on the returned stream.</param>
        /// <param name="share">Specifies the type of share access to be allowed on the stream by other stream objects.</param>
        /// <param name="bufferSize">Specifies the file stream's buffer size.</param>
        /// <param name="opts">Specifies the value to be used for the file options parameter.</param>
        /// <returns>An object that reports one of four possible results from this function, and the file stream if the result is 'Success'.</returns>
        /// <summary>
        /// The file is held by another stream: Windows' message, or Mono's ("Sharing violation on
        /// path ...").
        /// </summary>
        private static bool IsSharingViolation(Exception e)
        {
            return e.Message.StartsWith("The process cannot access") || e.Message.StartsWith("Sharing violation");
        }

        public static WaitOpenFileResult waitOpenStream(
            string fname, WaitOpenArgs args, FileMode mode, FileAccess access, FileShare share, int bufferSize,
            FileOptions opts)
        {

            // The start time is taken before path validation, so the validation time counts toward
            // the timeout.
            DateTime start_time = DateTime.Now;

            List<Log.LogEntry> msgs;

            // If the supplied file path does not appear to be valid, report the error.

            if (!PathValidator.isValidWin32FilePath(fname))
            {
                // A malformed path fails before any open attempt. The message is always built for
                // reading, whatever access was requested.
                msgs = PFileAccess.getMessage(fname, PFileAccess.Mode.ForReading, PFileAccess.Result.PathIsMalformed);
                return new WaitOpenFileResult(null, WaitState.Error, msgs, null);
            }

            // No stream has been created yet.

            FileStream stream = null;

            // Repeatedly attempt to create the stream until we have succeeded.

            while (stream == null)
            {
                // Attempt to create the stream.

                Exception exception;
                // On failure the factory returns a null stream and supplies the log messages and
                // the exception through the out parameters. Those messages are passed on in the
                // Error results below.
                stream = FileStreamFactory.createFileStream(
                    fname, mode, access, share, bufferSize, opts, out msgs, out exception);

                // If we succeeded, stop trying.

                if (stream != null)
                {
                    // Only a non-null stream leaves the loop. Every other path either returns or
                    // goes round again.
                    break;
                }

                // Inspect any exceptions that might have been thrown.

                if (exception.GetType() != typeof(IOException))
                {
                    // Unexpected exception is thrown -- really don't know how to find out what happened so just tell
                    // the user.

                    return new WaitOpenFileResult(null, WaitState.Error, msgs, exception);
                }
                else if (!IsSharingViolation(exception))
                {
                    // If the exception we threw was not due to a permission error, report it back and abort.

                    return new WaitOpenFileResult(null, WaitState.Error, msgs, exception);
                }

                // There was a permission error.

                DateTime now = DateTime.Now;
                TimeSpan diff = now - start_time;

                // If the caller requested a non-negative specific timeout (giving up after a finite time), have
                // we passed the timeout? If so, exit the waiting loop.

                if ((args.Timeout_ms >= 0) && (diff.TotalMilliseconds > args.Timeout_ms))
                {
                    // This is a shared static instance with no stream, no messages and no
                    // exception. Several callers may receive the same object.
                    return WaitOpenFileResult.TimeOut;
                }

                // Wait for the specified retry interval or until the caller sets the abort event.

                if (args.AbortEvent == null)
                {
                    // Without an abort event, the sleep cannot be interrupted for the whole
                    // interval.
                    Thread.Sleep(args.RetryInterval_ms);
                }
                else if (args.AbortEvent.WaitOne(args.RetryInterval_ms, false))
                {

                    // Abort event was set -- report back.

                    return WaitOpenFileResult.Aborted;
                }

                // Check again to see if we have passed the timeout.

                now = DateTime.Now;
                diff = now - start_time;

                // The check after the wait returns Timeout without making one more open attempt
                // once the limit has passed. With a timeout of 500 ms and an interval of 200 ms,
                // the attempt near 400 ms is followed by a wait to about 600 ms, and this check
                // ends the loop.
                if ((args.Timeout_ms >= 0) && (diff.TotalMilliseconds > args.Timeout_ms))
                {
                    return WaitOpenFileResult.TimeOut;
                }

                // Call the caller's callback function.

                if (args.PeriodicCallback != null)
                {
                    // The callback only runs after a failed open that will be retried, so a
                    // first-try success never calls it.
                    args.PeriodicCallback.notifyPeriodically(fname);
                }
            }

            // Return with succes.

            return new WaitOpenFileResult(stream);
        }

        #endregion waitOpenStream

        #region WaitState

        /// <summary>
        /// The state of the waiting loop when the function returned.
        /// </summary>
        public enum WaitState
        {
            /// <summary>
            /// Operation succeeded.
            /// </summary>
            Success,
            /// <summary>
            /// Operation failed due to an error.
            /// </summary>
            Error,
            /// <summary>
            /// Operation failed due to a timeout.
            /// </summary>
            Timeout,
            /// <summary>
            /// Operation failed because it was aborted.
            /// </summary>
            Aborted
        }


        #endregion WaitState

        #region ModifyMode

        /// <summary>
        /// The kind fo file modification operation.
        /// </summary>
        public enum ModifyMode
        {
            /// <summary>
            /// File modification is a rename.
            /// </summary>
            Rename,

            /// <summary>
            /// File modification is a delete.
            /// </summary>
            Delete
        }

        #endregion ModifyMode 

        #region WaitModifyResult

        /// <summary>
        /// Encapsulates the result of calling one of the wait/modify methods of FileWaiter.
        /// </summary>
        public class WaitModifyResult
        {
            /// <summary>
            /// The kind of modification that was attempted.
            /// </summary>
            private readonly ModifyMode mode;

            /// <summary>
            /// The wait state returned from the function.
            /// </summary>
            private readonly WaitState waitState;

            /// <summary>
            /// The messages generated during the call, if any.
            /// </summary>
            private readonly List<Log.LogEntry> msgs;

            /// <summary>
            /// The exception generated, if any.
            /// </summary>
            private readonly Exception e;

            /// <summary>
            /// Constructs a WaitModifyResult from the supplied parameters.
            /// </summary>
            /// <param name="waitState">The wait state of the loop.</param>
            /// <param name="mode">What kind of modification was attempted.</param>
            /// <param name="msgs">The message objects generated, if any.</param>
            /// <param name="e">The exception generated, if any.</param>
            public WaitModifyResult(
                WaitState waitState, ModifyMode mode, List<Log.LogEntry> msgs, Exception e)
            {
                // The fields are readonly, so a result never changes after it is built. The
                // message list is stored by reference, not copied.
                this.waitState = waitState;
                this.msgs = msgs;
                this.mode = mode;
                this.e = e;
            }

            /// <summary>
            /// Indicates the kind of modification that was attempted.
            /// </summary>
            public ModifyMode Mode
            {
                get { return mode; }
            }

            /// <summary>
            /// Indicates the state of the wait loop when the function exited.
            /// </summary>
            public WaitState WaitState
            {
                get { return waitState; }
            }

            /// <summary>
            /// Contains the messages generated during the function's execution.
            /// </summary>
            public List<Log.LogEntry> Messages
            {
                get { return msgs; }
            }

            /// <summary>
            /// Contains the exception raised, if any.
            /// </summary>
            public Exception Exception
            {
                get { return e; }
            }

            /// <summary>
            /// Gets a message indicating the nature of the failure that occurred.
            /// </summary>
            /// <param name="fname">The name of the file that was to be modified.</param>
            /// <param name="args">Contains settings for the waiting method, such as timeout, etc.</param>
            /// <returns>A string suitable for end-user display that tells why the operation failed.</returns>
            protected MsgS getFailMessage(string fname, WaitOpenArgs args)
            {
                // Report the appropriate message based on the state of the wait loop.

                WaitState ws = WaitState;
                // The method also has to give wording for Success, so it can describe any outcome.
                // The Timeout wording reads args.Timeout_ms, so args must not be null for that
                // case. The parameter is of type WaitOpenArgs even though the modify methods take
                // WaitModifyArgs.
                switch (ws)
                {
                    case WaitState.Aborted:
                        {
                            switch (mode)
                            {
                                case ModifyMode.Rename:
                                    return Msg.S(
                                        Str.Attempting_to_rename_the_file_R0_was_aborted_by_the_user_.Dflt,
                                        (Name)fname);
                                case ModifyMode.Delete:
                                    return Msg.S(
                                        Str.Attempting_to_delete_the_file_R0_was_aborted_by_the_user_.Dflt,
                                        (Name)fname);
                                default:
                                    // This is only reachable for an integer value cast to
                                    // ModifyMode that is not a declared member.
                                    throw new NotImplementedException(
                                        string.Format(
                                            "Unhandled case {0} for enumeration {1}.",
                                            Enum.GetName(typeof(ModifyMode), mode),
                                            typeof(ModifyMode).FullName
                                            )
                                        );
                            }
                        }

                    case WaitState.Error:
                        {
                            switch (mode)
                            {
                                case ModifyMode.Rename:
                                    return Msg.S(
                                        Str.Attempting_to_rename_the_file_R0_failed_due_to_a_file_minus_access_error_.Dflt,
                                        (Name)fname);
                                case ModifyMode.Delete:
                                    return Msg.S(
                                        Str.Attempting_to_delete_the_file_R0_failed_due_to_a_file_minus_access_error_.Dflt,
                                        (Name)fname);
                                default:
                                    throw new NotImplementedException(
                                        string.Format(
                                            "Unhandled case {0} for enumeration {1}.",
                                            Enum.GetName(typeof(ModifyMode), mode),
                                            typeof(ModifyMode).FullName
                                            )
                                        );
                            }
                        }

                    case WaitState.Timeout:
                        {
                            switch (mode)
                            {
                                case ModifyMode.Rename:
                                    // The timeout shown in the text comes from the args passed
                                    // here, not from the args used by the loop. Both must match
                                    // for the text to be accurate.
                                    return Msg.S(
                                        Str.Access_to_renaming_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_.Dflt,
                                        (Name)fname, args.Timeout_ms);
                                case ModifyMode.Delete:
                                    return Msg.S(
                                        Str.Access_to_delete_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_.Dflt,
                                        (Name)fname, args.Timeout_ms);
                                default:
                                    throw new NotImplementedException(
                                        string.Format(
                                            "Unhandled case {0} for enumeration {1}.",
                                            Enum.GetName(typeof(ModifyMode), mode),
                                            typeof(ModifyMode).FullName
                                            )
                                        );
                            }
                        }

                    case WaitState.Success:
                        {
                            switch (mode)
                            {
                                case ModifyMode.Rename:
                                    return Msg.S(
                                        Str.Renaming_the_file_R0_succeeded_.Dflt,
                                        (Name) fname);
                                case ModifyMode.Delete:
                                    return Msg.S(
                                        Str.Deleting_the_file_R0_succeeded_.Dflt,
                                        (Name)fname);
                                default:
                                    throw new NotImplementedException(
                                        string.Format(
                                            "Unhandled case {0} for enumeration {1}.",
                                            Enum.GetName(typeof(ModifyMode), mode),
                                            typeof(ModifyMode).FullName
                                            )
                                        );
                            }
                        }

                    default:
                        // This is only reachable for an integer value cast to WaitState that is
                        // not a declared member.
                        throw new InvalidOperationException(
                            string.Format(
                                "Unhandled case {0} for enumeration {1}.",
                                Enum.GetName(typeof(WaitState), ws),
                                typeof(WaitState).FullName
                                )
                            );
                }
            }
        }

        #endregion WaitModifyResult

        #region WaitOpenResult

        /// <summary>
        /// Encapsulates results common to functions that open files. Can be sub-classed to report the opened file object.
        /// </summary>
        public abstract class WaitOpenResult
        {
            /// <summary>
            /// Indicates the wait state of the wait loop when the function returned.
            /// </summary>
            private readonly WaitState waitState;

            /// <summary>
            /// The messages generated during the file read, if any.
            /// </summary>
            private readonly List<Log.LogEntry> msgs;

            /// <summary>
            /// The exception generated during file read, if any.
            /// </summary>
            private readonly Exception e;

            /// <summary>
            /// Derived classes must implement this method to return an appropriate message.
            /// </summary>
            /// <param name="fname">The name of the file that was to be opened.</param>
            /// <param name="args">Contains settings for the waiting method, such as timeout, etc.</param>
            /// <returns>A string suitable for end-user display that tells the outcome of the operation.</returns>
            public abstract MsgS getFailMessage(string fname, WaitOpenArgs args);

            /// <summary>
            /// Constructor encapsulates common results for the read functions.
            /// </summary>
            /// <param name="waitState">Indicates the wait state when the file reader/wait loop exited.</param>
            /// <param name="msgs">The messages generated during the file read and string gen process, if any.</param>
            /// <param name="e">The exception generated during file read, if any.</param>
            protected WaitOpenResult(WaitState waitState, List<Log.LogEntry> msgs, Exception e)
            {
                // Derived classes choose the wording through getFailMessage. This base class only
                // holds the state, the messages and the exception.
                this.waitState = waitState;
                this.msgs = msgs;
                this.e = e;
            }

            /// <summary>
            /// Indicates the wait status of the wait loop when the function returned.
            /// </summary>
            public WaitState WaitState
            {
                get { return waitState; }
            }

            /// <summary>
            /// The messages generated during the file read operation, if any.
            /// </summary>
            public List<Log.LogEntry> Messages
            {
                get { return msgs; }
            }

            /// <summary>
            /// The exception generated during the file read, if any.
            /// </summary>
            public Exception Exception
            {
                get { return e;}
            }

            #region getWriteFailMessage

            /// <summary>
            /// Gets a message indicating the nature of the failure that occurred.
            /// </summary>
            /// <param name="fname">The name of the file that was to be written.</param>
            /// <param name="args">Contains settings for the waiting method, such as timeout, etc.</param>
            /// <returns>A string suitable for end-user display that tells why the write failed.</returns>
            protected MsgS getWriteFailMessage(string fname, WaitOpenArgs args)
            {
                // Report the appropriate message based on the state of the wait loop.

                WaitState ws = WaitState;
                // This is a helper that derived classes can use for write-oriented wording. Its
                // Timeout case reads args.Timeout_ms, so args must be non-null for that state.
                switch (ws)
                {
                    case WaitState.Aborted:
                        return Msg.S(
                            Str.Opening_the_file_R0_for_reading_was_aborted_by_the_user_.Dflt,
                            (Name)fname);

                    case WaitState.Error:
                        return Msg.S(
                            Str.Opening_the_file_R0_for_writing_failed_due_to_a_file_minus_access_error_.Dflt,
                            (Name)fname);

                    case WaitState.Timeout:
                        {
                            return Msg.S(
                                Str.Write_minus_access_to_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_.Dflt,
                                (Name)fname, args.Timeout_ms);
                        }

                    case WaitState.Success:
                        return Msg.S(
                            Str.Opening_the_file_R0_for_writing_succeeded_.Dflt, (Name)fname);

                    default:
                        throw new InvalidOperationException(
                            string.Format(
                                "Unhandled case {0} for enumeration {1}.",
                                Enum.GetName(typeof(WaitState), ws),
                                typeof(WaitState).FullName
                                )
                            );
                }
            }

            #endregion getWriteFailMessage

            #region getReadFailMessage

            /// <summary>
            /// Gets a message indicating the nature of the failure that occurred.
            /// </summary>
            /// <param name="fname">The name of the file that was to be read.</param>
            /// <param name="args">Contains settings for the waiting method, such as timeout, etc.</param>
            /// <returns>A string suitable for end-user display that tells why the read failed.</returns>
            protected MsgS getReadFailMessage(string fname, WaitOpenArgs args)
            {
                // Report the appropriate message based on the state of the wait loop.

                WaitState ws = WaitState;
                // This is the read-oriented counterpart. Its Timeout case likewise needs non-null
                // args.
                switch (ws)
                {
                    case WaitState.Aborted:
                        return Msg.S(
                            Str.Opening_the_file_R0_for_reading_was_aborted_by_the_user_.Dflt,
                            (Name)fname);

                    case WaitState.Error:
                        return Msg.S(
                            Str.Opening_the_file_R0_for_reading_failed_due_to_a_file_minus_access_error_.Dflt,
                            (Name)fname);

                    case WaitState.Timeout:
                        {
                            return Msg.S(
                                Str.Read_minus_access_to_the_file_R0_was_still_denied_after_the_specified_timeout_R1_ms_.Dflt,
                                (Name)fname, args.Timeout_ms);
                        }

                    case WaitState.Success:
                        return Msg.S(
                            Str.Opening_the_file_R0_for_reading_succeeded_.Dflt, (Name)fname);

                    default:
                        throw new InvalidOperationException(
                            string.Format(
                                "Unhandled case {0} for enumeration {1}.",
                                Enum.GetName(typeof(WaitState), ws),
                                typeof(WaitState).FullName
                                )
                            );
                }
            }

            #endregion getReadFailMessage

            /// <summary>
            /// This builds an error-type list with the outcome text as entry 0, followed by any
            /// messages gathered during the call. Results with null Messages, such as the TimeOut
            /// and Aborted instances, yield only the outcome text.
            /// </summary>
            public Log.LogEntryList getFullFailMessage(string fname, WaitOpenArgs args)
            {
                Log.LogEntryList es = new Log.LogEntryList(Log.LogType.Error);
                // getFailMessage is called whatever the wait state is, so a Success result
                // produces its success wording inside an error-type list.
                es.add(0, getFailMessage(fname, args));
                if (Messages != null)
                {
                    es.add(1, Messages);
                }
                return es;
            }
        }

        #endregion WaitOpenResult

        #region WaitOpenFileResult

        /// <summary>
        /// Encapsulates the result of calling one of the wait/open methods of FileWaiter that opens
        /// files.
        /// </summary>
        public class WaitOpenFileResult : WaitOpenResult
        {
            /// <summary>
            /// If the result is success, contains the opened file object, otherwise will be null
            /// reference.
            /// </summary>
            private readonly FileStream stream;

            // Predefined conditions.

            /// <summary>
            /// Used to initialize an WaitOpenFileResult with TimeOut as the wait state.
            /// </summary>
            public static readonly WaitOpenFileResult TimeOut =
                new WaitOpenFileResult(null, WaitState.Timeout, null, null);

            /// <summary>
            /// Used to initialize an WaitOpenFileResult with Aborted as the wait state.
            /// </summary>
            public static readonly WaitOpenFileResult Aborted =
                new WaitOpenFileResult(null, WaitState.Aborted, null, null);

            /// <summary>
            /// Constructs a successful WaitOpenFileResult from the supplied FileStream object.
            /// </summary>
            /// <param name="stream">The FileStream object to encapsulate.</param>
            public WaitOpenFileResult(FileStream stream)
                : base(WaitState.Success, null, null)
            {
                // The success constructor rejects null, so a Success result built through it
                // always carries a stream. The general constructor below has no such check.
                if (stream == null)
                {
                    throw new ArgumentNullException();
                }
                this.stream = stream;
            }

            /// <summary>
            /// Constructs a WaitOpenFileResult from the supplied parameters.
            /// </summary>
            /// <param name="stream">The stream object associated with the file read, if any.</param>
            /// <param name="waitState">The wait state of the loop.</param>
            /// <param name="msgs">The message objects generated, if any.</param>
            /// <param name="e">The exception generated, if any.</param>
            public WaitOpenFileResult(
                FileStream stream, WaitState waitState, List<Log.LogEntry> msgs, Exception e)
                : base (waitState, msgs, e)
            {
                // Any combination of stream and state is accepted here. Callers pass null for the
                // stream on every non-success path.
                this.stream = stream;
            }

            /// <summary>
            /// Contains the file object that results if the read was a success.
            /// </summary>
            public FileStream Stream
            {
                get { return stream; }
            }

            /// <summary>
            /// This always uses the reading wording, whatever FileAccess was used to open the
            /// stream.
            /// </summary>
            public override MsgS getFailMessage(string fname, WaitOpenArgs args)
            {
                return getReadFailMessage(fname, args);
            }
        }

        #endregion WaitOpenFileResult

        #region class WaitArgs

        /// <summary>
        /// Encapsulates objects used to control the behavior of the waiting functions.
        /// </summary>
        public abstract class WaitArgs
        {
            /// <summary>
            /// The wait event to place the thread in a wait lock between retries.
            /// </summary>
            private readonly EventWaitHandle abortEvent;

            /// <summary>
            /// A callback that will be called periodically while waiting.
            /// </summary>
            private readonly PeriodicWaitCallback periodicCallback;

            /// <summary>
            /// The maximum amount of time to wait in a wait lock.
            /// </summary>
            private readonly int timeout_ms;

            /// <summary>
            /// While waiting, the amount of time to delay between tries.
            /// </summary>
            private readonly int retry_interval_ms;

            /// <summary>
            /// Construct a WaitArgs object from the supplied parameters.
            /// </summary>
            /// <param name="abortEvent">The wait event to place the thread in a wait lock between retries.</param>
            /// <param name="periodicCallback">A callback that will be called periodically while waiting.</param>
            /// <param name="timeout_ms">The maximum amount of time to wait in a wait lock.</param>
            /// <param name="retry_interval_ms">While waiting, the amount of time to delay between tries.</param>
            public WaitArgs(
                    EventWaitHandle abortEvent, PeriodicWaitCallback periodicCallback, int timeout_ms, int retry_interval_ms)
            {
                // Nothing is validated here. A retry interval below -1 makes Thread.Sleep or
                // WaitOne throw ArgumentOutOfRangeException when the loop first waits. A value of
                // -1 waits with no limit unless the abort event is signalled.
                this.abortEvent = abortEvent;
                this.periodicCallback = periodicCallback;
                this.timeout_ms = timeout_ms;
                this.retry_interval_ms = retry_interval_ms;
            }

            /// <summary>
            /// The wait event to place the thread in a wait lock between retries.
            /// </summary>
            public EventWaitHandle AbortEvent
            {
                get { return abortEvent;}
            }

            /// <summary>
            /// A callback that will be called periodically while waiting.
            /// </summary>
            public PeriodicWaitCallback PeriodicCallback
            {
                get { return periodicCallback; }
            }

            /// <summary>
            /// The maximum amount of time to wait in a wait lock.
            /// </summary>
            public int Timeout_ms
            {
                get { return timeout_ms; }
            }

            /// <summary>
            /// While waiting, the amount of time to delay between tries.
            /// </summary>
            public int RetryInterval_ms
            {
                get { return retry_interval_ms; }
            }
        }

        #endregion class WaitArgs

        #region class WaitModifyArgs

        /// <summary>
        /// Encapsulates objects used to control the behavior of the waiting functions.
        /// </summary>
        public class WaitModifyArgs : WaitArgs
        {
            /// <summary>
            /// Construct a WaitModifyArgs object from the supplied parameters.
            /// </summary>
            /// <param name="abortEvent">The wait event to place the thread in a wait lock between retries.</param>
            /// <param name="periodicCallback">A callback that will be called periodically while waiting.</param>
            /// <param name="timeout_ms">The maximum amount of time to wait in a wait lock.</param>
            /// <param name="retry_interval_ms">While waiting, the amount of time to delay between tries.</param>
            public WaitModifyArgs(
                EventWaitHandle abortEvent, PeriodicWaitCallback periodicCallback, int timeout_ms, int retry_interval_ms)
                : base(abortEvent, periodicCallback, timeout_ms, retry_interval_ms)
            {}
        }

        #endregion class WaitModifyArgs

        #region class WaitOpenArgs

        /// <summary>
        /// Encapsulates objects used to control the behavior of the waiting functions.
        /// </summary>
        public class WaitOpenArgs : WaitArgs
        {
            /// <summary>
            /// Determines the text encoding of the returned stream if the mode is text, or if the mode is binary, the encoding to be placed in the 
            /// returned StreamReader's "CurrentEncoding" field.
            /// </summary>
            private readonly Encoding encoding;

            /// <summary>
            /// Construct a WaitOpenArgs object from the supplied parameters.
            /// </summary>
            /// <param name="encoding">Determines the text encoding of the returned stream if the mode is text, or if the mode is binary, the encoding to be placed in the 
            /// returned StreamReader's "CurrentEncoding" field.</param>
            /// <param name="abortEvent">The wait event to place the thread in a wait lock between retries.</param>
            /// <param name="periodicCallback">A callback that will be called periodically while waiting.</param>
            /// <param name="timeout_ms">The maximum amount of time to wait in a wait lock.</param>
            /// <param name="retry_interval_ms">While waiting, the amount of time to delay between tries.</param>
            public WaitOpenArgs(
                Encoding encoding,
                EventWaitHandle abortEvent,
                PeriodicWaitCallback periodicCallback,
                int timeout_ms,
                int retry_interval_ms)
                : base(abortEvent, periodicCallback, timeout_ms, retry_interval_ms)
            {
                // The encoding may be null. waitOpenStream never reads it.
                this.encoding = encoding;
            }

            /// <summary>
            /// Encoding A representation of the file's encoding.
            /// </summary>
            public Encoding Encoding
            {
                get { return encoding; }
            }
        }

        #endregion class WaitOpenArgs
    }
}
