/*
 * Turns real-time error reports into log messages and, for internal errors, a notification to all
 * listeners of the internal-error notifier. Report is the entry point. File-content errors go to
 * ReportToUser, which logs a fixed three-line message. Every other report gets a dump mode from
 * its source, and that mode picks the severity, the lines written and whether the notifier fires.
 * Exceptions raised while reporting go to the default exception handler, which decides whether
 * they are rethrown.
 */
using System;
using Misc.Text;
using static Misc.Text.Message;
using Selmerix.Localization;
using Misc.EventHandling;
using Misc.Exceptions;
using static RemoteClassLib.RemoteCommands;

namespace Lane_GUI
{
    static class Lane_GUI_RTErrorReports
    {
        /// <summary>
        /// Combinable bit flags. For real-time sources the report's code is cast straight to this
        /// type, so its bits are read with these values.
        /// </summary>
        [Flags]
        private enum MessageDumpMode
        {
            eMDM_none = 0,
            eMDM_trace = 0x0001,
            eMDM_log = 0x0002,
            eMDM_no_gui = 0x0004,
            eMDM_internal_error = 0x0008,
            eMDM_internal_warning = 0x0010,
            eMDM_diagnostic = 0x0020,
            eMDM_max_count_reached = 0x0100,

            /// <summary>
            /// Used for default-source reports: 0x0002 | 0x0001 | 0x0008 = 0x000B, so those reports
            /// always trigger the internal-error notification.
            /// </summary>
            eMDM_default_error = eMDM_log | eMDM_trace | eMDM_internal_error
        }

        static void ReportToUser(RTErrorReport report)
        {
            // Guard so the method acts only on file-content errors, even if it is called with
            // another type.
            if (report._ErrorType != RTErrorReport.ErrorType.eET_file_content_error)
                return;
            Recorder msgs = new Recorder();
            msgs.add(MsgType.Error, Msg.S(Str.File_content_is_not_valid_.Dflt));
            msgs.add(MsgType.Error, Msg.F(Str.R0_eq_R1.NameValue,
                                                  (ArgBase)Str.File.Storage, (Name)report._Message));
            msgs.add(MsgType.Info, Msg.L("@RT Error source: File {0}, Line {1}", report._File, report._Line));
            msgs.writeToLog();
            InternalErrorNotifier.Instance().TriggerNotifyAll();
        }
        static public void Report(RTErrorReport report)
        {
            try
            {
                if (report._ErrorType == RTErrorReport.ErrorType.eET_file_content_error)
                {
                    ReportToUser(report);
                    return;
                }
                Recorder msgs = new Recorder();
                MsgType eMsgType = MsgType.Warning;
                MessageDumpMode eMDM;
                if (report._Source == RTErrorReport.Source.eS_default)
                {
                    eMDM = MessageDumpMode.eMDM_default_error;
                }
                else if (report._Source == RTErrorReport.Source.eS_real_time_error)
                {
                    // Example: code 0x0022 sets the log and diagnostic bits, which gives Info
                    // messages and no notification.
                    eMDM = (MessageDumpMode)report._Code;
                }
                else
                    throw new IllegalDefaultCase(report._Source); 
                bool bInternalError = (eMDM & MessageDumpMode.eMDM_internal_error) == MessageDumpMode.eMDM_internal_error;
                bool bInternalWarning = (eMDM & MessageDumpMode.eMDM_internal_warning) == MessageDumpMode.eMDM_internal_warning;
                bool bDiagnostic = (eMDM & MessageDumpMode.eMDM_diagnostic) == MessageDumpMode.eMDM_diagnostic;
                // The max-count state can come from either the mode bit or the report's own flag.
                bool bMaxReached = (eMDM & MessageDumpMode.eMDM_max_count_reached) == MessageDumpMode.eMDM_max_count_reached || (report._Flags & RTErrorReport.Flags.eF_max_count_reached) == RTErrorReport.Flags.eF_max_count_reached;
                if (bInternalWarning)
                    eMsgType = MsgType.InternalWarning;
                // Tested after the internal-warning bit, so a report carrying both bits is logged
                // as Info.
                if (bDiagnostic)
                    eMsgType = MsgType.Info;

                // A null or blank message or file adds no line. A report with neither, and no
                // max-count state, adds nothing to the recorder.
                string sMessage = report._Message ?? "";
                sMessage = sMessage.Trim();
                if (sMessage != "")
                    msgs.add(eMsgType, Msg.L("@RT Error, message = {0}", sMessage));
                string sFile = report._File ?? "";
                sFile = sFile.Trim();
                if(sFile != "")
                    msgs.add(eMsgType, Msg.L("@File = {0}, line = {1}", sFile, report._Line));
                if (bMaxReached)
                    msgs.add(eMsgType, Msg.L("@Max. allowed log entries reached for this message and location - disabled until on-line again."));
                msgs.writeToLog();
                if (bInternalError)
                   InternalErrorNotifier.Instance().TriggerNotifyAll();
            }
            catch (Exception exc)
            {
                // An unknown source throws inside the try and lands here as well. The handler's
                // result decides whether the exception is rethrown.
                if (DefaultExceptionHandler.Handle(exc))
                    throw;
            }
        }
    }
}
