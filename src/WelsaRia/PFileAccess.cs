/*
 * Turns the result of a file or folder access attempt into error log entries: a general header at
 * level 0 followed by detail lines at level 1. The list-producing overloads choose the header from
 * the access mode, then delegate to the shared detail builder, which adds a line quoting the path
 * and one or more lines explaining the result. An unknown result can be refined to an in-use
 * result when the exception carries file-locking details. checkReadAccess also filters a set of
 * paths down to those whose read check passes, collecting messages for the rest.
 */
using System;
using System.Collections.Generic;
using Logging;
using Selmerix;
using static Logging.Log;
using Selmerix.Localization;

namespace WelsaRia
{
  public static class PFileAccess
  {
    [Flags]
    public enum Mode
    {
      ForReading = 0,
      ForWriting = 1
    }

    public enum DirectoryMode {
      Creating, Reading
    }

    public enum Result
    {
      Undefined_ = 0
     ,Success
     ,AccessPermissionDenied
     ,FolderAccessPermissionDenied
     ,FileIsReadOnly
     ,FolderDoesNotExist
     ,FolderAlreadyExists
     ,PathIsInvalid
     ,PathIsMalformed
     ,FileDoesNotExist
     ,FileAlreadyExists
     ,ExpectedFolderButFoundFile
     ,ExpectedFileButFoundFolder
     ,FullPathRequired
     ,NameTooLong
     ,FileIsInUse
     ,FolderIsInUse
     ,Unknown
     ,InternalError
    }

    public static List<LogEntry> getMessage
    (string fileName, Mode mode, Result far)
    { return getMessage(fileName, mode, far, null) ; }


    public static List<LogEntry> getMessage
    (string fileName, Mode mode, Result far, ExceptionInfo e)
    {
      // For an unknown result, any extra details found for the exception are stored on it; if they
      // show a file lock the result becomes FileIsInUse, so the detail builder lists the holding
      // processes instead of the raw exception text.
      if(far==Result.Unknown) {
        ExceptionInfo.AdditionalInfo ei =
           ExceptionInfo.CheckForAdditionalInfo(e);
        if(ei!=null) {
          e.Info = ei;
          if(ei.ContainsFileLockingInfo)
            far = Result.FileIsInUse;
        }
      }
      List<LogEntry> entries = new List<LogEntry>();
      // ForWriting picks the reading-and-writing header, ForReading the reading-only one; any
      // other mode value falls through to the writing-only header.
      MsgS general = (mode == Mode.ForWriting ?
            new MsgS(Str.Unable_to_open_file_for_reading_and_writing_.Dflt)
        :	mode == Mode.ForReading ?
            new MsgS(Str.Unable_to_open_file_for_reading_.Dflt)
        :	new MsgS(Str.Unable_to_open_file_for_writing_.Dflt));
      // The header sits at level 0; each detail message from the builder follows at level 1.
      entries.Add(new LogEntry(LogType.Error, 0 , general));

      List<Msg> children = new List<Msg>();
      getMessage(fileName, children, far, e);
      foreach(Msg child in children)
        entries.Add(new LogEntry(LogType.Error, 1, child));
      return entries;
    }

    /// <summary>
    /// Folder variant: the header comes from the creating or reading mode, and any other enum value
    /// throws.
    /// </summary>
    public static List<LogEntry> getMessage
      (string folderName, DirectoryMode mode, Result far, ExceptionInfo e)
    {
      List<LogEntry> entries = new List<LogEntry>();
      MsgS general=null;
      switch(mode) {
        case DirectoryMode.Creating: general = 
            Msg.S(Str.Unable_to_create_folder_.FileSystem);
          break;
        case DirectoryMode.Reading: general = 
            Msg.S(Str.Unable_to_read_folder_.FileSystem);
          break;
        default: throw new InvalidOperationException
            (String.Format("Illegal default case for value {0}",mode));
      }
      entries.Add(new LogEntry(LogType.Error, 0, general));

      List<Msg> children = new List<Msg>();
      getMessage(folderName, children, far, e);
      foreach(Msg child in children)
        entries.Add(new LogEntry(LogType.Error, 1, child));
      return entries;
    }

    /// <summary>
    /// Uses the file wording for results whose text differs between files and folders
    /// (FileAlreadyExists, FullPathRequired, NameTooLong).
    /// </summary>
    public static void getMessage
     (string filename, List<Msg> children, Result far, ExceptionInfo e)
    {getMessage(filename,children,far,e,false);}

    public static void getMessage
     (string filename, List<Msg> children, Result far, ExceptionInfo e
     , bool isFolderAccess)
    {
      // Success adds nothing, leaving the list unchanged.
      if(far==Result.Success) return;

      // Every other result starts with a line quoting the path, followed by the reason lines
      // below.
      children.Add(Msg.L("@'{0}'", filename));

      switch(far)
        {
        case Result.AccessPermissionDenied:
          children.Add(Msg.S(Str.You_do_not_have_permission_to_access_the_file_or_it_may_already_be_open_in_another_program_.Dflt));
          break;

        case Result.FolderAccessPermissionDenied:
          children.Add(Msg.S(Str.You_do_not_have_permission_to_access_the_folder_.Dflt));
          break;

        case Result.FileIsReadOnly:
          children.Add(Msg.S(Str.The_file_is_read_minus_only_.Dflt));
          break;

        case Result.FolderDoesNotExist:
          children.Add(Msg.S(Str.The_folder_does_not_exist_.Dflt));
          break;

        case Result.FolderAlreadyExists:
          children.Add(Msg.S(Str.The_folder_already_exists_.Dflt));
          break;

        case Result.PathIsInvalid:
          children.Add(Msg.S(Str.The_path_is_invalid_.FileSystem));
          break;

        case Result.PathIsMalformed:
          children.Add(Msg.S(Str.The_path_is_not_a_valid_Windows_file_or_directory_path_.Dflt));
          break;

        case Result.FileDoesNotExist:
          children.Add(Msg.S(Str.The_file_does_not_exist_.Dflt));
          break;

        case Result.FileAlreadyExists:
          if(isFolderAccess) {
            children.Add(Msg.S(Str.A_file_with_the_same_name_already_exists_.Dflt));
          } else {
            children.Add(Msg.S(Str.The_file_already_exists_.Dflt));
          }
          break;

        case Result.InternalError:
          children.Add(Msg.S(Str.An_internal_error_occured_.Period));
          break;

        case Result.ExpectedFileButFoundFolder:
          children.Add(Msg.S(Str.Expected_a_file_but_found_a_folder_.Dflt));
          break;

        case Result.ExpectedFolderButFoundFile:
          children.Add(Msg.S(Str.Expected_a_folder_but_found_a_file_.Dflt));
          break;

        case Result.FullPathRequired:
          if(isFolderAccess) {
            children.Add(Msg.S(Str.The_folder_must_be_specified_completely_.FileSystem));
          } else {
            children.Add(Msg.S(Str.The_file_name_must_be_specified_including_folder_and_extension_.Dflt));
          }
          break;

        // The limits shown are fixed at 248 for folders and 260 for files; for example a
        // 300-character file name yields a message reporting 260 and 300, while a null name gets
        // the variant without numbers.
        case Result.NameTooLong:
          if(isFolderAccess) {
            if(filename!=null) 
              children.Add(
                Msg.S(Str.The_path_of_the_folder_is_too_long_max_R0_characters_found_R1_characters_.Dflt
                 ,248,filename.Length)
                );
            else
              children.Add(
                Msg.S(Str.The_path_of_the_folder_is_too_long_.Dflt)
                );
          } else {
            if(filename!=null) 
              children.Add(
                Msg.S(Str.The_filename_is_too_long_max_R0_characters_found_R1_characters_.Dflt
                 ,260,filename.Length)
                );
            else
              children.Add(
                Msg.S(Str.The_file_name_is_too_long_.Dflt)
                );
          }
          break;

        case Result.FileIsInUse:
        case Result.FolderIsInUse:
          StrID_F fileAspect;
          if(far==Result.FileIsInUse) {
            children.Add(Msg.S(Str.The_file_is_in_use_by_a_different_process_.Dflt));
            fileAspect = Str.File.Storage;
          } else {
            children.Add(Msg.S(Str.The_folder_is_in_use_by_a_different_process_.Dflt));
            fileAspect = Str.Folder.File;
          }
          // Each file in the exception's lock details adds one line naming the file and one line
          // per holding process; one file held by two processes therefore adds three lines after
          // the in-use text.
          if(e!=null && e.Info!=null)
            foreach(KeyValuePair<string,HashSet<string>> file2process 
                in e.Info.ProcessesHoldingFileByFile
            )
            { children.Add(Msg.F(Str.R0_eq_R1.NameValue,(StrID)fileAspect,(Name)file2process.Key));
              foreach(string process in file2process.Value) {
                children.Add(Msg.F(Str.R0_eq_R1.NameValue
                  ,Msg.F(Term.Process.Dflt),(Name)process)
                );
              }
            }
          break;

        case Result.Unknown:
          // An unknown result needs the exception, whose message is appended untranslated.
          if(e==null || e.EX==null)
            throw new ArgumentException("FileAccess.Result.Unknown requires an exception parameter.");
          children.Add(Msg.S(Str.Specific_reason_English_only_.Error));
          children.Add(Msg.L("@"+e.EX.Message));
          break;

        // Undefined_ and any value not listed above throw.
        default: throw new InvalidOperationException(" case for value: "+far);
        }
    }

    
    public static List<string> checkReadAccess
     (System.Collections.Generic.IEnumerable<string> fullFileNames, out List<LogEntry>msgs)
    {
      // msgs stays null when no check produces a message, so callers must test it before use.
      msgs = null;
      List<Msg> msgList = new List<Msg>();
      List<string> readableFiles = new List<string>();
      foreach(string fullFileName in fullFileNames)
        if(FileStreamFactory.checkReadStream(fullFileName,msgList))
          readableFiles.Add(fullFileName);

      if(msgList.Count>0)  {
        msgs = new List<LogEntry>();
        msgs.Add(new LogEntry(LogType.Error
          ,0,(LocalizableMsg)Msg.S(Str.The_following_files_can_not_be_opened_for_reading_.Dflt)));
        const LogType lt = LogType.Error;
        // Each message is cast to its concrete kind so the matching LogEntry constructor is
        // chosen.
        foreach(Msg msg in msgList) {
          if(msg is NonLocalizableMsg) {
            msgs.Add(new LogEntry(lt,1,(NonLocalizableMsg)msg));
          } else {
            msgs.Add(new LogEntry(lt,1,(LocalizableMsg)msg));
          }
        }        
      }
      return readableFiles;
    }

  }
}
