/*
 * Makes a numbered backup copy of a file beside it, named name.####.bak with the next free number,
 * and reports problems into the given message recorder.
 */
using System.IO;

using Selmerix.Localization;

namespace Misc.File
{
    public static class Backup
    {
        public static bool perform(FileName fname, Misc.Text.Message.Recorder msgs)
        {
            string baseDirectory = System.IO.Path.GetDirectoryName((string)fname);
            string filename = System.IO.Path.GetFileName((string)fname);

            string sPatternForBackupFiles = filename + ".####.bak";
            // This is the length of the fixed leading part, which is just the file name: for
            // data.xml the pattern is data.xml.####.bak and this value is 8.
            int sizeOfPatternNonVariableParts = sPatternForBackupFiles.Length - ".####.bak".Length;
            string backupnm = NumberedFileName.FindNext(baseDirectory, sPatternForBackupFiles, sizeOfPatternNonVariableParts);
            // An empty name means no number is left for this pattern, so nothing is copied.
            if (backupnm == "")
            {
                msgs.add(Msg.L("@Numbers of backup digits are exhausted for pattern '{0}'", sPatternForBackupFiles));
                return false;
            }
            string backup_path = System.IO.Path.Combine(baseDirectory, backupnm);

            try
            {
                // Copy errors are recorded in msgs with full exception details instead of being
                // thrown.
                System.IO.File.Copy((string)fname, backup_path);
            }
            catch (IOException ex)
            {
                msgs.add(Msg.S(Str.Attempting_to_copy_file_R0_to_R1_failed_.Dflt, (Name)fname, (Name)backup_path));
                Exceptions.ExceptionTracker.addFullInfo(1, msgs, ex);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                msgs.add(Msg.S(Str.Attempting_to_copy_file_R0_to_R1_failed_.Dflt, (Name)fname, (Name)backup_path));
                Exceptions.ExceptionTracker.addFullInfo(1, msgs, ex);
            }

            return true;
        }
    }
}
