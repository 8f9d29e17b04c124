/*
 * Defines a feature-registration inspection. It holds the inspection's setup parameters and keeps
 * the editor's visibilities, enabled states and dynamic descriptions in step with the
 * pixel-selection mode. It packs the setup into an unmanaged update message for the sensor and
 * writes per-run results into a results window. Loading from file goes through
 * handleSerializationState, which migrates older settings and decides whether the legacy
 * feature-size mode stays on. That flag then affects editor visibility and enabled state and is
 * sent in every setup message. ShowSpecificResults records the window lines of the area and count
 * blocks, and the mouse hit test maps clicks back to those lines to choose which tolerance the
 * retrospective plot shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

using RemoteClassLib;
using LimitsLib;
using ParameterLibrary;
using Logging;
using Misc.Attributes;
using Misc.Copying;
using Misc.Editing;
using Misc.Intellispec;
using Misc.Serialization;
using Misc.Text;
using PSerialization.Attributes;
using Selmerix.Localization;

using InspectionManagerLib.Interfaces;
using InspectionManagerLib.Inspection;
using InspectionManagerLib.Regions;
using InspectionManagerLib.Results;

namespace InspectionManagerLib.Registrations
{
	/// <summary>
	/// Also acts as a multi-parameter retrospective source: area tolerance and cluster count can
	/// each be selected for plotting, keyed by the RetroParam numbers.
	/// </summary>
	public class FeatureRegistration : RegistrationBase, ICopyable<FeatureRegistration>, IMultiRetroSpecParameterInspection
	{

		/// <summary>
		/// Selected retrospective parameter; it drives GetYAxisTitle, RetroSpecIDForSelected and
		/// SelectionString, and a click on the already-selected block is reported as no selection.
		/// </summary>
		private RetroParam m_selectedParam = RetroParam.AreaTolerance;

		////RETROSPEC FIELDS
		private Int32 m_retro_AreaTolerance = 0;
		/// <summary>
		/// This field and the area one above hold the results-window line index where each block
		/// starts, or -1 when the block was not printed; they start at 0 until ShowSpecificResults
		/// resets them.
		/// </summary>
		private Int32 m_retro_FeatureCount = 0;
		/// <summary>
		/// Shared formatter behind the private AddLine and AddNameValueLine wrappers.
		/// </summary>
		private InspectionResultsDisplay.Formatter m_resultsFormatter = new InspectionResultsDisplay.Formatter();

		/// <summary>
		/// Wrapper read from the stored name "_FeatureMode"; its FeatureMode is consulted only when
		/// _PixelSelection was not assigned from file.
		/// </summary>
		private struct ObsoletePAR_FM
		{
			[PSerializable]
			public ObsoleteFM FeatureMode
			{
				get;
				set;
			}
		}
		/// <summary>
		/// NoWrite with a PSerializedAs name; in this class the value is read only by the migration
		/// in handleSerializationState.
		/// </summary>
		[PSerializable(NoWrite = true)]
		[PSerializedAs("_FeatureMode")]
		private ObsoletePAR_FM _ObsoleteFeatureMode
		{
			get;
			set;
		}

		/// <summary>
		/// UseAllFeatures migrates to GrayRange with DontCompute; any other value migrates to
		/// NumberOfClusters with LargestFeatureCenter.
		/// </summary>
		private enum ObsoleteFM
		{
			UseAllFeatures,
			UseLargestFeature
		}

		/// <summary>
		/// Set from CheckForObsoleteFeatureSizeMode on copy and on load, rechecked on Verified and
		/// cleared by RemoveObsoleteFeatureSizeMode; it keeps _FeatureSize visible in GrayRange and
		/// is sent as _UseObsoleteFeatureSizeMode.
		/// </summary>
		private bool m_hasObsoleteFeatureSizeMode = false;

		/// <summary>
		/// Limited to Adaptive or Normal; GetRegionExtraction uses it only when the parent region
		/// is a RingRegion or AdaptiveRegion, and it is shown only then.
		/// </summary>
		[LocalizedCategory(3789, 0, "@Setup")]
		[RegionExtractionSelectableFrom(RegionExtraction.Adaptive, RegionExtraction.Normal)]
		public PAR_RegionExtractMethod _RegionExtractMethod
		{
			get;
			set;
		}

		/// <summary>
		/// The main mode switch: GrayRange versus NumberOfClusters decides visibilities, the forced
		/// center selection, the area description, the count block and the show flags sent to the
		/// sensor.
		/// </summary>
		public PAR_FeaturePixelSelection _PixelSelection
		{
			get;
			set;
		}

		/// <summary>
		/// Never edited directly: UpdateEnabledStates always disables it and UpdateUIConsistency
		/// sets it from _PixelSelection.
		/// </summary>
		public PAR_FReg_CenterSelection _CenterSelection
		{
			get;
			set;
		}

		public PAR_FReg_FeatureSensitivity _FeatureSensitivity
		{
			get;
			set;
		}

		/// <summary>
		/// Min and max feature size sent to the sensor; in GrayRange without the obsolete mode it
		/// is reset to 1 through the image range maximum.
		/// </summary>
		public PAR_FReg_FeatureSize _FeatureSize
		{
			get;
			set;
		}
		public PAR_FReg_AreaCheckEnabled _AreaCheckEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// Range whose nominal, inner warning and outer error bounds become the area fields of the
		/// setup message; Learn Area sets its nominal.
		/// </summary>
		public PAR_FReg_AreaTolerance _AreaTolerance
		{
			get;
			set;
		}
		/// <summary>
		/// Its button is bound to Event_LearnAreaClicked under the callback name
		/// "LearnAreaClicked".
		/// </summary>
		public PAR_FReg_LearnAreaButton _LearnArea
		{
			get;
			set;
		}

		public PAR_FReg_CountCheckEnabled _CountCheckEnabled
		{
			get;
			set;
		}
		/// <summary>
		/// A lower value of 0 is one of the conditions AllowsZeroClusters requires.
		/// </summary>
		public PAR_FReg_CountTolerance _CountTolerance
		{
			get;
			set;
		}
		/// <summary>
		/// Show feature data and show feature centers reach the sensor only in NumberOfClusters
		/// mode; show pixels is sent unconditionally.
		/// </summary>
		public PAR_FReg_ShowFeatureData _ShowFeatureData
		{
			get;
			set;
		}
		public PAR_FReg_ShowPixels _ShowPixels
		{
			get;
			set;
		}
		public PAR_FReg_ShowFeatureCenters _ShowFeatureCenters
		{
			get;
			set;
		}
		//Constructors
		public FeatureRegistration() : this( false, null )
		{
		}
		/// <summary>
		/// After copying, the obsolete flag is recomputed from the copied parameter values.
		/// </summary>
		public FeatureRegistration( FeatureRegistration src ) : base( src )
		{
			initCopy( src );

			m_hasObsoleteFeatureSizeMode = CheckForObsoleteFeatureSizeMode();
		}
		/// <summary>
		/// cameraDimensions_pix_ may be null and is passed unchanged to the base.
		/// </summary>
		public FeatureRegistration( bool initialize , Size? cameraDimensions_pix_ ) : base( cameraDimensions_pix_ )
		{
			initInstance( initialize );
		}

		/// <summary>
		/// Runs initStatic once per type before first use.
		/// </summary>
		static FeatureRegistration()
		{
			initStatic( typeof( FeatureRegistration ) );
		}

		public override InspectionClassType _InspectionClassType
		{
			get
			{
				return InspectionClassType.Feature;
			}
		}
		public override TreeDesignInfo _TreeDesignInfo
		{
			get
			{
				return GetDefaultTreeDesignInfo();
			}
		}

		/// <summary>
		/// The three factories let base-class code create instances of this concrete type; the
		/// copying one throws InvalidCastException if src is another inspection type.
		/// </summary>
		protected override InspectionBase NewInstance()
		{
			return new FeatureRegistration();
		}

		protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
		{
			return new FeatureRegistration( init, sensorDimensions_pix_ );
		}

		protected override InspectionBase NewInstance(InspectionBase src)
		{
			return new FeatureRegistration( (FeatureRegistration)src );
		}

		/// <summary>
		/// Enables the retrospective behaviour implemented by the RetroParam members below.
		/// </summary>
		protected override bool _HasRetroSpecParameters
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The four names declared here must match the names bound to handlers in
		/// registerCallbacks.
		/// </summary>
		protected override void declareCallbacks()
		{
			Callbacks.declare( "CenterSelection", _CenterSelection );
			Callbacks.declare( "LearnAreaClicked", _LearnArea._Button );
			Callbacks.declare( "PixelSelection", _PixelSelection );
			Callbacks.declare( "ShowPixels", _ShowPixels );
		}
		protected override void registerCallbacks()
		{
			Callbacks.reRegister( "CenterSelection", _CenterSelection, Event_CenterSelectionChanged );
			Callbacks.reRegister( "LearnAreaClicked", _LearnArea._Button, Event_LearnAreaClicked );
			Callbacks.reRegister( "PixelSelection", _PixelSelection, Event_PixelSelectionChanged );
			Callbacks.reRegister( "ShowPixels", _ShowPixels, Event_ShowPixelsChanged );
		}

		/// <summary>
		/// True only when all three hold, for example NumberOfClusters mode, count check on and
		/// count min 0; a count min of 1 makes it false.
		/// </summary>
		public bool AllowsZeroClusters()
		{
			//The checker uses this function to check for the zero dot setup
			return _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.NumberOfClusters &&
				_CountCheckEnabled._CountCheckEnabled &&
				(_CountTolerance._Min == 0);
		}

		/// <summary>
		/// Null until the first SetColorDotRequiresZeroClusters call; reset to null when a
		/// setup-problem check begins.
		/// </summary>
		public List<ColorDotCorrelation> ColorDotsRequiringZeroClusters;

		/// <summary>
		/// Creates the list on demand and skips a color dot already present, so each dot is listed
		/// at most once.
		/// </summary>
		public void SetColorDotRequiresZeroClusters(ColorDotCorrelation colorDot)
		{
			if( ColorDotsRequiringZeroClusters == null )
				ColorDotsRequiringZeroClusters = new List<ColorDotCorrelation>();

			if( !ColorDotsRequiringZeroClusters.Contains( colorDot ) )
				ColorDotsRequiringZeroClusters.Add( colorDot );
		}

		/// <summary>
		/// Clearing here means only dots registered during the current check pass produce a
		/// problem.
		/// </summary>
		protected override void InitializeCheckForSetupProblemsImpl()
		{
			ColorDotsRequiringZeroClusters = null;
		}

		/// <summary>
		/// Reports problem flag 1 when at least one color dot was registered, otherwise 0.
		/// </summary>
		public override RemoteCommands.ProblemTypesT CheckForSetupProblems()
		{
			int retVal = 0;

			//Check for the two dot test setup... Zero Dot and Two Dot Combination
			//Only set if colorDotRequiresZeroClusters count is greater than zero
			if( ColorDotsRequiringZeroClusters != null && ColorDotsRequiringZeroClusters.Count > 0 )
				retVal = 1;

			return new RemoteCommands.ProblemTypesT( retVal );
		}

		/// <summary>
		/// Only the exact flag value 1 is described; fix notes are added just for conditions that
		/// currently fail, so with count check on and count min 2 the only note asks to set the
		/// lower value to 0.
		/// </summary>
		public override SetupProblemDescriptions DescribeSetupProblems(RemoteCommands.ProblemTypesT problemTypes)
		{
			int problemFlags = problemTypes.ProblemTypes;

			SetupProblemDescriptions descriptions = new SetupProblemDescriptions();

			if( problemFlags == 1 )
			{
				//Add the reason for the problem and the fix note
				List<LocalizableMsg> fixConseqs = new List<LocalizableMsg>();
				if( !_CountCheckEnabled._CountCheckEnabled )
					fixConseqs.Add( Msg.S( "`Enable '{0}'.", (Literal)_CountCheckEnabled.GetCurrentDisplayName() ) );
				if( _CountTolerance._Min > 0 )
					fixConseqs.Add( Msg.S( "`Set lower value of '{0}' to {1}.", (Literal)_CountTolerance.GetCurrentDisplayName(), 0 ) );
				descriptions.Add( Msg.S( "`At least one Feature Registration for No Dot detection must allow zero clusters." ),
						fixConseqs.ToArray() );

				//Add the list of color dots that need the zero dot check
				if( ColorDotsRequiringZeroClusters != null && ColorDotsRequiringZeroClusters.Count > 0 )
				{
					// One line per registered color dot, grouped under a "Required by:" heading.
					LocalizableMsg[] lines = new LocalizableMsg[ColorDotsRequiringZeroClusters.Count];
					for( int i = 0; i < lines.Length; i++ )
						lines[i] = Msg.F( Str.R0.Dflt,
								(Literal)ColorDotsRequiringZeroClusters[i]._FullInspectionNameDisplay );

					//Prepend "Required by:"
					descriptions.Add(
							Msg.F( Str.R0_.Colon, Msg.F( "`Required by" ) ),
							lines
						);
				}
			}
			return descriptions;
		}

		/// <summary>
		/// Does nothing outside an edit session; cluster-related parameters are shown only in
		/// NumberOfClusters mode.
		/// </summary>
		private void UpdateVisibilitites()
		{
			if( _IsEditSessionStarted )
			{
				bool visibility = _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.NumberOfClusters;

				//For backwards compaitablity, don't hide this option if the obsolete feature size mode is using features only
				//settings, otherwise set to visibility
				_FeatureSize.SetVisible( visibility || m_hasObsoleteFeatureSizeMode );

				_ShowFeatureCenters.SetVisible( visibility );

				_CountCheckEnabled.SetVisible( visibility );
				_CountTolerance.SetVisible( visibility );
				_ShowFeatureData.SetVisible( visibility );

				// Same region test as GetRegionExtraction, so the choice is shown exactly when it
				// is used.
				bool extractionVisibility = _ParentRegion is RingRegion || _ParentRegion is AdaptiveRegion;

				_RegionExtractMethod.SetVisible( extractionVisibility );
				RootEditor.UpdateEditor( EditorRefreshs.Visibilities );
			}
		}

		/// <summary>
		/// Center selection is always disabled; feature size is disabled only when the obsolete
		/// mode is active in GrayRange.
		/// </summary>
		private void UpdateEnabledStates()
		{
			if( _IsEditSessionStarted )
			{
				_CenterSelection.SetDisabled( true );

				//For backwards compatibility, disable this option when using the old feature size mode (UseAllFeatures)
				//A reinspection will use the new feature size mode
				bool disabled = m_hasObsoleteFeatureSizeMode && _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.GrayRange;
				_FeatureSize.SetDisabled( disabled );

				RootEditor.UpdateEditor( EditorRefreshs.EnabledStates );
			}
		}

		/// <summary>
		/// Builds one shared area-definition list and attaches it to both the area-check and
		/// area-tolerance descriptions; it is static and internal, so it needs all state passed in.
		/// </summary>
		internal static void GenerateAreaDescription(InspectionUpdateCommands.FeaturePixelSelection featurePixelSelection,
				InspectionUpdateCommands.FReg_CenterSelection? centerSelection_, bool usingSecondGrayRange,
				PAR_FReg_AreaCheckEnabled parAreaCheckEnabled, PAR_FReg_AreaTolerance parAreaTolerance)
		{
			MsgSList areaDefinition = new MsgSList();
			areaDefinition.AddLine( Msg.S( Str.With_the_current_settings_.FeatureArea ), true );

			// Anything other than GrayRange takes the cluster branch; usingSecondGrayRange picks
			// the two-range sentence.
			if( featurePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.GrayRange )
			{
				if( usingSecondGrayRange )
					areaDefinition.Add( Msg.S( Str.The_feature_area_is_the_number_of_pixels_falling_into_either_of_the_selected_gray_ranges_.FeatureArea ), true );
				else
					areaDefinition.Add( Msg.S( Str.The_feature_area_is_the_number_of_pixels_falling_into_the_selected_gray_range_.FeatureArea ), true );
			}
			else //( featurePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.NumberOfClusters )
			{
				// The largest-cluster sentence needs LargestFeatureCenter; the clusters sentence
				// is added whenever the center selection is null or anything other than
				// AllFeaturesCenter.
				if( centerSelection_ == InspectionUpdateCommands.FReg_CenterSelection.LargestFeatureCenter )
					areaDefinition.Add( Msg.S( Str.The_feature_area_is_the_number_of_pixels_contained_in_the_largest_cluster_.FeatureArea ), true );
				if( !centerSelection_.HasValue || centerSelection_.Value != InspectionUpdateCommands.FReg_CenterSelection.AllFeaturesCenter )
					areaDefinition.Add( Msg.S( Str.The_feature_area_is_the_number_of_pixels_contained_in_clusters_.FeatureArea ), true );
			}

			// Each description starts with its own heading line, followed by the same
			// areaDefinition list.
			MsgSList dynamicLine = new MsgSList();
			dynamicLine.AddLine( Msg.S( Str.Enable_to_validate_the_area_of_the_feature_.Feature ) );
			dynamicLine.Add( areaDefinition );
			parAreaCheckEnabled.SetDynamicDescription( dynamicLine );

			MsgSList areaTolDescription = new MsgSList();
			areaTolDescription.AddLine( Msg.S( Str.The_registration_fails_if_the_feature_area_falls_outside_this_range_.FeatureRegistration ) );
			areaTolDescription.Add( areaDefinition );
			parAreaTolerance.SetDynamicDescription( areaTolDescription );
		}


		/// <summary>
		/// Passes false for the second gray range, since this inspection has a single sensitivity
		/// range.
		/// </summary>
		private void UpdateDescriptions()
		{
			if( _IsEditSessionStarted )
			{
				GenerateAreaDescription( _PixelSelection._FeaturePixelSelection, _CenterSelection._CenterSelection, false, _AreaCheckEnabled, _AreaTolerance );
				RootEditor.UpdateEditor( EditorRefreshs.Descriptions );
			}
		}

		/// <summary>
		/// Forces center selection from the pixel mode (GrayRange gives DontCompute, otherwise
		/// LargestFeatureCenter), then refreshes visibility and enabled state inside one suspended
		/// refresh.
		/// </summary>
		private void UpdateUIConsistency()
		{
			RootEditor.SuspendRefreshs();

			if( _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.GrayRange )
				_CenterSelection._CenterSelection = InspectionUpdateCommands.FReg_CenterSelection.DontCompute;
			else
				_CenterSelection._CenterSelection = InspectionUpdateCommands.FReg_CenterSelection.LargestFeatureCenter;

			UpdateVisibilitites();
			UpdateEnabledStates();

			RootEditor.ResumeRefreshs();
		}

		/// <summary>
		/// Nested suspend and resume keep the description and consistency updates to a single
		/// editor refresh.
		/// </summary>
		void Event_PixelSelectionChanged(object sender, EventArgs e)
		{
			RootEditor.SuspendRefreshs();

			UpdateDescriptions();
			UpdateUIConsistency();

			RootEditor.ResumeRefreshs();
		}

		/// <summary>
		/// Only the area description depends on center selection.
		/// </summary>
		void Event_CenterSelectionChanged(object sender, EventArgs e)
		{
			UpdateDescriptions();
		}

		/// <summary>
		/// Changing show pixels only triggers a visibility pass.
		/// </summary>
		void Event_ShowPixelsChanged(object sender, EventArgs e)
		{
			UpdateVisibilitites();
		}

		/// <summary>
		/// Brings descriptions, center selection, visibilities and enabled states into line before
		/// the base handler runs.
		/// </summary>
		protected override void OnEditSessionStarted(bool MasterInspection)
		{
			RootEditor.SuspendRefreshs();

			UpdateDescriptions();
			UpdateUIConsistency();

			RootEditor.ResumeRefreshs();

			base.OnEditSessionStarted( MasterInspection );
		}

		// called, clicked-control, editContext

		void Event_LearnAreaClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
		{
			//ReInspect to get the correct area
			InspectionResultsSet results = RootEditor.requestReRunInspections();
			//Get results for feature we are editing
			InspectionEditCommands.FeatureResults thisFeatResults = (InspectionEditCommands.FeatureResults)results.find( _UniqueID );

			//if it is a successful or failed or learning area or teaching go ahead and learn it
			if( thisFeatResults.InspectionStatus == InspectionUpdateCommands.FeatureResultCodes.Pass ||
					thisFeatResults.InspectionStatus == InspectionUpdateCommands.FeatureResultCodes.PassWarn ||
					thisFeatResults.InspectionStatus == InspectionUpdateCommands.FeatureResultCodes.AreaError )
			{
				//Set nominal to found area, log if it had to be clamped
				bool foundAreaOkay = _AreaTolerance._MassRange.CanSetNominal( thisFeatResults.FeatureArea );
				// CanSetNominal is checked before SetNominal so an out-of-range found area can be
				// logged with both the found value and the resulting _Nominal.
				_AreaTolerance._MassRange.SetNominal( thisFeatResults.FeatureArea );

				if( !foundAreaOkay )
				{
					MsgL msgl = Msg.L( "@Learned nominal feature area {0} was out of range and got clamped to {1}",
							thisFeatResults.FeatureArea, _AreaTolerance._MassRange._Nominal );
					Log.writeIntErr( msgl );
				}
			}

			// Learning applies only to Pass, PassWarn or AreaError results; whatever the status,
			// the setup is transmitted and inspections are run again.
			TransmitSetup_Edit();

			//Call rerun to clear out learning flag
			RootEditor.requestReRunInspections();
			// After the second rerun, refreshes the editor's changed and modified indicators.
			RootEditor.refreshAnyHasChangedState();
			RootEditor.refreshModifiedAppearance();
		}

		/// <summary>
		/// Adds nothing to the base verification; ensureVerify just delegates here.
		/// </summary>
		protected override void verifyInitialization()
		{
			base.verifyInitialization();
		}

		protected override void ensureVerify()
		{
			verifyInitialization();
		}

		//checks for obsolete feature size mode = use all features
		//also checks for obsolete area check enabled / area tolerance values
		private bool CheckForObsoleteFeatureSizeMode()
		{
			// Only GrayRange can report the obsolete mode; the feature size range is compared with
			// 1 and the image maximum, or with the area tolerance constraints when it lies
			// strictly inside and the area check is on.
			bool mismatchedValues = false;

			if( _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.GrayRange )
			{
				//Check feature size history
				int minFeatureSize = _FeatureSize._Min;
				int maxFeatureSize = _FeatureSize._Max;

				decimal imageRangeMin = 1;
				decimal imageRangeMax = _FeatureSize._ValidFeatureSize._AbsoluteRange.GetImageRangeMax();

				//Check area history (if enabled)
				if( minFeatureSize > imageRangeMin && maxFeatureSize < imageRangeMax && _AreaCheckEnabled._AreaCheckEnabled )
				{
					imageRangeMin = _AreaTolerance._MassRange.ConstraintMin;
					imageRangeMax = _AreaTolerance._MassRange.ConstraintMax;
				}

				//if either value differs, mismatched, obsolete mode is on
				//No Else - Default value is false
				if( minFeatureSize > imageRangeMin || maxFeatureSize < imageRangeMax )
					mismatchedValues = true;
			}

			return mismatchedValues;
		}

		/// <summary>
		/// Widens feature size to 1 through the image maximum in GrayRange, then always clears the
		/// flag.
		/// </summary>
		private void RemoveObsoleteFeatureSizeMode()
		{
			if( _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.GrayRange )
			{
				_FeatureSize._ValidFeatureSize.SetMinMaxValues( 1,
						  _FeatureSize._ValidFeatureSize._AbsoluteRange.GetImageRangeMax() );
			}

			m_hasObsoleteFeatureSizeMode = false;
		}

		/// <summary>
		/// On Loaded it rebinds callbacks, fills parameters missing from older files and computes
		/// the obsolete flag; on Verified it rechecks the flag and removes the mode if it no longer
		/// applies.
		/// </summary>
		public override void handleSerializationState(Misc.Serialization.SerializationHandler.State state)
		{
			base.handleSerializationState( state );
			if( state == SerializationHandler.State.Loaded )
			{
				setupCallbacks();

				//Transition Show Feature Data
				//If loading the file created before show pixels,
				//( !showPixels_transition ) might get set again - This is okay, it was this way before
				//Note: new Int parameters are not initialized from file so we default to false when used
				if( !_ShowPixels.AssignedFromFile )
					_ShowPixels._ShowPixels = _ShowFeatureData._ShowFeatureData;

				//Transition _ObsoleteFeatureMode to _PixelSelection
				if( !_PixelSelection.AssignedFromFile )
				{
					// Maps the stored feature mode onto the newer pixel-selection and
					// center-selection pair.
					if( _ObsoleteFeatureMode.FeatureMode == ObsoleteFM.UseAllFeatures )
					{
						_PixelSelection._FeaturePixelSelection = InspectionUpdateCommands.FeaturePixelSelection.GrayRange;
						_CenterSelection._CenterSelection = InspectionUpdateCommands.FReg_CenterSelection.DontCompute;
					}
					else
					{
						//LISInspector uses Largest Feature as default
						_PixelSelection._FeaturePixelSelection = InspectionUpdateCommands.FeaturePixelSelection.NumberOfClusters;
						_CenterSelection._CenterSelection = InspectionUpdateCommands.FReg_CenterSelection.LargestFeatureCenter;
					}
				}

				//Set the default value as none - default has changed
				if( !_RegionExtractMethod.AssignedFromFile )
				{
					// Files without this parameter get Normal extraction.
					_RegionExtractMethod._RegionExtractMethod = RegionExtraction.Normal;
				}

				// Must run after the migrations above, because the check reads _PixelSelection.
				m_hasObsoleteFeatureSizeMode = CheckForObsoleteFeatureSizeMode();
			}

			// Verified follows Loaded, so the flag computed there is rechecked against the
			// verified values.
			if( state == SerializationHandler.State.Verified )
			{
				//Once the file is set, Check mode for obsoletion and remove if not matching
				//MUST BE AFTER pixel selection has been properly initialized above
				if( m_hasObsoleteFeatureSizeMode )
					m_hasObsoleteFeatureSizeMode = CheckForObsoleteFeatureSizeMode();

				if( !m_hasObsoleteFeatureSizeMode )
					RemoveObsoleteFeatureSizeMode();
			}
		}

		/// <summary>
		/// Ring and Adaptive parents use the user's choice, Polygon and DualRectangles always use
		/// Normal, and any other region uses Adaptive.
		/// </summary>
		public override RegionExtraction GetRegionExtraction()
		{
			bool hasValidExtraction = _ParentRegion is RingRegion || _ParentRegion is AdaptiveRegion;
			if( hasValidExtraction )
				return _RegionExtractMethod._RegionExtractMethod;

			bool invalidExtraction = _ParentRegion is PolygonRegion || _ParentRegion is DualRectanglesRegion;
			if( invalidExtraction )
				return RegionExtraction.Normal;

			return RegionExtraction.Adaptive;
		}

		/// <summary>
		/// This inspection reports no distance measurement.
		/// </summary>
		public override InspectionUpdateCommands.DistanceMeasureType GetMeasureType()
		{
			return InspectionUpdateCommands.DistanceMeasureType.NoDistanceMeasure;
		}

		/// <summary>
		/// Field layout defines the style bytes sent inside PaintStylesUpdate.
		/// </summary>
		private struct FeatureRegistrationStyles
		{
			public BlobStyles Blob;
		}

		/// <summary>
		/// Fills a stack struct and passes its address and type to TransmitSetup_Final; the pointer
		/// is valid only during that call, and the method always returns true.
		/// </summary>
		protected unsafe override bool TransmitSetup_(SensorID sensorID, InspectionUpdateCommands.InspectionMessageModifiers Modifier)
		{
			bool retVal = true;

			// BaseData routes the message: inspection ID, modifier and the FeatureRegistration
			// type.
			InspectionUpdateCommands.FeatureRegistrationUpdate msg = new InspectionUpdateCommands.FeatureRegistrationUpdate();
			msg.BaseData.InspectionID = (int)_UniqueID;
			msg.BaseData.Modifier = Modifier;
			msg.BaseData.InspectionType = InspectionUpdateCommands.InspectionTypeDef.FeatureRegistration;

			msg.Data.BaseParams = GetBaseParams();
			msg.Data.RegionExtractMethod = GetRegionExtraction();
			msg.Data._PixelSelection = _PixelSelection._FeaturePixelSelection;
			msg.Data._CenterSelection = _CenterSelection._CenterSelection;
			msg.Data._FeatureMinGray = _FeatureSensitivity._Min;
			msg.Data._FeatureMaxGray = _FeatureSensitivity._Max;
			msg.Data._MinFeatureSize = _FeatureSize._Min;
			msg.Data._MaxFeatureSize = _FeatureSize._Max;
			msg.Data._UseObsoleteFeatureSizeMode = m_hasObsoleteFeatureSizeMode;

			msg.Data._AreaCheckEnabled = _AreaCheckEnabled._AreaCheckEnabled;
			// Area range values are cast to int for the message; nominal, outer error and inner
			// warning bounds map onto the area fields.
			msg.Data._NominalArea = (int)_AreaTolerance._MassRange._NominalValue;
			msg.Data._AreaErrorRange.Minimum = (int)_AreaTolerance._MassRange._OuterMin;
			msg.Data._AreaErrorRange.Maximum = (int)_AreaTolerance._MassRange._OuterMax;
			msg.Data._AreaWarningRange.Minimum = (int)_AreaTolerance._MassRange._InnerMin;
			msg.Data._AreaWarningRange.Maximum = (int)_AreaTolerance._MassRange._InnerMax;

			msg.Data._CountCheckEnabled = _CountCheckEnabled._CountCheckEnabled;
			msg.Data._CountErrorMin = _CountTolerance._Min;
			msg.Data._CountErrorMax = _CountTolerance._Max;

			//ShowClusters & ShowClusterCenters are not Parameters
			msg.Data._ShowClusters = _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.NumberOfClusters && _ShowFeatureData._ShowFeatureData;
			// Cluster display flags depend on the mode as well as the parameter, so in GrayRange
			// both are false.
			msg.Data._ShowClusterCenters = _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.NumberOfClusters && _ShowFeatureCenters._ShowFeatureCenters;
			msg.Data._ShowPixels = _ShowPixels._ShowPixels;

			//*******************
			//End FeatureRegistrationUpdate
			TransmitSetup_Final( sensorID, Modifier, new IntPtr( &msg ), msg.GetType() );

			// Paint styles are pushed only for Edit modifiers.
			if( Modifier == InspectionUpdateCommands.InspectionMessageModifiers.Edit )
				UpdatePaintStyles();

			return retVal;
		}

		/// <summary>
		/// Routing header followed by the style data; the header carries the size of the whole
		/// struct.
		/// </summary>
		private struct PaintStylesUpdate
		{
			public InspectionEditCommands.InspectionTargetBaseData RoutingData;
			public FeatureRegistrationStyles StyleData;
		}

		/// <summary>
		/// Derives blob styles from the base appearance for the current camera dimensions and sends
		/// them with the routing header.
		/// </summary>
		private unsafe void UpdatePaintStyles()
		{
			PaintStylesUpdate msg = new PaintStylesUpdate();
			msg.RoutingData = new InspectionEditCommands.InspectionTargetBaseData();
			msg.RoutingData.Initialize( InspectionEditCommands.InspectionTargetBaseData.Types.PaintStyle, _UniqueID.ID, -1, Marshal.SizeOf( msg ) );

			BaseAppearance style = InspectionAppearance.GetBaseAppearance( _CameraDimensions_pix );
			msg.StyleData.Blob = BlobStyles.ForBaseAppearance( style );

			InspectionEditCommands.Instance().SetDisplayStyle( &msg.RoutingData );
		}

		////RETROSPEC METHODS

		////get an inspection-specific name for the thing being plotted right now.
		public override string GetYAxisTitle()
		{
			// Starts from an uppercase undefined-unit text; the default branch covers
			// AreaTolerance and any other value.
			string retStr = TextHelper.ToUpper( Str.Undefined.Unit );
			switch( m_selectedParam )
			{
			case RetroParam.FeatureCount:
				retStr = TextHelper.Format( Str.Cluster_Count.FeatureResult );
				break;
			case RetroParam.AreaTolerance:
			default:
				// Area title is total area in GrayRange, otherwise largest-feature area, followed
				// by a bracketed pixel unit.
				if( _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.GrayRange )
					retStr = TextHelper.Format( Str.Total_Area.Dflt );
				else
					retStr = TextHelper.Format( Str.Area_Largest_Feature_.FeatureRegistration );

				retStr = retStr + TextHelper.Space + TextHelper.SurroundWith_Brackets( UnitsHelper.GetUnitsString( Units.Pixels, UnitsDisplay.CoordinateSuffix ) );
				break;
			}

			return retStr;
		}

		/// <summary>
		/// The numbers 1 and 2 serve as retro provider IDs, as the selected ID and as hit-test
		/// results, where -1 means none.
		/// </summary>
		internal enum RetroParam
		{
			AreaTolerance = 1,
			FeatureCount
		}

		/// <summary>
		/// Returns a selectable RetroParam number under the click, or -1.
		/// </summary>
		public int GetSelectableRetroSpecParameterIndexInResultsWindowAt( RichTextBox ResultWindow , int XPos , int YPos )
		{
			int SelectableParamIndex = -1;

			int selectableCount = 0;
			if( m_retro_AreaTolerance >= 0 )
				selectableCount++;
			if( m_retro_FeatureCount >= 0 )
				selectableCount++;
			// Both blocks must be present, so with only one printed block nothing is selectable.
			if( selectableCount > 1 )
			{
				int clickLine = ResultWindow.GetLineFromCharIndex( ResultWindow.GetCharIndexFromPosition( new Point( XPos , YPos ) ) );
				if( clickLine >= 0 )
				{
					if( ( m_retro_AreaTolerance >= 0 ) && ( m_retro_AreaTolerance <= clickLine ) && ( clickLine <= ( m_retro_AreaTolerance + 1 ) ) )
						SelectableParamIndex = (int)RetroParam.AreaTolerance;
					else if( ( m_retro_FeatureCount >= 0 ) && ( m_retro_FeatureCount <= clickLine ) && ( clickLine <= ( m_retro_FeatureCount + 1 ) ) )
						SelectableParamIndex = (int)RetroParam.FeatureCount;
				}
			}
			// Clicking the already-selected block yields -1.
			if( SelectableParamIndex == (int)m_selectedParam )
				SelectableParamIndex = -1;

			return SelectableParamIndex;
		}

		/// <summary>
		/// With no selectable block, the click opens the enlarged results window; the index is
		/// returned either way.
		/// </summary>
		public override int Event_ResultMouseClick( RichTextBox ResultWindow , int XPos , int YPos )
		{
			int RetSpecParamIndex = GetSelectableRetroSpecParameterIndexInResultsWindowAt( ResultWindow , XPos , YPos );
			if( RetSpecParamIndex == -1 )
			{
				_ResultsDisplay.ShowEnlargedResultsWindow( ResultWindow );
			}
			return RetSpecParamIndex;
		}

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		protected override string GetRetroDisplayString(RemoteClassLib.IInspectionResultsBase result)
		{
			//handled in subclass
			return "";
		}

		//Define the mouse cursor that should be used when the mouse hovers over this Location.
		public override Cursor SuggestCursorInResultsWindowAt( RichTextBox ResultWindow , int XPos , int YPos )
		{
			// The cursor is chosen from the same hit-test result the click handler uses.
			int RetSpecParamIndex = GetSelectableRetroSpecParameterIndexInResultsWindowAt( ResultWindow, XPos, YPos );
			return SuggestCursorInResultsWindowFor( RetSpecParamIndex );
		}

		private void AddNameValueLine(string sName,
			string sNumericValue, string sUnits,
			RichTextBox rtb, TableMsg msg, Color color)
		{
			m_resultsFormatter.AddNameValueLine( sName, sNumericValue, sUnits, rtb, msg, color );
		}

		private void AddLine(string sLine, RichTextBox rtb, TableMsg msg, Color color)
		{
			m_resultsFormatter.AddLine( sLine, rtb, msg, color );
		}

		/// <summary>
		/// When bit value 32 is set in the status, only the interpreted result details are shown
		/// and the line markers are left unchanged.
		/// </summary>
		protected override void ShowSpecificResults( InspectionResultsPackage results, RichTextBox ResultWindow )
		{
			bool showResults = _ResultsDisplay.ResultsShown;
			TableMsg resultsTable = _ResultsDisplay.ResultsTable;
			//	start-results-window setup

			InspectionEditCommands.FeatureResults thisResult = (InspectionEditCommands.FeatureResults)results.ThisResult;

			if( ( ( (int)thisResult.InspectionStatus ) & 32 ) == 32 )
			{
				// Prepare results details
				List<InspectionResultCodeInterpreter.Description> resultDescriptions = InspectionResultCodeInterpreter.GetResultDescriptions(InspectionUpdateCommands.InspectionTypeDef.FeatureRegistration, (int)thisResult.InspectionStatus, new InspectionResultCodeInterpreter.Args[0]);

				Indent baseIndent = new Indent( 4 );
				ShowResultsDetails( resultDescriptions , ResultWindow , resultsTable , baseIndent );
			}
			else
			{
				Color outColor;
				Indent baseIndent = new Indent( 4 );
				string sender = baseIndent.ChildIndent;
				string space = TextHelper.Space;

				string textToPrint;

				//Reset retrospec pointers
				SetResultsColor_Normal( ResultWindow );
				// Reset so blocks not printed this time cannot be hit by a click.
				m_retro_AreaTolerance = -1;
				m_retro_FeatureCount = -1;

				//Print feature area
				if( _AreaCheckEnabled._AreaCheckEnabled )
				{
					SetResultsColor_Normal( ResultWindow );
					// The start line is taken before the name line is added, so it covers the name
					// and the value line below it.
					m_retro_AreaTolerance = ResultWindow.GetLineFromCharIndex( ResultWindow.SelectionStart );
					textToPrint = GetRetroValueName( RetroParam.AreaTolerance );
					AddLine( textToPrint , ResultWindow , resultsTable , ResultWindow.ForeColor );
					// Example: error 100..500, warning 150..450 with warnings on: area 90 is
					// Firebrick, 120 is Goldenrod, 200 is ForestGreen.
					if( ( thisResult.FeatureArea < thisResult.FeatureAreaErrorRange.Minimum )
						|| ( thisResult.FeatureArea > thisResult.FeatureAreaErrorRange.Maximum ) )
						outColor = Color.Firebrick;
					else if( ( WarningsOption._Enabled == true )
						&& ( thisResult.FeatureArea < thisResult.FeatureAreaWarningRange.Minimum )
						&& ( thisResult.FeatureArea >= thisResult.FeatureAreaErrorRange.Minimum ) )
						outColor = Color.Goldenrod;
					else if( ( WarningsOption._Enabled == true )
						&& ( thisResult.FeatureArea > thisResult.FeatureAreaWarningRange.Maximum )
						&& ( thisResult.FeatureArea <= thisResult.FeatureAreaErrorRange.Maximum ) )
						outColor = Color.Goldenrod;
					else
						outColor = Color.ForestGreen;
					textToPrint = sender + GetRetroValueText( RetroParam.AreaTolerance , thisResult );
					AddLine( textToPrint , ResultWindow , resultsTable , outColor );

					// Delta is found minus nominal, for example 230 - 200 = 30.
					textToPrint = sender + Msg.F( Str.R0_eq_R1.NameValue, Str.Delta.Difference, thisResult.FeatureArea - thisResult.NominalArea ).ToTranslatedString();
					AddLine( textToPrint , ResultWindow , resultsTable , outColor );
				}

				//Print features count
				if( _CountCheckEnabled._CountCheckEnabled && _PixelSelection._FeaturePixelSelection == InspectionUpdateCommands.FeaturePixelSelection.NumberOfClusters )
				{
					// Count block appears only with count check on in NumberOfClusters mode; its
					// color has no warning band.
					m_retro_FeatureCount = ResultWindow.GetLineFromCharIndex( ResultWindow.SelectionStart );
					SetResultsColor_Normal( ResultWindow );
					textToPrint = GetRetroValueName( RetroParam.FeatureCount );
					AddLine( textToPrint , ResultWindow , resultsTable , ResultWindow.ForeColor );
					if( ( thisResult.FeatureCount < thisResult.FeatureCountMin )
						|| ( thisResult.FeatureCount > thisResult.FeatureCountMax ) )
						outColor = Color.Firebrick;
					else
						outColor = Color.ForestGreen;
					textToPrint = GetRetroValueText( RetroParam.FeatureCount , thisResult );
					AddLine( sender + textToPrint , ResultWindow , resultsTable , outColor );

				}

				//Print center
				if( ( ( (int)thisResult.InspectionStatus ) & 0xFFFF ) != 0 )
					outColor = Color.Red;
				else
				{
					// The center line is red when any of the low 16 status bits are set; otherwise
					// it is green and the method returns without details.
					SetResultsColor_Normal( ResultWindow );
					outColor = Color.ForestGreen;
				}

				string strToDisplay = TextHelper.Format( Str.Center_eq_R0_R1_.Dflt , (Literal)Number.Format( thisResult.CenterX , "{0:#0.##}" ) , (Literal)Number.Format( thisResult.CenterY , "{0:#0.##}" ) );
				AddLine( sender + strToDisplay , ResultWindow , resultsTable , outColor );
				//	end-results-window setup
				if( ( ( (int)thisResult.InspectionStatus ) & 0xFFFF ) == 0 )
					return;
				// Prepare results details
				List<InspectionResultCodeInterpreter.Description> resultDescriptions = InspectionResultCodeInterpreter.GetResultDescriptions(InspectionUpdateCommands.InspectionTypeDef.FeatureRegistration, (int)thisResult.InspectionStatus, new InspectionResultCodeInterpreter.Args[0]);

				// Details from the status code follow the center line.
				ShowResultsDetails( resultDescriptions , ResultWindow , resultsTable , new Indent( 4 ) );
			}
		}

		// simply describes the valus associoated with the parameter we're showing.
		private string GetRetroValueName(RetroParam ParamToShow)
		{
			// Label for a block; the default branch gives the feature-area label.
			string retValue = "";
			switch( ParamToShow )
			{
			case RetroParam.FeatureCount:
				retValue = TextHelper.Format( Str.Cluster_Count.FeatureResult );
				break;
			case RetroParam.AreaTolerance:
			default:
				retValue = TextHelper.Format( Str.Feature_Area.Dflt );
				break;
			}
			return retValue;
		}

		/// <summary>
		/// The parameterless override returns an empty name.
		/// </summary>
		protected override string GetRetroValueName()
		{
			return "";
		}

		// used in results-window display (for specific units, like not mm) and
		// in results graph
		internal static string GetRetroValueText(RetroParam ParamToShow, InspectionEditCommands.FeatureResults Result)
		{
			// Formats the value followed by its range in parentheses; with warnings the order is
			// OuterMin, InnerMin, OuterMax, InnerMax.
			string retValue = "";
			string space = TextHelper.Space;
			string otherValueString1 = "";

			switch( ParamToShow )
			{
			case RetroParam.FeatureCount:
				// Count text, for example 3 with range 1..5, is the count followed by the range.
				string rangeText = Msg.F( Str.R0_R1.WideRange, Result.FeatureCountMin, Result.FeatureCountMax ).ToTranslatedString();
				string featureCount = Number.Format( Result.FeatureCount );

				retValue = featureCount + space + TextHelper.SurroundWith_Parens( rangeText );

				break;
			case RetroParam.AreaTolerance:
			default:

				int OuterMin = Result.FeatureAreaErrorRange.Minimum;
				int OuterMax = Result.FeatureAreaErrorRange.Maximum;

				if( WarningsOption._Enabled )
				{
					int InnerMin = Result.FeatureAreaWarningRange.Minimum;
					int InnerMax = Result.FeatureAreaWarningRange.Maximum;


					otherValueString1 = TextHelper.Format( Str.R0_R1_R2_R3.WideRangeWithWarnings, OuterMin, InnerMin, OuterMax, InnerMax );

				}
				else
					otherValueString1 = TextHelper.Format( Str.R0_R1.WideRange, OuterMin, OuterMax );

				var featureArea = Number.Format( Result.FeatureArea );

				retValue = featureArea + space + TextHelper.SurroundWith_Parens( otherValueString1 );
				break;
			}
			return retValue;
		}

		protected override string GetRetroValueString(RemoteClassLib.IInspectionResultsBase thisResult)
		{
			//NOT Shown in results tree
			return "";
		}

		//from IMultiRetroSpecParameterInspection

		void IMultiRetroSpecParameterInspection.Select(ParameterLib.RetroSpec.IRetroSpecProvider provider)
		{
			// Matches the provider by reference against the two range objects; an unknown provider
			// leaves the selection unchanged.
			if( ReferenceEquals( _AreaTolerance._MassRange, provider ) )
				m_selectedParam = RetroParam.AreaTolerance;
			else if( ReferenceEquals( _CountTolerance._FeatureRegCount, provider ) )
				m_selectedParam = RetroParam.FeatureCount;
		}

		/// <summary>
		/// Numeric value of the selected RetroParam, the same IDs AssignRetroSpecIDs gives the
		/// providers.
		/// </summary>
		int IMultiRetroSpecParameterInspection.RetroSpecIDForSelected
		{
			get
			{
				return (int)m_selectedParam;
			}
		}

		void IMultiRetroSpecParameterInspection.NotifyRealTimeOfSelection()
		{
			// Sends the selected ID to the edit-command instance.
			int iID = ( (IMultiRetroSpecParameterInspection)this ).RetroSpecIDForSelected;
			RemoteClassLib.InspectionEditCommands.Instance().UpdateRetroSpecID( iID );
		}

		/// <summary>
		/// Enum name of the selection, such as AreaTolerance.
		/// </summary>
		string IMultiRetroSpecParameterInspection.SelectionString
		{
			get
			{
				return m_selectedParam.ToString();
			}
		}
		//
		// from ICopyable<FeatureRegistration>
		FeatureRegistration ICopyable<FeatureRegistration>.getCopy()
		{
			// Copies through the copy constructor, which also recomputes the obsolete flag.
			return new FeatureRegistration( this );
		}

		object ICopyable.getCopy_()
		{
			// The non-generic copy delegates to the typed one.
			return ( (ICopyable<FeatureRegistration>)this ).getCopy();
		}

		/// <summary>
		/// Giving the providers the RetroParam numbers keeps Select, RetroSpecIDForSelected and the
		/// hit test using the same IDs.
		/// </summary>
		protected override void AssignRetroSpecIDs()
		{
			( (ParameterLib.RetroSpec.IRetroSpecProvider)_AreaTolerance._MassRange ).RetroSpecProviderID = (int)RetroParam.AreaTolerance;
			( (ParameterLib.RetroSpec.IRetroSpecProvider)_CountTolerance._FeatureRegCount ).RetroSpecProviderID = (int)RetroParam.FeatureCount;
		}

		/// <summary>
		/// Adds no view roots beyond the base ones.
		/// </summary>
		protected override void AssignViewRoots( Dictionary<string, MsgF> viewRoots )
		{
			base.AssignViewRoots( viewRoots );
		}
	}
}
