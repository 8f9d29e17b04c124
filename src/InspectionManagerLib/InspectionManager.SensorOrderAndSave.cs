using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using LimitsLib;
using PSerialization;

using Selmerix.Controls;
using Selmerix.Localization;

using static Misc.Array;
using Misc.Delegates;
using Misc.Intellispec;
using Misc.Collections;
using Misc.Collections.Generic;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.File;
using Misc.Version;

using PopupDialogLib;
using RemoteClassLib;

using InspectionManagerLib.Lighting;
using GUIElementsLib;

namespace InspectionManagerLib
{
	public partial class InspectionManager
	{
        #region Determine Part Program Permutation
        /// <summary>
		///	For checking whether the camera or sensor types have changed and, if so, determining how.
		/// </summary>
		static int[] FindPartProgramSensorOrdering( InspectionPartProgram ipp, LaneConfigurationLib.LaneConfiguration lcf )
		{
			// Special Cases:

			// Condition.A: If no change has been made to the sensors or cameras, return null.

			int nSensors = lcf.NumberOfSensors;

			// Only the first min(part program count, lane sensor count) entries are compared
			// pairwise; extra entries on either side are left to the heuristic below.
			int nSensors_PP = ipp._SensorPartProgram.Count;

			bool conditionA_no_change  = true;
			bool conditionB_exact_perm = true;

			int nPermLen = ( nSensors_PP < nSensors ) ? nSensors_PP : nSensors;
			List<int> goodPermChecks = new List<int>( nPermLen );
			List<int> usedInSecondChecks = new List<int>( nPermLen );

			for ( int spp_i = 0 ; spp_i < nPermLen ; spp_i++ )
			{
				SensorPartProgram spp = ipp._SensorPartProgram[spp_i];
				LaneConfigurationLib.SensorConfiguration scf = lcf.SensorConfiguration[spp_i];

				bool bSameSen = spp._SensorType == scf.SensorType;
				bool bSameCam = spp._CameraImageType == scf.CameraImageType;

				if ( !( bSameSen && bSameCam ) )
				{
					conditionA_no_change = false;

					// Note: This code essentially is only for redundancy by ensuring that no condition is missed.
						bool SenHasChange = scf.CameraImageType == CameraImageType.Undefined || spp._CameraImageType == CameraImageType.Undefined;
						bool CamHasChange = scf.SensorType      == SensorTypes.Undefined      || spp._SensorType      == SensorTypes.Undefined;
					// End of Note.

					if ( ( bSameSen || ( ! bSameSen && CamHasChange ) ) && ( bSameCam || SenHasChange ) )
					{
						// Then this index passes the test.
						goodPermChecks.Add( spp_i );
					}
					else
					{
						// Then this index does not pass the test.
						conditionB_exact_perm = false;

						// And since there is no way to tell how it should be permutated, we must return null.
						break;
					}
				}
			}
			// Null tells the caller that the part program keeps its sensor order.
			if ( conditionA_no_change )
			{
				return null; // No permutation is necessary.
			}
			else // Some modification has been made to the sensor configurations.
			{
				// Passing the pairwise test alone is not enough; it is rejected when the type of
				// another free lane sensor matches this entry, meaning the entry may belong there.
				if ( conditionB_exact_perm ) // Then the permutation array is specified by goodPermChecks.
				{
					// Special case: We detect that when an index in goodPermChecks is in common with the
					// destination index of a sensor configuration, then that goodPermCheck was not actually
					// good.
					bool anySorceDestCollisions = false;

					foreach ( int idx in goodPermChecks )
					{
						SensorPartProgram spp = ipp._SensorPartProgram[idx];
						LaneConfigurationLib.SensorConfiguration scf = lcf.SensorConfiguration[idx];

						for ( int i = 0 ; i < nSensors ; i++ )
						{
							// usedInSecondChecks is never filled here, so only i != idx limits
							// this scan.
							if ( ! usedInSecondChecks.Contains( i ) && i != idx ) // Then, perhaps it's a goodPermCheck, not a misnomer.
							{
								LaneConfigurationLib.SensorConfiguration scfi = lcf.SensorConfiguration[i];

								bool bSenT0 = scfi.SensorType == spp._SensorType;
								bool bCamT0 = scfi.CameraImageType == spp._CameraImageType;

								bool undef = ( scfi.CameraImageType == CameraImageType.Undefined ) || ( spp._CameraImageType == CameraImageType.Undefined );
								bool undefx = ( scfi.SensorType == SensorTypes.Undefined ) || ( spp._SensorType == SensorTypes.Undefined );

								// Then, it's a goodPermCheck for type Sensor, and this spp is a misnomer.
								if ( scfi.SensorType != scf.SensorType )
								{
									if ( bSenT0 && spp._SensorType != SensorTypes.Undefined )
									{
										anySorceDestCollisions = true;
									}
								}

								// Then, it's a goodPermCheck for camera type, and this spp is a misnomer.  However,
								// check if it's an undefined smart camera substitution first.
								if ( scfi.CameraImageType != scf.CameraImageType )
								{
									if ( bCamT0 && spp._CameraImageType != CameraImageType.Undefined )
									{
										if ( undefx )
										{
											anySorceDestCollisions = true;
										}
									}
								}
							}
						}
					}
					if ( ! anySorceDestCollisions )
					{
						return null; // Then the part program need not be changed.
					}
				}
				// Backup hueristic to physically rearrange the [SensorPartProgram] into the defaulted sensor configurations.
				{
					// Begin trying hueristics to replace sensors to the correct configuration.
					//	I.E., preferably find all other indices which are blank to try find substituting another sensor.

					Dictionary< int, List<int> > potentialAppendices = new Dictionary< int, List<int> >();

					for ( int spp_i = 0 ; spp_i < nSensors_PP ; spp_i++ )
					{
						SensorPartProgram spp = ipp._SensorPartProgram[spp_i];
						if ( spp._SensorType != SensorTypes.Undefined )
						{
							// Only the first lane sensor with a matching sensor type is recorded,
							// so each list in potentialAppendices holds at most one index.
							int mySen = - 1;

							for ( int sen_i = 0 ; sen_i < nSensors ; sen_i++ )
							{
								LaneConfigurationLib.SensorConfiguration scf = lcf.SensorConfiguration[sen_i];

								if ( scf.SensorType == spp._SensorType )
								{
									mySen = sen_i;
									break;
								}
							}

							if ( mySen >= 0 )
							{
								if ( ! potentialAppendices.ContainsKey( spp_i ) )
								{
									potentialAppendices.Add( spp_i, new List<int>( nSensors ) );
								}
								potentialAppendices[spp_i].Add( mySen );
							}
						}
					}

					List<int> alreadyIn = new List<int>();

					// Pass 1 places each entry on a sensor with the same sensor type and camera
					// type; later passes only see entries and sensors that earlier passes left
					// free, so the pass order sets the priority.
					Dictionary<int, int> app1 = new Dictionary<int,int>();

					foreach ( var appendix in potentialAppendices )
					{
						var spp_i = appendix.Key;

						var sppSpp = ipp._SensorPartProgram[spp_i];

						int spp_PerfectMatch = -1;

						foreach ( var sen_i in appendix.Value )
						{
							LaneConfigurationLib.SensorConfiguration scf = lcf.SensorConfiguration[sen_i];
							if ( scf.CameraImageType == sppSpp._CameraImageType && ( ! alreadyIn.Contains( sen_i ) ) )
							{
								spp_PerfectMatch = sen_i;
								break;
							}
						}

						if ( spp_PerfectMatch >= 0 )
						{
							// Chose the perfect match
							alreadyIn.Add(spp_PerfectMatch);
							app1.Add(spp_i, spp_PerfectMatch);
						}
					}
					List<int> usedSPP1 = new List<int>( app1.Keys );

					// Pass 2 takes a same-sensor-type match even when the camera type differs.
					Dictionary<int, int> app2 = new Dictionary<int, int>();

					foreach ( var appendix in potentialAppendices )
					{
						var spp_i = appendix.Key;
					
						if ( ! usedSPP1.Contains( spp_i ) )
						{
							int somePerfect = -1;
							foreach ( var spp_ap in appendix.Value )
							{
								if ( ! alreadyIn.Contains( spp_ap ) )
								{
									somePerfect = spp_ap;
									break;
								}
							}
							if ( somePerfect >= 0 )
							{
								alreadyIn.Add( somePerfect );
								app2.Add( spp_i, somePerfect );
								usedSPP1.Add( spp_i );
							}
						}
					}
					// Take all sensor part programs that we haven't changed, yet, and determine if there are any left in the
					// lane configuration that haven't been used for any.  The ones left over will simply have to be placed (null
					//  part program perchance - new development occured).

					Dictionary<int, int> app3 = new Dictionary<int, int>();

					for ( int spp_ui = 0 ; spp_ui < ipp._SensorPartProgram.Count ; spp_ui++ )
					{
						if ( ! usedSPP1.Contains( spp_ui ) )
						{
							var uspp = ipp._SensorPartProgram[spp_ui];
							
							if ( uspp._SensorType == SensorTypes.Undefined && uspp._CameraImageType == CameraImageType.Undefined ) // An undefined sensor part program may go exactly where the lane configuration has an undefined part type (which are always undefined)
							{
								int somePerfect = -1;
								for ( int sen_ui = 0 ; sen_ui < nSensors ; sen_ui++ )
								{
									if ( ! alreadyIn.Contains( sen_ui ) )
									{
										var scf = lcf.SensorConfiguration[sen_ui];
										if ( scf.SensorType == SensorTypes.Undefined && scf.CameraImageType == CameraImageType.Undefined )
										{
											somePerfect = sen_ui;
											break;
										}
									}
								}

								if ( somePerfect >= 0 )
								{
									alreadyIn.Add(somePerfect);
									usedSPP1.Add(spp_ui);
									
									app3.Add(spp_ui, somePerfect);
								}
							}
						}
					}

					// Pass 4 matches on camera type alone, for entries whose camera type is
					// defined.
					Dictionary<int, int> app4 = new Dictionary<int, int>();

					for ( int spp_ui = 0 ; spp_ui < ipp._SensorPartProgram.Count ; spp_ui++ )
					{
						if (( ! usedSPP1.Contains( spp_ui ) ))
						{
							var spp = ipp._SensorPartProgram[spp_ui];

							if ( spp._CameraImageType != CameraImageType.Undefined )
							{
								int somePerfect = -1;

								for ( int sen_ui = 0 ; sen_ui < nSensors ; sen_ui++ )
								{
									if ( ! alreadyIn.Contains( sen_ui ) )
									{
										var scf = lcf.SensorConfiguration[sen_ui];

										if ( scf.CameraImageType == spp._CameraImageType )
										{
											somePerfect = sen_ui;
											break;
										}
									}
								}

								if ( somePerfect >= 0 )
								{
									alreadyIn.Add( somePerfect );
									usedSPP1.Add( spp_ui );
									app4.Add( spp_ui, somePerfect );
								}
							}
						}
					}

					// Pass 5 puts any entry still unplaced on the lowest free lane sensor.
					Dictionary<int, int> app5 = new Dictionary<int, int>();

					for ( int spp_ui = 0 ; spp_ui < ipp._SensorPartProgram.Count ; spp_ui++ )
					{
						if ( ! usedSPP1.Contains( spp_ui ) )
						{
							int somePerfect = -1;
							for ( int sen_ui = 0 ; sen_ui < nSensors ; sen_ui++ )
							{
								if ( ! alreadyIn.Contains( sen_ui ) )
								{
									somePerfect = sen_ui;
									break;
								}
							}

							if ( somePerfect >= 0 )
							{
								alreadyIn.Add( somePerfect );
								usedSPP1.Add( spp_ui );
								
								app5.Add( spp_ui, somePerfect );
							}
						}
					}
					// This will just throw a runtime error if it can't find anymore matches... satefactorily.  So no code needed here.
					{
						var notIn = new List<int>();
						
						for ( int i = 0 ; i < nSensors_PP ; i++ )
						{
							if ( ! usedSPP1.Contains( i ) )
							{
								notIn.Add( i );
							}
						}

						// fence[i] is the lane sensor index for part program entry i; -1 marks an
						// entry not yet placed and must not survive to the checks.
						var fence = new int[nSensors_PP];

						for ( int i = 0 ; i < fence.Length ; i++ )
						{
							fence[i] = -1;
						}

						foreach ( var kvp in app1 )
						{
							fence[kvp.Key] = kvp.Value;
						}
						foreach ( var kvp in app2 )
						{
							fence[kvp.Key] = kvp.Value;
						}
						foreach ( var kvp in app3 )
						{
							fence[kvp.Key] = kvp.Value;
						}
						foreach ( var kvp in app4 )
						{
							fence[kvp.Key] = kvp.Value;
						}
						foreach ( var kvp in app5 )
						{
							fence[kvp.Key] = kvp.Value;
						}

						for ( int i = 0 ; i < notIn.Count ; i++ )
						{
							// Part program entries left with no lane sensor get indices from
							// nSensors upward, so with 6 entries and 4 sensors two leftovers
							// become 4 and 5 and every value stays distinct.
							fence[notIn[i]] = i + nSensors;
						}

						int fail = - 1;

						{
							// The sorted copy exposes a -1 (fail 1 or 2) or a duplicate (fail 3)
							// by checking neighbours; the loop below reports fail 4 when some
							// index 0 .. length-1 never appears.
							var decay = new List<int>( fence );
							decay.Sort();
							if ( decay[0] < 0 )
							{
								fail = 1;
							}
							for ( int i = 1 ; i < decay.Count ; i++ )
							{
								if ( decay[i] < 0 )
								{
									fail = 2;
								}
								if ( decay[i-1] == decay[i] )
								{
									fail = 3;
								}
							}
						}

						for ( int i = 0 ; i < fence.Length ; i++ )
						{
							bool bInThere = false;

							for ( int j = 0 ; j < fence.Length ; j++ )
							{
								if ( fence[j] == i )
								{
									bInThere = true;
									break;
								}
							}

							if ( !bInThere )
							{
								fail = 4;
							}
						}

						if ( fail >= 0 )
						{
							// Debug only section, where we may get here due to the exception being caught...
							{
								string fs = "(";
								for ( int i = 0 ; i < fence.Length ; i++ )
								{
									fs += fence[i];
									if ( i < fence.Length - 1 )
									{
										fs += ",";
									}
								}
								fs += ")";
								Misc.Array.toString( fence );

								throw new PostConditionFailed( string.Format( "The part program permutation array {0} is not a proper permutation of 0 .. {1}. Fail index = {2}", fs, fence.Length - 1, fail ) );
							}
						}

						// Moved this check to the very end, only because we shouldn't really need this getting in the way of the foundational features as yet.
						bool trivialPerm = true;

						// A fence equal to 0, 1, 2, ... means nothing moves, so null is returned,
						// the same as the no-change result.
						for ( int i = 0 ; i < fence.Length ; i++ )
						{
							if ( fence[i] != i )
							{
								trivialPerm = false;
							}
						}

						if ( ! trivialPerm )
						{
							return fence;
						}
						else
						{
							return null;
						}
					}
				}
			}
		}
        #endregion

        /// <summary>
		///  Registers all inspection list changes in the dictionaries _RegisteredNewInspections, and _RegisteredDeletedInspections.
		/// </summary>
		public void Update( EditLock editLock )
		{		
			if ( ISpecProfiler.IsTracing )
			{
				ISpecProfiler.PrintEnter("InspectionManager.Update");
			}

			try
			{
				// Logging is suspended while the updates run and resumed in finally, so a failure
				// cannot leave it switched off.
				ParameterChangeLogging.ChangeLogger.Instance.SuspendLogging();

				// **********************************
				// *   Update Inspection Data       *
				// **********************************
				UpdateChartInspections(_RegisteredNewInspections, _RegisteredDeletedInspections );

				// **********************************
				// *   Update Tree State            *
				// **********************************
				UpdateTreeState( editLock ); // mutates the current inspection tree state from the --> ISpecSharedMemory;
				
				// **********************************
				// *   Save current part            *
				// **********************************
				SaveCurrentPart( );
			}
			catch ( Exception exc )
			{
				// Any failure is wrapped and rethrown, so trace exit below runs only when the
				// update succeeds.
				throw new PropagatedException( exc );
			}
			finally
			{
				ParameterChangeLogging.ChangeLogger.Instance.ResumeLogging();
			}

			if ( ISpecProfiler.IsTracing )
			{
				ISpecProfiler.PrintExit("InspectionManager.Update");
			}
		}

		public void UpdatePartTracker()
		{
			try
			{
				if ( _CurrentPartProgram != null )
				{
					PartTrackerCommands.Instance().SetPartPresentDisableWidth( _CurrentPartProgram._PartPresentDisable );

					PartTrackerCommands.EncoderDelays deset = new PartTrackerCommands.EncoderDelays();

					// Exactly 8 sensor slots are sent, so the lane configuration must hold at
					// least 8 sensor configurations.
					for ( int sen = 0 ; sen < 8 ; sen++ )
					{
						int delay = PartPresentDelayHelper.GetPPDDelay( sen );

						// Sensor types with a numeric value of 200 or more get half the part width
						// added to their delay.
						if ( (int)LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[sen].SensorType >= 200 )
						{
							deset.SetDelay( sen, delay + Instance()._CurrentPartProgram._PartWidth/2 );
						}
						else if ( delay == 0 )
						{
							// A zero delay is sent as 11 instead.
							deset.SetDelay( sen, 11 );
						}
						else
						{
							deset.SetDelay( sen, delay );
						}
					}

					PartTrackerCommands.Instance().SetPartPresentDelays( deset );
				}	
			}
			catch ( System.SystemException exc )
			{
				if ( DefaultExceptionHandler.Handle( exc ) )
				{
					throw;
				}
			}
		}

		public void SaveCurrentPartWithProgressBar( Control progressBarOwner )
		{
			int steps1 = CountInspections();
			int steps2 = CountDisabledInspections();
			int steps3 = CountSensors();

			using ( ProgressBarSession pbs = ProgressBarManager.OpenSession( progressBarOwner, ProgressBarCaller.SaveCurrentPartWithProgressBar, steps1, steps2, steps3 ) )
			{
				SaveCurrentPart();
			}
		}

		public void SaveCurrentPart()
		{
			SaveCurrentPart( true );
		}

		/// <summary>
		/// Saving the current part never makes a major revision; with no program loaded it only
		/// warns and saves nothing.
		/// </summary>
		public void SaveCurrentPart( bool MinorRevision )
		{
			if ( _CurrentPartProgram == null )
			{
				PMessageBox.Show( Msg.S( Str.Some_data_may_not_be_saved_.Dflt ), Msg.F( Str.No_Part_Program_Loaded.Dflt ), MessageBoxIcon.Warning );

				return;
			}

			SavePartProgram( _CurrentPartProgram, false, MinorRevision );
		}

		public static void Save()
		{
			Instance().SaveCurrentPart();
		}

		/// <summary>
		/// This overload always archives, as at least a minor revision.
		/// </summary>
		public Misc.File.FileName SavePartProgram( InspectionPartProgram ipp, bool MajorRevision )
		{
			return SavePartProgram( ipp, MajorRevision, true );
		}

		public Misc.File.FileName SavePartProgram( InspectionPartProgram ipp, bool MajorRevision, bool MinorRevision )
		{
			// Reset lighting adjustment correction, because we are going to now save the defaults (user might have changed)
			_AutoLightingSaver.ResetStoredLightingAdjustment(_CurrentPartProgram);

			// Saves are serialized so the file write and archive revision lookup are not
			// interleaved.
			lock ( m_lockSavePartProgram )
			{
				if ( ProgressBarManager._IsAnyTaskAlive )
				{
					ProgressBarManager.Report( CodeLocation.SavePartProg_OreachSensorBlocks_BlockInspPartProg );
				}

				if ( ISpecProfiler.IsTracing )
				{
					ISpecProfiler.PrintEnter("InspectionManager.SavePart");
				}

				if ( ISpecProfiler.IsTiming )
				{
					ISpecProfiler.enterRegion( ProfRegion.SaveData );
				}

				PartProgramID PPID1 = ipp._PartProgramID;

				Name PPN1 = (Name)ipp._PartProgramName;

				string PartProgramPath = GUIElementsLib.ProjectFileLocations.BuildPartProgramPath();

				if ( !System.IO.Directory.Exists( PartProgramPath ) )
				{
					System.IO.Directory.CreateDirectory( PartProgramPath );
				}

                FileName FN1 = GetFullPathForPartProgram(new StringBuilder(), ipp);

				FileName PP_Name = System.IO.Path.GetFileNameWithoutExtension(FN1);

				// Save
				bool bError = false;
				
				try
				{
					bool bSaved = SaveViaPSerialization( FN1, ipp );

					if ( bSaved )
					{
						if ( MajorRevision || MinorRevision )
						{
							// An archive entry is made only after the serialized file is written
							// successfully; MajorRevision selects a major rather than minor
							// revision.
							ArchiveFile.SaveArchive_PartProgram( PP_Name, MajorRevision );

							// The remote side is given the revision only when the saved program is
							// the current one; no archive found is reported as revision 0.0.
							if ( ( _CurrentPartProgramID == ipp._PartProgramID ) )
							{
								ArchiveFile.Revision PartAR;
								ArchiveFile.GetLatestArchiveRevision( PP_Name, GUIElementsLib.ProjectFileLocations.BuildPartProgramPath(), GUIElementsLib.ProjectFileLocations.PartProgramsExt, GUIElementsLib.ProjectFileLocations.BuildPartArchivesPath(), out PartAR );
								if ( PartAR == null )
								{
									PartAR = new ArchiveFile.Revision(0,0);
								}

								RemoteCommands.Instance().SetPartProgramInfo( (int)PPID1, PartAR.Major, PartAR.Minor );
							}							
						}
					}
					else
					{
						bError = true;
					}
				}
				catch ( Exception exc )
				{
					// When the handler returns true the exception propagates and the error dialog,
					// timing exit and trace exit are skipped.
					if ( DefaultExceptionHandler.Handle( exc ) )
					{
						throw;
					}

					bError = true;
				}

				// Potential Error
				if ( bError )
				{
					RecursiveMsgList msgs = new RecursiveMsgList();
					msgs.Add( Msg.S( Str.An_internal_error_occured_trying_to_save_the_part_program_R0_ , PPN1) );
					msgs.Add( SpacingMsg.NewLine );
					msgs.Add( Msg.S( Str.Please_contact_Selmerix_Tech_Support_.Dflt ) );

					PopupDialogLib.PMessageBox.Show( msgs );
				}

				if ( ISpecProfiler.IsTiming )
				{
					ISpecProfiler.exitRegion( ProfRegion.SaveData );
				}

				if ( ISpecProfiler.IsTracing )
				{
					ISpecProfiler.PrintExit("InspectionManager.SavePart");
				}

				return FN1;
			}
		}

		/// <summary>
		/// Returns the first sensor part program whose inspection list contains the id, or null
		/// when none does or partProgram is null.
		/// </summary>
		public SensorPartProgram GetSensorPartByInspectionID( InspectionPartProgram partProgram, InspectionID inspectionID )
		{
			if ( partProgram == null )
			{
				return null;
			}

			SensorPartProgram ret = partProgram._SensorPartProgram.Find(
				delegate( SensorPartProgram spp_ )
				{
					return spp_._SensorInspections.Contains( inspectionID );
				} );

			return ret;
		}

		public SensorID GetSensorIDByInspectionID( InspectionID inspectionID )
		{
			SensorPartProgram spp = GetSensorPartByInspectionID( _CurrentPartProgram, inspectionID );

			if ( spp == null )
			{
				return SensorID.Undefined;
			}

			return spp._SensorID;
		}


		public SensorPartProgram GetSensorPart( SensorID sensorID )
		{
			if ( _CurrentPartProgram == null )
			{
				return null;

			}

			return _CurrentPartProgram.GetSensorPart( sensorID );
		}

		public List< PartProgramDescriptor > ListPartProgramDescriptors()
		{
			var rtn = new List<PartProgramDescriptor>( _AvailablePartPrograms ); 
			rtn.Sort(new PartProgramDescriptor.Comparator( AscendingOrDescending.Ascending, LanguageHelper.GetSelectedLanguage() ));
			return rtn;

		}

		/// <summary>
		/// Return the created descriptor, or null if there was an existing PP with the same name
		/// </summary>
		/// <param name="PartProgramName"></param>
		/// <returns></returns>
		public PartProgramDescriptor CreatePart( string PartProgramName )
		{
			PartProgramID nextID;
			PartProgramDescriptor ppd = null;

			if( ! FindPartProgram( PartProgramName, out nextID ) )
			{
				InspectionPartProgram ipp = new InspectionPartProgram();
				ipp._PartProgramName = PartProgramName;
				ipp._PartProgramID	= PartProgramID_Manager.NextID();
				ipp._ConfiguredPartType = LaneConfigurationLib.LaneConfiguration.Instance().ConfiguredPartType;
				ipp.CreatePart();

				ppd = AddLoadedPartProgram( ipp );

				// The save comes after AddLoadedPartProgram so the new program is already listed
				// when it is written and archived.
				SavePartProgram( ipp, true );

                ParameterChangeLogging.ChangeLogger.Instance.LogCreatePartProgram( ppd );
			}
			else
			{
				MsgSList l1 = new MsgSList();
				l1.AddLine( Msg.S(Str.A_part_program_with_the_same_name_already_exists_) );
				l1.AddLine( Msg.S(Str.You_must_create_a_unique_part_program_name_) );

				var caption = Msg.F_Caps( Str.Error.Dflt );

				PMessageBox.Show( l1, caption, MessageBoxIcon.Error );
			}

			return ppd;

		}
	}
}
