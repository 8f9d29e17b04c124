/*
 * Copies, renames and deletes part programs, and keeps the files on disk in step with the
 * in-memory lists _LoadedPartPrograms and _AvailablePartPrograms. Each operation first finds the
 * program by name or ID and, for copy and rename, loads it with EnsurePartProgramIsLoaded. It then
 * changes the lists, then the part program file, its archive folder and the satellite files in the
 * configuration directory, and finally writes to the change log. Satellite files are matched by
 * the program's safe file name wrapped in parentheses at the start of the file name. Failures
 * while handling them go to DefaultExceptionHandler and are rethrown only when it returns true.
 * FindExistingPartProgramIDs merges the IDs of current and archived programs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ISpecSharedMemory_GUI;

using Misc;
using Misc.Collections;
using Misc.Exceptions;
using Misc.File;
using Misc.Intellispec;
using Misc.Text;


using ModelViewLib;

using Selmerix.Localization;

using PopupDialogLib;

using RemoteClassLib;
using static RemoteClassLib.InspectionEditCommands;
using FileInfo = System.IO.FileInfo;
using Path = System.IO.Path;

namespace InspectionManagerLib
{
    #region class InspectionManager

    /*************************************************************************************************/
    /// <summary>
    /// Manages part program files including: add, update (save), delete, and display
    /// 
    /// This is a lazy load class. 
    /// In this context lazy means any part program files that exist are not loaded into memeory 
    /// until requested to be loaded or needed for processing.
    /// </summary>
    public partial class InspectionManager
    {
        /*************************************************************************************************/
        /// <summary>
        /// Copy all parts from one PartProgram to another.
        /// </summary>
        public bool CopyPart(string CopyPartName, string NewPartName)
        {
            // The result starts as true, and each failure branch below clears it. A failure while
            // copying history files does not clear it, because that exception is handled further
            // down.
            bool copied = true;

            // confirm the new Part Name is unusued
            if(FindPartProgram(NewPartName, out PartProgramID PartProgramID_))
            {
                // The destination name already belongs to a program, so nothing is copied and
                // nothing on disk changes.
                copied = false;
                MsgSList msgs = new MsgSList();
                msgs.AddLine(Msg.S(Str.The_part_program_name_R0_is_already_in_use_,
                                   Arg.Name(NewPartName)));
                msgs.AddLine(Msg.S(Str.You_must_create_a_unique_part_program_name_));
                PMessageBox.Show(msgs,
                                 Msg.F_Caps(Str.Error.Dflt),
                                 MessageBoxIcon.Error);
            }
            // next confirm that the source Part Name is valid and used
            else if(FindPartProgram(CopyPartName, out PartProgramID_))
            {
                // The source must be in memory before the Find below. Without this load, Find
                // could return null for a program that exists only on disk.
                if(!EnsurePartProgramIsLoaded(PartProgramID_))
                {
                    copied = false;
                    PMessageBox.Show(Msg.S(Str.Failed_loading_the_source_part_program_R0_.Dflt,
                                           Arg.Name(CopyPartName)),
                                     Msg.F(Str.Copy_Failed.File),
                                     MessageBoxIcon.Error);
                }
                else
                {
                    // locate the Part Program to be copied
                    InspectionPartProgram CopyPartProgram = _LoadedPartPrograms.Find(delegate(InspectionPartProgram ipp)
                                                                                         {
                                                                                             // The source is matched by ID, not by name.
                                                                                             // PartProgramID_ here holds the ID found for
                                                                                             // CopyPartName, because the second FindPartProgram
                                                                                             // call overwrote the value from the failed first
                                                                                             // lookup.
                                                                                             return ipp._PartProgramID == PartProgramID_;
                                                                                         });

                    // create a new Part Program and assign it NewPartName weher it will be copied to
                    // reassign the new PartProgID to this new Part Program
                    InspectionPartProgram NewPartProgram = new InspectionPartProgram();
                    // The copy gets a fresh ID from NextID, so it never shares the source's ID
                    // even though it holds the same parts.
                    NewPartProgram._PartProgramName = NewPartName;
                    NewPartProgram._PartProgramID = PartProgramID_Manager.NextID();

                    // copy all parts from the 1st Part Program to the 2nd
                    NewPartProgram.CopyPart(CopyPartProgram);

                    // copy successful, now add this new Part Program to the loaded Part Programs list
                    // and save it to disk
                    AddLoadedPartProgram(NewPartProgram);
                    // The new program is added and saved before the history prompt. A No answer,
                    // or a failed history copy, still leaves a complete saved copy.
                    SavePartProgram(NewPartProgram, true);

                    // The history question is asked only when at least one configured sensor is of
                    // type Mass. Otherwise no history files are touched.
                    if (AnyMassSensors())
                    {
                        MsgSList msgs = new MsgSList();
                        msgs.AddLine(Msg.S(Str.Mass_scaling_histories_may_exist_));
                        msgs.AddLine(Msg.S(Str.Do_you_want_to_copy_any_existing_history_files_));
                        if(DialogResult.Yes == PMessageBox.Show(msgs,
                                                                Msg.F(Str.Copy_Mass_Scaling_Histories_),
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button1))
                        {
                            // change the corresponding scaling history file to the new part program file name
                            string path = GUIElementsLib.ProjectFileLocations.BuildConfigurationPath();
                            // Histories and their .ini files live in the configuration directory,
                            // not in the part program folder.
                            DirectoryInfo di = new DirectoryInfo(path);

                            StringBuilder partProgramNameSafe = new StringBuilder();
                            // Both names go through CreateSafeFileNameFromName so that the search
                            // patterns match the way these files were named on disk.
                            PartProgramFileHelper.CreateSafeFileNameFromName(partProgramNameSafe, CopyPartName);

                            StringBuilder newPartProgramNameSafe = new StringBuilder();
                            PartProgramFileHelper.CreateSafeFileNameFromName(newPartProgramNameSafe, NewPartName);

                            try
                            {
                                // The pattern finds files whose names start with "(safe source
                                // name)" and end in .history.
                                FileInfo[] files = di.GetFiles("(" + partProgramNameSafe + ")*.history");
                                foreach (FileInfo f in files)
                                {
                                    // The part after the second-to-last underscore is kept as the
                                    // suffix. For example, "(Apple)_2_5.history" has its last "_"
                                    // before "5" and the one before that ahead of "2", so the
                                    // suffix is "_2_5.history" and the copy becomes
                                    // "(Pear)_2_5.history". This assumes each matched name has at
                                    // least two underscores.
                                    int position = f.Name.LastIndexOf("_");
                                    // Starting the search at position - 1 skips the underscore
                                    // found on the previous line.
                                    position = f.Name.LastIndexOf("_", position - 1);
                                    // The suffix begins with the underscore itself, so nothing is
                                    // added between the closing parenthesis and the suffix.
                                    string extension = f.Name.Substring(position);
                                    // copy the files
                                    File.Copy(path + "\\" + f.Name,
                                              path + "\\" + "(" + newPartProgramNameSafe + ")" + extension);
                                }

                                // Unlike the history files, .ini names are rebuilt by swapping
                                // every occurrence of the safe source name for the safe new name.
                                files = di.GetFiles("(" + partProgramNameSafe + ")*.ini");
                                if (files.Length > 0)
                                {
                                    foreach (FileInfo f in files)
                                    {
                                        string filename = f.Name;
                                        // Replace changes all occurrences, so a safe source name
                                        // that shows up twice in a file name is swapped twice.
                                        string newfilename = filename.Replace(partProgramNameSafe.ToString(), newPartProgramNameSafe.ToString());
                                        // File.Copy with two arguments does not overwrite. If the
                                        // destination already exists it throws, which stops the
                                        // remaining copies and goes to the catch below.
                                        File.Copy(path + "\\" + f.Name, path + "\\" + newfilename);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // The exception is rethrown only when the handler returns true.
                                // Otherwise it is absorbed, and copying still counts as
                                // successful.
                                if (DefaultExceptionHandler.Handle(e))
                                {
                                    throw;  // Throws can continue up the stack.
                                }
                            }
                        }
                    }

                    // update the discovered Part Program lists (make copy in front of new name)
                    UpdateDiscoveredPartProgramList();
                    // The discovered lists are refreshed after the save so that the new file shows
                    // up beside the source.
                    UpdateDiscoveredPartProgramStates();

                    // create a descriptor for both the source and the destination
                    PartProgramDescriptor SourcePartProgramDescriptor = new PartProgramDescriptor(CopyPartProgram._PartProgramName,
                                                                                                  CopyPartProgram._PartProgramID,
                                                                                                  true);
                    // Both descriptors are built with true as their third argument and are passed
                    // together so the log records source and destination in a single copy entry.
                    PartProgramDescriptor DestPartProgramDescriptor = new PartProgramDescriptor(NewPartProgram._PartProgramName,
                                                                                                NewPartProgram._PartProgramID,
                                                                                                true);
                    // add this change to the log
                    ParameterChangeLogging.ChangeLogger.Instance.LogCopyPartProgram(SourcePartProgramDescriptor, DestPartProgramDescriptor);
                }
            }
            else
            {
                // Reached when neither name matches an existing program. The source is missing and
                // nothing has been created.
                copied = false;
                PMessageBox.Show(Msg.S(Str.The_part_program_you_requested_to_copy_R0_does_not_exist_,
                                       Arg.Name(CopyPartName)),
                                 Msg.F_Caps(Str.Error.Dflt),
                                 MessageBoxIcon.Error);
            }

            if (copied)
            {
                // A success line is written only when the copy went through; every failure branch
                // has already shown its own message box.
                Logging.Log.writeInfo(Msg.S(Str.Part_program_R0_was_copied_to_R1_,
                                            Arg.Name(CopyPartName),
                                            Arg.Name(NewPartName)));
            }

            // True means the new program was created and saved. It says nothing about whether any
            // history files were copied.
            return copied;
        }

        /*************************************************************************************************/
        /// <summary>
        /// Returns true if any configured sensor is a mass sensor.
        /// </summary>
        /// <returns></returns>
        private bool AnyMassSensors()
        {
            // Instance() is called on each pass, so the loop reads the current sensor count and
            // configuration every time. The result is true at the first Mass sensor, and false
            // when there are no sensors at all.
            for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; i++)
            {
                if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[i].SensorType == SensorTypes.Mass)
                {
                    return true;
                }
            }

            return false;
        }

        #region Name File Management

        /*************************************************************************************************/
        /// <summary>
        /// Rename part with default behavior of saving part, and logging.
        /// </summary>
        public bool RenamePart(EditLock editLock,
                               PartProgramID partProgramID,
                               string newName)
        {
            // The default rename both saves the renamed program and writes a change-log entry.
            return RenamePart(editLock, partProgramID, newName, BeforeExit.SavePart | BeforeExit.ChangeLog);
        }

        /*************************************************************************************************/
        public bool RenamePart(EditLock editLock,
                               PartProgramID partProgramID,
                               string newName,
                               BeforeExit beforeExit)
        {
            // Returns false without changing anything when the program can't be loaded. This is
            // the only path that returns false.
            if (!EnsurePartProgramIsLoaded(partProgramID))
            {
                return false;
            }

            // After a successful load, the program is expected to be in _LoadedPartPrograms under
            // this ID.
            InspectionPartProgram ipp = _LoadedPartPrograms.Find(ipp_ => ipp_._PartProgramID == partProgramID);

            string originalName = ipp._PartProgramName;
            // The in-memory name changes before any file is touched. The file and folder names
            // below are built from originalName and newName, not from ipp.
            ipp._PartProgramName = newName;

            PartProgramDescriptor before = new PartProgramDescriptor(originalName, partProgramID);
            // before and after share the ID and differ only in name. They are later passed to
            // every inspection and to the change log.
            PartProgramDescriptor after = new PartProgramDescriptor(newName, partProgramID);

            int existingPPIDIndex = _AvailablePartPrograms.FindIndex(ppd_ => ppd_._ID == partProgramID);
            if (existingPPIDIndex >= 0)
            {
                // The replacement descriptor keeps the loaded flag of the entry it replaces, so a
                // loaded program still shows as loaded after the rename.
                after._IsLoaded = _AvailablePartPrograms[existingPPIDIndex]._IsLoaded;
                _AvailablePartPrograms[existingPPIDIndex] = after;
            }

            // Rename part program archive folder and files.
            StringBuilder reuseBuilder = new StringBuilder();
            string partProgramFolderPath = GUIElementsLib.ProjectFileLocations.BuildPartProgramPath();
            FileName beforeBareFileName = PartProgramFileHelper.CreateBareFileName(reuseBuilder, new PartProgramFileInfo(ipp._PartProgramID, originalName));
            // reuseBuilder is shared by both calls, so each call is expected to produce its own
            // result from the builder rather than add to the earlier one.
            FileName afterBareFileName = PartProgramFileHelper.CreateBareFileName(reuseBuilder, new PartProgramFileInfo(ipp._PartProgramID, newName));
            FileName beforeArchiveDirectory = GUIElementsLib.ProjectFileLocations.BuildPartArchivesDirectory(beforeBareFileName);
            FileName afterArchiveDirectory = GUIElementsLib.ProjectFileLocations.BuildPartArchivesDirectory(afterBareFileName);

            PartProgramFileInfo originalInfo = new PartProgramFileInfo(partProgramID, originalName);
            PartProgramFileInfo newInfo = new PartProgramFileInfo(partProgramID, newName);

            FileName originalFileName = PartProgramFileHelper.CreateFileNameWithExtension(new StringBuilder(), originalInfo);
            FileName newFileName = PartProgramFileHelper.CreateFileNameWithExtension(new StringBuilder(), newInfo);
            // This is true when the two file names differ only in letter case, for example "Gear"
            // and "GEAR", or when they are exactly the same. Such a rename changes the case but
            // must not be treated as a clash with an existing file.
            bool oldAndNewIdentical = 0 == String.Compare(originalFileName, newFileName, StringComparison.InvariantCultureIgnoreCase);

            FileName fromPath = Path.Combine(partProgramFolderPath, originalFileName);
            FileName toPath = Path.Combine(partProgramFolderPath, newFileName);
            FileName tempPath;

            // Uniquify the file name to prevent overwriting.
            if (false == oldAndNewIdentical)
            {
                // The loop probes for a free name by adding a counter after the full file name,
                // extension included. If "X.ext" exists it tries "X.ext0", then "X.ext1", and so
                // on, so the moved file may end up with a changed extension.
                tempPath = toPath;
                int duplicationIndex = 0;
                while (File.Exists(tempPath))
                {
                    tempPath = toPath + duplicationIndex.ToString();
                    ++duplicationIndex;
                }
                if (0 < duplicationIndex)
                {
                    // A warning is logged only when at least one probe was needed, and toPath
                    // switches to the free name.
                    Logging.Log.writeIntWrn(Msg.L("@The rename target '{0}' already existed and was renamed to '{1}'.",
                                                  toPath,
                                                  tempPath));
                    toPath = tempPath;
                }
            }
            
            // The main file moves before the satellite files and the archive folder. If a later
            // step throws, the file has already been renamed.
            File.Move(fromPath, toPath);

            string partPath = GUIElementsLib.ProjectFileLocations.BuildConfigurationPath();
            DirectoryInfo di = new DirectoryInfo(partPath);

            StringBuilder oldPartName = new StringBuilder();
            PartProgramFileHelper.CreateSafeFileNameFromName(oldPartName, originalName);

            StringBuilder newPartName = new StringBuilder();
            PartProgramFileHelper.CreateSafeFileNameFromName(newPartName, newName);

            try
            {

                // Each history file keeps its numeric suffix and gets the new parenthesized name,
                // in the same way as in CopyPart. Here the files are moved, so the old names
                // disappear.
                FileInfo[] files = di.GetFiles("(" + oldPartName + ")*.history");
                foreach (FileInfo f in files)
                {
                    int position = f.Name.LastIndexOf("_");
                    position = f.Name.LastIndexOf("_", position - 1);
                    string extension = f.Name.Substring(position);
                    // move the files
                    File.Move(partPath + "\\" + f.Name,
                              partPath + "\\" + "(" + newPartName + ")" + extension);
                    
                }

                // The .ini names swap every occurrence of the old safe name for the new one.
                files = di.GetFiles("(" + oldPartName + ")*.ini");
                if (files.Length > 0)
                {
                    foreach (FileInfo f in files)
                    {
                        string filename = f.Name;
                        string newfilename = filename.Replace(oldPartName.ToString(), newPartName.ToString());
                        File.Move(partPath + "\\" + f.Name, partPath + "\\" + newfilename);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is rethrown only when the handler asks for it. Otherwise the
                // rename goes on to the archive folder with some satellite files possibly still
                // under the old name.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;  // Throws can continue up the stack.
                }
            }

            if (false == oldAndNewIdentical)
            {
                // This probes for a free suffixed name beside the target archive folder in the
                // same way as for the file above.
                tempPath = afterArchiveDirectory;
                int duplicationIndex = 0;
                while (Directory.Exists(tempPath))
                {
                    tempPath = afterArchiveDirectory + duplicationIndex.ToString();
                    ++duplicationIndex;
                }
                if (0 < duplicationIndex)
                {
                    Directory.Move(afterArchiveDirectory, tempPath);

                    Logging.Log.writeIntWrn(Msg.L("@The rename target '{0}' already existed and was renamed to '{1}'.",
                                              afterArchiveDirectory,
                                              tempPath));
                    afterArchiveDirectory = tempPath;
                }
            }
            
            // The source archive folder is created if it is missing, so the Directory.Move calls
            // below always have a folder to move.
            if (false == Directory.Exists(beforeArchiveDirectory))
            {
                // compatibility: create folder in case one was missing.
                Directory.CreateDirectory(beforeArchiveDirectory);
            }
            // For a rename that is more than a change of case, the archive folder is moved
            // directly to its new name.
            if (false == oldAndNewIdentical)
            {
                // trivial rename.
                Directory.Move(beforeArchiveDirectory, afterArchiveDirectory);
            }
            else
            {
                // if this were not here it'd be the nightmare of nightmares behaviorwise.
                // just fall back to the uniquify pattern above in case it's needed more.
                tempPath = beforeArchiveDirectory;
                int duplicationIndex = 0;
                while (Directory.Exists(tempPath))
                {
                    tempPath = beforeArchiveDirectory + duplicationIndex.ToString();
                    ++duplicationIndex;
                }
                string intermediateTempFile = tempPath;
                Directory.Move(beforeArchiveDirectory, intermediateTempFile);
                // The second move gives the folder its new letter case.
                Directory.Move(intermediateTempFile, afterArchiveDirectory);
            }

            // Every inspection is told about the rename, and the last argument says whether the
            // renamed program is the current one.
            foreach (InspectionBase inspection in ipp._InspectionList)
            {
                
                // rename and perform any other update.

                if (inspection is AlphaNumericCorrelation)
                {
                    // Alphanumeric correlations also get PartRename with the plain old and new
                    // names before the general notification.
                    AlphaNumericCorrelation a = (AlphaNumericCorrelation)inspection;
                    a.PartRename(originalName, newName);
                }

                inspection.OnPartProgramRenamed(before, after, (partProgramID == _CurrentPartProgramID));
            }

            // The tree state is refreshed only if any registered new, modified, deleted, reordered
            // or parameter-update changes are pending, and it uses the caller's edit lock.
            bool changed = _RegisteredNewInspections.Count > 0 ||
                           _RegisteredModifiedInspections.Count > 0 ||
                           _RegisteredDeletedInspections.Count > 0 ||
                           _InspectionListReordered.Count > 0 ||
                           _RegisteredInspectionListUpdateParameter.Count > 0;
            if (changed)
            {
                UpdateTreeState(editLock);
            }

            // Whether to save and whether to log are separate flags in beforeExit, so a caller can
            // ask for neither, either or both.
            if (BeforeExitSavePart(beforeExit))
            {
                SavePartProgram(ipp, false);
            }

            if (BeforeExitChangeLog(beforeExit))
            {
                // The log entry gets the new descriptor together with the old and new names,
                // taking the old name from before.
                ParameterChangeLogging.ChangeLogger.Instance.LogRenamePartProgram(after, before._Name, newName);
            }

            // If the current part just got a new name, let the GUI know. If a different part is receiving a name change, it will be
            // known by doing a resync with the memory structures, or by forcing a reselect of the current part id. 
            if (partProgramID == _CurrentPartProgramID)
            {
                // Only a rename of the current program is pushed to listeners. Renames of other
                // programs show up on the next resync or reselect.
                NotifyListenersOnPartProgramName(_CurrentPartProgramID, newName);
            }

            return true;
        }

        #endregion Name File Management

        #region Part Program File Management

        #region Delete

        /*************************************************************************************************/
        /// <summary>
        /// Delete a part program
        /// </summary>
        public void DeletePart(string PartProgramName)
        {
            // An unknown name makes the whole method do nothing, with no message shown.
            if (FindPartProgram(PartProgramName, out PartProgramID partProgramID))
            {
                var info = new PartProgramFileInfo(partProgramID, PartProgramName);
                FileName filename = PartProgramFileHelper.CreateFileNameWithExtension(new StringBuilder(), info);
                FileName filePathName = Path.Combine(GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(), filename);
                FileName name = Path.GetFileNameWithoutExtension(filename);
                // archivePath is the program's current archive folder, named after the file name
                // without its extension.
                string archivePath = Path.Combine(GUIElementsLib.ProjectFileLocations.BuildPartArchivesPath(), name);

                // Generate a new name to which the current archive directory is moved.
                string baseName = GUIElementsLib.ProjectFileLocations.BuildPartArchivesPath();
                // The new name for the folder is the deleted-archive prefix, a "####" placeholder,
                // an underscore and the bare name.
                string oldName = GUIElementsLib.ProjectFileLocations.DeletedArchiveDirectoryPrefix + "####_" + name;
                // offset is the length of the prefix, which is where "####" starts. The value
                // passed as length is offset plus four, which is the index just past the
                // placeholder. For a prefix of 8 characters these are 8 and 12.
                int offset = oldName.Length - ("####_" + name).Length;
                int length = offset + "####".Length;
                string partArchive = NumberedFileName.FindNext(baseName, oldName, offset, length);
                partArchive = Path.Combine(baseName, partArchive);

                string _PartPath = GUIElementsLib.ProjectFileLocations.Build_HPD_DirectoryPath();
                string _1618Sub = partProgramID.ToString();
                // The HPD folder for this program is named after the program ID and sits under the
                // HPD directory.
                string PathHPD = Path.Combine(_PartPath, _1618Sub);
                bool archiveSucceeded = false;
                // The outer try covers making the files writable, writing the archive and moving
                // the archive folder. Any failure in these means the part is not deleted.
                try
                {
                    Misc.File.FileHelper.MakeReadWrite(GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(), "*.*");

                    ArchiveFile.SaveArchive_PartProgram(filename, true);
                    try
                    {
                        // A folder already at the chosen deleted name is removed with everything
                        // in it before the move.
                        if (true == Directory.Exists(partArchive))
                        {
                            // A previously renamed file with the same base name was found and removed.
                            // ("Unexpected existing file" [sic, directory])
                            Directory.Delete(partArchive, true);
                        }
                        // archiveSucceeded becomes true only when the current archive folder
                        // exists and has been moved. If there is no archive folder, the part
                        // program is kept.
                        if (true == Directory.Exists(archivePath))
                        {
                            Directory.Move(archivePath, partArchive);
                            archiveSucceeded = true;
                        }
                    }
                    catch (Exception e)
                    {
                        Misc.Text.Message.Recorder recorder = new Misc.Text.Message.Recorder();
                        recorder.add(Msg.L("@The system is unable to rename the archive directory."));
                        recorder.add(Msg.L("@From folder name: '{0}'", Arg.Env(archivePath)));
                        recorder.add(Msg.L("@To folder name: '{0}'", Arg.Env(partArchive)));
                        recorder.writeToLog();
                        // The failure is logged in detail here and then wrapped so that the outer
                        // catch shows the message to the user.
                        throw new PropagatedException(e);
                    }
                }
                catch (Exception e)
                {
                    // Every failure from the steps above ends here, is logged, and leaves
                    // archiveSucceeded false, so none of the deletions below run.
                    Logging.Log.writeException(e);
                    archiveSucceeded = false;
                    // Archive failed.
                    PMessageBox.Show(Msg.S(Str.Unable_to_create_an_archive_minus_the_part_program_won_t_be_deleted_));
                }
                if (true == archiveSucceeded)
                {
                    // The part program file is deleted only after its archive exists under the
                    // deleted name.
                    System.IO.File.Delete(filePathName);

                    // The HPD folder for this program ID is deleted recursively once the archive
                    // has succeeded.
                    if (System.IO.Directory.Exists(PathHPD))
                    {
                        bool recurse = true;
                        // The HPD folder is deleted with all of its contents.
                        System.IO.Directory.Delete(PathHPD, recurse);
                    }

                    InspectionPartProgram ipp = _LoadedPartPrograms.Find((ipp_) => ipp_._PartProgramID == partProgramID);
                    // The descriptor is looked up before the program is removed from the lists, so
                    // it is still there for LogDeletePartProgram at the end.
                    PartProgramDescriptor ppd = _AvailablePartPrograms.Find((ppd_) => ppd_._ID == partProgramID);

                    if (ipp != null)
                    {
                        foreach (InspectionBase ib in ipp._InspectionList)
                        {
                            // Each inspection of a loaded program gets PrepareForDeletion before
                            // the program is removed from memory.
                            ib.PrepareForDeletion(ipp._PartProgramID);
                        }

                        // A loaded program is removed through RemoveLoadedPartProgram, and the
                        // descriptor list is not changed here.
                        RemoveLoadedPartProgram(ipp);
                    }
                    else if (_AvailablePartPrograms.RemoveAll(ppd_ => ppd_._ID == partProgramID) > 0)
                    {
                        // If the program was not loaded, its descriptors are removed directly.
                        // List listeners are notified only if at least one was removed.
                        m_partProgramListListeners.NotifyAll(this, EventArgs.Empty);
                    }

                    // rename any associated mass scaling history files with a special extension so that
                    // they are automatically deleted by the Selmerix Updater on the next boot
                    // inspect all files in the configuration directory that relate to this part 
                    string path = GUIElementsLib.ProjectFileLocations.BuildConfigurationPath();
                    DirectoryInfo di = new DirectoryInfo(path);

                    StringBuilder partProgramNameSafe = new StringBuilder();
                    PartProgramFileHelper.CreateSafeFileNameFromName(partProgramNameSafe, PartProgramName);

                    try
                    {
                        FileInfo[] files = di.GetFiles("(" + partProgramNameSafe + ")*.history");
                        foreach (FileInfo f in files)
                        {
                            int position = f.Name.LastIndexOf("_");
                            position = f.Name.LastIndexOf("_", position - 1);
                            string extension = f.Name.Substring(position);
                            // History files keep their name and get a ".deleted" ending. The
                            // suffix is split off and joined back in the same way as in CopyPart,
                            // so the base name is unchanged.
                            System.IO.File.Move(path + "\\" + f.Name, path + "\\" + "(" + partProgramNameSafe + ")" + extension + ".deleted");
                        }

                        files = di.GetFiles("(" + partProgramNameSafe + ")*.ini");
                        if (files.Length > 0)
                        {
                            foreach (FileInfo f in files)
                            {
                                string filename1 = f.Name;
                                // .ini files also get ".deleted" added to their full name, and
                                // each move is traced.
                                string newfilename = filename1 + ".deleted";

                                System.IO.File.Move(path + "\\" + filename1, path + "\\" + newfilename);
                                this.TraceLine("\r\n{0} ->>>  {1}\r\n", path + "\\" + filename1, path + "\\" + newfilename);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is rethrown only on request. Otherwise the deletion is
                        // still logged below even if some satellite files were not renamed.
                        if (DefaultExceptionHandler.Handle(e))
                        {
                            throw;  // Throws can continue up the stack.
                        }
                    }

                    // log the deletion
                    ParameterChangeLogging.ChangeLogger.Instance.LogDeletePartProgram(ppd);
                }
            }
        }

        #endregion Delete

        #region Existing Part's Utilities

        #region List of Triplets

        /// <summary>
        /// Builds the list of every known program ID. It starts with the IDs of available programs
        /// in list order and then adds archived IDs, and each ID appears once.
        /// </summary>
        public List<PartProgramID> FindExistingPartProgramIDs()
        {
            var currentParts = new List<Misc.Intellispec.PartProgramID>();
            foreach (PartProgramDescriptor ppd in _AvailablePartPrograms)
            {
                // Contains scans the list, so duplicate descriptors for one ID add it only once,
                // at the position where it first appears.
                if (false == currentParts.Contains(ppd._ID))
                {
                    currentParts.Add(ppd._ID);
                }
            }
            var archivedParts = ArchiveFile.FindArchivedPartProgramIDs();
            foreach (PartProgramID id in archivedParts)
            {
                // An archived ID that is also current is skipped, so a program that exists in both
                // places is listed once, in its current position.
                if (false == currentParts.Contains(id))
                {
                    currentParts.Add(id);
                }
            }
            // The result is empty when there are no available programs and no archived ones.
            return currentParts;
        }

        #endregion List of Triplets
        #endregion Existing Part's Utilities

        #endregion Part Program File Management


    }
    #endregion
}
