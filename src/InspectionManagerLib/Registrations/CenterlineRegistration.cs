/*
 * Configures a centerline registration inspection in the editor. It holds the parameter objects
 * shown in the property grid, wires their button and toggle callbacks, and packs their values into
 * a CenterlineRegistrationUpdate struct that TransmitSetup_ passes by pointer to
 * TransmitSetup_Final. Two learn buttons bring data back: a remote learn call fills the learned
 * vertex distances and nominal orientation, and a fresh inspection re-run sets the nominal area.
 * ShowSpecificResults writes the shape, area and angle checks into a RichTextBox and records the
 * line of each heading in the m_retro_ fields, so later clicks and cursor queries can map a line
 * back to a RetroParam. The selected RetroParam drives the y-axis title and is sent to the
 * real-time side, and edit transmissions also push a fixed set of display styles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;

using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.Editing;
using Misc.Text;
using Misc.GUI;
using Misc.GUI.InspectionDisplayStyles;
using Misc.Serialization;
using Misc.Intellispec;
using Misc.Colors;

using LimitsLib.Constraints2;

using ParameterLibrary;

using ParameterLib.RetroSpec;

using InspectionManagerLib.Interfaces;
using InspectionManagerLib.Results;


using Logging;

using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using static RemoteClassLib.InspectionEditCommands;

using Selmerix.Localization;

using SmartPropertyGridExtendedLib.Attributes;
using Formatter = InspectionManagerLib.InspectionResultsDisplay.Formatter;


namespace InspectionManagerLib.Registrations
{
   public class CenterlineRegistration : RegistrationBase, ICopyable<CenterlineRegistration>, ICopyable, IMultiRetroSpecParameterInspection
   {
      /// <summary>
      /// Zero-based RichTextBox line of the Shape Check heading, set by ShowSpecificResults; it
      /// stays 0 when that check is disabled or results are invalid.
      /// </summary>
      private int m_retro_ShapeCheck;
      /// <summary>
      /// Line of the Angle Check heading, recorded the same way as m_retro_ShapeCheck and reset to
      /// 0 on each results display.
      /// </summary>
      private int m_retro_AngleTolerance;
      /// <summary>
      /// Line of the Area Check heading, recorded the same way as m_retro_ShapeCheck and read first
      /// when a clicked line is matched.
      /// </summary>
      private int m_retro_AreaTolerance;

      /// <summary>
      /// Sent unchanged to the run-time as update.Data._CenterlineMode.
      /// </summary>
      public PAR_CenterlineMode _CenterlineMode {get; set; }

      /// <summary>
      /// Its _SingleSetup value is sent as the setup mode, and changing it fires Event_SetupMode,
      /// which shows or hides the second region's edge controls.
      /// </summary>
      public PAR_SingleSetup _SetupMode {get; set; }

      /// <summary>
      /// Overrides VectorCount in the sampling returned by GetRegionVectorSampling and is also sent
      /// in the update struct.
      /// </summary>
      public PAR_SearchVectorCount _VectorCount {get; set; }

      /// <summary>
      /// Its value is sent as _MaxIterations, and the run-time refine flag is sent as true only
      /// when it is nonzero.
      /// </summary>
      [Category("@Centerline Settings")]
      public PAR_LRR_CenterlineCorrectionIterations _CenterlineCorrectionIterations { get; set; }

      /// <summary>
      /// One-shot request: while true, the next TransmitSetup_ copies _MaxIterations into
      /// _CenterlineCorrectionIterations, sets the angle threshold to 0.1, then clears this flag.
      /// </summary>
      [Browsable(false)]
      public CL_RefineCenterline _RefineCenterline { get; set; }

      /// <summary>
      /// Hidden value sent as _AngleChangeThreshold; TransmitSetup_ overwrites it with 0.1 when a
      /// refine is requested.
      /// </summary>
      [Browsable(false)]
      public CL_AngleChangeThreshold _AngleChangeThreshold { get; set; }

      /// <summary>
      /// Hidden value that is not sent directly; it is only copied into
      /// _CenterlineCorrectionIterations during a one-shot refine.
      /// </summary>
      [Browsable(false)]
      public CL_MaxIterations _MaxIterations { get; set; }

      [Browsable(false)]
      public CL_RegionCorrectionFactor _RegionCorrectionFactor { get; set; }

      /// <summary>
      /// Nominal centerline angle sent as _TargetCenterlineAngle. Either learn button can set it,
      /// and a value of -360 is replaced by the first successful result's angle in
      /// ShowSpecificResults.
      /// </summary>
      [Browsable(false)]
      public CL_NominalOrientation _LearnedNominalOrientation{ get; set; }

      /// <summary>
      /// Edge search parameters for the first region; its enhance-vector, vector-width and
      /// spacing-direction controls are hidden in the constructor.
      /// </summary>
      [OptionalViewRoot("@Search Settings")]
      public PARGROUP_EdgeSearch _R1Setup { get; set; }

      /// <summary>
      /// Edge search parameters for the second region; Event_SetupMode hides its edge controls in
      /// SingleRegionAutoSearch mode.
      /// </summary>
      [OptionalViewRoot("@Region 2 Search Settings")]
      public PARGROUP_EdgeSearch _R2Setup { get; set; }

      public PAR_ShowVectors _ShowVectors { get; set; }
      
      public PAR_ShowEdges _ShowEdges { get; set; }

      public PAR_ShowAlignment _ShowAlignment { get; set; }

      /// <summary>
      /// Defaults to LineFitOrientation when the instance is created with initialize set, and
      /// GetRegionExtraction returns its value.
      /// </summary>
      [RegionExtractionSelectableFrom(RegionExtraction.LineFitOrientation)]
      [Category("@Centerline Settings")]
      public PAR_RegionExtractMethod _RegionExtractMethod { get; set; }

      //: Results are not calculated when this is off.
      //: When this is off, there should be no slider.
      [LocalizedCategory(45, 0, "@Shape Check")]
      public PAR_ShapeCheckEnabled _ShapeCheckEnabled { get; set; }

      /// <summary>
      /// Outer and inner limits are sent as the shape error and warning bounds; the range object
      /// also acts as the ShapeCheck retro-spec provider matched in Select.
      /// </summary>
      [LocalizedCategory(45, 0, "@Shape Check")]
      public PAR_ShapeLimits _ShapeLimits { get; set; }

      /// <summary>
      /// Converted through ComputeSensitivityValue before it is sent as _ShapeFitSensitivity.
      /// </summary>
      [LocalizedCategory(45, 0, "@Shape Check")]
      public PAR_LineFitSensitivity _ShapeFitSensitivity { get; set; }

      //: Results are not calculated when this is off.
      //: When this is off, there should be no Nominal, Tolerance, or Measurment Units control
      [LocalizedCategory(3742, 0, "@Area Check")]
      public PAR_CenterOfMass_MassCheck _MassCheck { get; set; }

      /// <summary>
      /// Its _MassRange supplies the nominal, error and warning area bounds, truncated to int on
      /// transmit, and is the AreaTolerance retro-spec provider.
      /// </summary>
      [LocalizedCategory(3742, 0, "@Area Check")]
      public PAR_CenterOfMass_Area _MassTolerance { get; set; }

      /// <summary>
      /// Clicking its button runs Event_LearnMassClicked through the "LearnMassClicked" callback.
      /// </summary>
      [LocalizedCategory(3742, 0, "@Area Check")]
      public PAR_CenterOfMass_LearnAreaButton _LearnMass { get; set; }

      //: Results are not calculated when this is off.
      //: When this is off, there should be no Nominal, Tolerance, or Measurment Units control
      [LocalizedCategory(3743, 0, "@Angle Check")]
      public PAR_AngleOffsetEnabled _AngleOffsetEnabled { get; set; }

      /// <summary>
      /// Outer and inner limits are sent as the angle offset error and warning bounds, and the
      /// range is the AngleTolerance retro-spec provider.
      /// </summary>
      [LocalizedCategory(3743, 0, "@Angle Check")]
      public PAR_AngleOffsetLimits _AngleOffsetLimits { get; set; }

      /// <summary>
      /// Converted through ComputeSensitivityValue before it is sent as _CenterlineFitSensitivity.
      /// </summary>
      [LocalizedCategory(3743, 0, "@Angle Check")]
      public PAR_LineFitSensitivity _CenterlineFitSensitivity { get; set; }

      [OptionalViewRoot("@Enhance Center")]
      [LocalizedCategory(5928, 1, "@Enhance Center")]
      //: This feature allows the use of a pattern to find the center point of
      //: a feature, as opposed to relying on the center of mass of the feature edge
      public PAR_CL_ComputeEnhancedCenterEnabled _ComputeEnhancedCenterEnabled{ get; set; }

      /// <summary>
      /// Filled by Event_LearnFeaturesClicked and copied element by element into the update
      /// struct's _LearnedVerticeDistances array on every transmit.
      /// </summary>
      [PropertyGridIsStateAware]
      [Browsable(false)]
      public PAR_SC_LearnedDistances _LearnedVerticeDistances { get; set; }

      [OptionalViewRoot("@Enhance Center")]
      //: User Prompt
      //: This control causes the distances between each point on the region contour to be learned
      public PAR_CL_LearnFeaturesButton _LearnFeatures { get; set; }

      [OptionalViewRoot("@Enhance Center")]
      //: User Prompt
      //: This control sets the index for which the learned pattern begins.
      public PAR_CL_PatternStartIndex _StartPatternIndex { get; set; }


      [OptionalViewRoot("@Enhance Center")]
      //: User Prompt
      //: This control sets the length of the pattern.
      public PAR_CL_PatternSize _PatternSize { get; set; }

      /// <summary>
      /// Must be on, together with enhanced center and _ShowPatternMatch, for the pattern match
      /// lines to appear in the results window.
      /// </summary>
      [OptionalViewRoot("@Enhance Center")]
      public PAR_CL_ShowPattern _ShowPattern { get; set; }

      [OptionalViewRoot("@Enhance Center")]
      public PAR_CL_ShowPatternMatch _ShowPatternMatch { get; set; }

      /// <summary>
      /// Always reports that this inspection provides orientation, regardless of any parameter
      /// setting.
      /// </summary>
      public override InEffect _ProvidesOrientation
      {
         get
         {
            return InEffect.Always;
         }
      }


      /// <summary>
      /// Default constructor used by NewInstance(); it passes false and no camera size, so the
      /// region extraction method is not forced to LineFitOrientation.
      /// </summary>
      public CenterlineRegistration()
         : this(false, null)
      {
      }

      //: tracks which parameter set is selected
      RetroParam m_selectedParam = RetroParam.ShapeCheck;

      /// <summary>
      /// One formatter instance is shared by the shape and angle limits and their nominals, so
      /// setting its units message in the constructor reaches all four at once.
      /// </summary>
      Misc.Text.NumberFormatterWithUnits _AngleNumberFormatter = new NumberFormatterWithUnits();

      /// <summary>
      /// Shared formatter that writes name/value pairs and plain lines into the results window and
      /// table message.
      /// </summary>
      Formatter m_resultsFormatter = new Formatter();


      /// <summary>
      /// Copy constructor: the hidden CL_ values and the angle formatter are copied here, and
      /// initCopy copies the remaining state.
      /// </summary>
      public CenterlineRegistration(CenterlineRegistration src)
         : base(src)
      {
         _AngleNumberFormatter = new NumberFormatterWithUnits(src._AngleNumberFormatter);
         _RefineCenterline = new CL_RefineCenterline(src._RefineCenterline);
         _AngleChangeThreshold = new CL_AngleChangeThreshold(src._AngleChangeThreshold);
         _MaxIterations = new CL_MaxIterations(src._MaxIterations);
         _RegionCorrectionFactor = new CL_RegionCorrectionFactor(src._RegionCorrectionFactor);
         _LearnedNominalOrientation = new CL_NominalOrientation(src._LearnedNominalOrientation);

         initCopy(src);
      }

      /// <summary>
      /// Builds a new instance. The CL_ parameters are created only if still null, initInstance
      /// runs next, and then the steps that need populated parameter properties follow.
      /// </summary>
      public CenterlineRegistration(bool initialize, Size? cameraDimensions_pix_)
         : base(cameraDimensions_pix_)
      {
         // Null checks keep any CL_ object already assigned during base construction and create
         // only the missing ones.
         if (_RefineCenterline == null)
         {
            _RefineCenterline = new CL_RefineCenterline();
         }
         if (_AngleChangeThreshold == null)
         {
            _AngleChangeThreshold = new CL_AngleChangeThreshold();
         }
         if (_MaxIterations == null)
         {
            _MaxIterations = new CL_MaxIterations();
         }
         if (_RegionCorrectionFactor == null)
         {
            _RegionCorrectionFactor = new CL_RegionCorrectionFactor();
         }
         if (_LearnedNominalOrientation == null)
         {
            _LearnedNominalOrientation = new CL_NominalOrientation();
         }
         // Lines after this dereference parameter properties this constructor never creates, so
         // they must be populated by the time initInstance returns.
         initInstance(initialize);

         if (initialize)
         {
            // Only a freshly initialized instance defaults to LineFitOrientation; with initialize
            // false, whatever initInstance set is left alone.
            _RegionExtractMethod._RegionExtractMethod = RegionExtraction.LineFitOrientation;
         }
         
         // Attach the shared angle formatter to both limit ranges and their nominal values so all
         // of them display the same angle units.
         _ShapeLimits._ShapeLimits._NumberFormatter = _AngleNumberFormatter;
         _ShapeLimits._ShapeLimits._Nominal._NumberFormatter = _AngleNumberFormatter;
         _AngleOffsetLimits._AngleOffsetLimits._NumberFormatter = _AngleNumberFormatter;
         _AngleOffsetLimits._AngleOffsetLimits._Nominal._NumberFormatter = _AngleNumberFormatter;
         // The units message is set after the formatter is shared, so every attached range picks
         // it up through the same instance.
         _AngleNumberFormatter._UnitsMsg = UnitsHelper.GetUnitsMsg(Units.Angle, UnitsDisplay.Working);
         // These controls are hidden because TransmitSetup_ sends fixed values for enhance vector
         // and vector width. The spacing direction is still sent, and Event_SetupMode can show it
         // again for the second region.
         _R1Setup._EnhanceVector.SetVisible(false);
         _R1Setup._VectorWidth.SetVisible(false);
         _R1Setup._SpacingDirection.SetVisible(false);
         _R2Setup._EnhanceVector.SetVisible(false);
         _R2Setup._VectorWidth.SetVisible(false);
         _R2Setup._SpacingDirection.SetVisible(false);
      }

      /// <summary>
      /// Runs initStatic once for the type before any instance is built.
      /// </summary>
      static CenterlineRegistration()
      {
         initStatic(typeof(CenterlineRegistration));
      }

      /// <summary>
      /// After the base dependencies, the pattern start index and size cross references are
      /// attached to the learn-features button as its argument companions.
      /// </summary>
      public override void SetupDependencies()
      {
         base.SetupDependencies();
         _LearnFeatures.SetArgumentCompanions(_StartPatternIndex.GetCrossReference(), _PatternSize.GetCrossReference());
      }

      // Returns The current instance class type.
      public override InspectionClassType _InspectionClassType
      {
         // Always Registration, whatever the parameter values are.
         get { return InspectionClassType.Registration; }
      }

      public override TreeDesignInfo _TreeDesignInfo
      {
         get
         {
            // The only condition added lets this inspection be placed as a child of a Camera node
            // in the tree.
            var conditions = new List<TreeDesignHandling.TreeDesignConditionInfo>();
            TreeDesignHandling.TreeDesignConditionInfo.Add_CanMakeChildOf(conditions, InspectionClassType.Camera);
            return (new TreeDesignInfo(conditions));
         }
      }

      /// <summary>
      /// The three NewInstance overloads map the base factory calls onto the default, initializing
      /// and copy constructors.
      /// </summary>
      protected override InspectionBase NewInstance()
      {
         return new CenterlineRegistration();
      }

      protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
      {
         return new CenterlineRegistration(init, sensorDimensions_pix_);
      }

      protected override InspectionBase NewInstance(InspectionBase src)
      {
         // The cast throws InvalidCastException if src is not a CenterlineRegistration.
         return new CenterlineRegistration((CenterlineRegistration)src);
      }

      protected override bool _HasRetroSpecParameters
      {
         get { return true; }
      }

      /// <summary>
      /// Declares each callback name with its source object; the names must match those used in
      /// registerCallbacks.
      /// </summary>
      protected override void declareCallbacks()
      {
         Callbacks.declare("SetupMode", _SetupMode);
         Callbacks.declare("LearnMassClicked", _LearnMass._Button);
         Callbacks.declare("ComputeEnhancedCenterEnabled", _ComputeEnhancedCenterEnabled);
         Callbacks.declare("LearnFeaturesClicked", _LearnFeatures._Button);
      }

      /// <summary>
      /// Binds the same four names to their handlers with reRegister, so running it again rebinds
      /// instead of stacking handlers on the same sources.
      /// </summary>
      protected override void registerCallbacks()
      {
         Callbacks.reRegister("SetupMode", _SetupMode, Event_SetupMode);
         Callbacks.reRegister("LearnMassClicked", _LearnMass._Button, Event_LearnMassClicked);
         Callbacks.reRegister("ComputeEnhancedCenterEnabled", _ComputeEnhancedCenterEnabled, Event_ComputeEnhancedCenterEnabled);
         Callbacks.reRegister("LearnFeaturesClicked", _LearnFeatures._Button, Event_LearnFeaturesClicked);
      }

      /// <summary>
      /// In SingleRegionAutoSearch mode the second region's edge controls are hidden; any other
      /// mode shows them again, including the spacing direction hidden in the constructor.
      /// </summary>
      private void Event_SetupMode(object sender, EventArgs e)
      {
         if (_SetupMode._SingleSetup == CL_SingleSetup.SingleRegionAutoSearch)
         {
            _R2Setup._EdgeDelta.SetVisible(false);
            _R2Setup._EdgeGradient.SetVisible(false);
            _R2Setup._EdgeKernel.SetVisible(false);
            _R2Setup._EdgePolarity.SetVisible(false);
            _R2Setup._SpacingDirection.SetVisible(false);
            _R2Setup._Edge_UseSubpixel.SetVisible(false);
            _R2Setup._VectorDirection.SetVisible(false);
         }
         else
         {
            _R2Setup._EdgeDelta.SetVisible(true);
            _R2Setup._EdgeGradient.SetVisible(true);
            _R2Setup._EdgeKernel.SetVisible(true);
            _R2Setup._EdgePolarity.SetVisible(true);
            _R2Setup._SpacingDirection.SetVisible(true);
            _R2Setup._Edge_UseSubpixel.SetVisible(true);
            _R2Setup._VectorDirection.SetVisible(true);
         }
      }

      /// <summary>
      /// Shows or hides all five pattern controls together, following the enhanced-center toggle.
      /// </summary>
      private void Event_ComputeEnhancedCenterEnabled(object sender, EventArgs e)
      {
         bool enabled = _ComputeEnhancedCenterEnabled._EnhancedCenterEnabled;
         _LearnFeatures.SetVisible(enabled);
         _StartPatternIndex.SetVisible(enabled);
         _PatternSize.SetVisible(enabled); 
         _ShowPattern.SetVisible(enabled);
         _ShowPatternMatch.SetVisible(enabled);
      }

      private void Event_R1VectorSetup(object sender, EventArgs e)
      {
      }

      private void Event_R2VectorSetup(object sender, EventArgs e)
      {
      }


      /// <summary>
      /// Asks the run-time to learn for this inspection ID, decodes the returned raw data into a
      /// CenterlineRegistrationData struct on the stack, and copies its distances and target angle
      /// into the editor parameters.
      /// </summary>
      private void Event_LearnFeaturesClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
      {
         unsafe
         {
            InspectionUpdateLearn result;
            CenterlineRegistrationData learnedData = new CenterlineRegistrationData();

            // The learn result must be returned before the conversion below, because the
            // conversion reads result.Data.
            InspectionEditCommands.Instance().InvokeLearn(_UniqueID.ID, out result);

            int bufferLen = 100000;
            // The struct address is passed as the destination, and bufferLen is given as the
            // length for the conversion.
            InspectionEditCommands.Instance().RawDataToObject<CenterlineRegistrationData>(result.Data, bufferLen, (byte*)&learnedData);

            // The old distances are cleared first, so the list holds exactly ElementCount learned
            // values in run-time order.
            this._LearnedVerticeDistances._LearnedDistances.Clear();
            for (int i = 0; i < learnedData._LearnedVerticeDistances.ElementCount; ++i)
            {
               this._LearnedVerticeDistances._LearnedDistances.Add(learnedData._LearnedVerticeDistances.Elements[i]);
            }
            this._LearnedNominalOrientation._Value = learnedData._TargetCenterlineAngle;
            // Refresh order: parameters are redrawn with the learned values, inspections re-run,
            // and then changed state and modified appearance are refreshed.
            InspectionBase.RootEditor.refreshAllParameters();
            InspectionBase.RootEditor.requestReRunInspections();
            InspectionBase.RootEditor.refreshAnyHasChangedState();
            InspectionBase.RootEditor.refreshModifiedAppearance();
         }
      }

      /// <summary>
      /// Re-runs inspections to get a current result for this inspection, then learns its polygon
      /// area as the nominal mass and its angle as the nominal orientation.
      /// </summary>
      private void Event_LearnMassClicked(ButtonProperty instance, Control clickedButton, IEditContext editContext)
      {
         var results = InspectionBase.RootEditor.requestReRunInspections();
         // The found result is cast to CenterlineResults; this relies on the result stored under
         // this ID being of that type.
         CenterlineResults thisResult = (CenterlineResults)results.find(_UniqueID);
         // Learning happens only when the centerline was located, with or without a shape error;
         // any other status skips it, but the setup is still transmitted below.
         if (thisResult.InspectionStatus == CenterlineResultCodes.Centerline_LocateSuccess ||
            thisResult.InspectionStatus == CenterlineResultCodes.ShapeError)
         {
            // Fit is tested before SetNominal because SetNominal may clamp. For example, an area
            // of 5200 with an allowed nominal maximum of 5000 is stored as 5000, and the clamp is
            // logged.
            bool valueDidNotFit = !_MassTolerance._MassRange.CanSetNominal((decimal)thisResult.PolygonArea);
            _MassTolerance._MassRange.SetNominal((decimal)thisResult.PolygonArea);
            if (valueDidNotFit == true)
            {
               NonLocalizableMsg msg = Msg.L("@Learned nominal mass {0} was out of range and got clamped to {1}.",
                  thisResult.PolygonArea, _MassTolerance._MassRange._Nominal);
               Log.writeIntErr(msg);
            }
            _LearnedNominalOrientation._Value = thisResult.CenterlineAngle;
         }

         // The edited nominal values are transmitted before the second re-run, so that run uses
         // them.
         TransmitSetup_Edit();
         InspectionBase.RootEditor.requestReRunInspections();
         InspectionBase.RootEditor.refreshAnyHasChangedState();
         InspectionBase.RootEditor.refreshModifiedAppearance();
      }

      protected override void verifyInitialization()
      {
         base.verifyInitialization();
      }

      protected override void ensureVerify()
      {
         verifyInitialization();
      }

      /// <summary>
      /// Callbacks are set up again only at ReadCompleted, after every parameter property has been
      /// read in.
      /// </summary>
      public override void handleSerializationState(SerializationHandler.State state)
      {
         base.handleSerializationState(state);
         if (state == SerializationHandler.State.ReadCompleted)
         {
            setupCallbacks();
         }
      }

      public override RegionExtraction GetRegionExtraction()
      {
         return _RegionExtractMethod._RegionExtractMethod;
      }

      /// <summary>
      /// Starts from the base sampling and replaces only VectorCount with this inspection's vector
      /// count.
      /// </summary>
      public override VectorSampling GetRegionVectorSampling()
      {
         var sampling = base.GetRegionVectorSampling();
         sampling.VectorCount = _VectorCount._Value;
         
         return sampling;
      }

      public override DistanceMeasureType GetMeasureType()
      {
         return DistanceMeasureType.Centerline;
      }

      /// <summary>
      /// Fills a stack-allocated CenterlineRegistrationUpdate from the current parameters and hands
      /// its address and type to TransmitSetup_Final. It always returns true.
      /// </summary>
      protected override unsafe bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
      {
         bool success = true;

         //: "one-time-only" refine centerline
         if (_RefineCenterline._RefineCenterline == true)
         {
            _CenterlineCorrectionIterations._Value = _MaxIterations._Value;
            _AngleChangeThreshold._Value = 0.1;
            _RefineCenterline._RefineCenterline = false;
         }

         // Starting from default zeroes every field not assigned below.
         CenterlineRegistrationUpdate update = default;

         update.BaseData.InspectionID = _UniqueID.ID;
         update.BaseData.Modifier = Modifier;
         update.BaseData.InspectionType = InspectionTypeDef.Centerline;

         update.Data.BaseParams = GetBaseParams();

         //: use this method to set the values 
         update.Data._CenterlineMode = _CenterlineMode._CenterlineMode;
         update.Data._SetupMode = _SetupMode._SingleSetup;
         update.Data._VectorCount = _VectorCount._Value;
         // Refine is switched on exactly when at least one correction iteration is configured. For
         // example, 0 gives false and 3 gives true.
         update.Data._RefineCenterline = (_CenterlineCorrectionIterations._Value == 0) ? false : true;
         update.Data._RegionCorrectionFactor = _RegionCorrectionFactor._Value;
         update.Data._AngleChangeThreshold = _AngleChangeThreshold._Value;
         // The iteration count comes from _CenterlineCorrectionIterations, not _MaxIterations;
         // _MaxIterations only feeds it during a one-shot refine.
         update.Data._MaxIterations = _CenterlineCorrectionIterations._Value;
         update.Data._TargetCenterlineAngle = _LearnedNominalOrientation._Value;
         update.Data._ShowVectors = _ShowVectors._ShowVectors;
         update.Data.RegionExtractMethod = _RegionExtractMethod._RegionExtractMethod;

         // Both sensitivities are converted through ComputeSensitivityValue rather than sent as
         // raw settings.
         update.Data._ShapeFitSensitivity = _ShapeFitSensitivity.ComputeSensitivityValue();
         update.Data._CenterlineFitSensitivity = _CenterlineFitSensitivity.ComputeSensitivityValue();

         update.Data._ComputeEnhancedCenterEnabled = this._ComputeEnhancedCenterEnabled._EnhancedCenterEnabled;
         update.Data._StartPatternIndex = this._StartPatternIndex._Value;
         update.Data._PatternSize = this._PatternSize._Value;
         update.Data._ShowPattern = this._ShowPattern._ShowPattern;
         update.Data._ShowPatternMatch = this._ShowPatternMatch._ShowPatternMatch;

         // ######################  LEARNED PATTERN ##############################
         update.Data._LearnedVerticeDistances.ElementCount = _LearnedVerticeDistances._LearnedDistances.Count;
         // Copies the learned distances in list order. Each element is unboxed with (double), so
         // the list must hold boxed doubles; any other boxed type throws InvalidCastException.
         int i = 0;
         double d;
         foreach (object x in _LearnedVerticeDistances._LearnedDistances)
         {
            d = (double)x;
            update.Data._LearnedVerticeDistances.Elements[i] = d;
            i++;
         }

         //: "Search Settings" R1
         //: only basic fields may be entered externally, computed fields are
         //: typically handled by the run-time code
         update.Data._R1EdgeData._EdgeDelta = _R1Setup._EdgeDelta._Value;
         // The gradient range is split into separate minimum and maximum fields.
         update.Data._R1EdgeData._EdgeGradient.Minimum = _R1Setup._EdgeGradient._Min;
         update.Data._R1EdgeData._EdgeGradient.Maximum = _R1Setup._EdgeGradient._Max;
         update.Data._R1EdgeData._EdgeKernel = _R1Setup._EdgeKernel._Value;
         update.Data._R1EdgeData._EdgePolarity = _R1Setup._EdgePolarity._EdgePolarity;
         // The fields from here to the vector width are fixed, matching the controls hidden in the
         // constructor: no enhancement, no edge display, vector-scan detection, and thickness and
         // width of 1.
         update.Data._R1EdgeData._EnhanceVector = false;
         update.Data._R1EdgeData._UseEdgeSubpixel = _R1Setup._Edge_UseSubpixel._Edge_UseSubpixel;
         update.Data._R1EdgeData._ShowEdges = false;
         update.Data._R1EdgeData._EdgeDetectionTechnique = EdgeTechnique.VectorScan;
         update.Data._R1EdgeData._EdgeThickness = 1;
         update.Data._R1EdgeData._EdgeFillAverage = false;
         update.Data._R1EdgeData._EdgeStabilizerEnabled = false;
         update.Data._R1EdgeData._EdgeAbsGradientEnabled = false;
         update.Data._R1SpacingDirection = this._R1Setup._SpacingDirection._SpacingDirection;
         update.Data._R1VectorDirection = this._R1Setup._VectorDirection._VectorDirection;
         update.Data._R1VectorWidth = 1;

         //: "Search Settings" R2
         //: only basic fields may be entered externally, computed fields are
         //: typically handled by the run-time code
         update.Data._R2EdgeData._EdgeDelta = _R2Setup._EdgeDelta._Value;
         // The second region uses the same fixed settings as the first, whether or not its
         // controls are visible in the current setup mode.
         update.Data._R2EdgeData._EdgeGradient.Minimum = _R2Setup._EdgeGradient._Min;
         update.Data._R2EdgeData._EdgeGradient.Maximum = _R2Setup._EdgeGradient._Max;
         update.Data._R2EdgeData._EdgeKernel = _R2Setup._EdgeKernel._Value;
         update.Data._R2EdgeData._EdgePolarity = _R2Setup._EdgePolarity._EdgePolarity;
         update.Data._R2EdgeData._EnhanceVector = false;
         update.Data._R2EdgeData._UseEdgeSubpixel = _R2Setup._Edge_UseSubpixel._Edge_UseSubpixel;
         update.Data._R2EdgeData._ShowEdges = false;
         update.Data._R2EdgeData._EdgeDetectionTechnique = EdgeTechnique.VectorScan;
         update.Data._R2EdgeData._EdgeThickness = 1;
         update.Data._R2EdgeData._EdgeFillAverage = false;
         update.Data._R2EdgeData._EdgeStabilizerEnabled = false;
         update.Data._R2EdgeData._EdgeAbsGradientEnabled = false;
         update.Data._R2SpacingDirection = this._R2Setup._SpacingDirection._SpacingDirection;
         update.Data._R2VectorDirection = this._R2Setup._VectorDirection._VectorDirection;
         update.Data._R2VectorWidth = 1;

         update.Data._ShowEdges = _ShowEdges._ShowEdges;
         update.Data._ShowAlignment = _ShowAlignment._ShowAlignment;
         update.Data._ShapeEnabled = this._ShapeCheckEnabled._ShapeCheckEnabled;
         // Outer limits become error bounds and inner limits become warning bounds, each converted
         // to double.
         update.Data._ShapeErrorMin = (double)_ShapeLimits._ShapeLimits._OuterMin;
         update.Data._ShapeErrorMax = (double)_ShapeLimits._ShapeLimits._OuterMax;
         update.Data._ShapeWarningMin = (double)_ShapeLimits._ShapeLimits._InnerMin;
         update.Data._ShapeWarningMax = (double)_ShapeLimits._ShapeLimits._InnerMax;

         update.Data._CheckMass = _MassCheck._MassCheck;
         // The nominal is cast to decimal and then to int, which truncates toward zero; for
         // example, 1234.9 becomes 1234.
         update.Data._NominalMass = (int)(decimal) _MassTolerance._MassRange._Nominal;
         // The area bounds are truncated to int the same way before they are stored in the two
         // ranges.
         int massMin = (int)_MassTolerance._MassRange._OuterMin;
         int massMax = (int)_MassTolerance._MassRange._OuterMax;
         int massInnerMin = (int)_MassTolerance._MassRange._InnerMin;
         int massInnerMax = (int)_MassTolerance._MassRange._InnerMax;
         update.Data._MassRange.Minimum = massMin;
         update.Data._MassRange.Maximum = massMax;
         update.Data._MassWarningRange.Minimum = massInnerMin;
         update.Data._MassWarningRange.Maximum = massInnerMax;

         update.Data._AngleOffsetEnabled = this._AngleOffsetEnabled._AngleOffsetEnabled;
         // Angle offset bounds follow the same outer/inner mapping as the shape limits.
         update.Data._AngleOffsetMin = (double)_AngleOffsetLimits._AngleOffsetLimits._OuterMin;
         update.Data._AngleOffsetMax = (double)_AngleOffsetLimits._AngleOffsetLimits._OuterMax;
         update.Data._AngleOffsetWarningMin = (double)_AngleOffsetLimits._AngleOffsetLimits._InnerMin;
         update.Data._AngleOffsetWarningMax = (double)_AngleOffsetLimits._AngleOffsetLimits._InnerMax;

         // The pointer is to the local struct, so TransmitSetup_Final has to use it before this
         // method returns.
         TransmitSetup_Final(sensorID, Modifier, new IntPtr(&update), (typeof(CenterlineRegistrationUpdate)));

         // Display styles are pushed only for edit transmissions; other modifiers send setup
         // alone.
         if (Modifier == InspectionMessageModifiers.TransmitEditData)
         {
            UpdatePaintStyles();
         }

         return success;
      }

      //: returns the y-axis title for the selected retro setup parameter
      public override string GetYAxisTitle()
      {
         // ShapeCheck and AngleTolerance titles get the angle unit symbol; AreaTolerance and any
         // other value fall to the area title with the area unit symbol.
         string yAxisTitle;
         switch (m_selectedParam)
         {
            case RetroParam.ShapeCheck:
               yAxisTitle = TextHelper.Format(Str.Feature_Shape.Dflt);
               string unitsStr1 = " [" + UnitsHelper.GetUnitsString(Units.Angle, UnitsDisplay.Symbol) + "]";
               yAxisTitle += unitsStr1;
               break;
            case RetroParam.AngleTolerance:
               yAxisTitle = TextHelper.Format(Str.Centerline_Angle_Deviation.Dflt);
               string unitsStr2 = " [" + UnitsHelper.GetUnitsString(Units.Angle, UnitsDisplay.Symbol) + "]";
               yAxisTitle += unitsStr2;
               break;
            case RetroParam.AreaTolerance:
            default:
               yAxisTitle = TextHelper.Format(Str.Area_Deviation.Shape);
               string unitsStr3 = " [" + UnitsHelper.GetUnitsString(Units.Area, UnitsDisplay.Symbol) + "]";
               yAxisTitle += unitsStr3;
               break;
         }

         return yAxisTitle;
      }

      //: Identifies which retro specification was selected in the results window at this mouse location if any
      private int GetSelectableRetroSpecParameterIndexInResultsWindowAt(RichTextBox ResultWindow, int XPos, int YPos)
      {
         //: The results line that was selected: first line is 0
         int LineSelected = ResultWindow.GetLineFromCharIndex(ResultWindow.GetCharIndexFromPosition(new Point(XPos, YPos)));
         // -1 means no retro-spec heading was hit; otherwise the RetroParam value, 1 to 3, is
         // returned.
         int SelectedRetroNoteseq = -1;
         // Shifting by one lets the clicked line be compared with the heading lines recorded in
         // ShowSpecificResults. It also keeps a disabled check, whose recorded line stays 0, from
         // ever matching.
         LineSelected++;  //: normalize the character index to read on a line basis
         if (LineSelected > 0)
         {
            // Area is tested first, then angle, then shape; the first recorded line that equals
            // the clicked line wins.
            if (LineSelected == m_retro_AreaTolerance)
            {
               SelectedRetroNoteseq = (int)RetroParam.AreaTolerance;
            }
            else if (LineSelected == m_retro_AngleTolerance)
            {
               SelectedRetroNoteseq = (int)RetroParam.AngleTolerance;
            }
            else if (LineSelected == m_retro_ShapeCheck)
            {
               SelectedRetroNoteseq = (int)RetroParam.ShapeCheck;
            }
         }
         return SelectedRetroNoteseq;
      }

      // Handles mouse clicks on the results window's
      // nested forward measurment controls
      public override int Event_ResultMouseClick(RichTextBox ResultWindow,
                                                 int XPos,
                                                 int YPos)
      {
         //: Identify Retro-Specification parameters if applicable
         int SelectedRetroNoteseq = GetSelectableRetroSpecParameterIndexInResultsWindowAt(ResultWindow, XPos, YPos);
         // A click on any other line opens the enlarged results window, and -1 is still returned
         // to the caller.
         if (SelectedRetroNoteseq == -1)
         {
            //: Line was clicked, but not a selectable retro spec control, show the enlarge window
            _ResultsDisplay.ShowEnlargedResultsWindow(ResultWindow);
         }
         return SelectedRetroNoteseq;
      }

      protected override string GetRetroDisplayString(IInspectionResultsBase result)
      {
         return "";
      }


      /// <summary>
      /// Uses the same line lookup as mouse clicks, so the cursor hint matches what a click would
      /// select, including -1 for plain lines.
      /// </summary>
      public override Cursor SuggestCursorInResultsWindowAt(RichTextBox ResultWindow, int XPos, int YPos)
      {
         int SelectedRetroNoteseq = GetSelectableRetroSpecParameterIndexInResultsWindowAt(ResultWindow, XPos, YPos);
         return SuggestCursorInResultsWindowFor(SelectedRetroNoteseq);
      }
      //: add Name-Value pair as a formatted line
      private void AddNameValueLine(string sName, string sNumericValue, string sUnits, RichTextBox rtb, TableMsg msg, Color color)
      {
         m_resultsFormatter.AddNameValueLine(sName, sNumericValue, sUnits, rtb, msg, color);
      }

      private void AddLine(string sLine, RichTextBox rtb, TableMsg msg, Color color)
      {
         m_resultsFormatter.AddLine(sLine, rtb, msg, color);
      }

      // Shows the centerline results in ResultWindow.
      protected override void ShowSpecificResults(InspectionResultsPackage results, RichTextBox ResultWindow)
      {
         // Read but not used later in this method.
         bool mustUpdateResultsWindow = _ResultsDisplay.ResultsShown;
         TableMsg msg = _ResultsDisplay.ResultsTable;
         var tmpResult = (CenterlineResults)results.ThisResult;
         Color resultColor;

         Indent indent = new Indent(4);
         Indent subIndent = indent.ChildIndent;

         string stringToAdd;
         //: if Not Tested shape the result
         if ((tmpResult.InspectionStatus & CenterlineResultCodes.Result_Not_Valid) == CenterlineResultCodes.Result_Not_Valid)
         {
            List<InspectionResultCodeInterpreter.Description> descriptions =
             InspectionResultCodeInterpreter.GetResultDescriptions(InspectionTypeDef.Centerline, (int)tmpResult.InspectionStatus);
            ShowResultsDetails(descriptions, ResultWindow, msg, indent);
            return;
         }

         // Reset before each display, so a check that is disabled now cannot match a line from an
         // earlier display.
         m_retro_ShapeCheck = 0;
         m_retro_AreaTolerance = 0;
         m_retro_AngleTolerance = 0;
         //: ENABLE_Result_Shape
         if (_ShapeCheckEnabled._ShapeCheckEnabled == true)
         {
            SetResultsColor_Normal(ResultWindow);
            stringToAdd = TextHelper.AppendColon(GetRetroValueName(RetroParam.ShapeCheck));
            AddLine(stringToAdd, ResultWindow, msg, ResultWindow.ForeColor);
            // Captured after the heading is added; the caret line is what the click lookup
            // compares against after its shift by one.
            m_retro_ShapeCheck = ResultWindow.GetLineFromCharIndex(ResultWindow.SelectionStart);
            // Color rule: outside the error range gives Firebrick, and between the error and
            // warning bounds gives Goldenrod if warnings are enabled. For example, with error
            // -5..5 and warning -3..3, a value of 6 is Firebrick, 4 is Goldenrod and 2 is
            // ForestGreen.
            if (tmpResult.ShapeAngle < tmpResult.ShapeErrorMin || tmpResult.ShapeAngle > tmpResult.ShapeErrorMax)
            {
               resultColor = Color.Firebrick;
            }
            else if (WarningsOption._Enabled && tmpResult.ShapeAngle < tmpResult.ShapeWarningMin && tmpResult.ShapeAngle >= tmpResult.ShapeErrorMin)
            {
               resultColor = Color.Goldenrod;
            }
            else if (WarningsOption._Enabled && tmpResult.ShapeAngle > tmpResult.ShapeWarningMax && tmpResult.ShapeAngle <= tmpResult.ShapeErrorMax)
            {
               resultColor = Color.Goldenrod;
            }
            else
            {
               resultColor = Color.ForestGreen;
            }
            // A shape angle of exactly 999.9 is shown as Not Inspected in Firebrick instead of the
            // value text.
            if (tmpResult.ShapeAngle != 999.9)
            {
               List<string> texts = GetRetroValueText(RetroParam.ShapeCheck, tmpResult);
               foreach (string text in texts)
               {
                  stringToAdd = subIndent + text;
                  AddLine(stringToAdd, ResultWindow, msg, resultColor);
               }
            }
            else
            {
               stringToAdd = subIndent + TextHelper.Format(Str.Not_Inspected.Dflt);
               AddLine(stringToAdd, ResultWindow, msg, Color.Firebrick);
            }
            AddLine("", ResultWindow, msg, resultColor);
         }  //: _ShapeCheckEnabled

         //: ENABLE_Result_Area
         if (_MassCheck._MassCheck == true)
         {
            SetResultsColor_Normal(ResultWindow);
            stringToAdd = TextHelper.AppendColon(GetRetroValueName(RetroParam.AreaTolerance));
            AddLine(stringToAdd, ResultWindow, msg, ResultWindow.ForeColor);
            m_retro_AreaTolerance = ResultWindow.GetLineFromCharIndex(ResultWindow.SelectionStart);
            // Area uses the same three-color rule against AreaRange and AreaWarningRange. It has
            // no not-inspected sentinel, so the value text is always shown.
            if (tmpResult.PolygonArea < tmpResult.AreaRange.Minimum || tmpResult.PolygonArea > tmpResult.AreaRange.Maximum)
            {
               resultColor = Color.Firebrick;
            }
            else if (WarningsOption._Enabled && tmpResult.PolygonArea < tmpResult.AreaWarningRange.Minimum && tmpResult.PolygonArea >= tmpResult.AreaRange.Minimum)
            {
               resultColor = Color.Goldenrod;
            }
            else if (WarningsOption._Enabled && tmpResult.PolygonArea > tmpResult.AreaWarningRange.Maximum && tmpResult.PolygonArea <= tmpResult.AreaRange.Maximum)
            {
               resultColor = Color.Goldenrod;
            }
            else
            {
               resultColor = Color.ForestGreen;
            }
            List<string> texts = GetRetroValueText(RetroParam.AreaTolerance, tmpResult);
            foreach (string text in texts)
            {
               stringToAdd = subIndent + text;
               AddLine(stringToAdd, ResultWindow, msg, resultColor);
            }
            AddLine("", ResultWindow, msg, resultColor);
         }  //: _AreaCheckEnabled

         //: ENABLE_Result_Angle
         if (_AngleOffsetEnabled._AngleOffsetEnabled == true)
         {
            SetResultsColor_Normal(ResultWindow);
            stringToAdd = TextHelper.AppendColon(GetRetroValueName(RetroParam.AngleTolerance));
            AddLine(stringToAdd, ResultWindow, msg, ResultWindow.ForeColor);
            m_retro_AngleTolerance = ResultWindow.GetLineFromCharIndex(ResultWindow.SelectionStart);
            // Angle delta uses the same color rule and shows Not Inspected when it equals 999.9.
            if (tmpResult.AngleDelta < tmpResult.AngleOffsetMin || tmpResult.AngleDelta > tmpResult.AngleOffsetMax)
            {
               resultColor = Color.Firebrick;
            }
            else if (WarningsOption._Enabled && tmpResult.AngleDelta < tmpResult.AngleOffsetWarningMin && tmpResult.AngleDelta >= tmpResult.AngleOffsetMin)
            {
               resultColor = Color.Goldenrod;
            }
            else if (WarningsOption._Enabled && tmpResult.AngleDelta > tmpResult.AngleOffsetWarningMax && tmpResult.AngleDelta <= tmpResult.AngleOffsetMax)
            {
               resultColor = Color.Goldenrod;
            }
            else
            {
               resultColor = Color.ForestGreen;
            }
            if (tmpResult.AngleDelta != 999.9)
            {
               List<string> texts = GetRetroValueText(RetroParam.AngleTolerance, tmpResult);
               foreach (string text in texts)
               {
                  stringToAdd = subIndent + text;
                  AddLine(stringToAdd, ResultWindow, msg, resultColor);
               }
            }
            else
            {
               stringToAdd = subIndent + TextHelper.Format(Str.Not_Inspected.Dflt);
               AddLine(stringToAdd, ResultWindow, msg, Color.Firebrick);
            }
            AddLine("", ResultWindow, msg, resultColor);
         } // _AngleCheckEnabled

         // A separate "values" table collects the pattern match, center and orientation rows; it
         // is added to msg after both center rows are written.
         var set = new TableMsg("values");


         //: Enhanced Center Match
         if (_ComputeEnhancedCenterEnabled._EnhancedCenterEnabled == true && 
            _ShowPattern._ShowPattern == true && _ShowPatternMatch._ShowPatternMatch == true)
         {
            AddLine(TextHelper.Format(Str.Enhanced_Center_Countour_Match.Centerline), ResultWindow, set, Color.DarkCyan);
            AddNameValueLine(subIndent + TextHelper.Format(Str.Best_Fit_Position.ContourMatch), Number.Format(tmpResult.PatternFitIndex, "#0.##"), "", ResultWindow, set, Color.DarkCyan);
            AddNameValueLine(subIndent + TextHelper.Format(Str.Best_Fit_Error.ContourMatch), Number.Format(tmpResult.PatternFitError, "#0.##"), "", ResultWindow, set, Color.DarkCyan);
            AddLine("", ResultWindow, set, Color.DarkCyan);
         }

         // Center and orientation use the normal text color only for a plain successful locate;
         // every other status, ShapeError included, draws them in red.
         if (tmpResult.InspectionStatus == CenterlineResultCodes.Centerline_LocateSuccess)
         {
            SetResultsColor_Normal(ResultWindow);
            resultColor = ResultWindow.ForeColor;
         }
         else 
         {
            resultColor = Color.Red;
         }


         AddNameValueLine(Msg.F(Str.Center.Shape).ToTranslatedString(),
            TextHelper.CreateList("#0.##", tmpResult.CenterX, tmpResult.CenterY), "",
            ResultWindow, set, resultColor);
         AddNameValueLine(Msg.F(Str.Orientation.Image).ToTranslatedString(),
            TextHelper.Format(Str.R0_degree_.Angle, Formatted.Number(tmpResult.CenterlineAngle, "#0.##")), "",
            ResultWindow, set, resultColor);

         // The table is completed and attached before any failure descriptions, so those appear
         // after the center and orientation rows.
         set.Complete();
         msg.Add(set);

         //: show hint if no results are being shown
         if (tmpResult.InspectionStatus != CenterlineResultCodes.Centerline_LocateSuccess)
         {
            var exceptionResultDescriptions =
              InspectionResultCodeInterpreter.GetResultDescriptions(InspectionTypeDef.Centerline,
                                                                    (int)tmpResult.InspectionStatus);
            AddLine("", ResultWindow, msg, Color.Black);
            ShowResultsDetails(exceptionResultDescriptions, ResultWindow, msg, indent);
         }
         else
         {

            SetResultsColor_Normal(ResultWindow);
            // -360 marks an orientation not yet learned; the first successful result fills it in,
            // and it is used from the next transmit on.
            if (_LearnedNominalOrientation._Value == -360)
            {
               _LearnedNominalOrientation._Value = tmpResult.CenterlineAngle;
            }
         }
      }

      /// <summary>
      /// Maps a RetroParam to its heading text; ShapeCheck and any unlisted value share the shape
      /// heading.
      /// </summary>
      private static string GetRetroValueName(RetroParam ParamToShow)
      {
         string retString = "";

         switch (ParamToShow)
         {
            case RetroParam.AreaTolerance:
               retString = TextHelper.Format(Str.Feature_Area.Dflt);
               break;

            case RetroParam.AngleTolerance:
               retString = TextHelper.Format(Str.Centerline_Angle.Dflt);
               break;

            case RetroParam.ShapeCheck:
            default:
               retString = TextHelper.Format(Str.Feature_Shape.Dflt);
               break;
         }

         return retString;
      }

      protected override string GetRetroValueName()
      {
         return "";
      }

      /// <summary>
      /// Builds the value line as the value, two spaces, then the error range in parentheses; area
      /// adds a second line with its deviation from the nominal.
      /// </summary>
      private List<string> GetRetroValueText(RetroParam ParamToShow, CenterlineResults Result)
      {
         // The unit text comes from the shared angle formatter, so only the shape and angle lines
         // append it; the area value has no unit suffix.
         string unitsString = TextHelper.UNITS_OFFSET + _AngleNumberFormatter._Units;

         string retMaxString;
         string retMinString;
         string retString2 = null;
         List<string> retLines;
         switch (ParamToShow)
         {
            case RetroParam.ShapeCheck:
               // Values are formatted with at most two decimals. For example, a shape angle of 1.5
               // with error bounds -3 and 3 reads as 1.5 with its unit, followed by the bounded
               // range in parentheses.
               retMaxString = Number.Format(Result.ShapeAngle, "#0.##") + unitsString;
               retMinString = TextHelper.Format(Str.R0_R1.WideRange, Msg.F(Str.R0_degree_.Angle, Formatted.Number(Result.ShapeErrorMin, "#0.##")), 
                   Msg.F(Str.R0_degree_.Angle, Formatted.Number(Result.ShapeErrorMax, "#0.##"))); 
               break;

            case RetroParam.AngleTolerance:
               retMaxString = Number.Format(Result.AngleDelta, "#0.##") + unitsString;
               retMinString = TextHelper.Format(Str.R0_R1.WideRange, Msg.F(Str.R0_degree_.Angle, Formatted.Number(Result.AngleOffsetMin, "#0.##")), 
                  Msg.F(Str.R0_degree_.Angle, Formatted.Number(Result.AngleOffsetMax, "#0.##")));
               break;

            case RetroParam.AreaTolerance:
            default:
               retMaxString = Number.Format(Result.PolygonArea);
               retMinString = TextHelper.Format(Str.R0_R1.WideRange, Result.AreaRange.Minimum, Result.AreaRange.Maximum);
               // The delta line is PolygonArea minus NominalArea; for example, 1050 - 1000 gives
               // 50.
               retString2 = Msg.F(Str.R0_eq_R1.NameValue, 
                  Str.Delta.Difference, Result.PolygonArea - Result.NominalArea).ToTranslatedString();
               break;
         }


         string retString1 = retMaxString + TextHelper.Spaces(2) + TextHelper.SurroundWith_Parens(retMinString);
         // Capacity 2 covers the most lines any case adds: the value line plus the optional area
         // delta line.
         retLines = new List<string>(2) { retString1 };
         if (retString2 != null)
         {
            retLines.Add(retString2);
         }
         return retLines;
      }

      protected override string GetRetroValueString(IInspectionResultsBase thisResult)
      {
         return "";
      }

      /// <summary>
      /// Matches the provider by reference against the three limit ranges; a provider that matches
      /// none leaves the current selection unchanged.
      /// </summary>
      void IMultiRetroSpecParameterInspection.Select(IRetroSpecProvider provider)
      {
         if (ReferenceEquals(_ShapeLimits._ShapeLimits, provider))
         {
            this.m_selectedParam = RetroParam.ShapeCheck;
         }
         else if (ReferenceEquals(_AngleOffsetLimits._AngleOffsetLimits, provider))
         {
            this.m_selectedParam = RetroParam.AngleTolerance;
         }
         else if (ReferenceEquals(_MassTolerance._MassRange, provider))
         {
            this.m_selectedParam = RetroParam.AreaTolerance;
         }
      }
      /// <summary>
      /// Returns the selected RetroParam as an int; these values match the IDs given in
      /// AssignRetroSpecIDs.
      /// </summary>
      int IMultiRetroSpecParameterInspection.RetroSpecIDForSelected
      {
         get { return (int)m_selectedParam; }
      }
      void IMultiRetroSpecParameterInspection.NotifyRealTimeOfSelection()
      {
         // send the selected retro id to real-time to handle appropriately
         // this is NOT the full retro requests, this only provides a hint
         // since real-time has the full set of these methods.  the receipients
         // are the presentation specializations
         int SelectedIndex = ((IMultiRetroSpecParameterInspection)this).RetroSpecIDForSelected;
         // Only the numeric ID is sent, as a selection hint for the real-time side.
         RemoteClassLib.InspectionEditCommands.Instance().UpdateRetroSpecID(SelectedIndex);
      }
      string IMultiRetroSpecParameterInspection.SelectionString
      {
         get { return m_selectedParam.ToString(); }
      }
      /// <summary>
      /// Values start at 1, so they never clash with the -1 returned for no selection or the 0 left
      /// in unrecorded heading lines.
      /// </summary>
      private enum RetroParam
      {
         ShapeCheck = 1,
         AngleTolerance = 2,
         AreaTolerance = 3,
      }

      //: ICopyable
      CenterlineRegistration ICopyable<CenterlineRegistration>.getCopy()
      {
         // Both copy entry points end in the copy constructor.
         return new CenterlineRegistration(this);
      }

      //: ICopyable
      object ICopyable.getCopy_()
      {
         return ((ICopyable<CenterlineRegistration>)this).getCopy();
      }

      /// <summary>
      /// Gives each limit range the RetroParam ID that Select and RetroSpecIDForSelected use for
      /// it; the two mappings must stay in step.
      /// </summary>
      protected override void AssignRetroSpecIDs()
      {
         ((IRetroSpecProvider)_ShapeLimits._ShapeLimits).RetroSpecProviderID = (int)RetroParam.ShapeCheck;
         ((IRetroSpecProvider)_MassTolerance._MassRange).RetroSpecProviderID = (int)RetroParam.AreaTolerance;
         ((IRetroSpecProvider)_AngleOffsetLimits._AngleOffsetLimits).RetroSpecProviderID = (int)RetroParam.AngleTolerance;
      }

      //: Every object that is hidden or disabled for which there is a "PropertyGridIsStateAware" attribute*
      //: must have the respective "*Message" property added to this mechanism  for the hint to work
      protected override void AssignViewRoots(Dictionary<string, MsgF> viewRoots)
      {
         // These keys must equal the OptionalViewRoot strings on _R1Setup and _R2Setup;
         // Dictionary.Add throws ArgumentException if a key is already present, including one the
         // base adds.
         viewRoots.Add("@Search Settings", Msg.F(Str.Search_Settings.Dflt));
         viewRoots.Add("@Region 2 Search Settings", Msg.F(Str.Region_2.Dflt));
         base.AssignViewRoots(viewRoots);
      }

   #region Real-Time Styles
      /// <summary>
      /// Fills a PaintStylesUpdate with colors, widths and end caps for each drawn element and
      /// passes the address of its routing header to SetDisplayStyle.
      /// </summary>
      private unsafe void UpdatePaintStyles()
      {
         PaintStylesUpdate x = default(PaintStylesUpdate);

         x.RoutingData = default(RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData);
         // The size given is that of the whole update, so the routing header tells the receiver
         // how many bytes follow it.
         x.RoutingData.Initialize(InspectionEditCommands.InspectionTargetBaseData.Types.Inspection, _UniqueID.ID, -1, 
            System.Runtime.InteropServices.Marshal.SizeOf(x));

         // Base appearance depends on the camera size and supplies the line width, edge style,
         // found-center marker and status colors used below.
         var baseStyles = InspectionAppearance.GetBaseAppearance(this._CameraDimensions_pix);
         x.StyleData.BaseStyle = new Misc.GUI.InspectionDisplayStyles.StyleBase(Color.LightSlateGray, baseStyles.LineWidth);
         x.StyleData.EdgeStyle = baseStyles.Edges;
        
         // this is the same adapted version used for the cutter edges, original image, search region,
         x.StyleData.Midline = x.StyleData.EdgeStyle;
         x.StyleData.Midline.EdgeLocation.BaseStyle.SetColor(Color.FromArgb(255, 98, 255));

         x.StyleData.InterpolationPosition = baseStyles.FoundCenter;
         x.StyleData.InterpolationPosition.BaseStyle.SetColor(Color.Green);

         //  the fixtures are expected to have a line width of 10, they inherit the proper endcap
         //  designations and line, and rely on the x and y (width and height properties)
         //  of the camera to compute the length correctly as roughly twice the width or height
         //  can use Math.Max, doesn't matter much since this constnat is sufficient

         // fixtures define the line position as the ends, not the center 
         FixtureStyle temp = FixtureStyle.InheritedStyle;
         // The template's width and arrow caps are set before it is assigned to the three
         // alignment fields, which then differ only in color.
         temp.BaseStyle.SetLineWidth(10);
         temp.Line.EndCap1.Shape = MarkerStyle.Arrow;
         temp.Line.EndCap2.Shape = MarkerStyle.Arrow;
         // The length is ten times the image diagonal; for example, a 640 by 480 camera has a
         // diagonal of 800, which gives 8000.
         temp.LineLength = (int)(10.0 * Math.Sqrt((_CameraDimensions_pix.Width  * _CameraDimensions_pix.Width) + 
            (_CameraDimensions_pix.Height * _CameraDimensions_pix.Height)));

         x.StyleData.OriginalAlignment = temp;
         x.StyleData.OriginalAlignment.BaseStyle.SetColor(Color.FromArgb(64, 64, 255));
         x.StyleData.NewAlignment = temp;
         x.StyleData.NewAlignment.BaseStyle.SetColor(Color.FromArgb(255, 98, 255));
         x.StyleData.NewAlignmentOpposite = temp;
         x.StyleData.NewAlignmentOpposite.BaseStyle.SetColor(Color.FromArgb(192, 98, 192));
         //: draw the learned pattern,   this is the pattern which  the extracted region must match
         LineStyle lineTemp = LineStyle.InheritedStyle;
         lineTemp.BaseStyle.SetLineWidth(10);
         x.StyleData.LearnedPattern = lineTemp;
         x.StyleData.MatchedPattern = lineTemp;
         x.StyleData.InterpolatedPattern = lineTemp;

         //: draw the best fit pattern,   this is the pattern closest to region which was found in the extracted region
         x.StyleData.LearnedPattern.BaseStyle.SetColor(Color.Magenta);
         x.StyleData.MatchedPattern.BaseStyle.SetColor(Color.FromArgb(40, 40, 160));
         x.StyleData.InterpolatedPattern.BaseStyle.SetColor(Color.Green);
         x.StyleData.InterpolatedPattern.EndCap1.Shape = MarkerStyle.Dot1;
         x.StyleData.InterpolatedPattern.EndCap1.Size = 100;
         // The second end cap is copied from the first after the first is fully set, so both ends
         // get the same dot and size.
         x.StyleData.InterpolatedPattern.EndCap2 = x.StyleData.InterpolatedPattern.EndCap1;
         x.StyleData.InterpolatedPattern.BaseStyle.SetLineWidth(20);
         

         //: Extracted Vectors display parameters
         x.StyleData.ExtractedVectors = LineStyle.InheritedStyle;
         x.StyleData.ExtractedVectors.BaseStyle.SetLineWidth(10);
         x.StyleData.ExtractedVectors.BaseStyle.SetColor(Color.FromArgb(0, 150, 150));

         // The region-of-interest style starts from the extracted vector style, then gets the
         // cosmetic flag and a line width of 0.
         x.StyleData.ExtractedVectorsROI = x.StyleData.ExtractedVectors;
         x.StyleData.ExtractedVectorsROI.BaseStyle.Flags |= StyleFlags.IS_COSMITIC;
         x.StyleData.ExtractedVectorsROI.BaseStyle.SetLineWidth(0);

         // Status colors are converted to color-ref ints to fit the int fields of the style
         // struct.
         x.StyleData.ColorGood = baseStyles.ColorGood.ToColorRef();
         x.StyleData.ColorWarning = baseStyles.ColorWarning.ToColorRef();
         x.StyleData.ColorError = baseStyles.ColorError.ToColorRef();


         // RoutingData is the first field of x, so its address is also the start of the whole
         // update sent to the real-time side.
         InspectionEditCommands.Instance().SetDisplayStyle(&x.RoutingData);
      }

      //: FOR REALTIME, this is only for measurements pertaining to the region extraction process
      //: features such as the found region and match into the found region.
      //: This structure must line up exactly with the corresponding class in ImageProcessManager
      private struct CenterlineStyles
      {
         public Misc.GUI.InspectionDisplayStyles.StyleBase BaseStyle;

         // EdgeStyles has its own color built in which overrides the base color
         // cutter/original image search line
         public InspectionManagerLib.Results.EdgeStyles EdgeStyle;

         //midline
         public InspectionManagerLib.Results.EdgeStyles Midline;

         //interpolation position
         public Misc.GUI.InspectionDisplayStyles.MarkerSpec InterpolationPosition;


         //: alignment
         public FixtureStyle OriginalAlignment;

         // full centerline adjustment
         public FixtureStyle NewAlignment;

         // full centerline adjustment
         public FixtureStyle NewAlignmentOpposite;

         // this is the pattern which  the extracted region must match
         public LineStyle LearnedPattern;   //magenta

         // the matchd pattern
         public LineStyle MatchedPattern;   //dark blue

         // the pattern interpolated from the peaks, its general shape, and the contour point distances
         public LineStyle InterpolatedPattern;


         public LineStyle ExtractedVectors;
         public LineStyle ExtractedVectorsROI;

         public int ColorGood;
         public int ColorWarning;
         public int ColorError;
      };

      /// <summary>
      /// RoutingData comes first so a pointer to it covers the style data that follows, matching
      /// the size given in Initialize.
      /// </summary>
      private struct PaintStylesUpdate
      {
         public RemoteClassLib.InspectionEditCommands.InspectionTargetBaseData RoutingData;
         public CenterlineStyles StyleData;
      };

      #endregion
   }
}
