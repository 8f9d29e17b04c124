/*
 * Restores an archived revision of a part program into the build directory and makes a part
 * program the current one, pushing its sensor settings to the remote hardware. RollbackRevision
 * finds the archive directory and revision files, copies the target revision under a name unused
 * by both the known part programs and the build directory, and loads it through a temporary slot
 * in _LoadedPartPrograms. If a live program with the same ID exists, it swaps that program for the
 * loaded one. It may also rename a deleted archive directory back, then saves, logs and refreshes
 * the lists. When the live program was the current one, it reselects it through SelectPart with a
 * forced update. SelectPart, SendMassTrackingConfig and the correlation helpers all read
 * _CurrentPartProgram and walk sensors through GetNextSensorProgramName, starting from index -1.
 */
#region Using directives

using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;

using System.Text;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Drawing.Design;

using Selmerix.Controls;

using Selmerix.Localization;


using Logging;
using Log = Logging.Log;
using ISpecLog = Logging.ISpecLog;


using Misc.File;
using Misc.Text;
using Misc.Exceptions;

using Misc.Version;
using ParameterChangeLogging;
using GUIElementsLib;
using Path = System.IO.Path;


#endregion Using directives

namespace InspectionManagerLib
{
    public partial class InspectionManager
    {
        #region Methods

        /// <summary>
        /// Rolls back all files in the requested revision of the designated part program archive to the build directory.
        /// The part program information is also loaded and will be reflected in the tree and PSI.
        /// If the part program location within the build directory was deleted, the last archive folder will be renamed so
        /// that this is recorded.  If the part program name was changed, a record of this will be kept but the rolled back
        /// part program will be given the newer version name.
        /// </summary>
        /// <param name="editLock">edit lock to access the build directory of part programs</param>
        /// <param name="partProgramID">ID of part program to rollback.</param>
        /// <param name="revTarget">desired revision.</param>
        /// <param name="msgs">records any pertinent messages</param>
        /// <returns></returns>
        public bool RollbackRevision(
            RemoteClassLib.EditLock editLock,
            Misc.Intellispec.PartProgramID partProgramID,
            ArchiveFile.Revision revTarget,
            Misc.Text.Message.Recorder msgs )
        {
            // Every failure below adds a message to msgs and returns false. Exceptions go to the
            // outer catch, which either rethrows or records a generic internal error.
            try
            {
                string archiveProgramDirectory ;
                {
                    // A null directory means no archive is recorded for this ID, so there is
                    // nothing to roll back.
                    archiveProgramDirectory =
                        ArchiveFile.FindArchiveDirectoryForPartProgramID( partProgramID ) ;
                    if ( archiveProgramDirectory == null )
                    {
                        msgs.add( Msg.S( Str.Archive_for_part_program_with_id_R0_does_not_exist_, (int) partProgramID ) ) ;
                        return false ;
                    }
                }

                ArchiveFile.Revision latestRevision ;
                {
                    // The latest revision is needed for two things: its file supplies the part
                    // program info used to derive the expected name, and it is recorded in the
                    // rollback log entry.
                    ArchiveFile.GetLatestRevision( archiveProgramDirectory, ProjectFileLocations.PartProgramsExt,
                        out latestRevision ) ;
                    if ( null == latestRevision )
                    {
                        msgs.add( Msg.S( Str.Archive_for_part_program_with_id_R0_does_not_exist_, (int) partProgramID ) ) ;
                        return false ;
                    }
                }
                // The name and ID are read from the newest revision, not from revTarget. The
                // target file is only copied, so the naming checks below compare against the
                // latest known identity.
                string latestVersionArchiveFile =
                    ArchiveFile.GetArchiveByRevision( archiveProgramDirectory, ProjectFileLocations.PartProgramsExt, latestRevision ) ;

                string archivedFile ;
                {
                    // A null or empty path means revTarget has no file in this archive.
                    archivedFile = ArchiveFile.GetArchiveByRevision( archiveProgramDirectory,
                        ProjectFileLocations.PartProgramsExt, revTarget ) ;
                    if ( string.IsNullOrEmpty( archivedFile ) )
                    {
                        msgs.add( Msg.S( Str.Target_revision_does_not_exist_ ) ) ;
                        return false ;
                    }
                }

                // lastError collects detail text from the helper calls. It is passed along and not
                // inspected here.
                StringBuilder lastError = new StringBuilder() ;

                PartProgramFileInfo ppInfo = PartProgramFileHelper.ExtractInfo( lastError, latestVersionArchiveFile ) ;
                if ( ppInfo == null )
                {
                    msgs.add(
                        Msg.L( "@The part program information could not be extracted from the archive file {0}.",
                            latestVersionArchiveFile ) ) ;
                    return false ;
                }

                // The bare file name built from the archived ID and name is what the archive
                // directory and live build file are expected to be called.
                FileName ideal =
                    PartProgramFileHelper.CreateBareFileName( lastError, ppInfo ) ;

                FileName archiveName = ideal ;
                // A value of -1 means the archive directory is not a deleted one. Any value of 0
                // or more later triggers renaming the directory back and re-adding the loaded
                // program.
                int deletionTimestamp = -1 ;
                string archiveProgramDirectoryTail = Path.GetFileName( archiveProgramDirectory ) ;
                // A directory tail that equals the expected name needs no further checks. Any
                // other tail must start with the deleted-archive prefix and end with the expected
                // name, or the rollback stops here.
                if ( archiveName != archiveProgramDirectoryTail )
                {
                    if ( !archiveProgramDirectoryTail.StartsWith( ProjectFileLocations.DeletedArchiveDirectoryPrefix )
                         || !( archiveProgramDirectoryTail.EndsWith( archiveName ) ) )
                    {
                        msgs.add(
                            Msg.L( "@The archived dir '{0}' does not meet the expected naming convention.",
                                archiveProgramDirectoryTail ) ) ;
                        return false ;
                    }
                    if ( archiveProgramDirectoryTail.StartsWith( ProjectFileLocations.DeletedArchiveDirectoryPrefix ) )
                    {
                        // The regex requires the tail to begin with "_d_", four digits and an
                        // underscore. Only then are the four characters right after the prefix
                        // parsed. For example, the digits "0042" give a deletionTimestamp of 42. A
                        // tail that fails the match keeps -1.
                        Regex matchTimeStamp = new Regex( "^_d_[0-9]{4}_" ) ;
                        Match m = matchTimeStamp.Match( archiveProgramDirectoryTail ) ;
                        if ( m.Success )
                        {
                            int skip = ProjectFileLocations.DeletedArchiveDirectoryPrefix.Length ;
                            string stamp = archiveProgramDirectoryTail.Substring( skip, 4 ) ;
                            if ( int.TryParse( stamp, out int stampvalue ) )
                            {
                                deletionTimestamp = stampvalue ;
                            }
                        }
                    }
                }

                string uniqueName ;
                // Names of the known part programs (_AvailablePartPrograms) are collected first,
                // so the restored file cannot take a name already in use even if no file exists
                // for it yet.
                List<string> takenNames = new List<string>() ;
                {
                    foreach ( Misc.Intellispec.PartProgramDescriptor pp in _AvailablePartPrograms )
                    {
                        takenNames.Add( pp._Name ) ;
                    }

                    List<string> files = new List<string>() ;

                    // Part program files already in the build directory are added by their name
                    // without extension. A name already in the list is not added twice.
                    string buildPartsDir = ProjectFileLocations.BuildPartProgramPath() ;
                    string[] buildOnhandParts =
                        DirectoryHelper.GetDirectoryFiles( buildPartsDir,
                            "*." + ProjectFileLocations.PartProgramsExt ) ;

                    foreach ( string filepath in buildOnhandParts )
                    {
                        files.Add( Path.GetFileNameWithoutExtension( filepath ) ) ;
                    }

                    List<string> allTakedNames = new List<string>( takenNames ) ;

                    foreach ( string file in files )
                    {
                        if ( !allTakedNames.Contains( file ) )
                        {
                            allTakedNames.Add( file ) ;
                        }
                    }
                    // The helper gets the combined taken list and the archive's expected name, and
                    // its result becomes the file name used for the copy.
                    uniqueName = Misc.Text.NamingHelpers.MakeUniqueNameUsingTrailingNumbers( allTakedNames,
                        archiveName, true ) ;
                }

                // The restored file goes directly into the build part program directory, with the
                // part program extension added to the unique name.
                string targetPath = Path.Combine( ProjectFileLocations.BuildPartProgramPath(), uniqueName + "." + ProjectFileLocations.PartProgramsExt ) ;

                // A file at this path means the uniqueness step and the directory contents
                // disagree, so the copy is not attempted and nothing is overwritten.
                if ( File.Exists( targetPath ) )
                {
                    msgs.add(
                        Msg.L(
                            "@Unexpected: the part program name {0} was expected to be unique but the file already exists.",
                            uniqueName ) ) ;
                    return false ;
                }

                // This copy does not overwrite, so it throws if the file appeared after the check
                // above. That exception reaches the outer catch.
                File.Copy( archivedFile, targetPath ) ;
                // Now it looks like any other part

                InspectionPartProgram source = new InspectionPartProgram() ;

                // source is added to _LoadedPartPrograms before loading because the loader takes a
                // list index. Count - 1 is read right after the add, so it is the last slot.
                AddLoadedPartProgram( source ) ;

                Misc.File.FileName targetFileName ;
                SystemInfo systemInfo ;
                LoadState loadState ;

                // The last argument passes false to the loader, and the out values for file name
                // and system info are not used afterwards. Only the returned state decides
                // success.
                loadState = LoadViaPDeserialization( new StringBuilder(), targetPath, _LoadedPartPrograms.Count - 1,
                    msgs, false, out targetFileName, out systemInfo ) ;



                // source is taken out of the list right after loading. It is re-added only when a
                // live program is swapped out or a deleted archive is restored.
                RemoveLoadedPartProgram( source ) ;


                // On a failed load the copied file stays in the build directory under uniqueName.
                // The message reports the archive name and target revision.
                if ( loadState != LoadState.Loaded )
                {
                    msgs.add(
                        Msg.S( Str.Failed_loading_the_part_program_R0_from_the_archive_revision_R1_,
                            (Name) archiveName, (Name) revTarget ) ) ;
                    return false ;
                }

                // The live program is found by ID, not name. A null result means no loaded program
                // uses this ID, and the swap and overwrite steps are skipped.
                InspectionPartProgram currentPartProgram =
                    _LoadedPartPrograms.Find( ( InspectionPartProgram ipp_ ) => ipp_._PartProgramID == partProgramID ) ;
                if ( currentPartProgram != null )
                {
                    // A live program whose derived file name differs from the archive's expected
                    // name breaks the assumption that the archive tracks it. This throws instead
                    // of returning false, so the outer catch handles it.
                    FileName currentName = PartProgramFileHelper.CreateBareFileName( lastError,
                        new PartProgramFileInfo( currentPartProgram._PartProgramID,
                            currentPartProgram._PartProgramName ) ) ;
                    if ( currentName != archiveName )
                    {
                        throw new AssertionFailedException(
                            "Unexpected: part program name in last archive ({0}, revision {1}) is not the same as the live pp ({2}) with the same id ({3}).",
                            new object[]
                            {archiveProgramDirectoryTail, latestRevision, currentPartProgram._PartProgramName, partProgramID} ) ;
                    }

                    // The live program is replaced by source in the loaded list before its file is
                    // overwritten. If the copy fails, the catch reverses this swap.
                    RemoveLoadedPartProgram( currentPartProgram ) ;
                    AddLoadedPartProgram( source ) ;
                    // The live file path is built from archiveName, so the restored content
                    // overwrites the live program's existing file. The copy at targetPath is then
                    // only temporary.
                    string liveBuildVersionPath = ProjectFileLocations.BuildPartProgramFullPath( archiveName ) ;

                    try
                    {
                        // Overwrite is allowed here because the destination is the live program's
                        // own file.
                        File.Copy( targetPath, liveBuildVersionPath, true ) ;
                    }
                    catch ( Exception ex )
                    {
                        msgs.add(
                            Msg.L( "@Failed to copy temporary file '{0}' to target '{1}'.",
                                targetPath, liveBuildVersionPath ) ) ;
                        msgs.add( 1, Msg.L( "@Message: {0}", ex.Message ) ) ;

                        // Undoes the swap, so the loaded list again holds the original live
                        // program and the method returns false without touching the archive
                        // directory.
                        RemoveLoadedPartProgram( source ) ;
                        AddLoadedPartProgram( currentPartProgram ) ;
                        return false ;
                    }

                    try
                    {
                        // A failed delete is recorded as an error but does not stop the rollback.
                        // A leftover temporary file would show up as a taken name on a later
                        // rollback.
                        File.Delete( targetPath ) ;
                    }
                    catch ( Exception ex )
                    {
                        msgs.add( MsgType.Error,
                            Msg.L( "@Failed to deleted temporary file '{0}'", targetPath ) ) ;
                        msgs.add( 1, Msg.L( "@Message: {0}", ex.Message ) ) ;
                    }
                }

                // Only a directory that matched the deleted pattern with parsed digits gets here.
                // The move takes the directory out of the deleted state, and source is added to
                // the loaded list.
                if ( deletionTimestamp >= 0 )
                {
                    string datimeArchiveRoot = Path.GetDirectoryName( archiveProgramDirectory ) ;
                    string archiveDirectoryTail = archiveProgramDirectoryTail ;
                    // "_d_0000_" is used only for its eight-character length. For example,
                    // "_d_0042_Widget" becomes "Widget", which is combined with the same parent
                    // directory as the new location.
                    archiveDirectoryTail = archiveDirectoryTail.Substring( "_d_0000_".Length ) ;
                    string undeletedArchive = Path.Combine( datimeArchiveRoot, archiveDirectoryTail ) ;
                    Directory.Move( archiveProgramDirectory, undeletedArchive ) ;
                    AddLoadedPartProgram( source ) ;
                }

                // The descriptor found by ID, if any, supplies the name the program is known by
                // now. Without one, the name loaded from the archive is kept.
                Misc.Intellispec.PartProgramDescriptor currentProgramDescriptor = _AvailablePartPrograms.Find( ( ppd_ )
                    => ppd_._ID == partProgramID ) ;

                string oldName = source._PartProgramName ;
                string useName =
                    currentProgramDescriptor != null ? currentProgramDescriptor._Name : oldName ;

                // The program is renamed before saving, so the saved file and later descriptors
                // carry the current name while the archive's older name is kept as oldName for the
                // log.
                source._PartProgramName = useName ;

                // Saving happens before the discovered lists are refreshed, so the refresh sees
                // the restored program on disk.
                SavePartProgram( source, true ) ;

                UpdateDiscoveredPartProgramList() ;
                UpdateDiscoveredPartProgramStates() ;

                Misc.Intellispec.PartProgramDescriptor ppDescriptor =
                    new Misc.Intellispec.PartProgramDescriptor( source._PartProgramName, source._PartProgramID ) ;

                // deletionTimestamp is logged as -1 when the archive was not in the deleted state.
                ChangeLogger.Instance.LogRollbackPartProgram( ppDescriptor, latestRevision, revTarget, deletionTimestamp ) ;

                if ( oldName != useName )
                {
                    // A rename entry is written only when the descriptor name differs from the
                    // name loaded from the archive.
                    ChangeLogger.Instance.LogRenamePartProgram( ppDescriptor, oldName, useName ) ;
                }

                // A reselect happens only when a live program was swapped out and it was the
                // current selection. A program that was only restored from a deleted archive is
                // not selected.
                bool selectNow =
                    currentPartProgram != null
                    && currentPartProgram._PartProgramID == _CurrentPartProgramID ;

                if ( selectNow )
                {
                    // ForceUpdate is true because the ID is unchanged, and the early return in
                    // SelectPart would otherwise skip resending the restored settings.
                    SelectPart(editLock,
                        new Misc.Intellispec.PartProgramDescriptor( source._PartProgramName, source._PartProgramID ), true ) ;
                }

                // Listeners are notified even when no reselect happened. The flag tells them
                // whether the current program was reloaded.
                m_rollbackListeners.NotifyAll( this, new RollbackEventArgs( selectNow ) ) ;

                return true ;
            }
            catch( Exception ex )
            {
                // The handler decides whether the exception is rethrown. Otherwise the caller gets
                // false and a generic internal error message.
                if ( Misc.Exceptions.DefaultExceptionHandler.Handle( ex ) )
                {
                    throw ;
                }
                msgs.add( Msg.S( Str.An_internal_error_occured_.Period ) ) ;
                return false ;
            }
        }

        // Selects a part as the currently available part program.
        public bool SelectPart(RemoteClassLib.EditLock editLock, Misc.Intellispec.PartProgramDescriptor PartProgram)
        {
            // Passes false for the force flag, so selecting the program that is already current
            // returns true at once.
            return SelectPart(editLock, PartProgram, false);
        }
        /// <summary>
        /// Forces the full selection sequence even when the descriptor's ID is already current, so
        /// hardware settings are sent again.
        /// </summary>
        public bool RefreshPart(RemoteClassLib.EditLock editLock, Misc.Intellispec.PartProgramDescriptor PartProgram)
        {
            return SelectPart(editLock, PartProgram, true);
        }

        /// <summary>
        /// Returns false when the descriptor name is not found, yet the trailing configuration,
        /// tree and notification steps still run. Returns true early for a null descriptor or an
        /// unforced reselect of the current program.
        /// </summary>
        private bool SelectPart(RemoteClassLib.EditLock editLock, Misc.Intellispec.PartProgramDescriptor PartProgram, bool ForceUpdate)
        {
            // A null descriptor clears the current ID and returns at once. The hardware and
            // listener updates further down are skipped in this case.
            if (PartProgram == null)
            {
                _CurrentPartProgramID = Misc.Intellispec.PartProgramID.Undefined;
                return true;
            }

            // The match is on ID, so a descriptor with a new name but the same ID still counts as
            // current.
            if ((_CurrentPartProgram != null) &&
                (_CurrentPartProgram._PartProgramID == PartProgram._ID) &&
                (!ForceUpdate))
                    return true;

            // A running task only triggers a report to the progress bar manager. Selection still
            // continues.
            if (ProgressBarManager._IsAnyTaskAlive)
            {
                ProgressBarManager.Report(CodeLocation.LoadPartProgramWhileAnyTaskIsRunning);
            }

            bool b_Return = false;

            // Delay-loaded programs are loaded first. Messages go to the log, and non-recoverable
            // errors also show a dialog and notify part program list listeners.
            if (!PartProgram._IsLoaded)
            {
                Misc.Text.Message.Recorder msgs = new Misc.Text.Message.Recorder();
                LoadDelayLoadedPartProgram(PartProgram, msgs);
                msgs.writeToLog();
                // Even after the fatal-error dialog, selection goes on to the name lookup below.
                // The method does not return here.
                if (msgs.getHasAnyNonRecoverableErrors(true))
                {
                    RecursiveMsgList msg = new RecursiveMsgList();
                    msg.Add(Msg.S(Str.The_part_program_you_attempted_to_load_had_fatal_errors_.Dflt));
                    msg.Add(SpacingMsg.NewLine);
                    msg.Add(SpacingMsg.NewLine);
                    msg.Add(Msg.L(PartProgram.ToString()));

                    PopupDialogLib.PMessageBox.Show(msg, Msg.F_Caps(Str.Part_Program_Invalid), MessageBoxIcon.Error);
                    
                    m_partProgramListListeners.NotifyAll(this, EventArgs.Empty) ;
                }
            }

            Misc.Intellispec.PartProgramID ProgramID;
            // The ID comes from the name lookup, not from PartProgram._ID. Only a found name
            // updates _CurrentPartProgramID and starts the hardware setup.
            if (FindPartProgram(PartProgram._Name, out ProgramID))
            {
                _CurrentPartProgramID = ProgramID;

                LaneConfigurationLib.LaneConfiguration.Instance().SetLastPartProgram(PartProgram._Name);

                // The remote side unloads the old part before it receives the new ID. The revision
                // info and sensor settings follow.
                RemoteClassLib.RemoteCommands.Instance().UnloadPart();
                RemoteClassLib.RemoteCommands.Instance().SetPartProgramID((int)ProgramID);

                NotifyListenersOnPartProgramName(_CurrentPartProgramID, PartProgram._Name);

                ArchiveFile.Revision latestRevision;
                // A program with no archive revision is reported to the remote side as revision
                // 0.0.
                ArchiveFile.GetLatestRevision(PartProgram, out latestRevision);

                if (null == latestRevision)
                {
                    latestRevision = new ArchiveFile.Revision(0, 0);
                }

                RemoteClassLib.RemoteCommands.Instance().SetPartProgramInfo((int)ProgramID, latestRevision.Major, latestRevision.Minor);

                UpdateSensorNames();

                bool b_More_Data = true;
                int iSensor = -1;

                // Both caches are cleared before any sensor's lighting is sent, so stale values
                // from the previous program are not kept.
                ChromaPulseLib.LastIntensities.ClearAll();
                ChromaPulseLib.LastDelays.ClearAll();

                // iSensor starts at -1 so the first call yields index 0. The loop ends when
                // GetNextSensorProgramName returns false after the last sensor program, or at once
                // when no program is current.
                while (b_More_Data == true)
                {
                    String SensorName;

                    b_More_Data = GetNextSensorProgramName(ref iSensor, out SensorName);

                    if (b_More_Data == true)
                    {
                        // ndxSensor is the SensorID stored in the sensor program at this position.
                        // Some calls below use it, while others use the positional iSensor.
                        SensorID ndxSensor =
                            _CurrentPartProgram._SensorPartProgram[iSensor]._SensorID ;

                        bool b_More_Insp = true;
                        int ndxInspection =
                            -1 ;

                        // Registers every inspection of this sensor that is not yet in
                        // _RegisteredNewInspections. Existing entries keep their earlier values.
                        while (b_More_Insp)
                        {
                            InspectionBase inspection;
                            b_More_Insp =
                                GetNextInspectionName(iSensor, ref ndxInspection, out inspection);

                            if ( b_More_Insp
                                && !_RegisteredNewInspections.ContainsKey(inspection._UniqueID) )
                            {
                                _RegisteredNewInspections.Add(inspection._UniqueID,
                                    new NewInspectionInfo( ndxSensor, true ) );
                            }
                        }

                        // A MuxedCameraConfiguration above zero means the camera settings below
                        // are written twice, once for each mux setting, 1 and 2.
                        bool muxCam =
                            LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].MuxedCameraConfiguration > 0 ;

                        // Profile backlight sensors send the program's lighting intensities
                        // through MassLighting. The camera gain, offset and lighting session steps
                        // in the final branch are skipped for them.
                        if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].SensorType
                            == Misc.Intellispec.SensorTypes.ProfileBackLight )
                        {
                            ChromaPulseLib.LightingIntensities values =
                                new ChromaPulseLib.LightingIntensities() ;

                            InspectionManager manager = InspectionManager.Instance() ;
                            InspectionPartProgram pp = manager._CurrentPartProgram ;
                            values = pp._SensorPartProgram[ iSensor ]._LightingIntensities ;

                            MassLighting massLighting = new MassLighting() ;

                            massLighting.SendValuesToBrinorelController( iSensor, values ) ;
                        }
                        else if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].SensorType
                                 == Misc.Intellispec.SensorTypes.SIM )
                        {
                            TraceLine( "Skipping lighting on SIM module." ) ;
                        }
                        else if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].SensorType
                                 == Misc.Intellispec.SensorTypes.Xray )
                        {
                            TraceLine( "Skipping lighting on XRay module." ) ;
                        }
                        else
                        {
                            // Color backlight sensors also get RGB gains. On a muxed camera, the
                            // first set is sent with mux 1 and the Mux2 set with mux 2, and mux is
                            // then reset to 0.
                            if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].SensorType ==
                                Misc.Intellispec.SensorTypes.ColorBackLight )
                            {
                                if ( muxCam )
                                {
                                    RemoteClassLib.RemoteCommands.Instance().SetMuxCamera( iSensor, 1 );
                                }

                                RemoteClassLib.RemoteCommands.GainRGB gainRGB;

                                gainRGB.GainRed = _CurrentPartProgram.GetSensorPart( ndxSensor )._RedGain;
                                gainRGB.GainGreen = _CurrentPartProgram.GetSensorPart( ndxSensor )._GreenGain;
                                gainRGB.GainBlue = _CurrentPartProgram.GetSensorPart( ndxSensor )._BlueGain;

                                RemoteClassLib.RemoteCommands.Instance().SetCameraRGBGain( iSensor, gainRGB );

                                if ( muxCam )
                                {
                                    RemoteClassLib.RemoteCommands.Instance().SetMuxCamera( ndxSensor.ToIndex(), 2 );

                                    gainRGB.GainRed = _CurrentPartProgram.GetSensorPart( ndxSensor )._RedGainMux2;
                                    gainRGB.GainGreen = _CurrentPartProgram.GetSensorPart( ndxSensor )._GreenGainMux2;
                                    gainRGB.GainBlue = _CurrentPartProgram.GetSensorPart( ndxSensor )._BlueGainMux2;

                                    RemoteClassLib.RemoteCommands.Instance().SetCameraRGBGain( iSensor, gainRGB );
                                    RemoteClassLib.RemoteCommands.Instance().SetMuxCamera( ndxSensor.ToIndex(), 0 );
                                }
                            }
                            // The gain and offset pair is sent for each mux setting, 1 and 2, and
                            // mux is reset to 0 afterwards. Non-muxed cameras get the single pair.
                            if ( muxCam )
                            {
                                RemoteClassLib.RemoteCommands.Instance().SetMuxCamera( ndxSensor.ToIndex(), 1 );

                                RemoteClassLib.RemoteCommands.Instance().SetCameraGain( iSensor, _CurrentPartProgram.GetSensorPart( ndxSensor )._Gain );
                                RemoteClassLib.RemoteCommands.Instance().SetCameraOffset( iSensor, _CurrentPartProgram.GetSensorPart( ndxSensor )._Offset );

                                RemoteClassLib.RemoteCommands.Instance().SetMuxCamera( ndxSensor.ToIndex(), 2 );

                                RemoteClassLib.RemoteCommands.Instance().SetCameraGain( iSensor, _CurrentPartProgram.GetSensorPart( ndxSensor )._GainMux2 );
                                RemoteClassLib.RemoteCommands.Instance().SetCameraOffset( iSensor, _CurrentPartProgram.GetSensorPart( ndxSensor )._OffsetMux2 );

                                RemoteClassLib.RemoteCommands.Instance().SetMuxCamera( ndxSensor.ToIndex(), 0 );
                            }
                            else
                            {
                                RemoteClassLib.RemoteCommands.Instance().SetCameraGain( iSensor,
                                    _CurrentPartProgram.GetSensorPart( ndxSensor )._Gain );
                                RemoteClassLib.RemoteCommands.Instance().SetCameraOffset( iSensor,
                                    _CurrentPartProgram.GetSensorPart( ndxSensor )._Offset );
                            }

                            // Lighting controllers are programmed only for sensors whose
                            // SharesSensor is -1. The edit session sends delays and then
                            // intensities between its open and close calls.
                            if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].CameraLighting.SharesSensor
                                 == -1 )
                            {
                                ChromaPulseLib.LightingController lightingController =
                                    new ChromaPulseLib.LightingController() ;

                                lightingController.OpenEditSession(
                                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor]
                                        .LCB1_IPAddress,
                                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor]
                                        .LCB2_IPAddress,
                                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor]
                                        .LCB3_IPAddress,
                                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor]
                                        .LCB4_IPAddress,
                                    LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor]
                                        .CameraLighting ) ;
                                lightingController.SetDelays( _CurrentPartProgram._SensorPartProgram[iSensor]
                                    ._LightingDelays ) ;
                                lightingController.UpdateLighting(
                                    _CurrentPartProgram._SensorPartProgram[iSensor]._LightingIntensities ) ;
                                lightingController.CloseEditSession() ;
                            }

                        }

                        // Stepper setup runs only when the sensor has a focus, aperture or Z axis
                        // motor and a nonzero gateway address.
                        if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].HasFocusControl ||
                             LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].HasApertureControl ||
                             LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].HasZaxisControl )
                        {
                            if ( LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor]
                                .Gateway_IPAddress != 0 )
                            {
                                using ( PopupDialogLib.PMessageBoxNonModal progress = new PopupDialogLib.PMessageBoxNonModal() )
                                {
                                    // A non-modal notice is shown and held for one second before
                                    // connecting, and it is disposed after the motors are handled.
                                    progress.SetPreferredTopOffset( 50 ) ;
                                    progress.Show(
                                        Msg.S( Str.The_system_is_positioning_stepper_motors_.Dflt ),
                                        Msg.F( Str.Please_Wait_.Dflt ),
                                        MessageBoxIcon.Information ) ;
                                    System.Threading.Thread.Sleep( 1000 ) ;

                                    using ( ChromaPulseLib.StepperDevice stepper =
                                        new ChromaPulseLib.StepperDevice() )
                                    {
                                        try
                                        {
                                            stepper.Connect( LaneConfigurationLib.LaneConfiguration.Instance()
                                                .SensorConfiguration[iSensor].Gateway_IPAddress ) ;

                                            // A range of -1 marks a motor whose range is still
                                            // unknown. Each such range is read from the device and
                                            // stored in the lane configuration, and the
                                            // configuration is saved once if any range was filled
                                            // in.
                                            bool dirty = false ;

                                            if ( LaneConfigurationLib.LaneConfiguration.Instance()
                                                     .SensorConfiguration[iSensor]
                                                     .FocusRange == -1 &&
                                                 LaneConfigurationLib.LaneConfiguration.Instance()
                                                     .SensorConfiguration[iSensor]
                                                     .HasFocusControl )
                                            {
                                                LaneConfigurationLib.LaneConfiguration.Instance()
                                                        .SensorConfiguration[iSensor]
                                                        .FocusRange =
                                                    stepper.GetRange( ChromaPulseLib.StepperDevice.Motor.Focus ) ;
                                                dirty = true ;
                                            }

                                            if ( LaneConfigurationLib.LaneConfiguration.Instance()
                                                     .SensorConfiguration[iSensor]
                                                     .ApertureRange == -1 &&
                                                 LaneConfigurationLib.LaneConfiguration.Instance()
                                                     .SensorConfiguration[iSensor]
                                                     .HasApertureControl )
                                            {
                                                LaneConfigurationLib.LaneConfiguration.Instance()
                                                        .SensorConfiguration[iSensor]
                                                        .ApertureRange =
                                                    stepper.GetRange( ChromaPulseLib.StepperDevice.Motor.Aperture ) ;
                                                dirty = true ;
                                            }

                                            if ( LaneConfigurationLib.LaneConfiguration.Instance()
                                                     .SensorConfiguration[iSensor]
                                                     .ZaxisRange == -1 &&
                                                 LaneConfigurationLib.LaneConfiguration.Instance()
                                                     .SensorConfiguration[iSensor]
                                                     .HasZaxisControl )
                                            {
                                                LaneConfigurationLib.LaneConfiguration.Instance()
                                                        .SensorConfiguration[iSensor]
                                                        .ZaxisRange =
                                                    stepper.GetRange( ChromaPulseLib.StepperDevice.Motor.Z ) ;
                                                dirty = true ;
                                            }

                                            if ( dirty )
                                            {
                                                LaneConfigurationLib.LaneConfiguration.Instance().Save();
                                            }

                                            // Each present motor is sent to the position stored in
                                            // this sensor's program.
                                            if ( LaneConfigurationLib.LaneConfiguration.Instance()
                                                .SensorConfiguration[iSensor].HasFocusControl )
                                            {
                                                stepper.GotoPosition( ChromaPulseLib.StepperDevice.Motor.Focus,
                                                    _CurrentPartProgram._SensorPartProgram[iSensor]._FocusPosition ) ;
                                            }
                                            if ( LaneConfigurationLib.LaneConfiguration.Instance()
                                                .SensorConfiguration[iSensor].HasApertureControl )
                                            {
                                                stepper.GotoPosition( ChromaPulseLib.StepperDevice.Motor.Aperture,
                                                    _CurrentPartProgram._SensorPartProgram[iSensor]._AperturePosition ) ;
                                            }
                                            if ( LaneConfigurationLib.LaneConfiguration.Instance()
                                                .SensorConfiguration[iSensor].HasZaxisControl )
                                            {
                                                stepper.GotoPosition( ChromaPulseLib.StepperDevice.Motor.Z,
                                                    _CurrentPartProgram._SensorPartProgram[iSensor]._ZaxisPosition ) ;
                                            }
                                        }
                                        catch ( TimeoutException )
                                        {
                                        }
                                        catch ( System.Net.Sockets.SocketException )
                                        {
                                        }
                                        catch ( SystemException )
                                        {
                                        }
                                        catch( Exception ex )
                                        {
                                            // Timeout, socket and other system exceptions end
                                            // stepper handling for this sensor without a message.
                                            // Any other exception goes to the default handler,
                                            // which may rethrow it.
                                            if ( DefaultExceptionHandler.Handle( ex ) )
                                            {
                                                throw ;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #region Image Orientation

                        // It should be a safe assumption that the actual inspection selected for
                        // image orientation will have the proper "orientation" enumerations set
                        // we can safely always apply it.
                        // Will prevent scenarios where you have 1-Watchdog set and then select
                        // a new part program with watchdog set on(for example)  4-Coaxial and
                        // you properly run the 4-Coaxial but HW / ImageDevice never got the memo

                        RemoteClassLib.ImageCommands.Instance().SetImageOrientationInspectionID(iSensor, _CurrentPartProgram._SensorPartProgram[iSensor].
                                                                     _OrientationInspectionID);

                        #endregion Image Orientation
                    }
                }
                // The system change log records the selected name and ID only when the name lookup
                // succeeded.
                Log.writeSystemChange(ISpecLog.Main, StateParam.PartProgram(PartProgram._Name, PartProgram._ID.Value));

                b_Return = true ;
            }
            else
            {
                b_Return = false;
            }



            // The steps from here on run whether or not the name was found. They save the lane
            // configuration through the correlation mapping and notify the remote side that the
            // part program changed.
            ApplyCorrelationLabelUseMapping(GetCorrelationLabelUseMapping(), true);

            SendMassTrackingConfig();
            RegisterSensorTypesForUpdate();

            UpdateTreeState(editLock) ;

            RemoteClassLib.StatisticsCommands.Instance().Normalize() ;
            UpdatePartTracker() ;

            RemoteClassLib.RemoteCommands.Instance().NotifyPartProgramChanged();


            return (b_Return);
        }

        // Deletes an entry from mass tracking's ppd buffer
        public void DeleteMassEditBuffer(int SetIndex, int BufferIndex, int PartID, int SensorIndex)
            {
            // Forwards the four indices unchanged to the remote command.
            RemoteClassLib.RemoteCommands.Instance().DeleteMassEditBuffer(SetIndex, BufferIndex, PartID, SensorIndex);
            }

        /// <summary>
        /// Builds one part-present delay for each ProfileBackLight sensor among the current
        /// program's sensors and starts the part-present calibration with them. Other sensors keep
        /// a delay of 0.
        /// </summary>
        public void SendMassTrackingConfig()
            {
            // Eight slots match the PPOffset_0 through PPOffset_7 fields of the setup, with one
            // slot for each sensor index.
            int[] massPPdelays = new int[8];

            int iBacklightDelayUS = 0;

            //
            // Send PPD delays for every mass sensor.
            //
            InspectionManager manager = InspectionManager.Instance();
            InspectionPartProgram pp = manager._CurrentPartProgram;

            bool b_More_Data = true;
            int iSensor = -1;

            string sensorProgramName = null;


            while (b_More_Data == true)
            {
                // Uses the same iteration protocol as SelectPart. After the loop, iSensor is the
                // capped sensor program count, or -1 if no program is current.
                b_More_Data = manager.GetNextSensorProgramName(ref iSensor, out sensorProgramName);

                if (b_More_Data == true)
                {
                    if (LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].SensorType == Misc.Intellispec.SensorTypes.ProfileBackLight)
                    {
                        massPPdelays[iSensor] = PartPresentDelayHelper.GetPPDDelay(iSensor);

                        TraceLine("massPPdelays[{0}] = {1}", iSensor, massPPdelays[iSensor]);

                        // When several ProfileBackLight sensors exist, the value from the last one
                        // in iteration order is the one sent.
                        iBacklightDelayUS = LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[iSensor].PartPresentCalibrationBacklightDelay;
                    }
                }
            }

            RemoteClassLib.PartTrackerCommands.MassPartPresentSetup setup = new RemoteClassLib.PartTrackerCommands.MassPartPresentSetup();
            setup.BacklightOffset		= iBacklightDelayUS;
            setup.TicksBetweenSamples	= 5;
            // This is the index where iteration stopped, not a specific sensor. For example, with
            // three sensor programs, the calls yield 0, 1 and 2, the fourth call moves to 3 and
            // returns false, so WhichSensor is 3.
            setup.WhichSensor			= iSensor;
            setup.NumberOfSamples		= 0;
            setup.GuardBand				= 23;
            setup.ControlFlag			= 1;
            setup.GearClockStart		= 0;
            setup.PPOffset_0			= massPPdelays[0];
            setup.PPOffset_1			= massPPdelays[1];
            setup.PPOffset_2			= massPPdelays[2];
            setup.PPOffset_3			= massPPdelays[3];
            setup.PPOffset_4			= massPPdelays[4];
            setup.PPOffset_5			= massPPdelays[5];
            setup.PPOffset_6			= massPPdelays[6];
            setup.PPOffset_7			= massPPdelays[7];

            RemoteClassLib.PartTrackerCommands.Instance().InitiateBrinorelPartPresentCalibration(setup);
            }

        // Gets the next sensor program name in the current part program
        public bool GetNextSensorProgramName(ref int StartIndex, out string SensorProgramName)
        {
            // Callers pass -1 to start and feed the index back each time. An empty name with false
            // means there are no more sensor programs or no current program.
            bool b_Result = false;

            SensorProgramName = "";

            if (_CurrentPartProgram != null)
            {
                // The count is capped at the configured sensor count. For example, 5 sensor
                // programs with 4 configured sensors yield indices 0 through 3 only.
                int SensorProgramCount = _CurrentPartProgram._SensorPartProgram.Count;
                int SensorCount = LaneConfigurationLib.LaneConfiguration.Instance().NumberOfSensors;

                //
                // Verify that the number of sensor programs is really valid
                //
                if (SensorProgramCount > SensorCount)
                    SensorProgramCount = SensorCount;

                // The index is advanced before the range check, so the final false call still
                // leaves StartIndex one past the last valid index.
                if (StartIndex < 0)
                {
                    //
                    // Signals the first time through [no sensor]
                    //
                    StartIndex = 0;
                }
                else
                {
                    //
                    // Otherwise, we've already found one, so add one for the next
                    //
                    StartIndex = StartIndex + 1;
                }

                if (StartIndex < SensorProgramCount)
                {
                    SensorPartProgram spp ;

                    spp = _CurrentPartProgram._SensorPartProgram[StartIndex];

                    SensorProgramName = spp._SensorName;
                    b_Result = true;
                }
            }

            return (b_Result);
        }

        #endregion Methods


        #region Correlation Management Functions

        /// <summary>
        /// The following mapping maps each required CorrelationLabel to a specific index in use.
        /// </summary>
        public void ApplyCorrelationLabelUseMapping( Misc.Intellispec.CorrelationLabelUseMapping mapping,
            bool save )
        {
            // Visits each MP index from FirstIndex up to, but not including, EndIndex. Entries in
            // ByMapping mode have their special unknown index replaced by the suggested one, which
            // changes the passed mapping object itself.
            for ( Misc.Intellispec.MPJoseIndex ndxMP = Misc.Intellispec.MPJoseIndex.FirstIndex ;
                ndxMP < Misc.Intellispec.MPJoseIndex.EndIndex ;
                ndxMP++ )
            {
                Misc.Intellispec.CorrelationLabelUseMapping.SingleMapping sm = mapping.GetMapping( ndxMP ) ;
                if ( sm != null
                     && sm.UnknownMode == Misc.Intellispec.CorrelationLabel.UnknownMode.ByMapping )
                {
                    sm.SpecialIndexForUnknown =
                        sm.SuggestIndexForUnknown( sm.UnknownMode ) ;
                }
            }
            // The updated mapping is applied to the lane configuration, and with save true the
            // configuration is also written out.
            LaneConfigurationLib.LaneConfiguration.Instance().ApplyBareCorrelationLabelUseMapping( mapping ) ;
            if ( save )
            {
                LaneConfigurationLib.LaneConfiguration.Instance().Save() ;
            }
        }

        /// <summary>
        /// Returns true on the first correlation inspection that belongs to the given MP index and
        /// has non-null _UsesCorrelationValues. Returns false when there is no current program or
        /// no such inspection exists.
        /// </summary>
        public bool HasInspectionUsingCorrelationValues( Misc.Intellispec.MPJoseIndex ndxMP )
        {
            InspectionPartProgram pp =
                _CurrentPartProgram ;

            if ( pp == null )
            {
                return false ;
            }

            bool b_Result = false ;
            foreach ( InspectionBase insp in _CurrentPartProgram._InspectionList )
            {
                // Inspections that are not correlation types are skipped by this cast.
                CorrelationsBase cmp = insp as CorrelationsBase ;

                if ( cmp != null
                     && cmp._VirtualMachinePart == ndxMP
                     && cmp._UsesCorrelationValues != null )
                {
                    b_Result = true ;
                    break ;
                }
            }

            return b_Result ;
        }

        /// <summary>
        /// Returns the entry for one MP index from the full mapping that
        /// GetCorrelationLabelUseMapping() returns.
        /// </summary>
        public Misc.Intellispec.CorrelationLabelUseMapping.SingleMapping GetCorrelationLabelUseMapping(
            Misc.Intellispec.MPJoseIndex ndxMP )
        {
            return GetCorrelationLabelUseMapping().GetMapping( ndxMP ) ;
        }

        public int SuggestSpecialIndexForUnknown( Misc.Intellispec.MPJoseIndex ndxMP )
        {
            // -1 means no suggestion, because the entry is missing or empty. Otherwise the entry
            // suggests an index for its own unknown mode.
            Misc.Intellispec.CorrelationLabelUseMapping.SingleMapping mapping = GetCorrelationLabelUseMapping( ndxMP ) ;

            if ( mapping == null
                 || mapping.IsEmpty )
            {
                return -1 ;
            }

            return mapping.SuggestIndexForUnknown( mapping.UnknownMode ) ;
        }
        #endregion Correlation Management Functions
    }
}
