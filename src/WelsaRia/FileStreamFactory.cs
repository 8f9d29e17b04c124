/*
 * Opens files for appending, overwriting or reading and, instead of letting I/O exceptions escape,
 * turns each failure into a null result plus the caught exception and a message list built by
 * PFileAccess.getMessage for the matching cause. The short overloads only fill in defaults and
 * forward to the full createAppendStream, createFileStream or createReadStream. The throwing
 * variants of createWriteStream and createReadStream turn a null result back into an exception
 * that wraps the captured one. createWriteStream can clear a read-only flag first and then reuses
 * createAppendStream in overwrite mode, and checkReadStream opens and closes a file only to report
 * whether it is readable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WelsaRia
{
    using Logging;
    using PMsgList = System.Collections.Generic.List<Selmerix.Localization.Msg>;
    using LogEntryList = System.Collections.Generic.List<Logging.Log.LogEntry>;
    using LogEntry = Logging.Log.LogEntry;

    public static class FileStreamFactory
    {
        /// <summary>
        /// Defaults the encoding to Encoding.Unicode, which is UTF-16 little-endian, so a caller
        /// that needs UTF-8 or another encoding must use an overload taking an Encoding.
        /// </summary>
        public static StreamWriter createAppendStream(string fullFileName, bool overwrite, FileShare share, out LogEntryList msgs, out Exception e)
        {
            return createAppendStream(fullFileName, overwrite, share, out msgs, out e, Encoding.Unicode);
        }

        /// <summary>
        /// Drops the captured exception, so the caller learns of a failure only from a null result
        /// and from msgs.
        /// </summary>
        public static StreamWriter createAppendStream(string fullFileName, bool overwrite, FileShare share, out LogEntryList msgs)
        {
            Exception e;
            return createAppendStream(fullFileName, overwrite, share, out msgs, out e);
        }

        /// <summary>
        /// Keeps the caller's encoding but discards the captured exception.
        /// </summary>
        public static StreamWriter createAppendStream(string fullFileName, bool overwrite, FileShare share, out LogEntryList msgs, Encoding encoding)
        {
            Exception e;
            return createAppendStream(fullFileName, overwrite, share, out msgs, out e, encoding);
        }

        /// <summary>
        /// Fixes overwrite to false, so this form always appends and never truncates, and it uses
        /// the UTF-16 default encoding.
        /// </summary>
        public static StreamWriter createAppendStream(string fullFileName, FileShare share, out LogEntryList msgs)
        {
            Exception e;
            return createAppendStream(fullFileName, false, share, out msgs, out e);
        }

        //never throws (on any error condition) as long as the file name is not null.
        public static StreamWriter createAppendStream(string fullFileName, bool overwrite, FileShare share, out LogEntryList msgs, out Exception e, Encoding encoding)
        {
            if (fullFileName == null)
            {
                throw new ArgumentNullException("File name must not be null");
            }
            // stream stays null on every failure path, so callers test the return value, while e
            // and msgs start as null and stay null after a successful open.
            StreamWriter stream = null;
            e = null;
            msgs = null;
            // When the path names an existing folder, a folder-instead-of-file message is stored
            // before the open is tried, and if the open then fails, the catch that handles it
            // assigns msgs again.
            if (!File.Exists(fullFileName))
            {
                if (Directory.Exists(fullFileName))
                {
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.ExpectedFileButFoundFolder);
                }
            }
            try
            {
                // overwrite selects FileMode.Create, which creates the file or truncates it to
                // zero length. Otherwise FileMode.Append creates a missing file and positions at
                // its end, a mode the framework accepts only together with FileAccess.Write.
                FileStream fs = new FileStream(fullFileName, overwrite ? FileMode.Create : FileMode.Append, FileAccess.Write, share);
                stream = new StreamWriter(fs, encoding);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access denial is split by the read-only attribute: an existing file with
                // ReadOnly set yields FileIsReadOnly, and anything else yields
                // AccessPermissionDenied.
                e = ex;
                if (File.Exists(fullFileName) && FileAttributes.ReadOnly == (File.GetAttributes(fullFileName) & FileAttributes.ReadOnly))
                {
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.FileIsReadOnly);
                }
                else
                {
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.AccessPermissionDenied);
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                // DirectoryNotFoundException derives from IOException, so this catch has to come
                // before the IOException one or a missing folder would be reported as malformed or
                // unknown.
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.FolderDoesNotExist);
            }
            catch (IOException ex)
            {
                e = ex;
                // A general IOException is put down to a malformed path only when PathValidator
                // rejects the name. Otherwise the cause is Unknown, and in both cases the
                // exception is handed to the message.
                if (!PathValidator.isValidWin32FilePath(fullFileName))
                {
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.PathIsMalformed, e);
                }
                else
                {
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.Unknown, e);
                }
            }
            catch (System.Security.SecurityException ex)
            {
                // Reported like an access denial, but without the exception attached to the
                // message.
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.AccessPermissionDenied);
            }
            catch (Exception ex)
            {
                // Catches everything left, for example the ArgumentException the FileStream
                // constructor raises for an empty name, so the method returns null instead of
                // throwing.
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.Unknown, e);
            }
            return stream;
        }

        /// <summary>
        /// Clears a read-only attribute when forceRW is set and then opens in overwrite mode, so
        /// any existing content is truncated. Example: attributes ReadOnly|Archive become Archive,
        /// because the subtraction removes exactly the bit just checked to be set.
        /// </summary>
        private static StreamWriter createWriteStream(string fullFileName, bool forceRW, FileShare share, out LogEntryList msgs, out Exception e)
        {
            msgs = null;
            e = null;
            if (File.Exists(fullFileName))
            {
                try
                {
                    FileAttributes attrs = File.GetAttributes(fullFileName);
                    if (forceRW && (attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attrs -= FileAttributes.ReadOnly;
                    }
                    // Runs even when forceRW is false or the bit was clear, then rewriting the
                    // unchanged attributes.
                    File.SetAttributes(fullFileName, attrs);
                }
                catch (Exception ex)
                {
                    e = ex;
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForWriting, PFileAccess.Result.Unknown, e);
                }
            }
            // Always passes overwrite true (FileMode.Create), and the msgs and e this call assigns
            // are what the caller receives.
            return createAppendStream(fullFileName, true, share, out msgs, out e);
        }

        public static StreamWriter createWriteStream(string fullFileName, bool forceRW, FileShare share, out LogEntryList msgs)
        {
            Exception e; return createWriteStream(fullFileName, forceRW, share, out msgs, out e);
        }

        /// <summary>
        /// Throws a plain Exception wrapping the captured one when opening fails, so the messages
        /// are not passed on.
        /// </summary>
        public static StreamWriter createWriteStream(string fullFileName, bool forceRW, FileShare share)
        {
            Exception e;
            LogEntryList msgs;
            StreamWriter ret = createWriteStream(fullFileName, forceRW, share, out msgs, out e);
            if (ret == null)
            {
                throw new Exception("Creating write stream failed", e);
            }
            return ret;
        }

        /// <summary>
        /// Gives full control over mode, access, sharing, buffer size and options, while the access
        /// value only decides whether messages speak of reading or writing.
        /// </summary>
        public static FileStream createFileStream(string fullFileName, FileMode mode, FileAccess access, FileShare share, int buffersize, FileOptions options, out LogEntryList msgs, out Exception e)
        {
            FileStream stream = null;
            msgs = null;
            e = null;
            PFileAccess.Mode pAccess;
            // ReadWrite is reported as writing, the same as Write.
            switch (access)
            {
                case FileAccess.ReadWrite:
                    pAccess = PFileAccess.Mode.ForWriting;
                    break;
                case FileAccess.Read:
                    pAccess = PFileAccess.Mode.ForReading;
                    break;
                case FileAccess.Write:
                    pAccess = PFileAccess.Mode.ForWriting;
                    break;
                default:
                    // Reached only with a FileAccess value outside the three defined ones, for
                    // example one cast from an integer.
                    throw new NotImplementedException(string.Format("Unhandled case: {0} in enumeration {1}", Enum.GetName(typeof(FileAccess), access), typeof(FileAccess).FullName));
            }

            //edge case: this would throw some other exception.
            if (FileMode.CreateNew == mode && File.Exists(fullFileName))
            {
                // This early return leaves e null while returning null, so a caller cannot use e
                // alone to detect failure.
                msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.FileAlreadyExists, e);
                return null;
            }

            try
            {
                stream = new FileStream(fullFileName, mode, access, share, buffersize, options);
            }

            catch (FileNotFoundException ex)
            {
                // FileNotFoundException is also an IOException and arises for modes that need an
                // existing file, such as Open or Truncate, so it is caught first to get its own
                // message.
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.FileDoesNotExist);
            }
            catch (UnauthorizedAccessException ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.AccessPermissionDenied);
            }
            catch (DirectoryNotFoundException ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.FolderDoesNotExist);
            }
            catch (IOException ex)
            {
                e = ex;
                if (!PathValidator.isValidWin32FilePath(fullFileName))
                {
                    msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.PathIsMalformed, e);
                }
                else
                {
                    msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.Unknown, e);
                }
            }
            catch (System.Security.SecurityException ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.AccessPermissionDenied);
            }
            catch (Exception ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, pAccess, PFileAccess.Result.Unknown, e);
            }
            // Null on every caught failure, while msgs and e stay null on success.
            return stream;
        }

        //never throws.
        public static StreamReader createReadStream(string fullFileName, out LogEntryList msgs, out Exception e)
        {
            // On any failure the result is null and msgs and e describe the cause. There is no
            // null-name check here, so a null name ends up in the final catch as Unknown.
            StreamReader stream = null;
            msgs = null;
            e = null;

            try
            {
                // FileShare.Read lets other handles read but makes opens for writing fail while
                // this one is open. The StreamReader picks the encoding from a byte-order mark and
                // falls back to UTF-8 when there is none.
                FileStream fs = new FileStream(fullFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                stream = new StreamReader(fs, true);
            }
            catch (UnauthorizedAccessException ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForReading, PFileAccess.Result.AccessPermissionDenied);
            }
            catch (DirectoryNotFoundException ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForReading, PFileAccess.Result.FolderDoesNotExist);
            }
            catch (IOException ex)
            {
                e = ex;
                if (!PathValidator.isValidWin32FilePath(fullFileName))
                {
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForReading, PFileAccess.Result.PathIsMalformed, e);
                }
                else
                {
                    msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForReading, PFileAccess.Result.Unknown, e);
                }
            }
            catch (System.Security.SecurityException ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForReading, PFileAccess.Result.AccessPermissionDenied);
            }
            catch (Exception ex)
            {
                e = ex;
                msgs = PFileAccess.getMessage(fullFileName, PFileAccess.Mode.ForReading, PFileAccess.Result.Unknown, e);
            }
            return stream;
        }

            //never throws.
        public static bool checkReadStream(string fullFileName, PMsgList info)
        {
            // Returns true only after the file was actually opened and closed. Each failure
            // reports its cause through the getMessage overload taking info and returns false.
            bool success = false;
            try
            {
                // Missing files and folders are answered without any open attempt, so a folder
                // gives ExpectedFileButFoundFolder rather than an access error.
                if (!File.Exists(fullFileName))
                {
                    if (Directory.Exists(fullFileName))
                    {
                        PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.ExpectedFileButFoundFolder, null);
                        return false;
                    }
                    PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.FileDoesNotExist, null);
                    return false;
                }
                // The reader is opened and disposed at once, so the empty block serves only to
                // raise the exceptions an unreadable file would cause and to release the handle
                // straight away.
                using (StreamReader stream = new StreamReader(fullFileName, true))
                {
                }
                success = true;
            }
            catch (UnauthorizedAccessException e)
            {
                PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.AccessPermissionDenied, e);
            }
            catch (DirectoryNotFoundException e)
            {
                PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.FolderDoesNotExist, e);
            }
            catch (IOException e)
            {
                if (!PathValidator.isValidWin32FilePath(fullFileName))
                {
                    PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.PathIsMalformed, e);
                }
                else
                {
                    PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.Unknown, e);
                }
            }
            catch (System.Security.SecurityException e)
            {
                PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.AccessPermissionDenied, e);
            }
            catch (Exception e)
            {
                PFileAccess.getMessage(fullFileName, info, PFileAccess.Result.Unknown, e);
            }
            return success;
        }

        /// <summary>
        /// Discards the captured exception and returns null on failure.
        /// </summary>
        public static StreamReader createReadStream(string fullFileName, out  LogEntryList msgs)
        {
            Exception e;
            return createReadStream(fullFileName, out msgs, out e);
        }

        /// <summary>
        /// Throws an IOException wrapping the captured exception when opening fails, so the
        /// messages are not passed on, and the overload with msgs keeps them.
        /// </summary>
        public static StreamReader createReadStream(string fullFileName)
        {
            LogEntryList msgs;
            Exception e;
            StreamReader ret = createReadStream(fullFileName, out msgs, out e);
            if (ret == null)
            {
                throw new IOException("Opening file for reading failed.", e);
            }
            return ret;
        }
    }
}
