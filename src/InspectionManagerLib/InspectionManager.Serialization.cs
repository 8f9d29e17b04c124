/*
 * Saves and loads inspection part programs in the PSerialization document format, and repairs
 * loaded programs so they match the lane configuration and the revision archive.
 * SaveViaPSerialization writes one program into a "PartPrograms" section type holding a single
 * "Single Part Program" section. LoadViaPDeserialization reads that same layout back into the
 * _LoadedPartPrograms slot it is given. It then drops unreadable inspections, aligns sensors with
 * the lane configuration, runs post-load inspection steps, and calls SaveViaPSerialization again
 * when anything was changed. Both methods move inspections through SerializationHandler states
 * around the file work and collect problems in Recorder objects, which are shown, logged or handed
 * back to the caller. The remaining methods make part program IDs and names unique across
 * _LoadedPartPrograms, and create or look up revisions in each program's archive directory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

using RemoteClassLib;
using PSerialization;
using Misc.File;
using Misc.Text;
using static Misc.Text.Message;
using Misc.Version;
using Misc.ErrorReporting;
using Misc.Serialization;
using Misc.Exceptions;
using Misc.Intellispec;
using RemoteClassLib;
using GUIElementsLib;


using RegionOfInterestLib;
using LaneConfigurationLib;
using LimitsLib;

using Environment;
using static Environment.SeriesV;
using ChromaPulseLib;
using PopupDialogLib;
using Selmerix.Localization;

using ISpecSharedMemory_GUI;
using System.IO.Ports;
using Logging;
using Path = System.IO.Path;



namespace InspectionManagerLib
    //============================================================================
{



    partial class InspectionManager : ISerializable
        //============================================================================
    {
        /// <summary>
        /// Writes ipp to PartProgramFullPath and returns true on success. It returns false when the
        /// locale check refuses the save, when Document.declare returns null, or when an exception
        /// is not rethrown by DefaultExceptionHandler. A relative path throws ArgumentException
        /// before anything else happens.
        /// </summary>
        private bool SaveViaPSerialization(FileName PartProgramFullPath, InspectionPartProgram ipp)
        //============================================================================
        //============================================================================
        {
            ISpecProfiler.EndPoint.InspectionManager_SaveViaPSerialization.Enter();
            if (!System.IO.Path.IsPathRooted(
                PartProgramFullPath
                )
            )
            {
                throw new ArgumentException(
                        "The path argument must be a full path"
                    );
            }


            Recorder msgs;
            {
                // This check runs before any inspection is switched to the Saving state, so a
                // refused save leaves the inspections untouched. The user gets an error box, the
                // message is logged, and nothing is written.
                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name != "en-US")
                {
                    msgs = new Recorder();
                    msgs.add(MsgType.Error, Msg.S(Str.The_system_is_set_to_the_wrong_locale_R0_R1_minus_saving_would_lead_to_data_corruption_.Dflt, (Name)System.Threading.Thread.CurrentThread.CurrentCulture.NativeName, (Name)System.Threading.Thread.CurrentThread.CurrentCulture.EnglishName));
                    msgs.writeToLog();
                    Selmerix.Localization.RecursiveMsgList rml = new Selmerix.Localization.RecursiveMsgList();
                    msgs.GetUserDisplayableMessages(rml, false);
                    PopupDialogLib.PMessageBox.Show(rml, Msg.F_Caps(Str.Error.Dflt), MessageBoxIcon.Error);
                    return false;
                }
            }
            


            try
            {
                // Every inspection is told a save is starting before serialization reads it. The
                // matching Saved notification further down is reached only when no exception
                // escapes the steps in between.
                foreach (InspectionBase ib in ipp._InspectionList)
                {
                    ib.handleSerializationState(SerializationHandler.State.Saving);
                }

                FileName PartProgramFileName = PartProgramFullPath; 
                Recorder serRecorder = new Recorder();

                // declare can return null. In that case the serialization steps below are skipped,
                // but the recorder is still reported and the inspections still get Saved before
                // the method returns false.
                PSerialization.FileElements.Document ifpp = PSerialization.FileElements.Document.declare(PartProgramFileName, serRecorder);

                if (null != ifpp)
                {

                    PSerialization.FileElements.Document.SectionType pp = ifpp.declareSectionType("PartPrograms");

                    PSerialization.FileElements.Document.Section ppMain = pp.declareSingleSection("Single Part Program");

                    // The whole program object is serialized under the "Inspections" key.
                    // LoadViaPDeserialization reads it back with the same section type, section
                    // name, key and type, so these strings must stay in step with that method.
                    ppMain.serialize(
                        ipp,
                        typeof(InspectionPartProgram),
                        "Inspections",
                        serRecorder
                    );
                    // The file is written only when declare returned a document. If it returned
                    // null, the problems are only in serRecorder, which is reported below, and the
                    // method returns false.
                    ifpp.save(PartProgramFileName, 2, serRecorder);

                }//if(null != ifpp)

                // Any message added during declare, serialize or save opens a message box here.
                // The Count check below can then open a second, critical box when warnings or
                // errors exist.
                if (serRecorder.MessageAdded)
                {
                    serRecorder.showMessageBox();
                }

                if (serRecorder.Count > 0)
                {
                    bool showAsCritical = true;
                    string partProgramName = ipp._PartProgramName;
                    bool warnings = serRecorder.getHasWarningMessages();
                    bool errors = serRecorder.getHasErrorMessages();
                    // This flag travels with the prepended summary line. It marks the summary as
                    // recoverable only when the recorder holds no non-recoverable error.
                    bool recoverableErrors = !serRecorder.NonRecoverableErrorAdded;

                    // A single summary line is prepended, so it appears ahead of the detailed
                    // entries. It names the program and target file, and the wording is picked by
                    // which of warnings and errors are present.
                    if (warnings || errors)
                    {
                        if (warnings && errors)
                        {
                            serRecorder.prepend(Log.LogType.Analysis, Msg.S(
                                            Str.Saving_part_program_R0_to_file_R1_has_errors_and_warnings_,
                                            (Name)partProgramName, (Name)PartProgramFileName), recoverableErrors
                                            );
                        }
                        else if (warnings)
                        {
                            serRecorder.prepend(Log.LogType.Analysis, Msg.S(
                                            Str.Saving_part_program_R0_to_file_R1_has_warnings_,
                                            (Name)partProgramName, (Name)PartProgramFileName), recoverableErrors
                                            );
                        }
                        else if (errors)
                        {
                            serRecorder.prepend(Log.LogType.Analysis, Msg.S(
                                            Str.Saving_part_program_R0_to_file_R1_has_errors_,
                                            (Name)partProgramName, (Name)PartProgramFileName), recoverableErrors
                                            );
                        }

                        serRecorder.showMessageBox(showAsCritical);
                    }

                    // The recorder is written to the main log whenever it holds any entry at all,
                    // including entries that are neither warnings nor errors.
                    serRecorder.writeToLog(Logging.ISpecLog.Main);
                }


                foreach (InspectionBase ib in ipp._InspectionList)
                {
                    ib.handleSerializationState(SerializationHandler.State.Saved);
                }
                ISpecProfiler.EndPoint.InspectionManager_SaveViaPSerialization.Leave();
                // A null document means nothing was written. The method therefore reports failure
                // even though no exception occurred.
                if (null == ifpp)
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                // Exceptions that the handler claims are rethrown unchanged. All others end in the
                // generic internal error box and a false result.
                if (DefaultExceptionHandler.Handle(e))
                {
                    throw;
                }
                CommonErrorReports.showInternalErrorMessage();
                return false;
            }




            return true;

        }
        //============================================================================






        //============================================================================
        private LoadState LoadViaPDeserialization(StringBuilder sb, FileName PartProgramFilePath, int PartProgramIndex, Recorder msgs, bool skipVerify, out FileName resavedFilePath, out SystemInfo systemInfoLoaded)
        //============================================================================
        {
            // Both out values are cleared first, so every return path leaves them set. A
            // FatalError or a Failed result leaves resavedFilePath null.
            resavedFilePath = null;
            systemInfoLoaded = null;
            // A null msgs means the caller wants no messages back. This method then uses its own
            // recorder and shows and logs messages itself. Otherwise, messages are appended to the
            // caller's recorder, with Support entries added as separators where a silent load
            // would show a box.
            bool userDoSilent = null == msgs;
            // The caller's entry count at entry is kept so that the non-recoverable check near the
            // end looks only at entries added by this load.
            int msgInitialSize = userDoSilent ? 0 : msgs.Count;
            try
            {

                bool NeedToResaveThePartProgram = false;

                // Loading is signalled on the inspections of the object currently in the slot.
                // Deserialization later replaces that object in the list.
                foreach (InspectionBase insp in this._LoadedPartPrograms[PartProgramIndex]._InspectionList)
                {
                    insp.handleSerializationState(SerializationHandler.State.Loading);
                }

                // The file actually read is the given path with its extension replaced by
                // ProjectFileLocations.PartProgramsExt. For example, C:\pp\A.bak becomes C:\pp\A.
                // followed by that extension. The recovered-error copy further down, however,
                // copies PartProgramFilePath itself.
                FileName RenamedPPFile = (FileName)(Path.Combine(Path.GetDirectoryName(PartProgramFilePath), Path.GetFileNameWithoutExtension(PartProgramFilePath)) + "." + ProjectFileLocations.PartProgramsExt);

                bool overwrite = false;
                if (null == msgs)
                {
                    msgs = new Recorder(overwrite);
                }
                msgs.clearMessageAdded();

                {
                    Recorder serRecorder = new Recorder();
                    PSerialization.FileElements.Document.Section ppMain;
                    object ppObj;
                    try
                    {
                        // If declare returns null, the member call on the next line throws. Like
                        // every other exception in this block, that lands in the catch below,
                        // which turns anything the handler does not mark as fatal into a
                        // FatalError result.
                        PSerialization.FileElements.Document ifpp = PSerialization.FileElements.Document.declare(RenamedPPFile, serRecorder);
                        PSerialization.FileElements.Document.SectionType pp = ifpp.declareSectionType("PartPrograms");
                        ppMain = pp.declareSingleSection("Single Part Program");
                        // Deserialization starts from the existing program object passed by ref.
                        // ppObj holds the resulting program afterwards, which is stored back into
                        // the slot.
                        ppObj = this._LoadedPartPrograms[PartProgramIndex];
                        ppMain.deserialize(
                            ref ppObj,
                            typeof(InspectionPartProgram),
                            "Inspections",
                            serRecorder
                        );
                    }
                    catch (System.Exception e)
                    {
                        if (DefaultExceptionHandler.Handle(e) && DefaultExceptionHandler.IsFatalException(e))
                        {
                            throw;
                        }                        
                        msgs.add(MsgType.Error, Msg.S(Str.The_part_program_file_R0_had_fatal_errors_, (Name)PartProgramFilePath));
                        if (userDoSilent)
                        {
                            msgs.writeToLog(Logging.ISpecLog.Main);
                        }
                        else
                        {
                            // In non-silent mode the fatal message stays in the caller's recorder
                            // for the caller to report, and the Support entry follows it.
                            msgs.add(MsgType.Support, Msg.F(Str.R0.Dflt, (Literal)""));
                        }
                        return LoadState.FatalError;
                    }

                    InspectionPartProgram deserializedInspectionProgram = (InspectionPartProgram)ppObj;
                    // The deserialized object replaces the slot entry.
                    // deserializedInspectionProgram and _LoadedPartPrograms[PartProgramIndex] stay
                    // the same object for the rest of the method, so repairs made through either
                    // name affect the stored program.
                    this._LoadedPartPrograms[PartProgramIndex] = deserializedInspectionProgram;
                    systemInfoLoaded = deserializedInspectionProgram._SystemInfo;
                    bool showAsCritical = true;

                    InspectionPartProgram readPartProgram = this._LoadedPartPrograms[PartProgramIndex];

                    // A non-null list means sensors were dropped. The program is then marked for
                    // resave, and the log gets the removal details plus a description of every
                    // sensor in the lane configuration, for comparison.
                    List<SensorPartProgram> removedSensors = readPartProgram.RemoveSensorsNotConfiguredFromPartProgram(out var eventSensorInfos, out var eventSensorInfoRecorder);
                    if (removedSensors != null)
                    {
                        NeedToResaveThePartProgram = true;

                        Recorder mr = new Recorder();
                        mr.add(eventSensorInfoRecorder.Entries);
                        var lc = LaneConfigurationLib.LaneConfiguration.Instance();
            
                        for (int i = 0; i < LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors; ++i)
                        {
                            var sc = lc.SensorConfiguration[i];
                            mr.add(MsgType.Config, Msg.L("@"));
                            mr.add(MsgType.Config, Msg.L("@Lane Configured Sensor #{0} '{1}:' Type = {2}, Dimensions = {3}", SensorID.FromIndex(i), sc.Name, sc.SensorType, sc.Dimensions_pix));
                        }
                        mr.writeToLog();
                    }


                    // An inspection that could not be deserialized is left as a null entry. The
                    // original positions of these entries are collected first, so the message
                    // reports indexes as they were in the file.
                    List<int> removeInspectionsIndexes = null;
                    for (int i = 0; i < this._LoadedPartPrograms[PartProgramIndex]._InspectionList.Count; ++i)
                    {
                        if (null == this._LoadedPartPrograms[PartProgramIndex]._InspectionList[i])
                        {
                            if (null == removeInspectionsIndexes)
                            {
                                removeInspectionsIndexes = new List<int>();
                            }
                            removeInspectionsIndexes.Add(i);
                        }
                    }
                    if (null != removeInspectionsIndexes)
                    {
                        // Null entries are removed one at a time until FindIndex returns -1. For
                        // example, [a, null, b, null] gives indexes {1, 3}. The first pass removes
                        // position 1, giving [a, b, null], the second removes position 2, and the
                        // third pass stops.
                        bool loopAgain = true;
                        while (loopAgain)
                        {
                            int ind = this._LoadedPartPrograms[PartProgramIndex]._InspectionList.FindIndex(delegate(InspectionBase IB_)
                            {
                                return null == IB_;
                            });
                            if (loopAgain = ind >= 0)
                            {
                                this._LoadedPartPrograms[PartProgramIndex]._InspectionList.RemoveAt(ind);
                            }
                        }
                        serRecorder.add(Msg.S(Str.Inspections_with_indexes_R0_could_not_be_read_from_the_part_program_, removeInspectionsIndexes.ToArray()));
                    }


                    // With an empty recorder, the load counts as clean and recoverable.
                    bool warnings, errors, recoverableErrors;
                    {
                        if (serRecorder.Count > 0)
                        {
                            warnings = serRecorder.getHasWarningMessages();
                            errors = serRecorder.getHasErrorMessages();
                            recoverableErrors = !serRecorder.getHasAnyNonRecoverableErrors();
                        }
                        else
                        {
                            errors = false;
                            warnings = false;
                            recoverableErrors = true;
                        }
                    }


                    // Sensor types are checked only when reading produced no errors. The warning
                    // and error flags are then re-read, while recoverableErrors keeps its earlier
                    // value.
                    if (!errors)
                    {
                        this._LoadedPartPrograms[PartProgramIndex].CheckSensorTypes(ref serRecorder);
                        warnings = serRecorder.getHasWarningMessages();
                        errors = serRecorder.getHasErrorMessages();
                    }


                    if (warnings || errors)
                    {
                        if (warnings && errors)
                        {
                            // A heading that names the program and the file actually read goes
                            // into msgs first. It is followed by every serialization entry, all
                            // carrying the same recoverable flag.
                            msgs.add(Log.LogType.Analysis, 0, Msg.S(
                                            Str.Reading_part_program_R0_from_file_R1_has_errors_and_warnings_,
                                            (Name)this._LoadedPartPrograms[PartProgramIndex]._PartProgramName, (Name)RenamedPPFile),
                                        recoverableErrors);
                        }
                        else if (warnings)
                        {
                            msgs.add(Log.LogType.Analysis, 0, Msg.S(
                                            Str.Reading_part_program_R0_from_file_R1_has_warnings_,
                                            (Name)this._LoadedPartPrograms[PartProgramIndex]._PartProgramName, (Name)RenamedPPFile),
                                        recoverableErrors);
                        }
                        else if (errors)
                        {
                            msgs.add(Log.LogType.Analysis, 0, Msg.S(
                                            Str.Reading_part_program_R0_from_file_R1_has_errors_,
                                            (Name)this._LoadedPartPrograms[PartProgramIndex]._PartProgramName, (Name)RenamedPPFile),
                                        recoverableErrors);
                        }

                        msgs.add(serRecorder.getList(), recoverableErrors);


                        // When every error was recoverable, a closing line is added. It says the
                        // errors were recovered when there were errors, and says the program was
                        // converted when there were only warnings.
                        if (recoverableErrors)
                        {
                            if (errors)
                            {
                                msgs.add(Log.LogType.Analysis, 0, Msg.S(Str.All_errors_in_the_part_program_were_successfully_recovered_), true);
                            }
                            else
                            {
                                msgs.add(Log.LogType.Analysis, 0, Msg.S(Str.The_part_program_was_converted_successfully_Please_refer_to_the_log_for_details_), true);
                            }
                        }

                        if (userDoSilent)
                        {
                            msgs.showMessageBox(showAsCritical);
                            msgs.writeToLog();
                        }
                        else
                        {
                            msgs.add(MsgType.Support, Msg.L("@"));
                        }

                    }//if(warnings || errors)


                    // When the section reports converted content, a backup of the file that was
                    // read is made. In silent mode the earlier messages are cleared first, so a
                    // box appears only for messages the backup step adds.
                    if (ppMain.ContentConverted)
                    {
                        if (userDoSilent)
                        {
                            msgs.clear();
                        }

                        msgs.clearMessageAdded();
                        Backup.perform(RenamedPPFile, msgs);
                        if (msgs.MessageAdded)
                        {
                            if (userDoSilent)
                            {
                                msgs.showMessageBox(showAsCritical);
                                msgs.writeToLog(Logging.ISpecLog.Main);
                            }
                            else
                            {
                                msgs.add(MsgType.Support, Msg.L("@"));
                            }
                        }
                    }



                    foreach (InspectionBase insp in this._LoadedPartPrograms[PartProgramIndex]._InspectionList)
                    {
                        try
                        {
                            // (made before its sensor was known, it takes its sensor's camera size now)
                            SensorPartProgram sensor = GetSensorPartByInspectionID(this._LoadedPartPrograms[PartProgramIndex], insp._UniqueID);
                            if (sensor != null) insp.SetCameraDimensions(LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sensor._SensorID.ToIndex()].Dimensions_pix);
                            // A ResaveAfterLoad response from any inspection forces a resave. A
                            // failure is turned into a message naming the inspection, and the loop
                            // goes on with the next inspection.
                            SerializationResponse res = insp.HandleSerializationState(SerializationHandler.State.Deserialize_After_Inspection_Data_Load, this._LoadedPartPrograms[PartProgramIndex]);
                            if (res == SerializationResponse.ResaveAfterLoad)
                            {
                                NeedToResaveThePartProgram = true;
                            }
                        }
                        catch (System.Exception deserializationStateHandler)
                        {
                            if (DefaultExceptionHandler.Handle(deserializationStateHandler))
                            {
                                throw;
                            }
                            msgs.add(Msg.S(Str.Handling_deserialization_state_of_inspection_R0_of_part_program_R1_failed_, (Name)insp._InspectionName, (Name)this._LoadedPartPrograms[PartProgramIndex]._PartProgramName));
                        }
                    }
                    // IDs are registered and dependencies set up in a second pass, so every
                    // inspection has finished its post-load handling before any dependency is
                    // resolved. Exceptions that the handler does not rethrow are dropped without a
                    // message.
                    foreach (InspectionBase insp in this._LoadedPartPrograms[PartProgramIndex]._InspectionList)
                    {
                        try
                        {
                            InspectionBase.RegisterInspectionID(insp._UniqueID);
                            insp.SetupDependencies();
                        }
                        catch (System.Exception setupDependenciesFailed)
                        {
                            if (DefaultExceptionHandler.Handle(setupDependenciesFailed))
                            {
                                throw;
                            }
                        }
                    }

                    if (ppMain.ContentConverted)
                    {
                        NeedToResaveThePartProgram = true;
                    }

                    // A copy is kept when this load added an error message but no non-recoverable
                    // error since msgInitialSize. For C:\pp\A.x, the pattern handed to FindNext is
                    // C:\pp\A.x.####.recovered_error, and the resulting name is combined with the
                    // directory. File.Copy does not overwrite, so an existing target throws into
                    // the outer catch.
                    if (msgs.getErrorMessageAdded() && !msgs.getHasAnyNonRecoverableErrors(msgInitialSize))
                    {
                        string backupDirectory = Path.GetDirectoryName(PartProgramFilePath);
                        string numberIncludedBackupFileName = PartProgramFilePath + ".####.recovered_error";
                        int maxValueCounterSize = numberIncludedBackupFileName.Length - ".####.recovered_error".Length;
                        string BackupPPFile = NumberedFileName.FindNext(backupDirectory, numberIncludedBackupFileName, maxValueCounterSize);

                        Recorder recoveredErrorFile = new Recorder();
                        recoveredErrorFile.add(Msg.L(@"@The part program file {0} had errors, all of which were recovereable.", PartProgramFilePath));
                        recoveredErrorFile.add(Msg.L(@"@Part program {0} was copied to {1}.", PartProgramFilePath, BackupPPFile));
                        recoveredErrorFile.writeToLog();

                        string backupFileFullName = Path.Combine(backupDirectory, BackupPPFile);
                        File.Copy(PartProgramFilePath, backupFileFullName);

                        NeedToResaveThePartProgram = true;
                    }


                    {
                        {
                            InspectionPartProgram curInspProg = this._LoadedPartPrograms[PartProgramIndex];

                            // A non-null result lists the configured sensors that were missing and
                            // have now been added. Each one is logged, and the program is marked
                            // for resave.
                            List<SensorPartProgram> addedSensorNames = curInspProg.EnsuredAllConfiguredSensorsPresentInPartProgram();
                            if (null != addedSensorNames)
                            {
                                Recorder addedSensorsText = new Recorder();
                                foreach (SensorPartProgram spp in addedSensorNames)
                                {
                                    addedSensorsText.add(MsgType.Config, Msg.L("@Sensor {0} ({1}) was added to the part program {2}({3}).", (Name)spp._SensorName, spp._SensorID, (Name)curInspProg._PartProgramName, curInspProg._PartProgramID));
                                }
                                addedSensorsText.writeToLog();
                                NeedToResaveThePartProgram = true;
                            }
                        }


                        LaneConfiguration lc = LaneConfigurationLib.LaneConfiguration.Instance();
                        Recorder reorderRecorder = new Recorder();
                        if (ReorderPartProgramSensorsIfNeeded(deserializedInspectionProgram,lc, reorderRecorder))
                        {
                            reorderRecorder.writeToLog();
                            NeedToResaveThePartProgram = true;
                        }

                        // Type and camera image type of each configured sensor are copied from the
                        // lane configuration into the sensor at the same index. Index i must
                        // therefore exist in _SensorPartProgram for every configured sensor.
                        for (int i = 0; i < lc.NumberOfSensors; ++i)
                        {
                            SensorPartProgram ss = deserializedInspectionProgram._SensorPartProgram[i];
                            SensorConfiguration laneSensor = lc.SensorConfiguration[i];

                            if (ss._SensorType != laneSensor.SensorType)
                            {
                                NeedToResaveThePartProgram = true;
                                ss._SensorType = laneSensor.SensorType;
                            }
                            if (ss._CameraImageType != laneSensor.CameraImageType)
                            {
                                NeedToResaveThePartProgram = true;
                                ss._CameraImageType = laneSensor.CameraImageType;
                            }
                        }
                        // Each sensor's ID is reset to match its list position; for example, the
                        // entry at index 2 gets SensorID.FromIndex(2). Any change marks the
                        // program for resave.
                        for (int sensorIndex = 0; sensorIndex < deserializedInspectionProgram._SensorPartProgram.Count; sensorIndex++)
                        {
                            SensorPartProgram spp = deserializedInspectionProgram._SensorPartProgram[sensorIndex];
                            SensorID si = SensorID.FromIndex(sensorIndex);
                            if (spp._SensorID != si)
                            {
                                NeedToResaveThePartProgram = true;
                                spp._SensorID = si;
                            }
                        }


                        // The repaired program is saved under a file name built from its ID and
                        // name plus the extension, in the directory of the original path.
                        // SaveViaPSerialization reports its own problems, so a failed save leaves
                        // resavedFilePath null and adds nothing to msgs here.
                        if (NeedToResaveThePartProgram)
                        {
                            string tempPartProgramName = this._LoadedPartPrograms[PartProgramIndex]._PartProgramName;
                            PartProgramID tempPartProgramID = this._LoadedPartPrograms[PartProgramIndex]._PartProgramID;

                            PartProgramFileInfo ppfi = new PartProgramFileInfo(tempPartProgramID, tempPartProgramName);
                            FileName newPPFileName = PartProgramFileHelper.CreateFileNameWithExtension(sb, ppfi);
                            newPPFileName = (FileName)Path.Combine(Path.GetDirectoryName(PartProgramFilePath), newPPFileName);

                            bool saved = this.SaveViaPSerialization(newPPFileName, this._LoadedPartPrograms[PartProgramIndex]);
                            if (saved)
                            {
                                resavedFilePath = newPPFileName;
                                // In silent mode, earlier messages are cleared, so the box shows
                                // only the saved-file notice.
                                if (userDoSilent)
                                {
                                    msgs.clear();
                                }

                                msgs.add(MsgType.Info, Msg.S(Str.Saved_converted_part_program_R0_to_file_R1_, (Name)tempPartProgramName, (Name)newPPFileName));
                                if (userDoSilent)
                                {
                                    msgs.writeToLog();
                                    msgs.showMessageBox();
                                }
                                else
                                {
                                    msgs.add(MsgType.Support, Msg.L("@"));
                                }
                            }
                        }



                        int msgBeforeVerifyCount = msgs.Count;
                        if (!skipVerify)
                        {
                            // _CurrentPartProgramID is restored after Verify, so any change Verify
                            // makes to it does not outlast the load.
                            object tempPartProgramID = _CurrentPartProgramID;
                            this._LoadedPartPrograms[PartProgramIndex].Verify(ref msgs);
                            _CurrentPartProgramID = (PartProgramID)(tempPartProgramID);
                        }
                        // Any entry added by Verify counts as an inconsistency. The log is written
                        // and a box is shown, in silent and non-silent mode alike.
                        if (msgs.Count != msgBeforeVerifyCount)
                        {
                            msgs.writeToLog(Logging.ISpecLog.Main);
                            PMessageBox.Show(Msg.S(Str.The_part_program_R0_is_inconsistent_Please_refer_to_the_log_for_details_, (Name)this._LoadedPartPrograms[PartProgramIndex]._PartProgramName));
                        }
                    }
                }//Recorder for Serialization
                // Success is also returned when errors were recovered or when the resave failed.
                // Callers find out whether a resave happened through resavedFilePath.
                return LoadState.Success;
            }
            catch (System.Exception e)
            {
                {
                    // In silent mode the internal recorder is replaced, so only the exception
                    // details are logged. In non-silent mode they are appended to the caller's
                    // recorder, and systemInfoLoaded may already be set.
                    if (userDoSilent)
                    {
                        msgs = new Recorder(false);
                    }

                    msgs.add(Msg.L("@PSerialization Test failed:"));
                    ExceptionTracker.addFullInfo(1, msgs, e);
                }


                if (userDoSilent)
                {
                    msgs.writeToLog(ISpecLog.Main);
                    CommonErrorReports.showInternalErrorMessage();
                }
                return LoadState.Failed;
            }
        }




        /// <summary>
        /// Groups loaded programs by ID. The first program in each group keeps its ID, and each
        /// later one gets a new ID from FixPartProgramID. For example, with two programs on ID 7,
        /// the second is re-identified. The last descriptor carrying ID 7 is removed from
        /// _AvailablePartPrograms only if more than one descriptor has that ID, and a descriptor
        /// with the new ID is appended.
        /// </summary>
        private void EnsureAllPartProgramIDsUnique(StringBuilder sb, Recorder msgs)
        //============================================================================
        {
            Dictionary<PartProgramID, List<InspectionPartProgram>> ppsPerName = new Dictionary<PartProgramID, List<InspectionPartProgram>>();
            foreach (InspectionPartProgram ipp in this._LoadedPartPrograms)
            {
                if (!ppsPerName.ContainsKey(ipp._PartProgramID))
                {
                    ppsPerName.Add(ipp._PartProgramID, new List<InspectionPartProgram>());
                }
                ppsPerName[ipp._PartProgramID].Add(ipp);
            }
            foreach (KeyValuePair<PartProgramID, List<InspectionPartProgram>> kvp in ppsPerName)
            {
                for (int i = 1; i < ppsPerName[kvp.Key].Count; i++)
                {
                    InspectionPartProgram currIpp = ppsPerName[kvp.Key][i];
                    PartProgramID oldID = currIpp._PartProgramID;
                    this.FixPartProgramID(sb, currIpp, msgs);
                    PartProgramID newID = currIpp._PartProgramID;
                    int lastOldIndex = this._AvailablePartPrograms.FindLastIndex(ppd_ => ppd_._ID == oldID);
                    if (lastOldIndex > this._AvailablePartPrograms.FindIndex(ppd_ => ppd_._ID == oldID))
                    {
                        this._AvailablePartPrograms.RemoveAt(lastOldIndex);
                    }
                    this._AvailablePartPrograms.Add(new PartProgramDescriptor(currIpp._PartProgramName, newID));
                }
            }
        }
        /// <summary>
        /// Groups loaded programs by name, and the first program with each name keeps it.
        /// takenNames starts with every existing name and grows with each name handed out, so three
        /// programs named alike end up with three distinct names. The new names are keyed by
        /// program ID, so each renamed program needs a distinct ID here. Every rename is applied
        /// through RenamePart under editLock only after all new names have been chosen, and each
        /// rename is announced in msgs.
        /// </summary>
        private void EnsureAllPartProgramNamesUnique(RemoteClassLib.EditLock editLock, Recorder msgs)
        //============================================================================
        {
            Dictionary<string, List<InspectionPartProgram>> ppsPerName = new Dictionary<string, List<InspectionPartProgram>>();
            foreach (InspectionPartProgram ipp in this._LoadedPartPrograms)
            {
                if (!ppsPerName.ContainsKey(ipp._PartProgramName))
                {
                    ppsPerName.Add(ipp._PartProgramName, new List<InspectionPartProgram>());
                }
                ppsPerName[ipp._PartProgramName].Add(ipp);
            }
            {
                Dictionary<PartProgramID, string> reParam = new Dictionary<PartProgramID, string>();
                List<string> takenNames = new List<string>(ppsPerName.Keys);
                foreach (KeyValuePair<string, List<InspectionPartProgram>> kvp in ppsPerName)
                {
                    for (int i = 1; i < ppsPerName[kvp.Key].Count; i++)
                    {
                        InspectionPartProgram currIpp = ppsPerName[kvp.Key][i];
                        string newName = NamingHelpers.MakeUniqueNameUsingTrailingNumbers(takenNames, currIpp._PartProgramName, true);
                        reParam.Add(currIpp._PartProgramID, newName);
                        takenNames.Add(newName);
                        msgs.add(MsgType.Domain, Msg.L("@Part program {0}[{1}]: The name is not unique and will be changed to '{2}'",currIpp._PartProgramName,currIpp._PartProgramID,newName));
                    }
                }
                foreach (KeyValuePair<PartProgramID, string> kvp in reParam)
                {
                    this.RenamePart(editLock, kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>
        /// For each program, the archive directory is derived from its bare file name and created
        /// if absent. When that directory holds no file with the part program extension, an initial
        /// revision is archived and a Domain message records it.
        /// </summary>
        private void EnsureFirstRevisionExistsForPartPrograms(List<InspectionPartProgram> partPrograms, StringBuilder sb, Recorder msgs)
        //============================================================================
        {
            foreach (InspectionPartProgram ipp in partPrograms)
            {
                FileName ppFileName = PartProgramFileHelper.CreateBareFileName(sb, new PartProgramFileInfo(ipp._PartProgramID, ipp._PartProgramName));
                FileName ppDir = ProjectFileLocations.BuildPartArchivesDirectory(ppFileName);
                if (!Directory.Exists(ppDir))
                {
                    Directory.CreateDirectory(ppDir);
                }
                int ppFileCount = Directory.GetFiles(ppDir, "*." + ProjectFileLocations.PartProgramsExt).Length;
                if (ppFileCount == 0)
                {

                    msgs.add(MsgType.Domain, Msg.L("@No initial revision found for part program {0} [{1}]; initial revision was created.", ipp._PartProgramName, ipp._PartProgramID));

                    ArchiveFile.SaveArchive_PartProgram(ppFileName, true);
                }
            }

        }
        /// <summary>
        /// Returns the archive file of the newest revision in the program's archive directory, or
        /// null when GetLatestRevision finds no revision there.
        /// </summary>
        private FileName GetLatestPartProgramRevision(StringBuilder sb, InspectionPartProgram ipp)
        //============================================================================
        {
            FileName ppFileName = PartProgramFileHelper.CreateBareFileName(sb, new PartProgramFileInfo(ipp._PartProgramID, ipp._PartProgramName));
            FileName ppDir = ProjectFileLocations.BuildPartArchivesDirectory(ppFileName);
            ArchiveFile.Revision lr;
            ArchiveFile.GetLatestRevision(ppDir, ProjectFileLocations.PartProgramsExt, out lr);
            if (null == lr)
            {
                return null;
            }

            return (FileName)ArchiveFile.GetArchiveByRevision(ppDir, ProjectFileLocations.PartProgramsExt, lr);
        }
    }
}
