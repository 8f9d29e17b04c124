/*
 * Loads part program files into the InspectionManager and repairs how they are stored on disk, and
 * checks archive revisions and sensor order. LoadPart reads a program from the path derived from
 * its descriptor, registers it in _LoadedPartPrograms and deserializes it. It then gives an
 * undefined or duplicate ID a fresh one and copies a file found at a non-canonical path to the
 * canonical one. A file that fails to load or to be repaired is renamed with a numbered ".error"
 * suffix, and its program is dropped. A separate pass compares each program's latest archive
 * revision, or failing that its archive folder, against the program's name, and sensor reordering
 * rearranges sensors and their inspections into a computed order. _CurrentPartProgramID is
 * switched during loading and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Text;

using RemoteClassLib;
using PSerialization;
using Misc;
using Misc.Intellispec;
using Misc.File;

using Selmerix;
using Selmerix.Localization;

using Loc = Selmerix.Localization;
using Str = Selmerix.Localization.Str;
using Id = Selmerix.Localization.StrID;

using static Misc.Text.Message;
using Misc.Text;

using GUIElementsLib;
using PopupDialogLib;

using Logging;
using ParameterChangeLogging;

using LimitsLib;
using LaneConfigurationLib;

using PropertyDescriptionCompanion;
using Path = System.IO.Path;

namespace InspectionManagerLib
{
    public partial class InspectionManager
    {
        /// <summary>
        /// Checks if the current revision of the given part programs is consistent, with its name (file).
        /// Otherwise, a new revision are created with the correct name.
        /// </summary>
        /// <param name="partPrograms">List of part programs to check.</param>
        /// <param name="sb">Auxiliary resource.</param>
        /// <param name="msgs">Log messages.</param>
        private void EnsureLastRevisionConsistentForPartPrograms(List<InspectionPartProgram> partPrograms, StringBuilder sb, Recorder msgs)
        {
            // Each part program is checked on its own; a failed folder rename is logged to msgs
            // and the loop carries on with the next program.
            foreach (var ipp in partPrograms)
            {
                FileName latestRevision = this.GetLatestPartProgramRevision(sb, ipp);

                // No revision was found under the current name, so the archive folder may still
                // carry an older name; folders are therefore matched by ID alone.
                if (latestRevision == null)
                {
                    // Latest revision is null (no archive); checking if the name of folder containing the archives is consistent
                    List<String> archiveDirs = new List<string>();
                    // Only folders whose name yields an ID equal to this program's ID are kept in
                    // archiveDirs; a folder whose name gives no ID is skipped by the null check.
                    List<string> archiveDirs_ = PartProgramFileHelper.GetArchiveDirs(GlobalSettings.LaneID);
                    foreach (String archiveDir in archiveDirs_)
                    {
                        PartProgramID? id = PartProgramFileHelper.ExtractIDFromFileName_((FileName)archiveDir);
                        if (id != null && id == ipp._PartProgramID)
                        {
                            archiveDirs.Add(archiveDir);
                        }
                    }

                    if (archiveDirs.Count > 0)
                    {
                        // Only a single unambiguous match is repaired; with two or more candidates
                        // none is renamed and each is just logged.
                        if (archiveDirs.Count == 1)
                        {
                            FileName archiveDir = archiveDirs[0];
                            // The correct folder name is built from the program's current ID and
                            // name, the same pair GetFullPathForPartProgram uses.
                            FileName correctParPrgFileInfo = PartProgramFileHelper.CreateBareFileName(sb, new PartProgramFileInfo(ipp._PartProgramID, ipp._PartProgramName));
                            FileName correctArchiveDir = ProjectFileLocations.BuildPartArchivesDirectory(correctParPrgFileInfo);
                            // The move only runs when the target folder is absent, so an existing
                            // folder is never overwritten; in that case latestRevision stays null
                            // and no new revision is created below.
                            if (!Directory.Exists(correctArchiveDir))
                            {
                                try
                                {
                                    Directory.Move(archiveDir, correctArchiveDir);
                                    // Queried again after the rename so the name check below sees
                                    // the revision now found under the corrected folder.
                                    latestRevision = this.GetLatestPartProgramRevision(sb, ipp);
                                }
                                catch (Exception e)
                                {
                                    msgs.add(Loc.Msg.L("@Failed to rename archive folder from {0} to {1}; Message: {2}", archiveDir, correctArchiveDir, e.Message));
                                }
                            }
                        }
                        else
                        {
                            msgs.add(MsgType.Log, Loc.Msg.L("@More than one archive match the same id; unable to repair archive."));
                            foreach (String archiveDir in archiveDirs)
                            {
                                msgs.add(MsgType.Log, 1, Loc.Msg.L("@Archive dir: {0}", archiveDir));
                            }
                        }
                    }
                }

                // Creating a new revision on inconsistent names
                if (latestRevision != null)
                {
                    PartProgramFileInfo latestRevisionInfo = PartProgramFileHelper.ExtractInfo(sb, latestRevision);
                    // A revision whose file name cannot be parsed (null info) is left alone. For
                    // example, a program named "Cap" whose latest revision is named "Lid" gets a
                    // new revision saved under "Cap".
                    if (latestRevisionInfo != null && latestRevisionInfo._Name != ipp._PartProgramName)
                    {
                        msgs.add(MsgType.Log, Loc.Msg.L("@Part program {0} [{1}]: Name {2} in latest revision is inconsistent with part program name.",
                            ipp._PartProgramName, ipp._PartProgramID, latestRevisionInfo._Name));
                        msgs.add(MsgType.Log, Loc.Msg.L("@A new revision has been created with the correct name '{0}'.", ipp._PartProgramName));

                        // Save a new revision with the correct name.
                        FileName varFilename = PartProgramFileHelper.CreateFileNameWithExtension(sb, new PartProgramFileInfo(ipp._PartProgramID, ipp._PartProgramName));
                        // The new revision's file name comes from the current ID and name, so it
                        // carries the correct name.
                        ArchiveFile.SaveArchive_PartProgram(varFilename, false);

                        // Log name change
                        PartProgramDescriptor ppd = new PartProgramDescriptor(ipp._PartProgramName, ipp._PartProgramID);
                        // Logged as a rename from the name stored in the old revision to the
                        // current program name.
                        ChangeLogger.Instance.LogRenamePartProgram(ppd, latestRevisionInfo._Name, ipp._PartProgramName);

                    }
                }
            }
        }

        /// <summary>
        /// Canonical location of a program file: the part program directory plus a file name built
        /// from ID and name. LoadPart and both fix methods compare against this path, so changing
        /// the ID or name changes it.
        /// </summary>
        private static FileName GetFullPathForPartProgram(StringBuilder sb, InspectionPartProgram ipp)
        {
            FileName partProgramFileName = PartProgramFileHelper.CreateFileNameWithExtension(sb,
                new PartProgramFileInfo(ipp._PartProgramID, ipp._PartProgramName)
                );
            return Path.Combine(ProjectFileLocations.BuildPartProgramPath(), partProgramFileName);
        }
        /// <summary>
        /// Moves a program found at a non-canonical path to the canonical one and returns the path
        /// where the program now lives; if the two full paths already match, nothing is touched.
        /// </summary>
        private FileName FixPartProgramFileName(StringBuilder sb, FileName fullPathLoadedFrom, InspectionPartProgram ipp, Recorder msgs)
        {
            FileName fullPathWhereShouldBe = GetFullPathForPartProgram(sb, ipp);
            // Full paths are compared ordinal and case-insensitive, as on Windows file systems, so a
            // difference in letter case or in the separators alone does not trigger a copy.
            if (StringComparer.OrdinalIgnoreCase.Equals(Path.GetFullPath(fullPathWhereShouldBe), Path.GetFullPath(fullPathLoadedFrom)))
            {
                return fullPathLoadedFrom;
            }

            msgs.add(MsgType.Log, Loc.Msg.L(
                "@Part program {0}[{1}]: The path loaded from '{2}' is inconsistent with naming conventions and must be changed.",
                ipp._PartProgramName, ipp._PartProgramID, fullPathLoadedFrom));

            msgs.add(MsgType.Log, Loc.Msg.L("@Part program {0}[{1}]: Copied from '{2}' to '{3}'.",
                ipp._PartProgramName, ipp._PartProgramID, fullPathLoadedFrom, fullPathWhereShouldBe));
            // File.Copy without the overwrite flag throws if a file already exists at the
            // canonical path; LoadPart catches such exceptions and drops the program.
            File.Copy(fullPathLoadedFrom, fullPathWhereShouldBe);

            // The copy is made before the backup and delete, so the content already exists at the
            // new path. The old file is deleted only when Backup.perform returns true; otherwise
            // both files remain.
            Boolean anyBackupsAtAll = Backup.perform(fullPathLoadedFrom, msgs);
            if (anyBackupsAtAll)
            {
                msgs.add(MsgType.Log, Loc.Msg.L("@Part program {0}[{1}]: Deleted old file '{2}'.",
                    ipp._PartProgramName, ipp._PartProgramID, fullPathLoadedFrom));
                File.Delete(fullPathLoadedFrom);
            }

            return fullPathWhereShouldBe;
        }
        /// <summary>
        /// Gives the program an ID that no existing archive folder uses, saves it under the new
        /// canonical name, then backs up and deletes the file at the path derived from the old ID;
        /// returns the new path.
        /// </summary>
        private FileName FixPartProgramID(StringBuilder sb, InspectionPartProgram ipp, Recorder msgs)
        {
            // Computed before the ID changes, because this path names the old file removed at the
            // end.
            FileName partProgramFullPath = GetFullPathForPartProgram(sb, ipp);
            FileName bareFileName = Path.GetFileNameWithoutExtension(partProgramFullPath);
            FileName archiveDir = ProjectFileLocations.BuildPartArchivesDirectory(bareFileName);

            ipp._PartProgramID = PartProgramID_Manager.NextID();
            FileName partProgramFullPath_ = GetFullPathForPartProgram(sb, ipp);
            FileName bareFileName_ = Path.GetFileNameWithoutExtension(partProgramFullPath_);
            FileName archiveDir_ = ProjectFileLocations.BuildPartArchivesDirectory(bareFileName_);

            // Further IDs are drawn until the archive directory built from the name and the
            // candidate ID does not exist, so the new ID cannot land on an archive already on
            // disk.
            while (Directory.Exists(archiveDir_))
            {
                // Skip used IDs if any
                ipp._PartProgramID = PartProgramID_Manager.NextID();
                partProgramFullPath_ = GetFullPathForPartProgram(sb, ipp);
                bareFileName_ = Path.GetFileNameWithoutExtension(partProgramFullPath_);
                archiveDir_ = ProjectFileLocations.BuildPartArchivesDirectory(bareFileName_);
            }

            PartProgramID id = ipp._PartProgramID;
            Name ppDescriptiveName = (Name)ipp._PartProgramName;
            msgs.add(MsgType.Log, Loc.Msg.L("@Part program {0} id was changed to {1}.", ppDescriptiveName, id));

            // Saved before the old file is deleted, so the program is on disk under one of the two
            // names at every step.
            partProgramFullPath_ = SavePartProgram(ipp, false);
            msgs.add(MsgType.Log, Loc.Msg.L("@Part program {0} [{1}] was saved to '{2}'.", ppDescriptiveName, id, partProgramFullPath_));

            // Unlike FixPartProgramFileName, the old file is deleted whatever Backup.perform
            // returns.
            Backup.perform(partProgramFullPath, msgs);
            File.Delete(partProgramFullPath);
            msgs.add(MsgType.Log, Loc.Msg.L("@Part program {0} [{1}] the old file '{2}' was deleted.", ppDescriptiveName, id, partProgramFullPath));

            return partProgramFullPath_;
        }
        /// <summary>
        /// Moves a file that could not be loaded to a numbered ".error" name in the part program
        /// directory. The first argument only supplies the bare name; the second is the file
        /// actually moved.
        /// </summary>
        private void CreateErrorBackup(String partProgramFileName, String fullPathLoadFrom)
        {
            String bareName = Path.GetFileNameWithoutExtension(partProgramFileName);
            String partProgramsDir = ProjectFileLocations.BuildPartProgramPath();

            // The four '#' mark where the number goes, and the location passed on is where the
            // suffix starts, which equals bareName's length. Example: "Part_7" becomes
            // "Part_7.####.error" with location 17 - 11 = 6.
            String errorBareName = bareName + ".####.error";
            Int32 errorBareNameDigitsLocation = errorBareName.Length - ".####.error".Length;
            String newBareName = NumberedFileName.FindNext(partProgramsDir, errorBareName, errorBareNameDigitsLocation);
            Log.writeIntErr(Msg.L("@The part program file {0}, which could not be loaded, was renamed to {1}", bareName, newBareName));

            String pathNew = Path.Combine(partProgramsDir, newBareName);
            File.Move(fullPathLoadFrom, pathNew);
        }

        /// <summary>
        /// Overload for callers that do not need the system info read from the file; that value is
        /// discarded.
        /// </summary>
        private Boolean LoadPart(StringBuilder sb, PartProgramDescriptor ppDescriptor, Recorder msgs, Boolean skipVerify)
        {
            SystemInfo systemInfoLoaded;
            return this.LoadPart(sb, ppDescriptor, msgs, skipVerify, out systemInfoLoaded);
        }

        /// <summary>
        /// Should it fail to load a backup will be created.
        /// </summary>
        private Boolean LoadPart(StringBuilder sb, PartProgramDescriptor ppDescriptor, Recorder msgs, Boolean skipVerify,
            out SystemInfo systemInfoLoaded)
        {
            // Stays null on every path except a successful call into LoadViaPDeserialization,
            // including the early return for an already loaded program.
            systemInfoLoaded = null;

            // An already loaded program returns true at once, with no file access and no list
            // refresh.
            if (ppDescriptor._IsLoaded)
            {
                return true;
            }

            FileName fullPathLoadFrom = GenerateFullPath(ppDescriptor);

            TraceLine("Loading: " + fullPathLoadFrom);
            // The current ID is switched to the program being loaded while it is deserialized, so
            // the previous value is saved here to be restored.
            PartProgramID pastCurrentPartProgramID = this._CurrentPartProgramID;

            int msgIndex;

            int indexOfLoadedPP = -1;
            String fileName = Path.GetFileName(fullPathLoadFrom);
            String directory = Path.GetDirectoryName(fullPathLoadFrom);
            // A missing directory is created here; the file then cannot exist, so the
            // does-not-exist branch below reports it.
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            InspectionPartProgram partProgram;

            // If part program path exists
            if (File.Exists(fullPathLoadFrom))
            {
                // Name and ID are parsed from the file path; matching both finds an in-memory
                // program already registered for this same file.
                PartProgramFileInfo info = PartProgramFileHelper.ExtractInfo(sb, fullPathLoadFrom);
                if (info != null)
                {
                    indexOfLoadedPP = this._LoadedPartPrograms.FindIndex(ipp_ => ipp_._PartProgramName == info._Name && ipp_._PartProgramID == info._ID);
                }

                LoadState result = LoadState.Success;
                // msgIndex marks where this load's messages begin, so only errors added after it
                // count toward the failure check below.
                msgIndex = msgs.Count;

                // If there was already an active part file open
                if (indexOfLoadedPP >= 0)
                {
                    // Note: might have not been fully loaded, but this is not a criteria
                    partProgram = this._LoadedPartPrograms[indexOfLoadedPP];
                    this._CurrentPartProgramID = partProgram._PartProgramID;
                }
                else if (info != null) // Otherwise open file requested
                {
                    // A new program is created from the parsed name and ID, and its index is taken
                    // as Count - 1, which treats AddLoadedPartProgram as appending to the end of
                    // the list.
                    partProgram = new InspectionPartProgram();
                    partProgram._PartProgramName = info._Name;
                    partProgram._PartProgramID = info._ID;
                    this.AddLoadedPartProgram(partProgram);
                    indexOfLoadedPP = this._LoadedPartPrograms.Count - 1;
                    this._CurrentPartProgramID = partProgram._PartProgramID;
                }
                else
                {
                    // The file name could not be parsed. An empty file and a non-empty file get
                    // different messages, but both are fatal and leave partProgram null.
                    if (FileHelper.IsFileEmpty(fullPathLoadFrom))
                        msgs.add(MsgType.Error, Msg.S(Str.The_part_program_file_R0_is_empty_.Dflt, (Name)fullPathLoadFrom));
                    else
                        msgs.add(MsgType.Error, Msg.S(Str.The_part_program_file_R0_is_corrupt_.Dflt, (Name)fullPathLoadFrom));
                    result = LoadState.FatalError;
                    partProgram = null;
                }

                // Deserialize the part program file
                if (result == LoadState.Success)
                {
                    FileName fullPathLoadedFrom;
                    // The deserializer fills the entry at indexOfLoadedPP and may report the path
                    // it actually read. When it does, that path is used from here on, for the
                    // error backup and the name check.
                    result = this.LoadViaPDeserialization(sb, fullPathLoadFrom, indexOfLoadedPP, msgs, skipVerify, out fullPathLoadedFrom, out systemInfoLoaded);

                    if (fullPathLoadedFrom != null)
                    {
                        fullPathLoadFrom = fullPathLoadedFrom;
                    }
                }

                // Restore original PP ID so local object changes don't affect remote clients when they are not saved.
                this._CurrentPartProgramID = pastCurrentPartProgramID;

                // If we had a severe error, back up the file and drop the part program.
                if (msgs.getHasAnyNonRecoverableErrors(msgIndex) || result == LoadState.FatalError)
                {
                    // A fatal result, or any non-recoverable error recorded since msgIndex,
                    // renames the file to ".error", removes the program from the loaded list and
                    // ends the load with false.
                    this.CreateErrorBackup(fullPathLoadFrom, fullPathLoadFrom);
                    this.RemoveLoadedPartProgram(partProgram);
                    return false;
                }
                else // if no errors fix IDs and primary key to file name
                {
                    // An undefined ID, or an ID shared with another loaded program, both lead to
                    // FixPartProgramID below.
                    Boolean idMayBeInError = this._LoadedPartPrograms[indexOfLoadedPP]._PartProgramID.IsUndefined();
                    if (idMayBeInError == false)
                    {
                        PartProgramID id = this._LoadedPartPrograms[indexOfLoadedPP]._PartProgramID;

                        Int32 count = this._LoadedPartPrograms.Count;
                        // The scan does not stop at the first clash, so every loaded program
                        // sharing the ID is logged.
                        for (Int32 i = 0; i < count; i++)
                        {
                            if (i != indexOfLoadedPP)
                            {
                                InspectionPartProgram ipp = this._LoadedPartPrograms[i];
                                if (ipp != null)
                                {
                                    if (ipp._PartProgramID == id)
                                    {
                                        idMayBeInError = true;
                                        msgs.add(MsgType.Log, Msg.L("@Part program {0} had the same id ({1}) as {2}; its id was updated.",
                                            this._LoadedPartPrograms[indexOfLoadedPP]._PartProgramName, id, this._LoadedPartPrograms[i]._PartProgramName));
                                    }
                                }
                            }
                        }
                    }

                    FileName partProgramFileGenerated = null;

                    if (idMayBeInError)
                    {
                        // The program is resaved under a fresh ID, and the returned path marks a
                        // new file as already generated, which skips the file-name repair below.
                        partProgramFileGenerated = this.FixPartProgramID(sb, this._LoadedPartPrograms[indexOfLoadedPP], msgs);

                        // Fix discovered part program list
                        PartProgramID id = this._LoadedPartPrograms[indexOfLoadedPP]._PartProgramID;
                        // The discovered list drops entries with the descriptor's ID and gains one
                        // pairing the descriptor's name with the new ID.
                        this._AvailablePartPrograms.RemoveAll(ppd_ => ppd_._ID == ppDescriptor._ID);
                        this._AvailablePartPrograms.Add(new PartProgramDescriptor(ppDescriptor._Name, id));

                    }

                    // Verify the part program loaded is consistent with file the naming convention
                    FileName fullPathWhereShouldBe = GetFullPathForPartProgram(sb, this._LoadedPartPrograms[indexOfLoadedPP]);
                    // The file-name repair only runs when no ID change produced a new file and
                    // the path derived from the current name and ID differs from the path read.
                    Boolean tryToFixFileName = (partProgramFileGenerated == null) && (fullPathWhereShouldBe != fullPathLoadFrom);
                    if (tryToFixFileName)
                        try
                        {
                            partProgramFileGenerated
                                = this.FixPartProgramFileName(sb, fullPathLoadFrom, this._LoadedPartPrograms[indexOfLoadedPP], msgs);
                        }
                        catch (Exception e)
                        {
                            // When the default handler returns true the exception is rethrown;
                            // otherwise the failure is reported and the program is dropped.
                            if (Misc.Exceptions.DefaultExceptionHandler.Handle(e))
                                throw;

                            msgs.add(MsgType.Error, Msg.S(Str.Failed_to_fix_part_program_file_name_Message_R0,
                                (Literal)(e.Message)));

                            msgs.add(MsgType.Error, Msg.S(Str.Part_program_R0_loaded_from_R1_will_be_removed_,
                                (Name)this._LoadedPartPrograms[indexOfLoadedPP]._PartProgramName,
                                (Name)((object)fullPathLoadFrom == null ? "(null)" : (String)fullPathLoadFrom)));

                            // fileName is the name of the file originally requested, but the file
                            // moved is the one at fullPathLoadFrom, which may be the path the
                            // deserializer reported.
                            CreateErrorBackup(fileName, fullPathLoadFrom);

                            InspectionPartProgram ipp = this._LoadedPartPrograms[indexOfLoadedPP];
                            // Removed by index rather than through RemoveLoadedPartProgram, and
                            // the discovered entries are removed by the program's current ID.
                            this._LoadedPartPrograms.RemoveAt(indexOfLoadedPP);
                            this._AvailablePartPrograms
                                .RemoveAll(ppd_ => ppd_._ID == ipp._PartProgramID);

                            return false;
                        }
                }
            }
            else
            {
                var msgS_ = Msg.S(Str.The_part_program_file_you_requested_to_load_R0_does_not_exist_, (Name)fileName);
                // With no recorder, the does-not-exist message is shown in a modal error message
                // box instead.
                if (msgs != null)
                {
                    msgs.add(msgS_);
                }
                else
                {
                    PMessageBox.Show(msgS_, Msg.F(Str.Part_Program_Invalid), MessageBoxIcon.Error);
                }
                return false;
            }

            // Only a successful load reaches this point; the discovered list and states are
            // refreshed and region parents are updated for the loaded program.
            this.UpdateDiscoveredPartProgramList();
            this.UpdateDiscoveredPartProgramStates();
            this.UpdateRegionParents(partProgram);

            // Sensor types are registered for update only when the loaded object is the current
            // part program.
            if (ReferenceEquals(partProgram, this._CurrentPartProgram))
            {
                this.RegisterSensorTypesForUpdate();
            }

            return true;
        }

        /// <summary>
        /// Only the current part program's name is pushed to the remote commands and the lane's
        /// name table; any other ID is ignored.
        /// </summary>
        private void NotifyListenersOnPartProgramName(PartProgramID id, String name)
        {
            // Inform ADTool part program name
            if (id == _CurrentPartProgramID)
            {
                RemoteClassLib.RemoteCommands.Instance().SetPartProgramName(name);
                //Only set the part program name in the name server after the components names had been loaded.
                ISpecNameTable.ForCurrentLane().SetCurrentPartProgram(id, name);
            }
        }
        /// <summary>
        /// Returns true only when sensors were actually reordered; it returns false, leaving ipp
        /// unchanged, when automatic sensor mapping is disabled or no ordering is found.
        /// </summary>
        private static Boolean ReorderPartProgramSensorsIfNeeded(InspectionPartProgram ipp, LaneConfiguration lcf, Recorder msgs)
        {
            if (Environment.SeriesV.AllowDisable.DisablePartProgramSensorAutoMapping.On)
            {
                return false;
            }

            // listOfSensors[i] is the new slot for the sensor now at index i, and it must be a
            // permutation of 0..n-1 over the sensors. Example: [2,0,1] moves sensor 0 to slot 2,
            // sensor 1 to slot 0 and sensor 2 to slot 1.
            int[] listOfSensors = FindPartProgramSensorOrdering(ipp, lcf);
            if (listOfSensors == null)
            {
                return false;
            }

            // Reorder
            var copy = new SensorPartProgram[listOfSensors.Length];
            for (int i = 0; i < listOfSensors.Length; i++)
            {
                int newIndex = listOfSensors[i];
                copy[newIndex] = ipp._SensorPartProgram[i];
            }

            // Log reorder
            msgs.add(MsgType.Log, Msg.L("@Sensors were reordered for part program '{0}' id {1}",
                ipp._PartProgramName, ipp._PartProgramID));

            // The old and new orders are both logged in full.
            msgs.add(MsgType.Log, Msg.L("@Ordering before:"));
            for (int i = 0; i < listOfSensors.Length; i++)
            {
                SensorPartProgram sensorPP = ipp._SensorPartProgram[i];
                msgs.add(MsgType.Log, 1, Msg.L("@Sensor '{0}' id {1}, type {2}, image type {3}",
                    sensorPP._SensorName, sensorPP._SensorID, sensorPP._SensorType, sensorPP._CameraImageType));
            }

            msgs.add(MsgType.Log, Msg.L("@Ordering after:"));
            for (int i = 0; i < listOfSensors.Length; i++)
            {
                SensorPartProgram sensorPP = copy[i];
                msgs.add(MsgType.Log, 1, Msg.L("@Sensor '{0}' id {1}, type {2}, image type {3}",
                    sensorPP._SensorName, sensorPP._SensorID, sensorPP._SensorType, sensorPP._CameraImageType));
            }

            // Reorder inspections
            List<InspectionBase> newInspectionList = new List<InspectionBase>();
            // Inspections are grouped by sensor in the new sensor order, keeping the original list
            // order within each sensor. Only inspections whose unique ID appears in some sensor's
            // _SensorInspections are copied, once for each sensor that lists them.
            for (int i = 0; i < copy.Length; i++)
            {
                for (int t = 0; t < ipp._InspectionList.Count; t++)
                {
                    InspectionBase insp = ipp._InspectionList[t];
                    if (copy[i]._SensorInspections.Contains(insp._UniqueID))
                    {
                        newInspectionList.Add(insp);
                    }
                }
            }

            // Update part program
            ipp._InspectionList = newInspectionList;
            // Both lists are replaced with new instances rather than edited in place.
            ipp._SensorPartProgram = new List<SensorPartProgram>(copy);

            return true;
        }
    }
}
